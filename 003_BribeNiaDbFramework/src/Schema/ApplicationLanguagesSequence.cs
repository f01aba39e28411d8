/*
 * Keeps an ordered list of ApplicationLanguages records as nodes in one XmlSequence. A node is
 * wrapped in an ApplicationLanguages object whenever it is read, and a record's exported data is
 * stored when it is written. Add, Insert, the indexer setter and Remove stamp a ChangeStatus on
 * the record before touching the list. GetChanges walks the list and gathers only changed records,
 * each with only its changed fields. Schema and element name are kept on the XmlSequence itself.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using System.Xml.Serialization;
    using System.Data.SqlTypes;
    using Radeo.Utilities;
    using ZenriNex;

    [CeliumGenerated()]
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationLanguages")]
    public class ApplicationLanguagesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        private XmlSequence sequence;
        public bool ChangesOnly = false;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence, so the result
        /// needs a null check.
        /// </summary>
        public static implicit operator ApplicationLanguagesSequence(Array arr)
        {
            if(arr == null || arr.Length == 0)
                return null;

            ApplicationLanguagesSequence result = new ApplicationLanguagesSequence();
            result.AddArray(arr);

            return result;

        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(ApplicationLanguages);
        }

        /// <summary>
        /// Assigns schema and element name for the whole list; the other constructors do not assign
        /// them themselves.
        /// </summary>
        public ApplicationLanguagesSequence(IApplicationRepository app)
        {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = @"ApplicationLanguages";
        }

        public ApplicationLanguagesSequence()
        {
            sequence = new XmlSequence();
        }

        public ApplicationLanguagesSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public ApplicationLanguagesSequence(IDataSource source):this(source,true)
        {
        }

        /// <summary>
        /// No sequence is created first, because ImportData always assigns one.
        /// </summary>
        public ApplicationLanguagesSequence(IDataSource source,bool copy)
        {
            ImportData(source,copy);
        }

        /// <summary>
        /// Passes the direction flag and the field's name to BaseSequence.Sort as one object array.
        /// </summary>
        public void Sort(bool ascDesc,ApplicationLanguages.BaseField field)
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
        /// A single node is first wrapped in a one-element XmlSequence, so both node and sequence
        /// input work. With copy true, anything else must be an IDataSourceSequence or
        /// InvalidCastException is thrown. With copy false, the list shares the caller's
        /// XmlSequence, so changes show in both.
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
        /// The index is 1-based: this[1] reads sequence[0]. The getter wraps the node with copy
        /// false, so setting a property on the returned record writes into this list's node. The
        /// setter marks value Modified and then stores its exported data.
        /// </summary>
        public ApplicationLanguages this[int index]
        {
            get
            {
                  ApplicationLanguages result = new ApplicationLanguages(sequence[index-1] as IDataSource,false);

                  return result;
            }
            set
            {
                  value.ChangeStatus = ChangeStatus.Modified;
                  sequence[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// The item is stamped Added whatever status it had before. GetChanges also goes through
        /// Add, so every record it returns reads Added.
        /// </summary>
        public void Add(ApplicationLanguages item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no node matches. A match is wrapped without copying, so edits reach
        /// the stored node.
        /// </summary>
        public ApplicationLanguages Find(ApplicationLanguages.BaseField field,object val)
        {
            IDataSourceNode result = sequence.Find((string)field,val)  as IDataSourceNode;
            if(result == null)
                return null;

            return new ApplicationLanguages(result,false);
        }

        /// <summary>
        /// position goes to XmlSequence.Insert as given, with no 1-based shift.
        /// </summary>
        public void Insert(int position,ApplicationLanguages item)
        {
            item.ChangeStatus = ChangeStatus.Added;
            sequence.Insert(position,item.ExportData());
        }

        public void Remove(ApplicationLanguages item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }

        public int IndexOf(ApplicationLanguages item)
        {
            return sequence.IndexOf(item.ExportData());
        }
        /// <summary>
        /// Each node is copied into a new record, and only records not Unchanged contribute their
        /// GetChanges result. The returned list has ChangesOnly set and no schema assigned.
        /// </summary>
        public ApplicationLanguagesSequence GetChanges()
        {
            ApplicationLanguagesSequence result = new ApplicationLanguagesSequence();
            result.ChangesOnly=true;

            foreach(IDataSourceNode n in sequence)
            {
                ApplicationLanguages item = new ApplicationLanguages(n);
                if(item.ChangeStatus !=  ChangeStatus.Unchanged)
                    result.Add(item.GetChanges());
            }

            return result;
        }

    } 
}
