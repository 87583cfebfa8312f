/*
 * Shows one timeline row per entry of the shared StructTreeModel filter and paints keyframes,
 * tween lines, tick marks, the playhead and the selection box over those rows from OnExposeEvent.
 * Mouse presses, drags and releases go to ChoosingHandler, which holds the selection; each press
 * opens a "TimelinePress" composite task that the release or the context menu's hiding closes.
 * Changes to TimelineActionManager's current frame index scroll the view and widen the column so
 * the playhead stays visible. Menu and keyboard commands act on the selected frames inside
 * "TimelinePanel_Menu" composite tasks, and the matching update handlers enable each command from
 * the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gtk;
using DorreNix.Model;
using DorreNix.Model.Interface;
using DorreNix.Core;
using Modules.Animation.Extend;
using Modules.Animation.Event;
using DorreNix.Model.ViewModel;
using Modules.Animation.Model;
using Gdk;
using DorreNix.Core.Commands;
using MonoDevelop.Components.Commands;
using Modules.Communal.MultiLanguage;
using Cairo;
using Frame = DorreNix.Model.ViewModel.Frame;

namespace Modules.Animation.Panel
{
    /// <summary>
    /// A single-column tree view whose only renderer is a CellRendererTimeline; Hadjustment.Value
    /// is the horizontal pixel offset that every render and scroll method here reads to map frame
    /// indices to visible positions.
    /// </summary>
    public class TimelinePanel : TreeView
    {

        #region Fields

        /// <summary>
        /// Size in pixels of each tween arrowhead: how far its edges sit above and below the line,
        /// and the base for the horizontal offsets used in RenderArrowLine.
        /// </summary>
        private const double TweenArrowOffsetY = 4;

        /// <summary>
        /// The one column of the view; its MinWidth is raised by RenderFrame, ReCalcSize and
        /// OnCurrentFrameIndexChanged so that frames far to the right remain reachable by
        /// scrolling.
        /// </summary>
        private TreeViewColumn timelineColumn;
        /// <summary>
        /// Holds the selected frames and the choosing rectangle; it gets the same mouse events as
        /// this panel and is cleared on Escape, delete and Clear.
        /// </summary>
        private ChoosingHandler choosingHandler;

        /// <summary>
        /// 用于记录如果向左右滑动，控件的宽度，由控件的呈现方式造成只能如此
        /// </summary>
        private CellRendererTimeline cellRendererTimeline;

        /// <summary>
        /// Where the current press happened; OnMotionNotifyEvent measures the drag distance from
        /// this point to tell a click from a drag.
        /// </summary>
        private Gdk.Point mousePressedPoint;
        /// <summary>
        /// Pointer position while a button is held, updated on every motion event and read by
        /// ReCalcSize to decide whether to scroll right.
        /// </summary>
        private Gdk.Point currentMousePoint;
        private Gdk.Point lastMousePoint;

        /// <summary>
        /// 区分鼠标按压和鼠标移动滚轮，鼠标按压只改变播放头位置，鼠标移动滚轮需要改变选框等信息
        /// </summary>
        private volatile bool mousePressed = false;

        /// <summary>
        /// Context menu, built once by InitMenu and shown again on every right-button release.
        /// </summary>
        private Menu menu;

        /// <summary>
        /// 区分鼠标按压后的移动和单纯的鼠标按压
        /// </summary>
        private bool mouseMoved = false;

        public TreeViewColumn TimelineColumn { get { return timelineColumn; } }

        public ChoosingHandler ChoosingHandler { get { return choosingHandler; } }

        /// <summary>
        /// Rows queued for overlay drawing; OnExposeEvent draws every entry after the base
        /// rendering and then empties the list, so a row is drawn only if it was queued since the
        /// last expose.
        /// </summary>
        public List<Tuple<ITimeline, Gdk.Rectangle>> RenderInfoList = new List<Tuple<ITimeline, Gdk.Rectangle>>();

        /// <summary>
        /// Receives the sorted selected frames through UpdateEasingPanel; its linear/eased switch
        /// event makes the panel redraw the tween lines.
        /// </summary>
        public TweenEasingWidget EasingWidget { get; private set; }

        #endregion

        #region 构造函数，析构函数，事件处理

        /// <summary>
        /// Order matters: the model and column must exist before the renderer is packed, and the
        /// panel registers itself with FrameCopyManager so copy, cut and paste act on this panel's
        /// selection.
        /// </summary>
        public TimelinePanel()
        {
            HeadersVisible = false;
            ShowExpanders = false;
            // Both subscriptions are removed again in OnDestroyed, so a destroyed panel stops
            // reacting to playhead and add-frame events.
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent += OnCurrentFrameIndexChanged;

            AddFrameEvent listener = Services.EventsService.GetEvent<AddFrameEvent>();
            listener.Subscribe(AddFrame);

            // The view shows the filtered model, so paths from this view are filter paths and must
            // be converted before use on StructTreeModel.Instance itself, as AddFrame does.
            Model = StructTreeModel.Instance.Filter;

            timelineColumn = new TreeViewColumn();
            AppendColumn(timelineColumn);

            choosingHandler = new ChoosingHandler(this);            

            cellRendererTimeline = new CellRendererTimeline(this);
            // Starting renderer width; OnCurrentFrameIndexChanged enlarges it when the playhead
            // moves past the scrollable range.
            cellRendererTimeline.Width = 10000;

            timelineColumn.PackStart(cellRendererTimeline, true);
            // The cell data function feeds each row's data to the renderer before it draws.
            timelineColumn.SetCellDataFunc(cellRendererTimeline, CellRendererTimeline.RendererTimeline);

            FrameCopyManager.Instance.Panel = this;
            // Multiple selection lets AddFrame's second branch add frames to several selected rows
            // at once.
            Selection.Mode = SelectionMode.Multiple;

            this.EasingWidget = new TweenEasingWidget();
            this.EasingWidget.EasingLinerSwichEvent += EasingWidget_EasingLinerSwichEvent;
        }

        /// <summary>
        /// Redraws because RenderArrowLine draws eased tweens with arrowheads and linear tweens as
        /// a plain line.
        /// </summary>
        private void EasingWidget_EasingLinerSwichEvent(object sender, EasingLinerSwichArgs e)
        {
            this.QueueDraw();
        }

        /// <summary>
        /// CtrlL+[,CtrlL+],改变播放头的序列（位置）后调用该方法。特殊情况：
        ///     当选中左移时，播放头的目标位置已经小于偏移的位置，此时需要平移页面，使得播放头在屏幕左侧显示
        ///     当选中右移时，播放头的目标位置已经大于偏移位置 + 屏幕长度，此时需要平移页面，使得播放头在屏幕右侧显示
        /// </summary>
        protected virtual void OnCurrentFrameIndexChanged()
        {
            // Index 0 always resets the scroll to the far left without any distance calculation.
            int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;
            if (currentIndex == 0)
            {
                Hadjustment.Value = 0;
                QueueDraw();
                return;
            }
            // Pixel position of the playhead in content coordinates, compared below against the
            // visible rectangle's edges.
            double positionAtIndex = TimelineHelper.GetPositionAtIndex(currentIndex);
            double distance;

            // Positive only when the playhead lies right of the visible area; for example a
            // position of 900 with a visible right edge of 800 gives 100, and the view scrolls
            // right by that amount.
            distance = positionAtIndex - this.VisibleRect.Right;
            //临界点不需要移动，如果计算小于0的情况下，向左的增量是负值
            if (distance > 0)
            {
                // If scrolling would pass the adjustment's upper bound, the renderer is widened
                // first. It grows to just past the playhead when the playhead is beyond the
                // current width, otherwise by 1000px, and MinWidth follows so the column really
                // grows. In the first case the adjustment grows too, so the view reaches the
                // playhead at once.
                if (Hadjustment.Value + distance > (Hadjustment.Upper - VisibleRect.Width))
                {
                    //已经移动到临界点，如果超过可以显示的宽度则扩展宽度,当然也可以在前面设置为大于0后置为minWidth，反正中间没用，后者不会。
                    //如果超过的宽度小于可以显示的宽度
                    if (positionAtIndex > cellRendererTimeline.Width)
                    {
                        cellRendererTimeline.Width = (int)positionAtIndex + 1;
                        timelineColumn.MinWidth = cellRendererTimeline.Width;
                        Hadjustment.Upper = cellRendererTimeline.Width;
                        Hadjustment.Value += distance;
                    }
                    else
                    {
                        cellRendererTimeline.Width += 1000;
                        timelineColumn.MinWidth = cellRendererTimeline.Width;
                        Hadjustment.Value = Hadjustment.Upper - VisibleRect.Width;
                    }
                }
                else
                {
                    Hadjustment.Value += distance;
                }
            }
            // Left-side case: when the playhead lies left of the visible area the view scrolls so
            // it sits at the left edge; with a visible left edge of 400 and a position of 320 the
            // value becomes 320.
            distance = VisibleRect.Left - positionAtIndex;
            if (distance > 0)
            {
                Hadjustment.Value = positionAtIndex;
            }
            QueueDraw();
        }

        protected override void OnRealized()
        {
            base.OnRealized();
        }

        protected override void OnDestroyed()
        {
            // Mirrors the two subscriptions made in the constructor.
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent -= OnCurrentFrameIndexChanged;
            Services.EventsService.GetEvent<AddFrameEvent>().Unsubscribe(AddFrame);
            base.OnDestroyed();
        }

        protected override bool OnScrollEvent(Gdk.EventScroll evnt)
        {
            // The overlay depends on Hadjustment.Value, so any scroll needs a full redraw.
            QueueDraw();
            return base.OnScrollEvent(evnt);
        }

        protected override bool OnFocusOutEvent(Gdk.EventFocus evnt)
        {
            return base.OnFocusOutEvent(evnt);
        }

        protected override bool OnKeyReleaseEvent(Gdk.EventKey evnt)
        {
            // Escape drops the whole selection, and the easing widget is refreshed to match the
            // now empty selection.
            if (evnt.Key == Gdk.Key.Escape)
            {
                ChoosingHandler.Clear();
                UpdateEasingPanel();
                QueueDraw();
            }
            return base.OnKeyReleaseEvent(evnt);
        }

        #endregion

        #region 选择帧，添加及删除帧
        /// <summary>
        /// 清空所有选中的帧
        /// </summary>
        public void ClearSelectFrames()
        {
            // TaskService is turned off while the selection is cleared and the easing widget
            // updated, then turned on again.
            Services.TaskService.Enable = false;
            choosingHandler.Clear();
            UpdateEasingPanel();
            Services.TaskService.Enable = true;
        }

        internal void UpdateEasingPanel()
        {
            // Must be called after every change to the selection so the easing widget edits the
            // same frames that are shown as selected.
            this.EasingWidget.SeletectedFrames = this.ChoosingHandler.SortedSelectedSubFrames;
        }

        /// <summary>
        /// 添加帧
        /// </summary>
        public void AddFrame(bool args)
        {
            // Adds a frame at the playhead's index to each targeted row and selects it; the rows
            // come from the choosing rectangle when it has both paths, otherwise from the tree
            // view's selected rows, and with neither nothing is added.
            int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;
            ChoosingRect choosingRect = choosingHandler.ChoosingRect;
            //处理决定选中范围的情况（通常通过framePanel进行点击的时候）
            if (choosingRect.MinPath != null && choosingRect.MaxPath != null)
            {
                // Walks the whole struct model and acts on rows whose path lies between MinPath
                // and MaxPath, both ends included.
                StructTreeModel.Instance.Foreach((model,path,iter) => {
                    if (path.Compare(choosingRect.MinPath) >=0 && path.Compare(choosingRect.MaxPath) <= 0)
                    { 
                        ITimeline itemInstance = model.GetValue(iter, (int)StructColNumber.Instance) as ITimeline;
                        // A row either holds a single Timeline or a node object whose Timelines
                        // are each given a frame at the current index.
                        if (itemInstance is Timeline)
                        {
                            Timeline timeline = itemInstance as Timeline;
                            // The frame at the current index is fetched with true as the second
                            // argument; its properties are then refreshed from the timeline's node
                            // before it joins the selection.
                            Frame frame = timeline.GetTimelineFrameAtIndex(currentIndex, true);
                            //此时找到的可能是意外更改的帧（插入），故需要刷新属性
                            frame.UpdateProperty(timeline.Node);
                            choosingHandler.AddSelectedsFrame(frame);
                        }
                        else
                        {
                            // Node rows are cast to AbstractNodeObject, so their instance must be
                            // one for this loop to run.
                            foreach (Timeline timeline in (itemInstance as AbstractNodeObject).Timelines)
                            {
                                Frame frame = timeline.GetTimelineFrameAtIndex(currentIndex, true);
                                //此时找到的可能是意外更改的帧（插入），故需要刷新属性
                                frame.UpdateProperty(timeline.Node);
                                choosingHandler.AddSelectedsFrame(frame);
                            }
                        }      
                    }
                    else if (path.Compare(choosingRect.MaxPath) > 0 )
                    {
                        return false;
                    }
                    return false;
                });
            }
            //处理直接操作tree的情况，但是进行了选择，不是全选，不是只选一个
            else if (Selection.CountSelectedRows() != 0)
            {
                // Selected rows are filter paths of this view.
                TreePath[] paths = Selection.GetSelectedRows();
                foreach (TreePath path in paths)
                {
                    // Converted to a child path so the iterator and value come from
                    // StructTreeModel.Instance rather than from the filter.
                    TreePath childPath = StructTreeModel.Instance.Filter.ConvertPathToChildPath(path);
                    TreeIter iter;
                    StructTreeModel.Instance.GetIter(out iter, childPath);
                    ITimeline itemInstance = StructTreeModel.Instance.GetValue(iter, (int)StructColNumber.Instance) as ITimeline;
                    if (itemInstance is Timeline)
                    {
                        Timeline timeline = itemInstance as Timeline;
                        Frame frame = timeline.GetTimelineFrameAtIndex(currentIndex, true);
                        //此时找到的可能是意外更改的帧（插入），故需要刷新属性
                        frame.UpdateProperty(timeline.Node);
                        choosingHandler.AddSelectedsFrame(frame);
                    }
                    else
                    {
                        foreach (Timeline timeline in (itemInstance as AbstractNodeObject).Timelines)
                        {
                            Frame frame = timeline.GetTimelineFrameAtIndex(currentIndex, true);
                            //此时找到的可能是意外更改的帧（插入），故需要刷新属性
                            frame.UpdateProperty(timeline.Node);
                            choosingHandler.AddSelectedsFrame(frame);
                        }
                    }
                    
                }
            }
            //其余的情况会处理：直接全选中并按下快捷键情况；点击框体，Ctrl-Alt+I情况.
            QueueDraw();
        }

        /// <summary>
        /// 删除选中的帧
        /// </summary>
        public void DeleteFrame()
        {
            //要迭代枚举,移除会造成集合改变
            List<Frame> list = ChoosingHandler.SortedSelectedSubFrames;
            // SortedSelectedSubFrames is taken once before the loop, and each frame in it is
            // removed from its own timeline.
            foreach (Frame frame in list)
            {
                frame.RemoveFromTimeline();
            }
            // Cleared after removal so the selection does not keep frames that are no longer on
            // any timeline; callers refresh the easing widget themselves.
            ChoosingHandler.Clear();
            QueueDraw();
        }

        #endregion

        #region 刻度更新，滚动

        /// <summary>
        /// 根据鼠标的位置调节刻度宽度
        /// </summary>
        protected void ReCalcSize()
        {
            // Triggers when the pointer comes within FRAME_SPACE pixels of the visible right edge.
            if (currentMousePoint.X > VisibleRect.Right - Consts.FRAME_SPACE)
            {
                ScrollToPoint(currentMousePoint.X, VisibleRect.Top);
                // When the scroll did not move the view past its left edge, or it is still at 0,
                // the column is made wider by one FRAME_SPACE so further scrolling becomes
                // possible.
                if (Hadjustment.Value == VisibleRect.Left || Hadjustment.Value == 0)
                {
                    // MinWidth of -1 means no minimum is set, so it first takes the visible width
                    // before the increase.
                    if (TimelineColumn.MinWidth == -1) TimelineColumn.MinWidth = VisibleRect.Width;
                    TimelineColumn.MinWidth += Consts.FRAME_SPACE;
                }
            }
        }

        #endregion

        #region 渲染

        /// <summary>
        /// 由于在Draw(allocation = 0x0)的情况下设计的render，所以会造成将DrawingArea(是个CellRenderer)绘制在内，  
        /// 如果从CellRendererTimeLine的render部分绘制则会造成再次绘制于内，解决方案为在外部绘制
        /// </summary>
        protected override bool OnExposeEvent(Gdk.EventExpose evnt)
        {
            // The base tree view draws the rows first; everything below is painted over them on
            // the same window.
            base.OnExposeEvent(evnt);
            using (Cairo.Context cr = Gdk.CairoHelper.Create(evnt.Window))
            {
                // Order of drawing: tick marks, then the playhead line, then each queued row's
                // frames and selection box, so frames cover the lines.
                RenderIndex(cr, evnt.Area);
                RenderCurrentIndex(cr, evnt.Area);
                foreach (Tuple<ITimeline, Gdk.Rectangle> renderInfo in RenderInfoList)
                {
                    RenderFrameInfos(cr, renderInfo.Item1, renderInfo.Item2);
                }
                // Emptying the list here keeps rows from being drawn twice on the next expose.
                RenderInfoList.Clear();
            }
            // Returning false leaves the expose event open to other handlers.
            return false;
        }
        
        private void RenderFrameInfos(Cairo.Context cr, ITimeline timeline, Gdk.Rectangle drawRect)
        {
            // Converts the scroll offset and page size into the first and last frame index on
            // screen.
            int offset = (int)Hadjustment.Value;
            int a = TimelineHelper.GetIndexAtPosition(offset);
            int b = TimelineHelper.GetIndexAtPosition(offset + (int)Hadjustment.PageSize);
            // The range is widened by one on each side because RenderTimeline draws only indices
            // strictly between its two bounds.
            RenderTimeline(cr, timeline, drawRect, a - 1, b + 1);
            RenderChoosingRect(cr, timeline, drawRect);
        }

        /// <summary>
        /// 画选框
        /// </summary>
        private void RenderChoosingRect(Cairo.Context cr, ITimeline timeline,  Gdk.Rectangle area)
        {
            ChoosingRect choosingRect = ChoosingHandler.ChoosingRect;
            // Draws only when both indices and both paths of the choosing rectangle are set.
            if (choosingRect.MinIndex != -1 && choosingRect.MaxIndex != -1 && choosingRect.MinPath != null && choosingRect.MaxPath != null)
            {
                TreePath start = choosingRect.MinPath;
                TreePath end = choosingRect.MaxPath;
                int minIndex = choosingRect.MinIndex;
                int maxIndex = choosingRect.MaxIndex;
                //如果该时间轴位于两个路径之间,则开始进行渲染操作
                if (timeline == null) return;
                // The row's position in the struct model decides whether it falls inside the box,
                // inclusive of both end paths.
                TreePath itemPath = StructTreeModel.Instance.GetItemPath(timeline);
                if (itemPath.Compare(start) >= 0 && itemPath.Compare(end) <= 0)
                {
                    // The box starts 8 pixels left of the first index's position and spans one
                    // FRAME_SPACE per index; with MinIndex 2 and MaxIndex 4 it is 3 FRAME_SPACE
                    // wide and covers the row's full height.
                    int rectX = TimelineHelper.GetPositionAtIndex(minIndex) - 8;
                    //一个index 渲染 16px
                    int rectWidth = Consts.FRAME_SPACE * (maxIndex - minIndex + 1);
                    // Translucent black so the frames under the box stay visible.
                    cr.SetSourceRGBA(0, 0, 0, 0.3);
                    cr.Rectangle(rectX, area.Y, rectWidth, area.Height);
                    cr.Fill ();
                    cr.Stroke();
                }
            }
        }

        /// <summary>
        /// 渲染节点
        /// </summary>
        /// <param name="timeline"></param>
        /// <param name="area"></param>
        private void RenderTimeline(Cairo.Context cr, ITimeline timeline, Gdk.Rectangle area, int minFrameIndex, int maxFrameIndex)
        {
            // Draws only frames inside the visible index range, plus the last frame left of that
            // range so a tween line entering the view from off-screen is still drawn.
            if (timeline != null)
            {
                FrameCollection frames = timeline.Frames;
                int lastInvisibleIndex = -1;
                int framesCount = frames.Count;
                // For example with bounds 9 and 31 and frames at 3, 8, 12 and 40: 3 and 8 are
                // recorded as invisible, 12 is drawn with 40 as its next frame, and 40 is neither
                // drawn nor recorded.
                for (int i = 0; i < framesCount; i++)
                {
                    Frame frame = frames[i];
                    
                    if (frame.FrameIndex > minFrameIndex)
                    {
                        if (frame.FrameIndex < maxFrameIndex)
                        {
                            //最后一帧渲染
                            Frame nextFrame = i + 1 < framesCount ? frames[i + 1] : null;
                            RenderFrame(frame, nextFrame, cr, area);
                        }
                    }
                    else
                    {
                        //每次都纪录最后一个不可见的帧
                        lastInvisibleIndex = i;
                    }
                }
                // In that example frame 8 is drawn afterwards with frame 12 as its next frame;
                // nothing extra is drawn when no frame was left of the range or when the last one
                // was the final frame.
                if (lastInvisibleIndex != -1 && lastInvisibleIndex != framesCount -1)//排除了最后一帧
                {
                    RenderFrame(frames[lastInvisibleIndex], frames[lastInvisibleIndex + 1], cr, area);
                }
            }
        }

        /// <summary>
        /// Computes the frame's rectangle from its index, stores it on the frame for
        /// RenderArrowLine to read, fills it in the selected or normal color and then draws its
        /// tween line.
        /// </summary>
        private void RenderFrame(Frame frame, Frame nextFrame, Cairo.Context cr, Gdk.Rectangle area)
        {
            int index = frame.FrameIndex;
            int x = TimelineHelper.GetPositionAtIndex(index);
            // A frame beyond the column's minimum width enlarges it to just past the frame, so the
            // column can scroll far enough to reach it.
            if (x > TimelineColumn.MinWidth)
            {
                TimelineColumn.MinWidth = x + 4;
            }
            // 进入这里表明肯定是可见的，所以，在外层方法中，会每次先计算边界部分，后再进入中间不需要重新计算的逻辑中
            frame.Rect = new Gdk.Rectangle(x - 2, area.Y + (area.Height - Consts.FRAME_HEIGHT) / 2, Consts.FRAME_WIDTH, Consts.FRAME_HEIGHT);
            // Selected frames get their own fill color.
            if (frame.Select)
                cr.SetColor(Consts.COLOR_FRAME_SELECTED);
            else
                cr.SetColor(Consts.COLOR_FRAME_NORMAL);
            cr.Rectangle(TimelineHelper.FormatRectangle(frame.Rect));
            cr.Fill();
            cr.Stroke();

            //Tween内容
            RenderArrowLine(frame, nextFrame, cr);
        }

        /// <summary>
        /// Draws the tween line from this frame to the next one; nothing is drawn unless the frame
        /// is a tween and a next frame exists.
        /// </summary>
        private void RenderArrowLine(Frame frame, Frame nextFrame, Cairo.Context cr)
        {
            if (frame.Tween && nextFrame != null)
            {
                // A next frame at the same or a lower index gets no line.
                if (nextFrame.FrameIndex - frame.FrameIndex < 1)
                {
                    cr.Stroke();
                    return;
                }

                //处理有箭头的部分
                int endX = TimelineHelper.GetPositionAtIndex(nextFrame.FrameIndex);
                int yCenter = frame.Rect.Y + frame.Rect.Height / 2;
                Gdk.Point end = new Gdk.Point(endX, yCenter);

                cr.SetColor(Consts.COLOR_TWEEN_LINE);
                cr.LineWidth = 1;
                cr.Antialias = Antialias.None;

                // The line runs from the frame rectangle's right edge to 2 pixels before the next
                // frame's position, at the vertical center of this frame's rectangle.
                double startX = frame.Rect.X + frame.Rect.Width;
                double endTargetX = end.X-2;
                double offsetY = end.Y;
                // Eased tweens get arrowheads at both ends; linear tweens get only the straight
                // line.
                if (frame.EasingData.TweenType != TweenType.Liner)
                {
                    //左边箭头
                    double arrowStartX = startX + TweenArrowOffsetY;
                    double arrowStartTopY = offsetY - TweenArrowOffsetY;
                    double arrowStartBottomY = offsetY + TweenArrowOffsetY;
                    //中间
                    startX += TweenArrowOffsetY * 2;
                    //右边箭头
                    double arrowEndTargetX = endTargetX - TweenArrowOffsetY - TweenArrowOffsetY;
                    // Left arrowhead: a chevron whose tip lies 2 × TweenArrowOffsetY right of the
                    // rectangle's edge, where the line then starts.
                    cr.MoveTo(arrowStartX, arrowStartTopY);
                    cr.LineTo(startX, offsetY);
                    cr.LineTo(arrowStartX, arrowStartBottomY);

                    //线部分
                    cr.MoveTo(startX, offsetY);
                    cr.LineTo(endTargetX, offsetY);

                    // Right arrowhead: two strokes from the line's end point back 2 ×
                    // TweenArrowOffsetY and up or down by TweenArrowOffsetY.
                    cr.LineTo(arrowEndTargetX, arrowStartBottomY);
                    cr.MoveTo(endTargetX, offsetY);
                    cr.LineTo(arrowEndTargetX, arrowStartTopY);
                }
                else
                {
                    // Linear tween: one straight line between the same start and end points.
                    cr.MoveTo(startX, offsetY);
                    cr.LineTo(endTargetX, offsetY);
                }

                cr.Stroke();
            }
        }

        

        #region 刻度及播放头渲染

        /// <summary>
        /// 渲染刻度
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="area"></param>
        private void RenderIndex(Cairo.Context cr, Gdk.Rectangle area)
        {
            // Draws the tick lines across the visible width; start is the scroll offset in pixels.
            int start = (int)Hadjustment.Value;
            int minVisibleIndex = start - 1;
            int maxVisibleIndex = start + (int)Hadjustment.PageSize + 1;
            //保证可见的index是5的倍数
            int renderPosition = start - start % 80;
            // Drawing begins at the scroll offset rounded down to a multiple of 80 and moved by
            // LINE_START_X; with an offset of 200 that is 160 plus LINE_START_X.
            renderPosition += Consts.LINE_START_X;
            // renderCount starts at the frame index of the first drawn position so that the
            // every-fifth test below stays tied to frame indices, not to the scroll offset.
            int renderCount = TimelineHelper.GetIndexAtPosition(renderPosition);
            int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;
            cr.SetColor(Consts.COLOR_FRAME_INDEX);
            // maxVisibleIndex holds a pixel position one past the right edge of the page, not an
            // index.
            while (renderPosition < maxVisibleIndex)
            {
                // Only every fifth step gets a full-height line; the other steps only advance
                // position and count, and all lines are stroked once at the end.
                if (renderCount % 5 == 0)
                {
                    cr.MoveTo(renderPosition, 0);
                    cr.LineTo(renderPosition, VisibleRect.Height);
                }
                //渲染开始，下一次渲染间隔16， 渲染计数，用于：1.记录出现的刻度数量b,%b == 0 时，加长该刻度
                renderPosition += Consts.LINE_SPACING;
                renderCount++;
            }
            cr.Stroke();
        }

        /// <summary>
        /// Draws the playhead as one full-height line at the current frame index's position.
        /// </summary>
        private void RenderCurrentIndex(Cairo.Context cr, Gdk.Rectangle area)
        {
            int currentPosition = TimelineHelper.GetPositionAtIndex(TimelineActionManager.Instance.CurrentFrameIndex);
            cr.SetColor(Consts.COLOR_CURRENT_FRAME_INDEX);
            cr.MoveTo(currentPosition, 0);
            cr.LineTo(currentPosition, VisibleRect.Height);
            cr.Stroke();
        }
        #endregion

        #endregion

        #region 遍历帧并进行相应操作
        /// <summary>
        /// 遍历一行中的所有帧并通过handler处理
        /// </summary>
        /// <param name="point"></param>
        /// <param name="handler"></param>
        public void ForeachFramesWithFilterRow(Gdk.Point point, Modules.Animation.Handler.FramedHandler handler)
        {
            // Runs the handler on every frame of the row under the given point, not only the
            // visible frames; nothing happens when no row or column is hit or the column's first
            // renderer is not a CellRendererTimeline.
            TreePath treePath;
            TreeViewColumn col;
            GetPathAtPos(point.X, point.Y, out treePath, out col);
            if (treePath != null)
            {
                TreeIter iter;
                Model.GetIter(out iter, treePath);
                if (col != null)
                {
                    // The row's timeline is read from the view's model, so the hit-tested filter
                    // path can be used directly.
                    CellRendererTimeline render = col.CellRenderers[0] as CellRendererTimeline;
                    if (render != null)
                    {
                        ITimeline timeline = Model.GetValue(iter, (int)StructColNumber.Instance) as ITimeline;
                        if (timeline != null)
                        {
                            foreach (Frame frameVisible in timeline.Frames)
                            {
                                handler(frameVisible);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as ForeachFramesWithFilterRow but for a known path, which must be a path of this
        /// view's filter model.
        /// </summary>
        public void ForeachFramesWithPath(TreePath path, Modules.Animation.Handler.FramedHandler handler)
        {
            TreeViewColumn col = timelineColumn;
            TreeIter iter;
            Model.GetIter(out iter, path);
            if (col != null)
            {
                CellRendererTimeline render = col.CellRenderers[0] as CellRendererTimeline;
                if (render != null)
                {
                    ITimeline timeline = Model.GetValue(iter, (int)StructColNumber.Instance) as ITimeline;
                    if (timeline != null)
                    {
                        foreach (Frame frameVisible in timeline.Frames)
                        {
                            handler(frameVisible);
                        }
                    }
                }
            }
        }


        #endregion

        #region 鼠标操作


        protected override bool OnButtonPressEvent(Gdk.EventButton evnt)
        {
            // Any composite task still open is closed first, so each press starts its own
            // "TimelinePress" group. A left-button release closes it; after a right-button
            // release, menu_Hidden ends the task through TaskService.
            if (Services.TaskService.IsRunningCompositeTask)
            {
                Services.TaskService.EndCompositeTask();
            }
            Services.TaskService.BeginCompositeTask("TimelinePress");
            mousePressed = true;
            // All three points start at the press position, so a release without motion counts as
            // a click.
            currentMousePoint = lastMousePoint = mousePressedPoint = new Gdk.Point((int)evnt.X, (int)evnt.Y);
            // ChoosingHandler sees the press before the base tree view handles it.
            ChoosingHandler.OnButtonPressEvent(evnt);
            QueueDraw();
            return base.OnButtonPressEvent(evnt);
        }

        /// <summary>
        /// Closes the task left open by a right-click once the menu goes away; removing itself
        /// keeps the cached menu from collecting one handler per right-click and ending the task
        /// several times.
        /// </summary>
        void menu_Hidden(object sender, EventArgs e)
        {
            menu.Hidden -= menu_Hidden;
            QueueDraw();
            Services.TaskService.EndCompositeTask();
        }

        protected override bool OnButtonReleaseEvent(Gdk.EventButton evnt)
        {
            // Without an active document the release only ends the press's task and skips
            // selection and playhead handling.
            if (Services.Workbench.ActiveDocument == null)
            {
                mousePressed = false;
                Services.TaskService.EndCompositeTask();
                return base.OnButtonReleaseEvent(evnt);
            }
            // A click without a drag moves the playhead to the clicked column.
            if (mouseMoved == false)
            {
                int index = TimelineHelper.GetIndexAtPosition((int)evnt.X);
                TimelineActionManager.Instance.CurrentFrameIndex = index;
            }
            mousePressed = false;
            mouseMoved = false;
            ChoosingHandler.OnButtonReleaseEvent(evnt);
            // Right button: the task stays open while the menu is up and menu_Hidden ends it.
            if (evnt.GetMouseButton() == Gtk.MouseButton.Right)
            {
                Gtk.Menu menu = GetMenu();
                Services.CommandService.ShowContextMenu(this, evnt, menu, null);
                menu.Hidden += menu_Hidden;
            }
            else
            {
                // Other buttons: the easing widget and the current frame are refreshed and the
                // press's task is ended here.
                UpdateEasingPanel();
                TimelineActionManager.Instance.RefreshCurrentFrame();
                Services.TaskService.EndCompositeTask();
            }
            
            QueueDraw();
            return base.OnButtonReleaseEvent(evnt);
        }

        /// <summary>
        /// Motion matters only while a button is held; the view is redrawn on every motion either
        /// way.
        /// </summary>
        protected override bool OnMotionNotifyEvent(Gdk.EventMotion evnt)
        {
            if (mousePressed)
            {
                currentMousePoint = new Gdk.Point((int)evnt.X, (int)evnt.Y);
                // A move counts as a drag only at 8 pixels or more from the press point; a press
                // at (100,10) moved to (105,14) is about 6.4 away, still a click, and moving back
                // within 8 turns a drag back into a click.
                if (PointDistance(currentMousePoint, mousePressedPoint) < 8)
                    mouseMoved = false;
                else
                    mouseMoved = true;
                //可能多次触发，计算的是上一次到这一次的改变，重叠计算
                lastMousePoint = currentMousePoint;

                // The selection box follows the pointer through ChoosingHandler.
                ChoosingHandler.OnMotionNotifyEvent(evnt);
            }
            QueueDraw();
            return base.OnMotionNotifyEvent(evnt);
        }

        /// <summary>
        /// Straight-line distance between two points.
        /// </summary>
        private double PointDistance(Gdk.Point a, Gdk.Point b)
        {
            float width = Math.Abs(a.X - b.X);
            float height = Math.Abs(a.Y - b.Y);
            return Math.Sqrt(width * width + height * height);
        }
        #endregion


        /// <summary>
        /// Resets the renderer and the selection, then refreshes the easing widget so it drops the
        /// cleared frames.
        /// </summary>
        internal void Clear()
        {
            cellRendererTimeline.Clear();
            choosingHandler.Clear();
            UpdateEasingPanel();
        }

        #region 菜单

        protected void InitMenu()
        {
            // Built only on first use; later calls return the same menu.
            if (menu == null)
            {
                menu = MenuCreator.CreatePopupMenu();
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.TweenFrameCmd, false));
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.CancelTweenCmd, false));
                menu.Append(MenuCreator.CreateMenuSeperator());
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.AddFrameCmd, false));
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.DeleteCmd, false, LanguageInfo.UIAnimation_MenuText_DelFrame));
                menu.Append(MenuCreator.CreateMenuSeperator());
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.CopyCmd, false, LanguageInfo.UIAnimation_MenuText_CopyFrame));
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.CutCmd, false, LanguageInfo.UIAnimation_MenuText_CutFrame));
                menu.Append(MenuCreator.CreateMenuItem(GlobalCommand.PasteCmd, false, LanguageInfo.UIAnimation_MenuText_PasteFrame));
            }
        }

        /// <summary>
        /// Each command handler runs inside a "TimelinePanel_Menu" composite task, so its changes
        /// form one group.
        /// </summary>
        [CommandHandler(GlobalCommand.TweenFrameCmd)]
        private void TweenFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                var selectedframes = ChoosingHandler.SelectedFrames;
                foreach (var frame in selectedframes)
                {
                    // HandlerFrame instances are skipped when tweening but are included when a
                    // tween is cancelled below.
                    if (!(frame is HandlerFrame))
                        frame.Tween = true;
                }

                UpdateEasingPanel();
                QueueDraw();
            }
        }

        [CommandHandler(GlobalCommand.CancelTweenCmd)]
        private void CancelTweenFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                var selectedframes = ChoosingHandler.SelectedFrames;
                foreach (var frame in selectedframes)
                {
                    frame.Tween = false;
                }

                UpdateEasingPanel();
                QueueDraw();
            }
        }

        /// <summary>
        /// Publishes the add-frame event, which reaches this panel's AddFrame through the
        /// constructor's subscription.
        /// </summary>
        [CommandHandler(GlobalCommand.AddFrameCmd)]
        private void AddFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                AddFrameEvent listener = Services.EventsService.GetEvent<AddFrameEvent>();
                listener.Publish(true);
            }
            UpdateEasingPanel();
        }

        /// <summary>
        /// Bound to both delete commands, so the menu item and the plain delete command act the
        /// same.
        /// </summary>
        [CommandHandler(GlobalCommand.DeleteCmd)]
        [CommandHandler(GlobalCommand.Delete)]
        private void DeleteFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                DeleteFrame();
            }
            UpdateEasingPanel();
        }

        /// <summary>
        /// Copy also refreshes the current frame inside the same task.
        /// </summary>
        [CommandHandler(GlobalCommand.Copy)]
        private void CopyFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                FrameCopyManager.Instance.Copy();
                TimelineActionManager.Instance.RefreshCurrentFrame();
            }
        }

        [CommandHandler(GlobalCommand.Cut)]
        private void CutFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                FrameCopyManager.Instance.Cut();
                TimelineActionManager.Instance.RefreshCurrentFrame();
            }
            UpdateEasingPanel();
        }

        [CommandHandler(GlobalCommand.Paste)]
        private void PasteFrame_Execute()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                FrameCopyManager.Instance.Paste();
                TimelineActionManager.Instance.RefreshCurrentFrame();
            }
            UpdateEasingPanel();
        }

        /// <summary>
        /// Jumps the playhead to index 0, which OnCurrentFrameIndexChanged turns into a scroll to
        /// the far left.
        /// </summary>
        [CommandHandler(GlobalCommand.MoveToLeftCmd)]
        private void MoveToLeft()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                TimelineActionManager.Instance.CurrentFrameIndex = 0;
            }
        }

        [CommandHandler(GlobalCommand.MoveToRightCmd)]
        private void MoveToRight()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                // The last position is TimelineActionManager's Duration.
                TimelineActionManager.Instance.CurrentFrameIndex = TimelineActionManager.Instance.Duration;
            }
        }

        [CommandHandler(GlobalCommand.MoveLeftCmd)]
        private void MoveLeft()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                // Steps the playhead one index; the change handler scrolls the view when it leaves
                // the visible area.
                TimelineActionManager.Instance.CurrentFrameIndex--;
            }
        }

        [CommandHandler(GlobalCommand.MoveRightCmd)]
        private void MoveRight()
        {
            using (DorreNix.UndoManager.CompositeTask.Run("TimelinePanel_Menu", null))
            {
                TimelineActionManager.Instance.CurrentFrameIndex++;
            }
        }

        /// <summary>
        /// Enabled when at least one selected frame is not yet a tween; an empty or null selection
        /// disables it.
        /// </summary>
        [CommandUpdateHandler(GlobalCommand.TweenFrameCmd)]
        private void TweenFrame_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            List<Frame> list = ChoosingHandler.SortedSelectedSubFrames;
            if (list == null || list.Count() == 0)
            {
                info.Enabled = false;
            }
            else
            {
                bool allTween = true;
                foreach (Frame frame in list)
                {
                    if (!frame.Tween)
                    {
                        allTween = false;
                        break;
                    }
                }
                if (allTween)
                {
                    info.Enabled = false;
                }
                else
                {
                    info.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The reverse of TweenFrame_CanExecute: enabled only when every selected frame is a tween,
        /// so for a non-empty selection exactly one of the two commands is enabled.
        /// </summary>
        [CommandUpdateHandler(GlobalCommand.CancelTweenCmd)]
        private void CancelTween_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            List<Frame> list = ChoosingHandler.SortedSelectedSubFrames;
            if (list == null || list.Count() == 0)
            {
                info.Enabled = false;
            }
            else
            {
                bool allTween = true;
                foreach (Frame frame in list)
                {
                    if (!frame.Tween)
                    {
                        allTween = false;
                        break;
                    }
                }
                if (allTween)
                {
                    info.Enabled = true;
                }
                else
                {
                    info.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Enabled by default, including with no selection; disabled when a selected frame already
        /// sits at the playhead, unless it is a HandlerFrame with fewer frames than its node has
        /// timelines.
        /// </summary>
        [CommandUpdateHandler(GlobalCommand.AddFrameCmd)]
        private void AddFrame_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            IEnumerable<Frame> selectedFrames = ChoosingHandler.SelectedFrames;
            info.Enabled = true;
            if (selectedFrames != null)
            {
                int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;
                foreach (Frame frame in selectedFrames)
                {
                    if (frame.FrameIndex == currentIndex)
                    {
                        // A HandlerFrame whose frame count equals its node's timeline count has
                        // nothing left to add, which disables the command.
                        HandlerFrame handlerFrame = frame as HandlerFrame;
                        if (handlerFrame != null)
                        {
                            //如果Timeline数量不足，则添加
                            if (handlerFrame.Frames.Count == (handlerFrame.Timeline as AbstractNodeObject).Timelines.Count)
                            {
                                info.Enabled = false;
                                break;
                            }
                        }
                        else
                        {
                            //如果普通的Frame已存在，则不能添加
                            info.Enabled = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enabled only when at least one frame is selected.
        /// </summary>
        [CommandUpdateHandler(GlobalCommand.Delete)]
        [CommandUpdateHandler(GlobalCommand.DeleteCmd)]
        private void DeleteFrame_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            IEnumerable<Frame> selectedFrames = ChoosingHandler.SelectedFrames;
            if (selectedFrames == null || selectedFrames.Count() == 0)
            {
                info.Enabled = false;
            }
            else
            {
                info.Enabled = true;
            }
        }

        /// <summary>
        /// Cut and Copy share the same test from FrameCopyManager.
        /// </summary>
        [CommandUpdateHandler(GlobalCommand.Cut)]
        [CommandUpdateHandler(GlobalCommand.Copy)]
        private void Copy_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            info.Enabled = FrameCopyManager.Instance.CanCopy();
        }


        [CommandUpdateHandler(GlobalCommand.Paste)]
        private void Paste_CanExecute(MonoDevelop.Components.Commands.CommandInfo info)
        {
            info.Enabled = FrameCopyManager.Instance.CanPaste();
        }

        /// <summary>
        /// Returns the cached menu, building it on the first call.
        /// </summary>
        public Menu GetMenu()
        {
            InitMenu();
            return menu;
        }

        #endregion
    }
}
