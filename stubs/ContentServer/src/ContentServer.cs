// Stand-in for the launcher's content server (news, red dots, demo list, tutorials, tool store, feedback).
// It serves the files of a data folder under the request's path; a path that is a folder serves its
// "index" file. Every POST, and every request to a path with no file, is recorded in received.log
// in the data folder, so that what the launcher sends can be read back. A file is served from the
// byte a "Range: bytes=N-" request names, so that downloads resume; a rate, if given, slows every
// reply down to that many bytes a second.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ContentServer
{
	public class ContentServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener ();
		readonly string dataDir;
		readonly int bytesPerSecond;

		/// <param name="prefix">e.g. http://127.0.0.1:8790/</param>
		/// <param name="bytesPerSecond">0 for no limit</param>
		public ContentServer (string prefix, string dataDir, int bytesPerSecond = 0)
		{
			this.dataDir = Path.GetFullPath (dataDir);
			this.bytesPerSecond = bytesPerSecond;
			listener.Prefixes.Add (prefix);
		}

		public string ReceivedLog {
			get { return Path.Combine (dataDir, "received.log"); }
		}

		public void Start ()
		{
			listener.Start ();
			new Thread (Serve) { IsBackground = true }.Start ();
		}

		void Serve ()
		{
			while (listener.IsListening) {
				HttpListenerContext context;
				try {
					context = listener.GetContext ();
				} catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException) {
					return;
				}
				ThreadPool.QueueUserWorkItem (delegate {
					try {
						Answer (context);
						Close (context.Response);
					} catch (Exception ex) {
						// A reply cut short must not reach the client as a whole one.
						Console.Error.WriteLine (ex);
						context.Response.Abort ();
					}
				});
			}
		}

		void Answer (HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string body = new StreamReader (request.InputStream, Encoding.UTF8).ReadToEnd ();
			string file = FindFile (request.Url.AbsolutePath);
			Console.WriteLine ("{0} {1} -> {2}", request.HttpMethod, request.Url.PathAndQuery, file ?? "404");
			if (request.HttpMethod == "POST" || file == null)
				File.AppendAllText (ReceivedLog, string.Format ("{0:o}\t{1}\t{2}\t{3}{4}", DateTime.Now, request.HttpMethod, request.Url.PathAndQuery, body, Environment.NewLine));
			HttpListenerResponse response = context.Response;
			if (file == null) {
				response.StatusCode = 404;
				return;
			}
			byte[] data = File.ReadAllBytes (file);
			response.ContentType = ContentType (file, data);
			int from = RangeStart (request.Headers ["Range"]);
			if (from > 0 && from >= data.Length) {
				response.StatusCode = 416;
				return;
			}
			if (from > 0) {
				response.StatusCode = 206;
				response.AddHeader ("Content-Range", string.Format ("bytes {0}-{1}/{2}", from, data.Length - 1, data.Length));
			}
			response.ContentLength64 = data.Length - from;
			int chunk = bytesPerSecond > 0 ? Math.Max (bytesPerSecond / 10, 1) : data.Length;
			for (int at = from; at < data.Length; at += chunk) {
				response.OutputStream.Write (data, at, Math.Min (chunk, data.Length - at));
				if (bytesPerSecond > 0)
					Thread.Sleep (100);
			}
		}

		/// <summary>
		/// A client that stopped reading (a paused download) has gone already.
		/// </summary>
		static void Close (HttpListenerResponse response)
		{
			try {
				response.Close ();
			} catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException) {
			}
		}

		/// <summary>
		/// N of "bytes=N-" (or "bytes=N-M"), else 0.
		/// </summary>
		static int RangeStart (string range)
		{
			Match match = Regex.Match (range ?? string.Empty, @"^bytes=(\d+)-");
			return match.Success ? int.Parse (match.Groups [1].Value) : 0;
		}

		/// <summary>
		/// The file under the data folder for a request path, or null; paths that leave the data
		/// folder find nothing.
		/// </summary>
		string FindFile (string urlPath)
		{
			string path = Path.GetFullPath (Path.Combine (dataDir, Uri.UnescapeDataString (urlPath).TrimStart ('/')));
			if (!path.StartsWith (dataDir, StringComparison.Ordinal))
				return null;
			if (Directory.Exists (path))
				path = Path.Combine (path, "index");
			return File.Exists (path) ? path : null;
		}

		static string ContentType (string file, byte[] data)
		{
			switch (Path.GetExtension (file).ToLowerInvariant ()) {
			case ".png":
				return "image/png";
			case ".zip":
				return "application/zip";
			case ".htm":
			case ".html":
				return "text/html; charset=utf-8";
			}
			return Encoding.UTF8.GetString (data, 0, Math.Min (data.Length, 64)).TrimStart ('\uFEFF', ' ', '\r', '\n').StartsWith ("<?xml") ? "text/xml; charset=utf-8" : "text/html; charset=utf-8";
		}

		public void Dispose ()
		{
			listener.Close ();
		}

		/// <summary>
		/// ContentServer.exe [port] [data folder] [bytes per second]: serves until Enter is pressed
		/// or the process is stopped. The defaults are 8790, the port of the launcher's DomainUrl,
		/// ContentServerData beside the program, and no rate limit.
		/// </summary>
		static void Main (string[] args)
		{
			string port = args.Length > 0 ? args [0] : "8790";
			string data = args.Length > 1 ? args [1] : Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "ContentServerData");
			int rate = args.Length > 2 ? int.Parse (args [2]) : 0;
			using (var server = new ContentServer ("http://127.0.0.1:" + port + "/", data, rate)) {
				server.Start ();
				Console.WriteLine ("Serving {0} on http://127.0.0.1:{1}/", data, port);
				if (Console.In.ReadLine () == null)
					Thread.Sleep (Timeout.Infinite);
			}
		}
	}
}
