/*
 * Exposes the download panel's labels, progress bar, check button and pause button through
 * properties. Each setter queues its change on the GLib main loop with a zero-delay timeout, so
 * the change happens there rather than in the caller's code path. Getters read the widgets
 * directly, so right after a set they can still return the old value. The constructor builds the
 * tree, blanks all labels, hides the output area and check button, and connects the handlers.
 * Logger messages are appended to the output view whether it is visible or not.
 */
using System;
using DorreNix.Basic;
using Gtk;

namespace Solnoria.Installer
{

	[System.ComponentModel.ToolboxItem(true)]
	public partial class DownloadingWidget : Gtk.Bin
	{
		#region Public Accessories

		public string LabelInfo
		{
			get
			{
				return label_info.Text;
			}
			set
			{
				// Returning false removes the timeout after its first run, so each set applies the
				// value once.
				GLib.Timeout.Add (0, delegate {
					label_info.Text = value;
					return false;
				});
			}
		}

		public string LabelCount
		{
			get
			{
				return label_count.Text;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					label_count.Text = value;
					return false;
				});
			}
		}
			
		public string LabelSpeed
		{
			get
			{
				return label_speed.Text;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					label_speed.Text = value;
					return false;
				});
			}
		}

		public string LabelSize
		{
			get
			{
				return label_fileSize.Text;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					label_fileSize.Text = value;
					return false;
				});
			}
		}

		public string LabelTimeRemain
		{
			get
			{
				return label_timeRemain.Text;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					label_timeRemain.Text = value;
					return false;
				});
			}
		}

		/// <summary>
		/// The bar reads this as a fraction of its length; for example, 0.25 fills a quarter of it.
		/// </summary>
		public double Progress
		{
			get
			{
				return progressbar_main.Fraction;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					progressbar_main.Fraction = value;
					return false;
				});
			}
		}

		public bool IsShowOutputSwitch
		{
			get
			{
				// This reports visibility, not whether the box is ticked; it is false until a true
				// value has been applied, because the constructor hides the button.
				return checkbutton_showOutput.Visible;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					if (value) {
						checkbutton_showOutput.Show ();
					} else {
						checkbutton_showOutput.Hide ();
					}
					return false;
				});
			}
		}

		public string ButtonText
		{
			get
			{
				return button_pause.Label;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					button_pause.Label = value;
					return false;
				});
			}
		}

		public bool IsButtonEnable
		{
			get
			{
				return button_pause.Sensitive;
			}
			set
			{
				GLib.Timeout.Add (0, delegate {
					button_pause.Sensitive = value;
					return false;
				});
			}
		}

		#endregion

		#region Events

		public event EventHandler ButtonClicked;

		#endregion

		#region Public Methods

		public void PulseProgressBar()
		{
			GLib.Timeout.Add (0, delegate {
				// Each pulse moves the activity block by the PulseStep of 0.01 set in the
				// constructor, so about 100 calls take it across the bar once.
				progressbar_main.Pulse ();
				return false;
			});
		}

		#endregion

		public DownloadingWidget ()
		{
			this.Build ();

			// Set style
			button_pause.Name = "MainButton";

			// Multi-language
			this.button_pause.Label = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_ToolTip_Pause;
			this.checkbutton_showOutput.Label = Modules.Communal.MultiLanguage.LanguageInfo.Installer_ShowOutput;

			// Every status label starts empty, overwriting the texts that Build gave them.
			label_info.Text = label_count.Text = label_fileSize.Text 
								= label_speed.Text = label_timeRemain.Text = string.Empty;
			progressbar_main.PulseStep = 0.01;

			// This gives the event box behind the log view a dark background, with red, green and
			// blue values of 39, 39 and 41.
			eventbox_output.ModifyBg (StateType.Normal, new Gdk.Color (39, 39, 41));
			textview_output.WrapMode = WrapMode.WordChar;
			vbox_output.Hide ();
			checkbutton_showOutput.Hide ();

			button_pause.Clicked += new EventHandler (ButtonClickedHandler);
			checkbutton_showOutput.Toggled += new EventHandler (OutputCheckButtonToggledHandler);
			// The handler appends every logger message, even while the output area is hidden, so
			// earlier lines are there when it is shown.
			LogConfig.Logger.Output += new Action<string> (OutputRecivedHandler);
		}

		private void ButtonClickedHandler(object sender, EventArgs e)
		{
			// A click with no subscriber is dropped. Subscribers receive this widget as sender,
			// not the inner button.
			if (ButtonClicked != null) {
				ButtonClicked (this, new EventArgs ());
			}
		}

		protected void OutputCheckButtonToggledHandler (object sender, EventArgs e)
		{
			// Only visibility changes here; the text in the view is kept.
			if (checkbutton_showOutput.Active) {
				vbox_output.Show ();
			} else {
				vbox_output.Hide ();
			}
		}

		private void OutputRecivedHandler(string message)
		{
			// Null messages are skipped. Any other message becomes one line, because a newline is
			// added after it.
			if (null == message) {
				return;
			}
			GLib.Timeout.Add (0, delegate {
				TextIter ti = textview_output.Buffer.EndIter;

				textview_output.Buffer.Insert (ref ti, message + "\n");
				// Scrolling to the end after each insert keeps the newest line in view.
				textview_output.ScrollToIter (textview_output.Buffer.EndIter, 0, false, 0, 0);
				return false;
			});
		}
	}
}
