namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Collections.Generic;
	using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	/// <summary>
	/// Object representation of the schema element ActionInputTypesNewAppTab.
	/// </summary>
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewAppTab")]
	public class ActionInputTypesNewAppTab : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypesNewAppTab
	{
		/// <summary>
		/// ChangeStatus value for Field Set Name
		/// </summary>
		private const String ChangedFieldsID = "___ChangedFields";

		#region Constructors
		/// <summary>
		/// Constructs an instance of ActionInputTypesNewAppTab.
		/// </summary>
		public ActionInputTypesNewAppTab(IApplicationRepository app)
		{
			// Schema and SchemaElementName write through to storage, so storage is created first.
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypesNewAppTab";
			this.App = app;
		}

		/// <summary>
		/// Constructs an instance of ActionInputTypesNewAppTab.
		/// </summary>
		public ActionInputTypesNewAppTab(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Constructs an instance of ActionInputTypesNewAppTab.
		/// </summary>
		public ActionInputTypesNewAppTab()
		{
		}

		/// <summary>
		/// Constructs an instance of ActionInputTypesNewAppTab.
		/// </summary>
		public ActionInputTypesNewAppTab(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// Constructs an instance of ActionInputTypesNewAppTab.
		/// </summary>
		public ActionInputTypesNewAppTab(IDataSource source, bool copy)
		{
			// Storage must exist before ImportData runs, and Schema and element name are taken
			// from the source afterwards because with copy set the import replaces storage.
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		#endregion
		#region Query Request Definition

		/// <summary>
		/// Customized Query Request subclass for this schema element.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Add a field to the fieldlist in the query request.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> tmp;
				// Fields is rebuilt as a new array with the field appended; a null list starts
				// empty.
				tmp = (Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields));
				FieldReference fref = new FieldReference(field);
				fref.AggregateType = aggType;
				tmp.Add(fref);
				Fields = tmp.ToArray();
			}
		}
		#endregion
		#region Field and Predicate Definitions
	
		[CeliumGeneratedAttribute()]
		public class BaseField
		{
			private String field;
			public BaseField(String field)
			{
				this.field = field;
			}
			/// <summary>
			/// Lets a field object be passed wherever a field name string is expected, as in
			/// IsPresent and Sort.
			/// </summary>
			public static implicit operator String(BaseField bf) {
				return bf.field;
			}
		}

		[CeliumGeneratedAttribute()]
		public class NameField: BaseField
		{
			public NameField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class ForWorkflowField: BaseField
		{
			public ForWorkflowField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(String a): base(a) {}
		}

		[CeliumGeneratedAttribute()]
		public class IDField: BaseField
		{
			public IDField(String a): base(a) {}
		}
		
		[CeliumGeneratedAttribute()]
		public class Predicate 
		{
			/// <summary>
			/// The text of the predicate
			/// </summary>
			public String Text;
		}
		[CeliumGeneratedAttribute()]
		public class Pred
		{
			
			/// <summary>
			/// Predicate for Name field
			/// </summary>
			public static Predicate Name(String val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				// The predicate text has the form Name ="value", using ToString of the argument.
				pred.Text = "Name =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for ForWorkflow field
			/// </summary>
			public static Predicate ForWorkflow(String val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				pred.Text = "ForWorkflow =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for _CreatedBy field
			/// </summary>
			public static Predicate _CreatedBy(String val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for _CreatedDate field
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				// The date is rendered with DateTime.ToString, which follows the current culture.
				pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for _ModifiedBy field
			/// </summary>
			public static Predicate _ModifiedBy(String val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for _ModifiedDate field
			/// </summary>
			public static Predicate _ModifiedDate(DateTime val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return pred;
			}
			
			/// <summary>
			/// Predicate for ID field
			/// </summary>
			public static Predicate ID(String val)
			{
				//Put quotes around the value if it's a string, char or date value
				String quote = "\"";
			
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote;
				return pred;
			}
		}

		[CeliumGeneratedAttribute()]
		public class Fields
		{
			/// <summary>
			/// Each entry holds the schema field name used by queries, sorting and IsPresent.
			/// </summary>
			public static NameField Name = new NameField("Name");
			public static ForWorkflowField ForWorkflow = new ForWorkflowField("ForWorkflow");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		
		#endregion

		private Hashtable initializedFields = new Hashtable();
		IQueryEngineHost host = null;
		/// <summary>
		/// True when this node holds only the changed fields.
		/// </summary>
		public bool ChangesOnly = false;

		/// <summary>
		/// Returns the changes to the node as an un aggregated node.  This is used for change tracking.
		/// </summary>
		public ActionInputTypesNewAppTab GetChanges()
		{
			// The result is a fresh, empty node of the same schema element, flagged ChangesOnly;
			// only changed fields are copied into it.
			ActionInputTypesNewAppTab anode = new ActionInputTypesNewAppTab(Schema, Schema.FindElement(SchemaElementName));
			anode.ChangesOnly = true;
			// An unchanged node yields the empty changes node without looking at the changed-field
			// set.
			if (ChangeStatus == ChangeStatus.Unchanged)
			{
				return anode;
			}
			// A node whose status is not Unchanged but holds no changed-field set also yields the
			// empty node, as the final return shows.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(String childnode in changedFields.Keys)
				{
					 // Values are copied by key from this node's storage into the new node's
					 // storage, one per recorded field name.
					 anode.storage[childnode] = storage[childnode];
				}
				return anode; 
			}
			return anode; 
		}

		/// <summary>
		/// The ChangeStatus of this node
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get	
			{
				// A node whose storage has no status entry reads as Unchanged.
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set	{ storage["___ChangeStatus"] = value; }
		}

		#region ISupportsSaxda Members

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		#endregion

		/// <summary>
		/// Check to see if this node was loaded
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((String)field);
		}
		
		/// <summary>
		/// Check to see if this node was loaded
		/// </summary>
		public bool IsPresent(String fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		#region Static CType/ElementField Functions
		/// <summary>
		/// Returns the ComplexType schema object representing the schema element ActionInputTypesNewAppTab.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewAppTab");
		}

		/// <summary>
		/// Returns the ElementField schema object representing the passed in field.
		/// </summary>
		public static Schema.ElementField GetFieldDef(AppObjects app, String fieldName) {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewAppTab").FindField(fieldName);
		}
		#endregion

		/// <summary>
		/// Imports data from the source into this node.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes can be imported here; anything else, including a sequence, throws
			// InvalidCastException.
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			// With copyData the source is imported into a new XmlInfoSet that takes this node's
			// Schema and element name; without it, the source's own storage is adopted, so later
			// edits reach the source.
			if (copyData)
			{
				XmlInfoSet tmp = new XmlInfoSet();
				tmp.Schema = Schema;
				tmp.SchemaElementName = SchemaElementName;
				// The reserved changed-fields key is passed along with the data to the storage
				// import.
				tmp.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = tmp;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			// Fields are looked up through the source's schema and element name, not this node's,
			// and a field counts as present only when the source holds non-null data for it.
			foreach (Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				{
					if (data.GetChildData(f.Name) != null)
					{
						initializedFields[f.Name] = true;
					}
				}
		}

		/// <summary>
		/// schema container for the storage
		/// </summary>
		public override Schema Schema
		{ 
			get { return storage.Schema; }
			set{ storage.Schema = value; }
		}

		/// <summary>
		/// element name within the schema container for the storage
		/// </summary>
		public override string SchemaElementName
		{ 
			get { return storage.SchemaElementName; }
			set{ storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Marks this node and a specified field as changed
		/// </summary>
		public override void ChangedField(String fieldName)
		{
			// The node is flagged Changed before the field is recorded, so GetChanges later finds
			// both the status and the field name.
			ChangeStatus = ChangeStatus.Changed;
			// A missing entry may come back as null or DBNull, so both are treated as absent; the
			// set of changed names is created on first use and lives in storage under the reserved
			// key.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable tmp = (Hashtable)storage[ChangedFieldsID];
			// The field name is used as a Hashtable key, so marking the same field twice leaves a
			// single entry.
			tmp[fieldName] = true;
		}

		/// <summary>
		/// A structure that allows access to shared business processes
		/// associated with this type.
		/// </summary>
		public ActionInputTypesNewAppTabTypeServices Services(IApplicationRepository app)		
		{			
			return new ActionInputTypesNewAppTabTypeServices(app.Host);
		}
		/// <summary>
		/// Value of field Name
		/// </summary>
		public String Name
		{
			get
			{
				Object tmp = storage["Name"];
				if (tmp == null || tmp == DBNull.Value)
				{
					// An absent Name reads as an empty string, so callers cannot tell a missing
					// value from an empty one.
					return ""; 
				}
				return (String)tmp;
			}
			set 
			{
				storage["Name"] = value;
				ChangedField("Name");
			}
		}
		/// <summary>
		/// Value of field ForWorkflow
		/// </summary>
		public ActionInputTypesNewAppTabForWorkflow_DD ForWorkflow
		{
			get
			{
				Object tmp = storage["ForWorkflow"];
				if (tmp == null || tmp == DBNull.Value)
				{
					// An absent ForWorkflow value reads as Yes.
					return ActionInputTypesNewAppTabForWorkflow_DD.Yes; 
				}
				// The stored value is parsed back by enum name, which matches the value.ToString()
				// written by the setter.
				return (ActionInputTypesNewAppTabForWorkflow_DD)Enum.Parse(typeof(ActionInputTypesNewAppTabForWorkflow_DD), tmp.ToString());
			}
			set 
			{
				// The enum is kept as its name string, not its numeric value.
				storage["ForWorkflow"] = value.ToString();
				ChangedField("ForWorkflow");
			}
		}
		/// <summary>
		/// Value of field _CreatedBy
		/// </summary>
		public String _CreatedBy
		{
			get
			{
				Object tmp = storage["_CreatedBy"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return ""; 
				}
				return (String)tmp;
			}
			set 
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		/// <summary>
		/// Value of field _CreatedDate
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				Object tmp = storage["_CreatedDate"];
				if (tmp == null || tmp == DBNull.Value)
				{
					// An absent date reads as Utility.NullDate rather than throwing on the
					// DateTime cast.
					return Utility.NullDate; 
				}
				return (DateTime)tmp;
			}
			set 
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		/// <summary>
		/// Value of field _ModifiedBy
		/// </summary>
		public String _ModifiedBy
		{
			get
			{
				Object tmp = storage["_ModifiedBy"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return ""; 
				}
				return (String)tmp;
			}
			set 
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		/// <summary>
		/// Value of field _ModifiedDate
		/// </summary>
		public DateTime _ModifiedDate
		{
			get
			{
				Object tmp = storage["_ModifiedDate"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return Utility.NullDate; 
				}
				return (DateTime)tmp;
			}
			set 
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		/// <summary>
		/// Value of field ID
		/// </summary>
		public String ID
		{
			get
			{
				Object tmp = storage["ID"];
				if (tmp == null || tmp == DBNull.Value)
				{
					return "";
				}
				return (String)tmp;
			}
			set 
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
	}
	/// <summary>
	/// Object representation of the schema sequence ActionInputTypesSampleForm.
	/// </summary>
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSampleForm")]
	public class ActionInputTypesSampleFormSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		/// <summary>
		/// True when this sequence holds only the changed items.
		/// </summary>
		public bool ChangesOnly = false;

		/// <summary>
		/// Defines the implicit converstion for an array to type ActionInputTypesSampleFormSequence
		/// </summary>
		public static implicit operator ActionInputTypesSampleFormSequence(Array arr) 
		{
			// A null or empty array converts to null, not to an empty sequence.
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			ActionInputTypesSampleFormSequence s = new ActionInputTypesSampleFormSequence();
			s.AddArray(arr);
			return s;
		}
		/// <summary>
		/// Returns the storage sequence for this sequence.
		/// </summary>
		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		/// <summary>
		/// Returns the type of the node associated with this sequence.
		/// </summary>
		public override Type GetNodeType()
		{
			return typeof(ActionInputTypesSampleForm);
		}
		#region Constructors

		/// <summary>
		/// Constructs an instance of type ActionInputTypesSampleFormSequence.
		/// </summary>
		public ActionInputTypesSampleFormSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypesSampleForm";
		}

		/// <summary>
		/// Constructs an instance of type ActionInputTypesSampleFormSequence.
		/// </summary>
		public ActionInputTypesSampleFormSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Constructs an instance of type ActionInputTypesSampleFormSequence.
		/// </summary>
		public ActionInputTypesSampleFormSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		/// <summary>
		/// Constructs an instance of type ActionInputTypesSampleFormSequence.
		/// </summary>
		public ActionInputTypesSampleFormSequence(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// Constructs an instance of type ActionInputTypesSampleFormSequence.
		/// </summary>
		public ActionInputTypesSampleFormSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		#endregion
		#region Sorting Functions
	
		/// <summary>
		/// Sort this sequence by field
		/// </summary>
		public void Sort(Boolean ascDesc, ActionInputTypesSampleForm.BaseField field)
		{
			base.Sort(ascDesc, (String)field);
		}
		#endregion
		#region Sequence Functions
		/// <summary>
		/// Returns the number of items in the sequence
		/// </summary>
		public int Count
		{
			get
			{
				// The count comes from the storage sequence viewed as an ArrayList.
				return ((ArrayList)sequence).Count;
			}			
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		/// <summary>
		/// Exports the storage from this node type.
		/// </summary>
		public override IDataSourceSequence ExportData() 
		{
			return sequence;
		}

		/// <summary>
		/// Imports data from the source into this object.
		/// </summary>
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// Imports data from the source into this object.
		/// If copyData is true, a deep-copy of the data will be performed.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence so the rest of the import handles
			// one shape.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}
			// With copy, the items are imported into a new XmlSequence; without it, the source
			// sequence is adopted and shared.
			if (copy)
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence tmp = new XmlSequence(false);
				tmp.ImportData(data as IDataSourceSequence);
				sequence = tmp;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

		/// <summary>
		/// The schema container for the sequence storage
		/// </summary>
		public override Schema Schema
		{ 
			get { return sequence.Schema; }
			set{ sequence.Schema = value; }
		}

		/// <summary>
		/// The element name within the schema container for the sequence storage
		/// </summary>
		public override string SchemaElementName
		{ 
			get{ return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; } 
		}

		/// <summary>
		/// Returns the item at the specified index.  index starts at 1.
		/// </summary>
		public ActionInputTypesSampleForm this[int index] 
		{
			get
			{
				// The index is 1-based; the item wraps the stored data without copying, so edits
				// to it reach the sequence.
				ActionInputTypesSampleForm tmp = (ActionInputTypesSampleForm)new ActionInputTypesSampleForm(((ArrayList)sequence)[index-1] as IDataSource, false);
				return tmp;
			}
			set
			{
				// Assigning an item marks it Changed before its data is stored in the slot.
				value.ChangeStatus = ChangeStatus.Changed;
				((ArrayList)sequence)[index-1] = value.ExportData();
			}
		}
	
		/// <summary>
		/// Adds an item to the end of the sequence.
		/// </summary>
		public void Add(ActionInputTypesSampleForm item)
		{
			// The item's status is set to Added before its data is exported, so the stored data
			// carries that status.
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Returns the first item that has the specified field with the specified value.
		/// </summary>
		public ActionInputTypesSampleForm Find(ActionInputTypesSampleForm.BaseField field, object val)
		{
			// A missing match yields null; a match is wrapped without copying.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
			{
				return null;
			}
			return new ActionInputTypesSampleForm(node, false);
		}

		/// <summary>
		/// Inserts an item at the specified position.
		/// </summary>
		public void Insert(int position, ActionInputTypesSampleForm item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			((ArrayList)sequence).Insert(position, item.ExportData()); 
		}

		/// <summary>
		/// Removes the specified item from this sequence.
		/// </summary>
		public void Remove(ActionInputTypesSampleForm item)
		{
			// The item is marked Deleted before its data is removed from the sequence.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		/// <summary>
		/// Returns the index of the specified element. index starts at 1.
		/// </summary>
		public int IndexOf(ActionInputTypesSampleForm item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion

		/// <summary>
		/// Returns the changes to the node as an un aggregated sequence.  This is used for change tracking.
		/// </summary>
		public ActionInputTypesSampleFormSequence GetChanges()
		{
			// The result is a new sequence flagged ChangesOnly that holds only the changed-field
			// nodes of items whose status is not Unchanged.
			ActionInputTypesSampleFormSequence seq = new ActionInputTypesSampleFormSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				// Each item is wrapped with the default copy, so building the changes does not
				// alter the stored items.
				ActionInputTypesSampleForm tmp = new ActionInputTypesSampleForm(node);
				if (tmp.ChangeStatus != ChangeStatus.Unchanged)
				{
					seq.Add(tmp.GetChanges());
				}
			}
			return seq;
		}
	}
}
