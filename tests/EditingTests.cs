/*
 * Checks editing on the canvas with synthetic mouse and key events: placing nodes until Esc,
 * drawing sections with bends, selecting by click, dragging bends and nodes, and deleting. Each
 * test opens a fresh window and places nodes through Ui.Nodes. It then reads the graph and the
 * property tab's caption to see what the program did.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GraphEditor.Tests
{
    public class EditingTests
    {
        [Fact]
        public void NodesArePlacedUntilEsc()
        {
            using (MainWindow window = Ui.Open())
            {
                // Nodes are named by number in placing order, the last one keeps its exact click
                // point, and numbering goes on after Esc.
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 120);

                Assert.Equal(new[] { "0", "1" }, nodes.Select(n => n.Name));
                Assert.Equal(new Point(300, 120), nodes[1].pointWhereDraw);
                // Esc removed the dashed node that followed the mouse, and no operation is left
                Assert.Null(Ui.Field<Node>(Program.project, "tempNode"));
                Assert.Null(Project.CancelOfOperation);
                Assert.Equal("2", Ui.Nodes(window, 200, 300).Last().Name);
            }
        }

        [Fact]
        public void SectionWithBendEndsOnNewNodeAndEscCancels()
        {
            using (MainWindow window = Ui.Open())
            {
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                MyPanel canvas = Ui.Canvas(window);
                // Starts a section at node 0, right-clicks at (200,250) and takes the bend item,
                // then right-clicks at (400,300) and takes the new node item. The section
                // therefore ends on a third node created there.
                Ui.Menu(window, "дугаToolStripMenuItem");
                Ui.Click(canvas, 100, 100);
                Ui.Click(canvas, 200, 250, MouseButtons.Right);
                Ui.Menu(window, "точкаПереломаToolStripMenuItem");
                Ui.Click(canvas, 400, 300, MouseButtons.Right);
                Ui.Menu(window, "новаяВершинаToolStripMenuItem");

                nodes = Ui.Graph().Nodes;
                Assert.Equal(3, nodes.Length);
                Edge edge = Ui.Graph().GetEdge(nodes[0], nodes[2]);
                Assert.Equal(new List<Point> { new Point(100, 100), new Point(200, 250), new Point(400, 300) },
                    edge.GetCurvePoints());

                // the insertion goes on: a section begun and cancelled leaves nothing
                Ui.Click(canvas, 300, 100);
                // Clicking node 1 started another section; Esc drops it. The later click on node 0
                // must not finish it, so no section joins nodes 0 and 1 and no cancel is pending.
                Ui.Key(window, Keys.Escape);
                Ui.Click(canvas, 100, 100);
                Assert.Null(Ui.Graph().GetEdge(nodes[0], nodes[1]));
                Assert.Null(Project.CancelOfOperation);
            }
        }

        [Fact]
        public void ClickSelectsAndDragMoves()
        {
            using (MainWindow window = Ui.Open())
            {
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                MyPanel canvas = Ui.Canvas(window);
                Ui.Menu(window, "дугаToolStripMenuItem");
                Ui.Click(canvas, 100, 100);
                Ui.Click(canvas, 200, 200, MouseButtons.Right);
                Ui.Menu(window, "точкаПереломаToolStripMenuItem");
                Ui.Click(canvas, 300, 100);
                Ui.Key(window, Keys.Escape);
                // The section runs (100,100), (200,200), (300,100). The point (152,148) is about
                // 2.8 pixels off the first leg, y = x, and (250,152) is about 1.4 off the second,
                // x + y = 400, so both fall inside the selection band.
                Edge edge = (Edge)nodes[0].edgeList[0];

                // a point inside the band of a section selects it
                Assert.Same(edge, Program.project.MouseDownForSelect(new Point(152, 148)));
                Ui.Click(canvas, 250, 152);
                Assert.Equal("Свойства : Участок 0;1", Ui.TabText(window));

                Ui.Mouse(canvas, "Down", 200, 200);
                Ui.Mouse(canvas, "Move", 220, 260);
                Ui.Mouse(canvas, "Up", 220, 260);
                Assert.Equal(new Point(220, 260), edge.GetCurvePoints()[1]);

                // Pressing at (305,95), 5 pixels off node 1, grabs the node. The drag offset of
                // (100,100) moves it from (300,100) to (400,200), and the section's end point goes
                // with it.
                Ui.Mouse(canvas, "Down", 305, 95);
                Ui.Mouse(canvas, "Move", 405, 195);
                Ui.Mouse(canvas, "Up", 405, 195);
                Assert.Equal("Свойства : Узел 1", Ui.TabText(window));
                Assert.Equal(new Point(400, 200), nodes[1].pointWhereDraw);
                Assert.Equal(new Point(400, 200), edge.GetCurvePoints()[2]);

                Ui.Click(canvas, 600, 400);
                Assert.Equal("Свойства : Проект", Ui.TabText(window));
            }
        }

        [Fact]
        public void DeleteRemovesNodeWithSectionsButNotTheRegulatorSection()
        {
            using (MainWindow window = Ui.Open())
            {
                // Three nodes with sections 0-1 and 1-2. The regulator is then joined to node 2,
                // and that link is node 2's first edge.
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100, 300, 300);
                Ui.Sections(window, nodes[0], nodes[1], nodes[1], nodes[2]);
                MyPanel canvas = Ui.Canvas(window);
                Ui.Menu(window, "задатьГРПToolStripMenuItem");
                Ui.Click(canvas, 300, 300);
                Edge toGRP = (Edge)nodes[2].edgeList[0];

                Ui.Click(canvas, 200, 100);
                Assert.Equal("Свойства : Участок 0;1", Ui.TabText(window));
                // Deleting the selected section 0;1 leaves node 0 with no sections and returns the
                // tab to the project page.
                Ui.Menu(window, "удалитьВыделенноеToolStripMenuItem");
                Assert.Empty(nodes[0].edgeList);
                Assert.Equal("Свойства : Проект", Ui.TabText(window));

                // A click 40 pixels left of the regulator section's first curve point selects it,
                // yet the toolbar delete leaves it in node 2's list.
                Point middle = toGRP.GetCurvePoints()[0] + new Size(-40, 0);
                Ui.Click(canvas, middle.X, middle.Y);
                Assert.Equal("Свойства : Участок 2;ГРП", Ui.TabText(window));
                Ui.Menu(window, "deleteToolStripButton");
                Assert.Contains(toGRP, nodes[2].edgeList.Cast<Edge>());

                // Deleting node 1 also removes its sections, so node 2 has no incoming one; the
                // regulator stays.
                Ui.Click(canvas, 300, 100);
                Ui.Menu(window, "deleteToolStripButton");
                Assert.Equal(new[] { "0", "2", "ГРП" }, Ui.Graph().Nodes.Select(n => n.Name));
                Assert.Empty(Ui.Graph().FindIncomingEdges(nodes[2]));
                // the freed number is given to the next node
                Assert.Equal("1", Ui.Nodes(window, 200, 200)[1].Name);
            }
        }
    }
}
