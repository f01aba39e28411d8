using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ZenriNex
{
	/// <summary>
	/// Reads the XML that XmlInfoSet.WriteToFile and WriteToTextWriter write back into XmlInfoSet
	/// nodes. With a type, fields are read as the schema types them; without one, an element with
	/// child elements or attributes becomes a node, any other element its text, and repeated
	/// elements a sequence.
	/// </summary>
	public static class XmlFile
	{
		const string CounterSuffix = "_Counter";

		public static XmlInfoSet LoadFile(string moniker)
		{
			return (XmlInfoSet)LoadFile(moniker, null, null, false, null);
		}

		public static XmlInfoSet LoadFile(string moniker, Schema schema, Schema.ComplexType rootType)
		{
			return (XmlInfoSet)LoadFile(moniker, schema, rootType, false, null);
		}

		/// <summary>
		/// Each root attribute "&lt;key&gt;_Counter" goes back into counters as an int and is not
		/// kept in the data. A file without a root element gives null. largeFile reads the same way.
		/// </summary>
		public static object LoadFile(string moniker, Schema schema, Schema.ComplexType rootType, bool largeFile, Hashtable counters)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.Load(moniker);
			}
			catch (XmlException)
			{
				if (new FileInfo(moniker).Length == 0)
					return null;
				throw;
			}
			return Load(doc, schema, rootType, counters);
		}

		public static IDataSource LoadText(string xml)
		{
			return LoadText(xml, null);
		}

		public static IDataSource LoadText(string xml, Schema.ComplexType type)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			return Load(doc, type == null ? null : type.OwnerSchema, type, null);
		}

		/// <summary>
		/// The xmlns the root element carries, which WriteToFile writes as
		/// "&lt;schema uri&gt;.version.&lt;file version&gt;"; null when it has none.
		/// </summary>
		public static string GetFileSchema(string moniker)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.XmlResolver = null;
			settings.DtdProcessing = DtdProcessing.Ignore;
			using (XmlReader reader = XmlReader.Create(moniker, settings))
			{
				if (reader.MoveToContent() != XmlNodeType.Element)
					return null;
				return reader.GetAttribute("xmlns");
			}
		}

		/// <summary>
		/// A namespace manager holding every prefix the document element declares, so that XPath
		/// can name elements as "c:ser".
		/// </summary>
		public static XmlNamespaceManager CreateNsMgr(XmlDocument doc)
		{
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
			if (doc.DocumentElement != null)
			{
				foreach (XmlAttribute attr in doc.DocumentElement.Attributes)
				{
					if (attr.Prefix == "xmlns")
						nsmgr.AddNamespace(attr.LocalName, attr.Value);
				}
			}
			return nsmgr;
		}

		static XmlInfoSet Load(XmlDocument doc, Schema schema, Schema.ComplexType rootType, Hashtable counters)
		{
			if (doc.DocumentElement == null)
				return null;
			XmlInfoSet root = ReadNode(doc.DocumentElement, schema, rootType, counters);
			root.IsRoot = true;
			return root;
		}

		static XmlInfoSet ReadNode(XmlElement el, Schema schema, Schema.ComplexType ctype, Hashtable counters)
		{
			XmlInfoSet node = new XmlInfoSet();
			if (ctype != null)
			{
				node.Schema = schema == null ? ctype.OwnerSchema : schema;
				node.SchemaElementName = ctype.Name;
			}
			node.Name = el.LocalName;

			foreach (XmlAttribute attr in el.Attributes)
			{
				if (attr.Name == "xmlns" || attr.Prefix == "xmlns")
					continue;
				if (counters != null && attr.LocalName.EndsWith(CounterSuffix))
				{
					string key = attr.LocalName.Substring(0, attr.LocalName.Length - CounterSuffix.Length);
					counters[key] = int.Parse(attr.Value, CultureInfo.InvariantCulture);
					continue;
				}
				node.Add(attr.LocalName, attr.Value, true);
			}

			foreach (XmlNode child in el.ChildNodes)
			{
				XmlElement childEl = child as XmlElement;
				if (childEl == null)
					continue;
				string key = childEl.LocalName;
				Schema.ElementField field = ctype == null ? null : ctype.FindField(key);

				if (field != null && !field.IsTypePrimitive)
				{
					Schema.ComplexType childType = ctype.OwnerSchema.FindElement(field.ComplexType);
					XmlInfoSet childNode = ReadNode(childEl, childType == null ? null : childType.OwnerSchema, childType, null);
					if (field.MaxOccurs != 1)
					{
						XmlSequence seq = node.GetChildData(key) as XmlSequence;
						if (seq == null)
						{
							seq = new XmlSequence(true);
							if (childType != null)
							{
								seq.Schema = childType.OwnerSchema;
								seq.SchemaElementName = childType.Name;
							}
							node.Add(key, seq);
							seq.Parent = node;
						}
						seq.Add(childNode);
					}
					else
					{
						node.Add(key, childNode);
						childNode.Parent = node;
					}
				}
				else if (field != null)
					node.Add(key, ReadValue(childEl.InnerText, field));
				else if (HasElements(childEl) || childEl.Attributes.Count > 0)
					node.Add(key, ReadNode(childEl, null, null, null));
				else
					node.Add(key, childEl.InnerText);
			}
			return node;
		}

		static bool HasElements(XmlElement el)
		{
			foreach (XmlNode child in el.ChildNodes)
				if (child is XmlElement)
					return true;
			return false;
		}

		/// <summary>
		/// Text as the field's type: files from their "|FILE|" form, dates in the sortable form the
		/// writer uses, other values in the invariant culture.
		/// </summary>
		static object ReadValue(string text, Schema.ElementField field)
		{
			if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.FileAttachment)
				return text == "" ? null : (object)FileData.FromString(text);
			Type type = field.PrimitiveDataType;
			if (type == null || type == typeof(string))
				return text;
			if (text == "")
				return null;
			if (type == typeof(DateTime))
				return DateTime.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(bool))
				return bool.Parse(text);
			if (type == typeof(Guid))
				return new Guid(text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
