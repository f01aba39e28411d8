/*
 * Holds one code module function record as a schema-bound XmlInfoSet keyed by field name. Typed
 * properties read values from that storage and fall back to defaults when a value is null or
 * DBNull. Each property setter writes storage and then calls ChangedField, which sets the status
 * to Changed and adds the field name to a Hashtable kept under a reserved storage key. GetChanges
 * reads that Hashtable to build a new instance holding only the changed fields. The nested Fields,
 * Pred and QueryRequest helpers give typed field names, quoted equality predicates and aggregated
 * field lists for queries.
 */
using System.Xml.Serialization;
using ZenriNex;
using System;
using System.Collections;
using System.Collections.Generic;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

using static BribeNia.DbFramework.Schema.Interfaces;
namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	#region New Type
	// A type that can be used to send or receive data from a celium object
	[CeliumGenerated()]
	[XmlType("CodeModuleFunction", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class CodeModuleFunction : BaseNode, IProvidesSchema, ISupportsSaxda, ICodeModuleFunction {
		/// <summary>
		/// Assigned only by the IApplicationRepository constructor; the other constructors leave it
		/// unset.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Only ImportData fills this, for fields whose child data is non-null, so values assigned
		/// through property setters are not reported by IsPresent. It is never cleared, so a field
		/// seen in an earlier import stays present.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends and writes a new
			/// array back. A null Fields starts from an empty list; for example, two existing
			/// entries become three.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType) {
				List<FieldReference> fiellList = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				// The string cast uses BaseField's implicit conversion to get the stored field
				// name.
				FieldReference fr = new FieldReference ((string) field);
				fr.AggregateType = aggType;
				fiellList.Add (fr);
				this.Fields = fiellList.ToArray ();
			}
		}
		#region Base Field Types
		[CeliumGenerated()]
		public class BaseField {
			private string field;
			public BaseField (string field) {
				this.field = field;
			}
			/// <summary>
			/// A null BaseField throws NullReferenceException here, because the field is read
			/// without a check.
			/// </summary>
			public static implicit operator string (BaseField bf) {
				return bf.field;
			}
		}
		/// <summary>
		/// Each field has its own subclass, so typed parameters can demand a particular field while
		/// still converting to its name string.
		/// </summary>
		[CeliumGenerated()]
		public class DotNetConfigurationField : BaseField  {
			public DotNetConfigurationField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class NameField : BaseField  {
			public NameField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class FunctionTypeField : BaseField  {
			public FunctionTypeField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class ActionTypeField : BaseField  {
			public ActionTypeField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class DescriptionField : BaseField  {
			public DescriptionField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class SubFunctionsField : BaseField  {
			public SubFunctionsField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField  {
			public _CreatedByField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField  {
			public _CreatedDateField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField  {
			public _ModifiedByField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField  {
			public _ModifiedDateField (string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class IDField : BaseField  {
			public IDField (string a) : base(a) {}
		}
		#endregion
		#region Predicate Class
		[CeliumGenerated()]
		public class Predicate {
			public string Text;
		}
		/// <summary>
		/// Each method builds text of the form Field ="value"; for example, Name("Sum") yields Name
		/// ="Sum". The value is inserted as it is, and a null argument throws at val.ToString().
		/// </summary>
		[CeliumGenerated()]
		public class Pred {
			public static Predicate Name(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Name =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate FunctionType(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "FunctionType =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate ActionType(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ActionType =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate Description(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Description =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate _CreatedBy(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			/// <summary>
			/// The date is formatted by DateTime.ToString, which follows the current culture.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate _ModifiedBy(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
			public static Predicate ID(string val){
				string wrapper = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + wrapper +val.ToString()+ wrapper;
				return pred;
			}
		}
		#endregion
		#region Fields Class
		/// <summary>
		/// These names match the storage keys that the properties below read and write.
		/// </summary>
		[CeliumGenerated()]
		public class Fields	{
			public static DotNetConfigurationField DotNetConfiguration = new DotNetConfigurationField ("DotNetConfiguration");
			public static NameField Name = new NameField ("Name");
			public static FunctionTypeField FunctionType = new FunctionTypeField ("FunctionType");
			public static ActionTypeField ActionType = new ActionTypeField ("ActionType");
			public static DescriptionField Description = new DescriptionField ("Description");
			public static SubFunctionsField SubFunctions = new SubFunctionsField ("SubFunctions");
			public static _CreatedByField _CreatedBy = new _CreatedByField ("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField ("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
			public static IDField ID = new IDField ("ID");
		}
		#endregion
		/// <summary>
		/// Storage key of the Hashtable of changed field names; ImportData passes the same literal
		/// when it copies data.
		/// </summary>
		private const string ChangedFieldsID = ("___ChangedFields");
		/// <summary>
		/// Set to true on instances returned by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Looks up the schema on the host by its namespace identifier and binds this record to the
		/// CodeModuleFunction element.
		/// </summary>
		public CodeModuleFunction(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CodeModuleFunction";
			this.App = app;
		}

		public CodeModuleFunction(Schema schema, Schema.ComplexType ctype) {
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public CodeModuleFunction() {}
		public CodeModuleFunction(IDataSource source) : this(source, true) {}
		public CodeModuleFunction(IDataSource source, bool copy) {
			// The storage must exist before ImportData runs, because the copy path reads
			// this.Schema from it. The schema and element name are then copied from the source
			// onto the new storage.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// The result shares this schema and element but holds only the fields listed under
		/// ChangedFieldsID. For example, after setting Name and Description, only those two keys
		/// are copied. The ChangeStatus value is not copied.
		/// </summary>
		public CodeModuleFunction GetChanges() {
			CodeModuleFunction changes = new CodeModuleFunction(Schema, Schema.FindElement (this.SchemaElementName));
			changes.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChanges) {
				return changes;
			}
			if (storage.Contains(CodeModuleFunction.ChangedFieldsID)) {
				Hashtable fields = (Hashtable)storage[CodeModuleFunction.ChangedFieldsID];
				foreach (string field in fields.Keys) {
					changes.storage[field] = storage[field];
				}
				return changes;
			}
			return changes;
		}
		public ZenriNex.ChangeStatus ChangeStatus {
			get {
				// A missing status key reads as NoChanges.
				return (!storage.Contains("___ChangeStatus")) ? ZenriNex.ChangeStatus.NoChanges : (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set {
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData () {
			return base.ExportData ();
		}
		/// <include file="../Includes.xml" path="includes/isPresent/*" />
		public bool IsPresent (BaseField field) {
			return IsPresent ((string)field);
		}
		public bool IsPresent (string fieldName) {
			return initializedFields.Contains (fieldName);
		}
		/// <include file="../Includes.xml" path="includes/getCtype/*" />
		public static Schema.ComplexType GetCType (AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleFunction");
		}

		public static Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModuleFunction").FindField(fieldName);
		}
		public override void ImportData (IDataSource data, bool copyData) {
			// Any source that is not an IDataSourceNode throws InvalidCastException.
			if ((data is IDataSourceNode) == false) {
				throw new InvalidCastException();
			}
			if (copyData) {
				XmlInfoSet ddata = new XmlInfoSet();
				ddata.Schema = this.Schema;
				ddata.SchemaElementName = this.SchemaElementName;
				ddata.ImportData (data as IDataSourceNode, "___ChangedFields");
				this.storage = ddata;
			}
			else {
				// Without copy the source itself becomes storage, so later setters write into it,
				// and the cast throws if it is not an XmlInfoSet.
				this.storage = (XmlInfoSet)data;
			}
			// Presence is judged from the source's own schema element, marking each field whose
			// child data is non-null.
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null) {
					initializedFields[field.Name] = true;
				}
			}
		}
		/// <summary>
		/// Schema and element name live on storage, so replacing storage in ImportData replaces
		/// them as well.
		/// </summary>
		public override Schema Schema {
			get {
				return this.storage.Schema;
			}
			set {
				this.storage.Schema = value;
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
		public override void ChangedField (string fieldName) {
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The Hashtable is created the first time a field changes; a repeated name sets the
			// same key again.
			if (storage [CodeModuleFunction.ChangedFieldsID] == DBNull.Value || storage [CodeModuleFunction.ChangedFieldsID] == null) {
				storage [CodeModuleFunction.ChangedFieldsID] = new Hashtable();
			}
			Hashtable fields = (Hashtable)storage [CodeModuleFunction.ChangedFieldsID];
			fields [fieldName] = true;
		}

		public CodeModuleFunctionTypeServices Services (IApplicationRepository app) {
			return new CodeModuleFunctionTypeServices (app.Host);
		}

		/// <summary>
		/// Reads return null when the value is missing and build a new wrapper on each access.
		/// Assigning null stores null and still records the field as changed.
		/// </summary>
		public CodeModuleFunctionDotNetConfiguration DotNetConfiguration {
			get {
				object val = storage ["DotNetConfiguration"]; if (val == null || val == DBNull.Value) {return null;}
				return new CodeModuleFunctionDotNetConfiguration(val as IDataSource, false);
			}
			set {
				storage ["DotNetConfiguration"] = (value == null) ? null : ((ISupportsSaxda)value).ExportData ();
				ChangedField ("DotNetConfiguration");
			}
		}
		public string Name {
			get {
				object val = storage ["Name"]; if (val == null || val == DBNull.Value) {return "";}
				return (string)val;
			}
			set {
				storage ["Name"] = value;
				ChangedField ("Name");
			}
		}
		public FunctionTypes FunctionType {
			get {
				// The enum is stored by name and parsed back. A missing value reads as Group, and
				// a stored name outside FunctionTypes makes Enum.Parse throw ArgumentException.
				object val = storage ["FunctionType"]; if (val == null || val == DBNull.Value) {return FunctionTypes.Group;}
				return (FunctionTypes)Enum.Parse (typeof(FunctionTypes), val.ToString());
			}
			set {
				storage ["FunctionType"] = value.ToString();
				ChangedField ("FunctionType");
			}
		}
		public ActionTypes ActionType {
			get {
				// A missing value reads as Action.
				object val = storage ["ActionType"]; if (val == null || val == DBNull.Value) {return ActionTypes.Action;}
				return (ActionTypes)Enum.Parse (typeof(ActionTypes), val.ToString());
			}
			set {
				storage ["ActionType"] = value.ToString();
				ChangedField ("ActionType");
			}
		}
		public string Description {
			get {
				object val = storage ["Description"]; if (val == null || val == DBNull.Value) {return "";}
				return (string)val;
			}
			set {
				storage ["Description"] = value;
				ChangedField ("Description");
			}
		}
		public CodeModuleFunctionSequence SubFunctions {
			get {
				object val = storage ["SubFunctions"]; if (val == null || val == DBNull.Value) {return null;}
				return new CodeModuleFunctionSequence(val as IDataSource, false);
			}
			set {
				storage ["SubFunctions"] = (value == null) ? null : ((ISupportsSaxda)value).ExportData ();
				ChangedField ("SubFunctions");
			}
		}
		public string _CreatedBy {
			get {
				object val = storage ["_CreatedBy"]; if (val == null || val == DBNull.Value) {return "";}
				return (string)val;
			}
			set {
				storage ["_CreatedBy"] = value;
				ChangedField ("_CreatedBy");
			}
		}
		public DateTime _CreatedDate {
			get {
				// A missing date reads as Utility.NullDate.
				object val = storage ["_CreatedDate"]; if (val == null || val == DBNull.Value) {return Utility.NullDate;}
				return (DateTime)val;
			}
			set {
				storage ["_CreatedDate"] = value;
				ChangedField ("_CreatedDate");
			}
		}
		public string _ModifiedBy {
			get {
				object val = storage ["_ModifiedBy"]; if (val == null || val == DBNull.Value) {return "";}
				return (string)val;
			}
			set {
				storage ["_ModifiedBy"] = value;
				ChangedField ("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate {
			get {
				object val = storage ["_ModifiedDate"]; if (val == null || val == DBNull.Value) {return Utility.NullDate;}
				return (DateTime)val;
			}
			set {
				storage ["_ModifiedDate"] = value;
				ChangedField ("_ModifiedDate");
			}
		}
		public string ID {
			get {
				object val = storage ["ID"]; if (val == null || val == DBNull.Value) {return "";}
				return (string)val;
			}
			set {
				storage ["ID"] = value;
				ChangedField ("ID");
			}
		}

		/// <summary>
		/// True only when a .NET configuration exists and reports HasNodeAsParam.
		/// </summary>
		public bool HasNode {
			get {
				if (this.DotNetConfiguration == null) {
					return false;
				}
				if (this.DotNetConfiguration.HasNodeAsParam) {
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Only FunnctionInDll functions have an input type; every other function type returns
		/// null. For a DLL function, missing configuration throws, and an empty
		/// InputSchemaComplexType also gives null.
		/// </summary>
		public string GetInputTypeName (AppObjects app) {
			if (FunctionType == FunctionTypes.FunnctionInDll) {
				if (this.DotNetConfiguration == null) {
					throw new ApplicationException ("The function " + this.Name +
													" is a function in a DLL, but the .Net configuration data is missing");
				}
				if (this.DotNetConfiguration.InputSchemaComplexType == "") {
					return null;
				}
				return this.DotNetConfiguration.InputSchemaComplexType;
			}
			return null;
		}

		/// <summary>
		/// Delegates to the base one-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) { base.ImportData(data); }
	}

	#endregion
	
}
