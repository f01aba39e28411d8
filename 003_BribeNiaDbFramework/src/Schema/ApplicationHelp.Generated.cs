/*
 * Wraps one ApplicationHelp record held in an XmlInfoSet and exposes its columns as typed
 * properties. It also tracks edits so that a partial record can be produced. Every property setter
 * writes into storage and calls ChangedField, which marks the record Changed and adds the field
 * name to a hashtable kept inside storage under a reserved key. GetChanges later copies only those
 * keys into a fresh node. ImportData either copies a source node or adopts its storage, and
 * records which schema fields arrived with data so IsPresent can answer. Nested types give typed
 * field names, text predicates and a query request that builds field lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using static BribeNia.DbFramework.Schema.ApplicationHelp;

namespace BribeNia.DbFramework.Schema {
   [CeliumGenerated]
    [System.Xml.Serialization.XmlType(TypeName = "ApplicationHelp", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationHelp : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationHelp {
      /// <summary>
      /// Reserved storage key for the hashtable of edited field names. ChangedField fills it,
      /// GetChanges reads it, and ImportData passes it to XmlInfoSet.ImportData when copying.
      /// </summary>
      private const string ChangedFieldsID = "___ChangedFields";
      /// <summary>
      /// Set to true on nodes built by GetChanges, marking them as partial records.
      /// </summary>
      public bool ChangesOnly;
      IQueryEngineHost host;
      /// <summary>
      /// Names of schema fields that had non-null child data at import time. Only ImportData fills
      /// it and the property setters never do, so a field assigned after construction still reports
      /// false from IsPresent.
      /// </summary>
      Hashtable initializedFields = new Hashtable();
      /// <summary>
      /// Builds an empty record bound to the application's schema, found through the host by the
      /// fixed namespace id, and keeps the host.
      /// </summary>
      public ApplicationHelp(IApplicationRepository app) {
         storage = new XmlInfoSet();
         host = app.Host;
         this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         this.SchemaElementName = "ApplicationHelp";
         this.App = app;
      }
      /// <summary>
      /// Builds an empty record for any given schema and complex type without needing an
      /// application; GetChanges uses it to create its result.
      /// </summary>
      public ApplicationHelp(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
         storage = new XmlInfoSet();
         this.Schema = schema;
         this.SchemaElementName = ctype.Name;
      }
      public ApplicationHelp() {
      }
      /// <summary>
      /// Copies the source by default.
      /// </summary>
      public ApplicationHelp(IDataSource source) : this(source, true) {
      }
      /// <summary>
      /// ImportData runs first and installs the storage. Schema and SchemaElementName are then
      /// taken from the source and written into that storage, so they match the source whether it
      /// was copied or adopted. A source that is not an IDataSourceNode throws
      /// InvalidCastException, and so does one that is not an XmlInfoSet when copy is false.
      /// </summary>
      public ApplicationHelp(IDataSource source, bool copy) {
         storage = new XmlInfoSet();
         this.ImportData(source, copy);
         this.Schema = ((IProvidesSchema)source).Schema;
         this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
      }
      /// <summary>
      /// Returns a new node holding only the fields listed under ChangedFieldsID; after a single
      /// Text assignment that is just Text. An Unchanged record, or one with no change list, yields
      /// an empty node. The status key is not in the list, so the result's own ChangeStatus reads
      /// Unchanged.
      /// </summary>
      public ApplicationHelp GetChanges() {
         var newNode = new ApplicationHelp(Schema, Schema.FindElement(this.SchemaElementName));
         newNode.ChangesOnly = true;
         if(this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
            return newNode;
         if(this.storage.Contains(ChangedFieldsID)) {
            Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
            foreach(string key in changedFields.Keys) {
               newNode.storage[key] = this.storage[key];
            }
            return newNode;
         }
         return newNode;
      }
      /// <summary>
      /// Stored in storage under its own reserved key. A record whose status was never set reads as
      /// Unchanged.
      /// </summary>
      public ChangeStatus ChangeStatus {
         get {
            if(!this.storage.Contains("___ChangeStatus"))
               return ChangeStatus.Unchanged;
            return (ChangeStatus)this.storage["___ChangeStatus"];
         }
         set {
            this.storage["___ChangeStatus"] = value;
         }
      }
      IDataSource ISupportsSaxda.ExportData() {
         return this.ExportData();
      }
      /// <summary>
      /// Converts to the field name through BaseField's implicit string operator.
      /// </summary>
      public bool IsPresent(ApplicationHelp.BaseField field) {
          return this.IsPresent((string)field);
      }
      public bool IsPresent(string fieldName) {
          return initializedFields.Contains(fieldName);
      }

      /// <summary>
      /// This method and GetFieldDef resolve the schema through the host again on every call.
      /// </summary>
      public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHelp");
      }

      public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationHelp").FindField(fieldName);
      }

      /// <summary>
      /// With copyData true, the source is copied into a new XmlInfoSet that takes this node's
      /// current Schema and SchemaElementName. With false, this node adopts the source's storage,
      /// so later edits through this wrapper land in the source's data. In both cases
      /// initializedFields then gains each field of the source's schema element whose child data is
      /// non-null. Entries from earlier imports are kept.
      /// </summary>
      public override void ImportData(IDataSource data, bool copyData) {
          if (!(data is IDataSourceNode))
              throw new InvalidCastException();
          if (copyData) {
              XmlInfoSet tempStorage = new XmlInfoSet();
              tempStorage.Schema = this.Schema;
              tempStorage.SchemaElementName = this.SchemaElementName;
              tempStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
              this.storage = tempStorage;
          } else
              this.storage = (XmlInfoSet)data;
          foreach (ZenriNex.Schema.ElementField f in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
              if (data.GetChildData(f.Name) != null)
                  initializedFields[f.Name] = true;
      }

      /// <summary>
      /// Schema and element name live on the storage object, so replacing storage in ImportData
      /// also replaces them.
      /// </summary>
      public override ZenriNex.Schema Schema {
         get {
            return this.storage.Schema;
         }
         set {
            this.storage.Schema = value;
         }
      }
      public override string SchemaElementName {
         get {
            return this.storage.SchemaElementName;
         }
         set {
            this.storage.SchemaElementName = value;
         }
      }
      /// <summary>
      /// Overwrites any earlier status, so a record marked New or Removed becomes Changed on its
      /// next edit. The change list is created on first use, and both null and DBNull count as
      /// absent. Naming the same field twice leaves one entry.
      /// </summary>
      public override void ChangedField(string fieldName) {
         this.ChangeStatus = ChangeStatus.Changed;
         if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) {
            this.storage[ChangedFieldsID] = new Hashtable();
         }
         Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
         changedFields[fieldName] = true;
      }
      /// <summary>
      /// Creates a new services object on each call, bound to the application's host.
      /// </summary>
      public ApplicationHelpTypeServices Services(IApplicationRepository app) {
         return new ApplicationHelpTypeServices(app.Host);
      }
      /// <summary>
      /// Each string getter maps a missing, null or DBNull value to an empty string, and the
      /// DateTime getters map it to Utility.NullDate. Each setter stores the value and then records
      /// the field as changed, even when the new value equals the old one.
      /// </summary>
      public string LanguageCode {
         get {
            object data = this.storage["LanguageCode"];
            if(data == null || data == DBNull.Value) return "";
            return (string)data;
         }
         set {
            this.storage["LanguageCode"] = value;
            this.ChangedField("LanguageCode");
         }
      }
      public string Text {
         get {
            object data = this.storage["Text"];
            if(data == null || data == DBNull.Value) return "";
            return (string)data;
         }
         set {
            this.storage["Text"] = value;
            this.ChangedField("Text");
         }
      }
      public string _CreatedBy {
         get {
            object data = this.storage["_CreatedBy"];
            if(data == null || data == DBNull.Value) return "";
            return (string)data;
         }
         set {
            this.storage["_CreatedBy"] = value;
            this.ChangedField("_CreatedBy");
         }
      }
      public DateTime _CreatedDate {
         get {
            object data = this.storage["_CreatedDate"];
            if(data == null || data == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
            return (DateTime)data;
         }
         set {
            this.storage["_CreatedDate"] = value;
            this.ChangedField("_CreatedDate");
         }
      }
      public string _ModifiedBy {
         get {
            object data = this.storage["_ModifiedBy"];
            if(data == null || data == DBNull.Value) return "";
            return (string)data;
         }
         set {
            this.storage["_ModifiedBy"] = value;
            this.ChangedField("_ModifiedBy");
         }
      }
      public DateTime _ModifiedDate {
         get {
            object data = this.storage["_ModifiedDate"];
            if(data == null || data == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
            return (DateTime)data;
         }
         set {
            this.storage["_ModifiedDate"] = value;
            this.ChangedField("_ModifiedDate");
         }
      }
      public string ID {
         get {
            object data = this.storage["ID"];
            if(data == null || data == DBNull.Value) return "";
            return (string)data;
         }
         set {
            this.storage["ID"] = value;
            this.ChangedField("ID");
         }
      }
      void ISupportsSaxda.ImportData(IDataSource data) {
          this.ImportData(data);
      }
      [CeliumGenerated]
      public class QueryRequest : QuerySource.QueryRequestDetails {
         /// <summary>
         /// Copies the current Fields array into a list, appends a reference to the given field
         /// with its aggregate type, and writes back a new array. A null Fields starts from empty,
         /// so two calls on a fresh request leave two entries.
         /// </summary>
         public void AddField(BaseField field, AggregateType aggType) {
            var flds = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
            FieldReference f = new FieldReference(field);
            f.AggregateType = aggType;
            flds.Add(f);
            this.Fields = flds.ToArray();
         }
      }
      

      [CeliumGenerated]
      public class BaseField {
         string field;
         public BaseField(string field) {
            this.field = field;
         }
         public static implicit operator string(BaseField bf) {
            return bf.field;
         }
      }
      [CeliumGenerated]
      public class LanguageCodeField : BaseField {
         public LanguageCodeField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class TextField : BaseField {
         public TextField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class _CreatedByField : BaseField {
         public _CreatedByField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class _CreatedDateField : BaseField {
         public _CreatedDateField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class _ModifiedByField : BaseField {
         public _ModifiedByField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class _ModifiedDateField : BaseField {
         public _ModifiedDateField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class IDField : BaseField {
         public IDField(string a) : base(a) { }
      }

      [CeliumGenerated]
      public class Predicate {
         public string Text = null;
      }
      [CeliumGenerated]
      public class Pred {
         public static Predicate LanguageCode(String val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "LanguageCode =" + q + val.ToString() + q;
             return p;
         }
         public static Predicate Text(String val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text =  "Text =" + q + val.ToString() + q;
             return p;
         }
         public static Predicate _CreatedBy(String val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text =  "_CreatedBy =" + q + val.ToString() + q;
             return p;
         }
         /// <summary>
         /// The date text comes from DateTime.ToString, so its format follows the current culture.
         /// </summary>
         public static Predicate _CreatedDate(DateTime val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "_CreatedDate =" + q + val.ToString() + q;
             return p;
         }
         public static Predicate _ModifiedBy(String val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "_ModifiedBy =" + q + val.ToString() + q;
             return p;
         }
         public static Predicate _ModifiedDate(DateTime val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "_ModifiedDate =" + q + val.ToString() + q;
             return p;
         }
         public static Predicate ID(String val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "ID =" + q + val.ToString() + q;
             return p;
         }
      }

      [CeliumGenerated]
      public class Fields {
         public static LanguageCodeField LanguageCode = new LanguageCodeField("LanguageCode");
         public static TextField Text = new TextField("Text");
         public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
         public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
         public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
         public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
         public static IDField ID = new IDField("ID");
      }
   }
}
