/*
 * Models an axis-aligned rectangle whose position is its top-left corner, with width and height
 * extending right and down from it. It hit-tests and draws from that corner, and persists the base
 * shape's data followed by width and height, in binary or XML, reading back in the same order.
 */
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Utility
{
    public class CRect : CShape
    {
        #region Variables
        private float m_fWidth;
        private float m_fHeight;
        #endregion
        #region Constructors

        public CRect()
            : base(ShapeType.RECT)
        {
            // Default size is 10 by 10, set on the fields directly.
            m_fHeight = 10;
            m_fWidth = 10;
        }

        public CRect(CRect rect)
            : base(rect)
        {
            m_fHeight = rect.Height;
            m_fWidth = rect.Width;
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
        #endregion
        #region Methods
        /// <summary>
        /// Inclusive on all four edges: at position (0,0) with size 10 by 10, point (10,5) hits and
        /// (11,5) misses.
        /// </summary>
        public override bool PointIntersection(Point point)
        {
            if (point.X >= m_Position.X && point.X <= (m_Position.X + m_fWidth) &&
                point.Y >= m_Position.Y && point.Y <= (m_Position.Y + m_fHeight))
                return true;
            return false;
        }

        public override void Render(Graphics g, Color color)
        {
            Pen myPen = new Pen(color, 1.0f);
            // DrawRectangle takes a top-left corner and a size, which matches how the hit test
            // reads the position.
            g.DrawRectangle(myPen, Position.X, Position.Y, m_fWidth, m_fHeight);
            myPen.Dispose();
        }

        public override CShape Clone()
        {
            return new CRect(this);
        }
        #endregion
        #region Serializatation

        public override bool Save(IStream stream)
        {
            bool bRet = true;

            // &= keeps writing after a failure; the result is false if any step failed.
            bRet &= base.Save(stream);
            bRet &= stream.WriteFloat(m_fWidth);
            bRet &= stream.WriteFloat(m_fHeight);
            return bRet;
        }

        public override bool Load(IStream stream)
        {
            bool bRet = true;
            bRet &= base.Load(stream);
            // Values read here skip the setters, so a stored non-positive size is not replaced
            // with 2.
            bRet &= stream.ReadFloat(ref m_fWidth);
            bRet &= stream.ReadFloat(ref m_fHeight);
            return bRet;
        }

        public override bool Save(XmlElement node)
        {
            base.Save(node);
            XmlElement attribute = node.OwnerDocument.CreateElement("dimensions");
            attribute.SetAttribute("width", m_fWidth.ToString(CultureInfo.InvariantCulture));
            attribute.SetAttribute("height", m_fHeight.ToString(CultureInfo.InvariantCulture));
            node.AppendChild(attribute);
            return true;
        }

        public override bool Load(XmlElement node)
        {
            base.Load(node);
            // Child index 1 fits only when base.Save added exactly one child before "dimensions".
            // Always returns true; float.Parse throws on a missing or malformed attribute.
            XmlElement element = (XmlElement)(node.ChildNodes[1]);
            m_fWidth = float.Parse(element.GetAttribute("width"), CultureInfo.InvariantCulture);
            m_fHeight = float.Parse(element.GetAttribute("height"), CultureInfo.InvariantCulture);
            return true;
        }
        #endregion
    }
}
