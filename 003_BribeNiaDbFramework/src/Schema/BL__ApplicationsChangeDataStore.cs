/*
 * Holds one data-store mapping as a schema-bound node whose values live in an XmlInfoSet under
 * string keys, with typed properties for DataStore, OptionalServerDetails and ID. Each property
 * setter writes its key and then calls ChangedField, which flags the node Changed and records the
 * key in a table kept inside the same storage. GetChanges later copies only the recorded keys into
 * a fresh node. ImportData either copies a source node or adopts it directly, and notes which
 * schema fields held data, which is what IsPresent reports. Nested classes supply typed field
 * names, query field lists and quoted text predicates for queries.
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
	///  element 'BL__ApplicationsChangeDataStore' in schema 'RDLSchema.xsd'
	/// </summary>
	///<summary>
	///A Appplication mapping in Configuration.xml/ConfigurationDetails/Applications;
	///</summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsChangeDataStore")]
	public class BL__ApplicationsChangeDataStore : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsChangeDataStore
	{
		
		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of the names of fields whose
		/// setters have run; GetChanges reads it back.
		/// </summary>
		private	 const	 string	ChangedFieldsID = "___ChangedFields";
		
	    /// <summary>
	    /// Set to true on nodes produced by GetChanges to mark them as change extracts.
	    /// </summary>
	    public	 bool	ChangesOnly;
		

		private IQueryEngineHost host;
		
		// HashTable keys are strings of each remembered field name.
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Builds an empty node bound to the application's host; storage is created first because
		/// the Schema and SchemaElementName setters write into it.
		/// </summary>
		public BL__ApplicationsChangeDataStore(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsChangeDataStore";
			this.App = app;
		}
		/// <summary>
		/// Builds an empty node for a given schema, taking the element name from the complex type;
		/// GetChanges uses this to make its result node.
		/// </summary>
		public BL__ApplicationsChangeDataStore(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public BL__ApplicationsChangeDataStore()
		{
		}
		public BL__ApplicationsChangeDataStore(IDataSource source) : this(source, true)
		{
		}
		/// <summary>
		/// Storage is created before ImportData because ImportData's copy branch reads this.Schema,
		/// which goes through storage; afterwards the schema and element name are taken from the
		/// source. With copy false the source XmlInfoSet itself becomes storage, so later edits
		/// write into it.
		/// </summary>
		public BL__ApplicationsChangeDataStore(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new node holding only fields whose setters ran on this one, and an Unchanged
		/// node gives an empty result. Example: after setting ID and then DataStore, the recorded
		/// table holds ID and DataStore, so the result gets those two values and nothing for
		/// OptionalServerDetails.
		/// </summary>
		public	BL__ApplicationsChangeDataStore GetChanges()
		{
			BL__ApplicationsChangeDataStore node = new BL__ApplicationsChangeDataStore (this.Schema, this.Schema.FindElement(this.SchemaElementName));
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
		/// Status lives under the ___ChangeStatus key in storage rather than in a field; a missing
		/// key reads as Unchanged.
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
		/// Explicit interface member that hands back the base class export, so callers holding
		/// ISupportsSaxda get the same data as the node's own ExportData.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
	        return base.ExportData();
		}

		
		#region Additions
		
		/// <summary>
		/// Wraps a field name; the implicit conversion to string lets a typed field be passed
		/// wherever a name string is expected, as IsPresent and the sequence's Find and Sort do.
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
		/// True only for schema fields that ImportData found holding data; setting a property does
		/// not add to this table.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return (this.initializedFields.Contains(fieldName));
		}

		[CeliumGenerated]
		public class DataStoreField : BaseField
		{ 
   		public DataStoreField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class OptionalServerDetailsField : BaseField
		{ 
   		public OptionalServerDetailsField(string a) : base(a) {}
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
			/// Copies the current Fields array into a list, appends the new reference with its
			/// aggregate and writes back a new array, so earlier fields keep their order. Example:
			/// with Fields null, the first call leaves an array of one entry.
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
		/// Builds text of the form DataStore ="value"; for val SQLServer the text is DataStore
		/// ="SQLServer". val must not be null, since ToString is called on it.
		/// </summary>
		public static	BL__ApplicationsChangeDataStore.Predicate DataStore(
			string val)
		{
			string quot = "\"";
			BL__ApplicationsChangeDataStore.Predicate p =
				new BL__ApplicationsChangeDataStore.Predicate();
			p.Text = "DataStore =" + quot + val.ToString() + quot;
	  	  return p;
		}
		
		public static	BL__ApplicationsChangeDataStore.Predicate ID(
			string val)
		{
			string quot = "\"";
			BL__ApplicationsChangeDataStore.Predicate p =
				new BL__ApplicationsChangeDataStore.Predicate();
			p.Text = "ID =" + quot + val.ToString() + quot;
	  	  return p;
		}
		}
		
		#endregion Additions
   #region IProvidesSchema Members

   #region Static Field Definitions   
		/// <summary>
		/// Shared typed handles for each field name of this element, for use with IsPresent,
		/// QueryRequest.AddField and the sequence's Find or Sort.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
   static public BL__ApplicationsChangeDataStore.DataStoreField DataStore = new BL__ApplicationsChangeDataStore.DataStoreField("DataStore");
   static public BL__ApplicationsChangeDataStore.OptionalServerDetailsField OptionalServerDetails = new BL__ApplicationsChangeDataStore.OptionalServerDetailsField("OptionalServerDetails");
   static public BL__ApplicationsChangeDataStore.IDField ID = new BL__ApplicationsChangeDataStore.IDField("ID");
		}
 
   #endregion Static Field Definitions  
   /// <summary>
   /// Looks the schema up through the host on every call and casts this type's element to a complex
   /// type.
   /// </summary>
   public static  Schema.ComplexType GetCType(AppObjects app)
   {
  	  return (Schema.ComplexType)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsChangeDataStore");
   }
   
   /// <summary>
   /// Same lookup as GetCType, then returns the named field's definition cast to ElementField.
   /// </summary>
   public static  Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
   {
   return (Schema.ElementField)app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsChangeDataStore").FindField(fieldName);
   }
   
   public override void ImportData(IDataSource data, bool copyData)
   {
      // Only single nodes are accepted; any other data source throws InvalidCastException before
      // storage is touched.
      if (!(data is IDataSourceNode))
      {
         throw new InvalidCastException();
      }
      if (copyData)
      {
         // A fresh XmlInfoSet stamped with this node's schema and element name receives the source
         // data and then replaces storage.
         XmlInfoSet newData = new XmlInfoSet();
         newData.Schema = this.Schema;
         newData.SchemaElementName = this.SchemaElementName;
         newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
         storage = newData;
      }
      else
      {
         // Without copy the source object becomes storage and must be an XmlInfoSet, or the cast
         // throws.
         storage = (XmlInfoSet)data;
      }
      // Walks the fields of the source's own schema element and marks each one whose child data is
      // not null, feeding IsPresent.
      foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
      {
         if (data.GetChildData(field.Name) != null)
         {
            this.initializedFields[field.Name] = true;
         }
      }
   }

   /// <summary>
   /// Schema and element name are kept on storage, not on the node, so replacing storage in
   /// ImportData also replaces them.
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
   /// Called by every property setter after writing: flags the node Changed and creates the
   /// changed-field table when its slot is null or DBNull. Recording the same name twice leaves a
   /// single entry.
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
   /// Returns a new services object bound to app.Host on each call.
   /// </summary>
   public BL__ApplicationsChangeDataStoreTypeServices Services(IApplicationRepository app)
   {
	   return new BL__ApplicationsChangeDataStoreTypeServices(app.Host);
   }
   #endregion


   /// <summary>
   /// Stored as the enum name string. An empty slot reads as SQLServer, and a stored name that is
   /// not a DataStoreTypes member makes Enum.Parse throw ArgumentException. Example: setting
   /// DataStoreTypes.SQLServer stores "SQLServer".
   /// </summary>
   public DataStoreTypes DataStore
   {
      get
      {
         object value = storage["DataStore"];
         if (value == null || value == DBNull.Value)
         {
            return DataStoreTypes.SQLServer;
         }
         return (BribeNia.DbFramework.Schema.DataStoreTypes)Enum.Parse(typeof(BribeNia.DbFramework.Schema.DataStoreTypes), value.ToString());
      }
      set
      {
         storage["DataStore"] = value.ToString();
         ChangedField("DataStore");
      }
   }


   /// <summary>
   /// The getter wraps the stored child without copying, so edits on the returned object go into
   /// this node's data; each call returns a new wrapper, and an empty slot gives null. Assigning
   /// null clears the slot and still records the field as changed.
   /// </summary>
   public BL__ApplicationsChangeDataStoreOptionalServerDetails OptionalServerDetails
   {
      get
      {
         object value = storage["OptionalServerDetails"];
         if (value == null || value == DBNull.Value)
         {
            return null;
         }
         return new BL__ApplicationsChangeDataStoreOptionalServerDetails(value as IDataSource, false);
      }
      set
      {
         storage["OptionalServerDetails"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
         ChangedField("OptionalServerDetails");
      }
   }


   /// <summary>
   /// An empty slot reads as an empty string, so a missing ID and an empty one look the same to
   /// callers.
   /// </summary>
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
   /// Explicit interface import goes to the base class overload, not to the two-argument override
   /// above.
   /// </summary>
   void ISupportsSaxda.ImportData(IDataSource data)
   {
      base.ImportData(data);
   }
   #endregion
}
}
