/*
 * Edits a PointF property of one or more objects through a NumberEditWidget with X and Y entries,
 * and adds subclasses bound to fixed property names. ResolveEditor labels the entries, fills them
 * with SetControl and then subscribes widget_PointX and widget_PointY. These handlers write the
 * entered axis to every instance in InstanceList under GetLock(true). For several instances,
 * subclasses test each axis with IsWhipNode: SliceSize, AnimationSpeed and TextureAnimation go
 * through compareNumber, while ClipPlane and ViewSize inline the same steps. ClipPlaneEditor also
 * overrides both handlers to keep near at least 1 and far above near.
 */
using System;
using Gtk;
using DorreNix.Model;
using DorreNix.ToolKit;
using System.ComponentModel;
using DorreNix.Model.ViewModel;
using DorreNix.Basic;

namespace DorreNix.Model
{
	class TwoNumberEditor: BaseEditor,ITypeEditor
	{
		protected NumberEditWidget widget;
		string labelX;
		string labelY;
		string property;
		/// <summary>
		/// This constructor passes an extra -1 to NumberEditWidget, while the parameterless-item
		/// constructor below uses the two-argument form.
		/// </summary>
		public TwoNumberEditor(string property,string labelX,string labelY,PropertyItem propertyItem): base(propertyItem)
		{
			this.labelX = labelX;
			this.labelY = labelY;
			this.property = property;
			widget = new NumberEditWidget(true,false,-1);
		}
		public TwoNumberEditor(string property,string labelX,string labelY): base(null)
		{
			this.property = property;
			this.labelX = labelX;
			this.labelY = labelY;
			widget = new NumberEditWidget(true,false);
		}
		public Widget ResolveEditor(PropertyItem propertyItem = null)
		{
			widget.SetLabel(labelX,labelY,"Z轴");
			widget.SetEntryPRoperty(false,2,1f);
			SetControl();
			widget.NumberX += widget_PointX;
			widget.NumberY += widget_PointY;
			if(_propertyItem.IsReadOnly){
				widget.Sensitive=false;
			}
			return widget;
		}
        /// <summary>
        /// The property must box exactly a PointF. The multi-instance branch shows Instance's X and
        /// Y without comparing the other instances.
        /// </summary>
        protected override void SetControl()
		{
			PointF widgetValue = (PointF)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				widget.SetX(widgetValue.X);
				widget.SetY(widgetValue.Y);
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
				});
			}
		}



		/// <summary>
		/// Only X changes on each instance, and each keeps its own Y. Example: (1,7) and (2,8) with
		/// X entered as 5 become (5,7) and (5,8).
		/// </summary>
		protected virtual void widget_PointX(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (PointF)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.X = e.Value;
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}

		protected virtual void widget_PointY(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (PointF)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.Y = e.Value;
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}
		/// <summary>
		/// T is the object type the comparers read, such as Slice3DObject in the subclasses below,
		/// and it is passed on to IsWhipNode. In the single-instance case the comparers are ignored
		/// and both entries are set inside one SetValue call.
		/// </summary>
		protected void compareNumber<T>(Func<T,T,bool> funcX,Func<T,T,bool> funcY)
		{
			PointF widgetValue = (PointF)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				if(IsWhipNode(funcX)){
					widget.SetWhipX(true);
				}else{
					widget.SetX(widgetValue.X);
				}
				if(IsWhipNode(funcY)){
					widget.SetWhipY(true);
				}else{
					widget.SetY(widgetValue.Y);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
				});
			}
		}
        /// <summary>
        /// The == check is an ordinal, case-sensitive string match, so the name given to the
        /// constructor must equal the property's name exactly or the entries never refresh.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == property) {
				SetControl();
			}
		}
	}



	class ClipPlaneEditor : TwoNumberEditor
	{
		/// <summary>
		/// The SetMaxMin(9999999,0) range is applied only in this constructor. The handlers below
		/// still raise near to 1.
		/// </summary>
		public ClipPlaneEditor(PropertyItem propertyItem): base("ClipPlane",String.Format(" {0} ",Modules.Communal.MultiLanguage.LanguageInfo.Display_NearPlane),String.Format(" {0} ",Modules.Communal.MultiLanguage.LanguageInfo.Display_FarPlane),propertyItem)
		{
			widget.SetMaxMin (9999999,0);
		}
		public ClipPlaneEditor(): base("ClipPlane",String.Format(" {0} ",Modules.Communal.MultiLanguage.LanguageInfo.Display_NearPlane),String.Format(" {0} ",Modules.Communal.MultiLanguage.LanguageInfo.Display_FarPlane))
		{
		}
		/// <summary>
		/// Near is clamped to 1 before far is pushed to near + 1. Example: entering near 0 with far
		/// 0 gives near 1, then far 2, so the stored pair is (1, 2).
		/// </summary>
		protected override void widget_PointX(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (PointF)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.X = e.Value;
					if(nodeValue.X < 1){
						nodeValue.X = 1;
						// The entry is reset here because the stored value now differs from what
						// was typed.
						widget.SetX(nodeValue.X);
					}
					// The test uses this instance's stored Y, so it runs separately for each
					// instance, and raising far also updates the Y entry.
					if(nodeValue.Y<=nodeValue.X){
						nodeValue.Y =nodeValue.X+1;
						widget.SetY(nodeValue.Y);
					}
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}
		/// <summary>
		/// Far is never kept at or below that instance's near; it becomes near + 1. Example:
		/// instances with near 5 and 10 and far entered as 8: the first keeps 8, the second gets
		/// 11, and only the second calls SetY, so the entry shows 11.
		/// </summary>
		protected override void widget_PointY(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (PointF)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.Y = e.Value;
					if(nodeValue.Y<=nodeValue.X){
						nodeValue.Y =nodeValue.X+1;
						widget.SetY(nodeValue.Y);
					}
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}



        /// <summary>
        /// Near and far are compared separately across UserCameraObject instances, using the same
        /// steps as compareNumber written out with these comparers.
        /// </summary>
        protected override void SetControl()
		{
			PointF widgetValue = (PointF)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				Func<UserCameraObject,UserCameraObject,bool> funcX = (a,b)=>{return a.ClipPlane.X == b.ClipPlane.X;};
				Func<UserCameraObject,UserCameraObject,bool> funcY = (a,b)=>{return a.ClipPlane.Y == b.ClipPlane.Y;};
				if(IsWhipNode(funcX)){
					widget.SetWhipX(true);
				}else{
					widget.SetX(widgetValue.X);
				}
				if(IsWhipNode(funcY)){
					widget.SetWhipY(true);
				}else{
					widget.SetY(widgetValue.Y);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
				});
			}
		}
	}

	class ViewSizeEditor : TwoNumberEditor
	{
		public ViewSizeEditor(PropertyItem propertyItem): base("ViewSize",Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceWidth,Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceHeight,propertyItem)
		{
		}
		public ViewSizeEditor(): base("ViewSize",Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceWidth,Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceHeight)
		{
		}

        protected override void SetControl()
		{
			PointF widgetValue = (PointF)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				// Each axis of the view size is compared on its own and marked when values
				// differ.
				Func<UserCameraObject,UserCameraObject,bool> funcX = (a,b)=>{return a.ViewSize.X == b.ViewSize.X;};
				Func<UserCameraObject,UserCameraObject,bool> funcY = (a,b)=>{return a.ViewSize.Y == b.ViewSize.Y;};
				if(IsWhipNode(funcX)){
					widget.SetWhipX(true);
				}else{
					widget.SetX(widgetValue.X);
				}
				if(IsWhipNode(funcY)){
					widget.SetWhipY(true);
				}else{
					widget.SetY(widgetValue.Y);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
				});
			}
		}
	}

	class SliceSizeEditor : TwoNumberEditor
	{
		public SliceSizeEditor(PropertyItem propertyItem): base("SliceSize",Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceWidth,Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceHeight,propertyItem)
		{
		}
		public SliceSizeEditor(): base("SliceSize",Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceWidth,Modules.Communal.MultiLanguage.LanguageInfo.Display_ResourceHeight)
		{
		}

        /// <summary>
        /// The comparers are built on every call, but compareNumber only uses them when more than
        /// one instance is selected.
        /// </summary>
        protected override void SetControl()
		{
			// Width (X) and height (Y) are compared on their own.
			Func<Slice3DObject,Slice3DObject,bool> funcX = (a,b)=>{return a.SliceSize.X == b.SliceSize.X;};
			Func<Slice3DObject,Slice3DObject,bool> funcY = (a,b)=>{return a.SliceSize.Y == b.SliceSize.Y;};
			compareNumber(funcX,funcY);
		}




	}

	class AnimationSpeedEditor : TwoNumberEditor
	{
		public AnimationSpeedEditor(PropertyItem propertyItem): base("AnimationSpeed",Modules.Communal.MultiLanguage.LanguageInfo.Display_USpeed,Modules.Communal.MultiLanguage.LanguageInfo.Display_VSpeed,propertyItem)
		{
		}
		public AnimationSpeedEditor(): base("AnimationSpeed",Modules.Communal.MultiLanguage.LanguageInfo.Display_USpeed,Modules.Communal.MultiLanguage.LanguageInfo.Display_VSpeed)
		{
		}

        /// <summary>
        /// Both speed axes go through compareNumber with one Slice3DObject comparer per axis.
        /// </summary>
        protected override void SetControl()
		{
			Func<Slice3DObject,Slice3DObject,bool> funcX = (a,b)=>{return a.AnimationSpeed.X == b.AnimationSpeed.X;};
			Func<Slice3DObject,Slice3DObject,bool> funcY = (a,b)=>{return a.AnimationSpeed.Y == b.AnimationSpeed.Y;};
			compareNumber(funcX,funcY);
		}




	}

	class TextureAnimationEditor : TwoNumberEditor
	{
		public TextureAnimationEditor(PropertyItem propertyItem): base("TextureAnimation",Modules.Communal.MultiLanguage.LanguageInfo.Display_RowNumber,Modules.Communal.MultiLanguage.LanguageInfo.Display_ColumnNumber,propertyItem)
		{
		}
		public TextureAnimationEditor(): base("TextureAnimation",Modules.Communal.MultiLanguage.LanguageInfo.Display_RowNumber,Modules.Communal.MultiLanguage.LanguageInfo.Display_ColumnNumber)
		{
		}

        /// <summary>
        /// The row count is edited as X and the column count as Y, matching the labels passed to
        /// the base constructor. Both are compared through compareNumber.
        /// </summary>
        protected override void SetControl()
		{
			Func<Slice3DObject,Slice3DObject,bool> funcX = (a,b)=>{return a.TextureAnimation.X == b.TextureAnimation.X;};
			Func<Slice3DObject,Slice3DObject,bool> funcY = (a,b)=>{return a.TextureAnimation.Y == b.TextureAnimation.Y;};
			compareNumber(funcX,funcY);
		}
	}
    
}
