/*
 * Wraps the StandingDataUserGroup schema element as a typed object over an XmlInfoSet held in
 * storage, and wraps a list of StandingDataScheduledReports items over an XmlSequence. Each
 * property getter reads storage by field name and returns a default when the value is null or
 * DBNull. Each setter writes storage and then calls ChangedField, which marks the node Edit and
 * records the field name in a hashtable kept inside storage. GetChanges copies only those recorded
 * fields into a new node, and the sequence's GetChanges gathers such copies for each element whose
 * status is not Unchanged. Add, Insert, Remove and the indexer setter set New, Deleted or Edit on
 * items as they enter or leave the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;



namespace BribeNia.AlleRix.Schema
{
	using Schema = ZenriNex.Schema;
	// CSharp-Classes
	
	
	
	
	
	
	
	[ZenriNex.CeliumGenerated]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName ="StandingDataUserGroup")]
	public class StandingDataUserGroup : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataUserGroup
	{
		/// <summary>
		/// Storage key under which ChangedField keeps its hashtable of edited field names, so the
		/// change list travels with the storage object.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on the partial copies that GetChanges returns.
		/// </summary>
		public bool ChangesOnly = false;
		private IQueryEngineHost host = null;
		/// <summary>
		/// Names of schema fields that held data when ImportData ran. Only ImportData fills this;
		/// property setters never add to it, so IsPresent reflects imported data, not later edits.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		/// <summary>
		/// Looks up the schema by the same key used in the XmlType attribute, on a fresh, empty
		/// storage.
		/// </summary>
		public StandingDataUserGroup(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = this.host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataUserGroup";
			this.App = app;
		}
		
		/// <summary>
		/// Builds an empty node bound to a given schema and element; GetChanges uses it to start
		/// its result.
		/// </summary>
		public StandingDataUserGroup(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
	
		/// <summary>
		/// Assigns no storage, schema or host.
		/// </summary>
		public StandingDataUserGroup()
		{
		}
		
		public StandingDataUserGroup(IDataSource source):this(source, true)
		{
		}
		
		/// <summary>
		/// ImportData runs first because it replaces storage. Schema and SchemaElementName write
		/// through to whichever storage is current, so they must be assigned afterwards, onto the
		/// new storage.
		/// </summary>
		public StandingDataUserGroup(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = (((IProvidesSchema)source).Schema);
			this.SchemaElementName = (((IProvidesSchema)source).SchemaElementName);
		}
		
		/// <summary>
		/// The result starts empty and carries only the keys recorded by ChangedField. For example,
		/// after setting Name and Description, the result holds just those two values. An Unchanged
		/// node, or one with no recorded list, yields an empty result.
		/// </summary>
		public StandingDataUserGroup GetChanges()
		{
			StandingDataUserGroup result = new StandingDataUserGroup(Schema, Schema.FindElement(this.SchemaElementName));
			result.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Unchanged)
				return result;	
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable ht = (Hashtable)storage[ChangedFieldsID];
				foreach (string fNam in ht.Keys)
				{
					result.storage[fNam] = storage[fNam];
				}
				return result;
			}
			return result;
		}
	
		/// <summary>
		/// The status lives in storage under its own key, so it is shared with anything else that
		/// holds the same storage. A missing key reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
	#region OldSaxdaMethods
		/// <summary>
		/// Explicit interface member that forwards to the base export.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}


		/// <summary>
		/// Uses the implicit conversion of BaseField to its field-name string.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string) field);
		}

		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}
	#endregion
		/// <summary>
		/// Resolves the schema through the host on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroup");
		}
		
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroup").FindField(fieldName);
		}
	
	
		/// <summary>
		/// Only a node source is accepted; anything else throws InvalidCastException before storage
		/// is touched.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				// Builds a new XmlInfoSet from this object's current schema and element name, and
				// passes the changed-field key along to its import.
				XmlInfoSet copy = new XmlInfoSet();
				copy.Schema = this.Schema;
				copy.SchemaElementName = SchemaElementName;
				copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = copy;
			}
			else
			{
				// Without a copy, the source itself becomes storage, so later edits here also
				// appear in the source, and the other way round.
				this.storage = (XmlInfoSet)data;
			}
			// Marks each field of the source's schema element that has non-null child data, which
			// feeds IsPresent.
			foreach(Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
					initializedFields[ef.Name] = true;
			}
		}
	
		/// <summary>
		/// Schema and SchemaElementName have no fields of their own; both read and write the
		/// current storage.
		/// </summary>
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
		/// Called by every property setter after it writes storage. It sets the status to Edit even
		/// when the node was New.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Edit;
			// Creates the hashtable on the first change, whether the key is absent (null) or holds
			// DBNull. Setting the same field twice leaves a single entry.
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable ht = (Hashtable)storage[ChangedFieldsID];
			ht[fieldName] = true;
		}
	
		
		/// <summary>
		/// Returns a new services object on every call, built from the repository's host.
		/// </summary>
		public StandingDataUserGroupTypeServices Services(IApplicationRepository app)
		{
			return new StandingDataUserGroupTypeServices(app.Host);
		}
		
		#region PublicClassFieldsDeclarations
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends one reference with
			/// its aggregate type, and writes back a new array. For example, two existing fields
			/// become a three-element array; a null Fields starts from an empty list.
			/// </summary>
			public void AddField(StandingDataUserGroup.BaseField field, AggregateType aggType)
			{
				List<FieldReference> f = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference tfr = new FieldReference(field);
				tfr.AggregateType = aggType;
				f.Add(tfr);
				this.Fields = f.ToArray();
			}
		}
		
		/// <summary>
		/// Typed handle for a field name. The subclasses below differ only in type, so callers can
		/// pass them where a field name string is expected.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			
			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Lets a field handle be used directly as its name string, as IsPresent and Sort do.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}

		}
		
			[CeliumGenerated]
			public class NameField : StandingDataUserGroup.BaseField
			{
				public NameField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class DescriptionField : StandingDataUserGroup.BaseField
			{
				public DescriptionField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class _LockedField : StandingDataUserGroup.BaseField
			{
				public _LockedField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class UserListField : StandingDataUserGroup.BaseField
			{
				public UserListField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class BookmarksField : StandingDataUserGroup.BaseField
			{
				public BookmarksField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class WorkflowMessagesField : StandingDataUserGroup.BaseField
			{
				public WorkflowMessagesField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class WorkflowGovernanceField : StandingDataUserGroup.BaseField
			{
				public WorkflowGovernanceField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class _ModifiedDateField : StandingDataUserGroup.BaseField
			{
				public _ModifiedDateField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class _ModifiedByField : StandingDataUserGroup.BaseField
			{
				public _ModifiedByField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class _CreatedDateField : StandingDataUserGroup.BaseField
			{
				public _CreatedDateField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class _CreatedByField : StandingDataUserGroup.BaseField
			{
				public _CreatedByField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class ReportSubscriptionsField : StandingDataUserGroup.BaseField
			{
				public ReportSubscriptionsField(string a) : base(a)
				{
				}
			}
			
			[CeliumGenerated]
			public class IDField : StandingDataUserGroup.BaseField
			{
				public IDField(string a) : base(a)
				{
				}
			}
		
		/// <summary>
		/// Holds the filter text produced by Pred.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		
		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Builds text of the form field name, " =", then the value in double quotes; for
			/// example, Name("Ops") gives Name ="Ops". The value is inserted as is, and a null
			/// argument throws on ToString.
			/// </summary>
			public static Predicate Name(string val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "Name =" + delim + val.ToString() + delim;
				return pr;
			}

			public static Predicate Description(string val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "Description =" + delim + val.ToString() + delim;
				return pr;
			}

			/// <summary>
			/// Uses an empty delimiter, so the boolean is emitted unquoted, for example _Locked
			/// =True.
			/// </summary>
			public static Predicate _Locked(bool val) 
			{
				string delim = "";
				Predicate pr = new Predicate();
				pr.Text = "_Locked =" + delim + val.ToString() + delim;
				return pr;
			}

			/// <summary>
			/// The date is rendered with DateTime.ToString(), so the text follows the current
			/// culture's format.
			/// </summary>
			public static Predicate _ModifiedDate(DateTime val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
				return pr;
			}

			public static Predicate _ModifiedBy(string val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
				return pr;
			}

			public static Predicate _CreatedDate(DateTime val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_CreatedDate =" + delim + val.ToString() + delim;
				return pr;
			}

			public static Predicate _CreatedBy(string val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "_CreatedBy =" + delim + val.ToString() + delim;
				return pr;
			}

			public static Predicate ID(string val) 
			{
				string delim = "\"";
				Predicate pr = new Predicate();
				pr.Text = "ID =" + delim + val.ToString() + delim;
				return pr;
			}

		}
		
		/// <summary>
		/// Shared static handles, one per schema field, for use with Sort, Find, IsPresent and
		/// QueryRequest.AddField.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{	
		
			public static StandingDataUserGroup.NameField Name = new StandingDataUserGroup.NameField("Name");		
			public static StandingDataUserGroup.DescriptionField Description = new StandingDataUserGroup.DescriptionField("Description");		
			public static StandingDataUserGroup._LockedField _Locked = new StandingDataUserGroup._LockedField("_Locked");		
			public static StandingDataUserGroup.UserListField UserList = new StandingDataUserGroup.UserListField("UserList");		
			public static StandingDataUserGroup.BookmarksField Bookmarks = new StandingDataUserGroup.BookmarksField("Bookmarks");		
			public static StandingDataUserGroup.WorkflowMessagesField WorkflowMessages = new StandingDataUserGroup.WorkflowMessagesField("WorkflowMessages");		
			public static StandingDataUserGroup.WorkflowGovernanceField WorkflowGovernance = new StandingDataUserGroup.WorkflowGovernanceField("WorkflowGovernance");		
			public static StandingDataUserGroup._ModifiedDateField _ModifiedDate = new StandingDataUserGroup._ModifiedDateField("_ModifiedDate");		
			public static StandingDataUserGroup._ModifiedByField _ModifiedBy = new StandingDataUserGroup._ModifiedByField("_ModifiedBy");		
			public static StandingDataUserGroup._CreatedDateField _CreatedDate = new StandingDataUserGroup._CreatedDateField("_CreatedDate");		
			public static StandingDataUserGroup._CreatedByField _CreatedBy = new StandingDataUserGroup._CreatedByField("_CreatedBy");		
			public static StandingDataUserGroup.ReportSubscriptionsField ReportSubscriptions = new StandingDataUserGroup.ReportSubscriptionsField("ReportSubscriptions");		
			public static StandingDataUserGroup.IDField ID = new StandingDataUserGroup.IDField("ID");		
		}
		#endregion
		
		#region PublicField_Name_Property
		/// <summary>
		/// A missing or DBNull value reads as an empty string, so an unset field cannot be told
		/// apart from one set to "" by reading this property.
		/// </summary>
		public string Name
		{
			get 
			{
				object o = storage["Name"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set 
			{
				storage["Name"] = value;
				this.ChangedField("Name");
			}
		}

		#endregion

		#region PublicField_Description_Property
		public string Description
		{
			get 
			{
				object o = storage["Description"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set 
			{
				storage["Description"] = value;
				this.ChangedField("Description");
			}
		}

		#endregion

		#region PublicField__Locked_Property
		/// <summary>
		/// A missing value reads as false.
		/// </summary>
		public bool _Locked
		{
			get 
			{
				object o = storage["_Locked"];
				if (o == null || o == DBNull.Value)
					return false;
				return (bool)o;
			}
			set 
			{
				storage["_Locked"] = value;
				this.ChangedField("_Locked");
			}
		}

		#endregion

		#region PublicField_UserList_Property
		/// <summary>
		/// Returns null when unset. Otherwise it wraps the stored data with copy set to false, and
		/// builds a new wrapper on every read. Reading or changing the returned object does not
		/// call ChangedField here.
		/// </summary>
		public StandingDataUserGroupUserListSequence UserList
		{
			get 
			{
				object o = storage["UserList"];
				if (o == null || o == DBNull.Value)
					return null;
				return new StandingDataUserGroupUserListSequence(o as IDataSource, false);
			}
			set 
			{
				// Stores the value's exported data, not the wrapper; null clears the field. Either
				// way the field is recorded as changed.
				storage["UserList"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("UserList");
			}
		}

		#endregion

		#region PublicField_Bookmarks_Property
		public BookmarkSequence Bookmarks
		{
			get 
			{
				object o = storage["Bookmarks"];
				if (o == null || o == DBNull.Value)
					return null;
				return new BookmarkSequence(o as IDataSource, false);
			}
			set 
			{
				storage["Bookmarks"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("Bookmarks");
			}
		}

		#endregion

		#region PublicField_WorkflowMessages_Property
		public StandingDataUserGroupWorkflowMessagesSequence WorkflowMessages
		{
			get 
			{
				object o = storage["WorkflowMessages"];
				if (o == null || o == DBNull.Value)
					return null;
				return new StandingDataUserGroupWorkflowMessagesSequence(o as IDataSource, false);
			}
			set 
			{
				storage["WorkflowMessages"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("WorkflowMessages");
			}
		}

		#endregion

		#region PublicField_WorkflowGovernance_Property
		public WorkflowGovernanceSequence WorkflowGovernance
		{
			get 
			{
				object o = storage["WorkflowGovernance"];
				if (o == null || o == DBNull.Value)
					return null;
				return new WorkflowGovernanceSequence(o as IDataSource, false);
			}
			set 
			{
				storage["WorkflowGovernance"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("WorkflowGovernance");
			}
		}

		#endregion

		#region PublicField__ModifiedDate_Property
		/// <summary>
		/// A missing value reads as Utility.NullDate rather than DateTime.MinValue or an exception.
		/// </summary>
		public DateTime _ModifiedDate
		{
			get 
			{
				object o = storage["_ModifiedDate"];
				if (o == null || o == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)o;
			}
			set 
			{
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		#endregion

		#region PublicField__ModifiedBy_Property
		public string _ModifiedBy
		{
			get 
			{
				object o = storage["_ModifiedBy"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set 
			{
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		#endregion

		#region PublicField__CreatedDate_Property
		public DateTime _CreatedDate
		{
			get 
			{
				object o = storage["_CreatedDate"];
				if (o == null || o == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)o;
			}
			set 
			{
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		#endregion

		#region PublicField__CreatedBy_Property
		public string _CreatedBy
		{
			get 
			{
				object o = storage["_CreatedBy"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set 
			{
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		#endregion

		#region PublicField_ReportSubscriptions_Property
		public StandingDataUserGroupReportSubscriptionsSequence ReportSubscriptions
		{
			get 
			{
				object o = storage["ReportSubscriptions"];
				if (o == null || o == DBNull.Value)
					return null;
				return new StandingDataUserGroupReportSubscriptionsSequence(o as IDataSource, false);
			}
			set 
			{
				storage["ReportSubscriptions"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("ReportSubscriptions");
			}
		}

		#endregion

		#region PublicField_ID_Property
		public string ID
		{
			get 
			{
				object o = storage["ID"];
				if (o == null || o == DBNull.Value)
					return "";
				return (string)o;
			}
			set 
			{
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

		#endregion





		#region CeliumImplementation
		/// <summary>
		/// Single-argument import, reachable only through ISupportsSaxda; it forwards to the base
		/// class.
		/// </summary>
		[CeliumGenerated]
		void ISupportsSaxda.ImportData(IDataSource a) => base.ImportData(a);
		#endregion
	}

	/// <summary>
	/// Holds only the host given at construction; Instance builds a new object on each call.
	/// </summary>
	[ZenriNex.CeliumGenerated]
	public class StandingDataScheduledReportsTypeServices
	{
		public static StandingDataScheduledReportsTypeServices Instance(AppObjects app)
		{
			return new StandingDataScheduledReportsTypeServices(app.Host);
		}
		private IQueryEngineHost host = null;
		public StandingDataScheduledReportsTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	/// <summary>
	/// Typed list of StandingDataScheduledReports items over an XmlSequence. Every schema and data
	/// operation goes through that sequence.
	/// </summary>
	[ZenriNex.CeliumGenerated]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName ="StandingDataScheduledReports")]
	public class StandingDataScheduledReportsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; any other array is
		/// loaded through AddArray.
		/// </summary>
		public static implicit operator StandingDataScheduledReportsSequence(Array arr)
		{
			 if (arr == null || arr.Length == 0)
				return null;

			 StandingDataScheduledReportsSequence result = new StandingDataScheduledReportsSequence();
			 result.AddArray(arr);
			 return result;
		}
		
		#region PrivateData
		private XmlSequence sequence;
		#endregion
		
		#region OverrideMethods
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(StandingDataScheduledReports);
		}
		#endregion OverrideMethods

		public bool ChangesOnly = false;
		
		/// <summary>
		/// Creates the sequence before assigning Schema, because Schema writes through to it.
		/// </summary>
		public StandingDataScheduledReportsSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataScheduledReports";
		}
		
		public StandingDataScheduledReportsSequence()
		{
			sequence = new XmlSequence();
		}
		
		public StandingDataScheduledReportsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		
		public StandingDataScheduledReportsSequence(
			IDataSource source)
			:this(
			source,
			true)
		{
		}
		
		/// <summary>
		/// The sequence is set only by ImportData here, so Schema and SchemaElementName come from
		/// the imported data.
		/// </summary>
		public StandingDataScheduledReportsSequence(
			IDataSource source,
			bool copy)
		{
			ImportData(source, copy);
		}
		
		/// <summary>
		/// Passes the field's name string to the base sort.
		/// </summary>
		public void Sort(
			bool ascDesc,
			StandingDataScheduledReports.BaseField field)
		{
			base.Sort(
				ascDesc,
				(string) field);
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		/// <summary>
		/// Returns the inner sequence itself, so changes made through it reach this object.
		/// </summary>
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}
		
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
			
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped into a one-element sequence, so both branches below deal
			// with a sequence.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if (copy)
			{
				// Copying needs a sequence source, otherwise it throws InvalidCastException.
				// Without a copy, the source is cast and held directly.
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence copySeq = new XmlSequence(false);
				copySeq.ImportData((IDataSourceSequence)data);
				this.sequence = copySeq;
			}
			else
				this.sequence = (XmlSequence)data;
		}
			
		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
			
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// Indexing starts at 1: this[1] reads sequence[0]. The getter wraps the stored node with
		/// copy set to false, so changes through the returned item reach this sequence's data. The
		/// setter marks the item Edit before storing its exported data.
		/// </summary>
		public StandingDataScheduledReports this[int index]
		{
			get
			{
				StandingDataScheduledReports bn = new StandingDataScheduledReports(sequence[index-1] as IDataSource, false);
				return bn;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Edit;
				sequence[index-1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Marks the item New, then appends its exported data.
		/// </summary>
		public void Add(StandingDataScheduledReports item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Returns null when the sequence finds no matching node for the field name and value.
		/// </summary>
		public StandingDataScheduledReports Find(StandingDataScheduledReports.BaseField field, object val)
		{
			IDataSourceNode idsn = sequence.Find(field, val) as IDataSourceNode;
			if (idsn == null)
				return null;
			return new StandingDataScheduledReports(idsn, false);
		}

		/// <summary>
		/// The position is passed to the underlying Insert unchanged, without the one-step shift
		/// the indexer applies; IndexOf likewise returns the underlying position.
		/// </summary>
		public void Insert(int position, StandingDataScheduledReports item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// Sets the item's status to Deleted, then removes its exported data from the sequence.
		/// </summary>
		public void Remove(StandingDataScheduledReports item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(StandingDataScheduledReports item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Builds an item for each stored node and skips Unchanged ones. Each of the others
		/// contributes only its own GetChanges result, added through Add.
		/// </summary>
		public StandingDataScheduledReportsSequence GetChanges()
		{
			StandingDataScheduledReportsSequence result = new StandingDataScheduledReportsSequence();
			result.ChangesOnly = true;
			foreach (IDataSourceNode idsn in sequence)
				{
				 StandingDataScheduledReports bn = new StandingDataScheduledReports(idsn);
				 if (bn.ChangeStatus != ChangeStatus.Unchanged)
					result.Add(bn.GetChanges());
				}
			return result;
		}
	}
}
