namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using ZenriNex;


	/// <summary>
	/// CELIUM: XmlSequence implementation for BL__DocumentsRemindMeLater.
	/// </summary>
	[ZenriNex.CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsRemindMeLater")]
	public class BL__DocumentsRemindMeLaterSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly = false;
		/// <summary>
		/// A null or empty array converts to null rather than an empty sequence, so callers must
		/// check for null.
		/// </summary>
		public static implicit operator BL__DocumentsRemindMeLaterSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			
			BL__DocumentsRemindMeLaterSequence rv = new BL__DocumentsRemindMeLaterSequence();
			
			rv.AddArray(arr);
			return rv;
		}

		#region Base-class overrrides

		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}	

		public override Type GetNodeType()
		{
			return typeof(BL__DocumentsRemindMeLater);
		}
		#endregion
		
		public BL__DocumentsRemindMeLaterSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			
			IQueryEngineHost qe = app.Host;
			this.Schema = qe.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__DocumentsRemindMeLater";
		}

		/// <summary>
		/// Normal constructor -- does not initialize the sequence's
		/// SchemaProvider and ElementName.
		/// </summary>
		public BL__DocumentsRemindMeLaterSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Constructor called when converting from an existing sequence.
		/// </summary>
		public BL__DocumentsRemindMeLaterSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		
		/// <summary>
		/// Create a new sequence holding a copy of the supplied IDataSource. 
		/// </summary>
		public BL__DocumentsRemindMeLaterSequence(IDataSource source) : this(source, true)
		{
		}


		/// <summary>
		/// Constructor -- create a new sequence to access either another
		/// IDataSource, or a copy of the source.
		/// </summary>
		public BL__DocumentsRemindMeLaterSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		public void Sort(bool ascDesc, BL__DocumentsRemindMeLater.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}

		#region ISupportsSaxda Members

		public int Count
		{
			get {return this.sequence.Count;}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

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
			// A single node is wrapped in a one-item sequence, so a node and a sequence can both
			// be imported.
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{data});
				
			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();

				XmlSequence newsequence = new XmlSequence(false);
				newsequence.ImportData(data as IDataSourceSequence);
				this.sequence = newsequence;
			}
			else
			{
				// Without copy the given sequence is used as is, and a source that is not an
				// XmlSequence throws InvalidCastException.
				this.sequence = (XmlSequence)data;
			}
		}

		#endregion

		#region ISupportsSchema Members

		/// <summary>
		/// Provides access to the storage schema.
		/// </summary>
		public override Schema Schema
		{
			get { return this.sequence.Schema; }
			set { this.sequence.Schema = value; }
		}
		
		/// <summary>
		/// Provides access to the elememt/xml node name.
		/// </summary>
		public override string SchemaElementName
		{
			get { return this.sequence.SchemaElementName; }
			set { this.sequence.SchemaElementName = value; }
		}

		#endregion

		/// <summary>
		/// Access a position in the sequence.  A new version of the
		/// object will be returned, sharing the underlying storage.  A
		/// set() marks the object as Modified.
		/// </summary>
		public BL__DocumentsRemindMeLater this[int index]
		{
			get 
			{
				BL__DocumentsRemindMeLater node = new BL__DocumentsRemindMeLater(this.sequence[index-1] as IDataSource, false);
				return node;
			}
			set 
			{
				// The status is written to the item before export so the stored data carries
				// Modified.
				value.ChangeStatus = ZenriNex.ChangeStatus.Modified;
				this.sequence[index-1] = value.ExportData();
			}
		}
		
		/// <summary>
		/// Adds a new object to the sequence, appended to the end.
		/// </summary>
		public void Add(BL__DocumentsRemindMeLater item)
		{
			// Marked Added before export so the stored data carries the status; the caller's item
			// is changed too.
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		/// <summary>
		/// Find an object based on Key fields
		/// </summary>
		public BL__DocumentsRemindMeLater Find(BL__DocumentsRemindMeLater.BaseField field, object val)
		{
			IDataSourceNode result = this.sequence.Find(field, val) as IDataSourceNode;
			if (result == null) return null;
			return new BL__DocumentsRemindMeLater(result, false);
		}
		
		/// <summary>
		/// Insert an object into the middle of the sequence.
		/// </summary>
		/// <remarks>Because of the underlying array implementation, inserting
		/// into the middle requires a O(n) reindexing of the items, so it
		/// can be very expensive in terms of performance.</remarks>
		public void Insert(int position, BL__DocumentsRemindMeLater item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Remove an object from the sequence
		/// </summary>
		public void Remove(BL__DocumentsRemindMeLater item)
		{
			// The item is marked Deleted and then taken out, so GetChanges on this sequence will
			// not list it.
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__DocumentsRemindMeLater item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node is copied and reduced to its changed fields; unchanged nodes are left out. Add
		/// then marks every copied result as Added.
		/// </summary>
		public BL__DocumentsRemindMeLaterSequence GetChanges()
		{
			BL__DocumentsRemindMeLaterSequence result = new BL__DocumentsRemindMeLaterSequence();
			result.ChangesOnly = true;
			foreach (IDataSourceNode n in sequence)
			{
				BL__DocumentsRemindMeLater x = new BL__DocumentsRemindMeLater(n);
				if (x.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					result.Add(x.GetChanges());
				}
			}
			return result;
		}
	}
}
