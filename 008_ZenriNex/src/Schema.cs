/*
 * Models a data schema as named complex types with fields, enumerated restrictions and prefixed
 * references to other schemas, and resolves names and foreign-link paths against it. Type lookups
 * try a one-entry cache, then local definitions, then referenced schemas, which are loaded on
 * demand through the query-engine service that FinishedSetup stores. UpdateSchema reconciles one
 * type with a list of field names paired with CLR types or fields, and rebuilds only the fields
 * that differ. ElementField.GetForeignLinkTable turns a field's link text into a path and target
 * type, choosing how by its leading token. ComplexType caches its sorted fields and child views
 * and lazily creates business events bound to a shared system schema.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Radeo.Utilities;
using AppSharp.XAML;

namespace ZenriNex
{
	/// <summary>
	/// Each complex type is stored under its Name and each restriction under its ID. A prefixed
	/// name such as "b:Address" means the type Address of the referenced schema whose Prefix is
	/// "b".
	/// </summary>
	[Serializable]
	public class Schema : IXAMLItem
	{
		public const string PositionID = "@_position";
		/// <summary>
		/// Separates the display text from the path in a foreign-link value, as in "Task
		/// 3|@|/Task[ID=3]". MakeForeignLinkField joins the two parts, and the GetForeignLinkField
		/// methods split at the first occurrence of this text.
		/// </summary>
		private const string foreignLinkSep = "|@|";

		/// <summary>
		/// The document root type. GetDocumentRoot returns it and Clear sets it to null.
		/// </summary>
		public ComplexType Root;
		public string CreateDate;
		public string Uri;
		public string Description;
		public SchemaReference[] ReferencedSchemas;

		/// <summary>
		/// Built once by the static constructor and shared by every ComplexType business event,
		/// each of which is initialised against this schema.
		/// </summary>
		private static readonly Schema systemSchema;

		static Schema()
		{
			systemSchema = new Schema();
			// A newly constructed Schema has no Root, so this branch builds the system schema. It
			// holds two string-only types, a fixed Uri and Version "System", with DragDropItem as
			// root; ComplexType.DragDropEvent binds to that root.
			if (systemSchema.Root == null)
			{
				Schema schema = new Schema();
				CreateSimpleSchema(schema, "DragDropItem",
					"SourcePath", typeof(string),
					"TargetPath", typeof(string),
					"SourceObject", typeof(string));
				CreateSimpleSchema(schema, "SchemaItem",
					"SourceObject", typeof(string),
					"SourcePath", typeof(string));
				schema.Uri = new Guid("6151f050-ee82-11da-8ad9-0800200c9a66").ToString();
				schema.Version = "System";
				schema.Root = schema.FindElement("DragDropItem");
				systemSchema = schema;
			}
		}

		public static Schema GetSystemSchema()
		{
			return systemSchema;
		}

		/// <summary>
		/// Looks up the display title of an enum value in the schema that app.Host.FindSchema
		/// returns for the enum type's XmlType namespace. The attribute's TypeName names the
		/// restriction, and the value's member name, from ToString, names the enumerator. For
		/// Status.Open on a type marked XmlType("Status", Namespace = U), it returns the Title of
		/// enumerator "Open" in restriction "Status". A non-enum argument, a missing attribute, a
		/// missing restriction or a missing enumerator each throw ApplicationException.
		/// </summary>
		public static string GetEnumTitle(IApplicationRepository app, object enumVal)
		{
			Type enumType = enumVal.GetType();
			System.Xml.Serialization.XmlTypeAttribute[] xmlTypes = (System.Xml.Serialization.XmlTypeAttribute[])enumType.GetCustomAttributes(typeof(System.Xml.Serialization.XmlTypeAttribute), true);
			if (!enumType.IsEnum)
				throw new ApplicationException("Invalid argument: must be an enumerator, not a " + enumType.Name);
			if (xmlTypes.Length == 0)
				throw new ApplicationException("Enum must have XmlType attribute set");
			Schema schema = app.Host.FindSchema(xmlTypes[0].Namespace);
			RestrictionDef restriction = schema.FindRestriction(xmlTypes[0].TypeName);
			if (restriction == null)
				throw new ApplicationException("Enumerator not defined");
			EnumeratorDef enumDef = restriction.FindEnum(enumVal.ToString());
			if (enumDef == null)
				throw new ApplicationException("Enumerator value " + enumVal.ToString() + " not defined");
			return Radeo.Utilities.Utility.ToString(enumDef.Title);
		}

		/// <summary>
		/// True when the complex types of either schema are all matched in the other. Two schemas
		/// therefore compare equal even when one holds extra types or fields, and an empty schema
		/// compares equal to any schema.
		/// </summary>
		public static bool CompareSchema(Schema schema1, Schema schema2, bool ctypeFieldsOnly)
		{
			return IsSubsetSchema(schema1, schema2, ctypeFieldsOnly) || IsSubsetSchema(schema2, schema1, ctypeFieldsOnly);
		}

		/// <summary>
		/// Checks that every type of schema1 has a same-named type in schema2, found through
		/// FindElement and so possibly in schema2's references. Every field of that type must have
		/// a same-named counterpart with equal primitive type, primitive-ness, complex type name
		/// and foreign-link text. Fields present only in schema2 and restrictions are not checked.
		/// A false ctypeFieldsOnly throws NotSupportedException.
		/// </summary>
		public static bool IsSubsetSchema(Schema schema1, Schema schema2, bool ctypeFieldsOnly)
		{
			if (!ctypeFieldsOnly)
				throw new NotSupportedException("Only complex type fields can be compared");
			foreach (ComplexType ctype in schema1.ElementDefinitions.Values)
			{
				ComplexType otherType = schema2.FindElement(ctype.Name);
				if (otherType == null)
					return false;
				foreach (ElementField field in ctype.Fields.Values)
				{
					ElementField otherField = otherType.FindField(field.Name);
					if (otherField == null)
						return false;
					if (otherField.PrimitiveDataType != field.PrimitiveDataType || otherField.IsTypePrimitive != field.IsTypePrimitive)
						return false;
					// Complex type names are compared as text, so "a:Task" and "Task" count as
					// different even if both resolve to one type.
					if (field.ComplexType != otherField.ComplexType)
						return false;
					if (field.ForeignLink != otherField.ForeignLink)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the path part of a foreign-link value: "Task 3|@|/Task[ID=3]" gives
		/// "/Task[ID=3]". Null, empty text or text without the separator gives "".
		/// </summary>
		public static string GetForeignLinkFieldPath(string field)
		{
			if (string.IsNullOrEmpty(field))
				return "";
			int sepIndex = field.IndexOf(foreignLinkSep);
			if (sepIndex == -1)
				return "";
			return field.Substring(sepIndex + foreignLinkSep.Length);
		}

		/// <summary>
		/// Wraps the path part in a new T. Returns default(T) when the path that T reads back after
		/// SetPath is empty.
		/// </summary>
		public static T GetForeignLinkFieldPath<T>(string field) where T : BasePath, new()
		{
			T path = new T();
			path.SetPath(GetForeignLinkFieldPath(field));
			if (path.GetPath() == "")
				return default(T);
			return path;
		}

		/// <summary>
		/// Returns the display part before the first separator: "Task 3|@|/Task[ID=3]" gives "Task
		/// 3". Text without a separator gives "", not the whole text.
		/// </summary>
		public static string GetForeignLinkFieldDisplay(string field)
		{
			if (string.IsNullOrEmpty(field))
				return "";
			int sepIndex = field.IndexOf(foreignLinkSep);
			if (sepIndex == -1)
				return "";
			return field.Substring(0, sepIndex);
		}

		/// <summary>
		/// Inverse of the two splitters: ("Task 3", "/Task[ID=3]") gives "Task 3|@|/Task[ID=3]". If
		/// the display text itself contains the separator, the split point moves, because the
		/// splitters use the first occurrence.
		/// </summary>
		public static string MakeForeignLinkField(string display, string path)
		{
			return display + foreignLinkSep + path;
		}

		/// <summary>
		/// A type name counts as a reference when it carries a prefix, as in "b:Address". A null
		/// name throws NullReferenceException.
		/// </summary>
		public static bool IsReferenceType(string complexType)
		{
			return complexType.IndexOf(":") > -1;
		}

		/// <summary>
		/// Empties types and restrictions, drops Root, Uri, Description and the lookup cache, and
		/// gives the schema a new random Version. ReferencedSchemas, CreateDate, SysVer and the
		/// stored host services stay as they are.
		/// </summary>
		public void Clear()
		{
			cache1CType = null;
			ElementDefinitions.Clear();
			RestrictionDefinitions.Clear();
			Root = null;
			Version = Guid.NewGuid().ToString();
			Uri = null;
			Description = null;
		}

		/// <summary>
		/// Strips a prefix: "b:Address" gives "Address". With more than one colon only the text
		/// between the first two is kept, so "a:b:c" gives "b".
		/// </summary>
		public static string GetLocalName(string typeName)
		{
			if (typeName.IndexOf(":") == -1)
				return typeName;
			return typeName.Split(':')[1];
		}

		public ComplexType GetDocumentRoot()
		{
			return Root;
		}

		/// <summary>
		/// Restriction IDs must be unique within this schema. A repeated ID throws
		/// DuplicateNameException and leaves the existing definition in place.
		/// </summary>
		public void AddRestriction(RestrictionDef restriction)
		{
			string id = restriction.ID;
			if (RestrictionDefinitions.Contains(id))
				throw new System.Data.DuplicateNameException();
			RestrictionDefinitions.Add(id, restriction);
		}

		/// <summary>
		/// Returns the prefix already used for a schema with the same Uri, or else assigns the next
		/// letter by count. With references "a" and "b" present, a new schema gets "c".
		/// UpdateSchema puts the chosen prefix before the name of a type from another schema.
		/// </summary>
		public string AddReference(Schema schemaRef)
		{
			// A missing list is treated as empty, so both the scan and the letter count start at
			// zero.
			if (ReferencedSchemas == null)
				ReferencedSchemas = new SchemaReference[0];
			foreach (SchemaReference reference in ReferencedSchemas)
			{
				if (reference.SchemaUri == schemaRef.Uri)
					return reference.Prefix;
			}
			char prefix = (char)('a' + (ReferencedSchemas == null ? 0 : ReferencedSchemas.Length));
			AddReference(prefix.ToString(), schemaRef);
			return prefix.ToString();
		}

		/// <summary>
		/// Appends a reference unless one with the same Uri and the same prefix already exists; a
		/// second prefix for the same Uri is still added. The array is rebuilt through an
		/// ArrayList, so callers that hold the old ReferencedSchemas array do not see the addition.
		/// </summary>
		public void AddReference(string prefix, Schema schemaRef)
		{
			if (ReferencedSchemas == null)
				ReferencedSchemas = new SchemaReference[0];
			ArrayList references = new ArrayList(ReferencedSchemas);
			foreach (SchemaReference existing in ReferencedSchemas)
			{
				if (existing.SchemaUri == schemaRef.Uri && prefix == existing.Prefix)
					return;
			}
			SchemaReference reference = new SchemaReference();
			reference.Prefix = prefix;
			if (schemaRef == null)
				return;
			reference.SchemaUri = schemaRef.Uri;
			reference.Schema = schemaRef;
			references.Add(reference);
			ReferencedSchemas = (SchemaReference[])references.ToArray(typeof(SchemaReference));
		}

		/// <summary>
		/// Resolves a type name in this order: the last type found, when its Name equals elem; a
		/// local definition stored under the exact text; then, when there are references, the
		/// referenced schemas searched by prefix and local name. For "b:Address" not stored
		/// locally, the search uses prefix "b" and name "Address", and an unprefixed miss searches
		/// with a null prefix. The referenced result is cached even when it is null.
		/// </summary>
		public ComplexType FindElement(string elem)
		{
			if (elem == null)
				return null;
			// One-entry cache matched on the type's own Name. A type found through a prefixed name
			// is therefore returned from here only when it is asked for by its unprefixed name.
			ComplexType ctype = cache1CType;
			if (ctype != null && ctype.Name == elem)
				return ctype;
			ctype = (ComplexType)ElementDefinitions[elem];
			if (ctype != null)
			{
				cache1CType = ctype;
				return ctype;
			}
			string prefix = null;
			if (elem.IndexOf(":") > -1)
			{
				string[] parts = elem.Split(':');
				prefix = parts[0];
				elem = parts[1];
			}
			if (ReferencedSchemas != null)
			{
				ctype = FindInReferencedSchema(prefix, elem);
				cache1CType = ctype;
				return ctype;
			}
			// Without references, a local miss gives null.
			return null;
		}

		/// <summary>
		/// Searches references in two passes. The first pass visits every reference. A reference
		/// whose Prefix equals prefix is loaded when needed and searched for elem, and each
		/// reference's own references are then searched recursively with the same prefix. The
		/// second pass ignores prefixes and returns the first referenced schema that defines elem,
		/// so a name with an unknown prefix can still resolve by its local name.
		/// </summary>
		public ComplexType FindInReferencedSchema(string prefix, string elem)
		{
			if (ReferencedSchemas == null)
				return null;
			foreach (SchemaReference reference in ReferencedSchemas)
			{
				if (reference.Prefix == prefix)
				{
					if (reference.Schema == null)
						reference.Schema = wspace.FindSchema(reference.SchemaUri);
					// A reference back to this schema returns the local definition directly
					// instead of searching it as a referenced schema.
					if (reference.Schema == this)
						return ElementDefinitions[elem] as ComplexType;
					if (reference.Schema.ElementDefinitions.Contains(elem))
						return reference.Schema.ElementDefinitions[elem] as ComplexType;
				}
				ComplexType found = reference.Schema.FindInReferencedSchema(prefix, elem);
				if (found != null)
					return found;
			}
			foreach (SchemaReference reference in ReferencedSchemas)
			{
				if (reference.Schema == null)
					reference.Schema = wspace.FindSchema(reference.SchemaUri);
				if (reference.Schema.ElementDefinitions.Contains(elem))
					return reference.Schema.ElementDefinitions[elem] as ComplexType;
			}
			return null;
		}

		/// <summary>
		/// Adds a field to the named type, creating the type with this schema as owner when it is
		/// missing. ComplexType.AddField returns an existing field of that name unchanged, so
		/// calling again with a different type does not alter the field.
		/// </summary>
		public ElementField AddField(string name, string fieldName, object type)
		{
			ComplexType ctype;
			if (ElementDefinitions.Contains(name))
			{
				ctype = (ComplexType)ElementDefinitions[name];
				return ctype.AddField(fieldName, type);
			}
			ctype = new ComplexType();
			ctype.OwnerSchema = this;
			ctype.Name = name;
			ElementDefinitions.Add(name, ctype);
			return ctype.AddField(fieldName, type);
		}

		public void LoadXsd(string xsdFile)
		{
			LoadXsd(xsdFile, null);
		}

		/// <summary>
		/// Hands the file and this schema to an XsdAdapter, which fills the schema. images, which
		/// may be null, becomes the adapter's picture lookup.
		/// </summary>
		public void LoadXsd(string xsdFile, calrora.ImageLookup images)
		{
			XsdAdapter adapter = new XsdAdapter();
			adapter.PicLookup = images;
			adapter.Init(xsdFile, this);
		}

		public void LoadSmodl(string smodlFile, calrora.ImageLookup images)
		{
			LoadSmodl(smodlFile, images, false);
		}

		/// <summary>
		/// The isData flag is passed to the adapter together with the text; the two-argument
		/// overload passes false.
		/// </summary>
		public void LoadSmodl(string data, calrora.ImageLookup images, bool isData)
		{
			SmodlAdapter adapter = new SmodlAdapter();
			adapter.Init(data, this, images, isData);
		}

		/// <summary>
		/// Stores the service provider and takes its IQueryEngineHost service, which is used to
		/// load referenced schemas on demand. It then resets the OwnerSchema of every type and the
		/// Parent of every field. ElementField.Rename, GetForeignLinkTable and UpdateSchema walk
		/// these back-links, so this should run once the definitions are in place.
		/// </summary>
		public void FinishedSetup(IServiceProvider host)
		{
			this.host = host;
			wspace = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
			foreach (ComplexType ctype in ElementDefinitions.Values)
			{
				ctype.OwnerSchema = this;
				foreach (ElementField field in ctype.Fields.Values)
					field.Parent = ctype;
			}
		}

		/// <summary>
		/// Reads fieldTypePairs as name, type, name, type: ("ID", typeof(int), "Title",
		/// typeof(string)) adds an int field ID and a string field Title to ctypeName. An item that
		/// is not a System.Type becomes a complex field whose type name is its ToString. With an
		/// odd count the last name is ignored. With no pairs no type is created, so the final
		/// FindElement may return null.
		/// </summary>
		public ComplexType CreateSimpleComplexType(string ctypeName, params object[] fieldTypePairs)
		{
			bool expectType = false;
			string fieldName = null;
			foreach (object item in fieldTypePairs)
			{
				if (expectType)
				{
					AddField(ctypeName, fieldName, item);
					expectType = false;
				}
				else
				{
					expectType = true;
					fieldName = item.ToString();
				}
			}
			return FindElement(ctypeName);
		}

		/// <summary>
		/// Adds one type to an existing schema and returns that same schema without setting a root,
		/// which is how the static constructor builds the system schema type by type.
		/// </summary>
		public static Schema CreateSimpleSchema(Schema ownerSchema, string ctypeName, params object[] fieldTypePairs)
		{
			ownerSchema.CreateSimpleComplexType(ctypeName, fieldTypePairs);
			return ownerSchema;
		}

		/// <summary>
		/// Builds a new schema with a single type and makes that type its root; Uri and references
		/// stay unset.
		/// </summary>
		public static Schema CreateSimpleSchema(string rootName, params object[] fieldTypePairs)
		{
			Schema schema = new Schema();
			schema.CreateSimpleComplexType(rootName, fieldTypePairs);
			schema.Root = schema.FindElement(rootName);
			return schema;
		}

		/// <summary>
		/// Brings one complex type in line with fields, which are read as pairs of a name and
		/// either a System.Type or an ElementField to copy. A missing type is created and takes the
		/// five primary-key fields of baseType. Each pair is turned into the wanted settings and
		/// compared with the existing field, and the field is replaced only when something differs.
		/// Afterwards every field whose name is neither listed in fields nor inherited from
		/// baseType is removed.
		/// </summary>
		public static void UpdateSchema(IQueryEngineHost host, Schema schema, string complexType, ComplexType baseType, object[] fields)
		{
			ComplexType ctype = schema.FindElement(complexType);
			Hashtable keptFields = new Hashtable();
			if (ctype == null)
			{
				ctype = new ComplexType();
				ctype.OwnerSchema = schema;
				ctype.Name = complexType;
				if (baseType != null)
				{
					ctype.PrimaryKey.Field1 = baseType.PrimaryKey.Field1;
					ctype.PrimaryKey.Field2 = baseType.PrimaryKey.Field2;
					ctype.PrimaryKey.Field3 = baseType.PrimaryKey.Field3;
					ctype.PrimaryKey.Field4 = baseType.PrimaryKey.Field4;
					ctype.PrimaryKey.Field5 = baseType.PrimaryKey.Field5;
				}
				schema.ElementDefinitions.Add(ctype.Name, ctype);
			}

			ArrayList fieldList = new ArrayList(fields);
			Hashtable inheritedFields = new Hashtable();
			// Base fields are appended to the pair list as clones, so the loop below treats them
			// like listed fields, and each is marked as kept and inherited.
			if (baseType != null)
			{
				foreach (ElementField baseField in baseType.Fields.Values)
				{
					inheritedFields.Add(baseField.Name, true);
					fieldList.Add(baseField.Name);
					fieldList.Add(baseField.Clone());
					keptFields[baseField.Name] = true;
				}
			}

			// Steps by two: fieldList[i] is the name and fieldList[i + 1] its description.
			for (int i = 0; i < fieldList.Count; i += 2)
			{
				string fieldName = (string)fieldList[i];
				// Defaults for a field given only as a Type: no title or description, Position 0
				// rather than the ElementField default of 1000, MinOccurs 0, no default value and
				// no foreign link.
				Type dataType = null;
				ComplexType fieldCType = null;
				bool isSequence = false;
				bool isComplex = false;
				bool isEnum = false;
				object title = null;
				object description = null;
				int position = 0;
				string foreignLink = null;
				int minOccurs = 0;
				string defaultValue = null;
				RestrictionDef restriction = null;

				if (fieldList[i + 1] is Type)
				{
					dataType = (Type)fieldList[i + 1];
					// An enum becomes a string field carrying the restriction named after the enum
					// type. That restriction must already exist here or in a referenced schema.
					if (dataType.IsEnum)
					{
						restriction = schema.FindRestriction(dataType.Name);
						if (restriction == null)
							throw new ApplicationException("Unknown enumerator type " + dataType.Name);
						dataType = typeof(string);
						isEnum = true;
					}
					// An array such as string[] becomes a sequence of its element type. A class
					// derived directly from BaseSequence is also treated as a sequence.
					if (dataType.IsArray)
					{
						isSequence = true;
						dataType = dataType.GetElementType();
					}
					if (dataType.BaseType == typeof(BaseSequence))
						isSequence = true;
					// Any other non-primitive type must carry XmlType. Its TypeName is looked up
					// in the schema the host finds for its namespace, which defaults to this
					// schema's Uri when the namespace is null. A missing attribute or a missing
					// type throws.
					if (!SaveHelper.IsReallyPrimitive(dataType) && !isEnum)
					{
						isComplex = true;
						System.Xml.Serialization.XmlTypeAttribute[] xmlTypes = (System.Xml.Serialization.XmlTypeAttribute[])dataType.GetCustomAttributes(typeof(System.Xml.Serialization.XmlTypeAttribute), true);
						if (xmlTypes.Length == 0)
							throw new ApplicationException("Member of class " + complexType + " is a non-primitive type, but the type is not an XmlType class. This member should not be public.");
						string typeNamespace = xmlTypes[0].Namespace;
						if (typeNamespace == null)
							typeNamespace = schema.Uri;
						fieldCType = host.FindSchema(typeNamespace).FindElement(xmlTypes[0].TypeName);
						if (fieldCType == null)
							throw new ApplicationException("The type " + xmlTypes[0].TypeName + " no longer exists in the schema.");
					}
				}
				else if (fieldList[i + 1] is ElementField)
				{
					// A source field supplies every setting compared below. Its complex type name
					// is resolved in its parent's owner schema when it has a parent, and otherwise
					// in this schema.
					ElementField sourceField = fieldList[i + 1] as ElementField;
					fieldCType = sourceField.Parent == null
						? schema.FindElement(sourceField.ComplexType)
						: sourceField.Parent.OwnerSchema.FindElement(sourceField.ComplexType);
					isSequence = sourceField.Sequence;
					isComplex = sourceField.FieldType == ElementField.ElementFieldType.ComplexType;
					isEnum = sourceField.IsEnum;
					restriction = sourceField.Restrictions;
					dataType = sourceField.PrimitiveDataType;
					title = sourceField.Title;
					description = sourceField.Description;
					position = sourceField.Position;
					foreignLink = sourceField.ForeignLink;
					minOccurs = sourceField.MinOccurs;
					defaultValue = sourceField.DefaultValue;
				}

				// Decides whether the existing field already matches: same kind and type, and
				// equal default, MinOccurs, foreign link, title, description and position. The
				// sequence flag is compared only when the existing field is a sequence, and
				// restrictions are compared by ID only when both sides have one.
				ElementField field = ctype.FindField(fieldName);
				bool unchanged = true;
				if (field == null)
				{
					unchanged = false;
				}
				else
				{
					if (field.IsTypePrimitive)
						unchanged &= !isComplex && dataType == field.PrimitiveDataType;
					else
						unchanged &= isComplex && fieldCType.Name == field.ComplexType;
					if (field.Sequence)
						unchanged &= isSequence;
					if (field.ForeignLink != foreignLink)
						unchanged = false;
					if (field.DefaultValue != defaultValue)
						unchanged = false;
					if (field.MinOccurs != minOccurs)
						unchanged = false;
					if (field.Restrictions != null && restriction != null)
						unchanged &= field.Restrictions.ID == restriction.ID;
					// Titles and descriptions are objects, so they are compared by their string
					// forms.
					unchanged &= Radeo.Utilities.Utility.ToString(field.Title) == Radeo.Utilities.Utility.ToString(title);
					unchanged &= Radeo.Utilities.Utility.ToString(field.Description) == Radeo.Utilities.Utility.ToString(description);
					unchanged &= field.Position == position;
				}

				// A changed field is removed and rebuilt from a new ElementField. Settings not
				// handled here, such as FormatString, Formula or ReqRoles, therefore go back to
				// their defaults.
				if (!unchanged)
				{
					if (field != null)
						ctype.Fields.Remove(field.Name);
					field = new ElementField();
					field.Parent = ctype;
					// Only names that came from baseType are flagged as inherited; IsInherited is
					// not serialized.
					if (inheritedFields.Contains(fieldName))
						field.IsInherited = true;
					field.ID = fieldName;
					field.FieldType = isComplex ? ElementField.ElementFieldType.ComplexType : ElementField.ElementFieldType.Primitive;
					field.DefaultValue = defaultValue;
					if (isComplex)
					{
						string prefix = "";
						// A type from another schema is stored with the prefix of a reference to
						// that schema, and the reference is added when missing. An Address type
						// from a second schema might be stored as "a:Address".
						if (schema.Uri != fieldCType.OwnerSchema.Uri)
							prefix = schema.AddReference(fieldCType.OwnerSchema) + ":";
						field.ComplexType = prefix + fieldCType.Name;
					}
					else
					{
						field.PrimitiveDataType = dataType;
					}
					if (isEnum)
						field.Restrictions = restriction;
					if (isSequence)
						field.Sequence = true;
					field.Title = title;
					field.Description = description;
					field.Position = position;
					field.ForeignLink = foreignLink;
					field.MinOccurs = minOccurs;
					// The new field goes into Fields only; OrderedFields and the type's
					// sorted-field and child-view caches are not touched here.
					ctype.Fields.Add(field.Name, field);
				}
			}

			// Only the name strings in fields count as kept; the Type and ElementField items are
			// skipped.
			foreach (object item in fields)
			{
				if (item is string)
					keptFields[item] = true;
			}

			// Names to drop are collected first, because removing entries from Fields while
			// enumerating its values would end the enumeration with an InvalidOperationException.
			ArrayList removedFields = null;
			foreach (ElementField field in ctype.Fields.Values)
			{
				if (!keptFields.Contains(field.Name))
				{
					if (removedFields == null)
						removedFields = new ArrayList();
					removedFields.Add(field.Name);
				}
			}
			if (baseType != null)
			{
				foreach (ElementField field in baseType.Fields.Values)
				{
					if (!keptFields.Contains(field.Name))
					{
						if (removedFields == null)
							removedFields = new ArrayList();
						removedFields.Add(field.Name);
					}
				}
			}
			if (removedFields != null)
			{
				foreach (string name in removedFields)
					ctype.Fields.Remove(name);
			}
		}

		/// <summary>
		/// Looks in this schema first, then depth-first through each referenced schema's own
		/// lookup, and returns the first match. Unlike FindInReferencedSchema, it uses each
		/// reference's Schema as it stands and does not load it through the service.
		/// </summary>
		public RestrictionDef FindRestriction(string p)
		{
			if (RestrictionDefinitions.Contains(p))
				return (RestrictionDef)RestrictionDefinitions[p];
			if (ReferencedSchemas != null)
			{
				foreach (SchemaReference reference in ReferencedSchemas)
				{
					if (reference.Schema.FindRestriction(p) != null)
						return reference.Schema.FindRestriction(p);
				}
			}
			return null;
		}

		/// <summary>
		/// Clear sets this to a new random GUID string; the system schema uses "System".
		/// </summary>
		public string Version = null;

		/// <summary>
		/// The layout version of the store the schema was written for; 2 and above keeps a _Path
		/// column on every table.
		/// </summary>
		public int SysVer = 0;

		/// <summary>
		/// Complex types keyed by Name. AddField and UpdateSchema add entries here, and
		/// ComplexType.Rename re-keys its own entry.
		/// </summary>
		[ContainsType(typeof(ComplexType))]
		[ContainsActions]
		public HybridDictionary ElementDefinitions = new HybridDictionary();

		/// <summary>
		/// Restrictions keyed by ID; AddRestriction rejects repeated IDs.
		/// </summary>
		[ContainsType(typeof(RestrictionDef))]
		public Hashtable RestrictionDefinitions = new Hashtable();

		[System.ComponentModel.Description("Whether this schema should be included in code generation and reports")]
		public bool Publish = true;

		public bool WasSchemaInferred = false;

		/// <summary>
		/// The workflow-group cache date and its lock are excluded from serialization and start as
		/// NullDate and a new object.
		/// </summary>
		[NonSerialized]
		public DateTime WorkflowGroupsCacheDate = Radeo.Utilities.Utility.NullDate;

		[NonSerialized]
		public object WorkflowGroupsCacheLock = new object();

		/// <summary>
		/// The last type returned by FindElement; Clear resets it.
		/// </summary>
		private ComplexType cache1CType = null;
		/// <summary>
		/// The service provider and its IQueryEngineHost, both set by FinishedSetup. wspace loads
		/// referenced schemas in FindInReferencedSchema.
		/// </summary>
		private IServiceProvider host = null;
		private IQueryEngineHost wspace = null;

		/// <summary>
		/// One allowed value of a restriction. FindEnum matches on ID, SortValue sets the order,
		/// and Title is the text GetEnumTitle returns.
		/// </summary>
		[Serializable]
		public class EnumeratorDef
		{
			public string ID;

			[XamlLocalizable("ID")]
			public object Title;

			public calrora.ImageReference Image;
			public int SortValue;

			[XamlLocalizable]
			public object Description;

			public override string ToString()
			{
				return ID == null ? "?" : ID;
			}

			public string SmallIcon = null;
		}

		/// <summary>
		/// A named list of enumerators. Attached as a field's Restrictions, it makes the field an
		/// enum field, but only when Enumeration is not empty.
		/// </summary>
		[Serializable]
		public class RestrictionDef
		{
			public string ID;
			public EnumeratorDef[] Enumeration;
			public string Description;
			public string GenerationScript;

			public override string ToString()
			{
				return ID == null ? "?" : ID;
			}

			/// <summary>
			/// Linear search that returns the first enumerator with an exactly equal ID, or null.
			/// </summary>
			public EnumeratorDef FindEnum(string id)
			{
				foreach (EnumeratorDef enumDef in Enumeration)
				{
					if (enumDef.ID == id)
						return enumDef;
				}
				return null;
			}

			/// <summary>
			/// Returns a sorted copy ordered by SortValue through GenericComparer; Enumeration
			/// itself keeps its order.
			/// </summary>
			public EnumeratorDef[] GetSortedEnumeration()
			{
				ArrayList sorted = new ArrayList(Enumeration);
				sorted.Sort(new Radeo.Utilities.GenericComparer(typeof(EnumeratorDef), "SortValue", true));
				return (EnumeratorDef[])sorted.ToArray(typeof(EnumeratorDef));
			}

			/// <summary>
			/// Gives the enumerator's position in the sorted order, not its SortValue. An unknown
			/// id gives 0, the same as the first enumerator.
			/// </summary>
			public int GetIndexForEnum(string id)
			{
				object index = LookupSortValue(id);
				if (index is int)
					return (int)index;
				return 0;
			}

			/// <summary>
			/// On the first call, builds a map from ID to position in sort order; it returns the
			/// boxed position, or null. With A (SortValue 30), B (10) and C (20), the map is B=0,
			/// C=1, A=2, so "A" gives 2. The map lasts for the life of the object, so later changes
			/// to Enumeration are not seen. When IDs repeat, the later position wins.
			/// </summary>
			internal object LookupSortValue(string id)
			{
				if (enumValueCache == null)
				{
					enumValueCache = new Hashtable();
					int index = 0;
					foreach (EnumeratorDef enumDef in GetSortedEnumeration())
					{
						enumValueCache[enumDef.ID] = index;
						index++;
					}
				}
				return enumValueCache[id];
			}

			private Hashtable enumValueCache = null;
		}

		/// <summary>
		/// One field of a complex type: a primitive value of PrimitiveDataType or, when FieldType
		/// is ComplexType, a child record of the type named by ComplexType. Parent is the back-link
		/// set by FinishedSetup, UpdateSchema and ComplexType.AddField; Rename and
		/// GetForeignLinkTable need it.
		/// </summary>
		[Serializable]
		public class ElementField
		{
			/// <summary>
			/// The name of the child type for a complex field. It is prefixed when the type is in a
			/// referenced schema, as in "a:Address".
			/// </summary>
			[InstanceReference("?Schema/ElementDefinitions")]
			public string ComplexType;

			public string Formula;
			public string ReEvalEnabledWhens;
			public string EnabledWhen;
			public string FormatString;

			[NonSerialized]
			public object FormatStringPCode;

			public ConditionalFormatting[] Formatting;

			/// <summary>
			/// Besides the absolute form described, GetForeignLinkTable also accepts text starting
			/// with $row, $db, *, context, ../ or ./, or a bare relative path.
			/// </summary>
			[System.ComponentModel.Description("The XPath of where this field links to, eg. /Task[ID=$row/ID]")]
			public string ForeignLink;

			[System.ComponentModel.Description("A DbfScript expression that returns a path used to populate the list for the foreign link")]
			public string ForeignLinkDbfScript;

			[System.ComponentModel.Description("If set, will be used for quick editing")]
			public bool QuickEntry;

			[InstanceReference("?Schema/RestrictionDefinitions")]
			public RestrictionDef Restrictions;

			public string ID;

			[XamlLocalizable]
			public object Description;

			[System.ComponentModel.DefaultValue(false)]
			[System.ComponentModel.Description("Whether this field can be the topic for a subscription. All subscription keys are required to be specified during an update. Adding a new subscription field may break existing clients")]
			public bool IsSubscriptionKey;

			private Schema.ComplexType parent;

			[System.ComponentModel.Description("The class that controls the rendering of values of this field")]
			public string FieldViewerClass;

			[System.ComponentModel.Description("The class that controls the editor of values of this field")]
			public string FieldEditorClass;

			[System.ComponentModel.Description("The value, or =NewGuid() for a new guid")]
			public string DefaultValue;

			[XamlLocalizable("ID")]
			public object Title;

			/// <summary>
			/// True only when a restriction with at least one enumerator is attached.
			/// </summary>
			[PropertyNonSerialized]
			public bool IsEnum
			{
				get
				{
					return Restrictions != null && Restrictions.Enumeration.Length > 0;
				}
			}

			public bool Embedded = false;
			public bool EditAdminOnly = false;
			public bool CollapsibleGroup = false;
			public bool IsTagList = false;
			public string AssociatedTagsField = null;
			public bool AdminOnly = false;
			public int MaxSize = 0;
			public VisualSizeType VisualSize = VisualSizeType.Normal;
			public bool ReadOnly = false;
			public bool ExcludeFromFind = false;
			public bool HideIfUnset = false;
			public string SmallIcon = null;
			public bool TriggersInLineChange = false;
			public TicklerType TicklerDate = TicklerType.None;
			public bool HideContent = false;
			public bool CollapsiblePage = false;
			public bool EditOnly = false;
			public bool FindOnly = false;
			public bool ReadOnlyOnEdit = false;
			public bool StaticLabelOnly = false;
			public bool MobileOnly = false;
			public bool DesktopOnly = false;
			public bool AllowPublicAccess = false;
			public bool ContainsHTML = false;
			public bool AssignmentNotify = false;
			public bool DigitalSignatureField = false;
			public bool Encrypt = false;
			public bool SystemField = false;
			public bool FLOnlyLeaf = false;
			public bool FLSuppressSecurity = false;
			public string FLTitleOverride = null;
			public string InputMask = null;
			public string Special = null;

			[System.ComponentModel.Description("The roles, separated by '|', of which the user must hold one to see the field. If empty all users see it.")]
			public string ReqRoles = null;

			[System.ComponentModel.Description("The workflow under whose change management the field is, if any")]
			public string UnderChangeManagement = null;

			[System.ComponentModel.Description("The width of the field relative to a normal one; -1 hides it")]
			public double Span = 0d;

			public FieldAlignment FieldAlign = FieldAlignment.Left;
			public DisplayVariationType DisplayVariation = DisplayVariationType.Normal;
			public AggregateType TotalLine = AggregateType.None;

			[NonSerialized]
			public bool IsInherited = false;

			[System.ComponentModel.DefaultValue(false)]
			public bool IsAnyType = false;

			[System.ComponentModel.DefaultValue(false)]
			public bool IsCalculated = false;

			[System.ComponentModel.Description("If set, shows foreign links as text only, suppressing hyperlinks")]
			public bool ForeignLinkTextOnly = false;

			[System.ComponentModel.DefaultValue(false)]
			[System.ComponentModel.Description("Indicates if foreign link dropdowns should suppress drilling down into child items")]
			public bool FLSuppressDrilldowns = false;

			[System.ComponentModel.Description("Overrides the title to show in summary view")]
			public string ShortTitle = null;

			[System.ComponentModel.Description("Overrides the maximum number of columns to show, when a nested record")]
			public int OverrideMaxColumns = 0;

			[System.ComponentModel.Description("Overrides the list font size")]
			public double OverrideListFontSize = 0d;

			[System.ComponentModel.DefaultValue(typeof(string))]
			public Type PrimitiveDataType = typeof(string);

			[System.ComponentModel.DefaultValue(SpecialFieldOptions.None)]
			[System.ComponentModel.Description("Whether this field contains free text, and is therefore eligible for searching")]
			public SpecialFieldOptions SpecialField = SpecialFieldOptions.None;

			public bool IsPreviewField = false;

			private IDataSourceSequence sortKey = null;

			/// <summary>
			/// GetSortedFields orders fields by this value. The default is 1000, while UpdateSchema
			/// gives fields built from a plain Type position 0.
			/// </summary>
			[System.ComponentModel.DefaultValue(1000)]
			public int Position = 1000;

			public DisplayPriorities DisplayPriority = DisplayPriorities.Primary;

			[System.ComponentModel.Description("A simple condition that must evaluate to true for this field to be visible. If empty always visible.")]
			public string VisibleCondition = null;

			public object VisibleConditionPCode = null;

			[System.ComponentModel.Description("A simple condition that must evaluate to true for this field to be enabled. If empty always enabled.")]
			public string EnabledCondition = null;

			[System.ComponentModel.DefaultValue(ElementFieldType.Primitive)]
			public ElementFieldType FieldType = ElementFieldType.Primitive;

			[System.ComponentModel.DefaultValue(0)]
			public int MinOccurs = 0;

			/// <summary>
			/// -1 marks a sequence (see Sequence) and 1 a single value.
			/// </summary>
			[System.ComponentModel.DefaultValue(1)]
			public int MaxOccurs = 1;

			[System.ComponentModel.Description("An image associated with the field, to be displayed in headers etc.")]
			public calrora.ImageReference Icon = null;

			/// <summary>
			/// The first non-null type resolved by the one-argument GetForeignLinkTable.
			/// </summary>
			private Schema.ComplexType cache_ForeignTable = null;

			public ElementField()
			{
				FieldType = ElementFieldType.Primitive;
				PrimitiveDataType = typeof(string);
			}

			/// <summary>
			/// Returns Title as text, or the field name when the title is null or empty.
			/// </summary>
			public string GetTitle()
			{
				string title = Radeo.Utilities.Utility.ToString(Title);
				if (!string.IsNullOrEmpty(title))
					return title;
				return Name;
			}

			/// <summary>
			/// MemberwiseClone copies references, so the clone shares Formatting, Restrictions,
			/// Icon and Parent with the original.
			/// </summary>
			public ElementField Clone()
			{
				return (ElementField)MemberwiseClone();
			}

			/// <summary>
			/// Changes ID and moves the field to the new key in its parent's Fields; Parent must be
			/// set. If the new name is already in use, Add throws after the old entry is gone.
			/// OrderedFields, the parent's caches, primary keys and foreign links that mention the
			/// old name are not updated.
			/// </summary>
			public void Rename(string newName)
			{
				string oldName = Name;
				ID = newName;
				parent.Fields.Remove(oldName);
				parent.Fields.Add(newName, this);
			}

			/// <summary>
			/// Attribute and Primitive both count as primitive. Setting true always stores
			/// Primitive, so an Attribute field loses that kind.
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			[PropertyNonSerialized]
			public bool IsTypePrimitive
			{
				get
				{
					return FieldType != ElementFieldType.ComplexType;
				}
				set
				{
					if (value)
						FieldType = ElementFieldType.Primitive;
					else
						FieldType = ElementFieldType.ComplexType;
				}
			}

			public string Name
			{
				get
				{
					return ID;
				}
			}

			/// <summary>
			/// Expands a default-value command or returns the text unchanged. "=NewGuid()" and
			/// "=Guid.NewGuid()" give a new GUID string; "=DateTime.Now" and "=DateTime.Now.Date"
			/// give the current time or date; "=DateTime.Empty" gives the library's null date;
			/// "=DateTime.Max" gives 3650 days from now; and "=Rnd()" gives the current OLE
			/// automation date as text. Any other text starting with "=" throws. Null and plain
			/// text come back as given.
			/// </summary>
			public static object GetDefaultValue(string def)
			{
				if (def == "=NewGuid()")
					return Guid.NewGuid().ToString();
				if (def == "=Guid.NewGuid()")
					return Guid.NewGuid().ToString();
				// Takes the current OLE automation date in units of one hundred-thousandth of a
				// day (about 0.86 seconds), rounds it, shifts it by fixed constants and adds a
				// counter shared by all fields. The counter runs 1 to 999 and then wraps to 0, so
				// up to a thousand calls within one unit still give different values.
				if (def == "=CreatePosition()")
				{
					PositionCount++;
					if (PositionCount > 999)
						PositionCount = 0;
					return Math.Round(DateTime.Now.ToOADate() * 100000d) - 4.10245444e+09 + 4.0904072e+07 + PositionCount;
				}
				if (def == "=Rnd()")
					return DateTime.Now.ToOADate().ToString();
				if (def == "=DateTime.Now")
					return DateTime.Now;
				if (def == "=DateTime.Now.Date")
					return DateTime.Now.Date;
				if (def == "=DateTime.Empty")
					return Radeo.Utilities.Utility.NullDate;
				if (def == "=DateTime.Max")
					return DateTime.Now + TimeSpan.FromDays(3650d);
				// Uses the user name of the current action sender, and falls back to the
				// operating-system account name when that is null.
				if (def == "=Environment.UserName")
				{
					string userName = Radeo.Utilities.Utility.ActionSender.UserName;
					if (userName == null)
						return Environment.UserName;
					return userName;
				}
				if (def != null && def.StartsWith("="))
					throw new ApplicationException("The default command " + def + " was not recognized");
				return def;
			}

			/// <summary>
			/// A bool field with no default yields false instead of passing null or empty text
			/// through; every other case goes to the static expander.
			/// </summary>
			public object GetDefaultValue()
			{
				if (PrimitiveDataType == typeof(bool) && string.IsNullOrEmpty(DefaultValue))
					return false;
				return GetDefaultValue(DefaultValue);
			}

			[PropertyNonSerialized]
			public bool IsAtom
			{
				get
				{
					return false;
				}
			}

			[PropertyNonSerialized]
			public IDataSourceSequence SortKey
			{
				get
				{
					return sortKey;
				}
				set
				{
					sortKey = value;
				}
			}

			/// <summary>
			/// Mirror of MinOccurs: 0 means optional, and setting false stores 1.
			/// </summary>
			[PropertyNonSerialized]
			public bool Optional
			{
				get
				{
					return MinOccurs == 0;
				}
				set
				{
					MinOccurs = value ? 0 : 1;
				}
			}

			/// <summary>
			/// Mirror of MaxOccurs: -1 means unbounded. Setting false stores 1, so an upper bound
			/// such as 5 reads as not a sequence and is replaced by 1 on a false write.
			/// </summary>
			[PropertyNonSerialized]
			public bool Sequence
			{
				get
				{
					return MaxOccurs == -1;
				}
				set
				{
					MaxOccurs = value ? -1 : 1;
				}
			}

			public Schema.ComplexType Parent
			{
				get
				{
					return parent;
				}
				set
				{
					parent = value;
				}
			}

			public override string ToString()
			{
				if (string.IsNullOrEmpty(ID))
					return "?";
				return ID;
			}

			/// <summary>
			/// Compiles the path part of link and resolves it against the owner schema of Parent.
			/// The first non-null type is cached and returned on every later call, whatever link is
			/// passed. A null result is not cached, so it is tried again next time. Any failure,
			/// including a missing Parent, is rethrown as ApplicationException carrying the
			/// original message.
			/// </summary>
			public Schema.ComplexType GetForeignLinkTable(string link)
			{
				if (cache_ForeignTable == null)
				{
					try
					{
						CPathExpression linkPath = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(link));
						cache_ForeignTable = linkPath.GetCType(Parent.OwnerSchema);
					}
					catch (Exception ex)
					{
						throw new ApplicationException("The foreign link path format is invalid: " + ex.Message);
					}
				}
				return cache_ForeignTable;
			}

			/// <summary>
			/// These convenience overloads pass null for parentRows and thisType where they are
			/// absent and true for throwErrors, then call the full form.
			/// </summary>
			public void GetForeignLinkTable(IQueryEngineHost host, IQuerySourceSession defaultSource, string xpath, Hashtable parameters, out CPathExpression foreignPath, out Schema.ComplexType foreignType, Schema dbSchema, string dbSchemaRoot, string contextPath, bool contextUsesDbSchema, string currValue)
			{
				GetForeignLinkTable(host, defaultSource, xpath, parameters, null, null, out foreignPath, out foreignType, dbSchema, dbSchemaRoot, contextPath, contextUsesDbSchema, currValue, true);
			}

			public void GetForeignLinkTable(IQueryEngineHost host, IQuerySourceSession defaultSource, string xpath, Hashtable parameters, Dictionary<string, IDataSourceNode> parentRows, string thisType, out CPathExpression foreignPath, out Schema.ComplexType foreignType, Schema dbSchema, string dbSchemaRoot, string contextPath, bool contextUsesDbSchema, string currValue)
			{
				GetForeignLinkTable(host, defaultSource, xpath, parameters, parentRows, thisType, out foreignPath, out foreignType, dbSchema, dbSchemaRoot, contextPath, contextUsesDbSchema, currValue, true);
			}

			public void GetForeignLinkTable(IQueryEngineHost host, IQuerySourceSession defaultSource, string recordPath, Hashtable parameters, out CPathExpression foreignPath, out Schema.ComplexType foreignType, Schema dbSchema, string dbSchemaRoot, string contextPath, bool contextUsesDbSchema, string currValue, bool throwErrors)
			{
				GetForeignLinkTable(host, defaultSource, recordPath, parameters, null, null, out foreignPath, out foreignType, dbSchema, dbSchemaRoot, contextPath, contextUsesDbSchema, currValue, throwErrors);
			}

			/// <summary>
			/// Turns ForeignLink into foreignPath and foreignType for the record at recordPath,
			/// choosing how by the link's leading text. "/" is absolute and borrows predicates from
			/// the record or context path. "$row" substitutes values from the current or a parent
			/// row. "$db" is read against dbSchema. "*" names a type and is anchored to the deepest
			/// record step of that type. "context" is placed under contextPath. Anything else is
			/// relative to the record path. In the "/" and "*" forms, a non-empty currValue
			/// supplies the path instead.
			/// </summary>
			public void GetForeignLinkTable(IQueryEngineHost host, IQuerySourceSession defaultSource, string recordPath, Hashtable parameters, Dictionary<string, IDataSourceNode> parentRows, string thisType, out CPathExpression foreignPath, out Schema.ComplexType foreignType, Schema dbSchema, string dbSchemaRoot, string contextPath, bool contextUsesDbSchema, string currValue, bool throwErrors)
			{
				foreignPath = null;
				Schema schema = Parent.OwnerSchema;
				CPathExpression recordExpr = null;
				if (recordPath != null)
				{
					if (!recordPath.StartsWith("/"))
						recordPath = "*/" + recordPath;
					recordExpr = CPathExpression.Compile(recordPath);
				}
				string link = ForeignLink;

				if (link.StartsWith("/"))
				{
					// A current value that does not resolve to a type in dbSchema is dropped, and
					// the link is used instead.
					if (!string.IsNullOrEmpty(currValue))
					{
						CPathExpression currExpr = CPathExpression.Compile(currValue);
						if (currExpr.GetCType(dbSchema) == null)
							currValue = null;
					}
					if (string.IsNullOrEmpty(currValue))
					{
						foreignPath = CPathExpression.Compile(link);
						// When the link resolves in dbSchema and a context path is given,
						// predicates are borrowed from the context path rather than from the
						// record path.
						if (foreignPath.GetCType(dbSchema) != null)
						{
							if (!string.IsNullOrEmpty(contextPath))
								recordExpr = CPathExpression.Compile(contextPath);
						}
						// Walks every link step except the last. A step with no predicates takes
						// those of the record step at the same index when both steps share a name
						// and the record step has predicates; the walk stops at the first bare
						// step that cannot be filled. With link /Project/Task and record
						// /Project[ID=7]/Task[ID=3], only Project is filled, giving
						// /Project[ID=7]/Task.
						int index = 0;
						if (recordExpr != null)
						{
							while (index < foreignPath.Path.Length - 1)
							{
								if (foreignPath.Path[index].GetPredicate().Items == null || foreignPath.Path[index].GetPredicate().Items.Length == 0)
								{
									if (index < recordExpr.Path.Length && recordExpr.Path[index].Name == foreignPath.Path[index].Name && recordExpr.Path[index].GetPredicate().Items != null)
									{
										foreach (CPathPredicateItem item in recordExpr.Path[index].GetPredicate().Items)
											foreignPath.Path[index].Predicate.AddPredicate(item.LHS, item.Comparator, item.RHS);
									}
									else
									{
										break;
									}
								}
								index++;
							}
						}
					}
					else
					{
						// With a current value, its path is kept, its last step keeps only non-ID
						// predicates, and the link's last-step predicates are added. The result is
						// the current value's collection with the link's filter.
						CPathExpression currExpr = CPathExpression.Compile(currValue);
						currExpr.GetLastPathItem().LeaveOnlyNonIDPredicates();
						CPathExpression linkExpr = CPathExpression.Compile(link);
						if (linkExpr.GetLastPathItem().HasPredicate())
						{
							foreach (CPathPredicateItem item in linkExpr.GetLastPathItem().GetPredicate().Items)
								currExpr.GetLastPathItem().GetPredicate().AddPredicate(item);
						}
						foreignPath = currExpr;
					}
					if (foreignPath != null)
						foreignType = foreignPath.GetCType(schema);
				}
				else if (link.StartsWith("$row"))
				{
					// Each pass replaces the leading row specifier with a path taken from a value
					// and recompiles. Passes repeat while the compiled path still starts with a
					// row specifier.
					foreignPath = CPathExpression.Compile(link);
					while (foreignPath.Dot != null && foreignPath.Dot.ToString() != "" && foreignPath.Dot is RowSpecifier)
					{
						RowSpecifier rowSpecifier = (RowSpecifier)foreignPath.Dot;
						if (rowSpecifier.Field is RowSpecifierField)
						{
							RowSpecifierField rowField = rowSpecifier.Field as RowSpecifierField;
							// The value comes from parameters under the specifier's field name. If
							// it is missing or empty, both outputs become null. With throwErrors,
							// an ApplicationException then says the field is not found in the
							// parent type or, if the field exists, that it is not set.
							string value = parameters == null ? null : (string)parameters[rowField.FieldName];
							if (string.IsNullOrEmpty(value))
							{
								foreignPath = null;
								foreignType = null;
								if (parent.FindField(rowField.FieldName) == null)
								{
									if (throwErrors)
										throw new ApplicationException("Field " + rowField.FieldName + " not found");
									return;
								}
								if (throwErrors)
									throw new ApplicationException("Field " + parent.FindField(rowField.FieldName).GetTitle() + " not set");
								return;
							}
							foreignPath.Dot = null;
							// A foreign-link value contributes its path part, so
							// "Main|@|/Customer[ID=4]" yields "/Customer[ID=4]"; plain text
							// without the separator is used whole. The remaining link steps are
							// appended after it.
							string valuePath = Schema.GetForeignLinkFieldPath(value);
							if (valuePath == "")
								valuePath = value;
							foreignPath = CPathExpression.Compile(valuePath + foreignPath.ToString(true));
						}
						else if (rowSpecifier.Field is RowSpecifierParentField)
						{
							bool resolved = false;
							RowSpecifierParentField parentField = rowSpecifier.Field as RowSpecifierParentField;
							// Asks BasePath.ExtractPath, given the record path, the root type and
							// the parent type, for the path to the parent row. When there is one,
							// the named field of that row is read from parentRows if they hold a
							// row for that type, and otherwise by a snapshot query for just that
							// field. A non-null value adds its path part before the rest of the
							// link.
							CPathExpression parentPath = BasePath.ExtractPath(recordExpr, dbSchema, dbSchema.FindElement(dbSchemaRoot), dbSchema.FindElement(parentField.CType));
							if (parentPath != null)
							{
								if (defaultSource != null)
								{
									IDataSourceNode parentRow = null;
									QuerySource source = defaultSource.StartSession();
									bool foundInParentRows = false;
									if (parentRows != null)
									{
										parentRow = parentRows.ContainsKey(parentField.CType) ? parentRows[parentField.CType] : null;
										if (parentRow != null)
											foundInParentRows = true;
									}
									if (!foundInParentRows)
										parentRow = host.RunSnapshotQueryNode(source, parentPath, new FieldReference[] { new FieldReference(parentField.FieldName) });
									if (parentRow != null)
									{
										string linkValue = (string)parentRow.GetChildData(parentField.FieldName);
										if (linkValue != null)
										{
											linkValue = Schema.GetForeignLinkFieldPath(linkValue);
											foreignPath.Dot = null;
											foreignPath = CPathExpression.Compile(CPathExpression.Combine(linkValue, foreignPath.ToString(true)));
											resolved = true;
										}
									}
								}
								if (!resolved)
								{
									foreignPath = CPathExpression.Compile(CPathExpression.Combine("*/" + parentField.CType + "/" + parentField.FieldName, foreignPath.ToString(true)));
								}
							}
							else
							{
								foreignPath = CPathExpression.Compile(link);
							}
						}
						else
						{
							// Only field and parent-field row specifiers are handled.
							throw new NotSupportedException("Unsupported row specifier");
						}
					}
				}
				else if (link.StartsWith("$db"))
				{
					// The $db form has its leading specifier removed, and foreignType is computed
					// at the end against dbSchema.
					foreignPath = CPathExpression.Compile(link);
					schema = dbSchema;
					foreignPath.Dot = null;
				}
				else if (link.StartsWith("*"))
				{
					if (string.IsNullOrEmpty(currValue))
					{
						// A context path, when given, takes the place of the record path.
						if (contextPath != null)
							recordExpr = CPathExpression.Compile(contextPath);
						foreignPath = CPathExpression.Compile(link);
						// The link's first step names a type in dbSchema. The remaining steps are
						// field names, walked from that type to find foreignType.
						Schema.ComplexType ctype = dbSchema.FindElement(foreignPath.Path[0].Name);
						Schema.ComplexType linkedType = ctype;
						if (ctype == null)
							throw new ApplicationException("The type '" + foreignPath.Path[0].Name + "' cannot be found");
						CPathPredicate linkPredicate = null;
						List<CPathItem> pathItems = new List<CPathItem>(foreignPath.Path);
						// The predicate of a one-step link is saved before the step is removed. It
						// is put back on the final path's last step if that step ends up without
						// one.
						if (foreignPath.Path.Length == 1 && foreignPath.Path[0].HasPredicate())
							linkPredicate = foreignPath.Clone().Path[0].Predicate;
						pathItems.RemoveAt(0);
						foreignPath.Path = pathItems.ToArray();
						foreignPath.Dot = null;
						foreach (CPathItem item in foreignPath.Path)
						{
							ElementField field = ctype.FindField(item.Name);
							if (field == null)
								throw new ApplicationException("Cannot resolve " + item.Name + " of " + foreignPath.ToString());
							ctype = ctype.OwnerSchema.FindElement(field.ComplexType);
						}
						foreignType = ctype;

						// Walks the record path from dbSchemaRoot, following each step as a field
						// to its type, and remembers the deepest step whose type has the linked
						// type's name. With record steps resolving to Project, Task and Note and a
						// link naming Task, matchDepth is 1, and the record path is cut after its
						// second step.
						ctype = dbSchema.FindElement(dbSchemaRoot);
						int depth = 0;
						int matchDepth = 0;
						bool matched = false;
						if (recordExpr != null)
						{
							foreach (CPathItem item in recordExpr.Path)
							{
								ElementField field = ctype.FindField(item.Name);
								ctype = ctype.OwnerSchema.FindElement(field.ComplexType);
								if (ctype.Name == linkedType.Name)
								{
									matched = true;
									matchDepth = depth;
								}
								depth++;
							}
						}
						// With no match and no context path, the result is just the remaining link
						// steps, and foreignType stays as found above. With a context path but no
						// match, matchDepth is 0, so the record path is cut after its first step.
						if (!matched)
						{
							if (contextPath == null)
							{
								foreignPath = CPathExpression.Compile(foreignPath.ToString(true));
								return;
							}
						}
						pathItems = new List<CPathItem>(recordExpr.Path);
						pathItems.RemoveRange(matchDepth + 1, pathItems.Count - matchDepth - 1);
						recordExpr.Path = pathItems.ToArray();
						// The cut record path and the remaining steps are joined as text and
						// recompiled.
						foreignPath = CPathExpression.Compile(recordExpr.ToString() + foreignPath.ToString());
						if (linkPredicate != null)
						{
							if (!foreignPath.GetLastPathItem().HasPredicate())
								foreignPath.GetLastPathItem().Predicate = linkPredicate;
						}
					}
					else
					{
						// With a current value, all its last-step predicates are cleared and
						// replaced by the link's. The current value supplies the location and the
						// link supplies the filter.
						CPathExpression currExpr = CPathExpression.Compile(currValue);
						currExpr.GetLastPathItem().ClearPredicates();
						CPathExpression linkExpr = CPathExpression.Compile(ForeignLink);
						if (linkExpr.GetLastPathItem().HasPredicate())
						{
							foreach (CPathPredicateItem item in linkExpr.GetLastPathItem().GetPredicate().GetItems())
								currExpr.AppendPredicate(item.LHS, item.Comparator, item.RHS);
						}
						foreignPath = currExpr;
					}
				}
				else if (link.StartsWith("context"))
				{
					// Resolved against dbSchema when contextUsesDbSchema is set. Without a context
					// path, only foreignType is produced, from the type the specifier names, and
					// foreignPath is the compiled link. Otherwise the specifier is replaced by
					// contextPath.
					if (contextUsesDbSchema)
						schema = dbSchema;
					foreignPath = CPathExpression.Compile(link);
					ContextSpecifier context = (ContextSpecifier)foreignPath.Dot;
					if (contextPath == null)
					{
						foreignType = schema.FindElement(context.ComplexTypeName);
						return;
					}
					foreignPath.Dot = null;
					foreignPath = CPathExpression.Compile(contextPath + foreignPath.ToString(true));
				}
				else
				{
					// Each leading "../" removes the record path's last step, and throws when no
					// step is left; a leading "./" is dropped. With record steps Project[ID=7] and
					// Task[ID=3], "../Milestone" drops Task and appends Milestone. A joined path
					// that starts with "//" loses one slash.
					while (link.StartsWith("../"))
					{
						if (recordExpr.Path.Length == 0)
							throw new ApplicationException("Invalid foreign link - reference not valid: " + Name + " (" + ForeignLink + ")");
						recordExpr.RemoveLastPathItem();
						link = link.Substring("../".Length);
					}
					if (link.StartsWith("./"))
						link = link.Substring("./".Length);
					string fullPath = recordExpr.ToString(true) + "/" + link;
					if (fullPath.StartsWith("//"))
						fullPath = fullPath.Substring(1);
					foreignPath = CPathExpression.Compile(fullPath);
				}
				// Final type lookup for the branches that reach here. It uses the owner schema
				// unless the $db or context branch switched to dbSchema.
				foreignType = foreignPath.GetCType(schema);
			}

			/// <summary>
			/// Hidden only for internal fields and for the exact condition text "False". Any other
			/// condition, such as "false" or an expression, counts as visible here.
			/// </summary>
			public bool IsVisible()
			{
				return SpecialField != SpecialFieldOptions.InternalField && VisibleCondition != "False";
			}

			/// <summary>
			/// Shared by every field and used only by the =CreatePosition() default.
			/// </summary>
			[NonSerialized]
			public static int PositionCount = 0;

			[Serializable]
			public class ConditionalFormatting
			{
				public string Condition;
				public object ConditionTag;
				public bool SetFontBold;
				public bool ApplyFontBold = false;
				public bool ApplyFontItalics = false;
				public bool SetFontItalics = false;
				public bool ApplyFontStrikeOut = false;
				public bool SetFontStrikeOut = false;
				public bool ApplyFontColor = false;
				public string SetFontColor = null;
				public bool ApplyBackgroundColor = false;
				public string SetBackgroundColor = null;
			}

			/// <summary>
			/// Normal, NotTypical and None are other names for Primary, Secondary and Hidden, so
			/// parsing either name gives the same value.
			/// </summary>
			public enum DisplayPriorities
			{
				Primary = 0,
				Secondary = 1,
				PrimaryOnly = 2,
				Hidden = 3,
				TabOnly = 4,
				Normal = Primary,
				NotTypical = Secondary,
				None = Hidden,
			}

			public enum FieldAlignment
			{
				Left = 0,
				Center = 1,
				Right = 2,
				// the generated code writes the Designer's "Default" (no alignment chosen), which shows as Left
				Default = Left,
			}

			public enum DisplayVariationType
			{
				Normal = 0,
				ProgressMeter = 1,
				RadioButtons = 2,
				RichEdit = 3,
			}

			/// <summary>
			/// Element, Reference, OwnType and SELECT all equal ComplexType, so IsTypePrimitive is
			/// false for them and true for Attribute and Primitive.
			/// </summary>
			public enum ElementFieldType
			{
				Attribute = 0,
				ComplexType = 1,
				Primitive = 2,
				Element = ComplexType,
				Reference = ComplexType,
				OwnType = ComplexType,
				SELECT = ComplexType,
			}

			/// <summary>
			/// Values 0 to 26 are distinct options, and the names after them are aliases.
			/// Enum.Parse of "Rtf" or "Counter" therefore yields RtfEncodedText or ReferenceNum,
			/// and checks against FileAttachment, such as HasFiles, also match File, Lob and the
			/// other file aliases. Because aliases share values, ToString on such a value may print
			/// any of its names.
			/// </summary>
			public enum SpecialFieldOptions
			{
				None = 0,
				FreeText = 1,
				RtfEncodedText = 2,
				HtmlEncodedText = 3,
				CreateDate = 4,
				ModifiedDate = 5,
				Title = 6,
				InternalField = 7,
				PotentialLongList = 8,
				MediaAttachment = 9,
				FileAttachment = 10,
				ReferenceNum = 11,
				TagReference = 12,
				RecordID = 13,
				Hyperlink = 14,
				EmailAddress = 15,
				CellularPhone = 16,
				CellularPhonePresenceProvider = 17,
				ReadOnly = 18,
				Calculated = 19,
				Visibility = 20,
				Security = 21,
				User = 22,
				ForeignKeySecurity = 23,
				ApplicationData = 24,
				CS = 25,
				DateBitfield = 26,
				// The names the stores and views use for the same options.
				NONE = None,
				Text = FreeText,
				PlainText = FreeText,
				Comments = FreeText,
				MultiLineTextEntry = FreeText,
				Description = FreeText,
				Keywords = FreeText,
				TrackedText = FreeText,
				TextFile = FreeText,
				RichText = RtfEncodedText,
				Rtf = RtfEncodedText,
				CustomXml = HtmlEncodedText,
				Date = CreateDate,
				StorageOnly = InternalField,
				LONGLIST = PotentialLongList,
				MaskedString = PotentialLongList,
				File = FileAttachment,
				FileData = FileAttachment,
				CelFileData = FileAttachment,
				FileField = FileAttachment,
				IsFileData = FileAttachment,
				Attachment = FileAttachment,
				BinaryFile = FileAttachment,
				CustomBlob = FileAttachment,
				Lob = FileAttachment,
				PostedFileID = FileAttachment,
				UrlOrFileOrSql = FileAttachment,
				Count = ReferenceNum,
				Counter = ReferenceNum,
				AutoIncrement = ReferenceNum,
				Automatic = ReferenceNum,
				AutoCreateCode = ReferenceNum,
				Sequence = ReferenceNum,
				Tags = TagReference,
				TaggingList = TagReference,
				TaggingIndex = TagReference,
				TaggingPrimaryKeyReference = TagReference,
				ID = RecordID,
				RecID = RecordID,
				EntityID = RecordID,
				ObjectKey = RecordID,
				Identity = RecordID,
			}

			public enum TicklerType
			{
				None = 0,
				DueDate = 1,
				EventStart = 2,
				EventEnd = 3,
			}

			public enum VisualSizeType
			{
				Normal = 0,
				ExtraLarge = 1,
				ExtraSmall = 2,
			}
		}

		/// <summary>
		/// A record type: its fields keyed by name, display settings, keys and lazily created
		/// business events. Sorted fields and child views are cached on first use, and nothing in
		/// this class clears those caches. Fields added or changed afterwards therefore do not show
		/// in GetSortedFields, ChildViews or ExpansionIndColumn of the same instance.
		/// </summary>
		[Serializable]
		[SerializeAsClass]
		public class ComplexType : IEnumerable
		{
			public string Name;

			[XamlLocalizable]
			public object Description;

			[XamlLocalizable("Name")]
			public object Title;

			public SortColumn[] DefaultSort;

			[ContainsType(typeof(FieldGroup), "FieldName")]
			public Hashtable FieldGroups;

			[NonSerialized]
			public object Tag;

			public string VVTypeParam;
			public string VVTypeFieldParam;
			public string ModifiedDateField;
			public string ModifiedByField;
			public ElementField.ConditionalFormatting[] Formatting;
			public CompositeListConfig CompositeListControl;
			public KeyFieldConfig[] Keys;

			[System.ComponentModel.Description("An expression that, when evaluated, will provide a string that can represent this node to the user. Used in error reporting etc.")]
			public string DisplayExpression;

			public string ExternalDataSource;
			public string ExternalDataSourceAccessScript;
			public string ExternalDataSourceConfig;

			[NonSerialized]
			public object ExternalDataSourceAccessScriptPCode;

			[NonSerialized]
			public ICelExternalDataSource ExternalDataSourceCache;

			private BusinessEventImpl fieldLayoutEvent;
			private BusinessEventImpl listMessagesEvent;
			private BusinessEventImpl recordMessagesEvent;
			private BusinessEventImpl inLineChangeEvent;
			private BusinessEventImpl changeEvent;
			private BusinessEventImpl deleteEvent;
			private BusinessEventImpl postDeleteEvent;
			private BusinessEventImpl insertEvent;
			private BusinessEventImpl updateEvent;
			private BusinessEventImpl validateEvent;
			private BusinessEventImpl prepareEvent;
			private BusinessEventImpl dragDropEvent;
			private BusinessEventImpl submittedEvent;
			private BusinessEventImpl approvedEvent;
			private BusinessEventImpl rejectedEvent;

			/// <summary>
			/// The last child view, in position order, whose type is this same type, or null when
			/// there is none. It is computed once.
			/// </summary>
			[PropertyNonSerialized]
			public string ExpansionIndColumn
			{
				get
				{
					if (!hasExpIndColCache)
					{
						foreach (ElementField view in ChildViews)
						{
							if (view.ComplexType == Name && view.SpecialField != ElementField.SpecialFieldOptions.InternalField)
								expIndColCache = view.Name;
						}
						hasExpIndColCache = true;
					}
					return expIndColCache;
				}
			}

			/// <summary>
			/// Fields that name a child type, in position order, excluding internal fields.
			/// </summary>
			[PropertyNonSerialized]
			public ElementField[] ChildViews
			{
				get
				{
					if (!hasChildViewCache)
					{
						List<ElementField> views = new List<ElementField>();
						foreach (ElementField field in GetSortedFields())
						{
							if (!string.IsNullOrEmpty(field.ComplexType))
							{
								if (field.SpecialField != ElementField.SpecialFieldOptions.InternalField)
									views.Add(field);
							}
						}
						childViewCache = views.ToArray();
						hasChildViewCache = true;
					}
					return childViewCache;
				}
			}

			/// <summary>
			/// Appends and never replaces, so a field sorted twice appears twice. Ascending
			/// direction is stored as true.
			/// </summary>
			public void AddSort(string fieldName, SortDirection dir)
			{
				List<SortColumn> sorts = DefaultSort == null ? new List<SortColumn>() : new List<SortColumn>(DefaultSort);
				sorts.Add(new SortColumn(fieldName, dir == SortDirection.Ascending));
				DefaultSort = sorts.ToArray();
			}

			/// <summary>
			/// A group is keyed by the ID of its first field, so GetFieldGroup finds it only from
			/// that field. A second group starting at the same field makes Hashtable.Add throw.
			/// </summary>
			public void AddFieldGroup(string firstField, string groupID, object groupTitle)
			{
				FieldGroup group = new FieldGroup();
				group.GroupName = groupID;
				group.GroupTitle = groupTitle;
				group.FirstFieldID = firstField;
				if (FieldGroups == null)
					FieldGroups = new Hashtable();
				FieldGroups.Add(firstField, group);
			}

			public FieldGroup GetFieldGroup(ElementField field)
			{
				if (FieldGroups == null)
					return null;
				return (FieldGroup)FieldGroups[field.Name];
			}

			public string GetTitle()
			{
				if (Title == null || Radeo.Utilities.Utility.ToString(Title) == "")
					return Name;
				return Radeo.Utilities.Utility.ToString(Title);
			}

			/// <summary>
			/// Sorts a copy of the field values by Position through GenericComparer once, then
			/// keeps the array.
			/// </summary>
			public ElementField[] GetSortedFields()
			{
				if (!hasSortedFieldsCache)
				{
					ArrayList sorted = new ArrayList(Fields.Values);
					sorted.Sort(new Radeo.Utilities.GenericComparer(typeof(ElementField), "Position", true));
					sortedFieldsCache = (ElementField[])sorted.ToArray(typeof(ElementField));
					hasSortedFieldsCache = true;
				}
				return sortedFieldsCache;
			}

			/// <summary>
			/// The clone shares the Fields dictionary, the caches and the event objects with the
			/// original, so field changes made through one show in the other.
			/// </summary>
			public ComplexType ShallowClone()
			{
				return MemberwiseClone() as ComplexType;
			}

			/// <summary>
			/// Re-keys the type in its owner schema. If the new name is already in use, Add throws
			/// after the old key was removed. Field ComplexType strings, the schema's Root and
			/// event names already built from the old name are not changed.
			/// </summary>
			public void Rename(string newName)
			{
				string oldName = Name;
				Name = newName;
				OwnerSchema.ElementDefinitions.Remove(oldName);
				OwnerSchema.ElementDefinitions.Add(newName, this);
			}

			public string InternalFlags = "";
			public string DefaultView = null;
			public bool CanUserCreate = true;
			public bool CanUserEdit = true;
			public bool CanUserDelete = true;
			public int TypicalPageSize = 20;
			public string FLinkRefs = null;
			public List<ForeignLinkRef> LinkRefs = null;

			[NonSerialized]
			public ComplexType ParentType = null;

			public Dictionary<string, object> MetaData = null;
			public bool ShowDefaultView = true;
			public VirtualViewType VirtualView = VirtualViewType.None;
			public bool WebModeCacheControl = false;
			public DataCacheTypes DataCacheControl = DataCacheTypes.None;
			public string SmallIcon = null;
			public CalendarConfig CalendarData = null;

			[ContainsType(typeof(CustomViewData))]
			public List<CustomViewData> CustomViews = null;

			[ContainsType(typeof(HelpPage))]
			public List<HelpPage> HelpPages = null;

			private string expIndColCache = null;
			private bool hasExpIndColCache = false;
			private bool hasChildViewCache = false;
			private ElementField[] childViewCache = null;

			[System.ComponentModel.DefaultValue(false)]
			public bool IsAnonymous = false;

			private HybridDictionary fields = null;

			[ContainsType(typeof(ElementField))]
			public ArrayList OrderedFields = new ArrayList();

			/// <summary>
			/// Up to five key field names. UpdateSchema copies all five from a base type when it
			/// creates a new type.
			/// </summary>
			public KeyFieldConfig PrimaryKey = new KeyFieldConfig();
			public bool LiveUpdates = false;
			public TypeFeatures Features = null;

			public bool AutoSubmit = false;
			public bool Embedded = false;
			public bool IsTransient = false;
			public bool SetCurrLoc = false;
			public string ShowCountFilter = null;
			public bool ShowTotalLine = false;
			public bool DoNotSearchIndex = false;
			public int FormHorizFields = 0;
			public FormLayoutStyles FormLayoutStyle = FormLayoutStyles.Default;
			public string ThumbnailField = null;
			public string DigitalSignatureField = null;
			public string AssignmentEmailSubject = null;
			public string AssignmentEmailBody = null;

			[System.ComponentModel.Description("The workflows of the type, each followed by '|'")]
			public string WorkflowList = null;

			[System.ComponentModel.Description("The route of the type's flow, as JSON")]
			public string FTRoute = null;

			[System.ComponentModel.Description("The settings of the type's flow, as JSON")]
			public string FTConfig = null;

			public string DefaultFilterName = null;

			/// <summary>
			/// The preset filters as "name[*role@role...]|field^op^value^special^...|" for each
			/// filter: a name, the roles for which it applies by default, then its criteria.
			/// </summary>
			public string PresetFilters = null;

			[ContainsType(typeof(TypeServices.Action))]
			public ArrayList InlineActions = null;

			[NonSerialized]
			public bool KnownHasCounterFields = false;
			[NonSerialized]
			public List<string> CounterFields = null;
			[NonSerialized]
			public List<string> EncryptedFields = null;
			[NonSerialized]
			public Dictionary<string, bool> BoolFieldsWithDefaults = null;

			/// <summary>
			/// Also true for fields marked with any alias of FileAttachment, since the aliases
			/// share its value.
			/// </summary>
			[PropertyNonSerialized]
			public bool HasFiles
			{
				get
				{
					foreach (ElementField field in Fields.Values)
						if (field.SpecialField == ElementField.SpecialFieldOptions.FileAttachment)
							return true;
					return false;
				}
			}

			/// <summary>
			/// The child views whose type is this same type, as ChildViews lists them.
			/// </summary>
			[PropertyNonSerialized]
			public ElementField[] SameChildViews
			{
				// Rebuilt on every read from the cached ChildViews.
				get
				{
					List<ElementField> views = new List<ElementField>();
					foreach (ElementField view in ChildViews)
						if (view.ComplexType == Name)
							views.Add(view);
					return views.ToArray();
				}
			}

			/// <summary>
			/// Non-primitive fields, in position order.
			/// </summary>
			public ElementField[] GetNonPrimitiveFields()
			{
				List<ElementField> fields = new List<ElementField>();
				foreach (ElementField field in GetSortedFields())
					if (!field.IsTypePrimitive)
						fields.Add(field);
				return fields.ToArray();
			}

			/// <summary>
			/// The name of the first field, in position order, marked as the preview field, or null.
			/// </summary>
			public string GetPreviewField()
			{
				foreach (ElementField field in GetSortedFields())
					if (field.IsPreviewField)
						return field.Name;
				return null;
			}

			/// <summary>
			/// A reference to every field of the type: values as they are, child lists as counts.
			/// </summary>
			public FieldReference[] GetFieldReferenceList()
			{
				// Each reference names both this type and the field.
				List<FieldReference> refs = new List<FieldReference>();
				foreach (ElementField field in GetSortedFields())
				{
					FieldReference fref = new FieldReference(Name, field.Name);
					if (!field.IsTypePrimitive)
						fref.AggregateType = AggregateType.Count;
					refs.Add(fref);
				}
				return refs.ToArray();
			}

			/// <summary>
			/// Splits PresetFilters at every "|"; the entries alternate between name-and-roles and
			/// criteria. "Open*Admin@Sales|Status^=^Open^^|" gives "Open*Admin@Sales",
			/// "Status^=^Open^^" and a trailing empty entry.
			/// </summary>
			string[] GetPresetFilterEntries()
			{
				if (string.IsNullOrEmpty(PresetFilters))
					return new string[0];
				return PresetFilters.Split('|');
			}

			/// <summary>
			/// Two entries per filter. Integer division drops the trailing empty entry, so the
			/// example above counts 1.
			/// </summary>
			public int GetPresetFilterCount()
			{
				return GetPresetFilterEntries().Length / 2;
			}

			/// <summary>
			/// The name is the text before the first "*": "Open*Admin@Sales" gives "Open".
			/// </summary>
			public string GetPresetFilterName(int index)
			{
				return GetPresetFilterEntries()[index * 2].Split('*')[0];
			}

			/// <summary>
			/// True when the filter applies by default to a role the acting user holds.
			/// </summary>
			public bool HasPresetFilterRoles(int index)
			{
				// Roles come after "*" and are separated by "@", and each must match one of the
				// acting user's group names exactly. Without roles, or without an acting user, the
				// result is false.
				string[] nameAndRoles = GetPresetFilterEntries()[index * 2].Split('*');
				if (nameAndRoles.Length < 2 || nameAndRoles[1] == "")
					return false;
				Radeo.Utilities.Utility.ActionState sender = Radeo.Utilities.Utility.ActionSender;
				if (sender == null || sender.User == null)
					return false;
				List<string> groups = new List<string>(sender.User.GetGroups());
				foreach (string role in nameAndRoles[1].Split('@'))
					if (groups.Contains(role))
						return true;
				return false;
			}

			/// <summary>
			/// The criteria of the filter as a predicate; the special value, when given, is the
			/// value compared with.
			/// </summary>
			public CPathPredicate GetPresetFilterCriteria(int index)
			{
				CPathPredicate pred = new CPathPredicate();
				string[] parts = GetPresetFilterEntries()[index * 2 + 1].Split('^');
				// Reads groups of four parts: field, operator (trimmed), value and special. A
				// non-empty special replaces the value. "Status^=^Open^^" splits into five parts,
				// so one group is read, with value "Open", and the lone trailing part is ignored.
				for (int i = 0; i + 3 < parts.Length; i += 4)
				{
					string value = string.IsNullOrEmpty(parts[i + 3]) ? parts[i + 2] : parts[i + 3];
					pred.AddPredicate(parts[i], parts[i + 1].Trim(), value, true);
				}
				return pred;
			}

			/// <summary>
			/// Asks the list or record messages event for the path and reports each message as a
			/// warning.
			/// </summary>
			public void ProcessMessages(IQueryEngineHost host, CPathExpression path)
			{
				// Nothing is reported when the relevant messages event was never created, because
				// GetMessages then returns null.
				string[] messages = GetMessages(host, path);
				if (messages == null)
					return;
				foreach (string message in messages)
					host.ReportError(this, "Messages", GetTitle(), message, false, null);
			}

			[NonSerialized]
			public DupHashtable Permissions = null;

			[NonSerialized]
			public DupDictionary<WorkflowManager, CPathExpression> WorkflowGovernor = null;

			[System.ComponentModel.DefaultValue(DerivedType.NotDerived)]
			public DerivedType IsDerived = DerivedType.NotDerived;

			[ObjectSource(typeof(ComplexType), null)]
			public string DerivedFrom = null;

			public Notification[] Notifications = null;
			public string[] Derivation = null;

			private bool hasPositions = false;
			private bool hasSortedFieldsCache = false;
			private ElementField[] sortedFieldsCache = null;

			[System.ComponentModel.Browsable(false)]
			public Schema OwnerSchema = null;

			/// <summary>
			/// Exact, case-sensitive lookup by name; FindFieldCaseIns adds a case-insensitive
			/// fallback.
			/// </summary>
			public ElementField FindField(string name)
			{
				return (ElementField)Fields[name];
			}

			[EditableHashtable(typeof(ElementField), "Name")]
			public HybridDictionary Fields
			{
				get
				{
					// Created on first read with room for 15 entries and case-sensitive keys.
					if (fields == null)
						fields = new HybridDictionary(15, false);
					return fields;
				}
				set
				{
					fields = value;
				}
			}

			/// <summary>
			/// Checks that every child name of node is a field of this type, skipping names that
			/// contain ":". It checks names only, not values or required fields. On the first
			/// unknown name it throws or returns false, according to throwException.
			/// </summary>
			public bool Validate(IDataSourceNode node, bool throwException)
			{
				foreach (DictionaryEntry entry in node.GetDictionaryEnumerable())
				{
					string key = entry.Key.ToString();
					if (key.IndexOf(":") > -1)
						continue;
					if (FindField(entry.Key.ToString()) == null)
					{
						if (throwException)
							throw new ApplicationException("The provided XML does not validate against its schema: The element name '" + entry.Key.ToString() + "' cannot be found");
						return false;
					}
				}
				return true;
			}

			[System.ComponentModel.DefaultValue(false)]
			public bool HasPositions
			{
				get
				{
					return hasPositions;
				}
				set
				{
					hasPositions = value;
				}
			}

			/// <summary>
			/// Creates the field only when the name is new, and adds it to both Fields and
			/// OrderedFields; otherwise the existing field is returned unchanged. A System.Type
			/// makes a primitive field of that type; any other object makes a complex field whose
			/// type name is its ToString.
			/// </summary>
			public ElementField AddField(string fieldName, object type)
			{
				if (FindField(fieldName) == null)
				{
					ElementField field = new ElementField();
					field.Parent = this;
					if (type is Type)
					{
						if (XmlInfoSet.IsAttribute(fieldName))
							field.FieldType = ElementField.ElementFieldType.Attribute;
						field.IsTypePrimitive = true;
						field.PrimitiveDataType = (Type)type;
						field.FieldType = ElementField.ElementFieldType.Primitive;
					}
					else
					{
						field.IsTypePrimitive = false;
						field.ComplexType = type.ToString();
					}
					field.ID = fieldName;
					Fields.Add(fieldName, field);
					OrderedFields.Add(field);
				}
				return FindField(fieldName);
			}

			public override string ToString()
			{
				return Name == null ? "?" : Name;
			}

			public IEnumerator GetEnumerator()
			{
				return Fields.Values.GetEnumerator();
			}

			/// <summary>
			/// Created on first read and registered on the system schema as "GetFieldLayoutFor" +
			/// Name.
			/// </summary>
			[PropertyNonSerialized]
			public BusinessEventImpl FieldLayoutEvent
			{
				get
				{
					if (fieldLayoutEvent != null)
						return fieldLayoutEvent;
					BusinessEventImpl businessEvent = new BusinessEventImpl();
					businessEvent.Init(Schema.GetSystemSchema(), "GetFieldLayoutFor" + Name, true, this, false, true);
					businessEvent.DragDropEvent = false;
					fieldLayoutEvent = businessEvent;
					return businessEvent;
				}
			}

			/// <summary>
			/// Checks the backing field, not the property, so it returns null until
			/// FieldLayoutEvent has been read once. Otherwise it fires the event for path and
			/// returns the columns the handler supplied.
			/// </summary>
			public SelectedColumn[] GetCustomFieldLayout(IQueryEngineHost host, string path)
			{
				if (fieldLayoutEvent == null)
					return null;
				bool handled;
				ActionReturn result = host.FireEvent(fieldLayoutEvent, CPathExpression.Compile(path), null, out handled, new string[0]);
				return (SelectedColumn[])result.UnTypedData;
			}

			/// <summary>
			/// A path whose last step has an ID predicate asks the record messages event; any other
			/// path asks the list messages event. As with field layout, null is returned unless the
			/// matching event property has been read before.
			/// </summary>
			public string[] GetMessages(IQueryEngineHost host, CPathExpression path)
			{
				bool handled;
				ActionReturn result;
				if (path.GetLastPathItem().GetIDPredicate() != null)
				{
					if (recordMessagesEvent == null)
						return null;
					result = host.FireEvent(recordMessagesEvent, path, null, out handled, new string[0]);
					return (string[])result.UnTypedData;
				}
				if (listMessagesEvent == null)
					return null;
				result = host.FireEvent(listMessagesEvent, path, null, out handled, new string[0]);
				return (string[])result.UnTypedData;
			}

			/// <summary>
			/// This and the event properties below share one pattern: the first read creates a
			/// BusinessEventImpl on the system schema, named by a prefix plus this type's Name,
			/// marks it as not a drag-drop event and keeps it.
			/// </summary>
			[PropertyNonSerialized]
			public BusinessEventImpl ListMessagesEvent
			{
				get
				{
					if (listMessagesEvent != null)
						return listMessagesEvent;
					listMessagesEvent = new BusinessEventImpl();
					listMessagesEvent.Init(Schema.GetSystemSchema(), "ListMessages" + Name, false, this, false, true);
					listMessagesEvent.DragDropEvent = false;
					return listMessagesEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl RecordMessagesEvent
			{
				get
				{
					if (recordMessagesEvent != null)
						return recordMessagesEvent;
					recordMessagesEvent = new BusinessEventImpl();
					recordMessagesEvent.Init(Schema.GetSystemSchema(), "RecordMessages" + Name, false, this, false, true);
					recordMessagesEvent.DragDropEvent = false;
					return recordMessagesEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl InLineChangeEvent
			{
				get
				{
					if (inLineChangeEvent != null)
						return inLineChangeEvent;
					inLineChangeEvent = new BusinessEventImpl();
					inLineChangeEvent.Init(Schema.GetSystemSchema(), "InLineChange" + Name, false, this, true, true);
					inLineChangeEvent.DragDropEvent = false;
					return inLineChangeEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl ChangeEvent
			{
				get
				{
					if (changeEvent != null)
						return changeEvent;
					changeEvent = new BusinessEventImpl();
					changeEvent.Init(Schema.GetSystemSchema(), "Change" + Name, false, this, true, true);
					changeEvent.DragDropEvent = false;
					return changeEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl DeleteEvent
			{
				get
				{
					if (deleteEvent != null)
						return deleteEvent;
					deleteEvent = new BusinessEventImpl();
					deleteEvent.Init(Schema.GetSystemSchema(), "Delete" + Name, false, this, true, false);
					deleteEvent.DragDropEvent = false;
					return deleteEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl PostDeleteEvent
			{
				get
				{
					if (postDeleteEvent != null)
						return postDeleteEvent;
					postDeleteEvent = new BusinessEventImpl();
					postDeleteEvent.Init(Schema.GetSystemSchema(), "PostDelete" + Name, false, this, true, false);
					postDeleteEvent.DragDropEvent = false;
					return postDeleteEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl InsertEvent
			{
				get
				{
					if (insertEvent != null)
						return insertEvent;
					insertEvent = new BusinessEventImpl();
					insertEvent.Init(Schema.GetSystemSchema(), "Insert" + Name, false, this, false, true);
					insertEvent.DragDropEvent = false;
					return insertEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl UpdateEvent
			{
				get
				{
					if (updateEvent != null)
						return updateEvent;
					updateEvent = new BusinessEventImpl();
					updateEvent.Init(Schema.GetSystemSchema(), "Update" + Name, false, this, true, true);
					updateEvent.DragDropEvent = false;
					return updateEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl ValidateEvent
			{
				get
				{
					if (validateEvent != null)
						return validateEvent;
					validateEvent = new BusinessEventImpl();
					validateEvent.Init(Schema.GetSystemSchema(), "Validate" + Name, true, this, false, true);
					validateEvent.DragDropEvent = false;
					return validateEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl PrepareEvent
			{
				get
				{
					if (prepareEvent != null)
						return prepareEvent;
					prepareEvent = new BusinessEventImpl();
					prepareEvent.Init(Schema.GetSystemSchema(), "Prepare" + Name, true, this, false, true);
					prepareEvent.DragDropEvent = false;
					return prepareEvent;
				}
			}

			/// <summary>
			/// Reading PrepareEvent creates the event if needed, so the event is always fired here.
			/// Any exception is written to the debug trace and turned into a null result.
			/// </summary>
			public IDataSourceNode PrepareNew(IQueryEngineHost host, string path, string context)
			{
				try
				{
					if (PrepareEvent == null)
						return null;
					bool handled;
					ActionReturn result = host.FireEvent(prepareEvent, CPathExpression.Compile(path), null, out handled, new string[0]);
					return (IDataSourceNode)result.UnTypedData;
				}
				catch (Exception ex)
				{
					host.DebugTrace("Prepare", "Error preparing for " + path + ": " + ex.ToString());
					return null;
				}
			}

			/// <summary>
			/// An empty path is replaced by "/". The typed Data of the result is preferred, and
			/// UnTypedData is used only when Data is null.
			/// </summary>
			public IDataSourceNode ProcessInlineChange(IQueryEngineHost host, string path, IDataSourceNode input)
			{
				if (InLineChangeEvent == null)
					return null;
				bool handled;
				if (string.IsNullOrEmpty(path))
					path = "/";
				ActionReturn result = host.FireEvent(inLineChangeEvent, CPathExpression.Compile(path), input, out handled, new string[0]);
				return result.Data == null ? (IDataSourceNode)result.UnTypedData : (IDataSourceNode)(object)result.Data;
			}

			[PropertyNonSerialized]
			public BusinessEventImpl SubmittedEvent
			{
				get
				{
					if (submittedEvent != null)
						return submittedEvent;
					submittedEvent = new BusinessEventImpl();
					submittedEvent.Init(Schema.GetSystemSchema(), "Submitted" + Name, false, this, true, true);
					submittedEvent.DragDropEvent = false;
					return submittedEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl ApprovedEvent
			{
				get
				{
					if (approvedEvent != null)
						return approvedEvent;
					approvedEvent = new BusinessEventImpl();
					approvedEvent.Init(Schema.GetSystemSchema(), "Approved" + Name, false, this, true, true);
					approvedEvent.DragDropEvent = false;
					return approvedEvent;
				}
			}

			[PropertyNonSerialized]
			public BusinessEventImpl RejectedEvent
			{
				get
				{
					if (rejectedEvent != null)
						return rejectedEvent;
					rejectedEvent = new BusinessEventImpl();
					rejectedEvent.Init(Schema.GetSystemSchema(), "Rejected" + Name, false, this, true, true);
					rejectedEvent.DragDropEvent = false;
					return rejectedEvent;
				}
			}

			/// <summary>
			/// Unlike the others, this is a single "DragDrop" event bound to the system schema's
			/// root type rather than to this type, and it is flagged as a drag-drop event.
			/// </summary>
			[PropertyNonSerialized]
			public BusinessEventImpl DragDropEvent
			{
				get
				{
					if (dragDropEvent != null)
						return dragDropEvent;
					dragDropEvent = new BusinessEventImpl();
					dragDropEvent.Init(Schema.GetSystemSchema(), "DragDrop", false, Schema.GetSystemSchema().Root, false, false);
					dragDropEvent.DragDropEvent = true;
					return dragDropEvent;
				}
			}

			/// <summary>
			/// Created on the first call and kept, so entries added to the returned dictionary
			/// persist.
			/// </summary>
			public DupDictionary<WorkflowManager, CPathExpression> GetWorkflowGovernor()
			{
				if (WorkflowGovernor == null)
					WorkflowGovernor = new DupDictionary<WorkflowManager, CPathExpression>();
				return WorkflowGovernor;
			}

			/// <summary>
			/// When Permissions is unset, this returns a new empty table without storing it, so
			/// additions to that table are not kept.
			/// </summary>
			public DupHashtable GetPermissions()
			{
				if (Permissions == null)
					return new DupHashtable();
				return Permissions;
			}

			/// <summary>
			/// Tries an exact match first. Otherwise it returns the first field, in dictionary
			/// order, whose upper-cased name equals the upper-cased view.
			/// </summary>
			public ElementField FindFieldCaseIns(string view)
			{
				ElementField field = FindField(view);
				if (field != null)
					return field;
				foreach (ElementField candidate in Fields.Values)
				{
					if (candidate.Name.ToUpper() == view.ToUpper())
						return candidate;
				}
				return null;
			}

			[Serializable]
			public class Notification
			{
				public string Name;
				public string Title;
				public string Description;
				public string Tag;
				public string Condition;
			}

			[Serializable]
			public class CompositeListConfig
			{
				public CalculatedField[] Calculations;
				public Source[] Sources;
				public bool ShowIndex = false;

				[Serializable]
				public class Source
				{
					public string RootField;
					public string SubType;
					public Field[] SubField;
					public double Position = 0d;

					[Serializable]
					public class Field
					{
						public string FieldID;
						public string TargetFieldID;
						public bool Continue = false;
						public double Position = 0d;
					}
				}

				[Serializable]
				public class CalculatedField
				{
					public string Formula;
					public string TargetFieldID;
				}
			}

			[Serializable]
			public class KeyFieldConfig
			{
				[InstanceReference("?ComplexType/Fields!Name")]
				public string Field1;

				[InstanceReference("?ComplexType/Fields!Name")]
				public string Field2;

				[InstanceReference("?ComplexType/Fields!Name")]
				public string Field3;

				[InstanceReference("?ComplexType/Fields!Name")]
				public string Field4;

				[InstanceReference("?ComplexType/Fields!Name")]
				public string Field5;

				public bool Unique = true;
				public bool Deep = false;
			}

			[Serializable]
			public class FieldGroup
			{
				public string GroupName;

				[XamlLocalizable("GroupName")]
				public object GroupTitle;

				public string FirstFieldID;
			}

			[Serializable]
			public class ForeignLinkRef
			{
				public string ComplexType;
				public string FieldName;
			}

			[Serializable]
			public class CalendarConfig
			{
				public string DateStartField;
				public string DateEndField;
				public string TitleField;
				public string DetailsField;
				public string CalendarFilter;
				public int MaximumEvents = 500;
			}

			public class CustomViewData
			{
				public string Title;
				public bool Enabled;
				public string VisibleCondition;
				public object VisibleConditionPCode;
				public string ViewData;
				public string ViewFile;
				public ViewDataTypes ViewDataType;
				public CustomViewType ViewType;
				public string QueryCondition;

				[NonSerialized]
				public object ViewCache;

				public string SmallIcon = null;
				public bool DefaultView = false;
			}

			public class HelpPage
			{
				public string Title;
				public string ViewData;
				public string Language;
				/// <summary>
				/// The page the help is for; null for every page.
				/// </summary>
				public string Type;
			}

			[Serializable]
			public class TypeFeatures
			{
				public string RSSChannelTitle;
				public string RSSCopyright;
				public int RSSTimeToLiveMinutes;
				public string MapAddress1;
				public string MapAddress2;
				public string MapAddress3;
				public string MapAddress4;
				public string MapAddress5;

				[ContainsType(typeof(ChartView))]
				public ArrayList ChartViews;

				public bool SupportsRSS = false;
				public bool SupportsMapping = false;

				[Serializable]
				public class ChartView
				{
					public string ChartType;
					public string ShortName;
					public string Caption;
					public string SubCaption;
					public string TitleField;
					public string TitleFormula;
					public string ValueField;
					public string ValueFormula;
					public string Filter;
				}
			}

			/// <summary>
			/// Equality uses GroupName and Condition while the hash uses GroupName alone. The two
			/// agree because equal objects share a GroupName. CTypeName and MemberInitiatedOnly
			/// play no part.
			/// </summary>
			public class WorkflowManager
			{
				public string GroupName;
				public string Condition;
				public string CTypeName;

				public override int GetHashCode()
				{
					return GroupName.GetHashCode();
				}

				public override bool Equals(object obj)
				{
					WorkflowManager other = (WorkflowManager)obj;
					return other.GroupName == GroupName && other.Condition == Condition;
				}

				public bool MemberInitiatedOnly = false;
			}

			public enum CustomViewType
			{
				ViewRecord = 0,
				Footer = 1,
				Header = 2,
				ViewList = 3,
				HomePage = 4,
				EditRecord = 5,
				ViewSide = 6,
				DefaultWebPage = 7,
				SecondaryWebPage = 8,
				Form = 9,
				List = 10,
				DataView = 11,
				Calendar = 12,
				Map = 13,
				XLSReport = 14,
				Tiled = 15,
				Report = 16,
				WebMode = 17,
				WebModeName = 18,
				ListHeader = 19,
				header = Header,
				side = ViewSide,
				listheader = ListHeader,
				list = ViewList,
				form = EditRecord,
				@default = ViewRecord,
			}

			public enum DataCacheTypes
			{
				None = 0,
				AllFieldsOnly = 1,
				PartialFields = 2,
				All = 3,
			}

			public enum DerivedType
			{
				NotDerived = 0,
				DerivedAndCustomized = 1,
				Imported = 2,
			}

			public enum ViewDataTypes
			{
				HTML = 0,
				Calendar = 1,
				Map = 2,
				Location = 3,
				Chart = 4,
				Script = 5,
				MapGeoField = 6,
				ChartFile = 7,
			}

			public enum VirtualViewType
			{
				None = 0,
				ShowingBackLinksToParent = 1,
				AllDescendents = 2,
				Hierarchy = 3,
			}

			public enum FormLayoutStyles
			{
				Default = 0,
				SideLabelsSingleCol = 1,
				Table = 2,
			}
		}

		/// <summary>
		/// Links a prefix to a schema Uri. The Schema object is not serialized and is found again
		/// through the host on the first GetSchema call.
		/// </summary>
		public class SchemaReference
		{
			public string Prefix;
			public string SchemaUri;

			[NonSerialized]
			public Schema Schema;

			public Schema GetSchema(IQueryEngineHost host)
			{
				if (this.Schema == null)
					this.Schema = host.FindSchema(SchemaUri);
				return this.Schema;
			}
		}

		/// <summary>
		/// Parses "size;format": "2048;png" gives Size 2048 and Format "png". A size that is not a
		/// number throws FormatException, text without ";" throws IndexOutOfRangeException, and
		/// Data is left null.
		/// </summary>
		public class AttachmentDetails
		{
			public long Size;
			public string Format;
			public byte[] Data;

			public AttachmentDetails(string info)
			{
				Size = long.Parse(info.Split(';')[0]);
				Format = info.Split(';')[1];
			}
		}
	}
}
