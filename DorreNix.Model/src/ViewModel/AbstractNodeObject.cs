using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A node of a scene's tree. In the scene file (.csd) a node is an element: its Name attribute,
	/// its child "Node" elements, and its other attributes and elements, which are written back as
	/// they were read.
	/// </summary>
	public abstract partial class AbstractNodeObject : VisualObject
	{
		const string NodeElement = "Node";

		string elementName = NodeElement;
		readonly List<XAttribute> otherAttributes = new List<XAttribute> ();
		readonly List<XElement> otherElements = new List<XElement> ();

		protected AbstractNodeObject ()
		{
			Children = new ObservableCollection<AbstractNodeObject> ();
			Children.CollectionChanged += OnChildrenChanged;
		}

		/// <summary>
		/// The node whose Children hold this one; null for the scene's root.
		/// </summary>
		public AbstractNodeObject Parent { get; private set; }

		public ObservableCollection<AbstractNodeObject> Children { get; private set; }

		void OnChildrenChanged (object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
				foreach (AbstractNodeObject child in e.OldItems)
					child.Parent = null;
			if (e.NewItems != null)
				foreach (AbstractNodeObject child in e.NewItems)
					child.Parent = this;
		}

		/// <summary>
		/// The node tree of an element and its "Node" descendants, each of the class its Type names.
		/// </summary>
		public static AbstractNodeObject Load (XElement element)
		{
			var node = NodeClasses.Create ((string)element.Attribute ("Type") ?? element.Name.LocalName);
			node.Read (element);
			return node;
		}

		protected virtual void Read (XElement element)
		{
			elementName = element.Name.LocalName;
			Name = (string)element.Attribute ("Name");
			otherAttributes.AddRange (element.Attributes ().Where (a => a.Name != "Name").Select (a => new XAttribute (a)));
			foreach (XElement child in element.Elements ()) {
				if (child.Name == NodeElement)
					Children.Add (Load (child));
				else
					otherElements.Add (new XElement (child));
			}
		}

		/// <summary>
		/// The element of this node and its children, as the scene file keeps it.
		/// </summary>
		public virtual XElement ToXElement ()
		{
			return new XElement (elementName, new XAttribute ("Name", Name ?? ""), otherAttributes, otherElements,
				Children.Select (c => c.ToXElement ()));
		}
	}
}
