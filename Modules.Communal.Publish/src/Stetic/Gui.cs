namespace Stetic
{
	/// <summary>
	/// The designer's start-up call for this assembly's widgets; they need nothing set up.
	/// </summary>
	internal static class Gui
	{
		internal static void Initialize (Gtk.Widget widget)
		{
		}
	}

	/// <summary>
	/// The designer's helper for a Bin: the Bin takes its child's size and gives the child its own
	/// allocation.
	/// </summary>
	internal static class BinContainer
	{
		internal static void Attach (Gtk.Bin bin)
		{
			bin.SizeRequested += (o, args) => {
				if (bin.Child != null)
					args.Requisition = bin.Child.SizeRequest ();
			};
			bin.SizeAllocated += (o, args) => {
				if (bin.Child != null)
					bin.Child.SizeAllocate (args.Allocation);
			};
		}
	}
}
