/*
 * A circle shape: a centre held by CShape plus a radius, with hit testing, outline drawing,
 * copying, and saving to a binary stream or an XML element. Each Save writes the base shape's data
 * first and the radius after it, and each Load reads in that same order.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Utility
{
    public class CCircle : CShape 
    {
        private float m_fRadius;
        public float Radius
        {
            get
            {
                return m_fRadius;
            }
            set
            {
                // Zero or negative radii are replaced by 3, so a set radius is always positive.
                if (value <= 0)
                {
                    m_fRadius = 3;
                    return;
                }
                m_fRadius = value;
            }
        }

        public CCircle() : base(ShapeType.CIRCLE) 
        {
            m_fRadius = 1;
        }
        public CCircle(CCircle circle) : base(circle)
        {
            m_fRadius = circle.Radius;
        }
        public override bool PointIntersection(Point point)
        {
            // The point is inside when the length of the offset from the centre is at most the
            // radius, so points on the edge count as hits.
            Vec2 v = new Vec2();
            v.X = m_Position.X - point.X;
            v.Y = m_Position.Y - point.Y;
            if (v.Length() <= m_fRadius)
            {
                return true;
            }
            return false;
        }
        public override void Render(Graphics g, Color color)
        {
            Pen pen = new Pen(color, 1);
            RectangleF rect = new RectangleF();
            // The bounding box starts one radius up and left of the centre: radius 5 at (10,10)
            // gives a 10 by 10 box at (5,5).
            rect.Location = new PointF(m_Position.X - m_fRadius, m_Position.Y-m_fRadius);
            rect.Width = m_fRadius * 2;
            rect.Height = m_fRadius * 2;
            g.DrawEllipse(pen, rect);
            pen.Dispose();
        }
        public override CShape Clone()
        {
            return new CCircle(this);
        }

        public override bool Save(IStream stream)
        {
            bool bSuccess = true;
            bSuccess &= base.Save(stream);
            bSuccess &= stream.WriteFloat(m_fRadius);
            return bSuccess;
        }
        public override bool Load(IStream stream)
        {
            bool bSuccess = true;
            bSuccess &= base.Load(stream);
            // The radius is read straight into the field, not through Radius, so the stored value
            // is kept as it is.
            bSuccess &= stream.ReadFloat(ref m_fRadius);
            return bSuccess;
        }


        public override bool Save(XmlElement node)
        {
            base.Save(node);
            XmlElement radius = node.OwnerDocument.CreateElement("radius");
            node.AppendChild(radius);
            radius.SetAttribute("value", m_fRadius.ToString(CultureInfo.InvariantCulture));
            return true;
        }
        public override bool Load(XmlElement node)
        {
            base.Load(node);
            // The radius is the second child because the base Save appends the position element
            // first.
            XmlElement radius = (XmlElement)node.ChildNodes[1];
            // Saved and parsed in the invariant culture, so a file reads the same on any machine.
            m_fRadius = float.Parse(radius.GetAttribute("value"), CultureInfo.InvariantCulture);
            return true;
        }
    }
}
