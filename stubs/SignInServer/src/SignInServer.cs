// Stand-in for the sign-in server (the developer platform's passport) that the launcher's login
// (Modules.Communal.CocoaChina.Login) talks to. It signs in the users of a users file it is given
// and answers on the loopback address only:
//   POST signin    username, password (form)  -> {"access_token", "user_id", "user_name"} or 401 {"error"}
//   POST userinfo  access_token (form)        -> {"user_id", "user_name"} or 401 {"error"}
//   GET  account?access_token=...             -> a page naming the signed-in user (the account page) or 401
// Tokens are new for each sign-in and live as long as the server runs.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
	public class SignInServer : IDisposable
	{
		class Account
		{
			public string Name, Password, Id;
		}

		readonly HttpListener listener = new HttpListener ();
		readonly Dictionary<string, Account> accounts = new Dictionary<string, Account> (StringComparer.OrdinalIgnoreCase);
		readonly ConcurrentDictionary<string, Account> tokens = new ConcurrentDictionary<string, Account> ();

		/// <param name="prefix">e.g. http://127.0.0.1:8791/</param>
		/// <param name="usersFile">one user a line: name, password and user id separated by tabs; lines
		/// starting with '#' are comments</param>
		public SignInServer (string prefix, string usersFile)
		{
			foreach (string line in File.ReadAllLines (usersFile)) {
				string[] fields = line.Split ('\t');
				if (line.StartsWith ("#", StringComparison.Ordinal) || fields.Length < 3)
					continue;
				accounts [fields [0].Trim ()] = new Account { Name = fields [0].Trim (), Password = fields [1], Id = fields [2].Trim () };
			}
			listener.Prefixes.Add (prefix);
		}

		public void Start ()
		{
			listener.Start ();
			listener.BeginGetContext (Received, null);
		}

		/// <summary>
		/// Waits for the next request and answers this one; it ends when the server is disposed.
		/// </summary>
		void Received (IAsyncResult result)
		{
			HttpListenerContext context;
			try {
				context = listener.EndGetContext (result);
				listener.BeginGetContext (Received, null);
			} catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException) {
				return;
			}
			using (context.Response as IDisposable) {
				try {
					Answer (context);
				} catch (Exception ex) {
					Console.Error.WriteLine (ex);
				}
			}
		}

		void Answer (HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			var form = HttpUtility.ParseQueryString (new StreamReader (request.InputStream, Encoding.UTF8).ReadToEnd ());
			string path = request.Url.AbsolutePath.Trim ('/');
			Console.WriteLine ("{0} {1}", request.HttpMethod, path);
			Account account;
			if (path == "signin" && request.HttpMethod == "POST") {
				string name = form ["username"] ?? string.Empty;
				if (!accounts.TryGetValue (name.Trim (), out account) || account.Password != form ["password"]) {
					Reply (context, 401, new JObject { ["error"] = "Wrong user name or password" });
					return;
				}
				string token = Guid.NewGuid ().ToString ("N");
				tokens [token] = account;
				Reply (context, 200, new JObject { ["access_token"] = token, ["user_id"] = account.Id, ["user_name"] = account.Name });
			} else if (path == "userinfo" && request.HttpMethod == "POST") {
				if (!tokens.TryGetValue (form ["access_token"] ?? string.Empty, out account)) {
					Reply (context, 401, new JObject { ["error"] = "Unknown access token" });
					return;
				}
				Reply (context, 200, new JObject { ["user_id"] = account.Id, ["user_name"] = account.Name });
			} else if (path == "account") {
				bool known = tokens.TryGetValue (request.QueryString ["access_token"] ?? string.Empty, out account);
				string text = known ? "Signed in as " + HttpUtility.HtmlEncode (account.Name) : "Not signed in";
				Send (context, known ? 200 : 401, "text/html; charset=utf-8", "<html><body><h1>" + text + "</h1></body></html>");
			} else {
				Send (context, 404, "text/plain", "Not found");
			}
		}

		static void Reply (HttpListenerContext context, int status, JObject reply)
		{
			Send (context, status, "application/json; charset=utf-8", reply.ToString ());
		}

		static void Send (HttpListenerContext context, int status, string contentType, string text)
		{
			byte[] data = Encoding.UTF8.GetBytes (text);
			context.Response.StatusCode = status;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write (data, 0, data.Length);
		}

		public void Dispose ()
		{
			listener.Close ();
		}

		/// <summary>
		/// SignInServer.exe users-file [port]: serves until Enter is pressed or the process is stopped.
		/// The default port 8791 is the one the launcher's sign-in client uses unless
		/// $SOLNORIA_SIGNIN_URL names another.
		/// </summary>
		static int Main (string[] args)
		{
			if (args.Length < 1) {
				Console.Error.WriteLine ("usage: SignInServer.exe users-file [port]");
				return 2;
			}
			string port = args.Length > 1 ? args [1] : "8791";
			using (var server = new SignInServer ("http://127.0.0.1:" + port + "/", args [0])) {
				server.Start ();
				Console.WriteLine ("Signing in the users of {0} on http://127.0.0.1:{1}/", args [0], port);
				if (Console.In.ReadLine () == null)
					Thread.Sleep (Timeout.Infinite);
			}
			return 0;
		}
	}
}
