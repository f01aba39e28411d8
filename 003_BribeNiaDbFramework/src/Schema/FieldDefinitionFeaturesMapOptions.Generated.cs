/*
 * Keeps a list of map-option records in an XmlSequence and converts between raw nodes and typed
 * FieldDefinitionFeaturesMapOptions objects. Add, Insert, Remove and the indexer setter set each
 * record's change status before storing or removing its exported data. GetChanges walks the
 * sequence and collects the changed parts of records whose status is not None. ImportData either
 * copies a source sequence or adopts it, and a single node is first wrapped as a one-element
 * sequence.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;

    using System;

    using System.Xml.Serialization;


    using System.Collections;

    using System.Collections.Generic;
	
    [XmlType("FieldDefinitionFeaturesMapOptions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesMapOptionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
    { 
        private XmlSequence sequence;
        public bool ChangesOnly = false;
        
        #region Import/Export Methods
        
        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence; any other array fills
        /// a new sequence through AddArray.
        /// </summary>
        public static implicit operator FieldDefinitionFeaturesMapOptionsSequence(Array arr) {
            if(arr == null || arr.Length == 0)
			{
			    return null;
			}
			FieldDefinitionFeaturesMapOptionsSequence result = new FieldDefinitionFeaturesMapOptionsSequence();
			result.AddArray(arr);
			return result;
        }
        
        public override XmlSequence GetSequence() {
            return sequence;
        }
        
        public override System.Type GetNodeType() {
            return typeof(FieldDefinitionFeaturesMapOptions);
        }
        #endregion
        
        #region Constructors
        
        public FieldDefinitionFeaturesMapOptionsSequence(IApplicationRepository app) {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFeaturesMapOptions";
        }
        
        public FieldDefinitionFeaturesMapOptionsSequence() 
        {
            sequence = new XmlSequence();
        }
        
        public FieldDefinitionFeaturesMapOptionsSequence(IDataSourceSequence seq)
        {
            this.sequence = new XmlSequence((ICollection)seq);
        }
        
        /// <summary>
        /// Defaults to copying, so the sequence does not share the source.
        /// </summary>
        public FieldDefinitionFeaturesMapOptionsSequence(IDataSource source) : this (source, true)
        {}

        public FieldDefinitionFeaturesMapOptionsSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }
        #endregion

        #region ISequenceStorage and ISequence Members

        /// <summary>
        /// Passes the direction flag and the field name to the base Sort as a two-element object
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, FieldDefinitionFeaturesMapOptions.BaseField field)
        {
            base.Sort(new object[]{ascDesc, (string)field});
        }

        public int Count {
            get{ return ((ArrayList)sequence).Count;}
        }
        
        #region ISupportsSaxda Members

        IDataSource ISupportsSaxda.ExportData() {
            return this.sequence;
        }

        #endregion

        #region IStructuredStorageSequence Members

        public override IDataSourceSequence ExportData()
        {
            return this.sequence;
        }

        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }

        public void ImportData(IDataSource data, bool copy)
        {
            // A single node is wrapped into a one-element sequence, so the code below only has to
            // handle sequences.
            if(data is IDataSourceNode) {
                data = new XmlSequence(false, (ICollection)new object[]{data});
            }
            if(copy == true) {
                // Copying needs a sequence; any other source throws InvalidCastException.
                if(!(data is IDataSourceSequence)) {
                    throw (new InvalidCastException());
                }
                XmlSequence copySequence = new XmlSequence(false);
                copySequence.ImportData((IDataSourceSequence)data);
                this.sequence = copySequence;
            } else {
                // Without copying, the source becomes this object's sequence and is shared with
                // it; the cast throws InvalidCastException if the source is not an XmlSequence.
                this.sequence = (XmlSequence)data;
            }
        }
        
        #endregion

        #endregion

        #region IProvidesSchema Members

        override public Schema Schema
        {
            	get{return this.sequence.Schema;}
            	set{this.sequence.Schema = value;}
        }

        public override string SchemaElementName
        {
            	get{return this.sequence.SchemaElementName;}
            	set{this.sequence.SchemaElementName = value;}
        }

        #endregion

        #region ISequence Members

        /// <summary>
        /// Indexes from 1: index 1 reads element 0 of the underlying list, and index 0 throws
        /// ArgumentOutOfRangeException. The getter wraps the stored node with the copy flag set to
        /// false.
        /// </summary>
        public FieldDefinitionFeaturesMapOptions this[int index]
        {
            get{
                FieldDefinitionFeaturesMapOptions result = new FieldDefinitionFeaturesMapOptions(((ArrayList)this.sequence)[index - 1] as IDataSource, false);
                
                return result;
            }
            set{
                // Marks the value Modified, then stores its exported data at the same 1-based
                // position.
                value.ChangeStatus = ChangeStatus.Modified;
                ((ArrayList)this.sequence)[index - 1] = value.ExportData();
            }
        }

        public void Add(FieldDefinitionFeaturesMapOptions item)
        {
            // Marks the item Added before exporting and appending it.
            item.ChangeStatus = ChangeStatus.Added;
            this.sequence.Add(item.ExportData());
        }

        public FieldDefinitionFeaturesMapOptions Find(FieldDefinitionFeaturesMapOptions.BaseField field, object val)
        {
            // Returns null when no node matches the field and value.
            IDataSourceNode result = sequence.Find(field, val) as IDataSourceNode;
            
            if(result == null)
            {
                return null;
            }
            
            return new FieldDefinitionFeaturesMapOptions(result, false);
        }

        public void Insert(int position, FieldDefinitionFeaturesMapOptions item)
        {
            // The position goes to ArrayList.Insert unchanged and counts from 0, so 0 inserts at
            // the front.
            item.ChangeStatus = ChangeStatus.Added;
            ((ArrayList)this.sequence).Insert(position, item.ExportData());
        }

        public void Remove(FieldDefinitionFeaturesMapOptions item)
        {
            // Marks the item Removed, then removes its exported data from the sequence.
            item.ChangeStatus = ChangeStatus.Removed;
            this.sequence.Remove(item.ExportData());
        }

        public int IndexOf(FieldDefinitionFeaturesMapOptions item)
        {
            return this.sequence.IndexOf(item.ExportData());
        }
		#endregion
		
		#region Getting Only Changes
		/// <summary>
		/// Builds a new sequence with ChangesOnly set. For example, from three records of which one
		/// is Modified, the result holds one record, carrying only that record's changes.
		/// </summary>
		public FieldDefinitionFeaturesMapOptionsSequence GetChanges()
		{
		    FieldDefinitionFeaturesMapOptionsSequence result = new FieldDefinitionFeaturesMapOptionsSequence();
			result.ChangesOnly = true;
            foreach(IDataSourceNode item in this.sequence) {  
                FieldDefinitionFeaturesMapOptions dso = new FieldDefinitionFeaturesMapOptions(item);
                // Records whose status is None are skipped. Each kept record's changes go through
                // Add, which sets their status to Added.
                if(dso.ChangeStatus != ChangeStatus.None) {
                    result.Add(dso.GetChanges());
                }
            }
			return result;
		}
		#endregion
		
    }
}
