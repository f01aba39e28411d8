/*
 * Holds a list of ApplicationNotifications records in an XmlSequence and adds change tracking. Add
 * and Insert mark items New, the indexer setter marks Changed, and Remove marks Deleted, each
 * before the item's data is exported to or removed from the sequence. Reads wrap stored data back
 * into ApplicationNotifications objects. GetChanges collects the changed parts of every item that
 * is not Unchanged. ImportData accepts a single node or a sequence and either copies or adopts it,
 * and Schema and SchemaElementName live on the underlying sequence.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotifications")]
	[CeliumGeneratedAttribute()]
	public class ApplicationNotificationsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;

		//Used by GetChanges...
		public bool ChangesOnly;
		
		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence; otherwise the
		/// elements go through AddArray.
		/// </summary>
		public static implicit operator ApplicationNotificationsSequence(System.Array arr)
		{
			if(arr == null || arr.Length == 0) return null;
			
			var result = new ApplicationNotificationsSequence();
			result.AddArray(arr);
			return result;
		}
		
        public override XmlSequence GetSequence()
        {
        	return this.sequence;
        }
        
        public override Type GetNodeType()
        {
        	return typeof(ApplicationNotifications);
        }
		
		public ApplicationNotificationsSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ApplicationNotifications";
			
		}

		public ApplicationNotificationsSequence()
		{
			this.sequence = new XmlSequence();
		}

		public ApplicationNotificationsSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}

		public ApplicationNotificationsSequence(IDataSource source) : this(source, true)
		{}

		public ApplicationNotificationsSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
	
        /// <summary>
        /// Passes the direction flag and the field's name to the base sort as a single argument
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, ApplicationNotifications.BaseField field)
        {
        	base.Sort(new object[]{ascDesc, (string)field});
        }

        public int Count {
			get { return this.sequence.Count; }
		}

		/// <summary>
		/// Indexes are one-based, so this[1] reads the first stored item. The getter wraps the
		/// stored data with copy set to false.
		/// </summary>
		public ApplicationNotifications this[int index]
		{
			get
			{
				var item = sequence[index-1] as IDataSource;
				var ne = new ApplicationNotifications(item, false);
				return ne;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(ApplicationNotifications item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public ApplicationNotifications Find(ApplicationNotifications.BaseField field, object val)
		{
			var fnd = sequence.Find(field, val) as IDataSourceNode;
			if(fnd == null) return null;
			return new ApplicationNotifications(fnd, false);
		}
		
		/// <summary>
		/// The position goes to the sequence unchanged, without the one-based adjustment the
		/// indexer applies.
		/// </summary>
		public void Insert(int position, ApplicationNotifications item)
		{
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The caller's item is marked Deleted before its exported data is removed from the
		/// sequence.
		/// </summary>
		public void Remove(ApplicationNotifications item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			var nde = item.ExportData();
			this.sequence.Remove(nde);
		}
		
		public int IndexOf(ApplicationNotifications item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Items still marked Unchanged are skipped. Each remaining item contributes its GetChanges
		/// result, which Add then marks New.
		/// </summary>
		public ApplicationNotificationsSequence GetChanges()
		{
			var result = new ApplicationNotificationsSequence();
			result.ChangesOnly = true;
			
			foreach(var item in this.sequence) {
				var appitem = new ApplicationNotifications((IDataSource)item);
				if(appitem.ChangeStatus != ChangeStatus.Unchanged) result.Add(appitem.GetChanges());
			}
		
			return result;
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		
		public override IDataSourceSequence ExportData()
		{
			return (IDataSourceSequence)this.sequence;
		}
		
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// A lone node is first wrapped in a one-item sequence. With copy, the data is imported
		/// into a new XmlSequence. Without it, the given sequence is adopted, so edits here show in
		/// the caller's object, and an argument that is not an XmlSequence throws
		/// InvalidCastException.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if(data is IDataSourceNode) {
				IDataSource[] itemArr = new IDataSource[] { data };
				data = new XmlSequence(false, itemArr);
			}
				
			if(copy) {
				if(data is IDataSourceSequence == false) throw new InvalidCastException();
				
				var newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				this.sequence = newSeq;
				return;
			}
			
			this.sequence = (XmlSequence)data;
		}		

		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}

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
	}

}
