/*
 * Stores one bend point of an edge together with a circle of diameter Edge.LineWidth around it,
 * used for hit tests and drawing. The circle is rebuilt whenever xy changes and, since it is not
 * serialized, after loading.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GraphEditor
{
	[Serializable]
	class TwistPoint
	{
		/// <summary>
		/// Грань, за которую можно потянуть точку. И то, что отрисовывается
		/// </summary>
		[NonSerializedAttribute]
		private GraphicsPath face = new GraphicsPath();
		public GraphicsPath Face { get { return face; } }

		private int x;
		private int y;

		public Point xy
		{
			get { return new Point(x, y); }
			set
			{
				x = value.X; y = value.Y;
				ConstructFace();
			}
		}


		/// <summary>
		/// Called from Edge's deserialization callback, before Edge unions the faces.
		/// </summary>
		public void OnDeserialization()
		{
			face = new GraphicsPath();
			ConstructFace();
		}
		public bool IsSelect(Point p)
		{
			return face.IsVisible(p);
		}

		public TwistPoint(Point pt)
		{
			x = pt.X;
			y = pt.Y;
			ConstructFace();
		}

		private void ConstructFace()
		{
			face.Reset();
			// Example: the point (100,50) with width 10 gives bounds (95,45,10,10).
			face.AddEllipse(x - Edge.LineWidth / 2, y - Edge.LineWidth / 2, Edge.LineWidth, Edge.LineWidth);
		}

		/// <summary>
		/// Either argument may be null; the outline is drawn before the fill.
		/// </summary>
		public void Draw(Brush brush, Pen pen)
		{
			if (pen != null)
				Project.whereDraw.DrawPath(pen, face);
			if (brush != null)
				Project.whereDraw.FillPath(brush, face);
		}
	}
}
