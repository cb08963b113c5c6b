/*
 * Holds one map (an ID, a name, a tile map, a list of nav graphs, object data and static geometry)
 * and writes or reads these parts in one fixed order, either to an IStream or as XML elements. The
 * static SaveMap and LoadMap choose the format from the text after the last dot in the file name
 * and call the matching Save or Load. Both Load methods add graphs to the current list, so they
 * are meant to run on a fresh map, as LoadMap does. The part order in each Save must match its
 * Load exactly.
 */
using System;
using System.Collections.Generic;
using Utility;

namespace ZombieMapEditor
{
    public class CMap : ISerializable
    {
        /// <summary>
        /// These extension strings are compared, case-sensitively, with the last dot-separated part
        /// of a file name. The filter offers only the XML and binary forms to file dialogs.
        /// </summary>
        public static string m_szTxtFile = "MAP";
        public static string m_szBinFile = "MAPBIN";
        public static string m_szXMLFile = "MAPXML";
        public static string m_szFileFilter = "MAPXML File (.MAPXML)|*.MAPXML|Map Bin File (.MAPBIN)|*.MAPBIN";
        
        /// <summary>
        /// A new map has ID -1 and empty parts until something sets or loads them.
        /// </summary>
        public CMap()
        {
            m_iID = -1;
            m_szName = "Untitled";
            m_TileMap = new CTileMap();
            m_Graphs = new List<CNavGraph>();
            m_ObjectData = new CObjectData();
            m_StaticGeometry = new CStaticGeometry();
        }

        private int m_iID;
        private string m_szName;
        private CTileMap m_TileMap;
        private List<CNavGraph> m_Graphs;
        private CObjectData m_ObjectData;
        private CStaticGeometry m_StaticGeometry;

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

        public CTileMap TileMap
        {
            get { return m_TileMap; }
        }

        public List<CNavGraph> Graphs
        {
            get { return m_Graphs; }
        }

        public CObjectData ObjectData
        {
            get { return m_ObjectData; }
        }

        public CStaticGeometry StaticGeometry
        {
            get { return m_StaticGeometry; }
        }
        /// <summary>
        /// The graph is added first, then given one more than the highest ID in the list, its own
        /// old ID included. With IDs 0 and 2 present and a new graph at -1, the new graph becomes
        /// 3. Always returns true.
        /// </summary>
        public bool AddGraph( CNavGraph graph )
        {
            m_Graphs.Add(graph);
            int max_id = -1;
            foreach( CNavGraph g in m_Graphs )
            {
                if (g.ID > max_id)
                    max_id = g.ID;
            }
            graph.ID = (max_id + 1);
            return true;
        }

        /// <summary>
        /// Matches by ID, not by reference, and removes only the first graph with that ID; returns
        /// false if none matches. Returning straight after RemoveAt keeps the loop from reading
        /// past the shortened list.
        /// </summary>
        public bool RemoveGraph( CNavGraph graph )
        {
            int count = m_Graphs.Count;
            for (int iGraph = 0; iGraph < count; ++iGraph)
            {
                if (m_Graphs[iGraph].ID == graph.ID)
                {
                    m_Graphs.RemoveAt(iGraph);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the parts in the order Save writes them: ID, name, tile map, graph count, each
        /// graph, objects, static geometry. The non-short-circuit &amp;= keeps every step running
        /// after a failure, and the result is false if any step failed.
        /// </summary>
        public bool Load( IStream stream )
        {
            bool bRes = true;

            bRes &= stream.ReadInt(ref m_iID);
            bRes &= stream.ReadString(ref m_szName);
            bRes &= m_TileMap.Load(stream);

            // A count of zero reads no graphs; each graph read is appended to whatever the list
            // already holds.
            int graphCount = 0;
            bRes &= stream.ReadInt(ref graphCount);
            for( int iGraph = 0; iGraph < graphCount; ++iGraph )
            {
                CNavGraph graph = new CNavGraph();
                bRes &= graph.Load(stream);
                m_Graphs.Add(graph);                
            }
            bRes &= m_ObjectData.Load(stream);
            bRes &= m_StaticGeometry.Load(stream);

            return bRes;
        }

        public bool Save( IStream stream )
        {
            bool bRes = true;

            // ID is written before name here, while CNavGraph writes its name before its ID; each
            // Load mirrors its own Save.
            bRes &= stream.WriteInt(ID);
            bRes &= stream.WriteString(Name);
            bRes &= m_TileMap.Save(stream);

            int graphCount = m_Graphs.Count;
            bRes &= stream.WriteInt(graphCount);
            for( int iGraph = 0; iGraph < graphCount; ++iGraph )
            {
                bRes &= m_Graphs[iGraph].Save(stream);
            }
            bRes &= m_ObjectData.Save(stream);
            bRes &= m_StaticGeometry.Save(stream);

            return bRes;
        }

        /// <summary>
        /// The graphs element holds the graph count and one graph element per graph.
        /// </summary>
        public bool Save( System.Xml.XmlElement node )
        {
            // Description
            node.SetAttribute("id", m_iID.ToString());
            node.SetAttribute("name", m_szName);

            // TileMap
            System.Xml.XmlElement tileMapNode = node.OwnerDocument.CreateElement("tileMap");
            node.AppendChild(tileMapNode);
            m_TileMap.Save(tileMapNode);

            // Graphs
            System.Xml.XmlElement graphsNode = node.OwnerDocument.CreateElement("graphs");
            node.AppendChild(graphsNode);
            // The count attribute is written into the file, but the XML Load counts graph elements
            // instead of reading it.
            graphsNode.SetAttribute("count", m_Graphs.Count.ToString());
            foreach (CNavGraph graph in m_Graphs)
            {
                System.Xml.XmlElement graphNode = node.OwnerDocument.CreateElement("graph");
                graphsNode.AppendChild(graphNode);
                graph.Save(graphNode);
            }

            // Objects
            System.Xml.XmlElement objectsNode = node.OwnerDocument.CreateElement("objects");
            node.AppendChild(objectsNode);
            m_ObjectData.Save(objectsNode);

            // Static Geo
            System.Xml.XmlElement staticGeoNode = node.OwnerDocument.CreateElement("staticGeometry");
            node.AppendChild(staticGeoNode);
            m_StaticGeometry.Save(staticGeoNode);

            return true;
        }

        /// <summary>
        /// Children are read by position: 0 is the tile map, 1 the graphs, 2 the objects, 3 the
        /// static geometry, in the order Save appends them. Graphs are appended to any already in
        /// the list, as in the stream Load.
        /// </summary>
        public bool Load( System.Xml.XmlElement node )
        {
            // GetAttribute gives an empty string when the attribute is absent, and int.Parse then
            // throws a FormatException.
            m_iID = int.Parse(node.GetAttribute("id"));
            m_szName = node.GetAttribute("name");

            // TileMap
            System.Xml.XmlElement tileMapNode = (System.Xml.XmlElement)node.ChildNodes[0];
            m_TileMap.Load(tileMapNode);

            // Graphs
            System.Xml.XmlElement graphsNode = (System.Xml.XmlElement)node.ChildNodes[1];
            foreach (System.Xml.XmlElement graphNode in graphsNode.ChildNodes)
            {
                CNavGraph graph = new CNavGraph();
                graph.Load(graphNode);
                m_Graphs.Add(graph);
            }

            // Objects
            System.Xml.XmlElement objectsNode = (System.Xml.XmlElement)node.ChildNodes[2];
            m_ObjectData.Load(objectsNode);

            // Static Geo
            System.Xml.XmlElement staticGeoNode = (System.Xml.XmlElement)node.ChildNodes[3];
            m_StaticGeometry.Load(staticGeoNode);

            return true;
        }

        /// <summary>
        /// Writes in the format named by the extension: the text stream, the binary stream or an
        /// XML document. For "maps/level.1.MAPBIN" the split gives "MAPBIN" as the last part. A
        /// name with no matching extension writes nothing, and the method returns true in every
        /// case, whatever the Save calls report.
        /// </summary>
        public static bool SaveMap(CMap map, string szFile)
        {
            string[] splitFilename = szFile.Split('.');
            if (splitFilename[splitFilename.Length - 1] == CMap.m_szTxtFile)
            {
                CScriptStream stream = new CScriptStream();
                stream.Open( szFile, true );
                map.Save(stream);
                stream.Close();
            }
            else if (splitFilename[splitFilename.Length - 1] == CMap.m_szBinFile)
            {
                CBinaryStream stream = new CBinaryStream();
                stream.Open( szFile, true );
                map.Save(stream);
                stream.Close();
            }
            else if (splitFilename[splitFilename.Length - 1] == CMap.m_szXMLFile)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // The declaration node is appended before the Map element, so the Map element
                // becomes the document's second child, which LoadMap relies on.
                System.Xml.XmlNode declarationNode = doc.CreateNode(System.Xml.XmlNodeType.XmlDeclaration, "", "");
                doc.AppendChild(declarationNode);

                System.Xml.XmlElement mapNode = doc.CreateElement("Map");
                doc.AppendChild(mapNode);

                map.Save(mapNode);
                doc.Save(szFile);
            }
            return true;
        }
        /// <summary>
        /// Builds a fresh map and fills it from the file in the format its extension names; an
        /// unrecognized extension returns the empty default map. The streams are closed in finally
        /// blocks, so a Load that throws still releases the file.
        /// </summary>
        public static CMap LoadMap( string szFile )
        {
            CMap map = new CMap();

            string[] splitFilename = szFile.Split('.');

            if (splitFilename[splitFilename.Length - 1] == CMap.m_szTxtFile)
            {
                CScriptStream stream = new CScriptStream();
                stream.Open(szFile, false);
                try
                {
                    map.Load(stream);
                }
                finally
                {
                    stream.Close();
                }
            }
            else if (splitFilename[splitFilename.Length - 1] == CMap.m_szBinFile)
            {
                CBinaryStream stream = new CBinaryStream();
                stream.Open(szFile, false);
                try
                {
                    map.Load(stream);
                }
                finally
                {
                    stream.Close();
                }
            }
            else if (splitFilename[splitFilename.Length - 1] == CMap.m_szXMLFile)
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(szFile);

                // Index 1 skips the XML declaration that SaveMap writes first; a file laid out
                // differently would have some other node at this position.
                System.Xml.XmlElement topLevelNode = (System.Xml.XmlElement)doc.ChildNodes[1];
                map.Load(topLevelNode);
            }
            return map;
        }
    }
}
