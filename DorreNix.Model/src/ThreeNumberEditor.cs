/*
 * Edits a Point3F property of one or more objects through a NumberEditWidget with X, Y and Z
 * entries. ResolveEditor sets the three labels, fills the entries with SetControl and then
 * subscribes one handler per axis. Each handler changes only its own axis on every instance in
 * InstanceList and leaves the other two as they were on that instance. A PropertyChanged whose
 * name equals the stored property name refreshes the entries. compareNumber gives subclasses a
 * per-axis IsWhipNode check over Node3DObject comparers.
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
	class ThreeNumberEditor: BaseEditor,ITypeEditor
	{
		protected NumberEditWidget widget;
		string labelX;
		string labelY;
		string labelZ;
		string property;
		public ThreeNumberEditor(string property,string labelX,string labelY,string labelZ,PropertyItem propertyItem): base(propertyItem)
		{
			this.labelX = labelX;
			this.labelY = labelY;
			this.labelZ = labelZ;
			this.property = property;
			widget = new NumberEditWidget(true,true);
		}
		public ThreeNumberEditor(string property,string labelX,string labelY,string labelZ): base(null)
		{
			this.property = property;
			this.labelX = labelX;
			this.labelY = labelY;
			this.labelZ = labelZ;
			widget = new NumberEditWidget(true,true);
		}
		public Widget ResolveEditor(PropertyItem propertyItem = null)
		{
			widget.SetLabel(labelX,labelY,labelZ);
			widget.SetEntryPRoperty(false,3,1f);
			SetControl();
			widget.NumberX += widget_PointX;
			widget.NumberY += widget_PointY;
			widget.NumberZ += widget_PointZ;
			if(_propertyItem.IsReadOnly){
				widget.Sensitive=false;
			}
			return widget;
		}
        /// <summary>
        /// The cast needs a boxed Point3F. With several instances every axis shows Instance's value
        /// through SetX, SetY and SetZ, and the other instances are not compared.
        /// </summary>
        protected override void SetControl()
		{
			Point3F widgetValue = (Point3F)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
			if(_propertyItem.InstanceCount>1){
				widget.SetX(widgetValue.X);
				widget.SetY(widgetValue.Y);
				widget.SetZ(widgetValue.Z);
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
					widget.EntryZ.Value = widgetValue.Z;
				});
			}
		}



		/// <summary>
		/// Each instance's own point is read before X is set, so instances with different Y and Z
		/// keep them. Example: (1,2,3) and (4,5,6) with X entered as 9 become (9,2,3) and (9,5,6).
		/// </summary>
		protected virtual void widget_PointX(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.X = e.Value;
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}

		protected virtual void widget_PointY(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.Y = e.Value;
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}
		protected virtual void widget_PointZ(object sender, EntryIntEventArgs e)
		{
			using (GetLock (true)) {
				foreach (var item in _propertyItem.InstanceList) {
					var nodeValue = (Point3F)_propertyItem.PropertyData.GetValue(item, null);
					nodeValue.Z = e.Value;
					_propertyItem.PropertyData.SetValue(item,nodeValue, null);
				}
			}
		}


		/// <summary>
		/// Each axis is checked on its own. An axis for which IsWhipNode returns true gets its
		/// SetWhip call, and the others show Instance's value. The comparers are used only when
		/// more than one instance is selected.
		/// </summary>
		protected void compareNumber(Func<Node3DObject,Node3DObject,bool> funcX,Func<Node3DObject,Node3DObject,bool> funcY,Func<Node3DObject,Node3DObject,bool> funcZ)
		{
			Point3F widgetValue = (Point3F)_propertyItem.PropertyData.GetValue(_propertyItem.Instance, null); 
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
				if(IsWhipNode(funcZ)){
					widget.SetWhipZ(true);
				}else{
					widget.SetZ(widgetValue.Z);
				}
			}else{
				widget.SetValue(()=>{
					widget.EntryX.Value = widgetValue.X;
					widget.EntryY.Value = widgetValue.Y;
					widget.EntryZ.Value = widgetValue.Z;
				});
			}
		}
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == property) {
				SetControl();
			}
		}
	}
}
