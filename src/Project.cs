/*
 * Holds one gas-network project: the graph being edited, its display flags, the gas parameters and
 * pipe diameter lists, plus static view state (window, document size, scale, drawing surface) that
 * every instance shares. Interactive edits work by subscribing handlers to the window's MouseMove
 * and MouseDown, storing a teardown in CancelOfOperation and raising EndOfOperation when a node,
 * edge or GRP placement finishes. ГидрРасчТупиковых runs a fixed pipeline on a tree network:
 * validation, clearing of old results, nodal and edge flows, path enumeration, diameter sizing
 * with pressure-drop tuning, then speeds. Save and Load write and read the project, its graph,
 * scale and document size in one fixed stream order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Collections.Generic;

namespace GraphEditor
{
    /// <summary>
    /// Serialized by Save with BinaryFormatter; fields marked NonSerialized and all static fields
    /// are not written, so the graph, scale and document size are written and read as separate
    /// stream parts by Save and _Load.
    /// </summary>
    [System.Serializable]
    class Project
    {
        #region properties
        private WhatDisplayOfEdge displayPropertyEdge;
        /// <summary>
        /// Setting this pushes one visibility decision to every edge: if any of the d, dP, L, Q, SQ
        /// or V flags is set, each edge in every node's edgeList gets DisplayInf true and
        /// enabledEdgeInf becomes true; otherwise all are switched off. The graph must already
        /// exist, since the setter walks graph.Nodes.
        /// </summary>
        public WhatDisplayOfEdge DisplayPropertyEdge
        {
            get { return displayPropertyEdge; }
            set
            {
                displayPropertyEdge = value;
                int i;
                if (value.d || value.dP || value.L || value.Q || value.SQ || value.V)
                {
                    for (i = 0; i < graph.Nodes.Length; i++)
                        foreach (Edge edge in graph.Nodes[i].edgeList)
                        {
                            edge.DisplayInf = true;
                        }
                    enabledEdgeInf = true;
                }
                else
                {
                    for (i = 0; i < graph.Nodes.Length; i++)
                        foreach (Edge edge in graph.Nodes[i].edgeList)
                        {
                            edge.DisplayInf = false;
                        }
                    enabledEdgeInf = false;
                }
            }
        }
        /// <summary>
        /// Last edge-info visibility chosen through DisplayPropertyEdge; handed to new Edge
        /// objects, to graph.AddGRP and to graph.Draw so later elements follow the current setting.
        /// </summary>
        private bool enabledEdgeInf;
        private WhatDisplayOfNode displayPropertyNode;
        /// <summary>
        /// Works like DisplayPropertyEdge for nodes: the Q or начДавление flag turns DisplayInf on
        /// for every node in graph.Nodes and sets enabledNodeInf; with neither flag set both are
        /// turned off.
        /// </summary>
        public WhatDisplayOfNode DisplayPropertyNode
        {
            get { return displayPropertyNode; }
            set
            {
                displayPropertyNode = value;
                Node[] nodes;
                if (value.Q || value.начДавление)
                {
                    nodes = graph.Nodes;
                    for (int i = 0; i < nodes.Length; i++)
                    {
                        nodes[i].DisplayInf = true;
                    }
                    enabledNodeInf = true;
                }
                else
                {
                    nodes = graph.Nodes;
                    for (int i = 0; i < nodes.Length; i++)
                    {
                        nodes[i].DisplayInf = false;
                    }
                    enabledNodeInf = false;
                }
            }
        }
        /// <summary>
        /// Passed to graph.NewNode when creating nodes and to graph.Draw, so nodes added later
        /// match the last DisplayPropertyNode choice.
        /// </summary>
        private bool enabledNodeInf;
        #endregion

        #region runtime values
        /// Некоторые наборные параметры для реализации механики взаимодействия
        /// со средой презентации (View)
        [NonSerialized]
        private Graph graph;
        /// <summary>
        /// Holds a Node, an Edge or null; Select and DeleteSelectElement cast to Edge whenever the
        /// value is not a Node.
        /// </summary>
        [NonSerialized]
        private object selectElement;
        /// <summary>
        /// Rubber-band edge that exists only between the first and second node click of edge
        /// insertion; Draw paints it while it is non-null.
        /// </summary>
        [NonSerialized]
        private Edge tempEdge;
        /// <summary>
        /// Start node of the edge being inserted; null means the next click on a highlighted node
        /// picks the start.
        /// </summary>
        [NonSerialized]
        private Node firstNodeOfEdge;
        /// <summary>
        /// Node currently under the cursor as found by SearchNodeForEdge; both the edge-insertion
        /// click and the GRP-placement click act on it.
        /// </summary>
        [NonSerialized]
        private Node tempSelectNode;
        /// <summary>
        /// Node that follows the cursor during node insertion; it enters the graph only on a left
        /// click.
        /// </summary>
        [NonSerialized]
        private Node tempNode;
        /// <summary>
        /// Static, so the drawing surface, the window and the document size are shared by every
        /// Project; the constructor, NewWindow, Draw and _Load overwrite them.
        /// </summary>
        private static Graphics WhereDraw;
        private static System.Windows.Forms.ScrollableControl window;
        private static Size SizeOfDocument;
        /// <summary>
        /// The GRP node of the graph; the hydraulic traversals start from it, and ГидрРасчТупиковых
        /// stops with a warning while it is null.
        /// </summary>
        private GRP ГРП;
        /// <summary>
        /// Filled by ВсеПути: each entry is an ArrayList of edges leading from ГРП to an end node,
        /// followed by one boxed double holding the summed L of those edges.
        /// </summary>
        private ArrayList СписокПутей;
        /// <summary>
        /// Only ever assigned a new empty list, by ВсеКольца.
        /// </summary>
        private ArrayList СписокКолец;

        /// <summary>
        /// Массив диаметров стальных труб, пригодных для прокладки
        /// </summary>
        public List<double> диаметрыСталь = new List<double>();
        /// <summary>
        ///  Массив диаметров полиэтиленовых труб, пригодных для прокладки
        /// </summary>
        public List<double> диаметрыПолиэт = new List<double>();
        /// <summary>
        /// Edges of the spanning tree built from ГРП by поискОстовногоДерева; РасчетКольцевых lists
        /// them.
        /// </summary>
        private ArrayList остовноеДеревоСети;

        /// <summary>
        /// Not serialized, so a project returned by Load starts with this flag false.
        /// </summary>
        [System.NonSerialized]
        private bool wereChanges = false;
        /// <summary>
        /// Reads true if either this flag or the graph's own flag is set; assigning false clears
        /// both, assigning true sets only the local one.
        /// </summary>
        public bool WereChanges
        {
            get { return wereChanges || graph.wereChanges; }
            set
            {
                if (!value)
                {
                    graph.wereChanges = false;
                }
                wereChanges = value;
            }
        }
        /// <summary>
        /// Starting values the constructor copies into the working parameters; exposed read-only so
        /// callers can offer a reset to them.
        /// </summary>
        private double defaultминДавление = 2000;//Па
        private double defaultплотностьГаза = 0.73;//кг/м3
        private double defaultвязкостьГаза = 0.000014;
        public double DefaultминДавление { get { return defaultминДавление; } }
        public double DefaultплотностьГаза { get { return defaultплотностьГаза; } }
        public double DefaultвязкостьГаза { get { return defaultвязкостьГаза; } }

        /// <summary>
        /// Working parameters read by the sizing and pressure-drop formulas; the public setters
        /// throw on negative values but accept zero, while the constructor writes the fields
        /// directly.
        /// </summary>
        private double _минДавление;
        private double _плотностьГаза;
        private double _вязкостьГаза;
        public double минДавление
        {
            get { return _минДавление; }
            set
            {
                if (value < 0)
                    throw new Exception("Недопустимо отрицательное значение!");
                _минДавление = value;
            }
        }
        public double плотностьГаза
        {
            get { return _плотностьГаза; }
            set
            {
                if (value < 0)
                    throw new Exception("Недопустимо отрицательное значение!");
                _плотностьГаза = value;
            }
        }
        public double вязкостьГаза
        {
            get { return _вязкостьГаза; }
            set
            {
                if (value < 0)
                    throw new Exception("Недопустимо отрицательное значение!");
                _вязкостьГаза = value;
            }
        }

        #endregion

        #region Management operations for library GraphEditor
        /// <summary>
        /// Масштаб отображения
        /// </summary>
        public static float scale = 1;
        /// <summary>
        /// The Graphics most recently passed to Draw; null until the first Draw call.
        /// </summary>
        public static Graphics whereDraw { get { return WhereDraw; } }
        public static System.Windows.Forms.ScrollableControl Window { get { return window; } }

        public static Size sizeOfDocument { get { return SizeOfDocument; } }
        /// <summary>
        /// Pushes a logical rectangle back inside the document while keeping its size. Example:
        /// document 1000x800, bounds at (950,-20) sized 100x50; loc.Y becomes 0, the far corner
        /// (1050,30) sticks out on X, so X is clamped to 1000 and loc.X to 900, giving (900,0).
        /// </summary>
        public static void AllocateInDocumentL(ref Rectangle boundsL)
        {
            if (!InDocumentL(boundsL))
            {
                Point loc = boundsL.Location;
                Point lastPoint = new Point(boundsL.Right, boundsL.Bottom);

                // Only negative coordinates of the top-left corner are raised to zero here; the
                // far-corner check below still uses the original bounds.
                if (!InDocumentL(loc))
                {
                    if (loc.X < 0)
                        loc.X = 0;
                    if (loc.Y < 0)
                        loc.Y = 0;
                }
                // lastPoint comes from the original bounds, so an axis that overflows the document
                // is shifted back so its far edge lands exactly on the document edge; a rectangle
                // larger than the document ends up with a negative location on that axis.
                if (!InDocumentL(lastPoint))
                {
                    if (lastPoint.X > Project.sizeOfDocument.Width)
                    {
                        lastPoint.X = Project.sizeOfDocument.Width;
                        loc.X = lastPoint.X - boundsL.Width;
                    }
                    if (lastPoint.Y > Project.sizeOfDocument.Height)
                    {
                        lastPoint.Y = Project.sizeOfDocument.Height;
                        loc.Y = lastPoint.Y - boundsL.Height;
                    }
                }
                boundsL.Location = loc;
            }
        }
        /// <summary>
        /// The document is the logical rectangle from (0,0) with size sizeOfDocument;
        /// Rectangle.Contains returns true only when the whole rectangle fits, right and bottom
        /// edges being allowed to touch.
        /// </summary>
        public static bool InDocumentL(Rectangle boundsL)
        {
            Rectangle documentArea = new Rectangle(new Point(0, 0), sizeOfDocument);
            if (documentArea.Contains(boundsL))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Rectangle.Contains(Point) treats the right and bottom edges as outside, so a point with
        /// X equal to the document width fails here.
        /// </summary>
        public static bool InDocumentL(Point pointL)
        {
            Rectangle documentArea = new Rectangle(new Point(0, 0), sizeOfDocument);
            if (documentArea.Contains(pointL))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Takes a physical window point, converts it to logical coordinates and tests inclusively,
        /// so X equal to the width still counts as inside, unlike InDocumentL(Point).
        /// </summary>
        public static bool InDocument(Point pt)
        {
            pt = TranslatePhisicToLogic(pt);
            if (pt.X > (sizeOfDocument.Width) ||
                pt.Y > (sizeOfDocument.Height) ||
                pt.X < 0 || pt.Y < 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Tests a physical point against the window's client rectangle, with no conversion to
        /// logical coordinates.
        /// </summary>
        public static bool InWindow(Point point)
        {
            if ((window.ClientRectangle.Contains(point)) == false) return false; else return true;
        }
        /// <summary>
        /// WinForms reports AutoScrollPosition as negative offsets, so subtracting it adds the
        /// scroll distance before dividing by scale. Example: point (100,50), scroll (-200,0),
        /// scale 2 gives ((100+200)/2, 50/2) = (150,25); the int cast truncates.
        /// </summary>
        public static Point TranslatePhisicToLogic(Point pt)
        {
            pt.X = (int)((pt.X - Project.Window.AutoScrollPosition.X) / Project.scale);
            pt.Y = (int)((pt.Y - Project.Window.AutoScrollPosition.Y) / Project.scale);
            return pt;
        }
        /// <summary>
        /// Scrolls so that logical point lP shows at physical point phP. Example: lP (150,25), phP
        /// (100,50), scale 2 gives pt = (-200,0); the setter takes positive offsets, so (200,0) is
        /// assigned and the getter then reads (-200,0), matching TranslatePhisicToLogic.
        /// </summary>
        public static void MovePositionInDocument(Point lP, Point phP)
        {
            Point pt = Project.Window.AutoScrollPosition;
            pt.X = (int)(phP.X - lP.X * Project.scale);
            pt.Y = (int)(phP.Y - lP.Y * Project.scale);
            Project.Window.AutoScrollPosition = new Point(0, 0) - new Size(pt);
        }
        /// <summary>
        /// Adds a bend point only while an edge is being drawn; the physical point is converted to
        /// logical coordinates before it reaches the edge.
        /// </summary>
        public void AddCurvePointOfEdge(Point pt)
        {
            if (tempEdge != null)
                tempEdge.AddTwistPoint(Project.TranslatePhisicToLogic(pt));
        }

        /// <summary>
        /// Событие, сигнализирующие об успешном завершении некоторых операций
        /// </summary>
        public static event EndOfOperationHandler EndOfOperation;
        //вспомогательные :
        public delegate void EndOfOperationHandler(WhatOperationEnd who);
        /// <summary>
        /// Tells EndOfOperation subscribers what finished: node insertion, edge insertion, or a
        /// project-level action such as GRP placement or a calculation run.
        /// </summary>
        public enum WhatOperationEnd : byte
        {
            Node, Edge, Project
        }

        /// <summary>
        /// CancelOfOperation holds the teardown for the interactive mode that is active; each
        /// mode's start overwrites it and its end sets it back to null.
        /// </summary>
        public delegate void Cancel();
        public static Cancel CancelOfOperation;
        /// <summary>
        /// Creates and adds a node at the given physical point, makes it the hovered node and fakes
        /// a left click, so the edge in progress ends on the new node, or, if no start was chosen
        /// yet, starts from it.
        /// </summary>
        public void EndEdgeByNode(Point nodePos)
        {
            Point pos = TranslatePhisicToLogic(nodePos);
            tempSelectNode = graph.NewNode(pos.X, pos.Y, enabledNodeInf);
            graph.AddNode(tempSelectNode);

            this.SelectNodeForEdge(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }
        /// <summary>
        /// Enters edge-insertion mode: mouse moves update hover and the rubber band, mouse downs
        /// pick the two ends, and CancelOfOperation can tear the mode down early.
        /// </summary>
        public void CreateTempEdge()
        {
            Project.Window.MouseMove += new MouseEventHandler(SearchNodeForEdge);
            Project.Window.MouseDown += new MouseEventHandler(SelectNodeForEdge);
            Project.CancelOfOperation = new Cancel(EndOfInsertEdge);
        }
        /// <summary>
        /// Ignores clicks that are not on a highlighted node. The first valid click fixes the start
        /// node; the second adds the edge between start and hovered node, leaves the mode, then
        /// raises EndOfOperation(Edge).
        /// </summary>
        void SelectNodeForEdge(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (tempSelectNode != null)
                {
                    if (firstNodeOfEdge == null)
                    {
                        firstNodeOfEdge = tempSelectNode;
                        // Both ends start on the first node's drawing point; SearchNodeForEdge
                        // moves the free end afterwards.
                        tempEdge = new Edge(tempSelectNode.pointWhereDraw,
                            tempSelectNode.pointWhereDraw, enabledEdgeInf, graph);
                    }
                    else
                    {
                        // EndOfInsertEdge nulls tempEdge and the node fields, so AddEdge has to
                        // run before it.
                        graph.AddEdge(tempEdge, firstNodeOfEdge, tempSelectNode);
                        EndOfInsertEdge();
                        if (EndOfOperation != null)
                            EndOfOperation(WhatOperationEnd.Edge);
                    }
                }
            }
        }
        /// <summary>
        /// Resets all edge-insertion state and restores the Cross cursor. Unsubscribing with fresh
        /// delegate objects works because delegate equality compares target and method, and it also
        /// drops the window's ContextMenuStrip.
        /// </summary>
        void EndOfInsertEdge()
        {
            tempSelectNode = null;
            firstNodeOfEdge = null;
            tempEdge = null;

            Project.Window.Cursor = Cursors.Cross;
            Project.Window.Invalidate();

            Project.Window.MouseMove -= new MouseEventHandler(SearchNodeForEdge);
            Project.Window.MouseDown -= new MouseEventHandler(SelectNodeForEdge);
            Project.Window.ContextMenuStrip = null;
            Project.CancelOfOperation = null;
        }
        /// <summary>
        /// Shared hover tracker for edge insertion and GRP placement: it moves the rubber band when
        /// a start node exists, then records in tempSelectNode the node under the cursor and shows
        /// the Hand cursor.
        /// </summary>
        void SearchNodeForEdge(object sender, MouseEventArgs e)
        {
            Point pointL = Project.TranslatePhisicToLogic(e.Location);

            if (firstNodeOfEdge != null)
            {
                // The rubber band follows the cursor only while the physical point maps inside the
                // document, and snaps to the hovered node's drawing point when there is one.
                if (Project.InDocument(e.Location))
                {
                    if (tempSelectNode == null)
                        tempEdge.MoveToPoint(pointL);
                    else
                        tempEdge.MoveToPoint(tempSelectNode.pointWhereDraw);
                    Project.Window.Invalidate();
                }
            }
            // Keeps the current hover without searching again while the cursor stays on it, unless
            // that node is the start node of the edge.
            if (tempSelectNode != null)
                if (tempSelectNode.IsSelect(pointL) && tempSelectNode != firstNodeOfEdge) return;
            // GRP nodes and the start node cannot be hovered; the first match in graph.Nodes order
            // wins.
            foreach (Node node in graph.Nodes)
                if (node.IsSelect(pointL) && !(node is GRP))
                    if (node != firstNodeOfEdge)
                    {
                        Project.Window.Cursor = Cursors.Hand;
                        tempSelectNode = node;
                        return;
                    }

            // With nothing under the cursor the hover is cleared, and the cursor reverts to Cross
            // only if it was showing Hand.
            tempSelectNode = null;
            if (Project.Window.Cursor == Cursors.Hand)
                Project.Window.Cursor = Cursors.Cross;
        }
        /// <summary>
        /// The new node starts at (-100,-100), outside the document, and its own Move handler is
        /// subscribed so it follows the mouse until a click or a cancel.
        /// </summary>
        public void CreateTempNode()
        {
            tempNode = graph.NewNode(-100, -100, enabledNodeInf);

            Project.Window.MouseMove += new MouseEventHandler(tempNode.Move);
            Project.Window.MouseDown += new MouseEventHandler(ForTempNodeOnMouseDown);
            Project.CancelOfOperation = new Cancel(CancelOfInsertNode);
        }
        /// <summary>
        /// A left click commits tempNode to the graph, leaves the mode and raises
        /// EndOfOperation(Node); other buttons are ignored.
        /// </summary>
        void ForTempNodeOnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                graph.AddNode(tempNode);
                EndOfInsertNode();
                if (EndOfOperation != null)
                    EndOfOperation(WhatOperationEnd.Node);
            }
        }
        /// <summary>
        /// Cancel path: asks the graph to remove tempNode, then performs the same teardown as a
        /// committed insert.
        /// </summary>
        void CancelOfInsertNode()
        {
            graph.RemoveNode(tempNode);
            EndOfInsertNode();
        }
        /// <summary>
        /// The handlers must be unsubscribed before tempNode is nulled, because the MouseMove
        /// delegate is built from tempNode.Move.
        /// </summary>
        void EndOfInsertNode()
        {
            Project.Window.MouseMove -= new MouseEventHandler(tempNode.Move);
            Project.Window.MouseDown -= new MouseEventHandler(ForTempNodeOnMouseDown);

            tempNode = null;

            Project.Window.Invalidate();
            Project.CancelOfOperation = null;
        }
        /// <summary>
        /// Clears the highlight of the previous selection, highlights obj and records it. A Node
        /// always starts a drag; an Edge starts one only when SelectTwist hits one of its bend
        /// points. Passing null simply deselects.
        /// </summary>
        private object Select(object obj, Point pointL)
        {
            if (selectElement != null)
                if (selectElement is Node)
                {
                    ((Node)selectElement).Select(false);

                }
                else
                {
                    ((Edge)selectElement).select = false;
                }
            if (obj != null)
                if (obj is Node)
                {
                    ((Node)obj).Select(true);

                    // The grab offset keeps the node from jumping under the cursor. Example: click
                    // at (120,80) on a node drawn at (100,70) gives an offset of (20,10). The
                    // DragByMouse object is not kept in a field here.
                    new DragByMouse(Project.window, new DragByMouse.MoverDelegate(((Node)obj).Move),
                        new Size(pointL - new Size(((Node)obj).pointWhereDraw)));

                }
                else
                {
                    ((Edge)obj).select = true;
                    // Only a hit bend point is dragged; clicking elsewhere on an edge just selects
                    // it.
                    if (((Edge)obj).SelectTwist(pointL))
                    {
                        new DragByMouse(Project.window, new DragByMouse.MoverDelegate(((Edge)obj).CurTwistMove),
                            new Size(pointL - new Size(((Edge)obj).GetCurTwistCenter())));
                    }
                }
            this.selectElement = obj;
            return selectElement;
        }
        /// <summary>
        /// Функция осуществляет передачу управления для обработки операции MouseDown
        /// курсора мыши, нажатого в презентабельной среде с координатими pointPh
        /// </summary>
        /// <param name="pointPh">Физическая точка курсора мыши в презентабельной области</param>
        /// <returns>Ссылка на объект, выделенный при обработке,
        /// если выделения нет, - null</returns>
        public object MouseDownForSelect(Point pointPh)
        {
            // Hit tests run from the end of graph.Nodes backwards in three passes: InfTryToMove on
            // nodes and their edges, then node bodies, then edges. The first hit decides the
            // result.
            Point pointL = TranslatePhisicToLogic(pointPh);
            // If any node or edge reports InfTryToMove for the point, selection is cleared and
            // null returned before element bodies are tested.
            for (int i0 = graph.Nodes.Length - 1; i0 >= 0; i0--)
            {
                //если внутри способного к перемещению
                if (graph.Nodes[i0].InfTryToMove(pointL))
                {
                    return Select(null, pointL);
                }
                for (int i1 = graph.Nodes[i0].edgeList.Count - 1; i1 >= 0; i1--)
                {
                    if (((Edge)graph.Nodes[i0].edgeList[i1]).InfTryToMove(pointL))
                    {
                        return Select(null, pointL);
                    }
                }
            }
            //ищем, попали ли курсором мыши в какой-либо элемент графа
            //сначала ищем в узлах
            for (int i0 = graph.Nodes.Length - 1; i0 >= 0; i0--)
            {
                //если внутри выделяемего узла
                if (graph.Nodes[i0].IsSelect(pointL))
                {
                    return Select(graph.Nodes[i0], pointL);
                }
            }
            //теперь ищем в дугах
            for (int i0 = graph.Nodes.Length - 1; i0 >= 0; i0--)
            {
                for (int i1 = graph.Nodes[i0].edgeList.Count - 1; i1 >= 0; i1--)
                {
                    if (((Edge)graph.Nodes[i0].edgeList[i1]).IsSelect(pointL))
                    {
                        return Select(graph.Nodes[i0].edgeList[i1], pointL);
                    }
                }
            }
            // A click on empty space deselects and returns null.
            return Select(null, pointL);
        }
        /// <summary>
        /// Stores g in the static WhereDraw before any drawing call, then draws the rubber edge,
        /// the graph with the current info flags, and finally tempNode after graph.Draw.
        /// </summary>
        public void Draw(Graphics g)
        {
            Project.WhereDraw = g;
            if (tempEdge != null)
                tempEdge.Draw();
            graph.Draw(enabledEdgeInf, enabledNodeInf);
            if (tempNode != null)
                tempNode.Draw();
        }
        /// <summary>
        /// Stream layout: the Project object, then the graph through graph.Save, then scale, then
        /// SizeOfDocument. Load reads the parts back in this order, so both sides have to change
        /// together.
        /// </summary>
        public void Save(Stream stream)
        {
            BinaryFormatter SF = new BinaryFormatter();
            SF.Serialize(stream, this);
            graph.Save(stream);
            SF.Serialize(stream, scale);
            SF.Serialize(stream, SizeOfDocument);
        }
        /// <summary>
        /// Reads the stream parts that follow the Project object, in Save's order, and resets the
        /// static scale and document size to the loaded values.
        /// </summary>
        private void _Load(Stream stream)
        {
            BinaryFormatter SF = new BinaryFormatter();
            SF.Binder = new ProjectFileBinder();
            this.graph = Graph.Load(stream, this);
            scale = (float)SF.Deserialize(stream);
            SizeOfDocument = (Size)SF.Deserialize(stream);
            // Points ГРП at the first GRP node of the loaded graph so it refers to a node inside
            // that graph; if the graph holds no GRP the deserialized value is kept.
            foreach (Node node in graph.Nodes)
                if (node is GRP)
                {
                    this.ГРП = (GRP)node;
                    return;
                }
        }
        /// <summary>
        /// Deserializes the Project through ProjectFileBinder, then lets _Load read the graph,
        /// scale and size from the same stream position.
        /// </summary>
        public static Project Load(Stream stream)
        {
            Project result;
            BinaryFormatter SF = new BinaryFormatter();
            SF.Binder = new ProjectFileBinder();
            result = (Project)SF.Deserialize(stream);
            result._Load(stream);
            return result;
        }

        /// <summary>
        /// Replaces the static window for every Project; handlers subscribed earlier remain on the
        /// control they were added to.
        /// </summary>
        public void NewWindow(System.Windows.Forms.ScrollableControl _window)
        {
            window = _window;
        }
        /// <summary>
        /// Removes the selected element and repaints; returns false when nothing is selected or
        /// when the selected edge touches a GRP, true otherwise.
        /// </summary>
        public bool DeleteSelectElement()
        {
            if (selectElement != null)
            {
                if (selectElement is Node)
                {
                    // Deleting the GRP only clears ГРП. For another node, the first GRP reached as
                    // an endNode of its edgeList is also removed and ГРП cleared.
                    if (selectElement is GRP)
                        this.ГРП = null;
                    else
                        foreach (Edge e in ((Node)selectElement).edgeList)
                            if (e.endNode is GRP)
                            {
                                this.ГРП = null;
                                this.graph.RemoveNode(e.endNode);
                                break;
                            }
                    graph.RemoveNode((Node)selectElement);
                }
                else
                {
                    // Edges touching a GRP cannot be deleted alone; only removing a node takes the
                    // link away.
                    if (((Edge)selectElement).startNode is GRP ||
                        ((Edge)selectElement).endNode is GRP) return false;
                    graph.RemoveEdge((Edge)selectElement);
                }
                selectElement = null;
                window.Invalidate();
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Sets the shared static document size, window and scale, creates an empty graph owned by
        /// this project and loads the default gas parameters.
        /// </summary>
        public Project(System.Windows.Forms.ScrollableControl _form, Size _size)
        {
            Project.SizeOfDocument = _size;
            Project.window = _form;
            graph = new Graph(this);
            // Each diameter list gets one entry, so code reading index 0 or Count-1 finds a value.
            диаметрыСталь.Add(10);
            диаметрыПолиэт.Add(10);
            this._минДавление = defaultминДавление;
            this._вязкостьГаза = defaultвязкостьГаза;
            this._плотностьГаза = defaultплотностьГаза;
            Project.scale = 1;
        }
        #endregion
        /// <summary>
        /// Refuses with a warning and returns false when a GRP already exists; otherwise enters a
        /// hover-and-click mode that reuses SearchNodeForEdge and returns true.
        /// </summary>
        public bool ЗадатьГРП()
        {
            if (ГРП != null)
            {
                System.Windows.Forms.MessageBox.Show("У Вас уже задан ГРП!", "Внимание!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            else
            {
                Project.Window.MouseMove += new MouseEventHandler(SearchNodeForEdge);
                Project.Window.MouseDown += new MouseEventHandler(ВыборГРП);
                Project.CancelOfOperation = new Cancel(CancelOfЗадатьГРП);
                return true;
            }
        }
        /// <summary>
        /// Cancel only tears down the mode; nothing was added to the graph before the click.
        /// </summary>
        void CancelOfЗадатьГРП()
        {
            EndOfЗадатьГРП();
        }
        /// <summary>
        /// Restores the Default cursor instead of Cross and clears the hover, which
        /// SearchNodeForEdge would otherwise leave set.
        /// </summary>
        void EndOfЗадатьГРП()
        {
            Window.MouseMove -= new MouseEventHandler(SearchNodeForEdge);
            Window.MouseDown -= new MouseEventHandler(ВыборГРП);
            Project.Window.Cursor = Cursors.Default;
            tempSelectNode = null;
            Project.Window.Invalidate();
            Project.CancelOfOperation = null;

        }
        /// <summary>
        /// On a left click over a hovered node it creates the GRP, leaves the mode, raises
        /// EndOfOperation(Project) and repaints; clicks over empty space are ignored.
        /// </summary>
        void ВыборГРП(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (tempSelectNode != null)
                {
                    if (ГРП != null)
                    {
                        ГРП = null;
                    }
                    // The GRP is placed 50 logical units left of the chosen node and linked to it
                    // by graph.AddGRP; the chosen node cannot itself be a GRP because
                    // SearchNodeForEdge skips those.
                    ГРП = graph.AddGRP(tempSelectNode.pointWhereDraw.X - 50, tempSelectNode.pointWhereDraw.Y,
                        tempSelectNode, enabledEdgeInf);
                    EndOfЗадатьГРП();
                    if (EndOfOperation != null)
                        EndOfOperation(WhatOperationEnd.Project);
                    window.Invalidate();
                }
            }
        }
        /// <summary>
        /// Every exit, success or failure, raises EndOfOperation(Project). The step order matters:
        /// checks first, ClearAllParameters before flows because flows accumulate with +=, flows
        /// before TestSQ and sizing since both read SQ, and Speed last because it reads the sized
        /// d.
        /// </summary>
        public void ГидрРасчТупиковых()
        {
            #region Проверка, является ли граф деревом

            //Нет висячих вершин
            if (graph.CheckHangingNodes())
            {
                System.Windows.Forms.MessageBox.Show("В графе есть висячие вершины!", "Ошибка!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            //Тупиковая сеть - дерево
            int countOfLins = 0;
            foreach (Node n in graph.Nodes)
                countOfLins += n.edgeList.Count;
            // A tree with N nodes has N-1 links, so the total of all edgeList counts must be
            // exactly one less than the node count; for example 5 nodes need a total of 4.
            if (countOfLins != graph.Nodes.Length - 1)
            {
                System.Windows.Forms.MessageBox.Show("Этот граф НЕ представляет тупикую разветвленную газовую сеть!!!", "Ошибка!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            #endregion

            #region проверки на наличие нужных параметров
            //Наличие ГРП
            if (this.ГРП == null)
            {
                System.Windows.Forms.MessageBox.Show("Определите узел, к которому подключается источник с помощью команды \"Расчеты->Задать ГРП\"",
                    "Не задан ГРП!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            // A negative начДавление marks the value as not set; ClearAllParameters writes -1 into
            // every non-GRP node.
            if (ГРП.начДавление < 0)
            {
                System.Windows.Forms.MessageBox.Show("Задайте начальное давление на ГРП!", "Внимание!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            // The start pressure must be strictly above минДавление, otherwise the path budget
            // dPпути would be zero or negative.
            if (ГРП.начДавление <= this._минДавление)
            {
                System.Windows.Forms.MessageBox.Show("Начальное давление ГРП меньше либо равно минимальному давлению сети!",
                    "Внимание!",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            #endregion

            // Runs before any result is cleared, so a failing check leaves the previous results in
            // place.
            if (!CheckEdgeData())
            {
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            #region Расчет узловых расходов
            // Zeroes Qрасчетное and the visited flags that УзловыеРасходы and КонечныеРасходы
            // depend on, and puts the -1 markers on dP, SQ and V that later steps test.
            ClearAllParameters();
            if (!ОпределениеРасчетныхРасходов())
            {
                ClearAllParameters();
                System.Windows.Forms.MessageBox.Show("Выполнение расчета было прервано!\nВсе результаты очищены!",
                    "Расчет...",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            #endregion

            // Catches edges that КонечныеРасходы never assigned; results are cleared before
            // returning.
            if (!TestSQ())
            {
                ClearAllParameters();
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }

            #region Определение расчетных диаметров
            // Builds СписокПутей sorted longest first, which РасчетДиаметраГазопровода walks in
            // that order.
            ВсеПути();

            if (!РасчетДиаметраГазопровода())
            {
                ClearAllParameters();
                System.Windows.Forms.MessageBox.Show("Выполнение расчета было прервано!\nВсе результаты очищены!",
                    "Расчет...",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                EndOfOperation(WhatOperationEnd.Project);
                return;
            }
            #endregion

            #region Определение расчетных скоростей
            // Fills V for every edge still marked -1, using the final d values.
            Speed();
            #endregion
            System.Windows.Forms.MessageBox.Show("Расчет был успешно выполнен!",
                    "Расчет...",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Information);
            EndOfOperation(WhatOperationEnd.Project);
        }
        /// <summary>
        /// Проверка участков на не нулевые расходы
        /// </summary>
        private bool TestSQ()
        {
            // Any SQ at or below zero fails, including the -1 left by ClearAllParameters on an
            // edge КонечныеРасходы never reached; only the first such edge is reported.
            foreach (Node n in graph.Nodes)
            {
                foreach (Edge e in n.edgeList)
                    if (e.SQ <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Через участок " + e.startNode.Name + ";" + e.endNode.Name +
                            " не проходит газ! Проверьте правильность задания расходов сети...", "Ошибка!",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
            }
            return true;
        }
        /// <summary>
        /// Проверка участков на наличие заданных длин
        /// </summary>
        private bool CheckEdgeData()
        {
            // Stops at the first edge with L equal to 0, or with dTemp equal to 0 on an edge typed
            // подлежащий_замене or существующий; РасчетДиаметраГазопровода copies dTemp into d for
            // существующий edges.
            for (int i = 0; i < graph.Nodes.Length; i++)
            {
                string str;
                foreach (Edge e in graph.Nodes[i].edgeList)
                {
                    if (e.L == 0)
                    {
                        str = "У участка " + e.startNode.Name + ";" + e.endNode.Name + " не задана длина (L)!";
                        System.Windows.Forms.MessageBox.Show(str, "Внимание!",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                    if (e.Type == TypesOfEdge.подлежащий_замене || e.Type == TypesOfEdge.существующий)
                    {
                        if (e.dTemp == 0)
                        {
                            str = "У участка " + e.startNode.Name + ";" + e.endNode.Name + " , объявленного как " +
                                (e.Type == TypesOfEdge.подлежащий_замене ? "\"подлежащий замене\"" : "существующий") +
                                " не задан диаметр трубы!";
                            System.Windows.Forms.MessageBox.Show(str, "Внимание!",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }

                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Стирание результатов предыдущего расчета
        /// </summary>
        private void ClearAllParameters()
        {
            // Sets the markers the pipeline relies on: dP -1 means not yet sized, SQ -1 means no
            // flow assigned, V -1 means speed not computed. The GRP keeps its начДавление because
            // it is user input.
            for (int i = 0; i < graph.Nodes.Length; i++)
            {
                graph.Nodes[i].Qрасчетное = 0;
                graph.Nodes[i].просмотрена = graph.Nodes[i].концевая = false;
                if (!(graph.Nodes[i] is GRP))
                    graph.Nodes[i].начДавление = -1;

                foreach (Edge e in graph.Nodes[i].edgeList)
                {
                    e.dP = e.SQ = e.V = -1;
                    e.d = 0;
                    e.просмотрена = false;
                }
            }
        }
        /// <summary>
        /// Clears only the edge visited flags; ВсеПути, РасчетДиаметраГазопровода and ВсеКольца
        /// each call it first, since each gives просмотрена its own meaning.
        /// </summary>
        private void ClearEdgeState()
        {
            for (int i = 0; i < graph.Nodes.Length; i++)
            {
                foreach (Edge e in graph.Nodes[i].edgeList)
                    e.просмотрена = false;
            }
        }

        /// <summary>
        /// Расчет расчетных скоростей для ВСЕХ участков
        /// </summary>
        private void Speed()
        {
            // Only edges whose V is still -1 get a speed.
            for (int i = 0; i < graph.Nodes.Length; i++)
            {
                foreach (Edge e in graph.Nodes[i].edgeList)
                {
                    if (e.V == -1)
                    {
                        e.V = SpeedCalculation(e.SQ, e.d);
                    }
                }
            }
        }
        /// <summary>
        /// Example: Расход 100 and Диаметр 50 give 3.5368 * 100 / 2500 ≈ 0.1415.
        /// ChangeDiameterForSpeed compares this result with 7.
        /// </summary>
        private double SpeedCalculation(double Расход, double Диаметр)
        {
            return 3.53677651315323 * Расход / (Диаметр * Диаметр);
        }
        /// <summary>
        /// Walks paths longest first. Each path sizes only edges whose dP is still -1, so shared
        /// trunk edges are fixed by the longest path through them and later paths size only their
        /// remaining branch against the pressure left at its start. Returns false as soon as a
        /// speed or drop adjustment gives up.
        /// </summary>
        private bool РасчетДиаметраГазопровода()
        {
            double dPср;//средний удельный перепад давления пути
            double dPпути;//расчетный перепад давления пути
            // The same leading constant appears in the dP formula of расчетДельтаР.
            double Cф = Math.Pow(10, 6) / (162 * Math.Pow(Math.PI, 2));
            ClearEdgeState();
            double Коэффициент, M, m, эквДиаметр;
            foreach (ArrayList puth in СписокПутей)
            {
                ArrayList curPuth = new ArrayList();
                double Lr = 0;
                // Stops before Count-1 because the last element of each path is the boxed length,
                // not an Edge.
                for (int i = 0; i < puth.Count - 1; i++)
                {
                    if (((Edge)puth[i]).dP == -1)
                    {
                        curPuth.Add(puth[i]);
                        Lr += ((Edge)puth[i]).L;
                    }
                }
                // The first unsized edge starts either at ГРП or at a node whose pressure an
                // earlier path already set; whichever end has a positive начДавление supplies the
                // start pressure.
                Node firstNode = ((Edge)curPuth[0]).startNode;
                dPпути = (firstNode.начДавление > 0 ? firstNode.начДавление : ((Edge)curPuth[0]).endNode.начДавление) - _минДавление;
                // The path budget is spread per unit length with a 1.1 factor. Example: start
                // pressure 3000, минДавление 2000 and Lr 500 give dPпути 1000 and dPср 1000/550 ≈
                // 1.82.
                dPср = dPпути / (1.1 * Lr);
                foreach (Edge e in curPuth)
                {
                    // Edges typed существующий keep their given diameter; all other types are
                    // sized from the formula.
                    if (e.Type != TypesOfEdge.существующий)
                    {
                        if (e.сталь)//стальная труба
                        {
                            Коэффициент = 0.022;
                            M = 2;
                            m = 5;
                        }
                        else //полиэтиленовая
                        {
                            Коэффициент = 0.3164 * Math.Pow(28.274333882308138 * _вязкостьГаза, 0.25);
                            M = 1.75;
                            m = 4.75;
                        }
                        // Equivalent diameter from the flow and the per-length budget, rounded to
                        // one decimal with midpoint values rounded away from zero.
                        эквДиаметр = Math.Pow(Cф * Коэффициент * _плотностьГаза * Math.Pow(e.SQ, M) / dPср, 1 / m);
                        эквДиаметр = Math.Round(эквДиаметр, 1, MidpointRounding.AwayFromZero);
                        if (e.сталь)
                        {
                            // Steel sizes are treated as ascending: the first size not below the
                            // equivalent diameter is taken, and the largest one when none fits.
                            // Example: list [10,15,20] with 12.3 gives 15; with 25 it stays 20.
                            e.d = диаметрыСталь[диаметрыСталь.Count - 1];
                            foreach (double диаметр in диаметрыСталь)
                                if (эквДиаметр <= диаметр)
                                {
                                    e.d = диаметр;
                                    break;
                                }
                        }
                        else
                        {
                            // диаметрыПолиэт идут по убыванию: берется последний не меньший эквивалентного
                            e.d = диаметрыПолиэт[0];
                            // Example: [20,15,10] with an equivalent diameter of 12.3 assigns 20,
                            // then 15, and stops at 10, leaving 15; with 25 no size qualifies and
                            // the first entry, 20, stays.
                            foreach (double диаметр in диаметрыПолиэт)
                                if (эквДиаметр <= диаметр)
                                    e.d = диаметр;
                        }
                        // Only edges whose подземный flag is false get the speed check, which also
                        // marks them as visited so the drop tuning leaves them alone.
                        if (!e.подземный)
                        {
                            if (!ChangeDiameterForSpeed(e)) return false;
                        }
                    }
                    else
                    {
                        e.d = e.dTemp;
                    }
                    // Every edge of the path gets its dP here, existing ones included, before the
                    // whole path is checked.
                    расчетДельтаР(e);
                }
                // May change d and dP of some edges before the pressures are propagated below.
                if (!проверкаПерепадаДавления(curPuth, dPпути)) return false;
                // Path edges run outward from the source, so each edge's near end already has a
                // positive pressure; the far end receives that pressure minus dP.
                for (int i = 0; i < curPuth.Count; i++)
                {
                    Edge e = (Edge)curPuth[i];
                    Node n1 = e.startNode.начДавление > 0 ? e.startNode : e.endNode;
                    Node n2 = n1 == e.endNode ? e.startNode : e.endNode;
                    n2.начДавление = n1.начДавление - e.dP;
                }
            }
            return true;
        }
        /// <summary>
        /// Raises the diameter one list step at a time until SpeedCalculation gives at most 7; one
        /// step is index +1 for steel and index -1 for polyethylene, matching the opposite list
        /// orders. Fails with a message when no larger size is left.
        /// </summary>
        private bool ChangeDiameterForSpeed(Edge eg)
        {
            string mes = "\nНевозможно выполнить ограничение по скорости для надземного участка " +
                eg.startNode.Name + ";" + eg.endNode.Name;
            while (SpeedCalculation(eg.SQ, eg.d) > 7)
            {
                if (eg.сталь)
                {
                    int j = диаметрыСталь.IndexOf(eg.d) + 1;
                    if (j == диаметрыСталь.Count)
                    {
                        System.Windows.Forms.MessageBox.Show("Нет большего диаметра стальных труб!" + mes,
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                    eg.d = диаметрыСталь[j];
                }
                else
                {
                    int j = диаметрыПолиэт.IndexOf(eg.d) - 1;
                    if (j < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Нет большего диаметра полиэтиленовых труб!" + mes,
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                    eg.d = диаметрыПолиэт[j];
                }
            }
            // Set even when no step was needed; проверкаПерепадаДавления skips marked edges when
            // it looks for one to shrink.
            eg.просмотрена = true;
            return true;
        }
        /// <summary>
        /// Lists edges as "start;end " pairs, each followed by a space, so the string keeps a
        /// trailing space.
        /// </summary>
        private string PathToString(Edge[] edges)
        {
            string str = "";
            foreach (Edge e in edges)
                str += e.startNode.Name + ";" + e.endNode.Name + " ";
            return str;
        }
        /// <summary>
        /// Tunes diameters until the path's total dP uses the budget dPдоп closely. The unused
        /// share e = (dPдоп - D)/dPдоп is compared with a tolerance степень; too much slack shrinks
        /// one pipe, overshoot enlarges one or undoes the last shrink. Returns true when the user
        /// accepts the result, false when tuning cannot succeed.
        /// </summary>
        private bool проверкаПерепадаДавления(ArrayList puth, double dPдоп)
        {
            double D = 0;
            double e = 0;
            double степень = 1;

            bool перепадБылПосчитан = false;
            double дДиаметр = 0;
            double dPдоп_p = 0;
            Edge ge = null;

            string mes1 = "Невозможно получить степень использования расчетного перепада давления менее ";
            string mes2 = "\nДля продолжения нажмите ДА, для отмены - НЕТ";
            string mes3 = "\nНевозможно получить заданное минимальное падение давления на пути ";

            foreach (Edge e1 in puth)
            {
                D += e1.dP;
            }
           
            // Each pass changes one edge's diameter, recomputes that edge's dP and updates the
            // total D by the difference.
            while (true)
            {
                e = (dPдоп - D) / dPдоп;
                // When the slack is inside the tolerance the tolerance tightens: by 0.1 while
                // above 0.1, then by 0.01 while above 0.01, then by a factor of ten. Example: e =
                // 0.35 drives степень from 1 down to about 0.3, after which e exceeds it and
                // shrinking starts.
                if (e >= 0 && e <= степень)
                {
                    if (степень > 0.1)
                        степень -= 0.1;
                    else
                        if (степень > 0.01)
                            степень -= 0.01;
                        else
                            степень /= 10;
                    continue;
                }
                // Shrink phase: candidates are unvisited edges that are neither существующий nor
                // подлежащий_замене. If none remains, the reached tolerance is reported and the
                // current sizes are kept.
                if (e > степень)
                {
                    ArrayList curPuth = new ArrayList(puth);
                    перепадБылПосчитан = true;
                    for(; ;)
                    {
                        ge = null;
                        foreach (Edge temp in curPuth)
                        {
                            if (!temp.просмотрена && temp.Type != TypesOfEdge.существующий && temp.Type != TypesOfEdge.подлежащий_замене)
                            {
                                ge = temp;
                                break;
                            }
                        }
                        if (ge == null)
                        {
                            System.Windows.Forms.MessageBox.Show(mes1 + (степень * 100).ToString() + " процентов для пути " +
                                PathToString((Edge[])puth.ToArray(typeof(Edge))) + "из-за ограничений на скорость движения газа надземных участков (не более 7 м/с) ИЛИ наличия участков с заданными диаметрами!",
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Information);
                            return true;
                        }
                        // Scans from index 1 and keeps the eligible edge with the smallest dP,
                        // since a smaller pipe there raises the total least.
                        for (int i = 1; i < curPuth.Count; i++)
                        {
                            if (ge.dP > ((Edge)curPuth[i]).dP &&  
                                !((Edge)curPuth[i]).просмотрена && ((Edge)curPuth[i]).Type != TypesOfEdge.существующий &&
                                    ((Edge)curPuth[i]).Type != TypesOfEdge.подлежащий_замене)
                                ge = (Edge)curPuth[i];
                        }
                        дДиаметр = ge.d;
                        if (ge.сталь)
                        {
                            // A smaller steel size is index -1; with none left the edge is dropped
                            // from the candidate list while more than one entry remains, and
                            // otherwise the user decides whether to keep the current result.
                            int j = диаметрыСталь.IndexOf(ge.d) - 1;
                            if (j < 0)
                            {
                                if (curPuth.Count > 1)
                                {
                                    curPuth.Remove(ge);
                                    continue;
                                }
                                if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Нет меньшего диаметра стальных труб.\n" + 
                                    mes1 + (степень * 100).ToString() + " процентов для пути " +
                                PathToString((Edge[])puth.ToArray(typeof(Edge))) + mes2,
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1))
                                    return true;
                                else return false;
                            }
                            else
                            {
                                ge.d = диаметрыСталь[j];
                                break;
                            }
                        }
                        else
                        {
                            // For polyethylene a smaller size is index +1, because that list runs
                            // from large to small.
                            int j = диаметрыПолиэт.IndexOf(ge.d) + 1;
                            if (j == диаметрыПолиэт.Count)
                            {
                                if (curPuth.Count > 1)
                                {
                                    curPuth.Remove(ge);
                                    continue;
                                }
                                if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Нет меньшего диаметра полиэтиленовых труб.\n" +
                                    mes1 + (степень * 100).ToString() + " процентов для пути " +
                                PathToString((Edge[])puth.ToArray(typeof(Edge))) + mes2,
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1))
                                    return true;
                                else return false;
                            }
                            else
                            {
                                ge.d = диаметрыПолиэт[j];
                                break;
                            }
                        }
                    }
                }
                else 
                    if (e < 0)
                    {
                        // A shrink has already happened and the total now exceeds the budget, so
                        // the last shrink is undone from the saved diameter and dP, and the tuning
                        // ends.
                        if (перепадБылПосчитан)
                        {
                            ge.d = дДиаметр;
                            ge.dP = dPдоп_p;
                            return true;
                        }
                        // Enlarge phase when the first drop already exceeds the budget: the
                        // eligible edge with the largest dP among non-existing ones gets the next
                        // larger size, since that cuts the total most.
                        ArrayList curPuth = new ArrayList(puth);
                        for (; ; )
                        {
                            ge = null;
                            foreach (Edge temp in curPuth)
                            {
                                if (temp.Type != TypesOfEdge.существующий)
                                {
                                    ge = temp;
                                    break;
                                }
                            }
                            if (ge == null)
                            {
                                System.Windows.Forms.MessageBox.Show(mes3 + 
                                PathToString((Edge[])puth.ToArray(typeof(Edge))) + "из-за наличия существующих участков",
                                "Расчет...",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }
                            // Scans from index 1 and keeps the non-existing edge with the largest
                            // dP.
                            for (int i = 1; i < curPuth.Count; i++)
                            {
                                if (ge.dP < ((Edge)curPuth[i]).dP && ((Edge)curPuth[i]).Type != TypesOfEdge.существующий)
                                    ge = (Edge)curPuth[i];
                            }
                            дДиаметр = ge.d;
                            if (ge.сталь)
                            {
                                int j = диаметрыСталь.IndexOf(ge.d) + 1;
                                if (j == диаметрыСталь.Count)
                                {
                                    if (curPuth.Count > 1)
                                    {
                                        curPuth.Remove(ge);
                                        continue;
                                    }
                                    System.Windows.Forms.MessageBox.Show("Нет большего диаметра стальных труб!" + mes3 +
                                        PathToString((Edge[])puth.ToArray(typeof(Edge))) + " !",
                                    "Расчет...",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                {
                                    ge.d = диаметрыСталь[j];
                                    break;
                                }
                            }
                            else
                            {
                                int j = диаметрыПолиэт.IndexOf(ge.d) - 1;
                                if (j < 0)
                                {
                                    if (curPuth.Count > 1)
                                    {
                                        curPuth.Remove(ge);
                                        continue;
                                    }
                                    System.Windows.Forms.MessageBox.Show("Нет большего диаметра полиэтиленовых труб!" + 
                                        mes3 + PathToString((Edge[])puth.ToArray(typeof(Edge))) +
                                        " !",
                                    "Расчет...",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                {
                                    ge.d = диаметрыПолиэт[j];
                                    break;
                                }
                            }
                        }
                    }
                // Remembers the old dP so D can be adjusted by the change alone and the shrink
                // branch can restore it.
                dPдоп_p = ge.dP;
                расчетДельтаР(ge);
                D += ge.dP - dPдоп_p;
            }
            
        }
        /// <summary>
        /// Computes the edge's dP from SQ, d, L and the gas parameters: a friction factor γ is
        /// chosen by Reynolds range and the relative value мюд = k/d, with k 0.01 for steel and
        /// 0.0007 otherwise.
        /// </summary>
        private void расчетДельтаР(Edge edge)
        {
            double γ, k;
            double мюд;
            if (edge.сталь)
            {
                k = 0.01;
                мюд = k / edge.d;
            }
            else
            {
                k = 0.0007;
                мюд = k / edge.d;
            }
            // Reynolds number from SQ, d and the working вязкостьГаза; a d of 0 would make it
            // infinite.
            double Re = edge.SQ / (28.274333882308138 * edge.d * вязкостьГаза);
            // Re exactly 2000 takes the first branch and values between 2000 and 4000 the second;
            // the middle test repeats the 2000 bound.
            if (Re <= 2000)
                γ = 64 / Re;
            else
                if (Re >= 2000 && Re <= 4000)
                    γ = 0.0025 * Math.Pow(Re, 0.333);
                else
                {
                    // Example: Re = 50000 with мюд = 0.0002 gives Re*мюд = 10, below 23 and under
                    // 100000, so γ = 0.3164/50000^0.25 ≈ 0.0212. Re of exactly 100000 uses the
                    // logarithmic formula.
                    if (Re * мюд < 23)
                    {
                        if (Re > 4000 && Re < 100000)
                            γ = 0.3164 / Math.Pow(Re, 0.25);
                        else
                            γ = 1 / Math.Pow(1.82 * Math.Log10(Re) - 1.64, 2);
                    }
                    else
                    {
                        γ = 0.11 * Math.Pow(k / edge.d + 68 / Re, 0.25);
                    }
                }
            // Uses the same constant as Cф and the same 1.1 factor as dPср. dP grows with SQ
            // squared and falls with d to the fifth power, so doubling d divides it by 32 when γ
            // stays the same.
            edge.dP = Math.Pow(10, 6) / (162 * Math.Pow(Math.PI, 2)) * γ *
                (Math.Pow(edge.SQ, 2) / Math.Pow(edge.d, 5)) * плотностьГаза * 1.1 * edge.L;
        }
        /// <summary>
        /// Поиск всех путей от ГРП до концевых узлов, упорядоченных по убыванию длины
        /// </summary>
        private void ВсеПути()
        {
            // A depth-first search from ГРП collects the paths, then a binary insertion sort
            // orders them by their trailing length, longest first.
            СписокПутей = new ArrayList();
            ClearEdgeState();
            поискПути(ГРП, null, 0);
            int mid = 0;
            ArrayList sorted = new ArrayList();
            // The sorted list is seeded with the first path, so the search must have found at
            // least one.
            sorted.Add(СписокПутей[0]);
            for (int i = 1; i < СписокПутей.Count; i++)
            {
                ArrayList path = (ArrayList)СписокПутей[i];
                double length = (double)path[path.Count - 1];
                int left = 0;
                int right = sorted.Count - 1;
                // A smaller length moves right. Example: inserting 20 into [30,10] checks 30 (go
                // right, mid 1), then 10 (go left) and inserts at 1, giving [30,20,10]. Equal
                // lengths move left, so a new path goes before paths of the same length.
                while (left <= right)
                {
                    mid = (left + right) / 2;
                    ArrayList other = (ArrayList)sorted[mid];
                    if (length < (double)other[other.Count - 1])
                        left = mid = mid + 1;
                    else
                        right = mid - 1;
                }
                sorted.Insert(mid, СписокПутей[i]);
            }
            СписокПутей = new ArrayList(sorted);
        }
        /// <summary>
        /// Follows each unvisited edge in the list to its far end from n; marking edges visited
        /// stops the search from walking back along an edge already taken.
        /// </summary>
        private void поискДуги(Node n, Edge[] edgeList, ArrayList curPath, double L)
        {
            foreach (Edge e in edgeList)
            {
                if (e.просмотрена)
                    continue;
                e.просмотрена = true;
                // Each branch gets its own copy of the path, so sibling branches never add to the
                // same list.
                ArrayList path = curPath != null ? new ArrayList(curPath) : new ArrayList();
                path.Add(e);
                поискПути(n == e.endNode ? e.startNode : e.endNode, path, L + e.L);
            }
        }
        /// <summary>
        /// Explores edges in both directions, the node's edgeList first and then the graph's
        /// incoming edges, so edge direction does not limit the walk.
        /// </summary>
        private void поискПути(Node startNode, ArrayList curPath, double L)
        {
            Edge[] incoming = graph.FindIncomingEdges(startNode);
            поискДуги(startNode, (Edge[])startNode.edgeList.ToArray(typeof(Edge)), curPath, L);
            поискДуги(startNode, incoming, curPath, L);
            if (startNode != ГРП)
            {
                // A node other than ГРП with at most one link in total is an end: the accumulated
                // length is appended to the path and the path is recorded. With one edgeList edge
                // and one incoming edge the test fails.
                if ((startNode.edgeList.Count == 0 || incoming.Length == 0) &&
                    incoming.Length < 2 && startNode.edgeList.Count < 2)
                {
                    curPath.Add(L);
                    СписокПутей.Add(curPath);
                }
            }
        }
        /// <summary>
        /// Accumulates nodal loads first, then pushes them toward ГРП; the visited flags cleared by
        /// ClearAllParameters must still be unset when this starts.
        /// </summary>
        private bool ОпределениеРасчетныхРасходов()
        {
            УзловыеРасходы(ГРП);
            return КонечныеРасходы();
        }
        /// <summary>
        /// Adds each non-GRP node's own Q and splits each edge's Q equally between its ends,
        /// walking edgeList edges to their endNode and incoming edges to their startNode. Example:
        /// an edge with Q 10 adds 5 to each end.
        /// </summary>
        private void УзловыеРасходы(Node НачальныйУзел)
        {
            if (НачальныйУзел != ГРП)
                НачальныйУзел.Qрасчетное += НачальныйУзел.Q;
            foreach (Edge edge in НачальныйУзел.edgeList)
            {
                if (edge.просмотрена)
                    continue;
                НачальныйУзел.Qрасчетное += edge.Q * 0.5;
                edge.endNode.Qрасчетное += edge.Q * 0.5;
                edge.просмотрена = true;
                УзловыеРасходы(edge.endNode);
            }
            foreach (Edge edge in graph.FindIncomingEdges(НачальныйУзел))
            {
                if (edge.просмотрена)
                    continue;
                НачальныйУзел.Qрасчетное += edge.Q * 0.5;
                edge.startNode.Qрасчетное += edge.Q * 0.5;
                edge.просмотрена = true;
                УзловыеРасходы(edge.startNode);
            }
        }
        /// <summary>
        /// Peels end nodes repeatedly: an unvisited non-GRP node with at most one link, or one
        /// flagged концевая, is marked visited and passes its whole Qрасчетное to one unvisited
        /// neighbour, and that edge's SQ becomes the passed amount. The passes stop once nothing
        /// changes, leaving the network total on ГРП.
        /// </summary>
        private bool КонечныеРасходы()
        {
            bool wasChanged = false;
            while (true)
            {
                for (int i = 0; i < graph.Nodes.Length; i++)
                {
                    Node node = graph.Nodes[i];
                    if (node.просмотрена || node == ГРП)
                        continue;
                    Edge[] incoming = graph.FindIncomingEdges(node);
                    // Same end-node test as поискПути; концевая also admits a node whose other
                    // neighbours were all peeled earlier.
                    if (((node.edgeList.Count == 0 || incoming.Length == 0) &&
                        incoming.Length < 2 && node.edgeList.Count < 2) || node.концевая)
                    {
                        node.просмотрена = true;
                        bool found = false;
                        // An incoming edge from an unvisited node takes precedence; an edgeList
                        // edge is used only if none is found, and in each case only the first
                        // match receives the flow.
                        foreach (Edge edge in incoming)
                        {
                            if (!edge.startNode.просмотрена)
                            {
                                found = true;
                                edge.startNode.Qрасчетное += node.Qрасчетное;
                                if (АконцеваяЛи(edge.startNode))
                                    edge.startNode.концевая = true;
                                edge.SQ = node.Qрасчетное;
                                break;
                            }
                        }
                        if (!found)
                        {
                            foreach (Edge edge in node.edgeList)
                            {
                                if (!edge.endNode.просмотрена)
                                {
                                    edge.endNode.Qрасчетное += node.Qрасчетное;
                                    if (АконцеваяЛи(edge.endNode))
                                        edge.endNode.концевая = true;
                                    edge.SQ = node.Qрасчетное;
                                    break;
                                }
                            }
                        }
                        wasChanged = true;
                    }
                }
                // A pass that peels nothing ends the loop; ГРП is never marked visited, so it
                // remains as the collector.
                if (!wasChanged)
                    break;
                wasChanged = false;
            }
            // A positive Q on ГРП acts as a cap on the total flow; zero or a negative value
            // disables the check.
            if (ГРП.Q > 0)
            {
                if (ГРП.Qрасчетное > ГРП.Q)
                {
                    System.Windows.Forms.MessageBox.Show("Общий расход " + ГРП.Qрасчетное.ToString() + " БОЛЬШЕ ограничения на ГРП!\n",
                        "Расчет...",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Counts unvisited neighbours through edgeList ends and then incoming starts, returning
        /// false as soon as more than one is found. Example: B linked to visited A and unvisited C
        /// counts 1, so B is flagged концевая.
        /// </summary>
        private bool АконцеваяЛи(Node node)
        {
            int count = 0;
            foreach (Edge edge in node.edgeList)
            {
                if (!edge.endNode.просмотрена)
                    count++;
            }
            if (count > 1)
                return false;
            foreach (Edge edge in graph.FindIncomingEdges(node))
            {
                if (!edge.startNode.просмотрена)
                    count++;
            }
            if (count > 1)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Builds a spanning tree from ГРП and shows its edges in a message box, then raises
        /// EndOfOperation(Project).
        /// </summary>
        public void РасчетКольцевых()
        {
            ВсеКольца();
            System.Windows.Forms.MessageBox.Show(PathToString((Edge[])остовноеДеревоСети.ToArray(typeof(Edge))),
                "Тест...",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
            EndOfOperation(WhatOperationEnd.Project);
        }
        /// <summary>
        /// Starts from cleared edge flags and an empty tree, then grows the tree from ГРП.
        /// </summary>
        private void ВсеКольца()
        {
            СписокКолец = new ArrayList();
            остовноеДеревоСети = new ArrayList();
            ClearEdgeState();
            поискОстовногоДерева(ГРП);
        }
        /// <summary>
        /// An edge joins the tree only if its far node is not yet an endpoint of any tree edge,
        /// then the search recurses from that node. Example: triangle ГРП-A-B takes ГРП-A and A-B,
        /// and skips B-ГРП and ГРП-B because both ends are already in the tree.
        /// </summary>
        private void поискДуги(Node n, Edge[] edgeList)
        {
            foreach (Edge edge in edgeList)
            {
                if (edge.просмотрена)
                    continue;
                Node next = edge.startNode == n ? edge.endNode : edge.startNode;
                bool inTree = false;
                // Linear scan of the tree edges for every candidate edge.
                foreach (Edge treeEdge in остовноеДеревоСети)
                    if (next == treeEdge.startNode || next == treeEdge.endNode)
                    {
                        inTree = true;
                        break;
                    }
                if (inTree)
                    continue;
                edge.просмотрена = true;
                остовноеДеревоСети.Add(edge);
                поискОстовногоДерева(next);
            }
        }
        /// <summary>
        /// Tries the node's edgeList edges before its incoming edges, so the tree shape depends on
        /// that order.
        /// </summary>
        private void поискОстовногоДерева(Node startNode)
        {
            Edge[] incoming = graph.FindIncomingEdges(startNode);
            поискДуги(startNode, (Edge[])startNode.edgeList.ToArray(typeof(Edge)));
            поискДуги(startNode, incoming);
        }
    }
}
