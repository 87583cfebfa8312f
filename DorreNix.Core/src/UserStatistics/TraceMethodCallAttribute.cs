using System;

namespace DorreNix.UserStatistics
{
	/// <summary>
	/// Marks a method as a use of a feature for the usage statistics: its module, feature and detail.
	/// </summary>
	[AttributeUsage (AttributeTargets.Method)]
	public class TraceMethodCallAttribute : Attribute
	{
		public TraceMethodCallAttribute (string module, string feature, string detail)
		{
			Module = module;
			Feature = feature;
			Detail = detail;
		}

		public string Module { get; private set; }
		public string Feature { get; private set; }
		public string Detail { get; private set; }
	}
}
