/*
 * A toggle button that paints one of two 24x24 resource images over its normal drawing: the
 * pressed image while Active, the normal one otherwise. Setting NormalPixbufName or
 * PressedPixbufName loads and scales that image at once, and nothing extra is painted until both
 * are set. OnExposeEvent lets the base class draw first, then places the chosen image at the left
 * edge of the allocation, centred vertically. Build makes an event box holding an image the
 * button's child and hides the button.
 */
using Cairo;
using Gtk;
using Gdk;
using System.ComponentModel;

namespace Modules.Animation.Extend
{
    [System.ComponentModel.ToolboxItem(true)]
    public class ImageButton : Gtk.ToggleButton
    {
        #region 私有变量

        Gdk.Pixbuf normalPixbuf;
        string normalPixbufName;
        Gdk.Pixbuf pressedPixbuf;
        string pressedPixbufName;
        Gtk.EventBox eventbox3;
        Gtk.Image image;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImageButton()
        {
        }
        #endregion

        #region 公开属性
        /// <summary>
        /// 图片文件地址
        /// </summary>
        [PropertyTab("NormalPixbufName")]
        public string NormalPixbufName
        {
            get { return normalPixbufName; }
            set
            {
                // The image loads in the setter, so the name must refer to an embedded resource;
                // the image is resized to 24x24 whatever its source size.
                normalPixbufName = value; normalPixbuf = Gdk.Pixbuf.LoadFromResource(normalPixbufName).ScaleSimple(24, 24, InterpType.Bilinear);
            }
        }
        [PropertyTab("PressedPixbufName")]
        public string PressedPixbufName
        {
            get { return pressedPixbufName; }
            set { pressedPixbufName = value; pressedPixbuf = Gdk.Pixbuf.LoadFromResource(pressedPixbufName).ScaleSimple(24, 24, InterpType.Bilinear); }
        }
        #endregion


        /// <summary>
        /// 重绘
        /// </summary>
        protected override bool OnExposeEvent(EventExpose evnt)
        {
            bool baseResult = base.OnExposeEvent(evnt);

            // With only one of the two images set, the button draws as a plain toggle button.
            if (normalPixbuf != null && pressedPixbuf != null)
            {
                int x=0;

                if (this.Active)
                {
                    // The image is drawn only when it fits inside the allocation in both width and
                    // height; otherwise nothing extra is painted.
                    if (pressedPixbuf.Width <= this.Allocation.Width)
                    {
                        if (pressedPixbuf.Height <= this.Allocation.Height)
                        {
                            x = this.Allocation.X;
                            // The image is aligned to the left edge and centred vertically, one
                            // pixel up: for an allocation 30 pixels high at Y=10, y = (30-24)/2 +
                            // 10 - 1 = 12.
                            int y = (this.Allocation.Height - pressedPixbuf.Height) / 2 + this.Allocation.Y - 1;

                            this.GdkWindow.DrawPixbuf(this.Style.BackgroundGC(StateType.Normal), pressedPixbuf, 0, 0, x, y, pressedPixbuf.Width, pressedPixbuf.Height, RgbDither.Normal, 0, 0);
                        }
                    }
                }
                else
                {
                    if (normalPixbuf.Width <= this.Allocation.Width)
                    {
                        if (normalPixbuf.Height <= this.Allocation.Height)
                        {
                            x = this.Allocation.X;
                            int y = (this.Allocation.Height - normalPixbuf.Height) / 2 + this.Allocation.Y - 1;

                            this.GdkWindow.DrawPixbuf(this.Style.BackgroundGC(StateType.Normal), normalPixbuf, 0, 0, x, y, normalPixbuf.Width, normalPixbuf.Height, RgbDither.Normal, 0, 0);
                        }
                    }
                }
            }
            return baseResult;
        }

        protected virtual void Build()
        {
            // Build sets up the child tree, shows the child and then hides the button itself, so
            // the button stays hidden until something shows it.
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.Name = "Modules.Animation.Extend.ImageButton";
            this.eventbox3 = new Gtk.EventBox();
            this.eventbox3.Name = "eventbox3";
            this.image = new Gtk.Image();
            this.image.Name = "image";
            this.eventbox3.Add(this.image);
            this.Add(this.eventbox3);
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            this.Hide();
        }
    }
}
