using System.Diagnostics;
using MonoDevelop.Core;

namespace DorreNix.Basic
{
	/// <summary>
	/// Opens an address in the browser, or a file with its program, as the system would. Mono's
	/// shell execute fails off Windows and Mac, so there xdg-open is started with it directly.
	/// </summary>
	public static class SystemOpener
	{
		public static Process Open (string target)
		{
			if (Platform.IsWindows || Platform.IsMac)
				return Process.Start (target);
			return Process.Start (new ProcessStartInfo ("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
		}
	}
}
