using System;
using System.IO;
using DorreNix.Core;

namespace DorreNix.Basic
{
	/// <summary>
	/// Folders and settings shared by every program.
	/// </summary>
	public static partial class Option
	{
		public const string EditorVersion = "2.3.3.0";

		public static EnumApp CurrentIDE { get; private set; }

		/// <summary>
		/// The folder of the running program's assemblies.
		/// </summary>
		public static string AssemblyPath {
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>
		/// The user's own config folder; SOLNORIA_CONFIG_HOME overrides it.
		/// </summary>
		public static string UserCustomerConfigFolder {
			get {
				string dir = Environment.GetEnvironmentVariable ("SOLNORIA_CONFIG_HOME");
				if (string.IsNullOrEmpty (dir))
					dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData), "Solnoria");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}

		public static string AddinConfigFolder {
			get { return Path.Combine (UserCustomerConfigFolder, "addins", CurrentIDE.ToString ()); }
		}

		public static string AddinLocationFolder {
			get { return AssemblyPath; }
		}

		public static void SetCurrentIDE (EnumApp app)
		{
			CurrentIDE = app;
		}
	}
}
