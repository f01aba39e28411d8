/*
 * Wraps an XmlSequence as a list of ApplicationActionsRequiredRoles records and adds a services
 * type that only holds a query host. Items are handed out as records built over the stored node
 * with copy off. Add, Insert, Remove and the indexer setter set each record's ChangeStatus before
 * touching the sequence, and the indexer is one-based. GetChanges walks the sequence and gathers
 * each edited record's change copy into a new sequence flagged ChangesOnly.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated()]
	public class ApplicationActionsRequiredRolesTypeServices
	{

		/// <summary>
		/// Stored by the constructor; no member here reads it.
		/// </summary>
		ZenriNex.IQueryEngineHost host;
		public static ApplicationActionsRequiredRolesTypeServices Instance(AppObjects app)
		{
			return new ApplicationActionsRequiredRolesTypeServices(app.Host);
		}
	
		public ApplicationActionsRequiredRolesTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsRequiredRoles")]
	public class ApplicationActionsRequiredRolesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		ZenriNex.XmlSequence sequence;
		public bool ChangesOnly;		

		/// <summary>
		/// A null or empty array becomes a null sequence, not an empty one; for example, a
		/// zero-length array converts to null.
		/// </summary>
		public static implicit operator ApplicationActionsRequiredRolesSequence(Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			ApplicationActionsRequiredRolesSequence seq = new ApplicationActionsRequiredRolesSequence ();
			seq.AddArray (arr);
			return seq;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof (ApplicationActionsRequiredRoles);
		}

		/// <summary>
		/// The sequence is created first because Schema and SchemaElementName are stored on it.
		/// </summary>
		public ApplicationActionsRequiredRolesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence ();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationActionsRequiredRoles";
		}

		public ApplicationActionsRequiredRolesSequence()
		{
			sequence = new ZenriNex.XmlSequence ();
		}

		/// <summary>
		/// The source is cast to ICollection, so a source that is not one throws
		/// InvalidCastException.
		/// </summary>
		public ApplicationActionsRequiredRolesSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new XmlSequence ((ICollection)seq);
		}

		public ApplicationActionsRequiredRolesSequence(IDataSource source) : this(source, true)
		{
		}

		public ApplicationActionsRequiredRolesSequence(IDataSource source, bool copy)
		{
			// The sequence field stays null until ImportData assigns it.
			ImportData (source, copy);
		}

		public new void Sort(bool ascDesc, ApplicationActionsRequiredRoles.BaseField field)
		{
			// The token becomes its column name before it is passed to the base Sort.
			base.Sort (ascDesc, (string)field);

		}

		public int Count
		{
			get { return sequence.Count; }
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
			ImportData(data, true);
		}

		public void ImportData(IDataSource data, bool copy)
		{
			// A single node is wrapped in a one-item XmlSequence, so both paths below work on a
			// sequence.
			if(data is IDataSourceNode)
				data = new XmlSequence (false, new object[]{data});
			if(copy)
			{
				if(!(data is IDataSourceSequence))
					throw new InvalidCastException();
				this.sequence = new XmlSequence (false);
				sequence.ImportData(data as IDataSourceSequence);
			}
			else
			{
				// Without copying, the source cast to XmlSequence becomes the backing sequence;
				// other types throw InvalidCastException.
				sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema
		{
			get
			{ return sequence.Schema; }

			set
			{ 
				sequence.Schema = value; 
			}
		}

		public override string SchemaElementName
		{
			get
			{  return sequence.SchemaElementName; }

			set
			{
				sequence.SchemaElementName = value; 
			}
		}

		/// <summary>
		/// One-based: this[1] reads sequence[0], and this[0] asks for index -1.
		/// </summary>
		public ApplicationActionsRequiredRoles this[int index]
		{
			get
			{
				// The returned record is built over the stored node with copy off.
				ApplicationActionsRequiredRoles val = new ApplicationActionsRequiredRoles(sequence [index-1] as IDataSource, false);
				return val;
			}
			set
			{
				// The value is marked Modified before its exported data replaces the slot.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(ApplicationActionsRequiredRoles item)
		{
			// Added and inserted items are always stamped New, overwriting any earlier status.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		public ApplicationActionsRequiredRoles Find(ApplicationActionsRequiredRoles.BaseField field, object val)
		{
			// Returns null when no node matches; otherwise wraps the match without copying.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;

			return new ApplicationActionsRequiredRoles (node, false);
		}

		public void Insert(int position, ApplicationActionsRequiredRoles item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position,item.ExportData());
		}

		public void Remove(ApplicationActionsRequiredRoles item)
		{
			// The item is marked Deleted before its exported data is removed from the sequence.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(ApplicationActionsRequiredRoles item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public ApplicationActionsRequiredRolesSequence GetChanges()
		{
			ApplicationActionsRequiredRolesSequence seq = new ApplicationActionsRequiredRolesSequence ();
			seq.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence)
			{
				// The one-argument constructor copies the node, and only records whose status is
				// not Unchanged are kept.
				ApplicationActionsRequiredRoles item = new ApplicationActionsRequiredRoles(node);
				if(item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					// Add stamps each copied record New as it goes in.
					seq.Add(item.GetChanges());
				}
			}
			return seq;
		}
	}
}
