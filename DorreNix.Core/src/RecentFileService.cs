/*
 * Keeps a list of project paths, newest first, and the last choices made in the new-project and
 * browse dialogs, all in one XML file. The static constructor reads each public static field back
 * from an element of the same name. SaveRecord writes the fields and the file list after every
 * change and then raises Changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DorreNix.Basic;
using Modules.Communal.SolnoriaAdapter;

namespace DorreNix.Core
{
	/// <summary>
	/// A project in the recent list: the path of its .ccs file.
	/// </summary>
	public class ProjectItemModel
	{
		public ProjectItemModel (string path)
		{
			LocalPath = path;
		}

		public string LocalPath { get; private set; }

		public string Name {
			// The name is the .ccs file name without its extension, so /proj/Game/Game.ccs gives
			// Game.
			get { return Path.GetFileNameWithoutExtension (LocalPath); }
		}
	}

	public static partial class Services
	{
		/// <summary>
		/// The recent projects and the last choices made in the dialogs, kept in RecentFiles.xml in
		/// the user's config folder: each public static field is saved under its name.
		/// </summary>
		public static partial class RecentFileService
		{
			/// <summary>
			/// These are starting values, used when the record file has no element for the field.
			/// </summary>
			public static string LastBrowserLocation = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
			public static string LastCreatePrjDirectory = Environment.GetFolderPath (Environment.SpecialFolder.Personal);
			public static string LastInstallDir;
			public static string NewPackageName;
			public static string NewSolnoriaPath;
			public static EnumProjectLanguage NewLanguage = EnumProjectLanguage.None;
			public static bool NewUseSource;
			public static bool NewUseCodeIDE;
			public static bool NewUseCCF;
			public static bool NewUseX86;
			public static ECompilerType NewCompilerType;

			/// <summary>
			/// Holds paths only, newest first.
			/// </summary>
			static readonly List<string> files = new List<string> ();

			static string RecordFile {
				get { return Path.Combine (Option.UserCustomerConfigFolder, "RecentFiles.xml"); }
			}

			/// <summary>
			/// Every public static field is saved, so adding one adds a stored setting. Its type
			/// must be an enum or a type that Convert.ChangeType can make from a string.
			/// </summary>
			static IEnumerable<FieldInfo> Fields {
				get { return typeof (RecentFileService).GetFields (BindingFlags.Public | BindingFlags.Static); }
			}

			static RecentFileService ()
			{
				// Without a record file, the starting values and an empty list stay.
				if (!File.Exists (RecordFile))
					return;
				XElement root = XDocument.Load (RecordFile).Root;
				foreach (FieldInfo field in Fields) {
					var value = (string)root.Element (field.Name);
					if (value != null)
						field.SetValue (null, field.FieldType.IsEnum ? Enum.Parse (field.FieldType, value) : Convert.ChangeType (value, field.FieldType));
				}
				files.AddRange (root.Elements ("File").Select (e => e.Value));
			}

			/// <summary>
			/// The recent projects, newest first.
			/// </summary>
			public static IList<ProjectItemModel> RecentProjects {
				// Builds a new list on each read, so changing it does not change the record.
				get { return files.Select (f => new ProjectItemModel (f)).ToList (); }
			}

			public static void AddFile (string path)
			{
				// Removing before inserting moves a listed path to the front instead of listing it
				// twice: with [B, A], AddFile(A) gives [A, B].
				files.Remove (path);
				files.Insert (0, path);
				SaveRecord ();
			}

			public static void RemoveItem (ProjectItemModel item)
			{
				// Removal matches the path string exactly, including case.
				files.Remove (item.LocalPath);
				SaveRecord ();
			}

			public static void SaveRecord ()
			{
				new XElement ("RecentFiles",
					Fields.Where (f => f.GetValue (null) != null).Select (f => new XElement (f.Name, f.GetValue (null))),
					files.Select (f => new XElement ("File", f))
				).Save (RecordFile);
				// This is raised only after the file is written, because a failed save throws
				// before it.
				Changed?.Invoke (null, EventArgs.Empty);
			}
		}
	}
}
