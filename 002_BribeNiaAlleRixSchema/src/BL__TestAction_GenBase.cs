/*
 * Wraps an XmlSequence of BL__TestAction records as a typed list, and provides a services class
 * that only holds a query engine host. Items are stored as their exported data, so every read
 * through the indexer or Find builds a fresh BL__TestAction over the stored node rather than
 * returning the object that was added. Add, Insert, Remove and the indexer setter stamp a change
 * status on the item before storing or removing it. GetChanges collects the items whose status is
 * not None into a new sequence marked ChangesOnly.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
	#region Custom Services

	[CeliumGenerated]
	public class BL__TestActionTypeServices
	{
		public static BL__TestActionTypeServices Instance(AppObjects app)
		{
			return new BL__TestActionTypeServices(app.Host);
		}

		private IQueryEngineHost host=null;
		public BL__TestActionTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}
	#endregion

	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName="BL__TestAction")]
	public class BL__TestActionSequence : BaseSequence,IProvidesSchema,ISupportsSaxda
	{
		private XmlSequence sequence;

		public static implicit operator BL__TestActionSequence(Array arr)
		{
			// A null or empty array yields null rather than an empty sequence, so code using this
			// conversion must check for null.
			if(arr==null || arr.Length==0) return null;
			BL__TestActionSequence temp=new BL__TestActionSequence();
			temp.AddArray(arr);
			return temp;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(BL__TestAction);
		}

		public bool ChangesOnly=false;
		
		public BL__TestActionSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "BL__TestAction";
		}

		public BL__TestActionSequence()
		{
			this.sequence = new XmlSequence();
		}


		/// <summary>
		/// Unlike the repository constructor, this one and the parameterless one leave Schema and
		/// SchemaElementName unset.
		/// </summary>
		public BL__TestActionSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence((ICollection)seq);
		}


		public BL__TestActionSequence(IDataSource source):this(source,true)
		{
		}


		public BL__TestActionSequence(IDataSource source,bool copy)
		{
			ImportData(source,copy);
		}


		public void Sort(bool ascDesc, BL__TestAction.BaseField field)
		{
			base.Sort(new object[]{ascDesc,(string)field});
		}
		

		public int Count
		{
			get
			{
				return ((ArrayList)sequence).Count;
			}
		}

		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			this.ImportData(data,true);
		}

		public void ImportData(IDataSource data,bool copy)
		{
			// A single node is first wrapped in a one-item sequence so both branches below handle
			// one shape; with copy set the data must then be a sequence or an InvalidCastException
			// is thrown.
			if(data is IDataSourceNode)
			{
				data = new XmlSequence(false,new object[] {data});
			}
			if(copy)
			{
				if(!(data is IDataSourceSequence)) throw new System.InvalidCastException();
				XmlSequence xmlData=new XmlSequence(false);
				xmlData.ImportData(data as IDataSourceSequence);
				sequence = xmlData;
			}
			else sequence = (XmlSequence)data;
		}

		#region IProvidesSchema Members
		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema=value;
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
				sequence.SchemaElementName=value;
			}
		}
		#endregion

		public BL__TestAction this[int index]
		{
			get
			{
				// The indexer counts from one: index 1 reads list element 0, and index 0 falls
				// outside the list; the getter returns a new wrapper each time.
				BL__TestAction obj=new BL__TestAction(((ArrayList)sequence)[index-1] as IDataSource,false);
				return obj;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				((ArrayList)sequence)[index-1]=value.ExportData();
			}
		}


		public void Add(BL__TestAction item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

		public BL__TestAction Find(BL__TestAction.BaseField field,object val)
		{
			// Returns null when no stored node matches the field value.
			IDataSourceNode result = sequence.Find((string)field,val) as IDataSourceNode;
			if(result==null) return null;
			return new BL__TestAction(result,false);
		}

		/// <summary>
		/// The position is passed unchanged to ArrayList.Insert, so it counts from zero, unlike the
		/// indexer.
		/// </summary>
		public void Insert(int position,BL__TestAction item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			((ArrayList)sequence).Insert(position,item.ExportData());
		}
		

		public void Remove(BL__TestAction item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		

		public int IndexOf(BL__TestAction item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		public BL__TestActionSequence GetChanges()
		{
			BL__TestActionSequence sequenceChanges=new BL__TestActionSequence();
			sequenceChanges.ChangesOnly=true;
			foreach(IDataSourceNode childData in sequence)
			{
				// Each stored node is rewrapped so its change status can be read; nodes with
				// status None are left out of the result.
				BL__TestAction child=new BL__TestAction(childData);
				if(child.ChangeStatus!=ZenriNex.ChangeStatus.None) sequenceChanges.Add(child.GetChanges());
			}
			return sequenceChanges;
		}
	}
}
