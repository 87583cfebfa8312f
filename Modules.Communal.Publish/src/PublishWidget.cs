/*
 * Shows and checks the code settings for publishing a project: package name, engine folder,
 * project language, engine source use, code tool, and the CCF and x86 options. The constructor
 * builds the controls. Init then loads the last saved choices from RecentFileService, looks up the
 * engine through SolnoriaService and lets RefreshControls enable, disable and fill each option
 * from the engine's version and flags. Control events feed back into RefreshControls and
 * CheckValidity, which raises ValidityChanged. The owner calls SetPkgNameByProjectName while a
 * project name is typed and CreatePublishInfo at the end, which validates through ApplySetting,
 * saves the choices and returns a CreateParams, or null when a check fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DorreNix.Projects;
using DorreNix.Basic;
using static DorreNix.Core.Services;
using MonoDevelop.Core;
using MonoDevelop.Components;
using Modules.Communal.MultiLanguage;
using Gtk;
using Modules.Communal.ProjectSetting;
using Modules.Communal.SolnoriaAdapter;
using System.Text.RegularExpressions;
using System.IO;
using DorreNix.UserStatistics;

namespace Modules.Communal.Publish
{
    [System.ComponentModel.ToolboxItem(true)]
    public class PublishWidget : Gtk.Bin
    {
        /// <summary>
        /// Becomes the TransientFor of the folder dialog opened by OnBtnEditClicked, so that dialog
        /// stays above the window passed to the constructor.
        /// </summary>
        private Gtk.Window parentWindow = null;
        /// <summary>
        /// Set by OnPackageEntryChanged on any change of the package text, including changes made
        /// in code. While it is false, SetPkgNameByProjectName overwrites the entry with a name
        /// built from the project name.
        /// </summary>
        private bool hasUserChangedPkgName = false;    // 判断用户是否修改过PKG

        private Gtk.VBox vbox_main;
        private Gtk.HBox hbox_top;
        private Gtk.Label label_setting;
        private Gtk.VBox vbox_topSeperator;
        private Gtk.VBox vbox_topSeperatorTop;
        private Gtk.EventBox eventbox_topSeperator;
        private Gtk.VBox vbox_topSeperatorBottom;
        private Gtk.Table table_main;
        private Gtk.Entry entry_package;
        private Gtk.HBox hbox_CCF;
        private Gtk.CheckButton checkbutton_CCF;
        private Gtk.HBox hbox_language;
        private Gtk.RadioButton radiobutton_cpp;
        private Gtk.RadioButton radiobutton_lua;
        private Gtk.RadioButton radiobutton_javaScript;
        private Gtk.HBox hbox_projectName;
        private Gtk.HBox hbox_tool;
        private Gtk.CheckButton checkbutton_useCodeIDE;
        private Gtk.HBox hbox_reference;
        private Gtk.CheckButton checkbutton_useSource;
        private Gtk.HBox hbox_version;
        private Gtk.Entry entry_solnoriaPath;
        private Gtk.Button button_browseSolnoria;
        private Gtk.HBox hbox_x86;
        private Gtk.CheckButton checkbutton_x86;
        private Gtk.Alignment alignment_optimize;
        private Gtk.Label label_optimize;
        private Gtk.ComboBox combobox_optimize;
        private Gtk.Label label_addition;
        private Gtk.Label label_environment;
        private Gtk.Label label_packageName;
        private Gtk.Label label_projectLanguage;
        private Gtk.Label label_tool;
        private Gtk.Label label_version;
        private Gtk.EventBox eventbox_bottom;

        /// <summary>
        /// These values are first loaded from RecentFileService in InitSolnoria2dx and are
        /// overwritten from the controls by ApplySetting. The radio and combo handlers also update
        /// ProjectLanguage and CompilerType. CreatePublishInfo reads them only after ApplySetting
        /// has succeeded.
        /// </summary>
        public string PackageName { get; private set; }
        public SolnoriaInfo EngineInfo { get; private set; }
        public EnumProjectLanguage ProjectLanguage { get; private set; }
        public bool IsSource { get; private set; }
        public bool IsCodeIDE { get; private set; }
        public bool IsCCF { get; private set; }
        public bool IsX86 { get; private set; }
        public ECompilerType CompilerType { get; private set; }
        /// <summary>
        /// Computed only by CheckValidity, which tests for non-blank package text and a non-empty
        /// engine path. It is a lighter test than ApplySetting, so true here does not mean
        /// CreatePublishInfo will succeed.
        /// </summary>
        public bool IsValid { get; private set; }
        /// <summary>
        /// Raised at the end of every CheckValidity call, whether or not IsValid changed, so
        /// subscribers read IsValid themselves.
        /// </summary>
        public event EventHandler<EventArgs> ValidityChanged;
        /// <summary>
        /// Raised when Enter, keypad Enter or Return is released in the package entry or the engine
        /// path entry. The sender is this widget and the argument is the key event.
        /// </summary>
        public event EventHandler<EventArgs> EnterReleased;

        public PublishWidget(Gtk.Window parentWnd)
        {
            // Build must run first because it creates every control that Init and the following
            // lines use, and it hooks the radio, x86, combo and browse handlers.
            this.Build();
            this.parentWindow = parentWnd;
            this.Init();
            // Both rows are taken out of the table and only the x86 row is put back, so the CCF
            // option is not shown.
            this.table_main.Remove(this.hbox_CCF);
            this.table_main.Remove(this.hbox_x86);
            // Table.Attach takes left, right, top and bottom, so 1, 2, 5, 6 puts the x86 row in
            // column 1, row 5, the row the CCF row used, and no empty row is left.
            this.table_main.Attach(this.hbox_x86, 1, 2, 5, 6);
            // Unchecking after Init undoes any saved CCF choice that RefreshControls copied into
            // the box. ApplySetting then gives IsCCF false whichever way the sensitivity test
            // goes.
            this.checkbutton_CCF.Active = false;        // 暂时隐藏CCF选项
        }

        /// <summary>
        /// The order matters. Events are hooked only after InitControlStatus sets the entry text,
        /// so that setting does not count as a user edit. InitSolnoria2dx must load the saved values
        /// before RefreshControls(true) copies them into the controls. CheckValidity runs last so
        /// IsValid reflects the final state.
        /// </summary>
        void Init()
        {
            // The flag is reset before any handler is hooked, so only text set after InitEvent
            // counts as a user change. IsValid stays false until CheckValidity runs at the end.
            IsValid = false;
            this.hasUserChangedPkgName = false;
            this.InitStyle();
            this.InitControlStatus();
            this.SetMultiLanguage();
            this.InitEvent();
            this.InitSolnoria2dx();      // 默认为最新版本的Cocos2dx
            this.RefreshControls(true);  // 刷新界面
            this.CheckValidity();
        }

        void InitStyle()
        {
            // Build sets only the position of the separator line. Here it stops growing, so its
            // 1-pixel height request holds.
            var lineChild = (VBox.BoxChild)this.vbox_topSeperator[this.eventbox_topSeperator];
            lineChild.Expand = false;
            lineChild.Fill = false;

            // Both 1-pixel event boxes are painted with the line color, which makes them
            // horizontal rules above and below the table.
            eventbox_topSeperator.ModifyBg(StateType.Normal, Gtk.WindowStyle.WindowLineColor);
            eventbox_bottom.ModifyBg(StateType.Normal, Gtk.WindowStyle.WindowLineColor);
        }

        void InitControlStatus()
        {
            // These are the defaults that remain when no saved engine is found: C++, engine source
            // on, and code tool, CCF and x86 off.
            this.radiobutton_cpp.Active = true;
            this.checkbutton_useSource.Active = true;
            this.checkbutton_useCodeIDE.Active = false;
            this.checkbutton_CCF.Active = false;
            this.checkbutton_x86.Active = false;
            // The order of these two entries defines the combo indices. ApplySetting maps index 0
            // to Original and 1 to Gcc, and OnComboBoxCompilerChanged matches the same two texts.
            this.combobox_optimize.AppendText(LanguageInfo.Dialog_New_X86Null);
            this.combobox_optimize.AppendText(LanguageInfo.Dialog_New_X86GCC);
            // Selecting index 0 fires OnComboBoxCompilerChanged, which was hooked in Build, and
            // that sets CompilerType to Original.
            this.combobox_optimize.Active = 0;
            // All option rows start disabled, and RefreshControls enables them once an engine is
            // known.
            this.hbox_reference.Sensitive = false;
            this.hbox_tool.Sensitive = false;
            this.hbox_language.Sensitive = false;
            this.hbox_CCF.Sensitive = false;
            this.hbox_x86.Sensitive = false;
            // ApplySetting tests the check box's own Sensitive flag for IsCCF, and that flag is
            // set here. RefreshControls changes only the row's flag.
            this.checkbutton_CCF.Sensitive = true;        // 对于跨平台项目，此选项永远可选
        }

        #region 多语言支持

        void SetMultiLanguage()
        {
            // Overwrites the default texts set in Build with strings from LanguageInfo. It changes
            // only labels and a tooltip, so no handler state is touched.
            this.label_packageName.Text = LanguageInfo.Dialog_New_PackageName;
            this.label_version.Text = LanguageInfo.Dialog_New_EnginePath;
            this.label_projectLanguage.Text = LanguageInfo.Dialog_Publish_Language;
            this.label_environment.Text = LanguageInfo.Dialog_New_Environment;
            this.label_tool.Text = LanguageInfo.Dialog_New_CodeTool;
            this.label_addition.Text = LanguageInfo.Dialog_New_Addition;
            this.label_optimize.Text = LanguageInfo.Dialog_New_Optimize;
            this.button_browseSolnoria.Label = LanguageInfo.Dialog_ButtonBrowse;
            this.label_setting.LabelProp = LanguageInfo.Dialog_New_CodeSetting;
            this.checkbutton_useCodeIDE.Label = LanguageInfo.Dialog_New_UseCodeIDE;
            this.checkbutton_useSource.Label = LanguageInfo.Dialog_New_UseSourceCode;
            this.entry_package.TooltipText = LanguageInfo.MessageBox173_PkgRestrain;
        }

        #endregion 多语言支持

        void InitEvent()
        {
            // The entry handlers are hooked only here, after InitControlStatus. The Changed
            // handler therefore sees only later changes to the package text, while the radio, x86,
            // combo and browse handlers were already live from Build.
            entry_package.Changed += new EventHandler(this.OnPackageEntryChanged);
            // Mirrors the last block of RefreshControls: unchecking disables the x86 row and
            // resets x86 and the compiler choice.
            checkbutton_useSource.Toggled += new EventHandler(OnCheckBoxUseSourceToggled);
            // Both entries share one handler, which turns Enter into EnterReleased.
            entry_package.KeyReleaseEvent += this.OnEntryKeyReleased;
            entry_solnoriaPath.KeyReleaseEvent += this.OnEntryKeyReleased;
        }

        /// <summary>
        /// The saved language and option values are applied only when the saved path still gives a
        /// SolnoriaInfo. Otherwise EngineInfo stays null and the properties keep their defaults.
        /// </summary>
        void InitSolnoria2dx()
        {
            // The saved package name is used even when the engine lookup below fails. An empty
            // saved name leaves the default text from Build in the entry.
            this.PackageName = RecentFileService.NewPackageName;
            // Shown once the change handler is hooked, so a saved name counts as chosen and the
            // project name no longer replaces it.
            if (!string.IsNullOrEmpty(this.PackageName))
            {
                entry_package.Text = this.PackageName;
            }
            string lastPath = RecentFileService.NewSolnoriaPath;

            var solnoriaInfo = SolnoriaService.Instance.GetSolnoriaInfo(lastPath, true);

            if (solnoriaInfo != null)
            {
                this.EngineInfo = solnoriaInfo;
                // The entry shows RootPath from the lookup rather than the saved string. It has no
                // Changed handler, so setting it runs no validity check, and Init's final
                // CheckValidity covers it.
                this.entry_solnoriaPath.Text = solnoriaInfo.RootPath;

                // These lines only fill the properties. RefreshControls(true), which Init calls
                // next, copies them into the controls where the engine allows.
                this.ProjectLanguage = RecentFileService.NewLanguage;
                this.IsSource = RecentFileService.NewUseSource;
                this.IsCodeIDE = RecentFileService.NewUseCodeIDE;
                this.IsCCF = RecentFileService.NewUseCCF;
                this.IsX86 = RecentFileService.NewUseX86;
                this.CompilerType = RecentFileService.NewCompilerType;
            }
        }

        public CreateParams CreatePublishInfo(string directory, string projectName)
        {
            // ApplySetting has already shown a warning on failure, and nothing is written to
            // RecentFileService in that case.
            if (!this.ApplySetting())
            {
                return null;
            }

            // ApplySetting returned true, so EngineInfo is not null here and every property holds
            // the value read from the controls. The choices are saved before the CreateParams is
            // built, so a new widget starts from them through InitSolnoria2dx.
            RecentFileService.NewPackageName = PackageName;
            RecentFileService.NewSolnoriaPath = EngineInfo.RootPath;
            RecentFileService.NewLanguage = ProjectLanguage;
            RecentFileService.NewUseSource = IsSource;
            RecentFileService.NewUseCodeIDE = IsCodeIDE;
            RecentFileService.NewUseCCF = IsCCF;
            RecentFileService.NewUseX86 = IsX86;
            RecentFileService.NewCompilerType = CompilerType;
            RecentFileService.SaveRecord();

            return new CreateParams(projectName, directory, true, PackageName, EngineInfo, ProjectLanguage)
            {
                UseSource = IsSource,
                UseCodeIDE = IsCodeIDE,
                UseCCF = IsCCF,
                UseX86 = IsX86,
                X86Type = CompilerType
            };
        }

        /// <summary>
        /// Keeps the package name in step with the project name until the user edits the package
        /// field. A null or empty name gives "org.solnoria.", and "Game1" gives "org.solnoria.Game1".
        /// </summary>
        public void SetPkgNameByProjectName(string projectName)
        {
            if (!hasUserChangedPkgName)
            {
                if (string.IsNullOrEmpty(projectName))
                {
                    projectName = string.Empty;
                }
                // Setting Text fires OnPackageEntryChanged, which sets hasUserChangedPkgName to
                // true and runs CheckValidity.
                entry_package.Text = "org.solnoria." + projectName;
                // Clears the flag again after that handler ran, so a name filled in here still
                // counts as automatic and the next project name replaces it.
                this.hasUserChangedPkgName = false;
            }
        }

        bool ApplySetting()
        {
            // The checks run in a fixed order and stop at the first failure with a warning: blank
            // text, then characters other than ASCII letters, digits and dots, then a first
            // character that is not a letter, then a trailing dot, then fewer than three parts.
            // For example, "org.solnoria.my-game" fails the character check because of the hyphen.
            string pkg = entry_package.Text;
            if (string.IsNullOrWhiteSpace(pkg))
            {
                Gtk.MessageBox.Show(LanguageInfo.MessageBox174_SetPackage, Gtk.MessageBoxImage.Warning);
                // Focus returns to the entry on every package failure except the first-letter
                // check below.
                entry_package.HasFocus = true;
                return false;
            }
            else if (!Regex.IsMatch(pkg, "^[A-Za-z0-9.]+$"))
            {
                Gtk.MessageBox.Show(LanguageInfo.MessageBox220_PkgNameRestriction, Gtk.MessageBoxImage.Warning);
                entry_package.HasFocus = true;
                return false;
            }
            else
            {
                // Reached only for a non-empty string, so pkg[0] exists. The name must start with
                // a letter, so "1org.solnoria.a" is rejected.
                string firstCharOfPkg = pkg[0].ToString();
                if (!Regex.IsMatch(firstCharOfPkg, "^[A-Za-z]+$"))
                {
                    Gtk.MessageBox.Show(LanguageInfo.MessageBox222_Solnoria2dNameDetection4, Gtk.MessageBoxImage.Warning);
                    return false;
                }
            }

            // "org.solnoria." passes the earlier checks and is rejected here. Splitting it would
            // give three parts with an empty last one, so the part count alone would not catch it.
            if (pkg.EndsWith("."))
            {
                Gtk.MessageBox.Show(LanguageInfo.MessageBox219_Solnoria2dNameDetection1, Gtk.MessageBoxImage.Warning);
                entry_package.HasFocus = true;
                return false;
            }

            // Three or more dot-separated parts are required: "org.solnoria" gives 2 parts and is
            // rejected, while "org.solnoria.game" gives 3 parts and passes.
            string[] pkgParts = pkg.Split('.');
            if (pkgParts.Length <= 2)
            {
                Gtk.MessageBox.Show(LanguageInfo.MessageBox221_Solnoria2dNameDetection3, Gtk.MessageBoxImage.Warning);
                entry_package.HasFocus = true;
                return false;
            }

            // Stored before the engine and language checks, so PackageName holds the entered text
            // even when a later step returns false.
            PackageName = pkg;

            // An engine is required. Without EngineInfo the option rows are disabled, and
            // CreatePublishInfo reads EngineInfo.RootPath.
            if (this.EngineInfo == null)
            {
                Gtk.MessageBox.Show(LanguageInfo.MessageBox176_PlsSlctSolnoria, Gtk.MessageBoxImage.Warning);
                return false;
            }
            // The active radio decides ProjectLanguage. A selected radio that this engine disabled
            // is refused with a message instead of being used.
            if (this.radiobutton_cpp.Active)
            {
                if (!this.radiobutton_cpp.Sensitive)
                {
                    Gtk.MessageBox.Show(LanguageInfo.MessageBox177_PlsSlctRightLanguage, Gtk.MessageBoxImage.Warning);
                    return false;
                }
                ProjectLanguage = EnumProjectLanguage.CPP;
            }
            else if (this.radiobutton_lua.Active)
            {
                if (!this.radiobutton_lua.Sensitive)
                {
                    Gtk.MessageBox.Show(LanguageInfo.MessageBox177_PlsSlctRightLanguage, Gtk.MessageBoxImage.Warning);
                    return false;
                }
                ProjectLanguage = EnumProjectLanguage.Lua;
            }
            else if (this.radiobutton_javaScript.Active)
            {
                if (!this.radiobutton_javaScript.Sensitive)
                {
                    Gtk.MessageBox.Show(LanguageInfo.MessageBox177_PlsSlctRightLanguage, Gtk.MessageBoxImage.Warning);
                    return false;
                }
                ProjectLanguage = EnumProjectLanguage.JavaScript;
            }

            // Each option is read from its control only while that control's own Sensitive flag is
            // set. Otherwise a fixed value is used: source true, code tool false, x86 false,
            // compiler Original and CCF false.
            if (this.checkbutton_useSource.Sensitive)
            {
                IsSource = this.checkbutton_useSource.Active;
            }
            else
            {
                IsSource = true;
            }

            if (this.checkbutton_useCodeIDE.Sensitive)
            {
                IsCodeIDE = this.checkbutton_useCodeIDE.Active;
            }
            else
            {
                IsCodeIDE = false;
            }

            if (this.checkbutton_x86.Sensitive)
            {
                IsX86 = this.checkbutton_x86.Active;
            }
            else
            {
                IsX86 = false;
            }

            if (this.combobox_optimize.Sensitive)
            {
                // Active indexes the entries appended in InitControlStatus. An index without a
                // case, such as -1 when nothing is selected, leaves CompilerType as it was.
                switch (this.combobox_optimize.Active)
                {
                    case 0:
                        CompilerType = ECompilerType.Original;
                        break;
                    case 1:
                        CompilerType = ECompilerType.Gcc;
                        break;
                    case 2:
                        CompilerType = ECompilerType.Gco;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                CompilerType = ECompilerType.Original;
            }

            if (this.checkbutton_CCF.Sensitive)
            {
                IsCCF = this.checkbutton_CCF.Active;
            }
            else
            {
                IsCCF = false;
            }

            // The CCF agreement is asked once per solution. It is read from, and stored as, the
            // boolean user property publishHasAgreedCCFTreaty of the currently selected solution.
            if (this.IsCCF)
            {
                bool hasAgreedCCFTreaty = false;
                var curSolution = ProjectOperations.CurrentSelectedSolution;
                PropertyBag solutionPropertyBag = null;
                // With no selected solution there is nowhere to read or store the agreement, so
                // the dialog appears on each apply with CCF on and the answer is not kept.
                if (curSolution != null)
                {
                    solutionPropertyBag = curSolution.UserProperties;
                    hasAgreedCCFTreaty = solutionPropertyBag.GetValue<bool>("publishHasAgreedCCFTreaty", false);
                }

                if (!hasAgreedCCFTreaty)
                {
                    PublishTreatyDialog dialog = new PublishTreatyDialog();
                    dialog.Run();
                    dialog.Destroy();

                    if (dialog.IsOK)
                    {
                        if (solutionPropertyBag != null)
                        {
                            solutionPropertyBag.SetValue<bool>("publishHasAgreedCCFTreaty", true);
                        }
                    }
                    else
                    {
                        // Declining unchecks CCF and fails the whole apply, so CreatePublishInfo
                        // returns null and nothing is saved.
                        this.checkbutton_CCF.Active = false;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 根据引擎版本刷新界面
        /// </summary>
        void RefreshControls(bool needSetValue = false)
        {
            // needSetValue true, used once by Init, copies the saved properties into the controls.
            // False, as from the radio and browse handlers, only enforces what the engine allows
            // and keeps the current control states. With no engine every option row is disabled,
            // but the controls inside keep their values.
            if (this.EngineInfo == null)
            {
                this.hbox_reference.Sensitive = false;
                this.hbox_tool.Sensitive = false;
                this.hbox_language.Sensitive = false;
                this.hbox_CCF.Sensitive = false;
                this.hbox_x86.Sensitive = false;
            }
            else
            {
                this.hbox_language.Sensitive = true;
                // Each radio is enabled from the engine's EnableCpp, EnableLua and EnableJs flags.
                this.radiobutton_cpp.Sensitive = EngineInfo.EnableCpp;
                this.radiobutton_lua.Sensitive = EngineInfo.EnableLua;
                this.radiobutton_javaScript.Sensitive = EngineInfo.EnableJs;
                // Taken before the fallbacks below can change ProjectLanguage, so the needSetValue
                // step can still restore the language loaded from RecentFileService.
                EnumProjectLanguage savedLanguage = ProjectLanguage;

                // A selected radio that the engine disables is moved: JavaScript falls back to
                // C++, and C++ or Lua fall back to JavaScript. Setting Active fires the Toggled
                // handlers hooked in Build, and these set ProjectLanguage and call RefreshControls
                // again without needSetValue before this call goes on.
                if (!radiobutton_javaScript.Sensitive && this.radiobutton_javaScript.Active)
                {
                    this.radiobutton_cpp.Active = true;
                    this.ProjectLanguage = EnumProjectLanguage.CPP;
                }

                if (!radiobutton_cpp.Sensitive && this.radiobutton_cpp.Active)
                {
                    this.radiobutton_javaScript.Active = true;
                    this.ProjectLanguage = EnumProjectLanguage.JavaScript;
                }

                if ((!radiobutton_lua.Sensitive && this.radiobutton_lua.Active))
                {
                    this.radiobutton_javaScript.Active = true;
                    this.ProjectLanguage = EnumProjectLanguage.JavaScript;
                }

                if (needSetValue)
                {
                    // Restores the saved language only where this engine enables it. For example,
                    // a saved Lua with EnableLua true selects the Lua radio, while a saved Lua on
                    // an engine without Lua keeps the selection made above.
                    switch (savedLanguage)
                    {
                        case EnumProjectLanguage.Lua:
                            if (this.radiobutton_lua.Sensitive)
                            {
                                this.radiobutton_lua.Active = true;
                            }
                            break;
                        case EnumProjectLanguage.CPP:
                            if (this.radiobutton_cpp.Sensitive)
                            {
                                this.radiobutton_cpp.Active = true;
                            }
                            break;
                        case EnumProjectLanguage.JavaScript:
                            if (this.radiobutton_javaScript.Sensitive)
                            {
                                this.radiobutton_javaScript.Active = true;
                            }
                            break;
                        default:
                            break;
                    }
                }

                // MainVersion drives the next blocks. Values other than 2 and 3 match neither
                // branch of the source block, so the reference row keeps its previous Sensitive
                // state.
                int mainVersion = EngineInfo.MainVersion;
                if (mainVersion == 2)
                {
                    // Version 2 engines always use engine source: the row is disabled and the box
                    // is forced on, which fires OnCheckBoxUseSourceToggled when the state changes.
                    this.hbox_reference.Sensitive = false;
                    this.checkbutton_useSource.Active = true;
                }
                else if (mainVersion == 3)
                {
                    // Version 3 lets the user choose. The saved IsSource is copied in only on the
                    // Init pass, and otherwise the current check state is kept.
                    this.hbox_reference.Sensitive = true;
                    if (needSetValue)
                    {
                        this.checkbutton_useSource.Active = this.IsSource;
                    }
                }

                // For the code tool row, version 2 and C++ give disabled and off. Lua or
                // JavaScript on an engine whose IsDefault is true give disabled but forced on. Any
                // other case enables the row and, on the Init pass, copies in the saved IsCodeIDE.
                if (mainVersion == 2)
                {
                    this.hbox_tool.Sensitive = false;
                    this.checkbutton_useCodeIDE.Active = false;
                }
                else if (this.radiobutton_javaScript.Active || this.radiobutton_lua.Active)
                {
                    if (EngineInfo.IsDefault)
                    {
                        this.hbox_tool.Sensitive = false;
                        this.checkbutton_useCodeIDE.Active = true;
                    }
                    else
                    {
                        this.hbox_tool.Sensitive = true;
                        if (needSetValue)
                        {
                            this.checkbutton_useCodeIDE.Active = this.IsCodeIDE;
                        }
                    }
                }
                else
                {
                    this.hbox_tool.Sensitive = false;
                    this.checkbutton_useCodeIDE.Active = false;
                }


                // CCF is offered only for a version 3 C++ project whose VersionText is exactly
                // "solnoria2d-x 3.2". In every other case it is disabled and unchecked.
                if (mainVersion == 3 && this.radiobutton_cpp.Active && this.EngineInfo.VersionText.Equals("solnoria2d-x 3.2"))
                {
                    this.hbox_CCF.Sensitive = true;
                    if (needSetValue)
                    {
                        this.checkbutton_CCF.Active = IsCCF;
                    }
                }
                else
                {
                    this.hbox_CCF.Sensitive = false;
                    this.checkbutton_CCF.Active = false;
                }

                // The x86 row depends on the final source check state set above. Without engine
                // source, x86 is off and the compiler combo returns to index 0; with it, the combo
                // is enabled only while x86 is checked.
                if (!this.checkbutton_useSource.Active)
                {
                    this.hbox_x86.Sensitive = false;
                    this.checkbutton_x86.Active = false;
                    this.combobox_optimize.Active = 0;
                }
                else
                {
                    this.hbox_x86.Sensitive = true;
                    if (needSetValue)
                    {
                        this.checkbutton_x86.Active = IsX86;
                    }
                    if (!this.checkbutton_x86.Active)
                    {
                        this.combobox_optimize.Sensitive = false;
                    }
                    else
                    {
                        this.combobox_optimize.Sensitive = true;
                        if (needSetValue)
                        {
                            // Maps the saved CompilerType to a combo index, the reverse of the
                            // switch in ApplySetting. Setting Active fires
                            // OnComboBoxCompilerChanged, which sets CompilerType again from the
                            // entry's text.
                            switch (this.CompilerType)
                            {
                                case ECompilerType.Original:
                                    this.combobox_optimize.Active = 0;
                                    break;
                                case ECompilerType.Gcc:
                                    this.combobox_optimize.Active = 1;
                                    break;
                                case ECompilerType.Gco:
                                    this.combobox_optimize.Active = 2;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        void CheckValidity()
        {
            // IsValid starts as true and is cleared on each failed check, so both conditions must
            // hold. The path entry is not editable and is filled only after a successful engine
            // lookup, so a non-empty path means an engine was found.
            this.IsValid = true;

            if (string.IsNullOrEmpty(this.entry_package.Text) ||
                string.IsNullOrWhiteSpace(this.entry_package.Text))
            {
                this.IsValid = false;
            }

            if (string.IsNullOrEmpty(this.entry_solnoriaPath.Text))
            {
                this.IsValid = false;
            }

            if (this.ValidityChanged != null)
            {
                this.ValidityChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 当包名被用户修改后，不再随着新建时的项目名称的输入而刷新
        /// </summary>
        void OnPackageEntryChanged(object sender, EventArgs e)
        {
            // Fires for text set by code as well as by typing, which is why
            // SetPkgNameByProjectName clears the flag after its own change.
            this.hasUserChangedPkgName = true;
            this.CheckValidity();
        }

        protected void OnRadioCppToggled(object sender, EventArgs e)
        {
            // Each radio handler records its language and refreshes without needSetValue. The
            // options then follow the engine's rules for the new language, but saved values are
            // not reapplied.
            ProjectLanguage = EnumProjectLanguage.CPP;
            this.RefreshControls();
        }

        protected void OnRadioJSToggled(object sender, EventArgs e)
        {
            ProjectLanguage = EnumProjectLanguage.JavaScript;
            RefreshControls();
        }

        protected void OnRadioLuaToggled(object sender, EventArgs e)
        {
            ProjectLanguage = EnumProjectLanguage.Lua;
            RefreshControls();
        }

        protected void OnBtnEditClicked(object sender, EventArgs e)
        {
            // The browse starts from the current engine path when that folder exists. Otherwise
            // Windows starts in the parent directory of Option.UserCustomerConfigFolder and Mac in
            // the Personal special folder, while other platforms keep the text as it is.
            string currentLocation = entry_solnoriaPath.Text;
            if (!Directory.Exists(currentLocation))
            {
                if (Platform.IsWindows)
                {
                    currentLocation = System.IO.Path.GetDirectoryName(Option.UserCustomerConfigFolder);
                }
                else if (Platform.IsMac)
                {
                    currentLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            string projectPath = string.Empty;

            // Option.IsXP selects a different browse dialog. Either dialog leaves projectPath
            // empty when nothing is picked, and that skips the engine lookup.
            if (Option.IsXP)
            {
                string folder = FileChooserDialogModel.GetBrowseDialogPath(
                    LanguageInfo.Dialog_ProjectPath,
                    false,
                    currentLocation,
                    false).Folder;
                if (!string.IsNullOrEmpty(folder))
                {
                    projectPath = folder;
                }
            }
            else
            {
                SelectFolderDialog dialog = new SelectFolderDialog();
                dialog.TransientFor = this.parentWindow;
                dialog.Action = FileChooserAction.SelectFolder;
                dialog.SelectMultiple = false;
                dialog.CurrentFolder = currentLocation;
                if (dialog.Run())
                {
                    projectPath = dialog.SelectedFile;
                }
            }

            if (!string.IsNullOrEmpty(projectPath))
            {
                // The chosen folder must be an engine root that SolnoriaService recognizes. On
                // null only a warning appears and the previous EngineInfo stays.
                var engineInfo = SolnoriaService.Instance.GetSolnoriaInfo(projectPath, false);
                if (engineInfo == null)
                {
                    Gtk.MessageBox.Show(LanguageInfo.MessageBox178_SolnoriaPathInvalid, Gtk.MessageBoxImage.Warning);
                }
                else
                {
                    // Version 3 engines that are not the default one must sit on a path made only
                    // of ASCII letters, digits and \ / : * ( ) , . _ - characters. A space
                    // anywhere, as in C:\My Engines\x, fails. On failure the method returns before
                    // changing EngineInfo or running CheckValidity.
                    if (engineInfo.MainVersion == 3 && !engineInfo.IsDefault)
                    {
                        if (!Regex.IsMatch(projectPath, @"^[\\*\\\\/:A-Za-z0-9(),._-]+$"))
                        {
                            Gtk.MessageBox.Show(LanguageInfo.MessageBox211_Solnoria3CodePathLimit, Gtk.MessageBoxImage.Warning);
                            return;
                        }
                    }
                    // The entry shows RootPath from the lookup, which can differ from the picked
                    // folder. RefreshControls() then reapplies the engine's limits to the current
                    // selections without restoring saved values.
                    this.EngineInfo = engineInfo;
                    this.entry_solnoriaPath.Text = this.EngineInfo.RootPath;

                    this.RefreshControls();
                }
            }
            // Also runs after a cancel or an unrecognized folder, so ValidityChanged is raised on
            // every browse except the path-character rejection.
            this.CheckValidity();
        }

        protected void OnCheckBoxUseSourceToggled(object sender, EventArgs e)
        {
            // Resetting the combo to index 0 fires OnComboBoxCompilerChanged when it was on
            // another entry, and that sets CompilerType back to Original.
            if (this.checkbutton_useSource.Active)
            {
                this.hbox_x86.Sensitive = true;
            }
            else
            {
                this.hbox_x86.Sensitive = false;
                this.checkbutton_x86.Active = false;
                this.combobox_optimize.Active = 0;
            }
        }

        protected void OnCheckBoxX86Toggled(object sender, EventArgs e)
        {
            // Only the combo's Sensitive flag changes here, because the x86 row itself is handled
            // by RefreshControls and the source toggle. Unchecking also returns the combo to index
            // 0.
            if (this.checkbutton_x86.Active)
            {
                this.combobox_optimize.Sensitive = true;
            }
            else
            {
                this.combobox_optimize.Sensitive = false;
                this.combobox_optimize.Active = 0;
            }
        }

        protected void OnComboBoxCompilerChanged(object sender, EventArgs e)
        {
            // The choice is mapped by comparing the shown text with the two strings appended in
            // InitControlStatus. Any other text leaves CompilerType unchanged.
            if (this.combobox_optimize.ActiveText.Equals(LanguageInfo.Dialog_New_X86Null))
            {
                this.CompilerType = ECompilerType.Original;
            }
            else if (this.combobox_optimize.ActiveText.Equals(LanguageInfo.Dialog_New_X86GCC))
            {
                this.CompilerType = ECompilerType.Gcc;
            }
        }

        void OnEntryKeyReleased(object o, KeyReleaseEventArgs args)
        {
            // Reacts on key release, not key press. Any key other than these three is ignored.
            var keyValue = args.Event.Key;
            if (keyValue == Gdk.Key.ISO_Enter || keyValue == Gdk.Key.KP_Enter || keyValue == Gdk.Key.Return)
            {
                if (EnterReleased != null)
                {
                    EnterReleased(this, args);
                }
            }
        }

        protected virtual void Build()
        {
            // Creates all controls with default texts that SetMultiLanguage later replaces. At the
            // end it hooks the x86, compiler combo, browse and language radio handlers, so the
            // changes that Init makes already reach them.
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.Name = "Modules.Communal.Publish.PublishWidget";

            this.vbox_main = new Gtk.VBox();
            this.vbox_main.Name = "vbox_main";
            this.vbox_main.Spacing = 6;

            this.hbox_top = new Gtk.HBox();
            this.hbox_top.Name = "hbox_top";
            this.hbox_top.Spacing = 6;

            this.label_setting = new Gtk.Label();
            this.label_setting.Name = "label_setting";
            this.label_setting.LabelProp = Mono.Unix.Catalog.GetString("代码项目设置");
            this.hbox_top.Add(this.label_setting);
            var labelSettingChild = (Gtk.Box.BoxChild)this.hbox_top[this.label_setting];
            labelSettingChild.Position = 0;
            labelSettingChild.Expand = false;
            labelSettingChild.Fill = false;

            this.vbox_topSeperator = new Gtk.VBox();
            this.vbox_topSeperator.Name = "vbox_topSeperator";
            this.vbox_topSeperator.Spacing = 6;

            this.vbox_topSeperatorTop = new Gtk.VBox();
            this.vbox_topSeperatorTop.Name = "vbox_topSeperatorTop";
            this.vbox_topSeperatorTop.Spacing = 6;
            this.vbox_topSeperator.Add(this.vbox_topSeperatorTop);
            var seperatorTopChild = (Gtk.Box.BoxChild)this.vbox_topSeperator[this.vbox_topSeperatorTop];
            seperatorTopChild.Position = 0;

            this.eventbox_topSeperator = new Gtk.EventBox();
            this.eventbox_topSeperator.HeightRequest = 1;
            this.eventbox_topSeperator.Name = "eventbox_topSeperator";
            this.vbox_topSeperator.Add(this.eventbox_topSeperator);
            var seperatorLineChild = (Gtk.Box.BoxChild)this.vbox_topSeperator[this.eventbox_topSeperator];
            seperatorLineChild.Position = 1;

            this.vbox_topSeperatorBottom = new Gtk.VBox();
            this.vbox_topSeperatorBottom.Name = "vbox_topSeperatorBottom";
            this.vbox_topSeperatorBottom.Spacing = 6;
            this.vbox_topSeperator.Add(this.vbox_topSeperatorBottom);
            var seperatorBottomChild = (Gtk.Box.BoxChild)this.vbox_topSeperator[this.vbox_topSeperatorBottom];
            seperatorBottomChild.Position = 2;

            this.hbox_top.Add(this.vbox_topSeperator);
            var topSeperatorChild = (Gtk.Box.BoxChild)this.hbox_top[this.vbox_topSeperator];
            topSeperatorChild.Position = 1;

            this.vbox_main.Add(this.hbox_top);
            var topChild = (Gtk.Box.BoxChild)this.vbox_main[this.hbox_top];
            topChild.Position = 0;
            topChild.Expand = false;
            topChild.Fill = false;

            // Column 0 holds the labels and column 1 the controls. By TopAttach the rows are 0
            // package name, 1 engine path, 2 language, 3 engine source, 4 code tool, 5 CCF and 6
            // x86. Children with no TopAttach set go to row 0.
            this.table_main = new Gtk.Table(7, 2, false);
            this.table_main.Name = "table_main";
            this.table_main.RowSpacing = 6;
            this.table_main.ColumnSpacing = 25;

            this.entry_package = new Gtk.Entry();
            this.entry_package.HeightRequest = 26;
            this.entry_package.CanFocus = true;
            this.entry_package.Name = "entry_package";
            // This text stays until InitSolnoria2dx or SetPkgNameByProjectName replaces it. It is
            // set before the Changed handler exists, so it does not mark the name as user-edited.
            this.entry_package.Text = Mono.Unix.Catalog.GetString("org.solnoria.ProjectName");
            this.entry_package.IsEditable = true;
            this.entry_package.InvisibleChar = '●';
            this.table_main.Add(this.entry_package);
            var packageChild = (Gtk.Table.TableChild)this.table_main[this.entry_package];
            packageChild.LeftAttach = 1;
            packageChild.RightAttach = 2;
            packageChild.XOptions = Gtk.AttachOptions.Fill;
            packageChild.YOptions = Gtk.AttachOptions.Fill;

            this.hbox_CCF = new Gtk.HBox();
            this.hbox_CCF.Name = "hbox_CCF";
            this.hbox_CCF.Spacing = 12;

            this.checkbutton_CCF = new Gtk.CheckButton();
            // The CCF box starts insensitive here, InitControlStatus enables it, and the
            // constructor later removes its row from the table.
            this.checkbutton_CCF.Sensitive = false;
            this.checkbutton_CCF.CanFocus = true;
            this.checkbutton_CCF.Name = "checkbutton_CCF";
            this.checkbutton_CCF.Label = Mono.Unix.Catalog.GetString("INTEL® COMMON CONNECTIVITY FRAMEWORK\u200B");
            this.checkbutton_CCF.DrawIndicator = true;
            this.checkbutton_CCF.UseUnderline = true;
            this.hbox_CCF.Add(this.checkbutton_CCF);
            var ccfButtonChild = (Gtk.Box.BoxChild)this.hbox_CCF[this.checkbutton_CCF];
            ccfButtonChild.Position = 0;
            ccfButtonChild.Expand = false;

            this.table_main.Add(this.hbox_CCF);
            var ccfChild = (Gtk.Table.TableChild)this.table_main[this.hbox_CCF];
            ccfChild.TopAttach = 5;
            ccfChild.BottomAttach = 6;
            ccfChild.LeftAttach = 1;
            ccfChild.RightAttach = 2;
            ccfChild.XOptions = Gtk.AttachOptions.Fill;
            ccfChild.YOptions = Gtk.AttachOptions.Fill;

            this.hbox_language = new Gtk.HBox();
            this.hbox_language.HeightRequest = 26;
            this.hbox_language.Name = "hbox_language";
            this.hbox_language.Spacing = 30;

            this.radiobutton_cpp = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("C++"));
            this.radiobutton_cpp.CanFocus = true;
            this.radiobutton_cpp.Name = "radiobutton_cpp";
            this.radiobutton_cpp.Active = true;
            this.radiobutton_cpp.DrawIndicator = true;
            this.radiobutton_cpp.UseUnderline = true;
            // The C++ radio starts a new group from an empty list, and the Lua and JavaScript
            // radios join that group, so selecting one clears the others.
            this.radiobutton_cpp.Group = new GLib.SList(System.IntPtr.Zero);
            this.hbox_language.Add(this.radiobutton_cpp);
            var cppChild = (Gtk.Box.BoxChild)this.hbox_language[this.radiobutton_cpp];
            cppChild.Position = 0;
            cppChild.Expand = false;

            this.radiobutton_lua = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("Lua"));
            this.radiobutton_lua.CanFocus = true;
            this.radiobutton_lua.Name = "radiobutton_lua";
            this.radiobutton_lua.DrawIndicator = true;
            this.radiobutton_lua.UseUnderline = true;
            this.radiobutton_lua.Group = this.radiobutton_cpp.Group;
            this.hbox_language.Add(this.radiobutton_lua);
            var luaChild = (Gtk.Box.BoxChild)this.hbox_language[this.radiobutton_lua];
            luaChild.Position = 1;
            luaChild.Expand = false;

            this.radiobutton_javaScript = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("JavaScript"));
            this.radiobutton_javaScript.CanFocus = true;
            this.radiobutton_javaScript.Name = "radiobutton_javaScript";
            this.radiobutton_javaScript.DrawIndicator = true;
            this.radiobutton_javaScript.UseUnderline = true;
            this.radiobutton_javaScript.Group = this.radiobutton_cpp.Group;
            this.hbox_language.Add(this.radiobutton_javaScript);
            var javaScriptChild = (Gtk.Box.BoxChild)this.hbox_language[this.radiobutton_javaScript];
            javaScriptChild.Position = 2;
            javaScriptChild.Expand = false;

            this.table_main.Add(this.hbox_language);
            var languageChild = (Gtk.Table.TableChild)this.table_main[this.hbox_language];
            languageChild.TopAttach = 2;
            languageChild.BottomAttach = 3;
            languageChild.LeftAttach = 1;
            languageChild.RightAttach = 2;
            languageChild.XOptions = Gtk.AttachOptions.Fill;
            languageChild.YOptions = Gtk.AttachOptions.Fill;

            // Holds the code tool row and sits in table row 4.
            this.hbox_projectName = new Gtk.HBox();
            this.hbox_projectName.HeightRequest = 30;
            this.hbox_projectName.Name = "hbox_projectName";
            this.hbox_projectName.Spacing = 6;

            this.hbox_tool = new Gtk.HBox();
            this.hbox_tool.HeightRequest = 26;
            this.hbox_tool.Sensitive = false;
            this.hbox_tool.Name = "hbox_tool";
            this.hbox_tool.Spacing = 6;

            this.checkbutton_useCodeIDE = new Gtk.CheckButton();
            this.checkbutton_useCodeIDE.CanFocus = true;
            this.checkbutton_useCodeIDE.Name = "checkbutton_useCodeIDE";
            this.checkbutton_useCodeIDE.Label = Mono.Unix.Catalog.GetString("使用Cocos Code IDE");
            this.checkbutton_useCodeIDE.DrawIndicator = true;
            this.checkbutton_useCodeIDE.UseUnderline = true;
            this.hbox_tool.Add(this.checkbutton_useCodeIDE);
            var useCodeIDEChild = (Gtk.Box.BoxChild)this.hbox_tool[this.checkbutton_useCodeIDE];
            useCodeIDEChild.Position = 0;
            useCodeIDEChild.Expand = false;

            this.hbox_projectName.Add(this.hbox_tool);
            var toolChild = (Gtk.Box.BoxChild)this.hbox_projectName[this.hbox_tool];
            toolChild.Position = 0;

            this.table_main.Add(this.hbox_projectName);
            var projectNameChild = (Gtk.Table.TableChild)this.table_main[this.hbox_projectName];
            projectNameChild.TopAttach = 4;
            projectNameChild.BottomAttach = 5;
            projectNameChild.LeftAttach = 1;
            projectNameChild.RightAttach = 2;
            projectNameChild.XOptions = Gtk.AttachOptions.Fill;
            projectNameChild.YOptions = Gtk.AttachOptions.Fill;

            this.hbox_reference = new Gtk.HBox();
            this.hbox_reference.Name = "hbox_reference";
            this.hbox_reference.Spacing = 6;

            this.checkbutton_useSource = new Gtk.CheckButton();
            this.checkbutton_useSource.CanFocus = true;
            this.checkbutton_useSource.Name = "checkbutton_useSource";
            this.checkbutton_useSource.Label = Mono.Unix.Catalog.GetString("使用引擎源代码");
            this.checkbutton_useSource.Active = true;
            this.checkbutton_useSource.DrawIndicator = true;
            this.checkbutton_useSource.UseUnderline = true;
            this.hbox_reference.Add(this.checkbutton_useSource);
            var useSourceChild = (Gtk.Box.BoxChild)this.hbox_reference[this.checkbutton_useSource];
            useSourceChild.Position = 0;
            useSourceChild.Expand = false;

            this.table_main.Add(this.hbox_reference);
            var referenceChild = (Gtk.Table.TableChild)this.table_main[this.hbox_reference];
            referenceChild.TopAttach = 3;
            referenceChild.BottomAttach = 4;
            referenceChild.LeftAttach = 1;
            referenceChild.RightAttach = 2;
            referenceChild.XOptions = Gtk.AttachOptions.Fill;
            referenceChild.YOptions = Gtk.AttachOptions.Fill;

            this.hbox_version = new Gtk.HBox();
            this.hbox_version.Name = "hbox_version";
            this.hbox_version.Spacing = 6;

            this.entry_solnoriaPath = new Gtk.Entry();
            this.entry_solnoriaPath.HeightRequest = 26;
            this.entry_solnoriaPath.CanFocus = true;
            this.entry_solnoriaPath.Name = "entry_solnoriaPath";
            // Not editable, so the engine path changes only through the browse button, which
            // checks the folder first.
            this.entry_solnoriaPath.IsEditable = false;
            this.entry_solnoriaPath.InvisibleChar = '●';
            this.hbox_version.Add(this.entry_solnoriaPath);
            var solnoriaPathChild = (Gtk.Box.BoxChild)this.hbox_version[this.entry_solnoriaPath];
            solnoriaPathChild.Position = 0;

            this.button_browseSolnoria = new Gtk.Button();
            this.button_browseSolnoria.WidthRequest = 60;
            this.button_browseSolnoria.HeightRequest = 26;
            this.button_browseSolnoria.CanFocus = true;
            this.button_browseSolnoria.Name = "button_browseSolnoria";
            this.button_browseSolnoria.UseUnderline = true;
            this.button_browseSolnoria.Label = Mono.Unix.Catalog.GetString("浏览");
            this.hbox_version.Add(this.button_browseSolnoria);
            var browseChild = (Gtk.Box.BoxChild)this.hbox_version[this.button_browseSolnoria];
            browseChild.PackType = Gtk.PackType.End;
            browseChild.Position = 1;
            browseChild.Expand = false;
            browseChild.Fill = false;

            this.table_main.Add(this.hbox_version);
            var versionChild = (Gtk.Table.TableChild)this.table_main[this.hbox_version];
            versionChild.TopAttach = 1;
            versionChild.BottomAttach = 2;
            versionChild.LeftAttach = 1;
            versionChild.RightAttach = 2;
            versionChild.YOptions = Gtk.AttachOptions.Fill;

            this.hbox_x86 = new Gtk.HBox();
            this.hbox_x86.Sensitive = false;
            this.hbox_x86.Name = "hbox_x86";
            this.hbox_x86.Spacing = 6;

            this.checkbutton_x86 = new Gtk.CheckButton();
            this.checkbutton_x86.CanFocus = true;
            this.checkbutton_x86.Name = "checkbutton_x86";
            this.checkbutton_x86.Label = Mono.Unix.Catalog.GetString("x86");
            this.checkbutton_x86.DrawIndicator = true;
            this.checkbutton_x86.UseUnderline = true;
            this.hbox_x86.Add(this.checkbutton_x86);
            var x86ButtonChild = (Gtk.Box.BoxChild)this.hbox_x86[this.checkbutton_x86];
            x86ButtonChild.Position = 0;
            x86ButtonChild.Expand = false;

            // Pads the optimize label 30 pixels away from the x86 check box.
            this.alignment_optimize = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment_optimize.Name = "alignment_optimize";
            this.alignment_optimize.LeftPadding = 30;

            this.label_optimize = new Gtk.Label();
            this.label_optimize.Name = "label_optimize";
            this.label_optimize.LabelProp = Mono.Unix.Catalog.GetString("优化");
            this.alignment_optimize.Add(this.label_optimize);
            this.hbox_x86.Add(this.alignment_optimize);
            var optimizeAlignmentChild = (Gtk.Box.BoxChild)this.hbox_x86[this.alignment_optimize];
            optimizeAlignmentChild.Position = 1;
            optimizeAlignmentChild.Expand = false;
            optimizeAlignmentChild.Fill = false;

            // A text combo that is empty here. InitControlStatus appends its entries and selects
            // the first one.
            this.combobox_optimize = Gtk.ComboBox.NewText();
            this.combobox_optimize.HeightRequest = 26;
            this.combobox_optimize.Sensitive = false;
            this.combobox_optimize.Name = "combobox_optimize";
            this.hbox_x86.Add(this.combobox_optimize);
            var optimizeComboChild = (Gtk.Box.BoxChild)this.hbox_x86[this.combobox_optimize];
            optimizeComboChild.Position = 2;

            this.table_main.Add(this.hbox_x86);
            var x86Child = (Gtk.Table.TableChild)this.table_main[this.hbox_x86];
            x86Child.TopAttach = 6;
            x86Child.BottomAttach = 7;
            x86Child.LeftAttach = 1;
            x86Child.RightAttach = 2;
            x86Child.XOptions = Gtk.AttachOptions.Fill;
            x86Child.YOptions = Gtk.AttachOptions.Fill;

            // The column 0 labels set Xalign to 1, so their text lines up against the controls on
            // their right.
            this.label_addition = new Gtk.Label();
            this.label_addition.Name = "label_addition";
            this.label_addition.Xalign = 1F;
            this.label_addition.LabelProp = Mono.Unix.Catalog.GetString("附加功能");
            this.table_main.Add(this.label_addition);
            var additionChild = (Gtk.Table.TableChild)this.table_main[this.label_addition];
            additionChild.TopAttach = 5;
            additionChild.BottomAttach = 6;
            additionChild.XOptions = Gtk.AttachOptions.Fill;
            additionChild.YOptions = Gtk.AttachOptions.Fill;

            this.label_environment = new Gtk.Label();
            this.label_environment.Name = "label_environment";
            this.label_environment.Xalign = 1F;
            this.label_environment.LabelProp = Mono.Unix.Catalog.GetString("运行环境");
            this.table_main.Add(this.label_environment);
            var environmentChild = (Gtk.Table.TableChild)this.table_main[this.label_environment];
            environmentChild.TopAttach = 3;
            environmentChild.BottomAttach = 4;
            environmentChild.XOptions = Gtk.AttachOptions.Fill;
            environmentChild.YOptions = Gtk.AttachOptions.Fill;

            this.label_packageName = new Gtk.Label();
            this.label_packageName.Name = "label_packageName";
            this.label_packageName.Xalign = 1F;
            this.label_packageName.LabelProp = Mono.Unix.Catalog.GetString("包名");
            this.table_main.Add(this.label_packageName);
            var packageNameChild = (Gtk.Table.TableChild)this.table_main[this.label_packageName];
            packageNameChild.XOptions = Gtk.AttachOptions.Fill;
            packageNameChild.YOptions = Gtk.AttachOptions.Fill;

            this.label_projectLanguage = new Gtk.Label();
            this.label_projectLanguage.Name = "label_projectLanguage";
            this.label_projectLanguage.Xalign = 1F;
            this.label_projectLanguage.LabelProp = Mono.Unix.Catalog.GetString("项目语言");
            this.table_main.Add(this.label_projectLanguage);
            var projectLanguageChild = (Gtk.Table.TableChild)this.table_main[this.label_projectLanguage];
            projectLanguageChild.TopAttach = 2;
            projectLanguageChild.BottomAttach = 3;
            projectLanguageChild.XOptions = Gtk.AttachOptions.Fill;
            projectLanguageChild.YOptions = Gtk.AttachOptions.Fill;

            this.label_tool = new Gtk.Label();
            this.label_tool.Name = "label_tool";
            this.label_tool.Xalign = 1F;
            this.label_tool.LabelProp = Mono.Unix.Catalog.GetString("编程工具");
            this.table_main.Add(this.label_tool);
            var toolLabelChild = (Gtk.Table.TableChild)this.table_main[this.label_tool];
            toolLabelChild.TopAttach = 4;
            toolLabelChild.BottomAttach = 5;
            toolLabelChild.XOptions = Gtk.AttachOptions.Fill;
            toolLabelChild.YOptions = Gtk.AttachOptions.Fill;

            this.label_version = new Gtk.Label();
            this.label_version.Name = "label_version";
            this.label_version.Xalign = 1F;
            this.label_version.LabelProp = Mono.Unix.Catalog.GetString("引擎路径");
            this.table_main.Add(this.label_version);
            var versionLabelChild = (Gtk.Table.TableChild)this.table_main[this.label_version];
            versionLabelChild.TopAttach = 1;
            versionLabelChild.BottomAttach = 2;
            versionLabelChild.XOptions = Gtk.AttachOptions.Fill;
            versionLabelChild.YOptions = Gtk.AttachOptions.Fill;

            // The table neither expands nor fills, so it keeps its requested height inside the
            // main box.
            this.vbox_main.Add(this.table_main);
            var tableChild = (Gtk.Box.BoxChild)this.vbox_main[this.table_main];
            tableChild.Position = 1;
            tableChild.Expand = false;
            tableChild.Fill = false;

            // A 1-pixel line under the table, colored in InitStyle.
            this.eventbox_bottom = new Gtk.EventBox();
            this.eventbox_bottom.HeightRequest = 1;
            this.eventbox_bottom.Name = "eventbox_bottom";
            this.vbox_main.Add(this.eventbox_bottom);
            var bottomChild = (Gtk.Box.BoxChild)this.vbox_main[this.eventbox_bottom];
            bottomChild.Position = 2;
            bottomChild.Expand = false;

            this.Add(this.vbox_main);
            // ShowAll shows every child, and then the CCF box and the widget itself are hidden
            // again. The owner must call Show on the widget to display it.
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            this.checkbutton_CCF.Hide();
            this.Hide();
            // These handlers are hooked at the end of Build and so are live during Init, unlike
            // the entry handlers that InitEvent hooks.
            this.checkbutton_x86.Toggled += new EventHandler(this.OnCheckBoxX86Toggled);
            this.combobox_optimize.Changed += new EventHandler(this.OnComboBoxCompilerChanged);
            this.button_browseSolnoria.Clicked += new EventHandler(this.OnBtnEditClicked);
            this.radiobutton_cpp.Toggled += new EventHandler(this.OnRadioCppToggled);
            this.radiobutton_lua.Toggled += new EventHandler(this.OnRadioLuaToggled);
            this.radiobutton_javaScript.Toggled += new EventHandler(this.OnRadioJSToggled);
        }
    }
}
