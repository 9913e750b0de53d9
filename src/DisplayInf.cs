using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GraphEditor
{
    /// <summary>
    /// Базовый класс, описывающий элементы вывода дополнительных данных
    /// </summary>
    [Serializable]
    abstract class DisplayInf
    {
        /// <summary>
        /// GraphicsPath cannot be serialized, so the arrow outline is skipped and rebuilt in
        /// OnDeserialization.
        /// </summary>
        [NonSerialized]
        protected GraphicsPath arrowFrame = new GraphicsPath();
        protected Point endPointOfArrow;
        protected Point startPointOfArrow;
        protected Rectangle frame;
        protected List<String> drawingStrings = new List<String>();

        protected static float widthPen = 2 ;
        protected static SolidBrush arrowBrush = new SolidBrush(Color.Silver);
        protected static Pen framePen = new Pen(arrowBrush, widthPen);
        protected static SolidBrush fillBrush = new SolidBrush(Color.FromArgb(150, Color.White));
        protected static SolidBrush fontBrush = new SolidBrush(Color.Black);
        protected static Pen arrowPen;
        protected static Font font = new Font("Times New Roman", 16, FontStyle.Regular);
        
        /// <summary>
        /// Builds the arrow head once for every note: a closed tip with its point at the line end,
        /// shared by all instances through arrowPen. It is the cap's stroke path, as Mono draws
        /// no fill path of a cap.
        /// </summary>
        static DisplayInf()
        {
                GraphicsPath gp = new GraphicsPath();
                gp.AddLine(0, 0, 3, -10);
                gp.AddLine(3, -10, 0, -7);
                gp.AddLine(0, -7, -3, -10);
                gp.CloseFigure();
                arrowPen = new Pen(arrowBrush, widthPen);
                arrowPen.CustomEndCap = new CustomLineCap(null, gp, LineCap.Custom, 7.5f);
        }

        /// <summary>
        /// Must be called after deserializing; arrowFrame is null until then and Draw would fail.
        /// </summary>
        public void OnDeserialization()
        {
            arrowFrame = new GraphicsPath();
            ConstructArrow();
        }

        /// <summary>
        /// Размещение начальной точки стрелки у ближайшей грани замкнутого контура
        /// </summary>
        protected void AllocStartPoint()
        {
            Point p ;
            double min =0, d =0;

            d = РасстояниеМеждуТочками(frame.Location, endPointOfArrow);
            startPointOfArrow = frame.Location;
            min = d;

            p = new Point(frame.X, frame.Bottom);
            d = РасстояниеМеждуТочками(p, endPointOfArrow);
            if (d < min)
            {
                min = d;
                startPointOfArrow = p;
            }

            p = new Point(frame.Right, frame.Y);
            d = РасстояниеМеждуТочками(p, endPointOfArrow);
            if (d < min)
            {
                min = d;
                startPointOfArrow = p;
            }

            p = new Point(frame.Right, frame.Bottom);
            d = РасстояниеМеждуТочками(p, endPointOfArrow);
            if (d < min)
            {
                min = d;
                startPointOfArrow = p;
            }
            ConstructArrow();
        }

        /// <summary>
        /// Построение стрелки, соединяющей рамку выноски с соответствующим элементом рисунка
        /// </summary>
        protected virtual void ConstructArrow()
        {
            arrowFrame.Reset();
            arrowFrame.AddLine(startPointOfArrow, endPointOfArrow);
            // The line stays bare and Draw strokes it with arrowPen, whose custom end cap gives
            // the head: GraphicsPath.Widen does nothing under Mono.
        }

        /// <summary>
        /// Расстояние между точками плоскости
        /// </summary>
        /// <param name="p1">Первая точка</param>
        /// <param name="p2">Вторая точка</param>
        public static double РасстояниеМеждуТочками(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }

        /// <summary>
        /// Frame size is the widest line and the summed line heights plus 6, e.g. lines 80 and 120
        /// wide, each 25 high, give 126 by 56.
        /// </summary>
        public virtual void ChangeView()
        {

            int heightFrame = 0;
            int widthFrame = 0;
            
            foreach (String s in drawingStrings)
            {
                Size sz = TextRenderer.MeasureText(s, font);
                heightFrame += sz.Height;
                if (sz.Width > widthFrame)
                    widthFrame = sz.Width;
            }
            frame.Height = heightFrame + 6;
            frame.Width = widthFrame + 6;
            // The frame is clamped into the document before the arrow start is chosen, so the
            // arrow leaves from its final position.
            Project.AllocateInDocumentL(ref frame);
            AllocStartPoint();
            
        }

        /// <summary>
        /// Попытка переместить рамку выноски
        /// </summary>
        /// <param name="pointer">Координаты курсора</param>
        public virtual bool TryToMove(Point pointer)
        {
            if (frame.Contains(pointer))
            {
                // The offset between the cursor and the frame corner is passed so the frame keeps
                // its grip point while dragged.
                new DragByMouse(Project.Window, MoveFrame, (Size)pointer - (Size)frame.Location);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Перемещение рамки выноски в соответствии с перемещением курсора
        /// </summary>
        /// <param name="location">Координаты курсора</param>
        protected void MoveFrame(Point location)
        {
            frame.Location = location;
            Project.AllocateInDocumentL(ref frame);
            AllocStartPoint();
            Project.Window.Invalidate();
        }

        /// <summary>
        /// Рисование на поверхности окна
        /// </summary>
        public virtual void Draw()
        {
            Project.whereDraw.DrawPath(arrowPen, arrowFrame);
            Project.whereDraw.FillRectangle(fillBrush, frame);
            Project.whereDraw.DrawRectangle(framePen, frame);
            float x = frame.X +3;
            float y = frame.Y +3;
            for (int i = 0; i < drawingStrings.Count; i++)
            {
                Project.whereDraw.DrawString(drawingStrings[i], font, fontBrush, x, y);
                // Lines advance by font height while ChangeView sizes by measured text height, so
                // the two can differ slightly.
                y += font.Height;
            }
        }
    }
}
