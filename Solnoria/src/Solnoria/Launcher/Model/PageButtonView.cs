/*
 * Builds a GTK strip of paging buttons and turns clicks into page selections reported through
 * SelectedChangeEvent. Each button carries an integer SelectedIndex, which is either a page number
 * from 1 or one of four negative codes for back, next, first and last, and every button sends its
 * release to SetSelectedItemIndex, which turns codes into a page number. Short strips are built
 * once and toggled in place, while long strips are torn down and rebuilt around the chosen page on
 * each selection. Nothing is selected until SetSelectedItemIndex is first called, since
 * selectedIndex starts at 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gtk;
using Solnoria.Launcher.Model;
using LorreRix.Launcher;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher.Model
{
    public class PageButtonView : EventBox
    {
        /// <summary>
        /// The single child of this EventBox; buttons are looked up by SelectedIndex among its
        /// children, so it is replaced whenever a long strip is rebuilt.
        /// </summary>
        HBox hbox;
        /// <summary>
        /// Currently selected page number; 0 means none has been selected yet.
        /// </summary>
        private int selectedIndex;
        private int pageCount;

        /// <summary>
        /// Negative codes, so they can never equal a page number, which starts at 1.
        /// </summary>
        private const int backPageSelectedIndex = -1;
        private const int nextPageSelectedIndex = -2;
        private const int startPageSelectedIndex = -3;
        private const int endPageSelectedIndex = -4;

        public event EventHandler<SelectedChangeEventArgs> SelectedChangeEvent;

        public PageButtonView(int pageCount)
        {
            // With fewer than two pages no strip is added or shown and pageCount stays 0.
            if (pageCount < 2)
            {
                return;
            }
            this.pageCount = pageCount;
            // Up to seven pages all fit. Beyond that, only a five-page window is shown, and it is
            // rebuilt on every selection; CreateGreaterThanSeven adds its strip itself.
            if (pageCount <= 7)
            {
                CreateLessThanSeven();
                Add(hbox);
            }
            else
            {
                CreateGreaterThanSeven(1);
            }
            ShowAll();

        }
        /// <summary>
        /// Builds the five-page window around selectPageNum and adds it as this widget's child, so
        /// the caller must remove any previous strip first.
        /// </summary>
        private void CreateGreaterThanSeven(int selectPageNum)
        {
            hbox = new HBox();
            hbox.Spacing = 6;
            // On page 1 there is no start button, so back becomes the first child.
            if (selectPageNum != 1)
            {
                LauncherButton startPageButton = new LauncherButton();
                startPageButton.SelectedIndex = startPageSelectedIndex;
                this.CreateStartPageButton(startPageButton);
                hbox.PackStart(startPageButton,false,false,0);
                (hbox[startPageButton] as Box.BoxChild).Position = 0;
            }
            LauncherButton backPageButton = new LauncherButton();
            backPageButton.SelectedIndex = backPageSelectedIndex;
            this.CreateBackPageButton(backPageButton);
            hbox.PackStart(backPageButton, false, false, 0);
            (hbox[backPageButton] as Box.BoxChild).Position = 1;

            // position is the first page shown. With pageCount 10, page 2 gives 1..5, page 6 gives
            // 4..8 and page 9 (9 + 2 >= 10) gives 6..10, so the selected page is always inside the
            // window and a lookup by its number succeeds.
            int position = 0;
            // slot is the box position of the next page button; the page
            // buttons take slots 2..6.
            int slot = 2;
            //当前选中页在首尾附近时中间不往前或后取两个
            if (selectPageNum - 3 <= 0)
            {
                position = 1;
            }
            else if (selectPageNum + 2 >= this.pageCount)
            {
                position = this.pageCount - 4;
            }
            else
            {
                position = selectPageNum - 2;
            }
            for (int i = position; i < position + 5; i++)
            {
                LauncherButton pageButton = new LauncherButton();
                pageButton.SelectedIndex = i;
                // Page numbers 10 and above get the wider two-digit background, 31 by 24 instead
                // of 24 by 24.
                if (i < 10)
                {
                    CreateOneDigitsButton(i.ToString(), pageButton);
                }
                else
                {
                    CreateTwoDigitsButton(i.ToString(), pageButton);
                }
                hbox.PackStart(pageButton,false,false,0);
                (hbox[pageButton] as Box.BoxChild).Position = slot;
                slot++;
            }

            LauncherButton nextPageButton = new LauncherButton();
            nextPageButton.SelectedIndex = nextPageSelectedIndex;
            this.CreateNextPageButton(nextPageButton);
            hbox.PackStart(nextPageButton, false, false, 0);
            (hbox[nextPageButton] as Box.BoxChild).Position = 7;
            // The end button is left out when the last page is selected.
            if (selectPageNum != pageCount)
            {
                LauncherButton endPageButton = new LauncherButton();
                endPageButton.SelectedIndex = endPageSelectedIndex;
                this.CreateEndPageButton(endPageButton);
                hbox.PackStart(endPageButton,false,false,0);
                (hbox[endPageButton] as Box.BoxChild).Position = 8;
            }
            Add(hbox);
            ShowAll();

        }
        //页码数量较少时
        private void CreateLessThanSeven()
        {
            hbox = new HBox();
            hbox.Spacing = 6;

            // Children are back, then pages 1 to pageCount, then next, so every page button's
            // SelectedIndex equals its loop index.
            for (int i = 0; i <= pageCount + 1; i++)
            {
                LauncherButton pageButton = new LauncherButton();
                if (i == 0)
                {
                    //选不到
                    pageButton.SelectedIndex = backPageSelectedIndex;
                    this.CreateBackPageButton(pageButton);
                }
                else if (i == pageCount + 1)
                {
                    //选不到
                    pageButton.SelectedIndex = nextPageSelectedIndex;
                    this.CreateNextPageButton(pageButton);
                }
                else
                {
                    pageButton.SelectedIndex = i;
                    // Only one-digit buttons are needed here, because this path is taken for at
                    // most seven pages.
                    CreateOneDigitsButton(i.ToString(), pageButton);
                }
                hbox.PackStart(pageButton,false,false,0);
                (hbox[pageButton] as Box.BoxChild).Position = i;
            }
        }

        /// <summary>
        /// Shared styling plus the one release handler every button uses; the handler reads the
        /// button's SelectedIndex, not its position.
        /// </summary>
        private void ButtonInit(LauncherButton button)
        {
            button.SetLableFontSize(14);
            button.SetLableNormalColor(LauncherConsts.TabFontNormalColor);
            button.SetLableSelectColor(LauncherConsts.MainContentColor);
            button.ButtonReleaseEvent += new ButtonReleaseEventHandler(button_ButtonReleaseEvent);
        }
        /// <summary>
        /// 页码为两位数时
        /// </summary>
        private void CreateTwoDigitsButton(string labelText, LauncherButton button)
        {
            ButtonInit(button);
            button.SetLabelText(labelText);
            button.SetNormalBack("Solnoria.Launcher.Image.normalPage2.png");
            button.SetMoveBack("Solnoria.Launcher.Image.movePage2.png");
            button.SetSelectBack("Solnoria.Launcher.Image.selectPage2.png");
            button.SetSize(31, 24);
        }
        /// <summary>
        /// 页码为一位数时
        /// </summary>
        private void CreateOneDigitsButton(string labelText, LauncherButton button)
        {
            ButtonInit(button);
            button.SetLabelText(labelText);
            button.SetNormalBack("Solnoria.Launcher.Image.normalPage1.png");
            button.SetMoveBack("Solnoria.Launcher.Image.movePage1.png");
            button.SetSelectBack("Solnoria.Launcher.Image.selectPage1.png");
            button.SetSize(24, 24);
        }
        private void CreateStartPageButton(LauncherButton button)
        {
            ButtonInit(button);
            button.SetNormalBack("Solnoria.Launcher.Image.startPage.png");
            button.SetMoveBack("Solnoria.Launcher.Image.startPageMove.png");
            button.SetSize(24, 24);
            button.TooltipText = MainWindow.language.StartPage;
        }
        private void CreateEndPageButton(LauncherButton button)
        {
            ButtonInit(button);
            button.SetNormalBack("Solnoria.Launcher.Image.endPage.png");
            button.SetMoveBack("Solnoria.Launcher.Image.endPageMove.png");
            button.SetSize(24, 24);
            button.TooltipText = MainWindow.language.EndPage;
        }
        private void CreateNextPageButton(LauncherButton button)
        {
            ButtonInit(button);
            button.SetNormalBack("Solnoria.Launcher.Image.nextPage.png");
            button.SetMoveBack("Solnoria.Launcher.Image.nextPageMove.png");
            button.SetIsEditBack("Solnoria.Launcher.Image.nextPageDisable.png");
            button.SetSize(24, 24);
            button.TooltipText = MainWindow.language.NextPage;
        }
        private void CreateBackPageButton(LauncherButton button)
        {
            ButtonInit(button);
            button.SetNormalBack("Solnoria.Launcher.Image.backPage.png");
            button.SetMoveBack("Solnoria.Launcher.Image.backPageMove.png");
            button.SetIsEditBack("Solnoria.Launcher.Image.backPageDisable.png");
            button.SetSize(24, 24);
            button.TooltipText = MainWindow.language.BackPage;
        }
        void button_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args)
        {
            LauncherButton button = o as LauncherButton;
            SetSelectedItemIndex(button.SelectedIndex);
        }

        /// <summary>
        /// Returns the first child whose SelectedIndex matches. List indexing throws
        /// ArgumentOutOfRangeException when none matches, so callers must pass a code or page that
        /// is present in the current strip.
        /// </summary>
        private LauncherButton GetSelectedIndexToLauncherButton(int selectedIndex)
        {
            return hbox.Children.Where(a => (a as LauncherButton).SelectedIndex == selectedIndex).ToList()[0] as LauncherButton;
        }
        /// <summary>
        /// Selects a page by number or by negative code, updates back/next sensitivity and
        /// highlights, and raises SelectedChangeEvent only when the page actually changes. Codes
        /// resolve against the stored selectedIndex: on page 4, back gives 3 and next gives 5.
        /// </summary>
        public void SetSelectedItemIndex(int index)
        {
            if (index == backPageSelectedIndex)
            {
                index = selectedIndex - 1;
            }
            else if (index == nextPageSelectedIndex)
            {
                index = selectedIndex + 1;
            }
            else if (index == startPageSelectedIndex)
            {
                index = 1;
            }
            else if (index == endPageSelectedIndex)
            {
                index = pageCount;
            }
            // For long strips the old strip is discarded and a fresh one is built around the new
            // page, so the buttons found below are new objects, not the ones that held the old
            // highlight.
            if (pageCount > 7)
            {
                this.Remove(Children[0]);
                CreateGreaterThanSeven(index);
            }

            //有状态改变、需新建Button更新
            LauncherButton backButton = GetSelectedIndexToLauncherButton(backPageSelectedIndex);
            LauncherButton nextButton = GetSelectedIndexToLauncherButton(nextPageSelectedIndex);

            // Back is disabled on the first page and next on the last, since there is nowhere
            // further to go.
            if (index == 1)
            {
                backButton.IsSensitive = false;
            }
            else if (index == pageCount)
            {
                nextButton.IsSensitive = false;
            }
            // Back/next sensitivity is set before this return, so reselecting the current page
            // still updates them; a long strip was rebuilt, so its highlight is set again too.
            if (selectedIndex == index)
            {
                GetSelectedIndexToLauncherButton(index).IsSelected = true;
                return;
            }
            // Leaving the first or last page turns back or next on again; in a short strip those
            // buttons persist between selections.
            if (selectedIndex == 1)
            {
                backButton.IsSensitive = true;
            }
            else if (selectedIndex == pageCount)
            {
                nextButton.IsSensitive = true;
            }
            // Only a short strip keeps the previous page's button, so only there is its highlight
            // cleared; selectedIndex 0 means there was nothing to clear.
            if (selectedIndex != 0)
            {
                if (pageCount <= 7)
                {
                    this.GetSelectedIndexToLauncherButton(this.selectedIndex).IsSelected = false;
                }
            }

            LauncherButton currentButton = GetSelectedIndexToLauncherButton(index);
            currentButton.IsSelected = true;
            selectedIndex = currentButton.SelectedIndex;

            // Listeners receive the resolved page number, never a negative code.
            if (SelectedChangeEvent != null)
            {
                SelectedChangeEvent(this, new SelectedChangeEventArgs(currentButton.SelectedIndex));
            }
        }
    }
}
