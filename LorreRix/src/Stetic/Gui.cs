/*
 * Provides a once-only initialization guard and an action group lookup that returns null for any
 * type or name.
 */
using System;
using System.CodeDom.Compiler;


namespace Stetic
{
	internal class Gui
	{ 
		private static bool initialized = false;

		internal static void Initialize (Gtk.Widget iconRenderer)
		{
			if (initialized)
				return;
			// Set after the check so repeated calls do nothing.
			initialized = true;
		}
	}
	
	internal class ActionGroups
	{
		public static Gtk.ActionGroup GetActionGroup (Type type)
		{
			return GetActionGroup (type.FullName);
		}

		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
