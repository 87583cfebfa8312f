/*
 * Edits a working list of named frame ranges through a tree view, without changing the caller's
 * collection directly. The constructor copies the given items into animationmanagerlist and fills
 * a ListStore from that copy. The add and delete handlers then update the list and the store
 * together at the same index, so the two stay in the same order. After the dialog is destroyed,
 * the caller checks IsOkClicked and reads the edited list through GetManagerAnimationList.
 */
using System;
using System.Collections.Generic;
using DorreNix.Core;
using DorreNix.Model.ViewModel;
using Gdk;
using Gtk;
using MonoDevelop.Core;
using System.Collections.ObjectModel;
using Modules.Communal.MultiLanguage;

namespace Modules.Animation
{
	public partial class ManageAnimationListDialog : Gtk.Dialog
	{
		/// <summary>
		/// The frame a new range starts at.
		/// </summary>
		private const int defaultStartFrame = 0;

		/// <summary>
		/// True only after OK is pressed; closing the window or pressing Cancel leaves it false.
		/// </summary>
		public bool IsOkClicked
		{
			get
			{
				return isOkClicked;
			}
		}

		private ActionTreeView treeView;
		private int maxFrameNumber;
		private IconButton button_delete;
		private IconButton button_add;
		private bool isOkClicked = false;
		/// <summary>
		/// Kept in the same order as the rows of the tree view's store; the add and delete handlers
		/// rely on this.
		/// </summary>
		private List<AnimationInfo> animationmanagerlist = new List<AnimationInfo>();

		public ManageAnimationListDialog()
		{
			Build();
		}

		/// <summary>
		/// InitInfoList and the assignment of maxFrameNumber must come before InitView, which fills
		/// the store from the list and passes maxFrameNumber to ActionTreeView. InitEvent comes
		/// after InitView because the add and delete buttons do not exist until InitView creates
		/// them.
		/// </summary>
		public ManageAnimationListDialog(ObservableCollection<AnimationInfo> animationList, int maxFrameNumber)
		{
			Build();
			Gtk.WindowStyleExtend.SetToDialogStyle(this, Services.MainWindow, true, true, true);

			InitInfoList(animationList);
			this.maxFrameNumber = maxFrameNumber;
			AllowGrow = false;
			SetSizeRequest(410, 410);
			InitValue();
			InitView();
			InitEvent();
			this.ShowAll();
		}

		private void InitValue()
		{
			buttonOk.Name = "MainButton";
			if (MonoDevelop.Core.Platform.IsWindows)
			{
				((ButtonBox.ButtonBoxChild)this.hbox_OkCancel[this.buttonCancel]).Position = 1;
				((ButtonBox.ButtonBoxChild)this.hbox_OkCancel[this.buttonOk]).Position = 2;
			}
		}

		private void InitInfoList(ObservableCollection<AnimationInfo> infolist)
		{
			animationmanagerlist.Clear();
			foreach(var item in infolist)
			{
				// Each entry is a new AnimationInfo built from the source item, so inserting or
				// removing entries here does not change the caller's collection.
				animationmanagerlist.Add(new AnimationInfo(item));
			}
		}

		private void InitEvent()
		{
			button_add.Clicked += button_add_Clicked;
			button_delete.Clicked += button_delete_Clicked;
			buttonOk.Clicked += button_ok_Clicked;

			buttonCancel.Clicked += buttonCancel_Clicked;
			this.DeleteEvent += ManageAnimationListDialog_DeleteEvent;
		}

		private AnimationInfo GetNewActionItem()
		{
			// A new range covers the whole timeline, from frame 0 to maxFrameNumber, until
			// button_add_Clicked adjusts its start.
			return new AnimationInfo { Name = GetDefaultActionName(), StartIndex = defaultStartFrame, EndIndex = maxFrameNumber };
		}

		private void InitView()
		{
			button_add = new IconButton(ImageIcon.GetIcon("Modules.Animation.images.editAddInfo.png"));
			alignment_add.Add(button_add);

			button_delete = new IconButton(ImageIcon.GetIcon("Modules.Animation.images.delete.png"));
			alignment_delete.Add(button_delete);
			((Box.BoxChild)this.hbox_addDelete[this.alignment_add]).Expand = false;
			((Box.BoxChild)this.hbox_addDelete[this.alignment_delete]).Expand = false;

			buttonOk.Label = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonOK;
			buttonCancel.Label = Modules.Communal.MultiLanguage.LanguageInfo.Dialog_ButtonCancel;


			// Column order is name, start, end, then the AnimationInfo itself; the last column is
			// what the handlers use to find a row's list entry.
			ListStore listStore = new ListStore(typeof(string), typeof(int), typeof(int), typeof(AnimationInfo));
			foreach(var item in animationmanagerlist)
			{
				listStore.AppendValues(item.Name, item.StartIndex, item.EndIndex, item);
			}

			this.Title = Modules.Communal.MultiLanguage.LanguageInfo.AnimationListMenu_ManageAnimationList;
			treeView = new ActionTreeView(listStore, maxFrameNumber);
			scrolled_treeView.Add(treeView);
		}

		/// <summary>
		/// Tries animation0, animation1 and so on, and returns the first name not already in the
		/// store. For example, if the store holds animation0 and animation1, it returns animation2.
		/// It needs treeView, so it only works after InitView.
		/// </summary>
		private string GetDefaultActionName()
		{
			int i = 0;
			while (true)
			{
				string name = "animation" + i;
				if (!treeView.IsStoreHaveName(name))
				{
					return name;
				}
				++i;
			}
		}

		public List<AnimationInfo> GetManagerAnimationList()
		{
			return animationmanagerlist;
		}

		private void button_delete_Clicked(object sender, EventArgs e)
		{
			// Only the first selected row is deleted; with nothing selected, the handler does
			// nothing.
			TreePath[] rows = treeView.Selection.GetSelectedRows();
			if (rows.Length <= 0)
				return;
			TreeIter iter;
			TreePath path = rows[0];
			treeView.store.GetIter(out iter, path);
			AnimationInfo item = treeView.store.GetValue(iter, treeView.actionInfoColumn) as AnimationInfo;
			treeView.store.Remove(ref iter);
			animationmanagerlist.Remove(item);
			// After the delete, the previous row gets selected. If row 0 was deleted, Prev leaves
			// the path at 0, so the new first row is selected.
			path.Prev();
			treeView.Selection.SelectPath(path);
		}

		private void button_add_Clicked(object sender, EventArgs e)
		{
			AnimationInfo item = GetNewActionItem();
			TreePath[] rows = treeView.Selection.GetSelectedRows();
			int index = 0;
			if (rows.Length > 0)
			{
				TreeIter iter = TreeIter.Zero;
				TreePath path = rows[0];
				treeView.store.GetIter(out iter, path);
				AnimationInfo selectedItem = treeView.store.GetValue(iter, treeView.actionInfoColumn) as AnimationInfo;
				// The new item goes right after the selected one, and the same index is used for
				// both the list and the store so they stay aligned.
				index = animationmanagerlist.IndexOf(selectedItem) + 1;
				// The new range starts where the selected one ends. For example, with 10..30
				// selected and a maximum of 100, the new item becomes 30..100. If that start would
				// be past maxFrameNumber, it is clamped back to the item's end index.
				item.StartIndex = selectedItem.EndIndex;
				if (item.StartIndex > maxFrameNumber)
					item.StartIndex = item.EndIndex;
				animationmanagerlist.Insert(index, item);
				treeView.store.InsertWithValues(index, item.Name, item.StartIndex, item.EndIndex, item);
				// Moves the selection to the inserted row, which is just below the old selection.
				path.Next();
				treeView.Selection.SelectPath(path);
			}
			else
			{
				// The count before the add is the index of the appended row, which is then
				// selected.
				int itemIndex = animationmanagerlist.Count;
				animationmanagerlist.Add(item);
				treeView.store.AppendValues(item.Name, item.StartIndex, item.EndIndex, item);
				treeView.Selection.SelectPath(new TreePath(new int[] { itemIndex }));
			}
		}

		/// <summary>
		/// ConnectBefore lets this handler destroy the dialog before the default delete handling
		/// runs.
		/// </summary>
		[GLib.ConnectBefore()]
		void ManageAnimationListDialog_DeleteEvent(object o, DeleteEventArgs args)
		{
			this.Destroy();
		}

		void buttonCancel_Clicked(object sender, EventArgs e)
		{
			this.Destroy();
		}

		void button_ok_Clicked(object sender, EventArgs e)
		{
			// The flag is set before Destroy so the caller can read it after the dialog closes.
			isOkClicked = true;
			this.Destroy();
		}
	}
}
