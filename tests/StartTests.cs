/*
 * Opens the main window and checks its caption, its project and its page; the attribute runs tests
 * one at a time because they share the static project.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GraphEditor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnProjectPage()
        {
            using (MainWindow window = new MainWindow())
            {
                window.Show();
                Assert.Equal("Газоснабжение", window.Text);
                Assert.NotNull(Program.project);
                Assert.Contains("Свойства : Проект", Ui.TabText(window));
            }
        }
    }
}
