/*
 * Edits a three-axis position on the selected objects through the three-field editor from
 * ThreeNumberEditor. Each axis handler takes the editor lock and writes the entered number into
 * that axis of every instance's position. It clamps the number to plus or minus 20000, shows the
 * clamped number in the widget, then stores the point. SetControl gives the base class one
 * position comparer per axis.
 */
using Gtk;
using System;
using DorreNix.ToolKit;
using DorreNix.Model.ViewModel;
using Modules.Communal.MultiLanguage;

namespace DorreNix.Model
{
    class Position3DEditor : ThreeNumberEditor
    {		
        /// <summary>
        /// These bound every axis in the handlers below. An entry of 25000 is stored and shown as
        /// 20000, and -30000 becomes -20000.
        /// </summary>
        const float MAXVALUE = 20000f;
        const float MINVALUE = -20000f;
        /// <summary>
        /// Binds the editor to the given property item under the "Position3D" name, with localized
        /// X, Y and Z labels.
        /// </summary>
        public Position3DEditor(PropertyItem propertyItem)
            : base("Position3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, propertyItem)
        { 

        }
        /// <summary>
        /// Passes null in place of a property item. The axis handlers read _propertyItem, so it
        /// must be set before they run.
        /// </summary>
        public Position3DEditor()
            : base("Position3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, null)
        { 

        }

        /// <summary>
        /// Applies the X entry to every instance in the property item. With several objects
        /// selected, all of them get the same X and keep their own Y and Z.
        /// </summary>
        protected override void widget_PointX(object sender, Gtk.EntryIntEventArgs e)
        {
            using (GetLock(true))
            {  
                foreach (object target in _propertyItem.InstanceList)
                {
                    // Reads the current point so that only X changes, and SetValue below writes
                    // the whole point back.
                    Point3F nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(target, null);
                    
                    nodeValue.X = e.Value;
                    if (nodeValue.X > MAXVALUE)
                    {
                        nodeValue.X  = MAXVALUE;
                    }
                    else if (nodeValue.X < MINVALUE)
                    {
                        nodeValue.X = MINVALUE;
                    }
                    // Shows the clamped value, so an out-of-range entry is replaced in the field
                    // by the bound.
                    widget.SetX(nodeValue.X);
                    _propertyItem.PropertyData.SetValue(target, nodeValue, null);
                }
            }
        }

        /// <summary>
        /// Same steps as the X handler, applied to Y.
        /// </summary>
        protected override void widget_PointY(object sender, Gtk.EntryIntEventArgs e)
        {
            using (GetLock(true))
            {  
                foreach (object target in _propertyItem.InstanceList)
                {
                    Point3F nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(target, null);
                    
                    nodeValue.Y = e.Value;
                    if (nodeValue.Y > MAXVALUE)
                    {
                        nodeValue.Y  = MAXVALUE;
                    }
                    else if (nodeValue.Y < MINVALUE)
                    {
                        nodeValue.Y = MINVALUE;
                    }
                    widget.SetY(nodeValue.Y);
                    _propertyItem.PropertyData.SetValue(target, nodeValue, null);
                }
            }
        }

        /// <summary>
        /// Same steps as the X handler, applied to Z.
        /// </summary>
        protected override void widget_PointZ(object sender, Gtk.EntryIntEventArgs e)
        {
            using (GetLock(true))
            {  
                foreach (object target in _propertyItem.InstanceList)
                {
                    Point3F nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(target, null);
                    
                    nodeValue.Z = e.Value;
                    if (nodeValue.Z > MAXVALUE)
                    {
                        nodeValue.Z  = MAXVALUE;
                    }
                    else if (nodeValue.Z < MINVALUE)
                    {
                        nodeValue.Z = MINVALUE;
                    }
                    widget.SetZ(nodeValue.Z );
                    _propertyItem.PropertyData.SetValue(target, nodeValue, null);
                }
            }
        }

        /// <summary>
        /// Builds one exact-equality comparer per axis on Position3D and passes them to
        /// compareNumber in X, Y, Z order.
        /// </summary>
        protected override void SetControl()
        {
            Func<Node3DObject, Node3DObject, bool> isPositionXEqual = (a, b) => a.Position3D.X == b.Position3D.X;
            Func<Node3DObject, Node3DObject, bool> isPositionYEqual = (a, b) => a.Position3D.Y == b.Position3D.Y;
            Func<Node3DObject, Node3DObject, bool> isPositionZEqual = (a, b) => a.Position3D.Z == b.Position3D.Z;
            compareNumber(isPositionXEqual, isPositionYEqual, isPositionZEqual);
        }
    }
}
