/*
 * A pixbuf cell renderer that acts as a toggle button for a structure-tree node's expanded,
 * visible or locked flag. CreateButton packs it into a column and registers RendererButton as its
 * cell data function. That function stores the row's item for Render and picks the pressed or
 * normal icon from the node's current flag. The static ButtonPressed overloads hit-test a click.
 * One toggles a single row; the other sets every given path to the inverse of the clicked row's
 * state. Both find the button through the clicked column's first renderer.
 */
using System;
using DorreNix.Model.ViewModel;
using Gtk;
using Gdk;
using System.Linq;
using Modules.Animation.Model;
using DorreNix.Model.Interface;

namespace Modules.Animation.StructTree
{
    public class CellRenderButton : Gtk.CellRendererPixbuf, IDataClear
    {
        private ButtonType _buttonType;
        private Gdk.Pixbuf _normalPixbuf;
        private Gdk.Pixbuf _pressedPixbuf;
        private DorreNix.Model.Interface.ITimeline _item;

        public ButtonType ButtonType
        {
            get { return _buttonType; }
            set { _buttonType = value; }
        }

        public Gdk.Pixbuf NormalPixbuf
        {
            get { return _normalPixbuf; }
            set { _normalPixbuf = value; }
        }

        public Gdk.Pixbuf PressedPixbuf
        {
            get { return _pressedPixbuf; }
            set { _pressedPixbuf = value; }
        }

        private DorreNix.Model.Interface.ITimeline item
        {
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// Reset on every UpdateButtonCheckState call, so it only holds the last row that was
        /// prepared.
        /// </summary>
        bool isChecked = true;

        public CellRenderButton(ButtonType buttonType, string normalImage, string pressedImage)
        {
            this.ButtonType = buttonType;
        }

        public void UpdateButtonCheckState(TreeModel model, TreeIter iter)
        {
            // Rows whose Instance column is not an AbstractNodeObject, such as timeline rows, show
            // no icon.
            AbstractNodeObject node = model.GetValue(iter, (int)StructColNumber.Instance) as AbstractNodeObject;

            if (node == null)
            {
                this.Pixbuf = null;
                return;
            }

            isChecked = false;

            switch (ButtonType)
            {
                case ButtonType.Expanded:
                    // Nodes without a parent get no expand or lock icon. The Visible case has no
                    // such check, so roots still show it.
                    if (node.Parent == null)
                    {
                        this.Pixbuf = null;
                        return;
                    }
                    isChecked = node.IsExpanded;
                    break;
                case ButtonType.Visible:
                    isChecked = node.Visible;
                    break;
                case ButtonType.Locked:
                    if (node.Parent == null)
                    {
                        this.Pixbuf = null;
                        return;
                    }
                    isChecked = node.CanEdit;
                    break;
            }

            // A set flag shows PressedPixbuf. For example, a visible node in a Visible column gets
            // the pressed icon.
            if (isChecked)
                this.Pixbuf = PressedPixbuf;
            else
                this.Pixbuf = NormalPixbuf;
        }

        /// <summary>
        /// Both images are loaded from embedded resources and scaled to 16x16. The cell data
        /// function reads them only when rows are drawn, after this returns.
        /// </summary>
        public static CellRenderButton CreateButton(TreeViewColumn column, ButtonType buttonType, string normalImage, string pressedImage)
        {
            var cell = new CellRenderButton(buttonType, normalImage, pressedImage);
            column.PackStart(cell, false);
            column.SetCellDataFunc(cell, RendererButton);
            cell.PressedPixbuf = Gdk.Pixbuf.LoadFromResource(pressedImage).ScaleSimple(16, 16, InterpType.Bilinear);
            cell.NormalPixbuf = Gdk.Pixbuf.LoadFromResource(normalImage).ScaleSimple(16, 16, InterpType.Bilinear);
            return cell;
        }

        /// <summary>
        /// Any hit on a column triggers a redraw. The toggle itself only happens when that column's
        /// first renderer is a CellRenderButton.
        /// </summary>
        public static void ButtonPressed(TreeWidget tree, EventButton evnt)
        {
            int x, y;
            x = (int)evnt.X;
            y = (int)evnt.Y;

            TreePath path;
            TreeViewColumn column;

            tree.GetPathAtPos(x, y, out path, out column);

            if (column != null)
            {
                var cell = column.CellRenderers[0] as CellRenderButton;

                if (cell != null)
                {
                    OnButtonPressed(tree, path, cell.ButtonType, false);
                }
                tree.QueueDraw();
            }
        }

        /// <summary>
        /// With autoCheck the flag is flipped; otherwise it is set to toCheckState. Expanded and
        /// Locked ignore nodes without a parent.
        /// </summary>
        static void OnButtonPressed(TreeWidget tree, TreePath path, ButtonType buttonType, bool toCheckState, bool autoCheck = true)
        {
            TreeIter iter;
            tree.Model.GetIter(out iter, path);

            var item = tree.Model.GetValue(iter, (int)StructColNumber.Instance) as AbstractNodeObject;

            if (item == null)
                return;

            switch (buttonType)
            {
                case ButtonType.Expanded:

                    if (item.Parent == null)
                        return;

                    // The tree model must be a TreeModelFilter here. Refilter runs after the flag
                    // changes and before ExpandRow uses the path.
                    if (autoCheck)
                        item.IsExpanded = !item.IsExpanded;
                    else
                        item.IsExpanded = toCheckState;
                    (tree.Model as TreeModelFilter).Refilter();

                    if (item.IsExpanded)
                        tree.ExpandRow(path, false);

                    break;

                case ButtonType.Visible:

                    if (autoCheck)
                        item.Visible = !item.Visible;
                    else
                        item.Visible = toCheckState;

                    break;

                case ButtonType.Locked:

                    if (item.Parent == null)
                        return;

                    // An editable node is deselected before it becomes locked: either by a toggle,
                    // or by an explicit request for false.
                    if (item.CanEdit && (autoCheck || !toCheckState))
                        tree.UnselectNode(item);

                    if (autoCheck)
                        item.CanEdit = !item.CanEdit;
                    else
                        item.CanEdit = toCheckState;
                   
                    break;
            }
        }

        /// <summary>
        /// Returns true when the click hit a button column, so the caller can tell the press was
        /// handled.
        /// </summary>
        public static bool ButtonPressed(TreeWidget tree, TreePath[] paths, EventButton buttonEvent)
        {
            int x, y;
            x = (int)buttonEvent.X;
            y = (int)buttonEvent.Y;

            TreePath path;
            TreeViewColumn column;

            tree.GetPathAtPos(x, y, out path, out column);

            if (column == null)
                return false;

            var cell = column.CellRenderers[0] as CellRenderButton;

            if (null != cell)
            {
                var buttonType = cell.ButtonType;
                OnButtonPressed(tree, paths, buttonType, path);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every path gets one target state, taken from the clicked row only. For example, clicking
        /// a visible row hides all selected rows, even ones already hidden.
        /// </summary>
        static void OnButtonPressed(TreeWidget tree, TreePath[] paths, ButtonType buttonType, TreePath clickedPath)
        {
            var checkState = !GetCheckState(tree, buttonType, clickedPath);

            if (buttonType == ButtonType.Expanded)
            {
                // All nodes are resolved from the paths before any Refilter runs, since each
                // Refilter may shift the filtered paths. Each expand path is then looked up afresh
                // from StructTreeModel.
                var count = paths.Count();
                var items = new AbstractNodeObject[count];

                for (int i = 0; i < count; i++)
                {
                    TreeIter iter;
                    tree.Model.GetIter(out iter, paths[i]);

                    items[i] = tree.Model.GetValue(iter, (int)StructColNumber.Instance) as AbstractNodeObject;
                }

                foreach (var item in items)
                {
                    if (item == null)
                        continue;

                    TreePath itemPath = StructTreeModel.Instance.GetItemPath(item);

                    item.IsExpanded = checkState;
                    (tree.Model as TreeModelFilter).Refilter();

                    if (checkState)
                        tree.ExpandRow(itemPath, false);
                }
            }
            else
            {
                // Non-expand buttons reuse the single-row handler with autoCheck off, so each row
                // is set, not toggled.
                foreach (var item in paths)
                {
                    OnButtonPressed(tree, item, buttonType, checkState, false);
                }
            }
        }

        /// <summary>
        /// Reports the clicked row's flag for the given button type. Rows without a node count as
        /// false.
        /// </summary>
        static bool GetCheckState(TreeWidget tree, ButtonType buttonType, TreePath clickedPath)
        {
            bool result = false;

            TreeIter iter;
            tree.Model.GetIter(out iter, clickedPath);

            var item = tree.Model.GetValue(iter, (int)StructColNumber.Instance) as AbstractNodeObject;

            if (item == null)
                return result;

            if (buttonType == ButtonType.Expanded)
                result = item.IsExpanded;
            else if (buttonType == ButtonType.Locked)
                result = item.CanEdit;
            else if (buttonType == ButtonType.Visible)
                result = item.Visible;
            return result;
        }

        /// <summary>
        /// The cell is assumed to be a CellRenderButton. The stored item feeds the background
        /// colour in Render.
        /// </summary>
        public static void RendererButton(TreeViewColumn column, CellRenderer cell, TreeModel model, TreeIter iter)
        {
            var r = cell as CellRenderButton;
            r.item = model.GetValue(iter, (int)StructColNumber.Instance) as DorreNix.Model.Interface.ITimeline;
            r.UpdateButtonCheckState(model, iter);
        }

        /// <summary>
        /// Height is forced to the shared tree row height, whatever the pixbuf size.
        /// </summary>
        public override void GetSize(Widget widget, ref Gdk.Rectangle cell_area, out int x_offset, out int y_offset, out int width, out int height)
        {
            base.GetSize(widget, ref cell_area, out x_offset, out y_offset, out width, out height);
            height = Consts.TREE_ROW_HEIGHT;
        }

        /// <summary>
        /// Background first, then the icon on top.
        /// </summary>
        protected override void Render(Drawable window, Widget widget, Rectangle background_area, Rectangle cell_area, Rectangle expose_area, CellRendererState flags)
        {
            CellRenderHelper.Render(this.item, window, widget, background_area, cell_area, expose_area, flags);
            base.Render(window, widget, background_area, cell_area, expose_area, flags);
        }

        public void Clear()
        {
            this.item = null;
        }
    }
}
