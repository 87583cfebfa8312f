/*
 * Collects a user name and password in an undecorated popup kept above the launcher's main window,
 * checks that both are filled in, and passes them to Login.SyncLoginSolnoria. The reply raised by
 * the login's OnResived goes to LoginAnswered, which either shows a refusal in label_error or
 * saves the automatic-login choice, raises UserLoginEvent and destroys the window. Pressing Enter
 * in the password entry and clicking the button take the same path, and losing the focus destroys
 * the window at any point.
 */
using System;
using System.Net;
using Gtk;
using DorreNix.ControlLib.Model;
using LorreRix.Launcher.Model;
using Modules.Communal.CocoaChina;
using Solnoria;

namespace LorreRix.Launcher
{
	public class UserLoginEventArgs : EventArgs
	{
		public string UserName { get; set; }
		public string UserPassword { get; set; }
		public string Access_token { get; set; }
	}

	/// <summary>
	/// The login popup below the header's login link: name and password, "log in automatically",
	/// the forgot-password link and the Login button. A good sign-in saves the login (LoginInfo),
	/// raises UserLoginEvent and closes the popup; a refused one shows why. It closes when it loses
	/// the focus.
	/// </summary>
	public class LoginWindow : Gtk.Window
	{
		readonly Entry entry_user = new Entry ();
		readonly Entry entry_password = new Entry ();
		readonly Label label_error = new Label ();
		readonly LauncherCheckbox checkbox_autoLogin = new LauncherCheckbox ();
		readonly LauncherLink link_forgotPassword = new LauncherLink ();
		readonly Button button_login = new Button ();

		public event EventHandler<UserLoginEventArgs> UserLoginEvent;

		public LoginWindow () : base (WindowType.Toplevel)
		{
			Decorated = false;
			SkipTaskbarHint = true;
			KeepAbove = true;
			TransientFor = MainWindow.LauncherMainWindow;
			WidthRequest = 300;
			Build ();
			// Enter in the password entry submits the form just as the button does.
			entry_password.Activated += delegate { LoginClicked (); };
			button_login.Clicked += delegate { LoginClicked (); };
			link_forgotPassword.LinkClicked += LauncherModel.OnOpenWeb;
			// Clicking anywhere outside the popup destroys it, and whatever was typed is lost with
			// it.
			FocusOutEvent += delegate { Destroy (); };
		}

		void Build ()
		{
			LauncherLanguage language = MainWindow.language;
			var vbox = new VBox (false, 4);
			var hint = new Label (language.LogintoSolnoria) { Xalign = 0f };
			hint.SetFontSize (10);
			hint.LineWrap = true;
			hint.WidthRequest = 274;
			hint.ModifyFg (StateType.Normal, LauncherConsts.ContentLabelColor2);
			vbox.PackStart (hint, false, false, 0);
			vbox.PackStart (new Label (language.UserNameAndEMail) { Xalign = 0f }, false, false, 0);
			vbox.PackStart (entry_user, false, false, 0);
			vbox.PackStart (new Label (language.Password) { Xalign = 0f }, false, false, 0);
			entry_password.Visibility = false;
			vbox.PackStart (entry_password, false, false, 0);
			label_error.Xalign = 0f;
			label_error.LineWrap = true;
			label_error.WidthRequest = 274;
			label_error.ModifyFg (StateType.Normal, LauncherConsts.ErrorColor);
			vbox.PackStart (label_error, false, false, 0);
			var hbox = new HBox (false, 0);
			checkbox_autoLogin.Label = language.RememberMe;
			checkbox_autoLogin.ModifyBg (StateType.Normal, LauncherConsts.MainContentColor);
			checkbox_autoLogin.SetFontSize (9);
			hbox.PackStart (checkbox_autoLogin, false, false, 0);
			link_forgotPassword.SetLableText (language.ForgotPassword);
			link_forgotPassword.SetTag (LauncherConsts.ForgotPasswordUri);
			link_forgotPassword.SetForeGroundColor (LauncherConsts.TabFontPressColor);
			link_forgotPassword.SetBackGroundColor (LauncherConsts.MainContentColor);
			link_forgotPassword.SetFontSize (9);
			hbox.PackEnd (link_forgotPassword, false, false, 0);
			vbox.PackStart (hbox, false, false, 0);
			button_login.Label = language.Login;
			vbox.PackStart (button_login, false, false, 4);

			// A 1 px frame around the white page, as the launcher's other popups have.
			var page = new EventBox ();
			page.ModifyBg (StateType.Normal, LauncherConsts.MainContentColor);
			page.Add (new Alignment (0f, 0f, 1f, 1f) { LeftPadding = 12, RightPadding = 12, TopPadding = 10, BottomPadding = 8, Child = vbox });
			var frame = new EventBox ();
			frame.ModifyBg (StateType.Normal, LauncherConsts.MainRectColor);
			frame.Add (new Alignment (0f, 0f, 1f, 1f) { BorderWidth = 1, Child = page });
			Add (frame);
		}

		void LoginClicked ()
		{
			// Only the name is trimmed, so leading or trailing spaces in a password are sent as
			// typed.
			string name = entry_user.Text.Trim ();
			string password = entry_password.Text;
			// The name is checked first, so when both fields are empty only the empty-name message
			// shows.
			if (name.Length == 0) {
				label_error.Text = MainWindow.language.EmptyUserName;
				return;
			}
			if (password.Length == 0) {
				label_error.Text = MainWindow.language.EmptyPassword;
				return;
			}
			// Clears any earlier message, so an old error does not stay on screen while the new
			// attempt runs.
			label_error.Text = string.Empty;
			var login = new Login ();
			// The handler captures the typed name and password, because LoginAnswered needs them
			// and the reply carries only the server's User.
			login.OnResived += delegate (object sender, CocoaUserArgs e) {
				LoginAnswered (e.User, name, password);
			};
			try {
				login.SyncLoginSolnoria (name, password);
			} catch (WebException) {
				label_error.Text = MainWindow.language.NetworkError;
			}
		}

		void LoginAnswered (User user, string name, string password)
		{
			// Any non-blank ErrorMsg counts as a refusal and always shows LoginNotFound, whatever
			// the server's text says.
			if (!string.IsNullOrWhiteSpace (user.ErrorMsg)) {
				label_error.Text = MainWindow.language.LoginNotFound;
				return;
			}
			// Only an asked-for automatic login keeps the name and password.
			bool auto = checkbox_autoLogin.Active;
			// A login with the box unchecked still saves, with IsAutoLogin false and a null name
			// and password.
			new LoginInfo { IsAutoLogin = auto, UserName = auto ? name : null, UserPassword = auto ? password : null }.Save ();
			var handler = UserLoginEvent;
			if (handler != null)
				handler (this, new UserLoginEventArgs { UserName = user.UserName, UserPassword = password, Access_token = user.Access_token });
			// Destroy runs after the handlers, so they still see a live window.
			Destroy ();
		}
	}
}
