using System;
namespace Stetic
{
    internal class Gui
    {
        static bool initialized;

        /// <summary>
        /// Only the first call flips the flag; later calls do nothing, and the widget argument is
        /// never read.
        /// </summary>
        internal static void Initialize (Gtk.Widget iconRenderer)
        {
            if (!initialized) {
                initialized = true;
            }
        }
    }

    internal class ActionGroups
    {
        public static Gtk.ActionGroup GetActionGroup (System.Type type)
        {
            return GetActionGroup (type.FullName);
        }
        
        public static Gtk.ActionGroup GetActionGroup (string name)
        {
            return null;
        }
    }
}

namespace Stetic
{
    /// <summary>
    /// Generated helper of the designer: a Bin asks for its one child's size and gives the child
    /// all of its own room.
    /// </summary>
    internal class BinContainer
    {
        Gtk.Widget child;

        public static BinContainer Attach (Gtk.Bin bin)
        {
            var container = new BinContainer ();
            bin.SizeRequested += (s, e) => { if (container.child != null) e.Requisition = container.child.SizeRequest (); };
            bin.SizeAllocated += (s, e) => { if (container.child != null) container.child.Allocation = e.Allocation; };
            bin.Added += (s, e) => container.child = e.Widget;
            return container;
        }
    }
}
