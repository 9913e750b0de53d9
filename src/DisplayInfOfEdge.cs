using System;
using System.Collections.Generic;
using System.Drawing;

namespace GraphEditor
{
    /// <summary>
    /// Выноска с данными участка
    /// </summary>
    [Serializable]
    class DisplayInfOfEdge : DisplayInf
    {
        private Edge edge;

        public DisplayInfOfEdge(Edge edge, List<Point> curve)
        {
            this.edge = edge;
            endPointOfArrow = СерединаЛинии(curve);
            // Рамка начинается справа снизу от участка
            frame.Location = endPointOfArrow + new Size(Edge.LineWidth * 2, Edge.LineWidth * 2);
            ChangeView();
        }

        /// <summary>
        /// Перенос конца стрелки на измененную линию участка
        /// </summary>
        public void ChangeCurve(List<Point> curve)
        {
            endPointOfArrow = СерединаЛинии(curve);
            // При чтении файла у графа еще нет проекта, а значит и настроек вида
            if (edge.Graph.Project == null) AllocStartPoint();
            else ChangeView();
        }

        /// <summary>
        /// Середина среднего отрезка ломаной
        /// </summary>
        private static Point СерединаЛинии(List<Point> curve)
        {
            int i = (curve.Count - 1) / 2;
            return new Point((curve[i].X + curve[i + 1].X) / 2, (curve[i].Y + curve[i + 1].Y) / 2);
        }

        public override void ChangeView()
        {
            WhatDisplayOfEdge options = edge.Graph.Project.DisplayPropertyEdge;
            drawingStrings.Clear();
            if (options.L) drawingStrings.Add("L=" + edge.L + " м");
            if (options.Q) drawingStrings.Add("q=" + edge.Q + " м.куб/час");
            if (options.d) drawingStrings.Add("d=" + (edge.d == 0 ? "?" : edge.Display_d) + " мм");
            if (options.dP) drawingStrings.Add("dP=" + (edge.dP == -1 ? "?" : edge.Display_dP) + " Па");
            if (options.SQ) drawingStrings.Add("Q=" + (edge.SQ == -1 ? "?" : edge.SQ.ToString()) + " м.куб/час");
            if (options.V) drawingStrings.Add("V=" + (edge.V == -1 ? "?" : edge.Display_V) + " м/с");
            base.ChangeView();
        }
    }
}
