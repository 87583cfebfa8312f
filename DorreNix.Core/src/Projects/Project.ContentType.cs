using System.IO;
using System.Xml;

namespace DorreNix.Projects
{
	public partial class Project
	{
		/// <summary>
		/// What the scene file holds: the name of its root element, a NodeType name such as
		/// "Scene" or "Layer"; null while the file does not exist.
		/// </summary>
		public string ContentType {
			get {
				if (!File.Exists (FileName))
					return null;
				using (XmlReader reader = XmlReader.Create (FileName)) {
					reader.MoveToContent ();
					return reader.LocalName;
				}
			}
		}
	}
}
