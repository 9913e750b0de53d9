/*
 * Checks the callouts that list a section's or node's values beside it. Options sets the view
 * dialog's boxes, and Lines reads a callout's text by reflection. The tests then drag nodes and
 * callouts with synthetic mouse events, paint the canvas into a bitmap to measure an arrow, and
 * save and reload the project through a memory stream.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GraphEditor.Tests
{
    public class CalloutTests
    {
        /// <summary>
        /// Goes through the element's private Inf object to its drawingStrings list, so assertions
        /// compare the exact lines the callout draws.
        /// </summary>
        static List<string> Lines(object element)
        {
            return Ui.Field<List<string>>(Ui.Field<object>(element, "Inf"), "drawingStrings");
        }

        /// <summary>Вид → Настройка вида…, ticks the named boxes alone, OK.</summary>
        static void Options(MainWindow window, params string[] ticked)
        {
            // All eight boxes are set, not just the named ones, so a box ticked by an earlier call
            // is cleared; with no names given, every box ends unticked.
            Ui.InDialog<ViewOptions>(() => Ui.Menu(window, "настройкаВидаToolStripMenuItem"), dialog =>
            {
                foreach (string box in new[] { "checkBoxL", "checkBoxQ", "checkBoxd", "checkBoxdP", "checkBoxSQ", "checkBoxV", "checkBoxNodeQ", "checkBoxP" })
                    Ui.Field<CheckBox>(dialog, box).Checked = System.Array.IndexOf(ticked, box) >= 0;
                Ui.Field<Button>(dialog, "buttonOK").PerformClick();
            });
        }

        [Fact]
        public void CalloutsShowTheTickedValuesAndFollowTheirElements()
        {
            using (MainWindow window = Ui.Open())
            {
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                Ui.Sections(window, nodes[0], nodes[1]);
                Edge edge = (Edge)nodes[0].edgeList[0];
                edge.L = 100;
                edge.Q = 5;

                // With L and P ticked, the section shows L=100 м, and node 1 shows P=? Па because
                // no calculation has run yet.
                Options(window, "checkBoxL", "checkBoxP");
                Assert.Equal(new List<string> { "L=100 м" }, Lines(edge));
                Assert.Equal(new List<string> { "P=? Па" }, Lines(nodes[1]));

                Options(window);
                Assert.False(edge.DisplayInf);
                Assert.False(nodes[0].DisplayInf);
                Options(window, "checkBoxV", "checkBoxNodeQ");
                Assert.True(edge.DisplayInf);
                Assert.Equal(new List<string> { "V=? м/с" }, Lines(edge));
                Assert.Equal(new List<string> { "Q=0 м.куб/час" }, Lines(nodes[0]));

                // Dragging node 1 from (300,100) to (300,300) puts its callout arrow's end on the
                // node and the section's arrow end on the section's new middle: ((100+300)/2,
                // (100+300)/2) = (200,200).
                MyPanel canvas = Ui.Canvas(window);
                Ui.Mouse(canvas, "Down", 300, 100);
                Ui.Mouse(canvas, "Move", 300, 300);
                Ui.Mouse(canvas, "Up", 300, 300);
                object inf = Ui.Field<object>(nodes[1], "Inf");
                Assert.Equal(new Point(300, 300), Ui.Field<Point>(inf, "endPointOfArrow"));
                Assert.Equal(new Point(200, 200), Ui.Field<Point>(Ui.Field<object>(edge, "Inf"), "endPointOfArrow"));

                // Pressing 5 pixels inside the frame grabs the callout rather than the node, and a
                // move of (30,40) shifts the frame's location by exactly that.
                Rectangle frame = Ui.Field<Rectangle>(inf, "frame");
                Ui.Mouse(canvas, "Down", frame.X + 5, frame.Y + 5);
                Ui.Mouse(canvas, "Move", frame.X + 35, frame.Y + 45);
                Ui.Mouse(canvas, "Up", frame.X + 35, frame.Y + 45);
                Assert.Equal(frame.Location + new Size(30, 40), Ui.Field<Rectangle>(inf, "frame").Location);

                // a callout moved away keeps a silver arrow to its section
                inf = Ui.Field<object>(edge, "Inf");
                frame = Ui.Field<Rectangle>(inf, "frame");
                Ui.Mouse(canvas, "Down", frame.X + 5, frame.Y + 5);
                Ui.Mouse(canvas, "Move", frame.X + 5, frame.Y + 255);
                Ui.Mouse(canvas, "Up", frame.X + 5, frame.Y + 255);
                Point start = Ui.Field<Point>(inf, "startPointOfArrow"), end = Ui.Field<Point>(inf, "endPointOfArrow");
                using (Bitmap picture = new Bitmap(600, 600))
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(Color.White);
                    // Runs the window's paint handler into a 600 by 600 white bitmap, so the
                    // drawing can be measured pixel by pixel.
                    window.MainWindow_Paint(canvas, new PaintEventArgs(g, new Rectangle(0, 0, 600, 600)));
                    // across its middle the arrow is as wide as its pen, not a bare hairline
                    Point middle = new Point((start.X + end.X) / 2, (start.Y + end.Y) / 2);
                    // Counts pixels with red below 240 among the nine from middle.X-4 to
                    // middle.X+4 on the arrow's middle row; a count of 2 to 4 means the pen has
                    // some width.
                    int across = 0;
                    for (int x = middle.X - 4; x <= middle.X + 4; x++)
                        if (picture.GetPixel(x, middle.Y).R < 240) across++;
                    Assert.InRange(across, 2, 4);
                }
            }
        }

        [Fact]
        public void CalloutsComeBackFromTheFile()
        {
            using (MainWindow window = Ui.Open())
            {
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                Ui.Sections(window, nodes[0], nodes[1]);
                ((Edge)nodes[0].edgeList[0]).L = 100;
                // Node 1's frame is recorded here so the test can check that the reload puts it
                // back unchanged.
                Options(window, "checkBoxL", "checkBoxd", "checkBoxNodeQ");
                Rectangle frame = Ui.Field<Rectangle>(Ui.Field<object>(nodes[1], "Inf"), "frame");

                // Rewinding to 0 lets LoadProject read the saved bytes from the start.
                MemoryStream file = new MemoryStream();
                Program.project.Save(file);
                file.Position = 0;
                Program.LoadProject(file, Ui.Canvas(window));

                nodes = Ui.Graph().Nodes;
                Edge edge = (Edge)nodes[0].edgeList[0];
                Assert.Equal(new List<string> { "L=100 м", "d=? мм" }, Lines(edge));
                Assert.Equal(new List<string> { "Q=0 м.куб/час" }, Lines(nodes[1]));
                Assert.Equal(frame, Ui.Field<Rectangle>(Ui.Field<object>(nodes[1], "Inf"), "frame"));
                // the callouts change with their element again
                edge.L = 150;
                // Changing L after the load must rewrite the first line, which shows the reloaded
                // callout still follows its section.
                Assert.Equal("L=150 м", Lines(edge)[0]);
            }
        }
    }
}
