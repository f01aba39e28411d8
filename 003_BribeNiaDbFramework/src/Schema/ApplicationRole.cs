/*
 * ApplicationRole is a typed record whose values all live in an XmlInfoSet storage keyed by field
 * name. Each property setter writes into storage and calls ChangedField, which sets the status to
 * Modified and records the field name in a Hashtable kept inside the same storage under a reserved
 * key. GetChanges reads that table to build a partial copy holding only the edited fields.
 * ImportData either copies or adopts an incoming node and notes which schema fields carried data,
 * which IsPresent reports later. The nested BaseField subclasses, Fields and Pred give typed
 * column names and predicate text for queries and sorting.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;


	using System.Collections.Generic; 

	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRole")]
	public class ApplicationRole : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationRole
	{
		/// <summary>
		/// This reserved storage key holds the Hashtable of edited field names; ImportData also
		/// passes it to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		IQueryEngineHost host;
		/// <summary>
		/// GetChanges sets this to true on the partial copies it returns.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Holds the names of fields that had non-null child data at import time. Property setters
		/// never add to it, so a field assigned only after import is still not reported as present.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Looks up the schema by its namespace id on the app's host and fixes the element name as
		/// ApplicationRole.
		/// </summary>
		public ApplicationRole (IApplicationRepository app)
		{
			this.storage = new XmlInfoSet ();
			this.host = app.Host;
			Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationRole";
			this.App = app;
		}

		/// <summary>
		/// Creates an empty role bound to an already resolved schema and complex type; host and App
		/// stay unset.
		/// </summary>
		public ApplicationRole (Schema schema, ZenriNex.Schema.ComplexType ctype) {
			this.storage = new XmlInfoSet ();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unassigned. The IDataSource constructors show the order that works:
		/// create storage first, then import.
		/// </summary>
		public ApplicationRole () {
		}

        public ApplicationRole(IDataSource source) : this(source, true) { }

        /// <summary>
        /// Storage must exist before ImportData because the copy branch reads this.Schema and
        /// this.SchemaElementName from it. Schema and element name are then taken from the source.
        /// With copy false, storage becomes the source node itself, so later property sets write
        /// straight into that node.
        /// </summary>
        public ApplicationRole(IDataSource source, bool copy) {
			this.storage = new XmlInfoSet ();
			this.ImportData (source, copy);		
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Gets a new role with the same schema, then copies in each field named in the
		/// changed-field table. Example: after setting Name and IsDefault, the result holds only
		/// those two values. The status key is not in the table, so it is not copied. A role whose
		/// status is Added or Deleted but that has no changed-field table also gives an empty
		/// result.
		/// </summary>
		public ApplicationRole GetChanges () {
			ApplicationRole result = new ApplicationRole(this.Schema, this.Schema.FindElement (SchemaElementName));
			result.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.NoChange) return result;
			if (storage.Contains (ApplicationRole.ChangedFieldsID)) {
				Hashtable fields = (Hashtable)(object)storage [ApplicationRole.ChangedFieldsID];
				foreach (string fname in fields.Keys) {
					result.storage [fname] = storage [fname];
				}
				return result;
			} else {
				return result;
			}
		}

		/// <summary>
		/// The status is kept in storage under its own key, so it travels with the exported node. A
		/// missing key reads as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.NoChange;
				else
					return (ChangeStatus)this.storage["___ChangeStatus"];
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData () {
			return base.ExportData ();
		}

		/// <summary>
		/// The implicit string conversion on BaseField turns the typed field into its column name.
		/// </summary>
		public bool IsPresent (BaseField field) {
			return IsPresent ((string)field);
		}

		public bool IsPresent (string fieldName) {
			return initializedFields.Contains (fieldName);
		}

		/// <summary>
		/// Resolves the ApplicationRole complex type from the schema registered under this
		/// namespace id.
		/// </summary>
		public static Schema.ComplexType GetCType (AppObjects app) {
            return app.Host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("ApplicationRole");
		}

		public static Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
			return app.Host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("ApplicationRole").FindField (fieldName);
		}

		/// <summary>
		/// Only IDataSourceNode input is accepted; anything else throws InvalidCastException. With
		/// copyData true, a new XmlInfoSet takes this object's current schema and element name and
		/// imports the node. With copyData false, the node is adopted by cast, so it must really be
		/// an XmlInfoSet. initializedFields is never cleared here, so repeated imports add to it.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData) {
			
            if (!(data is IDataSourceNode)) {
                throw new InvalidCastException();
            }
            if (copyData)
			{
				XmlInfoSet q = new XmlInfoSet ();
				q.Schema = this.Schema;
				q.SchemaElementName = this.SchemaElementName;
				q.ImportData (data as IDataSourceNode, ChangedFieldsID);
				this.storage = q;
			}
			else
			{
				this.storage = (XmlInfoSet)data;
			}
			// The fields are enumerated from the source's schema element, not from this object's.
			// Any field whose child data is non-null is marked present.
			foreach (Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
                 if (data.GetChildData(ef.Name) != null)
                     this.initializedFields[ef.Name] = true;
			}
		}

		public override Schema Schema {
			set {
				this.storage.Schema = value;
			}
			get {
				return this.storage.Schema;
			}
		}

		public override string SchemaElementName {
			get {
				return this.storage.SchemaElementName;
			}
			set {
				this.storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// A null or DBNull entry counts as no table yet. Recording the same field twice just sets
		/// its entry to true again, so each name appears once.
		/// </summary>
		public override void ChangedField (string fieldName) {
			ChangeStatus = ChangeStatus.Modified;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable ();
			}
			Hashtable myChanged = (Hashtable)(object)storage[ChangedFieldsID];
			myChanged[fieldName] = true;
		}

		/// <summary>
		/// The services object is built from the given app's host, not from the host field.
		/// </summary>
		public ApplicationRoleTypeServices Services(IApplicationRepository app) {
			return new ApplicationRoleTypeServices (app.Host);
		}

		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array into a list, appends one reference and writes a new
			/// array back. A null Fields starts from an empty list. Example: with Fields [ID],
			/// AddField(Fields.Name, agg) gives [ID, Name].
			/// </summary>
			public void AddField (ApplicationRole.BaseField field, AggregateType aggType) {
				List<FieldReference> field_list = (this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields));
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				field_list.Add(fr);
				this.Fields = field_list.ToArray();
			}

		}

		/// <summary>
		/// Wraps a column name. The implicit string conversion lets typed fields be used wherever a
		/// name is needed, as in IsPresent, Sort and Find. The subclasses add no behaviour and
		/// differ only by type.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			string field;
			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}

		[CeliumGenerated()]
		public class NameField:BaseField {
			public NameField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class IsDefaultField:BaseField {
			public IsDefaultField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class DefaultForAdminField:BaseField {
			public DefaultForAdminField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class DefaultOrderField:BaseField {
			public DefaultOrderField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class PermissionOnlyField:BaseField {
			public PermissionOnlyField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class DescriptionField:BaseField {
			public DescriptionField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class PermissionField:BaseField {
			public PermissionField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class ApplyPermissionsFromField:BaseField {
			public ApplyPermissionsFromField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class DisableIfPresentField:BaseField {
			public DisableIfPresentField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class ApplyOtherPermissionsField:BaseField {
			public ApplyOtherPermissionsField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class StagesField:BaseField {
			public StagesField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class _CreatedByField:BaseField {
			public _CreatedByField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class _CreatedDateField:BaseField {
			public _CreatedDateField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class _ModifiedByField:BaseField {
			public _ModifiedByField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class _ModifiedDateField:BaseField {
			public _ModifiedDateField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class IDField:BaseField {
			public IDField(string a):base(a) {}
		}

		[CeliumGenerated()]
		public class Predicate {
			public string Text;
		}

		/// <summary>
		/// Builds text of the form Field =value. String and DateTime values are wrapped in double
		/// quotes, while bool and int values are not. Examples: Name("Admin") gives Name ="Admin",
		/// DefaultOrder(3) gives DefaultOrder =3, and IsDefault(true) gives IsDefault =True. A null
		/// string argument throws NullReferenceException at val.ToString().
		/// </summary>
		[CeliumGenerated()]
		public class Pred {
			public static Predicate Name(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Name ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate IsDefault(bool val) {
				string q = "";
				Predicate pred = new Predicate();
				pred.Text = "IsDefault ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate DefaultForAdmin(bool val) {
				string q = "";
				Predicate pred = new Predicate();
				pred.Text = "DefaultForAdmin ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate DefaultOrder(int val) {
				string q = "";
				Predicate pred = new Predicate();
				pred.Text = "DefaultOrder ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate PermissionOnly(bool val) {
				string q = "";
				Predicate pred = new Predicate();
				pred.Text = "PermissionOnly ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate Description(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Description ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate ApplyOtherPermissions(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ApplyOtherPermissions ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate _CreatedBy(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy ="+q+val.ToString()+q;
				return pred;
			}
			/// <summary>
			/// DateTime.ToString() formats the date with the current culture's default pattern.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate _ModifiedBy(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate ="+q+val.ToString()+q;
				return pred;
			}
			public static Predicate ID(string val) {
				string q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID ="+q+val.ToString()+q;
				return pred;
			}
		}

		/// <summary>
		/// The static instances name each column. Pred has no builders for the sequence-valued
		/// columns Permission, ApplyPermissionsFrom, DisableIfPresent and Stages.
		/// </summary>
		[CeliumGenerated()]
		public class Fields {
			public Fields () {
			}

			public static NameField Name = new NameField("Name");
			public static IsDefaultField IsDefault = new IsDefaultField("IsDefault");
			public static DefaultForAdminField DefaultForAdmin = new DefaultForAdminField("DefaultForAdmin");
			public static DefaultOrderField DefaultOrder = new DefaultOrderField("DefaultOrder");
			public static PermissionOnlyField PermissionOnly = new PermissionOnlyField("PermissionOnly");
			public static DescriptionField Description = new DescriptionField("Description");
			public static PermissionField Permission = new PermissionField("Permission");
			public static ApplyPermissionsFromField ApplyPermissionsFrom = new ApplyPermissionsFromField("ApplyPermissionsFrom");
			public static DisableIfPresentField DisableIfPresent = new DisableIfPresentField("DisableIfPresent");
			public static ApplyOtherPermissionsField ApplyOtherPermissions = new ApplyOtherPermissionsField("ApplyOtherPermissions");
			public static StagesField Stages = new StagesField("Stages");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Scalar getters turn a null or DBNull value into a default: "" for strings, false for
		/// bools, 0 for ints and Utility.NullDate for dates. Setters always call ChangedField, so
		/// assigning an unchanged value still marks the field Modified.
		/// </summary>
		public string Name {
			set {
				this.storage["Name"] = value;
				ChangedField("Name");
			}
			get {
				object field = this.storage["Name"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}
		public bool IsDefault {
			set {
				this.storage["IsDefault"] = value;
				ChangedField("IsDefault");
			}
			get {
				object field = this.storage["IsDefault"]; 
				if (field == null || field == System.DBNull.Value) return false;
				return (bool)field;
			}
		}
		public bool DefaultForAdmin {
			set {
				this.storage["DefaultForAdmin"] = value;
				ChangedField("DefaultForAdmin");
			}
			get {
				object field = this.storage["DefaultForAdmin"]; 
				if (field == null || field == System.DBNull.Value) return false;
				return (bool)field;
			}
		}
		public int DefaultOrder {
			set {
				this.storage["DefaultOrder"] = value;
				ChangedField("DefaultOrder");
			}
			get {
				object field = this.storage["DefaultOrder"]; 
				if (field == null || field == System.DBNull.Value) return 0;
				return (int)field;
			}
		}
		public bool PermissionOnly {
			set {
				this.storage["PermissionOnly"] = value;
				ChangedField("PermissionOnly");
			}
			get {
				object field = this.storage["PermissionOnly"]; 
				if (field == null || field == System.DBNull.Value) return false;
				return (bool)field;
			}
		}
		public string Description {
			set {
				this.storage["Description"] = value;
				ChangedField("Description");
			}
			get {
				object field = this.storage["Description"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}
		/// <summary>
		/// The setter stores the sequence's exported data, and null clears the field. The getter
		/// wraps the stored data in a new sequence with copy false, and edits made through that
		/// wrapper do not call ChangedField.
		/// </summary>
		public PermissionSequence Permission {
			set {
				this.storage["Permission"] = value == null? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("Permission");
			}
			get {
				object field = this.storage["Permission"]; 
				if (field == null || field == System.DBNull.Value) return null;
				return new PermissionSequence (field as IDataSource, false);
			}
		}
		public ApplicationRoleApplyPermissionsFromSequence ApplyPermissionsFrom {
			set {
				this.storage["ApplyPermissionsFrom"] = value == null? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("ApplyPermissionsFrom");
			}
			get {
				object field = this.storage["ApplyPermissionsFrom"]; 
				if (field == null || field == System.DBNull.Value) return null;
				return new ApplicationRoleApplyPermissionsFromSequence (field as IDataSource, false);
			}
		}
		public ApplicationRoleDisableIfPresentSequence DisableIfPresent {
			set {
				this.storage["DisableIfPresent"] = value == null? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("DisableIfPresent");
			}
			get {
				object field = this.storage["DisableIfPresent"]; 
				if (field == null || field == System.DBNull.Value) return null;
				return new ApplicationRoleDisableIfPresentSequence (field as IDataSource, false);
			}
		}
		public string ApplyOtherPermissions {
			set {
				this.storage["ApplyOtherPermissions"] = value;
				ChangedField("ApplyOtherPermissions");
			}
			get {
				object field = this.storage["ApplyOtherPermissions"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}
		public ApplicationRoleStagesSequence Stages {
			set {
				this.storage["Stages"] = value == null? null : ((ISupportsSaxda)value).ExportData();
				ChangedField("Stages");
			}
			get {
				object field = this.storage["Stages"]; 
				if (field == null || field == System.DBNull.Value) return null;
				return new ApplicationRoleStagesSequence (field as IDataSource, false);
			}
		}
		public string _CreatedBy {
			set {
				this.storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
			get {
				object field = this.storage["_CreatedBy"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}
		/// <summary>
		/// An absent date reads as Utility.NullDate, not DateTime.MinValue.
		/// </summary>
		public DateTime _CreatedDate {
			set {
				this.storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
			get {
				object field = this.storage["_CreatedDate"]; 
				if (field == null || field == System.DBNull.Value) return Utility.NullDate;
				return (DateTime)field;
			}
		}
		public string _ModifiedBy {
			set {
				this.storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
			get {
				object field = this.storage["_ModifiedBy"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}
		public DateTime _ModifiedDate {
			set {
				this.storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
			get {
				object field = this.storage["_ModifiedDate"]; 
				if (field == null || field == System.DBNull.Value) return Utility.NullDate;
				return (DateTime)field;
			}
		}
		public string ID {
			set {
				this.storage["ID"] = value;
				ChangedField("ID");
			}
			get {
				object field = this.storage["ID"]; 
				if (field == null || field == System.DBNull.Value) return "";
				return (string)field;
			}
		}

        /// <summary>
        /// The explicit interface import forwards to the base single-argument ImportData, not to
        /// the two-argument override above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
    }
}
