
/*
 * Holds a list of FieldDefinitionFeaturesChartOptions records in an XmlSequence and keeps each
 * item's change status in step with edits to the list. Items come in through Add, Insert, the
 * indexer setter or ImportData; ImportData either copies a source sequence or takes it over
 * directly. The indexer and Find read by wrapping the stored node in a new item without copying
 * it. GetChanges walks the stored nodes and builds a second sequence from the items whose status
 * is not None. A small services class keeps the query engine host taken from the application
 * objects.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Security.Cryptography;
using ZenriNex;
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesChartOptionsTypeServices
	{
		private IQueryEngineHost host;
		
		/// <summary>
		/// Static method that retrieves the services for a particular instance of the DataQueryEngine
		/// </summary>
		/// <param name="app">The application objects whose host represents the DataQueryEngine in question</param>
		/// <returns>A FieldDefinitionFeaturesChartOptionsTypeServices object with services for the given data query engine</returns>
		public static FieldDefinitionFeaturesChartOptionsTypeServices Instance(AppObjects app)
		{
			// Builds a fresh services object on every call, so no state is shared between callers.
			return new FieldDefinitionFeaturesChartOptionsTypeServices(app.Host);
		}

		public FieldDefinitionFeaturesChartOptionsTypeServices(IQueryEngineHost host)
		{
			this.host = host;		
		}
	}
}
namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;

	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesChartOptions")]
	[CeliumGenerated()]
	public class FieldDefinitionFeaturesChartOptionsSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		// members
		private XmlSequence sequence;
		
		// properties
		public bool ChangesOnly;
		
		// static construction methods
		public static implicit operator FieldDefinitionFeaturesChartOptionsSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence.
			if (arr == null || arr.Length == 0)
				return null;
			
			FieldDefinitionFeaturesChartOptionsSequence seq = new FieldDefinitionFeaturesChartOptionsSequence();
			seq.AddArray(arr);
			
			return seq;
		}
		
		// methods
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		
		public override System.Type GetNodeType()
		{
			return typeof(FieldDefinitionFeaturesChartOptions);
		}
		
		// constructors
		public FieldDefinitionFeaturesChartOptionsSequence(IApplicationRepository app)
		{
			// The sequence must exist before Schema and SchemaElementName are set, because both
			// properties store their values on it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesChartOptions";
		}

		public FieldDefinitionFeaturesChartOptionsSequence()
		{
			sequence = new XmlSequence();
		}
		
		public FieldDefinitionFeaturesChartOptionsSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((System.Collections.ICollection)seq);
		}

		public FieldDefinitionFeaturesChartOptionsSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// Unlike the other constructors, this one sets sequence only inside ImportData; with copy
		/// false, the caller's own sequence object becomes the backing store.
		/// </summary>
		public FieldDefinitionFeaturesChartOptionsSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionFeaturesChartOptions.BaseField field)
		{
			// Passes the direction flag and the field, converted to a string, as the sort
			// arguments of the base class.
			base.Sort(new object[] {ascDesc, (string)field});
		}
		
		public int Count
		{
			get{ return sequence.Count; }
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
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item sequence so the code below can treat every
			// input as a sequence.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] {data});
			
			if (copy) 
			{
				// When copying, input that is neither a node nor a sequence is rejected with
				// InvalidCastException.
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				
				XmlSequence s = new XmlSequence(false);
				s.ImportData(data as IDataSourceSequence);
				sequence = s;
			}
			else
				sequence = (XmlSequence)data;		// no copying
		}

		public override Schema Schema
		{
			get { return  sequence.Schema; }
			set { sequence.Schema = value; }
		}
		
		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		
		// collection stuff
		public FieldDefinitionFeaturesChartOptions this[int index] 
		{
			// Indexes are one-based: this[1] reads sequence[0]. The returned item wraps the stored
			// node without copying it, so later edits reach that node.
			get 
			{
				FieldDefinitionFeaturesChartOptions item = new FieldDefinitionFeaturesChartOptions(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set 
			{ 
				// The incoming item is marked Update before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Update; 
				sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add(FieldDefinitionFeaturesChartOptions item)
		{
			item.ChangeStatus = ChangeStatus.Insert;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionFeaturesChartOptions Find(FieldDefinitionFeaturesChartOptions.BaseField field, object val)
		{
			IDataSourceNode n = sequence.Find((string)field, val) as IDataSourceNode;
			if (n == null)
				return null;
			return new FieldDefinitionFeaturesChartOptions(n, false);
		}
			
		public void Insert(int position, FieldDefinitionFeaturesChartOptions item)
		{
			item.ChangeStatus = ChangeStatus.Insert;
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(FieldDefinitionFeaturesChartOptions item)
		{
			// The item is marked Delete first, then its data is taken out of the sequence.
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFeaturesChartOptions item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public FieldDefinitionFeaturesChartOptionsSequence GetChanges()
		{
			FieldDefinitionFeaturesChartOptionsSequence newSeq = new FieldDefinitionFeaturesChartOptionsSequence();
			newSeq.ChangesOnly = true;
			// Only nodes whose status is not None are kept. For example, with three nodes where
			// only the second was inserted, the result holds one entry built from that node's
			// GetChanges.
			foreach(IDataSourceNode inode in sequence)
			{
				FieldDefinitionFeaturesChartOptions node = new FieldDefinitionFeaturesChartOptions(inode);
				if (node.ChangeStatus != ChangeStatus.None)
				{
					newSeq.Add(node.GetChanges());
				}
			}
			
			return newSeq;
		}
		
	}
}
