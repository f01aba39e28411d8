/*
 * Represents one FieldDefinitionWorkflowsStagesAssignmentScript record as a typed node over an
 * XmlInfoSet, with properties for Script, the created and modified stamps, and ID. Each property
 * setter writes the value into storage and then calls ChangedField. ChangedField marks the node
 * Changed and records the field name in a hashtable kept inside storage. GetChanges later copies
 * only the recorded fields into a new node. ImportData records which schema fields held data on
 * import. Nested field-name classes, a Pred factory and a QueryRequest helper build query text and
 * field lists. A services class for the Stages type, holding only a host, follows.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web;
	using static BribeNia.DbFramework.Schema.Interfaces;
	using Radeo.Utilities;
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesAssignmentScript")]
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsStagesAssignmentScript : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionWorkflowsStagesAssignmentScript
	{


		#region Definitions
		/// <summary>
		/// Storage key for the hashtable of changed field names; because it lives in storage, it
		/// travels with the data and is passed to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData(data, copyData); setting a property does not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		public FieldDefinitionWorkflowsStagesAssignmentScript(IApplicationRepository app)
		{
		    // Storage is created before the Schema setter runs, because Schema and
		    // SchemaElementName forward to storage.
		    this.storage = new XmlInfoSet();

		    this.host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesAssignmentScript";
			this.App = app;
		}

		/// <summary>
		/// GetChanges uses this overload to make an empty node that shares this node's schema and
		/// element name.
		/// </summary>
		public FieldDefinitionWorkflowsStagesAssignmentScript(Schema schema, Schema.ComplexType ctype)
		{
		    this.storage = new XmlInfoSet();
		    this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

	    public FieldDefinitionWorkflowsStagesAssignmentScript()
		{
		}

		public FieldDefinitionWorkflowsStagesAssignmentScript(IDataSource source)
			: this(source, true)
		{
		}

		public FieldDefinitionWorkflowsStagesAssignmentScript(IDataSource source, bool copy)
		{
		    this.storage = new XmlInfoSet();

		    this.ImportData(source, copy);
			// The source must implement IProvidesSchema; its schema and element name are applied
			// after the import.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public FieldDefinitionWorkflowsStagesAssignmentScript GetChanges()
		{
			// Requires Schema to be set, because FindElement is called on it.
			FieldDefinitionWorkflowsStagesAssignmentScript changes = new FieldDefinitionWorkflowsStagesAssignmentScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			changes.ChangesOnly = true;

			// An Original node yields an empty result; otherwise only fields named in the
			// changed-fields table are copied. For example, after setting Script and ID, just
			// those two keys are copied. The result sets no status of its own, so it reads as
			// Original.
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Original)
				return changes;

			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];

				foreach (string s in changedFields.Keys)
					changes.storage[s] = this.storage[s];

				return changes;
			}

			return changes;
		}

		/// <summary>
		/// Stored in storage under its own key; when that key is absent the status reads as
		/// Original.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus { get => this.storage.Contains("___ChangeStatus") ? (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"] : ZenriNex.ChangeStatus.Original; set => this.storage["___ChangeStatus"] = value; }

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

	    public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// True only for fields that held non-null data at the last ImportData.
			return initializedFields.Contains(fieldName);
		}
		#endregion

		#region Static Members
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Each call looks the schema up again through the application's host.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesAssignmentScript");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesAssignmentScript").FindField(fieldName);
		}
		#endregion

		#region ISupportsSaxda Members
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only a single node is accepted, not a sequence.
			if (!(data is IDataSourceNode))
				throw new System.InvalidCastException();

            // Copy if requested
            if (copyData)
            {
                XmlInfoSet newData = new XmlInfoSet();
                newData.Schema = this.Schema;
                newData.SchemaElementName = this.SchemaElementName;

                // The changed-fields key is passed to XmlInfoSet.ImportData along with the node.
                newData.ImportData(data as IDataSourceNode, ChangedFieldsID);

                storage = newData;
            }
            else
            {
                // Without copying, the node adopts the caller's object; the cast throws unless it
                // is an XmlInfoSet.
                storage = (XmlInfoSet)data;
            }

            // Walks every field of the element described by the source's own schema and marks each
            // one whose child data is non-null.
            foreach (Schema.ElementField localField in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(localField.Name) != null)
					initializedFields[localField.Name] = true;
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		public override Schema Schema { get => storage.Schema; set => storage.Schema = value; }

		public override string SchemaElementName { get => storage.SchemaElementName; set => storage.SchemaElementName = value; }

        public override void ChangedField(string fieldName)
		{
			// Any setter moves the status to Changed, including on a node that was New.
			ChangeStatus = ZenriNex.ChangeStatus.Changed;

            // The table is created on first use; both null and DBNull count as absent.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();

            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
		}

		#endregion

		#region Service Wrappers
		public FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionWorkflowsStagesAssignmentScriptTypeServices(app.Host);
		}

	


		#endregion

		#region Fields

		[CeliumGenerated()]
		public class BaseField
		{
			private string field = null;
			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(BaseField bf)
			{
				// Lets a field object stand wherever a name string is expected; converting a null
				// BaseField throws NullReferenceException.
				return bf.field;
			}
		}

		[CeliumGenerated()]
		public class ScriptField : BaseField
		{
			public ScriptField(string a): base(a){}
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a): base(a){}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a): base(a){}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a): base(a){}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a): base(a){}
		}
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			public IDField(string a): base(a){}
		}
		#endregion

		#region Queries
		// Predicate class. Holds a criterion statement.
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}

		// This class holds all predicate generating methods.
		[CeliumGenerated()]
		public class Pred
		{
			// Standard criteria

			public static Predicate Script(string val)
			{
				// (char)34 is a double quote, so Script("abc") produces the text Script ="abc".
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				p.Text = "Script =" + quotes + val.ToString() + quotes;
				return p;
			}

			public static Predicate _CreatedBy(string val)
			{
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + quotes + val.ToString() + quotes;
				return p;
			}

			public static Predicate _CreatedDate(DateTime val)
			{
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				// DateTime.ToString uses the current culture, so the quoted date text depends on
				// it.
				p.Text = "_CreatedDate =" + quotes + val.ToString() + quotes;
				return p;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + quotes + val.ToString() + quotes;
				return p;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + quotes + val.ToString() + quotes;
				return p;
			}

			public static Predicate ID(string val)
			{
				string quotes = ((char)34).ToString();
				Predicate p = new Predicate();
				p.Text = "ID =" + quotes + val.ToString() + quotes;
				return p;
			}

		}
			
	[CeliumGenerated()]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		public void AddField(BaseField field, AggregateType aggType) {
			// Copies the existing Fields array (or starts empty when it is null), appends one
			// reference and stores a new array. Two calls leave two entries.
			List<FieldReference> l = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference fr = new FieldReference(field);
			fr.AggregateType = aggType;
			l.Add(fr);
			this.Fields = l.ToArray();
		}
	}

		// Contains fields references for use with Queries and such.
		[CeliumGenerated()]
		public class Fields
		{
			/// <summary>
			/// Shared instances whose names match the storage keys used by the properties below.
			/// </summary>
			public static ScriptField Script = new ScriptField("Script");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

        #endregion

		#region Properties

		public string Script
		{
			get
			{
				object o = this.storage["Script"];
				// Null or DBNull reads as an empty string, so an unset value looks the same as an
				// empty one.
				if (o == null || o == System.DBNull.Value) return "";
				return (string)o;
			}
			set
			{
				this.storage["Script"] = value;
				// The value is written first, and then the field is recorded as changed for
				// GetChanges.
				ChangedField("Script");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object o = this.storage["_CreatedBy"];
				if (o == null || o == System.DBNull.Value) return "";
				return (string)o;
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public DateTime _CreatedDate
		{
			get
			{
				object o = this.storage["_CreatedDate"];
				// A missing date reads as Utility.NullDate instead of throwing on the cast.
				if (o == null || o == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)o;
			}
			set
			{
				this.storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object o = this.storage["_ModifiedBy"];
				if (o == null || o == System.DBNull.Value) return "";
				return (string)o;
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public DateTime _ModifiedDate
		{
			get
			{
				object o = this.storage["_ModifiedDate"];
				if (o == null || o == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)o;
			}
			set
			{
				this.storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get
			{
				object o = this.storage["ID"];
				if (o == null || o == System.DBNull.Value) return "";
				return (string)o;
			}
			set
			{
				this.storage["ID"] = value;
				ChangedField("ID");
			}
		}

		#endregion
	}

		#region Services
	[CeliumGenerated()]
	public class FieldDefinitionWorkflowsStagesTypeServices
	{
		private IQueryEngineHost host;
		public static FieldDefinitionWorkflowsStagesTypeServices Instance(AppObjects app) {return new FieldDefinitionWorkflowsStagesTypeServices(app.Host);}
		/// <summary>
		/// Keeps only the host it is given; nothing else is defined here.
		/// </summary>
		public FieldDefinitionWorkflowsStagesTypeServices(IQueryEngineHost host){this.host = host;}
		
	}

		#endregion

}
