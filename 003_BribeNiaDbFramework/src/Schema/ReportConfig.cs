/*
 * Provides ReportConfig, a typed view over a schema-described XmlInfoSet record whose properties
 * read and write values in that set by field name. Every setter goes through ChangedField, which
 * flags the record as changed and records the field name in a table kept inside the same storage;
 * GetChanges later uses that table to build a record holding only the touched fields. ImportData
 * fills storage by copying or sharing a data source and notes which schema fields the source held,
 * which IsPresent then reports. Nested helpers supply field-name tokens, a query request that
 * accumulates field references and predicate text builders, and a small host-holding services
 * class follows.
 */
using System;
using System.Collections;
using Radeo.Utilities;
using System.Xml.Serialization;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// The XmlType namespace and type name match the schema namespace and element name used by the
	/// application constructor, GetCType and GetFieldDef, so changing one means changing those
	/// string literals too.
	/// </summary>
	[CeliumGenerated]
    [XmlType(
                Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
                TypeName = "ReportConfig"
            )]
    public class ReportConfig
            : ZenriNex.BaseNode,
                ZenriNex.IProvidesSchema,
                ZenriNex.ISupportsSaxda,
                BribeNia.DbFramework.Schema.Interfaces.IReportConfig
    {
        // This ID is used to store changed fields within XmlInfoSet
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Reserved storage key for the ChangeStatus value; it sits in the same storage as the
        /// field values, so a field with this name would share the slot.
        /// </summary>
        private const string ChangeStatusID = "___ChangeStatus";

        /// <summary>
        /// if set, ChangedFields will only export changed fields, not whole object
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Assigned only by the application constructor; the other constructors leave it unset.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        public ReportConfig(ZenriNex.IApplicationRepository app)
        {
            // Created first because Schema and SchemaElementName, assigned below, forward to
            // storage.
            storage = new ZenriNex.XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ReportConfig";
            App = app;
        }

        /// <summary>
        /// Used by GetChanges to make an empty record for the same schema element; it sets neither
        /// host nor App, so only storage-backed members are ready.
        /// </summary>
        public ReportConfig(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Initialises nothing in this class, unlike the other constructors, which all assign
        /// storage.
        /// </summary>
        public ReportConfig()
        {
        }
        
        /// <summary>
        /// Defaults to the copying path of ImportData.
        /// </summary>
        public ReportConfig(ZenriNex.IDataSource source) : this(source, true) { }
        /// <summary>
        /// ImportData runs before Schema is set, so on the copy path the temporary set takes the
        /// schema of the empty storage made just above; the two assignments after the import then
        /// overwrite it with the source's schema and element name. With copy false, storage becomes
        /// the source itself, so those assignments write back onto the source. Both casts throw
        /// InvalidCastException if the source does not implement IProvidesSchema.
        /// </summary>
        public ReportConfig(ZenriNex.IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);

            Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Builds a fresh record for the same schema element with ChangesOnly set and copies, key
        /// by key, just the values whose names ChangedField recorded. Values go straight into
        /// storage, not through setters, so the result's own ChangeStatus stays None and it gets no
        /// changed-field table. It stays empty when the status is None, or when the status is
        /// HasChanges but no table exists, as after setting ChangeStatus directly. Example: after
        /// Title and IsPrimary are set, the result holds those two keys only.
        /// </summary>
        public ReportConfig GetChanges()
        {
            ReportConfig changes = new ReportConfig(Schema, Schema.FindElement(SchemaElementName));
            changes.ChangesOnly = true;
            if (ChangeStatus == ZenriNex.ChangeStatus.None)
                return changes;

            if (storage.Contains(ReportConfig.ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ReportConfig.ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                    changes.storage[fieldName] = storage[fieldName];
                return changes;
            }
            else
                return changes;
        }

        /// <summary>
        /// The status belongs to whatever storage is current, so replacing storage in ImportData
        /// also replaces the status; an absent key reads as None.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains(ReportConfig.ChangeStatusID))
                    return ZenriNex.ChangeStatus.None;
				
                return (ZenriNex.ChangeStatus)(object)storage[ReportConfig.ChangeStatusID];
            }
            set
            {
                storage[ReportConfig.ChangeStatusID] = value;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the public ExportData inherited from the base
        /// class.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return(ExportData());
        }

        /// <summary>
        /// Converts the token to its field name through BaseField's implicit string operator, so
        /// Fields.Title and the string "Title" give the same answer.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields that an ImportData call found non-null in its source; setters do
        /// not add to this table, so a value assigned through a property still reports false.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Entries are added by ImportData and never removed in this class, so a field seen by any
        /// earlier import keeps reporting present after a later import without it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
		
		/// <summary>
		/// Looks the schema up on every call with the same namespace and element name the
		/// application constructor uses; nothing is cached.
		/// </summary>
		static public ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfig");
		}
		
		/// <summary>
		/// Uses the same lookup as GetCType, then resolves one field definition by name.
		/// </summary>
		static public ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportConfig").FindField(fieldName);
		}
		
        /// <summary>
        /// Accepts only IDataSourceNode sources and throws InvalidCastException for anything else.
        /// With copyData true, the content is imported into a new XmlInfoSet given this record's
        /// current schema and element, along with the reserved changed-fields key, and that set
        /// replaces storage.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
                throw new InvalidCastException();

            if (copyData)
            {
                /// copy the data, using an XmlInfoSet as a temporary
                /// holder, because we can handle storage being null
                XmlInfoSet inter = new XmlInfoSet();
                inter.Schema = this.Schema;
                inter.SchemaElementName = this.SchemaElementName;

                inter.ImportData(data as ZenriNex.IDataSourceNode, ReportConfig.ChangedFieldsID);
                storage = inter;
            }
            else
            {
                // No copy: the caller's object becomes storage, so later setters, including the
                // changed-fields table, write into it. A source that is not an XmlInfoSet fails
                // this cast.
                storage = (XmlInfoSet)data;
            }

			// Walks every field of the source's own schema element, not this record's, and marks
			// those whose child data is non-null.
			foreach(ZenriNex.Schema.ElementField ef in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
                    initializedFields[ef.Name] = true;
			}
        }

        /// <summary>
        /// Schema and SchemaElementName live on storage, so they change whenever ImportData
        /// replaces storage.
        /// </summary>
        public override ZenriNex.Schema Schema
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
        /// Must be called internally after any change to any child elements to keep changes
        /// to the XmlInfoSet
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            // Set first, so every write, including a repeat write to the same field, leaves the
            // status at HasChanges; ChangedField itself never lowers it.
            ChangeStatus = ZenriNex.ChangeStatus.HasChanges;

            // The table is created lazily on the first change. Null and DBNull both count as
            // absent, matching how the getters treat an empty slot.
            if (storage[ReportConfig.ChangedFieldsID] == DBNull.Value || storage[ReportConfig.ChangedFieldsID] == null)
                storage[ReportConfig.ChangedFieldsID] = new Hashtable();

            Hashtable changedFields = (Hashtable)storage[ReportConfig.ChangedFieldsID];
            // Keyed by name with a constant value, so setting a field twice records it once;
            // GetChanges reads only the keys.
            changedFields[fieldName] = true;
        }
		
        /// <summary>
        /// Creates a new services object on each call from the given application's host,
        /// independent of the host this record holds.
        /// </summary>
        public ReportConfigTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new ReportConfigTypeServices(app.Host);
        }

        /// <summary>
        /// Like the other string properties, an absent, null or DBNull slot reads as an empty
        /// string, so a reader cannot tell unset from empty. Assigning null stores null and still
        /// marks the field changed.
        /// </summary>
        public string Title
        {
            get
            {
                object ret = storage["Title"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["Title"] = value;
                ChangedField("Title");
            }
        }

        public string Icon
        {
            get
            {
                object ret = storage["Icon"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["Icon"] = value;
                ChangedField("Icon");
            }
        }

        /// <summary>
        /// Unlike the string properties, a missing value reads as null here, so callers must check
        /// before use.
        /// </summary>
        public ZenriNex.FileData ReportFile
        {
            get
            {
                object ret = storage["ReportFile"];
                if (ret == null || ret == DBNull.Value)
                    return null;
                return (ZenriNex.FileData)ret;
            }
            set
            {
                storage["ReportFile"] = value;
                ChangedField("ReportFile");
            }
        }

        public string InputType
        {
            get
            {
                object ret = storage["InputType"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["InputType"] = value;
                ChangedField("InputType");
            }
        }

        public string OutputFileExtensionOverride
        {
            get
            {
                object ret = storage["OutputFileExtensionOverride"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["OutputFileExtensionOverride"] = value;
                ChangedField("OutputFileExtensionOverride");
            }
        }

        /// <summary>
        /// Boolean fields read false when unset, the same as an explicit false; a stored value that
        /// is not a boxed bool makes the cast throw InvalidCastException.
        /// </summary>
        public bool EditableInput
        {
            get
            {
                object ret = storage["EditableInput"];
                if (ret == null || ret == DBNull.Value)
                    return false;
                return (bool)ret;
            }
            set
            {
                storage["EditableInput"] = value;
                ChangedField("EditableInput");
            }
        }

        public string TranslationActionPlugin
        {
            get
            {
                object ret = storage["TranslationActionPlugin"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["TranslationActionPlugin"] = value;
                ChangedField("TranslationActionPlugin");
            }
        }

        public string TranslatorAction
        {
            get
            {
                object ret = storage["TranslatorAction"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["TranslatorAction"] = value;
                ChangedField("TranslatorAction");
            }
        }

        public string QueryPath
        {
            get
            {
                object ret = storage["QueryPath"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["QueryPath"] = value;
                ChangedField("QueryPath");
            }
        }

        public string Description
        {
            get
            {
                object ret = storage["Description"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["Description"] = value;
                ChangedField("Description");
            }
        }

        public string StringTableBase
        {
            get
            {
                object ret = storage["StringTableBase"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["StringTableBase"] = value;
                ChangedField("StringTableBase");
            }
        }

        public string Condition
        {
            get
            {
                object ret = storage["Condition"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["Condition"] = value;
                ChangedField("Condition");
            }
        }

        public bool IsPrimary
        {
            get
            {
                object ret = storage["IsPrimary"];
                if (ret == null || ret == DBNull.Value)
                    return false;
                return (bool)ret;
            }
            set
            {
                storage["IsPrimary"] = value;
                ChangedField("IsPrimary");
            }
        }

        public bool AllowUserSubs
        {
            get
            {
                object ret = storage["AllowUserSubs"];
                if (ret == null || ret == DBNull.Value)
                    return false;
                return (bool)ret;
            }
            set
            {
                storage["AllowUserSubs"] = value;
                ChangedField("AllowUserSubs");
            }
        }

        public bool AllowDbfScript
        {
            get
            {
                object ret = storage["AllowDbfScript"];
                if (ret == null || ret == DBNull.Value)
                    return false;
                return (bool)ret;
            }
            set
            {
                storage["AllowDbfScript"] = value;
                ChangedField("AllowDbfScript");
            }
        }

        /// <summary>
        /// Each read wraps the stored data in a new sequence object, passing false for its copy
        /// argument, so two reads give distinct wrappers over the same stored value. The setter
        /// stores the value's exported data rather than the object itself; null clears the slot and
        /// still marks the field changed.
        /// </summary>
        public ReportConfigStringTableSequence StringTable
        {
            get
            {
                object ret = storage["StringTable"];
                if (ret == null || ret == DBNull.Value)
                    return null;
                return new ReportConfigStringTableSequence(ret as ZenriNex.IDataSource, false);
            }
            set
            {
                storage["StringTable"] = ((value == null) ? null : (((ZenriNex.ISupportsSaxda)value).ExportData()));
                ChangedField("StringTable");
            }
        }

        public ReportConfigDefaultFiltersSequence DefaultFilters
        {
            get
            {
                object ret = storage["DefaultFilters"];
                if (ret == null || ret == DBNull.Value)
                    return null;
                return new ReportConfigDefaultFiltersSequence(ret as ZenriNex.IDataSource, false);
            }
            set
            {
                storage["DefaultFilters"] = ((value == null) ? null : (((ZenriNex.ISupportsSaxda)value).ExportData()));
                ChangedField("DefaultFilters");
            }
        }

        public FeatureModuleListSequence RequiredModules
        {
            get
            {
                object ret = storage["RequiredModules"];
                if (ret == null || ret == DBNull.Value)
                    return null;
                return new FeatureModuleListSequence(ret as ZenriNex.IDataSource, false);
            }
            set
            {
                storage["RequiredModules"] = ((value == null) ? null : (((ZenriNex.ISupportsSaxda)value).ExportData()));
                ChangedField("RequiredModules");
            }
        }

        public string _CreatedBy
        {
            get
            {
                object ret = storage["_CreatedBy"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// An unset date reads as Utility.NullDate, so compare with that value to detect absence.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object ret = storage["_CreatedDate"];
                if (ret == null || ret == DBNull.Value)
                    return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)ret;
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
                object ret = storage["_ModifiedBy"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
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
                object ret = storage["_ModifiedDate"];
                if (ret == null || ret == DBNull.Value)
                    return Radeo.Utilities.Utility.NullDate;
                return (System.DateTime)ret;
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
                object ret = storage["ID"];
                if (ret == null || ret == DBNull.Value)
                    return string.Empty;
                return (string)ret;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

		/// <summary>
		/// Drops everything before the first letter, then keeps only letters and digits, so the
		/// result starts with a letter or is empty. Example: "2 Monthly Sales (v2)" skips the
		/// leading 2 and the space, then keeps MonthlySalesv2 because spaces and brackets are
		/// dropped. The letter tests follow Unicode categories, so accented letters are kept. The
		/// string grows by concatenation, one new string per kept character.
		/// </summary>
		public static string GetIdentifier(string name)
		{
			string id = "";
			bool started = false;
            foreach (char c in name)
			{
                if (char.IsLetter(c)) started = true;
                if (started && char.IsLetterOrDigit(c) && c != ' ')
					id += c.ToString();
			}
			return id;
		}

        /// <summary>
        /// Returns a consistent name based on this row's information
        /// </summary>
        public string GetName(string ctype)
        {
            // Example: ctype "Report" with Title "1st Quarter" gives "Report_stQuarter". A null
            // ctype becomes empty, and an unset Title leaves just the prefix and the underscore.
            return (ctype??"") + "_" + GetIdentifier(this.Title);
        }

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            // Delegates the interface call to the base class's single-argument ImportData.
            base.ImportData(data);
        }

        /// <summary>
        /// Extends the engine's query request details with a helper that takes typed field tokens.
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {
            public void AddField(BaseField field, ZenriNex.AggregateType aggType)
            {
                // Rebuilds the array on each call. Existing references are copied into a list, the
                // new one is appended at the end and a fresh array is assigned back, so call order
                // is kept and duplicates are allowed; a null Fields starts from empty. Example:
                // two calls leave a two-element array with the first field first.
                List<ZenriNex.FieldReference> list = (Fields == null) ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(Fields);
                ZenriNex.FieldReference fref = new ZenriNex.FieldReference((string)field);
                fref.AggregateType = aggType;
                list.Add(fref);
                Fields = list.ToArray();
            }
        }

        /// <summary>
        /// Holds a field name and converts implicitly to it, so a token can be passed wherever a
        /// field-name string is expected, as IsPresent and AddField do.
        /// </summary>
        [CeliumGenerated]
        public class BaseField
        {

            string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            public static implicit operator string(BaseField bf)
            {
                // Converting a null BaseField dereferences it and throws NullReferenceException.
                return bf.field;
            }

        }


        /// <summary>
        /// Represents the Title field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class TitleField : BaseField {
            /// <summary>
            /// The token subclasses add no state or behaviour beyond BaseField; each one only
            /// forwards its name.
            /// </summary>
            public TitleField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the Icon field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class IconField : BaseField {
            public IconField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the ReportFile field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class ReportFileField : BaseField {
            public ReportFileField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the InputType field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class InputTypeField : BaseField {
            public InputTypeField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the OutputFileExtensionOverride field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class OutputFileExtensionOverrideField : BaseField {
            public OutputFileExtensionOverrideField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the EditableInput field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class EditableInputField : BaseField {
            public EditableInputField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the TranslationActionPlugin field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class TranslationActionPluginField : BaseField {
            public TranslationActionPluginField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the TranslatorAction field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class TranslatorActionField : BaseField {
            public TranslatorActionField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the QueryPath field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class QueryPathField : BaseField {
            public QueryPathField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the Description field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class DescriptionField : BaseField {
            public DescriptionField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the StringTableBase field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class StringTableBaseField : BaseField {
            public StringTableBaseField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the Condition field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class ConditionField : BaseField {
            public ConditionField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the IsPrimary field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class IsPrimaryField : BaseField {
            public IsPrimaryField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the AllowUserSubs field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class AllowUserSubsField : BaseField {
            public AllowUserSubsField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the AllowDbfScript field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class AllowDbfScriptField : BaseField {
            public AllowDbfScriptField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the StringTable field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class StringTableField : BaseField {
            public StringTableField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the DefaultFilters field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class DefaultFiltersField : BaseField {
            public DefaultFiltersField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the RequiredModules field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class RequiredModulesField : BaseField {
            public RequiredModulesField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the _CreatedBy field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the _CreatedDate field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the _ModifiedBy field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the _ModifiedDate field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : base(a) {
            }
        }
        /// <summary>
        /// Represents the ID field of class ReportConfig.
        /// </summary>
        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : base(a) {
            }
        }

        /// <summary>
        /// Carries only predicate text; in this class only Pred's builders fill it.
        /// </summary>
        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Builds text of the form name, space, equals sign, value. String and date values are
        /// wrapped in double quotes; bool and FileData values are not, because their quote string
        /// is empty. Example: Title("Main") gives Title ="Main", and IsPrimary(true) gives
        /// IsPrimary =True.
        /// </summary>
        [CeliumGenerated]
        public class Pred
        {
            static public Predicate Title(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Title =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate Icon(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Icon =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate ReportFile(ZenriNex.FileData val)
            {
                string sQuote = "";
                Predicate ret = new Predicate();
                // The value text comes from FileData's ToString and is left unquoted.
                ret.Text = "ReportFile =" + sQuote + ((object)val).ToString() + sQuote;
                return ret;
            }
            static public Predicate InputType(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "InputType =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate OutputFileExtensionOverride(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "OutputFileExtensionOverride =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate EditableInput(bool val)
            {
                string sQuote = "";
                Predicate ret = new Predicate();
                ret.Text = "EditableInput =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate TranslationActionPlugin(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "TranslationActionPlugin =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate TranslatorAction(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "TranslatorAction =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate QueryPath(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "QueryPath =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate Description(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Description =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate StringTableBase(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "StringTableBase =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate Condition(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "Condition =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate IsPrimary(bool val)
            {
                string sQuote = "";
                Predicate ret = new Predicate();
                ret.Text = "IsPrimary =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate AllowUserSubs(bool val)
            {
                string sQuote = "";
                Predicate ret = new Predicate();
                ret.Text = "AllowUserSubs =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate AllowDbfScript(bool val)
            {
                string sQuote = "";
                Predicate ret = new Predicate();
                ret.Text = "AllowDbfScript =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate _CreatedBy(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "_CreatedBy =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate _CreatedDate(DateTime val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                // The date is formatted by DateTime.ToString with the current culture, so the text
                // differs between cultures.
                ret.Text = "_CreatedDate =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate _ModifiedBy(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "_ModifiedBy =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate _ModifiedDate(DateTime val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "_ModifiedDate =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
            static public Predicate ID(string val)
            {
                string sQuote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ID =" + sQuote + val.ToString() + sQuote;
                return ret;
            }
        }

        /// <summary>
        /// One shared token per property, each holding the exact storage key its property reads and
        /// writes; pass these to IsPresent or QueryRequest.AddField instead of literal strings.
        /// </summary>
        [CeliumGenerated]
        public class Fields
        {
            public static TitleField Title = new TitleField("Title");
            public static IconField Icon = new IconField("Icon");
            public static ReportFileField ReportFile = new ReportFileField("ReportFile");
            public static InputTypeField InputType = new InputTypeField("InputType");
            public static OutputFileExtensionOverrideField OutputFileExtensionOverride = new OutputFileExtensionOverrideField("OutputFileExtensionOverride");
            public static EditableInputField EditableInput = new EditableInputField("EditableInput");
            public static TranslationActionPluginField TranslationActionPlugin = new TranslationActionPluginField("TranslationActionPlugin");
            public static TranslatorActionField TranslatorAction = new TranslatorActionField("TranslatorAction");
            public static QueryPathField QueryPath = new QueryPathField("QueryPath");
            public static DescriptionField Description = new DescriptionField("Description");
            public static StringTableBaseField StringTableBase = new StringTableBaseField("StringTableBase");
            public static ConditionField Condition = new ConditionField("Condition");
            public static IsPrimaryField IsPrimary = new IsPrimaryField("IsPrimary");
            public static AllowUserSubsField AllowUserSubs = new AllowUserSubsField("AllowUserSubs");
            public static AllowDbfScriptField AllowDbfScript = new AllowDbfScriptField("AllowDbfScript");
            public static StringTableField StringTable = new StringTableField("StringTable");
            public static DefaultFiltersField DefaultFilters = new DefaultFiltersField("DefaultFilters");
            public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }
    }

    /// <summary>
    /// Holds only a query engine host and declares no operations beyond construction.
    /// </summary>
    [CeliumGenerated]
    public class ReportsDictionaryReportDictionaryTypeServices
    {
        IQueryEngineHost host;
        /// <summary>
        /// Returns a new object on every call; nothing is cached.
        /// </summary>
        public static ReportsDictionaryReportDictionaryTypeServices Instance(AppObjects app)
        {
            return new ReportsDictionaryReportDictionaryTypeServices(app.Host);
        }
        public ReportsDictionaryReportDictionaryTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }
    }
}
