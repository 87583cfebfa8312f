using Gdk;
using System.Drawing;
using DorreNix.Model.ViewModel;
namespace Modules.Animation.Panel
{
	/// <summary>
	/// A struct, so copies are independent: setting a field on a copy leaves the original
	/// unchanged.
	/// </summary>
	public struct RenderFrameData
	{
		/// <summary>
		/// 当前关键帧
		/// </summary>
		/// <value>The frame.</value>
		public Frame Frame{ get; set; }

		/// <summary>
		/// 后一个关键帧
		/// </summary>
		/// <value>The next frame.</value>
		public Frame NextFrame { get; set; }

		/// <summary>
		/// 后一个关键帧的坐标
		/// </summary>
		/// <value>The next pos.</value>
		public Gdk.Point NextPos { get; set; }

		/// <summary>
		/// 显示颜色
		/// </summary>
		/// <value>The color.</value>
		public System.Drawing.Color Color { get; set; }
	}
}
