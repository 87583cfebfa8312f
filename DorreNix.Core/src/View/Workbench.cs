using System;
using System.Collections.Generic;
using System.Linq;
using DorreNix.Projects;

namespace DorreNix.Core.View
{
	/// <summary>
	/// An open scene file of the current solution.
	/// </summary>
	public class Document
	{
		public Document (Project project)
		{
			Project = project;
		}

		public Project Project { get; private set; }

		/// <summary>
		/// Set when the scene has changes not yet saved to its file.
		/// </summary>
		public bool IsDirty { get; set; }
	}

	public class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs (Document document)
		{
			Document = document;
		}

		public Document Document { get; private set; }
	}

	/// <summary>
	/// The open documents and the active one, which the pads and the canvas show.
	/// </summary>
	public class Workbench
	{
		readonly List<Document> documents = new List<Document> ();

		public event EventHandler ActiveDocumentChanged;
		public event EventHandler<DocumentEventArgs> DocumentOpened;
		public event EventHandler<DocumentEventArgs> DocumentClosed;

		public Document ActiveDocument { get; private set; }

		public IList<Document> Documents {
			get { return documents.AsReadOnly (); }
		}

		/// <summary>
		/// Makes the scene's document active, opening it first unless it is open already.
		/// </summary>
		public Document OpenDocument (Project project)
		{
			Document document = documents.FirstOrDefault (d => (string)d.Project.FileName == project.FileName);
			if (document != null) {
				SetActive (document);
				return document;
			}
			document = new Document (project);
			documents.Add (document);
			SetActive (document);
			DocumentOpened?.Invoke (this, new DocumentEventArgs (document));
			return document;
		}

		/// <summary>
		/// Closing the active document makes the last other open document active.
		/// </summary>
		public void CloseDocument (Document document)
		{
			if (!documents.Remove (document))
				return;
			if (document == ActiveDocument)
				SetActive (documents.LastOrDefault ());
			DocumentClosed?.Invoke (this, new DocumentEventArgs (document));
		}

		void SetActive (Document document)
		{
			if (document == ActiveDocument)
				return;
			ActiveDocument = document;
			ActiveDocumentChanged?.Invoke (this, EventArgs.Empty);
		}
	}
}
