/*
 * Hosts an AnimationUC control as pad content by passing it to DefaultPadContent.
 */
using DorreNix.Core;

namespace Modules.Animation
{
	public class AnimationPad : DefaultPadContent
	{
		public AnimationPad(): base(new AnimationUC())
		{
		}
	}
}
