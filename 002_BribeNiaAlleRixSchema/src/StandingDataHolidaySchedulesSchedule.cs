/*
 * Wraps one holiday-schedule record whose field values live in an XmlInfoSet storage, keyed by
 * field name, together with two bookkeeping entries: the change status and a table of changed
 * field names. Each property setter writes storage and then calls ChangedField, which marks the
 * record Changed and records the field name. GetChanges later copies just those recorded fields
 * into a new record. ImportData either copies a data source into fresh storage or adopts it
 * directly, then notes which schema fields the source supplied so IsPresent can answer. The nested
 * field, predicate and query types give typed field names and simple text predicates for querying
 * these records.
 */
namespace BribeNia.AlleRix.Schema
{
	using System.Collections.Generic;
	using ZenriNex;
	using BribeNia.AlleRix.Interfaces;
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="StandingDataHolidaySchedulesSchedule")]
	public class StandingDataHolidaySchedulesSchedule : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IStandingDataHolidaySchedulesSchedule
	{
		/// <summary>
		/// Storage key of the Hashtable whose keys are the names of fields set through
		/// ChangedField. The same key is also handed to XmlInfoSet.ImportData in the copy path.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// GetChanges sets this to true on the partial record it returns.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Only the application-repository constructor assigns this. Every other constructor leaves
		/// it null.
		/// </summary>
		private ZenriNex.IQueryEngineHost host = null;
		/// <summary>
		/// Holds the names of fields the imported source had data for. Only ImportData adds to it,
		/// so assigning a property does not make IsPresent return true for that field.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are assigned, because both
		/// setters write through to storage.
		/// </summary>
		public StandingDataHolidaySchedulesSchedule(ZenriNex.IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataHolidaySchedulesSchedule";
			App = app;
		}

		/// <summary>
		/// Sets the schema directly with no host lookup. GetChanges uses this to create an empty
		/// record of the same element type.
		/// </summary>
		public StandingDataHolidaySchedulesSchedule(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public StandingDataHolidaySchedulesSchedule()
		{
		}
		/// <summary>
		/// Copies the source's data rather than sharing it.
		/// </summary>
		public StandingDataHolidaySchedulesSchedule(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		public StandingDataHolidaySchedulesSchedule(ZenriNex.IDataSource source, bool copy)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
		}

		/// <summary>
		/// Returns a record of the same schema holding only the values whose names are in the
		/// changed-fields table. For example, after setting Name and Date, the result holds just
		/// Name and Date. An Unchanged record, or one with no table, yields an empty record. The
		/// status and the table themselves are not carried over.
		/// </summary>
		public StandingDataHolidaySchedulesSchedule GetChanges()
		{
			StandingDataHolidaySchedulesSchedule sds = new StandingDataHolidaySchedulesSchedule(this.Schema, 
			this.Schema.FindElement(SchemaElementName));
			sds.ChangesOnly = true;
			System.Collections.Hashtable tbl;
			string key;
			if (ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
			{
				// A record marked Changed through the ChangeStatus setter alone has no table, so
				// the empty record is returned.
				if (storage.Contains(ChangedFieldsID)) 
				{
					tbl = (System.Collections.Hashtable)storage[ChangedFieldsID];
					foreach (object fld in tbl.Keys)
					{
						key = (string)fld;
						sds.storage[key] = storage[key];
					}
					return sds;
				}
				else return sds;
			}
			else return sds;
		}
		
		/// <summary>
		/// The status is kept in storage under its own key, and a missing key reads as Unchanged.
		/// Because it lives in storage, it travels with whatever storage this record shares after a
		/// non-copy import.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
            get
            {
				if (!storage.Contains("___ChangeStatus"))
                    return ZenriNex.ChangeStatus.Unchanged;
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
			    storage["___ChangeStatus"] = value;
            }
        }


		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// The field object converts implicitly to its name string.
		/// </summary>
		public bool IsPresent(StandingDataHolidaySchedulesSchedule.BaseField field)
		{
			return IsPresent((string) field);
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks the element up through the host again on each call, and the same applies to
		/// GetFieldDef.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataHolidaySchedulesSchedule");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataHolidaySchedulesSchedule").FindField(fieldName);
		}

        /// <summary>
        /// The source must be an IDataSourceNode, or InvalidCastException is thrown. With copyData
        /// set, a new XmlInfoSet takes this record's current schema and element name before
        /// importing. Without it, the source itself must be an XmlInfoSet, and the record then
        /// shares it, so later setters write into the source.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
			if (!(data is ZenriNex.IDataSourceNode))
				throw new System.InvalidCastException();
			if (copyData)
			{
				ZenriNex.XmlInfoSet xmlSet = new ZenriNex.XmlInfoSet();
				xmlSet.Schema=this.Schema;
				xmlSet.SchemaElementName=this.SchemaElementName;
				xmlSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = xmlSet;
			}
			else
			{
				storage = (ZenriNex.XmlInfoSet)data;
			}
			// Walks the field list of the source's own schema element and marks every field whose
			// child data is non-null as present. The set is never cleared, so names from earlier
			// imports stay.
			foreach (ZenriNex.Schema.ElementField fld in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(fld.Name) != null)
					initializedFields[fld.Name] = true;
			}
		}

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
		/// Replaces any previous status, including Added or Deleted, with Changed. The table is
		/// created when its slot is null or DBNull. Setting the same field twice leaves a single
		/// entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus=ChangeStatus.Changed;
			if (this.storage[ChangedFieldsID] == System.DBNull.Value | this.storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			System.Collections.Hashtable tbl = (System.Collections.Hashtable)storage[ChangedFieldsID];
			tbl[fieldName]=true;
		}


        /// <summary>
        /// Creates a new services object on every call.
        /// </summary>
        public BribeNia.AlleRix.Schema.StandingDataHolidaySchedulesScheduleTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new BribeNia.AlleRix.Schema.StandingDataHolidaySchedulesScheduleTypeServices(app.Host);
		}

			[CeliumGeneratedAttribute()]
           public class QueryRequest : QuerySource.QueryRequestDetails
            {
                /// <summary>
                /// Copies the current Fields array into a list, appends, and writes back a new
                /// array, so order is kept and duplicates are allowed. For example, Fields [Name]
                /// followed by AddField(Date, agg) gives [Name, Date].
                /// </summary>
                public void AddField(StandingDataHolidaySchedulesSchedule.BaseField field, AggregateType aggType)
                {
                    List<FieldReference> lst = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                    FieldReference fld = new FieldReference((string)field);
                    fld.AggregateType = aggType;
                    lst.Add(fld);
                    this.Fields = lst.ToArray();
                }
            }
			/// <summary>
			/// Carries a field name. The implicit conversion to string lets any field object be
			/// passed where a name is expected, such as IsPresent or FieldReference. Converting a
			/// null field throws NullReferenceException.
			/// </summary>
			[CeliumGeneratedAttribute()]
            public class BaseField
            {
                string field;
                public BaseField(string field)
                {
                    this.field = field;
                }
                public static implicit operator string(StandingDataHolidaySchedulesSchedule.BaseField bf)
                {
                    return bf.field;
                }
            }
            [CeliumGeneratedAttribute()]
             public class NameField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public NameField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class DateField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public DateField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class _ModifiedDateField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public _ModifiedDateField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class _ModifiedByField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public _ModifiedByField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class _CreatedDateField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public _CreatedDateField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class _CreatedByField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public _CreatedByField(string s) : base(s) {}
            }
            [CeliumGeneratedAttribute()]
             public class IDField : StandingDataHolidaySchedulesSchedule.BaseField
            {
                public IDField(string s) : base(s) {}
            }
			[CeliumGeneratedAttribute()]
            public class Predicate
            {
                /// <summary>
                /// Holds a predicate clause as plain text.
                /// </summary>
                public string Text;
            }
			[CeliumGeneratedAttribute()]
            public class Pred
            {
                /// <summary>
                /// Produces text of the form field name, " =", then the value in double quotes. For
                /// example, Name("X") gives Name ="X". A null argument throws
                /// NullReferenceException at ToString.
                /// </summary>
                public static StandingDataHolidaySchedulesSchedule.Predicate Name(string val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "Name ="+quote+val.ToString()+quote;
                    return pred;
                }

                /// <summary>
                /// DateTime.ToString() formats with the current culture, so the same date can
                /// produce different predicate text under different cultures.
                /// </summary>
                public static StandingDataHolidaySchedulesSchedule.Predicate Date(System.DateTime val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "Date ="+quote+val.ToString()+quote;
                    return pred;
                }

                public static StandingDataHolidaySchedulesSchedule.Predicate _ModifiedDate(System.DateTime val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "_ModifiedDate ="+quote+val.ToString()+quote;
                    return pred;
                }

                public static StandingDataHolidaySchedulesSchedule.Predicate _ModifiedBy(string val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "_ModifiedBy ="+quote+val.ToString()+quote;
                    return pred;
                }

                public static StandingDataHolidaySchedulesSchedule.Predicate _CreatedDate(System.DateTime val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "_CreatedDate ="+quote+val.ToString()+quote;
                    return pred;
                }

                public static StandingDataHolidaySchedulesSchedule.Predicate _CreatedBy(string val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "_CreatedBy ="+quote+val.ToString()+quote;
                    return pred;
                }

                public static StandingDataHolidaySchedulesSchedule.Predicate ID(string val)
                {
					string quote = "\"";
					StandingDataHolidaySchedulesSchedule.Predicate pred=new StandingDataHolidaySchedulesSchedule.Predicate();
                    pred.Text = "ID ="+quote+val.ToString()+quote;
                    return pred;
                }
            }
			[CeliumGeneratedAttribute()]
            public class Fields{
                public static StandingDataHolidaySchedulesSchedule.NameField Name = new StandingDataHolidaySchedulesSchedule.NameField("Name");

                public static StandingDataHolidaySchedulesSchedule.DateField Date = new StandingDataHolidaySchedulesSchedule.DateField("Date");

                public static StandingDataHolidaySchedulesSchedule._ModifiedDateField _ModifiedDate = new StandingDataHolidaySchedulesSchedule._ModifiedDateField("_ModifiedDate");

                public static StandingDataHolidaySchedulesSchedule._ModifiedByField _ModifiedBy = new StandingDataHolidaySchedulesSchedule._ModifiedByField("_ModifiedBy");

                public static StandingDataHolidaySchedulesSchedule._CreatedDateField _CreatedDate = new StandingDataHolidaySchedulesSchedule._CreatedDateField("_CreatedDate");

                public static StandingDataHolidaySchedulesSchedule._CreatedByField _CreatedBy = new StandingDataHolidaySchedulesSchedule._CreatedByField("_CreatedBy");

                public static StandingDataHolidaySchedulesSchedule.IDField ID = new StandingDataHolidaySchedulesSchedule.IDField("ID");
            }


		

        /// <summary>
        /// A null or DBNull value reads as an empty string. The setter calls ChangedField even when
        /// the new value equals the old one.
        /// </summary>
        public string Name
        {
            get
			{
				object val = storage["Name"];
				if (val == null | val == System.DBNull.Value)
					return "";
                return (string) val;
			}
            set
            {
                storage["Name"] = value;
				ChangedField("Name");
            }
        }
        /// <summary>
        /// A missing value reads as Utility.NullDate rather than throwing.
        /// </summary>
        public System.DateTime Date
        {
            get
			{
				object val = storage["Date"];
				if (val == null | val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime) val;
			}
            set
            {
                storage["Date"] = value;
				ChangedField("Date");
            }
        }
        /// <summary>
        /// Reads and writes follow the same rules as Date.
        /// </summary>
        public System.DateTime _ModifiedDate
        {
            get
			{
				object val = storage["_ModifiedDate"];
				if (val == null | val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime) val;
			}
            set
            {
                storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
            }
        }
        /// <summary>
        /// Missing values read as an empty string, as with Name.
        /// </summary>
        public string _ModifiedBy
        {
            get
			{
				object val = storage["_ModifiedBy"];
				if (val == null | val == System.DBNull.Value)
					return "";
                return (string) val;
			}
            set
            {
                storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
            }
        }
        /// <summary>
        /// Reads and writes follow the same rules as Date.
        /// </summary>
        public System.DateTime _CreatedDate
        {
            get
			{
				object val = storage["_CreatedDate"];
				if (val == null | val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime) val;
			}
            set
            {
                storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
            }
        }
        /// <summary>
        /// Missing values read as an empty string, as with Name.
        /// </summary>
        public string _CreatedBy
        {
            get
			{
				object val = storage["_CreatedBy"];
				if (val == null | val == System.DBNull.Value)
					return "";
                return (string) val;
			}
            set
            {
                storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
            }
        }
        /// <summary>
        /// A missing ID reads as an empty string, and setting it marks the record Changed like any
        /// other field.
        /// </summary>
        public string ID
        {
            get
			{
				object val = storage["ID"];
				if (val == null | val == System.DBNull.Value)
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
		/// Delegates to the base class's one-argument ImportData rather than to the two-argument
		/// override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource a) => base.ImportData(a);
    }
}
