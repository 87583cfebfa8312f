/*
 * Drives the launcher's login flow end to end. A local sign-in server is started from a temporary
 * users file, a launcher window is built, and the login popup is filled in and submitted through
 * its own widgets. Private fields and the LinkClicked delegate are reached by reflection, so these
 * helpers depend on those member names staying as they are. StartSignIn publishes the server
 * address in SOLNORIA_SIGNIN_URL, so it has to run before any login. The Feedback test records
 * every OutputServices message and checks both the messages and the requests the content server
 * logged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DorreNix.ControlLib.Model;
using Gtk;
using LorreRix.Launcher;
using LorreRix.Launcher.Model;
using Solnoria.Launcher;
using Xunit;

namespace Solnoria.Tests
{
    // The launcher's login popup, saved login and Feedback page, against the sign-in and content
    // server stand-ins.
    public partial class LauncherTests
    {
        /// <summary>
        /// Writes a tab-separated users file with a comment line and one account whose id is 7. It
        /// then starts the server on a random port from 20000 to 39999 and returns it, so the
        /// caller's using block disposes it.
        /// </summary>
        static SignInServer.SignInServer StartSignIn()
        {
            string users = Path.Combine(TestPaths.NewTempDir(), "users.txt");
            File.WriteAllText(users, "# name, password, id\nann@example.com\tsecret\t7\n");
            string url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            var server = new SignInServer.SignInServer(url, users);
            server.Start();
            // Set only after Start has returned, so every later login in this process goes to this
            // server.
            Environment.SetEnvironmentVariable("SOLNORIA_SIGNIN_URL", url);
            return server;
        }

        static LauncherLink HeaderLink(MainWindow window, string name)
        {
            // Reads a private MainWindow field by name. If the field is renamed, GetField returns
            // null and this line throws.
            return (LauncherLink)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        static void Click(LauncherLink link)
        {
            // Raises a click without a pointer event by invoking the private LinkClicked delegate
            // with the link's own tag. The delegate is null, and this throws, when nothing has
            // subscribed.
            var clicked = (EventHandler<LinkClickedEventArgs>)typeof(LauncherLink).GetField("LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(link);
            clicked(link, new LinkClickedEventArgs(link.GetTag()));
        }

        /// <summary>Opens the popup from the header, fills it in and presses Enter in the password field.</summary>
        static LoginWindow LogIn(MainWindow window, string name, string password, bool auto)
        {
            window.StartLogin();
            // Takes the newest visible LoginWindow, because popups from earlier logins can still
            // be listed among the toplevels.
            LoginWindow popup = Window.ListToplevels().OfType<LoginWindow>().Last(w => w.Visible);
            // Relies on widget order: the first Entry is the user name and the second is the
            // password.
            Entry[] entries = Descendants(popup).OfType<Entry>().ToArray();
            entries[0].Text = name;
            entries[1].Text = password;
            // Sets the automatic-login checkbox. Single() fails if the popup ever holds a second
            // checkbox.
            Descendants(popup).OfType<LauncherCheckbox>().Single().Active = auto;
            // Activating the password field submits the form as Enter would.
            entries[1].Activate();
            // Returns once the popup hides on success or shows the not-found label on failure, or
            // when Pump's 30-second limit runs out.
            Pump(() => !popup.Visible || Descendants(popup).OfType<Label>().Any(l => l.Text == MainWindow.language.LoginNotFound));
            return popup;
        }

        static MainWindow OfflineWindow()
        {
            // Offline start: the ping goes to a host that gives no connection, and the wait ends
            // once eventbox_line1 has left the widget tree.
            SetPingHost("0.0.0.0");
            var window = new MainWindow(0);
            Pump(() => !Descendants(window).Any(w => w.Name == "eventbox_line1"));
            window.Hide();
            return window;
        }

        [Fact]
        public void LoginShowsTheUserNameAndAWrongPasswordShowsTheError()
        {
            // A wrong password leaves the popup open and the header on Login. The right one hides
            // the popup, shows the shortened name, turns the second link into Log out and fills
            // UserID with the file's id 7.
            using (StartSignIn()) {
                MainWindow window = OfflineWindow();
                LoginWindow popup = LogIn(window, "ann@example.com", "wrong", false);
                Assert.True(popup.Visible);
                Assert.Equal(MainWindow.language.Login, HeaderLink(window, "launcherlink_login").GetLableText());
                // Destroyed so that the next LogIn picks up its own new popup.
                popup.Destroy();

                popup = LogIn(window, "ann@example.com", "secret", false);
                Assert.False(popup.Visible);
                Assert.True(MainWindow.IsLogin);
                Assert.Equal("ann...", HeaderLink(window, "launcherlink_login").GetLableText());
                Assert.Equal(MainWindow.language.LogOut, HeaderLink(window, "launcherlink_register").GetLableText());
                // UserID is filled after the popup hides, so it is waited for before being
                // asserted.
                Pump(() => window.UserID == "7");
                Assert.Equal("7", window.UserID);
                // A login with the checkbox cleared leaves no automatic login saved.
                Assert.False(new LoginInfo().IsAutoLogin);
            }
        }

        [Fact]
        public void SavedLoginSignsInAfterARestartAndLogoutReturnsToTheLoggedOutHeader()
        {
            // The first login ticks automatic login in an offline window. A new online window must
            // then sign in from the saved login alone.
            using (StartSignIn()) {
                LogIn(OfflineWindow(), "ann@example.com", "secret", true);

                SetPingHost("127.0.0.1");
                var window = new MainWindow(0);
                Pump(() => HeaderLink(window, "launcherlink_login").GetLableText() == "ann...");
                window.Hide();
                Assert.Equal("ann...", HeaderLink(window, "launcherlink_login").GetLableText());

                // While signed in, the second header link logs out.
                Click(HeaderLink(window, "launcherlink_register"));
                Assert.False(MainWindow.IsLogin);
                Assert.Equal(MainWindow.language.Login, HeaderLink(window, "launcherlink_login").GetLableText());
                Assert.Equal(MainWindow.language.Signup, HeaderLink(window, "launcherlink_register").GetLableText());
            }
        }

        [Fact]
        public void FeedbackIsSentOnlyWithADescriptionFromASignedInUser()
        {
            string data = TestPaths.NewTempDir();
            MonoDevelop.Core.FileService.CopyDirectory(Path.Combine(TestPaths.Root, "stubs", "ContentServer", "data"), data);
            string url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            // Every Output message is recorded in order. The handler is removed after the servers
            // are disposed.
            var messages = new List<string>();
            Action<string> record = messages.Add;
            OutputServices.Output += record;
            using (var content = new ContentServer.ContentServer(url, data))
            using (StartSignIn()) {
                content.Start();
                LauncherConsts.DomainUrl = url;
                // Saves a fresh LoginInfo before the window is built, so it starts from that saved
                // state.
                new LoginInfo().Save();
                SetPingHost("127.0.0.1");
                var window = new MainWindow(0);
                Pump(() => Descendants(window).OfType<ActivitiesWidget>().Any());
                window.Hide();
                LogIn(window, "ann@example.com", "secret", false);
                Pump(() => window.UserID == "7");

                Tabs(window).SetDefaultSelectedIndex((int)DataType.Feedback);
                var page = Assert.IsType<FeedbackWidget>(window.Eventbox_Content.Child);
                TextView describe = Descendants(page).OfType<TextView>().Single();
                Button submit = Descendants(page).OfType<Button>().Single(b => b.Label == MainWindow.language.Submit);
                // Three submissions follow: one with an empty description, one described while
                // signed in, and one after logging out. Only the middle one may reach the server.
                submit.Click();
                describe.Buffer.Text = "Crash on save";
                submit.Click();
                Click(HeaderLink(window, "launcherlink_register"));
                describe.Buffer.Text = "Sent while logged out";
                submit.Click();

                // The messages arrive in submission order: empty, sent, not logged in.
                Assert.Equal(new[] { MainWindow.language.FeedbackInfoNotNull, MainWindow.language.SucceedFeedback, MainWindow.language.FeedbackNoLogin }, messages);
                string received = File.ReadAllText(content.ReceivedLog);
                // The request carries user id 7, and the description is URL-encoded with spaces as
                // %20.
                Assert.Contains("POST\t/feedback/add?userid=7&category=", received);
                Assert.Contains("&content=Crash%20on%20save", received);
                Assert.DoesNotContain("logged%20out", received);
            }
            OutputServices.Output -= record;
        }
    }
}
