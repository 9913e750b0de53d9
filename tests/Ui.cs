using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GraphEditor.Tests
{
    /// <summary>
    /// Drives the program's own controls as a user would: mouse and keys through the controls'
    /// event methods, menu items by PerformClick, and message boxes answered by a timer.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, All).GetValue(owner);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, All).Invoke(owner, args);
        }

        /// <summary>
        /// Opens the main window on a new project. Windows of earlier tests stay subscribed to the
        /// static Project.EndOfOperation, so it is cleared first.
        /// </summary>
        public static MainWindow Open()
        {
            typeof(Project).GetField("EndOfOperation", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Project.CancelOfOperation = null;
            MainWindow window = new MainWindow();
            window.Show();
            return window;
        }

        public static Graph Graph()
        {
            return Field<Graph>(Program.project, "graph");
        }

        /// <summary>Сеть → Вставить → Узел, a click at each point, then Esc.</summary>
        public static Node[] Nodes(MainWindow window, params int[] xy)
        {
            Menu(window, "вершинаToolStripMenuItem");
            for (int i = 0; i < xy.Length; i += 2)
                Click(Canvas(window), xy[i], xy[i + 1]);
            Key(window, Keys.Escape);
            return Graph().Nodes;
        }

        /// <summary>Сеть → Вставить → Участок, a click on each node of a pair, then Esc.</summary>
        public static void Sections(MainWindow window, params Node[] pairs)
        {
            Menu(window, "дугаToolStripMenuItem");
            foreach (Node node in pairs)
                Click(Canvas(window), node.pointWhereDraw.X, node.pointWhereDraw.Y);
            Key(window, Keys.Escape);
        }

        public static MyPanel Canvas(MainWindow window)
        {
            return Field<MyPanel>(window, "panel1");
        }

        public static string TabText(MainWindow window)
        {
            return Field<TabPage>(window, "tabPage1").Text;
        }

        public static void Menu(Form window, string item)
        {
            Field<ToolStripItem>(window, item).PerformClick();
        }

        public static void Type(object page, string box, string text)
        {
            Field<TextBox>(page, box).Text = text;
        }

        public static void Mouse(Control control, string what, int x, int y, MouseButtons button = MouseButtons.Left, int delta = 0)
        {
            typeof(Control).GetMethod("OnMouse" + what, All)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, delta) });
        }

        /// <summary>
        /// Moves to the point, then presses and releases the button there. A drawn section follows
        /// the node found on the previous move, so the pointer moves twice, as a hand does.
        /// </summary>
        public static void Click(Control control, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Mouse(control, "Move", x, y);
            Mouse(control, "Move", x, y);
            Mouse(control, "Down", x, y, button);
            Mouse(control, "Up", x, y, button);
        }

        public static void Key(Form form, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", All).Invoke(form, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// Runs the action that shows a modal dialog of type T, and lets act work in it.
        /// </summary>
        public static void InDialog<T>(Action open, Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is MainWindow));
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
        }

        /// <summary>
        /// Runs the action that shows a file dialog, and chooses the file in it.
        /// </summary>
        public static void InFileDialog(Action open, string file)
        {
            InDialog<Form>(open, form =>
            {
                FileDialog dialog = Field<FileDialog>(form, "owner");
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(dialog)).Text = file;
                ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(dialog)).PerformClick();
            });
        }

        /// <summary>
        /// Runs the action and answers every message box it opens; returns "caption|text" of each.
        /// </summary>
        public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> boxes = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                    if (box.GetType().Name == "MessageBoxForm" && box.Visible)
                    {
                        boxes.Add(box.Text + "|" + Field<string>(box, "msgbox_text"));
                        box.DialogResult = answer;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return boxes;
        }
    }
}
