/*
 * Stores values as text lines in a file, one value per line, through the same IStream calls as the
 * binary stream, so a caller can save to either format. Writing turns each value into
 * invariant-culture text and flushes it; reading skips comment lines and parses the next line into
 * the requested type. Values come back only in the order they were written, since a line carries
 * no type.
 */
using System;
using System.Globalization;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Text stream with one value per line. Lines starting with "//" are treated as comments and
    /// skipped on read.
    /// </summary>
    public class CScriptStream : IStream 
    {
        private FileStream m_Stream;
        private StreamWriter m_Writer;
        private StreamReader m_Reader;

        public CScriptStream()
        {
        }
        ~CScriptStream()
        {
            Close();
        }
		/// <summary>
		/// With bCreate the file is created or emptied and opens for read and write. Without
		/// bCreate it is read-only and there is no writer.
		/// </summary>
		public bool Open(string szFileName, bool bCreate)
		{
            try
            {
                // The reader is built in both modes, so the read and position calls also work on a
                // file opened for writing.
                if (bCreate)
                {
                    m_Stream = new FileStream(szFileName, FileMode.Create, FileAccess.ReadWrite);
                    m_Writer = new StreamWriter(m_Stream);
                    m_Reader = new StreamReader(m_Stream);
                }
                else
                {
                    m_Stream = new FileStream(szFileName, FileMode.Open, FileAccess.Read);
                    m_Reader = new StreamReader(m_Stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }

		}
		/// <summary>
		/// The writer and reader are closed before the file stream they wrap; the writer exists
		/// only in create mode, so it is checked for null.
		/// </summary>
		public void Close()
		{
            if (m_Stream == null)
            {
                return;
            }
            if (m_Writer != null)
            {
                m_Writer.Close();
            }
            if (m_Reader != null)
            {
                m_Reader.Close();
            }
            m_Stream.Close();
		}
        private void WriteValue(object obj)
        {
            // Numbers are written in the invariant culture, so a file reads the same on any machine.
            m_Writer.WriteLine(Convert.ToString(obj, CultureInfo.InvariantCulture));
            // Flushing each line puts it in the file at once, so nothing waits in the writer when
            // the position is moved.
            m_Writer.Flush();
        }
        private bool WriteErrorCheck()
        {
            // A file opened without bCreate is read-only, so CanWrite is false and every write
            // returns false.
            if (m_Stream == null || !m_Stream.CanWrite)
            {
                return false;
            }
            return true;
        }
        public bool WriteChar(char c)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            WriteValue(c);
            return true;
        }
        public bool WriteInt(int i)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            WriteValue(i);
            return true;
        }
        public bool WriteFloat(float f)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            WriteValue(f);
            return true;
        }
        public bool WriteString(string sz)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            WriteValue(sz);
            return true;
        }
        public bool AddComment(string szComment)
        {
            // The "// " prefix makes GetValue skip this line on reading, so a comment never takes
            // the place of a value.
            return WriteString("// " + szComment);
        }

        private bool ReadErrorCheck()
        {
            // With no open file the check stops before the reader is touched; at the end of the
            // file it returns false.
            if (m_Stream == null || m_Reader.EndOfStream)
            {
                return false;
            }
            return true;
        }
        private string GetValue()
        {
            string line;
            // Comments start with "//", as AddComment writes them; a value may start with one '/',
            // as a Unix path does.
            do
            {
                line = m_Reader.ReadLine();
            }
            while (line != null && line.StartsWith("//"));
            // Null means the end of the file was reached, possibly after trailing comments.
            return line;
        }
		public bool ReadChar(ref char c)
		{
            if(!ReadErrorCheck())
            {
                return false;
            }
            
            string szValue = GetValue();
            if(szValue == null)
            {
                return false;
            }
            // Only the first character of the line is used.
            c = szValue.ToCharArray()[0];
            return true;
        }
        public bool ReadInt(ref int i)
        {
            if (!ReadErrorCheck())
            {
                return false;
            }

            string szValue = GetValue();
            if (szValue == null)
            {
                return false;
            }
            i = int.Parse(szValue);
            return true;
        }
        public bool ReadFloat(ref float f)
        {
            if (!ReadErrorCheck())
            {
                return false;
            }

            string szValue = GetValue();
            if (szValue == null)
            {
                return false;
            }
            // Floats are parsed in the invariant culture to match how WriteValue wrote them.
            f = float.Parse(szValue, CultureInfo.InvariantCulture);
            return true;
        }
        public bool ReadString(ref string sz)
        {
            if (!ReadErrorCheck())
            {
                return false;
            }

            string szValue = GetValue();
            if (szValue == null)
            {
                return false;
            }
            sz = szValue;
            return true;
        }
        
        public int GetPosition()
        {
            if (m_Stream == null)
            {
                // -1 marks a stream that was never opened.
                return -1;
            }
            return (int)m_Stream.Position;
        }
        public bool SetPosition(int iPosition)
        {
            if (m_Stream == null)
            {
                return false;
            }
            m_Stream.Position = iPosition;
            // The reader's buffer holds text from the old position.
            m_Reader.DiscardBufferedData();
            return true;
        }
        public void Reset()
        {
            if (m_Stream == null)
            {
                return;
            }
            // As in SetPosition, the reader's buffer is dropped so that reading restarts at the
            // first line.
            m_Stream.Position = 0;
            m_Reader.DiscardBufferedData();
        }
    }
}
