/*
 * A schema-aware data node that keeps named fields in one hash table and can turn that table into
 * XML text. Field values can be primitives, FileData, nested nodes or sequences, and keys that
 * begin with "@" are attributes. Most writes go through the indexer, which removes the key and
 * then calls Add. Add records the change when tracking is on, converts primitive values to the
 * field's schema type, and turns a repeated node key into an XmlSequence. Static helpers fill in
 * schema defaults, convert values with ApplySchema, import or merge other nodes, and infer a
 * schema from the current contents. GetChanges and SetTrackChangesDeep use the shared tracking
 * state: trackChanges, isNewNode and changedFields.
 */
using System;
using Radeo.Utilities;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Data;



namespace ZenriNex 
{
  public class XmlInfoSet 
    : IDataSourceNode, IDataSource, IProvidesSchema, IDictionaryEnumerable, IEnumerable, INodeChanges, IChanges, ICloneable, ISupportsSaxda
  {

    /// <summary>
    /// Backing store for the Schema property. While it is null, Add stores values without
    /// converting them, and InferSchema builds a new schema instead of returning this one.
    /// </summary>
    public ZenriNex.Schema DocumentSchema = null;
    /// <summary>
    /// ShallowCopy sets this to false, and Clone goes through ShallowCopy, so no copy reports
    /// itself as root.
    /// </summary>
    public bool IsRoot = false;
    public bool Locked = false;

    private string name;
    /// <summary>
    /// Set through the Path property. GetChanges copies it onto the change set it builds.
    /// </summary>
    private string path = null;

    #region Changes
    /// <summary>
    /// HasChanges treats a node with this flag as changed, whatever changedFields holds, as long as
    /// tracking is on. SetTrackChangesDeep sets it back to false.
    /// </summary>
    internal bool isNewNode = false;
    /// <summary>
    /// Created on the first tracked Add. Each changed key is stored as both key and value, so
    /// GetChanges can read the field names from Values.
    /// </summary>
    internal HybridDictionary changedFields = null;
    public bool IsNewNode { get { return isNewNode; } set { isNewNode = value;} }
    public string Path
    {
      get
      {
        return this.path;
      }
      set
      {
        this.path = value;
      }
    }
    #endregion

// Sequence sorting


     private IDataSourceSequence sortKey = null;

      private int position = -1;

    private string DefaultElementName = "root";

    /// <summary>
    /// ForceInferSchema uses this, when set, instead of its typeName argument as the name of the
    /// inferred root type.
    /// </summary>
    public string DocumentName = null;

    /// <summary>
    /// The field store. A key is an element name, with "@" in front for attributes. A value is a
    /// primitive, FileData, a nested node or a sequence. SetBulk and Clone replace the whole table.
    /// </summary>
    private Hashtable lookup = new Hashtable ();

    #region Constructors

    public XmlInfoSet() {}

    
    public XmlInfoSet (ZenriNex.Schema schema, string rootName)
    {
      Schema = schema;
      SchemaElementName = rootName;
    }

    public XmlInfoSet (ZenriNex.Schema schema, string rootName, int initialCount)
    {
      Schema = schema;
      SchemaElementName = rootName;
      lookup = new Hashtable ();
    }

    #endregion

    #region Performance/Synchronization

    /// <summary>
    /// Uses the given table itself as the field store, so later changes through either reference
    /// affect both. No change tracking or type conversion happens for these values.
    /// </summary>
    public void SetBulk (Hashtable values)
    {
      lookup = values;
    }

    private Radeo.Utilities.CeliumReaderWriterLock writerLock = null;

    /// <summary>
    /// Returns false whenever tracking is off, even for a new node or one that still has recorded
    /// fields.
    /// </summary>
    public bool HasChanges
    {
      get 
      { 
        if (!trackChanges)
          return false;
        
        if (isNewNode)
          return true;

        if (changedFields != null && changedFields.Count > 0)
          return true;

        return false;
      }
    }

    /// <summary>
    /// The lock is created on first access and then reused for all later calls.
    /// </summary>
    public Radeo.Utilities.CeliumReaderWriterLock SyncRoot
    {
      get 
      { 
        if (writerLock == null)
          writerLock = new Radeo.Utilities.CeliumReaderWriterLock();

        return writerLock;
      }
    }
    #endregion
    #region Static Helper Methods

  
    /// <summary>
    /// Set the default values for any fields in the document's ComplexType-identified schema
    /// which are not currently set and have a default value available. ZenriNex specifies that
    /// all fields of a user type MUST be present in the source instance, while Schemas allow 
    /// for a number of different permutations, such as defaults, attributes, and optional
    /// fields (minOccurs="0"). For consistency with ZenriNex's data model, as well as with optimal
    /// performance, all fields must exist in the XmlInfoSet - even if empty. This method
    /// sets the defaults for all empty fields which have a default designated in the Schema.
    /// </summary>
    /// <param name="node"></param>
    public static void SetDefaults (IDataSourceNode node)
    {
      SetDefaults (node, false);
    }

    /// <summary>
    /// Fills this node's primitive defaults, then goes down into the non-primitive fields it holds.
    /// A nested node is handled by a direct recursive call, and each child of a sequence gets its
    /// own call. Null values, keys that are not schema fields, and primitive fields are skipped.
    /// </summary>
    public static void SetDefaultsDeep (IDataSourceNode node)
    {
      if (node == null)
        return;

      SetDefaults (node, false);

      // now all of the children

      Schema.ComplexType ctype = node.Schema.FindElement (node.SchemaElementName);

      // If the node's element has no type in the schema, none of its children are visited.
      if (ctype == null)  // no schema-created data
        return;

      Schema.ElementField ctf;

      foreach (DictionaryEntry de in node.GetDictionaryEnumerable ())
      {
        if (de.Value == null)
          continue;

        ctf = ctype.FindField (de.Key.ToString ());

        if (ctf == null)
          continue;
        
        if (ctf.IsTypePrimitive == true)
          continue;

        if (de.Value is IDataSourceNode)
        {
          SetDefaultsDeep (de.Value as IDataSourceNode);
          continue;
        }


        if (de.Value is IDataSourceSequence)
        {
          foreach (IDataSourceNode child in de.Value as IDataSourceSequence)
          {
            SetDefaultsDeep (child);
          }
        }
      }
    }
    /// <summary>
    /// Applies the effective default values to the node. When keysOnly is set,
    /// only the primary key field is set.
    /// </summary>
    /// <param name="node">Node to fill in defaults for.</param>
    /// <param name="keysOnly">Set only the primary key field, with defaults applied to all fields whether set or not.</param>
    public static void SetDefaults (IDataSourceNode node, bool keysOnly)
    {
      // keysOnly is passed on as forceSet. In keys-only mode a default is therefore computed for
      // every primitive field, set or not, but only the primary key's default is applied.
      HybridDictionary dataCollection = GetDefaults (node, keysOnly);

      if (keysOnly)
      {
        // The element's type must have a primary key. If the key field has no default, the
        // dictionary lookup returns null and the key field is set to null.
        string key = node.Schema.FindElement (node.SchemaElementName).PrimaryKey.Field1;       
        node.InternalSet (key, dataCollection [key]);
      }
      else foreach (DictionaryEntry de in dataCollection)
        node.InternalSet (de.Key.ToString (), de.Value);   
    }

    public static HybridDictionary GetDefaults (IDataSourceNode node)
    {
      return GetDefaults (node, false);
    }

    /// <summary>
    /// Returns the row's value in the column named by the type's DisplayExpression. It returns
    /// "(untitled)" when the row is null, there is no display expression, the column is missing, or
    /// the value is DBNull.
    /// </summary>
    public static string GetTitle (Schema.ComplexType ctype, DataRow dr)
    {
      const string untitled = "(untitled)";

      if (dr == null)
        return untitled;

      if (ctype.DisplayExpression == null)
        return untitled;

      if (!dr.Table.Columns.Contains (ctype.DisplayExpression))
        return untitled;

      object title = dr [ctype.DisplayExpression];
      return (title != DBNull.Value) ? title.ToString () : untitled;
    }

    public static string GetTitle (IDataSourceNode node)
    {
      return GetTitle (node, true);
    }

    /// <summary>
    /// markAsUntitled chooses the fallback text: "(untitled)" when true, an empty string when
    /// false. The node's element must have a type in its schema.
    /// </summary>
    public static string GetTitle (IDataSourceNode node, bool markAsUntitled)
    {
      const string untitled = "(untitled)";
      string blank = markAsUntitled ? untitled : "";
      
      if (node == null)
        return blank;

      Schema.ComplexType ctype = node.Schema.FindElement (node.SchemaElementName);

      if (ctype.DisplayExpression == null)
        return blank;

      object title = node.GetChildData (ctype.DisplayExpression);

      // The display expression has to name a field of the type, because ef is used below without a
      // null check.
      Schema.ElementField ef = ctype.FindField (ctype.DisplayExpression);

      string sTitle = (title != null) ? title.ToString () : blank;

      // A foreign-link field is shown through the schema's display helper, which also gets the
      // fallback text when the value is null. A DateTime field uses the short date pattern "d" of
      // the current culture.
      if (!string.IsNullOrEmpty (ef.ForeignLink))
        return ZenriNex.Schema.GetForeignLinkFieldDisplay (sTitle);
      
      else if (ef.PrimitiveDataType == typeof (DateTime))
        return (title != null) ? ((DateTime)title).ToString ("d") : blank;
      else return sTitle;
    }

    /// <summary>
    /// Builds a HybridDictionary of the base schema's defaults, to which the subclass
    /// defaults have been overlayed. This provides a collection of the effective default
    /// values for an XmlInfoSet.
    /// </summary>
    /// <param name="node">Node to fill in defaults for.</param>
    /// <param name="forceSet">Force defaults to apply to all fields, not just ones currently set.</param>
    public static HybridDictionary GetDefaults (IDataSourceNode node, bool forceSet)
    {
      // Only primitive fields with a non-empty DefaultValue are included. Without forceSet, a
      // field is also skipped if it already holds a value. For example, an unset Int32 field with
      // default "5" yields the entry 5. A default that cannot be converted to the field's type
      // throws an InvalidCastException that names the field.
      HybridDictionary defaultValues = new HybridDictionary ();

      Schema schema = node.Schema;

      if (schema == null)
        throw new ApplicationException ("Node has no schema set");

      // The element must have a type in the schema; a null ctype here would fail in the loop.
      Schema.ComplexType ctype = schema.FindElement (node.SchemaElementName);

      foreach (Schema.ElementField ef in ctype.Fields.Values)
      {
        if (ef.IsTypePrimitive == true && (node.GetChildData (ef.Name) == null || forceSet) 
          && (ef.DefaultValue != "") &&  (ef.DefaultValue != null))
        {
          try
          {
            defaultValues.Add (ef.Name, Convert.ChangeType (ef.GetDefaultValue (), ef.PrimitiveDataType));
          }
          catch (Exception ex)
          {
            throw new InvalidCastException ("Error setting default for field " + ef.Name + ": " + ex.Message);
          }
        }
      }

      return defaultValues;
    }



    #region Typed Data Access Helpers

    /// <summary>
    /// Names the ComplexType in Schema that describes this node. Add, Clean, GetChanges and the
    /// title and default helpers all look it up by this name.
    /// </summary>
    private string schemaElementName = "root";

    public string SchemaElementName
    {
      get
      {
        return schemaElementName;
      }
      set
      {
        schemaElementName = value;
      }
    }

    /// <summary>
    /// Gives the same value as Name. Add sets Name to the key whenever an XmlInfoSet is stored in a
    /// parent.
    /// </summary>
    public string ElementName 
    {
      get
      {
        return Name;
      }
    }


    /// <summary>
    /// Returns the live field table. Writes made through it skip change tracking and type
    /// conversion; Render and RemoveNonPrintables use it this way on their copies.
    /// </summary>
    public IDictionary InternalLookup
    {
      get
      {
        return lookup;
      }
    }

    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }


    /// <summary>
    /// Goes through the indexer, so the old value is replaced, and tracking and schema conversion
    /// apply.
    /// </summary>
    public void InternalSet (string field, object val)
    {
      this [field] = val;
    }

    /// <summary>
    /// Removes the field without recording a change.
    /// </summary>
    public void Unset (string field)
    {
      lookup.Remove (field);
    }

    /// <summary>
    /// Returns this node itself, not a copy.
    /// </summary>
    public IDataSourceNode ExportData ()
    {
      return this;
    }

    public void ApplySchema (ZenriNex.Schema.ComplexType ctype)
    {
      ApplySchema (ctype, false);
    }


    public void ApplySchema (ZenriNex.Schema.ComplexType ctype, bool supportAtoms)
    {
      ApplySchema (ctype, supportAtoms, false);
    }


    public void ApplySchema (ZenriNex.Schema.ComplexType ctype, bool supportAtoms, bool deep)
    {
      ApplySchema (this, ctype, supportAtoms, deep);
    }

    public void ApplySchema (ZenriNex.Schema.ComplexType ctype, bool supportAtoms, bool deep, bool invariantCulture)
    {
      ApplySchema (this, ctype, supportAtoms, deep, invariantCulture);
    }

    public static void ApplySchema (IDataSourceNode nd, Schema.ComplexType ctype, bool supportAtoms, bool deep)
    {
      ApplySchema (nd, ctype, supportAtoms, deep, false);
    }

    /// <summary>
    /// Each field of ctype whose value is not null is checked in turn. A FileAttachment field
    /// holding a string becomes FileData. Any other primitive field whose value has a different
    /// runtime type is converted with Convert.ChangeType. With invariantCulture, "3.5" becomes 3.5
    /// for a Double field even where the current culture uses a comma as decimal separator.
    /// </summary>
    public static void ApplySchema (IDataSourceNode nd, Schema.ComplexType ctype, bool supportAtoms, bool deep, bool invariantCulture)
    {
      foreach (ZenriNex.Schema.ElementField ef in ctype.Fields.Values)
      {
        object val = nd.GetChildData (ef.Name);
        if (val != null)
        {
          if (ef.IsTypePrimitive) 
          {
            if (ef.SpecialField == Schema.ElementField.SpecialFieldOptions.FileAttachment)
            {
              int i = 0;
              if (val is string)
                nd.InternalSet (ef.Name, FileData.FromString ((string) val));

              i++;
             }
            else
            {
              if (val is IDataSourceNode)
              {
                if (supportAtoms && ((IDataSourceNode)val).ChildCount == 0)
                {
                  // An empty nested node in a primitive field is left as it is when atoms are
                  // supported. A node with children always throws.
                  continue;
                }

                throw new InvalidCastException ("A node (or empty data) was found where a primitive type was expected (field " + ef.Name + ")");
              }


              if (val.GetType () != ef.PrimitiveDataType)
              {
                val = Convert.ChangeType (val, ef.PrimitiveDataType, invariantCulture? System.Globalization.CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture);
                nd.InternalSet (ef.Name, val);
              }
            }
          }

          if (deep && ! ef.IsTypePrimitive)
          {
            // The nested type is found through the name of the field's ComplexType in the owning
            // schema.
            Schema.ComplexType ictype = ctype.OwnerSchema.FindElement (ctype.FindField (ef.Name).ComplexType);

            // Nested nodes and sequence items use the three-argument overload, which converts with
            // the current culture.
            if (val is XmlInfoSet)
              ((XmlInfoSet)val).ApplySchema (ictype, supportAtoms, deep);

            if (val is XmlSequence)
            {
              foreach (XmlInfoSet child in val as XmlSequence)
                child.ApplySchema (ictype, supportAtoms, deep);
            }
          }
        }
      }

      // The node is given the schema and type after its values have been converted, so it ends up
      // described by ctype.
      nd.Schema = ctype.OwnerSchema;
      nd.SchemaElementName = ctype.Name;
    }

    /// <summary>
    /// Only nodes and sequences are copied into new ZenriNex objects. Every other value is returned
    /// unchanged.
    /// </summary>
    internal static Object ConvertOnImport (Object data, ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
    {
      // A node or a sequence becomes a new XmlInfoSet or XmlSequence of the given schema and type,
      // filled by ImportData. That import calls ProcessImportData again for each field, so the
      // copy goes all the way down.
      if (data is IDataSourceNode)
      {
        XmlInfoSet xmlInfoSet = new XmlInfoSet ();
        xmlInfoSet.Schema = schema;
        xmlInfoSet.SchemaElementName = ctype.Name;
        xmlInfoSet.ImportData ((IDataSourceNode)data);
        return xmlInfoSet;
      }
      
      else if (data is IDataSourceSequence)
      {
        XmlSequence xmlSequence = new XmlSequence (true);
        xmlSequence.Schema = schema;
        xmlSequence.SchemaElementName = ctype.Name;
        xmlSequence.ImportData ((IDataSourceSequence)data);
        return xmlSequence;
      }
      
      else return data;
    }

    /// <summary>
    /// Data that provides a schema is converted with its own schema and element type. Anything else
    /// goes to the three-argument overload with no schema and no type.
    /// </summary>
    internal static Object ConvertOnImport (Object data)
    {
      if (data is IProvidesSchema)
      {
        Schema schema = ((IProvidesSchema)data).Schema;
        Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement (((IProvidesSchema)data).SchemaElementName);
        return ConvertOnImport (data, schema, ctype);
      }

      return ConvertOnImport (data, null, null);
    }


    /// <summary>
    /// Converts one incoming field and stores it. A null value is ignored. With a schema, empty
    /// sequences and empty nodes are dropped. A key unknown to the schema is converted with the
    /// value's own schema. A primitive field is changed to its schema type, and a complex field is
    /// rebuilt as the type the field names.
    /// </summary>
    public void ProcessImportData (string key, object val, bool primitivesOnly)
    {
      if (val == null)
        return;

      if (Schema != null)
      {
        // The node's own element must have a type in the schema; fields that are missing from it
        // give ef as null.
        Schema.ElementField ef = Schema.FindElement (SchemaElementName).FindField (key);

        if (val is IDataSourceSequence)
          if ((((IDataSourceSequence)val).Count == 0))
            return;

        if (val is IDataSourceNode)
          if ((((IDataSourceNode)val).ChildCount == 0))
            return;

        if (ef == null)
          val = ConvertOnImport (val);
        else
        {
          if (ef.IsTypePrimitive)
          {
            val = Utility.ChangeType (val, ef.PrimitiveDataType, true);
          }

          else 
          {
            Schema.ComplexType childType = Schema.FindElement (ef.ComplexType);

            // An unknown type name, or any failure while converting, becomes an
            // ApplicationException that names the field.
            if (childType == null)
              throw new ApplicationException ("ProcessImportData: Failed to convert field '" + ef.Name + "': The type " + 
                ef.ComplexType + " could not be resolved");
            try
            {
              val = ConvertOnImport (val, Schema, childType);
            }
            catch (Exception ex)
            {
              Radeo.Utilities.Utility.PreserveStackTrace (ex);
              throw new ApplicationException ("ProcessImportData: Failed to convert field '" + ef.Name + "': " 
                + ex.ToString () + ":  for value " + val.ToString ());
            }
          }
        }
      }

      // This filter runs with or without a schema. When primitivesOnly is set, nodes and sequences
      // are never stored.
      if (val is IDataSource && primitivesOnly)
        return;

      if (val is IDataSourceNode)
      {
        if (((IDataSourceNode) val).ChildCount == 0)
          return;
      }

      // Goes through Add, so an existing key is only extended when the value is a node or
      // sequence, and tracking applies.
      Add (key, val);
    }

    /// <summary>
    /// Import data from another node. The data is converted to the appropriate format
    /// for storage into the ZenriNex context.
    /// </summary>
    public void ImportData (XmlInfoSet node, string skipField, string[] fields, bool primitivesOnly, bool copyChangesOnly)
    {
      // After the import, the source's new-node flag and its changedFields dictionary are used as
      // they are; the same dictionary instance is shared. Tracking is then turned on here.
      ImportData ((IDataSourceNode) node, skipField, fields, primitivesOnly);

      if (copyChangesOnly)
      {
        isNewNode = node.isNewNode;
        changedFields = node.changedFields;
        trackChanges = true;
      }
    }

    /// <summary>
    /// Each attempt starts by clearing the node. An InvalidOperationException, which .NET raises
    /// when a collection changes while it is being enumerated, starts a new attempt. Counting times
    /// 0 to 3 gives four attempts in all. After the fourth failure the loop ends without throwing
    /// and keeps whatever was added before it.
    /// </summary>
    public void ImportData (IDataSourceNode node, string skipField, string[] fields, bool primitivesOnly)
    {
      bool iael;

      int times = 0;

      do
      {
        iael = false;
        Clear ();

        _importedData = node;

        try
        {
      
          if  (fields == null)
          {
            // With no field list, every source entry except skipField is copied. With a list, each
            // named key is read through GetChildData, and keys the source does not have come back
            // null and are ignored.
            foreach (DictionaryEntry de in node.GetDictionaryEnumerable ())
              if (de.Key.ToString () != skipField)
                  ProcessImportData (de.Key.ToString (), de.Value, primitivesOnly);      
          }

          else
          {
            foreach (string key in fields)
            {
              if (key != skipField)
                ProcessImportData (key, node.GetChildData (key), primitivesOnly);
            }
          }
        }
        catch (System.InvalidOperationException)
        {
          if (times < 3)
            iael = true;
          else iael = false;

          times++;
        }
      } while (iael);
    }


    /// <summary>
    /// The last node passed to ImportData or MergeDeep, kept by reference.
    /// </summary>
    public IDataSourceNode _importedData = null;

    public void ImportData (IDataSourceNode node)
    {
      ImportData (node, null, null, false);
    }

    public void ImportData (IDataSourceNode node, string skipField)
    {
      ImportData (node, skipField, null, false);
    }

    public static bool IsAttribute (string key)
    {
      if (key == null)
        return false;

      return key.StartsWith (AttributeID);
    }

    public const string AttributeID = "@";

    /// <summary>
    /// Each entry is written through the indexer, so it replaces any existing value and is tracked
    /// and converted. Nested nodes are stored by reference, not copied.
    /// </summary>
    public void Merge (IDataSourceNode node)
    {

      foreach (DictionaryEntry image in node.GetDictionaryEnumerable ())
      {
        this [image.Key.ToString ()] = image.Value;
      }
    }

    /// <summary>
    /// Same as Merge, but nodes and sequences are left out.
    /// </summary>
    public void MergePrimitiveOnly (IDataSourceNode node)
    {
      foreach (DictionaryEntry image in node.GetDictionaryEnumerable ())
      {
        if (!(image.Value is IDataSource))
          this [image.Key.ToString ()] = image.Value;
      }
    }


    /// <summary>
    /// Keys that begin with "___" are skipped. An incoming node whose key already exists is
    /// combined into a new node: the existing value is merged first and the incoming one second, so
    /// incoming fields win. For example, {a:1,b:2} merged with {b:3,c:4} gives {a:1,b:3,c:4}. If
    /// the existing value is not a node, only the incoming fields end up there.
    /// </summary>
    public void MergeDeep (IDataSourceNode node)
    {
      if (node == null)
        return;

      _importedData = node;

      foreach (DictionaryEntry image in node.GetDictionaryEnumerable ())
      {
        if ( image.Key.ToString ().StartsWith ("___"))
          continue;

        if (image.Value is IDataSourceNode && this.Contains (image.Key.ToString ()))
        {
          IDataSourceNode image_infoset = image.Value as IDataSourceNode;
          XmlInfoSet mergedObj = new XmlInfoSet ();
          mergedObj.SchemaElementName = image_infoset.SchemaElementName;
          mergedObj.Schema = image_infoset.Schema;
          mergedObj.MergeDeep (this [image.Key.ToString ()] as IDataSourceNode);
          mergedObj.MergeDeep (image_infoset);  
          this [image.Key.ToString ()] = mergedObj;
        }
        else
          this [image.Key.ToString ()] = image.Value;
      }
    }

    #endregion

    #region IDataSource Members

    public IDataSourceSequence SortKey
    {
      get
      {
        return sortKey;
      }
      set
      {
        sortKey = value;
      }
    }

    private IDataSource parent;
    public IDataSource Parent
    {
      get
      {
        return parent;
      }
      set
      {
        parent = value;
      }
    }

    public static string GetNameOfAttribute (string key)
    {
      return key.Substring (1);
    }

    /// <summary>
    /// Counts entries. A sequence stored under one key counts as one.
    /// </summary>
    int IDataSource.ChildCount
    {
      get 
      {
        return lookup.Count;
      }
    }

    public int Count
    {
      get 
      {
        return lookup.Count; 
      }
    }

    /// <summary>
    /// MemberwiseClone shares the field table, changedFields, the schema and the parent with this
    /// node, so changes to the fields show in both.
    /// </summary>
    public XmlInfoSet ShallowCopy ()
    {
      XmlInfoSet child = (XmlInfoSet) this.MemberwiseClone ();
      child.IsRoot = false;
      return child;
    }

    /// <summary>
    /// The copy gets its own table holding the same entries. Nested nodes, sequences and FileData
    /// values are still shared, and so is changedFields.
    /// </summary>
    public object Clone()
    {
      XmlInfoSet node = ShallowCopy();
      
      node.lookup = new Hashtable();
      foreach (DictionaryEntry de in InternalLookup)
        node.InternalLookup.Add (de.Key, de.Value);
      
      return node;
    }

    
    #endregion

    #region Infer Schema

    /// <summary>
    /// An empty or null string is typed as string. A string whose first character is a digit or '-'
    /// is typed as double; for example, "42" gives double and "x1" gives string.
    /// </summary>
    private Type InferDataType (string val)
    {
      if ((val == "") || (val == null))
        return typeof (string);
      
      if (char.IsNumber (val [0]) || val [0] == '-') 
        return typeof (double);
      
      return typeof (string);
    }

    /// <summary>
    /// Uses the type already registered under elemName, or registers a new one (named with a GUID
    /// when elemName is null), and adds one field per entry. A child node gets its own type named
    /// after its key. A sequence gets a repeating field typed by what the sequence infers. Other
    /// values are typed by InferDataType on their text, and null values are typed as string.
    /// Because an existing definition is reused, fields from several calls add up in one type.
    /// </summary>
    internal Schema.ComplexType CreateSchema (XmlInfoSet infoset, string elemName, ZenriNex.Schema schema)
    {
      if (elemName == null) 
        elemName = Guid.NewGuid ().ToString ();

      Schema.ComplexType definition = new Schema.ComplexType ();
      definition.OwnerSchema = schema;
      definition.Name = elemName;

      if (schema.ElementDefinitions.Contains (elemName))
        definition = schema.ElementDefinitions [elemName] as Schema.ComplexType;

      else 
        schema.ElementDefinitions.Add (elemName, definition);

      foreach (DictionaryEntry de in infoset.InternalLookup)
      {
        if (de.Value is XmlInfoSet)
        {
          XmlInfoSet child = de.Value as XmlInfoSet;
          CreateSchema ((de.Value as XmlInfoSet), de.Key.ToString (), schema);
          schema.AddField (elemName, de.Key.ToString (), de.Key.ToString ());
        }

        else if (de.Value is XmlSequence)
        {
          XmlSequence child = (XmlSequence) de.Value;
          string seqElemName = child.InferSequenceSchema (schema);
          // The sequence keeps the inferred name even when it is null. The fallback to the key
          // below only changes the field's type name.
          child.SchemaElementName = seqElemName;
          child.Schema = schema;

          if (seqElemName == null)
            seqElemName = de.Key.ToString ();

          Schema.ElementField ef = schema.AddField (elemName, de.Key.ToString (), seqElemName);
          // These settings mark the field as repeating, with no upper limit on the number of
          // items.
          ef.MaxOccurs = int.MaxValue;
          ef.MinOccurs = -1;
          ef.Sequence = true;
        }
        else 
        if (de.Value != null)
          schema.AddField (elemName, de.Key.ToString (), InferDataType (de.Value.ToString ()));
        else
        if (de.Value == null)
          schema.AddField (elemName, de.Key.ToString (), typeof (string));



      }

      return definition;
    }

    #endregion

    #region IProvidesSchema Members

    /// <summary>
    /// Cache for Add's type lookup. It is valid while SchemaElementName equals cache_CTypeName.
    /// </summary>
    private Schema.ComplexType cache_CType = null;
    private string cache_CTypeName = null;

    public Schema Schema
    {
      get
      {
        return DocumentSchema;
      }
      set
      {
        DocumentSchema = value;
      }
    }

    private Schema ForceInferSchema (string typeName)
    {
      Schema schema = new Schema ();
      schema.Uri = "http://inferred_schema.com/schemas/" + Guid.NewGuid ();

      string rootChildName = DocumentName;

      if (rootChildName == null)
        rootChildName = typeName;

      CreateSchema (this, rootChildName, schema);

      foreach (DictionaryEntry de in GetDictionaryEnumerable ())
      {
        if (de.Value is XmlInfoSet)
        {
          XmlInfoSet child = de.Value as XmlInfoSet;
          CreateSchema (child, child.Name, schema);
          child.Schema = schema;
          child.SchemaElementName = child.Name;
        }

        else if (de.Value is XmlSequence)
        {
          XmlSequence children = de.Value as XmlSequence;
          
          if (children.Count == 0)
            continue;

          XmlInfoSet child = children.ItemAt (1) as XmlInfoSet;
          CreateSchema (child, de.Key.ToString (), schema);
          child.Schema = schema;
          child.SchemaElementName = de.Key.ToString ();
        }
      }

      // An element named "root" is preferred as the schema root; otherwise typeName is used.
      schema.Root = schema.FindElement ("root");
      if (schema.Root == null)
        schema.Root = schema.FindElement (typeName);

      if (GetChildData ("@xmlns") != null)
        schema.Uri = GetChildData ("@xmlns").ToString ();

      SchemaElementName = typeName;

      DocumentSchema = schema;
      DocumentSchema.WasSchemaInferred = true;
      return schema;      
    }

    /// <summary>
    /// Infers a schema only when the node has none. An existing schema is returned unchanged.
    /// </summary>
    public Schema InferSchema (string typeName)
    {
      if (DocumentSchema == null)
      {
        return ForceInferSchema (typeName);
      }

      return DocumentSchema;
    }

    public object Root ()
    {
      return this;
    }
    
    #endregion

    #region utility methods


    #region IDataSource Members

    public string Type
    {
      get
      {
        return Name;
      }
    }

    public long WriteToFile (string fileName, string fileVer)
    {
      return WriteToFile (fileName, fileVer, new Hashtable ());      
    }

    /// <summary>
    /// Each counter is added for the duration of the write as an attribute named
    /// "@&lt;key&gt;_Counter", so {Orders:5} appears as Orders_Counter = "5" on the root element.
    /// The return value is the file's length in bytes, read by opening the file again. The finally
    /// block removes the counter attributes and closes any open stream, whether the write succeeded
    /// or not. With tracking on, the counter keys are recorded in changedFields.
    /// </summary>
    public long WriteToFile (string fileName, string fileVer, Hashtable counters)
    {
      StreamWriter sw = null;
      FileStream fs = null;

      try
      {
        foreach (DictionaryEntry counter in counters)
        {
          string key = counter.Key.ToString ();
          Add ("@" + key + "_Counter", counter.Value);
        }

        sw = new StreamWriter (fileName);

        sw.WriteLine ("<?xml version=\"1.0\" ?>");
        // The namespace is written only when fileVer is not null, since WriteNode needs both
        // writeNS and a version.
        WriteToTextWriter (sw, true, fileVer);

        sw.Close ();
        sw = null;

        fs = File.OpenRead (fileName);

        long fl = fs.Length;

        fs.Close ();
        fs = null;

        return fl;
      }
      finally
      {
        if (sw != null)
          sw.Close ();

        foreach (DictionaryEntry counter in counters)
        {
          string key = counter.Key.ToString ();
          Remove ("@" + key + "_Counter");
        }

        if (fs != null)
          fs.Close ();

      }

    }

    public void WriteToFile (string fileName)
    {
      WriteToFile (fileName, null);
    }

    public void WriteToTextWriter (TextWriter writer)
    {
      WriteToTextWriter (writer, false, null);
    }

    /// <summary>
    /// Writes this node as an element named by its Name, with files included and no XML
    /// declaration.
    /// </summary>
    public void WriteToTextWriter (TextWriter writer, bool writeNS, string ver)
    {
      WriteNode (writer, 0, Name, this, writeNS, ver, true);
    }

    private static string XmlValue (DateTime date)
    {
      return date.ToString ("s");
    }

    /// <summary>
    /// A DateTime uses the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss). A string is HTML-encoded, so
    /// characters such as &lt;, &amp; and quotes are escaped. An array or dictionary becomes the
    /// text "(array)", and any other value is coerced to a string.
    /// </summary>
    public static string XmlValue (object obj)
    {
      if (obj is DateTime)
      {
        return XmlValue ((DateTime) obj);
      }
      else if (obj is string)
      {
        string str = (string)obj;
        return System.Web.HttpUtility.HtmlEncode (str); 
      }
      else
      {
        if (obj is Array || obj is IDictionary)
          return "(array)";

        return (string) AppSharp.XAML.Compiler.Coerce (obj, typeof (string), true);
      }
    }

    /// <summary>
    /// Sorting with the default comparer makes the output order the same on every write, whatever
    /// the hash table order is.
    /// </summary>
    private static System.Collections.ArrayList Sort (ICollection col)
    {
      ArrayList list = new ArrayList (col);
      list.Sort ();
      return list;
    }

    internal static void WriteNode (TextWriter writer, int indent, string elementKey, object val)
    {
      WriteNode (writer, indent, elementKey, val, false, null, true);
    }

    /// <summary>
    /// Writes one value at the given tab indent. A node produces an opening tag with its sorted
    /// attributes, then its child nodes, then its other entries, then a closing tag. A sequence
    /// produces one element per node item, with no wrapper. FileData and primitive values each
    /// produce a single-line element.
    /// </summary>
    internal static void WriteNode (TextWriter writer, int indent, string elementKey, object val, bool writeNS, string ver, bool includeFiles)
    {
      const string openElem = "<";
      const string closeElem = "/";
      const string closeSymb = ">";

      bool useClose = false;
      
      if (val is XmlInfoSet)
      {
        XmlInfoSet node = (XmlInfoSet)val;

        bool hasClose = false;

        if (elementKey == null || elementKey == "")
          hasClose = true;

        // An empty or null elementKey, or a node whose Name is an attribute key, writes no tags of
        // its own; only the node's content is written.
        if (!hasClose && !IsAttribute (node.Name))
              writer.Write ("".PadLeft (indent, '\t') + openElem + elementKey);
      
        if (writeNS && ver != null)
        {        
          // The namespace is the schema URI with ".version." and the version added. For example,
          // URI "urn:x" and version "2" give xmlns="urn:x.version.2". The node must have a schema
          // in this case.
          writer.Write (" xmlns=\"" + node.Schema.Uri + ".version." + ver + "\"");

          if (node.Schema.ReferencedSchemas != null)
          {
            foreach (Schema.SchemaReference schemaRef in node.Schema.ReferencedSchemas)
              writer.Write (" xmlns:" + schemaRef.Prefix + "=\"" + schemaRef.SchemaUri + "\"");
          }
        }

        useClose = node.lookup.Count > 0;
                      
        bool bHasNonattributes = false;

        foreach (string elem in Sort (node.lookup.Keys))
        {
          if (IsAttribute (elem))
          {
            // Attributes with null values are left out. The others are written as name = "value",
            // with XmlValue encoding the value.
            if (node.lookup [elem] != null)
              writer.Write (" " + GetNameOfAttribute (elem) + " = \"" + XmlValue (node.lookup [elem]) + "\"");
          }
          else bHasNonattributes = true;
        }

        if (!hasClose && !IsAttribute (node.Name))
          writer.Write (closeSymb);
      
        if (bHasNonattributes) 
          writer.Write (Environment.NewLine);
          
        bool isSimpleElement = true;
        HybridDictionary alreadyDone = new HybridDictionary ();

        ArrayList complexNodes = new ArrayList ();
        ArrayList primitiveKeys = new ArrayList ();

        // node.Keys is the same key collection as lookup. Attribute keys also land in
        // primitiveKeys but are filtered out below by IsAttribute. The resulting order is:
        // attributes, then child nodes, then all other entries, each group sorted.
        foreach (string elem in Sort (node.Keys))
        {
          object o = node [elem];
          string tag = elem;
          if (o is IDataSourceNode)
            complexNodes.Add (o);
          else
          {
            primitiveKeys.Add (tag);
          }
        }
        
        foreach (IDataSourceNode val2 in complexNodes)
          WriteNode (writer, indent + 1, val2.Name, val2);

        foreach (string elem in primitiveKeys)
        {
          if (!alreadyDone.Contains (elem))
          {
            alreadyDone.Add (elem, elem);

            if (!IsAttribute (elem))
            {
              object el = node.lookup [elem];

              if (isSimpleElement && (el == null || !el.GetType ().IsPrimitive))
              {
                isSimpleElement = false;
              }

              // This clears the bytes on the stored FileData object itself. The attachment content
              // is gone from the node afterwards, not only from the output.
              if (el is FileData && !includeFiles)
                ((FileData) el).Bytes = new byte [0];

              // Null values produce no element at all.
              if (el != null)
                WriteNode (writer, indent + 1, elem, el);
            }

          }
        }

        // The closing tag is indented when the node has any entry. An empty node closes right
        // after its opening tag, as in <a></a>.
        string garbage1 = (useClose ? ("".PadLeft (indent, '\t')) : "");

        if (!hasClose && !IsAttribute (node.Name))
          writer.WriteLine (garbage1 + openElem + closeElem + elementKey + closeSymb);
      }
      else if (val is IDataSourceSequence)
      {
        // Each node item becomes its own element named elementKey, so a sequence stored under
        // "item" writes repeated <item> elements. Non-node items are written as bare text, each
        // followed by a space.
        IDataSourceSequence nodes = (IDataSourceSequence)val;

        var list = new ArrayList ((ICollection)nodes);

        XmlInfoSet node2 = new XmlInfoSet ();

        foreach (var obj in list)
        {
          if (obj is IDataSourceNode)
          {
            WriteNode (writer, indent + 1, elementKey, (XmlInfoSet) obj);
          }
          else
          {
            if (obj != null)
            {
              writer.Write (XmlValue (obj));
              writer.Write (" ");
            }
          }
        }

        useClose = true;
      }
      else if (val is FileData)
      {
        // The attachment is turned into a string and then written like any primitive element.
        FileData fd = val as FileData;
        val = fd.ConvertToString ();

        writer.Write ("".PadLeft (indent, '\t') + openElem + elementKey);
        string value = val is DateTime ? XmlValue ((DateTime) val) : XmlValue (val);

        writer.WriteLine (closeSymb + (val == null ? "": value) + openElem + closeElem + elementKey + closeSymb);
      }
      else
      {
        writer.Write ("".PadLeft (indent, '\t') + openElem + elementKey);
        string value = val is DateTime ? XmlValue ((DateTime) val) : XmlValue (val);
        writer.WriteLine (closeSymb + (val == null ? "": value) + openElem + closeElem + elementKey + closeSymb);
      }
    }

    /// <summary>
    /// Writes each entry of this node at the given indent.
    /// </summary>
    /// <param name="writer"></param>
    public void WriteNodes (TextWriter writer, int indent) 
    {
      // Writes the entries in hash table order, not sorted, and with no wrapping element.
      foreach (DictionaryEntry de in lookup)
        WriteNode (writer, indent, de.Key.ToString (), de.Value);
    }

    /// <summary>
    /// Returns the value of the first primary-key field. The node's element must have a type in its
    /// schema.
    /// </summary>
    public static object GetNodeKey (IDataSourceNode node)
    {
      Schema.ComplexType ctype = node.Schema.FindElement (node.SchemaElementName);

      return node.GetChildData (ctype.PrimaryKey.Field1);
    }

    /// <summary>
    /// Builds a node of the same type that holds the primary key and each changed field. A changed
    /// child that supports IChanges contributes its own change set, without resetting it. Returns
    /// null when the type has no primary key field. A node with nothing changed still yields its
    /// key.
    /// </summary>
    public IDataSource GetChanges (bool reset)
    {
      XmlInfoSet changes = new XmlInfoSet (Schema, SchemaElementName);

      Schema.ComplexType ctype = Schema.FindElement (SchemaElementName);
      if (ctype.PrimaryKey.Field1 == null)
        return null;

      changes [ctype.PrimaryKey.Field1] = GetNodeKey (this);

      if (changedFields != null)
      {
        object obj;
        // Values equal keys here, because Add stores each changed key under itself.
        foreach (string s in changedFields.Values)
        {
          obj = this [s];
          if (obj is IChanges)
            obj = ((IChanges) obj).GetChanges (false);

          changes [s] = obj;
          // The path is copied only when at least one changed field exists.
          changes.path = Path; // copy the path from this to the changeset
        }
      }

      if (reset)
      {
        // Turning tracking off and then on again clears isNewNode and changedFields on this node
        // and on every IChanges value below it, and leaves tracking on.
        SetTrackChangesDeep (false);
        SetTrackChangesDeep (true);
      }

      return changes;
    }

    #endregion

    public void Add (object key, object val)
    {
      Add (key.ToString (), val, false);
    }

    /// <summary>
    /// With tracking on, the key is recorded before any "@" prefix is added, and tracking is also
    /// turned on for the value. If the key already exists, a node or sequence value is appended to
    /// a sequence under that key; any other value is not stored. To replace a value, use the
    /// indexer, which removes the key first. A new key is converted to its schema type when needed,
    /// so "7" stored in an Int32 field becomes 7.
    /// </summary>
    public void Add (string key, object val, bool isAttribute)
    {
      if (trackChanges)
      {
        if (changedFields == null)
          changedFields = new HybridDictionary ();

        // The key is recorded even when the value ends up not being stored.
        changedFields [key] = key;

        if (val is IChanges)
          ((IChanges) val).TrackChanges = true;
      }

      // The child's Name becomes the key without the attribute prefix.
      if (val is XmlInfoSet)
        ((XmlInfoSet)val).Name = key;

      IDataSourceNode child = val as IDataSourceNode;

      if (isAttribute)
        key = ZenriNex.XmlInfoSet.AttributeID + key;

      if (lookup.Contains (key))
      {
        if (val is IDataSource)
        {
          // The sequence's item type comes from the new child's element name, or is null for
          // values that are not nodes.
          XmlSequence list = FindOrCreateArray (key, child == null ? null : child.SchemaElementName);
          list.Add (val);
        }
      }
      else
      {
        if (DocumentSchema != null)
        {
          Schema.ComplexType parentStruct = null;

          if (cache_CType != null && cache_CTypeName == SchemaElementName)
          {
            parentStruct = cache_CType;
          }

          else
          {
            cache_CType = DocumentSchema.FindElement (SchemaElementName);
            cache_CTypeName = SchemaElementName;
            parentStruct = cache_CType;
          }

          Schema.ElementField ef = parentStruct.FindField (key);

          if (ef != null)
          {
            if (ef.IsTypePrimitive)
            {
              // FileData and null values are stored as they are. A failed conversion throws an
              // ApplicationException that names the field.
              if (val != null && !(val is FileData) && val.GetType () != ef.PrimitiveDataType)
              {
                try
                {
                  val = AppSharp.XAML.Compiler.Coerce (val, ef.PrimitiveDataType, true); 
                }
                catch (Exception ex)
                {
                  throw new ApplicationException ("Unable to convert field " + key + " because: " + ex.Message);
                }
              }
            }
          }
        }

        lookup [key] = val;
      }
    }

    /// <summary>
    /// Reading a missing key returns null. Writing removes the key and then adds the value, so the
    /// value (or sequence) there is replaced rather than appended to, and tracking and conversion
    /// apply.
    /// </summary>
    public object this [string key]
    {
      get
      {
        return lookup [key];
      }
      set
      {
        Remove (key);
        Add (key, value);
      }
    }

    public void Add (string key, object val)
    {
      Add (key, val, false);
    }

    public XmlSequence GetKeyList ()
    {
      return new XmlSequence (lookup.Keys);
    }

    /// <summary>
    /// Returns null for a missing key. A value that is not an XmlSequence makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public XmlSequence GetList (string key)
    {
      return (XmlSequence)lookup [key];
    }

    /// <summary>
    /// Writes XML with no declaration and no namespace, with file data included.
    /// </summary>
    public override string ToString ()
    {
      StringWriter st = new StringWriter ();
      WriteToTextWriter (st);
      return st.ToString ();
    }

    public string Render (bool includeFileData)
    {
      StringWriter st = new StringWriter ();
      WriteNode (st, 0, Name, this, false, null, includeFileData);
      return st.ToString ();
    }

    /// <summary>
    /// With includeDefaultValues, each schema field that is unset but has a default is written
    /// with that default; the node itself is left unchanged.
    /// </summary>
    public string Render (bool includeFileData, bool includeDefaultValues)
    {
      // The defaults are written straight into the clone's table, so the node itself and its
      // tracking are not touched. GetDefaults has already converted them to their field types, and
      // only unset fields get one.
      if (!includeDefaultValues || Schema == null)
        return Render (includeFileData);
      XmlInfoSet copy = (XmlInfoSet) Clone ();
      foreach (DictionaryEntry de in GetDefaults (this, false))
        copy.InternalLookup [de.Key] = de.Value;
      return copy.Render (includeFileData);
    }

    /// <summary>
    /// Sequence items are flattened into the result one by one. For example, {a:1, b:[x,y]} gives
    /// 1, x and y, in hash table order.
    /// </summary>
    public System.Collections.ICollection Values
    {
      get
      {
        XmlSequence collected = new XmlSequence ();

        foreach (string key in lookup.Keys)
          if (lookup [key] is IDataSourceSequence)
          {
            foreach (object child in (IDataSourceSequence)lookup [key])
            {
              collected.Add (child);
            }
          }
          else
          collected.Add (lookup [key]);

        return collected;
      }
    }

    public ICollection Keys
    {
      get
      {
        return lookup.Keys;
      }
    }

    /// <summary>
    /// If the key holds something other than a sequence, that value is replaced by a new
    /// XmlSequence with this node's schema, and the old value becomes its first item. For example,
    /// node A under "item", followed by node B, gives [A, B]. An existing sequence is returned as
    /// it is.
    /// </summary>
    private XmlSequence FindOrCreateArray (string str, string itemName)
    {
      object obj = lookup [str];

      if ((obj as IDataSourceSequence) == null)
      {
        lookup.Remove (str);
        XmlSequence list = new XmlSequence (true);
        list.Schema = this.Schema;
        list.SchemaElementName = itemName;
        lookup.Add (str, list);
        list.Add (obj);
      }

      return (XmlSequence)lookup [str];
    }

    public bool Contains (string str)
    {
      return lookup.Contains (str);
    }

    public bool IsReadOnly
    {
      get 
      { 
        return false; 
      }
    }

    public IEnumerable GetDictionaryEnumerable ()
    {
      return (lookup);
    }

    /// <summary>
    /// Removes the field without recording a change. A missing key is ignored.
    /// </summary>
    public void Remove (object key)
    {
      object old = lookup [key];

      lookup.Remove (key);
    }

    public bool Contains (object key)
    {
      return lookup.Contains (key);
    }

    /// <summary>
    /// Empties the node without recording any change.
    /// </summary>
    public void Clear ()
    {
      lookup.Clear ();
    }

    public bool IsFixedSize
    {
      get
      {
        return false;
      }
    }

    public bool IsSynchronized
    {
      get
      {
        return false;
      }
    }


    /// <summary>
    /// Enumerating the node directly yields one item, the node itself, so it can be used as a
    /// one-item sequence. To walk its fields, use GetDictionaryEnumerable.
    /// </summary>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
    {
      XmlSequence xa = new XmlSequence ();
      xa.Add (this);
      System.Collections.IEnumerable enu = xa as System.Collections.IEnumerable;
      return enu.GetEnumerator ();
    }
    #endregion

    #endregion

    #region IDataSourceNode Members

    public object GetChildData (string name)
    {
      return this [name];
    }

    public object GetChild (string name, bool allInstances)
    {
      return this [name];
    }

    #endregion

    #region IChanges Members

    

    /// <summary>
    /// Off by default. Add records changes only while this is true.
    /// </summary>
    private bool trackChanges = false;
    public bool TrackChanges
    {
      get
      {
        return trackChanges;
      }
      set
      {
        trackChanges = value;
      }
    }

    /// <summary>
    /// changedFields must exist first; it does after SetTrackChangesDeep or a tracked Add. Before
    /// that, reading this property throws NullReferenceException.
    /// </summary>
    public string[] ChangedFields
    {
      get
      {
        return (new System.Collections.ArrayList (changedFields.Keys).ToArray (typeof (string)) as string[]);
      }
    }

    /// <summary>
    /// The change record is reset whether tracking is turned on or off. The call is passed down to
    /// every direct value that supports IChanges.
    /// </summary>
    public void SetTrackChangesDeep (bool track)
    {
      trackChanges = track;
      isNewNode = false;
      changedFields = new HybridDictionary ();

      foreach (DictionaryEntry de in GetDictionaryEnumerable ())
        if (de.Value is IChanges)
          ((IChanges)de.Value).SetTrackChangesDeep (track);
    }

    #endregion

    /// <summary>
    /// Removes every entry whose key is not a field of the node's schema type, including attribute
    /// keys the type does not list. Keys are collected first because removing them during the key
    /// enumeration would throw. The node must have a schema.
    /// </summary>
    public void Clean ()
    {
      ArrayList entriesToRemove = new ArrayList ();

      foreach (string key in lookup.Keys)
      {
        if (!Schema.FindElement (SchemaElementName).Fields.Contains (key))
          entriesToRemove.Add (key);
      }

      foreach (string key in entriesToRemove)
      {
        lookup.Remove (key);
      }
    }

    /// <summary>
    /// For each foreign-link field whose string value has no path part, the value is compiled as a
    /// path expression and given keys. It is then queried in a new session, and the field is
    /// replaced by a link built from the found object's title and the path text. Values that
    /// already have a path, and values that are not strings, are left unchanged.
    /// </summary>
    public static void ResolveForeignLinks (IQueryEngineHost host, IQuerySourceSession src, IDataSourceNode obj)
    {
      Schema.ComplexType ctype = obj.Schema.FindElement (obj.SchemaElementName);

      foreach (Schema.ElementField ef in ctype)
      {
        if (!string.IsNullOrEmpty (ef.ForeignLink))
        {
          string objAddr = obj.GetChildData (ef.Name) as string;
          string objPath = ZenriNex.Schema.GetForeignLinkFieldPath (objAddr);

          if ((objAddr != null) && ((objPath == null) || (objPath == "")))
          {
            CPathExpression cpath = CPathExpression.Compile (objAddr);
            cpath.EnsurePathHasKeys (host, src, false, true);
            
            IDataSourceNode linkedObject = host.RunSnapshotQueryNode (src.StartSession (), cpath, null);

            string linkedTitle = GetTitle (linkedObject);
          
            obj.InternalSet (ef.Name, ZenriNex.Schema.MakeForeignLinkField (linkedTitle, cpath.ToString ()));
          }
        }
      }
    }

    /// <summary>
    /// A copy of this node whose text values keep only printable characters, tabs and line
    /// breaks.
    /// </summary>
    public XmlInfoSet RemoveNonPrintables ()
    {
      // Works on a clone, so the node itself is not changed. Only string values are filtered. For
      // example, "a", a bell character, "b", then a line feed becomes "ab" followed by the line
      // feed.
      XmlInfoSet copy = (XmlInfoSet) Clone ();
      foreach (DictionaryEntry de in InternalLookup)
      {
        string str = de.Value as string;
        if (str == null)
          continue;
        System.Text.StringBuilder sb = new System.Text.StringBuilder ();
        foreach (char c in str)
          if (!char.IsControl (c) || c == '\t' || c == '\r' || c == '\n')
            sb.Append (c);
        copy.InternalLookup [de.Key] = sb.ToString ();
      }
      return copy;
    }

    /// <summary>
    /// The new node has no schema, so values are stored without conversion. Keys are converted with
    /// ToString, and tracking is off.
    /// </summary>
    public static IDataSourceNode FromDictionary (IDictionary parameters)
    {
      XmlInfoSet xis = new XmlInfoSet ();
      
      foreach (DictionaryEntry param in parameters)
      {
        xis [param.Key.ToString ()] = param.Value;
      }

      return xis;
    }

    #region ISupportsSaxda Members

    IDataSource ISupportsSaxda.ExportData ()
    {
      return ExportData ();
    }

    /// <summary>
    /// Replaces this node's contents with the imported node's fields.
    /// </summary>
    void ISupportsSaxda.ImportData (IDataSource data)
    {
      ImportData (data as IDataSourceNode);
    }

    #endregion
  }
}
