using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DorreNix.Basic;

namespace Modules.Communal.MutualEditor
{
	public enum Action
	{
		/// <summary>Bring the running program to the front.</summary>
		Active,
		/// <summary>Another copy was refused: bring the running one to the front.</summary>
		Limit,
		/// <summary>Open the text, a path, in the running program.</summary>
		Open
	}

	/// <summary>
	/// Messages between copies of one program on this machine. The first copy listens on a
	/// loopback port that it writes to a file in the user's config folder; a later copy sends its
	/// message there.
	/// </summary>
	public class MutualCore : IDisposable
	{
		public static MutualCore Instance { get; private set; }

		/// <summary>
		/// Raised on the Gtk thread for each message that arrives. With no handler, Active and
		/// Limit bring the program's main windows to the front.
		/// </summary>
		public event Action<string, Action> MessageReceived;

		TcpListener listener;

		static string PortFile {
			get { return Path.Combine (Option.UserCustomerConfigFolder, "LockTemp", Option.CurrentIDE + ".port"); }
		}

		public static void Init ()
		{
			if (Instance == null)
				Instance = new MutualCore ();
		}

		/// <summary>
		/// Starts listening unless another copy already answers on the port in the file.
		/// </summary>
		MutualCore ()
		{
			if (Connect () != null)
				return;
			listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			Directory.CreateDirectory (Path.GetDirectoryName (PortFile));
			File.WriteAllText (PortFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString ());
			var thread = new Thread (Listen) { IsBackground = true };
			thread.Start ();
		}

		static TcpClient Connect ()
		{
			int port;
			if (!File.Exists (PortFile) || !int.TryParse (File.ReadAllText (PortFile), out port))
				return null;
			try {
				return new TcpClient ("127.0.0.1", port);
			} catch (SocketException) {
				return null;
			}
		}

		public bool SendMessage (string text, Action action)
		{
			using (TcpClient client = Connect ()) {
				if (client == null)
					return false;
				byte[] data = Encoding.UTF8.GetBytes (action + "\n" + text);
				client.GetStream ().Write (data, 0, data.Length);
				return true;
			}
		}

		void Listen ()
		{
			try {
				while (true) {
					using (TcpClient client = listener.AcceptTcpClient ())
					using (var reader = new StreamReader (client.GetStream (), Encoding.UTF8)) {
						Action action;
						if (!Enum.TryParse (reader.ReadLine (), out action))
							continue;
						string text = reader.ReadToEnd ();
						Gtk.Application.Invoke (delegate { OnMessage (text, action); });
					}
				}
			} catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException) {
			}
		}

		void OnMessage (string text, Action action)
		{
			var received = MessageReceived;
			if (received != null)
				received (text, action);
			else if (action != Action.Open) {
				foreach (Gtk.Window window in Gtk.Window.ListToplevels ()) {
					if (window.Type == Gtk.WindowType.Toplevel && window.TransientFor == null) {
						window.Show ();
						window.Present ();
					}
				}
			}
		}

		public void Dispose ()
		{
			if (listener == null)
				return;
			listener.Stop ();
			listener = null;
			try {
				File.Delete (PortFile);
			} catch (IOException) {
			}
		}
	}
}
