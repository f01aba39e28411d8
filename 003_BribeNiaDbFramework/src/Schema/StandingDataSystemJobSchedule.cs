/*
 * Wraps one schedule record in an XmlInfoSet keyed by field name, with typed properties that read
 * from that storage and mark every write as a change. Each setter calls ChangedField, which sets
 * ChangeStatus to Updated and adds the field name to a Hashtable kept inside the same storage
 * under ChangedFieldsID. GetChanges later reads that table to build a copy holding only the edited
 * fields. ImportData loads storage from another data source, either by copying it or by adopting
 * it directly, and records which schema fields it found so IsPresent can report them. The nested
 * Fields, Pred and QueryRequest types turn field names into query field references and predicate
 * text.
 */
#pragma warning disable 1591
using System;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using System.Collections;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema {
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataSystemJobSchedule")]
    public class StandingDataSystemJobSchedule : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataSystemJobSchedule{
        /// <summary>
        /// Storage key for the Hashtable of edited field names; the triple underscore keeps it
        /// apart from the schema field names below, none of which start that way.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the copies that GetChanges returns.
        /// </summary>
        public bool ChangesOnly = false;
        private IQueryEngineHost host;        
        /// <summary>
        /// Names of fields found in imported data, filled by ImportData(IDataSource, bool) and read
        /// by IsPresent; property setters never add to it, and later imports add names without
        /// clearing earlier ones.
        /// </summary>
        private Hashtable initializedFields= new Hashtable();

        /// <summary>
        /// Storage must exist before Schema and SchemaElementName are assigned, because both
        /// properties write through to it.
        /// </summary>
        public StandingDataSystemJobSchedule(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingDataSystemJobSchedule";
            this.App = app;
		}
		
		/// <summary>
		/// Builds an empty record for a given schema and type, as GetChanges does for its copies;
		/// host and App are left unset here.
		/// </summary>
		public StandingDataSystemJobSchedule(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype){
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Creates no storage here, so the schema and field properties rely on storage being set
		/// later, for example by ImportData.
		/// </summary>
		public StandingDataSystemJobSchedule(){}

        /// <summary>
        /// Copies the source's data by default.
        /// </summary>
        public StandingDataSystemJobSchedule(IDataSource source) : this(source, true) { }

        public StandingDataSystemJobSchedule(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();

            // Import runs first; the next two lines then take schema and element name from the
            // source, overwriting what the import set. With copy false, storage is the source
            // object itself, so these writes and every later edit land on that shared source.
            ImportData(source, copy);

            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

		
		/// <summary>
		/// Returns a new record with ChangesOnly true holding only the fields named in the change
		/// table, each with its current value. If ChangeStatus is None, or no field has gone
		/// through ChangedField, the copy has no fields. ChangeStatus is kept under its own key
		/// outside the change table, so it is not copied. Example: after Name and MinsLeft are set,
		/// the copy holds those two values and nothing else.
		/// </summary>
		public StandingDataSystemJobSchedule GetChanges(){
			StandingDataSystemJobSchedule temp = new StandingDataSystemJobSchedule(this.Schema, this.Schema.FindElement(SchemaElementName));
            temp.ChangesOnly = true;
            if (ChangeStatus == ChangeStatus.None) return temp;
            if (storage.Contains(ChangedFieldsID)){
                Hashtable changedFlds =(Hashtable) storage[ChangedFieldsID];
                foreach (string fld in changedFlds.Keys){
                    temp.storage[fld] = storage[fld];
                }
                return temp;
            }
            else return temp;
		}

        public ChangeStatus ChangeStatus
        {
            get
            {
                // A missing key reads as None; every property setter moves it to Updated through
                // ChangedField.
                if (!this.storage.Contains("___ChangeStatus")) return ChangeStatus.None;
                return (ChangeStatus)this.storage["___ChangeStatus"];
            }

            set
            {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface form forwards to BaseNode's ExportData.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Turns the token into its field name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return this.IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            // True only for fields ImportData found with non-null child data; a field set only
            // through a property still reports false.
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema up by namespace through the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataSystemJobSchedule");
        }

        /// <summary>
        /// Same lookup as GetCType, followed by the named field's definition.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataSystemJobSchedule").FindField(fieldName);
        }

        [CeliumGeneratedAttribute]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies the current Fields array into a list, appends the new reference and stores a
            /// fresh array, so each call allocates; a null Fields starts from an empty list, and
            /// adding the same field twice gives two references.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> temp = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fieldRef = new FieldReference((string)field);
                fieldRef.AggregateType = aggType;
                temp.Add(fieldRef);
                this.Fields = temp.ToArray();
            }

        }

        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only IDataSourceNode input is accepted; anything else throws InvalidCastException
            // before storage changes.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            if (copyData)
            {
                // Copy mode fills a new XmlInfoSet using this record's current schema, element
                // name and change-table key, then swaps it in as storage.
                XmlInfoSet tempCopy = new XmlInfoSet();
                tempCopy.Schema = this.Schema;
                tempCopy.SchemaElementName = this.SchemaElementName;
                tempCopy.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = tempCopy;
            }
            else
            {
                // Adopt mode needs the source to be an XmlInfoSet; any other node type fails this
                // cast.
                this.storage = (XmlInfoSet) data;   
            }

            // Marks each field of the source's schema element that has child data; the lookup uses
            // the source's schema rather than this record's, and fields without data are not
            // removed from the set.
            foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }

        }

        /// <summary>
        /// Schema and SchemaElementName live on storage, so both throw NullReferenceException while
        /// storage is null and follow storage when ImportData replaces it.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                return this.storage.Schema;
            }

            set
            {
                this.storage.Schema = value;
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
                this.storage.SchemaElementName = value;
            }
        }

        [CeliumGeneratedAttribute()]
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

        [CeliumGeneratedAttribute()]
        public class NameField : BaseField
        {

            public NameField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class LastRunField : BaseField
        {

            public LastRunField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class MinsLeftField : BaseField
        {

            public MinsLeftField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class MachineSpecificField : BaseField
        {

            public MachineSpecificField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class ErrorDateField : BaseField
        {

            public ErrorDateField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class LastErrorField : BaseField
        {

            public LastErrorField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class _CreatedByField : BaseField
        {

            public _CreatedByField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class _CreatedDateField : BaseField
        {

            public _CreatedDateField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class _ModifiedByField : BaseField
        {

            public _ModifiedByField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class _ModifiedDateField : BaseField
        {

            public _ModifiedDateField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class IDField : BaseField
        {

            public IDField(string a) :
                    base(a)
            {
            }
        }

        [CeliumGeneratedAttribute()]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGeneratedAttribute()]
        public class Pred
        {
            public static Predicate Name(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "Name =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate LastRun(DateTime val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "LastRun =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate MinsLeft(double val)
            {
                string quote;
                Predicate pred = new Predicate();
                // Empty quote leaves the number bare, unlike every other predicate here.
                quote = "";
                pred.Text = "MinsLeft =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate MachineSpecific(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "MachineSpecific =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate ErrorDate(DateTime val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "ErrorDate =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate LastError(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "LastError =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate _CreatedBy(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate _CreatedDate(DateTime val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return pred;
            }

            public static Predicate ID(string val)
            {
                string quote;
                Predicate pred = new Predicate();
                quote = "\"";
                pred.Text = "ID =" + quote + val.ToString() + quote;
                return pred;
            }
        }

        [CeliumGeneratedAttribute()]
        public class Fields
        {
            public static NameField Name = new NameField("Name");

            public static LastRunField LastRun = new LastRunField("LastRun");

            public static MinsLeftField MinsLeft = new MinsLeftField("MinsLeft");

            public static MachineSpecificField MachineSpecific = new MachineSpecificField("MachineSpecific");

            public static ErrorDateField ErrorDate = new ErrorDateField("ErrorDate");

            public static LastErrorField LastError = new LastErrorField("LastError");

            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Returns a new services object bound to the app's host on each call.
        /// </summary>
        public StandingDataSystemJobScheduleTypeServices Services(IApplicationRepository app)
        {
            return new StandingDataSystemJobScheduleTypeServices(app.Host);
        }

		// Start fields

		public string Name
		{
			get
			{
				object fieldValue = this.storage["Name"];
				// Null and DBNull both read as an empty string, so a stored empty name and a
				// missing one look the same; IsPresent tells them apart for imported data.
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				// Every assignment counts as a change, even when the new value equals the stored
				// one.
				this.storage["Name"] = value;
				this.ChangedField("Name");
			}
		}		

		public DateTime LastRun
		{
			get
			{
				object fieldValue = this.storage["LastRun"];
				// A missing date reads as Utility.NullDate instead of throwing on the cast below.
				if (fieldValue == null || fieldValue == DBNull.Value) return Utility.NullDate;
				return (DateTime)fieldValue;
			}
			set
			{
				this.storage["LastRun"] = value;
				this.ChangedField("LastRun");
			}
		}		

		public double MinsLeft
		{
			get
			{
				object fieldValue = this.storage["MinsLeft"];
				// Missing reads as 0; the unboxing cast below needs a boxed double, so an int or
				// decimal stored here throws InvalidCastException.
				if (fieldValue == null || fieldValue == DBNull.Value) return 0;
				return (double)fieldValue;
			}
			set
			{
				this.storage["MinsLeft"] = value;
				this.ChangedField("MinsLeft");
			}
		}		

		public string MachineSpecific
		{
			get
			{
				object fieldValue = this.storage["MachineSpecific"];
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				this.storage["MachineSpecific"] = value;
				this.ChangedField("MachineSpecific");
			}
		}		

		public DateTime ErrorDate
		{
			get
			{
				object fieldValue = this.storage["ErrorDate"];
				// Same default as LastRun: null or DBNull becomes Utility.NullDate.
				if (fieldValue == null || fieldValue == DBNull.Value) return Utility.NullDate;
				return (DateTime)fieldValue;
			}
			set
			{
				this.storage["ErrorDate"] = value;
				this.ChangedField("ErrorDate");
			}
		}		

		public string LastError
		{
			get
			{
				object fieldValue = this.storage["LastError"];
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				this.storage["LastError"] = value;
				this.ChangedField("LastError");
			}
		}		

		public string _CreatedBy
		{
			get
			{
				object fieldValue = this.storage["_CreatedBy"];
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}		

		public DateTime _CreatedDate
		{
			get
			{
				object fieldValue = this.storage["_CreatedDate"];
				if (fieldValue == null || fieldValue == DBNull.Value) return Utility.NullDate;
				return (DateTime)fieldValue;
			}
			set
			{
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}		

		public string _ModifiedBy
		{
			get
			{
				object fieldValue = this.storage["_ModifiedBy"];
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}		

		public DateTime _ModifiedDate
		{
			get
			{
				object fieldValue = this.storage["_ModifiedDate"];
				// Null or DBNull becomes Utility.NullDate, as with the other date fields.
				if (fieldValue == null || fieldValue == DBNull.Value) return Utility.NullDate;
				return (DateTime)fieldValue;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}		

		public string ID
		{
			get
			{
				object fieldValue = this.storage["ID"];
				// An ID never set reads as an empty string.
				if (fieldValue == null || fieldValue == DBNull.Value) return "";
				return (string)fieldValue;
			}
			set
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}		

		// End fields



        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Forwards to BaseNode's one-argument ImportData.
            base.ImportData(data);
        }

        public override void ChangedField(string fieldName)
        {
            // Marks the record Updated, creates the change table on first use when the key holds
            // null or DBNull, then records the name; repeated calls for one field leave a single
            // entry, which GetChanges later reads.
            ChangeStatus = ChangeStatus.Updated;

            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID]== null) storage[ChangedFieldsID] = new Hashtable();
            Hashtable changedFields =(Hashtable) storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }   

	}
}
