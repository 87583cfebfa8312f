/*
 * A modal GTK dialog that collects a project name and a parent folder, checks them, and hands them
 * to NewProjectEvent subscribers. The constructor builds the widget tree, applies platform and
 * language layout, and adds a Solnoria2dxWidget below the fields only when IsNewProject is true
 * and the adapter service returns info. Every edit of the name recomputes whether the create
 * button is enabled, and the hidden default button lets Enter follow the same path as a left
 * click. On create, the name pattern, the path, the optional version-3 path rule and the widget's
 * publish info are checked in that order. The window is then destroyed before the event fires.
 * Dragging the title strip moves the undecorated window.
 */
using System;
using System.IO;
using LorreRix.Launcher.Model;
using DorreNix.Projects;
using Gdk;
using Gtk;
using MonoDevelop.Core;
using MonoMac.AppKit;
using Solnoria;


namespace LorreRix.Launcher
{
    /// <summary>
    /// Modal launcher dialog that collects a project name and folder, validates both, and raises
    /// NewProjectEvent with them; for new projects it can also collect engine and package settings
    /// through a Solnoria2dxWidget.
    /// </summary>
    public class NewProjectWindow : Gtk.Window
    {
        /// <summary>
        /// True only between a left-button press and release on the title strip; the motion handler
        /// moves the window only while it is set.
        /// </summary>
        private bool isMove;
        public int order;
        private const  string defaultProjectName = "SolnoriaProject";
        /// <summary>
        /// Base client size. English adds 30 to the width, and the engine widget adds 210 to the
        /// height, so an English new-project dialog ends at 510 x 370.
        /// </summary>
        private int    width                     = 480;
        private int    height                    = 160;

        //Indicates new project window that it is open or create.
        private bool IsNewProject;

        /// <summary>
        /// Created only when IsNewProject is true and solnoriaInfo is non-null. The handlers that
        /// dereference it test both conditions first.
        /// </summary>
        private Solnoria2dxWidget solnoria2dxWidget;
        /// <summary>
        /// Fetched once in Init. When it is null, no engine widget is built and the event is raised
        /// with only a name and a path.
        /// </summary>
        private Modules.Communal.SolnoriaAdapter.SolnoriaInfo solnoriaInfo;
        /// <summary>
        /// While this is false on a new project, each name edit overwrites the widget's package
        /// name with the project name. Once it is true, the package name is left alone.
        /// </summary>
        public bool IsUserModification;

        private EventBox eventbox_Rect;
        private Alignment alignment_bg;
        private EventBox eventbox1;
        private VBox vbox2;
        private EventBox eventbox_top;
        private Fixed fixed2;
        private Gtk.Image image_top;
        private Label label_title;
        private VBox vbox3;
        private Alignment alignment_table;
        private Table table2;
        private Fixed fixed1;
        private Gtk.Image image_projectName;
        private Entry entry_projectName;
        private HBox hbox1;
        private Fixed fixed3;
        private Gtk.Image image_projectPath;
        private Entry entry_projectPath;
        private LauncherButton launcherbutton_browse;
        private Label label_projectName;
        private Label projectPath;
        private Fixed fixed4;
        private LauncherButton launcherbutton_new;
        private LauncherButton launcherbutton_cancel;

        /// <summary>
        /// Build must run first because every later step touches the widgets it creates.
        /// IsNewProject is assigned before InitMove, Init and InitLanguage because all three branch
        /// on it.
        /// </summary>
        public NewProjectWindow(string title, bool isNewProject = true) : base(Gtk.WindowType.Toplevel)
        {
            Build();
            // Enables the create button up front. Init may disable it again through
            // SetNewButtonSensitive when the engine widget is added.
            IsNewProjectSensitive   = true;
            TransientFor       = MainWindow.LauncherMainWindow;
            SetNSWindowStyle.CenterToParentWindow(this, MainWindow.LauncherMainWindow);
            Modal              = true;
            label_title.Text   = title;
            IsNewProject       = isNewProject;
            InitMove();
            Init();
            InitLanguage();
            InitEvent();
        }

        /// <summary>
        /// Build ends with Show(), so the window already has a GdkWindow whose origin can be read
        /// here.
        /// </summary>
        private void InitMove()
        {
            // Only new-project dialogs are shifted up, by 150 on Windows or 90 elsewhere. For
            // example, an origin y of 300 on Windows becomes 150. The shift is decided before
            // Init, so it also applies when no engine widget is added later.
            if (IsNewProject)
            {
                int x, y;
                GdkWindow.GetOrigin(out x, out y);
                var pointMove = Platform.IsWindows ? 150 : 90;
                Move(x, y - pointMove);
            }
        }

        private void Init()
        {
            // On Windows the native frame is removed. alignment_bg's 1-pixel border lets
            // eventbox_Rect's background show as an outline, and the size request grows by 2 to
            // hold one pixel on each side.
            if (Platform.IsWindows)
            {
                Decorated = false;
                alignment_bg.BorderWidth = 1;
                HeightRequest = HeightRequest + 2;
                WidthRequest = WidthRequest + 2;
                eventbox_Rect.ModifyBg(StateType.Normal, LauncherConsts.MainRectColor);
            }
            else
            {
                NSWindowStyle windowStyle = NSWindowStyle.Titled|NSWindowStyle.DocModal;
                LauncherModel.HandleShown(windowStyle,this);
            }
            // English text needs 30 more pixels, so the window, the top image and the title label
            // all widen by the same amount. The button order also depends on platform: Mac puts
            // Cancel at 320 and Create at 410, while other platforms swap them.
            if (MainWindow.languageType == LorreRix.Launcher.Model.LanguageType.English)
            {
                width += 30;
                SetDefaultSize(width, height);
                Resize(width, height);
                alignment_table.LeftPadding    += 5;
                image_top.WidthRequest         += 30;
                label_title.WidthRequest       += 30;
                image_top.Pixbuf                = Pixbuf.LoadFromResource("Solnoria.Launcher.Image.newProjectTopEnglish.png");
                int leftButtonX                    = 320;
                int rightButtonX                   = 410;
                if (Platform.IsMac)
                {
                    ((Fixed.FixedChild)fixed4 [launcherbutton_cancel]).X = leftButtonX;
                    ((Fixed.FixedChild)fixed4 [launcherbutton_new]).X    = rightButtonX;
                }
                else
                {
                    ((Fixed.FixedChild)fixed4 [launcherbutton_cancel]).X = rightButtonX;
                    ((Fixed.FixedChild)fixed4 [launcherbutton_new]).X    = leftButtonX;
                }
            }
            else
            {
                // Non-English Mac swaps Build's defaults (Create 290, Cancel 380) so that Cancel
                // sits left. Non-English on other platforms keeps Build's order.
                image_top.Pixbuf = Pixbuf.LoadFromResource("Solnoria.Launcher.Image.newProjectTop.png"); 
                if (Platform.IsMac)
                {
                    ((Fixed.FixedChild)fixed4 [launcherbutton_cancel]).X = 290;
                    ((Fixed.FixedChild)fixed4 [launcherbutton_new]).X    = 380;
                }
            }
            //Image
            image_projectName.Pixbuf               = Pixbuf.LoadFromResource("Solnoria.Launcher.Image.projectName.png");
            image_projectPath.Pixbuf               = Pixbuf.LoadFromResource("Solnoria.Launcher.Image.projectPath.png");
            //Label 
            label_title.ModifyFg(StateType.Normal,    LauncherConsts.LoginColor);
            label_projectName.ModifyFg(StateType.Normal, LauncherConsts.ContentLabelColor1);
            projectPath.ModifyFg(StateType.Normal,       LauncherConsts.ContentLabelColor1);
            //Button
            launcherbutton_browse.SetNormalBack("Solnoria.Launcher.Image.browseNormal.png");
            launcherbutton_browse.SetMoveBack("Solnoria.Launcher.Image.browsemove.png");
            launcherbutton_browse.SetPressBack("Solnoria.Launcher.Image.browsePress.png");
            launcherbutton_browse.SetLableFontSize(14.0);
            launcherbutton_browse.SetLableNormalColor(LauncherConsts.ContentLabelColor1);
            launcherbutton_browse.SetSize(60, 26);

            launcherbutton_new.SetNormalBack("Solnoria.Launcher.Image.newNormal.png");
            launcherbutton_new.SetMoveBack("Solnoria.Launcher.Image.newMove.png");
            launcherbutton_new.SetIsEditBack("Solnoria.Launcher.Image.newEdit.png");
            launcherbutton_new.SetPressBack("Solnoria.Launcher.Image.newPress.png");
            launcherbutton_new.SetLableFontSize(14.0);
            launcherbutton_new.SetLableNormalColor(LauncherConsts.MainContentColor);
            launcherbutton_new.SetSize(80, 26);

            launcherbutton_cancel.SetNormalBack("Solnoria.Launcher.Image.cancelNormal.png");
            launcherbutton_cancel.SetMoveBack("Solnoria.Launcher.Image.cancelMove.png");
            launcherbutton_cancel.SetPressBack("Solnoria.Launcher.Image.cancelPress.png");
            launcherbutton_cancel.SetLableFontSize(14.0);
            launcherbutton_cancel.SetLableNormalColor(LauncherConsts.ContentLabelColor1);
            launcherbutton_cancel.SetSize(80, 26);

            // This zero-sized button is the window default. Both entries set ActivatesDefault, so
            // pressing Enter in either one clicks this button, and button_Clicked then runs the
            // create path.
            button = new Button();
            button.CanDefault = true;
            button.CanFocus   = true;
            button.Clicked+=new EventHandler(button_Clicked);
            button.SetSizeRequest(0, 0);
            button.GrabDefault();
            // It is placed in the path row's container, but its 0 x 0 size request keeps it from
            // changing that row's layout.
            fixed3.Add(button);
            button.GrabDefault();
            button.GrabFocus();

            entry_projectPath.ActivatesDefault = true;
            entry_projectName.ActivatesDefault = true;
            // The path entry cannot be edited, so the path changes only through
            // SetWindowsDefaultValue or the Browse button.
            entry_projectPath.Sensitive        = false;
            
            //Whether to create a solnoria project and create solnoria2dXWidget
            solnoriaInfo = Modules.Communal.SolnoriaAdapter.SolnoriaService.Instance.GetSolnoriaInfo(null, false);
            // solnoriaInfo is stored even for non-new dialogs. The name-change handler reads it,
            // but there it only touches the widget inside an IsNewProject check.
            if (IsNewProject && solnoriaInfo != null)
            {
                CreateSolnoria2dView();
            }
        }

        /// <summary>
        /// Builds the engine/package widget and grows the window by addHeight. The widget takes the
        /// top of fixed4 at Y = 0, and both buttons are pushed down to Y = 210 below it. From a
        /// base height of 160, the window becomes 370.
        /// </summary>
        private void CreateSolnoria2dView()
        {
            // Seeds ProjectName from the entry before the widget is constructed with this window.
            ProjectName          = entry_projectName.Text;
            solnoria2dxWidget       = new Solnoria2dxWidget(this);
            // Needs solnoria2dxWidget set on the line above, because it reads the widget's engine
            // info and package name.
            SetNewButtonSensitive();
            int addHeight        = 210;

            SetDefaultSize(width, height + addHeight);
            Resize(width,height + addHeight);
            fixed4.Add(solnoria2dxWidget);
            ((Fixed.FixedChild)fixed4 [solnoria2dxWidget]).Y           = 0;
            ((Fixed.FixedChild)fixed4 [launcherbutton_new]).Y       = addHeight;
            ((Fixed.FixedChild)fixed4 [launcherbutton_cancel]).Y    = addHeight;
        }

        /// <summary>
        /// The button reads Create for new projects and OK otherwise. All texts come from
        /// MainWindow.language and replace the placeholder labels set in Build.
        /// </summary>
        private void InitLanguage()
        {
            label_projectName.Text          = MainWindow.language.ProjectName;
            projectPath.Text                = MainWindow.language.ProjectPath;
            launcherbutton_browse.SetLabelText(MainWindow.language.Browse);
            if (IsNewProject)
            {
                launcherbutton_new.SetLabelText(MainWindow.language.Create);
            }
            else
            {
                launcherbutton_new.SetLabelText(MainWindow.language.OK);
            }
            launcherbutton_cancel.SetLabelText(MainWindow.language.Cancel);
        }

        /// <summary>
        /// The three buttons react on release rather than on press. The title strip gets press,
        /// release and motion handlers for dragging, and the whole window listens for key release
        /// to catch Escape.
        /// </summary>
        private void InitEvent()
        {
            launcherbutton_browse.ButtonReleaseEvent         +=new ButtonReleaseEventHandler(launcherbutton_browse_ButtonReleaseEvent);
            launcherbutton_new.ButtonReleaseEvent            +=new ButtonReleaseEventHandler(launcherbutton_new_ButtonReleaseEvent);
            launcherbutton_cancel.ButtonReleaseEvent         +=new ButtonReleaseEventHandler(launcherbutton_cancel_ButtonReleaseEvent);
            entry_projectName.Changed                        +=new EventHandler (entry_projectName_Changed);
            eventbox_top.ButtonPressEvent                    +=new ButtonPressEventHandler(eventbox_top_ButtonPressEvent);
            eventbox_top.ButtonReleaseEvent                  +=new ButtonReleaseEventHandler(eventbox_top_ButtonReleaseEvent);
            eventbox_top.MotionNotifyEvent                   +=new MotionNotifyEventHandler(eventbox_top_MotionNotifyEvent);
            KeyReleaseEvent                                  +=new KeyReleaseEventHandler(NewProjectWindow_KeyReleaseEvent);
        }

        public bool IsClose{ get; set; }
        /// <summary>
        /// Raised only after the window is destroyed. It carries name and path, plus the create
        /// parameters when the engine widget is in use.
        /// </summary>
        public event EventHandler<LauncherNewProjectEventArgs> NewProjectEvent;

        /// <summary>
        /// Assigned only in EnterNewProject, once the name and folder checks have passed.
        /// </summary>
        public string ProjectPath { get; set; }
        /// <summary>
        /// Updated on every name edit, not only on submit.
        /// </summary>
        public string ProjectName { get; set; }

        private bool isNewProjectSensitive;
        /// <summary>
        /// The setter mirrors the value onto the create button. button_Clicked reads the same
        /// value, so Enter is blocked whenever the button looks disabled.
        /// </summary>
        public bool IsNewProjectSensitive
        {
            get
            {
                return isNewProjectSensitive;
            }
            set
            {
                isNewProjectSensitive                 = value;
                launcherbutton_new.IsSensitive        = value;
            }
        }

        /// <summary>
        /// Enables create only when the name, the package name and the engine root path are all
        /// non-blank and the engine info exists. For example, an engine with an empty RootPath
        /// disables it.
        /// </summary>
        private void SetNewButtonSensitive()
        {
            // Short-circuit order matters: EngineInfo is checked for null before RootPath is read.
            // Only call this after solnoria2dxWidget is created.
            if (string.IsNullOrWhiteSpace(entry_projectName.Text) || solnoria2dxWidget.EngineInfo == null || string.IsNullOrWhiteSpace(solnoria2dxWidget.PackageName) ||
                string.IsNullOrWhiteSpace(solnoria2dxWidget.EngineInfo.RootPath))
            {
                IsNewProjectSensitive = false;
            }
            else
            {
                IsNewProjectSensitive = true;
            }
        }

        private void WindowMove(int height)
        {
            int x, y;
            GdkWindow.GetOrigin(out x, out y);
            Move(x, y + height);
        }

        /// <summary>
        /// For a new project the passed name is ignored and SolnoriaProject is used. In both cases
        /// the name is de-duplicated against folders already in projectPath. Setting the entry text
        /// raises Changed, which recomputes the create button state.
        /// </summary>
        public void SetWindowsDefaultValue(string projectName,string projectPath)
        {
            entry_projectPath.Text = projectPath;
            if (IsNewProject)
            {
                entry_projectName.Text = GetDefaultProjectName(defaultProjectName, projectPath);
            }
            else
            {
                entry_projectName.Text = GetDefaultProjectName(projectName, projectPath);
            }
        }

        /// <summary>
        /// Returns name if the folder path/name is free, otherwise name plus the first free number
        /// starting at 1. Example: if "SolnoriaProject" and "SolnoriaProject1" exist, it returns
        /// "SolnoriaProject2".
        /// </summary>
        private string GetDefaultProjectName(string name, string path)
        {
            // Candidate folder for the unnumbered name.
            string projectPath =  System.IO.Path.Combine(path,name);
            // If the parent folder is missing, it is created along with any missing levels, and
            // the name is returned as is because nothing can clash yet.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                return name;
            }
            if (!Directory.Exists(projectPath))
            {
                return name;
            }

            // Numbers are appended with no separator, for example Demo, Demo1, Demo2. The loop has
            // no upper limit and stops at the first free number.
            int index           = 1;
            while (true)
            {
                projectPath     = System.IO.Path.Combine(path, name + index.ToString());
                if (!Directory.Exists(projectPath))
                {
                    return name + index.ToString();
                }
                index++;
            }
        }

        void NewProjectWindow_KeyReleaseEvent(object o, Gtk.KeyReleaseEventArgs args)
        {
            Gdk.Key key = args.Event.Key;
            // Escape closes the dialog without raising NewProjectEvent.
            if(key == Gdk.Key.Escape)
            {
                Destroy();
            }
        }

        private void launcherbutton_browse_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            // Only the left button (1) acts. Other buttons are ignored.
            if (args.Event.Button != 1)
            {
                return;
            }
            var browseResult             = FileChooserDialogModel.GetBrowseDialogPath(string.Empty, false,string.Empty, true);
            var folder = browseResult.Folder;
            // An empty folder result leaves the current path unchanged.
            if(!string.IsNullOrEmpty(folder))
            {
             entry_projectPath.Text  =  folder;
            }
        }

        private void launcherbutton_new_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            if (args.Event.Button != 1)
            {
                return;
            }
            EnterNewProject();
        }

        /// <summary>
        /// Checks run in order: name pattern, then path and existing folder, then the subscriber
        /// check. Any failure returns with the window still open. If NewProjectEvent has no
        /// subscriber, valid input also leaves the window open and nothing is stored.
        /// </summary>
        private void EnterNewProject()
        {
            button.GrabFocus();
            if (!projectNameDetection())
            {
                return;
            }
           
            if (CheckParam() && NewProjectEvent != null)
            {
                ProjectName = entry_projectName.Text;
                ProjectPath = entry_projectPath.Text;
                // Engine projects need the widget's publish info. A null result returns without
                // destroying the window or raising the event.
                if (IsNewProject && solnoriaInfo != null)
                {
                    LauncherNewProjectEventArgs newProjectArgs = null;
                    var createParams              = solnoria2dxWidget.CreatePublishInfo(ProjectName, ProjectPath);
                    if (createParams == null)
                    {
                        return;
                    }
                    // Only engine main version 3 gets the stricter path check in UseSolnoria3Param;
                    // every other version skips it.
                    var is3X                          = createParams.EngineInfo.MainVersion == 3 ? true : false;
                    if (!UseSolnoria3Param(is3X))
                    {
                        return;
                    }
                    
                    // The engine args wrap the publish info with the stored name and path.
                    newProjectArgs = new LauncherNewProjectEventArgs(ProjectName, ProjectPath, createParams);
                    NewProjectDetection(newProjectArgs);
                }
                else
                {
                    // The window is destroyed first, so subscribers run after it has closed.
                    Destroy();
                    if (NewProjectEvent != null)
                    {
                        NewProjectEvent(this, new LauncherNewProjectEventArgs(ProjectName, ProjectPath));
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same destroy-then-raise order as the branch without engine info.
        /// </summary>
        private void NewProjectDetection(LauncherNewProjectEventArgs newProjectArgs)
        {
            Destroy();
            if (NewProjectEvent != null)
            {
                NewProjectEvent(this, newProjectArgs);
            }
        }

        /// <summary>
        /// Only the first failing rule is reported. The path character test comes before the
        /// existence test. For example, path /work with name Demo fails when /work/Demo already
        /// exists.
        /// </summary>
        private bool CheckParam()
        {
            string projectFolder  = System.IO.Path.Combine(this.entry_projectPath.Text, this.entry_projectName.Text);

            string message        = string.Empty;
            if (RegexModel.IsHaveChinese(entry_projectPath.Text))
            {
                message = MainWindow.language.ValueNotChinese;
            }
            else if (Directory.Exists(projectFolder))
            {
                message = MainWindow.language.ProjectAlreadyExists;
            }

            if (message != string.Empty)
            {
                new MessageWindow(this, message, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A blank name disables create at once. Otherwise, with engine info present, the package
        /// name may be synced first so that the following check sees the updated value.
        /// </summary>
        void entry_projectName_Changed(object sender, EventArgs e)
        {
            ProjectName      = entry_projectName.Text;
            if (string.IsNullOrWhiteSpace(entry_projectName.Text))
            {
                IsNewProjectSensitive = false;
                return;
            }
            if (solnoriaInfo != null)
            {
                if (IsNewProject && !IsUserModification)
                {
                    solnoria2dxWidget.SetPackageName(ProjectName);
                }
                // The widget settings are checked only for new projects, since solnoria2dxWidget is
                // created only in that case.
                if (IsNewProject)
                {
                    // Even with a valid name, create stays disabled until the widget has a package
                    // name and an engine with a root path.
                    if (string.IsNullOrWhiteSpace(solnoria2dxWidget.PackageName) || solnoria2dxWidget.EngineInfo == null ||
                        string.IsNullOrWhiteSpace(solnoria2dxWidget.EngineInfo.RootPath))
                    {
                        IsNewProjectSensitive = false;
                        return;
                    }
                }
            }

            // Reached for any non-blank name when there is no engine info, or when the widget
            // settings are complete.
            IsNewProjectSensitive = true;
        }

        private void launcherbutton_cancel_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            if (args.Event.Button != 1)
            {
                return;
            }
            Destroy();
        }

        private Button button;
        void button_Clicked(object sender, EventArgs e)
        {
            // This keeps Enter from submitting while the create button is disabled.
            if (IsNewProjectSensitive)
            {
                EnterNewProject();
            }
        }

        /// <summary>
        /// Pointer position at the left press, in the title strip's coordinates.
        /// </summary>
        double mousePress_x;
        double mousePress_y;

        /// <summary>
        /// Moves the window by the pointer's distance from the press point. Because the window
        /// follows the pointer, each motion adds only the new offset. For example, a press at (100,
        /// 10) followed by motion at (130, 5) moves the window by +30, -5.
        /// </summary>
        void eventbox_top_MotionNotifyEvent(object o, MotionNotifyEventArgs args)
        {
            if (isMove)
            {
                var dragOffsetX  = args.Event.X - mousePress_x;
                var dragOffsetY  = args.Event.Y - mousePress_y;
                int x, y;
                GdkWindow.GetOrigin(out x, out y);
                Move((int)(x + dragOffsetX), (int)(y + dragOffsetY));
            }
        }

        void eventbox_top_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            if (args.Event.Button == 1)
            {
                isMove  = false;
            }
        }

        void eventbox_top_ButtonPressEvent(object o, ButtonPressEventArgs args)
        {
            if (args.Event.Button == 1)
            {
                isMove        = true;
                mousePress_x  = args.Event.X;
                mousePress_y  = args.Event.Y;
            }
        }

        /// <summary>
        /// Accepts one or more ASCII letters, digits, commas, dots, underscores or hyphens. An
        /// empty string or a name with a space, such as "My Game", fails.
        /// </summary>
        public bool IsMatchToName(string name)
        {
            return System.Text.RegularExpressions.Regex.IsMatch(name, "^[A-Za-z0-9,._-]+$");
        }

        /// <summary>
        /// A trailing dot is rejected separately even though the pattern allows dots. A failure
        /// also disables create until the next name edit recomputes its state.
        /// </summary>
        private bool projectNameDetection()
        {
            bool isValidName       = IsMatchToName(entry_projectName.Text);
            string  message    = string.Empty;
            if (!isValidName)
            {
                message        = MainWindow.language.FileNameFollowing1;
            }
            else if (entry_projectName.Text.EndsWith("."))
            {
                message        = MainWindow.language.FileNameFollowing2;
            }

            if (message != string.Empty)
            {
                new MessageWindow(this, message, false);
                IsNewProjectSensitive = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that the project path only holds characters allowed for solnoria3.x projects.
        /// </summary>
        /// <returns><c>false</c>, if a message about the project path is shown, <c>true</c> other.</returns>
        private bool UseSolnoria3Param(bool useSolnoria3)
        {
            string  message    = string.Empty;
            if (useSolnoria3)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(entry_projectPath.Text, "^[\\\\*\\\\\\\\/:A-Za-z0-9,._-]+$"))
                {
                    message    = MainWindow.language.ProjectPathFollowing;
                }
                if (message != string.Empty)
                {
                    new MessageWindow(this, message, false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Widget tree: eventbox_Rect &gt; alignment_bg &gt; eventbox1 &gt; vbox2, which holds the
        /// title strip (fixed2) and the content (vbox3). vbox3 holds a 2 x 2 table with labels in
        /// column 0 and the name/path rows in column 1, and then the button row fixed4.
        /// </summary>
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            Name                                = "LorreRix.Launcher.NewProjectWindow";
            Title                               = Mono.Unix.Catalog.GetString("NewProjectWindow");
            WindowPosition                      = Gtk.WindowPosition.CenterOnParent;

            eventbox_Rect                       = new EventBox();
            eventbox_Rect.Name                  = "eventbox_Rect";
            alignment_bg                        = new Alignment(0.5f, 0.5f, 1f, 1f);
            alignment_bg.Name                   = "alignment_bg";
            eventbox1                           = new EventBox();
            eventbox1.Name                      = "eventbox1";
            vbox2                               = new VBox();
            vbox2.Name                          = "vbox2";

            //Top
            eventbox_top                        = new EventBox();
            eventbox_top.Name                   = "eventbox_top";
            fixed2                              = new Fixed();
            // The title image and the label are both added to fixed2 at (0, 0), so the title text
            // is drawn over the image in a 22-pixel strip.
            fixed2.HeightRequest                = 22;
            fixed2.Name                         = "fixed2";
            fixed2.HasWindow                    = false;
            image_top                           = new Gtk.Image();
            image_top.WidthRequest              = 480;
            image_top.HeightRequest             = 22;
            image_top.Name                      = "image_top";
            fixed2.Add(image_top);
            label_title                         = new Label();
            label_title.WidthRequest            = 480;
            label_title.HeightRequest           = 22;
            label_title.Name                    = "label_title";
            label_title.LabelProp               = Mono.Unix.Catalog.GetString("label1");
            fixed2.Add(label_title);
            eventbox_top.Add(fixed2);
            vbox2.Add(eventbox_top);
            Box.BoxChild topChild               = (Box.BoxChild)vbox2[eventbox_top];
            topChild.Position                   = 0;
            topChild.Expand                     = false;
            topChild.Fill                       = false;

            //Content
            vbox3                               = new VBox();
            vbox3.Name                          = "vbox3";
            vbox3.Spacing                       = 6;
            alignment_table                     = new Alignment(0.5f, 0.5f, 1f, 1f);
            alignment_table.Name                = "alignment_table";
            alignment_table.LeftPadding         = 20;
            alignment_table.TopPadding          = 20;
            alignment_table.BottomPadding       = 15;
            // Table.Add attaches each child at column 0, row 0. The attach values set after each
            // Add then move it into its cell.
            table2                              = new Table(2, 2, false);
            table2.Name                         = "table2";
            table2.RowSpacing                   = 10;
            table2.ColumnSpacing                = 10;

            fixed1                              = new Fixed();
            fixed1.WidthRequest                 = 370;
            fixed1.HeightRequest                = 26;
            fixed1.Name                         = "fixed1";
            fixed1.HasWindow                    = false;
            image_projectName                   = new Gtk.Image();
            image_projectName.Name              = "image_projectName";
            fixed1.Add(image_projectName);
            entry_projectName                   = new Entry();
            entry_projectName.WidthRequest      = 350;
            entry_projectName.HeightRequest     = 22;
            entry_projectName.CanFocus          = true;
            entry_projectName.Name              = "entry_projectName";
            entry_projectName.IsEditable        = true;
            entry_projectName.InvisibleChar     = '●';
            fixed1.Add(entry_projectName);
            Fixed.FixedChild nameEntryChild     = (Fixed.FixedChild)fixed1[entry_projectName];
            nameEntryChild.X                    = 10;
            nameEntryChild.Y                    = 2;
            table2.Add(fixed1);
            Table.TableChild nameChild          = (Table.TableChild)table2[fixed1];
            nameChild.LeftAttach                = 1;
            nameChild.RightAttach               = 2;
            nameChild.XOptions                  = AttachOptions.Fill;
            nameChild.YOptions                  = AttachOptions.Fill;

            hbox1                               = new HBox();
            hbox1.Name                          = "hbox1";
            hbox1.Spacing                       = 10;
            fixed3                              = new Fixed();
            fixed3.WidthRequest                 = 300;
            fixed3.HeightRequest                = 26;
            fixed3.Name                         = "fixed3";
            fixed3.HasWindow                    = false;
            image_projectPath                   = new Gtk.Image();
            image_projectPath.Name              = "image_projectPath";
            fixed3.Add(image_projectPath);
            entry_projectPath                   = new Entry();
            entry_projectPath.WidthRequest      = 280;
            entry_projectPath.HeightRequest     = 22;
            entry_projectPath.CanFocus          = true;
            entry_projectPath.Name              = "entry_projectPath";
            entry_projectPath.IsEditable        = true;
            entry_projectPath.InvisibleChar     = '●';
            fixed3.Add(entry_projectPath);
            Fixed.FixedChild pathEntryChild     = (Fixed.FixedChild)fixed3[entry_projectPath];
            pathEntryChild.X                    = 10;
            pathEntryChild.Y                    = 2;
            hbox1.Add(fixed3);
            Box.BoxChild pathFixedChild         = (Box.BoxChild)hbox1[fixed3];
            pathFixedChild.Position             = 0;
            pathFixedChild.Expand               = false;
            pathFixedChild.Fill                 = false;
            launcherbutton_browse               = new LauncherButton();
            launcherbutton_browse.Name          = "launcherbutton_browse";
            launcherbutton_browse.IsSensitive   = false;
            launcherbutton_browse.IsSelected    = false;
            launcherbutton_browse.SelectedIndex = 0;
            hbox1.Add(launcherbutton_browse);
            Box.BoxChild browseChild            = (Box.BoxChild)hbox1[launcherbutton_browse];
            browseChild.Position                = 1;
            browseChild.Expand                  = false;
            browseChild.Fill                    = false;
            table2.Add(hbox1);
            Table.TableChild pathChild          = (Table.TableChild)table2[hbox1];
            pathChild.TopAttach                 = 1;
            pathChild.BottomAttach              = 2;
            pathChild.LeftAttach                = 1;
            pathChild.RightAttach               = 2;
            pathChild.XOptions                  = AttachOptions.Fill;
            pathChild.YOptions                  = AttachOptions.Fill;

            label_projectName                   = new Label();
            label_projectName.Name              = "label_projectName";
            label_projectName.Xalign            = 1f;
            label_projectName.LabelProp         = Mono.Unix.Catalog.GetString("label1");
            table2.Add(label_projectName);
            Table.TableChild nameLabelChild     = (Table.TableChild)table2[label_projectName];
            nameLabelChild.XOptions             = AttachOptions.Fill;
            nameLabelChild.YOptions             = AttachOptions.Fill;

            projectPath                         = new Label();
            projectPath.Name                    = "projectPath";
            projectPath.Xalign                  = 1f;
            projectPath.LabelProp               = Mono.Unix.Catalog.GetString("label2");
            table2.Add(projectPath);
            Table.TableChild pathLabelChild     = (Table.TableChild)table2[projectPath];
            pathLabelChild.TopAttach            = 1;
            pathLabelChild.BottomAttach         = 2;
            pathLabelChild.XOptions             = AttachOptions.Fill;
            pathLabelChild.YOptions             = AttachOptions.Fill;

            alignment_table.Add(table2);
            vbox3.Add(alignment_table);
            Box.BoxChild tableChild             = (Box.BoxChild)vbox3[alignment_table];
            tableChild.Position                 = 0;
            tableChild.Expand                   = false;
            tableChild.Fill                     = false;

            //Buttons
            fixed4                              = new Fixed();
            fixed4.HeightRequest                = 36;
            fixed4.Name                         = "fixed4";
            fixed4.HasWindow                    = false;
            launcherbutton_new                  = new LauncherButton();
            launcherbutton_new.Name             = "launcherbutton_new";
            launcherbutton_new.IsSensitive      = false;
            launcherbutton_new.IsSelected       = false;
            launcherbutton_new.SelectedIndex    = 0;
            fixed4.Add(launcherbutton_new);
            Fixed.FixedChild newChild           = (Fixed.FixedChild)fixed4[launcherbutton_new];
            newChild.X                          = 290;
            launcherbutton_cancel               = new LauncherButton();
            launcherbutton_cancel.Name          = "launcherbutton_cancel";
            launcherbutton_cancel.IsSensitive   = false;
            launcherbutton_cancel.IsSelected    = false;
            launcherbutton_cancel.SelectedIndex = 0;
            fixed4.Add(launcherbutton_cancel);
            Fixed.FixedChild cancelChild        = (Fixed.FixedChild)fixed4[launcherbutton_cancel];
            cancelChild.X                       = 380;
            vbox3.Add(fixed4);
            Box.BoxChild buttonsChild           = (Box.BoxChild)vbox3[fixed4];
            buttonsChild.Position               = 1;
            buttonsChild.Expand                 = false;
            buttonsChild.Fill                   = false;

            vbox2.Add(vbox3);
            Box.BoxChild contentChild           = (Box.BoxChild)vbox2[vbox3];
            contentChild.Position               = 1;
            contentChild.Expand                 = false;
            contentChild.Fill                   = false;
            eventbox1.Add(vbox2);
            alignment_bg.Add(eventbox1);
            eventbox_Rect.Add(alignment_bg);
            Add(eventbox_Rect);
            if (Child != null)
            {
                Child.ShowAll();
            }
            DefaultWidth                        = 480;
            DefaultHeight                       = 161;
            // Showing the window here realizes it, which InitMove depends on when it reads the
            // window origin.
            Show();
        }
    }
}
