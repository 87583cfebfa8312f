using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using DorreNix.Projects;
using Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Communal.SolnoriaAdapter;
using static DorreNix.Core.Services;

namespace Modules.Communal.Publish
{
	/// <summary>
	/// Creates an engine project: runs the engine's creator on a thread, pulsing the progress bar
	/// and listing its output; on success it closes and opens the new project's scene, otherwise it
	/// shows the whole output and waits to be closed. Cancel stops the creator.
	/// </summary>
	public class PublishOutputWindow : Gtk.Window
	{
		readonly CreateParams prms;
		readonly SolnoriaMonitor monitor = new SolnoriaMonitor (true);
		readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string> ();
		Label label_info;
		ProgressBar progressbar;
		CheckButton checkbutton_output;
		ScrolledWindow scrolled_output;
		TextView textview_output;
		Button button_cancel;

		public PublishOutputWindow (CreateParams createParams) : base (WindowType.Toplevel)
		{
			prms = createParams;
			Build ();
			SetNSWindowStyle.SetToDialogStyle (this, MainWindow, false, true, true);

			monitor.OutputUpdated += (sender, e) => lines.Enqueue (e.OutputInfo);
			new Thread (() => SolnoriaService.Instance.SolnoriaCreator.CreateSolnoriaSolution (prms, monitor)) { IsBackground = true }.Start ();
			GLib.Timeout.Add (10, Refresh);
		}

		void Build ()
		{
			Title = LanguageInfo.Menu_File_NewProject;
			Resizable = false;
			label_info = new Label (LanguageInfo.Dialgo_New_NowCreating + ":  " + prms.ProjName) { Xalign = 0 };
			progressbar = new ProgressBar { PulseStep = 0.01 };
			checkbutton_output = new CheckButton (LanguageInfo.Dialog_New_ShowOuput);
			checkbutton_output.Toggled += (sender, e) => scrolled_output.Visible = checkbutton_output.Active;
			textview_output = new TextView { Editable = false, WrapMode = WrapMode.WordChar };
			scrolled_output = new ScrolledWindow { HeightRequest = 150, ShadowType = ShadowType.In, NoShowAll = true };
			scrolled_output.Add (textview_output);
			textview_output.Show ();
			button_cancel = new Button (LanguageInfo.Dialog_ButtonCancel) { WidthRequest = 84 };
			button_cancel.Clicked += OnButtonCancelClicked;
			var buttons = new HBox ();
			buttons.PackEnd (button_cancel, false, false, 0);

			var box = new VBox (false, 8) { BorderWidth = 18, WidthRequest = 480 };
			box.PackStart (label_info, false, false, 0);
			box.PackStart (progressbar, false, false, 0);
			box.PackStart (checkbutton_output, false, false, 0);
			box.PackStart (scrolled_output, true, true, 0);
			box.PackStart (buttons, false, false, 0);
			Add (box);
		}

		/// <summary>
		/// Every 10 ms on the main loop: adds the new output lines, pulses while creating, and shows
		/// the result once the creator has ended (returning false stops the timer).
		/// </summary>
		bool Refresh ()
		{
			string line;
			while (lines.TryDequeue (out line))
				WriteLine (line);
			if (!monitor.HasStarted)
				return true;
			if (monitor.IsCreating) {
				progressbar.Pulse ();
				return true;
			}
			progressbar.Fraction = monitor.IsSuccessed ? 1 : 0;
			string result = monitor.IsCancelled ? LanguageInfo.Dialog_New_Abort : monitor.IsSuccessed ? LanguageInfo.Dialog_New_CreateSuccess : LanguageInfo.Dialog_New_CreateFailed;
			label_info.Text = result + ":  " + prms.ProjName;
			WriteLine (result);
			button_cancel.Label = LanguageInfo.Dialog_ButtonClose;
			button_cancel.Sensitive = true;
			if (monitor.IsSuccessed)
				OnButtonCancelClicked (this, null);
			else
				checkbutton_output.Active = true;
			return false;
		}

		void WriteLine (string text)
		{
			TextIter end = textview_output.Buffer.EndIter;
			textview_output.Buffer.Insert (ref end, text + "\n");
			textview_output.Buffer.PlaceCursor (textview_output.Buffer.EndIter);
			textview_output.ScrollMarkOnscreen (textview_output.Buffer.InsertMark);
		}

		void OnButtonCancelClicked (object sender, System.EventArgs e)
		{
			if (monitor.IsCreating || !monitor.HasStarted) {
				button_cancel.Sensitive = false;
				monitor.Cancel ();
				return;
			}
			Destroy ();
			if (monitor.IsSuccessed)
				OpenProject ();
		}

		/// <summary>
		/// Opens the new project's solution and its first scene; a project made without one gets a
		/// solution and the default scene.
		/// </summary>
		void OpenProject ()
		{
			string file = System.IO.Path.Combine (prms.ProjectPath, prms.ProjName + ".ccs");
			Solution solution = File.Exists (file) ? Solution.Load (file) : ProjectOperations.CreateNewSolution (prms.Directory, prms.ProjName);
			SolnoriaService.Instance.SolnoriaCreator.SaveStatus (prms, solution);
			ProjectOperations.OpenSolution (solution);
			if (solution.Projects.Count == 0)
				ProjectOperations.CreateDefalutSceneProject ();
			else
				Workbench.OpenDocument (solution.Projects [0]);
		}
	}
}
