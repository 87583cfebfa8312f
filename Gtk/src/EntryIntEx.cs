using System;
using System.Globalization;

namespace Gtk
{
	public class EntryIntEventArgs : EventArgs
	{
		public EntryIntEventArgs (float value)
		{
			Value = value;
		}

		public float Value { get; private set; }
	}

	/// <summary>
	/// Number entry kept between MinValue and MaxValue. Typed text counts when Enter is pressed or
	/// the entry loses focus; text that is no number is replaced by the last value. The mouse
	/// wheel steps the value by ScrollNum. Setting Value from code raises no event.
	/// </summary>
	public class EntryIntEx : Entry
	{
		float value;

		public EntryIntEx ()
		{
			Text = Format (value);
		}

		public float MinValue { get; set; } = float.MinValue;

		public float MaxValue { get; set; } = float.MaxValue;

		public bool IsInteger { get; set; }

		public int DecimalPlaces { get; set; } = 2;

		public float ScrollNum { get; set; } = 1;

		/// <summary>
		/// Raised when the user changes the value, by typing or with the wheel.
		/// </summary>
		public event EventHandler<EntryIntEventArgs> EntryValueChanged;

		/// <summary>
		/// Raised when typed text changes the value, on Enter or when the entry loses focus.
		/// </summary>
		public event EventHandler<EntryIntEventArgs> EntryValueCommitChanged;

		public float Value {
			get {
				return value;
			}
			set {
				float clamped = Math.Min (MaxValue, Math.Max (MinValue, value));
				this.value = IsInteger ? (float)Math.Round (clamped) : (float)Math.Round (clamped, DecimalPlaces);
				Text = Format (this.value);
			}
		}

		string Format (float number)
		{
			return number.ToString (IsInteger ? "0" : "0.".PadRight (DecimalPlaces + 2, '#'), CultureInfo.InvariantCulture);
		}

		void ChangeValue (float newValue, bool commit)
		{
			float old = value;
			Value = newValue;
			if (value == old)
				return;
			var args = new EntryIntEventArgs (value);
			if (EntryValueChanged != null)
				EntryValueChanged (this, args);
			if (commit && EntryValueCommitChanged != null)
				EntryValueCommitChanged (this, args);
		}

		void Commit ()
		{
			float typed;
			if (float.TryParse (Text, NumberStyles.Float, CultureInfo.InvariantCulture, out typed))
				ChangeValue (typed, true);
			else
				Text = Format (value);
		}

		protected override void OnActivated ()
		{
			base.OnActivated ();
			Commit ();
		}

		protected override bool OnFocusOutEvent (Gdk.EventFocus evnt)
		{
			Commit ();
			return base.OnFocusOutEvent (evnt);
		}

		protected override bool OnScrollEvent (Gdk.EventScroll evnt)
		{
			if (evnt.Direction == Gdk.ScrollDirection.Up)
				ChangeValue (value + ScrollNum, false);
			else if (evnt.Direction == Gdk.ScrollDirection.Down)
				ChangeValue (value - ScrollNum, false);
			return true;
		}
	}
}
