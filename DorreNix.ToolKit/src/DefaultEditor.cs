/*
 * Builds one widget from the property's type code and keeps it in step with all selected objects.
 * SetControl shows their common value, or an empty or undetermined state when they differ. Write
 * converts the widget's value to the property type and sets it on each object. Writes run under
 * the base lock, so SetControl runs once afterwards rather than once per object's PropertyChanged.
 */
using System;
using System.Globalization;
using System.Linq;
using Gtk;

namespace DorreNix.ToolKit
{
	/// <summary>
	/// The grid's editor for a property without an EditorAttribute: a text entry for strings, a
	/// check box for booleans, a number entry for numbers, and a label with the value for the rest.
	/// An entry writes its text on Enter or when it loses the focus.
	/// </summary>
	class DefaultEditor : BaseEditor, ITypeEditor
	{
		Widget widget;
		/// <summary>
		/// The text last shown lets WriteText skip an Enter or focus loss that changed nothing, so
		/// leaving a blank entry for differing values writes nothing.
		/// </summary>
		string shownText;
		/// <summary>
		/// Set while SetControl fills the widget, so Toggled does not write the value back.
		/// </summary>
		bool isSetting;

		public DefaultEditor (PropertyItem propertyItem) : base (propertyItem)
		{
		}

		Type PropertyType {
			get { return _propertyItem.PropertyData.PropertyType; }
		}

		public Widget ResolveEditor (PropertyItem propertyItem = null)
		{
			// GetTypeCode gives an enum its underlying integer code, so the IsEnum test below
			// sends enums to the label.
			TypeCode code = Type.GetTypeCode (PropertyType);
			if (code == TypeCode.String) {
				var entry = new Entry ();
				entry.Activated += (s, e) => WriteText (entry.Text);
				entry.FocusOutEvent += (s, e) => WriteText (entry.Text);
				widget = entry;
			} else if (code == TypeCode.Boolean) {
				var check = new CheckButton ();
				check.Toggled += (s, e) => {
					if (!isSetting)
						Write (check.Active);
				};
				widget = check;
			} else if (code >= TypeCode.SByte && code <= TypeCode.Decimal && !PropertyType.IsEnum) {
				var number = new NumberEditWidget (false, false, -1);
				number.EntryX.SetHeadVisible (false);
				// Codes below Single are the integer types, e.g. Int32, so those entries take
				// whole numbers.
				number.SetEntryPRoperty (code < TypeCode.Single, 2, 1f);
				number.NumberX += (s, e) => Write (e.Value);
				widget = number;
			} else
				widget = new Label { Xalign = 0 };
			SetControl ();
			widget.Sensitive = !_propertyItem.IsReadOnly;
			return widget;
		}

		protected override void SetControl ()
		{
			object value = _propertyItem.PropertyData.GetValue (_propertyItem.Instance, null);
			// Compares every selected object with Instance; one difference blanks the shown value.
			bool differs = _propertyItem.InstanceList.Any (i => !Equals (_propertyItem.PropertyData.GetValue (i, null), value));
			shownText = differs ? "" : Convert.ToString (value, CultureInfo.InvariantCulture);
			isSetting = true;
			if (widget is NumberEditWidget number) {
				if (differs)
					number.SetWhipX (true);
				else
					number.SetX (Convert.ToSingle (value));
			} else if (widget is CheckButton check) {
				check.Inconsistent = differs;
				check.Active = !differs && (bool)value;
			} else if (widget is Entry entry)
				entry.Text = shownText;
			else
				((Label)widget).Text = shownText;
			isSetting = false;
		}

		void WriteText (string text)
		{
			if (text != shownText)
				Write (text);
		}

		void Write (object value)
		{
			// For example, 2.6f becomes 3 for an Int32 property.
			object converted = Convert.ChangeType (value, PropertyType, CultureInfo.InvariantCulture);
			using (GetLock (true))
				foreach (object instance in _propertyItem.InstanceList)
					_propertyItem.PropertyData.SetValue (instance, converted, null);
			SetControl ();
		}
	}
}
