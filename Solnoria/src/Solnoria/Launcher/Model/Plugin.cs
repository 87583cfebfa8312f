using System;
using System.ComponentModel;
using System.IO;
using DorreNix.Basic;

namespace Solnoria.Launcher.Model
{
	/// <summary>
	/// A tool from the tools page: where it comes from, where it is saved and how far it has come.
	/// Kept with the others in pluginListInfo.xml.
	/// </summary>
	public class Plugin
	{
		public string PluginFullName { get; set; }
		public string PluginName { get; set; }
		public string PluginUrl { get; set; }
		public string PluginPath { get; set; }
		public string ImageUrl { get; set; }
		public string ImagePath { get; set; }
		public float PluginSize { get; set; }
		public float PluginFraction { get; set; }
		public bool IsLoading { get; set; }

		/// <summary>
		/// Installs the tool: the downloaded file is handed to the system to run or open, as a
		/// double click on it would. A failure is logged.
		/// </summary>
		public void Run ()
		{
			try {
				using (SystemOpener.Open (PluginPath)) {
				}
			} catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is FileNotFoundException) {
				LogConfig.Output.Error ("Running the tool " + PluginPath + " failed.", ex);
			}
		}
	}
}
