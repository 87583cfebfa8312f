/*
 * Defines the formats a scene's XML can be published in, with two of them: a compact binary node
 * tree and indented JSON. Publishing picks one by ID and names each output with its Extension.
 * Both write to a stream they are given, and neither closes it.
 */
using System.IO;
using System.Text;
using System.Xml.Linq;
using Modules.Communal.MultiLanguage;
using Newtonsoft.Json;

namespace DorreNix.Projects
{
	/// <summary>
	/// Writes a scene file in a published data format.
	/// </summary>
	public interface IGameFileSerializer
	{
		string ID { get; }
		string Label { get; }
		string Extension { get; }
		void Serialize (XDocument scene, Stream output);
	}

	/// <summary>
	/// Adds a Description to the interface's members, and each subclass supplies all five.
	/// </summary>
	public abstract class BaseSolnoriaFileSerializer : IGameFileSerializer
	{
		public abstract string ID { get; }
		public abstract string Label { get; }
		public abstract string Description { get; }
		public abstract string Extension { get; }
		public abstract void Serialize (XDocument scene, Stream output);
	}

	/// <summary>
	/// Binary: "CSB1", then each element as its name, its attributes as name/value pairs and its
	/// children, every count and string in BinaryWriter's form.
	/// </summary>
	public class CsbFileSerializer : BaseSolnoriaFileSerializer
	{
		public override string ID { get { return "csb"; } }
		public override string Label { get { return LanguageInfo.ProjSetting_csbFile; } }
		public override string Description { get { return "Binary node tree, small and quick to load."; } }
		public override string Extension { get { return ".csb"; } }

		public override void Serialize (XDocument scene, Stream output)
		{
			// leaveOpen is true, so disposing the writer flushes it but leaves the caller's stream
			// open.
			using (var writer = new BinaryWriter (output, Encoding.UTF8, true)) {
				// The four ASCII bytes go out raw, with no length prefix, unlike the strings that
				// follow.
				writer.Write (Encoding.ASCII.GetBytes ("CSB1"));
				Write (writer, scene.Root);
			}
		}

		static void Write (BinaryWriter writer, XElement element)
		{
			// Each string is written as a 7-bit encoded length plus UTF-8 bytes, each count as a
			// 4-byte little-endian int, and namespaces are dropped. For example, Scene with
			// Name="A" and one empty Layer child writes "Scene", 1, "Name", "A", 1, then "Layer",
			// 0, 0.
			writer.Write (element.Name.LocalName);
			// The attributes and children are gathered into lists so each count can be written
			// before its items.
			var attributes = new System.Collections.Generic.List<XAttribute> (element.Attributes ());
			writer.Write (attributes.Count);
			foreach (XAttribute a in attributes) {
				writer.Write (a.Name.LocalName);
				writer.Write (a.Value);
			}
			var children = new System.Collections.Generic.List<XElement> (element.Elements ());
			writer.Write (children.Count);
			foreach (XElement child in children)
				Write (writer, child);
		}
	}

	public class JsonFileSerializer : BaseSolnoriaFileSerializer
	{
		public override string ID { get { return "json"; } }
		public override string Label { get { return LanguageInfo.ProjSetting_jsonFile; } }
		public override string Description { get { return LanguageInfo.ProjSetting_jsonInfo; } }
		public override string Extension { get { return ".json"; } }

		public override void Serialize (XDocument scene, Stream output)
		{
			// No byte-order mark is written, and the root element's name becomes the single
			// top-level property of the JSON object.
			using (var writer = new StreamWriter (output, new UTF8Encoding (false), 4096, true))
				writer.Write (JsonConvert.SerializeXNode (scene.Root, Formatting.Indented));
		}
	}
}
