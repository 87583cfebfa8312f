/*
 * Edits one float property of one or more selected objects through a NumberEditWidget that uses
 * only its X entry. ResolveEditor labels the widget, fills it through SetControl and only then
 * subscribes widget_PointX. An edit writes the entered value to every instance in the property
 * item's InstanceList under GetLock(true). A PropertyChanged for the stored property name calls
 * SetControl again to refresh the entry. FovEditor and framerateEditor bind fixed property names
 * and, for several instances, test them with IsWhipNode before choosing SetWhipX or SetX.
 */
using System;
using Gtk;
using DorreNix.Model;
using DorreNix.ToolKit;
using System.ComponentModel;
using DorreNix.Model.ViewModel;

namespace DorreNix.Model
{
	class OneNumberEditor: BaseEditor,ITypeEditor
	{
		protected NumberEditWidget widget;
		string label;
		string property;
		/// <summary>
		/// Both constructors store the property name that OnPropertyChanged filters on; only this
		/// one hides the head of EntryX.
		/// </summary>
		public OneNumberEditor(string property,string label,PropertyItem propertyItem): base(propertyItem)
		{
			this.label = label;
			this.property = property;
			widget = new NumberEditWidget(false,false);
			widget.EntryX.SetHeadVisible(false);
		}
		public OneNumberEditor(string property,string label): base(null)
		{
			this.property = property;
			this.label = label;
			widget = new NumberEditWidget(false,false);
		}
		public Widget ResolveEditor(PropertyItem propertyItem = null)
		{
			widget.SetLabel(label,"Y轴","Z轴");
			widget.SetEntryPRoperty(false,2,1f);
			SetControl();
			widget.NumberX += widget_PointX;
			// The widget is made insensitive when IsReadOnly is true.
			if(_propertyItem.IsReadOnly){
				widget.Sensitive=false;
			}
			return widget;
		}
        /// <summary>
        /// The (float) unboxing needs the property to hold exactly a float, so a boxed double or
        /// int throws InvalidCastException. The value is read only from Instance, so with several
        /// instances the entry shows that one instance's number.
        /// </summary>
        protected override void SetControl()
		{
			float widgetValue = (float)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				widget.SetX(widgetValue);
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue;
				});
			}
		}

		/// <summary>
		/// The same e.Value goes to all instances, so a multi-selection ends with one shared value.
		/// </summary>
		void widget_PointX(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					_propertyItem.PropertyData.SetValue(item,e.Value, null);
				}
			}
		}
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == property) {
				SetControl();
			}
		}
	}


	class FovEditor : OneNumberEditor
	{
		public FovEditor(PropertyItem propertyItem): base("Fov","",propertyItem)
		{
			// The 1 to 179 range is set only when a PropertyItem is passed; the parameterless
			// constructor leaves the widget's own range.
			widget.SetMaxMin (179,1);
		}
		public FovEditor(): base("Fov","")
		{
		}

        protected override void SetControl()
		{
			float widgetValue = (float)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				Func<UserCameraObject,UserCameraObject,bool> func = (a,b)=>{return a.Fov == b.Fov;};
				if(IsWhipNode(func)){
					widget.SetWhipX(true);
				}else{
					widget.SetX(widgetValue);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue;
				});
			}
		}
	}

	class framerateEditor: OneNumberEditor
	{
		public framerateEditor(PropertyItem propertyItem): base("framerate",Modules.Communal.MultiLanguage.LanguageInfo.Display_FramesPerSecond, propertyItem)
		{
		}
		public framerateEditor(): base("framerate",Modules.Communal.MultiLanguage.LanguageInfo.Display_FramesPerSecond)
		{
		}

        protected override void SetControl()
		{
			float widgetValue = (float)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				Func<Slice3DObject,Slice3DObject,bool> func = (a,b)=>{return a.framerate == b.framerate;};
				if(IsWhipNode(func)){
					widget.SetWhipX(true);
				}else{
					widget.SetX(widgetValue);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue;
				});
			}
		}
	}
}
