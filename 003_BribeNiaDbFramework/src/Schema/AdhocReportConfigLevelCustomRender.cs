/*
 * Wraps one schema-described record in an XmlInfoSet store and exposes its columns as typed
 * properties. Each property setter records the change so that GetChanges can copy out only the
 * edited fields. The change status and the changed-field table sit inside the store under reserved
 * keys, so they move with it on export and are shared when a store is adopted without copying.
 * Nested helpers name the fields, build equality predicates and extend query field lists for this
 * record type.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;
			
	
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfigLevelCustomRender")]
	public class AdhocReportConfigLevelCustomRender : BaseNode, IProvidesSchema, ISupportsSaxda, IAdhocReportConfigLevelCustomRender {
		
		/// <summary>
		/// Reserved storage key for a Hashtable whose keys are the names of fields passed to
		/// ChangedField; it is also handed to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set only by the IApplicationRepository constructor; the other constructors leave it
		/// unset.
		/// </summary>
		private IQueryEngineHost host;
		
		/// <summary>
		/// Set to true on the objects GetChanges returns, which hold only edited fields.
		/// </summary>
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Holds the names of fields that had data when ImportData ran. Only ImportData adds
		/// entries and nothing removes them, so setting a property does not make IsPresent true,
		/// and a later import keeps the earlier entries.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
		/// <summary>
		/// Looks up the schema through the repository's host by the same namespace identifier as
		/// the XmlType attribute. Storage is created first because Schema and SchemaElementName are
		/// stored on it.
		/// </summary>
		public AdhocReportConfigLevelCustomRender(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "AdhocReportConfigLevelCustomRender";
			App = app;
		}
		
		/// <summary>
		/// Builds an empty record for an already resolved schema and complex type, with no host or
		/// repository; GetChanges uses it to make its result.
		/// </summary>
		public AdhocReportConfigLevelCustomRender(Schema schema, Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Unlike the other constructors, this one creates no XmlInfoSet of its own.
		/// </summary>
		public AdhocReportConfigLevelCustomRender() : 
				base() {
		}
		
		public AdhocReportConfigLevelCustomRender(IDataSource source) : 
				this(source, true) {
		}
		
		/// <summary>
		/// Schema and SchemaElementName are assigned after ImportData because the import replaces
		/// storage and both properties live on storage, so values set earlier would be lost. The
		/// source must also implement IProvidesSchema, or the casts throw InvalidCastException.
		/// </summary>
		public AdhocReportConfigLevelCustomRender(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)(source)).Schema;
			SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record with ChangesOnly set that holds only the fields named in the
		/// changed-field table; a status of None or a missing table gives an empty record. For
		/// example, after RenderScript and ID are set, the result holds those two entries only.
		/// ChangeStatus is not carried over, since it lives under its own key outside the table.
		/// </summary>
		public AdhocReportConfigLevelCustomRender GetChanges() {
			AdhocReportConfigLevelCustomRender val = new AdhocReportConfigLevelCustomRender(this.Schema, this.Schema.FindElement(SchemaElementName));
			val.ChangesOnly = true;
			if ((ChangeStatus == ChangeStatus.None)) {
				return val;
			}
			if (storage.Contains(ChangedFieldsID)) {
				System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
				foreach (string fieldName in changedFields.Keys) {
					val.storage[fieldName] = storage[fieldName];
				}
				return val;
			}
			else {
				return val;
			}
		}
		
		/// <summary>
		/// Stored in storage rather than in a field, so every wrapper sharing one XmlInfoSet sees
		/// the same status; a missing key reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus {
			get {
				if ((storage.Contains("___ChangeStatus") == false)) {
					return ChangeStatus.None;
				}
				else {
					return ((ChangeStatus)(storage["___ChangeStatus"]));
				}
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}
		
		public bool IsPresent(AdhocReportConfigLevelCustomRender.BaseField field) {
			return IsPresent(((string)(field)));
		}
		
		/// <summary>
		/// True only for fields that held data when ImportData ran; see initializedFields.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Resolves the schema through the host on every call, with nothing cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelCustomRender");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigLevelCustomRender").FindField(fieldName);
		}
		
		/// <summary>
		/// Accepts only IDataSourceNode input and throws InvalidCastException otherwise. With
		/// copyData, the node is copied into a new XmlInfoSet that carries this record's current
		/// schema settings. Without it, the object itself becomes storage, so later edits write
		/// through to the caller's instance; it must then be an XmlInfoSet, or the cast throws.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData) {
			if ((data is IDataSourceNode) == false) {
				throw new System.InvalidCastException();
			}
			if (copyData) {
				XmlInfoSet infoset = new XmlInfoSet();
				infoset.Schema = this.Schema;
				infoset.SchemaElementName = this.SchemaElementName;
				infoset.ImportData((data as IDataSourceNode), ChangedFieldsID);
				storage = infoset;
			}
			else {
				storage = ((XmlInfoSet)(data));
			}
			// Presence is judged against the source's own schema element: each field whose child
			// data is non-null is marked.
			Schema.ComplexType cType = ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName);
			foreach (Schema.ElementField f in cType.Fields.Values) {
				if ((data.GetChildData(f.Name) != null)) {
					this.initializedFields[f.Name] = true;
				}
			}
		}
		
		#region Public Properties
		
		public override Schema Schema {
			get {
				return storage.Schema;
			}
			set {
				storage.Schema = value;
			}
		}
		
		public override string SchemaElementName {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}
		
		#endregion
		
		/// <summary>
		/// Any field set marks the whole record Update, overwriting an earlier status such as
		/// Create. The table is created lazily, and both null and DBNull count as absent.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Update;
			if (((storage[ChangedFieldsID] == System.DBNull.Value) 
						|| (storage[ChangedFieldsID] == null))) {
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(storage[ChangedFieldsID]));
			changedFields[fieldName] = true;
		}
		
		public AdhocReportConfigLevelCustomRenderTypeServices Services(IApplicationRepository app) {
			return new AdhocReportConfigLevelCustomRenderTypeServices(app.Host);
		}
		
		/// <summary>
		/// Null or DBNull reads as "", so an unset field and an empty string look alike. The setter
		/// stores the value first and then records the change.
		/// </summary>
		public string RenderScript {
			get {
				object val = storage["RenderScript"];
				if ((val == null || val == System.DBNull.Value)) {
					return "";
				}
				else {
					return ((string)(val));
				}
			}
			set {
				storage["RenderScript"] = value;
				ChangedField("RenderScript");
			}
		}
		
		public string RenderTemplate {
			get {
				object val = storage["RenderTemplate"];
				if ((val == null || val == System.DBNull.Value)) {
					return "";
				}
				else {
					return ((string)(val));
				}
			}
			set {
				storage["RenderTemplate"] = value;
				ChangedField("RenderTemplate");
			}
		}
		
		public string _CreatedBy {
			get {
				object val = storage["_CreatedBy"];
				if ((val == null || val == System.DBNull.Value)) {
					return "";
				}
				else {
					return ((string)(val));
				}
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		/// <summary>
		/// An unset date reads as Radeo.Utilities.Utility.NullDate, the date counterpart of the ""
		/// used for string fields.
		/// </summary>
		public DateTime _CreatedDate {
			get {
				object val = storage["_CreatedDate"];
				if ((val == null || val == System.DBNull.Value)) {
					return Radeo.Utilities.Utility.NullDate;
				}
				else {
					return ((DateTime)(val));
				}
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy {
			get {
				object val = storage["_ModifiedBy"];
				if ((val == null || val == System.DBNull.Value)) {
					return "";
				}
				else {
					return ((string)(val));
				}
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public DateTime _ModifiedDate {
			get {
				object val = storage["_ModifiedDate"];
				if ((val == null || val == System.DBNull.Value)) {
					return Radeo.Utilities.Utility.NullDate;
				}
				else {
					return ((DateTime)(val));
				}
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		public string ID {
			get {
				object val = storage["ID"];
				if ((val == null || val == System.DBNull.Value)) {
					return "";
				}
				else {
					return ((string)(val));
				}
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
		
		[CeliumGenerated()]
		public class QueryRequest : QuerySource.QueryRequestDetails {
			
			/// <summary>
			/// Copies the current Fields array into a list, appends the new reference and writes
			/// back a new array, so a null Fields starts empty. For example, [RenderScript] plus
			/// AddField(Fields.ID, agg) gives [RenderScript, ID], with ID carrying agg.
			/// </summary>
			public void AddField(AdhocReportConfigLevelCustomRender.BaseField field, AggregateType aggType) {
				System.Collections.Generic.List<FieldReference> fl = (this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(((string)(field)));
				fr.AggregateType = aggType;
				fl.Add(fr);
				this.Fields = fl.ToArray();
			}
		}
		
		#region Nested Type Classes
		
		/// <summary>
		/// Carries a field name; the typed subclasses let IsPresent and AddField accept only this
		/// record's fields. The implicit string operator yields the name and throws
		/// NullReferenceException for a null BaseField.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField {
			
			private string field;
			
			public BaseField(string field) {
				this.field = field;
			}
			
			public static implicit operator string(BaseField bf) {
				return bf.field;
			}
		}
		
		[CeliumGenerated()]
		public class RenderScriptField : BaseField {
			
			public RenderScriptField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class RenderTemplateField : BaseField {
			
			public RenderTemplateField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class _CreatedByField : BaseField {
			
			public _CreatedByField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField {
			
			public _CreatedDateField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField {
			
			public _ModifiedByField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField {
			
			public _ModifiedDateField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class IDField : BaseField {
			
			public IDField(string val) : 
					base(val) {
			}
		}
		
		[CeliumGenerated()]
		public class Predicate {
			
			public string Text;
		}
		
		/// <summary>
		/// Each method sets Text to the field name, " =", then the value in double quotes; for
		/// example, Pred.ID("42") gives ID ="42". A null string throws at ToString.
		/// </summary>
		[CeliumGenerated()]
		public class Pred {
			
			public static Predicate RenderScript(string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("RenderScript =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			public static Predicate RenderTemplate(string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("RenderTemplate =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			public static Predicate _CreatedBy(string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("_CreatedBy =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			/// <summary>
			/// The date goes through DateTime.ToString(), so the text follows the current culture's
			/// default format.
			/// </summary>
			public static Predicate _CreatedDate(System.DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("_CreatedDate =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			public static Predicate _ModifiedBy(string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("_ModifiedBy =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			public static Predicate _ModifiedDate(System.DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("_ModifiedDate =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
			
			public static Predicate ID(string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = (("ID =" 
							+ (quote + (val.ToString() + quote))));
				return p;
			}
		}
		
		/// <summary>
		/// One shared instance per property, named exactly as its storage key, for passing to
		/// IsPresent and QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated()]
		public class Fields {
			
			public static RenderScriptField RenderScript = new RenderScriptField("RenderScript");
			
			public static RenderTemplateField RenderTemplate = new RenderTemplateField("RenderTemplate");
			
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			
			public static IDField ID = new IDField("ID");
		}
		#endregion
	}
}
