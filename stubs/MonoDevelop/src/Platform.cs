// Stand-in for MonoDevelop.Core.Platform (MonoDevelop IDE platform): reports the real operating system.
using System;
using System.IO;

namespace MonoDevelop.Core
{
	public static class Platform
	{
		public static bool IsWindows {
			get { return Path.DirectorySeparatorChar == '\\'; }
		}

		public static bool IsMac {
			get { return Environment.OSVersion.Platform == PlatformID.Unix && Directory.Exists ("/System/Library/CoreServices"); }
		}
	}
}
