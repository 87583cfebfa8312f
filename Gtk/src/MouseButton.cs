namespace Gtk
{
	public enum MouseButton
	{
		None,
		Left,
		Middle,
		Right
	}

	public static class MouseButtonExtend
	{
		public static MouseButton GetMouseButton (this Gdk.EventButton evnt)
		{
			switch (evnt.Button) {
			case 1:
				return MouseButton.Left;
			case 2:
				return MouseButton.Middle;
			case 3:
				return MouseButton.Right;
			default:
				return MouseButton.None;
			}
		}
	}

	/// <summary>
	/// Drag targets: files from the desktop, and objects dragged inside this program (their data
	/// travels with the drag context, so the target only has to match).
	/// </summary>
	public static class DragTargetType
	{
		public static readonly TargetEntry FileDropTarget = new TargetEntry ("text/uri-list", 0, 0);
		public static readonly TargetEntry DorreNixTarget = new TargetEntry ("application/x-dorrenix-object", TargetFlags.App, 1);
	}
}
