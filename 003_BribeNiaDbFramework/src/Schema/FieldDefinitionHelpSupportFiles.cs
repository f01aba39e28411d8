/*
 * Keeps one FieldDefinitionHelpSupportFiles record in an XmlInfoSet storage and exposes its fields
 * as typed properties. Getters turn a missing or DBNull value into a default. Setters write the
 * value and call ChangedField, which marks the record Modified and adds the field name to a
 * hashtable held in storage under a hidden key. GetChanges uses that hashtable to build a copy
 * holding only the changed fields. ImportData fills storage and records which fields arrived with
 * data, for IsPresent. Nested types supply field-name tokens, predicate text and query field
 * lists; FieldDefinitionHelpTypeServices only holds a query host.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System;

	#region Documentation
	/// 
	/// <summary>System generated object wrapper for XML SCHEMA ELEMENT : FieldDefinitionHelpSupportFiles.</summary>
	/// <remarks>
	/// <para>This is the Celium generated wrapper for the XML SCHEMA object element named FieldDefinitionHelpSupportFiles in namespace 0e5f68ed-5918-45af-b887-cbbc5b9aad27.</para>
	/// </remarks>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionHelpSupportFiles")]
	public class FieldDefinitionHelpSupportFiles : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionHelpSupportFiles
	{
		/// <summary>
		/// Storage key of the hashtable of changed field names; ImportData also passes it to
		/// XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Names of fields that had data at import; only ImportData adds entries, so setters do not
		/// change IsPresent.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		public FieldDefinitionHelpSupportFiles(ZenriNex.IApplicationRepository app)
		{
			// Storage must exist before the Schema and SchemaElementName setters run, because both
			// write into it.
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionHelpSupportFiles";
			App = app;
		}

		public FieldDefinitionHelpSupportFiles(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// This constructor sets neither the host nor App.
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		///<summary>Default constructor used by XML Serialization.</summary>
		public FieldDefinitionHelpSupportFiles()
		{
		}

		/// 
		/// <summary>ZenriNex constructor used to wrap an XML document in a Celium object.</summary>
		/// <param name="source">The Celium compatible XML data source to be wrapped.</param>
		public FieldDefinitionHelpSupportFiles(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		/// 
		/// <summary>ZenriNex constructor used to wrap an XML document in a Celium object.</summary>
		/// <param name="source">The Celium compatible XML data source to be wrapped.</param>
		/// <param name="copy">Flag indicating whether to copy the source data object.</param>
		public FieldDefinitionHelpSupportFiles(ZenriNex.IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// The source must also implement IProvidesSchema, or this cast throws.
			Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

		public FieldDefinitionHelpSupportFiles GetChanges()
		{
			// The result uses this record's schema and element and is flagged ChangesOnly; an
			// unchanged record returns it with no fields copied.
			FieldDefinitionHelpSupportFiles objChg = new FieldDefinitionHelpSupportFiles(Schema, Schema.FindElement(SchemaElementName));
			objChg.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NotChanged)
			{
				return objChg;
			}
			// Only the names recorded by ChangedField are copied. For example, after Name and File
			// are set, the copy holds just those two values.
			if (storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
				foreach (string sKey in changedFields.Keys)
				{
					objChg.storage[sKey] = storage[sKey];
				}
				return objChg;
			}
			return objChg;
		}

		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A record with no status entry counts as NotChanged.
				if (!storage.Contains("___ChangeStatus"))
				{
					return ZenriNex.ChangeStatus.NotChanged;
				}
				return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return ExportData();
		}
		public bool IsPresent(FieldDefinitionHelpSupportFiles.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// True only for fields that had non-null data at import time.
			return initializedFields.Contains(fieldName);
		}

		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// The schema and element are looked up again on each call; nothing is cached.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionHelpSupportFiles");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionHelpSupportFiles").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only a single node is accepted here, not a sequence.
			if (!(data is ZenriNex.IDataSourceNode))
			{
				throw new System.InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet saxImpData = new XmlInfoSet();
				saxImpData.Schema = Schema;
				saxImpData.SchemaElementName = SchemaElementName;
				// With copyData on, a new XmlInfoSet is given this record's schema names and
				// filled from the node.
				saxImpData.ImportData((ZenriNex.IDataSourceNode)data, ChangedFieldsID);
				storage = saxImpData;
			}
			else
			{
				// With copyData off, the node itself becomes storage; the cast throws unless it is
				// an XmlInfoSet.
				storage = ((XmlInfoSet)(data));
			}
			ZenriNex.IProvidesSchema dataSchema = (ZenriNex.IProvidesSchema)data;
			// Walks every field of the source's schema element. Entries are never removed, so
			// after repeated imports a field can still count as present.
			foreach (ZenriNex.Schema.ElementField fldDef in dataSchema.Schema.FindElement(dataSchema.SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(fldDef.Name) != null)
				{
					initializedFields[fldDef.Name] = true;
				}
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return storage.SchemaElementName;
			}
			set
			{
				storage.SchemaElementName = value;
			}
		}
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			// The changed-fields hashtable is created on first use, when the entry is null or
			// DBNull.
			if ((storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null))
			{
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
			changedFields[fieldName] = true;
		}

		public FieldDefinitionHelpSupportFilesTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionHelpSupportFilesTypeServices(app.Host);
		}

		public string Name
		{
			get
			{
				object val = storage["Name"];
				// A missing Name reads as an empty string, never null.
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return ((string)(val));
			}
			set
			{
				storage["Name"] = value;
				ChangedField("Name");
			}
		}

		public ZenriNex.FileData File
		{
			get
			{
				object val = storage["File"];
				// File is the one property whose default is null.
				if (val == null || val == System.DBNull.Value)
				{
					return null;
				}
				return ((ZenriNex.FileData)(val));
			}
			set
			{
				storage["File"] = value;
				ChangedField("File");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return ((string)(val));
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				if (val == null || val == System.DBNull.Value)
				{
					// A missing date reads as Utility.NullDate rather than DateTime.MinValue.
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((System.DateTime)(val));
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return ((string)(val));
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value)
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((System.DateTime)(val));
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return ((string)(val));
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			// The interface import goes to the base class's one-argument ImportData.
			base.ImportData(data);
		}
		#endregion

		///<summary>Predicate generator class for use in form PRF:FieldDefinitionHelpSupportFiles.</summary>
		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(FieldDefinitionHelpSupportFiles.BaseField field, ZenriNex.AggregateType aggType)
			{
				// A null Fields array counts as empty. The array is copied into a list, the new
				// reference is appended, and the array is rebuilt, so two calls leave two entries.
				System.Collections.Generic.List<ZenriNex.FieldReference> fldList = (Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields));
				ZenriNex.FieldReference fldRef = new ZenriNex.FieldReference((string)field);
				// Each added field carries its own aggregate type.
				fldRef.AggregateType = aggType;
				fldList.Add(fldRef);
				Fields = fldList.ToArray();
			}
		}

		#region Documentation
		///<summary>Base Field class for PRF:FieldDefinitionHelpSupportFiles.</summary>
		[CeliumGenerated()]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(FieldDefinitionHelpSupportFiles.BaseField bf)
			{
				// Converts a field token to the field name it was built with.
				return bf.field;
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles.Name.</summary>
		[CeliumGenerated()]
		public class NameField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public NameField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles.File.</summary>
		[CeliumGenerated()]
		public class FileField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public FileField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles._CreatedBy.</summary>
		[CeliumGenerated()]
		public class _CreatedByField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles._CreatedDate.</summary>
		[CeliumGenerated()]
		public class _CreatedDateField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles._ModifiedBy.</summary>
		[CeliumGenerated()]
		public class _ModifiedByField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles._ModifiedDate.</summary>
		[CeliumGenerated()]
		public class _ModifiedDateField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
			}
		}

		///<summary>Field PRF:FieldDefinitionHelpSupportFiles.ID.</summary>
		[CeliumGenerated()]
		public class IDField : FieldDefinitionHelpSupportFiles.BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		///<summary>Predicate generator class for use in form PRF:FieldDefinitionHelpSupportFiles.</summary>
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}


		///<summary>Predicate generator class for use in form PRF:FieldDefinitionHelpSupportFiles.</summary>
		[CeliumGenerated()]
		public class Pred
		{
			public static FieldDefinitionHelpSupportFiles.Predicate Name(string val)
			{
				// Values are wrapped in double quotes: Name("a") gives the text Name ="a".
				// val.ToString() throws when val is null.
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "Name =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate File(ZenriNex.FileData val)
			{
				// File values are written unquoted, since q is empty.
				string q = "";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "File =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate _CreatedBy(string val)
			{
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "_CreatedBy =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate _CreatedDate(System.DateTime val)
			{
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				// The date is written with DateTime.ToString(), so its format follows the current
				// culture.
				pred.Text = "_CreatedDate =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate _ModifiedDate(System.DateTime val)
			{
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return pred;
			}

			public static FieldDefinitionHelpSupportFiles.Predicate ID(string val)
			{
				string q = "\"";
				FieldDefinitionHelpSupportFiles.Predicate pred = new FieldDefinitionHelpSupportFiles.Predicate();
				pred.Text = "ID =" + q + val.ToString() + q;
				return pred;
			}
		}

		///<summary>Field generator class for use in form PRF:FieldDefinitionHelpSupportFiles.</summary>
		[CeliumGenerated()]
		public class Fields
		{
			public Fields()
			{
			}
			/// <summary>
			/// Each static token holds the same name used as its storage key.
			/// </summary>
			public static NameField Name = new NameField("Name");
			public static FileField File = new FileField("File");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		#endregion
	}

	/// <summary>
	/// Holds a query host for this type; Instance builds a new object on every call.
	/// </summary>
	[CeliumGenerated()]
	public class FieldDefinitionHelpTypeServices
	{
		private IQueryEngineHost host;
		public static FieldDefinitionHelpTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionHelpTypeServices(app.Host);
		}

		public FieldDefinitionHelpTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
}
