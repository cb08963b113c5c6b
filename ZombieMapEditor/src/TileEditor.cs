/*
 * Edits and draws a tile map inside the editor form, turning mouse positions in pixels into tile
 * coordinates. In texturing mode, a click or a left-button drag writes the palette's selected cell
 * to the tile under the cursor. In collision mode, a click toggles that tile and sets whether the
 * drag that follows opens or closes tiles. Painting layers the textured tiles, a collision overlay
 * and grid lines, each behind its own flag. A map must be assigned through TileMap before Update
 * is called, and the input and paint handlers do nothing without one.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZombieMapEditor
{
    class TileEditor
    {
        /// <summary>
        /// COLLISION_ON and COLLISION_OFF say what a drag writes, not whether collision editing is
        /// active; m_bCollisionMode tracks that.
        /// </summary>
        private enum Mode
        {
            TEXTURING = 0,
            COLLISION_ON,
            COLLISION_OFF
        };

        private ZombieMapEditor m_Form;
        private Palette m_Palette;
	    
        private CTileMap m_TileMap;

        private Pen m_GridPen;
        
        private SolidBrush m_CollisionOpenBrush;
        private SolidBrush m_CollisionClosedBrush;

        private bool m_bShowGrid;
        private bool m_bCollisionMode;
        private bool m_bCollisionView;

        private bool m_bDrawImage;

        private Mode m_Mode;

        public CTileMap TileMap
        {
            get
            {
                return m_TileMap;
            }
            set
            {
                // Copies the map's tile size to the palette, so the assigned map must not be null.
                m_TileMap = value;
                m_Palette.TileSize = m_TileMap.TileSize;
            }
        }
        public bool CollisionMode
        {
            get
            {
                return m_bCollisionMode;
            }
            set
            {
                m_bCollisionMode = value;
            }
        }
        public bool CollisionView
        {
            get
            {
                return m_bCollisionView;
            }
            set
            {
                m_bCollisionView = value;
            }
        }
        public bool ShowGrid
        {
            get
            {
                return m_bShowGrid;
            }
            set
            {
                m_bShowGrid = value;
            }
        }
        public bool DrawImage
        {
            get
            {
                return m_bDrawImage;
            }
            set
            {
                m_bDrawImage = value;
            }
        }

        public TileEditor(ZombieMapEditor form)
        {
            m_Form = form;

            m_Palette = new Palette();
            
            // Grid lines are white at alpha 200, and the collision brushes below are white and
            // black at alpha 80, so the tiles show through the overlay.
            m_GridPen = new Pen(Color.FromArgb(200, 255, 255, 255), 1.0f);
            
            m_bShowGrid = true;
            m_bCollisionMode = false;
            m_bCollisionView = false;
            m_bDrawImage = true;

            m_CollisionOpenBrush = new SolidBrush(Color.FromArgb(80, 255, 255, 255));
            m_CollisionClosedBrush = new SolidBrush(Color.FromArgb(80, 0, 0, 0));

            m_Mode = Mode.TEXTURING;
        }

        public void Clear()
        {
            m_TileMap = null;
        }
        public void Reset()
        {

        }

        public void OpenPalette()
        {
            m_Palette.Show();
        }
        public void ClosePalette()
        {
            m_Palette.Hide();
        }
        public void TogglePalette()
        {
            if (m_Palette.Visible)
            {
                m_Palette.Hide();
            }
            else
            { 
                m_Palette.Show();
            }
        }

        /// <summary>
        /// Entering collision editing also shows the overlay, and leaving it hides the overlay and
        /// returns to texturing mode.
        /// </summary>
        public void ToggleCollisionMode()
        {
            m_bCollisionMode = !m_bCollisionMode;

            if (m_bCollisionMode)
            {
                m_Mode = Mode.COLLISION_ON;
                m_bCollisionView = true;
            }
            else
            {
                m_Mode = Mode.TEXTURING;
                m_bCollisionView = false;
            }
        }

        public void Update()
        {
            m_Palette.TileSize = m_TileMap.TileSize;
            
	    }

        public bool OnMouseDown(MouseEventArgs e, Point mouse)
        {
            if (m_TileMap == null) return false;

            // Integer division maps pixels to tile cells: x = 130 with 64-pixel tiles is column 2.
            mouse.X /= m_TileMap.TileSize;
            mouse.Y /= m_TileMap.TileSize;

            // Texturing only applies when a tile set is loaded; otherwise the click does nothing.
            if (m_Mode == Mode.TEXTURING)
                return m_Palette.TileSet != null && m_TileMap.SetTileTexture(mouse.X, mouse.Y, m_Palette.Selection.X, m_Palette.Selection.Y);

            // Same row-major index and range check that CTileMap uses.
            int index = mouse.X + mouse.Y * m_TileMap.MapWidth;
            if (index >= m_TileMap.MapWidth*m_TileMap.MapHeight || index < 0) return false;
            CTileMap.CTile[] tiles = m_TileMap.Tiles;

            // Each click flips the clicked tile and stores the direction in m_Mode. A drag that
            // starts on a closed tile therefore keeps opening tiles, and one that starts on an
            // open tile keeps closing them.
            if (tiles[index].Closed == true) m_Mode = Mode.COLLISION_OFF;
            else m_Mode = Mode.COLLISION_ON;

            switch(m_Mode)
            {
            case Mode.COLLISION_ON:
                return m_TileMap.SetTileCollision(mouse.X, mouse.Y, true);
            case Mode.COLLISION_OFF:
                return m_TileMap.SetTileCollision(mouse.X, mouse.Y, false);
            }

            return false;
        }
        public bool OnMouseUp(MouseEventArgs e, Point mouse)
        {
            return false;
        }
        public bool OnMouseMove(MouseEventArgs e, Point mouse)
        {
            if (m_TileMap == null) return false;

            // Only left-button drags edit, and in collision editing the mode set by the last click
            // decides what is written.
            if (e.Button == MouseButtons.Left)
            {
                mouse.X /= m_TileMap.TileSize;
                mouse.Y /= m_TileMap.TileSize;

                if (m_Mode == Mode.TEXTURING)
                {
                    if (m_Palette.TileSet != null)
                        return m_TileMap.SetTileTexture(mouse.X, mouse.Y, m_Palette.Selection.X, m_Palette.Selection.Y);
                }
                else
                {
                    switch (m_Mode)
                    {
                        case Mode.COLLISION_ON:
                            return m_TileMap.SetTileCollision(mouse.X, mouse.Y, true);
                        case Mode.COLLISION_OFF:
                            return m_TileMap.SetTileCollision(mouse.X, mouse.Y, false);
                    }
                }
            }

            return false;
        }
        public bool OnKeyDown(KeyEventArgs e)
        {
            if (e.Shift)
            {
                m_bShowGrid = !m_bShowGrid;
                return true;
            }
            return false;
        }
        public void OnPaint(PaintEventArgs e)
        {
            // The overlay is drawn over the tiles and the grid over both.
            if (m_TileMap == null) return;

            if (m_bDrawImage)
            {
                DrawTiles(e);
            }
            if (m_bCollisionView)
            {
                DrawCollisionMode(e);
            }
            if (m_bShowGrid)
            {
                DrawGridLines(e);
            }
        }

        private void DrawGridLines(PaintEventArgs e)
        {
            int iWidth = m_TileMap.MapWidth * m_TileMap.TileSize;
            int iHeight = m_TileMap.MapHeight * m_TileMap.TileSize;
            int pos = 0;
            // Width + 1 vertical lines bound width columns: 16 columns of 64 pixels give lines at
            // x = 0, 64, ..., 1024.
            for (int i = 0; i < m_TileMap.MapWidth + 1; i++)
            {
                pos = i * m_TileMap.TileSize;
                e.Graphics.DrawLine(m_GridPen, pos, 0, pos, iHeight);
            }

            for (int i = 0; i < m_TileMap.MapHeight + 1; i++)
            {
                pos = i * m_TileMap.TileSize;
                e.Graphics.DrawLine(m_GridPen, 0, pos, iWidth, pos);
            }
        }
        private void DrawTiles(PaintEventArgs e)
        {
            // Without a tile set nothing is drawn here, and the overlay and grid still paint.
            if (m_Palette.TileSet == null) return;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            RectangleF p_Dest = new RectangleF();
            RectangleF p_Src = new RectangleF();

            p_Dest.Width = p_Dest.Height = m_TileMap.TileSize;
            // Source cells are read one pixel smaller than the tile, for example 63 by 63 from a
            // 64-pixel cell, and drawn stretched into the full 64 by 64 destination.
            p_Src.Width = p_Src.Height = (m_TileMap.TileSize - 1);

            CTileMap.CTile[] tiles = m_TileMap.Tiles;

            int size = m_TileMap.MapWidth * m_TileMap.MapHeight;

	        int posX = 0;
	        int posY = 0;
	        for(int i=0;i<size;++i)
	        {
		        // Row and column are stepped by counters instead of division: the column resets
		        // and the row advances each time the index reaches a multiple of the width.
		        if(i>0 && i%m_TileMap.MapWidth == 0)
		        {
			        posY ++;
			        posX = 0;
		        }
		
                p_Dest.X = posX * m_TileMap.TileSize;
                p_Dest.Y = posY * m_TileMap.TileSize;

                // The tile's X and Y are tile-set cell indexes, scaled by the tile size to pixel
                // offsets.
                p_Src.X = tiles[i].X * m_TileMap.TileSize;
                p_Src.Y = tiles[i].Y * m_TileMap.TileSize;

                e.Graphics.DrawImage(m_Palette.TileSet, p_Dest, p_Src, System.Drawing.GraphicsUnit.Pixel);
		        posX ++;
	        }
        }
        private void DrawCollisionMode(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle();
	        rect.Width = m_TileMap.MapWidth * m_TileMap.TileSize;
	        rect.Height = m_TileMap.MapHeight * m_TileMap.TileSize;
            // The whole map is first tinted light, then closed tiles get the dark tint on top, so
            // they show both layers.
            e.Graphics.FillRectangle(m_CollisionOpenBrush, rect);
           
	
	        rect.Width = rect.Height = m_TileMap.TileSize;

            CTileMap.CTile[] tiles = m_TileMap.Tiles;

            int size = m_TileMap.MapWidth * m_TileMap.MapHeight;
	
	        int posX = 0;
	        int posY = 0;

	        for(int i=0;i<size;++i)
	        {
		        if( i > 0 && i%m_TileMap.MapWidth == 0)
		        {
			        posY ++;
			        posX = 0;
		        }
		
		        rect.X = posX * m_TileMap.TileSize;
		        rect.Y = posY * m_TileMap.TileSize;
		
		        if(tiles[i].Closed)
		        {
                    e.Graphics.FillRectangle(m_CollisionClosedBrush, rect);
		        }

		        posX ++;
	        }

        }
            
        

    }
}
