/*
 * Gui.Initialize only records that it has been called once. BinContainer makes a Gtk.Bin take its
 * child's size: Attach subscribes a new instance to the bin's Added, SizeRequested and
 * SizeAllocated signals, and the size handlers forward the request and the whole allocation to the
 * stored child.
 */
namespace Stetic
{
	internal class Gui
	{
		private static bool initialized = false;

		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (!initialized) {
				initialized = true;
			}
		}
	}

	/// <summary>
	/// Lets a Gtk.Bin subclass take the size of its single child.
	/// </summary>
	internal class BinContainer
	{
		private Gtk.Widget child;

		public static BinContainer Attach (Gtk.Bin bin)
		{
			BinContainer bc = new BinContainer ();
			bin.SizeRequested += new Gtk.SizeRequestedHandler (bc.OnSizeRequested);
			bin.SizeAllocated += new Gtk.SizeAllocatedHandler (bc.OnSizeAllocated);
			bin.Added += new Gtk.AddedHandler (bc.OnAdded);
			return bc;
		}

		private void OnSizeRequested (object sender, Gtk.SizeRequestedArgs args)
		{
			// Until Added has run, child is null and the bin keeps its own default size.
			if (this.child != null) {
				args.Requisition = this.child.SizeRequest ();
			}
		}

		private void OnSizeAllocated (object sender, Gtk.SizeAllocatedArgs args)
		{
			if (this.child != null) {
				this.child.Allocation = args.Allocation;
			}
		}

		private void OnAdded (object sender, Gtk.AddedArgs args)
		{
			this.child = args.Widget;
		}
	}
}
