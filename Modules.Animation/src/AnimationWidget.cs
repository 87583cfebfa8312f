/*
 * Builds the animation editor panel: a top toolbar with add-frame, auto-key, onion-skin and easing
 * controls, a structure tree on the left, and a timeline panel on the right under a scrolling
 * header, plus an easing area that can be shown or hidden. The constructor's steps run in a fixed
 * order. Build lays out the Gtk widgets, InitView inserts the tree, timeline, header and extra
 * controls, InitLanguage replaces the built-in texts, InitEvent wires the handlers, and InitValues
 * loads state from the TimelineActionManager singleton. The tree and the timeline are two tree
 * views kept in step by path: expanding, collapsing, vertical scrolling and row selection are
 * mirrored between them. The toolbar controls write their settings into TimelineActionManager, and
 * the selfValue flag stops those writes while the widget itself pushes the manager's values into
 * the controls.
 */
using System;
using Gtk;
using Gdk;
using Mono.Unix;
using DorreNix.Core;
using DorreNix.UndoManager;
using DorreNix.Model;
using DorreNix.Core.Commands;
using DorreNix.Model.ViewModel;
using Modules.Animation.Panel;
using Modules.Animation.Event;
using Modules.Animation.StructTree;
using Modules.Communal.Render;
using Modules.Communal.MultiLanguage;


namespace Modules.Animation
{
    /// <summary>
    /// Gtk.Bin that hosts the whole animation editor and exposes the tree, the timeline panel and
    /// the headers to callers through read-only properties.
    /// </summary>
    public class AnimationWidget : Gtk.Bin
    {
        /// <summary>
        /// Build creates these widgets and nests them as eventbox_bg, then hbox1, then vbox (top
        /// tools over the tree/timeline split) beside tweeneasingAln.
        /// </summary>
        private Gtk.EventBox eventbox_bg;
        private Gtk.HBox hbox1;
        private Gtk.VBox vbox;
        private Gtk.Alignment alignment_topTools;
        private Gtk.HBox hbox_topTools;
        private Gtk.CheckButton autoKeyBtn;
        private Gtk.Alignment alignment_onion;
        private Gtk.HBox hbox_onion;
        private Gtk.CheckButton OnionEnable;
        private Gtk.HBox Onionops;
        private Gtk.Label label1;
        private Gtk.Label label2;
        private Gtk.Label label3;
        private Gtk.Label label4;
        private Gtk.CheckButton OnionKeyframe;
        private Gtk.Alignment alignment_expandAlimn;
        /// <summary>
        /// The left child, vbox1, holds treeheader1 over leftScrolledWindow (the tree). The right
        /// child, alignment5, holds rightTopScrolledWindow (the timeline header) over
        /// rightScrolledWindow (the timeline panel).
        /// </summary>
        private Gtk.HPaned hpaned_structAndTimeline;
        private Gtk.VBox vbox1;
        private Gtk.HBox hbox4;
        private Gtk.Alignment alignment2;
        private Modules.Animation.StructTree.TreeHeader treeheader1;
        private Gtk.ScrolledWindow leftScrolledWindow;
        private Gtk.Alignment alignment5;
        private Gtk.VBox vbox2;
        private Gtk.ScrolledWindow rightTopScrolledWindow;
        private Gtk.ScrolledWindow rightScrolledWindow;
        private Gtk.Alignment tweeneasingAln;
        /// <summary>
        /// Build does not create tree, panel or panelHeader; InitView does, so they are null until
        /// InitView has run.
        /// </summary>
        private Modules.Animation.StructTree.TreeWidget tree;
        private Modules.Animation.Panel.TimelinePanel panel;
        private Modules.Animation.Panel.PanelHeader panelHeader;

        public StructTree.TreeWidget TreeWidget { get { return tree; } }
        public TimelinePanel TimelinePanel { get { return panel; } }
        public PanelHeader PanelHeader { get { return panelHeader; } }
        public TreeHeader TreeHeader { get { return treeheader1; } }
        /// <summary>
        /// Returns the top toolbar container, so callers can reach the add-frame, auto-key and
        /// onion-skin controls as one widget.
        /// </summary>
        public Widget AnimationWidgetHeader { get { return alignment_topTools; } }
        /// <summary>
        /// True while either onion count entry has keyboard focus; the four focus handlers below
        /// set and clear it.
        /// </summary>
        internal bool IsEditingOnionNum { get; private set; }

        /// <summary>
        /// Counts of frames before and after the current frame used for onion skinning, limited to
        /// whole numbers from 0 to 20. InitView packs them into Onionops at slots 1 and 4, between
        /// the labels.
        /// </summary>
        EntryIntEx OnionPreNum = new EntryIntEx { MinValue = 0, MaxValue = 20, WidthRequest = 50, CanFocus = true, IsInteger = true };
        EntryIntEx OnionSuffNum = new EntryIntEx { MinValue = 0, MaxValue = 20, WidthRequest = 50, CanFocus = true, IsInteger = true };

        /// <summary>
        /// Set while InitValues copies the manager's values into the controls. The Toggled and
        /// value handlers check it so these programmatic changes are not written back to
        /// TimelineActionManager or turned into onion key edits.
        /// </summary>
        bool selfValue = false;

        /// <summary>
        /// Created in InitView, not in Build; clicking it publishes AddFrameEvent.
        /// </summary>
        public Gtk.IconButton button_AddFrame;

        /// <summary>
        /// Shows or hides the easing area tweeneasingAln; it sits in alignment_expandAlimn at the
        /// end of the toolbar.
        /// </summary>
        private Gtk.IconButton TweenEasingBtn;

        public AnimationWidget()
        {
            // The order matters. InitView needs the containers from Build, InitLanguage sets the
            // tooltip of button_AddFrame made in InitView, and InitEvent attaches to panel and
            // TweenEasingBtn. InitValues runs last so its control changes pass through the
            // handlers while selfValue guards them.
            this.Build();
            eventbox_bg.ModifyBg(StateType.Normal, Gtk.WindowStyle.WindowColor3B);
            InitView();
            InitLanguage();
            InitEvent();
            InitValues();
            // Build ends with Hide, so the widget stays hidden until this call.
            this.ShowAll();
        }

        /// <summary>
        /// Lays out the static widget tree and hides it. InitLanguage replaces the hard-coded
        /// labels and tooltips set here, and InitView adds the tree, panel, header and number
        /// entries later.
        /// </summary>
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.Name = "Modules.Animation.AnimationWidget";
            this.eventbox_bg = new Gtk.EventBox();
            this.eventbox_bg.Name = "eventbox_bg";
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.vbox = new Gtk.VBox();
            this.vbox.Name = "vbox";

            this.alignment_topTools = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment_topTools.Name = "alignment_topTools";
            this.alignment_topTools.LeftPadding = 4;
            this.hbox_topTools = new Gtk.HBox();
            this.hbox_topTools.HeightRequest = 30;
            this.hbox_topTools.Name = "hbox_topTools";
            this.hbox_topTools.Spacing = 12;

            this.autoKeyBtn = new Gtk.CheckButton();
            this.autoKeyBtn.TooltipMarkup = "是否自动记录帧。\n                                    如果选择为是，那么当节点属性改变时会自动在时间轴面板记录一帧。\n                                    如果选择为否，那么需要手动在时间轴面板添加帧。";
            this.autoKeyBtn.CanFocus = true;
            this.autoKeyBtn.Name = "autoKeyBtn";
            this.autoKeyBtn.Label = Mono.Unix.Catalog.GetString("自动记录帧");
            this.autoKeyBtn.Active = true;
            this.autoKeyBtn.DrawIndicator = true;
            this.autoKeyBtn.UseUnderline = true;
            this.hbox_topTools.Add(this.autoKeyBtn);
            // Each Add is followed by reading the child's BoxChild packing properties to set its
            // slot and its expand and fill flags.
            Gtk.Box.BoxChild w1 = (Gtk.Box.BoxChild)this.hbox_topTools[this.autoKeyBtn];
            w1.Position = 0;
            w1.Expand = false;

            this.alignment_onion = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment_onion.Name = "alignment_onion";
            this.alignment_onion.LeftPadding = 30;
            this.hbox_onion = new Gtk.HBox();
            this.hbox_onion.Name = "hbox_onion";
            this.hbox_onion.Spacing = 6;

            this.OnionEnable = new Gtk.CheckButton();
            this.OnionEnable.CanFocus = true;
            this.OnionEnable.Name = "OnionEnable";
            this.OnionEnable.Label = Mono.Unix.Catalog.GetString("镜像参考");
            this.OnionEnable.Active = true;
            this.OnionEnable.DrawIndicator = true;
            this.OnionEnable.UseUnderline = true;
            this.hbox_onion.Add(this.OnionEnable);
            Gtk.Box.BoxChild w2 = (Gtk.Box.BoxChild)this.hbox_onion[this.OnionEnable];
            w2.Position = 0;
            w2.Expand = false;

            this.Onionops = new Gtk.HBox();
            this.Onionops.Name = "Onionops";
            this.Onionops.Spacing = 6;

            this.label1 = new Gtk.Label();
            this.label1.Name = "label1";
            this.label1.LabelProp = Mono.Unix.Catalog.GetString("前");
            this.Onionops.Add(this.label1);
            Gtk.Box.BoxChild w3 = (Gtk.Box.BoxChild)this.Onionops[this.label1];
            w3.Position = 0;
            w3.Expand = false;
            w3.Fill = false;

            this.label2 = new Gtk.Label();
            this.label2.Name = "label2";
            this.label2.LabelProp = Mono.Unix.Catalog.GetString("帧");
            this.Onionops.Add(this.label2);
            Gtk.Box.BoxChild w4 = (Gtk.Box.BoxChild)this.Onionops[this.label2];
            // Label slots 0, 2, 3 and 5 leave slots 1 and 4 for the OnionPreNum and OnionSuffNum
            // entries packed by InitView. The resulting order is label1, pre count, label2,
            // label3, suffix count, label4, then OnionKeyframe at slot 6.
            w4.Position = 2;
            w4.Expand = false;
            w4.Fill = false;

            this.label3 = new Gtk.Label();
            this.label3.Name = "label3";
            this.label3.LabelProp = Mono.Unix.Catalog.GetString("后");
            this.Onionops.Add(this.label3);
            Gtk.Box.BoxChild w5 = (Gtk.Box.BoxChild)this.Onionops[this.label3];
            w5.Position = 3;
            w5.Expand = false;
            w5.Fill = false;

            this.label4 = new Gtk.Label();
            this.label4.Name = "label4";
            this.label4.LabelProp = Mono.Unix.Catalog.GetString("帧");
            this.Onionops.Add(this.label4);
            Gtk.Box.BoxChild w6 = (Gtk.Box.BoxChild)this.Onionops[this.label4];
            w6.Position = 5;
            w6.Expand = false;
            w6.Fill = false;

            this.OnionKeyframe = new Gtk.CheckButton();
            this.OnionKeyframe.CanFocus = true;
            this.OnionKeyframe.Name = "OnionKeyframe";
            this.OnionKeyframe.Label = Mono.Unix.Catalog.GetString("添加当前帧");
            this.OnionKeyframe.Active = true;
            this.OnionKeyframe.DrawIndicator = true;
            this.OnionKeyframe.UseUnderline = true;
            this.Onionops.Add(this.OnionKeyframe);
            Gtk.Box.BoxChild w7 = (Gtk.Box.BoxChild)this.Onionops[this.OnionKeyframe];
            w7.Position = 6;
            w7.Expand = false;

            this.hbox_onion.Add(this.Onionops);
            Gtk.Box.BoxChild w8 = (Gtk.Box.BoxChild)this.hbox_onion[this.Onionops];
            w8.Position = 1;
            this.alignment_onion.Add(this.hbox_onion);
            this.hbox_topTools.Add(this.alignment_onion);
            Gtk.Box.BoxChild w9 = (Gtk.Box.BoxChild)this.hbox_topTools[this.alignment_onion];
            w9.Position = 1;
            w9.Expand = false;

            this.alignment_expandAlimn = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment_expandAlimn.Name = "alignment_expandAlimn";
            this.hbox_topTools.Add(this.alignment_expandAlimn);
            Gtk.Box.BoxChild w10 = (Gtk.Box.BoxChild)this.hbox_topTools[this.alignment_expandAlimn];
            // Packed at the end of the toolbar, so TweenEasingBtn, which InitView adds to it, sits
            // at the right edge.
            w10.PackType = Gtk.PackType.End;
            w10.Position = 3;
            w10.Expand = false;

            this.alignment_topTools.Add(this.hbox_topTools);
            this.vbox.Add(this.alignment_topTools);
            Gtk.Box.BoxChild w11 = (Gtk.Box.BoxChild)this.vbox[this.alignment_topTools];
            w11.Position = 0;
            w11.Expand = false;
            w11.Fill = false;

            this.hpaned_structAndTimeline = new Gtk.HPaned();
            this.hpaned_structAndTimeline.CanFocus = true;
            this.hpaned_structAndTimeline.Name = "hpaned_structAndTimeline";
            // The split starts 250 pixels from the left, matching the 250-pixel width request of
            // vbox1 and treeheader1.
            this.hpaned_structAndTimeline.Position = 250;

            this.vbox1 = new Gtk.VBox();
            this.vbox1.WidthRequest = 250;
            this.vbox1.Name = "vbox1";
            this.hbox4 = new Gtk.HBox();
            this.hbox4.Name = "hbox4";
            this.alignment2 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment2.WidthRequest = 4;
            this.alignment2.Name = "alignment2";
            this.alignment2.LeftPadding = 4;
            this.alignment2.TopPadding = 3;
            this.alignment2.RightPadding = 4;
            this.alignment2.BottomPadding = 3;

            this.treeheader1 = new Modules.Animation.StructTree.TreeHeader();
            this.treeheader1.WidthRequest = 250;
            this.treeheader1.HeightRequest = 48;
            this.treeheader1.Events = Gdk.EventMask.ButtonPressMask;
            this.treeheader1.Name = "treeheader1";
            this.alignment2.Add(this.treeheader1);
            this.hbox4.Add(this.alignment2);
            Gtk.Box.BoxChild w12 = (Gtk.Box.BoxChild)this.hbox4[this.alignment2];
            w12.Position = 0;
            this.vbox1.Add(this.hbox4);
            Gtk.Box.BoxChild w13 = (Gtk.Box.BoxChild)this.vbox1[this.hbox4];
            w13.Position = 0;
            w13.Expand = false;
            w13.Fill = false;

            this.leftScrolledWindow = new Gtk.ScrolledWindow();
            this.leftScrolledWindow.CanFocus = true;
            this.leftScrolledWindow.Name = "leftScrolledWindow";
            this.leftScrolledWindow.HscrollbarPolicy = Gtk.PolicyType.Never;
            this.vbox1.Add(this.leftScrolledWindow);
            Gtk.Box.BoxChild w14 = (Gtk.Box.BoxChild)this.vbox1[this.leftScrolledWindow];
            w14.Position = 1;
            this.hpaned_structAndTimeline.Add(this.vbox1);
            Gtk.Paned.PanedChild w15 = (Gtk.Paned.PanedChild)this.hpaned_structAndTimeline[this.vbox1];
            // With Resize and Shrink false, the tree side keeps its requested width when the paned
            // grows and cannot be dragged narrower than that width.
            w15.Resize = false;
            w15.Shrink = false;

            this.alignment5 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.alignment5.Name = "alignment5";
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Name = "vbox2";

            this.rightTopScrolledWindow = new Gtk.ScrolledWindow();
            // A fixed 54-pixel strip for the timeline header. Both scrollbars are off because the
            // strip scrolls through the panel's horizontal adjustment, which InitView assigns.
            this.rightTopScrolledWindow.HeightRequest = 54;
            this.rightTopScrolledWindow.CanFocus = true;
            this.rightTopScrolledWindow.Name = "rightTopScrolledWindow";
            this.rightTopScrolledWindow.VscrollbarPolicy = Gtk.PolicyType.Never;
            this.rightTopScrolledWindow.HscrollbarPolicy = Gtk.PolicyType.Never;
            this.vbox2.Add(this.rightTopScrolledWindow);
            Gtk.Box.BoxChild w16 = (Gtk.Box.BoxChild)this.vbox2[this.rightTopScrolledWindow];
            w16.Position = 0;
            w16.Expand = false;

            this.rightScrolledWindow = new Gtk.ScrolledWindow();
            this.rightScrolledWindow.CanFocus = true;
            this.rightScrolledWindow.Name = "rightScrolledWindow";
            this.vbox2.Add(this.rightScrolledWindow);
            Gtk.Box.BoxChild w17 = (Gtk.Box.BoxChild)this.vbox2[this.rightScrolledWindow];
            w17.Position = 1;

            this.alignment5.Add(this.vbox2);
            this.hpaned_structAndTimeline.Add(this.alignment5);
            this.vbox.Add(this.hpaned_structAndTimeline);
            Gtk.Box.BoxChild w18 = (Gtk.Box.BoxChild)this.vbox[this.hpaned_structAndTimeline];
            w18.Position = 1;
            this.hbox1.Add(this.vbox);
            Gtk.Box.BoxChild w19 = (Gtk.Box.BoxChild)this.hbox1[this.vbox];
            w19.Position = 0;

            this.tweeneasingAln = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.tweeneasingAln.WidthRequest = 250;
            this.tweeneasingAln.Events = Gdk.EventMask.ButtonPressMask;
            this.tweeneasingAln.Name = "tweeneasingAln";
            // tweeneasingAln sits to the right of the main area without expanding. InitView gives
            // it panel.EasingWidget, and TweenEasingBtn shows or hides it.
            this.hbox1.Add(this.tweeneasingAln);
            Gtk.Box.BoxChild w20 = (Gtk.Box.BoxChild)this.hbox1[this.tweeneasingAln];
            w20.Position = 1;
            w20.Expand = false;

            this.eventbox_bg.Add(this.hbox1);
            this.Add(this.eventbox_bg);
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            this.Hide();
        }

        /// <summary>
        /// Loads the auto-key and onion-skin settings from TimelineActionManager into the controls,
        /// then initialises the tree header and the tree. It runs with selfValue set, so handlers
        /// that check the flag do not write back. It is internal and may run again after
        /// construction.
        /// </summary>
        internal void InitValues()
        {
            selfValue = true;
            autoKeyBtn.Active = TimelineActionManager.Instance.AutoKey;
            TimelineActionManager.Instance.AutoKey = TimelineActionManager.Instance.AutoKey;
            // Called directly because setting Active raises no Toggled when the value is
            // unchanged. With selfValue set, it only copies AutoKey to the game canvas's
            // IsRecordAnimation.
            autoKeyBtn_Toggled(autoKeyBtn, null);
            // If these assignments raise EntryValueChanged, the handlers return early on
            // selfValue, so the manager's values are not written back.
            OnionPreNum.Value = TimelineActionManager.Instance.OnionPreSkinNum;
            OnionSuffNum.Value = TimelineActionManager.Instance.OnionSuffSkinNum;
            bool enabled = TimelineActionManager.Instance.OnionSkinEnable;
            // OnionEnable_Toggled has no selfValue check, so a change here also runs it. The next
            // lines repeat its updates for the case where Active already had this value and no
            // Toggled was raised.
            OnionEnable.Active = enabled;
            panelHeader.OnionSkinEnable = enabled;
            Onionops.Sensitive = enabled;
            // OnionAddKey_Toggled returns on selfValue, so this adds or removes no onion key;
            // CurrFrameChange_CheckOnionKey then reloads the state from the manager.
            OnionKeyframe.Active = false;
            CurrFrameChange_CheckOnionKey();
            // The tree header and tree are initialised after the toolbar state is set, then the
            // timeline header is asked to lay out again.
            treeheader1.InitValues();
            this.TreeWidget.Init();
            panelHeader.QueueResize();
            selfValue = false;
        }

        /// <summary>
        /// Adds the pieces Build does not create: the add-frame button, the onion count entries,
        /// the tree, the timeline panel and its header, and the easing button and area. It runs
        /// before InitEvent, so the values set here raise none of this class's handlers.
        /// </summary>
        private void InitView()
        {
            Gtk.Alignment alignment = new Alignment(0.5f, 0.5f, 1.0f, 1.0f);
            alignment.SetPadding(3, 3, 0, 0);
            button_AddFrame = new IconButton(Gtk.ImageIcon.GetIcon("Modules.Animation.images.addFrame.png"));

            alignment.Add(button_AddFrame);
            hbox_topTools.Add(alignment);
            Gtk.Box.BoxChild boxChild = (Gtk.Box.BoxChild)hbox_topTools[alignment];
            // Slot 0 puts the add-frame button before autoKeyBtn and moves the widgets already in
            // the toolbar one slot to the right.
            boxChild.Position = 0;
            boxChild.Expand = false;
            boxChild.Fill = false;

            autoKeyBtn.Active = TimelineActionManager.Instance.AutoKey;
            Onionops.PackStart(OnionPreNum, false, false, 0);
            ((Box.BoxChild)Onionops[OnionPreNum]).Position = 1;
            Onionops.PackStart(OnionSuffNum, false, false, 0);
            ((Box.BoxChild)Onionops[OnionSuffNum]).Position = 4;
            OnionPreNum.Value = 0;
            OnionSuffNum.Value = 0;

            tree = new Modules.Animation.StructTree.TreeWidget();
            leftScrolledWindow.Add(tree);
            // Overrides the Never policy set in Build, so a wide tree can scroll horizontally in
            // steps of 20.
            leftScrolledWindow.HscrollbarPolicy = PolicyType.Automatic;
            leftScrolledWindow.Hadjustment.StepIncrement = 20;

            panel = new Modules.Animation.Panel.TimelinePanel();
            rightScrolledWindow.Add(panel);
            // Called once in each direction, so expand, collapse and selection mirror both ways.
            // Each call gives t1 the vertical adjustment of t2. The first gives the tree the
            // panel's adjustment, and the second gives the panel that same adjustment back, so
            // both views scroll together.
            connectTreeView(tree, panel);
            connectTreeView(panel, tree);

            var eventbox = new Gtk.EventBox();

            // PanelHeader draws into this event box, which sits in a viewport inside
            // rightTopScrolledWindow. Sharing panel.Hadjustment makes the header scroll
            // horizontally with the timeline.
            panelHeader = new Modules.Animation.Panel.PanelHeader(eventbox);
            Gtk.Viewport viewport = new Gtk.Viewport();

            viewport.ShadowType = ShadowType.None;
            viewport.Add(eventbox);
            viewport.WidthRequest = 1;
            rightTopScrolledWindow.Add(viewport);
            rightTopScrolledWindow.Hadjustment = panel.Hadjustment;
            TweenEasingBtn = new Gtk.IconButton(Gtk.ImageIcon.GetIcon("Modules.Animation.images.easingexpand.png"));
            TweenEasingBtn.CanFocus = false;
            TweenEasingBtn.TooltipMarkup = LanguageInfo.Animation_DrawCurve_FrameCurveSetting;
            TweenEasingBtn.Visible = false;
            alignment_expandAlimn.Add(TweenEasingBtn);
            alignment_expandAlimn.SetPadding(3, 3, 0, 0);

            // The easing editor belongs to the timeline panel; this class only hosts it and
            // toggles its visibility.
            tweeneasingAln.Add(panel.EasingWidget);

            // Stays disabled until InitValues reads OnionSkinEnable from the manager.
            Onionops.Sensitive = false;
        }

        /// <summary>
        /// Connects the controls to their handlers. OnDestroyed removes the frame-change
        /// subscription to the TimelineActionManager singleton.
        /// </summary>
        private void InitEvent()
        {
            autoKeyBtn.Toggled += autoKeyBtn_Toggled;
            // The header shares this adjustment, so it is redrawn whenever the timeline scrolls
            // horizontally.
            panel.Hadjustment.ValueChanged += Hadjustment_ValueChanged;
            this.panel.SizeAllocated += panelHeader.OnSizeChangedEvent;
            button_AddFrame.Clicked += button_AddFrame_Clicked;
            OnionEnable.Toggled += OnionEnable_Toggled;
            OnionPreNum.EntryValueChanged += OnionPreNum_ValueChanged;
            OnionSuffNum.EntryValueChanged += OnionSuffNum_ValueChanged;
            OnionKeyframe.Toggled += OnionAddKey_Toggled;
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent += CurrFrameChange_CheckOnionKey;
            OnionPreNum.FocusInEvent += OnionPreNum_FocusInEvent;
            OnionPreNum.FocusOutEvent += OnionPreNum_FocusOutEvent;
            OnionSuffNum.FocusInEvent += OnionSuffNum_FocusInEvent;
            OnionSuffNum.FocusOutEvent += OnionSuffNum_FocusOutEvent;
            treeheader1.ActivedAnimationListChanged += treeheader1_ActivedAnimationListChanged;
            TweenEasingBtn.Clicked += TweenEasingBtn_CheckChanged;
        }

        void Hadjustment_ValueChanged(object sender, EventArgs e)
        {
            panelHeader.QueueDraw();
        }

        //动画帧曲线设置是否显示
        void TweenEasingBtn_CheckChanged(object sender, EventArgs e)
        {
            // Flips the visibility of the easing area. The icon is easingexpand while the area is
            // shown and easingunexpand while it is hidden.
            tweeneasingAln.Visible = !tweeneasingAln.Visible;
            if (tweeneasingAln.Visible)
            {
                TweenEasingBtn.ChangeImage(Gtk.ImageIcon.GetIcon("Modules.Animation.images.easingexpand.png"));
            }
            else {
                TweenEasingBtn.ChangeImage(Gtk.ImageIcon.GetIcon("Modules.Animation.images.easingunexpand.png"));
            }

        }

        /// <summary>
        /// The focus handlers for both entries only track, through IsEditingOnionNum, whether an
        /// onion count is being edited.
        /// </summary>
        void OnionPreNum_FocusOutEvent(object o, Gtk.FocusOutEventArgs args)
        {
            IsEditingOnionNum = false;
        }

        void OnionPreNum_FocusInEvent(object o, Gtk.FocusInEventArgs args)
        {
            IsEditingOnionNum = true;
        }

        void OnionSuffNum_FocusOutEvent(object o, Gtk.FocusOutEventArgs args)
        {
            IsEditingOnionNum = false;
        }

        void OnionSuffNum_FocusInEvent(object o, Gtk.FocusInEventArgs args)
        {
            IsEditingOnionNum = true;
        }

        /// <summary>
        /// Tells the timeline header that the tree header's list of active animations changed.
        /// </summary>
        void treeheader1_ActivedAnimationListChanged()
        {
            panelHeader.AnimationChanged_Handler();
        }

        /// <summary>
        /// Replaces the texts set in Build with those from LanguageInfo. Four spaces before label1
        /// and after label2 and label4 widen the gaps around each count group.
        /// </summary>
        private void InitLanguage()
        {
            autoKeyBtn.Label = LanguageInfo.UIAnimation_MenuText_AutoKey;
            autoKeyBtn.TooltipMarkup = LanguageInfo.UIAnimation_ToolTip_AutoKey;
            button_AddFrame.TooltipText = DorreNix.Core.Commands.GlobalCommand.AddFrameCmd.GetTooltipText(true);
            string space = "    ";
            OnionEnable.Label = LanguageInfo.UIAnimation_MenuText_checkOnion;
            OnionEnable.TooltipMarkup = LanguageInfo.UIAnimation_Tooltip_checkOnion;
            label1.LabelProp = space + LanguageInfo.UIAnimation_MenuText_labFront;
            label3.LabelProp = LanguageInfo.UIAnimation_MenuText_labBack;
            label2.LabelProp = LanguageInfo.UIAnimation_Text_Frame + space;
            label4.LabelProp = LanguageInfo.UIAnimation_Text_Frame + space;
            OnionKeyframe.Label = LanguageInfo.UIAnimation_MenuText_addFrameToOnion;
        }

        /// <summary>
        /// Empties the tree and the timeline panel; the toolbar settings and the header stay as
        /// they are.
        /// </summary>
        public void Clear()
        {
            this.TreeWidget.Clear();
            this.panel.Clear();
        }

        /// <summary>
        /// Sets the timeline scroll view active.
        /// </summary>
        /// <param name="active">If set to <c>true</c>, then the timeline scroll viewwill active, 
        /// else the timeline scroll viewwill inactive</param>
        public void SetTimelineScrollViewActive(bool active)
        {
            rightScrolledWindow.Sensitive = active;
        }

        /// <summary>
        /// Copies the selection of whichever view raised the event to the other view by tree path,
        /// so both views must hold rows at the same paths. The other view's handler is removed
        /// while selecting, so its own Changed events do not copy back and recurse, and a
        /// TreeWidget target is flagged with SelfSelectionChanged during the copy. For example,
        /// selecting path 0:2 in the tree clears the panel's selection and selects 0:2 there.
        /// </summary>
        void TreeViewSelection_Changed(object sender, EventArgs e)
        {
            if (TreeWidget.IgnoreTreeSelection)
                return;

            TreeView other;
            TreeSelection ts = sender as TreeSelection;
            // Any sender other than tree.Selection is treated as the panel's selection, which
            // makes the tree the target.
            if (sender == tree.Selection)
                other = panel;
            else
                other = tree;
            other.Selection.Changed -= TreeViewSelection_Changed;
            if (other as StructTree.TreeWidget != null)
                (other as StructTree.TreeWidget).SelfSelectionChanged = true;
            other.Selection.UnselectAll();
            TreePath[] rows = ts.GetSelectedRows();
            foreach (TreePath path in rows)
            {
                other.Selection.SelectPath(path);
            }
            if (other as StructTree.TreeWidget != null)
                (other as StructTree.TreeWidget).SelfSelectionChanged = false;
            other.Selection.Changed += TreeViewSelection_Changed;
        }

        /// <summary>
        /// Writes the check state into AutoKey only when selfValue is clear. In both cases it
        /// copies AutoKey to the game canvas, if that service is registered.
        /// </summary>
        void autoKeyBtn_Toggled(object sender, EventArgs e)
		{
			if (!selfValue)
				TimelineActionManager.Instance.AutoKey = (sender as CheckButton).Active;
			IGameCanvas gameCanvas = DorreNix.Core.Services.GetService<Modules.Communal.Render.IGameCanvas> ();
			if (null != gameCanvas)
				gameCanvas.IsRecordAnimation = TimelineActionManager.Instance.AutoKey;
		}

        protected override void OnRealized()
        {
            base.OnRealized();
        }

        /// <summary>
        /// Detaches from the singleton's frame-change event so the manager no longer calls into
        /// this destroyed widget.
        /// </summary>
        protected override void OnDestroyed()
        {
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent -= CurrFrameChange_CheckOnionKey;
            base.OnDestroyed();
        }


        /// <summary>
        /// Makes t2 follow t1: expanding or collapsing a row in t1 does the same at that path in
        /// t2. It also gives t1 the vertical adjustment of t2 and routes t1's selection changes to
        /// TreeViewSelection_Changed.
        /// </summary>
        protected void connectTreeView(TreeView t1, TreeView t2)
        {
            t1.RowExpanded += delegate(object o,RowExpandedArgs args)
            {
                t2.ExpandRow(args.Path, false);
            };
            t1.RowCollapsed += delegate(object o,RowCollapsedArgs args)
            {
                t2.CollapseRow(args.Path);
            };
            t1.Vadjustment = t2.Vadjustment;
            t1.Selection.Changed += TreeViewSelection_Changed;
        }

        /// <summary>
        /// Publishes AddFrameEvent with true inside a CompositeTask named AddFrame. The task is
        /// disposed when the using block ends, right after Publish returns.
        /// </summary>
        void button_AddFrame_Clicked(object sender, EventArgs e)
        {
            using (CompositeTask task = CompositeTask.Run("AddFrame", null))
            {
                var addFrameEvent = DorreNix.Core.Services.EventsService.GetEvent<Modules.Animation.Event.AddFrameEvent>();
                addFrameEvent.Publish(true);
            }
        }

        /// <summary>
        /// Has no selfValue check. It always stores the state in OnionSkinEnable, passes it to the
        /// header, enables or disables the count and key controls, recomputes the onion key check
        /// box and redraws the header.
        /// </summary>
        void OnionEnable_Toggled(object sender, EventArgs e)
        {
            bool enabled = (sender as CheckButton).Active;
            TimelineActionManager.Instance.OnionSkinEnable = enabled;
            panelHeader.OnionSkinEnable = enabled;
            Onionops.Sensitive = enabled;
            CurrFrameChange_CheckOnionKey();
            panelHeader.QueueDraw();
        }

        /// <summary>
        /// Stores the new count, cast to int, unless InitValues is setting it.
        /// </summary>
        void OnionPreNum_ValueChanged(object sender, EventArgs e)
        {
            if (selfValue)
                return;
            TimelineActionManager.Instance.OnionPreSkinNum = (int)(sender as EntryIntEx).Value;
        }

        void OnionSuffNum_ValueChanged(object sender, EventArgs e)
        {
            if (selfValue)
                return;
            TimelineActionManager.Instance.OnionSuffSkinNum = (int)(sender as EntryIntEx).Value;
        }

        /// <summary>
        /// The check box edits the onion key of CurrentFrameIndex: checking it adds a key and
        /// clearing it removes the key. Ignored while selfValue is set.
        /// </summary>
        void OnionAddKey_Toggled(object sender, EventArgs e)
        {
            if (selfValue)
                return;
            bool enabled = (sender as CheckButton).Active;
            int frame = TimelineActionManager.Instance.CurrentFrameIndex;
            if (enabled)
                TimelineActionManager.Instance.AddOnionKeyFrame(frame);
            else
                TimelineActionManager.Instance.RemoveOnionKeyFrame(frame);
        }

        /// <summary>
        /// While onion skinning is on, sets OnionKeyframe from IsFrameOnionKey(-1); while it is
        /// off, the box keeps its state. It runs on every current-frame change. Outside InitValues,
        /// a change of Active here raises OnionAddKey_Toggled, which calls AddOnionKeyFrame or
        /// RemoveOnionKeyFrame for CurrentFrameIndex.
        /// </summary>
        void CurrFrameChange_CheckOnionKey()
        {
            if (OnionEnable.Active)
            {
                OnionKeyframe.Active = TimelineActionManager.Instance.IsFrameOnionKey(-1);
            }
        }

    }
}
