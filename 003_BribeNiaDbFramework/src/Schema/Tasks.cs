/*
 * Wraps one record of the Tasks schema element in an XmlInfoSet and exposes its columns as typed
 * properties. Every property setter writes into that shared storage and then calls ChangedField.
 * ChangedField sets the node's status to Changed and adds the field name to a Hashtable kept
 * inside the same storage under a reserved key. GetChanges later copies only those named fields
 * into a fresh node. ImportData either copies a source node or adopts it in place, and records
 * which schema fields the source actually held so that IsPresent can answer. Nested helper types
 * supply field-name tokens, equality predicate text and query field lists for the same element.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{

	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="Tasks", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class Tasks : BaseNode, IProvidesSchema, ISupportsSaxda, ITasks
	{

		/// <summary>
		/// Reserved storage key under which ChangedField keeps the Hashtable of edited field names.
		/// It sits beside the data in the same XmlInfoSet and is passed along to
		/// XmlInfoSet.ImportData when a source is copied.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on the node that GetChanges returns, which holds just the edited fields
		/// rather than the whole record.
		/// </summary>
		public bool ChangesOnly = false;
	
		/// <summary>
		/// Assigned only by the IApplicationRepository constructor.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of the schema fields that an imported source contained, filled by ImportData.
		/// Property setters do not add entries, so a field assigned after construction still reads
		/// as absent in IsPresent.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

	
		public Tasks(IApplicationRepository app)
		{
			// Storage must exist before the Schema and SchemaElementName setters run, because both
			// write through to it.
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;

			// The schema is resolved through the host by the same namespace identifier that
			// appears in the XmlType attribute.
			Schema = (ZenriNex.Schema)host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "Tasks";
			App = app;
		}
	
		/// <summary>
		/// Builds an empty node for an already resolved schema and element, with no host or App
		/// set. GetChanges uses it to create its result.
		/// </summary>
		public Tasks(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}


		public Tasks()
		{
		}
	
		/// <summary>
		/// Copies the source by default.
		/// </summary>
		public Tasks(IDataSource source) : this(source, true) { }
	
		public Tasks(IDataSource source, bool copy) 
		{
			// ImportData replaces this empty storage. At that point Schema and SchemaElementName
			// are read from the empty storage, so the copy is made with those unset values, and
			// the source's schema settings are applied to the new storage only in the two lines
			// after it.
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

	
		/// <summary>
		/// Returns a new node of the same element holding only the fields named in the change
		/// table, each value copied by key from this node's storage. An Unchanged node, or one
		/// without a change table, yields an empty node. Example: after ID and _ModifiedBy are set,
		/// the result holds exactly those two keys. The ___ChangeStatus entry is not among them, so
		/// the result's own ChangeStatus reads Unchanged.
		/// </summary>
		public Tasks GetChanges() 
		{
			Tasks changes =  new Tasks(Schema, Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;
	
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return changes;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];

				foreach(string key in changedFields.Keys)
				{
					changes.storage[key] = storage[key];
				}
				return changes;
			}
			// There might not be a _ChangedFields if this is a node in
			// sequence.
			return changes;
		}


		/// <summary>
		/// The status is stored in the node's storage under ___ChangeStatus. Storage without that
		/// entry reads as Unchanged. TasksSequence writes Added, Changed or Deleted through this
		/// setter.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus 
		{
			get 
			{
				if (!(storage).Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.Unchanged;
				else 
					return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			} 
			set {
				storage["___ChangeStatus"] = value;
			}
		}


		IDataSource ISupportsSaxda.ExportData() 
		{
			return base.ExportData();
		}
	
	
		/// <summary>
		/// BaseField converts implicitly to its field name, so passing Tasks.Fields.ID checks "ID".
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
		/// Resolves the Tasks complex type through the host on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return (ZenriNex.Schema.ComplexType)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Tasks");
		}
	
		/// <summary>
		/// Does the same lookup as GetCType, then calls FindField with the given name.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return (ZenriNex.Schema.ElementField)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Tasks").FindField(fieldName);
		}
	
		/// <summary>
		/// Accepts only IDataSourceNode sources and throws InvalidCastException for anything else.
		/// With copyData, the values go into a new XmlInfoSet that takes this node's current schema
		/// settings. Without it, the source itself becomes storage; it must then be an XmlInfoSet,
		/// and later setters write straight into the caller's object.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData) 
		{
			if (! (data is IDataSourceNode) ) throw new System.InvalidCastException();
			
			if (copyData) 
			{
				ZenriNex.XmlInfoSet d = new ZenriNex.XmlInfoSet();

				d.Schema = Schema;
				d.SchemaElementName = SchemaElementName;

				d.ImportData(data as IDataSourceNode, ChangedFieldsID);
				
				storage = d;
			}
			else 
			{
				storage = (ZenriNex.XmlInfoSet)data;
			}

			// Walks every field declared for the source's own schema element and marks each one
			// for which the source returns child data. Existing marks are never cleared, so
			// repeated imports only add names.
			foreach(ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}
	
		/// <summary>
		/// Schema and SchemaElementName live in the XmlInfoSet rather than in fields of this class,
		/// so replacing storage in ImportData replaces them too.
		/// </summary>
		public override ZenriNex.Schema Schema 
		{
			get 
			{
				return ((ZenriNex.XmlInfoSet)storage).Schema;
			} 
			set 
			{
				((ZenriNex.XmlInfoSet)storage).Schema = value;
			}
		}
	
		public override string SchemaElementName
		{
			get
			{
				return ((ZenriNex.XmlInfoSet)storage).SchemaElementName;
			}
			set
			{
				((ZenriNex.XmlInfoSet)storage).SchemaElementName = value;
			}
		}

		/// <summary>
		/// Called by each property setter after it writes. It overwrites any earlier status,
		/// including Added, with Changed. It creates the change table on first use, when the entry
		/// is null or DBNull. Setting one field twice leaves a single key.
		/// </summary>
		public override void ChangedField(string fieldName) 
		{
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		/// <summary>
		/// Builds a new TasksTypeServices around app.Host on every call.
		/// </summary>
		public TasksTypeServices Services(IApplicationRepository app) 
		{
			return new TasksTypeServices(app.Host);
		}
	
		/// <summary>
		/// Returns null when nothing is stored. Otherwise it wraps the stored value in place, with
		/// copy false, so writes through the returned object change this node's nested data without
		/// marking this node as changed.
		/// </summary>
		public TasksImportSkeema ImportSkeema
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["ImportSkeema"];
				if (val == null || val == System.DBNull.Value) return null;
				else return new TasksImportSkeema(val as IDataSource, false);
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["ImportSkeema"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("ImportSkeema");
			}
		}

		/// <summary>
		/// A missing or DBNull value reads as an empty string, so the getter cannot tell an unset
		/// field from an empty one; IsPresent can, but only for imported data.
		/// </summary>
		public string _CreatedBy
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["_CreatedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["_CreatedBy"] = (string)value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// A missing or DBNull value reads as Utility.NullDate instead of failing the DateTime
		/// cast.
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["_CreatedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				else return (System.DateTime)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["_CreatedDate"] = (System.DateTime)value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["_ModifiedBy"] = (string)value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				else return (System.DateTime)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["_ModifiedDate"] = (System.DateTime)value;
				ChangedField("_ModifiedDate");
			}
		}

		/// <summary>
		/// Same pattern as the other columns: an unset ID reads as "", and each assignment records
		/// ID in the change table.
		/// </summary>
		public string ID
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["ID"];
				if (val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["ID"] = (string)value;
				ChangedField("ID");
			}
		}
	
		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) 
		{
			
			// Forwards to BaseNode's one-argument ImportData, not to the two-argument override
			// above.
			base.ImportData(data);
		}
	[CeliumGeneratedAttribute()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{


			/// <summary>
			/// Copies the current Fields into a list, or starts an empty list when Fields is null.
			/// It then appends a FieldReference for the field name with aggType and assigns a new
			/// array. Example: a Fields array of length 2 is replaced by a new array of length 3,
			/// and the old array is left as it was.
			/// </summary>
			public void AddField(Tasks.BaseField field, AggregateType aggType) 
			{
				System.Collections.Generic.List<FieldReference> n = (this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference r = new FieldReference((string)field);
				r.AggregateType = aggType;
				n.Add(r);
				this.Fields = n.ToArray();
			}
		}
	
		/// <summary>
		/// Wraps a column name. The implicit string conversion lets any field token be passed
		/// wherever a name is expected; converting a null BaseField throws NullReferenceException.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class BaseField 
		{
			private string field;
			public BaseField(string field) 
			{
				this.field = field;
			}

			public static implicit operator string(Tasks.BaseField bf) 
			{
				return bf.field;
			}
		}
	/// <summary>
	/// These subclasses add no behaviour; they give each column its own token type.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class ImportSkeemaField : Tasks.BaseField {
			public ImportSkeemaField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _CreatedByField : Tasks.BaseField {
			public _CreatedByField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _CreatedDateField : Tasks.BaseField {
			public _CreatedDateField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _ModifiedByField : Tasks.BaseField {
			public _ModifiedByField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _ModifiedDateField : Tasks.BaseField {
			public _ModifiedDateField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class IDField : Tasks.BaseField {
			public IDField(string _) :
			base(_) {
			}
		}
	/// <summary>
	/// Holds the text of one equality condition built by Pred.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Predicate {
			public string Text;
		}
	/// <summary>
	/// Each method builds the column name, " =", then the value in double quotes. For example,
	/// ID("42") yields ID ="42", with no space after the equals sign. DateTime values go through
	/// ToString(), so their text follows the current culture. A null string argument throws at
	/// ToString.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Pred 
		{
			public static Tasks.Predicate _CreatedBy(string val) 
			{
				string delim = "\"";
				Tasks.Predicate p = new Tasks.Predicate();
				p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return p;
			}

			public static Tasks.Predicate _CreatedDate(System.DateTime val) 
			{
				string delim = "\"";
				Tasks.Predicate p = new Tasks.Predicate();
				p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return p;
			}

			public static Tasks.Predicate _ModifiedBy(string val) 
			{
				string delim = "\"";
				Tasks.Predicate p = new Tasks.Predicate();
				p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return p;
			}

			public static Tasks.Predicate _ModifiedDate(System.DateTime val) 
			{
				string delim = "\"";
				Tasks.Predicate p = new Tasks.Predicate();
				p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return p;
			}

			public static Tasks.Predicate ID(string val) 
			{
				string delim = "\"";
				Tasks.Predicate p = new Tasks.Predicate();
				p.Text = "ID =" + delim + val.ToString() + delim;
				return p;
			}
		}
	/// <summary>
	/// Shared field tokens, one per property, whose names match the storage keys that the getters
	/// and setters use.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Fields 
		{
			public static Tasks.ImportSkeemaField ImportSkeema = new Tasks.ImportSkeemaField("ImportSkeema");
			public static Tasks._CreatedByField _CreatedBy = new Tasks._CreatedByField("_CreatedBy");
			public static Tasks._CreatedDateField _CreatedDate = new Tasks._CreatedDateField("_CreatedDate");
			public static Tasks._ModifiedByField _ModifiedBy = new Tasks._ModifiedByField("_ModifiedBy");
			public static Tasks._ModifiedDateField _ModifiedDate = new Tasks._ModifiedDateField("_ModifiedDate");
			public static Tasks.IDField ID = new Tasks.IDField("ID");
		}
	}
}
