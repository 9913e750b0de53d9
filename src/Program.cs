/*
 * Keeps the one current project in a static field, which NewProject and LoadProject replace, and
 * starts the application with the main window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GraphEditor
{
    /// <summary>
    /// Точка входа и текущий проект
    /// </summary>
    static class Program
    {
        public static Project project;

        public static void NewProject(ScrollableControl window, Size sizeOfDocument)
        {
            project = new Project(window, sizeOfDocument);
        }

        /// <summary>
        /// The loaded project is attached to the window before the scroll size is set. Scroll size
        /// is the document size times the static scale, e.g. a width of 1000 at scale 1.5 gives
        /// 1500.
        /// </summary>
        public static void LoadProject(Stream stream, ScrollableControl window)
        {
            project = Project.Load(stream);
            project.NewWindow(window);
            // Прокрутка должна охватывать весь документ в сохраненном масштабе, как MyPanel.MinSize
            window.AutoScrollMinSize = new Size((int)(Project.sizeOfDocument.Width * Project.scale),
                (int)(Project.sizeOfDocument.Height * Project.scale));
        }

        /// <summary>
        /// Windows Forms needs the main thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
