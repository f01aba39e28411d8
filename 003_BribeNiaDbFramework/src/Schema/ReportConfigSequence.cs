/*
 * Presents an XmlSequence of ReportConfig records as a typed list with 1-based indexing. Add,
 * Insert, Remove and indexed assignment stamp a change status on the record, then store or locate
 * its exported data in the sequence. ImportData turns a single node into a one-element sequence,
 * then either copies the data into a new sequence or adopts the source directly. GetChanges walks
 * the stored nodes and collects the changed parts of each modified record into a new sequence
 * marked ChangesOnly.
 */
using System;
using ZenriNex;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
    // Reference to Element: ReportConfig
    // Source Schema Element:ReportConfig
    // This class is associated with the ReportConfig element.
    [CeliumGenerated]
    [XmlTypeAttribute(TypeName="ReportConfig", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    public class ReportConfigSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {

        /// <summary>
        /// Backing store for every list operation and for Schema and SchemaElementName, and
        /// replaced wholesale by ImportData.
        /// </summary>
        private XmlSequence sequence;
        public bool ChangesOnly;

        // Array conversion operator
        public static implicit operator ReportConfigSequence(System.Array arr) {
            // Both a null array and an empty array convert to null, not to an empty sequence.
            if (((arr == null)
                        || (arr.Length == 0))) {
                return null;
            }
            ReportConfigSequence nodeSeq = new ReportConfigSequence();
            nodeSeq.AddArray(arr);
            return nodeSeq;
        }
        // Provide access to the underlying XmlSequence object.
        public override XmlSequence GetSequence() { return this.sequence; }
        public override System.Type GetNodeType() { return typeof(ReportConfig); }

        // Constructors
        public ReportConfigSequence(ZenriNex.IApplicationRepository app) {
            this.sequence = new XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportConfig";
        }
        // Parameterless constructor for serialization
        public ReportConfigSequence() {
            this.sequence = new XmlSequence();
        }
        // Create from an existing sequence
        public ReportConfigSequence(IDataSourceSequence seq) {
            // Built from the given collection only; schema and element name are not set here.
            this.sequence = new XmlSequence(((System.Collections.ICollection)(seq)));
        }
        // Create from another type of sequence that uses ISupportsSaxda
        public ReportConfigSequence(IDataSource source):this(source, true) {
        }
        public ReportConfigSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }

        // XmlSequence methods
        // Wrapper for Sequence.Sort method
        public void Sort(bool ascDesc, ReportConfig.BaseField field) {
            // Packs the direction flag and the field's name into one argument array for the base
            // Sort.
            this.Sort(new object[] {ascDesc, (string)field});
        }

        public int Count {
            get { return this.sequence.Count; }
        }

        // Explicit interface implementation
        IDataSource ZenriNex.ISupportsSaxda.ExportData() { 
            return this.sequence; 
        }
        
        public override IDataSourceSequence ExportData() { 
            return (IDataSourceSequence)this.sequence; 
        }
        // Generic ImportData that accepts any ISupportsSaxda type and will
        //    determine its source schema by searching for the first
        //    instance of an element in the data.
        public void ImportData(IDataSource data) {
            this.ImportData(data, true);
        }
        // Generic ImportData that accepts a source and will
        //    export its data and import to this instance.
        public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                // A single node is wrapped so that the sequence check and the cast below accept
                // it.
                data = new XmlSequence(false, ((System.Collections.ICollection)(new object[] {
                            data})));
            }
            if (copy) {
                if (!(data is IDataSourceSequence)) {
                    // Copying needs a sequence; anything other than a node or a sequence throws
                    // here.
                    throw new InvalidCastException();
                }
                XmlSequence newXML = new XmlSequence(false);
                newXML.ImportData(data as IDataSourceSequence);
                this.sequence = newXML;
            }
            else {
                // Without copying, the source sequence becomes this instance's store, so later
                // edits here show up in the source. The cast throws if the source is not an
                // XmlSequence.
                this.sequence = ((XmlSequence)(data));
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

        // Typed list operator
        public ReportConfig this[int index] {
            get {
                // Indexing is 1-based, so this[1] reads stored element 0. The wrapper is built
                // with copy set to false.
                ReportConfig newEl = new ReportConfig(this.sequence[index - 1] as IDataSource, false);
                return newEl;
            }
            set {
                // The assigned record is marked Changed before its exported data replaces the slot
                // at index minus one.
                value.ChangeStatus = ChangeStatus.Changed;
                this.sequence[index - 1] = value.ExportData();
            }
        }

        public void Add(ReportConfig item) {
            // Every added record is marked New, whatever status it had before.
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }
        public ReportConfig Find(ReportConfig.BaseField field, object val) {
            // Matches by field name and value, and a hit that is not a single node is treated as
            // not found.
            ZenriNex.IDataSourceNode data = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
            if (data == null){ return null; }
            return new ReportConfig(data, false);
        }
        public void Insert(int position, ReportConfig item) {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }
        public void Remove(ReportConfig item) {
            // The record is marked Deleted and then its exported data is removed from the
            // sequence.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }
        public int IndexOf(ReportConfig item) {
            return this.sequence.IndexOf(item.ExportData());
        }
        /// <summary>
        /// Returns only the changes on the instance and on the child instances.
        /// </summary>
        /// <returns></returns>
        public ReportConfigSequence GetChanges()
        {
            ReportConfigSequence seq = new ReportConfigSequence();
            seq.ChangesOnly = true;
            foreach (IDataSourceNode d in this.sequence)
            {
                // Wraps each node through the single-argument constructor, which the record type
                // declares; its copy behaviour is not visible here.
                ReportConfig tmp = new ReportConfig(d);

                // Unchanged records are skipped, so a sequence with no edits gives an empty
                // result.
                if(tmp.ChangeStatus != ChangeStatus.Unchanged)
                {
                    seq.Add(tmp.GetChanges());
                }
                
            }
            return seq;
        }
    }

}
