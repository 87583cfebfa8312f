// Stands in for the WebKit view (MonoMac.WebKit on a Mac) of the Tutorials and Tools pages. No web
// engine is bound here, so the page is plain: it shows its address and the links the page holds,
// and a click on a link raises WebNavigated, as WebKit's navigation policy would.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Gtk;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher
{
	public class MacWebView
	{
		static readonly Regex Link = new Regex ("<a\\s[^>]*href\\s*=\\s*[\"']([^\"']+)[\"'][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		public event EventHandler<WebNavigatedEventArgs> WebNavigated;

		/// <summary>
		/// The Gtk page that is drawn where the native view would lie.
		/// </summary>
		public Widget Page { get; private set; }

		/// <summary>
		/// Shows the address at once and the page's links once it has been read (from the web, or
		/// from disk for a local file such as the offline tool page).
		/// </summary>
		public MonoMac.WebKit.WebView CreateMacWebView (string url)
		{
			var page = new VBox (false, 10) { BorderWidth = 20 };
			page.PackStart (new Label { Text = url, Selectable = true, Xalign = 0 }, false, false, 0);
			Page = page;
			Task.Run (() => Read (url)).ContinueWith (read => Application.Invoke (delegate {
				foreach (Match match in Link.Matches (read.Result ?? string.Empty))
					page.PackStart (CreateLink (new Uri (PageUri (url), match.Groups [1].Value).AbsoluteUri, Regex.Replace (match.Groups [2].Value, "<[^>]*>", "")), false, false, 0);
				page.ShowAll ();
			}));
			return new MonoMac.WebKit.WebView ();
		}

		static Uri PageUri (string url)
		{
			return File.Exists (url) ? new Uri (Path.GetFullPath (url)) : new Uri (url);
		}

		static string Read (string url)
		{
			if (File.Exists (url))
				return File.ReadAllText (url);
			using (Stream stream = LauncherHttp.GetResponseOfStream (url, "get", string.Empty))
				return stream == null ? null : new StreamReader (stream).ReadToEnd ();
		}

		/// <summary>
		/// The click's position goes with the address as WebKit gives it: in the window, counted
		/// from its lower left corner.
		/// </summary>
		Widget CreateLink (string href, string text)
		{
			var label = new Label { Xalign = 0, TooltipText = href };
			label.Markup = "<u>" + GLib.Markup.EscapeText (text.Trim ()) + "</u>";
			label.ModifyFg (StateType.Normal, LauncherConsts.TabFontPressColor);
			var link = new EventBox { VisibleWindow = false };
			link.Add (label);
			link.ButtonReleaseEvent += (o, args) => {
				var navigated = WebNavigated;
				if (args.Event.Button != 1 || navigated == null)
					return;
				int x, y;
				link.TranslateCoordinates (link.Toplevel, (int)args.Event.X, (int)args.Event.Y, out x, out y);
				navigated (this, new WebNavigatedEventArgs (href, x, link.Toplevel.Allocation.Height - y));
			};
			return link;
		}
	}
}
