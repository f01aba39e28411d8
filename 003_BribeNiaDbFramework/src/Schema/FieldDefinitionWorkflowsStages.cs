/*
 * Wraps one workflow stage record in typed properties over an XmlInfoSet kept in the inherited
 * storage field, tied to the schema element FieldDefinitionWorkflowsStages. Each property setter
 * writes its value into storage and then calls ChangedField. ChangedField sets ChangeStatus to
 * Changed and records the field name in a Hashtable kept inside storage under ChangedFieldsID.
 * GetChanges later reads that table to build a partial copy holding only those fields. ImportData
 * either copies a source node into a fresh XmlInfoSet or adopts the source itself, and records
 * which schema fields were present so IsPresent can answer later. The nested Fields, Pred and
 * QueryRequest types turn field names into typed tokens, predicate text and query field lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ZenriNex;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;
namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    /// <summary>
    /// Schema and element name are not held in fields of this class. The Schema and
    /// SchemaElementName overrides read and write them on storage, so any code that swaps storage
    /// also swaps both.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = @"FieldDefinitionWorkflowsStages")]
    public class FieldDefinitionWorkflowsStages : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionWorkflowsStages
    {
        public FieldDefinitionWorkflowsStages ParentStage;
        /// <summary>
        /// Names of fields found non-null during ImportData. It is filled only there and never
        /// cleared, so a second import adds to the names left by the first.
        /// </summary>
        Hashtable initializedFields = new Hashtable();
        /// <summary>
        /// Key under which the changed-field Hashtable lives inside storage, next to the field
        /// values themselves. It is also passed to XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// True on the objects GetChanges returns. Nothing else in this class sets it.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Set only by the repository constructor; the other constructors leave it null.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Resolves the schema through the repository's host, using the same namespace string the
        /// XmlType attribute declares, so the object can be filled through its setters straight
        /// away.
        /// </summary>
        public FieldDefinitionWorkflowsStages(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = @"FieldDefinitionWorkflowsStages";
            App = app;
        }

        /// <summary>
        /// Builds an empty instance for a schema already in hand, taking the element name from the
        /// complex type. Host and App stay unset. GetChanges uses this constructor to make its
        /// result.
        /// </summary>
        public FieldDefinitionWorkflowsStages(Schema schema, Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Assigns nothing here, so storage, Schema and field access rely on what BaseNode provides
        /// or on a later ImportData.
        /// </summary>
        public FieldDefinitionWorkflowsStages()
        {
        }

        /// <summary>
        /// Copies the source's data by default.
        /// </summary>
        public FieldDefinitionWorkflowsStages(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// Wraps or copies an existing data source. The source must implement IProvidesSchema,
        /// since both casts after the import assume it.
        /// </summary>
        public FieldDefinitionWorkflowsStages(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // Runs after ImportData because the import replaces storage. Setting Schema first
            // would write it onto the discarded empty XmlInfoSet.
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new object of the same schema element holding only the fields recorded by
        /// ChangedField. An unchanged object, or one with no changed-field table, yields an empty
        /// result. For example, after setting StageTitle and Icon, the result holds exactly those
        /// two entries and its ChangesOnly is true.
        /// </summary>
        public FieldDefinitionWorkflowsStages GetChanges()
        {
            // The result is built from this object's own Schema and element name, so it describes
            // the same element as the source.
            FieldDefinitionWorkflowsStages changes = new FieldDefinitionWorkflowsStages(Schema, Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            // Checked first, so a changed-field table left in storage is ignored whenever
            // ChangeStatus reads Unchanged.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return changes;
            else if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                // Copies each value straight into the result's storage by key, bypassing the
                // property setters, so the result records no changed fields of its own.
                foreach (string field in changedFields.Keys)
                {
                    changes.storage[field] = storage[field];
                }
                return changes;
            }
            else return changes;
        }

        /// <summary>
        /// Kept inside storage under its own key rather than in a field, so it is replaced along
        /// with storage when ImportData swaps it.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A missing key reads as Unchanged. The cast below assumes the stored value is a
                // boxed ChangeStatus.
                if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set { storage["___ChangeStatus"] = value; }
        }

        /// <summary>
        /// Routes the interface call to the BaseNode implementation. The setters below store nested
        /// values through this same interface call on those values.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Answers from the names ImportData saw with non-null data, not from current values. A
        /// field assigned through its setter after construction still reads as not present. The
        /// BaseField overload converts the token to its name first.
        /// </summary>
        public bool IsPresent(FieldDefinitionWorkflowsStages.BaseField field) { return IsPresent((string)field); }
        public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }

        /// <summary>
        /// Looks the element up again on each call through the app's host; nothing is cached.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"FieldDefinitionWorkflowsStages"); }
        /// <summary>
        /// Does the same lookup as GetCType, then asks the element for one field by name.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"FieldDefinitionWorkflowsStages").FindField(fieldName); }
        /// <summary>
        /// Fills this object from data and records which schema fields data carries. Data must be
        /// an IDataSourceNode and must also implement IProvidesSchema for the loop below.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Rejects any other source before storage is touched.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            // With copyData, a new XmlInfoSet takes the current Schema and element name and copies
            // data into itself. Without it, the source object itself becomes storage, so it must
            // be an XmlInfoSet, and later writes go into it.
            if (copyData)
            {
                var info = new XmlInfoSet();
                info.Schema = this.Schema;
                info.SchemaElementName = this.SchemaElementName;
                // Passes the changed-field key along with the source node to the copy.
                info.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = info;
            }
            else storage = (XmlInfoSet)data;
            // Walks the fields of the source's schema element, not this object's. A field absent
            // from the source keeps any mark left by an earlier import.
            foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                // GetChildData is asked by the schema field's name; a null result leaves the name
                // unmarked.
                if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
            }
        }

        /// <summary>
        /// Both this property and SchemaElementName delegate to storage, so they throw
        /// NullReferenceException while storage is unassigned.
        /// </summary>
        public override Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Called by every property setter after it writes. It sets ChangeStatus to Changed and
        /// adds the name to the changed-field table that GetChanges reads.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ZenriNex.ChangeStatus.Changed;

            // Creates the table on first use; both null and DBNull count as absent.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();

            var changedFields = (Hashtable)storage[ChangedFieldsID];
            // Keys are names, so setting the same field twice leaves one entry.
            changedFields[fieldName] = true;
        }

        /// <summary>
        /// Builds a new services object on each call from the given repository's host, not from the
        /// host stored by the constructor.
        /// </summary>
        public FieldDefinitionWorkflowsStagesTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionWorkflowsStagesTypeServices(app.Host);
        }

        /// <summary>
        /// String fields follow one pattern: a null or DBNull entry reads as an empty string, and
        /// any other value is cast to string.
        /// </summary>
        public string StageTitle
        {
            get
            {
                object stored = storage["StageTitle"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                // Writes first, then marks the field changed. The mark is made even when the new
                // value equals the old one. Assigning null stores null, which reads back as an
                // empty string.
                storage["StageTitle"] = value;
                ChangedField("StageTitle");
            }
        }

        /// <summary>
        /// RestrictToRole1, RestrictToRole2 and RestrictToRole3 are three separate string entries,
        /// independent of the RestrictToRoles sequence further down.
        /// </summary>
        public string RestrictToRole1
        {
            get
            {
                object stored = storage["RestrictToRole1"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["RestrictToRole1"] = value;
                ChangedField("RestrictToRole1");
            }
        }

        /// <summary>
        /// Boolean fields read false when empty. The unboxing cast needs a stored bool, so a value
        /// of any other type throws InvalidCastException.
        /// </summary>
        public bool IsButton
        {
            get
            {
                object stored = storage["IsButton"];
                if (stored == null || stored == DBNull.Value) return false;
                return (bool)stored;
            }
            set
            {
                storage["IsButton"] = value;
                ChangedField("IsButton");
            }
        }

        /// <summary>
        /// The enum is stored as its name text, not as a number.
        /// </summary>
        public FieldDefinitionWorkflowsStagesType_DD Type
        {
            get
            {
                object stored = storage["Type"];
                // An empty entry reads as Finish.
                if (stored == null || stored == DBNull.Value) return FieldDefinitionWorkflowsStagesType_DD.Finish;
                // Parses the stored text back to the enum by name, and text naming no member
                // throws. For example, assigning Finish writes "Finish", which parses back to
                // Finish.
                return (FieldDefinitionWorkflowsStagesType_DD)Enum.Parse(typeof(FieldDefinitionWorkflowsStagesType_DD), stored.ToString());
            }
            set
            {
                storage["Type"] = value.ToString();
                ChangedField("Type");
            }
        }

        /// <summary>
        /// Stored as plain text. OverrideInternalName is a separate entry, and nothing in this
        /// class ties the two together.
        /// </summary>
        public string InternalName
        {
            get
            {
                object stored = storage["InternalName"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["InternalName"] = value;
                ChangedField("InternalName");
            }
        }

        /// <summary>
        /// Nested structures are kept in storage as an IDataSource exported from the value, then
        /// rebuilt on each read.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFieldsToSetSequence FieldsToSet
        {
            get
            {
                object stored = storage["FieldsToSet"];
                if (stored == null || stored == DBNull.Value) return null;
                // Each read builds a new wrapper over the stored data with copy set to false, so
                // two reads return two distinct objects.
                return new FieldDefinitionWorkflowsStagesFieldsToSetSequence(stored as IDataSource, false);
            }
            set
            {
                // The cast to object makes the null test a plain reference check, unaffected by
                // any == operator the type may declare. Null clears the entry and still marks the
                // field changed.
                storage["FieldsToSet"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("FieldsToSet");
            }
        }

        /// <summary>
        /// Stored and returned as raw text; this class neither parses nor evaluates it.
        /// </summary>
        public string Condition
        {
            get
            {
                object stored = storage["Condition"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["Condition"] = value;
                ChangedField("Condition");
            }
        }

        /// <summary>
        /// Plain text; no lookup of another stage happens here.
        /// </summary>
        public string RunThisStageInstead
        {
            get
            {
                object stored = storage["RunThisStageInstead"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["RunThisStageInstead"] = value;
                ChangedField("RunThisStageInstead");
            }
        }

        public string RestrictToRole2
        {
            get
            {
                object stored = storage["RestrictToRole2"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["RestrictToRole2"] = value;
                ChangedField("RestrictToRole2");
            }
        }

        public string RestrictToRole3
        {
            get
            {
                object stored = storage["RestrictToRole3"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["RestrictToRole3"] = value;
                ChangedField("RestrictToRole3");
            }
        }

        public string Icon
        {
            get
            {
                object stored = storage["Icon"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["Icon"] = value;
                ChangedField("Icon");
            }
        }

        public string Color
        {
            get
            {
                object stored = storage["Color"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["Color"] = value;
                ChangedField("Color");
            }
        }

        public string BackColor
        {
            get
            {
                object stored = storage["BackColor"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["BackColor"] = value;
                ChangedField("BackColor");
            }
        }

        public string Description
        {
            get
            {
                object stored = storage["Description"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["Description"] = value;
                ChangedField("Description");
            }
        }

        /// <summary>
        /// Stored and read like FieldsToSet, with FieldDefinitionWorkflowsStagesSequence as the
        /// wrapper type.
        /// </summary>
        public FieldDefinitionWorkflowsStagesSequence SubStages
        {
            get
            {
                object stored = storage["SubStages"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesSequence(stored as IDataSource, false);
            }
            set
            {
                storage["SubStages"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("SubStages");
            }
        }

        /// <summary>
        /// Kept as an exported IDataSource like SubStages, with its own wrapper type.
        /// </summary>
        public FieldDefinitionWorkflowsStagesWaitForStagesSequence WaitForStages
        {
            get
            {
                object stored = storage["WaitForStages"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesWaitForStagesSequence(stored as IDataSource, false);
            }
            set
            {
                storage["WaitForStages"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("WaitForStages");
            }
        }

        /// <summary>
        /// A single nested object rather than a sequence, but kept the same way: exported on write
        /// and rewrapped on each read.
        /// </summary>
        public FieldDefinitionWorkflowsStagesScript Script
        {
            get
            {
                object stored = storage["Script"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesScript(stored as IDataSource, false);
            }
            set
            {
                storage["Script"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("Script");
            }
        }

        /// <summary>
        /// Same export-and-rewrap scheme as Script, with its own wrapper type.
        /// </summary>
        public FieldDefinitionWorkflowsStagesPrepareScript PrepareScript
        {
            get
            {
                object stored = storage["PrepareScript"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesPrepareScript(stored as IDataSource, false);
            }
            set
            {
                storage["PrepareScript"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("PrepareScript");
            }
        }

        /// <summary>
        /// Same scheme again; each read returns a fresh FieldDefinitionWorkflowsStagesInlineScript.
        /// </summary>
        public FieldDefinitionWorkflowsStagesInlineScript InlineScript
        {
            get
            {
                object stored = storage["InlineScript"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesInlineScript(stored as IDataSource, false);
            }
            set
            {
                storage["InlineScript"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("InlineScript");
            }
        }

        /// <summary>
        /// A sequence entry kept apart from the three RestrictToRole strings; setting one does not
        /// touch the others.
        /// </summary>
        public FieldDefinitionWorkflowsStagesRestrictToRolesSequence RestrictToRoles
        {
            get
            {
                object stored = storage["RestrictToRoles"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesRestrictToRolesSequence(stored as IDataSource, false);
            }
            set
            {
                storage["RestrictToRoles"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("RestrictToRoles");
            }
        }

        /// <summary>
        /// Reads false when empty, like IsButton.
        /// </summary>
        public bool OverrideInternalName
        {
            get
            {
                object stored = storage["OverrideInternalName"];
                if (stored == null || stored == DBNull.Value) return false;
                return (bool)stored;
            }
            set
            {
                storage["OverrideInternalName"] = value;
                ChangedField("OverrideInternalName");
            }
        }

        /// <summary>
        /// Exported on write and rewrapped on each read, like the other sequences.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesSequence FilterRoles
        {
            get
            {
                object stored = storage["FilterRoles"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesFilterRolesSequence(stored as IDataSource, false);
            }
            set
            {
                storage["FilterRoles"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("FilterRoles");
            }
        }

        /// <summary>
        /// Reads false when the entry is empty or null.
        /// </summary>
        public bool ManualProgress
        {
            get
            {
                object stored = storage["ManualProgress"];
                if (stored == null || stored == DBNull.Value) return false;
                return (bool)stored;
            }
            set
            {
                storage["ManualProgress"] = value;
                ChangedField("ManualProgress");
            }
        }

        /// <summary>
        /// Raw text, not evaluated here.
        /// </summary>
        public string ProgressIf
        {
            get
            {
                object stored = storage["ProgressIf"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["ProgressIf"] = value;
                ChangedField("ProgressIf");
            }
        }

        /// <summary>
        /// Raw text, stored and returned unchanged.
        /// </summary>
        public string VisibleCondition
        {
            get
            {
                object stored = storage["VisibleCondition"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["VisibleCondition"] = value;
                ChangedField("VisibleCondition");
            }
        }

        /// <summary>
        /// Uses FieldDefinitionHelpSequence rather than a stage-specific wrapper type; otherwise
        /// stored like the other nested fields.
        /// </summary>
        public FieldDefinitionHelpSequence HelpPages
        {
            get
            {
                object stored = storage["HelpPages"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionHelpSequence(stored as IDataSource, false);
            }
            set
            {
                storage["HelpPages"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("HelpPages");
            }
        }

        /// <summary>
        /// Same export-and-rewrap scheme as the other script fields.
        /// </summary>
        public FieldDefinitionWorkflowsStagesAssignmentScript AssignmentScript
        {
            get
            {
                object stored = storage["AssignmentScript"];
                if (stored == null || stored == DBNull.Value) return null;
                return new FieldDefinitionWorkflowsStagesAssignmentScript(stored as IDataSource, false);
            }
            set
            {
                storage["AssignmentScript"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("AssignmentScript");
            }
        }

        /// <summary>
        /// Reads false when empty; needs a stored bool to unbox.
        /// </summary>
        public bool PopUpAction
        {
            get
            {
                object stored = storage["PopUpAction"];
                if (stored == null || stored == DBNull.Value) return false;
                return (bool)stored;
            }
            set
            {
                storage["PopUpAction"] = value;
                ChangedField("PopUpAction");
            }
        }

        /// <summary>
        /// Stored by name like Type; an empty entry reads as Default.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFormLayoutStyle_DD FormLayoutStyle
        {
            get
            {
                object stored = storage["FormLayoutStyle"];
                if (stored == null || stored == DBNull.Value) return FieldDefinitionWorkflowsStagesFormLayoutStyle_DD.Default;
                return (FieldDefinitionWorkflowsStagesFormLayoutStyle_DD)Enum.Parse(typeof(FieldDefinitionWorkflowsStagesFormLayoutStyle_DD), stored.ToString());
            }
            set
            {
                storage["FormLayoutStyle"] = value.ToString();
                ChangedField("FormLayoutStyle");
            }
        }

        /// <summary>
        /// Reads 0 when empty. Unboxing needs a stored double, so a boxed int or any other numeric
        /// type throws.
        /// </summary>
        public double _Position
        {
            get
            {
                object stored = storage["_Position"];
                if (stored == null || stored == DBNull.Value) return 0d;
                return (double)stored;
            }
            set
            {
                storage["_Position"] = value;
                ChangedField("_Position");
            }
        }

        /// <summary>
        /// An ordinary string field: setting it marks it changed like any other, and nothing here
        /// fills it automatically.
        /// </summary>
        public string _CreatedBy
        {
            get
            {
                object stored = storage["_CreatedBy"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// An empty entry reads as Radeo.Utilities.Utility.NullDate, so compare against that value
        /// to detect absence.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object stored = storage["_CreatedDate"];
                if (stored == null || stored == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (DateTime)stored;
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }

        /// <summary>
        /// Same pattern as _CreatedBy.
        /// </summary>
        public string _ModifiedBy
        {
            get
            {
                object stored = storage["_ModifiedBy"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Same pattern as _CreatedDate, with NullDate as the empty value.
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object stored = storage["_ModifiedDate"];
                if (stored == null || stored == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                return (DateTime)stored;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// ID is stored and marked changed like any other string field; nothing here keeps it
        /// unique or fixed.
        /// </summary>
        public string ID
        {
            get
            {
                object stored = storage["ID"];
                if (stored == null || stored == DBNull.Value) return "";
                return (string)stored;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        /// <summary>
        /// Hands the one-argument interface import to BaseNode's ImportData(IDataSource).
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        /// <summary>
        /// Query details whose field list can be extended with typed field tokens.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            public void AddField(BaseField field, AggregateType aggType)
            {
                // A null Fields list is treated as empty. Otherwise the current entries are copied
                // into a list so the array can grow.
                List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                FieldReference fieldRef = new FieldReference((string)field);
                fieldRef.AggregateType = aggType;

                fields.Add(fieldRef);

                // Replaces the array with one longer by one, and the same field may be added more
                // than once. For example, two existing entries plus one call give an array of
                // three.
                this.Fields = fields.ToArray();
            }
        }

        /// <summary>
        /// Typed token carrying a field name, so query and presence methods can take a field
        /// without a bare string.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {
            private string field;
            public BaseField(string field) { this.field = field; }
            /// <summary>
            /// Lets a token stand wherever a string name is expected; converting a null token
            /// throws NullReferenceException.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        /// <summary>
        /// One subclass per field gives each field its own static type; all of them behave exactly
        /// as BaseField.
        /// </summary>
        [CeliumGenerated]
        public class StageTitleField : BaseField { public StageTitleField(string a) : base(a) { } }
        [CeliumGenerated]
        public class RestrictToRole1Field : BaseField { public RestrictToRole1Field(string a) : base(a) { } }
        [CeliumGenerated]
        public class IsButtonField : BaseField { public IsButtonField(string a) : base(a) { } }
        [CeliumGenerated]
        public class TypeField : BaseField { public TypeField(string a) : base(a) { } }
        [CeliumGenerated]
        public class InternalNameField : BaseField { public InternalNameField(string a) : base(a) { } }
        [CeliumGenerated]
        public class FieldsToSetField : BaseField { public FieldsToSetField(string a) : base(a) { } }
        [CeliumGenerated]
        public class ConditionField : BaseField { public ConditionField(string a) : base(a) { } }
        [CeliumGenerated]
        public class RunThisStageInsteadField : BaseField { public RunThisStageInsteadField(string a) : base(a) { } }
        [CeliumGenerated]
        public class RestrictToRole2Field : BaseField { public RestrictToRole2Field(string a) : base(a) { } }
        [CeliumGenerated]
        public class RestrictToRole3Field : BaseField { public RestrictToRole3Field(string a) : base(a) { } }
        [CeliumGenerated]
        public class IconField : BaseField { public IconField(string a) : base(a) { } }
        [CeliumGenerated]
        public class ColorField : BaseField { public ColorField(string a) : base(a) { } }
        [CeliumGenerated]
        public class BackColorField : BaseField { public BackColorField(string a) : base(a) { } }
        [CeliumGenerated]
        public class DescriptionField : BaseField { public DescriptionField(string a) : base(a) { } }
        [CeliumGenerated]
        public class SubStagesField : BaseField { public SubStagesField(string a) : base(a) { } }
        [CeliumGenerated]
        public class WaitForStagesField : BaseField { public WaitForStagesField(string a) : base(a) { } }
        [CeliumGenerated]
        public class ScriptField : BaseField { public ScriptField(string a) : base(a) { } }
        [CeliumGenerated]
        public class PrepareScriptField : BaseField { public PrepareScriptField(string a) : base(a) { } }
        [CeliumGenerated]
        public class InlineScriptField : BaseField { public InlineScriptField(string a) : base(a) { } }
        [CeliumGenerated]
        public class RestrictToRolesField : BaseField { public RestrictToRolesField(string a) : base(a) { } }
        [CeliumGenerated]
        public class OverrideInternalNameField : BaseField { public OverrideInternalNameField(string a) : base(a) { } }
        [CeliumGenerated]
        public class FilterRolesField : BaseField { public FilterRolesField(string a) : base(a) { } }
        [CeliumGenerated]
        public class ManualProgressField : BaseField { public ManualProgressField(string a) : base(a) { } }
        [CeliumGenerated]
        public class ProgressIfField : BaseField { public ProgressIfField(string a) : base(a) { } }
        [CeliumGenerated]
        public class VisibleConditionField : BaseField { public VisibleConditionField(string a) : base(a) { } }
        [CeliumGenerated]
        public class HelpPagesField : BaseField { public HelpPagesField(string a) : base(a) { } }
        [CeliumGenerated]
        public class AssignmentScriptField : BaseField { public AssignmentScriptField(string a) : base(a) { } }
        [CeliumGenerated]
        public class PopUpActionField : BaseField { public PopUpActionField(string a) : base(a) { } }
        [CeliumGenerated]
        public class FormLayoutStyleField : BaseField { public FormLayoutStyleField(string a) : base(a) { } }

        /// <summary>
        /// The underscore-prefixed fields get tokens the same way as the fields above.
        /// </summary>
        [CeliumGenerated]
        public class _PositionField : BaseField { public _PositionField(string a) : base(a) { } }
        [CeliumGenerated]
        public class _CreatedByField : BaseField { public _CreatedByField(string a) : base(a) { } }
        [CeliumGenerated]
        public class _CreatedDateField : BaseField { public _CreatedDateField(string a) : base(a) { } }
        [CeliumGenerated]
        public class _ModifiedByField : BaseField { public _ModifiedByField(string a) : base(a) { } }
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a) : base(a) { } }
        [CeliumGenerated]
        public class IDField : BaseField { public IDField(string a) : base(a) { } }

        /// <summary>
        /// Holds a filter expression as plain text; nothing here parses or checks it.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each method builds the field name, a space, "=", then the value's text. String and
        /// DateTime values are wrapped in double quotes; bool and double values are left bare.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            public static Predicate StageTitle(string val)
            {
                // For example, StageTitle("Review") yields StageTitle ="Review". The value is
                // inserted as given, and a null val throws NullReferenceException at ToString.
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "StageTitle =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate RestrictToRole1(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "RestrictToRole1 =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate IsButton(bool val)
            {
                // The empty quote leaves the value bare: IsButton(true) yields IsButton =True,
                // since bool.ToString gives True.
                string quote = @"";
                Predicate pred = new Predicate();
                pred.Text = "IsButton =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <summary>
            /// Takes the enum name as a string, matching how the Type property stores it.
            /// </summary>
            public static Predicate Type(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "Type =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate InternalName(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "InternalName =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate Condition(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "Condition =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate RunThisStageInstead(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "RunThisStageInstead =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate RestrictToRole2(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "RestrictToRole2 =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate RestrictToRole3(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "RestrictToRole3 =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate Icon(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "Icon =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate Color(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "Color =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate BackColor(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "BackColor =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate Description(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "Description =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate OverrideInternalName(bool val)
            {
                string quote = @"";
                Predicate pred = new Predicate();
                pred.Text = "OverrideInternalName =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate ManualProgress(bool val)
            {
                string quote = @"";
                Predicate pred = new Predicate();
                pred.Text = "ManualProgress =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate ProgressIf(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "ProgressIf =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate VisibleCondition(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "VisibleCondition =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate PopUpAction(bool val)
            {
                string quote = @"";
                Predicate pred = new Predicate();
                pred.Text = "PopUpAction =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate FormLayoutStyle(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "FormLayoutStyle =" + quote + val.ToString() + quote;
                return pred;
            }

            /// <summary>
            /// Unquoted like the bool predicates. The number text comes from double.ToString under
            /// the current culture, so 1.5 may render as 1,5.
            /// </summary>
            public static Predicate _Position(double val)
            {
                string quote = @"";
                Predicate pred = new Predicate();
                pred.Text = "_Position =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate _CreatedBy(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <summary>
            /// Quoted, with the text from DateTime.ToString under the current culture, so the
            /// format depends on the thread's culture settings.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate _ModifiedBy(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
                return pred;
            }
            public static Predicate _ModifiedDate(DateTime val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
                return pred;
            }
            /// <summary>
            /// Quoted like the other strings; for example, ID("s1") yields ID ="s1".
            /// </summary>
            public static Predicate ID(string val)
            {
                string quote = @"""";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + quote + val.ToString() + quote;
                return pred;
            }
        }

        /// <summary>
        /// Shared token instances, one per property above, each carrying the exact name that
        /// property uses as its storage key.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            /// <summary>
            /// Names must match the storage keys used in the properties and the schema field names,
            /// or IsPresent(Fields.X) reports false.
            /// </summary>
            public static StageTitleField StageTitle = new StageTitleField("StageTitle");
            public static RestrictToRole1Field RestrictToRole1 = new RestrictToRole1Field("RestrictToRole1");
            public static IsButtonField IsButton = new IsButtonField("IsButton");
            public static TypeField Type = new TypeField("Type");
            public static InternalNameField InternalName = new InternalNameField("InternalName");
            public static FieldsToSetField FieldsToSet = new FieldsToSetField("FieldsToSet");
            public static ConditionField Condition = new ConditionField("Condition");
            public static RunThisStageInsteadField RunThisStageInstead = new RunThisStageInsteadField("RunThisStageInstead");
            public static RestrictToRole2Field RestrictToRole2 = new RestrictToRole2Field("RestrictToRole2");
            public static RestrictToRole3Field RestrictToRole3 = new RestrictToRole3Field("RestrictToRole3");
            public static IconField Icon = new IconField("Icon");
            public static ColorField Color = new ColorField("Color");
            public static BackColorField BackColor = new BackColorField("BackColor");
            public static DescriptionField Description = new DescriptionField("Description");
            public static SubStagesField SubStages = new SubStagesField("SubStages");
            public static WaitForStagesField WaitForStages = new WaitForStagesField("WaitForStages");
            public static ScriptField Script = new ScriptField("Script");
            public static PrepareScriptField PrepareScript = new PrepareScriptField("PrepareScript");
            public static InlineScriptField InlineScript = new InlineScriptField("InlineScript");
            public static RestrictToRolesField RestrictToRoles = new RestrictToRolesField("RestrictToRoles");
            public static OverrideInternalNameField OverrideInternalName = new OverrideInternalNameField("OverrideInternalName");
            public static FilterRolesField FilterRoles = new FilterRolesField("FilterRoles");
            public static ManualProgressField ManualProgress = new ManualProgressField("ManualProgress");
            public static ProgressIfField ProgressIf = new ProgressIfField("ProgressIf");
            public static VisibleConditionField VisibleCondition = new VisibleConditionField("VisibleCondition");
            public static HelpPagesField HelpPages = new HelpPagesField("HelpPages");
            public static AssignmentScriptField AssignmentScript = new AssignmentScriptField("AssignmentScript");
            public static PopUpActionField PopUpAction = new PopUpActionField("PopUpAction");
            public static FormLayoutStyleField FormLayoutStyle = new FormLayoutStyleField("FormLayoutStyle");

            /// <summary>
            /// These are public static fields without readonly, so assigning one replaces the token
            /// every caller sees.
            /// </summary>
            public static _PositionField _Position = new _PositionField("_Position");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }
}
