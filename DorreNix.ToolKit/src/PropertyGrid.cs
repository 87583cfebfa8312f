using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Gtk;
using Modules.Communal.MultiLanguage;

namespace DorreNix.ToolKit
{
	/// <summary>
	/// Lists the properties that all selected objects have and that carry a DisplayName (a
	/// LanguageInfo key), each with its editor: the one named by the property's EditorAttribute, or
	/// else a text entry, check box or number entry for plain values and a label for the rest.
	/// </summary>
	public class PropertyGrid : ScrolledWindow
	{
		readonly VBox rows = new VBox (false, 4);
		readonly Label title = new Label { Xalign = 0 };
		readonly List<IDisposable> editors = new List<IDisposable> ();

		public PropertyGrid ()
		{
			SetPolicy (PolicyType.Never, PolicyType.Automatic);
			var box = new VBox (false, 6) { BorderWidth = 6 };
			box.PackStart (title, false, false, 0);
			box.PackStart (rows, false, false, 0);
			AddWithViewport (box);
			ShowAll ();
		}

		/// <summary>
		/// Shows the objects. The title is the file's for the root of a scene file and the count
		/// for several objects. A page or list view places its children itself, so their Position
		/// is not editable.
		/// </summary>
		public void SetCurrentObject (IList<object> objects, bool isInPageView, bool isSceneFile, string fileTitle)
		{
			foreach (IDisposable editor in editors)
				editor.Dispose ();
			editors.Clear ();
			foreach (Widget row in rows.Children)
				row.Destroy ();
			var instances = objects == null ? new List<object> () : objects.Where (o => o != null).ToList ();
			title.Text = isSceneFile ? fileTitle : instances.Count > 1 ? string.Format (LanguageInfo.Property_Object, instances.Count) : "";
			title.Visible = title.Text.Length > 0;
			if (instances.Count == 0)
				return;
			var names = new SizeGroup (SizeGroupMode.Horizontal);
			foreach (PropertyInfo property in GetProperties (instances)) {
				bool isReadOnly = property.GetSetMethod () == null || property.GetCustomAttribute<ReadOnlyAttribute> () is ReadOnlyAttribute readOnly && readOnly.IsReadOnly
					|| isInPageView && property.Name == "Position";
				var item = new PropertyItem (property, instances, isReadOnly);
				ITypeEditor editor = CreateEditor (item);
				if (editor is IDisposable disposable)
					editors.Add (disposable);
				var label = new Label (LanguageOption.GetValueBykey (property.GetCustomAttribute<DisplayNameAttribute> ().DisplayName)) { Xalign = 0 };
				names.AddWidget (label);
				var row = new HBox (false, 6);
				row.PackStart (label, false, false, 0);
				row.PackStart (editor.ResolveEditor (item), true, true, 0);
				rows.PackStart (row, false, false, 0);
			}
			rows.ShowAll ();
		}

		/// <summary>
		/// Shows the objects' current values again.
		/// </summary>
		public void RefreshData ()
		{
			foreach (BaseEditor editor in editors.OfType<BaseEditor> ())
				editor.Refresh ();
		}

		static IEnumerable<PropertyInfo> GetProperties (List<object> instances)
		{
			return instances [0].GetType ().GetProperties (BindingFlags.Public | BindingFlags.Instance)
				.Where (p => p.GetCustomAttribute<DisplayNameAttribute> () != null && instances.All (p.DeclaringType.IsInstanceOfType))
				.OrderBy (p => Depth (p.DeclaringType)).ThenBy (p => p.MetadataToken);
		}

		static int Depth (Type type)
		{
			return type == null ? 0 : 1 + Depth (type.BaseType);
		}

		static ITypeEditor CreateEditor (PropertyItem item)
		{
			var attribute = item.PropertyData.GetCustomAttribute<EditorAttribute> ();
			if (attribute == null)
				return new DefaultEditor (item);
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			return (ITypeEditor)Activator.CreateInstance (Type.GetType (attribute.EditorTypeName, true), flags, null, new object[] { item }, null);
		}
	}
}
