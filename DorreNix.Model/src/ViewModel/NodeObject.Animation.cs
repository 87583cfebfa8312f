using System.ComponentModel;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// Every node keeps its timelines (and its lock) in its element.
	/// </summary>
	public partial class NodeObject
	{
		protected override void Read (XElement element)
		{
			base.Read (element);
			ReadAnimation ();
		}

		public override XElement ToXElement ()
		{
			XElement element = base.ToXElement ();
			WriteAnimation (element);
			return element;
		}
	}

	/// <summary>
	/// A node of a 2D scene: the properties its timelines animate, kept as attributes of its element.
	/// </summary>
	public class Node2DObject : NodeObject
	{
		[DisplayName ("Display_Position")]
		[Editor (typeof (PointFEditor), typeof (DorreNix.ToolKit.ITypeEditor))]
		public PointF Position {
			get { return GetPointF ("Position", 0, 0); }
			set { SetAttribute ("Position", value); }
		}

		[DisplayName ("Display_Scale")]
		[Editor (typeof (PointFEditor), typeof (DorreNix.ToolKit.ITypeEditor))]
		public PointF Scale {
			get { return GetPointF ("Scale", 1, 1); }
			set { SetAttribute ("Scale", value); }
		}

		[DisplayName ("Display_Rotation")]
		public float Rotation {
			get { return GetFloat ("Rotation", 0); }
			set { SetAttribute ("Rotation", value); }
		}
	}

	/// <summary>
	/// A node showing an image file of the solution's resources (its Image attribute).
	/// </summary>
	public class SpriteObject : Node2DObject
	{
		[DisplayName ("Display_ImageResource")]
		public DorreNix.Model.DataModel.ResourceFile FileData {
			get { return DorreNix.Model.DataModel.ResourceFile.FromPath (GetAttribute ("Image")); }
			set {
				if (Equals (FileData, value))
					return;
				SetAttribute ("Image", value?.Path);
				RaisePropertyChanged ("FileData");
			}
		}

		public override XElement ToXElement ()
		{
			XElement element = base.ToXElement ();
			element.SetAttributeValue ("Type", "Sprite");
			return element;
		}
	}

	/// <summary>
	/// The root of a scene: its timeline settings and animation ranges are kept in its
	/// TimelineAction element. It cannot be moved, copied or deleted.
	/// </summary>
	public class CanvasObject : Node2DObject
	{
		public TimelineAction TimelineAction { get; private set; } = new TimelineAction ();

		public override OperationMask OperationFlag {
			get { return OperationMask.None; }
		}

		protected override void Read (XElement element)
		{
			base.Read (element);
			foreach (XElement action in TakeElements ("TimelineAction"))
				TimelineAction = TimelineAction.FromXElement (action);
		}

		public override XElement ToXElement ()
		{
			XElement element = base.ToXElement ();
			element.Add (TimelineAction.ToXElement ());
			return element;
		}
	}

	/// <summary>
	/// The property pad's X and Y entries for a 2D point of a node.
	/// </summary>
	class PointFEditor : TwoNumberEditor
	{
		public PointFEditor (DorreNix.ToolKit.PropertyItem propertyItem) : base (propertyItem.PropertyData.Name, "X", "Y", propertyItem)
		{
		}

		/// <summary>
		/// With several nodes selected, X and Y are each marked when the nodes' values differ.
		/// </summary>
		protected override void SetControl ()
		{
			compareNumber<Node2DObject> ((a, b) => Point (a).X == Point (b).X, (a, b) => Point (a).Y == Point (b).Y);
		}

		PointF Point (Node2DObject node)
		{
			return (PointF)_propertyItem.PropertyData.GetValue (node, null);
		}
	}
}
