/*
 * Wraps one TasksImportSkeema record in an XmlInfoSet and exposes Filename, ID and the audit
 * columns as typed properties. Tasks.ImportSkeema hands out this type around its nested stored
 * value without copying, so edits here land inside the parent record's data. Every setter writes
 * into storage and then calls ChangedField, which flags the node Changed and records the field
 * name in a Hashtable kept in that same storage. GetChanges copies only the recorded fields into a
 * new node. ImportData copies or adopts a source node and notes which declared fields it carried,
 * for IsPresent.
 */
using System;
using System.Collections;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{

	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(TypeName="TasksImportSkeema", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class TasksImportSkeema : BaseNode, IProvidesSchema, ISupportsSaxda, ITasksImportSkeema
	{

		/// <summary>
		/// Reserved key in storage for the Hashtable of edited field names. It shares the
		/// XmlInfoSet with the data and is handed to XmlInfoSet.ImportData on the copy path.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// True on a node built by GetChanges, which holds only edited fields.
		/// </summary>
		public bool ChangesOnly = false;
	
		/// <summary>
		/// Set only when the node is built from an IApplicationRepository.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData with the field names the source actually held. Assigning a
		/// property later does not add the name here, so IsPresent still returns false for it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

	
		public TasksImportSkeema(IApplicationRepository app)
		{
			// Storage is created first because the Schema and SchemaElementName setters below
			// write into it.
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;

			// Looks up the schema through the host by the identifier used in the XmlType
			// attribute.
			Schema = (ZenriNex.Schema)host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "TasksImportSkeema";
			App = app;
		}
	
		/// <summary>
		/// Creates an empty node for a schema and element already in hand, with no host or App.
		/// GetChanges relies on this constructor.
		/// </summary>
		public TasksImportSkeema(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}


		public TasksImportSkeema()
		{
		}
	
		/// <summary>
		/// Copy is the default.
		/// </summary>
		public TasksImportSkeema(IDataSource source) : this(source, true) { }
	
		public TasksImportSkeema(IDataSource source, bool copy) 
		{
			// This empty storage is replaced inside ImportData. ImportData reads Schema and
			// SchemaElementName from the current storage, so it sees them unset. The source's
			// schema and element name are applied only in the following two lines.
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

	
		/// <summary>
		/// Builds a new node for the same element and copies into it, by key, the value of each
		/// field named in the change table. It returns the new node empty when this node is
		/// Unchanged or has no change table. Example: after Filename is set, the result's storage
		/// has the single key Filename. The status entry is not copied, so the result itself reads
		/// Unchanged.
		/// </summary>
		public TasksImportSkeema GetChanges() 
		{
			TasksImportSkeema changes =  new TasksImportSkeema(Schema, Schema.FindElement(SchemaElementName));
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
		/// The status lives in storage under ___ChangeStatus, and a missing entry means Unchanged.
		/// The TasksSequence methods set Added, Changed or Deleted here.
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
		/// The field token converts to its name, so Fields.Filename checks "Filename".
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
		/// Each call goes back to the host for the schema and then the element; there is no
		/// caching.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return (ZenriNex.Schema.ComplexType)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("TasksImportSkeema");
		}
	
		/// <summary>
		/// Repeats GetCType's lookup and then finds the named field on that element.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return (ZenriNex.Schema.ElementField)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("TasksImportSkeema").FindField(fieldName);
		}
	
		/// <summary>
		/// Throws InvalidCastException unless data is an IDataSourceNode. On the copy path, the
		/// values are imported into a new XmlInfoSet carrying this node's current schema settings.
		/// On the other path, data itself becomes storage, so it must be an XmlInfoSet and is
		/// shared with the caller. This is the path Tasks.ImportSkeema takes.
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

			// Every field declared for the source's schema element that has child data in the
			// source is added to initializedFields. Names are only ever added, never removed,
			// across repeated imports.
			foreach(ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}
	
		/// <summary>
		/// Both schema properties are kept inside the XmlInfoSet, so swapping storage swaps them as
		/// well.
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
		/// Runs after every property write. It sets the status to Changed, replacing Added or any
		/// other value. It creates the change table when the entry is null or DBNull. Recording the
		/// same field again keeps one key.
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
		/// Returns a fresh TasksImportSkeemaTypeServices bound to app.Host on each call.
		/// </summary>
		public TasksImportSkeemaTypeServices Services(IApplicationRepository app) 
		{
			return new TasksImportSkeemaTypeServices(app.Host);
		}
	
		/// <summary>
		/// An unset or DBNull Filename reads as "". Each assignment records Filename in the change
		/// table.
		/// </summary>
		public string Filename
		{
			get 
			{
				object val = ((ZenriNex.XmlInfoSet)storage)["Filename"];
				if (val == null || val == System.DBNull.Value) return "";
				else return (string)val;
			}
			set 
			{
				((ZenriNex.XmlInfoSet)storage)["Filename"] = (string)value;
				ChangedField("Filename");
			}
		}

		/// <summary>
		/// A null or DBNull value comes back as an empty string, which is indistinguishable from a
		/// stored empty string.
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
		/// A missing value reads as Utility.NullDate, which avoids a failed cast of null or DBNull
		/// to DateTime.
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

		/// <summary>
		/// Same handling as _CreatedDate: an unset value yields Utility.NullDate, and setting it
		/// marks _ModifiedDate as changed.
		/// </summary>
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
		/// ID behaves like the other string columns: unset reads as "", and setting it adds ID to
		/// the change table.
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
			
			// Passes through to BaseNode's one-argument ImportData rather than the two-argument
			// override in this class.
			base.ImportData(data);
		}
	/// <summary>
	/// Query details for this element; AddField appends one aggregated field reference.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{


			/// <summary>
			/// Starts from a copy of Fields, or from an empty list when Fields is null. It adds a
			/// FieldReference named by the token with aggType and stores the result as a new array.
			/// Example: a Fields array of 1 element becomes a new 2-element array, and the previous
			/// array is not modified.
			/// </summary>
			public void AddField(TasksImportSkeema.BaseField field, AggregateType aggType) 
			{
				System.Collections.Generic.List<FieldReference> n = (this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference r = new FieldReference((string)field);
				r.AggregateType = aggType;
				n.Add(r);
				this.Fields = n.ToArray();
			}
		}
	
		/// <summary>
		/// Carries a column name. The implicit conversion to string returns it, and converting a
		/// null token throws NullReferenceException.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class BaseField 
		{
			private string field;
			public BaseField(string field) 
			{
				this.field = field;
			}

			public static implicit operator string(TasksImportSkeema.BaseField bf) 
			{
				return bf.field;
			}
		}
	/// <summary>
	/// Each token subclass only forwards the name, giving every column a distinct type.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class FilenameField : TasksImportSkeema.BaseField {
			public FilenameField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _CreatedByField : TasksImportSkeema.BaseField {
			public _CreatedByField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _CreatedDateField : TasksImportSkeema.BaseField {
			public _CreatedDateField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _ModifiedByField : TasksImportSkeema.BaseField {
			public _ModifiedByField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class _ModifiedDateField : TasksImportSkeema.BaseField {
			public _ModifiedDateField(string _) :
			base(_) {
			}
		}
	[CeliumGeneratedAttribute()]
		public class IDField : TasksImportSkeema.BaseField {
			public IDField(string _) :
			base(_) {
			}
		}
	/// <summary>
	/// Text of a single equality condition produced by Pred.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Predicate {
			public string Text;
		}
	/// <summary>
	/// Every method yields the column name, " =", and the value between double quotes. For example,
	/// Filename("a.xml") gives Filename ="a.xml". DateTime arguments are rendered with ToString()
	/// in the current culture. Passing a null string throws at ToString.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Pred 
		{

			public static TasksImportSkeema.Predicate Filename(string val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "Filename =" + delim + val.ToString() + delim;
				return p;
			}

			public static TasksImportSkeema.Predicate _CreatedBy(string val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return p;
			}

			public static TasksImportSkeema.Predicate _CreatedDate(System.DateTime val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return p;
			}

			public static TasksImportSkeema.Predicate _ModifiedBy(string val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return p;
			}

			public static TasksImportSkeema.Predicate _ModifiedDate(System.DateTime val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return p;
			}

			public static TasksImportSkeema.Predicate ID(string val) 
			{
				string delim = "\"";
				TasksImportSkeema.Predicate p = new TasksImportSkeema.Predicate();
				p.Text = "ID =" + delim + val.ToString() + delim;
				return p;
			}
		}
	/// <summary>
	/// One shared token per property, each named exactly as the storage key its getter and setter
	/// use.
	/// </summary>
	[CeliumGeneratedAttribute()]
		public class Fields 
		{
			public static TasksImportSkeema.FilenameField Filename = new TasksImportSkeema.FilenameField("Filename");
			public static TasksImportSkeema._CreatedByField _CreatedBy = new TasksImportSkeema._CreatedByField("_CreatedBy");
			public static TasksImportSkeema._CreatedDateField _CreatedDate = new TasksImportSkeema._CreatedDateField("_CreatedDate");
			public static TasksImportSkeema._ModifiedByField _ModifiedBy = new TasksImportSkeema._ModifiedByField("_ModifiedBy");
			public static TasksImportSkeema._ModifiedDateField _ModifiedDate = new TasksImportSkeema._ModifiedDateField("_ModifiedDate");
			public static TasksImportSkeema.IDField ID = new TasksImportSkeema.IDField("ID");
		}
	}
}
