namespace DorreNix.ToolKit
{
	/// <summary>
	/// An editor of one property of the selected objects. The property grid finds it through the
	/// property's System.ComponentModel.EditorAttribute and creates it with its (PropertyItem)
	/// constructor.
	/// </summary>
	public interface ITypeEditor
	{
		Gtk.Widget ResolveEditor (PropertyItem propertyItem = null);
	}
}
