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
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ApplicationUserStoryComments")]
public class ApplicationUserStoryCommentsSequence:BaseSequence,IProvidesSchema,ISupportsSaxda
{
	private XmlSequence sequence;
	public bool ChangesOnly=false;

	public static implicit operator ApplicationUserStoryCommentsSequence(Array arr)
	{
		if(arr!=null && arr.Length>0)
		{
			ApplicationUserStoryCommentsSequence seq=new ApplicationUserStoryCommentsSequence();
			seq.AddArray(arr);
			return seq;
		}
		else
		{
			return null;
		}
	}
	public override XmlSequence GetSequence(){return sequence;}
	public override Type GetNodeType(){return typeof(ApplicationUserStoryComments);}

	public ApplicationUserStoryCommentsSequence(IApplicationRepository app)
	{
		sequence=new XmlSequence();
		IQueryEngineHost host=app.Host;
		Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		SchemaElementName = "ApplicationUserStoryComments";
	}
		
	public ApplicationUserStoryCommentsSequence()
	{
		sequence=new XmlSequence();
	}
	public ApplicationUserStoryCommentsSequence(IDataSourceSequence seq)
		{
			sequence=new XmlSequence((ICollection)seq);
		}
		
		public ApplicationUserStoryCommentsSequence(IDataSource source):this(source, true)
		{
		}

		public ApplicationUserStoryCommentsSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, ApplicationUserStoryComments.BaseField field)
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
	public ApplicationUserStoryComments this[int index]
	{
		get
		{
			IDataSource data = ((ArrayList)sequence)[index-1] as IDataSource;
			ApplicationUserStoryComments item = new ApplicationUserStoryComments(data, false);
			return item;
		}
		set
		{
			value.ChangeStatus = ChangeStatus.Changed;
			((ArrayList)sequence)[index-1] = ((ISupportsSaxda)value).ExportData();
		}
	}
	public void Add(ApplicationUserStoryComments item)
	{
		item.ChangeStatus=ChangeStatus.New;
		sequence.Add(((ISupportsSaxda)item).ExportData());
	}
	public ApplicationUserStoryComments Find(ApplicationUserStoryComments.BaseField field, object val)
	{
		IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
		if(node==null){return null;}
		ApplicationUserStoryComments item = new ApplicationUserStoryComments((IDataSource)node,false);
		return item;
	}
	public void Insert(int position, ApplicationUserStoryComments item)
	{
		item.ChangeStatus=ChangeStatus.New;
		((ArrayList)sequence).Insert(position, ((ISupportsSaxda)item).ExportData());
	}

	public void Remove(ApplicationUserStoryComments item)
	{
		item.ChangeStatus=ChangeStatus.Removed;
		sequence.Remove(((ISupportsSaxda)item).ExportData());
	}
	public int IndexOf(ApplicationUserStoryComments item)
	{
		return sequence.IndexOf(((ISupportsSaxda)item).ExportData());
	}

	public ApplicationUserStoryCommentsSequence GetChanges()
	{
		ApplicationUserStoryCommentsSequence seq = new ApplicationUserStoryCommentsSequence();
		seq.ChangesOnly = true;
		foreach(IDataSourceNode node in sequence)
		{
			ApplicationUserStoryComments item = new ApplicationUserStoryComments((IDataSource)node);
			if(item.ChangeStatus!=ChangeStatus.NoChange){
				seq.Add(item.GetChanges());
			}
		}
		return seq;
	}
	}
}
