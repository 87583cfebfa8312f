/*
 * Builds the widget tree for the serial-frame dialog: a two-by-two table of labels and entry
 * slots, a check button, and Cancel and OK buttons in the action area. The two alignment slots are
 * left empty here, and the entry widgets are added to them later by InitView in the other part of
 * the class. Several values set here are later overridden there: the check button state, the label
 * texts and, on Windows, the button order. Build ends by showing the child widgets and the dialog.
 */
namespace Modules.Animation
{
	public partial class CreateSerialFrameDlg
	{
		private global::Gtk.VBox vbox2;
		private global::Gtk.Table table_main;
		private global::Gtk.Alignment alignment1;
		private global::Gtk.Label startlabel;
		private global::Gtk.Alignment alignment2;
		private global::Gtk.Label intervalabel;
		private global::Gtk.HBox hbox1;
		private global::Gtk.Alignment alignment_startbox;
		private global::Gtk.Label framelable1;
		private global::Gtk.HBox hbox2;
		private global::Gtk.Alignment alignment_intervalbox;
		private global::Gtk.Label framelable2;
		private global::Gtk.CheckButton duplicateCheckBtn;
		private global::Gtk.Button buttonCancel;
		private global::Gtk.Button buttonOk;

		/// <summary>
		/// Must run before any code that reaches these fields, because it is what creates them;
		/// both constructors call it first.
		/// </summary>
		protected virtual void Build()
		{
			global::Stetic.Gui.Initialize(this);
			this.WidthRequest = 300;
			this.HeightRequest = 180;
			this.Name = "Modules.Animation.CreateSerialFrameDlg";
			this.TypeHint = global::Gdk.WindowTypeHint.Dialog;
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;
			this.Modal = true;
			this.BorderWidth = 8;
			this.Resizable = false;
			// Together with Resizable false, this keeps the dialog at its requested 300 by 180
			// size.
			this.AllowGrow = false;

			global::Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.Spacing = 6;

			this.vbox2 = new global::Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 15;
			this.vbox2.BorderWidth = 15;

			// Two rows and two columns with homogeneous false, so each column takes its own
			// natural width: labels go on the left and entry boxes on the right.
			this.table_main = new global::Gtk.Table(2, 2, false);
			this.table_main.Name = "table_main";
			this.table_main.RowSpacing = 15;
			this.table_main.ColumnSpacing = 6;

			// Alignment(0.5, 0.5, 1, 1) centers the child and lets it stretch to fill the whole
			// cell; every alignment in this dialog uses these values.
			this.alignment1 = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment1.WidthRequest = 0;
			this.alignment1.Name = "alignment1";
			this.startlabel = new global::Gtk.Label();
			this.startlabel.Name = "startlabel";
			this.startlabel.Xalign = 0F;
			// Placeholder text; InitMultiLanuage replaces it with a localized string.
			this.startlabel.LabelProp = global::Mono.Unix.Catalog.GetString("起始");
			this.alignment1.Add(this.startlabel);
			// No attach values are changed, so the start label keeps the default top-left cell,
			// row 0 and column 0.
			this.table_main.Add(this.alignment1);
			global::Gtk.Table.TableChild startCell = ((global::Gtk.Table.TableChild)(this.table_main[this.alignment1]));
			// Fill without Expand keeps the label column from taking extra width.
			startCell.XOptions = global::Gtk.AttachOptions.Fill;
			startCell.YOptions = global::Gtk.AttachOptions.Fill;

			this.alignment2 = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment2.Name = "alignment2";
			this.intervalabel = new global::Gtk.Label();
			this.intervalabel.Name = "intervalabel";
			this.intervalabel.Xalign = 0F;
			this.intervalabel.LabelProp = global::Mono.Unix.Catalog.GetString("间隔");
			this.alignment2.Add(this.intervalabel);
			this.table_main.Add(this.alignment2);
			global::Gtk.Table.TableChild intervalCell = ((global::Gtk.Table.TableChild)(this.table_main[this.alignment2]));
			// TopAttach 1 and BottomAttach 2 move the interval label down to row 1 while leaving
			// it in column 0.
			intervalCell.TopAttach = 1;
			intervalCell.BottomAttach = 2;
			intervalCell.XOptions = global::Gtk.AttachOptions.Fill;
			intervalCell.YOptions = global::Gtk.AttachOptions.Fill;

			this.hbox1 = new global::Gtk.HBox();
			this.hbox1.Name = "hbox1";
			this.hbox1.Spacing = 6;
			// Left empty here; InitView adds the start-index entry into this alignment.
			this.alignment_startbox = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_startbox.Name = "alignment_startbox";
			this.hbox1.Add(this.alignment_startbox);
			global::Gtk.Box.BoxChild startboxChild = ((global::Gtk.Box.BoxChild)(this.hbox1[this.alignment_startbox]));
			startboxChild.Position = 0;
			this.framelable1 = new global::Gtk.Label();
			this.framelable1.Name = "framelable1";
			this.framelable1.LabelProp = global::Mono.Unix.Catalog.GetString("帧");
			this.hbox1.Add(this.framelable1);
			global::Gtk.Box.BoxChild frameLabel1Child = ((global::Gtk.Box.BoxChild)(this.hbox1[this.framelable1]));
			frameLabel1Child.Position = 1;
			// With Expand and Fill off, the frame-unit label keeps its natural width and the entry
			// slot next to it takes any spare space.
			frameLabel1Child.Expand = false;
			frameLabel1Child.Fill = false;
			this.table_main.Add(this.hbox1);
			global::Gtk.Table.TableChild startBoxCell = ((global::Gtk.Table.TableChild)(this.table_main[this.hbox1]));
			// LeftAttach 1 and RightAttach 2 with default top values put the start entry row at
			// row 0, column 1.
			startBoxCell.LeftAttach = 1;
			startBoxCell.RightAttach = 2;
			startBoxCell.YOptions = global::Gtk.AttachOptions.Fill;

			this.hbox2 = new global::Gtk.HBox();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			// Left empty here; InitView adds the interval entry into this alignment.
			this.alignment_intervalbox = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_intervalbox.Name = "alignment_intervalbox";
			this.hbox2.Add(this.alignment_intervalbox);
			global::Gtk.Box.BoxChild intervalboxChild = ((global::Gtk.Box.BoxChild)(this.hbox2[this.alignment_intervalbox]));
			intervalboxChild.Position = 0;
			this.framelable2 = new global::Gtk.Label();
			this.framelable2.Name = "framelable2";
			this.framelable2.LabelProp = global::Mono.Unix.Catalog.GetString("帧");
			this.hbox2.Add(this.framelable2);
			global::Gtk.Box.BoxChild frameLabel2Child = ((global::Gtk.Box.BoxChild)(this.hbox2[this.framelable2]));
			frameLabel2Child.Position = 1;
			frameLabel2Child.Expand = false;
			frameLabel2Child.Fill = false;
			this.table_main.Add(this.hbox2);
			global::Gtk.Table.TableChild intervalBoxCell = ((global::Gtk.Table.TableChild)(this.table_main[this.hbox2]));
			// Row 1, column 1: the interval entry sits to the right of the interval label.
			intervalBoxCell.TopAttach = 1;
			intervalBoxCell.BottomAttach = 2;
			intervalBoxCell.LeftAttach = 1;
			intervalBoxCell.RightAttach = 2;
			intervalBoxCell.YOptions = global::Gtk.AttachOptions.Fill;

			this.vbox2.Add(this.table_main);
			global::Gtk.Box.BoxChild tableChild = ((global::Gtk.Box.BoxChild)(this.vbox2[this.table_main]));
			tableChild.Position = 0;
			// The table keeps its natural height instead of stretching within vbox2.
			tableChild.Expand = false;
			tableChild.Fill = false;

			this.duplicateCheckBtn = new global::Gtk.CheckButton();
			this.duplicateCheckBtn.CanFocus = true;
			this.duplicateCheckBtn.Name = "duplicateCheckBtn";
			this.duplicateCheckBtn.Label = global::Mono.Unix.Catalog.GetString("Appand the first frame as end frame");
			// Starts checked, but InitView later sets it unchecked, so the dialog opens with the
			// box cleared.
			this.duplicateCheckBtn.Active = true;
			this.duplicateCheckBtn.DrawIndicator = true;
			// UseUnderline lets an underscore in the label mark a mnemonic key.
			this.duplicateCheckBtn.UseUnderline = true;
			this.vbox2.Add(this.duplicateCheckBtn);
			global::Gtk.Box.BoxChild checkChild = ((global::Gtk.Box.BoxChild)(this.vbox2[this.duplicateCheckBtn]));
			checkChild.Position = 1;
			checkChild.Expand = false;
			checkChild.Fill = false;

			dialogVBox.Add(this.vbox2);
			global::Gtk.Box.BoxChild contentChild = ((global::Gtk.Box.BoxChild)(dialogVBox[this.vbox2]));
			contentChild.Position = 0;
			contentChild.Expand = false;
			contentChild.Fill = false;

			global::Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.WidthRequest = 65;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 10;
			actionArea.BorderWidth = 5;
			// ButtonBoxStyle.End packs both buttons against the right side of the action area.
			actionArea.LayoutStyle = global::Gtk.ButtonBoxStyle.End;

			this.buttonCancel = new global::Gtk.Button();
			this.buttonCancel.WidthRequest = 65;
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// Response id -6 is GTK's Cancel response, so pressing this button ends the dialog
			// with a Cancel result.
			this.AddActionWidget(this.buttonCancel, -6);
			global::Gtk.ButtonBox.ButtonBoxChild cancelChild = ((global::Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonCancel]));
			cancelChild.Expand = false;
			cancelChild.Fill = false;

			this.buttonOk = new global::Gtk.Button();
			this.buttonOk.WidthRequest = 65;
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			// Response id -5 is GTK's OK response.
			this.AddActionWidget(this.buttonOk, -5);
			global::Gtk.ButtonBox.ButtonBoxChild okChild = ((global::Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonOk]));
			// Position 1 puts OK after Cancel; on Windows, InitView swaps these positions.
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;

			// ShowAll makes every nested widget visible, and Show on the next lines then shows the
			// dialog window itself.
			if ((this.Child != null))
			{
				this.Child.ShowAll();
			}
			this.DefaultWidth = 300;
			this.DefaultHeight = 180;
			this.Show();
		}
	}
}
