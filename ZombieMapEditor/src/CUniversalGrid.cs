/*
 * Draws a grid of lines spaced GridSize apart over the rectangle the shared Camera currently
 * views, using that rectangle's coordinates so the lines stay put as the camera moves. OnPaint
 * reads ViewingRect on each call, turns its edges into cell indices, then draws the vertical and
 * then the horizontal lines with one reused pen whose color and width the properties expose.
 * GridSize starts at zero and should be set positive before painting, since OnPaint divides by it.
 */
using System.Drawing;
using System.Windows.Forms;

using Utility;

namespace ZombieMapEditor
{
    //universal grid
    //this class just draws a universal grid
    //it uses the camera object to figure out
    // where to draw
    public class CUniversalGrid
    {
        private Camera m_Camera;
        private float m_fGridSize;
        private Pen m_GridPen;

        //setters/getters
        public float GridSize{
            get{
                return m_fGridSize;
            }
            set{ 
                m_fGridSize = value;
            }
        }
        
        public Color GridColor{
            get{
                return m_GridPen.Color;
            }
            set{
                m_GridPen.Color = value;
            }
        }
        
        public float GridWidth{
            get{
                return m_GridPen.Width;
            }
            set{
                m_GridPen.Width = value;
            }
        }

        //constructor
        public CUniversalGrid(Camera camera){
            m_Camera = camera;
            m_GridPen = new Pen(Color.White, 1.0f);
        }
        
        //draw the grid
        public void OnPaint(PaintEventArgs e){
            RectangleF view_rect = m_Camera.ViewingRect;

            // this draws a little extra off screen to be safe
            int start_ind_x = (int)(view_rect.X/m_fGridSize) - 1;
            int start_ind_y = (int)(view_rect.Y/m_fGridSize) - 1;

            // Example: X=100, Width=200, size 50 gives start 1 and end 1+4+3=8, so lines run from
            // 50 to 350 and cover 100 to 300 with a margin. The -1 also covers negative X, where
            // the int cast truncates toward zero.
            int end_ind_x = start_ind_x + (int)( view_rect.Width/m_fGridSize ) + 3;
            int end_ind_y = start_ind_y + (int)( view_rect.Height/m_fGridSize ) + 3;

            PointF p1 = new PointF();
            PointF p2 = new PointF();

            p1.X = p2.X = start_ind_x*m_fGridSize;
            p1.Y = start_ind_y*m_fGridSize;
            // Every vertical line spans the same vertical range, so only X changes in the loop.
            p2.Y = end_ind_y * m_fGridSize;

            //vertical lines
            for( int i = start_ind_x; i < end_ind_x; i++ ){
            
                p1.X = p2.X = i*m_fGridSize;
                
                e.Graphics.DrawLine( m_GridPen, p1, p2 );

            }

            // The same points are reused for the horizontal lines.
            p1.Y = p2.Y = start_ind_y * m_fGridSize;
            p1.X = start_ind_x * m_fGridSize;
            p2.X = end_ind_x * m_fGridSize;

            //horizontal lines
            for( int i = start_ind_y; i < end_ind_y; i++ ){
            
                p1.Y = p2.Y = i*m_fGridSize;

                e.Graphics.DrawLine( m_GridPen, p1, p2 );

            }

        }

    }

}
