using System;
using MonoDevelop.Core;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectsService
		{
			/// <summary>
			/// Gives the solution file at solutionPath (a copy of a sample, already renamed) the new
			/// name in place of the old one; the rest of the file stays as it is. A file that cannot
			/// be read or written is reported to the monitor.
			/// </summary>
			public static void ChangeSolutionName (IProgressMonitor monitor, string solutionPath, string oldName, string newName)
			{
				try {
					var document = System.Xml.Linq.XDocument.Load (solutionPath);
					if ((string)document.Root.Attribute ("Name") == oldName)
						document.Root.SetAttributeValue ("Name", newName);
					document.Save (solutionPath);
				} catch (Exception ex) when (ex is System.IO.IOException || ex is System.Xml.XmlException || ex is UnauthorizedAccessException) {
					monitor.ReportError ("Renaming the solution " + solutionPath + " failed", ex);
				}
			}
		}
	}
}
