using System;
using MonoDevelop.Core;

namespace DorreNix.Basic
{
	public static partial class Option
	{
		/// <summary>
		/// Windows XP (Windows 5.x).
		/// </summary>
		public static bool IsXP {
			get { return Platform.IsWindows && Environment.OSVersion.Version.Major == 5; }
		}
	}
}
