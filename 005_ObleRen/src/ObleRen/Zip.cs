using System;
using System.Collections;
using System.IO;
using System.IO.Compression;

namespace ObleRen.Zip
{
	/// <summary>
	/// One entry of a zip file. Names may use '\' as the separator; they are stored with '/'.
	/// </summary>
	public class ZipEntry
	{
		public string Name;
		public DateTime ModifiedTime = DateTime.Now;

		public ZipEntry(string name)
		{
			Name = name;
		}

		public bool IsDirectory
		{
			get { return Name.EndsWith("/") || Name.EndsWith("\\"); }
		}
	}

	/// <summary>
	/// Writes a zip file entry by entry: AddEntry starts an entry and Write adds bytes to it until
	/// the next AddEntry or Close.
	/// </summary>
	public class ZipWriter
	{
		ZipArchive archive;
		Stream current;

		public ZipWriter(string filename)
		{
			archive = new ZipArchive(File.Open(filename, FileMode.Create), ZipArchiveMode.Create);
		}

		public void AddEntry(ZipEntry entry)
		{
			CloseEntry();
			ZipArchiveEntry e = archive.CreateEntry(entry.Name.Replace('\\', '/'), CompressionLevel.Optimal);
			e.LastWriteTime = entry.ModifiedTime;
			if (!entry.IsDirectory)
				current = e.Open();
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			if (current == null)
				throw new InvalidOperationException("No zip entry has been added to write to");
			current.Write(buffer, offset, count);
		}

		void CloseEntry()
		{
			if (current != null)
				current.Close();
			current = null;
		}

		public void Close()
		{
			CloseEntry();
			archive.Dispose();
		}
	}

	/// <summary>
	/// Reads a zip file entry by entry: MoveNext steps to the next entry, Current describes it and
	/// Read returns its bytes.
	/// </summary>
	public class ZipReader
	{
		ZipArchive archive;
		int index = -1;
		Stream current;
		ArrayList entries = new ArrayList();

		public ZipReader(string filename)
		{
			archive = new ZipArchive(File.OpenRead(filename), ZipArchiveMode.Read);
			foreach (ZipArchiveEntry e in archive.Entries)
			{
				ZipEntry entry = new ZipEntry(e.FullName);
				entry.ModifiedTime = e.LastWriteTime.DateTime;
				entries.Add(entry);
			}
		}

		public ICollection Entries
		{
			get { return entries; }
		}

		public ZipEntry Current
		{
			get { return (ZipEntry)entries[index]; }
		}

		public bool MoveNext()
		{
			if (current != null)
				current.Close();
			current = null;
			if (index + 1 >= entries.Count)
				return false;
			index++;
			if (!Current.IsDirectory)
				current = archive.Entries[index].Open();
			return true;
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			if (current == null)
				return 0;
			return current.Read(buffer, offset, count);
		}

		public void Close()
		{
			if (current != null)
				current.Close();
			current = null;
			archive.Dispose();
		}
	}
}
