/*
 * Collects a name, start frame and end frame for a new AnimationInfo. The constructor builds the
 * widget tree and places two integer entries, limited to 0..10000, into table placeholders. It
 * then swaps in localized captions, wires the handlers, and fills in a free default name and the
 * initial frames. Frame handlers keep start no greater than end by copying one entry's text into
 * the other, and they restore the focus-in value when either entry is blank. OK reconciles the
 * frames, validates the name, sets IsOkClicked and destroys the dialog after a short delay; Cancel
 * and closing destroy it at once with the flag left false.
 */
using System;
using Gtk;
using DorreNix.Model.ViewModel;
using Mono.Unix;
using System.Collections.Generic;
using DorreNix.Core;
using MonoDevelop.Core;
using Modules.Communal.MultiLanguage;
using System.Linq;

namespace Modules.Animation
{   
    public class CreateAnimationInfoDlg : Gtk.Dialog
    {
		private Gtk.Alignment alignment1;
		private Gtk.Table table1;
		private Gtk.Alignment alignment_addEndFrame;
		private Gtk.Alignment alignment_addStratframe;
		private Gtk.Entry entry_name;
		private Gtk.Label label_endFrame;
		private Gtk.Label label_name;
		private Gtk.Label label_stratFrame;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		/// <summary>
		/// Both frame entries accept integers 0..10000, the same ceiling the tree view applies to
		/// edited frames.
		/// </summary>
		private Gtk.EntryIntEx entryStartFrame = new Gtk.EntryIntEx(){MinValue=0,MaxValue=10000,WidthRequest=80,CanFocus=true,IsInteger=true};
		private Gtk.EntryIntEx entryEndFrame = new Gtk.EntryIntEx(){MinValue=0,MaxValue=10000,WidthRequest=80,CanFocus=true,IsInteger=true};
        
		private bool isOkClicked = false;

		/// <summary>
		/// Names already in use; read to pick the default name and to reject duplicates.
		/// </summary>
		private List<string> existsAnimateNames;

		private int maxIndex;

		/// <summary>
		/// Frame value captured when a frame entry gains focus, restored if either entry is found
		/// blank.
		/// </summary>
		private int oldValue = 0;
        
        /// <summary>
        /// Becomes true only after OK passes name validation; closing and Cancel leave it false.
        /// </summary>
        public bool IsOkClicked
		{
			get{return isOkClicked;}
		}

		public CreateAnimationInfoDlg (List<string> existsAnimatNames, int currentindex, int maxIndex)
		{
			this.Build();			
			Gtk.WindowStyleExtend.SetToDialogStyle(this,DorreNix.Core.Services.MainWindow,true,true,true);	
			this.AllowGrow = false;
			// Overrides the 200x160 request set in Build.
			this.SetSizeRequest (300, 170);
			this.maxIndex = maxIndex;
			this.existsAnimateNames = existsAnimatNames;

			InitView();
			InitMultiLanuage();
			InitEvent();
			// currentindex serves as the start and maxIndex as the end candidate.
			InitValue(currentindex, maxIndex);

			ShowAll();
		}

		/// <summary>
		/// Table layout: row 0 holds the name label and entry, and rows 1 and 2 hold the start and
		/// end labels beside empty Alignments that InitView fills with the integer entries. The
		/// captions set here are replaced by InitMultiLanuage.
		/// </summary>
		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			this.WidthRequest = 200;
			this.HeightRequest = 160;
			this.Name = "Modules.Animation.CreateAnimationInfoDlg";
			this.WindowPosition = WindowPosition.CenterOnParent;

			Gtk.VBox w1 = this.VBox;
			w1.Name = "dialog1_VBox";
			w1.BorderWidth = 2;

			this.alignment1 = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment1.Name = "alignment1";
			this.alignment1.LeftPadding = 20;
			this.alignment1.TopPadding = 20;
			this.alignment1.RightPadding = 20;
			this.alignment1.BottomPadding = 10;

			this.table1 = new Gtk.Table(3, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 10;
			this.table1.ColumnSpacing = 6;

			this.alignment_addEndFrame = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_addEndFrame.Name = "alignment_addEndFrame";
			this.table1.Add(this.alignment_addEndFrame);
			Gtk.Table.TableChild w2 = (Gtk.Table.TableChild)this.table1[this.alignment_addEndFrame];
			w2.TopAttach = 2;
			w2.BottomAttach = 3;
			w2.LeftAttach = 1;
			w2.RightAttach = 2;
			w2.YOptions = AttachOptions.Fill;

			this.alignment_addStratframe = new Gtk.Alignment(0.5F, 0.5F, 1F, 1F);
			this.alignment_addStratframe.Name = "alignment_addStratframe";
			this.table1.Add(this.alignment_addStratframe);
			Gtk.Table.TableChild w3 = (Gtk.Table.TableChild)this.table1[this.alignment_addStratframe];
			w3.TopAttach = 1;
			w3.BottomAttach = 2;
			w3.LeftAttach = 1;
			w3.RightAttach = 2;
			w3.YOptions = AttachOptions.Fill;

			this.entry_name = new Gtk.Entry();
			this.entry_name.CanFocus = true;
			this.entry_name.Name = "entry_name";
			this.entry_name.IsEditable = true;
			this.entry_name.InvisibleChar = '●';
			this.table1.Add(this.entry_name);
			Gtk.Table.TableChild w4 = (Gtk.Table.TableChild)this.table1[this.entry_name];
			w4.LeftAttach = 1;
			w4.RightAttach = 2;
			w4.YOptions = AttachOptions.Fill;

			this.label_endFrame = new Gtk.Label();
			this.label_endFrame.Name = "label_endFrame";
			this.label_endFrame.Xalign = 1F;
			this.label_endFrame.LabelProp = Catalog.GetString("结束帧");
			this.table1.Add(this.label_endFrame);
			Gtk.Table.TableChild w5 = (Gtk.Table.TableChild)this.table1[this.label_endFrame];
			w5.TopAttach = 2;
			w5.BottomAttach = 3;
			w5.XOptions = AttachOptions.Fill;
			w5.YOptions = AttachOptions.Fill;

			this.label_name = new Gtk.Label();
			this.label_name.Name = "label_name";
			this.label_name.Xalign = 1F;
			this.label_name.LabelProp = Catalog.GetString("名称");
			this.table1.Add(this.label_name);
			Gtk.Table.TableChild w6 = (Gtk.Table.TableChild)this.table1[this.label_name];
			w6.XOptions = AttachOptions.Fill;
			w6.YOptions = AttachOptions.Fill;

			this.label_stratFrame = new Gtk.Label();
			this.label_stratFrame.Name = "label_stratFrame";
			this.label_stratFrame.Xalign = 1F;
			this.label_stratFrame.LabelProp = Catalog.GetString("起始帧");
			this.table1.Add(this.label_stratFrame);
			Gtk.Table.TableChild w7 = (Gtk.Table.TableChild)this.table1[this.label_stratFrame];
			w7.TopAttach = 1;
			w7.BottomAttach = 2;
			w7.XOptions = AttachOptions.Fill;
			w7.YOptions = AttachOptions.Fill;

			this.alignment1.Add(this.table1);
			w1.Add(this.alignment1);
			Gtk.Box.BoxChild w8 = (Gtk.Box.BoxChild)w1[this.alignment1];
			w8.Position = 0;
			w8.Expand = false;
			w8.Fill = false;

			Gtk.HButtonBox w9 = this.ActionArea;
			w9.Name = "dialog1_ActionArea";
			w9.Spacing = 10;
			w9.BorderWidth = 5;
			w9.LayoutStyle = ButtonBoxStyle.End;

			this.buttonCancel = new Gtk.Button();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseStock = true;
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Label = "gtk-cancel";
			// The buttons carry Cancel and Ok response codes, but closing is done by the Clicked
			// handlers wired in InitEvent.
			this.AddActionWidget(this.buttonCancel, ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild w10 = (Gtk.ButtonBox.ButtonBoxChild)w9[this.buttonCancel];
			w10.Expand = false;
			w10.Fill = false;

			this.buttonOk = new Gtk.Button();
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseStock = true;
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Label = "gtk-ok";
			this.AddActionWidget(this.buttonOk, ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild w11 = (Gtk.ButtonBox.ButtonBoxChild)w9[this.buttonOk];
			w11.Position = 1;
			w11.Expand = false;
			w11.Fill = false;

			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			this.DefaultWidth = 313;
			this.DefaultHeight = 190;
			this.Show();
		}

		private void InitView()
		{
			// The widget name lets style rules target OK as the main button; on Windows, OK is
			// moved before Cancel.
			this.buttonOk.Name = "MainButton";
			if(Platform.IsWindows)
			{
				((ButtonBox.ButtonBoxChild)this.ActionArea[this.buttonCancel]).Position = 1;
				((ButtonBox.ButtonBoxChild)this.ActionArea[this.buttonOk]).Position = 0;
			}
			alignment_addStratframe.Add(entryStartFrame);
			alignment_addEndFrame.Add(entryEndFrame);

			this.entry_name.MaxLength = 50;
		}

		private void InitMultiLanuage()
		{
			buttonOk.Label = LanguageInfo.Dialog_ButtonOK;
			buttonCancel.Label = LanguageInfo.Dialog_ButtonCancel;
			label_name.LabelProp = LanguageInfo.Display_Name;
			label_stratFrame.LabelProp = LanguageInfo.Animation_StratFrame;
			label_endFrame.LabelProp = LanguageInfo.Animation_EndFrame;
			this.Title = LanguageInfo.Animation_AnimationListMenu_AddAnimation;
		}

		private void InitEvent()
		{
			// Focus entering either frame entry also runs the name check, so moving away from the
			// name field reports a bad name. The start entry listens to EntryValueChanged, while
			// the end entry listens to EntryValueCommitChanged.
			entry_name.EditingDone += entry_name_EditingDone;
            entryStartFrame.EntryValueChanged += entryStartFrame_Changed;
            entryEndFrame.FocusInEvent += entry_name_EditingDone;
            entryStartFrame.FocusInEvent += entry_name_EditingDone;
			this.entryEndFrame.FocusInEvent += entryEndFrame_FocusInEvent;
			this.entryStartFrame.FocusInEvent += entryStartFrame_FocusInEvent;
            entryEndFrame.EntryValueCommitChanged += entryEndFrame_Changed;
			buttonOk.Clicked += buttonOk_Clicked;
            this.DeleteEvent += DestoryDialog;
            buttonCancel.Clicked += DestoryDialog;
		}
        
        /// <summary>
        /// Builds the result by parsing the current text of both frame entries.
        /// </summary>
        public AnimationInfo CreateAnimationInfo()
		{
		
			return new AnimationInfo(entry_name.Text, int.Parse(entryStartFrame.Text), int.Parse(entryEndFrame.Text));
		}
        
        /// <summary>
        /// The end is raised to the start when smaller: start 12 with end 8 gives 12 for both.
        /// </summary>
        private void InitValue(int start, int end)
		{
			entry_name.Text = GetDefaultActionName();
			entryStartFrame.Value = start;
			entryEndFrame.Value = (start > end ? start : end);
		}
        
        /// <summary>
        /// Tries animation0, animation1 and so on, and returns the first name not in the list; with
        /// animation0 and animation1 taken it returns animation2. The loop ends because the list is
        /// finite.
        /// </summary>
        private string GetDefaultActionName()
		{
			int index = 0;
			while(true)
			{
                string name = "animation" + index;
				if (!existsAnimateNames.Contains(name))
				{
					return name;
				}
				index++;
			}
		}
        
		/// <summary>
		/// Returns an empty string when the name is valid, otherwise the first failing message in
		/// the order blank, special characters, duplicate. Duplicate matching is exact through
		/// List.Contains.
		/// </summary>
		private string AnimationNameDetection()
		{
			string error = string.Empty;
            string animationName = entry_name.Text;
            if (string.IsNullOrWhiteSpace(animationName))
            {
                error = LanguageInfo.MessageBox_Content67;
            }
            else if (RegexModel.HasSpecialCharacter(animationName))
            {
                error = LanguageInfo.MessageBox205_NotIncludeSpecialChar;
            }
            else if (existsAnimateNames.Contains(animationName))
            {
                error = string.Format (LanguageInfo.MessageBox231_NameExistsWarrning, animationName);
            }
            return error;
		}

		void entryStartFrame_FocusInEvent(object o, FocusInEventArgs args)
		{
			oldValue = (int)entryStartFrame.Value;
		}
		
		void entryEndFrame_FocusInEvent(object o, FocusInEventArgs args)
		{
			oldValue = (int)entryEndFrame.Value;
		}
        
		/// <summary>
		/// If either entry is blank, the end is put back to the focus-in value. Otherwise an end
		/// below the start drags the start down: start 40 with an end committed as 25 sets the
		/// start to 25.
		/// </summary>
		void entryEndFrame_Changed(object sender, EventArgs e)
		{
            if ((string.IsNullOrWhiteSpace(entryEndFrame.Text)) || (string.IsNullOrWhiteSpace(entryStartFrame.Text)))
            {
                entryEndFrame.Value = oldValue;
                return;
            }
            int end = int.Parse(entryEndFrame.Text);
            int start = int.Parse(entryStartFrame.Text);

            if (end < start)
                this.entryStartFrame.Text = this.entryEndFrame.Text;
		}
		
		/// <summary>
		/// Mirror for the start: a start of 70 with an end of 50 copies 70 into the end, so start
		/// never exceeds end.
		/// </summary>
		void entryStartFrame_Changed(object sender, EventArgs e)
		{
            if ((string.IsNullOrWhiteSpace(entryEndFrame.Text)) || (string.IsNullOrWhiteSpace(entryStartFrame.Text)))
            {
                entryStartFrame.Value = oldValue;
                return;
            }
            int start = int.Parse(entryStartFrame.Text);
            int end = int.Parse(entryEndFrame.Text);

            if (start > end)
                this.entryEndFrame.Text = this.entryStartFrame.Text;
		}

		void entry_name_EditingDone (object sender, EventArgs e)
        {
            string error = AnimationNameDetection();
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, MessageBoxImage.Error);
                this.entry_name.GrabFocus();
            }
        }
        
		/// <summary>
		/// Both reconcile handlers run first with null arguments, which they never read, so blank
		/// entries go back to the focus-in value and start is at most end. On success the dialog is
		/// destroyed 100 ms later by a one-shot timeout; on failure it stays open with the name
		/// field focused.
		/// </summary>
		void buttonOk_Clicked (object sender, EventArgs e)
        {
            entryStartFrame_Changed(null, null);
            entryEndFrame_Changed(null, null);

            string error = AnimationNameDetection();
            if (string.IsNullOrEmpty(error))
            {
				isOkClicked = true;
				GLib.Timeout.Add(100, DestoryTimeout);
            }
            else
            {
                MessageBox.Show(error, MessageBoxImage.Error);
                this.entry_name.GrabFocus();
            }
        }
        
		/// <summary>
		/// Returning false makes the timeout fire only once.
		/// </summary>
		private bool DestoryTimeout()
		{
            this.Destroy();
			return false;
		}

        /// <summary>
        /// Handles both the window's delete event and the Cancel click; ConnectBefore runs it ahead
        /// of the default handlers.
        /// </summary>
        [GLib.ConnectBefore]
        private void DestoryDialog(object sender, EventArgs e)
        {
            this.Destroy();
        }
    }
}
