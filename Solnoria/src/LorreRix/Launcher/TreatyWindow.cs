/*
 * Shows a modal, undecorated window over a parent, with agreement text read from
 * Publish/CCF_Treaty.dat under the assembly path, and records in IsOK whether the user agreed. The
 * constructor runs Build, which creates and shows the widgets, and then Init, InitLanguage and
 * InitEvent, which style, label and wire them. Agreeing by button or by Enter sets IsOK, destroys
 * the window and then raises TreatyWindowCloseClick. The other button destroys the window and
 * raises the event with IsOK still false. Escape only destroys the window, so subscribers hear
 * nothing. Dragging the top strip with the left button moves the window.
 */
using System;
using System.Text;
using Gtk;
using System.IO;
using Mono.Unix;
using MonoDevelop.Core;
using LorreRix.Launcher.Model;
using MonoMac.AppKit;
using DorreNix.Basic;
using Solnoria;

namespace LorreRix.Launcher
{
	public class TreatyWindow : Gtk.Window
	{
		/// <summary>
		/// Set true only by the agree handler; read it after the window closes to learn the answer.
		/// </summary>
		public bool IsOK {
			get;
			private set;
		}
		
		/// <summary>
		/// True between a left press and its release on the top strip; motion events move the
		/// window only while it is set.
		/// </summary>
		bool isMove;
		
		/// <summary>
		/// Pointer position at press time, relative to the top strip; each motion is measured from
		/// it.
		/// </summary>
		double mousePress_x;
		double mousePress_y;
		
		const string TreatyTextFileName = "CCF_Treaty.dat";
		
		private Gtk.EventBox eventbox_rect;
		private Gtk.Alignment alignment_bg;
		private Gtk.EventBox eventbox_bg;
		private Gtk.VBox vbox2;
		private Gtk.EventBox eventbox_top;
		private Gtk.Fixed fixed2;
		private Gtk.Image image_top;
		private Gtk.Label label_title;
		private Gtk.VBox vbox1;
		private Gtk.Alignment alignment_treaty;
		private Gtk.VBox vbox3;
		private Gtk.Label label_treatyName;
		private Gtk.EventBox eventbox_infoLine;
		private Gtk.Alignment alignment3;
		private Gtk.ScrolledWindow GtkScrolledWindow;
		private Gtk.TextView textview_info;
		private Gtk.Label label_consentTreaty;
		private Gtk.Alignment alignment_button;
		private Gtk.HBox hbox1;
		private LauncherButton launcherbutton_ok;
		private LauncherButton launcherbutton_cancel;
		
		public TreatyWindow (Window parentWindow)
			: base(Gtk.WindowType.Toplevel)
		{
			Build ();
			Decorated = false;
			TransientFor = parentWindow;
			SetNSWindowStyle.CenterToParentWindow (this, parentWindow);
			Modal = true;
			Init ();
			InitLanguage ();
			InitEvent ();
		}
		
		public event EventHandler<EventArgs> TreatyWindowCloseClick;
		
		private void Init ()
		{
			eventbox_bg.ModifyBg (StateType.Normal, LauncherConsts.TreatyBgColor);
			eventbox_infoLine.ModifyBg (StateType.Normal, LauncherConsts.TreatyInfoLineColor);
			label_title.ModifyFg (StateType.Normal, LauncherConsts.LoginColor);
			
			// On Windows, BorderWidth 1 lets a 1-pixel ring of eventbox_rect show around the
			// background in MainRectColor, and the size grows by 2 so the content keeps its room:
			// 540 by 507 becomes 542 by 509.
			if (Platform.IsWindows) {
				Decorated = false;
				alignment_bg.BorderWidth = 1;
				HeightRequest += 2;
				WidthRequest += 2;	
				eventbox_rect.ModifyBg (StateType.Normal,LauncherConsts.MainRectColor);
			} else {
				// Elsewhere the native window gets a titled, document-modal style through
				// LauncherModel.
				NSWindowStyle nsStyle = NSWindowStyle.Titled | NSWindowStyle.DocModal;
				LauncherModel.HandleShown (nsStyle, this);
			}
			
			// With wrapping on, this width sets where the consent text breaks; it equals the
			// 540-pixel window minus the 30-pixel left and right padding of alignment_treaty.
			label_consentTreaty.WidthRequest = 480;
			
			SetWidgetProperty.SetFontSize (label_treatyName, 14.0);
			
			image_top.Pixbuf = Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.treatyWindow.png");
			
			launcherbutton_ok.SetNormalBack ("Solnoria.Launcher.Image.newNormal.png");
			launcherbutton_ok.SetMoveBack ("Solnoria.Launcher.Image.newMove.png");
			launcherbutton_ok.SetIsEditBack ("Solnoria.Launcher.Image.newEdit.png");
			launcherbutton_ok.SetPressBack ("Solnoria.Launcher.Image.newPress.png");
			launcherbutton_ok.SetLableFontSize (14);
			launcherbutton_ok.SetLableNormalColor (LauncherConsts.MainContentColor);
			launcherbutton_ok.SetSize (80, 26);		
			launcherbutton_ok.GrabDefault ();
			
			launcherbutton_cancel.SetNormalBack ("Solnoria.Launcher.Image.cancelNormal.png");
			launcherbutton_cancel.SetMoveBack ("Solnoria.Launcher.Image.cancelMove.png");
			launcherbutton_cancel.SetPressBack ("Solnoria.Launcher.Image.cancelPress.png");
			launcherbutton_cancel.SetLableFontSize (14);
			launcherbutton_cancel.SetLableNormalColor (LauncherConsts.ContentLabelColor1);
			launcherbutton_cancel.SetSize (80, 26);	
			
			// Overrides the Char wrap set in Build: lines break at word boundaries and fall back
			// to characters only for words too long for a line.
			textview_info.WrapMode = WrapMode.WordChar;
			textview_info.Editable = false;
			Pango.FontDescription desc = new Pango.FontDescription ();
			// Pango measures absolute sizes in PangoScale units per pixel, so this asks for a
			// 14-pixel font.
			desc.AbsoluteSize = 14 * Pango.Scale.PangoScale;
			textview_info.ModifyFont (desc);
			
			string assemblyPath = Option.AssemblyPath;
			// The file is read whole into the view; if it is missing, File.OpenText throws and
			// construction fails before any events are wired.
			string treatyPath = System.IO.Path.Combine (assemblyPath, "Publish", TreatyTextFileName);
			StreamReader fileReader = File.OpenText (treatyPath);
			textview_info.Buffer.Text = fileReader.ReadToEnd ();
			fileReader.Close ();
		}
		
		private void InitLanguage ()
		{
			// Replaces the placeholder texts set in Build with strings from the current language.
			label_title.Text = MainWindow.language.Dialog_CCF_Treaty;
			label_treatyName.Text = MainWindow.language.Dialog_CCF_FullTreaty;
			label_consentTreaty.Text = MainWindow.language.Dialog_CCF_Info;
			launcherbutton_ok.SetLabelText (MainWindow.language.Dialog_ButtonAgree);
			launcherbutton_cancel.SetLabelText (MainWindow.language.Dialog_ButtonDontAgree);
		}
		
		private void InitEvent ()
		{
			eventbox_top.ButtonPressEvent += new ButtonPressEventHandler (eventbox_top_ButtonPressEvent);
			eventbox_top.ButtonReleaseEvent += new ButtonReleaseEventHandler (eventbox_top_ButtonReleaseEvent);
			eventbox_top.MotionNotifyEvent += new MotionNotifyEventHandler (eventbox_top_MotionNotifyEvent);
			
			launcherbutton_cancel.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherbutton_cancel_ButtonReleaseEvent);
			launcherbutton_ok.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherbutton_ok_ButtonReleaseEvent);
			
			KeyReleaseEvent += new KeyReleaseEventHandler (TreatyWindow_KeyReleaseEvent);
		}

		private void TreatyWindow_KeyReleaseEvent (object o, Gtk.KeyReleaseEventArgs args)
		{
			if (args.Event.Key == Gdk.Key.Return || args.Event.Key == Gdk.Key.KP_Enter || args.Event.Key == Gdk.Key.ISO_Enter) {
				// Enter, under any of its three key codes, acts as the agree button; the args
				// passed on are null, so TreatyWindowCloseClick then receives null.
				launcherbutton_ok_ButtonReleaseEvent (o, null);
			}
			else if (args.Event.Key == Gdk.Key.Escape) {
				// Escape destroys the window without setting IsOK or raising
				// TreatyWindowCloseClick.
				this.Destroy ();
			}
		}
		
		void launcherbutton_ok_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			IsOK = true;
			// IsOK is set before Destroy and the event fires after it, so a subscriber sees the
			// final answer even though the window is already gone.
			this.Destroy ();
			
			if (TreatyWindowCloseClick != null) {
				TreatyWindowCloseClick (this, args);
			}
		}
		
		void launcherbutton_cancel_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			this.Destroy ();
			if (TreatyWindowCloseClick != null) {
				TreatyWindowCloseClick (this, args);
			}
		}
		
		void eventbox_top_MotionNotifyEvent (object o, MotionNotifyEventArgs args)
		{
			if (isMove) {
				// Moves the window by the pointer's offset from the press point: with origin (300,
				// 200), a press at (100, 10) and motion at (110, 15), the window goes to (310,
				// 205). The strip moves with the window, so later offsets are still measured from
				// the original press point.
				double xchange = args.Event.X - mousePress_x;
				double ychange = args.Event.Y - mousePress_y;
				int x = 0;
				int y = 0;
				GdkWindow.GetOrigin (out x, out y);
				Move ((int)(x + xchange), (int)(y + ychange));
			}
		}
		
		void eventbox_top_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			// Only the left button ends a drag, matching the press handler.
			if (args.Event.Button == 1) {
				isMove = false;
			}
		}
		
		void eventbox_top_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			if (args.Event.Button == 1) {
				isMove = true;
				mousePress_x = args.Event.X;
				mousePress_y = args.Event.Y;
			}
		}
		
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// 540 by 507 is the base size that Init enlarges on Windows.
			this.WidthRequest = 540;
			this.HeightRequest = 507;
			this.Name = "LorreRix.Launcher.TreatyWindow";
			this.Title = Catalog.GetString ("TreatyWindow");
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
			this.eventbox_rect = new Gtk.EventBox ();
			this.eventbox_rect.Name = "eventbox_rect";
			this.alignment_bg = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_bg.Name = "alignment_bg";
			this.eventbox_bg = new Gtk.EventBox ();
			this.eventbox_bg.Name = "eventbox_bg";
			this.vbox2 = new Gtk.VBox ();
			this.vbox2.Name = "vbox2";
			this.eventbox_top = new Gtk.EventBox ();
			this.eventbox_top.Name = "eventbox_top";
			this.fixed2 = new Gtk.Fixed ();
			// The top strip is 22 pixels high; image_top and label_title both sit at the Fixed's
			// origin, so the 540-wide title label lies over the image.
			this.fixed2.HeightRequest = 22;
			this.fixed2.Name = "fixed2";
			this.fixed2.HasWindow = false;
			this.image_top = new Gtk.Image ();
			this.image_top.Name = "image_top";
			this.fixed2.Add (this.image_top);
			this.label_title = new Gtk.Label ();
			this.label_title.WidthRequest = 540;
			this.label_title.HeightRequest = 22;
			this.label_title.Name = "label_title";
			this.label_title.LabelProp = Catalog.GetString ("label1");
			this.fixed2.Add (this.label_title);
			this.eventbox_top.Add (this.fixed2);
			this.vbox2.Add (this.eventbox_top);
			Gtk.Box.BoxChild w1 = ((Gtk.Box.BoxChild)(this.vbox2 [this.eventbox_top]));
			w1.Position = 0;
			w1.Expand = false;
			w1.Fill = false;
			this.vbox1 = new Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 20;
			this.alignment_treaty = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_treaty.Name = "alignment_treaty";
			this.alignment_treaty.LeftPadding = 30;
			this.alignment_treaty.TopPadding = 30;
			this.alignment_treaty.RightPadding = 30;
			this.vbox3 = new Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 15;
			this.label_treatyName = new Gtk.Label ();
			this.label_treatyName.Name = "label_treatyName";
			this.label_treatyName.Xalign = 0F;
			this.label_treatyName.LabelProp = Catalog.GetString ("INTELCOMMON");
			this.vbox3.Add (this.label_treatyName);
			Gtk.Box.BoxChild w2 = ((Gtk.Box.BoxChild)(this.vbox3 [this.label_treatyName]));
			w2.Position = 0;
			w2.Expand = false;
			w2.Fill = false;
			this.eventbox_infoLine = new Gtk.EventBox ();
			this.eventbox_infoLine.Name = "eventbox_infoLine";
			this.alignment3 = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment3.Name = "alignment3";
			this.alignment3.BorderWidth = 1;
			this.GtkScrolledWindow = new Gtk.ScrolledWindow ();
			this.GtkScrolledWindow.Name = "GtkScrolledWindow";
			this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
			this.textview_info = new Gtk.TextView ();
			this.textview_info.CanFocus = true;
			this.textview_info.Name = "textview_info";
			this.textview_info.WrapMode = Gtk.WrapMode.Char;
			this.textview_info.PixelsAboveLines = 2;
			this.textview_info.PixelsInsideWrap = 2;
			this.textview_info.LeftMargin = 20;
			this.textview_info.RightMargin = 10;
			this.GtkScrolledWindow.Add (this.textview_info);
			this.alignment3.Add (this.GtkScrolledWindow);
			this.eventbox_infoLine.Add (this.alignment3);
			this.vbox3.Add (this.eventbox_infoLine);
			Gtk.Box.BoxChild w3 = ((Gtk.Box.BoxChild)(this.vbox3 [this.eventbox_infoLine]));
			w3.Position = 1;
			this.label_consentTreaty = new Gtk.Label ();
			this.label_consentTreaty.Name = "label_consentTreaty";
			this.label_consentTreaty.Xalign = 0F;
			this.label_consentTreaty.LabelProp = Catalog.GetString ("同意此协议");
			this.label_consentTreaty.Wrap = true;
			this.vbox3.Add (this.label_consentTreaty);
			Gtk.Box.BoxChild w4 = ((Gtk.Box.BoxChild)(this.vbox3 [this.label_consentTreaty]));
			w4.Position = 2;
			w4.Expand = false;
			w4.Fill = false;
			this.alignment_treaty.Add (this.vbox3);
			this.vbox1.Add (this.alignment_treaty);
			Gtk.Box.BoxChild w5 = ((Gtk.Box.BoxChild)(this.vbox1 [this.alignment_treaty]));
			w5.Position = 0;
			this.alignment_button = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_button.Name = "alignment_button";
			// Pushes the buttons to the right: 340 plus two 80-pixel buttons and 10 pixels of
			// spacing reaches 510, leaving 30 pixels at the right of the 540-pixel window.
			this.alignment_button.LeftPadding = 340;
			this.alignment_button.BottomPadding = 10;
			this.hbox1 = new Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 10;
			this.launcherbutton_ok = new LauncherButton ();
			this.launcherbutton_ok.Name = "launcherbutton_ok";
			this.launcherbutton_ok.IsSensitive = false;
			this.launcherbutton_ok.IsSelected = false;
			this.launcherbutton_ok.SelectedIndex = 0;
			this.hbox1.Add (this.launcherbutton_ok);
			Gtk.Box.BoxChild w6 = ((Gtk.Box.BoxChild)(this.hbox1 [this.launcherbutton_ok]));
			w6.Position = 0;
			w6.Expand = false;
			w6.Fill = false;
			this.launcherbutton_cancel = new LauncherButton ();
			this.launcherbutton_cancel.Name = "launcherbutton_cancel";
			this.launcherbutton_cancel.IsSensitive = false;
			this.launcherbutton_cancel.IsSelected = false;
			this.launcherbutton_cancel.SelectedIndex = 0;
			this.hbox1.Add (this.launcherbutton_cancel);
			Gtk.Box.BoxChild w7 = ((Gtk.Box.BoxChild)(this.hbox1 [this.launcherbutton_cancel]));
			w7.Position = 1;
			w7.Expand = false;
			w7.Fill = false;
			this.alignment_button.Add (this.hbox1);
			this.vbox1.Add (this.alignment_button);
			Gtk.Box.BoxChild w8 = ((Gtk.Box.BoxChild)(this.vbox1 [this.alignment_button]));
			w8.Position = 1;
			w8.Expand = false;
			w8.Fill = false;
			this.vbox2.Add (this.vbox1);
			Gtk.Box.BoxChild w9 = ((Gtk.Box.BoxChild)(this.vbox2 [this.vbox1]));
			w9.Position = 1;
			this.eventbox_bg.Add (this.vbox2);
			this.alignment_bg.Add (this.eventbox_bg);
			this.eventbox_rect.Add (this.alignment_bg);
			this.Add (this.eventbox_rect);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.DefaultWidth = 540;
			this.DefaultHeight = 507;
			// Build shows the window itself, so it is visible once the constructor ends without a
			// separate Show call.
			this.Show ();
		}
	}
}
