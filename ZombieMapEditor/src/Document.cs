/*
 * Holds the open map's file name and an up-to-date flag. The name starts empty and the flag starts
 * true, and nothing here changes either value on its own.
 */
namespace ZombieMapEditor
{
    public class Document
    {
        private bool m_bUpToDate;
        private string m_szFileName;

        public bool UpToDate
        {
            get
            {
                return m_bUpToDate;
            }
            set
            {
                m_bUpToDate = value;
            }
        }
        public string FileName
        {
            get
            {
                return m_szFileName;
            }
            set
            {
                m_szFileName = value;
            }
        }

        public Document()
        {
            m_bUpToDate = true;
            m_szFileName = "";
        }
    }
}
