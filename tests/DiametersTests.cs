/*
 * Checks the pipe range dialog, where diameters are typed in millimetres into a steel bar and a
 * polyethylene bar. The tests read what OK or Cancel leaves in the project's two lists, which are
 * held in centimetres, and in its change flag. Add fills one bar's text box and presses its add
 * button.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace GraphEditor.Tests
{
    public class DiametersTests
    {
        static void Add(Form dialog, string head, string millimetres)
        {
            object bar = Ui.Field<object>(dialog, head);
            Ui.Field<ToolStripTextBox>(bar, "toolStripTextBox1").Text = millimetres;
            Ui.Field<ToolStripButton>(bar, "toolStripButton1").PerformClick();
        }

        [Fact]
        public void OkKeepsTheRangeInCentimetresInCalculationOrder()
        {
            using (MainWindow window = Ui.Open())
            {
                List<string> boxes = null;
                Ui.InDialog<Diameters>(() => Ui.Menu(window, "сортаментТрубToolStripMenuItem"), dialog =>
                {
                    foreach (string d in new[] { "150", "50", "80", "65" }) Add(dialog, "headСталь", d);
                    foreach (string d in new[] { "63", "110" }) Add(dialog, "headПолиэт", d);
                    // A zero and a second 80 are each refused with a box, which Answering records
                    // and closes so the dialog can go on.
                    boxes = Ui.Answering(() => { Add(dialog, "headСталь", "0"); Add(dialog, "headСталь", "80"); });
                    // typing a diameter finds it, and the bar's delete button removes it
                    object bar = Ui.Field<object>(dialog, "headСталь");
                    Assert.Equal(105, Ui.Field<ToolStripTextBox>(bar, "toolStripTextBox1").Width);
                    // Typing 65 and pressing the bar's second button deletes 65 from the range.
                    Ui.Field<ToolStripTextBox>(bar, "toolStripTextBox1").Text = "65";
                    Ui.Field<ToolStripButton>(bar, "toolStripButton2").PerformClick();
                    Ui.Field<Button>(dialog, "buttonOK").PerformClick();
                });

                Assert.Equal(new[] { "Неверный ввод!|Диаметр не может быть нулевым!", "Ошибка!|Такой диаметр уже есть" }, boxes);
                // Steel entries of 150, 50 and 80 mm become 15, 5 and 8 cm and join the starting
                // 10 (see the Cancel test). Since 65 was deleted, the list is 5, 8, 10, 15,
                // smallest first. Polyethylene 63 and 110 become 6.3 and 11 and are stored largest
                // first: 11, 10, 6.3.
                Assert.Equal(new List<double> { 5, 8, 10, 15 }, Program.project.диаметрыСталь);
                Assert.Equal(new List<double> { 11, 10, 6.3 }, Program.project.диаметрыПолиэт);
                Assert.True(Program.project.WereChanges);
            }
        }

        [Fact]
        public void CancelLeavesTheRangeAlone()
        {
            using (MainWindow window = Ui.Open())
            {
                Ui.InDialog<Diameters>(() => Ui.Menu(window, "сортаментТрубToolStripMenuItem"), dialog =>
                {
                    Add(dialog, "headСталь", "50");
                    Add(dialog, "headПолиэт", "63");
                    // Cancel keeps only the starting 10 cm in each list and flags no change.
                    Ui.Field<Button>(dialog, "buttonCancel").PerformClick();
                });

                Assert.Equal(new List<double> { 10 }, Program.project.диаметрыСталь);
                Assert.Equal(new List<double> { 10 }, Program.project.диаметрыПолиэт);
                Assert.False(Program.project.WereChanges);
            }
        }
    }
}
