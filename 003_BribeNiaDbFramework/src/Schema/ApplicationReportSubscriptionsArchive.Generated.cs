/*
 * Wraps one ApplicationReportSubscriptionsArchive record, with a date, a file and an ID, in an
 * XmlInfoSet and tracks edits the same way as the help record. Setters write to storage and call
 * ChangedField, which marks the record Changed and lists the field under a reserved key.
 * GetChanges then copies only the listed fields into a new node. ImportData copies or adopts a
 * source node and notes which schema fields carried data, for IsPresent. The sequence class wraps
 * each of its elements in this class, and nested types supply typed field names, text predicates
 * and query field lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;
using static BribeNia.DbFramework.Schema.ApplicationReportSubscriptionsArchive;

namespace BribeNia.DbFramework.Schema {
   [CeliumGenerated]
    [System.Xml.Serialization.XmlType(TypeName = "ApplicationReportSubscriptionsArchive", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ApplicationReportSubscriptionsArchive : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationReportSubscriptionsArchive {
      private const string ChangedFieldsID = "___ChangedFields";
      public bool ChangesOnly;
      IQueryEngineHost host;
      /// <summary>
      /// Filled only from imported data and never by setters, so IsPresent reports only the fields
      /// that arrived with the source.
      /// </summary>
      Hashtable initializedFields = new Hashtable();
      /// <summary>
      /// Binds an empty record to the application's schema by the fixed namespace id and keeps the
      /// host.
      /// </summary>
      public ApplicationReportSubscriptionsArchive(IApplicationRepository app) {
         storage = new XmlInfoSet();
         host = app.Host;
         this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         this.SchemaElementName = "ApplicationReportSubscriptionsArchive";
         this.App = app;
      }
      /// <summary>
      /// GetChanges uses this to create an empty record of the same element type.
      /// </summary>
      public ApplicationReportSubscriptionsArchive(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
         storage = new XmlInfoSet();
         this.Schema = schema;
         this.SchemaElementName = ctype.Name;
      }
      public ApplicationReportSubscriptionsArchive() {
      }
      public ApplicationReportSubscriptionsArchive(IDataSource source) : this(source, true) {
      }
      /// <summary>
      /// The sequence indexer and Find call this with copy false, so the wrapper shares the
      /// element's storage. The sequence's GetChanges uses the one-argument form, which copies.
      /// Schema and element name are applied after the import, onto whichever storage was
      /// installed.
      /// </summary>
      public ApplicationReportSubscriptionsArchive(IDataSource source, bool copy) {
         storage = new XmlInfoSet();
         this.ImportData(source, copy);
         this.Schema = ((IProvidesSchema)source).Schema;
         this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
      }
      /// <summary>
      /// Only keys in the change list are copied. An Unchanged record, or one without a list,
      /// yields an empty node, and the copy's own status reads Unchanged because the status key is
      /// not in the list.
      /// </summary>
      public ApplicationReportSubscriptionsArchive GetChanges() {
         var newNode = new ApplicationReportSubscriptionsArchive(Schema, Schema.FindElement(this.SchemaElementName));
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
      /// Reads as Unchanged when the reserved status key is absent. The sequence's Add, Insert,
      /// Remove and indexer setter write it.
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
      public bool IsPresent(ApplicationReportSubscriptionsArchive.BaseField field) {
          return this.IsPresent((string)field);
      }
      public bool IsPresent(string fieldName) {
          return initializedFields.Contains(fieldName);
      }

      public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationReportSubscriptionsArchive");
      }

      public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
          return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationReportSubscriptionsArchive").FindField(fieldName);
      }

      /// <summary>
      /// A non-node source throws InvalidCastException. With copyData false the source must also be
      /// an XmlInfoSet, because it becomes this node's storage directly. Fields of the source's
      /// schema element that have non-null child data are added to initializedFields.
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
      /// Replaces any status with Changed, including New set by the sequence's Add. The change list
      /// is created on first use, when its slot is null or DBNull.
      /// </summary>
      public override void ChangedField(string fieldName) {
         this.ChangeStatus = ChangeStatus.Changed;
         if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null) {
            this.storage[ChangedFieldsID] = new Hashtable();
         }
         Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
         changedFields[fieldName] = true;
      }
      public ApplicationReportSubscriptionsArchiveTypeServices Services(IApplicationRepository app) {
         return new ApplicationReportSubscriptionsArchiveTypeServices(app.Host);
      }
      /// <summary>
      /// A missing or DBNull date reads as Utility.NullDate instead of failing the cast.
      /// </summary>
      public DateTime Date {
         get {
            object data = this.storage["Date"];
            if(data == null || data == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
            return (DateTime)data;
         }
         set {
            this.storage["Date"] = value;
            this.ChangedField("Date");
         }
      }
      /// <summary>
      /// Unlike the string and date properties, a missing file reads as null.
      /// </summary>
      public ZenriNex.FileData File {
         get {
            object data = this.storage["File"];
            if(data == null || data == DBNull.Value) return null;
            return (ZenriNex.FileData)data;
         }
         set {
            this.storage["File"] = value;
            this.ChangedField("File");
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
         /// Rebuilds the Fields array with one more reference; a null array counts as empty.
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
      public class DateField : BaseField {
         public DateField(string a) : base(a) { }
      }
      [CeliumGenerated]
      public class FileField : BaseField {
         public FileField(string a) : base(a) { }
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
         public static Predicate Date(DateTime val) {
             string q = "\"";
             Predicate p = new Predicate();
             p.Text = "Date =" + q + val.ToString() + q;
             return p;
         }
         /// <summary>
         /// The quote string is empty here, so the FileData's ToString result appears without
         /// surrounding quotes.
         /// </summary>
         public static Predicate File(ZenriNex.FileData val) {
             string q = "";
             Predicate p = new Predicate();
             p.Text = "File =" + q + val.ToString() + q;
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
         public static DateField Date = new DateField("Date");
         public static FileField File = new FileField("File");
         public static IDField ID = new IDField("ID");
      }
   }
}
