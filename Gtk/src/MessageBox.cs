using Modules.Communal.MultiLanguage;
using Xwt.Gtk;

namespace Gtk
{
	public enum MessageBoxImage
	{
		Question,
		Warning,
		Error
	}

	public enum MessageBoxResult
	{
		Yes,
		No
	}

	/// <summary>
	/// The button that is styled as main button and answers Enter.
	/// </summary>
	public enum EnumMainButton
	{
		Yes,
		No
	}

	/// <summary>
	/// Texts of the Yes and No buttons; without a No text only one button is shown.
	/// </summary>
	public class ButtonText
	{
		public ButtonText (string yes, string no)
		{
			Yes = yes;
			No = no;
		}

		public string Yes { get; private set; }

		public string No { get; private set; }
	}

	/// <summary>
	/// Modal message dialog with the icon of its kind (DorreNix.DefaultResource.Images.MessageBoxIcon.*).
	/// </summary>
	public static class MessageBox
	{
		public static void Show (string message, MessageBoxImage image)
		{
			Show (message, new ButtonText (LanguageInfo.Dialog_ButtonOK, null), image, null, EnumMainButton.Yes, null);
		}

		/// <summary>
		/// Waits for an answer; closing the dialog answers No.
		/// </summary>
		public static MessageBoxResult Show (string message, ButtonText buttons, MessageBoxImage image, Window parent, EnumMainButton mainButton, string title)
		{
			var dialog = new Dialog (title ?? "", parent ?? ApplicationCurrent.MainWindow, DialogFlags.Modal | DialogFlags.DestroyWithParent);
			try {
				string iconName = "DorreNix.DefaultResource.Images.MessageBoxIcon." + image + ".png";
				var content = new HBox (false, 12);
				content.BorderWidth = 12;
				content.PackStart (new Image (ImageIcon.GetIcon (iconName).ToPixbuf ()), false, false, 0);
				content.PackStart (new Label (message) { UseUnderline = false, Wrap = true, Xalign = 0 }, true, true, 0);
				dialog.VBox.PackStart (content, true, true, 0);
				Widget main = dialog.AddButton (buttons.Yes, ResponseType.Yes);
				if (buttons.No != null) {
					Widget no = dialog.AddButton (buttons.No, ResponseType.No);
					main = mainButton == EnumMainButton.No ? no : main;
				}
				main.Name = "MainButton";
				main.GrabDefault ();
				dialog.ShowAll ();
				return dialog.Run () == (int)ResponseType.Yes ? MessageBoxResult.Yes : MessageBoxResult.No;
			} finally {
				dialog.Destroy ();
			}
		}
	}
}
