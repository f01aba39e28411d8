/*
 * Holds an ordered list of AdhocReportConfig records as exported data in an XmlSequence and hands
 * out AdhocReportConfig views over its elements. Add, Insert and Remove set each item's
 * ChangeStatus before storing or removing its exported data, and the indexer setter marks items
 * Modified. GetChanges then keeps only elements whose status is not None. Schema and element name
 * are kept on the XmlSequence itself.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ZenriNex;
    using static BribeNia.DbFramework.Schema.Interfaces;
    using Radeo;
    using Radeo.Utilities;

    [CeliumGenerated, XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="AdhocReportConfig")]
    public class AdhocReportConfigSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        /// <summary>
        /// Every operation goes through this sequence. ImportData with copy false replaces it with
        /// the caller's own XmlSequence.
        /// </summary>
        private XmlSequence sequence;
        public bool ChangesOnly = false;

        /// <summary>
        /// A null or empty array gives null, not an empty sequence. Otherwise AddArray fills a
        /// fresh sequence that has no schema set.
        /// </summary>
        public static implicit operator AdhocReportConfigSequence(Array arr)
        {
            if ((arr == null) || (arr.Length == 0))
            {
                return null;
            }
            AdhocReportConfigSequence sequence = new AdhocReportConfigSequence();
            sequence.AddArray(arr);
            return sequence;
        }

        /// <summary>
        /// Unlike the record class, this constructor keeps neither app nor host.
        /// </summary>
        public AdhocReportConfigSequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "AdhocReportConfig";
        }

        public AdhocReportConfigSequence()
        {
            this.sequence = new XmlSequence();
        }

        public AdhocReportConfigSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence((ICollection) seq);
        }

        public AdhocReportConfigSequence(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// No schema is set here. It comes from whatever sequence ImportData installs.
        /// </summary>
        public AdhocReportConfigSequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }

        public void Sort(bool ascDesc, AdhocReportConfig.BaseField field)
        {
            // Passes the sort direction flag and the field name to BaseSequence.Sort as an object
            // array.
            base.Sort(new object[] { ascDesc, (string) field });
        }

        public override XmlSequence GetSequence()
        {
            return this.sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(AdhocReportConfig);
        }

        public int Count
        {
            get
            {
                // Counts through the XmlSequence viewed as an ArrayList.
                return ((ArrayList) this.sequence).Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        /// <summary>
        /// The index is 1-based: this[1] reads element 0, and this[Count] reads the last one. Each
        /// get wraps the stored element in a new AdhocReportConfig with copy false.
        /// </summary>
        public AdhocReportConfig this[int index]
        {
            get
            {
                AdhocReportConfig config = new AdhocReportConfig(((ArrayList) this.sequence)[index - 1] as IDataSource, false);
                return config;
            }
            set
            {
                // Marks the incoming record Modified before its exported data replaces the old
                // element.
                value.ChangeStatus = ChangeStatus.Modified;
                ((ArrayList) this.sequence)[index - 1] = value.ExportData();
            }
        }

        public override Schema Schema
        {
            get
            {
                return this.sequence.Schema;
            }
            set
            {
                this.sequence.Schema = value;
            }
        }

        public override string SchemaElementName
        {
            get
            {
                return this.sequence.SchemaElementName;
            }
            set
            {
                this.sequence.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Returns null when no element has the given value in that field. Otherwise it wraps the
        /// match with copy false.
        /// </summary>
        public AdhocReportConfig Find(AdhocReportConfig.BaseField field, object val)
        {
            IDataSourceNode node = this.sequence.Find((string) field, val) as IDataSourceNode;
            if (node == null)
            {
                return null;
            }
            AdhocReportConfig config = new AdhocReportConfig(node, false);
            return config;
        }

        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }

        public void ImportData(IDataSource data, bool copy)
        {
            // A single node is first wrapped as a one-element XmlSequence, so both a node and a
            // sequence are accepted.
            if (data is IDataSourceNode)
            {
                data = new XmlSequence(false, new object[] { data });
            }
            if (copy)
            {
                // With copy true, input that is still not a sequence throws InvalidCastException.
                // With copy false, the data is cast to XmlSequence and used directly.
                if (!(data is IDataSourceSequence))
                {
                    throw new InvalidCastException();
                }
                XmlSequence sequence = new XmlSequence(false);
                sequence.ImportData(data as IDataSourceSequence);
                this.sequence = sequence;
            }
            else
            {
                this.sequence = (XmlSequence) data;
            }
        }

        public void Add(AdhocReportConfig item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Add(item.ExportData());
        }

        /// <summary>
        /// The position is passed straight to ArrayList.Insert, so it is 0-based, unlike the
        /// 1-based indexer.
        /// </summary>
        public void Insert(int position, AdhocReportConfig item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            ((ArrayList) this.sequence).Insert(position, item.ExportData());
        }

        public void Remove(AdhocReportConfig item)
        {
            // The item is marked Removed before its exported data is removed from the sequence.
            item.ChangeStatus = ChangeStatus.Removed;
            this.sequence.Remove(item.ExportData());
        }

        public int IndexOf(AdhocReportConfig item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Builds a sequence of partial copies, one for each element whose status is not None. Each
        /// copy passes through Add, which sets its status to Added whatever it was before.
        /// </summary>
        public AdhocReportConfigSequence GetChanges()
        {
            AdhocReportConfigSequence sequence = new AdhocReportConfigSequence();
            sequence.ChangesOnly = true;
            foreach (IDataSourceNode node in this.sequence)
            {
                AdhocReportConfig config = new AdhocReportConfig(node);
                if (config.ChangeStatus != ChangeStatus.None)
                {
                    sequence.Add(config.GetChanges());
                }
            }
            return sequence;
        }
    }
}
