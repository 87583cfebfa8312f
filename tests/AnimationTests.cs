/*
 * Drives the animation pad of a running editor through real input. Most tests write a two-scene
 * solution into a fresh temp folder, open it, and find widgets by walking Gtk containers. Mouse
 * input is built as raw GdkEvent structs in unmanaged memory and fed to ProcessEvent. Pump drains
 * the Gtk main loop after each step so handlers run before the asserts. Tests share
 * TimelineActionManager.Instance and StructTreeModel.Instance. Modal dialogs are answered by
 * timers that OnDialog arms before the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DorreNix.Core;
using DorreNix.Core.Commands;
using DorreNix.Model;
using DorreNix.Model.DataModel;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;
using DorreNix.Model.Visiter;
using DorreNix.UI;
using Modules.Animation;
using Modules.Animation.Model;
using Modules.Animation.Panel;
using Xunit;

namespace Solnoria.Tests
{
    /// <summary>
    /// The animation pad (014) in the running editor, with a scene of several nodes; the mouse is
    /// real Gdk events sent to the widgets.
    /// </summary>
    public class AnimationTests
    {
        static TimelineActionManager Manager => TimelineActionManager.Instance;

        /// <summary>
        /// Writes Main.csd and Other.csd into a new temp folder, opens the Demo.ccs solution that
        /// lists both, and returns the one AnimationUC in the main window. Main.csd has Layer_1
        /// holding Sprite_1 and Sprite_2, plus Node_1 with a Position timeline keyed at frames 0
        /// and 20. Single fails the test if there is no AnimationUC or more than one.
        /// </summary>
        static AnimationUC OpenScene()
        {
            // Reading Editor.Value makes sure whatever EditorTests sets up exists before the
            // solution is opened.
            _ = EditorTests.Editor.Value;
            string dir = TestPaths.NewTempDir();
            Directory.CreateDirectory(Path.Combine(dir, "resources"));
            File.WriteAllText(Path.Combine(dir, "resources", "Main.csd"), "<Scene Name=\"Main\"><Node Name=\"Layer_1\">" +
                "<Node Name=\"Sprite_1\" Type=\"Sprite\" Image=\"a.png\" /><Node Name=\"Sprite_2\" Type=\"Sprite\" /></Node>" +
                "<Node Name=\"Node_1\"><Timeline Property=\"Position\"><Frame Index=\"0\" Value=\"0,0\" Tween=\"Liner\" />" +
                "<Frame Index=\"20\" Value=\"100,50\" /></Timeline></Node></Scene>");
            File.WriteAllText(Path.Combine(dir, "resources", "Other.csd"), "<Scene Name=\"Other\"><Node Name=\"Node_1\" /></Scene>");
            File.WriteAllText(Path.Combine(dir, "Demo.ccs"), "<Solution Name=\"Demo\"><Project File=\"resources/Main.csd\" /><Project File=\"resources/Other.csd\" /></Solution>");
            StartInfoService.Instance.Open(Path.Combine(dir, "Demo.ccs"));
            // Set to frame 0 so the positions and frame math in each test start from the first
            // frame.
            Manager.CurrentFrameIndex = 0;
            Pump();
            return All(Services.MainWindow).OfType<AnimationUC>().Single();
        }

        /// <summary>
        /// First node of that name anywhere under the current project's root, found depth first.
        /// </summary>
        static AbstractNodeObject Node(string name) => All(Root).OfType<AbstractNodeObject>().First(n => n.Name == name);

        static AbstractNodeObject Root => GameProjectVisiter.GetRootNode(Services.ProjectOperations.CurrentSelectedProject);

        /// <summary>
        /// Depth-first walk yielding the item and then every descendant. Gtk containers are
        /// followed through Children and scene nodes through their Children; anything else ends the
        /// branch.
        /// </summary>
        static IEnumerable<object> All(object item) => new[] { item }.Concat(
            item is Gtk.Container c ? c.Children.SelectMany(All) : item is AbstractNodeObject n ? n.Children.SelectMany(All) : Enumerable.Empty<object>());

        static T Find<T>(Gtk.Widget widget, string name = null) where T : Gtk.Widget =>
            All(widget).OfType<T>().First(w => name == null || w.Name == name);

        /// <summary>
        /// Drains pending Gtk events and keeps draining until ms milliseconds have passed. With the
        /// default 0 it drains once, so work scheduled by timers needs a positive ms.
        /// </summary>
        static void Pump(int ms = 0)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            do
                while (Gtk.Application.EventsPending())
                    Gtk.Application.RunIteration();
            while (DateTime.Now < end);
        }

        /// <summary>
        /// Laid out as the leading fields of a GdkEventButton: type, window, send_event, time, x,
        /// y, axes, state, button, device and root x and y. GdkEventMotion shares this layout up to
        /// its is_hint field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct NativeEvent
        {
            public int Type; public IntPtr Window; public sbyte SendEvent; public uint Time; public double X, Y; public IntPtr Axes;
            public uint State; public uint Button; public IntPtr Device; public double XRoot, YRoot;
        }

        /// <summary>
        /// A press, release or motion (Button then holds is_hint) of the left or right button at
        /// x, y of the widget's window.
        /// </summary>
        static void Send(Gtk.Widget widget, Gdk.EventType type, double x, double y, uint button = 1)
        {
            // A TreeView takes row events on its bin window, the window GetCellArea coordinates
            // are measured in. A motion carries no button but a Button1Mask state, so it reads as
            // a drag with the left button held.
            var native = new NativeEvent { Type = (int)type, Window = (widget is Gtk.TreeView t ? t.BinWindow : widget.GdkWindow).Handle,
                SendEvent = 1, X = x, Y = y, Button = type == Gdk.EventType.MotionNotify ? 0 : button,
                State = type == Gdk.EventType.MotionNotify ? (uint)Gdk.ModifierType.Button1Mask : 0 };
            // Padded by 64 bytes because a GdkEvent is a union larger than the fields filled here,
            // and the event wrapper points at it as a whole.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(native) + 64);
            Marshal.StructureToPtr(native, ptr, false);
            widget.ProcessEvent(Gdk.Event.GetEvent(ptr));
            Marshal.FreeHGlobal(ptr);
            Pump();
        }

        /// <summary>
        /// Area of the item's row in the given column, in bin-window coordinates. The path is the
        /// row in the filtered model, so a row hidden under a collapsed parent has no path.
        /// </summary>
        static Gdk.Rectangle Cell(Gtk.TreeView tree, object item, int column)
        {
            var path = StructTreeModel.Instance.GetItemFilteredPath(item);
            return tree.GetCellArea(path, tree.Columns[column]);
        }

        /// <summary>
        /// Polls every 100 ms for a visible window of type T, hands it to act once and then stops,
        /// because returning false ends the timeout. Arm it before the call that runs the modal
        /// dialog, since that call blocks until the dialog closes.
        /// </summary>
        static void OnDialog<T>(Action<T> act) where T : Gtk.Window
        {
            GLib.Timeout.Add(100, () =>
            {
                T dialog = Gtk.Window.ListToplevels().OfType<T>().FirstOrDefault(w => w.Visible);
                if (dialog != null)
                    act(dialog);
                return dialog == null;
            });
        }

        static void Click(Gtk.Widget widget, double x, double y)
        {
            Send(widget, Gdk.EventType.ButtonPress, x, y);
            Send(widget, Gdk.EventType.ButtonRelease, x, y);
        }

        static int[] Indices(Timeline timeline) => timeline.Frames.Select(f => f.FrameIndex).ToArray();

        [Fact]
        public void TreeListsNodesAndTogglesVisibleLockExpand()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            var rows = new List<string>();
            // Foreach visits rows in order; column 0 holds a node or, for a property row, a
            // Timeline named here by its property.
            StructTreeModel.Instance.Foreach((m, p, i) => { var r = m.GetValue(i, 0); rows.Add(r is Timeline t ? t.PropertyInfo.Name : ((VisualObject)r).Name); return false; });
            // Timeline rows sit under their node, so Node_1 is followed by its Position row.
            Assert.Equal(new[] { "Main", "Layer_1", "Sprite_1", "Sprite_2", "Node_1", "Position" }, rows);

            AbstractNodeObject sprite1 = Node("Sprite_1"), sprite2 = Node("Sprite_2"), node = Node("Node_1");
            // As the cells used below show, column 2 holds the visible toggle, 3 the lock and 1
            // the expander.
            var visible = Cell(tree, sprite1, 2);
            Click(tree, visible.X + 5, visible.Y + 5);
            Assert.False(sprite1.Visible);
            // A toggle on a row of a multi-selection applies to every selected row.
            tree.SelectNodes(new HashSet<VisualObject> { sprite1, sprite2 });
            // Sprite_1 flips back to visible while Sprite_2 was already visible, so both being
            // true shows Sprite_2 received the clicked row's value rather than a flip of its own.
            Send(tree, Gdk.EventType.ButtonPress, visible.X + 5, visible.Y + 5);
            Assert.True(sprite1.Visible && sprite2.Visible);
            tree.Selection.UnselectAll();
            var locked = Cell(tree, sprite2, 3);
            Click(tree, locked.X + 5, locked.Y + 5);
            Assert.False(sprite2.CanEdit);
            var expand = Cell(tree, node, 1);
            Click(tree, expand.X + 5, expand.Y + 5);
            Assert.False(node.IsExpanded);
            // With Node_1 collapsed, its Position row is filtered out and so has no path.
            Assert.Null(StructTreeModel.Instance.GetItemFilteredPath(node.Timelines[0]));
        }

        [Fact]
        public void ALockedNodeStaysUnselectableAfterAClickOnAnother()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            AbstractNodeObject sprite1 = Node("Sprite_1"), sprite2 = Node("Sprite_2");
            // Sprite_2 is locked through column 3 first, so a click on its name, even right after
            // Sprite_1 was selected, must not select it.
            var locked = Cell(tree, sprite2, 3);
            Click(tree, locked.X + 5, locked.Y + 5);
            tree.Selection.UnselectAll();
            Gdk.Rectangle name1 = Cell(tree, sprite1, 0), name2 = Cell(tree, sprite2, 0);
            Click(tree, name1.X + 5, name1.Y + 5);
            Click(tree, name2.X + 5, name2.Y + 5);
            Assert.False(tree.Selection.PathIsSelected(StructTreeModel.Instance.GetItemFilteredPath(sprite2)));
            tree.Selection.UnselectAll();
            Click(tree, name1.X + 5, name1.Y + 5);
            Assert.True(tree.Selection.PathIsSelected(StructTreeModel.Instance.GetItemFilteredPath(sprite1)));
        }

        [Fact]
        public void ANodeDroppedIntoItsOwnChildStaysInItsPlace()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            AbstractNodeObject layer = Node("Layer_1");
            tree.Selection.UnselectAll();
            tree.SelectNode(layer);
            var row = Cell(tree, Node("Sprite_1"), 0);
            // OnInnerDrop is private, so it is called by reflection with no drag context, a point
            // in the middle of Sprite_1's row and time 0. Dropping the selected Layer_1 onto its
            // own child must leave the root's children as they were.
            typeof(Modules.Animation.StructTree.TreeWidget).GetMethod("OnInnerDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { null, row.X + 5, row.Y + row.Height / 2, 0u });
            Assert.Equal(new[] { "Layer_1", "Node_1" }, Root.Children.Select(n => n.Name));
        }

        [Fact]
        public void AReplacedTimelineLeavesTheTree()
        {
            OpenScene();
            var node = Node("Node_1");
            Timeline old = node.Timelines[0];
            // Assigning into the Timelines list, rather than editing the timeline, is what must
            // swap the tree row.
            node.Timelines[0] = new Timeline(node, old.PropertyInfo);
            Assert.Null(StructTreeModel.Instance.GetItemPath(old));
            Assert.NotNull(StructTreeModel.Instance.GetItemPath(node.Timelines[0]));
        }

        [Fact]
        public void RenameKeepsAGoodNameAndRefusesABadOne()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            var sprite = Node("Sprite_1");
            // Three tries on the same node: "bad name!" is refused, a sibling's name is refused,
            // and Hero is kept, so Sprite_1 is named Hero after the loop.
            foreach (var (typed, kept) in new[] { ("bad name!", "Sprite_1"), ("Sprite_2", "Sprite_1"), ("Hero", "Hero") })
            {
                tree.Selection.UnselectAll();
                tree.SelectNode(sprite);
                Assert.True(Services.CommandService.DispatchCommand(CmdEnum.InternalRename, tree));
                // The rename entry shows inside the tree only after events run, so 100 ms are
                // pumped before it is looked for.
                Pump(100);
                var entry = Find<Gtk.Entry>(tree);
                entry.Text = typed;
                entry.Activate();
                Pump();
                Assert.Equal(kept, sprite.Name);
            }
        }

        [Fact]
        public void FramesAtTwoIndicesWithATweenPlayAndAreKeptInTheScene()
        {
            var widget = OpenScene().AnimationWidget;
            var panel = widget.TimelinePanel;
            var sprite = (Node2DObject)Node("Sprite_2");
            widget.TreeWidget.SelfSelectionChanged = true;
            widget.TreeWidget.SelectNode(sprite);
            widget.TreeWidget.SelfSelectionChanged = false;
            int refreshed = 0;
            Services.EventsService.GetEvent<PropertyViewRefreshEvent>().Subscribe(a => refreshed++);
            // With AutoKey on, each Position change records a key at the current frame: (0,0) at 0
            // and (100,40) at 10.
            Manager.AutoKey = true;
            sprite.Position = new PointF(0, 0);
            Manager.CurrentFrameIndex = 10;
            sprite.Position = new PointF(100, 40);
            Timeline timeline = sprite.Timelines.Single();
            Assert.Equal(new[] { 0, 10 }, Indices(timeline));
            // Only frame 0 is selected, so the tween command sets the easing that runs from frame
            // 0 to 10.
            panel.ChoosingHandler.Clear();
            panel.ChoosingHandler.AddSelectedsFrame(timeline.Frames[0]);
            Assert.True(Services.CommandService.DispatchCommand(GlobalCommand.TweenFrameCmd, panel));
            Manager.CurrentFrameIndex = 5;
            // Halfway through a linear tween: frame 5 of 10 gives (100·0.5, 40·0.5) = (50, 20).
            Assert.Equal((50f, 20f), (sprite.Position.X, sprite.Position.Y));
            Assert.True(refreshed >= 2);
            // The first number editor in the property grid shows the same position, so the refresh
            // reached the view.
            var shown = All(Services.MainWindow).OfType<Modules.Communal.PropertyGrid.View.PropertyUC>().SelectMany(All).OfType<DorreNix.ToolKit.NumberEditWidget>().First();
            Assert.Equal((50f, 20f), (shown.EntryX.Value, shown.EntryY.Value));

            Manager.Loop = false;
            Manager.Play();
            // Waits through up to 200 pumps of 10 ms, about 2 s, for non-looping playback to stop
            // by itself.
            for (int i = 0; i < 200 && Manager.IsPlaying; i++)
                Pump(10);
            Assert.False(Manager.IsPlaying);
            Assert.Equal(Manager.Duration, Manager.CurrentFrameIndex);
            Assert.Equal(100f, sprite.Position.X);

            var project = Services.ProjectOperations.CurrentSelectedProject;
            // Marked dirty so Save writes the document.
            Services.Workbench.ActiveDocument.IsDirty = true;
            Assert.True(EditorTests.Menu(CmdEnum.Save));
            Assert.False(Services.Workbench.ActiveDocument.IsDirty);
            // Loads the solution file again from disk and finds Sprite_2 in the reloaded project,
            // to check what was written.
            var reloaded = (Node2DObject)All(GameProjectVisiter.GetRootNode(DorreNix.Projects.Solution.Load(project.ParentSolution.FileName).Projects[0])).OfType<AbstractNodeObject>().First(n => n.Name == "Sprite_2");
            Assert.Equal(new[] { 0, 10 }, Indices(reloaded.Timelines.Single()));
            Assert.Equal(40f, ((PointF)reloaded.Timelines[0].GetValueAt(10)).Y);
            // The value 20 at frame 5, halfway from 0 to 40, shows the tween came back from the
            // file as well.
            Assert.Equal(20f, ((PointF)reloaded.Timelines[0].GetValueAt(5)).Y);
        }

        [Fact]
        public void LoopAndFpsChangePlayback()
        {
            var header = OpenScene().AnimationWidget.TreeHeader;
            var fps = Find<Gtk.EntryIntEx>(header);
            fps.Text = "120";
            fps.Activate();
            // 120 fps is expected to give Speed 2, twice a 60 fps rate, to two decimals.
            Assert.Equal(2f, Manager.Speed, 2);
            bool loop = Manager.Loop;
            // A single release at (1,1) toggles the loop button.
            Send(Find<Gtk.IconToggleButton>(header, "loopBtn"), Gdk.EventType.ButtonRelease, 1, 1);
            Assert.Equal(!loop, Manager.Loop);

            Manager.Loop = true;
            Manager.Play();
            int wraps = 0, last = 0;
            // Samples the frame every 10 ms for 600 ms; a frame lower than the previous sample
            // means playback wrapped to the start.
            for (int i = 0; i < 60; i++, Pump(10))
            {
                wraps += Manager.CurrentFrameIndex < last ? 1 : 0;
                last = Manager.CurrentFrameIndex;
            }
            Assert.True(Manager.IsPlaying && wraps > 0);
            Manager.Pause();

            fps.Text = "10";
            fps.Activate();
            Manager.CurrentFrameIndex = 0;
            Manager.Play();
            // At 10 fps, 300 ms is about three frames; the range 1 to 5 leaves room for timer
            // slack.
            Pump(300);
            Manager.Pause();
            Assert.InRange(Manager.CurrentFrameIndex, 1, 5);
        }

        [Fact]
        public void EasingPresetAndCustomCurveChangeTheInBetweenValues()
        {
            var panel = OpenScene().AnimationWidget.TimelinePanel;
            var node = (Node2DObject)Node("Node_1");
            Timeline timeline = node.Timelines[0];
            var row = Cell(panel, node, 0);
            // Frames are 16 px apart starting at x 16, so x 16 is frame 0 and this selects the
            // first key in Node_1's row.
            Click(panel, 16, row.Y + 5);
            Assert.True(timeline.Frames[0].Select);

            var presets = Find<Gtk.TreeView>(panel.EasingWidget);
            // Selects the preset whose column-1 name is Quad_EaseIn, and the selection change
            // applies it to the selected key.
            presets.Model.Foreach((m, p, i) => { if ((string)m.GetValue(i, 1) == "Quad_EaseIn") presets.Selection.SelectIter(i); return false; });
            Manager.CurrentFrameIndex = 10;
            // Quad ease-in at frame 10 of 0 to 20: t = 0.5, t² = 0.25, so X = 100·0.25 = 25.
            Assert.Equal(25f, node.Position.X, 3);

            // Switches the easing grid to tab 0 and sets its second number entry to 1.
            // RefreshCurrentFrame then recomputes X from the changed curve, and X is expected at
            // 87.5.
            Find<DorreNix.ToolKit.GeneralGrid>(panel.EasingWidget).SetTabActive(0, true);
            var y1 = All(panel.EasingWidget).OfType<Gtk.EntryIntEx>().ElementAt(1);
            y1.Text = "1";
            y1.Activate();
            Manager.RefreshCurrentFrame();
            Assert.Equal(87.5f, node.Position.X, 1);
        }

        [Fact]
        public void UndoBringsBackTheEasingAPresetReplaced()
        {
            var panel = OpenScene().AnimationWidget.TimelinePanel;
            Timeline timeline = Node("Node_1").Timelines[0];
            Click(panel, 16, Cell(panel, timeline.Node, 0).Y + 5);
            var presets = Find<Gtk.TreeView>(panel.EasingWidget);
            presets.Model.Foreach((m, p, i) => { if ((string)m.GetValue(i, 1) == "Quad_EaseIn") presets.Selection.SelectIter(i); return false; });
            Assert.Equal(TweenType.Quad_EaseIn, timeline.Frames[0].EasingData.TweenType);
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            // Undo must restore Liner, the tween the scene file gave frame 0.
            Assert.Equal(TweenType.Liner, timeline.Frames[0].EasingData.TweenType);
        }

        /// <summary>
        /// Sine ease-in: 1 − cos(0.25·π/2) ≈ 0.07612. Bounce ease-out at 0.5 falls in its second
        /// arc: 7.5625·(0.5 − 1.5/2.75)² + 0.75 = 0.765625. Expo ease-in-out at 0.25:
        /// 0.5·2^(10·(2·0.25 − 1)) = 0.5·2⁻⁵ = 0.015625.
        /// </summary>
        [Theory]
        [InlineData(TweenType.Sine_EaseIn, 0.25f, 0.07612)]
        [InlineData(TweenType.Bounce_EaseOut, 0.5f, 0.765625)]
        [InlineData(TweenType.Expo_EaseInOut, 0.25f, 0.015625)]
        public void PresetsFollowTheirCurves(TweenType type, float t, double expected)
        {
            Assert.Equal(expected, new EasingValue(type).Ease(t), 4);
        }

        [Fact]
        public void FramesAreCopiedCutPastedDeletedAndMovedAndUndoRevertsThem()
        {
            var panel = OpenScene().AnimationWidget.TimelinePanel;
            var node = Node("Node_1");
            Timeline timeline = node.Timelines[0];
            // Commands go through the panel's own context-menu items, and InitialTarget routes
            // each one to the panel.
            var menu = panel.GetMenu().Children.OfType<MonoDevelop.Components.Commands.CommandMenuItem>().ToList();
            void Run(CmdEnum id)
            {
                var item = menu.Single(i => (CmdEnum)i.CommandId == id);
                item.InitialTarget = panel;
                item.Activate();
                Pump();
            }
            var row = Cell(panel, node, 0);
            // Frame 20 lies at 16 + 20·16 = 336.
            double x0 = 16, x20 = 16 + 20 * 16, y = row.Y + 5;

            Click(panel, x0, y);
            Run(GlobalCommand.CopyCmd);
            // Paste goes to the current frame, 30, and adds a third key.
            Manager.CurrentFrameIndex = 30;
            Run(GlobalCommand.PasteCmd);
            Assert.Equal(new[] { 0, 20, 30 }, Indices(timeline));
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            Assert.Equal(new[] { 0, 20 }, Indices(timeline));

            Click(panel, x20, y);
            Run(GlobalCommand.CutCmd);
            Assert.Equal(new[] { 0 }, Indices(timeline));
            // Undoing the cut brings frame 20 back for the delete that follows.
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            Click(panel, x20, y);
            Run(GlobalCommand.DeleteCmd);
            Assert.Equal(new[] { 0 }, Indices(timeline));
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            Assert.Equal(new[] { 0, 20 }, Indices(timeline));

            // The first click selects frame 20. The press, a 32 px motion and the release then
            // drag it 32 / 16 = 2 frames, to 22.
            Click(panel, x20, y);
            Send(panel, Gdk.EventType.ButtonPress, x20, y);
            Send(panel, Gdk.EventType.MotionNotify, x20 + 32, y);
            Send(panel, Gdk.EventType.ButtonRelease, x20 + 32, y);
            Assert.Equal(new[] { 0, 22 }, Indices(timeline));
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            Assert.Equal(new[] { 0, 20 }, Indices(timeline));
        }

        [Fact]
        public void KeysRunTheCommandOfTheFocusedWidgetAndOtherKeysStayWithIt()
        {
            var widget = OpenScene().AnimationWidget;
            widget.TimelinePanel.GrabFocus();
            // With the timeline focused, Right steps the frame from 0 to 1, and each F5 starts or
            // stops playback.
            Assert.True(TestPaths.Key(Services.MainWindow, Gdk.Key.Right));
            Assert.Equal(1, Manager.CurrentFrameIndex);
            TestPaths.Key(Services.MainWindow, Gdk.Key.F5);
            Assert.True(Manager.IsPlaying);
            TestPaths.Key(Services.MainWindow, Gdk.Key.F5);
            Assert.False(Manager.IsPlaying);

            var fps = Find<Gtk.EntryIntEx>(widget.TreeHeader);
            fps.GrabFocus();
            // With the fps entry focused, Left must move its caret from 2 to 1 instead of stepping
            // the frame.
            fps.Position = 2;
            TestPaths.Key(Services.MainWindow, Gdk.Key.Left);
            Assert.Equal(1, fps.Position);
        }

        [Fact]
        public void TreeContextMenuRunsItsCommandsOnTheTree()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            var sprite = Node("Sprite_1");
            tree.SelectNode(sprite);
            Services.MainWindow.Present();
            Pump(200);
            var row = Cell(tree, sprite, 0);
            // A press and release of button 3 open the tree's context menu for the selected
            // Sprite_1.
            Send(tree, Gdk.EventType.ButtonPress, row.X + 5, row.Y + 5, 3);
            Send(tree, Gdk.EventType.ButtonRelease, row.X + 5, row.Y + 5, 3);
            var menu = (Gtk.Menu)tree.ContextMenu;
            menu.Children.OfType<MonoDevelop.Components.Commands.CommandMenuItem>().First(i => Equals(i.CommandId, CmdEnum.InternalRename)).Activate();
            menu.Popdown();
            Pump(100);
            Assert.True(tree.IsRanameStatus);
            // Activating the entry ends the rename, so no editing entry is left open.
            Find<Gtk.Entry>(tree).Activate();
            Pump();
        }

        [Fact]
        public void NodesAreCopiedPastedDeletedAndCutEachAsOneUndoStep()
        {
            var tree = OpenScene().AnimationWidget.TreeWidget;
            var layer = Node("Layer_1");
            var sprite = Node("Sprite_1");
            // Clears the selection, selects the node if one is given, and focuses the tree so the
            // keys reach its commands.
            void Select(AbstractNodeObject node)
            {
                tree.Selection.UnselectAll();
                if (node != null)
                    tree.SelectNode(node);
                tree.GrabFocus();
            }
            // Control is the default modifier, so Key(Gdk.Key.c) is Ctrl+C; Delete is sent with no
            // modifier.
            void Key(Gdk.Key key, Gdk.ModifierType state = Gdk.ModifierType.ControlMask) => TestPaths.Key(Services.MainWindow, key, state);
            string[] Names(AbstractNodeObject node) => node.Children.Select(n => n.Name).ToArray();

            Select(sprite);
            Key(Gdk.Key.c);
            Key(Gdk.Key.v);
            // The pasted copy of Sprite_1 lands in Layer_1 as Sprite_3.
            Assert.Equal(new[] { "Sprite_1", "Sprite_2", "Sprite_3" }, Names(layer));
            Assert.True(Services.Workbench.ActiveDocument.IsDirty);
            Select(Node("Sprite_3"));
            Key(Gdk.Key.Delete, 0);
            Assert.Equal(new[] { "Sprite_1", "Sprite_2" }, Names(layer));
            Select(sprite);
            Key(Gdk.Key.x);
            // With nothing selected, the cut Sprite_1 is pasted at the end of the root.
            Select(null);
            Key(Gdk.Key.v);
            Assert.Equal(new[] { "Sprite_2" }, Names(layer));
            Assert.Equal(new[] { "Layer_1", "Node_1", "Sprite_1" }, Names(Root));
            // The pasted node also gets a row in the filtered tree.
            Assert.NotNull(StructTreeModel.Instance.GetItemFilteredPath(Root.Children[2]));

            // Two undos revert the paste and then the cut, one step each, which puts Sprite_1 back
            // in Layer_1 with a tree row.
            Key(Gdk.Key.z);
            Key(Gdk.Key.z);
            Assert.Equal(new[] { "Layer_1", "Node_1" }, Names(Root));
            Assert.Equal(new[] { "Sprite_1", "Sprite_2" }, Names(layer));
            Assert.NotNull(StructTreeModel.Instance.GetItemFilteredPath(sprite));
        }

        [Fact]
        public void AnimationRangeIsCreatedEditedInTheListAndChosen()
        {
            var header = OpenScene().AnimationWidget.TreeHeader;
            Manager.CurrentFrameIndex = 5;
            // Armed before the button, which opens the dialog modally; MainButton accepts the
            // defaults.
            OnDialog<CreateAnimationInfoDlg>(d => Find<Gtk.Button>(d, "MainButton").Click());
            Send(Find<Gtk.IconButton>(header, "New a Animation List"), Gdk.EventType.ButtonRelease, 1, 1);
            Pump(300);
            AnimationInfo info = Manager.GetAnimationInfoList().Single();
            // The defaults are the name animation0, the current frame 5 as start, and 20, the
            // scene's last key, as end.
            Assert.Equal(("animation0", 5, 20), (info.Name, info.StartIndex, info.EndIndex));
            Assert.Same(info, Manager.ActivedAnimationInfo);

            // In the range list dialog, the end cell of row 0 is edited to 12 and confirmed.
            OnDialog<ManageAnimationListDialog>(d =>
            {
                var entry = EditFirstEndCell(d);
                entry.Text = "12";
                entry.Activate();
                Find<Gtk.Button>(d, "MainButton").Click();
            });
            Send(Find<Gtk.IconButton>(header, "Animation List Manager"), Gdk.EventType.ButtonRelease, 1, 1);
            info = Manager.GetAnimationInfoList().Single();
            Assert.Equal(12, info.EndIndex);

            var ranges = Find<Gtk.ComboBox>(header);
            // Entry 0 of the combo means no range. Entry 1 is the range, and choosing it moves the
            // current frame from 9 to the range start, 5.
            ranges.Active = 0;
            Assert.Null(Manager.ActivedAnimationInfo);
            Manager.CurrentFrameIndex = 9;
            ranges.Active = 1;
            Assert.Same(info, Manager.ActivedAnimationInfo);
            Assert.Equal(5, Manager.CurrentFrameIndex);
            Assert.True(Services.Workbench.ActiveDocument.IsDirty);
        }

        [Fact]
        public void ARangeIsAddedWhenItsRefusedNameIsCorrected()
        {
            var create = Find<Gtk.IconButton>(OpenScene().AnimationWidget.TreeHeader, "New a Animation List");
            OnDialog<CreateAnimationInfoDlg>(d => Find<Gtk.Button>(d, "MainButton").Click());
            Send(create, Gdk.EventType.ButtonRelease, 1, 1);
            Pump(300);
            // For the second dialog, the taken name animation0 raises a message box, which the
            // inner timer answers Yes.
            OnDialog<CreateAnimationInfoDlg>(d =>
            {
                var name = Find<Gtk.Entry>(d, "entry_name");
                name.Text = "animation0";
                // The message box about the taken name is the newest window.
                GLib.Timeout.Add(100, () => { Gtk.Window.ListToplevels().OfType<Gtk.Dialog>().Last(w => w.Visible).Respond(Gtk.ResponseType.Yes); return false; });
                Find<Gtk.Button>(d, "MainButton").Click();
                // Armed after the refusal for the dialog that shows again, which then gets the
                // name run.
                OnDialog<CreateAnimationInfoDlg>(again => { name.Text = "run"; Find<Gtk.Button>(again, "MainButton").Click(); });
            });
            Send(create, Gdk.EventType.ButtonRelease, 1, 1);
            Pump(300);
            Assert.Equal(new[] { "animation0", "run" }, Manager.GetAnimationInfoList().Select(i => i.Name));
        }

        /// <summary>Starts editing the end frame of the range list's first row; the cell's entry.</summary>
        static Gtk.Entry EditFirstEndCell(Gtk.Widget dialog)
        {
            var view = Find<ActionTreeView>(dialog);
            // Points the view at row 0, makes the end-frame column editable, and starts editing
            // with SetCursor, which places an entry inside the view.
            view.treePath = new Gtk.TreePath("0");
            ((Gtk.CellRendererText)view.Columns[2].CellRenderers[0]).Editable = true;
            view.SetCursor(view.treePath, view.Columns[2], true);
            return Find<Gtk.Entry>(view);
        }

        [Fact]
        public void AClearedFrameCellStepsUpOnTheScrollWheel()
        {
            _ = EditorTests.Editor.Value;
            // Built directly, without a scene: one range named run from 0 to 10, and 20 as the
            // second argument.
            var dialog = new ManageAnimationListDialog(new System.Collections.ObjectModel.ObservableCollection<AnimationInfo> { new AnimationInfo("run", 0, 10) }, 20);
            Pump(100);
            var entry = EditFirstEndCell(dialog);
            entry.Text = "";
            // Keeps a Gtk# callback exception during the scroll from ending the process, so the
            // entry can still be read.
            GLib.UnhandledExceptionHandler keep = a => a.ExitApplication = false;
            GLib.ExceptionManager.UnhandledException += keep;
            Send(entry, Gdk.EventType.Scroll, 1, 1, 0); // state and direction fall on Axes: 0 is up
            GLib.ExceptionManager.UnhandledException -= keep;
            string text = entry.Text;
            dialog.Destroy();
            // Scrolling up on an empty cell is expected to give 1.
            Assert.Equal("1", text);
        }

        [Fact]
        public void PlaybackRunsToTheLastFrameAfterItIsDraggedLater()
        {
            var panel = OpenScene().AnimationWidget.TimelinePanel;
            // Frame 20 is at x 336, and dragging it 64 px moves it 64 / 16 = 4 frames, to 24.
            double x20 = 16 + 20 * 16, y = Cell(panel, Node("Node_1"), 0).Y + 5;
            Click(panel, x20, y);
            Send(panel, Gdk.EventType.ButtonPress, x20, y);
            Send(panel, Gdk.EventType.MotionNotify, x20 + 64, y);
            Send(panel, Gdk.EventType.ButtonRelease, x20 + 64, y);
            Manager.Loop = false;
            Manager.Play();
            for (int i = 0; i < 200 && Manager.IsPlaying; i++)
                Pump(10);
            // Non-looping playback stops on the last key, which is now 24.
            Assert.Equal(24, Manager.CurrentFrameIndex);
        }

        [Fact]
        public void AJumpPastTheTimelinesWidthScrollsThePlayheadIntoView()
        {
            var panel = OpenScene().AnimationWidget.TimelinePanel;
            // Frame 700 lies past the panel's width; after a pump, the horizontal scroll must show
            // it.
            Manager.CurrentFrameIndex = 700;
            Pump(100);
            // Read before the reset to frame 0, which may scroll the panel again.
            double value = panel.Hadjustment.Value, width = panel.Hadjustment.PageSize;
            Manager.CurrentFrameIndex = 0;
            Assert.InRange(TimelineHelper.GetPositionAtIndex(700), value, value + width);
        }

        [Fact]
        public void ARulerReleasePastTheEdgeKeepsTheAutoScrolledFrame()
        {
            var header = OpenScene().AnimationWidget.PanelHeader;
            var box = (Gtk.Widget)header.Parent;
            int right = header.GdkWindow.VisibleRegion.Clipbox.Right;
            // The press at x 20 on the header's parent box starts a drag on the ruler.
            Send(box, Gdk.EventType.ButtonPress, 20, 10);
            // A motion 40 px past the header's visible right edge, held for 350 ms, lets
            // auto-scroll advance the frame.
            Send(box, Gdk.EventType.MotionNotify, right + 40, 10);
            Pump(350);
            int scrolled = Manager.CurrentFrameIndex;
            Send(box, Gdk.EventType.ButtonRelease, right + 40, 10);
            Assert.True(scrolled > 0);
            // The release, still past the edge, must keep the frame auto-scroll reached.
            Assert.Equal(scrolled, Manager.CurrentFrameIndex);
        }

        [Fact]
        public void OnionSkinSettingsTakeEffectAndSurviveADocumentSwitch()
        {
            var widget = OpenScene().AnimationWidget;
            var enable = Find<Gtk.CheckButton>(widget, "OnionEnable");
            // Turned off and then on so a toggle fires even if the box started checked.
            enable.Active = false;
            enable.Active = true;
            Assert.True(Manager.OnionSkinEnable);
            var numbers = All(Find<Gtk.HBox>(widget, "Onionops")).OfType<Gtk.EntryIntEx>().ToList();
            numbers[0].Text = "3";
            numbers[0].Activate();
            // 25 is expected to come back capped at 20.
            numbers[1].Text = "25";
            numbers[1].Activate();
            Assert.Equal((3, 20), (Manager.OnionPreSkinNum, Manager.OnionSuffSkinNum));

            Manager.CurrentFrameIndex = 4;
            var key = Find<Gtk.CheckButton>(widget, "OnionKeyframe");
            // Marks frame 4 as an onion key; opening Other's document and coming back must keep
            // the mark.
            key.Active = true;
            Assert.True(Manager.IsFrameOnionKey(4));
            var solution = Services.ProjectOperations.CurrentSelectedSolution;
            Services.Workbench.OpenDocument(solution.Projects[1]);
            Manager.CurrentFrameIndex = 4;
            Services.Workbench.OpenDocument(solution.Projects[0]);
            Assert.True(Manager.IsFrameOnionKey(4));
        }

        [Fact]
        public void DroppedImagesBecomeSerialFramesOfASprite()
        {
            OpenScene();
            var sprite = (SpriteObject)Node("Sprite_2");
            // Answers Ok to the dialog the event is expected to show.
            OnDialog<CreateSerialFrameDlg>(d => d.Respond(Gtk.ResponseType.Ok));
            Services.EventsService.GetEvent<CreateSerialFrameEvent>().Publish(
                new CreateSerialFrameEventArgs(sprite, new ResourceItem[] { new ImageFile("a.png"), new ImageFile("b.png") }));
            Timeline timeline = sprite.Timelines.Single();
            // The two images become keys 0 and 5. Frame 7 falls after key 5 and shows b.png, while
            // frame 2 falls before it and shows a.png.
            Assert.Equal(new[] { 0, 5 }, Indices(timeline));
            Manager.CurrentFrameIndex = 7;
            Assert.Equal("b.png", sprite.FileData.Path);
            Manager.CurrentFrameIndex = 2;
            Assert.Equal("a.png", sprite.FileData.Path);
            // A single undo removes both keys.
            Assert.True(EditorTests.Menu(CmdEnum.Undo));
            Assert.Empty(timeline.Frames);
        }
    }
}
