/*
 * Wraps one record of a schema-described element, keeping every field value in an XmlInfoSet keyed
 * by field name. Typed properties read that storage with a default for missing or DBNull values;
 * each setter also calls ChangedField, which sets the change status to Updated and adds the name
 * to a Hashtable kept inside storage under "___ChangedFields". GetChanges uses that table to build
 * a second instance that holds only the changed values. ImportData either copies a data source or
 * adopts it as storage, and records which schema fields it held so that IsPresent can answer
 * later. Nested helpers give per-field name objects, text predicates and query field lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated ()]
	[XmlType (Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationHowToEntryStage")]
	public class ApplicationHowToEntryStage : BaseNode, IProvidesSchema, ISupportsSaxda, IApplicationHowToEntryStage
	{
		/// <summary>
		/// Storage key for the table of changed field names, so the table lives inside storage
		/// beside the values. ImportData also passes it to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// GetChanges sets this to true on the instance it returns.
		/// </summary>
		public bool ChangesOnly = false;
		/// <summary>
		/// Assigned only by the repository constructor; the other constructors leave it null.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Names of fields that were non-null in the imported source, each mapped to true. Setters
		/// never add to it, so a field assigned later still reports not present. Nothing clears it,
		/// so repeated imports add to the set.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable ();
			
		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are assigned, because both
		/// properties write through to storage. The schema is found on the host by this type's
		/// namespace constant.
		/// </summary>
		public ApplicationHowToEntryStage (IApplicationRepository app)
			{
			storage = new XmlInfoSet ();
			this.host = app.Host;
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationHowToEntryStage";
			this.App = app;
		}
		/// <summary>
		/// Used by GetChanges to make an empty sibling with the same schema and element. It sets no
		/// host and no App.
		/// </summary>
		public ApplicationHowToEntryStage (Schema schema, Schema.ComplexType ctype)
			{
			this.storage = new XmlInfoSet ();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Unlike the other constructors, this one does not create storage.
		/// </summary>
		public ApplicationHowToEntryStage ()
			{}
		
		/// <summary>
		/// Copies the source by default.
		/// </summary>
		public ApplicationHowToEntryStage (IDataSource source) : this (source, true)
			{}
		/// <summary>
		/// ImportData runs before Schema is set from the source, so in copy mode the copy is tagged
		/// with whatever this.Schema holds at that moment. In non-copy mode storage is the source
		/// itself, so the two lines below write its own values back onto it.
		/// </summary>
		public ApplicationHowToEntryStage (IDataSource source, bool copy)
			{
			this.storage = new XmlInfoSet ();
			this.ImportData (source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Returns an empty instance when the status is Nochange. Otherwise it copies only the keys
		/// listed in the changed-fields table: after setting Title and FollowLink, the result holds
		/// just those two values. The status and the table are not copied. If the status was set
		/// directly and no table exists, the result is also empty.
		/// </summary>
		public ApplicationHowToEntryStage GetChanges ()
			{
			ApplicationHowToEntryStage changes = new ApplicationHowToEntryStage (this.Schema, this.Schema.FindElement (SchemaElementName));
			changes.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Nochange)
				return changes;
			if (storage.Contains (ChangedFieldsID))
				{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in changedFields.Keys)
					changes.storage[key] = storage[key];
				return changes;
			}
			return changes;
		}
		/// <summary>
		/// Kept in storage under "___ChangeStatus", so it moves with storage when ImportData
		/// replaces it. A missing key reads as Nochange.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
				{
				if (!storage.Contains ("___ChangeStatus"))
					return ChangeStatus.Nochange;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}
		/// <summary>
		/// Explicit ISupportsSaxda export that delegates to the base class.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData ()
			{
			return base.ExportData ();
		}
		/// <summary>
		/// The implicit BaseField-to-string conversion turns a typed field marker into its name.
		/// </summary>
		public bool IsPresent (BaseField field)
			{ return IsPresent ((string)field); }
		
		/// <summary>
		/// True only for names that ImportData found non-null in its source.
		/// </summary>
		public bool IsPresent (string fieldName)
			{
			return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Static lookup through the host's schema. It needs an AppObjects value, not an instance
		/// of this class.
		/// </summary>
		public static Schema.ComplexType GetCType (AppObjects app)
            {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStage");
		}
		public static Schema.ElementField GetFieldDef (AppObjects app, string fieldName)
            {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHowToEntryStage").FindField(fieldName);
		}
		/// <summary>
		/// Accepts only IDataSourceNode and throws InvalidCastException for anything else. With
		/// copyData, a new XmlInfoSet tagged with this instance's schema and element name receives
		/// the data. Without it, the source is cast to XmlInfoSet and shared, so later setters
		/// write into the caller's object.
		/// </summary>
		public override void ImportData (IDataSource data, bool copyData)
			{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException ();
			if (copyData)
				{
				XmlInfoSet iSet = new XmlInfoSet();
				iSet.Schema = this.Schema;
				iSet.SchemaElementName = this.SchemaElementName;
				iSet.ImportData (data as IDataSourceNode, ApplicationHowToEntryStage.ChangedFieldsID);
				storage = iSet;
			}
			else
				storage = (XmlInfoSet) data;

			// Set attributes to indicate which fields are actually present in the data source.

			Schema.ComplexType ctype = ((IProvidesSchema) data).Schema.FindElement (((IProvidesSchema) data).SchemaElementName);

			// The field list comes from the source's own schema and element, not from this
			// instance's.
			foreach (Schema.ElementField field in ctype.Fields.Values)
				{
				string fieldName = field.Name;
				if (data.GetChildData (fieldName) != null)
					initializedFields[fieldName] = true;
			}
		}
		/// <summary>
		/// Because this forwards to storage, replacing storage in ImportData also replaces the
		/// Schema value that is seen.
		/// </summary>
		public override Schema Schema
		{
			get { return this.storage.Schema; }
			set { this.storage.Schema = value; }
		}
		public override string SchemaElementName
		{
			get { return this.storage.SchemaElementName; }
			set { this.storage.SchemaElementName = value; }
		}
		/// <summary>
		/// Every property setter calls this after writing its value. It marks the record Updated
		/// even when the new value equals the old one. The table is created lazily when it is
		/// missing or DBNull. Repeated calls for the same name only set the same key again.
		/// </summary>
		public override void ChangedField (string fieldName)
			{
			this.ChangeStatus = ChangeStatus.Updated;
			if (storage[ApplicationHowToEntryStage.ChangedFieldsID] == System.DBNull.Value ||
			   storage[ApplicationHowToEntryStage.ChangedFieldsID] == null)
				storage[ApplicationHowToEntryStage.ChangedFieldsID] = new Hashtable ();
			System.Collections.Hashtable	changedFields = (Hashtable) storage[ApplicationHowToEntryStage.ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		/// <summary>
		/// Builds a new services object from the repository's host on each call.
		/// </summary>
		public ApplicationHowToEntryStageTypeServices Services (IApplicationRepository app)
			{
			return new ApplicationHowToEntryStageTypeServices(app.Host);
		}
		/// <summary>
		/// String getters turn null and DBNull into "". The setter stores whatever it is given,
		/// null included, and null then reads back as "".
		/// </summary>
		public string ShortName
		{
			get
			{
				object __Value = this.storage["ShortName"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["ShortName"] = value;
				this.ChangedField("ShortName");
			}
		}
		public string Title
		{
			get
			{
				object __Value = this.storage["Title"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["Title"] = value;
				this.ChangedField("Title");
			}
		}
		/// <summary>
		/// Enum properties store the member name as a string and parse it back on read. A missing
		/// value reads as Information, and Enum.Parse throws on text that matches no member.
		/// </summary>
		public ApplicationsHowToEntryStageType_DD Type
		{
			get
			{
				object __Value = this.storage["Type"];
				if ((__Value == null) || (__Value is DBNull))
					return ApplicationsHowToEntryStageType_DD.Information;
				return (ApplicationsHowToEntryStageType_DD)Enum.Parse(typeof(ApplicationsHowToEntryStageType_DD), __Value.ToString());
			}
			set
			{
				this.storage["Type"] = value.ToString();
				this.ChangedField("Type");
			}
		}
		public string RelatedType
		{
			get
			{
				object __Value = this.storage["RelatedType"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["RelatedType"] = value;
				this.ChangedField("RelatedType");
			}
		}
		public string ReportToRun
		{
			get
			{
				object __Value = this.storage["ReportToRun"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["ReportToRun"] = value;
				this.ChangedField("ReportToRun");
			}
		}
		public string ActionToRun
		{
			get
			{
				object __Value = this.storage["ActionToRun"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["ActionToRun"] = value;
				this.ChangedField("ActionToRun");
			}
		}
		public string GlobalActionToRun
		{
			get
			{
				object __Value = this.storage["GlobalActionToRun"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["GlobalActionToRun"] = value;
				this.ChangedField("GlobalActionToRun");
			}
		}
		/// <summary>
		/// Bool getters read a missing value as false. The cast requires the stored object to be a
		/// boxed bool.
		/// </summary>
		public bool ManuallyProgress
		{
			get
			{
				object __Value = this.storage["ManuallyProgress"];
				if ((__Value == null) || (__Value is DBNull))
					return false;
				return (bool)__Value;
			}
			set
			{
				this.storage["ManuallyProgress"] = value;
				this.ChangedField("ManuallyProgress");
			}
		}
		/// <summary>
		/// A missing value reads as StayHere.
		/// </summary>
		public ApplicationsHowToEntryStageDirection_DD Direction
		{
			get
			{
				object __Value = this.storage["Direction"];
				if ((__Value == null) || (__Value is DBNull))
					return ApplicationsHowToEntryStageDirection_DD.StayHere;
				return (ApplicationsHowToEntryStageDirection_DD)Enum.Parse(typeof(ApplicationsHowToEntryStageDirection_DD), __Value.ToString());
			}
			set
			{
				this.storage["Direction"] = value.ToString();
				this.ChangedField("Direction");
			}
		}
		/// <summary>
		/// A missing value reads as NoChange.
		/// </summary>
		public ApplicationsHowToEntryStageHomeControl_DD HomeControl
		{
			get
			{
				object __Value = this.storage["HomeControl"];
				if ((__Value == null) || (__Value is DBNull))
					return ApplicationsHowToEntryStageHomeControl_DD.NoChange;
				return (ApplicationsHowToEntryStageHomeControl_DD)Enum.Parse(typeof(ApplicationsHowToEntryStageHomeControl_DD), __Value.ToString());
			}
			set
			{
				this.storage["HomeControl"] = value.ToString();
				this.ChangedField("HomeControl");
			}
		}
		public bool FollowLink
		{
			get
			{
				object __Value = this.storage["FollowLink"];
				if ((__Value == null) || (__Value is DBNull))
					return false;
				return (bool)__Value;
			}
			set
			{
				this.storage["FollowLink"] = value;
				this.ChangedField("FollowLink");
			}
		}
		public string RepeatToStage
		{
			get
			{
				object __Value = this.storage["RepeatToStage"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["RepeatToStage"] = value;
				this.ChangedField("RepeatToStage");
			}
		}
		public bool CanRepeat
		{
			get
			{
				object __Value = this.storage["CanRepeat"];
				if ((__Value == null) || (__Value is DBNull))
					return false;
				return (bool)__Value;
			}
			set
			{
				this.storage["CanRepeat"] = value;
				this.ChangedField("CanRepeat");
			}
		}
		public bool FlexibleFind
		{
			get
			{
				object __Value = this.storage["FlexibleFind"];
				if ((__Value == null) || (__Value is DBNull))
					return false;
				return (bool)__Value;
			}
			set
			{
				this.storage["FlexibleFind"] = value;
				this.ChangedField("FlexibleFind");
			}
		}
		public string Description
		{
			get
			{
				object __Value = this.storage["Description"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["Description"] = value;
				this.ChangedField("Description");
			}
		}
		/// <summary>
		/// Each read wraps the stored data source in a new sequence object with the copy flag
		/// false, and reads null when nothing is stored. The setter stores the sequence's exported
		/// data, or null.
		/// </summary>
		public ApplicationHowToEntryStageFieldsToCheckSequence FieldsToCheck
		{
			get
			{
				object __Value = this.storage["FieldsToCheck"];
				if ((__Value == null) || (__Value is DBNull))
					return null;
				return new ApplicationHowToEntryStageFieldsToCheckSequence(__Value as IDataSource, false);
			}
			set
			{
				this.storage["FieldsToCheck"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("FieldsToCheck");
			}
		}
		/// <summary>
		/// Works the same way as FieldsToCheck, with its own sequence type.
		/// </summary>
		public ApplicationHowToEntryStageRelatedTutorialsSequence RelatedTutorials
		{
			get
			{
				object __Value = this.storage["RelatedTutorials"];
				if ((__Value == null) || (__Value is DBNull))
					return null;
				return new ApplicationHowToEntryStageRelatedTutorialsSequence(__Value as IDataSource, false);
			}
			set
			{
				this.storage["RelatedTutorials"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("RelatedTutorials");
			}
		}
		public string FieldSource
		{
			get
			{
				object __Value = this.storage["FieldSource"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["FieldSource"] = value;
				this.ChangedField("FieldSource");
			}
		}
		/// <summary>
		/// A missing value reads as 0. The cast requires a boxed double.
		/// </summary>
		public double _Position
		{
			get
			{
				object __Value = this.storage["_Position"];
				if ((__Value == null) || (__Value is DBNull))
					return 0D;
				return (double)__Value;
			}
			set
			{
				this.storage["_Position"] = value;
				this.ChangedField("_Position");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object __Value = this.storage["_CreatedBy"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		/// <summary>
		/// A missing value reads as Utility.NullDate, not DateTime.MinValue.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object __Value = this.storage["_CreatedDate"];
				if ((__Value == null) || (__Value is DBNull))
					return Utility.NullDate;
				return (DateTime)__Value;
			}
			set
			{
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy
		{
			get
			{
				object __Value = this.storage["_ModifiedBy"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate
		{
			get
			{
				object __Value = this.storage["_ModifiedDate"];
				if ((__Value == null) || (__Value is DBNull))
					return Utility.NullDate;
				return (DateTime)__Value;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		public string ID
		{
			get
			{
				object __Value = this.storage["ID"];
				if ((__Value == null) || (__Value is DBNull))
					return "";
				return (string)__Value;
			}
			set
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		/// <summary>
		/// Explicit ISupportsSaxda import that calls the base class's one-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData (IDataSource data)
			{
			base.ImportData (data);
		}
	
		/// <summary>
		/// Query details for this element type.
		/// </summary>
		[CeliumGenerated ()]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array, or starts empty when it is null, appends one
			/// reference with the given aggregate, and assigns a new array. Each call grows Fields
			/// by one, and duplicates are kept.
			/// </summary>
			public void AddField (BaseField field, AggregateType aggType)
				{
				List<FieldReference> flds = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference newField = new FieldReference ((string)field);
				newField.AggregateType = aggType;
				flds.Add (newField);
				this.Fields = flds.ToArray ();
			}
		}
		/// <summary>
		/// Holds a field name. The implicit string conversion lets markers go wherever a name is
		/// expected; converting a null marker throws NullReferenceException.
		/// </summary>
		[CeliumGenerated ()]
		public class BaseField
		{
			private string field;
			public BaseField (string field)
				{ this.field = field; }
			public static implicit operator string (BaseField bf)
				{ return bf.field; }
		}
		/// <summary>
		/// Each field subclass only gives its field a distinct type; it holds nothing but the name
		/// passed in.
		/// </summary>
		[CeliumGenerated ()]
		public class ShortNameField : BaseField
		{ public ShortNameField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class TitleField : BaseField
		{ public TitleField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class TypeField : BaseField
		{ public TypeField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class RelatedTypeField : BaseField
		{ public RelatedTypeField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class ReportToRunField : BaseField
		{ public ReportToRunField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class ActionToRunField : BaseField
		{ public ActionToRunField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class GlobalActionToRunField : BaseField
		{ public GlobalActionToRunField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class ManuallyProgressField : BaseField
		{ public ManuallyProgressField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class DirectionField : BaseField
		{ public DirectionField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class HomeControlField : BaseField
		{ public HomeControlField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class FollowLinkField : BaseField
		{ public FollowLinkField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class RepeatToStageField : BaseField
		{ public RepeatToStageField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class CanRepeatField : BaseField
		{ public CanRepeatField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class FlexibleFindField : BaseField
		{ public FlexibleFindField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class DescriptionField : BaseField
		{ public DescriptionField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class FieldsToCheckField : BaseField
		{ public FieldsToCheckField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class RelatedTutorialsField : BaseField
		{ public RelatedTutorialsField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class FieldSourceField : BaseField
		{ public FieldSourceField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class _PositionField : BaseField
		{ public _PositionField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class _CreatedByField : BaseField
		{ public _CreatedByField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class _CreatedDateField : BaseField
		{ public _CreatedDateField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class _ModifiedByField : BaseField
		{ public _ModifiedByField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class _ModifiedDateField : BaseField
		{ public _ModifiedDateField (string a) : base (a) { } }
		[CeliumGenerated ()]
		public class IDField : BaseField
		{ public IDField (string a) : base (a) { } }
		
		/// <summary>
		/// Carries the built condition text only.
		/// </summary>
		[CeliumGenerated ()]
		public class Predicate
		{
			public string Text;
		}
		/// <summary>
		/// Each builder returns "Name =" followed by the value. String, enum-name and date values
		/// are wrapped in double quotes, while bool and double values are not: Title("Intro") gives
		/// Title ="Intro" and CanRepeat(true) gives CanRepeat =True. A null string argument throws
		/// on ToString.
		/// </summary>
		[CeliumGenerated ()]
		public class Pred
		{
			public static Predicate ShortName (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "ShortName =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate Title (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "Title =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate Type (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "Type =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate RelatedType (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "RelatedType =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate ReportToRun (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "ReportToRun =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate ActionToRun (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "ActionToRun =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate GlobalActionToRun (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "GlobalActionToRun =" + qChar + val.ToString () + qChar;
				return p;
			}

			/// <summary>
			/// No quotes are added, so bool.ToString() gives True or False.
			/// </summary>
			public static Predicate ManuallyProgress (bool val)
				{
				string qChar = "";
				Predicate p = new Predicate ();
				p.Text = "ManuallyProgress =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate Direction (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "Direction =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate HomeControl (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "HomeControl =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate FollowLink (bool val)
				{
				string qChar = "";
				Predicate p = new Predicate ();
				p.Text = "FollowLink =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate RepeatToStage (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "RepeatToStage =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate CanRepeat (bool val)
				{
				string qChar = "";
				Predicate p = new Predicate ();
				p.Text = "CanRepeat =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate FlexibleFind (bool val)
				{
				string qChar = "";
				Predicate p = new Predicate ();
				p.Text = "FlexibleFind =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate Description (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "Description =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate FieldSource (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "FieldSource =" + qChar + val.ToString () + qChar;
				return p;
			}

			/// <summary>
			/// Unquoted, and double.ToString() without a culture follows the current culture's
			/// decimal separator.
			/// </summary>
			public static Predicate _Position (double val)
				{
				string qChar = "";
				Predicate p = new Predicate ();
				p.Text = "_Position =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate _CreatedBy (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "_CreatedBy =" + qChar + val.ToString () + qChar;
				return p;
			}

			/// <summary>
			/// Quoted. DateTime.ToString() without a format uses the current culture's pattern, so
			/// the text varies by machine.
			/// </summary>
			public static Predicate _CreatedDate (DateTime val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "_CreatedDate =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate _ModifiedBy (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "_ModifiedBy =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate _ModifiedDate (DateTime val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "_ModifiedDate =" + qChar + val.ToString () + qChar;
				return p;
			}

			public static Predicate ID (string val)
				{
				string qChar = "\"";
				Predicate p = new Predicate ();
				p.Text = "ID =" + qChar + val.ToString () + qChar;
				return p;
			}
		}

		/// <summary>
		/// Shared marker instances whose names match the storage keys used by the properties above.
		/// Pass them to IsPresent or QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated ()]
		public class Fields
		{
			public static ShortNameField ShortName = new ShortNameField ("ShortName");
			public static TitleField Title = new TitleField ("Title");
			public static TypeField Type = new TypeField ("Type");
			public static RelatedTypeField RelatedType = new RelatedTypeField ("RelatedType");
			public static ReportToRunField ReportToRun = new ReportToRunField ("ReportToRun");
			public static ActionToRunField ActionToRun = new ActionToRunField ("ActionToRun");
			public static GlobalActionToRunField GlobalActionToRun = new GlobalActionToRunField ("GlobalActionToRun");
			public static ManuallyProgressField ManuallyProgress = new ManuallyProgressField ("ManuallyProgress");
			public static DirectionField Direction = new DirectionField ("Direction");
			public static HomeControlField HomeControl = new HomeControlField ("HomeControl");
			public static FollowLinkField FollowLink = new FollowLinkField ("FollowLink");
			public static RepeatToStageField RepeatToStage = new RepeatToStageField ("RepeatToStage");
			public static CanRepeatField CanRepeat = new CanRepeatField ("CanRepeat");
			public static FlexibleFindField FlexibleFind = new FlexibleFindField ("FlexibleFind");
			public static DescriptionField Description = new DescriptionField ("Description");
			public static FieldsToCheckField FieldsToCheck = new FieldsToCheckField ("FieldsToCheck");
			public static RelatedTutorialsField RelatedTutorials = new RelatedTutorialsField ("RelatedTutorials");
			public static FieldSourceField FieldSource = new FieldSourceField ("FieldSource");
			public static _PositionField _Position = new _PositionField ("_Position");
			public static _CreatedByField _CreatedBy = new _CreatedByField ("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField ("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
			public static IDField ID = new IDField ("ID");
		}
	}
	/// <summary>
	/// Holds a query host for the entry type.
	/// </summary>
	[CeliumGenerated ()]
	public class ApplicationHowToEntryTypeServices
	{
		/// <summary>
		/// Creates a new instance on each call rather than caching one.
		/// </summary>
		public static ApplicationHowToEntryTypeServices Instance (AppObjects app)
			{ return new ApplicationHowToEntryTypeServices (app.Host); }
		private IQueryEngineHost host;
		public ApplicationHowToEntryTypeServices (IQueryEngineHost host)
			{ this.host = host; }
	}
}
