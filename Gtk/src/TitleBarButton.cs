/*
 * An image-backed button: an event box catches pointer enter, leave, press and release, tracks a
 * Normal, Hover or Pressed state, and RefreshUI shows the matching image and shifts the label one
 * pixel while pressed. Clicked fires only on a left-button release while the pointer is inside
 * after a left press, and only while enabled. When the Fixed container is resized, the image
 * alignment fills it and the label alignment is kept 4 pixels smaller in each direction. Build
 * must run first, because the constructor and every handler use the widgets it creates.
 */
using System;

using Gdk;
using Gtk;
using DorreNix.Components;

namespace Gtk
{
	[System.ComponentModel.ToolboxItem(true)]
	public class TitleBarButton: Bin
	{
		/// <summary>
		/// When false, RefreshUI shows DisabledImage whatever currentState is, and
		/// RaiseClickedEvent does nothing.
		/// </summary>
		private bool isEnable = true;

		private bool isMouseIn = false;
		/// <summary>
		/// Set by a left press and cleared after each left release, so a release with no earlier
		/// press on this widget never raises Clicked.
		/// </summary>
		private bool isMouseInWhenPressed = false;
		private ButtonState currentState = ButtonState.Normal;
		
		private Xwt.Drawing.Image normalImg;
		private Xwt.Drawing.Image hoverImg;
		private Xwt.Drawing.Image pressedImg;
		private Xwt.Drawing.Image disableImg;

		private MonoDevelop.Components.ImageView currentImageView = null;

		private global::Gtk.EventBox evtbx_base;
		private global::Gtk.Fixed fixed_base;
		private global::Gtk.Alignment alignment_image;
		private global::Gtk.Alignment alignment_label;

		private Label labelText = new Label();

		public TitleBarButton ()
		{
			this.Build ();
			this.evtbx_base.VisibleWindow = false;//由于在windows上不支持透明背景，所以设置为false
			this.alignment_label.Add(this.labelText);

			this.labelText.SetFontSize(12);
			this.labelText.Show ();

			this.currentImageView = new MonoDevelop.Components.ImageView();
			this.alignment_image.Add(this.currentImageView);
			this.currentImageView.Show();
		}
		
		public string Text {
			get {
				return this.labelText.Text;
			}
			set {
				this.labelText.Text = value;
			}
		}
		
		public bool IsEnable {
			get {
				return this.isEnable;
			}
			set {
				this.isEnable = value;
				this.RefreshUI ();
			}
		}
		
		public Xwt.Drawing.Image NormalImage {
			get {
				return this.normalImg;
			}
			set {
				this.normalImg = value;
				this.RefreshUI ();
			}
		}
		
		public Xwt.Drawing.Image HoverImage {
			get {
				return this.hoverImg;
			}
			set {
				this.hoverImg = value;
				this.RefreshUI ();
			}
		}
		
		public Xwt.Drawing.Image PressedImage {
			get {
				return this.pressedImg;
			}
			set {
				this.pressedImg = value;
				this.RefreshUI ();
			}
		}
		
		public Xwt.Drawing.Image DisabledImage {
			get {
				return this.disableImg;
			}
			set {
				this.disableImg = value;
				this.RefreshUI ();
			}
		}

		public event EventHandler Clicked;

		public void SetTextColor(Gdk.Color color)
		{
			labelText.ModifyFg(StateType.Normal, color);
		}
		
		protected virtual void RefreshUI ()
		{
			// The label sits at 2,2 normally and at 3,3 when pressed, a one-pixel sink; the 1,1
			// set in Build stays only until the first refresh.
			Fixed.FixedChild fcChild = (Fixed.FixedChild)this.fixed_base[this.alignment_label];
			// Disabled takes priority, but currentState keeps being tracked, so re-enabling shows
			// the current hover or pressed look at once.
			if (this.IsEnable == false) {
				fcChild.X = 2;
				fcChild.Y = 2;
				ChangeImage (DisabledImage);
				return;
			}

			switch (this.currentState) {
			case ButtonState.Normal:
				fcChild.X = 2;
				fcChild.Y = 2;
				ChangeImage (NormalImage);
				break;
			case ButtonState.Hover:
				fcChild.X = 2;
				fcChild.Y = 2;
				ChangeImage (HoverImage);
				break;
			case ButtonState.Pressed:
				fcChild.X = 3;
				fcChild.Y = 3;
				ChangeImage (PressedImage);
				break;
			default:
				break;
				
			}
		}
		
		private void ChangeImage (Xwt.Drawing.Image newImage)
		{
			// An unset state image leaves the previous image showing, so a button with only
			// NormalImage never changes image on hover or press.
			if (newImage == null) {
				return;
			}
			// Compares by reference, so setting the same image object again does not reassign the
			// view.
			if (this.currentImageView.Image == newImage) {
				return;
			}
			this.currentImageView.Image = newImage;
			this.currentImageView.Show ();
		}

		protected void RaiseClickedEvent ()
		{
			if (null != Clicked && this.IsEnable == true) {
				Clicked (this, new System.EventArgs ());
			}
		}		
		
		private void OnMouseEntered (object o, EnterNotifyEventArgs args)
		{
			this.isMouseIn = true;
			this.currentState = ButtonState.Hover;
			this.RefreshUI ();
		}
		
		private void OnMouseLeaved (object o, LeaveNotifyEventArgs args)
		{
			this.isMouseIn = false;
			this.currentState = ButtonState.Normal;
			this.RefreshUI ();
		}
		
		/// <summary>
		/// A press makes the pointer inside the event box, which is why isMouseInWhenPressed can be
		/// set here without checking isMouseIn.
		/// </summary>
		private void OnMousePressed (object o, ButtonPressEventArgs args)
		{
			// Only button 1 is handled; other buttons change no state and are left unhandled.
			if (args.Event.Button != 1) {
				return;
			}
			
			this.isMouseInWhenPressed = true;
			this.currentState = ButtonState.Pressed;
			this.RefreshUI ();
			// Marks the press as handled so it is not passed on to parent widgets.
			args.RetVal = true;
		}
		
		private void OnMouseReleased (object o, ButtonReleaseEventArgs args)
		{
			if (args.Event.Button != 1) {
				return;
			}
			// If the pointer left while the button was held, the leave handler has already set
			// Normal; releasing outside resets to Normal and raises no click.
			if (this.isMouseIn) {
				this.currentState = ButtonState.Hover;
				if (this.isMouseInWhenPressed) {
					this.RaiseClickedEvent ();
				}
			} else {
				this.currentState = ButtonState.Normal;
			}
			this.RefreshUI ();
			
			// Cleared after the refresh so the next press starts from a clean state.
			this.isMouseInWhenPressed = false;
		}
		
		/// <summary>
		/// For example, an allocation of 240 by 120 gives a 236 by 116 label area; 3 by 3 would
		/// give -1 by -1, which is clamped to 1 by 1 so the size request stays positive.
		/// </summary>
		protected void OnFixedSizeAllocated (object o, Gtk.SizeAllocatedArgs args)
		{
			int width = args.Allocation.Width;
			int height = args.Allocation.Height;
			this.alignment_image.WidthRequest = width;
			this.alignment_image.HeightRequest = height;

			int widthLabel = width - 4;
			int heightLabel = height - 4;
			if (widthLabel < 1) {
				widthLabel = 1;
			}
			if (heightLabel < 1) {
				heightLabel = 1;
			}

			this.alignment_label.WidthRequest = widthLabel;
			this.alignment_label.HeightRequest = heightLabel;
		}

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// Widget Gtk.TitleBarButton
			Stetic.BinContainer.Attach (this);
			this.Name = "Gtk.TitleBarButton";
			// Container child Gtk.TitleBarButton.Gtk.Container+ContainerChild
			this.evtbx_base = new global::Gtk.EventBox ();
			this.evtbx_base.Name = "evtbx_base";
			this.evtbx_base.VisibleWindow = false;
			// Container child evtbx_base.Gtk.Container+ContainerChild
			this.fixed_base = new global::Gtk.Fixed ();
			this.fixed_base.Name = "fixed_base";
			// With no window of its own, the Fixed relies on the event box for input.
			this.fixed_base.HasWindow = false;
			// Container child fixed_base.Gtk.Fixed+FixedChild
			this.alignment_image = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_image.WidthRequest = 240;
			this.alignment_image.HeightRequest = 120;
			this.alignment_image.Name = "alignment_image";
			this.fixed_base.Add (this.alignment_image);
			// Container child fixed_base.Gtk.Fixed+FixedChild
			this.alignment_label = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_label.WidthRequest = 238;
			this.alignment_label.HeightRequest = 118;
			this.alignment_label.Name = "alignment_label";
			this.fixed_base.Add (this.alignment_label);
			global::Gtk.Fixed.FixedChild w3 = ((global::Gtk.Fixed.FixedChild)(this.fixed_base [this.alignment_label]));
			w3.X = 1;
			w3.Y = 1;
			this.evtbx_base.Add (this.fixed_base);

			this.Add (this.evtbx_base);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// Children are shown, but the button itself stays hidden until the caller shows it.
			this.Hide ();
			// Pointer handlers are attached to the event box, which receives input for the
			// windowless Fixed inside it.
			this.evtbx_base.ButtonPressEvent += new Gtk.ButtonPressEventHandler (this.OnMousePressed);
			this.evtbx_base.ButtonReleaseEvent += new Gtk.ButtonReleaseEventHandler (this.OnMouseReleased);
			this.evtbx_base.EnterNotifyEvent += new Gtk.EnterNotifyEventHandler (this.OnMouseEntered);
			this.evtbx_base.LeaveNotifyEvent += new Gtk.LeaveNotifyEventHandler (this.OnMouseLeaved);
			// Keeps both alignments sized to the Fixed whenever it receives a new allocation.
			this.fixed_base.SizeAllocated += new Gtk.SizeAllocatedHandler (this.OnFixedSizeAllocated);
		}
	}
}
