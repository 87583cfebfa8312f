/*
 * Exercises the property pad by publishing selection events through the shared event service and
 * reading back the rows the pad builds. Each test gets a new pad. Scene parses nodes from an XML
 * fragment, and Select publishes them as the selected objects. Rows and Numbers find a property's
 * editor by the label text in its row. Type writes text into a number entry and activates it,
 * which is how a typed value reaches the selected objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using DorreNix.Core;
using DorreNix.Model;
using DorreNix.Model.Event;
using DorreNix.Model.ViewModel;
using DorreNix.Model.Visiter;
using DorreNix.Projects;
using DorreNix.ToolKit;
using Gtk;
using Modules.Communal.MultiLanguage;
using Modules.Communal.PropertyGrid;
using Xunit;

namespace Solnoria.Tests
{
    /// <summary>
    /// The property pad (011) with its grid (018) and the node editors (004), driven by the
    /// selection events as the animation pad publishes them.
    /// </summary>
    public class PropertyGridTests
    {
        /// <summary>
        /// A static constructor runs before any instance, so Gtk is initialized before the pad
        /// field below is built.
        /// </summary>
        static PropertyGridTests()
        {
            Application.Init();
        }

        /// <summary>
        /// An instance field, so each test builds its own pad.
        /// </summary>
        readonly Widget pad = new PropertyGridPad().Control;

        static List<AbstractNodeObject> Scene(string nodes)
        {
            // Wraps the fragment in a Scene named S so Load gets one root. Only that root's direct
            // children are returned, in document order.
            return AbstractNodeObject.Load(XElement.Parse("<Scene Name=\"S\">" + nodes + "</Scene>")).Children.ToList();
        }

        static void Select(params VisualObject[] nodes)
        {
            // The same array is passed as both arguments of the event args.
            Services.EventsService.GetEvent<SelectedVisualObjectsChangeEvent>().Publish(new SelectedVisualObjectsChangeEventArgs(nodes, nodes));
        }

        static IEnumerable<Widget> Tree(Widget widget)
        {
            // Pre-order walk: the widget itself comes first, then each container child's subtree.
            return new[] { widget }.Concat(widget is Gtk.Container c ? c.Children.SelectMany(Tree) : Enumerable.Empty<Widget>());
        }

        /// <summary>The grid's rows: the property's name and its editor.</summary>
        List<(string Name, Widget Editor)> Rows()
        {
            // A row is an HBox with exactly two children, the first of them a Label. NumberEntry
            // derives from HBox and is excluded so that only property rows are counted.
            return Tree(pad).OfType<HBox>().Where(b => b.Children.Length == 2 && b.Children[0] is Label && !(b is NumberEntry))
                .Select(b => (((Label)b.Children[0]).Text, b.Children[1])).ToList();
        }

        NumberEditWidget Numbers(string name)
        {
            // Single fails on zero or repeated names, and the cast fails if that row's editor is
            // not a NumberEditWidget.
            return (NumberEditWidget)Rows().Single(r => r.Name == name).Editor;
        }

        static void Type(NumberEntry entry, string text)
        {
            entry.Entry.Text = text;
            // Activate commits the typed text as Enter would.
            entry.Entry.Activate();
        }

        [Fact]
        public void SelectedNodeShowsItsPropertiesAndTypedNumbersChangeItWithinBounds()
        {
            var box = (Node3DObject)Scene("<Node Name=\"Box\" Type=\"Node3D\" Position3D=\"1,2,3\" />")[0];
            Select(box);
            Assert.Equal(new[] { LanguageInfo.Display_Name, LanguageInfo.Display_Position3D, LanguageInfo.Display_Rotation, LanguageInfo.Display_Scale },
                Rows().Select(r => r.Name));
            Assert.Equal("Box", ((Entry)Rows()[0].Editor).Text);
            NumberEditWidget position = Numbers(LanguageInfo.Display_Position3D);
            Assert.Equal(new[] { 1f, 2f, 3f }, new[] { position.EntryX.Value, position.EntryY.Value, position.EntryZ.Value });
            // -25000 is below the entry's bounds: the entry then shows -20000, and the node's
            // Position3D stores -20000 as well.
            Type(position.EntryY, "-25000");
            Type(position.EntryZ, "7.5");
            Assert.Equal("-20000", position.EntryY.Entry.Text);
            Assert.Equal("1,-20000,7.5", (string)box.ToXElement().Attribute("Position3D"));
        }

        [Fact]
        public void DifferingValuesOfSeveralNodesAreMarkedUntilOneIsTyped()
        {
            // The nodes differ in X (1 vs 4) and Y (2 vs 5) but share Z = 3, which gives IsWhip
            // marks of true, true, false.
            var nodes = Scene("<Node Type=\"Node3D\" Position3D=\"1,2,3\" /><Node Type=\"Node3D\" Position3D=\"4,5,3\" />").Cast<Node3DObject>().ToList();
            Select(nodes.ToArray());
            // The heading label reports the count of selected objects, here 2.
            Assert.Contains(Tree(pad).OfType<Label>(), l => l.Visible && l.Text == string.Format(LanguageInfo.Property_Object, 2));
            NumberEditWidget position = Numbers(LanguageInfo.Display_Position3D);
            Assert.Equal(new[] { true, true, false }, new[] { position.EntryX.IsWhip, position.EntryY.IsWhip, position.EntryZ.IsWhip });
            // Typing 7 sets Y on both nodes and clears the Y mark, while X stays marked.
            Type(position.EntryY, "7");
            Assert.False(position.EntryY.IsWhip);
            Assert.Equal(new[] { "1,7,3", "4,7,3" }, nodes.Select(n => n.Position3D.ToString()));
        }

        [Fact]
        public void OneNodeOfASelectionChosenAgainIsShownAlone()
        {
            var nodes = Scene("<Node Type=\"Node3D\" Position3D=\"1,2,3\" /><Node Type=\"Node3D\" Position3D=\"4,5,3\" />");
            Select(nodes[0]);
            Select(nodes.ToArray());
            // After a two-node selection, selecting the first node alone must drop the marks and
            // show its own X of 1.
            Select(nodes[0]);
            Assert.False(Numbers(LanguageInfo.Display_Position3D).EntryX.IsWhip);
            Assert.Equal(1, Numbers(LanguageInfo.Display_Position3D).EntryX.Value);
        }

        [Fact]
        public void DifferingAxesOf2DPointsAreMarked()
        {
            // Two nodes with no Type: X differs (1 vs 4) and Y is the same (2), so only X is
            // marked.
            Select(Scene("<Node Position=\"1,2\" /><Node Position=\"4,2\" />").ToArray());
            NumberEditWidget position = Numbers(LanguageInfo.Display_Position);
            Assert.Equal(new[] { true, false }, new[] { position.EntryX.IsWhip, position.EntryY.IsWhip });
        }

        [Fact]
        public void CameraAndBillboardEditorsFollowTheirOwnProperty()
        {
            var nodes = Scene("<Node Type=\"Camera\" ViewSize=\"960,640\" /><Node Type=\"Camera\" ViewSize=\"480,640\" /><Node Type=\"Slice3D\" />");
            Select(nodes[0], nodes[1]);
            // The cameras' ViewSize differs in X (960 vs 480) and matches in Y (640). ClipPlane is
            // not set in the XML, so no mark is expected.
            Assert.Equal(new[] { true, false }, new[] { Numbers(LanguageInfo.Display_ViewSize).EntryX.IsWhip, Numbers(LanguageInfo.Display_ViewSize).EntryY.IsWhip });
            Assert.False(Numbers(LanguageInfo.Display_ClipPlane).EntryX.IsWhip);
            var slice = (Slice3DObject)nodes[2];
            Select(slice);
            // Changed after selection with no new Select; the editors are expected to follow the
            // node's property changes.
            slice.framerate = 12;
            slice.TextureAnimation = new PointF(4, 2);
            Assert.Equal(12, Numbers(LanguageInfo.Display_Framerate).EntryX.Value);
            Assert.Equal(2, Numbers(LanguageInfo.Display_TextureRowAndColumn).EntryY.Value);
        }

        /// <summary>
        /// A plain object whose Frame property carries the display name "Display_Framerate", so the
        /// pad lists it under the same label as a node's framerate.
        /// </summary>
        class Playhead
        {
            [DisplayName("Display_Framerate")]
            public float Frame { get; set; }
        }

        [Fact]
        public void RefreshEventShowsValuesChangedWithoutNotice()
        {
            var target = new Playhead { Frame = 1 };
            Services.EventsService.GetEvent<SelectedObjectsChangeEvent>().Publish(new SelectedObjectsChangeEventArgs(new List<object> { target }));
            NumberEntry entry = Numbers(LanguageInfo.Display_Framerate).EntryX;
            // Playhead raises no change notice, so the entry keeps 1 until
            // PropertyViewRefreshEvent is published.
            target.Frame = 24;
            Assert.Equal(1, entry.Value);
            Services.EventsService.GetEvent<PropertyViewRefreshEvent>().Publish(new PropertyViewRefreshArgs());
            Assert.Equal(24, entry.Value);
            // Typing writes back through Frame's setter.
            Type(entry, "30");
            Assert.Equal(30, target.Frame);
        }

        [Fact]
        public void SceneRootIsTitledAsItsFile()
        {
            Project project = Solution.Load(TestPaths.MakeDemoSolution()).Projects[0];
            Services.Workbench.OpenDocument(project);
            // The root of an opened scene is titled NewFile_Scene followed by Display_File.
            Select(GameProjectVisiter.GetRootNode(project));
            Assert.Contains(Tree(pad).OfType<Label>(), l => l.Visible && l.Text == LanguageInfo.NewFile_Scene + LanguageInfo.Display_File);
        }

        [Fact]
        public void OpeningAnotherSceneClearsThePad()
        {
            Project project = Solution.Load(TestPaths.MakeDemoSolution()).Projects[0];
            Services.Workbench.OpenDocument(project);
            Select(GameProjectVisiter.GetRootNode(project).Children[0]);
            // Opening the solution's second project must leave the pad with no rows.
            Services.Workbench.OpenDocument(project.ParentSolution.Projects[1]);
            Assert.Empty(Rows());
        }
    }
}
