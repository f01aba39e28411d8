/*
 * Typed wrappers over schema-bound XML storage. A node class keeps its field values in an
 * XmlInfoSet keyed by field name, and a sequence class keeps nodes in an XmlSequence. Node
 * property setters write into storage and call ChangedField, which marks the node Dirty and
 * records the field name in a hidden table. Sequence Add, Insert and Remove stamp New or Deleted
 * on the item's own storage. A sequence's GetChanges wraps each stored node and keeps a node
 * holding only the recorded fields for each node whose status is not Unchanged.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Xml.Serialization;

namespace BribeNia.AlleRix.Schema 
{
	using Schema = ZenriNex.Schema;
#region Sequence StandingDataUserGroupReportSubscriptionsArchive
[CeliumGenerated()]
[XmlType(TypeName = "StandingDataUserGroupReportSubscriptionsArchive", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public class StandingDataUserGroupReportSubscriptionsArchiveSequence : BaseSequence , IProvidesSchema, ISupportsSaxda
{
	private XmlSequence sequence;
	public static implicit operator StandingDataUserGroupReportSubscriptionsArchiveSequence(Array arr)
	{
		// A null or empty array converts to null, not to an empty sequence; callers must
		// null-check the result.
		if (arr == null || arr.Length == 0) return null;
		StandingDataUserGroupReportSubscriptionsArchiveSequence ns = new StandingDataUserGroupReportSubscriptionsArchiveSequence();
		ns.AddArray(arr);
		return ns;
	}

	public override XmlSequence GetSequence()
	{
		return sequence;
	}
   
	public override Type GetNodeType()
	{
	    	return typeof(StandingDataUserGroupReportSubscriptionsArchive);
	}
	public bool ChangesOnly = false;
	/// <summary>
	/// The sequence is created before Schema and SchemaElementName are assigned, because both
	/// setters write through to it and would fail on a null sequence.
	/// </summary>
	public StandingDataUserGroupReportSubscriptionsArchiveSequence(IApplicationRepository app)
	{ 
		this.sequence = new XmlSequence();
		IQueryEngineHost host = app.Host;
		this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		SchemaElementName = "StandingDataUserGroupReportSubscriptionsArchive";
	}
	
	public StandingDataUserGroupReportSubscriptionsArchiveSequence()
	{ 
		this.sequence = new XmlSequence();
	}

	public StandingDataUserGroupReportSubscriptionsArchiveSequence(IDataSourceSequence seq)
	{ 
		// The argument is cast to ICollection, so a source that does not also implement
		// ICollection throws InvalidCastException.
		this.sequence = new XmlSequence((ICollection) seq);
	}

	public StandingDataUserGroupReportSubscriptionsArchiveSequence(IDataSource source) : this(source, true)
	{ 
	}

	public StandingDataUserGroupReportSubscriptionsArchiveSequence(IDataSource source, bool copy) 
	{
		// The sequence field is not created here; ImportData assigns it in both of its branches or
		// throws.
		ImportData(source, copy);
	}

	public void Sort(bool ascDesc, StandingDataUserGroupReportSubscriptionsArchive.BaseField field)
	{
		// The base Sort receives a two-element array of direction flag and field name; the
		// BaseField becomes its name through its implicit string conversion.
		Sort(new object[] {ascDesc, (string) field});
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

	public void ImportData(IDataSource data, bool copy)
	{
		// A single node is wrapped in a one-element sequence, so the copy and share branches below
		// only ever deal with sequences.
		if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data }); // put it into a sequence
		if (copy)
		{
			// Data that is neither a node nor a sequence ends up here and throws.
			if (!(data is IDataSourceSequence)) throw new InvalidCastException();
			// The copy is built in a new sequence and assigned only after ImportData returns, so a
			// failed import leaves the current sequence in place.
			XmlSequence seq = new XmlSequence(false);
			seq.ImportData(data as IDataSourceSequence);
			this.sequence = seq;
		}
		else
		{
			// Without copying, this wrapper shares the caller's object, so changes through it are
			// seen by the source; a non-XmlSequence source throws InvalidCastException.
			sequence = (XmlSequence) data;
		}
	}

	public override Schema Schema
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
	/// The indexer is one-based: this[1] reads sequence[0], and index 0 maps to -1.
	/// </summary>
	new public StandingDataUserGroupReportSubscriptionsArchive this[int index]
	{
		get 
		{
			// The node is wrapped without copying, so setters on the returned object write into
			// the sequence's own data.
			StandingDataUserGroupReportSubscriptionsArchive ch = new StandingDataUserGroupReportSubscriptionsArchive(this.sequence[index-1] as IDataSource, false);
			return ch;
		}
		set 
		{
			// Dirty is stamped on the value's storage before its data is stored, so the status
			// travels with the data.
			value.ChangeStatus = ChangeStatus.Dirty;
			this.sequence[index-1] = value.ExportData();
		}
	}
	public void Add(StandingDataUserGroupReportSubscriptionsArchive item)
	{
		// Status is set before exporting so the added data already carries New.
		item.ChangeStatus = ChangeStatus.New;
		sequence.Add(item.ExportData());
	}

	public StandingDataUserGroupReportSubscriptionsArchive Find(StandingDataUserGroupReportSubscriptionsArchive.BaseField field, object val)
	{
		// Returns null both when nothing matches and when the match is not a node.
		IDataSourceNode ds = sequence.Find((string) field, val) as IDataSourceNode;
		if (ds== null) return null;
		return new StandingDataUserGroupReportSubscriptionsArchive(ds, false);
	}

	public void Insert (int position, StandingDataUserGroupReportSubscriptionsArchive item)
	{
		item.ChangeStatus = ChangeStatus.New;
		// The position is passed through unchanged, unlike the indexer, which subtracts one.
		this.sequence.Insert(position, item.ExportData());
	}
	public void Remove(StandingDataUserGroupReportSubscriptionsArchive item)
	{
		// Deleted is written into the item's storage before the data is removed from the sequence.
		item.ChangeStatus = ChangeStatus.Deleted;
		sequence.Remove(item.ExportData());
	}

	public int IndexOf(StandingDataUserGroupReportSubscriptionsArchive item)
	{
		// The result comes straight from the underlying sequence and is not shifted by one as the
		// indexer is.
		return sequence.IndexOf(item.ExportData());
	}

	/// <summary>
	/// Example: for three nodes, one Dirty with Date set, one New, one Unchanged, the result has
	/// two entries; the Dirty one holds only Date. Add then stamps each collected node New.
	/// </summary>
	public StandingDataUserGroupReportSubscriptionsArchiveSequence GetChanges()
	{
		StandingDataUserGroupReportSubscriptionsArchiveSequence csq = new StandingDataUserGroupReportSubscriptionsArchiveSequence();
		csq.ChangesOnly = true;
		foreach (IDataSourceNode node in this.sequence)
		{
			// This uses the copying constructor, so the change node is built from a copy, not from
			// the stored node.
			StandingDataUserGroupReportSubscriptionsArchive ch = new StandingDataUserGroupReportSubscriptionsArchive(node);
			if (ch.ChangeStatus != ChangeStatus.Unchanged)
			{
				csq.Add(ch.GetChanges());
			}
		}
		return csq;
	}
}
#endregion

#region Type StandingDataUserGroupReportSubscriptionsArchive
[CeliumGenerated()]
[XmlType(TypeName = "StandingDataUserGroupReportSubscriptionsArchive", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public class StandingDataUserGroupReportSubscriptionsArchive : BaseNode , IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataUserGroupReportSubscriptionsArchive
{
	/// <summary>
	/// Storage key for a Hashtable whose keys are the names of fields set through property setters;
	/// GetChanges copies exactly those fields.
	/// </summary>
	private const string ChangedFieldsID = "___ChangedFields";
	public bool ChangesOnly = false;
	private IQueryEngineHost host = null;
	/// <summary>
	/// Names of schema fields that had data when imported; setters do not add to it, so IsPresent
	/// reflects imported data only.
	/// </summary>
	private Hashtable initializedFields = new Hashtable();

	public StandingDataUserGroupReportSubscriptionsArchive(IApplicationRepository app)
	{ 
		// Storage is created first because the Schema and SchemaElementName setters write into it.
		this.storage = new XmlInfoSet();
		host = app.Host;
		this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		SchemaElementName = "StandingDataUserGroupReportSubscriptionsArchive";
		this.App = app;
	}

	public StandingDataUserGroupReportSubscriptionsArchive(Schema schema, Schema.ComplexType ctype)
	{ 
		this.storage = new XmlInfoSet();
		this.Schema = schema;
		// Unlike the repository constructor, this one sets neither host nor App.
		SchemaElementName = ctype.Name;
	}

	public StandingDataUserGroupReportSubscriptionsArchive() 
	{ 
	}

	public StandingDataUserGroupReportSubscriptionsArchive(IDataSource source) : this(source, true)
	{
	}

	public StandingDataUserGroupReportSubscriptionsArchive(IDataSource source, bool copy)
	{
		this.storage = new XmlInfoSet();
		ImportData(source, copy);
		// The schema is read from the source after import, so the source must implement
		// IProvidesSchema or the null cast result throws NullReferenceException.
		this.Schema = (source as IProvidesSchema).Schema;
		SchemaElementName = (source as IProvidesSchema).SchemaElementName;
	}

	public StandingDataUserGroupReportSubscriptionsArchive GetChanges()
	{
		// Example: after setting Date and ID, the table holds {Date, ID}, and the returned node
		// holds those two values but not File. Values are copied straight into storage, so the new
		// node gets no change table or status of its own.
		StandingDataUserGroupReportSubscriptionsArchive nd = new StandingDataUserGroupReportSubscriptionsArchive(this.Schema, this.Schema.FindElement(SchemaElementName));
		nd.ChangesOnly = true;
		// An Unchanged node, or one without a change table, yields an empty node of the same
		// element type.
		if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return nd;
		if (storage.Contains(ChangedFieldsID))
		{
			Hashtable ht = (Hashtable)storage[ChangedFieldsID];
			foreach (string field in ht.Keys) 
			{
				nd.storage[field] = storage[field];
			}
			return nd;
		}
		else return nd;
	}

	public ChangeStatus ChangeStatus
	{
		get 
		{
			// The status lives in storage under a reserved key, so it moves with exported data; a
			// missing key reads as Unchanged.
			if ( !storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
			return (ChangeStatus) storage["___ChangeStatus"];
		}
		set
		{
			storage["___ChangeStatus"] = value;
		}
	}


	IDataSource ISupportsSaxda.ExportData() {	return base.ExportData(); }
   
	public bool IsPresent(StandingDataUserGroupReportSubscriptionsArchive.BaseField field)
	{
		return IsPresent((string) field);
	}

	public bool IsPresent(string fieldName)
	{
		return this.initializedFields.Contains(fieldName);
	}
	
	public static Schema.ComplexType GetCType(AppObjects app)
	{ 
		// Each call looks the schema up again by namespace id and element name; nothing is cached.
		return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupReportSubscriptionsArchive");
	}
	
	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	{
		return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("StandingDataUserGroupReportSubscriptionsArchive").FindField(fieldName);
	}

#region Import and Export methods

	public override void ImportData(IDataSource data, bool copyData)
	{
		// Only single nodes are accepted; sequences throw InvalidCastException.
		if (!(data is IDataSourceNode)) throw new InvalidCastException();
		if (copyData)
		{
			XmlInfoSet info = new XmlInfoSet();
			// The copy is bound to this node's current schema and element name, not to the
			// source's.
			info.Schema = this.Schema;
			info.SchemaElementName = SchemaElementName;
			info.ImportData(data as IDataSourceNode, ChangedFieldsID);
			this.storage = info;
		}
		else
		{
			// Without copying, the node shares the caller's XmlInfoSet, so setter changes are
			// visible in the source.
			this.storage = (XmlInfoSet) data;
		}
		// determine which fields are present
		foreach (Schema.ElementField fieldDef in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
		{
			if (data.GetChildData(fieldDef.Name) != null) initializedFields[fieldDef.Name] = true;
		}
	}
	
	public override Schema Schema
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
		// Any setter call marks the node Dirty, even when it assigns the value already stored.
		this.ChangeStatus = ChangeStatus.Dirty;
		// The change table is created on first use when the key is missing or holds DBNull.
		if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null) this.storage[ChangedFieldsID] = new Hashtable();
		Hashtable ht = (Hashtable) storage[ChangedFieldsID];
		// Hashtable keys are unique, so setting one field repeatedly records it once.
		ht[fieldName] = true;
	}

	public StandingDataUserGroupReportSubscriptionsArchiveTypeServices Services(IApplicationRepository app)
	{
		 return new StandingDataUserGroupReportSubscriptionsArchiveTypeServices(app.Host);
	}

	#endregion 
   
	#region Members

	public DateTime Date
	{
		get 
		{
			Object val = this.storage["Date"];
			// A missing or DBNull value returns Utility.NullDate instead of failing on the
			// unboxing cast.
			if (val == null || val == DBNull.Value) return Utility.NullDate;
			return (DateTime) val;
		}
		set
		{
			// The value is stored first and then recorded as changed, so GetChanges sees the new
			// value.
			this.storage["Date"]=value;
			ChangedField("Date");
		}
	}

	public FileData File
	{
		get 
		{
			Object val = this.storage["File"];
			// A missing or DBNull file reads as null.
			if (val == null || val == DBNull.Value) return null;
			return (FileData) val;
		}
		set
		{
			this.storage["File"]=value;
			ChangedField("File");
		}
	}

	public string ID
	{
		get 
		{
			Object val = this.storage["ID"];
			// A missing or DBNull ID reads as an empty string, so an unset ID cannot be told apart
			// from an empty one by this getter.
			if (val == null || val == DBNull.Value) return "";
			return (string) val;
		}
		set
		{
			this.storage["ID"]=value;
			ChangedField("ID");
		}
	}


	#endregion

	void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) { base.ImportData(data);  }

#region Abstract Query
	[CeliumGenerated()]
	public class QueryRequest : QuerySource.QueryRequestDetails
	{
		public void AddField(StandingDataUserGroupReportSubscriptionsArchive.BaseField field, AggregateType aggType)
		{
			// Each call copies the current Fields array into a list, appends, and writes back a
			// new array; duplicates are not filtered. Example: two fields become three after one
			// call.
			List<FieldReference> fl = (this.Fields == null) ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			FieldReference fr = new FieldReference(field);
			fr.AggregateType = aggType;
			fl.Add(fr);
			this.Fields = fl.ToArray();
		}
	}
	[CeliumGenerated()]
	public class BaseField
	{
		string field;
		public BaseField(string field)
		{
			this.field = field;
		}
		public static implicit operator string(BaseField bf)
		{
			return bf.field;
		}
	}
	[CeliumGenerated()]
	public class DateField : BaseField {
		public DateField(string name) : base(name) {}
	}
	[CeliumGenerated()]
	public class FileField : BaseField {
		public FileField(string name) : base(name) {}
	}
	[CeliumGenerated()]
	public class IDField : BaseField {
		public IDField(string name) : base(name) {}
	}
	[CeliumGenerated()]
	public class Predicate 
	{
		public string Text;
	}
	[CeliumGenerated()]
	public class Pred 
	{
		/// <summary>
		/// Predicates are plain text of the form name = quoted value; Date uses DateTime.ToString,
		/// so its text follows the current culture's format.
		/// </summary>
		public static Predicate Date(DateTime val)
		{
			string q = "\"";
			Predicate p = new Predicate();
			// Example: a value whose ToString gives 1/2/2020 produces the text Date ="1/2/2020".
			p.Text = "Date =" + q + val.ToString() + q;
			return p;
		}
		public static Predicate File(FileData val)
		{
			string q = "";
			Predicate p = new Predicate();
			// File values are written without quotes, using the object's own ToString; a null
			// value throws.
			p.Text = "File =" + q + ((Object) val).ToString() + q;
			return p;
		}
		public static Predicate ID(string val)
		{
			string q = "\"";
			Predicate p = new Predicate();
			// Example: ID("42") produces the text ID ="42".
			p.Text = "ID =" + q + val.ToString() + q;
			return p;
		}
	}
    
	[CeliumGenerated()]
	public class Fields 
	{
		/// <summary>
		/// Shared static field keys passed to Sort, Find and AddField in place of raw name strings.
		/// </summary>
		public static DateField Date = new DateField("Date");
		public static FileField File = new FileField("File");
		public static IDField ID = new IDField("ID");
	}
#endregion

}
#endregion

#region Services StandingDataUserGroupReportSubscriptions
[CeliumGenerated()]
public class StandingDataUserGroupReportSubscriptionsTypeServices
{
	public static StandingDataUserGroupReportSubscriptionsTypeServices Instance(AppObjects app)
	{
		// A new services object is made on every call; nothing is cached.
		return new StandingDataUserGroupReportSubscriptionsTypeServices(app.Host);
	}
	private IQueryEngineHost host = null;
	public StandingDataUserGroupReportSubscriptionsTypeServices(IQueryEngineHost host)
	{
		this.host = host;
	}
}
#endregion

#region Sequence StandingDataUserGroupReportSubscriptions
/// <summary>
/// Same structure and rules as the archive sequence above, applied to
/// StandingDataUserGroupReportSubscriptions nodes.
/// </summary>
[CeliumGenerated()]
[XmlType(TypeName = "StandingDataUserGroupReportSubscriptions", Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
public class StandingDataUserGroupReportSubscriptionsSequence : BaseSequence , IProvidesSchema, ISupportsSaxda
{
	private XmlSequence sequence;
	public static implicit operator StandingDataUserGroupReportSubscriptionsSequence(Array arr)
	{
		// A null or empty array converts to null, not to an empty sequence.
		if (arr == null || arr.Length == 0) return null;
		StandingDataUserGroupReportSubscriptionsSequence ns = new StandingDataUserGroupReportSubscriptionsSequence();
		ns.AddArray(arr);
		return ns;
	}

	public override XmlSequence GetSequence()
	{
		return sequence;
	}
   
	public override Type GetNodeType()
	{
	    	return typeof(StandingDataUserGroupReportSubscriptions);
	}
	public bool ChangesOnly = false;
	public StandingDataUserGroupReportSubscriptionsSequence(IApplicationRepository app)
	{ 
		this.sequence = new XmlSequence();
		IQueryEngineHost host = app.Host;
		this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
		SchemaElementName = "StandingDataUserGroupReportSubscriptions";
	}
	
	public StandingDataUserGroupReportSubscriptionsSequence()
	{ 
		this.sequence = new XmlSequence();
	}

	public StandingDataUserGroupReportSubscriptionsSequence(IDataSourceSequence seq)
	{ 
		this.sequence = new XmlSequence((ICollection) seq);
	}

	public StandingDataUserGroupReportSubscriptionsSequence(IDataSource source) : this(source, true)
	{ 
	}

	public StandingDataUserGroupReportSubscriptionsSequence(IDataSource source, bool copy) 
	{
		ImportData(source, copy);
	}

	public void Sort(bool ascDesc, StandingDataUserGroupReportSubscriptions.BaseField field)
	{
		Sort(new object[] {ascDesc, (string) field});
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

	public void ImportData(IDataSource data, bool copy)
	{
		// A single node is wrapped in a one-element sequence before the copy or share step.
		if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data }); // put it into a sequence
		if (copy)
		{
			if (!(data is IDataSourceSequence)) throw new InvalidCastException();
			XmlSequence seq = new XmlSequence(false);
			seq.ImportData(data as IDataSourceSequence);
			this.sequence = seq;
		}
		else
		{
			sequence = (XmlSequence) data;
		}
	}

	public override Schema Schema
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
	/// One-based like the archive sequence: this[1] reads sequence[0].
	/// </summary>
	new public StandingDataUserGroupReportSubscriptions this[int index]
	{
		get 
		{
			StandingDataUserGroupReportSubscriptions ch = new StandingDataUserGroupReportSubscriptions(this.sequence[index-1] as IDataSource, false);
			return ch;
		}
		set 
		{
			value.ChangeStatus = ChangeStatus.Dirty;
			this.sequence[index-1] = value.ExportData();
		}
	}
	public void Add(StandingDataUserGroupReportSubscriptions item)
	{
		item.ChangeStatus = ChangeStatus.New;
		sequence.Add(item.ExportData());
	}

	public StandingDataUserGroupReportSubscriptions Find(StandingDataUserGroupReportSubscriptions.BaseField field, object val)
	{
		IDataSourceNode ds = sequence.Find((string) field, val) as IDataSourceNode;
		if (ds== null) return null;
		return new StandingDataUserGroupReportSubscriptions(ds, false);
	}

	public void Insert (int position, StandingDataUserGroupReportSubscriptions item)
	{
		item.ChangeStatus = ChangeStatus.New;
		// The position is not shifted by one, unlike the indexer.
		this.sequence.Insert(position, item.ExportData());
	}
	public void Remove(StandingDataUserGroupReportSubscriptions item)
	{
		item.ChangeStatus = ChangeStatus.Deleted;
		sequence.Remove(item.ExportData());
	}

	public int IndexOf(StandingDataUserGroupReportSubscriptions item)
	{
		return sequence.IndexOf(item.ExportData());
	}

	/// <summary>
	/// Only nodes whose status is not Unchanged are collected, each reduced by its own GetChanges
	/// and stamped New by Add.
	/// </summary>
	public StandingDataUserGroupReportSubscriptionsSequence GetChanges()
	{
		StandingDataUserGroupReportSubscriptionsSequence csq = new StandingDataUserGroupReportSubscriptionsSequence();
		csq.ChangesOnly = true;
		foreach (IDataSourceNode node in this.sequence)
		{
			StandingDataUserGroupReportSubscriptions ch = new StandingDataUserGroupReportSubscriptions(node);
			if (ch.ChangeStatus != ChangeStatus.Unchanged)
			{
				csq.Add(ch.GetChanges());
			}
		}
		return csq;
	}
}
#endregion
}
