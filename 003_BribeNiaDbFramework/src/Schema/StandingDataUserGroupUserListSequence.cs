/*
 * Wraps an XmlSequence of user-group user-list records and exposes them as typed items, setting
 * each item's ChangeStatus as it is added, replaced, inserted or removed. ImportData fills the
 * inner sequence by copying a source or adopting it, first wrapping a lone node as a one-item
 * sequence. GetChanges walks the current items and collects change-only copies of those whose
 * status is not None.
 */
#pragma warning disable 1591
using System;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
    [CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroupUserList")]
    public class StandingDataUserGroupUserListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		// Methods
		public static implicit operator StandingDataUserGroupUserListSequence(System.Array arr){
			// A null or empty array gives null rather than an empty sequence.
			if (arr == null || arr.Length == 0) return null;
			StandingDataUserGroupUserListSequence seq = new StandingDataUserGroupUserListSequence();
			seq.AddArray(arr);
			return seq;
		}
        private XmlSequence sequence;
        public bool ChangesOnly = false;
        public override XmlSequence GetSequence(){ return sequence; }
        public override Type GetNodeType(){ return typeof(StandingDataUserGroupUserList);}
        public StandingDataUserGroupUserListSequence(ZenriNex.IApplicationRepository app){
            // The inner sequence must exist before Schema and SchemaElementName are set, because
            // both write through to it.
            sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "StandingDataUserGroupUserList";
        }
        public StandingDataUserGroupUserListSequence(){
            sequence = new XmlSequence();
        }

        public StandingDataUserGroupUserListSequence(ZenriNex.IDataSourceSequence seq)
        {
            sequence = new XmlSequence(seq);
        }

        public StandingDataUserGroupUserListSequence(ZenriNex.IDataSource source) : this(source, true) { }

        public StandingDataUserGroupUserListSequence(ZenriNex.IDataSource source, bool copy)
        {
            // No schema is set here; the schema properties then read whatever the imported
            // sequence carries.
            ImportData(source, copy);
        }

		public void Sort(bool ascDesc, StandingDataUserGroupUserList.BaseField field){
			base.Sort(ascDesc, (string)field);
		}

		/// <summary>
		/// Hides the base Count with the inner sequence's count.
		/// </summary>
		public new int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}
		
        IDataSource ISupportsSaxda.ExportData()
        {
            return this.sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        public void ImportData(IDataSource data)
        {
            this.ImportData(data, true);
        }

        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
            {
                // A single node becomes a one-item sequence so both modes below treat it alike.
                data = new XmlSequence(false, new object[] { data });
            }
            if (copy)
            {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                XmlSequence tempCopy = new XmlSequence(false);
                tempCopy.ImportData(data as IDataSourceSequence);
                this.sequence = tempCopy;
            }
            else
            {
                // Adopt mode needs an XmlSequence and keeps the caller's object as the inner
                // sequence.
                this.sequence = (XmlSequence) data;
            }
        }

        public override ZenriNex.Schema Schema
        {
            get{
                return this.sequence.Schema;
            }
            set{
                this.sequence.Schema = value;
            }
        }

        public override string SchemaElementName
        {
            get{
                return sequence.SchemaElementName;
            }
            set{
                this.sequence.SchemaElementName = value;
            }
        }

        public StandingDataUserGroupUserList this[int index]
        {
            get
            {
                // The indexer is one-based: index 1 reads element 0. The getter wraps the stored
                // node with copy set to false.
                StandingDataUserGroupUserList retval = new StandingDataUserGroupUserList(this.sequence[index - 1] as IDataSource, false);
                return retval;              
            }
            set
            {
                // The value is marked Updated before its export is stored at the one-based
                // position.
                value.ChangeStatus = ChangeStatus.Updated;
                this.sequence[index - 1] = value.ExportData();
            }
        }

        public void Add(StandingDataUserGroupUserList item)
        {
            item.ChangeStatus = ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }


        public StandingDataUserGroupUserList Find(StandingDataUserGroupUserList.BaseField field, object val)
        {
            // Returns null when the inner Find gives nothing or a result that is not a node.
            IDataSourceNode Node = this.sequence.Find((string)field, val) as IDataSourceNode;
            if (Node == null) return null;
            return new StandingDataUserGroupUserList(Node, false);
        }

        public new void Insert(int position, StandingDataUserGroupUserList item)
        {
            item.ChangeStatus = ChangeStatus.New;
            // Unlike the indexer, the position goes to the inner sequence unchanged.
            this.sequence.Insert(position, item.ExportData());
        }

        public void Remove(StandingDataUserGroupUserList item)
        {
            // The item is marked Deleted before its exported data is removed from the inner
            // sequence.
            item.ChangeStatus = ChangeStatus.Deleted;
            this.sequence.Remove(item.ExportData());

        }

        public new int IndexOf(StandingDataUserGroupUserList item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }

        public StandingDataUserGroupUserListSequence GetChanges()
        {
            // The result has ChangesOnly true and no schema set; each item whose status is not
            // None adds its own GetChanges copy, and Add then marks that copy New.
            StandingDataUserGroupUserListSequence temp = new StandingDataUserGroupUserListSequence();
            temp.ChangesOnly = true;
            foreach (IDataSourceNode Node in this.sequence)
            {
                StandingDataUserGroupUserList tempNode = new StandingDataUserGroupUserList(Node);
                if (tempNode.ChangeStatus != ChangeStatus.None)
                {
                    temp.Add(tempNode.GetChanges());
                }
            }
            return temp;

        }

	}
}
