/*
 * Wraps an XmlSequence of FieldDefinitionFTFormSettings nodes in a typed collection and gives it
 * the host's schema. Nodes are stored in the untyped sequence and wrapped in
 * FieldDefinitionFTFormSettings only when they are read. Add, Insert, Remove and the indexer
 * setter stamp a ChangeStatus on each item, and GetChanges later uses that status to build a
 * sequence of just the changed nodes. ImportData either copies the incoming data or takes it over
 * directly.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Windows.Forms;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;
using System.Data.Common;
using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema
{
	   [CeliumGenerated()]
public class FieldDefinitionFTFormSettingsTypeServices {
	   /// <summary>
	   /// Builds a new instance on each call, bound to the application's host.
	   /// </summary>
	   public static FieldDefinitionFTFormSettingsTypeServices Instance(AppObjects app) { return new FieldDefinitionFTFormSettingsTypeServices(app.Host); }
	   private IQueryEngineHost host;
	   
	public FieldDefinitionFTFormSettingsTypeServices(IQueryEngineHost host) { 
	this.host = host; 
	}
}
}

namespace BribeNia.DbFramework.Schema
{
	   [CeliumGenerated()]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFTFormSettings")]
public class FieldDefinitionFTFormSettingsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
	   private XmlSequence sequence;
	   public bool ChangesOnly;
	   /// <summary>
	   /// A null or empty array converts to null rather than to an empty sequence.
	   /// </summary>
	   public static implicit operator FieldDefinitionFTFormSettingsSequence(System.Array arr) {
	   if (arr == null || arr.Length == 0) return null;
	   FieldDefinitionFTFormSettingsSequence seq = new FieldDefinitionFTFormSettingsSequence();
	   seq.AddArray(arr);
	   return seq;
	}
public override ZenriNex.XmlSequence GetSequence() { return sequence; }
public override Type GetNodeType() { return typeof(FieldDefinitionFTFormSettings); }

	/// <summary>
	/// Only this constructor sets the schema and element name, by looking the schema up on the
	/// host. The parameterless one leaves them unset.
	/// </summary>
	public FieldDefinitionFTFormSettingsSequence(IApplicationRepository app) { 
	sequence = new XmlSequence();
	IQueryEngineHost host = app.Host;
	this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
	SchemaElementName = "FieldDefinitionFTFormSettings";
}
	
	public FieldDefinitionFTFormSettingsSequence() 	{ 
		sequence = new XmlSequence();
	}
	public FieldDefinitionFTFormSettingsSequence(IDataSourceSequence seq) 	{
		sequence = new XmlSequence((ICollection)seq);
	}
	public FieldDefinitionFTFormSettingsSequence(IDataSource source) : this(source, true) {}
	public FieldDefinitionFTFormSettingsSequence(IDataSource source, bool copy) { ImportData(source, copy); }

	/// <summary>
	/// The sort takes the direction and the field name together as one object array.
	/// </summary>
	public void Sort(bool ascDesc, FieldDefinitionFTFormSettings.BaseField field) { Sort(new object[] {ascDesc, (string)field}); }
	
	public int Count { get { return sequence.Count; } }
	
	IDataSource ISupportsSaxda.ExportData() { 
	    return sequence;
	}
	
	public override IDataSourceSequence ExportData() {
		   return sequence;
	}
	
	public void ImportData(IDataSource data) { ImportData(data, true); }
	public void ImportData(IDataSource data, bool copy) {
	// A single node is wrapped in a one-element sequence, so the rest of this method only sees
	// sequences.
	if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
	if (copy) {
	// Copying needs a sequence and throws InvalidCastException for any other source. Without
	// copying, the data must already be an XmlSequence, or the cast below throws.
	if (!(data is IDataSourceSequence)) throw new InvalidCastException();
	XmlSequence _sequence = new XmlSequence(false);
	_sequence.ImportData(data as IDataSourceSequence);
	sequence = _sequence;
	}
	else sequence = (XmlSequence)data;
	
}

public override ZenriNex.Schema Schema { get { return sequence.Schema; } set { sequence.Schema = value; } }
public override string SchemaElementName { get { return sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }

/// <summary>
/// The index is 1-based: index 1 reads sequence[0]. The item is built with copy false, so it wraps
/// the stored node directly.
/// </summary>
public FieldDefinitionFTFormSettings this[int index] { get {	FieldDefinitionFTFormSettings	result =  new FieldDefinitionFTFormSettings(sequence[index - 1] as IDataSource, false);
 	// Assigning an item marks it UpdatedClearable before its data is stored.
 	return result; } set { value.ChangeStatus = ChangeStatus.UpdatedClearable; sequence[index - 1] = value.ExportData();} }
	
	public void Add(FieldDefinitionFTFormSettings item) { item.ChangeStatus = ChangeStatus.New; sequence.Add(item.ExportData()); }
	
	
	public FieldDefinitionFTFormSettings Find(FieldDefinitionFTFormSettings.BaseField field, object val) {
	IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
	// Returns null when no node has the given value in that field.
	if (node == null) return null;
	 return new FieldDefinitionFTFormSettings((IDataSource)node, false); }
	
	public void Insert(int position, FieldDefinitionFTFormSettings item)	{ item.ChangeStatus = ChangeStatus.New; sequence.Insert(position, item.ExportData()); }

	/// <summary>
	/// The item is marked Deleted before its exported data is removed from the sequence.
	/// </summary>
	public void Remove(FieldDefinitionFTFormSettings item) 	{ item.ChangeStatus = ChangeStatus.Deleted; sequence.Remove(item.ExportData()); }
	
	public int IndexOf(FieldDefinitionFTFormSettings item) { return sequence.IndexOf(item.ExportData()); }
	
	/// <summary>
	/// Only nodes whose status is not Unchanged are added, as their GetChanges output, to a new
	/// sequence flagged ChangesOnly.
	/// </summary>
	public FieldDefinitionFTFormSettingsSequence GetChanges()
	{
		   FieldDefinitionFTFormSettingsSequence result = new FieldDefinitionFTFormSettingsSequence();
		   result.ChangesOnly = true;
		   foreach (IDataSourceNode _node in sequence)
		   {
		   	FieldDefinitionFTFormSettings node = new FieldDefinitionFTFormSettings(_node);
		   	if (node.ChangeStatus != ChangeStatus.Unchanged)
		   	result.Add(node.GetChanges());
		   }
		return result;
	}
}
}
