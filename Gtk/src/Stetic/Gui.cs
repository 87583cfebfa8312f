namespace Stetic
{
	/// <summary>
	/// This assembly registers no stock icons, so there is nothing to set up.
	/// </summary>
	internal class Gui
	{
		internal static void Initialize (Gtk.Widget iconRenderer)
		{
		}
	}

	/// <summary>
	/// Sizes a Bin's single child: the Bin asks for the child's size and gives it its whole
	/// allocation.
	/// </summary>
	internal class BinContainer
	{
		Gtk.Widget child;

		public static BinContainer Attach (Gtk.Bin bin)
		{
			var container = new BinContainer ();
			bin.SizeRequested += container.OnSizeRequested;
			bin.SizeAllocated += container.OnSizeAllocated;
			bin.Added += container.OnAdded;
			return container;
		}

		void OnSizeRequested (object sender, Gtk.SizeRequestedArgs args)
		{
			if (child != null)
				args.Requisition = child.SizeRequest ();
		}

		void OnSizeAllocated (object sender, Gtk.SizeAllocatedArgs args)
		{
			if (child != null)
				child.Allocation = args.Allocation;
		}

		void OnAdded (object sender, Gtk.AddedArgs args)
		{
			child = args.Widget;
		}
	}
}
