/*
 * Wraps an XmlSequence of FieldDefinitionFeaturesGanttChartOptions records and exposes typed list
 * operations over it. Reads build record wrappers over the stored nodes with copy set to false.
 * Add, Insert, Remove and the indexer setter first stamp a ChangeStatus on the record and then use
 * its exported data. ImportData turns a single node into a one-item sequence and either copies or
 * adopts it. GetChanges walks the stored nodes and collects change-only copies of the records
 * whose status is not NO_CHANGE.
 */
using ZenriNex;
using System;
using System.Collections.Generic;
using System.Collections;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesGanttChartOptions")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesGanttChartOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        XmlSequence sequence;
        public bool ChangesOnly;
		
		public static implicit operator FieldDefinitionFeaturesGanttChartOptionsSequence(Array arr)
		{
			// A null or empty array converts to null rather than to an empty sequence; otherwise
			// the items are appended through BaseSequence.AddArray.
			if (arr == null || arr.Length == 0) return null;
			FieldDefinitionFeaturesGanttChartOptionsSequence seq = new FieldDefinitionFeaturesGanttChartOptionsSequence();
			seq.AddArray(arr);
			return seq;
		}

		
		public override XmlSequence GetSequence()
		{
		  return sequence; 
		}
		public override Type GetNodeType()
		  { return typeof(FieldDefinitionFeaturesGanttChartOptions); }
        public FieldDefinitionFeaturesGanttChartOptionsSequence(IApplicationRepository app)
        {
            sequence = new ZenriNex.XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesGanttChartOptions";
        }
        public FieldDefinitionFeaturesGanttChartOptionsSequence()
        {
            sequence = new XmlSequence();
        }
        public FieldDefinitionFeaturesGanttChartOptionsSequence(IDataSourceSequence seq)
        {
            // Builds the XmlSequence from the given sequence viewed as an ICollection; if the
            // sequence does not implement ICollection, the cast throws.
            sequence = new XmlSequence((ICollection)seq);
        }
        public FieldDefinitionFeaturesGanttChartOptionsSequence(IDataSource source) : this(source, true) { }
        public FieldDefinitionFeaturesGanttChartOptionsSequence(IDataSource source, bool copy)
        {
            // No schema lookup is made here, so schema information comes only from the imported
            // data.
            ImportData(source, copy);
        }
	    public void Sort(bool ascDesc, FieldDefinitionFeaturesGanttChartOptions.BaseField field)
	    {
	        // Passes the sort direction and the field name, converted by BaseField's string
	        // operator, to BaseSequence.Sort.
	        base.Sort(new object[]{ascDesc, (string)field});
	    }
        public int Count { get { return sequence.Count; } }

        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        #endregion
        #region BaseSequence implementation
        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }
        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }
        public void ImportData(IDataSource data, bool copy)
        {
            // A lone node is wrapped in a one-element sequence so that both branches below handle
            // a sequence.
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[] { data });
            if (copy)
            {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                XmlSequence x = new XmlSequence(false);
                x.ImportData((IDataSourceSequence)data);
                sequence = x;
            }
            else
            {
                // Without copying, the given sequence object itself is adopted and must be an
                // XmlSequence.
                sequence = (XmlSequence)data;
            }
        }
        public override Schema Schema
        {
            get
            {
                return sequence.Schema;
            }
            set
            {
                sequence.Schema = value;
            }
        }
        public override string SchemaElementName
        {
            get
            {
               return sequence.SchemaElementName;
            }
            set
            {
                sequence.SchemaElementName = value;
            }
        }
        public FieldDefinitionFeaturesGanttChartOptions this[int index]
        {
            get
            {
                // The indexer is one-based: this[1] reads and writes sequence[0].
                FieldDefinitionFeaturesGanttChartOptions x = new FieldDefinitionFeaturesGanttChartOptions(sequence[index - 1] as IDataSource, false);
                return x;
            }
            set
            {
                // The record is marked UPDATED before export so that the stored data carries that
                // status.
                value.ChangeStatus = ChangeStatus.UPDATED;
                sequence[index - 1] = value.ExportData();
            }
        }
        public void Add(FieldDefinitionFeaturesGanttChartOptions item)
        {
            item.ChangeStatus = ChangeStatus.NEW;
            sequence.Add(item.ExportData());
        }
        public FieldDefinitionFeaturesGanttChartOptions Find(FieldDefinitionFeaturesGanttChartOptions.BaseField field, object val)
        {
            IDataSourceNode x = sequence.Find(field, val) as IDataSourceNode;
            if (x == null) return null;
            return new FieldDefinitionFeaturesGanttChartOptions((IDataSource)x, false);
        }
        public void Insert(int position, FieldDefinitionFeaturesGanttChartOptions item)
        {
            item.ChangeStatus = ChangeStatus.NEW;
            // The position is passed to XmlSequence.Insert as given, without the one subtracted by
            // the indexer.
            sequence.Insert(position, item.ExportData());
        }
        public void Remove(FieldDefinitionFeaturesGanttChartOptions item)
        {
            // The record is marked DELETED before its exported data is used to find and remove the
            // stored entry.
            item.ChangeStatus = ChangeStatus.DELETED;
            sequence.Remove(item.ExportData());
        }
        public int IndexOf(FieldDefinitionFeaturesGanttChartOptions item)
        {
            return sequence.IndexOf(item.ExportData());
        }
        #endregion

                #region changes
        public FieldDefinitionFeaturesGanttChartOptionsSequence GetChanges()
        {
            FieldDefinitionFeaturesGanttChartOptionsSequence changes = new FieldDefinitionFeaturesGanttChartOptionsSequence();
            changes.ChangesOnly = true;
            // Each stored node is wrapped with the default copying constructor, and only records
            // whose status is not NO_CHANGE contribute their GetChanges copy. For example, three
            // stored items of which one is UPDATED yield a one-item result.
            foreach (IDataSourceNode item in sequence)
            {
                FieldDefinitionFeaturesGanttChartOptions changedData = new FieldDefinitionFeaturesGanttChartOptions((IDataSource)item);

                if (changedData.ChangeStatus != ChangeStatus.NO_CHANGE)
                {
                    changes.Add(changedData.GetChanges());
                }
            }
            
            return changes;
        }
        #endregion
    }
}
