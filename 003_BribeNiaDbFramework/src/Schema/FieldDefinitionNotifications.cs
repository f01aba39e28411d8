/*
 * Gives typed access to one FieldDefinitionNotifications record kept in an XmlInfoSet storage.
 * Property getters read storage by field name and turn null or DBNull into a default. Setters
 * write the value and call ChangedField, which marks the record Modified and records the field
 * name in a Hashtable kept under a reserved key in the same storage. GetChanges uses that table to
 * build a copy that holds only the changed values, and ImportData fills the set of present fields
 * that IsPresent reads. Nested classes give typed field names, a query request helper and equality
 * predicate text for each field.
 */
namespace BribeNia.DbFramework.Schema
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using Radeo.Utilities;
   using Utility = Radeo.Utilities.Utility;
   using ZenriNex;
   using ZenriNex;
   using System.Runtime.CompilerServices;
   using System.ComponentModel;
   using System.Xml.Serialization;

   //
   //	FieldDefinitionNotifications type
   //
   [CeliumGeneratedAttribute]
   [XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionNotifications")]
   public class FieldDefinitionNotifications : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionNotifications
   {
	   //------------------------------------------------------
	   // FieldDefinitionNotifications Constructors
	   //------------------------------------------------------

	   public FieldDefinitionNotifications(IApplicationRepository app)
	   {
		   // Storage is created before Schema and element name are set, because both properties
		   // write into it.
		   storage = new XmlInfoSet();
		   host = app.Host;
		   // The schema is looked up through the app's host under the same namespace as the
		   // XmlType attribute.
		   Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		   this.SchemaElementName = "FieldDefinitionNotifications";
		   this.App = app;
	   }
	   public FieldDefinitionNotifications(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
	   {
		   storage = new XmlInfoSet();
		   Schema = schema;
		   // The element name comes from the complex type, which lets GetChanges pass a
		   // FindElement result here.
		   this.SchemaElementName = ctype.Name;
	   }
	   public FieldDefinitionNotifications() :base()
	   {
	             
	   }
	   public FieldDefinitionNotifications(IDataSource source)
		   : this(source, true)
	   {
	   }

	   public FieldDefinitionNotifications(IDataSource source, bool copy)
	   {
		   // Storage must exist before ImportData, which reads this.Schema while it builds its
		   // copy.
		   storage = new XmlInfoSet();
		   this.ImportData(source, copy);
		   // Schema and element name are copied from the source after the import, so the source
		   // must implement IProvidesSchema or these casts throw.
		   this.Schema = ((IProvidesSchema)source).Schema;
		   this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
	   }

	   public FieldDefinitionNotifications GetChanges()
	   {
		   // The result has the same schema and element but holds only what is copied below.
		   FieldDefinitionNotifications retVal = new FieldDefinitionNotifications(this.Schema, this.Schema.FindElement(this.SchemaElementName));
		   retVal.ChangesOnly = true;
		   // An unchanged record yields an empty result.
		   if (this.ChangeStatus == ChangeStatus.NoChange)
			   return retVal;
		   // Only fields named in the changed-field table are copied. The status entry is written
		   // by the ChangeStatus setter, not by ChangedField, so it is not copied. Example: after
		   // only Title is set, the result holds Title alone.
		   if (storage.Contains(ChangedFieldsID))
		   {
			   Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			   foreach (string field in changedFields.Keys)
			   {
				   retVal.storage[field] = storage[field];
			   }
			   return retVal;
		   }
		   else
			   return retVal;
	   }

	   public ChangeStatus ChangeStatus
	   {
		   get
		   {
			   // Status is kept in storage under a reserved key, and a record that was never
			   // stamped reads as NoChange.
			   if (!storage.Contains("___ChangeStatus"))
				   return ChangeStatus.NoChange;
			   return (ChangeStatus)storage["___ChangeStatus"];
		   }
		   set
		   {
			   storage["___ChangeStatus"] = value;
		   }
	   }

	   IDataSource ISupportsSaxda.ExportData()
	   {
		   return base.ExportData();
	   }

	   /// <summary>
	   /// Reserved storage key for the Hashtable of changed field names.
	   /// </summary>
	   private const string ChangedFieldsID = "___ChangedFields";

	   /// <summary>
	   /// Set to true on results of GetChanges.
	   /// </summary>
	   public bool ChangesOnly;
	   /// <summary>
	   /// Names of fields found in imported data. Only ImportData fills it, property setters never
	   /// do, and it is never cleared, so entries from an earlier import stay.
	   /// </summary>
	   private Hashtable initializedFields = new Hashtable();
	   private IQueryEngineHost host;

	   //	Determine whether the fields is populated
	   public bool IsPresent(BaseField field)
	   {
		   return IsPresent((string)field);
	   }

	   //	Determine whether the fields is populated
	   public bool IsPresent(string fieldName)
	   {
		   // Example: a Title set through its property but absent from imported data returns
		   // false.
		   return initializedFields.Contains(fieldName);
	   }

	   public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
	   {
		   // Looks up the schema through the host on every call; nothing is cached.
		   return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionNotifications");
	   }

	   public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	   {
		   return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionNotifications").FindField(fieldName);
	   }

	   public override void ImportData(IDataSource data, bool copyData)
	   {
		   // Only a single node can be imported; anything else throws.
		   if (!(data is IDataSourceNode)) throw new InvalidCastException();
		   if (copyData)
		   {
			   // The copy takes this object's current schema and element name, and the import is
			   // given the changed-fields key.
			   XmlInfoSet xmlData = new XmlInfoSet();
			   xmlData.Schema = this.Schema;
			   xmlData.SchemaElementName = SchemaElementName;
			   xmlData.ImportData(data as IDataSourceNode, ChangedFieldsID);
			   storage = xmlData;
		   }
		   else
		   {
			   // Without copying, the caller's object becomes the storage, so edits are shared,
			   // and it must be an XmlInfoSet or the cast throws.
			   storage = (XmlInfoSet)data;
		   }
		   // Walks the fields of the source's own schema element and marks each one whose child
		   // data is not null.
		   foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
		   {
			   if (data.GetChildData(field.Name) != null)
				   this.initializedFields[field.Name] = true;
		   }
	   }

	   public override Schema Schema
	   {
		   get { return storage.Schema; }
		   set { storage.Schema = value; }
	   }

	   public override string SchemaElementName
	   {
		   get { return storage.SchemaElementName; }
		   set { storage.SchemaElementName = value; }
	   }

	   public override void ChangedField(string fieldName)
	   {
		   // Every field change sets the status to Modified, which replaces an earlier Inserted or
		   // Deleted stamp.
		   ChangeStatus = ChangeStatus.Modified;
		   // The table is created lazily, and a missing entry is handled whether it reads as null
		   // or as DBNull.
		   if ((this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null))
		   {
			   this.storage[ChangedFieldsID] = new Hashtable();
		   }
		   Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
		   // Keyed by field name, so repeated changes to one field record it only once.
		   changedFields[fieldName] = true;
	   }

	   public FieldDefinitionNotificationsTypeServices Services(IApplicationRepository app)
	   {
		   // Returns a new services object on each call.
		   return new FieldDefinitionNotificationsTypeServices(app.Host);
	   }

	   	//
		//	Name property accessors
		//
	   public string Name
	   {
		   get
		   {
			   object data = storage["Name"];
			   // Absent and empty values both read as an empty string; IsPresent tells them apart
			   // only for imported data.
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["Name"] = value;
			   // ChangedField runs after every write without comparing values, so setting the same
			   // value still marks the record Modified.
			   ChangedField("Name");
		   }
	   }

		//
		//	Title property accessors
		//
	   public string Title
	   {
		   get
		   {
			   object data = storage["Title"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["Title"] = value;
			   ChangedField("Title");
		   }
	   }

		//
		//	EventType property accessors
		//
	   public NotificationEventTypes EventType
	   {
		   get
		   {
			   object data = storage["EventType"];
			   // Missing data reads as ScriptOnly. Stored text is parsed by name, and a name not
			   // in the enum makes Enum.Parse throw.
			   if (data == null || data == DBNull.Value) return NotificationEventTypes.ScriptOnly;
			   return ((NotificationEventTypes) Enum.Parse(typeof(NotificationEventTypes), data.ToString()));
		   }
		   set
		   {
			   // Stored as the enum name, so ScriptOnly is stored as the text "ScriptOnly", which
			   // the getter parses back.
			   storage["EventType"] = value.ToString();
			   ChangedField("EventType");
		   }
	   }

		//
		//	Condition property accessors
		//
	   public string Condition
	   {
		   get
		   {
			   object data = storage["Condition"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["Condition"] = value;
			   ChangedField("Condition");
		   }
	   }

		//
		//	Description property accessors
		//
	   public string Description
	   {
		   get
		   {
			   object data = storage["Description"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["Description"] = value;
			   ChangedField("Description");
		   }
	   }

		//
		//	_CreatedBy property accessors
		//
	   public string _CreatedBy
	   {
		   get
		   {
			   object data = storage["_CreatedBy"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["_CreatedBy"] = value;
			   ChangedField("_CreatedBy");
		   }
	   }

		//
		//	_CreatedDate property accessors
		//
	   public DateTime _CreatedDate
	   {
		   get
		   {
			   object data = storage["_CreatedDate"];
			   // Missing data reads as Utility.NullDate; otherwise the stored object must already
			   // be a DateTime or the cast throws.
			   if (data == null || data == DBNull.Value) return Utility.NullDate;
			   return (DateTime)data;
		   }
		   set
		   {
			   storage["_CreatedDate"] = value;
			   ChangedField("_CreatedDate");
		   }
	   }

		//
		//	_ModifiedBy property accessors
		//
	   public string _ModifiedBy
	   {
		   get
		   {
			   object data = storage["_ModifiedBy"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["_ModifiedBy"] = value;
			   ChangedField("_ModifiedBy");
		   }
	   }

		//
		//	_ModifiedDate property accessors
		//
	   public DateTime _ModifiedDate
	   {
		   get
		   {
			   object data = storage["_ModifiedDate"];
			   // Same rule as _CreatedDate: NullDate when missing, and a boxed DateTime otherwise.
			   if (data == null || data == DBNull.Value) return Utility.NullDate;
			   return (DateTime)data;
		   }
		   set
		   {
			   storage["_ModifiedDate"] = value;
			   ChangedField("_ModifiedDate");
		   }
	   }

		//
		//	ID property accessors
		//
	   public string ID
	   {
		   get
		   {
			   object data = storage["ID"];
			   if (data == null || data == DBNull.Value) return "";
			   return (string)data;
		   }
		   set
		   {
			   storage["ID"] = value;
			   ChangedField("ID");
		   }
	   }

	   void ISupportsSaxda.ImportData(IDataSource data)
	   {
		   base.ImportData(data);
	   }

		//
		// QueryRequest (local version of QueryRequestDetails)
		//
	   [CeliumGeneratedAttribute]
	   public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	   {
		   public void AddField(BaseField field, AggregateType aggType)
		   {
			   // Fields is copied into a list, extended and written back as a new array, and a
			   // null Fields starts empty. Example: two existing references become three, the last
			   // carrying the given aggregate.
			   List<FieldReference> fields = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
			   // The field name comes from BaseField's implicit conversion to string.
			   FieldReference fRef = new FieldReference((string)field);
			   fRef.AggregateType = aggType;
			   fields.Add(fRef);
			   this.Fields = fields.ToArray();
		   }
	   }

		//
		//	Typesafe base field class
		//
	   [CeliumGeneratedAttribute]
	   public class BaseField
	   {
		   private string field;
		   public BaseField(string field)
		   {
			   this.field = field;
		   }
		   public static implicit operator string(BaseField bf)
		   {
			   // Converting a null BaseField throws NullReferenceException, because this line
			   // dereferences bf.
			   return bf.field;
		   }
	   }

		//
		//	Name field class
		//
	   [CeliumGeneratedAttribute]
	   public class NameField : BaseField
	   {
		   /// <summary>
		   /// This subclass, like each field class after it, adds no behavior and only gives the
		   /// field its own type.
		   /// </summary>
		   public NameField(string a) : base(a) { }
	   }

		//
		//	Title field class
		//
	   [CeliumGeneratedAttribute]
	   public class TitleField : BaseField
	   {
		   public TitleField(string a) : base(a) { }
	   }

		//
		//	EventType field class
		//
	   [CeliumGeneratedAttribute]
	   public class EventTypeField : BaseField
	   {
		   public EventTypeField(string a) : base(a) { }
	   }

		//
		//	Condition field class
		//
	   [CeliumGeneratedAttribute]
	   public class ConditionField : BaseField
	   {
		   public ConditionField(string a) : base(a) { }
	   }

		//
		//	Description field class
		//
	   [CeliumGeneratedAttribute]
	   public class DescriptionField : BaseField
	   {
		   public DescriptionField(string a) : base(a) { }
	   }

		//
		//	_CreatedBy field class
		//
	   [CeliumGeneratedAttribute]
	   public class _CreatedByField : BaseField
	   {
		   public _CreatedByField(string a) : base(a) { }
	   }

		//
		//	_CreatedDate field class
		//
	   [CeliumGeneratedAttribute]
	   public class _CreatedDateField : BaseField
	   {
		   public _CreatedDateField(string a) : base(a) { }
	   }

		//
		//	_ModifiedBy field class
		//
	   [CeliumGeneratedAttribute]
	   public class _ModifiedByField : BaseField
	   {
		   public _ModifiedByField(string a) : base(a) { }
	   }

		//
		//	_ModifiedDate field class
		//
	   [CeliumGeneratedAttribute]
	   public class _ModifiedDateField : BaseField
	   {
		   public _ModifiedDateField(string a) : base(a) { }
	   }

		//
		//	ID field class
		//
	   [CeliumGeneratedAttribute]
	   public class IDField : BaseField
	   {
		   public IDField(string a) : base(a) { }
	   }


	   //--------------------------------------------------
	   //	Predicate class definitions
	   //--------------------------------------------------

		// Setup the predicate class
	   [CeliumGeneratedAttribute]
	   public class Predicate
	   {
		   /// <summary>
		   /// Holds the finished condition text built by Pred.
		   /// </summary>
		   public string Text;
	   }

		//
		//	SQL predicate methods
		//
	   [CeliumGeneratedAttribute]
	   public class Pred
	   {

			//	Name predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate Name(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   // Example: Name("abc") gives the text Name ="abc", with no space after the equals
			   // sign and val inserted as is; a null val throws on ToString.
			   pred.Text = string.Concat("Name =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	Title predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate Title(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("Title =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	EventType predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate EventType(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("EventType =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	Condition predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate Condition(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("Condition =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	Description predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate Description(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("Description =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	_CreatedBy predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate _CreatedBy(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("_CreatedBy =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	_CreatedDate predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate _CreatedDate(DateTime val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   // The date is written with DateTime.ToString, so its format follows the current
			   // culture.
			   pred.Text = string.Concat("_CreatedDate =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	_ModifiedBy predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate _ModifiedBy(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("_ModifiedBy =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	_ModifiedDate predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate _ModifiedDate(DateTime val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("_ModifiedDate =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }

			//	ID predicate
		   public static BribeNia.DbFramework.Schema.FieldDefinitionNotifications.Predicate ID(string val)
		   {
			   string QuoteChar = "\"";
			   Predicate pred = new Predicate();
			   pred.Text = string.Concat("ID =", QuoteChar, val.ToString(), QuoteChar);
			   return pred;
		   }
	   }

		//
		//	SQL fields local access definition
		//
	   [CeliumGeneratedAttribute]
	   public class Fields
	   {
		   /// <summary>
		   /// Each shared instance holds the same text as its property name, ready for IsPresent or
		   /// QueryRequest.AddField.
		   /// </summary>
		   public static FieldDefinitionNotifications.NameField Name = new FieldDefinitionNotifications.NameField("Name");
		   public static FieldDefinitionNotifications.TitleField Title = new FieldDefinitionNotifications.TitleField("Title");
		   public static FieldDefinitionNotifications.EventTypeField EventType = new FieldDefinitionNotifications.EventTypeField("EventType");
		   public static FieldDefinitionNotifications.ConditionField Condition = new FieldDefinitionNotifications.ConditionField("Condition");
		   public static FieldDefinitionNotifications.DescriptionField Description = new FieldDefinitionNotifications.DescriptionField("Description");
		   public static FieldDefinitionNotifications._CreatedByField _CreatedBy = new FieldDefinitionNotifications._CreatedByField("_CreatedBy");
		   public static FieldDefinitionNotifications._CreatedDateField _CreatedDate = new FieldDefinitionNotifications._CreatedDateField("_CreatedDate");
		   public static FieldDefinitionNotifications._ModifiedByField _ModifiedBy = new FieldDefinitionNotifications._ModifiedByField("_ModifiedBy");
		   public static FieldDefinitionNotifications._ModifiedDateField _ModifiedDate = new FieldDefinitionNotifications._ModifiedDateField("_ModifiedDate");
		   public static FieldDefinitionNotifications.IDField ID = new FieldDefinitionNotifications.IDField("ID");
	   }
   }
}
