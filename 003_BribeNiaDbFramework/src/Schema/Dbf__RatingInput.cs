/*
 * Wraps one rating-input record. Its typed properties read and write an XmlInfoSet held in the
 * inherited storage. Missing or DBNull values read back as 0, an empty string or Utility.NullDate.
 * Each setter writes its value and then calls ChangedField, which marks the record CHANGED and
 * adds the field name to a Hashtable kept inside storage. GetChanges then copies only those fields
 * into a fresh instance. ImportData swaps in new storage and fills a separate presence table that
 * IsPresent consults. The nested Fields, Pred and QueryRequest types turn field names into query
 * field references and equality predicate text.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using ZenriNex;
	using System.Xml.Serialization;
	using static ZenriNex.QuerySource;
	using System.Collections.Generic;
	

	[CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Dbf__RatingInput")]
	public class Dbf__RatingInput : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IDbf__RatingInput 
	{
		/// <summary>
		/// Key under which the changed-field Hashtable sits inside storage. Because it lives in
		/// storage, it is shared wherever that storage is shared. It is also passed to
		/// XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on the partial records that GetChanges returns.
		/// </summary>
		public Boolean ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Names of the fields that had data at import time. Property setters never add to it, so
		/// IsPresent reports only what ImportData saw.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();


		// Constructors
		public Dbf__RatingInput(IApplicationRepository app)
		{
			// Storage must exist before Schema and SchemaElementName are assigned, because both
			// setters write through to it.
			storage = new XmlInfoSet();
			host = app.Host;

			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "Dbf__RatingInput";
			App = app;
		}

		/// <summary>
		/// GetChanges uses this constructor to bind an empty record to a schema and element, with
		/// no host or App.
		/// </summary>
		public Dbf__RatingInput(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public Dbf__RatingInput()
		{
		}

		public Dbf__RatingInput(IDataSource source) : this(source, true)
		{
		}

		public Dbf__RatingInput(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// ImportData replaces storage, so the schema binding is applied after it. If set
			// earlier, it would land on the XmlInfoSet that was just discarded.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public Dbf__RatingInput GetChanges()
		{
			// The result is always a new instance bound to the same schema, even when nothing
			// changed.
			Dbf__RatingInput changes = new Dbf__RatingInput(Schema, Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;

			// A record whose status is NONE yields an empty copy, even if a changed-field table is
			// present.
			if (ChangeStatus == ChangeStatus.NONE)
				return changes;

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];

				// copy stored fields into a new object
				foreach (string field in changedFields.Keys)
				{
					// For example, after setting YourRating and ID, only those two keys are
					// copied, and every other field of the result stays unset.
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
				// A record that never had a status stored, such as a newly built one, reports
				// NONE.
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

		/// <summary>
		/// True only for fields the last import found data for. A value assigned later through a
		/// setter does not count.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Resolves the schema through the host by its fixed identifier on every call.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Dbf__RatingInput");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Dbf__RatingInput").FindField(fieldName);
		}


		// Interface Methods
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted. Anything else throws InvalidCastException before
			// storage is touched.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			if (copyData)
			{
				// Copy mode builds a new XmlInfoSet under this object's current schema binding, so
				// later edits stay off the source. Without copying, the source object itself
				// becomes storage and edits reach it.
				XmlInfoSet temp = new XmlInfoSet();
				temp.Schema = Schema;
				temp.SchemaElementName = SchemaElementName;
				temp.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = temp;
			}
			else
				storage = (XmlInfoSet)data;


			// Presence is judged against the source's own schema element. A field counts when the
			// source returns non-null child data for it. Entries are only ever added, so fields
			// from an earlier import stay marked.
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
			// Both schema properties delegate to storage, so they follow whichever XmlInfoSet
			// ImportData last installed.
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

		// Nested Classes
		[CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(Dbf__RatingInput.BaseField field, ZenriNex.AggregateType aggType)
			{
				// Starts from an empty list when Fields is null; otherwise it starts from a copy
				// of the current array. Adding the same field twice gives two entries.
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
			/// <summary>
			/// Lets a field descriptor stand in for its name, so (string)Fields.ID gives "ID". A
			/// null descriptor throws NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGeneratedAttribute]
		public class YourRatingField : BaseField
		{
			public YourRatingField(string a) : base(a) {}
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
            public static Predicate YourRating(Double val)
			{
				string quote = "";
				Predicate pred = new Predicate();
				// Numbers go in unquoted and use the current culture's formatting, so
				// YourRating(4.5) gives "YourRating =4.5".
				pred.Text = "YourRating =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _CreatedBy(String val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// String values are placed as-is between double quotes, so _CreatedBy("a") gives
				// _CreatedBy ="a". A null argument throws NullReferenceException from ToString.
				pred.Text = "_CreatedBy =" + quote + val.ToString() +  quote;
				return pred;
			}
            public static Predicate _CreatedDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// Dates are quoted and formatted with DateTime.ToString under the current culture.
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
            /// Shared descriptors whose names match the storage keys used by the properties below.
            /// </summary>
            public static YourRatingField YourRating = new YourRatingField("YourRating");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
		}

        public Dbf__RatingInputTypeServices Services(IApplicationRepository app)
        {
            // Creates a new services object for the given app's host on each call.
            return new Dbf__RatingInputTypeServices(app.Host);
        }

        public double YourRating
        {
            get
            {
                object val = storage["YourRating"];
                // An unset rating and a stored 0 read the same here. Only IsPresent tells imported
                // values apart.
                return (val == null || val == DBNull.Value) ? (double)0 : (double)val;
            }
            set
            {
                storage["YourRating"] = value;
                ChangedField("YourRating");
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
            // Every call sets CHANGED, replacing any INSERT or DELETE status already stored.
            ChangeStatus = ChangeStatus.CHANGED;

            // keep track of the changing fields in a separate hash table
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();

            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            // The table is created on first use. Marking the same field twice leaves a single
            // entry.
            changedFields[fieldName] = true;
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Routes the interface's single-argument import to the base class implementation.
            base.ImportData(data);
        }
	}
}
