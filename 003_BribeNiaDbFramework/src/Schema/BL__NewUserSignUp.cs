/*
 * Defines the sequence and entity types for BL__NewUserSignUp over ZenriNex XML storage. The
 * sequence wraps an XmlSequence with one-based indexing and stamps ChangeStatus on Add, Insert,
 * indexer assignment and Remove. Its GetChanges gathers each changed entity's changed fields into
 * a new sequence. The entity keeps its field values, its ChangeStatus and a Hashtable of changed
 * field names in one XmlInfoSet. Every string property setter writes the value and then calls
 * ChangedField, which marks the entity Modify and records the name. Fields, Pred and QueryRequest
 * turn field names into sort keys, predicate text and query field references.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Xml.Serialization;
  using System.Collections;
  using ZenriNex;
  using static ZenriNex.QuerySource;
  using static BribeNia.DbFramework.Schema.Interfaces;

  #region Sequence

  [CeliumGenerated]
  [ XmlType( TypeName="BL__NewUserSignUp", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27") ]
  public class BL__NewUserSignUpSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    private XmlSequence sequence;

    public bool ChangesOnly = false;

    public static implicit operator BL__NewUserSignUpSequence(Array arr) {
      // A null or empty array gives null, not an empty sequence.
      if (arr == null || arr.Length == 0)  return null;
      BL__NewUserSignUpSequence seq = new BL__NewUserSignUpSequence();
      seq.AddArray(arr);
      return seq;
    }


    public override XmlSequence GetSequence() {
      return sequence;
    }


    public override System.Type GetNodeType() {
      return typeof(BL__NewUserSignUp);
    }


    public BL__NewUserSignUpSequence(IApplicationRepository app) {
      // Created first because Schema and SchemaElementName forward to it.
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__NewUserSignUp";
    }


    public BL__NewUserSignUpSequence() {
      sequence = new XmlSequence();
    }

    public BL__NewUserSignUpSequence(IDataSourceSequence seq) {
      sequence = new XmlSequence(seq);
    }

    public BL__NewUserSignUpSequence(IDataSource source):this(source, true) {
    }

    public BL__NewUserSignUpSequence(IDataSource source, bool copy) {
      ImportData(source, copy);
    }

    public void Sort(bool ascDesc, BL__NewUserSignUp.BaseField field) {
      Sort(new object[] {ascDesc, (string)field});
    }

    public int Count {get {return sequence.Count;}}
    /// <summary> ISupportsSaxda method. Returns sequence</summary>
    IDataSource ISupportsSaxda.ExportData() {
      return sequence;
    }


    public override ZenriNex.IDataSourceSequence ExportData() {
      return sequence;
    }

    public void ImportData(IDataSource data) { ImportData(data, true); }

    public void ImportData(IDataSource data, bool copy) {
      if (data is IDataSourceNode) {
         // A lone node becomes a one-element XmlSequence, so a node passed with copy false still
         // passes the cast below.
         data = new XmlSequence(false, new object[] {data});
      }
      if (copy) {
        // Copying builds a new XmlSequence. Input that is not a sequence throws
        // InvalidCastException.
        if (!(data is IDataSourceSequence))  throw new InvalidCastException();
        XmlSequence xs = new XmlSequence(false);
        xs.ImportData(data as IDataSourceSequence);
        this.sequence = xs ;
      }
      else {
        // Without copy the caller's object becomes the sequence. It must be an XmlSequence or this
        // cast throws.
        this.sequence = (XmlSequence)data;
      }
    }


    public override ZenriNex.Schema Schema {
      get { return sequence.Schema; }
      set { sequence.Schema = value; }
    }

    public override string SchemaElementName {
      get { return sequence.SchemaElementName; }
      set { sequence.SchemaElementName = value; }
    }

    public BL__NewUserSignUp this[int index] { 
      get { 
        // One-based: this[1] reads sequence[0]. With copy false the entity uses the stored node
        // itself as its storage, so its setters edit this sequence's data. The node must be an
        // XmlInfoSet or the entity constructor's cast throws.
        BL__NewUserSignUp ent = new BL__NewUserSignUp(sequence[index - 1] as IDataSource, false);
        return ent;
      }
      set {
        // Marks the value Modify, then replaces the node at index - 1 with its exported data.
        value.ChangeStatus = ChangeStatus.Modify;
        sequence[index - 1] = value.ExportData();
      }
    }


    public void Add(BL__NewUserSignUp item) {
      item.ChangeStatus = ChangeStatus.New;
      sequence.Add(item.ExportData());
    }

    public BL__NewUserSignUp Find(BL__NewUserSignUp.BaseField field, object val) {
      IDataSourceNode seq = sequence.Find(field,  val) as IDataSourceNode;
      if (seq == null) return null;
      // The match is wrapped without copying, so edits made on the result land in the stored node.
      return new BL__NewUserSignUp(seq, false);
    }

    public void Insert(int position, BL__NewUserSignUp item) {
      item.ChangeStatus = ChangeStatus.New;
      // The position is used as given, with no one-based shift.
      sequence.Insert(position, item.ExportData());
    }

    public void Remove(BL__NewUserSignUp item) {
      item.ChangeStatus = ChangeStatus.Delete;
      sequence.Remove(item.ExportData());
    }

    public int IndexOf(BL__NewUserSignUp item) {
      return sequence.IndexOf(item.ExportData());
    }

    public BL__NewUserSignUpSequence GetChanges() {
      BL__NewUserSignUpSequence chgSet = new BL__NewUserSignUpSequence();
      chgSet.ChangesOnly = true;
      foreach(IDataSourceNode item in sequence) {
        // The one-argument constructor copies the node, so the loop never alters the stored data.
        BL__NewUserSignUp ent = new BL__NewUserSignUp(item);
        if (ent.ChangeStatus != ChangeStatus.None) {
          // ent.GetChanges carries only the fields named in the entity's changed-field table, and
          // Add then stamps the copy New whatever its original status was.
          chgSet.Add(ent.GetChanges());
        }
      }
      return chgSet;
    }

  }

  #endregion

  #region Entity

  [CeliumGenerated]
  [ XmlType(TypeName="BL__NewUserSignUp", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27") ]
  public class BL__NewUserSignUp : BaseNode, IProvidesSchema, ISupportsSaxda, IBL__NewUserSignUp {
    /// <summary>
    /// Storage key for the Hashtable of changed field names. The table sits in the same XmlInfoSet
    /// as the field values, beside the ___ChangeStatus entry.
    /// </summary>
    const string ChangedFieldsID = "___ChangedFields";

    public bool ChangesOnly = false;
    IQueryEngineHost host;

    /// <summary>
    /// Names of fields that had non-null data at import. Only ImportData fills it, so setters never
    /// add to it.
    /// </summary>
    private Hashtable initializedFields = new Hashtable();

    public BL__NewUserSignUp(IApplicationRepository app) {
      storage = new XmlInfoSet();
      this.host = app.Host;
      // storage is created first because Schema and SchemaElementName forward to it, and host must
      // be set before FindSchema is called.
      Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__NewUserSignUp";
      App = app;
    }

    public BL__NewUserSignUp(Schema schema, Schema.ComplexType ctype) {
      storage = new XmlInfoSet();
      // GetChanges uses this overload to start an empty entity. The element name comes from
      // ctype.Name.
      this.Schema = schema;
      this.SchemaElementName = ctype.Name;
    }

    public BL__NewUserSignUp() {
    }

    public BL__NewUserSignUp(IDataSource source):this(source, true) {
    }

    public BL__NewUserSignUp(IDataSource source, bool copy) {
      storage = new XmlInfoSet();
      this.ImportData(source, copy);
      // Schema and element name are read from source after ImportData because ImportData replaces
      // storage, and values set earlier would go with the discarded XmlInfoSet. source must
      // implement IProvidesSchema, or these casts throw InvalidCastException.
      this.Schema = ((IProvidesSchema)source).Schema;
      this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
    }

    #region ChangesOnly Members

    public BL__NewUserSignUp GetChanges() {
      // The result starts empty with this entity's schema and element, and stays empty unless
      // fields are copied below.
      BL__NewUserSignUp chg = new BL__NewUserSignUp(this.Schema, this.Schema.FindElement(SchemaElementName));
      chg.ChangesOnly = true;

      // An untouched entity, or one with no changed-field table, yields an empty change entity.
      if (ChangeStatus == ChangeStatus.None) {
        return chg;
      }
      else if (storage.Contains(ChangedFieldsID)) {
        Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
        foreach (string fieldName in changedFields.Keys) {
          // Example: after FirstName and Login are set, the table holds those two names and only
          // their values are copied. ___ChangeStatus is not among them, so chg reads None.
          chg.storage[fieldName] = storage[fieldName];
        }
        return chg;
      }
      else {
        return chg;
      }
    }

    public ChangeStatus ChangeStatus {
      get {
        // A missing entry reads as None, so storage that was never stamped counts as unchanged.
        if (!storage.Contains("___ChangeStatus"))  return ChangeStatus.None;
        return (ChangeStatus)storage["___ChangeStatus"];
      }
      set { 
        storage["___ChangeStatus"] = value;
      }
    }

    #endregion

    #region ISupportsSaxda Members

    /// <summary> ISupportsSaxda method</summary>
    IDataSource ISupportsSaxda.ExportData() {
      return base.ExportData();
    }
    #endregion

    /// <summary>Checks whether the field is present amongst the child elements</summary>
    /// <param name="field">Field name to look for</param>
    /// <returns>true, if the field is present</returns>
    public bool IsPresent(BL__NewUserSignUp.BaseField field) {
      return IsPresent((string)field);
    }

    public bool IsPresent(string fieldName) {
      // True only for fields found non-null at import. A value written through a setter does not
      // make this true.
      return (initializedFields.Contains(fieldName));
    }

    #region Declaration

    public static Schema.ComplexType GetCType(AppObjects app) {
      // The schema is looked up by its namespace id on every call.
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
        .FindElement("BL__NewUserSignUp");
    }

    public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
      return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
        .FindElement("BL__NewUserSignUp")
        .FindField(fieldName);
    }

    #endregion


    public override void ImportData(IDataSource data, bool copyData) {
      // Only nodes are accepted. A sequence throws InvalidCastException.
      if (!(data is IDataSourceNode))  throw new InvalidCastException();
      if (copyData) {
        XmlInfoSet xis = new XmlInfoSet();
        // xis takes this entity's current schema and element name. When called from the source
        // constructor these come from the freshly created storage, and that constructor sets them
        // from source afterwards.
        xis.Schema = this.Schema;
        xis.SchemaElementName = this.SchemaElementName;
        xis.ImportData(data as IDataSourceNode, ChangedFieldsID);
        storage = xis;
      }
      else {
        // Without copying, the node itself becomes storage. It must be an XmlInfoSet, and this
        // entity then shares and edits it.
        storage = (XmlInfoSet)data;
      }

      // Presence is judged against the source's own schema element, and each field whose child
      // data is not null is marked. Entries from an earlier import are not cleared.
      foreach(Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) { 
        if (data.GetChildData(field.Name) != null) { 
          initializedFields[field.Name] = true;
        }
      }
    }

    public override ZenriNex.Schema Schema {
      get { return storage.Schema; }
      set { storage.Schema = value; }
    }
    public override string SchemaElementName {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
    }

    public override void ChangedField(string fieldName) {
      // This overwrites any earlier status, New included, so an added item edited later reads
      // Modify.
      ChangeStatus = ChangeStatus.Modify;
      // The table is created lazily on the first change, when the entry is null or DBNull.
      if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
        storage[ChangedFieldsID] = new Hashtable();
      }
      Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
      changedFields[fieldName] = true;
    }

    /// <summary>
    /// Returns a new services object built on app.Host on every call.
    /// </summary>
    public BL__NewUserSignUpTypeServices Services(IApplicationRepository app) {
      return new BL__NewUserSignUpTypeServices(app.Host);
    }

    [CeliumGenerated]
    public class BaseField {
      private string field;
      public BaseField(string field) { this.field = field; }
      /// <summary>
      /// Lets a field object stand wherever a field-name string is expected, as in Sort and
      /// IsPresent.
      /// </summary>
      public static implicit operator string(BL__NewUserSignUp.BaseField bf) {
        return bf.field;
      }
    }
    
    #region Fields

    /// <summary>Accessor method for Login</summary> 
    public string Login {
      get {
        object o = storage["Login"];
        // A missing or DBNull value reads as an empty string, so through this getter it can't be
        // told apart from a stored empty string.
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        // The value is stored first, then ChangedField records the name and marks the entity
        // Modify.
        storage["Login"] = value;
        ChangedField("Login");
      }
    }

    [CeliumGenerated]
    public class LoginField: BaseField {
      public LoginField(string a): base(a) {}
    }

    /// <summary>Accessor method for FirstName</summary> 
    public string FirstName {
      get {
        object o = storage["FirstName"];
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        storage["FirstName"] = value;
        ChangedField("FirstName");
      }
    }

    [CeliumGenerated]
    public class FirstNameField: BaseField {
      public FirstNameField(string a): base(a) {}
    }

    /// <summary>Accessor method for LastName</summary> 
    public string LastName {
      get {
        object o = storage["LastName"];
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        storage["LastName"] = value;
        ChangedField("LastName");
      }
    }

    [CeliumGenerated]
    public class LastNameField: BaseField {
      public LastNameField(string a): base(a) {}
    }

    /// <summary>Accessor method for EnterYourEMail</summary> 
    public string EnterYourEMail {
      get {
        object o = storage["EnterYourEMail"];
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        storage["EnterYourEMail"] = value;
        ChangedField("EnterYourEMail");
      }
    }

    [CeliumGenerated]
    public class EnterYourEMailField: BaseField {
      public EnterYourEMailField(string a): base(a) {}
    }

    /// <summary>Accessor method for EnterYourEMailAgain</summary> 
    public string EnterYourEMailAgain {
      get {
        object o = storage["EnterYourEMailAgain"];
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        storage["EnterYourEMailAgain"] = value;
        ChangedField("EnterYourEMailAgain");
      }
    }

    [CeliumGenerated]
    public class EnterYourEMailAgainField: BaseField {
      public EnterYourEMailAgainField(string a): base(a) {}
    }

    /// <summary>Accessor method for ID</summary> 
    public string ID {
      get {
        object o = storage["ID"];
        if (o == null || o == DBNull.Value) {
          return "";
        }
        else {
          return (string)o;
        }
      }
      set { 
        // Like the other setters, assigning ID counts as a change, so the ID value is included in
        // GetChanges output.
        storage["ID"] = value;
        ChangedField("ID");
      }
    }

    [CeliumGenerated]
    public class IDField: BaseField {
      public IDField(string a): base(a) {}
    }


    #endregion

    #region ISupportsSaxda Members
    void ISupportsSaxda.ImportData(IDataSource a) { this.ImportData(a); }
    #endregion

    #region Query Support


    [CeliumGenerated]
    public class Predicate {
      public string Text;
    }

    [CeliumGenerated]
    public class Fields {
         /// <summary>
         /// Static field-name objects whose names match the storage keys the properties use. They
         /// can be passed to Sort, Find, IsPresent or QueryRequest.AddField.
         /// </summary>
         public static LoginField Login = new LoginField("Login");
  public static FirstNameField FirstName = new FirstNameField("FirstName");
  public static LastNameField LastName = new LastNameField("LastName");
  public static EnterYourEMailField EnterYourEMail = new EnterYourEMailField("EnterYourEMail");
  public static EnterYourEMailAgainField EnterYourEMailAgain = new EnterYourEMailAgainField("EnterYourEMailAgain");
  public static IDField ID = new IDField("ID");
  }

    [CeliumGenerated]
    public class Pred {
       public static Predicate Login(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    // Produces text such as Login ="abc", with val inserted as is between double quotes. A null
    // val throws NullReferenceException at ToString.
    pred.Text = "Login =" + q + val.ToString() + q;
    return pred;
  }
  public static Predicate FirstName(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    pred.Text = "FirstName =" + q + val.ToString() + q;
    return pred;
  }
  public static Predicate LastName(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    pred.Text = "LastName =" + q + val.ToString() + q;
    return pred;
  }
  public static Predicate EnterYourEMail(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    pred.Text = "EnterYourEMail =" + q + val.ToString() + q;
    return pred;
  }
  public static Predicate EnterYourEMailAgain(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    pred.Text = "EnterYourEMailAgain =" + q + val.ToString() + q;
    return pred;
  }
  public static Predicate ID(string val) {
    string q = "\"";
    Predicate pred = new Predicate();
    pred.Text = "ID =" + q + val.ToString() + q;
    return pred;
  }
  
    }
    #endregion

    [CeliumGenerated]
    public class QueryRequest : QueryRequestDetails {
      public void AddField(BL__NewUserSignUp.BaseField field, ZenriNex.AggregateType aggType) {
        // Allocate QueryFields
        System.Collections.Generic.List<FieldReference> l = (this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
        // Example: with two existing Fields, the list copies them, the new reference is appended,
        // and Fields becomes a new three-element array. Adding the same field again appends a
        // duplicate.
        FieldReference fr = new FieldReference(field);
        fr.AggregateType = aggType;
        l.Add(fr);
        this.Fields = l.ToArray();
      }

    }

  }

  #endregion
}
