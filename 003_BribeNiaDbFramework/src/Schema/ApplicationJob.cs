namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;

	/// <summary>
	/// A collection of ApplicationJob items.
	///	This set provide conversion between relational data and hierarichal XML.
	///	Where possible, the underlying data remains un-converted between XML and other
	///	storage, so translation is done on an "as needed" basis.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationJob")]
	public class ApplicationJobSequence: ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Backing store for the items. Every constructor except the (source, copy) pair sets it
		/// directly; that pair sets it through ImportData.
		/// </summary>
		private ZenriNex.XmlSequence sequence;

		public bool ChangesOnly;

		/// <summary>
		/// An empty or null array becomes a null sequence rather than an empty one, so callers must
		/// check for null after the conversion.
		/// </summary>
		public static implicit operator ApplicationJobSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			ApplicationJobSequence set = new ApplicationJobSequence();
			set.AddArray(arr);
			return set;
		}
		public override ZenriNex.XmlSequence GetSequence()
		{
			return this.sequence;
		}
		/// <summary>
		/// Element type that BaseSequence works with when it builds items for this collection.
		/// </summary>
		public override Type GetNodeType()
		{
			return typeof(BribeNia.DbFramework.Schema.ApplicationJob);
		}


		//### <method type="construction" comments="true">

		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with the specified app
		/// </summary>
		/// <param name="app">An IApplication instance</param>
		public ApplicationJobSequence(IApplicationRepository app)
		{
			// The sequence must exist before Schema is set, because the Schema setter writes
			// through to this.sequence.
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
			// The element name is what ties each item to the ApplicationJob definition inside the
			// schema.
			SchemaElementName = "ApplicationJob";
		}

		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with no schema
		/// </summary>
		public ApplicationJobSequence()

		{
			// There is no schema here, so Schema and SchemaElementName stay unset until a caller
			// assigns them.
			this.sequence = new ZenriNex.XmlSequence();
		}


		/// <summary>
		/// Initializes a new instance of the ApplicationJob class where the sequence is 
		/// already built at the sequence level.
		/// </summary>
		/// <param name="seq">An existing sequence</param>
		public ApplicationJobSequence(IDataSourceSequence seq)

		{
			this.sequence = new ZenriNex.XmlSequence(seq);
		}
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with data from the specified source node.
		/// The new node will contain a duplicate of the specified node's data.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		public ApplicationJobSequence(IDataSource source) : this(source, true) {}
		
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with data from the specified source node.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		/// <param name="copy">When true, the new node will contain a duplicate of the specified
		/// node's data.  When false, the data of the source node is referenced by the new instance,
		/// which means that changes to the data will be reflected in both nodes.</param>
		public ApplicationJobSequence(IDataSource source, bool copy)
		{
			// The sequence field is assigned only inside ImportData. If ImportData throws, the
			// instance is left with a null sequence.
			ImportData(source, copy);
		}
		#region "IProvidesSchema Implementation"
		//### <method type="comments">

		/// <summary>
		/// Sort the set by specified field.
		/// </summary>
		/// <param name="ascDesc"></param>
		/// <param name="field"></param>
		public void Sort(bool ascDesc, ApplicationJob.BaseField field)
		{
			// BaseSequence.Sort takes the direction flag and the field's string name packed into
			// one object array.
			base.Sort(new object[] {ascDesc, (string)field});
		}
		/// <summary>
		/// Number of items in the collection
		/// </summary>
		public Int32 Count
		{
			get { return this.sequence.Count; }
		}
		/// <summary>
		/// Return an IDataSource instance that points at the same data as this node.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		/// <summary>
		/// Return an IDataSourceSequence instance that points at the same data as this node.
		/// </summary>
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}
		/// <summary>
		/// Populates this instance with data from IDataSource (a IDataSourceSequence or IDataSourceNode)
		/// </summary>
		/// <param name="data"></param>
		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}
		/// <summary>
		/// Populates this instance with data from IDataSource, copying data if specified
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copy"></param>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence, so the rest of the method only has
			// to handle sequences.
			if (data is ZenriNex.IDataSourceNode)
				data = new XmlSequence(false, new object[] {(ZenriNex.IDataSourceNode)data});
			if (copy)
			{
				// This check only fails when the source is neither a node nor a sequence. A null
				// source also fails here.
				if (!(data is ZenriNex.IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence newInfoSet = new XmlSequence(false);
				// Copy mode builds a new sequence, so later edits do not reach the source.
				newInfoSet.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newInfoSet;
			}
			else
				this.sequence = (ZenriNex.XmlSequence) data;
		}

		public override Schema Schema
		{
			get {return this.sequence.Schema;}
			set {this.sequence.Schema = value;}
		}
		public override string SchemaElementName
		{
			get {return this.sequence.SchemaElementName;}
			set {this.sequence.SchemaElementName = value;}
		}

		#endregion
		#region ItemAccess
		/// <summary>
		/// The ApplicationJob item at the specified index.
		/// Indexer is 1-based to facility XPath usage.
		/// </summary>
		public ApplicationJob this[int index]
		{
			get
			{
				// The 1-based index is shifted to 0-based storage: index 1 reads the first stored
				// item. The item returned wraps the stored node without copying it, so edits
				// through it change this collection.
				ApplicationJob item = new ApplicationJob(this.sequence[index - 1] as IDataSource, false);
				return item;
			}
			set
			{
				// The status is set before the data is exported, so the stored node carries the
				// Modified flag.
				value.ChangeStatus = ChangeStatus.Modified;
				this.sequence[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Add the specified item to the end of the collection.
		/// The item's ChangeStatus is set to ChangeStatus.Added.
		/// </summary>
		/// <param name="item"></param>
		public void Add(ApplicationJob item)
		{
			// The Added flag is written into the item's own storage before it is appended. The
			// caller's object is marked as well.
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Find the specified node with the specified field value.  Null is returned if the node
		/// is not found, otherwise a ApplicationJob instance is returned.
		/// </summary>
		/// <param name="field"></param>
		/// <param name="val"></param>
		/// <returns>ApplicationJob matching criteria or null</returns>
		public ApplicationJob Find(ApplicationJob.BaseField field, object val)
		{
			// If nothing matches, or the match is not a node, the result is null.
			IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new ApplicationJob(node, false);
		}
		/// <summary>
		/// Insert the specified item at the specified position.
		/// The item's ChangeStatus is set to ChangeStatus.Added.
		/// </summary>
		/// <param name="position"></param>
		/// <param name="item"></param>
		public void Insert(int position, BribeNia.DbFramework.Schema.ApplicationJob item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			// Unlike the indexer, position is passed straight through, so it is 0-based here.
			this.sequence.Insert(position, item.ExportData());
		}
		/// <summary>
		/// Remove the specified item from the collection.
		/// The item's ChangeStatus is set to ChangeStatus.Deleted.
		/// </summary>
		/// <param name="item"></param>
		public void Remove(BribeNia.DbFramework.Schema.ApplicationJob item)
		{
			// The item is flagged Deleted and also taken out of this sequence. A deleted record is
			// therefore no longer seen by this sequence's GetChanges.
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		/// <summary>
		/// Returns the position of the specified item in the collection.
		/// First item is position 0.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>position of item in collection</returns>
		public Int32 IndexOf(ApplicationJob item)
		{
			// The result is 0-based, which is one less than the indexer. For example, IndexOf
			// gives 0 for the item read as this[1].
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Filter an ApplicationJobSequence to contain only records whose ChangeStatus 
		/// indicates a record to be added, deleted or updated.
		/// </summary>
		/// <returns>ApplicationJobSequence containing only new, deleted or updated records.</returns>
		public ApplicationJobSequence GetChanges()
		{
			ApplicationJobSequence changes = new ApplicationJobSequence();
			changes.ChangesOnly = true;
			foreach (IDataSourceNode nd in this.sequence)
			{
				// Each node is copied into a new item before its status is read, so building the
				// changes never alters this sequence.
				ApplicationJob i = new ApplicationJob(nd);
				if (i.ChangeStatus != ChangeStatus.Unchanged)
					changes.Add(i.GetChanges());
			}
			return changes;
		}
		#endregion
	}
	/// <summary>
	/// A ApplicationJob instance, containing the database record, XML structure necessary to support hierarchies, and schema information.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationJob")]
	public class ApplicationJob: ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IApplicationJob
	{
		public bool ChangesOnly;
		/// <summary>
		/// Storage key that holds a Hashtable of changed field names. It is kept alongside the
		/// field values in the same storage.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		IQueryEngineHost host;
		/// <summary>
		/// Names of the fields that had data when the node was imported. Setters do not update it,
		/// so IsPresent reflects import time only.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		//### <method type="construction" comments="true">

		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with the specified app
		/// </summary>
		/// <param name="app">An IApplication instance</param>
		public ApplicationJob(IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
			SchemaElementName = "ApplicationJob";
			this.App = app;
		}
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with the specified schema and complex type
		/// </summary>
		/// <param name="schema">An Schema instance</param>
		/// <param name="ctype">An ComplexType instance</param>
		public ApplicationJob(Schema schema, Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with no schema
		/// </summary>
		public ApplicationJob()

		{
		}
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with data from the specified source node.
		/// The new node will contain a duplicate of the specified node's data.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		public ApplicationJob(IDataSource source) : this(source, true) {}
		
		/// <summary>
		/// Initializes a new instance of the ApplicationJob class with data from the specified source node.
		/// </summary>
		/// <param name="source">An IDataSource instance</param>
		/// <param name="copy">When true, the new node will contain a duplicate of the specified
		/// node's data.  When false, the data of the source node is referenced by the new instance,
		/// which means that changes to the data will be reflected in both nodes.</param>
		public ApplicationJob(IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			// The source must implement IProvidesSchema, or this cast throws. Schema is set after
			// ImportData because copy mode replaces storage.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Filter an ApplicationJob to contain only fields to be added, deleted or updated.
		/// </summary>
		/// <returns>ApplicationJob containing only new, deleted or updated fields.</returns>
		public ApplicationJob GetChanges()
		{
			// The new row has the same schema and element but no field values yet.
			ApplicationJob newRow = new ApplicationJob(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			newRow.ChangesOnly = true;
			// An unchanged record yields an empty row instead of null, so callers can always use
			// the result.
			if (this.ChangeStatus == ChangeStatus.Unchanged)
			{
				return newRow;
			}
			// Only fields recorded through ChangedField are copied. The change status and the
			// changed-field list themselves are not copied.
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) this.storage[ChangedFieldsID];
				foreach (string fieldName in changedFields.Keys)
				{
					newRow.storage[fieldName] = this.storage[fieldName];
				}
				return newRow;
			}
			else
				return newRow;
		}
		/// <summary>
		/// Set or get a value indicating the ChangeStatus of the associated data
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status key reads as Unchanged, which is how freshly imported data is
				// treated.
				if (!this.storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ChangeStatus) this.storage["___ChangeStatus"];
			}
			set {this.storage["___ChangeStatus"] = value; }
		}
		/// <summary>
		/// Provide a mechanism for retrieving private (table) data.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			// This is true when the field had data at import, even if its value was empty.
			return this.initializedFields.Contains(fieldName);
		}

		#region "Static Methods"
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationJob");
		}
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationJob").FindField(fieldName);
		}
		#endregion

		#region "IProvidesSchema Implementation"
		/// <summary>
		/// Populates this instance with data from IDataSource (must be an IDataSourceNode)
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copyData"></param>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted here, unlike the sequence version, which also wraps
			// nodes.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData)
			{
				ZenriNex.XmlInfoSet newInfoSet = new ZenriNex.XmlInfoSet();
				newInfoSet.Schema = this.Schema;
				newInfoSet.SchemaElementName = this.SchemaElementName;
				// ChangedFieldsID is passed to the import along with the data being copied.
				newInfoSet.ImportData(data as ZenriNex.IDataSourceNode, ApplicationJob.ChangedFieldsID);
				this.storage = newInfoSet;
			}
			else
				this.storage = (ZenriNex.XmlInfoSet) data;
			// Fields are looked up in the source's schema, not this node's, to decide which ones
			// count as present.
			foreach (Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
			}
		}
		/// <summary>
		/// Populates this instance with data from IDataSource
		/// </summary>
		/// <param name="data"></param>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
		/// <summary>
		/// Set or retrieve the Schema instance for this node.
		/// </summary>
		public override Schema Schema
		{
			get {return this.storage.Schema;}
			set {this.storage.Schema = value;}
		}
		public override string SchemaElementName
		{
			get {return this.storage.SchemaElementName;}
			set {this.storage.SchemaElementName = value;}
		}
		public override void ChangedField(string fieldName)
		{
			// Any field change marks the whole record Modified, even if it was earlier marked
			// Added.
			this.ChangeStatus = ChangeStatus.Modified;
			// The changed-field table is created on first use. Both null and DBNull count as
			// absent.
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable columns = (Hashtable) this.storage[ChangedFieldsID];
			columns[fieldName] = true;
		}
		#endregion
		#region "Services"
		public ApplicationJobTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationJobTypeServices(app.Host);
		}
		#endregion

		#region "XMLStruct Type Methods and Properties"
		[CeliumGenerated]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				// Fields is rebuilt as a new array on every call, so each added field costs a full
				// copy of the existing list.
				System.Collections.Generic.List<FieldReference> list = (this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields));
				FieldReference newField = new FieldReference((string)field);
				newField.AggregateType = aggType;
				list.Add(newField);
				this.Fields = list.ToArray();
			}
		}
		#endregion
		#region EditFields

		#region FieldList for source query support
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// Lets a field object stand wherever a field-name string is expected, for example in
			/// Sort and Find.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class NameField: BaseField
		{
			public NameField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class EnabledField: BaseField
		{
			public EnabledField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class FrequencyMinutesField: BaseField
		{
			public FrequencyMinutesField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class PreferredTimeField: BaseField
		{
			public PreferredTimeField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class RunAtStartupField: BaseField
		{
			public RunAtStartupField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class PluginField: BaseField
		{
			public PluginField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class HandlerField: BaseField
		{
			public HandlerField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class SystemHandlerIDField: BaseField
		{
			public SystemHandlerIDField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class ScriptField: BaseField
		{
			public ScriptField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class RequiredModulesField: BaseField
		{
			public RequiredModulesField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class IDField: BaseField
		{
			public IDField(string a): base(a) {}
		}
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		#endregion

		#region Predicates
		[CeliumGenerated]
		public class Pred
		{
			static public Predicate Name(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// The value goes between double quotes as it is, without escaping. For example,
				// Name("a") gives: Name ="a".
				pred.Text = "Name =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate Enabled(bool val)
			{
				// Boolean and number values are written without quotes. For example, Enabled(true)
				// gives: Enabled =True.
				string quote = "";
				Predicate pred = new Predicate();
				pred.Text = "Enabled =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate FrequencyMinutes(double val)
			{
				string quote = "";
				Predicate pred = new Predicate();
				// A double is formatted with the current culture, so the decimal separator depends
				// on the machine's locale.
				pred.Text = "FrequencyMinutes =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate PreferredTime(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "PreferredTime =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate RunAtStartup(bool val)
			{
				string quote = "";
				Predicate pred = new Predicate();
				pred.Text = "RunAtStartup =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate Plugin(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Plugin =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate Handler(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Handler =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate SystemHandlerID(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "SystemHandlerID =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate Script(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Script =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate _CreatedDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				// The date uses DateTime.ToString() with the current culture, so the predicate
				// text changes with locale.
				pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate _ModifiedDate(DateTime val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			static public Predicate ID(string val)
			{
				string quote = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;
				return pred;
			}
		}
		#endregion

		#region "FieldClasses"
/// <summary>
			/// Provides access to the FieldDef objects for each field in this node.
			/// </summary>
			[CeliumGenerated]
			public class Fields
		{
				public static NameField Name = new NameField("Name");
				public static EnabledField Enabled = new EnabledField("Enabled");
				public static FrequencyMinutesField FrequencyMinutes = new FrequencyMinutesField("FrequencyMinutes");
				public static PreferredTimeField PreferredTime = new PreferredTimeField("PreferredTime");
				public static RunAtStartupField RunAtStartup = new RunAtStartupField("RunAtStartup");
				public static PluginField Plugin = new PluginField("Plugin");
				public static HandlerField Handler = new HandlerField("Handler");
				public static SystemHandlerIDField SystemHandlerID = new SystemHandlerIDField("SystemHandlerID");
				public static ScriptField Script = new ScriptField("Script");
				public static RequiredModulesField RequiredModules = new RequiredModulesField("RequiredModules");
				public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
				public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
				public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
				public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
				public static IDField ID = new IDField("ID");

		}
		#endregion
		#region "FieldAccess and Properties"
			#region Values
			public string Name
			{
				get
				{
					object val = this.storage["Name"];
					// Missing or DBNull values read as "", so an empty string and a missing value
					// cannot be told apart.
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						// The value is stored first, and only then is the field flagged as
						// changed.
						this.storage["Name"] = value;
					ChangedField("Name");
				}
			}
			public bool Enabled
			{
				get
				{
					object val = this.storage["Enabled"];
					// A missing flag reads as false.
					if (val == null || val == DBNull.Value)
						return false;
					return (bool)val;
				}
				set
				{
						this.storage["Enabled"] = value;
					ChangedField("Enabled");
				}
			}
			public double FrequencyMinutes
			{
				get
				{
					object val = this.storage["FrequencyMinutes"];
					// A missing frequency reads as 0.
					if (val == null || val == DBNull.Value)
						return 0d;
					return (double)val;
				}
				set
				{
						this.storage["FrequencyMinutes"] = value;
					ChangedField("FrequencyMinutes");
				}
			}
			public string PreferredTime
			{
				get
				{
					object val = this.storage["PreferredTime"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["PreferredTime"] = value;
					ChangedField("PreferredTime");
				}
			}
			public bool RunAtStartup
			{
				get
				{
					object val = this.storage["RunAtStartup"];
					if (val == null || val == DBNull.Value)
						return false;
					return (bool)val;
				}
				set
				{
						this.storage["RunAtStartup"] = value;
					ChangedField("RunAtStartup");
				}
			}
			public string Plugin
			{
				get
				{
					object val = this.storage["Plugin"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["Plugin"] = value;
					ChangedField("Plugin");
				}
			}
			public string Handler
			{
				get
				{
					object val = this.storage["Handler"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["Handler"] = value;
					ChangedField("Handler");
				}
			}
			public string SystemHandlerID
			{
				get
				{
					object val = this.storage["SystemHandlerID"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["SystemHandlerID"] = value;
					ChangedField("SystemHandlerID");
				}
			}
			public string Script
			{
				get
				{
					object val = this.storage["Script"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["Script"] = value;
					ChangedField("Script");
				}
			}
			public FeatureModuleListSequence RequiredModules
			{
				get
				{
					object val = this.storage["RequiredModules"];
					// Unlike the other getters, this one returns null when no module list is
					// stored. A returned sequence wraps the stored data without copying it.
					if (val == null || val == DBNull.Value)
						return null;
					return new FeatureModuleListSequence(val as ZenriNex.IDataSource, false);
				}
				set
				{
						// Assigning null stores null, which later reads back as null.
						this.storage["RequiredModules"] = (value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData());
					ChangedField("RequiredModules");
				}
			}
			public string _CreatedBy
			{
				get
				{
					object val = this.storage["_CreatedBy"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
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
					object val = this.storage["_CreatedDate"];
					// A missing date reads as Utility.NullDate instead of throwing.
					if (val == null || val == DBNull.Value)
						return Utility.NullDate;
					return (DateTime)val;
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
					object val = this.storage["_ModifiedBy"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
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
					object val = this.storage["_ModifiedDate"];
					if (val == null || val == DBNull.Value)
						return Utility.NullDate;
					return (DateTime)val;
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
					object val = this.storage["ID"];
					if (val == null || val == DBNull.Value)
						return "";
					return (string)val;
				}
				set
				{
						this.storage["ID"] = value;
					ChangedField("ID");
				}
			}
			#endregion
		#endregion
		#endregion
	}
}
