/*
 * Wraps one file-attachment record held in a schema-bound XmlInfoSet and exposes its File, audit
 * and ID columns as typed properties. Every property setter writes to storage and then calls
 * ChangedField. ChangedField marks the record ModifiedItem and adds the field name to a hashtable
 * kept inside storage under ChangedFieldsID, which GetChanges later reads to build a record
 * holding only those fields. ImportData either copies the source or adopts its store, and notes
 * which schema fields the source carried so IsPresent can report them. Nested field-name classes,
 * Pred builders and QueryRequest let callers name columns for queries, and a services class runs
 * workflow actions through the host.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using Radeo.Utilities;
using System.Data.SqlTypes;
using ZenriNex;
using static BribeNia.AlleRix.Schema.Interfaces;

namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// The namespace and element name here must match the strings used in the constructor, GetCType
	/// and GetFieldDef, since all of them look up the same schema element.
	/// </summary>
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessagesFileAttachments")] 
	[CeliumGenerated]
	public class StandingDataUserGroupWorkflowMessagesFileAttachments : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataUserGroupWorkflowMessagesFileAttachments
	{
		/// <summary>
		/// Reserved storage key for the hashtable of changed field names; ChangedField writes it,
		/// GetChanges reads it, and copy-mode ImportData passes it to XmlInfoSet.ImportData.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on the objects GetChanges returns, marking them as partial records that hold
		/// just the changed fields.
		/// </summary>
		public bool ChangesOnly = false;
		private IQueryEngineHost host = null;

		/// <summary>
		/// Holds the names of fields found in an imported source; only ImportData fills it, so
		/// values set through the properties are not reported by IsPresent.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Creates storage before setting Schema, because Schema and SchemaElementName write
		/// straight through to storage.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;

			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataUserGroupWorkflowMessagesFileAttachments";

			App = app;
		}


		/// <summary>
		/// Builds an empty record bound to the given schema element; GetChanges uses it for the
		/// partial copy, which gets no host or App.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}


		/// <summary>
		/// Assigns no storage itself, so Schema and the field properties depend on whatever the
		/// base class provides.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments()
		{
		}

		/// <summary>
		/// Defaults to copy mode, so property setters write to a new XmlInfoSet rather than to the
		/// source's store.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments(IDataSource source) : this(source, true) 
		{}

		/// <summary>
		/// Imports first, then takes Schema and element name from the source, overwriting what the
		/// copy branch set; a source that does not implement IProvidesSchema makes these casts
		/// throw InvalidCastException.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData( source, copy); 

			this.Schema = ((IProvidesSchema)source).Schema; 
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName; 
		}

		/// <summary>
		/// ImportData is used for loading Data in XML format.
		/// </summary>
		/// <param name="data">IDataSource specifying the location of the data.</param>
		public override void ImportData(IDataSource data, bool copyData) 
		{	
			// Any source that is not a single node, such as a sequence, is refused here.
			if (!(data is IDataSourceNode)) 
				throw new InvalidCastException();

			if (copyData)
			{
				// Copy mode builds a fresh store bound to this record's schema element and imports
				// the node into it together with the reserved ChangedFieldsID key.
				XmlInfoSet xmlStore = new XmlInfoSet();
				xmlStore.Schema = this.Schema;
				xmlStore.SchemaElementName = SchemaElementName;
				// this creates all the child fields etc 
				xmlStore.ImportData( data as IDataSourceNode, ChangedFieldsID);
				this.storage = xmlStore;
			}
			else
			{
				// Without copying, the source itself becomes the storage, so edits made here are
				// seen by anyone holding the source; the cast fails unless the node is an
				// XmlInfoSet.
				storage = (XmlInfoSet)data;
			}

			// Walks every field defined by the source's schema element and marks those that have
			// child data, e.g. a source carrying only ID and File makes IsPresent true for just
			// those two.
			foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values )
			{
				if (data.GetChildData(ef.Name) != null)
					initializedFields[ef.Name] = true;
			}
		}

		/// <summary>
		/// Returns a partial record; e.g. after ID and File are set, changedFields holds {ID,
		/// File}, so only those two values are copied and the other fields read back as their
		/// defaults.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachments GetChanges()
		{
			StandingDataUserGroupWorkflowMessagesFileAttachments changes = new StandingDataUserGroupWorkflowMessagesFileAttachments(this.Schema, this.Schema.FindElement(SchemaElementName));
			changes.ChangesOnly = true;
			// An unchanged record yields an empty partial record, not null.
			if (ChangeStatus == ChangeStatus.NoChanges) return changes;

			// first gather the set of changed fields into a hashtable
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string key in changedFields.Keys )
					// then go through all the children of our storage object and copy them to the "changes" object
					// unchanged data members are just the defaults
					changes.storage[key] = storage[key];
				return changes;
			}
			else return changes;
		}

		/// <summary>
		/// The status is kept in storage under its own key, so it travels with the data when the
		/// store is exported or shared; a missing key reads as NoChanges.
		/// </summary>
		public ChangeStatus ChangeStatus 
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) return ChangeStatus.NoChanges;
				else return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		/// <summary>
		/// Called by every property setter. The hashtable is created on first use, when the slot is
		/// null or DBNull, and repeated changes to one field keep a single key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.ModifiedItem;
			if (storage[ChangedFieldsID] == null || storage[ChangedFieldsID] == DBNull.Value)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		#region ISupportsSaxda Members
		/// <summary>
		/// Both members forward to BaseNode so the record can be passed through the ISupportsSaxda
		/// interface.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return (IDataSource)base.ExportData();
		}

		void ISupportsSaxda.ImportData( IDataSource data)
		{
			base.ImportData( data);
		}

		#endregion

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends one reference
			/// carrying the aggregate type and stores a new array; a null Fields starts from an
			/// empty list.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
			   List<FieldReference> fields = Fields == null? new List<FieldReference>() :  new List<FieldReference>(Fields);
			   FieldReference fieldRef = new FieldReference((string)field);
			   fieldRef.AggregateType = aggType;

			   fields.Add(fieldRef);
			   Fields = fields.ToArray();
			}
		} 

		/// <summary>
		/// Carries a column name. The implicit string conversion lets the typed field objects go
		/// wherever a name string is expected, as in IsPresent and AddField, and converting a null
		/// BaseField throws NullReferenceException.
		/// </summary>
		[CeliumGenerated]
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

		[CeliumGenerated]
		public class FileField : BaseField
		{
			public FileField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}

		/// <summary>
		/// Builds a new services object from the given application's host on each call.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new StandingDataUserGroupWorkflowMessagesFileAttachmentsTypeServices(app.Host);
		}



		/// <summary>
		/// Schema and SchemaElementName have no state of their own and live on storage, so storage
		/// must exist before either is used.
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
		/// Returns true if the specified field was initialized
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public bool IsPresent(BaseField field)
		{
			// Converts through BaseField's implicit string operator and checks the imported-field
			// set.
			return IsPresent((string)field);
		}

		/// <summary>
		/// Returns true if the specified field was initialized
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		#region static ctype retriever

		/// <summary>
		/// Return the schema Complex Type for this class
		/// </summary>
		/// <param name="app">Application Repository</param>
		/// <returns></returns>
		public static ZenriNex.Schema.ComplexType  GetCType(AppObjects app)
		{
			// Resolves the schema through the host on each call instead of caching it.
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupWorkflowMessagesFileAttachments") ;
		}

		#endregion

		#region static Field Def retriever

		/// <summary>
		/// Return the schema Field definition for a field specified by name in this class
		/// </summary>
		/// <param name="app">Application Repository</param>
		/// <param name="fieldName">Name of the field</param>
		/// <returns></returns>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			// Resolves schema, element and field as one chain on each call.
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupWorkflowMessagesFileAttachments").FindField(fieldName);
		}

		#endregion

		#region Fields
		public FileData File
		{
			get
			{
               // Null and DBNull both read as null; any other value must be a FileData or the cast
               // throws.
               object val =  storage["File"];
				if (val == null || val == DBNull.Value) return  null;

				return (FileData) val;
			}
			set 
			{
				storage["File"] = value;
				// Every assignment marks the record ModifiedItem, even when the same value is
				// stored again.
				ChangedField("File");
			}
		}

		public DateTime _ModifiedDate
		{
			get
			{
               object val =  storage["_ModifiedDate"];
				// An empty slot reads as Utility.NullDate instead of throwing, so callers compare
				// against that value to detect a missing date.
				if (val == null || val == DBNull.Value) return  Radeo.Utilities.Utility.NullDate;

				return (DateTime) val;
			}
			set 
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
               object val =  storage["_ModifiedBy"];
				// Missing text reads as an empty string, so an unset field and an empty string
				// look the same here.
				if (val == null || val == DBNull.Value) return  "";

				return (string) val;
			}
			set 
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public DateTime _CreatedDate
		{
			get
			{
               object val =  storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return  Radeo.Utilities.Utility.NullDate;

				return (DateTime) val;
			}
			set 
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _CreatedBy
		{
			get
			{
               object val =  storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) return  "";

				return (string) val;
			}
			set 
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public string ID
		{
			get
			{
               object val =  storage["ID"];
				if (val == null || val == DBNull.Value) return  "";

				return (string) val;
			}
			set 
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}


		#endregion

		#region Predicates

		/// <summary>
		/// Holds predicate text as Pred builds it, before any preparation.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			/// <summary>
			/// This stores your unprepared predicate string.
			/// </summary>
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Only File writes its value without quotes; the other builders wrap it in double
			/// quotes, e.g. ID("42") gives ID ="42". Each builder calls ToString on its argument,
			/// so a null argument throws.
			/// </summary>
			public static Predicate  File(FileData val) 
			{
				string unq = "";
				Predicate p = new Predicate();
				p.Text = "File =" + unq + val.ToString() + unq;
				return p;
			}
			/// <summary>
			/// The date text comes from DateTime.ToString and so follows the current culture's
			/// format.
			/// </summary>
			public static Predicate  _ModifiedDate(DateTime val) 
			{
				string unq = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + unq + val.ToString() + unq;
				return p;
			}
			public static Predicate  _ModifiedBy(string val) 
			{
				string unq = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + unq + val.ToString() + unq;
				return p;
			}
			public static Predicate  _CreatedDate(DateTime val) 
			{
				string unq = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + unq + val.ToString() + unq;
				return p;
			}
			public static Predicate  _CreatedBy(string val) 
			{
				string unq = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + unq + val.ToString() + unq;
				return p;
			}
			public static Predicate  ID(string val) 
			{
				string unq = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + unq + val.ToString() + unq;
				return p;
			}
		}
		#endregion

		#region FieldClasses

		/// <summary>
		/// Static name objects for every column, for use with IsPresent, QueryRequest.AddField and
		/// the sequence's Sort and Find.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static FileField File = new FileField("File");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
		#endregion
	}

	#region Services Class
	/// <summary>
	/// Runs named workflow actions through the host; Instance and the constructor only store the
	/// host.
	/// </summary>
	[CeliumGenerated]
	public class StandingDataUserGroupWorkflowMessagesTypeServices
	{
		public static StandingDataUserGroupWorkflowMessagesTypeServices Instance(AppObjects app)
		{
			return new StandingDataUserGroupWorkflowMessagesTypeServices(app.Host);
		}

		private IQueryEngineHost host = null;

		public StandingDataUserGroupWorkflowMessagesTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}


		public void ProcessWorkflowMessageAccept(bool async)
		{
			// Resolves the action by its full method name, the only thing that differs across
			// these three methods. Because param1 is null, ExecuteAction receives no data source,
			// and async is passed through unchanged.
			IAction act = (IAction)host.Resolve("Code_AlleRix.SelectedMethods.ProcessWorkflowMessageAccept");
			ISupportsSaxda param1 = null;

			host.ExecuteAction(null, (IAction)act, (IQuerySourceSession)null, (string)null, param1 == null ? (IDataSource) null : param1.ExportData(), (string[])null, false, async);
		}

		public void ProcessWorkflowMessageReject(bool async)
		{
			IAction act = (IAction)host.Resolve("Code_AlleRix.SelectedMethods.ProcessWorkflowMessageReject");
			ISupportsSaxda param1 = null;

			host.ExecuteAction(null, (IAction)act, (IQuerySourceSession)null, (string)null, param1 == null ? (IDataSource) null : param1.ExportData(), (string[])null, false, async);
		}

		public void ProcessWorkflowCancelMessage(bool async)
		{
			IAction act = (IAction)host.Resolve("Code_AlleRix.SelectedMethods.ProcessWorkflowCancelMessage");
			ISupportsSaxda param1 = null;

			host.ExecuteAction(null, (IAction)act, (IQuerySourceSession)null, (string)null, param1 == null ? (IDataSource) null : param1.ExportData(), (string[])null, false, async);
		}

	}
	#endregion
}
