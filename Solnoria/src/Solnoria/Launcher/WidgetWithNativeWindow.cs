/*
 * Bridges a GTK EventBox to a Cocoa NSView on macOS by passing focus and keyboard input from GTK
 * handlers to the native view. The parameterless constructor wires each handler and asks for all
 * events, and EmbedParent must be set before events arrive, because every handler dereferences it.
 */
using System;
using Gtk;
using MonoMac.AppKit;

namespace Solnoria.Launcher
{
    public class WidgetWithNativeWindow : EventBox
    {
        public WidgetWithNativeWindow(NSView embed)
            : this()
        {
            this.EmbedParent = embed;
        }

        public WidgetWithNativeWindow()
        {
            this.FocusInEvent += new FocusInEventHandler(HandleFocusInEvent);
            this.KeyPressEvent += new KeyPressEventHandler(HandleKeyPressEvent);
            this.KeyReleaseEvent += new KeyReleaseEventHandler(HandleKeyReleaseEvent);
            this.ButtonPressEvent += new ButtonPressEventHandler(HandleButtonPressEvent);
            CanFocus = true;
            Events = Gdk.EventMask.AllEventsMask;
        }

        public NSView EmbedParent
        {
            get;
            set;
        }

        /// <summary>
        /// ConnectBefore runs this ahead of GTK's default handlers; the window's current Cocoa
        /// event is sent to the view as a key-up.
        /// </summary>
        [GLib.ConnectBefore]
        void HandleKeyReleaseEvent(object o, KeyReleaseEventArgs args)
        {
            NSEvent ev = this.EmbedParent.Window.CurrentEvent;
            EmbedParent.KeyUp(ev);
        }

        [GLib.ConnectBefore]
        void HandleButtonPressEvent(object o, ButtonPressEventArgs args)
        {
            this.GrabFocus();
            EmbedParent.AcceptsFirstResponder();
        }

        [GLib.ConnectBefore]
        void HandleKeyPressEvent(object o, KeyPressEventArgs args)
        {


            NSEvent ev = NSApplication.SharedApplication.CurrentEvent;



            // A real key-down goes to whichever view is first responder in the window, and any
            // other event type goes straight to EmbedParent.
            if (ev.Type == NSEventType.KeyDown)
            {
                var resp = this.EmbedParent.Window.FirstResponder;
                resp.KeyDown(ev);
            }
            else
                EmbedParent.KeyDown(ev);




        }

        [GLib.ConnectBefore]
        void HandleFocusInEvent(object o, FocusInEventArgs args)
        {
            // Makes the embedded view the window's first responder so that it receives later Cocoa
            // key events.
            EmbedParent.Window.MakeFirstResponder(EmbedParent);
        }

        protected override void OnRealized()
        {
            base.OnRealized();
        }
    }
}
