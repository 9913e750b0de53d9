/*
 * Drives the editor's main window through the Ui helper, as a user would, to test zooming and the
 * background picture. Each test opens its own window in a using block. The zoom tests read the
 * view scale and the physic-to-logic mapping through Project after each step. They check that the
 * logical point under the pointer moves by at most one unit when the scale changes. The background
 * test checks that the picture has its own scale, separate from the view's.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GraphEditor.Tests
{
    public class ViewTests
    {
        [Fact]
        public void ZoomStepsAndTheWheelKeepsThePointUnderThePointer()
        {
            using (MainWindow window = Ui.Open())
            {
                MyPanel canvas = Ui.Canvas(window);
                // From the starting scale of 1, one step down gives 0.95, and two steps up from
                // there give 1.5. So the steps are not equal in size.
                Assert.True(canvas.ScaleDown());
                Assert.Equal(0.95f, Project.scale, 3);
                Assert.True(canvas.ScaleUp());
                Assert.True(canvas.ScaleUp());
                Assert.Equal(1.5f, Project.scale, 3);
                // The scroll area follows the scale: at 1.5 the minimum scroll size is 4500 by
                // 4500.
                Assert.Equal(new Size(4500, 4500), canvas.AutoScrollMinSize);

                Point pointer = new Point(300, 250);
                Point underPointer = Project.TranslatePhisicToLogic(pointer);
                // Mono hands the form's wheel event a point relative to the focused control, so
                // the one given here is not the pointer's
                Cursor.Position = canvas.PointToScreen(pointer);
                // A wheel delta of 120 zooms in one step, from 1.5 to 2.
                Ui.Mouse(window, "Wheel", 10, 10, MouseButtons.None, 120);
                Assert.Equal(2f, Project.scale, 3);
                Point now = Project.TranslatePhisicToLogic(pointer);
                // A tolerance of one unit allows for rounding in the physic-to-logic conversion at
                // the new scale.
                Assert.InRange(now.X - underPointer.X, -1, 1);
                Assert.InRange(now.Y - underPointer.Y, -1, 1);

                // over the property page the wheel scrolls the page alone
                Cursor.Position = Ui.Field<TabPage>(window, "tabPage1").PointToScreen(new Point(50, 50));
                Ui.Mouse(window, "Wheel", 10, 10, MouseButtons.None, -120);
                // The scale is still 2 after the -120 delta, so the wheel did not zoom the canvas.
                Assert.Equal(2f, Project.scale, 3);
            }
        }

        [Fact]
        public void CtrlPlusAndMinusZoomAboutThePointer()
        {
            using (MainWindow window = Ui.Open())
            {
                // the window is put where the pointer lies on its canvas, well away from the screen's corner
                window.Location = Control.MousePosition - new Size(300, 250);
                // The window move has to be processed before the pointer is mapped to canvas
                // coordinates.
                Application.DoEvents();
                MyPanel canvas = Ui.Canvas(window);
                Point pointer = canvas.PointToClient(Control.MousePosition);
                Point underPointer = Project.TranslatePhisicToLogic(pointer);

                Ui.Menu(window, "увеличитьToolStripMenuItem");
                Ui.Menu(window, "увеличитьToolStripMenuItem");
                // Two zoom-in menu steps from 1 reach 2, and one zoom-out step then gives 1.5.
                Assert.Equal(2f, Project.scale, 3);
                Point now = Project.TranslatePhisicToLogic(pointer);
                Assert.InRange(now.X - underPointer.X, -1, 1);
                Assert.InRange(now.Y - underPointer.Y, -1, 1);
                Ui.Menu(window, "уменьшитьToolStripMenuItem");
                Assert.Equal(1.5f, Project.scale, 3);
            }
        }

        [Fact]
        public void BackgroundLoadsScalesOnItsOwnAndGoes()
        {
            string picture = Path.Combine(Path.GetTempPath(), "plan.png");
            // The test writes a blank 40 by 30 PNG into the temp folder and overwrites it on each
            // run.
            using (Bitmap plan = new Bitmap(40, 30)) plan.Save(picture);
            using (MainWindow window = Ui.Open())
            {
                // Файл → Фоновый рисунок → Загрузить, with the file the dialog would give
                typeof(MainWindow).GetField("imagePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(window, picture);
                Ui.Call(window, "ЗагрузкаФона");
                Assert.NotNull(Ui.Field<Image>(window, "image"));
                Assert.True(Ui.Field<ToolStripMenuItem>(window, "фоновыйРисунокToolStripMenuItem").Enabled);

                Ui.Menu(window, "увеличитьФонToolStripMenuItem");
                Ui.Menu(window, "увеличитьФонToolStripMenuItem");
                Ui.Menu(window, "уменьшитьФонToolStripMenuItem");
                // Two background zoom-ins and one zoom-out leave the picture's scale at 2. Two
                // more zoom-outs bring it to 0.9.
                Assert.Equal(2f, Ui.Field<float>(window, "imageScale"));
                Ui.Menu(window, "уменьшитьФонToolStripMenuItem");
                Ui.Menu(window, "уменьшитьФонToolStripMenuItem");
                Assert.Equal(0.9f, Ui.Field<float>(window, "imageScale"), 3);
                // Scaling the background leaves the view scale at 1.
                Assert.Equal(1f, Project.scale);

                // a cancelled Загрузить keeps the picture's file, which Убрать then drops
                Ui.InDialog<Form>(() => Ui.Menu(window, "фоноваяКартинкаToolStripMenuItem"), dialog => dialog.DialogResult = DialogResult.Cancel);
                Assert.Equal(picture, Ui.Field<string>(window, "imagePath"));
                // Removal clears both the image and its path, and disables the background menu.
                Ui.Menu(window, "убратьToolStripMenuItem");
                Assert.Null(Ui.Field<Image>(window, "image"));
                Assert.Null(Ui.Field<string>(window, "imagePath"));
                Assert.False(Ui.Field<ToolStripMenuItem>(window, "фоновыйРисунокToolStripMenuItem").Enabled);
            }
        }
    }
}
