/*
 * Typed wrappers over schema-driven XML storage for the 'TagNavigator_Test' element and a sequence
 * of 'TagNavigatorTest2' items. Each property reads and writes a named entry in an XmlInfoSet, and
 * every setter goes through ChangedField, which marks the node UPDATED and records the field name
 * in a hashtable kept inside the same storage. GetChanges then copies only the recorded fields
 * into a fresh node, and the sequence's GetChanges collects those partial nodes for every item
 * whose status is not UNCHANGED. ImportData either copies the source or shares it, so with copy
 * off, edits write through to the caller's data.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
 
using Radeo;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
 
using ZenriNex;
using static BribeNia.AlleRix.Schema.Interfaces;
 
namespace BribeNia.AlleRix.Schema
{ 
	using Schema = ZenriNex.Schema;

	/// <summary>
	/// Automatically generated element 'TagNavigator_Test' belonging to namespace 'DBF TESTS'
	/// </summary>
	[XmlType (Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigator_Test")]
	[CeliumGenerated]
	[Serializable]
	public class TagNavigator_Test : BaseNode, IProvidesSchema, ISupportsSaxda, ITagNavigator_Test
	{
		private IQueryEngineHost host = null;
		/// <summary>
		/// Binds to the application's host and looks the schema up by its identifier, so the host
		/// must already have that schema registered.
		/// </summary>
		public TagNavigator_Test(IApplicationRepository app)
		{
			storage = new XmlInfoSet(); 
			host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "TagNavigator_Test";
			App = app;
		}

		/// <summary>
		/// Used by GetChanges to build an empty node with the same schema and element as the
		/// original.
		/// </summary>
		public TagNavigator_Test (Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		public TagNavigator_Test()
		{
		}
		public TagNavigator_Test (IDataSource source)
			:this(source, true)
		{
			
		}
		/// <summary>
		/// ImportData runs before Schema and SchemaElementName are taken from the source, and the
		/// source must also implement IProvidesSchema, or the cast throws.
		/// </summary>
		public TagNavigator_Test (IDataSource source, bool copy)
		{	
			storage = new XmlInfoSet();
			ImportData(source, copy);

			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		[CeliumGenerated] public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends, and writes back a
			/// new array; a null Fields starts from an empty list.
			/// </summary>
			public void AddField (BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> al_fields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference ff = new ZenriNex.FieldReference (field);
				ff.AggregateType = aggType;
				al_fields.Add(ff);
				this.Fields = al_fields.ToArray();
			}
		}
		
		/// <summary>
		/// Create a sub-tree for initialized fields and changed fields 
		/// </summary>
		public TagNavigator_Test GetChanges(){
			// The hashtable of changed field names lives in storage under this key, which is the
			// same key ChangedField writes and ImportData passes along.
			const string ChangedFieldsID = "___ChangedFields";
			TagNavigator_Test tnq = new TagNavigator_Test(this.Schema, 
				this.Schema.FindElement(this.SchemaElementName));
			tnq.ChangesOnly = true;
			// A node that was never modified returns an empty change set that carries only the
			// schema binding.
			if(this.ChangeStatus == ChangeStatus.UNCHANGED)  return tnq;
			if(storage.Contains(ChangedFieldsID)){
				Hashtable ht_changed = (Hashtable) storage[ChangedFieldsID];
				foreach(string name in ht_changed.Keys){
					tnq.storage[name] = storage[name];
				}
				return tnq;
			}
			else return tnq;
		}

		/// <summary>
		/// Set on nodes produced by GetChanges to mark them as partial change sets.
		/// </summary>
		public bool ChangesOnly = false;

		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status entry reads as UNCHANGED, so freshly built nodes count as
				// unmodified until a setter runs.
				if(!storage.Contains("___ChangeStatus")) {return ChangeStatus.UNCHANGED;}
				else{ return (ZenriNex.ChangeStatus)(storage["___ChangeStatus"]);}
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
		
		/// <summary>
		/// Filled only by ImportData, with the names of schema fields that had data in the imported
		/// source; IsPresent reads it.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		public bool IsPresent(BaseField field){return IsPresent((string)field);}
		
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks up the element definition through the host on every call rather than caching it.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigator_Test");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("TagNavigator_Test").FindField(fieldName);
		}


		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted here; any other data source throws
			// InvalidCastException.
			if(data is IDataSourceNode == false)
				throw new InvalidCastException();

			// With copy on, a new info set is bound to this node's current schema and element name
			// and filled from the source, so later edits leave the source untouched.
			if(copyData)
			{
				XmlInfoSet src = new XmlInfoSet();
				src.Schema = this.Schema;
				src.SchemaElementName = this.SchemaElementName;
				src.ImportData(data as IDataSourceNode, "___ChangedFields");
				storage = src;
			}
			else
			{
				// With copy off, the node uses the caller's object as its storage, so setters
				// change the source directly; the cast throws if it is not an XmlInfoSet.
				storage = (XmlInfoSet)data;
			}

			// Walks every field of the source's element definition and records as initialized each
			// one whose child data is not null.
			foreach (Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				initializedFields[ef.Name] = true;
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
		/// Called by every property setter; for example, setting ID to "42" stores the value, sets
		/// the status to UPDATED and adds "ID" to the changed-fields table.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.UPDATED;
			
			// The table is created lazily, treating both null and DBNull as absent.
			if(storage["___ChangedFields"] == System.DBNull.Value || storage["___ChangedFields"] == null)
				storage["___ChangedFields"] = new Hashtable();

			Hashtable ht = (Hashtable)storage["___ChangedFields"];
			
			ht[fieldName] = true;
		}

		public TagNavigator_TestTypeServices Services(IApplicationRepository app)
		{
			TagNavigator_TestTypeServices srv = new TagNavigator_TestTypeServices(app.Host);

			return srv;
		}
		
		
		/// <summary>
		/// Wraps a field name; the implicit string conversion lets field objects be passed wherever
		/// a name string is expected, such as IsPresent or Sort.
		/// </summary>
		[CeliumGenerated] public class BaseField
		{
			string field = null;
			public BaseField(string field)
			{
				this.field = field;
			}

			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated] public class ReferenceField : BaseField 
		{
			public ReferenceField(string a) : base(a) {  }
		}

		[CeliumGenerated] public class _ModifiedDateField : BaseField 
		{
			public _ModifiedDateField(string a) : base(a) {  }
		}

		[CeliumGenerated] public class _ModifiedByField : BaseField 
		{
			public _ModifiedByField(string a) : base(a) {  }
		}

		[CeliumGenerated] public class _CreatedDateField : BaseField 
		{
			public _CreatedDateField(string a) : base(a) {  }
		}

		[CeliumGenerated] public class _CreatedByField : BaseField 
		{
			public _CreatedByField(string a) : base(a) {  }
		}

		[CeliumGenerated] public class IDField : BaseField 
		{
			public IDField(string a) : base(a) {  }
		}

		/// <summary>
		/// Holds query predicate text produced by Pred.
		/// </summary>
		[CeliumGenerated] public class Predicate
		{
			public string Text;
		}
			
		[CeliumGenerated] public class Pred
		{
			/// <summary>
			/// Each builder writes the field name, " =", and the value in double quotes, so
			/// Reference("abc") gives the text Reference ="abc".
			/// </summary>
			public static Predicate Reference   (string   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				pred.Text = "Reference =" + ch + val.ToString() + ch;
				return pred;
			}
			public static Predicate _ModifiedDate   (DateTime   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				// The date is formatted with DateTime.ToString(), so the predicate text follows
				// the current culture's date format.
				pred.Text = "_ModifiedDate =" + ch + val.ToString() + ch;
				return pred;
			}
			public static Predicate _ModifiedBy   (string   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + ch + val.ToString() + ch;
				return pred;
			}
			public static Predicate _CreatedDate   (DateTime   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + ch + val.ToString() + ch;
				return pred;
			}
			public static Predicate _CreatedBy   (string   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + ch + val.ToString() + ch;
				return pred;
			}
			public static Predicate ID   (string   val) 
			{
				char ch = '\"';
				Predicate pred = new Predicate();
				pred.Text = "ID =" + ch + val.ToString() + ch;
				return pred;
			}
		}

		/// <summary>
		/// Shared static field descriptors, one per property, each carrying the storage key of its
		/// property.
		/// </summary>
		[CeliumGenerated] public class Fields
		{
			public Fields(){}
			public static ReferenceField Reference = new ReferenceField("Reference");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
		
		public string Reference
		{
			get
			{
				object o = storage["Reference"];
				// Missing or DBNull values read as an empty string rather than null.
				if(o == null || o == System.DBNull.Value){return string.Empty;}
				return (string)o;
			}
			set
			{
				storage["Reference"] = value;
				ChangedField("Reference");
			}
		}

		public DateTime _ModifiedDate
		{
			get
			{
				object o = storage["_ModifiedDate"];
				// Missing or DBNull dates read as Utility.NullDate, which callers must test for
				// instead of null.
				if(o == null || o == System.DBNull.Value){return Utility.NullDate;}
				return (DateTime)o;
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
				object o = storage["_ModifiedBy"];
				if(o == null || o == System.DBNull.Value){return string.Empty;}
				return (string)o;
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
				object o = storage["_CreatedDate"];
				if(o == null || o == System.DBNull.Value){return Utility.NullDate;}
				return (DateTime)o;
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
				object o = storage["_CreatedBy"];
				if(o == null || o == System.DBNull.Value){return string.Empty;}
				return (string)o;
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
				object o = storage["ID"];
				if(o == null || o == System.DBNull.Value){return string.Empty;}
				return (string)o;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

	}

	/// <summary>
	/// Automatically generated element 'TagNavigatorTest2' belonging to namespace 'DBF TESTS'
	/// </summary>
	[CeliumGenerated]
	public class TagNavigatorTest2TypeServices
	{
		/// <summary>
		/// Creates a new services object on each call; it only holds the host.
		/// </summary>
		public static TagNavigatorTest2TypeServices Instance (AppObjects app)
		{
			return new TagNavigatorTest2TypeServices(app.Host);
		}
		
		private IQueryEngineHost host = null;
		public TagNavigatorTest2TypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
	
	/// <summary>
	/// Automatically generated sequence to hold TagNavigatorTest2 type items
	/// </summary>
	[XmlType (Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="TagNavigatorTest2")]
	[CeliumGenerated]
	[Serializable]
	public class TagNavigatorTest2Sequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing store for all items; each item is kept as its exported data, not as a wrapper
		/// object.
		/// </summary>
		private XmlSequence sequence;
		public static implicit operator TagNavigatorTest2Sequence (System.Array arr) 
		{
			// A null or empty array converts to a null sequence, not an empty one.
			if (arr == null || arr.Length == 0) 
				return null;

			TagNavigatorTest2Sequence seq = new TagNavigatorTest2Sequence();
			seq.AddArray(arr);
			
			return seq;
		}		

		public override XmlSequence GetSequence()
		{
			return sequence;
		}
 
		public override Type GetNodeType()
		{
			return typeof(TagNavigatorTest2);
		}
 
 

		public bool ChangesOnly = false;

		public TagNavigatorTest2Sequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "TagNavigatorTest2";
		}			

		public TagNavigatorTest2Sequence()
		{
			sequence = new XmlSequence();
		}
		
		public TagNavigatorTest2Sequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public TagNavigatorTest2Sequence (IDataSource source)
			:this(source, true)
		{		
		}
		
		public TagNavigatorTest2Sequence (IDataSource source, bool copy)
		{	
			ImportData(source, copy);
		}
		
 
		/// <summary>
		/// Passes the direction flag and the field name to the base sort as a two-element argument
		/// array.
		/// </summary>
		public void Sort(bool ascDesc, TagNavigatorTest2.BaseField field)
		{
			
			base.Sort(new object[] {ascDesc, (string)field});
		}
		
		/// <summary>
		/// The index is one-based: index 1 reads element 0 of the underlying list.
		/// </summary>
		public TagNavigatorTest2 this[int index] 
		{
			get 
			{
				// The returned wrapper shares the stored node, so edits on it change the
				// sequence's data.
				TagNavigatorTest2 v = new TagNavigatorTest2(((ArrayList)sequence)[index-1] as IDataSource, false);
				return v;									
			}
			set 
			{
				// The assigned item is marked UPDATED before its exported data replaces the stored
				// entry.
				value.ChangeStatus = ChangeStatus.UPDATED;
				((ArrayList)sequence)[index-1] = value.ExportData();			
			}
		}

		public int Count
		{
			get
			{
				return ((ArrayList)sequence).Count;
			}
		}

		/// <summary>
		/// Marks the item ADDED and stores its exported data, so the status travels with the stored
		/// node.
		/// </summary>
		public void Add(TagNavigatorTest2 item)
		{
			item.ChangeStatus = ChangeStatus.ADDED;
			sequence.Add(item.ExportData());
		}
		
		public TagNavigatorTest2 Find(
			TagNavigatorTest2.BaseField field,
			object val)
			 {
			// Searches the stored nodes by field name and value; no match gives null.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			return new TagNavigatorTest2(node, false);
		}
 

		IDataSource ISupportsSaxda.ExportData(){return sequence;}

		public override IDataSourceSequence ExportData() {return sequence;}
		
		public void ImportData(IDataSource data) 
		{
			ImportData(data, true);
		}

		/// <summary>
		/// Imports nodes into TagNavigatorTest2Sequence
		/// </summary>
		/// <param name="copy">copy === false denotes that the sequence will use the passed-in sequence for storage</param>
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped into a one-item sequence, so both nodes and sequences can
			// be imported.
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] {data});
			}

			// Copying requires a sequence; otherwise the passed XmlSequence itself becomes the
			// storage and is shared with the caller.
			if(copy)
			{
				if(data is IDataSourceSequence == false)
					throw new InvalidCastException();
					
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else sequence = (XmlSequence)data;
		}
		/// <summary>
		/// Schema and element name are kept on the underlying sequence, so replacing the sequence
		/// through ImportData also replaces them.
		/// </summary>
		public override Schema Schema 
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value;}
		}
		
		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value;}

		}
			

		/// <summary>
		/// The position goes straight to the list's Insert, so it is zero-based, unlike the
		/// one-based indexer.
		/// </summary>
		public 		void Insert(
			int position,
			TagNavigatorTest2 item)
			 
		{
			item.ChangeStatus = ChangeStatus.ADDED;
			((ArrayList)sequence).Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked DELETED before its exported data is removed from the list.
		/// </summary>
		public 		void Remove(
			TagNavigatorTest2 item)
			 
		{
			item.ChangeStatus = ChangeStatus.DELETED;
			sequence.Remove(item.ExportData());
		}

		public		int IndexOf(
			TagNavigatorTest2 item)
			 
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Builds a new sequence holding partial nodes for each modified item, skipping UNCHANGED
		/// ones.
		/// </summary>
		public TagNavigatorTest2Sequence GetChanges()
		{
			TagNavigatorTest2Sequence seq = new TagNavigatorTest2Sequence();
			seq.ChangesOnly = true;
			// Each stored node is wrapped in a fresh item to read its status and extract its
			// changed fields.
			foreach(IDataSourceNode node in this.sequence)
			{
				TagNavigatorTest2 item = new TagNavigatorTest2(node);
				if(item.ChangeStatus != ChangeStatus.UNCHANGED)
					seq.Add(item.GetChanges());
			}
			return seq;
		}
	}
 
}
