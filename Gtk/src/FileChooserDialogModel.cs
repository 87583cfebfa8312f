using MonoDevelop.Components;
using MonoDevelop.Ide;

namespace Gtk
{
	public class BrowseDialogResult
	{
		/// <summary>
		/// The chosen path; empty when the dialog was cancelled.
		/// </summary>
		public string Folder { get; set; }
	}

	public static class FileChooserDialogModel
	{
		/// <summary>
		/// Lets the user choose a folder (or a file when selectFile is true), starting in
		/// currentFolder; the dialog sits above the main window when onMainWindow is true, else
		/// above the focused window.
		/// </summary>
		public static BrowseDialogResult GetBrowseDialogPath (string title, bool selectFile, string currentFolder, bool onMainWindow = false)
		{
			var dialog = new SelectFolderDialog {
				Title = title,
				TransientFor = onMainWindow ? ApplicationCurrent.MainWindow : MessageService.GetDefaultModalParent (),
				Action = selectFile ? FileChooserAction.Open : FileChooserAction.SelectFolder,
				CurrentFolder = currentFolder
			};
			return new BrowseDialogResult { Folder = dialog.Run () ? (string)dialog.SelectedFile : string.Empty };
		}
	}
}
