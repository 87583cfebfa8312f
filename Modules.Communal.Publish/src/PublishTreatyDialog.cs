using System;
using System.IO;

using Gtk;

using DorreNix.Basic;

using Modules.Communal.MultiLanguage;

namespace Modules.Communal.Publish
{
	public partial class PublishTreatyDialog : Gtk.Dialog
	{
		/// <summary>
		/// The treaty text is read from this file under the "Publish" folder beside the assembly; a
		/// missing file makes File.OpenText throw out of the constructor, after Build has shown the dialog.
		/// </summary>
		const string TreatyTextFileName = "CCF_Treaty.dat";
		/// <summary>
		/// Build must run before Init, because Init writes to widgets that only exist once Build
		/// has created them.
		/// </summary>
		public PublishTreatyDialog()
		{
			this.Build();

			Init();
		}

		/// <summary>
		/// Stays false unless the agree button is clicked, so closing the window or pressing cancel
		/// both count as declining.
		/// </summary>
		public bool IsOK { get; private set; }

		void Init()
		{
			IsOK = false;

            SetNSWindowStyle.SetToDialogStyle(this, null, true, true, true);
			
			// 交换按钮的位置，以符合习惯
			ChangeButtonPosition();
			// 多语言
			SetMultiLanguage();

            textview_treaty.WrapMode = Gtk.WrapMode.WordChar;

			string modulesDirectory = Option.AssemblyPath;
            string treatyFileName = System.IO.Path.Combine(modulesDirectory, "Publish", TreatyTextFileName);
            // If ReadToEnd throws, Close is skipped and the reader stays open until collected.
            StreamReader sr = File.OpenText(treatyFileName);
            this.textview_treaty.Buffer.Text = sr.ReadToEnd();
            sr.Close();
		}

		void SetMultiLanguage()
		{
			this.Title = LanguageInfo.Dialog_CCF_Treaty;
			this.label_treaty.Text = LanguageInfo.Dialog_CCF_FullTreaty;
			this.label_info.Text = LanguageInfo.Dialog_CCF_Info;
			this.buttonAccept.Label = LanguageInfo.Dialog_ButtonAgree;
			this.buttonCancel.Label = LanguageInfo.Dialog_ButtonDontAgree;
		}

		void ChangeButtonPosition()
		{
			if (MonoDevelop.Core.Platform.IsWindows)
			{
				// 按钮位置与windows上的相反，借此做个调换
				// Each button is looked up through the action area's child wrapper so its slot can
				// be changed without removing it.
				ButtonBox.ButtonBoxChild agreeChild = this.ActionArea[this.buttonAccept] as ButtonBox.ButtonBoxChild;
				ButtonBox.ButtonBoxChild disagreeChild = this.ActionArea[this.buttonCancel] as ButtonBox.ButtonBoxChild;
				// On Windows the agree button goes to slot 0 and the cancel button to slot 1, the
				// reverse of the order Build sets.
				agreeChild.Position = 0;
				disagreeChild.Position = 1;
			}
		}

		protected void OnBtnAcceptClicked(object sender, EventArgs e)
		{
			// The flag is set before Destroy so the caller can read the answer after the dialog is
			// gone.
			IsOK = true;
			this.Destroy();
		}
	}
}
