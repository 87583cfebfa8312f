/*
 * Builds a two-row timeline header: transport buttons (first, previous, play, next, last, loop)
 * with a frames-per-second entry on top, and below them a combo of named animation ranges with
 * manage and create buttons. Every control reads or writes state on the
 * TimelineActionManager.Instance singleton, such as the current frame, speed, loop flag and active
 * AnimationInfo. The constructor only builds and wires the widgets; InitValues then copies the
 * manager's state into them. The combo's row 0 means "no active range", and each later row maps to
 * one AnimationInfo. Changing the selection, the range list or the fps marks the active Workbench
 * document dirty.
 */
using System;
using System.Drawing;
using Gtk;
using Cairo;
using System.Collections.Generic;
using DorreNix.Model.ViewModel;
using DorreNix.Core.Commands;
using static DorreNix.Core.Services;
using System.Collections.ObjectModel;
using Gdk;
using Xwt.Drawing;

using DorreNix.Model;
using Xwt.Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Animation;

namespace Modules.Animation.StructTree
{
	/// <summary>
	/// Raised with no arguments once a combo selection has been pushed into
	/// TimelineActionManager.Instance.ActivedAnimationInfo.
	/// </summary>
	public delegate void AnimationListActivedChangedHandler();

	[System.ComponentModel.ToolboxItem(true)]
	public class TreeHeader : Gtk.Bin
	{
		/// <summary>
		/// Upper bound of the fps entry; its lower bound is 1, set in InitUI.
		/// </summary>
		internal const int FPSMAXNUM = 120;
		/// <summary>
		/// Column indexes into the combo's ListStore: 0 holds the display text and 3 holds the
		/// AnimationInfo object.
		/// </summary>
		internal const int NameCloumn = 0;
		internal const int ObjectCloumn = 3;

        /// <summary>
        /// Fraction above which InitTimelineSpeedUC rounds the fps up instead of truncating.
        /// </summary>
        const float FpsConvertorOffset = 0.880f;
        /// <summary>
        /// Roughly 1/60; multiplying an fps value by it gives the manager's Speed, where Speed 1
        /// equals 60 fps.
        /// </summary>
        const float DPSPER = 0.01666667f;

		IconButton firstBtn;
		IconButton prevBtn;
		IconToggleButton playBtn;
		IconButton nextBtn;
		IconButton lastBtn;
		IconToggleButton loopBtn;
		ComboBox animationListCmbx;
		IconButton animationlistBtn;
		IconButton animationCreateBtn;
		EntryIntEx timelineFpsEntry;
		Label timelineFpslable;
		VBox vbox3;
		HBox hbox2;
		HBox hbox3;
		/// <summary>
		/// True only while InitAnimationListUC sets the combo's Active row, so the Changed handler
		/// can tell a rebuild from a user pick.
		/// </summary>
		bool isInitAnimationList = false;
		/// <summary>
		/// True while the fps entry has keyboard focus, maintained by the focus-in and focus-out
		/// handlers.
		/// </summary>
		internal bool IsEditingFps = false;
		
		public TreeHeader ()
		{
			// Build must run first because InitUI packs its controls into hbox2 and hbox3, which
			// Build creates.
			Build ();
			InitUI ();
            loopBtn.TooltipMarkup = LanguageInfo.UIAnimation_Text_Loop;
			// Replaces the fixed tooltips that InitUI gave the play and four navigation buttons
			// with text from the global commands.
			this.RefreshTooltips ();

			playBtn.CheckChanged += OnPlayButtonChanged;
			firstBtn.Clicked += OnFirstButtonChanged;
			lastBtn.Clicked += OnLastButtonChanged;
			prevBtn.Clicked += OnPrevButtonChanged;
			nextBtn.Clicked += OnNextButtonChanged;
			loopBtn.CheckChanged += OnLoopButtonChanged;
			this.animationListCmbx.Changed += animationListCmbx_Changed;
			this.animationCreateBtn.Clicked += animationCreateBtn_Clicked;
			this.animationlistBtn.Clicked += animationlistBtn_Clicked;
			this.timelineFpsEntry.EntryValueChanged += timelineFpsEntry_EntryValueChanged;
			this.timelineFpsEntry.FocusInEvent += timelineFpsEntry_FocusInEvent;
			this.timelineFpsEntry.FocusOutEvent += timelineFpsEntry_FocusOutEvent;
			// The singleton holds this handler until OnDestroyed removes it.
			TimelineActionManager.Instance.AnimationPlayEvent += OnAnimationPlayEvent;
		}

		protected override void OnDestroyed ()
		{
			// Without this, the singleton's event would keep this widget alive and keep setting a
			// destroyed play button.
			TimelineActionManager.Instance.AnimationPlayEvent -= OnAnimationPlayEvent;
			base.OnDestroyed ();
		}

		internal void InitValues()
		{
			// The loop button's checked state is kept as the inverse of the manager's Loop flag.
			// OnLoopButtonChanged flips Loop on each check change, so the two stay in step.
			loopBtn.IsChecked = !TimelineActionManager.Instance.Loop;
			OnLoopToolTipCheck ();
			// Must run after the manager holds its animation list and active info; the constructor
			// does not call it.
			InitAnimationListUC ();
			InitTimelineSpeedUC ();
		}
		
		protected void InitUI ()
		{	
			this.firstBtn = new IconButton (ImageIcon.GetIcon ("Modules.Animation.images.first.png"));
			this.firstBtn.TooltipMarkup = "跳转到第0帧\n快捷键:Ctrl+Left";
			this.firstBtn.Name = "firstBtn";
			this.hbox2.Add (this.firstBtn);
			Box.BoxChild w1 = ((Box.BoxChild)(this.hbox2[this.firstBtn]));
			w1.Position = 0;
			w1.Expand = false;

			this.prevBtn = new IconButton (ImageIcon.GetIcon ("Modules.Animation.images.prev.png"));
			this.prevBtn.TooltipMarkup = "跳转到前一帧\n快捷键:Left";
			this.prevBtn.Name = "prevBtn";
			this.hbox2.Add (this.prevBtn);
			Box.BoxChild w2 = ((Box.BoxChild)(this.hbox2[this.prevBtn]));
			w2.Position = 1;
			w2.Expand = false;
			
			Xwt.Drawing.Image pauseImage = ImageIcon.GetIcon ("Modules.Animation.images.pause.png");
			Xwt.Drawing.Image playImage = ImageIcon.GetIcon ("Modules.Animation.images.play.png");
			this.playBtn = new IconToggleButton (playImage, pauseImage);
			this.playBtn.TooltipMarkup = "播放或暂停当前动画\n快捷键:F5";
			this.playBtn.Name = "playBtn";
			this.hbox2.Add (this.playBtn);
			Box.BoxChild w3 = ((Box.BoxChild)(this.hbox2[this.playBtn]));
			w3.Position = 2;
			w3.Expand = false;
			
			this.nextBtn = new IconButton (ImageIcon.GetIcon ("Modules.Animation.images.next.png"));
			this.nextBtn.TooltipMarkup = "跳转到下一帧\n快捷键:Right";
			this.nextBtn.Name = "nextBtn";
			this.hbox2.Add (this.nextBtn);
			Box.BoxChild w4 = ((Box.BoxChild)(this.hbox2[this.nextBtn]));
			w4.Position = 3;
			w4.Expand = false;
			
			this.lastBtn = new IconButton (ImageIcon.GetIcon ("Modules.Animation.images.last.png"));
			this.lastBtn.TooltipMarkup = "跳转到最后一帧\n快捷键:Ctrl+Right";
			this.lastBtn.Name = "lastBtn";
			this.hbox2.Add (this.lastBtn);
			Box.BoxChild w5 = ((Box.BoxChild)(this.hbox2[this.lastBtn]));
			w5.Position = 4;
			w5.Expand = false;
			
			Xwt.Drawing.Image unloopImage = ImageIcon.GetIcon ("Modules.Animation.images.unloop.png");
			Xwt.Drawing.Image loopImage = ImageIcon.GetIcon ("Modules.Animation.images.loop.png");
			this.loopBtn = new IconToggleButton (loopImage, unloopImage);
			this.loopBtn.TooltipMarkup = "当前动画是否是循环的";
			this.loopBtn.Name = "loopBtn";
			this.hbox2.Add (this.loopBtn);
			Box.BoxChild w6 = ((Box.BoxChild)(this.hbox2[this.loopBtn]));
			w6.Position = 5;
			w6.Expand = false;
			
			// Groups the fps entry and its grey "fps" label so they sit together as one item in
			// the transport row.
			HBox fpsAreaHBox = new HBox ();
            fpsAreaHBox.TooltipText = LanguageInfo.UIAnimation_Content_PlaySpeedUnit;
			fpsAreaHBox.Spacing = 0;
			fpsAreaHBox.SetSizeRequest (40, 24);

			this.timelineFpsEntry = new EntryIntEx () {
				MinValue = 1,
				MaxValue = FPSMAXNUM,
				WidthRequest = 30,
				CanFocus = true,
				IsInteger = true
			};

            this.HeightRequest = 23;

			fpsAreaHBox.PackStart (timelineFpsEntry, false, false, 0);
			Box.BoxChild w7 = ((Box.BoxChild)(fpsAreaHBox[this.timelineFpsEntry]));
			w7.Position = 0;

			timelineFpslable = new Label ();
			timelineFpslable.Text = "<small><span color='gray'>fps</span></small>";
			timelineFpslable.UseMarkup = true;
			timelineFpslable.SetSizeRequest (15, 23);

			fpsAreaHBox.PackStart (timelineFpslable, false, false, 0);
			Box.BoxChild w8 = ((Box.BoxChild)(fpsAreaHBox[this.timelineFpslable]));
			w8.Position = 1;

			this.hbox2.PackStart (fpsAreaHBox, false, false, 0);
			Box.BoxChild w9 = ((Box.BoxChild)(this.hbox2[fpsAreaHBox]));
			w9.Position = 7;
			
			this.animationListCmbx = new ComboBox ();
			this.animationListCmbx.Name = "AnimationListCmbx";
			this.animationListCmbx.TooltipMarkup = LanguageInfo.AnimationListMenu_AnimationList;
			this.animationListCmbx.SetSizeRequest (170, 24);
			this.hbox3.PackStart (this.animationListCmbx, true, true, 0);
			Box.BoxChild w15 = ((Box.BoxChild)(this.hbox3[this.animationListCmbx]));
			w15.Position = 0;
			
			this.animationlistBtn = new IconButton(ImageIcon.GetIcon("Modules.Animation.images.editAnimationList.png"));
			this.animationlistBtn.Name = "Animation List Manager";
			this.animationlistBtn.TooltipMarkup = LanguageInfo.AnimationListMenu_ManageAnimationList;
			this.hbox3.PackStart (this.animationlistBtn, false, false, 0); 
			Box.BoxChild w16 = ((Box.BoxChild)(this.hbox3[this.animationlistBtn]));
			w16.Position = 1;
			
			this.animationCreateBtn = new IconButton(ImageIcon.GetIcon("Modules.Animation.images.addAnimationInfo.png"));
			this.animationCreateBtn.Name = "New a Animation List";
			this.animationCreateBtn.TooltipMarkup = LanguageInfo.Animation_AnimationListMenu_AddAnimation;
			this.hbox3.PackStart (this.animationCreateBtn, false, false, 0);
			Box.BoxChild w17 = ((Box.BoxChild)(this.hbox3[this.animationCreateBtn]));
			w17.Position = 2;
		}
		
		private void RefreshTooltips ()
		{
			this.playBtn.TooltipMarkup = GlobalCommand.PlayCmd.GetTooltipText (true);	
			this.nextBtn.TooltipMarkup = GlobalCommand.MoveRight.GetTooltipText (true);
			this.prevBtn.TooltipMarkup = GlobalCommand.MoveLeft.GetTooltipText (true);
			this.firstBtn.TooltipMarkup = GlobalCommand.MoveToLeft.GetTooltipText (true);
			this.lastBtn.TooltipMarkup = GlobalCommand.MoveToRight.GetTooltipText (true);
		}
		
		public event AnimationListActivedChangedHandler ActivedAnimationListChanged;
        
		Gtk.ListStore liststore;
		private void InitAnimationListUC()
		{	
			// ComboBox.Clear drops the cell renderers, so repeated rebuilds do not stack a new
			// renderer each time.
			this.animationListCmbx.Clear();
			
			ObservableCollection<AnimationInfo> animationInfoList = TimelineActionManager.Instance.GetAnimationInfoList ();
            // With no list, the combo keeps its previous model and liststore stays as it was,
            // possibly null.
            if (animationInfoList == null) return;
			
			// The columns are the display text, two ints that are always 0 here, and the
			// AnimationInfo.
			liststore = new Gtk.ListStore(typeof (string), typeof (int), typeof (int), typeof (AnimationInfo));
			animationListCmbx.Model = liststore;
			
			CellAnimationInfoColor infoRenderer = new CellAnimationInfoColor();
			this.animationListCmbx.PackStart(infoRenderer, true);
			this.animationListCmbx.AddAttribute(infoRenderer, "text", TreeHeader.NameCloumn);
			this.animationListCmbx.AddAttribute(infoRenderer, "user-cell-data", TreeHeader.ObjectCloumn);
			
			// The "ALL" row has no fourth value, so selecting it reads back null and clears the
			// active range.
			liststore.AppendValues ("-- ALL --", 0, 0);
            foreach (AnimationInfo info in animationInfoList)
            {
                string disPlayName = GetAnimationDisplayText(info);
				liststore.AppendValues (disPlayName, 0, 0, info);
            }
			
			isInitAnimationList = true;
			AnimationInfo activedAniInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
			
			// Each combo row is the list index plus one because of the ALL row. With [A, B, C] and
			// B active, the loop stops at 1 and the increment makes 2, which is B's row.
			int activeIndex = 0;
			if(activedAniInfo != null)
			{
				string activedAniName = activedAniInfo.Name;
				foreach (AnimationInfo info in animationInfoList) 
				{
					if (info.Name == activedAniName) 
					{
						break;
					}
					activeIndex++;		
				}
				activeIndex++;		
				// If no name matches, the loop ends at Count and the increment gives Count+1. That
				// exceeds Count, so the selection falls back to the ALL row.
				if(activeIndex > animationInfoList.Count) activeIndex = 0;
			}
			animationListCmbx.Active = activeIndex;
			isInitAnimationList = false;
		}
		
		private void InitTimelineSpeedUC ()
		{
			// Converts Speed back to fps. Float error can land just under a whole number: 6.9999
			// truncates to 6, and its fraction 0.9999 exceeds 0.88, so 7 is shown. For 30.00001,
			// the shown value is 30.
			float fps = TimelineActionManager.Instance.Speed  * 60f;
            int shownFps = (int)fps;
            if (fps - shownFps>FpsConvertorOffset) shownFps++;
            this.timelineFpsEntry.Value = shownFps;
		}
		
		
		protected virtual void RenderBackground (Cairo.Context cr, Gdk.Rectangle area)
		{
			System.Drawing.Color color = Consts.COLOR_BACKBROUND;
			// Consts stores colour channels as 0–255, while Cairo wants 0–1; alpha is fixed at
			// fully opaque.
			cr.SetSourceRGBA (color.R / 255.0,
                          	  color.G / 255.0,
                          	  color.B / 255.0,
                          	  1);
			cr.Rectangle (area.X, area.Y, area.Width, area.Height);
			cr.Fill ();
		}
		
		void OnPlayButtonChanged (object sender, EventArgs e)
		{	
			// With a zero-length timeline the button is forced back to unchecked, so the branch
			// below pauses instead of playing.
			if (TimelineActionManager.Instance.Duration == 0) playBtn.IsChecked = false;

			if (playBtn.IsChecked == true) {
				TimelineActionManager.Instance.Play ();
			} else {
				TimelineActionManager.Instance.Pause (false);
			}
 		}	
		
		/// <summary>
		/// Plays or pauses as a click on the play button does.
		/// </summary>
		internal void TogglePlay ()
		{
			// Flips the state and then calls the handler directly, so playback follows even
			// without relying on the CheckChanged event.
			playBtn.IsChecked = !playBtn.IsChecked;
			OnPlayButtonChanged (playBtn, EventArgs.Empty);
		}

		void OnLastButtonChanged (object sender, EventArgs e)
		{	
			// The whole timeline's Duration is the last frame unless a range is active, in which
			// case the range's EndIndex is used.
			int maxFrameIndex = TimelineActionManager.Instance.Duration;
			AnimationInfo activeInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
			
			if (activeInfo != null) {
				maxFrameIndex = activeInfo.EndIndex;
			}

			TimelineActionManager.Instance.CurrentFrameIndex = maxFrameIndex;
		}
		
		void OnFirstButtonChanged (object sender, EventArgs e)
		{
			int minFrameIndex = 0;
			
			AnimationInfo activeInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
			
			if (activeInfo != null) {
				minFrameIndex = activeInfo.StartIndex;
			}
			
			TimelineActionManager.Instance.CurrentFrameIndex = minFrameIndex;
		}
		
		private void OnAnimationPlayEvent (bool playing)
		{
			playBtn.IsChecked = playing;
		}
		
		void OnNextButtonChanged (object sender, EventArgs e)
		{
			// Steps one frame with no clamping here, whatever range is active.
			TimelineActionManager.Instance.CurrentFrameIndex += 1;
		}
		
		void OnPrevButtonChanged (object sender, EventArgs e)
		{
			TimelineActionManager.Instance.CurrentFrameIndex -= 1;		
		}
		
		void OnLoopButtonChanged (object sender, EventArgs e)
		{			
			TimelineActionManager.Instance.Loop = !TimelineActionManager.Instance.Loop;
			OnLoopToolTipCheck ();
			// If the animation is already playing, Play is called again after Loop is flipped.
			if (TimelineActionManager.Instance.IsPlaying)
				TimelineActionManager.Instance.Play ();
		}
		
		void OnLoopToolTipCheck ()
		{
			if (TimelineActionManager.Instance.Loop == true)
                loopBtn.TooltipMarkup = LanguageInfo.UIAnimation_ToolTip_Loop;
			else
                loopBtn.TooltipMarkup = LanguageInfo.UIAnimation_ToolTip_PlayOnce;
		}

		void animationListCmbx_Changed (object sender, EventArgs e)
		{
			StepTimeLineActionAnimationMoveEvent ();
		}

		void animationlistBtn_Clicked (object sender, EventArgs e)
		{
			int maxFrameIndex = TimelineActionManager.Instance.Duration;	
			
			ObservableCollection<AnimationInfo> aniInfoList = TimelineActionManager.Instance.GetAnimationInfoList();
			// The dialog receives the manager's live collection together with the timeline length.
			ManageAnimationListDialog manageDialog = new ManageAnimationListDialog (aniInfoList, maxFrameIndex);
			manageDialog.Run ();
			
			if(manageDialog.IsOkClicked)
			{
				ObservableCollection<AnimationInfo> oldAnimationInfoList = TimelineActionManager.Instance.GetAnimationInfoList();
				if(TimelineActionManager.Instance.ActivedAnimationInfo != null)
				{
					// Detaches from the active info before the list is replaced. The rebuild's
					// selection skips this detach because isInitAnimationList is true then.
					TimelineActionManager.Instance.ActivedAnimationInfo.AnimationInfoChanged -= RefreshCurrentAnimationDisplay;	
				}
                // The manager's collection instance is emptied and refilled in place rather than
                // replaced, so anything holding the reference sees the new ranges.
                oldAnimationInfoList.Clear();
				List<AnimationInfo> aniInfos = manageDialog.GetManagerAnimationList ();
				foreach (AnimationInfo animationInfo in aniInfos)
				{
					oldAnimationInfoList.Add(animationInfo);
				}
				
				InitAnimationListUC ();
				SetDocumentDirty();
			}
			 
		}
		
		void animationCreateBtn_Clicked (object sender, EventArgs e)
		{
			// Existing names go to the dialog along with the current frame and timeline length.
			List<string> names = new List<string> ();
			ObservableCollection<AnimationInfo> animationInfoList = TimelineActionManager.Instance.GetAnimationInfoList ();
			foreach (AnimationInfo animationInfo in animationInfoList) 
			{
				names.Add (animationInfo.Name);
			}
			
			int maxFrameIndex = TimelineActionManager.Instance.Duration;	
			int currentFrameIndex = TimelineActionManager.Instance.CurrentFrameIndex;
			
			CreateAnimationInfoDlg createDialog = new CreateAnimationInfoDlg (names, currentFrameIndex, maxFrameIndex);
			// Run returns at every OK, also at one the dialog refuses for its name; the dialog then
			// stays open and is run again.
			while (createDialog.Run () == (int)ResponseType.Ok && !createDialog.IsOkClicked) {
			}
			
			if (createDialog.IsOkClicked)
			{
				AnimationInfo newInfo = createDialog.CreateAnimationInfo();
				animationInfoList.Add (newInfo);
				// Appends straight to liststore instead of rebuilding, which relies on
				// InitAnimationListUC having created it.
				liststore.AppendValues (this.GetAnimationDisplayText(newInfo), 0, 0, newInfo);
				// The new info is last in the list, and the ALL row shifts rows by one, so its row
				// equals Count. With two existing ranges, the third lands on row 3. Setting Active
				// fires Changed, which activates it.
				animationListCmbx.Active = animationInfoList.Count;
				SetDocumentDirty ();
			}
		}
			
		private void StepTimeLineActionAnimationMoveEvent ()
		{
			TreeIter iter = TreeIter.Zero;
			
			animationListCmbx.GetActiveIter (out iter);

            // On the ALL row, column 3 is empty, so this is null.
            AnimationInfo activeAnimationInfo = animationListCmbx.Model.GetValue(iter, ObjectCloumn) as AnimationInfo;
            AnimationInfo oldAnimationInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
			
			// During a rebuild the old info is not detached here; animationlistBtn_Clicked has
			// already detached it.
			if (!isInitAnimationList) {
				if (oldAnimationInfo != null) oldAnimationInfo.AnimationInfoChanged -= RefreshCurrentAnimationDisplay;
			}
			
			TimelineActionManager.Instance.ActivedAnimationInfo = activeAnimationInfo;
			
			if (activeAnimationInfo != null)
				TimelineActionManager.Instance.ActivedAnimationInfo.AnimationInfoChanged += RefreshCurrentAnimationDisplay;
				
			NotifyActiedAnimationChanged();
		}	
		
		void RefreshCurrentAnimationDisplay ()
		{
            TreeIter iter = TreeIter.Zero;
            animationListCmbx.GetActiveIter(out iter);
            AnimationInfo activeAnimationInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
            // Only the selected row is rewritten, which is the active info's row while the combo
            // and manager agree.
            animationListCmbx.Model.SetValue(iter, NameCloumn, this.GetAnimationDisplayText(activeAnimationInfo));
		}
		
		void NotifyActiedAnimationChanged()
		{
			// While playing, calls Play again. Otherwise it moves the playhead to the new range's
			// StartIndex, or to frame 0 for ALL.
			if(TimelineActionManager.Instance.IsPlaying) TimelineActionManager.Instance.Play();		
			else OnFirstButtonChanged(null, null);
			if(ActivedAnimationListChanged != null)
				ActivedAnimationListChanged ();
		}
		
		void timelineFpsEntry_EntryValueChanged (object sender, EntryIntEventArgs e)
		{
            // Converts the entry's fps to Speed; 30 fps gives 30 × 0.01666667 ≈ 0.5.
            TimelineActionManager.Instance.Speed = (this.timelineFpsEntry.Value * DPSPER);
			SetDocumentDirty ();
		}
		
		void timelineFpsEntry_FocusOutEvent (object o, FocusOutEventArgs args)
		{
			IsEditingFps = false;
		}

		void timelineFpsEntry_FocusInEvent (object o, FocusInEventArgs args)
		{
			IsEditingFps = true;
		}

		private string GetAnimationDisplayText(AnimationInfo info)
		{
			string disPlayName = info.Name;
			// Names over 20 characters become their first 17 plus "...", which is again 20; a
			// 25-character name shows as 17 characters and an ellipsis.
			if (disPlayName.Length > 20) disPlayName = disPlayName.Substring(0, 17) + "...";
			// The leading spaces indent ranges under the ALL row, followed by the frame bounds, as
			// in "     Walk (0,30)".
			return string.Format("     {0} ({1},{2})", disPlayName, info.StartIndex, info.EndIndex);
		}
		
		private void SetDocumentDirty ()
		{
			Workbench.ActiveDocument.IsDirty = true;
		}

		private void HandleHotkeyChanged (object sender, EventArgs e)
		{	
			// Rebuilds the five tooltips from the commands' current shortcut text.
			this.RefreshTooltips ();
		}

		protected virtual void Build ()
		{
			Stetic.Gui.Initialize (this);
			Stetic.BinContainer.Attach (this);
			this.Name = "Modules.Animation.StructTree.TreeHeader";
			// vbox3 stacks the transport row (hbox2, spacing 10) above the animation list row
			// (hbox3, spacing 6).
			this.vbox3 = new VBox ();
			this.vbox3.Name = "vbox3";
			this.hbox2 = new HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 10;
			this.vbox3.Add (this.hbox2);
			Box.BoxChild b1 = ((Box.BoxChild)(this.vbox3[this.hbox2]));
			b1.Position = 0;
			this.hbox3 = new HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			this.vbox3.Add (this.hbox3);
			Box.BoxChild b2 = ((Box.BoxChild)(this.vbox3[this.hbox3]));
			b2.Position = 1;
			this.Add (this.vbox3);
			if (this.Child != null) {
				this.Child.ShowAll ();
			}
			// The child tree is shown, but the header itself starts hidden.
			this.Hide ();
		}
		
	}
}
