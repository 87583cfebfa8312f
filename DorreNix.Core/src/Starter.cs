using DorreNix.Basic;

namespace DorreNix.Core
{
	/// <summary>
	/// The shared start of every program: its config, Gtk and the add-in runtime.
	/// </summary>
	public static partial class Starter
	{
		public static void Initialize (EnumApp app, string theme = null)
		{
			Option.SetCurrentIDE (app);
			Gtk.Application.Init ();
			Service.Runtime.Initialize (Option.AddinConfigFolder, Option.AddinLocationFolder);
		}
	}
}
