// Stands in for the IFilter text-extraction library (FilterLibrary.FilterCode.GetTextFromDocument) that
// 005 ObleRen/Index.cs calls when it indexes attached files. It reads the text of plain text, HTML, XML and
// Office Open XML (.docx, .xlsx, .pptx) files itself; any other kind throws, as a missing IFilter does.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace FilterLibrary
{
	public class FilterCode
	{
		/// <summary>
		/// Appends the text of the document at path to sb; the file's extension picks the reader.
		/// </summary>
		public void GetTextFromDocument(string path, ref StringBuilder sb)
		{
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".txt":
				case ".text":
				case ".csv":
				case ".tsv":
				case ".log":
				case ".md":
					sb.Append(File.ReadAllText(path));
					break;
				case ".htm":
				case ".html":
					sb.Append(HtmlText(File.ReadAllText(path)));
					break;
				case ".xml":
					using (Stream stream = File.OpenRead(path))
						AppendXmlText(stream, null, sb);
					break;
				case ".docx":
				case ".docm":
				case ".xlsx":
				case ".xlsm":
				case ".pptx":
				case ".pptm":
					AppendOfficeText(path, sb);
					break;
				default:
					throw new NotSupportedException("No filter is available for " + Path.GetExtension(path) + " files");
			}
		}

		static string HtmlText(string html)
		{
			html = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1\s*>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			html = Regex.Replace(html, @"<(br|p|div|tr|li|h[1-6])\b[^>]*>", "\n", RegexOptions.IgnoreCase);
			html = Regex.Replace(html, @"<[^>]*>", " ");
			return WebUtility.HtmlDecode(html);
		}

		/// <summary>
		/// The text parts of an Office Open XML package: the document body, the shared strings of a
		/// workbook, or the slides of a presentation.
		/// </summary>
		static void AppendOfficeText(string path, StringBuilder sb)
		{
			using (ZipArchive zip = ZipFile.OpenRead(path))
			{
				foreach (ZipArchiveEntry entry in zip.Entries)
				{
					string name = entry.FullName;
					if (name == "word/document.xml" || name == "xl/sharedStrings.xml"
						|| (name.StartsWith("ppt/slides/slide") && name.EndsWith(".xml")))
					{
						using (Stream stream = entry.Open())
							AppendXmlText(stream, "t", sb);
					}
				}
			}
		}

		/// <summary>
		/// With textElement set, only the text of elements of that local name is taken (w:t, a:t,
		/// t), else every text node; paragraphs and shared strings end a line.
		/// </summary>
		static void AppendXmlText(Stream stream, string textElement, StringBuilder sb)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				bool inText = textElement == null;
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element && textElement != null)
						inText = reader.LocalName == textElement && !reader.IsEmptyElement;
					else if (reader.NodeType == XmlNodeType.EndElement)
					{
						if (textElement != null && reader.LocalName == textElement)
							inText = false;
						if (reader.LocalName == "p" || reader.LocalName == "si")
							sb.Append("\r\n");
					}
					else if (inText && (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA
						|| reader.NodeType == XmlNodeType.SignificantWhitespace))
					{
						sb.Append(reader.Value);
						if (textElement == null)
							sb.Append(' ');
					}
				}
			}
		}
	}
}
