/*
 * Defines a services holder, a typed sequence and a single-row node type for
 * AdhocReportConfigRenderScript records, whose values sit in an XmlInfoSet keyed by field name.
 * The sequence is a 1-based wrapper over an XmlSequence that turns stored nodes into node objects
 * and stamps change statuses on add, insert, set and remove. A node keeps its status under the
 * storage key ___ChangeStatus and the names of edited fields in a Hashtable under
 * ___ChangedFields; the property setters fill both through ChangedField. GetChanges on a node
 * copies only those recorded fields, and GetChanges on the sequence gathers such partial rows for
 * every node not in Read status. Nested helpers name fields, build predicate text and add query
 * fields.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Xml.Serialization;
using System.CodeDom;
using System.Xml.Schema;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Stores only the host; both Instance and the node's Services method build a new holder on
	/// each call.
	/// </summary>
	[CeliumGeneratedAttribute]  public class AdhocReportConfigRenderScriptTypeServices
	{
	private ZenriNex.IQueryEngineHost host;
	public static AdhocReportConfigRenderScriptTypeServices Instance(BribeNia.DbFramework.AppObjects app) 
	{
	return new  AdhocReportConfigRenderScriptTypeServices(app.Host);
	}
		public AdhocReportConfigRenderScriptTypeServices(ZenriNex.IQueryEngineHost host) 
		{
		this.host = host;
		}
	}

	/// <summary>
	/// Represents a sequence of AdhocReportConfigRenderScript objects. 
	/// </summary>
	[CeliumGeneratedAttribute] [XmlType("AdhocReportConfigRenderScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	 public class AdhocReportConfigRenderScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
  {
    #region Private Fields
    private XmlSequence sequence;
    #endregion        
    

    /// <summary>
    /// Identifies the specific cases where this sequence represents changed rows to be committed.
    /// </summary>
    public bool ChangesOnly=false;

    /// <summary>
    /// A null or empty array gives null instead of an empty sequence; otherwise the elements go to
    /// the base AddArray on a sequence with no schema set.
    /// </summary>
    public static implicit operator AdhocReportConfigRenderScriptSequence(Array arr)
    {
      if(arr == null || arr.Length == 0)
	return null;
      AdhocReportConfigRenderScriptSequence a = new AdhocReportConfigRenderScriptSequence();
      a.AddArray(arr);
      return a;
    }

    public override XmlSequence GetSequence()
    {
      return sequence;
    }

    public override Type GetNodeType()
    {
      return typeof (AdhocReportConfigRenderScript);
    }

    /// <summary>
    /// The XmlSequence is created first because the Schema and SchemaElementName setters write into
    /// it.
    /// </summary>
    public AdhocReportConfigRenderScriptSequence(IApplicationRepository app)
    {
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigRenderScript";
    }

    public AdhocReportConfigRenderScriptSequence()
    {
      sequence = new XmlSequence();
    }

    public AdhocReportConfigRenderScriptSequence(IDataSourceSequence seq)
    {
      sequence = new XmlSequence(seq);
    }

    public AdhocReportConfigRenderScriptSequence(IDataSource source) : this(source, true)
    {   
      
    }

    public AdhocReportConfigRenderScriptSequence(IDataSource source, bool copy)
    {
      ImportData(source, copy);  
    }

    public void Sort(bool ascDesc, AdhocReportConfigRenderScript.BaseField field)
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
    /// A single node is first wrapped in a one-element sequence. With copy true the data is
    /// imported into a new XmlSequence; with copy false the given object is cast and used directly,
    /// so edits are shared with the caller.
    /// </summary>
    public void ImportData(IDataSource data, bool copy)
    {
      if(data is IDataSourceNode)
	data = new XmlSequence(false, new object[] {data});
      if(copy)
	{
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
    /// AdhocReportConfigRenderScriptSequence indexer.
    /// </summary>
    public AdhocReportConfigRenderScript this[int index] 
    {
      get 
      {
	// Indices are 1-based: this[1] reads sequence[0]. The wrapper is built with copy false, so per
	// ImportData it uses the stored node itself and setting its properties changes the sequence's
	// data.
	AdhocReportConfigRenderScript val = new AdhocReportConfigRenderScript(sequence[index - 1] as IDataSource, false);
	return val;
      }
      set
      {
	// The ChangeStatus setter writes into the item's storage, so setting it before ExportData puts
	// Dirty into the stored data.
	value.ChangeStatus = ChangeStatus.Dirty;
	sequence[index - 1] = value.ExportData();
      }
    }	

    public void Add(AdhocReportConfigRenderScript item)
    {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Add(item.ExportData());				
    }

    public AdhocReportConfigRenderScript Find(AdhocReportConfigRenderScript.BaseField field, object val)
    {
      // A miss returns null; a hit is wrapped without copying, like the indexer getter.
      IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
      if(node == null)
	return null;
      return new AdhocReportConfigRenderScript (node, false);
    }
  
    public void Insert(int position, AdhocReportConfigRenderScript item)
    {
      item.ChangeStatus = ChangeStatus.Added;
      sequence.Insert(position, item.ExportData());				

    }   	

    public void Remove(AdhocReportConfigRenderScript item)
    {
      item.ChangeStatus = ChangeStatus.Deleted;
      sequence.Remove(item.ExportData());
    }  	

    public int IndexOf(AdhocReportConfigRenderScript item)
    {
      return sequence.IndexOf(item.ExportData());				
    }

  
    /// <summary>
    /// Each node is wrapped with the one-argument constructor, which copies it, so reading statuses
    /// here never alters the stored rows.
    /// </summary>
    public AdhocReportConfigRenderScriptSequence GetChanges()
    {		
      AdhocReportConfigRenderScriptSequence tmp = new AdhocReportConfigRenderScriptSequence();
      tmp.ChangesOnly = true;
      foreach(IDataSourceNode node in sequence)
	{
	  AdhocReportConfigRenderScript obj = new AdhocReportConfigRenderScript(node);
	  // Rows in Read status are skipped; each remaining row contributes only its recorded changed
	  // fields, and Add then marks that partial row Added.
	  if(obj.ChangeStatus != ChangeStatus.Read )
	    tmp.Add(obj.GetChanges());		
	}
		
      return tmp;
    }
				
  }

	/// <summary>
	/// Represents a single AdhocReportConfigRenderScript object.
	/// </summary>
	[CeliumGeneratedAttribute] [XmlType("AdhocReportConfigRenderScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]  public class AdhocReportConfigRenderScript : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IAdhocReportConfigRenderScript   
	{
	/// <summary>
	///  QueryRequest is used for all data requests. So all the data that the object need is defined there.
	/// </summary>
  [CeliumGeneratedAttribute]  public class QueryRequest : QuerySource.QueryRequestDetails
    {
      #region methods

      #region Public methods
      /// <summary>
      /// Rebuilds Fields as a new array each call: with two existing entries the result holds
      /// three, the new one last. A null Fields is treated as empty.
      /// </summary>
      public void AddField(AdhocReportConfigRenderScript.BaseField field, AggregateType aggType)
      {
	System.Collections.Generic.List<FieldReference> flds = (this.Fields == null)? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
	FieldReference fld = new FieldReference(field);
	fld.AggregateType = aggType;

	flds.Add(fld);
	this.Fields = flds.ToArray();
      }
      #endregion

      #endregion
    }

	/// <summary>
	/// The field classes inherit from this.
	/// </summary>
  [CeliumGeneratedAttribute]  public class BaseField
    {
      private string field;
    
      public BaseField(string field)
      {
	this.field = field;
      }

      /// <summary>
      /// Converts a field object to its stored name; Sort, IsPresent and the query helpers rely on
      /// this to pass fields as strings.
      /// </summary>
      public static implicit operator string(AdhocReportConfigRenderScript.BaseField bf)
      {
	return bf.field;
      }

    }

  [CeliumGeneratedAttribute]  public class ScriptField: BaseField { public ScriptField(string a) : base(a) {} }
	  	
  [CeliumGeneratedAttribute]  public class _CreatedByField: BaseField { public _CreatedByField(string a) : base(a) {} }
	  	
  [CeliumGeneratedAttribute]  public class _CreatedDateField: BaseField { public _CreatedDateField(string a) : base(a) {} }
	  	
  [CeliumGeneratedAttribute]  public class _ModifiedByField: BaseField { public _ModifiedByField(string a) : base(a) {} }
	  	
  [CeliumGeneratedAttribute]  public class _ModifiedDateField: BaseField { public _ModifiedDateField(string a) : base(a) {} }
	  	
  [CeliumGeneratedAttribute]  public class IDField: BaseField { public IDField(string a) : base(a) {} }
/// <summary>
/// Represents a single restriction to be embeded in a query request.
/// </summary>
  [CeliumGeneratedAttribute]  public class Predicate
    {
      public string Text;
    }

  /// <summary>
  /// Class containing methods to generate predicates easily
  /// </summary>
  [CeliumGeneratedAttribute]  public class Pred
    {
      /// <summary>
      /// Builds text of the form name, space, equals sign, then the value in double quotes:
      /// Script("abc") gives Script ="abc". A null argument throws NullReferenceException from
      /// ToString.
      /// </summary>
      public static AdhocReportConfigRenderScript.Predicate Script(string val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "Script =" + quote + val.ToString() + quote;
	return p;
      }
    
      public static AdhocReportConfigRenderScript.Predicate _CreatedBy(string val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
	return p;
      }
    
      /// <summary>
      /// The date is written with DateTime.ToString(), so the text follows the current culture's
      /// date format.
      /// </summary>
      public static AdhocReportConfigRenderScript.Predicate _CreatedDate(DateTime val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
	return p;
      }
    
      public static AdhocReportConfigRenderScript.Predicate _ModifiedBy(string val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
	return p;
      }
    
      public static AdhocReportConfigRenderScript.Predicate _ModifiedDate(DateTime val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
	return p;
      }
    
      public static AdhocReportConfigRenderScript.Predicate ID(string val)
      {
	string quote = "\"";
	AdhocReportConfigRenderScript.Predicate p = new AdhocReportConfigRenderScript.Predicate();
	p.Text = "ID =" + quote + val.ToString() + quote;
	return p;
      }
    }
    
	
  /// <summary>
  /// Shared static field objects, one per column, each carrying the column name used by Sort, Find
  /// and IsPresent.
  /// </summary>
  [CeliumGeneratedAttribute]  public class Fields
    {
      /// <summary>
      /// Use this instance to reference the Script field.
      /// </summary>
      public static AdhocReportConfigRenderScript.ScriptField Script = new AdhocReportConfigRenderScript.ScriptField("Script");
      /// <summary>
      /// Use this instance to reference the _CreatedBy field.
      /// </summary>
      public static AdhocReportConfigRenderScript._CreatedByField _CreatedBy = new AdhocReportConfigRenderScript._CreatedByField("_CreatedBy");
      /// <summary>
      /// Use this instance to reference the _CreatedDate field.
      /// </summary>
      public static AdhocReportConfigRenderScript._CreatedDateField _CreatedDate = new AdhocReportConfigRenderScript._CreatedDateField("_CreatedDate");
      /// <summary>
      /// Use this instance to reference the _ModifiedBy field.
      /// </summary>
      public static AdhocReportConfigRenderScript._ModifiedByField _ModifiedBy = new AdhocReportConfigRenderScript._ModifiedByField("_ModifiedBy");
      /// <summary>
      /// Use this instance to reference the _ModifiedDate field.
      /// </summary>
      public static AdhocReportConfigRenderScript._ModifiedDateField _ModifiedDate = new AdhocReportConfigRenderScript._ModifiedDateField("_ModifiedDate");
      /// <summary>
      /// Use this instance to reference the ID field.
      /// </summary>
      public static AdhocReportConfigRenderScript.IDField ID = new AdhocReportConfigRenderScript.IDField("ID");
    }

    private const string ChangedFieldsID = "___ChangedFields";

    /// <summary>
    /// Identifies the specific cases where this object holds only changed fields to be committed.
    /// </summary>
    public bool ChangesOnly=false;

    #region Initialization members
    /// <summary>
    /// Starts with empty storage and takes the element name from the given complex type.
    /// </summary>
    public AdhocReportConfigRenderScript(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      this.storage = new XmlInfoSet();
      this.Schema  = schema;    
      this.SchemaElementName = ctype.Name;
   }

    /// <summary>
    /// Also keeps the host, which later lookups such as FindSchema need, and records the repository
    /// in App.
    /// </summary>
    public AdhocReportConfigRenderScript(IApplicationRepository app)
    {
      this.storage = new XmlInfoSet();
      host = app.Host;
      this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      this.SchemaElementName = "AdhocReportConfigRenderScript";
      App = app;		
    }		

    /// <summary>
    /// Assigns no storage, so Schema, SchemaElementName and the field properties need storage set
    /// by a later ImportData before use.
    /// </summary>
    public AdhocReportConfigRenderScript()
    {
    }

	ZenriNex.IQueryEngineHost host = null;

    public AdhocReportConfigRenderScript(IDataSource source) : this(source, true)
    {   
      
    }

    /// <summary>
    /// The source must implement IProvidesSchema, or the casts below throw InvalidCastException.
    /// </summary>
    public AdhocReportConfigRenderScript(IDataSource source, bool copy)
      {
	this.storage = new XmlInfoSet();
	this.ImportData(source, copy);
	// Schema and element name are set after the import because a copying import replaces storage,
	// and values set earlier would sit on the discarded instance.
	this.Schema = ((IProvidesSchema) source).Schema;
	this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
      }
    #endregion

    #region code for changed fields
    
	/// <summary>
	/// The result has the same schema and element but holds only the changed fields: after setting
	/// Script alone, it carries just the Script value.
	/// </summary>
	public new AdhocReportConfigRenderScript   GetChanges()
    {
	  AdhocReportConfigRenderScript   tmp = new AdhocReportConfigRenderScript  (this.Schema, this.Schema.FindElement(this.SchemaElementName)); 
    tmp.ChangesOnly = true;
      // An unchanged row returns an empty object instead of null.
      if(this.ChangeStatus == ChangeStatus.Read)
	return tmp;
      // Only fields recorded by ChangedField are copied; the status key itself is not among them.
      if(this.storage.Contains("___ChangedFields"))
	{
	  Hashtable changes = (Hashtable)this.storage["___ChangedFields"];
	  foreach(string key in changes.Keys)
	    tmp.storage[key] = this.storage[key];
	  return tmp;
	}
      return tmp;
    }

    /// <summary>
    /// A row with no stored status reads as Read, which is what a freshly imported row without that
    /// key reports.
    /// </summary>
    public new  ChangeStatus ChangeStatus
    {
      get
      {
		if(!storage.Contains("___ChangeStatus"))
                        return ChangeStatus.Read;
                return (ChangeStatus) (int) storage["___ChangeStatus"];
      }
      set
      {
		storage["___ChangeStatus"] = value;
      }
    }

	#region ISupportsSaxda
	IDataSource ISupportsSaxda.ExportData() { return base.ExportData();}
	#endregion

    #region IsPresent()
    /// <summary>
    /// Reports only fields found with data during ImportData; the property setters do not update
    /// this set.
    /// </summary>
    public bool IsPresent (AdhocReportConfigRenderScript.BaseField field)
    {
      return IsPresent((string) field);
    }

    public bool IsPresent(string fieldName)
    {
      
      return this.initializedFields.Contains(fieldName);
    }
    #endregion

	/// <summary>
	/// Both lookups resolve the schema and element afresh on each call.
	/// </summary>
	public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
	{
	return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigRenderScript");
	}

	public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	{
	return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("AdhocReportConfigRenderScript").FindField(fieldName);
	}

    /// <summary>
    /// Field names that had non-null data at import time. Entries are only added, so a field marked
    /// by an earlier import stays marked after a later one.
    /// </summary>
    Hashtable initializedFields =new Hashtable();

    
    
    /// <summary>
    /// Only a single node is accepted; a sequence or other source throws InvalidCastException.
    /// </summary>
    public override void ImportData(IDataSource data, bool copyData)
    {
      if(!(data is IDataSourceNode))
				throw new System.InvalidCastException();

			// Copying builds a new XmlInfoSet carrying this object's schema and element name.
			// Without copying, the caller's XmlInfoSet becomes the storage and edits are shared.
			if(copyData)
			{
				XmlInfoSet tmp = new XmlInfoSet();
				tmp.Schema = this.Schema;
				tmp.SchemaElementName = this.SchemaElementName;
				tmp.ImportData(data as IDataSourceNode, "___ChangedFields");
				this.storage = tmp;		
			}
			else
				storage = (XmlInfoSet) data;

      // Fields are taken from the source's own schema and element, not this object's.
      foreach(ZenriNex.Schema.ElementField f in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
	{
	  if ((object) data.GetChildData(f.Name) != null)
	    this.initializedFields[f.Name] = true;
	}
    }
    
    public override ZenriNex.Schema Schema
    {
      get { return this.storage.Schema; }
      set { this.storage.Schema = value; }
    }

    public override string SchemaElementName
    {
      get { return this.storage.SchemaElementName; }
      set { this.storage.SchemaElementName = value; }
    }

    /// <summary>
    /// Any edit marks the whole row Dirty and records the field name; the Hashtable is created on
    /// first use when the entry is null or DBNull.
    /// </summary>
    public override void  ChangedField(string fieldName)
    {
			this.ChangeStatus = ChangeStatus.Dirty;
      if( (this.storage["___ChangedFields"] == DBNull.Value) || (this.storage["___ChangedFields"] == null))
				this.storage["___ChangedFields"] = new Hashtable();    
				
			Hashtable changes = (Hashtable)this.storage["___ChangedFields"];
			changes[fieldName] = true;
			
    }

    /// <summary>
    /// Returns a new services holder built from the repository's host on each call.
    /// </summary>
    public AdhocReportConfigRenderScriptTypeServices Services(ZenriNex.IApplicationRepository app)
    {
	return new  AdhocReportConfigRenderScriptTypeServices(app.Host);
    }
    #region ISupportsSaxda Members

    /// <summary>
    /// Missing or DBNull values read as an empty string, so a blank value and an absent one look
    /// the same; IsPresent tells them apart only for imported data.
    /// </summary>
    public string Script
    {
      get
      {
	object rval = this.storage["Script"];
	if(rval == null || rval == DBNull.Value)
	  return "";
	else
	  return (string) rval;
      }
      set
      {
	// Storing comes before ChangedField, and the field is recorded even if the new value equals
	// the old one.
	this.storage["Script"] = value;
	this.ChangedField("Script");
      }
    }

    /// <summary>
    /// The user who created the object.
    /// </summary>
    public string _CreatedBy
    {
      get
      {
	object rval = this.storage["_CreatedBy"];
	if(rval == null || rval == DBNull.Value)
	  return "";
	else
	  return (string) rval;
      }
      set
      {
	this.storage["_CreatedBy"] = value;
	this.ChangedField("_CreatedBy");
      }
    }

    /// <summary>
    /// When the object was created.
    /// </summary>
    public DateTime _CreatedDate
    {
      get
      {
	// Missing or DBNull dates read as Utility.NullDate rather than throwing.
	object rval = this.storage["_CreatedDate"];
	if(rval == null || rval == DBNull.Value)
	  return Utility.NullDate;
	else
	  return (DateTime) rval;
      }
      set
      {
	this.storage["_CreatedDate"] = value;
	this.ChangedField("_CreatedDate");
      }
    }

    /// <summary>
    /// The user who most recently modified the object.
    /// </summary>
    public string _ModifiedBy
    {
      get
      {
	object rval = this.storage["_ModifiedBy"];
	if(rval == null || rval == DBNull.Value)
	  return "";
	else
	  return (string) rval;
      }
      set
      {
	this.storage["_ModifiedBy"] = value;
	this.ChangedField("_ModifiedBy");
      }
    }

    /// <summary>
    /// When the object was most recently modified.
    /// </summary>
    public DateTime _ModifiedDate
    {
      get
      {
	object rval = this.storage["_ModifiedDate"];
	if(rval == null || rval == DBNull.Value)
	  return Utility.NullDate;
	else
	  return (DateTime) rval;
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
	object rval = this.storage["ID"];
	if(rval == null || rval == DBNull.Value)
	  return "";
	else
	  return (string) rval;
      }
      set
      {
	this.storage["ID"] = value;
	this.ChangedField("ID");
      }
    }

    
    #endregion

    #region ISupportsSaxda Members

    /// <summary>
    /// Forwards to the base class's one-argument ImportData.
    /// </summary>
    void ISupportsSaxda.ImportData(IDataSource data)
    {
      base.ImportData(data);
    }

    #endregion
    #endregion
  }

}
