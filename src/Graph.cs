/*
 * Holds graph nodes in a list sorted by number. Each edge is stored only in its lower-numbered
 * node's edgeList, which is sorted by endNode number, so lookups use binary search and only scan
 * nodes below the one asked about. The Nodes array mirrors the list and is rebuilt after every
 * node change. A static sorted list records the node numbers in use: GetNameOfNode takes the
 * smallest free number and RemoveNameOfUsedNode releases one. Save writes the graph and then that
 * list; Load reads them in the same order through ProjectFileBinder.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
using System.Drawing;

namespace GraphEditor
{
	[Serializable]
	internal class Graph
	{
		//родительский проект
		[NonSerializedAttribute]
		private Project project;
		public Project Project { get { return project; } }

		//список вершин (упорядочен по номеру)
		private ArrayList nodes = new ArrayList();
		//массив вершин (для оптимизации определения попадания в вершину)
		[NonSerializedAttribute]
		public Node[] Nodes = new Node[0];

		/// <summary>
		/// Set by every method that changes the graph; a loaded graph starts at false.
		/// </summary>
		[NonSerializedAttribute]
		public bool wereChanges = false;


		public Graph(Project _prj)
		{
			project = _prj;
			// The number list is static, so creating a graph clears the numbers for all graphs.
			nameOfNodesList = new ArrayList();
		}

		public void Save(Stream stream)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Serialize(stream, this);
			binForm.Serialize(stream, nameOfNodesList);
		}

		public static Graph Load(Stream stream, Project prj)
		{
			BinaryFormatter binForm = new BinaryFormatter();
			binForm.Binder = new ProjectFileBinder();
			Graph retGraph = (Graph)binForm.Deserialize(stream);
			// The static number list is replaced by the loaded one.
			nameOfNodesList = (ArrayList)binForm.Deserialize(stream);

			retGraph.project = prj;
			// Nodes is not serialized, so it is rebuilt from the loaded list.
			retGraph.Nodes = (Node[])retGraph.nodes.ToArray(typeof(Node));
			return retGraph;
		}

		/// <summary>
		/// Найдет нужную вершину в массиве вершин
		/// </summary>
		/// <param name="num">уникальный номер вершины</param>
		/// <returns>возвращает индекс нужной вершины</returns>
		public int FindNodeInArrayList(int num)
		{
			// Binary search by number; -1 when no node has it.
			int left = 0;
			int right = nodes.Count - 1;
			int mid;

			while (left <= right)
			{
				mid = (left + right) / 2;
				if (((Node)nodes[mid]).number == num)
					return mid;
				if (((Node)nodes[mid]).number < num)
					left = mid + 1;
				else
					right = mid - 1;
			}

			return -1;
		}
		/// <summary>
		/// Вернет ребро, инцидентное для First и Second
		/// </summary>
		public Edge GetEdge(Node First, Node Second)
		{
			// Searches only First's list, so First must be the lower-numbered node; otherwise the
			// result is null.
			int mid = 0, left = 0;
			int right = First.edgeList.Count - 1;
			while (left <= right)
			{
				mid = (left + right) / 2;
				if (((Edge)First.edgeList[mid]).endNode == Second)
				{
					return (Edge)First.edgeList[mid];
				}
				else
					if (((Edge)First.edgeList[mid]).endNode.number < Second.number)
						left = mid = mid + 1;
					else
						right = mid - 1;
			}

			return null;
		}

		/// <summary>
		/// Добавить ребро в граф (в одно из двух начальных вершин)
		/// </summary>
		public void AddEdge(Edge eg, Node firstNode, Node secondNode)
		{
			wereChanges = true;
			// Example: nodes 7 and 3 give startNode 3 and endNode 7.
			if (firstNode.number > secondNode.number)
			{
				Node a = firstNode;
				firstNode = secondNode;
				secondNode = a;
			}

			int mid = 0;
			eg.startNode = firstNode;
			eg.endNode = secondNode;
			// Commits the edge, which sets наоборот and may create its callout.
			eg.temp = false;

			//Ищем, нет ли такого ребра. Если есть, то заменим новым
			int left = 0;
			int right = firstNode.edgeList.Count - 1;
			while (left <= right)
			{
				mid = (left + right) / 2;
				if (((Edge)firstNode.edgeList[mid]).endNode.number == secondNode.number)
				{
					firstNode.edgeList[mid] = eg;
					return;
				}
				else
					if (((Edge)firstNode.edgeList[mid]).endNode.number < secondNode.number)
						left = mid = mid + 1;
					else
						right = mid - 1;
			}

			// On exit mid equals left. Example: end numbers [2,5,9] and new end 6 insert at index
			// 2, giving [2,5,6,9].
			firstNode.edgeList.Insert(mid, eg);
		}
		/// <summary>
		/// Добавить вершину в граф
		/// </summary>
		public void AddNode(Node insNode)
		{
			wereChanges = true;
			insNode.temp = false;
			int mid = 0;

			if (nodes.Count == 0)
			{
				nodes.Add(insNode);
			}
			else
			{
				int left = 0;
				int right = nodes.Count - 1;
				while (left <= right)
				{
					mid = (left + right) / 2;
					// An equal number moves right, so a duplicate goes before the existing entry.
					if (((Node)nodes[mid]).number < insNode.number)
						left = mid = mid + 1;
					else
						right = mid - 1;
				}

				nodes.Insert(mid, insNode);
			}
			Nodes = (Node[])nodes.ToArray(typeof(Node));
		}

		/// <summary>
		/// Удаляет вершину и все инцидентные ей ребра
		/// </summary>
		public void RemoveNode(Node n)
		{
			wereChanges = true;
			int num = n.number;
			// A temporary node was never inserted, so only its number is released.
			if (n.temp)
				RemoveNameOfUsedNode(num);
			else
			{
				int ind = FindNodeInArrayList(num);
				// Only lower-numbered nodes can hold edges to n; n's own edges go away with it.
				for (int i = 0; i < ind; i++)
				{
					int left = 0, mid = 0;
					int right = ((Node)nodes[i]).edgeList.Count - 1;
					while (left <= right)
					{
						mid = (left + right) / 2;
						if (((Edge)((Node)nodes[i]).edgeList[mid]).endNode.number == num)
						{
							((Node)nodes[i]).edgeList.RemoveAt(mid);
							break;
						}
						else
							if (((Edge)((Node)nodes[i]).edgeList[mid]).endNode.number < num)
								left = mid + 1;
							else
								right = mid - 1;
					}
				}

				nodes.RemoveAt(ind);
				RemoveNameOfUsedNode(num);
				Nodes = (Node[])nodes.ToArray(typeof(Node));
			}

		}

		/// <summary>
		/// Удаление ребра из графа
		/// </summary>
		public void RemoveEdge(Edge eg)
		{
			wereChanges = true;
			// Removes by reference from the list that holds the edge.
			eg.startNode.edgeList.Remove(eg);
		}

		/// <summary>
		/// Найдет все ребра, которые входят в узел N
		/// </summary>
		public Edge[] FindIncomingEdges(Node N)
		{
			ArrayList edges = new ArrayList();
			int num = N.number;
			// Scanning stops at the first node not below N, since only lower nodes hold edges into
			// N.
			for (int k = 0; k < nodes.Count; k++)
				if (((Node)nodes[k]).number >= num)
					break;
				else
				{
					int left = 0, mid = 0;
					int right = ((Node)nodes[k]).edgeList.Count - 1;
					while (left <= right)
					{
						mid = (left + right) / 2;
						if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number == num)
						{
							edges.Add(((Node)nodes[k]).edgeList[mid]);
							break;
						}
						else
							if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number < num)
								left = mid + 1;
							else
								right = mid - 1;
					}
				}
			return (Edge[])edges.ToArray(typeof(Edge));
		}
		/// <summary>
		/// Вернет родителей вершины N
		/// </summary>
		public Node[] FindParentNodes(Node N)
		{
			ArrayList _nodes = new ArrayList();
			int num = N.number;
			// Same search as FindIncomingEdges, but it collects the nodes that hold the edges.
			for (int k = 0; k < nodes.Count; k++)
				if (((Node)nodes[k]).number >= num)
					break;
				else
				{
					int left = 0, mid = 0;
					int right = ((Node)nodes[k]).edgeList.Count - 1;
					while (left <= right)
					{
						mid = (left + right) / 2;
						if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number == num)
						{
							_nodes.Add((Node)nodes[k]);
							break;
						}
						else
							if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number < num)
								left = mid + 1;
							else
								right = mid - 1;
					}
				}
			return (Node[])_nodes.ToArray(typeof(Node));
		}

		/// <summary>
		/// Проверка, есть ли висящие вершины (или вершины, из которых нельзя дойти до конечной вершины)
		/// </summary>
		/// <returns>Если есть, то верните true</returns>
		public bool CheckHangingNodes()
		{
			// Only nodes with no edges to higher numbers are checked, and any such node that no
			// lower node reaches gives true. Example: nodes 0, 1 and 2 with only the edge 0–1 give
			// true for node 2.
			bool OK = false;
			for (int i = 0; i < nodes.Count; i++)
				if (((Node)nodes[i]).edgeList.Count == 0)
				{
					int num = ((Node)nodes[i]).number;
					for (int k = 0; k < i; k++)
					{
						int left = 0, mid = 0;
						int right = ((Node)nodes[k]).edgeList.Count - 1;
						while (left <= right)
						{
							mid = (left + right) / 2;
							if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number == num)
							{
								OK = true;
								break;
							}
							else
								if (((Edge)((Node)nodes[k]).edgeList[mid]).endNode.number < num)
									left = mid + 1;
								else
									right = mid - 1;
						}
						if (OK)
							break;
					}
					if (!OK)
						return true;
					else
						OK = false;
				}
			return false;
		}

		/// <summary>
		/// Список свободных порядковых номеров вершин
		/// </summary>
		static private ArrayList nameOfNodesList = new ArrayList();

		/// <summary>
		/// Делаем номер свободным
		/// </summary>
		static private void RemoveNameOfUsedNode(int num)
		{
			// Binary search; a number that is not in the list is ignored.
			int left = 0;
			int right = nameOfNodesList.Count - 1;
			int mid;
			while (left <= right)
			{
				mid = (left + right) / 2;
				if ((int)nameOfNodesList[mid] == num)
				{
					nameOfNodesList.RemoveAt(mid);
					break;
				}
				if ((int)nameOfNodesList[mid] < num)
					left = mid + 1;
				else
					right = mid - 1;
			}
		}

		/// <summary>
		/// Получить уникальный порядковый номер вершины
		/// </summary>
		private int GetNameOfNode()
		{
			// Returns the smallest free number. Example: [0,1,4] inserts and returns 2, and
			// [0,1,2] appends 3.
			if (nameOfNodesList.Count != 0)
				if ((int)nameOfNodesList[0] > 0)
				{
					nameOfNodesList.Insert(0, 0);
					return 0;
				}

			if (nameOfNodesList.Count < 2)
			{
				nameOfNodesList.Add(nameOfNodesList.Count);
				return nameOfNodesList.Count - 1;
			}
			else
			{
				for (int i = 1; i < nameOfNodesList.Count; i++)
					if ((int)nameOfNodesList[i] - (int)nameOfNodesList[i - 1] > 1)
					{
						nameOfNodesList.Insert(i, (int)nameOfNodesList[i - 1] + 1);
						return (int)nameOfNodesList[i];
					}

				nameOfNodesList.Add((int)nameOfNodesList[nameOfNodesList.Count - 1] + 1);
				return (int)nameOfNodesList[nameOfNodesList.Count - 1];
			}
		}

		/// <summary>
		/// Создать и вернуть новую вершину
		/// </summary>
		public Node NewNode(int _x, int _y, bool _displayInf)
		{
			// The number is taken right away; RemoveNode on a node that was never added releases
			// it.
			return new Node(_x, _y, GetNameOfNode(), _displayInf, this);
		}
		public GRP AddGRP(int _x, int _y, Node dock, bool _displayInf)
		{
			GRP n = new GRP(_x, _y, GetNameOfNode(), this);
			AddNode(n);
			// The edge starts at dock; AddEdge still orders the pair by number.
			AddEdge(new Edge(dock.pointWhereDraw, n.pointWhereDraw, _displayInf, this), dock, n);
			return n;
		}

		/// <summary>
		/// Отрисует граф в графических элементах
		/// </summary>
		public void Draw(bool viewEdgeInf, bool viewNodeInf)
		{
			// Edges first, then nodes over them, then the optional callouts on top.
			foreach (Node n in nodes)
			{
				foreach (Edge e in n.edgeList)
				{
					e.Draw();
				}
			}

			foreach (Node n in nodes)
			{
				n.Draw();
			}

			if (viewEdgeInf)
			foreach (Node n in nodes)
			{
				foreach (Edge e in n.edgeList)
				{
					e.DrawInf();
				}
			}

			if (viewNodeInf)
			foreach (Node n in nodes)
			{
				n.DrawInf();
			}
			
		}
	}

	/// <summary>
	/// Файл проекта читается только в типы самой программы и данные, из которых они состоят
	/// </summary>
	internal class ProjectFileBinder : SerializationBinder
	{
		private static readonly Type[] типыДанных = { typeof(ArrayList), typeof(List<double>), typeof(List<string>),
			typeof(Point), typeof(Rectangle), typeof(Size), typeof(float) };

		public override Type BindToType(string assemblyName, string typeName)
		{
			// The program's own assembly is searched by full type name, then the listed types;
			// assemblyName is ignored. Any other name throws, which aborts Load.
			Type type = typeof(Graph).Assembly.GetType(typeName) ?? Array.Find(типыДанных, t => t.FullName == typeName);
			if (type == null)
				throw new SerializationException("Недопустимый тип в файле проекта: " + typeName);
			return type;
		}
	}
}
