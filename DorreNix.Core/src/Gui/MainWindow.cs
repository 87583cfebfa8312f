using System;
using DorreNix.Core.Commands;
using DorreNix.Core.View;
using Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Communal.Render;
using MonoDevelop.Components.Commands;

namespace DorreNix.Core.Gui
{
	/// <summary>
	/// The editor's main window: the menu, the scene canvas, the property pad on the right and the
	/// animation pad below the canvas. The pads and the windows the menu opens are in parts that
	/// build after this one, so each is found by its type name among the program's assemblies;
	/// a pad whose part is missing leaves its place empty, and a menu entry whose window is missing
	/// is disabled.
	/// </summary>
	public class MainWindow : Window
	{
		enum MenuCommands
		{
			NewProject,
			ProjectPublish,
			ProjectPackage
		}

		const string NewProjectWindow = "Modules.Communal.Publish.NewProjectWindow, Modules.Communal.Publish";
		const string ExportProjectSettingDialog = "Modules.Communal.Publish.ExportProjectSettingDialog, Modules.Communal.Publish";
		const string PublishProjectSettingDialog = "Modules.Communal.Publish.PublishProjectSettingDialog, Modules.Communal.Publish";
		const string PropertyGridPad = "Modules.Communal.PropertyGrid.PropertyGridPad, Modules.Communal.PropertyGrid";
		const string AnimationPad = "Modules.Animation.AnimationPad, Modules.Animation";
		const string SceneCommands = "DorreNix.Model.Visiter.SceneCommands, DorreNix.Model";

		/// <summary>
		/// Raised when the user closes the window, before the program ends.
		/// </summary>
		public event EventHandler Closing;

		public MainWindow () : base (WindowType.Toplevel)
		{
			SetDefaultSize (1100, 720);
			var menuBar = new MenuBar ();
			menuBar.Append (CreateMenu (LanguageInfo.Menu_File,
				new CommandMenuItem (MenuCommands.NewProject, LanguageInfo.Menu_File_NewProject, Services.CommandService),
				new CommandMenuItem (CmdEnum.Save, LanguageInfo.Menu_File_SaveProject, Services.CommandService)));
			menuBar.Append (CreateMenu (LanguageInfo.Menu_Edit,
				MenuCreator.CreateMenuItem (CmdEnum.Undo, true), MenuCreator.CreateMenuItem (CmdEnum.Redo, true)));
			menuBar.Append (CreateMenu (LanguageInfo.Menu_Project,
				new CommandMenuItem (MenuCommands.ProjectPublish, LanguageInfo.Menu_Project_Publish, Services.CommandService),
				new CommandMenuItem (MenuCommands.ProjectPackage, LanguageInfo.Menu_Project_Package, Services.CommandService)));

			var canvas = new GameCanvas ();
			Services.AddService (canvas);
			var center = new VPaned ();
			center.Pack1 (canvas, true, false);
			center.Pack2 (CreatePad (AnimationPad, LanguageInfo.Animation), false, false);
			center.Position = 420;
			var main = new HPaned ();
			main.Pack1 (center, true, false);
			main.Pack2 (CreatePad (PropertyGridPad, LanguageInfo.PropertyGridPad), false, false);
			main.Position = 750;

			var box = new VBox ();
			box.PackStart (menuBar, false, false, 0);
			box.PackStart (main, true, true, 0);
			Add (box);

			Services.CommandService.RegisterGlobalHandler (this);
			System.Type sceneCommands = System.Type.GetType (SceneCommands);
			if (sceneCommands != null)
				Services.CommandService.RegisterGlobalHandler (Activator.CreateInstance (sceneCommands));
			Services.Workbench.ActiveDocumentChanged += (s, e) => UpdateTitle ();
			UpdateTitle ();
		}

		static MenuItem CreateMenu (string label, params MenuItem[] items)
		{
			var menu = new Menu ();
			foreach (MenuItem item in items)
				menu.Append (item);
			return new MenuItem (label) { Submenu = menu };
		}

		Widget CreatePad (string typeName, string title)
		{
			var frame = new Frame (title);
			System.Type type = System.Type.GetType (typeName);
			if (type != null) {
				frame.Add (((DefaultPadContent)Activator.CreateInstance (type)).Control);
			}
			return frame;
		}

		void UpdateTitle ()
		{
			Document document = Services.Workbench.ActiveDocument;
			Title = document == null ? "LorreRix" : document.Project.ParentSolution.Name + " - " + document.Project.Name + " - LorreRix";
		}

		[CommandHandler (MenuCommands.NewProject)]
		void OnNewProject ()
		{
			Activator.CreateInstance (System.Type.GetType (NewProjectWindow));
		}

		[CommandHandler (MenuCommands.ProjectPublish)]
		void OnProjectPublish ()
		{
			var dialog = (Dialog)Activator.CreateInstance (System.Type.GetType (ExportProjectSettingDialog));
			dialog.Response += (s, e) => dialog.Destroy ();
		}

		[CommandHandler (MenuCommands.ProjectPackage)]
		void OnProjectPackage ()
		{
			var dialog = (Dialog)Activator.CreateInstance (System.Type.GetType (PublishProjectSettingDialog));
			dialog.Response += (s, e) => dialog.Destroy ();
		}

		[CommandUpdateHandler (MenuCommands.NewProject)]
		void OnNewProjectUpdate (CommandInfo info)
		{
			info.Enabled = System.Type.GetType (NewProjectWindow) != null;
		}

		[CommandUpdateHandler (MenuCommands.ProjectPublish)]
		[CommandUpdateHandler (MenuCommands.ProjectPackage)]
		void OnProjectSettingUpdate (CommandInfo info)
		{
			info.Enabled = System.Type.GetType (ExportProjectSettingDialog) != null && Services.ProjectOperations.CurrentSelectedSolution != null;
		}

		[CommandHandler (CmdEnum.Undo)]
		void OnUndo ()
		{
			Services.TaskService.Undo ();
		}

		[CommandHandler (CmdEnum.Redo)]
		void OnRedo ()
		{
			Services.TaskService.Redo ();
		}

		[CommandUpdateHandler (CmdEnum.Undo)]
		void OnUndoUpdate (CommandInfo info)
		{
			info.Enabled = Services.TaskService.CanUndo;
		}

		[CommandUpdateHandler (CmdEnum.Redo)]
		void OnRedoUpdate (CommandInfo info)
		{
			info.Enabled = Services.TaskService.CanRedo;
		}

		/// <summary>
		/// A key runs the first command that carries it and is handled on the route from the focused
		/// widget; a key that no command takes goes on to the widget.
		/// </summary>
		protected override bool OnKeyPressEvent (Gdk.EventKey evnt)
		{
			foreach (CommandProxy command in CommandProxy.GetByKey (evnt))
				if (Services.CommandService.DispatchCommand (command.Id, Focus ?? this))
					return true;
			return base.OnKeyPressEvent (evnt);
		}

		protected override bool OnDeleteEvent (Gdk.Event evnt)
		{
			Closing?.Invoke (this, EventArgs.Empty);
			Destroy ();
			Application.Quit ();
			return true;
		}
	}
}
