
/*
 * Represents one map-options record, with its values kept in an XmlInfoSet keyed by field name,
 * plus typed helpers for querying that record. Each property getter turns a missing or DBNull
 * value into a default. Each setter stores the value and then calls ChangedField, which marks the
 * record Update and adds the field name to a hidden changed-fields table in the same storage.
 * GetChanges reads that table to build a copy holding only the edited fields. ImportData fills
 * storage from another node and records which schema fields arrived with data, and IsPresent
 * reports on those. The nested Pred, Fields and field classes turn field names and values into
 * query text and field references.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Security.Cryptography;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesMapOptions")]
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesMapOptions: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesMapOptions
	{
		// constants
		private const string ChangedFieldsID = "___ChangedFields";
		
		// properties
		public bool ChangesOnly;
		/// <summary>
		/// Set only by the application constructor; the other constructors leave it unset.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Holds the names of schema fields that had data when ImportData ran; setters do not add
		/// to it, so IsPresent reports imported fields only.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
	
		// constructors
		public FieldDefinitionFeaturesMapOptions(IApplicationRepository app)
		{
			// Storage is created first because Schema, SchemaElementName and every property read
			// and write through it.
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesMapOptions";
			App = app;
		}

		public FieldDefinitionFeaturesMapOptions(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public FieldDefinitionFeaturesMapOptions() 
		{
		}
		
		public FieldDefinitionFeaturesMapOptions(IDataSource source) : this(source, true) 
		{
		}

		public FieldDefinitionFeaturesMapOptions(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			// The import runs before the schema is taken from the source. The copy made inside
			// ImportData therefore starts with this object's still-empty schema, and the next two
			// lines then give it the source's schema and element name. The source must also
			// implement IProvidesSchema, or these casts throw.
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
 
		// methods
		public FieldDefinitionFeaturesMapOptions GetChanges()
		{
			FieldDefinitionFeaturesMapOptions me = new FieldDefinitionFeaturesMapOptions(Schema, Schema.FindElement(SchemaElementName));
			me.ChangesOnly = true;
			// A record whose status value is 0 yields an empty copy. Otherwise each field named in
			// the changed-fields table is copied; for example, after setting only Filter and ID,
			// the copy holds just those two values. The status entry itself is not copied.
			if (ChangeStatus == 0)
				return me;
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable fields = (Hashtable)storage[ChangedFieldsID];
				foreach (string s in fields.Keys)
				{
					me.storage[s] = storage[s];
				}
				return me;
			}
			return me;
		}
		
		public ChangeStatus ChangeStatus
		{
			// A record with no stored status reads as None.
			get{ if (!storage.Contains("___ChangeStatus")) 
						return ChangeStatus.None; 
					else 
						return (ChangeStatus)storage["___ChangeStatus"];
			}
			set{ storage["___ChangeStatus"] = value; }
		}

		
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		// static methods
	
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks up the element definition by schema namespace and element name on every call;
			// nothing is cached.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesMapOptions");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesMapOptions").FindField(fieldName);
		}

		
		// IProvidesSchema and IDataSource implementations
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; a sequence or any other source throws
			// InvalidCastException.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet info = new XmlInfoSet();
				info.Schema = Schema;												// by default, child nodes will get schema from their parents
				info.SchemaElementName = SchemaElementName;	// allows for strict typing of element
				info.ImportData((IDataSourceNode)data, ChangedFieldsID);		// don't export internal data
				storage = info;
			}
			else
				storage = (XmlInfoSet)data;		// no copying

			// Presence is checked against the source's own schema element: each field with
			// non-null child data is recorded for IsPresent. Entries from earlier imports are not
			// cleared.
			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}

		public override Schema Schema
		{
			get { return  storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Update;
			// The changed-fields table is created on the first change, whether the key is missing
			// or holds DBNull; later changes reuse it, and setting the same field twice leaves a
			// single entry.
			if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		public FieldDefinitionFeaturesMapOptionsTypeServices Services(IApplicationRepository app)
		{
			// Returns a new services object on each call, built from the repository's host.
			return new FieldDefinitionFeaturesMapOptionsTypeServices(app.Host);
		}
		// child nodes	

		public bool ShowLongLat
		{
			// A missing or DBNull value reads as false; a stored value of any other type fails the
			// bool cast.
			get { object rval = storage["ShowLongLat"]; return (rval == DBNull.Value || rval == null) ? false : (bool)rval; }
			set { storage["ShowLongLat"] = value; ChangedField("ShowLongLat"); }
		}

		public string AddressField1
		{
			// A missing or DBNull string reads as the empty string, so a stored empty value and an
			// absent one look the same here; IsPresent tells them apart only for imported data.
			get { object rval = storage["AddressField1"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["AddressField1"] = value; ChangedField("AddressField1"); }
		}

		public string AddressField2
		{
			get { object rval = storage["AddressField2"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["AddressField2"] = value; ChangedField("AddressField2"); }
		}

		public string AddressField3
		{
			get { object rval = storage["AddressField3"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["AddressField3"] = value; ChangedField("AddressField3"); }
		}

		public string AddressField4
		{
			get { object rval = storage["AddressField4"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["AddressField4"] = value; ChangedField("AddressField4"); }
		}

		public string AddressField5
		{
			get { object rval = storage["AddressField5"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["AddressField5"] = value; ChangedField("AddressField5"); }
		}

		public bool SetCurrentLocation
		{
			get { object rval = storage["SetCurrentLocation"]; return (rval == DBNull.Value || rval == null) ? false : (bool)rval; }
			set { storage["SetCurrentLocation"] = value; ChangedField("SetCurrentLocation"); }
		}

		public string Filter
		{
			get { object rval = storage["Filter"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["Filter"] = value; ChangedField("Filter"); }
		}

		public string _CreatedBy
		{
			get { object rval = storage["_CreatedBy"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}

		public DateTime _CreatedDate
		{
			// An absent date reads as Utility.NullDate instead of throwing.
			get { object rval = storage["_CreatedDate"]; return (rval == DBNull.Value || rval == null) ? Utility.NullDate : (DateTime)rval; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}

		public string _ModifiedBy
		{
			get { object rval = storage["_ModifiedBy"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}

		public DateTime _ModifiedDate
		{
			get { object rval = storage["_ModifiedDate"]; return (rval == DBNull.Value || rval == null) ? Utility.NullDate : (DateTime)rval; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}

		public string ID
		{
			get { object rval = storage["ID"]; return (rval == DBNull.Value || rval == null) ? "" : (string)rval; }
			set { storage["ID"] = value; ChangedField("ID"); }
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		// Query structures
		[CeliumGenerated()]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is copied into a list, extended and written back as a new array, so each
				// call grows it by one; if Fields is null, an empty list is started.
				System.Collections.Generic.List<FieldReference> list = (Fields==null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				list.Add(fr);
				this.Fields = list.ToArray();
			}
		}
		
		// base field
		[CeliumGenerated()]
		public class BaseField
		{
			private string field;
			
			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Lets a field object stand in wherever a field name string is expected, as
			/// IsPresent(BaseField) does.
			/// </summary>
			public static implicit operator string (BaseField bf)
			{
				return bf.field;
			}
		}

		// child field types

		[CeliumGenerated()]
		public class ShowLongLatField: BaseField
		{
			public ShowLongLatField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class AddressField1Field: BaseField
		{
			public AddressField1Field(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class AddressField2Field: BaseField
		{
			public AddressField2Field(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class AddressField3Field: BaseField
		{
			public AddressField3Field(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class AddressField4Field: BaseField
		{
			public AddressField4Field(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class AddressField5Field: BaseField
		{
			public AddressField5Field(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class SetCurrentLocationField: BaseField
		{
			public SetCurrentLocationField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class FilterField: BaseField
		{
			public FilterField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class IDField: BaseField
		{
			public IDField(string a) : base(a) {}
		}

		// predicate
		[CeliumGenerated()]
		public class Predicate
		{
			/// <summary>
			/// Holds the finished condition text built by one of the Pred methods.
			/// </summary>
			public string Text;
		}
		
		// predicate generation methods
		[CeliumGenerated()]
		public class Pred
		{

			public static Predicate ShowLongLat(bool val)
			{
				string delim = "";
				Predicate pred = new Predicate(); 
				// Booleans are not quoted: ShowLongLat(true) gives the text ShowLongLat =True.
				pred.Text = "ShowLongLat =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate AddressField1(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				// Strings are wrapped in double quotes as given: AddressField1("Main") gives
				// AddressField1 ="Main". A null value throws NullReferenceException at
				// val.ToString().
				pred.Text = "AddressField1 =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate AddressField2(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "AddressField2 =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate AddressField3(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "AddressField3 =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate AddressField4(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "AddressField4 =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate AddressField5(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "AddressField5 =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate SetCurrentLocation(bool val)
			{
				string delim = "";
				Predicate pred = new Predicate(); 
				pred.Text = "SetCurrentLocation =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate Filter(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "Filter =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate _CreatedBy(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				// The date is written with DateTime.ToString(), so its format follows the current
				// culture, and it is quoted the same way as strings.
				pred.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				
				return pred;
			}
			public static Predicate ID(string val)
			{
				string delim = "\"";
				Predicate pred = new Predicate(); 
				pred.Text = "ID =" + delim + val.ToString() + delim;
				
				return pred;
			}
		}

		// field references
		[CeliumGenerated()]
		public class Fields
		{
			/// <summary>
			/// Each static reference carries the same name the matching property uses as its
			/// storage key, so it can be passed to IsPresent or QueryRequest.AddField.
			/// </summary>
			public static ShowLongLatField ShowLongLat = new ShowLongLatField("ShowLongLat");
			public static AddressField1Field AddressField1 = new AddressField1Field("AddressField1");
			public static AddressField2Field AddressField2 = new AddressField2Field("AddressField2");
			public static AddressField3Field AddressField3 = new AddressField3Field("AddressField3");
			public static AddressField4Field AddressField4 = new AddressField4Field("AddressField4");
			public static AddressField5Field AddressField5 = new AddressField5Field("AddressField5");
			public static SetCurrentLocationField SetCurrentLocation = new SetCurrentLocationField("SetCurrentLocation");
			public static FilterField Filter = new FilterField("Filter");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
	}
}
