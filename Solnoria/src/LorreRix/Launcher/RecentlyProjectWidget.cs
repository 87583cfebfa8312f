/*
 * Shows one recent project as a row: its bold name above a shortened path, an open link for
 * LorreRix and a second open link for Code IDE. The Code IDE link appears only when the project's
 * folder holds a ".project" file. The constructor runs Build, stores the model, and then runs
 * Init, InitView, InitValue and InitEvent in that order, because each later step depends on an
 * earlier one. Init decides IsHaveCodeIDE, InitView creates the links, InitValue labels them and
 * InitEvent wires them. A click on either link raises OpenClicked with Tag, which holds the model,
 * and the StartEnum value of the chosen tool.
 */
using System;
using System.ComponentModel;
using Gtk;
using DorreNix.Core;
using LorreRix.Launcher.Model;
using System.IO;
using Solnoria;

namespace LorreRix.Launcher
{
	[ToolboxItem(true)]
	public class RecentlyProjectWidget : Gtk.Bin
	{
		LauncherLink launcherlink_OpenDorreNix;
		LauncherLink launcherlink_OpenCodeIDE;
		/// <summary>
		/// Set to the model by InitValue; both click handlers read it at click time, so a caller
		/// that replaces it changes what OpenClicked reports.
		/// </summary>
		public object Tag;
		/// <summary>
		/// Set by Init and read by InitView and InitValue; it stays false unless a file named
		/// exactly .project sits beside the project file.
		/// </summary>
		bool IsHaveCodeIDE;
		public event EventHandler<OpenClickedEventArgs> OpenClicked;
		
		ProjectItemModel Content;
		
		private Gtk.VBox vbox1;
		private Gtk.Alignment alignment_view;
		private Gtk.Table table_view;
		private Gtk.Alignment alignment_line;
		private Gtk.ImageBin image_line;
		private Gtk.Label label_LorreRix;
		private Gtk.Label label_CodeIDE;
		private Gtk.Label label_path;
		private Gtk.Label label_Title;
		
		public RecentlyProjectWidget (ProjectItemModel content)
		{
			Build ();
			Content = content;
			Init ();
			InitView ();
			InitValue ();
			InitEvent ();
		}
		
		void Init ()
		{
			
			// Checks only the folder holding the project file, not subfolders; a missing folder
			// counts as empty. The name match is exact and case-sensitive.
			DirectoryInfo dir = new DirectoryInfo (System.IO.Path.GetDirectoryName (Content.LocalPath));
			FileInfo[] files = dir.Exists ? dir.GetFiles () : new FileInfo[0];
			foreach (var item in files) {    
				if (item.Name == ".project") {
					IsHaveCodeIDE = true;
					break;
				}
			}
		}
		
		void InitView ()
		{
			launcherlink_OpenDorreNix = new LauncherLink ("Solnoria.Launcher.Image.LorreRix.png");
			launcherlink_OpenDorreNix.Name = "launcherlink_OpenDorreNix";
			table_view.Add (launcherlink_OpenDorreNix);
			// The table has 2 rows and 4 columns; this link goes in column 1 of row 0, next to the
			// title in column 0, and XOptions 0 keeps it at its natural width.
			Gtk.Table.TableChild w3 = ((Gtk.Table.TableChild)(table_view[launcherlink_OpenDorreNix]));
			w3.LeftAttach = 1;
			w3.RightAttach = 2;
			w3.XOptions = 0;
			w3.YOptions = Gtk.AttachOptions.Fill;
			
			// Column 3 of row 0 stays empty when no .project file was found; the separator in
			// column 2 is still shown.
			if (IsHaveCodeIDE) {
				launcherlink_OpenCodeIDE = new LauncherLink ("Solnoria.Launcher.Image.CodeIDE.png");
				launcherlink_OpenCodeIDE.Name = "launcherlink_OpenCodeIDE";
				launcherlink_OpenCodeIDE.SetBackGroundColor (LauncherConsts.MainContentColor);
				launcherlink_OpenCodeIDE.SetForeGroundColor (LauncherConsts.ContentLabelColor1);
				launcherlink_OpenCodeIDE.SetLableText (MainWindow.language.Open);
				table_view.Add (launcherlink_OpenCodeIDE);
				Gtk.Table.TableChild w4 = ((Gtk.Table.TableChild)(table_view[launcherlink_OpenCodeIDE]));
				w4.LeftAttach = 3;
				w4.RightAttach = 4;
				w4.XOptions = 0;
				w4.YOptions = Gtk.AttachOptions.Fill;
				
				// Wired here rather than in InitEvent because this link exists only in this
				// branch.
				launcherlink_OpenCodeIDE.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherlink_OpenCodeIDE_ButtonReleaseEvent);
			}
			label_Title.ModifyFg (StateType.Normal, LauncherConsts.TabFontNormalColor);
			label_path.ModifyFg (StateType.Normal, LauncherConsts.TabFontNormalColor);
			image_line.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.halvingLine.png"));
			
			launcherlink_OpenDorreNix.SetBackGroundColor (LauncherConsts.MainContentColor);
			launcherlink_OpenDorreNix.SetForeGroundColor (LauncherConsts.ContentLabelColor1);
			
			label_LorreRix.ModifyFg (StateType.Normal, LauncherConsts.DescribeColor);
			label_CodeIDE.ModifyFg (StateType.Normal, LauncherConsts.DescribeColor);
			
			// This 1-pixel-high image is moved to position 1 of vbox1, so it sits directly below
			// the table, which Build placed at position 0.
			ImageBin image = new ImageBin ();
			image.HeightRequest = 1;
			image.SetImageView (ImageIcon.GetIcon ("Solnoria.Launcher.Image.imaginaryLine.png"));
			this.vbox1.PackStart (image, false, false, 0);
			((Gtk.Box.BoxChild)this.vbox1 [image]).Position = 1;
		}
		
		void InitValue ()
		{
			// The name is escaped because the label uses markup; a name such as A&B becomes
			// A&amp;B and renders as typed instead of breaking the markup.
			label_Title.LabelProp = "<b>" + GLib.Markup.EscapeText (Content.Name) + "</b>";
			string path = Content.LocalPath;
			// Keeps the tail of long paths: with a limit of 40 and a 50-character path, the last
			// 40 characters follow the "..." prefix, 43 characters in all.
			if (path.Length > LauncherConsts.DefaultMaxLength) {
				path = "..." + Content.LocalPath.Substring (Content.LocalPath.Length - LauncherConsts.DefaultMaxLength, LauncherConsts.DefaultMaxLength);
			}
			label_path.Text = path;
			launcherlink_OpenDorreNix.SetLableText (MainWindow.language.Open);
			label_LorreRix.Text = "LorreRix";
			// A fixed width keeps column 3 at least 60 pixels wide even when the label is emptied
			// below.
			label_CodeIDE.WidthRequest = 60;
			if (IsHaveCodeIDE) {
				label_CodeIDE.Text = "Code IDE";
			} else {
				label_CodeIDE.Text = string.Empty;
			}
			Tag = Content;
		}
		
		void InitEvent ()
		{
			launcherlink_OpenDorreNix.ButtonReleaseEvent += new ButtonReleaseEventHandler (launcherlink_OpenDorreNix_ButtonReleaseEvent);
		}
		
		void launcherlink_OpenCodeIDE_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			// Subscribers receive the clicked link as sender, not this widget.
			if (OpenClicked != null) {
				OpenClicked (o, new OpenClickedEventArgs (Tag, StartEnum.CodeIDE));
			}
		}
		
		void launcherlink_OpenDorreNix_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			if (OpenClicked != null) {
				OpenClicked (o, new OpenClickedEventArgs (Tag, StartEnum.LorreRix));
			}
		}
		
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.HeightRequest = 64;
			this.Name = "LorreRix.Launcher.RecentlyProjectWidget";
			this.vbox1 = new Gtk.VBox ();
			this.vbox1.Name = "vbox1";
			this.vbox1.Spacing = 6;
			this.alignment_view = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_view.Name = "alignment_view";
			this.alignment_view.TopPadding = 12;
			this.table_view = new Gtk.Table (2, 4, false);
			this.table_view.Name = "table_view";
			this.table_view.RowSpacing = 6;
			this.table_view.ColumnSpacing = 10;
			this.alignment_line = new Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_line.Name = "alignment_line";
			this.image_line = new Gtk.ImageBin ();
			this.image_line.Name = "image_line";
			this.alignment_line.Add (this.image_line);
			this.table_view.Add (this.alignment_line);
			// The separator image fills column 2 of row 0, between the two links.
			Gtk.Table.TableChild w1 = ((Gtk.Table.TableChild)(this.table_view [this.alignment_line]));
			w1.LeftAttach = 2;
			w1.RightAttach = 3;
			w1.XOptions = Gtk.AttachOptions.Fill;
			w1.YOptions = Gtk.AttachOptions.Fill;
			this.label_LorreRix = new Gtk.Label ();
			this.label_LorreRix.Name = "label_LorreRix";
			this.label_LorreRix.LabelProp = Mono.Unix.Catalog.GetString ("LorreRix");
			this.table_view.Add (this.label_LorreRix);
			Gtk.Table.TableChild w2 = ((Gtk.Table.TableChild)(this.table_view [this.label_LorreRix]));
			w2.TopAttach = 1;
			w2.BottomAttach = 2;
			w2.LeftAttach = 1;
			w2.RightAttach = 2;
			w2.XOptions = Gtk.AttachOptions.Fill;
			w2.YOptions = Gtk.AttachOptions.Fill;
			this.label_CodeIDE = new Gtk.Label ();
			this.label_CodeIDE.Name = "label_CodeIDE";
			this.label_CodeIDE.LabelProp = Mono.Unix.Catalog.GetString ("Code IDE");
			this.table_view.Add (this.label_CodeIDE);
			Gtk.Table.TableChild w3 = ((Gtk.Table.TableChild)(this.table_view [this.label_CodeIDE]));
			w3.TopAttach = 1;
			w3.BottomAttach = 2;
			w3.LeftAttach = 3;
			w3.RightAttach = 4;
			w3.XOptions = Gtk.AttachOptions.Fill;
			w3.YOptions = Gtk.AttachOptions.Fill;
			this.label_path = new Gtk.Label ();
			this.label_path.Name = "label_path";
			this.label_path.Xalign = 0F;
			this.table_view.Add (this.label_path);
			Gtk.Table.TableChild w4 = ((Gtk.Table.TableChild)(this.table_view [this.label_path]));
			w4.TopAttach = 1;
			w4.BottomAttach = 2;
			// label_path keeps the default columns 0 to 1, so it sits below the title, which also
			// uses column 0 of row 0.
			w4.YOptions = Gtk.AttachOptions.Fill;
			this.label_Title = new Gtk.Label ();
			this.label_Title.Name = "label_Title";
			this.label_Title.Xalign = 0F;
			this.label_Title.UseMarkup = true;
			this.table_view.Add (this.label_Title);
			Gtk.Table.TableChild w5 = ((Gtk.Table.TableChild)(this.table_view [this.label_Title]));
			w5.YOptions = Gtk.AttachOptions.Fill;
			this.alignment_view.Add (this.table_view);
			this.vbox1.Add (this.alignment_view);
			Gtk.Box.BoxChild w6 = ((Gtk.Box.BoxChild)(this.vbox1 [this.alignment_view]));
			w6.Position = 0;
			this.Add (this.vbox1);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The children are shown but the widget itself is hidden, so whoever adds it must call
			// Show for the row to appear.
			this.Hide ();
		}
	}
	
	/// <summary>
	/// Carries the model taken from the widget's Tag and the tool to open; both values are fixed at
	/// construction.
	/// </summary>
	public class OpenClickedEventArgs:EventArgs
	{
		public OpenClickedEventArgs (object tag, StartEnum startItem)
		{
			Tag = tag;
			StartItem = startItem;
		}
		
		public object Tag {
			get;
			private set;
		}
		
		public StartEnum StartItem {
			get;
			private set;
		}
	}
}
