/*
 * Windows Forms controls for the editor. The tab page and the panel switch on double-buffered user
 * painting. The panel also steps the shared Project.scale zoom and resizes its scroll area to
 * match. DigitTextBox accepts only digits with at most one comma, and blocks pasted text that is
 * not such a number.
 */
using System;

using System.Windows.Forms;
using System.Drawing;

namespace GraphEditor
{
    public class MyTabPage : TabPage
    {
        public MyTabPage()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }
    }

    public class MyPanel : Panel
    {
        public MyPanel()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool ScaleUp()
        {
            // Zoom steps are 0.05 below 1 and 0.5 from 1 up to 10; for example 10 goes to 10.5,
            // and at 10.5 the method returns false.
            if (Project.scale < 1) Project.scale += 0.05f;
            else if (Project.scale <= 10) Project.scale += 0.50f;
            else return false;
            AutoScrollMinSize = MinSize();
            Invalidate();
            return true;
        }
        public bool ScaleDown()
        {
            // Zoom steps are 0.5 above 1 and 0.05 down to 0.1; for example 1 goes to 0.95. The
            // return value tells the caller a limit was hit.
            if (Project.scale > 1) Project.scale -= 0.5f;
            else if (Project.scale > 0.1) Project.scale -= 0.05f;
            else return false;
            AutoScrollMinSize = MinSize();
            Invalidate();
            return true;
        }
        private Size MinSize()
        {
            // The document size is scaled and truncated, for example 1000x800 at scale 1.5 gives a
            // scroll area of 1500x1200.
            return new Size()
            {
                Height = (int)(Project.sizeOfDocument.Height * Project.scale),
                Width = (int)(Project.sizeOfDocument.Width * Project.scale)
            };
        }
    }

    public class DigitTextBox : TextBox
    {
        /// <summary>
        /// Шаблон для проверки вставляемого числа из буфера обмена
        /// </summary>
        private const string NumberTemplate = @"^\d+(,\d+)?$";
        private bool hotKeys = false;

        /// <summary>
        /// 770 is the Windows WM_PASTE message.
        /// </summary>
        const int WM_PASTE = 770;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // When the preceding KeyDown was Ctrl+C, V, X or A, the character is passed through
            // unfiltered so the shortcut works.
            if (hotKeys != true)
            {
                if (!Char.IsDigit(e.KeyChar))
                {
                    if (e.KeyChar == '.') e.KeyChar = ','; // Заменяем разделитель на запятую
                    // Backspace is allowed, and so is a comma only when the text holds none yet;
                    // every other non-digit is swallowed.
                    if (e.KeyChar != (char)8 && (e.KeyChar != ',' || Text.IndexOf(',') != -1))
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        protected override void  OnKeyDown(KeyEventArgs e)
        {
 	        if(e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.V || e.KeyCode == Keys.X || e.KeyCode == Keys.A))
                hotKeys = true;
            else hotKeys = false;
            base.OnKeyDown(e);
        }
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                System.Windows.Forms.IDataObject iData = Clipboard.GetDataObject();
                string s = iData.GetData(DataFormats.Text) as string;

                // "12,5" passes and "12.5" or "-3" is dropped; clipboard content that is not text
                // gives null and goes on to the base handler.
                if (s != null && !System.Text.RegularExpressions.Regex.IsMatch(s, NumberTemplate))
                {
                    // Отменяем вставку, если не совпадает с шаблоном
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
