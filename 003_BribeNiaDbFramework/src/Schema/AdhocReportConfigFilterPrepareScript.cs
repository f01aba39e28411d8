/*
 * Wraps an XmlSequence of AdhocReportConfigFilterPrepareScript nodes as a typed, one-based list
 * with change tracking, plus a small services holder that keeps a query engine host. The sequence
 * is filled by a constructor, by ImportData, or by the implicit conversion from an array. Every
 * later call reads or replaces the private sequence field, and Schema and SchemaElementName
 * delegate to it, so the sequence must exist before they are set. Add, Insert, Remove and the
 * indexer setter stamp the item's ChangeStatus before passing its exported data on. GetChanges
 * walks the stored nodes and collects only those whose status is not Untouched.
 */
namespace BribeNia.DbFramework.Schema
{
using System;
using System.Xml.Serialization;




using ZenriNex;


#pragma warning disable 1591 
/// <summary>
/// Keeps the host passed in; Instance builds one from the application object's Host.
/// </summary>
[CeliumGenerated]
public class AdhocReportConfigFilterPrepareScriptTypeServices {
        private IQueryEngineHost host;
        public static AdhocReportConfigFilterPrepareScriptTypeServices Instance(AppObjects app) {
            return new AdhocReportConfigFilterPrepareScriptTypeServices(app.Host);
        }
    
        public AdhocReportConfigFilterPrepareScriptTypeServices(IQueryEngineHost host) {
            this.host = host;
        }
    }
#pragma warning restore 1591


/// <summary>
/// This data object corresponds to a complexType node in the XML Schema.
/// </summary>
#pragma warning disable 1591 
[CeliumGenerated]
[XmlTypeAttribute(TypeName="AdhocReportConfigFilterPrepareScript", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")] // Namespace == SchemaId
public class AdhocReportConfigFilterPrepareScriptSequence : BaseSequence, ZenriNex.IProvidesSchema, ISupportsSaxda {
		#region Sequence Inner Workings
        
        private XmlSequence sequence;
        /// <summary>
        /// Set to true on sequences built by GetChanges, marking them as holding only changed
        /// items.
        /// </summary>
        public bool ChangesOnly;
        
        /// <summary>
        /// Null or empty arrays convert to null rather than to an empty sequence; otherwise the
        /// elements are handed to the base AddArray.
        /// </summary>
        public static implicit operator AdhocReportConfigFilterPrepareScriptSequence(System.Array arr) {
            if(arr == null || arr.Length==0)
                return null;
            AdhocReportConfigFilterPrepareScriptSequence retVal = new AdhocReportConfigFilterPrepareScriptSequence();
            retVal.AddArray(arr);
            return retVal;
        }
		
		public override XmlSequence GetSequence() {
            return sequence;
        }
		
        public override System.Type GetNodeType() {
            return typeof(AdhocReportConfigFilterPrepareScript);
        }
        
        /// <summary>
        /// Looks up the schema by its id through the host and names the element, so a sequence
        /// built this way carries schema information; the parameterless constructor leaves both
        /// unset.
        /// </summary>
        public AdhocReportConfigFilterPrepareScriptSequence(IApplicationRepository app) {
            sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "AdhocReportConfigFilterPrepareScript";
        }
        
        public AdhocReportConfigFilterPrepareScriptSequence() {
            sequence = new XmlSequence();
        }

        public AdhocReportConfigFilterPrepareScriptSequence (IDataSourceSequence seq) {
            sequence = new XmlSequence(seq);
        }
        
        /// <summary>
        /// Defaults to copy mode, so ImportData builds a new XmlSequence rather than adopting the
        /// source object.
        /// </summary>
        public AdhocReportConfigFilterPrepareScriptSequence(IDataSource source) : this(source, true) {}
        public AdhocReportConfigFilterPrepareScriptSequence(IDataSource source, bool copy) {
            ImportData(source, copy);
        }



		/// <summary>
		/// Passes the sort direction and the field's name, obtained through the string cast, to the
		/// base sort as an object array.
		/// </summary>
		public void Sort(bool ascDesc, AdhocReportConfigFilterPrepareScript.BaseField field)
		{
			base.Sort(new object[] {ascDesc, (string) field});
		}

        public int Count {
            get{
                return sequence.Count;
            }
        }

        IDataSource ISupportsSaxda.ExportData () {
            return sequence;
        }

        public override IDataSourceSequence ExportData () {
            return sequence;
        }

        public void ImportData (IDataSource data) {
			ImportData(data, true);
        }

        public void ImportData (IDataSource data, bool copy) {
            // A single node is first wrapped in a one-item sequence, so both modes below deal with
            // a sequence.
            if(data is IDataSourceNode)
                data = new XmlSequence(false,new object[]{data});
            // Copy mode needs a sequence and builds a fresh XmlSequence from it; without copy, the
            // given object must be an XmlSequence and becomes the storage itself, so both share
            // state.
            if(copy){
                if(!(data is IDataSourceSequence))
                    throw new InvalidCastException();
                XmlSequence n = new XmlSequence(false);
                n.ImportData(data as IDataSourceSequence);			
                sequence =  n;
            } else {
				sequence = (XmlSequence)data;
            }
        }

        public override Schema Schema {
			get { return sequence.Schema;
			} set { sequence.Schema = value; }
		}
        public override string SchemaElementName  {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}

        
		
        #endregion
		#region Array-Like Access (and Sequence-specific methods)
		
        /// <summary>
        /// Gets and sets the item at a specified position
        /// </summary>
        public AdhocReportConfigFilterPrepareScript this[int index]{
            // Indexes are one-based: index 1 reads sequence[0]. The wrapper is built over the
            // stored node with copy set to false.
            get{
                AdhocReportConfigFilterPrepareScript t =new AdhocReportConfigFilterPrepareScript(sequence[index-1] as IDataSource,false);
                return t;
            }
            set {
                // Marks the item Modified before storing its exported data in place of the old
                // element.
                value.ChangeStatus = ChangeStatus.Modified;
                sequence[index-1] = value.ExportData();
            }
        }

        /// <summary>
        /// Adds an item to the end of the sequence
        /// </summary>
        public void Add(AdhocReportConfigFilterPrepareScript item) {
            // Marks the item New, then appends its exported data.
            item.ChangeStatus = ChangeStatus.New;
            sequence.Add(item.ExportData());
        }
        
        /// <summary>
        /// Finds the first item in the sequence that meets the specified parameters
        /// </summary>
        public AdhocReportConfigFilterPrepareScript Find(AdhocReportConfigFilterPrepareScript.BaseField field, object val) {
            // Returns null when the underlying Find yields nothing or yields something that is not
            // a node.
            IDataSourceNode val2 = sequence.Find(field, val) as IDataSourceNode;
            if(val2 == null) return null;
            return new AdhocReportConfigFilterPrepareScript(val2,false);
        }
        
        
        /// <summary>
        /// Inserts an item into the sequence at the position specified
        /// </summary>		
        public void Insert(int position, AdhocReportConfigFilterPrepareScript item) {
            item.ChangeStatus = ChangeStatus.New;
            sequence.Insert(position, item.ExportData());
        }
        
        /// <summary>
        /// Removes an item from the sequence
        /// </summary>
        public void Remove(AdhocReportConfigFilterPrepareScript item) {
            // Marks the item Deleted before removing its exported data from the sequence.
            item.ChangeStatus = ChangeStatus.Deleted;
            sequence.Remove(item.ExportData());
        }
        
        /// <summary>
        /// Finds the position of an item in the sequence
        /// </summary>
        public int IndexOf (AdhocReportConfigFilterPrepareScript item) {
            return sequence.IndexOf(item.ExportData());
        }
        
        /// <summary>
        /// Returns a sequence of the changes of all items that are not untouched
        /// </summary>
        public AdhocReportConfigFilterPrepareScriptSequence GetChanges() {
            AdhocReportConfigFilterPrepareScriptSequence retVal = new AdhocReportConfigFilterPrepareScriptSequence();
            retVal.ChangesOnly = true;
            // Each stored node is wrapped and checked; an Untouched item is skipped, and for the
            // rest only its own GetChanges result is added, so their unchanged fields are left out
            // too.
            foreach(IDataSourceNode n in this.sequence){
                AdhocReportConfigFilterPrepareScript n2 = new AdhocReportConfigFilterPrepareScript(n);
                if(n2.ChangeStatus != ChangeStatus.Untouched)
                    retVal.Add(n2.GetChanges());
            }
            return retVal;
        }
        #endregion

}
#pragma warning restore 1591

}
