/*
 * Wraps one AdhocReportConfig record held in a keyed storage object and gives it typed properties,
 * change tracking and query helpers. Each field property reads a storage entry named after the
 * field and turns a missing or DBNull value into a default; each field setter writes the entry and
 * then calls ChangedField. ChangedField marks the record as changed and adds the field name to a
 * hidden set kept in the same storage, and GetChanges later reads that set to build a new instance
 * holding only the changed entries. ImportData either copies a source node into new storage or
 * adopts the source as storage, and it records which schema fields had data so that IsPresent can
 * answer later. The nested Fields, Pred and QueryRequest types supply field-name objects, text
 * predicates and aggregated field lists for building queries.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using ZenriNex;


using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;


namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	/// <summary>
	/// The XmlType namespace string below is the same key that the repository constructor, GetCType
	/// and GetFieldDef pass to FindSchema, so the serialized type and the schema lookups rely on
	/// one identifier and must be changed together.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfig")]
	public class AdhocReportConfig: 
			BaseNode, 
			IProvidesSchema, 
			ISupportsSaxda, 
			Interfaces.IAdhocReportConfig
	{

		/// <summary>
		/// Query request that lets callers add fields one at a time, each with an aggregate, on top
		/// of the field list it inherits from QuerySource.QueryRequestDetails.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Arrays cannot grow, so the current Fields array is copied into a list, or an
				// empty list is started when Fields is null. The array is rebuilt on every call,
				// and a field added twice appears twice.
				List<FieldReference> list = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
				// The cast uses BaseField's implicit conversion, so the reference carries the
				// plain field name; a null field throws NullReferenceException inside that
				// operator.
				FieldReference reference = new FieldReference((string)field);
				reference.AggregateType = aggType;
				list.Add(reference);
				// Example: with Fields null, AddField(AdhocReportConfig.Fields.Title, aggType)
				// leaves a one-element array holding a reference named Title with that aggregate.
				this.Fields = list.ToArray();
			}
		}
		
		/// <summary>
		/// Storage key under which ChangedField keeps the Hashtable of changed field names. Its
		/// three leading underscores make it differ from every field name listed in Fields,
		/// including _CreatedBy.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Query engine host taken from the repository. Within this class it is read only by the
		/// constructor that sets it, and the other constructors leave it null.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that had child data during ImportData calls. IsPresent reads this
		/// table, but property setters never add to it and nothing clears it, so entries from
		/// earlier imports remain.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// GetChanges sets this to true on the partial copy it returns; nothing in this class reads
		/// it.
		/// </summary>
		public bool ChangesOnly = false;
		
		/// <summary>
		/// Builds an empty record bound to this type's schema, which it finds through the
		/// repository's host. Schema and SchemaElementName are stored inside storage, so storage
		/// has to be created before those setters run.
		/// </summary>
		public AdhocReportConfig(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "AdhocReportConfig";
			App = app;
		}

		/// <summary>
		/// Builds an empty record for a given schema and complex type and uses the type's name as
		/// the element name; host stays null on this path.
		/// </summary>
		public AdhocReportConfig(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Runs only the field initializers; this constructor assigns no storage, schema or host.
		/// </summary>
		public AdhocReportConfig()
		{
		}

		/// <summary>
		/// Copying form: the source's data is duplicated into fresh storage instead of being
		/// shared.
		/// </summary>
		public AdhocReportConfig(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// ImportData runs first because it replaces storage; the Schema and SchemaElementName
		/// setters then write into that replacement. Both casts require the source to implement
		/// IProvidesSchema, otherwise InvalidCastException is thrown.
		/// </summary>
		public AdhocReportConfig(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
			
		/// <summary>
		/// Returns a new instance bound to the same schema and element, flagged ChangesOnly, that
		/// holds only the entries whose names ChangedField recorded. Only field values are copied,
		/// not the change-status entry or the change list.
		/// </summary>
		public AdhocReportConfig GetChanges()
		{
			// The copy is built with the schema-and-type constructor, so it gets its own empty
			// storage and no host.
			AdhocReportConfig result = new AdhocReportConfig(Schema, Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;
			
			// ChangeStatus falls back to Unchanged when storage has no status entry, and in that
			// case the empty copy is returned.
			if (ChangeStatus == ChangeStatus.Unchanged)
				return result;
			
			// If the status is set but no list was recorded, for example when ChangeStatus was
			// assigned directly, the copy stays empty.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable fields = (Hashtable)storage[ChangedFieldsID];
			
				// Example: after Title and then Tag are set, the set holds Title and Tag, so the
				// copy receives exactly those two storage entries. Setting Title twice still
				// yields one key.
				foreach(string s in fields.Keys)
				{
					result.storage[s] = storage[s];
				}

				return result;
			}
			
			return result;
		}


		/// <summary>
		/// The status is kept in storage under its own key rather than in a field. It therefore
		/// travels with the storage object and changes when ImportData installs new storage.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			set { storage["___ChangeStatus"] = value; }
			// The cast unboxes whatever is stored, so the entry must hold a ChangeStatus value.
			get { return (storage.Contains("___ChangeStatus")) ? (ChangeStatus)storage["___ChangeStatus"] : ChangeStatus.Unchanged; }
		}

		/// <summary>
		/// Explicit interface implementation, so it can be reached only through an ISupportsSaxda
		/// reference; it forwards to the base class export.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() 
		{
			return base.ExportData();
		}


		/// <summary>
		/// Presence means the field had non-null child data during an ImportData call. It does not
		/// mean a setter has written the field since, so a field set only through its property
		/// reports false unless an import marked it.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		/// <summary>
		/// The lookup uses the exact name, so the string must match the schema field name that
		/// ImportData recorded; Hashtable string keys compare case-sensitively by default.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Wraps a field name so that typed field objects can be passed wherever a name string is
		/// expected. The subclasses add no behavior and differ only in their type.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BaseField	
		{
			private string field = null;

			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// AddField and IsPresent rely on this conversion; passing null throws
			/// NullReferenceException because bf.field is read without a check.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// Each field class below follows this pattern: its constructor passes the name to
		/// BaseField, and Fields holds one shared instance of each, named after the field.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class TitleField: BaseField
		{
			public TitleField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class EnabledField: BaseField
		{
			public EnabledField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ReportOnField: BaseField
		{
			public ReportOnField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class IconField: BaseField
		{
			public IconField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowRecordTitleField: BaseField
		{
			public ShowRecordTitleField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowTitleField: BaseField
		{
			public ShowTitleField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowDateField: BaseField
		{
			public ShowDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowFiltersField: BaseField
		{
			public ShowFiltersField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class AllowUserSubsField: BaseField
		{
			public AllowUserSubsField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ColorSetField: BaseField
		{
			public ColorSetField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class HorizontalSlotsPerPageField: BaseField
		{
			public HorizontalSlotsPerPageField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FontSizePtsField: BaseField
		{
			public FontSizePtsField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class PageOrientationField: BaseField
		{
			public PageOrientationField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class PageTypeField: BaseField
		{
			public PageTypeField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FixedLayoutField: BaseField
		{
			public FixedLayoutField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class VisibleConditionField: BaseField
		{
			public VisibleConditionField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class LevelField: BaseField
		{
			public LevelField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class RenderScriptField: BaseField
		{
			public RenderScriptField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class RequiredRolesField: BaseField
		{
			public RequiredRolesField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class RequiredModulesField: BaseField
		{
			public RequiredModulesField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FooterShowPagesField: BaseField
		{
			public FooterShowPagesField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FooterImageField: BaseField
		{
			public FooterImageField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FooterSkipFirstPageField: BaseField
		{
			public FooterSkipFirstPageField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FooterTextField: BaseField
		{
			public FooterTextField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class TagField: BaseField
		{
			public TagField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class CustomViewField: BaseField
		{
			public CustomViewField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ForceFormatField: BaseField
		{
			public ForceFormatField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ForceHTMLField: BaseField
		{
			public ForceHTMLField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class MarginLeftField: BaseField
		{
			public MarginLeftField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class MarginRightField: BaseField
		{
			public MarginRightField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class MarginTopField: BaseField
		{
			public MarginTopField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class MarginBottomField: BaseField
		{
			public MarginBottomField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class FilterPrepareScriptField: BaseField
		{
			public FilterPrepareScriptField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
			}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField: BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		/// <summary>
		/// Holds the text of one comparison built by Pred.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// Builds text predicates of the form Name =value. Strings and dates are wrapped in double
		/// quotes, while booleans, numbers and FileData are not, so Title("Sales") gives Title
		/// ="Sales" and Enabled(true) gives Enabled =True, using bool's capitalized ToString. There
		/// is no builder for Level, RenderScript, RequiredRoles, RequiredModules or
		/// FilterPrepareScript.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred
		{
			public static Predicate Title(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				// A null val throws NullReferenceException at ToString; every string builder below
				// behaves the same way.
				p.Text = "Title =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate Enabled(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "Enabled =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ReportOn(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "ReportOn =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate Icon(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "Icon =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ShowRecordTitle(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "ShowRecordTitle =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ShowTitle(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "ShowTitle =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ShowDate(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "ShowDate =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ShowFilters(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "ShowFilters =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate AllowUserSubs(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "AllowUserSubs =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ColorSet(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "ColorSet =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate HorizontalSlotsPerPage(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				// double.ToString uses the current culture, so 1.5 can appear as 1,5 on a machine
				// whose culture uses a comma as the decimal separator; the other double builders
				// share this behavior.
				p.Text = "HorizontalSlotsPerPage =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FontSizePts(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "FontSizePts =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate PageOrientation(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "PageOrientation =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate PageType(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "PageType =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FixedLayout(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "FixedLayout =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate VisibleCondition(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "VisibleCondition =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FooterShowPages(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "FooterShowPages =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FooterImage(FileData val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				// The text comes from FileData's own ToString, and no quotes are added.
				p.Text = "FooterImage =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FooterSkipFirstPage(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "FooterSkipFirstPage =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate FooterText(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "FooterText =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate Tag(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "Tag =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate CustomView(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "CustomView =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ForceFormat(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "ForceFormat =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ForceHTML(bool val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "ForceHTML =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate MarginLeft(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "MarginLeft =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate MarginRight(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "MarginRight =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate MarginTop(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "MarginTop =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate MarginBottom(double val)
			{
				string sqlEscape00 = "";
				Predicate p = new Predicate();
				p.Text = "MarginBottom =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate _CreatedBy(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate _CreatedDate(DateTime val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				// DateTime.ToString without a format uses the current culture's general date
				// pattern, so the quoted text changes with the machine's culture settings.
				p.Text = "_CreatedDate =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}

			public static Predicate ID(string val)
			{
				string sqlEscape00 = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + sqlEscape00 + val.ToString() + sqlEscape00;
				return p;
			}
		}

		/// <summary>
		/// Shared field-name objects, one for each schema field including the complex ones, for use
		/// with AddField, IsPresent and other calls that take a name. The string inside each object
		/// equals the storage key used by the matching property.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields
		{
			public static TitleField Title = new TitleField("Title");
			public static EnabledField Enabled = new EnabledField("Enabled");
			public static ReportOnField ReportOn = new ReportOnField("ReportOn");
			public static IconField Icon = new IconField("Icon");
			public static ShowRecordTitleField ShowRecordTitle = new ShowRecordTitleField("ShowRecordTitle");
			public static ShowTitleField ShowTitle = new ShowTitleField("ShowTitle");
			public static ShowDateField ShowDate = new ShowDateField("ShowDate");
			public static ShowFiltersField ShowFilters = new ShowFiltersField("ShowFilters");
			public static AllowUserSubsField AllowUserSubs = new AllowUserSubsField("AllowUserSubs");
			public static ColorSetField ColorSet = new ColorSetField("ColorSet");
			public static HorizontalSlotsPerPageField HorizontalSlotsPerPage = new HorizontalSlotsPerPageField("HorizontalSlotsPerPage");
			public static FontSizePtsField FontSizePts = new FontSizePtsField("FontSizePts");
			public static PageOrientationField PageOrientation = new PageOrientationField("PageOrientation");
			public static PageTypeField PageType = new PageTypeField("PageType");
			public static FixedLayoutField FixedLayout = new FixedLayoutField("FixedLayout");
			public static VisibleConditionField VisibleCondition = new VisibleConditionField("VisibleCondition");
			public static LevelField Level = new LevelField("Level");
			public static RenderScriptField RenderScript = new RenderScriptField("RenderScript");
			public static RequiredRolesField RequiredRoles = new RequiredRolesField("RequiredRoles");
			public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
			public static FooterShowPagesField FooterShowPages = new FooterShowPagesField("FooterShowPages");
			public static FooterImageField FooterImage = new FooterImageField("FooterImage");
			public static FooterSkipFirstPageField FooterSkipFirstPage = new FooterSkipFirstPageField("FooterSkipFirstPage");
			public static FooterTextField FooterText = new FooterTextField("FooterText");
			public static TagField Tag = new TagField("Tag");
			public static CustomViewField CustomView = new CustomViewField("CustomView");
			public static ForceFormatField ForceFormat = new ForceFormatField("ForceFormat");
			public static ForceHTMLField ForceHTML = new ForceHTMLField("ForceHTML");
			public static MarginLeftField MarginLeft = new MarginLeftField("MarginLeft");
			public static MarginRightField MarginRight = new MarginRightField("MarginRight");
			public static MarginTopField MarginTop = new MarginTopField("MarginTop");
			public static MarginBottomField MarginBottom = new MarginBottomField("MarginBottom");
			public static FilterPrepareScriptField FilterPrepareScript = new FilterPrepareScriptField("FilterPrepareScript");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Schema and element name are kept on the storage object itself, so replacing storage in
		/// ImportData also changes what these properties return.
		/// </summary>
		public override Schema Schema
		{
			get { return (Schema) storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return (string) storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Looks the type up through the host on every call, using the same schema key and element
		/// name as the repository constructor.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfig");
		}

		/// <summary>
		/// Fetches one field definition from the same element that GetCType returns.
		/// </summary>
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfig").FindField(fieldName);
		}
		
		/// <summary>
		/// Installs the source as this record's data and records which schema fields it carries.
		/// The source must be an IDataSourceNode, otherwise InvalidCastException is thrown. With
		/// copyData true, the data is imported into a new XmlInfoSet bound to this record's current
		/// schema and element, and the change-list key is passed to that import. With copyData
		/// false, the source object itself becomes storage.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
				
			if (copyData)
			{
				XmlInfoSet chk = new XmlInfoSet();
				chk.Schema = Schema;
				chk.SchemaElementName = SchemaElementName;
				
				chk.ImportData(data as IDataSourceNode, ChangedFieldsID);				
				// storage is replaced only after the import into chk finishes, so a failed import
				// leaves the previous storage in place.
				storage = chk;
			}
			else
			{
				// The source is shared rather than copied: later writes through this record change
				// the caller's object. The cast throws InvalidCastException if the source is not
				// an XmlInfoSet.
				storage = (XmlInfoSet)data;
			}
			// The field list comes from the source's own schema and element, not this record's,
			// which also requires the source to implement IProvidesSchema. A field that is absent
			// or null in the source is not removed from initializedFields.
			foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
			}
		}

		/// <summary>
		/// Marks the record ChangedContent and adds the name to the change list in storage; every
		/// field setter calls this after writing. Old and new values are not compared, so writing
		/// an identical value still counts as a change.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.ChangedContent;

			// A missing list may read back as either null or DBNull, so both cases start a new
			// Hashtable, created lazily on the first change.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable(); 
			}
			
			Hashtable fields = (Hashtable)storage[ChangedFieldsID];
			// The keys act as a set: recording the same name again only overwrites true, so
			// GetChanges copies each field once.
			fields[fieldName] = true;
		}

		/// <summary>
		/// Creates a new services object bound to the repository's host on each call; nothing is
		/// cached on this record.
		/// </summary>
		public AdhocReportConfigTypeServices Services(IApplicationRepository app)
		{
			return new AdhocReportConfigTypeServices(app.Host);
		}

		/// <summary>
		/// Field properties share one pattern. The setter writes the storage entry named after the
		/// field and then calls ChangedField. The getter maps null or DBNull to a default, here an
		/// empty string, and otherwise casts, so a stored value of another type throws
		/// InvalidCastException.
		/// </summary>
		public string Title
		{
			set { storage["Title"] = value; ChangedField("Title");}
			get 
			{ 
				object o = (object) storage["Title"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Boolean fields read as false when unset.
		/// </summary>
		public bool Enabled
		{
			set { storage["Enabled"] = value; ChangedField("Enabled");}
			get 
			{ 
				object o = (object) storage["Enabled"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		/// <summary>
		/// Enum fields are stored as their names and parsed back with Enum.Parse, which is
		/// case-sensitive in this form. An unset value reads as Record, and a stored name that is
		/// not in the enum throws ArgumentException.
		/// </summary>
		public AdhocReportConfigReportOn_DD ReportOn
		{
			set { storage["ReportOn"] = value.ToString(); ChangedField("ReportOn");}
			get 
			{ 
				object o = (object) storage["ReportOn"];
				return (o == null || o == DBNull.Value) ? AdhocReportConfigReportOn_DD.Record : (AdhocReportConfigReportOn_DD) System.Enum.Parse(typeof (AdhocReportConfigReportOn_DD), o.ToString()) ;
			}
		}

		public string Icon
		{
			set { storage["Icon"] = value; ChangedField("Icon");}
			get 
			{ 
				object o = (object) storage["Icon"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		public bool ShowRecordTitle
		{
			set { storage["ShowRecordTitle"] = value; ChangedField("ShowRecordTitle");}
			get 
			{ 
				object o = (object) storage["ShowRecordTitle"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public bool ShowTitle
		{
			set { storage["ShowTitle"] = value; ChangedField("ShowTitle");}
			get 
			{ 
				object o = (object) storage["ShowTitle"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public bool ShowDate
		{
			set { storage["ShowDate"] = value; ChangedField("ShowDate");}
			get 
			{ 
				object o = (object) storage["ShowDate"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public bool ShowFilters
		{
			set { storage["ShowFilters"] = value; ChangedField("ShowFilters");}
			get 
			{ 
				object o = (object) storage["ShowFilters"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public bool AllowUserSubs
		{
			set { storage["AllowUserSubs"] = value; ChangedField("AllowUserSubs");}
			get 
			{ 
				object o = (object) storage["AllowUserSubs"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public string ColorSet
		{
			set { storage["ColorSet"] = value; ChangedField("ColorSet");}
			get 
			{ 
				object o = (object) storage["ColorSet"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Numeric fields unbox straight to double and read as 0 when unset. A value boxed as
		/// another numeric type, such as an int, throws InvalidCastException instead of converting.
		/// </summary>
		public double HorizontalSlotsPerPage
		{
			set { storage["HorizontalSlotsPerPage"] = value; ChangedField("HorizontalSlotsPerPage");}
			get 
			{ 
				object o = (object) storage["HorizontalSlotsPerPage"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		public double FontSizePts
		{
			set { storage["FontSizePts"] = value; ChangedField("FontSizePts");}
			get 
			{ 
				object o = (object) storage["FontSizePts"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		/// <summary>
		/// Unset orientation reads as Portrait.
		/// </summary>
		public ReportPageOrientation PageOrientation
		{
			set { storage["PageOrientation"] = value.ToString(); ChangedField("PageOrientation");}
			get 
			{ 
				object o = (object) storage["PageOrientation"];
				return (o == null || o == DBNull.Value) ? ReportPageOrientation.Portrait : (ReportPageOrientation) System.Enum.Parse(typeof (ReportPageOrientation), o.ToString()) ;
			}
		}

		/// <summary>
		/// Unset page type reads as Letter.
		/// </summary>
		public ReportPageType PageType
		{
			set { storage["PageType"] = value.ToString(); ChangedField("PageType");}
			get 
			{ 
				object o = (object) storage["PageType"];
				return (o == null || o == DBNull.Value) ? ReportPageType.Letter : (ReportPageType) System.Enum.Parse(typeof (ReportPageType), o.ToString()) ;
			}
		}

		public bool FixedLayout
		{
			set { storage["FixedLayout"] = value; ChangedField("FixedLayout");}
			get 
			{ 
				object o = (object) storage["FixedLayout"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public string VisibleCondition
		{
			set { storage["VisibleCondition"] = value; ChangedField("VisibleCondition");}
			get 
			{ 
				object o = (object) storage["VisibleCondition"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Complex fields store the exported data of the wrapper object; setting null stores null,
		/// and the getter reports that back as null. Each read builds a new wrapper over the stored
		/// data with copy false, so two reads return distinct objects.
		/// </summary>
		public AdhocReportConfigLevelSequence Level 
		{ 
			set { storage["Level"] = value == null ? null : value.ExportData(); ChangedField("Level");	}
			get
			{
				object o = storage["Level"];
				return(o == null || o == DBNull.Value) ? null : new AdhocReportConfigLevelSequence(o as IDataSource, false);				
			}
		}

		public AdhocReportConfigRenderScript RenderScript 
		{ 
			set { storage["RenderScript"] = value == null ? null : value.ExportData(); ChangedField("RenderScript");	}
			get
			{
				object o = storage["RenderScript"];
				return(o == null || o == DBNull.Value) ? null : new AdhocReportConfigRenderScript(o as IDataSource, false);				
			}
		}

		public AdhocReportConfigRequiredRolesSequence RequiredRoles 
		{ 
			set { storage["RequiredRoles"] = value == null ? null : value.ExportData(); ChangedField("RequiredRoles");	}
			get
			{
				object o = storage["RequiredRoles"];
				return(o == null || o == DBNull.Value) ? null : new AdhocReportConfigRequiredRolesSequence(o as IDataSource, false);				
			}
		}

		public FeatureModuleListSequence RequiredModules 
		{ 
			set { storage["RequiredModules"] = value == null ? null : value.ExportData(); ChangedField("RequiredModules");	}
			get
			{
				object o = storage["RequiredModules"];
				return(o == null || o == DBNull.Value) ? null : new FeatureModuleListSequence(o as IDataSource, false);				
			}
		}

		public bool FooterShowPages
		{
			set { storage["FooterShowPages"] = value; ChangedField("FooterShowPages");}
			get 
			{ 
				object o = (object) storage["FooterShowPages"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		/// <summary>
		/// FileData is stored as the object itself rather than exported, and an unset value reads
		/// as null.
		/// </summary>
		public FileData FooterImage
		{
			set { storage["FooterImage"] = value; ChangedField("FooterImage");}
			get 
			{ 
				object o = (object) storage["FooterImage"];
				return (o == null || o == DBNull.Value) ? null : (FileData) o;
			}
		}

		public bool FooterSkipFirstPage
		{
			set { storage["FooterSkipFirstPage"] = value; ChangedField("FooterSkipFirstPage");}
			get 
			{ 
				object o = (object) storage["FooterSkipFirstPage"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public string FooterText
		{
			set { storage["FooterText"] = value; ChangedField("FooterText");}
			get 
			{ 
				object o = (object) storage["FooterText"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		public string Tag
		{
			set { storage["Tag"] = value; ChangedField("Tag");}
			get 
			{ 
				object o = (object) storage["Tag"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Unset reads as None.
		/// </summary>
		public AdhocReportConfigCustomView_DD CustomView
		{
			set { storage["CustomView"] = value.ToString(); ChangedField("CustomView");}
			get 
			{ 
				object o = (object) storage["CustomView"];
				return (o == null || o == DBNull.Value) ? AdhocReportConfigCustomView_DD.None : (AdhocReportConfigCustomView_DD) System.Enum.Parse(typeof (AdhocReportConfigCustomView_DD), o.ToString()) ;
			}
		}

		/// <summary>
		/// Unset reads as Default.
		/// </summary>
		public AdhocReportConfigForceFormat_DD ForceFormat
		{
			set { storage["ForceFormat"] = value.ToString(); ChangedField("ForceFormat");}
			get 
			{ 
				object o = (object) storage["ForceFormat"];
				return (o == null || o == DBNull.Value) ? AdhocReportConfigForceFormat_DD.Default : (AdhocReportConfigForceFormat_DD) System.Enum.Parse(typeof (AdhocReportConfigForceFormat_DD), o.ToString()) ;
			}
		}

		public bool ForceHTML
		{
			set { storage["ForceHTML"] = value; ChangedField("ForceHTML");}
			get 
			{ 
				object o = (object) storage["ForceHTML"];
				return (o == null || o == DBNull.Value) ? false : (bool) o;
			}
		}

		public double MarginLeft
		{
			set { storage["MarginLeft"] = value; ChangedField("MarginLeft");}
			get 
			{ 
				object o = (object) storage["MarginLeft"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		public double MarginRight
		{
			set { storage["MarginRight"] = value; ChangedField("MarginRight");}
			get 
			{ 
				object o = (object) storage["MarginRight"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		public double MarginTop
		{
			set { storage["MarginTop"] = value; ChangedField("MarginTop");}
			get 
			{ 
				object o = (object) storage["MarginTop"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		public double MarginBottom
		{
			set { storage["MarginBottom"] = value; ChangedField("MarginBottom");}
			get 
			{ 
				object o = (object) storage["MarginBottom"];
				return (o == null || o == DBNull.Value) ? 0 : (double) o;
			}
		}

		public AdhocReportConfigFilterPrepareScript FilterPrepareScript 
		{ 
			set { storage["FilterPrepareScript"] = value == null ? null : value.ExportData(); ChangedField("FilterPrepareScript");	}
			get
			{
				object o = storage["FilterPrepareScript"];
				return(o == null || o == DBNull.Value) ? null : new AdhocReportConfigFilterPrepareScript(o as IDataSource, false);				
			}
		}

		/// <summary>
		/// The underscore-prefixed fields use the same setters as the rest, so writing them also
		/// records a change.
		/// </summary>
		public string _CreatedBy
		{
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy");}
			get 
			{ 
				object o = (object) storage["_CreatedBy"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Unset dates read as Utility.NullDate, so callers should test against that value rather
		/// than against null.
		/// </summary>
		public DateTime _CreatedDate
		{
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate");}
			get 
			{ 
				object o = (object) storage["_CreatedDate"];
				return (o == null || o == DBNull.Value) ? Utility.NullDate : (DateTime) o;
			}
		}

		public string _ModifiedBy
		{
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy");}
			get 
			{ 
				object o = (object) storage["_ModifiedBy"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		public DateTime _ModifiedDate
		{
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate");}
			get 
			{ 
				object o = (object) storage["_ModifiedDate"];
				return (o == null || o == DBNull.Value) ? Utility.NullDate : (DateTime) o;
			}
		}

		/// <summary>
		/// ID is an ordinary string field here: setting it records a change like any other field,
		/// and an unset ID reads as an empty string.
		/// </summary>
		public string ID
		{
			set { storage["ID"] = value; ChangedField("ID");}
			get 
			{ 
				object o = (object) storage["ID"];
				return (o == null || o == DBNull.Value) ? "" : (string) o;
			}
		}

		/// <summary>
		/// Joins the given prefix and an identifier derived from Title with an underscore. A null
		/// ctype becomes empty, so GetName(null) returns an underscore followed by that identifier.
		/// Example: GetName("Report") with Title Sales gives Report_ followed by
		/// ReportConfig.GetIdentifier("Sales").
		/// </summary>
		public string GetName(string ctype)
		{
			return (ctype == null ? "" : ctype) + "_" + ReportConfig.GetIdentifier(Title);
		}

		/// <summary>
		/// Explicit interface member that forwards to the base single-argument import; it is
		/// separate from the two-argument override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) 
		{
			base.ImportData(data);
		}
	}
}
