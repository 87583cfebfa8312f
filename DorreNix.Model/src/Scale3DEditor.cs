/*
 * Edits a three-axis scale through ThreeNumberEditor under the "Scale3D" name. It has no axis
 * handlers or clamping of its own.
 */
using DorreNix.Model.ViewModel;
using System;
using DorreNix.ToolKit;
using Modules.Communal.MultiLanguage;
namespace DorreNix.Model
{
    class Scale3DEditor : ThreeNumberEditor
    {		
        public Scale3DEditor(PropertyItem propertyItem)
            : base("Scale3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, propertyItem)
        { 

        }
        public Scale3DEditor()
            : base("Scale3D", LanguageInfo.Axis3D_X, LanguageInfo.Axis3D_Y, LanguageInfo.Axis3D_Z, null)
        { 

        }
        /// <summary>
        /// Passes compareNumber one exact-equality comparer per Scale3D component, X then Y then Z,
        /// in the same pattern as the position and rotation editors.
        /// </summary>
        protected override void SetControl()
        {
            Func<Node3DObject, Node3DObject, bool> isScale3DXEqual = (a, b) => a.Scale3D.X == b.Scale3D.X;
            Func<Node3DObject, Node3DObject, bool> isScale3DYEqual = (a, b) => a.Scale3D.Y == b.Scale3D.Y;
            Func<Node3DObject, Node3DObject, bool> isScale3DZEqual = (a, b) => a.Scale3D.Z == b.Scale3D.Z;
            compareNumber(isScale3DXEqual, isScale3DYEqual, isScale3DZEqual);
        }
    }
}
