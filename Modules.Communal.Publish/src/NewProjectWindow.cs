/*
 * Runs the new-project dialog: it proposes a free default project name in the last-used folder,
 * keeps the OK button's sensitivity in step with the inputs, and on OK either creates and opens a
 * plain solution or hands a CreateParams built by the solnoria settings panel to a
 * PublishOutputWindow. Init must follow Build, since it reads and rewires the widgets Build
 * creates, and it creates SolnoriaSetting only after the name is filled in. The check button moves
 * the OK/Cancel row below that panel and back. The OK button, Enter in either entry and Enter in
 * the panel all go through OnButtonOKClicked, which validates with CheckValidate, closes the
 * current solution and then creates the project.
 */
using Gtk;
using System;
using System.IO;
using DorreNix.Basic;
using System.Collections.Generic;
using static DorreNix.Core.Services;
using DorreNix.Projects;
using DorreNix.UserStatistics;
using Modules.Communal.SolnoriaAdapter;
using System.Text.RegularExpressions;
using Modules.Communal.MultiLanguage;
using MonoDevelop.Components;
using MonoDevelop.Core;

namespace Modules.Communal.Publish
{
    public partial class NewProjectWindow : Gtk.Window
    {
        /// <summary>
        /// Base name proposed on opening and after browsing; GetDefaultProjectName adds a number
        /// when a folder of that name already exists.
        /// </summary>
        private const string defaultName = "SolnoriaProject";
        /// <summary>
        /// Folder the dialog starts in, read from RecentFileService; only
        /// CreateNewProjectWithSolnoria writes a new value back.
        /// </summary>
        private string DefaultPath;
        /// <summary>
        /// True once the user has edited the name; while false, choosing another folder replaces
        /// the name with a fresh default for that folder.
        /// </summary>
        private bool HasNameChanged;
        /// <summary>
        /// Null until Init creates it, so any handler that can run earlier has to check for null.
        /// </summary>
        private PublishWidget SolnoriaSetting = null;

        public NewProjectWindow():
                base (Gtk.WindowType.Toplevel)
        {
            // Build creates, packs and shows every widget and connects its handlers; Init depends
            // on all of them existing.
            this.Build ();

            buttonOk.Name = "MainButton";
            Init ();
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        void Init()
        {
            GtkWindowHelper.CanActivationTop (this);
            SetNSWindowStyle.SetToDialogStyle (this);

            // Limits the name to 50 characters as typed; CheckValidate still checks which
            // characters are used.
            entry_name.MaxLength = 50;
            DefaultPath = RecentFileService.LastCreatePrjDirectory;
            // Filling entry_name fires OnEntryNameChanged and sets HasNameChanged to true.
            // SolnoriaSetting is still null here, so that handler skips the package name, and the flag is
            // reset below.
            entry_name.Text = GetDefaultProjectName (defaultName, DefaultPath);
            // With one argument Path.Combine returns that path unchanged, so the path box shows
            // DefaultPath as read.
            entry_path.Text = System.IO.Path.Combine (DefaultPath);

            SolnoriaSetting = new PublishWidget (this);
            // SolnoriaSetting is created after the name is filled in, so its package name has to be
            // seeded from the name here.
            SolnoriaSetting.SetPkgNameByProjectName (entry_name.Text);
            // Undoes the true set by the programmatic Text assignment above. Afterwards only
            // real user edits count as a name change.
            HasNameChanged = false;

            SolnoriaSetting.ValidityChanged += OnValidityChanged;
            // Pressing Enter inside the solnoria settings panel runs the same path as the OK button,
            // validation included.
            SolnoriaSetting.EnterReleased += OnButtonOKClicked;
            entry_name.KeyReleaseEvent += OnEntriesKeyRelease;
            entry_path.KeyReleaseEvent += OnEntriesKeyRelease;

            SetMultiLanguage ();

            // Must run after Build, because it reorders the children Build packed into
            // hbox_OKCancel.
            ChangeButtonsPosition ();

            // Sets the starting state of OK from the name and path just filled in.
            RefreshSensitiveOfButtonOK ();
        }

        /// <summary>
        /// 反转Windows下的OK与Cancel按钮位置
        /// </summary>
        void ChangeButtonsPosition()
        {
            // Changes the children of hbox_OKCancel, not the box's place in the window, so the
            // order set here survives SwitchUseSolnoria2dx moving the whole box. Cancel ends up
            // rightmost.
            if (Platform.IsWindows)
            {
                var okChild = (Box.BoxChild)this.hbox_OKCancel [buttonOk];
                var cancelChild = (Box.BoxChild)this.hbox_OKCancel [buttonCancel];
                cancelChild.Position = 0;
                okChild.Position = 1;
            }
        }

        /// <summary>
        /// 设置多语言显示
        /// </summary>
        void SetMultiLanguage()
        {
            this.Title = LanguageInfo.Menu_File_NewProject;
            label_name.Text = LanguageInfo.Dialog_ProjectName;
            label_path.Text = LanguageInfo.Dialog_ProjectPath;
            this.button_browse.Label = LanguageInfo.Dialog_ButtonBrowse;
            this.checkbutton_createSolnoria.Label = LanguageInfo.Dialog_New_CreateSolnoria;
            // OK is relabelled as a create action; these assignments replace all the strings Build
            // set.
            buttonOk.Label = LanguageInfo.Dialog_ButtonNew;
            buttonCancel.Label = LanguageInfo.Dialog_ButtonCancel;
        }

        /// <summary>
        /// 获取项目默认名称
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="path">路径</param>
        string GetDefaultProjectName(string name, string path)
        {
            // Returns name unchanged if path is missing, if the user has edited the name, or if no
            // folder called name exists. Otherwise it appends the first free number: with
            // "SolnoriaProject" and "SolnoriaProject1" both taken, the result is "SolnoriaProject2".
            string projFile = System.IO.Path.Combine (path, name);

            // A missing folder is created on the spot and the base name returned, since a new
            // empty folder can't clash. Because Init and the browse handler call this, merely
            // opening the dialog or browsing can create the folder.
            if (!Directory.Exists (path))
            {
                Directory.CreateDirectory (path); 
                return name;
            }

            if (HasNameChanged) {
                return name;
            }

            if (!Directory.Exists (projFile))
            {
                return name;
            }

            // Numbering starts at 1, after the bare name has been tried above. Only existing
            // directories count as taken; a plain file with the same name doesn't stop the loop.
            int i = 1;
            while (true)
            {
                projFile = System.IO.Path.Combine (path, name + i.ToString ());

                if (!Directory.Exists (projFile))
                {
                    return name + i.ToString();
                }
                ++ i;
            }
        }

        /// <summary>
        /// 切换是否使用cocos的时候，重新布局窗体
        /// </summary>
        /// <param name="isUseSolnoria">是否使用cocos</param>
        void SwitchUseSolnoria2dx(bool isUseSolnoria)
        {
            // With the option on, vbox_main ends up holding the table, the check-button row, the
            // solnoria panel and then the OK/Cancel row, so the buttons sit under the panel.
            if (isUseSolnoria)
            {
                // hbox_OKCancel can have only one parent, so it must be removed from
                // hbox_buttonsTop before it is appended below the solnoria panel. Adding it first
                // would make Gtk reject the second parent.
                this.hbox_buttonsTop.Remove (this.hbox_OKCancel);
                this.vbox_main.Add (SolnoriaSetting);
                this.vbox_main.Add (this.hbox_OKCancel);
                this.SolnoriaSetting.ShowAll ();
                this.hbox_OKCancel.ShowAll ();
            }
            else
            {
                // Detaching from vbox_main comes before the re-add for the same single-parent
                // reason. The panel is only detached and hidden, and the same instance is put back
                // the next time the option is turned on.
                this.vbox_main.Remove (SolnoriaSetting);
                this.vbox_main.Remove (this.hbox_OKCancel);
                this.hbox_buttonsTop.Add (this.hbox_OKCancel);
                this.SolnoriaSetting.HideAll ();
                this.hbox_OKCancel.ShowAll ();
            }
        }

        /// <summary>
        /// 执行新建v2项目
        /// </summary>
        [TraceMethodCall ("新建项目", "新建", "无源代码")]
        void CreateNewProject()
        {
            // CheckValidate has already accepted these values in OnButtonOKClicked before this
            // runs.
            string path = entry_path.Text;
            string name = entry_name.Text;

            var sln = ProjectOperations.CreateNewSolution (path, name);

            // Status is saved with the same name and path the solution was created from, before
            // the solution is opened.
            SolnoriaService.Instance.SolnoriaCreator.SaveStatus (new CreateParams(name, path, true), sln);

            ProjectOperations.OpenSolution (sln);

            // Runs after OpenSolution(sln), and only then is the dialog destroyed.
            ProjectOperations.CreateDefalutSceneProject ();

            this.Destroy ();
        }

        /// <summary>
        /// 执行新建v3项目
        /// </summary>
        [TraceMethodCall ("新建项目", "新建", "有源代码")]
        private void CreateNewProjectWithSolnoria(CreateParams prms)
        {
            // The path is read and stored as the next start folder before Destroy, because the
            // entry is gone afterwards.
            RecentFileService.LastCreatePrjDirectory = entry_path.Text;
            this.Destroy ();

            // prms already carries the name and path that OnButtonOKClicked passed to
            // CreatePublishInfo, so the new window needs nothing from this dialog.
            PublishOutputWindow window = new PublishOutputWindow (prms);
            window.ShowAll ();
        }

        /// <summary>
        /// 检测输入内容是否合规
        /// </summary>
        /// <param name="checkSolnoriaPath">如果设置为<c>true</c>检查生成cocos的其他内容的路径合法性</param>
        bool CheckValidate(bool checkSolnoriaPath = false)
        {
            // Checks run in a fixed order and stop at the first failure, showing one warning and
            // moving focus to the field concerned. For example, "demo." passes the character
            // pattern, since dots are allowed, and is then refused by the trailing-period check.
            string projectName = entry_name.Text;

            //检查项目名称
            if (string.IsNullOrEmpty (projectName) || string.IsNullOrWhiteSpace (projectName))
            {
                MessageBox.Show (LanguageInfo.MessageBox_Content41, Gtk.MessageBoxImage.Warning);
                entry_name.HasFocus = true;
                return false;
            }

            // Only ASCII letters, digits, comma, dot, underscore and hyphen are accepted, so a
            // name such as "My Game" fails on its space.
            if(!Regex.IsMatch(projectName, @"^[A-Za-z0-9,._-]+$"))
            {
                MessageBox.Show (LanguageInfo.MessageBox209_PrjNameLimit, Gtk.MessageBoxImage.Warning);
                entry_name.HasFocus = true;
                return false;
            }

            if(projectName.EndsWith("."))
            {
                MessageBox.Show (LanguageInfo.MessageBox210_CantEndWithPeriod, Gtk.MessageBoxImage.Warning);
                entry_name.HasFocus = true;
                return false;
            }

            if(Platform.IsWindows && RegexModel.IsHasSystemReserveName(projectName))
            {
                MessageBox.Show (LanguageInfo.MessageBox215_WindowsNameLimit, Gtk.MessageBoxImage.Warning);
                entry_name.HasFocus = true;
                return false;
            }

            //检查路径
            string projectPath = entry_path.Text;
            if (string.IsNullOrEmpty (projectPath) || string.IsNullOrWhiteSpace (projectPath))
            {
                MessageBox.Show (LanguageInfo.MessageBox_Content144, Gtk.MessageBoxImage.Warning);
                // Path errors focus the browse button, because entry_path can't be edited
                // directly.
                button_browse.HasFocus = true;
                return false;
            }

            if (RegexModel.IsHaveChinese(projectPath))
            {
                MessageBox.Show (LanguageInfo.MessageBox212_NotChinese, Gtk.MessageBoxImage.Warning);
                button_browse.HasFocus = true;
                return false;
            }

            // This stricter path rule applies only when checkSolnoriaPath is true, which means engine
            // main version 3.
            if (checkSolnoriaPath && !Regex.IsMatch(projectPath, @"^[\\*\\\/:A-Za-z0-9,._-]+$"))
            {
                // Besides letters, digits, comma, dot, underscore and hyphen, only backslash,
                // slash, colon and asterisk are accepted here; a folder such as C:\My Work fails
                // on its space.
                MessageBox.Show (LanguageInfo.MessageBox204_Solnoria3InputLimit, Gtk.MessageBoxImage.Warning);
                button_browse.HasFocus = true;
                return false;
            }

            //检查目录之前不能有重名项目
            string projFile = System.IO.Path.Combine (entry_path.Text, entry_name.Text);
            // Uses the same combination GetDefaultProjectName tests, so an untouched default name
            // passes unless that folder appeared in the meantime.
            if (Directory.Exists (projFile))
            {
                MessageBox.Show (LanguageInfo.MessageBox_Content42, Gtk.MessageBoxImage.Warning);
                entry_name.HasFocus = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 刷新OK按钮的enable
        /// </summary>
        void RefreshSensitiveOfButtonOK()
        {
            // This also runs from OnEntryNameChanged during Init, while SolnoriaSetting is still
            // null. Because the check button starts inactive, the && below stops before IsValid is
            // read. A path of only spaces is not caught here; CheckValidate handles it.
            if (string.IsNullOrEmpty (entry_name.Text) || string.IsNullOrWhiteSpace (entry_name.Text)
                || string.IsNullOrEmpty (entry_path.Text))
            {
                buttonOk.Sensitive = false;
                return;
            }

            // When the solnoria option is on, the panel's own validity also controls the OK button.
            if (checkbutton_createSolnoria.Active && !SolnoriaSetting.IsValid)
            {
                buttonOk.Sensitive = false;
                return;
            }

            buttonOk.Sensitive = true;
        }

        protected void OnEntryNameChanged (object sender, EventArgs e)
        {
            // Set by every Changed event, including programmatic ones, so Init and the browse
            // handler reset it after their own assignments.
            HasNameChanged = true;
            RefreshSensitiveOfButtonOK ();
            if (SolnoriaSetting != null)
            {
                // Keeps the panel's package name following the project name on each edit once the
                // panel exists.
                SolnoriaSetting.SetPkgNameByProjectName (entry_name.Text);
            }
        }

        void OnValidityChanged(object sender, EventArgs e)
        {
            // Raised by the panel when its inputs become valid or invalid.
            RefreshSensitiveOfButtonOK ();
        }

        protected void OnUseSolnoriaToggled (object sender, EventArgs e)
        {
            // The layout changes first; then OK is rechecked, because the panel's validity now
            // counts only while the option is on.
            SwitchUseSolnoria2dx (((CheckButton)sender).Active);
            RefreshSensitiveOfButtonOK ();
        }

        protected void OnButtonBrowseClicked (object sender, EventArgs e)
        {
            // Option.IsXP picks between two folder pickers. In both, the path changes only when a
            // non-empty folder comes back, so cancelling keeps the old path.
            if (Option.IsXP)
            {
				var uri = FileChooserDialogModel.GetBrowseDialogPath (
                    LanguageInfo.Dialog_ProjectPath,
                    false,
                    entry_path.Text
                    );
				if (!String.IsNullOrEmpty (uri.Folder))
				{
					entry_path.Text = uri.Folder;
				}
            }
            else
            {
                var dialog = new SelectFolderDialog ()
                {
                    TransientFor = this,
                    Title = LanguageInfo.Dialog_ProjectPath,
                    Action = FileChooserAction.SelectFolder,
                    SelectMultiple = false,
                    CurrentFolder = entry_path.Text
                };
                
                if (dialog.Run () && !string.IsNullOrEmpty (dialog.SelectedFile))
                {
                    entry_path.Text = dialog.SelectedFile;
                }
            }

            if (!HasNameChanged)
            {
                // Setting Text fires OnEntryNameChanged, which makes the flag true; the next line
                // restores false so the name keeps following the folder.
                entry_name.Text = GetDefaultProjectName (defaultName, entry_path.Text);
                HasNameChanged = false;
            }

            RefreshSensitiveOfButtonOK ();
        }

        protected void OnButtonOKClicked (object sender, EventArgs e)
        {
            // Stays null on the plain path, where CreateNewProject builds its own CreateParams.
            CreateParams parms = null;

            if (checkbutton_createSolnoria.Active)
            {
                // A null result means the solnoria settings are not usable, so the method returns
                // without validating or creating anything.
                parms = SolnoriaSetting.CreatePublishInfo (entry_path.Text, entry_name.Text);
                if (parms == null)
                {
                    return;
                }

				bool checkSolnoriaPath = false;
				// Only engine main version 3 gets the stricter path pattern in CheckValidate.
				if (parms.EngineInfo.MainVersion == 3)
				{
					checkSolnoriaPath = true;
				}
                if (!CheckValidate (checkSolnoriaPath))
                {
                    return;
                }
            }
            else
            {
                if (!CheckValidate ())
                {
                    return;
                }
            }

            // If CloseSolution returns false, the dialog is closed without creating anything.
            if (ProjectOperations.CloseSolution ())
            {
                if (!this.checkbutton_createSolnoria.Active)
                {
                    this.CreateNewProject ();
                }
                else
                {
                    CreateNewProjectWithSolnoria (parms);
                }
            }
            else
            {
                this.Destroy();
            }
        }

        protected void OnButtonCancelClicked (object sender, EventArgs e)
        {
            this.Destroy();
        }

        protected void OnWindowKeyPressed (object o, KeyPressEventArgs args)
        {
            // Bound to vbox_main in Build; Escape acts like the Cancel button.
            if (args.Event.Key == Gdk.Key.Escape)
            {
                this.OnButtonCancelClicked (this, null);
            }
        }

        private void OnEntriesKeyRelease (object o, KeyReleaseEventArgs args)
        {
            // The main Return key, keypad Enter and ISO Enter all submit. Both entries use this
            // handler, so Enter in the read-only path box also submits. It reacts on key release,
            // not on press.
            if (args.Event.Key == Gdk.Key.KP_Enter
                || args.Event.Key == Gdk.Key.ISO_Enter
                || args.Event.Key == Gdk.Key.Return)
            {
                OnButtonOKClicked (this, args);
            }
        }
    }
}
