/*
 * Holds a rectangular grid of tiles and saves and loads it as a stream or as XML. Each tile names
 * a cell of a tile-set texture by column and row and carries an open or closed collision flag.
 * Tiles live in one flat row-major array, so tile (x, y) sits at y * width + x. SetMapDimensions
 * is the one place the array is built: the constructor, resizing and both Load methods go through
 * it, and the loaders clear the array first so that a fresh grid is made. Both formats store the
 * width, the height and the tile size, then one record per tile in array order.
 */
using Utility;
using System.Xml;

namespace ZombieMapEditor
{
    public class CTileMap : Utility.ISerializable
    {
        /// <summary>
        /// One grid cell. X and Y pick a tile-set cell by column and row, not a pixel position, and
        /// Closed is the collision flag.
        /// </summary>
        public class CTile
        {
            private int m_iX;
            private int m_iY;
            private bool m_bClosed;

            public int X
            {
                get { return m_iX; }
                set { m_iX = value; }
            }
            public int Y
            {
                get { return m_iY; }
                set { m_iY = value; }
            }
            public bool Closed
            {
                get { return m_bClosed; }
                set { m_bClosed = value; }
            }
        }

        private int m_iTileSize;
        private int m_iMapWidth;
        private int m_iMapHeight;

        private CTile[] m_Tiles;

        public int TileSize
        {
            get
            {
                return m_iTileSize;
            }
            set
            {
                m_iTileSize = value;
            }
        }
        public int MapWidth
        {
            get
            {
                return m_iMapWidth;
            }
        }
        public int MapHeight
        {
            get
            {
                return m_iMapHeight;
            }
        }
        public CTile[] Tiles
        {
            get
            {
                return m_Tiles;
            }
        }

        /// <summary>
        /// Starts as a 16 by 16 map of 64-pixel tiles, each tile at texture cell (0, 0) and open.
        /// </summary>
        public CTileMap()
        {
            m_iTileSize = 64;
            SetMapDimensions(16, 16);
        }

        public void SetMapDimensions(int iWidth, int iHeight)
        {
            // Every slot gets a new tile, so after a grow the tiles past the old count start at
            // texture (0, 0) and open.
            CTile[] pTiles = new CTile[iWidth * iHeight];
            for (int i = 0; i < iWidth*iHeight; ++i)
            {
                pTiles[i] = new CTile();
            }

            // With no existing array there is nothing to keep. Load relies on this by nulling
            // m_Tiles after it has already overwritten the width and height with the values it
            // read.
            if (m_Tiles == null)
            {
                m_iMapWidth = iWidth;
                m_iMapHeight = iHeight;
                m_Tiles = pTiles;
                return;
            }

            int iSize = iWidth * iHeight;
            int iMapSize = m_iMapWidth*m_iMapHeight;
            // Old tiles are kept by flat index, not by column and row. Shrinking drops the tail,
            // and a width change shifts rows: going from width 16 to 8 moves old tile 8 (row 0,
            // column 8) to row 1, column 0.
            for (int i = 0; i < iSize && (i < iMapSize); ++i)
            {
                pTiles[i] = m_Tiles[i];
            }
            
            m_Tiles = pTiles;

            m_iMapWidth = iWidth;
            m_iMapHeight = iHeight;
        }

        public bool SetTileTexture(int iTileX, int iTileY, int iTexX, int iTexY)
        {
            // Row-major index: on a 16-wide map, tile (3, 2) is 2 * 16 + 3 = 35. Only the flat
            // index is range-checked, and a false result means nothing was changed.
            int index = iTileY * m_iMapWidth + iTileX;
            if (index >= m_iMapWidth * m_iMapHeight || index < 0) return false;

            m_Tiles[index].X = iTexX;
            m_Tiles[index].Y = iTexY;

            return true;
        }
        public bool SetTileCollision(int iTileX, int iTileY, bool bClose)
        {
            int index = iTileY * m_iMapWidth + iTileX;
            if (index >= m_iMapWidth * m_iMapHeight || index < 0) return false;

            m_Tiles[index].Closed = bClose;

            return true;
        }

        public bool Load(IStream stream)
        {
            bool success = true;

            success &= stream.ReadInt(ref m_iMapWidth);
            success &= stream.ReadInt(ref m_iMapHeight);
            success &= stream.ReadInt(ref m_iTileSize);

            int iSize = m_iMapWidth * m_iMapHeight;

            // Nulling the array makes SetMapDimensions build a fresh grid instead of copying from
            // the old array using the dimensions that were just overwritten.
            m_Tiles = null;
            SetMapDimensions(m_iMapWidth, m_iMapHeight);

            int iX = 0;
            int iY = 0;
            int iClosed = 0;
            for (int i = 0; i < iSize; ++i)
            {
                success &= stream.ReadInt(ref iX);
                success &= stream.ReadInt(ref iY);
                success &= stream.ReadInt(ref iClosed);
                m_Tiles[i].X = iX;
                m_Tiles[i].Y = iY;
                // Only a stored 1 closes a tile; any other value leaves it open as the fresh grid
                // made it.
                if (iClosed == 1) m_Tiles[i].Closed = true;
            }

            return success;
        }
        public bool Save(IStream stream)
        {
            bool success = true;

            success &= stream.AddComment("Map Dimensions WxH");
            success &= stream.WriteInt(m_iMapWidth);
            success &= stream.WriteInt(m_iMapHeight);

            success &= stream.AddComment("Tile Size");
            success &= stream.WriteInt(m_iTileSize);

            success &= stream.AddComment("Tile Data");

            int iSize = m_iMapHeight * m_iMapWidth;
            int iBool;
            for (int i = 0; i < iSize; ++i)
            {
                success &= stream.AddComment("Tile Tex X, Y");
                success &= stream.WriteInt(m_Tiles[i].X);
                success &= stream.WriteInt(m_Tiles[i].Y);
                success &= stream.AddComment("Tile Open(0)/Closed(1)");

                // Closed is stored as 1 and open as 0, the value the stream Load checks for.
                iBool = 0;
                if (m_Tiles[i].Closed) iBool = 1;
                success &= stream.WriteInt(iBool);
            }

            return success;
        }

        public bool Save(System.Xml.XmlElement node)
        {
            // Save Dimensions
            XmlElement dimNode = node.OwnerDocument.CreateElement("dimensions");
            node.AppendChild(dimNode);
            dimNode.SetAttribute("width", m_iMapWidth.ToString());
            dimNode.SetAttribute("height", m_iMapHeight.ToString());
            dimNode.SetAttribute("tileSize", m_iTileSize.ToString());

            
            // Save Tile Data
            XmlElement tilesNode = node.OwnerDocument.CreateElement("tiles");
            node.AppendChild(tilesNode);

            XmlElement tNode = null;
            int iSize = m_iMapHeight * m_iMapWidth;
            for (int i = 0; i < iSize; ++i)
            {
                tNode = tilesNode.OwnerDocument.CreateElement("tile");
                tilesNode.AppendChild(tNode);

                tNode.SetAttribute("tileTexX", m_Tiles[i].X.ToString());
                tNode.SetAttribute("tileTexY", m_Tiles[i].Y.ToString());

                int iBool = 0;
                if (m_Tiles[i].Closed) iBool = 1;
                tNode.SetAttribute("closed", iBool.ToString());
            }

            return true;
        }
        public bool Load(System.Xml.XmlElement node)
        {
            // Children are read by position, dimensions first and then tiles, as Save appends
            // them. The tile list must hold at least width * height elements.
            XmlElement dimNode = (XmlElement)node.ChildNodes[0];
            m_iMapWidth = int.Parse(dimNode.GetAttribute("width"));
            m_iMapHeight = int.Parse(dimNode.GetAttribute("height"));
            m_iTileSize = int.Parse(dimNode.GetAttribute("tileSize"));

            int iSize = m_iMapWidth * m_iMapHeight;

            m_Tiles = null;
            SetMapDimensions(m_iMapWidth, m_iMapHeight);

            XmlElement tilesNode = (XmlElement)node.ChildNodes[1];

            for (int i = 0; i < iSize; ++i)
            {
                XmlElement tileNode = (XmlElement)tilesNode.ChildNodes[i];

                m_Tiles[i].X = int.Parse(tileNode.GetAttribute("tileTexX"));
                m_Tiles[i].Y = int.Parse(tileNode.GetAttribute("tileTexY"));
                // Unlike the stream loader, this loader closes a tile for any closed value other
                // than 0.
                m_Tiles[i].Closed = true;
                if (int.Parse(tileNode.GetAttribute("closed")) == 0) m_Tiles[i].Closed = false;
            }

            return true;
        }
    }
}
