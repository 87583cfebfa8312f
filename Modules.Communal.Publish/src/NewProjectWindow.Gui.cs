/*
 * Builds the widget tree of the new-project dialog: a modal, non-resizable dialog window with a
 * two-by-two table of labels and inputs for name and path, then a row holding a check button and
 * the OK/Cancel pair. Build creates every widget, so the constructor calls it before Init touches
 * any field. Event handlers are connected only at the end, after layout and Show, so none of them
 * runs while the tree is still being assembled. The OK/Cancel box sits inside hbox_buttonsTop so
 * that SwitchUseSolnoria2dx can move it below the solnoria panel and back.
 */
namespace Modules.Communal.Publish
{
	public partial class NewProjectWindow
	{
		private global::Gtk.VBox vbox_main;
		private global::Gtk.Alignment alignment_base;
		private global::Gtk.Table table_base;
		private global::Gtk.Entry entry_name;
		private global::Gtk.HBox hbox_path;
		private global::Gtk.Entry entry_path;
		private global::Gtk.Button button_browse;
		private global::Gtk.Label label_name;
		private global::Gtk.Label label_path;
		/// <summary>
		/// Row under the table, with the check button packed at Start and hbox_buttonsTop packed at
		/// End.
		/// </summary>
		private global::Gtk.HBox hbox_useSolnoria;
		private global::Gtk.CheckButton checkbutton_createSolnoria;
		/// <summary>
		/// Holder for hbox_OKCancel while the solnoria option is off; SwitchUseSolnoria2dx detaches
		/// and reattaches the OK/Cancel box here.
		/// </summary>
		private global::Gtk.HBox hbox_buttonsTop;
		/// <summary>
		/// The OK/Cancel pair, kept in one box so both buttons move together between layouts.
		/// </summary>
		private global::Gtk.HBox hbox_OKCancel;
		private global::Gtk.Button buttonOk;
		private global::Gtk.Button buttonCancel;

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			// Widget Modules.Communal.Publish.NewProjectWindow
			this.Name = "Modules.Communal.Publish.NewProjectWindow";
			// Init calls SetMultiLanguage, which replaces this title, both label texts and the
			// three button labels with the current language's strings.
			this.Title = global::Mono.Unix.Catalog.GetString ("NewProjectWindow");
			this.TypeHint = global::Gdk.WindowTypeHint.Dialog;
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			// Modal, so other windows of the application get no input while the dialog is open.
			this.Modal = true;
			this.Resizable = false;
			// Container child Modules.Communal.Publish.NewProjectWindow.Gtk.Container+ContainerChild
			this.vbox_main = new global::Gtk.VBox ();
			this.vbox_main.Name = "vbox_main";
			this.vbox_main.Spacing = 6;
			this.vbox_main.BorderWidth = 18;
			// Container child vbox_main.Gtk.Box+BoxChild
			this.alignment_base = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_base.Name = "alignment_base";
			this.alignment_base.BottomPadding = 10;
			// Container child alignment_base.Gtk.Container+ContainerChild
			this.table_base = new global::Gtk.Table (2, 2, false);
			this.table_base.WidthRequest = 450;
			this.table_base.Name = "table_base";
			this.table_base.RowSpacing = 6;
			this.table_base.ColumnSpacing = 25;
			// Container child table_base.Gtk.Table+TableChild
			this.entry_name = new global::Gtk.Entry ();
			this.entry_name.HeightRequest = 26;
			this.entry_name.CanFocus = true;
			this.entry_name.Name = "entry_name";
			this.entry_name.IsEditable = true;
			this.entry_name.InvisibleChar = '●';
			this.table_base.Add (this.entry_name);
			global::Gtk.Table.TableChild nameEntryChild = ((global::Gtk.Table.TableChild)(this.table_base [this.entry_name]));
			// Table.Add attaches at column 0, row 0 with expand and fill on both axes. Moving the
			// entry to column 1 and limiting YOptions to Fill lets it take the spare width but not
			// the spare height.
			nameEntryChild.LeftAttach = 1;
			nameEntryChild.RightAttach = 2;
			nameEntryChild.YOptions = global::Gtk.AttachOptions.Fill;
			// Container child table_base.Gtk.Table+TableChild
			this.hbox_path = new global::Gtk.HBox ();
			this.hbox_path.Name = "hbox_path";
			this.hbox_path.Spacing = 6;
			// Container child hbox_path.Gtk.Box+BoxChild
			this.entry_path = new global::Gtk.Entry ();
			this.entry_path.HeightRequest = 26;
			this.entry_path.CanFocus = true;
			this.entry_path.Name = "entry_path";
			// Read-only, so the path changes only through the browse button or code.
			this.entry_path.IsEditable = false;
			this.entry_path.InvisibleChar = '●';
			this.hbox_path.Add (this.entry_path);
			global::Gtk.Box.BoxChild pathEntryChild = ((global::Gtk.Box.BoxChild)(this.hbox_path [this.entry_path]));
			pathEntryChild.Position = 0;
			// Container child hbox_path.Gtk.Box+BoxChild
			this.button_browse = new global::Gtk.Button ();
			this.button_browse.WidthRequest = 60;
			this.button_browse.HeightRequest = 26;
			this.button_browse.CanFocus = true;
			this.button_browse.Name = "button_browse";
			this.button_browse.UseUnderline = true;
			this.button_browse.Label = global::Mono.Unix.Catalog.GetString ("浏览");
			this.hbox_path.Add (this.button_browse);
			global::Gtk.Box.BoxChild browseButtonChild = ((global::Gtk.Box.BoxChild)(this.hbox_path [this.button_browse]));
			browseButtonChild.Position = 1;
			// No expand or fill, so the browse button keeps its 60-pixel width and the path entry
			// takes the rest of the row.
			browseButtonChild.Expand = false;
			browseButtonChild.Fill = false;
			this.table_base.Add (this.hbox_path);
			global::Gtk.Table.TableChild pathBoxChild = ((global::Gtk.Table.TableChild)(this.table_base [this.hbox_path]));
			// Rows and columns are half-open ranges: 1 to 2 on both axes puts the path box in row
			// 1, column 1, beside label_path.
			pathBoxChild.TopAttach = 1;
			pathBoxChild.BottomAttach = 2;
			pathBoxChild.LeftAttach = 1;
			pathBoxChild.RightAttach = 2;
			pathBoxChild.YOptions = global::Gtk.AttachOptions.Fill;
			// Container child table_base.Gtk.Table+TableChild
			this.label_name = new global::Gtk.Label ();
			this.label_name.Name = "label_name";
			// Xalign 1 right-aligns each label against its input.
			this.label_name.Xalign = 1F;
			this.label_name.LabelProp = global::Mono.Unix.Catalog.GetString ("项目名称");
			this.table_base.Add (this.label_name);
			global::Gtk.Table.TableChild nameLabelChild = ((global::Gtk.Table.TableChild)(this.table_base [this.label_name]));
			// Fill without Expand keeps the label column as narrow as the widest label, so column
			// 1 gets all spare width.
			nameLabelChild.XOptions = global::Gtk.AttachOptions.Fill;
			nameLabelChild.YOptions = global::Gtk.AttachOptions.Fill;
			// Container child table_base.Gtk.Table+TableChild
			this.label_path = new global::Gtk.Label ();
			this.label_path.Name = "label_path";
			this.label_path.Xalign = 1F;
			this.label_path.LabelProp = global::Mono.Unix.Catalog.GetString ("项目路径");
			this.table_base.Add (this.label_path);
			global::Gtk.Table.TableChild pathLabelChild = ((global::Gtk.Table.TableChild)(this.table_base [this.label_path]));
			pathLabelChild.TopAttach = 1;
			pathLabelChild.BottomAttach = 2;
			pathLabelChild.XOptions = global::Gtk.AttachOptions.Fill;
			pathLabelChild.YOptions = global::Gtk.AttachOptions.Fill;
			this.alignment_base.Add (this.table_base);
			this.vbox_main.Add (this.alignment_base);
			global::Gtk.Box.BoxChild alignmentChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.alignment_base]));
			alignmentChild.Position = 0;
			// Not expanding, so any extra window height doesn't stretch the table.
			alignmentChild.Expand = false;
			alignmentChild.Fill = false;
			// Container child vbox_main.Gtk.Box+BoxChild
			this.hbox_useSolnoria = new global::Gtk.HBox ();
			this.hbox_useSolnoria.Name = "hbox_useSolnoria";
			this.hbox_useSolnoria.Spacing = 6;
			// Container child hbox_useSolnoria.Gtk.Box+BoxChild
			this.checkbutton_createSolnoria = new global::Gtk.CheckButton ();
			this.checkbutton_createSolnoria.HeightRequest = 26;
			this.checkbutton_createSolnoria.CanFocus = true;
			this.checkbutton_createSolnoria.Name = "checkbutton_createSolnoria";
			this.checkbutton_createSolnoria.Label = global::Mono.Unix.Catalog.GetString ("生成Cocos2d-x项目");
			this.checkbutton_createSolnoria.DrawIndicator = true;
			this.checkbutton_createSolnoria.UseUnderline = true;
			this.hbox_useSolnoria.Add (this.checkbutton_createSolnoria);
			global::Gtk.Box.BoxChild createSolnoriaChild = ((global::Gtk.Box.BoxChild)(this.hbox_useSolnoria [this.checkbutton_createSolnoria]));
			createSolnoriaChild.Position = 0;
			// Expand false keeps the check button at its natural width at the left edge.
			createSolnoriaChild.Expand = false;
			// Container child hbox_useSolnoria.Gtk.Box+BoxChild
			this.hbox_buttonsTop = new global::Gtk.HBox ();
			this.hbox_buttonsTop.Name = "hbox_buttonsTop";
			this.hbox_buttonsTop.Spacing = 6;
			// Container child hbox_buttonsTop.Gtk.Box+BoxChild
			this.hbox_OKCancel = new global::Gtk.HBox ();
			this.hbox_OKCancel.Name = "hbox_OKCancel";
			this.hbox_OKCancel.Spacing = 6;
			// Container child hbox_OKCancel.Gtk.Box+BoxChild
			this.buttonOk = new global::Gtk.Button ();
			this.buttonOk.WidthRequest = 70;
			this.buttonOk.HeightRequest = 26;
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.hbox_OKCancel.Add (this.buttonOk);
			global::Gtk.Box.BoxChild okButtonChild = ((global::Gtk.Box.BoxChild)(this.hbox_OKCancel [this.buttonOk]));
			// Both buttons are packed at End, so Position 0 is the rightmost. By default OK sits
			// at the right and Cancel to its left, and ChangeButtonsPosition swaps this on Windows.
			okButtonChild.PackType = global::Gtk.PackType.End;
			okButtonChild.Position = 0;
			okButtonChild.Expand = false;
			okButtonChild.Fill = false;
			// Container child hbox_OKCancel.Gtk.Box+BoxChild
			this.buttonCancel = new global::Gtk.Button ();
			this.buttonCancel.WidthRequest = 70;
			this.buttonCancel.HeightRequest = 26;
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			this.hbox_OKCancel.Add (this.buttonCancel);
			global::Gtk.Box.BoxChild cancelButtonChild = ((global::Gtk.Box.BoxChild)(this.hbox_OKCancel [this.buttonCancel]));
			cancelButtonChild.PackType = global::Gtk.PackType.End;
			cancelButtonChild.Position = 1;
			cancelButtonChild.Expand = false;
			cancelButtonChild.Fill = false;
			this.hbox_buttonsTop.Add (this.hbox_OKCancel);
			global::Gtk.Box.BoxChild okCancelChild = ((global::Gtk.Box.BoxChild)(this.hbox_buttonsTop [this.hbox_OKCancel]));
			okCancelChild.Position = 0;
			okCancelChild.Expand = false;
			okCancelChild.Fill = false;
			this.hbox_useSolnoria.Add (this.hbox_buttonsTop);
			global::Gtk.Box.BoxChild buttonsTopChild = ((global::Gtk.Box.BoxChild)(this.hbox_useSolnoria [this.hbox_buttonsTop]));
			// Packed at End, so the OK/Cancel pair sits at the right of the check-button row.
			buttonsTopChild.PackType = global::Gtk.PackType.End;
			buttonsTopChild.Position = 1;
			buttonsTopChild.Expand = false;
			buttonsTopChild.Fill = false;
			this.vbox_main.Add (this.hbox_useSolnoria);
			global::Gtk.Box.BoxChild useSolnoriaChild = ((global::Gtk.Box.BoxChild)(this.vbox_main [this.hbox_useSolnoria]));
			useSolnoriaChild.Position = 1;
			useSolnoriaChild.Expand = false;
			useSolnoriaChild.Fill = false;
			this.Add (this.vbox_main);
			// This shows the child widgets before the window appears. SolnoriaSetting is not added
			// here, so it stays hidden until the checkbox is toggled on.
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// 486 is the 450-pixel table width plus the 18-pixel border on each side (450 + 2 ×
			// 18).
			this.DefaultWidth = 486;
			this.DefaultHeight = 136;
			// The window is already visible when Build returns, before Init fills in the entries.
			this.Show ();
			// Attached to vbox_main rather than the window, so it receives key presses as they
			// bubble up from whichever child has focus.
			this.vbox_main.KeyPressEvent += new global::Gtk.KeyPressEventHandler (this.OnWindowKeyPressed);
			this.button_browse.Clicked += new global::System.EventHandler (this.OnButtonBrowseClicked);
			// Connected here, before Init runs, so Init's own assignment to entry_name.Text
			// already reaches OnEntryNameChanged.
			this.entry_name.Changed += new global::System.EventHandler (this.OnEntryNameChanged);
			// Toggling runs OnUseSolnoriaToggled, which rebuilds the layout and refreshes the OK
			// button.
			this.checkbutton_createSolnoria.Toggled += new global::System.EventHandler (this.OnUseSolnoriaToggled);
			this.buttonCancel.Clicked += new global::System.EventHandler (this.OnButtonCancelClicked);
			this.buttonOk.Clicked += new global::System.EventHandler (this.OnButtonOKClicked);
		}
	}
}
