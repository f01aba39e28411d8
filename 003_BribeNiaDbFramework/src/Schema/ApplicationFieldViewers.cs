/*
 * Wraps one ApplicationFieldViewers record held in an XmlInfoSet storage and exposes its fields as
 * typed properties. Each property setter writes its value into storage under the field's name and
 * then calls ChangedField, which marks the record Changed and adds the field name to a Hashtable
 * kept in that same storage. GetChanges later reads that table to build a second node holding only
 * the changed values. ImportData either copies an incoming node into fresh storage or adopts it
 * directly, and records which schema fields held data so IsPresent can answer. Nested helpers
 * supply typed field-name tokens (Fields), predicate text builders (Pred) and a query request that
 * collects field references.
 */
using System;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    /// <summary>
    /// Change tracking lives in storage next to the field values, under the reserved keys
    /// ___ChangeStatus and ___ChangedFields, so those names must not be used as schema field names.
    /// </summary>
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationFieldViewers")]
    public class ApplicationFieldViewers : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationFieldViewers
    {
    
        /// <summary>
        /// Reserved storage key for the Hashtable of changed field names; ImportData also passes it
        /// to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        
        /// <summary>
        /// Set to true on the node that GetChanges builds.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// Assigned only by the repository constructor.
        /// </summary>
        private IQueryEngineHost host;

        /// <summary>
        /// Names of fields that ImportData found with data. It is filled only there and never
        /// cleared, and property setters do not add to it, so a field assigned later still reports
        /// IsPresent false.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
        
        /// <summary>
        /// Builds an empty record bound to this type's schema, which is looked up on the
        /// repository's host by the same id used in the XmlType attribute.
        /// </summary>
        public ApplicationFieldViewers(IApplicationRepository app) : base()
        {
            storage = new XmlInfoSet();
            
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationFieldViewers";
            this.App = app;
        }
        
        /// <summary>
        /// Builds an empty record against an explicit schema and complex type; GetChanges uses this
        /// to make its result node.
        /// </summary>
        public ApplicationFieldViewers(Schema schema, Schema.ComplexType ctype) : base()
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Creates no storage of its own.
        /// </summary>
        public ApplicationFieldViewers() : base()
        {
        }

        /// <summary>
        /// Defaults to copying the source data.
        /// </summary>
        public ApplicationFieldViewers(IDataSource source) : this(source, true)
        {
        }
        /// <summary>
        /// ImportData runs first. Afterwards the schema and element name are taken from the source,
        /// so the node carries the source's schema whichever storage ImportData chose.
        /// </summary>
        public ApplicationFieldViewers(IDataSource source, bool copy) : base()
        {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new node holding only the fields recorded by ChangedField. For example, after
        /// Title = "A" and Enabled = true, the result's storage holds just Title and Enabled.
        /// </summary>
        public ApplicationFieldViewers GetChanges()
        {
            var root = new ApplicationFieldViewers(this.Schema, this.Schema.FindElement(SchemaElementName));
            root.ChangesOnly = true;

            // An unchanged record yields an empty node of the same element type.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
            {
                return root;
            }
            // A status can be set without any recorded fields, for example by assigning
            // ChangeStatus directly. The result is then also empty.
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                {
                    // Only the changed field values are copied. The status and the changed-field
                    // table are not, so the result reads ChangeStatus None until a caller sets it.
                    root.storage[fieldName] = this.storage[fieldName];
                }

                return root;
            }

            return root;
        }

        /// <summary>
        /// Stored in storage rather than in a field, so it travels with the data; a missing entry
        /// reads as None.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.None;
                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        #region ISupportsSaxda Members

        ZenriNex.IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        #endregion

        /// <summary>
        /// Relies on BaseField's implicit string conversion; a null field throws
        /// NullReferenceException there.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// Answers from initializedFields, so it reflects presence at import time only.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Arrays are fixed in size, so each call copies the current Fields into a list,
            /// appends one reference and stores a new array. For example, two existing references
            /// become three. Duplicates are not filtered.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                var fields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>(): new System.Collections.Generic.List<FieldReference>(this.Fields);
                var fr = new FieldReference((string)field);
                fr.AggregateType = aggType;
                fields.Add(fr);
                this.Fields = fields.ToArray();
            }
        }
        
        #region Static Members
        /// <summary>
        /// Both helpers look the schema up on the host by id on every call rather than caching it.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationFieldViewers");
        }
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationFieldViewers").FindField(fieldName);
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Replaces storage with the incoming node's data, copied or shared, then notes which
        /// schema fields carry data.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single nodes are accepted; sequences or other sources throw
            // InvalidCastException.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();

            if (copyData)
            {
                var newInfoSet = new XmlInfoSet();
                newInfoSet.Schema = this.Schema;
                newInfoSet.SchemaElementName = this.SchemaElementName;
                // The new storage takes this node's current schema and element name before
                // importing, and is handed the changed-fields key.
                newInfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = newInfoSet;
            }
            else
            {
                // Without copying, the caller's XmlInfoSet becomes this node's storage, so later
                // property writes land in that same object.
                this.storage = (XmlInfoSet)data;
            }

            // Fields are enumerated from the source's own schema element, not this node's.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                // For example, a source with Title and Enabled set but no ViewHTML marks only
                // Title and Enabled as present.
                if (data.GetChildData(field.Name) != null)
                {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        public override Schema Schema
        {
            get
            {
                return ((XmlInfoSet)storage).Schema;
            }
            set
            {
                ((XmlInfoSet)storage).Schema = value;
            }
        }
        public override string SchemaElementName
        {
            get
            {
                return ((XmlInfoSet)storage).SchemaElementName;
            }
            set
            {
                ((XmlInfoSet)storage).SchemaElementName = value;
            }
        }
        
        /// <summary>
        /// Called by every property setter after the value is written.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            // Overwrites any earlier status, so a record marked Added or Deleted becomes Changed
            // once a field is set.
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            // The table is created on first use, whether the key is absent (null) or holds DBNull.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }

            var changes = (Hashtable)storage[ChangedFieldsID];
            // Used as a set: setting the same field twice leaves one entry.
            changes[fieldName] = true;
        }
        
        /// <summary>
        /// Returns a new services object bound to the repository's host on each call.
        /// </summary>
        public ApplicationFieldViewersTypeServices Services(IApplicationRepository app)
        {
            return new ApplicationFieldViewersTypeServices(app.Host);
        }

        #endregion
        #region Members
    
        public string Title
        {
            get
            {
                // Missing or DBNull values read as an empty string; the other string properties
                // follow the same rule.
                var obj = storage["Title"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
            }
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }
    
        public string SubFolderName
        {
            get
            {
                var obj = storage["SubFolderName"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
            }
            set
            {
                storage["SubFolderName"] = value;
                ChangedField("SubFolderName");
            }
        }
    
        public int DropdownWidth
        {
            get
            {
                // The unboxing cast needs a boxed int, so a value stored as another numeric type
                // would throw InvalidCastException.
                var obj = storage["DropdownWidth"];
                if (obj == null || obj == DBNull.Value) return 0;
                return (int)obj;
            }
            set
            {
                storage["DropdownWidth"] = value;
                ChangedField("DropdownWidth");
            }
        }
    
        public int DropdownHeight
        {
            get
            {
                var obj = storage["DropdownHeight"];
                if (obj == null || obj == DBNull.Value) return 0;
                return (int)obj;
            }
            set
            {
                storage["DropdownHeight"] = value;
                ChangedField("DropdownHeight");
            }
        }
    
        public bool Enabled
        {
            get
            {
                var obj = storage["Enabled"];
                // Missing values read as false, the same as an explicit false.
                if (obj == null || obj == DBNull.Value) return false;
                return (bool)obj;
            }
            set
            {
                storage["Enabled"] = value;
                ChangedField("Enabled");
            }
        }
    
        public string ViewHTML
        {
            get
            {
                var obj = storage["ViewHTML"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
            }
            set
            {
                storage["ViewHTML"] = value;
                ChangedField("ViewHTML");
            }
        }
    
        public FileData EditorHTMLFile
        {
            get
            {
                var obj = storage["EditorHTMLFile"];
                // Unlike the string fields, a missing file reads as null.
                if (obj == null || obj == DBNull.Value) return null;
                return (FileData)obj;
            }
            set
            {
                storage["EditorHTMLFile"] = value;
                ChangedField("EditorHTMLFile");
            }
        }
    
        public ApplicationFieldViewersSupportFilesSequence SupportFiles
        {
            get
            {
                var obj = storage["SupportFiles"];
                if (obj == null || obj == DBNull.Value) return null;
                // Wraps the stored data in a new sequence object on every read, passing copy as
                // false. Edits made through that wrapper do not call ChangedField on this record;
                // only the setter records a change.
                return (new ApplicationFieldViewersSupportFilesSequence(obj as IDataSource, false));
            }
            set
            {
                // Stores the sequence's exported data rather than the wrapper object, or null when
                // the value is null.
                storage["SupportFiles"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
                ChangedField("SupportFiles");
            }
        }
    
        public bool AllowTextEdit
        {
            get
            {
                var obj = storage["AllowTextEdit"];
                if (obj == null || obj == DBNull.Value) return false;
                return (bool)obj;
            }
            set
            {
                storage["AllowTextEdit"] = value;
                ChangedField("AllowTextEdit");
            }
        }
    
        public string _CreatedBy
        {
            get
            {
                var obj = storage["_CreatedBy"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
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
                var obj = storage["_CreatedDate"];
                // A missing date reads as Utility.NullDate, not DateTime.MinValue or null.
                if (obj == null || obj == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (DateTime)obj;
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
                var obj = storage["_ModifiedBy"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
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
                var obj = storage["_ModifiedDate"];
                if (obj == null || obj == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (DateTime)obj;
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
                var obj = storage["ID"];
                if (obj == null || obj == DBNull.Value) return "";
                return (string)obj;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        #endregion

        #region ISupportsSaxda Members

        /// <summary>
        /// Forwards to the base one-argument ImportData, not to the two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
        #endregion

        /// <summary>
        /// Typed token for a field name, used by IsPresent, QueryRequest.AddField and the
        /// sequence's Sort and Find.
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
            /// Lets a token be passed wherever a field name string is expected; converting a null
            /// token throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        [CeliumGenerated()]
        public class TitleField : BaseField
        {
            public TitleField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class SubFolderNameField : BaseField
        {
            public SubFolderNameField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class DropdownWidthField : BaseField
        {
            public DropdownWidthField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class DropdownHeightField : BaseField
        {
            public DropdownHeightField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class EnabledField : BaseField
        {
            public EnabledField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class ViewHTMLField : BaseField
        {
            public ViewHTMLField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class EditorHTMLFileField : BaseField
        {
            public EditorHTMLFileField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class SupportFilesField : BaseField
        {
            public SupportFilesField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class AllowTextEditField : BaseField
        {
            public AllowTextEditField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class IDField : BaseField
        {
            public IDField(string a) : base (a) {}
        }

        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each builder produces text of the form name, space, equals sign, value, for example
        /// Pred.Title("Home") gives Title ="Home".
        /// </summary>
        [CeliumGenerated()]
        public class Pred
        {
            public static Predicate Title(string val)
            {
                // String and DateTime values are wrapped in double quotes; int, bool and FileData
                // values are not. Passing a null string throws on val.ToString().
                var c = "\"";
                return new Predicate { Text = "Title =" + c + val.ToString() + c };
            }
            public static Predicate SubFolderName(string val)
            {
                var c = "\"";
                return new Predicate { Text = "SubFolderName =" + c + val.ToString() + c };
            }
            public static Predicate DropdownWidth(int val)
            {
                var c = "";
                return new Predicate { Text = "DropdownWidth =" + c + val.ToString() + c };
            }
            public static Predicate DropdownHeight(int val)
            {
                var c = "";
                return new Predicate { Text = "DropdownHeight =" + c + val.ToString() + c };
            }
            public static Predicate Enabled(bool val)
            {
                var c = "";
                // bool.ToString yields "True" or "False", so Enabled(true) gives Enabled =True.
                return new Predicate { Text = "Enabled =" + c + val.ToString() + c };
            }
            public static Predicate ViewHTML(string val)
            {
                var c = "\"";
                return new Predicate { Text = "ViewHTML =" + c + val.ToString() + c };
            }
            public static Predicate EditorHTMLFile(FileData val)
            {
                var c = "";
                return new Predicate { Text = "EditorHTMLFile =" + c + val.ToString() + c };
            }
            public static Predicate AllowTextEdit(bool val)
            {
                var c = "";
                return new Predicate { Text = "AllowTextEdit =" + c + val.ToString() + c };
            }
            public static Predicate _CreatedBy(string val)
            {
                var c = "\"";
                return new Predicate { Text = "_CreatedBy =" + c + val.ToString() + c };
            }
            public static Predicate _CreatedDate(DateTime val)
            {
                var c = "\"";
                // DateTime.ToString uses the current culture's format, so the text varies with
                // culture settings.
                return new Predicate { Text = "_CreatedDate =" + c + val.ToString() + c };
            }
            public static Predicate _ModifiedBy(string val)
            {
                var c = "\"";
                return new Predicate { Text = "_ModifiedBy =" + c + val.ToString() + c };
            }
            public static Predicate _ModifiedDate(DateTime val)
            {
                var c = "\"";
                return new Predicate { Text = "_ModifiedDate =" + c + val.ToString() + c };
            }
            public static Predicate ID(string val)
            {
                var c = "\"";
                return new Predicate { Text = "ID =" + c + val.ToString() + c };
            }
        }

        /// <summary>
        /// Shared tokens whose names match the storage keys used by the properties above.
        /// </summary>
        [CeliumGenerated()]
        public class Fields
        {
            public static TitleField Title = new TitleField("Title");
            public static SubFolderNameField SubFolderName = new SubFolderNameField("SubFolderName");
            public static DropdownWidthField DropdownWidth = new DropdownWidthField("DropdownWidth");
            public static DropdownHeightField DropdownHeight = new DropdownHeightField("DropdownHeight");
            public static EnabledField Enabled = new EnabledField("Enabled");
            public static ViewHTMLField ViewHTML = new ViewHTMLField("ViewHTML");
            public static EditorHTMLFileField EditorHTMLFile = new EditorHTMLFileField("EditorHTMLFile");
            public static SupportFilesField SupportFiles = new SupportFilesField("SupportFiles");
            public static AllowTextEditField AllowTextEdit = new AllowTextEditField("AllowTextEdit");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }
}
