/*
 * Wraps one ServerHostName/ID record held in an XmlInfoSet, exposes its fields as string
 * properties and tracks which fields have been edited. Every property setter writes into storage
 * and then calls ChangedField. ChangedField marks the record Modified and adds the field name to a
 * table kept inside storage under a reserved key, so the change list travels with the data.
 * GetChanges reads that table to build a second record holding only the edited fields. ImportData
 * either copies or adopts an existing data source and notes which schema fields it carried, which
 * IsPresent later reports. Nested types supply field tokens, quoted predicates and query field
 * lists.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

using ZenriNex;

#endregion

namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// BL__CreateFormsandWorkflowOptionalServerDetails generated class
    /// </summary>
    [CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__CreateFormsandWorkflowOptionalServerDetails")]
	public class BL__CreateFormsandWorkflowOptionalServerDetails : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__CreateFormsandWorkflowOptionalServerDetails
	{
		#region Private Data Members

		/// <summary>
		/// Reserved storage key under which ChangedField keeps its Hashtable of edited field names;
		/// GetChanges reads the same key, and ImportData passes it to the copied XmlInfoSet.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Only ImportData fills this table, for schema fields whose child data was non-null;
		/// property setters never add to it, so IsPresent reflects imported data, not later edits.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		#endregion

		#region Public Data Members

		public bool ChangesOnly;
		private IQueryEngineHost host;

		#endregion

		#region Constructors

		/// <summary>
		/// Schema and SchemaElementName are stored on the XmlInfoSet, so storage is created before
		/// they are set from the host.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails( IApplicationRepository app )
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__CreateFormsandWorkflowOptionalServerDetails";
			App = app;
		}

		/// <summary>
		/// Sets schema and element name from the given complex type without a host or repository;
		/// GetChanges uses this form to build its changes-only record.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype )
		{
			storage = new XmlInfoSet();
		    Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public BL__CreateFormsandWorkflowOptionalServerDetails()
		{
		}

		public BL__CreateFormsandWorkflowOptionalServerDetails(IDataSource source) : this(source, true) {}

		/// <summary>
		/// ImportData's copy branch reads Schema from the fresh storage before the source's schema
		/// is known, so schema and element name are set from the source afterwards, onto whichever
		/// storage ImportData left.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails(IDataSource source, bool copy) 
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Returns a new record flagged ChangesOnly. It is empty when there is no change status or
		/// no change table; otherwise it holds each field listed in the table. For example, if only
		/// ServerHostName was set, the result carries just ServerHostName, and its ID reads as an
		/// empty string.
		/// </summary>
		public BL__CreateFormsandWorkflowOptionalServerDetails GetChanges()
		{
			BL__CreateFormsandWorkflowOptionalServerDetails changesOnlyData = new BL__CreateFormsandWorkflowOptionalServerDetails(Schema, Schema.FindElement(SchemaElementName));
			changesOnlyData.ChangesOnly = true;

			if(ChangeStatus == ChangeStatus.NoChangeStatus)
				return changesOnlyData;

			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFlds = (Hashtable)storage[ChangedFieldsID];
				foreach(string fld in changedFlds.Keys)
					changesOnlyData.storage[fld] = storage[fld];
				return changesOnlyData;
			}

			return changesOnlyData;
		}

		/// <summary>
		/// Kept in storage under a reserved key; a missing key reads as NoChangeStatus, which is
		/// how GetChanges recognises an untouched record.
		/// </summary>
		public ChangeStatus ChangeStatus 
		{
			get 
			{
				if(!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChangeStatus;
				return (ChangeStatus)(storage["___ChangeStatus"]);
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		
     	/// <summary>
     	/// BaseField converts implicitly to its name, so passing Fields.ID checks the "ID" entry.
     	/// </summary>
     	public bool IsPresent(BaseField field)
		{
		   return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			 return initializedFields.Contains(fieldName);
		}

		static public ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__CreateFormsandWorkflowOptionalServerDetails");
		}	
		
		static public ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__CreateFormsandWorkflowOptionalServerDetails").FindField(fieldName);
		}

		/// <summary>
		/// Rejects anything that is not an IDataSourceNode. With copyData, the source is imported
		/// into a new XmlInfoSet. Without it, the source itself becomes storage, so it must be an
		/// XmlInfoSet, and later edits write straight into the caller's data.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if(!(data is IDataSourceNode))
				throw(new InvalidCastException());

			if(copyData)
			{
				XmlInfoSet copy = new XmlInfoSet();
				copy.Schema = Schema;
				copy.SchemaElementName = this.SchemaElementName;
				copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
			
				storage = copy;
			}
			else
				storage = (XmlInfoSet)data;

			// Walks the source's own schema element, not this record's, and marks each field for
			// which the source has child data.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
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
		/// The change table is created on first use, when the key holds null or DBNull; repeated
		/// edits to one field leave a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.ModifiedStatus;
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			
			Hashtable changedFlds = (Hashtable)storage[ChangedFieldsID];
			changedFlds[fieldName] = true;
		}

		public BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices Services(IApplicationRepository app)
		{
			return new BL__CreateFormsandWorkflowOptionalServerDetailsTypeServices(app.Host);
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Null or DBNull in storage reads as an empty string; setting the value also records
		/// ServerHostName as changed.
		/// </summary>
		public string ServerHostName
		{
			get
			{
				object data = storage["ServerHostName"];
				if((data == null) || (data == DBNull.Value))
					return (string)"";

				return (string)data;
			}
			set
			{
				storage["ServerHostName"] = value;
				ChangedField("ServerHostName");
			}
		}

		/// <summary>
		/// Same read and change rules as ServerHostName, under the "ID" key.
		/// </summary>
		public string ID
		{
			get
			{
				object data = storage["ID"];
				if((data == null) || (data == DBNull.Value))
					return (string)"";

				return (string)data;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		#endregion
		
		#region External ISupportsSaxda Implementation
		void ISupportsSaxda.ImportData( IDataSource data )
		{
			base.ImportData(data);
		}

		#endregion
		
		#region Types

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is replaced by a new array on each call: with two fields already present,
				// adding one copies them and yields a three-element array.
				List<FieldReference> fields = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				fields.Add(fr);
				this.Fields = fields.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{ 
				this.field = field; 
			}
			
			/// <summary>
			/// Lets a field token be used wherever a field name string is expected, as in IsPresent
			/// and the sequence Sort.
			/// </summary>
			static public implicit operator String(BaseField bf)
			{ 
				return bf.field; 
			}
		}
		
		[CeliumGenerated]
        public class ServerHostNameField : BaseField
		{
			public ServerHostNameField(string a) : base(a) {}
		}

		[CeliumGenerated]
        public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}

		[CeliumGenerated]
        public class Predicate
		{
		    public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate ServerHostName(string val)
			{ 
			    string quote = "\"";
				Predicate pred = new Predicate();
				// Builds an equality test with the value in double quotes: ServerHostName("web01")
				// gives the text ServerHostName ="web01".
				pred.Text = "ServerHostName =" + quote + val.ToString() + quote;
				return pred;
			}
			
			public static Predicate ID(string val)
			{ 
			    string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;
				return pred;
			}
			
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Shared tokens whose names match the storage keys the properties use.
			/// </summary>
			public static ServerHostNameField ServerHostName = new ServerHostNameField("ServerHostName");
			public static IDField ID = new IDField("ID");
		}
			
		#endregion
	}
}
