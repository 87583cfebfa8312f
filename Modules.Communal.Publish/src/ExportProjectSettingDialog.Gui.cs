/*
 * Builds the export dialog's widget tree in code: a padded, titled frame holding a vertical group
 * of four mutually exclusive radio buttons, and an action area with two rows, one holding a
 * settings button between spacers and one holding OK and Cancel. Build must run before anything
 * touches these fields. The constructor in the other part of the class calls it first, then
 * removes, selects, labels and wires the widgets created here. Every label set here is assigned
 * again by InitMultiLanguage, so the text given to Catalog.GetString shows only until that step
 * runs.
 */
namespace Modules.Communal.Publish
{
    
    
    public partial class ExportProjectSettingDialog : Gtk.Dialog
    {
        
        private Gtk.Alignment alignment1;
        
        private Gtk.Frame frame1;
        
        private Gtk.Alignment GtkAlignment2;
        
        private Gtk.VBox vbox_radio;
        
        private Gtk.RadioButton radiobutton_resource;
        
        private Gtk.RadioButton radiobutton_codeIDE;
        
        private Gtk.RadioButton radiobutton_VS;
        
        private Gtk.RadioButton radiobutton_Xcode;
        
        private Gtk.Label GtkLabel6;
        
        private Gtk.HBox hbox1;
        
        private Gtk.Alignment alignment3;
        
        private Gtk.Button button_setting;
        
        private Gtk.Alignment alignment2;
        
        private Gtk.HBox hbox2;
        
        private Gtk.Button button_OK;
        
        private Gtk.Button button_Cancel;
        
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            // Widget Modules.Communal.Publish.ExportProjectSettingDialog
            this.Name = "Modules.Communal.Publish.ExportProjectSettingDialog";
            this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
            // Internal child Modules.Communal.Publish.ExportProjectSettingDialog.VBox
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
            // A label offset of 0.03 puts the frame title near the frame's left end rather than in
            // its centre.
            this.frame1.LabelXalign = 0.03F;
            // Container child frame1.Gtk.Container+ContainerChild
            this.GtkAlignment2 = new Gtk.Alignment(0F, 0F, 1F, 1F);
            this.GtkAlignment2.Name = "GtkAlignment2";
            this.GtkAlignment2.LeftPadding = 12;
            this.GtkAlignment2.BorderWidth = 20;
            // Container child GtkAlignment2.Gtk.Container+ContainerChild
            this.vbox_radio = new Gtk.VBox();
            this.vbox_radio.Name = "vbox_radio";
            this.vbox_radio.Spacing = 6;
            // Container child vbox_radio.Gtk.Box+BoxChild
            this.radiobutton_resource = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("radiobutton1"));
            this.radiobutton_resource.CanFocus = true;
            this.radiobutton_resource.Name = "radiobutton_resource";
            this.radiobutton_resource.DrawIndicator = true;
            this.radiobutton_resource.UseUnderline = true;
            // The first button starts a new group, and the three buttons below join its Group,
            // which makes all four mutually exclusive. Until something else is selected, this
            // first button is the active one.
            this.radiobutton_resource.Group = new GLib.SList(System.IntPtr.Zero);
            this.vbox_radio.Add(this.radiobutton_resource);
            // Expand and Fill set to false keep each radio button at its natural height instead of
            // sharing the box's spare space.
            Gtk.Box.BoxChild resourceChild = ((Gtk.Box.BoxChild)(this.vbox_radio[this.radiobutton_resource]));
            resourceChild.Position = 0;
            resourceChild.Expand = false;
            resourceChild.Fill = false;
            // Container child vbox_radio.Gtk.Box+BoxChild
            this.radiobutton_codeIDE = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("radiobutton2"));
            this.radiobutton_codeIDE.CanFocus = true;
            this.radiobutton_codeIDE.Name = "radiobutton_codeIDE";
            this.radiobutton_codeIDE.DrawIndicator = true;
            this.radiobutton_codeIDE.UseUnderline = true;
            // Reading Group from the first button gives the list that already holds it, so this
            // button joins the same set rather than starting a new one.
            this.radiobutton_codeIDE.Group = this.radiobutton_resource.Group;
            this.vbox_radio.Add(this.radiobutton_codeIDE);
            Gtk.Box.BoxChild codeIDEChild = ((Gtk.Box.BoxChild)(this.vbox_radio[this.radiobutton_codeIDE]));
            codeIDEChild.Position = 1;
            codeIDEChild.Expand = false;
            codeIDEChild.Fill = false;
            // Container child vbox_radio.Gtk.Box+BoxChild
            this.radiobutton_VS = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("radiobutton3"));
            this.radiobutton_VS.CanFocus = true;
            this.radiobutton_VS.Name = "radiobutton_VS";
            this.radiobutton_VS.DrawIndicator = true;
            this.radiobutton_VS.UseUnderline = true;
            this.radiobutton_VS.Group = this.radiobutton_resource.Group;
            this.vbox_radio.Add(this.radiobutton_VS);
            Gtk.Box.BoxChild vsChild = ((Gtk.Box.BoxChild)(this.vbox_radio[this.radiobutton_VS]));
            vsChild.Position = 2;
            vsChild.Expand = false;
            vsChild.Fill = false;
            // Container child vbox_radio.Gtk.Box+BoxChild
            this.radiobutton_Xcode = new Gtk.RadioButton(Mono.Unix.Catalog.GetString("radiobutton4"));
            this.radiobutton_Xcode.CanFocus = true;
            this.radiobutton_Xcode.Name = "radiobutton_Xcode";
            this.radiobutton_Xcode.DrawIndicator = true;
            this.radiobutton_Xcode.UseUnderline = true;
            this.radiobutton_Xcode.Group = this.radiobutton_resource.Group;
            this.vbox_radio.Add(this.radiobutton_Xcode);
            Gtk.Box.BoxChild xcodeChild = ((Gtk.Box.BoxChild)(this.vbox_radio[this.radiobutton_Xcode]));
            xcodeChild.Position = 3;
            xcodeChild.Expand = false;
            xcodeChild.Fill = false;
            // The nesting is assembled inside out: the vbox goes into the inner alignment, that
            // into the frame, the frame into the outer alignment, and that into the dialog box.
            this.GtkAlignment2.Add(this.vbox_radio);
            this.frame1.Add(this.GtkAlignment2);
            this.GtkLabel6 = new Gtk.Label();
            this.GtkLabel6.Name = "GtkLabel6";
            this.GtkLabel6.LabelProp = Mono.Unix.Catalog.GetString("<b>GtkFrame</b>");
            // UseMarkup stays on, so the text InitMultiLanguage assigns later is also parsed as
            // markup.
            this.GtkLabel6.UseMarkup = true;
            this.frame1.LabelWidget = this.GtkLabel6;
            this.alignment1.Add(this.frame1);
            dialogBox.Add(this.alignment1);
            Gtk.Box.BoxChild alignmentChild = ((Gtk.Box.BoxChild)(dialogBox[this.alignment1]));
            alignmentChild.Position = 0;
            // Because it does not expand, the frame keeps its natural height, and any extra window
            // height stays empty instead of stretching the frame.
            alignmentChild.Expand = false;
            alignmentChild.Fill = false;
            // Internal child Modules.Communal.Publish.ExportProjectSettingDialog.ActionArea
            Gtk.HButtonBox actionArea = this.ActionArea;
            actionArea.Name = "dialog1_ActionArea";
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.hbox1.Spacing = 6;
            // Container child hbox1.Gtk.Box+BoxChild
            this.alignment3 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            // A fixed 10-pixel empty alignment, packed without expansion, that indents the
            // settings button from the start of its row.
            this.alignment3.WidthRequest = 10;
            this.alignment3.Name = "alignment3";
            this.hbox1.Add(this.alignment3);
            Gtk.Box.BoxChild spacerChild = ((Gtk.Box.BoxChild)(this.hbox1[this.alignment3]));
            spacerChild.Position = 0;
            spacerChild.Expand = false;
            spacerChild.Fill = false;
            // Container child hbox1.Gtk.Box+BoxChild
            this.button_setting = new Gtk.Button();
            this.button_setting.CanFocus = true;
            this.button_setting.Name = "button_setting";
            this.button_setting.UseUnderline = true;
            this.button_setting.Label = Mono.Unix.Catalog.GetString("GtkButton");
            this.hbox1.Add(this.button_setting);
            Gtk.Box.BoxChild settingChild = ((Gtk.Box.BoxChild)(this.hbox1[this.button_setting]));
            settingChild.Position = 1;
            settingChild.Expand = false;
            settingChild.Fill = false;
            // Container child hbox1.Gtk.Box+BoxChild
            this.alignment2 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment2.Name = "alignment2";
            this.hbox1.Add(this.alignment2);
            // This filler keeps the default packing, which expands, so the row's spare width goes
            // to it and the settings button keeps its own width.
            Gtk.Box.BoxChild fillerChild = ((Gtk.Box.BoxChild)(this.hbox1[this.alignment2]));
            fillerChild.Position = 2;
            actionArea.Add(this.hbox1);
            // hbox1 keeps its add-order position 0, so the settings row comes before the OK and
            // Cancel row in the action area.
            Gtk.ButtonBox.ButtonBoxChild settingBoxChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.hbox1]));
            settingBoxChild.Expand = false;
            settingBoxChild.Fill = false;
            // Container child dialog1_ActionArea.Gtk.ButtonBox+ButtonBoxChild
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 6;
            // Container child hbox2.Gtk.Box+BoxChild
            this.button_OK = new Gtk.Button();
            this.button_OK.CanFocus = true;
            this.button_OK.Name = "button_OK";
            this.button_OK.UseUnderline = true;
            this.button_OK.Label = Mono.Unix.Catalog.GetString("GtkButton");
            this.hbox2.Add(this.button_OK);
            Gtk.Box.BoxChild okChild = ((Gtk.Box.BoxChild)(this.hbox2[this.button_OK]));
            // OK at 0 and Cancel at 1 is the order used off the Mac; InitView swaps these two
            // positions on the Mac.
            okChild.Position = 0;
            okChild.Expand = false;
            okChild.Fill = false;
            // Container child hbox2.Gtk.Box+BoxChild
            this.button_Cancel = new Gtk.Button();
            this.button_Cancel.CanFocus = true;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseUnderline = true;
            this.button_Cancel.Label = Mono.Unix.Catalog.GetString("GtkButton");
            this.hbox2.Add(this.button_Cancel);
            Gtk.Box.BoxChild cancelChild = ((Gtk.Box.BoxChild)(this.hbox2[this.button_Cancel]));
            cancelChild.Position = 1;
            cancelChild.Expand = false;
            cancelChild.Fill = false;
            actionArea.Add(this.hbox2);
            Gtk.ButtonBox.ButtonBoxChild okCancelChild = ((Gtk.ButtonBox.ButtonBoxChild)(actionArea[this.hbox2]));
            okCancelChild.Position = 1;
            okCancelChild.Expand = false;
            okCancelChild.Fill = false;
            // ShowAll makes every widget built above visible. InitView later removes one radio
            // button per platform, so the final visible set is decided there.
            if ((this.Child != null))
            {
                this.Child.ShowAll();
            }
            // 392 by 296 is the opening size; the constructor's SetSizeRequest(380, 220) only sets
            // a smaller minimum.
            this.DefaultWidth = 392;
            this.DefaultHeight = 296;
            // The dialog is shown at the end of Build, so the rest of the constructor edits a
            // window that is already visible.
            this.Show();
        }
    }
}
