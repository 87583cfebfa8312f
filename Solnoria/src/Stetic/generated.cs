/*
 * Gui.Initialize only sets a static flag the first time it runs, and ActionGroups turns a type
 * into its full name before a name lookup that yields no group.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Solnoria;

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
	internal class ActionGroups
	{
		public static Gtk.ActionGroup GetActionGroup (System.Type type)
		{
			// A null type throws here, before the name lookup is reached.
			return GetActionGroup (type.FullName);
		}
		
		/// <summary>
		/// Always returns null.
		/// </summary>
		public static Gtk.ActionGroup GetActionGroup (string name)
		{
			return null;
		}
	}
}
