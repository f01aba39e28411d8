/*
 * Wraps an XmlSequence of ApplicationAdvancedHomePageLinks records as a typed list with 1-based
 * indexing. Items go in through Add, Insert or the indexer setter. Each of these stamps a change
 * status on the item and stores its exported data, while reads wrap the stored data in new item
 * objects. ImportData either copies a source sequence or adopts it directly. Schema and
 * SchemaElementName live on the inner sequence, so that sequence must exist before they are set.
 * GetChanges walks the sequence and collects the changed part of every item whose status is not
 * None.
 */
#region Using directives

using System;
using System.Xml;
using system = System;
using utl=Radeo.Utilities.Utility;
using System.Collections;
using ZenriNex;
using System.Collections.Generic;
using BribeNia.DbFramework;

#endregion

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
#pragma warning disable 1591
        /// <summary>
        /// ApplicationAdvancedHomePageLinks sequence implementation
        /// </summary>
        [CeliumGeneratedAttribute]
        [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvancedHomePageLinks")]
        public class ApplicationAdvancedHomePageLinksSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
        {
            /// <summary>
            /// Backing list that every member reads and writes; both ExportData methods hand out
            /// this same object, not a copy.
            /// </summary>
            private XmlSequence sequence;
            /// <summary>
            /// Set to true on sequences built by GetChanges.
            /// </summary>
            public bool ChangesOnly;
            /// <summary>
            /// Turns any array into a sequence through AddArray; a null or zero-length array yields
            /// null rather than an empty sequence, so callers must check the result.
            /// </summary>
            public static implicit operator ApplicationAdvancedHomePageLinksSequence(System.Array arr)
            {
                 if (arr == null || arr.Length == 0) return null;
                ApplicationAdvancedHomePageLinksSequence seq =  new ApplicationAdvancedHomePageLinksSequence();
                 seq.AddArray(arr);
                 return seq;
             }
            public override ZenriNex.XmlSequence GetSequence()
            {
                return sequence;
            }
    
            public override System.Type GetNodeType()
            {
                return typeof(ApplicationAdvancedHomePageLinks);
            }
    
            /// <summary>
            /// The sequence is created before Schema and SchemaElementName are set, because both
            /// setters write through to it; reversing the order would dereference a null field.
            /// </summary>
            public ApplicationAdvancedHomePageLinksSequence(IApplicationRepository app)
            {
                sequence = new XmlSequence();
                IQueryEngineHost host = app.Host;
                                    Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
                    SchemaElementName = "ApplicationAdvancedHomePageLinks";
            }
            /// <summary>
            /// Schema and SchemaElementName stay unset here, and the conversion operator and
            /// GetChanges build their sequences through this constructor.
            /// </summary>
            public ApplicationAdvancedHomePageLinksSequence()
            {
                sequence = new XmlSequence();
            }
        
            /// <summary>
            /// The source is cast to ICollection to seed the list, so a source that is not an
            /// ICollection throws InvalidCastException.
            /// </summary>
            public ApplicationAdvancedHomePageLinksSequence(IDataSourceSequence seq)
            {
                sequence = new XmlSequence((ICollection)seq);
            }
        
            public ApplicationAdvancedHomePageLinksSequence(IDataSource source) : this(source, true) {}
            
            /// <summary>
            /// No inner sequence is created here; ImportData assigns it, so a failing import leaves
            /// the object without one.
            /// </summary>
            public ApplicationAdvancedHomePageLinksSequence(IDataSource source, bool copy)
            {
                ImportData(source, copy);
            }
        
            /// <summary>
            /// Passes the direction flag and the field's string name to the base sort as a
            /// two-element argument array.
            /// </summary>
            public void Sort(bool ascDesc, ApplicationAdvancedHomePageLinks.BaseField field)
            {
                base.Sort(new object[]{ascDesc, (string)field});
            }
        
            /// <summary>
            /// Counts the stored elements through the ArrayList cast of the inner sequence.
            /// </summary>
            public int Count
            {
                get{
                        return ((ArrayList)sequence).Count;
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
        
            public void ImportData(IDataSource data)
            {
                ImportData(data,true);
            }
        
            /// <summary>
            /// A single node is first wrapped in a one-element sequence, so both branches deal with
            /// sequences. With copy true, the data is imported into a fresh XmlSequence, and later
            /// edits here do not reach the source. With copy false, the source itself becomes the
            /// backing list and is shared, and an object that is not an XmlSequence throws
            /// InvalidCastException at the cast.
            /// </summary>
            public void ImportData(IDataSource data, bool copy)
            {
                if (data is IDataSourceNode)
                {
                    data = new XmlSequence(false, new object[] {data});
                }
                if (copy)
                {
                // Copying needs a sequence; input that is neither a node nor a sequence is
                // rejected here.
                if ((data is IDataSourceSequence) == false) {throw new InvalidCastException();}
                    XmlSequence seqCopy = new XmlSequence(false);
                    seqCopy.ImportData(data as IDataSourceSequence);
                    sequence = seqCopy;
                }
                else
                {
                    sequence = (XmlSequence) data;
                }
            }
        
            public override Schema Schema
            {
                get{ return sequence.Schema; }
                set{ sequence.Schema = value; }
            }

            public override string SchemaElementName 
            { 
                get { return sequence.SchemaElementName; }
                set { sequence.SchemaElementName = value; } 
            }
			
			/// <summary>
			/// The index is 1-based: index 1 reads and writes list element 0, and index 0 makes the
			/// ArrayList throw ArgumentOutOfRangeException.
			/// </summary>
			public ApplicationAdvancedHomePageLinks this[int index]
			{
				get
				{
					ApplicationAdvancedHomePageLinks dataNode;
					// Each read builds a new wrapper around the stored data with the copy flag
					// false, so two reads of the same index give two distinct objects.
					dataNode = new ApplicationAdvancedHomePageLinks(  ((ArrayList)sequence)[index - 1] as IDataSource,false);
					return dataNode;
				}
				set
				{
					// The item is marked Modified before its data is stored, so GetChanges picks
					// it up.
					value.ChangeStatus = ChangeStatus.Modified;
					((ArrayList)sequence)[index - 1] = value.ExportData();
				}
			}
			
			/// <summary>
			/// Marks the item Added, then appends its exported data at the end.
			/// </summary>
			public void Add(ApplicationAdvancedHomePageLinks item)
			{
				item.ChangeStatus = ChangeStatus.Added;
				sequence.Add(item.ExportData());
			}
			
			public ApplicationAdvancedHomePageLinks Find(ApplicationAdvancedHomePageLinks.BaseField field, object val)
			{
				// Returns null both when nothing matches and when the match is not a node.
				IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
				if (node == null)
				{
					return null;
				}
				return new ApplicationAdvancedHomePageLinks( node,false);
			}
			
			/// <summary>
			/// Unlike the indexer, the position is passed to ArrayList.Insert unchanged, so
			/// position 0 places the item first.
			/// </summary>
			public void Insert(int position, ApplicationAdvancedHomePageLinks item)
			{
				item.ChangeStatus = ChangeStatus.Added;
				((ArrayList)sequence).Insert(position, item.ExportData());
			}
			
			/// <summary>
			/// The Removed status is set on the item before its exported data is taken out of the
			/// list.
			/// </summary>
			public void Remove(ApplicationAdvancedHomePageLinks item)
			{
				item.ChangeStatus = ChangeStatus.Removed;
				sequence.Remove(item.ExportData());
			}				
			
			public int IndexOf(ApplicationAdvancedHomePageLinks item)
			{
				return sequence.IndexOf(item.ExportData());
			}
		
			/// <summary>
			/// Adds the GetChanges result of each item whose status is not None, and Add then
			/// stamps each added result as Added. An unchanged sequence yields an empty sequence,
			/// not null.
			/// </summary>
			public ApplicationAdvancedHomePageLinksSequence GetChanges()
			{
				ApplicationAdvancedHomePageLinksSequence cls = new ApplicationAdvancedHomePageLinksSequence();
                cls.ChangesOnly = true;
				
				foreach (IDataSourceNode item in sequence)
				{
					ApplicationAdvancedHomePageLinks instance = new ApplicationAdvancedHomePageLinks(item);
					if (instance.ChangeStatus != ChangeStatus.None)
					{
						cls.Add(instance.GetChanges());
					}
				}
				return cls;
			}


		}
#pragma warning restore 1591
}
