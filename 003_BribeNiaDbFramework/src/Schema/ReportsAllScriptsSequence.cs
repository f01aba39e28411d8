#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
    /// <summary>
    ///Primary control class for this table
    ///</summary>
    [ZenriNex.CeliumGenerated()]
    [System.Xml.Serialization.XmlType(TypeName="ReportsAllScripts", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ReportsAllScriptsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema,ZenriNex.ISupportsSaxda {

        private ZenriNex.XmlSequence sequence;
        public bool ChangesOnly;

        /// <summary>
        /// A null or empty array converts to null rather than to an empty sequence, so callers must
        /// check for null.
        /// </summary>
        public static implicit operator ReportsAllScriptsSequence (System.Array arr) {
            if (arr == null || arr.Length == 0) return null;
            ReportsAllScriptsSequence seq = new ReportsAllScriptsSequence();
            seq.AddArray(arr);
            return seq;
        }

		public override ZenriNex.XmlSequence GetSequence() {
			return sequence;
		}

		public override System.Type GetNodeType() {
			return typeof(ReportsAllScripts);
		}

        /// <summary>
        ///Parameterized Constructor
        ///</summary>
        ///<param name="app">ZenriNex.IApplicationRepository</param>
        public ReportsAllScriptsSequence(ZenriNex.IApplicationRepository app) {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsAllScripts";

        }
		
		/// <summary>
		///Default Constructor
		///</summary>
		public ReportsAllScriptsSequence() {
		    sequence = new ZenriNex.XmlSequence();
		}
		
		/// <summary>
		///This method provides conversion from nodes to this type.
		///</summary>
		///<param name="seq">ZenriNex.IDataSourceSequence</param>
		public ReportsAllScriptsSequence(ZenriNex.IDataSourceSequence seq) {
		    // The collection is passed straight to XmlSequence; this constructor sets no schema.
		    sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}

		public ReportsAllScriptsSequence(ZenriNex.IDataSource source):this(source, true) {}

		public ReportsAllScriptsSequence (ZenriNex.IDataSource source, bool copy) {
			ImportData(source, copy);
		}

        /// <summary>
        /// ascDesc and the field name are passed to the base Sort as an object array. The meaning
        /// of true and false is decided by BaseSequence.
        /// </summary>
        public void Sort(bool ascDesc, ReportsAllScripts.BaseField field) {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        /// <summary>
        ///Returns the number of sequence items.
        ///</summary>
		public int Count {
			get {
				return sequence.Count;
			}
		}

        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return sequence;
        }

		public override ZenriNex.IDataSourceSequence ExportData(){
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data) {
			this.ImportData(data, true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy) {
			// A single node is wrapped in a one-item sequence, so both nodes and sequences can be
			// imported.
			if (data is ZenriNex.IDataSourceNode){
                data = new ZenriNex.XmlSequence(false, new object[] { data });
			}
			// Copying makes a new XmlSequence. Without a copy, the caller's object is shared and
			// must be an XmlSequence, or the cast throws.
			if (copy){
				if (!(data is ZenriNex.IDataSourceSequence)) {
					throw new System.InvalidCastException();
				}
                ZenriNex.XmlSequence newData = new ZenriNex.XmlSequence(false);
				newData.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newData;
			}
			else {
				this.sequence = (ZenriNex.XmlSequence) data;
			}
		}

        public override ZenriNex.Schema Schema {
			get {
				return this.sequence.Schema;
                  
			}
			set {
				this.sequence.Schema = value;
			}
		}

		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			}
			set {
				this.sequence.SchemaElementName = value;
			}
		}
        
        /// <summary>
        ///Returns a Sequence Item
        ///</summary>
        ///<param name="index">Index of the item in the sequence</param>
		public ReportsAllScripts this[int index] {
			get {
				// The indexer is one-based: item 1 is sequence[0], and index 0 is out of range.
				// The returned wrapper shares the item's data, so edits to it change this
				// sequence.
				ReportsAllScripts node = new ReportsAllScripts(sequence[index - 1] as ZenriNex.IDataSource, false);
				return node;
			}
			set {
				// Assigning through the indexer marks the item Changed, replacing a New status.
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence[index - 1]= value.ExportData();
			}
		}
		/// <summary>
		///Add item to sequence
		///</summary>
		///<param name="item">Item to be added to the end of the sequence</param>
		public void Add(ReportsAllScripts item) {
			// Adding an item sets its status to New, which overrides any status it already had.
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			sequence.Add( item.ExportData());
		}
        
        /// <summary>
        ///Find item(s) in the current sequence based on value
        ///</summary>
        ///<param name="field">Node Field</param>
        ///<param name="val">Search Value</param>
        ///<returns>ReportsAllScripts</returns>
        public ReportsAllScripts Find (ReportsAllScripts.BaseField field, object val) {
            // Returns only one match, or null if there is none; the result shares data with the
            // sequence.
            ZenriNex.IDataSourceNode source = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;

            if (source == null) {
                return null;
            }

            return new ReportsAllScripts((ZenriNex.IDataSource)source, false);
        }

		/// <summary>
		///Insert item into sequence at the position provided
		///</summary>
		///<param name="position">Location of new item</param>
		///<param name="item">Item to be inserted into the sequence</param>
		public void Insert(int position, ReportsAllScripts item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			// Unlike the indexer, position goes straight to the underlying sequence and is not
			// shifted by one.
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		///Remove item from the sequence list if it does exist. If child node, will set ChangeStatus to Deleted.
		///</summary>
		///<param name="item">Item to be removed from the sequence</param>
		public void Remove(ReportsAllScripts item) {
			// The item is marked Deleted and then taken out of the sequence, so GetChanges on this
			// sequence never reports deletions.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		/// <summary>
		///Returns the zero-based index of the item. Comparisons are performed on the item reference.
		///</summary>
		///<param name="item">Item to get the index of.</param>
		///<returns>System.Int32</returns>
		public int IndexOf(ReportsAllScripts item){
			return sequence.IndexOf(item.ExportData());
		}
        
		/// <summary>
		/// Builds a new sequence of per-item change sets and skips items whose status is None. Add
		/// then sets each result to New, whatever the item's real status was.
		/// </summary>
		public ReportsAllScriptsSequence GetChanges() {
	 		ReportsAllScriptsSequence resultseq = new ReportsAllScriptsSequence();
            resultseq.ChangesOnly = true;
	 		foreach(ZenriNex.IDataSourceNode sourcenode in sequence){
	 			// The one-argument constructor copies each item's data before checking its status.
	 			ReportsAllScripts node = new ReportsAllScripts((ZenriNex.IDataSource)sourcenode);
	 			if(node.ChangeStatus != ZenriNex.ChangeStatus.None){
	 				resultseq.Add(node.GetChanges());
	 			}
	 		}
	 		return resultseq;
		}
	}

#pragma warning restore 1591
}
