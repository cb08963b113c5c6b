using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;


using Utility;

namespace ZombieMapEditor
{
    public class CObjectData : ISerializable
    {
        private List<CObject> m_Objects;

        //getter for object list
        public List<CObject> Objects{
            get{
                return m_Objects;
            }
        }

        //constructor
        public CObjectData(){
            m_Objects = new List<CObject>();
        }


        //add an object
        public CObject AddObject(OBJECT_TYPES type, Vec2 position){
        
            // An unknown type leaves obj null, so nothing is added and null is returned.
            CObject obj = null;
            switch(type){
            case OBJECT_TYPES.UNIT:
                obj = new CUnit();
                break;
            case OBJECT_TYPES.DROP:
                obj = new CDrop();
                break;
            case OBJECT_TYPES.SPAWNER:
                obj = new CSpawner();
                break;
            case OBJECT_TYPES.MARKER:
                obj = new CMarker();
                break;
            }
    
            if(obj != null){
                obj.Position = position;
                m_Objects.Add(obj);
            }
            
            return obj;
        }


        /// <summary>
        /// Removal is by reference and stops at the first match; an object not in the list is
        /// ignored.
        /// </summary>
        public void DeleteObject(CObject obj){
            for( int i = 0; i < m_Objects.Count; i++ ){
                
                //remove if object exists
                if(obj == m_Objects[i]){
                    m_Objects.RemoveAt(i);
                    return;
                }
            }
        }
    
        //load the object data
        public bool Load(IStream stream){
            bool ret = true;
            //number of objects in data
            int count = 0;
    
            //load the count
            ret &= stream.ReadInt(ref count);
    
            //load each object in
            CObject obj = null;
            int object_type = 0;
            for(int i = 0; i < count; i++){
                //first read in the type 
                //based on type of the object we need to initialize it properly in the add method
                stream.ReadInt(ref object_type);
    
                // The position is a placeholder; the object's own Load overwrites it.
                obj = AddObject((OBJECT_TYPES)object_type, new Vec2());
                ret &= obj.Load(stream);
            }
    
            return ret;
        }
    
        //save the object data
        public bool Save(IStream stream){
            bool ret = true;
            //comments will be ingored back on load
            stream.AddComment("Map Object Data");
    
            //write out the number of objects
            ret &= stream.WriteInt(m_Objects.Count);
            foreach(CObject obj in m_Objects){
                ret &= obj.Save(stream);
            }
    
            return ret;
        }
        
        //save the object data
        public bool Save(XmlElement node){

            //write out the number of objects
            node.SetAttribute("count", m_Objects.Count.ToString());
            XmlElement obj_node = null;
            for(int i = 0; i < m_Objects.Count; i++){
                obj_node = node.OwnerDocument.CreateElement("object");
                node.AppendChild(obj_node);
                m_Objects[i].Save(obj_node);
            }
    
            return true;
        }
        
        //load the object data
        public bool Load(XmlElement node){
            //number of objects in data
            int count = int.Parse(node.GetAttribute("count"));
            XmlElement obj_node = null;
    
            //load each object in
            CObject obj = null;
            int object_type = 0;
            Vec2 v = new Vec2();

            for(int i = 0; i < count; i++){
                // Children are read by position, so the object elements must be the node's only
                // children and in saved order.
                obj_node = (XmlElement)node.ChildNodes[i];
                //first read in the type 
                //based on type of the object we need to initialize it properly in the add method
                object_type = int.Parse(obj_node.GetAttribute("objectTypeID"));
    
                // The same Vec2 instance is passed to every object here; each Load is expected to
                // set its own position.
                obj = AddObject((OBJECT_TYPES)object_type, v);
                obj.Load(obj_node);
            }
    
            return true;
        }

    }
}
