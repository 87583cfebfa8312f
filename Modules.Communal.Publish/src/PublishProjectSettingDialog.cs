/*
 * Lets the user choose which platforms to package for, Android and iOS (iOS only off Windows), and
 * stores the choice as one EnumPlatform value. The constructor builds the widgets, drops the iOS
 * row on Windows, checks the boxes that match the stored value, syncs OK's sensitivity, and then
 * hooks up events and localized text. The settings buttons open per-platform project settings
 * without closing the dialog. Only OK writes the choice into the package parameters and persists
 * it through StartRecoverService.
 */
using System;
using Gtk;
using Mono.Addins;
using MonoDevelop.Core;
using MonoDevelop.Ide;

using DorreNix.Core;
using DorreNix.Core.Commands;
using DorreNix.Core.Gui;
using DorreNix.Core.Projects;
using DorreNix.Core.Projects.Cmd;
using Modules.Communal.SolnoriaAdapter;
using Modules.Communal.ProjectSetting;
using Modules.Communal.StartAutoRecover;

namespace Modules.Communal.Publish
{
	public partial class PublishProjectSettingDialog : Gtk.Dialog
	{
		/// <summary>
		/// Loaded from the package parameters at construction and replaced on OK by the value built
		/// from the two boxes.
		/// </summary>
		public EnumPlatform enumPlatform;
		public PublishProjectSettingDialog()
		{
			this.Build();
			this.SetToDialogStyle(Services.MainWindow,true,true,true);
			this.AllowGrow  = false;
			this.SetSizeRequest(370,210);
			
			// The iOS row is removed before the boxes are set, and the events are attached last,
			// after the stored state is in place.
			InitView();
			InitCheckBox();
			InitEvent();
			InitMultiLanguage();
		}
		
		private void InitView()//初始化界面显示
		{
			this.buttonOk.Name = "MainButton";
			// On Windows, OK moves before Cancel, the iOS row is removed, and the minimum height
			// drops from 210 to 170 to match the single remaining row.
			if(Platform.IsWindows)
			{
				((Box.BoxChild)(this.ActionArea [this.buttonCancel])).Position = 1;
				((Box.BoxChild)(this.ActionArea [this.buttonOk])).Position = 0;
				this.vbox2.Remove(this.hbox1);
				this.SetSizeRequest(370,170);
			}
			this.button_android.WidthRequest = 84;
			this.button_ios.WidthRequest = 84;
		}
		
		/// <summary>
		/// A stored None, or any value with no case here, leaves both boxes clear. On Windows, where
		/// InitView removed the iOS row, iOS stays clear.
		/// </summary>
		private void InitCheckBox()
		{
			enumPlatform = ProjectSettingService.Instance.PackageParams.Platform;
			switch (enumPlatform) {
			case EnumPlatform.Android:
				checkbutton_android.Active = true;
				break;
			case EnumPlatform.IOS:
				checkbutton_ios.Active = !Platform.IsWindows;
				break;
			case EnumPlatform.All:
				checkbutton_android.Active = true;
				checkbutton_ios.Active = !Platform.IsWindows;
				break;
			}
			// Handlers are attached later, in InitEvent, so setting Active above never reaches
			// checkbuttonClicked. Calling it directly makes OK's sensitivity match the loaded
			// boxes.
			checkbuttonClicked(this, EventArgs.Empty);
		}
		
		private void InitMultiLanguage()
		{
			buttonOk.Label = MultiLanguage.LanguageInfo.Dialog_ButtonOK;
			buttonCancel.Label = MultiLanguage.LanguageInfo.Dialog_ButtonCancel;
			this.Title = MultiLanguage.LanguageInfo.Dialog_PackageProject;
			GtkLabel6.LabelProp = MultiLanguage.LanguageInfo.Dialog_PackageType;
			
			checkbutton_android.Label = MultiLanguage.LanguageInfo.Dialog_Publish_Android;
			checkbutton_ios.Label = MultiLanguage.LanguageInfo.Dialog_Publish_iOS;
			button_android.Label = MultiLanguage.LanguageInfo.Dialog_Publish_Setting;
			button_ios.Label = MultiLanguage.LanguageInfo.Dialog_Publish_Setting;
		}
		
		private void InitEvent()
		{
			buttonCancel.Clicked += button_Cancel_Clicked;
			buttonOk.Clicked += button_OK_Clicked;
			button_ios.Clicked += button_ios_Clicked;
			button_android.Clicked += button_android_Clicked;
			// Both boxes share one handler, because OK's sensitivity depends on the pair and not
			// on which box changed.
			checkbutton_ios.Clicked += checkbuttonClicked;
			checkbutton_android.Clicked += checkbuttonClicked;
		}
		
		void SaveUserData()
		{
			// Maps the pair of boxes to one value: both checked gives All, one gives that
			// platform, and neither gives None. On Windows iOS is always clear, so the result
			// there is Android or None.
			if(checkbutton_android.Active && checkbutton_ios.Active)
			{
				enumPlatform = EnumPlatform.All;
			}
			else if(checkbutton_android.Active && !checkbutton_ios.Active)
			{
				enumPlatform = EnumPlatform.Android;
			}
			else if(!checkbutton_android.Active && checkbutton_ios.Active)
			{
				enumPlatform = EnumPlatform.IOS;
			}else{
				enumPlatform = EnumPlatform.None;
			}
			// The package parameters are updated before StartRecoverService saves user data, so
			// that save includes the new platform value.
			ProjectSettingService.Instance.PackageParams.Platform = enumPlatform;
			StartRecoverService.Instance.SaveUserData();
		}
		
		#region events call back
		/// <summary>
		/// OK stays disabled while no target is checked, so the save has at least one platform.
		/// InitCheckBox runs it once for the stored choice.
		/// </summary>
		private void checkbuttonClicked (object sender, EventArgs e)
		{
			if(!checkbutton_android.Active && !checkbutton_ios.Active)
			{
				buttonOk.Sensitive = false;
			}else{
				buttonOk.Sensitive = true;
			}
		}
		private void button_android_Clicked (object sender, EventArgs e)
		{
			// Opens the Android project settings; this dialog stays open and its boxes are
			// unchanged.
			GlobalCommand.ProjectSettingCmd.RaiseExecute(EnumProjectSetting.Android);
		}
		private void button_ios_Clicked (object sender, EventArgs e)
		{
			GlobalCommand.ProjectSettingCmd.RaiseExecute(EnumProjectSetting.iOS);
		}
		
		private void button_OK_Clicked (object sender, EventArgs e)
		{
			// Saving before Respond means the stored platform is already updated when the caller
			// sees Ok.
			SaveUserData();
			this.Respond(Gtk.ResponseType.Ok);
		}
		private void button_Cancel_Clicked (object sender, EventArgs e)
		{
			// Closes without saving, and enumPlatform keeps the value loaded at construction.
			this.Respond(Gtk.ResponseType.Cancel);
		}
		
		#endregion
	}
}
