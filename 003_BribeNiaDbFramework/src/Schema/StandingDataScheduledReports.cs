/*
 * Wraps one scheduled-report record. Its field values, change status and changed-field list all
 * live in a single XmlInfoSet storage, bound to a schema looked up by namespace id. Typed property
 * setters write into storage and call ChangedField, which flags the record as Contents and records
 * the field name. GetChanges later reads that list to build a copy holding only those fields.
 * ImportData fills storage either by copying or by sharing the source, and notes which fields the
 * source held, which IsPresent reports. The nested BaseField, Fields, Pred and QueryRequest types
 * turn field names into query fields and equality predicate text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using ObleRen;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataScheduledReports")]
	public class StandingDataScheduledReports : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataScheduledReports
	{
		/// <summary>
		/// Creates empty storage first, because the Schema and SchemaElementName setters write into
		/// it.
		/// </summary>
		public StandingDataScheduledReports(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "StandingDataScheduledReports";
			App = app;
		}
				
		/// <summary>
		/// Sets no host or App; GetChanges uses this form to build an empty record of the same
		/// element type.
		/// </summary>
		public StandingDataScheduledReports(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Creates no storage, so storage stays unset until something assigns it.
		/// </summary>
		public StandingDataScheduledReports()
		{
		}

		public StandingDataScheduledReports(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Storage is created before ImportData because the copy path reads Schema and
		/// SchemaElementName from it; the source's schema and element name are then written onto
		/// whichever storage ImportData left in place.
		/// </summary>
		public StandingDataScheduledReports(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record flagged ChangesOnly that carries only the fields named in the
		/// changed-field table, and none at all when the status is Unchanged or no table exists.
		/// For example, after Location and ID are set, the result holds just those two values; the
		/// status key and the table itself are not copied.
		/// </summary>
		public StandingDataScheduledReports GetChanges()
		{			
			StandingDataScheduledReports changes = new StandingDataScheduledReports(this.Schema, this.Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;
			
			if (ChangeStatus == ChangeStatus.Unchanged)
			{
				return changes;
			}

			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable cf = (Hashtable)storage[ChangedFieldsID];
				
				foreach (string fieldName in cf.Keys)
				{
					changes.storage[fieldName] = storage[fieldName];
				}

				return changes;
			}
			else
			{
				return changes;
			}
		}
		
		/// <summary>
		/// Kept inside storage under a reserved key so it travels with the exported data; a missing
		/// key reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		/// <summary>
		/// Reserved storage key for a Hashtable whose keys are the names of fields changed since
		/// import; it is also handed to XmlInfoSet.ImportData.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private IQueryEngineHost host;
		/// <summary>
		/// Holds field names found non-null in the source at ImportData time; property setters
		/// never add to it, so IsPresent does not reflect later assignments.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		/// <summary>
		/// Uses BaseField's implicit string conversion to check by field name.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Resolves the schema through the host on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataScheduledReports");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataScheduledReports").FindField(fieldName);
		}

		/// <summary>
		/// Accepts only IDataSourceNode input and throws InvalidCastException otherwise. With
		/// copyData the node is imported into fresh storage. Without it the node itself becomes
		/// storage, so edits here show in the source, and a node that is not an XmlInfoSet fails
		/// the cast.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}

			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}

			// Uses the source's own schema and element name, not this object's, to decide which
			// fields count as present.
			Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);

			// Marks each schema field whose child data is non-null; earlier marks are kept because
			// the table is never cleared.
			foreach (Schema.ElementField field in ctype.Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}

		public override Schema Schema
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
		/// Any earlier status, including New, becomes Contents. The table is created when it is
		/// absent or DBNull, and repeated changes to one field leave a single key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Contents;

			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}

			Hashtable cf = (Hashtable)storage[ChangedFieldsID];
			cf[fieldName] = true;
		}

		/// <summary>
		/// Builds a new services object from the app's host on each call.
		/// </summary>
		public StandingDataScheduledReportsTypeServices Services(IApplicationRepository app)
		{			
			return new StandingDataScheduledReportsTypeServices(app.Host);
		}

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{			
			/// <summary>
			/// Rebuilds the Fields array on every call by copying it into a list and appending;
			/// duplicates are kept. For example, two calls on a request whose Fields is null leave
			/// an array of two references in call order.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> list = (this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields));
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				list.Add(fr);
				this.Fields = list.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string (BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class DueDateField : BaseField
		{
			public DueDateField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class ReportIDField : BaseField
		{
			public ReportIDField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class LocationField : BaseField
		{
			public LocationField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class SubscriptionField : BaseField
		{
			public SubscriptionField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class InputLocationField : BaseField
		{
			public InputLocationField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Each Pred method yields the name, a space, an equals sign, then the value inside
			/// double quotes, inserted as is. For example, ReportID("R7") gives ReportID ="R7".
			/// DueDate uses ToString() with no format, so its text follows the current culture.
			/// </summary>
			public static Predicate DueDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "DueDate =" + quote + val.ToString() + quote;

				return pred;
			}

			public static Predicate ReportID(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ReportID =" + quote + val.ToString() + quote;

				return pred;
			}

			public static Predicate Location(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Location =" + quote + val.ToString() + quote;

				return pred;
			}

			public static Predicate Subscription(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Subscription =" + quote + val.ToString() + quote;

				return pred;
			}

			public static Predicate InputLocation(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "InputLocation =" + quote + val.ToString() + quote;

				return pred;
			}

			public static Predicate ID(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;

				return pred;
			}

		}

		[CeliumGenerated]
		public class Fields
		{			
			/// <summary>
			/// Shared field constants whose names match the storage keys used by the properties
			/// below.
			/// </summary>
			public static DueDateField DueDate = new DueDateField("DueDate");
			public static ReportIDField ReportID = new ReportIDField("ReportID");
			public static LocationField Location = new LocationField("Location");
			public static SubscriptionField Subscription = new SubscriptionField("Subscription");
			public static InputLocationField InputLocation = new InputLocationField("InputLocation");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Getters map a missing or DBNull value to Utility.NullDate here and to an empty string
		/// for the string fields. Setters always mark the field changed, even when the new value
		/// equals the old one.
		/// </summary>
		public DateTime DueDate
		{
			get
			{
				object val = storage["DueDate"];
				if (val == null || val == System.DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)val;
			}
			set
			{
				storage["DueDate"] = value;
				ChangedField("DueDate");
			}
		}

		public string ReportID
		{
			get
			{
				object val = storage["ReportID"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return (string)val;
			}
			set
			{
				storage["ReportID"] = value;
				ChangedField("ReportID");
			}
		}

		public string Location
		{
			get
			{
				object val = storage["Location"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return (string)val;
			}
			set
			{
				storage["Location"] = value;
				ChangedField("Location");
			}
		}

		public string Subscription
		{
			get
			{
				object val = storage["Subscription"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return (string)val;
			}
			set
			{
				storage["Subscription"] = value;
				ChangedField("Subscription");
			}
		}

		public string InputLocation
		{
			get
			{
				object val = storage["InputLocation"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return (string)val;
			}
			set
			{
				storage["InputLocation"] = value;
				ChangedField("InputLocation");
			}
		}

		public string ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
				{
					return "";
				}
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// The explicit interface form passes through to the base class's single-argument
		/// ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
	}
}
