/*
 * Wraps a ZenriNex.XmlSequence as a typed list of ReportsAllFields records. Each element becomes a
 * ReportsAllFields view when it is read, and each added record is stored as its exported data.
 * Records that are added, inserted, replaced or removed get their ChangeStatus set first, and
 * GetChanges walks the sequence to build a new sequence holding only records that are not
 * Unchanged. Schema and SchemaElementName live on the inner sequence, so that sequence must exist
 * before either one is set.
 */
using System;
using System.Collections.Generic;
using ZenriNex;
using BribeNia.DbFramework.Schema;


namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()] 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsAllFields")]
	public class ReportsAllFieldsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {

        /// <summary>
        /// Backing store for every member. ImportData replaces this object rather than filling it.
        /// </summary>
        ZenriNex.XmlSequence sequence;

        /// <summary>
        /// Returns null, not an empty sequence, for a null or zero-length array. Otherwise the
        /// elements go through AddArray on a new sequence that has no schema set.
        /// </summary>
        public static implicit operator ReportsAllFieldsSequence(System.Array arr) {
            if (arr == null || arr.Length == 0) return null;
            ReportsAllFieldsSequence gl = new ReportsAllFieldsSequence();
            gl.AddArray(arr);
            return gl;
        }

        public override ZenriNex.XmlSequence GetSequence() {
            return sequence;
        }


        public override Type GetNodeType() {
            return typeof(ReportsAllFields);
        }
        /// <summary>
        /// Set only on the sequence that GetChanges returns, to mark it as holding changes alone.
        /// </summary>
        public bool ChangesOnly = false;


        /// <summary>
        /// The inner sequence is created before Schema and SchemaElementName are set, because both
        /// setters write to it; setting them first would dereference a null field.
        /// </summary>
        public ReportsAllFieldsSequence(IApplicationRepository app) {
            this.sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsAllFields";
        }


        public ReportsAllFieldsSequence() {
            this.sequence = new ZenriNex.XmlSequence();
        }
        
        public ReportsAllFieldsSequence(ZenriNex.IDataSourceSequence seq) {
            this.sequence = new ZenriNex.XmlSequence(seq);
        }

        /// <summary>
        /// Copies the source by default; ImportData decides how nodes and sequences are handled.
        /// </summary>
        public ReportsAllFieldsSequence(ZenriNex.IDataSource source)
            : this(source, true) {
        }

        /// <summary>
        /// Here the inner sequence comes only from ImportData, so a source that fails its checks
        /// leaves the object without one.
        /// </summary>
        public ReportsAllFieldsSequence(ZenriNex.IDataSource source, bool copy) {
            this.ImportData(source, copy);
        }


		/// <summary>
		/// Passes the direction flag and the field's name, obtained through BaseField's string
		/// conversion, to the base Sort as a two-element array.
		/// </summary>
		public void Sort(bool ascDesc, 	ReportsAllFields.BaseField field) {
			base.Sort(new object[] { ascDesc, (string)field});
		}

		public int Count {
			get {
				return this.sequence.Count;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
			return this.sequence;
		}


        public override ZenriNex.IDataSourceSequence ExportData() {
            return this.sequence;
        }

        public void ImportData(ZenriNex.IDataSource data) {
            ImportData(data, true);
        }


		/// <summary>
		/// A single node is first wrapped in a one-element sequence, so both branches see a
		/// sequence. With copy, the data is imported into a fresh XmlSequence, and anything that is
		/// not a sequence throws InvalidCastException. Without copy, the given object itself
		/// becomes the inner sequence, so later edits on either side show in both.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy) {
			if (data is ZenriNex.IDataSourceNode) {
				data = new ZenriNex.XmlSequence(false, new object[] {data});
			}
			if (copy) {
				if ((data is ZenriNex.IDataSourceSequence) == false) {
					throw new InvalidCastException();
				}
				ZenriNex.XmlSequence newSeq = new ZenriNex.XmlSequence(false);
				newSeq.ImportData(data as ZenriNex.IDataSourceSequence);
				this.sequence = newSeq;
			}
			else {
				this.sequence = (ZenriNex.XmlSequence)data;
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
        /// Takes a 1-based index: this[1] reads element 0 of the inner sequence. Each get builds a
        /// new ReportsAllFields around that element. A set marks the value Changed and stores its
        /// exported data at index - 1.
        /// </summary>
        public ReportsAllFields this[int index] {
            get {
                ReportsAllFields node = new ReportsAllFields(this.sequence[index - 1] as ZenriNex.IDataSource, false);
                return node;
            }
            set {
                value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
                this.sequence[index - 1] = value.ExportData();
            }
        }


        public void Add(ReportsAllFields item) {
            item.ChangeStatus = ZenriNex.ChangeStatus.New;
            this.sequence.Add(item.ExportData());
        }


		/// <summary>
		/// Returns null when no element matches the field name and value, or when the match is not
		/// a node.
		/// </summary>
		public ReportsAllFields Find(ReportsAllFields.BaseField field, object val) {
			ZenriNex.IDataSourceNode node = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (node == null) return null;
			return new ReportsAllFields(node, false);
		}


		/// <summary>
		/// Marks the item New and hands position to the inner sequence as given, with no 1-based
		/// shift like the indexer's.
		/// </summary>
		public void Insert(int position, ReportsAllFields item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}


		/// <summary>
		/// The item is marked Deleted before its exported data is removed from the inner sequence.
		/// </summary>
		public void Remove(ReportsAllFields item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}


		public int IndexOf(ReportsAllFields item) {
			return this.sequence.IndexOf(item.ExportData());
		}

        /// <summary>
        /// Wraps each element in a ReportsAllFields, skips those whose status is Unchanged, and
        /// adds each remaining record's own GetChanges result to a new sequence flagged
        /// ChangesOnly. An empty or wholly unchanged sequence yields an empty result, not null.
        /// </summary>
        public ReportsAllFieldsSequence GetChanges() {
            ReportsAllFieldsSequence changesSeq = new ReportsAllFieldsSequence();
            changesSeq.ChangesOnly = true;
            foreach(ZenriNex.IDataSourceNode item in this.sequence) {
                ReportsAllFields itemNode = new ReportsAllFields(item);
                if (itemNode.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) changesSeq.Add(itemNode.GetChanges());
            }
            return changesSeq;
        }
    }
}
