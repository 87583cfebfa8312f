using System;

namespace DorreNix.Core
{
	/// <summary>
	/// The services of the running program. It is both a class (Services.X) and, through
	/// "using static", the place its nested services are found.
	/// </summary>
	public static partial class Services
	{
		/// <summary>
		/// Raised when Initialize has set the services up.
		/// </summary>
		public static event Action<EventArgs> IntinalizeCompleted;

		public static bool IsInitialized { get; private set; }

		public static void Initialize ()
		{
			if (IsInitialized)
				return;
			IsInitialized = true;
			var completed = IntinalizeCompleted;
			if (completed != null)
				completed (EventArgs.Empty);
		}

		/// <summary>
		/// The services without a window, as the command-line tool uses them.
		/// </summary>
		public static void TestIntinalize ()
		{
			Initialize ();
		}
	}
}
