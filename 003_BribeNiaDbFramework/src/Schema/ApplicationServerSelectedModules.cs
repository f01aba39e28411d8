/*
 * Holds one ApplicationServerSelectedModules record in an XmlInfoSet, exposing its Module, ID and
 * created/modified fields as typed properties and tracking which of them changed. Every setter
 * writes its storage key and calls ChangedField. ChangedField flips the record to Modified and
 * adds the field name to a Hashtable kept inside the same storage. GetChanges later copies just
 * those keys into a fresh changes-only record. ImportData fills the storage from another node, by
 * copying it or adopting it, and notes which schema fields arrived with data so IsPresent can
 * answer; the nested classes name fields as typed objects for queries and build equality
 * predicates.
 */
using ZenriNex;
using System;
using System.Collections;
using System.Xml;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	#region Schema Information Property ApplicationServerSelectedModules

	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace = 
		  "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationServerSelectedModules")]
	public class ApplicationServerSelectedModules : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationServerSelectedModules
	{
		#region constructors
		/// <summary>
		/// Looks the schema up through the host under the fixed namespace key and sets the element
		/// name, so a record built here can take field writes and GetChanges.
		/// </summary>
		public ApplicationServerSelectedModules(ZenriNex.IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationServerSelectedModules";
			App = app;
		}

		/// <summary>
		/// GetChanges uses this to create an empty record with this record's schema; the element
		/// name comes from the complex type.
		/// </summary>
		public ApplicationServerSelectedModules(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public ApplicationServerSelectedModules()
		{
		}

		public ApplicationServerSelectedModules(IDataSource source) : this(source, true)
		{
		}
		
		/// <summary>
		/// Order matters: ImportData replaces storage, and only afterwards are Schema and
		/// SchemaElementName copied from the source, so they land on the storage that is kept. The
		/// source must implement IProvidesSchema or these casts throw.
		/// </summary>
		public ApplicationServerSelectedModules(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema) source).Schema;
			SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}
		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of changed field names.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;

		/// <summary>
		/// Returns a ChangesOnly record holding only the fields named in the changed-fields table;
		/// for example, after setting Module alone, the result carries just Module. An Original
		/// record, or one without a table, yields an empty record.
		/// </summary>
		public ApplicationServerSelectedModules GetChanges()
		{
			var a = new ApplicationServerSelectedModules(Schema, 
				Schema.FindElement(SchemaElementName));
			a.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.Original)
			{
				return a;
			}
			if (storage.Contains(ChangedFieldsID))
			{
				var changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach (string b in changedFields.Keys)
				{
					a.storage[b] = storage[b];
				}
				return a;
			}
			return a;
		}

		/// <summary>
		/// Status lives in storage under a reserved key; a record that never had it set reads as
		/// Original.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ZenriNex.ChangeStatus.Original;
				}
				return (ChangeStatus) storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}

		private IQueryEngineHost host;

		public bool IsPresent(ApplicationServerSelectedModules.BaseField field)
		{
			return IsPresent((string) field);
		}

		/// <summary>
		/// Filled only by ImportData and never cleared, so property setters do not make IsPresent
		/// return true, and names from earlier imports remain.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Both static helpers resolve the schema through the host on every call, using the same
		/// namespace key and element name as the repository constructor.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return
				app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerSelectedModules");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return
				app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationServerSelectedModules").FindField(fieldName);
		}

		/// <summary>
		/// Non-node data throws InvalidCastException. With copyData, the node is imported into a
		/// new XmlInfoSet that carries this record's current schema settings and the changed-fields
		/// key. Otherwise the data itself becomes storage and must be an XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}

			if (copyData)
			{
				var xis = new XmlInfoSet();
				xis.Schema = Schema;
				xis.SchemaElementName = SchemaElementName;
				xis.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = xis;
			}
			else
			{
				storage = (XmlInfoSet) data;
			}

			// Marks each field of the source's schema element whose child data is non-null,
			// reading the source rather than the new storage.
			foreach (Schema.ElementField field in ((IProvidesSchema) data).Schema
				.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}

		}

		public override Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Creates the changed-fields Hashtable on first use, when the key is missing or DBNull,
		/// then records the name; setting the same field again only overwrites its entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			var changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		public ApplicationServerSelectedModulesTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new ApplicationServerSelectedModulesTypeServices(app.Host);
		}

		#endregion
		#region Property Module

		public string Module
		{
			get
			{
				// A missing or DBNull value reads as an empty string; the date properties below
				// return Utility.NullDate instead.
				var data = storage["Module"];
				if (data == null || data == DBNull.Value)
				{
					return "";
				}
				return (string) data;
			}
			set
			{
				storage["Module"] = value;
				ChangedField("Module");
			}
		}
		#endregion

		#region Property _CreatedBy

		public string _CreatedBy
		{
			get
			{
				var data = storage["_CreatedBy"];
				if (data == null || data == DBNull.Value)
				{
					return "";
				}
				return (string) data;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		#endregion

		#region Property _CreatedDate

		public DateTime _CreatedDate
		{
			get
			{
				var data = storage["_CreatedDate"];
				if (data == null || data == DBNull.Value)
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				return (DateTime) data;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		#endregion

		#region Property _ModifiedBy

		public string _ModifiedBy
		{
			get
			{
				var data = storage["_ModifiedBy"];
				if (data == null || data == DBNull.Value)
				{
					return "";
				}
				return (string) data;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		#endregion

		#region Property _ModifiedDate

		public DateTime _ModifiedDate
		{
			get
			{
				var data = storage["_ModifiedDate"];
				if (data == null || data == DBNull.Value)
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				return (DateTime) data;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		#endregion

		#region Property ID

		public string ID
		{
			get
			{
				var data = storage["ID"];
				if (data == null || data == DBNull.Value)
				{
					return "";
				}
				return (string) data;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		#endregion
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		#region Query request support class

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array, or starts empty, appends the new reference with its
			/// aggregate type and stores a new array, so two fields already present become three.
			/// </summary>
			public void AddField(ApplicationServerSelectedModules.BaseField field, AggregateType aggType)
			{
				var a = (Fields == null)
					? new System.Collections.Generic.List<FieldReference>()
					: new System.Collections.Generic.List<FieldReference>(Fields);
				var b = new FieldReference((string) field);
				b.AggregateType = aggType;
				a.Add(b);
				Fields = a.ToArray();
			}
		}

		#endregion

		#region Predicate support classes

		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Lets any typed field be passed where a field name string is expected, as
			/// IsPresent(BaseField) does.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		#region Casted fields

		[CeliumGenerated]
		public class ModuleField : BaseField
		{
			public ModuleField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a)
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

		#endregion

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Builds text of the form Module ="abc": the field name, a space, an equals sign and
			/// the value in double quotes.
			/// </summary>
			public static Predicate Module(string val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "Module =" + q + val.ToString() + q;
				return f;
			}

			public static Predicate _CreatedBy(string val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "_CreatedBy =" + q + val.ToString() + q;
				return f;
			}

			/// <summary>
			/// DateTime.ToString() follows the current culture, so the date text in the predicate
			/// depends on it.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "_CreatedDate =" + q + val.ToString() + q;
				return f;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "_ModifiedBy =" + q + val.ToString() + q;
				return f;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "_ModifiedDate =" + q + val.ToString() + q;
				return f;
			}

			public static Predicate ID(string val)
			{
				string q = "\"";
				var f = new Predicate();
				f.Text = "ID =" + q + val.ToString() + q;
				return f;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Each static instance carries the same name that the matching property uses as its
			/// storage key.
			/// </summary>
			public static ModuleField Module = new ModuleField("Module");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		#endregion
	}
	#endregion Schema Information Property
}
