using System;
using System.Drawing;

namespace GraphEditor
{
    /// <summary>
    /// Выноска с данными узла
    /// </summary>
    [Serializable]
    class DisplayInfOfNode : DisplayInf
    {
        private Node node;

        public DisplayInfOfNode(Node node)
        {
            this.node = node;
            endPointOfArrow = node.pointWhereDraw;
            // Рамка начинается справа сверху от узла
            frame.Location = endPointOfArrow + new Size(Node.Width, -Node.Width);
            ChangeView();
        }

        /// <summary>
        /// Перенос конца стрелки в центр перемещенного узла
        /// </summary>
        public void ChangePosition()
        {
            endPointOfArrow = node.pointWhereDraw;
            // При чтении файла у графа еще нет проекта, а значит и настроек вида
            if (node.Graph.Project == null) AllocStartPoint();
            else ChangeView();
        }

        public override void ChangeView()
        {
            WhatDisplayOfNode options = node.Graph.Project.DisplayPropertyNode;
            drawingStrings.Clear();
            if (options.Q) drawingStrings.Add("Q=" + node.Q + " м.куб/час");
            if (options.начДавление)
                drawingStrings.Add("P=" + (node.начДавление < 0 ? "?" : node.Display_начДавление) + " Па");
            base.ChangeView();
        }
    }
}
