using System.IO;
using System.Net;
using System.Text;

namespace LorreRix.Launcher.Model
{
	/// <summary>
	/// Plain HTTP requests to the content server.
	/// </summary>
	public static class LauncherHttp
	{
		/// <summary>
		/// Sends the request (a "post" sends body as a form) and returns the whole reply as a
		/// seekable stream, or null when the server cannot be reached or answers with an error.
		/// </summary>
		public static Stream GetResponseOfStream (string url, string method, string body)
		{
			try {
				var request = (HttpWebRequest)WebRequest.Create (url);
				request.Method = method.ToUpperInvariant ();
				if (request.Method == "POST") {
					byte[] data = Encoding.UTF8.GetBytes (body ?? string.Empty);
					request.ContentType = "application/x-www-form-urlencoded";
					request.ContentLength = data.Length;
					using (Stream requestStream = request.GetRequestStream ())
						requestStream.Write (data, 0, data.Length);
				}
				using (var response = (HttpWebResponse)request.GetResponse ())
				using (Stream responseStream = response.GetResponseStream ()) {
					var result = new MemoryStream ();
					responseStream.CopyTo (result);
					result.Position = 0;
					return result;
				}
			} catch (WebException ex) {
				DorreNix.Basic.LogConfig.Logger.Error ("Request failed: " + url, ex);
				return null;
			}
		}
	}
}
