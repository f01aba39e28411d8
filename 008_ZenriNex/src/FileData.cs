/*
 * Holds file content that may live in a byte buffer, an open stream, or a file name that is opened
 * only when first needed. Reading Bytes drains any stream into the buffer and closes it; after
 * that, FileStream hands out new memory streams over the buffer. Assigning either property
 * discards the other form. The content can be turned into and parsed back from a text form made of
 * a header with the file name and content type followed by Base64 data. Through ICelFileStream it
 * is exposed as a single whole block.
 */
namespace ZenriNex {
using Radeo.Utilities;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

	public class FileData : ICelFileStream, IDisposable {
		public string FileName;
		public string ContentType;


		byte[] buffer;

		/// <summary>
		/// On first read, a pending file is opened and the stream is copied from position 0 for
		/// stream.Length bytes into buffer and then closed, so later reads return the cached array.
		/// </summary>
		public byte[] Bytes { 
			get { 
				if (delayedFile != null) {
					stream = System.IO.File.Open(delayedFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					delayedFile = null;
				}
                if (stream != null) {
                    stream.Seek(0, SeekOrigin.Begin);
                    BinaryReader reader = new BinaryReader(stream);
                    MemoryStream ms = new MemoryStream();
                    Radeo.Utilities.Utility.CopyStream(stream, ms, null, stream.Length);
                    buffer = ms.ToArray();
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    return buffer;
                } else
				    return buffer;
			} 
			set { 
				if (stream != null) stream.Dispose();
				stream = null;
				buffer = value;
			} 
		}

		Stream stream;		
		/// <summary>
		/// When a buffer exists, each read returns a new MemoryStream over it; otherwise the single
		/// underlying stream is returned, so all callers share its position.
		/// </summary>
		public System.IO.Stream FileStream { 
			get { 
				if (buffer != null)
					return new MemoryStream(buffer);
				else {
					if (delayedFile != null) {
						stream = System.IO.File.Open(delayedFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						delayedFile = null;
					}
					return stream;
				}
			} 
			set { 
				buffer = null;
				if (stream != null) stream.Dispose();
				stream = value;
			} 
		}

		/// <summary>
		/// Set by the file-name constructor when openNow is false; cleared once Bytes or FileStream
		/// opens the file for reading with ReadWrite sharing.
		/// </summary>
		string delayedFile = null;

		/// <summary>
		/// The length of the content in bytes; 0 when there is none.
		/// </summary>
		public long Size {
			get {
				byte[] data = Bytes;
				return data == null ? 0 : data.Length;
			}
		}

		string ICelFileStream.SuggestedName { get { return FileName; } }

		/// <summary>
		/// Only a read starting at position 0 is accepted; the whole content is returned at once
		/// and position moves to its length, e.g. 1,024 bytes leaves position at 1024.
		/// </summary>
		byte[] ICelFileStream.GetData(int maxSize, ref long position) {
			if (position != 0)
				throw new NotSupportedException();

			byte[] abc = Bytes;
			if (abc == null)
				throw new ApplicationException("File data is empty");
			position = abc.Length;
			return abc;
		}

		void ICelFileStream.SetData(ref long position, byte[] data) {
			if (position != 0)
				throw new NotSupportedException();
			Bytes = data;
		}

		string ICelFileStream.ContentType { get { return ContentType; } }

		/// <summary>
		/// The output looks like |FILE|name|type| followed by Base64; no content gives an empty
		/// string, for which FromString returns null.
		/// </summary>
		public string ConvertToString() {
			if (Bytes == null) return "";
			StringBuilder sb = new StringBuilder();
			sb.Append("|FILE|" + FileName + "|" + ContentType + "|");
			sb.Append(Convert.ToBase64String(Bytes));			
			return sb.ToString();
		}

		public override string ToString() { 
			return Path.GetFileName(FileName);
		}

		public FileData(System.IO.Stream stream) {
			this.stream = stream;
		}

		public FileData() {
		}

        public FileData(string fileName, bool openNow) {
            if (openNow) {
                FileStream = new System.IO.FileStream(fileName, FileMode.Open);
            } else {
                delayedFile = fileName;
            }
        }

		public static FileData FromString(string str) { 
            string hdr = "|FILE|";
			if (!str.StartsWith(hdr)) {
				return null;
			}

            // Only the first 500 characters are split, which is enough to reach the header fields
            // without splitting the whole Base64 body; the Base64 alphabet contains no '|'.
            string data = (str.Length > 500 ? str.Substring(0, 500) : str);
            string[] bits = data.Split('|');
            bool err = false;
            if (bits[0] != "") err = true;
            if (bits[1] != "FILE") err = true;

            FileData ret = new FileData(null);
            ret.FileName = bits[2];
            ret.ContentType = bits[3];

            // This is the offset of the Base64 data: the four header fields plus four separators.
            // For "|FILE|a.txt|text/plain|" it is 0+4+5+10+4 = 23.
            int len = bits[0].Length + bits[1].Length + bits[2].Length + bits[3].Length + 4;

            ret.Bytes = Convert.FromBase64String(str.Substring(len));
			return ret;
		}

		/// <summary>
		/// Lets a string in the |FILE| form be assigned directly to a FileData; any other string
		/// yields null.
		/// </summary>
		public static implicit operator FileData(string str) { 
			return FromString(str);
		}

		/// <summary>
		/// Only an open stream is released; a buffer or a pending file name holds nothing to
		/// release.
		/// </summary>
		void IDisposable.Dispose() {
			if (stream != null) {
				stream.Dispose();
				stream = null;
			}
		}
	}
}
