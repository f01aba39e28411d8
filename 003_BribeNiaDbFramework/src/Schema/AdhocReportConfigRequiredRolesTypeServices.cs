/*
 * Wraps the host in a small per-type services holder and provides a typed, 1-based list of
 * AdhocReportConfigRequiredRoles items over a private XmlSequence. Every list operation goes
 * through that sequence field. The indexer and Find wrap stored nodes in new item objects. Add,
 * Insert, Remove and the indexer setter stamp a change status on the item before its exported data
 * goes into the sequence. GetChanges walks the stored nodes and collects every item whose status
 * is not Read into a new sequence flagged ChangesOnly.
 */
using System;
using System.Data.SqlClient;
using ZenriNex;
using Radeo.Utilities;
using System.Xml.Serialization;
using System.CodeDom;
using System.Xml.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Holds only the query-engine host; Instance builds a new holder from the application's Host
	/// on every call, so callers get no shared instance.
	/// </summary>
	[CeliumGeneratedAttribute]  public class AdhocReportConfigRequiredRolesTypeServices
	{
	private ZenriNex.IQueryEngineHost host;
	public static AdhocReportConfigRequiredRolesTypeServices Instance(BribeNia.DbFramework.AppObjects app) 
	{
	return new  AdhocReportConfigRequiredRolesTypeServices(app.Host);
	}
		public AdhocReportConfigRequiredRolesTypeServices(ZenriNex.IQueryEngineHost host) 
		{
		this.host = host;
		}
	}

	/// <summary>
	/// Represents a sequence of AdhocReportConfigRequiredRoles objects. 
	/// </summary>
	[CeliumGeneratedAttribute] [XmlType("AdhocReportConfigRequiredRoles", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	 public class AdhocReportConfigRequiredRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
  {
    #region Private Fields
    private XmlSequence sequence;
    #endregion        
    

    /// <summary>
    /// Identifies the specific cases where this sequence represents changed rows to be committed.
    /// </summary>
    public bool ChangesOnly=false;

    /// <summary>
    /// A null or empty array converts to null, not to an empty sequence, so callers must null-check
    /// the result; otherwise the elements are handed to the base AddArray on a fresh, schema-less
    /// sequence.
    /// </summary>
    public static implicit operator AdhocReportConfigRequiredRolesSequence(Array arr)
    {
      if(arr == null || arr.Length == 0)
	return null;
      AdhocReportConfigRequiredRolesSequence a = new AdhocReportConfigRequiredRolesSequence();
      a.AddArray(arr);
      return a;
    }

    public override XmlSequence GetSequence()
    {
      return sequence;
    }

    public override Type GetNodeType()
    {
      return typeof (AdhocReportConfigRequiredRoles);
    }

    /// <summary>
    /// The sequence must exist before Schema and SchemaElementName are assigned, because both
    /// property setters write straight through to it.
    /// </summary>
    public AdhocReportConfigRequiredRolesSequence(IApplicationRepository app)
    {
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigRequiredRoles";
    }

    public AdhocReportConfigRequiredRolesSequence()
    {
      sequence = new XmlSequence();
    }

    public AdhocReportConfigRequiredRolesSequence(IDataSourceSequence seq)
    {
      sequence = new XmlSequence(seq);
    }

    public AdhocReportConfigRequiredRolesSequence(IDataSource source) : this(source, true)
    {   
      
    }

    /// <summary>
    /// ImportData assigns the sequence field itself, so this constructor needs no prior
    /// initialisation.
    /// </summary>
    public AdhocReportConfigRequiredRolesSequence(IDataSource source, bool copy)
    {
      ImportData(source, copy);  
    }

    public void Sort(bool ascDesc, AdhocReportConfigRequiredRoles.BaseField field)
    {
      base.Sort(new object[] {ascDesc, (string) field});
    }

    public int Count 
    {
      get
      {
	return sequence.Count;
      }
    }

    #region ISupportsSaxda Members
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

    /// <summary>
    /// With copy false the caller's object becomes the backing store, so later edits here show up
    /// in the caller's data and the other way round.
    /// </summary>
    public void ImportData(IDataSource data, bool copy)
    {
      // A lone node is wrapped in a one-element sequence, so both branches below only ever see a
      // sequence.
      if(data is IDataSourceNode)
	data = new XmlSequence(false, new object[] {data});
      if(copy)
	{
	  // Copying needs a sequence; anything that is neither a node nor a sequence fails here with
	  // InvalidCastException.
	  if(!(data is IDataSourceSequence))
	    throw new System.InvalidCastException();

	  XmlSequence tmp = new XmlSequence(false);
	  tmp.ImportData(data as IDataSourceSequence);
	  sequence = tmp;
	}
	else
	  sequence = (XmlSequence) data;
    }
    #endregion

    #region IProvidesSchema
    public override ZenriNex.Schema Schema
    {
      get
      {
	return sequence.Schema;
      }
      set
      {
	sequence.Schema = value;
      }
    }

    public override string SchemaElementName
    {
      get 
      {
	return sequence.SchemaElementName;
      }
      set
      {
	sequence.SchemaElementName = value;
      }
    }
    #endregion
    /// <summary>
    /// AdhocReportConfigRequiredRolesSequence indexer.
    /// </summary>
    public AdhocReportConfigRequiredRoles this[int index] 
    {
      get 
      {
	// Public indices start at 1 while the stored sequence starts at 0: this[1] reads sequence[0].
	// Each read builds a new wrapper and passes false for copy.
	AdhocReportConfigRequiredRoles val = new AdhocReportConfigRequiredRoles(sequence[index - 1] as IDataSource, false);
	return val;
      }
      set
      {
	// The status is set on the item before its data is exported, so the stored data is taken after
	// the status change.
	value.ChangeStatus = ChangeStatus.Dirty;
	sequence[index - 1] = value.ExportData();
      }
    }	

    /// <summary>
    /// Add and Insert both mark the item Added, whatever status it had before.
    /// </summary>
    public void Add(AdhocReportConfigRequiredRoles item)
    {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Add(item.ExportData());				
    }

    public AdhocReportConfigRequiredRoles Find(AdhocReportConfigRequiredRoles.BaseField field, object val)
    {
      // Find returns null when no node matches; a match is wrapped the same way as in the indexer
      // getter.
      IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
      if(node == null)
	return null;
      return new AdhocReportConfigRequiredRoles (node, false);
    }
  
    public void Insert(int position, AdhocReportConfigRequiredRoles item)
    {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Insert(position, item.ExportData());				

    }   	

    public void Remove(AdhocReportConfigRequiredRoles item)
    {
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }  	

    public int IndexOf(AdhocReportConfigRequiredRoles item)
    {
      return sequence.IndexOf(item.ExportData());				
    }

  
    /// <summary>
    /// The result is built with the parameterless constructor, so it has no schema or element name
    /// of its own.
    /// </summary>
    public AdhocReportConfigRequiredRolesSequence GetChanges()
    {		
      AdhocReportConfigRequiredRolesSequence tmp = new AdhocReportConfigRequiredRolesSequence();
      tmp.ChangesOnly = true;
      foreach(IDataSourceNode node in sequence)
	{
	  AdhocReportConfigRequiredRoles obj = new AdhocReportConfigRequiredRoles(node);
	  // Items whose status is Read are left out, so a sequence with no edits yields an empty
	  // result rather than null.
	  if(obj.ChangeStatus != ChangeStatus.Read )
	    tmp.Add(obj.GetChanges());		
	}
		
      return tmp;
    }
				
  }
}
