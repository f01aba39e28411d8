/*
 * Holds an ordered list of ApplicationReportSubscriptionsArchive records as an XmlSequence and
 * hands out record wrappers that share each element's storage. Add and Insert mark items New, the
 * indexer setter marks Changed, and Remove marks Removed before changing the list, so each stored
 * element carries its own status. GetChanges walks the list, skips Unchanged records and collects
 * each remaining record's changed fields into a new sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {

   [CeliumGenerated]
   [XmlType(TypeName = "ApplicationReportSubscriptionsArchive", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
   public class ApplicationReportSubscriptionsArchiveSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
      XmlSequence sequence;
      public bool ChangesOnly;
      /// <summary>
      /// A null or empty array converts to null, not to an empty sequence; otherwise a new sequence
      /// receives the array through AddArray.
      /// </summary>
      public static implicit operator ApplicationReportSubscriptionsArchiveSequence(Array arr) {
         if(arr == null || arr.Length == 0) return null;
         ApplicationReportSubscriptionsArchiveSequence seq = new ApplicationReportSubscriptionsArchiveSequence();
         seq.AddArray(arr);
         return seq;
      }
      public override XmlSequence GetSequence() {
          return this.sequence;
      }
      public override System.Type GetNodeType() {
          return typeof(ApplicationReportSubscriptionsArchive);
      }
      public ApplicationReportSubscriptionsArchiveSequence(IApplicationRepository app)  {
         this.sequence = new XmlSequence();
         IQueryEngineHost host = app.Host;
         this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
         this.SchemaElementName = "ApplicationReportSubscriptionsArchive";
      }
      public ApplicationReportSubscriptionsArchiveSequence()  {
         this.sequence = new XmlSequence();
      }
      public ApplicationReportSubscriptionsArchiveSequence(IDataSourceSequence seq)  {
         this.sequence = new XmlSequence(seq);
      }
      public ApplicationReportSubscriptionsArchiveSequence(IDataSource source) : this(source, true) {
      }
      public ApplicationReportSubscriptionsArchiveSequence(IDataSource source, bool copy) {
         this.ImportData(source, copy);
      }
      /// <summary>
      /// Passes the direction flag and the field's name to the base Sort as a two-element argument
      /// array.
      /// </summary>
      public void Sort(bool ascDesc, ApplicationReportSubscriptionsArchive.BaseField field) {
         base.Sort(new object[]{ascDesc, (string)field});
      }
      /// <summary>
      /// The XmlSequence is read as an ArrayList to get its element count.
      /// </summary>
      public int Count {
         get {
            return ((ArrayList)this.sequence).Count;
         }
      }
      IDataSource ISupportsSaxda.ExportData() {
         return this.sequence;
      }
      public override IDataSourceSequence ExportData() {
         return this.sequence;
      }
      public void ImportData(IDataSource data) {
         this.ImportData(data, true);
      }
      /// <summary>
      /// A single node is first wrapped in a one-element sequence. With copy true the data must
      /// then be a sequence, or InvalidCastException is thrown, and its contents go into a new
      /// XmlSequence. With copy false this object adopts the given XmlSequence itself.
      /// </summary>
      public void ImportData(IDataSource data, bool copy) {
         if(data is IDataSourceNode) {
            data = new XmlSequence(false, new object[]{data});
         }
         if(copy) {
            if(!(data is IDataSourceSequence))
               throw new InvalidCastException();
            XmlSequence tempSequence = new XmlSequence(false);
            tempSequence.ImportData(data as IDataSourceSequence);
            this.sequence = tempSequence;
         } else
            this.sequence = (XmlSequence)data;
      }
      public override ZenriNex.Schema Schema {
         get {
            return sequence.Schema;
         }
         set {
            sequence.Schema = value;
         }
      }
      public override string SchemaElementName {
         get {
            return sequence.SchemaElementName;
         }
         set {
            sequence.SchemaElementName = value;
         }
      }
      /// <summary>
      /// The index is one-based: this[1] reads the first element. The getter wraps the element
      /// without copying, so edits to the returned record change the stored data. The setter marks
      /// the value Changed and stores its exported data in place of the old element.
      /// </summary>
      public ApplicationReportSubscriptionsArchive this[int index] {
         get {
            ApplicationReportSubscriptionsArchive item = new ApplicationReportSubscriptionsArchive(((ArrayList)sequence)[index - 1] as IDataSource, false);
            return item;
         }
         set {
            value.ChangeStatus = ChangeStatus.Changed;
            ((ArrayList)sequence)[index - 1] = value.ExportData();
         }
      }
      public void Add(ApplicationReportSubscriptionsArchive item) {
         item.ChangeStatus = ChangeStatus.New;
         sequence.Add(item.ExportData());
      }
      /// <summary>
      /// Returns null when no element matches or the match is not a node. Otherwise it returns a
      /// wrapper that shares the element's storage.
      /// </summary>
      public ApplicationReportSubscriptionsArchive Find(ApplicationReportSubscriptionsArchive.BaseField field, object val) {
         var node = sequence.Find(field, val) as IDataSourceNode;
         if(node == null)
            return null;
         return new ApplicationReportSubscriptionsArchive(node, false);
      }
      /// <summary>
      /// The position goes straight to ArrayList.Insert, which counts from zero.
      /// </summary>
      public void Insert(int position, ApplicationReportSubscriptionsArchive item)  {
         item.ChangeStatus = ChangeStatus.New;
         ((ArrayList)sequence).Insert(position, item.ExportData());
      }
      /// <summary>
      /// The item is marked Removed before its exported data is taken out of the list.
      /// </summary>
      public void Remove(ApplicationReportSubscriptionsArchive item)  {
         item.ChangeStatus = ChangeStatus.Removed;
         sequence.Remove(item.ExportData());
      }
      public int IndexOf(ApplicationReportSubscriptionsArchive item)  {
         return sequence.IndexOf(item.ExportData());
      }
      /// <summary>
      /// Each element is wrapped by the copying constructor, so the status checks leave the stored
      /// data alone. Every record whose status is not Unchanged contributes its GetChanges result,
      /// and Add then marks each of those partial records New.
      /// </summary>
      public ApplicationReportSubscriptionsArchiveSequence GetChanges() {
         ApplicationReportSubscriptionsArchiveSequence newSeq = new ApplicationReportSubscriptionsArchiveSequence();
         newSeq.ChangesOnly = true;
         foreach(IDataSourceNode rec in this.sequence) {
            ApplicationReportSubscriptionsArchive record = new ApplicationReportSubscriptionsArchive(rec);
            if(record.ChangeStatus != ChangeStatus.Unchanged)
               newSeq.Add(record.GetChanges());
         }
         return newSeq;
      }
  }
}
