/*
 * Pairs a document's file name with its status, which is modified, updated or empty; the struct
 * stores both as given and checks neither.
 */
namespace Utility
{
    public struct tDocument 
    {
        public enum DOCUMENT_STATUS
        {
            MODIFIED,
            UPDATED,
            EMPTY
        }
        DOCUMENT_STATUS m_Status;
        private string m_szFile;

        public DOCUMENT_STATUS Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        public string File
        {
            get { return m_szFile; }
            set { m_szFile = value; }
        }
    }
}
