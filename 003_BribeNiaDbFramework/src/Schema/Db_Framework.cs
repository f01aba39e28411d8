/*
 * Holds one schema-described record and a list wrapper for related records, keeping every value in
 * an XML-backed store keyed by field name. Typed property setters write the value and then call
 * ChangedField, which sets the record's status to Modified and records the field name in a table
 * kept under a reserved key of the same store; GetChanges later copies only those named fields
 * into a new record. Nested classes give field-name tokens that convert to strings, builders for
 * comparison predicate text, and a query helper that appends field references. The sequence class
 * wraps an XmlSequence, tags items Added, Modified or Deleted as they pass through it, and gathers
 * per-item change sets. Constructors create the store before setting Schema or SchemaElementName,
 * because both forward to the store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
  [ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(@"FieldDefinitionFeaturesKanbanOptions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
  public class FieldDefinitionFeaturesKanbanOptions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesKanbanOptions {
    /// <summary>
    /// Set to true on every instance that GetChanges returns, marking it as a partial change set
    /// rather than a full record.
    /// </summary>
    public bool ChangesOnly;
		/// <summary>
		/// Assigned only by the constructor that takes an application repository; the other
		/// constructors leave it null.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields that had child data in the source passed to ImportData. IsPresent reads
		/// it. Property setters never add to it and nothing clears it, so importing twice keeps
		/// names from both sources.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Reserved store key for the table of changed field names. ImportData passes it to
		/// XmlInfoSet.ImportData along with the source node.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Resolves the schema through the application's host and fixes the element name. The store
		/// must exist first, since the Schema and SchemaElementName setters write into it.
		/// </summary>
		public FieldDefinitionFeaturesKanbanOptions(IApplicationRepository app) {
			this.storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionFeaturesKanbanOptions";
			this.App = app;
		}

		/// <summary>
		/// Binds to an explicit schema and complex type without a host or App. GetChanges uses this
		/// constructor to build its result.
		/// </summary>
		public FieldDefinitionFeaturesKanbanOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

    /// <summary>
    /// Creates no store, and Schema, SchemaElementName and every property read or write through the
    /// store.
    /// </summary>
    public FieldDefinitionFeaturesKanbanOptions() {}

		public FieldDefinitionFeaturesKanbanOptions(IDataSource source) : this(source, true) {}

		/// <summary>
		/// ImportData runs first and reads this.Schema, which at that point comes from the fresh
		/// empty store. The source's schema and element name are applied afterwards. The source
		/// must implement IProvidesSchema, or the casts throw InvalidCastException.
		/// </summary>
		public FieldDefinitionFeaturesKanbanOptions(IDataSource source, bool copy) {
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Builds an empty record with the same schema and element and flags it ChangesOnly. If the
		/// status is NoChange, or no field was ever set, the record comes back empty. Otherwise
		/// each field named in the changed-field table is copied across. For example, after setting
		/// ScreenTitle and ColWidth the table holds two keys, and the result holds just those two
		/// values. The status key and the table itself are not copied, so the result reads as
		/// NoChange.
		/// </summary>
		public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions GetChanges() {
			BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions changes = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			changes.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.NoChange) return changes;

			// The table exists only after ChangedField has run at least once on this store.
			if (this.storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach(string fieldName in changedFields.Keys) {
					changes.storage[fieldName] = this.storage[fieldName];
				}
				return changes;
			} else {
				return changes;
			}
		}

		public ZenriNex.ChangeStatus ChangeStatus {
			// The status lives in the store under its own reserved key, so it travels with the
			// store when the store is exported or shared. A missing key reads as NoChange.
			get { if (!this.storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.NoChange; return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"]; }
			set { this.storage["___ChangeStatus"] = value; }
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() { return base.ExportData(); }

		/// <summary>
		/// The BaseField token converts implicitly to its field name, so both overloads check the
		/// same set.
		/// </summary>
		public bool IsPresent(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.BaseField field) { return this.IsPresent((string)field); }

		public bool IsPresent(string fieldName) { return this.initializedFields.Contains(fieldName); }

    /// <summary>
    /// Finds the schema and element again on every call. Nothing is cached.
    /// </summary>
    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesKanbanOptions"); }

    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesKanbanOptions").FindField(fieldName); }

		/// <summary>
		/// Accepts only an IDataSourceNode and throws InvalidCastException for anything else. With
		/// copyData the values go into a new XmlInfoSet that takes this instance's current schema
		/// and element name. Without it the source object itself becomes the store, so any edit
		/// here shows up in the source. In that case the source must actually be an XmlInfoSet, or
		/// the cast throws.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {

			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData) {
				XmlInfoSet copy = new XmlInfoSet();
				copy.Schema = this.Schema;
				copy.SchemaElementName = this.SchemaElementName;
				copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = copy;
			} else {
				this.storage = (XmlInfoSet)data;
			}

			// Uses the source's schema, not this instance's. A field is marked present only when
			// the source returns non-null child data for it.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) {
					this.initializedFields[field.Name] = true;
				}
			}
		}

    /// <summary>
    /// Schema is kept in the store, so replacing the store in ImportData also changes the schema
    /// this instance reports.
    /// </summary>
    public override ZenriNex.Schema Schema { get { return this.storage.Schema; } set { this.storage.Schema = value; } }
    public override string SchemaElementName { get { return this.storage.SchemaElementName; } set { this.storage.SchemaElementName = value; } }

		/// <summary>
		/// Sets the status to Modified whatever it was before, so a record tagged Added becomes
		/// Modified once any setter runs. The table is created when the key holds null or DBNull.
		/// Setting the same field twice leaves one entry, because the name is the key.
		/// </summary>
		public override void ChangedField(string fieldName) {
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		/// <summary>
		/// Returns a new services object on each call, bound to the application's host.
		/// </summary>
		public FieldDefinitionFeaturesKanbanOptionsTypeServices Services(IApplicationRepository app) { return new FieldDefinitionFeaturesKanbanOptionsTypeServices(app.Host); }

    /// <summary>
    /// Getters treat null and DBNull as unset and return the type's fallback, here false. Any other
    /// stored value is cast directly, which throws InvalidCastException if the type differs.
    /// Setters mark the field changed even when the new value equals the old one.
    /// </summary>
    public System.Boolean DefaultView {
      get { object val = this.storage["DefaultView"]; if (val == null || val == System.DBNull.Value) return false; return (System.Boolean)val; }
      set { this.storage["DefaultView"] = value; this.ChangedField("DefaultView"); }
    }

    /// <summary>
    /// An unset string reads as an empty string, so an unset value and a stored empty string look
    /// the same.
    /// </summary>
    public System.String GroupByField {
      get { object val = this.storage["GroupByField"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["GroupByField"] = value; this.ChangedField("GroupByField"); }
    }

    public System.String SecondaryField {
      get { object val = this.storage["SecondaryField"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["SecondaryField"] = value; this.ChangedField("SecondaryField"); }
    }

    public System.String ScreenTitle {
      get { object val = this.storage["ScreenTitle"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["ScreenTitle"] = value; this.ChangedField("ScreenTitle"); }
    }

    /// <summary>
    /// An unset width reads as 0, the same as a stored 0.
    /// </summary>
    public System.Int32 ColWidth {
      get { object val = this.storage["ColWidth"]; if (val == null || val == System.DBNull.Value) return 0; return (System.Int32)val; }
      set { this.storage["ColWidth"] = value; this.ChangedField("ColWidth"); }
    }

    public System.String _CreatedBy {
      get { object val = this.storage["_CreatedBy"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["_CreatedBy"] = value; this.ChangedField("_CreatedBy"); }
    }

    /// <summary>
    /// An unset date reads as Utility.NullDate rather than DateTime.MinValue.
    /// </summary>
    public System.DateTime _CreatedDate {
      get { object val = this.storage["_CreatedDate"]; if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate; return (System.DateTime)val; }
      set { this.storage["_CreatedDate"] = value; this.ChangedField("_CreatedDate"); }
    }

    public System.String _ModifiedBy {
      get { object val = this.storage["_ModifiedBy"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["_ModifiedBy"] = value; this.ChangedField("_ModifiedBy"); }
    }

    public System.DateTime _ModifiedDate {
      get { object val = this.storage["_ModifiedDate"]; if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate; return (System.DateTime)val; }
      set { this.storage["_ModifiedDate"] = value; this.ChangedField("_ModifiedDate"); }
    }

    public System.String ID {
      get { object val = this.storage["ID"]; if (val == null || val == System.DBNull.Value) return ""; return (System.String)val; }
      set { this.storage["ID"] = value; this.ChangedField("ID"); }
    }

    /// <summary>
    /// The interface import forwards to the base class's one-argument ImportData, not to the
    /// two-argument override above.
    /// </summary>
    void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
      /// <summary>
      /// Copies the current Fields array into a list, or starts a new list when it is null, then
      /// appends the new reference and writes the array back. With two fields already present the
      /// result has three. Adding the same field again creates a duplicate entry.
      /// </summary>
      public void AddField(BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.BaseField field, ZenriNex.AggregateType aggType) {
        System.Collections.Generic.List<ZenriNex.FieldReference> list = this.Fields == null ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
        ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);
        fr.AggregateType = aggType;
        list.Add(fr);
        this.Fields = list.ToArray();
      }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class BaseField {
      private string field;
      public BaseField(string field) { this.field = field; }
      /// <summary>
      /// Converting a null BaseField throws NullReferenceException, because the operator reads the
      /// token's field directly.
      /// </summary>
      public static implicit operator string (BaseField bf) { return bf.field; }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class DefaultViewField : BaseField {
      public DefaultViewField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class GroupByFieldField : BaseField {
      public GroupByFieldField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class SecondaryFieldField : BaseField {
      public SecondaryFieldField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class ScreenTitleField : BaseField {
      public ScreenTitleField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class ColWidthField : BaseField {
      public ColWidthField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class _CreatedByField : BaseField {
      public _CreatedByField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class _CreatedDateField : BaseField {
      public _CreatedDateField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class _ModifiedByField : BaseField {
      public _ModifiedByField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class _ModifiedDateField : BaseField {
      public _ModifiedDateField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class IDField : BaseField {
      public IDField(string a) : base(a) { }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class Predicate {
      /// <summary>
      /// Comparison text built by the Pred helpers.
      /// </summary>
      public string Text;
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class Pred {
      public static FieldDefinitionFeaturesKanbanOptions.Predicate DefaultView(System.Boolean val) { string astring = ""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "DefaultView =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate GroupByField(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "GroupByField =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate SecondaryField(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "SecondaryField =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate ScreenTitle(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "ScreenTitle =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate ColWidth(System.Int32 val) { string astring = ""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "ColWidth =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate _CreatedBy(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "_CreatedBy =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate _CreatedDate(System.DateTime val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "_CreatedDate =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate _ModifiedBy(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "_ModifiedBy =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate _ModifiedDate(System.DateTime val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "_ModifiedDate =" + astring + val.ToString() + astring; return p; }
      public static FieldDefinitionFeaturesKanbanOptions.Predicate ID(System.String val) { string astring = "\""; FieldDefinitionFeaturesKanbanOptions.Predicate p = new FieldDefinitionFeaturesKanbanOptions.Predicate(); p.Text = "ID =" + astring + val.ToString() + astring; return p; }
    }

    [ZenriNex.CeliumGeneratedAttribute()]
    public class Fields {
      public static FieldDefinitionFeaturesKanbanOptions.DefaultViewField DefaultView = new FieldDefinitionFeaturesKanbanOptions.DefaultViewField("DefaultView");
      public static FieldDefinitionFeaturesKanbanOptions.GroupByFieldField GroupByField = new FieldDefinitionFeaturesKanbanOptions.GroupByFieldField("GroupByField");
      public static FieldDefinitionFeaturesKanbanOptions.SecondaryFieldField SecondaryField = new FieldDefinitionFeaturesKanbanOptions.SecondaryFieldField("SecondaryField");
      public static FieldDefinitionFeaturesKanbanOptions.ScreenTitleField ScreenTitle = new FieldDefinitionFeaturesKanbanOptions.ScreenTitleField("ScreenTitle");
      public static FieldDefinitionFeaturesKanbanOptions.ColWidthField ColWidth = new FieldDefinitionFeaturesKanbanOptions.ColWidthField("ColWidth");
      public static FieldDefinitionFeaturesKanbanOptions._CreatedByField _CreatedBy = new FieldDefinitionFeaturesKanbanOptions._CreatedByField("_CreatedBy");
      public static FieldDefinitionFeaturesKanbanOptions._CreatedDateField _CreatedDate = new FieldDefinitionFeaturesKanbanOptions._CreatedDateField("_CreatedDate");
      public static FieldDefinitionFeaturesKanbanOptions._ModifiedByField _ModifiedBy = new FieldDefinitionFeaturesKanbanOptions._ModifiedByField("_ModifiedBy");
      public static FieldDefinitionFeaturesKanbanOptions._ModifiedDateField _ModifiedDate = new FieldDefinitionFeaturesKanbanOptions._ModifiedDateField("_ModifiedDate");
      public static FieldDefinitionFeaturesKanbanOptions.IDField ID = new FieldDefinitionFeaturesKanbanOptions.IDField("ID");
    }
    }
  }

namespace BribeNia.DbFramework.Schema {
  [ZenriNex.CeliumGeneratedAttribute()]
  public class FieldDefinitionFeaturesTypeServices {
    private ZenriNex.IQueryEngineHost host;

    public static FieldDefinitionFeaturesTypeServices Instance(AppObjects app) { return new FieldDefinitionFeaturesTypeServices(app.Host); }

    public FieldDefinitionFeaturesTypeServices(ZenriNex.IQueryEngineHost host) {
      this.host = host;
    }

  }
}
namespace BribeNia.DbFramework.Schema {
  [ZenriNex.CeliumGeneratedAttribute()]
		[System.Xml.Serialization.XmlType(@"FieldDefinitionFeatures", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class FieldDefinitionFeaturesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		/// <summary>
		/// Backing list. Count, the indexer, Add, Find and the other members all read or write it.
		/// </summary>
		private XmlSequence sequence;

    /// <summary>
    /// A null or empty array converts to null, not to an empty sequence. Otherwise the base class's
    /// AddArray fills a new sequence, which has no schema set.
    /// </summary>
    public static implicit operator FieldDefinitionFeaturesSequence (Array arr) {
      if (arr == null || arr.Length == 0) return null;
      FieldDefinitionFeaturesSequence fs = new FieldDefinitionFeaturesSequence();
      fs.AddArray(arr);
      return fs;
    }

		/// <summary>
		/// The base class uses these two methods to reach the list and to learn which record type
		/// it holds.
		/// </summary>
		public override XmlSequence GetSequence() { return this.sequence; }
		public override System.Type GetNodeType() { return typeof(BribeNia.DbFramework.Schema.FieldDefinitionFeatures); }

		public FieldDefinitionFeaturesSequence(IApplicationRepository app) {
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionFeatures";
		}

		public FieldDefinitionFeaturesSequence() { this.sequence = new XmlSequence(); }
		/// <summary>
		/// Wraps the given sequence by passing it to XmlSequence as an ICollection.
		/// </summary>
		public FieldDefinitionFeaturesSequence(IDataSourceSequence seq) { this.sequence = new XmlSequence((ICollection)seq); }


		public FieldDefinitionFeaturesSequence(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Sets no schema itself; Schema is read later from whatever list ImportData installed.
		/// </summary>
		public FieldDefinitionFeaturesSequence(IDataSource source, bool copy) { this.ImportData(source, copy); }


		public bool ChangesOnly;

		/// <summary>
		/// Passes the base sort a two-item array: the ascending flag, then the field name.
		/// </summary>
		public void Sort(bool ascDesc, BribeNia.DbFramework.Schema.FieldDefinitionFeatures.BaseField field) { base.Sort(new object[] { ascDesc, (string)field }); }

		public int Count {
			get { return this.sequence.Count; }
		}

		IDataSource ISupportsSaxda.ExportData() { return ExportData(); }

    public override IDataSourceSequence ExportData() { return this.sequence; }

    public void ImportData(IDataSource data) { ImportData(data, true); }

    /// <summary>
    /// A single node is first wrapped in a one-item XmlSequence. When copying, the data must then
    /// be an IDataSourceSequence or InvalidCastException is thrown. Without copying, the object is
    /// used as the list directly, so it must be an XmlSequence.
    /// </summary>
    public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence xsNew = new XmlSequence(false);
				xsNew.ImportData(data as IDataSourceSequence);
				this.sequence = xsNew;
			} else {
				this.sequence = (XmlSequence)data;
			}
		}

    public override ZenriNex.Schema Schema { get { return this.sequence.Schema; } set { this.sequence.Schema = value; } }
    public override string SchemaElementName { get { return this.sequence.SchemaElementName; } set { this.sequence.SchemaElementName = value; } }

		/// <summary>
		/// Uses 1-based positions: index 1 reads element 0 of the list. The getter wraps the stored
		/// node without copying, so edits made through the returned record change the list's node.
		/// </summary>
		public BribeNia.DbFramework.Schema.FieldDefinitionFeatures this[int index] {
			get { BribeNia.DbFramework.Schema.FieldDefinitionFeatures node = new BribeNia.DbFramework.Schema.FieldDefinitionFeatures(this.sequence[index - 1] as IDataSource, false); return node; }
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				this.sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// Sets the status to Added before exporting the item's data into the list.
		/// </summary>
		public void Add(BribeNia.DbFramework.Schema.FieldDefinitionFeatures item) { item.ChangeStatus = ChangeStatus.Added; this.sequence.Add(item.ExportData()); }

		/// <summary>
		/// Returns null when nothing matches or the match is not a node. A match is wrapped without
		/// copying.
		/// </summary>
		public BribeNia.DbFramework.Schema.FieldDefinitionFeatures Find(BribeNia.DbFramework.Schema.FieldDefinitionFeatures.BaseField field, object val) { IDataSourceNode hit = this.sequence.Find((string)field, val) as IDataSourceNode;  if (hit == null) return null; return new BribeNia.DbFramework.Schema.FieldDefinitionFeatures(hit, false); }

		/// <summary>
		/// Passes the position to the list unchanged, unlike the indexer, which subtracts one.
		/// </summary>
		public void Insert(int position, BribeNia.DbFramework.Schema.FieldDefinitionFeatures item) { item.ChangeStatus = ChangeStatus.Added; this.sequence.Insert(position, item.ExportData()); }

		/// <summary>
		/// Sets the status to Deleted, then removes the item's exported data from the list.
		/// </summary>
		public void Remove(BribeNia.DbFramework.Schema.FieldDefinitionFeatures item) { item.ChangeStatus = ChangeStatus.Deleted; this.sequence.Remove(item.ExportData()); }

		public int IndexOf(BribeNia.DbFramework.Schema.FieldDefinitionFeatures item) { return this.sequence.IndexOf(item.ExportData()); }

		/// <summary>
		/// Skips items whose status is NoChange and adds each remaining item's own change set.
		/// Because Add sets ChangeStatus to Added, every entry in the result reports Added.
		/// </summary>
		public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesSequence GetChanges() {
			BribeNia.DbFramework.Schema.FieldDefinitionFeaturesSequence changes = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesSequence();
			changes.ChangesOnly = true;
			// foreach casts each element to IDataSourceNode, so any other element throws
			// InvalidCastException.
			foreach(IDataSourceNode node in this.sequence) {
				BribeNia.DbFramework.Schema.FieldDefinitionFeatures node2 = new BribeNia.DbFramework.Schema.FieldDefinitionFeatures(node);
				if (node2.ChangeStatus != ChangeStatus.NoChange) {
					changes.Add(node2.GetChanges());
				}
			}
			return changes;
		}
    }
  }
