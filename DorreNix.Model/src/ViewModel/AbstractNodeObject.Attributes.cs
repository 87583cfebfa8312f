using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A node's properties are kept in the attributes of its element, under the property's name:
	/// numbers in the invariant culture, points as "x,y" or "x,y,z".
	/// </summary>
	public abstract partial class AbstractNodeObject
	{
		/// <summary>
		/// The attribute's text; null when the element has none.
		/// </summary>
		protected string GetAttribute (string name)
		{
			XAttribute attribute = otherAttributes.FirstOrDefault (a => a.Name == name);
			return attribute == null ? null : attribute.Value;
		}

		/// <summary>
		/// Writes the property's value to its attribute and reports the property changed.
		/// </summary>
		protected void SetAttribute (string name, object value)
		{
			string text = Convert.ToString (value, CultureInfo.InvariantCulture);
			XAttribute attribute = otherAttributes.FirstOrDefault (a => a.Name == name);
			if (attribute != null && attribute.Value == text)
				return;
			if (attribute == null)
				otherAttributes.Add (new XAttribute (name, text));
			else
				attribute.Value = text;
			RaisePropertyChanged (name);
		}

		protected float GetFloat (string name, float defaultValue)
		{
			return GetNumbers (name, defaultValue) [0];
		}

		protected PointF GetPointF (string name, float x, float y)
		{
			float[] v = GetNumbers (name, x, y);
			return new PointF (v [0], v [1]);
		}

		protected Point3F GetPoint3F (string name, float x, float y, float z)
		{
			float[] v = GetNumbers (name, x, y, z);
			return new Point3F (v [0], v [1], v [2]);
		}

		/// <summary>
		/// The attribute's comma-separated numbers, or the defaults when it is missing or does not
		/// hold as many numbers.
		/// </summary>
		float[] GetNumbers (string name, params float[] defaults)
		{
			string text = GetAttribute (name);
			if (text == null)
				return defaults;
			string[] parts = text.Split (',');
			var values = new float[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				if (!float.TryParse (parts [i], NumberStyles.Float, CultureInfo.InvariantCulture, out values [i]))
					return defaults;
			return values.Length == defaults.Length ? values : defaults;
		}
	}
}
