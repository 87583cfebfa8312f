/*
 * Runs a modal dialog that asks for a start frame and a frame interval, plus a check box for
 * appending the first frame at the end. The constructor that takes values builds the widgets, adds
 * the two integer entries, localizes the text and then fills in the given values. The caller reads
 * the results back through GetStartFrameIndex, GetInterval and IsCopyFirstFrameToFinal.
 */
using DorreNix.Core;

namespace Modules.Animation
{
	public partial class CreateSerialFrameDlg : Gtk.Dialog
	{
		/// <summary>
		/// The start index is limited to the range 0 to 10000.
		/// </summary>
		Gtk.EntryIntEx entryStartbox = new Gtk.EntryIntEx
		{
			MinValue = 0,
			MaxValue = 10000,
			WidthRequest = 80,
			CanFocus = true,
			IsInteger = true,
		};
		/// <summary>
		/// Minimum 1, so the interval the entry accepts can never be zero.
		/// </summary>
		Gtk.EntryIntEx entryIntervalbox = new Gtk.EntryIntEx
		{
			MinValue = 1,
			MaxValue = 10000,
			WidthRequest = 80,
			CanFocus = true,
			IsInteger = true,
		};
	
	
		/// <summary>
		/// Only builds the widget tree; the entries, localized text and close handler are not
		/// added.
		/// </summary>
		public CreateSerialFrameDlg()
		{
			Build();
		}
		
		/// <summary>
		/// Order matters: Build creates the alignments that InitView fills with the entries, and
		/// the values can only be set once the entries are in place. For example,
		/// CreateSerialFrameDlg(12) opens with start 12 and interval 5.
		/// </summary>
		public CreateSerialFrameDlg(int startIndex, int interval = 5)
		{
			this.Build();
			InitView();
			InitMultiLanuage();
			InitEvent();

			this.entryStartbox.Value = startIndex;
			this.entryIntervalbox.Value = interval;
			this.ShowAll();
		}
		
		private void InitView()
		{
			Gtk.WindowStyleExtend.SetToDialogStyle(this, Services.MainWindow, true, true, true);

			AllowGrow = false;
			// These lines replace the width of 80 set in the field initializers.
			entryStartbox.WidthRequest = 20;
			entryIntervalbox.WidthRequest = 20;
			duplicateCheckBtn.Active = false;
			buttonOk.Name = "MainButton";

			// On Windows the button positions are swapped, so OK comes before Cancel.
			if (MonoDevelop.Core.Platform.IsWindows)
			{
				((Gtk.ButtonBox.ButtonBoxChild)this.ActionArea[this.buttonCancel]).Position = 1;
				((Gtk.ButtonBox.ButtonBoxChild)this.ActionArea[this.buttonOk]).Position = 0;
			}
			alignment_startbox.Add(entryStartbox);
			alignment_intervalbox.Add(entryIntervalbox);

		}

		private void InitEvent()
		{
			this.DeleteEvent += this.CreateSerialFrameDlg_DeleteEvent;
		}

		/// <summary>
		/// ConnectBefore runs this handler ahead of the default delete handling, so closing the
		/// window destroys the dialog.
		/// </summary>
		[GLib.ConnectBefore()]
		void CreateSerialFrameDlg_DeleteEvent(object o, Gtk.DeleteEventArgs args)
		{
			this.Destroy();
		}

		public int GetStartFrameIndex()
		{
			// The cast drops any fractional part of the entry value.
			return (int)this.entryStartbox.Value;
		}

		public int GetInterval()
		{
			return (int)this.entryIntervalbox.Value;
		}

		public bool IsCopyFirstFrameToFinal
		{
			get
			{
				return this.duplicateCheckBtn.Active;
			}
		}

		private void InitMultiLanuage()
		{
			this.Title = Modules.Communal.MultiLanguage.LanguageInfo.Resource_Menu_CreateSerialFrames;
			this.buttonOk.Label = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonOK;
			this.buttonCancel.Label = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonCancel;
			this.framelable1.LabelProp = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_Text_Frame;
			this.framelable2.LabelProp = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_Text_Frame;
			this.startlabel.LabelProp = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_MenuText_Begin;
			this.intervalabel.LabelProp = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_MenuText_Duration;
			this.duplicateCheckBtn.Label = Modules.Communal.MultiLanguage.LanguageInfo.UIAnimation_AppendBeginFrame;
		}
	}
}
