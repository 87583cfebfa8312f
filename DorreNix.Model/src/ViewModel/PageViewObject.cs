namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// A container that shows its children one page at a time (Type "UIPageView").
	/// </summary>
	public partial class PageViewObject : NodeObject
	{
	}

	/// <summary>
	/// A container that lays its children out in a scrolling list (Type "UIListview").
	/// </summary>
	public partial class ListViewObject : NodeObject
	{
	}
}
