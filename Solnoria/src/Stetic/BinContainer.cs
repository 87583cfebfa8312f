namespace Stetic
{
	/// <summary>
	/// Stetic's helper for a Bin built in the designer: the Bin asks for its child's size and
	/// gives the child all of its own.
	/// </summary>
	internal class BinContainer
	{
		public static void Attach (Gtk.Bin bin)
		{
			bin.SizeRequested += delegate (object o, Gtk.SizeRequestedArgs args) {
				if (bin.Child != null)
					args.Requisition = bin.Child.SizeRequest ();
			};
			bin.SizeAllocated += delegate (object o, Gtk.SizeAllocatedArgs args) {
				if (bin.Child != null)
					bin.Child.Allocation = args.Allocation;
			};
		}
	}
}
