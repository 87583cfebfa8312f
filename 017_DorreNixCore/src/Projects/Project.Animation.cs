using System.Xml;

namespace DorreNix.Projects
{
	public partial class Project
	{
		string contentType;

		/// <summary>
		/// What the scene holds, as its root element names it (a DorreNix.Model.NodeType, or Scene3D).
		/// </summary>
		public string ContentType {
			get {
				if (contentType == null)
					using (XmlReader reader = XmlReader.Create (FileName)) {
						reader.MoveToContent ();
						contentType = reader.LocalName;
					}
				return contentType;
			}
		}
	}
}
