/*
 * Holds one record of MongoDB connection options in an XmlInfoSet keyed by field name. Each typed
 * property reads its key, substituting a default when the value is missing or DBNull. Each setter
 * writes the key and then calls ChangedField, which marks the record ExistingChanged and records
 * the field name in a Hashtable stored under "___ChangedFields". GetChanges copies only the
 * recorded fields into a fresh record. Nested helpers supply field-name tokens (Fields), text
 * predicates (Pred) and query field lists (QueryRequest). ImportData fills the initialized-field
 * set that IsPresent consults.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections;
using System.Workflow.ComponentModel;
using System.Linq;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;

/***************************************************
* File: ApplicationServerMongoDBOptions.cs
* Note: Do not modify this code. This code is
* generated and overwritten.
***************************************************/

namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerMongoDBOptions")] 
	public class ApplicationServerMongoDBOptions: BaseNode,IProvidesSchema,ISupportsSaxda,BribeNia.DbFramework.Schema.Interfaces.IApplicationServerMongoDBOptions
	{
		#region field defs
		/// <summary>
		/// Carries a field name; the implicit string conversion lets a token be passed wherever a
		/// name string is expected, as IsPresent and QueryRequest.AddField do.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class BaseField
		{
			string field;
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
		/// Each per-field subclass only forwards the name, giving every field token its own type.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class LogAllCommandsField: BaseField
		{
			public LogAllCommandsField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class ReplicaSetField: BaseField
		{
			public ReplicaSetField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class SlaveOKField: BaseField
		{
			public SlaveOKField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class DisableSafeModeField: BaseField
		{
			public DisableSafeModeField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class TimeoutMSField: BaseField
		{
			public TimeoutMSField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class WaitForFSyncField: BaseField
		{
			public WaitForFSyncField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class SyncToJournalField: BaseField
		{
			public SyncToJournalField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class ConnectionTimeoutMSField: BaseField
		{
			public ConnectionTimeoutMSField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class SocketTimeoutMSField: BaseField
		{
			public SocketTimeoutMSField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class HostListField: BaseField
		{
			public HostListField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class IDField: BaseField
		{
			public IDField(string a) : base(a) {}
		}
		[CeliumGeneratedAttribute()]
		public class Predicate
		{
			public string Text;
		}
		[CeliumGeneratedAttribute()]
		public class Pred
		{
			/// <summary>
			/// Bool and double values are written without quotes. String and DateTime values are
			/// wrapped in double quotes, so LogAllCommands(true) gives LogAllCommands =True and
			/// ReplicaSet("rs0") gives ReplicaSet ="rs0".
			/// </summary>
			public static Predicate LogAllCommands(bool val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("LogAllCommands =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate ReplicaSet(string val)
			{
				// The verbatim literal holds a single double-quote character.
				string quote = @"""";
				Predicate p = new Predicate();
				// A null string argument throws NullReferenceException at val.ToString().
				p.Text = ("ReplicaSet =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate SlaveOK(bool val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("SlaveOK =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate DisableSafeMode(bool val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("DisableSafeMode =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate TimeoutMS(double val)
			{
				string quote = "";
				Predicate p = new Predicate();
				// The double is formatted with the current culture, so the decimal separator can
				// differ between machines.
				p.Text = ("TimeoutMS =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate WaitForFSync(bool val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("WaitForFSync =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate SyncToJournal(bool val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("SyncToJournal =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate ConnectionTimeoutMS(double val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("ConnectionTimeoutMS =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate SocketTimeoutMS(double val)
			{
				string quote = "";
				Predicate p = new Predicate();
				p.Text = ("SocketTimeoutMS =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate _CreatedBy(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = ("_CreatedBy =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				// DateTime.ToString uses the current culture's default format.
				p.Text = ("_CreatedDate =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = ("_ModifiedBy =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = ("_ModifiedDate =" + quote + val.ToString() + quote);
				return p;
			}
			public static Predicate ID(string val)
			{
				string quote = @"""";
				Predicate p = new Predicate();
				p.Text = ("ID =" + quote + val.ToString() + quote);
				return p;
			}
		}
		[CeliumGeneratedAttribute()]
		public class Fields
		{
			/// <summary>
			/// These shared instances are the tokens callers pass to IsPresent and AddField; each
			/// carries the exact storage key its property uses.
			/// </summary>
			public static LogAllCommandsField LogAllCommands = new LogAllCommandsField("LogAllCommands");
			public static ReplicaSetField ReplicaSet = new ReplicaSetField("ReplicaSet");
			public static SlaveOKField SlaveOK = new SlaveOKField("SlaveOK");
			public static DisableSafeModeField DisableSafeMode = new DisableSafeModeField("DisableSafeMode");
			public static TimeoutMSField TimeoutMS = new TimeoutMSField("TimeoutMS");
			public static WaitForFSyncField WaitForFSync = new WaitForFSyncField("WaitForFSync");
			public static SyncToJournalField SyncToJournal = new SyncToJournalField("SyncToJournal");
			public static ConnectionTimeoutMSField ConnectionTimeoutMS = new ConnectionTimeoutMSField("ConnectionTimeoutMS");
			public static SocketTimeoutMSField SocketTimeoutMS = new SocketTimeoutMSField("SocketTimeoutMS");
			public static HostListField HostList = new HostListField("HostList");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion
		
		//Constants
		private const string ChangedFieldsID = "___ChangedFields";

		//Members
		public bool ChangesOnly;
		/// <summary>
		/// Only ImportData adds to this table, and nothing removes from it. IsPresent therefore
		/// reflects fields that held data at import time, and names from repeated imports
		/// accumulate; property setters never add to it.
		/// </summary>
		private	Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		IQueryEngineHost host;
		
		//Constructors
		public ApplicationServerMongoDBOptions(IApplicationRepository app)
		{
			// The storage must exist before the Schema and SchemaElementName setters run, because
			// both write into it.
			this.storage = new XmlInfoSet();
			host = app.Host;
			this.Schema =  host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationServerMongoDBOptions";
			this.App = app;
		}
		/// <summary>
		/// GetChanges uses this constructor to make an empty record with the same schema and
		/// element name.
		/// </summary>
		public ApplicationServerMongoDBOptions(ZenriNex.Schema  schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public ApplicationServerMongoDBOptions()
		{
		}
		public ApplicationServerMongoDBOptions(IDataSource source): this(source, true){}
		/// <summary>
		/// A fresh XmlInfoSet is created first, because ImportData reads this.Schema from storage
		/// while building its copy.
		/// </summary>
		public ApplicationServerMongoDBOptions(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			// The Schema and element name are assigned after the import and overwrite what the
			// copied storage was given during it. The source must implement IProvidesSchema, or
			// the cast throws.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns an empty record when the status is ExistingUnchanged or when no changed-field
		/// table exists. For example, after TimeoutMS = 500 and ReplicaSet = "rs0", the table holds
		/// those two names and the result carries just those two values. The copies bypass the
		/// setters, so the result has no change table of its own and its ChangeStatus reads
		/// ExistingUnchanged.
		/// </summary>
		public ApplicationServerMongoDBOptions GetChanges()
		{
			ApplicationServerMongoDBOptions a = new ApplicationServerMongoDBOptions( this.Schema, this.Schema.FindElement(this.SchemaElementName));
			a.ChangesOnly = true;
			
			if(this.ChangeStatus == ZenriNex.ChangeStatus.ExistingUnchanged)
				return a;

			if(this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys)
				{
					a.storage[field] = this.storage[field];
				}

				return a;
			}

			return a;
		}
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A record whose status key was never written reports ExistingUnchanged.
				if(!this.storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.ExistingUnchanged;
				else
					return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}

		ZenriNex.IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}

		/// <summary>
		/// This reports only fields seen by ImportData, not fields assigned later through setters.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		[CeliumGeneratedAttribute()]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the existing array, or starts empty when Fields is null, then appends one
			/// reference and stores a new array; two fields become three.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				ArrayList list=new ArrayList();
				if(this.Fields != null)
					list = new ArrayList(this.Fields);
				FieldReference f = new FieldReference((string)field);
				f.AggregateType = aggType;
				list.Add(f);
				this.Fields = (FieldReference[])list.ToArray(typeof(FieldReference));
			}
		}


		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// The schema and element are looked up again on every call; nothing is cached.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerMongoDBOptions");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerMongoDBOptions").FindField(fieldName);
		}
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; anything else throws InvalidCastException.
			if(!(data is IDataSourceNode))
				throw new InvalidCastException();
			if(copyData)
			{
				XmlInfoSet set = new XmlInfoSet();
				set.Schema = this.Schema;
				set.SchemaElementName = this.SchemaElementName;
				// The changed-field key is passed to the import together with the node.
				set.ImportData(data as IDataSourceNode, ApplicationServerMongoDBOptions.ChangedFieldsID);
				this.storage = set;
			}
			else
			{
				// Without copying, the given object becomes the storage and is shared with the
				// caller; the cast throws if it is not an XmlInfoSet.
				this.storage = (XmlInfoSet)data;
			}
			// Each schema field whose child data is non-null is marked present. The data must also
			// implement IProvidesSchema for this lookup.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}
		public override string SchemaElementName
		{
			get
			{
				return  this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName=value;
			}
		}

		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.ExistingChanged;
			// The table is created lazily, on the first change or when the stored entry is DBNull.
			if(this.storage[ApplicationServerMongoDBOptions.ChangedFieldsID] == System.DBNull.Value || this.storage[ApplicationServerMongoDBOptions.ChangedFieldsID] == null)
				this.storage[ApplicationServerMongoDBOptions.ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ApplicationServerMongoDBOptions.ChangedFieldsID];
			// Hashtable keys collapse repeats, so a field set several times is recorded once.
			changedFields[fieldName] = true;
		}

		public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsTypeServices Services(IApplicationRepository app)
		{
			// A new services object is built on each call.
			return new ApplicationServerMongoDBOptionsTypeServices(app.Host);
		}
		//Public Fields
		public bool LogAllCommands
		{
			get
			{
				object retval = this.storage["LogAllCommands"];
				// A missing or DBNull value reads as false here. The string properties fall back
				// to "", the doubles to 0, and the dates to Utility.NullDate.
				if(retval == null || retval == System.DBNull.Value)	return false;
				else return (bool)retval;
			}
			set 
			{
				// The field is recorded as changed even when the new value equals the old one.
				this.storage["LogAllCommands"] = value;
				this.ChangedField("LogAllCommands");
			}
		}
		public string ReplicaSet
		{
			get
			{
				object retval = this.storage["ReplicaSet"];
				if(retval == null || retval == System.DBNull.Value)	return "";
				else return (string)retval;
			}
			set 
			{
				// Storing null is allowed, and the getter then reads it back as "".
				this.storage["ReplicaSet"] = value;
				this.ChangedField("ReplicaSet");
			}
		}
		public bool SlaveOK
		{
			get
			{
				object retval = this.storage["SlaveOK"];
				if(retval == null || retval == System.DBNull.Value)	return false;
				else return (bool)retval;
			}
			set 
			{
				this.storage["SlaveOK"] = value;
				this.ChangedField("SlaveOK");
			}
		}
		public bool DisableSafeMode
		{
			get
			{
				object retval = this.storage["DisableSafeMode"];
				if(retval == null || retval == System.DBNull.Value)	return false;
				else return (bool)retval;
			}
			set 
			{
				this.storage["DisableSafeMode"] = value;
				this.ChangedField("DisableSafeMode");
			}
		}
		public double TimeoutMS
		{
			get
			{
				object retval = this.storage["TimeoutMS"];
				if(retval == null || retval == System.DBNull.Value)	return 0;
				else return (double)retval;
			}
			set 
			{
				this.storage["TimeoutMS"] = value;
				this.ChangedField("TimeoutMS");
			}
		}
		public bool WaitForFSync
		{
			get
			{
				object retval = this.storage["WaitForFSync"];
				if(retval == null || retval == System.DBNull.Value)	return false;
				else return (bool)retval;
			}
			set 
			{
				this.storage["WaitForFSync"] = value;
				this.ChangedField("WaitForFSync");
			}
		}
		public bool SyncToJournal
		{
			get
			{
				object retval = this.storage["SyncToJournal"];
				if(retval == null || retval == System.DBNull.Value)	return false;
				else return (bool)retval;
			}
			set 
			{
				this.storage["SyncToJournal"] = value;
				this.ChangedField("SyncToJournal");
			}
		}
		public double ConnectionTimeoutMS
		{
			get
			{
				object retval = this.storage["ConnectionTimeoutMS"];
				if(retval == null || retval == System.DBNull.Value)	return 0;
				else return (double)retval;
			}
			set 
			{
				this.storage["ConnectionTimeoutMS"] = value;
				this.ChangedField("ConnectionTimeoutMS");
			}
		}
		public double SocketTimeoutMS
		{
			get
			{
				object retval = this.storage["SocketTimeoutMS"];
				if(retval == null || retval == System.DBNull.Value)	return 0;
				else return (double)retval;
			}
			set 
			{
				this.storage["SocketTimeoutMS"] = value;
				this.ChangedField("SocketTimeoutMS");
			}
		}
		public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence HostList
		{
			get
			{
				object retval = this.storage["HostList"];
				// Each read builds a new wrapper around the stored data, passing copy as false;
				// the result is null when no list is stored.
				if(retval == null || retval == System.DBNull.Value)	return null;
				else return new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence(retval as IDataSource, false);
			}
			set 
			{
				// Only the exported data is stored, not the wrapper object. Assigning null stores
				// null but still records HostList as changed.
				this.storage["HostList"] = value == null ? null : ((ISupportsSaxda)value).ExportData();
				this.ChangedField("HostList");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object retval = this.storage["_CreatedBy"];
				if(retval == null || retval == System.DBNull.Value)	return "";
				else return (string)retval;
			}
			set 
			{
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				object retval = this.storage["_CreatedDate"];
				if(retval == null || retval == System.DBNull.Value)	return Utility.NullDate;
				else return (DateTime)retval;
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
				object retval = this.storage["_ModifiedBy"];
				if(retval == null || retval == System.DBNull.Value)	return "";
				else return (string)retval;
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
				object retval = this.storage["_ModifiedDate"];
				if(retval == null || retval == System.DBNull.Value)	return Utility.NullDate;
				else return (DateTime)retval;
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
				object retval = this.storage["ID"];
				if(retval == null || retval == System.DBNull.Value)	return "";
				else return (string)retval;
			}
			set 
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		#region ISupportsSaxda Members

		void ZenriNex.ISupportsSaxda.ImportData(IDataSource data)
		{
			// The single-argument interface form goes straight to the base class, not through the
			// two-argument override above.
			base.ImportData(data);
		}

		#endregion
	}
}
