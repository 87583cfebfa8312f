// Usage statistics: a stand-in that records events to a local file in the user's config folder and sends nothing.
using System;
using System.Collections.Generic;
using System.IO;
using DorreNix.Basic;

namespace DorreNix.UserStatistics
{
	public static partial class UserStatisticsFactory
	{
		public static List<UserStatisitcsCS> ListTracker { get; private set; }

		static UserStatisticsFactory ()
		{
			ListTracker = new List<UserStatisitcsCS> ();
		}

		/// <summary>
		/// Only the first call adds a tracker, so later calls keep the first user id until
		/// UserStatisticsFactory.ExitAll clears the list.
		/// </summary>
		public static void Start (string userId)
		{
			if (ListTracker.Count == 0)
				ListTracker.Add (new UserStatisitcsCS (userId));
		}
	}

	public class UserStatisitcsCS
	{
		readonly string userId;

		public UserStatisitcsCS (string userId)
		{
			this.userId = userId;
		}

		/// <summary>
		/// EventCache.AddFunctionCall appends to this same file, so feature uses and recorded
		/// values share one log.
		/// </summary>
		public static string RecordFile {
			get { return Path.Combine (Option.UserCustomerConfigFolder, "UserStatistics.log"); }
		}

		public void SendUninstallReasons (string reasons)
		{
			Record ("UninstallReasons", reasons);
		}

		public void Record (string name, string value)
		{
			// Appends one tab-separated line: round-trip ("o") local time, user id, name and
			// value. An IOException here reaches the caller, unlike in EventCache.AddFunctionCall.
			File.AppendAllText (RecordFile, string.Format ("{0:o}\t{1}\t{2}\t{3}{4}", DateTime.Now, userId, name, value, Environment.NewLine));
		}
	}
}
