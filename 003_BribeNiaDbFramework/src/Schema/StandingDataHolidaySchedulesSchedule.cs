/*
 * Wraps schema-bound XML storage as typed holiday-schedule records and sequences of them, and
 * tracks their changes. Each property setter writes into the shared XmlInfoSet, sets the record's
 * status to Edit and records the field name in a hashtable kept inside that same storage.
 * GetChanges later copies only the recorded fields into a fresh record. Nested field tokens and
 * Pred helpers give field names and textual equality predicates for queries. The sequence class
 * wraps an XmlSequence of StandingDataHolidaySchedules nodes with a 1-based indexer, and it stamps
 * New, Edit or Delete on items as they are added, replaced or removed.
 */
using ZenriNex;
using BribeNia.DbFramework;
using AppObjects = BribeNia.DbFramework.AppObjects;
using System;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
#region Standing_Data_Holiday_Schedules_Schedule Type
	[CeliumGenerated]  
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataHolidaySchedulesSchedule")]
	public class StandingDataHolidaySchedulesSchedule : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataHolidaySchedulesSchedule 
	{		
		/// <summary>
		/// Storage key under which the hashtable of edited field names is kept, alongside the field
		/// values in the same XmlInfoSet.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		IQueryEngineHost host;
		/// <summary>
		/// Holds only the names of fields found in data passed to ImportData; setters never add to
		/// it, and a later import adds names without clearing earlier ones.
		/// </summary>
		System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		public StandingDataHolidaySchedulesSchedule(IApplicationRepository app)
		{
			// Storage must exist before Schema and SchemaElementName are assigned, because both
			// properties read and write through to it.
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataHolidaySchedulesSchedule";
			this.App = app;
		}		
		

		public StandingDataHolidaySchedulesSchedule(ZenriNex.Schema schema,ZenriNex.Schema.ComplexType ctype) 
		{
			storage = new XmlInfoSet();			
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public StandingDataHolidaySchedulesSchedule() 
		{}
		
		public StandingDataHolidaySchedulesSchedule(IDataSource source) : this (source, true) { }
		public StandingDataHolidaySchedulesSchedule(IDataSource source, bool copy) 
		{			
			storage = new XmlInfoSet();					
			ImportData(source, copy);
			// Schema and element name are copied from the source after ImportData because
			// ImportData replaces storage, so values set earlier would stay on the discarded
			// instance.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		public StandingDataHolidaySchedulesSchedule GetChanges()
		{
			// The result starts empty and is flagged ChangesOnly, so an Unchanged record yields a
			// record with no field values.
			StandingDataHolidaySchedulesSchedule target = new StandingDataHolidaySchedulesSchedule(this.Schema,this.Schema.FindElement(SchemaElementName));
			target.ChangesOnly = true;
			// A record marked Edit or New with no ___ChangedFields entry also returns the empty
			// target, through the final branch.
			if(ChangeStatus == ChangeStatus.Unchanged) 
			{
				return target;
			}
			else if(storage.Contains(ChangedFieldsID)) 
			{				
				System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)storage[ChangedFieldsID]);
				// Only the recorded names are copied; for example, after setting Name and Date,
				// the target holds just those two values.
				foreach(string fieldName in changedFields.Keys) 
				{
					target.storage[fieldName] = storage[fieldName];
				}
				return target;
			}
			else 
			{
				return target;
			}
		}		
		
		public ChangeStatus ChangeStatus 
		{
			get
			{
				// A missing status key means the record has never been marked, so it reads as
				// Unchanged.
				if (!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}		
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName)
		{ 
			return initializedFields.Contains(fieldName);
		}
		
		
		/// <summary>
		/// Both static helpers look up the schema by its namespace identifier on every call, and
		/// they do not use any instance state.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataHolidaySchedulesSchedule");
		}
		
		public static  ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataHolidaySchedulesSchedule").FindField(fieldName);
		}
		
		
		public override void ImportData(IDataSource data, bool copyData) 
		{ 
			// Only single nodes are accepted, and any other data source throws
			// InvalidCastException.
			if (!(data is IDataSourceNode)) 
			{
				throw new System.InvalidCastException();
			}
			
			if (copyData) 
			{
				XmlInfoSet temp = new XmlInfoSet();
				temp.Schema = this.Schema;
				temp.SchemaElementName = this.SchemaElementName;
				// The copy path builds a separate XmlInfoSet, so later edits do not reach the
				// source; ChangedFieldsID is passed along with the data.
				temp.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = temp;
			}			
			else 
			{
				// Without copying, the source object itself becomes the storage, so edits write
				// straight into it; a node that is not an XmlInfoSet fails this cast.
				this.storage = (XmlInfoSet)data;
			}
			// Fields are enumerated from the source's schema element, and a field counts as
			// present when the source has non-null child data for it.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}
		
		[CeliumGenerated]  
		public class QueryRequest: QuerySource.QueryRequestDetails 
		{		
			public void AddField(BaseField field, AggregateType aggType) 
			{
				// Fields is an array, so each call copies it into a list, appends one entry and
				// replaces the array; with two existing entries the result holds three, and a null
				// array starts from zero.
				System.Collections.Generic.List<FieldReference > tempFields = (this.Fields==null)? new System.Collections.Generic.List<FieldReference> () : new System.Collections.Generic.List<FieldReference> (this.Fields);
				FieldReference refField = new FieldReference(field);
				refField.AggregateType = aggType;
				tempFields.Add(refField);
				this.Fields = tempFields.ToArray();
			}
		}

		[CeliumGenerated]  
		public class BaseField 
		{			
			string field;
			public BaseField(string field)
			{
				this.field=field;
			}
			/// <summary>
			/// The implicit conversion lets field tokens be passed wherever a field name string is
			/// expected, as IsPresent and Sort do.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		[CeliumGenerated]  
		public class NameField:BaseField 
		{
			public NameField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class DateField:BaseField 
		{
			public DateField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class _CreatedByField:BaseField 
		{
			public _CreatedByField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class _CreatedDateField:BaseField 
		{
			public _CreatedDateField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class _ModifiedByField:BaseField 
		{
			public _ModifiedByField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class _ModifiedDateField:BaseField 
		{
			public _ModifiedDateField(string a) : base (a){}
		}
		[CeliumGenerated]  
		public class IDField:BaseField 
		{
			public IDField(string a) : base (a){}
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
			/// Each helper builds text of the form Field ="value"; for example, Name("Easter")
			/// gives Name ="Easter".
			/// </summary>
			public static Predicate Name(System.String val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Name =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate Date(System.DateTime val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				// DateTime values are written with the default ToString, so the text follows the
				// current culture's date format.
				pred.Text = "Date =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate _CreatedBy(System.String val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate _CreatedDate(System.DateTime val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate _ModifiedBy(System.String val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate _ModifiedDate(System.DateTime val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + _q + val.ToString() + _q;
				return pred;
			}
			public static Predicate ID(System.String val) 
			{
				string _q = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + _q + val.ToString() + _q;
				return pred;
			}		
		}

		/// <summary>
		/// Each token's string matches the storage key that the corresponding property reads and
		/// writes.
		/// </summary>
		[CeliumGenerated]  
		public class Fields 
		{		
			public static NameField Name = new NameField("Name");
			public static DateField Date = new DateField("Date");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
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
		
		public override void ChangedField(string fieldName) 
		{ 		
			// Every call sets the status to Edit, whatever the status was before.
			ChangeStatus = ChangeStatus.Edit;
			// The hashtable is created lazily on the first edit, and a missing key is treated the
			// same as DBNull.
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			((System.Collections.Hashtable)storage[ChangedFieldsID])[fieldName] = true;
		}
				
		public StandingDataHolidaySchedulesScheduleTypeServices Services(IApplicationRepository app) 
		{
			return new StandingDataHolidaySchedulesScheduleTypeServices(app.Host);
		}

		
		public System.String Name 
		{ 
			get 
			{
				object val = this.storage["Name"];
				// Null and DBNull both read as an empty string; any non-string value stored here
				// would throw InvalidCastException on the cast.
				if(val == null || val == System.DBNull.Value) 
				{
					return "";
				}
				else 
				{
					return (System.String)val;
				}
			}
			set 
			{ 
				this.storage["Name"] = value;		
				ChangedField("Name");
			}
		}
		
		public System.DateTime Date 
		{ 
			get 
			{
				object val = this.storage["Date"];
				if(val == null || val == System.DBNull.Value) 
				{
					// Missing dates read as Utility.NullDate instead of throwing, so callers
					// compare against that value to detect absence.
					return Utility.NullDate;
				}
				else 
				{
					return (System.DateTime)val;
				}
			}
			set 
			{ 
				this.storage["Date"] = value;		
				ChangedField("Date");
			}
		}
		
		public System.String _CreatedBy 
		{ 
			get 
			{
				object val = this.storage["_CreatedBy"];
				if(val == null || val == System.DBNull.Value) 
				{
					return "";
				}
				else 
				{
					return (System.String)val;
				}
			}
			set 
			{ 
				this.storage["_CreatedBy"] = value;		
				ChangedField("_CreatedBy");
			}
		}
		
		public System.DateTime _CreatedDate 
		{ 
			get 
			{
				object val = this.storage["_CreatedDate"];
				if(val == null || val == System.DBNull.Value) 
				{
					return Utility.NullDate;
				}
				else 
				{
					return (System.DateTime)val;
				}
			}
			set 
			{ 
				this.storage["_CreatedDate"] = value;		
				ChangedField("_CreatedDate");
			}
		}
		
		public System.String _ModifiedBy 
		{ 
			get 
			{
				object val = this.storage["_ModifiedBy"];
				if(val == null || val == System.DBNull.Value) 
				{
					return "";
				}
				else 
				{
					return (System.String)val;
				}
			}
			set 
			{ 
				this.storage["_ModifiedBy"] = value;		
				ChangedField("_ModifiedBy");
			}
		}
		
		public System.DateTime _ModifiedDate 
		{ 
			get 
			{
				object val = this.storage["_ModifiedDate"];
				if(val == null || val == System.DBNull.Value) 
				{
					return Utility.NullDate;
				}
				else 
				{
					return (System.DateTime)val;
				}
			}
			set 
			{ 
				this.storage["_ModifiedDate"] = value;		
				ChangedField("_ModifiedDate");
			}
		}
		
		public System.String ID 
		{ 
			get 
			{
				object val = this.storage["ID"];
				if(val == null || val == System.DBNull.Value) 
				{
					return "";
				}
				else 
				{
					return (System.String)val;
				}
			}
			set 
			{ 
				this.storage["ID"] = value;		
				ChangedField("ID");
			}
		}
		/// <summary>
		/// The explicit interface implementation forwards to the BaseNode single-argument overload,
		/// not to the two-argument override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}


		
	}
#endregion Standing_Data_Holiday_Schedules_Schedule Type
#region Standing_Data_Holiday_Schedules Sequence
	[CeliumGenerated]  
	public class StandingDataHolidaySchedulesTypeServices 
	{		
		IQueryEngineHost host;
		

		/// <summary>
		/// Each call creates a new instance around the application's host; nothing is cached.
		/// </summary>
		public static StandingDataHolidaySchedulesTypeServices Instance(AppObjects app) 
		{
			return new StandingDataHolidaySchedulesTypeServices(app.Host);
		}
		public StandingDataHolidaySchedulesTypeServices(IQueryEngineHost host) 
		{
			this.host = host;
		}
	}

	[CeliumGenerated]  
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "StandingDataHolidaySchedules")]
	public class StandingDataHolidaySchedulesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda 
	{
		XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// Null and empty arrays both convert to null rather than to an empty sequence; a
		/// three-element array gives a sequence of three, with no schema set.
		/// </summary>
		public static implicit operator StandingDataHolidaySchedulesSequence(Array arr) 
		{ 
			if(arr == null || arr.Length == 0) 
			{
				return null;
			}
			else 
			{
				StandingDataHolidaySchedulesSequence seq = new StandingDataHolidaySchedulesSequence();
				seq.AddArray(arr);
				return seq;
			}
		}

		public override XmlSequence GetSequence() 
		{ 
			return sequence;
		}	

		public override Type GetNodeType()
		{
			return typeof(StandingDataHolidaySchedules);
		}

		public StandingDataHolidaySchedulesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();		
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataHolidaySchedules";
		}	
		
		public StandingDataHolidaySchedulesSequence()
		{
			sequence = new XmlSequence();					
		}	

		public StandingDataHolidaySchedulesSequence(IDataSourceSequence seq) 
		{
			// The incoming sequence is treated as a plain collection to build the XmlSequence.
			sequence = new XmlSequence((System.Collections.ICollection)seq);
		}
		
		public StandingDataHolidaySchedulesSequence(IDataSource source) : this (source, true) {}
		public StandingDataHolidaySchedulesSequence(IDataSource source, bool copy) 
		{
			this.ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, StandingDataHolidaySchedules.BaseField field) 
		{
			// The sort direction and the field name are passed to the base sort as a two-element
			// object array.
			base.Sort(new object[] {ascDesc, (string) field});
		}

		public int Count 
		{ 
			get 
			{ 
					return this.sequence.Count;
			} 
		}

		IDataSource ISupportsSaxda.ExportData() 
		{
			return sequence;
		}
		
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
			if(data is IDataSourceNode) 
			{
				// A single node is first wrapped into a one-element sequence, so both branches
				// below receive a sequence.
				data = new XmlSequence(false, new object[] {data});
			}
			if(copy) 
			{
				if(!(data is IDataSourceSequence)) 
				{
					// Copying requires a sequence and throws InvalidCastException for any other
					// data source.
					throw new System.InvalidCastException();
				}
				XmlSequence es = new XmlSequence(false);
				es.ImportData(data as IDataSourceSequence);
				sequence = es;
			}
			else 
			{
				// Without copying, the given XmlSequence is shared, not duplicated.
				sequence =  (XmlSequence) data;
			}

		}		
		
			
		public override ZenriNex.Schema Schema 
		{ 
			get 
			{
				return this.sequence.Schema;
			} 
			set 
			{
				this.sequence.Schema = value;
			} 
		}
		
		public override string SchemaElementName 
		{ 
			get 
			{				 
				return this.sequence.SchemaElementName;
			} 
			set 
			{
				this.sequence.SchemaElementName = value;
			} 
		}
		
		
		public StandingDataHolidaySchedules this[int index]
		{
			get
			{	
				// Indexing is 1-based: this[1] reads sequence[0], and this[0] maps to -1.
				return new StandingDataHolidaySchedules(this.sequence[index - 1] as IDataSource, false);
			}
			set
			{
				// A replacing item is marked Edit before it is exported, so the stored node
				// carries that status.
				value.ChangeStatus = ChangeStatus.Edit;
				this.sequence[index-1] = value.ExportData();
			}
		}
		
	
		
		/// <summary>
		/// Add, Insert and Remove change the passed item's status before exporting it, so the
		/// caller's object sees the new status too.
		/// </summary>
		public void Add(StandingDataHolidaySchedules item)
		{		
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());	
		}
		
		public StandingDataHolidaySchedules Find(StandingDataHolidaySchedules.BaseField field, object val)
		{
			// Returns null when no node matches the field and value.
			IDataSourceNode temp = this.sequence.Find(field, val) as IDataSourceNode;
			if(temp == null) 
				return null;
			else 
				return new StandingDataHolidaySchedules(temp, false);
		}

		public void Insert(int position, StandingDataHolidaySchedules item)
		{
			item.ChangeStatus = ChangeStatus.New;
			// The position goes to the XmlSequence unchanged, unlike the indexer's 1-based index.
			this.sequence.Insert(position, item.ExportData());	
		}
		
		public void Remove(StandingDataHolidaySchedules item)
		{
			item.ChangeStatus = ChangeStatus.Delete;
			this.sequence.Remove(item.ExportData());	
		}
		
		public int IndexOf(StandingDataHolidaySchedules item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}
		
		public StandingDataHolidaySchedulesSequence GetChanges()
		{
			StandingDataHolidaySchedulesSequence changes = new StandingDataHolidaySchedulesSequence();
			changes.ChangesOnly = true;
			foreach(IDataSourceNode n in this.sequence) 
			{
				// The single-argument constructor copies each node, so the change scan does not
				// alter the stored nodes.
				StandingDataHolidaySchedules temp = new StandingDataHolidaySchedules(n); 
				if(temp.ChangeStatus != ChangeStatus.Unchanged) 
				{
					// Add stamps each collected change record as New, so every entry in the result
					// reads New whatever its original status.
					changes.Add(temp.GetChanges());
				}
			}
			return changes;
		}
	}
	#endregion Standing_Data_Holiday_Schedules Sequence


}
