using System;
using System.Collections.Generic;
using Gtk;

namespace DorreNix.ToolKit
{
	/// <summary>
	/// A number entry with a head label in front of it.
	/// </summary>
	public class NumberEntry : HBox
	{
		static readonly Gdk.Color WhipColor = new Gdk.Color (0xf0, 0xc8, 0x78);
		readonly Label head = new Label ();

		/// <summary>
		/// widthChars: as for NumberEditWidget.
		/// </summary>
		public NumberEntry (int widthChars) : base (false, 2)
		{
			Entry = new EntryIntEx { WidthChars = widthChars < 0 ? 1 : widthChars };
			PackStart (head, false, false, 0);
			PackStart (Entry, true, true, 0);
		}

		public EntryIntEx Entry { get; private set; }

		/// <summary>
		/// Set when the selected objects hold differing values here.
		/// </summary>
		public bool IsWhip { get; private set; }

		public float Value {
			get { return Entry.Value; }
			set {
				SetWhip (false);
				Entry.Value = value;
			}
		}

		public string HeadText {
			get { return head.Text; }
			set { head.Text = value; }
		}

		public void SetHeadVisible (bool visible)
		{
			head.Visible = visible;
			head.NoShowAll = !visible;
		}

		/// <summary>
		/// Marks the entry as holding differing values: no number and a tinted background.
		/// </summary>
		public void SetWhip (bool isWhip)
		{
			IsWhip = isWhip;
			if (isWhip) {
				Entry.Text = "";
				Entry.ModifyBase (StateType.Normal, WhipColor);
			} else
				Entry.ModifyBase (StateType.Normal);
		}
	}

	/// <summary>
	/// One to three number entries, X and, when asked for, Y and Z. A value the user enters is
	/// reported by NumberX/Y/Z; values set from code are not.
	/// </summary>
	public class NumberEditWidget : HBox
	{
		readonly List<NumberEntry> entries = new List<NumberEntry> ();
		bool isSetting;

		public NumberEditWidget (bool hasY, bool hasZ) : this (hasY, hasZ, 6)
		{
		}

		/// <summary>
		/// widthChars is the least width of each entry in characters; -1 lets the entries shrink to
		/// share whatever width the row has.
		/// </summary>
		public NumberEditWidget (bool hasY, bool hasZ, int widthChars) : base (false, 4)
		{
			EntryX = AddEntry (widthChars, () => NumberX);
			if (hasY)
				EntryY = AddEntry (widthChars, () => NumberY);
			if (hasZ)
				EntryZ = AddEntry (widthChars, () => NumberZ);
		}

		public event EventHandler<EntryIntEventArgs> NumberX;
		public event EventHandler<EntryIntEventArgs> NumberY;
		public event EventHandler<EntryIntEventArgs> NumberZ;

		public NumberEntry EntryX { get; private set; }
		public NumberEntry EntryY { get; private set; }
		public NumberEntry EntryZ { get; private set; }

		NumberEntry AddEntry (int widthChars, Func<EventHandler<EntryIntEventArgs>> handler)
		{
			var entry = new NumberEntry (widthChars);
			entry.Entry.EntryValueChanged += (sender, e) => {
				if (isSetting)
					return;
				entry.SetWhip (false);
				handler ()?.Invoke (this, e);
			};
			entries.Add (entry);
			PackStart (entry, true, true, 0);
			return entry;
		}

		public void SetLabel (string labelX, string labelY, string labelZ)
		{
			EntryX.HeadText = labelX;
			if (EntryY != null)
				EntryY.HeadText = labelY;
			if (EntryZ != null)
				EntryZ.HeadText = labelZ;
		}

		public void SetEntryPRoperty (bool isInteger, int decimals, float step)
		{
			foreach (NumberEntry entry in entries) {
				entry.Entry.IsInteger = isInteger;
				entry.Entry.DecimalPlaces = decimals;
				entry.Entry.ScrollNum = step;
			}
		}

		public void SetMaxMin (float max, float min)
		{
			foreach (NumberEntry entry in entries) {
				entry.Entry.MaxValue = max;
				entry.Entry.MinValue = min;
			}
		}

		public void SetX (float value)
		{
			EntryX.Value = value;
		}

		public void SetY (float value)
		{
			EntryY.Value = value;
		}

		public void SetZ (float value)
		{
			EntryZ.Value = value;
		}

		public void SetWhipX (bool isWhip)
		{
			EntryX.SetWhip (isWhip);
		}

		public void SetWhipY (bool isWhip)
		{
			EntryY.SetWhip (isWhip);
		}

		public void SetWhipZ (bool isWhip)
		{
			EntryZ.SetWhip (isWhip);
		}

		/// <summary>
		/// Runs the action that fills the entries, reporting nothing, and clears the marks of
		/// differing values.
		/// </summary>
		public void SetValue (System.Action setValue)
		{
			isSetting = true;
			try {
				foreach (NumberEntry entry in entries)
					entry.SetWhip (false);
				setValue ();
			} finally {
				isSetting = false;
			}
		}
	}
}
