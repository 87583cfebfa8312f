using System.ComponentModel;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The properties of a node that its timelines animate, kept as attributes of its element.
	/// </summary>
	public partial class NodeObject
	{
		PointF position = new PointF (0, 0);
		PointF scale = new PointF (1, 1);
		float rotation;

		[DisplayName ("Display_Position")]
		public PointF Position {
			get { return position; }
			set {
				position = value;
				RaisePropertyChanged ("Position");
			}
		}

		[DisplayName ("Display_Scale")]
		public PointF Scale {
			get { return scale; }
			set {
				scale = value;
				RaisePropertyChanged ("Scale");
			}
		}

		[DisplayName ("Display_Rotation")]
		public float Rotation {
			get { return rotation; }
			set {
				if (rotation == value)
					return;
				rotation = value;
				RaisePropertyChanged ("Rotation");
			}
		}

		protected override void Read (XElement element)
		{
			base.Read (element);
			position = (PointF)FrameTypeManager.Instance.Parse (typeof (PointF), TakeAttribute ("Position")) ?? position;
			scale = (PointF)FrameTypeManager.Instance.Parse (typeof (PointF), TakeAttribute ("Scale")) ?? scale;
			rotation = (float?)FrameTypeManager.Instance.Parse (typeof (float), TakeAttribute ("Rotation")) ?? 0;
			ReadAnimation ();
		}

		public override XElement ToXElement ()
		{
			XElement element = base.ToXElement ();
			if (position.X != 0 || position.Y != 0)
				element.SetAttributeValue ("Position", FrameTypeManager.Instance.Format (position));
			if (scale.X != 1 || scale.Y != 1)
				element.SetAttributeValue ("Scale", FrameTypeManager.Instance.Format (scale));
			if (rotation != 0)
				element.SetAttributeValue ("Rotation", FrameTypeManager.Instance.Format (rotation));
			WriteAnimation (element);
			return element;
		}
	}

	/// <summary>
	/// A node showing an image file of the solution's resources (its Image attribute).
	/// </summary>
	public class SpriteObject : NodeObject
	{
		DorreNix.Model.DataModel.ResourceFile fileData;

		[DisplayName ("Display_ImageResource")]
		public DorreNix.Model.DataModel.ResourceFile FileData {
			get { return fileData; }
			set {
				if (Equals (fileData, value))
					return;
				fileData = value;
				RaisePropertyChanged ("FileData");
			}
		}

		protected override void Read (XElement element)
		{
			base.Read (element);
			fileData = DorreNix.Model.DataModel.ResourceFile.FromPath (TakeAttribute ("Image"));
		}

		public override XElement ToXElement ()
		{
			XElement element = base.ToXElement ();
			element.SetAttributeValue ("Type", "Sprite");
			if (fileData != null)
				element.SetAttributeValue ("Image", fileData.Path);
			return element;
		}
	}

	/// <summary>
	/// The root of a scene: its timeline settings and animation ranges are kept in its
	/// TimelineAction element. It cannot be moved, copied or deleted.
	/// </summary>
	public class CanvasObject : NodeObject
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
}
