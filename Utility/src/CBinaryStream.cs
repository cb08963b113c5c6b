/*
 * Reads and writes chars, ints, floats and length-prefixed strings as binary data, through a
 * writer and a reader that share one FileStream and so share one position. Open must succeed
 * first; the Read and Write methods return false when no file has been opened. A value must be
 * read back with the same type and in the same order it was written, since the bytes carry no type
 * tags.
 */
using System;
using System.IO;

namespace Utility
{
    public class CBinaryStream : IStream
    {
        private FileStream m_Stream;
        private BinaryWriter m_Writer;
        private BinaryReader m_Reader;
        public CBinaryStream()
		{
        }
        ~CBinaryStream()
        {
            Close();
        }
        public void Close()
        {
            if (m_Stream != null)
            {
                m_Stream.Close();
            }
        }
		public bool Open(string szFileName, bool bCreate)
		{
            // Releases any file already open, so reopening the same object does not keep the old
            // handle.
            Close();
            try
            {
                // One read-write handle serves both directions. With bCreate the file is emptied,
                // so rewriting a shorter file leaves no trailing data.
                m_Stream = new FileStream(szFileName, bCreate ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite);
                m_Writer = new BinaryWriter(m_Stream);
                m_Reader = new BinaryReader(m_Stream);
                return true;
            }
            catch (Exception ex)
            {
                // The exception message is printed and the caller only sees false.
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads need only an open stream; reading past the end is not turned into false, as
        /// BinaryReader then throws EndOfStreamException.
        /// </summary>
        private bool ReadErrorCheck()
        {
            if (m_Stream == null)
            {
                return false;
            }
            return true;
        }
        private bool WriteErrorCheck()
        {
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
            m_Writer.Write(c);
            // Flushing after each value sends it to the file at once rather than leaving it in the
            // writer.
            m_Writer.Flush();
            return true;
        }
        public bool WriteInt(int i)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            // An int always takes four bytes, least significant byte first.
            m_Writer.Write(i);
            m_Writer.Flush();
            return true;
        }
        public bool WriteFloat(float f)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            m_Writer.Write(f);
            m_Writer.Flush();
            return true;
        }
        public bool WriteString(string sz)
        {
            if (!WriteErrorCheck())
            {
                return false;
            }
            // The string is preceded by its length, which ReadString uses to know where the string
            // ends.
            m_Writer.Write(sz);
            m_Writer.Flush();
            return true;
        }

		public bool ReadChar(ref char c)
		{
            if(!ReadErrorCheck())
            {
                return false;
            }
			
			c = m_Reader.ReadChar();
			return true;        
        }
		public bool ReadInt(ref int i)
		{
            if(!ReadErrorCheck())
            {
                return false;
            }
            i = m_Reader.ReadInt32();
            return true;        
        }
		public bool ReadFloat(ref float f)
		{
            if(!ReadErrorCheck())
            {
                return false;
            }
            f = m_Reader.ReadSingle();
            return true;        
        }
        public bool ReadString(ref string sz)
        {
            if (!ReadErrorCheck())
            {
                return false;
            }
            sz = m_Reader.ReadString();
            return true;
        }
        
        public int GetPosition()
        {
            // Returns the byte offset shared by reads and writes, cast from long to int.
            return (int)m_Stream.Position;
        }
		public bool SetPosition(int iPosition)
		{
            if (m_Stream == null)
            {
                return false;
            }
            // Moving the position affects the next read and the next write alike.
            m_Stream.Position = iPosition;
            return true;
        }

		public void Reset()
		{
            m_Stream.Position = 0;
        }

		public bool AddComment(string szComment)
		{
			// The binary format has no place for comments, so nothing is written and false is
			// returned.
			return false;
		}
    }
}
