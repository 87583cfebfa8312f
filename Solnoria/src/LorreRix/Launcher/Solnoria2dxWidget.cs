/*
 * Builds and runs the project-settings panel of the new-project window, which collects a package
 * name, an engine root path, a language (C++ or Lua), a code IDE option, an x86 flag and a
 * compiler type. The constructor runs a fixed sequence: Build lays out the widgets, Init looks up
 * an engine and restores the previous choices from RecentFileService, InitLanguage fills in
 * localized texts, and InitEvent wires the handlers last. The handlers keep the public properties
 * and the enabled state of the controls in step, and report entry edits to the owning
 * NewProjectWindow. CreatePublishInfo checks the inputs through ApplySetting and then either saves
 * the choices and returns CreateParams, or shows a message window and returns null.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Gtk;
using Gdk;
using Modules.Communal.SolnoriaAdapter;
using static DorreNix.Core.Services;
using DorreNix.Basic;
using DorreNix.Projects;
using LorreRix.Launcher.Model;
using Solnoria.Launcher;
using Modules.Communal.SolnoriaCodeIDE;
using MainWindow = Solnoria.MainWindow;

namespace LorreRix.Launcher
{
    /// <summary>
    /// Marks the widget as available in a visual designer's toolbox.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(true)]
    public class Solnoria2dxWidget : Gtk.Bin
    {
        /// <summary>
        /// The owning window. It is the parent of every message window, supplies ProjectName and
        /// IsUserModification, and receives IsNewProjectSensitive.
        /// </summary>
        private NewProjectWindow newProjectWindow = null;
        /// <summary>
        /// Created in InitView rather than in Build. Index 0 is C++ and index 1 is Lua. The
        /// selected index is cast directly to EnumProjectLanguage, and ProjectLanguage is cast back
        /// to an index, so list positions and enum values must line up.
        /// </summary>
        private RadioButtonGroup radioButtonGroup;
        private Gtk.HBox hbox1;
        private Gtk.Alignment alignment1;
        private Gtk.VBox vbox2;
        private Gtk.HBox hbox2;
        private Gtk.Label label_fonfig;
        private Gtk.Fixed fixed2;
        private Gtk.EventBox eventbox_line1;
        private Gtk.HBox hbox3;
        private Gtk.Table table2;
        private Gtk.Fixed fixed1;
        private Gtk.Image image_solnoria2dName;
        private Gtk.Entry entry_solnoria2dName;
        private Gtk.HBox hbox_language;
        private Gtk.HBox hbox5;
        private LauncherCheckbox checkbutton_IsCodeIDE;
        private Gtk.HBox hbox8;
        private LauncherCheckbox checkbutton_x86;
        private Gtk.HBox hbox_optimize;
        private Gtk.Label label_optimize;
        private Gtk.ComboBox combobox_optimize;
        private Gtk.HBox hbox9;
        private Gtk.Fixed fixed3;
        private Gtk.Image image_solnoria2dPath;
        private Gtk.Entry entry_solnoria2dPath;
        /// <summary>
        /// Removed from hbox9 in Init when a default engine is found, so the engine path then
        /// cannot be changed.
        /// </summary>
        private LauncherButton launcherbutton_browse;
        private Gtk.Label label_solnoria2dName;
        private Gtk.Label label_projectlanguage;
        private Gtk.Label labelcocos2dPath;
        private Gtk.EventBox eventbox_line2;
        private Gtk.Alignment alignment2;
        /// <summary>
        /// SetPackageName prepends this prefix, and entry_solnoria2dName_Changed strips it again to
        /// decide whether the user has edited the name.
        /// </summary>
        private string defaultPackageNamePrefix = "org.solnoria.";
        /// <summary>
        /// Order matters here. Build must create the widgets before Init touches them, and
        /// InitEvent runs last so that the values Init assigns to entries and the radio group do
        /// not trigger the change handlers.
        /// </summary>
        public Solnoria2dxWidget(NewProjectWindow newProjectWindow)
        {
            this.Build();
            this.newProjectWindow = newProjectWindow;
            Init();
            InitLanguage();
            InitEvent();
        }

        #region Property
        /// <summary>
        /// Only CreatePublishInfo sets ProjectName and ProjectPath, and then only on success, from
        /// its arguments rather than from this widget's controls.
        /// </summary>
        public string ProjectName { get; private set; }
        public string ProjectPath { get; private set; }
        public string PackageName { get; private set; }
        public SolnoriaInfo EngineInfo { get; private set; }
        public EnumProjectLanguage ProjectLanguage { get; private set; }
        /// <summary>
        /// IsSource is always true and IsCCF always false. Both are passed into CreateParams and
        /// IsSource is also saved to RecentFileService.
        /// </summary>
        public bool IsSource { get { return true; } }
        public bool IsCCF { get { return false; } }
        /// <summary>
        /// IsCodeIDE follows the language choice and is true only for Lua (index 1).
        /// IsUseOpenCodeIDE mirrors the code IDE checkbox as read by ApplySetting.
        /// </summary>
        public bool IsCodeIDE { get; private set; }
        public ECompilerType CompilerType { get; private set; }
        public bool IsX86 { get; private set; }
        public bool IsUseOpenCodeIDE { get; private set; }
        /// <summary>
        /// True when the engine lookup without a path succeeded in Init. False when Init fell back
        /// to the remembered path.
        /// </summary>
        public bool IsDefaultSolnoria {get; private set; }
        #endregion

        #region Init
        /// <summary>
        /// First disables every option while EngineInfo is still null. It then asks for a default
        /// engine, and if there is none it tries the engine path remembered from the last creation.
        /// Stored language, code IDE, x86 and compiler choices are restored only when one of the
        /// lookups returns an engine. The final RefreshControls(true) pushes those values into the
        /// controls.
        /// </summary>
        private void Init()
        {
            InitView();
            RefreshControls(false);
            string solnoriaPath = string.Empty;
            // A null path is passed here, and a non-null result is treated as the default engine.
            SolnoriaInfo solnoriaInfo = global::Modules.Communal.SolnoriaAdapter.SolnoriaService.Instance.GetSolnoriaInfo(null, false);
            if (solnoriaInfo != null)
            {
                solnoriaPath = solnoriaInfo.RootPath;
                this.IsDefaultSolnoria = true;
                // With a default engine the browse button is removed and the path entry is widened
                // to fill its space. The entry was made insensitive in InitView, so the path is
                // fixed.
                this.hbox9.Remove(this.launcherbutton_browse);
                this.entry_solnoria2dPath.WidthRequest = 350;
                this.image_solnoria2dPath.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.disableProjectPath.png");
            }
            else
            {
                this.IsDefaultSolnoria = false;
                // Fallback: look up the engine at the path saved by the previous
                // CreatePublishInfo. If this also returns null, EngineInfo stays null and the path
                // entry stays empty.
                solnoriaPath = DorreNix.Core.Services.RecentFileService.NewSolnoriaPath;
                solnoriaInfo = global::Modules.Communal.SolnoriaAdapter.SolnoriaService.Instance.GetSolnoriaInfo(solnoriaPath, true);
                this.launcherbutton_browse.SetNormalBack("Solnoria.Launcher.Image.browseNormal.png");
                this.launcherbutton_browse.SetMoveBack("Solnoria.Launcher.Image.browsemove.png");
                this.launcherbutton_browse.SetPressBack("Solnoria.Launcher.Image.browsePress.png");
                this.launcherbutton_browse.SetLableFontSize(14);
                this.launcherbutton_browse.SetLableNormalColor(LauncherConsts.ContentLabelColor1);
                this.launcherbutton_browse.SetSize(60, 26);
                this.image_solnoria2dPath.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.projectPath.png");
            }
            if (solnoriaInfo != null)
            {
                this.EngineInfo = solnoriaInfo;
                // ProjectLanguage is overwritten only when the remembered value is not None.
                // Otherwise it keeps its default enum value, which RefreshControls(true) then
                // casts to a radio index.
                if (DorreNix.Core.Services.RecentFileService.NewLanguage != EnumProjectLanguage.None)
                {
                    this.ProjectLanguage = DorreNix.Core.Services.RecentFileService.NewLanguage;
                }
                // No change handler is attached yet, so setting this text does not run
                // SetNewButtonSensitive.
                this.entry_solnoria2dPath.Text = solnoriaPath;
                this.IsCodeIDE = DorreNix.Core.Services.RecentFileService.NewUseCodeIDE;
                this.IsX86 = DorreNix.Core.Services.RecentFileService.NewUseX86;
                this.CompilerType = DorreNix.Core.Services.RecentFileService.NewCompilerType;
            }
            RefreshControls(true);
        }

        /// <summary>
        /// The combo items are appended in this order because CompilerType is cast from the active
        /// index: index 0 is the default entry and index 1 the GCC publish entry.
        /// </summary>
        private void InitView()
        {
            this.combobox_optimize.AppendText(MainWindow.language.Default);
            this.combobox_optimize.AppendText(MainWindow.language.Publish_GCC);
            this.combobox_optimize.Active = 0;
            this.combobox_optimize.WidthRequest = 180;
            this.image_solnoria2dName.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.projectName.png");
            this.eventbox_line1.ModifyBg(StateType.Normal, LauncherConsts.MainLineColor);
            this.eventbox_line2.ModifyBg(StateType.Normal, LauncherConsts.MainLineColor);
            // The header line beside label_fonfig gets 370 pixels for Chinese and 375 for every
            // other language.
            if (MainWindow.languageType == Model.LanguageType.Chinese)
            {
                this.eventbox_line1.WidthRequest = 370;
            }
            else
            {
                this.eventbox_line1.WidthRequest = 375;
            }
            // Made insensitive so the engine path can change only through Init or the browse
            // handler, both of which check the path with SolnoriaService first.
            this.entry_solnoria2dPath.Sensitive = false;
            // Pressing Enter in either entry activates the window's default widget instead of
            // being absorbed by the entry.
            this.entry_solnoria2dName.ActivatesDefault = true;
            this.entry_solnoria2dPath.ActivatesDefault = true;

            List<string> languageList = new List<string>()
            {
                "C++",
                "Lua"
            };

            // The language group is built here and placed into hbox_language, the table row that
            // Build leaves empty. C++ is selected until Init restores a stored language.
            radioButtonGroup = new RadioButtonGroup(languageList);
            this.radioButtonGroup.SetActiveIndex(0);
            this.hbox_language.Add(radioButtonGroup);
        }

        /// <summary>
        /// Replaces the placeholder texts set in Build with strings from MainWindow.language. The
        /// x86 checkbox label is the same in every language.
        /// </summary>
        private void InitLanguage()
        {
            this.entry_solnoria2dName.TooltipText = MainWindow.language.Solnoria2dNameTip;
            this.label_fonfig.Text = MainWindow.language.Fonfig;
            this.launcherbutton_browse.SetLabelText(MainWindow.language.Browse);
            this.label_solnoria2dName.Text = MainWindow.language.PackageName;
            this.labelcocos2dPath.Text = MainWindow.language.SDKPath;
            this.label_projectlanguage.Text = MainWindow.language.Language;
            this.label_optimize.Text = MainWindow.language.Optimization;
            this.checkbutton_IsCodeIDE.Label = MainWindow.language.IsUseCodeIDE;
            this.checkbutton_x86.Label = "x86";
        }

        /// <summary>
        /// Wired only after Init, so the programmatic values set during start-up do not reach these
        /// handlers.
        /// </summary>
        private void InitEvent()
        {
            this.launcherbutton_browse.ButtonReleaseEvent += new ButtonReleaseEventHandler(launcherbutton_browse_ButtonReleaseEvent);
            this.radioButtonGroup.ActiveChangeEvent += new EventHandler<Solnoria.Launcher.SelectedChangeEventArgs>(radioButtonGroup_ActiveChangeEvent);
            this.checkbutton_x86.Clicked += new EventHandler<EventArgs>(checkbutton_x86_Clicked);
            this.combobox_optimize.Changed += new EventHandler(combobox_optimize_Changed);
            this.entry_solnoria2dName.Changed += new EventHandler(entry_solnoria2dName_Changed);
            this.entry_solnoria2dPath.Changed += new EventHandler(entry_solnoria2dPath_Changed);
        }
            
        /// <summary>
        /// Syncs which controls are enabled with the current EngineInfo and language. With
        /// needSetValue true it also pushes the stored ProjectLanguage, IsX86 and CompilerType
        /// into the controls. Without an engine every option is disabled.
        /// </summary>
        private void RefreshControls(bool needSetValue = false)
        {
            // Without an engine every option is disabled, but the controls keep their current
            // values.
            if (this.EngineInfo == null)
            {
                this.checkbutton_IsCodeIDE.Sensitive = false;
                this.checkbutton_x86.Sensitive = false;
                this.radioButtonGroup.SetSensitive(false);
                this.hbox_optimize.Sensitive = false;
            }
            else
            {
                #region 可用设置
                // The language choice can be changed only when the engine reports Lua support.
                // Otherwise the group is insensitive and keeps whatever index it has.
                this.radioButtonGroup.SetSensitive(this.EngineInfo.EnableLua);
                this.checkbutton_x86.Sensitive = true;
                #endregion
                #region 显示设置值
                if (needSetValue)
                {
                    // The stored ProjectLanguage is applied before the code IDE checks below, so
                    // those checks see the restored language.
                    this.radioButtonGroup.SetActiveIndex((int)ProjectLanguage);
                    this.checkbutton_x86.Active = this.IsX86;
                }
                // The optimize row follows the x86 checkbox. The stored CompilerType is put into
                // the combo only when x86 is active, so with x86 off the combo keeps its current
                // item.
                if (!this.checkbutton_x86.Active)
                {
                    this.hbox_optimize.Sensitive = false;
                }
                else
                {
                    this.hbox_optimize.Sensitive = true;
                    if (needSetValue)
                    {
                        this.combobox_optimize.Active = (int)this.CompilerType;
                    }
                }

                // The code IDE checkbox is usable only when Lua (index 1) is selected. Any other
                // selection also clears it, so ApplySetting cannot read a leftover tick as a
                // request to open the code IDE.
                this.checkbutton_IsCodeIDE.Sensitive = radioButtonGroup.selectedIndex == 1 ? true : false;
                this.checkbutton_IsCodeIDE.Active = radioButtonGroup.selectedIndex == 1 ? this.checkbutton_IsCodeIDE.Active : false;
                #endregion
            }
        }
        #endregion
        #region Interface
        /// <summary>
        /// On success, returns the parameters for creating the project and records the settings for
        /// the next new-project session. On any failure it shows a message and returns null, so
        /// callers must check for null. ApplySetting may already have updated some properties
        /// before it failed.
        /// </summary>
        internal global::Modules.Communal.SolnoriaAdapter.CreateParams CreatePublishInfo(string projectName, string projectPath)
        {
            
            string message = ApplySetting();
            if (string.IsNullOrEmpty(message))
            {
            #region 记录创建的项目信息供下次用
                // These values become the defaults that Init restores the next time this widget is
                // built. SaveRecord stores them.
                DorreNix.Core.Services.RecentFileService.NewPackageName = this.PackageName;
                // EngineInfo is not null here, because ApplySetting returns an error message when
                // it is null.
                DorreNix.Core.Services.RecentFileService.NewSolnoriaPath = this.EngineInfo.RootPath;
                DorreNix.Core.Services.RecentFileService.NewLanguage = this.ProjectLanguage;
                DorreNix.Core.Services.RecentFileService.NewUseSource = this.IsSource;
                DorreNix.Core.Services.RecentFileService.NewUseCodeIDE = this.IsCodeIDE;
                DorreNix.Core.Services.RecentFileService.NewUseX86 = IsX86;
                DorreNix.Core.Services.RecentFileService.NewCompilerType = CompilerType;
                DorreNix.Core.Services.RecentFileService.SaveRecord();

                this.ProjectName = projectName;
                this.ProjectPath = projectPath;
                return new CreateParams(this.ProjectName, this.ProjectPath, true, this.PackageName, this.EngineInfo, this.ProjectLanguage)
                {
                    UseSource = this.IsSource,
                    UseCodeIDE = this.IsCodeIDE,
                    UseCCF = this.IsCCF,
                    UseX86 = this.IsX86,
                    X86Type = this.CompilerType,
                    OpenWithCodeIDE = this.IsUseOpenCodeIDE
                };
            #endregion
            }
            else
            {
            #region 检测由于Cocos2dName输入问题引起的错误
                // This case is recognized by comparing message texts, so ApplySetting must return
                // exactly this localized string when the code IDE is missing.
                if(message == MainWindow.language.IsNotCodeIDE)
                {
                    MessageWindow hintWindow = new MessageWindow(newProjectWindow, message, true);
                    // Confirming this message starts the code IDE download through
                    // SolnoriaCodeIDEService. No project is created on this call.
                    hintWindow.OKClick += delegate(object sender, EventArgs e) {
                        SolnoriaCodeIDEService.Instance.DownloadSolnoriaCodeIDE();
                    };
                }
                else
                {
                    // Every other validation message is shown for information only.
                    new MessageWindow(newProjectWindow, message, false);
                }               
            #endregion
            }
            return null;
        }
        #endregion
        #region Event
        /// <summary>
        /// Returns an empty string on success, or the first localized error message it meets. The
        /// checks run in this order: allowed characters, first character, trailing dot, segment
        /// count, then the engine. Once the name passes, the dialog's choices are copied into the
        /// properties. A failure partway through leaves the properties assigned before it
        /// unchanged.
        /// </summary>
        private string ApplySetting()
        {
            string name = this.entry_solnoria2dName.Text;
            string messageStr = string.Empty;
            // The + quantifier rejects an empty name, which makes the name[0] access below safe.
            // Any character other than a letter, digit or dot fails, for example the hyphen in
            // "org.a-b".
            if (!Regex.IsMatch(name, "^[A-Za-z0-9.]+$"))
            {
                messageStr = MainWindow.language.Solnoria2dNameDetection2;
                return messageStr;
            }
            // The name must start with a letter. "1org.a.b" fails here, and so does ".org.a",
            // because the leading dot is checked before the trailing one.
            if (!Regex.IsMatch(name[0].ToString(), "^[A-Za-z]+$"))
            {
                messageStr = MainWindow.language.Solnoria2dNameDetection4;
                return messageStr;
            }
            // "org.a." ends with a dot and fails. Other dot patterns are left to the segment check
            // below.
            if (name.EndsWith("."))
            {
                messageStr = MainWindow.language.Solnoria2dNameDetection1;
                return messageStr;
            }
            // Only exactly two segments are rejected here: "org.game" fails, while "game" (one
            // segment) and "org.solnoria.game" (three) pass.
            var subNames = name.Split('.');
            if (subNames.Length == 2)
            {
                messageStr = MainWindow.language.Solnoria2dNameDetection3;
                return messageStr;
            }
            // PackageName is set as soon as the name passes, even if the engine or code IDE check
            // below fails.
            this.PackageName = name;

            // Checked after the name, so name errors are reported first even when no engine is
            // chosen.
            if (this.EngineInfo == null)
            {
                messageStr = MainWindow.language.PlsSlctSolnoria;
                return messageStr;
            }
                
            this.ProjectLanguage = (EnumProjectLanguage)this.radioButtonGroup.selectedIndex;

            // Read before the installation check. When the code IDE is missing, this method
            // returns early, and IsCodeIDE, IsX86 and CompilerType keep their earlier values.
            this.IsUseOpenCodeIDE = this.checkbutton_IsCodeIDE.Active;
            if (this.IsUseOpenCodeIDE)
            {
                if (!SolnoriaCodeIDEService.Instance.IsSolnoriaCodeIDEInstalled())
                {
                    return MainWindow.language.IsNotCodeIDE;
                }
            }
            // IsCodeIDE depends only on the language index, never on the checkbox.
            this.IsCodeIDE = (this.radioButtonGroup.selectedIndex == 1)?true:false;

            // An insensitive x86 checkbox forces IsX86 to false, whatever its Active state.
            if (this.checkbutton_x86.Sensitive)
            {
                this.IsX86 = this.checkbutton_x86.Active;
            }
            else
            {
                this.IsX86 = false;
            }

            if (this.combobox_optimize.Sensitive)
            {
                // The active index is cast to ECompilerType, following the item order set up in
                // InitView.
                this.CompilerType = (ECompilerType)this.combobox_optimize.Active;
            }
            else
            {
                this.CompilerType = ECompilerType.DEFAULT;
            }

            // Still the empty string here, which CreatePublishInfo treats as success.
            return messageStr;
        }

        /// <summary>
        /// The Text assignment fires entry_solnoria2dName_Changed. Because PackageName is set first,
        /// the handler sees a name equal to the prefix plus the project name, which does not count
        /// as a user edit.
        /// </summary>
        internal void SetPackageName(string projectName)
        {
            this.entry_solnoria2dName.Text = this.PackageName = defaultPackageNamePrefix + projectName;
        }

        /// <summary>
        /// Enables the parent's new-project button only when the package name, the engine path and
        /// the parent's ProjectName all contain non-whitespace text. It runs only when one of this
        /// widget's two entries changes.
        /// </summary>
        private void SetNewButtonSensitive()
        {
            if (string.IsNullOrWhiteSpace(this.entry_solnoria2dName.Text)
                    || string.IsNullOrWhiteSpace(this.entry_solnoria2dPath.Text)
                    || string.IsNullOrWhiteSpace(this.newProjectWindow.ProjectName))
            {
                this.newProjectWindow.IsNewProjectSensitive = false;
            }
            else
            {
                this.newProjectWindow.IsNewProjectSensitive = true;
            }
        }
        #endregion
        #region widget Event
        /// <summary>
        /// Keeps CompilerType current between validations. It also runs when
        /// checkbutton_x86_Clicked resets the combo to its first item.
        /// </summary>
        private void combobox_optimize_Changed(object sender, EventArgs e)
        {
            this.CompilerType = (ECompilerType)this.combobox_optimize.Active;
        }

        /// <summary>
        /// Unchecking x86 disables the optimize row and resets the combo to index 0. The next time
        /// x86 is checked, the combo starts from the first item.
        /// </summary>
        private void checkbutton_x86_Clicked(object sender, EventArgs e)
        {
            this.hbox_optimize.Sensitive = this.checkbutton_x86.Active;
            if (!checkbutton_x86.Active)
            {
                this.combobox_optimize.Active = 0;
            }
        }

        /// <summary>
        /// The language is stored at once, and RefreshControls(false) re-evaluates only which
        /// controls are enabled. For example, leaving Lua disables and clears the code IDE
        /// checkbox, while the x86 and compiler values stay as they are.
        /// </summary>
        private void radioButtonGroup_ActiveChangeEvent(object sender, Solnoria.Launcher.SelectedChangeEventArgs e)
        {
            this.ProjectLanguage =  (EnumProjectLanguage)e.SelectedIndex;
            RefreshControls(false);
        }

        /// <summary>
        /// Reacts only to button 1, the primary mouse button. An empty folder from the dialog, as
        /// after a cancel, changes nothing.
        /// </summary>
        private void launcherbutton_browse_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            if (args.Event.Button != 1)
                return;
            string path = FileChooserDialogModel.GetBrowseDialogPath(string.Empty, false, string.Empty, true).Folder;
            if (!string.IsNullOrEmpty(path))
            {
                SolnoriaInfo solnoriaInfo = global::Modules.Communal.SolnoriaAdapter.SolnoriaService.Instance.GetSolnoriaInfo(path, false);
                if (solnoriaInfo == null)
                {
                    // An invalid folder leaves EngineInfo and the path entry as they were and only
                    // shows an error.
                    string message = MainWindow.language.SolnoriaPathInvalid;
                    new MessageWindow(newProjectWindow, message, false);
                    return;
                }
                else
                {
                    this.EngineInfo = solnoriaInfo;
                    // Setting the text fires entry_solnoria2dPath_Changed, which re-evaluates whether
                    // the new-project button is enabled.
                    this.entry_solnoria2dPath.Text = this.EngineInfo.RootPath;
                    // Enables the language choice according to the new engine's Lua support,
                    // without overwriting the values currently selected in the controls.
                    RefreshControls(false);
                }
            }
        }
        
        private void entry_solnoria2dPath_Changed(object sender, EventArgs e)
        {
            SetNewButtonSensitive();
        }

        private void entry_solnoria2dName_Changed(object sender, EventArgs e)
        {
            // Every edit overwrites PackageName, including the text set by SetPackageName.
            // ApplySetting later assigns the validated entry text again.
            this.PackageName = entry_solnoria2dName.Text;
            // Once the user has edited the name, the prefix comparison is skipped for the rest of
            // the session.
            if (!newProjectWindow.IsUserModification)
            {
                // Every occurrence of the prefix is removed before comparing. With project "Demo",
                // the text "org.solnoria.Demo" reduces to "Demo" and is not flagged, while
                // "com.x.Demo" is flagged. Once set, the flag is never cleared here.
                if (this.PackageName.Replace(defaultPackageNamePrefix, string.Empty) != newProjectWindow.ProjectName)
                {
                    newProjectWindow.IsUserModification = true;
                }
            }
            SetNewButtonSensitive();
        }
        #endregion
        #region Build
        /// <summary>
        /// Lays out the panel. hbox1 places vbox2 between two 20-pixel spacers. vbox2 stacks a
        /// header row (label plus a 1-pixel line), a 5-row by 2-column table and a closing 1-pixel
        /// line. Table column 0 holds right-aligned labels and column 1 the controls. Row 0 is the
        /// package name, row 1 the engine path and browse button, row 2 the language, row 3 the
        /// code IDE checkbox and row 4 x86 with the optimize options.
        /// </summary>
        protected virtual void Build()
        {
            // Stetic.Gui.Initialize and BinContainer.Attach must run before any child is added to
            // this Bin.
            global::Stetic.Gui.Initialize(this);
            global::Stetic.BinContainer.Attach(this);
            this.Name = "LorreRix.Launcher.Solnoria2dxWidget";
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.alignment1 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment1.WidthRequest = 20;
            this.alignment1.Name = "alignment1";
            this.hbox1.Add(this.alignment1);
            Gtk.Box.BoxChild w1 = ((Gtk.Box.BoxChild)(this.hbox1[this.alignment1]));
            w1.Position = 0;
            w1.Expand = false;
            w1.Fill = false;
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Name = "vbox2";
            this.vbox2.Spacing = 10;
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 10;
            this.label_fonfig = new Gtk.Label();
            this.label_fonfig.Name = "label_fonfig";
            // Placeholder caption. InitLanguage replaces it with the localized Fonfig text.
            this.label_fonfig.LabelProp = Mono.Unix.Catalog.GetString("代码工程设置");
            this.hbox2.Add(this.label_fonfig);
            Gtk.Box.BoxChild w2 = ((Gtk.Box.BoxChild)(this.hbox2[this.label_fonfig]));
            w2.Position = 0;
            w2.Expand = false;
            w2.Fill = false;
            this.fixed2 = new Gtk.Fixed();
            this.fixed2.Name = "fixed2";
            this.fixed2.HasWindow = false;
            // A 1-pixel-high event box drawn as a line. Its color comes from ModifyBg in InitView,
            // and its width is set there per language.
            this.eventbox_line1 = new Gtk.EventBox();
            this.eventbox_line1.HeightRequest = 1;
            this.eventbox_line1.Name = "eventbox_line1";
            this.fixed2.Add(this.eventbox_line1);
            Gtk.Fixed.FixedChild w3 = ((Gtk.Fixed.FixedChild)(this.fixed2[this.eventbox_line1]));
            // Placed 8 pixels down inside fixed2, roughly level with the middle of the header
            // label.
            w3.Y = 8;
            this.hbox2.Add(this.fixed2);
            Gtk.Box.BoxChild w4 = ((Gtk.Box.BoxChild)(this.hbox2[this.fixed2]));
            w4.Position = 1;
            this.vbox2.Add(this.hbox2);
            Gtk.Box.BoxChild w5 = ((Gtk.Box.BoxChild)(this.vbox2[this.hbox2]));
            w5.Position = 0;
            w5.Expand = false;
            w5.Fill = false;
            this.hbox3 = new Gtk.HBox();
            this.hbox3.Name = "hbox3";
            this.hbox3.Spacing = 10;
            this.table2 = new Gtk.Table(5, 2, false);
            this.table2.Name = "table2";
            this.table2.RowSpacing = 10;
            this.table2.ColumnSpacing = 10;
            this.fixed1 = new Gtk.Fixed();
            this.fixed1.WidthRequest = 370;
            this.fixed1.HeightRequest = 26;
            this.fixed1.Name = "fixed1";
            this.fixed1.HasWindow = false;
            // The background image is placed first at the origin of fixed1. The entry added next
            // sits 10 pixels right and 2 down, so it appears on top of the image.
            this.image_solnoria2dName = new Gtk.Image();
            this.image_solnoria2dName.Name = "image_solnoria2dName";
            this.fixed1.Add(this.image_solnoria2dName);
            this.entry_solnoria2dName = new Gtk.Entry();
            this.entry_solnoria2dName.WidthRequest = 350;
            this.entry_solnoria2dName.HeightRequest = 22;
            this.entry_solnoria2dName.CanFocus = true;
            this.entry_solnoria2dName.Name = "entry_solnoria2dName";
            this.entry_solnoria2dName.IsEditable = true;
            this.entry_solnoria2dName.InvisibleChar = '●';
            this.fixed1.Add(this.entry_solnoria2dName);
            Gtk.Fixed.FixedChild w6 = ((Gtk.Fixed.FixedChild)(this.fixed1[this.entry_solnoria2dName]));
            w6.X = 10;
            w6.Y = 2;
            this.table2.Add(this.fixed1);
            Gtk.Table.TableChild w7 = ((Gtk.Table.TableChild)(this.table2[this.fixed1]));
            w7.LeftAttach = 1;
            w7.RightAttach = 2;
            w7.YOptions = Gtk.AttachOptions.Fill;
            // Left empty here. InitView adds the radio button group into this cell in row 2.
            this.hbox_language = new Gtk.HBox();
            this.hbox_language.Name = "hbox_language";
            this.hbox_language.Spacing = 6;
            this.table2.Add(this.hbox_language);
            Gtk.Table.TableChild w8 = ((Gtk.Table.TableChild)(this.table2[this.hbox_language]));
            w8.TopAttach = 2;
            w8.BottomAttach = 3;
            w8.LeftAttach = 1;
            w8.RightAttach = 2;
            w8.XOptions = Gtk.AttachOptions.Fill;
            w8.YOptions = Gtk.AttachOptions.Fill;
            this.hbox5 = new Gtk.HBox();
            this.hbox5.Name = "hbox5";
            this.hbox5.Spacing = 6;
            this.checkbutton_IsCodeIDE = new LauncherCheckbox();
            this.checkbutton_IsCodeIDE.Name = "checkbutton_IsCodeIDE";
            this.checkbutton_IsCodeIDE.Active = false;
            this.hbox5.Add(this.checkbutton_IsCodeIDE);
            Gtk.Box.BoxChild w9 = ((Gtk.Box.BoxChild)(this.hbox5[this.checkbutton_IsCodeIDE]));
            w9.Position = 0;
            w9.Expand = false;
            w9.Fill = false;
            this.table2.Add(this.hbox5);
            Gtk.Table.TableChild w10 = ((Gtk.Table.TableChild)(this.table2[this.hbox5]));
            w10.TopAttach = 3;
            w10.BottomAttach = 4;
            w10.LeftAttach = 1;
            w10.RightAttach = 2;
            w10.XOptions = Gtk.AttachOptions.Fill;
            w10.YOptions = Gtk.AttachOptions.Fill;
            this.hbox8 = new Gtk.HBox();
            this.hbox8.Name = "hbox8";
            this.hbox8.Spacing = 15;
            this.checkbutton_x86 = new LauncherCheckbox();
            this.checkbutton_x86.Name = "checkbutton_x86";
            this.checkbutton_x86.Active = false;
            this.hbox8.Add(this.checkbutton_x86);
            Gtk.Box.BoxChild w11 = ((Gtk.Box.BoxChild)(this.hbox8[this.checkbutton_x86]));
            w11.Position = 0;
            w11.Expand = false;
            w11.Fill = false;
            this.hbox_optimize = new Gtk.HBox();
            this.hbox_optimize.Name = "hbox_optimize";
            this.hbox_optimize.Spacing = 6;
            this.label_optimize = new Gtk.Label();
            this.label_optimize.Name = "label_optimize";
            this.label_optimize.LabelProp = Mono.Unix.Catalog.GetString("优化");
            this.hbox_optimize.Add(this.label_optimize);
            Gtk.Box.BoxChild w12 = ((Gtk.Box.BoxChild)(this.hbox_optimize[this.label_optimize]));
            w12.Position = 0;
            w12.Expand = false;
            w12.Fill = false;
            // A text combo is required because InitView fills it with AppendText.
            this.combobox_optimize = Gtk.ComboBox.NewText();
            this.combobox_optimize.Name = "combobox_optimize";
            this.hbox_optimize.Add(this.combobox_optimize);
            Gtk.Box.BoxChild w13 = ((Gtk.Box.BoxChild)(this.hbox_optimize[this.combobox_optimize]));
            w13.Position = 1;
            w13.Expand = false;
            w13.Fill = false;
            this.hbox8.Add(this.hbox_optimize);
            Gtk.Box.BoxChild w14 = ((Gtk.Box.BoxChild)(this.hbox8[this.hbox_optimize]));
            // Packing from the end pushes the optimize row to the right side of row 4, away from
            // the x86 checkbox.
            w14.PackType = Gtk.PackType.End;
            w14.Position = 1;
            this.table2.Add(this.hbox8);
            Gtk.Table.TableChild w15 = ((Gtk.Table.TableChild)(this.table2[this.hbox8]));
            w15.TopAttach = 4;
            w15.BottomAttach = 5;
            w15.LeftAttach = 1;
            w15.RightAttach = 2;
            w15.XOptions = Gtk.AttachOptions.Fill;
            w15.YOptions = Gtk.AttachOptions.Fill;
            this.hbox9 = new Gtk.HBox();
            this.hbox9.Name = "hbox9";
            this.hbox9.Spacing = 10;
            this.fixed3 = new Gtk.Fixed();
            this.fixed3.WidthRequest = 300;
            this.fixed3.HeightRequest = 26;
            this.fixed3.Name = "fixed3";
            this.fixed3.HasWindow = false;
            this.image_solnoria2dPath = new Gtk.Image();
            this.image_solnoria2dPath.Name = "image_solnoria2dPath";
            this.fixed3.Add(this.image_solnoria2dPath);
            this.entry_solnoria2dPath = new Gtk.Entry();
            // 280 pixels wide inside a 300-pixel Fixed. Init widens it to 350 when it removes the
            // browse button.
            this.entry_solnoria2dPath.WidthRequest = 280;
            this.entry_solnoria2dPath.HeightRequest = 22;
            this.entry_solnoria2dPath.CanFocus = true;
            this.entry_solnoria2dPath.Name = "entry_solnoria2dPath";
            this.entry_solnoria2dPath.IsEditable = true;
            this.entry_solnoria2dPath.InvisibleChar = '●';
            this.fixed3.Add(this.entry_solnoria2dPath);
            Gtk.Fixed.FixedChild w16 = ((Gtk.Fixed.FixedChild)(this.fixed3[this.entry_solnoria2dPath]));
            w16.X = 10;
            w16.Y = 2;
            this.hbox9.Add(this.fixed3);
            Gtk.Box.BoxChild w17 = ((Gtk.Box.BoxChild)(this.hbox9[this.fixed3]));
            w17.Position = 0;
            w17.Expand = false;
            w17.Fill = false;
            // Remains in hbox9 only when no default engine is found. Init then gives it its
            // images, font size, color and a 60 by 26 size.
            this.launcherbutton_browse = new LauncherButton();
            this.launcherbutton_browse.Name = "launcherbutton_browse";
            this.launcherbutton_browse.IsSensitive = false;
            this.launcherbutton_browse.IsSelected = false;
            this.launcherbutton_browse.SelectedIndex = 0;
            this.hbox9.Add(this.launcherbutton_browse);
            Gtk.Box.BoxChild w18 = ((Gtk.Box.BoxChild)(this.hbox9[this.launcherbutton_browse]));
            w18.Position = 1;
            w18.Expand = false;
            w18.Fill = false;
            this.table2.Add(this.hbox9);
            Gtk.Table.TableChild w19 = ((Gtk.Table.TableChild)(this.table2[this.hbox9]));
            w19.TopAttach = 1;
            w19.BottomAttach = 2;
            w19.LeftAttach = 1;
            w19.RightAttach = 2;
            w19.YOptions = Gtk.AttachOptions.Fill;
            this.label_solnoria2dName = new Gtk.Label();
            this.label_solnoria2dName.Name = "label_solnoria2dName";
            this.label_solnoria2dName.Xalign = 1F;
            // Placeholder. InitLanguage sets the localized PackageName text.
            this.label_solnoria2dName.LabelProp = Mono.Unix.Catalog.GetString("label1");
            this.table2.Add(this.label_solnoria2dName);
            Gtk.Table.TableChild w20 = ((Gtk.Table.TableChild)(this.table2[this.label_solnoria2dName]));
            w20.XOptions = Gtk.AttachOptions.Fill;
            w20.YOptions = Gtk.AttachOptions.Fill;
            this.label_projectlanguage = new Gtk.Label();
            this.label_projectlanguage.Name = "label_projectlanguage";
            this.label_projectlanguage.Xalign = 1F;
            this.label_projectlanguage.LabelProp = Mono.Unix.Catalog.GetString("项目语言");
            this.table2.Add(this.label_projectlanguage);
            Gtk.Table.TableChild w21 = ((Gtk.Table.TableChild)(this.table2[this.label_projectlanguage]));
            w21.TopAttach = 2;
            w21.BottomAttach = 3;
            w21.XOptions = Gtk.AttachOptions.Fill;
            w21.YOptions = Gtk.AttachOptions.Fill;
            this.labelcocos2dPath = new Gtk.Label();
            this.labelcocos2dPath.Name = "labelcocos2dPath";
            this.labelcocos2dPath.Xalign = 1F;
            // Placeholder. InitLanguage sets the localized SDKPath text.
            this.labelcocos2dPath.LabelProp = Mono.Unix.Catalog.GetString("label2");
            this.table2.Add(this.labelcocos2dPath);
            Gtk.Table.TableChild w22 = ((Gtk.Table.TableChild)(this.table2[this.labelcocos2dPath]));
            w22.TopAttach = 1;
            w22.BottomAttach = 2;
            w22.XOptions = Gtk.AttachOptions.Fill;
            w22.YOptions = Gtk.AttachOptions.Fill;
            this.hbox3.Add(this.table2);
            Gtk.Box.BoxChild w23 = ((Gtk.Box.BoxChild)(this.hbox3[this.table2]));
            w23.Position = 0;
            this.vbox2.Add(this.hbox3);
            Gtk.Box.BoxChild w24 = ((Gtk.Box.BoxChild)(this.vbox2[this.hbox3]));
            w24.Position = 1;
            w24.Expand = false;
            w24.Fill = false;
            this.eventbox_line2 = new Gtk.EventBox();
            this.eventbox_line2.HeightRequest = 1;
            this.eventbox_line2.Name = "eventbox_line2";
            this.vbox2.Add(this.eventbox_line2);
            Gtk.Box.BoxChild w25 = ((Gtk.Box.BoxChild)(this.vbox2[this.eventbox_line2]));
            w25.Position = 2;
            w25.Expand = false;
            w25.Fill = false;
            this.hbox1.Add(this.vbox2);
            Gtk.Box.BoxChild w26 = ((Gtk.Box.BoxChild)(this.hbox1[this.vbox2]));
            w26.Position = 1;
            this.alignment2 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment2.WidthRequest = 20;
            this.alignment2.Name = "alignment2";
            this.hbox1.Add(this.alignment2);
            Gtk.Box.BoxChild w27 = ((Gtk.Box.BoxChild)(this.hbox1[this.alignment2]));
            w27.Position = 2;
            w27.Expand = false;
            w27.Fill = false;
            this.Add(this.hbox1);
            // Every child is made visible, but the widget itself is hidden at the end. Nothing
            // appears until the containing window shows this widget.
            if ((this.Child != null))
            {
                this.Child.ShowAll();
            }
            this.Hide();
        }
        #endregion
    }
}
