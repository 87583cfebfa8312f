using System;
using System.IO;
using System.Net;
using System.Text;
using DorreNix.Basic;
using Newtonsoft.Json.Linq;

// The sign-in client: signs in at the sign-in server with a name and password and reads the
// signed-in user's info with the access token it got. The server's address is a setting:
// $SOLNORIA_SIGNIN_URL, by default http://127.0.0.1:8791/ (the stand-in stubs/SignInServer).
namespace Modules.Communal.CocoaChina
{
	public class User
	{
		public string UserID { get; set; }
		public string UserName { get; set; }
		public string PassWord { get; set; }
		public string Access_token { get; set; }
		public string ErrorMsg { get; set; }
	}

	public class CocoaUserArgs : EventArgs
	{
		public User User { get; set; }
	}

	public class Login
	{
		/// <summary>
		/// Raised on the GTK main loop with the server's answer, so the callers may touch widgets
		/// even when they called from another thread.
		/// </summary>
		public event EventHandler<CocoaUserArgs> OnResived;

		public static string ServerUrl {
			get {
				string url = Environment.GetEnvironmentVariable ("SOLNORIA_SIGNIN_URL");
				return string.IsNullOrEmpty (url) ? "http://127.0.0.1:8791/" : url.TrimEnd ('/') + "/";
			}
		}

		/// <summary>
		/// Signs in. OnResived gets the user (with PassWord set to password) and an access token,
		/// or ErrorMsg with the server's reason when it refuses. Throws a WebException when the
		/// server gives no answer.
		/// </summary>
		public void SyncLoginSolnoria (string userName, string password)
		{
			User user = Request ("signin", "username=" + Uri.EscapeDataString (userName ?? string.Empty) + "&password=" + Uri.EscapeDataString (password ?? string.Empty));
			user.PassWord = password;
			Raise (user);
		}

		/// <summary>
		/// Reads the user of an access token; OnResived gets it (UserID, UserName) or ErrorMsg. When
		/// the server gives no answer the failure is logged and OnResived is not raised.
		/// </summary>
		public void SyncSolnoriaUserInfo (string accessToken)
		{
			User user;
			try {
				user = Request ("userinfo", "access_token=" + Uri.EscapeDataString (accessToken ?? string.Empty));
			} catch (WebException ex) {
				LogConfig.Logger.Error ("Sign-in server: no user info", ex);
				return;
			}
			user.Access_token = accessToken;
			Raise (user);
		}

		static User Request (string path, string form)
		{
			var request = (HttpWebRequest)WebRequest.Create (ServerUrl + path);
			request.Method = "POST";
			request.ContentType = "application/x-www-form-urlencoded";
			request.Timeout = 15000;
			byte[] data = Encoding.UTF8.GetBytes (form);
			using (Stream stream = request.GetRequestStream ())
				stream.Write (data, 0, data.Length);
			string text;
			try {
				using (var response = request.GetResponse ())
					text = new StreamReader (response.GetResponseStream (), Encoding.UTF8).ReadToEnd ();
			} catch (WebException ex) when (ex.Response != null) {
				// The server answered with an error status: its reply names the reason.
				using (var response = ex.Response)
					text = new StreamReader (response.GetResponseStream (), Encoding.UTF8).ReadToEnd ();
			}
			JObject reply;
			try {
				reply = JObject.Parse (text);
			} catch (Newtonsoft.Json.JsonException) {
				return new User { ErrorMsg = "Unreadable answer from the sign-in server" };
			}
			string error = (string)reply ["error"];
			if (!string.IsNullOrEmpty (error))
				return new User { ErrorMsg = error };
			return new User {
				UserID = (string)reply ["user_id"],
				UserName = (string)reply ["user_name"],
				Access_token = (string)reply ["access_token"]
			};
		}

		void Raise (User user)
		{
			Gtk.Application.Invoke (delegate {
				var handler = OnResived;
				if (handler != null)
					handler (this, new CocoaUserArgs { User = user });
			});
		}
	}

	public static class Redirect
	{
		/// <summary>
		/// Opens the signed-in user's account page of the sign-in server in the browser.
		/// </summary>
		public static void RedirectSolnoria (string accessToken)
		{
			try {
				using (SystemOpener.Open (Login.ServerUrl + "account?access_token=" + Uri.EscapeDataString (accessToken ?? string.Empty))) {
				}
			} catch (Exception ex) {
				LogConfig.Logger.Error ("Cannot open the account page", ex);
			}
		}
	}
}
