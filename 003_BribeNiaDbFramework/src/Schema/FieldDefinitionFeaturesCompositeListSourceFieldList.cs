/*
 * Wraps one schema record whose values all live in an XmlInfoSet storage, exposing them as typed
 * properties. Each property setter writes into storage and calls ChangedField, which sets the
 * change status and records the field name in a hashtable kept inside storage itself. GetChanges
 * later copies just those recorded fields into a new record. ImportData either copies a source
 * node into fresh storage or adopts it directly, and notes which schema fields held data so
 * IsPresent can answer. Nested helpers supply field-name tokens, predicate text builders and a
 * query request that appends aggregated field references.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	/// <summary>
	/// Summary description for FieldDefinitionFeaturesCompositeListSourceFieldList
	/// </summary>
	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27" , TypeName=@"FieldDefinitionFeaturesCompositeListSourceFieldList")]
	public class FieldDefinitionFeaturesCompositeListSourceFieldList : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesCompositeListSourceFieldList
	{
	  
		public FieldDefinitionFeaturesCompositeListSourceFieldList(IApplicationRepository app)
		{
			// Schema and SchemaElementName forward to storage, so storage has to exist before they
			// are set.
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesCompositeListSourceFieldList";
			this.App = app;
		}
		#region Changed
		/// <summary>
		/// Reserved key under which the set of changed field names is kept inside storage, so the
		/// change record travels with the data; GetChanges reads it back.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Builds an empty record for a given schema and type, taking the element name from
		/// ctype.Name; GetChanges uses it to make its result. Host and App stay unset here.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSourceFieldList(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Creates no storage of its own; ImportData assigns one.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSourceFieldList()
		{
		}
		/// <summary>
		/// Defaults to copying the source.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSourceFieldList(IDataSource source): this(source, true){}
		public FieldDefinitionFeaturesCompositeListSourceFieldList(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			// When copy is false, storage becomes the source object itself, so later edits through
			// this wrapper change the source too.
			ImportData(source, copy);
			// Throws InvalidCastException if the source does not implement IProvidesSchema.
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// GetChanges sets this on the records it returns.
		/// </summary>
		public bool ChangesOnly;
		#endregion
		/// <summary>
		/// Set only by the IApplicationRepository constructor.
		/// </summary>
		private IQueryEngineHost host;
		#region Fields
		  
		/// <summary>
		/// Holds a field name; the implicit string conversion lets a field token be passed where a
		/// name is expected, as in IsPresent and FieldReference. Converting a null token throws
		/// NullReferenceException.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string  field)
			{
				this.field = field;
			}
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
	  
		/// <summary>
		/// Per-field subclasses add nothing but the name; their shared instances live in Fields.
		/// </summary>
		[CeliumGenerated]
		public class FieldField: BaseField
			{
				public FieldField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class TargetFieldField: BaseField
			{
				public TargetFieldField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class ContinueField: BaseField
			{
				public ContinueField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class PosField: BaseField
			{
				public PosField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class _CreatedByField: BaseField
			{
				public _CreatedByField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class _CreatedDateField: BaseField
			{
				public _CreatedDateField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class _ModifiedByField: BaseField
			{
				public _ModifiedByField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class _ModifiedDateField: BaseField
			{
				public _ModifiedDateField(string a) : base(a){}
			}
		[CeliumGenerated]
		public class IDField: BaseField
			{
				public IDField(string a) : base(a){}
			}
		#endregion
		#region Predicate
		/// <summary>
		/// Holds the text of one comparison condition.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		
		/// <summary>
		/// Builds "Name =value" text. String and DateTime values are wrapped in double quotes, bool
		/// and double are not: Field("abc") gives Field ="abc", Pos(2.5) gives Pos =2.5. A null
		/// string argument throws on ToString.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
		  
			public static Predicate Field(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "Field =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate TargetField(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "TargetField =" +delim + val.ToString() + delim;
				return p;
			}
			
			/// <summary>
			/// bool.ToString yields "True" or "False", so Continue(true) gives Continue =True.
			/// </summary>
			public static Predicate Continue(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "Continue =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate Pos(double val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "Pos =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate _CreatedBy(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" +delim + val.ToString() + delim;
				return p;
			}
			
			/// <summary>
			/// The date is formatted with DateTime.ToString under the current culture, then quoted.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate _ModifiedBy(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" +delim + val.ToString() + delim;
				return p;
			}
			
			public static Predicate ID(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" +delim + val.ToString() + delim;
				return p;
			}
		}
		#endregion
		#region Fields
		
		/// <summary>
		/// Static tokens whose string values equal the storage keys used by the properties below.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static FieldField Field = new FieldField("Field");
		  
			public static TargetFieldField TargetField = new TargetFieldField("TargetField");
		  
			public static ContinueField Continue = new ContinueField("Continue");
		  
			public static PosField Pos = new PosField("Pos");
		  
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		  
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		  
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		  
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		  
			public static IDField ID = new IDField("ID");
		}
		#endregion
		
		[CeliumGenerated]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			//selects fields and adds agg functions
			public new void AddField(BaseField field, AggregateType aggType)
			{
			  
				// Copies the existing Fields array, or starts empty when it is null, appends one
				// reference and writes back a new array. Because of "new", a call through a
				// base-typed reference reaches the base AddField instead.
				System.Collections.Generic.List<FieldReference> fields = (this.Fields == null) ?
					new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				var f = new FieldReference(field);
				f.AggregateType = aggType;
				fields.Add(f);
				this.Fields = fields.ToArray();
			}
		}
	  
		/// <summary>
		/// Checks if the field is initialized
		/// </summary>
		/// <param name="field">A field within the ElementFieldList structure.</param>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		/// <summary>
		/// Checks if the field is initialized
		/// </summary>
		/// <param name="field">A field within the ElementFieldList structure.</param>
		public bool IsPresent(string fieldName)
		{
		  // True only for fields ImportData found data for; property setters do not add to this
		  // table, so a field set but never imported reports false.
		  return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Keyed by field name; the value stored is always true.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
	  
		/// <summary>
		/// Looks the element up by the fixed schema namespace and element name; "new" hides any
		/// base static of the same name.
		/// </summary>
		public new static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListSourceFieldList");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
		  return
			app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListSourceFieldList").
			  FindField(fieldName);
		}
	  
		/// <summary>
		/// Accepts only an IDataSourceNode. Copy mode builds a fresh XmlInfoSet carrying this
		/// record's schema and element name; otherwise the source itself becomes storage.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode ))
				throw new System.InvalidCastException();
			if (copyData)
			{
				XmlInfoSet xml = new XmlInfoSet();
				xml.Schema = this.Schema;
				xml.SchemaElementName = this.SchemaElementName;
				xml.ImportData(data as IDataSourceNode , ChangedFieldsID);
				storage = xml;
			}
			else
			{
				// A node that is not an XmlInfoSet throws InvalidCastException here.
				storage = (XmlInfoSet)data;
			}
			// Uses the source's schema and element. Entries are only added, never cleared, so
			// importing twice leaves the union of both sources' present fields.
			foreach (Schema.ElementField  ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(ef.Name) != null)
					initializedFields[ef.Name] = true;			
		}
		/// <summary>
		/// Both Schema and SchemaElementName live in storage, so replacing storage in ImportData
		/// changes what they return.
		/// </summary>
		public override Schema Schema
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
		public override string SchemaElementName
		{
			get
			{
				return storage.SchemaElementName;
			}
			set
			{
				storage.SchemaElementName = value;
			}
		}
		/// <summary>
		/// Always sets status to Change, so a record that was marked New and is then edited reads
		/// Change. The hashtable is created lazily when the key is missing or DBNull; because names
		/// are keys, setting one field twice records a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Change;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			var ch = storage[ChangedFieldsID] as Hashtable;
			ch[fieldName] = true;
		}
		

		
		
			#region Services
			public FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices Services(IApplicationRepository app)
			{
				// A new services object is built on each call from app.Host.
				return new FieldDefinitionFeaturesCompositeListSourceFieldListTypeServices(app.Host);
			}
		  
			#endregion

		#region Properties
		  
		/// <summary>
		/// Each getter maps null or DBNull to a default (here ""); a stored value of another type
		/// makes the cast throw. Each setter writes, then records the change: Field = "x" stores
		/// "x", adds Field to the changed set and sets status Change.
		/// </summary>
		public string Field
		{
			get
			{
				object val = storage["Field"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["Field"] = value;
				ChangedField("Field");
			}
		}
		  
		public string TargetField
		{
			get
			{
				object val = storage["TargetField"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["TargetField"] = value;
				ChangedField("TargetField");
			}
		}
		  
		/// <summary>
		/// Unset reads as false.
		/// </summary>
		public bool Continue
		{
			get
			{
				object val = storage["Continue"];
				if (val == null || val == DBNull.Value)
					return false;
				return (bool)val;
			}
			set
			{
				storage["Continue"] = value;
				ChangedField("Continue");
			}
		}
		  
		/// <summary>
		/// Unset reads as 0.
		/// </summary>
		public double Pos
		{
			get
			{
				object val = storage["Pos"];
				if (val == null || val == DBNull.Value)
					return 0d;
				return (double)val;
			}
			set
			{
				storage["Pos"] = value;
				ChangedField("Pos");
			}
		}
		  
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		  
		/// <summary>
		/// Unset reads as Utility.NullDate rather than DateTime.MinValue.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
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
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		  
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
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
				if (val == null || val == DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
	
		#endregion
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// Routes to BaseNode's one-argument ImportData, not to this class's two-argument
			// override.
			base.ImportData(data);
		}

		/// <summary>
		/// Copies only the fields named in the changed set. After setting Field and Pos, the result
		/// holds just those two values. Neither the status key nor the changed set is copied, so
		/// the result's ChangeStatus reads Nothing and a second GetChanges on it returns an empty
		/// record.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSourceFieldList GetChanges()
		{
			FieldDefinitionFeaturesCompositeListSourceFieldList retVal = new FieldDefinitionFeaturesCompositeListSourceFieldList(this.Schema, this.Schema.FindElement(SchemaElementName));
			retVal.ChangesOnly = true;
			// An unchanged record yields an empty result.
			if (ChangeStatus == ZenriNex.ChangeStatus.Nothing)
				return retVal;
			// The status may be set directly, for example to New, without any field having been
			// changed; then no changed set exists and the empty result is returned.
			if (storage.Contains(ChangedFieldsID))
			{
			  
				var change = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in change.Keys)
					retVal.storage[key] = storage[key];
				return retVal;
			}
			return retVal;
		}
		/// <summary>
		/// Stored under its own key in storage so the status goes with the exported data. A missing
		/// key reads as Nothing, and a value of another type makes the cast throw.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.Nothing;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ISupportsSaxda.ExportData()
		{
			// Returns whatever BaseNode exports.
			return base.ExportData();
		}
	}
}
