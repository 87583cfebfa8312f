/*
 * Shows the animation structure tree (objects and their timelines) in a GTK tree view and keeps
 * its selection in step with the objects' IsSelected flags, publishing the result through
 * TreeWidetSelectionChangedEvent. Mouse presses and releases cooperate through a temporarily
 * swapped Selection.SelectFunction, the selectOnRelease flag and the SelfSelectionChanged flag, so
 * that clicking an already selected row keeps a multi-selection until release. A slow second click
 * on a name starts a timer that opens in-place rename, which CompleteRaname commits. Drops are
 * dispatched by drag-data type: moving selected objects, creating an object from a tool panel, or
 * building a serial-frame animation from several images. The isItemChanged flag, set by model
 * add/remove events and by SetIgorePublishSelectEvent, mutes selection publishing while the tree
 * changes underneath.
 */
using System;
using System.Collections.Generic;
using Gtk;
using System.Linq;
using Gdk;
using DorreNix.Model;
using DorreNix.Model.DataModel;
using DorreNix.Model.Interface;
using DorreNix.Model.Visiter;
using System.Reflection;
using DorreNix.Model.Event;
using static DorreNix.Core.Services;
using DorreNix.Projects;
using DorreNix.UndoManager;
using DorreNix.Model.ViewModel;
using DragTargetType = Gtk.DragTargetType;
using Frame = DorreNix.Model.ViewModel.Frame;
using Modules.Communal.Render.Model;
using Modules.Animation.Model;
using Modules.Animation.Event;
using MonoDevelop.Components.Commands;
using System.Timers;
using DorreNix.Core;
using DorreNix.Core.Assist;
#pragma warning disable 669
#pragma warning disable 169
namespace Modules.Animation.StructTree
{
	/// <summary>
	/// Hooks the StructTreeModel singleton's add/remove events in the constructor and unhooks them,
	/// with the serial-frame subscription, in OnDestroyed.
	/// </summary>
	public class TreeWidget : TreeView
	{
		#region variable

		/// <summary>
		/// Rows currently selected, each either a VisualObject or a Timeline whose Node owns it;
		/// rebuilt on every selection change.
		/// </summary>
		private List<ITimeline> selectedItems = new List<ITimeline> ();

		/// <summary>
		/// Selected objects that have no selected ancestor, recomputed by FilterCoveredChildren;
		/// drag, drop and rename work on this list.
		/// </summary>
		private List<VisualObject> selectedParentObjects = new List<VisualObject> ();

		/// <summary>
		/// Returns the live list, so callers see later rebuilds.
		/// </summary>
		public List<ITimeline> SelectedItems => selectedItems;

		public List<VisualObject> SelectedParentObjects => selectedParentObjects;

		internal Project CurrentProject => ProjectOperations.CurrentSelectedProject;
		#endregion

		#region event

		public event Handler.TreeWidetSelectionChangedHandler TreeWidetSelectionChangedEvent;
		#endregion

		#region property

		public IObjectContextMenu ContextMenu => ViewModeManager.Instance.Current.GetContextMenu ();

		/// <summary>
		/// Set true by the constructor and Clear, false by Init.
		/// </summary>
		private bool ignoreTreeSelection;

		public bool IgnoreTreeSelection {
			get { return ignoreTreeSelection; }
			private set { ignoreTreeSelection = value; }
		}

		#endregion

		public TreeWidget ()
		{
			IgnoreTreeSelection = true;

			HeadersVisible = false;
			// The view shows the model's filter, so every path here is a filtered path; that is
			// why lookups use GetItemFilteredPath.
			Model = Modules.Animation.Model.StructTreeModel.Instance.Filter;

			// Before-events raise isItemChanged and End-events lower it, muting selection
			// publishing while rows are added or removed.
			Modules.Animation.Model.StructTreeModel.Instance.BeforeAddItem += Instance_BeforeChangeItem;
			Modules.Animation.Model.StructTreeModel.Instance.BeforeRemoveItem += Instance_BeforeChangeItem;

			Modules.Animation.Model.StructTreeModel.Instance.EndAddItem += Instance_EndChangeItem;
			Modules.Animation.Model.StructTreeModel.Instance.EndRemoveItem += Instance_EndChangeItem;


			// Column order is name, expand button, visibility button, lock button; only the name
			// column expands into spare width.
			nameColumn = new TreeViewColumn ();
			expandedColumn = new TreeViewColumn ();
			visibleColumn = new TreeViewColumn ();
			lockedColumn = new TreeViewColumn ();

			AppendColumn (nameColumn);
			AppendColumn (expandedColumn);
			AppendColumn (visibleColumn);
			AppendColumn (lockedColumn);

			nameColumn.Expand = true;

			cellRendererName = new CellRendererName ();
			nameColumn.PackStart (cellRendererName, true);
			nameColumn.SetCellDataFunc (cellRendererName, CellRendererName.RendererName);

			cellRendererExpanded = CellRenderButton.CreateButton (expandedColumn, ButtonType.Expanded,
				"Modules.Animation.images.unfold-arrow.png", "Modules.Animation.images.fold-arrow.png");

			cellRendererVisible = CellRenderButton.CreateButton (visibleColumn, ButtonType.Visible,
				"Modules.Animation.images.Hidden.png", "Modules.Animation.images.eye-open.png");

			cellRendererLocked = CellRenderButton.CreateButton (lockedColumn, ButtonType.Locked,
				"Modules.Animation.images.lock.png", "Modules.Animation.images.Hidden.png");

			// Multiple selection, with TreeSelectionFunc vetoing rows whose owning object cannot
			// be edited.
			Selection.Changed += OnSelectionChanged;
			Selection.Mode = SelectionMode.Multiple;
			ButtonPressEvent += TreeWidget_ButtonPressEvent;
			Selection.SelectFunction = TreeSelectionFunc;
			EnableTreeSelectionFunc = true;

			// Unsubscribed in OnDestroyed; OnResourceInfoDrop publishes this same event.
			EventsService.GetEvent<CreateSerialFrameEvent> ().Subscribe (CreateSerialFrameEventHandled);

			// Accepts file and DorreNix drops with copy, move or link.
			EnableModelDragDest (target_tableWindows, DragAction.Copy | DragAction.Move | DragAction.Link);

			cellRendererName.Edited += cellRendererName_Edited;
			cellRendererName.EditingStarted += cellRendererName_EditingStarted;
			cellRendererName.EditingCanceled += cellRendererName_EditingCanceled;

			WidgetEvent += TreeWidget_WidgetEvent;
			// Drives the slow second click that starts a rename, ranameWaitTime (550 ms) after it.
			timer = new System.Timers.Timer ();
			timer.Interval = ranameWaitTime;
			timer.Elapsed += timer_Elapsed;


		}

		/// <summary>
		/// Called on every selection change: with nothing selected, the widget becomes a drag
		/// source with no targets, so nothing can be dragged out; otherwise it is re-armed as both
		/// drop target and left-button drag source.
		/// </summary>
		public void OnlyDragDropOut ()
		{
			TreePath[] paths = Selection.GetSelectedRows ();

			if (paths.Length == 0) {
				Gtk.Drag.SourceSet (this, ModifierType.None, null, 0);
			} else {
				EnableModelDragDest (target_tableWindows, DragAction.Copy | DragAction.Move | DragAction.Link);
				Gtk.Drag.SourceSet (this, ModifierType.Button1Mask, target_tableWindows, DragAction.Copy | DragAction.Move | DragAction.Link);
			}
		}

		[GLib.ConnectBefore]
		void TreeWidget_ButtonPressEvent (object o, ButtonPressEventArgs args)
		{
			// isModifierHeld is set while a key with modifiers is held. A click on empty space
			// then clears both the selection and the rename target.
			if (!isModifierHeld) {
				TreePath path;
				int x = (int)args.Event.X;
				int y = (int)args.Event.Y;
				GetPathAtPos (x, y, out path);

				// No row under the pointer means a click on empty space below the rows.
				if (path == null) {
					SelfSelectionChanged = true;
					SelectedObject = null;
					Selection.UnselectAll ();

				}
			}
		}

		/// <summary>
		/// A single flag, so the first End event clears it even if another change began meanwhile.
		/// </summary>
		void Instance_EndChangeItem (object sender, EventArgs e)
		{
			isItemChanged = false;
		}

		void Instance_BeforeChangeItem (object sender, EventArgs e)
		{
			isItemChanged = true;
		}

		/// <summary>
		/// Defaults are the event's start frame, interval 5 and copying the first frame to the end;
		/// the dialog may change all three. A non-sprite target is ignored, and a null target makes
		/// a new sprite under the root. The composite task groups all edits as one step, and the
		/// sprite is published as the new selection.
		/// </summary>
		private void CreateSerialFrameEventHandled (CreateSerialFrameEventArgs args)
		{
			var startIndex = args.StartFrameIndex;
			var interval = 5;
			var isFirstAndfinalDuplicate = true;

			if (args.ObjectSerialOn != null && !(args.ObjectSerialOn is SpriteObject))
				return;

			var node = args.ObjectSerialOn as SpriteObject;

			var dlg = new CreateSerialFrameDlg (startIndex, interval);
			if (dlg.Run () == (int)ResponseType.Ok) {


				startIndex = dlg.GetStartFrameIndex ();
				interval = dlg.GetInterval ();
				isFirstAndfinalDuplicate = dlg.IsCopyFirstFrameToFinal;

				// Destroyed only after the dialog's values have been read.
				dlg.Destroy ();

				using (CompositeTask.Run ("Create Serial Frames", SelectService.Instance)) {
					if (node == null) {
						// New sprite gets a project-unique name before being attached to the root;
						// with no root, frames are still built on the unattached node.
						node = new SpriteObject ();
						node.Name = GameProjectVisiter.CreateObjectName (CurrentProject, node);

						var rootObject = GameProjectVisiter.GetRootNode (CurrentProject);
						if (rootObject != null)
							rootObject.Children.Add (node);
					}

					CreateSerialFrame (node, args.SerialResources, startIndex, interval, isFirstAndfinalDuplicate);

					var visualObjs = new List<VisualObject> { node };
					EventsService.GetEvent<SelectedVisualObjectsChangeEvent> ().Publish (new SelectedVisualObjectsChangeEventArgs (visualObjs, visualObjs));
				}

			} else {
				dlg.Destroy ();
			}
		}

		/// <summary>
		/// Writes one keyframe per image at startindex, startindex+interval, and so on. Example:
		/// start 10, interval 5, three images: countMax is 25 with duplication (frames 10, 15, 20
		/// plus a copy of frame 10 at 25) or 20 without. Existing frames past countMax are removed
		/// first.
		/// </summary>
		void CreateSerialFrame (SpriteObject node, IEnumerable<ResourceItem> items, int startindex, int interval, bool isduplicatefirst = true)
		{
			var timeline = TimelineAction.GetNodeTimeline (node, PropertySupport.ExtractPropertyInfo (() => node.FileData), true);
			int countMax = startindex + interval * items.Count ();
			if (!isduplicatefirst) {
				countMax -= interval;
			}

			Frame frame = null;
			// Walks frames from the end and stops at the first one below startindex, removing
			// those past countMax; frames inside the range stay.
			for (int i = timeline.Frames.Count () - 1; i >= 0; i--) {
				frame = timeline.Frames.ElementAt (i);
				if (frame.FrameIndex < startindex) {
					break;
				}

				// With start 10, interval 5, three items and duplication, a frame at 30 goes, one
				// at 25 stays.
				if (frame.FrameIndex > countMax) {
					timeline.Frames.Remove (frame);
				}
			}

			var index = startindex;
			foreach (var resource in items) {
				// Only image resources advance the index; other items are skipped.
				if (resource is ImageFile ||
				    resource is PlistImageFile) {
					// Moves the current frame index before writing, so the frame request below
					// targets this index.
					TimelineActionManager.Instance.CurrentFrameIndex = index;

					// Property-changed raising is switched off only around the FileData
					// assignment, then back on.
					node.IsRaisePropertyChanged = false;
					node.FileData = resource as ResourceFile;
					node.IsRaisePropertyChanged = true;
					// The true argument asks the timeline for the frame at this index with its
					// create flag set.
					timeline.GetTimelineFrameAtIndex (index, true);

					index += interval;
				}
			}

			if (isduplicatefirst) {
				var firstframe = timeline.GetTimelineFrameAtIndex (startindex, false);
				if (null != firstframe) {
					// Clone returns an object and is cast back; the copy takes the index after the
					// last image, 25 in the example.
					var frameCopy = firstframe.Clone () as Frame;
					frameCopy.FrameIndex = index;
					timeline.Frames.Add (frameCopy);
				}
			} else
				index -= interval;

			// Search state is reset because frames were added and removed directly.
			timeline.LastSearch.ClearSearchState ();

			// Leaves the current frame on the last frame written.
			TimelineActionManager.Instance.CurrentFrameIndex = index;
		}

		public bool EnableTreeSelectionFunc { get; set; }

		/// <summary>
		/// Rows hold either a VisualObject or a Timeline; a timeline row is selectable when its
		/// owning node is editable. When EnableTreeSelectionFunc is false, every row is selectable.
		/// </summary>
		private bool TreeSelectionFunc (TreeSelection selection, TreeModel model, TreePath path, bool path_currently_selected)
		{
			if (!EnableTreeSelectionFunc)
				return true;

			TreeIter iter;
			Model.GetIter (out iter, path);

			var node = Model.GetValue (iter, (int)StructColNumber.Instance) as ITimeline;
			if (node is VisualObject)
				return (node as VisualObject).CanEdit;

			return (node as Timeline).Node.CanEdit;
		}
		/// <summary>
		/// True while a mouse or key action in this widget drives the selection; only then does
		/// OnSelectionChanged raise TreeWidetSelectionChangedEvent.
		/// </summary>
		public bool SelfSelectionChanged {
			get;
			set;
		}

		/// <summary>
		/// Clears IsSelected on the previous owners, rebuilds selectedItems from the selected rows,
		/// then recomputes SelectedParentObjects from the project root. Publishing happens only for
		/// self-driven changes outside model add/remove, after playback is paused.
		/// </summary>
		void OnSelectionChanged (object sender, EventArgs e)
		{
			OnlyDragDropOut ();
			var paths = Selection.GetSelectedRows ();

			foreach (ITimeline timeline in selectedItems) {
				var visObject = timeline as VisualObject;
				if (visObject != null)
					visObject.IsSelected = false;
				else
					(timeline as Timeline).Node.IsSelected = false;
			}

			selectedItems.Clear ();

			foreach (var path in paths) {
				TreeIter iter;
				Model.GetIter (out iter, path);

				var selectedItem = Model.GetValue (iter, (int)StructColNumber.Instance) as ITimeline;
				var owner = selectedItem as VisualObject ?? (selectedItem as Timeline).Node;
				if (owner != null) {
					// With several rows selected, a row whose owner has OperationFlag None is
					// unselected rather than kept; a single selected row is always kept.
					if (paths.Count () > 1 && owner.OperationFlag == OperationMask.None) {
						Selection.UnselectPath (path);
					} else {
						selectedItems.Add (selectedItem);
						// Non-editable owners stay unflagged, so FilterCoveredChildren never
						// reports them.
						if (owner.CanEdit) {
							owner.IsSelected = true;
						}
					}
				}
			}


			SelectedParentObjects.Clear ();
			Project project = CurrentProject;
			if (project == null)
				return;
			AbstractNodeObject rootNode = GameProjectVisiter.GetRootNode (project);
			if (rootNode != null) {
				FilterCoveredChildren (rootNode, SelectedParentObjects);
				if (!isItemChanged && SelfSelectionChanged) {
					TimelineActionManager.Instance.Pause ();
					if (TreeWidetSelectionChangedEvent != null)
						TreeWidetSelectionChangedEvent (selectedItems);
				}
			}

		}

		/// <summary>
		/// Depth-first from the root: a selected object is added and its subtree is not visited.
		/// Example: if A and its child B are both selected, only A is added; if only B is, B is
		/// added.
		/// </summary>
		void FilterCoveredChildren (VisualObject parentObject, List<VisualObject> selectedParentObject)
		{
			if (parentObject == null) {
				return;
			}
			if (parentObject.IsSelected) {
				selectedParentObject.Add (parentObject);
			} else {

				var parentNode = parentObject as AbstractNodeObject;
				if (parentNode == null) {
					return;
				}

				var children = parentNode.GetVisualChildren ();
				if (children != null) {
					foreach (var childNode in children) {
						FilterCoveredChildren (childNode, selectedParentObject);
					}
				}
			}
		}

		protected override void OnRealized ()
		{
			base.OnRealized ();
		}

		protected override void OnDestroyed ()
		{
			EventsService.GetEvent<CreateSerialFrameEvent> ().Unsubscribe (CreateSerialFrameEventHandled);
			Modules.Animation.Model.StructTreeModel.Instance.BeforeAddItem -= Instance_BeforeChangeItem;
			Modules.Animation.Model.StructTreeModel.Instance.BeforeRemoveItem -= Instance_BeforeChangeItem;
			Modules.Animation.Model.StructTreeModel.Instance.EndAddItem -= Instance_EndChangeItem;
			Modules.Animation.Model.StructTreeModel.Instance.EndRemoveItem -= Instance_EndChangeItem;
			base.OnDestroyed ();
		}

		/// <summary>
		/// SelectPath still passes through the current SelectFunction, so a non-editable node stays
		/// unselected while the returned path is still its row.
		/// </summary>
		public TreePath SelectNode (VisualObject node)
		{
			var path = Modules.Animation.Model.StructTreeModel.Instance.GetItemFilteredPath (node);
			Selection.SelectPath (path);
			return path;
		}

		/// <summary>
		/// Temporarily swaps the select function for one that accepts only node rows in nodeList,
		/// runs SelectAll, then restores TreeSelectionFunc. The existing selection is not cleared,
		/// and timeline rows never match. Returns the first accepted row visited, or null.
		/// </summary>
		public TreePath SelectNodes (HashSet<VisualObject> nodeList)
		{
			TreePath firstNodePath = null;

			Selection.SelectFunction = (TreeSelection selection, TreeModel model, TreePath path, bool path_currently_selected) => {

				TreeIter iter;
				if (model.GetIter (out iter, path)) {

					var node = model.GetValue (iter, (int)StructColNumber.Instance) as AbstractNodeObject;
					if (node != null && nodeList.Contains (node)) {
						if (firstNodePath == null)
							firstNodePath = path.Copy ();

						return true;
					}
				}
				return false;
			};
			Selection.SelectAll ();
			Selection.SelectFunction = TreeSelectionFunc;

			return firstNodePath;
		}

		public void UnselectNode (AbstractNodeObject node)
		{
			var path = Modules.Animation.Model.StructTreeModel.Instance.GetItemFilteredPath (node);
			Selection.UnselectPath (path);
		}

		/// <summary>
		/// Shares the flag with the model events; true mutes selection publishing.
		/// </summary>
		public void SetIgorePublishSelectEvent (bool isItemChanged)
		{
			this.isItemChanged = isItemChanged;
		}

		bool isItemChanged = false;
		/// <summary>
		/// Replaces the whole selection; each SelectPath still goes through TreeSelectionFunc.
		/// </summary>
		public void ChangeSelectionInTreeStore (IReadOnlyList<VisualObject> nodes)
		{
			Selection.UnselectAll ();
			foreach (var node in nodes) {
				var path = Modules.Animation.Model.StructTreeModel.Instance.GetItemFilteredPath (node);
				Selection.SelectPath (path);
			}
		}

		/// <summary>
		/// Besides clearing, raises TreeWidetSelectionChangedEvent with the empty list whether or
		/// not SelfSelectionChanged is set, but only when a project with a root exists.
		/// </summary>
		public void UnselectAll ()
		{
			Selection.UnselectAll ();
			selectedItems.Clear ();
			SelectedParentObjects.Clear ();
			Project project = CurrentProject;
			if (project == null)
				return;
			AbstractNodeObject rootNode = GameProjectVisiter.GetRootNode (project);
			if (rootNode != null) {
				if (TreeWidetSelectionChangedEvent != null) {
					TreeWidetSelectionChangedEvent (selectedItems);
				}
			}
		}

		/// <summary>
		/// Set by the temporary select function from a press on a selected row; tells the release
		/// to finish the selection there.
		/// </summary>
		bool selectOnRelease;

		/// <summary>
		/// For a non-menu press on an already selected row without Shift, installs a select
		/// function that allows only that row and marks selectOnRelease, so a multi-selection
		/// survives until release and can be dragged. When several rows are selected and one is
		/// clicked, the cell button gets all selected rows first; if it takes the press, the tree
		/// skips its default handling.
		/// </summary>
		protected override bool OnButtonPressEvent (Gdk.EventButton evnt)
		{
			selectOnRelease = false;
			SelfSelectionChanged = true;
			if (!Xwt.GtkBackend.GtkWorkarounds.TriggersContextMenu (evnt)) {
				if (GetPathAtPos ((int)evnt.X, (int)evnt.Y, out buttonPressPath) && (evnt.State & ModifierType.ShiftMask) == 0 && Selection.PathIsSelected (buttonPressPath)) {
					Selection.SelectFunction = delegate (TreeSelection s, TreeModel m, TreePath selPath, bool b) {
						selectOnRelease = true;
						return selPath == buttonPressPath;
					};
				}

				using (CompositeTask.Run ("DragDrop", null)) {
					if(evnt.Type == EventType.ButtonPress) {
						if(Selection.CountSelectedRows () > 1 && Selection.PathIsSelected (buttonPressPath)){
							if(!CellRenderButton.ButtonPressed(this,Selection.GetSelectedRows(),evnt)) base.OnButtonPressEvent (evnt);
							else SelfSelectionChanged = false;

						}
						else {
							base.OnButtonPressEvent (evnt);
							CellRenderButton.ButtonPressed(this,evnt);
						}
					}
					else {
						base.OnButtonPressEvent (evnt);
					}
				}
				return true;
			} else {
				bool result = false;
				if(!IsClickedNodeSelected((int)evnt.X, (int)evnt.Y)) {
					result = base.OnButtonPressEvent (evnt);
				}
				return result;
			}
		}

		bool IsClickedNodeSelected(int x, int y) {
			TreePath path;
			if (GetPathAtPos (x, y, out path))
				return Selection.PathIsSelected (path);
			return false;
		}

		protected override bool OnButtonReleaseEvent (Gdk.EventButton evnt)
		{
			// Right-click opens the menu on release and returns before the default release
			// handling.
			if (evnt.GetMouseButton () == MouseButton.Right) {
				ShowContentMenu (evnt);
				SelfSelectionChanged = false;
				return false;
			}
			// Every press is followed by a release, which restores TreeSelectionFunc, the function
			// in place before the press. This undoes the temporary one installed on press.
			Selection.SelectFunction = TreeSelectionFunc;
			if (selectOnRelease) {
				TreePath newPath;
				if ( GetPathAtPos ((int)evnt.X, (int)evnt.Y, out newPath) && buttonPressPath.Compare (newPath) == 0) {
					// Ctrl is read from Mod2Mask except on Windows, where ControlMask is used.
					bool ctrlPressed = (evnt.State & ModifierType.Mod2Mask) > 0;
					if (MonoDevelop.Core.Platform.IsWindows)
						ctrlPressed = (evnt.State & ModifierType.ControlMask) > 0;

					// Ctrl-click on a selected row removes it; a plain click narrows to that row
					// unless it hit a cell button while several rows were selected.
					if (Selection.Mode == SelectionMode.Multiple && ctrlPressed) {
						Selection.UnselectPath (newPath);
					} else if (!IsClickCellButton (evnt) || Selection.CountSelectedRows () <= 1) {
						Selection.UnselectAll ();
						Selection.SelectPath (newPath);
					}
					buttonPressPath = null;
				}
			}
			selectOnRelease = false;
			bool res = base.OnButtonReleaseEvent (evnt);
			// Cleared only after the default handler, so selection changes made during release
			// still count as self-driven.
			SelfSelectionChanged = false;
			return res;
		}

		void ShowContentMenu (Gdk.EventButton evnt)
		{
			// ContextMenu is fetched from the current view mode on every access.
			if (ContextMenu != null && CurrentProject != null) {
				HasFocus = true;
				ContextMenu.CanShow (new ContextMenuShowingArgs ());
				((Gtk.Menu)ContextMenu).Popdown ();

				Xwt.GtkBackend.GtkWorkarounds.ShowContextMenu ((Gtk.Menu)ContextMenu, this, evnt);

				((Gtk.Menu)ContextMenu).ShowAll ();

			}
		}

		/// <summary>
		/// Clamps each scroll step to the range 0 to Upper minus PageSize before the default
		/// handling. Example: Upper 500, PageSize 200, Value 290, step 20 gives 300, not 310.
		/// </summary>
		protected override bool OnScrollEvent (Gdk.EventScroll evnt)
		{
			if (evnt.Direction == ScrollDirection.Down) {
				if (Vadjustment.Value + Vadjustment.StepIncrement > Vadjustment.Upper - Vadjustment.PageSize) {
					Vadjustment.Value = Vadjustment.Upper - Vadjustment.PageSize;
				} else {
					Vadjustment.Value += Vadjustment.StepIncrement;
				}
			} else if (evnt.Direction == ScrollDirection.Up) {
				if (Vadjustment.Value - Vadjustment.StepIncrement < 0d) {
					Vadjustment.Value = 0d;
				} else {
					Vadjustment.Value -= Vadjustment.StepIncrement;
				}
			}
			return base.OnScrollEvent (evnt);
		}

		/// <summary>
		/// Returns null when no row or a row that is not a node object, for example a timeline
		/// row, lies at the point.
		/// </summary>
		public AbstractNodeObject GetNodeAtPoint (int x, int y)
		{
			TreePath path;
			if (!GetPathAtPos (x, y, out path))
				return null;
			TreeIter iter;
			Model.GetIter (out iter, path);
			return Model.GetValue (iter, (int)StructColNumber.Instance) as AbstractNodeObject;
		}

		public void ScrollToPath (TreePath path)
		{
			// Alignment row 0 puts the row at the top of the view.
			ScrollToCell (path, nameColumn, true, 0, 0);
		}

		internal void Init ()
		{
			IgnoreTreeSelection = false;
		}

		/// <summary>
		/// Resets each cell renderer as well.
		/// </summary>
		internal void Clear ()
		{
			IgnoreTreeSelection = true;
			cellRendererName.Clear ();
			cellRendererExpanded.Clear ();
			cellRendererVisible.Clear ();
			cellRendererLocked.Clear ();
		}

		#region rename
		/// <summary>
		/// Delay in milliseconds between the qualifying release and the rename.
		/// </summary>
		const int ranameWaitTime = 550;

		TreeViewColumn nameColumn,
					expandedColumn,
					visibleColumn,
					lockedColumn;
		CellRendererName cellRendererName;
		CellRenderButton cellRendererExpanded;
		CellRenderButton cellRendererVisible;
		CellRenderButton cellRendererLocked;
		#region property

		public bool IsRanameStatus;

		#endregion

		[CommandHandler (DorreNix.Core.Commands.CmdEnum.InternalRename)]
		void RenameCmd_Execute ()
		{
			if (SelectedParentObjects.Count != 1)
				return;
			GLib.Timeout.Add (20, wantFocus);
		}

		bool wantFocus ()
		{
			GrabFocus ();
			StartLabelEditInternal ();
			return false;
		}

		VisualObject ranameNode;

		/// <summary>
		/// Makes the name renderer editable only for this edit; SetCursor with startEditing true
		/// opens the entry, and CompleteRaname turns editing off again.
		/// </summary>
		void StartLabelEditInternal ()
		{
			ranameNode = SelectedParentObjects.FirstOrDefault ();
			var path = SelectNode (ranameNode);
			cellRendererName.Editable = true;
			SetCursor (path, nameColumn, true);
		}

		Entry currentLabelEditable;

		string oldWidgetName;

		[GLib.ConnectBefore]
		void cellRendererName_EditingCanceled (object sender, EventArgs e)
		{
			CompleteRaname (currentLabelEditable.Text);
		}

		[GLib.ConnectBefore]
		void cellRendererName_Edited (object o, Gtk.EditedArgs args)
		{
			CompleteRaname (args.NewText);
		}

		/// <summary>
		/// Unchanged text ends the rename. Empty or whitespace text leaves the name as it was. A
		/// name the project rejects, or a missing target, is dropped. Otherwise the old name is
		/// taken out of the project's registry before the new one is set and added.
		/// </summary>
		void CompleteRaname (string newText)
		{
			cellRendererName.Editable = false;

			if (oldWidgetName == newText) {
				IsRanameStatus = false;
				return;
			}
			currentLabelEditable = null;
			if (!string.IsNullOrWhiteSpace (newText)) {
				if (!GameProjectVisiter.IsObjectNameStandardized (CurrentProject, newText) || ranameNode == null) {
					IsRanameStatus = false;
					return;
				}

				GameProjectVisiter.RemoveName (CurrentProject, ranameNode.Name);

				ranameNode.Name = newText;
				GameProjectVisiter.AddName (CurrentProject, newText);
			}
			IsRanameStatus = false;
		}

		[GLib.ConnectBefore]
		void cellRendererName_EditingStarted (object o, EditingStartedArgs args)
		{
			// Limits names to 50 characters and records the starting text to detect an unchanged
			// result.
			IsRanameStatus = true;
			this.currentLabelEditable = args.Editable as Entry;
			currentLabelEditable.MaxLength = 50;
			oldWidgetName = currentLabelEditable.Text;
		}

		/// <summary>
		/// Object the previous left release landed on; a later release on the same object's name
		/// starts the rename timer. Cleared on focus loss and on clicks on empty space.
		/// </summary>
		public VisualObject SelectedObject;
		#region rename delay
		System.Timers.Timer timer;
		TreePath buttonPressPath;
		bool isCanRaname = true;
		/// <summary>
		/// A double-click on a name toggles the expansion of the single selected node and sets
		/// isCanRaname false, so the following release resets it instead of starting the timer. A
		/// release stops any pending timer; a first release on an object only records it, and a
		/// second release on its name starts the 550 ms wait.
		/// </summary>
		void TreeWidget_WidgetEvent (object o, WidgetEventArgs args)
		{
			switch (args.Event.Type) {
			case EventType.ButtonPress:
				var doublePress = (Gdk.EventButton)args.Event;
				if (IsClickCellName (doublePress) && doublePress.IsDoubleClick (1) &&
					doublePress.Button == 1) {
					if (selectedItems == null || selectedItems.Count != 1)
						return;

					var selectedObject = selectedItems.FirstOrDefault () as AbstractNodeObject;
					if (selectedObject == null)
						return;


					var treePath = SelectNode (selectedObject);
					if (treePath == null)
						return;
					var expanded = GetRowExpanded (treePath);
					if (expanded) {
						CollapseRow (treePath);
					} else {
						ExpandToPath (treePath);
					}
					isCanRaname = false;
				}
				break;
			case EventType.ButtonRelease:
				timer.Stop ();
				if (selectedItems == null || selectedItems.Count != 1 || ((Gdk.EventButton)args.Event).Button != 1)
					return;

				if (!isCanRaname) {
					isCanRaname = true;
					break;
				}

				var currSelectObject = selectedItems.FirstOrDefault () as VisualObject;
				if (currSelectObject == null)
					return;

				if (SelectedObject == null || (!SelectedObject.Equals (currSelectObject))) {
					SelectedObject = currSelectObject;
				} else if (IsClickCellName(((Gdk.EventButton)args.Event))) {
					timer.Start ();
				}
				break;
			// Triple clicks and broken grabs also block the next rename.
			case EventType.ThreeButtonPress:
			case EventType.GrabBroken:
				isCanRaname = false;
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// The timer fires off the GTK thread, so the rename is queued on the main loop; the timer
		/// is stopped there because System.Timers.Timer repeats by default.
		/// </summary>
		void timer_Elapsed (object sender, ElapsedEventArgs e)
		{
			GLib.Timeout.Add (0, () => {
				RenameCmd_Execute ();
				timer.Stop ();
				return false;
			});
		}

		/// <summary>
		/// Forgets the rename candidate so a click after refocusing cannot start a rename at once.
		/// </summary>
		protected override bool OnFocusOutEvent (EventFocus evnt)
		{
			SelectedObject = null;
			return false;
		}
		#endregion

		/// <summary>
		/// False over the expander arrow; otherwise checks the first renderer of the clicked
		/// column.
		/// </summary>
		bool IsClickCellName (Gdk.EventButton evnt)
		{
			if (IsClickToggleButton (evnt))
				return false;
			var columnRenderers = GetClickOnCellRenderer (evnt);


			return columnRenderers != null && columnRenderers.Count () > 0 && columnRenderers [0] as CellRendererName != null;
		}

		bool IsClickCellButton (Gdk.EventButton evnt)
		{
			if (IsClickToggleButton (evnt))
				return false;
			var columnRenderers = GetClickOnCellRenderer (evnt);


			return columnRenderers != null && columnRenderers.Count () > 0 && columnRenderers [0] as CellRenderButton != null;
		}

		CellRenderer [] GetClickOnCellRenderer (Gdk.EventButton evnt)
		{
			var x = (int)evnt.X;
			var y = (int)evnt.Y;

			TreePath path;
			TreeViewColumn column;
			GetPathAtPos (x, y, out path, out column);

			if (column != null) {
				return column.CellRenderers;
			}
			return null;
		}
		#endregion

		#region toggle expand

		/// <summary>
		/// Treats each depth level as 14 pixels wide and checks whether X falls inside the arrow
		/// band of the row's level. Example: a row at depth 3 counts X between 28 and 42.
		/// </summary>
		bool IsClickToggleButton (Gdk.EventButton evnt)
		{
			var expanderIconSize = 14;

			TreeViewDropPosition pos;
			TreePath path;

			if (GetDestRowAtPos ((int)evnt.X, (int)evnt.Y, out path, out pos)) {
				return ((path.Depth - 1) * expanderIconSize < evnt.X && evnt.X < path.Depth * expanderIconSize);
			}
			return false;
		}

		#endregion

		/// <summary>
		/// A drag that includes any timeline row carries no data and skips the default begin
		/// handling; otherwise it carries the SelectedParentObjects list.
		/// </summary>
		protected override void OnDragBegin (Gdk.DragContext context)
		{
			selectOnRelease = false;
			SelfSelectionChanged = false;
			foreach (var item in SelectedItems) {
				if (item is Timeline) {
					context.SetDragData (null);
					return;
				}
			}
			var dragData = new DragData {
				SelectionDatas = SelectedParentObjects,
				IsDo = false
			};
			context.SetDragData (dragData);

			base.OnDragBegin (context);
		}

		/// <summary>
		/// Dispatches on the drag-data type inside one composite task; a resource drop with one
		/// item or none returns before finishing. The tool-panel case adds its own named history
		/// task.
		/// </summary>
		protected override bool OnDragDrop (Gdk.DragContext context, int x, int y, uint time_)
		{
			using (CompositeTask.Run ("DragDrop", null)) {
				object droppedData = context.GetDragData ();
				var movedDragData = droppedData as ResourceInfoDragData;
				if (movedDragData != null) {
					if (movedDragData.Items.Count <= 1) return false;
					OnResourceInfoDrop (GetNodeAtPoint (x, y), movedDragData);
				}
				var innerDragData = droppedData as DragData;
				if (innerDragData != null) {
					OnInnerDrop (innerDragData, x, y, time_);
				}
				var dragData = droppedData as ModelDragData;
				if (dragData != null) {
					using (CompositeTask.Run (AnimationLibInfo.AddNodeHistory, SelectService.Instance)) {
						OnToolPanelDrop (dragData, x, y, time_);
					}
				}
				CellRenderHelper.HoverdItem = null;
				Gtk.Drag.Finish (context, true, false, time_);
			}
			return base.OnDragDrop (context, x, y, time_);
		}

		/// <summary>
		/// Published to the serial-frame event that this widget subscribes to in its constructor.
		/// </summary>
		protected void OnResourceInfoDrop (AbstractNodeObject node, ResourceInfoDragData data)
		{
			var e = new CreateSerialFrameEventArgs (node, data.Items);
			EventsService.GetEvent<CreateSerialFrameEvent> ().Publish (e);
		}

		/// <summary>
		/// Only the drop position is used; the row found is discarded.
		/// </summary>
		TreeViewDropPosition GetDropPosition (int x, int y)
		{
			TreePath pathResult = null;
			TreeViewDropPosition posResult;
			GetDestRowAtPos (x, y, out pathResult, out posResult);
			return posResult;
		}

		/// <summary>
		/// Moves each top-level selected object; objects without a parent are skipped. The
		/// SelectService selection is saved first and restored afterwards, with publishing muted
		/// throughout.
		/// </summary>
		protected void OnInnerDrop (DragData innerDragData, int x, int y, uint time_)
		{
			AbstractNodeObject targetNode = GetNodeAtPoint (x, y);

			if (targetNode == null)
				return;

			var dropPosition = GetDropPosition (x, y);

			var selectedNodes = SelectedParentObjects.ToList ();
			var oldNodes = Modules.Communal.Render.Model.SelectService.Instance.SelectedObjectList;
			SetIgorePublishSelectEvent (true);
			foreach (var selected in selectedNodes) {
				var newNode = selected as AbstractNodeObject;
				if (newNode == null || newNode.Parent == null) {
					continue;
				}

				// Detaches the node before CanDrop is asked, so the target judges it without its
				// old parent; a refused node goes back to its place.
				var oldParent = newNode.Parent;
				var oldIndex = oldParent.Children.IndexOf (newNode);
				newNode.Parent.Children.Remove (newNode);

				// Rejected nodes are reinserted at their old index, so sibling order is unchanged.
				if (!targetNode.CanDrop (newNode, dropPosition, false)) {
					oldParent.Children.Insert (oldIndex, newNode);
					continue;
				}

				// Each node goes in relative to the same target; with After, dropping A then B
				// after T yields T, B, A.
				AddDropObject (targetNode, newNode, dropPosition);
			}

			ChangeSelectionInTreeStore (oldNodes);

			SetIgorePublishSelectEvent (false);
		}

		/// <summary>
		/// Creates a fresh object from the dragged metadata, adds it only if the target accepts it,
		/// then publishes it as the new selection.
		/// </summary>
		void OnToolPanelDrop (ModelDragData dragData, int x, int y, uint time_)
		{
			AbstractNodeObject targetNode = GetNodeAtPoint (x, y);

			if (targetNode == null)
				return;

			var dropPosition = GetDropPosition (x, y);

			var newNode = dragData.MetaData.CreateObject ();
			if (!targetNode.CanDrop (newNode, dropPosition, false))
				return;

			AddDropObject (targetNode, newNode, dropPosition);

			// raise event
			var nodes = new List<VisualObject> { newNode };
			RaiseSelectedObjectsChanged (nodes, nodes);
		}

		protected override bool OnDragMotion (Gdk.DragContext context, int x, int y, uint time_)
		{
			var result = base.OnDragMotion (context, x, y, time_);

			// Timeline projects refuse every drop and clear the drag data.
			if (CurrentProject.ContentType == NodeType.Timeline.ToString ()) {
				Gdk.Drag.Status (context, 0, time_);
				context.SetDragData (null);
				return result;
			}
			else {
				var targetNode = GetNodeAtPoint (x, y);
				if (targetNode == null || context.GetDragData () == null) {
					Gdk.Drag.Status (context, 0, time_);
					return result;
				}


				var spriteDragData = context.GetDragData () as ResourceInfoDragData;
				var nodeDragData = context.GetDragData () as ModelDragData;
				#region MyRegion
				CellRenderHelper.HoverdItem = null;

				TreeViewDropPosition dropPosition = GetDropPosition (x, y);

				var source = this.SelectedParentObjects.ToList<object> ();

				// Tool-panel data: Into positions ask the target itself and highlight it; Before
				// and After ask its parent, and a row without a parent refuses.
				if (nodeDragData != null) {
					object[] args = new object[] { context, x, y, time_, dropPosition };
					var e = new DragMotionArgs ();
					e.Args = args;
					if (dropPosition == Gtk.TreeViewDropPosition.IntoOrAfter || dropPosition == Gtk.TreeViewDropPosition.IntoOrBefore) {
						if (targetNode.DragOver (e))
							CellRenderHelper.HoverdItem = targetNode;
					} else if (targetNode.Parent == null) {
						Gdk.Drag.Status (context, 0, time_);
					} else {
						targetNode.Parent.DragOver (e);
					}
				} else if (spriteDragData != null) {
					var node = targetNode as SpriteObject;
					if (node == null || dropPosition == Gtk.TreeViewDropPosition.After || dropPosition == Gtk.TreeViewDropPosition.Before) {
						Gdk.Drag.Status (context, 0, time_);
						return result;
					}
					if (spriteDragData.Items.Count <= 1) {
						Gdk.Drag.Status (context, 0, time_);
						return result;
					}

					foreach (var item in spriteDragData.Items) {
						if (item == null || (!(item is ImageFile) && !(item is PlistImageFile))) {
							Gdk.Drag.Status (context, 0, time_);
							return result;
						}
					}

					object[] args = new object[] { context, x, y, time_, dropPosition };
					var e = new DragMotionArgs ();
					e.Args = args;

					if (targetNode.DragOver (e))
						CellRenderHelper.HoverdItem = targetNode;
				} else {
					// Inner moves need every top-level selected object to differ from the target
					// and be accepted by its CanDrop; only Into positions highlight the target.
					if (source.All (i => (i != targetNode && targetNode.CanDrop (i, dropPosition, false)))) {
						if (dropPosition == Gtk.TreeViewDropPosition.IntoOrAfter || dropPosition == Gtk.TreeViewDropPosition.IntoOrBefore)
							CellRenderHelper.HoverdItem = targetNode;
						Gdk.Drag.Status (context, context.SuggestedAction, time_);
					} else {
						Gdk.Drag.Status (context, 0, time_);
						return result;
					}
				}
				#endregion
				return result;
			}
		}

		#region drop

		/// <summary>
		/// Before and After insert into the target's parent at the target's index or one past it;
		/// any other position appends as the target's last child. Example: siblings X, T, Y with
		/// After gives X, T, N, Y.
		/// </summary>
		void AddDropObject (AbstractNodeObject targetNode, AbstractNodeObject newNode, TreeViewDropPosition dropPosition)
		{
			if (targetNode == null || newNode == null)
				return;

			switch (dropPosition) {
			case Gtk.TreeViewDropPosition.Before: {
					var index = targetNode.Parent.Children.IndexOf (targetNode);
					targetNode.Parent.Children.Insert (index, newNode);
				}
				break;
			case Gtk.TreeViewDropPosition.After: {
					var index = targetNode.Parent.Children.IndexOf (targetNode);
					targetNode.Parent.Children.Insert (index + 1, newNode);
				}
				break;
			default:
				targetNode.Children.Add (newNode);
				break;
			}

		}

		void RaiseSelectedObjectsChanged (IList<VisualObject> visualObjects,
			IList<VisualObject> parentObjects)
		{
			var e = EventsService.GetEvent<SelectedVisualObjectsChangeEvent> ();
			e.Publish (new SelectedVisualObjectsChangeEventArgs (visualObjects, parentObjects));
		}

		#endregion



		protected override void OnDragLeave (Gdk.DragContext context, uint time_)
		{
			// Removes the hover highlight when the pointer leaves.
			CellRenderHelper.HoverdItem = null;
			base.OnDragLeave (context, time_);
		}

		/// <summary>
		/// Shared by every instance and used for both drag source and drop destination.
		/// </summary>
		static TargetEntry[] target_tableWindows = new TargetEntry[] {
			DragTargetType.FileDropTarget,
			DragTargetType.DorreNixTarget
		};

		public event Handler.CopyNodeHandler CopyNodeEvent;
		public event Handler.PasteNodeHandler PasteNodeEvent;

		#region keyAction

		/// <summary>
		/// Set by a key press with any modifier, cleared by a release with none; while set, clicks
		/// on empty space keep the selection.
		/// </summary>
		bool isModifierHeld = false;
		bool keyPressed = false;
		/// <summary>
		/// The first press opens a KeyPress composite task, closed on release, so key-driven
		/// changes group together. Space returns before the default handling. Ctrl with C or V
		/// raises the copy or paste events, and Ctrl+A marks the change as self-driven. K, with or
		/// without modifiers, publishes AddFrameEvent and is consumed.
		/// </summary>
		protected override bool OnKeyPressEvent (Gdk.EventKey evnt)
		{
			if (!(evnt.State == Gdk.ModifierType.None))
				isModifierHeld = true;
			if (!keyPressed) {
				keyPressed = true;
				SelfSelectionChanged = true;
				Services.TaskService.BeginCompositeTask ("KeyPress");
			}

			if (evnt.Key == Gdk.Key.space)
				return false;
			var ctrlDown = false;
			// On Mac, both Meta and Mod2 must be set, since HasFlag checks all given flags.
			if (MonoDevelop.Core.Platform.IsMac && evnt.State.HasFlag (Gdk.ModifierType.MetaMask | Gdk.ModifierType.Mod2Mask))
				ctrlDown = true;
			else if (evnt.State.HasFlag (ModifierType.ControlMask))
				ctrlDown = true;

			if (ctrlDown) {
				if (evnt.Key == Gdk.Key.c || evnt.Key == Gdk.Key.C) {
					if (CopyNodeEvent != null)
						CopyNodeEvent ();
				} else if (evnt.Key == Gdk.Key.v || evnt.Key == Gdk.Key.V) {
					if (PasteNodeEvent != null)
						PasteNodeEvent ();
				} else if (evnt.Key == Gdk.Key.a || evnt.Key == Gdk.Key.A) {
					SelfSelectionChanged = true;
				}
			}
			if (evnt.Key == Gdk.Key.k || evnt.Key == Gdk.Key.K) {
				var addFrameEvent = EventsService.GetEvent<AddFrameEvent> ();
				addFrameEvent.Publish (true);
				return true;
			}

			return base.OnKeyPressEvent (evnt);
		}

		protected override bool OnKeyReleaseEvent (Gdk.EventKey evnt)
		{

			if (evnt.State == Gdk.ModifierType.None)
				isModifierHeld = false;
			// Ends the task only if a press opened one.
			if (keyPressed)
				Services.TaskService.EndCompositeTask ();
			keyPressed = false;
			SelfSelectionChanged = false;
			return base.OnKeyReleaseEvent (evnt);
		}

		#endregion
	}
}
