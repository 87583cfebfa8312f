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
