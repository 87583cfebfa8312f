using System;
using System.Collections.Generic;
using DorreNix.Core.Projects.Cmd;
using Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Communal.SolnoriaAdapter;
using Modules.Communal.StartAutoRecover;

namespace Modules.Communal.ProjectSetting
{
	/// <summary>
	/// The project settings page that GlobalCommand.ProjectSettingCmd asks for: an entry for each
	/// packaging parameter of that page; OK stores them in the solution's user data.
	/// </summary>
	public class ProjectSettingDialog : Dialog
	{
		/// <summary>
		/// One row of a page: its label and how to read and write its value in PackageParams.
		/// </summary>
		class Field
		{
			public string Label;
			public Func<PackageParams, string> Get;
			public Action<PackageParams, string> Set;
		}

		/// <summary>
		/// Labels are read once, when the class first loads, so a later change to LanguageInfo does
		/// not reach these rows.
		/// </summary>
		static readonly Dictionary<EnumProjectSetting, Field[]> pages = new Dictionary<EnumProjectSetting, Field[]> {
			{ EnumProjectSetting.Android, new[] {
				new Field { Label = LanguageInfo.Package_Package_Logo, Get = p => p.Android_PackageName, Set = (p, v) => p.Android_PackageName = v },
				new Field { Label = LanguageInfo.Package_Android_Version, Get = p => p.AndroidVersion, Set = (p, v) => p.AndroidVersion = v } } },
			{ EnumProjectSetting.iOS, new[] {
				new Field { Label = LanguageInfo.Package_Package_Logo, Get = p => p.iOS_BundleID, Set = (p, v) => p.iOS_BundleID = v },
				new Field { Label = LanguageInfo.Package_iOS_Tag, Get = p => p.iOS_Target, Set = (p, v) => p.iOS_Target = v } } },
			{ EnumProjectSetting.SolnoriaCodeIDE, new[] {
				new Field { Label = LanguageInfo.Dialog_New_EngineVersion, Get = p => p.FrameworkVersion, Set = (p, v) => p.FrameworkVersion = v } } }
		};

		/// <summary>
		/// Needs a key for every page in pages, because the constructor reads the title first.
		/// </summary>
		static readonly Dictionary<EnumProjectSetting, string> titles = new Dictionary<EnumProjectSetting, string> {
			{ EnumProjectSetting.Android, LanguageInfo.Package_Android_Setting },
			{ EnumProjectSetting.iOS, LanguageInfo.Package_iOS_Setting },
			{ EnumProjectSetting.SolnoriaCodeIDE, LanguageInfo.Dialog_Publish_CodeIDE }
		};

		readonly Field[] fields;
		readonly Entry[] entries;

		/// <summary>
		/// Shows the page the command's parameter names, modal above the window that has the focus.
		/// </summary>
		public static void Open (object page)
		{
			// page must be a boxed EnumProjectSetting, or the cast throws. A value with no entry
			// in titles throws KeyNotFoundException. ShowAll returns at once, and saving happens
			// in OnResponse.
			new ProjectSettingDialog ((EnumProjectSetting)page).ShowAll ();
		}

		public ProjectSettingDialog (EnumProjectSetting page)
			: base (LanguageInfo.ProjSetting + " - " + titles [page], MonoDevelop.Ide.MessageService.GetDefaultModalParent (), DialogFlags.Modal | DialogFlags.DestroyWithParent)
		{
			Page = page;
			fields = pages [page];
			entries = new Entry[fields.Length];
			PackageParams parameters = ProjectSettingService.Instance.PackageParams;
			// One row per field: the label in column 0, right-aligned, and the entry in column 1.
			var table = new Table ((uint)fields.Length, 2, false) { RowSpacing = 6, ColumnSpacing = 12, BorderWidth = 18 };
			for (uint i = 0; i < fields.Length; i++) {
				table.Attach (new Label (fields [i].Label) { Xalign = 1 }, 0, 1, i, i + 1, AttachOptions.Fill, AttachOptions.Fill, 0, 0);
				// A null parameter shows as an empty entry, so OK then stores "" for it.
				entries [i] = new Entry (fields [i].Get (parameters) ?? "") { WidthChars = 30 };
				table.Attach (entries [i], 1, 2, i, i + 1);
			}
			VBox.PackStart (table, true, true, 0);
			AddButton (LanguageInfo.Dialog_ButtonCancel, ResponseType.Cancel);
			AddButton (LanguageInfo.Dialog_ButtonOK, ResponseType.Ok);
			Response += OnResponse;
		}

		public EnumProjectSetting Page { get; private set; }

		void OnResponse (object sender, ResponseArgs args)
		{
			if (args.ResponseId == ResponseType.Ok) {
				// Read again at OK rather than kept from opening, so the values go into the
				// service's current PackageParams.
				PackageParams parameters = ProjectSettingService.Instance.PackageParams;
				for (int i = 0; i < fields.Length; i++)
					fields [i].Set (parameters, entries [i].Text);
				// Saved once, after every field is set.
				StartRecoverService.Instance.SaveUserData ();
			}
			// Every response, including closing the window, destroys the dialog; only OK stores
			// the values.
			Destroy ();
		}
	}
}
