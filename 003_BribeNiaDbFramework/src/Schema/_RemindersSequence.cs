/*
 * Wraps an XmlSequence, held in the sequence field, as a typed list of _Reminders records. Items
 * are turned into their exported data when stored, and reads wrap that data in a new _Reminders
 * again. Add, Insert, Remove and the indexer setter stamp a change status on the item before
 * storing or removing it, and GetChanges collects the changed items into a fresh sequence. Schema
 * and SchemaElementName write straight into sequence, so sequence must be assigned before either
 * is set.
 */
using System;
using System.Collections;
using ZenriNex;
using System.Xml.Serialization;
using System.Collections.Generic;
using static BribeNia.DbFramework.Schema.Interfaces;
using Radeo.Utilities;
using BribeNia.DbFramework.Schema;



namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	///    Collection of _Reminders
	/// </summary>
	
	[ZenriNex.CeliumGeneratedAttribute()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="_Reminders")]
	public class _RemindersSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence		sequence;
		
		public bool			ChangesOnly;

		/// <summary>
		/// A null or empty array gives null rather than an empty sequence. Otherwise every element
		/// goes through AddArray.
		/// </summary>
		public static implicit operator _RemindersSequence(Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			_RemindersSequence retVal = new _RemindersSequence();
			retVal.AddArray(arr);
			return retVal;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		
		public override Type GetNodeType()
		{
			return typeof(_Reminders);
		}

		#region Construction and Initialization
		
		#region Parameterized Constructors
		
		/// <summary>
		/// The XmlSequence is created first because the Schema and SchemaElementName setters write
		/// into it.
		/// </summary>
		public _RemindersSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "_Reminders";
		}
		
		#endregion
		
		#region Constructors
		
		public _RemindersSequence()
		{
			sequence = new XmlSequence();
		}
		
		public _RemindersSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection) seq);
		}

		public _RemindersSequence(IDataSource source): this(source, true)
		{
		}
		
		/// <summary>
		/// No sequence is created here; ImportData assigns it.
		/// </summary>
		public _RemindersSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}
		
		#endregion
		#endregion
		
		#region Generated Code

		#region Standard Properties and Methods
		
		public void Sort(bool ascDesc, _Reminders.BaseField field){
			// Passes the direction flag and the field cast to string as a two-item argument array.
			base.Sort(new object[]{ascDesc, (string) field});
		}

		public int Count {
			get {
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
			this.ImportData(data, true);
		}

		/// <summary>
		/// A single node is wrapped in a one-item sequence so both branches handle a sequence. With
		/// copy true, any other non-sequence input throws InvalidCastException. With copy false,
		/// the caller's XmlSequence object itself is kept, so changes made through either reference
		/// are seen by both.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			
			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
			}
			else
			{
				sequence = (XmlSequence) data;
			}
		}

		#endregion

		#region XmlSequence Properties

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
		
		#endregion

		#region Collection methods
		
		#region List Interface

		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. Each read builds a new wrapper with
		/// copy false. The setter marks the value Update before storing its data.
		/// </summary>
		public _Reminders	this[int index]
		{
			get
			{
				_Reminders temp = new _Reminders(sequence[index - 1] as IDataSource, false);
				return temp;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Update;
				sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add(_Reminders item)
		{
			item.ChangeStatus = ChangeStatus.Insert;
			sequence.Add(item.ExportData());
		}

		public _Reminders Find(_Reminders.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find((string) field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new _Reminders(node, false);
		}

		/// <summary>
		/// Unlike the indexer, the position is passed through unchanged.
		/// </summary>
		public void Insert(int position, _Reminders item)
		{
			item.ChangeStatus = ChangeStatus.Insert;
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(_Reminders item)
		{
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(_Reminders item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		#endregion

		#region ElementCollection Interface
		
		/// <summary>
		/// Walks every stored node and wraps it. Only nodes whose status is not NotChanged are
		/// kept, and each is reduced to its own GetChanges result. Add then stamps each kept item
		/// Insert, and the result is flagged ChangesOnly.
		/// </summary>
		public _RemindersSequence GetChanges()
		{
			_RemindersSequence res = new _RemindersSequence();
			res.ChangesOnly = true;
			foreach (IDataSourceNode cur in sequence)
			{
				_Reminders temp = new _Reminders(cur);
				if (temp.ChangeStatus != ChangeStatus.NotChanged)
					res.Add(temp.GetChanges());
			}
			return res;
		}
		
		#endregion
		#endregion

		#endregion
	}
}
