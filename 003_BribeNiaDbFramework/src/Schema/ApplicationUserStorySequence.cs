/*
 * Presents an XmlSequence of user-story nodes as a typed, 1-based list of ApplicationUserStory
 * records. Reads wrap the stored node with copy set to false. Add, Insert, Remove and the indexer
 * setter each stamp a change status on the record before passing its exported data to the
 * sequence. GetChanges walks the nodes and collects the partial record of every story whose status
 * is not None. ImportData accepts either a sequence or a single node, and either copies or adopts
 * it.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;

    [ZenriNex.CeliumGenerated, System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationUserStory")]
    public class ApplicationUserStorySequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    {
        public bool ChangesOnly;
        private XmlSequence sequence;

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence. Otherwise the elements
        /// go through AddArray into a new sequence that has no schema set.
        /// </summary>
        public static implicit operator ApplicationUserStorySequence(Array arr)
        {
            if ((arr == null) || (arr.Length == 0))
            {
                return null;
            }
            ApplicationUserStorySequence set = new ApplicationUserStorySequence();
            set.AddArray(arr);
            return set;
        }

        public override XmlSequence GetSequence()
        {
            return this.sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(ApplicationUserStory);
        }

        public ApplicationUserStorySequence(IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ApplicationUserStory";
        }

        public ApplicationUserStorySequence()
        {
            this.sequence = new XmlSequence();
        }

        /// <summary>
        /// The sequence is built from the given collection; no schema is set here.
        /// </summary>
        public ApplicationUserStorySequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence((ICollection)seq);
        }

        public ApplicationUserStorySequence(IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// No sequence is created beforehand, because ImportData always assigns one.
        /// </summary>
        public ApplicationUserStorySequence(IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }

        /// <summary>
        /// The flag and the field's name are passed to the base sort together as an object array.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationUserStory.BaseField field)
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }

        /// <summary>
        /// A lone node is first wrapped in a one-element sequence, so both paths accept nodes. With
        /// copy, the data is imported into a new XmlSequence, and anything that is not a sequence
        /// throws InvalidCastException. Without copy, the data itself is adopted and must be an
        /// XmlSequence.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
            {
                data = new XmlSequence(false, (ICollection)new object[] { data });
            }
            if (copy)
            {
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
                this.sequence = (XmlSequence)data;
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
        /// The index is 1-based: this[1] reads sequence[0], so index 0 or Count+1 falls outside the
        /// underlying sequence.
        /// </summary>
        public ApplicationUserStory this[int index]
        {
            get
            {
                ApplicationUserStory story = new ApplicationUserStory(this.sequence[index - 1] as IDataSource, false);
                return story;
            }
            set
            {
                // The record is marked Changed before export, so the stored node carries that
                // status.
                value.ChangeStatus = ChangeStatus.Changed;
                this.sequence[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// The item is marked New before its data is appended.
        /// </summary>
        public void Add(ApplicationUserStory item)
        {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when nothing matches or when the match is not a node.
        /// </summary>
        public ApplicationUserStory Find(ApplicationUserStory.BaseField field, object val)
        {
            IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
            if (node == null)
            {
                return null;
            }
            return new ApplicationUserStory(node, false);
        }

        /// <summary>
        /// The position is passed to the sequence unchanged, without the 1-based shift that the
        /// indexer applies.
        /// </summary>
        public void Insert(int position, ApplicationUserStory item)
        {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// Only stories whose status is not None contribute, each one as its own GetChanges result.
        /// </summary>
        public ApplicationUserStorySequence GetChanges()
        {
            ApplicationUserStorySequence sequence = new ApplicationUserStorySequence();
            sequence.ChangesOnly = true;

            foreach (IDataSourceNode node in this.sequence)
            {
                ApplicationUserStory story = new ApplicationUserStory(node);
                if (story.ChangeStatus != ChangeStatus.None)
                {
                    sequence.Add(story.GetChanges());
                }
            }
            return sequence;
        }
        /// <summary>
        /// The status is set to Deleted before the data is removed from the sequence.
        /// </summary>
        public void Remove(ApplicationUserStory item)
        {
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Returns the underlying sequence's position without adding 1, so it does not line up with
        /// the 1-based indexer.
        /// </summary>
        public int IndexOf(ApplicationUserStory item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }

        public int Count
        {
            get
            {
                return this.sequence.Count;
            }
        }
    }
}
