using System.Timers;
using Gtk;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher
{
	/// <summary>
	/// A short message shown over the top of the content area; the window removes it when timer
	/// elapses.
	/// </summary>
	public class OutputWidget : EventBox
	{
		public Timer timer = new Timer (3000) { AutoReset = false };

		public OutputWidget (string info)
		{
			WidthRequest = 560;
			HeightRequest = 30;
			ModifyBg (StateType.Normal, LauncherConsts.outputColor2);
			Label label = new Label (info);
			label.ModifyFg (StateType.Normal, LauncherConsts.outputColor1);
			Add (label);
			ShowAll ();
		}
	}
}
