/*
 * Wraps one record of the "ApplicationActions" schema element, which is held in an XmlInfoSet,
 * behind typed properties. Each getter reads a named slot and returns a default when the slot is
 * null or DBNull. Each setter writes the slot and then calls ChangedField, which marks the record
 * Changed and adds the field name to a Hashtable stored under a reserved key; GetChanges later
 * reads that table to build a partial copy. ImportData either copies a source into fresh storage
 * or adopts it, and records which schema fields the source holds, which IsPresent reports. Nested
 * classes supply name tokens (Fields), quoted predicate text (Pred) and a query helper that
 * appends field references, and a second block defines a small services holder keyed by a query
 * host.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using ZenriNex;//Provides an interface to the common serialization namespace for Xml data sources
    using System.Linq;
    using InterfacesApplicationActions = BribeNia.DbFramework.Schema.Interfaces.IApplicationActions;

    [CeliumGeneratedAttribute]
    [XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationActions")]
    public class ApplicationActions : BaseNode, IProvidesSchema, ISupportsSaxda, InterfacesApplicationActions
    {

        /// <summary>
        /// Reserved storage key holding a Hashtable whose keys are the names of fields set since
        /// the table was created. It is separate from the "___ChangeStatus" slot, and ImportData
        /// passes it to XmlInfoSet.ImportData along with the source.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";//Metadata will be attached here
        /// <summary>
        /// GetChanges sets this to true on every set it returns, which marks that instance as
        /// holding only a subset of fields.
        /// </summary>
        public Boolean ChangesOnly = false;
        /// <summary>
        /// Only the repository constructor assigns this.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Keys are field names that ImportData found in a source, each mapped to true. Property
        /// setters never add entries, so a field assigned only through a property still reports
        /// false from IsPresent. The table is never cleared, so names from an earlier import stay
        /// present after a later one.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();// whether a field was initialized or not, necessary for the CheckValues method
        /// <summary>
        /// Storage must be created before Schema and SchemaElementName are assigned, because both
        /// setters write through to storage and would fail on a null store.
        /// </summary>
        public ApplicationActions(IApplicationRepository app)
        {
            //By default, new instances will be created by fetching their schema from the host
            storage = new XmlInfoSet();//Initialize storage
            host = app.Host;//This is useful because schemas are selected from the application engine depending on the application definition in consideration, a host can contain many engines (a mechanims for selecting schemas at runtime).
            // The same fixed key is used in GetCType and GetFieldDef, so all three resolve the
            // same schema through the host.
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");//Get the specific version ("planning view") of the schema
            SchemaElementName = "ApplicationActions";//The name of the type on which this object is based.  In other words, the meaning of this instance of XmlData
            App = app;//Set logical runtime owner
        }
        /// <summary>
        /// Builds a record with no repository or host: only storage, schema and element name are
        /// set. GetChanges uses this constructor to create its empty change set.
        /// </summary>
        public ApplicationActions(Schema schema, Schema.ComplexType ctype)
        {
            //(No root app defined, used between different schema versions, so no Root == possibly temporary.  For example to check changes between versions)
            storage = new XmlInfoSet();//Initialize storage
            Schema = schema;//Initialized by paramenter
            SchemaElementName = ctype.Name;//Initialized by parameter
        }
        /// <summary>
        /// Assigns nothing. Storage, Schema and SchemaElementName stay as they are until a later
        /// call such as ImportData sets them.
        /// </summary>
        public ApplicationActions()
        {
            //expose the infrastructure only vs calling the initialize with XmlInfoSet, meaning no schema is assigned
        }
        /// <summary>
        /// Same as the two-argument constructor with copy set to true, so the source is imported
        /// into new storage rather than adopted.
        /// </summary>
        public ApplicationActions(IDataSource source) : this(source, true) { }
        /// <summary>
        /// The source must implement IDataSourceNode, or ImportData throws InvalidCastException. It
        /// must also implement IProvidesSchema, or the casts below throw.
        /// </summary>
        public ApplicationActions(IDataSource source, Boolean copy)
        {
            //this constructor is used to instantiate an existing storage structure
            //this will either copy into a new xmlinfoset, or replace it
            storage = new XmlInfoSet();//Initialize storage
            // ImportData runs before the schema is assigned. Once it returns, the two lines below
            // set the source's schema and element name on whichever storage ImportData left in
            // place, so the finished instance always describes itself with the source's schema.
            ImportData(source, copy);
            Schema = ((IProvidesSchema)source).Schema;//Copy Schema
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;//Copy SchemaPath            
        }
        /// <summary>
        /// Builds a new instance over the same schema and element and copies across only the slots
        /// named in the changed-fields table. For example, after TitleOverride and Icon are set,
        /// the result holds just those two slots. The copy carries neither the "___ChangeStatus"
        /// slot nor the table itself, so its own ChangeStatus reads Unchanged. FindElement must
        /// resolve SchemaElementName, because the constructor reads the Name of the element it
        /// returns.
        /// </summary>
        public ApplicationActions GetChanges()
        {
            //Returns a new instance that only contains the changed values of this instance
            ApplicationActions changeSet = new ApplicationActions(Schema, Schema.FindElement(SchemaElementName));
            // Marks the result as partial for whoever receives it.
            changeSet.ChangesOnly = true;
            // ChangeStatus on the left is this instance's property and on the right is the enum
            // type; C# resolves the shared name by context. A record with no status slot reads
            // Unchanged and gets an empty set back.
            if (ChangeStatus == ChangeStatus.Unchanged)
                return changeSet;//empty set, no changes means no metadata was serialized (+ no need to copy)
            //Transfer only the values that are changed
            if (storage.Contains(ChangedFieldsID))
            {
                // The table is cast from the stored object, so the slot must hold the Hashtable
                // that ChangedField created.
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string fieldName in changedFields.Keys)
                {
                    // Slots are copied by assignment from this storage into the new one, keyed by
                    // the same names.
                    changeSet.storage[fieldName] = storage[fieldName];
                }
                return changeSet;
            }
            return changeSet;

        }
        /// <summary>
        /// Kept inside storage under "___ChangeStatus" rather than in a field, so it moves with the
        /// storage when ImportData copies or adopts a source.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A missing slot means no change has been recorded, so Unchanged is returned.
                if (!(storage.Contains("___ChangeStatus")))
                    return ZenriNex.ChangeStatus.Unchanged;
                // The slot must hold a boxed ChangeStatus; any other stored type makes this cast
                // throw InvalidCastException.
                return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        /// <summary>
        /// Explicit interface member that returns whatever the base class exports.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }
        /// <summary>
        /// The BaseField is turned into its name through the implicit string conversion. A null
        /// token throws NullReferenceException inside that operator.
        /// </summary>
        public Boolean IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }
        /// <summary>
        /// Reports only names recorded by ImportData, so a record that was built empty and then
        /// filled through setters reports false for every field.
        /// </summary>
        public Boolean IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }
        // This method returns a schema (2.0) ComplexType, that describes the metadata for this type in the model
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            // The schema is looked up through the host on every call, and nothing is cached here.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActions");
        }
        // This method returns the schema definition of the named field of this type
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            // fieldName is passed straight to FindField, so the names held by the Fields tokens
            // line up with the schema's field names.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActions").FindField(fieldName);
        }
        // Data transfer
        public override void ImportData(IDataSource data, bool copyData)
        {
            // check if the source object isa datasourcenode to navigate (ex. in case of xml serializaiton data source, it is the xml document)
            if (!(data is IDataSourceNode))
                throw new InvalidCastException();
            // Copy mode builds new storage, gives it this instance's current schema and element
            // name, and imports the source node into it along with the changed-fields key.
            if (copyData)
            {// explicitly copy from source to meta-information as well
                XmlInfoSet tempStorage = new XmlInfoSet();
                tempStorage.Schema = Schema;
                tempStorage.SchemaElementName = SchemaElementName;
                tempStorage.ImportData((IDataSourceNode)data, ChangedFieldsID);
                // Storage is swapped only after the import returns, so if the import throws, the
                // previous storage stays in place.
                storage = tempStorage;
            }
            else
                // otherwise just take in the source as-is
                storage = (XmlInfoSet)data;            //scan all data members against schema, reckon the initialized fields
            // Presence is judged from the source's own schema and element name, not this
            // instance's. Each schema field for which the source returns non-null child data is
            // recorded in initializedFields.
            foreach (Schema.ElementField e in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
                if (data.GetChildData(e.Name) != null) initializedFields[e.Name] = true;
        }
        // Schema definition
        public override ZenriNex.Schema Schema
        {
            get
            {
                // Schema and SchemaElementName hold no state of their own and read through to
                // storage, so storage must be assigned before either is used.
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
        // Meta data capture
        public override void ChangedField(string fieldName)
        {
            //marks the instance as changed and records the changed field
            ChangeStatus = ChangeStatus.Changed;
            // The table is created on the first change. Both null and DBNull count as missing,
            // because storage can report an empty slot either way.
            if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
            {// first time in
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            // Names are Hashtable keys, so repeats collapse. Setting Icon three times leaves one
            // Icon entry, and GetChanges copies Icon's current value once.
            changedFields[fieldName] = true;
        }        

        /// <summary>
        /// Each call builds a new services object from the host of the repository passed in, not
        /// from the host stored by the constructor.
        /// </summary>
        public ApplicationActionsTypeServices Services(IApplicationRepository app)
        {
            return new ApplicationActionsTypeServices(app.Host);
        }

        #region Field properties

        /// <summary>
        /// String fields share one pattern: a missing, null or DBNull slot reads as "". The setter
        /// stores the value, null included, and then records the field. For example, setting
        /// TitleOverride to null stores null, reads back as "", and still adds TitleOverride to the
        /// changed set.
        /// </summary>
        public string TitleOverride
        {
            get
            {
                object raw = storage["TitleOverride"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["TitleOverride"] = value;
                ChangedField("TitleOverride");
            }
        }

        /// <summary>
        /// Enum fields are stored as the member name produced by ToString and parsed back with
        /// Enum.Parse, which is case-sensitive and throws ArgumentException on text that matches no
        /// member. An empty slot reads as Script.
        /// </summary>
        public ActionHandlerType ActionType
        {
            get
            {
                object raw = storage["ActionType"];
                if (raw == null || raw == DBNull.Value)
                    return ActionHandlerType.Script;
                return (ActionHandlerType)Enum.Parse(typeof(ActionHandlerType), raw.ToString());
            }
            set
            {
                storage["ActionType"] = value.ToString();
                ChangedField("ActionType");
            }
        }

        /// <summary>
        /// Follows the string pattern described for TitleOverride.
        /// </summary>
        public string Plugin
        {
            get
            {
                object raw = storage["Plugin"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["Plugin"] = value;
                ChangedField("Plugin");
            }
        }

        public string Handler
        {
            get
            {
                object raw = storage["Handler"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["Handler"] = value;
                ChangedField("Handler");
            }
        }

        public string SystemHandlerID
        {
            get
            {
                object raw = storage["SystemHandlerID"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["SystemHandlerID"] = value;
                ChangedField("SystemHandlerID");
            }
        }

        public string ScriptInputType
        {
            get
            {
                object raw = storage["ScriptInputType"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["ScriptInputType"] = value;
                ChangedField("ScriptInputType");
            }
        }

        /// <summary>
        /// Bool fields default to false when empty. Otherwise the slot is unboxed directly, so it
        /// must hold a boxed bool: a stored string "true" would throw InvalidCastException.
        /// </summary>
        public bool RunAsSystem
        {
            get
            {
                object raw = storage["RunAsSystem"];
                if (raw == null || raw == DBNull.Value)
                    return false;
                return (bool)raw;
            }
            set
            {
                storage["RunAsSystem"] = value;
                ChangedField("RunAsSystem");
            }
        }

        public string Icon
        {
            get
            {
                object raw = storage["Icon"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["Icon"] = value;
                ChangedField("Icon");
            }
        }

        /// <summary>
        /// Follows the bool pattern described for RunAsSystem.
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                object raw = storage["IsPrimary"];
                if (raw == null || raw == DBNull.Value)
                    return false;
                return (bool)raw;
            }
            set
            {
                storage["IsPrimary"] = value;
                ChangedField("IsPrimary");
            }
        }

        public bool QuickAccess
        {
            get
            {
                object raw = storage["QuickAccess"];
                if (raw == null || raw == DBNull.Value)
                    return false;
                return (bool)raw;
            }
            set
            {
                storage["QuickAccess"] = value;
                ChangedField("QuickAccess");
            }
        }

        public string SpecificTab
        {
            get
            {
                object raw = storage["SpecificTab"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["SpecificTab"] = value;
                ChangedField("SpecificTab");
            }
        }

        public bool SupportsLists
        {
            get
            {
                object raw = storage["SupportsLists"];
                if (raw == null || raw == DBNull.Value)
                    return false;
                return (bool)raw;
            }
            set
            {
                storage["SupportsLists"] = value;
                ChangedField("SupportsLists");
            }
        }

        /// <summary>
        /// Follows the string pattern; the value is stored as text.
        /// </summary>
        public string Script
        {
            get
            {
                object raw = storage["Script"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["Script"] = value;
                ChangedField("Script");
            }
        }

        /// <summary>
        /// Nested-record fields store the exported data of a wrapper object, or null. A getter
        /// builds a new wrapper over the stored IDataSource on every read, passing copy as false.
        /// If the slot holds something that is not an IDataSource, the as-cast hands the wrapper
        /// null. An empty slot yields null rather than an empty wrapper.
        /// </summary>
        public FieldDefinitionSequence ScriptNestedType
        {
            get
            {
                object raw = storage["ScriptNestedType"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new FieldDefinitionSequence(raw as IDataSource, false);
            }
            set
            {
                // The cast to object makes this a reference null test, so any == overload on the
                // wrapper type is bypassed. The value must implement ISupportsSaxda, or the cast
                // throws InvalidCastException.
                storage["ScriptNestedType"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("ScriptNestedType");
            }
        }

        /// <summary>
        /// Same pattern as ScriptNestedType, with ApplicationActionsPrepareScript as the wrapper.
        /// </summary>
        public ApplicationActionsPrepareScript PrepareScript
        {
            get
            {
                object raw = storage["PrepareScript"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new ApplicationActionsPrepareScript(raw as IDataSource, false);
            }
            set
            {
                storage["PrepareScript"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("PrepareScript");
            }
        }

        /// <summary>
        /// Same pattern as ScriptNestedType, with ApplicationActionsInlineScript as the wrapper.
        /// </summary>
        public ApplicationActionsInlineScript InlineScript
        {
            get
            {
                object raw = storage["InlineScript"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new ApplicationActionsInlineScript(raw as IDataSource, false);
            }
            set
            {
                storage["InlineScript"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("InlineScript");
            }
        }

        /// <summary>
        /// Same pattern as ScriptNestedType; an empty slot reads as null.
        /// </summary>
        public FieldDefinitionHelpSequence HelpPages
        {
            get
            {
                object raw = storage["HelpPages"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new FieldDefinitionHelpSequence(raw as IDataSource, false);
            }
            set
            {
                storage["HelpPages"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("HelpPages");
            }
        }

        /// <summary>
        /// Same pattern as ScriptNestedType, with a roles sequence as the wrapper.
        /// </summary>
        public ApplicationActionsRequiredRolesSequence RequiredRoles
        {
            get
            {
                object raw = storage["RequiredRoles"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new ApplicationActionsRequiredRolesSequence(raw as IDataSource, false);
            }
            set
            {
                storage["RequiredRoles"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("RequiredRoles");
            }
        }

        /// <summary>
        /// Same pattern as ScriptNestedType, with a module list sequence as the wrapper.
        /// </summary>
        public FeatureModuleListSequence RequiredModules
        {
            get
            {
                object raw = storage["RequiredModules"];
                if (raw == null || raw == DBNull.Value)
                    return null;
                return new FeatureModuleListSequence(raw as IDataSource, false);
            }
            set
            {
                storage["RequiredModules"] = (object)value == null ? null : ((ISupportsSaxda)value).ExportData();
                ChangedField("RequiredModules");
            }
        }

        /// <summary>
        /// Plain string field, separate from the enum-typed ActionType.
        /// </summary>
        public string OverrideActionType
        {
            get
            {
                object raw = storage["OverrideActionType"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["OverrideActionType"] = value;
                ChangedField("OverrideActionType");
            }
        }

        public bool SameScreen
        {
            get
            {
                object raw = storage["SameScreen"];
                if (raw == null || raw == DBNull.Value)
                    return false;
                return (bool)raw;
            }
            set
            {
                storage["SameScreen"] = value;
                ChangedField("SameScreen");
            }
        }

        /// <summary>
        /// Same name-string storage as ActionType; an empty slot reads as Default.
        /// </summary>
        public ApplicationsActionsFormLayoutStyle_DD FormLayoutStyle
        {
            get
            {
                object raw = storage["FormLayoutStyle"];
                if (raw == null || raw == DBNull.Value)
                    return ApplicationsActionsFormLayoutStyle_DD.Default;
                return (ApplicationsActionsFormLayoutStyle_DD)Enum.Parse(typeof(ApplicationsActionsFormLayoutStyle_DD), raw.ToString());
            }
            set
            {
                storage["FormLayoutStyle"] = value.ToString();
                ChangedField("FormLayoutStyle");
            }
        }

        public string _CreatedBy
        {
            get
            {
                object raw = storage["_CreatedBy"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }

        /// <summary>
        /// Date fields read an empty slot as Radeo.Utilities.Utility.NullDate. Otherwise the slot
        /// must hold a boxed DateTime, because it is cast directly.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object raw = storage["_CreatedDate"];
                if (raw == null || raw == DBNull.Value)
                    return Radeo.Utilities.Utility.NullDate;
                return (DateTime)raw;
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
                object raw = storage["_ModifiedBy"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }

        /// <summary>
        /// Follows the date pattern described for _CreatedDate.
        /// </summary>
        public DateTime _ModifiedDate
        {
            get
            {
                object raw = storage["_ModifiedDate"];
                if (raw == null || raw == DBNull.Value)
                    return Radeo.Utilities.Utility.NullDate;
                return (DateTime)raw;
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }

        /// <summary>
        /// Follows the string pattern; an empty slot reads as "".
        /// </summary>
        public string ID
        {
            get
            {
                object raw = storage["ID"];
                if (raw == null || raw == DBNull.Value)
                    return "";
                return (string)raw;
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }

        #endregion Field properties

        /// <summary>
        /// Forwards to the base class's one-argument ImportData, not to the two-argument override
        /// above, so this path does not fill initializedFields in this class.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

                /// <summary>
                /// Query details extended with a method that takes a typed field token in place of
                /// a raw name.
                /// </summary>
                [CeliumGeneratedAttribute]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
        {

            /// <summary>
            /// Adds a type-safe named field
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                // The current array is copied into a list, the new reference is appended, and a
                // new array replaces the old one. A null array starts an empty list. For example,
                // two existing references become three, with the new one last. Duplicates are not
                // checked.
                List<FieldReference> fieldList;
                // Fields here binds to the member inherited from QueryRequestDetails, not to the
                // nested Fields class of ApplicationActions, because C# finds inherited members
                // before those of an outer type.
                if (Fields == null)
                    fieldList = new List<FieldReference>();
                else
                    fieldList = new List<FieldReference>(Fields);
                // The token is converted to its name through BaseField's implicit operator; a null
                // token throws NullReferenceException there.
                FieldReference newFieldRef = new FieldReference((string)field);
                newFieldRef.AggregateType = aggType;
                fieldList.Add(newFieldRef);
                Fields = fieldList.ToArray();
            }

        }

        /// <summary>
        /// Wraps a field name. Its implicit string conversion is how IsPresent and AddField get the
        /// name back from a token.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class BaseField
        {
            private string field;
            public BaseField(string field) { this.field = field; }
            /// <summary>
            /// Returns the stored name unchanged. A null reference throws, because the operator
            /// reads bf.field.
            /// </summary>
            public static implicit operator string(BaseField bf) { return bf.field; }
        }

        #region Field definitions


        /// <summary>
        /// Each token class differs only in its type and passes its name to BaseField. The Fields
        /// class creates one instance of each.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class TitleOverrideField : BaseField
        {
            public TitleOverrideField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class ActionTypeField : BaseField
        {
            public ActionTypeField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class PluginField : BaseField
        {
            public PluginField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class HandlerField : BaseField
        {
            public HandlerField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class SystemHandlerIDField : BaseField
        {
            public SystemHandlerIDField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class ScriptInputTypeField : BaseField
        {
            public ScriptInputTypeField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class RunAsSystemField : BaseField
        {
            public RunAsSystemField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class IconField : BaseField
        {
            public IconField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class IsPrimaryField : BaseField
        {
            public IsPrimaryField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class QuickAccessField : BaseField
        {
            public QuickAccessField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class SpecificTabField : BaseField
        {
            public SpecificTabField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class SupportsListsField : BaseField
        {
            public SupportsListsField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class ScriptField : BaseField
        {
            public ScriptField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class ScriptNestedTypeField : BaseField
        {
            public ScriptNestedTypeField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class PrepareScriptField : BaseField
        {
            public PrepareScriptField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class InlineScriptField : BaseField
        {
            public InlineScriptField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class HelpPagesField : BaseField
        {
            public HelpPagesField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class RequiredRolesField : BaseField
        {
            public RequiredRolesField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class RequiredModulesField : BaseField
        {
            public RequiredModulesField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class OverrideActionTypeField : BaseField
        {
            public OverrideActionTypeField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class SameScreenField : BaseField
        {
            public SameScreenField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class FormLayoutStyleField : BaseField
        {
            public FormLayoutStyleField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class _CreatedByField : BaseField
        {
            public _CreatedByField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class _CreatedDateField : BaseField
        {
            public _CreatedDateField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class _ModifiedByField : BaseField
        {
            public _ModifiedByField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class _ModifiedDateField : BaseField
        {
            public _ModifiedDateField(string a) : base(a) { }
        }

        [CeliumGeneratedAttribute]
        public class IDField : BaseField
        {
            public IDField(string a) : base(a) { }
        }

        #endregion Field definitions



        #region Predicate helper classes

        /// <summary>
        /// Holds the text of a single comparison built by Pred.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class Predicate
        {
            public string Text;
        }

        /// <summary>
        /// Each method returns "Name =" followed by the value. Strings and dates go inside double
        /// quotes, while bools are left unquoted. For example, Icon("gear") yields Icon ="gear".
        /// The value is inserted exactly as ToString renders it.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class Pred
        {
            public static Predicate TitleOverride(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                // Calling ToString on a null string throws NullReferenceException, so every string
                // builder here needs a non-null value.
                p.Text = "TitleOverride =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// Takes a string, not ActionHandlerType, so the caller supplies the member name as the
            /// setter would store it.
            /// </summary>
            public static Predicate ActionType(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "ActionType =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate Plugin(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "Plugin =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate Handler(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "Handler =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate SystemHandlerID(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "SystemHandlerID =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate ScriptInputType(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "ScriptInputType =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// The quote is empty for bools, and bool.ToString gives "True" or "False", so
            /// RunAsSystem(true) yields RunAsSystem =True.
            /// </summary>
            public static Predicate RunAsSystem(bool val)
            {
                string qt = "";
                Predicate p = new Predicate();
                p.Text = "RunAsSystem =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate Icon(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "Icon =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate IsPrimary(bool val)
            {
                string qt = "";
                Predicate p = new Predicate();
                p.Text = "IsPrimary =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate QuickAccess(bool val)
            {
                string qt = "";
                Predicate p = new Predicate();
                p.Text = "QuickAccess =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate SpecificTab(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "SpecificTab =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate SupportsLists(bool val)
            {
                string qt = "";
                Predicate p = new Predicate();
                p.Text = "SupportsLists =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate Script(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "Script =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate OverrideActionType(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "OverrideActionType =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate SameScreen(bool val)
            {
                string qt = "";
                Predicate p = new Predicate();
                p.Text = "SameScreen =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// Takes a string; pass the enum member name, since that is the form FormLayoutStyle
            /// writes to storage.
            /// </summary>
            public static Predicate FormLayoutStyle(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "FormLayoutStyle =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate _CreatedBy(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedBy =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// DateTime.ToString() with no format follows the current culture, so the quoted text
            /// changes with culture settings.
            /// </summary>
            public static Predicate _CreatedDate(DateTime val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "_CreatedDate =" + qt + val.ToString() + qt;
                return p;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedBy =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// Same culture-dependent date rendering as _CreatedDate.
            /// </summary>
            public static Predicate _ModifiedDate(DateTime val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "_ModifiedDate =" + qt + val.ToString() + qt;
                return p;
            }

            /// <summary>
            /// Quoted like the other string fields; for example, ID("a1") yields ID ="a1".
            /// </summary>
            public static Predicate ID(string val)
            {
                string qt = "\"";
                Predicate p = new Predicate();
                p.Text = "ID =" + qt + val.ToString() + qt;
                return p;
            }

        }
        #endregion Predicate Helpers


        /// <summary>
        /// Holds one shared token for each property. Each name equals the storage key used by the
        /// matching accessor and the prefix written by Pred, so renaming a field means changing all
        /// three together.
        /// </summary>
        [CeliumGeneratedAttribute]
        public class Fields
        {

            public static TitleOverrideField TitleOverride = new TitleOverrideField("TitleOverride");

            public static ActionTypeField ActionType = new ActionTypeField("ActionType");

            public static PluginField Plugin = new PluginField("Plugin");

            public static HandlerField Handler = new HandlerField("Handler");

            public static SystemHandlerIDField SystemHandlerID = new SystemHandlerIDField("SystemHandlerID");

            public static ScriptInputTypeField ScriptInputType = new ScriptInputTypeField("ScriptInputType");

            public static RunAsSystemField RunAsSystem = new RunAsSystemField("RunAsSystem");

            public static IconField Icon = new IconField("Icon");

            public static IsPrimaryField IsPrimary = new IsPrimaryField("IsPrimary");

            public static QuickAccessField QuickAccess = new QuickAccessField("QuickAccess");

            public static SpecificTabField SpecificTab = new SpecificTabField("SpecificTab");

            public static SupportsListsField SupportsLists = new SupportsListsField("SupportsLists");

            public static ScriptField Script = new ScriptField("Script");

            public static ScriptNestedTypeField ScriptNestedType = new ScriptNestedTypeField("ScriptNestedType");

            public static PrepareScriptField PrepareScript = new PrepareScriptField("PrepareScript");

            public static InlineScriptField InlineScript = new InlineScriptField("InlineScript");

            public static HelpPagesField HelpPages = new HelpPagesField("HelpPages");

            public static RequiredRolesField RequiredRoles = new RequiredRolesField("RequiredRoles");

            public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");

            public static OverrideActionTypeField OverrideActionType = new OverrideActionTypeField("OverrideActionType");

            public static SameScreenField SameScreen = new SameScreenField("SameScreen");

            public static FormLayoutStyleField FormLayoutStyle = new FormLayoutStyleField("FormLayoutStyle");

            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

            public static IDField ID = new IDField("ID");
        }

    }
}
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;

    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Holds a query host and nothing more. Instance builds a new object on each call from the host
    /// of the given AppObjects.
    /// </summary>
    [CeliumGeneratedAttribute]
    public class ApplicationJobTypeServices
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private IQueryEngineHost host;
        /// <summary>
        /// Returns a new object each time; nothing is cached or shared between calls.
        /// </summary>
        public static ApplicationJobTypeServices Instance(AppObjects app)
        {
            return new ApplicationJobTypeServices(app.Host);
        }
        public ApplicationJobTypeServices(IQueryEngineHost host) { this.host = host; }
    }
}
