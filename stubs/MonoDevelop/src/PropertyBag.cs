// Stand-in for MonoDevelop.Core.PropertyBag (MonoDevelop IDE platform): named values of any type.
using System.Collections.Generic;

namespace MonoDevelop.Core
{
	public class PropertyBag
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		/// <summary>
		/// The value set under the name, or defaultValue when none of type T is.
		/// </summary>
		public T GetValue<T> (string name, T defaultValue)
		{
			object value;
			return values.TryGetValue (name, out value) && value is T ? (T)value : defaultValue;
		}

		public void SetValue<T> (string name, T value)
		{
			values [name] = value;
		}
	}
}
