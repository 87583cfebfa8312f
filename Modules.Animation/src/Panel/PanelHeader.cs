/*
 * Draws a frame ruler for an animation timeline and turns mouse input on it into frame and range
 * edits. PanelHeader sits inside an EventBox and handles that box's press, motion and release
 * events. A press starts a composite undo task and a 100 ms auto-scroll timer, motion moves the
 * current frame or drags the active animation's start or end arrow, and release settles the frame
 * and closes the undo task. Each expose paints ticks, the current-frame marker, the active range
 * arrows and a thin bar per animation. TimelineHelper converts between frame indices and x
 * positions with the same offset and spacing as the drawing.
 */
using System.Collections.ObjectModel;
using System.Drawing;

using DorreNix.Model.ViewModel;

using Gdk;
using Gtk;

using Cairo;

using GLib;
using Modules.Animation.Extend;

namespace Modules.Animation.Panel
{
    /// <summary>
    /// 时间面板的头部
    /// </summary>
    public class PanelHeader : Gtk.DrawingArea
    {
        private Gdk.Point currentMousePoint;

        /// <summary>
        /// Active animation whose arrows are drawn and dragged; refreshed from the timeline manager
        /// on every expose and by AnimationChanged_Handler, and null when none is active.
        /// </summary>
        private DorreNix.Model.ViewModel.AnimationInfo currentAnimatInfo;
        private enum PressedAnimationSigalType { NONE, START, END }
        /// <summary>
        /// Which range arrow the last single press landed on; motion reads it to decide whether
        /// dragging also moves the start or end index.
        /// </summary>
        private PressedAnimationSigalType animationSigalPressedType;
        
        /// <summary>
        /// Write-only switch read by RenderIndex; setting it queues no redraw, so markers change on
        /// the next expose.
        /// </summary>
        public bool OnionSkinEnable
        {
        	set
        	{
        		isOnionSkinEnable = value;
        	}
        }
        private bool isOnionSkinEnable = false;
        
        private Gtk.EventBox _parentBox = null;

        /// <summary>
        /// Shared with the auto-scroll timeout callback, which keeps running while mousePressed is
        /// true and adds autoScrollStep to the current frame each tick.
        /// </summary>
        private volatile bool mousePressed = false;
        private volatile int autoScrollStep = 0;

        /// <summary>
        /// The widget adds itself to the given box and listens to the box's mouse events rather
        /// than its own, so the box must deliver press, release and motion events for dragging to
        /// work.
        /// </summary>
        public  PanelHeader(Gtk.EventBox box)
        {
            _parentBox = box;

            _parentBox.Add(this);
            _parentBox.ButtonPressEvent += OnButtonPressEvent;
            _parentBox.ButtonReleaseEvent += OnButtonReleaseEvent;
            _parentBox.MotionNotifyEvent += OnMotionNotifyEvent;

            // Redraws whenever the current frame changes, including changes made by the
            // auto-scroll timer.
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent += OnCurrentFrameIndexChanged;
        }

        protected override void OnDestroyed()
        {
            // Detaches every handler added in the constructor, so the box and the timeline manager
            // stop calling into a destroyed widget.
            _parentBox.ButtonPressEvent -= OnButtonPressEvent;
            _parentBox.ButtonReleaseEvent -= OnButtonReleaseEvent;
            _parentBox.MotionNotifyEvent -= OnMotionNotifyEvent;
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent -= OnCurrentFrameIndexChanged;
             
            base.OnDestroyed();
        }

        protected virtual void OnCurrentFrameIndexChanged()
        {
            QueueDraw();
        }

        protected override bool OnExposeEvent(Gdk.EventExpose evnt)
        {
            Gdk.Rectangle area = evnt.Area;

            // Height comes from the parent box's allocation and width from the visible clip box,
            // so layout uses the full header height whatever part was exposed.
            area.Height = _parentBox.Allocation.Height;
            area.Width = GdkWindow.VisibleRegion.Clipbox.Width;

            using (var cr = Gdk.CairoHelper.Create(this.GdkWindow))
            {
                // Antialiasing is off so one-pixel ticks land on whole pixels instead of blurring.
                cr.Antialias = Cairo.Antialias.None;

                RenderIndex(cr, area);
                RenderCurentIndex(cr, area);
                // RenderAnimationInfoSignal refreshes currentAnimatInfo, so it must run before
                // RenderAllAnimationInfo, which uses that field to draw the active bar last.
                RenderAnimationInfoSignal(cr, area);
                RenderAllAnimationInfo(cr, area);

            }

            return base.OnExposeEvent(evnt);
        }

        /// <summary>
        /// Scales the 0–255 color channels to Cairo's 0–1 range before filling the area.
        /// </summary>
        protected virtual void RenderBackground(Cairo.Context cr, Gdk.Rectangle area)
        {
            System.Drawing.Color c = Consts.COLOR_BACKBROUND;
            cr.SetSourceRGBA(c.R / 255d, c.G / 255d, c.B / 255d, 1);
            cr.Rectangle(area.X, area.Y, area.Width, area.Height);
            cr.Fill();
        }

        /// <summary>
        /// Walks frames from index 0 at LINE_START_X in LINE_SPACING steps until past the right
        /// edge, drawing only where x is at or right of the left edge. Every fifth frame gets a
        /// centered number and a half-height tick, the rest a quarter-height tick. The current
        /// frame is skipped because RenderCurentIndex draws it in its own color.
        /// </summary>
        protected virtual void RenderIndex(Cairo.Context cr, Gdk.Rectangle area)
        {
            double y = area.Height;
            float x = Consts.LINE_START_X;
            int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;

            cr.SetColor(Consts.COLOR_FRAME_INDEX);
            cr.SetFontSize(11.0);

            int frameIndex = 0;
            while (x <= area.Right)
            {
                if (x >= area.Left)
                {
                    if (frameIndex != currentIndex)
                    {
                        if (frameIndex % 5 == 0)
                        {
                            string frameIndexStr = frameIndex.ToString();
                            // idea from http://www.gtkforums.com/viewtopic.php?t=3960

                            TextExtents te = cr.TextExtents (frameIndexStr);
                            double labelWidth = te.Width -1;

                            cr.MoveTo(x - labelWidth / 2d, y / 2 - 3);
                            cr.ShowText(frameIndexStr);

                            cr.MoveTo(x, y / 2);
                            cr.LineTo(x, y);
                        }
                        else
                        {
                            cr.MoveTo(x, y * 3 / 4);
                            cr.LineTo(x, y);
                        }

                        cr.Stroke();

						// Onion key markers go only on non-current frames; the color is switched
						// back afterwards so later ticks keep the index color.
						if(isOnionSkinEnable && TimelineActionManager.Instance.IsFrameOnionKey(frameIndex))
						{
							cr.SetColor(Consts.COLOR_ONION_KEYFRAME_INDEX);
							SignOnionKeyAt(cr, x);
                            cr.SetColor(Consts.COLOR_FRAME_INDEX);
						}
                    }
                }
                x += Consts.LINE_SPACING;
                frameIndex++;
            }
        }
		
		/// <summary>
		/// Fills a 6 by 6 square centered on pos, 22 pixels from the top.
		/// </summary>
		private void SignOnionKeyAt(Cairo.Context cr, float pos)
		{
			cr.Rectangle(pos - 3, 22, 6, 6);
			cr.Fill();
			cr.Stroke();
		}
        
        /// <summary>
        /// Draws the current frame's number 5 pixels above mid-height, a tick from mid-height to
        /// the bottom and a filled square half a spacing wide centered on the tick.
        /// </summary>
        protected virtual void RenderCurentIndex(Cairo.Context cr, Gdk.Rectangle area)
        {
            int currentIndex = TimelineActionManager.Instance.CurrentFrameIndex;
            float x = TimelineHelper.GetPositionAtIndex(currentIndex);
            float y = area.Height;
			
            string currentIndexString = currentIndex.ToString();

            TextExtents te = cr.TextExtents (currentIndexString);
            double labelWidth = te.Width -1;

            cr.SetColor(Consts.COLOR_CURRENT_FRAME_INDEX);
            cr.MoveTo(x - labelWidth/2, y / 2 - 5);
            cr.ShowText(currentIndexString);

            cr.MoveTo(x, y / 2);
            cr.LineTo(x, y);

            cr.Stroke();
			
			cr.Rectangle(x-Consts.LINE_SPACING / 4, y/2-2, Consts.LINE_SPACING / 2, Consts.LINE_SPACING / 2);
			
			cr.Fill();
        }

        /// <summary>
        /// Expects the sender to be a TreeView; when it wants more width than it was allocated, the
        /// parent box and this header are widened to match so the ruler spans the same frames.
        /// </summary>
        internal void OnSizeChangedEvent(object o, Gtk.SizeAllocatedArgs args)
        {
            TreeView treeView = o as TreeView;
            if (treeView.SizeRequest().Width > args.Allocation.Width)
            {
                _parentBox.WidthRequest = treeView.SizeRequest().Width;
                WidthRequest = treeView.SizeRequest().Width;
            }
            QueueDraw();
        }

        private void OnButtonPressEvent(object o, Gtk.ButtonPressEventArgs args)
        {
            // The extra press of a double or triple click has no release of its own.
            if (args.Event.Type != Gdk.EventType.ButtonPress)
                return;
            this.animationSigalPressedType = this.GetAnimationPressedSigal(args.Event.X, args.Event.Y);
            // Opened here and closed on release, so all frame and range changes made during one
            // drag form a single undo step.
            TimelineUndoManager.Instance.BeginCompositeTask();
            mousePressed = true;
            autoScrollStep = 0;
            // Returning true keeps the timeout alive; false after release removes it. A step that
            // would make the frame negative is skipped, so scrolling left from frame 3 by -2
            // reaches 1 and stops there.
            GLib.Timeout.Add(100, () =>
                {
                    if (!mousePressed)
                        return false;
                    if (autoScrollStep != 0 && TimelineActionManager.Instance.CurrentFrameIndex + autoScrollStep >= 0)
                        TimelineActionManager.Instance.CurrentFrameIndex += autoScrollStep;
                    return true;
                });
        }

        private void OnButtonReleaseEvent(object o, Gtk.ButtonReleaseEventArgs args)
        {
            // Clearing this flag ends the auto-scroll timeout on its next tick. A release past an
            // edge keeps the frame that auto-scroll reached.
            mousePressed = false;
            int index = TimelineHelper.GetIndexAtPosition((int)args.Event.X);
            if (autoScrollStep == 0)
                TimelineActionManager.Instance.CurrentFrameIndex = index;
            TimelineUndoManager.Instance.EndCompositeTask();
        }
		

        /// <summary>
        /// 这里会出现同步问题，右击单选按钮时需要先把时间轴跳转到目标帧
        /// </summary>
        private void OnMotionNotifyEvent (object o, Gtk.MotionNotifyEventArgs args)
        {
            currentMousePoint.X = (int)(args.Event.X);
            currentMousePoint.Y = (int)(args.Event.Y);

            // Past the visible right or left edge, the handler only sets a 2-frame step for the
            // timer to apply every 100 ms and leaves frame and range untouched.
            if (currentMousePoint.X > GdkWindow.VisibleRegion.Clipbox.Right)
            {
                autoScrollStep = 2;
            }
            else if (currentMousePoint.X < GdkWindow.VisibleRegion.Clipbox.Left)
            {
                autoScrollStep = -2;
            }
            else
            {
                // Inside the visible area the frame follows the pointer directly and a pressed
                // arrow moves with it; clearing the step stops auto-scroll started earlier in the
                // same drag.
                int index =
                    TimelineHelper.GetIndexAtPosition((int)args.Event.X);
                TimelineActionManager.Instance.CurrentFrameIndex = index;

                if (animationSigalPressedType == PressedAnimationSigalType.START)
                {
                    SetAnimationStartIndex(index);
                }
                else if (animationSigalPressedType == PressedAnimationSigalType.END)
                {
                    SetAnimationEndIndex(index);
                }
                autoScrollStep = 0;
            }
        }

        /// <summary>
        /// 保证index大于当前动画的StartIndex
        /// </summary>
        private void SetAnimationEndIndex(int index)
        {
            // Rejects an end before the start or past Duration, leaving the end where it was; an
            // end equal to the start is allowed.
            if(index < currentAnimatInfo.StartIndex || index > TimelineActionManager.Instance.Duration)
                return;
            currentAnimatInfo.EndIndex = index;
        }

        /// <summary>
        /// 保证index小于等于当前动画的EndIndex
        /// </summary>
        private void SetAnimationStartIndex(int index)
        {
            // No lower bound is checked here because GetIndexAtPosition never returns below 0.
            if (index > currentAnimatInfo.EndIndex)
                return;
            currentAnimatInfo.StartIndex = index;
        }

        public void AnimationChanged_Handler()
        {
            // Caches the newly active animation so hit tests work before the next expose.
            currentAnimatInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
            QueueDraw();
        }

        private void RenderAnimationInfoSignal(Cairo.Context cr, Gdk.Rectangle area)
        {
            currentAnimatInfo = TimelineActionManager.Instance.ActivedAnimationInfo;
            if (currentAnimatInfo == null)
                return;

            int y = area.Height;
            int startIndex = currentAnimatInfo.StartIndex;
            int endIndex = currentAnimatInfo.EndIndex;

            cr.SetColor(Consts.COLOR_ANIMATION_SIGNAL);

            float signalX = Consts.LINE_START_X;
            signalX += startIndex * Consts.LINE_SPACING;
            // y is an int, so three quarters of the height uses integer division; the arrows
            // occupy the bottom quarter of the header.
            float signalY = y * 3 / 4;
            double arrowWidth = Consts.LINE_SPACING / 2;
            
            // left signal
            cr.MoveTo(signalX, signalY);
            // Each arrow is a filled triangle with its vertical side on the tick, reaching half a
            // spacing outward: left of the start tick, right of the end tick.
            cr.LineTo(signalX, y);
            cr.LineTo( signalX - arrowWidth, signalY);
            cr.Fill();

            // right signal
            signalX += (endIndex - startIndex) * Consts.LINE_SPACING;
            
            cr.MoveTo(signalX, signalY);
            cr.LineTo(signalX, y);
            cr.LineTo(signalX + arrowWidth , signalY );
            cr.Fill();
            
            cr.Stroke();
        }

        #region 渲染所有动画的提示
        private void RenderAllAnimationInfo(Cairo.Context cr, Gdk.Rectangle area) 
        {
            ObservableCollection<AnimationInfo> animationInfoList;
            
            animationInfoList = TimelineActionManager.Instance.GetAnimationInfoList();

            if (animationInfoList == null)
                return;

            // Integer division: a 48-pixel header gives a 2-pixel bar starting at y 46, so each
            // animation is a thin strip along the bottom edge.
            float startOffset = area.Height / 20;
            float starty = area.Height - startOffset;
            float height = area.Height - starty;

            foreach (var info in animationInfoList)
            {
                // The active animation is drawn after the loop so its bar covers overlapping ones.
                if (info != currentAnimatInfo)
                    RenderAnimationInfo(info, cr, starty, height);
            }

            // 单独渲染当前动画，使其在顶层
            if(currentAnimatInfo != null)
                RenderAnimationInfo(currentAnimatInfo, cr, starty, height);
        }

        private void RenderAnimationInfo(AnimationInfo info, Context cr, float starty, float height) 
        {
            cr.SetColor(info.RenderColor);
            
            // The bar runs from the start tick to the end tick, so equal start and end give zero
            // width.
            float startx = info.StartIndex * Consts.LINE_SPACING + Consts.LINE_START_X;
            float width = (info.EndIndex-info.StartIndex) * Consts.LINE_SPACING;
            cr.Rectangle(startx, starty, width, height);
            cr.Fill();

        }
        #endregion

        /// <summary>
        /// 返回鼠标当前所选的动画开始结束符的标识符
        /// </summary>
        private PressedAnimationSigalType GetAnimationPressedSigal(double pressedX, double pressedY)
        {
            if (currentAnimatInfo == null)
                return PressedAnimationSigalType.NONE;

            // The hit band assumes a 48-pixel header: pressedY must lie between 36 and 48, the
            // bottom quarter where the arrows are drawn.
            int startPointY = 48;
            float signalY = startPointY * 3 / 4;
            if (pressedY > startPointY || pressedY < signalY) {
                return PressedAnimationSigalType.NONE;
            }

            int startIndex = currentAnimatInfo.StartIndex;
            int endIndex = currentAnimatInfo.EndIndex;

            // Hit zones are a full spacing wide, twice the drawn arrow width; the start zone lies
            // strictly left of the start tick and the end zone strictly right of the end tick, so
            // a press exactly on a tick selects neither.
            double arrowWidth = Consts.LINE_SPACING;

            float signalX = Consts.LINE_START_X;
            signalX += startIndex * Consts.LINE_SPACING;

            if (pressedX < signalX && pressedX > signalX - arrowWidth)
                return PressedAnimationSigalType.START;

            signalX += (endIndex - startIndex) * Consts.LINE_SPACING;
            if (pressedX < signalX + arrowWidth && pressedX > signalX )
                return PressedAnimationSigalType.END;


            return PressedAnimationSigalType.NONE;
        }
		

		
    }

    public class TimelineHelper
    {
        public static int GetPositionAtIndex(int frameIndex)
        {
            // Inverse of GetIndexAtPosition: frame 0 sits at LINE_START_X and each frame adds
            // LINE_SPACING.
            int position = Consts.LINE_START_X + frameIndex * Consts.LINE_SPACING;

            return position;
        }

        /// <summary>
        /// 如果超出左边界则返回0
        /// </summary>
        public static int GetIndexAtPosition(int x)
        {
            // Adding half a spacing before integer division rounds to the nearest tick; with a
            // start of 10 and spacing of 8, x = 25 gives (25 - 10 + 4) / 8 = 2 and x = 21 gives 1.
            int index = (x - Consts.LINE_START_X + Consts.LINE_SPACING / 2) / Consts.LINE_SPACING;
            // Positions far enough left give a negative quotient, clamped so the result is never
            // below frame 0.
            index = index < 0 ? 0 : index;
            return index;
        }

        public static Cairo.Rectangle FormatRectangle(Gdk.Rectangle r)
        {
            return new Cairo.Rectangle(r.X, r.Y, r.Width, r.Height);
        }
    }
}
