/*
 * Builds the package dialog's widget tree in code: a padded, titled frame holding two rows, each a
 * platform check box followed by a settings button, and an action area with Cancel and OK stock
 * buttons packed toward its end. The constructor in the other part of the class calls Build first,
 * then may remove the iOS row, swap the buttons and relabel every widget. Unlike the export
 * dialog's radio buttons, the two check boxes are independent, so both, one or neither can be
 * checked.
 */
namespace Modules.Communal.Publish
{
    
    
    public partial class PublishProjectSettingDialog : Gtk.Dialog
    {
        
        private Gtk.Alignment alignment1;
        
        private Gtk.Frame frame1;
        
        private Gtk.Alignment GtkAlignment2;
        
        private Gtk.VBox vbox2;
        
        private Gtk.HBox hbox1;
        
        private Gtk.CheckButton checkbutton_ios;
        
        private Gtk.Button button_ios;
        
        private Gtk.HBox hbox2;
        
        private Gtk.CheckButton checkbutton_android;
        
        private Gtk.Button button_android;
        
        private Gtk.Label GtkLabel6;
        
        private Gtk.Button buttonCancel;
        
        private Gtk.Button buttonOk;
        
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            // Widget Modules.Communal.Publish.PublishProjectSettingDialog
            this.Name = "Modules.Communal.Publish.PublishProjectSettingDialog";
            // This uses the same window position as the export dialog.
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
            // Internal child Modules.Communal.Publish.PublishProjectSettingDialog.VBox
            Gtk.VBox dialogBox = this.VBox;
            dialogBox.Name = "dialog1_VBox";
            dialogBox.BorderWidth = 2;
            // Container child dialog1_VBox.Gtk.Box+BoxChild
            this.alignment1 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment1.Name = "alignment1";
            this.alignment1.LeftPadding = 20;
            this.alignment1.TopPadding = 20;
            this.alignment1.RightPadding = 19;
            this.alignment1.BottomPadding = 10;
            // Container child alignment1.Gtk.Container+ContainerChild
            this.frame1 = new Gtk.Frame();
            this.frame1.Name = "frame1";
            this.frame1.LabelXalign = 0.03F;
            // Container child frame1.Gtk.Container+ContainerChild
            this.GtkAlignment2 = new Gtk.Alignment(0F, 0F, 1F, 1F);
            this.GtkAlignment2.Name = "GtkAlignment2";
            this.GtkAlignment2.LeftPadding = 12;
            this.GtkAlignment2.BorderWidth = 20;
            // Container child GtkAlignment2.Gtk.Container+ContainerChild
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Name = "vbox2";
            this.vbox2.Spacing = 6;
            // Container child vbox2.Gtk.Box+BoxChild
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.hbox1.Spacing = 6;
            // Container child hbox1.Gtk.Box+BoxChild
            this.checkbutton_ios = new Gtk.CheckButton();
            this.checkbutton_ios.CanFocus = true;
            this.checkbutton_ios.Name = "checkbutton_ios";
            this.checkbutton_ios.Label = Mono.Unix.Catalog.GetString("checkbutton3");
            this.checkbutton_ios.DrawIndicator = true;
            this.checkbutton_ios.UseUnderline = true;
            this.hbox1.Add(this.checkbutton_ios);
            Gtk.Box.BoxChild iosCheckChild = ((Gtk.Box.BoxChild)(this.hbox1[this.checkbutton_ios]));
            // The check box keeps the default expanding packing, so it takes the row's spare width
            // and pushes the settings button to the far end.
            iosCheckChild.Position = 0;
            // Container child hbox1.Gtk.Box+BoxChild
            this.button_ios = new Gtk.Button();
            this.button_ios.CanFocus = true;
            this.button_ios.Name = "button_ios";
            this.button_ios.UseUnderline = true;
            this.button_ios.Label = Mono.Unix.Catalog.GetString("GtkButton");
            this.hbox1.Add(this.button_ios);
            Gtk.Box.BoxChild iosButtonChild = ((Gtk.Box.BoxChild)(this.hbox1[this.button_ios]));
            iosButtonChild.Position = 1;
            // The settings button does not expand, so it keeps its own width, which InitView fixes
            // at 84.
            iosButtonChild.Expand = false;
            iosButtonChild.Fill = false;
            this.vbox2.Add(this.hbox1);
            Gtk.Box.BoxChild iosRowChild = ((Gtk.Box.BoxChild)(this.vbox2[this.hbox1]));
            iosRowChild.Position = 0;
            // Rows keep their natural height and stack from the top of the frame.
            iosRowChild.Expand = false;
            iosRowChild.Fill = false;
            // Container child vbox2.Gtk.Box+BoxChild
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 6;
            // Container child hbox2.Gtk.Box+BoxChild
            this.checkbutton_android = new Gtk.CheckButton();
            this.checkbutton_android.CanFocus = true;
            this.checkbutton_android.Name = "checkbutton_android";
            this.checkbutton_android.Label = Mono.Unix.Catalog.GetString("checkbu");
            this.checkbutton_android.DrawIndicator = true;
            this.checkbutton_android.UseUnderline = true;
            this.hbox2.Add(this.checkbutton_android);
            Gtk.Box.BoxChild androidCheckChild = ((Gtk.Box.BoxChild)(this.hbox2[this.checkbutton_android]));
            // Packed like the iOS check box, so the Android settings button lines up at the same
            // row end.
            androidCheckChild.Position = 0;
            // Container child hbox2.Gtk.Box+BoxChild
            this.button_android = new Gtk.Button();
            this.button_android.CanFocus = true;
            this.button_android.Name = "button_android";
            this.button_android.UseUnderline = true;
            this.button_android.Label = Mono.Unix.Catalog.GetString("GtkButton");
            this.hbox2.Add(this.button_android);
            Gtk.Box.BoxChild androidButtonChild = ((Gtk.Box.BoxChild)(this.hbox2[this.button_android]));
            androidButtonChild.Position = 1;
            androidButtonChild.Expand = false;
            androidButtonChild.Fill = false;
            this.vbox2.Add(this.hbox2);
            Gtk.Box.BoxChild androidRowChild = ((Gtk.Box.BoxChild)(this.vbox2[this.hbox2]));
            androidRowChild.Position = 1;
            androidRowChild.Expand = false;
            androidRowChild.Fill = false;
            this.GtkAlignment2.Add(this.vbox2);
            this.frame1.Add(this.GtkAlignment2);
            this.GtkLabel6 = new Gtk.Label();
            this.GtkLabel6.Name = "GtkLabel6";
            this.GtkLabel6.LabelProp = Mono.Unix.Catalog.GetString("<b>GtkFrame</b>");
            // UseMarkup stays on, so the text InitMultiLanguage assigns later is parsed as markup
            // too.
            this.GtkLabel6.UseMarkup = true;
            this.frame1.LabelWidget = this.GtkLabel6;
            this.alignment1.Add(this.frame1);
            dialogBox.Add(this.alignment1);
            Gtk.Box.BoxChild alignmentChild = ((Gtk.Box.BoxChild)(dialogBox[this.alignment1]));
            alignmentChild.Position = 0;
            alignmentChild.Expand = false;
            alignmentChild.Fill = false;
            // Internal child Modules.Communal.Publish.PublishProjectSettingDialog.ActionArea
            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            actionArea.Spacing = 10;
            actionArea.BorderWidth = 5;
            // End layout packs the buttons at the right end of the area, 10 pixels apart, inside a
            // 5-pixel border.
            actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonCancel = new Gtk.Button();
            this.buttonCancel.CanDefault = true;
            this.buttonCancel.CanFocus = true;
            this.buttonCancel.Name = "buttonCancel";
            // With UseStock on, the stock id given as Label supplies the stock text and icon;
            // InitMultiLanguage later assigns Label again.
            this.buttonCancel.UseStock = true;
            this.buttonCancel.UseUnderline = true;
            this.buttonCancel.Label = "gtk-cancel";
            // A plain button, not an action widget: the constructor's click handler responds
            // Cancel, so a click sends that response once.
            actionArea.Add(this.buttonCancel);
            // Cancel gets no explicit Position, so it stays first by add order, and OK is set to 1
            // after it. InitView swaps the two on Windows.
            Gtk.ButtonBox.ButtonBoxChild cancelChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonCancel]));
            cancelChild.Expand = false;
            cancelChild.Fill = false;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.buttonOk = new Gtk.Button();
            this.buttonOk.CanDefault = true;
            this.buttonOk.CanFocus = true;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseStock = true;
            this.buttonOk.UseUnderline = true;
            this.buttonOk.Label = "gtk-ok";
            // A plain button as well: its click handler saves and then responds OK once.
            actionArea.Add(this.buttonOk);
            Gtk.ButtonBox.ButtonBoxChild okChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.buttonOk]));
            okChild.Position = 1;
            okChild.Expand = false;
            okChild.Fill = false;
            if ((this.Child != null))
            {
                // ShowAll makes both rows visible; removing the iOS row on Windows happens
                // afterwards, in InitView.
                this.Child.ShowAll();
            }
            // 392 by 230 is the opening size; the constructor's size requests, 370 by 210 or 370
            // by 170 on Windows, are only smaller minimums.
            this.DefaultWidth = 392;
            this.DefaultHeight = 230;
            this.Show();
        }
    }
}
