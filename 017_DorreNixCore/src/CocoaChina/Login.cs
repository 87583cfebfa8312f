using System;

// The smallest form that lets the launcher's header compile. The sign-in client, its saved login and
// the sign-in server stand-in are issue "Launcher login and feedback"'s to write; until then no login
// is saved, so the launcher does not try one at start, and each call says so.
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
		public event EventHandler<CocoaUserArgs> OnResived;

		public void SyncLoginSolnoria (string userName, string password)
		{
			throw new NotImplementedException ("Sign-in comes with issue \"Launcher login and feedback\".");
		}

		public void SyncSolnoriaUserInfo (string accessToken)
		{
			throw new NotImplementedException ("Sign-in comes with issue \"Launcher login and feedback\".");
		}
	}

	public static class Redirect
	{
		public static void RedirectSolnoria (string accessToken)
		{
			throw new NotImplementedException ("Sign-in comes with issue \"Launcher login and feedback\".");
		}
	}
}

namespace DorreNix.ControlLib.Model
{
	public class LoginInfo
	{
		public bool IsAutoLogin { get; set; }
		public string UserName { get; set; }
		public string UserPassword { get; set; }
	}
}
