/*
 * Typed wrappers over schema-described XML data for two element types of one schema namespace; the
 * node class keeps its fields in an XmlInfoSet and tracks edits, and each sequence class keeps its
 * items in an XmlSequence. Sequence methods wrap stored items in node objects, and node setters
 * record which fields changed. GetChanges on a sequence walks its items and collects a node per
 * changed item holding only the changed fields. Schema and element name are not stored separately
 * but read from and written to the underlying storage, so they must be set after the storage
 * exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;



using System.Xml.Serialization;


using ZenriNex;

using Radeo;


namespace BribeNia.AlleRix.Schema
{
#region "BL__7dafcdc17543417992599950b4449870TypeServices"
	[CeliumGenerated()]
    public class BL__7dafcdc17543417992599950b4449870TypeServices {
		
		/// <summary>
		/// Kept only for later use by type-level services; nothing here reads it after
		/// construction.
		/// </summary>
		private IQueryEngineHost host = null;
		
		/// <summary>
		/// Each call builds a new instance around the application's host; no instance is cached.
		/// </summary>
		public static BL__7dafcdc17543417992599950b4449870TypeServices Instance(AppObjects app) {
			return new BL__7dafcdc17543417992599950b4449870TypeServices(app.Host);
		}
		
		public BL__7dafcdc17543417992599950b4449870TypeServices(IQueryEngineHost host) {

			this.host = host;
		}
	}
#endregion
#region "BL__7dafcdc17543417992599950b4449870Sequence"

    [CeliumGenerated()]
    [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__7dafcdc17543417992599950b4449870")]
    public class BL__7dafcdc17543417992599950b4449870Sequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		/// <summary>
		/// Null or an empty array yields null rather than an empty sequence, so callers of the
		/// conversion must check for null; the result has no schema assigned.
		/// </summary>
		public static implicit operator BL__7dafcdc17543417992599950b4449870Sequence(System.Array arr)  {
		    if (arr==null || arr.Length==0) return null;
		    BL__7dafcdc17543417992599950b4449870Sequence res = new BL__7dafcdc17543417992599950b4449870Sequence();
		    res.AddArray(arr);
		    return res;
		}
		
		public override XmlSequence GetSequence() {
			return this.sequence;
		}
		
		public override System.Type GetNodeType() {
			return typeof(BL__7dafcdc17543417992599950b4449870);
		}
		
		private XmlSequence sequence;
		
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Assigns schema and element name after creating the sequence, because both properties
		/// write through to it.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870Sequence(IApplicationRepository app) {
			
			this.sequence = new XmlSequence();
			
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "BL__7dafcdc17543417992599950b4449870";
		}
		public BL__7dafcdc17543417992599950b4449870Sequence() {
			this.sequence = new XmlSequence();
		}
		public BL__7dafcdc17543417992599950b4449870Sequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence((ICollection)seq);
		}
		
		public BL__7dafcdc17543417992599950b4449870Sequence(IDataSource source)
			: this(source, true) {
		}
		
		/// <summary>
		/// Leaves the schema to whatever ImportData takes over or copies from the source.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870Sequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}
		
		/// <summary>
		/// The base sort receives direction and field name packed into a two-item object array, in
		/// that order.
		/// </summary>
		public void Sort(bool ascDesc, BL__7dafcdc17543417992599950b4449870.BaseField field) {
			object[] newargs = new object[2];
			newargs[0] = ascDesc;
			newargs[1] = (String)field;
			
			base.Sort(newargs);
		}
		public int Count {
			get {
				return this.sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		
		public void ImportData(IDataSource data) {
			this.ImportData(data, true);
		}
		
		/// <summary>
		/// A single node is first wrapped in a one-item sequence, so both copy paths can treat the
		/// input as a sequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) { // Wrap a single node
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy) {
				// With copying, input that is neither a node nor a sequence throws
				// InvalidCastException.
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence x = new XmlSequence(false);
				x.ImportData(data as IDataSourceSequence);
				this.sequence = x;
			} else
				this.sequence = (XmlSequence)data;
		}
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// The index is one-based: index 1 reads sequence[0], and index 0 lands on position -1.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870 this[int index] {
			get {
				// The wrapper is built without copying, so field setters on the returned node
				// write into the item held by this sequence.
				BL__7dafcdc17543417992599950b4449870 node = new BL__7dafcdc17543417992599950b4449870(this.sequence[index - 1] as IDataSource, false);
				return node;
			}
			set {
				// The new value is marked Edited before its data replaces the slot, so the status
				// travels into the sequence with it.
				value.ChangeStatus = ChangeStatus.Edited;
				this.sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add(BL__7dafcdc17543417992599950b4449870 item) {
			// Marks the item New before storing its exported data, which makes it count as changed
			// for GetChanges.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		
		public BL__7dafcdc17543417992599950b4449870 Find(BL__7dafcdc17543417992599950b4449870.BaseField field, object val) {
			// The field wrapper converts to its name string for the lookup; no match returns null.
			IDataSourceNode node = sequence.Find((String) field, val) as IDataSourceNode;
			if (node == null) return null;
			return new BL__7dafcdc17543417992599950b4449870(node, false);
		}
		
		/// <summary>
		/// The position goes to the underlying sequence unchanged, without the one-based shift the
		/// indexer applies.
		/// </summary>
		public void Insert(int position, BL__7dafcdc17543417992599950b4449870 item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(BL__7dafcdc17543417992599950b4449870 item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__7dafcdc17543417992599950b4449870 item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Each item is copied into a new node to read its status; unchanged items are skipped, so
		/// a sequence with no edits gives an empty result with ChangesOnly set.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870Sequence GetChanges() {
			BL__7dafcdc17543417992599950b4449870Sequence seq = new BL__7dafcdc17543417992599950b4449870Sequence();
			
			seq.ChangesOnly = true;
			
			foreach (IDataSourceNode item in sequence) {
				BL__7dafcdc17543417992599950b4449870 node = new BL__7dafcdc17543417992599950b4449870(item);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					seq.Add(node.GetChanges());
			}
			return seq;
		}
	}
#endregion
#region "BL__7dafcdc17543417992599950b4449870"
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__7dafcdc17543417992599950b4449870")]
	[CeliumGenerated()]
    public class BL__7dafcdc17543417992599950b4449870 : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__7dafcdc17543417992599950b4449870 {

		/// <summary>
		/// Request details for querying this element type, with fields added one at a time.
		/// </summary>
		[CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails {
			public void AddField(BaseField field, AggregateType aggType)  {
				// Copies any existing field array into a list, appends the new reference with its
				// aggregate, and stores a fresh array; repeated calls may add the same field
				// twice.
				List<FieldReference> lst = (this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fRef = new FieldReference((String) field);
				fRef.AggregateType = aggType;
				lst.Add(fRef);
				this.Fields = lst.ToArray();
			}
			
			
		}
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Storage key under which a Hashtable of changed field names is kept next to the field
		/// data.
		/// </summary>
		private const String ChangedFieldsID = "___ChangedFields";
		
		private IQueryEngineHost host = null;
		/// <summary>
		/// Names of fields that held data in the last imported source; IsPresent reads it, and only
		/// ImportData fills it, so the Name and ID setters do not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public BL__7dafcdc17543417992599950b4449870(IApplicationRepository app) {
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "BL__7dafcdc17543417992599950b4449870";
			this.App = app;
		}

		/// <summary>
		/// Builds an empty node for a given schema and complex type, as GetChanges does for its
		/// result.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unset, so schema or field access fails until data is imported or storage
		/// is assigned.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870() {
		}
		public BL__7dafcdc17543417992599950b4449870(IDataSource source) : this(source, true) {
		}
		/// <summary>
		/// Schema and element name are set from the source after ImportData, because ImportData may
		/// replace the storage and would discard earlier assignments.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870(IDataSource source, bool copy) {
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new node of the same type with only changed fields. An Unchanged node gives an
		/// empty result; otherwise each key in the changed-field table is copied across, so after
		/// setting only Name the result carries Name but not ID, and the change table and status
		/// themselves are not copied.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870 GetChanges() {
			BL__7dafcdc17543417992599950b4449870 node = new BL__7dafcdc17543417992599950b4449870(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			node.ChangesOnly = true;
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return node;
			if (this.storage.Contains(ChangedFieldsID)) { 
				Hashtable ht = (Hashtable) this.storage[ChangedFieldsID];
				foreach (String key in ht.Keys) node.storage[key] = this.storage[key];
				return node;
			}
			return node;
		}
		
		/// <summary>
		/// The status lives in storage under its own key; when that key is absent the node reports
		/// Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if (!this.storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
				return (ChangeStatus) this.storage["___ChangeStatus"];
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
		
		public bool IsPresent(BaseField field) {
			return this.IsPresent((String) field);
		}
		
		public bool IsPresent(System.String fieldName) {
			return this.initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Looks the schema and element up through the host on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__7dafcdc17543417992599950b4449870");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, System.String fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__7dafcdc17543417992599950b4449870").FindField(fieldName);
		}
		/// <summary>
		/// Only single nodes are accepted; any other source throws InvalidCastException.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData) {
				// The copy takes this node's current schema and element name and receives the
				// source data together with the change-table key.
				XmlInfoSet x = new XmlInfoSet();
				
				x.Schema = this.Schema;
				x.SchemaElementName = this.SchemaElementName;
				x.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = x;
			} else {
				// Without copying, the node shares the source's XmlInfoSet, so edits show up in
				// the source as well.
				this.storage = (XmlInfoSet)data;
			}
			// Walks every field the source's own schema defines for its element and marks those
			// with non-null child data as present.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(field.Name) != null)
					this.initializedFields[field.Name] = true;
		}
		public override ZenriNex.Schema Schema {
			get {
				return storage.Schema;
			}
			set {
				storage.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// Called by each field setter: marks the node Edited and adds the field name to the change
		/// table, creating the table when the stored entry is null or DBNull.
		/// </summary>
		public override void ChangedField(System.String fieldName) {
			this.ChangeStatus = ChangeStatus.Edited;
			if (!(this.storage[ChangedFieldsID] != DBNull.Value
						&& !(this.storage[ChangedFieldsID] == null)))
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable ht = (Hashtable) this.storage[ChangedFieldsID];
			ht[fieldName] = true;
		}
		
		/// <summary>
		/// Builds new services from the given application's host on each call, independent of this
		/// node's own host field.
		/// </summary>
		public BL__7dafcdc17543417992599950b4449870TypeServices Services(IApplicationRepository app) {
			return new BL__7dafcdc17543417992599950b4449870TypeServices(app.Host);
		}
		
    #region Fields

		/* Name Field 
*/
		[CeliumGenerated()]
    public class NameField : BaseField {
			
			public NameField(String a) : base(a) {}
		}
		
		public string Name {
			get {
				object data = this.storage["Name"];
				// Missing or database-null values read as an empty string, so an unset Name and an
				// empty one look alike.
				if (data == null || (data == DBNull.Value)) return "";
				return (string) data;
			}
			
			set {
				// The value is stored before the change is recorded; setting the same value again
				// still marks the node Edited.
				this.storage["Name"] = value;
				this.ChangedField("Name");
			}
		}

		/* ID Field 
*/
		[CeliumGenerated()]
    public class IDField : BaseField {
			
			public IDField(String a) : base(a) {}
		}
		
		public string ID {
			get {
				object data = this.storage["ID"];
				// Same rule as Name: null or DBNull reads as an empty string.
				if (data == null || (data == DBNull.Value)) return "";
				return (string) data;
			}
			
			set {
				// Stores the value, then records ID in the change table so GetChanges will copy
				// it.
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
    #endregion
		
		[CeliumGenerated()]
    public class BaseField {
			
			/// <summary>
			/// Lets a field object be passed wherever a field name string is needed, as in Sort,
			/// Find and AddField.
			/// </summary>
			public static implicit operator String(BaseField bf) {
				return bf.field;
			}
			private String field;
			
			public BaseField(String @field) {
				this.field = field;
			}
		}
		
		
		
		[CeliumGenerated()]
    public class Predicate {
			public string Text;
		}

		[CeliumGenerated()]
    public class Pred{
			/// <summary>
			/// Builds predicate text with the value in double quotes; Pred.Name("abc") gives Name
			/// ="abc". A null value throws NullReferenceException from ToString.
			/// </summary>
			public static Predicate Name(String val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Name ="+quote+val.ToString()+quote;
				return p;
			}
			
			/// <summary>
			/// Same form for ID: Pred.ID("7") gives ID ="7".
			/// </summary>
			public static Predicate ID(String val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ID ="+quote+val.ToString()+quote;
				return p;
			}
			
		}

		/// <summary>
		/// Shared field objects, one per property, for use with Sort, Find, IsPresent and query
		/// requests.
		/// </summary>
		[CeliumGenerated()]
    public class Fields{
			public Fields() {}
			public static NameField Name = new NameField("Name");
			public static IDField ID = new IDField("ID");
		}
	}
#endregion
#region "BL__c9ac23e00a904c0aada0adb95da65196TypeServices"
	/// <summary>
	/// Services holder for the second element type, built around the host in the same way as the
	/// first.
	/// </summary>
	[CeliumGenerated()]
    public class BL__c9ac23e00a904c0aada0adb95da65196TypeServices {
		
		private IQueryEngineHost host = null;
		
		public static BL__c9ac23e00a904c0aada0adb95da65196TypeServices Instance(AppObjects app) {
			return new BL__c9ac23e00a904c0aada0adb95da65196TypeServices(app.Host);
		}
		
		public BL__c9ac23e00a904c0aada0adb95da65196TypeServices(IQueryEngineHost host) {

			this.host = host;
		}
	}
#endregion
#region "BL__c9ac23e00a904c0aada0adb95da65196Sequence"

    [CeliumGenerated()]
    [XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "BL__c9ac23e00a904c0aada0adb95da65196")]
    public class BL__c9ac23e00a904c0aada0adb95da65196Sequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		/// <summary>
		/// Same conversion as the first sequence type: null or an empty array gives null.
		/// </summary>
		public static implicit operator BL__c9ac23e00a904c0aada0adb95da65196Sequence(System.Array arr)  {
		    if (arr==null || arr.Length==0) return null;
		    BL__c9ac23e00a904c0aada0adb95da65196Sequence res = new BL__c9ac23e00a904c0aada0adb95da65196Sequence();
		    res.AddArray(arr);
		    return res;
		}
		
		public override XmlSequence GetSequence() {
			return this.sequence;
		}
		
		public override System.Type GetNodeType() {
			return typeof(BL__c9ac23e00a904c0aada0adb95da65196);
		}
		
		private XmlSequence sequence;
		
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Binds the sequence to the same schema namespace, with this type's own element name.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence(IApplicationRepository app) {
			
			this.sequence = new XmlSequence();
			
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "BL__c9ac23e00a904c0aada0adb95da65196";
		}
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence() {
			this.sequence = new XmlSequence();
		}
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence((ICollection)seq);
		}
		
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence(IDataSource source)
			: this(source, true) {
		}
		
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence(IDataSource source, bool copy) {
			this.ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, BL__c9ac23e00a904c0aada0adb95da65196.BaseField field) {
			object[] newargs = new object[2];
			newargs[0] = ascDesc;
			newargs[1] = (String)field;
			
			base.Sort(newargs);
		}
		public int Count {
			get {
				return this.sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		
		public void ImportData(IDataSource data) {
			this.ImportData(data, true);
		}
		
		/// <summary>
		/// Same import rules as the first sequence: single nodes are wrapped, copying requires a
		/// sequence, and the non-copy path shares the XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) { // Wrap a single node
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence x = new XmlSequence(false);
				x.ImportData(data as IDataSourceSequence);
				this.sequence = x;
			} else
				this.sequence = (XmlSequence)data;
		}
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// Also one-based, and the getter shares the stored item rather than copying it.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196 this[int index] {
			get {
				BL__c9ac23e00a904c0aada0adb95da65196 node = new BL__c9ac23e00a904c0aada0adb95da65196(this.sequence[index - 1] as IDataSource, false);
				return node;
			}
			set {
				value.ChangeStatus = ChangeStatus.Edited;
				this.sequence[index - 1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// New items are marked New before being stored, so GetChanges reports them.
		/// </summary>
		public void Add(BL__c9ac23e00a904c0aada0adb95da65196 item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		
		public BL__c9ac23e00a904c0aada0adb95da65196 Find(BL__c9ac23e00a904c0aada0adb95da65196.BaseField field, object val) {
			IDataSourceNode node = sequence.Find((String) field, val) as IDataSourceNode;
			if (node == null) return null;
			return new BL__c9ac23e00a904c0aada0adb95da65196(node, false);
		}
		
		public void Insert(int position, BL__c9ac23e00a904c0aada0adb95da65196 item) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The item is marked Deleted and then removed from the underlying sequence by its exported
		/// data.
		/// </summary>
		public void Remove(BL__c9ac23e00a904c0aada0adb95da65196 item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__c9ac23e00a904c0aada0adb95da65196 item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Collects, as in the first sequence type, one change node per item whose status is not
		/// Unchanged.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196Sequence GetChanges() {
			BL__c9ac23e00a904c0aada0adb95da65196Sequence seq = new BL__c9ac23e00a904c0aada0adb95da65196Sequence();
			
			seq.ChangesOnly = true;
			
			foreach (IDataSourceNode item in sequence) {
				BL__c9ac23e00a904c0aada0adb95da65196 node = new BL__c9ac23e00a904c0aada0adb95da65196(item);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					seq.Add(node.GetChanges());
			}
			return seq;
		}
	}
#endregion
}
