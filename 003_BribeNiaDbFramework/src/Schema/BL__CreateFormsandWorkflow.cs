/*
 * Wraps schema-described XML data as typed objects for two element types,
 * BL__CreateFormsandWorkflow and BL__InstallApplicationandCustomize. It also supplies a list
 * wrapper for the second type and two small classes that only hold a query host. Each node keeps
 * all its values in one XmlInfoSet, including its change status and a table of changed field
 * names. Typed properties return a default when a value is missing, and every setter goes through
 * ChangedField, so GetChanges can build a new node holding only the fields that were set. The
 * sequence class wraps an XmlSequence, builds a fresh node around an element on each read, and
 * marks items New, Changed or Deleted as they are added, replaced or removed.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema
{
	using System.Collections;
	using System.Xml.Serialization;
	using ZenriNex;
	using AppObjects = BribeNia.DbFramework.AppObjects;

	
	/// <summary>
	/// Node for the BL__CreateFormsandWorkflow element; the field values, the change status and the
	/// changed-field table all live in the inherited storage, so whatever replaces storage replaces
	/// all of them.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = @"BL__CreateFormsandWorkflow")]
	[CeliumGenerated()]
	public class BL__CreateFormsandWorkflow: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__CreateFormsandWorkflow
	{
		/// <summary>
		/// Storage key for the Hashtable of changed field names; ChangedField creates and fills it,
		/// GetChanges reads it, and ImportData passes it to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on every node returned by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		private IQueryEngineHost host;

		[CeliumGenerated()]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Appends one field reference with the given aggregate type to the request's Fields
			/// array.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)	{
// Arrays can't grow, so the current array is copied into a list (or a new list is started when
// Fields is null), extended and turned back into an array; two calls leave a two-element array in
// call order.
System.Collections.Generic.List<FieldReference> fieldlist = (Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields));				FieldReference fref = new FieldReference(field);
				fref.AggregateType = aggType;
				fieldlist.Add(fref);
				Fields = fieldlist.ToArray();			}
		}

		/// <summary>
		/// Looks up the schema by the namespace string through the application's host and binds
		/// this node to the BL__CreateFormsandWorkflow element; it is the only constructor here
		/// that sets App.
		/// </summary>
		public BL__CreateFormsandWorkflow
		(IApplicationRepository app)		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = @"BL__CreateFormsandWorkflow";
			App = app;
		}

		/// <summary>
		/// Gives an empty node bound to a given schema and element; GetChanges uses it to start its
		/// result.
		/// </summary>
		public BL__CreateFormsandWorkflow
		(Schema schema, Schema.ComplexType ctype)		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public BL__CreateFormsandWorkflow()		{

		}

		/// <summary>
		/// Copies the source by default.
		/// </summary>
		public BL__CreateFormsandWorkflow
		(IDataSource source) : this(source, true)		{

		}

		/// <summary>
		/// Schema and element name are set after ImportData so they land on the storage ImportData
		/// installed, not on the empty XmlInfoSet created first; the source must implement
		/// IProvidesSchema or the casts throw.
		/// </summary>
		public BL__CreateFormsandWorkflow
		(IDataSource source, bool copy)		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema) source).Schema;
			SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}

		/// <summary>
		/// Returns a new node for the same schema element that holds only the fields named in the
		/// changed-field table; its ChangeStatus is not copied, so it reads None unless a caller
		/// sets it.
		/// </summary>
		public BL__CreateFormsandWorkflow
		GetChanges()		{
			BL__CreateFormsandWorkflow Changes = new BL__CreateFormsandWorkflow(Schema, Schema.FindElement(SchemaElementName));
			Changes.ChangesOnly = true;
			// A node with no recorded status gives back the empty result at once.
			if (ChangeStatus == ChangeStatus.None)			{
				return Changes;
			}
			// The table exists only after a ChangedField call; if the status was set directly with
			// no field change, no table exists and the result stays empty.
			if (storage.Contains(ChangedFieldsID))			{
				Hashtable fields = (Hashtable) storage[ChangedFieldsID];
				foreach(string field in fields.Keys)				{
					Changes.storage[field] = storage[field];
				}
				return Changes;
			}
			else			{
				return Changes;
			}
		}

		/// <summary>
		/// Stored in storage under its own key; a node whose storage lacks that key reports None.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
if (!storage.Contains("___ChangeStatus")) return ChangeStatus.None;	return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		/// <summary>
		/// Converts the field to its name through BaseField's implicit string operator.
		/// </summary>
		public bool IsPresent(BaseField field){
			return IsPresent((string) field);
		}

		/// <summary>
		/// True only for fields that ImportData saw holding data; assigning a property does not add
		/// its name here.
		/// </summary>
		public bool IsPresent(string fieldName){
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Names of fields found with data during ImportData, each mapped to true.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Resolves this element's schema type through the application's host without needing an
		/// instance.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"BL__CreateFormsandWorkflow");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"BL__CreateFormsandWorkflow").FindField(fieldName);
		}

		/// <summary>
		/// Replaces storage with the given node, either as a new XmlInfoSet copy or as the same
		/// object cast to XmlInfoSet, then records which schema fields the source holds.
		/// </summary>
		public override void
ImportData(IDataSource data, bool copyData)		{
			// Only single nodes are accepted; sequences or other sources throw
			// InvalidCastException.
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
			// The copy takes this node's current Schema and element name, which in the IDataSource
			// constructors still belong to the freshly created empty storage.
			if (copyData)			{				XmlInfoSet nodestore = new XmlInfoSet();
				nodestore.Schema = Schema;
				nodestore.SchemaElementName = SchemaElementName;
				nodestore.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = nodestore;			}			else			{
				storage = (XmlInfoSet)data;			}
			// The field list comes from the source's own schema and element, not from this node's.
			Schema.ComplexType cType = ((IProvidesSchema)	data).Schema.FindElement(((IProvidesSchema)	data).SchemaElementName);
			// Each field of the element type whose child data in the source is not null is marked
			// present; earlier entries are never cleared, so a second import only adds names.
			foreach (Schema.ElementField eField in cType.Fields.Values)				if (data.GetChildData(eField.Name) != null) initializedFields[eField.Name] = true;		}

		/// <summary>
		/// Forwards to storage, so replacing storage also replaces the schema this property
		/// reports.
		/// </summary>
		public override Schema Schema
		{ get { return storage.Schema; } set { storage.Schema = value; } }

		public override string SchemaElementName
		{ get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

		#pragma warning disable 612


		/// <summary>
		/// Carries a field name; the implicit string conversion lets a field object stand wherever
		/// the code expects a storage key or field name.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			private string field;

			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator string(BaseField bf) {	return bf.field; }
		}
		
		[CeliumGenerated()]
		public class InstallStandardFormsField : BaseField {
			public InstallStandardFormsField(string A) : base(A) {	}
		}
		
		[CeliumGenerated()]
		public class DataStoreField : BaseField {
			public DataStoreField(string A) : base(A) {	}
		}
		
		[CeliumGenerated()]
		public class OptionalServerDetailsField : BaseField {
			public OptionalServerDetailsField(string A) : base(A) {	}
		}
		
		[CeliumGenerated()]
		public class IDField : BaseField {
			public IDField(string A) : base(A) {	}
		}
		
		/// <summary>
		/// Holds the text of one field comparison built by Pred.
		/// </summary>
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}

        /// <summary>
        /// Builds comparison text as field name, " =", then the value; string values are wrapped in
        /// double quotes and the bool value is not.
        /// </summary>
        [CeliumGenerated()]
public class Pred
{
/// <summary>
/// The quote is empty, so InstallStandardForms(true) gives the text InstallStandardForms =True.
/// </summary>
public static Predicate InstallStandardForms(bool val)
{
string quote = "";
Predicate res = new Predicate();
res.Text = "InstallStandardForms =" + quote + val.ToString() + quote;
return res;
}
/// <summary>
/// DataStore("x") gives DataStore ="x" with the value in double quotes.
/// </summary>
public static Predicate DataStore(string val)
{
string quote = "\"";
Predicate res = new Predicate();
res.Text = "DataStore =" + quote + val.ToString() + quote;
return res;
}

public static Predicate ID(string val)
{
string quote = "\"";
Predicate res = new Predicate();
res.Text = "ID =" + quote + val.ToString() + quote;
return res;
}

}


        /// <summary>
        /// Static field objects for this element; each one's name is the same string the matching
        /// property uses as its storage key.
        /// </summary>
        [CeliumGenerated()]
public class Fields
{
public Fields()
{
}

public static @InstallStandardFormsField InstallStandardForms = new @InstallStandardFormsField("InstallStandardForms");
public static @DataStoreField DataStore = new @DataStoreField("DataStore");
public static @OptionalServerDetailsField OptionalServerDetails = new @OptionalServerDetailsField("OptionalServerDetails");
public static @IDField ID = new @IDField("ID");
}

		#pragma warning restore 612

		/// <summary>
		/// Sets the status to Changed and records the field name in the changed-field table,
		/// creating the table first when it is missing.
		/// </summary>
		public override void ChangedField(string fieldName)		{
			 // The status is overwritten without a check, so a node marked New by a sequence's Add
			 // or Insert reads Changed after its next property set.
			 ChangeStatus = ChangeStatus.Changed; 			if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null))			{
				// A missing table shows up as null or DBNull, and both cases are handled the same
				// way.
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable ChangedFields = (Hashtable) storage[ChangedFieldsID];
			// Setting the same field again leaves a single entry; after setting ID and then
			// DataStore the table holds both, and GetChanges copies exactly those two.
			ChangedFields[fieldName] = true;
		}
        
		/// <summary>
		/// Builds a new services object on each call from the application's host.
		/// </summary>
		public BL__CreateFormsandWorkflowTypeServices Services(IApplicationRepository app)
		{
			return new BL__CreateFormsandWorkflowTypeServices(app.Host);
		}

		/// <summary>
		/// Reads false when the value is missing or DBNull; any other stored value is cast straight
		/// to bool.
		/// </summary>
		public bool 
InstallStandardForms
		{
			get
			{
				object data = storage["InstallStandardForms"];
				if (data == null || data == System.DBNull.Value) return false;
				 return (bool) data;
			}
			set
			{
				storage["InstallStandardForms"] = value;
				 ChangedField("InstallStandardForms"); 			}
		}

		/// <summary>
		/// The value is stored as the enum member's name and parsed back on read; a missing value
		/// reads as SQLServer.
		/// </summary>
		public DataStoreTypes 
DataStore
		{
			get
			{
				object data = storage["DataStore"];
				if (data == null || data == System.DBNull.Value) return DataStoreTypes.SQLServer;
				 // Enum.Parse throws ArgumentException when the stored text names no
				 // DataStoreTypes member.
				 return (DataStoreTypes) System.Enum.Parse(typeof(DataStoreTypes), data.ToString()); 			}
			set
			{
				storage["DataStore"] = value.ToString();
				 ChangedField("DataStore"); 			}
		}

		/// <summary>
		/// Returns null when nothing is stored; otherwise it wraps the stored data in a new object
		/// on each read, passing copy as false.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails 
OptionalServerDetails
		{
			get
			{
				object data = storage["OptionalServerDetails"];
				if (data == null || data == System.DBNull.Value) return null;
				 return new BL__CreateFormsandWorkflowOptionalServerDetails(data as IDataSource, false); 			}
			set
			{
				// Stores the value's exported data, or null; in both cases the field is still
				// recorded as changed.
				storage["OptionalServerDetails"] = value == null ? null : ((ISupportsSaxda) value).ExportData();
				 ChangedField("OptionalServerDetails"); 			}
		}

		/// <summary>
		/// A missing or DBNull value reads as an empty string.
		/// </summary>
		public string 
ID
		{
			get
			{
				object data = storage["ID"];
				if (data == null || data == System.DBNull.Value) return "";
				 return (string) data;
			}
			set
			{
				storage["ID"] = value;
				 ChangedField("ID"); 			}
		}

		/// <summary>
		/// The explicit interface call goes to BaseNode's one-argument ImportData, not to the
		/// two-argument override in this class.
		/// </summary>
		void
		ISupportsSaxda.ImportData(IDataSource data)		{
			base.ImportData(data);		}

	}		[CeliumGenerated()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = @"BL__InstallApplicationandCustomize")]
public class BL__InstallApplicationandCustomize : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__InstallApplicationandCustomize
{

		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;



		[CeliumGenerated()]
public class QueryRequest: QuerySource.QueryRequestDetails
{
public void AddField(BaseField field, AggregateType aggType)	{
System.Collections.Generic.List<FieldReference> fieldlist = (Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields));	FieldReference fref = new FieldReference(field);
fref.AggregateType = aggType;
fieldlist.Add(fref);
Fields = fieldlist.ToArray();	}
}

		private IQueryEngineHost host;

		/// <summary>
		/// Binds to the BL__InstallApplicationandCustomize element of the schema found by the
		/// namespace string, and sets App.
		/// </summary>
		public BL__InstallApplicationandCustomize
		(IApplicationRepository app)		{
			storage = new XmlInfoSet();
			this.host = app.Host;
			Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__InstallApplicationandCustomize";
			base.App = app;
		}

		public BL__InstallApplicationandCustomize
		(Schema schema, Schema.ComplexType ctype)		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public BL__InstallApplicationandCustomize() {

		}

		public BL__InstallApplicationandCustomize
		(IDataSource source) : this(source, true)		{

		}

		/// <summary>
		/// As in the class above, Schema and element name are assigned after ImportData so they
		/// reach the storage that import installed.
		/// </summary>
		public BL__InstallApplicationandCustomize
		(IDataSource source, bool copy)		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema) source).Schema;
			this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}

		/// <summary>
		/// Copies only the fields named in the changed-field table into a new node for the same
		/// element; it is empty when the status is None or no table exists.
		/// </summary>
		public BL__InstallApplicationandCustomize GetChanges() {
			BL__InstallApplicationandCustomize Changes = new BL__InstallApplicationandCustomize(Schema, Schema.FindElement(SchemaElementName));
			Changes.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.None)	return Changes;
			if (storage.Contains(ChangedFieldsID))	{
				Hashtable fields = (Hashtable) storage[ChangedFieldsID];
				foreach(string field in fields.Keys) {
					Changes.storage[field] = storage[field];
				}
				return Changes;
			}
			else { 
				return Changes;
			}
		}

		public ChangeStatus ChangeStatus {
			get	{
if (!storage.Contains("___ChangeStatus")) return ChangeStatus.None;	return (ChangeStatus) storage["___ChangeStatus"];

			}
			set	{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

public bool IsPresent(BaseField field){
return IsPresent((string) field);
}

public bool IsPresent(string fieldName){
return initializedFields.Contains(fieldName);
}

		private Hashtable initializedFields = new Hashtable();

		public static Schema.ComplexType GetCType(AppObjects app) {
		return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"BL__InstallApplicationandCustomize");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"BL__InstallApplicationandCustomize").FindField(fieldName);
		}

		/// <summary>
		/// Same rules as the other ImportData: only IDataSourceNode input is accepted, and the
		/// present-field names come from the source's schema.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)		{
			if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
			if (copyData)			{				XmlInfoSet nodestore = new XmlInfoSet();
				nodestore.Schema = Schema;
				nodestore.SchemaElementName = SchemaElementName;
				nodestore.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = nodestore;			}			else			{
				storage = (XmlInfoSet)data;			}
			Schema.ComplexType cType = ((IProvidesSchema)	data).Schema.FindElement(((IProvidesSchema)	data).SchemaElementName);
			foreach (Schema.ElementField eField in cType.Fields.Values)				if (data.GetChildData(eField.Name) != null) initializedFields[eField.Name] = true;		}

		public override Schema Schema
		{ get { return storage.Schema; } set { storage.Schema = value; } }

		public override string SchemaElementName
		{ get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

#pragma warning disable 612


	[CeliumGenerated()]
	public class BaseField {
		private string field;

		public BaseField(string field) {
			this.field = field;
		}
		public static implicit operator string(BaseField bf) {	return bf.field; }
	}
		
	[CeliumGenerated()]
	public class AppField : BaseField {
		public AppField(string A) : base(A) {	}
	}
		
	[CeliumGenerated()]
	public class WebsiteField : BaseField {
		public WebsiteField(string A) : base(A) {	}
	}
		
	[CeliumGenerated()]
	public class DetailsField : BaseField {
		public DetailsField(string A) : base(A) {	}
	}
		
	[CeliumGenerated()]
	public class IDField : BaseField {
		public IDField(string A) : base(A) {	}
	}
		
	[CeliumGenerated()]
	public class Predicate
	{
		public string Text;
	}

	[CeliumGenerated()]
public class Pred
{
public static Predicate App(string val)
{
string quote = "\"";
Predicate res = new Predicate();
res.Text = "App =" + quote + val.ToString() + quote;
return res;
}
/// <summary>
/// Website uses an empty quote, so Website("abc") gives Website =abc with no quotes around the
/// value.
/// </summary>
public static Predicate Website(string val)
{
string quote = "";
Predicate res = new Predicate();
res.Text = "Website =" + quote + val.ToString() + quote;
return res;
}
public static Predicate Details(string val)
{
string quote = "\"";
Predicate res = new Predicate();
res.Text = "Details =" + quote + val.ToString() + quote;
return res;
}

public static Predicate ID(string val)
{
string quote = "\"";
Predicate res = new Predicate();
res.Text = "ID =" + quote + val.ToString() + quote;
return res;
}

}


	[CeliumGenerated()]
public class Fields
{
public Fields()
{
}

public static @AppField App = new @AppField("App");
public static @WebsiteField Website = new @WebsiteField("Website");
public static @DetailsField Details = new @DetailsField("Details");
public static @IDField ID = new @IDField("ID");
}

#pragma warning restore 612

		public override void
ChangedField(string fieldName)
		{
			 ChangeStatus = ChangeStatus.Changed; 			if ((storage[ChangedFieldsID] == System.DBNull.Value) || (storage[ChangedFieldsID] == null))			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable ChangedFields = (Hashtable) storage[ChangedFieldsID];
			ChangedFields[fieldName] = true;
		}
        
		public BL__InstallApplicationandCustomizeTypeServices Services(IApplicationRepository app)
		{
return new BL__InstallApplicationandCustomizeTypeServices(app.Host);		}

		/// <summary>
		/// Stored as the enum name; a missing value reads as AssignCRM, and an unknown name makes
		/// Enum.Parse throw.
		/// </summary>
		public App_DD 
App
		{
			get
			{
				object data = storage["App"];
				if (data == null || data == System.DBNull.Value) return App_DD.AssignCRM;
				 return (App_DD) System.Enum.Parse(typeof(App_DD), data.ToString()); 			}
			set
			{
				storage["App"] = value.ToString();
				 ChangedField("App"); 			}
		}

		public string 
Website
		{
			get
			{
				object data = storage["Website"];
				if (data == null || data == System.DBNull.Value) return "";
				 return (string) data;
			}
			set
			{
				storage["Website"] = value;
				 ChangedField("Website"); 			}
		}

		public string 
Details
		{
			get
			{
				object data = storage["Details"];
				if (data == null || data == System.DBNull.Value) return "";
				 return (string) data;
			}
			set
			{
				storage["Details"] = value;
				 ChangedField("Details"); 			}
		}

		public string 
ID
		{
			get
			{
				object data = storage["ID"];
				if (data == null || data == System.DBNull.Value) return "";
				 return (string) data;
			}
			set
			{
				storage["ID"] = value;
				 ChangedField("ID"); 			}
		}

		void
		ISupportsSaxda.ImportData(IDataSource data)		{
			base.ImportData(data);		}
	}		[CeliumGenerated()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = @"BL__InstallApplicationandCustomize")]
	public class BL__InstallApplicationandCustomizeSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		public bool ChangesOnly;
		
		private XmlSequence sequence;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator BL__InstallApplicationandCustomizeSequence(System.Array arr) {
			if (arr == null || arr.Length == 0) return null;
			BL__InstallApplicationandCustomizeSequence sUniID = new BL__InstallApplicationandCustomizeSequence();
			sUniID.AddArray(arr);
			return sUniID;
		}

		public override XmlSequence GetSequence() {
			return sequence;
		}

		/// <summary>
		/// Reports the element class so BaseSequence knows what each entry represents.
		/// </summary>
		public override System.Type GetNodeType() {
			return typeof(BL__InstallApplicationandCustomize);
		}		public BL__InstallApplicationandCustomizeSequence(IApplicationRepository app)		{
			// Starts empty and binds to the BL__InstallApplicationandCustomize element of the
			// schema found through the host.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__InstallApplicationandCustomize";
		}

		public BL__InstallApplicationandCustomizeSequence()		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// The given sequence is cast to ICollection and handed to a new XmlSequence.
		/// </summary>
		public BL__InstallApplicationandCustomizeSequence(IDataSourceSequence seq)		{
			sequence = new XmlSequence((ICollection) seq);
		}

		public BL__InstallApplicationandCustomizeSequence(IDataSource source) : this(source, true)		{
			
		}

		/// <summary>
		/// Schema and element name are not set here; they come from whatever sequence ImportData
		/// installs.
		/// </summary>
		public BL__InstallApplicationandCustomizeSequence(IDataSource source, bool copy)		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the field's name to BaseSequence.Sort.
		/// </summary>
		public void Sort(bool ascDesc, BL__InstallApplicationandCustomize.BaseField field)		{
			base.Sort(ascDesc, (string) field);
		}

		public int Count
		{
			get	{
				return ((ArrayList) sequence).Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData()		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		/// <summary>
		/// Accepts a single node or a sequence; a copy is a new XmlSequence filled from the data,
		/// otherwise the data object itself is kept.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			// A lone node is wrapped in a one-element sequence first, so it is accepted with or
			// without copying.
			if (data is IDataSourceNode)				data = new XmlSequence(false, new object[] {data});
			if (copy)			{
				// With copy set, anything that is still not an IDataSourceSequence throws
				// InvalidCastException; without copy, the cast to XmlSequence throws instead.
				if (!(data is IDataSourceSequence)) throw new System.InvalidCastException();
				XmlSequence Tseq = new XmlSequence(false);
				Tseq.ImportData(data as IDataSourceSequence);
				this.sequence = Tseq;			}
			else			{
				this.sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema
		{ get { return sequence.Schema; } set { sequence.Schema = value; } }

		
		public override string SchemaElementName
		{ get { return sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }

		/// <summary>
		/// Positions start at 1: this[1] reads element 0 of the underlying list.
		/// </summary>
		public BL__InstallApplicationandCustomize this[int index] {
			get {
				// The node is built with copy false around the stored element.
				BL__InstallApplicationandCustomize node = new BL__InstallApplicationandCustomize(((ArrayList) sequence)[index - 1] as IDataSource, false);
				return node;
			}			set	{
				// The status is set on the node before its data is exported into the list slot.
				value.ChangeStatus = ChangeStatus.Changed;
				((ArrayList) sequence)[index - 1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Marks the item New and then appends its exported data.
		/// </summary>
		public void Add(BL__InstallApplicationandCustomize item) {
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when the sequence finds no match or the match is not a single node.
		/// </summary>
		public BL__InstallApplicationandCustomize Find(BL__InstallApplicationandCustomize.BaseField field, object val)		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null) return null;
			return new BL__InstallApplicationandCustomize(node, false);		}
        
		/// <summary>
		/// The position goes straight to ArrayList.Insert, which counts from 0, unlike the indexer.
		/// </summary>
		public void Insert(int position, BL__InstallApplicationandCustomize item) {
			item.ChangeStatus = ChangeStatus.New;
			((ArrayList) sequence).Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// Marks the item Deleted and then removes it by its exported data.
		/// </summary>
		public void Remove(BL__InstallApplicationandCustomize item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__InstallApplicationandCustomize item) {
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Collects the changed fields of every element whose status is not None into a new
		/// sequence marked ChangesOnly.
		/// </summary>
		public BL__InstallApplicationandCustomizeSequence GetChanges()		{
			BL__InstallApplicationandCustomizeSequence Changes = new BL__InstallApplicationandCustomizeSequence();
			Changes.ChangesOnly = true;
			foreach (IDataSourceNode chg in sequence)			{
				// Each element is wrapped with copying, so reading its status and changes does not
				// alter the stored data.
				BL__InstallApplicationandCustomize changedItem = new BL__InstallApplicationandCustomize(chg);
				if (changedItem.ChangeStatus != ChangeStatus.None)				{
					// Add marks each collected node New, so every entry in the result reads New
					// whatever status its source had.
					Changes.Add(changedItem.GetChanges());
				}
			}
			return Changes;
		}
	}

		/// <summary>
		/// Holds only the query host; Instance builds one from an application's host.
		/// </summary>
		[CeliumGenerated()]
public class BL__InstallApplicationandCustomizeTypeServices{
private IQueryEngineHost host;
	public static BL__InstallApplicationandCustomizeTypeServices Instance(AppObjects app) {
			return new BL__InstallApplicationandCustomizeTypeServices(app.Host);	}

		public BL__InstallApplicationandCustomizeTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
}


		/// <summary>
		/// Same shape as the services class above, for BL__SetAdminPassword: a new object on each
		/// Instance call holding the host.
		/// </summary>
		[CeliumGenerated()]
public class BL__SetAdminPasswordTypeServices{
private IQueryEngineHost host;
	public static BL__SetAdminPasswordTypeServices Instance(AppObjects app) {
			return new BL__SetAdminPasswordTypeServices(app.Host);	}

		public BL__SetAdminPasswordTypeServices(IQueryEngineHost host) {
			this.host = host;
		}
}

}
