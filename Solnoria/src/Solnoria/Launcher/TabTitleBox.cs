/*
 * One entry of the left tab menu: a 190x40 EventBox holding an HBox with four children at fixed
 * positions. These are a 4-pixel color strip, a 30-pixel spacer, the title label, and an Alignment
 * used as a badge slot. Styling and badge code find these children by index, so the order 0 to 3
 * must not change. Hover, selection, a red-dot image and a numbered plugin badge each change
 * colors or the slot's content, and hover recoloring is skipped while the tab is selected.
 */
using LorreRix.Launcher.Model;
using Gdk;
using Gtk;
using System.Collections.Generic;

namespace Solnoria.Launcher
{
    public class TabTitleBox : EventBox
    {
        public int TabTitleIndex
        {
            get;
            set;
        }
        bool isShowRedDot = false;
        public bool IsHaveRedDot
        {
            get
            {
                return isShowRedDot;
            }
            set
            {
                // The dot is shown or hidden before the flag is stored. The getter reports the
                // requested state even when the badge already filled the slot and no dot was
                // added.
                ShowRedDot(value);
                isShowRedDot = value;
            }
        }
        bool isSelected = false;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // The setter restyles immediately, even when the value does not change.
                SetSelecetItemStyle(value);
                isSelected = value;
            }
        }

        ImageBin image;
        /// <summary>
        /// Null until a badge is first needed and again after ShowPluginLogo(false);
        /// SetPluginNumber and SetPluginNumberAddOne rebuild it when required.
        /// </summary>
        public LauncherButton pluginNumberButton;
        public TabTitleBox(int index, string value)
        {

            this.WidthRequest = 190;
            this.HeightRequest = 40;
            this.TabTitleIndex = index;
            this.ModifyBg(StateType.Normal, LauncherConsts.MainLeftColor);

            HBox hbox = new HBox();
            hbox.Spacing = 0;

            EventBox eventBox = new EventBox();
            eventBox.WidthRequest = 4;
            eventBox.ModifyBg(StateType.Normal, LauncherConsts.MainLeftColor);
            hbox.PackStart(eventBox, false, false, 0);
            Box.BoxChild stripChild = ((Box.BoxChild)(hbox[eventBox]));
            stripChild.Position = 0;

            Alignment align = new Alignment(0.5F, 0.5F, 1F, 1F);
            align.WidthRequest = 30;
            hbox.PackStart(align, false, false, 0);
            Box.BoxChild spacerChild = ((Box.BoxChild)(hbox[align]));
            spacerChild.Position = 1;

            Label label = new Label();
            label.Text = value;
            label.ModifyFg(StateType.Normal, LauncherConsts.TabFontNormalColor);
            label.SetFontSize(16);
            hbox.PackStart(label, false, false, 0);
            Box.BoxChild labelChild = ((Box.BoxChild)(hbox[label]));
            labelChild.Position = 2;

            Alignment align2 = new Alignment(0.5F, 0.5F, 1F, 1F);
            align2.TopPadding = 8;
            // Top padding 8 and bottom padding 26 keep the red dot or badge in the upper part of
            // the 40-pixel row.
            align2.BottomPadding = 26;

            hbox.PackStart(align2, false, false, 0);
            Box.BoxChild badgeChild = ((Box.BoxChild)(hbox[align2]));
            badgeChild.Position = 3;

            this.Add(hbox);

            // Enter and leave recolor only the box and the strip; the label keeps its color.
            this.EnterNotifyEvent += new EnterNotifyEventHandler(eventbox_EnterNotifyEvent);
            this.LeaveNotifyEvent += new LeaveNotifyEventHandler(eventbox_LeaveNotifyEvent);
        }

        void eventbox_LeaveNotifyEvent(object o, LeaveNotifyEventArgs args)
        {
            changeBgColor(LauncherConsts.MainLeftColor);
        }

        void eventbox_EnterNotifyEvent(object o, EnterNotifyEventArgs args)
        {
            changeBgColor(LauncherConsts.TabEnterBgColor);
        }
        void changeBgColor(Color color)
        {
            // While the tab is selected, hover is ignored, so the pointer leaving does not reset
            // the selected colors to MainLeftColor.
            if (IsSelected)
                return;
            this.ModifyBg(StateType.Normal, color);
            // Child 0 of the HBox is the 4-pixel strip added in the constructor.
            EventBox effectiveEventBox = (((this.Children[0] as HBox).Children[0]) as EventBox);
            effectiveEventBox.ModifyBg(StateType.Normal, color);
        }

        void SetSelecetItemStyle(bool isSelected)
        {
            Color eventBoxColor, stripColor, labelColor;
            if (isSelected)
            {
                eventBoxColor = LauncherConsts.MainContentColor;
                stripColor = LauncherConsts.TabFontPressColor;
                labelColor = LauncherConsts.TabFontPressColor;
            }
            else
            {
                eventBoxColor = LauncherConsts.MainLeftColor;
                stripColor = LauncherConsts.MainLeftColor;
                labelColor = LauncherConsts.TabFontNormalColor;
            }
            // When selected, the box takes MainContentColor while the strip and label take
            // TabFontPressColor; deselecting restores MainLeftColor and TabFontNormalColor.
            this.ModifyBg(StateType.Normal, eventBoxColor);
            EventBox effectiveEventBox = (((this.Children[0] as HBox).Children[0]) as EventBox);
            effectiveEventBox.ModifyBg(StateType.Normal, stripColor);

            // Child 2 is the title label, so its color changes with selection while hover leaves
            // it alone.
            Label label = ((this.Children[0] as HBox).Children[2] as Label);
            label.ModifyFg(StateType.Normal, labelColor);
        }

        //上面左侧菜单默认与选中样式的切换
        void ShowRedDot(bool isShow)
        {
            // The red-dot image is built once, on first use, and reused for every later toggle.
            if (image == null)
            {
                image = new ImageBin();
                image.SetImageView(ImageIcon.GetIcon("Solnoria.Launcher.Image.redDot.png"));
                image.ShowAll();
            }
            // The red dot and the plugin badge share slot 3, and only one child is added at a
            // time, so one can block the other. Hiding removes the dot only, never the badge.
            Alignment align = ((this.Children[0] as HBox).Children[3] as Alignment);
            if (isShow && align.Children.Length == 0)
            {
                align.Add(image);
            }
            else if (isShow != true && align.Child == image)
            {
                align.Remove(image);
            }
        }

        public void ShowPluginLogo(bool isShow)
        {
            if (pluginNumberButton == null)
            {
                pluginNumberButton = new LauncherButton();
                pluginNumberButton.SetLableFontSize(11);
                pluginNumberButton.SetLableNormalColor(LauncherConsts.MainContentColor);
                pluginNumberButton.SetLabelUseMarkup(true);
                pluginNumberButton.SetLabelBoldText("0");
                pluginNumberButton.SetSize(14, 14);
                pluginNumberButton.SetNormalBack("Solnoria.Launcher.Image.pluginNum_1.png");
            }

            Alignment align = ((this.Children[0] as HBox).Children[3] as Alignment);
            // This left padding of 4 stays on the slot afterward, so a red dot shown later also
            // sits 4 pixels right of the label.
            align.LeftPadding = 4;

            if (isShow && align.Children.Length == 0)
            {
                align.Add(pluginNumberButton);
            }
            else if (isShow != true && align.Children.Length != 0)
            {
                // Hiding removes whatever fills the slot, and dropping the button means the next
                // use builds a fresh one showing "0".
                align.Remove(align.Children[0]);
                pluginNumberButton = null;
            }

            // ShowAll is needed because Gtk leaves a child added after its parent was shown hidden
            // until it is shown.
            this.ShowAll();
        }

        public void SetPluginNumber(int number)
        {
            // This makes sure a button exists and sits in the slot before its label changes; for a
            // number of 0 the badge is added and then removed just below.
            if (pluginNumberButton == null)
                ShowPluginLogo(true);

            // Counts 1 to 9 use the 14x14 pluginNum_1 background, and 10 or more use the wider
            // 20x14 pluginNum_2; for example, 12 gets the wide one.
            if (number <= 0)
            {
                ShowPluginLogo(false);
                return;
            }
            else if (number < 10)
            {
                pluginNumberButton.SetNormalBack("Solnoria.Launcher.Image.pluginNum_1.png");
                pluginNumberButton.SetSize(14, 14);
            }
            else
            {
                pluginNumberButton.SetNormalBack("Solnoria.Launcher.Image.pluginNum_2.png");
                pluginNumberButton.SetSize(20, 14);
            }

            pluginNumberButton.SetLabelBoldText(number.ToString());
        }

        /// <summary>
        /// The current count is read back from the button's label text, so with no badge the result
        /// is 1, and a badge showing 9 becomes 10 and switches to the wide background.
        /// </summary>
        internal void SetPluginNumberAddOne()
        {
            if (pluginNumberButton == null)
                this.SetPluginNumber(1);
            else
            {
                int number = int.Parse(pluginNumberButton.GetLableText());
                this.SetPluginNumber(number + 1);
            }
        }
    }
}
