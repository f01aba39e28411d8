/*
 * Represents one ReportConfigStringTable record whose values live in an XmlInfoSet keyed by field
 * name. Each property setter writes its key and calls ChangedField. ChangedField marks the record
 * Changed and adds the name to a hashtable kept in the same XmlInfoSet under ___ChangedFields.
 * GetChanges later copies just those keys into a new record. ImportData either copies or adopts
 * incoming node data and notes which schema fields were present, which IsPresent reports. Nested
 * classes supply field-name tokens, predicate text and query field lists for this record type.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;
	using global::Radeo.Utilities;
	using CeliumGenerated = global::ZenriNex.CeliumGeneratedAttribute;

	[CeliumGenerated]
	[XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ReportConfigStringTable")]
	public class ReportConfigStringTable : global::ZenriNex.BaseNode, global::ZenriNex.IProvidesSchema, global::ZenriNex.ISupportsSaxda, Interfaces.IReportConfigStringTable
	{
		/// <summary>
		/// Storage key of the changed-field table; it is also passed to XmlInfoSet.ImportData when
		/// data is copied in.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		/// <summary>
		/// Names of schema fields found in imported data. Only ImportData fills it, so setting a
		/// property does not make IsPresent true.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		global::ZenriNex.IQueryEngineHost host;
	
		#region IReportConfigStringTable Members
		public ReportConfigStringTable(global::ZenriNex.IApplicationRepository app)
		{
			// Storage is created before Schema is set because the Schema and SchemaElementName
			// setters write into it.
			this.storage = new global::ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ReportConfigStringTable";
			this.App = app;
		}

		public ReportConfigStringTable(global::ZenriNex.Schema schema, global::ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new global::ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public ReportConfigStringTable() {}

		public ReportConfigStringTable(global::ZenriNex.IDataSource source) : this(source, true) { }

		public ReportConfigStringTable(global::ZenriNex.IDataSource source, bool copy)
		{
			this.storage = new global::ZenriNex.XmlInfoSet();
			// ImportData installs its own storage. The schema and element name are then read from
			// the source, which must implement IProvidesSchema or the cast throws.
			this.ImportData(source, copy);
			this.Schema = ((global::ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((global::ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

		public ReportConfigStringTable GetChanges()
		{
			// The result shares this record's schema and element type, with ChangesOnly set.
			ReportConfigStringTable rv = new ReportConfigStringTable(this.Schema, this.Schema.FindElement(SchemaElementName));
			rv.ChangesOnly = true;
			// An unchanged record yields an empty result.
			if (ChangeStatus == global::ZenriNex.ChangeStatus.NoChanges) return rv;
			// A status set without any property change, such as the New stamped by a sequence's
			// Add, leaves no changed-field table, so the result is empty too.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changes = (Hashtable) storage[ChangedFieldsID];
				foreach(string key in changes.Keys)
				{
					// Example: after Name and DefaultValue are set, the table holds those two keys
					// and only their stored values are copied.
					rv.storage[key] = storage[key];
				}
				return rv;
			}
			return rv; // empty record
		}

		public global::ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A record with no stored status counts as NoChanges.
				if (!storage.Contains("___ChangeStatus")) return global::ZenriNex.ChangeStatus.NoChanges;
				return (global::ZenriNex.ChangeStatus) storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		global::ZenriNex.IDataSource global::ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		#endregion

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string) field);
		}

		public bool IsPresent(string fieldName)
		{
			// Reflects only fields seen during ImportData.
			return initializedFields.Contains(fieldName);
		}

		public static global::ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks the schema up by namespace on every call; nothing is cached.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfigStringTable");
		}

		public static global::ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfigStringTable").FindField(fieldName);
		}

		public override void ImportData(global::ZenriNex.IDataSource data, bool copyData)
		{
			// Only node data is accepted; anything else throws InvalidCastException.
			if (!(data is global::ZenriNex.IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				global::ZenriNex.XmlInfoSet xmldata = new global::ZenriNex.XmlInfoSet();
				xmldata.Schema = this.Schema;
				xmldata.SchemaElementName = this.SchemaElementName;
				// The copy takes this record's current schema and element name. The data-source
				// constructor overwrites both from the source right after this returns.
				xmldata.ImportData(data as global::ZenriNex.IDataSourceNode, ChangedFieldsID);
				this.storage = xmldata;
			} else {
				// Without copy, the incoming XmlInfoSet becomes this record's storage, so writes
				// through the properties land in the caller's object.
				this.storage = (global::ZenriNex.XmlInfoSet) data;
			}
			// Presence is judged against the incoming data's schema, and a field counts as present
			// when its child data is non-null. Earlier entries are never cleared, so repeated
			// imports accumulate.
			foreach(global::ZenriNex.Schema.ElementField field in ((global::ZenriNex.IProvidesSchema)data).Schema.FindElement(((global::ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null) this.initializedFields[field.Name] = true;
			}
		}

		public override global::ZenriNex.Schema Schema 
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		public override void ChangedField(string fieldName)
		{
			ChangeStatus = global::ZenriNex.ChangeStatus.Changed;
			// Null and DBNull both mean no table yet, so one is created on the first change.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changes = (Hashtable) storage[ChangedFieldsID];
			// Marking a field again just sets true again, so each name appears once however often
			// it changes.
			changes[fieldName] = true;
		}

		public ReportConfigStringTableTypeServices Services(global::ZenriNex.IApplicationRepository app)
		{
			return new ReportConfigStringTableTypeServices(app.Host);
		}
		public string Name
		{
			get
			{
				object val = storage["Name"];
				// Missing and DBNull values read as an empty string, so an empty Name cannot be
				// told apart from an absent one; IsPresent distinguishes them only for imported
				// data.
				if (val == null || val == DBNull.Value) val = "";
				return (string) val;
			}
			set
			{
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
		public string DefaultValue
		{
			get
			{
				object val = storage["DefaultValue"];
				if (val == null || val == DBNull.Value) val = "";
				return (string) val;
			}
			set
			{
				storage["DefaultValue"] = value;
				ChangedField("DefaultValue");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) val = "";
				return (string) val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				// Missing dates read as Utility.NullDate rather than failing the DateTime cast.
				if (val == null || val == DBNull.Value) val = Utility.NullDate;
				return (DateTime) val;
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
				if (val == null || val == DBNull.Value) val = "";
				return (string) val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) val = Utility.NullDate;
				return (DateTime) val;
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
				if (val == null || val == DBNull.Value) val = "";
				return (string) val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		void global::ZenriNex.ISupportsSaxda.ImportData(global::ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
		#region QueryRequest Class

		[CeliumGenerated]
		public class QueryRequest : global::ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, global::ZenriNex.AggregateType aggType)
			{
				// Existing Fields are copied into a list, or an empty list is used when Fields is
				// null. A new array with the added reference at the end then replaces Fields.
				System.Collections.Generic.List<global::ZenriNex.FieldReference> fieldsColRef = 
					this.Fields == null ? new System.Collections.Generic.List<global::ZenriNex.FieldReference>() : new System.Collections.Generic.List<global::ZenriNex.FieldReference>(this.Fields);
				global::ZenriNex.FieldReference fr = new global::ZenriNex.FieldReference((string) field);
				fr.AggregateType = aggType;
				fieldsColRef.Add(fr);
				this.Fields = fieldsColRef.ToArray();
			}
		}
	
		#endregion

		#region BaseField Class

		[CeliumGenerated]
		public class BaseField
		{
			string field;
				public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Turns a field token into its name string; IsPresent and AddField rely on this
			/// conversion.
			/// </summary>
			public static implicit operator string(BaseField bf) {return bf.field; }
		}

		#endregion

		#region NameField Class

		[CeliumGenerated]
		public class NameField : BaseField
		{
			public NameField(string a) : base (a) { }
		}

		#endregion

		#region DefaultValueField Class

		[CeliumGenerated]
		public class DefaultValueField : BaseField
		{
			public DefaultValueField(string a) : base (a) { }
		}

		#endregion

		#region _CreatedByField Class

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base (a) { }
		}

		#endregion

		#region _CreatedDateField Class

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base (a) { }
		}

		#endregion

		#region _ModifiedByField Class

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base (a) { }
		}

		#endregion

		#region _ModifiedDateField Class

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base (a) { }
		}

		#endregion

		#region IDField Class

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base (a) { }
		}

		#endregion

		#region Predicate Class

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		#endregion

		#region Pred Class

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Each method builds text of the form field ="value"; for example, Name("abc") gives
			/// Name ="abc". The value goes in through ToString(), so dates follow the current
			/// culture's format.
			/// </summary>
			public static Predicate Name(string val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "Name =" + q + val.ToString() + q; return rv; }
			public static Predicate DefaultValue(string val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "DefaultValue =" + q + val.ToString() + q; return rv; }
			public static Predicate _CreatedBy(string val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "_CreatedBy =" + q + val.ToString() + q; return rv; }
			public static Predicate _CreatedDate(DateTime val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "_CreatedDate =" + q + val.ToString() + q; return rv; }
			public static Predicate _ModifiedBy(string val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "_ModifiedBy =" + q + val.ToString() + q; return rv; }
			public static Predicate _ModifiedDate(DateTime val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "_ModifiedDate =" + q + val.ToString() + q; return rv; }
			public static Predicate ID(string val) { string q = "\""; Predicate rv = new Predicate(); rv.Text = "ID =" + q + val.ToString() + q; return rv; }
		}

		#endregion

		#region Fields Class

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Each token's string matches the storage key that its property reads and writes.
			/// </summary>
			public static NameField Name = new NameField("Name");
			public static DefaultValueField DefaultValue = new DefaultValueField("DefaultValue");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion
	}
}
