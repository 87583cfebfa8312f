using System;
using DorreNix.Lib.Prism;
using Gtk;

namespace DorreNix.Model.Event
{
	/// <summary>
	/// The child page of a tab that a jump asks for (the Downloads tab has two).
	/// </summary>
	public enum TabNumberType
	{
		One,
		Two
	}

	public class TabViewJumpEventArgs : EventArgs
	{
		public TabViewJumpEventArgs (int tabNumber, TabNumberType tabChildNumber)
		{
			TabNumber = tabNumber;
			TabChildNumber = tabChildNumber;
		}

		public int TabNumber { get; private set; }

		public TabNumberType TabChildNumber { get; private set; }
	}

	/// <summary>
	/// Asks the launcher to show tab TabNumber (and its child page).
	/// </summary>
	public class TabViewJumpEvent : CompositePresentationEvent<TabViewJumpEventArgs>
	{
	}

	/// <summary>
	/// A link clicked in the tools page.
	/// </summary>
	public class WebNavigatedEvent : CompositePresentationEvent<WebNavigatedEventArgs>
	{
	}
}
