/*
 * Reads an XML Schema document into a Schema object, then flattens Schema objects into nested
 * Hashtable and ArrayList trees with string keys describing schemas, enumerations, complex types,
 * fields, actions and reports. Init must run first on an instance: it loads the document, builds
 * the namespace manager and schema prefix, then walks from the first top-level element through
 * ProcessElement, GetTypeElemName, ProcessComplexType and ProcessElementList, which recurse into
 * each other and register types and enumerations in schemaToFill. Those instance fields are shared
 * by every parsing method. The static half (GenerateStructures calling GenerateComplexType and
 * GenerateTypeServices) works only from Schema objects and an IQueryEngineHost, not from XML.
 */
using System;
using System.Xml;
using System.IO;
using System.Web;
using calrora;
using System.Diagnostics;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZenriNex
{
	public class XsdAdapter
	{
		/// <summary>
		/// Built by Init from the document element's prefix declarations plus the "cel" prefix;
		/// every prefixed XPath query here depends on it.
		/// </summary>
		private XmlNamespaceManager nsmgr = null;
		/// <summary>
		/// Whatever prefix the loaded document binds to the XML Schema namespace, so that for "xs"
		/// Prefix("element") gives "xs:element" and queries match the document's own spelling.
		/// </summary>
		private string xsdPrefix = null;
		/// <summary>
		/// Names of complex types whose compositor was both bounded and unbounded-repeating;
		/// ProcessElement forces fields of these types to MaxOccurs -1.
		/// </summary>
		private Hashtable alwaysSequenceCTypes = new Hashtable();
		/// <summary>
		/// Target set by Init; it receives every enumeration restriction and complex type found
		/// while parsing.
		/// </summary>
		private Schema schemaToFill = null;
		/// <summary>
		/// Must be assigned before Init when any enumeration value carries appinfo with an image
		/// attribute, because ResolveSimpleType calls FindImage on it.
		/// </summary>
		public ImageLookup PicLookup;
        private System.Xml.XmlDocument schemaDoc;

		/// <summary>
		/// Registers only prefixed declarations on the document element; a default namespace has an
		/// empty Prefix, so it is not added, and declarations on inner elements are not seen.
		/// </summary>
		public static XmlNamespaceManager CreateNsMgr(XmlDocument doc) 
		{
			XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
			foreach (XmlAttribute attr in doc.SelectSingleNode("/*").Attributes)
				if (attr.Prefix == "xmlns")				
					mgr.AddNamespace(attr.LocalName, attr.Value);
			return mgr;
		}

		/// <summary>
		/// Result of GetTypeElemName: ComplexType means the element's type is a Schema.ComplexType,
		/// SimpleType means a primitive or enumerated string.
		/// </summary>
		public enum TypeSize {ComplexType, SimpleType, NotFound};

		/// <summary>
		/// Resolves a type name to an enumeration when a named simpleType with enumeration values
		/// exists. Example: "tns:Color" with values red and green yields a RestrictionDef "Color"
		/// with SortValue 0 and 1, sets rdef, and returns the prefixed "string"; any other type is
		/// returned unchanged and rdef is left alone.
		/// </summary>
		public string ResolveSimpleType(string type, ref Schema.RestrictionDef rdef)
		{
			string path = GetLocalName(type);
			try 
            {
				// Matches the restriction by stepping down to an enumeration child and back up, so
				// restrictions without enumeration children are not treated as enumerations.
				XmlNode restriction = schemaDoc.SelectSingleNode("//" + Prefix("simpleType") + "[@name='" + path + "']/" + Prefix("restriction") + "/" + Prefix("enumeration") + "/..", nsmgr);
				if (restriction != null) 
				{
					// enumerated type
					Schema.RestrictionDef r = new Schema.RestrictionDef();
					r.ID = path;
					ArrayList list2 = new ArrayList();
					foreach (XmlNode node in restriction.ChildNodes) 
					{
						string value = node.SelectSingleNode("@value").Value;
						Schema.EnumeratorDef e = new Schema.EnumeratorDef();
						e.ID = value;
						e.Title = value;
						// SortValue is the position in the list, which keeps enumerators in
						// document order.
						e.SortValue = list2.Count;
						e.Description = this.GetAnnotations(node);

						XmlNode image = node.SelectSingleNode(".//"+Prefix("appinfo"),nsmgr);
						if (image != null) 
						{
							// Optional display data in the "cel" namespace: a non-empty title
							// replaces the value as Title, and size "large" in any case selects
							// the large image.
							XmlNode info = image.SelectSingleNode(".//cel:enumInfo",nsmgr);
							string name = GetAttrValue(info, "image");
							bool large = GetAttrValue(info, "size").ToUpper() == "LARGE";
							string title = GetAttrValue(info, "title");
							if (title != "")
								e.Title = title;
							if (name != "")
							{
								e.Image = PicLookup.FindImage(name, large);
							}
                        }
						list2.Add(e);						
					}
					r.Enumeration = (Schema.EnumeratorDef[])list2.ToArray(typeof(Schema.EnumeratorDef));
					this.schemaToFill.AddRestriction(r);					

					rdef = r;
					// The enumeration is stored as a string type with the restriction attached, so
					// callers treat it as a primitive.
					return Prefix("string");
				}				
				return type;
			} catch (Exception ex) {
				throw ex;
			}
		}

		/// <summary>
		/// Concatenates the text of each documentation element under the node's first direct
		/// annotation child, adding a newline after each; returns "" when there is none.
		/// </summary>
		private string GetAnnotations(XmlNode node) 
		{
			string annotations = "";
			if (node.SelectSingleNode(Prefix("annotation"), nsmgr) != null) 
			{
				XmlNode annotation = node.SelectSingleNode(Prefix("annotation"), nsmgr);
				foreach (XmlNode documentation in annotation.SelectNodes(Prefix("documentation"), nsmgr)) 
					annotations += documentation.InnerText + Environment.NewLine;
			}
			return annotations;
		}

		private string Prefix(string name) 
		{
			return xsdPrefix + ":" + name;
		}

		/// <summary>
		/// Keeps the part after the first colon: "xs:string" gives "string", and a name with no
		/// colon comes back unchanged.
		/// </summary>
		public static string GetLocalName(string name) 
		{
			if (name.IndexOf(":") > -1)
				return name.Split(':')[1];
			else 
				return name;
		}

		/// <summary>
		/// Returns "" for a missing attribute, so callers test against "" rather than null.
		/// </summary>
		internal static string GetAttrValue(XmlNode node, string name)
		{
			if (node.Attributes[name] == null)
				return "";
			else
				return node.Attributes[name].Value;
		}
		
		/// <summary>
		/// Resolves an element declaration into its name, type and occurrence flags. A ref is
		/// followed recursively to the named top-level element, and element is replaced by that
		/// target, so the caller afterwards sees the target node. Flags are only ever set to true,
		/// so minOccurs or maxOccurs on either the ref site or the target can make the field
		/// required or repeating.
		/// </summary>
		private TypeSize GetTypeElemName(ref string prefix, ref XmlNode element, 
			ref string elemName, ref string typeName, ref Schema.RestrictionDef restrictions,
			ref bool repeating, ref bool required, ref bool isAny, ref bool isPrimary)
		{
			if (element.SelectSingleNode("@ref") != null) 
			{
				string refname = GetLocalName(element.Attributes["ref"].Value);
				if (element.SelectSingleNode("@maxOccurs") != null && element.SelectSingleNode("@maxOccurs").Value == "unbounded") 
					repeating = true;
				if (element.SelectSingleNode("@minOccurs") != null && element.SelectSingleNode("@minOccurs").Value != "0") 
					required = true;
				element = schemaDoc.SelectSingleNode("//" + Prefix("element") + "[@name='" + refname + "']", nsmgr);
				if (element == null)
					throw new ApplicationException("Unable to resolve reference to '" + refname + "' in schema");
				return GetTypeElemName(ref prefix, ref element, ref elemName, ref typeName, ref restrictions, ref repeating, ref required, ref isAny, ref isPrimary);
			} 
			else if (element.LocalName == "any") 
			{
				isAny = true;
				typeName = "xsd:string";				
				return TypeSize.SimpleType;
			}
			else 
			{
				// An element without minOccurs counts as optional here, and only the exact value
				// "unbounded" makes it repeating; maxOccurs="5" leaves it single.
				if (element.SelectSingleNode("@minOccurs") != null && element.SelectSingleNode("@minOccurs").Value != "0")				
					required = true;
				if (element.SelectSingleNode("@maxOccurs") != null && element.SelectSingleNode("@maxOccurs").Value == "unbounded")								
					repeating = true;
				// Any primaryKey value other than "false", including an empty one, marks the field
				// as the key.
				if (element.SelectSingleNode("@cel:primaryKey",nsmgr) != null && element.SelectSingleNode("@cel:primaryKey",nsmgr).Value != "false")
					isPrimary = true;

				elemName = element.SelectSingleNode("@name").Value;
				if (element.SelectSingleNode("@type") != null)
				{
					typeName = this.ResolveSimpleType(element.Attributes["type"].Value, ref restrictions);
					// A type already registered as a complex type is reused without reparsing;
					// otherwise the named complexType is looked up by both its full and local
					// name.
					if (this.schemaToFill.FindElement(typeName) != null)
					{
						return TypeSize.ComplexType;
					}
					// complex type
					XmlNode typenode = schemaDoc.SelectSingleNode("//" + Prefix("complexType") + "[@name='" + typeName + "' or @name='"+GetLocalName(typeName)+"' ]", nsmgr);
					if (typenode != null)
					{
						// Named types carry their own name attribute, so elemName is only a
						// fallback here; typeName keeps its prefix, which ProcessElement strips
						// later.
						ProcessComplexType(elemName, typenode);
						return TypeSize.ComplexType;
					}
				}
				else 
				{
					if (element.SelectSingleNode(Prefix("complexType"), nsmgr)  != null)
					{
						Schema.ComplexType newType = ProcessComplexType(elemName, element.SelectSingleNode(Prefix("complexType"), nsmgr));
						typeName = newType.Name;
						return TypeSize.ComplexType;
					}
					else 
						throw new ApplicationException("Elements with anonymous simple types not yet supported");
                }
				// Reached for built-in types such as "xs:int" and for enumerations, which
				// ResolveSimpleType has turned into a string.
				return TypeSize.SimpleType;
			}
		}

	

		/// <summary>
		/// Flattens nested choice, sequence and all compositors into the single Fields table of
		/// ctype. A compositor with maxOccurs counts as required, and with "unbounded" also as
		/// repeating; both together mark the whole type as always repeating. Example: an unbounded
		/// sequence inside type Order makes every field of type Order a sequence.
		/// </summary>
		private void ProcessElementList(XmlNode root, Schema.ComplexType ctype)
		{
			foreach (XmlNode node in root.ChildNodes) 
			{
				// Name is compared with the prefixed form, so the compositor must use the same
				// prefix the root declares for the XML Schema namespace.
				if (node.Name == Prefix("choice") || node.Name == Prefix("sequence") || node.Name == Prefix("all")) 
				{
					bool repeating = false;
					bool required = false;
					if (node.SelectSingleNode("@maxOccurs") != null) 
					{
						required = true;
						if (node.SelectSingleNode("@maxOccurs").Value == "unbounded")
							repeating = true;
					}
					if (node.SelectSingleNode("@minOccurs") != null) 
					{
					}
					if (required && repeating)
						alwaysSequenceCTypes[ctype.Name] = true;
					ProcessElementList(node, ctype);					
				}
				else if (node.Name == Prefix("element") || node.Name == Prefix("any") ) 
				{
					bool isPrimary = false;
					Schema.ElementField f = ProcessElement(node, ref isPrimary);
					if (isPrimary)
						ctype.PrimaryKey.Field1 = f.Name;
					if (f != null) 
					{
						// Hashtable.Add throws on a duplicate key, so two elements with the same
						// ID in one type stop the load.
						ctype.Fields.Add(f.ID, f);
					}
				}
			}			
		}

		/// <summary>
		/// Builds and registers a complex type, taking the name from the name attribute or, for
		/// anonymous types, from nameHint. An already registered name returns the existing object.
		/// Registration happens only after all fields are processed, so nested types enter
		/// ElementDefinitions before their container.
		/// </summary>
		public Schema.ComplexType ProcessComplexType(string nameHint, XmlNode root) 
		{
			Schema.ComplexType ctype = new Schema.ComplexType();
			ctype.Name = XsdAdapter.GetAttrValue(root, "name");
			if (ctype.Name == "")
				ctype.Name = nameHint;
			if (schemaToFill.FindElement(ctype.Name) != null)
				return schemaToFill.FindElement(ctype.Name);
			ctype.Description = this.GetAnnotations(root);
			ctype.OwnerSchema = schemaToFill;
			ProcessElementList(root, ctype);
			schemaToFill.ElementDefinitions.Add(ctype.Name, ctype);
			return ctype;
		}

		/// <summary>
		/// Converts one element or named any into an ElementField; an any without a name returns
		/// null and the caller skips it. ID and Description are read after GetTypeElemName may have
		/// swapped root for a ref target, so a ref field takes the target's name and annotations.
		/// </summary>
		private Schema.ElementField ProcessElement(XmlNode root, ref bool isPrimary) 
		{
			string prefix = null;
			string elemName = null;
			string typeName = null;			
			bool repeating = false;
			bool required = false;
			bool isAny = false;
			Schema.RestrictionDef restrictions = null;

			if (root.LocalName == "any" && root.SelectSingleNode("@name") == null)
				return null;

			TypeSize size = GetTypeElemName(ref prefix, ref root, ref elemName, 
				ref typeName, ref restrictions, ref repeating, ref required, ref isAny, ref isPrimary);

			System.Diagnostics.Debug.Assert(typeName != null && elemName != null);
			Schema.ElementField f = new Schema.ElementField();
			f.ID = XsdAdapter.GetAttrValue(root, "name");
			// MaxOccurs -1 stands for unbounded, and the only other value produced here is 1.
			f.MaxOccurs = (repeating) ? -1 : 1;
			f.MinOccurs = (required) ? 1 : 0;
			f.IsAnyType = isAny;
			f.Restrictions = restrictions;
			f.Description = this.GetAnnotations(root);

			if (size == TypeSize.ComplexType) 
			{
				f.IsTypePrimitive = false;
				f.ComplexType = XsdAdapter.GetLocalName(typeName);
				f.FieldType = Schema.ElementField.ElementFieldType.ComplexType;
				// check if this type was elevated to be repeating
				if (alwaysSequenceCTypes.Contains(f.ComplexType))
					f.MaxOccurs = -1;
			}
			else 
			{
				f.IsTypePrimitive = true;
				f.ComplexType = null;
				f.FieldType = Schema.ElementField.ElementFieldType.Primitive;
				f.PrimitiveDataType = this.GetClrTypeFromXml(typeName);				
			}
			return f;
		}		

		/// <summary>
		/// Maps only four CLR types and falls back to "string": int gives "integer", while uint,
		/// which GetClrTypeFromXml produces for nonNegativeInteger, gives "string".
		/// </summary>
		internal static string GetXmlTypeFromClr(Type type) 
		{
			if (type == typeof(string))
				return "string";
			else if (type == typeof(decimal))
				return "decimal";
			else if (type == typeof(int))
				return "integer";
			else if (type == typeof(bool))
				return "boolean";
			else
				return "string";
		}

		/// <summary>
		/// Only five XML Schema names are recognised after stripping the prefix; others such as
		/// "int" or "date" become string.
		/// </summary>
		private Type GetClrTypeFromXml(string typeName) 
		{
			typeName = GetLocalName(typeName);
			if (typeName == "string")
				return typeof(string);
			else if (typeName == "decimal")
				return typeof(decimal);
			else if (typeName == "nonNegativeInteger")
				return typeof(uint);
			else if (typeName == "positiveInteger")
				return typeof(uint);
			else if (typeName == "boolean")
				return typeof(bool);
			else
				return typeof(string);
		}

		/// <summary>
		/// Loads the schema and fills schemaToFill, in an order the other methods rely on:
		/// document, namespace manager, schema prefix, the "cel" prefix, and then parsing. The
		/// first element directly under the schema element is the root; it must have a complex
		/// type, and that type becomes schemaToFill.Root.
		/// </summary>
		public void Init(TextReader reader, Schema schemaToFill) 
		{
			this.schemaToFill = schemaToFill;
			schemaDoc = new XmlDocument();
			// With no resolver, external resources referenced by the document are not fetched
			// while loading.
			schemaDoc.XmlResolver = null;
			schemaDoc.Load(reader);
			this.nsmgr = XsdAdapter.CreateNsMgr(schemaDoc);
			this.xsdPrefix = nsmgr.LookupPrefix("http://www.w3.org/2001/XMLSchema");		
			nsmgr.AddNamespace("cel", "http://www.serviceframework.com/schema/celium_0_0_0_1.xsd");

			XmlNode root = schemaDoc.SelectSingleNode(Prefix("schema"), nsmgr);
			schemaToFill.Description = this.GetAnnotations(root);
			XmlNode ident = root.SelectSingleNode(Prefix("element"), nsmgr);
			if (ident == null)
				throw new ApplicationException("Root element is missing");
			// The root's primary key flag is collected but not used.
			bool trash = false;
			Schema.ElementField f = this.ProcessElement(ident, ref trash);
			if (f.IsTypePrimitive)
				throw new ApplicationException("Cannot process schema that has simple type for root element");
			schemaToFill.Root = schemaToFill.FindElement(f.ComplexType);
		}

		/// <summary>
		/// Opens the file, parses it with the reader overload and closes the reader afterwards.
		/// </summary>
		public void Init(string filename, Schema schemaToFill) 
		{
			StreamReader sr = new StreamReader(filename);
			Init(sr, schemaToFill);
			sr.Close();
		}

		/// <summary>
		/// Short type names for templates: DateTime gives "date", and unlisted types use Type.Name,
		/// so decimal gives "Decimal".
		/// </summary>
		private static string ConvertToSimpleType(Type type) 
		{
			if (type == typeof(bool)) return "bool";
			else if (type == typeof(string)) return "string";
			else if (type == typeof(double)) return "double";
			else if (type == typeof(int)) return "int";
			else if (type == typeof(long)) return "long";
			else if (type == typeof(DateTime)) return "date";
			else return type.Name;
		}

		/// <summary>
		/// Static and keyed by Type, so each primitive's default string is computed once per
		/// process and shared by all calls.
		/// </summary>
		private static readonly Hashtable typeDefaultCache = new Hashtable();


		/// <summary>
		/// File attachments and complex fields give "null"; an enumeration gives its first value
		/// qualified by the restriction ID, such as "Color.red", which needs at least one
		/// enumerator; other primitives use the cached default.
		/// </summary>
		private static string GetDefaultForType(Schema.ElementField field) 
		{
			if (field.IsTypePrimitive)
			{
				if (field.SpecialField == Schema.ElementField.SpecialFieldOptions.FileAttachment)
					return "null";
				if (field.Restrictions != null) 
				{
					return field.Restrictions.ID + "." + field.Restrictions.Enumeration[0].ID;
				}
				else if (typeDefaultCache.Contains(field.PrimitiveDataType))
					return typeDefaultCache[field.PrimitiveDataType].ToString();
				else 
				{
					string val = AppSharp.XAML.Compiler.GetDefaultStringForType(field.PrimitiveDataType);
					typeDefaultCache[field.PrimitiveDataType] = val;
					return val;
				}
			}
			else 
				return "null";
		}

		/// <summary>
		/// Builds one Hashtable describing a complex type and a list of per-field Hashtables, with
		/// fields ordered by their Position property. When inlineAnons is true, fields whose type
		/// is anonymous embed that type's own description under NestedItem, recursing as deep as
		/// anonymous types nest.
		/// </summary>
		private static Hashtable GenerateComplexType(IQueryEngineHost host, Schema.ComplexType ctype, bool inlineAnons) 
		{
			Hashtable ret = new Hashtable();
			ret.Add("TypeServices", GenerateTypeServices(host, ctype.OwnerSchema.Root.Name, ctype));
			ret.Add("ID", ctype.Name);
			ret.Add("IsRoot", ctype.Name == ctype.OwnerSchema.Root.Name);
			ret.Add("NS", ctype.OwnerSchema.Uri);
			ret.Add("Description", Trim(Radeo.Utilities.Utility.ToString(ctype.Description)));
			ret.Add("Title", Trim(Radeo.Utilities.Utility.ToString(ctype.Title)));
			ret.Add("DisplayExpression", ctype.DisplayExpression);
			ret.Add("HasDescription", Radeo.Utilities.Utility.ToString(ctype.Description) != null && Radeo.Utilities.Utility.ToString(ctype.Description) != "");
			ret.Add("Anonymous", ctype.IsAnonymous);

			ArrayList fs = new ArrayList();
			ret.Add("Fields", fs);
			ret.Add("OwnerSchemaRoot", ctype.OwnerSchema.Root.Name);
			// Columns of the default sort, keyed by ColumnID and compared with each field's ID.
			Hashtable isSortKey = new Hashtable();
			if (ctype.DefaultSort != null) 
			{
				foreach (SortColumn sortField in ctype.DefaultSort)
					isSortKey[sortField.ColumnID] = true;
			}
			ArrayList fieldList = new ArrayList(ctype.Fields.Values);
			fieldList.Sort(new Radeo.Utilities.GenericComparer(typeof(Schema.ElementField), "Position", true));

			Hashtable fieldGroups = ctype.FieldGroups;
			if (fieldGroups == null)
				fieldGroups = new Hashtable();
			foreach (Schema.ElementField f in fieldList) 
			{
				Hashtable field = new Hashtable();
				field.Add("ID", f.ID);
				field.Add("Description", Trim(Radeo.Utilities.Utility.ToString(f.Description)));
				field.Add("OwnerSchemaRoot", ctype.OwnerSchema.Root.Name);
				field.Add("HasDescription", Radeo.Utilities.Utility.ToString(f.Description) != null && Radeo.Utilities.Utility.ToString(f.Description) != "");
				field.Add("MaxOccurs", f.MaxOccurs);
				field.Add("IsSequence", (f.MaxOccurs == -1));
                // Set to null first so every field table has a Group key even without a group.
                field["Group"] = null; 
                if (fieldGroups.Contains(f.Name)) 
					field["Group"] = Radeo.Utilities.Utility.ToString(((Schema.ComplexType.FieldGroup)fieldGroups[f.Name]).GroupTitle);
				field.Add("IsOptional", (f.MinOccurs == 0));
				field.Add("IsCalc", (f.IsCalculated) ? "=" : "");
				field.Add("MinOccurs", f.MinOccurs);
				field.Add("FieldViewerClass", (string.IsNullOrEmpty(f.FieldViewerClass)) ? null : f.FieldViewerClass);
				field.Add("Title", (Radeo.Utilities.Utility.ToString(f.Title) == "") ? null : Radeo.Utilities.Utility.ToString(f.Title));
				field.Add("IsPrimaryKey", (ctype.PrimaryKey.Field1 == f.Name));
				// Example: MaxOccurs -1 gives "unbounded", and 1 gives "1".
				field.Add("XmlMaxOccurs", (f.MaxOccurs == -1) ? "unbounded" : f.MaxOccurs.ToString());
				field.Add("ForeignLink", ((f.ForeignLink == "") ? null : f.ForeignLink));
				field.Add("HasDefaultValue", (f.DefaultValue != null && f.DefaultValue != ""));
				field.Add("DefaultValue", (f.DefaultValue == null) ? "" : f.DefaultValue.ToString());
				field.Add("IsPrimitive", f.IsTypePrimitive);
				// The verbatim literals yield the four characters "\"" for string and DateTime
				// fields and two quote characters otherwise, i.e. text of a C# literal for a quote
				// or for an empty string.
				field.Add("QuotesIfNeeded", 
						  (f.IsTypePrimitive && (f.PrimitiveDataType == typeof(string) || f.PrimitiveDataType == typeof(DateTime))) 
						  ? @"""\""""" : @"""""");
				field.Add("IsComplex", !f.IsTypePrimitive);
				field.Add("DefaultValueForCode", GetDefaultForType(f));
				field.Add("IsEnum", !(f.Restrictions == null));
				field.Add("SpecialType", (f.SpecialField == Schema.ElementField.SpecialFieldOptions.None)? null : f.SpecialField.ToString());
				field.Add("IsSortKey", isSortKey.Contains(f.ID));

				
				if (f.IsTypePrimitive) 
				{
					if (f.SpecialField == Schema.ElementField.SpecialFieldOptions.FileAttachment)
					{
						field.Add("Type", "ZenriNex.FileData");
						field.Add("CodeType", "ZenriNex.FileData");
					}
					else 
					{
						field.Add("Type", f.PrimitiveDataType.Name);
						if (f.Restrictions != null)
							field.Add("CodeType", f.Restrictions.ID);
						else
							field.Add("CodeType", field["Type"]);
					}
				}
				else 
				{
					// Complex fields whose type name counts as a reference to another schema stop
					// generation altogether.
					if (Schema.IsReferenceType(f.ComplexType)) 
					{
						throw new ApplicationException("Cannot generate code for schema containing external references");
					}
					else 
					{
						field.Add("Type", f.ComplexType);
						field.Add("CodeType", field["Type"]);
                    }
				}
				// default attribute
				string builtIn = f.IsTypePrimitive ? ConvertToSimpleType(f.PrimitiveDataType) : f.ComplexType;
				string simpleType = builtIn;
				if (f.Restrictions != null) 
				{					
					simpleType = f.Restrictions.ID;
				}
				
				field.Add("SimpleType", builtIn);
				field.Add("SimpleTypeOrEnum", simpleType);
				// False only for a plain string with no enumeration.
				field["NotString"] = (f.IsTypePrimitive && f.PrimitiveDataType == typeof(string) && f.Restrictions == null) ? false : true;
				field["XmlType"] = (f.IsTypePrimitive) ? XsdAdapter.GetXmlTypeFromClr(f.PrimitiveDataType) : f.ComplexType;
								
				fs.Add(field);

                bool nobbler = false;
				// recursively rendering child fields to allow for in-position serialization
				if (!f.IsTypePrimitive && inlineAnons)
				{
					Schema.ComplexType ctyper = ctype.OwnerSchema.FindElement(f.ComplexType);
					if (ctyper != null) 
						if (ctyper.IsAnonymous) 
						{
							nobbler = true;
							ArrayList nestedFields = new ArrayList();
							nestedFields.Add(GenerateComplexType(host, ctype.OwnerSchema.FindElement(f.ComplexType), true));
							field.Add("NestedItem", nestedFields);
						}
				}
				// Both polarities are stored so the flag can be tested either way.
				field.Add("IsNested", nobbler);
				field.Add("IsNotNested", !nobbler);
			}

			// With a Derivation list, NonDerivedFields keeps only fields whose ID is absent from
			// every ancestor's field names. Each base name gets First and NotLast flags: for
			// ["A","B"], A is first and not last, and B is neither.
			if (ctype.Derivation != null)
			{
				Hashtable ht = new Hashtable();
				RetrieveFieldsForParents(ctype, ht, true);
				ArrayList nondref = new ArrayList();
				foreach (Hashtable field in (fs)) {					
					if (!ht.Contains(field["ID"].ToString()))
						nondref.Add(field);
				}
				ret.Add("NonDerivedFields",nondref);

				ArrayList derf = new ArrayList();
				int i=0;
				foreach (string str in ctype.Derivation)
				{
					Hashtable oneitem = new Hashtable();
					oneitem["First"] = i==0;
					i++;
					oneitem["NotLast"] = i<ctype.Derivation.Length;
					oneitem["ID"] = str;
					derf.Add(oneitem);
				}
				ret.Add("Derivation", derf);
			}
			else
				ret.Add("NonDerivedFields", fs);

			return ret;
		}

		/// <summary>
		/// Depth-first over Derivation, adding field Names of ancestors only; first=true skips the
		/// starting type itself, and base names FindElement cannot find are ignored.
		/// </summary>
		private static void RetrieveFieldsForParents(Schema.ComplexType ctype, Hashtable fields, bool first)
		{
			if (ctype == null)
				return;
			if (!first)
			{
				foreach (Schema.ElementField field in ctype.Fields.Values)
				{				
					fields[field.Name] = true;
				}
			}
			if (ctype.Derivation != null)
			{
				foreach (string str in ctype.Derivation)
					RetrieveFieldsForParents(ctype.OwnerSchema.FindElement(str), fields, false);
			}
		}

		/// <summary>
		/// Trims outer whitespace and newlines, turns inner newlines into spaces and drops carriage
		/// returns: "a\r\nb" becomes "a b".
		/// </summary>
		private static string Trim(string str) 
		{
			if (str == null)
				return null;			
			return str.Trim().Trim('\n').Trim('\r').Replace("\n"," ").Replace("\r","");
		}

		/// <summary>
		/// Returns a one-element list whose Hashtable lists the actions and reports the host
		/// registers for ctype. Each Location is resolved through the host and cast to IAction or
		/// IExternalDataAdapter, so another kind of object throws an InvalidCastException.
		/// </summary>
		public static ArrayList GenerateTypeServices(IQueryEngineHost host, string schemaName, Schema.ComplexType ctype)
		{
			ArrayList retval = new ArrayList();
			Hashtable tsOuter = new Hashtable();
			retval.Add(tsOuter);

			ArrayList actions = new ArrayList();
			ArrayList reports = new ArrayList();
			tsOuter.Add("Reports", reports);
			tsOuter.Add("Actions", actions);
			tsOuter.Add("ID", ctype.Name);
		
			if (host.GetTypeServices(ctype) != null) 
			{
				foreach (TypeServices.Action action in host.GetTypeServices(ctype).Actions) 
				{
					bool external = false;

					IAction generator = (IAction)host.Resolve(action.Location);
					Hashtable act = new Hashtable();
					act["Name"] = generator.Name;
					act["Location"] = action.Location;				
					if (generator.ExpectsContextPath && generator.ContextPathType != null)
					{
						act["HasPathType"] = true;
						act["PathType"] = generator.ContextPathType.Name;
					}
					else
						act["HasPathType"] = false;
					act["NotHasPathType"] = !(bool)act["HasPathType"];

					Hashtable subvalue = new Hashtable();
					act["HasType"] = (generator.Input == null) ? null : subvalue;
					if (generator.Input != null) 
					{
						subvalue["Type"] = generator.Input.Name;
						subvalue["ID"] = generator.Input.Name;
						// Actions whose input type belongs to a schema with a different Uri are
						// left out.
						if (generator.Input.OwnerSchema.Uri != ctype.OwnerSchema.Uri) 
						{
							external = true;
						}
					}
					act["NotHasType"] = (act["HasType"] == null);
					if (!external) 
						actions.Add(act);
				}
				foreach (TypeServices.Report report in host.GetTypeServices(ctype).Reports) 
				{
					Hashtable rep = new Hashtable();
					string location = report.Location;
					// The report method name uses the last dotted segment: Location "A.B.Sales"
					// gives "RunReportSales".
					if (report.Location.Contains(".")) 
					{
						string[] vals = report.Location.Split('.');
						location = vals[vals.Length - 1];
					}
					rep.Add("Name", "RunReport" + location);
					rep.Add("ID", ctype.Name);
					rep.Add("AdapterName", report.OutputFile);
					rep.Add("Location", report.Location);
					IExternalDataAdapter adapter = (IExternalDataAdapter) host.Resolve(report.Location);
					string description = "Given a specific path, runs the '"+adapter.ReportTitle+
							"' report, providing a byte array of the output data. This data can then be sent somewhere using a SendTarget implementation or stored in a file.";
					rep.Add("Description", description);
					
					bool requiresPath = false;
					bool allowEmptyPath = false;
					bool requiresResultType = false;
					bool requiresAdapter = false;
					bool requiresDataViewMaker = false;
					bool requiresDataViewInput = false;
					bool requiresSelection = false;
					bool shouldSupportLoadingNested = false;
					Schema.ComplexType requiredInput = null;
					Schema.ComplexType[] possibleNested = null;
					// Only requiredInput is used below, and it must be non-null because its Name
					// is read.
					adapter.GetSettings(out requiresPath, out allowEmptyPath, out requiresResultType, out requiresAdapter, out requiresDataViewMaker, out requiresDataViewInput, out requiresSelection, out shouldSupportLoadingNested, out requiredInput, out possibleNested);
					rep.Add("Type", requiredInput.Name);
					rep.Add("ContainerType", ctype.Name);
					rep.Add("SchemaName", schemaName);
					reports.Add(rep);
				}
			}
			return retval;
		}
		
		/// <summary>
		/// Builds the top-level table for all schemas marked Publish, each with its enumerations
		/// and two complex type lists. ComplexTypes describes every type without inlining;
		/// ExpandedComplexTypes skips anonymous types because they are inlined into their
		/// containers. The root comes first in both lists, and types whose name starts with "#" are
		/// left out of both.
		/// </summary>
		public static Hashtable GenerateStructures(IQueryEngineHost host, Schema[] schemas, string nsPrefix)
		{
			Hashtable err = new Hashtable();
			err["NamespacePrefix"] = nsPrefix;
			err["Date"] = DateTime.Now.ToString();
			ArrayList schemaList = new ArrayList();
			err["Schemas"] = schemaList;

			foreach (Schema schema in schemas) 
			{
				if (!schema.Publish)
					continue;
				Hashtable sch = new Hashtable();
				ArrayList enumerators = new ArrayList();
				sch.Add("Uri", schema.Uri);
				sch.Add("NS", schema.Uri);
				sch.Add("Version", schema.Version);
				sch.Add("NamespacePrefix", nsPrefix);
				sch.Add("ID", schema.Root.Name);
				sch.Add("RootTypeName", schema.Root.Name);
				sch.Add("Date", DateTime.Now.ToString());
				sch.Add("WasInferred",schema.WasSchemaInferred);
				sch.Add("Description",Trim(schema.Description));
				sch.Add("HasDescription", schema.Description != null && schema.Description != "");
				sch.Add("Enumerators", enumerators);
				// Each restriction becomes one enumerator table, whose items keep each value's ID,
				// Title, image ComID and SortValue.
				foreach (Schema.RestrictionDef rdef in schema.RestrictionDefinitions.Values)
				{
					Hashtable enumerator = new Hashtable();
					enumerators.Add(enumerator);
					enumerator["Description"] = "";
					enumerator["HasDescription"] = false;
					enumerator["ID"] = rdef.ID;
					enumerator["NS"] = schema.Uri;
					ArrayList items = new ArrayList();
					enumerator["Items"] = items;
					foreach (Schema.EnumeratorDef edef in rdef.Enumeration)
					{
						Hashtable item = new Hashtable();
						item.Add("ID", edef.ID);
						item.Add("Title", edef.Title);
						item.Add("Image", edef.Image != null ? edef.Image.ComID : "");
						item.Add("Description", Trim(Radeo.Utilities.Utility.ToString(edef.Description)));
						item.Add("HasDescription", Radeo.Utilities.Utility.ToString(edef.Description) != null && Radeo.Utilities.Utility.ToString(edef.Description) != "");
						item.Add("SortValue", edef.SortValue);
						items.Add(item);
					}
				}
				ArrayList expandedComplexTypes = new ArrayList();
				ArrayList complexTypes = new ArrayList();
				ArrayList primeExpandedCTypes = new ArrayList();
				sch.Add("ExpandedComplexTypes", expandedComplexTypes);
				sch.Add("ComplexTypes", complexTypes);
				expandedComplexTypes.Add(GenerateComplexType(host, schema.Root, true));
				complexTypes.Add(GenerateComplexType(host, schema.Root, false));
				foreach (Schema.ComplexType ctype in schema.ElementDefinitions.Values)
				{
					if (ctype != schema.Root && !ctype.Name.StartsWith("#"))
					{
						complexTypes.Add(GenerateComplexType(host, ctype, false));
						if (!ctype.IsAnonymous)
							expandedComplexTypes.Add(GenerateComplexType(host, ctype, true));
					}
				}

				schemaList.Add(sch);
			}
			return err;
		}		
	}
}
