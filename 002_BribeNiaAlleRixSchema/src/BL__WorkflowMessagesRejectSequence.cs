/*
 * Wraps an XmlSequence of BL__WorkflowMessagesReject records and presents its elements as typed
 * items. The indexer getter and Find wrap an element without copying, so edits through a returned
 * item change the element in place. Add, Insert, Remove and the indexer setter stamp the item's
 * ChangeStatus before storing or removing its exported data. GetChanges copies each element whose
 * status is not None and gathers its changed fields into a new sequence flagged ChangesOnly.
 * Schema and element name live on the XmlSequence, so ImportData replacing the sequence replaces
 * them too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
    [System.Xml.Serialization.XmlType(TypeName = "BL__WorkflowMessagesReject", Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1")]
    [CeliumGenerated]
    public class BL__WorkflowMessagesRejectSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence; otherwise its
        /// elements go through the base AddArray.
        /// </summary>
        public static implicit operator BL__WorkflowMessagesRejectSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            BL__WorkflowMessagesRejectSequence ret = new BL__WorkflowMessagesRejectSequence();
            ret.AddArray(arr);
            return ret;
        }

        public override XmlSequence GetSequence() { return sequence; }

        public override Type GetNodeType() { return typeof(BL__WorkflowMessagesReject); }

        /// <summary>
        /// Unlike the parameterless constructor, this one gives the new sequence a schema and
        /// element name.
        /// </summary>
        public BL__WorkflowMessagesRejectSequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
            this.SchemaElementName = "BL__WorkflowMessagesReject";
        }

        // Required by the XML Serializer
        public BL__WorkflowMessagesRejectSequence()
        {
            this.sequence = new XmlSequence();
        }

        public BL__WorkflowMessagesRejectSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        public BL__WorkflowMessagesRejectSequence(IDataSource source) : this(source, true) { }

        /// <summary>
        /// No sequence is created beforehand; ImportData assigns one in both modes.
        /// </summary>
        public BL__WorkflowMessagesRejectSequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }

        public void Sort(bool ascDesc, BL__WorkflowMessagesReject.BaseField field) { base.Sort(new object[] { ascDesc, ((string)field) }); }

        public int Count { get { return ((ArrayList)sequence).Count; } }

        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        #endregion

        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }

        /// <summary>
        /// A lone record node is first wrapped in a one-element XmlSequence, so both modes see a
        /// sequence. Copy mode throws InvalidCastException for anything else. Without copy, the
        /// data object itself becomes the sequence, and the cast throws if it is not an
        /// XmlSequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
                data = new XmlSequence(false, (ICollection)new object[] { data });

            if (copy)
            {
                if (!(data is IDataSourceSequence))
                    throw new InvalidCastException();

                XmlSequence ret = new XmlSequence(false);
                ret.ImportData(data as IDataSourceSequence);
                this.sequence = ret;
            }
            else
                this.sequence = (XmlSequence)data;
        }

        public override ZenriNex.Schema Schema { get { return sequence.Schema; } set { sequence.Schema = value; } }
        public override string SchemaElementName { get { return this.sequence.SchemaElementName; } set { sequence.SchemaElementName = value; } }

        /// <summary>
        /// Positions are 1-based: index 1 reads list element 0, and index 0 maps to -1, which the
        /// list rejects. The getter wraps the element without copying, so setting a property on the
        /// returned record changes and marks the stored element.
        /// </summary>
        public BL__WorkflowMessagesReject this[int index]
        {
            get
            {
                BL__WorkflowMessagesReject ret = new BL__WorkflowMessagesReject(((ArrayList)sequence)[index - 1] as IDataSource, false);
                return ret;
            }
            set
            {
                // Marks the incoming record as Change and stores its exported data in the same
                // 1-based slot.
                value.ChangeStatus = ChangeStatus.Change;
                ((ArrayList)sequence)[index - 1] = value.ExportData();
            }
        }

        public void Add(BL__WorkflowMessagesReject item)
        {
            // The Add status is written into the item before its data is exported, so the stored
            // element carries it.
            item.ChangeStatus = ChangeStatus.Add;
            sequence.Add(item.ExportData());
        }

        public BL__WorkflowMessagesReject Find(BL__WorkflowMessagesReject.BaseField field, object val)
        {
            IDataSourceNode ret = sequence.Find((string)field, val) as IDataSourceNode;

            if (ret == null)
                return null;

            return new BL__WorkflowMessagesReject(ret, false);
        }

        /// <summary>
        /// The position goes straight to ArrayList.Insert, which counts from 0, unlike the indexer.
        /// </summary>
        public void Insert(int position, BL__WorkflowMessagesReject item)
        {
            item.ChangeStatus = ChangeStatus.Add;
            ((ArrayList)sequence).Insert(position, item.ExportData());
        }

        /// <summary>
        /// The item is marked Delete first; the element to remove is then located through the
        /// item's exported data.
        /// </summary>
        public void Remove(BL__WorkflowMessagesReject item)
        {
            item.ChangeStatus = ChangeStatus.Delete;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(BL__WorkflowMessagesReject item)
        {
            return sequence.IndexOf(item.ExportData());
        }


        /// <summary>
        /// Each element is copied into a new record, and only those with a status other than None
        /// contribute their changed fields. Add then stamps each collected record with status Add.
        /// An element that is not an IDataSourceNode throws InvalidCastException in the loop.
        /// </summary>
        public BL__WorkflowMessagesRejectSequence GetChanges()
        {
            BL__WorkflowMessagesRejectSequence ret = new BL__WorkflowMessagesRejectSequence();

            ret.ChangesOnly = true;

            foreach (IDataSourceNode node in this.sequence)
            {
                BL__WorkflowMessagesReject temp = new BL__WorkflowMessagesReject(node);

                if (temp.ChangeStatus != ZenriNex.ChangeStatus.None)
                    ret.Add(temp.GetChanges());
            }

            return ret;
        }
    }
}
