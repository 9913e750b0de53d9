/*
 * Models one edge of the graph as a polyline that runs from begin, through the bend points in
 * twistPoints, to end. ConstructFramework rebuilds one polygon strip per segment in lines and
 * unions the strips with the bend-point faces into faceOfEdge; hit tests and Draw both use this.
 * An edge stays temporary from its constructor until Graph.AddEdge sets temp to false. At that
 * point it records whether it was drawn against the node order and builds its callout. Objects
 * that are not serialized are rebuilt in OnDeserialization, and the numeric setters refresh the
 * callout only for committed edges that show it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace GraphEditor
{
	[Serializable]
	internal class Edge : IDeserializationCallback
	{
		#region обязательные параметры
		/// <summary>
		/// Not serialized, so every loaded edge starts unselected.
		/// </summary>
		[NonSerializedAttribute]
		private bool _select = false;
		private Graph graph;

		/// <summary>
		/// Грань элемента для определения попадания по нему
		/// </summary>
		[NonSerializedAttribute]
		private Region faceOfEdge = new Region();

		/// <summary>
		/// Set by Graph.AddEdge so that startNode has the lower number; the edge is stored in
		/// startNode.edgeList.
		/// </summary>
		public Node startNode, endNode;

		/// <summary>
		/// Начальная и конечная точки ребра
		/// </summary>
		private Point begin;
		/// <summary>
		/// SynchronizeDrawPoints copies begin and end from the nodes' draw points, and swaps them
		/// when наоборот is set.
		/// </summary>
		private Point end;

		/// <summary>
		/// Выводить ли выноску с информацией
		/// </summary>
		private bool displayInf;
		/// <summary>
		/// Created when the edge leaves the temporary state with displayInf on, or when DisplayInf
		/// is switched on for a committed edge; until then it stays null.
		/// </summary>
		private DisplayInfOfEdge Inf;

		/// <summary>
		/// Точки излома
		/// </summary>
		private ArrayList twistPoints = new ArrayList();

		/// <summary>
		/// область для нарисования элемента
		/// </summary>
		[NonSerializedAttribute]
		private ArrayList lines = new ArrayList();

		/// <summary>
		/// линия нарисована от конечного узла к начальному (AddEdge упорядочивает узлы по номеру)
		/// </summary>
		private bool наоборот = false;

		/// <summary>
		/// True from the constructor until Graph.AddEdge commits the edge.
		/// </summary>
		[NonSerializedAttribute]
		private bool _temp;
		/// <summary>
		/// Временный участок?
		/// </summary>
		public bool temp
		{
			get { return _temp; }
			// Only a change from true to false has any effect, so a committed edge can never
			// become temporary again.
			set
			{
				if (_temp && !value)
				{
					_temp = value;
					// AddEdge may swap the nodes. Example: a line drawn from node 5 to node 2 gets
					// startNode 2 while begin still sits at node 5, so наоборот becomes true.
					if (startNode.pointWhereDraw != begin) наоборот = true;

					if (displayInf)
						Inf = new DisplayInfOfEdge(this, GetCurvePoints());
				}
			}
		}

		/// <summary>
		/// Выделено ли ребро
		/// </summary>
		public bool select
		{
			get { return _select; }
			set { _select = value; }
		}

		/// <summary>
		/// Ширина линии ребра
		/// </summary>
		public static int LineWidth
		{
			// The same width sets the strip width, the bend-point circle diameter and the base
			// width of the selection overlay.
			get { return width; }
		}


		/// <summary>
		/// Set by SelectTwist and used by CurTwistMove and GetCurTwistCenter; a missed SelectTwist
		/// leaves the old value.
		/// </summary>
		[NonSerializedAttribute]
		private TwistPoint curTwist = null;


		[NonSerializedAttribute]
		SolidBrush mainBrush = new SolidBrush(Color.Green);
		/// <summary>
		/// Dashed pen for above-ground edges; its pattern is set in the constructor and again after
		/// loading.
		/// </summary>
		[NonSerializedAttribute]
		Pen localPen = new Pen(Color.Empty, 1F);
		/// <summary>
		/// Outline pen chosen by Type: null for проектируемый, otherwise one of the shared static
		/// pens.
		/// </summary>
		[NonSerializedAttribute]
		Pen currentPen;

		TypesOfEdge type = TypesOfEdge.проектируемый;
		/// <summary>
		/// Сталь?
		/// </summary>
		bool _сталь = true;
		/// <summary>
		/// Подземный или надземный
		/// </summary>
		bool _подземный = true;
		#endregion
		#region дополнительные параметры
		/// <summary>
		/// Длина
		/// </summary>
		double _L = 0;
		/// <summary>
		/// Путевой расход
		/// </summary>
		double _Q = 0;
		/// <summary>
		/// Расчетный расход
		/// </summary>
		double _SQ = -1;
		/// <summary>
		/// Скорость
		/// </summary>
		double _V = -1;
		/// <summary>
		/// Расчетный диаметр
		/// </summary>
		double _d = 0;
		/// <summary>
		/// Заданный диаметр существующего или подлежащего замене участка
		/// </summary>
		double _dTemp = 0;
		/// <summary>
		/// Потеря
		/// </summary>
		double _dP = -1;
		#endregion

		#region обход сети при расчете
		//участок уже пройден при обходе
		[NonSerializedAttribute]
		public bool просмотрена = false;
		#endregion
		#region Сериализация: восстановление не сериализуемых объектов
		public Graph Graph 
		{
			get { return graph; }
		}

		/// <summary>
		/// Order matters here. Bend faces must exist before ConstructFramework unions them, and Inf
		/// must be restored before ConstructFramework can call ChangeCurve. Type is reassigned to
		/// recompute currentPen and the brush colour, and подземный comes after it because its
		/// setter reads currentPen.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(Object sender)
		{
			_temp = _select = false;

			faceOfEdge = new Region();
			lines = new ArrayList();
			curTwist = null;

			foreach (TwistPoint tp in twistPoints)
			{
				tp.OnDeserialization();
			}

			if (Inf != null)
				Inf.OnDeserialization();

			ConstructFramework();
			mainBrush = new SolidBrush(Color.Green);
			localPen = new Pen(Color.Empty, 1F);
			// Type's setter calls RefreshColor, which needs mainBrush, so the brush is created
			// first.
			Type = type;
			подземный = _подземный;

			float[] dashValues = { 20, 5, 2, 5 };
			localPen.DashPattern = dashValues;
		}
		#endregion
		#region Основные методы
		/// <summary>
		/// Returns false when the callout is hidden; otherwise the callout decides.
		/// </summary>
		public bool InfTryToMove(Point pt)
		{
			if (!displayInf) return false;
			else return Inf.TryToMove(pt);
		}
		//определить, попал ли курсор на ребро
		public bool IsSelect(Point pt)
		{
			return faceOfEdge.IsVisible(pt);
		}
		//вернуть номер линии ребра, на которую попал курсор
		public int WhatLineVisible(Point pt)
		{
			// Returns a 1-based segment number, or -1 on a miss. With one bend, segment 1 runs
			// from begin to the bend and segment 2 from the bend to end.
			for (int i = 0; i < lines.Count; i++)
			{
				if (((GraphicsPath)lines[i]).IsVisible(pt))
					return i + 1;
			}
			return -1;
		}
		//выбрать точку слома
		public bool SelectTwist(Point pt)
		{
			// The first bend whose circle contains pt wins.
			foreach (TwistPoint twist in twistPoints)
			{
				if (twist.IsSelect(pt))
				{
					curTwist = twist;
					return true;
				}
			}
			return false;
		}
		#endregion
		public Edge(Point _begin, Point _end, bool _displayInf, Graph _gr)
		{
			// Coincident ends are moved apart by (1,1), because the strip width is divided by the
			// segment length.
			if (_begin == _end)
				_end = new Point(_begin.X + 1, _begin.Y + 1);
			begin = _begin;
			end = _end;
			_temp = true;

			// Inf is still null here, so the framework build does not touch a callout.
			ConstructFramework();
			displayInf = _displayInf;
			graph = _gr;

			float[] dashValues = { 20, 5, 2, 5 };
			localPen.DashPattern = dashValues;
		}
		#region Синхронизация точек ребра и вершин
		public void SynchronizeDrawPoints()
		{
			bool ok = false;
			// Rebuilds the framework only if an endpoint actually moved.
			if (наоборот)
			{
				if (begin != endNode.pointWhereDraw)
				{
					begin = endNode.pointWhereDraw;
					ok = true;
				}
				if (end != startNode.pointWhereDraw)
				{
					end = startNode.pointWhereDraw;
					ok = true;
				}
			}
			else
			{
				if (begin != startNode.pointWhereDraw)
				{
					begin = startNode.pointWhereDraw;
					ok = true;
				}
				if (end != endNode.pointWhereDraw)
				{
					end = endNode.pointWhereDraw;
					ok = true;
				}
			}

			if (ok)
				ConstructFramework();
		}
		#endregion

		/// <summary>
		/// Integer y on the line through p1 and p2 at X. Example: p1 (0,0), p2 (10,5), X 4 gives 0
		/// + 5*4/10 = 2. Precondition: p1.X differs from p2.X.
		/// </summary>
		public static int УравнениеПрямой(Point p1, Point p2, int X)
		{
			int xOFFSET = p2.X - p1.X;
			int yOFFSET = p2.Y - p1.Y;
			return p1.Y + yOFFSET * (X - p1.X) / xOFFSET;
		}

		/// <summary>
		/// Order is begin, then the bends in insertion order, then end.
		/// </summary>
		public List<Point> GetCurvePoints()
		{
			List<Point> points = new List<Point>();

			points.Add(begin);
			foreach (TwistPoint twist in twistPoints)
				points.Add(twist.xy);
			points.Add(end);

			return points;
		}
		/// <summary>
		/// (dx, dy) is the segment normal scaled to width/2. Example: (0,0) to (10,0) gives length
		/// 10, dx 0 and dy -5, so the corners are (0,-5), (10,-5), (10,5) and (0,5).
		/// </summary>
		private GraphicsPath AddLineInFramework(Point begin, Point end)
		{
			GraphicsPath line = new GraphicsPath();
			if (begin == end) end += new Size(1, 1);
			//полоса шириной width вдоль отрезка: GraphicsPath.Widen в Mono не работает
			double length = GraphEditor.DisplayInf.РасстояниеМеждуТочками(begin, end);
			float dx = (float)((end.Y - begin.Y) * width / (2 * length)), dy = (float)((begin.X - end.X) * width / (2 * length));
			line.AddPolygon(new PointF[] { new PointF(begin.X + dx, begin.Y + dy), new PointF(end.X + dx, end.Y + dy),
				new PointF(end.X - dx, end.Y - dy), new PointF(begin.X - dx, begin.Y - dy) });
			// The path is also kept in lines so that Draw and WhatLineVisible can use it.
			lines.Add(line);
			return line;
		}
		//построить область для рисования элемента
		//размер области должен быть до TwistPoints
		private void ConstructFramework()
		{


			// The old paths are disposed before the list is cleared, since each holds a GDI+
			// handle.
			faceOfEdge.MakeEmpty();
			foreach (GraphicsPath line in lines) line.Dispose();
			lines.Clear();

			Point prevPoint = begin;
			foreach (TwistPoint tp in twistPoints)
			{

				// Adding the bend circle lets a click on a bend also hit the edge.
				faceOfEdge.Union(tp.Face);
				faceOfEdge.Union(AddLineInFramework(prevPoint, tp.xy));
				prevPoint = tp.xy;
			}
			faceOfEdge.Union(AddLineInFramework(prevPoint, end));
			// The callout follows the new shape only for committed edges that show it.
			if (Inf != null && displayInf && !_temp)
				Inf.ChangeCurve(GetCurvePoints());
		}

		/// <summary>
		/// Добавить точку излома и перестроить "грани" и "точки отрисовки"
		/// </summary>
		/// <param name="pt"></param>
		public void AddTwistPoint(Point pt)
		{
			// The bend is appended, so it becomes the last one before end, wherever it is placed.
			twistPoints.Add(new TwistPoint(pt));
			ConstructFramework();
		}
		
		/// <summary>
		/// Изменение конца ребра
		/// </summary>
		public void MoveToPoint(Point pt)
		{
			end = pt;
			ConstructFramework();
		}
		/// <summary>
		/// Передвинуть точку излома
		/// </summary>
		/// <param name="location"></param>
		public void CurTwistMove(Point location)
		{
			if (curTwist == null)
				return;
			RectangleF twistBounds = curTwist.Face.GetBounds();
			// Builds a rectangle the size of the bend's face, centred on location. Example: a
			// 10×10 face at (100,100) gives (95,95,10,10).
			Rectangle twistRectangle = new Rectangle(location - new Size((int)twistBounds.Width / 2, (int)twistBounds.Height / 2), new Size((int)twistBounds.Width, (int)twistBounds.Height));
			// Passed by ref so that the call may shift the rectangle; the bend then goes to the
			// rectangle's centre.
			Project.AllocateInDocumentL(ref twistRectangle);
			curTwist.xy = new Point(twistRectangle.X + twistRectangle.Width / 2, twistRectangle.Y + twistRectangle.Height / 2);
			ConstructFramework();
			Project.Window.Invalidate();
		}
		public Point GetCurTwistCenter()
		{
			// (-1,-1) means no bend is selected.
			if (curTwist == null)
				return new Point(-1, -1);
			return curTwist.xy;
		}
		
		public void DrawInf()
		{

			if (_temp || !displayInf) return;

			Inf.Draw();
        }

		static int width = 10;
		static Pen existPen = new Pen(Color.DarkRed, 4F);
		static Pen changingPen = new Pen(Color.DarkOrange, 4F);
		static SolidBrush selectBrush = new SolidBrush(Color.FromArgb(150, Color.Transparent));
		static SolidBrush twistSelectBrush = new SolidBrush(Color.FromArgb(247, 7, 205)); //яркий фиолетовый

		/// <summary>
		/// The outline is drawn first with the wide pen, and the fill then covers its inner half,
		/// leaving a coloured border. The dashed centre line and the selection overlay go on top.
		/// </summary>
		public void Draw()
		{
			if (currentPen != null)
			{
				foreach (GraphicsPath line in lines)
				{
					Project.whereDraw.DrawPath(currentPen, line);
				}
			}

			foreach (TwistPoint twist in twistPoints)
			{
				twist.Draw(mainBrush, currentPen);
			}

			foreach (GraphicsPath line in lines)
			{
				Project.whereDraw.FillPath(mainBrush, line);
			}

			//рисовать "неподземный" элемент (пунктиром)
			if (!_подземный)
			{
				Point[] pts = GetCurvePoints().ToArray();
				Project.whereDraw.DrawLines(localPen, pts);
			}

			// The overlay is widened by the outline width so it covers the border. Each segment is
			// its own figure, and circles fill the joints at the bends.
			if (_select)
			{
				float lineWidth = width;
				if (currentPen != null)
					lineWidth += currentPen.Width;

				Pen selectPen = new Pen(Color.Empty, lineWidth);
				Point[] pts = GetCurvePoints().ToArray();
				GraphicsPath gp = new GraphicsPath();
				for (int i = 1; i < pts.Length; i++)
				{
					gp.AddLine(pts[i - 1], pts[i]);
					gp.CloseFigure();
				}
				gp.Widen(selectPen);
				foreach (TwistPoint twist in twistPoints)
				{
					gp.AddEllipse(twist.xy.X - lineWidth/2, twist.xy.Y - lineWidth/2, lineWidth, lineWidth);
				}
				
				Project.whereDraw.FillPath(selectBrush, gp);
				gp.Dispose();
				selectPen.Dispose();

				// The bends are redrawn in the highlight colour over the overlay.
				foreach (TwistPoint twist in twistPoints)
				{
					twist.Draw(twistSelectBrush, null);
				}
			}
		}
		public void Refresh()
		{
			RefreshColor();
			Project.Window.Invalidate();
		}
		private void RefreshColor()
		{
			// Example: a существующий edge with L 100 stays green while dTemp is 0; with dTemp 15
			// it turns gray if сталь is set. Any other type turns gray or light blue as soon as L
			// is nonzero.
			if (_L != 0 && (type != TypesOfEdge.подлежащий_замене && type != TypesOfEdge.существующий || _dTemp > 0))
			{
				if (_сталь)
					mainBrush.Color = Color.Gray;
				else
					mainBrush.Color = Color.LightBlue;
			}
			else
				mainBrush.Color = Color.Green;

		}
		public double L
		{
			get { return _L; }
			set 
			{
				if (value < 0) throw new Exception("Недопустимо отрицательное значение!");
				_L = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}
		}
		public double Q
		{
			get { return _Q; }
			set
			{
				if (value < 0) throw new Exception("Недопустимо отрицательное значение!");
				_Q = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}
		}
		/// <summary>
		/// For a committed edge, switching the callout on creates it or reshapes it, because
		/// ConstructFramework skips hidden callouts. Keeping it on refreshes its text. A temporary
		/// edge only stores the flag.
		/// </summary>
		public bool DisplayInf
		{
			get { return displayInf; }
			set
			{
				if (!_temp)
				{
					if (value && !displayInf)
						if(Inf == null)
							Inf = new DisplayInfOfEdge(this, GetCurvePoints());
						else
							Inf.ChangeCurve(GetCurvePoints());
					else
						//необходимо для обновления текста выноски
						if (value)
							Inf.ChangeView();


				}
				displayInf = value;
			}
		}
		#region тип
		/// <summary>
		/// A value outside the three listed cases leaves currentPen as it was.
		/// </summary>
		public TypesOfEdge Type
		{
			get { return type; }
			set
			{
				type = value;
				//прорисовка цветом после замены. 
				switch (value)
				{
					case TypesOfEdge.проектируемый:

						currentPen = null;
						break;
					case TypesOfEdge.подлежащий_замене:

						currentPen = changingPen;
						break;
					case TypesOfEdge.существующий:

						currentPen = existPen;
						break;
				}
				RefreshColor();
			}
		}
		public bool сталь
		{
			get { return _сталь; }
			// No colour refresh happens here; Refresh must be called for the brush to change.
			set
			{
				_сталь = value;
			}
		}
		/// <summary>
		/// localPen takes currentPen's colour at the moment of assignment (white for
		/// проектируемый), so Type must be set first.
		/// </summary>
		public bool подземный
		{
			get { return _подземный; }
			set
			{
				//надземный элемент рисуется пунктирными линиями при отрисовке
				if (currentPen != null)
					localPen.Color = currentPen.Color;
				else
					localPen.Color = Color.White;
				_подземный = value;
			}
		}
		#endregion
		#region характеристики

		public double SQ
		{
			get { return _SQ; }
			set
			{
				_SQ = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}

		}
		/// <summary>
		/// Скорость [м/c]
		/// </summary>
		public double V
		{
			get { return _V; }
			set
			{
				_V = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}
		}
		public string Display_V
		{
			// One decimal, with midpoints rounded away from zero: 1.25 gives "1.3".
			get { return Math.Round(_V, 1, MidpointRounding.AwayFromZero).ToString(); }
		}
		/// <summary>
		/// Расчетный диаметр (дается в сантиметрах)
		/// </summary>
		public double d
		{
			get { return _d; }
			set
			{
				_d = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}
		}
		/// <summary>
		/// Расчетный диаметр надо выводить в выносках в мм
		/// </summary>
		public string Display_d
		{
			// Centimetres times 10 gives millimetres: 15 gives "150".
			get { return (_d * 10).ToString(); }
		}
		/// <summary>
		/// Заданный диаметр участка (в сантиметрах)
		/// </summary>
		public double dTemp
		{
			get { return _dTemp; }
			set
			{
				// Unlike the other values, dTemp does not refresh the callout.
				if (value < 0) throw new Exception("Недопустимо отрицательное значение!");
				_dTemp = value;

			}
		}
		/// <summary>
		/// Потеря
		/// </summary>
		public double dP
		{
			get { return _dP; }
			set
			{
				_dP = value;
				if (displayInf && !_temp)
					Inf.ChangeView();
			}
		}
		public string Display_dTemp
		{
			get { return (dTemp * 10).ToString(); }
		}
		public string Display_dP
		{
			// Rounded to a whole number, with midpoints away from zero: 2.5 gives "3".
			get { return Math.Round(_dP, MidpointRounding.AwayFromZero).ToString(); }
		}
		#endregion
	}
}
