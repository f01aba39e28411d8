/*
 * Wraps one record of a schema element with the fields Script, _CreatedBy, _CreatedDate,
 * _ModifiedBy, _ModifiedDate and ID, all kept in a keyed storage set. Each property setter writes
 * its storage key and then calls ChangedField, which marks the record Modified and adds the field
 * name to a table held in storage under a reserved key. GetChanges reads that table to build a
 * copy holding only the changed fields. ImportData either copies or adopts incoming data and
 * records which fields the source held, which IsPresent reports. The nested Fields, Pred and
 * QueryRequest types turn field names into query field references and predicate text.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;
	using static BribeNia.DbFramework.Schema.Interfaces;
	///<summary>
	///
	///        FieldDefinitionWorkflowsStagesInlineScript attribute in schema
	///    
	///</summary>
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionWorkflowsStagesInlineScript")]
	public class FieldDefinitionWorkflowsStagesInlineScript : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionWorkflowsStagesInlineScript
	{
		/// <summary>
		/// Reserved storage key for the table of changed field names; ChangedField fills it,
		/// GetChanges reads it, and ImportData passes it to the storage import.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on instances returned by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Storage is created before Schema is assigned because the Schema setter writes into
		/// storage; the schema is found on the host by its fixed namespace id.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionWorkflowsStagesInlineScript";
			this.App = app;
		}

		/// <summary>
		/// Neither host nor App is set here, so the host field stays null.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Does not create storage itself.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript()
		{
		}

		public FieldDefinitionWorkflowsStagesInlineScript(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// Schema and element name are taken from the source after the import, replacing whatever
		/// the new storage holds.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Returns an empty copy when the status is NoChanges or no change table exists. Otherwise
		/// it copies the current value of each recorded field, so after setting Script and ID the
		/// copy holds just those two. The status itself is not copied, so the copy reports
		/// NoChanges.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScript GetChanges()
		{
			FieldDefinitionWorkflowsStagesInlineScript ret = new FieldDefinitionWorkflowsStagesInlineScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			ret.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChanges)
			{
				return ret;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable ht = (Hashtable)storage[ChangedFieldsID];
				foreach (string fname in ht.Keys)
				{
					ret.storage[fname] = storage[fname];
				}
				return ret;
			}
			else
			{
				return ret;
			}
		}
		/// <summary>
		/// The status lives in storage under its own key, and a missing key reads as NoChanges, so
		/// a new record reports NoChanges.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.NoChanges;
				}
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		/// <summary>
		/// Names of fields found in imported data. Only the ImportData override fills it and
		/// nothing clears it, so property setters never make IsPresent true.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Holds a field name, and its implicit string conversion lets typed field tokens be passed
		/// wherever a name is needed, as in IsPresent, AddField and Sort.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string (FieldDefinitionWorkflowsStagesInlineScript.BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// This and the per-field subclasses below add only a distinct type for one field name.
		/// </summary>
		[CeliumGenerated]
		public class ScriptField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
		{
			public ScriptField(string a) : base(a)
			{
			}

		}

		[CeliumGenerated]
		public class _CreatedByField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}

		}

		[CeliumGenerated]
		public class _CreatedDateField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}

		}

		[CeliumGenerated]
		public class _ModifiedByField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}

		}

		[CeliumGenerated]
		public class _ModifiedDateField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
		{
			public _ModifiedDateField(string a) : base(a)
			{
			}

		}

		[CeliumGenerated]
		public class IDField : FieldDefinitionWorkflowsStagesInlineScript.BaseField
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
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies any existing Fields into a list, appends the new reference and writes back a
			/// new array. Null Fields counts as empty, so two calls on a new request give an array
			/// of two. Duplicates are not checked.
			/// </summary>
			public void AddField(FieldDefinitionWorkflowsStagesInlineScript.BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> lf = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				lf.Add(fr);
				this.Fields = lf.ToArray();
			}

		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Embeds the value verbatim between double quotes, so Script("x") yields the text
			/// Script ="x". A null value throws when ToString is called.
			/// </summary>
			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate Script(string val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "Script =" + quote + val.ToString() + quote;
				return p;
			}

			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}

			/// <summary>
			/// The date is formatted by DateTime.ToString(), so the text follows the current
			/// culture.
			/// </summary>
			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate _CreatedDate(System.DateTime val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}

			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate _ModifiedDate(System.DateTime val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static FieldDefinitionWorkflowsStagesInlineScript.Predicate ID(string val)
			{
				string quote = "\"";
				FieldDefinitionWorkflowsStagesInlineScript.Predicate p = new FieldDefinitionWorkflowsStagesInlineScript.Predicate();
				p.Text = "ID =" + quote + val.ToString() + quote;
				return p;
			}

		}

		/// <summary>
		/// Shared tokens, one per field, whose names match the storage keys the properties use.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static FieldDefinitionWorkflowsStagesInlineScript.ScriptField Script = new FieldDefinitionWorkflowsStagesInlineScript.ScriptField("Script");
			public static FieldDefinitionWorkflowsStagesInlineScript._CreatedByField _CreatedBy = new FieldDefinitionWorkflowsStagesInlineScript._CreatedByField("_CreatedBy");
			public static FieldDefinitionWorkflowsStagesInlineScript._CreatedDateField _CreatedDate = new FieldDefinitionWorkflowsStagesInlineScript._CreatedDateField("_CreatedDate");
			public static FieldDefinitionWorkflowsStagesInlineScript._ModifiedByField _ModifiedBy = new FieldDefinitionWorkflowsStagesInlineScript._ModifiedByField("_ModifiedBy");
			public static FieldDefinitionWorkflowsStagesInlineScript._ModifiedDateField _ModifiedDate = new FieldDefinitionWorkflowsStagesInlineScript._ModifiedDateField("_ModifiedDate");
			public static FieldDefinitionWorkflowsStagesInlineScript.IDField ID = new FieldDefinitionWorkflowsStagesInlineScript.IDField("ID");
		}

		/// <summary>
		/// Looks the element up afresh on every call through the app's host.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesInlineScript");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionWorkflowsStagesInlineScript").FindField(fieldName);
		}

		public bool IsPresent(FieldDefinitionWorkflowsStagesInlineScript.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Throws InvalidCastException unless the data is a node. With copyData a new storage set
		/// takes this record's schema and element name and imports the node. Without it the passed
		/// object is adopted by cast, so both sides share state and anything other than an
		/// XmlInfoSet fails the cast. Afterwards each field defined by the source's schema that has
		/// child data in the source is marked present.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}

			if (copyData)
			{
				XmlInfoSet nx = new XmlInfoSet();
				nx.Schema = this.Schema;
				nx.SchemaElementName = SchemaElementName;
				nx.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = nx;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			foreach (Schema.ElementField fld in (((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName)).Fields.Values)
			{
				if (data.GetChildData(fld.Name) != null)
				{
					initializedFields[fld.Name] = true;
				}
			}
		}

		/// <summary>
		/// The schema is stored in storage, so replacing storage in ImportData also replaces it.
		/// </summary>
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
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Overwrites any previous status, including Added, with Modified. The change table is
		/// created on first use when the key holds null or DBNull.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable x = (Hashtable)storage[ChangedFieldsID];
			x[fieldName] = true;
		}

		/// <summary>
		/// Builds a new services object on each call from the given app's host, not from the stored
		/// host.
		/// </summary>
		public FieldDefinitionWorkflowsStagesInlineScriptTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionWorkflowsStagesInlineScriptTypeServices(app.Host);
		}

		/// <summary>
		/// A missing or DBNull value reads as an empty string. The setter records a change even
		/// when the value is unchanged.
		/// </summary>
		public string Script
		{
			get
			{
				object v = storage["Script"];
				if (v == null || v == DBNull.Value)
				{
					return "";
				}
				return (string)v;
			}
			set
			{
				storage["Script"] = value;
				ChangedField("Script");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object v = storage["_CreatedBy"];
				if (v == null || v == DBNull.Value)
				{
					return "";
				}
				return (string)v;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// A missing or DBNull value reads as Utility.NullDate.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object v = storage["_CreatedDate"];
				if (v == null || v == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)v;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy
		{
			get
			{
				object v = storage["_ModifiedBy"];
				if (v == null || v == DBNull.Value)
				{
					return "";
				}
				return (string)v;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public DateTime _ModifiedDate
		{
			get
			{
				object v = storage["_ModifiedDate"];
				if (v == null || v == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)v;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public string ID
		{
			get
			{
				object v = storage["ID"];
				if (v == null || v == DBNull.Value)
				{
					return "";
				}
				return (string)v;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		/// <summary>
		/// The one-argument import goes to the base implementation, not to the two-argument
		/// override.
		/// </summary>
		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
		/// <summary>
		/// Set only by the constructor that takes an application repository.
		/// </summary>
		private IQueryEngineHost host;
	}

}
