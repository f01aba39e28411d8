/*
 * Defines a check-in record type that is bound to a schema element, a list type that wraps an
 * XmlSequence of such records, and a services type that holds a query host. The record stores
 * typed fields in an XmlInfoSet, and its setters record the names of changed fields inside that
 * storage. The sequence wraps items as records on demand and stamps ChangeStatus in each item's
 * storage: INSERT when it is added or inserted, CHANGED when its slot is assigned, DELETE when it
 * is removed. Sequence GetChanges walks every item and collects changed-field copies of those
 * whose status is not NONE. The indexer is 1-based, while the underlying sequence is 0-based.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using ZenriNex;
	using System.Xml.Serialization;
	using static ZenriNex.QuerySource;
	using System.Collections.Generic;
	
	using System.Drawing.Design;
	

	/// <summary>
	/// Holds only the host it is given.
	/// </summary>
	[CeliumGeneratedAttribute]
	public class _Dbf_VersionsCheckInTypeServices 
	{
		private ZenriNex.IQueryEngineHost host;

		public static _Dbf_VersionsCheckInTypeServices Instance(AppObjects app)
		{
			// Builds a new instance on every call; nothing is cached.
			return new _Dbf_VersionsCheckInTypeServices(app.Host);
		}

		public _Dbf_VersionsCheckInTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	[CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Dbf_VersionsCheckIn")]
	public class _Dbf_VersionsCheckInSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// All content lives here. Count, Schema and SchemaElementName read it directly, so every
		/// constructor either creates it or gets it from ImportData.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// Set to true on the sequence that GetChanges returns.
		/// </summary>
		public bool ChangesOnly = false;

		public static implicit operator _Dbf_VersionsCheckInSequence(Array arr)
		{
			// A null or empty array converts to null rather than to an empty sequence, so callers
			// must check the result.
			if (arr == null || arr.Length == 0) return null;
			_Dbf_VersionsCheckInSequence seq = new _Dbf_VersionsCheckInSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(_Dbf_VersionsCheckIn);
		}


		// Constructors
		public _Dbf_VersionsCheckInSequence(IApplicationRepository app)
		{
			// The sequence is created before Schema is assigned, because that setter writes
			// through to it.
			sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;

			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_Dbf_VersionsCheckIn";
		}

		public _Dbf_VersionsCheckInSequence()
		{
			sequence = new XmlSequence();
		}

		public _Dbf_VersionsCheckInSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public _Dbf_VersionsCheckInSequence(IDataSource source) : this(source, true)
		{
		}

		public _Dbf_VersionsCheckInSequence(IDataSource source, bool copy)
		{
			// No sequence is created here. ImportData either assigns one or throws.
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, _Dbf_VersionsCheckIn.BaseField field)
		{
			// Passes a two-element argument array to the base Sort. For example, Sort(true,
			// _Dbf_VersionsCheckIn.Fields.ID) passes {true, "ID"}.
			Sort(new object[] {ascDesc, (string)field});
		}
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			// Returns the live sequence, not a copy.
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is first wrapped in a one-item sequence, so both nodes and sequences
			// can be imported.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] {data});

			// Copy mode requires a sequence, throwing InvalidCastException otherwise, and fills a
			// fresh XmlSequence. Without copying, the object must itself be an XmlSequence, and it
			// is shared with the caller.
			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				
				XmlSequence temp = new XmlSequence(false);
				temp.ImportData(data as IDataSourceSequence);
				sequence = temp;
			}
			else
				sequence = (XmlSequence)data;
		}


		// Interface/Include Properties
		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}

		public _Dbf_VersionsCheckIn this[int index]
		{
			get
			{
				// The index is 1-based, so this[1] reads sequence[0]. The record wraps the stored
				// item without copying, so its setters edit the item in this sequence.
				_Dbf_VersionsCheckIn a = new _Dbf_VersionsCheckIn(sequence[index-1] as IDataSource, false);
				return a;
			}
			set
			{
				// The record is marked CHANGED in its own storage before its exported data
				// replaces the slot.
				value.ChangeStatus = ChangeStatus.CHANGED;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(_Dbf_VersionsCheckIn item)
		{
			// The INSERT flag is written into the item's storage before that storage is appended.
			item.ChangeStatus = ChangeStatus.INSERT;
			sequence.Add(item.ExportData());
		}

		public _Dbf_VersionsCheckIn Find(_Dbf_VersionsCheckIn.BaseField field, object val)
		{
			// Returns null when nothing matches. Otherwise it returns a non-copying wrapper, so
			// edits apply to the stored item.
			IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
			if (node == null) return null;
			return new _Dbf_VersionsCheckIn(node, false);
		}


		public void Insert(int position, _Dbf_VersionsCheckIn item)
		{
			item.ChangeStatus = ChangeStatus.INSERT;
			// The position is passed straight through to the sequence and is not shifted like the
			// indexer's.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(_Dbf_VersionsCheckIn item)
		{
			// The DELETE flag stays in the item's storage after removal.
			item.ChangeStatus = ChangeStatus.DELETE;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(_Dbf_VersionsCheckIn item)
		{
			return sequence.IndexOf(item.ExportData());
		}

	
		public _Dbf_VersionsCheckInSequence GetChanges()
		{
			// The result has no schema binding.
			_Dbf_VersionsCheckInSequence changes = new _Dbf_VersionsCheckInSequence();
			changes.ChangesOnly = true;
			
			foreach (IDataSourceNode item in sequence)
			{
				// Each item is copied into a new record before its status is read.
				_Dbf_VersionsCheckIn node = new _Dbf_VersionsCheckIn(item);
				if (node.ChangeStatus != ChangeStatus.NONE )
				{
					// Add stamps each change copy INSERT, so every entry in the result carries
					// INSERT, whatever status its source item had. Each copy holds only the
					// recorded changed fields.
					changes.Add(node.GetChanges());
				}
			}
			return changes;
		}
	}

	

	/// <summary>
	/// One check-in record. Its status and changed-field names are kept inside its storage, so a
	/// non-copying wrapper and the sequence it came from share the same change tracking.
	/// </summary>
	[CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Dbf_VersionsCheckIn")]
	public class _Dbf_VersionsCheckIn : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_Dbf_VersionsCheckIn 
	{
		/// <summary>
		/// Storage key for the Hashtable of changed field names. It is also passed along when
		/// ImportData copies.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public Boolean ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData, from fields the source had data for.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();


		// Constructors
		public _Dbf_VersionsCheckIn(IApplicationRepository app)
		{
			// Storage is created first because the schema setters write through to it.
			storage = new XmlInfoSet();
			host = app.Host;

			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "_Dbf_VersionsCheckIn";
			App = app;
		}

		/// <summary>
		/// GetChanges uses this constructor to create an empty record with the same binding. No
		/// host or App is set.
		/// </summary>
		public _Dbf_VersionsCheckIn(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public _Dbf_VersionsCheckIn()
		{
		}

		public _Dbf_VersionsCheckIn(IDataSource source) : this(source, true)
		{
		}

		public _Dbf_VersionsCheckIn(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// The schema is bound after ImportData, because ImportData replaces storage.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public _Dbf_VersionsCheckIn GetChanges()
		{
			_Dbf_VersionsCheckIn changes = new _Dbf_VersionsCheckIn(Schema, Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;

			// An unchanged record yields an empty copy.
			if (ChangeStatus == ChangeStatus.NONE)
				return changes;

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];

				// copy stored fields into a new object
				foreach (string field in changedFields.Keys)
				{
					// Only keys recorded by ChangedField are copied, so setting ChangeDescription
					// alone gives a result holding just that field.
					changes.storage[field] = this.storage[field];
				}

				return changes;
			}
			else
			{
				// nothing was changed
				return changes;
			}
		}
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A record with no stored status reports NONE.
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NONE;
				return  (ChangeStatus)storage["___ChangeStatus"];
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

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// Setters do not update this table, so a field assigned after import still reports
			// false.
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks up the element by its fixed schema identifier through the host on every call.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_Dbf_VersionsCheckIn");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("_Dbf_VersionsCheckIn").FindField(fieldName);
		}


		// Interface Methods
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Non-node input throws InvalidCastException before storage changes.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			if (copyData)
			{
				// Copying gives independent storage. Without copying, the source XmlInfoSet itself
				// becomes storage and edits reach it.
				XmlInfoSet temp = new XmlInfoSet();
				temp.Schema = Schema;
				temp.SchemaElementName = SchemaElementName;
				temp.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = temp;
			}
			else
				storage = (XmlInfoSet)data;


			// A field is marked present when the source schema lists it and the source returns
			// non-null data for it. Marks from earlier imports are never cleared.
			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) 
			{
				if(data.GetChildData(field.Name) != null) 
				{
					initializedFields[field.Name] = true;
				}
			}
		}


		// Interface/Include Properties
		public override Schema Schema
		{
			get
			{
				// Schema and SchemaElementName delegate to storage, so they change when ImportData
				// swaps it.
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

		// Nested Classes
		[CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(_Dbf_VersionsCheckIn.BaseField field, ZenriNex.AggregateType aggType)
			{
				// Appends to a copy of the Fields array, starting empty when it is null, and
				// stores a new array. Repeated fields are kept twice.
				List<ZenriNex.FieldReference> fields = (this.Fields == null) ? new List<ZenriNex.FieldReference>() :
					new List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference(field);
				fieldRef.AggregateType = aggType;

				fields.Add(fieldRef);
				this.Fields = fields.ToArray();
			}
		}

		[CeliumGeneratedAttribute]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string(BaseField bf)
			{
				// Converts a descriptor to its field name, for example Fields.ChangeDescription to
				// "ChangeDescription".
				return bf.field;
			}
		}

		[CeliumGeneratedAttribute]
		public class ChangeDescriptionField : BaseField
		{
			public ChangeDescriptionField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}

		[CeliumGeneratedAttribute]
		public class Predicate 
		{
			public string Text = null;

		}

		[CeliumGeneratedAttribute]
		public class Pred 
		{
            public static Predicate ChangeDescription(String val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// The value is placed between double quotes as-is, so ChangeDescription("x") gives
				// ChangeDescription ="x". A null argument throws NullReferenceException.
				pred.Text = "ChangeDescription =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _CreatedBy(String val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _CreatedDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// Dates are quoted and use DateTime.ToString under the current culture.
				pred.Text = "_CreatedDate =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _ModifiedBy(String val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _ModifiedDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate ID(String val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() +  quote;
				return pred;
			}
		}
	
		[CeliumGeneratedAttribute]
		public class Fields
		{
            /// <summary>
            /// Each descriptor's name matches the storage key that its property uses.
            /// </summary>
            public static ChangeDescriptionField ChangeDescription = new ChangeDescriptionField("ChangeDescription");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
		}

        public _Dbf_VersionsCheckInTypeServices Services(IApplicationRepository app)
        {
            // Creates a new services object from the given app's host on each call.
            return new _Dbf_VersionsCheckInTypeServices(app.Host);
        }

        public string ChangeDescription
        {
            get
            {
                object val = storage["ChangeDescription"];
                // A missing or DBNull value reads as an empty string, so unset and empty look the
                // same here.
                return (val == null || val == DBNull.Value) ? (string)"": (string)val;
            }
            set
            {
                storage["ChangeDescription"] = value;
                ChangedField("ChangeDescription");
            }
        }
        public string _CreatedBy
        {
            get
            {
                object val = storage["_CreatedBy"];
                return (val == null || val == DBNull.Value) ? (string)"": (string)val;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        public DateTime _CreatedDate
        {
            get
            {
                object val = storage["_CreatedDate"];
                // A missing date reads as Utility.NullDate.
                return (val == null || val == DBNull.Value) ? (DateTime)Radeo.Utilities.Utility.NullDate : (DateTime)val;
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
                return (val == null || val == DBNull.Value) ? (string)"": (string)val;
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
                return (val == null || val == DBNull.Value) ? (DateTime)Radeo.Utilities.Utility.NullDate : (DateTime)val;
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
                return (val == null || val == DBNull.Value) ? (string)"": (string)val;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        public override void ChangedField(string fieldName)
        {
            // Every call overwrites the stored status with CHANGED.
            ChangeStatus = ChangeStatus.CHANGED;

            // keep track of the changing fields in a separate hash table
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();

            // The table is created lazily when storage holds null or DBNull under the key, and
            // repeated names collapse to one entry.
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Forwards the interface's single-argument import to the base class.
            base.ImportData(data);
        }
	}
}
