/*
 * Holds one home-page-link record as named entries in an XmlInfoSet and tracks which of them were
 * edited. Typed properties read an entry, turning null or DBNull into an empty string or
 * Utility.NullDate. Every setter writes the entry and then calls ChangedField, which marks the
 * record Updated and adds the field name to a Hashtable kept inside the same storage. GetChanges
 * reads that Hashtable to build a copy holding only the edited values. ImportData fills storage
 * from a data node and records which schema fields were present, which IsPresent reports, while
 * the nested Fields, Pred and QueryRequest types turn field names into query tokens and
 * predicates.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using ZenriNex;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using BribeNia.DbFramework.Schema;



	[CeliumGenerated()]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationAdvancedHomePageLinks")]
	public class ApplicationAdvancedHomePageLinks : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationAdvancedHomePageLinks
	{
		/// <summary>
		/// Storage key of the set of fields that have been changed.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Set to true on the partial records that GetChanges returns.
		/// </summary>
		public bool ChangesOnly = false;
	
		/// <summary>
		/// Assigned only by the repository constructor; the other constructors leave it null.
		/// </summary>
		IQueryEngineHost host;

		const string TitleFieldName = "Title";
		const string TextFieldName = "Text";
		const string LinkFieldName = "Link";
		const string _CreatedByFieldName = "_CreatedBy";
		const string _CreatedDateFieldName = "_CreatedDate";
		const string _ModifiedByFieldName = "_ModifiedBy";
		const string _ModifiedDateFieldName = "_ModifiedDate";
		const string IDFieldName = "ID";


		/// <summary>
		/// Names of schema fields found with data in an imported source. Entries are added but
		/// never removed, and property setters do not add to it, so IsPresent reflects imported
		/// data rather than later edits.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Binds to the application's host, looks up the schema by its fixed namespace id and
		/// targets the ApplicationAdvancedHomePageLinks element, starting from empty storage.
		/// </summary>
		public ApplicationAdvancedHomePageLinks(IApplicationRepository app)
		{    
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationAdvancedHomePageLinks";
			this.App = app;
		}
      
		/// <summary>
		/// Builds an empty record for a given schema and complex type with no host or application;
		/// GetChanges uses it so its result shares the source record's schema.
		/// </summary>
		public ApplicationAdvancedHomePageLinks(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public ApplicationAdvancedHomePageLinks()
		{
		}

		public ApplicationAdvancedHomePageLinks(IDataSource source):this(source, true)
		{
		}
      
		/// <summary>
		/// ImportData runs first and replaces storage, then the schema and element name are read
		/// from the source through IProvidesSchema and written onto the new storage; a source
		/// without that interface fails with a NullReferenceException.
		/// </summary>
		public ApplicationAdvancedHomePageLinks(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		/// <summary>
		/// Builds a fresh record with the same schema and element and copies across only the values
		/// whose names ChangedField recorded, leaving the record's status and change set behind.
		/// </summary>
		public ApplicationAdvancedHomePageLinks GetChanges()
		{
			ApplicationAdvancedHomePageLinks changes = new ApplicationAdvancedHomePageLinks(Schema, Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;
			// An unchanged record yields an empty partial record.
			if(ChangeStatus == ChangeStatus.Unchanged)
				return changes;
	
			// A record marked Updated by setting ChangeStatus directly has no change set, so it
			// also yields an empty result.
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable h = (Hashtable)storage[ChangedFieldsID];
				foreach(string s in h.Keys)
				{
					changes.storage[s] = storage[s];
				}
				return changes;
			}
			return changes;
		}

		/// <summary>
		/// Kept in storage next to the field values; a missing entry reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if(!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		#region ISupportsSaxda Members

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		#endregion
		/// <summary>
		/// Converts the field token to its name through the implicit string operator and checks it
		/// against the names recorded at import.
		/// </summary>
		public bool IsPresent(ApplicationAdvancedHomePageLinks.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		#region Schema Accessors

		/// <summary>
		/// Both lookups resolve the schema through the host by its fixed namespace id on every
		/// call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvancedHomePageLinks");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationAdvancedHomePageLinks").FindField(fieldName);
		}
		#endregion

		#region ISupportsSaxda Members
		
		/// <summary>
		/// Accepts only data nodes and throws InvalidCastException otherwise. With copyData a new
		/// XmlInfoSet takes this record's current schema and element name and imports the node,
		/// passing the change-set key; without it the node, which must be an XmlInfoSet, becomes
		/// storage, so later edits here write straight into the caller's object.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();

			if(copyData)
			{
				XmlInfoSet newData = new XmlInfoSet();
				newData.Schema = Schema;
				newData.SchemaElementName = SchemaElementName;
				newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newData;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			// Reads the source, not the copy, and relies on it implementing IProvidesSchema; each
			// schema field with non-null child data is marked present.
			foreach (Schema.ElementField f in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{      
				if(data.GetChildData(f.Name) != null)
					initializedFields[f.Name] = true;
			}
		}

		

		/// <summary>
		/// Schema and element name live on storage, so they are replaced whenever ImportData swaps
		/// storage.
		/// </summary>
		public override Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema=value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}


		#endregion


		/// <summary>
		/// The Hashtable is created when the entry reads null or DBNull; repeated calls for the
		/// same name leave a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Updated;
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID]==null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable ht = (Hashtable)storage[ChangedFieldsID];
			ht[fieldName] = true;
		}

		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
    
			public QueryRequest()
			{
			}

			/// <summary>
			/// Fields is rebuilt on each call: it is copied into a list, the new reference with its
			/// aggregate type is appended, and a new array is written back, so a null Fields
			/// becomes a one-element array.
			/// </summary>
			public void AddField(ApplicationAdvancedHomePageLinks.BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> fields = (Fields==null)?new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference field_ref = new FieldReference((string)field);
				field_ref.AggregateType = aggType;
				fields.Add(field_ref); Fields=fields.ToArray();
			}
		}
		/// <summary>
		/// Wraps a column name so query helpers can take typed field tokens; the implicit
		/// conversion returns the name unchanged.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField
		{
			string field;
			public BaseField(String field)
			{
				this.field = field;
			}
			public static implicit operator string (ApplicationAdvancedHomePageLinks.BaseField bf)
			{
			  return bf.field;
			}
		}
		[CeliumGenerated()]
		public class TitleField : BaseField
		{
			public TitleField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class TextField : BaseField
		{
			public TextField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class LinkField : BaseField
		{
			public LinkField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField (String a) : base(a)
			{
			}
		}
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			public IDField (String a) : base(a)
			{
			}
		}
		/// <summary>
		/// Holds the raw text of one filter condition built by Pred.
		/// </summary>
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// Each builder wraps the value in double quotes, since q is a single quote character:
		/// Pred.Title("Home") gives Title ="Home". The value is inserted as it is, and a null
		/// argument throws when ToString is called on it.
		/// </summary>
		[CeliumGenerated()]
		public class Pred
		{
			public static Predicate Title(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "Title =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Text(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "Text =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Link(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "Link =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _CreatedBy(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + q + val.ToString() + q;
				return p;
			}
			/// <summary>
			/// Dates are written with DateTime.ToString(), so the text follows the current
			/// culture's default format.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _ModifiedBy(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ID(String val)
			{
				string q = @"""";
				Predicate p = new Predicate();
				p.Text = "ID =" + q + val.ToString() + q;
				return p;
			}
		}
		/// <summary>
		/// Shared tokens whose names match the storage keys used by the properties.
		/// </summary>
		[CeliumGenerated()]
		public class Fields
		{
			public static TitleField Title = new TitleField("Title");
			public static TextField Text = new TextField("Text");
			public static LinkField Link = new LinkField("Link");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");

		}

		/// <summary>
		/// Assigning null and reading again yields an empty string; a stored value of another type
		/// fails the cast.
		/// </summary>
		public string Title
		{
			get 
			{
				object tmp = storage[TitleFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[TitleFieldName] = value;
				ChangedField(TitleFieldName);
			}
		}

		public string Text
		{
			get 
			{
				object tmp = storage[TextFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[TextFieldName] = value;
				ChangedField(TextFieldName);
			}
		}

		public string Link
		{
			get 
			{
				object tmp = storage[LinkFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[LinkFieldName] = value;
				ChangedField(LinkFieldName);
			}
		}
		public string _CreatedBy
		{
			get 
			{
				object tmp = storage[_CreatedByFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[_CreatedByFieldName] = value;
				ChangedField(_CreatedByFieldName);
			}
		}

		/// <summary>
		/// Missing or DBNull dates read as Utility.NullDate rather than throwing.
		/// </summary>
		public DateTime _CreatedDate
		{
			get 
			{
				object tmp = storage[_CreatedDateFieldName];
				if (tmp == null || tmp == DBNull.Value) return Utility.NullDate; else return (DateTime)tmp;
			}
			set
			{
				storage[_CreatedDateFieldName] = value;
				ChangedField(_CreatedDateFieldName);
			}
		}

		public string _ModifiedBy
		{
			get 
			{
				object tmp = storage[_ModifiedByFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[_ModifiedByFieldName] = value;
				ChangedField(_ModifiedByFieldName);
			}
		}

		public DateTime _ModifiedDate
		{
			get 
			{
				object tmp = storage[_ModifiedDateFieldName];
				if (tmp == null || tmp == DBNull.Value) return Utility.NullDate; else return (DateTime)tmp;
			}
			set
			{
				storage[_ModifiedDateFieldName] = value;
				ChangedField(_ModifiedDateFieldName);
			}
		}

		public string ID
		{
			get 
			{
				object tmp = storage[IDFieldName];
				if (tmp == null || tmp == DBNull.Value) return ""; else return (string)tmp;
			}
			set
			{
				storage[IDFieldName] = value;
				ChangedField(IDFieldName);
			}
		}



		/// <summary>
		/// Delegates to BaseNode's single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		/// <summary>
		/// Creates a new services object from the repository's host on every call.
		/// </summary>
		public ApplicationAdvancedHomePageLinksTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationAdvancedHomePageLinksTypeServices(app.Host);
		}
	}
}
