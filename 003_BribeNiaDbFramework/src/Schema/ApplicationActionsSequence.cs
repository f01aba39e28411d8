/*
 * Wraps an XmlSequence as a list of ApplicationActions records and adds a services type that only
 * holds a query host. Items are handed out as records built over the stored node with copy off.
 * Add, Insert, Remove and the indexer setter set each record's ChangeStatus before touching the
 * sequence, and the indexer is one-based. GetChanges collects the change copies of edited records
 * into a new sequence flagged ChangesOnly.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated()]
	public class ApplicationActionsTypeServices
	{

		/// <summary>
		/// Set by the constructor; no member here reads it.
		/// </summary>
		ZenriNex.IQueryEngineHost host;
		public static ApplicationActionsTypeServices Instance(AppObjects app)
		{
			return new ApplicationActionsTypeServices(app.Host);
		}
	
		public ApplicationActionsTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActions")]
	public class ApplicationActionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		ZenriNex.XmlSequence sequence;
		public bool ChangesOnly;		

		/// <summary>
		/// A null or zero-length array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator ApplicationActionsSequence(Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			ApplicationActionsSequence seq = new ApplicationActionsSequence ();
			seq.AddArray (arr);
			return seq;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof (ApplicationActions);
		}

		/// <summary>
		/// The sequence is built first because the Schema and SchemaElementName setters write to
		/// it.
		/// </summary>
		public ApplicationActionsSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence ();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationActions";
		}

		public ApplicationActionsSequence()
		{
			sequence = new ZenriNex.XmlSequence ();
		}

		public ApplicationActionsSequence(ZenriNex.IDataSourceSequence seq)
		{
			// A source that is not an ICollection makes this cast throw InvalidCastException.
			sequence = new XmlSequence ((ICollection)seq);
		}

		public ApplicationActionsSequence(IDataSource source) : this(source, true)
		{
		}

		public ApplicationActionsSequence(IDataSource source, bool copy)
		{
			// Until ImportData runs, the sequence field is null.
			ImportData (source, copy);
		}

		public new void Sort(bool ascDesc, ApplicationActions.BaseField field)
		{
			// The typed token is turned into its column name before the base Sort is called.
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
			// A lone node becomes a one-item XmlSequence, so the copy and no-copy paths both see a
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
				// Without copying, the source cast to XmlSequence is kept as the backing sequence;
				// any other type throws InvalidCastException.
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
		/// One-based: this[1] maps to sequence[0], so index 0 asks for -1.
		/// </summary>
		public ApplicationActions this[int index]
		{
			get
			{
				ApplicationActions val = new ApplicationActions(sequence [index-1] as IDataSource, false);
				return val;
			}
			set
			{
				// The value is marked Modified, then its exported data replaces that slot.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(ApplicationActions item)
		{
			// Add and Insert always stamp the item New, replacing any earlier status.
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		public ApplicationActions Find(ApplicationActions.BaseField field, object val)
		{
			// No match gives null; a match is wrapped without copying.
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;

			return new ApplicationActions (node, false);
		}

		public void Insert(int position, ApplicationActions item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position,item.ExportData());
		}

		public void Remove(ApplicationActions item)
		{
			// The status is set to Deleted before the item's data is removed.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(ApplicationActions item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		public ApplicationActionsSequence GetChanges()
		{
			ApplicationActionsSequence seq = new ApplicationActionsSequence ();
			seq.ChangesOnly = true;
			foreach(IDataSourceNode node in sequence)
			{
				// Each node is copied into a record, and Unchanged records are skipped.
				ApplicationActions item = new ApplicationActions(node);
				if(item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					// Add stamps each change copy New as it enters the result.
					seq.Add(item.GetChanges());
				}
			}
			return seq;
		}
	}
}
