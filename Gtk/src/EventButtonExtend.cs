namespace Gtk
{
	public static class EventButtonExtend
	{
		/// <summary>
		/// The second press of a double click of this button (1 = left).
		/// </summary>
		public static bool IsDoubleClick (this Gdk.EventButton evnt, uint button)
		{
			return evnt.Type == Gdk.EventType.TwoButtonPress && evnt.Button == button;
		}
	}
}
