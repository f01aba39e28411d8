using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
    using Schema = ZenriNex.Schema;
    /// <summary>
    /// Serializable wrapper for Sequences: Do not edit directly.
    /// </summary>
    [CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationUserStoryRatingHistory")]
public class ApplicationUserStoryRatingHistorySequence:BaseSequence,IProvidesSchema,ISupportsSaxda
{
	private XmlSequence sequence;
	public bool ChangesOnly=false;

	public static implicit operator ApplicationUserStoryRatingHistorySequence(Array arr)
	{
		if(arr!=null && arr.Length>0)
		{
			ApplicationUserStoryRatingHistorySequence seq=new ApplicationUserStoryRatingHistorySequence();
			seq.AddArray(arr);
			return seq;
		}
		else
		{
			return null;
		}
	}
	public override XmlSequence GetSequence(){return sequence;}
	public override Type GetNodeType(){return typeof(ApplicationUserStoryRatingHistory);}

	public ApplicationUserStoryRatingHistorySequence(IApplicationRepository app)
	{
		sequence=new XmlSequence();
		IQueryEngineHost host=app.Host;
		Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		SchemaElementName = "ApplicationUserStoryRatingHistory";
	}
		
	public ApplicationUserStoryRatingHistorySequence()
	{
		sequence=new XmlSequence();
	}
	public ApplicationUserStoryRatingHistorySequence(IDataSourceSequence seq)
		{
			sequence=new XmlSequence((ICollection)seq);
		}
		
		public ApplicationUserStoryRatingHistorySequence(IDataSource source):this(source, true)
		{
		}

		public ApplicationUserStoryRatingHistorySequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, ApplicationUserStoryRatingHistory.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}
	public int Count { get { return ((ArrayList)sequence).Count; } }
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

		public void ImportData(IDataSource data, bool copy)
		{
			if(data is IDataSourceNode)
				data = new XmlSequence(false, new object[]{data});
			if(copy)
			{
				if(data is IDataSourceSequence) 
				{
					XmlSequence copySequence = new XmlSequence(false);
					copySequence.ImportData(data as IDataSourceSequence);
					sequence = copySequence;
				}
				else throw new InvalidCastException();
			}
			else sequence = (XmlSequence)data;
		}

		public override Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
	public ApplicationUserStoryRatingHistory this[int index]
	{
		get
		{
			IDataSource data = ((ArrayList)sequence)[index-1] as IDataSource;
			ApplicationUserStoryRatingHistory item = new ApplicationUserStoryRatingHistory(data, false);
			return item;
		}
		set
		{
			value.ChangeStatus = ChangeStatus.Changed;
			((ArrayList)sequence)[index-1] = ((ISupportsSaxda)value).ExportData();
		}
	}
	public void Add(ApplicationUserStoryRatingHistory item)
	{
		item.ChangeStatus=ChangeStatus.New;
		sequence.Add(((ISupportsSaxda)item).ExportData());
	}
	public ApplicationUserStoryRatingHistory Find(ApplicationUserStoryRatingHistory.BaseField field, object val)
	{
		IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
		if(node==null){return null;}
		ApplicationUserStoryRatingHistory item = new ApplicationUserStoryRatingHistory((IDataSource)node,false);
		return item;
	}
	public void Insert(int position, ApplicationUserStoryRatingHistory item)
	{
		item.ChangeStatus=ChangeStatus.New;
		((ArrayList)sequence).Insert(position, ((ISupportsSaxda)item).ExportData());
	}

	public void Remove(ApplicationUserStoryRatingHistory item)
	{
		item.ChangeStatus=ChangeStatus.Removed;
		sequence.Remove(((ISupportsSaxda)item).ExportData());
	}
	public int IndexOf(ApplicationUserStoryRatingHistory item)
	{
		return sequence.IndexOf(((ISupportsSaxda)item).ExportData());
	}

	public ApplicationUserStoryRatingHistorySequence GetChanges()
	{
		ApplicationUserStoryRatingHistorySequence seq = new ApplicationUserStoryRatingHistorySequence();
		seq.ChangesOnly = true;
		foreach(IDataSourceNode node in sequence)
		{
			ApplicationUserStoryRatingHistory item = new ApplicationUserStoryRatingHistory((IDataSource)node);
			if(item.ChangeStatus!=ChangeStatus.NoChange){
				seq.Add(item.GetChanges());
			}
		}
		return seq;
	}
	}
}
