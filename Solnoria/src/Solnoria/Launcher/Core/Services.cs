using DorreNix.Model.Event;

namespace Solnoria.Launcher.Core
{
	/// <summary>
	/// The tab service that the start names, joined to the window's tab list: a switch is a
	/// TabViewJumpEvent, which the TabGroup follows.
	/// </summary>
	public static class Services
	{
		public static class TabGroupService
		{
			public static void SwitchTab (SwitchTabInfo info)
			{
				DorreNix.Core.Services.EventsService.GetEvent<TabViewJumpEvent> ().Publish (new TabViewJumpEventArgs (info.TabIndex, TabNumberType.One));
			}
		}
	}

	public class SwitchTabInfo
	{
		public SwitchTabInfo (int tabIndex)
		{
			TabIndex = tabIndex;
		}

		public int TabIndex { get; private set; }
	}
}
