/*
 * Builds the launcher page with a New Project button above a scrollable list of recent-project
 * rows. Each row's open request goes either to the editor or to the Code IDE. The rows are rebuilt
 * from RecentFileService.RecentProjects at construction and again whenever that service raises
 * Changed. The handler is detached when the widget is destroyed, so the service stops holding and
 * refilling a dead page. New Project opens a NewProjectWindow seeded with the last browse
 * location. Its result is either passed to an output window or created and launched here.
 */
using System;
using Gtk;
using DorreNix.Core;
using static DorreNix.Core.Services;
using LorreRix.Launcher.Model;
using Modules.Communal.SolnoriaAdapter;
using Modules.Communal.SolnoriaCodeIDE;
using MainWindow = Solnoria.MainWindow;

namespace LorreRix.Launcher
{
	/// <summary>
	/// The Projects page: New Project, and the recent projects, newest first, each opening in the
	/// editor (or in the Code IDE). The list follows RecentFileService.
	/// </summary>
	public class ProjectWidget : EventBox
	{
		LauncherButton launcherbutton_new;
		VBox vbox_recent;

		public ProjectWidget ()
		{
			// Build must run first, because the calls and subscriptions below use vbox_recent and
			// launcherbutton_new, which stay null until Build assigns them.
			Build ();
			ShowRecentProjects ();
			launcherbutton_new.ButtonReleaseEvent += launcherbutton_new_ButtonReleaseEvent;
			RecentFileService.Changed += RecentFileService_Changed;
			// Without this the long-lived service would keep a reference to the widget and call
			// ShowRecentProjects on destroyed containers.
			Destroyed += delegate { RecentFileService.Changed -= RecentFileService_Changed; };
		}

		void RecentFileService_Changed (object sender, EventArgs e)
		{
			ShowRecentProjects ();
		}

		void ShowRecentProjects ()
		{
			// Every existing row is destroyed before refilling, so each rebuild shows exactly the
			// current list with no duplicates.
			foreach (Widget row in vbox_recent.Children)
				row.Destroy ();
			// Rows are packed in the order the service yields them, without expand or fill, so
			// each keeps its natural height at the top of the list.
			foreach (ProjectItemModel item in RecentFileService.RecentProjects) {
				var row = new RecentlyProjectWidget (item);
				row.OpenClicked += RecentlyProjectWidget_OpenClicked;
				vbox_recent.PackStart (row, false, false, 0);
				row.Show ();
			}
		}

		void RecentlyProjectWidget_OpenClicked (object sender, OpenClickedEventArgs e)
		{
			// Tag carries the model the row was built from, and StartItem tells which target the
			// user picked.
			var item = (ProjectItemModel)e.Tag;
			if (e.StartItem == StartEnum.LorreRix) {
				ProjectLoadHelp.Instance.OpenProject (item);
			} else if (!SolnoriaCodeIDEService.Instance.IsSolnoriaCodeIDEInstalled ()) {
				var hintWindow = new MessageWindow (MainWindow.LauncherMainWindow, MainWindow.language.IsNotCodeIDE, true);
				hintWindow.OKClick += delegate { SolnoriaCodeIDEService.Instance.DownloadSolnoriaCodeIDE (); };
			} else if (ProjectLoadHelp.Instance.CheckProject (item)) {
				// The IDE gets the folder that holds the project file, e.g. a LocalPath of
				// Work/Game/Game.ccs gives Work/Game; a non-blank returned string is shown to the
				// user.
				string result = SolnoriaCodeIDEService.Instance.OpenProjectWithSolnoriaCodeIDE (System.IO.Path.GetDirectoryName (item.LocalPath));
				if (!string.IsNullOrWhiteSpace (result))
					new MessageWindow (MainWindow.LauncherMainWindow, result, false);
			}
		}

		void launcherbutton_new_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			// Only a release of button 1 (the primary button) opens the dialog.
			if (args.Event.Button != 1)
				return;
			var window = new NewProjectWindow (MainWindow.language.NewProject, true);
			// The name starts empty, and the location falls back to the user's Personal folder
			// when no browse location has been recorded yet.
			window.SetWindowsDefaultValue (string.Empty, RecentFileService.LastBrowserLocation ?? Environment.GetFolderPath (Environment.SpecialFolder.Personal));
			window.NewProjectEvent += NewProjectWindow_NewProjectEvent;
			window.ShowAll ();
		}

		/// <summary>
		/// An engine project is made by the output window, which then opens it. A plain one is made
		/// here: its solution and default scene, then the editor opens it.
		/// </summary>
		void NewProjectWindow_NewProjectEvent (object sender, LauncherNewProjectEventArgs args)
		{
			// The directory is stored and saved before branching, so both paths remember it for
			// the next dialog.
			RecentFileService.LastBrowserLocation = args.ProjectDir;
			RecentFileService.SaveRecord ();
			if (args.CreatePrms != null) {
				new CodeIDEOutPutWindow (args.CreatePrms);
				return;
			}
			// The solution is created, saved through the creator and made current before the
			// default scene step and the launch run, in that order.
			var solution = ProjectsService.CreateSolution (args.ProjectDir, args.ProjectName);
			SolnoriaService.Instance.SolnoriaCreator.SaveStatus (new CreateParams (args.ProjectName, args.ProjectDir, true), solution);
			ProjectsService.CurrentSolution = solution;
			ProjectOperations.CreateDefalutSceneProject ();
			LauncherModel.StartProcedure (args.ProjectDir, args.ProjectName);
		}

		void Build ()
		{
			Name = "LorreRix.Launcher.ProjectWidget";
			// Stacks the button, the label and a scrolled window with 12 px spacing inside a 20 px
			// border; only the scrolled window expands to take the remaining height.
			ModifyBg (StateType.Normal, LauncherConsts.MainContentColor);
			launcherbutton_new = new LauncherButton ();
			launcherbutton_new.Name = "launcherbutton_new";
			launcherbutton_new.SetNormalBack ("Solnoria.Launcher.Image.newNormal.png");
			launcherbutton_new.SetMoveBack ("Solnoria.Launcher.Image.newMove.png");
			launcherbutton_new.SetPressBack ("Solnoria.Launcher.Image.newPress.png");
			launcherbutton_new.SetLableFontSize (14);
			launcherbutton_new.SetLableNormalColor (LauncherConsts.ContentLabelColor1);
			launcherbutton_new.SetSize (120, 30);
			launcherbutton_new.SetLabelText (MainWindow.language.NewOneProject);
			var hbox_new = new HBox ();
			hbox_new.PackStart (launcherbutton_new, false, false, 0);

			var label_recent = new Label (MainWindow.language.OpenRecent);
			label_recent.Xalign = 0;
			label_recent.ModifyFg (StateType.Normal, LauncherConsts.TabFontNormalColor);

			vbox_recent = new VBox ();
			var viewport = new Viewport ();
			viewport.ShadowType = ShadowType.None;
			viewport.ModifyBg (StateType.Normal, LauncherConsts.MainContentColor);
			// A VBox cannot scroll on its own, so it is wrapped in a Viewport, whose background is
			// set to the page colour.
			viewport.Add (vbox_recent);
			var scrolled = new ScrolledWindow ();
			// The horizontal scrollbar is never shown, so the list only scrolls vertically.
			scrolled.HscrollbarPolicy = PolicyType.Never;
			scrolled.Add (viewport);

			var vbox = new VBox (false, 12);
			vbox.BorderWidth = 20;
			vbox.PackStart (hbox_new, false, false, 0);
			vbox.PackStart (label_recent, false, false, 0);
			vbox.PackStart (scrolled, true, true, 0);
			Add (vbox);
			ShowAll ();
		}
	}
}
