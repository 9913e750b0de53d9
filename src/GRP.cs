/*
 * A special graph node drawn as a framed, bold text label instead of a circle, with hit-testing
 * and moving based on that frame. It is never temporary and never shows an info callout, because
 * the DisplayInf setter discards its value. Q rejects negative values but, unlike the base class,
 * refreshes no callout. The pen, font and brushes are static and shared by all instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphEditor
{
    [Serializable()]
    class GRP : Node
    {
        private static Font grpFont;
        private static Pen grpPen;
        private static SolidBrush grpFontBrush;
        private static SolidBrush grpFillBrush;
        private string name = "ГРП";
        private Rectangle frame;

        public override bool temp
        {
            get { return _temp; }
        }
        public override bool DisplayInf
        {
            get { return base.DisplayInf; }
            // The value is discarded, so the flag keeps whatever the constructor passed to the
            // base class.
            set { }
        }

        public override double Q
        {
            get { return _Q; }
            set 
            {
                if (value < 0) throw new ArgumentOutOfRangeException("Расход узла не может быть отрицательным!!!");
                _Q = value;
            }
        }
        public GRP(int _x, int _y, int _number, Graph _gr) :
            base(_x, _y, _number, false, _gr)
        {
            _temp = false;
            // The static constructor has already created grpFont, and the frame is the text size
            // plus 6 pixels of padding.
            Size size = TextRenderer.MeasureText(name, grpFont);
            frame = new Rectangle(x - size.Width / 2, y, size.Width + 6, size.Height + 6);
            // Move centres the frame on the point it is given. With x=100, y=50 and text of 40x20,
            // the frame becomes (80,50,46,26), and Move((80,50)) gives (57,37,46,26), centred at
            // (80,50).
            Move(frame.Location);
        }

        static GRP()
        {
            grpPen = new Pen(Color.Black, 1);
            grpFont = new Font("Arial", 12, FontStyle.Bold);
            grpFontBrush = new SolidBrush(Color.Black);
            grpFillBrush = new SolidBrush(Color.White);
        }
        public override bool IsSelect(Point pt)
        {
            return frame.Contains(pt);
        }
        public override void Draw()
        {
            Project.whereDraw.FillRectangle(grpFillBrush, frame);
            if (select) Project.whereDraw.DrawRectangle(selectPen, frame);
            else Project.whereDraw.DrawRectangle(grpPen, frame);
            Project.whereDraw.DrawString(name, grpFont, grpFontBrush, frame, textFormat);
        }
        
        public override void Move(Point location)
        {
            Rectangle rect = new Rectangle(location.X - frame.Width / 2, location.Y - frame.Height / 2, frame.Width, frame.Height);
            // The rectangle is passed by ref, so the call can change its position before it
            // becomes the frame.
            Project.AllocateInDocumentL(ref rect);
            frame = rect;
            // The centre is recomputed from the final frame, so the edges notified next use the
            // adjusted position.
            x = frame.X + frame.Width / 2;
            y = frame.Y + frame.Height / 2;
            SendingMoveMessage();
            Project.Window.Invalidate();
        }

    }
}
