using System.Collections.Generic;
using System.Reflection;

namespace DorreNix.ToolKit
{
	/// <summary>
	/// One row of the property grid: a property and the selected objects that have it.
	/// </summary>
	public class PropertyItem
	{
		public PropertyItem (PropertyInfo propertyData, List<object> instanceList, bool isReadOnly)
		{
			PropertyData = propertyData;
			InstanceList = instanceList;
			IsReadOnly = isReadOnly;
		}

		public PropertyInfo PropertyData { get; private set; }

		public List<object> InstanceList { get; private set; }

		/// <summary>
		/// The first selected object, whose value the row shows.
		/// </summary>
		public object Instance {
			get { return InstanceList [0]; }
		}

		public int InstanceCount {
			get { return InstanceList.Count; }
		}

		/// <summary>
		/// True when editing is switched off for this row: the editors then make their widget
		/// insensitive.
		/// </summary>
		public bool IsReadOnly { get; private set; }
	}
}
