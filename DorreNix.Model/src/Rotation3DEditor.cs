/*
 * Edits a three-axis rotation through ThreeNumberEditor under the "Rotation3D" name, with
 * localized X, Y and Z labels. Unlike the position editor, it adds no axis handlers or clamping,
 * so entry handling stays with the base class.
 */
using Gtk;
using System;
using DorreNix.Model.ViewModel;
using DorreNix.ToolKit;
using Modules.Communal.MultiLanguage;

namespace DorreNix.Model
{
    class Rotation3DEditor : ThreeNumberEditor
    {		
        public Rotation3DEditor(PropertyItem propertyItem)
            : base("Rotation3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, propertyItem)
        {
        }
        public Rotation3DEditor()
            : base("Rotation3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, null)
        {
        }
        /// <summary>
        /// Passes compareNumber an exact-equality comparer on each Rotation3D component, in X, Y, Z
        /// order.
        /// </summary>
        protected override void SetControl()
        {
            Func<Node3DObject, Node3DObject, bool> isRotationXEqual = (a, b) => a.Rotation3D.X == b.Rotation3D.X;
            Func<Node3DObject, Node3DObject, bool> isRotationYEqual = (a, b) => a.Rotation3D.Y == b.Rotation3D.Y;
            Func<Node3DObject, Node3DObject, bool> isRotationZEqual = (a, b) => a.Rotation3D.Z== b.Rotation3D.Z;
            compareNumber(isRotationXEqual, isRotationYEqual, isRotationZEqual);
        }
    }
}
