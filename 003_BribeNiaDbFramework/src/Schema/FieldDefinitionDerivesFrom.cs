/*
 * Holds one record of which definition a field inherits from, plus its position, ID and
 * created/modified stamps, and keeps every value in a single XmlInfoSet storage keyed by field
 * name. Each typed property reads its key from storage and falls back to a default when the key is
 * missing. Each setter writes to storage and calls ChangedField, which sets the change status and
 * adds the field name to a changed-field set kept in the same storage. GetChanges later reads that
 * set to build a copy holding only the modified fields. ImportData either copies or adopts a
 * source's storage and records which schema fields had data, which IsPresent reports. Nested
 * classes supply typed field-name tokens, predicate text builders and a query request helper.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml;
	using System.Collections;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;


	#region BribeNia.DbFramework.Schema.FieldDefinitionDerivesFrom
 	[CeliumGenerated]
	[System.Xml.Serialization.XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
		TypeName="FieldDefinitionDerivesFrom")]
	public class FieldDefinitionDerivesFrom : BaseNode, IProvidesSchema,ISupportsSaxda,Interfaces.IFieldDefinitionDerivesFrom
	{
		/// <summary>
		/// Storage key under which ChangedField keeps its Hashtable of modified field names, in the
		/// same storage as the data values.
		/// </summary>
		private const string ChangedFieldsID="___ChangedFields";
/// <summary>
/// Set to true only on instances built by GetChanges, which hold just the modified fields.
/// </summary>
public bool ChangesOnly=false;
		/// <summary>
		/// Assigned only by the constructor that takes an application repository.
		/// </summary>
		private IQueryEngineHost host;



#region Constructors

		public FieldDefinitionDerivesFrom(IApplicationRepository app)
		{
			// Storage must exist before the Schema and SchemaElementName setters run, because both
			// write straight into it.
			storage = new XmlInfoSet();

			host = app.Host;
			// The schema is looked up by a fixed namespace key, the same one used in the XmlType
			// attribute and in GetCType and GetFieldDef.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionDerivesFrom";
			App = app;
		}

		/// <summary>
		/// Generate a FieldDefinitionDerivesFrom based on a schema schema and complextype ctype.
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ctype"></param>
		public FieldDefinitionDerivesFrom( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype )
		{
			// Created first for the same reason as in the repository constructor: the schema
			// setters below write into storage.
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Default constructor.  Used by the serializer. Not for public use.
		/// </summary>
		public FieldDefinitionDerivesFrom()
		{
		}

		/// <summary>
		/// Construct a FieldDefinitionDerivesFrom based on an object that supports IDataSource. If the source is
		/// not a FieldDefinitionDerivesFrom, the class does its best to cast and fill out the fields.
		/// </summary>
		/// <param name="source"></param>
		public FieldDefinitionDerivesFrom( ZenriNex.IDataSource source ) : this(source, true) { }

		/// <summary>
		/// Construct a FieldDefinitionDerivesFrom based on an object that supports IDataSource. If the source is
		/// not a FieldDefinitionDerivesFrom, the class does its best to cast and fill out the fields.
		/// </summary>
		/// <param name="source"></param>
		public FieldDefinitionDerivesFrom( ZenriNex.IDataSource source, bool copy )
		{
			// ImportData replaces this storage in both branches. It is still needed here, because
			// the copy branch reads this.Schema from it.
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			// Set after the import because the copy branch built its new storage from this
			// instance's empty schema values. With copy false, storage is the source object
			// itself, so these assignments also write into the source. A source without
			// IProvidesSchema makes the cast null and throws.
			this.Schema = (source as ZenriNex.IProvidesSchema).Schema;
			this.SchemaElementName = (source as ZenriNex.IProvidesSchema).SchemaElementName;
		}
		#endregion


		/// <summary>
		/// Builds an empty instance with the same schema and copies in only the values named in the
		/// changed-field set. For example, after Position and ID are set, the result holds just
		/// those two keys. Neither the status key nor the changed-field set is copied, so the
		/// result's ChangeStatus reads UnChanged.
		/// </summary>
		public FieldDefinitionDerivesFrom  GetChanges()
		{
			FieldDefinitionDerivesFrom newObj = new FieldDefinitionDerivesFrom(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			newObj.ChangesOnly = true;
			// An unchanged record yields an empty instance that still has ChangesOnly set.
			if (ChangeStatus == ChangeStatus.UnChanged)
				return newObj;
			if ( storage.Contains(ChangedFieldsID))
			{
				Hashtable ht = (Hashtable) storage[ChangedFieldsID];
				foreach( string field in ht.Keys )
				{
					newObj.storage[field] = this.storage[field];
				}
				return newObj;
			}
			return newObj;
		}
		
		/// <summary>
		/// Kept in storage rather than in a field, so it moves with the data whenever storage is
		/// shared or exported. A missing key reads as UnChanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if ( storage.Contains("___ChangeStatus") )
					return (ZenriNex.ChangeStatus) storage["___ChangeStatus"];
				return ZenriNex.ChangeStatus.UnChanged;
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

	
		/// <summary>
		/// Explicit interface form that hands off to the base class export.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// Determines if the value of a particular attribute/element has been set or not
		/// when de-serializing a FieldDefinitionDerivesFrom from xml. NOTE: Default values from the schema are NOT used.
		/// </summary>
		/// <param name="field">The field of interest.</param>
		/// <returns></returns>
		public bool IsPresent(BaseField field)
		{
			// The cast goes through BaseField's implicit conversion, so this checks the field's
			// name string.
			return IsPresent((string)field);
		}

		public bool IsPresent( string fieldName )
		{
			// Only the two-argument ImportData fills this table. Values assigned later through the
			// property setters do not make a field count as present.
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Keys are field names; the value is always true and only the key matters.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Resolves the schema through the host on each call, with no caching. Throws if the schema
		/// or element is not found by these lookups and one returns null.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionDerivesFrom");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionDerivesFrom").FindField(fieldName);
		}


		#region Serialization
		/// <summary>
		/// The source must be a node, otherwise InvalidCastException. When copying, a new
		/// XmlInfoSet takes this instance's current schema settings and imports the node. Without
		/// copying, storage becomes the source object, so later changes made through this instance
		/// show up in the source.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if (!(data is ZenriNex.IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
				storage = (ZenriNex.XmlInfoSet) data;

			// Walks the fields of the source's own schema element and marks as present those with
			// non-null child data. Earlier entries are never cleared, so presence adds up across
			// repeated imports.
			foreach (ZenriNex.Schema.ElementField field in (data as ZenriNex.IProvidesSchema).Schema.FindElement((data as ZenriNex.IProvidesSchema).SchemaElementName).Fields.Values )
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}
		#endregion


		#region Public Properties

		/// <summary>
		/// Schema object representing the structure of the Xml data document that describes the FieldDefinitionDerivesFrom
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}

		/// <summary>
		/// Name of XML type for this class from the Schema, typically 'FieldDefinitionDerivesFrom'
		/// </summary>
		public override string SchemaElementName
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
		/// Lazily creates the Hashtable when the key is missing or DBNull. Setting the same field
		/// twice leaves one key, so GetChanges copies it once.
		/// </summary>
		public override void ChangedField( string fieldName )
		{
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if ( this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null )
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable ht = (Hashtable) storage[ChangedFieldsID];
			ht[fieldName] = true;
		}
		#endregion


		public FieldDefinitionDerivesFromTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionDerivesFromTypeServices(app.Host);
		}

		public string Inherits
		{
			get
			{
				// Missing or DBNull reads as an empty string. Any other non-string value makes the
				// cast throw InvalidCastException.
				object val = storage["Inherits"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string) val;
			}
			set
			{
				storage["Inherits"] = value;
				// Recorded as changed even when the new value equals the old one.
				ChangedField("Inherits");
			}
		}

		public double Position
		{
			get
			{
				// Missing reads as 0. A stored value that is not a boxed double, such as a boxed
				// int, fails the unboxing cast.
				object val = storage["Position"];
				if (val == null || val == System.DBNull.Value)
					return 0d;
				return (double) val;
			}
			set
			{
				storage["Position"] = value;
				ChangedField("Position");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string) val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				// Missing reads as Utility.NullDate instead of DateTime.MinValue or an exception.
				if (val == null || val == System.DBNull.Value)
					return Utility.NullDate;
				return (System.DateTime) val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string) val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value)
					return Utility.NullDate;
				return (System.DateTime) val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string) val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// Single-argument interface import, which goes to the base class version rather than the
		/// two-argument override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}


		#region Query Ease-of-Use API
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Arrays have a fixed length, so the existing Fields are copied into a list, the new
			/// reference is appended, and the array is rebuilt. Adding the same field twice gives
			/// two entries.
			/// </summary>
			public void AddField( BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<ZenriNex.FieldReference> fieldList = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference reference = new ZenriNex.FieldReference(field);
				reference.AggregateType = aggType;
				fieldList.Add(reference);
				this.Fields = fieldList.ToArray();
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

			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class InheritsField : BaseField
		{
    		/// <summary>
    		/// The typed subclasses let APIs accept only fields of this record. Each one only
    		/// passes its name to BaseField.
    		/// </summary>
    		public InheritsField(string a) : base(a)
    		{
    	
            }
		}

		[CeliumGenerated]
		public class PositionField : BaseField
		{
    		public PositionField(string a) : base(a)
    		{
    	
            }
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
				
			}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
				
			}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
				
			}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
				
			}
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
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
			/// <summary>
			/// Builds text of the form name =value. String and date values are wrapped in double
			/// quotes; Position is not. A null string argument throws on ToString.
			/// </summary>
			public static Predicate Inherits(string val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Inherits =" + del + val.ToString() + del; return pred;
			}

			public static Predicate Position(double val)
			{
				string del = "";
				Predicate pred = new Predicate();
				// Uses double.ToString(), so the format follows the current culture. For example,
				// 2.5 gives Position =2.5 under an invariant-style culture and may use a comma
				// elsewhere.
				pred.Text = "Position =" + del + val.ToString() + del; return pred;
			}

			public static Predicate _CreatedBy(string val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + del + val.ToString() + del; return pred;
			}

			public static Predicate _CreatedDate(System.DateTime val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				// The date text comes from DateTime.ToString(), so it follows the current
				// culture's default format.
				pred.Text = "_CreatedDate =" + del + val.ToString() + del; return pred;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + del + val.ToString() + del; return pred;
			}

			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + del + val.ToString() + del; return pred;
			}

			public static Predicate ID(string val)
			{
				string del = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + del + val.ToString() + del; return pred;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// One shared static token per property. Each name matches the storage key that
			/// property reads and writes.
			/// </summary>
			public static InheritsField Inherits = new InheritsField("Inherits");
			public static PositionField Position = new PositionField("Position");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion
}

	

	#endregion

}
