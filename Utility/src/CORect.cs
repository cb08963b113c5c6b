/*
 * Models a rectangle centred on the shape's position and turned by an angle in degrees, and lets
 * it be hit-tested, drawn, copied and persisted. PointIntersection and Render both apply the
 * rotation with a System.Drawing matrix: one turns the rectangle's own axes, the other turns its
 * four corners about the centre. Both serialization paths write the base shape's data first and
 * then the width, height and rotation, and each Load reads them back in that same order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Drawing.Drawing2D;

namespace Utility
{
    public class CORect : CShape
    {
        #region Variables
        /// <summary>
        /// Full extents, not half extents; hit-testing and drawing halve them about the centre.
        /// </summary>
        private float m_fWidth;
        private float m_fHeight;
        /// <summary>
        /// Angle in degrees, as Matrix.Rotate and Matrix.RotateAt take it, with no range limit.
        /// </summary>
        private float m_fRotation;
        #endregion
        #region Constructors

        public CORect()
            : base(ShapeType.ORECT)
        {
            // Assigned straight to the fields, so these defaults bypass the setters' fallback to
            // 2.
            m_fWidth = 1;
            m_fHeight = 1;
            m_fRotation = 0;
        }

        public CORect(CORect oRect) : base(oRect)
        {
            m_fWidth = oRect.Width;
            m_fHeight = oRect.Height;
            m_fRotation = oRect.Rotation;
        }

        
        #endregion
        #region Properties

        public float Width
        {
            get
            {
                return m_fWidth;
            }
            set
            {
                // Zero or negative input becomes 2 rather than being rejected.
                if (value <= 0)
                    m_fWidth = 2;
                else
                    m_fWidth = value;
            }
        }
        public float Height
        {
            get
            {
                return m_fHeight;
            }
            set
            {
                if (value <= 0)
                    m_fHeight = 2;
                else
                    m_fHeight = value;
            }
        }
        
        public float Rotation
        {
            get
            {
                return m_fRotation;
            }
            set
            {
                m_fRotation = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Tests the point by projecting it onto the rectangle's two rotated axes. With position
        /// (10,10), width 4, height 2 and rotation 0, point (11,10) gives a projection of 1 on the
        /// x axis (at most 2) and 0 on the y axis (at most 1), so it hits. Point (13,10) gives 3,
        /// which is over 2, so it misses. Edges count as inside.
        /// </summary>
        public override bool PointIntersection(Point point)
        {
            PointF[] axis = new PointF[2];
            axis[0].X = 1.0f;
            axis[0].Y = 0.0f;
            axis[1].X = 0.0f;
            axis[1].Y = 1.0f;

            PointF pos = new PointF(m_Position.X, m_Position.Y);

            System.Drawing.Drawing2D.Matrix oRot = new System.Drawing.Drawing2D.Matrix();
            oRot.Rotate(m_fRotation);
            // Turns the unit x and y axes by the shape's angle, giving the rectangle's local axes
            // in world coordinates.
            oRot.TransformPoints(axis);
            oRot.Dispose();

            Vec2 d = new Vec2();
            d.X = pos.X - point.X;
            // The vector points from the tested point to the centre; its sign does not matter
            // because Math.Abs is applied to each projection.
            d.Y = pos.Y - point.Y;

            Vec2 axisVec = new Vec2();
            axisVec.X = axis[0].X;
            axisVec.Y = axis[0].Y;
            axisVec = axisVec.Normalize();
            // The dot product of the unit axis and d is the point's offset along the width axis.
            if(Math.Abs(axisVec * d) > m_fWidth * .5f)
            {
                return false;
            }
            axisVec.X = axis[1].X;
            axisVec.Y = axis[1].Y;
            axisVec = axisVec.Normalize();
            if(Math.Abs(axisVec * d) > m_fHeight * .5f)
            {
                return false;
            }

            return true;
        }

        public override void Render(Graphics g, Color color)
        {
            float halfWidth = m_fWidth * .5f;
            float halfHeight = m_fHeight * .5f;

            PointF[] Points = new PointF[4];
            // Corners are built unrotated around the centre, in order around the outline, so
            // DrawPolygon closes the shape correctly.
            Points[0] = new PointF(m_Position.X - halfWidth, m_Position.Y - halfHeight);
            Points[1] = new PointF(m_Position.X + halfWidth, m_Position.Y - halfHeight);
            Points[2] = new PointF(m_Position.X + halfWidth, m_Position.Y + halfHeight);
            Points[3] = new PointF(m_Position.X - halfWidth, m_Position.Y + halfHeight);

            Matrix myMatrix = new Matrix();
            // Rotating about the position (the centre), not the origin, keeps the rectangle in
            // place while it turns.
            myMatrix.RotateAt(m_fRotation, new PointF(Position.X, Position.Y));
            myMatrix.TransformPoints(Points);
            myMatrix.Dispose();

            Pen myPen = new Pen(color, 1.0f);
            g.DrawPolygon(myPen, Points);
            myPen.Dispose();
        }

        public override CShape Clone()
        {
            return new CORect(this);
        }
        #endregion
        #region Serialization

        public override bool Save(IStream stream)
        {
            bool bRet = true;

            // Using &= rather than && means every write is still attempted after an earlier one
            // fails; the result is false if any write failed.
            bRet &= base.Save(stream);
            bRet &= stream.WriteFloat(m_fWidth);
            bRet &= stream.WriteFloat(m_fHeight);
            bRet &= stream.WriteFloat(m_fRotation);
            return bRet;
        }

        public override bool Load(IStream stream)
        {
            bool bRet = true;
            bRet &= base.Load(stream);
            // Reads must follow Save's order. Values loaded here skip the setters, so a stored
            // non-positive size is kept as is.
            bRet &= stream.ReadFloat(ref m_fWidth);
            bRet &= stream.ReadFloat(ref m_fHeight);
            bRet &= stream.ReadFloat(ref m_fRotation);
            return bRet;
        }

        public override bool Save(XmlElement node)
        {
            base.Save(node);

            // Saves width and height on one element and rotation on a second; Load finds them by
            // their position among the children.
            XmlElement dim = node.OwnerDocument.CreateElement("dimensions");
            dim.SetAttribute("width", m_fWidth.ToString(CultureInfo.InvariantCulture));
            dim.SetAttribute("height", m_fHeight.ToString(CultureInfo.InvariantCulture));
            node.AppendChild(dim);

            XmlElement rot = node.OwnerDocument.CreateElement("rotation");
            node.AppendChild(rot);
            rot.SetAttribute("value", m_fRotation.ToString(CultureInfo.InvariantCulture));

            return true;
        }

        public override bool Load(XmlElement node)
        {
            base.Load(node);

            // Indexes 1 and 2 fit only when base.Save added exactly one child before these two.
            // Returns true even so; float.Parse throws if an attribute is missing or not a number.
            XmlElement el = (XmlElement)node.ChildNodes[1];
            m_fWidth = float.Parse(el.GetAttribute("width"), CultureInfo.InvariantCulture);
            m_fHeight = float.Parse(el.GetAttribute("height"), CultureInfo.InvariantCulture);

            XmlElement rot = (XmlElement)node.ChildNodes[2];
            m_fRotation = float.Parse(rot.GetAttribute("value"), CultureInfo.InvariantCulture);
            return true;
        }
        #endregion
    }
}
