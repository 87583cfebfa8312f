using System;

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

		public void Run ()
		{
			throw new NotImplementedException ("Installing a tool comes with issue \"Launcher Samples, Tutorials, Tools and Downloads tabs\".");
		}
	}
}
