/*
 * Defines PendingReminders, a record backed by an XmlInfoSet keyed by field name, together with
 * nested helper types for building queries over it. Each typed property reads its storage slot and
 * falls back to a default when the slot is null or DBNull; each setter writes the slot and calls
 * ChangedField, which sets the change status to Changed and records the field name in a hidden
 * table. GetChanges then copies only those recorded fields into a new record with the same schema.
 * ImportData fills the storage, either by copying or by adopting the source, and notes which
 * schema fields held data so IsPresent can report them.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using BribeNia.AlleRix.Interfaces;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.AlleRix.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName="PendingReminders")]
	public class PendingReminders : BaseNode,IProvidesSchema,ISupportsSaxda,Interfaces.IPendingReminders
	{
		/// <summary>
		/// Storage key of the hidden table whose keys are the names of fields set through the
		/// property setters; ChangedField fills it and GetChanges reads it.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly=false;

		#region constructors
		private IQueryEngineHost host=null;
		/// <summary>
		/// Names of the schema fields that held data at import; entries are only ever added, so
		/// fields seen in an earlier import stay listed.
		/// </summary>
		private Hashtable initializedFields=new Hashtable();

		public PendingReminders(IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "PendingReminders";
			App = app;
		}

		public PendingReminders(ZenriNex.Schema schema,ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public PendingReminders()
		{
		}
		
		public PendingReminders(IDataSource source):this(source,true)
		{
		}
		
		/// <summary>
		/// Storage must exist before ImportData, because copying reads Schema from it; the schema
		/// is applied from the source afterwards, which requires the source to implement
		/// IProvidesSchema or the cast throws.
		/// </summary>
		public PendingReminders(IDataSource source,bool copy)
		{
			this.storage = new XmlInfoSet();
			ImportData(source,copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		#endregion
		
		#region get changes
		public PendingReminders GetChanges()
		{
			PendingReminders changes=new PendingReminders(Schema,Schema.FindElement(SchemaElementName));
			changes.ChangesOnly=true;
			
			// A record with no change status yields an empty change set; so does one that has a
			// status but no changed-fields table.
			if(ChangeStatus==ZenriNex.ChangeStatus.None) return changes;
			
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable fields=(Hashtable)this.storage[ChangedFieldsID];
				// Only recorded field values are copied, keyed by name: after setting Path and
				// DueDate the result holds just those two slots. The status slot is not among
				// them, since ChangeStatus writes it directly rather than through ChangedField.
				foreach(string field in fields.Keys)
				{
					changes.storage[field]=this.storage[field];
				}
				return changes;
			}
			else return changes;
		}

		#endregion
		

		#region ChangeStatus
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status slot reads as None; the status lives in storage, so a record
				// that adopts another's storage without copying shares its status.
				if(!this.storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"]=value;
			}
		}
		#endregion

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return ExportData();
		}

		public bool IsPresent(PendingReminders.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// Reports only what ImportData saw; setting a property afterwards does not mark the
			// field present.
			return initializedFields.Contains(fieldName);
		}

		#region Static definition retreiver
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// The schema is looked up by its namespace on every call; nothing is cached here.
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("PendingReminders");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app,string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("PendingReminders").FindField(fieldName);
		}
		#endregion
		

		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; any other data source throws InvalidCastException.
			if(!(data is IDataSourceNode)) throw new System.InvalidCastException();
			if(copyData)
			{
				XmlInfoSet xmlData=new XmlInfoSet();
				// The copy takes this record's current schema and element name, so these must
				// already be set for the copy to carry them.
				xmlData.Schema = Schema;
				xmlData.SchemaElementName = SchemaElementName;
				xmlData.ImportData(data as IDataSourceNode,ChangedFieldsID);
				this.storage=xmlData;
			}
			else
			{
				// Without copying, the source object itself becomes this record's storage, so
				// edits through either side are shared; the cast requires an XmlInfoSet.
				this.storage = (XmlInfoSet)data;
			}
			// Presence is judged against the source's own schema element: each field whose child
			// data is non-null is marked present, so a source holding only ID and Path marks just
			// those two.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(field.Name)!=null) initializedFields[field.Name]=true;
			}
		}
		#region IProvidesSchema Members

		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema=value;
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
				storage.SchemaElementName=value;
			}
		}
		#endregion

		public override void ChangedField(string fieldName)
		{
			ChangeStatus=ZenriNex.ChangeStatus.Changed;
			// The table is created lazily when the slot is null or DBNull, then the field name is
			// added; setting the same field twice leaves a single entry.
			if(!(storage[ChangedFieldsID]!=System.DBNull.Value && storage[ChangedFieldsID]!=null)) storage[ChangedFieldsID]=new Hashtable();
			Hashtable table=(Hashtable)storage[ChangedFieldsID];
			table[fieldName]=true;
		}
		
		public PendingRemindersTypeServices Services(IApplicationRepository app)
		{
			// Each call builds a new services object over the repository's host.
			return new PendingRemindersTypeServices(app.Host);
		}

		public ReminderType Type
		{
			get
			{
				// Type is stored as its enum name and parsed back, so a missing value reads as
				// DataEntry and a stored name that is not a ReminderType member makes Enum.Parse
				// throw.
				object rb=this.storage["Type"];
				if(rb==null || rb==System.DBNull.Value) return ReminderType.DataEntry;
				return (ReminderType)Enum.Parse(typeof(ReminderType),rb.ToString());
			}
			set
			{
				this.storage["Type"]=value.ToString();
				ChangedField("Type");
			}
		}

		public string Path
		{
			get
			{
				object rb=this.storage["Path"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["Path"]=value;
				ChangedField("Path");
			}
		}

		public System.DateTime DueDate
		{
			get
			{
				object rb=this.storage["DueDate"];
				// A missing date reads as Utility.NullDate; every date property in this class uses
				// the same fallback.
				if(rb==null || rb==System.DBNull.Value) return Utility.NullDate;
				return (System.DateTime)rb;
			}
			set
			{
				this.storage["DueDate"]=value;
				ChangedField("DueDate");
			}
		}

		public System.DateTime SendEmailDate
		{
			get
			{
				object rb=this.storage["SendEmailDate"];
				if(rb==null || rb==System.DBNull.Value) return Utility.NullDate;
				return (System.DateTime)rb;
			}
			set
			{
				this.storage["SendEmailDate"]=value;
				ChangedField("SendEmailDate");
			}
		}

		public double TimesChecked
		{
			get
			{
				object rb=this.storage["TimesChecked"];
				if(rb==null || rb==System.DBNull.Value) return 0.0;
				// The slot is unboxed straight to double, so a stored value of any other numeric
				// type fails this cast.
				return (double)rb;
			}
			set
			{
				this.storage["TimesChecked"]=value;
				ChangedField("TimesChecked");
			}
		}

		public string SubFieldName
		{
			get
			{
				object rb=this.storage["SubFieldName"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["SubFieldName"]=value;
				ChangedField("SubFieldName");
			}
		}

		public string InternalID
		{
			get
			{
				object rb=this.storage["InternalID"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["InternalID"]=value;
				ChangedField("InternalID");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object rb=this.storage["_ModifiedDate"];
				if(rb==null || rb==System.DBNull.Value) return Utility.NullDate;
				return (System.DateTime)rb;
			}
			set
			{
				this.storage["_ModifiedDate"]=value;
				ChangedField("_ModifiedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object rb=this.storage["_ModifiedBy"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["_ModifiedBy"]=value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object rb=this.storage["_CreatedDate"];
				if(rb==null || rb==System.DBNull.Value) return Utility.NullDate;
				return (System.DateTime)rb;
			}
			set
			{
				this.storage["_CreatedDate"]=value;
				ChangedField("_CreatedDate");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object rb=this.storage["_CreatedBy"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["_CreatedBy"]=value;
				ChangedField("_CreatedBy");
			}
		}

		public string ID
		{
			get
			{
				object rb=this.storage["ID"];
				if(rb==null || rb==System.DBNull.Value) return "";
				return (string)rb;
			}
			set
			{
				this.storage["ID"]=value;
				ChangedField("ID");
			}
		}

		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource a)
		{
			base.ImportData(a);
		}

		#region Query Request and Predicate Builders

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field,AggregateType aggType)
			{
				// Fields is copied into a new list, extended and written back as a new array,
				// keeping earlier order: two existing fields plus this call give three, and adding
				// the same field again adds a duplicate.
				System.Collections.Generic.List<FieldReference> fields=(this.Fields==null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference fr=new FieldReference((string)field);
				fr.AggregateType=aggType;
				fields.Add(fr);
				this.Fields=fields.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field=field;
			}

			/// <summary>
			/// Converting yields the stored name; converting a null BaseField throws
			/// NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// This and the following subclasses add nothing but a distinct type per field; each still
		/// converts to its name through BaseField.
		/// </summary>
		[CeliumGenerated]
		public class TypeField : BaseField
		{
			public TypeField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class PathField : BaseField
		{
			public PathField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class DueDateField : BaseField
		{
			public DueDateField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class SendEmailDateField : BaseField
		{
			public SendEmailDateField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class TimesCheckedField : BaseField
		{
			public TimesCheckedField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class SubFieldNameField : BaseField
		{
			public SubFieldNameField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class InternalIDField : BaseField
		{
			public InternalIDField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string field):base(field)
			{
			}
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string field):base(field)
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
			/// Each builder produces equality text with the value in double quotes, e.g.
			/// Pred.Path("a/b") gives Path ="a/b"; a null string argument throws on ToString.
			/// </summary>
			public static Predicate Type(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="Type ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate Path(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="Path ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate DueDate(System.DateTime val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				// Dates are rendered with DateTime.ToString(), whose format follows the current
				// culture.
				p.Text="DueDate ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate SendEmailDate(System.DateTime val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="SendEmailDate ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate TimesChecked(double val)
			{
				// Numbers are left unquoted, so TimesChecked(3) gives TimesChecked =3.
				string strDelim="";
				Predicate p=new Predicate();
				p.Text="TimesChecked ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate SubFieldName(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="SubFieldName ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate InternalID(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="InternalID ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="_ModifiedDate ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="_ModifiedBy ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate _CreatedDate(System.DateTime val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="_CreatedDate ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate _CreatedBy(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="_CreatedBy ="+strDelim+val.ToString()+strDelim;
				return p;
			}

			public static Predicate ID(string val)
			{
				string strDelim="\"";
				Predicate p=new Predicate();
				p.Text="ID ="+strDelim+val.ToString()+strDelim;
				return p;
			}

		}

		[CeliumGenerated]
		public class Fields
		{
			public Fields()
			{
			}
			/// <summary>
			/// Each entry's name matches the storage key used by the property of the same name, so
			/// these can be passed wherever a BaseField or field string is expected.
			/// </summary>
			public static TypeField Type=new TypeField("Type");
			public static PathField Path=new PathField("Path");
			public static DueDateField DueDate=new DueDateField("DueDate");
			public static SendEmailDateField SendEmailDate=new SendEmailDateField("SendEmailDate");
			public static TimesCheckedField TimesChecked=new TimesCheckedField("TimesChecked");
			public static SubFieldNameField SubFieldName=new SubFieldNameField("SubFieldName");
			public static InternalIDField InternalID=new InternalIDField("InternalID");
			public static _ModifiedDateField _ModifiedDate=new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy=new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate=new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy=new _CreatedByField("_CreatedBy");
			public static IDField ID=new IDField("ID");
		}
		#endregion
	}
}
