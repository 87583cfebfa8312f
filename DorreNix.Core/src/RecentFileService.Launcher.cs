using System;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class RecentFileService
		{
			/// <summary>
			/// Raised after each SaveRecord: the recent projects or the choices may have changed.
			/// </summary>
			public static event EventHandler Changed;
		}
	}
}
