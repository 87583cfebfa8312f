using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DorreNix.Model.DataModel;
using DorreNix.Model.ViewModel;

namespace DorreNix.Model
{
	/// <summary>
	/// What is dragged inside the program travels with the drag context rather than through the
	/// selection data: the source sets it, the target reads it.
	/// </summary>
	public static class DragContextExtend
	{
		static readonly ConditionalWeakTable<Gdk.DragContext, object[]> data = new ConditionalWeakTable<Gdk.DragContext, object[]> ();

		public static void SetDragData (this Gdk.DragContext context, object value)
		{
			data.GetValue (context, c => new object[1]) [0] = value;
		}

		public static object GetDragData (this Gdk.DragContext context)
		{
			object[] value;
			return data.TryGetValue (context, out value) ? value [0] : null;
		}
	}

	/// <summary>
	/// Nodes dragged within the object tree.
	/// </summary>
	public class DragData
	{
		public List<VisualObject> SelectionDatas { get; set; }
		public bool IsDo { get; set; }
	}

	/// <summary>
	/// Files dragged from the resource panel.
	/// </summary>
	public class ResourceInfoDragData
	{
		public ResourceInfoDragData (IEnumerable<ResourceItem> items)
		{
			Items = new List<ResourceItem> (items);
		}

		public List<ResourceItem> Items { get; private set; }
	}

	/// <summary>
	/// A kind of node dragged from the tool panel, to be created where it is dropped.
	/// </summary>
	public class ModelDragData
	{
		public ModelDragData (ModelMetaData metaData)
		{
			MetaData = metaData;
		}

		public ModelMetaData MetaData { get; private set; }
	}

	public class ModelMetaData
	{
		readonly Func<AbstractNodeObject> create;

		public ModelMetaData (Func<AbstractNodeObject> create)
		{
			this.create = create;
		}

		public AbstractNodeObject CreateObject ()
		{
			return create ();
		}
	}
}
