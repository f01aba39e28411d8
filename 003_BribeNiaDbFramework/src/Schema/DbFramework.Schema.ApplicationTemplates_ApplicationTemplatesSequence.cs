/*
 * Holds a list of ApplicationTemplates records in an XmlSequence and gives typed access to it.
 * Reads wrap the stored entries in ApplicationTemplates objects. Add, Insert, Remove and the
 * indexer setter first stamp the item's change status and then store or match its exported data.
 * GetChanges walks the sequence and gathers the change sets of the records whose status is not
 * NoChange.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType( TypeName="ApplicationTemplates" , Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class ApplicationTemplatesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		// private instance of the sequence
		private XmlSequence sequence;
		public bool ChangesOnly = false;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator ApplicationTemplatesSequence(Array arr) 
		{
			if (arr == null || arr.Length == 0)
				return null;

			ApplicationTemplatesSequence seq =  new ApplicationTemplatesSequence();

			seq.AddArray(arr);
			return seq;
		}
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(ApplicationTemplates);
		}

		public ApplicationTemplatesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;

			// Set the schema
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationTemplates";
		}

		public ApplicationTemplatesSequence ()
		{
			sequence = new XmlSequence();
		}

		public ApplicationTemplatesSequence ( IDataSourceSequence seq )
		{
			sequence = new XmlSequence ( seq );
		}

		public ApplicationTemplatesSequence ( IDataSource source )
            : this ( source, true )
		{
		}

		public ApplicationTemplatesSequence( IDataSource source, bool copy)
		{
			ImportData (source, copy);
		}

		/// <summary>
		/// Passes the direction and the field name to the base Sort as a two-element array, in that
		/// order.
		/// </summary>
		public void Sort (bool ascDesc, ApplicationTemplates.BaseField field )
		{
            object[] parms = new object [2];
            parms[0] = ascDesc;
            parms[1] = (string)field;
			base.Sort (parms);
		}

		#region Item Properties
		public int Count
		{
			get { return sequence.Count; }
		}
		#endregion
		
		#region Interface Export
		IDataSource ISupportsSaxda.ExportData() { return sequence; }
		public override IDataSourceSequence ExportData() { return sequence; }

		public void ImportData(IDataSource data)
		{
			ImportData(data,true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-item sequence. Copying then rejects anything
		/// that is not a sequence with InvalidCastException, while the no-copy path casts the data
		/// to XmlSequence and uses it directly.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence (false, new object[]{data} );

			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence destSequence = new XmlSequence (false);
				destSequence.ImportData ( data as IDataSourceSequence );
				sequence = destSequence;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

		#endregion
		#region Interface Schema
		public override ZenriNex.Schema Schema 
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName 
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		#endregion
		
		/// <summary>
		/// The index is one-based: this[1] reads sequence[0].
		/// </summary>
		public ApplicationTemplates this[int index] 
		{ 	
			get 
			{
				ApplicationTemplates node = new ApplicationTemplates(sequence[index-1] as IDataSource, false);
				return node;
			}
			set
			{
				// The record is marked Updated before its exported data replaces the stored entry.
				value.ChangeStatus = ChangeStatus.Updated;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add (ApplicationTemplates item )
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add ( item.ExportData() );
		}

		/// <summary>
		/// Returns null when the sequence finds no node for that field name and value. Otherwise
		/// the node is wrapped with copy set to false.
		/// </summary>
		public ApplicationTemplates Find ( ApplicationTemplates.BaseField field, object val )
		{
			IDataSourceNode node = sequence.Find ((string)field, val) as IDataSourceNode;
			if ( node == null )
			{
				return null;
			}
			return new ApplicationTemplates ( node, false );
		}

		public void Insert ( int position, ApplicationTemplates item )
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert ( position, item.ExportData());
		}

		public void Remove ( ApplicationTemplates item )
		{
			// The item is marked Deleted before its exported data is used to locate and remove the
			// entry.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove ( item.ExportData());
		}

		public int IndexOf ( ApplicationTemplates item )
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each stored node is wrapped in an ApplicationTemplates record, and only records with a
		/// status other than NoChange contribute their GetChanges result.
		/// </summary>
		public ApplicationTemplatesSequence GetChanges()
		{
			ApplicationTemplatesSequence changes = new ApplicationTemplatesSequence();
			changes.ChangesOnly = true;
			foreach ( IDataSourceNode dsNode in sequence )
			{
				ApplicationTemplates rec = new ApplicationTemplates ( dsNode );
				if (rec.ChangeStatus != ChangeStatus.NoChange)
				{
					changes.Add (rec.GetChanges());
				}
			}
			return changes;
		}
	}
}
