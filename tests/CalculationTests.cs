/*
 * Drives the dead-end network calculation end to end through the Ui helpers. Network builds a
 * three-section graph with a GRP on node 0, and Calculate runs the menu command and returns each
 * message box as caption and text joined by "|". The tests check computed flows, diameters,
 * pressure drops, speeds and node pressures. They also check the input faults that refuse a
 * calculation, the flow faults that clear earlier results, and how a descending polyethylene range
 * is read.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace GraphEditor.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// ГРП — 0, 0 — 1 and 0 — 2: the regulator's section is 10 m long, 0-1 100 m with a
        /// path flow of 10, 0-2 200 m; nodes 1 and 2 take 20 and 15 m.куб/час.
        /// </summary>
        static Edge[] Network(MainWindow window)
        {
            // The coordinate pairs place nodes 0, 1 and 2 at (300,200), (500,200) and (300,400).
            Node[] nodes = Ui.Nodes(window, 300, 200, 500, 200, 300, 400);
            Ui.Sections(window, nodes[0], nodes[1], nodes[0], nodes[2]);
            Ui.Menu(window, "задатьГРПToolStripMenuItem");
            // Clicking node 0's position makes it the GRP's node, and the GRP is appended as the
            // last entry of Nodes.
            Ui.Click(Ui.Canvas(window), 300, 200);
            GRP grp = (GRP)Ui.Graph().Nodes.Last();
            grp.начДавление = 3000;
            nodes[1].Q = 20;
            nodes[2].Q = 15;
            // Node 0's sections are in the order 0–1, 0–2, then the GRP section, which is the one
            // given 10 m below.
            Edge[] edges = nodes[0].edgeList.Cast<Edge>().ToArray();
            edges[0].L = 100;
            edges[0].Q = 10;
            edges[1].L = 200;
            edges[2].L = 10;
            Program.project.диаметрыСталь.Clear();
            // The project's own list is refilled in place, so the calculation reads this range.
            Program.project.диаметрыСталь.AddRange(new double[] { 2, 2.5, 3.2, 4, 5, 8 });
            return edges;
        }

        static List<string> Calculate(MainWindow window)
        {
            return Ui.Answering(() => Ui.Menu(window, "тупиковаяСетьToolStripMenuItem"));
        }

        [Fact]
        public void DeadEndNetworkGetsDiametersDropsSpeedsAndPressures()
        {
            using (MainWindow window = Ui.Open())
            {
                Edge[] edges = Network(window);
                Assert.Equal(new[] { "Расчет...|Расчет был успешно выполнен!" }, Calculate(window));

                // SQ: node demand plus half the path flow of each section down to the leaves
                Assert.Equal(new double[] { 25, 15, 45 }, edges.Select(e => e.SQ));
                Assert.Equal(new double[] { 5, 4, 5 }, edges.Select(e => e.d));
                // dP = 10^6/(162 π²) λ Q²/d^5 ρ 1.1 L; Re k/d is above 23 in steel here, so
                // λ = 0.11 (k/d + 68/Re)^0.25
                Assert.Equal(323.88, edges[0].dP, 2);
                Assert.Equal(761.47, edges[1].dP, 2);
                Assert.Equal(95.15, edges[2].dP, 2);
                Assert.Equal(3.54, edges[0].V, 2);
                Assert.Equal(6.37, edges[2].V, 2);
                Node[] nodes = Ui.Graph().Nodes;
                // Pressures fall along each path from the GRP's 3000: node 0 is 3000 − 95.15 =
                // 2904.85, node 1 is 2904.85 − 323.88 = 2580.97, and node 2 is 2904.85 − 761.47 =
                // 2143.38.
                Assert.Equal(new[] { 2904.85, 2580.97, 2143.38, 3000 }, nodes.Select(n => System.Math.Round(n.начДавление, 2)));

                Ui.Click(Ui.Canvas(window), 300, 400);
                Assert.Equal("Свойства : Узел 2", Ui.TabText(window));
                // The node page shows the 2143.38 pressure as the whole number "2143".
                Assert.Equal("2143", Ui.Field<System.Windows.Forms.TextBox>(Ui.Field<object>(window, "nodePropertyPage"), "давлениеУзла").Text);
                // (400,200) is the middle of section 0–1, whose 5 cm diameter appears as "50" mm.
                Ui.Click(Ui.Canvas(window), 400, 200);
                Assert.Equal("50", Ui.Field<System.Windows.Forms.TextBox>(Ui.Field<object>(window, "edgePropertyPage"), "диаметрДуга").Text);
            }
        }

        [Theory]
        [InlineData("висячий узел", "Ошибка!|В графе есть висячие вершины!")]
        [InlineData("кольцо", "Ошибка!|Этот граф НЕ представляет тупикую разветвленную газовую сеть!!!")]
        [InlineData("без ГРП", "Не задан ГРП!|Определите узел, к которому подключается источник с помощью команды \"Расчеты->Задать ГРП\"")]
        [InlineData("без давления", "Внимание!|Задайте начальное давление на ГРП!")]
        [InlineData("низкое давление", "Внимание!|Начальное давление ГРП меньше либо равно минимальному давлению сети!")]
        [InlineData("без длины", "Внимание!|У участка 0;2 не задана длина (L)!")]
        [InlineData("без диаметра", "Внимание!|У участка 0;2 , объявленного как существующий не задан диаметр трубы!")]
        public void MissingOrWrongInputIsRefusedBeforeTheCalculation(string fault, string box)
        {
            using (MainWindow window = Ui.Open())
            {
                // Each case breaks one input of an otherwise valid network.
                Edge[] edges = Network(window);
                Node[] nodes = Ui.Graph().Nodes;
                GRP grp = (GRP)nodes.Last();
                switch (fault)
                {
                    // An unconnected extra node.
                    case "висячий узел": Ui.Nodes(window, 450, 400); break;
                    // Section 1–2 closes a ring 0–1–2.
                    case "кольцо": Ui.Sections(window, nodes[1], nodes[2]); break;
                    case "без ГРП":
                        Ui.Click(Ui.Canvas(window), grp.pointWhereDraw.X, grp.pointWhereDraw.Y);
                        Ui.Menu(window, "удалитьВыделенноеToolStripMenuItem");
                        break;
                    case "без давления": grp.начДавление = -1; break;
                    case "низкое давление": grp.начДавление = 2000; break;
                    // edges[1] is section 0;2, named in the expected message.
                    case "без длины": edges[1].L = 0; break;
                    // A section marked as existing still has diameter 0.
                    case "без диаметра": edges[1].Type = TypesOfEdge.существующий; break;
                }
                Assert.Equal(new[] { box }, Calculate(window));
                // An SQ of −1 means no result was written, and the menu is enabled again after the
                // refusal.
                Assert.Equal(-1, edges[0].SQ);
                Assert.True(Ui.Field<System.Windows.Forms.MenuStrip>(window, "mainMenu").Enabled);
            }
        }

        [Theory]
        [InlineData("без расхода", "Ошибка!|Через участок 0;2 не проходит газ! Проверьте правильность задания расходов сети...")]
        [InlineData("предел ГРП", "Расчет...|Общий расход 45 БОЛЬШЕ ограничения на ГРП!\n")]
        public void FlowFaultStopsTheCalculationAndClearsResults(string fault, string box)
        {
            using (MainWindow window = Ui.Open())
            {
                Edge[] edges = Network(window);
                // A first successful run leaves results, so these asserts show they are cleared.
                Calculate(window);
                if (fault == "без расхода") Ui.Graph().Nodes[2].Q = 0;
                else ((GRP)Ui.Graph().Nodes.Last()).Q = 40;

                var boxes = Calculate(window);
                Assert.Equal(box, boxes[0]);
                Assert.DoesNotContain("Расчет...|Расчет был успешно выполнен!", boxes);
                Assert.Equal(new double[] { -1, -1, -1 }, edges.Select(e => e.SQ));
                Assert.Equal(new double[] { 0, 0, 0 }, edges.Select(e => e.d));
                Assert.Equal(-1, Ui.Graph().Nodes[1].начДавление);
            }
        }

        [Fact]
        public void PolyethyleneRangeIsReadDescendingAndAboveGroundSpeedIsLimited()
        {
            using (MainWindow window = Ui.Open())
            {
                Edge[] edges = Network(window);
                // All sections are polyethylene, and only the GRP section is laid above ground.
                foreach (Edge e in edges) e.сталь = false;
                edges[2].подземный = false;
                Program.project.диаметрыПолиэт.Clear();
                // The range is given largest first, the order the dialog's OK handler produces.
                Program.project.диаметрыПолиэт.AddRange(new double[] { 8, 5, 4, 3.2, 2.5, 2 });
                Assert.Equal(new[] { "Расчет...|Расчет был успешно выполнен!" }, Calculate(window));

                // the regulator's section needs 5,6: the smallest size not below it is taken
                Assert.Equal(new double[] { 4, 4, 8 }, edges.Select(e => e.d));
                Assert.Equal(8.99, edges[2].dP, 2);
                Assert.Equal(new[] { 2125.78, 2283.19 }, Ui.Graph().Nodes.Skip(1).Take(2).Select(n => System.Math.Round(n.начДавление, 2)));

                // at 10000 it needs 3,6, and 4 would give the above-ground section 9,9 m/s: the next larger is taken
                ((GRP)Ui.Graph().Nodes.Last()).начДавление = 10000;
                Assert.Equal(new[] { "Расчет...|Расчет был успешно выполнен!" }, Calculate(window));
                // The next size above 4 in this range is 5, which gives 6.37 m/s.
                Assert.Equal(5, edges[2].d);
                Assert.Equal(6.37, edges[2].V, 2);
                Assert.Equal(83.86, edges[2].dP, 2);
            }
        }
    }
}
