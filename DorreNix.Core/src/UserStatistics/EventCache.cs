// Usage statistics: a stand-in that records the features used to a local file in the user's config folder and sends nothing.
using System;
using System.IO;

namespace DorreNix.UserStatistics
{
	public enum ViewRegions
	{
		splashWindow,
		Launcher
	}

	/// <summary>
	/// One use of a feature: the region it was used in, the module, the feature and its detail.
	/// </summary>
	public class FeatureInfo
	{
		public FeatureInfo (string module, string feature, bool isClick = false)
			: this (null, module, feature, null, isClick)
		{
		}

		public FeatureInfo (ViewRegions? region, string module, string feature, string detail, bool isClick)
		{
			Region = region;
			Module = module;
			Feature = feature;
			Detail = detail;
			IsClick = isClick;
		}

		public ViewRegions? Region { get; private set; }
		public string Module { get; private set; }
		public string Feature { get; private set; }
		public string Detail { get; private set; }
		public bool IsClick { get; private set; }

		public override string ToString ()
		{
			return string.Join ("/", Region, Module, Feature, Detail) + (IsClick ? " click" : "");
		}
	}

	public class EventCache
	{
		public static readonly EventCache Instance = new EventCache ();

		/// <summary>
		/// Appends the use to the local record file.
		/// </summary>
		public void AddFunctionCall (FeatureInfo info)
		{
			try {
				File.AppendAllText (UserStatisitcsCS.RecordFile, string.Format ("{0:o}\tFeature\t{1}{2}", DateTime.Now, info, Environment.NewLine));
			} catch (IOException) {
			}
		}
	}

	public static partial class UserStatisticsFactory
	{
		/// <summary>
		/// Ends the trackers of this run; nothing is left to send.
		/// </summary>
		public static void ExitAll ()
		{
			ListTracker.Clear ();
		}
	}
}
