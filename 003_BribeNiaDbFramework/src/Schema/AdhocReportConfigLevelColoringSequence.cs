/*
 * Gives typed, list-style access to a sequence of AdhocReportConfigLevelColoring records, all kept
 * in one underlying XmlSequence of data nodes. Each read wraps a stored node in a new
 * AdhocReportConfigLevelColoring. Each write stores the item's exported data and first stamps its
 * ChangeStatus. GetChanges later reads that status to build a sequence holding only the added,
 * updated or removed entries.
 */
using System;
 using System.Xml.Serialization;
 using System.Collections;
 using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
 using Schema = ZenriNex.Schema;
 /// <summary>
 /// <para><u>For each level: </u>specify how geography areas need to be shaded in or outlined. For example specify which geographies (counties, states, etc.) need to be shaded in a dotted pattern
 /// vs. you can also use colors.</para>
 /// </summary>
 [CeliumGenerated]
 [XmlType(TypeName = "AdhocReportConfigLevelColoring", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
 public class AdhocReportConfigLevelColoringSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
 {
 	private XmlSequence sequence;
 	public bool ChangesOnly = false;


 	/// <summary>
 	/// A null or empty array converts to null, not to an empty sequence.
 	/// </summary>
 	public static implicit operator AdhocReportConfigLevelColoringSequence(System.Array arr) 
 	{
 		if (arr == null || arr.Length == 0) return null;
 		AdhocReportConfigLevelColoringSequence seq = new AdhocReportConfigLevelColoringSequence();
 		seq.AddArray(arr);
 		return seq;
 	}
 	public override XmlSequence GetSequence() { return this.sequence; }
 	public override Type GetNodeType() { return typeof (AdhocReportConfigLevelColoring); }
 	public AdhocReportConfigLevelColoringSequence(ZenriNex.IApplicationRepository app)
 	{

 		// The sequence must exist before the next two lines, because the Schema and
 		// SchemaElementName setters write through to it.
 		this.sequence = new XmlSequence();
 		IQueryEngineHost host = app.Host;
 		this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
 		this.SchemaElementName = "AdhocReportConfigLevelColoring";
 	}

 	public AdhocReportConfigLevelColoringSequence()
 	{
 		this.sequence = new XmlSequence();
 	}

 	public AdhocReportConfigLevelColoringSequence(ZenriNex.IDataSourceSequence seq)
 	{
 		this.sequence = new XmlSequence((ICollection)seq);
 	}

 	/// <summary>
 	/// Defaults to copying, so the new sequence does not share the source's storage.
 	/// </summary>
 	public AdhocReportConfigLevelColoringSequence(IDataSource source) : this(source,true) 
 	{
 	}

 	public AdhocReportConfigLevelColoringSequence(IDataSource source, bool copy)
 	{
 		ImportData(source, copy);
 	}

 	public void Sort(bool ascDesc, AdhocReportConfigLevelColoring.BaseField field)
 	{
 		base.Sort(ascDesc, (string)field);
 	}

 	public int Count { get { return this.sequence.Count; } }

 	IDataSource ZenriNex.ISupportsSaxda.ExportData() { return this.sequence; }
 	public override IDataSourceSequence ExportData() { return this.sequence; }
 	public void ImportData(IDataSource data)
 	{
 		this.ImportData(data, true);
 	}

 	public void ImportData(IDataSource data, bool copy)
 	{
 		// A single node is wrapped in a one-element sequence, so both the copy and no-copy paths
 		// can treat it as a sequence.
 		if(data is IDataSourceNode) data = new XmlSequence(false, (ICollection)new object[] { data });
 		if (copy)
 		{
 			// When copying, anything that is not a sequence by now throws InvalidCastException.
 			if(!(data is IDataSourceSequence)) throw new InvalidCastException();
 			XmlSequence nseq = new XmlSequence(false); 
 			nseq.ImportData(data as IDataSourceSequence); 
 			this.sequence = nseq; 
 		}
 		else this.sequence = (XmlSequence)data;
 	}


 	public override Schema Schema
 	{
 		get { return this.sequence.Schema; }
 		set { this.sequence.Schema = value; }
 	}

 	public override string SchemaElementName
 	{
 		get { return this.sequence.SchemaElementName; }
 		set { this.sequence.SchemaElementName = value; }
 	}
 	
 	/// <summary>
 	/// Counts from one: this[1] reads and writes element 0 of the list.
 	/// </summary>
 	public new AdhocReportConfigLevelColoring this[int index] 
 	{ 
 		get 
 		{
 			// The getter builds a new wrapper over the stored node each call, so repeated reads
 			// give different objects.
 			AdhocReportConfigLevelColoring newVal = new AdhocReportConfigLevelColoring((this.sequence as ArrayList)[index - 1] as IDataSource, false);
 			return newVal;
 		} 
 		set 
 		{
 			value.ChangeStatus = ChangeStatus.Updated;
 			(this.sequence as ArrayList)[index - 1] = value.ExportData();
 		} 
 	}

 	public void Add(AdhocReportConfigLevelColoring item)
 	{
 		item.ChangeStatus = ChangeStatus.Added;
 		sequence.Add(item.ExportData());
 	}
 	
 	public AdhocReportConfigLevelColoring Find(AdhocReportConfigLevelColoring.BaseField field, object val)
 	{
 		// Returns null when no node has the given value in that field.
 		IDataSourceNode node = this.sequence.Find((string)field, val) as IDataSourceNode;
 		if(node == null) return null;
 		AdhocReportConfigLevelColoring newVal = new AdhocReportConfigLevelColoring(node, false); 
 		return newVal;
 	}

 	/// <summary>
 	/// The position goes to ArrayList.Insert unchanged, so here it counts from zero.
 	/// </summary>
 	public void Insert(int position, AdhocReportConfigLevelColoring item)
 	{
 		item.ChangeStatus = ChangeStatus.Added;
 		((System.Collections.ArrayList)sequence).Insert(position, item.ExportData());
 	}

 	public void Remove(AdhocReportConfigLevelColoring item)
 	{
 		item.ChangeStatus = ChangeStatus.Removed;
 		sequence.Remove(item.ExportData());
 	}

 	public int IndexOf(AdhocReportConfigLevelColoring item) 
 	{
 		return sequence.IndexOf(item.ExportData()); 
 	}

 	/// <summary>
 	/// Entries whose status is Unchanged are skipped, and each kept entry is reduced to its own
 	/// GetChanges result. If nothing changed, the result is an empty sequence with ChangesOnly set.
 	/// </summary>
 	public AdhocReportConfigLevelColoringSequence GetChanges()
 	{
 		AdhocReportConfigLevelColoringSequence retSeq = new AdhocReportConfigLevelColoringSequence();
 		retSeq.ChangesOnly = true;
 		foreach(IDataSourceNode node in this.sequence)
 		{
 			AdhocReportConfigLevelColoring item = new AdhocReportConfigLevelColoring(node);
 			if(item.ChangeStatus != ChangeStatus.Unchanged) retSeq.Add(item.GetChanges());
 		}
 		return retSeq;
 	}
 }
}
