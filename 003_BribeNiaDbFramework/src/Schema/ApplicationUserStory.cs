/*
 * Wraps an XmlInfoSet storage node for a user story record and gives it typed properties with
 * change tracking. Getters read storage by field name and turn null or DBNull into a default
 * value. Setters write the value and then call ChangedField, which marks the record Updated and
 * adds the field name to a Hashtable kept inside storage under ChangedFieldsID. GetChanges builds
 * a node that holds only the fields listed in that Hashtable. ImportData either copies or adopts a
 * source node and records which schema fields the source carried, and IsPresent answers from that
 * record. Nested types supply field-name tokens, predicate text builders and query field lists.
 */
#pragma warning disable 168
#pragma warning disable 219
using System;

using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// ApplicationUserStory Type Invariant reperesentation.
	///
	/// </summary>
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationUserStory")]
	[CeliumGeneratedAttribute()]
	public class ApplicationUserStory : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IApplicationUserStory
	{
		// name of the member that stores the names of all known fields.
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Set to true on nodes returned by GetChanges; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;

		/// <summary>
		/// Assigned only by the constructor that takes an application repository.
		/// </summary>
		private ZenriNex.IQueryEngineHost host;

		/// <summary>
		/// Names of fields that ImportData found holding non-null data. Property setters never add
		/// to it, so a field set through a property after construction is not reported by
		/// IsPresent.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public ApplicationUserStory(ZenriNex.IApplicationRepository app)
		{
			// Storage is created first because the Schema and SchemaElementName setters write into
			// it.
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");

			SchemaElementName = "ApplicationUserStory";
			App = app;

		}

		/// <summary>
		/// Used by GetChanges to build an empty node that shares this record's schema. App and host
		/// stay unset.
		/// </summary>
		public ApplicationUserStory(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public ApplicationUserStory()
		{

		}

		public ApplicationUserStory(ZenriNex.IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// The source must be a node (ImportData throws InvalidCastException otherwise) and must
		/// implement IProvidesSchema for the casts below. Its schema and element name are applied
		/// after the import, on top of whatever storage now holds.
		/// </summary>
		public ApplicationUserStory(ZenriNex.IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}

// Methods
		public ApplicationUserStory GetChanges()
		{

			// FindElement supplies the complex type, whose Name becomes the new node's element
			// name.
			ApplicationUserStory node = new ApplicationUserStory(this.Schema, this.Schema.FindElement(this.SchemaElementName));

			node.ChangesOnly = true;

			// An unchanged record yields a node with a schema and no field values.
			if (ChangeStatus == ZenriNex.ChangeStatus.UnChanged)
			{
				return node;
			}

			// Copies only the fields named in the changed-fields table. For example, after setting
			// Title and Position, the result holds just those two. The status entry is not copied,
			// so the returned node's ChangeStatus reads UnChanged.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable ht = (Hashtable)storage[ChangedFieldsID];

				foreach (object fieldName in ht.Keys)
				{
					node.storage[(string)fieldName] = this.storage[(string)fieldName];
				}

				return node;
			}

			return node;
		}

		/// <summary>
		/// Stored as an entry in storage rather than in a field of this class, so ImportData
		/// replacing storage also replaces the status. A missing entry reads as UnChanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.UnChanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(ApplicationUserStory.BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// Answers only from the names recorded by ImportData.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return (bool)(initializedFields.Contains(fieldName));
		}

		/// <summary>
		/// Resolves the schema by its namespace identifier on every call; no result is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationUserStory");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationUserStory").FindField(fieldName);
		}

		/// <summary>
		/// Accepts only nodes. The copy path builds a new info set carrying this object's current
		/// schema and element name and imports into it. The other path adopts the caller's info
		/// set, so later writes made here change that object.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
// paranoid, but this is also from the HO.
			if (! (data is ZenriNex.IDataSourceNode))
			{
				throw new System.InvalidCastException();
			}

			if (copyData)
			{
				ZenriNex.XmlInfoSet node = new ZenriNex.XmlInfoSet();
				node.Schema = this.Schema;
				node.SchemaElementName = this.SchemaElementName;
				node.ImportData((data as ZenriNex.IDataSourceNode), ChangedFieldsID);
				storage = node;
			}
			else
			{
				storage = (ZenriNex.XmlInfoSet)data;
			}

			// Uses the source's own schema element to list candidate fields. Names are added and
			// never removed, so a second import keeps names found by the first.
			foreach (ZenriNex.Schema.ElementField ef in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}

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
		/// Marks the record Updated and then records the field. The table is created when its entry
		/// is null or DBNull, and repeated changes to one field keep a single key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Updated;

			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}

			Hashtable ht = (Hashtable)storage[ChangedFieldsID];
			ht[fieldName] = true;
		}


		/// <summary>
		/// Builds a new services object from the repository's host on each call.
		/// </summary>
		public ApplicationUserStoryTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new ApplicationUserStoryTypeServices(app.Host);
		}


#region Properties
		public string Title
		{
			get
			{
// Title
				object tmpVal = storage[Fields.Title];

				// Null and DBNull both read as an empty string, so an unset title and an empty
				// title look alike.
				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmpVal;
				}
			}
			set
			{
				// The value is written first; ChangedField then flags the record and lists Title
				// as changed.
				storage[Fields.Title] = value;
				ChangedField(Fields.Title);
			}
		}

		public string Description
		{
			get
			{
// Description
				object tmpVal = storage[Fields.Description];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmpVal;
				}
			}
			set
			{
				storage[Fields.Description] = value;
				ChangedField(Fields.Description);
			}
		}

		public double Position
		{
			get
			{
// Position
				object tmpVal = storage[Fields.Position];

				// A missing value reads as 0. The cast needs a boxed double, and any other stored
				// numeric type throws InvalidCastException.
				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return 0;
				}
				else
				{
					return (double)tmpVal;
				}
			}
			set
			{
				storage[Fields.Position] = value;
				ChangedField(Fields.Position);
			}
		}

		public ApplicationUserStorySequence Breakdown
		{
			get
			{
// Breakdown
				object tmpVal = storage[Fields.Breakdown];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return null;
				}
				else
				{
					// Each read wraps the stored data in a new sequence created with copy set to
					// false.
					return new ApplicationUserStorySequence(tmpVal as ZenriNex.IDataSource, false);
				}
			}
			set
			{
				// The sequence's exported data is stored, or null when the value is null; a null
				// assignment is still recorded as a change.
				storage[Fields.Breakdown] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField(Fields.Breakdown);
			}
		}

		public ApplicationUserStoryStepsSequence Steps
		{
			get
			{
// Steps
				object tmpVal = storage[Fields.Steps];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return null;
				}
				else
				{
					// Same pattern as Breakdown: a new wrapper over the stored data on each read.
					return new ApplicationUserStoryStepsSequence(tmpVal as ZenriNex.IDataSource, false);
				}
			}
			set
			{
				storage[Fields.Steps] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField(Fields.Steps);
			}
		}

		public ApplicationUserStoryCommentsSequence Comments
		{
			get
			{
// Comments
				object tmpVal = storage[Fields.Comments];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return null;
				}
				else
				{
					return new ApplicationUserStoryCommentsSequence(tmpVal as ZenriNex.IDataSource, false);
				}
			}
			set
			{
				// Null clears the stored entry and still lists Comments as changed.
				storage[Fields.Comments] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField(Fields.Comments);
			}
		}

		public ApplicationUserStoryRatingHistorySequence RatingHistory
		{
			get
			{
// RatingHistory
				object tmpVal = storage[Fields.RatingHistory];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return null;
				}
				else
				{
					// Returns null when nothing is stored, so callers must check before iterating.
					return new ApplicationUserStoryRatingHistorySequence(tmpVal as ZenriNex.IDataSource, false);
				}
			}
			set
			{
				storage[Fields.RatingHistory] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData();
				ChangedField(Fields.RatingHistory);
			}
		}

		public double AverageRating
		{
			get
			{
// AverageRating
				object tmpVal = storage[Fields.AverageRating];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return 0;
				}
				else
				{
					// Like Position, an unset value and a real 0 cannot be told apart here.
					return (double)tmpVal;
				}
			}
			set
			{
				storage[Fields.AverageRating] = value;
				ChangedField(Fields.AverageRating);
			}
		}

		public string _CreatedBy
		{
			get
			{
// _CreatedBy
				object tmpVal = storage[Fields._CreatedBy];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmpVal;
				}
			}
			set
			{
				storage[Fields._CreatedBy] = value;
				ChangedField(Fields._CreatedBy);
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
// _CreatedDate
				object tmpVal = storage[Fields._CreatedDate];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					// A missing date reads as Utility.NullDate, not as an exception.
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)tmpVal;
				}
			}
			set
			{
				storage[Fields._CreatedDate] = value;
				ChangedField(Fields._CreatedDate);
			}
		}

		public string _ModifiedBy
		{
			get
			{
// _ModifiedBy
				object tmpVal = storage[Fields._ModifiedBy];

				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmpVal;
				}
			}
			set
			{
				storage[Fields._ModifiedBy] = value;
				ChangedField(Fields._ModifiedBy);
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
// _ModifiedDate
				object tmpVal = storage[Fields._ModifiedDate];

				// Follows the same null-date default as _CreatedDate.
				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)tmpVal;
				}
			}
			set
			{
				storage[Fields._ModifiedDate] = value;
				ChangedField(Fields._ModifiedDate);
			}
		}

		public string ID
		{
			get
			{
// ID
				object tmpVal = storage[Fields.ID];

				// A missing identifier reads as an empty string.
				if (tmpVal == null || tmpVal == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)tmpVal;
				}
			}
			set
			{
				storage[Fields.ID] = value;
				ChangedField(Fields.ID);
			}
		}

		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			// Forwards the interface call to the base one-argument ImportData.
			base.ImportData(data);
		}
#endregion

		[CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				// Copies the current Fields array into a list, or starts an empty list when Fields
				// is null. The append below then produces a new array, so two calls leave two
				// references in call order.
				System.Collections.Generic.List<ZenriNex.FieldReference> fieldList = (this.Fields == null) ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference(field);
				fieldRef.AggregateType = aggType;
				fieldList.Add(fieldRef);
				this.Fields = fieldList.ToArray();
			}
		}

		[CeliumGeneratedAttribute()]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// Each field has its own token type, with no members beyond the base name.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class TitleField : ApplicationUserStory.BaseField
		{
			public TitleField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class DescriptionField : ApplicationUserStory.BaseField
		{
			public DescriptionField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class PositionField : ApplicationUserStory.BaseField
		{
			public PositionField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class BreakdownField : ApplicationUserStory.BaseField
		{
			public BreakdownField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class StepsField : ApplicationUserStory.BaseField
		{
			public StepsField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class CommentsField : ApplicationUserStory.BaseField
		{
			public CommentsField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class RatingHistoryField : ApplicationUserStory.BaseField
		{
			public RatingHistoryField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class AverageRatingField : ApplicationUserStory.BaseField
		{
			public AverageRatingField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class _CreatedByField : ApplicationUserStory.BaseField
		{
			public _CreatedByField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class _CreatedDateField : ApplicationUserStory.BaseField
		{
			public _CreatedDateField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class _ModifiedByField : ApplicationUserStory.BaseField
		{
			public _ModifiedByField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField : ApplicationUserStory.BaseField
		{
			public _ModifiedDateField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class IDField : ApplicationUserStory.BaseField
		{
			public IDField(string a) :
				base(a)
			{
			}
		}

		[CeliumGeneratedAttribute()]
		public class Predicate
		{

			/// <summary>
			/// Holds the built expression text.
			/// </summary>
			public string Text;
		}

		/// <summary>
		/// Builders produce "Name =" followed by the value. Strings and dates are wrapped in double
		/// quotes, and numbers are left bare: Title("A") gives Title ="A", and Position(2.5) gives
		/// Position =2.5. Numbers and dates are formatted with the current culture. A null string
		/// argument throws NullReferenceException at ToString. Only the scalar fields have
		/// builders.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class Pred
		{
			public static ApplicationUserStory.Predicate Title(string val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "Title =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate Description(string val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "Description =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate Position(double val)
			{
				string delim="";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "Position =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate AverageRating(double val)
			{
				string delim="";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "AverageRating =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate _CreatedBy(string val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate _CreatedDate(System.DateTime val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate _ModifiedBy(string val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate _ModifiedDate(System.DateTime val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return rval;
			}

			public static ApplicationUserStory.Predicate ID(string val)
			{
				string delim="\"";
				ApplicationUserStory.Predicate rval = new ApplicationUserStory.Predicate();
				rval.Text = "ID =" + delim + val.ToString() + delim;
				return rval;
			}
		}

		/// <summary>
		/// The properties index storage through these instances, so each name here is also the
		/// storage key.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class Fields
		{
			public static ApplicationUserStory.TitleField Title = new ApplicationUserStory.TitleField("Title");
			public static ApplicationUserStory.DescriptionField Description = new ApplicationUserStory.DescriptionField("Description");
			public static ApplicationUserStory.PositionField Position = new ApplicationUserStory.PositionField("Position");
			public static ApplicationUserStory.BreakdownField Breakdown = new ApplicationUserStory.BreakdownField("Breakdown");
			public static ApplicationUserStory.StepsField Steps = new ApplicationUserStory.StepsField("Steps");
			public static ApplicationUserStory.CommentsField Comments = new ApplicationUserStory.CommentsField("Comments");
			public static ApplicationUserStory.RatingHistoryField RatingHistory = new ApplicationUserStory.RatingHistoryField("RatingHistory");
			public static ApplicationUserStory.AverageRatingField AverageRating = new ApplicationUserStory.AverageRatingField("AverageRating");
			public static ApplicationUserStory._CreatedByField _CreatedBy = new ApplicationUserStory._CreatedByField("_CreatedBy");
			public static ApplicationUserStory._CreatedDateField _CreatedDate = new ApplicationUserStory._CreatedDateField("_CreatedDate");
			public static ApplicationUserStory._ModifiedByField _ModifiedBy = new ApplicationUserStory._ModifiedByField("_ModifiedBy");
			public static ApplicationUserStory._ModifiedDateField _ModifiedDate = new ApplicationUserStory._ModifiedDateField("_ModifiedDate");
			public static ApplicationUserStory.IDField ID = new ApplicationUserStory.IDField("ID");
		}
	}
}
