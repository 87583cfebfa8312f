/*
 * Builds the Feedback page and sends what the user entered. The constructor lays out two radio
 * groups, a caption, a scrolled text view and a right-aligned Submit button. Submit stops early,
 * with a message, when no one is signed in or the description is blank. Otherwise it sends the
 * choices and text as escaped query parameters in a post with an empty body.
 */
using System;
using System.IO;
using System.Linq;
using Gtk;
using LorreRix.Launcher.Model;

namespace Solnoria.Launcher
{
	/// <summary>
	/// The Feedback page: a bug report or a suggestion, the kind of question and its description,
	/// posted with the signed-in user's id to the content server's feedback/add. Only a signed-in
	/// user with a description is sent; the outcome shows as a launcher message.
	/// </summary>
	public class FeedbackWidget : EventBox
	{
		readonly RadioButton[] radio_category;
		readonly RadioButton[] radio_type;
		readonly TextView textview_describe = new TextView ();
		readonly Button button_submit = new Button ();

		public FeedbackWidget ()
		{
			LauncherLanguage language = MainWindow.language;
			ModifyBg (StateType.Normal, LauncherConsts.MainContentColor);
			radio_category = Radios (language.Bug_Feedback, language.Opinion_Feedback);
			radio_type = Radios (language.Function_Using, language.Code_Problem, language.Other);

			var vbox = new VBox (false, 10);
			vbox.PackStart (Row (null, radio_category), false, false, 0);
			vbox.PackStart (Row (language.Question_Classify, radio_type), false, false, 0);
			vbox.PackStart (Caption (language.Question_Describe), false, false, 0);
			textview_describe.WrapMode = WrapMode.WordChar;
			var scrolled = new ScrolledWindow { ShadowType = ShadowType.In, HeightRequest = 220 };
			scrolled.SetPolicy (PolicyType.Never, PolicyType.Automatic);
			scrolled.Add (textview_describe);
			vbox.PackStart (scrolled, false, false, 0);
			button_submit.Label = language.Submit;
			button_submit.WidthRequest = 80;
			button_submit.Clicked += delegate { Submit (); };
			var buttonRow = new HBox ();
			buttonRow.PackEnd (button_submit, false, false, 0);
			vbox.PackStart (buttonRow, false, false, 0);
			Add (new Alignment (0f, 0f, 1f, 1f) { LeftPadding = 30, RightPadding = 30, TopPadding = 30, Child = vbox });
			ShowAll ();
		}

		/// <summary>
		/// Every button after the first joins the group of radios[0], so each array is one group
		/// and exactly one button in it is active.
		/// </summary>
		static RadioButton[] Radios (params string[] labels)
		{
			var radios = new RadioButton[labels.Length];
			for (int i = 0; i < labels.Length; i++)
				radios [i] = new RadioButton (i == 0 ? null : radios [0], labels [i]);
			return radios;
		}

		static Label Caption (string text)
		{
			var label = new Label (text) { Xalign = 0f };
			label.ModifyFg (StateType.Normal, LauncherConsts.ContentLabelColor1);
			return label;
		}

		/// <summary>
		/// A null caption gives a row of buttons alone, as the category row uses.
		/// </summary>
		static HBox Row (string caption, RadioButton[] radios)
		{
			var hbox = new HBox (false, 16);
			if (caption != null)
				hbox.PackStart (Caption (caption), false, false, 0);
			foreach (RadioButton radio in radios)
				hbox.PackStart (radio, false, false, 0);
			return hbox;
		}

		/// <summary>
		/// Returns the button's label, so the server gets the text of the current launcher language
		/// rather than an index.
		/// </summary>
		static string Chosen (RadioButton[] radios)
		{
			return radios.First (r => r.Active).Label;
		}

		void Submit ()
		{
			LauncherLanguage language = MainWindow.language;
			if (!MainWindow.IsLogin) {
				OutputServices.Info (language.FeedbackNoLogin);
				return;
			}
			// Trimming makes text of only spaces or newlines count as empty.
			string describe = textview_describe.Buffer.Text.Trim ();
			if (describe.Length == 0) {
				OutputServices.Info (language.FeedbackInfoNotNull);
				return;
			}
			// Each value is escaped, so a description like "a&b" goes as "a%26b" and cannot start
			// a new parameter. A null UserID is sent as an empty value.
			string url = LauncherConsts.FeedbackUrl + "userid=" + Uri.EscapeDataString (MainWindow.LauncherMainWindow.UserID ?? string.Empty)
				+ "&category=" + Uri.EscapeDataString (Chosen (radio_category))
				+ "&type=" + Uri.EscapeDataString (Chosen (radio_type))
				+ "&content=" + Uri.EscapeDataString (describe);
			// Only a null reply counts as failure; the reply itself is closed unread.
			using (Stream reply = LauncherHttp.GetResponseOfStream (url, "post", string.Empty)) {
				if (reply == null) {
					OutputServices.Info (language.FailureFeedback);
					return;
				}
			}
			// The text is cleared only after success, so a failed send keeps it for another try.
			textview_describe.Buffer.Text = string.Empty;
			OutputServices.Info (language.SucceedFeedback);
		}
	}
}
