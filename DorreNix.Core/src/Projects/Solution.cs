using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MonoDevelop.Core;

namespace DorreNix.Projects
{
	public static class Target
	{
		/// <summary>
		/// The solution's resource folder (lower-cased on disk), which holds its scenes and images.
		/// </summary>
		public const string DEFAULT_SCENE_DIR = "Resources";
	}

	public class SolutionConfig
	{
		/// <summary>
		/// The id of the serializer that publishing uses; empty means the default.
		/// </summary>
		public string CustomSerializer { get; set; }
	}

	/// <summary>
	/// A solution file (.ccs): an XML file that names its scene files, relative to its folder.
	/// </summary>
	public partial class Solution
	{
		public string Name { get; set; }
		public FilePath FileName { get; set; }
		public SolutionConfig Config { get; private set; }
		public List<Project> Projects { get; private set; }

		public Solution ()
		{
			Config = new SolutionConfig ();
			Projects = new List<Project> ();
		}

		public FilePath BaseDirectory {
			get { return FileName.ParentDirectory; }
		}

		public FilePath ResourceDirectory {
			get { return BaseDirectory.Combine (Target.DEFAULT_SCENE_DIR.ToLower ()); }
		}

		public static Solution Load (string fileName)
		{
			XElement root = XDocument.Load (fileName).Root;
			var solution = new Solution { FileName = Path.GetFullPath (fileName), Name = (string)root.Attribute ("Name") };
			XElement config = root.Element ("Config");
			if (config != null)
				solution.Config.CustomSerializer = (string)config.Attribute ("CustomSerializer");
			foreach (XElement item in root.Elements ("Project"))
				solution.Projects.Add (new Project (solution, solution.BaseDirectory.Combine ((string)item.Attribute ("File"))));
			return solution;
		}

		public void Save ()
		{
			new XElement ("Solution", new XAttribute ("Name", Name),
				new XElement ("Config", new XAttribute ("CustomSerializer", Config.CustomSerializer ?? "")),
				Projects.Select (p => new XElement ("Project", new XAttribute ("File", p.FileName.ToRelative (BaseDirectory).ToString ().Replace ('\\', '/'))))
			).Save (FileName);
		}
	}

	/// <summary>
	/// One scene file (.csd) of a solution: an XML tree of nodes whose attributes may name
	/// resource files relative to the resource folder.
	/// </summary>
	public partial class Project
	{
		public Project (Solution solution, FilePath fileName)
		{
			ParentSolution = solution;
			FileName = fileName;
		}

		public Solution ParentSolution { get; private set; }
		public FilePath FileName { get; set; }

		public string Name {
			get { return FileName.FileNameWithoutExtension; }
		}

		public XDocument Load ()
		{
			return XDocument.Load (FileName);
		}

		/// <summary>
		/// The resource files that the scene's attributes name and that exist on disk.
		/// </summary>
		public IEnumerable<string> GetReferencedResources ()
		{
			string resources = ParentSolution.ResourceDirectory;
			return Load ().Descendants ().SelectMany (e => e.Attributes ()).Select (a => a.Value)
				.Where (v => v.Length > 0 && v.IndexOfAny (Path.GetInvalidPathChars ()) < 0 && !Path.IsPathRooted (v))
				.Select (v => Path.GetFullPath (Path.Combine (resources, v)))
				.Where (File.Exists).Distinct ();
		}
	}
}
