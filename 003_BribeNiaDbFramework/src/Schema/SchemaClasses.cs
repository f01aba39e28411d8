/*
 * Defines a schema-bound record of field-definition settings and a small services holder for
 * another type. The record keeps every value in an XmlInfoSet under string keys that match the
 * names in its nested Fields class. Typed properties read those keys with defaults for missing
 * values, and each setter passes through ChangedField. ChangedField marks the record Dirty and
 * adds the key to a change set kept inside the same storage, which GetChanges later copies out.
 * The nested Pred, Fields and QueryRequest helpers turn field names into query text or field
 * references.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Globalization;

using ZenriNex;
namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldDefinitionBulkSet")]
	public class BL__FieldDefinitionBulkSet : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__FieldDefinitionBulkSet {
		/// <summary>
		/// Storage key for the Hashtable of changed field names. It lives in storage, not in a
		/// field, so it moves with the storage when ImportData swaps it. It is also passed to
		/// XmlInfoSet.ImportData when copying.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Only GetChanges sets this to true, on the copy it returns. Nothing shown here reads it.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Names of fields whose child data was non-null at the last ImportData. Property setters
		/// never add to it, so IsPresent reports what was imported, not what was assigned later.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		private IQueryEngineHost host;

		/// <summary>
		/// Resolves the schema through the repository's host, using the same schema identifier as
		/// the XmlType attribute. Storage must be created first, because the Schema and
		/// SchemaElementName setters write into it.
		/// </summary>
		public BL__FieldDefinitionBulkSet(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__FieldDefinitionBulkSet";
			this.App = app;
		}

		/// <summary>
		/// Builds an empty record for a given schema and element type. GetChanges uses this to make
		/// its result. The host and App are left unset.
		/// </summary>
		public BL__FieldDefinitionBulkSet(Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public BL__FieldDefinitionBulkSet() {
		}

		/// <summary>
		/// Copies the source's data by default. Pass copy as false to share the source's storage
		/// instead.
		/// </summary>
		public BL__FieldDefinitionBulkSet(IDataSource source)
			: this(source, true) {
		}
		public BL__FieldDefinitionBulkSet(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			// ImportData replaces storage, so Schema and SchemaElementName are set afterwards from
			// the source. Otherwise the new storage would keep whatever schema values ImportData
			// gave it.
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns a new record that holds only the fields named in the change set, copied by key
		/// from this record's storage. If the status is Unchanged or no change set exists, the
		/// result is empty, but ChangesOnly is still true. The copy's own ChangeStatus is not set,
		/// so it reads as Unchanged. Example: after setting Hidden and Unique, the result holds
		/// just those two keys.
		/// </summary>
		public BL__FieldDefinitionBulkSet GetChanges() {
			BL__FieldDefinitionBulkSet c = new BL__FieldDefinitionBulkSet(Schema, Schema.FindElement(SchemaElementName));
			c.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) {
				return c;
			}
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string field in changedFields.Keys) {
					c.storage[field] = storage[field];
				}
				return c;
			}
			return c;
		}


		/// <summary>
		/// Reads a missing status key as Unchanged. ChangedField sets it to Dirty on every property
		/// assignment.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) {
					return ZenriNex.ChangeStatus.Unchanged;
				}
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}

		/// <summary>
		/// The explicit interface member forwards to BaseNode's ExportData.
		/// </summary>
		ZenriNex.IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		[CeliumGeneratedAttribute]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			/// <summary>
			/// Copies the inherited Fields array into a list, appends the new reference, and
			/// assigns a fresh array. Any array a caller held before is never changed. A null array
			/// counts as empty. The field is turned into its name string through the BaseField
			/// implicit conversion.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				List<FieldReference> fm = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				fm.Add(fr);
				Fields = fm.ToArray();
			}
		}


		/// <summary>
		/// Typed overload: converts the field to its name and checks the set recorded at import.
		/// </summary>
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		[CeliumGeneratedAttribute]
		public class BaseField {
			string field;
			public BaseField(string field) { this.field = field; }
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}

		[CeliumGeneratedAttribute]
		public class ChangeDataTypeField : BaseField {
			public ChangeDataTypeField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class NewDataTypeField : BaseField {
			public NewDataTypeField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeMandatoryField : BaseField {
			public ChangeMandatoryField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class MandatoryField : BaseField {
			public MandatoryField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeCalculatedField : BaseField {
			public ChangeCalculatedField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class CalculatedField : BaseField {
			public CalculatedField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeDisplayLevelField : BaseField {
			public ChangeDisplayLevelField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class DisplayLevelField : BaseField {
			public DisplayLevelField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeHiddenField : BaseField {
			public ChangeHiddenField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class HiddenField : BaseField {
			public HiddenField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeUniqueField : BaseField {
			public ChangeUniqueField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class UniqueField : BaseField {
			public UniqueField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeSortField : BaseField {
			public ChangeSortField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class SortKeyField : BaseField {
			public SortKeyField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeHideUnsetField : BaseField {
			public ChangeHideUnsetField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class HideIfUnsetField : BaseField {
			public HideIfUnsetField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class ChangeAlignmentField : BaseField {
			public ChangeAlignmentField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class AlignmentField : BaseField {
			public AlignmentField(string a) : base(a) { }
		}
		[CeliumGeneratedAttribute]
		public class IDField : BaseField {
			public IDField(string a) : base(a) { }
		}

		[CeliumGeneratedAttribute]
		public class Predicate {
			public string Text;
		}
		[CeliumGeneratedAttribute]
		public class Pred {
			/// <summary>
			/// Each Pred method builds the text "&lt;name&gt; =&lt;value&gt;". String-valued fields
			/// are wrapped in double quotes; bool fields are not. Example: Hidden(true) gives
			/// "Hidden =True" because bool.ToString yields "True", and ID("x") gives "ID =\"x\"".
			/// The string value is inserted as is, with no escaping.
			/// </summary>
			public static Predicate ChangeDataType(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeDataType =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate NewDataType(string val) {
				string q = "\"";
				Predicate p = new Predicate(); p.Text = "NewDataType =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeMandatory(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeMandatory =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Mandatory(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "Mandatory =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeCalculated(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeCalculated =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Calculated(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "Calculated =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeDisplayLevel(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeDisplayLevel =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate DisplayLevel(string val) {
				string q = "\"";
				Predicate p = new Predicate(); p.Text = "DisplayLevel =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeHidden(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeHidden =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Hidden(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "Hidden =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeUnique(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeUnique =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Unique(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "Unique =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeSort(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeSort =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate SortKey(string val) {
				string q = "\"";
				Predicate p = new Predicate(); p.Text = "SortKey =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeHideUnset(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeHideUnset =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate HideIfUnset(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "HideIfUnset =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ChangeAlignment(bool val) {
				string q = "";
				Predicate p = new Predicate(); p.Text = "ChangeAlignment =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate Alignment(string val) {
				string q = "\"";
				Predicate p = new Predicate(); p.Text = "Alignment =" + q + val.ToString() + q;
				return p;
			}
			public static Predicate ID(string val) {
				string q = "\"";
				Predicate p = new Predicate(); p.Text = "ID =" + q + val.ToString() + q;
				return p;
			}

		}
		[CeliumGeneratedAttribute]
		public class Fields {
			/// <summary>
			/// Shared static instances whose names are the storage keys used by the matching
			/// properties below.
			/// </summary>
			public static ChangeDataTypeField ChangeDataType = new ChangeDataTypeField("ChangeDataType");
			public static NewDataTypeField NewDataType = new NewDataTypeField("NewDataType");
			public static ChangeMandatoryField ChangeMandatory = new ChangeMandatoryField("ChangeMandatory");
			public static MandatoryField Mandatory = new MandatoryField("Mandatory");
			public static ChangeCalculatedField ChangeCalculated = new ChangeCalculatedField("ChangeCalculated");
			public static CalculatedField Calculated = new CalculatedField("Calculated");
			public static ChangeDisplayLevelField ChangeDisplayLevel = new ChangeDisplayLevelField("ChangeDisplayLevel");
			public static DisplayLevelField DisplayLevel = new DisplayLevelField("DisplayLevel");
			public static ChangeHiddenField ChangeHidden = new ChangeHiddenField("ChangeHidden");
			public static HiddenField Hidden = new HiddenField("Hidden");
			public static ChangeUniqueField ChangeUnique = new ChangeUniqueField("ChangeUnique");
			public static UniqueField Unique = new UniqueField("Unique");
			public static ChangeSortField ChangeSort = new ChangeSortField("ChangeSort");
			public static SortKeyField SortKey = new SortKeyField("SortKey");
			public static ChangeHideUnsetField ChangeHideUnset = new ChangeHideUnsetField("ChangeHideUnset");
			public static HideIfUnsetField HideIfUnset = new HideIfUnsetField("HideIfUnset");
			public static ChangeAlignmentField ChangeAlignment = new ChangeAlignmentField("ChangeAlignment");
			public static AlignmentField Alignment = new AlignmentField("Alignment");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Looks up this element's complex type through the application's host. Each call repeats
		/// the schema lookup.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionBulkSet");
		}

		/// <summary>
		/// Looks up one field definition by name within this element's complex type.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionBulkSet").FindField(fieldName);
		}

		/// <summary>
		/// Accepts only IDataSourceNode input and throws InvalidCastException otherwise. When
		/// copying, the data goes into a fresh XmlInfoSet that receives this record's current
		/// schema values before the import. Without copying, the source object itself becomes
		/// storage. Afterwards, every schema field with non-null child data in the source is
		/// recorded for IsPresent. Earlier entries are not cleared.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if (!(data is IDataSourceNode)) {
				throw new InvalidCastException();
			}
			if (copyData) {
				XmlInfoSet sds = new XmlInfoSet();
				sds.Schema = Schema;
				sds.SchemaElementName = SchemaElementName;
				sds.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = sds;
			}
			else {
				storage = data as XmlInfoSet;
			}
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) {
					initializedFields[field.Name] = true;
				}
			}
		}

		/// <summary>
		/// The explicit interface member forwards to BaseNode's one-argument ImportData rather than
		/// to the override above.
		/// </summary>
		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}

		/// <summary>
		/// Both schema properties live in storage, so they need storage to be an XmlInfoSet before
		/// they are read or written.
		/// </summary>
		public override ZenriNex.Schema Schema {
			get {
				return ((XmlInfoSet)storage).Schema;
			}
			set {
				((XmlInfoSet)storage).Schema = value;
			}
		}

		public override string SchemaElementName {
			get {
				return ((XmlInfoSet)storage).SchemaElementName;
			}
			set {
				((XmlInfoSet)storage).SchemaElementName = value;
			}
		}

		/// <summary>
		/// The change set is created the first time it is needed, when the key holds null or
		/// DBNull. Setting the same field again only rewrites true, so each name appears once.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Dirty;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Builds a new services object from the repository's host on each call.
		/// </summary>
		public BL__FieldDefinitionBulkSetTypeServices Services(IApplicationRepository app) {
			return new BL__FieldDefinitionBulkSetTypeServices(app.Host);
		}

		/// <summary>
		/// All bool properties read a missing or DBNull value as false and otherwise cast the
		/// stored object directly. Each setter stores the value and then records the key through
		/// ChangedField.
		/// </summary>
		public bool ChangeDataType {
			get {
				object obj = storage["ChangeDataType"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeDataType"] = value;
				this.ChangedField("ChangeDataType");
			}
		}
		/// <summary>
		/// Enum properties store the member name as a string and read it back with Enum.Parse.
		/// Example: setting NewDataType stores value.ToString(). A missing value reads as
		/// NestedRecord. A stored string that is not a member name makes Enum.Parse throw.
		/// </summary>
		public DataTypes NewDataType {
			get {
				object obj = storage["NewDataType"];
				if (obj == null || obj == System.DBNull.Value) {
					return DataTypes.NestedRecord;
				}
				return (DataTypes)Enum.Parse(typeof(DataTypes), obj.ToString());
			}
			set {
				this.storage["NewDataType"] = value.ToString();
				this.ChangedField("NewDataType");
			}
		}
		public bool ChangeMandatory {
			get {
				object obj = storage["ChangeMandatory"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeMandatory"] = value;
				this.ChangedField("ChangeMandatory");
			}
		}
		public bool Mandatory {
			get {
				object obj = storage["Mandatory"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["Mandatory"] = value;
				this.ChangedField("Mandatory");
			}
		}
		public bool ChangeCalculated {
			get {
				object obj = storage["ChangeCalculated"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeCalculated"] = value;
				this.ChangedField("ChangeCalculated");
			}
		}
		public bool Calculated {
			get {
				object obj = storage["Calculated"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["Calculated"] = value;
				this.ChangedField("Calculated");
			}
		}
		public bool ChangeDisplayLevel {
			get {
				object obj = storage["ChangeDisplayLevel"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeDisplayLevel"] = value;
				this.ChangedField("ChangeDisplayLevel");
			}
		}
		/// <summary>
		/// A missing or DBNull display level reads as Summary.
		/// </summary>
		public DisplayWhenType DisplayLevel {
			get {
				object obj = storage["DisplayLevel"];
				if (obj == null || obj == System.DBNull.Value) {
					return DisplayWhenType.Summary;
				}
				return (DisplayWhenType)Enum.Parse(typeof(DisplayWhenType), obj.ToString());
			}
			set {
				this.storage["DisplayLevel"] = value.ToString();
				this.ChangedField("DisplayLevel");
			}
		}
		public bool ChangeHidden {
			get {
				object obj = storage["ChangeHidden"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeHidden"] = value;
				this.ChangedField("ChangeHidden");
			}
		}
		public bool Hidden {
			get {
				object obj = storage["Hidden"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["Hidden"] = value;
				this.ChangedField("Hidden");
			}
		}
		public bool ChangeUnique {
			get {
				object obj = storage["ChangeUnique"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeUnique"] = value;
				this.ChangedField("ChangeUnique");
			}
		}
		public bool Unique {
			get {
				object obj = storage["Unique"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["Unique"] = value;
				this.ChangedField("Unique");
			}
		}
		public bool ChangeSort {
			get {
				object obj = storage["ChangeSort"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeSort"] = value;
				this.ChangedField("ChangeSort");
			}
		}
		/// <summary>
		/// A missing or DBNull sort key reads as SortType.None.
		/// </summary>
		public SortType SortKey {
			get {
				object obj = storage["SortKey"];
				if (obj == null || obj == System.DBNull.Value) {
					return SortType.None;
				}
				return (SortType)Enum.Parse(typeof(SortType), obj.ToString());
			}
			set {
				this.storage["SortKey"] = value.ToString();
				this.ChangedField("SortKey");
			}
		}
		public bool ChangeHideUnset {
			get {
				object obj = storage["ChangeHideUnset"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeHideUnset"] = value;
				this.ChangedField("ChangeHideUnset");
			}
		}
		public bool HideIfUnset {
			get {
				object obj = storage["HideIfUnset"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["HideIfUnset"] = value;
				this.ChangedField("HideIfUnset");
			}
		}
		public bool ChangeAlignment {
			get {
				object obj = storage["ChangeAlignment"];
				if (obj == null || obj == System.DBNull.Value) {
					return false;
				}
				return (bool)obj;
			}
			set {
				this.storage["ChangeAlignment"] = value;
				this.ChangedField("ChangeAlignment");
			}
		}
		/// <summary>
		/// A missing or DBNull alignment reads as Left. The value is stored as its member name,
		/// like the other enums.
		/// </summary>
		public _BulkSet_FieldDefinitionAlignment_DD Alignment {
			get {
				object obj = storage["Alignment"];
				if (obj == null || obj == System.DBNull.Value) {
					return _BulkSet_FieldDefinitionAlignment_DD.Left;
				}
				return (_BulkSet_FieldDefinitionAlignment_DD)Enum.Parse(typeof(_BulkSet_FieldDefinitionAlignment_DD), obj.ToString());
			}
			set {
				this.storage["Alignment"] = value.ToString();
				this.ChangedField("Alignment");
			}
		}
		/// <summary>
		/// A missing or DBNull ID reads as an empty string. The setter stores the value as given,
		/// including null, and still marks the field changed.
		/// </summary>
		public string ID {
			get {
				object obj = storage["ID"];
				if (obj == null || obj == System.DBNull.Value) {
					return "";
				}
				return (string)obj;
			}
			set {
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

	}
	[CeliumGeneratedAttribute]
	public class BL__WorkflowsAddAllFieldstoInitialStageTypeServices {
		IQueryEngineHost host;
		public static BL__WorkflowsAddAllFieldstoInitialStageTypeServices Instance(AppObjects app) {
			return new BL__WorkflowsAddAllFieldstoInitialStageTypeServices(app.Host);
		}

		public BL__WorkflowsAddAllFieldstoInitialStageTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	}
}
