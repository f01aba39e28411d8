/*
 * Wraps schema-described records and sequences of records held in XML storage, giving typed,
 * change-tracked access to each field. The chart-options node keeps its field values, its change
 * status and the set of changed field names together in one keyed storage object. The property
 * setters, ChangedField and GetChanges all work through that shared store. Field tokens and the
 * Pred helpers turn field names into query field references and equality predicate text. The
 * tickler-options sequence wraps an XmlSequence of item nodes and stamps items New, Modified or
 * Deleted as they are added, replaced or removed; its GetChanges gathers the changed part of each
 * touched item. In both classes the backing storage has to exist before Schema or
 * SchemaElementName is assigned, since both write through to it.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema {
	/// <summary>
	/// Represents the XML complex element and XSD complex type for FieldDefinitionFeaturesChartOptions. 
	/// </summary>
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFeaturesChartOptions")]
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesChartOptions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesChartOptions
	{
		/// <summary>
		/// Query host taken from the repository; only the repository constructor assigns it.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields whose child data was non-null in an imported source. IsPresent answers
		/// from here. Entries from earlier imports are kept, since nothing in this class removes
		/// them.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Key of the Hashtable of changed field names that ChangedField keeps inside storage
		/// itself, beside the field values. GetChanges reads it, and the copying ImportData passes
		/// the key on to the new info set.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// Set true on the partial copies that GetChanges returns.
		/// </summary>
		public bool ChangesOnly;


		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesChartOptions"/> class.
		/// </summary>
		public FieldDefinitionFeaturesChartOptions(IApplicationRepository app) 
		{ 
			// Storage is created first because the Schema and SchemaElementName setters below
			// write through to it.
			storage = new XmlInfoSet(); 
			host = app.Host;
			// Looks up this type's schema on the host by its namespace key, the same key used in
			// the XmlType attribute and in GetCType and GetFieldDef.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesChartOptions";
			App = app;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesChartOptions"/> class.
		/// </summary>
		/// <param name="schema">The schema.</param>
		/// <param name="ctype">The ctype.</param>
		public FieldDefinitionFeaturesChartOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{ 
			storage = new XmlInfoSet();
			this.Schema = schema;
			// Only schema and element name are set here; host and App stay unassigned. This is the
			// form GetChanges uses for its partial copies.
			SchemaElementName = ctype.Name;  
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesChartOptions"/> class.
		/// </summary>
		public FieldDefinitionFeaturesChartOptions() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesChartOptions"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		public FieldDefinitionFeaturesChartOptions(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesChartOptions"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="copy">if set to <c>true</c> [copy].</param>
		public FieldDefinitionFeaturesChartOptions(IDataSource source, bool copy) 
		{ 
			storage = new XmlInfoSet();
			// ImportData replaces storage, either with a copy or with the source itself. Schema
			// and element name are therefore assigned afterwards, from the source, onto whichever
			// storage ImportData installed.
			ImportData(source,copy);
			Schema = ((IProvidesSchema) source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Builds a new node of the same schema element that holds only the fields recorded by
		/// ChangedField. For example, after Caption and Filter are set, the result carries just
		/// those two values, and every other field reads back as its default.
		/// </summary>
		public FieldDefinitionFeaturesChartOptions GetChanges()
		{
			// The new node starts with empty storage, so no status key is carried over and its own
			// ChangeStatus reads None.
			FieldDefinitionFeaturesChartOptions f = new FieldDefinitionFeaturesChartOptions(Schema, Schema.FindElement(SchemaElementName));
			f.ChangesOnly = true;

			// An unchanged node yields an empty copy, even if a changed-field set is present.
			if(ChangeStatus == ZenriNex.ChangeStatus.None)
				return f;
			
			// ChangeStatus can be non-None without a changed-field set, for example after it is
			// assigned directly. Such a node also yields an empty copy.
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable ht = (Hashtable) storage[ChangedFieldsID];

				foreach(string fieldID in ht.Keys)
				{
					// Each value is copied from this storage under the same key. The changed-field
					// set and the status key are not among them.
					f.storage[fieldID] = storage[fieldID];
				}

				return f;
			}
			return f;
		}
		/// <summary>
		/// Status is kept in storage under its own key, so it travels with the data when storage is
		/// shared or exported. A missing key reads as None.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus{ get { return storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.None;} set{ storage["___ChangeStatus"] = value; }}
		
		/// <summary>
		/// Exports the data.
		/// </summary>
		/// <returns></returns>
		IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }

		/// <summary>
		/// Determines whether the specified field is present.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <returns>
		/// 	<c>true</c> if the specified field is present; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPresent(BaseField field)
		{
			// Uses BaseField's implicit conversion to the field name.
			return IsPresent((string) field);
		}

		/// <summary>
		/// Determines whether the specified field name is present.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>
		/// 	<c>true</c> if the specified field name is present; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }

		/// <summary>
		/// Gets the CType.
		/// </summary>
		/// <param name="app">The app.</param>
		/// <returns></returns>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesChartOptions");  }

		/// <summary>
		/// Gets the field def.
		/// </summary>
		/// <param name="app">The app.</param>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns></returns>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesChartOptions").FindField(fieldName);  }


		/// <summary>
		/// Import's data from the specified data source.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="copyData">If <c>true</c>, a clone is made of the data.</param>
		public override void ImportData(IDataSource data, bool copyData) {
			// Only single nodes are accepted; sequences and other sources raise
			// InvalidCastException.
			if(!(data is IDataSourceNode)) { throw new InvalidCastException();  }

			// With copy, a new info set takes the data, so later edits made through this object
			// don't reach the source.
			if(copyData) {
				XmlInfoSet ds = new XmlInfoSet();
				ds.Schema = Schema;
				ds.SchemaElementName = SchemaElementName;
				ds.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = ds;
			}
			else {
				// Without copy, the source object itself becomes storage. It must therefore be an
				// XmlInfoSet, or the cast throws. Every setter then writes straight into the
				// caller's data.
				storage = (XmlInfoSet) data;
			}
			// Marks each field of the source's own schema element that has non-null child data,
			// which is what IsPresent later reports.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values) {
				if(data.GetChildData(field.Name) != null) { initializedFields[field.Name] = true; }
			}
		}

		/// <summary>
		/// Schema lives on storage rather than on this object, so replacing storage in ImportData
		/// also replaces the schema.
		/// </summary>
		public override ZenriNex.Schema Schema {
			get {
				return storage.Schema;
			}
			set {
				storage.Schema = value;
			}
		}

		/// <summary>
		/// Element name likewise lives on storage.
		/// </summary>
		public override string SchemaElementName {
			get {
				return storage.SchemaElementName;
			}
			set {
				storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Called by every property setter. It sets the status to Modified and adds the field name
		/// to the changed-field set, creating that set on first use when the slot is null or
		/// DBNull. Repeated calls for the same field leave a single entry. Setting a value equal to
		/// the old one still counts as a change.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Modified;
			if((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null)) {
				storage[ChangedFieldsID] = new Hashtable();
			}

			Hashtable ht = (Hashtable) storage[ChangedFieldsID];
			ht[fieldName] = true;
		}
		

		/// <summary>
		/// Creates a new services object over the given repository's host on every call.
		/// </summary>
		public FieldDefinitionFeaturesChartOptionsTypeServices Services( IApplicationRepository app)
		{
			return new FieldDefinitionFeaturesChartOptionsTypeServices(app.Host);
		}

		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
			/// <summary>
			/// Rebuilds Fields as a new array with one more entry. With two references present, the
			/// result holds those two followed by the new one carrying aggType. A null Fields
			/// starts from an empty list.
			/// </summary>
			public void AddField(FieldDefinitionFeaturesChartOptions.BaseField field, AggregateType aggType) {
				var flds = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				var entry = new FieldReference((string) field);
				entry.AggregateType = aggType;
				flds.Add(entry);
				Fields = flds.ToArray();
			}
		}
	
	
		/// <summary>
		/// Wraps a field name. The implicit conversion to string is how the typed tokens are passed
		/// to IsPresent, Sort, Find and query field references.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string(FieldDefinitionFeaturesChartOptions.BaseField bf)
			{
				return bf.field;
			}
		}
		/// <summary>
		/// One token type per field lets an API take a specific field; each subclass adds nothing
		/// beyond BaseField.
		/// </summary>
		[CeliumGenerated()]
		public class ChartTypeField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public ChartTypeField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class ShortNameField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public ShortNameField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class CaptionField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public CaptionField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class SubCaptionField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public SubCaptionField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class TitleFieldField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public TitleFieldField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class TitleFormulaField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public TitleFormulaField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class ValueFieldField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public ValueFieldField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class ValueFormulaField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public ValueFormulaField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class TitleAggregationField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public TitleAggregationField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class FilterField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public FilterField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class _CreatedByField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public _CreatedByField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class _CreatedDateField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public _CreatedDateField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class _ModifiedByField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public _ModifiedByField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public _ModifiedDateField(string a) : base(a) { }
		}
		[CeliumGenerated()]
		public class IDField : FieldDefinitionFeaturesChartOptions.BaseField
		{
			public IDField(string a) : base(a) { }
		}
	
		/// <summary>
		/// Holds predicate text built by Pred.
		/// </summary>
		[CeliumGenerated()]
		public class Predicate 
		{
			public string Text;
		}
	
		/// <summary>
		/// Builds equality predicates as the field name, " =", and the value wrapped in double
		/// quotes. For example, Caption("Sales") yields the text Caption ="Sales".
		/// </summary>
		[CeliumGenerated()]
		public class Pred 
		{
			/// <summary>
			/// q is a single double-quote character, because a doubled quote inside a verbatim
			/// literal stands for one quote.
			/// </summary>
			public static FieldDefinitionFeaturesChartOptions.Predicate ChartType(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "ChartType ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate ShortName(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "ShortName ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate Caption(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "Caption ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate SubCaption(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "SubCaption ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate TitleField(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "TitleField ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate TitleFormula(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "TitleFormula ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate ValueField(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "ValueField ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate ValueFormula(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "ValueFormula ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate TitleAggregation(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "TitleAggregation ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate Filter(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "Filter ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate _CreatedBy(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "_CreatedBy ="+q+val.ToString()+q; return p; }
			/// <summary>
			/// Dates are rendered with DateTime.ToString(), so the predicate text follows the
			/// current culture's date format.
			/// </summary>
			public static FieldDefinitionFeaturesChartOptions.Predicate _CreatedDate(System.DateTime val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "_CreatedDate ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate _ModifiedBy(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "_ModifiedBy ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate _ModifiedDate(System.DateTime val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "_ModifiedDate ="+q+val.ToString()+q; return p; }
			public static FieldDefinitionFeaturesChartOptions.Predicate ID(string val) { string q = (@"""".ToString()); FieldDefinitionFeaturesChartOptions.Predicate p = new FieldDefinitionFeaturesChartOptions.Predicate(); p.Text = "ID ="+q+val.ToString()+q; return p; }
		}
		/// <summary>
		/// Shared static tokens, one per field, for use with IsPresent, Sort, Find and
		/// QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated()]
		public class Fields 
		{
			public static FieldDefinitionFeaturesChartOptions.ChartTypeField ChartType = new FieldDefinitionFeaturesChartOptions.ChartTypeField("ChartType");
			public static FieldDefinitionFeaturesChartOptions.ShortNameField ShortName = new FieldDefinitionFeaturesChartOptions.ShortNameField("ShortName");
			public static FieldDefinitionFeaturesChartOptions.CaptionField Caption = new FieldDefinitionFeaturesChartOptions.CaptionField("Caption");
			public static FieldDefinitionFeaturesChartOptions.SubCaptionField SubCaption = new FieldDefinitionFeaturesChartOptions.SubCaptionField("SubCaption");
			public static FieldDefinitionFeaturesChartOptions.TitleFieldField TitleField = new FieldDefinitionFeaturesChartOptions.TitleFieldField("TitleField");
			public static FieldDefinitionFeaturesChartOptions.TitleFormulaField TitleFormula = new FieldDefinitionFeaturesChartOptions.TitleFormulaField("TitleFormula");
			public static FieldDefinitionFeaturesChartOptions.ValueFieldField ValueField = new FieldDefinitionFeaturesChartOptions.ValueFieldField("ValueField");
			public static FieldDefinitionFeaturesChartOptions.ValueFormulaField ValueFormula = new FieldDefinitionFeaturesChartOptions.ValueFormulaField("ValueFormula");
			public static FieldDefinitionFeaturesChartOptions.TitleAggregationField TitleAggregation = new FieldDefinitionFeaturesChartOptions.TitleAggregationField("TitleAggregation");
			public static FieldDefinitionFeaturesChartOptions.FilterField Filter = new FieldDefinitionFeaturesChartOptions.FilterField("Filter");
			public static FieldDefinitionFeaturesChartOptions._CreatedByField _CreatedBy = new FieldDefinitionFeaturesChartOptions._CreatedByField("_CreatedBy");
			public static FieldDefinitionFeaturesChartOptions._CreatedDateField _CreatedDate = new FieldDefinitionFeaturesChartOptions._CreatedDateField("_CreatedDate");
			public static FieldDefinitionFeaturesChartOptions._ModifiedByField _ModifiedBy = new FieldDefinitionFeaturesChartOptions._ModifiedByField("_ModifiedBy");
			public static FieldDefinitionFeaturesChartOptions._ModifiedDateField _ModifiedDate = new FieldDefinitionFeaturesChartOptions._ModifiedDateField("_ModifiedDate");
			public static FieldDefinitionFeaturesChartOptions.IDField ID = new FieldDefinitionFeaturesChartOptions.IDField("ID");
		}

		/// <summary>
		/// Stored as the enum member's name and parsed back on read. A missing or DBNull value
		/// reads as Line. Enum.Parse throws ArgumentException if the stored text names no member.
		/// </summary>
		public CustomViewChartTypes ChartType { get { if (storage["ChartType"] == null || storage["ChartType"] == DBNull.Value) { return CustomViewChartTypes.Line; }  return (CustomViewChartTypes) Enum.Parse(typeof(CustomViewChartTypes), storage["ChartType"].ToString()); } set { storage["ChartType"] = value.ToString(); ChangedField("ChartType"); } }
		/// <summary>
		/// Text fields read as an empty string when missing or DBNull. A stored value that isn't a
		/// string makes the cast throw InvalidCastException.
		/// </summary>
		public string ShortName { get { if (storage["ShortName"] == null || storage["ShortName"] == DBNull.Value) { return "";} return (string) storage["ShortName"]; } set { storage["ShortName"] = value; ChangedField("ShortName"); } }
		public string Caption { get { if (storage["Caption"] == null || storage["Caption"] == DBNull.Value) { return "";} return (string) storage["Caption"]; } set { storage["Caption"] = value; ChangedField("Caption"); } }
		public string SubCaption { get { if (storage["SubCaption"] == null || storage["SubCaption"] == DBNull.Value) { return "";} return (string) storage["SubCaption"]; } set { storage["SubCaption"] = value; ChangedField("SubCaption"); } }
		public string TitleField { get { if (storage["TitleField"] == null || storage["TitleField"] == DBNull.Value) { return "";} return (string) storage["TitleField"]; } set { storage["TitleField"] = value; ChangedField("TitleField"); } }
		public string TitleFormula { get { if (storage["TitleFormula"] == null || storage["TitleFormula"] == DBNull.Value) { return "";} return (string) storage["TitleFormula"]; } set { storage["TitleFormula"] = value; ChangedField("TitleFormula"); } }
		public string ValueField { get { if (storage["ValueField"] == null || storage["ValueField"] == DBNull.Value) { return "";} return (string) storage["ValueField"]; } set { storage["ValueField"] = value; ChangedField("ValueField"); } }
		public string ValueFormula { get { if (storage["ValueFormula"] == null || storage["ValueFormula"] == DBNull.Value) { return "";} return (string) storage["ValueFormula"]; } set { storage["ValueFormula"] = value; ChangedField("ValueFormula"); } }
		/// <summary>
		/// Uses the same name-based storage as ChartType and defaults to LastInGroup.
		/// </summary>
		public CustomViewChartAggregation TitleAggregation { get { if (storage["TitleAggregation"] == null || storage["TitleAggregation"] == DBNull.Value) { return CustomViewChartAggregation.LastInGroup; }  return (CustomViewChartAggregation) Enum.Parse(typeof(CustomViewChartAggregation), storage["TitleAggregation"].ToString()); } set { storage["TitleAggregation"] = value.ToString(); ChangedField("TitleAggregation"); } }
		public string Filter { get { if (storage["Filter"] == null || storage["Filter"] == DBNull.Value) { return "";} return (string) storage["Filter"]; } set { storage["Filter"] = value; ChangedField("Filter"); } }
		public string _CreatedBy { get { if (storage["_CreatedBy"] == null || storage["_CreatedBy"] == DBNull.Value) { return "";} return (string) storage["_CreatedBy"]; } set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); } }
		/// <summary>
		/// A missing or DBNull date reads as Utility.NullDate instead of failing on the DateTime
		/// cast.
		/// </summary>
		public DateTime _CreatedDate { get { if (storage["_CreatedDate"] == null || storage["_CreatedDate"] == DBNull.Value) { return Utility.NullDate; } return (DateTime) storage["_CreatedDate"]; } set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); } }
		public string _ModifiedBy { get { if (storage["_ModifiedBy"] == null || storage["_ModifiedBy"] == DBNull.Value) { return "";} return (string) storage["_ModifiedBy"]; } set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); } }
		public DateTime _ModifiedDate { get { if (storage["_ModifiedDate"] == null || storage["_ModifiedDate"] == DBNull.Value) { return Utility.NullDate; } return (DateTime) storage["_ModifiedDate"]; } set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); } }
		public string ID { get { if (storage["ID"] == null || storage["ID"] == DBNull.Value) { return "";} return (string) storage["ID"]; } set { storage["ID"] = value; ChangedField("ID"); } }

     /// <summary>
     /// Calls the base class's single-argument ImportData; this class overrides only the
     /// two-argument form.
     /// </summary>
     void ISupportsSaxda.ImportData(IDataSource data) { base.ImportData(data); }
	}


	/// <summary>
	/// Provides services for the XML complex element and XSD complex type FieldDefinitionFeaturesTicklerOptionsTypesToShow.
	/// </summary>
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices {

		/// <summary>
		/// Holds the host passed in. Instance builds a new services object on every call.
		/// </summary>
		private IQueryEngineHost host;
		public static FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices Instance(AppObjects app) {
			return new FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices(app.Host);
		}

		public FieldDefinitionFeaturesTicklerOptionsTypesToShowTypeServices(IQueryEngineHost host) {
			this.host = host;
		}

	
	
	}

	
	/// <summary>
	/// Maps the sequence to the TypesToShow type in the same schema namespace as the chart options.
	/// </summary>
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="FieldDefinitionFeaturesTicklerOptionsTypesToShow")]
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {


		/// <summary>
		/// Backing list of item nodes. Count, the indexer and Insert cast it to ArrayList, so they
		/// rely on XmlSequence being one.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// Set true on the sequences that GetChanges returns.
		/// </summary>
		public bool ChangesOnly;
		
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence. Otherwise the
		/// elements are added through the base AddArray.
		/// </summary>
		public static implicit operator FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(Array arr)
		{
			if(arr == null || arr.Length == 0)
				return null;

			FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence seq = new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		/// <summary>
		/// Tells the base class which item type the sequence holds.
		/// </summary>
		public override Type GetNodeType() { return typeof(FieldDefinitionFeaturesTicklerOptionsTypesToShow); }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence"/> class.
		/// </summary>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(IApplicationRepository app) {
			// The sequence is created before Schema is set, because Schema writes through to it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesTicklerOptionsTypesToShow";
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence"/> class.
		/// </summary>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence() { sequence = new XmlSequence(); }

		/// <summary>
		/// Builds the list from the given sequence treated as a collection, without importing or
		/// assigning a schema.
		/// </summary>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(IDataSourceSequence seq) {	sequence = new XmlSequence((ICollection) seq); }

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence"/> class.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="copy">if set to <c>true</c> [copy].</param>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence(IDataSource source, bool copy) 
		{ 
			// ImportData installs the sequence. No schema is assigned here, so Schema reflects
			// whatever the installed sequence carries.
			ImportData(source, copy);
		}


		public void Sort(bool ascDesc, FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field) {
			// The base Sort receives the direction flag and the field name as a two-element array.
			base.Sort(new object[] { ascDesc, (string) field });
		}

		public int Count { get { return ((ArrayList)sequence).Count; } }

		/// <summary>
		/// Both export forms return the live sequence, not a copy.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() { return sequence; }
		public override IDataSourceSequence ExportData() { return sequence; }

		public void ImportData(IDataSource data) { ImportData(data, true); }

		public void ImportData(IDataSource data, bool copy) {
			// A single node is first wrapped in a one-element sequence, so both the copy and
			// no-copy paths handle sequences.
			if(data is IDataSourceNode) { data = new XmlSequence(false, (ICollection) new object[] { data }); }
			if(copy) {
				// After that wrapping, copying requires a sequence; anything else raises
				// InvalidCastException.
				if(!(data is IDataSourceSequence)) { throw new InvalidCastException();  }
				XmlSequence ds = new XmlSequence(false);
				ds.ImportData(data as IDataSourceSequence);
				sequence = ds;
			}
			else {
				// Without copy, the source is shared and must be an XmlSequence.
				sequence = (XmlSequence) data;
			}		
		}

		/// <summary>
		/// Schema and element name are delegated to the backing sequence, so ImportData replacing
		/// it also replaces them.
		/// </summary>
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}

		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}


		/// <summary>
		/// Gets or sets the item at the given one-based position.
		/// </summary>
		/// <value></value>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShow this[int index] { get { 
			// Positions are one-based, so index 1 reads element 0. The item is built over the
			// stored node with copy set to false.
			FieldDefinitionFeaturesTicklerOptionsTypesToShow item = new FieldDefinitionFeaturesTicklerOptionsTypesToShow(((ArrayList)sequence)[index-1] as IDataSource, false);
			return item; }
			set {
				// Marks the item Modified before its exported data replaces the node at index-1.
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				((ArrayList)sequence)[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Add and Insert stamp the item New. Insert takes a zero-based position, unlike the
		/// indexer, so Insert(0, x) places x first.
		/// </summary>
		public void Add(FieldDefinitionFeaturesTicklerOptionsTypesToShow item) { item.ChangeStatus = ZenriNex.ChangeStatus.New; sequence.Add(item.ExportData()); }
		/// <summary>
		/// Returns null when the sequence finds no node for the field and value. A match is wrapped
		/// with copy set to false.
		/// </summary>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShow Find(FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field, object val) { IDataSourceNode node = sequence.Find((string) field, val) as IDataSourceNode; if (node == null) return null; return new FieldDefinitionFeaturesTicklerOptionsTypesToShow(node, false); }
		public void Insert(int position, FieldDefinitionFeaturesTicklerOptionsTypesToShow item) { item.ChangeStatus = ZenriNex.ChangeStatus.New; ((ArrayList)sequence).Insert(position, item.ExportData()); }
		/// <summary>
		/// The item is stamped Deleted before its exported data is removed from the list.
		/// </summary>
		public void Remove(FieldDefinitionFeaturesTicklerOptionsTypesToShow item) { item.ChangeStatus = ZenriNex.ChangeStatus.Deleted; sequence.Remove(item.ExportData()); }
		/// <summary>
		/// Looks up the item by its exported data object.
		/// </summary>
		public int IndexOf(FieldDefinitionFeaturesTicklerOptionsTypesToShow item) { return sequence.IndexOf(item.ExportData()); }

		/// <summary>
		/// Collects into a new sequence, flagged ChangesOnly, the GetChanges result of every node
		/// whose status isn't None. Because Add stamps whatever it adds, each collected item is set
		/// to New as it enters the result.
		/// </summary>
		public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence GetChanges()
		{
			FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence r = new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence();
			r.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				FieldDefinitionFeaturesTicklerOptionsTypesToShow obj = new FieldDefinitionFeaturesTicklerOptionsTypesToShow(node);
				if (obj.ChangeStatus != ZenriNex.ChangeStatus.None)
				{
					r.Add(obj.GetChanges());
				}
			}
			return r;
		}

	}

}
