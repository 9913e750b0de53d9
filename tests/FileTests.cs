/*
 * Checks the project's round trip through a file and the prompts around it. One test fills every
 * kind of state, saves through the save-as dialog, starts a new project and opens the file again.
 * Another feeds LoadProject a stream of a foreign type, and the last counts the save questions
 * asked by New.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace GraphEditor.Tests
{
    public class FileTests
    {
        [Fact]
        public void SavedProjectLoadsWhole()
        {
            using (MainWindow window = Ui.Open())
            {
                // Builds a regulator at 3000, a demand of 10 at node 1, section lengths of 50, a
                // minimum pressure of 1500 and node callouts for Q. It then runs the dead-end
                // calculation and zooms in once, so the saved state differs from a new project.
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                Ui.Sections(window, nodes[0], nodes[1]);
                Ui.Menu(window, "задатьГРПToolStripMenuItem");
                Ui.Click(Ui.Canvas(window), 100, 100);
                ((GRP)Ui.Graph().Nodes.Last()).начДавление = 3000;
                nodes[1].Q = 10;
                foreach (Edge e in nodes[0].edgeList) e.L = 50;
                Ui.Type(Ui.Field<object>(window, "projectPropertyPage"), "минДавлениеСети", "1500");
                Program.project.DisplayPropertyNode = new WhatDisplayOfNode(true, false);
                // the range's only diameter is larger than needed: "continue?" is answered yes
                Ui.Answering(() => Ui.Menu(window, "тупиковаяСетьToolStripMenuItem"), System.Windows.Forms.DialogResult.Yes);
                Ui.Canvas(window).ScaleUp();

                // Сохранить как…, Новый проект and Открыть… with a node's page open before each
                string file = Path.Combine(Path.GetTempPath(), "сеть.gaz");
                // Deleting first means the file opened later can only be the one this save wrote.
                File.Delete(file);
                Ui.Click(Ui.Canvas(window), 300, 100);
                Ui.InFileDialog(() => Ui.Menu(window, "сохранитьКакToolStripMenuItem"), file);
                Ui.Menu(window, "новыйПроектToolStripMenuItem");
                Assert.Empty(Ui.Graph().Nodes);
                Assert.Equal("Свойства : Проект", Ui.TabText(window));
                Ui.Type(Ui.Field<object>(window, "projectPropertyPage"), "минДавлениеСети", "1800");
                Ui.Click(Ui.Canvas(window), 400, 400);
                Assert.Equal(1800, Program.project.минДавление);

                // The unsaved node makes Open ask about saving, and No discards the node before
                // the file is read.
                Ui.Nodes(window, 100, 100);
                Ui.Click(Ui.Canvas(window), 100, 100);
                Ui.Answering(() => Ui.InFileDialog(() => Ui.Menu(window, "открытьToolStripMenuItem"), file), System.Windows.Forms.DialogResult.No);
                Assert.Equal("Свойства : Проект", Ui.TabText(window));

                nodes = Ui.Graph().Nodes;
                // Names, demand, minimum pressure, callout choice and computed pressure come back.
                // Both sections got the range's only diameter of 10.
                Assert.Equal(new[] { "0", "1", "ГРП" }, nodes.Select(n => n.Name));
                Assert.Equal(10, nodes[1].Q);
                Assert.Equal(1500, Program.project.минДавление);
                Assert.True(Program.project.DisplayPropertyNode.Q);
                Assert.Equal(new double[] { 10, 10 }, nodes[0].edgeList.Cast<Edge>().Select(e => e.d));
                Assert.True(nodes[1].начДавление > 1500);
                // One zoom step gives a scale of 1.5, and the canvas's scroll size of 4500 square
                // comes back with it.
                Assert.Equal(1.5f, Project.scale);
                Assert.Equal(new Size(4500, 4500), Ui.Canvas(window).AutoScrollMinSize);
                // the loaded regulator is the project's: a second one is refused
                Assert.Single(Ui.Answering(() => Ui.Menu(window, "задатьГРПToolStripMenuItem")));
                Assert.False(Program.project.WereChanges);
            }
        }

        [Fact]
        public void FileOfOtherTypesIsRefusedBeforeTheyAreBuilt()
        {
            using (MainWindow window = Ui.Open())
            using (MemoryStream file = new MemoryStream())
            {
                // A stream holding a serialized System.Version instead of a project must make
                // LoadProject throw SerializationException.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(file, new System.Version(1, 2));
                file.Position = 0;
                Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Program.LoadProject(file, Ui.Canvas(window)));
            }
        }

        [Fact]
        public void UnsavedChangesAreAskedAboutOnlyWhenThereAreAny()
        {
            using (MainWindow window = Ui.Open())
            {
                // An empty new project asks nothing. After a node is added, New asks once, and No
                // clears the graph while Cancel keeps the node.
                Assert.Empty(Ui.Answering(() => Ui.Menu(window, "новыйПроектToolStripMenuItem")));

                Ui.Nodes(window, 100, 100);
                var boxes = Ui.Answering(() => Ui.Menu(window, "newToolStripButton"), System.Windows.Forms.DialogResult.No);
                Assert.Equal(new[] { "Внимание!|Сохранить изменения?" }, boxes);
                Assert.Empty(Ui.Graph().Nodes);

                Ui.Nodes(window, 100, 100);
                Ui.Answering(() => Ui.Menu(window, "новыйПроектToolStripMenuItem"), System.Windows.Forms.DialogResult.Cancel);
                Assert.Single(Ui.Graph().Nodes);
            }
        }
    }
}
