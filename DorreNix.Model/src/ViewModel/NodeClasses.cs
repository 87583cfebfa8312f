using System;
using System.Collections.Generic;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// The node class for each Type attribute of a scene file's node elements, or for the element's
	/// name where it has none: the scene's root is the canvas. Others are 2D nodes.
	/// </summary>
	static class NodeClasses
	{
		static readonly Dictionary<string, Func<AbstractNodeObject>> byType = new Dictionary<string, Func<AbstractNodeObject>> {
			{ "Node3D", () => new Node3DObject () },
			{ "Camera", () => new UserCameraObject () },
			{ "Slice3D", () => new Slice3DObject () },
			{ "UIPageView", () => new PageViewObject () },
			{ "UIListview", () => new ListViewObject () },
			{ "Sprite", () => new SpriteObject () },
			{ "Scene", () => new CanvasObject () },
			{ "Scene3D", () => new CanvasObject () },
		};

		public static AbstractNodeObject Create (string type)
		{
			Func<AbstractNodeObject> create;
			return type != null && byType.TryGetValue (type, out create) ? create () : new Node2DObject ();
		}
	}
}
