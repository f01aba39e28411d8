/*
 * Ordered collection of FieldDefinitionNotifications records backed by an XmlSequence of their
 * exported data nodes. The indexer is 1-based, and each read wraps the stored node in a new record
 * object instead of caching records. Add and Insert stamp the item New, Remove stamps it Deleted,
 * and setting by index stamps it Changed, before the sequence is changed. GetChanges walks the
 * nodes and keeps, for each record not UnChanged, only that record's changed fields.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml;
	using Radeo.Utilities;
	using ZenriNex;
	


	#region BribeNia.DbFramework.Schema.FieldDefinitionNotifications
 	[CeliumGenerated]
	[System.Xml.Serialization.XmlType( Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",
		TypeName="FieldDefinitionNotifications")]
	public class FieldDefinitionNotificationsSequence : BaseSequence, IProvidesSchema,ISupportsSaxda
	{
		private XmlSequence sequence;
/// <summary>
/// Set only on sequences built by GetChanges.
/// </summary>
public bool ChangesOnly=false;



#region Constructors
		public static implicit operator FieldDefinitionNotificationsSequence( System.Array arr )
		{
			// A null or empty array converts to null, not to an empty sequence.
			if ( arr == null || arr.Length == 0 )
			{
				return null;
			}
			FieldDefinitionNotificationsSequence seq = new FieldDefinitionNotificationsSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionNotifications);
		}

		public FieldDefinitionNotificationsSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionNotifications";
		}

		public FieldDefinitionNotificationsSequence()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionNotificationsSequence( IDataSourceSequence seq )
		{
			sequence = new XmlSequence(seq);
		}

		public FieldDefinitionNotificationsSequence( IDataSource source ) : this(source, true){}

		public FieldDefinitionNotificationsSequence( IDataSource source, bool copy )
		{
			ImportData(source, copy);
		}
#endregion


		public void Sort( bool ascDesc, FieldDefinitionNotifications.BaseField field )
		{
			// The base Sort gets the direction flag and the field's name string packed into an
			// object array.
			base.Sort(new object[]{ ascDesc, (string) field});
		}

		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}
		#region Serialization
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			ImportData(data, true);
		}

		public void ImportData( ZenriNex.IDataSource data, bool copy )
		{
			// A single node is first wrapped in a one-item sequence, so both branches below accept
			// a node as well as a sequence.
			if ( data is ZenriNex.IDataSourceNode )
			{
				data = new XmlSequence(false, new object[]{ data });
			}
			if (copy)
			{
				// When copying, the data must be a sequence. Without copying, the source must be
				// an XmlSequence and is shared, not duplicated.
				if (!(data is ZenriNex.IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence newStorage = new XmlSequence(false);
				newStorage.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = newStorage;				
			}
			else
				sequence = (XmlSequence) data;
		}
		#endregion


		#region Public Properties

		/// <summary>
		/// Schema object representing the structure of the Xml data document that describes the FieldDefinitionNotifications
		/// </summary>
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

		/// <summary>
		/// Name of XML type for this class from the Schema, typically 'FieldDefinitionNotifications'
		/// </summary>
		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}
		#endregion


		public FieldDefinitionNotifications this[int index]
		{
			get
			{
				// Index 1 maps to sequence[0]. The node is wrapped with copy set to false, and
				// every read builds a new wrapper.
				FieldDefinitionNotifications item = new FieldDefinitionNotifications(sequence[index-1] as IDataSource, false);
				return item;
			}
			set
			{
				// Changes the caller's item status before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionNotifications item)
		{
			// Writes the New status onto the caller's item, then stores its exported data.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionNotifications Find(FieldDefinitionNotifications.BaseField field, object val)
		{
			// Returns null when no node matches.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new FieldDefinitionNotifications(node, false);
		}

		public void Insert(int position, FieldDefinitionNotifications item)
		{
			item.ChangeStatus = ChangeStatus.New;
			// Unlike the indexer, the position is passed through unchanged, with no 1 subtracted.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionNotifications item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf( FieldDefinitionNotifications item )
		{
			return sequence.IndexOf( item.ExportData() );
		}

		public FieldDefinitionNotificationsSequence GetChanges()
		{
			FieldDefinitionNotificationsSequence newSequence = new FieldDefinitionNotificationsSequence();
			newSequence.ChangesOnly = true;
			foreach ( ZenriNex.IDataSourceNode node in sequence )
			{
				// Uses the one-argument constructor, so each node goes through the copying import.
				// Each reduced record from GetChanges is then stamped New by Add.
				FieldDefinitionNotifications item = new FieldDefinitionNotifications(node);
				if (item.ChangeStatus != ChangeStatus.UnChanged)
					newSequence.Add( item.GetChanges() );
			}
			return newSequence;
		}
	}

	

	#endregion
}
