/*
 * Generated typed wrappers over schema-driven XML storage for two record types, plus a collection
 * for one of them. Each record keeps its values in an XmlInfoSet. Property setters write a field
 * and call ChangedField, which marks the record Dirty and adds the field name to a hashtable held
 * in that same storage. GetChanges later copies only those listed fields into a new record.
 * ImportData either copies a source node or adopts it, and notes which schema fields held data for
 * IsPresent. The sequence wraps an XmlSequence of exported records, tags items New, Dirty or
 * Delete as they are added, replaced or removed, and collects partial records from changed items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
#pragma warning disable 219,162
namespace BribeNia.DbFramework.Schema
{
	#region Schema Items

	// Start Skip Global Code Gen.
	[CeliumGenerated]
	#region ReportsDictionaryReport class definition

	[System.Xml.Serialization.XmlType
	(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
	 TypeName="ReportsDictionaryReport")]
	public class ReportsDictionaryReport : ZenriNex.BaseNode, 
		ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IReportsDictionaryReport
	{
		/// <summary>
		/// Key under which ChangedField keeps a hashtable of edited field names inside the storage
		/// itself, so the change list travels with the data and GetChanges can find it there.
		/// </summary>
		private	const string ChangedFieldsID = "___ChangedFields"; 
		/// <summary>
		/// GetChanges sets this to true on the partial record it returns, marking it as holding
		/// only changed fields.
		/// </summary>
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that had non-null child data when ImportData ran; only ImportData
		/// adds entries, so values assigned through property setters are not reflected here.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		// Constructors
		public ReportsDictionaryReport(ZenriNex.IApplicationRepository app)
		{
			// Storage is created before Schema and SchemaElementName are assigned because both
			// properties write straight into it.
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ReportsDictionaryReport";
			this.App = app;
		}

		/// <summary>
		/// Builds an empty record bound to the given schema and complex type, with no host or App;
		/// GetChanges uses this to make its result.
		/// </summary>
		public ReportsDictionaryReport(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;		
		}
		
		public ReportsDictionaryReport()
		{}

		/// <summary>
		/// Copies the source by default; the two-argument form with false shares the caller's data
		/// instead.
		/// </summary>
		public ReportsDictionaryReport(ZenriNex.IDataSource source) : this(source, true)
		{}
		
		public ReportsDictionaryReport(ZenriNex.IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			// ImportData replaces storage, so Schema and SchemaElementName are taken from the
			// source only afterwards; set earlier they would land on the discarded storage. A
			// source that does not implement IProvidesSchema makes the casts throw
			// InvalidCastException.
			this.ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record holding only the fields named in the change list. For example,
		/// after setting ID and _ModifiedBy on a loaded record, the result carries those two values
		/// and nothing else. The result's own storage has no status key, so its ChangeStatus reads
		/// None.
		/// </summary>
		public ReportsDictionaryReport GetChanges()
		{
			ReportsDictionaryReport retVal = new ReportsDictionaryReport(Schema, this.Schema.FindElement(this.SchemaElementName));
			retVal.ChangesOnly = true;
			// Status None returns the empty record even if a change list happens to exist in
			// storage.
			if (this.ChangeStatus == ZenriNex.ChangeStatus.None ) // No change. Return an empty structure.
			{
				return retVal;
			}
			// A record with a status other than None but no change list, such as one marked New by
			// a sequence before any setter ran, also yields an empty record.
			if ( this.storage.Contains(ChangedFieldsID) )
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				// Hashtable key order is unspecified, so fields are copied in no particular order;
				// each name appears once.
				foreach ( string fieldName in changedFields.Keys )
				{
					retVal.storage[fieldName] = this.storage[fieldName];
				}
				return retVal;
			}
			else
				return retVal;
		}
		
		/// <summary>
		/// Returns the status of the data in the object. Can be None, Dirty, New, or Delete.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get { 
				// Absence of the status key, as in a freshly built record, reads as None rather
				// than failing. The value lives in storage beside the fields, so a record that
				// shares storage with a sequence element also changes that element's status.
				if ( !this.storage.Contains("___ChangeStatus")) 
					return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; 
			}
			set { storage["___ChangeStatus"] = value;}
		}
		
		/// <summary>
		/// Explicit interface member that forwards to BaseNode's ExportData.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		// Field existence and Default value indicators
		
		public bool IsPresent(BaseField field)
		{ 
			// Converts through BaseField's implicit string operator, so Fields.ID and the string
			// "ID" give the same answer.
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{ 
			// Entries are never removed, so after two imports a field that was present in either
			// one counts as present.
			return this.initializedFields.Contains(fieldName);
		}
		
	    // Type and field information
	    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
	    {
			// Static lookup of the complex type by the same namespace key and element name the app
			// constructor uses, needing no instance.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsDictionaryReport");
	    }

	    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	    {
			// Same lookup as GetCType, narrowed to one field definition by name.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsDictionaryReport").FindField(fieldName);
	    }

		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Only a single node is accepted; a sequence or any other source throws
			// InvalidCastException before storage is touched.
			if ( !(data is ZenriNex.IDataSourceNode) )
			{
				throw new System.InvalidCastException();
			}
				
	  		// With copyData, the new storage takes this record's current Schema and element name
	  		// and receives a copy of the node, with ChangedFieldsID passed along to the import.
	  		// Without it, the record adopts the caller's XmlInfoSet, so later setters edit the
	  		// caller's data, and a node of another concrete type fails the cast.
	  		if ( copyData ) 
			{
			    ZenriNex.XmlInfoSet storageClone = new ZenriNex.XmlInfoSet();
		 	    storageClone.Schema = Schema;
		 	    storageClone.SchemaElementName = SchemaElementName;
				storageClone.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = storageClone;
			}
			else
				storage = (ZenriNex.XmlInfoSet)data;
			// Initialized fields
			foreach ( ZenriNex.Schema.ElementField elemField in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				// Presence is judged against the source's own schema element rather than this
				// record's, and a field counts only when its child data is non-null.
				if ( data.GetChildData(elemField.Name) != null )
				{
					this.initializedFields[elemField.Name] = true;
				}
			}	
		}

		#region Schema and applicaiton info

		/// <summary>
		/// Schema and element name live on storage, so replacing storage in ImportData also
		/// replaces them.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			set 
			{ 
				storage.Schema = value;
			}
			
			get 
			{ 
				return storage.Schema; 
			}
		}
		
		public override string SchemaElementName
		{
			set 
			{
				storage.SchemaElementName = value;
			}
			get 
			{
				return storage.SchemaElementName;
			}
		}
		
		/// <summary>
		/// Called by every property setter. It marks the record Dirty, even one that was New or
		/// Delete, creates the change list when it is missing or DBNull, and records the name;
		/// setting the same field twice leaves one entry.
		/// </summary>
		public override void ChangedField (string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Dirty; 
			if ( this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null )
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		// Type Level Services

		public ReportsDictionaryReportTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			// Each call makes a new services object around the app's host; nothing is cached.
			return new ReportsDictionaryReportTypeServices(app.Host);
		}

		#endregion
		
		
	/// <summary>
	/// Query request details for this record type; AddField grows the Fields array by one entry at
	/// a time.
	/// </summary>
	[CeliumGenerated]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		public void AddField(BaseField field, AggregateType aggType)
		{
			// The array is copied into a list and back, so each call allocates a new array: with
			// two fields already set, Fields becomes a three-element array with the new reference
			// last. A null Fields starts from empty.
			List<FieldReference> temp = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference fieldRef = new FieldReference(field);
			fieldRef.AggregateType = aggType;
			temp.Add(fieldRef);
			this.Fields = temp.ToArray();
		}
	}


	// **************************************************************************
	// **************************************************************************
	[CeliumGenerated]
	public  class BaseField
	{
		/// <summary>
		/// Field name carried by each typed field object.
		/// </summary>
		readonly string field;
		public BaseField(string field) { this.field = field; }
		/// <summary>
		/// Lets a BaseField stand wherever a field-name string is needed, as in Sort and IsPresent;
		/// converting a null BaseField throws NullReferenceException.
		/// </summary>
		public static implicit operator string(BaseField bf) { return bf.field; }
	}

	/// <summary>
	/// One subclass per field gives each field its own type; each one only passes its name to
	/// BaseField.
	/// </summary>
	[CeliumGenerated]
	public class DictionaryField : BaseField { public DictionaryField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _CreatedByField : BaseField { public _CreatedByField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _CreatedDateField : BaseField { public _CreatedDateField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _ModifiedByField : BaseField { public _ModifiedByField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class IDField : BaseField { public IDField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class Predicate
	{
		/// <summary>
		/// Predicate text in the form built by Pred.
		/// </summary>
		public string Text;
	}

	[CeliumGenerated]
	public class Pred
	{
		/// <summary>
		/// Each Pred helper builds the field name, " =", and the value placed between double quotes
		/// as given: _CreatedBy("x1") gives _CreatedBy ="x1". A null value throws
		/// NullReferenceException at ToString.
		/// </summary>
		public static Predicate _CreatedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedBy =" +quote+ val.ToString() +quote;
			return p;
		}

		/// <summary>
		/// DateTime.ToString uses the current culture's format, so the text for the same date
		/// differs between machines with different culture settings.
		/// </summary>
		public static Predicate _CreatedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedDate =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate _ModifiedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedBy =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate _ModifiedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedDate =" +quote+ val.ToString() +quote;
			return p;
		}

		/// <summary>
		/// ID("42") yields the text ID ="42".
		/// </summary>
		public static Predicate ID(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "ID =" +quote+ val.ToString() +quote;
			return p;
		}
	}

	[CeliumGenerated]
	public class Fields
	{
		/// <summary>
		/// Shared static field-name objects to pass to IsPresent, sorting, finding and
		/// QueryRequest.AddField.
		/// </summary>
		public static DictionaryField Dictionary = new DictionaryField("Dictionary");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	}
	// **************************************************************************
	// **************************************************************************

		// Types Defined In the Element
		public ReportsDictionaryReportDictionarySequence Dictionary
		{ 
			set 
			{
				// Stores the sequence's exported data, or null, and records "Dictionary" as
				// changed even when clearing it.
				storage["Dictionary"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value).ExportData(); 
				ChangedField("Dictionary");
			}
			get 
			{
				// Each read builds a new sequence wrapper over the stored child data without
				// requesting a copy; null or DBNull storage yields null.
				object childStruct = storage["Dictionary"];
				if ( childStruct == null || childStruct == System.DBNull.Value ) 
					return null;
				return new ReportsDictionaryReportDictionarySequence(childStruct as IDataSource, false); 
			}
		}
		// Types defined at the element
		// Child nodes of complex type
		public string _CreatedBy
		{ 
			set {storage["_CreatedBy"] = value;ChangedField("_CreatedBy");}
			// Missing or DBNull values read as an empty string, so a field never set and one set
			// to "" look alike; IsPresent tells them apart only for data loaded through
			// ImportData.
			get {object temp = storage["_CreatedBy"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		public System.DateTime _CreatedDate
		{ 
			set {storage["_CreatedDate"] = value;ChangedField("_CreatedDate");}
			// Missing or DBNull dates read as Utility.NullDate instead of throwing; any other
			// stored type fails the cast.
			get {object temp = storage["_CreatedDate"]; if ( temp == null || temp == System.DBNull.Value ) return Utility.NullDate; return (System.DateTime)temp; }
			}

		public string _ModifiedBy
		{ 
			set {storage["_ModifiedBy"] = value;ChangedField("_ModifiedBy");}
			get {object temp = storage["_ModifiedBy"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		public System.DateTime _ModifiedDate
		{ 
			set {storage["_ModifiedDate"] = value;ChangedField("_ModifiedDate");}
			get {object temp = storage["_ModifiedDate"]; if ( temp == null || temp == System.DBNull.Value ) return Utility.NullDate; return (System.DateTime)temp; }
			}

		public string ID
		{ 
			// ID can be changed like any other field and is then included in GetChanges output.
			set {storage["ID"] = value;ChangedField("ID");}
			get {object temp = storage["ID"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		#region ISupportsSaxda members

		/// <summary>
		/// Explicit one-argument import forwards to BaseNode's one-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) 
		{
			base.ImportData(data);
		}
		#endregion
	}

	#endregion
	// End Skip Global Code Gen.

	// Start Skip Global Code Gen.
[CeliumGenerated]
	#region ReportsCodeGenStruc type Services Definition
	public class ReportsCodeGenStrucTypeServices
	{
		/// <summary>
		/// Host captured at construction; Instance and the constructor both make a fresh object
		/// each time.
		/// </summary>
		private IQueryEngineHost host;
		public static ReportsCodeGenStrucTypeServices Instance(AppObjects app)
		{
			return new ReportsCodeGenStrucTypeServices(app.Host);
		}
		public  ReportsCodeGenStrucTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	#endregion
// ********************************************************************

	#region ReportsCodeGenStruc Sequence 

	[CeliumGenerated]
	[System.Xml.Serialization.XmlType
	(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
	 TypeName="ReportsCodeGenStruc")]
	public class ReportsCodeGenStrucSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{
		/// <summary>
		/// Backing XmlSequence of exported element data; several members cast it to ArrayList for
		/// positional access.
		/// </summary>
		private XmlSequence sequence;
		/// <summary>
		/// GetChanges sets this on the sequence it returns.
		/// </summary>
		public bool ChangesOnly;
		
		// Constructors
		public static implicit operator ReportsCodeGenStrucSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence; otherwise the
			// items go through BaseSequence.AddArray into a sequence with no schema set.
			if (arr == null || arr.Length == 0) return null;
			ReportsCodeGenStrucSequence newSeq = new ReportsCodeGenStrucSequence();
			newSeq.AddArray(arr);
			return newSeq;
		}
		
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		
		public override System.Type GetNodeType()
		{
			return typeof(ReportsCodeGenStruc);
		}
		
		/// <summary>
		/// Binds the new empty sequence to the ReportsCodeGenStruc schema element; the other
		/// constructors leave schema to whatever the data carries.
		/// </summary>
		public ReportsCodeGenStrucSequence(IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ReportsCodeGenStruc";
		}	

		public ReportsCodeGenStrucSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}

		/// <summary>
		/// Wraps the given sequence through XmlSequence's constructor.
		/// </summary>
		public ReportsCodeGenStrucSequence(IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence(seq);
		}

		/// <summary>
		/// Defaults to copying.
		/// </summary>
		public ReportsCodeGenStrucSequence(ZenriNex.IDataSource source) : this(source, true) {}
		
		public ReportsCodeGenStrucSequence(ZenriNex.IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}
		
		/// <summary>
		/// Passes the direction flag and the field name as a two-item array to BaseSequence.Sort.
		/// </summary>
		public void Sort(bool ascDesc, ReportsCodeGenStruc.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}


		public int Count
		{
			// Relies on XmlSequence being an ArrayList; the cast throws otherwise.
			get { return ((ArrayList)sequence).Count; }
		}

		/// <summary>
		/// Both export forms return the backing sequence itself, not a copy.
		/// </summary>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		/// <summary>
		/// The one-argument import always copies.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data)
		{
			ImportData(data, true);
		}
		
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is first wrapped into a one-element sequence, so both nodes and
			// sequences are accepted; importing one record this way gives Count 1.
			if ( data is IDataSourceNode ) 
				data = new XmlSequence(false, new object[]{data});
			// With copy, anything that is neither a node nor a sequence, including null, throws
			// InvalidCastException. Without copy, the data is adopted as is and must be an
			// XmlSequence or the cast throws; a null source leaves the backing field null.
			if ( copy )
			{
				if ( !(data is IDataSourceSequence) )
				{
					throw new System.InvalidCastException();
				}
				
				ZenriNex.XmlSequence seqClone = new ZenriNex.XmlSequence(false);
				seqClone.ImportData(data as IDataSourceSequence);
				sequence = seqClone;
			}
			else
				sequence = (ZenriNex.XmlSequence)data;
		}

		#region Schema Info

		/// <summary>
		/// Schema info lives on the backing sequence, so ImportData replacing it also replaces
		/// these.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			set {sequence.Schema = value;}
			get {return sequence.Schema;}
		}
		
		public override string SchemaElementName
		{
			set { sequence.SchemaElementName = value; }
			get { return sequence.SchemaElementName; }
		}

		#endregion Schema Info

		/// <summary>
		/// The indexer is 1-based: this[1] reads list slot 0, and this[0] asks the list for slot
		/// -1.
		/// </summary>
		public ReportsCodeGenStruc this[int index]
		{
			set
			{
				// Assigning marks the item Dirty before storing its exported data over whatever
				// was in that slot.
				value.ChangeStatus = ZenriNex.ChangeStatus.Dirty;
				((System.Collections.ArrayList)sequence)[index-1] = value.ExportData();
			}
			get
			{
				// Reading wraps the stored node without copying, so setters on the returned record
				// write straight into this sequence's data.
				ReportsCodeGenStruc retVal = new ReportsCodeGenStruc(((ArrayList)sequence)[index-1] as IDataSource, false);
				return retVal;
			}
		}

		public void Add(ReportsCodeGenStruc item)
		{
			// Marks the item New first, so the status is already in the item's storage when its
			// data is exported and appended.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add( item.ExportData() );
		}

		public ReportsCodeGenStruc Find(ReportsCodeGenStruc.BaseField field, object val)
		{
			// The search is done by XmlSequence.Find with the field object and value; a missing or
			// non-node result gives null, and a hit is wrapped without copying.
			IDataSourceNode retVal = sequence.Find(field, val) as IDataSourceNode;
			if ( retVal == null) 
				return null;
			return new ReportsCodeGenStruc(retVal, false);
		}
		
		/// <summary>
		/// Unlike the indexer, position is a 0-based list position: Insert(0, x) puts x first, and
		/// this[1] then returns it.
		/// </summary>
		public void Insert(int position, ReportsCodeGenStruc item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
		}
		
		public void Remove(ReportsCodeGenStruc item)
		{
			// The item is marked Delete before removal; which entry goes is decided by
			// XmlSequence.Remove on the exported data.
			item.ChangeStatus = ZenriNex.ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}
		 
		public int IndexOf(ReportsCodeGenStruc item)
		{
			// The result comes from XmlSequence.IndexOf on the exported data and follows its
			// numbering, not the indexer's 1-based one.
			return sequence.IndexOf(item.ExportData());
		}
		
		public ReportsCodeGenStrucSequence GetChanges()
		{
			// Builds a new schema-less sequence of partial records, one for each item whose status
			// is not None. Each item is read through the copying constructor, and Add then stamps
			// the partial record New, so the result does not keep the original Dirty or Delete
			// status. An element that is not an IDataSourceNode fails the foreach cast.
			ReportsCodeGenStrucSequence changedSequence = new ReportsCodeGenStrucSequence();
			changedSequence.ChangesOnly = true;
			foreach ( IDataSourceNode curItem in this.sequence )
			{
				ReportsCodeGenStruc nextItem = new ReportsCodeGenStruc(curItem);
				if ( nextItem.ChangeStatus != ChangeStatus.None)
				{
					changedSequence.Add(nextItem.GetChanges());
				}
			}
			return changedSequence;
		}
	}
	#endregion
/* ********************************************************* */
	[CeliumGenerated]
	#region ReportsCodeGenStruc class definition

	[System.Xml.Serialization.XmlType
	(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
	 TypeName="ReportsCodeGenStruc")]
	public class ReportsCodeGenStruc : ZenriNex.BaseNode, 
		ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IReportsCodeGenStruc
	{
		/// <summary>
		/// Storage key of the changed-field hashtable, the same key ImportData passes when copying
		/// a source node.
		/// </summary>
		private	const string ChangedFieldsID = "___ChangedFields"; 
		/// <summary>
		/// True only on partial records returned by GetChanges.
		/// </summary>
		public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Filled by ImportData with the schema fields that had non-null child data; property
		/// setters leave it alone.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		// Constructors
		public ReportsCodeGenStruc(ZenriNex.IApplicationRepository app)
		{
			// Storage must exist before Schema and SchemaElementName are set, since both write
			// through to it.
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ReportsCodeGenStruc";
			this.App = app;
		}

		/// <summary>
		/// Creates an empty record tied to a given schema and type, with no host or App; GetChanges
		/// uses it.
		/// </summary>
		public ReportsCodeGenStruc(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;		
		}
		
		public ReportsCodeGenStruc()
		{}

		/// <summary>
		/// The one-argument form copies the source.
		/// </summary>
		public ReportsCodeGenStruc(ZenriNex.IDataSource source) : this(source, true)
		{}
		
		public ReportsCodeGenStruc(ZenriNex.IDataSource source, bool copy)
		{
			storage = new ZenriNex.XmlInfoSet();
			// Schema and element name are taken from the source after ImportData, because
			// ImportData swaps in new storage; a source without IProvidesSchema throws
			// InvalidCastException.
			this.ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Copies just the fields named in the change list into a new record. For example, after
		/// GeneratedCode is set on a loaded record, the result holds GeneratedCode alone, and its
		/// own ChangeStatus reads None.
		/// </summary>
		public ReportsCodeGenStruc GetChanges()
		{
			ReportsCodeGenStruc retVal = new ReportsCodeGenStruc(Schema, this.Schema.FindElement(this.SchemaElementName));
			retVal.ChangesOnly = true;
			if (this.ChangeStatus == ZenriNex.ChangeStatus.None ) // No change. Return an empty structure.
			{
				return retVal;
			}
			// A status other than None with no change list, such as an item marked New by a
			// sequence with no setter calls, still gives an empty result.
			if ( this.storage.Contains(ChangedFieldsID) )
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach ( string fieldName in changedFields.Keys )
				{
					retVal.storage[fieldName] = this.storage[fieldName];
				}
				return retVal;
			}
			else
				return retVal;
		}
		
		/// <summary>
		/// Returns the status of the data in the object. Can be None, Dirty, New, or Delete.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get { 
				// No status key means None; because the key sits in storage, a record that shares
				// storage with a sequence element changes that element's status too.
				if ( !this.storage.Contains("___ChangeStatus")) 
					return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; 
			}
			set { storage["___ChangeStatus"] = value;}
		}
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		// Field existence and Default value indicators
		
		public bool IsPresent(BaseField field)
		{ 
			// Goes through the BaseField-to-string conversion, so a field object and its name
			// string agree.
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{ 
			// Entries accumulate across imports and are never cleared.
			return this.initializedFields.Contains(fieldName);
		}
		
	    // Type and field information
	    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
	    {
			// Static lookup of the complex type by the same namespace key and element name as the
			// app constructor.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsCodeGenStruc");
	    }

	    public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	    {
			// Same lookup as GetCType, narrowed to one field definition by name.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsCodeGenStruc").FindField(fieldName);
	    }

		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Rejects anything but a single node with InvalidCastException before storage changes.
			if ( !(data is ZenriNex.IDataSourceNode) )
			{
				throw new System.InvalidCastException();
			}
				
	  		// Copying builds new storage with this record's current schema info. Otherwise the
	  		// caller's XmlInfoSet becomes this record's storage, so later setters edit it, and a
	  		// node of another concrete type fails the cast.
	  		if ( copyData ) 
			{
			    ZenriNex.XmlInfoSet storageClone = new ZenriNex.XmlInfoSet();
		 	    storageClone.Schema = Schema;
		 	    storageClone.SchemaElementName = SchemaElementName;
				storageClone.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = storageClone;
			}
			else
				storage = (ZenriNex.XmlInfoSet)data;
			// Initialized fields
			foreach ( ZenriNex.Schema.ElementField elemField in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				// Presence follows the source's schema element and counts only non-null child
				// data.
				if ( data.GetChildData(elemField.Name) != null )
				{
					this.initializedFields[elemField.Name] = true;
				}
			}
		}

		#region Schema and applicaiton info

		/// <summary>
		/// Backed by storage, so swapping storage also swaps the schema info.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			set 
			{ 
				storage.Schema = value;
			}
			
			get 
			{ 
				return storage.Schema; 
			}
		}
		
		public override string SchemaElementName
		{
			set 
			{
				storage.SchemaElementName = value;
			}
			get 
			{
				return storage.SchemaElementName;
			}
		}
		
		public override void ChangedField (string fieldName)
		{
			// Setters funnel here. Status becomes Dirty even if it was New or Delete, the change
			// list is created when missing or DBNull, and repeated edits to one field keep a
			// single entry.
			this.ChangeStatus = ZenriNex.ChangeStatus.Dirty; 
			if ( this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null )
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
		// Type Level Services

		public ReportsCodeGenStrucTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			// A fresh services object is made on each call.
			return new ReportsCodeGenStrucTypeServices(app.Host);
		}

		#endregion
		
		
	[CeliumGenerated]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		public void AddField(BaseField field, AggregateType aggType)
		{
			// Copies Fields into a list, appends, and stores a new array; a null Fields starts
			// empty, so the first call yields one entry.
			List<FieldReference> temp = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference fieldRef = new FieldReference(field);
			fieldRef.AggregateType = aggType;
			temp.Add(fieldRef);
			this.Fields = temp.ToArray();
		}
	}


	// **************************************************************************
	// **************************************************************************
	[CeliumGenerated]
	public  class BaseField
	{
		readonly string field;
		public BaseField(string field) { this.field = field; }
		/// <summary>
		/// Implicit conversion to the field name; a null BaseField throws NullReferenceException.
		/// </summary>
		public static implicit operator string(BaseField bf) { return bf.field; }
	}

	[CeliumGenerated]
	public class GeneratedCodeField : BaseField { public GeneratedCodeField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _CreatedByField : BaseField { public _CreatedByField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _CreatedDateField : BaseField { public _CreatedDateField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _ModifiedByField : BaseField { public _ModifiedByField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class IDField : BaseField { public IDField(string a):base(a) {} 	}

	[CeliumGenerated]
	public class Predicate
	{
		public string Text;
	}

	[CeliumGenerated]
	public class Pred
	{
		/// <summary>
		/// GeneratedCode("abc") yields GeneratedCode ="abc"; the value is placed between double
		/// quotes as given, and a null value throws at ToString.
		/// </summary>
		public static Predicate GeneratedCode(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "GeneratedCode =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate _CreatedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedBy =" +quote+ val.ToString() +quote;
			return p;
		}

		/// <summary>
		/// Dates are formatted by DateTime.ToString with the current culture.
		/// </summary>
		public static Predicate _CreatedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedDate =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate _ModifiedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedBy =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate _ModifiedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedDate =" +quote+ val.ToString() +quote;
			return p;
		}

		public static Predicate ID(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "ID =" +quote+ val.ToString() +quote;
			return p;
		}
	}

	[CeliumGenerated]
	public class Fields
	{
		/// <summary>
		/// Static field-name objects for IsPresent, Sort, Find and QueryRequest.
		/// </summary>
		public static GeneratedCodeField GeneratedCode = new GeneratedCodeField("GeneratedCode");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	}
	// **************************************************************************
	// **************************************************************************

		// Types Defined In the Element
		// Types defined at the element
		// Child nodes of complex type
		public string GeneratedCode
		{ 
			set {storage["GeneratedCode"] = value;ChangedField("GeneratedCode");}
			// An unset or DBNull value reads as "", which cannot be told apart from an empty
			// string without IsPresent.
			get {object temp = storage["GeneratedCode"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		public string _CreatedBy
		{ 
			set {storage["_CreatedBy"] = value;ChangedField("_CreatedBy");}
			get {object temp = storage["_CreatedBy"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		public System.DateTime _CreatedDate
		{ 
			set {storage["_CreatedDate"] = value;ChangedField("_CreatedDate");}
			// Unset or DBNull dates read as Utility.NullDate.
			get {object temp = storage["_CreatedDate"]; if ( temp == null || temp == System.DBNull.Value ) return Utility.NullDate; return (System.DateTime)temp; }
			}

		public string _ModifiedBy
		{ 
			set {storage["_ModifiedBy"] = value;ChangedField("_ModifiedBy");}
			get {object temp = storage["_ModifiedBy"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		public System.DateTime _ModifiedDate
		{ 
			set {storage["_ModifiedDate"] = value;ChangedField("_ModifiedDate");}
			get {object temp = storage["_ModifiedDate"]; if ( temp == null || temp == System.DBNull.Value ) return Utility.NullDate; return (System.DateTime)temp; }
			}

		public string ID
		{ 
			set {storage["ID"] = value;ChangedField("ID");}
			get {object temp = storage["ID"]; if ( temp == null || temp == System.DBNull.Value ) return ""; return (string)temp; }
			}

		#region ISupportsSaxda members

		/// <summary>
		/// Forwards to BaseNode's one-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) 
		{
			base.ImportData(data);
		}
		#endregion
	}

	#endregion
	// End Skip Global Code Gen.

	#region Block for defining type services

[CeliumGenerated]
	public class ReportsChangesTypeServices 
	{
		/// <summary>
		/// Keeps the host passed in; Instance builds a new object on each call.
		/// </summary>
		private IQueryEngineHost host;
		public static ReportsChangesTypeServices Instance(AppObjects app)
		{
			return new ReportsChangesTypeServices(app.Host);
		}
		public  ReportsChangesTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	#endregion
	#endregion
}
