using System;
using System.Linq;
using DorreNix.Core.Events;
using DorreNix.Core.ProjectsOperations;
using DorreNix.Core.View;
using DorreNix.Projects;

namespace DorreNix.Core
{
	public static partial class Services
	{
		/// <summary>
		/// Opening and closing solutions in the editor.
		/// </summary>
		public static partial class ProjectOperations
		{
			public static event EventHandler<SolutionEventArgs> CurrentSelectedSolutionChanged;

			/// <summary>
			/// Raised when the active document, and with it the current scene, changes.
			/// </summary>
			public static event EventHandler<ProjectEventArgs> CurrentProjectChanged;

			static ProjectOperations ()
			{
				Workbench.ActiveDocumentChanged += (s, e) => CurrentProjectChanged?.Invoke (null, new ProjectEventArgs ());
			}

			/// <summary>
			/// The scene of the active document.
			/// </summary>
			public static Project CurrentSelectedProject {
				get { return Workbench.ActiveDocument == null ? null : Workbench.ActiveDocument.Project; }
			}

			/// <summary>
			/// Closes the current solution, if any, and selects this one.
			/// </summary>
			public static void OpenSolution (Solution solution)
			{
				CloseSolution ();
				ProjectsService.CurrentSolution = solution;
				CurrentSelectedSolutionChanged?.Invoke (null, new SolutionEventArgs (solution));
			}

			/// <summary>
			/// Closes the documents of the current solution and deselects it.
			/// </summary>
			public static bool CloseSolution ()
			{
				if (ProjectsService.CurrentSolution == null)
					return true;
				foreach (Document document in Workbench.Documents.ToList ())
					Workbench.CloseDocument (document);
				ProjectsService.CurrentSolution = null;
				CurrentSelectedSolutionChanged?.Invoke (null, new SolutionEventArgs (null));
				return true;
			}
		}
	}
}
