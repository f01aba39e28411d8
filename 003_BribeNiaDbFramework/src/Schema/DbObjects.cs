/*
 * Wraps schema-described XML data in typed collections and a typed record, and supplies a small
 * query container built around the host. Each sequence class holds an XmlSequence, and each record
 * holds an XmlInfoSet; typed properties and indexers read and write those stores by field name.
 * Setting a property writes the field name into a change table kept inside the record's storage
 * and marks the record Changed. Add, Insert, Remove and the indexer setter stamp a ChangeStatus on
 * the item they are given. GetChanges walks records whose status is not Unchanged and copies only
 * their changed fields into new objects, so change tracking depends on edits going through the
 * setters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using BribeNia.DbFramework.Schema;
namespace BribeNia.DbFramework.Schema {

	/// <summary>
	/// Query container for the type FieldDefinitionFTRouteScripts
	/// </summary>
	[CeliumGenerated()]
	public class FieldDefinitionFTRouteScriptsTypeServices 
	{
		private IQueryEngineHost host;

		/// <summary>
		/// Gets the query container for the type FieldDefinitionFTRouteScripts
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public static FieldDefinitionFTRouteScriptsTypeServices Instance(AppObjects app) 
		{
			 // Builds a new container on every call rather than caching one, each bound to
			 // app.Host.
			 return new FieldDefinitionFTRouteScriptsTypeServices(app.Host);
		}
         
        /// <summary>
        /// Gets the query container for the type FieldDefinitionFTRouteScripts
        /// </summary>

		public FieldDefinitionFTRouteScriptsTypeServices(IQueryEngineHost host) 
		{
			this.host = host;
		}
	}
}
namespace BribeNia.DbFramework.Schema {

	/// <summary>
	/// Class representing the type FieldDefinitionFTRouteScripts
	/// </summary>
	[System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFTRouteScripts", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated()]
	public class FieldDefinitionFTRouteScriptsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing store for every member. ImportData replaces it wholesale, so a Schema or
		/// SchemaElementName set before the import stays on the old store and is lost.
		/// </summary>
		private XmlSequence sequence;
		
		public bool ChangesOnly;

		public static implicit operator FieldDefinitionFTRouteScriptsSequence(System.Array arr)
		{
			// A null or empty array yields null rather than an empty sequence, so callers
			// converting arrays must check for null.
			if (arr == null || arr.Length == 0)
				return null;

			FieldDefinitionFTRouteScriptsSequence temp = new FieldDefinitionFTRouteScriptsSequence();
			temp.AddArray(arr);
			return temp;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
	
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionFTRouteScripts);
		}
							
		public FieldDefinitionFTRouteScriptsSequence(IApplicationRepository app)
		{
			// Only this constructor binds a schema. The parameterless and IDataSourceSequence
			// constructors leave Schema and SchemaElementName as the new XmlSequence has them.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			// The schema is found on the host by a fixed key and assigned through the Schema
			// property, which writes to the XmlSequence created just above.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFTRouteScripts";
		}
		
		public FieldDefinitionFTRouteScriptsSequence()
		{
			sequence = new XmlSequence();		
		}
		
		public FieldDefinitionFTRouteScriptsSequence(IDataSourceSequence seq)
		{
			// seq is cast to ICollection, so an object that does not implement it makes the cast
			// throw InvalidCastException.
			sequence = new XmlSequence((System.Collections.ICollection)seq);		
		}
		
		/// <summary>
		/// Defaults to copying, so the new wrapper does not share the source's store.
		/// </summary>
		public FieldDefinitionFTRouteScriptsSequence(IDataSource source) : this(source, true){}
		
		public FieldDefinitionFTRouteScriptsSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, FieldDefinitionFTRouteScripts.BaseField field)
		{
			// Passes the direction flag and the field name, obtained through BaseField's implicit
			// string conversion, to the base sort as a two-element object array.
			base.Sort(new object[]{ascDesc, (string)field});
		}
		
		public int Count
		{
			get
			{
				// The indexer below subtracts one, so its valid range is 1 to Count.
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence as IDataSource;
		}
		
		/// <summary>
		/// Returns the live store, not a copy, so a caller that edits the result edits this
		/// sequence.
		/// </summary>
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
		  //If we have gotten handed an IDataSourceNode, we need to create an 
		  //artificial set to hold the node
		  if (data is IDataSourceNode)
		     data = new XmlSequence(false, (System.Collections.ICollection)new object[]{data});
			
			// With copy, a single node has already been wrapped into a one-element sequence and is
			// imported into a fresh XmlSequence. Without copy, data is cast to XmlSequence and
			// that same instance is kept, so edits through this wrapper change the caller's
			// object, and any other type throws InvalidCastException.
			if (copy)
			{
			    // Input that is neither a node nor a sequence is rejected here with
			    // InvalidCastException.
			    if (!(data is IDataSourceSequence))
			       throw new InvalidCastException();
			      
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else
				sequence = (XmlSequence)data;
		}
		
		public override ZenriNex.Schema Schema
		{
			// Schema and element name live on the underlying XmlSequence, not on this wrapper.
			get{return sequence.Schema;}
			set{sequence.Schema = value;}
		}

		public override string SchemaElementName
		{
		  get{return sequence.SchemaElementName;}
		  set{sequence.SchemaElementName = value;}
		}

		public FieldDefinitionFTRouteScripts this[int index]
		{
			get
			{
				// Positions are 1-based: index 1 reads sequence[0], and index 0 maps to position
				// -1.
				FieldDefinitionFTRouteScripts push = new FieldDefinitionFTRouteScripts(sequence[index-1] as IDataSource, false);
				return push;
			}
			set
			{
				// The status is stamped before ExportData is called, so it is already set on the
				// item when its data is placed in the sequence.
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}
		
		public void Add(FieldDefinitionFTRouteScripts item)
		{
			// Add, like Insert, stamps New on the caller's item before storing its exported data.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionFTRouteScripts Find(FieldDefinitionFTRouteScripts.BaseField field, object val)
		{
			// Matches by field name through BaseField's string conversion. A result that is not an
			// IDataSourceNode, including no match, returns null.
			IDataSourceNode tmp = sequence.Find((string)field, val) as IDataSourceNode;
			if (tmp==null) return null;
			
			FieldDefinitionFTRouteScripts item = new FieldDefinitionFTRouteScripts(tmp, false);
			return item;
		}
		
		public void Insert(int position, FieldDefinitionFTRouteScripts item)
		{
			// position is passed straight to the underlying Insert, without the one-based shift
			// the indexer applies.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(FieldDefinitionFTRouteScripts item)
		{
			item.ChangeStatus = ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(FieldDefinitionFTRouteScripts item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		public FieldDefinitionFTRouteScriptsSequence GetChanges()
		{
			// The result starts empty with no schema bound, and ChangesOnly marks it as a change
			// set.
			FieldDefinitionFTRouteScriptsSequence changes = new FieldDefinitionFTRouteScriptsSequence();
			changes.ChangesOnly = true;
			
			foreach (IDataSourceNode node in sequence)
			{
				// Records whose status is Unchanged are skipped. Each remaining record contributes
				// only what its own GetChanges returns, and it passes through Add, which stamps it
				// New.
				FieldDefinitionFTRouteScripts item = new FieldDefinitionFTRouteScripts(node as IDataSource);
				if (item.ChangeStatus != ChangeStatus.Unchanged)
					changes.Add(item.GetChanges());
			}
			return changes;
		}
	}
}
namespace BribeNia.DbFramework.Schema {

	/// <summary>
	/// Class representing the type FieldDefinitionFTRouteConditions
	/// </summary>
	[System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFTRouteConditions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated()]
	public class FieldDefinitionFTRouteConditionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		
		public bool ChangesOnly;

		public static implicit operator FieldDefinitionFTRouteConditionsSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			FieldDefinitionFTRouteConditionsSequence temp = new FieldDefinitionFTRouteConditionsSequence();
			temp.AddArray(arr);
			return temp;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
	
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionFTRouteConditions);
		}
							
		public FieldDefinitionFTRouteConditionsSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			// Uses the same fixed schema key and element name as the record class, so the sequence
			// and its records resolve the same schema.
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFTRouteConditions";
		}
		
		public FieldDefinitionFTRouteConditionsSequence()
		{
			sequence = new XmlSequence();		
		}
		
		public FieldDefinitionFTRouteConditionsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((System.Collections.ICollection)seq);		
		}
		
		public FieldDefinitionFTRouteConditionsSequence(IDataSource source) : this(source, true){}
		
		public FieldDefinitionFTRouteConditionsSequence(IDataSource source, bool copy)
		{
			// The store comes entirely from ImportData, which either assigns it or throws.
			ImportData(source, copy);
		}
		
		public void Sort(bool ascDesc, FieldDefinitionFTRouteConditions.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return sequence as IDataSource;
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
		  //If we have gotten handed an IDataSourceNode, we need to create an 
		  //artificial set to hold the node
		  if (data is IDataSourceNode)
		     data = new XmlSequence(false, (System.Collections.ICollection)new object[]{data});
			
			if (copy)
			{
			    if (!(data is IDataSourceSequence))
			       throw new InvalidCastException();
			      
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else
				sequence = (XmlSequence)data;
		}
		
		public override ZenriNex.Schema Schema
		{
			get{return sequence.Schema;}
			set{sequence.Schema = value;}
		}

		public override string SchemaElementName
		{
		  get{return sequence.SchemaElementName;}
		  set{sequence.SchemaElementName = value;}
		}

		public FieldDefinitionFTRouteConditions this[int index]
		{
			get
			{
				// Wrapping with copy set to false makes the record's storage the element's own
				// XmlInfoSet. Setting a property on the returned record therefore writes into this
				// sequence; for example, seq[2].Value = "x" updates sequence[1] in place and marks
				// that element Changed.
				FieldDefinitionFTRouteConditions push = new FieldDefinitionFTRouteConditions(sequence[index-1] as IDataSource, false);
				return push;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				// Stamping Changed here replaces any New status the value had.
				sequence[index-1] = value.ExportData();
			}
		}
		
		public void Add(FieldDefinitionFTRouteConditions item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionFTRouteConditions Find(FieldDefinitionFTRouteConditions.BaseField field, object val)
		{
			IDataSourceNode tmp = sequence.Find((string)field, val) as IDataSourceNode;
			if (tmp==null) return null;
			
			// This is the same non-copying wrap the indexer uses, so editing the found record
			// edits the stored element directly.
			FieldDefinitionFTRouteConditions item = new FieldDefinitionFTRouteConditions(tmp, false);
			return item;
		}
		
		public void Insert(int position, FieldDefinitionFTRouteConditions item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(FieldDefinitionFTRouteConditions item)
		{
			item.ChangeStatus = ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(FieldDefinitionFTRouteConditions item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		public FieldDefinitionFTRouteConditionsSequence GetChanges()
		{
			FieldDefinitionFTRouteConditionsSequence changes = new FieldDefinitionFTRouteConditionsSequence();
			changes.ChangesOnly = true;
			
			foreach (IDataSourceNode node in sequence)
			{
				// The one-argument record constructor copies, so building the change set reads a
				// separate store and leaves the stored element untouched.
				FieldDefinitionFTRouteConditions item = new FieldDefinitionFTRouteConditions(node as IDataSource);
				if (item.ChangeStatus != ChangeStatus.Unchanged)
					changes.Add(item.GetChanges());
			}
			return changes;
		}
	}
}
namespace BribeNia.DbFramework.Schema {

	/// <summary>
	/// Class representing the type FieldDefinitionFTRouteConditions
	/// </summary>
	[System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFTRouteConditions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated()]
	public class FieldDefinitionFTRouteConditions : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFTRouteConditions
	{
		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of changed field names. The same
		/// key is handed to XmlInfoSet.ImportData when a record copies its data.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		
		public bool ChangesOnly;
		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		private IQueryEngineHost host;
		
		//Using a Hashtable for name/value pairs so that uninitialized fields do not get persisted. Set = true or false accordingly.
		private Hashtable initializedFields = new Hashtable();

		public FieldDefinitionFTRouteConditions(IApplicationRepository app) 
		{
			// Storage must exist before Schema and SchemaElementName are set, because both
			// properties write through to it.
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFTRouteConditions";
			this.App = app;
		}
		
		//To be used on the design machine in order to create sample data
		public FieldDefinitionFTRouteConditions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// Builds a record bound to a schema without a host. GetChanges uses this constructor
			// to create empty change records.
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		public FieldDefinitionFTRouteConditions(){}
		
		public FieldDefinitionFTRouteConditions(IDataSource source) : this(source, true){}
		
		public FieldDefinitionFTRouteConditions(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			// ImportData runs first because it replaces storage. Schema and element name are then
			// read from the source and written to the new store. The source must implement
			// IProvidesSchema; otherwise the as-casts yield null and the property reads throw
			// NullReferenceException.
			ImportData(source, copy);
			Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}
			
		public FieldDefinitionFTRouteConditions GetChanges()
		{
			// The change record gets fresh storage. Because it has no status entry, it reads as
			// Unchanged until someone stamps it.
			FieldDefinitionFTRouteConditions item = new FieldDefinitionFTRouteConditions(Schema, Schema.FindElement(SchemaElementName));
			item.ChangesOnly = true;
			
			// An unchanged record yields an empty change record with only its schema binding and
			// ChangesOnly set.
			if(ChangeStatus == ChangeStatus.Unchanged) 
				return item;
			
			// Only fields listed in the change table are copied. For example, after setting Field
			// and Value, exactly those two keys are copied. A record stamped New by Add but never
			// edited through the setters has no table, so it also yields an empty record.
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string key in changedFields.Keys)
				{					
				  item.storage[key] = storage[key];
				}
			  return item;
			}
			return item;
		}
		
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status entry reads as Unchanged, so imported data without one counts
				// as unchanged.
				return 
					storage.Contains("___ChangeStatus") ? (ChangeStatus)storage["___ChangeStatus"] :  ChangeStatus.Unchanged;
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
		/// Determines wheter or not the given field has been initialized.
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public bool IsPresent(FieldDefinitionFTRouteConditions.BaseField field)
		{
		  // Uses BaseField's implicit conversion to get the field name.
		  return IsPresent((string)field);
		}
		
		/// <summary>
		/// Determines wheter or not the given field has been initialized.
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public bool IsPresent(string fieldName)
		{
		  // True only for fields that had data when ImportData ran. The property setters do not
		  // add entries, so a field set after import still reports false.
		  return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Both helpers look up the schema on the host on every call, with no caching.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteConditions"); } 
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) { return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFTRouteConditions").FindField(fieldName); }
		
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; sequences are rejected with InvalidCastException.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
				
			// Copying imports the node into a new XmlInfoSet that carries this record's current
			// schema binding, so storage becomes a separate object from data. Without copying,
			// data itself becomes storage and must be an XmlInfoSet, or the cast throws
			// InvalidCastException; edits then write straight into the caller's object.
			if(copyData)
			{
			  XmlInfoSet infoSet = new XmlInfoSet();
			  infoSet.Schema = this.Schema;
			  infoSet.SchemaElementName = this.SchemaElementName;
				infoSet.ImportData((data as IDataSourceNode), ChangedFieldsID);
				storage = infoSet;
		  }
			else
				storage = (XmlInfoSet)data;
				
		  // Presence is judged against the source's schema: each field of that element with
		  // non-null child data is marked. Entries are only added and never cleared, so a second
		  // import keeps the marks from the first.
		  foreach (ZenriNex.Schema.ElementField elementField in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
		  {	
		  	//Track which fields have been initialized so that they can be persisted.
		     if (data.GetChildData(elementField.Name) != null)
		      initializedFields[elementField.Name] = true;
		  }
		}
		
		public override ZenriNex.Schema Schema
		{
			get{return storage.Schema;}
			set{storage.Schema = value;}
		}
		
		public override string SchemaElementName
		{
		  get{return storage.SchemaElementName;}
		  set{storage.SchemaElementName = value;}
		}
		
		public override void ChangedField(string fieldName) 
		{
			// Every typed setter calls this after writing storage. It marks the record Changed
			// even if it was New, and it adds the field to the table that GetChanges reads.
			ChangeStatus = ChangeStatus.Changed;
			// The table is created on the first change; both null and DBNull count as absent.
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			// The table is keyed by name, so repeated edits to one field leave a single entry.
			changedFields[fieldName] = true;
		}
    
		/// <summary>
		/// Gets the query container for the type FieldDefinitionFTRouteConditions
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public FieldDefinitionFTRouteConditionsTypeServices Services(IApplicationRepository app)
		{
		  // Returns a new services object on each call, bound to app.Host.
		  return new FieldDefinitionFTRouteConditionsTypeServices(app.Host);
		}

		public string RequestorInXGroup
		{
			get
			{
				// Missing and DBNull values read as an empty string, so an unset field and one set
				// to "" look the same here. IsPresent tells them apart only for imported data.
				object val = storage["RequestorInXGroup"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				// Storage is written first, then the change is recorded. Assigning the same value
				// again still counts as a change.
				storage["RequestorInXGroup"] = value;
				ChangedField("RequestorInXGroup");
			}
		}

		public string Field
		{
			get
			{
				object val = storage["Field"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["Field"] = value;
				ChangedField("Field");
			}
		}

		public FieldDefinitionFTRouteConditionsOperator_DD Operator
		{
			get
			{
				// The enum is stored by member name, and a missing value reads as Equal. For
				// example, setting Operator to Equal stores the string "Equal", which Enum.Parse
				// turns back into the member. A stored name that is not a member makes Enum.Parse
				// throw ArgumentException.
				object val = storage["Operator"];
				if (val == null || val == System.DBNull.Value)
					return FieldDefinitionFTRouteConditionsOperator_DD.Equal;
				return (FieldDefinitionFTRouteConditionsOperator_DD)Enum.Parse(typeof(FieldDefinitionFTRouteConditionsOperator_DD), val.ToString());
			}
			set
			{
				storage["Operator"] = value.ToString();
				ChangedField("Operator");
			}
		}

		public string Value
		{
			get
			{
				object val = storage["Value"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["Value"] = value;
				ChangedField("Value");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				// A missing date reads as Radeo.Utilities.Utility.NullDate. Any other stored value
				// must already be a DateTime, or the cast throws InvalidCastException.
				if (val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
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
				object val = storage["_ModifiedBy"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime)val;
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
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// Delegates to the base one-argument ImportData rather than the two-argument override
			// above.
			base.ImportData(data);
		}
		    
		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(FieldDefinitionFTRouteConditions.BaseField field, AggregateType aggType)  
			{
				// Fields is an array, so the new field is added by copying the array into a list,
				// appending, and writing a new array back; a null array starts empty. For example,
				// two existing fields become a three-element array with the new one last.
				List<FieldReference> push = this.Fields == null ? new List<FieldReference> () : new List<FieldReference> (this.Fields);
				FieldReference push1 = new FieldReference ((string)field);
				push1.AggregateType = aggType;
				push.Add (push1);
				this.Fields = push.ToArray();
			}
		}


		[CeliumGenerated()]
		public class BaseField 
		{
			private string field;
			public BaseField(string field) { this.field = field; }
			/// <summary>
			/// Lets any field object stand in where a field name string is expected, as Sort, Find
			/// and IsPresent use it.
			/// </summary>
			public static implicit operator string(FieldDefinitionFTRouteConditions.BaseField bf) { return bf.field; }
		} 
		
		/// <summary>
		/// Each subclass adds no members; it only gives its field a distinct type.
		/// </summary>
		[CeliumGenerated()]
		public class RequestorInXGroupField : FieldDefinitionFTRouteConditions.BaseField
		{
			public RequestorInXGroupField(string a) : base(a){;}
		}

		[CeliumGenerated()]
		public class FieldField : FieldDefinitionFTRouteConditions.BaseField
		{
			public FieldField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class OperatorField : FieldDefinitionFTRouteConditions.BaseField
		{
			public OperatorField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class ValueField : FieldDefinitionFTRouteConditions.BaseField
		{
			public ValueField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class _CreatedByField : FieldDefinitionFTRouteConditions.BaseField
		{
			public _CreatedByField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class _CreatedDateField : FieldDefinitionFTRouteConditions.BaseField
		{
			public _CreatedDateField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class _ModifiedByField : FieldDefinitionFTRouteConditions.BaseField
		{
			public _ModifiedByField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class _ModifiedDateField : FieldDefinitionFTRouteConditions.BaseField
		{
			public _ModifiedDateField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class IDField : FieldDefinitionFTRouteConditions.BaseField
		{
			public IDField(string a) : base(a){;}
		}		

		[CeliumGenerated()]
		public class Predicate
		{
			/// <summary>
			/// Stays null until a Pred factory fills it in.
			/// </summary>
			public string Text = null;
		}
		
		[CeliumGenerated()]
		public class Pred
		{
			public static FieldDefinitionFTRouteConditions.Predicate RequestorInXGroup (string val)
			{
				// Each factory places the value between double quotes after the field name and an
				// equals sign. For example, Pred.Field("Status") yields Field ="Status". The value
				// is inserted unchanged, and a null string makes val.ToString() throw
				// NullReferenceException.
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "RequestorInXGroup =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate Field (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "Field =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate Operator (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "Operator =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate Value (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "Value =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate _CreatedBy (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "_CreatedBy =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate _CreatedDate (System.DateTime val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				// The date is formatted with DateTime.ToString(), which uses the current culture,
				// so the predicate text depends on the thread's culture settings.
				result.Text = "_CreatedDate =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate _ModifiedBy (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "_ModifiedBy =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate _ModifiedDate (System.DateTime val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "_ModifiedDate =" + a + val.ToString() + a;
				return result;
			}
			public static FieldDefinitionFTRouteConditions.Predicate ID (string val)
			{
				string a = "\"";
				FieldDefinitionFTRouteConditions.Predicate result = new FieldDefinitionFTRouteConditions.Predicate();
				result.Text = "ID =" + a + val.ToString() + a;
				return result;
			}
		}

		[CeliumGenerated()]
		public class Fields
		{
			/// <summary>
			/// Shared instances whose names match the storage keys the typed properties use. Pass
			/// them to Sort, Find, IsPresent and QueryRequest.AddField.
			/// </summary>
			public static FieldDefinitionFTRouteConditions.RequestorInXGroupField RequestorInXGroup = new FieldDefinitionFTRouteConditions.RequestorInXGroupField("RequestorInXGroup");
			public static FieldDefinitionFTRouteConditions.FieldField Field = new FieldDefinitionFTRouteConditions.FieldField("Field");
			public static FieldDefinitionFTRouteConditions.OperatorField Operator = new FieldDefinitionFTRouteConditions.OperatorField("Operator");
			public static FieldDefinitionFTRouteConditions.ValueField Value = new FieldDefinitionFTRouteConditions.ValueField("Value");
			public static FieldDefinitionFTRouteConditions._CreatedByField _CreatedBy = new FieldDefinitionFTRouteConditions._CreatedByField("_CreatedBy");
			public static FieldDefinitionFTRouteConditions._CreatedDateField _CreatedDate = new FieldDefinitionFTRouteConditions._CreatedDateField("_CreatedDate");
			public static FieldDefinitionFTRouteConditions._ModifiedByField _ModifiedBy = new FieldDefinitionFTRouteConditions._ModifiedByField("_ModifiedBy");
			public static FieldDefinitionFTRouteConditions._ModifiedDateField _ModifiedDate = new FieldDefinitionFTRouteConditions._ModifiedDateField("_ModifiedDate");
			public static FieldDefinitionFTRouteConditions.IDField ID = new FieldDefinitionFTRouteConditions.IDField("ID");
		}
	}
}
