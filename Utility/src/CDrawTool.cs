/*
 * Turns mouse input into editing of a set of selected shapes: creating one, then moving, resizing
 * or rotating the selection. MouseDown starts an action and records the mouse, and MouseMove
 * passes the change since the previous mouse position to the handler for the current ToolMode,
 * then stores the new position. The average position of the selection is kept as a group centre,
 * which RotateGroup turns shapes around. AddShape and the scaling methods recompute it, while
 * Translate moves it by the same offset as the shapes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Utility
{
    public class CDrawTool
    {
        public enum DrawMode
        {
            CIRCLE,
            RECT,
            ORECT,
            NUM_MODES
        }
        public enum ToolMode
        {
            CREATE,
            TRANSLATE,
            SCALE,
            ROTATE,
            ROTATE_GROUP
        }
        private Vec2 m_MouseDown;
        private Vec2 m_MousePrevious;
        private DrawMode m_Mode;
        private ToolMode m_Tool;
        /// <summary>
        /// The shapes being edited; every tool acts on all of them.
        /// </summary>
        List<CShape> m_Shapes;
        /// <summary>
        /// Average of the selected shapes' positions, the pivot for RotateGroup.
        /// </summary>
        private Vec2 m_GroupCenter;

        public DrawMode Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        public ToolMode Tool
        {
            get { return m_Tool; }
            set { m_Tool = value; }
        }
        public Vec2 MouseDownPosition
        {
            get { return m_MouseDown; }
        }

        public CDrawTool()
        {
            m_Mode = DrawMode.RECT;
            m_Tool = ToolMode.CREATE;
            m_Shapes = new List<CShape>();
        }
        public void MouseMove(Point mouse)
        {
            Vec2 mousePosition = new Vec2(mouse.X, mouse.Y);
            switch (m_Tool)
            {
                case ToolMode.TRANSLATE:
                    // Translation uses both axes of the mouse offset, scaling uses x for width or
                    // radius and y for height, and rotation uses only the horizontal movement.
                    Translate(mousePosition - m_MousePrevious);
                    break;
                case ToolMode.SCALE:
                    Scale(mousePosition.X - m_MousePrevious.X, mousePosition.Y - m_MousePrevious.Y);
                    break;
                case ToolMode.ROTATE:
                    Rotate(mousePosition.X - m_MousePrevious.X);
                    break;
                case ToolMode.ROTATE_GROUP:
                    RotateGroup(mousePosition.X - m_MousePrevious.X);
                    break;
                default:
                    break;
            }
            m_MousePrevious = mousePosition;
        }
        public CShape MouseDown(Point mouse)
        {
            CShape shape = null;
            if (m_Tool == ToolMode.CREATE)
            {
                // In create mode a click drops the previous selection and the new shape becomes
                // the only selected one; switching to SCALE lets the same drag size it.
                Clear();
                shape = Create(mouse.X, mouse.Y);
                // Create returns null for a DrawMode with no shape, such as NUM_MODES, and then
                // the tool stays in CREATE.
                if (shape != null)
                {
                    m_Shapes.Add(shape);
                    m_Tool = ToolMode.SCALE;
                }
            }
            m_MousePrevious.X = mouse.X;
            m_MousePrevious.Y = mouse.Y;
            // Recording the press point also seeds m_MousePrevious, so the first MouseMove
            // measures from the click.
            m_MouseDown = m_MousePrevious;
            return shape;
        }

        public void Clear()
        {
            m_Shapes.Clear();
        }
        /// <summary>
        /// Toggles membership: a shape already selected is removed and false is returned, otherwise
        /// it is added and true is returned; either way the centre is recomputed.
        /// </summary>
        public bool AddShape(CShape shape)
        {
            if (m_Shapes.Contains(shape))
            {
                m_Shapes.Remove(shape);
                FindCenter();
                return false;
            }
            else
            {
                m_Shapes.Add(shape);
                FindCenter();
                return true;
            }
        }
        /// <summary>
        /// Averages the positions: for shapes at (0,0) and (4,2) the centre is (2,1). With no
        /// shapes it stays at zero and the division is skipped.
        /// </summary>
        private void FindCenter()
        {
            m_GroupCenter.Zero();
            foreach (CShape shape in m_Shapes)
            {
                m_GroupCenter += shape.Position;
            }
            if (m_Shapes.Count != 0)
            {
                m_GroupCenter *= 1.0f / m_Shapes.Count;                
            }
        }
        public bool Contains(CShape shape)
        {
            return m_Shapes.Contains(shape);
        }


        private CShape Create(float fX, float fY)
        {
            CShape shape = null;
            switch (m_Mode)
            {
                case DrawMode.RECT:
                    shape = new CRect();
                    break;
                case DrawMode.CIRCLE:
                    shape = new CCircle();
                    break;
                case DrawMode.ORECT:
                    shape = new CORect();
                    break;
            }
            if (shape != null)
            {
                Vec2 position = new Vec2(fX, fY);
                shape.Position = position;
            }
            return shape;
        }
        private void Translate(Vec2 translation)
        {
            if (m_Shapes.Count == 0)
            {
                return;
            }
            foreach (CShape shape in m_Shapes)
            {
                shape.Position += translation;
            }
            // Moving every shape by the same offset moves their average by it too, so no recount
            // is needed.
            m_GroupCenter += translation;
        }
        /// <summary>
        /// The size setters replace a size of zero or less: 2 for a rectangle side, 3 for a radius.
        /// </summary>
        private void Scale(float fX, float fY)
        {
            if (m_Shapes.Count == 0)
            {
                return;
            }
            foreach(CShape shape in m_Shapes)
            {
                // Horizontal movement widens rectangles and grows circles, and vertical movement
                // changes only rectangle heights. Dragging 5 right and 3 down adds 5 to a width, 3
                // to a height and 5 to a radius.
                switch (shape.Shape)
                {
                    case CShape.ShapeType.RECT:
                        CRect rect = (CRect)shape;
                        rect.Width += fX;
                        rect.Height += fY;
                        if(rect.Width < 0)
                        {
                            rect.Width = 1;
                        }
                        if(rect.Height < 0)
                        {
                            rect.Height = 1;
                        }
                        break;
                    case CShape.ShapeType.CIRCLE:
                        CCircle circle = (CCircle)shape;
                        circle.Radius += fX;
                        if (circle.Radius < 0)
                        {
                            circle.Radius = 1;
                        }
                        break;
                    case CShape.ShapeType.ORECT:
                        CORect orect = (CORect)shape;
                        orect.Width += fX;
                        orect.Height += fY;
                        if (orect.Width < 0)
                        {
                            orect.Width = 1;
                        }
                        if (orect.Height < 0)
                        {
                            orect.Height = 1;
                        }
                        break;
                }
            }
            FindCenter();
        }
        /// <summary>
        /// Shrinks each shape along x by fX: widths lose fX, and a radius becomes the absolute
        /// difference, so radius 4 with fX 6 gives 2.
        /// </summary>
        public void ScaleX(float fX)
        {
            if (m_Shapes.Count == 0)
            {
                return;
            }
            foreach (CShape shape in m_Shapes)
            {
                switch (shape.Shape)
                {
                    case CShape.ShapeType.RECT:
                        CRect rect = (CRect)shape;
                        rect.Width = rect.Width - fX;
                        break;
                    case CShape.ShapeType.CIRCLE:
                        CCircle circle = (CCircle)shape;
                        circle.Radius = Math.Abs(circle.Radius - fX);
                        break;
                    case CShape.ShapeType.ORECT:
                        CORect orect = (CORect)shape;
                        orect.Width = orect.Width - fX;
                        break;
                }
            }
            FindCenter();
        }
        /// <summary>
        /// Works like ScaleX along y; a circle's radius is reduced by fY instead.
        /// </summary>
        public void ScaleY(float fY)
        {
            if (m_Shapes.Count == 0)
            {
                return;
            }
            foreach (CShape shape in m_Shapes)
            {
                switch (shape.Shape)
                {
                    case CShape.ShapeType.RECT:
                        CRect rect = (CRect)shape;
                        rect.Height = rect.Height - fY;
                        break;
                    case CShape.ShapeType.CIRCLE:
                        CCircle circle = (CCircle)shape;
                        circle.Radius = Math.Abs(circle.Radius - fY);
                        break;
                    case CShape.ShapeType.ORECT:
                        CORect orect = (CORect)shape;
                        orect.Height = orect.Height - fY;
                        break;
                }
            }
            FindCenter();
        }
        /// <summary>
        /// Only oriented rectangles change; other shapes are left as they are.
        /// </summary>
        private void Rotate(float fRotate)
        {
            if (m_Shapes.Count == 0)
            {
                return;
            }
            foreach (CShape shape in m_Shapes)
            {
                switch (shape.Shape)
                {
                    case CShape.ShapeType.ORECT:
                        CORect orect = (CORect)shape;
                        orect.Rotation += fRotate;
                        break;
                }
            }
        }
        private void RotateGroup(float fRotate)
        {
            // The mouse offset is taken as degrees, so moving 90 pixels turns by pi/2 radians.
            float radian = (float)Math.PI / 180.0f * fRotate;
            Vec2 direction = new Vec2();
            Vec2 newPosition = new Vec2();
            foreach (CShape shape in m_Shapes)
            {
                // Each position is turned about the group centre, and oriented rectangles also
                // turn in place by the same amount. The centre is not recomputed, because turning
                // every shape about the average leaves the average where it was.
                direction = shape.Position - m_GroupCenter;
                newPosition = direction.Rotate(radian) + m_GroupCenter;
                shape.Position = newPosition;

                switch (shape.Shape)
                {
                    case CShape.ShapeType.ORECT:
                        CORect orect = (CORect)shape;
                        orect.Rotation += fRotate;
                        break;
                }
            }
        }
    }
}
