/*
 * Wraps one ApplicationTemplatesAdditionalFiles record and keeps everything in a single XmlInfoSet
 * under string keys: the field values, the change status and a table of changed field names. The
 * typed properties read from that store and turn null or DBNull into a default. When a property is
 * written, it calls ChangedField, which marks the record Updated and adds the field name to a
 * Hashtable stored under ___ChangedFields. GetChanges later reads that table to build a record
 * holding only the changed values. ImportData fills the store from another data source and notes
 * which schema fields arrived with data, while the nested Fields, Pred and QueryRequest types
 * supply field names and text predicates for queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType( TypeName="ApplicationTemplatesAdditionalFiles" , Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ApplicationTemplatesAdditionalFiles : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationTemplatesAdditionalFiles
	{
		/// <summary>
		/// This is the key under which the changed-field Hashtable is kept inside storage itself,
		/// so it sits in the same store as the field values and is distinct from every field name
		/// used here.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// Set to true on records built by GetChanges to mark them as change sets.
		/// </summary>
		public bool ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Holds the names of fields found with non-null data during ImportData. The property
		/// setters never add to it, so IsPresent reflects imported data only.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are set, because both properties
		/// write through to it. The schema is looked up by the same namespace id as the XmlType
		/// attribute.
		/// </summary>
		public ApplicationTemplatesAdditionalFiles ( IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;

			// Set the schema
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationTemplatesAdditionalFiles";

			App = app;
		}
		/// <summary>
		/// Builds an empty record for a given schema and complex type, which is how GetChanges
		/// makes its result. This constructor leaves host and App unset.
		/// </summary>
		public ApplicationTemplatesAdditionalFiles ( ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype )
		{
			storage = new ZenriNex.XmlInfoSet();
			// Set the schema
			Schema = schema;
			SchemaElementName = ctype.Name;
		
		}
		public ApplicationTemplatesAdditionalFiles ()
		{
		}
		public ApplicationTemplatesAdditionalFiles ( ZenriNex.IDataSource source ) : this ( source, true )
		{
		}

		/// <summary>
		/// Storage is created first because the copy path of ImportData reads Schema and
		/// SchemaElementName from it. The next two lines then overwrite both with the source's
		/// values.
		/// </summary>
		public ApplicationTemplatesAdditionalFiles( IDataSource source, bool copy )
		{
			storage = new XmlInfoSet();
			ImportData (source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Copies across only the values whose names appear in the changed-field table. For
		/// example, after Filename and ID are set, the result holds just those two keys. An
		/// unchanged record, or one with no table, yields an empty node.
		/// </summary>
		public ApplicationTemplatesAdditionalFiles GetChanges()
		{
			ApplicationTemplatesAdditionalFiles node = new ApplicationTemplatesAdditionalFiles (Schema, Schema.FindElement(SchemaElementName));
			node.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChange)
			{
				return node;
			}

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changes = (Hashtable)storage[ChangedFieldsID];
				foreach (string changedField in changes.Keys)
				{
					// The current value is read here, so a field changed twice contributes its
					// latest value.
					node.storage[changedField] = storage[changedField];
				}
				return node;
			}
			else 
				return node;
		}

		/// <summary>
		/// The status is stored under ___ChangeStatus in the same store as the field values, and a
		/// missing entry reads as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus 
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChange;
				else 
					return (ChangeStatus)storage["___ChangeStatus"];
			}
			set 
			{
				storage["___ChangeStatus"] = value;
			}
		}

		#region Interface IsPresent Methods
		/// <summary>
		/// Converts the field through BaseField's implicit string operator and checks the
		/// imported-field set.
		/// </summary>
		public bool IsPresent(ApplicationTemplatesAdditionalFiles.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName) 
		{
			return initializedFields.Contains(fieldName);
		}
		#endregion

		#region QueryRequest Class
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array into a list, appends one reference with the given
			/// aggregate type and writes a new array back, so each call rebuilds the array. A null
			/// Fields starts from an empty list.
			/// </summary>
			public void AddField ( BaseField field, AggregateType aggType )
			{
				List<FieldReference> fieldList = (this.Fields == null) ? new List<FieldReference> () :
					new List<FieldReference> ( this.Fields );
				FieldReference fref = new FieldReference ((string)field);
				fref.AggregateType = aggType;
				fieldList.Add (fref);
				this.Fields = fieldList.ToArray();
			}

		}
		#endregion

		#region Helper Functions
		/// <summary>
		/// Both helpers look the schema up through the host on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType ( AppObjects app )
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement( "ApplicationTemplatesAdditionalFiles");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef ( AppObjects app, string fieldName )
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement( "ApplicationTemplatesAdditionalFiles").FindField(fieldName);
		}
		#endregion

		#region Import/Export
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// Only IDataSourceNode inputs are accepted; any other source throws InvalidCastException
		/// before storage is touched.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			// With copyData, a new store takes this record's schema settings and imports the
			// source, also receiving the changed-field key. Without it, the source object itself
			// becomes the storage.
			if (copyData)
			{
				XmlInfoSet destStorage = new XmlInfoSet();
				destStorage.Schema = Schema;
				destStorage.SchemaElementName = SchemaElementName;

				destStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = destStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			// Presence is judged against the source's own schema element: each field with non-null
			// child data is marked, and marks from earlier imports are never cleared.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					this.initializedFields[field.Name] = true;
			}
		}

		/// <summary>
		/// Schema and element name live in the store, so replacing storage in ImportData also
		/// replaces them.
		/// </summary>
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
		#endregion
	
		#region ChangedField Method

		/// <summary>
		/// The table is created lazily when it is absent or DBNull. Repeated changes to one field
		/// leave a single key set to true.
		/// </summary>
		public override void ChangedField (string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Updated;

			if (storage[ChangedFieldsID] == null || storage[ChangedFieldsID] == DBNull.Value)
				storage[ChangedFieldsID] = new Hashtable();
			
			Hashtable fieldList = (System.Collections.Hashtable)storage[ChangedFieldsID];
			fieldList[fieldName] = true;
		}



		#endregion

		#region Interface Services Client
		public ApplicationTemplatesAdditionalFilesTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationTemplatesAdditionalFilesTypeServices(app.Host);
		}
		#endregion

		#region File
		public ZenriNex.FileData File
		{
			get
			{
				// File has no default value: a missing or DBNull entry reads as null, whereas the
				// string properties read as an empty string.
				object val = storage["File"];
				if (val == null || val == DBNull.Value)
					return null;
				else 
					return (ZenriNex.FileData)val;
			}
			set
			{
				storage["File"] = value;
				ChangedField("File");
			}
		}

		#endregion

		#region Filename
		public string Filename
		{
			get
			{
				object val = storage["Filename"];
				if (val == null || val == DBNull.Value)
					return "";
				else 
					return (string)val;
			}
			set
			{
				storage["Filename"] = value;
				ChangedField("Filename");
			}
		}

		#endregion

		#region _CreatedBy
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				else 
					return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		#endregion

		#region _CreatedDate
		public DateTime _CreatedDate
		{
			get
			{
				// A missing or DBNull date reads as Radeo.Utilities.Utility.NullDate.
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				else 
					return (DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		#endregion

		#region _ModifiedBy
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				else 
					return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		#endregion

		#region _ModifiedDate
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				else 
					return (DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		#endregion

		#region ID
		public string ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == DBNull.Value)
					return "";
				else 
					return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		#endregion

		/// <summary>
		/// Forwards to the base class's single-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{ base.ImportData (data); }

		#region Base Field Definition
		/// <summary>
		/// Wraps a field name so typed field objects can be passed where a string name is expected,
		/// through the implicit conversion below.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string m_Field;
			public BaseField ( string field )
			{ m_Field = field; }
			public static implicit operator string ( BaseField bf ) { return bf.m_Field; }
		}
		#endregion

		#region FileField
		[CeliumGenerated]
		public class FileField : BaseField
		{
			public FileField(string a) : base(a) {}
		}
		#endregion

		#region FilenameField
		[CeliumGenerated]
		public class FilenameField : BaseField
		{
			public FilenameField(string a) : base(a) {}
		}
		#endregion

		#region CreatedByField
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		#endregion

		#region CreatedDateField
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		#endregion

		#region ModifiedByField
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		#endregion

		#region ModifiedDateField
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		#endregion

		#region IDField
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}
		#endregion

		#region Public Field Class
		/// <summary>
		/// Shared static instances, one per property, each holding the exact storage key string for
		/// its field.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static FileField File = new FileField("File");
			public static FilenameField Filename = new FilenameField("Filename");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion

		#region Predicates
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}


		/// <summary>
		/// Each builder produces "Name =" followed by the value's ToString(). String and date
		/// values are wrapped in double quotes, for example Pred.ID("42") gives ID ="42", while
		/// File uses an empty quote and is left bare. A null value throws NullReferenceException at
		/// ToString.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
			public static Predicate File ( ZenriNex.FileData val )
			{
				string q = "";
				Predicate p = new Predicate();
				p.Text = "File =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Filename ( string val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "Filename =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _CreatedBy ( string val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _CreatedDate ( DateTime val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				// DateTime.ToString() formats the date using the current culture.
				p.Text = "_CreatedDate =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _ModifiedBy ( string val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate _ModifiedDate ( DateTime val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ID ( string val )
			{
				string q = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + q + val.ToString() + q;
				return p;
			}
		}



		#endregion
}
}
