/*
 * Pairs a shape of one of three concrete kinds with a logic type and a direction vector, and reads
 * and writes it through a stream or an XML element. Both Load methods first read a numeric shape
 * kind, create the matching shape object, let it load its own data, and then read the direction.
 * The Save methods write in that same order. The logic type is written only to XML and is never
 * read back, so it keeps whatever value a constructor gave it.
 */
using System;
using Utility;
using System.Xml;
using System.Windows.Forms;

namespace ZombieMapEditor
{
    public class CStaticShape : Utility.ISerializable
    {
	    /// <summary>
	    /// NUM_TYPES has the value 3, one past the last real kind.
	    /// </summary>
	    public enum Type
	    {
		    GEOMETRY = 0,
		    TRIGGER,
		    FORCE_EMITTER,
		
		    NUM_TYPES
	    };

        protected Type m_Type;
        protected CShape m_Shape;
        
        protected Vec2 m_Direction;
	    
        public Type LogicType
        {
            get
            {
                return m_Type;
            }
        }
        public CShape Shape
        {
            get
            {
                return m_Shape;
            }
            set
            {
                m_Shape = value;
            }
        }
        public Vec2 Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                m_Direction = value;
            }
        }

        /// <summary>
        /// A new shape points along (1, 0) and has no shape object until one is set or loaded.
        /// </summary>
        public CStaticShape(Type type)
        {
            m_Type = type;
            m_Direction.X = 1.0f;
            m_Direction.Y = 0.0f;
        }

        /// <summary>
        /// The source's shape is taken through Clone rather than by sharing its reference.
        /// </summary>
        public CStaticShape(CStaticShape shape)
        {
            m_Shape = shape.Shape.Clone();
            m_Type = shape.LogicType;
            m_Direction = shape.Direction;
        }

        public virtual CStaticShape Clone()
        {
            return new CStaticShape(this);
        }


        public virtual bool Load(Utility.IStream stream)
        {
            bool success = true;

            int iShapeType = 0;
            CShape pShape = null;
            // The stream holds the shape kind as an integer ahead of the shape's own data, and the
            // kind selects which subclass is created to read that data.
            stream.ReadInt(ref iShapeType);
			switch((CShape.ShapeType)iShapeType)
			{
				case CShape.ShapeType.RECT: pShape = new CRect(); break;
				case CShape.ShapeType.CIRCLE: pShape = new CCircle(); break;
				case CShape.ShapeType.ORECT: pShape = new CORect(); break;
			}

            success &= pShape.Load(stream);

            m_Shape = pShape;
            

            // Direction follows the shape data, in the order Save writes it.
            success &= m_Direction.Load(stream);

            return success;
        }

        public virtual bool Save(Utility.IStream stream)
        {
            bool success = true;

            stream.AddComment("Static Shape");

            // The kind is written first so that Load can pick the subclass before it reads the
            // shape.
            int iShapeType = (int)m_Shape.Shape;
            
			success &= stream.WriteInt(iShapeType);
			success &= m_Shape.Save(stream);
			
            success &= m_Direction.Save(stream);

            return success;
        }

        public virtual bool Save(System.Xml.XmlElement node)
        {
            node.SetAttribute("logicTypeID", ((int)m_Type).ToString());

            XmlElement shapeNode = node.OwnerDocument.CreateElement("shape");
            node.AppendChild(shapeNode);
            m_Shape.Save(shapeNode);

            XmlElement directionNode = node.OwnerDocument.CreateElement("direction");
            node.AppendChild(directionNode);
            m_Direction.Save(directionNode);

            return true;
        }
        public virtual bool Load(System.Xml.XmlElement node)
        {
            // Children are found by position: the first must be the shape element carrying a
            // shapeTypeID attribute, and the second the direction, in the order Save appends them.
            XmlElement shapeNode = (XmlElement)node.ChildNodes[0];
            int iShapeType = int.Parse(shapeNode.GetAttribute("shapeTypeID"));
            switch ((CShape.ShapeType)iShapeType)
            {
                case CShape.ShapeType.RECT: m_Shape = new CRect(); break;
                case CShape.ShapeType.CIRCLE: m_Shape = new CCircle(); break;
                case CShape.ShapeType.ORECT: m_Shape = new CORect(); break;
            }
            m_Shape.Load(shapeNode);

            XmlElement directionNode = (XmlElement)node.ChildNodes[1];
            m_Direction.Load(directionNode);

            return true;
        }
    }
}
