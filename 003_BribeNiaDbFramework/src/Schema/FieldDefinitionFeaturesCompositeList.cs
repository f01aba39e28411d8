/*
 * Wraps one FieldDefinitionFeaturesCompositeList record held in an XmlInfoSet and exposes its
 * schema fields as typed properties. It also tracks edits so that only the changed values can be
 * exported. Every property setter writes into storage and then calls ChangedField, which marks the
 * record UPDATED and records the field name in a Hashtable kept under a reserved storage key.
 * GetChanges later copies only those recorded fields into a fresh instance. ImportData either
 * copies or adopts a data node and notes which schema fields held data, which IsPresent reports.
 * Nested helper types supply field-name tokens, equality predicate text and query field lists for
 * the same element.
 */
using ZenriNex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesCompositeList")]
	[CeliumGenerated]
    public class FieldDefinitionFeaturesCompositeList : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesCompositeList
    {
        // Constructor for new item insertion
        public FieldDefinitionFeaturesCompositeList(IApplicationRepository app)
        {
            // Storage is created before Schema and SchemaElementName are set because both
            // properties write through to storage.Schema and storage.SchemaElementName; setting
            // them first would dereference a null storage.
            storage = new XmlInfoSet();
            host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesCompositeList";
            App = app;
        }

        /// <summary>
        /// Set to true on the copies returned by GetChanges.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of edited field names; it differs
        /// from every schema field name listed in Fields.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";

        // copy changes only
        public FieldDefinitionFeaturesCompositeList GetChanges()
        {
            // Builds an empty copy bound to the same schema element through the serialization
            // constructor, so a record with no changes yields an instance holding no field values.
            FieldDefinitionFeaturesCompositeList x = new FieldDefinitionFeaturesCompositeList(Schema, Schema.FindElement(SchemaElementName));
            x.ChangesOnly = true;
            // NO_CHANGE also covers records whose storage has no ___ChangeStatus entry, because
            // the ChangeStatus getter defaults to it.
            if (ChangeStatus == ChangeStatus.NO_CHANGE)
                return x;
            // Only field names recorded by ChangedField are copied. For example, after setting
            // Description and IndexField the copy holds just those two values, and its other
            // getters return their empty defaults.
            if (storage.Contains(ChangedFieldsID))
            {
                var changedFields = (System.Collections.Hashtable)(object)storage[ChangedFieldsID];
                foreach (string fieldStrKey in changedFields.Keys)
                {
                    x.storage[fieldStrKey] = storage[fieldStrKey];
                }
                return x;
            }
            return x;
        }

        // Dummy constructor to support serialization handler
		
		public FieldDefinitionFeaturesCompositeList(Schema schema, Schema.ComplexType ctype)
		{
			// Storage is assigned first because Schema and SchemaElementName are stored inside it.
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
        public FieldDefinitionFeaturesCompositeList() { }

        /// <summary>
        /// Delegates with copy set to true, so ImportData builds a new XmlInfoSet instead of
        /// adopting the source object.
        /// </summary>
        public FieldDefinitionFeaturesCompositeList(IDataSource source) : this(source, true) { }
        public FieldDefinitionFeaturesCompositeList(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            // Schema and element name are read from the source after the import, so the source
            // must also implement IProvidesSchema or the cast throws InvalidCastException.
            Schema = ((IProvidesSchema)source).Schema;
            SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        #region Attributes
        /// <summary>
        /// Kept in storage under ___ChangeStatus rather than in a field, so an instance that adopts
        /// another's storage sees the same status; a missing entry reads as NO_CHANGE.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus"))
                    return ChangeStatus.NO_CHANGE;
                else
                    return (ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        #endregion
        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        #endregion

        /// <summary>
        /// Converts the field token to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }
        public bool IsPresent(string fieldName)
        {
            // Reflects only fields found non-null during ImportData; property setters add no
            // entries, so a field set after import still reports false here.
            return initializedFields.Contains(fieldName);
        }
        System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        #region BaseNode abstract interface
        IQueryEngineHost host;
        /// <summary>
        /// Looks the element type up through the application's host on each call and needs no
        /// instance.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeList");
        }
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeList").FindField(fieldName);
        }
        public override void ImportData(IDataSource data, bool copyData)
        {
            // Only single nodes are accepted; a sequence or any other source throws
            // InvalidCastException before storage is touched.
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            // The new XmlInfoSet takes this instance's current Schema and SchemaElementName before
            // importing, and the changed-fields key is passed along with the node.
            if (copyData)
            {
                XmlInfoSet x = new XmlInfoSet();
                x.Schema = Schema;
                x.SchemaElementName = SchemaElementName;
                x.ImportData((IDataSourceNode)data, ChangedFieldsID);
                storage = x;
            }
            else
            {
                // Without copying, storage becomes the source object itself, so later setters
                // write into the caller's data; the source must be an XmlInfoSet or the cast
                // throws.
                storage = (XmlInfoSet)data;
            }
            // Marks each schema field whose child data is non-null as present. Fields absent from
            // the source are not removed from initializedFields, so repeated imports only add
            // entries.
            foreach (ZenriNex.Schema.ElementField fd in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(fd.Name) != null)
                    initializedFields[fd.Name] = true;
            }
        }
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
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ChangeStatus.UPDATED;
            // The changed-field table is created on first use, and both null and DBNull are
            // treated as no table yet.
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            System.Collections.Hashtable changedFields = (System.Collections.Hashtable)(object)storage[ChangedFieldsID];
            // Repeated changes to the same field leave a single key in the table.
            changedFields[fieldName] = true;
        }
        /// <summary>
        /// Returns a new services object bound to the host on every call.
        /// </summary>
        public FieldDefinitionFeaturesCompositeListTypeServices Services(IApplicationRepository app)
        {
            return new FieldDefinitionFeaturesCompositeListTypeServices(app.Host);
        }
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            public void AddField(BaseField field, AggregateType aggType)
            {
                // Fields is an array, so each call copies it into a list, appends one reference
                // carrying the aggregate type and stores a new array; a null Fields starts from an
                // empty list.
                List<FieldReference> list = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
                var fref = new FieldReference(field);
                fref.AggregateType = aggType;
                list.Add(fref);
                this.Fields = list.ToArray();
            }
        }
        [CeliumGenerated]
        public class BaseField
        {
            string field;
		    public BaseField(string field) { this.field = field; }
		    /// <summary>
		    /// Returns the wrapped field name, so tokens can be passed where names are expected, as
		    /// IsPresent and sequence sorting do.
		    /// </summary>
		    public static implicit operator string(BaseField bf) { return bf.field; }
        }

/// <summary>
/// One token subclass exists per schema field so that parameters can be typed by field; each
/// carries only the name passed to its constructor.
/// </summary>
[CeliumGenerated]
public class SourceField : BaseField
{
public SourceField(string a) : base(a) { }
}
[CeliumGenerated]
public class CalculationsField : BaseField
{
public CalculationsField(string a) : base(a) { }
}
[CeliumGenerated]
public class IndexFieldField : BaseField
{
public IndexFieldField(string a) : base(a) { }
}
[CeliumGenerated]
public class AutoUpdateField : BaseField
{
public AutoUpdateField(string a) : base(a) { }
}
[CeliumGenerated]
public class DescriptionField : BaseField
{
public DescriptionField(string a) : base(a) { }
}
[CeliumGenerated]
public class _CreatedByField : BaseField
{
public _CreatedByField(string a) : base(a) { }
}
[CeliumGenerated]
public class _CreatedDateField : BaseField
{
public _CreatedDateField(string a) : base(a) { }
}
[CeliumGenerated]
public class _ModifiedByField : BaseField
{
public _ModifiedByField(string a) : base(a) { }
}
[CeliumGenerated]
public class _ModifiedDateField : BaseField
{
public _ModifiedDateField(string a) : base(a) { }
}
[CeliumGenerated]
public class IDField : BaseField
{
public IDField(string a) : base(a) { }
}

        [CeliumGenerated]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated]
        public class Pred
        {
/// <summary>
/// Each Pred method returns an equality predicate as text of the form Name =value. Bool values are
/// unquoted, so IndexField(true) gives IndexField =True, while string and DateTime values are
/// wrapped in double quotes, so ID("a1") gives ID ="a1".
/// </summary>
public static Predicate IndexField(bool val)
 {
  string quote = "";
  var pred = new Predicate();
  pred.Text = "IndexField =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate AutoUpdate(bool val)
 {
  string quote = "";
  var pred = new Predicate();
  pred.Text = "AutoUpdate =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate Description(string val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "Description =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate _CreatedBy(string val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
   return pred;
 }
/// <summary>
/// DateTime values are rendered with DateTime.ToString, so the text follows the current culture's
/// default format.
/// </summary>
public static Predicate _CreatedDate(DateTime val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate _ModifiedBy(string val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate _ModifiedDate(DateTime val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
   return pred;
 }
public static Predicate ID(string val)
 {
  string quote = "\"";
  var pred = new Predicate();
  pred.Text = "ID =" + quote + val.ToString() + quote;
   return pred;
 }
        }

        [CeliumGenerated]
        public class Fields
        {
/// <summary>
/// Shared tokens whose names match the storage keys used by the properties below.
/// </summary>
public static SourceField Source = new SourceField("Source");
public static CalculationsField Calculations = new CalculationsField("Calculations");
public static IndexFieldField IndexField = new IndexFieldField("IndexField");
public static AutoUpdateField AutoUpdate = new AutoUpdateField("AutoUpdate");
public static DescriptionField Description = new DescriptionField("Description");
public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
public static IDField ID = new IDField("ID");
        }
        #endregion

        #region Properties

        public FieldDefinitionFeaturesCompositeListSourceSequence Source
        {
            get
            {
                // A missing Source reads as null; otherwise the stored data is wrapped with copy
                // set to false.
                object val = storage["Source"];
                if (val == null || val == System.DBNull.Value) return null;
                else return new FieldDefinitionFeaturesCompositeListSourceSequence(val as IDataSource,false);
            }
            set
            {
                // Stores the sequence's exported data, or null to clear it, and then records the
                // change.
                storage["Source"] = value == null ? null : value.ExportData();
                ChangedField("Source");
            }
        }
        public FieldDefinitionFeaturesCompositeListCalculationsSequence Calculations
        {
            get
            {
                object val = storage["Calculations"];
                if (val == null || val == System.DBNull.Value) return null;
                else return new FieldDefinitionFeaturesCompositeListCalculationsSequence(val as IDataSource,false);
            }
            set
            {
                storage["Calculations"] = value == null ? null : value.ExportData();
                ChangedField("Calculations");
            }
        }
        public bool IndexField
        {
            get
            {
                object val = storage["IndexField"];
                // Missing values read as false, so an unset flag looks the same as false here;
                // IsPresent gives presence as of import.
                if (val == null || val == System.DBNull.Value) return false;
                else return (bool)val;
            }
            set
            {
                storage["IndexField"] = value;
                ChangedField("IndexField");
            }
        }
        public bool AutoUpdate
        {
            get
            {
                object val = storage["AutoUpdate"];
                if (val == null || val == System.DBNull.Value) return false;
                else return (bool)val;
            }
            set
            {
                storage["AutoUpdate"] = value;
                ChangedField("AutoUpdate");
            }
        }
        public string Description
        {
            get
            {
                object val = storage["Description"];
                // A missing Description reads as an empty string rather than null.
                if (val == null || val == System.DBNull.Value) return "";
                else return (string)val;
            }
            set
            {
                storage["Description"] = value;
                ChangedField("Description");
            }
        }
        public string _CreatedBy
        {
            get
            {
                object val = storage["_CreatedBy"];
                if (val == null || val == System.DBNull.Value) return "";
                else return (string)val;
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
                // A missing date reads as Utility.NullDate instead of failing on the DateTime
                // cast.
                if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                else return (DateTime)val;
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
                if (val == null || val == System.DBNull.Value) return "";
                else return (string)val;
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
                if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
                else return (DateTime)val;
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
                if (val == null || val == System.DBNull.Value) return "";
                else return (string)val;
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
        /// Delegates to BaseNode's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }

        #endregion
    }

    /// <summary>
    /// Holds only the host it was built with; Instance builds a new object from the application's
    /// host on each call.
    /// </summary>
    [CeliumGenerated]
    public class FieldDefinitionFeaturesGanttChartOptionsTypeServices
    {
        IQueryEngineHost host;
        public static FieldDefinitionFeaturesGanttChartOptionsTypeServices Instance(AppObjects app)
        {
            return new FieldDefinitionFeaturesGanttChartOptionsTypeServices(app.Host);
        }
        public FieldDefinitionFeaturesGanttChartOptionsTypeServices(IQueryEngineHost host)
        {
            this.host = host;
        }

        }
}
