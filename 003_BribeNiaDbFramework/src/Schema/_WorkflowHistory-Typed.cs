/*
 * Gives typed access to _WorkflowHistory records held in XML containers. _WorkflowHistorySequence
 * keeps records in an XmlSequence, and _WorkflowHistory keeps one record's fields in an XmlInfoSet
 * under their field names. Each property setter writes its value and then calls ChangedField,
 * which marks the record Updated and adds the field name to a hashtable kept in the same storage.
 * The sequence's GetChanges asks each altered record for a node holding only those fields. The
 * nested BaseField, Fields, Pred and QueryRequest types supply field names and predicate text for
 * sorting, finding and queries.
 */
namespace BribeNia.DbFramework.Schema {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Xml;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using System.Collections.Generic;

	using ZenriNex; 
	using static BribeNia.DbFramework.Schema.Interfaces;
	/// 
	///  Typed 
	///  _WorkflowHistorySequence class implementation
	/// 
	
	/// 
	///  _WorkflowHistorySequence is a collection class of _WorkflowHistory typed objects.
	/// Its base class implementation :
	/// Saxda.BaseSequence class, which implements 
	///  a XmlSequence as its underlying storage container. 
	///  _WorkflowHistorySequence  implements IProvidesSchema and 
	///  ISupportsSaxda interfaces to interact with the rest of the SAXDA framework.
	/// 
	
	[CeliumGeneratedAttribute]
	
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_WorkflowHistory")]
	public class _WorkflowHistorySequence: BaseSequence, IProvidesSchema, ISupportsSaxda {
		/// <summary>
		/// Schema, SchemaElementName, Count and both ExportData methods read straight through to
		/// this field, so it must be assigned before any of them is used.
		/// </summary>
		private XmlSequence sequence;
		/// 
		/// This Flag shows if the Container contains only changed records
		/// 
		
		public bool ChangesOnly;
		
		/// <summary>
		/// A null or zero-length array yields null, not an empty sequence.
		/// </summary>
		public static implicit operator _WorkflowHistorySequence(Array arr) {
			if (arr == null || arr.Length == 0) return null; 
			_WorkflowHistorySequence newSeq = new _WorkflowHistorySequence();
			newSeq.AddArray(arr);
			return newSeq;
		}
		/// 
		/// Abstract method to	get internal data sequence
		/// 
		
		public override XmlSequence GetSequence() { return this.sequence; }
		public override Type GetNodeType() { return typeof(_WorkflowHistory); }

		/// 
		/// _WorkflowHistorySequence constructor
		/// 
		
		public _WorkflowHistorySequence(IApplicationRepository app) : base() {
			// This must run before the Schema and SchemaElementName assignments below, which write
			// through to the sequence.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_WorkflowHistory";
		}
		
		/// 
		/// _WorkflowHistorySequence constructor
		/// 
		
		public _WorkflowHistorySequence () : base() {
			sequence = new XmlSequence();
		}

		/// 
		/// _WorkflowHistorySequence constructor
		/// 
		
		public _WorkflowHistorySequence (IDataSourceSequence seq) {
			// The sequence is built by XmlSequence's own constructor rather than through
			// ImportData, so neither the copy choice nor the node wrapping applies here.
			this.sequence = new XmlSequence(seq);
		}
		
		/// 
		/// _WorkflowHistorySequence constructor
		/// Default implementation will create a copy of data inside
		/// 
		
		public _WorkflowHistorySequence(IDataSource source): this(source, true) {}
		/// <summary>
		/// Both IDataSource constructors end here; the one-argument form passes copy as true.
		/// </summary>
		public _WorkflowHistorySequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
		
		/// 
		/// Sort operation for target container
		/// 
		
		public void Sort(bool ascDesc, _WorkflowHistory.BaseField field) {
			base.Sort (ascDesc, (string)field);
		}
		
		/// 
		/// Count
		/// 
		
		public new  int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() { return sequence; }
        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

		
		public void ImportData(IDataSource data) { ImportData(data, true); }
		public void ImportData(IDataSource data, bool copy) {
			// A lone node is wrapped in a one-item sequence so that both branches below handle
			// only sequences.
			if(data is IDataSourceNode) data = new XmlSequence(false, new object[] {data});
			if(copy) {
				// On the copying path the data is imported into a new XmlSequence. On the other
				// path the caller's object becomes the storage and must be an XmlSequence, or the
				// cast throws.
				if(!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence);
				sequence = newData;
			} else {
				sequence = (XmlSequence) data;
			}
		}

		/// 
		/// Schema
		/// 
		
		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		/// 
		/// SchemaElementName
		/// 
		
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/// 
		/// Indexer to access _WorkflowHistoryTyped objects
		/// 
		
		public _WorkflowHistory this[int index] {
			get {
				// One-based: index 1 reads sequence[0]. Because copy is false, the node's
				// constructor adopts the stored XmlInfoSet itself. Setting Stage on the returned
				// item therefore writes into the sequence's node and marks that node Updated.
				_WorkflowHistory item = new _WorkflowHistory(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set {
				// The item is stamped Updated before export, so the status travels inside the
				// stored data.
				value.ChangeStatus = ChangeStatus.Updated;
				sequence[index - 1] = value.ExportData();
			}
		}
		/// 
		/// Adds _WorkflowHistoryTyped item
		/// 
		
		public void Add(_WorkflowHistory item) {
			// Items are stamped New before they are stored, including the change copies that
			// GetChanges adds.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		/// 
		///     Find _WorkflowHistoryTyped item based on a field
		/// 
		
		public _WorkflowHistory Find(_WorkflowHistory.BaseField field, object val) {
			// Returns null when nothing matches; a match is wrapped without copying, so edits
			// reach the stored node.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return  new _WorkflowHistory(node, false);
		}

		/// 
		/// Insert _WorkflowHistoryTyped item at current index
		/// 
		
		public void Insert(int position, _WorkflowHistory item) {
			item.ChangeStatus = ChangeStatus.New;
			// Position is passed on unchanged, without the one-based shift used by the indexer.
			sequence.Insert(position, item.ExportData());
		}
		/// 
		/// Remove _WorkflowHistoryTyped item
		/// 
		
		public void Remove(_WorkflowHistory item) {
			// The Deleted stamp is written before the item's data is handed to Remove.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		/// 
		/// Returns index of a given object
		/// 
		
		public int IndexOf (_WorkflowHistory item) { return sequence.IndexOf(item.ExportData()); }


		/// 
		/// GetChanges
		/// 
		
		public _WorkflowHistorySequence GetChanges() {
			_WorkflowHistorySequence changeList;
			changeList = new _WorkflowHistorySequence();
			changeList.ChangesOnly = true;
			// Each node is copied into a new record, so reading its status does not touch the
			// stored node. For a record whose only edit was Title, GetChanges yields a node
			// holding only Title, and Add then stamps that node New.
			foreach(IDataSourceNode data in sequence) {
				_WorkflowHistory item = new _WorkflowHistory(data);
				if(item.ChangeStatus != ChangeStatus.Unchanged)
					changeList.Add(item.GetChanges());
			}
			return changeList;
		}
	}

	
	///  
	///  Typed 
	///  _WorkflowHistory class implementation
	/// 
	
	/// 
	///  _WorkflowHistory is a typed Node.
	/// Its base class implementation :
	/// Saxda.BaseNode class, which implements 
	///  a XmlInfoSet as its underlying storage container. 
	///  _WorkflowHistory  implements IProvidesSchema and 
	///  ISupportsSaxda interfaces to interact with the rest of the SAXDA framework.
	/// 
	
	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_WorkflowHistory")]
	public class _WorkflowHistory: BaseNode, IProvidesSchema, ISupportsSaxda, I_WorkflowHistory {

		/// 
		/// This Flag shows if the Container contains only changed fields
		/// 
		public bool ChangesOnly;

		/// <summary>
		/// The empty result node is built with the same schema and element name through the
		/// (Schema, ComplexType) constructor.
		/// </summary>
		public _WorkflowHistory GetChanges() {
			_WorkflowHistory changeItem = new _WorkflowHistory(
				this.Schema,
				this.Schema.FindElement(SchemaElementName) as Schema.ComplexType);
			changeItem.ChangesOnly = true;
			// An unchanged record returns the empty node, which has ChangesOnly set and no field
			// values.
			if(ChangeStatus == ChangeStatus.Unchanged) return changeItem;

			const string ChangedFieldsID = "___ChangedFields";
			// After Stage and Title are set, the hashtable holds those two keys, and only their
			// two values are copied. The status entry is not copied, so the result reads
			// Unchanged. Without the hashtable the empty node is returned.
			if(storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys) {
					changeItem.storage[field] = storage[field];
				}
				return changeItem;
			} else {
				return changeItem;
			}
		}
		/// 
		/// Hashtable of touched fields
		/// 
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// Only the IApplicationRepository constructor assigns this host.
		/// </summary>
		private IQueryEngineHost host;

		/// 
		/// _WorkflowHistory constructor
		/// 
		
		public _WorkflowHistory(IApplicationRepository app) : base() {
			// The storage must exist before Schema and SchemaElementName are assigned, since both
			// forward to it.
			storage = new XmlInfoSet();
			this.host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_WorkflowHistory";
			App = app;
		}

		/// 
		/// _WorkflowHistory constructor
		/// 
		
		public _WorkflowHistory(Schema schema, Schema.ComplexType ctype) {
			// No host or App is set here. The element name comes from the complex type passed in.
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// 
		/// _WorkflowHistory constructor
		/// 
		
		public _WorkflowHistory () : base() {
		}

		/// 
		/// _WorkflowHistory constructor
		/// 
		
		public _WorkflowHistory(IDataSource source)
			: this(source, true) {}
		public _WorkflowHistory (IDataSource source, bool copy) {
			// ImportData reads Schema and SchemaElementName through storage, so storage must exist
			// first. The source's schema is then written in afterwards, overriding whatever the
			// import left.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// 
		///     ChangeStatus
		/// 
		
		public ChangeStatus ChangeStatus {
			// The status lives inside storage under its own key, so it travels with exported data.
			// A record that never had a status set reads Unchanged.
			get {
				const string ChangeStatusFieldName = "___ChangeStatus";
				return storage.Contains(ChangeStatusFieldName) ?
							(ChangeStatus) storage[ChangeStatusFieldName] :
							ChangeStatus.Unchanged;
			}
			set {
				const string ChangeStatusFieldName = "___ChangeStatus";
				storage[ChangeStatusFieldName] = value;
			}
		}

		
		IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }
		public bool IsPresent (_WorkflowHistory.BaseField field) { return IsPresent((string)field); }
		/// <summary>
		/// The answer comes only from ImportData's scan. Property setters do not add names, so a
		/// field set after import still reports absent.
		/// </summary>
		public bool IsPresent(string fieldName) { return this.initializedFields.Contains(fieldName); }
   	
		/// 
		/// Schema type methodology
		/// 
		
		public static Schema.ComplexType GetCType(AppObjects app) { 
			// The schema is looked up by its key on every call, and the element is cast to
			// ComplexType, which gives null if it is another kind.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_WorkflowHistory") as Schema.ComplexType;
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_WorkflowHistory").FindField(fieldName);
		}
		
		/// <summary>
		/// Anything other than a single node throws InvalidCastException. Copying builds a new
		/// XmlInfoSet labelled with this record's current schema and element name. Without copying,
		/// the source itself becomes the storage and must be an XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if(!(data is IDataSourceNode)) throw new InvalidCastException();
			if(copyData) {
				XmlInfoSet xifs = new XmlInfoSet();
				xifs.Schema = Schema;
				xifs.SchemaElementName = SchemaElementName;
				xifs.ImportData(data as IDataSourceNode, "___ChangedFields");
				this.storage = xifs;	
			} else this.storage = (XmlInfoSet) data;

			// The field list comes from the source's schema, not this record's. Every field whose
			// child data is non-null is recorded for IsPresent.
			foreach(Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values) {
				if(data.GetChildData(field.Name) != null) this.initializedFields[field.Name] = true;
			}
		}
		
		/// 
		/// The Schema object for the target data
		/// 
		
		public override Schema Schema {
			get { return this.storage.Schema; }
			set { this.storage.Schema = value; }
		}

		/// 
		/// SchemaElementName for the target data
		/// 
		
		public override string SchemaElementName {
			get { return this.storage.SchemaElementName; }
			set { this.storage.SchemaElementName = value; }
		}

		/// 
		///  Changed Field method
		/// 
		/// Set the Status to changed and keep a list of each changed field
		/// 
		
		public override void ChangedField (string fieldName) {
			const string ChangedFieldsID = "___ChangedFields";
			// Every call marks the record Updated, even when the value written equals the old one.
			ChangeStatus = ChangeStatus.Updated;
			// The hashtable is created on first use when the slot holds null or DBNull, then
			// shared by later calls.
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		/// 
		///     Template for typed Services
		/// 
		///	Provide convenient access for generating _WorkflowHistoryTypeServices object
		///     encapsulates actual type of IQueryEngineHost
		/// 
		
		public _WorkflowHistoryTypeServices Services(IApplicationRepository app) {
			// A new services object is built from the application's host on every call.
			return new _WorkflowHistoryTypeServices(app.Host);
		}

		//Typeless field accessor:  WorkflowName
		public string WorkflowName {
			// Null and DBNull both read as an empty string, so an unset field cannot be told from
			// an empty one here; IsPresent reports only fields found at import.
			get {
				object fieldData = storage["WorkflowName"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			// The value is stored first, and ChangedField then flags the record and lists
			// "WorkflowName". The string fields below follow the same pattern.
			set {
				storage["WorkflowName"] = value;
				ChangedField("WorkflowName");
			}
		}
		//Typeless field accessor:  Stage
		public string Stage {
			get {
				object fieldData = storage["Stage"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["Stage"] = value;
				ChangedField("Stage");
			}
		}
		//Typeless field accessor:  UserID
		public string UserID {
			get {
				object fieldData = storage["UserID"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["UserID"] = value;
				ChangedField("UserID");
			}
		}
		//Typeless field accessor:  Role
		public string Role {
			get {
				object fieldData = storage["Role"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["Role"] = value;
				ChangedField("Role");
			}
		}
		//Typeless field accessor:  Title
		public string Title {
			get {
				object fieldData = storage["Title"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["Title"] = value;
				ChangedField("Title");
			}
		}
		//Typeless field accessor:  Date
		public DateTime Date {
			// A missing or DBNull date reads as Utility.NullDate instead of throwing on the cast.
			get {
				object fieldData = storage["Date"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return Utility.NullDate;
				return (DateTime) fieldData;
			}
			set {
				storage["Date"] = value;
				ChangedField("Date");
			}
		}
		//Typeless field accessor:  _CreatedBy
		public string _CreatedBy {
			get {
				object fieldData = storage["_CreatedBy"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		//Typeless field accessor:  _CreatedDate
		public DateTime _CreatedDate {
			get {
				object fieldData = storage["_CreatedDate"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return Utility.NullDate;
				return (DateTime) fieldData;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		//Typeless field accessor:  _ModifiedBy
		public string _ModifiedBy {
			get {
				object fieldData = storage["_ModifiedBy"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		//Typeless field accessor:  _ModifiedDate
		public DateTime _ModifiedDate {
			get {
				object fieldData = storage["_ModifiedDate"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return Utility.NullDate;
				return (DateTime) fieldData;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		//Typeless field accessor:  ID
		public string ID {
			get {
				object fieldData = storage["ID"];
				if(fieldData == null || fieldData == System.DBNull.Value) 
					return "";
				return (string) fieldData;
			}
			// Like every setter here, this records "ID" in the changed-field hashtable, so it
			// appears in GetChanges output.
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }
		[CeliumGeneratedAttribute]public class QueryRequest:QuerySource.QueryRequestDetails {
					/// <summary>
					/// The existing Fields array, or an empty list when it is null, is copied and
					/// extended by one reference with the given aggregate. The array is then
					/// replaced. Repeated calls append duplicates.
					/// </summary>
					public void AddField(_WorkflowHistory.BaseField field, AggregateType aggType) {
						List<FieldReference> flds = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
						FieldReference fRef = new FieldReference(field); fRef.AggregateType = aggType; flds.Add(fRef);
						this.Fields = flds.ToArray();
					}//CodeMethod.AddField
				}
		[CeliumGeneratedAttribute]
		public class BaseField {
			private string field;
			public BaseField(string field) {this.field = field;}
			/// <summary>
			/// The wrapped name is what Sort and Find receive, so Fields.Stage converts to "Stage".
			/// </summary>
			public static implicit operator string(BaseField bf) { return bf.field; }
		}	
		/// <summary>
		/// Each subclass only gives a field its own type; all behave as BaseField.
		/// </summary>
		[CeliumGeneratedAttribute]public class WorkflowNameField: BaseField { public WorkflowNameField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class StageField: BaseField { public StageField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class UserIDField: BaseField { public UserIDField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class RoleField: BaseField { public RoleField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class TitleField: BaseField { public TitleField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class DateField: BaseField { public DateField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class _CreatedByField: BaseField { public _CreatedByField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class _CreatedDateField: BaseField { public _CreatedDateField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class _ModifiedByField: BaseField { public _ModifiedByField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class _ModifiedDateField: BaseField { public _ModifiedDateField(string a) : base(a) {}}	
		[CeliumGeneratedAttribute]public class IDField: BaseField { public IDField(string a) : base(a) {}}	

		[CeliumGeneratedAttribute]public class Predicate { public string Text; }
		[CeliumGeneratedAttribute]public class Pred {
			/// <summary>
			/// The text is the field name, " =", then the value in double quotes, so
			/// Pred.Stage("Review").Text is Stage ="Review". A null value throws on ToString.
			/// </summary>
			public static Predicate WorkflowName(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "WorkflowName =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate Stage(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "Stage =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate UserID(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "UserID =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate Role(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "Role =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate Title(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "Title =" + Delimiter + val.ToString()+Delimiter; return pre;}
			/// <summary>
			/// Date values are rendered with DateTime.ToString, so the text follows the current
			/// culture's format.
			/// </summary>
			public static Predicate Date(DateTime val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "Date =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate _CreatedBy(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "_CreatedBy =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate _CreatedDate(DateTime val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "_CreatedDate =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate _ModifiedBy(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "_ModifiedBy =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate _ModifiedDate(DateTime val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "_ModifiedDate =" + Delimiter + val.ToString()+Delimiter; return pre;}
			public static Predicate ID(string val) {string Delimiter=@""""; Predicate pre = new Predicate(); pre.Text = "ID =" + Delimiter + val.ToString()+Delimiter; return pre;}
		}
		[CeliumGeneratedAttribute]
		public class Fields {
			public Fields() {}
				
			/// <summary>
			/// Shared static instances give each field name one typed handle for Sort, Find and
			/// QueryRequest.AddField.
			/// </summary>
			public static WorkflowNameField WorkflowName = new WorkflowNameField("WorkflowName");			
			public static StageField Stage = new StageField("Stage");			
			public static UserIDField UserID = new UserIDField("UserID");			
			public static RoleField Role = new RoleField("Role");			
			public static TitleField Title = new TitleField("Title");			
			public static DateField Date = new DateField("Date");			
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");			
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");			
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");			
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");			
			public static IDField ID = new IDField("ID");			

		}
	} // _WorkflowHistory
}
