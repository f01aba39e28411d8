/*
 * Provides a per-host services holder and a typed, 1-based list of
 * FieldDefinitionFeaturesVersionWorkflowSettings records kept in an XmlSequence. Records are
 * wrapped around the sequence's nodes without copying. The list's mutators set each record's
 * ChangeStatus before its node is added, replaced or removed. GetChanges walks the nodes and
 * gathers the change set of each record whose status is not None.
 */
using System;
using Radeo.Utilities;
using System.Xml;
using System.Xml.Serialization;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute]
	public class FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices
	{
		private ZenriNex.IQueryEngineHost host;
		
		/// <summary>
		/// Returns a new instance on each call; nothing is cached.
		/// </summary>
		public static FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices(app.Host);
		}
		public FieldDefinitionFeaturesVersionWorkflowSettingsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}
	}
namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesVersionWorkflowSettings")]
	public class FieldDefinitionFeaturesVersionWorkflowSettingsSequence: BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator FieldDefinitionFeaturesVersionWorkflowSettingsSequence(Array arr){ if (arr == null || arr.Length == 0) return null; FieldDefinitionFeaturesVersionWorkflowSettingsSequence o = new FieldDefinitionFeaturesVersionWorkflowSettingsSequence(); o.AddArray(arr); return o; }
		public bool ChangesOnly = false;
		private ZenriNex.XmlSequence sequence;
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionFeaturesVersionWorkflowSettings);
		}
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence(ZenriNex.IApplicationRepository app)
		{
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesVersionWorkflowSettings";
		}
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence(seq);
		}
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence(ZenriNex.IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// ImportData sets the sequence field. Unlike the repository constructor, this one does not
		/// set the schema or element name.
		/// </summary>
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence(ZenriNex.IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		/// <summary>
		/// Passes the direction flag and the field's name to the base sort as an object array.
		/// </summary>
		public void Sort(bool ascDesc, FieldDefinitionFeaturesVersionWorkflowSettings.BaseField field)
		{
			base.Sort(new object[]{ascDesc, (string)field});
		}
		public int Count{
			get{
				return sequence.Count;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-item sequence. With copy, the items go into a
		/// new sequence, and input that is not a sequence throws InvalidCastException. Without
		/// copy, the given sequence is adopted, so changes made through this list reach it.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode) data = new XmlSequence(false, new IDataSource[] {data});
			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();

				XmlSequence newXmlSequence = new XmlSequence(false);
				newXmlSequence.ImportData(data as IDataSourceSequence);
				sequence = newXmlSequence;
			}
			else
			{
				sequence = (XmlSequence) data;
			}
		}
		public override ZenriNex.Schema Schema
		{
			set
			{
				sequence.Schema = value;
			}
			get
			{
				return sequence.Schema;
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
		/// The index is 1-based, so this[1] reads sequence[0]. The getter wraps the stored node
		/// without copying, so edits on the returned record change the list's data. The setter
		/// marks the record Changed before it stores the record's exported data.
		/// </summary>
		public FieldDefinitionFeaturesVersionWorkflowSettings this[int index]{
			get{

				FieldDefinitionFeaturesVersionWorkflowSettings outp = new FieldDefinitionFeaturesVersionWorkflowSettings(sequence[index-1] as ZenriNex.IDataSource, false);
				return outp;
			}
			set{
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}

		}

		/// <summary>
		/// Add and Insert mark the item New, and Remove marks it Deleted, before calling the
		/// sequence.
		/// </summary>
		public void Add(FieldDefinitionFeaturesVersionWorkflowSettings item){
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node matches; a match is wrapped without copying.
		/// </summary>
		public FieldDefinitionFeaturesVersionWorkflowSettings Find(FieldDefinitionFeaturesVersionWorkflowSettings.BaseField field, object val)
		{
			ZenriNex.IDataSourceNode outp = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
			if (outp == null) return null;
			return new FieldDefinitionFeaturesVersionWorkflowSettings(outp, false);
		}
		public void Insert(int position, FieldDefinitionFeaturesVersionWorkflowSettings item){
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionFeaturesVersionWorkflowSettings item){
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionFeaturesVersionWorkflowSettings item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Only records whose status is not None contribute, and outp.Add marks each collected
		/// change set as New.
		/// </summary>
		public FieldDefinitionFeaturesVersionWorkflowSettingsSequence GetChanges()
		{
			FieldDefinitionFeaturesVersionWorkflowSettingsSequence outp = new FieldDefinitionFeaturesVersionWorkflowSettingsSequence();
			outp.ChangesOnly = true;
			foreach(ZenriNex.IDataSourceNode item in sequence)
			{
				FieldDefinitionFeaturesVersionWorkflowSettings newItem = new FieldDefinitionFeaturesVersionWorkflowSettings(item);
				if (newItem.ChangeStatus != ChangeStatus.None) outp.Add(newItem.GetChanges());
			}
			return outp;
		}
	}
}
