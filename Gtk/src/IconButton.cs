using System;
using MonoDevelop.Components;

namespace Gtk
{
	/// <summary>
	/// Image without a frame that is clicked by releasing the left button over it.
	/// </summary>
	public class IconButton : EventBox
	{
		readonly ImageView imageView = new ImageView ();

		public IconButton (Xwt.Drawing.Image image)
		{
			this.VisibleWindow = false;
			this.Add (this.imageView);
			this.ChangeImage (image);
			this.ShowAll ();
			this.ButtonReleaseEvent += OnButtonReleased;
		}

		public event EventHandler<ButtonReleaseEventArgs> Clicked;

		public void ChangeImage (Xwt.Drawing.Image image)
		{
			this.imageView.Image = image;
		}

		void OnButtonReleased (object o, ButtonReleaseEventArgs args)
		{
			Gdk.EventButton evnt = args.Event;
			bool inside = evnt.X >= 0 && evnt.Y >= 0 && evnt.X < this.Allocation.Width && evnt.Y < this.Allocation.Height;
			if (evnt.Button == 1 && inside && this.Clicked != null) {
				this.Clicked (this, args);
			}
		}
	}

	/// <summary>
	/// Icon button that flips IsChecked on each click and shows the image of its state.
	/// </summary>
	public class IconToggleButton : IconButton
	{
		readonly Xwt.Drawing.Image uncheckedImage;
		readonly Xwt.Drawing.Image checkedImage;
		bool isChecked;

		public IconToggleButton (Xwt.Drawing.Image uncheckedImage, Xwt.Drawing.Image checkedImage) : base (uncheckedImage)
		{
			this.uncheckedImage = uncheckedImage;
			this.checkedImage = checkedImage;
			this.Clicked += OnClicked;
		}

		/// <summary>
		/// Raised by clicks only, not when IsChecked is set from code.
		/// </summary>
		public event EventHandler CheckChanged;

		public bool IsChecked {
			get {
				return this.isChecked;
			}
			set {
				this.isChecked = value;
				this.ChangeImage (value ? this.checkedImage : this.uncheckedImage);
			}
		}

		void OnClicked (object sender, ButtonReleaseEventArgs args)
		{
			this.IsChecked = !this.IsChecked;
			if (this.CheckChanged != null) {
				this.CheckChanged (this, EventArgs.Empty);
			}
		}
	}
}
