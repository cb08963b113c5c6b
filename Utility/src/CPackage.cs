/*
 * Holds a list of CEntry objects, finds entries by ID or name, and assigns IDs as entries are
 * added. It saves and loads the list as a count followed by each entry's own binary data; the XML
 * methods only return false.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Utility
{
    public class CPackage : ISerializable
    {
         #region Variables

        List<CEntry> m_Entries;
        #endregion
        #region Properties

        public List<CEntry> Entries
        {
            get { return m_Entries; }
        }
        #endregion
        #region Constructors

        public CPackage()
        {
            m_Entries = new List<CEntry>();
        }
        #endregion
        #region Methods

        /// <summary>
        /// Linear search; returns the first match, or null when none has this ID.
        /// </summary>
        public CEntry FindEntry(int entryID)
        {
            foreach (CEntry oEntry in m_Entries)
            {
                if (oEntry.ID == entryID)
                    return oEntry;
            }
            return null;
        }

        public CEntry FindEntry(string entryName)
        {
            foreach (CEntry oEntry in m_Entries)
            {
                // Plain string equality, so the match is case-sensitive; returns null when no name
                // matches.
                if (oEntry.EntryName == entryName)
                    return oEntry;
            }
            return null;
        }

        public void AddEntry(CEntry entry)
        {
            // The new ID is one more than the largest existing ID, or 0 for an empty list. With
            // IDs 0 and 3 present the new entry gets 4. Any ID the entry already had is
            // overwritten.
            int nID = -1;
            foreach (CEntry oEntry in m_Entries)
            {
                if (oEntry.ID > nID)
                    nID = oEntry.ID;
            }
            entry.ID = nID + 1;
            m_Entries.Add(entry);
        }

        public void RemoveEntry(CEntry entry)
        {
            m_Entries.Remove(entry);
        }
        #endregion
        #region Serialization

        public bool Save(IStream stream)
        {
            bool okay = true;
            // The count comes first so Load knows how many entries follow.
            okay &= stream.WriteInt(m_Entries.Count);
            foreach (CEntry oEntry in m_Entries)
            {
                okay &= oEntry.Save(stream);
            }
            return okay;
        }

        /// <summary>
        /// Appends to any entries already present rather than replacing them. A failed read stops
        /// the load and returns false; the entry it was reading is not added.
        /// </summary>
        public bool Load(IStream stream)
        {
            // If reading the count fails, the loop never runs; a negative count also gives zero
            // iterations. Entries are added directly, not through AddEntry, so no ID is assigned
            // here.
            Int32 count = -1;
            bool okay = stream.ReadInt(ref count);
            for (Int32 i = 0; okay && i < count; ++i)
            {
                CEntry entry = new CEntry();
                okay = entry.Load(stream);
                if (okay)
                    m_Entries.Add(entry);
            }
            return okay;
        }

        public bool Save(XmlElement node)
        {
            return false;
        }

        public bool Load(XmlElement node)
        {
            return false;
        }
        #endregion
    }
}
