using System;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;



namespace BribeNia.DbFramework.Schema {
    using Schema = ZenriNex.Schema;

    /// <summary>
    /// ApplicationNotificationsFilterForChangeLogSequence, one of DbFramework collection replacements
    /// </summary>
    [CeliumGeneratedAttribute()]
    
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationsFilterForChangeLog")]
    public class ApplicationNotificationsFilterForChangeLogSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
    
        private XmlSequence sequence;
        public bool ChangesOnly;
        
        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence, so callers must
        /// null-check the result.
        /// </summary>
        public static implicit operator ApplicationNotificationsFilterForChangeLogSequence(Array arr) {
            if (arr == null || arr.Length == 0) {
                return null;
            }
            ApplicationNotificationsFilterForChangeLogSequence seq = new ApplicationNotificationsFilterForChangeLogSequence();
            seq.AddArray(arr);
            return seq;
        }

        public override XmlSequence GetSequence() {
            return sequence;
        }

        /// <summary>
        /// .Net type of the object being stored
        /// </summary>
        public override Type GetNodeType() {
            return typeof(ApplicationNotificationsFilterForChangeLog);
        }



        /// <summary>
        /// Constructor that takes an application repository as a parameter.
        /// </summary>
        public ApplicationNotificationsFilterForChangeLogSequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "ApplicationNotificationsFilterForChangeLog";
        }

        /// <summary>
        /// Constructor that takes no parameters.
        /// </summary>
        public ApplicationNotificationsFilterForChangeLogSequence() {
            sequence = new XmlSequence();
        }

        public ApplicationNotificationsFilterForChangeLogSequence(IDataSourceSequence seq) {
            sequence = new XmlSequence(seq);
        }

        public ApplicationNotificationsFilterForChangeLogSequence(IDataSource source): this (source, true) {
        }

        public ApplicationNotificationsFilterForChangeLogSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }


        public void Sort(bool ascDesc, ApplicationNotificationsFilterForChangeLog.BaseField field) {
            base.Sort(new Object[]{ascDesc, (string)field});
        }

        public int Count {
            get {
                return sequence.Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData() {
            return sequence;
        }

        public override IDataSourceSequence ExportData() {
            return sequence;
        }

        public void ImportData(IDataSource data) {
            ImportData(data, true);
        }

        /// <summary>
        /// A single node is wrapped into a one-item sequence first. With copy a fresh XmlSequence
        /// is built. Without copy the source itself is kept and must be an XmlSequence, or the cast
        /// throws.
        /// </summary>
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                data = new XmlSequence(false, new Object[]{data});
            }
            if (copy) {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                XmlSequence seq = new XmlSequence(false);
                seq.ImportData(data as IDataSourceSequence);

                sequence = seq;
            } else {
                sequence = (XmlSequence)data;
            }
        }

        public override Schema Schema {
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
        /// returns item with the given index: start from "1"
        /// </summary>
        public ApplicationNotificationsFilterForChangeLog this[int index] {
            set {
                value.ChangeStatus = ChangeStatus.Changed;

                sequence[index-1] = value.ExportData();
            }
            get {
                ApplicationNotificationsFilterForChangeLog au = new ApplicationNotificationsFilterForChangeLog(sequence[index-1] as IDataSource,  false);
                return au;
            }
        }

        /// <summary>
        /// Adds a user object to the collection
        /// </summary>
        public void Add(ApplicationNotificationsFilterForChangeLog item) {
            // Flagged New so GetChanges includes the item even with no field edits.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Finds an item in the collection where the given field contains the given value.
        /// Returns null object if there are no matches.
        /// </summary>
        public ApplicationNotificationsFilterForChangeLog Find(ApplicationNotificationsFilterForChangeLog.BaseField field, Object val) {
            IDataSourceNode ds_obj = sequence.Find(field, val) as IDataSourceNode;
            if (ds_obj == null) {
                return null;
            } else {
                return new ApplicationNotificationsFilterForChangeLog(ds_obj, false);
                    }
                }

        /// <summary>
        /// Inserts an object at the given position in the collection
        /// </summary>
        public void Insert(int position, ApplicationNotificationsFilterForChangeLog item) {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// Removes an object from the collection
        /// </summary>
        public void Remove(ApplicationNotificationsFilterForChangeLog item) {
            // The item is flagged Deleted and then dropped from the sequence, so GetChanges on
            // this collection does not list it.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Returns index of a given object in the collection or -1 if the
        /// object is not in the collection
        /// </summary>
        public int IndexOf(ApplicationNotificationsFilterForChangeLog item) {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Collects reduced copies of every entry not marked NoChange. Add re-flags each copy as
        /// New. With no changes it returns an empty sequence.
        /// </summary>
        public ApplicationNotificationsFilterForChangeLogSequence GetChanges() {
            ApplicationNotificationsFilterForChangeLogSequence newSeq = new ApplicationNotificationsFilterForChangeLogSequence();
            newSeq.ChangesOnly = true;
            foreach (IDataSourceNode ds in sequence) {
                ApplicationNotificationsFilterForChangeLog item = new ApplicationNotificationsFilterForChangeLog(ds as IDataSource);
                if (item.ChangeStatus != ChangeStatus.NoChange) {
                    newSeq.Add(item.GetChanges());
                }
            }
            return newSeq;
        }
    }
    /// <summary>
    /// Contains functions for working with "ApplicationNotificationsFilterForChangeLog" collection.
    /// This is a member of DbFramework collection replacements.
    /// </summary>
    [CeliumGeneratedAttribute()]
    public class ApplicationNotificationsFilterForChangeLogTypeServices {

        private IQueryEngineHost host;

        /// <summary>
        /// Use this function if you only want to instantiate ApplicationNotificationsFilterForChangeLog type object but not the collection.
        /// </summary>
        public static ApplicationNotificationsFilterForChangeLogTypeServices Instance(AppObjects app) {
            return new ApplicationNotificationsFilterForChangeLogTypeServices(app.Host);
        }

        #region Default Constructors and Members
        /// <summary>
        /// Constructor that takes a QueryEngine host object as a parameter
        /// </summary>
        public ApplicationNotificationsFilterForChangeLogTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
        #endregion



    }
}
