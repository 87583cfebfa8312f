using System;
using System.Collections.Generic;
using Gtk;

namespace DorreNix.ToolKit
{
	public class TabEventArgs : EventArgs
	{
		public TabEventArgs (int tabType)
		{
			TabType = tabType;
		}

		/// <summary>
		/// The index of the tab chosen.
		/// </summary>
		public int TabType { get; private set; }
	}

	/// <summary>
	/// A row of tabs of which one is active; choosing another raises TabChanged.
	/// </summary>
	public class GeneralGrid : HBox
	{
		readonly List<ToggleButton> tabs = new List<ToggleButton> ();
		bool setting;

		/// <summary>
		/// The tabs' titles, the active tab, the spacing between tabs, and whether they share the
		/// width equally.
		/// </summary>
		public GeneralGrid (List<string> titles, int active, int spacing, bool homogeneous) : base (homogeneous, spacing)
		{
			foreach (string title in titles) {
				var tab = new ToggleButton (title);
				int index = tabs.Count;
				tab.Toggled += (s, e) => OnToggled (index);
				tabs.Add (tab);
				PackStart (tab, true, true, 0);
			}
			SetTabActive (active, false);
			ShowAll ();
		}

		public event EventHandler<TabEventArgs> TabChanged;

		public int ActiveTab { get; private set; }

		public void SetTabActive (int index, bool raise)
		{
			setting = true;
			for (int i = 0; i < tabs.Count; i++)
				tabs [i].Active = i == index;
			setting = false;
			ActiveTab = index;
			if (raise)
				TabChanged?.Invoke (this, new TabEventArgs (index));
		}

		void OnToggled (int index)
		{
			if (setting)
				return;
			SetTabActive (index, index != ActiveTab);
		}
	}
}
