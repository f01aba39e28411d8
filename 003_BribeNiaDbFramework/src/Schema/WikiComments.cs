namespace BribeNia.DbFramework.Schema
{
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;


using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ObleRen;

///
/// Class that represents a single node: WikiComments
///


[XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "WikiComments")]
[CeliumGenerated]
public class WikiComments : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IWikiComments {

  /// <summary>
  /// This constant is not used; the same key is written out literally in the methods below.
  /// </summary>
  private const string ChangedFieldsID = "___ChangedFields";

  // This is used in order to use the XMLSerializer to pass off these objects past web service boundries.
  public bool ChangesOnly = false;

  /// <summary>
  /// This is only set by the application-repository constructor and stays null otherwise.
  /// </summary>
  private ZenriNex.IQueryEngineHost host;

  // Holds information on members we've touched, really only relevant if we are
  // making a copy of this class -- not a reference to the real thing.  This saves marshalling an
  // entire array of null fields across serialization boundries.

  private Hashtable initializedFields = new Hashtable();

  ///
  /// Constructor - just creates a default WikiComments, not associated with a schema
  /// This should be rarely used,
  ///

  public WikiComments (ZenriNex.IApplicationRepository app)
  {       
    // The storage must exist before Schema and SchemaElementName are set, because both properties
    // write into it.
    storage = new XmlInfoSet();
    host = app.Host;
    this.Schema = host.FindSchema ( "0e5f68ed-5918-45af-b887-cbbc5b9aad27");
    this.SchemaElementName = "WikiComments";
    this.App = app;
  }

  /// 
  /// Additional constructor, associates the empty WikiComments with a Schema
  /// This should be rarely used, and only in conjunction with helper/library methods.
  ///

  public WikiComments (ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
    // ctype must not be null, because its Name is read here.
    storage = new XmlInfoSet();
    this.Schema = schema;
    this.SchemaElementName = ctype.Name;
  }

  ///
  /// Default constructor - creates an empty BribeNia.DbFramework.Schema.WikiComments.  
  /// NOTE: BribeNia.DbFramework.Schema.WikiComments will not have a proper Schema attached to it, and it will
  /// not be Session Aware.  This constructor is typically used for serialization.  It should be rarely used
  /// otherwise, and only in conjunction with library methods (Little "s" app).  Use instead the constructor with the IApplicationRepository
  /// parameter.
  ///


  public WikiComments () {
  }

  ///
  /// Constructor - accepts an IDataSource interface
  /// to populate itself from.  If called with another
  /// BribeNia.DbFramework.Schema.WikiComments, it will have a mutable member operation on it.
  ///


  public WikiComments (IDataSource source) : this (source,true) {}

  /// Import constructor, mimics the method from BaseNode.
  /// Will deep copy the IDataSource into a XmlRepresentation
  ///
  ///  Object passed, must implement IProvidesSchema
  ///  and IDataSource
  ///
  /// Sets it to a new empty BribeNia.DbFramework.Schema.WikiComments type to be populated in this app instance.

  public WikiComments (IDataSource source, bool copy) {
     // A placeholder storage lets ImportData read this.Schema before the real storage is assigned.
     storage = new XmlInfoSet();
     this.ImportData (source, copy);
     // The source must implement IProvidesSchema, otherwise this line throws
     // NullReferenceException. When copying, the schema is applied to the new storage only after
     // the import.
     this.Schema = (source as IProvidesSchema).Schema;
     this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
  }


  ///
  /// GetChanges collects just the changed items from the original item and
  /// returns it. 
  /// Useful for serialization/Marhsalling objects that have changed without replicating 
  /// unchanged data.
  ///
  /// Note: Note actually documented publically yet - use at your own risk.
  ///

  /// 
  /// Will return a WikiComments with only changed fields left
  /// active.

  public WikiComments GetChanges() 
  {
    // Needs a schema that can resolve SchemaElementName; the result carries no ChangeStatus of its
    // own.
    WikiComments result = new WikiComments(Schema, 
            Schema.FindElement(SchemaElementName));
    result.ChangesOnly = true;
    
    // An unchanged node returns an empty shell that has the schema but no fields.
    if( ChangeStatus == ChangeStatus.None )
      return result;

    // Only fields recorded by ChangedField are copied over, so fields filled in any other way are
    // left out.
    if( storage.Contains ( (string)"___ChangedFields" )) {
      Hashtable changedFields = storage[ (string)"___ChangedFields" ] as Hashtable;
      foreach( string fieldname in changedFields.Keys )
        result.storage[fieldname] = storage[fieldname];
      
      return result;
    }    
    return result;
  }

  /// ChangeStatus is used to determine if a specific node
  /// has been loaded ( ChangeStatus.None ) or is a new node, has
  /// been deleted, or updated.

  public ChangeStatus ChangeStatus {
    get {
      // A node whose storage has no status entry, such as a freshly loaded one, reports None.
      if( ! storage.Contains ( (string)"___ChangeStatus" ) )
        return ChangeStatus.None;

      return (ChangeStatus)storage["___ChangeStatus"];
    }
    set {
      storage["___ChangeStatus"] = value;
    }
  }

  ///
  /// ExportData returns a navigable DataSource from the node.
  ///

  /// Returns an IDataSource
  
  IDataSource ISupportsSaxda.ExportData() {
    return base.ExportData();
  }

  ///
  /// Checks to see if a node has been initialized.
  /// Only returns meaningful info if this is a partial 
  /// object.
  ///

  public bool IsPresent (BribeNia.DbFramework.Schema.WikiComments.BaseField field) {
      // The field is compared by the plain name string it converts to.
      return IsPresent( (string)field );
  }


    public bool IsPresent(string fieldName) {
      // This is only filled by ImportData, so nodes built by the other constructors report every
      // field as absent.
      return initializedFields.Contains (fieldName);
  }

  ///
  /// Returns the Schema Compex Type this node is based upon.  
  /// You would use this method if you wanted attribute level information
  /// about the actual object.
  ///

  /// 
  /// A ZenriNex.Schema.ComplexType

  public static ZenriNex.Schema.ComplexType GetCType (AppObjects app) {
    // Each call looks up the schema again through the host.
    return app.Host.FindSchema ( "0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("WikiComments");
  }

  ///
  /// Returns the element field of this object
  ///

  /// 
  ///   ZenriNex.Schema.ElementField
  
  public static ZenriNex.Schema.ElementField GetFieldDef (AppObjects app, string fieldName) {
    // The result is null or throws when the name is unknown, depending on how FindField handles a
    // missing field.
    return app.Host.FindSchema ( "0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement ("WikiComments").FindField (fieldName);

  }

  /// ImportData - imports data from an XmlDataSource type,
  ///  an IDataSource, or any object that implements IProvidesSchema (such
  ///  as another WikiComments).

  /// Imports from, any valid IDataSource, or object 
  /// that implements both IProvidesSchema and IDataSource
  ///  
  ///
  /// Determines if the node will be 'linked' to the original
  /// source, or deeply copied.

  public override void ImportData (IDataSource data, bool copyData) {

    // A sequence passed in here throws InvalidCastException; a node only accepts a single node.
    if( ! (data is IDataSourceNode) )
        throw new System.InvalidCastException ();        

    if( copyData ) {
      XmlInfoSet newimpl = new XmlInfoSet();
      // On the copying path the schema is taken from the current storage before that storage is
      // replaced.
      newimpl.Schema = this.Schema;
         newimpl.SchemaElementName = this.SchemaElementName;
      // The "___ChangedFields" key is passed to the copy import, so the change bookkeeping is
      // handled there.
      newimpl.ImportData (data as IDataSourceNode, (string)"___ChangedFields");
      storage = newimpl;
    }
    else        
      storage = (XmlInfoSet)data;

        // Find out what is actually in the IDataSourceNode (it wasn't actually required)
        // to be a full object when it was passed to us. 
        foreach( Schema.ElementField fld in (data as IProvidesSchema).Schema.FindElement( (data as IProvidesSchema).SchemaElementName).Fields.Values )
          if( data.GetChildData (fld.Name) != null )
            initializedFields[fld.Name] = true;
  }
  
  public override Schema Schema
  {
    get {      
      // Schema is read from the storage, so it is lost whenever the storage is replaced.
      return storage.Schema;
    }

    set {
      storage.Schema = value;
    }
  }  


  /// Implements the SchemaElementName Property from ZenriNex.BaseNode




  public override string SchemaElementName {
    get {
      return storage.SchemaElementName;
    }
    set {
       storage.SchemaElementName = value;
    }
  }

  /// ChangedField is used to indicate in the node
  /// that you have "changed" a record.  Note that this is an
  /// advanced method. Unlike the TRDS, added, updated, and deleted nodes
  /// can be mixed and matched in a singe sequence. And you need to indicate
  /// that the node has changed once you are done modifying it.


    public override void ChangedField(string fieldName) {
      // Any field change marks the whole node as Modified, even one that was Added, which
      // overwrites the Added flag.
      this.ChangeStatus = ChangeStatus.Modified;
      // Both DBNull and a missing entry start a new set of changed field names.
      if(  storage[ "___ChangedFields" ] == DBNull.Value || storage[ "___ChangedFields" ] == null )
         storage[ "___ChangedFields" ] = new Hashtable();

  Hashtable hash = storage[ (string)"___ChangedFields" ] as Hashtable;
  // The field names are kept as a set, so setting the same field twice records it only once.
  hash[fieldName]=true;

    }

    ///
    /// Services are "other" methods, or static builtin functions.  They
    /// should never place nodes directly into a sequence however - all services
    /// are per thread based, so these can not be multi-threaded.
    ///

  public WikiCommentsTypeServices Services (ZenriNex.IApplicationRepository app) {
    // Gives the same result as WikiCommentsTypeServices.Instance, but takes a repository
    // interface.
    return new WikiCommentsTypeServices(app.Host);
  }

    /// Implements the Property EnteredBy




    public string EnteredBy {
      get {
    // Null and DBNull both read back as an empty string, so an empty value cannot be told apart
    // from a missing one here.
    object val = storage[ "EnteredBy" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    // Writing a field always records it as changed, even when the new value equals the old one.
    storage[ "EnteredBy" ] = value;
    ChangedField ( "EnteredBy" );
      }
    }

    /// Implements the Property DateEntered




    public DateTime DateEntered {
      get {
    object val = storage[ "DateEntered" ];
    // Missing dates read back as Utility.NullDate instead of throwing.
    if( val == null || val == DBNull.Value )
      return Utility.NullDate;
    else
      return (System.DateTime) val;
      }
      set {
    storage[ "DateEntered" ] = value;
    ChangedField ( "DateEntered" );
      }
    }

    /// Implements the Property Title




    public string Title {
      get {
    object val = storage[ "Title" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    storage[ "Title" ] = value;
    ChangedField ( "Title" );
      }
    }

    /// Implements the Property Comment




    public string Comment {
      get {
    object val = storage[ "Comment" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    storage[ "Comment" ] = value;
    ChangedField ( "Comment" );
      }
    }

    /// Implements the Property _ModifiedDate




    public DateTime _ModifiedDate {
      get {
    object val = storage[ "_ModifiedDate" ];
    if( val == null || val == DBNull.Value )
      return Utility.NullDate;
    else
      return (System.DateTime) val;
      }
      set {
    storage[ "_ModifiedDate" ] = value;
    ChangedField ( "_ModifiedDate" );
      }
    }

    /// Implements the Property _ModifiedBy




    public string _ModifiedBy {
      get {
    object val = storage[ "_ModifiedBy" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    storage[ "_ModifiedBy" ] = value;
    ChangedField ( "_ModifiedBy" );
      }
    }

    /// Implements the Property _CreatedDate




    public DateTime _CreatedDate {
      get {
    object val = storage[ "_CreatedDate" ];
    if( val == null || val == DBNull.Value )
      return Utility.NullDate;
    else
      return (System.DateTime) val;
      }
      set {
    storage[ "_CreatedDate" ] = value;
    ChangedField ( "_CreatedDate" );
      }
    }

    /// Implements the Property _CreatedBy




    public string _CreatedBy {
      get {
    object val = storage[ "_CreatedBy" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    storage[ "_CreatedBy" ] = value;
    ChangedField ( "_CreatedBy" );
      }
    }

    /// Implements the Property ID




    public string ID {
      get {
    object val = storage[ "ID" ];
    if( val == null || val == DBNull.Value )
      return "";
    else
      return (string) val;
      }
      set {
    storage[ "ID" ] = value;
    ChangedField ( "ID" );
      }
    }

  /// <summary>
  /// Marshals change from an IDataSourceNode- this method can also be used to
  /// recieve updates extrenally
  /// </summary>
  /// <param name="a"></param>
  void ISupportsSaxda.ImportData (IDataSource a) {
    base.ImportData (a);
  }

  ///
  /// Member class used in the QueryRequest functionality
  /// to build a valid QueryRequest.  This request is provided
  /// so that we have the ability to perform concurrent network requests
  /// (in the future)
  /// 
  /// Proper usage:
  /// QueryRequest request = new QueryRequest();
  /// request.Fields = new FieldReference [] {  BribeNia.DbFramework.Schema.WikiComments.Fields.[field] };
  /// request.WhereCondition = [SomeStaticClass].[SomeField] =  10;
  /// request.OrderByList = new OrderBy [] {new OrderBy ( BribeNia.DbFramework.Schema.WikiComments.Fields.[field], OrderByOptions.Descending) };
  /// QuerySource source = new QuerySource( app );
  /// source.AddQueryRequest("MyReq", request);
      /// source.ExecQueryAndKeep();
  /// BribeNia.DbFramework.Schema.WikiCommentsSequence worksheets = new BribeNia.DbFramework.Schema.WikiCommentsSequence( source.Search("MyReq"));
  /// [...]
      /// foreach( BribeNia.DbFramework.Schema.WikiComments worksheet in worksheets ) {
      ///   [...]
      /// }


[CeliumGenerated]
public class QueryRequest : QuerySource.QueryRequestDetails
  {
    public void AddField (WikiComments.BaseField field, ZenriNex.AggregateType aggType)
    {
      // The Fields array is treated as immutable: it is copied, extended and then replaced, never
      // changed in place.
      System.Collections.Generic.List<FieldReference> detail = this.Fields == null ?  new  System.Collections.Generic.List<FieldReference>() : new  System.Collections.Generic.List<FieldReference>(this.Fields);
      FieldReference fill = new FieldReference( field);
      // Each added field carries its own aggregate setting.
      fill.AggregateType = aggType;
      detail.Add( fill);
      this.Fields = detail.ToArray();
    }
  }

  ///
  /// This class contains all the fields against which we write predicates for Queries.
  ///
  /// Base implementation of BribeNia.DbFramework.Schema.WikiComments.Fields


  [CeliumGenerated]
  public class BaseField {
      public BaseField (string field) {
      this.field = field;
    }
    string field;
    /// <summary>
    /// A null BaseField throws here because its field is read directly.
    /// </summary>
    public static implicit operator string (BaseField bf) {
    return bf.field;
    }
  }

   /// WikiComments.Fields.EnteredBy Implements the Property EnteredBy




  [CeliumGenerated]
  public class EnteredByField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public EnteredByField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields.DateEntered Implements the Property DateEntered




  [CeliumGenerated]
  public class DateEnteredField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public DateEnteredField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields.Title Implements the Property Title




  [CeliumGenerated]
  public class TitleField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public TitleField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields.Comment Implements the Property Comment




  [CeliumGenerated]
  public class CommentField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public CommentField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields._ModifiedDate Implements the Property _ModifiedDate




  [CeliumGenerated]
  public class _ModifiedDateField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public _ModifiedDateField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields._ModifiedBy Implements the Property _ModifiedBy




  [CeliumGenerated]
  public class _ModifiedByField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public _ModifiedByField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields._CreatedDate Implements the Property _CreatedDate




  [CeliumGenerated]
  public class _CreatedDateField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public _CreatedDateField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields._CreatedBy Implements the Property _CreatedBy




  [CeliumGenerated]
  public class _CreatedByField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public _CreatedByField(string a) :base (a) { /* Empty */ }
  }

    /// WikiComments.Fields.ID Implements the Property ID




  [CeliumGenerated]
  public class IDField : BribeNia.DbFramework.Schema.WikiComments.BaseField {
    public IDField(string a) :base (a) { /* Empty */ }
  }

 /// Hard Predicate Class - used internally, or 


  [CeliumGenerated]
  public class Predicate {
      /// <summary>
      /// Holds raw filter text that is handed to the query engine as it is.
      /// </summary>
      public string Text;
    }

  ///
  /// Pred is short hand to create a quick predicate based on a member to compare
  /// against a static value, as in:
  /// WikiComments.WikiCommentsSequence search = app.Session.Search (new WikiComments.QueryRequest(), "WikiComments", WikiComments.Pred.[field] (13));
  ///
  /// Will create a predicate where the [field] = 13
  /// 

  /// Val to compare against (field for WikiComments.Fields.EnteredBy)

  [CeliumGenerated]
  public class Pred {
    public static BribeNia.DbFramework.Schema.WikiComments.Predicate EnteredBy (string val) {
      // The value goes in between double quotes without escaping, so a quote inside val ends the
      // literal early. A null val throws at ToString.
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "EnteredBy =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields.DateEntered)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate DateEntered (System.DateTime val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      // DateTime.ToString uses the current culture, so the text this produces depends on the
      // machine's culture settings.
      pred.Text = "DateEntered =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields.Title)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate Title (string val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "Title =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields.Comment)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate Comment (string val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "Comment =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields._ModifiedDate)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate _ModifiedDate (System.DateTime val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "_ModifiedDate =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields._ModifiedBy)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate _ModifiedBy (string val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "_ModifiedBy =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields._CreatedDate)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate _CreatedDate (System.DateTime val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "_CreatedDate =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields._CreatedBy)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate _CreatedBy (string val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "_CreatedBy =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
    /// Val to compare against (field for WikiComments.Fields.ID)

    public static BribeNia.DbFramework.Schema.WikiComments.Predicate ID (string val) {
      string typeDelim = "\"";
      BribeNia.DbFramework.Schema.WikiComments.Predicate pred = new  BribeNia.DbFramework.Schema.WikiComments.Predicate ();
      pred.Text = "ID =" + typeDelim +val.ToString() + typeDelim;
      return pred;
    }
  }


  ///
  /// Field Reference Class
  /// This class contains all the fields available to the user.
  ///


  [CeliumGenerated]
  public class Fields {
      public Fields () {
      }
    /// <summary>
    /// These are shared static instances. Each one is a name-only token whose string matches the
    /// storage key used by its property.
    /// </summary>
    public static EnteredByField EnteredBy = new EnteredByField ("EnteredBy");
    public static DateEnteredField DateEntered = new DateEnteredField ("DateEntered");
    public static TitleField Title = new TitleField ("Title");
    public static CommentField Comment = new CommentField ("Comment");
    public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
    public static _ModifiedByField _ModifiedBy = new _ModifiedByField ("_ModifiedBy");
    public static _CreatedDateField _CreatedDate = new _CreatedDateField ("_CreatedDate");
    public static _CreatedByField _CreatedBy = new _CreatedByField ("_CreatedBy");
    public static IDField ID = new IDField ("ID");
  }
}

} // END namespace BribeNia.DbFramework.Schema
