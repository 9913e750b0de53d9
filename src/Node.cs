/*
 * A serializable graph node with a position, a number, a demand Q, an initial pressure and an
 * optional info callout, all drawn into Project.whereDraw. A node is created temporary and drawn
 * as a dashed outline until temp is set to false, which is a one-way change. Moving recomputes the
 * circle and its brush, then makes the node's own edges and the graph's incoming edges resync
 * their draw points. Drawing objects and flags are not serialized, and the deserialization
 * callback rebuilds them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace GraphEditor
{
    [Serializable()]
    class Node : IDeserializationCallback
    {        
        /// <summary>
        /// Ссылка на родитильский граф
        /// </summary>
        private Graph graph;
        public ArrayList edgeList = new ArrayList(); // Все ребра, которые напрямую связаны с данным узлом

        public Graph Graph
        {
            get { return graph; }
        }

        private int num;
        public int number 
        { 
            get { return num; }
        }
        /// <summary>
        /// A GRP instance always gets the fixed label, and other nodes get their number.
        /// </summary>
        public string Name
        {
            get
            {
                if (this is GRP) return "ГРП";
                else return num.ToString();
            }
        }

        [NonSerialized()]
        protected bool _temp;
        public virtual bool temp
        {
            get { return _temp; }
            // Only the change from true to false takes effect, and the callout is created at that
            // moment if display was requested while temporary.
            set
            {
                if (_temp == true && value == false)
                {
                    _temp = value;
                    if (displayInf) Inf = new DisplayInfOfNode(this);
                }
            }
        }

       [NonSerialized()]
        protected bool select = false;
                
        protected int x, y;
        /// <summary>
        /// Node diameter in logic coordinates, shared by all nodes.
        /// </summary>
        private static int width = 42;
        public static int Width
        {
            get { return width; }
        }
        [NonSerialized()]
        private Rectangle bounds;

        [NonSerialized()]
        private GraphicsPath faceOfNode = new GraphicsPath();

        [NonSerialized()]
        private LinearGradientBrush originalBrush;
        
        private static Pen dashPen;
        protected static Pen selectPen;
        private static Pen originalPen;

        protected static StringFormat textFormat;
        private static Font fontSmall;
        private static Font fontBig;
        private static Font fontTiny;
        private static SolidBrush tempBrush;
        private static SolidBrush fontBrush;

        static Node() 
        {
            width = 42;
            dashPen = new Pen(Color.Green, 1.0f);
            dashPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            selectPen = new Pen(Color.DarkBlue, 2.0f);
            originalPen = new Pen(Color.Magenta, 1.0f);

            textFormat = new StringFormat(StringFormatFlags.FitBlackBox);
            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;
            fontBig = new Font("Arial", 18, FontStyle.Bold);
            fontSmall = new Font("Arial", 14, FontStyle.Bold);
            fontTiny = new Font("Arial", 9, FontStyle.Bold);
            tempBrush = new SolidBrush(Color.Green);
            fontBrush = new SolidBrush(Color.Magenta);
        }

        protected double _Q = 0;
        public double Qрасчетное = 0;
        public virtual double Q
        {
            get { return _Q; }
            set 
            {
                // The callout exists only for shown, non-temporary nodes, so it is refreshed only
                // then.
                if (value < 0) throw new Exception("Недопустимо отрицательное значение!");
                _Q = value;
                if (displayInf && !_temp) Inf.ChangeView();
            }
        }

        /// <summary>
        /// -1 marks the pressure as not defined.
        /// </summary>
        protected double _начДавление = -1;
        /// <summary>
        /// Если значение отрицательное, значит значение не определено
        /// </summary>
        public double начДавление
        {
            get { return _начДавление; }
            set
            {
                _начДавление = value;
                if (displayInf && !_temp) Inf.ChangeView();
            }
        }
        public string Display_начДавление
        {
            // Midpoints round away from zero, so 2.5 shows as "3", and an undefined pressure shows
            // as "-1".
            get { return Math.Round(_начДавление, MidpointRounding.AwayFromZero).ToString(); }
        }
        private bool displayInf = false;
        public virtual bool DisplayInf
        {
            get { return displayInf; }
            set
            {
                // For a temporary node only the flag is stored. On first enabling, the callout is
                // created or, if it already exists, repositioned. Enabling again refreshes its
                // view, and disabling keeps the object for reuse.
                if (!_temp)
                {
                    if (value == true && displayInf == false)
                        if (Inf == null) Inf = new DisplayInfOfNode(this); else Inf.ChangePosition();
                    else if (value == true) Inf.ChangeView();
                }
                displayInf = value;
            }
        }
        /// <summary>
        /// The callout is serialized with the node and re-initialized through its own
        /// OnDeserialization.
        /// </summary>
        private DisplayInfOfNode Inf;

        /// <summary>
        /// Координаты, где нарисован узел
        /// </summary>
        public Point pointWhereDraw
        {
            get { return new Point(x, y); }
        }

        [NonSerialized()]
        public bool просмотрена = false;
        [NonSerialized()]
        public bool концевая = false;

        /// <summary>
        /// The face is built before displayInf and graph are assigned, so no callout positioning
        /// happens here.
        /// </summary>
        public Node(int _x, int _y, int _number, bool _displayInf, Graph _gr)
        {
            x = _x;
            y = _y;
            num = _number;
            _temp = true;
            ConstructFaceOfNode();
            displayInf = _displayInf;
            graph = _gr;
        }

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // The flags are cleared first, so the ConstructFaceOfNode call below sees the node as
            // non-temporary and can reposition a shown callout.
            концевая = просмотрена = select = _temp = false;
            faceOfNode = new GraphicsPath();
            if(Inf != null) Inf.OnDeserialization();
            ConstructFaceOfNode();
        }

        public void Select(bool value)
        {
            select = value;
        }
        /// <summary>
        /// Проверяет если координаты pt в пределах объекта
        /// </summary>
        public virtual bool IsSelect(Point pt)
        {
            // The test uses the circle rather than its square, so a bounding-box corner such as
            // (x-21, y-21) misses.
            return faceOfNode.IsVisible(pt);
        }
        /// <summary>
        /// Проверяет, находиться ли pt в пределах выноски узла
        /// </summary>
        public bool InfTryToMove(Point pt)
        {
            if (!displayInf) return false;
            return Inf.TryToMove(pt);
        }
        public void DrawInf()
        {
            if (_temp || !displayInf) return;
            Inf.Draw();
        }

        /// <summary>
        /// Перерисовывает
        /// </summary>
        public virtual void Draw()
        {
            Font f;
            // The font shrinks with the digit count, so 7 is drawn at 18pt, 42 at 14pt and 100 at
            // 9pt.
            if (num > 99) f = fontTiny;
            else if (num > 9) f = fontSmall;
            else f = fontBig;

            if (_temp) 
            { 
                // A temporary node gets only a dashed green outline, with no fill.
                Project.whereDraw.DrawEllipse(dashPen, bounds);
                Project.whereDraw.DrawString(num.ToString(), f, tempBrush, bounds, textFormat);
            }
            else
            {
                Project.whereDraw.FillPath(originalBrush, faceOfNode);
                Project.whereDraw.DrawString(num.ToString(), f, fontBrush, bounds, textFormat);
                if (select)
                    Project.whereDraw.DrawPath(selectPen, faceOfNode);
                else
                    Project.whereDraw.DrawPath(originalPen, faceOfNode);
            }
        }

        public void Refresh()
        {
            Project.Window.Invalidate();
        }

        public void Move(object sender, MouseEventArgs e)
        {
            // Points outside the window are ignored, and mouse coordinates are converted to logic
            // ones. This overload does not call SendingMoveMessage, so edges are synchronized only
            // through Move(Point).
            if (!Project.InWindow(e.Location)) return;
            Allocate(Project.TranslatePhisicToLogic(e.Location));
            Project.Window.Invalidate();
        }
        /// <summary>
        /// Координаты location задается в logic-координатах.
        /// Задает новые координаты для узла
        /// </summary>
        private void Allocate(Point location)
        {
            // A width-sized square is centred on the location; (100,60) gives (79,39,42,42), and
            // after any adjustment the centre is read back from the rectangle.
            Rectangle r = new Rectangle(location.X - width / 2, location.Y - width / 2, width, width);
            Project.AllocateInDocumentL(ref r);

            x = r.X + r.Width / 2; y = r.Y + r.Height / 2;
            ConstructFaceOfNode();
        }
        public virtual void Move(Point location)
        {
            Allocate(location);
            SendingMoveMessage();
            Project.Window.Invalidate();
        }
        /// <summary>
        /// Посылает сообщение для рёбер, чтобы соответствующие изменения войдили в силу
        /// </summary>
        protected void SendingMoveMessage()
        {
            // структура edgeList содержит только те рёбра которые начинаются в этом узле
            foreach (Edge e in edgeList)
            {
                e.SynchronizeDrawPoints();
            }
            // Вытаскиваем все ребра, которые входят в этот узел.
            foreach (Edge e in graph.FindIncomingEdges(this))
            {
                e.SynchronizeDrawPoints();
            }
        }

        /// <summary>
        /// Создает поверхность с реальными координатами из расчета текущих координат узла
        /// </summary>
        private void ConstructFaceOfNode()
        {
            bounds = new Rectangle(x - width / 2, y - width / 2, width, width);
            // The gradient depends on bounds, so the old brush is released and a new one is made
            // for each rebuild.
            if (originalBrush != null) originalBrush.Dispose();
            originalBrush = new LinearGradientBrush(bounds, Color.White, Color.FromArgb(242,145,8), 45.0f);
            
            faceOfNode.Reset();
            faceOfNode.AddEllipse(bounds);

            // Only an existing, shown callout of a confirmed node follows the new position.
            if(Inf != null && displayInf && !_temp) Inf.ChangePosition();
        }
    }
}
