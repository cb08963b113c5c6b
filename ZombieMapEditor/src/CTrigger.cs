using System;
using System.Windows.Forms;
using System.Xml;

using Utility;

namespace ZombieMapEditor
{
    /*
     * Triggers - area where specific events occur
     *  -finishes a level
     */
    public class CTrigger : CStaticShape
    {
        //the idea of trigger types can be further subdivided into number of 
        // firings, speed and direction?, random or set drop choice, etc
        public enum TRIGGER_TYPES
        {
            EXIT = 0,
        }

        //trigger types
        TRIGGER_TYPES m_TriggerType;

        //setters/getters

        //trigger type
        public TRIGGER_TYPES TriggerType{
            get{
                return m_TriggerType;
            }
            set{
                m_TriggerType = value;
            }
        }
        
        //constructor
        public CTrigger()
            :base( CStaticShape.Type.TRIGGER )
        {
        }
        
        //copy constructor
        public CTrigger(CTrigger trigger)
            :base( trigger )
        {
            m_TriggerType = trigger.TriggerType;
        }
        
        //clone this object
        public override CStaticShape Clone()
        {
            return new CTrigger(this);
        }
        
        //save this object
        public override bool Save(IStream stream)
        {
            bool ret = true;
            
            //call base class version
            ret &= base.Save(stream);
            //add comment
            stream.AddComment("Trigger");
            
            //write out the trigger type
            ret &= stream.WriteInt((int)m_TriggerType);
            
            return ret;
        }
        
        //load this object
        public override bool Load(IStream stream)
        {
            bool ret = true;
            
            //call base class version
            ret &= base.Load(stream);
            
            int trigger_type = 0;
            //read in the trigger type
            ret &= stream.ReadInt(ref trigger_type);
            // An integer outside the enum is kept as-is, since the cast does not check it.
            m_TriggerType = (TRIGGER_TYPES)trigger_type;
            
            return ret;
        }

        
        //save this object
        public override bool Save(XmlElement node)
        {
            //call base class version
            base.Save(node);

            //create a new child
            XmlElement trigger_node = node.OwnerDocument.CreateElement("triggerInfo");
            // The trigger type sits in its own child element beside the base class's data.
            node.AppendChild(trigger_node);

            //write out the trigger type
            trigger_node.SetAttribute("triggerTypeID", ((int)m_TriggerType).ToString());
            
            return true;
        }
        
        //load this object
        public override bool Load(XmlElement node)
        {
            //call base class version
            base.Load(node);

            XmlNode trigger_node = node.SelectSingleNode("triggerInfo");
            // A node without triggerInfo fails the load but keeps the base fields already read.
            if(trigger_node == null){
                return false;
            }
            XmlElement element = (XmlElement)trigger_node;
            
            //read in the trigger type
            int trigger_type = int.Parse(element.GetAttribute("triggerTypeID"));
            m_TriggerType = (TRIGGER_TYPES)trigger_type;
            
            return true;
        }
    }
}
