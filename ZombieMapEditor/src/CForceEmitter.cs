using System;
using System.Globalization;
using System.Xml;

using Utility;

namespace ZombieMapEditor
{
    public class CForceEmitter : CStaticShape
    {
        //member vars
        //magnitude of force
        private float m_fAmount;

        //setters/getters
        public float Amount{
            get{
                return m_fAmount;
            }set{
                m_fAmount = value;
            }
        }

        //constructor
        public CForceEmitter()
            :base( CStaticShape.Type.FORCE_EMITTER )
        {
            m_fAmount = 0.0f;
        }
        
        //copy constructor
        public CForceEmitter(CForceEmitter emitter)
            :base( emitter )
        {
            m_fAmount = emitter.Amount;
        }

        //clone
        public override CStaticShape Clone(){
            return new CForceEmitter(this);
        }

        //load
        public override bool Load(IStream stream){
            bool ret = true;
    
            //call base class version
            ret &= base.Load(stream);
    
            //read in the force amount
            ret &= stream.ReadFloat(ref m_fAmount);
    
            return ret;
        }
    
        //save
        public override bool Save(IStream stream){
            bool ret = true;
    
            //call the base class version
            ret &= base.Save(stream);
    
            //store a comment
            stream.AddComment("Force Emitter");
    
            //write out the magnitude of the force being emitted
            ret &= stream.WriteFloat(m_fAmount);
    
            return ret;
        }

        //save
        public override bool Save(XmlElement node){
            //call the base class version
            base.Save(node);
            XmlElement emitter_node = node.OwnerDocument.CreateElement("emitterInfo");
            node.AppendChild(emitter_node);
            // The amount is written in the invariant culture, and Load reads it back the same way,
            // so a file reads the same on any machine.
            emitter_node.SetAttribute("amount", m_fAmount.ToString(CultureInfo.InvariantCulture));
            
            return true;
        }

        //load
        public override bool Load(XmlElement node){
            //call the base class version
            base.Load( node );

            // A node without emitterInfo fails the load but keeps the base fields already read.
            XmlNode emitter_node = node.SelectSingleNode("emitterInfo");
            if(emitter_node == null){
                return false;
            }
            XmlElement element = (XmlElement)emitter_node;

            //read in the magnitude of the force being emitted
            m_fAmount = float.Parse(element.GetAttribute("amount"), CultureInfo.InvariantCulture);
            
            return true;
        }

    }
}
