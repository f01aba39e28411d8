/*
 * Gives typed access to records of one XML schema, found through its namespace identifier.
 * DropdownListMembersSequence holds a list of DropdownListMembers items in one XmlSequence.
 * Adding, inserting, replacing or removing an item sets that item's change status. CodeModule
 * keeps one record's values in an XmlInfoSet keyed by field name. Each property setter writes its
 * value and then calls ChangedField, which records the field name and marks the record Modified,
 * and GetChanges later copies only the recorded fields. Schema and SchemaElementName are stored on
 * the backing sequence or infoset, so that object must exist before either property is set.
 */
using System;
using System.Collections.Generic;
namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// A list of DropdownListMembers items held in a single XmlSequence. Schema and
	/// SchemaElementName are read from and written to that sequence, not kept in this class.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="DropdownListMembers")]
	public class DropdownListMembersSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		
		/// <summary>
		/// The one backing store. Both ExportData methods return this object itself, so anything
		/// the caller does to it shows up in this list.
		/// </summary>
		private ZenriNex.XmlSequence sequence;
		
		/// <summary>
		/// Set to true only on the object that GetChanges returns. Nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;
		
		/// <summary>
		/// A null or empty array gives null, not an empty list. Otherwise the base AddArray fills a
		/// new instance made by the parameterless constructor, so the result has no Schema set.
		/// </summary>
		public static implicit operator DropdownListMembersSequence(System.Array arr)
		{
			if ((arr == null) 
						|| (arr.Length == 0))
			{
				return null;
			}
			DropdownListMembersSequence val = new DropdownListMembersSequence();
			val.AddArray(arr);
			return val;
		}
		
		public override ZenriNex.XmlSequence GetSequence()
		{
			return this.sequence;
		}
		
		public override System.Type GetNodeType()
		{
			return typeof(DropdownListMembers);
		}
		
		public DropdownListMembersSequence(ZenriNex.IApplicationRepository app)
		{
			this.sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			// The sequence has to be created on the line above first, because the Schema and
			// SchemaElementName setters write into this.sequence.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "DropdownListMembers";
		}
		
		public DropdownListMembersSequence()
		{
			this.sequence = new ZenriNex.XmlSequence();
		}
		
		public DropdownListMembersSequence(ZenriNex.IDataSourceSequence seq)
		{
			this.sequence = new ZenriNex.XmlSequence(((System.Collections.ICollection)(seq)));
		}

		public DropdownListMembersSequence(ZenriNex.IDataSource source) : 
				this(source, true)
		{
		}
		
		public DropdownListMembersSequence(ZenriNex.IDataSource source, bool copy)
		{
			// ImportData either assigns this.sequence on both of its paths or throws, so this
			// constructor creates no sequence of its own.
			this.ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, DropdownListMembers.BaseField field)
		{
			// Packs the flag and the field name into one object array for the base Sort. The cast
			// turns the field object into its name string.
			base.Sort(new object[] {
						ascDesc,
						((string)(field))});
		}
		
		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}
		
		/// <summary>
		/// The explicit ISupportsSaxda form returns the same live sequence as the public override
		/// below.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		
		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}
		
		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}
		
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is first wrapped in a one-element XmlSequence, so the rest of the
			// method only deals with sequences.
			if ((data is ZenriNex.IDataSourceNode))
			{
				data = new ZenriNex.XmlSequence(false, new object[] {
							data});
			}
			if (copy)
			{
				// When copying, the data must be an IDataSourceSequence or InvalidCastException is
				// thrown. The data goes into a new XmlSequence, and this.sequence is swapped only
				// after the import finishes, so a failed import leaves the current list as it was.
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					throw new System.InvalidCastException();
				}
				ZenriNex.XmlSequence tempSequence = new ZenriNex.XmlSequence(false);
				tempSequence.ImportData((data as ZenriNex.IDataSourceSequence));
				this.sequence = tempSequence;
			}
			else
			{
				// Without a copy, the given object becomes the store itself. The cast throws
				// InvalidCastException if it is not an XmlSequence.
				this.sequence = ((ZenriNex.XmlSequence)(data));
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
		
		/// <summary>
		/// The index counts from 1. Index 1 reads sequence[0], and index 0 would ask for
		/// sequence[-1]. Each read builds a new wrapper over the stored entry with copy set to
		/// false.
		/// </summary>
		public DropdownListMembers this[int index]
		{
			get
			{
				DropdownListMembers val = new DropdownListMembers((this.sequence[(index - 1)] as ZenriNex.IDataSource), false);
				return val;
			}
			set
			{
				// The value is marked Modified before its exported data replaces the slot, so the
				// stored entry is written after the status change.
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				this.sequence[(index - 1)] = value.ExportData();
			}
		}
		
		public void Add(DropdownListMembers item)
		{
			// The item is set to New before its data is exported and appended at the end.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		
		public DropdownListMembers Find(DropdownListMembers.BaseField field, object val)
		{
			// Returns null when nothing matches or when the match is not an IDataSourceNode. A
			// match is wrapped with copy set to false.
			ZenriNex.IDataSourceNode seqNode = (this.sequence.Find(((string)(field)), val) as ZenriNex.IDataSourceNode);
			if ((seqNode == null))
			{
				return null;
			}
			return new DropdownListMembers(seqNode, false);
		}
		
		public void Insert(int position, DropdownListMembers item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(DropdownListMembers item)
		{
			// The item is marked Deleted first, and then its exported data is taken out of the
			// sequence.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(DropdownListMembers item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Goes through every stored node, wraps each one with the one-argument constructor, and
		/// keeps only nodes whose status is not NoChange. For each kept node it adds that node's
		/// own GetChanges result to a new list flagged ChangesOnly. An empty or unchanged list
		/// gives an empty result, never null.
		/// </summary>
		public DropdownListMembersSequence GetChanges()
		{
			DropdownListMembersSequence __changes = new DropdownListMembersSequence();
			__changes.ChangesOnly = true;
			foreach (ZenriNex.IDataSourceNode val in this.sequence)
			{
				DropdownListMembers node = new DropdownListMembers(((ZenriNex.IDataSource)(val)));
				if ((node.ChangeStatus != ZenriNex.ChangeStatus.NoChange))
				{
					__changes.Add(node.GetChanges());
				}
			}
			return __changes;
		}
	}
	
	/// <summary>
	/// One record whose values live in storage, an XmlInfoSet keyed by field name. The same storage
	/// also holds the change status under "___ChangeStatus" and the changed-field table under
	/// ChangedFieldsID.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="CodeModule")]
	public class CodeModule : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.ICodeModule
	{
		
		/// <summary>
		/// A reserved storage key. Its value is a Hashtable whose keys are the names of fields
		/// changed since the import. It is also passed to XmlInfoSet.ImportData when data is
		/// copied.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		public bool ChangesOnly;

		/// <summary>
		/// Assigned only by the IApplicationRepository constructor. The other constructors leave it
		/// unset.
		/// </summary>
		private ZenriNex.IQueryEngineHost host;
		
		/// <summary>
		/// Names of the fields that had non-null child data during ImportData. Property setters
		/// never add to it, and nothing clears it, so repeated imports keep adding names.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		public CodeModule(ZenriNex.IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			// Storage is created above before this line because the Schema setter writes
			// storage.Schema.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		 	SchemaElementName = "CodeModule";
			App = app;
		}

		/// <summary>
		/// Builds an empty record that shares a schema and element name. GetChanges uses it to make
		/// the container for changed values.
		/// </summary>
		public CodeModule(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public CodeModule()
		{
		}

		public CodeModule(ZenriNex.IDataSource source) : 
				this(source, true)
		{
		}
		
		public CodeModule(ZenriNex.IDataSource source, bool copy)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			// The import runs before Schema is taken from the source. When copying, the temporary
			// infoset therefore gets the schema of the storage just created. The next two lines
			// then set both values from source, which must implement IProvidesSchema, or the
			// as-cast yields null and the property read throws NullReferenceException.
			this.ImportData(source, copy);
			Schema = (source as ZenriNex.IProvidesSchema).Schema;
			SchemaElementName = (source as ZenriNex.IProvidesSchema).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record with the same schema, flagged ChangesOnly. If the status is
		/// NoChange, the record is empty. Otherwise it holds only the fields named in the
		/// changed-field table. For example, after Name and Size are set, the table holds {Name,
		/// Size}, and only those two values are copied into the result.
		/// </summary>
		public CodeModule GetChanges()
		{
			CodeModule ___changes = new CodeModule(this.Schema, this.Schema.FindElement(SchemaElementName));
			___changes.ChangesOnly = true;
			if ((ChangeStatus == ZenriNex.ChangeStatus.NoChange))
			{
				return ___changes;
			}
			else
			{
				if (this.storage.Contains(ChangedFieldsID))
				{
					System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
					foreach (string fName in changedFields.Keys)
					{
						___changes.storage[fName] = this.storage[fName];
					}
					return ___changes;
				}
				return ___changes;
			}
		}

		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status key reads as NoChange, so a fresh or imported record counts as
				// unchanged until it is marked.
				if (!storage.Contains("___ChangeStatus"))
				{
					return ZenriNex.ChangeStatus.NoChange;
				}
				return ((ZenriNex.ChangeStatus)(storage["___ChangeStatus"]));
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		public bool IsPresent(CodeModule.BaseField field)
		{
			return IsPresent((string)field);
		}
        
		/// <summary>
		/// True only for fields found with data during ImportData. A value set through a property
		/// setter is not reported here.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
        
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks up the schema on every call, using the same identifier as the XmlType
			// attribute, and returns the CodeModule element.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModule");
		}
        
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("CodeModule").FindField(fieldName);
		}
		
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Only single nodes are accepted. A sequence or any other IDataSource throws
			// InvalidCastException.
			if (!(data is ZenriNex.IDataSourceNode))
			{
				throw new System.InvalidCastException();
			}
			if (copyData)
			{
				// The copy goes into a new infoset that is swapped in only after its import
				// finishes. Without a copy, the incoming object itself becomes the storage.
				ZenriNex.XmlInfoSet tempSet = new ZenriNex.XmlInfoSet();
				tempSet.Schema = this.Schema;
				tempSet.SchemaElementName = SchemaElementName;
				tempSet.ImportData((data as ZenriNex.IDataSourceNode), ChangedFieldsID);
				this.storage = tempSet;
			}
			else
			{
				this.storage = ((ZenriNex.XmlInfoSet)(data));
			}
			// Uses the incoming data's own schema and element to list the fields, so data must
			// implement IProvidesSchema. Each field with non-null child data is then recorded for
			// IsPresent.
			foreach (ZenriNex.Schema.ElementField field in (((ZenriNex.IProvidesSchema)(data)).Schema.FindElement(((ZenriNex.IProvidesSchema)(data)).SchemaElementName).Fields.Values))
			{
				if ((data.GetChildData(field.Name) != null))
				{
					initializedFields[field.Name] = true;
				}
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
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}
		
		public override void ChangedField(string fieldName)
		{
			// Sets the status to Modified every time, overwriting any earlier New. The
			// changed-field table is created the first time, when its key reads null or DBNull.
			// Marking the same field twice only sets the same key again.
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
						|| (this.storage[ChangedFieldsID] == null)))
			{
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			System.Collections.Hashtable tempFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
			tempFields[fieldName] = true;
		}

		public CodeModuleTypeServices Services(ZenriNex.IApplicationRepository app)
		{ 
			return new CodeModuleTypeServices(app.Host);
		}
		
        
		/// <summary>
		/// Reads treat null and DBNull the same and return an empty string, so setting null reads
		/// back as "".
		/// </summary>
		public string Name
		{
			get
			{
				object tVal = this.storage["Name"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["Name"] = value;
				this.ChangedField("Name");
			}
		}
        
		/// <summary>
		/// Stored as the enum member's name string, for example "DotNetModule", and read back with
		/// Enum.Parse. A missing value reads as DotNetModule. A stored name that is not a member
		/// makes Enum.Parse throw ArgumentException.
		/// </summary>
		public CodeModuleModuleType_DD ModuleType
		{
			get
			{
				object tVal = this.storage["ModuleType"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return CodeModuleModuleType_DD.DotNetModule;
				}
				else
				{
					return ((CodeModuleModuleType_DD)(System.Enum.Parse(typeof(CodeModuleModuleType_DD), tVal.ToString())));
				}
			}
			set
			{
				this.storage["ModuleType"] = value.ToString();
				this.ChangedField("ModuleType");
			}
		}
        
		public string ScriptEngine
		{
			get
			{
				object tVal = this.storage["ScriptEngine"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["ScriptEngine"] = value;
				this.ChangedField("ScriptEngine");
			}
		}
        
		public string ScriptEngineArgs
		{
			get
			{
				object tVal = this.storage["ScriptEngineArgs"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["ScriptEngineArgs"] = value;
				this.ChangedField("ScriptEngineArgs");
			}
		}
        
		public string Description
		{
			get
			{
				object tVal = this.storage["Description"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["Description"] = value;
				this.ChangedField("Description");
			}
		}
        
		/// <summary>
		/// A missing or DBNull value reads as null, and the same holds for SymbolFile.
		/// </summary>
		public ZenriNex.FileData Module
		{
			get
			{
				object tVal = this.storage["Module"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return null;
				}
				else
				{
					return ((ZenriNex.FileData)(tVal));
				}
			}
			set
			{
				this.storage["Module"] = value;
				this.ChangedField("Module");
			}
		}
        
		public ZenriNex.FileData SymbolFile
		{
			get
			{
				object tVal = this.storage["SymbolFile"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return null;
				}
				else
				{
					return ((ZenriNex.FileData)(tVal));
				}
			}
			set
			{
				this.storage["SymbolFile"] = value;
				this.ChangedField("SymbolFile");
			}
		}
        
		public double Size
		{
			get
			{
				object tVal = this.storage["Size"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return 0d;
				}
				else
				{
					// An unboxing cast, so the stored object must be a boxed double. A boxed int
					// or a string would throw InvalidCastException.
					return ((double)(tVal));
				}
			}
			set
			{
				this.storage["Size"] = value;
				this.ChangedField("Size");
			}
		}
        
		/// <summary>
		/// The getter wraps the stored value with copy set to false, and a missing value reads as
		/// null. The setter stores the ExportData result of the value through ISupportsSaxda, or
		/// null for null, and records the change. Function and ScriptEngineFunctions follow the
		/// same pattern.
		/// </summary>
		public CodeModuleDbfScriptFunctionsSequence DbfScriptFunctions
		{
			get
			{
				object tVal = this.storage["DbfScriptFunctions"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return null;
				}
				else
				{
					CodeModuleDbfScriptFunctionsSequence val = new CodeModuleDbfScriptFunctionsSequence((tVal as ZenriNex.IDataSource), false);
					return val;
				}
			}
			set
			{
				this.storage["DbfScriptFunctions"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
				this.ChangedField("DbfScriptFunctions");
			}
		}
        
		public CodeModuleFunctionSequence Function
		{
			get
			{
				object tVal = this.storage["Function"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return null;
				}
				else
				{
					CodeModuleFunctionSequence val = new CodeModuleFunctionSequence((tVal as ZenriNex.IDataSource), false);
					return val;
				}
			}
			set
			{
				this.storage["Function"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
				this.ChangedField("Function");
			}
		}
        
		public CodeModuleScriptEngineFunctionsSequence ScriptEngineFunctions
		{
			get
			{
				object tVal = this.storage["ScriptEngineFunctions"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return null;
				}
				else
				{
					CodeModuleScriptEngineFunctionsSequence val = new CodeModuleScriptEngineFunctionsSequence((tVal as ZenriNex.IDataSource), false);
					return val;
				}
			}
			set
			{
				this.storage["ScriptEngineFunctions"] = ((value == null) ? null : ((ZenriNex.ISupportsSaxda)(value)).ExportData());
				this.ChangedField("ScriptEngineFunctions");
			}
		}
        
		public string _CreatedBy
		{
			get
			{
				object tVal = this.storage["_CreatedBy"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
        
		public System.DateTime _CreatedDate
		{
			get
			{
				object tVal = this.storage["_CreatedDate"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					// A missing date reads as Utility.NullDate, not as default(DateTime).
					// _ModifiedDate reads the same way.
					return Radeo.Utilities.Utility.NullDate;				}
				else
				{
					return ((System.DateTime)(tVal));
				}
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
				object tVal = this.storage["_ModifiedBy"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
        
		public System.DateTime _ModifiedDate
		{
			get
			{
				object tVal = this.storage["_ModifiedDate"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return Radeo.Utilities.Utility.NullDate;				}
				else
				{
					return ((System.DateTime)(tVal));
				}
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
				object tVal = this.storage["ID"];
				if (((tVal == null) 
							|| (tVal == System.DBNull.Value)))
				{
					return "";
				}
				else
				{
					return ((string)(tVal));
				}
			}
			set
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			// The explicit interface import goes to the base ImportData overload that takes only
			// the data.
			base.ImportData(data);
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies the current references into a list, appends
			/// one, and writes back a new array. A null Fields counts as empty. For example, two
			/// existing references become three after one call.
			/// </summary>
			public void AddField(CodeModule.BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> fieldRefs;
				if ((this.Fields == null))
				{
					fieldRefs = new List<ZenriNex.FieldReference>();
				}
				else
				{
					fieldRefs = new List<ZenriNex.FieldReference>(this.Fields);
				}
				ZenriNex.FieldReference fref = new ZenriNex.FieldReference(((string)(field)));
				fref.AggregateType = aggType;
				fieldRefs.Add(fref);
				this.Fields = fieldRefs.ToArray();
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Returns the name given at construction. Sort, Find and IsPresent use this conversion
			/// to turn field objects into storage keys. A null argument throws
			/// NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		
		/// <summary>
		/// This subclass and the ones that follow only pass their name to BaseField. Fields holds
		/// one instance of each.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class NameField : BaseField
		{
			public NameField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class ModuleTypeField : BaseField
		{
			public ModuleTypeField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class ScriptEngineField : BaseField
		{
			public ScriptEngineField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class ScriptEngineArgsField : BaseField
		{
			public ScriptEngineArgsField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class DescriptionField : BaseField
		{
			public DescriptionField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class ModuleField : BaseField
		{
			public ModuleField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class SymbolFileField : BaseField
		{
			public SymbolFileField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class SizeField : BaseField
		{
			public SizeField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class DbfScriptFunctionsField : BaseField
		{
			public DbfScriptFunctionsField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class FunctionField : BaseField
		{
			public FunctionField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class ScriptEngineFunctionsField : BaseField
		{
			public ScriptEngineFunctionsField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class IDField : BaseField
		{
			public IDField(string a) : 
					base(a)
			{
			}
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Predicate
		{
			/// <summary>
			/// The text of a single comparison, made by the Pred methods as field name, " =", and
			/// the value.
			/// </summary>
			public string Text;
		}
		
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Pred
		{
			public static Predicate Name(string val)
			{
				// Text and date values go inside double quotes. For example, Name("abc") gives
				// Name ="abc". A null val throws NullReferenceException in ToString.
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("Name =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate ModuleType(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("ModuleType =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate ScriptEngine(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("ScriptEngine =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate ScriptEngineArgs(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("ScriptEngineArgs =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate Description(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("Description =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate Module(ZenriNex.FileData val)
			{
				// The quote is empty here, so the value's ToString text goes in bare, the same as
				// for SymbolFile and Size. For example, Size(2) gives "Size =2".
				string quote = "";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("Module =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate SymbolFile(ZenriNex.FileData val)
			{
				string quote = "";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("SymbolFile =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate Size(double val)
			{
				string quote = "";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("Size =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("_CreatedBy =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate _CreatedDate(System.DateTime val)
			{
				// The date goes in quotes using DateTime's default ToString format.
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("_CreatedDate =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("_ModifiedBy =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("_ModifiedDate =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}

			public static Predicate ID(string val)
			{
				string quote = "\"";
				Predicate oPredicate = new Predicate();
				oPredicate.Text = (("ID =" + quote) 
							+ (val.ToString() + quote));
				return oPredicate;
			}
		}
		
		/// <summary>
		/// Shared field-name objects whose names match the storage keys used by CodeModule's
		/// properties.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute()]
		public class Fields
		{
			public static NameField Name = new NameField("Name");

			public static ModuleTypeField ModuleType = new ModuleTypeField("ModuleType");

			public static ScriptEngineField ScriptEngine = new ScriptEngineField("ScriptEngine");

			public static ScriptEngineArgsField ScriptEngineArgs = new ScriptEngineArgsField("ScriptEngineArgs");

			public static DescriptionField Description = new DescriptionField("Description");

			public static ModuleField Module = new ModuleField("Module");

			public static SymbolFileField SymbolFile = new SymbolFileField("SymbolFile");

			public static SizeField Size = new SizeField("Size");

			public static DbfScriptFunctionsField DbfScriptFunctions = new DbfScriptFunctionsField("DbfScriptFunctions");

			public static FunctionField Function = new FunctionField("Function");

			public static ScriptEngineFunctionsField ScriptEngineFunctions = new ScriptEngineFunctionsField("ScriptEngineFunctions");

			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

			public static IDField ID = new IDField("ID");
		}
	}
	
	/// <summary>
	/// Holds only the host it was built with. No other members are shown.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute()]
	public class DropdownListMembersTypeServices
	{ 
		
		public static DropdownListMembersTypeServices Instance(AppObjects app)
		{
			// Creates a new instance on each call from app.Host. Nothing is cached.
			return new DropdownListMembersTypeServices(app.Host);
		}
		
		private ZenriNex.IQueryEngineHost host;

		public DropdownListMembersTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
