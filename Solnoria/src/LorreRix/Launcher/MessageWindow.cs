/*
 * A modal message box built in code that shows a warning title, an icon and a wrapped message,
 * with an OK button and an optional Cancel button. The constructor runs Build to create the widget
 * tree. Init then styles it for the platform and adds a zero-size default button so keyboard
 * activation reaches the OK path. InitLanguage sets the texts and InitEvent wires the handlers.
 * Dragging the top strip moves the window using isMove and the press offset. OK destroys the
 * window and then raises OKClick, while Cancel only destroys it.
 */
using System;
using Gtk;
using Gdk;
using LorreRix.Launcher.Model;
using Solnoria;
namespace LorreRix.Launcher{
    public class MessageWindow : Gtk.Window{
        /// <summary>
        /// Zero-size Button that holds default and focus; its Clicked handler does the same as the
        /// OK button.
        /// </summary>
        private Button button ;

        /// <summary>
        /// True only between a left press and a left release on eventbox_top; motion events move
        /// the window only while it is set.
        /// </summary>
        private bool isMove = false;
        /// <summary>
        /// Pointer position at the press, relative to eventbox_top; each motion event is measured
        /// from this fixed point.
        /// </summary>
        private double mousePress_x,mousePress_y;
        /// <summary>
        /// Stays null unless the constructor was asked for a Cancel button.
        /// </summary>
        private LauncherButton launcherbutton_cancel;

        private EventBox eventbox_rect;
        private Alignment alignment_bg;
        private EventBox eventbox1;
        private VBox vbox2;
        private EventBox eventbox_top;
        private Fixed fixed2;
        private Gtk.Image image_top;
        private Label label_title;
        private VBox vbox1;
        private HBox hbox1;
        private ImageBin image1;
        private Label label_message;
        private Fixed fixed1;
        private LauncherButton launcherbutton_OK;

        /// <summary>
        /// Build must run first because it creates every widget field used below. The Title set
        /// here overrides the one Build sets. The final ShowAll is what shows the Cancel and
        /// default buttons, because they are added after Build has already shown its children.
        /// </summary>
        public MessageWindow(Gtk.Window parentWindow, string info, bool needCancel = false) : 
                base(Gtk.WindowType.Toplevel)
        {
            this.Build();
            this.Title = string.Empty ;
            this.TransientFor = parentWindow;
            SetNSWindowStyle.CenterToParentWindow(this, parentWindow);
            this.Modal = true;
            label_message.Text  = info;
            this.Init(needCancel);
            this.InitLanguage();
            this.InitEvent();
            this.ShowAll();
        }
		/// <summary>
		/// On Windows the window is undecorated. A 1-pixel border on alignment_bg lets the coloured
		/// eventbox_rect show through as a frame, so the size grows by 2 in each direction (350x146
		/// becomes 352x148). Elsewhere a MonoMac window style is passed to
		/// LauncherModel.HandleShown.
		/// </summary>
		private void Init(bool needCancel){
            this.CanCancel(needCancel);
            if(MonoDevelop.Core.Platform.IsWindows){
                this.Decorated = false;
                this.alignment_bg.BorderWidth = 1;
                this.HeightRequest += 2;
                this.WidthRequest += 2;
                this.eventbox_rect.ModifyBg(StateType.Normal, LauncherConsts.MainRectColor);
            }else{
                var style = MonoMac.AppKit.NSWindowStyle.Titled | MonoMac.AppKit.NSWindowStyle.DocModal;
                LauncherModel.HandleShown(style, this);
            }
            image_top.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.messageboxTop.png");
            this.image1.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.Prompt.png"));
            launcherbutton_OK.SetNormalBack("Solnoria.Launcher.Image.newNormal.png");
            launcherbutton_OK.SetMoveBack("Solnoria.Launcher.Image.newMove.png");
            launcherbutton_OK.SetPressBack("Solnoria.Launcher.Image.newPress.png");
            launcherbutton_OK.SetLableFontSize(14);
            launcherbutton_OK.SetLableNormalColor(LauncherConsts.MainContentColor);
            launcherbutton_OK.SetSize(80,26);
            this.label_title.ModifyFg(StateType.Normal,LauncherConsts.LoginColor);
            this.label_message.ModifyFg(StateType.Normal, LauncherConsts.ContentLabelColor1);
			// Keyboard activation goes through this invisible button rather than
			// launcherbutton_OK.
			button= new Button();
			this.button.CanDefault = true;
			this.button.CanFocus = true;
            this.button.Clicked += new System.EventHandler(this.button_Clicked);
			this.button.SetSizeRequest(0,0);
			this.button.GrabDefault();
			this.fixed1.Add(this.button);
            // It is made default again after being added to fixed1, once it sits inside the
            // window, and it also takes focus.
            this.button.GrabDefault();
            this.button.GrabFocus();
        }
        /// <summary>
        /// Only when needCancel is set is a Cancel button created and placed at X=160, leaving OK
        /// at the X=250 set in Build. On Windows the two swap: Cancel goes to 250 and OK to 160.
        /// Its label is set here, because InitLanguage only sets the title and OK texts.
        /// </summary>
        void CanCancel(bool needCancel){
            if(needCancel){
				launcherbutton_cancel = new LauncherButton ();
				launcherbutton_cancel.SetNormalBack("Solnoria.Launcher.Image.cancelNormal.png");
				launcherbutton_cancel.SetMoveBack("Solnoria.Launcher.Image.cancelMove.png");
				launcherbutton_cancel.SetPressBack("Solnoria.Launcher.Image.cancelPress.png");
				launcherbutton_cancel.SetLableFontSize(14);
                launcherbutton_cancel.SetLabelText (MainWindow.language.Cancel);
				launcherbutton_cancel.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherbutton_cancel_ButtonReleaseEvent);
				launcherbutton_cancel.SetLableNormalColor(LauncherConsts.ContentLabelColor1);
				launcherbutton_cancel.SetSize(80,26);
				fixed1.Add(launcherbutton_cancel);
				((Fixed.FixedChild)this.fixed1[launcherbutton_cancel]).X = 160;
                if (MonoDevelop.Core.Platform.IsWindows)
                {
                    ((Fixed.FixedChild)this.fixed1[launcherbutton_cancel]).X = 250;
                    ((Fixed.FixedChild)this.fixed1[launcherbutton_OK]).X = 160;
                }
            }
		}
        /// <summary>
        /// Texts come from the static MainWindow.language, so it must be set before any
        /// MessageWindow is constructed.
        /// </summary>
        void InitLanguage()
        {
            label_title.Text = MainWindow.language.Warning;
            launcherbutton_OK.SetLabelText(MainWindow.language.OK);
        }
        void InitEvent()
        {
            this.launcherbutton_OK.ButtonReleaseEvent += new ButtonReleaseEventHandler(launcherbutton_OK_ButtonReleaseEvent);
            this.eventbox_top.ButtonPressEvent += new ButtonPressEventHandler(eventbox_top_ButtonPressEvent);
            this.eventbox_top.ButtonReleaseEvent += eventbox_top_ButtonReleaseEvent;
            this.eventbox_top.MotionNotifyEvent += new MotionNotifyEventHandler(eventbox_top_MotionNotifyEvent);
        }
        /// <summary>
        /// The new origin is the current origin plus the pointer's shift from the press point. For
        /// example, with a press at x=40, a motion at x=55 and an origin x of 300, the window moves
        /// to 315. After the move the pointer is back at 40 relative to the strip.
        /// </summary>
        void eventbox_top_MotionNotifyEvent(object o ,MotionNotifyEventArgs args)
        {
            if(isMove){
                var xMove = args.Event.X - mousePress_x;
                var yMove = args.Event.Y - mousePress_y;
                int x,y;
                this.GdkWindow.GetOrigin(out x,out y);
                this.Move((int)(x + xMove),(int)(y + yMove));
            }
        }
        /// <summary>
        /// Only a left-button release ends dragging; releases of other buttons leave isMove
        /// unchanged.
        /// </summary>
        void eventbox_top_ButtonReleaseEvent(object o ,ButtonReleaseEventArgs args)
        {
            if(args.Event.Button != 1)
                return; 
            isMove = false;
        }
        /// <summary>
        /// Only the left button starts a drag.
        /// </summary>
        void eventbox_top_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
            if(args.Event.Button != 1)
                return;
			isMove = true;
			mousePress_x = args.Event.X;
			mousePress_y = args.Event.Y;
		}
        /// <summary>
        /// The window is destroyed before OKClick is raised, so handlers run after its widgets are
        /// gone. They receive the OK button's sender and release arguments.
        /// </summary>
        void launcherbutton_OK_ButtonReleaseEvent(object o , ButtonReleaseEventArgs args)
        {
            if(args.Event.Button != 1)
                return;
            this.Destroy();
            if(OKClick != null)
                this.OKClick(o,args);
        }
        /// <summary>
        /// Same effect as the OK button, but reached through keyboard activation of the default
        /// button, with Clicked's EventArgs passed on.
        /// </summary>
        void button_Clicked(object sender, EventArgs e)
        {
            this.Destroy();
            if(OKClick != null)
                this.OKClick(sender,e);
        }

        /// <summary>
        /// Cancel closes the window without raising any event, so callers only learn of OK.
        /// </summary>
        void launcherbutton_cancel_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
        {
            if(args.Event.Button != 1)
                return;
            this.Destroy();
        }
        /// <summary>
        /// Raised only on OK, either by a left click or by the default button, and only if there
        /// are subscribers.
        /// </summary>
        public event EventHandler<EventArgs> OKClick;

        /// <summary>
        /// The widget tree is eventbox_rect &gt; alignment_bg &gt; eventbox1 &gt; vbox2. vbox2
        /// holds the header, eventbox_top &gt; fixed2 with the image and title, and the body, vbox1
        /// with hbox1 (icon and message) and fixed1 (buttons).
        /// </summary>
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            this.WidthRequest = 350;
            this.HeightRequest = 146;
            this.Name = "LorreRix.Launcher.MessageWindow";
            this.Title = Mono.Unix.Catalog.GetString("MessageWindow");
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;

            this.eventbox_rect = new EventBox();
            this.eventbox_rect.Name = "eventbox_rect";

            this.alignment_bg = new Alignment(0.5f, 0.5f, 1f, 1f);
            this.alignment_bg.Name = "alignment_bg";

            this.eventbox1 = new EventBox();
            this.eventbox1.Name = "eventbox1";

            this.vbox2 = new VBox();
            this.vbox2.Name = "vbox2";

            this.eventbox_top = new EventBox();
            this.eventbox_top.Name = "eventbox_top";

            this.fixed2 = new Fixed();
            this.fixed2.HeightRequest = 22;
            this.fixed2.Name = "fixed2";
            // With no window of its own, fixed2 receives no input, so pointer events for dragging
            // go to the enclosing eventbox_top.
            this.fixed2.HasWindow = false;

            this.image_top = new Gtk.Image();
            this.image_top.WidthRequest = 350;
            this.image_top.HeightRequest = 22;
            this.image_top.Name = "image_top";
            this.fixed2.Add(this.image_top);

            this.label_title = new Label();
            this.label_title.WidthRequest = 350;
            this.label_title.HeightRequest = 22;
            this.label_title.Name = "label_title";
            this.label_title.LabelProp = Mono.Unix.Catalog.GetString("label1");
            // Both header children sit at (0,0), so the title label is drawn over the 350x22
            // header image.
            this.fixed2.Add(this.label_title);
            this.eventbox_top.Add(this.fixed2);
            this.vbox2.Add(this.eventbox_top);
            Box.BoxChild topChild = (Box.BoxChild)this.vbox2[this.eventbox_top];
            topChild.Position = 0;
            topChild.Expand = false;
            topChild.Fill = false;

            this.vbox1 = new VBox();
            this.vbox1.Name = "vbox1";

            this.hbox1 = new HBox();
            this.hbox1.Name = "hbox1";
            // Inside the 350-pixel width, the 20-pixel borders and the 15-pixel spacing leave 295
            // pixels. The 260-pixel message label therefore leaves about 35 pixels for the icon.
            this.hbox1.Spacing = 15;
            this.hbox1.BorderWidth = 20;

            this.image1 = new ImageBin();
            this.image1.Name = "image1";
            this.hbox1.Add(this.image1);
            Box.BoxChild imageChild = (Box.BoxChild)this.hbox1[this.image1];
            imageChild.Position = 0;
            imageChild.Expand = false;
            imageChild.Fill = false;

            this.label_message = new Label();
            this.label_message.WidthRequest = 260;
            this.label_message.Name = "label_message";
            this.label_message.Xalign = 0f;
            this.label_message.Yalign = 0f;
            this.label_message.LabelProp = Mono.Unix.Catalog.GetString("label1");
            // With Wrap on and a fixed width request, long messages wrap into more lines instead
            // of widening the window.
            this.label_message.Wrap = true;
            this.hbox1.Add(this.label_message);
            Box.BoxChild messageChild = (Box.BoxChild)this.hbox1[this.label_message];
            messageChild.Position = 1;
            this.vbox1.Add(this.hbox1);
            Box.BoxChild hboxChild = (Box.BoxChild)this.vbox1[this.hbox1];
            hboxChild.Position = 0;
            hboxChild.Expand = false;
            hboxChild.Fill = false;

            this.fixed1 = new Fixed();
            this.fixed1.HeightRequest = 36;
            this.fixed1.Name = "fixed1";
            this.fixed1.HasWindow = false;

            this.launcherbutton_OK = new LauncherButton();
            this.launcherbutton_OK.Name = "launcherbutton_OK";
            this.launcherbutton_OK.IsSensitive = false;
            this.launcherbutton_OK.IsSelected = false;
            this.launcherbutton_OK.SelectedIndex = 0;
            this.fixed1.Add(this.launcherbutton_OK);
            Fixed.FixedChild okChild = (Fixed.FixedChild)this.fixed1[this.launcherbutton_OK];
            // Init sizes the button to 80 wide, so at X=250 it ends at 330 inside the 350-pixel
            // row.
            okChild.X = 250;
            this.vbox1.Add(this.fixed1);
            Box.BoxChild fixedChild = (Box.BoxChild)this.vbox1[this.fixed1];
            fixedChild.Position = 1;
            fixedChild.Expand = false;
            fixedChild.Fill = false;
            this.vbox2.Add(this.vbox1);
            Box.BoxChild contentChild = (Box.BoxChild)this.vbox2[this.vbox1];
            contentChild.Position = 1;
            contentChild.Expand = false;
            contentChild.Fill = false;
            this.eventbox1.Add(this.vbox2);
            this.alignment_bg.Add(this.eventbox1);
            this.eventbox_rect.Add(this.alignment_bg);
            this.Add(this.eventbox_rect);
            // This shows only the widgets that exist at this point; the buttons added later in
            // Init rely on the constructor's ShowAll.
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            this.DefaultWidth = 350;
            this.DefaultHeight = 146;
            this.Show();
        }
    }
}
