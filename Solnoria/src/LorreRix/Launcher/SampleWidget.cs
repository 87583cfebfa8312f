/*
 * Shows the sample catalogue as pages of up to 12 tiles, with a page selector below when there is
 * more than one page. The full list is read once from SampleItemFactory. Each page change replaces
 * the single table in alignment_addTable with a new one built by SampleTable. Opening a local
 * sample asks for a name and folder, copies the sample's project folder there, renames its .ccs
 * file and solution if the name changed, and opens the copy through ProjectLoadHelp.
 */
using System;
using System.Collections.Generic;
using Solnoria;

namespace LorreRix.Launcher
{
	[global::System.ComponentModel.ToolboxItem(true)]
	public class SampleWidget : global::Gtk.Bin
	{
		/// <summary>
		/// Stays 1 when no samples are loaded.
		/// </summary>
		private int totalPageNum = 1;//总页数
		private global::Gtk.VBox vbox1;

		private global::Gtk.HBox hbox1;

		private global::Gtk.Alignment alignment1;

		private global::Gtk.Alignment alignment_addTable;

		private global::Gtk.Alignment alignment2;

		private global::Gtk.HBox hbox2;

		private global::Gtk.Alignment alignment3;

		private global::Gtk.Alignment alignment_addPageButton;

		private global::Gtk.Alignment alignment4;

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			// Widget LorreRix.Launcher.SampleWidget
			Stetic.BinContainer.Attach (this);
			// Two rows, the table row and the page-button row; each middle child sits between two
			// expanding alignments, so it is centred at its natural width.
			this.WidthRequest = 560;
			this.HeightRequest = 470;
			this.Name = "LorreRix.Launcher.SampleWidget";
			// Container child LorreRix.Launcher.SampleWidget.Gtk.Container+ContainerChild
			this.vbox1 = new global::Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			// Container child vbox1.Gtk.Box+BoxChild
			this.hbox1 = new global::Gtk.HBox ();
			this.hbox1.Name = "hbox1";
			// Container child hbox1.Gtk.Box+BoxChild
			this.alignment1 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.hbox1.Add (this.alignment1);
			global::Gtk.Box.BoxChild w1 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment1]));
			w1.Position = 0;
			// Container child hbox1.Gtk.Box+BoxChild
			this.alignment_addTable = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_addTable.Name = "alignment_addTable";
			this.hbox1.Add (this.alignment_addTable);
			global::Gtk.Box.BoxChild w2 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment_addTable]));
			w2.Position = 1;
			w2.Expand = false;
			w2.Fill = false;
			// Container child hbox1.Gtk.Box+BoxChild
			this.alignment2 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment2.Name = "alignment2";
			this.hbox1.Add (this.alignment2);
			global::Gtk.Box.BoxChild w3 = ((global::Gtk.Box.BoxChild)(this.hbox1 [this.alignment2]));
			w3.Position = 2;
			this.vbox1.Add (this.hbox1);
			global::Gtk.Box.BoxChild w4 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.hbox1]));
			w4.Position = 0;
			// Container child vbox1.Gtk.Box+BoxChild
			this.hbox2 = new global::Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			// Container child hbox2.Gtk.Box+BoxChild
			this.alignment3 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment3.Name = "alignment3";
			this.hbox2.Add (this.alignment3);
			global::Gtk.Box.BoxChild w5 = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment3]));
			w5.Position = 0;
			// Container child hbox2.Gtk.Box+BoxChild
			this.alignment_addPageButton = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_addPageButton.Name = "alignment_addPageButton";
			this.hbox2.Add (this.alignment_addPageButton);
			global::Gtk.Box.BoxChild w6 = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment_addPageButton]));
			w6.Position = 1;
			w6.Expand = false;
			w6.Fill = false;
			// Container child hbox2.Gtk.Box+BoxChild
			this.alignment4 = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment4.Name = "alignment4";
			this.hbox2.Add (this.alignment4);
			global::Gtk.Box.BoxChild w7 = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment4]));
			w7.Position = 2;
			this.vbox1.Add (this.hbox2);
			global::Gtk.Box.BoxChild w8 = ((global::Gtk.Box.BoxChild)(this.vbox1 [this.hbox2]));
			w8.Position = 1;
			this.Add (this.vbox1);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			this.Hide ();
		}

		private System.Collections.ObjectModel.ObservableCollection<SampleItemWidget> SampleUCList = null;

		private Solnoria.Launcher.Model.SampleTable sampleTable=new Solnoria.Launcher.Model.SampleTable();

		public SampleWidget()
		{
			Build();
			Init ();
		}

		private void Init()
		{
			InitData ();
		}

		private const int OnePageCount = 12;//一页显示的数量

		private List<Solnoria.Launcher.Model.Demo> allDemoList = null;

		private void InitData()
		{
			allDemoList = SampleItemFactory.GetSampleList ();
			// With no samples nothing is subscribed and no table or buttons are added, so the page
			// stays empty.
			if (allDemoList == null || allDemoList.Count == 0) {
				return;
			}
			SampleUCList = new System.Collections.ObjectModel.ObservableCollection<SampleItemWidget> ();
			//打开示例的逻辑
			sampleTable.OpenSample += OnOpenSample;
			// Ceiling division: 25 samples give 25/12 = 2 plus 1 for the remainder, so 3 pages,
			// while 24 give exactly 2.
			totalPageNum = allDemoList.Count / OnePageCount + ((allDemoList.Count % OnePageCount) > 0 ? 1 : 0);
			// A single page gets 40 px above and below the table; several pages get only 18,
			// leaving room for the page buttons.
			uint alignLength = (uint)(totalPageNum < 2 ? 40 : 18);
			alignment_addTable.TopPadding = alignment_addTable.BottomPadding = alignLength;
			if (totalPageNum < 2) {//按需要显示下面的按钮，可以不显示
				ShowDemoList (1);
				return;
			}
			//当大于一页的时候才显示前后页的按钮
			alignment_addPageButton.BottomPadding = 25;
			Solnoria.Launcher.Model.PageButtonView buttonView = new Solnoria.Launcher.Model.PageButtonView(totalPageNum);
			buttonView.SelectedChangeEvent += new EventHandler<Solnoria.Launcher.SelectedChangeEventArgs> (pagebuttonView_SelectedChangeEvent);
			// No table is built directly on this path. ShowDemoList runs only from the handler
			// attached just above, which is why it is attached before page 1 is selected.
			buttonView.SetSelectedItemIndex (1);
			alignment_addPageButton.Add (buttonView);
			buttonView.ShowAll ();
		}

		private void pagebuttonView_SelectedChangeEvent (object sender, Solnoria.Launcher.SelectedChangeEventArgs e)
		{
			ShowDemoList (e.SelectedIndex);
		}

		private List<Solnoria.Launcher.Model.Demo> GetCurrentPageList(int currentpagenum)
		{
			// Pages are 1-based. Page 3 of 25 starts at index 24 with 25 - 24 = 1 left, so it
			// shows one demo; full pages take 12.
			int remainNum = allDemoList.Count - (currentpagenum - 1) * OnePageCount;
			int realCount = remainNum > OnePageCount ? OnePageCount : remainNum;
			return allDemoList.GetRange ((currentpagenum - 1) * OnePageCount, realCount);
		}

		private Gtk.ScrolledWindow currentTable;

		private void ShowDemoList(int currentpageNum)
		{
			List<Solnoria.Launcher.Model.Demo> items = GetCurrentPageList (currentpageNum);
			SampleUCList.Clear ();
			// The old table is removed before the new one is added, because an Alignment holds a
			// single child.
			alignment_addTable.Remove (currentTable);
			currentTable=sampleTable.CreatTable (items, currentpageNum);
			alignment_addTable.Add (currentTable);
			this.ShowAll ();
		}

		private void OnOpenSample(object sender, SampleClickedEventArgs e)
		{
			Solnoria.Launcher.Model.Demo sampleItem = e.SampleModel;
			// Remote samples are ignored; an exception while setting up the save dialog is logged
			// with the sample name instead of being propagated.
			try {
				//本地的直接打开
				if (!sampleItem.IsLocal) {
					return;
				}
				AskToSaveSampleProject (sampleItem);
			} catch (Exception ex) {
				DorreNix.Basic.LogConfig.Output.Error ("Open sample project failed. Sample is " + sampleItem.Name,ex);
			}
		}

		private void AskToSaveSampleProject(Solnoria.Launcher.Model.Demo sampleItem)
		{
			string title = MainWindow.language.SaveAs;
			NewProjectWindow projectWindow = new NewProjectWindow (title, false);
		
			// The dialog opens with the sample name and the last browse location.
			string savePath = DorreNix.Core.Services.RecentFileService.LastBrowserLocation;
			projectWindow.SetWindowsDefaultValue (sampleItem.Name, savePath);
			projectWindow.NewProjectEvent += (object sender, LorreRix.Launcher.Model.LauncherNewProjectEventArgs args) =>
			{
				// The project goes into a subfolder named after the chosen project, e.g. folder
				// Work and name Bar give Work/Bar, and the parent folder is remembered as the
				// browse location.
				string projectDir=System.IO.Path.Combine(args.ProjectDir, args.ProjectName);
				DorreNix.Core.Services.RecentFileService.LastBrowserLocation = args.ProjectDir;
				LoadSampleProject(sampleItem, projectDir,args.ProjectName);
			};
			projectWindow.ShowAll ();
		}

		/// <summary>
		/// 加载工程
		/// 加载已有的工程
		/// </summary>
		/// <param name="sampleItem">Sample item.</param>
		/// <param name="projectDir">Project dir.</param>
		private void LoadSampleProject(Solnoria.Launcher.Model.Demo sampleItem, string projectDir,string projectName)
		{
			//拷贝本地工程到 你需要保存的地方 返回ccs的路径
			string projectPath = CopySampleProject (sampleItem, projectDir,projectName);
			// The returned .ccs path is wrapped in a ProjectItemModel and opened the same way a
			// recent project is.
			DorreNix.Core.ProjectItemModel itemModel = new DorreNix.Core.ProjectItemModel (projectPath);

			ProjectLoadHelp.Instance.OpenProject (itemModel);
		}

		/// <summary>
		/// Copies the sample project.
		/// </summary>
		/// <returns>The new ccs file.</returns>
		/// <param name="sampleItem">本地示例 包含工程地址</param>
		/// <param name="newDir">工程另存为的地方，newDir</param>
		private string CopySampleProject(Solnoria.Launcher.Model.Demo sampleItem, MonoDevelop.Core.FilePath newDir,string projectName)
		{
			// Both paths lie inside newDir, and the copied file keeps the sample's name until
			// renamed. For example, sample Foo saved as Bar turns newDir/Foo.ccs into
			// newDir/Bar.ccs. ChangeSolutionName then replaces Foo with Bar through that file.
			// When the names match, the copy is returned as is.
			string ccsPath = newDir.Combine (sampleItem.Name + ".ccs");
			string newccsPath = newDir.Combine (projectName + ".ccs");
			//拷贝文件夹
			MonoDevelop.Core.FileService.CopyDirectory (sampleItem.ProjectDir, newDir);
			//修改cs文件
			if (sampleItem.Name != projectName) {
				MonoDevelop.Core.FileService.RenameFile (ccsPath, newccsPath);
				MonoDevelop.Core.IProgressMonitor monitor = new MonoDevelop.Core.ProgressMonitoring.SimpleProgressMonitor ();
				DorreNix.Core.Services.ProjectsService.ChangeSolutionName (monitor, newccsPath, sampleItem.Name, projectName);//只修改相关文件夹下的内容
			}
			return newccsPath;
		}

	}
}
