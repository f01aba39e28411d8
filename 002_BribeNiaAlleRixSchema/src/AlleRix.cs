/*
 * Typed record wrappers over schema-bound XML storage for two record kinds, plus a sequence
 * wrapper for one of them. Each record class keeps field values in an inherited XmlInfoSet under
 * the field's name. Every property setter also marks the record Edited and adds the field name to
 * a changed-field set kept inside that same storage; GetChanges reads that set to build a copy
 * holding only those fields. The sequence class wraps an XmlSequence, stamps items Added, Edited
 * or Deleted as they are stored or removed, and collects per-item partial copies in its own
 * GetChanges. Nested Pred, BaseField and Fields types turn field names and values into predicate
 * text and query field references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// Record class whose `storage` holds field values together with two bookkeeping keys,
	/// ___ChangeStatus and ___ChangedFields.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestTags")]
	public class _TestTags: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_TestTags
	{
		/// <summary>
		/// Set to true on the copies built by GetChanges, so a caller can tell a partial record
		/// from a full one.
		/// </summary>
		public bool ChangesOnly = false;
			/// <summary>
			/// Only the application-repository constructor assigns this; every other constructor
			/// leaves it null.
			/// </summary>
			private IQueryEngineHost host = null;
		
		
		/// <summary>
		/// The changed-field set lives inside storage rather than in a C# field. A node built over
		/// the same storage object with copy=false therefore sees and extends the same set.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Holds the names of schema fields that had non-null child data when ImportData ran.
		/// Property setters never update it, so IsPresent reports what was imported, not what was
		/// assigned later.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();


		/// <summary>
		/// Storage must exist before the Schema and SchemaElementName setters run, because both
		/// write straight through to storage.
		/// </summary>
		public _TestTags(ZenriNex.IApplicationRepository app)
		{ 
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "_TestTags";
			App = app;
		}
		
		/// <summary>
		/// Used by GetChanges to make an empty record bound to the same schema element. Neither
		/// host nor App is set here.
		/// </summary>
		public _TestTags(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{ 
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Assigns no storage, so members that read storage need something such as ImportData to
		/// supply it first.
		/// </summary>
		public _TestTags()
		{ 
		}

		public _TestTags(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// Storage is created first because the copy branch of ImportData reads Schema and
		/// SchemaElementName from the current storage. The source's schema is applied afterwards.
		/// With copy=false, storage is the source object itself, so these two assignments also
		/// write onto the source. The source must implement IProvidesSchema, or the casts throw.
		/// </summary>
		public _TestTags(IDataSource source, Boolean copy)
		{ 
			storage = new XmlInfoSet();
			ImportData(source, copy); 

			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		
		/// <summary>
		/// Builds an empty record of the same element, then copies in the current value of each
		/// field named in the changed-field set. The copy receives no ___ChangeStatus key, so its
		/// own ChangeStatus reads NoChanges. Example: after Tag = "a" and Notes = "b", the copy
		/// holds only Tag and Notes.
		/// </summary>
		public _TestTags GetChanges()
		{ 
			_TestTags changes = new _TestTags(Schema, Schema.FindElement(SchemaElementName)); 
			changes.ChangesOnly = true;
			
			// An unchanged record yields the empty copy.
			if (ChangeStatus == ChangeStatus.NoChanges) return changes;    
			   
			// The set can be absent when ChangeStatus was assigned directly and no field setter
			// has run; the result is then empty as well.
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys)
				{
					changes.storage[field] = storage[field];
				}
				return changes;
			}
			else return changes; 
		}
			
		/// <summary>
		/// A missing key reads as NoChanges. Because the status is stored in storage, it moves with
		/// the storage object into sequences and shared nodes.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.NoChanges; 
				else return ((ZenriNex.ChangeStatus)storage["___ChangeStatus"]);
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
		/// Converts the typed field to its name through BaseField's implicit string operator.
		/// </summary>
		public bool IsPresent(_TestTags.BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
            return initializedFields.Contains(fieldName); 
		}

		/// <summary>
		/// Resolves the schema by its namespace id on every call; nothing is cached.
		/// </summary>
		static public ZenriNex.Schema.ComplexType GetCType(BribeNia.AlleRix.AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestTags");
		}

		static public ZenriNex.Schema.ElementField GetFieldDef(BribeNia.AlleRix.AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestTags").FindField(fieldName);
		}

		
		/// <summary>
		/// Only node data is accepted. With copyData, a fresh XmlInfoSet is bound to this record's
		/// current schema and filled from the source, with ChangedFieldsID passed along. Without
		/// it, the source itself becomes storage, so later edits land on the source object. That
		/// cast throws InvalidCastException unless the source is an XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, Boolean copyData)
		{	
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;				
			}
			
			else 
			{                                             
				storage = (XmlInfoSet)data; 
			}
            // Walks the field definitions of the source's element, not this record's, so the
            // source must implement IProvidesSchema. Names are only ever added, so a second import
            // keeps the names found by the first.
            foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            { 
              if (data.GetChildData(ef.Name) != null)
                initializedFields[ef.Name] = true;
                                            
            }
        }
			           
		/// <summary>
		/// Schema lives on storage, so replacing storage in ImportData replaces this value too.
		/// </summary>
		public override ZenriNex.Schema Schema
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
		/// Overwrites any earlier status, including Added or Deleted, with Edited. The set is
		/// created lazily when its slot reads as null or DBNull. Setting the same field twice
		/// leaves one key, since Hashtable keys are unique.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Edited;
							  
			if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
							      
				storage[ChangedFieldsID] = new Hashtable();               
			
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;          
		 }
		  
		
		/// <summary>
		/// Returns a new services object on each call, built from the given repository's host.
		/// </summary>
		public _TestTagsTypeServices Services(IApplicationRepository app) { return new _TestTagsTypeServices (app.Host); }
		
		/// <summary>
		/// A missing or DBNull value reads as "". Assigning null stores null, which also reads back
		/// as "". The setter records a change even when the value is the same.
		/// </summary>
		public string Tag
		{
			get
			{
				object val = storage["Tag"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["Tag"] = value; ChangedField ("Tag"); 
			}
		}
		
	
		public string Notes
		{
			get
			{
				object val = storage["Notes"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["Notes"] = value; ChangedField ("Notes"); 
			}
		}
		
	
		/// <summary>
		/// A missing value reads as Utility.NullDate. A stored value of another type makes the
		/// DateTime cast throw.
		/// </summary>
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"]; 
				if (val == null || val == DBNull.Value) return Utility.NullDate; 
				else return ((DateTime)val);
			}
			set
			{ 
				    storage["_ModifiedDate"] = value; ChangedField ("_ModifiedDate"); 
			}
		}
		
	
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["_ModifiedBy"] = value; ChangedField ("_ModifiedBy"); 
			}
		}
		
	
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"]; 
				if (val == null || val == DBNull.Value) return Utility.NullDate; 
				else return ((DateTime)val);
			}
			set
			{ 
				    storage["_CreatedDate"] = value; ChangedField ("_CreatedDate"); 
			}
		}
		
	
		/// <summary>
		/// Same pattern as the other string properties: an empty read when missing, and change
		/// tracking on every set.
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["_CreatedBy"] = value; ChangedField ("_CreatedBy"); 
			}
		}
		
	
		public string ID
		{
			get
			{
				object val = storage["ID"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["ID"] = value; ChangedField ("ID"); 
			}
		}
		
	

		/// <summary>
		/// Explicit interface form that hands the one-argument import to BaseNode.
		/// </summary>
		void ISupportsSaxda. ImportData(IDataSource a) { base.ImportData (a); }
		#region Query Supporting Classes
        	/// <summary>
		/// A class to define fields to be included in a query response.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
		{  
			/// <summary>
			/// Copies the current Fields array (or starts empty when it is null), appends one
			/// reference and assigns a new array. Callers holding the old array do not see the
			/// addition. Adding the same field twice gives two entries.
			/// </summary>
			public void AddField(_TestTags.BaseField field, ZenriNex.AggregateType aggType)
			{     
				List<FieldReference> newFields = (this.Fields == null)? new List<FieldReference>(): new List<FieldReference> (this.Fields);
				FieldReference newRef = new FieldReference((string)field);
				newRef.AggregateType = aggType;
				newFields.Add (newRef);
				this.Fields = newFields.ToArray();
			}         
		}
		/// <summary>
		/// A type to represent an individual _TestTags field filter.
		/// </summary>
		
		[CeliumGenerated]
		public class Predicate
		{
			/// <summary>
			/// Filter text in the form `Name ="value"`.
			/// </summary>
			public string Text;
		}
		
		/// <summary>
		/// A type that defines available predicates.
		/// </summary>

		[CeliumGenerated]
		public class Pred
		{  
			
			/// <summary>
			/// Example: Tag("abc") yields Tag ="abc". A null argument throws NullReferenceException
			/// at val.ToString().
			/// </summary>
			public static Predicate Tag (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Tag =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate Notes (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Notes =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			/// <summary>
			/// The date is written with DateTime.ToString(), so the text follows the current
			/// culture's format.
			/// </summary>
			public static Predicate _ModifiedDate (DateTime val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate _ModifiedBy (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate _CreatedDate (DateTime val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate _CreatedBy (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate ID (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		}

		/// <summary>
		/// A base class for all field definitions.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			/// <summary>
			/// Holds the field name; the implicit conversion lets any typed field stand wherever a
			/// string name is expected. Converting a null BaseField throws.
			/// </summary>
			string field = null;
			public BaseField(string field) {this.field = field;}
			public static implicit operator string (BaseField bf)  {return (bf.field);}
		}

		/// <summary>
		/// A field definition for the _TestTags.Tag element.
		/// </summary>
		[CeliumGenerated]
		public class TagField: BaseField 
		{
			public TagField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags.Notes element.
		/// </summary>
		[CeliumGenerated]
		public class NotesField: BaseField 
		{
			public NotesField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags._ModifiedDate element.
		/// </summary>
		[CeliumGenerated]
		public class _ModifiedDateField: BaseField 
		{
			public _ModifiedDateField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags._ModifiedBy element.
		/// </summary>
		[CeliumGenerated]
		public class _ModifiedByField: BaseField 
		{
			public _ModifiedByField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags._CreatedDate element.
		/// </summary>
		[CeliumGenerated]
		public class _CreatedDateField: BaseField 
		{
			public _CreatedDateField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags._CreatedBy element.
		/// </summary>
		[CeliumGenerated]
		public class _CreatedByField: BaseField 
		{
			public _CreatedByField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestTags.ID element.
		/// </summary>
		[CeliumGenerated]
		public class IDField: BaseField 
		{
			public IDField(string a): base(a) {}

		}



		/// <summary>
		/// A type that holds static get fields for _TestTags.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			
			/// <summary>
			/// Shared static instances whose names match the storage keys the properties use; they
			/// are the values passed to IsPresent, AddField and the sequence's Sort and Find.
			/// </summary>
			public static TagField Tag = new TagField("Tag");
			
			public static NotesField Notes = new NotesField("Notes");
			
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			
			public static IDField ID = new IDField("ID");
			
		}

		#endregion
	}

	/// <summary>
	/// Only stores the query host passed to it; Instance builds a new object per call.
	/// </summary>
	[CeliumGenerated]
	public class _TestReportSubscriptionsArchiveTypeServices
	{
		public static _TestReportSubscriptionsArchiveTypeServices Instance(AppObjects app) { return new _TestReportSubscriptionsArchiveTypeServices(app.Host); }
		private IQueryEngineHost host = null;
		public _TestReportSubscriptionsArchiveTypeServices(IQueryEngineHost host) { this.host = host; }
	}

	/// <summary>
	/// Sequence wrapper over an XmlSequence of _TestReportSubscriptionsArchive records.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptionsArchive")]
	public class _TestReportSubscriptionsArchiveSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Holds all item data; ImportData replaces it outright rather than merging.
		/// </summary>
		XmlSequence sequence; 
		
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator _TestReportSubscriptionsArchiveSequence(Array arr)
        {
            if (arr == null || arr.Length == 0) return null;
            
            _TestReportSubscriptionsArchiveSequence newSeq = new _TestReportSubscriptionsArchiveSequence ();
			newSeq.AddArray(arr);
            return newSeq;
		}
		
		public override XmlSequence GetSequence () { return sequence; }
		
		/// <summary>
		/// Tells BaseSequence which record type the items are.
		/// </summary>
		public override System.Type GetNodeType () { return typeof(_TestReportSubscriptionsArchive); }
		/// <summary>
		/// Set to true on sequences built by GetChanges.
		/// </summary>
		public bool ChangesOnly = false;
		
		
		public _TestReportSubscriptionsArchiveSequence(ZenriNex.IApplicationRepository app)
		{ 
			sequence = new XmlSequence();
			
			
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "_TestReportSubscriptionsArchive";
		}

		
		public _TestReportSubscriptionsArchiveSequence()
		{ 
			sequence = new XmlSequence();
		}
		
		/// <summary>
		/// The source sequence is cast to ICollection, which throws if it does not implement it.
		/// </summary>
		public _TestReportSubscriptionsArchiveSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public _TestReportSubscriptionsArchiveSequence(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Unlike the record constructor, this does not copy Schema or SchemaElementName from the
		/// source.
		/// </summary>
		public _TestReportSubscriptionsArchiveSequence(IDataSource source, Boolean copy)
		{ 
            ImportData(source, copy); 
		}

		
		/// <summary>
		/// Packs the direction flag and the field name into the two-element argument array that
		/// BaseSequence.Sort receives.
		/// </summary>
		public void Sort(Boolean ascDesc, _TestReportSubscriptionsArchive.BaseField field)
		{ 
			object [] parms = new object[2];
			parms[0] = ascDesc; 
			parms[1] = (string) field;
			base.Sort(parms);
		}

		public int Count {get { return sequence.Count;}}
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}
				
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		/// <summary>
		/// A lone node is first wrapped in a one-item XmlSequence, so either a node or a sequence
		/// can be imported. The copy path requires a sequence and imports into a fresh one.
		/// Otherwise the given object is cast to XmlSequence and used directly.
		/// </summary>
		public void ImportData(IDataSource data, Boolean copy)
		{        
			if (data is IDataSourceNode)            
                data = new XmlSequence (false, new object[] { data });

            if (copy) 
            {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();

                XmlSequence newStorage = new XmlSequence(false);
                newStorage.ImportData(data as IDataSourceSequence);                   
                sequence =  newStorage;
            }
            
            else sequence = (XmlSequence) data;

        }            
                
		public override ZenriNex.Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

        /// <summary>
        /// The index is 1-based: this[1] reads sequence[0]. The getter wraps the stored element
        /// with copy=false, so the returned record shares that object, and setters on it change the
        /// item inside the sequence. The setter marks the value Edited before storing its exported
        /// data.
        /// </summary>
        public _TestReportSubscriptionsArchive this[int index]
		{
			set
			{                                                                 
				value.ChangeStatus = ChangeStatus.Edited;
				sequence[index-1] = value.ExportData();
			}
			get  
			{ 
				_TestReportSubscriptionsArchive node = new _TestReportSubscriptionsArchive (sequence[index-1] as IDataSource, false);                				
				return node;
			}
		}
		
		/// <summary>
		/// The status is set before ExportData so it is written into the record's storage first.
		/// </summary>
		public void Add (_TestReportSubscriptionsArchive item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		

        /// <summary>
        /// Returns null when no match is found or the match is not a node. Otherwise the returned
        /// record shares the stored node.
        /// </summary>
        public _TestReportSubscriptionsArchive Find (_TestReportSubscriptionsArchive.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;   
			if (node == null) return null;
			
			return new _TestReportSubscriptionsArchive(node, false);
		}

		/// <summary>
		/// The position goes to XmlSequence unchanged, without the indexer's 1-based shift.
		/// </summary>
		public void Insert(int position, _TestReportSubscriptionsArchive item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Marks the item Deleted, then removes it by its exported data. Whether a match is found
		/// depends on XmlSequence.Remove.
		/// </summary>
		public void Remove(_TestReportSubscriptionsArchive item)
		{			
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		


		/// <summary>
		/// Returns XmlSequence's own index, which the indexer's minus-one shift does not apply to.
		/// </summary>
		public int IndexOf(_TestReportSubscriptionsArchive item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each stored element is cast to IDataSourceNode and copied into a new record. Records
		/// whose status is not NoChanges contribute their partial copy. Add then stamps each copy
		/// Added, so every entry in the result reads Added whatever its original status. The result
		/// has no schema set.
		/// </summary>
		public _TestReportSubscriptionsArchiveSequence GetChanges()
		{
			_TestReportSubscriptionsArchiveSequence changes = new _TestReportSubscriptionsArchiveSequence();
			changes.ChangesOnly = true;

			foreach(IDataSourceNode node in sequence)
			{
				_TestReportSubscriptionsArchive item = new _TestReportSubscriptionsArchive (node);
				if (item.ChangeStatus != ChangeStatus.NoChanges) changes.Add(item.GetChanges());
			}
			return changes;
		}
			           		
	}

	/// <summary>
	/// Record class with Date, File and ID fields, built on the same storage and change-tracking
	/// scheme as _TestTags.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "_TestReportSubscriptionsArchive")]
	public class _TestReportSubscriptionsArchive: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.I_TestReportSubscriptionsArchive
	{
		public bool ChangesOnly = false;
			private IQueryEngineHost host = null;
		
		
		const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Filled only by ImportData from the source's non-null fields; setters leave it unchanged.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();


		/// <summary>
		/// The schema id and element name are fixed, so this record always binds to
		/// _TestReportSubscriptionsArchive in that schema.
		/// </summary>
		public _TestReportSubscriptionsArchive(ZenriNex.IApplicationRepository app)
		{ 
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "_TestReportSubscriptionsArchive";
			App = app;
		}
		
		public _TestReportSubscriptionsArchive(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{ 
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		public _TestReportSubscriptionsArchive()
		{ 
		}

		public _TestReportSubscriptionsArchive(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// When the sequence indexer and Find call this with copy=false, storage becomes the
		/// sequence's own element, and the schema assignments below write onto that element.
		/// </summary>
		public _TestReportSubscriptionsArchive(IDataSource source, Boolean copy)
		{ 
			storage = new XmlInfoSet();
			ImportData(source, copy); 

			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		
		/// <summary>
		/// Returns a copy holding only the fields named in the changed-field set, with ChangesOnly
		/// set and no status key. An unchanged record, or one with no recorded fields, yields an
		/// empty copy.
		/// </summary>
		public _TestReportSubscriptionsArchive GetChanges()
		{ 
			_TestReportSubscriptionsArchive changes = new _TestReportSubscriptionsArchive(Schema, Schema.FindElement(SchemaElementName)); 
			changes.ChangesOnly = true;
			
			if (ChangeStatus == ChangeStatus.NoChanges) return changes;    
			   
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys)
				{
					changes.storage[field] = storage[field];
				}
				return changes;
			}
			else return changes; 
		}
			
		/// <summary>
		/// The sequence's Add, Insert, Remove and indexer setter all write this before storing or
		/// removing a record.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.NoChanges; 
				else return ((ZenriNex.ChangeStatus)storage["___ChangeStatus"]);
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

		public bool IsPresent(_TestReportSubscriptionsArchive.BaseField field)
		{
			return IsPresent((string)field);
		}

		/// <summary>
		/// Looks up names recorded at import time, not names assigned since.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
            return initializedFields.Contains(fieldName); 
		}

		static public ZenriNex.Schema.ComplexType GetCType(BribeNia.AlleRix.AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestReportSubscriptionsArchive");
		}

		static public ZenriNex.Schema.ElementField GetFieldDef(BribeNia.AlleRix.AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("_TestReportSubscriptionsArchive").FindField(fieldName);
		}

		
		/// <summary>
		/// Same import rules as _TestTags: node input only, and either a fresh copy bound to this
		/// record's schema or direct use of the source as storage.
		/// </summary>
		public override void ImportData(IDataSource data, Boolean copyData)
		{	
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = Schema;
				newStorage.SchemaElementName = SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;				
			}
			
			else 
			{                                             
				storage = (XmlInfoSet)data; 
			}
            // A field counts as present when the source returns non-null child data for it.
            foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            { 
              if (data.GetChildData(ef.Name) != null)
                initializedFields[ef.Name] = true;
                                            
            }
        }
			           
		public override ZenriNex.Schema Schema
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
		/// Calling this after Add has stamped Added turns the status back to Edited.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Edited;
							  
			if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
							      
				storage[ChangedFieldsID] = new Hashtable();               
			
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;          
		 }
		  
		
		public _TestReportSubscriptionsArchiveTypeServices Services(IApplicationRepository app) { return new _TestReportSubscriptionsArchiveTypeServices (app.Host); }
		
		/// <summary>
		/// A missing date reads as Utility.NullDate rather than throwing.
		/// </summary>
		public DateTime Date
		{
			get
			{
				object val = storage["Date"]; 
				if (val == null || val == DBNull.Value) return Utility.NullDate; 
				else return ((DateTime)val);
			}
			set
			{ 
				    storage["Date"] = value; ChangedField ("Date"); 
			}
		}
		
	
		/// <summary>
		/// A missing File reads as null, not as an empty FileData.
		/// </summary>
		public ZenriNex.FileData File
		{
			get
			{
				object val = storage["File"]; 
				if (val == null || val == DBNull.Value) return null; 
				else return ((ZenriNex.FileData)val);
			}
			set
			{ 
				    storage["File"] = value; ChangedField ("File"); 
			}
		}
		
	
		public string ID
		{
			get
			{
				object val = storage["ID"]; 
				if (val == null || val == DBNull.Value) return ""; 
				else return ((string)val);
			}
			set
			{ 
				    storage["ID"] = value; ChangedField ("ID"); 
			}
		}
		
	

		void ISupportsSaxda. ImportData(IDataSource a) { base.ImportData (a); }
		#region Query Supporting Classes
        	/// <summary>
		/// A class to define fields to be included in a query response.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
		{  
			/// <summary>
			/// Appends a new field reference by rebuilding the Fields array; aggregation is set per
			/// reference.
			/// </summary>
			public void AddField(_TestReportSubscriptionsArchive.BaseField field, ZenriNex.AggregateType aggType)
			{     
				List<FieldReference> newFields = (this.Fields == null)? new List<FieldReference>(): new List<FieldReference> (this.Fields);
				FieldReference newRef = new FieldReference((string)field);
				newRef.AggregateType = aggType;
				newFields.Add (newRef);
				this.Fields = newFields.ToArray();
			}         
		}
		/// <summary>
		/// A type to represent an individual _TestReportSubscriptionsArchive field filter.
		/// </summary>
		
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// A type that defines available predicates.
		/// </summary>

		[CeliumGenerated]
		public class Pred
		{  
			
			public static Predicate Date (DateTime val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Date =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			/// <summary>
			/// This predicate uses an empty delimiter, so the FileData text goes in unquoted. A
			/// null value throws at ToString().
			/// </summary>
			public static Predicate File (ZenriNex.FileData val)
			{
				string valDelim = "";
				Predicate pred = new Predicate();
				pred.Text = "File =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		
			public static Predicate ID (string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + valDelim + val.ToString() + valDelim; 
				return pred;
			}
			
		}

		/// <summary>
		/// A base class for all field definitions.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			/// <summary>
			/// The name is fixed at construction; the implicit operator exposes it as a plain
			/// string.
			/// </summary>
			string field = null;
			public BaseField(string field) {this.field = field;}
			public static implicit operator string (BaseField bf)  {return (bf.field);}
		}

		/// <summary>
		/// A field definition for the _TestReportSubscriptionsArchive.Date element.
		/// </summary>
		[CeliumGenerated]
		public class DateField: BaseField 
		{
			public DateField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestReportSubscriptionsArchive.File element.
		/// </summary>
		[CeliumGenerated]
		public class FileField: BaseField 
		{
			public FileField(string a): base(a) {}

		}

		/// <summary>
		/// A field definition for the _TestReportSubscriptionsArchive.ID element.
		/// </summary>
		[CeliumGenerated]
		public class IDField: BaseField 
		{
			public IDField(string a): base(a) {}

		}



		/// <summary>
		/// A type that holds static get fields for _TestReportSubscriptionsArchive.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			
			/// <summary>
			/// Each static name matches the storage key used by the property of the same name.
			/// </summary>
			public static DateField Date = new DateField("Date");
			
			public static FileField File = new FileField("File");
			
			public static IDField ID = new IDField("ID");
			
		}

		#endregion
	}

	/// <summary>
	/// Holds only the host passed to its constructor; Instance builds a new object per call.
	/// </summary>
	[CeliumGenerated]
	public class _TestReportSubscriptionsTypeServices
	{
		public static _TestReportSubscriptionsTypeServices Instance(AppObjects app) { return new _TestReportSubscriptionsTypeServices(app.Host); }
		private IQueryEngineHost host = null;
		public _TestReportSubscriptionsTypeServices(IQueryEngineHost host) { this.host = host; }
	}

}
