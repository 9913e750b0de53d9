/*
 * Checks the property pages for the project, a section, a node and the regulator. Each test types
 * into a page's text boxes by field name and applies the page, either by clicking elsewhere on the
 * canvas or by calling ApplyProperties. It then reads the stored values, the error boxes collected
 * by Ui.Answering and, for sections, the brush colour and the layout.
 */
using System.Drawing;
using System.Linq;
using Xunit;

namespace GraphEditor.Tests
{
    public class PageTests
    {
        [Fact]
        public void ProjectPageStoresValuesDefaultsAndRefusesBadText()
        {
            using (MainWindow window = Ui.Open())
            {
                Ui.Nodes(window, 100, 100);
                object page = Ui.Field<object>(window, "projectPropertyPage");
                // An empty minimum pressure falls back to 2000, and 0,8 is read with a comma as
                // the decimal mark. Clicking node 0 applies the project page before showing the
                // node page.
                Ui.Type(page, "минДавлениеСети", "");
                Ui.Type(page, "плотностьГаза", "0,8");
                Ui.Click(Ui.Canvas(window), 100, 100);
                Assert.Equal(2000, Program.project.минДавление);
                Assert.Equal(0.8, Program.project.плотностьГаза);
                Assert.Equal("Свойства : Узел 0", Ui.TabText(window));

                Ui.Click(Ui.Canvas(window), 400, 400);
                // The text 1,2,3 is not a number: ApplyProperties returns false after one error
                // box, and the viscosity keeps 0.000014.
                Ui.Type(page, "вязкостьГаза", "1,2,3");
                bool applied = true;
                var boxes = Ui.Answering(() => applied = ((MyPropertyPage)page).ApplyProperties());
                Assert.False(applied);
                Assert.Equal(new[] { "Ошибка!|Недопустимое значение вязкости газа проекта!" }, boxes);
                Assert.Equal(0.000014, Program.project.вязкостьГаза);
            }
        }

        [Fact]
        public void SectionPageStoresDataAndColour()
        {
            using (MainWindow window = Ui.Open())
            {
                Node[] nodes = Ui.Nodes(window, 100, 100, 300, 100);
                Ui.Sections(window, nodes[0], nodes[1]);
                Ui.Click(Ui.Canvas(window), 200, 100);
                object page = Ui.Field<object>(window, "edgePropertyPage");
                Edge edge = (Edge)nodes[0].edgeList[0];
                // A new section is drawn with a green brush.
                Assert.Equal(Color.Green, Ui.Field<SolidBrush>(edge, "mainBrush").Color);

                // Index 2 of the type list makes the section existing. Its 80 mm diameter is
                // stored as 8 cm, 120,5 as 120.5, and an empty flow as 0; polyethylene laid above
                // ground turns the brush light blue.
                Ui.Field<System.Windows.Forms.ComboBox>(page, "comboBoxType").SelectedIndex = 2;
                Ui.Type(page, "textBoxD", "80");
                Ui.Type(page, "ДлинаДуги", "120,5");
                Ui.Type(page, "qДуги", "");
                Ui.Field<System.Windows.Forms.RadioButton>(page, "radioButtonПолиэт").Checked = true;
                Ui.Field<System.Windows.Forms.RadioButton>(page, "radioButtonНадземный").Checked = true;
                Assert.True(((MyPropertyPage)page).ApplyProperties());

                Assert.Equal(TypesOfEdge.существующий, edge.Type);
                Assert.Equal(8, edge.dTemp);
                Assert.Equal(120.5, edge.L);
                Assert.Equal(0, edge.Q);
                Assert.False(edge.сталь);
                Assert.False(edge.подземный);
                Assert.Equal(Color.LightBlue, Ui.Field<SolidBrush>(edge, "mainBrush").Color);

                // the whole page is reached in the tab, and Применить has room for its caption
                System.Windows.Forms.Control tab = Ui.Field<System.Windows.Forms.Control>(window, "tabPage1");
                // The results group's bottom edge, taken into tab coordinates, must lie within the
                // tab's display rectangle. The apply button must fit in its parent with at least 8
                // pixels of height beyond its caption.
                System.Windows.Forms.Control results = Ui.Field<System.Windows.Forms.Control>(page, "расчетныеДанныеУчасток");
                Assert.InRange(tab.PointToClient(results.PointToScreen(new Point(0, results.Height))).Y, 0, tab.DisplayRectangle.Bottom);
                System.Windows.Forms.Button apply = Ui.Field<System.Windows.Forms.Button>(page, "ПрименитьДуга");
                Assert.InRange(apply.Bottom, 0, apply.Parent.ClientSize.Height);
                Assert.InRange(System.Windows.Forms.TextRenderer.MeasureText(apply.Text, apply.Font).Height, 0, apply.Height - 8);

                // the next existing section shows and keeps its own diameter
                Node third = Ui.Nodes(window, 100, 300)[2];
                // A second section runs from node 0 to the node at (100,300) and is set to
                // existing with 10 cm. The click at (100,200) lands on it, its page shows 100 mm,
                // and applying leaves its 10.
                Ui.Sections(window, nodes[0], third);
                Edge other = (Edge)nodes[0].edgeList[1];
                other.Type = TypesOfEdge.существующий;
                other.dTemp = 10;
                Ui.Click(Ui.Canvas(window), 100, 200);
                Assert.Equal("100", Ui.Field<System.Windows.Forms.TextBox>(page, "textBoxD").Text);
                Assert.True(((MyPropertyPage)page).ApplyProperties());
                Assert.Equal(10, other.dTemp);
                // After the first section is reselected, type index 0 makes it designed and resets
                // its diameter to 0.
                Ui.Click(Ui.Canvas(window), 200, 100);

                // a designed section has no diameter of its own
                Ui.Field<System.Windows.Forms.ComboBox>(page, "comboBoxType").SelectedIndex = 0;
                Assert.Equal(TypesOfEdge.проектируемый, edge.Type);
                Assert.Equal(0, edge.dTemp);
            }
        }

        [Fact]
        public void NodePageStoresDemandAndRefusesNegative()
        {
            using (MainWindow window = Ui.Open())
            {
                Node node = Ui.Nodes(window, 100, 100)[0];
                // A new node shows ? for pressure. A demand of 12,5 is stored as 12.5 when the
                // click elsewhere applies the page, and is shown again as 12,5.
                Ui.Click(Ui.Canvas(window), 100, 100);
                object page = Ui.Field<object>(window, "nodePropertyPage");
                Assert.Equal("?", Ui.Field<System.Windows.Forms.TextBox>(page, "давлениеУзла").Text);

                Ui.Type(page, "QУзла", "12,5");
                Ui.Click(Ui.Canvas(window), 400, 400);
                Assert.Equal(12.5, node.Q);
                Ui.Click(Ui.Canvas(window), 100, 100);
                Assert.Equal("12,5", Ui.Field<System.Windows.Forms.TextBox>(page, "QУзла").Text);

                // The value -3 is refused with one box and the stored 12.5 stays; an empty box is
                // then accepted as 0.
                Ui.Type(page, "QУзла", "-3");
                bool applied = true;
                var boxes = Ui.Answering(() => applied = ((MyPropertyPage)page).ApplyProperties());
                Assert.False(applied);
                Assert.Equal("Ошибка!|Недопустимое значение расхода узла!", boxes.Single());
                Assert.Equal(12.5, node.Q);

                Ui.Type(page, "QУзла", "");
                Assert.True(((MyPropertyPage)page).ApplyProperties());
                Assert.Equal(0, node.Q);
            }
        }

        [Fact]
        public void RegulatorIsJoinedToChosenNodeOnceAndItsPageStoresData()
        {
            using (MainWindow window = Ui.Open())
            {
                Node node = Ui.Nodes(window, 200, 100)[0];
                Ui.Menu(window, "задатьГРПToolStripMenuItem");
                // Choosing the regulator item and clicking node 0 adds the regulator as the last
                // node and points node 0's first section at it.
                Ui.Click(Ui.Canvas(window), 200, 100);
                GRP grp = (GRP)Ui.Graph().Nodes.Last();
                Assert.Same(grp, ((Edge)node.edgeList[0]).endNode);

                Ui.Click(Ui.Canvas(window), grp.pointWhereDraw.X, grp.pointWhereDraw.Y);
                Assert.Equal("Свойства : ГРП", Ui.TabText(window));
                object page = Ui.Field<object>(window, "grpPropertyPage");
                Assert.Equal("?", Ui.Field<System.Windows.Forms.TextBox>(page, "начДавлениеГРП").Text);
                // The values 3000 and 100 are applied by clicking node 0, which leaves the
                // regulator page.
                Ui.Type(page, "начДавлениеГРП", "3000");
                Ui.Type(page, "QГРП", "100");
                Ui.Click(Ui.Canvas(window), 200, 100);
                Assert.Equal(3000, grp.начДавление);
                Assert.Equal(100, grp.Q);

                Ui.Click(Ui.Canvas(window), grp.pointWhereDraw.X, grp.pointWhereDraw.Y);
                // With ? for pressure and -1 for the flow limit, applying fails on the flow limit.
                // The test still expects the pressure stored as -1, while Q stays 100.
                Ui.Type(page, "начДавлениеГРП", "?");
                Ui.Type(page, "QГРП", "-1");
                bool applied = true;
                var boxes = Ui.Answering(() => applied = ((MyPropertyPage)page).ApplyProperties());
                Assert.False(applied);
                Assert.Equal("Ошибка!|Недопустимое значение ограничения расхода ГРП!", boxes.Single());
                Assert.Equal(-1, grp.начДавление);
                Assert.Equal(100, grp.Q);

                // A second regulator is refused with one box and leaves no operation pending.
                boxes = Ui.Answering(() => Ui.Menu(window, "задатьГРПToolStripMenuItem"));
                Assert.Equal("Внимание!|У Вас уже задан ГРП!", boxes.Single());
                Assert.Null(Project.CancelOfOperation);
            }
        }
    }
}
