/*
 * Wraps one password-update record, with the string fields NewPassword and ID, around an
 * XmlInfoSet storage that is bound to a schema element. Each property setter writes the value into
 * storage. It also records the field name in a hashtable kept under a reserved key, and sets the
 * change status to Changed. GetChanges then builds a new node that carries only those recorded
 * fields. ImportData either copies a source node or adopts it, and notes which schema fields the
 * source held so IsPresent can report them. Nested types give typed field names for sorting,
 * queries and equality predicate text.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using static BribeNia.AlleRix.Schema.Interfaces;
using ZenriNex;
using System.Collections.Generic;
using System.Security.Principal;

namespace BribeNia.AlleRix.Schema
{
	using Schema = ZenriNex.Schema;
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName="BLUsersUpdatePassword")]
	[CeliumGenerated]
	public  class BLUsersUpdatePassword : BaseNode , IProvidesSchema, ISupportsSaxda, IBLUsersUpdatePassword
	{
		// Serialization tagging
		private const string   ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// GetChanges sets this to true on the node it returns.
		/// </summary>
		public bool            ChangesOnly     = false;

        private IQueryEngineHost host = null;

		// initialisation status tracking
	    private Hashtable       initializedFields = new Hashtable();

  		/// <summary>
  		/// Looks up the schema on the app's host by the same namespace id used in the XmlType
  		/// attribute, then keeps the app.
  		/// </summary>
  		public BLUsersUpdatePassword (IApplicationRepository app)
	    {
			storage          = new XmlInfoSet();
      		host = app.Host;

		    Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		    SchemaElementName = "BLUsersUpdatePassword";

		    this.App = app;
	    }

	    /// <summary>
	    /// Takes the schema and element name directly, and assigns no host or App.
	    /// </summary>
	    public BLUsersUpdatePassword  (Schema schema, Schema.ComplexType ctype)
	    {
		    storage = new XmlInfoSet();
		    this.Schema           = schema;
		    SchemaElementName     = ctype.Name;
	    }

		public BLUsersUpdatePassword()
		{}

		public BLUsersUpdatePassword(IDataSource source ) : this (source, true)
		{}

		/// <summary>
		/// ImportData runs before Schema and SchemaElementName are assigned, so the node ends up
		/// with the source's schema and element name. With copy false, storage is the source
		/// itself, so these two assignments write into the source's storage.
		/// </summary>
		public BLUsersUpdatePassword(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source,copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName =((IProvidesSchema)source).SchemaElementName;
		}
		public BLUsersUpdatePassword GetChanges()
		{
			// The result has the same schema and element as this node but holds no field values
			// until they are copied below.
			BLUsersUpdatePassword changedObject = new BLUsersUpdatePassword(Schema, Schema.FindElement(SchemaElementName));
			changedObject.ChangesOnly = true;
			
			// An unchanged node yields an empty node, not null.
			if ( ChangeStatus == ChangeStatus.None ) return changedObject;
			
			// Copies only the fields listed in the changed-field hashtable. After setting
			// NewPassword alone, the result holds NewPassword but not ID. It also holds neither
			// the hashtable nor the change status.
			if ( storage.Contains(ChangedFieldsID))	
			{	
				Hashtable changedFields  = (Hashtable)storage[ChangedFieldsID];

			    foreach ( string fieldName in changedFields.Keys )
				    changedObject.storage[ fieldName ] = storage[ fieldName];

				return changedObject;
			}
			else return changedObject;
		}

	    /// <summary>
	    /// Kept in storage under its own key rather than as a field, so any node wrapped around the
	    /// same storage reads the same status. A missing key reads as None.
	    /// </summary>
	    public new  ZenriNex.ChangeStatus ChangeStatus
	    {
		    get { 	if (! storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.None; 
				    else return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];  }
		    set { storage ["___ChangeStatus"] = value; }
	    }

	    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
	    {
		    return ExportData();
	    }


        public bool IsPresent(BLUsersUpdatePassword.BaseField field )
        {
            return IsPresent((string)field);
        }

	    /// <summary>
	    /// Only fields noted by ImportData count, so a field assigned through its setter still
	    /// reports false.
	    /// </summary>
	    public bool IsPresent(string fieldName )
	    {
		    return initializedFields.Contains(fieldName);
	    }

		/// <summary>
		/// Static schema lookups by namespace id and element name that need no instance.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType ( AppObjects app )
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLUsersUpdatePassword");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef ( AppObjects app, string fieldName )
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BLUsersUpdatePassword").FindField(fieldName);
		}

	    public  override void ImportData (IDataSource data, bool copyData )
	    {
		    // Non-node sources are rejected before any storage is replaced.
		    if ( !( data is IDataSourceNode ) )
			    throw new InvalidCastException();

		    if ( copyData )
		    {
			    // The copy is built with this node's current Schema and element name, not the
			    // source's.
			    XmlInfoSet newNode = new XmlInfoSet();			
			    newNode.Schema						= this.Schema;
                newNode.SchemaElementName			= SchemaElementName;
			    newNode.ImportData( data as IDataSourceNode, ChangedFieldsID);
			
			    storage = newNode;
		    }
		    else
		    {
			    // Adopts the source as storage, so later setters write into the source. A node
			    // that is not an XmlInfoSet throws InvalidCastException here.
			    storage = (XmlInfoSet)data;
		    }
	  
		    // Walks the source's schema element, not this node's. Earlier marks are never cleared,
		    // so repeated imports accumulate.
		    foreach ( Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
		    {
			    if ( data.GetChildData(field.Name) != null )
				    initializedFields[ field.Name ] = true;
		    }		    	
	    }

	    /// <summary>
	    /// Schema and element name live on storage, so replacing storage in ImportData also
	    /// replaces them.
	    /// </summary>
	    public  override ZenriNex.Schema Schema
	    {
		    get { return storage.Schema; }
		    set { storage.Schema = value; }
	    }

	    public override string SchemaElementName
	    {
		    get { return storage.SchemaElementName; }
		    set { storage.SchemaElementName = value; }
	    }

        public override void ChangedField(string fieldName )
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// Creates the hashtable on the first change, when the key is missing or holds DBNull.
			// Repeating a name just overwrites the same key.
			if ( storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null ) storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        public BLUsersUpdatePasswordTypeServices Services(IApplicationRepository app )
	    {
			return new  BLUsersUpdatePasswordTypeServices(app.Host);
	    }	
		
		public string NewPassword
		{
			// A null or DBNull value reads as "", so an unset field and an empty string look the
			// same.
			get { return storage["NewPassword"]==null || storage["NewPassword"] == DBNull.Value ? "" : (string)storage["NewPassword"]; }
			// Records a change even when the new value equals the old one.
			set { storage["NewPassword"]=value; ChangedField("NewPassword"); }
		}

		public string ID
		{
			get { return storage["ID"]==null || storage["ID"] == DBNull.Value? "" : (string)storage["ID"]; }
			set { storage["ID"]=value; ChangedField("ID"); }
		}

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails 
		{
			public void AddField(BLUsersUpdatePassword.BaseField field, AggregateType aggType )
		    {
			    // Builds a new array with the old fields plus one, starting empty when Fields is
			    // null. The array is replaced rather than grown.
			    List<FieldReference> newFields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>( this.Fields );
			    FieldReference newRef  = new FieldReference(field);
                    newRef.AggregateType = aggType;
			    newFields.Add ( newRef );

			    this.Fields = newFields.ToArray();
		    }		
		
		
		}
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField( string field )
			{ this.field = field; }

			/// <summary>
			/// Lets field objects stand in for field-name strings, as IsPresent and Sort use them.
			/// </summary>
			public static implicit operator string ( BLUsersUpdatePassword.BaseField bf )
			{ return bf.field; }
		}		
		[CeliumGenerated]
		public class NewPasswordField : BLUsersUpdatePassword.BaseField
		{
			public NewPasswordField(string a)
				: base(a)
			{
				
			}
		}
		[CeliumGenerated]
		public class IDField : BLUsersUpdatePassword.BaseField
		{
			public IDField(string a)
				: base(a)
			{
				
			}
		}
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate NewPassword ( string val )
			{
				string numStr = "\"";
				Predicate pred = new Predicate();
				// Yields text of the form NewPassword ="abc" for val "abc". A null val throws
				// NullReferenceException on ToString.
				pred.Text = "NewPassword =" + numStr  + val.ToString() + numStr;
				return pred;
			}
		

			public static Predicate ID ( string val )
			{
				string numStr = "\"";
				Predicate pred = new Predicate();
				// Pred.ID("42") gives ID ="42".
				pred.Text = "ID =" + numStr  + val.ToString() + numStr;
				return pred;
			}
		
		}
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Shared instances whose names match the storage keys used by the properties.
			/// </summary>
			public static NewPasswordField NewPassword = new NewPasswordField("NewPassword");
			public static IDField ID = new IDField("ID");
		}
	}
}
