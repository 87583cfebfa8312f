using System;
using System.IO;
using System.Net;
using System.Text;

namespace Solnoria.Launcher.Library
{
    /// <summary>
    /// A blocking HTTP request whose reply is also raised as OnResived.
    /// </summary>
    public class HttpSync
    {
        public class HttpSyncArgs : EventArgs
        {
            public HttpSyncArgs(string message)
            {
                Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>
        /// Raised on the calling thread when a reply arrives; not raised when none does.
        /// </summary>
        public event EventHandler<HttpSyncArgs> OnResived;

        /// <summary>
        /// Sends the body (form-encoded) with the method and returns the reply text, or null when
        /// the server cannot be reached or gives no reply within the timeout (milliseconds).
        /// </summary>
        public string GetSyncResponseOfString(string url, string method, string body, int timeout)
        {
            string text;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method.ToUpperInvariant();
                request.Timeout = timeout;
                request.ReadWriteTimeout = timeout;
                if (!string.IsNullOrEmpty(body))
                {
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException)
            {
                return null;
            }
            var resived = OnResived;
            if (resived != null)
            {
                resived(this, new HttpSyncArgs(text));
            }
            return text;
        }
    }
}
