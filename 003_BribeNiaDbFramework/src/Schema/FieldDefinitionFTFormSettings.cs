/*
 * Presents an XmlInfoSet storage node as a typed settings record. Each property reads or writes
 * one named key and falls back to a default when the key is missing or DBNull. Every setter writes
 * its value and then calls ChangedField. ChangedField sets the change status to Modified and lists
 * the key in a Hashtable kept inside the same storage under a reserved key. GetChanges later
 * copies only the listed keys into a fresh object. ImportData either copies a source node into new
 * storage or adopts the node itself, then notes which schema fields had data so that IsPresent can
 * answer. Nested helpers build query pieces: BaseField subclasses carry field names that convert
 * to strings, Fields holds one instance per property, Pred turns one value into a text predicate,
 * and QueryRequest appends field references with an aggregate type.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using System.Linq;

    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;

    /// <summary>
    /// The namespace text here is the same identifier passed to FindSchema in the
    /// IApplicationRepository constructor, in GetCType and in GetFieldDef, so edits to one should
    /// be made to all four to keep serialization and schema lookup pointing at one definition.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTFormSettings")]
    [CeliumGenerated]
    public class FieldDefinitionFTFormSettings : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFTFormSettings
    {
        /// <summary>
        /// Reserved storage key holding the Hashtable of changed field names. ChangedField creates
        /// and fills it, GetChanges reads it, and the copying branch of ImportData hands the same
        /// key to XmlInfoSet.ImportData.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// Set to true by GetChanges on the object it returns; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Assigned only by the IApplicationRepository constructor, so it stays null on objects
        /// built through any other constructor.
        /// </summary>
        private IQueryEngineHost host;

        /// <summary>
        /// Names of fields whose source data was non-null at import time; ImportData fills it and
        /// IsPresent reads it. Property setters don't add to it, so a value assigned through a
        /// property is not reported by IsPresent.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();

        public FieldDefinitionFTFormSettings(IApplicationRepository app)
        {
            // Storage must exist before Schema and SchemaElementName are assigned, because both
            // properties write straight through to storage and a null storage would throw
            // NullReferenceException.
            storage = new XmlInfoSet();
            host = app.Host;
            
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "FieldDefinitionFTFormSettings";
            this.App = app;
        }

        
        /// <summary>
        /// Builds an empty record from an explicit schema and complex type, without any application
        /// or host. GetChanges uses it so its result carries the same schema element as the object
        /// it came from.
        /// </summary>
        public FieldDefinitionFTFormSettings(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        
        /// <summary>
        /// Assigns no storage here. The copying branch of ImportData reads this.Schema from the
        /// current storage before replacing it, so that branch needs storage to be present already.
        /// </summary>
        public FieldDefinitionFTFormSettings()
        {
        }

        /// <summary>
        /// Defaults to copying, so the new object gets its own storage instead of sharing the
        /// source's.
        /// </summary>
        public FieldDefinitionFTFormSettings(IDataSource source) : this(source, true)
        {
        }

        public FieldDefinitionFTFormSettings(IDataSource source, bool copy)
        {
            // Created first because the copying branch of ImportData reads Schema and
            // SchemaElementName from the existing storage. Afterwards both are taken from the
            // source, so whichever branch ran, the final storage names the source's schema and
            // element. The source must also implement IProvidesSchema, or these casts throw
            // InvalidCastException.
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new FieldDefinitionFTFormSettings that contains only the fields that have been changed.
        /// The returned object should only be used for data storage purposes; for example to
        /// serialize and then store in a field of an individual.
        /// </summary>
        /// <returns></returns>
        public FieldDefinitionFTFormSettings GetChanges()
        {
            // The result starts empty but with this object's schema and element, so even the
            // no-change result can be serialized. Example: after KeyNameField = "A" and NoRoute =
            // true, the change list holds those two keys and the result's storage holds exactly
            // those two values. The status key and the change list are not among them, so the
            // result itself reads as NotModified.
            FieldDefinitionFTFormSettings newChangedObj = new FieldDefinitionFTFormSettings(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            newChangedObj.ChangesOnly = true;
            // A NotModified status returns the empty object even if a change list is still stored,
            // for example after ChangeStatus has been set back by hand.
            if (ChangeStatus == ZenriNex.ChangeStatus.NotModified)
            {
                return newChangedObj;
            }
            // A Modified status with no change list, for example when ChangeStatus was assigned
            // directly without any setter, also yields an empty result.
            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable changedfields = (Hashtable)this.storage[ChangedFieldsID];
                // Because the list is a Hashtable keyed by name, each field appears once. Setting
                // one property three times copies it once, with its latest value.
                foreach (string fieldName in changedfields.Keys)
                {
                    newChangedObj.storage[fieldName] = this.storage[fieldName];
                }
                return newChangedObj;
            }
            return newChangedObj;
        }

        /// <summary>
        /// Returns the current data changed status of the class.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                // The status lives in storage under its own reserved key rather than in a field,
                // so it travels with the storage. When ImportData adopts a source node, the object
                // takes on whatever status that node carries, and a missing key reads as
                // NotModified.
                if (!this.storage.Contains("___ChangeStatus"))
                {
                    return ChangeStatus.NotModified;
                }
                // Direct unboxing cast: the stored object must be a boxed ChangeStatus, which is
                // what the setter writes.
                return (ChangeStatus)this.storage["___ChangeStatus"];
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the base class export.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Checks for the presence of the specified field within the class.
        /// </summary>
        /// <param name="field">The field to check for presence.</param>
        /// <returns>Returns true if the field is present in the class.</returns>
        public bool IsPresent(FieldDefinitionFTFormSettings.BaseField field)
        {
            // Relies on BaseField's implicit string conversion, so passing
            // FieldDefinitionFTFormSettings.Fields.NoRoute checks the name "NoRoute". A null field
            // throws NullReferenceException inside the conversion.
            return IsPresent((string) field);
        }
        
        /// <summary>
        /// Checks for the presence of the specified field within the class.
        /// </summary>
        /// <param name="field">The field to check for presence.</param>
        /// <returns>Returns true if the field is present in the class.</returns>
        public bool IsPresent(string fieldName)
        {
            // Returns true only for names recorded by ImportData. A field that was null in the
            // source, or that was only set through a property, returns false.
            return initializedFields.Contains(fieldName);
        }


        /// <summary>
        /// Returns the Schema.ComplexType definition for FieldDefinitionFTFormSettings.
        /// </summary>
        /// <param name="app">AppObjects service.</param>
        /// <returns>Schema definition for FieldDefinitionFTFormSettings.</returns>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            // Looks up the schema and element by name on every call; nothing is cached.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTFormSettings");
        }

        /// <summary>
        /// Returns the Schema.ElementField definition for the specified field.
        /// </summary>
        /// <param name="app">AppObjects service.</param>
        /// <param name="fieldName">Name of the field to return.</param>
        /// <returns>Schema definition for field.</returns>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            // Does the same lookup as GetCType, then asks the element for one field by name.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTFormSettings").FindField(fieldName);
        }

        /// <summary>
        /// Imports the data from another node. The other node should be the same type.
        /// </summary>
        /// <param name="data">Node with source data.</param>
        /// <param name="copyData">Whether to copy values, or to reference the actual 
        /// storage object in this class.</param>
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Rejects a non-node source before touching storage, so a failed call leaves the
            // current storage and initializedFields unchanged.
            if (!(data is IDataSourceNode))
            {
                throw new InvalidCastException();
            }

            if (copyData)
            {
                // Copy branch: builds fresh storage labelled with this object's current schema and
                // element, imports the node into it along with the change-list key, and swaps it
                // in only after the import returns.
                XmlInfoSet tmpstorage = new XmlInfoSet();
                tmpstorage.Schema = this.Schema;
                tmpstorage.SchemaElementName = this.SchemaElementName;
                tmpstorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                this.storage = tmpstorage;
            }
            else
            {
                // Share branch: the source object itself becomes storage, so later writes through
                // this object's properties show up in the source and the other way round. The cast
                // throws InvalidCastException if the node is not an XmlInfoSet.
                this.storage = (XmlInfoSet) data;
            }
            // Populate the initializedFields variable with all the fields that have values.
            foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                // The loop walks the fields of the source's schema element, which again needs the
                // source to implement IProvidesSchema. Entries are only added, never cleared, so
                // after two imports a field that had data in either one counts as present.
                if (data.GetChildData(field.Name) != null)
                {
                    initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// The Schema that contains the schema element definition for this data.
        /// </summary>
        public override ZenriNex.Schema Schema
        {
            get
            {
                // Holds no state of its own: reads and writes go to the current storage. Replacing
                // storage in ImportData therefore changes what Schema and SchemaElementName
                // return.
                return this.storage.Schema;
            }
            set
            {
                this.storage.Schema = value;
            }
        }

        /// <summary>
        /// The schema element name for this data.
        /// </summary>
        public override string SchemaElementName
        {
            get
            {
                // Like Schema, this passes through to storage. GetChanges hands this name to
                // FindElement to build its result.
                return this.storage.SchemaElementName;
            }
            set
            {
                this.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Tracks that a certain field has been changed through an explicit call.
        /// </summary>
        /// <param name="fieldName">Name of the field that has been changed.</param>
        public override void ChangedField(string fieldName)
        {
            // The status is set first, so every call leaves the object Modified, even when the
            // name is already listed.
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // A missing key may read back as either null or DBNull, the same pair the property
            // getters test for, so both cases start a fresh Hashtable.
            if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
            {
                this.storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable fields = (Hashtable)this.storage[ChangedFieldsID];
            // Only the keys matter to GetChanges, and storing true under a name that is already
            // present changes nothing, so repeated calls for one field are harmless.
            fields[fieldName] = true;
        }


        public FieldDefinitionFTFormSettingsTypeServices Services(IApplicationRepository app)
        {
            // Returns a new services object on every call, built from the repository passed in
            // rather than from the stored host field.
            return new FieldDefinitionFTFormSettingsTypeServices(app.Host);
        }

        public FieldDefinitionFTFormSettingsKeepBalance_DD KeepBalance
        {
            get
            {
                // Enum properties store the member name as a string and parse it on read. For
                // example, assigning No writes "No", which parses back to No. A missing value
                // reads as No, and a stored string that names no member makes Enum.Parse throw
                // ArgumentException.
                object val = this.storage["KeepBalance"];
                if (val == null || val == System.DBNull.Value)
                {
                    return FieldDefinitionFTFormSettingsKeepBalance_DD.No;
                }
                return (FieldDefinitionFTFormSettingsKeepBalance_DD)Enum.Parse(typeof(FieldDefinitionFTFormSettingsKeepBalance_DD), val.ToString());
            }
            set
            {
                // Each setter writes the value and then calls ChangedField with the same literal
                // key. The getter, the setter and the ChangedField call must all use one key for
                // GetChanges to copy the right entry.
                this.storage["KeepBalance"] = value.ToString();
                this.ChangedField("KeepBalance");
            }
        }
        public FieldDefinitionFTFormSettingsBalanceFor_DD BalanceFor
        {
            get
            {
                // Same string storage and parsing as KeepBalance; a missing value defaults to
                // Requestor.
                object val = this.storage["BalanceFor"];
                if (val == null || val == System.DBNull.Value)
                {
                    return FieldDefinitionFTFormSettingsBalanceFor_DD.Requestor;
                }
                return (FieldDefinitionFTFormSettingsBalanceFor_DD)Enum.Parse(typeof(FieldDefinitionFTFormSettingsBalanceFor_DD), val.ToString());
            }
            set
            {
                this.storage["BalanceFor"] = value.ToString();
                this.ChangedField("BalanceFor");
            }
        }
        public FieldDefinitionFTFormSettingsResetBalance_DD ResetBalance
        {
            get
            {
                // Same string storage and parsing as KeepBalance; a missing value defaults to
                // Never.
                object val = this.storage["ResetBalance"];
                if (val == null || val == System.DBNull.Value)
                {
                    return FieldDefinitionFTFormSettingsResetBalance_DD.Never;
                }
                return (FieldDefinitionFTFormSettingsResetBalance_DD)Enum.Parse(typeof(FieldDefinitionFTFormSettingsResetBalance_DD), val.ToString());
            }
            set
            {
                this.storage["ResetBalance"] = value.ToString();
                this.ChangedField("ResetBalance");
            }
        }
        public bool NoRoute
        {
            get
            {
                // Boolean properties store a boxed bool and unbox it directly on read. A stored
                // value of another type, such as the string "true", throws InvalidCastException,
                // and a missing value reads as false.
                object val = this.storage["NoRoute"];
                if (val == null || val == System.DBNull.Value)
                {
                    return false;
                }
                return (bool)val;
            }
            set
            {
                this.storage["NoRoute"] = value;
                this.ChangedField("NoRoute");
            }
        }
        public string KeyNameField
        {
            get
            {
                // String properties return "" for a missing value, so the getter alone can't tell
                // an unset field from one set to "". Assigning null stores null, which also reads
                // back as "".
                object val = this.storage["KeyNameField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyNameField"] = value;
                this.ChangedField("KeyNameField");
            }
        }
        public string KeyAmountField
        {
            get
            {
                // Plain string slot with the same empty-string default; the text is not checked
                // against any schema field here.
                object val = this.storage["KeyAmountField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyAmountField"] = value;
                this.ChangedField("KeyAmountField");
            }
        }
        public string KeyDateField
        {
            get
            {
                // Stored and returned as text; nothing here parses it as a date.
                object val = this.storage["KeyDateField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyDateField"] = value;
                this.ChangedField("KeyDateField");
            }
        }
        public string KeyDateFromField
        {
            get
            {
                // Text slot like KeyDateField, with the same empty default and change tracking.
                object val = this.storage["KeyDateFromField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyDateFromField"] = value;
                this.ChangedField("KeyDateFromField");
            }
        }
        public string KeyDateToField
        {
            get
            {
                // Text slot like KeyDateFromField, with the same empty default and change
                // tracking.
                object val = this.storage["KeyDateToField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyDateToField"] = value;
                this.ChangedField("KeyDateToField");
            }
        }
        public string KeyUserField
        {
            get
            {
                // Same string handling as the other key name properties.
                object val = this.storage["KeyUserField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyUserField"] = value;
                this.ChangedField("KeyUserField");
            }
        }
        public string KeyDetailsField
        {
            get
            {
                // Same string handling as the other key name properties.
                object val = this.storage["KeyDetailsField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyDetailsField"] = value;
                this.ChangedField("KeyDetailsField");
            }
        }
        public string KeyFileField
        {
            get
            {
                // Same string handling as the other key name properties.
                object val = this.storage["KeyFileField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyFileField"] = value;
                this.ChangedField("KeyFileField");
            }
        }
        public string KeyAssetField
        {
            get
            {
                // Same string handling as the other key name properties.
                object val = this.storage["KeyAssetField"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["KeyAssetField"] = value;
                this.ChangedField("KeyAssetField");
            }
        }
        public bool InheritParentsRecipients
        {
            get
            {
                // Same boxed-bool storage as NoRoute; defaults to false when missing.
                object val = this.storage["InheritParentsRecipients"];
                if (val == null || val == System.DBNull.Value)
                {
                    return false;
                }
                return (bool)val;
            }
            set
            {
                this.storage["InheritParentsRecipients"] = value;
                this.ChangedField("InheritParentsRecipients");
            }
        }
        public bool RequireDigitalSignature
        {
            get
            {
                // Same boxed-bool storage as NoRoute; defaults to false when missing.
                object val = this.storage["RequireDigitalSignature"];
                if (val == null || val == System.DBNull.Value)
                {
                    return false;
                }
                return (bool)val;
            }
            set
            {
                this.storage["RequireDigitalSignature"] = value;
                this.ChangedField("RequireDigitalSignature");
            }
        }
        public string RequiredDataRole1
        {
            get
            {
                // Plain string, empty when unset; assigning it marks the object Modified like any
                // other field.
                object val = this.storage["RequiredDataRole1"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["RequiredDataRole1"] = value;
                this.ChangedField("RequiredDataRole1");
            }
        }
        public string RequiredEntryRole1
        {
            get
            {
                // Plain string, empty when unset, with the same change tracking.
                object val = this.storage["RequiredEntryRole1"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["RequiredEntryRole1"] = value;
                this.ChangedField("RequiredEntryRole1");
            }
        }
        public string DirectPageName
        {
            get
            {
                // Plain string, empty when unset, with the same change tracking.
                object val = this.storage["DirectPageName"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["DirectPageName"] = value;
                this.ChangedField("DirectPageName");
            }
        }
        public string _CreatedBy
        {
            get
            {
                // The underscore-prefixed properties are ordinary settable fields here. Assigning
                // one marks the object Modified and puts it into the change list, so it shows up
                // in GetChanges like any other field.
                object val = this.storage["_CreatedBy"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["_CreatedBy"] = value;
                this.ChangedField("_CreatedBy");
            }
        }
        public System.DateTime _CreatedDate
        {
            get
            {
                // A missing date reads as Utility.NullDate rather than throwing. A stored value
                // must be a boxed DateTime for the unboxing cast to succeed.
                object val = this.storage["_CreatedDate"];
                if (val == null || val == System.DBNull.Value)
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (System.DateTime)val;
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
                // Same string handling and change tracking as _CreatedBy.
                object val = this.storage["_ModifiedBy"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["_ModifiedBy"] = value;
                this.ChangedField("_ModifiedBy");
            }
        }
        public System.DateTime _ModifiedDate
        {
            get
            {
                // Same date handling as _CreatedDate, defaulting to Utility.NullDate when missing.
                object val = this.storage["_ModifiedDate"];
                if (val == null || val == System.DBNull.Value)
                {
                    return Radeo.Utilities.Utility.NullDate;
                }
                return (System.DateTime)val;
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
                // ID goes through the same change tracking as every other property, so assigning
                // it puts it into the GetChanges output.
                object val = this.storage["ID"];
                if (val == null || val == System.DBNull.Value)
                {
                    return "";
                }
                return (string)val;
            }
            set
            {
                this.storage["ID"] = value;
                this.ChangedField("ID");
            }
        }
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            // Explicit interface member that forwards to the base class's single-argument
            // ImportData.
            base.ImportData(data);
        }
        
        [CeliumGenerated]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
            public void AddField(FieldDefinitionFTFormSettings.BaseField field, AggregateType aggType) {
                // Fields is an array, so each call copies the existing references into a list,
                // appends one and stores a new array; a null array starts from empty. Example:
                // with one reference already present,
                // AddField(FieldDefinitionFTFormSettings.Fields.KeepBalance, aggType) leaves two,
                // with the new one last. Adding the same field twice gives two entries.
                List<FieldReference> fieldRefs = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                // The field name comes from BaseField's implicit string conversion, so it matches
                // the property's storage key.
                FieldReference fieldRef = new FieldReference((string) field);
                fieldRef.AggregateType = aggType;
                fieldRefs.Add(fieldRef);
                this.Fields = fieldRefs.ToArray();
            }
        }
        
        [CeliumGenerated]
        public class BaseField {
            private string field;
            
            public BaseField(string field) {
                this.field = field;
            }
            
            public static implicit operator string(FieldDefinitionFTFormSettings.BaseField bf) {
                // Returns the name unchanged; a null BaseField throws NullReferenceException here.
                return bf.field;
            }
        }
        [CeliumGenerated]
        public class KeepBalanceField : FieldDefinitionFTFormSettings.BaseField {
            public KeepBalanceField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class BalanceForField : FieldDefinitionFTFormSettings.BaseField {
            public BalanceForField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class ResetBalanceField : FieldDefinitionFTFormSettings.BaseField {
            public ResetBalanceField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class NoRouteField : FieldDefinitionFTFormSettings.BaseField {
            public NoRouteField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyNameFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyNameFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyAmountFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyAmountFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyDateFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyDateFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyDateFromFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyDateFromFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyDateToFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyDateToFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyUserFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyUserFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyDetailsFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyDetailsFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyFileFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyFileFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class KeyAssetFieldField : FieldDefinitionFTFormSettings.BaseField {
            public KeyAssetFieldField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class InheritParentsRecipientsField : FieldDefinitionFTFormSettings.BaseField {
            public InheritParentsRecipientsField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class RequireDigitalSignatureField : FieldDefinitionFTFormSettings.BaseField {
            public RequireDigitalSignatureField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class RequiredDataRole1Field : FieldDefinitionFTFormSettings.BaseField {
            public RequiredDataRole1Field(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class RequiredEntryRole1Field : FieldDefinitionFTFormSettings.BaseField {
            public RequiredEntryRole1Field(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class DirectPageNameField : FieldDefinitionFTFormSettings.BaseField {
            public DirectPageNameField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class _CreatedByField : FieldDefinitionFTFormSettings.BaseField {
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class _CreatedDateField : FieldDefinitionFTFormSettings.BaseField {
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class _ModifiedByField : FieldDefinitionFTFormSettings.BaseField {
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class _ModifiedDateField : FieldDefinitionFTFormSettings.BaseField {
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }
        [CeliumGenerated]
        public class IDField : FieldDefinitionFTFormSettings.BaseField {
            public IDField(string a) : 
                    base(a) {
            }
        }
        
        [CeliumGenerated]
        public class Predicate {
            public string Text;
        }
        
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Each builder writes the field name, a space, "=" and the value. String and date
            /// values are wrapped in double quotes, so KeepBalance("No") gives KeepBalance ="No".
            /// This builder takes a string rather than the enum, so the caller supplies the member
            /// name as stored. A null value throws NullReferenceException at val.ToString().
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate KeepBalance(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeepBalance =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate BalanceFor(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("BalanceFor =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate ResetBalance(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("ResetBalance =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Boolean builders use an empty quote string, so the value is left unquoted and
            /// follows bool.ToString(): NoRoute(true) gives NoRoute =True.
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate NoRoute(System.Boolean val) {
                string q = "";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("NoRoute =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyNameField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyNameField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyAmountField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyAmountField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyDateField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyDateField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyDateFromField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyDateFromField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyDateToField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyDateToField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyUserField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyUserField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyDetailsField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyDetailsField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyFileField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyFileField =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate KeyAssetField(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("KeyAssetField =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Unquoted boolean form, as in NoRoute.
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate InheritParentsRecipients(System.Boolean val) {
                string q = "";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("InheritParentsRecipients =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Unquoted boolean form, as in NoRoute.
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate RequireDigitalSignature(System.Boolean val) {
                string q = "";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("RequireDigitalSignature =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate RequiredDataRole1(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("RequiredDataRole1 =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate RequiredEntryRole1(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("RequiredEntryRole1 =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate DirectPageName(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("DirectPageName =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate _CreatedBy(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("_CreatedBy =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Dates are quoted and formatted by DateTime.ToString(), which follows the current
            /// culture, so one date can produce different text on machines with different culture
            /// settings.
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate _CreatedDate(System.DateTime val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("_CreatedDate =" + (q + (val.ToString() + q)));
                return p;
            }
            public static FieldDefinitionFTFormSettings.Predicate _ModifiedBy(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("_ModifiedBy =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Same culture-dependent quoted date text as _CreatedDate.
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate _ModifiedDate(System.DateTime val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("_ModifiedDate =" + (q + (val.ToString() + q)));
                return p;
            }
            /// <summary>
            /// Same quoted form as the other string builders: ID("x1") gives ID ="x1".
            /// </summary>
            public static FieldDefinitionFTFormSettings.Predicate ID(System.String val) {
                string q = "\"";
                FieldDefinitionFTFormSettings.Predicate p = new FieldDefinitionFTFormSettings.Predicate();
                p.Text = ("ID =" + (q + (val.ToString() + q)));
                return p;
            }
        }
        
        [CeliumGenerated]
        public class Fields {
            public static KeepBalanceField KeepBalance = new KeepBalanceField("KeepBalance");
            public static BalanceForField BalanceFor = new BalanceForField("BalanceFor");
            public static ResetBalanceField ResetBalance = new ResetBalanceField("ResetBalance");
            public static NoRouteField NoRoute = new NoRouteField("NoRoute");
            public static KeyNameFieldField KeyNameField = new KeyNameFieldField("KeyNameField");
            public static KeyAmountFieldField KeyAmountField = new KeyAmountFieldField("KeyAmountField");
            public static KeyDateFieldField KeyDateField = new KeyDateFieldField("KeyDateField");
            public static KeyDateFromFieldField KeyDateFromField = new KeyDateFromFieldField("KeyDateFromField");
            public static KeyDateToFieldField KeyDateToField = new KeyDateToFieldField("KeyDateToField");
            public static KeyUserFieldField KeyUserField = new KeyUserFieldField("KeyUserField");
            public static KeyDetailsFieldField KeyDetailsField = new KeyDetailsFieldField("KeyDetailsField");
            public static KeyFileFieldField KeyFileField = new KeyFileFieldField("KeyFileField");
            public static KeyAssetFieldField KeyAssetField = new KeyAssetFieldField("KeyAssetField");
            public static InheritParentsRecipientsField InheritParentsRecipients = new InheritParentsRecipientsField("InheritParentsRecipients");
            public static RequireDigitalSignatureField RequireDigitalSignature = new RequireDigitalSignatureField("RequireDigitalSignature");
            public static RequiredDataRole1Field RequiredDataRole1 = new RequiredDataRole1Field("RequiredDataRole1");
            public static RequiredEntryRole1Field RequiredEntryRole1 = new RequiredEntryRole1Field("RequiredEntryRole1");
            public static DirectPageNameField DirectPageName = new DirectPageNameField("DirectPageName");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            /// <summary>
            /// The name must match the literal key used by the ID property for IsPresent and query
            /// references to refer to the same field.
            /// </summary>
            public static IDField ID = new IDField("ID");
        }
    }
}
