/*
 * Abstract base for drawable shapes: it keeps the kind, position and colour, and leaves hit
 * testing, drawing and cloning to each kind. Its Save and Load handle the position, and a subclass
 * calls them first, then handles its own fields in the same order.
 */
using System.Drawing;
using System.Xml;

namespace Utility
{
    public abstract class CShape : ISerializable
    {
        public enum ShapeType
        {
            RECT,
            CIRCLE,
            ORECT
        }
        protected ShapeType m_ShapeType;
        protected Vec2 m_Position;
        protected Color m_Color;

        public CShape.ShapeType Shape { get { return m_ShapeType; } }
        public Vec2 Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public CShape(ShapeType shapeType)
        {
            m_ShapeType = shapeType;
        }
        /// <summary>
        /// Copies the kind, position and colour; CCircle.Clone reaches this through its own copy
        /// constructor.
        /// </summary>
        public CShape(CShape shape)
        {
            m_ShapeType = shape.Shape;
            m_Position = shape.Position;
            m_Color = shape.Color;
        }
        public void Translate(Vec2 translation)
        {
            m_Position += translation;
        }
        
        public abstract bool PointIntersection(Point point);
        public abstract void Render(Graphics g, Color color);
        public abstract CShape Clone();
        public virtual bool Load(IStream stream)
        {
            bool bSuccess = true;
            bSuccess &= m_Position.Load(stream);
            return bSuccess;
        }
        public virtual bool Save(IStream stream)
        {
            bool bSuccess = true;
            bSuccess &= m_Position.Save(stream);
            return bSuccess;
        }


        public virtual bool Save(XmlElement node)
        {
            // The kind is written as its enum number, so reordering ShapeType changes what saved
            // files mean.
            node.SetAttribute("shapeTypeID", ((int)m_ShapeType).ToString());
            XmlElement position = node.OwnerDocument.CreateElement("position");
            // The position is appended as the first child, which Load reads back as FirstChild and
            // subclasses count on when they look for their own children.
            node.AppendChild(position);

            m_Position.Save(position);
            return true;
        }
        public virtual bool Load(XmlElement node)
        {
            XmlElement position = (XmlElement)node.FirstChild;
            m_Position.Load(position);
            return true;
        }
    }
}
