/*
 * Represents one _TestTest2 record whose values live in an XmlInfoSet keyed by field name. The
 * same storage holds two bookkeeping entries: the change status and a Hashtable of changed field
 * names. Each typed setter writes its value and then calls ChangedField, which marks the record
 * Edited and adds the name to that table. GetChanges copies only those named fields into a new
 * ChangesOnly record. Import records which schema fields were present in the source, for
 * IsPresent, and nested types give typed field names, predicate text builders and a query request
 * that accumulates field references.
 */
namespace BribeNia.AlleRix.Schema
{
    using System;
    using System.Collections;

    using Radeo.Utilities;
    using ZenriNex;

    [CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="_TestTest2")]
	public class _TestTest2 : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.I_TestTest2
	{
		/// <summary>
		/// Storage key of the changed-field Hashtable; it is also passed to XmlInfoSet.ImportData
		/// when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		private ZenriNex.IQueryEngineHost host = null;

		// Maintains a collection of fields which were present in the imported data.
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		#region Constructors
		public _TestTest2( ZenriNex.IApplicationRepository app )	
		{
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" );
			SchemaElementName	= "_TestTest2";
			App = app;
		}

		public _TestTest2( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype )				
		{
			storage			= new ZenriNex.XmlInfoSet();
			this.Schema		= schema;
			SchemaElementName	= ctype.Name;
		}

		public _TestTest2()												
		{
		}

		public _TestTest2( ZenriNex.IDataSource source ) : this(source, true )
		{
		}

		/// <summary>
		/// Schema and element name are read from the source after ImportData, because ImportData
		/// replaces storage and values set earlier would stay on the discarded XmlInfoSet; the
		/// source must implement IProvidesSchema or the casts throw.
		/// </summary>
		public _TestTest2( ZenriNex.IDataSource source, bool copy ) 	
		{
			storage			= new ZenriNex.XmlInfoSet();
			ImportData		( source, copy  );
			this.Schema		= ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName	= ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		#endregion  // Constructor's

		/// <summary>
		/// The result has this record's schema and element but holds only the fields named in the
		/// changed-field table; with status None, or with no table yet, it comes back empty.
		/// Example: after setting Test3 alone, the result holds Test3 and nothing else.
		/// </summary>
		public _TestTest2 GetChanges()
		{
			_TestTest2 toReturn = new _TestTest2( this.Schema, this.Schema.FindElement(this.SchemaElementName) );
			toReturn.ChangesOnly = true;

			if ( this.ChangeStatus == ZenriNex.ChangeStatus.None ) return toReturn;

			if ( this.storage.Contains( ChangedFieldsID ) ) //The object has been initialized
			{
				// Loop through any changed fields and copy the data
				Hashtable changedFields = (Hashtable)this.storage[ ChangedFieldsID ];
				foreach( string fieldName in changedFields.Keys )
				{
					toReturn.storage[ fieldName ] = this.storage[ fieldName ];
				}
				return toReturn;
			}

			// Object not initialized, possibly new record.
			return toReturn;
		}

		/// <summary>
		/// Kept inside storage under its own key rather than in a field, so replacing storage on
		/// import also replaces the status; a missing entry reads as None.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if ( !storage.Contains("___ChangeStatus") ) return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		#region ICeliumNode implementation


		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		#endregion  //ICeliumNode

		#region Public Methods
		public bool IsPresent( _TestTest2.BaseField field )
		{
			return IsPresent( (string)field );
		}

		/// <summary>
		/// True only for fields whose data was non-null in data passed to ImportData; typed setters
		/// do not add to this table.
		/// </summary>
		public bool IsPresent( string fieldName )
		{
			return initializedFields.Contains( fieldName );
		}
		#endregion //Public Methods

		/// <summary>
		/// Looks the schema up by key on each call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType( AppObjects app )
		{
			
			return app.Host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" ).FindElement("_TestTest2");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef( AppObjects app, string fieldName )
		{
			return app.Host.FindSchema( "d34362a5-33d0-40ba-8bc8-9cae20de76e1" ).FindElement("_TestTest2").FindField( fieldName );
		}

		/// <summary>
		/// Only node data is accepted. Copying builds a new XmlInfoSet tagged with this record's
		/// current schema and element name; without copying, the caller's object becomes storage
		/// and must be an XmlInfoSet. Presence is then checked against the source's own schema
		/// element, marking each field whose child data is non-null.
		/// </summary>
		public override void ImportData( ZenriNex.IDataSource data, bool copyData )
		{
			if ( !(data is ZenriNex.IDataSourceNode) ) throw new InvalidCastException();
			if ( copyData )
			{
				ZenriNex.XmlInfoSet xmlStorage				= new ZenriNex.XmlInfoSet();
				xmlStorage.Schema							= this.Schema;
				xmlStorage.SchemaElementName				= this.SchemaElementName;
				xmlStorage.ImportData( data as ZenriNex.IDataSourceNode, ChangedFieldsID );
				storage = xmlStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			
			foreach( ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement( ((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values )
			{
				if (data.GetChildData( field.Name ) != null) 
					initializedFields[ field.Name ] = true ;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get{ return storage.Schema; }
			set{ storage.Schema = value; }
		}
		
		public override string SchemaElementName
		{
			get{ return storage.SchemaElementName; }
			set{ storage.SchemaElementName = value; }
		}
		
		/// <summary>
		/// The Hashtable is created on first use, including when the slot holds DBNull; each field
		/// name is a key with value true, so repeated edits of one field leave a single entry.
		/// </summary>
		public override void ChangedField( string fieldName )
		{
			ChangeStatus = ZenriNex.ChangeStatus.Edited;
			if (storage[ ChangedFieldsID ] == null || storage[ ChangedFieldsID ] == System.DBNull.Value) storage[ ChangedFieldsID ] = new System.Collections.Hashtable();
			Hashtable changedFields = (Hashtable)storage[ ChangedFieldsID ];
			changedFields[ fieldName ] = true;
		}

		#region xmlServices
		public _TestTest2TypeServices Services( ZenriNex.IApplicationRepository app )
		{
			return new _TestTest2TypeServices( app.Host );
		}

		#endregion //xmlServices

		#region Attributes
		#region Test3
		public string Test3
		{
			get
			{
				// Missing or DBNull values read as an empty string, so an absent Test3 cannot be
				// told from an empty one; IsPresent reports whether it was imported.
				object x = storage["Test3"];
				if ( x == null || x == DBNull.Value ) return "";
				return (string)x;
			} 

			set
			{
				storage["Test3"] = value;
				ChangedField( "Test3" );
			}
		}
		#endregion
		#region Test4
		public string Test4
		{
			get
			{
				object x = storage["Test4"];
				if ( x == null || x == DBNull.Value ) return "";
				return (string)x;
			} 

			set
			{
				storage["Test4"] = value;
				ChangedField( "Test4" );
			}
		}
		#endregion
		#region Tags
		public _TestTest2TagsSequence Tags
		{
			get
			{
				// Absent values give null here, unlike the string fields; the returned sequence
				// wraps the stored data without copying.
				object x = storage["Tags"];
				if ( x == null || x == DBNull.Value ) return null;
				return new _TestTest2TagsSequence( x as ZenriNex.IDataSource, false );
			} 

			set
			{
				// Stores the exported data of the sequence, or null when cleared; either way the
				// field is marked changed.
				storage["Tags"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField( "Tags" );
			}
		}
		#endregion
		#region _ModifiedDate
		public System.DateTime _ModifiedDate
		{
			get
			{
				// Missing or DBNull dates read as Utility.NullDate rather than failing on the
				// cast.
				object x = storage["_ModifiedDate"];
				if ( x == null || x == DBNull.Value ) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)x;
			} 

			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField( "_ModifiedDate" );
			}
		}
		#endregion
		#region _ModifiedBy
		public string _ModifiedBy
		{
			get
			{
				object x = storage["_ModifiedBy"];
				if ( x == null || x == DBNull.Value ) return "";
				return (string)x;
			} 

			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField( "_ModifiedBy" );
			}
		}
		#endregion
		#region _CreatedDate
		public System.DateTime _CreatedDate
		{
			get
			{
				object x = storage["_CreatedDate"];
				if ( x == null || x == DBNull.Value ) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)x;
			} 

			set
			{
				storage["_CreatedDate"] = value;
				ChangedField( "_CreatedDate" );
			}
		}
		#endregion
		#region _CreatedBy
		public string _CreatedBy
		{
			get
			{
				object x = storage["_CreatedBy"];
				if ( x == null || x == DBNull.Value ) return "";
				return (string)x;
			} 

			set
			{
				storage["_CreatedBy"] = value;
				ChangedField( "_CreatedBy" );
			}
		}
		#endregion
		#region ID
		public string ID
		{
			get
			{
				object x = storage["ID"];
				if ( x == null || x == DBNull.Value ) return "";
				return (string)x;
			} 

			set
			{
				storage["ID"] = value;
				ChangedField( "ID" );
			}
		}
		#endregion
		#endregion //Attributes

		#region Query API
		void ISupportsSaxda.ImportData( IDataSource data )
		{
			base.ImportData( data );
		}

		[CeliumGeneratedAttribute()]
public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
    /// <summary>
    /// Appends to Fields by copying it into a list, adding one reference with the given aggregate
    /// and writing back a new array; starting from null Fields the first call yields one entry, and
    /// two existing entries become three.
    /// </summary>
    public void AddField(_TestTest2.BaseField field, ZenriNex.AggregateType aggType) {
		System.Collections.Generic.List<ZenriNex.FieldReference> list = (this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields));

		var current = new ZenriNex.FieldReference((string)field);
		current.AggregateType = aggType;
			
		list.Add(current);

		this.Fields = list.ToArray();
    }
}
		[CeliumGeneratedAttribute()]
public class BaseField {
	private string field;

	public BaseField(string field) {
		this.field = field;
	}
	
	/// <summary>
	/// Lets a field object be passed wherever its name string is expected, as IsPresent and
	/// AddField do with (string)field.
	/// </summary>
	public static implicit operator string(BaseField bf) {
		return bf.field;
	}
}
		[CeliumGeneratedAttribute()]
public class Test3Field : _TestTest2.BaseField {
	public Test3Field(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class Test4Field : _TestTest2.BaseField {
	public Test4Field(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class TagsField : _TestTest2.BaseField {
	public TagsField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class _ModifiedDateField : _TestTest2.BaseField {
	public _ModifiedDateField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class _ModifiedByField : _TestTest2.BaseField {
	public _ModifiedByField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class _CreatedDateField : _TestTest2.BaseField {
	public _CreatedDateField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class _CreatedByField : _TestTest2.BaseField {
	public _CreatedByField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class IDField : _TestTest2.BaseField {
	public IDField(string a) : base(a) {}
}
		[CeliumGeneratedAttribute()]
public class Predicate
{
	public string Text;
}
		[CeliumGeneratedAttribute()]
public class Pred
{
	/// <summary>
	/// Builds the text as the name, a space, an equals sign, then the value in double quotes:
	/// Test3("abc") gives Test3 ="abc".
	/// </summary>
	public static _TestTest2.Predicate Test3(string val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "Test3 =" + q + val.ToString() + q;
		return p;
	}
	public static _TestTest2.Predicate Test4(string val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "Test4 =" + q + val.ToString() + q;
		return p;
	}
	/// <summary>
	/// The date is turned into text with DateTime.ToString, so its format follows the current
	/// culture.
	/// </summary>
	public static _TestTest2.Predicate _ModifiedDate(System.DateTime val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "_ModifiedDate =" + q + val.ToString() + q;
		return p;
	}
	public static _TestTest2.Predicate _ModifiedBy(string val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "_ModifiedBy =" + q + val.ToString() + q;
		return p;
	}
	public static _TestTest2.Predicate _CreatedDate(System.DateTime val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "_CreatedDate =" + q + val.ToString() + q;
		return p;
	}
	public static _TestTest2.Predicate _CreatedBy(string val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "_CreatedBy =" + q + val.ToString() + q;
		return p;
	}
	public static _TestTest2.Predicate ID(string val) {
		string q = "\"";
		_TestTest2.Predicate p = new _TestTest2.Predicate();
		p.Text = "ID =" + q + val.ToString() + q;
		return p;
	}
}
		[CeliumGeneratedAttribute()]
public class Fields
{
	/// <summary>
	/// Each instance carries the exact storage key of its field, the same names the properties and
	/// predicates use.
	/// </summary>
	public static _TestTest2.Test3Field Test3 = new _TestTest2.Test3Field("Test3");
	public static _TestTest2.Test4Field Test4 = new _TestTest2.Test4Field("Test4");
	public static _TestTest2.TagsField Tags = new _TestTest2.TagsField("Tags");
	public static _TestTest2._ModifiedDateField _ModifiedDate = new _TestTest2._ModifiedDateField("_ModifiedDate");
	public static _TestTest2._ModifiedByField _ModifiedBy = new _TestTest2._ModifiedByField("_ModifiedBy");
	public static _TestTest2._CreatedDateField _CreatedDate = new _TestTest2._CreatedDateField("_CreatedDate");
	public static _TestTest2._CreatedByField _CreatedBy = new _TestTest2._CreatedByField("_CreatedBy");
	public static _TestTest2.IDField ID = new _TestTest2.IDField("ID");
}
		#endregion //Query

	}
}
