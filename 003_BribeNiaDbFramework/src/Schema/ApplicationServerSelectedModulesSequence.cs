/*
 * Keeps an ordered list of ApplicationServerSelectedModules records as nodes in a single
 * XmlSequence. Reads build a record object around the stored node. Writes store the record's
 * exported data after stamping a ChangeStatus on it: Added for Add and Insert, Modified for the
 * indexer setter, Deleted for Remove. GetChanges rebuilds each node as a record and gathers change
 * sets for those not Unchanged. Schema and element name live on the XmlSequence.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Data.SqlTypes;
    using Radeo.Utilities;
    using ZenriNex;

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerSelectedModules")]
    public class ApplicationServerSelectedModulesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly = false;

        /// <summary>
        /// A null or empty array gives null rather than an empty list.
        /// </summary>
        public static implicit operator ApplicationServerSelectedModulesSequence(Array arr)
        {
            if(arr == null || arr.Length == 0)
                return null;

            ApplicationServerSelectedModulesSequence result = new ApplicationServerSelectedModulesSequence();
            result.AddArray(arr);

            return result;

        }

        /// <summary>
        /// Returns the backing list field itself, not a copy.
        /// </summary>
        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        /// <summary>
        /// Names the record type that nodes in this list map to.
        /// </summary>
        public override Type GetNodeType()
        {
            return typeof(ApplicationServerSelectedModules);
        }

        /// <summary>
        /// Only this constructor assigns schema and element name; the others leave them to whatever
        /// sequence they end up holding.
        /// </summary>
        public ApplicationServerSelectedModulesSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = @"ApplicationServerSelectedModules";
        }

        public ApplicationServerSelectedModulesSequence()
        {
            sequence = new XmlSequence();
        }

        public ApplicationServerSelectedModulesSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public ApplicationServerSelectedModulesSequence(IDataSource source):this(source,true)
        {
        }

        /// <summary>
        /// No sequence is created first, because ImportData always assigns one.
        /// </summary>
        public ApplicationServerSelectedModulesSequence(IDataSource source,bool copy)
        {
            ImportData(source,copy);
        }

        /// <summary>
        /// Passes the direction flag and the field's name to BaseSequence.Sort as one object array.
        /// </summary>
        public void Sort(bool ascDesc,ApplicationServerSelectedModules.BaseField field)
        {
            base.Sort(new object[] { ascDesc,(string)field});
        }

        public int Count 
        {
            get
            {
                return sequence.Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public  void ImportData(IDataSource data)
        {
            ImportData(data,true);
        }

        /// <summary>
        /// A lone node is wrapped in a one-element XmlSequence first. With copy true, non-sequence
        /// input throws InvalidCastException and the data is imported into a fresh XmlSequence.
        /// With copy false, the caller's XmlSequence becomes this list's storage and is shared.
        /// </summary>
        public  void ImportData(IDataSource data,bool copy)
        {
            if(data is IDataSourceNode)
                data = new XmlSequence(false,new Object[]{data});

            if(copy)
            {
                if(!(data is IDataSourceSequence))
                    throw new InvalidCastException();

                XmlSequence ds = new XmlSequence(false);
                ds.ImportData(data as IDataSourceSequence);
                sequence = ds;
            }
            else
                sequence = (XmlSequence)data;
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

        /// <summary>
        /// The index is 1-based, so this[1] maps to sequence[0]. The getter passes false as the
        /// record constructor's second argument. The setter stamps value Modified before storing
        /// its exported data.
        /// </summary>
        public ApplicationServerSelectedModules this[int index]
        {
            get
            {
                  ApplicationServerSelectedModules result = new ApplicationServerSelectedModules(sequence[index-1] as IDataSource,false);

                  return result;
            }
            set
            {
                  value.ChangeStatus = ChangeStatus.Modified;
                  sequence[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// Overwrites any earlier status with Added before appending.
        /// </summary>
        public void Add(ApplicationServerSelectedModules item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no node matches the field name and value.
        /// </summary>
        public ApplicationServerSelectedModules Find(ApplicationServerSelectedModules.BaseField field,object val)
        {
            IDataSourceNode result = sequence.Find((string)field,val)  as IDataSourceNode;
            if(result == null)
                return null;

            return new ApplicationServerSelectedModules(result,false);
        }

        /// <summary>
        /// position is passed to XmlSequence.Insert unchanged, without the indexer's 1-based shift.
        /// </summary>
        public void Insert(int position,ApplicationServerSelectedModules item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Insert(position,item.ExportData());
        }

        public void Remove(ApplicationServerSelectedModules item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(ApplicationServerSelectedModules item)
        {
            return sequence.IndexOf(item.ExportData());
        }
        /// <summary>
        /// Each node goes through the one-argument record constructor, and Add then stamps every
        /// collected change set Added. The result has ChangesOnly set and no schema assigned.
        /// </summary>
        public ApplicationServerSelectedModulesSequence GetChanges()
        {
            ApplicationServerSelectedModulesSequence result = new ApplicationServerSelectedModulesSequence();
            result.ChangesOnly=true;

            foreach(IDataSourceNode n in sequence)
            {
                ApplicationServerSelectedModules item = new ApplicationServerSelectedModules(n);
                if(item.ChangeStatus !=  ChangeStatus.Unchanged)
                    result.Add(item.GetChanges());
            }

            return result;
        }

    } 
}
