/*
 * Reads a stream one byte at a time and splits it into lines ended by CR LF, each returned as a
 * raw byte array. ReadException pairs a message with a ReadReplyCode.
 */
using System;
using System.Collections;
using System.IO;

namespace ObleRen.Ftp
{

	public class ReadException : Exception
	{
		private ReadReplyCode m_ReadReplyCode;

		public ReadException(ReadReplyCode code, string message) : base(message)
		{
			this.m_ReadReplyCode = code;
		}

		public ReadReplyCode ReadReplyCode
		{
			get { return m_ReadReplyCode; }
		}
	}

	public class StreamLineReader
	{
		private Stream m_StrmSource;

		public StreamLineReader (Stream strmSource)
		{
			m_StrmSource = strmSource;
		}


        /// <summary>
        /// Returns the bytes before the first CR LF pair and drops the pair, so "AB\r\n" yields two
        /// bytes. A lone CR or LF stays in the line. At end of stream the remaining bytes come back
        /// as they are, and null means nothing was left to read.
        /// </summary>
        public byte[] ReadLine()
        {
            ArrayList databuffer = new ArrayList();
            byte prevByte = 0;
            int currByte = m_StrmSource.ReadByte();

            while (currByte > -1)
            {
                databuffer.Add((byte) currByte);

                if (prevByte == 13 && (byte) currByte == 10)
                {
                    byte[] byteBuffer = new byte[databuffer.Count - 2];
                    databuffer.CopyTo(0, byteBuffer, 0, databuffer.Count - 2);

                    return byteBuffer;
                }
                prevByte = (byte) currByte;
                currByte = m_StrmSource.ReadByte();
            }

            if (databuffer.Count > 0)
            {
                byte[] lastBuffer = new byte[databuffer.Count];
                databuffer.CopyTo(0, lastBuffer, 0, databuffer.Count);

                return lastBuffer;
            }

            return null;
        }
    }
}
