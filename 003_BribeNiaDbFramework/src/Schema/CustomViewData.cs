/*
 * Typed access to CustomViewData records held in XML info sets, plus a typed list of them. Each
 * record keeps field values and bookkeeping in one storage: a ChangeStatus under "___ChangeStatus"
 * and the names of edited fields in a Hashtable under "___ChangedFields". Property setters write
 * the value and then call ChangedField, which marks the record Modified and logs the field name.
 * GetChanges then copies just those logged fields into a new record. The nested Fields, Pred and
 * QueryRequest classes give field-name handles, text predicates and aggregate field lists for
 * queries.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	/// <summary>
	/// List wrapper for CustomViewData records; indexing is one-based, and Add, Insert, Remove and
	/// the setter stamp New, Deleted or Modified on each item.
	/// </summary>
	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CustomViewData")]
	public class CustomViewDataSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly = false;

		public static implicit operator CustomViewDataSequence (Array arr) {
			if ((arr == null) || (arr.Length == 0))
				return null;

			CustomViewDataSequence seq = new CustomViewDataSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence ()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(CustomViewData);
		}

		public CustomViewDataSequence (IApplicationRepository app) {  // result of find
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CustomViewData";
		}

		public CustomViewDataSequence () {
			sequence = new XmlSequence();
		}

		public CustomViewDataSequence (IDataSourceSequence seq) {
			sequence = new XmlSequence (seq); // clone
		}

		public CustomViewDataSequence (IDataSource source)
			: this(source, true) {
		}

		public CustomViewDataSequence (IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		public void Sort (bool ascDesc, CustomViewData.BaseField field) {
			Sort (new object[] { ascDesc, (string) field });
		}

		public int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData (IDataSource data) {
			ImportData(data, true);
		}

		public void ImportData (IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence (false, new object[] { data });
			}

			if (copy) {
				if (!(data is IDataSourceSequence)) {
					throw new System.InvalidCastException ();
				}

				XmlSequence newSeq = new XmlSequence (false);
				newSeq.ImportData (data as IDataSourceSequence);
				sequence = newSeq;
			} else {
				sequence = (XmlSequence) data;
			}
		}

		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		public CustomViewData this[int index] {
			get {
				CustomViewData returnVal = new CustomViewData (sequence[index -1] as IDataSource, false);
				return returnVal;
			}
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add (CustomViewData item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public CustomViewData Find (CustomViewData.BaseField field, object val) {
			IDataSourceNode node = sequence.Find (field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new CustomViewData (node, false);
		}

		public void Insert (int position, CustomViewData item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert (position, item.ExportData());
		}

		public void Remove (CustomViewData item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf (CustomViewData item) {
			return sequence.IndexOf(item.ExportData());
		}

		public CustomViewDataSequence GetChanges () {
			CustomViewDataSequence returnVal = new CustomViewDataSequence();
			returnVal.ChangesOnly = true;

			foreach (IDataSourceNode dsn in sequence) {
				CustomViewData node = new CustomViewData(dsn);
				if (node.ChangeStatus != ChangeStatus.Unchanged)
					returnVal.Add(node.GetChanges());
			}
			return returnVal;
		}
	}

	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CustomViewData")]
	public class CustomViewData : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.ICustomViewData {
		/// <summary>
		/// Storage key of the Hashtable that records which fields were set since the data was
		/// loaded.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		[CeliumGenerated()] public class QueryRequest : QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the current Fields array into a list, appends the new reference and writes a
			/// new array back; a null Fields starts from empty, so two calls on a fresh request
			/// leave two entries.
			/// </summary>
			public void AddField (CustomViewData.BaseField field, AggregateType aggType) {
				System.Collections.Generic.List<FieldReference> fm = (Fields == null) ? (new System.Collections.Generic.List<FieldReference>()) : (new System.Collections.Generic.List<FieldReference>(Fields));
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				fm.Add(fr);
				Fields = fm.ToArray();
			}
		}

		public bool ChangesOnly = false;

		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData, for fields whose incoming value is not null; property setters
		/// do not add to it.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable ();
		/// <summary>
		/// Creates an empty record bound to the CustomViewData element of the app's schema and
		/// remembers the app.
		/// </summary>
		public CustomViewData (IApplicationRepository app) { // new object
			XmlInfoSet info = new XmlInfoSet();
			storage = info;

			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CustomViewData";
			App = app;
		}

		/// <summary>
		/// Used by GetChanges to build an empty record of the same element type.
		/// </summary>
		public CustomViewData (Schema schema, Schema.ComplexType ctype) {
			XmlInfoSet info = new XmlInfoSet();
			storage = info;

			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public CustomViewData () {
		}

		public CustomViewData (IDataSource source)
			: this(source, true) {
		}

		/// <summary>
		/// The source must implement IProvidesSchema, since its schema and element name are read
		/// after the import; otherwise the casts yield null and the access throws.
		/// </summary>
		public CustomViewData (IDataSource source, bool copy) {
			XmlInfoSet info = new XmlInfoSet();
			storage = info;

			ImportData(source, copy);

			Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		/// <summary>
		/// The result always has this record's schema and element and is flagged ChangesOnly; an
		/// Unchanged record, or one with no changed-field log, yields a record with no field
		/// values.
		/// </summary>
		public CustomViewData GetChanges () {
			CustomViewData returnVal = new CustomViewData(this.Schema, this.Schema.FindElement(SchemaElementName));
			returnVal.ChangesOnly = true;

			if (ChangeStatus == ChangeStatus.Unchanged)
				return returnVal;
				
			// Copies only the fields named in the log, so an ID that was never set after loading
			// is not carried over.
			if (storage.Contains(CustomViewData.ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable) this.storage["___ChangedFields"];
				foreach (string fldName in changedFields.Keys) {
					returnVal.storage[fldName] = storage[fldName];
				}
				return returnVal;
			} else {

				return returnVal;
			}
		}
		
		/// <summary>
		/// A record with no stored status counts as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get{
				if (! storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		public bool IsPresent (CustomViewData.BaseField field) {
			return IsPresent ((string) field);
		}

		/// <summary>
		/// Answers whether the field had a value when data was imported, which the getters cannot
		/// show because they turn missing values into "", null or Utility.NullDate.
		/// </summary>
		public bool IsPresent (string fieldName) {
			return initializedFields.Contains (fieldName);
		}

		/// <summary>
		/// Looks the schema up through the host on every call; GetFieldDef does the same and then
		/// finds one field by name.
		/// </summary>
		public static Schema.ComplexType GetCType (AppObjects app) {
			IQueryEngineHost host = app.Host;

			Schema.ComplexType ctype = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CustomViewData");
			return ctype;
		}

		public static Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
			IQueryEngineHost host = app.Host;

			Schema.ElementField dataFieldDef = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CustomViewData").FindField(fieldName);
			return dataFieldDef;
		}

		/// <summary>
		/// Only single nodes are accepted; anything else throws InvalidCastException.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData) {
			if (! (data is IDataSourceNode)) {
				throw new InvalidCastException ();
			}

			// Copying builds a new XmlInfoSet and passes ChangedFieldsID to its import, while the
			// non-copy branch adopts the source, which must then be an XmlInfoSet.
			if (copyData) {
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			} else {
				storage = (XmlInfoSet) data;
			}

			// Field presence is checked against the source's own element definition, not this
			// record's.
			Schema.ComplexType ctype = (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName);

			foreach (Schema.ElementField dataField in ctype.Fields.Values) {
				object val = data.GetChildData(dataField.Name);
				if (val != null)
					initializedFields[dataField.Name] = true;
			}
		}

		public override Schema Schema {
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName {
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Marks the whole record Modified, then adds the field name to the log, creating it when
		/// the stored entry is null or DBNull. For example, setting ID and then _ModifiedBy leaves
		/// both names as keys.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Modified;
			if ((this.storage[ChangedFieldsID] == System.DBNull.Value) || (this.storage[ChangedFieldsID] == null)) {
				this.storage[ChangedFieldsID] = new Hashtable ();
			}
			Hashtable changedFields = (Hashtable) this.storage[CustomViewData.ChangedFieldsID];
			changedFields[fieldName] = true; // initialized
		}

		public CustomViewDataTypeServices Services (IApplicationRepository app) {
			return new CustomViewDataTypeServices(app.Host);
		}

		/// <summary>
		/// Field-name handle; its implicit string conversion lets typed handles be passed where a
		/// name string is needed.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			private string field;
			public BaseField (string field) { this.field = field; }
			public static implicit operator string (BaseField bf) { return bf.field; }
		}

		[CeliumGenerated()] public class ViewTemplateField : BaseField { public ViewTemplateField (string a) : base (a) {} }
		/// <summary>
		/// Missing or DBNull reads return null; setting any value, null included, marks the field
		/// changed.
		/// </summary>
		public ZenriNex.FileData ViewTemplate {
			get {
				object val = storage["ViewTemplate"];
				if ((val == null) || (val == System.DBNull.Value))
					return null;
				return (ZenriNex.FileData) val;
			}
			set {
				storage["ViewTemplate"] = value;
				ChangedField("ViewTemplate");
			}
		}

		[CeliumGenerated()] public class EditTemplateField : BaseField { public EditTemplateField (string a) : base (a) {} }
		public ZenriNex.FileData EditTemplate {
			get {
				object val = storage["EditTemplate"];
				if ((val == null) || (val == System.DBNull.Value))
					return null;
				return (ZenriNex.FileData) val;
			}
			set {
				storage["EditTemplate"] = value;
				ChangedField("EditTemplate");
			}
		}

		[CeliumGenerated()] public class ListTemplateField : BaseField { public ListTemplateField (string a) : base (a) {} }
		public ZenriNex.FileData ListTemplate {
			get {
				object val = storage["ListTemplate"];
				if ((val == null) || (val == System.DBNull.Value))
					return null;
				return (ZenriNex.FileData) val;
			}
			set {
				storage["ListTemplate"] = value;
				ChangedField("ListTemplate");
			}
		}

		[CeliumGenerated()] public class _CreatedByField : BaseField { public _CreatedByField (string a) : base (a) {} }
		/// <summary>
		/// Missing or DBNull reads return an empty string, so a stored empty string looks the same;
		/// use IsPresent to tell them apart.
		/// </summary>
		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if ((val == null) || (val == System.DBNull.Value))
					return "";
				return (string) val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		[CeliumGenerated()] public class _CreatedDateField : BaseField { public _CreatedDateField (string a) : base (a) {} }
		/// <summary>
		/// Missing or DBNull reads return Utility.NullDate rather than throwing on the cast.
		/// </summary>
		public System.DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if ((val == null) || (val == System.DBNull.Value))
					return Utility.NullDate;
				return (System.DateTime) val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		[CeliumGenerated()] public class _ModifiedByField : BaseField { public _ModifiedByField (string a) : base (a) {} }
		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				if ((val == null) || (val == System.DBNull.Value))
					return "";
				return (string) val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		[CeliumGenerated()] public class _ModifiedDateField : BaseField { public _ModifiedDateField (string a) : base (a) {} }
		public System.DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if ((val == null) || (val == System.DBNull.Value))
					return Utility.NullDate;
				return (System.DateTime) val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		[CeliumGenerated()] public class IDField : BaseField { public IDField (string a) : base (a) {} }
		public string ID {
			get {
				object val = storage["ID"];
				if ((val == null) || (val == System.DBNull.Value))
					return "";
				return (string) val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData (IDataSource data) { 
			base.ImportData(data);
		}

		[CeliumGenerated()] public class Predicate {public string Text;}
		/// <summary>
		/// Each builder returns "Name =" followed by the value's ToString(). FileData values are
		/// left unquoted, while string and date values are wrapped in double quotes:
		/// Pred.ID("x").Text is ID ="x".
		/// </summary>
		[CeliumGenerated()] public class Pred {
			public static Predicate ViewTemplate (ZenriNex.FileData val) {
				string quote = "";
				Predicate p = new Predicate ();
				p.Text = "ViewTemplate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate EditTemplate (ZenriNex.FileData val) {
				string quote = "";
				Predicate p = new Predicate ();
				p.Text = "EditTemplate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate ListTemplate (ZenriNex.FileData val) {
				string quote = "";
				Predicate p = new Predicate ();
				p.Text = "ListTemplate =" + quote + val.ToString() + quote;
				return p;
			}

			/// <summary>
			/// A null argument throws NullReferenceException from val.ToString().
			/// </summary>
			public static Predicate _CreatedBy (string val) {
				string quote = "\"";
				Predicate p = new Predicate ();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _CreatedDate (System.DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate ();
				p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _ModifiedBy (string val) {
				string quote = "\"";
				Predicate p = new Predicate ();
				p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _ModifiedDate (System.DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate ();
				p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate ID (string val) {
				string quote = "\"";
				Predicate p = new Predicate ();
				p.Text = "ID =" + quote + val.ToString() + quote;
				return p;
			}
		}
		/// <summary>
		/// Shared handles for each field, for use with Sort, Find, IsPresent and
		/// QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated()] public class Fields {
			public static ViewTemplateField ViewTemplate = new ViewTemplateField ("ViewTemplate");
			public static EditTemplateField EditTemplate = new EditTemplateField ("EditTemplate");
			public static ListTemplateField ListTemplate = new ListTemplateField ("ListTemplate");
			public static _CreatedByField _CreatedBy = new _CreatedByField ("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField ("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
			public static IDField ID = new IDField ("ID");
		}
	}
}
