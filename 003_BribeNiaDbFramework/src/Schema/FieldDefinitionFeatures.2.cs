/*
 * Gives typed access to one schema element's record, keeping every value in an XmlInfoSet keyed by
 * field name and tracking which fields have been set. Data enters through the constructors or
 * ImportData, which either copy or adopt a source and note which fields it carried. Each property
 * setter writes its key and then calls ChangedField, which marks the record Modified and adds the
 * name to a hidden Hashtable. GetChanges then copies only those keys into a fresh record. For
 * queries, the nested field tokens in Fields turn into name strings for QueryRequest.AddField, and
 * Pred builds comparison text for the scalar fields. Schema and SchemaElementName live on the
 * storage object, so storage must exist before they are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Each property below reads and writes one storage key. Code that writes storage directly and
	/// code that uses the properties therefore see the same data, but only the property setters and
	/// ChangedField record a change.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeatures")]
	public class FieldDefinitionFeatures : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionFeatures
	{

		/// <summary>
		/// Query request bound to this record's fields. AddField takes the typed field tokens from
		/// Fields, so callers pass a name from this schema rather than free text.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{

			public void AddField(FieldDefinitionFeatures.BaseField field, ZenriNex.AggregateType aggType)
			{
				// Fields may be null before the first call, so the list starts empty in that case;
				// otherwise the existing array is copied, since arrays cannot grow. Each call
				// allocates a new array, keeps earlier entries in order and does not check for
				// duplicates, so adding IsATask twice yields two references.
				List<ZenriNex.FieldReference> temp = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				// The implicit conversion on BaseField supplies the schema name, so Fields.ShowMap
				// becomes "ShowMap". A null field throws NullReferenceException inside that
				// conversion.
				var f = new FieldReference((string)field);
                f.AggregateType = aggType;
				temp.Add(f);
				// Assigning the new array back to Fields is what makes the added field part of the
				// request; changing temp alone would not.
				this.Fields = temp.ToArray();
			}

		}
		
		/// <summary>
		/// Carries one schema field name. The subclasses below add no members; each field gets its
		/// own type, while all of them convert to their name string.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BaseField {
			string field;
			public BaseField(string field) { this.field = field; }
			/// <summary>
			/// Lets a field token stand wherever a field name string is expected, as in AddField
			/// and IsPresent(BaseField).
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		
		
		
		
		/// <summary>
		/// There is one subclass per schema field of this element, and the matching static instance
		/// in Fields holds that field's name, for example a RealTimeUpdatesField holding
		/// "RealTimeUpdates".
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class RealTimeUpdatesField : BaseField {
			public RealTimeUpdatesField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class IsATaskField : BaseField {
			public IsATaskField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowCalendarField : BaseField {
			public ShowCalendarField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowMapField : BaseField {
			public ShowMapField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportAuditTrailField : BaseField {
			public SupportAuditTrailField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowModDatesField : BaseField {
			public ShowModDatesField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsRemindersField : BaseField {
			public SupportsRemindersField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsVersionControlField : BaseField {
			public SupportsVersionControlField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsVersionWorkflowField : BaseField {
			public SupportsVersionWorkflowField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsRatingField : BaseField {
			public SupportsRatingField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsReviewField : BaseField {
			public SupportsReviewField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class AllowCommentsField : BaseField {
			public AllowCommentsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportForumField : BaseField {
			public SupportForumField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportRSSField : BaseField {
			public SupportRSSField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsTagsField : BaseField {
			public SupportsTagsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowChartsField : BaseField {
			public ShowChartsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowTreeChartField : BaseField {
			public ShowTreeChartField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsPositioningField : BaseField {
			public SupportsPositioningField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ProvidesTicklerReportField : BaseField {
			public ProvidesTicklerReportField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class SupportsWikiField : BaseField {
			public SupportsWikiField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowLinksField : BaseField {
			public ShowLinksField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class RequiresDigitalSignatureField : BaseField {
			public RequiresDigitalSignatureField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ShowCountFilterField : BaseField {
			public ShowCountFilterField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class AssignableField : BaseField {
			public AssignableField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class KanbanViewField : BaseField {
			public KanbanViewField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class TagOptionsField : BaseField {
			public TagOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class CalendarOptionsField : BaseField {
			public CalendarOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class MapOptionsField : BaseField {
			public MapOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class ChartOptionsField : BaseField {
			public ChartOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class TicklerOptionsField : BaseField {
			public TicklerOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class CompositeListField : BaseField {
			public CompositeListField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class GanttChartOptionsField : BaseField {
			public GanttChartOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class TreeChartOptionsField : BaseField {
			public TreeChartOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class LinkFieldsField : BaseField {
			public LinkFieldsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class AuditTrailOptionsField : BaseField {
			public AuditTrailOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class AssignmentOptionsField : BaseField {
			public AssignmentOptionsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class VersionWorkflowSettingsField : BaseField {
			public VersionWorkflowSettingsField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class KanbanOptionsField : BaseField {
			public KanbanOptionsField(string a) : base(a) {}
		}

		/// <summary>
		/// The leading-underscore fields and ID follow the same pattern. Their strings keep the
		/// underscore because each one must equal the storage key used by the property of the same
		/// name.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base(a) {}
		}

		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField : BaseField {
			public IDField(string a) : base(a) {}
		}


		
		
		
		
		/// <summary>
		/// Holds one comparison as plain text. Nothing here parses or checks the text; it is only
		/// built by the Pred methods.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate {
			public string Text;
		}

		/// <summary>
		/// Builds text predicates, one per scalar property; the option-object fields listed in
		/// Fields have no builder. Each method writes "Name =" followed by the value wrapped in
		/// delim, which is empty for bool and a double quote for string and DateTime.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred {
			/// <summary>
			/// Example: RealTimeUpdates(true) gives the text RealTimeUpdates =True, because
			/// bool.ToString returns True or False with a capital letter and delim adds nothing.
			/// </summary>
			public static Predicate RealTimeUpdates(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "RealTimeUpdates =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate IsATask(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "IsATask =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowCalendar(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowCalendar =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowMap(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowMap =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportAuditTrail(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportAuditTrail =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowModDates(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowModDates =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsReminders(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsReminders =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsVersionControl(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsVersionControl =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsVersionWorkflow(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsVersionWorkflow =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsRating(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsRating =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsReview(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsReview =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate AllowComments(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "AllowComments =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportForum(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportForum =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportRSS(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportRSS =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsTags(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsTags =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowCharts(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowCharts =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowTreeChart(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowTreeChart =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsPositioning(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsPositioning =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ProvidesTicklerReport(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ProvidesTicklerReport =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SupportsWiki(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "SupportsWiki =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ShowLinks(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "ShowLinks =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate RequiresDigitalSignature(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "RequiresDigitalSignature =" + delim + val.ToString() + delim;
				return p;
			}
			/// <summary>
			/// String values are wrapped in double quotes, so ShowCountFilter("open") gives
			/// ShowCountFilter ="open". The value is inserted as is, and a null val throws
			/// NullReferenceException at val.ToString().
			/// </summary>
			public static Predicate ShowCountFilter(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "ShowCountFilter =" + delim + val.ToString() + delim;
				return p;
			}
			/// <summary>
			/// Takes a string rather than the enum type of the Assignable property. Callers pass
			/// the stored text form, such as "No", which is what the property setter writes.
			/// </summary>
			public static Predicate Assignable(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "Assignable =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate KanbanView(bool val)
			{
				string delim = "";
				Predicate p = new Predicate();
				p.Text = "KanbanView =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _CreatedBy(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return p;
			}
			/// <summary>
			/// The date is formatted by DateTime.ToString under the current culture and placed
			/// between double quotes, so the resulting text depends on the thread's culture
			/// settings.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ID(string val)
			{
				string delim = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + delim + val.ToString() + delim;
				return p;
			}
		}

		/// <summary>
		/// Shared field tokens, one per property of this class, each named exactly as its storage
		/// key. Pass these to QueryRequest.AddField or IsPresent instead of typing names by hand.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields {
			public static RealTimeUpdatesField RealTimeUpdates = new RealTimeUpdatesField("RealTimeUpdates");
			public static IsATaskField IsATask = new IsATaskField("IsATask");
			public static ShowCalendarField ShowCalendar = new ShowCalendarField("ShowCalendar");
			public static ShowMapField ShowMap = new ShowMapField("ShowMap");
			public static SupportAuditTrailField SupportAuditTrail = new SupportAuditTrailField("SupportAuditTrail");
			public static ShowModDatesField ShowModDates = new ShowModDatesField("ShowModDates");
			public static SupportsRemindersField SupportsReminders = new SupportsRemindersField("SupportsReminders");
			public static SupportsVersionControlField SupportsVersionControl = new SupportsVersionControlField("SupportsVersionControl");
			public static SupportsVersionWorkflowField SupportsVersionWorkflow = new SupportsVersionWorkflowField("SupportsVersionWorkflow");
			public static SupportsRatingField SupportsRating = new SupportsRatingField("SupportsRating");
			public static SupportsReviewField SupportsReview = new SupportsReviewField("SupportsReview");
			public static AllowCommentsField AllowComments = new AllowCommentsField("AllowComments");
			public static SupportForumField SupportForum = new SupportForumField("SupportForum");
			public static SupportRSSField SupportRSS = new SupportRSSField("SupportRSS");
			public static SupportsTagsField SupportsTags = new SupportsTagsField("SupportsTags");
			public static ShowChartsField ShowCharts = new ShowChartsField("ShowCharts");
			public static ShowTreeChartField ShowTreeChart = new ShowTreeChartField("ShowTreeChart");
			public static SupportsPositioningField SupportsPositioning = new SupportsPositioningField("SupportsPositioning");
			public static ProvidesTicklerReportField ProvidesTicklerReport = new ProvidesTicklerReportField("ProvidesTicklerReport");
			public static SupportsWikiField SupportsWiki = new SupportsWikiField("SupportsWiki");
			public static ShowLinksField ShowLinks = new ShowLinksField("ShowLinks");
			public static RequiresDigitalSignatureField RequiresDigitalSignature = new RequiresDigitalSignatureField("RequiresDigitalSignature");
			public static ShowCountFilterField ShowCountFilter = new ShowCountFilterField("ShowCountFilter");
			public static AssignableField Assignable = new AssignableField("Assignable");
			public static KanbanViewField KanbanView = new KanbanViewField("KanbanView");
			public static TagOptionsField TagOptions = new TagOptionsField("TagOptions");
			public static CalendarOptionsField CalendarOptions = new CalendarOptionsField("CalendarOptions");
			public static MapOptionsField MapOptions = new MapOptionsField("MapOptions");
			public static ChartOptionsField ChartOptions = new ChartOptionsField("ChartOptions");
			public static TicklerOptionsField TicklerOptions = new TicklerOptionsField("TicklerOptions");
			public static CompositeListField CompositeList = new CompositeListField("CompositeList");
			public static GanttChartOptionsField GanttChartOptions = new GanttChartOptionsField("GanttChartOptions");
			public static TreeChartOptionsField TreeChartOptions = new TreeChartOptionsField("TreeChartOptions");
			public static LinkFieldsField LinkFields = new LinkFieldsField("LinkFields");
			public static AuditTrailOptionsField AuditTrailOptions = new AuditTrailOptionsField("AuditTrailOptions");
			public static AssignmentOptionsField AssignmentOptions = new AssignmentOptionsField("AssignmentOptions");
			public static VersionWorkflowSettingsField VersionWorkflowSettings = new VersionWorkflowSettingsField("VersionWorkflowSettings");
			public static KanbanOptionsField KanbanOptions = new KanbanOptionsField("KanbanOptions");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Storage key under which ChangedField keeps its Hashtable of changed field names. It
		/// differs from every name in Fields, so it cannot clash with a property's key. ImportData
		/// also passes it to XmlInfoSet.ImportData along with the source.
		/// </summary>
		private const string ChangedFieldsID= "___ChangedFields";
		/// <summary>
		/// Set to true on the record that GetChanges returns, marking it as holding only the
		/// changed fields.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Host taken from the repository. Only the repository constructor assigns it, and uses it
		/// there to look up the schema.
		/// </summary>
		private IQueryEngineHost host;

		/// <summary>
		/// Creates an empty record bound to this element's schema. storage is created first because
		/// the Schema and SchemaElementName setters write into it.
		/// </summary>
		public FieldDefinitionFeatures(ZenriNex.IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionFeatures";
			this.App = app;
		}
		
		/// <summary>
		/// Binds to a given schema and element without a repository, so host and App stay unset.
		/// GetChanges uses this constructor to build its result.
		/// </summary>
		public FieldDefinitionFeatures(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public FieldDefinitionFeatures(){}

		/// <summary>
		/// Copies by default, so this record gets its own XmlInfoSet instead of adopting the source
		/// object.
		/// </summary>
		public FieldDefinitionFeatures(IDataSource source) : this(source, true) {}

		public FieldDefinitionFeatures(IDataSource source, bool copy)
		{
			// A fresh storage must exist before ImportData runs, because its copy branch reads
			// Schema and SchemaElementName from the current storage.
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			// Schema and element name are set after the import so they land on whichever storage
			// ImportData installed. The source must implement IProvidesSchema, or these casts
			// throw InvalidCastException.
			this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
		}

		/// <summary>
		/// Builds a new record holding only the fields named in the changed-field table. Example:
		/// after ShowMap = true and ID = "x", the result holds just ShowMap and ID. Its
		/// initializedFields is empty, so IsPresent is false for every field on it, and its own
		/// change-status and changed-field keys are not written here.
		/// </summary>
		public FieldDefinitionFeatures GetChanges()
		{
			FieldDefinitionFeatures changesOnly = new FieldDefinitionFeatures(Schema, Schema.FindElement(SchemaElementName));
			changesOnly.ChangesOnly = true;

			// A status of 0 means nothing was recorded, so the empty record is returned without
			// looking for the table.
			if (ChangeStatus == 0) return changesOnly;

			// The status can be nonzero while the table is absent, for example when ChangeStatus
			// was assigned directly, so the key is checked before the cast.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changed = (Hashtable)storage[ChangedFieldsID];
				// Values are copied key by key exactly as stored, which for option fields means
				// the exported objects written by their setters.
				foreach (string s in changed.Keys) changesOnly.storage[s] = storage[s];
				return changesOnly;
			}
			return changesOnly;
		}

		/// <summary>
		/// Kept in storage under its own key rather than as a field, so it goes with storage when
		/// ImportData adopts or replaces it. A missing key reads as 0, the value GetChanges treats
		/// as unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				return (storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : 0);
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		/// <summary>
		/// Explicit interface member that passes straight to the base export. The option-property
		/// setters reach this kind of member by casting their values to ISupportsSaxda.
		/// </summary>
		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// Names of the schema fields that had data at import time. Only ImportData adds to it and
		/// nothing here clears it, so property setters do not mark fields present, and names from
		/// an earlier import remain after a later one.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// Reports whether the field came in with imported data, not whether it now holds a value.
		/// A field set through its property after the import is not present unless the import
		/// carried it.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks the schema up through the host on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeatures"); 
		}

		/// <summary>
		/// Same lookup as GetCType followed by FindField, so the result for an unknown name is
		/// whatever FindField returns.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeatures").FindField(fieldName); 
		}
		

		/// <summary>
		/// Loads data either by copying it or by adopting the object, then records which fields the
		/// source actually carries.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Only node data sources are accepted. Anything else fails with InvalidCastException
			// before storage is touched.
			if (data is ZenriNex.IDataSourceNode == false)
				throw new InvalidCastException();
			if (copyData)
			{
				// The copy takes Schema and SchemaElementName from the current storage, so storage
				// must already be set when copyData is true; the constructors above create it
				// first for this reason.
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData((ZenriNex.IDataSourceNode)data, ChangedFieldsID);
				this.storage = newStorage;
			}
			else
				this.storage = (XmlInfoSet)data;

			// Presence is judged from the source's schema and element, not this record's. A field
			// counts when GetChildData returns non-null for its name, so a source with data only
			// for ShowMap and ID adds just those two names.
			ZenriNex.Schema.ComplexType ct = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
			foreach (ZenriNex.Schema.ElementField f in ct.Fields.Values)
				if (data.GetChildData(f.Name) != null)
					initializedFields[f.Name] = true;
		}

		/// <summary>
		/// The schema is stored on storage itself, so replacing storage in ImportData also replaces
		/// the schema unless it is set again afterwards.
		/// </summary>
		public override ZenriNex.Schema Schema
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

		/// <summary>
		/// Called by every property setter after it writes its value. It sets the status to
		/// Modified, creates the changed-name table on first use when the key is missing or DBNull,
		/// and marks the name. Setting the same field twice leaves one entry, because the Hashtable
		/// key is simply overwritten.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Modified;

			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable temp = (Hashtable)storage[ChangedFieldsID];
			temp[fieldName] = true;
		}

		/// <summary>
		/// Returns a new services object for the repository's host on every call.
		/// </summary>
		public FieldDefinitionFeaturesTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new FieldDefinitionFeaturesTypeServices(app.Host);
		}

		/// <summary>
		/// Bool properties read a missing or DBNull value as false; otherwise they unbox the stored
		/// object, which throws InvalidCastException if it is not a bool. Each setter writes its
		/// key and then calls ChangedField, so the change appears in GetChanges.
		/// </summary>
		public bool RealTimeUpdates
		{
			get
			{
				object temp = storage["RealTimeUpdates"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["RealTimeUpdates"] = value;
				this.ChangedField("RealTimeUpdates");
			}
		}

		public bool IsATask
		{
			get
			{
				object temp = storage["IsATask"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["IsATask"] = value;
				this.ChangedField("IsATask");
			}
		}

		public bool ShowCalendar
		{
			get
			{
				object temp = storage["ShowCalendar"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowCalendar"] = value;
				this.ChangedField("ShowCalendar");
			}
		}

		public bool ShowMap
		{
			get
			{
				object temp = storage["ShowMap"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowMap"] = value;
				this.ChangedField("ShowMap");
			}
		}

		public bool SupportAuditTrail
		{
			get
			{
				object temp = storage["SupportAuditTrail"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportAuditTrail"] = value;
				this.ChangedField("SupportAuditTrail");
			}
		}

		public bool ShowModDates
		{
			get
			{
				object temp = storage["ShowModDates"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowModDates"] = value;
				this.ChangedField("ShowModDates");
			}
		}

		public bool SupportsReminders
		{
			get
			{
				object temp = storage["SupportsReminders"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsReminders"] = value;
				this.ChangedField("SupportsReminders");
			}
		}

		public bool SupportsVersionControl
		{
			get
			{
				object temp = storage["SupportsVersionControl"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsVersionControl"] = value;
				this.ChangedField("SupportsVersionControl");
			}
		}

		public bool SupportsVersionWorkflow
		{
			get
			{
				object temp = storage["SupportsVersionWorkflow"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsVersionWorkflow"] = value;
				this.ChangedField("SupportsVersionWorkflow");
			}
		}

		public bool SupportsRating
		{
			get
			{
				object temp = storage["SupportsRating"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsRating"] = value;
				this.ChangedField("SupportsRating");
			}
		}

		public bool SupportsReview
		{
			get
			{
				object temp = storage["SupportsReview"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsReview"] = value;
				this.ChangedField("SupportsReview");
			}
		}

		public bool AllowComments
		{
			get
			{
				object temp = storage["AllowComments"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["AllowComments"] = value;
				this.ChangedField("AllowComments");
			}
		}

		public bool SupportForum
		{
			get
			{
				object temp = storage["SupportForum"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportForum"] = value;
				this.ChangedField("SupportForum");
			}
		}

		public bool SupportRSS
		{
			get
			{
				object temp = storage["SupportRSS"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportRSS"] = value;
				this.ChangedField("SupportRSS");
			}
		}

		public bool SupportsTags
		{
			get
			{
				object temp = storage["SupportsTags"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsTags"] = value;
				this.ChangedField("SupportsTags");
			}
		}

		public bool ShowCharts
		{
			get
			{
				object temp = storage["ShowCharts"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowCharts"] = value;
				this.ChangedField("ShowCharts");
			}
		}

		public bool ShowTreeChart
		{
			get
			{
				object temp = storage["ShowTreeChart"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowTreeChart"] = value;
				this.ChangedField("ShowTreeChart");
			}
		}

		public bool SupportsPositioning
		{
			get
			{
				object temp = storage["SupportsPositioning"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsPositioning"] = value;
				this.ChangedField("SupportsPositioning");
			}
		}

		public bool ProvidesTicklerReport
		{
			get
			{
				object temp = storage["ProvidesTicklerReport"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ProvidesTicklerReport"] = value;
				this.ChangedField("ProvidesTicklerReport");
			}
		}

		public bool SupportsWiki
		{
			get
			{
				object temp = storage["SupportsWiki"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["SupportsWiki"] = value;
				this.ChangedField("SupportsWiki");
			}
		}

		public bool ShowLinks
		{
			get
			{
				object temp = storage["ShowLinks"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["ShowLinks"] = value;
				this.ChangedField("ShowLinks");
			}
		}

		public bool RequiresDigitalSignature
		{
			get
			{
				object temp = storage["RequiresDigitalSignature"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["RequiresDigitalSignature"] = value;
				this.ChangedField("RequiresDigitalSignature");
			}
		}

		/// <summary>
		/// String properties read a missing value as an empty string. Setting null stores null,
		/// which then reads back as an empty string.
		/// </summary>
		public string ShowCountFilter
		{
			get
			{
				object temp = storage["ShowCountFilter"];
				if (temp == null || temp == System.DBNull.Value) return "";
				return (string)temp;
			}
			set
			{
				storage["ShowCountFilter"] = value;
				this.ChangedField("ShowCountFilter");
			}
		}

		/// <summary>
		/// Stored as the enum member name, such as "No", and parsed back with Enum.Parse on read,
		/// which throws ArgumentException for text that names no member. A missing value reads as
		/// No.
		/// </summary>
		public FieldDefinitionFeaturesAssignable_DD Assignable
		{
			get
			{
				object temp = storage["Assignable"];
				if (temp == null || temp == System.DBNull.Value) return FieldDefinitionFeaturesAssignable_DD.No;
				return (FieldDefinitionFeaturesAssignable_DD)Enum.Parse(typeof(FieldDefinitionFeaturesAssignable_DD), temp.ToString());
			}
			set
			{
				storage["Assignable"] = value.ToString();
				this.ChangedField("Assignable");
			}
		}

		public bool KanbanView
		{
			get
			{
				object temp = storage["KanbanView"];
				if (temp == null || temp == System.DBNull.Value) return false;
				return (bool)temp;
			}
			set
			{
				storage["KanbanView"] = value;
				this.ChangedField("KanbanView");
			}
		}

		/// <summary>
		/// Option objects are stored as the result of their ExportData and wrapped anew on every
		/// read. The read passes false for copy, the same flag that makes this class's ImportData
		/// use the given storage instead of copying it. Setting null stores null, which reads back
		/// as null, and a stored value that is not an IDataSource reaches the wrapper as null
		/// through the as cast.
		/// </summary>
		public FieldDefinitionFeaturesTagOptions TagOptions
		{
			get
			{
				object temp = storage["TagOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesTagOptions(temp as IDataSource, false);
			}
			set
			{
				storage["TagOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("TagOptions");
			}
		}

		public FieldDefinitionFeaturesCalendarOptions CalendarOptions
		{
			get
			{
				object temp = storage["CalendarOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesCalendarOptions(temp as IDataSource, false);
			}
			set
			{
				storage["CalendarOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("CalendarOptions");
			}
		}

		public FieldDefinitionFeaturesMapOptions MapOptions
		{
			get
			{
				object temp = storage["MapOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesMapOptions(temp as IDataSource, false);
			}
			set
			{
				storage["MapOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("MapOptions");
			}
		}

		public FieldDefinitionFeaturesChartOptionsSequence ChartOptions
		{
			get
			{
				object temp = storage["ChartOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesChartOptionsSequence(temp as IDataSource, false);
			}
			set
			{
				storage["ChartOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("ChartOptions");
			}
		}

		public FieldDefinitionFeaturesTicklerOptionsSequence TicklerOptions
		{
			get
			{
				object temp = storage["TicklerOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesTicklerOptionsSequence(temp as IDataSource, false);
			}
			set
			{
				storage["TicklerOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("TicklerOptions");
			}
		}

		public FieldDefinitionFeaturesCompositeList CompositeList
		{
			get
			{
				object temp = storage["CompositeList"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesCompositeList(temp as IDataSource, false);
			}
			set
			{
				storage["CompositeList"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("CompositeList");
			}
		}

		public FieldDefinitionFeaturesGanttChartOptions GanttChartOptions
		{
			get
			{
				object temp = storage["GanttChartOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesGanttChartOptions(temp as IDataSource, false);
			}
			set
			{
				storage["GanttChartOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("GanttChartOptions");
			}
		}

		public FieldDefinitionFeaturesTreeChartOptions TreeChartOptions
		{
			get
			{
				object temp = storage["TreeChartOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesTreeChartOptions(temp as IDataSource, false);
			}
			set
			{
				storage["TreeChartOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("TreeChartOptions");
			}
		}

		public FieldDefinitionFeaturesLinkFieldsSequence LinkFields
		{
			get
			{
				object temp = storage["LinkFields"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesLinkFieldsSequence(temp as IDataSource, false);
			}
			set
			{
				storage["LinkFields"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("LinkFields");
			}
		}

		public FieldDefinitionFeaturesAuditTrailOptions AuditTrailOptions
		{
			get
			{
				object temp = storage["AuditTrailOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesAuditTrailOptions(temp as IDataSource, false);
			}
			set
			{
				storage["AuditTrailOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("AuditTrailOptions");
			}
		}

		public FieldDefinitionFeaturesAssignmentOptions AssignmentOptions
		{
			get
			{
				object temp = storage["AssignmentOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesAssignmentOptions(temp as IDataSource, false);
			}
			set
			{
				storage["AssignmentOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("AssignmentOptions");
			}
		}

		public FieldDefinitionFeaturesVersionWorkflowSettings VersionWorkflowSettings
		{
			get
			{
				object temp = storage["VersionWorkflowSettings"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesVersionWorkflowSettings(temp as IDataSource, false);
			}
			set
			{
				storage["VersionWorkflowSettings"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("VersionWorkflowSettings");
			}
		}

		public FieldDefinitionFeaturesKanbanOptionsSequence KanbanOptions
		{
			get
			{
				object temp = storage["KanbanOptions"];
				if (temp == null || temp == System.DBNull.Value) return null;
				return new FieldDefinitionFeaturesKanbanOptionsSequence(temp as IDataSource, false);
			}
			set
			{
				storage["KanbanOptions"] = (value == null) ? null : ((ISupportsSaxda) value).ExportData();
				this.ChangedField("KanbanOptions");
			}
		}

		/// <summary>
		/// Follows the same string pattern as ShowCountFilter. Nothing in this class fills it in;
		/// it changes only when set through this property or written into storage.
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object temp = storage["_CreatedBy"];
				if (temp == null || temp == System.DBNull.Value) return "";
				return (string)temp;
			}
			set
			{
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// Date properties read a missing or DBNull value as Utility.NullDate, so callers detect
		/// absence by comparing against that value.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object temp = storage["_CreatedDate"];
				if (temp == null || temp == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)temp;
			}
			set
			{
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object temp = storage["_ModifiedBy"];
				if (temp == null || temp == System.DBNull.Value) return "";
				return (string)temp;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		public DateTime _ModifiedDate
		{
			get
			{
				object temp = storage["_ModifiedDate"];
				if (temp == null || temp == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)temp;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get
			{
				object temp = storage["ID"];
				if (temp == null || temp == System.DBNull.Value) return "";
				return (string)temp;
			}
			set
			{
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

		
		/// <summary>
		/// Explicit interface import that calls the base one-argument ImportData, not the
		/// two-argument override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
