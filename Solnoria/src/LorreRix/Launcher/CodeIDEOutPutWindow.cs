/*
 * Shows a modal dialog that creates a project on a worker thread and reports its progress. Once
 * creation succeeds, the dialog closes itself and opens the result. StartCreating runs on its own
 * thread: it makes the SolnoriaMonitor and passes it, with the stored CreateParams, to the project
 * creator. Output lines reach the text view through WriteLineToTextView, which queues each insert
 * on the GLib main loop. RefreshControls polls the monitor on a 10 ms timer, pulses the bar while
 * work continues, and then shows the outcome. On success it runs the same close handler as the
 * Close button, which destroys the dialog and opens either the code IDE or a scene file. Dragging
 * the header moves the undecorated window.
 */
using System;
using LorreRix.Launcher.Model;
using Gdk;
using Gtk;
using Modules.Communal.SolnoriaAdapter;
using static DorreNix.Core.Services;
using Pango;
using MonoDevelop.Core;
using Modules.Communal.SolnoriaCodeIDE;
using DorreNix.UserStatistics;
using System.Threading;
using System.IO;
using DorreNix.Projects;
using Solnoria;
using MainWindow = Solnoria.MainWindow;

namespace LorreRix.Launcher
{
	public partial class CodeIDEOutPutWindow : Gtk.Window
	{
		public CodeIDEOutPutWindow (CreateParams createParams) :base (Gtk.WindowType.Toplevel)
		{
			this.Build ();
			this.Modal = true;
			this.TransientFor = MainWindow.LauncherMainWindow;
			Gtk.SetNSWindowStyle.CenterToParentWindow (this, MainWindow.LauncherMainWindow);
			int x, y;
			this.GdkWindow.GetOrigin (out x, out y);
            // Lifts the dialog after centring it, for example from origin y 400 to 250 on Windows
            // or to 337 elsewhere.
            int height = Platform.IsWindows ?  150 : 63;
			this.Move (x, y - height);

			// prms must be set before Init, because InitThread starts StartCreating and the queued
			// label update reads prms.ProjName.
			prms = createParams;

			Init ();
		}

		private bool isMove;
		private double mousePress_x;
		private double mousePress_y;
		private Modules.Communal.SolnoriaAdapter.CreateParams prms;
		private SolnoriaMonitor monitor;
		private LauncherCheckbox Checkbox_expander;

		/// <summary>
		/// The order matters: InitView creates Checkbox_expander, which InitLanguage labels and
		/// InitEvent subscribes to. The worker thread starts only after the window is shown and
		/// wired.
		/// </summary>
		private void Init ()
		{
			InitView ();
			InitLanguage ();
			InitEvent ();

			this.SetDefaultSize (510, 160);
			this.Resize (510, 160);
			this.ShowAll ();
			InitThread ();
		}

		private void InitView ()
		{
			if (Platform.IsWindows) {
				this.Decorated = false;
				alignment_bg.BorderWidth = 1;
				this.HeightRequest += 2;
				this.WidthRequest += 2;
				this.eventbox_rect.ModifyBg (Gtk.StateType.Normal, LauncherConsts.MainRectColor);
			} else {
				var style=MonoMac.AppKit.NSWindowStyle.DocModal | MonoMac.AppKit.NSWindowStyle.Titled; //特殊点：window窗口的圆边做为子窗口的时候需要加上标题栏否则发布页面失效
				LauncherModel.HandleShown (style,this);
			}

 	
			//横线暂时隐藏
			vbox_textView.Remove (eventbox_textViewLine);
			eventbox_textViewLine.ModifyBg (Gtk.StateType.Normal, LauncherConsts.TreatyInfoLineColor);

			label_title.ModifyFg (Gtk.StateType.Normal, LauncherConsts.LoginColor);
			this.image_top.Pixbuf = Gdk.Pixbuf.LoadFromResource ("Solnoria.Launcher.Image.newProjectTopEnglish.png");

			launcherbutton_Cancel.SetNormalBack ("Solnoria.Launcher.Image.cancelNormal.png");
			launcherbutton_Cancel.SetMoveBack ("Solnoria.Launcher.Image.cancelMove.png");
			launcherbutton_Cancel.SetPressBack ("Solnoria.Launcher.Image.cancelPress.png");
			launcherbutton_Cancel.SetLableFontSize (14);
			launcherbutton_Cancel.SetLableNormalColor (LauncherConsts.ContentLabelColor1);
			launcherbutton_Cancel.SetSize (80, 26);

			Checkbox_expander = 
				new LauncherCheckbox ("Solnoria.Launcher.Image.arrows2.png", "Solnoria.Launcher.Image.arrows1.png");
			Checkbox_expander.Active = false;
			Checkbox_expander.SetFontSize (14);
			Checkbox_expander.SetLableColor (LauncherConsts.ContentLabelColor1);
			vbox_textView.PackStart (Checkbox_expander, false, false, 0);
			Gtk.Box.BoxChild w9 = ((Gtk.Box.BoxChild)(vbox_textView [this.Checkbox_expander]));
			// Slot 0 puts the expander above the log container, which Build placed at position 1.
			w9.Position = 0;

			label_info.SetFontSize (14);
			label_info.ModifyFg (Gtk.StateType.Normal, LauncherConsts.ContentLabelColor1);

			this.textview_output.ModifyBase (Gtk.StateType.Normal, LauncherConsts.TreatyBgColor);
			this.textview_output.ModifyText (Gtk.StateType.Normal, LauncherConsts.ContentLabelColor1);
			Pango.FontDescription myFont = new Pango.FontDescription ();
			// AbsoluteSize is in Pango units, so multiplying by PangoScale gives a 14-pixel font.
			myFont.AbsoluteSize = 14 * Pango.Scale.PangoScale;
			this.textview_output.ModifyFont (myFont);
		}

		void InitEvent ()
		{
			this.eventbox_top.ButtonPressEvent += new ButtonPressEventHandler (this.eventbox_top_ButtonPressEvent);
			this.eventbox_top.ButtonReleaseEvent += new ButtonReleaseEventHandler (this.eventbox_top_ButtonReleaseEvent);
			this.eventbox_top.MotionNotifyEvent += new MotionNotifyEventHandler (this.eventbox_top_MotionNotifyEvent);

			this.launcherbutton_Cancel.ButtonReleaseEvent += 
				new ButtonReleaseEventHandler (this.launcherbutton_Cancel_ButtonReleaseEvent);
			Checkbox_expander.Clicked += Checkbox_expander_Clicked;
		}

		void Checkbox_expander_Clicked (object sender, EventArgs e)
		{
			if (Checkbox_expander.Active) {
				vbox_textView.Add (eventbox_textViewLine);
			} else {
				vbox_textView.Remove (eventbox_textViewLine);
			}

			// Expanded shows the log at 312 pixels tall, collapsed shows the 160-pixel progress
			// view; the width stays 510.
			int height = Checkbox_expander.Active ? 312 : 160;
			this.SetDefaultSize (510, height);
			this.Resize (510, height);
		}

		void WriteLineToTextView (string newTxt)
		{
			
			// This is called from the creator's thread through OutputUpdated. A zero-delay timeout
			// that returns false runs once on the main loop, so the buffer is only touched on the
			// GTK thread and inserts keep their order.
			GLib.Timeout.Add (0, delegate {
				var iter = this.textview_output.Buffer.EndIter;
				this.textview_output.Buffer.Insert (ref iter, newTxt + "\r\n");
				return false;
			});
		}

		void InitLanguage ()
		{
			label_title.Text = MainWindow.language.NewProject;
			launcherbutton_Cancel.SetLabelText (MainWindow.language.Cancel);
			SetLableInfoText (MainWindow.language.NowNew);
			Checkbox_expander.Label = MainWindow.language.FullOutPut;
		}

		void SetLableInfoText (string text)
		{
			// Queued the same way, so callers on any thread can set the text; the project name is
			// always appended after a colon and two spaces.
			GLib.Timeout.Add (0, delegate {
				label_info.Text = text + ":  " + prms.ProjName;
				return false;
			});
		}




		void InitThread ()
		{
			Thread createThread = new Thread (StartCreating);
			createThread.Start ();

			// The polling timer is registered from an asynchronous delegate instead of directly on
			// this thread.
			System.Action action = () => {
				GLib.Timeout.Add (10, RefreshControls);
			};
			action.BeginInvoke (null, null);
		}

		bool RefreshControls ()
		{
			// Returning true keeps the timeout alive, so polling continues until the worker has
			// created and started the monitor.
			if (monitor == null || !monitor.HasStarted) {
				return true;
			}

			if (monitor.IsCreating) {
				progressbar_main.Pulse ();
				return true;
			}

			// Creation has ended, so no more output is forwarded; the final status line below is
			// the last text written.
			monitor.OutputUpdated -= OnOutputDataReceived;

			if (monitor.IsSuccessed) {
				progressbar_main.Fraction = 1;
			} else {
				progressbar_main.Fraction = 0;
			}

			if (monitor.IsCancelled) {
				SetLableInfoText (MainWindow.language.New_Abort);
				WriteLineToTextView (MainWindow.language.New_Abort);
			} else if (monitor.IsSuccessed) {
				SetLableInfoText (MainWindow.language.New_CreateSuccess);
				WriteLineToTextView (MainWindow.language.New_CreateSuccess);

			} else {
				SetLableInfoText (MainWindow.language.New_CreateFailed);
				WriteLineToTextView (MainWindow.language.New_CreateFailed);
			}

			// The same button now acts as Close: its release handler checks IsCreating, which is
			// false at this point.
			launcherbutton_Cancel.SetLabelText (MainWindow.language.Close);
			this.launcherbutton_Cancel.ShowAll ();
			launcherbutton_Cancel.IsSensitive = true;

			// On success the close path is queued behind the label and log updates above: the
			// dialog is destroyed and the project opened. On failure or cancel the log is
			// expanded so the output can be read.
			if (monitor.IsSuccessed) {
				GLib.Timeout.Add (0, delegate {
					this.launcherbutton_Cancel_ButtonReleaseEvent (this, new Gtk.ButtonReleaseEventArgs ());
					return false;
				});
			} else {
				if (!Checkbox_expander.Active) {
					Checkbox_expander.Active = true;
				}
			}
			// Returning false removes the timer, so the result is handled only once.
			return false;
		}

		private void StartCreating ()
		{
			// The monitor is assigned on the worker thread; RefreshControls treats it as absent
			// until it exists and reports HasStarted.
			monitor = new SolnoriaMonitor (true);
			monitor.OutputUpdated += OnOutputDataReceived;

			// This call runs on the worker thread, so the dialog stays responsive while output
			// arrives through the OutputUpdated event.
			SolnoriaService.Instance.SolnoriaCreator.CreateSolnoriaSolution (prms, monitor);
		}

		void OnOutputDataReceived (object sender, OutputEventArgs args)
		{
			WriteLineToTextView (args.OutputInfo);
		}

		private void  launcherbutton_Cancel_ButtonReleaseEvent (object o,Gtk.ButtonReleaseEventArgs args)
		{
			// While creation runs, a click only requests cancellation and disables the button to
			// block repeat clicks. RefreshControls re-enables it once the monitor stops creating.
			if (monitor.IsCreating) {
				launcherbutton_Cancel.IsSensitive = false;
				monitor.Cancel ();
			} else {
				this.Destroy ();

				// After a cancel or failure, the click only closes the dialog; a project is opened
				// only on success.
				if (monitor.IsSuccessed){
					if (prms.OpenWithCodeIDE) {
						OpenCodeIDE ();
					} else {
						OpenLorreRix ();
					}
				}
			}
		}

		void OpenCodeIDE ()
		{
			// For Directory /work and ProjName Demo, this gives /work/Demo, and the recent-file
			// entry is /work/Demo/Demo.ccs.
			string projectDir =System.IO.Path.Combine (prms.Directory,prms.ProjName);
			//增加最近使用过的工程
			var ccsFullPath = System.IO.Path.Combine (projectDir, prms.ProjName+".ccs");
			if (File.Exists (ccsFullPath)) {
				RecentFileService.AddFile (ccsFullPath);
			}

			var resultInfo = SolnoriaCodeIDEService.Instance.OpenProjectWithSolnoriaCodeIDE (projectDir);
			// An empty or whitespace result means the open went ahead; any other text is shown to
			// the user in a message window on the main loop.
			if(string.IsNullOrWhiteSpace (resultInfo)){
				
			}else{
				GLib.Timeout.Add (0, delegate {

				new MessageWindow (this,resultInfo, false);
					return false;
				});
			}
		
			EventCache.Instance.AddFunctionCall (new FeatureInfo ("Launcher", "New_IDEOpen"));
		}

		void OpenLorreRix ()
		{
			// The path is Directory/ProjName/lower-cased DEFAULT_SCENE_DIR/MainScene.csd.
			var csdFile = System.IO.Path.Combine (prms.Directory, prms.ProjName, DorreNix.Projects.Target.DEFAULT_SCENE_DIR.ToLower(), "MainScene.csd");
			LogWrapper.LogToolService.LogSolnoriaInfo ("要打开的场景文件：{0}", csdFile);

			if (File.Exists (csdFile)) {
				SolnoriaService.Instance.SolnoriaCreator.SaveStatus (prms, null);
				LauncherModel.StartProcedure (csdFile, string.Empty);
			} else {//没有默认场景文件直接创建一个
				// When there is no default scene, a solution is created and saved with the status.
				// It becomes the current solution before CreateDefalutSceneProject runs, and the
				// scene opens only if its file was written.
				var solution = ProjectsService.CreateSolution (prms.Directory, prms.ProjName);
				SolnoriaService.Instance.SolnoriaCreator.SaveStatus (prms, solution);

				ProjectsService.CurrentSolution= solution;
				var sceneProject = ProjectOperations.CreateDefalutSceneProject ();
				if (File.Exists (sceneProject.FullPath)) {
					LauncherModel.StartProcedure (sceneProject.FullPath, string.Empty);
				}
			}
		}

		private void eventbox_top_MotionNotifyEvent (object o, MotionNotifyEventArgs args)
		{
			if (isMove) {
				// The event coordinates are relative to the header, so the offset from the press
				// point is added to the window origin. For example, a press at x 100 and motion at
				// x 130 moves the window 30 pixels right.
				double offsetX = args.Event.X - mousePress_x;
				double offsetY = args.Event.Y - mousePress_y;
				int xinit, yinit;
				this.GdkWindow.GetOrigin (out xinit, out yinit);
				this.Move ((int)(xinit + offsetX), (int)(yinit + offsetY));
			}

		}

		private void eventbox_top_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			// Only the left button ends a drag, matching the press handler, so other buttons
			// neither start nor stop one.
			if (args.Event.Button == 1)
				isMove = false;
		}

		private void eventbox_top_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			//left button
			if (args.Event.Button == 1) {
				isMove = true;
				mousePress_x = args.Event.X;
				mousePress_y = args.Event.Y;
			}
		}

	}
}
