using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Utility;

namespace ZombieMapEditor
{
    public class CStaticGeometry : ISerializable
    {
        //member vars
        //list of static geometry objects
        private List<CStaticShape> m_Geometry;

        //setters/getters

        //geometry list
        public List<CStaticShape> Geometry{
            get{
                return m_Geometry;
            }
        }

        //constructor
        public CStaticGeometry(){
            m_Geometry = new List<CStaticShape>();
        }

        //delete a shape
        public void DeleteShape(CStaticShape shape){
            // Removal is by reference and stops at the first match; the cached length is safe
            // because the loop returns right after removing.
            for(int i = 0, length = m_Geometry.Count; i < length; i++)
            {
                //remove if shape exists
                if(shape == m_Geometry[i]){
                    m_Geometry.RemoveAt(i);
                    return;
                }
            }
        }
        
        //add a shape
        public void AddShape(CStaticShape shape){
            m_Geometry.Add(shape);
        }
        
        //load the static geometry
        public bool Load(IStream stream){
            bool ret = true;
            //number of shapes in data
            int count = 0;
        
            //load the count
            stream.ReadInt(ref count);
        
            //type of the shape being loaded
            int shape_type = 0;
            //load each shape in
            CStaticShape shape = null;
            for(int i = 0; i < count; i++){
                //first read in the type 
                //based on type of the shape we need to initialize it properly
                stream.ReadInt(ref shape_type);
                // An unknown type leaves shape null or set to the previous shape, so the next Load
                // call depends on this list staying complete.
                switch((CStaticShape.Type)shape_type)
                {
                    case CStaticShape.Type.GEOMETRY:
                        shape = new CStaticShape(CStaticShape.Type.GEOMETRY);
                        break;
                    case CStaticShape.Type.TRIGGER:
                        shape = new CTrigger();
                        break;
                    case CStaticShape.Type.FORCE_EMITTER:
                        shape = new CForceEmitter();
                        break;
                }
                //then call its individual load method
                ret &= shape.Load(stream);
                //add the shape to the list
                m_Geometry.Add(shape);
            }
        
            return ret;
        }
        
        //save the static geometry
        public bool Save(IStream stream){
            bool ret = true;
            //comments will be ingored back on load
            stream.AddComment("Static Geometry");
        
            //write out the number of shapes
            int count = m_Geometry.Count;
            stream.WriteInt(count);
            for(int i = 0; i < count; i++){
                //write out the type of shape this is
                stream.WriteInt((int)m_Geometry[i].LogicType);
                ret &= m_Geometry[i].Save(stream);
            }

            return ret;
        }
        
        //save this object
        public bool Save(XmlElement node){
            // The count attribute tells Load how many children to read.
            node.SetAttribute("count", m_Geometry.Count.ToString());
            //write out the number of shapes
            XmlElement shape_node = null;
        
            for(int i = 0; i < m_Geometry.Count; i++){
                shape_node = node.OwnerDocument.CreateElement("staticShape");
                node.AppendChild(shape_node);
                m_Geometry[i].Save(shape_node);
            }
        
            return true;
        }
        
        //load this object
        public bool Load(XmlElement node){
            //number of shapes in data
            int count = int.Parse(node.GetAttribute("count"));
            //node of the shape being loaded
            XmlElement shape_node = null;
        
            //load each object in
            for(int i = 0; i < count; i++){
                CStaticShape shape = null;

                // Children are read by position, so the shape elements must be the node's only
                // children and in saved order.
                shape_node = (XmlElement)node.ChildNodes[i];
                // logicTypeID is expected to be written by the shape's own Save, since this method
                // writes no type itself.
                int shape_type = int.Parse(shape_node.GetAttribute("logicTypeID"));
                
                // An unknown type leaves shape null.
                switch((CStaticShape.Type)shape_type)
                {
                    case CStaticShape.Type.GEOMETRY:
                        shape = new CStaticShape(CStaticShape.Type.GEOMETRY);
                        break;
                    case CStaticShape.Type.FORCE_EMITTER:
                        shape = new CForceEmitter();
                        break;
                    case CStaticShape.Type.TRIGGER:
                        shape = new CTrigger();
                        break;
                }
                shape.Load(shape_node);
                m_Geometry.Add(shape);
            }
        
            return true;
        }
    }
}
