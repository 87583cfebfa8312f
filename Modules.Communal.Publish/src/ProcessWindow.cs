/*
 * Shows a modal dialog with a pulsing progress bar while a packaging job tracked by a
 * SolnoriaMonitor runs, and closes it when the job ends or is cancelled. The constructor builds
 * the widgets, applies localized text, stores the monitor and starts a 10 ms GLib timer. Each tick
 * of RefreshUI polls the monitor and then waits, pulses the bar, or closes the window. The cancel
 * button and a window-manager close both call the monitor's Cancel and then CloseWindow. The
 * hasDestroyed flag is shared by the timer and the handlers, so the window is destroyed at most
 * once and the timer stops after that.
 */
using System;
using Gtk;
using Mono.Unix;
using Modules.Communal.SolnoriaAdapter;
using Modules.Communal.MultiLanguage;

namespace Modules.Communal.Publish
{
    public class ProcessWindow : Gtk.Window
    {
        /// <summary>
        /// Polled on every tick. If it is null, the first tick closes the window.
        /// </summary>
        private SolnoriaMonitor    monitor;
        /// <summary>
        /// Set only after Destroy. Once set, RefreshUI ends its timer and CloseWindow returns at
        /// once, which matters when both the timer and a cancel or close reach CloseWindow.
        /// </summary>
        private bool            hasDestroyed;

        private Gtk.Alignment   alignment_main;
        private Gtk.VBox        vbox_main;
        private Gtk.Label       label_info;
        private Gtk.HBox        hbox_bottom;
        private Gtk.Button      button_cancel;
        private Gtk.VBox        vbox_progressBar;
        private Gtk.Alignment   alignment_progressTop;
        private Gtk.ProgressBar progressbar_package;
        private Gtk.Alignment   alignment_progressBottom;

        public ProcessWindow (SolnoriaMonitor packageMonitor) :
            base (Gtk.WindowType.Toplevel)
        {
            // Build must come first, because InitMultiLanguage writes to label_info and
            // button_cancel, which exist only after Build has created them.
            this.Build ();

            Gtk.SetNSWindowStyle.SetToDialogStyle (this, Gtk.ApplicationCurrent.MainWindow, false, true, true);

            //InitMultiLanguage
            this.InitMultiLanguage ();

            this.monitor = packageMonitor;

            // GLib calls RefreshUI on the main loop about every 10 ms for as long as it returns
            // true. A false return removes the timer for good.
            GLib.Timeout.Add (10, RefreshUI);
        }

        private void InitMultiLanguage ()
        {
            // These localized strings replace the Catalog defaults set in Build.
            this.Title          = LanguageInfo.Dialog_PackageProject;
            this.label_info.Text = LanguageInfo.Package_NowPackaging;

            this.button_cancel.Label     = LanguageInfo.Dialog_ButtonCancel;
        }


        /// <summary>
        /// The checks run in order: already destroyed means stop, no monitor means close, not
        /// started means keep waiting, creating means pulse. Any other state closes the window. For
        /// example, HasStarted true with IsCreating false closes the window and ends the timer.
        /// </summary>
        private bool RefreshUI ()
        {
            if (this.hasDestroyed) {
                return false;
            }

            if (this.monitor == null) {
                this.CloseWindow();
                return false;
            }

            // Keeps the timer alive without pulsing, so the bar stays still until the job starts.
            if (!this.monitor.HasStarted) {
                return true;
            }

            if (this.monitor.IsCreating) {
                // Each pulse moves the block by PulseStep, which is 0.01 of the bar. At 10 ms per
                // tick the block takes about 100 ticks, roughly one second, to cross the bar.
                this.progressbar_package.Pulse ();
                return true;
            }

            this.CloseWindow();
            return false;
        }

        private void CloseWindow()
        {
            if (this.hasDestroyed) {
                return;
            }

            // The flag is set after Destroy, so the guard above stops a second Destroy.
            this.Destroy ();
            this.hasDestroyed = true;
        }

        /// <summary>
        /// Shared by the button and the DeleteEvent handler. The monitor is told to cancel before
        /// the window is torn down.
        /// </summary>
        protected void HandleButtonCancelClicked (object sender, System.EventArgs e)
        {
            this.monitor.Cancel ();
            this.CloseWindow ();
        }

        /// <summary>
        /// Builds the widget tree and shows the window. The cancel and close handlers are attached
        /// last, once the button exists.
        /// </summary>
        protected virtual void Build ()
        {
            Stetic.Gui.Initialize (this);

            // Together with DefaultWidth and DefaultHeight below, this gives a fixed 350 by 108
            // dialog, since Resizable is false.
            this.WidthRequest   = 350;
            this.Name           = "Modules.Communal.Publish.ProcessWindow";
            this.Title          = Catalog.GetString ("项目打包");
            this.TypeHint       = Gdk.WindowTypeHint.Dialog;
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
            this.Modal          = true;
            this.Resizable      = false;

            this.alignment_main = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
            this.alignment_main.Name          = "alignment_main";
            this.alignment_main.TopPadding    = 10;
            this.alignment_main.BottomPadding = 3;
            this.alignment_main.BorderWidth   = 15;

            this.vbox_main = new Gtk.VBox ();
            this.vbox_main.Name    = "vbox_main";
            this.vbox_main.Spacing = 10;

            this.label_info = new Gtk.Label ();
            this.label_info.Name      = "label_info";
            this.label_info.Xalign    = 0F;
            this.label_info.LabelProp = Catalog.GetString ("正在执行打包，请稍后");
            this.vbox_main.Add (this.label_info);
            // Packing properties can only be read through the box indexer after Add. Expand and
            // Fill set to false keep the label at its natural height.
            Gtk.Box.BoxChild infoChild = (Gtk.Box.BoxChild)this.vbox_main [this.label_info];
            infoChild.Position = 0;
            infoChild.Expand   = false;
            infoChild.Fill     = false;

            this.hbox_bottom = new Gtk.HBox ();
            this.hbox_bottom.Name    = "hbox_bottom";
            this.hbox_bottom.Spacing = 6;

            this.button_cancel = new Gtk.Button ();
            this.button_cancel.WidthRequest = 65;
            this.button_cancel.CanFocus     = true;
            this.button_cancel.Name         = "button_cancel";
            this.button_cancel.UseUnderline = true;
            this.button_cancel.Label        = Catalog.GetString ("取消");
            this.hbox_bottom.Add (this.button_cancel);
            Gtk.Box.BoxChild cancelChild = (Gtk.Box.BoxChild)this.hbox_bottom [this.button_cancel];
            // With PackType End, Position 0 is packed nearest the right edge. The cancel button
            // therefore sits at the far right, and the progress box at Position 1 sits to its
            // left.
            cancelChild.PackType = Gtk.PackType.End;
            cancelChild.Position = 0;
            cancelChild.Expand   = false;
            cancelChild.Fill     = false;

            this.vbox_progressBar = new Gtk.VBox ();
            this.vbox_progressBar.Name = "vbox_progressBar";

            // The empty top and bottom alignments take the spare height, which centres the
            // fixed-height bar vertically beside the button.
            this.alignment_progressTop = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
            this.alignment_progressTop.Name = "alignment_progressTop";
            this.vbox_progressBar.Add (this.alignment_progressTop);
            Gtk.Box.BoxChild progressTopChild = (Gtk.Box.BoxChild)this.vbox_progressBar [this.alignment_progressTop];
            progressTopChild.Position = 0;

            this.progressbar_package = new Gtk.ProgressBar ();
            this.progressbar_package.Name      = "progressbar_package";
            this.progressbar_package.PulseStep = 0.01;
            this.vbox_progressBar.Add (this.progressbar_package);
            Gtk.Box.BoxChild progressChild = (Gtk.Box.BoxChild)this.vbox_progressBar [this.progressbar_package];
            progressChild.Position = 1;
            progressChild.Expand   = false;
            progressChild.Fill     = false;

            this.alignment_progressBottom = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
            this.alignment_progressBottom.Name = "alignment_progressBottom";
            this.vbox_progressBar.Add (this.alignment_progressBottom);
            Gtk.Box.BoxChild progressBottomChild = (Gtk.Box.BoxChild)this.vbox_progressBar [this.alignment_progressBottom];
            progressBottomChild.Position = 2;

            this.hbox_bottom.Add (this.vbox_progressBar);
            Gtk.Box.BoxChild progressBoxChild = (Gtk.Box.BoxChild)this.hbox_bottom [this.vbox_progressBar];
            progressBoxChild.PackType = Gtk.PackType.End;
            progressBoxChild.Position = 1;

            this.vbox_main.Add (this.hbox_bottom);
            Gtk.Box.BoxChild bottomChild = (Gtk.Box.BoxChild)this.vbox_main [this.hbox_bottom];
            bottomChild.Position = 1;
            bottomChild.Expand   = false;
            bottomChild.Fill     = false;

            this.alignment_main.Add (this.vbox_main);
            this.Add (this.alignment_main);

            // Child widgets are shown before the window itself, so the window appears with its
            // contents already visible.
            if (this.Child != null) {
                this.Child.ShowAll ();
            }

            this.DefaultWidth  = 350;
            this.DefaultHeight = 108;
            this.Show ();

            // Handlers are attached only after button_cancel has been created above.
            this.button_cancel.Clicked += new System.EventHandler (this.HandleButtonCancelClicked);
            // Closing through the window manager cancels as the cancel button does.
            this.DeleteEvent += (o, args) => { this.HandleButtonCancelClicked (o, args); args.RetVal = true; };
        }
    }
}
