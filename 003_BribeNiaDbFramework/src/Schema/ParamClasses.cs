/*
 * Wraps stored XML-style data for two schema element types in typed objects: the sequence classes
 * hold an ordered list of raw nodes, and the node class reads and writes named fields in one
 * key/value storage. Callers get typed nodes from a sequence, set properties, and put nodes back;
 * each setter records the field name in a changed-fields table inside the storage, and Add,
 * Insert, Remove and the indexer setter stamp a change status. GetChanges on a sequence then walks
 * every stored node and keeps only those with a status other than None, each cut down to its
 * changed fields. Field, Pred and QueryRequest helpers give field names and predicate text to
 * sorting, searching and queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;

//Schema type FieldDefinitionWorkflowsStagesWaitForStages
namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesWaitForStages")]
	public class FieldDefinitionWorkflowsStagesWaitForStagesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		/// <summary>
		/// Backing list of raw node data; every member reads or replaces it, and Schema and
		/// SchemaElementName are stored on it rather than on this object.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// Set to true only on sequences built by GetChanges.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// A null or zero-length array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionWorkflowsStagesWaitForStagesSequence(Array arr) {
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionWorkflowsStagesWaitForStagesSequence seq = new FieldDefinitionWorkflowsStagesWaitForStagesSequence();
			seq.AddArray(arr);
			return seq;
		}
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}
		public override Type GetNodeType() {
			return typeof(FieldDefinitionWorkflowsStagesWaitForStages);
		}
		/// <summary>
		/// Looks up the schema through app.Host and names the element, so nodes read from this
		/// sequence can resolve their field definitions.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			var host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesWaitForStages";
		}
		/// <summary>
		/// Leaves Schema and SchemaElementName unset on the new empty list.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence() {
			sequence = new XmlSequence();
		}
		/// <summary>
		/// Builds the list from the given sequence's items rather than taking the instance itself.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection)seq);
		}
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence(IDataSource source)
			: this(source, true) {
		}
		/// <summary>
		/// With copy false the source object itself becomes the backing list, so changes show in
		/// both.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}
		/// <summary>
		/// Passes the direction flag and the field's name string to the base Sort as a two-item
		/// argument array.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesWaitForStages.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string)field });
		}
		/// <summary>
		/// Number of raw items in the backing list.
		/// </summary>
		public int Count {
			get { return (int)((ArrayList)sequence).Count; }
		}
		/// <summary>
		/// Both ExportData forms return the backing list itself, not a copy.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override IDataSourceSequence ExportData() {
			return (IDataSourceSequence)sequence;
		}
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		/// <summary>
		/// Accepts either a single node or a sequence; a node is wrapped as a one-item sequence
		/// first, so a node with copy true yields a list of length 1.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) data = new XmlSequence(false, (ICollection)new object[] { data });
			// Copy mode rejects anything that is not a sequence with InvalidCastException and
			// imports its items into a new list.
			if (copy) {
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
				return;
			}
			// Without copy the data must be an XmlSequence instance or the cast throws
			// InvalidCastException.
			sequence = (XmlSequence)data;
		}
		public override ZenriNex.Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		/// <summary>
		/// The index is 1-based: this[1] reads element 0 and this[Count] reads the last.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStages this[int index] {
			// The returned node is built with copy false, so it shares storage with the list item
			// and setting its properties changes the item in place.
			get { return new FieldDefinitionWorkflowsStagesWaitForStages(((ArrayList)sequence)[index - 1] as IDataSource, false); }
			// Marks the value Modified before storing its exported data in the slot.
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Marks the item Added, then appends its exported data.
		/// </summary>
		public void Add(FieldDefinitionWorkflowsStagesWaitForStages item) {
			item.ChangeStatus = ChangeStatus.Added;
			((XmlSequence)sequence).Add(item.ExportData());
		}
		/// <summary>
		/// Searches by the field's name; returns null when nothing matches, otherwise a node that
		/// shares the found item's storage.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStages Find(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field, object val) {
			var node = ((XmlSequence)sequence).Find((string)field, val) as IDataSourceNode;
			if (null == node) return null;
			return new FieldDefinitionWorkflowsStagesWaitForStages(node, false);
		}
		/// <summary>
		/// Unlike the indexer, position goes straight to ArrayList.Insert, so it is zero-based: 0
		/// puts the item first.
		/// </summary>
		public void Insert(int position, FieldDefinitionWorkflowsStagesWaitForStages item) {
			item.ChangeStatus = ChangeStatus.Added;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}
		/// <summary>
		/// Sets the status to Deleted and then removes the item's exported data from the list.
		/// </summary>
		public void Remove(FieldDefinitionWorkflowsStagesWaitForStages item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			((XmlSequence)sequence).Remove(item.ExportData());
		}
		public int IndexOf(FieldDefinitionWorkflowsStagesWaitForStages item) {
			return ((XmlSequence)sequence).IndexOf(item.ExportData());
		}
		/// <summary>
		/// Returns a new sequence holding, for each node whose status is not None, a copy limited
		/// to its changed fields; an unchanged list gives an empty sequence.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence GetChanges() {
			var changedSeq = new FieldDefinitionWorkflowsStagesWaitForStagesSequence();
			changedSeq.ChangesOnly = true;
			// Each node is wrapped with the copying constructor, and Add then sets the status of
			// the stored copy to Added.
			foreach (IDataSourceNode node in this.sequence) {
				var item = new FieldDefinitionWorkflowsStagesWaitForStages(node);
				if (item.ChangeStatus != ChangeStatus.None) {
					changedSeq.Add(item.GetChanges());
				}
			}
			return changedSeq;
		}
	}

    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesWaitForStages")]
    public class FieldDefinitionWorkflowsStagesWaitForStages : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionWorkflowsStagesWaitForStages
    { 
		/// <summary>
		/// Storage key under which ChangedField keeps a table of changed field names; it lives
		/// inside storage, so it travels with that storage.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly = false;
		/// <summary>
		/// Set only by the constructor that takes an application repository.
		/// </summary>
		private ZenriNex.IQueryEngineHost host = null;
		/// <summary>
		/// Names of fields found with data during ImportData; entries are added there and never
		/// removed.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
      
	    /* Constructors */
        public FieldDefinitionWorkflowsStagesWaitForStages(ZenriNex.IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionWorkflowsStagesWaitForStages";
			this.App = app;
        }
      	public FieldDefinitionWorkflowsStagesWaitForStages(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
        public FieldDefinitionWorkflowsStagesWaitForStages() {
        }
        public FieldDefinitionWorkflowsStagesWaitForStages(IDataSource source): this(source, true) {
        }
        /// <summary>
        /// ImportData runs first because it replaces storage; the fresh storage still has no schema
        /// at that point, so schema and element name are copied from the source afterwards.
        /// </summary>
        public FieldDefinitionWorkflowsStagesWaitForStages(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Builds a new node of the same schema element holding only the values whose names are in
		/// the changed-fields table.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStages GetChanges() {
			var fieldDefinitionWorkflowsStagesWaitForStages = new FieldDefinitionWorkflowsStagesWaitForStages(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			fieldDefinitionWorkflowsStagesWaitForStages.ChangesOnly = true;
			// An unchanged node yields an empty node, and so does a changed one with no recorded
			// fields.
			if (this.ChangeStatus == ChangeStatus.None) return fieldDefinitionWorkflowsStagesWaitForStages;
			if (this.storage.Contains(ChangedFieldsID)) {
				var changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string field in changedFields.Keys) {
					fieldDefinitionWorkflowsStagesWaitForStages.storage[field] = this.storage[field];
				}
				return fieldDefinitionWorkflowsStagesWaitForStages;
			}
			return fieldDefinitionWorkflowsStagesWaitForStages;
		}
		/// <summary>
		/// Kept in storage under its own key; a storage without that key reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get { return !storage.Contains("___ChangeStatus") ? ChangeStatus.None : (ChangeStatus)storage["___ChangeStatus"]; }
			set { storage["___ChangeStatus"] = value; }
		}
		IDataSource ISupportsSaxda.ExportData() {
			return ((BaseNode)this).ExportData();
		}
		/// <summary>
		/// Reports whether the field had data at import time; values set later through property
		/// setters are not counted.
		/// </summary>
		public bool IsPresent(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field) {
			return this.IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {
			return this.initializedFields.Contains(fieldName);
		}
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesWaitForStages");
		}
		
		/// <summary>
		/// Resolves the schema, element and field on every call without caching.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesWaitForStages").FindField(fieldName);
		}
		/// <summary>
		/// Copy mode builds new storage from the node and passes the changed-fields key along;
		/// otherwise the node's own storage is adopted and shared.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
            // Only single nodes are accepted; a sequence throws InvalidCastException.
            if ((!(data is IDataSourceNode))) { throw new InvalidCastException(); }
            if (copyData) {
                XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = newStorage;
            }
            else {
                storage = ((XmlInfoSet)data);
            }
			// Walks the field definitions of the source's schema element and records each field
			// whose child data is not null.
			foreach (ZenriNex.Schema.ElementField SchemaElementField in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(SchemaElementField.Name) != null)
					initializedFields[SchemaElementField.Name] = true;
			}
		}
		public override ZenriNex.Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}
        /// <summary>
        /// Every setter calls this after writing, so any write marks the node Modified, even if the
        /// value is unchanged.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ChangeStatus.Modified;
            // Creates the table on first use, whether the key is missing or holds DBNull.
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable ht = (Hashtable)storage[ChangedFieldsID];
            ht[fieldName] = true;
        }
    
    #region Tree Services
		/// <summary>
		/// Builds a new services object from app.Host on every call.
		/// </summary>
		public FieldDefinitionWorkflowsStagesWaitForStagesTypeServices Services(ZenriNex.IApplicationRepository app) {
			return new FieldDefinitionWorkflowsStagesWaitForStagesTypeServices(app.Host);
		}	
	#endregion

	/* Fields */
		public string CheckStage {
			// Null and DBNull read as an empty string, so an unset field cannot be told from an
			// empty one here; IsPresent covers that.
			get { object obj = storage["CheckStage"];
			if (obj==null || obj == DBNull.Value) return "";
			return (string)obj; }
			set { storage["CheckStage"] = value; ChangedField("CheckStage");}
		}
		public string _CreatedBy {
			get { object obj = storage["_CreatedBy"];
			if (obj==null || obj == DBNull.Value) return "";
			return (string)obj; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy");}
		}
		/// <summary>
		/// Null and DBNull read as Utility.NullDate instead of throwing on the cast.
		/// </summary>
		public DateTime _CreatedDate {
			get { object obj = storage["_CreatedDate"];
			if (obj==null || obj == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
			return (DateTime)obj; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate");}
		}
		public string _ModifiedBy {
			get { object obj = storage["_ModifiedBy"];
			if (obj==null || obj == DBNull.Value) return "";
			return (string)obj; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");}
		}
		public DateTime _ModifiedDate {
			get { object obj = storage["_ModifiedDate"];
			if (obj==null || obj == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
			return (DateTime)obj; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");}
		}
		public string ID {
			get { object obj = storage["ID"];
			if (obj==null || obj == DBNull.Value) return "";
			return (string)obj; }
			set { storage["ID"] = value; ChangedField("ID");}
		}
		void ISupportsSaxda.ImportData(IDataSource data) {
			((BaseNode)this).ImportData(data);
		}
        /* XMLQueries */

        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails { 
           /// <summary>
           /// Adds one field reference with the given aggregate type to the request.
           /// </summary>
           public void AddField(BaseField field, AggregateType aggType) {
               // Copies the current array, or starts empty when Fields is null, because arrays
               // cannot grow; two fields become three after the write-back.
               var temp = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
               temp.Add(new FieldReference(field) { AggregateType = aggType });
               this.Fields = temp.ToArray();
           }
        } 

	#region Fields and XPaths
    [CeliumGenerated]
	public class BaseField {
		private string field;
		public BaseField(string field){
			this.field = field;
		}
		/// <summary>
		/// This conversion lets a field object be used wherever a field name string is needed, as
		/// in Sort, Find and IsPresent.
		/// </summary>
		public static implicit operator string(BaseField bf) {
			return bf.field;
		}
	}
    [CeliumGenerated]
    public class CheckStageField : BaseField {
		public CheckStageField(string a) : base(a) { }
	}
    [CeliumGenerated]
    public class _CreatedByField : BaseField {
		public _CreatedByField(string a) : base(a) { }
	}
    [CeliumGenerated]
    public class _CreatedDateField : BaseField {
		public _CreatedDateField(string a) : base(a) { }
	}
    [CeliumGenerated]
    public class _ModifiedByField : BaseField {
		public _ModifiedByField(string a) : base(a) { }
	}
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField {
		public _ModifiedDateField(string a) : base(a) { }
	}
    [CeliumGenerated]
    public class IDField : BaseField {
		public IDField(string a) : base(a) { }
	}
	#endregion
	#region Predicates
	/// <summary>
	/// Holds raw predicate text built by Pred.
	/// </summary>
	[CeliumGenerated]
	public class Predicate {
		public string Text;
	}
	[CeliumGenerated]
	public class Pred {
		/// <summary>
		/// Builds text of the form name, space, equals, then the quoted value: CheckStage("A1")
		/// gives CheckStage ="A1"; the value is inserted as given.
		/// </summary>
		public static Predicate CheckStage(string val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "CheckStage ="+ quote + val.ToString() + quote;
			return pred;
		}
		public static Predicate _CreatedBy(string val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "_CreatedBy ="+ quote + val.ToString() + quote;
			return pred;
		}
		/// <summary>
		/// Dates are formatted with DateTime.ToString(), so the text depends on the current
		/// culture.
		/// </summary>
		public static Predicate _CreatedDate(DateTime val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "_CreatedDate ="+ quote + val.ToString() + quote;
			return pred;
		}
		public static Predicate _ModifiedBy(string val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "_ModifiedBy ="+ quote + val.ToString() + quote;
			return pred;
		}
		public static Predicate _ModifiedDate(DateTime val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "_ModifiedDate ="+ quote + val.ToString() + quote;
			return pred;
		}
		public static Predicate ID(string val){
			string quote = "\"";
			Predicate pred = new Predicate();
			pred.Text = "ID ="+ quote + val.ToString() + quote;
			return pred;
		}
	}
	#endregion
	#region Fields
	/// <summary>
	/// Shared field-name objects, one per property, to pass to Sort, Find, IsPresent and
	/// QueryRequest.AddField.
	/// </summary>
	[CeliumGenerated]
	public class Fields {
		public static CheckStageField CheckStage = new CheckStageField("CheckStage");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	}
	#endregion
	
}
}

//Schema type FieldDefinitionWorkflowsStagesScript
namespace BribeNia.DbFramework.Schema {
	/// <summary>
	/// Works exactly like the sequence above, but for nodes of the script element.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflowsStagesScript")]
	public class FieldDefinitionWorkflowsStagesScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		public bool ChangesOnly = false;
		/// <summary>
		/// As above, a null or empty array converts to null.
		/// </summary>
		public static implicit operator FieldDefinitionWorkflowsStagesScriptSequence(Array arr) {
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionWorkflowsStagesScriptSequence seq = new FieldDefinitionWorkflowsStagesScriptSequence();
			seq.AddArray(arr);
			return seq;
		}
		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}
		public override Type GetNodeType() {
			return typeof(FieldDefinitionWorkflowsStagesScript);
		}
		public FieldDefinitionWorkflowsStagesScriptSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			var host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesScript";
		}
		public FieldDefinitionWorkflowsStagesScriptSequence() {
			sequence = new XmlSequence();
		}
		public FieldDefinitionWorkflowsStagesScriptSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence((ICollection)seq);
		}
		public FieldDefinitionWorkflowsStagesScriptSequence(IDataSource source)
			: this(source, true) {
		}
		public FieldDefinitionWorkflowsStagesScriptSequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}
		/// <summary>
		/// The field type here is the script node's BaseField, so only script field names can be
		/// passed.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionWorkflowsStagesScript.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string)field });
		}
		public int Count {
			get { return (int)((ArrayList)sequence).Count; }
		}
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		public override IDataSourceSequence ExportData() {
			return (IDataSourceSequence)sequence;
		}
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		/// <summary>
		/// A single script node becomes a one-item list; copy mode then requires a sequence and
		/// non-copy mode an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) data = new XmlSequence(false, (ICollection)new object[] { data });
			if (copy) {
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
				return;
			}
			sequence = (XmlSequence)data;
		}
		public override ZenriNex.Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		/// <summary>
		/// Also 1-based: this[2] reads element 1, and the node shares storage with that item.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScript this[int index] {
			get { return new FieldDefinitionWorkflowsStagesScript(((ArrayList)sequence)[index - 1] as IDataSource, false); }
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				((ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}
		public void Add(FieldDefinitionWorkflowsStagesScript item) {
			item.ChangeStatus = ChangeStatus.Added;
			((XmlSequence)sequence).Add(item.ExportData());
		}
		public FieldDefinitionWorkflowsStagesScript Find(FieldDefinitionWorkflowsStagesScript.BaseField field, object val) {
			var node = ((XmlSequence)sequence).Find((string)field, val) as IDataSourceNode;
			if (null == node) return null;
			return new FieldDefinitionWorkflowsStagesScript(node, false);
		}
		/// <summary>
		/// Position is zero-based here, unlike the indexer.
		/// </summary>
		public void Insert(int position, FieldDefinitionWorkflowsStagesScript item) {
			item.ChangeStatus = ChangeStatus.Added;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}
		public void Remove(FieldDefinitionWorkflowsStagesScript item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			((XmlSequence)sequence).Remove(item.ExportData());
		}
		public int IndexOf(FieldDefinitionWorkflowsStagesScript item) {
			return ((XmlSequence)sequence).IndexOf(item.ExportData());
		}
		/// <summary>
		/// Keeps only nodes whose status is not None, each reduced to its changed fields and
		/// re-marked Added when stored.
		/// </summary>
		public FieldDefinitionWorkflowsStagesScriptSequence GetChanges() {
			var changedSeq = new FieldDefinitionWorkflowsStagesScriptSequence();
			changedSeq.ChangesOnly = true;
			foreach (IDataSourceNode node in this.sequence) {
				var item = new FieldDefinitionWorkflowsStagesScript(node);
				if (item.ChangeStatus != ChangeStatus.None) {
					changedSeq.Add(item.GetChanges());
				}
			}
			return changedSeq;
		}
	}

#region TypeServices
	/// <summary>
	/// Stores only the query engine host given at construction.
	/// </summary>
	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesScriptTypeServices {
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Creates a new instance from app.Host on every call rather than returning a shared one.
		/// </summary>
		public static FieldDefinitionWorkflowsStagesScriptTypeServices Instance(AppObjects app) {
			return new FieldDefinitionWorkflowsStagesScriptTypeServices(app.Host);
		}
		public FieldDefinitionWorkflowsStagesScriptTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
	}
#endregion
}
