/*
 * Hosts the animation editor and keeps its structure tree, timeline manager and timeline undo
 * manager in step with the node tree of the currently selected project. The constructor subscribes
 * once to workbench document events, tree widget events, timeline manager events and the selection
 * event of the aggregator. Each document open or change runs InitDocument, which first tears
 * everything down through ClearDatas and then walks the root node with InitNodeItem. InitNodeItem
 * registers node and timeline handlers, and UnregisterNodeEvent removes them again. Node property
 * changes feed auto-keying at the current frame, and the play, delete, copy, cut and paste command
 * handlers publish aggregator events carrying the selected objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;

using MonoDevelop.Components.Commands;
using MonoDevelop.Core;

using GLib;
using Gtk;

using Modules.Animation.Model;

using DorreNix.Model.ViewModel;
using DorreNix.Model;
using DorreNix.Model.Event;
using DorreNix.Core;
using DorreNix.Core.Commands;
using DorreNix.UndoManager;
using DorreNix.Model.Visiter;
using DorreNix.Model.Interface;
using DorreNix.Lib.Prism;
using DorreNix.Projects;
using DorreNix.Core.View;



namespace Modules.Animation
{
    [System.ComponentModel.ToolboxItem(true)]
    public partial class AnimationUC : Gtk.EventBox ,ICommandRouter
    {
    	/// <summary>
    	/// Channel for cross-module events. When it is null, Init returns before anything is built,
    	/// so AnimationWidget and rootBox stay unset.
    	/// </summary>
    	private IEventAggregator eventAggregator = null;
		/// <summary>
		/// Root of the loaded project's node tree, or null when nothing is loaded. ClearDatas
		/// unregisters everything below it before resetting it.
		/// </summary>
		private AbstractNodeObject rootNode = null;
		/// <summary>
		/// Wraps AnimationWidget. With AboveChild true the box's event window sits over the child
		/// and takes its input. The code sets it true whenever no project is loaded and false once
		/// one is.
		/// </summary>
		EventBox rootBox;

        public AnimationWidget AnimationWidget { get; private set; }
        
        

        #region Init
        /// <summary>
        /// TimeLineCommand.InitCommand runs before Init, so timeline commands are set up before any
        /// widget or handler exists. The event channel comes from the global
        /// Services.EventsService.
        /// </summary>
        public AnimationUC()
        {
            TimeLineCommand.InitCommand();
            Init(Services.EventsService);
            this.Name = "Modules.Animation.AnimationUC";
        }

        /// <summary>
        /// Builds the widget hierarchy and then attaches every long-lived handler. The widget
        /// starts insensitive until a document supplies a project.
        /// </summary>
        private void Init(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            if (this.eventAggregator == null) return;
            
            AnimationWidget = new AnimationWidget();
            rootBox = new EventBox();
            rootBox.AboveChild = true;
            rootBox.Add(AnimationWidget);
            Add(rootBox);

            AnimationWidget.TreeWidget.CopyNodeEvent += TreeWidget_CopyNodeEvent;
            AnimationWidget.TreeWidget.PasteNodeEvent += TreeWidget_PasteNodeEvent;

            TimelineActionManager.Instance.AnimationPlayEvent += OnAnimationPlayEvent;
            TimelineActionManager.Instance.CurrentFrameIndexChangedEvent += OnFrameIndexChanged;

            AnimationWidget.TreeWidget.TreeWidetSelectionChangedEvent += OnTreeWidgetSelectionChanged;
            eventAggregator.GetEvent<SelectedVisualObjectsChangeEvent>().Subscribe(OnSelectedVisualObjectChange);
            
            Services.Workbench.ActiveDocumentChanged += DocumentChanged;
            Services.Workbench.DocumentOpened += DocumentOpened;
            Services.Workbench.DocumentClosed += DocumentClosed;

            //Init EventBox
            AnimationWidget.Sensitive = false;
            rootBox.AboveChild = true;
        }

        /// <summary>
        /// Always clears first, so the previous project's handlers and tree rows are gone before
        /// the new root is registered. A null project or a null root leaves the widget insensitive.
        /// A 3D project loads nodes into the tree but never initialises TimelineActionManager with
        /// them and keeps the timeline panel inactive. A 2D project initialises the manager with
        /// the root and the project's current timeline action before registering nodes. Both
        /// branches pass false to InitNodeItem, so timelines go into the tree model but are not
        /// added one by one to the manager.
        /// </summary>
        private void InitDocument(Project currentProj)
        {
            ClearDatas();

            AnimationWidget.Sensitive = false;
            if (currentProj != null)
            {
                this.Visible = true;
                AnimationWidget.Sensitive = true;
                // Lets mouse and keyboard input through to AnimationWidget now that there is
                // something to edit.
                rootBox.AboveChild = false;
                rootNode = GameProjectVisiter.GetRootNode(currentProj);
                if (rootNode == null)
                {
                    AnimationWidget.Sensitive = false;
                }
                else if (GameProjectVisiter.Is3DProject(currentProj))
                {
                    InitNodeItem(rootNode, false);
                    SetAnimationPanelVisible(false);
                }
                else
                {
                    TimelineActionManager.Instance.Init(rootNode,
                    GameProjectVisiter.GetCurrentTimelineAction(currentProj));
                    InitTimelineUndomanager();

                    SetAnimationPanelVisible(true);
                    // Duration is recomputed only after every node's timelines have been
                    // registered, then the current frame is refreshed to match.
                    TimelineActionManager.Instance.ReCalcDuration();

                    TimelineActionManager.Instance.RefreshCurrentFrame();
                }
            }

            // Runs on every path, including when no project is selected.
            AnimationWidget.InitValues();
        }

        /// <summary>
        /// Does not hide anything. It toggles the timeline scroll view and the sensitivity of the
        /// three headers, which also gates Play_CanExecute through TreeHeader.Sensitive.
        /// </summary>
        private void SetAnimationPanelVisible(bool visible)
        {
            AnimationWidget.SetTimelineScrollViewActive(visible);
            AnimationWidget.PanelHeader.Sensitive = visible;
            AnimationWidget.TreeHeader.Sensitive = visible;
            AnimationWidget.AnimationWidgetHeader.Sensitive = visible;
        }
        #endregion

        #region gtk event
        /// <summary>
        /// Unlike DocumentChanged, this also rewinds playback to frame 0 after rebuilding.
        /// </summary>
        void DocumentOpened(object sender, DorreNix.Core.View.DocumentEventArgs e)
        {
            var proj = DorreNix.Core.Services.ProjectOperations.CurrentSelectedProject;
            InitDocument(proj);
            TimelineActionManager.Instance.CurrentFrameIndex = 0;
        }

        /// <summary>
        /// Clears only when no project remains selected. If another project is still current, this
        /// handler leaves the loaded data as it is.
        /// </summary>
        void DocumentClosed(object sender, DorreNix.Core.View.DocumentEventArgs e)
        {
            if (DorreNix.Core.Services.ProjectOperations.CurrentSelectedProject == null)
            {
                ClearDatas();
                TimelineActionManager.Instance.Clear();
            }
        }

        private void DocumentChanged(object sender, EventArgs e)
        {
            var proj = DorreNix.Core.Services.ProjectOperations.CurrentSelectedProject;
            InitDocument(proj);
        }

        /// <summary>
        /// Publishes a null payload. The subscriber decides what is pasted.
        /// </summary>
        void TreeWidget_PasteNodeEvent()
        {
            eventAggregator.GetEvent<PasteVisualObjectsEvent>().Publish(null);

        }

        /// <summary>
        /// Forwards only AbstractNodeObject items from the tree selection, so selected timeline
        /// rows are dropped. Unlike CopyFrame_Execute, no covered-children filtering is applied.
        /// </summary>
        void TreeWidget_CopyNodeEvent()
        {
            var selectedNodes = new List<VisualObject>();
            var selecteds = AnimationWidget.TreeWidget.SelectedItems;
			foreach (var selected in selecteds)
			{
				if (selected as AbstractNodeObject != null)
					selectedNodes.Add(selected as AbstractNodeObject);
			}

			eventAggregator.GetEvent<CopyVisualObjectsEvent>().Publish(
				selectedNodes.AsReadOnly());
        }

        /// <summary>
        /// A frame change alters the animated property values, so the property view is asked to
        /// reread them.
        /// </summary>
        void OnFrameIndexChanged()
        {
            eventAggregator.GetEvent<PropertyViewRefreshEvent>().Publish(new PropertyViewRefreshArgs());
        }        
        #endregion

        #region model manager event
        /// <summary>
        /// Registers the timeline manager and the timeline panel's selection rectangle before the
        /// nodes, so their state is tracked by the same undo manager.
        /// </summary>
        private void InitTimelineUndomanager()
        {
            TimelineUndoManager timelineMgr = TimelineUndoManager.Instance;

            timelineMgr.RegisterUndoObject(TimelineActionManager.Instance);
            timelineMgr.RegisterUndoObject(AnimationWidget.TimelinePanel.ChoosingHandler.ChoosingRect);

            InitNodeItem(rootNode, false);
        }

        /// <summary>
        /// The GLib timeout callback runs every 10 ms and keeps the timer alive while it returns
        /// true. After IsPlaying turns false it does one last ReDraw, calls Pause(false) and
        /// returns false to remove itself. A call with playing false starts nothing.
        /// </summary>
        void OnAnimationPlayEvent(bool playing)
        {
            //To avoid stop will draw a last blue frame
            if (playing)
            {
                AnimationWidget.TreeWidget.UnselectAll();

                GLib.Timeout.Add(10, () =>
                {
                    ReDraw();
                    
                    if(!TimelineActionManager.Instance.IsPlaying)
                    {
                        TimelineActionManager.Instance.Pause(false);                        
                        return false;
                    }
                    return true;
                });
            }

        }
        
        /// <summary>
        /// Queues redraws of the timeline panel and its header only. The tree is not redrawn here.
        /// </summary>
        public void ReDraw()
        {
            AnimationWidget.TimelinePanel.QueueDraw();
            AnimationWidget.PanelHeader.QueueDraw();
        }        

        //Clear all animation and tree model datas and refresh the UI
        public void ClearDatas()
        {
            AnimationWidget.Clear();
            TimelineUndoManager.Instance.Clear();
            UnregisterNodeEvent(rootNode, false);
            StructTreeModel.Instance.Clear();
            AnimationWidget.Sensitive = false;
            rootBox.AboveChild = true;
            rootNode = null;
            TimelineActionManager.Instance.Init(null, null);
        }


        /// <summary>
        /// The returned list holds the AbstractNodeObject entries of SelectedParentObjects.
        /// FilterCoveredChildren then clears and refills the list obtained from
        /// SelectedParentObjects in place, using the returned list's count for its canvas rule. The
        /// root is read from the current project, not from the rootNode field.
        /// </summary>
        private List<VisualObject> GetSelectedObjectList()
        {
            var selectedObjectList = new List<VisualObject>();
            List<VisualObject> parentSelectedObjectList = AnimationWidget.TreeWidget.SelectedParentObjects;
            foreach (var parentObject in parentSelectedObjectList)
            {
                if (parentObject as AbstractNodeObject != null)
                    selectedObjectList.Add(parentObject as AbstractNodeObject);
            }
            var root = DorreNix.Model.Visiter.GameProjectVisiter.GetRootNode(DorreNix.Core.Services.ProjectOperations.CurrentSelectedProject);
            FilterCoveredChildren(root, parentSelectedObjectList, selectedObjectList);

            return selectedObjectList;
        }

        /// <summary>
        /// Depth-first search that stops descending at the first selected object on each branch, so
        /// only the topmost selected object of a branch is collected. Example: A (unselected) → B
        /// (selected) → C (selected) yields [B].
        /// </summary>
        private void InnerFilterCoveredChildren(VisualObject parentObject, List<VisualObject> parentObjectList)
        {
            if (parentObject.IsSelected)
            {
                parentObjectList.Add(parentObject);
            }
            else
            {
                var childObjects = parentObject.GetVisualChildren();
                if (childObjects != null && childObjects.Count() > 0)
                {
                    foreach (var childObj in childObjects)
                    {
                        InnerFilterCoveredChildren(childObj, parentObjectList);
                    }
                }
            }
        }

        /// <summary>
        /// Returns with parentObjectList untouched when rootObject or the list is null, and empty
        /// when the root has no children collection. A selected canvas root is kept alone only when
        /// exactly one object is selected. Otherwise its children are searched. Example: canvas and
        /// one child selected (count 2) yields just the child. A non-canvas root is searched
        /// starting from itself. selectedObjectList must be non-null when the root is a
        /// CanvasObject.
        /// </summary>
        public void FilterCoveredChildren(VisualObject rootObject,
             List<VisualObject> parentObjectList, List<VisualObject> selectedObjectList)
        {
            if (rootObject == null || parentObjectList == null)
                return;
            parentObjectList.Clear();

            var childObjects = rootObject.GetVisualChildren();
            if (childObjects == null)
                return;

            if (rootObject is CanvasObject)
            {
                if (rootObject.IsSelected && selectedObjectList.Count == 1)
                {
                    parentObjectList.Add(rootObject);
                }
                else
                {
                    foreach (var childObj in childObjects)
                    {
                        InnerFilterCoveredChildren(childObj, parentObjectList);
                    }
                }
            }
            else
                InnerFilterCoveredChildren(rootObject, parentObjectList);
        }

        #region play
        /// <summary>
        /// Delegates to the tree header so the header's play state and button stay in step.
        /// </summary>
        [CommandHandler(CmdEnum.Play)]
        void Play_Execute()
        {
            AnimationWidget.TreeHeader.TogglePlay();
        }

        /// <summary>
        /// False with no usable root, because the widget is then insensitive. Also false for 3D
        /// projects, because SetAnimationPanelVisible(false) disables TreeHeader.
        /// </summary>
        [CommandUpdateHandler(CmdEnum.Play)]
        void Play_CanExecute(CommandInfo info)
        {
            info.Enabled = AnimationWidget.Sensitive && AnimationWidget.TreeHeader.Sensitive;
        }
        #endregion

        #region delete frame
        /// <summary>
        /// DeleteFrame and DeleteObject share one handler. Both publish the selection as a
        /// read-only wrapper of the list from GetSelectedObjectList.
        /// </summary>
        [CommandHandler(CmdEnum.DeleteFrame)]
        [CommandHandler(CmdEnum.DeleteObject)]
        void DeleteFrame_Execute()
        {
            var selectedObjectList = GetSelectedObjectList();


            eventAggregator.GetEvent<DeleteVisualObjectsEvent>().Publish(
                selectedObjectList.AsReadOnly());
        }

        /// <summary>
        /// While the onion count, a tree rename or the fps field is being edited, the command is
        /// disabled. Bypass is also set, so command routing continues past this control to the next
        /// target.
        /// </summary>
        [CommandUpdateHandler(CmdEnum.DeleteFrame)]
        [CommandUpdateHandler(CmdEnum.DeleteObject)]        
        void DeleteFrame_CanExecute(CommandInfo info)
        {
			if (AnimationWidget.IsEditingOnionNum || AnimationWidget.TreeWidget.IsRanameStatus || AnimationWidget.TreeHeader.IsEditingFps)
			{
				info.Enabled = false;
				info.Bypass = true;
			}
			else			
				info.Enabled = true;
        }
        #endregion

        #region copy frame
        /// <summary>
        /// Publishes the same filtered selection that delete uses, unlike the tree's own copy
        /// event.
        /// </summary>
        [CommandHandler(CmdEnum.Copy)]
        void CopyFrame_Execute()
        {
            var selectedObjectList = GetSelectedObjectList();

            eventAggregator.GetEvent<CopyVisualObjectsEvent>().Publish(
                selectedObjectList.AsReadOnly());
        }

        [CommandUpdateHandler(CmdEnum.Copy)]
        void CopyFrame_CanExecute(CommandInfo info)
        {
			IsCanExecute(info);
        }
        #endregion

        #region cut frame
        /// <summary>
        /// Same selection path as copy, published as a cut event for the subscriber to act on.
        /// </summary>
        [CommandHandler(CmdEnum.Cut)]
        void CutFrame_Execute()
        {
            var selectedObjectList = GetSelectedObjectList();

            eventAggregator.GetEvent<CutVisualObjectsEvent>().Publish(
                selectedObjectList.AsReadOnly());
        }

        [CommandUpdateHandler(CmdEnum.Cut)]
        void CutFrame_CanExecute(CommandInfo info)
        {
			IsCanExecute(info);
        }
        #endregion

        #region paste frame
        /// <summary>
        /// No selection is sent. The subscriber supplies what to paste.
        /// </summary>
        [CommandHandler(CmdEnum.Paste)]
        void PasteFrame_Execute()
        {
            eventAggregator.GetEvent<PasteVisualObjectsEvent>().Publish(null);
        }

        [CommandUpdateHandler(CmdEnum.Paste)]
        void PasteFrame_CanExecute(CommandInfo info)
        {
            IsCanExecute(info);
        }
        #endregion

        #region paste/cut/copy

        /// <summary>
        /// Shared by copy, cut and paste. It checks only the tree rename state, unlike
        /// DeleteFrame_CanExecute, which also checks the onion and fps editors.
        /// </summary>
        void IsCanExecute(CommandInfo info)
        {
			if (AnimationWidget.TreeWidget.IsRanameStatus)
			{
				info.Enabled = false;
				info.Bypass = true;
			}
			else 
				info.Enabled = true;
        }
        #endregion

        #endregion

        #region command router
        /// <summary>
        /// Commands this control does not handle are routed on to the tree widget's context menu.
        /// </summary>
        object ICommandRouter.GetNextCommandTarget()
        {
            return AnimationWidget.TreeWidget.ContextMenu;
        }
        #endregion

        #region tree node and timeline operation

        /// <summary>
        /// Order per node: default timeline, handlers and tree row, expansion, children
        /// recursively, then this node's timelines. Timeline rows are therefore inserted after the
        /// child rows, but at position 0, so they end up above the children. addTimelineToAction is
        /// passed down unchanged to the whole subtree.
        /// </summary>
        void InitNodeItem(AbstractNodeObject node, bool addTimelineToAction = true)
        {
            TimelineAction.CreateDefaultTimeline(node);
            RegisterNodeEvent(node);
            ExpandToNode(node);

            foreach (AbstractNodeObject child in node.Children)
            {
                InitNodeItem(child, addTimelineToAction);
            }

            foreach (Timeline timeline in node.Timelines)
            {
                AddTimelineToModel(timeline, addTimelineToAction);
            }

        }

        /// <summary>
        /// Uses the filtered path because the tree view shows the filtered model, not
        /// StructTreeModel directly.
        /// </summary>
        public void ExpandToNode(ITimeline node)
        {
            TreePath path = StructTreeModel.Instance.GetItemFilteredPath(node);
            AnimationWidget.TreeWidget.ExpandToPath(path);
        }

        /// <summary>
        /// The row goes in at position 0 under the node's row, so the timeline added last is listed
        /// first. Its render and frame-collection handlers are attached every time.
        /// </summary>
        public void AddTimelineToModel(Timeline timeline, bool addTimelineToAction = true)
        {
            TreeIter parentIter = StructTreeModel.Instance.GetItemIter(timeline.Node);
            StructTreeModel.Instance.InsertWithValues(parentIter, 0, timeline);

            if (addTimelineToAction)
                TimelineActionManager.Instance.AddTimeline(timeline);

            RegisterTimelineEvent(timeline);
        }

        /// <summary>
        /// Mirrors AddTimelineToModel: the row is removed, the timeline is optionally taken from
        /// the manager, and its handlers are detached.
        /// </summary>
        public void RemoveTimelineFromModel(Timeline timeline,
            bool removeTimelineFromAction = true)
        {
            TreeIter iter = StructTreeModel.Instance.GetItemIter(timeline);
            StructTreeModel.Instance.Remove(ref iter);

            if (removeTimelineFromAction)
                TimelineActionManager.Instance.RemoveTimeline(timeline);

            UnregisterTimelineEvent(timeline);
        }


        /// <summary>
        /// The early return skips everything below, including tree redraws for CanEdit, Visible and
        /// Name. The property is resolved by reflection, and FrameTypeManager decides whether it is
        /// animatable. createIfNotExist is false while undoing or with AutoKey off, so only an
        /// existing frame is updated. Example: AutoKey on, current frame 12, no timeline → timeline
        /// and frame 12 are created, filled from the node, and the tree expands to it.
        /// </summary>
        void node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //Auto Key 
            if (!TimelineActionManager.Instance.CanAutoKey)
                return;

            AbstractNodeObject node = sender as AbstractNodeObject;
            PropertyInfo nodePropertyInfo = node.GetType().GetProperty(e.PropertyName);
            switch (e.PropertyName)
            {
                case "CanEdit":
                case "Visible":
                case "Name":
                    {
                        AnimationWidget.TreeWidget.QueueDraw();
                        break;
                    }
            }

            bool isCanCreateFrame = FrameTypeManager.Instance.CanCreateFrame(nodePropertyInfo);
            if (isCanCreateFrame)
            {
                DorreNix.Model.ViewModel.Frame frame = null;
                // if system is undoing, do not create key
                bool createIfNotExist = !(DorreNix.Core.Services.TaskService.IsUndoing) &&
                                          TimelineActionManager.Instance.AutoKey;
                int currentTimeLineFrameIndex =
                    TimelineActionManager.Instance.CurrentFrameIndex;

                Timeline timeline =
                    TimelineAction.GetNodeTimeline(node, nodePropertyInfo, createIfNotExist);

                if (timeline != null)
                {
                    frame = timeline.GetTimelineFrameAtIndex(currentTimeLineFrameIndex, createIfNotExist);
                }
                if (frame != null)
                {
                    frame.UpdateProperty(node);
                    if (createIfNotExist)
                        ExpandToNode(node);
                }
            }
        }

        /// <summary>
        /// Added children go through InitNodeItem with the default true, so their timelines also
        /// enter TimelineActionManager. Removed children are unregistered recursively and their
        /// timelines leave the manager. A Move or Replace event runs both loops.
        /// </summary>
        void OnObjectChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AbstractNodeObject childNode;
            if (e.NewItems != null)
            {
                foreach (var newItem in e.NewItems)
                {
                    childNode = newItem as AbstractNodeObject;
                    //Insert into the StructTreeModel, add registe event
                    InitNodeItem(childNode);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var oldItem in e.OldItems)
                {
                    childNode = oldItem as AbstractNodeObject;
                    //Remove node registed event
                    UnregisterNodeEvent(childNode);
                }
            }

            TimelineActionManager.Instance.ReCalcDuration();
        }

        void OnTimelineCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Replace change carries both new and old timelines, so both branches can run for
            // one event.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                // Runtime additions use the default true, so each new timeline is registered with
                // the manager as well as the tree.
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    var childItem = e.NewItems[i] as Timeline;
                    AddTimelineToModel(childItem);
                }
            }
            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    var childItem = e.OldItems[i] as Timeline;
                    RemoveTimelineFromModel(childItem);
                }
            }

            // Recomputed once after both loops rather than for each timeline.
            TimelineActionManager.Instance.ReCalcDuration();
        }

        /// <summary>
        /// Adding or removing frames can change the animation length, so duration is recomputed
        /// before the redraw.
        /// </summary>
        void OnTimelineFramesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TimelineActionManager.Instance.ReCalcDuration();
            AnimationWidget.TimelinePanel.QueueDraw();
        }


        /// <summary>
        /// A node's timeline rows precede its child rows under the same parent, so the child index
        /// is offset by the parent's timeline count. Example: 3 timelines, child index 1 → row 4.
        /// During InitNodeItem the parent's timeline rows do not exist yet, so GTK appends when the
        /// index exceeds the row count. Root nodes are appended at top level.
        /// </summary>
        private void RegisterNodeEvent(AbstractNodeObject node)
        {
            node.Children.CollectionChanged += OnObjectChildrenChanged;
            node.Timelines.CollectionChanged += OnTimelineCollectionChanged;
            node.PropertyChanged += node_PropertyChanged;

            //Append to tree model
            if (node.Parent != null)
            {
                int index = node.Parent.Children.IndexOf(node);
                index = index + node.Parent.Timelines.Count;
                var iter = StructTreeModel.Instance.GetItemIter(node.Parent);
                StructTreeModel.Instance.InsertWithValues(iter, index, node);
            }
            else StructTreeModel.Instance.AppendValues(node);

            //Register undo manager
            TimelineUndoManager.Instance.RegisterUndoObject(node);
        }

        /// <summary>
        /// Detaches depth-first: the node's own timelines first, then every child, then its own
        /// handlers and row, so child rows are removed before the parent row. Null input is
        /// ignored.
        /// </summary>
        private void UnregisterNodeEvent(AbstractNodeObject node,
            bool removeTimelineFromAction = true)
        {
            if (node == null) return;
            //remove all timeline model
            foreach (Timeline timeline in node.Timelines)
            {
                RemoveTimelineFromModel(timeline, removeTimelineFromAction);
            }

            //remove children
            foreach (AbstractNodeObject child in node.Children)
            {
                UnregisterNodeEvent(child, removeTimelineFromAction);
            }

            node.Children.CollectionChanged -= OnObjectChildrenChanged;
            node.Timelines.CollectionChanged -= OnTimelineCollectionChanged;
            node.PropertyChanged -= node_PropertyChanged;

            //Remove from tree model
            TreeIter iter = StructTreeModel.Instance.GetItemIter(node);
            StructTreeModel.Instance.Remove(ref iter);

            //Remove undo manager
            TimelineUndoManager.Instance.UnRegisterUndoObject(node);            
        }



        /// <summary>
        /// The paired UnregisterTimelineEvent must detach exactly these two handlers.
        /// </summary>
        private void RegisterTimelineEvent(Timeline timeline)
        {
            timeline.TimelineChangeRenderEvent += TimelineRenderChangedEventHandle;
            timeline.Frames.CollectionChanged += OnTimelineFramesChanged;
        }

        /// <summary>
        /// Only undo/redo-driven frame changes trigger a redraw here. The easing panel is rebuilt
        /// only when the event says it is involved.
        /// </summary>
        private void TimelineRenderChangedEventHandle(object sender, FrameChangeTimelineRenderArgs e)
        {
            if (e.IsUnRedoing)
            {
                AnimationWidget.TimelinePanel.QueueDraw();
                if (e.IncludeEasingPanel)
                {
                    AnimationWidget.TimelinePanel.UpdateEasingPanel();
                }
            }
        }

        private void UnregisterTimelineEvent(Timeline timeline)
        {
            timeline.TimelineChangeRenderEvent -= TimelineRenderChangedEventHandle;
            timeline.Frames.CollectionChanged -= OnTimelineFramesChanged;
        }

        /// <summary>
        /// Items that are not VisualObjects are treated as Timelines and mapped to their owning
        /// node. The HashSet collapses two timelines of one node into a single entry. The handler
        /// is unsubscribed around Publish, so OnSelectedVisualObjectChange does not run for this
        /// control's own broadcast and reset the tree selection.
        /// </summary>
        private void OnTreeWidgetSelectionChanged(List<ITimeline> selectedItems)
        {
			if (AnimationWidget.TreeWidget.IgnoreTreeSelection)
				return;

			var selectedNodes = new HashSet<VisualObject>();
            foreach (ITimeline item in selectedItems)
            {
                if (item as VisualObject != null)
                    selectedNodes.Add(item as VisualObject);
                else
                {
                    var node = (item as Timeline).Node;
                    selectedNodes.Add(node);
                }
            }

            List<VisualObject> selectedParentNodes = AnimationWidget.TreeWidget.SelectedParentObjects;

            var selectionEvent = eventAggregator.GetEvent<SelectedVisualObjectsChangeEvent>();
            selectionEvent.Unsubscribe(OnSelectedVisualObjectChange);
            selectionEvent.Publish(new SelectedVisualObjectsChangeEventArgs(selectedNodes, selectedParentNodes, false));
            selectionEvent.Subscribe(OnSelectedVisualObjectChange);
        }

        /// <summary>
        /// Tree selection callbacks are disabled while the selection is set from outside, then
        /// re-enabled after playback is paused. Every selected node is expanded first so
        /// SelectNodes can reach its row. The scroll to the first selected row runs once, after 500
        /// ms on macOS or 250 ms elsewhere.
        /// </summary>
        private void OnSelectedVisualObjectChange(SelectedVisualObjectsChangeEventArgs args)
		{
			AnimationWidget.TreeWidget.EnableTreeSelectionFunc = false;
            AnimationWidget.TreeWidget.Selection.UnselectAll();

            var selectedNodes = new HashSet<VisualObject>(args.SelectedObject);
            foreach (var node in selectedNodes)
			{
				ExpandToNode(node);
			}
			AnimationWidget.TreeWidget.QueueDraw();
			TreePath firstNodePath = AnimationWidget.TreeWidget.SelectNodes(selectedNodes);

			uint delayInMilliseconds = MonoDevelop.Core.Platform.IsMac ? 500u : 250u;
			GLib.Timeout.Add(delayInMilliseconds, delegate
			{
				if (firstNodePath != null)
					AnimationWidget.TreeWidget.ScrollToPath(firstNodePath);
				return false;
			});


            //pause timeline animation if is playing
            TimelineActionManager.Instance.Pause(false);
			AnimationWidget.TreeWidget.EnableTreeSelectionFunc = true;

            //update proptypes node
            AnimationWidget.TreeWidget.SelectedObject = null;
            // Exactly one AbstractNodeObject becomes the tree's SelectedObject. Zero selections
            // also clear the selected frames. Two or more leave SelectedObject null.
            var count = args.SelectedObject.Count();
            if (count == 1)
            {
                var node = args.SelectedObject.FirstOrDefault() as AbstractNodeObject;
                if (null != node)
                {
                    AnimationWidget.TreeWidget.SelectedObject = node;
                }
            }
            else if (count == 0)
                AnimationWidget.TimelinePanel.ClearSelectFrames();
        }
        #endregion
    }
}
