/*
 * Holds the optional server details of a data-store mapping, with ServerHostName and ID as string
 * properties over an XmlInfoSet keyed by field name. The parent BL__ApplicationsChangeDataStore
 * reaches it through its OptionalServerDetails property, which wraps its stored child without
 * copying. Setters record each changed name through ChangedField, and GetChanges copies just those
 * names into a new node. ImportData copies or adopts a source node and marks which fields held
 * data for IsPresent, while nested classes give typed field names, query field lists and text
 * predicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	/// <summary>
	///  element 'BL__ApplicationsChangeDataStoreOptionalServerDetails' in schema 'RDLSchema.xsd'
	/// </summary>
	///<summary>
	///An Appplication mapping in Configuration.xml/ConfigurationDetails/Applications to a specific database; only included if database is SQL Server.
	///</summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsChangeDataStoreOptionalServerDetails")]
	public class BL__ApplicationsChangeDataStoreOptionalServerDetails : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsChangeDataStoreOptionalServerDetails
	{
		
		/// <summary>
		/// Key of the storage slot holding the Hashtable of changed field names; both ChangedField
		/// and GetChanges use it.
		/// </summary>
		private	 const	 string	ChangedFieldsID = "___ChangedFields";
		
	    /// <summary>
	    /// Marks nodes returned by GetChanges as partial change extracts.
	    /// </summary>
	    public	 bool	ChangesOnly;
		

		private IQueryEngineHost host;
		
		// HashTable keys are strings of each remembered field name.
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Empty node bound to the host's schema under this element name; storage must exist before
		/// the Schema setter runs, since that setter writes through to storage.
		/// </summary>
		public BL__ApplicationsChangeDataStoreOptionalServerDetails(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsChangeDataStoreOptionalServerDetails";
			this.App = app;
		}
		/// <summary>
		/// Creates an empty node named after the given complex type; GetChanges builds its result
		/// this way.
		/// </summary>
		public BL__ApplicationsChangeDataStoreOptionalServerDetails(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public BL__ApplicationsChangeDataStoreOptionalServerDetails()
		{
		}
		public BL__ApplicationsChangeDataStoreOptionalServerDetails(IDataSource source) : this(source, true)
		{
		}
		/// <summary>
		/// The one-argument form passes copy true. After import the node takes the source's schema
		/// and element name, overriding whatever ImportData stamped on a copy.
		/// </summary>
		public BL__ApplicationsChangeDataStoreOptionalServerDetails(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Unchanged nodes yield an empty extract; otherwise each name in the changed table is
		/// copied across. Example: setting only ServerHostName to db01 produces a node whose
		/// ServerHostName reads db01 and which carries no ID value.
		/// </summary>
		public	BL__ApplicationsChangeDataStoreOptionalServerDetails GetChanges()
		{
			BL__ApplicationsChangeDataStoreOptionalServerDetails node = new BL__ApplicationsChangeDataStoreOptionalServerDetails (this.Schema, this.Schema.FindElement(this.SchemaElementName));
			node.ChangesOnly = true;
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return node;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in changedFields.Keys)
				{
					node.storage[key] = storage[key];
				}
				return node;
			}
			else
			{
				return node;
			}
		}
		
		/// <summary>
		/// A missing ___ChangeStatus key means Unchanged; the setter writes the enum straight into
		/// storage.
		/// </summary>
		public	ZenriNex.ChangeStatus ChangeStatus 
		{ 
			get 
			{
	            if(!storage.Contains("___ChangeStatus"))
      	            return ZenriNex.ChangeStatus.Unchanged;
	           	return  (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{ 
	            storage["___ChangeStatus"] = value;
			}
		}
		
		/// <summary>
		/// Returns the base export through the ISupportsSaxda interface, which is how the parent's
		/// OptionalServerDetails setter obtains the data it stores.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
	        return base.ExportData();
		}

		
		#region Additions
		
		/// <summary>
		/// Typed field name; the implicit string conversion lets a typed field be used as its name
		/// string, as IsPresent does.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string (BaseField bf)
			{
				return bf.field;
			}
		}
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// Reports only fields that ImportData saw with non-null child data; fields set later
		/// through the properties are not counted.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return (this.initializedFields.Contains(fieldName));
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
		
		// Add a field to query in your query request and set its aggregate function.
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Each call rebuilds Fields as a new array one longer than before, keeping earlier
			/// entries first; a null Fields starts from an empty list.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> fl = (this.Fields == null ?
					new List<ZenriNex.FieldReference>() :
					new List<ZenriNex.FieldReference>(this.Fields));
				ZenriNex.FieldReference fr = new ZenriNex.FieldReference(field);
				fr.AggregateType = aggType;
				fl.Add(fr);
				this.Fields = fl.ToArray();
			}
		}
		
		[CeliumGenerated] public class Predicate
		{
	  	  public string Text;
		}
		
		[CeliumGenerated] public class Pred
		{
		/// <summary>
		/// Returns a predicate whose text is ServerHostName ="val"; for db01 that is ServerHostName
		/// ="db01". A null val throws on ToString.
		/// </summary>
		public static	BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate ServerHostName(
			string val)
		{
			string quot = "\"";
			BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate p =
				new BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate();
			p.Text = "ServerHostName =" + quot + val.ToString() + quot;
	  	  return p;
		}
		
		public static	BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate ID(
			string val)
		{
			string quot = "\"";
			BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate p =
				new BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate();
			p.Text = "ID =" + quot + val.ToString() + quot;
	  	  return p;
		}
		}
		
		#endregion Additions
   #region IProvidesSchema Members

   #region Static Field Definitions   
		/// <summary>
		/// One static typed handle per field of this element.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
   static public BL__ApplicationsChangeDataStoreOptionalServerDetails.ServerHostNameField ServerHostName = new BL__ApplicationsChangeDataStoreOptionalServerDetails.ServerHostNameField("ServerHostName");
   static public BL__ApplicationsChangeDataStoreOptionalServerDetails.IDField ID = new BL__ApplicationsChangeDataStoreOptionalServerDetails.IDField("ID");
		}
 
   #endregion Static Field Definitions  
   /// <summary>
   /// Resolves the element's complex type by looking the schema up from the host each time.
   /// </summary>
   public static  Schema.ComplexType GetCType(AppObjects app)
   {
  	  return (Schema.ComplexType)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsChangeDataStoreOptionalServerDetails");
   }
   
   public static  Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
   {
   return (Schema.ElementField)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsChangeDataStoreOptionalServerDetails").FindField(fieldName);
   }
   
   public override void ImportData(IDataSource data, bool copyData)
   {
      // Rejects with InvalidCastException any source that is not a single node.
      if (!(data is IDataSourceNode))
      {
         throw new InvalidCastException();
      }
      // The copy branch builds a new XmlInfoSet tagged with this node's schema and element name
      // and imports the source into it; the other branch adopts the source, which must then be an
      // XmlInfoSet.
      if (copyData)
      {
         XmlInfoSet newData = new XmlInfoSet();
         newData.Schema = this.Schema;
         newData.SchemaElementName = this.SchemaElementName;
         newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
         storage = newData;
      }
      else
      {
         storage = (XmlInfoSet)data;
      }
      // Presence is taken from the source's schema element: every field with non-null child data
      // is marked for IsPresent.
      foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
      {
         if (data.GetChildData(field.Name) != null)
         {
            this.initializedFields[field.Name] = true;
         }
      }
   }

   /// <summary>
   /// Schema and SchemaElementName delegate to storage, so they follow storage whenever ImportData
   /// swaps it.
   /// </summary>
   public override  Schema Schema
   {
      get
      {
         return this.storage.Schema;
      }
      set
      {
         this.storage.Schema = value;
      }
   }

   public override  string SchemaElementName
   {
      get
      {
         return this.storage.SchemaElementName;
      }
      set
      {
         this.storage.SchemaElementName = value;
      }
   }
   #endregion

   #region Private Methods
   /// <summary>
   /// Every setter ends here: the node becomes Changed, the changed table is created if its slot
   /// holds null or DBNull, and the name is set to true, so repeats do not duplicate.
   /// </summary>
   public override void ChangedField(string fieldName)
   {
      this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
      {
         storage[ChangedFieldsID] = new Hashtable();
      }
      Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
      changedFields[fieldName] = true;
   }
   #endregion

   #region ChimeraTypeProvider events
   /// <summary>
   /// Builds a new services object for app.Host on each call.
   /// </summary>
   public BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices Services(IApplicationRepository app)
   {
	   return new BL__ApplicationsChangeDataStoreOptionalServerDetailsTypeServices(app.Host);
   }
   #endregion


   /// <summary>
   /// Empty slots read as an empty string; setting any value, including null, records
   /// ServerHostName as changed.
   /// </summary>
   public string ServerHostName
   {
      get
      {
         object value = storage["ServerHostName"];
         if (value == null || value == DBNull.Value)
         {
            return "";
         }
         return (string)value;
      }
      set
      {
         storage["ServerHostName"] = value;
         ChangedField("ServerHostName");
      }
   }


   public string ID
   {
      get
      {
         object value = storage["ID"];
         if (value == null || value == DBNull.Value)
         {
            return "";
         }
         return (string)value;
      }
      set
      {
         storage["ID"] = value;
         ChangedField("ID");
      }
   }
   #region ISupportSaxda Members

   /// <summary>
   /// Interface import delegates to the base one-argument ImportData rather than the override
   /// above.
   /// </summary>
   void ISupportsSaxda.ImportData(IDataSource data)
   {
      base.ImportData(data);
   }
   #endregion
}
}
