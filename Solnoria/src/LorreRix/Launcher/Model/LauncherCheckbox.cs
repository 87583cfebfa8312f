using System;
using Gdk;
using Gtk;

namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// A check box: either a plain check mark with a label, or two pictures, the first shown while
	/// Active. A click flips Active; every set of Active raises Clicked, so code that sets it runs
	/// the same handlers as the user's click.
	/// </summary>
	public class LauncherCheckbox : EventBox
	{
		readonly CheckButton check;
		readonly Gtk.Image image;
		readonly Label label = new Label ();
		readonly Pixbuf activeImage, inactiveImage;
		bool active;

		public event EventHandler<EventArgs> Clicked;

		public LauncherCheckbox ()
		{
			check = new CheckButton ();
			Build (check);
		}

		public LauncherCheckbox (string activeResource, string inactiveResource)
		{
			activeImage = new Pixbuf (typeof (LauncherCheckbox).Assembly, activeResource);
			inactiveImage = new Pixbuf (typeof (LauncherCheckbox).Assembly, inactiveResource);
			image = new Gtk.Image (inactiveImage);
			Build (image);
		}

		void Build (Widget indicator)
		{
			var box = new HBox (false, 4);
			box.PackStart (indicator, false, false, 0);
			box.PackStart (label, false, false, 0);
			Add (box);
			// The box's own window lies above the check mark, so every click comes here.
			AboveChild = true;
			Events |= EventMask.ButtonReleaseMask;
			ButtonReleaseEvent += delegate (object o, ButtonReleaseEventArgs args) {
				if (args.Event.Button == 1)
					Active = !Active;
			};
			ShowAll ();
		}

		public bool Active {
			get { return active; }
			set {
				active = value;
				if (check != null)
					check.Active = value;
				else
					image.Pixbuf = value ? activeImage : inactiveImage;
				var clicked = Clicked;
				if (clicked != null)
					clicked (this, EventArgs.Empty);
			}
		}

		public string Label {
			get { return label.Text; }
			set { label.Text = value; }
		}

		public void SetFontSize (double size)
		{
			label.SetFontSize (size);
		}

		public void SetLableColor (Color color)
		{
			label.ModifyFg (StateType.Normal, color);
		}
	}
}
