/*
 * Represents one application-language record as typed properties over a schema-bound XmlInfoSet.
 * Each property setter writes its value and records the field name, so GetChanges can later copy
 * out only the edited fields. The change status and the set of changed field names live in that
 * same storage under reserved keys, so any wrapper over the same XmlInfoSet sees them too.
 * ImportData fills storage either by copying the caller's node or by adopting it, and notes which
 * fields arrived non-null so IsPresent can answer. Nested helpers supply field-name tokens, quoted
 * predicate text and query field lists.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using System.Data.SqlTypes;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationLanguages")]
    public class ApplicationLanguages : BaseNode, IProvidesSchema, ISupportsSaxda
    ,IApplicationLanguages
    {
        /// <summary>
        /// Reserved storage key whose value is a Hashtable of changed field names. It sits in
        /// storage rather than in a field, so every record built over the same XmlInfoSet shares
        /// one change list.
        /// </summary>
        private const string ChangedFieldsID="___ChangedFields";
        /// <summary>
        /// Set only by the repository constructor; the other constructors leave it null.
        /// </summary>
        IQueryEngineHost host;
        /// <summary>
        /// Names of fields that held a non-null value during an ImportData call. Property setters
        /// never add to it and nothing clears it, so repeated imports accumulate names.
        /// </summary>
        Hashtable initializedFields = new Hashtable();
        /// <summary>
        /// Set to true on objects returned by GetChanges, which hold only changed fields.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Builds an empty record bound to the repository's schema. storage must exist before
        /// Schema and SchemaElementName are assigned, because both setters write through to it.
        /// </summary>
        public ApplicationLanguages(IApplicationRepository app)
        {
        
            // data access
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = @"ApplicationLanguages";
            App = app;

        }

        /// <summary>
        /// Builds an empty record for an explicit schema and element, with no host or App;
        /// GetChanges uses it to create its result.
        /// </summary>
        public ApplicationLanguages(Schema schema,Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Creates no storage here; ImportData can supply one later.
        /// </summary>
        public ApplicationLanguages()
        {
        }

        /// <summary>
        /// Defaults to copying the source.
        /// </summary>
        public ApplicationLanguages(IDataSource source):this(source,true)
        {
        }

        /// <summary>
        /// ImportData replaces storage, so Schema and SchemaElementName are read from the source
        /// afterwards and overwrite whatever the copy carried. With copy false the record shares
        /// the source's XmlInfoSet. A source that does not implement IProvidesSchema fails its
        /// cast.
        /// </summary>
        public ApplicationLanguages(IDataSource source,bool copy)
        {
            this.storage=new XmlInfoSet();
            ImportData(source,copy);

            Schema =((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;

        }

        /// <summary>
        /// Returns a new record holding only the fields named in the changed-field table, each
        /// assigned from this record's storage. An Unchanged record, or one whose status was set
        /// without any ChangedField call, yields an empty result. Example: after Title = "Deutsch",
        /// the result holds only Title. The status key itself is not copied, so the result reads
        /// Unchanged.
        /// </summary>
        public ApplicationLanguages GetChanges()
        {
            
            ApplicationLanguages result = new
         ApplicationLanguages(this.Schema,this.Schema.FindElement(SchemaElementName));
            result.ChangesOnly = true;
        
            if(ChangeStatus == ChangeStatus.Unchanged)
                return result;

            if(storage.Contains(ChangedFieldsID))
            {

                Hashtable chgFields = (Hashtable)storage[ChangedFieldsID];
                foreach(string field in chgFields.Keys)
                {
                    result.storage[field] = storage[field];
                }

                return result;
            }

            return result;
        }

        /// <summary>
        /// Kept in storage under the "___ChangeStatus" key; a record that never had it set reads as
        /// Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if(!storage.Contains("___ChangeStatus")) 
                    return ChangeStatus.Unchanged;

                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"]=value;
            }
        }

        /// <summary>
        /// Explicit interface form forwards to BaseNode's export.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// The token becomes its field name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(ApplicationLanguages.BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields found non-null by ImportData; assigning a property afterwards does
        /// not make a field present.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema up through the host on every call; nothing is cached.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"ApplicationLanguages");
        }

        /// <summary>
        /// Resolves the schema and element on every call before looking up fieldName.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app,string fieldName)
        {
            return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"ApplicationLanguages").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only an IDataSourceNode and throws InvalidCastException for anything else. With
        /// copyData true, the data goes into a new XmlInfoSet carrying this record's current schema
        /// and element name. With copyData false, storage becomes the caller's object itself, which
        /// must then be an XmlInfoSet, and later writes through this record change the source too.
        /// </summary>
        public override void  ImportData(IDataSource data, bool copyData)
        {
        
            if(!(data is IDataSourceNode))
                throw new InvalidCastException();

            if(copyData)
            {
                XmlInfoSet ds = new XmlInfoSet();
                ds.Schema=Schema;
                ds.SchemaElementName = SchemaElementName;
                ds.ImportData(data as IDataSourceNode,ChangedFieldsID);
                storage = ds;
            }
            else
                storage = (XmlInfoSet)data;

            // The field list comes from the source's own schema and element, not from this
            // record's. Only non-null child values mark a field as present.
            foreach(Schema.ElementField fd in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                Object val = data.GetChildData(fd.Name);
                if (val != null)
                {
                    initializedFields[fd.Name] = true;

                }
            }
        }

        /// <summary>
        /// Both schema properties live on storage, so their values change whenever ImportData
        /// replaces storage.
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
        /// Every property setter calls this after writing. It marks the record Modified and adds
        /// fieldName to the changed-field table, creating the table when the key holds null or
        /// DBNull. Setting a field again only overwrites its entry, so each name appears once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ChangeStatus.Modified;
            if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID]=new Hashtable();
            }
            Hashtable chg =(Hashtable)storage[ChangedFieldsID];

            chg[fieldName]=true;
        }

		/// <summary>
		/// Returns a new services object over the app's host on every call.
		/// </summary>
		public ApplicationLanguagesTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationLanguagesTypeServices(app.Host);
		}

        /// <summary>
        /// The per-field subclasses add nothing to BaseField; they only give each field token its
        /// own type.
        /// </summary>
        [CeliumGenerated()]
        public class CultureIDField:BaseField
        {
            public CultureIDField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class TitleField:BaseField
        {
            public TitleField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class TranslationFileField:BaseField
        {
            public TranslationFileField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class _CreatedByField:BaseField
        {
            public _CreatedByField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class _CreatedDateField:BaseField
        {
            public _CreatedDateField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class _ModifiedByField:BaseField
        {
            public _ModifiedByField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class _ModifiedDateField:BaseField
        {
            public _ModifiedDateField(string a):base(a)
            {
            }
        }

        [CeliumGenerated()]
        public class IDField:BaseField
        {
            public IDField(string a):base(a)
            {
            }
        }

        /// <summary>
        /// Wraps a field name. The implicit string conversion is how IsPresent, QueryRequest and
        /// the sequence's Sort and Find turn a token back into a name.
        /// </summary>
        [CeliumGenerated()]
        public class BaseField
        {
            string field;
            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Converting a null BaseField throws NullReferenceException, because bf.field is read
            /// without a check.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }

        /// <summary>
        /// Shared token instances, one per field, each carrying the exact storage key its matching
        /// property uses.
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            public static CultureIDField CultureID = new CultureIDField("CultureID");
            public static TitleField Title = new TitleField("Title");
            public static TranslationFileField TranslationFile = new TranslationFileField("TranslationFile");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// String getters map a missing, null or DBNull value to an empty string, so an absent
        /// field and an empty one read the same; use IsPresent to tell them apart.
        /// </summary>
        public string CultureID
        {
            set
            {
                storage["CultureID"] = value;
                ChangedField("CultureID");
            }

            get
            {
                Object val = storage["CultureID"];
                if(val==null || val==DBNull.Value) return @"";
                return (string) val;            }
        }

        public string Title
        {
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }

            get
            {
                Object val = storage["Title"];
                if(val==null || val==DBNull.Value) return @"";
                return (string) val;            }
        }

        /// <summary>
        /// Unlike the string fields, a missing file reads as null.
        /// </summary>
        public FileData TranslationFile
        {
            set
            {
                storage["TranslationFile"] = value;
                ChangedField("TranslationFile");
            }

            get
            {
                Object val = storage["TranslationFile"];
                if(val==null || val==DBNull.Value) return null;
                return (FileData) val;            }
        }

        public string _CreatedBy
        {
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }

            get
            {
                Object val = storage["_CreatedBy"];
                if(val==null || val==DBNull.Value) return @"";
                return (string) val;            }
        }

        /// <summary>
        /// A missing date reads as Utility.NullDate, so the DateTime cast never sees null.
        /// </summary>
        public DateTime _CreatedDate
        {
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }

            get
            {
                Object val = storage["_CreatedDate"];
                if(val==null || val==DBNull.Value) return Utility.NullDate;
                return (DateTime) val;            }
        }

        public string _ModifiedBy
        {
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }

            get
            {
                Object val = storage["_ModifiedBy"];
                if(val==null || val==DBNull.Value) return @"";
                return (string) val;            }
        }

        public DateTime _ModifiedDate
        {
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }

            get
            {
                Object val = storage["_ModifiedDate"];
                if(val==null || val==DBNull.Value) return Utility.NullDate;
                return (DateTime) val;            }
        }

        public string ID
        {
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }

            get
            {
                Object val = storage["ID"];
                if(val==null || val==DBNull.Value) return @"";
                return (string) val;            }
        }

        void ISupportsSaxda.ImportData(IDataSource data)
        {
        
            base.ImportData(data);
        }

        /// <summary>
        /// Holds one query condition as plain text.
        /// </summary>
        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each builder produces "Name =" followed by the value's ToString(), wrapped in double
        /// quotes for every field except TranslationFile. Example: Pred.Title("English") gives
        /// Title ="English". A null string val throws NullReferenceException at val.ToString().
        /// </summary>
        [CeliumGenerated()]
        public class Pred
        {
            public static Predicate CultureID(string val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="CultureID =" + p + val.ToString() + p;

                return result;
            }

            public static Predicate Title(string val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="Title =" + p + val.ToString() + p;

                return result;
            }

            /// <summary>
            /// p is empty here, so the file value's ToString() result is written without quotes.
            /// </summary>
            public static Predicate TranslationFile(FileData val)
            {
                string p = "";

                Predicate result = new Predicate();
                result.Text="TranslationFile =" + p + val.ToString() + p;

                return result;
            }

            public static Predicate _CreatedBy(string val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="_CreatedBy =" + p + val.ToString() + p;

                return result;
            }

            /// <summary>
            /// DateTime.ToString() uses the current culture's format, so this predicate text
            /// depends on the thread's culture.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="_CreatedDate =" + p + val.ToString() + p;

                return result;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="_ModifiedBy =" + p + val.ToString() + p;

                return result;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="_ModifiedDate =" + p + val.ToString() + p;

                return result;
            }

            public static Predicate ID(string val)
            {
                string p = "\"";

                Predicate result = new Predicate();
                result.Text="ID =" + p + val.ToString() + p;

                return result;
            }
        }

        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Rebuilds Fields as a new array. It copies the current entries, or starts empty when
            /// Fields is null, appends a reference for field with aggType, and assigns the array
            /// back. Example: with two fields already set, the call leaves three, the new one last.
            /// Adding the same field twice gives two entries.
            /// </summary>
            public void AddField(BaseField field,AggregateType aggType)
            {
                System.Collections.Generic.List<FieldReference> r = this.Fields==null? new System.Collections.Generic.List<FieldReference>():new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference f = new FieldReference((string)field);
                f.AggregateType=aggType;
                r.Add(f);
                this.Fields = r.ToArray();
            }
        }

    }
}
