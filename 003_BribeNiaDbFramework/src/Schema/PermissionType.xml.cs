namespace BribeNia.DbFramework.Schema {

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using ZenriNex;

#region TypeSequence
[CeliumGenerated]
public class PermissionTypeServices {
    /// <summary>
    /// A factory method for creating the services.
    /// </summary>
    public static PermissionTypeServices Instance(AppObjects app) {
        return new PermissionTypeServices(app.Host);
    }
    /// <summary>
    /// A constructor for creating the services directly.
    /// </summary>
    public PermissionTypeServices(IQueryEngineHost host) { this.host = host; }
    /// <summary>
    /// The host using to connect to the database.
    /// </summary>
    IQueryEngineHost host;
}
#endregion
#region TypeSequence
/// <summary>
/// A sequence of Permission.
/// </summary>

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Permission")]
public class PermissionSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    /// <summary>
    /// Implicit cast from array to a PermissionSequence.
    /// </summary>
    public static implicit operator PermissionSequence(Array arr) {
        // A null or empty array gives null rather than an empty sequence, so callers of the
        // implicit cast must check for null.
        if(arr == null || arr.Length == 0) return null;
        PermissionSequence ret = new PermissionSequence();
        ret.AddArray(arr);
        return ret;
    }

    public override XmlSequence GetSequence() { return sequence; }

    XmlSequence sequence;
    public override Type GetNodeType() { return typeof(Permission); }

    /// <summary>
    /// Creates an empty PermissionSequence.
    /// </summary>
    public PermissionSequence(IApplicationRepository app) {
        sequence = new XmlSequence();
        IQueryEngineHost host = app.Host;
        this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        this.SchemaElementName = "Permission";
    }
    /// <summary>
    /// Creates an empty PermissionSequence.
    /// </summary>
    public PermissionSequence() {
        sequence = new XmlSequence();
    }
    /// <summary>
    /// This is called by the generated extension methods, should not be called directly.
    /// </summary>
    public PermissionSequence(IDataSourceSequence seq) : base() {
        // The sequence is cast to ICollection, so an IDataSourceSequence that is not also an
        // ICollection throws InvalidCastException here.
        sequence = new XmlSequence((ICollection)seq);
    }
    /// <summary>
    /// Creates a PermissionSequence that is populated with the data from source.
    /// </summary>
    public PermissionSequence(IDataSource source) : this(source, true) { }
    /// <summary>
    /// Creates a PermissionSequence that is populated with the data from source.
    /// </summary>
    public PermissionSequence(IDataSource source, bool copy) {
        // The parameterless base path is not used here, so Schema and SchemaElementName come only
        // from whatever ImportData installs.
        ImportData(source, copy);
    }
    /// <summary>
    /// Sorts the XML sequence based on the Permission's field.
    /// </summary>
    /// <param name="ascDesc">True = Ascending sort order, false = Descending order.</param>
    /// <param name="field">BaseField generated where the sort should occur.</param>
    public void Sort(bool ascDesc, Permission.BaseField field) { Sort(new object[] {ascDesc, (String)field }); }

    /// <summary>
    /// Returns the number of childs in the XML sequence.
    /// </summary>
    public int Count { get { return sequence.Count; } }

    IDataSource ISupportsSaxda.ExportData() { return sequence; }
    public override IDataSourceSequence ExportData() { return sequence; }

    /// <summary>
    /// Imports data into the Sequence, the data will be copied rather than a reference.
    /// </summary>
    public void ImportData(IDataSource data) { ImportData(data, true); }
    public void ImportData(IDataSource data, bool copy) {
        // A single node is wrapped in a one-item sequence so that both the copy and the reference
        // path below handle one shape.
        if(data is IDataSourceNode) {
            data = new XmlSequence(false, new object[] { data });
        }
        if(copy) {
            // After wrapping, any source that is neither a node nor a sequence is rejected in copy
            // mode.
            if(!(data is IDataSourceSequence)) throw new System.InvalidCastException();
            XmlSequence seq = new XmlSequence(false);
            seq.ImportData(data as IDataSourceSequence);
            sequence = seq;
        }
        else {
            // Without copy the caller's object becomes this sequence's storage, so edits show on
            // both sides; anything other than an XmlSequence throws InvalidCastException.
            sequence = (XmlSequence)data;
        }
    }

    /// <summary>
    /// Gets or sets the XML Schema for the XMLSequence.
    /// </summary>
    /// <example>
    ///  PermissionSequence seq = ...;<br/>
    ///  SomeType data = ...;<br/>
    ///  seq.Schema = data.Schema;<br/>
    /// </example>
    public override Schema Schema { get { return sequence.Schema;  } set { sequence.Schema = value;  } }
    /// <summary>
    /// Sets the Schema element name (from the Schema.ElementField[]).
    /// </summary>
    /// <example>
    /// PermissionSequence seq = ...;<br/>
    /// seq.SchemaElementName = "foo";<br/>
    /// </example>
    public override string SchemaElementName { get { return sequence.SchemaElementName;  } set { sequence.SchemaElementName = value;  } }

    /// <summary>
    /// Returns the value of the XMLSequence at the given index. The index is base 1. 
    /// </summary>
    /// <param name="index">One-based index of XMLSequence Value returned.</param>
    public Permission this[int index] {
        get {
            // The index is one-based, so index 1 reads element 0; the node is wrapped without
            // copying, so setters on the returned Permission write into this sequence's data.
            Permission node = new Permission(sequence[index - 1] as IDataSource, false);
            return node;
        }
        set {
            // The status is set before ExportData so that the stored element carries the Update
            // mark.
            value.ChangeStatus = ChangeStatus.Update;
            sequence[index-1] = value.ExportData();
        }
    }

    /// <summary>
    /// Appends an item to the sequences.
    /// </summary>
    /// <param name="item">Permission to append.</param>
    public void Add(Permission item) {
        // Any earlier status on the item is overwritten with New before it is stored.
        item.ChangeStatus = ChangeStatus.New;
        sequence.Add(item.ExportData());
    }

    /// <summary>
    /// Finds the child whose field matches the given value.
    /// </summary>
    /// <param name="field">The BaseField value for the search criteria.</param>
    /// <param name="val">The value to search for.</param>
    /// <returns>Permission if found, null if not found.</returns>
    public Permission Find(Permission.BaseField field, object val) {
        // The field is turned into its name string; a miss returns null rather than throwing.
        IDataSourceNode ret = sequence.Find((string)field, val) as IDataSourceNode;
        if (ret == null) return null;
        // As with the indexer, the found node is wrapped without copying.
        return new Permission(ret, false);
    }

    /// <summary>
    /// Inserts the given child into the XMLSequence.
    /// </summary>
    /// <param name="position">Position to insert.</param>
    /// <param name="item">Permission to insert.</param>
    public void Insert(int position, Permission item) {
        // Position is passed to the underlying sequence as given, not shifted by one as the
        // indexer does.
        item.ChangeStatus = ChangeStatus.New;
        sequence.Insert(position, item.ExportData());
    }

    /// <summary>
    /// Removes the given child from the XMLSequence.
    /// </summary>
    /// <param name="item">Permission to remove.</param>
    public void Remove(Permission item) {
        // The Deleted mark is written into the item's data before it is taken out of this
        // sequence.
        item.ChangeStatus = ChangeStatus.Deleted;
        sequence.Remove(item.ExportData());
    }

    /// <summary>
    /// Returns the zero-based index of the given child within the XMLSequence.
    /// </summary>
    /// <param name="item">Permission to get the index of.</param>
    /// <returns>Integer representing the index requested.</returns>
    public int IndexOf(Permission item) {
        // The result is zero-based, unlike the indexer, so it must be increased by one before use
        // as an index here.
        return sequence.IndexOf(item.ExportData());
    }

    /// <summary>
    /// Returns a set of changes, which can be merged into the original DataSet.
    /// </summary>
    /// <returns>PermissionSequence with the changes to the data.</returns>
    public PermissionSequence GetChanges() {
        // The result is always a sequence, empty when nothing changed, never null.
        PermissionSequence ret = new PermissionSequence();
        ret.ChangesOnly = true;
        foreach (IDataSourceNode node in sequence) {
            // Each node is copied, so building the change set leaves this sequence's data
            // untouched.
            Permission ct = new Permission(node);
            // Only records whose status is other than Unchanged go into the result; a record with
            // no stored status counts as Unchanged.
            if (ct.ChangeStatus != ChangeStatus.Unchanged) {
                ret.Add(ct.GetChanges());
            }
        }
        return ret;
    }

    public bool ChangesOnly;
}
#endregion
#region TypeNode
[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Permission")]
public class Permission : BaseNode, IProvidesSchema, ISupportsSaxda  , Interfaces.IPermission {
    [CeliumGenerated]
    public class QueryRequest : QuerySource.QueryRequestDetails {
        /// <summary>
        /// Add a field by its BaseField value.
        /// </summary>
        /// <param name="field">BaseField for the given Query Request Object.</param>
        /// <param name="aggType">If the field should be aggregate, the aggregation to do.</param>
        public void AddField(Permission.BaseField field, AggregateType aggType) {
            // The existing Fields array is copied into a new list, so each call appends one entry;
            // adding the same field twice gives two entries.
            List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
            FieldReference fieldRef = new FieldReference(field);
            fieldRef.AggregateType = aggType;
            fields.Add(fieldRef);
            // Fields is replaced by a new array, so references to the previous array do not see
            // the addition.
            this.Fields = fields.ToArray();
        }
    }
    /// <summary>
    /// This is used to represent a mock-field object, nothing else.
    /// </summary>
    [CeliumGenerated]
    public class BaseField {
        string field;
        public BaseField(string field) {  this.field = field; }
        /// <summary>
        /// The conversion yields the field name used as the storage key, in sorts and in Find;
        /// converting a null BaseField throws NullReferenceException.
        /// </summary>
        public static implicit operator string(Permission.BaseField bf) { return bf.field; }
    }
    /// <summary>
    /// This is used to represent the FieldField field.
    /// </summary>
    [CeliumGenerated]
    public class FieldField : BaseField {
        public FieldField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the ApplyDescendentsField field.
    /// </summary>
    [CeliumGenerated]
    public class ApplyDescendentsField : BaseField {
        public ApplyDescendentsField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the SpecificPathOnlyField field.
    /// </summary>
    [CeliumGenerated]
    public class SpecificPathOnlyField : BaseField {
        public SpecificPathOnlyField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the PermissionTypeField field.
    /// </summary>
    [CeliumGenerated]
    public class PermissionTypeField : BaseField {
        public PermissionTypeField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the ReadAccessField field.
    /// </summary>
    [CeliumGenerated]
    public class ReadAccessField : BaseField {
        public ReadAccessField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the EditAccessField field.
    /// </summary>
    [CeliumGenerated]
    public class EditAccessField : BaseField {
        public EditAccessField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the CreateAccessField field.
    /// </summary>
    [CeliumGenerated]
    public class CreateAccessField : BaseField {
        public CreateAccessField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the DeleteAccessField field.
    /// </summary>
    [CeliumGenerated]
    public class DeleteAccessField : BaseField {
        public DeleteAccessField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the OwnerOnlyField field.
    /// </summary>
    [CeliumGenerated]
    public class OwnerOnlyField : BaseField {
        public OwnerOnlyField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the ReviewExclusionField field.
    /// </summary>
    [CeliumGenerated]
    public class ReviewExclusionField : BaseField {
        public ReviewExclusionField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the FilterFieldField field.
    /// </summary>
    [CeliumGenerated]
    public class FilterFieldField : BaseField {
        public FilterFieldField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the FilterValueField field.
    /// </summary>
    [CeliumGenerated]
    public class FilterValueField : BaseField {
        public FilterValueField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the FilterExpressionField field.
    /// </summary>
    [CeliumGenerated]
    public class FilterExpressionField : BaseField {
        public FilterExpressionField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the PositionField field.
    /// </summary>
    [CeliumGenerated]
    public class PositionField : BaseField {
        public PositionField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the _CreatedByField field.
    /// </summary>
    [CeliumGenerated]
    public class _CreatedByField : BaseField {
        public _CreatedByField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the _CreatedDateField field.
    /// </summary>
    [CeliumGenerated]
    public class _CreatedDateField : BaseField {
        public _CreatedDateField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the _ModifiedByField field.
    /// </summary>
    [CeliumGenerated]
    public class _ModifiedByField : BaseField {
        public _ModifiedByField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the _ModifiedDateField field.
    /// </summary>
    [CeliumGenerated]
    public class _ModifiedDateField : BaseField {
        public _ModifiedDateField(string a) : base(a) { }
    }

    /// <summary>
    /// This is used to represent the IDField field.
    /// </summary>
    [CeliumGenerated]
    public class IDField : BaseField {
        public IDField(string a) : base(a) { }
    }

    /// <summary>
    /// Represents a predicate, used to control filtering on the database.
    /// </summary>
    [CeliumGenerated]
    public class Predicate {
        public String Text;
    }

    /// <summary>
    /// Predicate generator
    /// </summary>
    [CeliumGenerated]
    public class Pred {
        /// <summary>
        /// Creates a restriction for Field.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate Field(String val) {
            // String values are wrapped in double quotes, for example Field("Name") gives the text
            // Field ="Name"; a null val throws NullReferenceException on ToString.
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "Field =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for ApplyDescendents.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate ApplyDescendents(Boolean val) {
            // Boolean values are left unquoted and use Boolean.ToString, so ApplyDescendents(true)
            // gives ApplyDescendents =True.
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "ApplyDescendents =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for SpecificPathOnly.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate SpecificPathOnly(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "SpecificPathOnly =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for PermissionType.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate PermissionType(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "PermissionType =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for ReadAccess.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate ReadAccess(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "ReadAccess =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for EditAccess.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate EditAccess(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "EditAccess =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for CreateAccess.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate CreateAccess(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "CreateAccess =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for DeleteAccess.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate DeleteAccess(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "DeleteAccess =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for OwnerOnly.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate OwnerOnly(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "OwnerOnly =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for ReviewExclusion.
        /// </summary>
        /// <param name="val">Boolean to use in the predicate.</param>
        public static Predicate ReviewExclusion(Boolean val) {
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "ReviewExclusion =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for FilterField.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate FilterField(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "FilterField =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for FilterValue.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate FilterValue(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "FilterValue =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for FilterExpression.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate FilterExpression(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "FilterExpression =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for Position.
        /// </summary>
        /// <param name="val">Double to use in the predicate.</param>
        public static Predicate Position(Double val) {
            // Double.ToString uses the current culture, so the same value can produce different
            // text on machines with different number formats.
            string quote = "";
            Predicate pred = new Predicate();
            pred.Text = "Position =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for _CreatedBy.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate _CreatedBy(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for _CreatedDate.
        /// </summary>
        /// <param name="val">DateTime to use in the predicate.</param>
        public static Predicate _CreatedDate(DateTime val) {
            // DateTime.ToString uses the current culture, so the quoted text follows the machine's
            // date format.
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for _ModifiedBy.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate _ModifiedBy(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for _ModifiedDate.
        /// </summary>
        /// <param name="val">DateTime to use in the predicate.</param>
        public static Predicate _ModifiedDate(DateTime val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
            return pred;
        }
        /// <summary>
        /// Creates a restriction for ID.
        /// </summary>
        /// <param name="val">String to use in the predicate.</param>
        public static Predicate ID(String val) {
            string quote = "\"";
            Predicate pred = new Predicate();
            pred.Text = "ID =" + quote + val.ToString() + quote;
            return pred;
        }
    }
    /// <summary>
    /// Class containing the field name accessors.
    /// </summary>
    [CeliumGenerated]
    public class Fields {
        public Fields() {}
        /// <summary>
        /// Each name here must match the schema field name and the storage key used by the matching
        /// property, since all lookups go by this string.
        /// </summary>
        public static FieldField Field = new FieldField("Field");
        public static ApplyDescendentsField ApplyDescendents = new ApplyDescendentsField("ApplyDescendents");
        public static SpecificPathOnlyField SpecificPathOnly = new SpecificPathOnlyField("SpecificPathOnly");
        public static PermissionTypeField PermissionType = new PermissionTypeField("PermissionType");
        public static ReadAccessField ReadAccess = new ReadAccessField("ReadAccess");
        public static EditAccessField EditAccess = new EditAccessField("EditAccess");
        public static CreateAccessField CreateAccess = new CreateAccessField("CreateAccess");
        public static DeleteAccessField DeleteAccess = new DeleteAccessField("DeleteAccess");
        public static OwnerOnlyField OwnerOnly = new OwnerOnlyField("OwnerOnly");
        public static ReviewExclusionField ReviewExclusion = new ReviewExclusionField("ReviewExclusion");
        public static FilterFieldField FilterField = new FilterFieldField("FilterField");
        public static FilterValueField FilterValue = new FilterValueField("FilterValue");
        public static FilterExpressionField FilterExpression = new FilterExpressionField("FilterExpression");
        public static PositionField Position = new PositionField("Position");
        public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
        public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
        public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
        public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
        public static IDField ID = new IDField("ID");
    }

    public bool ChangesOnly;
    IQueryEngineHost host;

    /// <summary>
    /// Schema is looked up by its namespace string and the element name is fixed to Permission.
    /// </summary>
    public Permission(IApplicationRepository app) {
        storage = new XmlInfoSet();
        host = app.Host;
        this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
        this.SchemaElementName = "Permission";
        this.App = app;
    }
    /// <summary>
    /// This path sets neither host nor App; only storage, Schema and SchemaElementName are filled.
    /// </summary>
    public Permission(Schema schema, Schema.ComplexType ctype) {
        storage = new XmlInfoSet();
        this.Schema = schema;
        this.SchemaElementName = ctype.Name;
    }
    /// <summary>
    /// Required for serialization, should not be called directly.
    /// </summary>
    public Permission() {}
    /// <summary>
    /// Constructs a Permission and copies the data from source.
    /// </summary>
    public Permission(IDataSource source) : this(source, true) { }
    /// <summary>
    /// Constructs a Permission and copies the data from source.
    /// </summary>
    public Permission(IDataSource source, bool copy) {
        // Storage must exist before ImportData, which reads this record's Schema and
        // SchemaElementName in copy mode.
        storage = new XmlInfoSet();
        ImportData(source, copy);
        // The source must implement IProvidesSchema, or these casts throw InvalidCastException;
        // its schema replaces whatever the import set.
        this.Schema = ((IProvidesSchema)source).Schema;
        this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    /// <summary>
    /// Gets a copy of Permission only containing the changes from the previous data for a merge operation.
    /// </summary>
    /// <returns>Permission containing the changes only.</returns>
    public Permission GetChanges() {
        // The result is a fresh record of the same element type, holding no fields until changed
        // ones are copied in.
        Permission ret = new Permission(this.Schema, this.Schema.FindElement(this.SchemaElementName));
        ret.ChangesOnly = true;
        // An unchanged record yields an empty change record, not null.
        if (ChangeStatus == ChangeStatus.Unchanged) return ret;
        if(storage.Contains(ChangedFieldsID)) {
            Hashtable chfsinfo = (Hashtable)this.storage[ChangedFieldsID];
            // Only field names recorded by ChangedField are copied; other fields and the status
            // key are left out.
            foreach(string fieldName in chfsinfo.Keys) {
                ret.storage[fieldName] = storage[fieldName];
            }
            return ret;
        }
        return ret;
    }

    /// <summary>
    /// Gets or sets the current change status of the element.
    /// </summary>
    public ChangeStatus ChangeStatus {
        get {
            // A record with no stored status key is treated as Unchanged.
            if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
            return (ChangeStatus)storage["___ChangeStatus"];
        }
        set {
            // The status lives in the same storage as the field values, so it travels with
            // ExportData and with copies of the data.
            storage["___ChangeStatus"] = value;
        }
    }

    /// <summary>
    /// The changed-field table is kept in storage under this key, next to the field values.
    /// </summary>
    const string ChangedFieldsID = "___ChangedFields";
    IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }

    /// <summary>
    /// Returns true if the given field has been initialized.
    /// </summary>
    public bool IsPresent(BaseField field) { return IsPresent((string)field); }
    /// <summary>
    /// Returns true if the given field has been initialized.
    /// </summary>
    public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }
    Hashtable initializedFields = new Hashtable();

    /// <summary>
    /// Returns the Schema.ComplexType representing the Permission element in the Schema.
    /// </summary>
    public static Schema.ComplexType GetCType(AppObjects app) {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Permission");
    }

    /// <summary>
    /// Gets a Schema.ElementField representing the given field.
    /// </summary>
    /// <param name="app">AppObjects.</param>
    /// <param name="fieldName">String name of the field.</param>
    /// <returns>Schema.ElementField.</returns>
    public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
        return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Permission").FindField(fieldName);
    }

    /// <summary>
    /// This is called by the other methods, this should not be called directly.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData) {
        // Only single nodes are accepted; a sequence or other source throws InvalidCastException.
        if (!(data is IDataSourceNode)) throw new System.InvalidCastException();
        if (copyData) {
            XmlInfoSet info = new XmlInfoSet();
            info.Schema = this.Schema;
            info.SchemaElementName = this.SchemaElementName;
            // The copy is built against this record's own schema, which must be set before import.
            info.ImportData(data as IDataSourceNode, ChangedFieldsID);
            storage = info;
        } else {
            // Without copy the source object itself becomes storage, so it must be an XmlInfoSet
            // or the cast throws.
            storage = (XmlInfoSet)data;
        }
        // A field counts as present when the source holds any non-null data for it; the table is
        // never cleared, so fields marked by an earlier import stay marked.
        foreach (Schema.ElementField fld in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
            if (data.GetChildData(fld.Name) != null) {
                initializedFields[fld.Name] = true;
            } 
        }
    }

    /// <summary>
    /// Gets or sets the XML Schema for the Permission.
    /// </summary>
    /// <example>
    ///  Permission node = ...;<br/>
    ///  SomeType data = ...;<br/>
    ///  node.Schema = data.Schema;<br/>
    /// </example>
    public override Schema Schema { get { return storage.Schema; } set { storage.Schema = value; } }
    /// <summary>
    /// Sets the Schema element name (from the Schema.ComplexType).
    /// </summary>
    /// <example>
    /// Permission node = ...;<br/>
    /// node.SchemaElementName = "foo";<br/>
    /// </example>
    public override string SchemaElementName { get { return storage.SchemaElementName; } set { storage.SchemaElementName = value; } }

    /// <summary>
    /// Marks the given field as changed.
    /// </summary>
    public override void ChangedField(string fieldName) { 
        // Any field write sets the status to Update, replacing a New status set earlier.
        this.ChangeStatus = ChangeStatus.Update;
        // Both DBNull and null mean no table yet, so the first change creates it.
        if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
            storage[ChangedFieldsID] = new Hashtable();
        }
        Hashtable chfs = (Hashtable)storage[ChangedFieldsID];
        // Marking the same field again leaves one entry, so each field is listed once however
        // often it is set.
        chfs[fieldName] = true;
    }

    /// <summary>
    /// The method to get the services for Permission.
    /// </summary>
    public PermissionTypeServices Services(IApplicationRepository app) {
        return new PermissionTypeServices(app.Host);
    }

    /// <summary>
    /// The Field of the Permission.
    /// </summary>
    public string Field {
        get {
            object tmp = storage["Field"];
            // A missing value reads as an empty string, so an empty value cannot be told from an
            // absent one; use IsPresent for that.
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["Field"] = value;
            ChangedField("Field");
        }
    }
	
    /// <summary>
    /// The ApplyDescendents of the Permission.
    /// </summary>
    public bool ApplyDescendents {
        get {
            object tmp = storage["ApplyDescendents"];
            // A missing value reads as false, so false and absent look the same here.
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["ApplyDescendents"] = value;
            ChangedField("ApplyDescendents");
        }
    }
	
    /// <summary>
    /// The SpecificPathOnly of the Permission.
    /// </summary>
    public string SpecificPathOnly {
        get {
            object tmp = storage["SpecificPathOnly"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["SpecificPathOnly"] = value;
            ChangedField("SpecificPathOnly");
        }
    }
	
    /// <summary>
    /// The PermissionType of the Permission.
    /// </summary>
    public PermissionType PermissionType {
        get {
            object tmp = storage["PermissionType"];
            // A missing value reads as Allow; a stored string that is not a member name makes
            // Enum.Parse throw ArgumentException.
            if(tmp == DBNull.Value || tmp == null) return BribeNia.DbFramework.Schema.PermissionType.Allow;
            return (PermissionType)Enum.Parse(typeof(PermissionType), tmp.ToString());
        }
        set {
            // The enum is stored by its name, which is what the getter parses back.
            this.storage["PermissionType"] = value.ToString();
            ChangedField("PermissionType");
        }
    }
	
    /// <summary>
    /// The ReadAccess of the Permission.
    /// </summary>
    public bool ReadAccess {
        get {
            object tmp = storage["ReadAccess"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["ReadAccess"] = value;
            ChangedField("ReadAccess");
        }
    }
	
    /// <summary>
    /// The EditAccess of the Permission.
    /// </summary>
    public bool EditAccess {
        get {
            object tmp = storage["EditAccess"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["EditAccess"] = value;
            ChangedField("EditAccess");
        }
    }
	
    /// <summary>
    /// The CreateAccess of the Permission.
    /// </summary>
    public bool CreateAccess {
        get {
            object tmp = storage["CreateAccess"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["CreateAccess"] = value;
            ChangedField("CreateAccess");
        }
    }
	
    /// <summary>
    /// The DeleteAccess of the Permission.
    /// </summary>
    public bool DeleteAccess {
        get {
            object tmp = storage["DeleteAccess"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["DeleteAccess"] = value;
            ChangedField("DeleteAccess");
        }
    }
	
    /// <summary>
    /// The OwnerOnly of the Permission.
    /// </summary>
    public bool OwnerOnly {
        get {
            object tmp = storage["OwnerOnly"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["OwnerOnly"] = value;
            ChangedField("OwnerOnly");
        }
    }
	
    /// <summary>
    /// The ReviewExclusion of the Permission.
    /// </summary>
    public bool ReviewExclusion {
        get {
            object tmp = storage["ReviewExclusion"];
            if(tmp == DBNull.Value || tmp == null) return false;
            return (bool)tmp;
        }
        set {
            this.storage["ReviewExclusion"] = value;
            ChangedField("ReviewExclusion");
        }
    }
	
    /// <summary>
    /// The FilterField of the Permission.
    /// </summary>
    public string FilterField {
        get {
            object tmp = storage["FilterField"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["FilterField"] = value;
            ChangedField("FilterField");
        }
    }
	
    /// <summary>
    /// The FilterValue of the Permission.
    /// </summary>
    public string FilterValue {
        get {
            object tmp = storage["FilterValue"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["FilterValue"] = value;
            ChangedField("FilterValue");
        }
    }
	
    /// <summary>
    /// The FilterExpression of the Permission.
    /// </summary>
    public string FilterExpression {
        get {
            object tmp = storage["FilterExpression"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["FilterExpression"] = value;
            ChangedField("FilterExpression");
        }
    }
	
    /// <summary>
    /// The Position of the Permission.
    /// </summary>
    public Double Position {
        get {
            object tmp = storage["Position"];
            // A missing value reads as 0.
            if(tmp == DBNull.Value || tmp == null) return 0;
            return (Double)tmp;
        }
        set {
            this.storage["Position"] = value;
            ChangedField("Position");
        }
    }
	
    /// <summary>
    /// The _CreatedBy of the Permission.
    /// </summary>
    public string _CreatedBy {
        get {
            object tmp = storage["_CreatedBy"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["_CreatedBy"] = value;
            ChangedField("_CreatedBy");
        }
    }
	
    /// <summary>
    /// The _CreatedDate of the Permission.
    /// </summary>
    public DateTime _CreatedDate {
        get {
            object tmp = storage["_CreatedDate"];
            // A missing date reads as Utility.NullDate rather than throwing.
            if(tmp == DBNull.Value || tmp == null) return Radeo.Utilities.Utility.NullDate;
            return (DateTime)tmp;
        }
        set {
            this.storage["_CreatedDate"] = value;
            ChangedField("_CreatedDate");
        }
    }
	
    /// <summary>
    /// The _ModifiedBy of the Permission.
    /// </summary>
    public string _ModifiedBy {
        get {
            object tmp = storage["_ModifiedBy"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["_ModifiedBy"] = value;
            ChangedField("_ModifiedBy");
        }
    }
	
    /// <summary>
    /// The _ModifiedDate of the Permission.
    /// </summary>
    public DateTime _ModifiedDate {
        get {
            object tmp = storage["_ModifiedDate"];
            if(tmp == DBNull.Value || tmp == null) return Radeo.Utilities.Utility.NullDate;
            return (DateTime)tmp;
        }
        set {
            this.storage["_ModifiedDate"] = value;
            ChangedField("_ModifiedDate");
        }
    }
	
    /// <summary>
    /// The ID of the Permission.
    /// </summary>
    public string ID {
        get {
            object tmp = storage["ID"];
            if(tmp == DBNull.Value || tmp == null) return "";
            return (string)tmp;
        }
        set {
            this.storage["ID"] = value;
            ChangedField("ID");
        }
    }
	
    void ISupportsSaxda.ImportData(IDataSource data) {
        base.ImportData(data);
    }
}
#endregion
}
