using System.IO;
using Mono.Addins;

namespace DorreNix.Core
{
	/// <summary>
	/// Start of the add-in runtime (Mono.Addins), through which plug-ins such as commands and
	/// deployers are found.
	/// </summary>
	public static class Service
	{
		public static class Runtime
		{
			public static void Initialize (string configDir, string addinsDir)
			{
				if (AddinManager.IsInitialized)
					return;
				Directory.CreateDirectory (configDir);
				AddinManager.Initialize (configDir, addinsDir);
				AddinManager.Registry.Update (null);
			}
		}
	}
}
