using System;
using Gdk;
using Gtk;

namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// A picture button with a label on top. Its background follows the mouse: normal, move (the
	/// pointer is over it), press, select (IsSelected) and the "is edit" picture of a disabled
	/// button. A button that has an "is edit" picture is disabled while IsSensitive is false: it
	/// shows that picture and its clicks do not reach ButtonReleaseEvent's handlers. A button
	/// without one has no disabled state, so the designers' IsSensitive = false leaves it working.
	/// </summary>
	public class LauncherButton : EventBox
	{
		readonly Fixed fixedBox = new Fixed ();
		readonly Gtk.Image background = new Gtk.Image ();
		readonly Label label = new Label ();
		Pixbuf normalBack, moveBack, pressBack, selectBack, isEditBack;
		Color normalColor, selectColor;
		bool hasSelectColor, isSelected, isSensitive = true, isOver;

		public LauncherButton ()
		{
			VisibleWindow = false;
			fixedBox.HasWindow = false;
			fixedBox.Put (background, 0, 0);
			fixedBox.Put (label, 0, 0);
			Add (fixedBox);
			Events |= EventMask.ButtonPressMask | EventMask.ButtonReleaseMask | EventMask.EnterNotifyMask | EventMask.LeaveNotifyMask;
			EnterNotifyEvent += delegate { isOver = true; Refresh (); };
			LeaveNotifyEvent += delegate { isOver = false; Refresh (); };
			ButtonPressEvent += delegate { if (IsEnabled && pressBack != null) background.Pixbuf = pressBack; };
			ShowAll ();
		}

		public int SelectedIndex { get; set; }

		public bool IsSelected {
			get { return isSelected; }
			set { isSelected = value; Refresh (); }
		}

		public bool IsSensitive {
			get { return isSensitive; }
			set { isSensitive = value; Refresh (); }
		}

		bool IsEnabled {
			get { return isSensitive || isEditBack == null; }
		}

		/// <summary>
		/// Stops a release on a disabled button before any handler sees it.
		/// </summary>
		protected override bool OnButtonReleaseEvent (EventButton evnt)
		{
			if (!IsEnabled)
				return true;
			bool handled = base.OnButtonReleaseEvent (evnt);
			Refresh ();
			return handled;
		}

		void Refresh ()
		{
			Pixbuf back = normalBack;
			if (!IsEnabled)
				back = isEditBack;
			else if (isSelected && selectBack != null)
				back = selectBack;
			else if (isOver && moveBack != null)
				back = moveBack;
			background.Pixbuf = back;
			if (hasSelectColor)
				label.ModifyFg (StateType.Normal, isSelected ? selectColor : normalColor);
		}

		public void SetNormalBack (string resource)
		{
			normalBack = Load (resource);
			Refresh ();
		}

		public void SetMoveBack (string resource)
		{
			moveBack = Load (resource);
		}

		public void SetPressBack (string resource)
		{
			pressBack = Load (resource);
		}

		public void SetSelectBack (string resource)
		{
			selectBack = Load (resource);
			Refresh ();
		}

		public void SetIsEditBack (string resource)
		{
			isEditBack = Load (resource);
			Refresh ();
		}

		static Pixbuf Load (string resource)
		{
			return new Pixbuf (typeof (LauncherButton).Assembly, resource);
		}

		public void SetSize (int width, int height)
		{
			SetSizeRequest (width, height);
			background.SetSizeRequest (width, height);
			label.SetSizeRequest (width, height);
		}

		public void SetLabelText (string text)
		{
			label.Text = text;
		}

		public void SetLabelBoldText (string text)
		{
			label.Markup = "<b>" + GLib.Markup.EscapeText (text) + "</b>";
		}

		public void SetLabelUseMarkup (bool useMarkup)
		{
			label.UseMarkup = useMarkup;
		}

		public string GetLableText ()
		{
			return label.Text;
		}

		public void SetLabelAlign (float xalign, float yalign)
		{
			label.Xalign = xalign;
			label.Yalign = yalign;
		}

		public void SetLableFontSize (double size)
		{
			label.SetFontSize (size);
		}

		public void SetLableNormalColor (Color color)
		{
			normalColor = color;
			label.ModifyFg (StateType.Normal, color);
		}

		public void SetLableSelectColor (Color color)
		{
			selectColor = color;
			hasSelectColor = true;
			Refresh ();
		}
	}
}
