/*
 * Runs the launcher's main window. Build lays out a fixed-size widget tree, and Init then styles
 * it for the platform and language, wires the handlers and starts a background network check. When
 * the check finishes, a task prepares the update manager and downloads the news. A GLib timeout
 * then returns to the GTK main loop to attempt auto-login, set the red dots, show the news and
 * select the start page. Login state comes from either the login popup or the auto-login callback,
 * and the register link doubles as the logout link. Every quit path goes through MainWindowQuit,
 * which can be cancelled while downloads are pending.
 */
using System;
using MonoDevelop.Core;
using MonoDevelop.Components;
using MonoDevelop.Components.Commands;
using Gtk;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using Solnoria.Launcher;
using LorreRix;
using LorreRix.Launcher;
using LorreRix.Launcher.Model;
using Modules.Communal.SolnoriaAdapter;
using System.Timers;
using Modules.Communal.CocoaChina;
using Modules.Communal.MutualEditor;
using System.Text;
using DorreNix;
using DorreNix.Core;
using DorreNix.Core.PlatformAdapter;
using System.Threading.Tasks;
using System.ComponentModel;
using DorreNix.ControlLib.Model;
using DorreNix.UserStatistics;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using DorreNix.Core.Commands;
using DorreNix.Basic;

namespace Solnoria
{
	public class MainWindow : Gtk.Window
	{
		/// <summary>
		/// Shared string table, replaced each time a MainWindow runs Init through ReadLanguage;
		/// Initlanguage, SetDefaultLoginAndRegister and the link handlers compare label texts
		/// against its values.
		/// </summary>
		public static LauncherLanguage language;
		/// <summary>
		/// Read from the launcher configuration in ReadLanguage; English removes the link table and
		/// the lower divider, and only Chinese redirects a logged-in login click.
		/// </summary>
		public static LanguageType languageType;
        /// <summary>
        /// Created in InitView, so IsStopDownload and RefreshWindow both rely on InitView having
        /// run before they are called.
        /// </summary>
        TabViewModel tabModel;

		/// <summary>
		/// Build creates every widget below; InitDefaultValue later takes out the close/minimize
		/// set that does not match the platform, and takes out the link table for English.
		/// </summary>
		private EventBox eventbox_Rect;
		private Alignment alignment_bg;
		private VBox vbox_main;
		private Fixed fixed_top;
		private EventBox eventbox_top;
		private Gtk.Image image_topBackgroud;
		private EventBox eventbox_topMin;
		private ImageBin image_topMin;
		private EventBox eventbox_close;
		private ImageBin image_close;
		private HBox hbox2;
		private EventBox eventbox_macClose;
		private ImageBin image_macClose;
		private EventBox eventbox_macMin;
		private ImageBin image_macMin;
		private EventBox eventbox_title;
		private HBox hbox3;
		private Alignment alignment3;
		private HBox hbox6;
		private ImageBin image_logo;
		private HBox hbox7;
		private Alignment alignment5;
		private HBox hbox_login;
		private Fixed fixed1;
		private LauncherLink launcherlink_login;
		private Fixed fixed2;
		private VSeparator vseparator_loginLine;
		private Fixed fixed3;
		private LauncherLink launcherlink_register;
		private Alignment alignment6;
		private HBox hbox__content;
		private EventBox eventbox_tab;
		private VBox vbox_TabTag;
		private VBox vbox_tab;
		private Alignment alignment7;
		private EventBox eventbox_line1;
		private Alignment alignment_link;
		private Table table1;
		private LauncherLink link_cocoaChina;
		private LauncherLink link_solnoria;
		private EventBox rect1;
		private EventBox rect2;
		private EventBox eventbox_line2;
		private Alignment alignment_notice;
		private VBox vbox_notice;
		private Fixed fixed_content;
		private EventBox eventbox_Content;

        /// <summary>
        /// ShowUserName calls Contains on this value, so it must be set by one of the login
        /// callbacks before that method runs.
        /// </summary>
        public string userName{ get; private set; }
        /// <summary>
        /// Filled in asynchronously by UserInfo_OnResived after ShowUserName starts the user-info
        /// sync.
        /// </summary>
        public string UserID { get; private set; }
        /// <summary>
        /// Starts as an empty News and is overwritten by the background task with GetNewsInfo's
        /// result, which is null when the download or parse fails.
        /// </summary>
        public News newsInfo = new News();

        /// <summary>
        /// Set in the constructor before Init, so the static points at this window for the rest of
        /// construction; the close and quit handlers go through it.
        /// </summary>
        public static  MainWindow LauncherMainWindow { get; private set; }

		/// <summary>
		/// Written on the BackgroundWorker thread in worker_DoWork and read on the GTK thread in
		/// RefreshWindow, which only runs after the worker has completed.
		/// </summary>
		public static bool IsNetwork{ get; private set;}

		/// <summary>
		/// Set to true by ShowUserName and back to false by the logout branch of the register link.
		/// </summary>
		public static bool IsLogin{ get; private set;}

        public DataType DefaultPage{ get; private set; }

		/// <summary>
		/// The setter only replaces the field; the widget already packed into vbox_TabTag stays in
		/// the tree.
		/// </summary>
		public VBox Vbox_tab
		{
			get { return vbox_tab; }
			set { vbox_tab = value; }
		}

		/// <summary>
		/// The 560x470 content area inside fixed_content; as with Vbox_tab, assigning it does not
		/// change the packed widget.
		/// </summary>
		public EventBox Eventbox_Content
		{
			get { return eventbox_Content; }
			set { eventbox_Content = value; }
		}

		/// <summary>
		/// The order matters: Build must create the widgets before Init styles them, and
		/// DefaultPage is only recorded here and applied later by RefreshWindow.
		/// </summary>
		public MainWindow(int pageIndex) :
		base(Gtk.WindowType.Toplevel)
		{
			this.Build();

            DefaultPage = (DataType)pageIndex;
            // Any page index other than Tutorial and Plugin falls back to GameProject, so
            // out-of-range values still open a valid page.
            if (DefaultPage != DataType.Tutorial && DefaultPage != DataType.Plugin)
                DefaultPage = DataType.GameProject;

            LauncherMainWindow = this;
            Gtk.ApplicationCurrent.MainWindow = this;

			Init();

			// On Mac, desktop focus is grabbed before Present so that the window comes to the
			// front.
			if (Platform.IsMac) {
				Xwt.GtkBackend.GtkWorkarounds.GrabDesktopFocus ();
			}
			Present ();

		}

		/// <summary>
		/// Lays out the window in three rows inside eventbox_Rect and alignment_bg: a 24-pixel top
		/// strip, a 48-pixel title bar and the content row. 24 + 48 + 470 = 542, the window height.
		/// In the content row, the 190-pixel tab column plus the 560-pixel content area gives 750,
		/// the window width.
		/// </summary>
		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			this.WidthRequest = 750;
			this.HeightRequest = 542;
			this.Name = "MainWindow";
			this.Title = Mono.Unix.Catalog.GetString("MainWindow");
			this.WindowPosition = WindowPosition.Center;
			this.eventbox_Rect = new EventBox();
			this.eventbox_Rect.Name = "eventbox_Rect";
			this.alignment_bg = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_bg.Name = "alignment_bg";
			this.vbox_main = new VBox();
			this.vbox_main.WidthRequest = 750;
			this.vbox_main.HeightRequest = 542;
			this.vbox_main.Name = "vbox_main";
			this.fixed_top = new Fixed();
			this.fixed_top.HeightRequest = 24;
			this.fixed_top.Name = "fixed_top";
			this.fixed_top.HasWindow = false;
			this.eventbox_top = new EventBox();
			this.eventbox_top.Name = "eventbox_top";
			this.image_topBackgroud = new Gtk.Image();
			this.image_topBackgroud.HeightRequest = 24;
			this.image_topBackgroud.Name = "image_topBackgroud";
			this.eventbox_top.Add(this.image_topBackgroud);
			this.fixed_top.Add(this.eventbox_top);
			this.eventbox_topMin = new EventBox();
			this.eventbox_topMin.WidthRequest = 29;
			this.eventbox_topMin.HeightRequest = 18;
			this.eventbox_topMin.Name = "eventbox_topMin";
			this.image_topMin = new ImageBin();
			this.image_topMin.WidthRequest = 29;
			this.image_topMin.HeightRequest = 18;
			this.image_topMin.Name = "image_topMin";
			this.eventbox_topMin.Add(this.image_topMin);
			this.fixed_top.Add(this.eventbox_topMin);
			// The minimize button sits at X 670 and is 29 wide, so the 47-wide close button starts
			// right after it at 699 and ends at 746.
			Fixed.FixedChild w1 = (Fixed.FixedChild)this.fixed_top[this.eventbox_topMin];
			w1.X = 670;
			this.eventbox_close = new EventBox();
			this.eventbox_close.WidthRequest = 47;
			this.eventbox_close.HeightRequest = 18;
			this.eventbox_close.Name = "eventbox_close";
			this.image_close = new ImageBin();
			this.image_close.WidthRequest = 47;
			this.image_close.HeightRequest = 18;
			this.image_close.Name = "image_close";
			this.eventbox_close.Add(this.image_close);
			this.fixed_top.Add(this.eventbox_close);
			Fixed.FixedChild w2 = (Fixed.FixedChild)this.fixed_top[this.eventbox_close];
			w2.X = 699;
			// Mac-style close and minimize icons, 16 pixels each, placed at (4,4) in the top
			// strip. Both button sets are built, and InitDefaultValue removes one of them.
			this.hbox2 = new HBox();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 2;
			this.eventbox_macClose = new EventBox();
			this.eventbox_macClose.Name = "eventbox_macClose";
			this.image_macClose = new ImageBin();
			this.image_macClose.WidthRequest = 16;
			this.image_macClose.HeightRequest = 16;
			this.image_macClose.Name = "image_macClose";
			this.eventbox_macClose.Add(this.image_macClose);
			this.hbox2.Add(this.eventbox_macClose);
			Box.BoxChild w3 = (Box.BoxChild)this.hbox2[this.eventbox_macClose];
			w3.Position = 0;
			w3.Expand = false;
			w3.Fill = false;
			this.eventbox_macMin = new EventBox();
			this.eventbox_macMin.Name = "eventbox_macMin";
			this.image_macMin = new ImageBin();
			this.image_macMin.WidthRequest = 16;
			this.image_macMin.HeightRequest = 16;
			this.image_macMin.Name = "image_macMin";
			this.eventbox_macMin.Add(this.image_macMin);
			this.hbox2.Add(this.eventbox_macMin);
			Box.BoxChild w4 = (Box.BoxChild)this.hbox2[this.eventbox_macMin];
			w4.Position = 1;
			w4.Expand = false;
			w4.Fill = false;
			this.fixed_top.Add(this.hbox2);
			Fixed.FixedChild w5 = (Fixed.FixedChild)this.fixed_top[this.hbox2];
			w5.X = 4;
			w5.Y = 4;
			this.vbox_main.Add(this.fixed_top);
			Box.BoxChild w6 = (Box.BoxChild)this.vbox_main[this.fixed_top];
			w6.Position = 0;
			w6.Expand = false;
			w6.Fill = false;
			// The title bar holds a 20-pixel spacer, the logo, and hbox7; hbox7's first child
			// expands, which pushes the login box and a 10-pixel spacer to the right edge.
			this.eventbox_title = new EventBox();
			this.eventbox_title.HeightRequest = 48;
			this.eventbox_title.Name = "eventbox_title";
			this.hbox3 = new HBox();
			this.hbox3.Name = "hbox3";
			this.alignment3 = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment3.WidthRequest = 20;
			this.alignment3.Name = "alignment3";
			this.hbox3.Add(this.alignment3);
			Box.BoxChild w7 = (Box.BoxChild)this.hbox3[this.alignment3];
			w7.Position = 0;
			w7.Expand = false;
			w7.Fill = false;
			this.hbox6 = new HBox();
			this.hbox6.Name = "hbox6";
			this.hbox6.Spacing = 15;
			this.image_logo = new ImageBin();
			this.image_logo.Name = "image_logo";
			this.hbox6.Add(this.image_logo);
			Box.BoxChild w8 = (Box.BoxChild)this.hbox6[this.image_logo];
			w8.Position = 0;
			w8.Expand = false;
			w8.Fill = false;
			this.hbox3.Add(this.hbox6);
			Box.BoxChild w9 = (Box.BoxChild)this.hbox3[this.hbox6];
			w9.Position = 1;
			w9.Expand = false;
			w9.Fill = false;
			this.hbox7 = new HBox();
			this.hbox7.Name = "hbox7";
			this.hbox7.Spacing = 10;
			this.alignment5 = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment5.Name = "alignment5";
			this.hbox7.Add(this.alignment5);
			Box.BoxChild w10 = (Box.BoxChild)this.hbox7[this.alignment5];
			w10.Position = 0;
			this.hbox_login = new HBox();
			this.hbox_login.Name = "hbox_login";
			this.hbox_login.Spacing = 6;
			this.fixed1 = new Fixed();
			this.fixed1.Name = "fixed1";
			this.fixed1.HasWindow = false;
			this.launcherlink_login = new LauncherLink();
			this.launcherlink_login.Name = "launcherlink_login";
			this.fixed1.Add(this.launcherlink_login);
			// The links are placed 14 pixels down in their Fixed containers. InitDefaultValue
			// makes them 20 high, so they span 14 to 34, and the 10-high separator at Y 20 spans
			// 20 to 30.
			Fixed.FixedChild w11 = (Fixed.FixedChild)this.fixed1[this.launcherlink_login];
			w11.Y = 14;
			this.hbox_login.Add(this.fixed1);
			Box.BoxChild w12 = (Box.BoxChild)this.hbox_login[this.fixed1];
			w12.Position = 0;
			this.fixed2 = new Fixed();
			this.fixed2.WidthRequest = 1;
			this.fixed2.Name = "fixed2";
			this.fixed2.HasWindow = false;
			this.vseparator_loginLine = new VSeparator();
			this.vseparator_loginLine.Name = "vseparator_loginLine";
			this.fixed2.Add(this.vseparator_loginLine);
			Fixed.FixedChild w13 = (Fixed.FixedChild)this.fixed2[this.vseparator_loginLine];
			w13.Y = 20;
			this.hbox_login.Add(this.fixed2);
			Box.BoxChild w14 = (Box.BoxChild)this.hbox_login[this.fixed2];
			w14.Position = 1;
			w14.Expand = false;
			w14.Fill = false;
			this.fixed3 = new Fixed();
			this.fixed3.Name = "fixed3";
			this.fixed3.HasWindow = false;
			this.launcherlink_register = new LauncherLink();
			this.launcherlink_register.Name = "launcherlink_register";
			this.fixed3.Add(this.launcherlink_register);
			Fixed.FixedChild w15 = (Fixed.FixedChild)this.fixed3[this.launcherlink_register];
			w15.Y = 14;
			this.hbox_login.Add(this.fixed3);
			Box.BoxChild w16 = (Box.BoxChild)this.hbox_login[this.fixed3];
			w16.Position = 2;
			this.hbox7.Add(this.hbox_login);
			Box.BoxChild w17 = (Box.BoxChild)this.hbox7[this.hbox_login];
			w17.Position = 1;
			w17.Expand = false;
			w17.Fill = false;
			this.alignment6 = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment6.WidthRequest = 10;
			this.alignment6.Name = "alignment6";
			this.hbox7.Add(this.alignment6);
			Box.BoxChild w18 = (Box.BoxChild)this.hbox7[this.alignment6];
			w18.Position = 2;
			w18.Expand = false;
			w18.Fill = false;
			this.hbox3.Add(this.hbox7);
			Box.BoxChild w19 = (Box.BoxChild)this.hbox3[this.hbox7];
			w19.Position = 2;
			this.eventbox_title.Add(this.hbox3);
			this.vbox_main.Add(this.eventbox_title);
			Box.BoxChild w20 = (Box.BoxChild)this.vbox_main[this.eventbox_title];
			w20.Position = 1;
			w20.Expand = false;
			w20.Fill = false;
			this.hbox__content = new HBox();
			this.hbox__content.Name = "hbox__content";
			// In the left column, the 230-high tab box and the upper divider are packed from the
			// top. The link block, the lower divider and the notice area are packed from the
			// bottom, so the first End child (the 60-high links) ends up lowest.
			this.eventbox_tab = new EventBox();
			this.eventbox_tab.WidthRequest = 190;
			this.eventbox_tab.Name = "eventbox_tab";
			this.vbox_TabTag = new VBox();
			this.vbox_TabTag.Name = "vbox_TabTag";
			this.vbox_tab = new VBox();
			this.vbox_tab.HeightRequest = 230;
			this.vbox_tab.Name = "vbox_tab";
			this.alignment7 = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment7.HeightRequest = 18;
			this.alignment7.Name = "alignment7";
			this.vbox_tab.Add(this.alignment7);
			Box.BoxChild w21 = (Box.BoxChild)this.vbox_tab[this.alignment7];
			w21.Position = 0;
			w21.Expand = false;
			w21.Fill = false;
			this.vbox_TabTag.Add(this.vbox_tab);
			Box.BoxChild w22 = (Box.BoxChild)this.vbox_TabTag[this.vbox_tab];
			w22.Position = 0;
			this.eventbox_line1 = new EventBox();
			this.eventbox_line1.HeightRequest = 1;
			this.eventbox_line1.Name = "eventbox_line1";
			this.vbox_TabTag.Add(this.eventbox_line1);
			Box.BoxChild w23 = (Box.BoxChild)this.vbox_TabTag[this.eventbox_line1];
			w23.Position = 1;
			w23.Expand = false;
			w23.Fill = false;
			this.alignment_link = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_link.HeightRequest = 60;
			this.alignment_link.Name = "alignment_link";
			this.alignment_link.LeftPadding = 20;
			// In this 2x2 table, rect2 at cell (0,0) sits beside link_solnoria and rect1 at (0,1)
			// sits beside link_cocoaChina; the 3x3 boxes are coloured in InitDefaultValue.
			this.table1 = new Table(2, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 5;
			this.link_cocoaChina = new LauncherLink();
			this.link_cocoaChina.Name = "link_cocoaChina";
			this.table1.Add(this.link_cocoaChina);
			Table.TableChild w24 = (Table.TableChild)this.table1[this.link_cocoaChina];
			w24.TopAttach = 1;
			w24.BottomAttach = 2;
			w24.LeftAttach = 1;
			w24.RightAttach = 2;
			w24.XOptions = AttachOptions.Fill;
			w24.YOptions = 0;
			this.link_solnoria = new LauncherLink();
			this.link_solnoria.Name = "link_solnoria";
			this.table1.Add(this.link_solnoria);
			Table.TableChild w25 = (Table.TableChild)this.table1[this.link_solnoria];
			w25.LeftAttach = 1;
			w25.RightAttach = 2;
			w25.XOptions = AttachOptions.Fill;
			w25.YOptions = 0;
			this.rect1 = new EventBox();
			this.rect1.WidthRequest = 3;
			this.rect1.HeightRequest = 3;
			this.rect1.Name = "rect1";
			this.table1.Add(this.rect1);
			Table.TableChild w26 = (Table.TableChild)this.table1[this.rect1];
			w26.TopAttach = 1;
			w26.BottomAttach = 2;
			w26.XOptions = 0;
			w26.YOptions = 0;
			this.rect2 = new EventBox();
			this.rect2.WidthRequest = 3;
			this.rect2.HeightRequest = 3;
			this.rect2.Name = "rect2";
			this.table1.Add(this.rect2);
			Table.TableChild w27 = (Table.TableChild)this.table1[this.rect2];
			w27.XOptions = 0;
			w27.YOptions = 0;
			this.alignment_link.Add(this.table1);
			this.vbox_TabTag.Add(this.alignment_link);
			Box.BoxChild w28 = (Box.BoxChild)this.vbox_TabTag[this.alignment_link];
			w28.PackType = PackType.End;
			w28.Position = 2;
			w28.Expand = false;
			w28.Fill = false;
			this.eventbox_line2 = new EventBox();
			this.eventbox_line2.HeightRequest = 1;
			this.eventbox_line2.Name = "eventbox_line2";
			this.vbox_TabTag.Add(this.eventbox_line2);
			Box.BoxChild w29 = (Box.BoxChild)this.vbox_TabTag[this.eventbox_line2];
			w29.PackType = PackType.End;
			w29.Position = 3;
			w29.Expand = false;
			w29.Fill = false;
			this.alignment_notice = new Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_notice.HeightRequest = 145;
			this.alignment_notice.Name = "alignment_notice";
			this.alignment_notice.LeftPadding = 5;
			this.alignment_notice.TopPadding = 5;
			this.alignment_notice.RightPadding = 5;
			this.alignment_notice.BottomPadding = 5;
			this.vbox_notice = new VBox();
			this.vbox_notice.Name = "vbox_notice";
			this.vbox_notice.Spacing = 1;
			this.alignment_notice.Add(this.vbox_notice);
			this.vbox_TabTag.Add(this.alignment_notice);
			Box.BoxChild w30 = (Box.BoxChild)this.vbox_TabTag[this.alignment_notice];
			w30.PackType = PackType.End;
			w30.Position = 4;
			this.eventbox_tab.Add(this.vbox_TabTag);
			this.hbox__content.Add(this.eventbox_tab);
			Box.BoxChild w31 = (Box.BoxChild)this.hbox__content[this.eventbox_tab];
			w31.Position = 0;
			w31.Expand = false;
			w31.Fill = false;
			// Besides eventbox_Content, this Fixed also temporarily holds the OutputWidget added
			// by ShowOutputWidget.
			this.fixed_content = new Fixed();
			this.fixed_content.WidthRequest = 560;
			this.fixed_content.HeightRequest = 470;
			this.fixed_content.Name = "fixed_content";
			this.fixed_content.HasWindow = false;
			this.eventbox_Content = new EventBox();
			this.eventbox_Content.WidthRequest = 560;
			this.eventbox_Content.HeightRequest = 470;
			this.eventbox_Content.Name = "eventbox_Content";
			this.fixed_content.Add(this.eventbox_Content);
			this.hbox__content.Add(this.fixed_content);
			Box.BoxChild w32 = (Box.BoxChild)this.hbox__content[this.fixed_content];
			w32.Position = 1;
			this.vbox_main.Add(this.hbox__content);
			Box.BoxChild w33 = (Box.BoxChild)this.vbox_main[this.hbox__content];
			w33.Position = 2;
			this.alignment_bg.Add(this.vbox_main);
			this.eventbox_Rect.Add(this.alignment_bg);
			this.Add(this.eventbox_Rect);
			// Showing the child tree before the window means the whole layout is visible,
			// including widgets that InitDefaultValue will later remove.
			if (this.Child != null) {
				this.Child.ShowAll();
			}
			// The default width is two pixels more than the 750 requested above, and Windows
			// styling in InitDefaultValue adds 2 to both size requests.
			this.DefaultWidth = 752;
			this.DefaultHeight = 542;
			this.Show();
			// OnDeleteEvent routes the window-manager close through MainWindowQuit.
			this.DeleteEvent += new DeleteEventHandler(this.OnDeleteEvent);
		}

		#region view
		/// <summary>
		/// Chinese uses the built-in strings. Other languages load LauncherLanguage.xml. If that
		/// file is missing, the built-in strings are used as well.
		/// </summary>
		private void ReadLanguage()
		{
			languageType = LauncherModel.ReadLanguageConfiguration();   
            if (languageType != LanguageType.Chinese)
            {
                string languageConfig = System.IO.Path.Combine(LauncherConsts.LauncherInfoPath, "LauncherLanguage.xml");
                if (File.Exists(languageConfig))
                    language = XmlHelper.XMLAction<LauncherLanguage>.ReadData(languageConfig);
                else
                    language = new LauncherLanguage();
            }
            else
                language = new LauncherLanguage();
		}

		/// <summary>
		/// ReadLanguage must come before InitView, because InitDefaultValue and Initlanguage read
		/// languageType and language. AutoLogin comes last and only starts the asynchronous network
		/// check.
		/// </summary>
		private void Init()
		{
			this.AllowGrow = false;
			this.Title = "Solnoria";

			ReadLanguage();

			InitView();
			this.ShowAll();
			//check automatic login
			AutoLogin();
		}

		/// <summary>
		/// InitDefaultValue runs before InitNotice, so on Mac the TopPadding of 32 survives.
		/// InitTabViewModel must run before anything that touches tabModel.
		/// </summary>
		private void InitView()
		{
			InitDefaultValue();
			InitTabViewModel();
			InitNotice();
			InitEvent();
			Initlanguage();
			InitMacMenu();
		}

		private void InitTabViewModel()
		{
			tabModel = new TabViewModel(this);
		}

        /// <summary>
        /// Returns without side effects when the user declines to stop downloads. Otherwise the
        /// download info has already been saved by IsStopDownload, and the lock, collaboration core
        /// and statistics are shut down before the GTK main loop quits.
        /// </summary>
        public  void MainWindowQuit()
		{
			if (!IsStopDownload()) {
				return;
			}

			SolutionLockHandler.Instance.ReleaseLock();
			MutualCore.Instance.Dispose();
			UserStatisticsFactory.ExitAll();
			Gtk.Application.Quit();
		}

		#endregion


		/// <summary>
		/// 退出关闭程序.
		/// </summary>
		protected void OnDeleteEvent(object sender, Gtk.DeleteEventArgs a)
		{
			MainWindowQuit();
			// RetVal true stops GTK from destroying the window, so a cancelled quit leaves it
			// fully usable; a confirmed quit ends the main loop instead.
			a.RetVal = true;
		}

		#region login and network
		/// <summary>
		/// Only checks connectivity, on a BackgroundWorker; the actual automatic sign-in happens
		/// later in RefreshWindow through MainLoginSolnoria, and only when the network is up.
		/// </summary>
		private void AutoLogin()
		{
			BackgroundWorker worker = new BackgroundWorker();

			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.RunWorkerAsync();
		}

		void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a thread-pool thread, so it touches no widgets and only records the result
			// in the static flag.
			IsNetwork = Networking.IsNetworking();
		}

		/// <summary>
		/// Must run on the GTK thread, because it adds widgets, destroys widgets and changes tab
		/// selection. It returns false so that, when used as a GLib timeout callback, it does not
		/// repeat.
		/// </summary>
		bool RefreshWindow()
		{
			if (IsNetwork) {
				MainLoginSolnoria();

				// The red dots are set only when online; offline, the tabs keep whatever state
				// TabViewModel gave them.
				tabModel.SetRedDot();

				ShowNews();
			} else {
				//没有网络，则不显示公告内容
				removeLines();
			}
            // The start page is selected here, once the network check is done and the red dots
            // are set, because the constructor only records the index.
            if (DefaultPage != DataType.GameProject)
                tabModel.tabGroup.SetDefaultSelectedIndex((int)DefaultPage);
            return false;
		}

		/// <summary>
		/// Update-manager setup and the news download run on a task thread. ContinueWith runs
		/// whether or not that task faulted, and GLib.Timeout.Add with 0 queues RefreshWindow onto
		/// the GTK main loop. If InitUpdateManager throws, GetNewsInfo is skipped and newsInfo
		/// keeps its previous value.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			      
			Task task = Task.Factory.StartNew (() => {
				//断网检查更新
                tabModel.InitUpdateManager();
					newsInfo = GetNewsInfo();
			});
			task.ContinueWith((a) => {

				GLib.Timeout.Add (0, () => {

						RefreshWindow ();

						return false;
				});

			});

		}
				
		/// <summary>
		/// Shortens an e-mail-style name for display, for example "user@mail" becomes "user...".
		/// The tag keeps the full name, so the tag no longer equals language.Login and the login
		/// link switches to its logged-in branch. The user id is then fetched with the stored
		/// access_token.
		/// </summary>
		private void ShowUserName()
		{
		    string name = userName;
            if (name.Contains("@"))
            {
                name = name.Substring(0, name.IndexOf("@")) + "...";
            }
            
			launcherlink_login.SetLableText(name);
            launcherlink_login.SetTag(userName);
            IsLogin = true;
			Login userInfo = new Login ();
			userInfo.OnResived += UserInfo_OnResived;
			userInfo.SyncSolnoriaUserInfo (access_token);
		}

		/// <summary>
		/// Stores the user id reported by the sync that ShowUserName starts.
		/// </summary>
		void UserInfo_OnResived (object sender, Modules.Communal.CocoaChina.CocoaUserArgs e)
		{
			UserID = e.User.UserID;
		}
        #endregion


		#region notice
		/// <summary>
		/// These paddings replace the ones set in Build. On Mac the TopPadding of 32 that
		/// InitDefaultValue set earlier is kept.
		/// </summary>
		private void InitNotice()
		{
			// Each link's tag carries the constant URI for that link, and its click handler passes
			// the sender on to LauncherModel.OnOpenWeb.
			launcherlink_register.SetTag(LauncherConsts.RegisterUri);

			link_solnoria.SetFontSize(12);
			link_solnoria.SetBackGroundColor(LauncherConsts.MainLeftColor);
			link_solnoria.SetForeGroundColor(LauncherConsts.TabFontNormalColor);
			link_solnoria.SetTag(LauncherConsts.WebsiteUri);
			link_solnoria.LinkClicked += Solnoria_LinkClicked;
			link_solnoria.SetLabelAlign(0f, 0.5f);

			link_cocoaChina.SetFontSize(12);
			link_cocoaChina.SetBackGroundColor(LauncherConsts.MainLeftColor);
			link_cocoaChina.SetForeGroundColor(LauncherConsts.TabFontNormalColor);
			link_cocoaChina.SetTag(LauncherConsts.BBSUri);
			link_cocoaChina.LinkClicked += CocoaChina_LinkClicked;
			link_cocoaChina.SetLabelAlign(0f, 0.5f);

			alignment_notice.LeftPadding = 16;
			if (!Platform.IsMac)
				alignment_notice.TopPadding = 14;
			alignment_notice.RightPadding = 16;
			alignment_notice.BottomPadding = 13;
		}

		/// <summary>
		/// A null result, which is what GetNewsInfo returns on failure, is handled like a missing
		/// topic: the upper divider is removed and no news widget is added.
		/// </summary>
		private void ShowNews()
		{
			if (newsInfo == null || string.IsNullOrEmpty(newsInfo.NewsTopic)) {
				removeLines ();
                return;
			}
			ActivitiesWidget newsWidget = new ActivitiesWidget (newsInfo);

			vbox_notice.Add (newsWidget);
		}

		/// <summary>
		/// Destroys the divider under the tab list. The lower divider is destroyed only for
		/// English, where InitDefaultValue has already removed the link table above it.
		/// </summary>
		private void removeLines ()
		{
			this.Remove (eventbox_line1);
			eventbox_line1.Destroy ();
			if (languageType == LanguageType.English) {
				this.Remove (eventbox_line2);
				eventbox_line2.Destroy ();
			}
		}

		/// <summary>
		/// Runs on the background task. It issues a GET to NewsUrl and deserializes the response
		/// stream as News XML. Any exception from the request or the parse is logged and turns into
		/// a null return; the using block disposes the stream on both paths.
		/// </summary>
		private News GetNewsInfo()
		{
			News result = null;
			try
			{
                using (Stream stream = LauncherHttp.GetResponseOfStream(LauncherConsts.NewsUrl, "get",String.Empty))
                {
                    result = XmlHelper.XMLAction<News>.ReadData(stream);
                }
			}
			catch(Exception ex){
                DorreNix.Basic.LogConfig.Logger.Error ("解析新闻xml:" + ex);
			}

			return result;
		}
		#endregion


		#region init default params

		/// <summary>
		/// On Windows the window is undecorated, and a 1-pixel border drawn in MainRectColor grows
		/// both size requests by 2, for example 750 to 752 wide. Other platforms get the MonoMac
		/// style Titled | DocModal through HandleShown and a notice top padding of 32.
		/// </summary>
		private void InitDefaultValue()
		{
			vseparator_loginLine.HeightRequest = 10;
			if (Platform.IsWindows) {
				this.Decorated = false;
				alignment_bg.BorderWidth = 1;
				this.HeightRequest = this.HeightRequest + 2;
				this.WidthRequest = this.WidthRequest + 2;
				eventbox_Rect.ModifyBg(StateType.Normal, LauncherConsts.MainRectColor);
			} else {
				MonoMac.AppKit.NSWindowStyle style = MonoMac.AppKit.NSWindowStyle.Titled | MonoMac.AppKit.NSWindowStyle.DocModal;
				LauncherModel.HandleShown(style, this);
				alignment_notice.TopPadding = 32;
			}

			launcherlink_login.SetFontSize(14);
			launcherlink_login.HeightRequest = 20;
			launcherlink_login.SetBackGroundColor(LauncherConsts.MainTitleColor);
			launcherlink_login.SetForeGroundColor(LauncherConsts.LoginColor);
			launcherlink_register.SetFontSize(14);
			launcherlink_register.HeightRequest = 20;
			launcherlink_register.SetBackGroundColor(LauncherConsts.MainTitleColor);
			launcherlink_register.SetForeGroundColor(LauncherConsts.LoginColor);

			vseparator_loginLine.WidthRequest = 1;
			vseparator_loginLine.ModifyBg(StateType.Normal, LauncherConsts.LoginColor);
			eventbox_title.ModifyBg(StateType.Normal, LauncherConsts.MainTitleColor);
			eventbox_tab.ModifyBg(StateType.Normal, LauncherConsts.MainLeftColor);
			eventbox_Content.ModifyBg(StateType.Normal, LauncherConsts.MainContentColor);
			eventbox_line1.ModifyBg(StateType.Normal, LauncherConsts.MainLineColor);
			eventbox_line2.ModifyBg(StateType.Normal, LauncherConsts.MainLineColor);
			rect1.ModifyBg(StateType.Normal, LauncherConsts.MonodevelopRectColor);
			rect2.ModifyBg(StateType.Normal, LauncherConsts.MonodevelopRectColor);

			image_topBackgroud.Pixbuf = Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.top.png");
			image_logo.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.logo.png"));

			// Only one button set stays in the top strip: Mac keeps the hbox2 icons, and every
			// other platform keeps the right-hand minimize and close boxes.
			if (Platform.IsMac) {
				fixed_top.Remove(eventbox_close);
				fixed_top.Remove(eventbox_topMin);
				eventbox_macMin.ModifyBg(StateType.Normal, LauncherConsts.TopColor);
				eventbox_macClose.ModifyBg(StateType.Normal, LauncherConsts.TopColor);
				image_macMin.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.mac_min1.png"));
				image_macClose.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.mac_close1.png"));
			} else {
				fixed_top.Remove(hbox2);
				eventbox_close.ModifyBg(StateType.Normal, LauncherConsts.MainTitleColor);
				eventbox_topMin.ModifyBg(StateType.Normal, LauncherConsts.MainTitleColor);
				image_topMin.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.min_1.png"));
				image_close.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.close_1.png"));
			}

			// English drops the forum and platform links entirely; other languages keep them with
			// a 9-pixel top padding.
			if (languageType == LanguageType.English) {
				alignment_link.Remove(table1);
			} else {
				alignment_link.TopPadding = 9;
			}
		}

		/// <summary>
		/// Both Mac buttons share one enter/leave pair, so hovering either one swaps both icons.
		/// Their release events reuse the close and minimize handlers of the other platform's
		/// buttons.
		/// </summary>
		private void InitEvent()
		{
			eventbox_topMin.EnterNotifyEvent += eventbox_topMin_EnterNotifyEvent;
			eventbox_topMin.LeaveNotifyEvent += eventbox_topMin_LeaveNotifyEvent;
			eventbox_topMin.ButtonReleaseEvent += eventbox_topMin_ButtonReleaseEvent;
			eventbox_close.ButtonReleaseEvent += eventbox_close_ButtonReleaseEvent;
			eventbox_close.EnterNotifyEvent += eventbox_close_EnterNotifyEvent;
			eventbox_close.LeaveNotifyEvent += eventbox_close_LeaveNotifyEvent;

			eventbox_top.ButtonPressEvent += eventbox_top_ButtonPressEvent;
			eventbox_top.ButtonReleaseEvent += eventbox_top_ButtonReleaseEvent;
			eventbox_top.MotionNotifyEvent += eventbox_top_MotionNotifyEvent;

			launcherlink_login.LinkClicked += launcherlink_login_LinkClicked;
			launcherlink_register.LinkClicked += launcherlink_register_LinkClicked;

			eventbox_macClose.EnterNotifyEvent += eventbox_mac_EnterNotifyEvent;
			eventbox_macMin.EnterNotifyEvent += eventbox_mac_EnterNotifyEvent;
			eventbox_macClose.LeaveNotifyEvent += eventbox_mac_LeaveNotifyEvent;
			eventbox_macMin.LeaveNotifyEvent += eventbox_mac_LeaveNotifyEvent;
			eventbox_macClose.ButtonPressEvent += eventbox_macClose_ButtonPressEvent;
			eventbox_macClose.ButtonReleaseEvent += eventbox_close_ButtonReleaseEvent;
			eventbox_macMin.ButtonPressEvent += eventbox_macMin_ButtonPressEvent;
			eventbox_macMin.ButtonReleaseEvent += eventbox_topMin_ButtonReleaseEvent;

			// OutputServices.Output is a static event, so messages from anywhere in the process
			// end up as an OutputWidget in this window.
			OutputServices.Output += OutputServices_Output;
		}

		private void Initlanguage()
		{
			SetDefaultLoginAndRegister();
			link_solnoria.SetLableText(language.SolnoriaDeveloperPlatform);
			link_cocoaChina.SetLableText(language.CocoaChinaForum);
		}

		/// <summary>
		/// On Mac, builds a global menu with one group holding Minimize and Quit, both bound to
		/// this window's handlers.
		/// </summary>
		private void InitMacMenu()
		{
			if (Platform.IsMac) {
				CommandManager.Main.SetMultiRootWindow(this);
				Commands.QuitCmd.Execute+= QuitCmd_Execute;
				Commands.MinimizeCmd.Execute+= MinimizeCmd_Execute;
				CommandEntrySet cmdSet1 = new CommandEntrySet();
				CommandEntrySet cmdSet2 = new CommandEntrySet();
				cmdSet2.Add(new CommandEntry(Commands.MinimizeCmd));
				cmdSet2.Add(new CommandEntry(Commands.QuitCmd));
				cmdSet1.Add(cmdSet2);
				PlatformService.SetGlobalMenu(CommandManager.Main, cmdSet1);
			}
		}

		/// <summary>
		/// The login tag is set to the Login text itself. launcherlink_login_LinkClicked treats a
		/// tag equal to language.Login as "not logged in", and the register handler treats the
		/// Signup label as "not logged in". userName and access_token are not cleared here.
		/// </summary>
		void SetDefaultLoginAndRegister()
        {
            launcherlink_login.SetLableText(language.Login);  
            launcherlink_login.SetTag(language.Login);
            launcherlink_register.SetLableText(language.Signup);
        }
		#endregion


		#region other object

		/// <summary>
		/// Filled by either login path; access_token is passed to SyncSolnoriaUserInfo and to
		/// Redirect.RedirectSolnoria.
		/// </summary>
		string userPassword;
		string access_token;
		
		/// <summary>
		/// Returns false only when download items exist and the user answers No. In every other
		/// case the download info is saved and true is returned. It casts the Download tab's widget
		/// with as and calls it directly, so that tab must hold a DownloadWidget.
		/// </summary>
		private bool IsStopDownload()
		{
			var downLoadWidget = tabModel.tabViewModelList [(int)DataType.Download].Widget as DownloadWidget;

			if (downLoadWidget.HaveDownloadItems ()) {
				var yes = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonOK;
				var no = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonCancel;
				var btn = new ButtonText (yes, no);
				var answer = MessageBox.Show (language.MessageClose, btn, MessageBoxImage.Question, null, EnumMainButton.No, null);
				if (answer == MessageBoxResult.No)
					return false;
			}
			downLoadWidget.SaveDownloadInfo ();
			return true;
		}

		#region 底部主菜单
		/// <summary>
		/// The right-hand buttons swap between the _1 image when idle and the _2 image when
		/// hovered.
		/// </summary>
		void eventbox_close_LeaveNotifyEvent (object o, LeaveNotifyEventArgs args)
		{
			this.image_close.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.close_1.png"));
			image_close.ShowAll ();
		}

		void eventbox_close_EnterNotifyEvent (object o, EnterNotifyEventArgs args)
		{
			this.image_close.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.close_2.png"));
			image_close.ShowAll ();
		}

		void eventbox_topMin_LeaveNotifyEvent (object o, LeaveNotifyEventArgs args)
		{
			this.image_topMin.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.min_1.png"));
			image_topMin.ShowAll ();
		}

		void eventbox_topMin_EnterNotifyEvent (object o, EnterNotifyEventArgs args)
		{
			this.image_topMin.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.min_2.png"));
			image_topMin.ShowAll ();
		}

		#endregion

		#region macmenus
		
		/// <summary>
		/// The Mac icons use three states: 1 when idle, 2 when hovered and 3 while pressed; the
		/// button release then runs the shared close or minimize handler.
		/// </summary>
		void eventbox_mac_LeaveNotifyEvent (object o, LeaveNotifyEventArgs args)
		{
			this.image_macMin.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_min1.png"));
			this.image_macClose.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_close1.png"));
			hbox2.ShowAll ();
		}

		void eventbox_mac_EnterNotifyEvent (object o, EnterNotifyEventArgs args)
		{
			this.image_macMin.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_min2.png"));
			this.image_macClose.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_close2.png"));
			hbox2.ShowAll ();
		}


		void eventbox_macClose_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			this.image_macClose.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_close3.png"));
			image_macClose.ShowAll ();
		}

		void eventbox_macMin_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			this.image_macMin.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.mac_min3.png"));
			image_macMin.ShowAll ();
		}
		#endregion
		#endregion

		#region event
		/// <summary>
		/// Only the primary button (1) acts, so other buttons do nothing on release.
		/// </summary>
		void eventbox_topMin_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			if (args.Event.Button == 1)
				this.GdkWindow.Iconify();
		}

		/// <summary>
		/// Quits through the static instance; RetVal true marks the event handled even when the
		/// user cancels the quit.
		/// </summary>
		void eventbox_close_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			if (args.Event.Button == 1) {
				LauncherMainWindow.MainWindowQuit ();
				args.RetVal = true;

			}
		}

		/// <summary>
		/// The label text decides the mode: Signup opens the registration page, and any other text
		/// (LogOut after a login) logs out by clearing IsLogin and restoring the default labels.
		/// </summary>
		void launcherlink_register_LinkClicked (object sender, LinkClickedEventArgs e)
		{
			if (launcherlink_register.GetLableText ()==language.Signup) {
				RegisterClicked (sender, e);
			} else { // 注销
				IsLogin = false;
				SetDefaultLoginAndRegister ();
			}
		}

		/// <summary>
		/// Opens the forum link and records a SolnoriaBBS feature-use event.
		/// </summary>
		void CocoaChina_LinkClicked (object sender, LinkClickedEventArgs e)
		{
			LauncherModel.OnOpenWeb (sender, e);
			EventCache.Instance.AddFunctionCall (new FeatureInfo("Launcher","SolnoriaBBS",true));
		}

		/// <summary>
		/// Opens the platform site and records a SolnoriaPlatform feature-use event.
		/// </summary>
		void Solnoria_LinkClicked (object sender, LinkClickedEventArgs e)
		{
			LauncherModel.OnOpenWeb (sender, e);
			EventCache.Instance.AddFunctionCall (new FeatureInfo("Launcher","SolnoriaPlatform",true));
		}

		/// <summary>
		/// Static because it uses only its arguments; it opens the register URI from the sender and
		/// records a SignUp event.
		/// </summary>
		static void RegisterClicked (object sender, LinkClickedEventArgs e)
		{
			LauncherModel.OnOpenWeb (sender, e);
			EventCache.Instance.AddFunctionCall (new FeatureInfo("Launcher","SignUp",true));
		}

		/// <summary>
		/// When logged in, only the Chinese UI acts on a click, redirecting with the access token;
		/// for other languages a logged-in click does nothing.
		/// </summary>
		void launcherlink_login_LinkClicked (object sender, LinkClickedEventArgs e)
		{
			if (launcherlink_login.GetTag ().ToString () == language.Login) {
				StartLogin ();
			} else{
				if(languageType == LanguageType.Chinese)
				{//已经登录cocoachina
					Redirect.RedirectSolnoria (access_token);
					return;
				}
			}
		}

		#region login
		/// <summary>
		/// Places the popup relative to the login link's screen origin. A link at (600,100) puts
		/// the window at (443,121) on Windows and at (415,121) elsewhere.
		/// </summary>
		public void StartLogin()
		{
			int x, y;
			launcherlink_login.GdkWindow.GetOrigin (out x, out y);

			LoginWindow window = new LoginWindow();
			window.UserLoginEvent += new EventHandler<UserLoginEventArgs>(window_UserLoginEvent);
			if (Platform.IsWindows) {
				window.Move (x - 157, y + 21);
			} else {
				window.Move(x - 185, y + 21);
			}
			window.ShowAll ();
		}

		/// <summary>
		/// The fields must be set before ShowUserName, which reads userName and access_token; the
		/// register link then becomes the logout link.
		/// </summary>
		void window_UserLoginEvent(object sender, UserLoginEventArgs e)
		{
			userName = e.UserName;
			userPassword = e.UserPassword;
			access_token = e.Access_token;
			ShowUserName ();
			launcherlink_register.SetLableText (language.LogOut);
		}


		#endregion


		/// <summary>
		/// Mac menu Quit takes the same cancellable path as the close buttons.
		/// </summary>
		void QuitCmd_Execute (object sender, DorreNix.Core.Commands.CommandRunArgs e)
		{
			LauncherMainWindow.MainWindowQuit ();
		}

		void MinimizeCmd_Execute (object sender, DorreNix.Core.Commands.CommandRunArgs e)
		{
			this.Iconify ();
		}

		/// <summary>
		/// Drag state for moving the undecorated window by its top strip: set on a left press,
		/// cleared on a left release.
		/// </summary>
		private bool isMove;
		private double mousePress_x;
		private double mousePress_y;

		#region drag
		/// <summary>
		/// Moves the window by the pointer's offset from where it was pressed, in eventbox_top
		/// coordinates. A press at x 100 followed by motion at x 130 moves the window 30 pixels
		/// right. On Mac the new Y is clamped to at least 23.
		/// </summary>
		void eventbox_top_MotionNotifyEvent (object o, MotionNotifyEventArgs args)
		{
			if (isMove) {
				double moveWidth = args.Event.X - mousePress_x;
				double moveHeight = args.Event.Y - mousePress_y;
				int x, y;
				this.GdkWindow.GetOrigin (out x, out y);
				int newX = (int)(x + moveWidth);
				int newY = (int)(y + moveHeight);
				if (Platform.IsMac && newY < 23) {
					newY = 23;
				}
				this.Move (newX, newY);
			}
		}

		void eventbox_top_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			if (args.Event.Button == 1) {
				isMove = false;
			}
		}

		/// <summary>
		/// Records the press point relative to eventbox_top; the motion handler measures against
		/// this point.
		/// </summary>
		void eventbox_top_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			if (args.Event.Button == 1) {
				isMove = true;
				mousePress_x = args.Event.X;
				mousePress_y = args.Event.Y;
			}
		}
		#endregion


		#region output
		/// <summary>
		/// Only one output message is shown at a time: an existing one is removed before the new
		/// one is added.
		/// </summary>
		void OutputServices_Output (string info)
		{
			if (outputWidget != null)
				RemoveOutputInfo ();

			ShowOutputWidget (info);
		}

		/// <summary>
		/// The widget's timer raises Elapsed on a System.Timers thread, which is why timer_Elapsed
		/// defers removal to the GTK loop.
		/// </summary>
		void ShowOutputWidget (string info)
		{
			outputWidget = new OutputWidget (info);
			outputWidget.timer.Elapsed += new ElapsedEventHandler (timer_Elapsed);
			outputWidget.timer.Start ();
			fixed_content.Add (outputWidget);

		}

		/// <summary>
		/// Returning false makes the queued removal run once.
		/// </summary>
		private void timer_Elapsed (object sender, ElapsedEventArgs e)
		{
			GLib.Timeout.Add (0, delegate {
				RemoveOutputInfo ();
				return false;
			});
		}


		/// <summary>
		/// Expects outputWidget to be non-null. It stops the timer so the widget is not removed a
		/// second time, then detaches it from fixed_content.
		/// </summary>
		private void RemoveOutputInfo ()
		{
			outputWidget.timer.Stop ();
			fixed_content.Remove (outputWidget);
			outputWidget = null;            
		}
		/// <summary>
		/// Null whenever no output message is on screen.
		/// </summary>
		OutputWidget outputWidget;
		#endregion

        #region 自动登录
        /// <summary>
		/// Signs in with the saved login when automatic login is on.
		/// </summary>
		private void MainLoginSolnoria ()
		{
			try
			{
				// The saved login supplies IsAutoLogin, UserName and UserPassword. The sign-in
				// runs on a task, so exceptions thrown inside it do not reach the catch below; the
				// result arrives through login_OnResived.
				DorreNix.ControlLib.Model.LoginInfo login = new DorreNix.ControlLib.Model.LoginInfo();
				if (login.IsAutoLogin)
				{
					Login autoLogin = new Login ();
					autoLogin.OnResived += new EventHandler<CocoaUserArgs> (login_OnResived);

					Task.Factory.StartNew(() => {
						autoLogin.SyncLoginSolnoria(login.UserName, login.UserPassword);
					});
				}
			}
			catch(Exception )
			{
			}
		}

		/// <summary>
		/// Unsubscribes first so that each Login object reports only once. A blank ErrorMsg means
		/// success; in that case the credentials are stored, the name is shown, the logout label is
		/// set and a StayLogin event is recorded. A failure leaves the window logged out.
		/// </summary>
		private void login_OnResived (object sender, CocoaUserArgs e)
		{
			Login login = sender as Login;
			if (login!=null) {
				login.OnResived -= login_OnResived;
			}
			if (string.IsNullOrWhiteSpace (e.User.ErrorMsg)) {
				userName = e.User.UserName;
				userPassword = e.User.PassWord;
				access_token = e.User.Access_token;
				ShowUserName ();
				launcherlink_register.SetLableText (language.LogOut);
				EventCache.Instance.AddFunctionCall (new FeatureInfo("Launcher","StayLogin",true));
			}
		}  
        #endregion


		#endregion


	}

}
