using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Solnoria.Launcher.Services
{
	/// <summary>
	/// Downloads one URL to a file on a worker thread. It resumes: a file already partly there is
	/// continued with a range request, so StopDownload and a later StartDownload go on where it
	/// stopped. A failed request is tried again TryAgainNumber times. Progress (0..100, the size in
	/// MB and the speed) and the end are raised on the Gtk thread; a stop raises no end. A later
	/// download of the same file stops an earlier one, and only one writes the file at a time.
	/// </summary>
	public class HttpDownload
	{
		static readonly System.Collections.Generic.Dictionary<string, HttpDownload> active = new System.Collections.Generic.Dictionary<string, HttpDownload> ();
		readonly string url;
		readonly string path;
		volatile bool stopped;

		public HttpDownload (string url, string path)
		{
			this.url = url;
			this.path = path;
			TimeOut = 100000;
		}

		/// <summary>
		/// Milliseconds that one request may wait for the server.
		/// </summary>
		public int TimeOut { get; set; }

		public int TryAgainNumber { get; set; }

		public event EventHandler<HttpDownLoadProgressChangeEventArgs> HttpDownLoadProgressChanged;

		public event EventHandler<HttpDownLoadEndInfoEventArgs> HttpDownLoadEndInfoEvent;

		public void StartDownload ()
		{
			lock (active) {
				HttpDownload earlier;
				if (active.TryGetValue (path, out earlier))
					earlier.stopped = true;
				active [path] = this;
			}
			stopped = false;
			new Thread (Run) { IsBackground = true }.Start ();
		}

		public void StopDownload ()
		{
			stopped = true;
		}

		void Run ()
		{
			string error = null;
			for (int attempt = 0; attempt <= TryAgainNumber; attempt++) {
				try {
					bool complete;
					lock (string.Intern (path))
						complete = Download ();
					if (complete)
						Raise (new HttpDownLoadEndInfoEventArgs (true, null, path));
					return;
				} catch (Exception ex) when (ex is WebException || ex is IOException || ex is UriFormatException || ex is NotSupportedException || ex is ArgumentNullException) {
					error = ex.Message;
				}
			}
			Raise (new HttpDownLoadEndInfoEventArgs (false, error, path));
		}

		/// <summary>
		/// True when the file is complete, false when stopped.
		/// </summary>
		bool Download ()
		{
			string dir = Path.GetDirectoryName (path);
			if (!string.IsNullOrEmpty (dir))
				Directory.CreateDirectory (dir);
			long done = File.Exists (path) ? new FileInfo (path).Length : 0;
			var request = (HttpWebRequest)WebRequest.Create (url);
			request.Timeout = TimeOut;
			request.ReadWriteTimeout = TimeOut;
			if (done > 0)
				request.AddRange (done);
			using (var response = (HttpWebResponse)request.GetResponse ()) {
				if (response.StatusCode != HttpStatusCode.PartialContent)
					done = 0;
				long total = done + response.ContentLength;
				using (Stream input = response.GetResponseStream ())
				using (var output = new FileStream (path, done > 0 ? FileMode.Append : FileMode.Create)) {
					var buffer = new byte [64 * 1024];
					DateTime start = DateTime.Now;
					long received = 0;
					int read;
					while ((read = input.Read (buffer, 0, buffer.Length)) > 0) {
						output.Write (buffer, 0, read);
						done += read;
						received += read;
						double seconds = Math.Max ((DateTime.Now - start).TotalSeconds, 0.001);
						float fraction = total > 0 ? done * 100f / total : 0;
						Raise (new HttpDownLoadProgressChangeEventArgs (fraction, total / 1024f / 1024f, string.Format ("{0:0}KB/S", received / 1024 / seconds)));
						if (stopped)
							return false;
					}
				}
				if (response.ContentLength >= 0 && done < total)
					throw new IOException ("The server closed the connection before the end of the file.");
			}
			return true;
		}

		void Raise (HttpDownLoadProgressChangeEventArgs e)
		{
			Gtk.Application.Invoke (delegate {
				var handler = HttpDownLoadProgressChanged;
				if (handler != null)
					handler (this, e);
			});
		}

		void Raise (HttpDownLoadEndInfoEventArgs e)
		{
			Gtk.Application.Invoke (delegate {
				lock (active) {
					HttpDownload current;
					if (active.TryGetValue (path, out current) && current != this)
						return;
					active.Remove (path);
				}
				var handler = HttpDownLoadEndInfoEvent;
				if (handler != null)
					handler (this, e);
			});
		}
	}
}
