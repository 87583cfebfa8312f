/*
 * Builds the layout for the animation-list dialog: a padded scrolled area for the tree, plus an
 * action area with an add/delete group and an OK/Cancel group. The scrolled window and the two
 * small alignments are left empty here, and the tree view and icon buttons are placed into them by
 * InitView in the other part of the class. Build ends by showing the child widgets and the dialog.
 */
namespace Modules.Animation
{
	public partial class ManageAnimationListDialog
	{
		private global::Gtk.EventBox eventbox_tree;
		private global::Gtk.Alignment alignment1;
		private global::Gtk.VBox vbox2;
		private global::Gtk.ScrolledWindow scrolled_treeView;
		private global::Gtk.HBox hbox_addDelete;
		private global::Gtk.Alignment alignment_add;
		private global::Gtk.Alignment alignment_delete;
		private global::Gtk.HBox hbox_OkCancel;
		private global::Gtk.Button buttonOk;
		private global::Gtk.Button buttonCancel;

		/// <summary>
		/// Must run before any other setup, since it creates every field that InitView, InitValue
		/// and InitEvent use.
		/// </summary>
		protected virtual void Build()
		{
			global::Stetic.Gui.Initialize(this);
			this.Name = "Modules.Animation.ManageAnimationListDialog";
			this.WindowPosition = global::Gtk.WindowPosition.CenterOnParent;

			global::Gtk.VBox dialogVBox = this.VBox;
			dialogVBox.Name = "dialog1_VBox";
			dialogVBox.BorderWidth = 2;

			this.eventbox_tree = new global::Gtk.EventBox();
			this.eventbox_tree.Name = "eventbox_tree";

			this.alignment1 = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			// Sets 15 pixels of padding on the left, top and right and 10 at the bottom around the
			// tree area.
			this.alignment1.LeftPadding = 15;
			this.alignment1.TopPadding = 15;
			this.alignment1.RightPadding = 15;
			this.alignment1.BottomPadding = 10;

			this.vbox2 = new global::Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;

			// Left empty here; InitView adds the ActionTreeView as its child.
			this.scrolled_treeView = new global::Gtk.ScrolledWindow();
			this.scrolled_treeView.CanFocus = true;
			this.scrolled_treeView.Name = "scrolled_treeView";
			this.scrolled_treeView.ShadowType = global::Gtk.ShadowType.In;
			this.vbox2.Add(this.scrolled_treeView);
			global::Gtk.Box.BoxChild scrolledChild = ((global::Gtk.Box.BoxChild)(this.vbox2[this.scrolled_treeView]));
			// The scrolled window keeps the default Expand, so it takes up the vertical space left
			// over in vbox2.
			scrolledChild.Position = 0;

			this.alignment1.Add(this.vbox2);
			this.eventbox_tree.Add(this.alignment1);
			dialogVBox.Add(this.eventbox_tree);
			global::Gtk.Box.BoxChild eventboxChild = ((global::Gtk.Box.BoxChild)(dialogVBox[this.eventbox_tree]));
			eventboxChild.Position = 0;

			global::Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 10;
			actionArea.BorderWidth = 5;
			// Edge layout pushes the first child to the left edge and the last to the right edge,
			// so add/delete sits at the left and OK/Cancel at the right.
			actionArea.LayoutStyle = global::Gtk.ButtonBoxStyle.Edge;

			this.hbox_addDelete = new global::Gtk.HBox();
			this.hbox_addDelete.Name = "hbox_addDelete";
			this.hbox_addDelete.Spacing = 6;

			// Empty slot for the add icon button, which InitView creates.
			this.alignment_add = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_add.Name = "alignment_add";
			this.hbox_addDelete.Add(this.alignment_add);
			global::Gtk.Box.BoxChild addChild = ((global::Gtk.Box.BoxChild)(this.hbox_addDelete[this.alignment_add]));
			addChild.Position = 0;

			// Empty slot for the delete icon button, which InitView creates.
			this.alignment_delete = new global::Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_delete.Name = "alignment_delete";
			this.hbox_addDelete.Add(this.alignment_delete);
			global::Gtk.Box.BoxChild deleteChild = ((global::Gtk.Box.BoxChild)(this.hbox_addDelete[this.alignment_delete]));
			deleteChild.Position = 1;

			actionArea.Add(this.hbox_addDelete);
			global::Gtk.ButtonBox.ButtonBoxChild addDeleteChild = ((global::Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.hbox_addDelete]));
			addDeleteChild.Expand = false;
			addDeleteChild.Fill = false;

			this.hbox_OkCancel = new global::Gtk.HBox();
			this.hbox_OkCancel.Name = "hbox_OkCancel";
			this.hbox_OkCancel.Spacing = 6;

			// Unlike a stock dialog button, OK is added to a plain HBox rather than with
			// AddActionWidget, so it has no response id; its click is handled in InitEvent.
			this.buttonOk = new global::Gtk.Button();
			this.buttonOk.WidthRequest = 65;
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.hbox_OkCancel.Add(this.buttonOk);
			global::Gtk.Box.BoxChild okChild = ((global::Gtk.Box.BoxChild)(this.hbox_OkCancel[this.buttonOk]));
			// Both buttons are packed from the end, so the one earlier in the list sits nearest
			// the right edge: OK is rightmost and Cancel is to its left.
			okChild.PackType = global::Gtk.PackType.End;
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;

			this.buttonCancel = new global::Gtk.Button();
			this.buttonCancel.WidthRequest = 65;
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			this.hbox_OkCancel.Add(this.buttonCancel);
			global::Gtk.Box.BoxChild cancelChild = ((global::Gtk.Box.BoxChild)(this.hbox_OkCancel[this.buttonCancel]));
			cancelChild.PackType = global::Gtk.PackType.End;
			cancelChild.Position = 2;
			cancelChild.Expand = false;
			cancelChild.Fill = false;

			actionArea.Add(this.hbox_OkCancel);
			global::Gtk.ButtonBox.ButtonBoxChild okCancelChild = ((global::Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.hbox_OkCancel]));
			// Position 1 puts this group after the add/delete group, which makes it the right-hand
			// group under Edge layout.
			okCancelChild.Position = 1;
			okCancelChild.Expand = false;
			okCancelChild.Fill = false;

			if ((this.Child != null))
			{
				this.Child.ShowAll();
			}
			// The default size is 400 by 300, but the constructor that takes a list later sets a
			// size request of 410 by 410.
			this.DefaultWidth = 400;
			this.DefaultHeight = 300;
			this.Show();
		}
	}
}
