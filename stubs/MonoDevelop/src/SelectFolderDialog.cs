// Stand-in for MonoDevelop.Components.SelectFolderDialog (MonoDevelop IDE platform): a Gtk# folder chooser.
using System.IO;
using Gtk;
using MonoDevelop.Core;

namespace MonoDevelop.Components
{
	public class SelectFolderDialog
	{
		public string Title { get; set; }

		public Window TransientFor { get; set; }

		public FileChooserAction Action { get; set; } = FileChooserAction.SelectFolder;

		public bool SelectMultiple { get; set; }

		public FilePath CurrentFolder { get; set; }

		public FilePath SelectedFile { get; private set; }

		/// <summary>
		/// Shows the modal chooser; true when the user accepted a choice, which is then in
		/// SelectedFile.
		/// </summary>
		public bool Run ()
		{
			var dialog = new FileChooserDialog (Title ?? "", TransientFor, Action,
				Stock.Cancel, ResponseType.Cancel, Stock.Open, ResponseType.Accept);
			try {
				dialog.SelectMultiple = SelectMultiple;
				if (!CurrentFolder.IsNullOrEmpty && Directory.Exists (CurrentFolder))
					dialog.SetCurrentFolder (CurrentFolder);
				if (dialog.Run () != (int)ResponseType.Accept)
					return false;
				SelectedFile = dialog.Filename;
				return true;
			} finally {
				dialog.Destroy ();
			}
		}
	}
}
