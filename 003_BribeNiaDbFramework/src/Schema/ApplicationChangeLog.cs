/*
 * Wraps one change-log record held in an XmlInfoSet and exposes its fields as typed properties
 * keyed by field name. Every property setter stores the value and calls ChangedField. ChangedField
 * sets the status to Modified and records the field name in a table kept in the same storage under
 * a reserved key, and GetChanges later copies only those recorded fields into a new record.
 * ImportData either copies a source node or adopts it as storage, and it notes which schema fields
 * the source carried so IsPresent can report them. Nested classes supply field-name tokens, quoted
 * predicate text and a query request helper that appends aggregated field references.
 */
#region Using directives

using System;
using System.Xml;
using system = System;
using utl=Radeo.Utilities.Utility;
using System.Collections;
using ZenriNex;
using System.Collections.Generic;


using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;

#endregion

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
#pragma warning disable 1591
        /// <summary>
        /// ApplicationChangeLog object wrapper
        /// </summary>
        [CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationChangeLog")]
        public class ApplicationChangeLog : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationChangeLog
        {
            /// <summary>
            /// Reserved storage key for the changed-field table; it shares storage with the data
            /// fields, so a schema field with this name would collide with it.
            /// </summary>
            private const string ChangedFieldsID = "___ChangedFields";
            private IQueryEngineHost host;
            /// <summary>
            /// Names of fields found in a source during ImportData. Setters never add to it, and it
            /// is never cleared, so repeated imports accumulate names.
            /// </summary>
            private Hashtable initializedFields = new Hashtable();
            /// <summary>
            /// Set to true on records built by GetChanges.
            /// </summary>
            public bool ChangesOnly;
            /// <summary>
            /// Storage is created before Schema and SchemaElementName are set, because both setters
            /// write into it.
            /// </summary>
            public ApplicationChangeLog(IApplicationRepository app)
            {
                storage = new XmlInfoSet();
                host = app.Host;
                Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
                SchemaElementName = "ApplicationChangeLog";
                App = app;
            }
            
            /// <summary>
            /// Takes the element name from the complex type and sets no host or App; GetChanges
            /// builds its result through this constructor.
            /// </summary>
            public ApplicationChangeLog(Schema schema, Schema.ComplexType ctype)
            {
                storage = new XmlInfoSet();
                Schema = schema;
                SchemaElementName = ctype.Name;
            }
            /// <summary>
            /// Assigns no storage here.
            /// </summary>
            public ApplicationChangeLog()
            {
            }
            
            public ApplicationChangeLog(IDataSource source) : this(source, true) {}
            
            /// <summary>
            /// ImportData runs before the schema and element name are copied from the source, so
            /// those two values end up taken from the source. The source must implement
            /// IProvidesSchema, or the casts throw InvalidCastException.
            /// </summary>
            public ApplicationChangeLog(IDataSource source, bool copy)
            {
                storage = new XmlInfoSet();
                ImportData(source, copy);
                Schema = ((IProvidesSchema)source).Schema;
                SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
            }
        
            /// <summary>
            /// Returns a new record that holds only the fields named in the changed-field table,
            /// and an unchanged record yields an empty one. For example, after Version and User are
            /// set, the result holds just those two values. The status key is not copied, so the
            /// result's ChangeStatus reads None until it is set.
            /// </summary>
            public ApplicationChangeLog GetChanges()
            {
                                ApplicationChangeLog cls = new ApplicationChangeLog(Schema,Schema.FindElement(SchemaElementName));
                                cls.ChangesOnly = true;
                                if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
                                {
                                    return cls;
                                }
                // A record whose status was set directly, without any setter call, has no table
                // and falls through to the empty result.
                if (storage.Contains(ChangedFieldsID))
                {
                    Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                    foreach (string fld in changedFields.Keys)
                    {
                        cls.storage[fld] = storage[fld];
                    }
                    return cls;
                }
                return cls;
                
            }
        
            /// <summary>
            /// A missing status key reads as None; the value is stored as the enum itself, not as
            /// its name.
            /// </summary>
            public ChangeStatus ChangeStatus
            {
                get{
                    if (storage.Contains("___ChangeStatus") == false)
                        return ChangeStatus.None;
                    return (ChangeStatus)storage["___ChangeStatus"];
                }
                set{
                    storage["___ChangeStatus"] = value;
                }
            }
        
            IDataSource ISupportsSaxda.ExportData()
            {
                return ExportData();
            }
        
            /// <summary>
            /// Converts the field token to its name through BaseField's implicit string operator.
            /// </summary>
            public bool IsPresent(BaseField field)
            {
                return IsPresent((string)field);
            }
        
            /// <summary>
            /// True only for fields that some import found in its source; a value assigned through
            /// a setter does not count.
            /// </summary>
            public bool IsPresent(string fieldName)
            {
                return initializedFields.Contains(fieldName);
            }
        
            /// <summary>
            /// Resolves the schema through the host on every call; nothing is cached.
            /// </summary>
            public static Schema.ComplexType GetCType(AppObjects app)
            {
                return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationChangeLog");
            }
        
            public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
            {
                return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationChangeLog").FindField(fieldName);
            }
        
            /// <summary>
            /// The source must be a node, or InvalidCastException is thrown before storage changes.
            /// With copyData, the node is imported into a fresh XmlInfoSet tagged with the current
            /// schema and element name. Otherwise, the source object itself becomes storage, is
            /// shared with the caller, and must be an XmlInfoSet. Afterwards, each field defined
            /// for the source's element is marked present when the source holds child data for it.
            /// </summary>
            public override void ImportData(IDataSource data, bool copyData)
            {
                if ((data is IDataSourceNode) == false) {throw new InvalidCastException();}
                if (copyData)
                {
                    XmlInfoSet infoSet = new XmlInfoSet();
                    infoSet.Schema = Schema;
                    infoSet.SchemaElementName = SchemaElementName;
                    infoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
                    storage = infoSet;
                }
                else
                {
                    storage = (XmlInfoSet)data;
                }
                // The field list comes from the source's schema, not from this object's, so the
                // source must also implement IProvidesSchema.
                IProvidesSchema schemaSource = (IProvidesSchema)data;
                foreach (Schema.ElementField fieldDef in schemaSource.Schema.FindElement(schemaSource.SchemaElementName).Fields.Values)
                {
                    if (data.GetChildData(fieldDef.Name) != null)
                    {
                        // Only presence is recorded; the stored true is never read, since
                        // IsPresent only checks for the key.
                        initializedFields[fieldDef.Name] = true;
                    }
                }
            }
        
            public override Schema Schema
            {
                get{ return storage.Schema; }
                set{ storage.Schema = value; }
            }

            public override string SchemaElementName 
            { 
                get { return storage.SchemaElementName; }
                set { storage.SchemaElementName = value; } 
            }
        
            /// <summary>
            /// Every property setter calls this, even when the value is unchanged. The table is
            /// created on first use when the key holds null or DBNull. Names act as keys, so
            /// setting Version twice records it once, while setting Version and then Server records
            /// both.
            /// </summary>
            public override void ChangedField(string fieldName)
            {
                this.ChangeStatus = ChangeStatus.Modified;
                if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                {
                    storage[ChangedFieldsID] = new Hashtable();
                }
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                changedFields[fieldName] = true;
            }
            /// <summary>
            /// Builds a new services object from the host on each call.
            /// </summary>
            public ApplicationChangeLogTypeServices Services(IApplicationRepository app)
            {
                return new ApplicationChangeLogTypeServices(app.Host);
            }
            /// <summary>
            /// Date fields return utl.NullDate when the stored value is null or DBNull; a stored
            /// value of another type makes the cast throw InvalidCastException.
            /// </summary>
            public System.DateTime ReleaseDate{
                get{
                    object val = storage[ @"ReleaseDate"];
                    if (val == null || val == DBNull.Value)
                        return utl.NullDate;
                    System.DateTime retVal = (System.DateTime)val;
                    return retVal;
                    }
                set{
                    storage[ @"ReleaseDate"] = value;
                    this.ChangedField("ReleaseDate");
                    }
            }// ReleaseDate


        /// <summary>
        /// Enums are stored by name and parsed back on read, so an unknown stored name makes
        /// Enum.Parse throw ArgumentException; a missing value reads as EarlyPreview.
        /// </summary>
        public ReleaseTypes ReleaseType{
                get{
                    object val = storage[ @"ReleaseType"];
                    if (val == null || val == DBNull.Value)
                        return ReleaseTypes.EarlyPreview;
                    ReleaseTypes retVal = (ReleaseTypes)Enum.Parse(typeof(ReleaseTypes),val.ToString());
                    return retVal;
                    }
                set{
                    storage[ @"ReleaseType"] = value.ToString();
                    this.ChangedField("ReleaseType");
                    }
            }// ReleaseType


            /// <summary>
            /// String fields read as an empty string when unset, so callers cannot tell an empty
            /// value from a missing one.
            /// </summary>
            public string Version{
                get{
                    object val = storage[ @"Version"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"Version"] = value;
                    this.ChangedField("Version");
                    }
            }// Version


            public string Server{
                get{
                    object val = storage[ @"Server"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"Server"] = value;
                    this.ChangedField("Server");
                    }
            }// Server


        /// <summary>
        /// Stored by name like ReleaseType; a missing value reads as Development.
        /// </summary>
        public DeploymentType Target{
                get{
                    object val = storage[ @"Target"];
                    if (val == null || val == DBNull.Value)
                        return DeploymentType.Development;
                    DeploymentType retVal = (DeploymentType)Enum.Parse(typeof(DeploymentType),val.ToString());
                    return retVal;
                    }
                set{
                    storage[ @"Target"] = value.ToString();
                    this.ChangedField("Target");
                    }
            }// Target


            public string User{
                get{
                    object val = storage[ @"User"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"User"] = value;
                    this.ChangedField("User");
                    }
            }// User


            public string ToDoListItem{
                get{
                    object val = storage[ @"ToDoListItem"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"ToDoListItem"] = value;
                    this.ChangedField("ToDoListItem");
                    }
            }// ToDoListItem


            public string ReleaseNotes{
                get{
                    object val = storage[ @"ReleaseNotes"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"ReleaseNotes"] = value;
                    this.ChangedField("ReleaseNotes");
                    }
            }// ReleaseNotes


            /// <summary>
            /// The audit fields are stored and tracked like any other field, so setting one also
            /// marks the record Modified and puts it in the changed-field table.
            /// </summary>
            public string _CreatedBy{
                get{
                    object val = storage[ @"_CreatedBy"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"_CreatedBy"] = value;
                    this.ChangedField("_CreatedBy");
                    }
            }// _CreatedBy


            public System.DateTime _CreatedDate{
                get{
                    object val = storage[ @"_CreatedDate"];
                    if (val == null || val == DBNull.Value)
                        return utl.NullDate;
                    System.DateTime retVal = (System.DateTime)val;
                    return retVal;
                    }
                set{
                    storage[ @"_CreatedDate"] = value;
                    this.ChangedField("_CreatedDate");
                    }
            }// _CreatedDate


            public string _ModifiedBy{
                get{
                    object val = storage[ @"_ModifiedBy"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"_ModifiedBy"] = value;
                    this.ChangedField("_ModifiedBy");
                    }
            }// _ModifiedBy


            public System.DateTime _ModifiedDate{
                get{
                    object val = storage[ @"_ModifiedDate"];
                    if (val == null || val == DBNull.Value)
                        return utl.NullDate;
                    System.DateTime retVal = (System.DateTime)val;
                    return retVal;
                    }
                set{
                    storage[ @"_ModifiedDate"] = value;
                    this.ChangedField("_ModifiedDate");
                    }
            }// _ModifiedDate


            /// <summary>
            /// ID follows the same empty-string default, and setting it also records it in the
            /// changed-field table, so GetChanges includes it.
            /// </summary>
            public string ID{
                get{
                    object val = storage[ @"ID"];
                    if (val == null || val == DBNull.Value)
                        return "";
                    string retVal = (string)val;
                    return retVal;
                    }
                set{
                    storage[ @"ID"] = value;
                    this.ChangedField("ID");
                    }
            }// ID


            /// <summary>
            /// Forwards to the base class's one-argument ImportData rather than calling the
            /// two-argument override directly.
            /// </summary>
            void ISupportsSaxda.ImportData(IDataSource data)
            {
                base.ImportData(data);
            }
            
            [CeliumGeneratedAttribute]
                  public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
            {
                /// <summary>
                /// Copies the current Fields array, or starts empty when it is null, then appends
                /// one reference that carries the field name and aggregate type, and stores a new
                /// array. Two calls leave two references in call order.
                /// </summary>
                public void AddField(ApplicationChangeLog.BaseField field, AggregateType aggType)
                {
                    List<FieldReference> list = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
                    FieldReference fref = new FieldReference((string)field);
                    fref.AggregateType = aggType;
                    list.Add(fref);
                    Fields = list.ToArray();
                }
            }
        
    
            [CeliumGeneratedAttribute]
            public class BaseField
            {
                private string field;
                            public BaseField(string field)
                {
                    this.field = field;
                }
                 /// <summary>
                 /// A null token throws NullReferenceException, since the conversion reads bf.field
                 /// directly.
                 /// </summary>
                 public static implicit operator string(BaseField bf)
        {
            return bf.field;
        }
            }
        [CeliumGeneratedAttribute]
            public class ReleaseDateField : BaseField
            {
                            public ReleaseDateField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class ReleaseTypeField : BaseField
            {
                            public ReleaseTypeField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class VersionField : BaseField
            {
                  public VersionField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class ServerField : BaseField
            {
                  public ServerField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class TargetField : BaseField
            {
                            public TargetField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class UserField : BaseField
            {
                  public UserField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class ToDoListItemField : BaseField
            {
                            public ToDoListItemField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class ReleaseNotesField : BaseField
            {
                            public ReleaseNotesField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class _CreatedByField : BaseField
            {
                            public _CreatedByField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class _CreatedDateField : BaseField
            {
                            public _CreatedDateField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class _ModifiedByField : BaseField
            {
                            public _ModifiedByField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class _ModifiedDateField : BaseField
            {
                  public _ModifiedDateField(string a) : base(a) { ; }
            }
        [CeliumGeneratedAttribute]
            public class IDField : BaseField
            {
                  public IDField(string a) : base(a) { ; }
            }
        /// <summary>
        /// Holds the predicate text that Pred builds.
        /// </summary>
        [CeliumGeneratedAttribute]
            public class Predicate
        {
            public String Text;
        }
            [CeliumGeneratedAttribute]
            public class Pred
        {
            /// <summary>
            /// Each builder writes the field name, a space, an equals sign and the value in double
            /// quotes, so Version("2.1") gives the text Version ="2.1". Dates go through
            /// DateTime.ToString(), so their text follows the current culture.
            /// </summary>
            public static Predicate ReleaseDate(System.DateTime val)
            {
                string stackQuote = "\"";
                            Predicate pred = new Predicate();
                            pred.Text = "ReleaseDate =" + stackQuote + val.ToString() + stackQuote;
                            return pred;
            }
            /// <summary>
            /// ReleaseType and Target take a string, not the enum, so callers pass the stored name
            /// themselves.
            /// </summary>
            public static Predicate ReleaseType(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ReleaseType =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate Version(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Version =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate Server(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Server =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate Target(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Target =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate User(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "User =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate ToDoListItem(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ToDoListItem =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate ReleaseNotes(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ReleaseNotes =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate _CreatedBy(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate _CreatedDate(System.DateTime val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedDate =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate _ModifiedBy(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            public static Predicate _ModifiedDate(System.DateTime val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
            /// <summary>
            /// A null argument throws NullReferenceException at val.ToString().
            /// </summary>
            public static Predicate ID(string val)
            {
                string stackQuote = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + stackQuote + val.ToString() + stackQuote;
                return pred;
            }
        }
            /// <summary>
            /// Strongly typed fields
            /// </summary>
            [CeliumGeneratedAttribute]
                  public class Fields
            {
              public Fields()
              {
              }
              /// <summary>
              /// Each token's name equals the storage key its property uses, so these can be passed
              /// to IsPresent and QueryRequest.AddField.
              /// </summary>
              public static ReleaseDateField ReleaseDate = new ReleaseDateField("ReleaseDate" );
            public static ReleaseTypeField ReleaseType = new ReleaseTypeField("ReleaseType" );
            public static VersionField Version = new VersionField("Version" );
            public static ServerField Server = new ServerField("Server" );
            public static TargetField Target = new TargetField("Target" );
            public static UserField User = new UserField("User" );
            public static ToDoListItemField ToDoListItem = new ToDoListItemField("ToDoListItem" );
            public static ReleaseNotesField ReleaseNotes = new ReleaseNotesField("ReleaseNotes" );
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy" );
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate" );
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy" );
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate" );
            public static IDField ID = new IDField("ID" );
            }
        }
#pragma warning restore 1591
}
