/*
 * Build creates the dialog's widgets and lays them out: a caption label, a read-only text view
 * inside a scrolled window 400 pixels high, and a wrapping info label, stacked in a padded
 * vertical box inside the dialog's own box, with cancel and OK buttons in the action area. The
 * partial class's Init runs after Build and uses these fields to set the texts, swap the button
 * slots on Windows and fill the text view. Build shows the dialog before it attaches the accept
 * handler.
 */
namespace Modules.Communal.Publish
{
    
    
    public partial class PublishTreatyDialog
    {
        
        /// <summary>
        /// Holds the three stacked rows; its 12-pixel border and 6-pixel spacing pad them inside
        /// the dialog's own box.
        /// </summary>
        private Gtk.VBox vbox_main;
        
        private Gtk.Label label_treaty;
        
        private Gtk.ScrolledWindow GtkScrolledWindow;
        
        private Gtk.TextView textview_treaty;
        
        private Gtk.HBox hbox1;
        
        private Gtk.Label label_info;
        
        private Gtk.Button buttonCancel;
        
        private Gtk.Button buttonAccept;
        
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            // Widget Modules.Communal.Publish.PublishTreatyDialog
            this.Name = "Modules.Communal.Publish.PublishTreatyDialog";
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
            // Container child Modules.Communal.Publish.PublishTreatyDialog.VBox
            Gtk.VBox dialogBox = this.VBox;
            dialogBox.Name = "dialog1_VBox";
            dialogBox.BorderWidth = 2;
            // Container child dialog1_VBox.Gtk.Box+BoxChild
            this.vbox_main = new Gtk.VBox();
            this.vbox_main.Name = "vbox_main";
            this.vbox_main.Spacing = 6;
            this.vbox_main.BorderWidth = 12;
            // Container child vbox_main.Gtk.Box+BoxChild
            this.label_treaty = new Gtk.Label();
            this.label_treaty.Name = "label_treaty";
            this.label_treaty.Xalign = 0F;
            // This is only the default label text; SetMultiLanguage replaces it with the text for
            // the chosen interface language.
            this.label_treaty.LabelProp = Mono.Unix.Catalog.GetString("CCF协议");
            this.vbox_main.Add(this.label_treaty);
            // Indexing a box by one of its children returns that child's packing wrapper, so
            // Position, Expand and Fill are set after Add; here the caption keeps its natural
            // height.
            Gtk.Box.BoxChild treatyLabelChild = ((Gtk.Box.BoxChild)(this.vbox_main[this.label_treaty]));
            treatyLabelChild.Position = 0;
            treatyLabelChild.Expand = false;
            treatyLabelChild.Fill = false;
            // Container child vbox_main.Gtk.Box+BoxChild
            this.GtkScrolledWindow = new Gtk.ScrolledWindow();
            this.GtkScrolledWindow.HeightRequest = 400;
            this.GtkScrolledWindow.Name = "GtkScrolledWindow";
            this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;
            this.GtkScrolledWindow.BorderWidth = 3;
            // Container child GtkScrolledWindow.Gtk.Container+ContainerChild
            this.textview_treaty = new Gtk.TextView();
            this.textview_treaty.CanFocus = true;
            this.textview_treaty.Name = "textview_treaty";
            // Read-only but still focusable, so the text can be selected and scrolled with the
            // keyboard.
            this.textview_treaty.Editable = false;
            this.GtkScrolledWindow.Add(this.textview_treaty);
            this.vbox_main.Add(this.GtkScrolledWindow);
            Gtk.Box.BoxChild scrolledChild = ((Gtk.Box.BoxChild)(this.vbox_main[this.GtkScrolledWindow]));
            // Expand and Fill keep their Add defaults here, so when the dialog grows, the extra
            // height goes to the treaty text and not to the two labels.
            scrolledChild.Position = 1;
            // Container child vbox_main.Gtk.Box+BoxChild
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.hbox1.Spacing = 6;
            // Container child hbox1.Gtk.Box+BoxChild
            this.label_info = new Gtk.Label();
            // With Wrap set, this width makes a long notice break into lines about 500 pixels wide
            // instead of widening the dialog.
            this.label_info.WidthRequest = 500;
            this.label_info.Name = "label_info";
            this.label_info.Xalign = 0F;
            this.label_info.LabelProp = Mono.Unix.Catalog.GetString("如果您接受协议中的条款，请点击“我同意”继续生成。如果您选择“取消”将终止生成。");
            this.label_info.Wrap = true;
            this.hbox1.Add(this.label_info);
            Gtk.Box.BoxChild infoChild = ((Gtk.Box.BoxChild)(this.hbox1[this.label_info]));
            infoChild.Position = 0;
            this.vbox_main.Add(this.hbox1);
            Gtk.Box.BoxChild infoBoxChild = ((Gtk.Box.BoxChild)(this.vbox_main[this.hbox1]));
            infoBoxChild.Position = 2;
            // Like the caption, the notice row keeps its natural height below the text.
            infoBoxChild.Expand = false;
            infoBoxChild.Fill = false;
            dialogBox.Add(this.vbox_main);
            Gtk.Box.BoxChild mainBoxChild = ((Gtk.Box.BoxChild)(dialogBox[this.vbox_main]));
            mainBoxChild.Position = 0;
            // Internal child Modules.Communal.Publish.PublishTreatyDialog.ActionArea
            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            actionArea.Spacing = 10;
            actionArea.BorderWidth = 5;
            // End packs the buttons against the far edge of the action area.
            actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonCancel = new Gtk.Button();
            this.buttonCancel.CanDefault = true;
            this.buttonCancel.CanFocus = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseStock = true;
            this.buttonCancel.UseUnderline = true;
            this.buttonCancel.Label = "gtk-cancel";
            // Clicking cancel ends Run without changing IsOK.
            this.AddActionWidget(this.buttonCancel, Gtk.ResponseType.Cancel);
            Gtk.ButtonBox.ButtonBoxChild cancelChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonCancel]));
            cancelChild.Expand = false;
            cancelChild.Fill = false;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonAccept = new Gtk.Button();
            this.buttonAccept.CanDefault = true;
            this.buttonAccept.CanFocus = true;
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.UseStock = true;
            this.buttonAccept.UseUnderline = true;
            this.buttonAccept.Label = "gtk-ok";
            // OnBtnAcceptClicked also destroys the dialog after setting IsOK.
            this.AddActionWidget(this.buttonAccept, Gtk.ResponseType.Ok);
            Gtk.ButtonBox.ButtonBoxChild acceptChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonAccept]));
            // Slot 1 puts accept after cancel; ChangeButtonPosition reverses the two slots on
            // Windows.
            acceptChild.Position = 1;
            acceptChild.Expand = false;
            acceptChild.Fill = false;
            // ShowAll makes every nested widget visible before the dialog itself is shown.
            if ((this.Child != null))
            {
                this.Child.ShowAll();
            }
            // The default width matches the layout: a 500-pixel notice label, plus 2 × 12 for the
            // vbox_main border and 2 × 2 for the dialog box border, gives 528.
            this.DefaultWidth = 528;
            this.DefaultHeight = 532;
            this.Show();
            // Because of AddActionWidget, accept also ends Run with ResponseType.Ok; this handler
            // is what sets IsOK.
            this.buttonAccept.Clicked += new System.EventHandler(this.OnBtnAcceptClicked);
        }
    }
}
