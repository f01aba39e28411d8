/*
 * Typed record over an XmlInfoSet for the ActionInputTypesQuickPublish schema element. Each
 * property setter writes storage and then calls ChangedField. ChangedField marks the record
 * Modified and adds the field name to a hashtable kept inside storage under a reserved key.
 * GetChanges then copies only those fields into a fresh ChangesOnly record. ImportData either
 * copies or adopts a node, and notes which schema fields carried data, which IsPresent reports.
 * The nested BaseField types, Fields, Pred and QueryRequest supply field names, text predicates
 * and aggregate field lists for queries.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

using ZenriNex;
using SchemaElement = ZenriNex.Schema.ComplexType;

namespace BribeNia.DbFramework.Schema
{
        using Schema = ZenriNex.Schema;
        // class was generated from the following type definition:  ActionInputTypesQuickPublish.  
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesQuickPublish")]

	public class ActionInputTypesQuickPublish
		:
		BaseNode,
		IProvidesSchema,
		ISupportsSaxda, 
		Interfaces.IActionInputTypesQuickPublish
	{
		/// <summary>
		/// Holds one field name. The implicit conversion lets it pass where a string is expected,
		/// as IsPresent does; converting a null BaseField throws NullReferenceException.
		/// </summary>
		[CeliumGenerated]
        public class BaseField {
         	string field;

		    public BaseField(string field) {
		    	this.field = field;
		    }

		    public static implicit operator string(BaseField bf) {
		    	return bf.field;
		    }	
		}
		/// <summary>
		/// Each field subclass only forwards its name to BaseField; the shared instances are kept
		/// in Fields.
		/// </summary>
		[CeliumGenerated]
		public class ChangesField : BaseField {
			public ChangesField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class ToDoItemField : BaseField {
			public ToDoItemField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class ReleaseDateField : BaseField {
			public ReleaseDateField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class ServerField : BaseField {
			public ServerField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class PatchField : BaseField {
			public PatchField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class DelayField : BaseField {
			public DelayField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField {
			public IDField(string a): base(a) {}
		}



		/// <summary>
		/// Carries only the predicate text built by Pred.
		/// </summary>
		[CeliumGenerated]
		public class Predicate {
			public string Text;

			public Predicate()
			{
			}
		}
        
		/// <summary>
		/// Each method builds "Name =" followed by the value. Strings and dates are wrapped in
		/// double quotes, while bool and double are not: Server("alpha") gives Server ="alpha", and
		/// Patch(true) gives Patch =True. Dates and doubles use the current culture's ToString
		/// formatting.
		/// </summary>
		[CeliumGenerated]
		public class Pred {
			public static Predicate Changes(string val)
			{
				// The verbatim literal holds a single double-quote character.
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "Changes ="+quote + val.ToString() + quote;
				return p;
			} // Changes

			public static Predicate ToDoItem(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "ToDoItem ="+quote + val.ToString() + quote;
				return p;
			} // ToDoItem

			public static Predicate ReleaseDate(DateTime val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "ReleaseDate ="+quote + val.ToString() + quote;
				return p;
			} // ReleaseDate

			public static Predicate Server(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "Server ="+quote + val.ToString() + quote;
				return p;
			} // Server

			/// <summary>
			/// Here the quote string is empty, so the value appears bare.
			/// </summary>
			public static Predicate Patch(bool val)
			{
				string quote = @"";
				Predicate p = new Predicate();
				p.Text = "Patch ="+quote + val.ToString() + quote;
				return p;
			} // Patch

			public static Predicate Delay(double val)
			{
				string quote = @"";
				Predicate p = new Predicate();
				p.Text = "Delay ="+quote + val.ToString() + quote;
				return p;
			} // Delay

			public static Predicate _CreatedBy(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy ="+quote + val.ToString() + quote;
				return p;
			} // _CreatedBy

			public static Predicate _CreatedDate(DateTime val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate ="+quote + val.ToString() + quote;
				return p;
			} // _CreatedDate

			public static Predicate _ModifiedBy(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy ="+quote + val.ToString() + quote;
				return p;
			} // _ModifiedBy

			public static Predicate _ModifiedDate(DateTime val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate ="+quote + val.ToString() + quote;
				return p;
			} // _ModifiedDate

			public static Predicate ID(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = "ID ="+quote + val.ToString() + quote;
				return p;
			} // ID
		}


		/// <summary>
		/// The names here match the storage keys used by the properties further down.
		/// </summary>
		[CeliumGenerated]
		public class Fields {
			public Fields() {}

			public static ChangesField Changes = new ChangesField("Changes");
			public static ToDoItemField ToDoItem = new ToDoItemField("ToDoItem");
			public static ReleaseDateField ReleaseDate = new ReleaseDateField("ReleaseDate");
			public static ServerField Server = new ServerField("Server");
			public static PatchField Patch = new PatchField("Patch");
			public static DelayField Delay = new DelayField("Delay");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// The current Fields array, or an empty list if it is null, is copied, the new
			/// reference is appended, and a new array is written back. Duplicates are not checked,
			/// so adding the same field twice gives two references.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				var l = (this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference f = new FieldReference(field);
				f.AggregateType = aggType;
				l.Add(f);
				this.Fields = l.ToArray();
			}
		}

		/// <summary>
		/// Reserved storage key for the table of changed field names; ImportData also passes it to
		/// XmlInfoSet.ImportData.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields"; 
		/// <summary>
		/// Set to true only on copies made by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Assigned only by the IApplicationRepository constructor.
		/// </summary>
		IQueryEngineHost host;
		/// <summary>
		/// Names of the schema fields that had data at import. Setters never add to it, and
		/// ImportData never clears it, so entries from an earlier import stay.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		
		// Construction

		public ActionInputTypesQuickPublish(IApplicationRepository app)
			: base()
		{
			// Storage is created first because the Schema and SchemaElementName setters write into
			// it.
			storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ActionInputTypesQuickPublish";
			App = app;
		}

		/// <summary>
		/// Uses the complex type's name as the element name; no host or App is set.
		/// </summary>
		public ActionInputTypesQuickPublish(Schema schema, SchemaElement ctype)
			: base()
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
			
		public ActionInputTypesQuickPublish()
			: base() 
		{ 
		}

		public ActionInputTypesQuickPublish(IDataSource source)
			: this(source, true)
		{ 
		}
		/// <summary>
		/// Schema and element name are copied from the source after ImportData, because the copying
		/// import stamps the new storage with this object's values, which here are only what a
		/// fresh XmlInfoSet starts with. The source must implement IProvidesSchema, or the casts
		/// throw.
		/// </summary>
		public ActionInputTypesQuickPublish(IDataSource source, bool copy)
			: base()
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Builds an empty record with the same schema and element. If Server and Delay were set,
		/// the copy holds just those two values. Values are written straight into storage, not
		/// through the setters, so the copy gets neither this record's status nor its changed-field
		/// table. An Unchanged record, or one without the table, yields the empty copy.
		/// </summary>
		public new ActionInputTypesQuickPublish GetChanges()
		{			
			ActionInputTypesQuickPublish copy = new ActionInputTypesQuickPublish(this.Schema, this.Schema.FindElement(this.SchemaElementName)); 
			copy.ChangesOnly = true;						
			if(this.ChangeStatus == ChangeStatus.Unchanged) {
				return copy;
			}
			else if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string f in changedFields.Keys) {
					copy.storage[f] = this.storage[f];
				}
				return copy;
			}
			else
			{
				return copy;
			}
		}

		/// <summary>
		/// The status lives inside storage, so a record that adopted a node with copyData false
		/// shares the status with it; when the key is missing, it reads Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if (storage.Contains("___ChangeStatus")) {
					return (ChangeStatus)storage["___ChangeStatus"];
				}
				else 
				{
					return ChangeStatus.Unchanged;
				}
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return this.ExportData();
		}

		/// <summary>
		/// Reports only what initializedFields holds, not whether storage currently has a value.
		/// </summary>
		public bool IsPresent( BaseField field )
		{
			return IsPresent((string)field); //Coarse
		}
		public bool IsPresent( string fieldName )
		{
			return initializedFields.Contains(fieldName); //Coarse
		}

		/// <summary>
		/// The schema is looked up through the host again on each call, and GetFieldDef does the
		/// same.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesQuickPublish");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesQuickPublish").FindField(fieldName);
		}

		/// <summary>
		/// Anything that is not a node throws InvalidCastException. The copy path builds a new
		/// XmlInfoSet tagged with this record's schema and element name. Otherwise the node is cast
		/// to XmlInfoSet and shared. Presence is then read from the source's own schema element, so
		/// the source must implement IProvidesSchema; a field counts as present when GetChildData
		/// for it is not null.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData) {
				XmlInfoSet p_storage = new XmlInfoSet();
				p_storage.Schema = this.Schema;
				p_storage.SchemaElementName = this.SchemaElementName;
				p_storage.ImportData((data as IDataSourceNode), ChangedFieldsID);
				storage = p_storage; //copy returns a new data structure, so we can map directly to the new structure
			} else {
				storage = (XmlInfoSet)data;
			}

			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if ( data.GetChildData(field.Name) != null )
					initializedFields[field.Name] = true;
			}
		}

		public override Schema Schema {
			get {
				return this.storage.Schema;
			}
			set {
                this.storage.Schema = value;
			}
		}

		/// <summary>
		/// The table is created on first use, when the key is null or DBNull. Since it sits in
		/// storage, anyone sharing that storage sees the same set of names.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ChangeStatus.Modified;

			if(storage[ChangedFieldsID] == null || storage[ChangedFieldsID] == DBNull.Value)
				storage[ChangedFieldsID] = new Hashtable();
			
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		} // ChangedField


		/// <summary>
		/// Each call builds a new services object from the host of the repository passed in.
		/// </summary>
		public ActionInputTypesQuickPublishTypeServices Services(IApplicationRepository app) 
		{
			return new ActionInputTypesQuickPublishTypeServices(app.Host);
		}

		public override string SchemaElementName {
			get {
				return this.storage.SchemaElementName;
			}
			set {
				this.storage.SchemaElementName = value;
			}
		}
		/// <summary>
		/// Null or DBNull reads as "", so a missing value and an empty string look alike. Any other
		/// non-string value makes the cast throw. The setter records a change even when the value
		/// is the same.
		/// </summary>
		public string Changes
		{
			get	{
				object obj = storage["Changes"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["Changes"] = value;
				ChangedField("Changes");
			} // set
		} // Changes

		public string ToDoItem
		{
			get	{
				object obj = storage["ToDoItem"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["ToDoItem"] = value;
				ChangedField("ToDoItem");
			} // set
		} // ToDoItem

		/// <summary>
		/// A missing date reads as Utility.NullDate, and _CreatedDate and _ModifiedDate do the
		/// same.
		/// </summary>
		public DateTime ReleaseDate
		{
			get	{
				object obj = storage["ReleaseDate"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return Utility.NullDate;
				}
				else 
				{
					return (DateTime)obj;
				}
			} // get
			set  {
				storage["ReleaseDate"] = value;
				ChangedField("ReleaseDate");
			} // set
		} // ReleaseDate

		public string Server
		{
			get	{
				object obj = storage["Server"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["Server"] = value;
				ChangedField("Server");
			} // set
		} // Server

		/// <summary>
		/// A missing value reads as false.
		/// </summary>
		public bool Patch
		{
			get	{
				object obj = storage["Patch"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return false;
				}
				else 
				{
					return (bool)obj;
				}
			} // get
			set  {
				storage["Patch"] = value;
				ChangedField("Patch");
			} // set
		} // Patch

		/// <summary>
		/// A missing value reads as 0. Unboxing needs a boxed double, so a stored int or decimal
		/// throws InvalidCastException.
		/// </summary>
		public double Delay
		{
			get	{
				object obj = storage["Delay"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return 0;
				}
				else 
				{
					return (double)obj;
				}
			} // get
			set  {
				storage["Delay"] = value;
				ChangedField("Delay");
			} // set
		} // Delay

		public string _CreatedBy
		{
			get	{
				object obj = storage["_CreatedBy"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			} // set
		} // _CreatedBy

		public DateTime _CreatedDate
		{
			get	{
				object obj = storage["_CreatedDate"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return Utility.NullDate;
				}
				else 
				{
					return (DateTime)obj;
				}
			} // get
			set  {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			} // set
		} // _CreatedDate

		public string _ModifiedBy
		{
			get	{
				object obj = storage["_ModifiedBy"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			} // set
		} // _ModifiedBy

		public DateTime _ModifiedDate
		{
			get	{
				object obj = storage["_ModifiedDate"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return Utility.NullDate;
				}
				else 
				{
					return (DateTime)obj;
				}
			} // get
			set  {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			} // set
		} // _ModifiedDate

		/// <summary>
		/// The ID setter also goes through ChangedField, so it is recorded like any other field.
		/// </summary>
		public string ID
		{
			get	{
				object obj = storage["ID"];
				if ((obj == null) || (obj == DBNull.Value))
				{
					 return "";
				}
				else 
				{
					return (string)obj;
				}
			} // get
			set  {
				storage["ID"] = value;
				ChangedField("ID");
			} // set
		} // ID
		
		/// <summary>
		/// Forwards to the inherited single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {  ImportData(data); }
	} // ActionInputTypesQuickPublish

}
