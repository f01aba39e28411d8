/*
 * Provides a services holder bound to a query host and a list type for tree chart option records
 * built on an XML sequence. The list stores each item's exported data and builds item objects
 * again when they are read. It marks items Added, Changed or Deleted as they are stored or
 * removed. GetChanges collects reduced copies of the items whose status is not NoChange.
 * ImportData accepts a single node or a sequence, and either copies it or adopts it directly.
 */
using System;
using System.Collections;
using ZenriNex;
using Radeo.Utilities;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
    public class FieldDefinitionFeaturesTreeChartOptionsTypeServices {
        private IQueryEngineHost host;

		/// <summary>
		/// Creates a new instance on each call; nothing is kept between calls.
		/// </summary>
		public static FieldDefinitionFeaturesTreeChartOptionsTypeServices Instance(AppObjects app) {
			return new FieldDefinitionFeaturesTreeChartOptionsTypeServices(app.Host);
		}
        public FieldDefinitionFeaturesTreeChartOptionsTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
	}
	[CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesTreeChartOptions")]
	public class FieldDefinitionFeaturesTreeChartOptionsSequence: BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		public bool ChangesOnly;
		/// <summary>
		/// Implicit cast array to FieldDefinitionFeaturesTreeChartOptionsSequence
		/// </summary>
		/// <param name="arr">array to cast</param>
        /// <returns>new FieldDefinitionFeaturesTreeChartOptionsSequence</returns>
		public static implicit operator FieldDefinitionFeaturesTreeChartOptionsSequence (Array arr) {
			// A null or empty array yields null, not an empty sequence; otherwise the items are
			// added through the base AddArray.
			if (arr == null || arr.Length == 0) {
				return null;
			} else {
				FieldDefinitionFeaturesTreeChartOptionsSequence seq = new FieldDefinitionFeaturesTreeChartOptionsSequence();
				seq.AddArray(arr);
				return seq;
			}
		}

        public override XmlSequence GetSequence() {
            return sequence;
        }

        public override Type GetNodeType() {
            return typeof(FieldDefinitionFeaturesTreeChartOptions);    
        }

		public FieldDefinitionFeaturesTreeChartOptionsSequence(IApplicationRepository app) : base() {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
			SchemaElementName = "FieldDefinitionFeaturesTreeChartOptions";
		}

		public FieldDefinitionFeaturesTreeChartOptionsSequence(): base() {
			sequence = new XmlSequence();
		}			

		/// <summary>
		/// The incoming sequence is cast to ICollection and handed to the XmlSequence constructor.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptionsSequence(IDataSourceSequence seq): base() {
			sequence = new XmlSequence((ICollection)seq);
		}
        
        public FieldDefinitionFeaturesTreeChartOptionsSequence(IDataSource source) : this(source, true) {}
       
		public FieldDefinitionFeaturesTreeChartOptionsSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes the base Sort an array of the direction flag and the field's name string.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionFeaturesTreeChartOptions.BaseField field) {
			Sort(new object[] {ascDesc, (string)field});
		}
        public int Count { // Defines ICollection interface
            get {
                return sequence.Count;
            }
        }

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		public override IDataSourceSequence ExportData() {
            return sequence;
        }

		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}

		/// <summary>
		/// A lone node is first wrapped into a one-element sequence, so both kinds of input take
		/// the same path. With copy, anything that is still not a sequence throws
		/// InvalidCastException. Without copy the data must be an XmlSequence and is adopted
		/// directly, so later edits reach the source.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
            if (data is IDataSourceNode) data = new XmlSequence(false, new object[] {data});
			if (copy) {
                if (!(data is IDataSourceSequence)) throw new InvalidCastException();
                XmlSequence ds = new XmlSequence(false);
				ds.ImportData(data as IDataSourceSequence);
				sequence = ds;
			} else {
				sequence = (XmlSequence)data;
			}
		}
		
        public override ZenriNex.Schema Schema {
            get {return sequence.Schema;}
            set {sequence.Schema = value;}
        }

        public override string SchemaElementName {
            get {return sequence.SchemaElementName;}
            set {sequence.SchemaElementName = value;}
        }
		
		/// <summary>
		/// Positions are 1-based, so this[1] reads sequence[0]. Reading builds a new item object
		/// around the stored element each time. Writing marks the given item Changed before storing
		/// its exported data.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptions this[int index] {
			get {
				return new FieldDefinitionFeaturesTreeChartOptions(sequence[index-1] as IDataSource, false);
			}
			set {value.ChangeStatus = ChangeStatus.Changed;sequence[index - 1] = value.ExportData();}
		}

		public void Add(FieldDefinitionFeaturesTreeChartOptions item) {
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionFeaturesTreeChartOptions Find(FieldDefinitionFeaturesTreeChartOptions.BaseField field, object val) {
            // Returns null when the sequence finds no node for the field and value; otherwise the
            // node is wrapped in a new item.
            IDataSourceNode nd = sequence.Find(field, val) as IDataSourceNode;
            if (nd == null) {
                return null;
            } else {
			    return new FieldDefinitionFeaturesTreeChartOptions(nd, false);
            }
        }
		
		/// <summary>
		/// Unlike the indexer, position goes to the sequence unchanged, with no 1-based shift.
		/// </summary>
		public void Insert(int position, FieldDefinitionFeaturesTreeChartOptions item) {
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		
        /// <summary>
        /// The status is set on the item before its exported data is looked up and removed from the
        /// sequence.
        /// </summary>
        public void Remove(FieldDefinitionFeaturesTreeChartOptions item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFeaturesTreeChartOptions item) {
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Each stored node is wrapped with the one-argument constructor. Only items whose status
		/// differs from NoChange add their GetChanges copy to the result, which has ChangesOnly
		/// set.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptionsSequence GetChanges() {
			FieldDefinitionFeaturesTreeChartOptionsSequence cseq = new FieldDefinitionFeaturesTreeChartOptionsSequence();
			cseq.ChangesOnly = true;
			foreach (IDataSourceNode nd in sequence) {
				FieldDefinitionFeaturesTreeChartOptions cfed = new FieldDefinitionFeaturesTreeChartOptions(nd);
				if (cfed.ChangeStatus != ChangeStatus.NoChange) {
					cseq.Add(cfed.GetChanges());
				}
			}
			return cseq;
		}
	}
}
