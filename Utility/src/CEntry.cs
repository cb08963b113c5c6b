/*
 * Holds a numbered, named entry with an associated file path, and saves it to or loads it from a
 * stream as an int followed by two strings. The XML forms do nothing and return false.
 */
using System.Xml;

namespace Utility
{
    public class CEntry : ISerializable
    {
        private int m_iID;
        private string m_szName;
        private string m_szFile;

        public int ID
        {
            get
            {
                return m_iID;
            }
            set
            {
                m_iID = value;
            }
        }
        public string EntryName
        {
            get
            {
                return m_szName;
            }
            set
            {
                m_szName = value;
            }
        }
        public string File
        {
            get
            {
                return m_szFile;
            }
            set
            {
                m_szFile = value;
            }
        }

        public CEntry()
        {
            // A new entry shows as Unnamed and has an empty file path until both are set.
            this.EntryName = "Unnamed";
            this.File = "";
        }

        /// <summary>
        /// The entry's text form is its name.
        /// </summary>
        public override string ToString()
        {
            return EntryName;
        }
        public bool Save(IStream stream)
        {
            bool bSuccess = true;
            // Load must read the fields back in this same order: ID, name, file.
            bSuccess &= stream.WriteInt(m_iID);
            bSuccess &= stream.WriteString(m_szName);
            bSuccess &= stream.WriteString(m_szFile);
            return bSuccess;
        }
        public bool Load(IStream stream)
        {
            bool bSuccess = true;
            bSuccess &= stream.ReadInt(ref m_iID);
            bSuccess &= stream.ReadString(ref m_szName);
            bSuccess &= stream.ReadString(ref m_szFile);
            return bSuccess;
        }
        public bool Save(XmlElement node)
        {
            return false;
        }
        public bool Load(XmlElement node)
        {
            return false;
        }
    }
}
