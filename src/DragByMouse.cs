/*
 * Drives one mouse drag on a window. The constructor hooks MouseMove and MouseUp. Each move inside
 * the project area is converted to logical coordinates, shifted by the offset and passed to the
 * mover. Mouse-up unhooks both handlers and raises EndOfMove.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GraphEditor
{
    class DragByMouse
    {
        public delegate void EndOfMoveDelegate();
        public  event  EndOfMoveDelegate  EndOfMove;

        public delegate void MoverDelegate(Point location);

        /// <summary>
        /// Each instance keeps its own window, so its mouse-up unhooks from the window it hooked.
        /// </summary>
        private Control Window;   
        private Size OffsetL;
        private MoverDelegate MoveFunc; 

        public DragByMouse(Control window, MoverDelegate moveFunc, Size offsetL)
        {
            OffsetL = offsetL;
            Window = window;
            MoveFunc = moveFunc;
            Window.MouseMove += new MouseEventHandler(Window_MouseMove);
            Window.MouseUp += new MouseEventHandler(Window_MouseUp);
        }

        void Window_MouseUp(object sender, MouseEventArgs e)
        {
            Window.MouseMove -= new MouseEventHandler(Window_MouseMove);
            Window.MouseUp -= new MouseEventHandler(Window_MouseUp);
            if (EndOfMove != null)
                EndOfMove();          

        }
        void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Project.InWindow(e.Location))  return;

            Point newP = Project.TranslatePhisicToLogic(e.Location);
            // The offset is subtracted before the point reaches the mover: a logical point (50,40)
            // with OffsetL (10,5) is passed as (40,35).
            MoveFunc(newP - OffsetL);
        }
      }
   
    }
