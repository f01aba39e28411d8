/*
 * Writes a data-source node tree out as indented JSON text files. SaveToJson writes a header line
 * and then the node. ToJSONNode and ToJSONSequence call each other to emit objects and arrays.
 * Nested nodes that match a separation rule are saved to their own files by a fresh adapter and
 * replaced by {"$ref": path} objects. Multi-line strings are likewise moved to side files. Fields
 * that hold bookkeeping keys or default values are left out.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using static ZenriNex.Schema;
using static ObleRen.BizScript.QueryExpressions;

namespace ObleRen
{
	public class JsonAdapter
	{
		/// <summary>
		/// Each rule is "Type|Field|Value". An empty Field matches every node of that element type.
		/// Otherwise the node's Field child must stringify to exactly Value, so FieldDefinition
		/// nodes are split out only when DataType is "NestedRecord". The list is empty until Init
		/// runs.
		/// </summary>
		public List<string> SeparationRules = new List<string>();
        /// <summary>
        /// Nodes of this element type are written directly into the base folder. All other types go
        /// into a subfolder named after their element.
        /// </summary>
        private string mainType = "Application";

		public void Init()
        {
            SeparationRules.Add("FieldDefinition|DataType|NestedRecord");
            SeparationRules.Add("ApplicationsPluginFunction||");
            SeparationRules.Add("ApplicationJob||");
            SeparationRules.Add("FieldDefinitionWorkflows||");
            SeparationRules.Add("FieldDefinitionTypeServicesActions||");
            SeparationRules.Add("FieldDefinitionEvent||");
            SeparationRules.Add("AdhocReportConfig||");
            SeparationRules.Add("Application||");
            SeparationRules.Add("CodeModule||");
            SeparationRules.Add("ApplicationServer||");
            SeparationRules.Add("ApplicationActions||");
            SeparationRules.Add("ApplicationTutorialGroup||");
            SeparationRules.Add("DropdownList||");
        }


		/// <summary>
		/// Callers set origFolder to non-null for the top-level save. Nested adapters pass null,
		/// which makes their $ref paths start with "../".
		/// </summary>
		public void SaveToJson ( IDataSourceNode rec, string file, string baseFolder, string origFolder )
        {
            this.origFolder = origFolder;
            StringBuilder str = new StringBuilder();

            str.AppendLine("// Do not remove: @"+rec.Path);
            str.AppendLine("");
            // Children are serialized against the unchanged baseFolder, before it is narrowed
            // below. Extracted children therefore land in sibling folders of this file's folder,
            // which is why nested refs climb one level with "../".
            ToJSONNode(0, rec, str, baseFolder);

            if ( rec.SchemaElementName != this.mainType )
                baseFolder = Path.Combine(baseFolder, rec.SchemaElementName);

			if (!Directory.Exists(baseFolder))
				Directory.CreateDirectory(baseFolder);
            File.WriteAllText(Path.Combine(baseFolder, file), str.ToString());
		}

        /// <summary>
        /// Only whether this is null matters. It decides whether $ref paths get the "../" prefix.
        /// </summary>
        string origFolder = null;

		private string ToJSON(IDataSourceSequence seq, string baseFolder)
		{
			StringBuilder str = new StringBuilder();
			if (seq != null)
				ToJSONSequence(1, seq, str, baseFolder);
			else
			{
				str.Append("{\r\n");
				ToJSONSequence(1, seq, str, baseFolder);
				str.Append("}\r\n");
			}
			return str.ToString();
		}

		/// <summary>
		/// Escapes backslashes and double quotes, and turns CRLF into the two-character escapes
		/// \r\n, so that text can sit inside a JSON string literal.
		/// </summary>
		private string JSONSafe(string str)
		{
			return str.Replace ( "\\", "\\\\" ).Replace ( "\"", "\\\"" ).Replace ( "\r\n", "\\r\\n" ).Replace ( "\\&", "&" );
		}

		/// <summary>
		/// Appends one node as a JSON object at the given indent, after checking whether the node
		/// should go to a separate file instead. Keys are written one level deeper than the braces,
		/// at four spaces per level.
		/// </summary>
		private void ToJSONNode(int indent, IDataSourceNode node, StringBuilder str, string baseFolder)
		{
            foreach (string s in SeparationRules)
            {
                string type = s.Split('|')[0];
                string field = s.Split('|')[1];
                string value = s.Split('|')[2];

                if (node.SchemaElementName == type &&
                    (field == "" || node.GetChildData(field) != null && node.GetChildData(field).ToString() == value))
                {
                    // At indent 0 the node is the one being saved, so it is written inline. Deeper
                    // matches are saved by a new adapter, and the reference object is serialized
                    // in their place.
                    if (indent != 0) //just calling itself, this is the object we want to make sure is a separate file
                    {
                        JsonAdapter ad = new JsonAdapter();
                        ad.Init();
                        // Example: title "Order Form" and ID "a1-b2" give MakeID's form of the
                        // title + "_a1b2.json". The node needs an ID child, because its ToString
                        // is called.
                        string file = Functions.MakeID(null, XmlInfoSet.GetTitle(node)) + "_" + node.GetChildData("ID").ToString().Replace("-", "") + ".json";
                        ad.SaveToJson(node, file, baseFolder, null);

                        XmlInfoSet refNode = new XmlInfoSet();
                        // The ref path matches the subfolder SaveToJson chose for that element
                        // type. The break stops rule checking once the node has been swapped.
                        refNode["$ref"] = (origFolder == null ? "../" : "") + node.SchemaElementName + "/" + file;
                        node = refNode;
                        break;
                    }
                }
            }

			str.Append("".PadLeft(indent*4) + "{\r\n");

            ComplexType type2 = (node.Schema == null ? null : node.Schema.FindElement(node.SchemaElementName));

            // Entries follow the schema's sorted field order when the node's element is in the
            // schema. If no schema fields are found, the node's own dictionary order is used.
            ArrayList data = new ArrayList();

            if (type2 != null)
            {
                foreach (ElementField c1 in type2.GetSortedFields())
                    data.Add(new DictionaryEntry(c1.Name, node.GetChildData(c1.Name)));
            }

            foreach (DictionaryEntry o in data.Count == 0 ? ((IDictionaryEnumerable)node).GetDictionaryEnumerable() : data)
            {
                if (o.Value != null)
                {
                    ElementField field2 = (type2 == null ? null : type2.FindField(o.Key.ToString()));

                    object value = o.Value;
                    string key = o.Key.ToString();

                    if (value == null)
                        value = "";

                    // Audit, record-id, path, parent and position keys are never written.
                    if (key == "_ModifiedBy" ||
                        key == "_ModifiedDate" ||
                        key == "_CreatedBy" ||
                        key == "_CreatedDate" ||
                        key == "_RecID" ||
                        key == "_Path" || key == "_Path2" ||
                        key.EndsWith("__RecID") || key.StartsWith("Parent_") || key.StartsWith("Position") || key.StartsWith("_Position"))
                    {
                        continue;
                    }

                    // Values equal to their defaults are left out. Examples: false, 0 and "" when
                    // the field has no default, or any value matching a non-empty default
                    // case-insensitively, such as true against "True".
                    if (
                        field2 != null && (
                        field2.PrimitiveDataType == typeof(bool) && String.IsNullOrEmpty ( field2.DefaultValue ) && o.Value is bool && (bool) o.Value == false ||
                        field2.PrimitiveDataType == typeof(int) && String.IsNullOrEmpty(field2.DefaultValue) && o.Value is int && (int) o.Value == 0 ||
                        field2.PrimitiveDataType == typeof(string) && String.IsNullOrEmpty(field2.DefaultValue) && o.Value is string && (string) o.Value == "" ||
                            field2.DefaultValue != null && o.Value != null && o.Value.ToString().ToUpper() == field2.DefaultValue.ToString().ToUpper())
                        )
                    {
                        continue;
                    }

					// The indent is raised only for this entry and lowered after its trailing
					// comma, so each key sits one level inside the enclosing braces.
					indent++;

					str.Append("".PadLeft(indent*4) + "\"" + key + "\": ");

					if (!(value is IDataSourceNode) && !(value is IDataSourceSequence))
					{
	                    Type t = value.GetType();

						if (t == typeof(string))
                        {
                            string content = value.ToString();
                            // Multi-line text goes into a side file, with a .dbf extension for
                            // code-editor fields and .txt otherwise, in a folder named
                            // Field_Element. The value becomes a $ref object, which the
                            // IDataSourceNode branch below then writes.
                            if (content.Contains("\r\n"))
							{
								JsonAdapter ad = new JsonAdapter();
                                ad.Init();
								string file = Functions.MakeID(null, XmlInfoSet.GetTitle(node)) + "_" + field2.Name + "_" + node.GetChildData("ID").ToString().Replace("-", "") + (field2.FieldViewerClass == "Code Editor" ? ".dbf" : ".txt");
                                string newFolder = Path.Combine(baseFolder, field2.Name + "_" + node.SchemaElementName);
                                if (!Directory.Exists(newFolder))
                                    Directory.CreateDirectory(newFolder);
                                StringBuilder data2 = new StringBuilder();
                                data2.AppendLine("// Do not remove: @" + node.Path + "/" + field2.Name);
                                data2.AppendLine("");
                                data2.Append(content);
                                File.WriteAllText(Path.Combine(newFolder, file), data2.ToString());

                                XmlInfoSet refObj = new XmlInfoSet();
                                refObj["$ref"] = (origFolder == null ? "../" : "") + field2.Name + "_" + node.SchemaElementName + "/" + file;
                                value = refObj;
							}
                            else if (content.StartsWith("*@@*"))
                            {
                                str.Append(content.Substring(4));
                            }
                            else
								str.Append("\"" + JSONSafe ( value.ToString() ) + "\"");
						}
						else if (t == typeof(bool))
						{
							if ( (bool)value )
								str.Append ( "true" );
							else
								str.Append ( "false" );
						}
						else if (t == typeof(DateTime))
						{
							str.Append ( "\"" + ((DateTime)value).ToString ( "yyyy-MM-ddTHH:mm:ss" ) + "\"" );
						}
						else if (value.ToString().Contains(".") || value.ToString().Contains("-"))
						{
							str.Append ( "\"" + JSONSafe ( value.ToString() ) + "\"" );
						}
						else
							str.Append ( JSONSafe ( value.ToString() ) );
					}

					if (value is IDataSourceSequence)
						ToJSONSequence ( indent, value as IDataSourceSequence, str, baseFolder );

                    if (value is IDataSourceNode)
                        ToJSONNode ( indent, value as IDataSourceNode, str, baseFolder );

					str.Append(",\r\n");

					indent--;
				}
			}
			// Removes the comma and CRLF after the last entry (3 characters). An object with no
			// entries keeps its "{\r\n" untouched.
			if (str.ToString ().EndsWith ( ",\r\n" ))
				str.Remove ( str.Length - 3, 3 );

			str.Append("\r\n" + "".PadLeft(indent*4) + "}");
		}

		/// <summary>
		/// Writes the array bracket at the given indent and each element one level deeper. A null
		/// or empty sequence yields an empty pair of brackets.
		/// </summary>
		private void ToJSONSequence(int indent, IDataSourceSequence seq, StringBuilder str, string baseFolder)
		{
			str.Append("".PadLeft(indent*4) +"[\r\n");
            if (seq != null)
            {
                foreach (IDataSourceNode node in seq)
                {
                    ToJSONNode(indent + 1, node, str, baseFolder);
                    str.Append(",\r\n");
                }
            }
			if (str.ToString().EndsWith(",\r\n"))
				str.Remove(str.Length - 3, 3);
			str.Append("\r\n" + "".PadLeft(indent*4) +"]");
		}
	}
}
