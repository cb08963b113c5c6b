/*
 * Stores one navigation graph as a list of positioned nodes and a list of edges that name their
 * two nodes by list index. AddNode appends a node, AddEdge refuses a pair already joined in either
 * direction, and RemoveNode drops the node's edges and renumbers the rest so the remaining indexes
 * still point at the same nodes. Both Load methods rebuild the graph through AddNode and AddEdge,
 * so loaded data goes through the same rules as editing.
 */
using System;
using System.Collections.Generic;
using Utility;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZombieMapEditor
{
    public class CNavGraph : ISerializable
    {
        /// <summary>
        /// A graph node as shown in a property grid: Position is hidden, and X and Y expose its two
        /// coordinates for editing.
        /// </summary>
        public class CNode
        {
            Vec2 m_Position;
            [Browsable(false)]
            public Vec2 Position
            {
                get { return m_Position; }
                set { m_Position = value; }
            }
            public float X
            {
                get { return m_Position.X; }
                set { m_Position.X = value; }
            }
            public float Y
            {
                get { return m_Position.Y; }
                set { m_Position.Y = value; }
            }
        }

        /// <summary>
        /// An edge holds node indexes, not node references, so any change in node order has to be
        /// applied here too.
        /// </summary>
        public class Edge
        {
            public int iFrom;
            public int iTo;
        }

        private List<CNode> m_Nodes;
        private List<Edge> m_Edges;

        private int m_iID;
        private string m_szName;

        public List<CNode> Nodes
        {
            get { return m_Nodes; }
        }

        public List<Edge> Edges
        {
            get { return m_Edges; }
        }

        public int ID
        {
            get { return m_iID; }
            set { m_iID = value; }
        }

        public string Name
        {
            get { return m_szName; }
            set { m_szName = value; }
        }

        public CNavGraph()
        {
            m_Nodes = new List<CNode>();
            m_Edges = new List<Edge>();
            m_iID = -1;
            m_szName = "Untitled";
        }

        /// <summary>
        /// Returns the new node's index, which is its place in the list: the first node added to an
        /// empty graph gets 0.
        /// </summary>
        public int AddNode( Vec2 position )
        {
            CNode node = new CNode();
            node.Position = position;
            m_Nodes.Add(node);
            return (m_Nodes.Count - 1);
        }

        /// <summary>
        /// Returns false when an existing edge already joins the two nodes in either direction:
        /// with edge (2,5) stored, AddEdge(5,2) is refused. The indexes are not checked against the
        /// node list.
        /// </summary>
        public bool AddEdge( int iFrom, int iTo )
        {
            foreach (Edge e in m_Edges)
            {
                if (e.iFrom == iFrom || e.iTo == iFrom)
                {
                    if (e.iFrom == iTo || e.iTo == iTo)
                        return false;
                }
            }
            Edge newedge = new Edge();
            newedge.iFrom = iFrom;
            newedge.iTo = iTo;
            m_Edges.Add(newedge);
            return true;
        }

        /// <summary>
        /// Holds the node index for FindEdgeToRemove, since RemoveAll passes only the edge to its
        /// predicate.
        /// </summary>
        int m_iRemoveNode;
        public void RemoveNode(int iNode)
        {
            m_iRemoveNode = iNode;
            // Edges are dropped before the indexes are renumbered; in the other order, edges of
            // the next node would take the removed index and be deleted too.
            m_Edges.RemoveAll(FindEdgeToRemove);
            m_Nodes.RemoveAt(iNode);

            // Every index above the removed node moves down by one: removing node 2 turns edge
            // (3,5) into (2,4).
            int edgeCount = m_Edges.Count;
            for (int i = 0; i < edgeCount; ++i)
            {
                if (m_Edges[i].iFrom > iNode)
                    m_Edges[i].iFrom--;
                if (m_Edges[i].iTo > iNode)
                    m_Edges[i].iTo--;
            }
        }
        bool FindEdgeToRemove(Edge edge)
        {
            // All edges to be removed have either
            //  edge.iFrom == node || edge.iTo == node
            if (edge.iFrom == m_iRemoveNode || edge.iTo == m_iRemoveNode)
                return true;
            return false;
        }

        /// <summary>
        /// Removes by position in the edge list; the index must be in range, or RemoveAt throws.
        /// </summary>
        public void RemoveEdge( int iEdge )
        {
            m_Edges.RemoveAt(iEdge);
        }

        /// <summary>
        /// Reads name before ID, matching this class's Save. Nodes and edges are appended through
        /// AddNode and AddEdge, so edge indexes in the stream are node positions in read order, and
        /// a repeated pair is dropped without affecting the result.
        /// </summary>
        public bool Load(IStream stream)
        {
            bool bRes = true;

            bRes &= stream.ReadString(ref m_szName);
            bRes &= stream.ReadInt(ref m_iID);

            int nodeCount = 0;
            bRes &= stream.ReadInt(ref nodeCount);
            Vec2 position = new Vec2();
            for (int i = 0; i < nodeCount; ++i)
            {
                bRes &= position.Load(stream);
                this.AddNode(position);
            }

            int edgeCount = 0;
            bRes &= stream.ReadInt(ref edgeCount);
            Edge edge = new Edge();
            for (int i = 0; i < edgeCount; ++i)
            {
                bRes &= stream.ReadInt(ref edge.iFrom);
                bRes &= stream.ReadInt(ref edge.iTo);
                this.AddEdge(edge.iFrom, edge.iTo);
            }
            return bRes;
        }

        public bool Save(IStream stream)
        {
            bool bRes = true;

            // Comment calls go between the values. The write order must stay name, ID, node count,
            // positions, edge count, then each edge's from and to, as Load reads them.
            bRes &= stream.AddComment("NavGraph Name");
            bRes &= stream.WriteString(m_szName);
            bRes &= stream.AddComment("NavGraph ID");
            bRes &= stream.WriteInt(m_iID);

            bRes &= stream.AddComment("NavGraph Nodes");
            bRes &= stream.WriteInt(m_Nodes.Count);
            int nodeCount = m_Nodes.Count;
            for (int iNode = 0; iNode < nodeCount; ++iNode)
            {
                bRes &= stream.AddComment("Node X,Y");
                bRes &= m_Nodes[iNode].Position.Save(stream);
            }

            bRes &= stream.AddComment("Edges");
            bRes &= stream.WriteInt(m_Edges.Count);
            foreach (Edge edge in m_Edges)
            {
                bRes &= stream.AddComment("Edge");
                bRes &= stream.WriteInt(edge.iFrom);
                bRes &= stream.WriteInt(edge.iTo);
            }
            return bRes;
        }
        /// <summary>
        /// Stores what the stream Save does: name and ID as attributes, then a "nodes" element
        /// with one "node" per position and an "edges" element with one "edge" per node pair.
        /// </summary>
        public bool Save( System.Xml.XmlElement node )
        {
            node.SetAttribute("name", m_szName);
            node.SetAttribute("id", m_iID.ToString());

            System.Xml.XmlElement nodesNode = node.OwnerDocument.CreateElement("nodes");
            node.AppendChild(nodesNode);
            foreach (CNode graphNode in m_Nodes)
            {
                System.Xml.XmlElement positionNode = node.OwnerDocument.CreateElement("node");
                nodesNode.AppendChild(positionNode);
                graphNode.Position.Save(positionNode);
            }

            System.Xml.XmlElement edgesNode = node.OwnerDocument.CreateElement("edges");
            node.AppendChild(edgesNode);
            foreach (Edge edge in m_Edges)
            {
                System.Xml.XmlElement edgeNode = node.OwnerDocument.CreateElement("edge");
                edgesNode.AppendChild(edgeNode);
                edgeNode.SetAttribute("from", edge.iFrom.ToString());
                edgeNode.SetAttribute("to", edge.iTo.ToString());
            }
            return true;
        }

        /// <summary>
        /// Reads the "nodes" and "edges" children by position, as Save appends them, through
        /// AddNode and AddEdge like the stream Load.
        /// </summary>
        public bool Load( System.Xml.XmlElement node )
        {
            m_szName = node.GetAttribute("name");
            m_iID = int.Parse(node.GetAttribute("id"));

            Vec2 position = new Vec2();
            foreach (System.Xml.XmlElement positionNode in node.ChildNodes[0].ChildNodes)
            {
                position.Load(positionNode);
                this.AddNode(position);
            }
            foreach (System.Xml.XmlElement edgeNode in node.ChildNodes[1].ChildNodes)
            {
                // An edge missing either attribute makes int.Parse throw; a repeated pair is
                // refused by AddEdge, as in the stream Load.
                this.AddEdge(int.Parse(edgeNode.GetAttribute("from")), int.Parse(edgeNode.GetAttribute("to")));
            }
            return true;
        }

        /// <summary>
        /// The name is what WinForms list controls display for the graph.
        /// </summary>
        public override string ToString()
        {
            return m_szName;
        }
    }
}
