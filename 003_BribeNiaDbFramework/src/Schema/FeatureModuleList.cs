/*
 * Represents one FeatureModuleList record whose field values, change status and set of changed
 * field names all live in a single XmlInfoSet store. The typed properties read from that store,
 * defaulting absent values, and every setter records the field through ChangedField, which also
 * marks the record Updated. ImportData fills the store from another node, either copied or
 * adopted, and notes which schema fields arrived with data for IsPresent. GetChanges builds a
 * record holding just the recorded fields. Nested helpers give typed field tokens, quoted
 * predicate text and query field lists.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FeatureModuleList")]
	[CeliumGenerated]
	public class FeatureModuleList : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFeatureModuleList
	{
		/// <summary>
		/// Key in the store under which ChangedField keeps a Hashtable of modified field names;
		/// GetChanges reads it back.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		public bool ChangesOnly = false;
		
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData, so fields assigned through the setters do not count as
		/// present.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		#region Constructors

		public FeatureModuleList(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FeatureModuleList";

			App = app;
		}

		public FeatureModuleList(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		// no parameters, so no proper schema specified
		public FeatureModuleList()
		{
		}

		public FeatureModuleList(IDataSource source) : this(source, true) 
		{
		}

		public FeatureModuleList(IDataSource source, bool copy)
		{
			// Storage is created before ImportData because the Schema and SchemaElementName
			// getters it reads go through storage; afterwards both are taken from the source and
			// override whatever the copy picked up.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		#endregion

		public FeatureModuleList GetChanges()
		{
			// The result carries the same schema and element but starts with no field values.
			FeatureModuleList res = new FeatureModuleList(Schema, Schema.FindElement(SchemaElementName));
			res.ChangesOnly = true;

			// An unmodified record yields the empty result, and so does a modified one with no
			// changed-fields table in its store.
			if (ChangeStatus == ChangeStatus.Unmodified) 
				return res;

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changed = (Hashtable)storage[ChangedFieldsID];
				// Only the fields named in the table are copied, so after setting EditionRef alone
				// the result holds EditionRef and nothing else; the status and the table itself
				// are not copied.
				foreach (string key in changed.Keys)
				{
					res.storage[key] = this.storage[key];
				}

				return res;
			}
			
			return res;
		}

		public ChangeStatus ChangeStatus
		{
			get
			{
				// A store with no status entry, such as freshly imported data, counts as
				// Unmodified.
				if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unmodified;

				return (ChangeStatus)storage["___ChangeStatus"];
			}
			
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		#region IDataSource Members
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		#endregion

		public bool IsPresent(FeatureModuleList.BaseField field) { return IsPresent((string)field); }

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FeatureModuleList");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FeatureModuleList").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData)
		{
			// Anything other than a single node is refused with InvalidCastException.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet newData = new XmlInfoSet();
				// also import schema and node parameters
				newData.Schema = Schema;
				newData.SchemaElementName = SchemaElementName;
				// The changed-fields key goes to the store's import as well; with copyData false
				// the node is adopted directly and must be an XmlInfoSet.
				newData.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = newData;
			}
			else
				storage = (XmlInfoSet)data;

			// The field list comes from the source's own schema element, and a field is marked
			// present only when the source has child data under its name.
			foreach (Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(f.Name) != null)
					initializedFields[f.Name] = true;
			}
		}
		#region Group By Handling
		#region Property List
	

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
		#endregion	// property list
		#endregion	// groupby

		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Updated;
			// The table is created lazily, whether the slot is null or DBNull, and a name set
			// twice is still a single key.
			if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
			{
				storage[ChangedFieldsID] = new Hashtable();
			}

			Hashtable ht = (Hashtable)storage[ChangedFieldsID];
			ht[fieldName] = true;
		}


		public FeatureModuleListTypeServices Services(IApplicationRepository app)
		{
			return new FeatureModuleListTypeServices(app.Host);
		}


		#region Schema Elements

			#region EditionRef 
			public string EditionRef
			{
				get
				{
					// A missing or DBNull value reads as an empty string, so a blank value cannot
					// be told apart from an absent one here; IsPresent can.
					object value = storage["EditionRef"];
					if ((value == null) || (value == DBNull.Value))
						return "";
					else
						return (string)value;
				}
				set
				{
					// The value is stored before ChangedField runs, which marks the record Updated
					// and adds the name to the changed-fields table.
					storage["EditionRef"] = value;
					ChangedField("EditionRef");
				}
			}
			#endregion

			#region _CreatedBy 
			public string _CreatedBy
			{
				get
				{
					object value = storage["_CreatedBy"];
					if ((value == null) || (value == DBNull.Value))
						return "";
					else
						return (string)value;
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
					object value = storage["_CreatedDate"];
					// A missing or DBNull date reads as Utility.NullDate instead of throwing on
					// the cast.
					if ((value == null) || (value == DBNull.Value))
						return Utility.NullDate;
					else
						return (DateTime)value;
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
					object value = storage["_ModifiedBy"];
					if ((value == null) || (value == DBNull.Value))
						return "";
					else
						return (string)value;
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
					object value = storage["_ModifiedDate"];
					if ((value == null) || (value == DBNull.Value))
						return Utility.NullDate;
					else
						return (DateTime)value;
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
					object value = storage["ID"];
					if ((value == null) || (value == DBNull.Value))
						return "";
					else
						return (string)value;
				}
				set
				{
					storage["ID"] = value;
					ChangedField("ID");
				}
			}
			#endregion

		#endregion	// schema elements
		#region Global Custom Fields
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
		#endregion // Global Custom Fields

		#region QueryRequest
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is replaced by a new array instead of being changed in place, so two
				// existing entries plus this call leave three, with the new one last.
				List<FieldReference> fieldList = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fieldRef = new FieldReference((string)field);
				fieldRef.AggregateType = aggType;
				fieldList.Add(fieldRef);
				Fields = fieldList.ToArray();
			}
		}
		#endregion // QueryRequest

		#region BaseField
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// This conversion lets typed field tokens be passed wherever a field name string is
			/// expected, as in Sort and IsPresent.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		#endregion

		#region Field objects
		[CeliumGenerated]
		public class EditionRefField : BaseField
		{
			public EditionRefField(string a) : base(a) {}
		}	
	
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}	
	
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}	
	
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}	
	
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}	
	
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}	
	
		#endregion // Field objects	

		#region Predicate Objects

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate EditionRef(string val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				// Builds text of the form name, space, equals sign, then the value in double
				// quotes, so EditionRef("x") gives EditionRef ="x"; the value goes in unescaped.
				item.Text = "EditionRef =" + quote + val.ToString() + quote;
				return item;
			}

			public static Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				item.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return item;
			}

			public static Predicate _CreatedDate(System.DateTime val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				// DateTime.ToString uses the current culture, so the same date can produce
				// different predicate text on different machines.
				item.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return item;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				item.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return item;
			}

			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				item.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return item;
			}

			public static Predicate ID(string val)
			{
				string quote = "\"";
				Predicate item = new Predicate();
				item.Text = "ID =" + quote + val.ToString() + quote;
				return item;
			}

		}

		#endregion // Predicate Objects
		
		#region Field
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// One shared token per schema field, passed to Sort, Find, IsPresent and
			/// QueryRequest.AddField.
			/// </summary>
			public static EditionRefField EditionRef = new EditionRefField("EditionRef");
			
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			
			public static IDField ID = new IDField("ID");
		
			public Fields() 
			{
			}
		}
		#endregion
	}
}
