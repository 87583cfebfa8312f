/*
 * Gtk panel that edits the easing of the selected animation frames, either as a custom cubic
 * Bézier curve or as a preset chosen from the names of TweenType. Assigning SeletectedFrames loads
 * a clone of the shared easing into EasingData, and UpdateView puts either the curve editor or the
 * preset list into tweeneasingAlimn to match its TweenType. Edits from the four numeric entries,
 * handle drags on the drawing area, tab changes and preset picks all change EasingData and then
 * call UpdateFrame, which writes a clone back to every selected frame inside one undo task.
 * EasingLinerSwichEvent is raised when a change moves into or out of TweenType.Liner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gtk;
using DorreNix.ToolKit;
using DorreNix.Model.ViewModel;
using MonoDevelop.Components;
using DorreNix.Model;
using Gdk;
using DorreNix.Core;
using Cairo;
using Xwt.Drawing;
using Frame = DorreNix.Model.ViewModel.Frame;

namespace Modules.Animation
{
    [System.ComponentModel.Category("EasingLinerSwichArgs")]
    [System.ComponentModel.ToolboxItem(true)]
    public class TweenEasingWidget : Gtk.Bin,MonoDevelop.Components.Commands.ICommandRouter
    {
        /// <summary>
        /// Pixel margin between the drawing area's edge and the unit square of the curve; every
        /// conversion between unit values and pixels adds or subtracts it.
        /// </summary>
        private const double drawRectBorder = 5;
        //layout
        private Gtk.VBox vbox2;
        /// <summary>
        /// Holds the GeneralGrid tab strip that InitView creates.
        /// </summary>
        private Gtk.Alignment tabButtonBoxAln;
        /// <summary>
        /// Holds one child at a time: easingBox for custom curves or presetScrollWindow for
        /// presets.
        /// </summary>
        private Gtk.Alignment tweeneasingAlimn;
        private Gtk.VBox easingBox;
        /// <summary>
        /// The press, release and motion handlers are attached to this event box, not to the
        /// drawing area inside it.
        /// </summary>
        private Gtk.EventBox eventbox1;
        /// <summary>
        /// Its ExposeEvent repaints the grid, the handles and the curve; other methods request a
        /// repaint through QueueDraw.
        /// </summary>
        private Gtk.DrawingArea easingCureDraw;
        /// <summary>
        /// Two rows of labelled entries: x1/y1 for the first control point and x2/y2 for the
        /// second.
        /// </summary>
        private Gtk.VBox positionsBox;
        private Gtk.HBox hbox2;
        private Gtk.Label label3;
        private Gtk.Label label4;
        private Gtk.HBox hbox3;
        private Gtk.Label label5;
        private Gtk.Label label6;
        //paint view
        GeneralGrid tabTitleBtn;
        /// <summary>
        /// One row per preset TweenType name, each with an icon.
        /// </summary>
        private Gtk.TreeView presetListView;
        /// <summary>
        /// Column 0 holds the image and column 1 the TweenType name, which TraverseRows and
        /// Selection_Changed compare and parse.
        /// </summary>
        private Gtk.ListStore presetliststore;
        /// <summary>
        /// Built once and re-added to tweeneasingAlimn each time the preset view is shown.
        /// </summary>
        private Gtk.Widget presetScrollWindow;

        //enter data
        public event EventHandler<EasingLinerSwichArgs> EasingLinerSwichEvent;
        /// <summary>
        /// These entries hold the two inner control points, limited to 0..1 with two decimals and a
        /// 0.01 scroll step; x1/y1 map to PropPoints[1] and x2/y2 to PropPoints[2].
        /// </summary>
        private Gtk.EntryIntEx posx1 = new Gtk.EntryIntEx() { MinValue = 0,MaxValue = 1,WidthRequest = 50 ,IsInteger = false,
                                                            DecimalPlaces = 2,ScrollNum = 0.01f};
        private Gtk.EntryIntEx posy1 = new Gtk.EntryIntEx() { MinValue = 0, MaxValue = 1, WidthRequest = 50, IsInteger = false,
                                                            DecimalPlaces = 2,ScrollNum = 0.01f};
        private Gtk.EntryIntEx posx2 = new Gtk.EntryIntEx() { MinValue = 0, MaxValue = 1, WidthRequest = 50, IsInteger = false,
                                                            DecimalPlaces = 2,ScrollNum = 0.01f};
        private Gtk.EntryIntEx posy2 = new Gtk.EntryIntEx() { MinValue = 0, MaxValue = 1, WidthRequest = 50, IsInteger = false,
                                                            DecimalPlaces = 2,ScrollNum = 0.01f};
        //draw 
        Cairo.PointD point1 = new Cairo.PointD();
        /// <summary>
        /// Pixel positions of the curve's start (point0), its control points (point1, point2) and
        /// its end (point3); DrawTweenArea fills them, the drag handlers move point1 and point2,
        /// and the press handler hit-tests them.
        /// </summary>
        Cairo.PointD point2 = new Cairo.PointD();
        Cairo.PointD point0= new Cairo.PointD();
        PointD point3 = new PointD();

        /// <summary>
        /// True only while TraverseRows selects a row in code, so that Selection_Changed ignores
        /// that selection instead of writing it back to the frames.
        /// </summary>
        bool isSelectedFromValue = false;

        TreeViewColumn treecolumn;

        /// <summary>
        /// Build creates the layout that InitView fills, and InitEvent must run after InitView
        /// because it subscribes to tabTitleBtn and presetListView, which InitView creates.
        /// ClearInCustom gives EasingData a value before UpdateView reads its TweenType.
        /// </summary>
        public TweenEasingWidget()
        {
            this.Build();
            InitView();//create
            InitEvent();
            ClearInCustom();//init value
            UpdateView();
        }
        /// <summary>
        /// Lays out the tab strip on top, then tweeneasingAlimn holding easingBox: the drawing area
        /// above the two entry rows. The entries are inserted later by InitCustomView.
        /// </summary>
        protected virtual void Build()
        {
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.WidthRequest = 250;
            this.Name = "Modules.Animation.TweenEasingWidget";
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Name = "vbox2";
            this.tabButtonBoxAln = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.tabButtonBoxAln.Name = "tabButtonBoxAln";
            this.vbox2.Add(this.tabButtonBoxAln);
            // Position 0 with no expand keeps the tab strip at its natural height at the top.
            Gtk.Box.BoxChild w1 = ((Gtk.Box.BoxChild)(this.vbox2[this.tabButtonBoxAln]));
            w1.Position = 0;
            w1.Expand = false;
            w1.Fill = false;
            this.tweeneasingAlimn = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
            this.tweeneasingAlimn.Name = "tweeneasingAlimn";
            this.easingBox = new Gtk.VBox();
            this.easingBox.Name = "easingBox";
            this.easingBox.Spacing = 6;
            this.eventbox1 = new Gtk.EventBox();
            this.eventbox1.Name = "eventbox1";
            this.easingCureDraw = new Gtk.DrawingArea();
            this.easingCureDraw.Name = "easingCureDraw";
            this.eventbox1.Add(this.easingCureDraw);
            this.easingBox.Add(this.eventbox1);
            Gtk.Box.BoxChild w3 = ((Gtk.Box.BoxChild)(this.easingBox[this.eventbox1]));
            w3.Position = 0;
            this.positionsBox = new Gtk.VBox();
            this.positionsBox.Name = "positionsBox";
            this.positionsBox.Spacing = 6;
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 6;
            this.label3 = new Gtk.Label();
            this.label3.Name = "label3";
            this.label3.LabelProp = Mono.Unix.Catalog.GetString("x1");
            this.hbox2.Add(this.label3);
            Gtk.Box.BoxChild w4 = ((Gtk.Box.BoxChild)(this.hbox2[this.label3]));
            w4.Position = 0;
            w4.Expand = false;
            w4.Fill = false;
            this.label4 = new Gtk.Label();
            this.label4.Name = "label4";
            this.label4.LabelProp = Mono.Unix.Catalog.GetString("y1");
            this.hbox2.Add(this.label4);
            Gtk.Box.BoxChild w5 = ((Gtk.Box.BoxChild)(this.hbox2[this.label4]));
            // Position 2 leaves slot 1 between the two labels for posx1.
            w5.Position = 2;
            w5.Expand = false;
            w5.Fill = false;
            this.positionsBox.Add(this.hbox2);
            Gtk.Box.BoxChild w6 = ((Gtk.Box.BoxChild)(this.positionsBox[this.hbox2]));
            w6.Position = 0;
            w6.Expand = false;
            w6.Fill = false;
            this.hbox3 = new Gtk.HBox();
            this.hbox3.Name = "hbox3";
            this.hbox3.Spacing = 6;
            this.label5 = new Gtk.Label();
            this.label5.Name = "label5";
            this.label5.LabelProp = Mono.Unix.Catalog.GetString("x2");
            this.hbox3.Add(this.label5);
            Gtk.Box.BoxChild w7 = ((Gtk.Box.BoxChild)(this.hbox3[this.label5]));
            w7.Position = 0;
            w7.Expand = false;
            w7.Fill = false;
            this.label6 = new Gtk.Label();
            this.label6.Name = "label6";
            this.label6.LabelProp = Mono.Unix.Catalog.GetString("y2");
            this.hbox3.Add(this.label6);
            Gtk.Box.BoxChild w8 = ((Gtk.Box.BoxChild)(this.hbox3[this.label6]));
            w8.Position = 2;
            w8.Expand = false;
            w8.Fill = false;
            this.positionsBox.Add(this.hbox3);
            Gtk.Box.BoxChild w9 = ((Gtk.Box.BoxChild)(this.positionsBox[this.hbox3]));
            w9.Position = 1;
            w9.Expand = false;
            w9.Fill = false;
            this.easingBox.Add(this.positionsBox);
            Gtk.Box.BoxChild w10 = ((Gtk.Box.BoxChild)(this.easingBox[this.positionsBox]));
            w10.Position = 1;
            w10.Expand = false;
            w10.Fill = false;
            this.tweeneasingAlimn.Add(this.easingBox);
            this.vbox2.Add(this.tweeneasingAlimn);
            Gtk.Box.BoxChild w12 = ((Gtk.Box.BoxChild)(this.vbox2[this.tweeneasingAlimn]));
            w12.Position = 1;
            this.Add(this.vbox2);
            if ((this.Child != null))
            {
                this.Child.ShowAll();
            }
            // Runs after ShowAll so these widgets stay hidden.
            this.eventbox1.Hide();
            this.positionsBox.Hide();
            this.Hide();
        }
        #region View and event
        private void InitView()
        {
            // Tab 0 is the custom-curve tab and tab 1 the preset tab; tabTitleBtn_TabChanged and
            // UpdateView depend on this order.
            tabTitleBtn = new GeneralGrid(new List<string>() { Modules.Communal.MultiLanguage.LanguageInfo.Animation_DrawCurve_CustomCurve,
                                                                 Modules.Communal.MultiLanguage.LanguageInfo.Animation_DrawCurve_DefaultCurve},
                                                                 0, 0, false);
            this.tabButtonBoxAln.Add(tabTitleBtn);
            this.tabButtonBoxAln.HeightRequest = 30;
            this.InitCustomView();
            this.InitPresetsView();
            this.CanFocus = true;
        }
        /// <summary>
        /// Slots each entry at positions 1 and 3 of its row, giving the order label, entry, label,
        /// entry, e.g. x1 [posx1] y1 [posy1].
        /// </summary>
        private void InitCustomView()
        {
            this.hbox2.Add(posx1);
            Gtk.Box.BoxChild presetsObjectsContainerChild = ((Gtk.Box.BoxChild)(this.hbox2[posx1]));
            presetsObjectsContainerChild.Position = 1;
            presetsObjectsContainerChild.Expand = true;
            presetsObjectsContainerChild.Fill = true;
            this.hbox2.Add(posy1);
            presetsObjectsContainerChild = ((Gtk.Box.BoxChild)(this.hbox2[posy1]));
            presetsObjectsContainerChild.Position = 3;
            presetsObjectsContainerChild.Expand = true;
            presetsObjectsContainerChild.Fill = true;

            this.hbox3.Add(posx2);
            presetsObjectsContainerChild = ((Gtk.Box.BoxChild)(this.hbox3[posx2]));
            presetsObjectsContainerChild.Position = 1;
            presetsObjectsContainerChild.Expand = true;
            presetsObjectsContainerChild.Fill = true;
            this.hbox3.Add(posy2);
            presetsObjectsContainerChild = ((Gtk.Box.BoxChild)(this.hbox3[posy2]));
            presetsObjectsContainerChild.Position = 3;
            presetsObjectsContainerChild.Expand = true;
            presetsObjectsContainerChild.Fill = true;
        }
        private void InitPresetsView()
        {
            presetListView = new TreeView();
            presetListView.HeadersVisible = false;

            this.treecolumn = new TreeViewColumn();

            CellRendererImage imageRenderer = new CellRendererImage();
            treecolumn. PackStart(imageRenderer, false);
            // Binds the icon renderer to list column 0; the text renderer below binds to column 1.
            treecolumn.AddAttribute(imageRenderer, "image", 0);

            CellRendererText editorRenderer = new Gtk.CellRendererText();
            treecolumn.PackStart(editorRenderer, false);
            treecolumn.AddAttribute(editorRenderer, "text", 1);

            presetListView.AppendColumn(treecolumn);

            presetliststore = new Gtk.ListStore(typeof(Xwt.Drawing.Image), typeof(string));
            this.presetListView.Model = presetliststore;
            // Rows are added in the order Enum.GetNames returns the names, leaving out the last
            // two. Each icon path is built from its name, so a name N loads
            // Modules.Animation.images.Tween.N.png.
            string[] names = Enum.GetNames(typeof(TweenType));
            string relativepath = "Modules.Animation.images.Tween.";
            string tweenName = "";
            for (int i =0; i < names.Length-2; i++) {
                tweenName = names[i] ;
                presetliststore.AppendValues(Gtk.ImageIcon.GetIcon(relativepath + tweenName + ".png"), tweenName);
            }

            // Not shown on screen until UpdateView adds it to tweeneasingAlimn.
            presetScrollWindow = new Gtk.ScrolledWindow();
            ((Gtk.ScrolledWindow)presetScrollWindow).Add(presetListView);
            presetScrollWindow.ShowAll();
        }
        /// <summary>
        /// Each entry handler writes one coordinate into EasingData. A press on eventbox1 starts a
        /// drag that the motion handler tracks and the release handler commits.
        /// </summary>
        private void InitEvent()
        {
            posx1.EntryValueChanged+=posx1_EntryValueCommitChanged;
            posx2.EntryValueChanged += posx2_EntryValueCommitChanged;
            posy1.EntryValueChanged += posy1_EntryValueCommitChanged;
            posy2.EntryValueChanged += posy2_EntryValueCommitChanged;
            tabTitleBtn.TabChanged += tabTitleBtn_TabChanged;
            easingCureDraw.ExposeEvent += easingCureDraw_ExposeEvent;
            eventbox1.ButtonPressEvent += easingCureDraw_ButtonPressEvent;
            eventbox1.ButtonReleaseEvent += easingCureDraw_ButtonReleaseEvent;
            eventbox1.MotionNotifyEvent += easingCureDraw_MotionNotifyEvent;
            presetListView.Selection.Changed += Selection_Changed;
        }
        #endregion
        /// <summary>
        /// Working copy of the easing being edited. Every assignment is a Clone result or a new
        /// instance, never a frame's own object, so edits reach the frames only through
        /// UpdateFrame.
        /// </summary>
        private EasingValue easingData;
        public EasingValue EasingData
        {
            get{ return easingData; }
            private set { easingData = value; }
        }
        private IEnumerable<Frame> selectedframes;
        /// <summary>
        /// Assigning frames decides what EasingData holds. With no frames it is cleared to an empty
        /// custom easing and the widget is disabled. With one frame its easing is copied if Tween
        /// is set, otherwise it is cleared to custom.
        /// </summary>
        public IEnumerable<Frame> SeletectedFrames
        {
            private get { return selectedframes; }
            set { 
                selectedframes = value;
                // Null is treated the same as an empty selection.
                int count = selectedframes == null ? 0 : selectedframes.Count();
                
                if (0==count) {
                    ClearInCustom();
                    UpdateView();
                    this.Sensitive = false;
                    return;
                }
                 this.Sensitive = true;
                Frame frame0 = selectedframes.First();
                if (count == 1)
                {
                    if (frame0.Tween)
                        EasingData = frame0.EasingData.Clone() as EasingValue;
                    else ClearInCustom();
                }
                else{
                    // With several frames the shared easing is kept only if every frame has Tween
                    // set and an easing that Equals the first frame's.
                    EasingValue fireData = frame0.EasingData;
                    bool isTween = frame0.Tween;
                    if (isTween)
                    {
                        foreach (Frame frame in selectedframes)
                        {
                            if (!frame.Tween || !fireData.Equals(frame.EasingData))
                            {
                                isTween = false;
                                break;
                            }
                        }
                    }
                    
                    // Mixed selections fall back to TweenNone, so UpdateView shows the preset tab
                    // with no row selected.
                    if (isTween)
                    {
                        EasingData = fireData.Clone() as EasingValue;
                    }
                    else ClearValuesInPreset();
                }
                UpdateView();
            }
        }
        /// <summary>
        /// Does nothing when no frames are selected, so edits stay only in EasingData. Otherwise
        /// every frame has Tween turned on and gets its own Clone of EasingData, inside one
        /// CompositeTask so the change is a single undo step, and the active document is marked
        /// dirty.
        /// </summary>
        private void UpdateFrame() {
            if (selectedframes == null || selectedframes.Count() == 0) return;
            using (DorreNix.UndoManager.CompositeTask task = DorreNix.UndoManager.CompositeTask.Run("set frame easing"))
            {
                foreach (Frame frame in selectedframes)
                {
                    if (!frame.Tween) frame.Tween = true;
                    frame.EasingData = EasingData.Clone() as EasingValue;
                }
                Services.Workbench.ActiveDocument.IsDirty = true;
            }
        }
        #region Event

        /// <summary>
        /// Tab 0 does nothing if the easing is already custom. Otherwise it switches the type to
        /// Custom when there are at least four points and keeps them, or else starts from the
        /// default curve. Tab 1 does nothing unless the easing is custom, then switches it to
        /// Liner.
        /// </summary>
        void tabTitleBtn_TabChanged(object sender, DorreNix.ToolKit.TabEventArgs e)
        {
            int tabType = e.TabType;
            bool isCustomType = IsCustomType();
            bool isPresetTypeToEasingType = false;
            if (0 == tabType) {
                if (isCustomType) return;
                // Leaving preset Liner counts as a linear switch and raises EasingLinerSwichEvent once
                // the frames are updated.
                if (EasingData.TweenType == TweenType.Liner)
                    isPresetTypeToEasingType = true;
                // The Liner check above must run first because ClearValuesInCustom replaces
                // EasingData. Fewer than four points cannot form the cubic curve.
                if (EasingData.PropPoints.Count() < 4) ClearValuesInCustom();
                else EasingData.TweenType = TweenType.Custom;
            } else if (1 == tabType)
            {
                if (!isCustomType) return;

                EasingData.TweenType = TweenType.Liner;
                isPresetTypeToEasingType = true;
            }
            // False keeps UpdateView from calling SetTabActive on the tab strip that has just
            // raised this event.
            UpdateView(false);
            UpdateFrame();
            if (isPresetTypeToEasingType) EasingLinerSwichedHandler();

        }
        /// <summary>
        /// Raised only when the easing moves to or from TweenType.Liner.
        /// </summary>
        private void EasingLinerSwichedHandler() {
            if (EasingLinerSwichEvent != null)
            {
                EasingLinerSwichEvent(this, new EasingLinerSwichArgs());
            }
        }
        /// <summary>
        /// Only TweenType.Custom selects the curve editor; every other type, TweenNone included,
        /// goes to the preset list.
        /// </summary>
        private bool IsCustomType() {
            return EasingData.TweenType == TweenType.Custom;
        }
        /// <summary>
        /// For Custom, fills the entries from PropPoints[1] and [2] when there are four points,
        /// otherwise zeroes and disables them, then shows easingBox and repaints. For any other
        /// type, shows the preset list. With isActiveFromSelf false, SetTabActive is not called.
        /// </summary>
        public void UpdateView(Boolean isActiveFromSelf = true) {
            bool isCustomType = IsCustomType();
            if (isCustomType)
            {
                if (isActiveFromSelf) tabTitleBtn.SetTabActive(0,false);
                if (EasingData != null && EasingData.PropPoints.Count() >= 4)
                {
                    posx1.Value = EasingData.PropPoints.ElementAt(1).X;
                    posy1.Value = EasingData.PropPoints.ElementAt(1).Y;
                    posx2.Value = EasingData.PropPoints.ElementAt(2).X;
                    posy2.Value = EasingData.PropPoints.ElementAt(2).Y;
                    positionsBox.Sensitive = true;
                }
                else
                {
                    posy2.Value = posx2.Value = posy1.Value = posx1.Value = 0;
                    // Disabled because the entry handlers write PropPoints[1] and [2], which need
                    // at least three points.
                    positionsBox.Sensitive = false;
                }

                // Alignment is a single-child Bin, so the current child must be removed before the
                // other one is added.
                this.tweeneasingAlimn.Remove(tweeneasingAlimn.Child);
                this.tweeneasingAlimn.Add(easingBox);
                this.easingCureDraw.QueueDraw();
            }
            else
            {
                if (isActiveFromSelf) tabTitleBtn.SetTabActive(1,false);

                this.tweeneasingAlimn.Remove(tweeneasingAlimn.Child);
                this.tweeneasingAlimn.Add(presetScrollWindow);

                // TweenNone clears the selection; any other type is matched by name against the
                // rows.
                if (TweenType.TweenNone.ToString().Equals(EasingData.TweenType.ToString()))
                {
                    presetListView.Selection.UnselectAll();
                }
                else
                {
                    // Gtk's Foreach stops at the first row for which TraverseRows returns true.
                    presetliststore.Foreach(TraverseRows);
                }
            }
        }
        /// <summary>
        /// Four points: the start (0,0), control points at (0,0) and (1,1) on top of the ends, and
        /// the end (1,1), so the curve is the straight diagonal.
        /// </summary>
        private void ClearValuesInCustom() {
            EasingData = new EasingValue(TweenType.Custom, new List<DorreNix.Model.PointF>() { new DorreNix.Model.PointF(0, 0), new DorreNix.Model.PointF(0, 0), new DorreNix.Model.PointF(1, 1), new DorreNix.Model.PointF(1, 1) });
        }
        private void ClearInCustom() {
         // No point list is given. If the result has fewer than four points, UpdateView disables
         // the entries and the drawing shows only the grid.
         EasingData = new EasingValue(TweenType.Custom);
        }
        /// <summary>
        /// Used when the selected frames disagree; UpdateView then leaves the preset list with no
        /// selection.
        /// </summary>
        private void ClearValuesInPreset() { EasingData = new EasingValue(TweenType.TweenNone); }
        /// <summary>
        /// Takes keyboard focus on any click before normal press handling.
        /// </summary>
        protected override bool OnButtonPressEvent(EventButton evnt)
        {

            this.CanFocus = true;
            this.IsFocus = true;
            return base.OnButtonPressEvent(evnt);

        }
       
        /// <summary>
        /// Callback for ListStore.Foreach. It selects the row whose name column equals the name of
        /// EasingData.TweenType, scrolls to it and returns true to stop the walk.
        /// isSelectedFromValue is set around SelectIter so the Selection_Changed this triggers does
        /// not write the selection back to the frames.
        /// </summary>
        private bool TraverseRows(TreeModel model, TreePath path, TreeIter iter)
        {
            string tween = model.GetValue(iter, 1) as string;
            string existTween = EasingData.TweenType.ToString();
            if (tween.Equals(existTween))
            {
                isSelectedFromValue = true;
                presetListView.Selection.SelectIter(iter);
                isSelectedFromValue = false;
                // use_align true with row alignment 0 puts the matched row at the top of the view.
                this.presetListView.ScrollToCell(path, this.presetListView.Columns[0], true,0, 0);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Applies a preset the user picked. Only TweenType is replaced, so PropPoints are kept,
        /// and the frames are updated before the event is raised.
        /// </summary>
        void Selection_Changed(object sender, System.EventArgs e)
        {
            if (isSelectedFromValue) return;
            TreeIter iter = new TreeIter();
            if (presetListView.Selection.GetSelected(out iter))
            {
                string name = presetliststore.GetValue(iter, 1) as string;
                TweenType selectTweenType;
                // Row names come from Enum.GetNames, so parsing them gives back the same members.
                Enum.TryParse(name, false, out selectTweenType);

                // True if the type was Liner before or is Liner after, so moving into or out of Liner
                // raises the linear-switch event.
                bool linerSwitched =  EasingData.TweenType == TweenType.Liner;
                EasingData.TweenType = selectTweenType;
                linerSwitched |= EasingData.TweenType == TweenType.Liner;
                UpdateFrame();
                if (linerSwitched) EasingLinerSwichedHandler();
            }
        }
        #endregion
        #region Draw
        /// <summary>
        /// Paints using the widget's full width and the drawing area's height rather than only the
        /// exposed rectangle, so the grid and the curve are redrawn in full each time.
        /// </summary>
        private void easingCureDraw_ExposeEvent(object o, ExposeEventArgs args)
        {
            Gdk.Rectangle rect = args.Event.Area;
            rect.Width = this.Allocation.Width;
            rect.Height = easingCureDraw.Allocation.Height;
            DrawTweenArea(rect);
        }
           /// <summary>
           /// Maps unit points to pixels with x = X*width + border and y = height*(1 - Y) + border,
           /// which flips Y so that 0 is at the bottom. With width 240 and height 140, the point
           /// (0.25, 0.75) gives x = 60 + 5 = 65 and y = 35 + 5 = 40.
           /// </summary>
           private void DrawTweenArea(Gdk.Rectangle area)
        {
            // A new Cairo context on the drawing area's window is created for each repaint and
            // disposed by the using block.
            using (Cairo.Context cr = Gdk.CairoHelper.Create(easingCureDraw.GdkWindow))
            {
                double width = area.Width - 2 * drawRectBorder;
                double height = area.Height - 2 * drawRectBorder;
                DrawGrid(cr, width, height);
                // Without four points only the grid is drawn.
                if (EasingData == null ||  EasingData.PropPoints.Count() < 4) return;
                // During a POINT1 or PONIT2 drag, point1 and point2 keep the cursor positions set
                // by the motion handler rather than being recomputed from EasingData; only the
                // ends are placed here.
                if (!IsPressedControl())
                {
                    this.point0.X = EasingData.PropPoints.ElementAt(0).X * width + drawRectBorder;
                    this.point0.Y = height * (1 - EasingData.PropPoints.ElementAt(0).Y) + drawRectBorder;
                    this.point1.X = EasingData.PropPoints.ElementAt(1).X * width + drawRectBorder;
                    this.point1.Y = height * (1 - EasingData.PropPoints.ElementAt(1).Y) + drawRectBorder;
                    this.point2.X = EasingData.PropPoints.ElementAt(2).X * width + drawRectBorder;
                    this.point2.Y = height * (1 - EasingData.PropPoints.ElementAt(2).Y) + drawRectBorder;
                    this.point3.X = EasingData.PropPoints.ElementAt(3).X * width + drawRectBorder;
                    this.point3.Y = height * (1 - EasingData.PropPoints.ElementAt(3).Y) + drawRectBorder;
                 }
                else
                {
                    // Places the ends at the bottom-left and top-right corners of the square, i.e.
                    // unit (0,0) and (1,1).
                    this.point0.X = drawRectBorder;
                    this.point0.Y = height + drawRectBorder;
                    this.point3.X = width + drawRectBorder;
                    this.point3.Y = drawRectBorder;
                }
                DrawControls(cr);
                DrawBezier3Curve(cr);
            }
        }
        /// <summary>
        /// Draws the border and both centre lines at 0.7 alpha, then inner lines at tenths at 0.4
        /// alpha. With w = 240, dw = 24 and the lines fall at x = 29, 53, …; i == 4 would land on 5
        /// + 120 = 125, the centre line already drawn, so it is skipped. Antialiasing is off for
        /// these 1px lines.
        /// </summary>
        private void DrawGrid(Cairo.Context cr, double w, double h)
        {
            double dw = w/10;
            double dh = h/10;
            cr.Antialias = Cairo.Antialias.None;
            cr.SetSourceRGBA(0.7, 0.7, 0.7, 0.7);
            cr.LineWidth = 1;
            cr.Rectangle(drawRectBorder,drawRectBorder, w,h);
            cr.MoveTo(drawRectBorder, h/2 + drawRectBorder);
            cr.LineTo(w + drawRectBorder, h/2 + drawRectBorder);
            cr.MoveTo(w/2 + drawRectBorder,drawRectBorder);
            cr.LineTo(w /2  + drawRectBorder,h + drawRectBorder);
            cr.Stroke();
            cr.SetSourceRGBA(0.7, 0.7, 0.7, 0.4);
            double offsetW = drawRectBorder;
            for (int i = 0; i < 9; i++ ) {
                offsetW += dw;
                if (i == 4) 
                    continue;
                cr.MoveTo(offsetW, drawRectBorder);
                cr.LineTo(offsetW, h + drawRectBorder);
            }
            offsetW = drawRectBorder;
            for (int i = 0; i < 9; i++ ) {
                offsetW += dh;
                if (i == 4)
                    continue;
                cr.MoveTo(drawRectBorder, offsetW);
                cr.LineTo(w + drawRectBorder,offsetW);
            }
            cr.Stroke();
        }
        /// <summary>
        /// Draws yellow lines from point0 to point1 and from point3 to point2, then a filled dot of
        /// radius 5 at each control point.
        /// </summary>
        private void DrawControls(Cairo.Context cr)
        {
            cr.Antialias = Cairo.Antialias.Default;
            cr.LineWidth = 1;
            cr.SetSourceRGBA(1, 1, 0, 0.7);
            cr.LineWidth = 2.0;
            cr.MoveTo(this.point0);
            cr.LineTo(this.point1);
            cr.MoveTo(this.point3);
            cr.LineTo(this.point2);
            cr.Stroke();
            cr.Arc(this.point1.X, this.point1.Y, 5, 0, 2 * Math.PI);
            cr.Fill();
            cr.Arc(this.point2.X, this.point2.Y, 5, 0, 2 * Math.PI);
            cr.Fill();
            cr.Stroke();
        }
        /// <summary>
        /// Draws a white cubic Bézier from point0 to point3, with point1 and point2 as its control
        /// points.
        /// </summary>
        private void DrawBezier3Curve(Cairo.Context cr)
        {
            cr.SetSourceRGBA(1, 1, 1, 0.8);
            cr.MoveTo(this.point0);
            cr.CurveTo(this.point1, this.point2, this.point3);
            cr.Stroke();
        }
        /// <summary>
        /// Only queues a repaint; the drawing itself happens in the expose handler.
        /// </summary>
        public void ReDrawCustomArea() {
            this.easingCureDraw.QueueDraw();
        }
        #endregion
        #region control value change
        /// <summary>
        /// Assigning a field of ElementAt's result compiles only for a reference type, so this
        /// changes the point stored in EasingData. Then the frames are updated and the curve is
        /// repainted.
        /// </summary>
        void posy2_EntryValueCommitChanged(object sender, EventArgs e)
        {
            EasingData.PropPoints.ElementAt(2).Y = posy2.Value;
            UpdateFrame();
            ReDrawCustomArea();
        }
        void posy1_EntryValueCommitChanged(object sender, EventArgs e)
        {
            EasingData.PropPoints.ElementAt(1).Y = posy1.Value;
            UpdateFrame();
            ReDrawCustomArea();
        }
        void posx2_EntryValueCommitChanged(object sender, EventArgs e)
        {
            EasingData.PropPoints.ElementAt(2).X = posx2.Value;
            UpdateFrame();
            ReDrawCustomArea();
        }
        void posx1_EntryValueCommitChanged(object sender, EventArgs e)
        {
            EasingData.PropPoints.ElementAt(1).X = posx1.Value;
            UpdateFrame();
            ReDrawCustomArea();
        }
        /// <summary>
        /// UNPRESSED (-1) means no button is down and NONE (0) a press that missed both handles;
        /// only POINT1 (1) and PONIT2 (2) count as a drag in IsPressedControl.
        /// </summary>
        enum PressedType {UNPRESSED = -1,NONE, POINT1 , PONIT2 } 
        private bool IsPressedControl() {
            return ((int)ButtonPressType) >0;
        }
        PressedType ButtonPressType = PressedType.UNPRESSED;//0:none 1:point1, 2:point2
        /// <summary>
        /// Hit-tests a 10px box around each handle's last drawn position. A press at (68, 36) with
        /// point1 at (65, 40) gives 3 &lt; 10 and 4 &lt; 10, so point1 is grabbed. point1 is tested
        /// first, so it wins when the two handles overlap.
        /// </summary>
        private void easingCureDraw_ButtonPressEvent(object o, ButtonPressEventArgs args)
        {
            double gap = 10;

            double argsX = args.Event.X;
            double argsY = args.Event.Y;
            if (Math.Abs(argsX - point1.X) < gap && Math.Abs(argsY - this.point1.Y) < gap)
            {
                ButtonPressType = PressedType.POINT1;
            }
            else if (Math.Abs(argsX - point2.X) < gap && Math.Abs(argsY - this.point2.Y) < gap)
            {
                ButtonPressType = PressedType.PONIT2;
            }
            else ButtonPressType = PressedType.NONE;
        }
        /// <summary>
        /// Clamps the cursor into the bordered square, then converts it back to unit values with Y
        /// flipped. On a 250x150 area the square spans 5..245 by 5..145, so a cursor at (245, 75)
        /// gives X = 240/240 = 1 and Y = 1 - 70/140 = 0.5.
        /// </summary>
        private void easingCureDraw_MotionNotifyEvent(object o, MotionNotifyEventArgs args)
        {
            if (!IsPressedControl()) return;
            double argsX = args.Event.X;
            double argsY = args.Event.Y;
            double drawAreaRightBottomX = easingCureDraw.Allocation.Width - drawRectBorder;
            double drawAreaRightBottomY = easingCureDraw.Allocation.Height - drawRectBorder;
            if (argsX < drawRectBorder) argsX = drawRectBorder;
            else if (argsX > drawAreaRightBottomX) argsX = drawAreaRightBottomX;

            if (argsY < drawRectBorder) argsY = drawRectBorder;
            else if (argsY > drawAreaRightBottomY) argsY = drawAreaRightBottomY;

            double offsetX = argsX - drawRectBorder;
            double offsetY = argsY - drawRectBorder;
            double drawAreaWidth = drawAreaRightBottomX - drawRectBorder;
            double drawAreaHieght = drawAreaRightBottomY - drawRectBorder;
            double offsetValX = offsetX / drawAreaWidth;
            double offsetValY = 1 - offsetY / drawAreaHieght;

            if (PressedType.POINT1 == ButtonPressType)
            {
                point1 = new PointD(argsX, argsY);
                posx1.Value = (float)(offsetValX);
                posy1.Value = (float)(offsetValY);
            }
            else if (PressedType.PONIT2 == ButtonPressType)
            {
                point2 = new PointD(argsX, argsY);
                posx2.Value = (float)(offsetValX);
                posy2.Value = (float)(offsetValY);
                
            }
            else return;
            ReDrawCustomArea();
        }
        /// <summary>
        /// Copies the dragged handle's entry values into PropPoints and updates the frames once per
        /// drag. It then resets to UNPRESSED so the next repaint recomputes the handles from
        /// EasingData.
        /// </summary>
        private void easingCureDraw_ButtonReleaseEvent(object o, ButtonReleaseEventArgs args) {
            if (PressedType.POINT1 == ButtonPressType)
            {
               EasingData.PropPoints.ElementAt(1).X = posx1.Value;
               EasingData.PropPoints.ElementAt(1).Y = posy1.Value;
                UpdateFrame();
            }
            else if (PressedType.PONIT2 == ButtonPressType)
            {
                EasingData.PropPoints.ElementAt(2).X = posx2.Value;
               EasingData.PropPoints.ElementAt(2).Y = posy2.Value;
                UpdateFrame();
            }
            ButtonPressType = PressedType.UNPRESSED;
          }
        #endregion

        /// <summary>
        /// Returning null ends command routing at this widget.
        /// </summary>
        public object GetNextCommandTarget()
        {
            return null;
        }
    }
}
