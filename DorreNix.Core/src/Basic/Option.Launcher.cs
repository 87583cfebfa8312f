using System.IO;

namespace DorreNix.Basic
{
	public static partial class Option
	{
		/// <summary>
		/// A folder of samples that ships beside the program's assemblies, e.g. "Samples".
		/// </summary>
		public static string GetSamplePathByName (string name)
		{
			return Path.Combine (Path.GetDirectoryName (typeof (Option).Assembly.Location), name);
		}

		/// <summary>
		/// A file of the user's own settings in the user's config folder.
		/// </summary>
		public static string GetUserConfigFileByName (string name)
		{
			return Path.Combine (UserCustomerConfigFolder, name);
		}
	}
}
