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
/// Represents a sequence of Wiki nodes. This is
/// the class where you want to use Aggregator functions of the schema.
///
/// <example>
/// Example:
/// WikiSequence wikis = new WikiSequence(app);
/// wikis.Add( new wikis(...) );
/// WikiSequence matchingwikis = WikiSequence.Find(Wiki.SomeBooleanField, true);
/// foreach(Wiki wikis in morewikis) {
///   // Process...
/// }
/// foreach(Wiki wikis in wikis.FindAll(wikis.MultiVal, "Bob") {
///
///   wikis.BooleanSmallText = true;
///   wikis._ModifiedBy = app.Session.CurrentUser;
///   wikis._ModifiedDate = DateTime.Now;
///   morewikis2.Add(wikis);
/// }
/// morewikis2.SubmitChanges();
/// </example>

[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Wiki")]
[CeliumGenerated]
public class WikiSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
{
  // Member "sequence" holds the actual data
  XmlSequence sequence;

  // This is used in order to use the XMLSerializer to pass off these objects past web service boundries.
  public bool ChangesOnly = false;


  /// <summary>
  /// Null and empty arrays both convert to null rather than to an empty sequence.
  /// </summary>
  public static implicit operator WikiSequence(Array arr)
  {
    if( arr == null || arr.Length == 0 )
      return null;

    WikiSequence result = new WikiSequence();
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
    return typeof(Wiki);
  }

  /// <summary>
  /// Binds the sequence to the schema found by the same fixed namespace key used in the XmlType
  /// attribute.
  /// </summary>
  public WikiSequence(ZenriNex.IApplicationRepository app)
  {
    sequence = new XmlSequence();
    ZenriNex.IQueryEngineHost host = app.Host;
    this.Schema = host.FindSchema ("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    this.SchemaElementName = "Wiki";
  }

  ///
  /// Basic Constructor
  ///

  public WikiSequence()
  {
    sequence = new XmlSequence();
  }

  ///
  /// Create a new WikiSequence from any ICollection of IDataSourceNodes
  /// I.E. Any WikiSequene, a Plain IDataSourceSequence, ArrayList or Array
  /// Or any type that implements ICollection.
  ///
  /// An array or Collection
  /// Thrown if any one of the nodes is not native.
  /// 


  public WikiSequence(IDataSourceSequence seq) 
  {
    // The cast requires seq to also be an ICollection, or it throws InvalidCastException.
    sequence = new XmlSequence ((ICollection)seq);
  }

  /// <summary>
  /// Basic constructor, imports data from an appropriate object
  /// </summary>
  /// <param name="source">A native object, or a valid IDataSource</param>
  /// <returns>A WikiSequence</returns>
  /// 

  public WikiSequence (IDataSource source) : this (source,true) {}

  /// <summary>
  /// Copy constructor, imports data from an appropriate object
  /// </summary>
  /// <param name="source">A native object, or a valid IDataSource object</param>
  /// <param name="copy">Create a deep copy of the source object, or return it natively?</param>
  /// <returns>A WikiSequence</returns>
  /// 

  public WikiSequence (IDataSource source, bool copy)
  {
    this.ImportData (source, copy);
  }


  public void Sort(bool ascDesc, BribeNia.DbFramework.Schema.Wiki.BaseField field)
  {
    // The base sort receives the direction flag first and the field name second.
    base.Sort(new object [] { ascDesc, (string)field });
  }


  /// Implements the Count Property from ZenriNex.BaseSequence
  ///
  /// Returns the number of items in the sequence, as an Int32 value.




  public int Count {
    get {
      // Counts the raw stored nodes.
      return sequence.Count;
    }
  }

  /// <summary>
  /// We provide a data source interface as well
  /// </summary>
  /// <returns></returns>
  IDataSource ISupportsSaxda.ExportData() 
  {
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

  /// Get the BribeNia.DbFramework.Schema.Wiki at the specified index.
  /// 
  ///
  /// Required parameter defining the specific BribeNia.DbFramework.Schema.Wiki to return. 
  /// Note: This index uses 1-based counting, not 0-based.
  /// Example: To get the first ChWikiild, enter 1 as the index, not 0.
  /// 
  ///
  /// Returns a BribeNia.DbFramework.Schema.Wiki type.
  ///
  ///
  /// Thrown if an invalid index is specified.

  public Wiki this[int index] {
    get {
      	  // The index is 1-based: index 1 reads slot 0. The returned node is linked to the stored
      	  // data rather than copied.
      	  Wiki result = new Wiki(((ArrayList)sequence)[index-1] as IDataSource, false);
          return result;
    }
    set {
      // The item is flagged Modified before export, so the stored node carries the new status.
      value.ChangeStatus = ChangeStatus.Modified;
      ((ArrayList)sequence)[index-1] = value.ExportData();
    }
  }

  ///
  /// Adds a BribeNia.DbFramework.Schema.Wiki type to the end of the sequence
  ///
  ///
  /// An BribeNia.DbFramework.Schema.Wiki to be added to the sequence.
  ///

  public void Add(Wiki item) {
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
  /// A BribeNia.DbFramework.Schema.Wiki type.

  public  Wiki Find (Wiki.BaseField field, object val) {
    // Returns only the first match, or null when nothing matches; the result is linked to the
    // stored node.
    IDataSourceNode result = sequence.Find(field, val) as IDataSourceNode;

    return result == null ? null : new Wiki( result, false );
  }

  ///
  /// Inserts an BribeNia.DbFramework.Schema.Wiki type to a certain index
  ///
  ///
  /// 
  /// Specifies the position in the sequence to insert the object.
  /// 
  ///
  /// An BribeNia.DbFramework.Schema.Wiki to be added to the sequence.
  /// Thrown if an invalid index is specified.


  public void Insert(int position, Wiki item) {
    // Unlike the indexer, position here is 0-based.
    item.ChangeStatus = ChangeStatus.Added;
    ((ArrayList)sequence).Insert (position, item.ExportData());
  }

  ///
  /// Removes an BribeNia.DbFramework.Schema.Wiki type from the current sequence
  ///
  ///
  /// The BribeNia.DbFramework.Schema.Wiki object to remove based on its matching attributes. (ID is analogous to a Primary Key)
  ///
  ///
  /// Thrown if the specified object can not be found in the sequence.


  public void Remove(Wiki item) {
    // The Deleted flag is set and the node is then removed, so GetChanges will not report this
    // removal.
    item.ChangeStatus = ChangeStatus.Deleted;
    sequence.Remove(item.ExportData());
  }

  ///
  /// Returns the Index value of a specified element within the sequence.
  ///
  ///
  /// An BribeNia.DbFramework.Schema.Wiki type to find the index of in the sequence. 
  /// (ID is analogous to a Primary Key)
  ///
  ///
  /// An Int32 value.

  public int IndexOf(Wiki item) {
    return sequence.IndexOf (item.ExportData());
  }

  ///
  /// Returns a sequence of Wiki  that are marked as dirty (need inserted or updated.)
  ///
  ///
  /// Returns a BribeNia.DbFramework.Schema.WikiSequence

  public WikiSequence GetChanges() 
  {
    // The result has no schema attached because it is built with the parameterless constructor.
    WikiSequence result = new WikiSequence();
    result.ChangesOnly = true;

    foreach( IDataSourceNode node in sequence) {
          Wiki a = new Wiki(node);
          // Nodes with status None are skipped, and Add then re-flags each kept node as Added.
          if( a.ChangeStatus != ChangeStatus.None )
              result.Add (a.GetChanges());
    }

    return result;
  }

}

} // END namespace BribeNia.DbFramework.Schema
