/*
 * Maps world coordinates to screen pixels for drawing, using a camera position, a zoom scale and a
 * screen offset, and lets the mouse pan or zoom. Setting Position or Scale, or the viewing size,
 * only stores the value. Update rebuilds the transformation and the visible world rectangle from
 * them, so it must run after changes and before drawing or ConvertMouse. ConvertMouse runs the
 * matrix backwards to turn a screen point into a world point.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Utility
{
    public class Camera
    {
        public enum CAMERA_MODE
        {
            PAN,
            ZOOM
        }
        private CAMERA_MODE m_Mode;
        /// <summary>
        /// Screen pixels per world unit; at 2 everything is drawn twice as large.
        /// </summary>
        private float m_Scale;
        private float m_ZoomInterval;
        //Position specifies the camera's position in the world, not the offset

        private Vec2 m_Position;
        //In general, we want the camera to specifies the middle of the screen.
        //ScreenOffset specifies the offset of the (0,0) point of the screen.
        private Vec2 m_ScreenOffset;
        private Matrix m_Transformation;
        private Vec2 m_PrevMouse;
        private Vec2 m_RectSize;
        private RectangleF m_ViewingRect;

        public CAMERA_MODE Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        public Vec2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }
        public Vec2 ScreenOffset
        {
            get { return m_ScreenOffset; }
            set { m_ScreenOffset = value; }
        }
        public float Scale
        {
            get { return m_Scale; }
            set { m_Scale = value; }
        }
        public float ZoomInterval
        {
            get { return m_ZoomInterval; }
            set { m_ZoomInterval = value; }
        }
        public Matrix Transformation
        {
            get { return m_Transformation; }
        }
        public RectangleF ViewingRect
        {
            get { return m_ViewingRect; }
        }
        public Camera()
        {
            m_Scale = 1;
            m_ZoomInterval = 1;
            m_Transformation = new Matrix();
            m_Mode = CAMERA_MODE.PAN;
            m_Position = new Vec2();
        }
        public void Reset()
        {
            m_Position.Zero();
            m_Scale = 1;
        }
        public void Update()
        {
            m_Transformation.Reset();
                        
            // A world point p lands at (p - Position) * Scale + ScreenOffset: with position
            // (100,50), scale 2 and offset (400,300), world point (110,50) lands at (420,300).
            m_Transformation.Translate(-m_Position.X, -m_Position.Y, MatrixOrder.Append);
            m_Transformation.Scale(m_Scale, m_Scale, MatrixOrder.Append);
            m_Transformation.Translate(m_ScreenOffset.X, m_ScreenOffset.Y, MatrixOrder.Append);

            CalculateViewingRect();
        }

        private void CalculateViewingRect()
        {
            //Calculates the region of the world which is visible to the viewer.
            m_ViewingRect.Width = m_RectSize.X * (1.0f / m_Scale);
            m_ViewingRect.Height = m_RectSize.Y * (1.0f / m_Scale);
            // The size shrinks as the scale grows: an 800 by 600 view at scale 2 covers 400 by 300
            // world units centred on Position, so at (100,50) it starts at (-100,-100).
            m_ViewingRect.X = m_Position.X - m_ViewingRect.Width * 0.5f;
            m_ViewingRect.Y = m_Position.Y - m_ViewingRect.Height * 0.5f;
        }
        /// <summary>
        /// Stores the size only; the rectangle is recomputed at the next Update.
        /// </summary>
        public void SetViewingRect(int width, int height)
        {
            m_RectSize.X = width;
            m_RectSize.Y = height;
        }
        public void Translate(float fX, float fY)
        {
            m_Position.X += fX;
            m_Position.Y += fY;
        }
        public void Zoom(float interval)
        {
            m_Scale *= interval;
        }
        public void OnMouseDown(Point mouse)
        {
            switch (m_Mode)
            {
                case CAMERA_MODE.PAN:
                    m_PrevMouse.X = mouse.X;
                    m_PrevMouse.Y = mouse.Y;
                    break;
                case CAMERA_MODE.ZOOM:
                    // Each click in zoom mode multiplies the scale by the interval, so 2 doubles
                    // it and 0.5 halves it; the default interval of 1 leaves it unchanged.
                    m_Scale *= m_ZoomInterval;
                    break;
                default:
                    break;
            }
        }
        public void OnMouseMove(Point mouse)
        {
            switch (m_Mode)
            {
                case CAMERA_MODE.PAN:
                    // The camera moves opposite to the drag, in world units, so the content
                    // follows the mouse.
                    Translate((m_PrevMouse.X - mouse.X) / m_Scale, (m_PrevMouse.Y - mouse.Y) / m_Scale);
                    // Storing the mouse after each move makes the next move measure only the new
                    // drag; at scale 2 a 10-pixel drag moves the camera 5 world units.
                    m_PrevMouse.X = mouse.X;
                    m_PrevMouse.Y = mouse.Y;
                    break;
                case CAMERA_MODE.ZOOM:
                    break;
                default:
                    break;
            }
        }
        public Point ConvertMouse(Point mouse)
        {
            PointF[] points = new PointF[1];
            points[0].X = mouse.X;
            points[0].Y = mouse.Y;
            // The matrix is cloned so that inverting it leaves Transformation untouched, and the
            // clone is disposed after use.
            Matrix inverseTransformation = Transformation.Clone();
            inverseTransformation.Invert();
            inverseTransformation.TransformPoints(points);
            inverseTransformation.Dispose();
            Point newMouse = new Point();
            // Casting to int drops the fraction, rounding toward zero.
            newMouse.X = (int)points[0].X;
            newMouse.Y = (int)points[0].Y;
            return newMouse;
        }
    }
     
}
