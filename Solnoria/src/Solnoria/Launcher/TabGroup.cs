/*
 * Vertical tab strip. It builds one TabTitleBox per title and keeps at most one of them selected.
 * It raises SelectedChangeEvent whenever the selection moves, whether through a mouse click or a
 * TabViewJumpEvent published elsewhere. SelectedChangeEventArgs carries the new index and whether
 * that tab had a red dot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorreRix.Launcher.Model;
using Gdk;
using Gtk;
using DorreNix.Model.Event;
using static DorreNix.Core.Services;

namespace Solnoria.Launcher
{
    public class TabGroup : EventBox
    {
        public event EventHandler<SelectedChangeEventArgs> SelectedChangeEvent;
        public List<TabTitleBox> tabTitleBoxList { get; private set; }
        /// <summary>
        /// Starts at 0 before any tab is selected, so the first change sets tab 0's IsSelected to
        /// false, which it already is.
        /// </summary>
        int oldSelectedIndex = 0;
        public TabGroup(List<string> tabList)
        {
            tabTitleBoxList = new List<TabTitleBox>();
            VBox vbox = new VBox();
            this.Add(vbox);
            for (int i = 0; i < tabList.Count; i++)
            {
                string tabTitle = tabList[i];
                TabTitleBox tabTitleBox = new TabTitleBox(i, tabTitle);
                tabTitleBox.ButtonPressEvent += new ButtonPressEventHandler(eventbox_ButtonPressEvent);
                vbox.PackStart(tabTitleBox, false, false, 0);
                Box.BoxChild boxChild = ((Box.BoxChild)(vbox[tabTitleBox]));
                // Positions follow list order, so tab i sits in row i and its TabTitleIndex equals
                // its index in tabTitleBoxList.
                boxChild.Position = i;
                tabTitleBoxList.Add(tabTitleBox);
            }

            EventsService.GetEvent<TabViewJumpEvent>().Subscribe(tabviewJump);

        }

        private void tabviewJump(TabViewJumpEventArgs args)
        {
            SetDefaultSelectedIndex(args.TabNumber);
        }

        public void SetDefaultSelectedIndex(int index)
        {
            // Out-of-range indices are ignored silently; with six tabs, an index of 6 or -1 does
            // nothing.
            if (index < 0 || index >= tabTitleBoxList.Count)
                return;
            SelectedChange(tabTitleBoxList[index]);
        }

        void SelectedChange(TabTitleBox tabTitleBox)
        {
            // Pressing the tab that is already selected stops here, so no event fires and the
            // content is not swapped.
            if (tabTitleBox.IsSelected == true)
                return;
            tabTitleBoxList[oldSelectedIndex].IsSelected = false;
            tabTitleBox.IsSelected = true;
            oldSelectedIndex = tabTitleBox.TabTitleIndex;
            if (SelectedChangeEvent != null)
            {
                // IsHaveRedDot is read before any handler clears it, which lets TabViewModel
                // decide whether to save the seen time.
                SelectedChangeEvent(this, new SelectedChangeEventArgs(tabTitleBox.TabTitleIndex, tabTitleBox.IsHaveRedDot));
            }
        }

        void eventbox_ButtonPressEvent(object sender, ButtonPressEventArgs args)
        {
            TabTitleBox tabTitleBox = sender as TabTitleBox;
            SelectedChange(tabTitleBox);
        }
    }

    public class SelectedChangeEventArgs : EventArgs
    {
        public int SelectedIndex { get; set; }
        public bool IsHaveRedDot { get; set; }

        public SelectedChangeEventArgs(int i)
        {
            this.SelectedIndex = i;
        }

        public SelectedChangeEventArgs(int i, bool isHaveRedDot)
        {
            this.SelectedIndex = i;
            this.IsHaveRedDot = isHaveRedDot;
        }
    }
}
