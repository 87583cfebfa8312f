/*
 * Builds shared fixtures for the tool and UI tests: fresh temporary folders, a small solution
 * written to disk, and GTK key and button events that are built by hand in unmanaged memory and
 * delivered straight to a window or widget. Root is found from where the test assembly sits, so it
 * depends on the build output layout.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Solnoria.Tests
{
    static class TestPaths
    {
        /// <summary>The checkout's root: tests/bin/ lies two folders below it.</summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestPaths).Assembly.Location), "..", ".."));

        /// <summary>
        /// The GUID in "N" format (32 hex digits, no hyphens) gives every call its own folder, so
        /// tests never share files; CreateDirectory also creates the solnoria-tests parent when it
        /// is missing.
        /// </summary>
        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solnoria-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A solution Demo.ccs with two scenes; the first uses images/used.png, nothing uses
        /// images/unused.png.
        /// </summary>
        public static string MakeDemoSolution()
        {
            // Every call makes a new folder, so a test that calls this twice gets two independent
            // solutions.
            string dir = NewTempDir();
            Directory.CreateDirectory(Path.Combine(dir, "resources", "images"));
            Directory.CreateDirectory(Path.Combine(dir, "resources", "scenes"));
            File.WriteAllText(Path.Combine(dir, "resources", "images", "used.png"), "png");
            File.WriteAllText(Path.Combine(dir, "resources", "images", "unused.png"), "png");
            // MainScene lies directly under resources and Second lies under resources/scenes, so
            // publish tests can check that this relative layout is kept in the output.
            File.WriteAllText(Path.Combine(dir, "resources", "MainScene.csd"),
                "<Scene Name=\"MainScene\"><Node Name=\"Sprite_1\" Type=\"Sprite\" Image=\"images/used.png\" /></Scene>");
            File.WriteAllText(Path.Combine(dir, "resources", "scenes", "Second.csd"), "<Scene Name=\"Second\"><Node Name=\"Layer_1\" Type=\"Layer\" /></Scene>");
            string ccs = Path.Combine(dir, "Demo.ccs");
            // The project paths are relative to the folder holding Demo.ccs and use forward
            // slashes.
            File.WriteAllText(ccs, "<Solution Name=\"Demo\"><Config CustomSerializer=\"\" />" +
                "<Project File=\"resources/MainScene.csd\" /><Project File=\"resources/scenes/Second.csd\" /></Solution>");
            return ccs;
        }

        /// <summary>
        /// Sequential layout keeps the fields in declaration order so the struct matches the native
        /// button event record that Gdk.EventButton reads through the pointer; reordering or
        /// retyping a field would shift every later one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct NativeButtonEvent
        {
            public int Type; public IntPtr Window; public sbyte SendEvent; public uint Time; public double X, Y;
            public IntPtr Axes; public uint State, Button; public IntPtr Device; public double XRoot, YRoot;
        }

        /// <summary>
        /// Same layout rule as the button struct: field order and sizes must match the native key
        /// event record read by Gdk.EventKey.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct NativeKeyEvent
        {
            public int Type; public IntPtr Window; public sbyte SendEvent; public uint Time; public uint State, KeyVal;
            public int Length; public IntPtr String; public ushort HardwareKeycode; public byte Group; public uint IsModifier;
        }

        /// <summary>A key press on the window, as the keyboard sends it; true when someone took it.</summary>
        public static bool Key(Gtk.Window window, Gdk.Key key, Gdk.ModifierType state = 0)
        {
            // The wrapper reads the event straight from this unmanaged block, so it has to stay
            // allocated until ProcessEvent returns and is only released afterwards.
            IntPtr raw = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeKeyEvent)));
            // Fields left unset stay zero, so the event has no timestamp and no text; the hardware
            // keycode comes from the first keymap entry for the keyval.
            Marshal.StructureToPtr(new NativeKeyEvent { Type = (int)Gdk.EventType.KeyPress, Window = window.GdkWindow.Handle, State = (uint)state,
                KeyVal = (uint)key, HardwareKeycode = (ushort)Gdk.Keymap.Default.GetEntriesForKeyval((uint)key)[0].Keycode }, raw, false);
            bool taken = window.ProcessEvent(new Gdk.EventKey(raw));
            Marshal.FreeHGlobal(raw);
            return taken;
        }

        /// <summary>A left-button release on the widget, as a click ends (or another button event of the left button).</summary>
        public static void Click(Gtk.Widget widget, Gdk.EventType type = Gdk.EventType.ButtonRelease)
        {
            IntPtr raw = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeButtonEvent)));
            // Button 1 is the left button; X, Y and State stay zero, so the event lands at the
            // window origin with no modifiers held.
            Marshal.StructureToPtr(new NativeButtonEvent { Type = (int)type, Window = widget.GdkWindow.Handle, Button = 1 }, raw, false);
            widget.ProcessEvent(new Gdk.EventButton(raw));
            Marshal.FreeHGlobal(raw);
        }
    }
}
