/*
 * Shows animation actions as an editable three-column list of name, start frame and end frame,
 * backed by a ListStore whose fourth column holds each row's AnimationInfo. A double-click records
 * the clicked row and column, and a short timeout then makes that column's renderer editable and
 * opens an editor on the cell. All three renderers share the same edit handlers. Editing start
 * captures the Entry and adds digit filtering and wheel stepping for frame columns. Both commit
 * and cancel write changed text back to the store and to the AnimationInfo, with frames clamped to
 * 0..MAXVALUE and start kept no greater than end.
 */
using System;
using Gdk;
using Cairo;
using Gtk;
using DorreNix.Model.ViewModel;
using DorreNix.Lib.Prism;
using DorreNix.Core;
using Modules.Communal.MultiLanguage;
using System.Text.RegularExpressions;
using Modules.Animation.Event;

namespace Modules.Animation
{
	public class ActionTreeView : Gtk.TreeView
	{
		/// <summary>
		/// Upper bound for frame numbers, both when typed and when stepped with the mouse wheel.
		/// </summary>
		private const int MAXVALUE = 10000;
		private TreeViewColumn nameColumn;
		private TreeViewColumn startFrameColumn;
		private TreeViewColumn endFrameColumn;
		private TreeCellRendererText cellRendererName;
		private TreeCellRendererText cellRendererStartFrame;
		private TreeCellRendererText cellRendererEndFrame;
		public Gtk.ListStore store;
		private int maxFrameNumber;
		/// <summary>
		/// Row and column picked by the last double-click; SetNewText writes to this row, so they
		/// must be set before an edit commits.
		/// </summary>
		public Gtk.TreePath treePath;
		private TreeViewColumn treeViewColumn;
		public bool IsRanameStatus;

		/// <summary>
		/// Entry of the edit in progress; set in EditingStarted and cleared in SetCellNewValue, so
		/// it is null between edits.
		/// </summary>
		private Entry currentLabelEditable = null;

		/// <summary>
		/// Store column indices; SetNewText uses the integer value of ActionColumnType as the
		/// target column, so these must line up with that enum's values.
		/// </summary>
		public int nameColumnID = 0;
		public int startFrameColumnID = 1;
		public int endFrameColumnID = 2;
		public int actionInfoColumn = 3;

		/// <summary>
		/// selectOldItemText is the cell text when editing began, used to skip writes when nothing
		/// changed; oldValue is the last all-digit text of a frame entry, restored when a non-digit
		/// is typed.
		/// </summary>
		private string selectOldItemText = string.Empty;
		private string oldValue = string.Empty;

		public ActionTreeView(Gtk.ListStore store, int maxFrameNumber)
		{
			this.store = store;
			this.Name = "DarkTreeView";
			this.maxFrameNumber = maxFrameNumber;
			nameColumn = new TreeViewColumn();
			startFrameColumn = new TreeViewColumn();
			endFrameColumn = new TreeViewColumn();
			cellRendererName = new TreeCellRendererText();
			// Each renderer is tagged with its column type so the shared handlers can tell the
			// columns apart.
			cellRendererName.ActionColumnType = ActionColumnType.ActionName;
			nameColumn.PackStart(cellRendererName, false);
			// Binds the renderer's text to store column 0; the frame columns below bind to 1 and 2
			// the same way.
			nameColumn.AddAttribute(cellRendererName, "text", nameColumnID);
			nameColumn.MinWidth = 190;
			nameColumn.Title = LanguageInfo.Display_Name;
			nameColumn.Alignment = 0.05F;


			cellRendererStartFrame = new TreeCellRendererText();
			cellRendererStartFrame.ActionColumnType = ActionColumnType.StartFrame;
			startFrameColumn.PackStart(cellRendererStartFrame, false);
			startFrameColumn.AddAttribute(cellRendererStartFrame, "text", startFrameColumnID);
			startFrameColumn.MinWidth = 85;
			startFrameColumn.Title = LanguageInfo.Animation_StratFrame;
			startFrameColumn.Alignment = 0.05F;

			cellRendererEndFrame = new TreeCellRendererText();
			cellRendererEndFrame.ActionColumnType = ActionColumnType.EndFrame;
			endFrameColumn.PackStart(cellRendererEndFrame, false);
			endFrameColumn.AddAttribute(cellRendererEndFrame, "text", endFrameColumnID);
			endFrameColumn.MinWidth = 85;
			endFrameColumn.Title = LanguageInfo.Animation_EndFrame;
			endFrameColumn.Alignment = 0.05F;



			AppendColumn(nameColumn);

			AppendColumn(startFrameColumn);

			AppendColumn(endFrameColumn);
		
						
			this.Model = store;

			InitEvent();

			ShowAll();
		}

		private bool TreeSelectionFunc(TreeSelection selection, TreeModel model, TreePath path, bool path_currently_selected)
		{
			//不要让第一行被选中，第一行是时间轴。
			return GetIsLock(path);
		}
		private bool GetIsLock(TreePath path)
		{
			//return true 允许状态改变
			//return false 不允许状态改变
			TreeIter iter;
			this.Model.GetIter(out iter, path);
			TreeIter firstIter = TreeIter.Zero;
			this.Model.GetIterFirst(out firstIter);

			//path路径第一个iter对应的设为不可选取，其他的可以选取
			if (iter.Equals(firstIter))
			{
				return false;
			}
			else
				return true;
		}

		public void InitEvent()
		{	
			//这3个事件是三个列共享的
            cellRendererName.Edited += TreeCellrendererText_Edited;
            cellRendererName.EditingStarted += TreeCellrendererText_EditingStarted;
			cellRendererName.EditingCanceled += TreeCellrendererText_EditingCanceled;
			
			cellRendererStartFrame.Edited += TreeCellrendererText_Edited;
            cellRendererStartFrame.EditingStarted += TreeCellrendererText_EditingStarted;
			cellRendererStartFrame.EditingCanceled += TreeCellrendererText_EditingCanceled;
			
			cellRendererEndFrame.Edited += TreeCellrendererText_Edited;
            cellRendererEndFrame.EditingStarted += TreeCellrendererText_EditingStarted;
			cellRendererEndFrame.EditingCanceled += TreeCellrendererText_EditingCanceled;
			
            this.ButtonPressEvent += ActionTreeView_ButtonPressEvent;
		}

		/// <summary>
		/// ConnectBefore runs this before the TreeView's own button handling, so the double-click
		/// is seen before default processing.
		/// </summary>
		[GLib.ConnectBefore]
		void ActionTreeView_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			if (args.Event.Type == EventType.TwoButtonPress) {
				int x = (int)args.Event.X;
				int y = (int)args.Event.Y; 				
				//这个函数是用来取得鼠标按下位置的树节点路径和列
				GetPathAtPos(x, y, out treePath, out treeViewColumn); 
				//然后根据其他判断进行一些操作
				if (treeViewColumn==null)return;
				GLib.Timeout.Add (20, wantFocus);				
			}
		}

		/// <summary>
		/// Timeout callback; returning false removes the timeout, so it runs once.
		/// </summary>
		bool wantFocus ()
		{
			GrabFocus ();
			StartLabelEditInternal ();
			return false;
		}

		/// <summary>
		/// Only the first renderer of the clicked column is made editable, and SetCursor with true
		/// opens its editor on the recorded row. SetCellNewValue resets Editable, so cells become
		/// editable only through this path.
		/// </summary>
		void StartLabelEditInternal() {
			(treeViewColumn.CellRenderers[0] as TreeCellRendererText).Editable = true;
			SetCursor(treePath, treeViewColumn, true);
		}   
			  
		/// <summary>
		/// Cancel goes through the same commit path as Edited, so leaving the editor still saves
		/// changed text.
		/// </summary>
		void TreeCellrendererText_EditingCanceled(object sender, EventArgs e)
        {
			TreeCellRendererText cell = sender as TreeCellRendererText;
			SetCellNewValue (cell);
        }

		/// <summary>
		/// Name cells allow 50 characters; frame cells are cut to 6 characters and get wheel
		/// stepping and digit filtering on this Entry.
		/// </summary>
		void TreeCellrendererText_EditingStarted(object o, EditingStartedArgs args)
		{
			currentLabelEditable = args.Editable as Entry;
			oldValue = currentLabelEditable.Text;
			currentLabelEditable.MaxLength = 50;
			if (!(o as TreeCellRendererText).ActionColumnType.Equals(ActionColumnType.ActionName))
			{
				currentLabelEditable.ScrollEvent += currentLabelEditable_ScrollEvent;
				currentLabelEditable.Changed += currentLabelEditable_Changed;
				currentLabelEditable.MaxLength = 6;
			}
			selectOldItemText = currentLabelEditable.Text;
		}

		void TreeCellrendererText_Edited(object o, EditedArgs args)
		{
			TreeCellRendererText cell = o as TreeCellRendererText;
			SetCellNewValue(cell);
		}

		/// <summary>
		/// Blank text and text equal to the value at edit start are dropped without touching the
		/// store; for example, starting at 12 and typing 12 again writes nothing.
		/// </summary>
		private void SetCellNewValue(TreeCellRendererText selectItem)
		{
			selectItem.Editable = false;
			string text = currentLabelEditable.Text;
			if(!string.IsNullOrWhiteSpace(text) && selectOldItemText!= text)
			{
				SetNewText(selectItem);
			}
			currentLabelEditable = null;
			IsRanameStatus = false;
		}

		/// <summary>
		/// TryParse leaves value at 0 on failure, so scrolling up on an empty entry gives 1. Up
		/// adds one until MAXVALUE; every other direction subtracts one down to 0. Setting Text
		/// fires the Changed handler, which accepts the digits and updates oldValue.
		/// </summary>
		private void currentLabelEditable_ScrollEvent(object o, ScrollEventArgs args)
		{
			Entry entry = o as Entry;
			int value;
			if(args.Event.Direction == ScrollDirection.Up)
			{
				int.TryParse(entry.Text, out value);
				if (value < MAXVALUE)
				{
					value++;
					entry.Text = value.ToString();
				}
			}
			else
			{
				int.TryParse(entry.Text, out value);
				if (value > 0)
				{
					value--;
					entry.Text = value.ToString();
				}
			}
		}
		
		/// <summary>
		/// IsNumber also matches an empty string, so clearing the field is allowed; any non-digit
		/// restores the last good text, e.g. typing 12a reverts to 12.
		/// </summary>
		void currentLabelEditable_Changed(object sender, EventArgs e)
		{
			Entry entry = sender as Entry;
			if(!IsNumber(entry.Text)) 
				entry.Text = oldValue;
			else
				oldValue = entry.Text;
		}

		/// <summary>
		/// The row comes from treePath recorded at double-click, and the column from the renderer's
		/// ActionColumnType value.
		/// </summary>
		private void SetNewText(TreeCellRendererText selectItem)
		{
			TreeIter iter;
			store.GetIter(out iter, treePath);
			int columnId = (int)selectItem.ActionColumnType;
			AnimationInfo info = store.GetValue(iter, actionInfoColumn) as AnimationInfo;
			switch(selectItem.ActionColumnType)
			{
				case ActionColumnType.ActionName:
					SetNewActionName(iter, columnId, info);
				break;
				case ActionColumnType.StartFrame:
					SetNewStartFrameValue(iter, columnId, info);
				break;
				case ActionColumnType.EndFrame:
					SetNewEndFrameValue(iter, columnId, info);
				break;
			}
		}
		
		/// <summary>
		/// The text has passed the blank check in SetCellNewValue and is at most 6 digits, so
		/// int.Parse cannot overflow. The value is clamped to MAXVALUE, and if it is below the
		/// start, the start is pulled down too: start 50 with a typed end of 30 gives start 30 and
		/// end 30.
		/// </summary>
		private void SetNewEndFrameValue(TreeIter iter, int columnID, AnimationInfo info)
		{
			bool isNumber = IsNumber(currentLabelEditable.Text);
			if (isNumber)
			{
				int value = int.Parse(currentLabelEditable.Text);
                if (value < 0) value = 0;
				if (value > MAXVALUE) value = MAXVALUE;
				store.SetValue(iter, columnID, value);
				if (value < info.StartIndex)
				{
					store.SetValue(iter, startFrameColumnID, value);
					info.StartIndex = value;
				}
				info.EndIndex = value;
			}
		}
		
		/// <summary>
		/// Mirror of the end-frame case: typing a start of 80 while the end is 60 raises the end to
		/// 80, so start never exceeds end.
		/// </summary>
		private void SetNewStartFrameValue(TreeIter iter, int columnID, AnimationInfo info)
		{
			bool isNumber = IsNumber(currentLabelEditable.Text);
			if (isNumber)
			{
				int value = int.Parse(currentLabelEditable.Text);
				if (value < 0) value = 0;
				if (value > MAXVALUE) value = MAXVALUE;
				store.SetValue(iter, columnID, value);
				if (value > info.EndIndex)
				{
					store.SetValue(iter, endFrameColumnID, value);
					info.EndIndex = value;
				}
				info.StartIndex = value;
			}
		}
		
		/// <summary>
		/// The duplicate check runs before the special-character check; on either error the row and
		/// the AnimationInfo keep their old name.
		/// </summary>
		private void SetNewActionName(TreeIter iter, int columnID, AnimationInfo info)
		{
			string error;
			if(IsStoreHaveName(currentLabelEditable.Text)){
				error = string.Format(LanguageInfo.MessageBox231_NameExistsWarrning, currentLabelEditable.Text);
				ShowErrorHint(error);
			}
			else if (RegexModel.HasSpecialCharacter(currentLabelEditable.Text))
			{
				error = LanguageInfo.MessageBox205_NotIncludeSpecialChar;
				ShowErrorHint(error);
			}
			else{
				info.Name = currentLabelEditable.Text;
				store.SetValue(iter, columnID, info.Name);
			}
		}
		
		/// <summary>
		/// Walks the rows until the callback returns true, which stops Foreach at the first match;
		/// the comparison is exact and case-sensitive.
		/// </summary>
		public bool IsStoreHaveName(string newName)
		{
			bool isStoreHaveName = false;
			store.Foreach((m, p, i) =>
			{
			    object rowName = store.GetValue(i, nameColumnID);
			    if (newName == rowName.ToString())
			    {
					isStoreHaveName = true;
			        return true;
			    }
				return false;
			});
			return isStoreHaveName;
		}
		
		/// <summary>
		/// Anchored pattern of zero or more ASCII digits, so an empty string also counts as a
		/// number.
		/// </summary>
		public static bool IsNumber(string value)
		{
			return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[0-9]*$");
		}

		public void ShowErrorHint(string error)
		{
			MessageBox.Show(error, MessageBoxImage.Error);
		}
	}
}
