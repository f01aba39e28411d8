/*
 * Wraps an XmlSequence as a list of ApplicationServerAdvanced items and delegates storage, schema
 * and counting to it. Items are read and written by a 1-based index. Each item is rebuilt from the
 * underlying node on every read. Add, Insert, Remove and the indexer setter each stamp a
 * ChangeStatus on the item before exporting its data into the sequence. GetChanges walks the
 * sequence and gathers the changed entries into a new sequence flagged ChangesOnly.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Workflow.ComponentModel;

using Radeo.Utilities;
using ZenriNex;

/***************************************************
* File: ApplicationServerAdvancedSequence.cs
* Note: Do not modify this code. This code is
* generated and overwritten.
***************************************************/

namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerAdvanced")] 
	public class ApplicationServerAdvancedSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Every member reads or writes this sequence, so it must exist before Schema or
		/// SchemaElementName is touched.
		/// </summary>
		private XmlSequence sequence;
		public bool ChangesOnly;

		public static implicit operator ApplicationServerAdvancedSequence(System.Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence.
			if(arr == null || arr.Length == 0)	return null;
			ApplicationServerAdvancedSequence segSeq = new ApplicationServerAdvancedSequence();
			segSeq.AddArray(arr);
			return segSeq;
		}

		#region AppSequences Members
        
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
        
		public override System.Type GetNodeType()
		{
			return typeof(BribeNia.DbFramework.Schema.ApplicationServerAdvanced);
		}

		#endregion
		
		
		//Constructors
		public ApplicationServerAdvancedSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host;
			host = app.Host;
			// The Schema setter writes into the sequence, so this line relies on the sequence
			// created above; reversing the order would dereference null.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationServerAdvanced";
		}
		public ApplicationServerAdvancedSequence()
		{
			this.sequence = new XmlSequence();
		}
		public ApplicationServerAdvancedSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}
		public ApplicationServerAdvancedSequence(IDataSource source): this(source, true){}
		public ApplicationServerAdvancedSequence(IDataSource source, bool copy)
		{
			// No sequence is created here; ImportData assigns one in both of its branches.
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, ApplicationServerAdvanced.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}

	
		#region XmlSequence members

		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}
		
		ZenriNex.IDataSource ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			this.ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-element sequence so that the code below can treat
			// every input as a sequence.
			if(data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{data});
			if(copy)
			{
				// In copy mode, input that is still not a sequence after wrapping throws
				// InvalidCastException.
				if(!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				this.sequence = seq;
			}
			else
			{
				// Without copying, the given object itself becomes the storage, and the cast
				// throws if it is not an XmlSequence.
				this.sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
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
				return  this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName=value;
			}
		}

		public BribeNia.DbFramework.Schema.ApplicationServerAdvanced this[int index]
		{
			get
			{
				// The index is 1-based, so index 1 reads sequence[0]. A new wrapper is built on
				// every read, with copy passed as false.
				BribeNia.DbFramework.Schema.ApplicationServerAdvanced node = new BribeNia.DbFramework.Schema.ApplicationServerAdvanced(this.sequence[index -1] as IDataSource, false);
				return node;
			}
			set
			{
				// The value is marked ExistingChanged before its exported data replaces the slot
				// at index-1.
				value.ChangeStatus = ChangeStatus.ExistingChanged;
				this.sequence[index -1] = value.ExportData(); 
			}
		}

		public void Add(BribeNia.DbFramework.Schema.ApplicationServerAdvanced item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public BribeNia.DbFramework.Schema.ApplicationServerAdvanced Find(BribeNia.DbFramework.Schema.ApplicationServerAdvanced.BaseField field, object val)
		{
			// Returns null when no node matches the field and value.
			IDataSourceNode node = this.sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			BribeNia.DbFramework.Schema.ApplicationServerAdvanced item = new BribeNia.DbFramework.Schema.ApplicationServerAdvanced(node, false);
			return item;
		}

		public void Insert(int position, BribeNia.DbFramework.Schema.ApplicationServerAdvanced item)
		{
			item.ChangeStatus = ChangeStatus.New;
			// The position goes through unchanged, unlike the indexer, which subtracts one.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(BribeNia.DbFramework.Schema.ApplicationServerAdvanced item)
		{
			// The item's status is set to Deleted before its exported data is removed from the
			// sequence.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BribeNia.DbFramework.Schema.ApplicationServerAdvanced item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		#endregion

		public ApplicationServerAdvancedSequence GetChanges()
		{
			ApplicationServerAdvancedSequence a = new ApplicationServerAdvancedSequence();
			a.ChangesOnly = true;
			// Every node whose status is not ExistingUnchanged contributes its own GetChanges
			// result. Add then stamps each of these copies as New in the returned sequence.
			foreach(IDataSourceNode node in this.sequence)
			{
				BribeNia.DbFramework.Schema.ApplicationServerAdvanced item = new BribeNia.DbFramework.Schema.ApplicationServerAdvanced(node);
				if(item.ChangeStatus != ChangeStatus.ExistingUnchanged)
				{
					a.Add(item.GetChanges());
				}
			}
			return a;
		}
	}
}
