/*
 * Edits the nav graph shown on the main form: mouse and key handlers add, select, connect, drag,
 * nudge and delete nodes and edges, and OnPaint draws them. What a mouse release does depends on
 * Mode, which is set from outside and reset to NOTHING by any key release. The handlers and
 * OnPaint share the selected node and edge indexes, where BAD_NODE_ID means none; these must be
 * cleared whenever the graph's node or edge lists shift. Most handlers return false when no graph
 * is set or nothing was hit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Utility;

namespace ZombieMapEditor
{
    public class NavGraphEditor
    {
        public CNavGraph Graph
        {
            get { return m_Graph; }
            set { m_Graph = value; }
        }

        /// <summary>
        /// Starts with no mode and no selection; m_Graph stays null until Graph is set.
        /// </summary>
        public NavGraphEditor(ZombieMapEditor form)
        {
            m_Form = form;
            m_Mode = NAVGRAPH_MODE.NOTHING;
            m_iSelectedNode = BAD_NODE_ID;
            m_iConnectToNode = BAD_NODE_ID;
            m_iSelectedEdge = BAD_NODE_ID;
            m_EdgePen = new System.Drawing.Pen(System.Drawing.Color.Blue);
            m_SelectedEdgePen = new System.Drawing.Pen(System.Drawing.Color.Red);
            try
            {
                // The icon files are read by relative path from the working directory, and pixels
                // of this one color become transparent.
                System.Drawing.Color transparent = System.Drawing.Color.FromArgb(255, 255, 0, 255);
                m_NodeIcon = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile("NavGraphNode.png");
                m_NodeIcon.MakeTransparent(transparent);

                m_NodeIcon_Selected = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile("NavGraphNode_Selected.png");
                m_NodeIcon_Selected.MakeTransparent(transparent);

                m_EdgeIcon = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile("NavGraphEdge.png");
                m_EdgeIcon.MakeTransparent(transparent);

                m_EdgeIcon_Selected = (System.Drawing.Bitmap)System.Drawing.Bitmap.FromFile("NavGraphEdge_Selected.png");
                m_EdgeIcon_Selected.MakeTransparent(transparent);
            }
            catch (System.Exception ex)
            {
                // If any icon fails to load, the error is shown and the editor is still built,
                // with blank icons in place of the ones that did not load.
                MessageBox.Show(ex.Message);
                m_NodeIcon = m_NodeIcon ?? new System.Drawing.Bitmap(16, 16);
                m_NodeIcon_Selected = m_NodeIcon_Selected ?? new System.Drawing.Bitmap(16, 16);
                m_EdgeIcon = m_EdgeIcon ?? new System.Drawing.Bitmap(16, 16);
                m_EdgeIcon_Selected = m_EdgeIcon_Selected ?? new System.Drawing.Bitmap(16, 16);
            }

            // The pick radius is half the node icon's diagonal, a circle that reaches the icon's
            // corners: a 16 by 16 icon gives sqrt(512)/2, about 11.3 pixels. It is used for both
            // node and edge picking.
            m_Radius = (float)Math.Sqrt((m_NodeIcon.Width * m_NodeIcon.Width) + (m_NodeIcon.Height * m_NodeIcon.Height));
            m_Radius *= 0.5f;
        }

        /// <summary>
        /// Drops the graph and empties the graph combo box, so the handlers return early until a
        /// graph is set again.
        /// </summary>
        public void Clear()
        {
            m_Graph = null;
            m_Form.GraphComboBox.Items.Clear();
            m_iSelectedNode = BAD_NODE_ID;
        }

        /// <summary>
        /// Keeps the current graph but clears both selections and refills the combo box from the
        /// map's graph list.
        /// </summary>
        public void Reset()
        {
            m_iSelectedNode = m_iSelectedEdge = BAD_NODE_ID;
            Helper.ResetItemList(m_Form.GraphComboBox.Items, m_Form.Map.Graphs);
        }

        /// <summary>
        /// Acts on release according to Mode; in SELECTION mode both picks run here even though
        /// OnMouseDown may already have picked the node.
        /// </summary>
        public bool OnMouseUp(MouseEventArgs e, System.Drawing.Point mouse)
        {
            if (m_Graph == null)
                return false;

            switch (m_Mode)
            {
                // The mouse position is used unchanged as the new node's position.
                case NAVGRAPH_MODE.ADD:
                    {
                        Vec2 v = new Vec2();
                        v.X = mouse.X;
                        v.Y = mouse.Y;
                        m_Graph.AddNode(v);
                        m_Form.Doc.UpToDate = false;
                        return true;
                    }
                case NAVGRAPH_MODE.SELECTION:
                    {
                        // Node and edge are picked independently, so one click can select both;
                        // only a node is sent to the property grid.
                        int nodeHit = MousePickNodes(mouse);
                        int edgeHit = MousePickEdges(mouse);

                        m_iSelectedNode = nodeHit;
                        m_iSelectedEdge = edgeHit;
                        if (m_iSelectedNode != BAD_NODE_ID)
                            m_Form.ObjectGrid.SelectedObject = m_Graph.Nodes[m_iSelectedNode];
                        if (m_iSelectedNode == BAD_NODE_ID && m_iSelectedEdge == BAD_NODE_ID)
                            return false;
                        return true;

                    }
                // The first click picks the source node; each later click on another node joins it
                // to the source, which stays selected so several edges can fan out from it. A
                // miss, or a click on the source itself, adds nothing and returns false.
                case NAVGRAPH_MODE.CONNECT:
                    {
                        if (m_iSelectedNode == BAD_NODE_ID)
                        {
                            m_iSelectedNode = MousePickNodes(mouse);
                            if (m_iSelectedNode == BAD_NODE_ID)
                                return false;
                            return true;
                        }
                        else
                        {
                            m_iConnectToNode = MousePickNodes(mouse);
                            if (m_iConnectToNode != BAD_NODE_ID && m_iConnectToNode != m_iSelectedNode)
                            {
                                // A refused duplicate leaves the document up to date but still
                                // returns true.
                                if (m_Graph.AddEdge(m_iSelectedNode, m_iConnectToNode))
                                    m_Form.Doc.UpToDate = false;
                                m_iConnectToNode = BAD_NODE_ID;
                                return true;
                            }
                        }
                        break;
                    }
            }
            return false;
        }

        public bool OnMouseDown(MouseEventArgs e, System.Drawing.Point mouse)
        {
            if (m_Graph == null)
                return false;

            // Picking on press lets a drag in OnMouseMove move the node at once; returns true only
            // when the selection changed, including a change to none.
            if (m_Mode == NAVGRAPH_MODE.SELECTION)
            {
                int iNodeClick = MousePickNodes(mouse);
                if (iNodeClick != m_iSelectedNode)
                {
                    m_iSelectedNode = iNodeClick;
                    return true;
                }
            }
            return false;
        }

        public bool OnMouseMove(MouseEventArgs e, System.Drawing.Point mouse)
        {
            if (m_Graph == null)
                return false;

            // Only a left-button drag in SELECTION mode with a node selected moves anything, and
            // each such move marks the document out of date.
            if (e.Button == MouseButtons.Left)
            {
                if (m_Mode == NAVGRAPH_MODE.SELECTION)
                {
                    if (m_iSelectedNode != BAD_NODE_ID)
                    {
                        // The node's center jumps to the cursor rather than keeping the offset of
                        // the grab point.
                        m_Graph.Nodes[m_iSelectedNode].Position = new Vec2(mouse.X, mouse.Y);
                        m_Form.Doc.UpToDate = false;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first node whose center is strictly within m_Radius of the point, so on
        /// overlap the lower index wins.
        /// </summary>
        private int MousePickNodes(System.Drawing.Point mouse)
        {
            List<CNavGraph.CNode> vNodes = m_Graph.Nodes;
            Vec2 hit = new Vec2(mouse.X, mouse.Y);
            int count = vNodes.Count;
            for (int iNode = 0; iNode < count; ++iNode)
            {
                Vec2 distVec = hit - vNodes[iNode].Position;
                if (distVec.Length() < m_Radius)
                    return iNode;
            }
            return BAD_NODE_ID;
        }

        private bool MousePickNode(int node, System.Drawing.Point mouse) // Not used
        {
            // Do circle-point check
            Vec2 hitLocation = new Vec2(mouse.X, mouse.Y);
            if ((hitLocation - m_Graph.Nodes[node].Position).Length() < m_Radius)
                return true;
            return false;
        }

        /// <summary>
        /// Edges are hit only near their midpoint, where OnPaint draws the edge icon, not along the
        /// line: for an edge from (0,0) to (10,0) the test point is (5,0).
        /// </summary>
        private int MousePickEdges(System.Drawing.Point mouse)
        {
            Vec2 hitLocation = new Vec2(mouse.X, mouse.Y);
            List<CNavGraph.CNode> vNodes = m_Graph.Nodes;
            List<CNavGraph.Edge> vEdges = m_Graph.Edges;
            int edgeCount = vEdges.Count;
            for (int iEdge = 0; iEdge < edgeCount; ++iEdge)
            {
                Vec2 locationVec = vNodes[vEdges[iEdge].iTo].Position - vNodes[vEdges[iEdge].iFrom].Position;
                locationVec = (locationVec.Normalize() * (locationVec.Length() * 0.5f)) + vNodes[vEdges[iEdge].iFrom].Position;
                if ((locationVec - hitLocation).Length() < m_Radius)
                    return iEdge;
            }
            return BAD_NODE_ID;
        }

        /// <summary>
        /// Any key release ends the current mode, so a mode set through Mode lasts only until the
        /// next key up.
        /// </summary>
        public bool OnKeyUp(KeyEventArgs e)
        {
            m_Mode = NAVGRAPH_MODE.NOTHING;

            return true;
        }
        public bool OnKeyDown(KeyEventArgs e)
        {
            if (m_Graph == null)
                return false;

            // With nothing selected the key is ignored, Delete included.
            if (m_iSelectedNode == BAD_NODE_ID && m_iSelectedEdge == BAD_NODE_ID)
                return false;

            Vec2 moveVec = new Vec2();
            // Delete removes the selected node if there is one, otherwise the selected edge.
            if (e.KeyCode == Keys.Delete)
            {
                if (m_iSelectedNode != BAD_NODE_ID)
                {
                    // Removing a node shifts later node indexes and drops its edges, so both
                    // selections are cleared. The form marks the document out of date when this
                    // returns true.
                    m_Graph.RemoveNode(m_iSelectedNode);
                    m_iSelectedNode = m_iSelectedEdge = BAD_NODE_ID;
                    return true;
                }
                else if (m_iSelectedEdge != BAD_NODE_ID)
                {
                    m_Graph.RemoveEdge(m_iSelectedEdge);
                    m_iSelectedEdge = BAD_NODE_ID;
                    return true;
                }
            }
            // Each event carries one key code, so a press moves the node one pixel along one axis;
            // with only an edge selected, the arrow keys do nothing.
            if (e.KeyCode == Keys.Up)
                moveVec.Y -= 1.0f;
            if (e.KeyCode == Keys.Down)
                moveVec.Y += 1.0f;
            if (e.KeyCode == Keys.Left)
                moveVec.X -= 1.0f;
            if (e.KeyCode == Keys.Right)
                moveVec.X += 1.0f;

            if (moveVec.X == 0 && moveVec.Y == 0)
                return false;

            if (m_iSelectedNode == BAD_NODE_ID)
                return false;

            m_Graph.Nodes[m_iSelectedNode].Position += moveVec;
            // Reassigning the node refreshes the X and Y shown in the property grid.
            m_Form.ObjectGrid.SelectedObject = m_Graph.Nodes[m_iSelectedNode];
            return true;
        }

        /// <summary>
        /// Draws nothing without a graph. Edge endpoints are read from node positions on every
        /// paint, so a moved node pulls its edges along.
        /// </summary>
        public void OnPaint(PaintEventArgs e)
        {
            if (m_Graph == null)
                return;

            List<CNavGraph.CNode> vNodes = m_Graph.Nodes;
            System.Drawing.PointF location = new System.Drawing.PointF();

            List<CNavGraph.Edge> vEdges = m_Graph.Edges;
            int edgeCount = vEdges.Count;
            System.Drawing.PointF secondLocation = new System.Drawing.PointF();
            // Edges are drawn before nodes so the node icons sit on top of the lines.
            for (int iEdge = 0; iEdge < edgeCount; ++iEdge)
            {
                location.X = vNodes[vEdges[iEdge].iFrom].Position.X;
                location.Y = vNodes[vEdges[iEdge].iFrom].Position.Y;
                secondLocation.X = vNodes[vEdges[iEdge].iTo].Position.X;
                secondLocation.Y = vNodes[vEdges[iEdge].iTo].Position.Y;

                if (iEdge == m_iSelectedEdge)
                    e.Graphics.DrawLine(m_SelectedEdgePen, location, secondLocation);
                else
                    e.Graphics.DrawLine(m_EdgePen, location, secondLocation);

                Vec2 midPointVec = vNodes[vEdges[iEdge].iTo].Position - vNodes[vEdges[iEdge].iFrom].Position;
                midPointVec = (midPointVec.Normalize() * (midPointVec.Length() * 0.5f)) + vNodes[vEdges[iEdge].iFrom].Position;

                // Subtracting half the icon size centers the icon; integer division rounds an odd
                // size down, so a width of 15 gives 7.
                location.X = midPointVec.X - m_EdgeIcon.Width / 2;
                location.Y = midPointVec.Y - m_EdgeIcon.Height / 2;

                if (iEdge == m_iSelectedEdge)
                    e.Graphics.DrawImage(m_EdgeIcon_Selected, location);
                else
                    e.Graphics.DrawImage(m_EdgeIcon, location);
            }

            int nodeCount = vNodes.Count;
            for (int iNode = 0; iNode < nodeCount; ++iNode)
            {
                location.X = vNodes[iNode].Position.X - m_NodeIcon.Width / 2;
                location.Y = vNodes[iNode].Position.Y - m_NodeIcon.Height / 2;

                if (iNode == m_iSelectedNode)
                    e.Graphics.DrawImage(m_NodeIcon_Selected, location);
                else
                    e.Graphics.DrawImage(m_NodeIcon, location);
            }
        }

        /// <summary>
        /// NOTHING ignores mouse releases, SELECTION picks and drags, ADD places nodes and CONNECT
        /// joins pairs of nodes.
        /// </summary>
        public enum NAVGRAPH_MODE
        {
            NOTHING,
            SELECTION,
            ADD,
            CONNECT
        }
        public NAVGRAPH_MODE Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }

        /// <summary>
        /// Also marks "no selection" for the edge index, not only for nodes.
        /// </summary>
        const int BAD_NODE_ID = -1;

        private ZombieMapEditor m_Form;

        private System.Drawing.Bitmap m_NodeIcon;
        private System.Drawing.Bitmap m_NodeIcon_Selected;

        private System.Drawing.Bitmap m_EdgeIcon;
        private System.Drawing.Bitmap m_EdgeIcon_Selected;

        private System.Drawing.Pen m_EdgePen;
        private System.Drawing.Pen m_SelectedEdgePen;

        private float m_Radius;

        private CNavGraph m_Graph;
        /// <summary>
        /// m_iConnectToNode holds the second node of a connection only while an edge is attempted,
        /// and is reset once the edge has been tried.
        /// </summary>
        private int m_iSelectedNode, m_iConnectToNode;
        private int m_iSelectedEdge;
        private NAVGRAPH_MODE m_Mode;
    }
}
