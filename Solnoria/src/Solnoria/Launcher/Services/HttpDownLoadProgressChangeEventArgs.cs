/*
 * Carries download progress to event handlers as a fraction, a file size that defaults to 0, and a
 * speed; all values are set only at construction.
 */
using System;

namespace Solnoria.Launcher.Services
{
	public class HttpDownLoadProgressChangeEventArgs: EventArgs
	{
		public HttpDownLoadProgressChangeEventArgs (float fraction, float filesize  = 0, string downladSpeed = "0KB/S")
		{
			Fraction = fraction;
			FileSize = filesize;
			DownloadSpeed = downladSpeed;
		}

		public float Fraction { get; private set; }

		public float FileSize { get; private set; }

		/// <summary>
		/// The speed arrives as preformatted text rather than a number.
		/// </summary>
		public string DownloadSpeed { get; private set; }
	}
}
