/*
 * Presents an XmlSequence as a typed list of ActionInputTypesPublishConfig records. The indexer is
 * 1-based, and items read through it or Find are wrappers over the sequence's own nodes. Add,
 * Insert, Remove and the indexer setter stamp a change status on the item before passing its
 * exported data to the sequence. GetChanges walks the nodes and collects partial copies of the
 * records whose status is not Unchanged.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml;
	using ZenriNex;

    [ZenriNex.CeliumGeneratedAttribute()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesPublishConfig")]
	public class ActionInputTypesPublishConfigSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
        public bool ChangesOnly = false;
                
        /// <exclude />
		public static implicit operator ActionInputTypesPublishConfigSequence (Array arr) {
            // A null or empty array converts to null rather than to an empty sequence.
            if (arr == null || arr.Length == 0 ) return null;
			
			ActionInputTypesPublishConfigSequence seq = new ActionInputTypesPublishConfigSequence();
			seq.AddArray(arr);
			return seq;
		}
        
        /// <exclude />
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        /// <exclude />
        public override Type GetNodeType() {
            return typeof(ActionInputTypesPublishConfig);
        }

        
        /// <exclude />
        public ActionInputTypesPublishConfigSequence(IApplicationRepository app)
		{
			// The sequence must exist before Schema and SchemaElementName are set, since both
			// write through to it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypesPublishConfig";
		}

        public  ActionInputTypesPublishConfigSequence() {
            sequence = new XmlSequence();
        }

		/// <exclude />
		public ActionInputTypesPublishConfigSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

        /// <exclude />
        public ActionInputTypesPublishConfigSequence(IDataSource source) : this(source, true)
		{
        }

        
        /// <exclude />
        public ActionInputTypesPublishConfigSequence(IDataSource source, bool copy)
		{
			// This path sets no schema here; Schema and SchemaElementName come from whatever
			// sequence ImportData installs.
			ImportData(source, copy);
		}

        
        /// <exclude />
        public void Sort(bool ascDesc, ActionInputTypesPublishConfig.BaseField field) {
            // Passes the direction flag and the field name as a two-element array to the base
            // Sort.
            Sort(new object[] {ascDesc, (string)field});
        }
        
        /// <exclude />
        public int Count {
			get {
				return sequence.Count;
			}
		}
        
        /// <exclude />
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return sequence;
		}

        
        /// <exclude />
        public override ZenriNex.IDataSourceSequence ExportData() {
			return sequence;
		}
		
        
        /// <exclude />
        public void ImportData(ZenriNex.IDataSource data) {
			ImportData(data, true);
		}
		
        
        /// <exclude />
        public void ImportData(ZenriNex.IDataSource data, bool copy) {
            if (data is IDataSourceNode) {
                // A single node is wrapped in a one-element sequence, so both branches below
                // accept it.
                data = new XmlSequence(false, new object[] {data});
            }

			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();

				XmlSequence seqtemp = new XmlSequence(false);
				seqtemp.ImportData(data as IDataSourceSequence);

				sequence = seqtemp;
			}
			else
				sequence = (XmlSequence) data;
		}
	
        /// <exclude />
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
		
		/// <exclude />
		public new ActionInputTypesPublishConfig this[int index] {
			get {
				// Index 1 maps to sequence[0]. The wrapper is built without copying, so edits made
				// through it write into the sequence's node.
				ActionInputTypesPublishConfig thisitem = new ActionInputTypesPublishConfig(sequence[index - 1] as IDataSource, false);
				return thisitem;
            }
			set {
                // The value is stamped Changed before export so the stored data carries that
                // status.
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
        		sequence[index - 1] = value.ExportData();
			}
		}
		
		/// <exclude />
		public void Add(ActionInputTypesPublishConfig item)
		{
            // The Added status is set before ExportData so the stored node carries it; Insert does
            // the same.
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <exclude />
		public new ActionInputTypesPublishConfig Find(ActionInputTypesPublishConfig.BaseField field, object val)
		{
			IDataSourceNode temp = sequence.Find(field, val) as IDataSourceNode;
			
			// A failed search returns null; otherwise the wrapper shares the found node without
			// copying.
			if (temp == null) return null;
			
			return new ActionInputTypesPublishConfig(temp, false);
		}
		
		/// <exclude />
		public void Insert(int position, ActionInputTypesPublishConfig item)
		{
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <exclude />
		public void Remove(ActionInputTypesPublishConfig item)
		{
            // The item is stamped Deleted and then its exported data is passed to
            // XmlSequence.Remove.
            item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		/// <exclude />
		public int IndexOf(ActionInputTypesPublishConfig item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <exclude />
		public ActionInputTypesPublishConfigSequence GetChanges()
		{
			ActionInputTypesPublishConfigSequence changes = new ActionInputTypesPublishConfigSequence();
            changes.ChangesOnly = true;
            foreach (IDataSourceNode node in sequence) {
                ActionInputTypesPublishConfig item = new ActionInputTypesPublishConfig(node);
                // Only nodes whose status is not Unchanged are collected; Add then stamps each
                // collected copy as Added.
                if (item.ChangeStatus != ChangeStatus.Unchanged) {
                    changes.Add(item.GetChanges());
                }
            }
            return changes;
		}
	}

}
