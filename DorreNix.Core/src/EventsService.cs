/*
 * One EventAggregator instance, shared program-wide through Services.EventsService.
 */
using DorreNix.Lib.Prism;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static readonly IEventAggregator EventsService = new EventAggregator ();
	}
}
