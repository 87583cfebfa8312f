/*
 * Lets the user pick where the current project is published (as resources, to CodeIDE, or to VS
 * off the Mac and Xcode on the Mac) and stores that choice. The constructor builds the widgets,
 * drops the other platform's option, disables options that PublishHelper rules out, selects the
 * stored choice, and then hooks up the buttons and sets the localized text. The choice is written
 * to ProjectSettingService's package parameters and persisted through StartRecoverService only
 * when OK is pressed; Cancel writes nothing.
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
	public partial class ExportProjectSettingDialog : Gtk.Dialog
	{
		/// <summary>
		/// Holds the stored setting after construction and the picked one after OK, so a caller can
		/// read it once the dialog has responded.
		/// </summary>
		public EnumPublishSetting enumPublishSetting;
		public ExportProjectSettingDialog()
		{
			this.Build();
			// The flags are SetToDialogStyle's closable, modal and skipTaskbar.
			this.SetToDialogStyle(Services.MainWindow,true,true,true);
			this.AllowGrow  = false;
			this.SetSizeRequest(380,220);
			
			// The order matters: InitView removes the unused option before InitRadiobutton selects
			// one, and clicks are hooked up only after the stored state is in place.
			InitView();
			InitRadiobutton();
			InitEvent();
			InitMultiLanguage();
		}
		
		private void InitView()//初始化界面显示
		{
			this.button_OK.Name = "MainButton";
			// On the Mac, Cancel moves before OK and the VS option is dropped; elsewhere the Xcode
			// option is dropped. Either way, three radio buttons remain.
			if(Platform.IsMac)
			{
				((Box.BoxChild)(this.hbox2 [this.button_OK])).Position = 1;
				((Box.BoxChild)(this.hbox2 [this.button_Cancel])).Position = 0;
				this.vbox_radio.Remove (this.radiobutton_VS);
				
			} else {
				this.vbox_radio.Remove(this.radiobutton_Xcode);
			}
			button_OK.WidthRequest = 84;
			button_Cancel.WidthRequest = 84;
			button_setting.WidthRequest = 84;
			RefreshExportProject();
		}
		
		private void InitRadiobutton()
		{
			// A stored value that has no case below, or names the option InitView removed, leaves
			// the first button of the group, the resource option, active.
			enumPublishSetting = ProjectSettingService.Instance.PackageParams.PublishSetting;
			switch (enumPublishSetting)
			{
			case EnumPublishSetting.ExportProject:
				radiobutton_resource.Active = true;
				break;
			case EnumPublishSetting.CodeIDE:
				radiobutton_codeIDE.Active = true;
				break;
			case EnumPublishSetting.VS:
				radiobutton_VS.Active = !Platform.IsMac;
				break;
			case EnumPublishSetting.Xcode:
				radiobutton_Xcode.Active = Platform.IsMac;
				break;
			default:
				break;
			}
		}
		
		
		private void InitMultiLanguage()
		{
			button_OK.Label = MultiLanguage.LanguageInfo.Dialog_ButtonOK;
			button_Cancel.Label = MultiLanguage.LanguageInfo.Dialog_ButtonCancel;
			this.Title = MultiLanguage.LanguageInfo.Menu_Project_Publish;
			GtkLabel6.LabelProp = MultiLanguage.LanguageInfo.Dialog_PublishType;
			
			radiobutton_resource.Label = MultiLanguage.LanguageInfo.Menu_File_PublishRes;
			radiobutton_codeIDE.Label = MultiLanguage.LanguageInfo.Dialog_Publish_CodeIDE;
			radiobutton_VS.Label = MultiLanguage.LanguageInfo.Dialog_Publish_VS;
			radiobutton_Xcode.Label = MultiLanguage.LanguageInfo.Dialog_Publish_Xcode;
			button_setting.Label = MultiLanguage.LanguageInfo.Dialog_Publish_Setting;
		}
		
		private void InitEvent()
		{
			button_Cancel.Clicked += button_Cancel_Clicked;
			button_OK.Clicked += button_OK_Clicked;
			button_setting.Clicked += button_setting_Clicked;
		}
		
		private void RefreshExportProject()
		{
			// With no selected solution nothing is disabled, and the resource option is never
			// disabled here.
			if(Services.ProjectOperations.CurrentSelectedSolution != null)
			{
				this.radiobutton_codeIDE.Sensitive = PublishHelper.CanPublishToSolnoriaCodeIDE();
				this.radiobutton_VS.Sensitive =	PublishHelper.CanPublishToVS();
				this.radiobutton_Xcode.Sensitive = PublishHelper.CanPublishToXcode();
			}
		}
		
		void SaveUserData()
		{
			// The first active button in this order decides the value. The final else maps to
			// Xcode, the only option left once the other three are inactive.
			if(radiobutton_resource.Active)
			{
				enumPublishSetting = EnumPublishSetting.ExportProject;
			}else if(radiobutton_codeIDE.Active)
			{
				enumPublishSetting = EnumPublishSetting.CodeIDE;
			}else if(radiobutton_VS.Active)
			{
				enumPublishSetting = EnumPublishSetting.VS;
			}else{
				enumPublishSetting = EnumPublishSetting.Xcode;
			}
			// The shared package parameters are updated before StartRecoverService saves user
			// data, so that save includes the new choice.
			ProjectSettingService.Instance.PackageParams.PublishSetting = enumPublishSetting;
			StartRecoverService.Instance.SaveUserData();
		}
		
		#region events call back
		private void button_setting_Clicked (object sender, EventArgs e)
		{
			// Opens the CodeIDE project settings whatever option is selected, and leaves this
			// dialog open.
			GlobalCommand.ProjectSettingCmd.RaiseExecute(EnumProjectSetting.SolnoriaCodeIDE);
		}
		
		private void button_OK_Clicked (object sender, EventArgs e)
		{
			// Saving before Respond means the stored setting is already updated when the caller
			// sees the Ok response.
			SaveUserData();
			this.Respond(Gtk.ResponseType.Ok);
		}
		private void button_Cancel_Clicked (object sender, EventArgs e)
		{
			// Nothing is saved, and enumPublishSetting keeps the value loaded at construction.
			this.Respond(Gtk.ResponseType.Cancel);
		}
		#endregion
	}
}
