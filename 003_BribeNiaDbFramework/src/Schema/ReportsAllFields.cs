/*
 * Wraps one ReportsAllFields record whose values live in an XmlInfoSet, which also holds two
 * bookkeeping entries: the change status and a Hashtable of changed field names. Each property
 * setter writes its value and calls ChangedField, and GetChanges copies only the recorded fields
 * into a new object. ImportData fills the storage by copying or sharing, and records which schema
 * fields had data, which IsPresent then reports. Nested classes supply field-name tokens, a static
 * set of them, text predicates and a query request that collects aggregated field references.
 */
using ZenriNex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(TypeName = "ReportsAllFields", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ReportsAllFields : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IReportsAllFields
	{
		/// <summary>
		/// Storage key under which the Hashtable of changed field names is kept; it is also handed
		/// to XmlInfoSet.ImportData when copying.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Filled only by ImportData, so fields set through properties do not make IsPresent true.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		IQueryEngineHost host;
		public bool ChangesOnly;

		#region Constructors--------------------------------

		/// <summary>
		/// Storage has to exist before the Schema and SchemaElementName setters run, because both
		/// write into it.
		/// </summary>
		public ReportsAllFields(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ReportsAllFields";
			App = app;
		}

		public ReportsAllFields(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unassigned, so it has to be set before any property, Schema or copying
		/// import is used.
		/// </summary>
		public ReportsAllFields() { }

		public ReportsAllFields(IDataSource source): this(source, true) { }
		/// <summary>
		/// Storage is created before ImportData because copying reads Schema from the current
		/// storage; afterwards the schema and element name come from the source, which must
		/// implement IProvidesSchema or the cast throws.
		/// </summary>
		public ReportsAllFields(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();

			ImportData(source, copy);

			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		#endregion Constructors--------------------------------

		#region CQ Functions--------------------------------

		/// <summary>
		/// If ChangeStatus is NoChange the result is empty. Otherwise only the names in the
		/// changed-fields table are copied, so setting Action and ID yields an object holding just
		/// those two values. A status set directly without ChangedField also gives an empty result.
		/// The copy carries no status entry, so its own ChangeStatus reads NoChange.
		/// </summary>
		public ReportsAllFields GetChanges()
		{
			ReportsAllFields obj = new ReportsAllFields(Schema, Schema.FindElement(SchemaElementName));
			obj.ChangesOnly = true;

			if (ChangeStatus == ChangeStatus.NoChange)
			{
				return obj;
			}
			else
			{
				if (storage.Contains(ChangedFieldsID))
				{
					Hashtable ht = (Hashtable)storage[ChangedFieldsID];

					foreach (string key in ht.Keys)
						obj.storage[key] = storage[key];

					return obj;
				}
			}
			return obj;
		}

		/// <summary>
		/// A missing "___ChangeStatus" entry counts as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChange;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// The field token is turned into its name through BaseField's implicit string conversion.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// The schema and element are looked up again on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllFields");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllFields").FindField(fieldName);
		}

		/// <summary>
		/// Only nodes are accepted. Copying builds new storage using this object's current schema
		/// and element name; without copy, the source is cast to XmlInfoSet and shared. The loop
		/// walks the source schema element's fields and marks each one whose child data is not
		/// null. initializedFields is never cleared, so marks from earlier imports remain.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			if (copyData)
			{
				XmlInfoSet i = new XmlInfoSet();
				i.Schema = Schema;
				i.SchemaElementName = SchemaElementName;
				i.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = i;
			}
			else
				storage = (XmlInfoSet)data;

			foreach (ZenriNex.Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
		/// <summary>
		/// The changed-fields table is created on first use, when the entry is null or DBNull.
		/// Setting the same field twice leaves a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;

			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();

			Hashtable ht = (Hashtable)storage[ChangedFieldsID];

			ht[fieldName] = true;
		}

		#endregion CQ Functions--------------------------------

		#region GetXXXTypeServices Functions--------------------------------
			/// <summary>
			/// Returns a new services object on each call.
			/// </summary>
			public ReportsAllFieldsTypeServices Services(IApplicationRepository app)
			{
				return new ReportsAllFieldsTypeServices(app.Host);
			}

		#endregion GetXXXTypeServices Functions--------------------------------

		#region Properties--------------------------------

		/// <summary>
		/// Null or DBNull reads as an empty string. The setter marks the field changed even when
		/// the value is unchanged.
		/// </summary>
		public string FieldPath
		{
			get
			{
				object fld = storage["FieldPath"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
			}
			set
			{
				storage["FieldPath"] = value;
				ChangedField("FieldPath");
			}
		}

		public string Action
		{
			get
			{
				object fld = storage["Action"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
			}
			set
			{
				storage["Action"] = value;
				ChangedField("Action");
			}
		}

		/// <summary>
		/// A missing date reads as Utility.NullDate rather than DateTime.MinValue.
		/// </summary>
		public DateTime LastModifiedDate
		{
			get
			{
				object fld = storage["LastModifiedDate"];
				if (fld == null || fld == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)fld;
			}
			set
			{
				storage["LastModifiedDate"] = value;
				ChangedField("LastModifiedDate");
			}
		}

		public string LastModifiedBy
		{
			get
			{
				object fld = storage["LastModifiedBy"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
			}
			set
			{
				storage["LastModifiedBy"] = value;
				ChangedField("LastModifiedBy");
			}
		}

		/// <summary>
		/// Follows the same pattern: an empty string on read, and a change mark on every write.
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object fld = storage["_CreatedBy"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// A missing value reads as Utility.NullDate, and every write records the field as changed.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object fld = storage["_CreatedDate"];
				if (fld == null || fld == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)fld;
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
				object fld = storage["_ModifiedBy"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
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
				object fld = storage["_ModifiedDate"];
				if (fld == null || fld == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)fld;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		/// <summary>
		/// Same pattern as the other string properties; an unset ID reads as an empty string.
		/// </summary>
		public string ID
		{
			get
			{
				object fld = storage["ID"];
				if (fld == null || fld == DBNull.Value)
					return "";
				return (string)fld;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// Forwards to the base single-argument ImportData rather than to the override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	#region Query Predicate Classes--------------------------------


       [CeliumGenerated]
       public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
       {
           /// <summary>
           /// The current Fields array, or an empty list when it is null, is copied into a list,
           /// and a new array is written back with the field appended; two existing references
           /// become three.
           /// </summary>
           public void AddField (ReportsAllFields.BaseField field, ZenriNex.AggregateType aggType) {
               System.Collections.Generic.List<ZenriNex.FieldReference> fieldsList = base.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>(): new System.Collections.Generic.List<ZenriNex.FieldReference>(base.Fields);
               ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);
               fr.AggregateType = aggType;
               fieldsList.Add(fr);
               base.Fields = fieldsList.ToArray();
           }
       }

       /// <summary>
       /// Carries a field name; converting a null BaseField to string throws
       /// NullReferenceException.
       /// </summary>
       [CeliumGenerated]
       public class BaseField
       {
           string field;
           public BaseField (string field) {
               this.field = field;
           }

           public static implicit operator string (BaseField bf) {
               return bf.field;
           }
       }

       [CeliumGenerated]
       public class FieldPathField : BaseField
       {
           public FieldPathField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class ActionField : BaseField
       {
           public ActionField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class LastModifiedDateField : BaseField
       {
           public LastModifiedDateField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class LastModifiedByField : BaseField
       {
           public LastModifiedByField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class _CreatedByField : BaseField
       {
           public _CreatedByField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class _CreatedDateField : BaseField
       {
           public _CreatedDateField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class _ModifiedByField : BaseField
       {
           public _ModifiedByField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class _ModifiedDateField : BaseField
       {
           public _ModifiedDateField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class IDField : BaseField
       {
           public IDField (string a) : base(a) { }
       }

       [CeliumGenerated]
       public class Predicate
       {
           public string Text;
       }

       [CeliumGenerated]
       public class Pred
       {
           /// <summary>
           /// Builds text of the form Name ="value"; for example, FieldPath("a/b") gives FieldPath
           /// ="a/b". A null string throws on ToString.
           /// </summary>
           public static Predicate FieldPath(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "FieldPath =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate Action(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "Action =" + quot + val.ToString() + quot;
               return p;
           }
           
           /// <summary>
           /// The date is formatted with DateTime.ToString(), so the text follows the current
           /// culture.
           /// </summary>
           public static Predicate LastModifiedDate(DateTime val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "LastModifiedDate =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate LastModifiedBy(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "LastModifiedBy =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate _CreatedBy(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "_CreatedBy =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate _CreatedDate(DateTime val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "_CreatedDate =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate _ModifiedBy(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "_ModifiedBy =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate _ModifiedDate(DateTime val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "_ModifiedDate =" + quot + val.ToString() + quot;
               return p;
           }
           
           public static Predicate ID(string val)
           {
               string quot = @"""";
               
               Predicate p = new Predicate();
               p.Text = "ID =" + quot + val.ToString() + quot;
               return p;
           }
       }

       /// <summary>
       /// Each token's string equals the storage key that the matching property reads and writes.
       /// </summary>
       [CeliumGenerated]
       public class Fields
       {
           public static FieldPathField FieldPath = new FieldPathField("FieldPath");
           public static ActionField Action = new ActionField("Action");
           public static LastModifiedDateField LastModifiedDate = new LastModifiedDateField("LastModifiedDate");
           public static LastModifiedByField LastModifiedBy = new LastModifiedByField("LastModifiedBy");
           public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
           public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
           public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
           public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
           public static IDField ID = new IDField("ID");
       }

	#endregion Query Predicate Classes--------------------------------

	#endregion Properties--------------------------------
	}
}
