/*
 * Holds an ordered collection of route records inside an XmlSequence. Each record is stored in its
 * exported data form and wrapped in a FieldDefinitionFTRoute object again whenever it is read.
 * Add, Insert, Remove and the indexer setter stamp a change status on the item before it is
 * stored. GetChanges gathers the records whose status is not NoChange into a new sequence marked
 * ChangesOnly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFTRoute")]
	public class FieldDefinitionFTRouteSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence
		{
			get;
			set;
		}
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionFTRouteSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			FieldDefinitionFTRouteSequence retVal = new FieldDefinitionFTRouteSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionFTRoute);
		}
		public FieldDefinitionFTRouteSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFTRoute";
		}

		public FieldDefinitionFTRouteSequence()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionFTRouteSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public FieldDefinitionFTRouteSequence(IDataSource source) : this(source, true) { }
		/// <summary>
		/// Sets no schema here, so Schema and SchemaElementName come from whatever sequence is
		/// imported.
		/// </summary>
		public FieldDefinitionFTRouteSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, FieldDefinitionFTRoute.BaseField field)
		{
			// Passes the direction flag and the column name as an object pair to the base Sort.
			Sort(new object[] { ascDesc, (string)field });
		}

		public int Count
		{
			get
			{
				return sequence.Count;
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
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-item sequence. With copy, anything that is not a
		/// sequence throws InvalidCastException. Without copy, the given sequence is shared.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object [] {data});
			}
			if (copy)
			{
				if (!(data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				this.sequence = newSeq;
			}
			else
			{
				this.sequence = (XmlSequence)data;
			}
		}



		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Indexes from 1, so this[1] reads sequence[0]. Reading wraps the stored node with copy
		/// set to false, and assigning marks the item Modify before storing its data.
		/// </summary>
		public FieldDefinitionFTRoute this[int index]
		{
			get
			{
				FieldDefinitionFTRoute retVal = new FieldDefinitionFTRoute(sequence[index-1] as IDataSource, false);
				return retVal;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modify;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionFTRoute item)
		{
			item.ChangeStatus = ChangeStatus.Add;
			sequence.Add(( item.ExportData()));
		}

		public FieldDefinitionFTRoute Find(FieldDefinitionFTRoute.BaseField field, object val)
		{
			// Returns null when no node has the value in the named field.
			IDataSourceNode retVal = sequence.Find((string)field, val) as IDataSourceNode;
			if (retVal == null)
			{
				return null;
			}
			return new FieldDefinitionFTRoute(retVal, false);
		}
		/// <summary>
		/// The position goes to the sequence unchanged, unlike the indexer, which subtracts one.
		/// </summary>
		public void Insert(int position, FieldDefinitionFTRoute item)
		{
			item.ChangeStatus = ChangeStatus.Add;
			sequence.Insert(position, ( item.ExportData()));
		}

		public void Remove(FieldDefinitionFTRoute item)
		{
			item.ChangeStatus = ChangeStatus.Destroy;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFTRoute item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each changed record contributes only its edited fields. Adding it here stamps it with
		/// status Add.
		/// </summary>
		public FieldDefinitionFTRouteSequence GetChanges()
		{
			FieldDefinitionFTRouteSequence retVal = new FieldDefinitionFTRouteSequence();
			retVal.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				FieldDefinitionFTRoute n = new FieldDefinitionFTRoute(node);
				if (n.ChangeStatus != ChangeStatus.NoChange)
				{
					retVal.Add(n.GetChanges());
				}
			}
			return retVal;
		}

	}
}
