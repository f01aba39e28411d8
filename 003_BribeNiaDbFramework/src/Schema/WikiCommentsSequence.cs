namespace BribeNia.DbFramework.Schema
{
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Imaging;


using ZenriNex;
using Radeo.Utilities;
using ObleRen;

///
/// Represents a sequence of WikiComments nodes. This is
/// the class where you want to use Aggregator functions of the schema.
///
/// <example>
/// Example:
/// WikiCommentsSequence comments = new WikiCommentsSequence(app);
/// comments.Add( new comments(...) );
/// WikiCommentsSequence matchingcomments = WikiCommentsSequence.Find(WikiComments.SomeBooleanField, true);
/// foreach(WikiComments comments in morecomments) {
///   // Process...
/// }
/// foreach(WikiComments comments in comments.FindAll(comments.MultiVal, "Bob") {
///
///   comments.BooleanSmallText = true;
///   comments._ModifiedBy = app.Session.CurrentUser;
///   comments._ModifiedDate = DateTime.Now;
///   morecomments2.Add(comments);
/// }
/// morecomments2.SubmitChanges();
/// </example>

[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "WikiComments")]
[CeliumGenerated]
public class WikiCommentsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
{
  // Member "sequence" holds the actual data
  XmlSequence sequence;

  // This is used in order to use the XMLSerializer to pass off these objects past web service boundries.
  public bool ChangesOnly = false;


  /// <summary>
  /// Null and empty arrays both convert to null rather than to an empty sequence, so callers must
  /// test the result for null before using it.
  /// </summary>
  public static implicit operator WikiCommentsSequence(Array arr)
  {
    if( arr == null || arr.Length == 0 )
      return null;

    // The parameterless constructor leaves Schema and SchemaElementName unset on the result.
    WikiCommentsSequence result = new WikiCommentsSequence();
    result.AddArray(arr);
    return result;
  }

  ///
  /// Gets the internal XMLSequence, sometimes useful when
  /// working with the XML file format library.
  ///

  /// Returns an XMLSequence.
  public override XmlSequence GetSequence()
  {
    return sequence;
  }

  public override System.Type GetNodeType()
  {
    return typeof(WikiComments);
  }

  /// <summary>
  /// Binds the sequence to the schema found by the fixed namespace key used in the XmlType
  /// attribute, so serialized and queried data agree on the same schema.
  /// </summary>
  public WikiCommentsSequence(ZenriNex.IApplicationRepository app)
  {
    sequence = new XmlSequence();
    ZenriNex.IQueryEngineHost host = app.Host;
    this.Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    this.SchemaElementName = "WikiComments";
  }

  ///
  /// Basic Constructor
  ///

  public WikiCommentsSequence()
  {
    sequence = new XmlSequence();
  }

  ///
  /// Create a new WikiCommentsSequence from any ICollection of IDataSourceNodes
  /// I.E. Any WikiCommentsSequene, a Plain IDataSourceSequence, ArrayList or Array
  /// Or any type that implements ICollection.
  ///
  /// An array or Collection
  /// Thrown if any one of the nodes is not native.
  /// 


  public WikiCommentsSequence(IDataSourceSequence seq) 
  {
    // The cast requires seq to also be an ICollection; a sequence that is not one throws
    // InvalidCastException here.
    sequence = new XmlSequence ((ICollection)seq);
  }

  /// <summary>
  /// Basic constructor, imports data from an appropriate object
  /// </summary>
  /// <param name="source">A native object, or a valid IDataSource</param>
  /// <returns>A WikiCommentsSequence</returns>
  /// 

  public WikiCommentsSequence (IDataSource source) : this (source,true) {}

  /// <summary>
  /// Copy constructor, imports data from an appropriate object
  /// </summary>
  /// <param name="source">A native object, or a valid IDataSource object</param>
  /// <param name="copy">Create a deep copy of the source object, or return it natively?</param>
  /// <returns>A WikiCommentsSequence</returns>
  /// 

  public WikiCommentsSequence (IDataSource source, bool copy)
  {
    // Unlike the other constructors, this does not create the storage first; ImportData always
    // assigns it on every path that does not throw.
    this.ImportData (source, copy);
  }


  public void Sort(bool ascDesc, BribeNia.DbFramework.Schema.WikiComments.BaseField field)
  {
    // The base sort receives the direction flag first and the field name second; the BaseField
    // converts to its plain name string.
    base.Sort(new object [] { ascDesc, (string)field });
  }


  /// Implements the Count Property from ZenriNex.BaseSequence
  ///
  /// Returns the number of items in the sequence, as an Int32 value.




  public int Count {
    get {
      // Counts the raw stored nodes, so items marked Deleted but still held are counted too.
      return sequence.Count;
    }
  }

  /// <summary>
  /// We provide a data source interface as well
  /// </summary>
  /// <returns></returns>
  IDataSource ISupportsSaxda.ExportData() 
  {
    // Returns the live inner sequence rather than a copy, so changes made through it show up in
    // this object.
    return sequence;
  }

  /// <summary>
  /// We provide a data source interface as well
  /// </summary>
  /// <returns></returns>
  public override IDataSourceSequence ExportData() 
  {
    return sequence;
  }

  /// <summary>
  /// Implicitly import data via a XmlSequence or another object that 
  /// implements the IDataSource interface
  /// </summary>
  /// <remarks>This method is implemented in terms of 
  /// ImportData (IDataSource data, bool copy)</remarks>
  /// <param name="data"></param>
  public void ImportData (IDataSource data) {
    // The single-argument overload always deep copies.
    this.ImportData(data, true);
  }

  /// <summary>
  /// Implicitly import data via a XmlSequence or another object that 
  /// implements the IDataSource interface
  /// </summary>
  /// <param name="data"></param>
  public void ImportData (IDataSource data, bool copy) 
  {

    // if data is not a sequence, then we assume this is wanted as a sequence with
    // one element
    if (data is IDataSourceNode)
      data = new XmlSequence(false, new object [] { data });

    // copy the sequence, or just save a ptr to it?
    if (copy) {
      // copy over the data (via through other objects that support reflection), but require
      // that all objects implement the nec. interface
      if( ! (data is IDataSourceSequence) )
            throw new System.InvalidCastException ();

      // The import runs into a fresh sequence that is only assigned afterwards, so a failed import
      // leaves the previous data in place.
      XmlSequence newimpl = new XmlSequence(false);
      newimpl.ImportData (data as IDataSourceSequence);
      sequence = newimpl;
    }
    else        
      sequence = (XmlSequence)data;
  }

  public override Schema Schema
  {
    get {      
      // Schema lives on the inner sequence, so swapping the sequence through ImportData also swaps
      // the schema.
      return sequence.Schema;
    }

    set {
      sequence.Schema = value;
    }
  }

  /// Implements the SchemaElementName Property from ZenriNex.BaseSequence




  public override string SchemaElementName {
    get {
      return sequence.SchemaElementName;
    }
    set {
      sequence.SchemaElementName = value;
    }
  }

  /// Get the BribeNia.DbFramework.Schema.WikiComments at the specified index.
  /// 
  ///
  /// Required parameter defining the specific BribeNia.DbFramework.Schema.WikiComments to return. 
  /// Note: This index uses 1-based counting, not 0-based.
  /// Example: To get the first ChWikiCommentsild, enter 1 as the index, not 0.
  /// 
  ///
  /// Returns a BribeNia.DbFramework.Schema.WikiComments type.
  ///
  ///
  /// Thrown if an invalid index is specified.

  public WikiComments this[int index] {
    get {
      	  // The index is 1-based: index 1 reads slot 0. The returned node wraps the stored data
      	  // without copying, so edits to it change this sequence.
      	  WikiComments result = new WikiComments(((ArrayList)sequence)[index-1] as IDataSource, false);
          return result;
    }
    set {
      // The item is flagged Modified before its data is exported, so the stored node carries the
      // new status.
      value.ChangeStatus = ChangeStatus.Modified;
      ((ArrayList)sequence)[index-1] = value.ExportData();
    }
  }

  ///
  /// Adds a BribeNia.DbFramework.Schema.WikiComments type to the end of the sequence
  ///
  ///
  /// An BribeNia.DbFramework.Schema.WikiComments to be added to the sequence.
  ///

  public void Add(WikiComments item) {
    // The item is flagged Added before export, so the stored node carries that status into
    // GetChanges.
    item.ChangeStatus = ChangeStatus.Added;
    sequence.Add (item.ExportData());
  }

  ///
  /// Generic Find Method
  ///
  ///
  /// Required field name to find
  ///
  ///
  /// Required value to find
  ///
  ///
  /// A BribeNia.DbFramework.Schema.WikiComments type.

  public  WikiComments Find (WikiComments.BaseField field, object val) {
    // Returns only the first match, or null when nothing matches; the wrapper is linked to the
    // stored node rather than copied.
    IDataSourceNode result = sequence.Find(field, val) as IDataSourceNode;

    return result == null ? null : new WikiComments( result, false );
  }

  ///
  /// Inserts an BribeNia.DbFramework.Schema.WikiComments type to a certain index
  ///
  ///
  /// 
  /// Specifies the position in the sequence to insert the object.
  /// 
  ///
  /// An BribeNia.DbFramework.Schema.WikiComments to be added to the sequence.
  /// Thrown if an invalid index is specified.


  public void Insert(int position, WikiComments item) {
    // Unlike the indexer, position here is 0-based and goes straight to the list.
    item.ChangeStatus = ChangeStatus.Added;
    ((ArrayList)sequence).Insert (position, item.ExportData());
  }

  ///
  /// Removes an BribeNia.DbFramework.Schema.WikiComments type from the current sequence
  ///
  ///
  /// The BribeNia.DbFramework.Schema.WikiComments object to remove based on its matching attributes. (ID is analogous to a Primary Key)
  ///
  ///
  /// Thrown if the specified object can not be found in the sequence.


  public void Remove(WikiComments item) {
    // The item is flagged Deleted and then removed, so the status lives only on the caller's
    // object and GetChanges will not report this removal.
    item.ChangeStatus = ChangeStatus.Deleted;
    sequence.Remove(item.ExportData());
  }

  ///
  /// Returns the Index value of a specified element within the sequence.
  ///
  ///
  /// An BribeNia.DbFramework.Schema.WikiComments type to find the index of in the sequence. 
  /// (ID is analogous to a Primary Key)
  ///
  ///
  /// An Int32 value.

  public int IndexOf(WikiComments item) {
    // Matching is done on the exported data, as the inner sequence defines equality.
    return sequence.IndexOf (item.ExportData());
  }

  ///
  /// Returns a sequence of WikiComments  that are marked as dirty (need inserted or updated.)
  ///
  ///
  /// Returns a BribeNia.DbFramework.Schema.WikiCommentsSequence

  public WikiCommentsSequence GetChanges() 
  {
    // The result has no schema attached because it is built with the parameterless constructor.
    WikiCommentsSequence result = new WikiCommentsSequence();
    result.ChangesOnly = true;

    foreach( IDataSourceNode node in sequence) {
          // This uses the copying constructor, so each node is deep copied before its status is
          // read.
          WikiComments a = new WikiComments(node);
          // Nodes with status None are skipped. Each kept node is reduced to its changed fields
          // only, and Add then re-flags it as Added whatever its status was before.
          if( a.ChangeStatus != ChangeStatus.None )
              result.Add (a.GetChanges());
    }

    return result;
  }

}

}
