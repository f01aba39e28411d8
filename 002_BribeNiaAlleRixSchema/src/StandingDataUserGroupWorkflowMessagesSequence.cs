/*
 * Wraps an XmlSequence of StandingDataUserGroupWorkflowMessages nodes as a typed list indexed from
 * 1. Items go in and come out as exported node data. Add and Insert stamp an item NewItem, the
 * indexer setter ModifiedItem and Remove DeletedItem before the sequence is changed. The indexer
 * getter and Find wrap stored nodes with copy set to false. ImportData accepts a single node or a
 * sequence, which it either copies or adopts, and GetChanges gathers the partial records of every
 * item whose status is not NoChanges.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using Radeo.Utilities;
using System.Data.SqlTypes;
using ZenriNex;



namespace BribeNia.AlleRix.Schema
{
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "StandingDataUserGroupWorkflowMessages")] 
	[CeliumGenerated]
	public class StandingDataUserGroupWorkflowMessagesSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;
		/// <summary>
		/// Null or empty arrays convert to null, not to an empty sequence; other arrays are
		/// appended through the base AddArray.
		/// </summary>
		public static implicit operator StandingDataUserGroupWorkflowMessagesSequence (System.Array arr) 
		{    
			if (arr == null || arr.Length == 0) return null;
			StandingDataUserGroupWorkflowMessagesSequence seq = new StandingDataUserGroupWorkflowMessagesSequence();
			seq.AddArray(arr);
			return seq;
		}
		
		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(StandingDataUserGroupWorkflowMessages);
		}
		public bool ChangesOnly = false;
		/// <summary>
		/// Schema and SchemaElementName write to sequence, so the sequence is created first.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;

			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "StandingDataUserGroupWorkflowMessages";
		}

		public StandingDataUserGroupWorkflowMessagesSequence()
		{
			sequence = new XmlSequence();
		}

		/// <summary>
		/// Wraps the given sequence as a collection and sets no schema.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection)seq);
		}

		public StandingDataUserGroupWorkflowMessagesSequence(IDataSource source) : this(source, true)
		{ 
		}

		/// <summary>
		/// ImportData assigns sequence, which Schema and SchemaElementName then read and write.
		/// </summary>
		public StandingDataUserGroupWorkflowMessagesSequence(IDataSource source, bool copy) 
		{
			ImportData(source, copy);
		}

		/// <summary>
		/// Passes direction and field name to the base sort as a two-element array.
		/// </summary>
		public void Sort(bool ascDesc, StandingDataUserGroupWorkflowMessages.BaseField field)
		{
			base.Sort(new object[] {ascDesc,(string)field});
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
			return (IDataSource)this.sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// Implement the data structure needed to interface with the baseclass
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copy"></param>
		public void ImportData(IDataSource data, bool copy) 
		{
			// if data is a single node insert it into a sequence
			if ((data is IDataSourceNode)) 
				data = new XmlSequence(false, (ICollection)new object[] { data });

			// By this point copy mode needs a sequence. With copy false, the cast fails unless
			// data is already an XmlSequence, and that sequence is shared with the caller.
			if (copy) 
			{
				if (!(data is IDataSourceSequence)) 
					throw new InvalidCastException();
				XmlSequence xmlData = new XmlSequence(false);
				xmlData.ImportData( data as IDataSourceSequence );
				this.sequence = xmlData;
			} 
			else 
				sequence = (XmlSequence)data;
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
		/// Indexes start at 1, so this[1] reads sequence[0]; the getter wraps the stored node with
		/// copy set to false.
		/// </summary>
		public StandingDataUserGroupWorkflowMessages this[int index]
		{
			get
			{
				StandingDataUserGroupWorkflowMessages item = new StandingDataUserGroupWorkflowMessages(sequence[index-1] as IDataSource, false);

				return item;
			}
			set
			{
				// Marks the item ModifiedItem before storing its exported data.
				value.ChangeStatus =  ChangeStatus.ModifiedItem;
				sequence[index-1] =  value.ExportData();
			}
		}

		public void Add(StandingDataUserGroupWorkflowMessages item)
		{
			item.ChangeStatus = ChangeStatus.NewItem;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node matches; a match is wrapped with copy set to false.
		/// </summary>
		public StandingDataUserGroupWorkflowMessages Find(StandingDataUserGroupWorkflowMessages.BaseField field, object val)
		{
			IDataSourceNode itm = sequence.Find( (string) field, val) as IDataSourceNode;

			if (itm == null) 
				return null;
			else
				return new StandingDataUserGroupWorkflowMessages((IDataSource) itm, false);
		}

		public void Insert(int position, StandingDataUserGroupWorkflowMessages item)
		{
			item.ChangeStatus = ChangeStatus.NewItem;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(StandingDataUserGroupWorkflowMessages item)
		{	
			item.ChangeStatus =  ChangeStatus.DeletedItem;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(StandingDataUserGroupWorkflowMessages item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public StandingDataUserGroupWorkflowMessagesSequence GetChanges()
		// return a sequence of only the changed or new items added to the
		{
			StandingDataUserGroupWorkflowMessagesSequence newSeq = new StandingDataUserGroupWorkflowMessagesSequence();
			newSeq.ChangesOnly = true;
			StandingDataUserGroupWorkflowMessages item;
			// Each node is wrapped in a new record, and only records whose status is not NoChanges
			// add their GetChanges result, so an untouched sequence yields an empty one.
			foreach (IDataSourceNode ds in this.sequence)
			{
				item = new StandingDataUserGroupWorkflowMessages(ds);

				if (item.ChangeStatus != ChangeStatus.NoChanges)
					newSeq.Add(item.GetChanges());
			}
			return newSeq;
		}
	}
}
