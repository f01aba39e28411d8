/*
 * Wraps an XmlSequence of FieldDefinitionFeaturesCompositeList nodes as a one-based list, with
 * schema and element name stored on the sequence. Add, Insert, Remove and the indexer setter stamp
 * the matching ChangeStatus on an item before storing its exported data. GetChanges collects
 * change copies of the edited items.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	
	using System.Xml.Serialization;

	using ZenriNex;
	
	using Radeo.Utilities;
		
	/// <summary>
	/// <para>A sequence storage of FieldDefinitionFeaturesCompositeList items.</para>
	/// </summary>
	[XmlTypeAttribute(TypeName="FieldDefinitionFeaturesCompositeList", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	[CeliumGenerated]
	public class FieldDefinitionFeaturesCompositeListSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		
		// Fields
		
		private XmlSequence sequence;
		public bool ChangesOnly;
		
		// Conversions
		
		public static implicit operator FieldDefinitionFeaturesCompositeListSequence(Array arr) {
			// Null and empty arrays convert to null, not to an empty sequence.
			if (arr == null || arr.Length == 0)
				return null;
			FieldDefinitionFeaturesCompositeListSequence ret = new FieldDefinitionFeaturesCompositeListSequence();
			ret.AddArray(arr);
			return ret;
		}
		
		public override XmlSequence GetSequence() {
			return sequence;
		}
		
		public override Type GetNodeType() {
			return typeof(FieldDefinitionFeaturesCompositeList);
		}
		
		// Constructors
		
		public FieldDefinitionFeaturesCompositeListSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesCompositeList";
		}
		
		public FieldDefinitionFeaturesCompositeListSequence() {
			sequence = new XmlSequence();
		}
		
		/// <summary>
		/// Wraps the given sequence without setting a schema.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSequence(IDataSourceSequence seq) {
			sequence = new XmlSequence(seq);
		}
		
		public FieldDefinitionFeaturesCompositeListSequence(IDataSource source) : this(source, true) {
		}
		
		public FieldDefinitionFeaturesCompositeListSequence(IDataSource source, bool copy) {
			// No XmlSequence is created here; ImportData assigns the sequence field.
			ImportData(source, copy);
		}
		
		// Sorting
		
		public void Sort(bool ascDesc, FieldDefinitionFeaturesCompositeList.BaseField field) {
			// The direction flag and the field name go to BaseSequence.Sort as a two-element
			// argument array.
			base.Sort(new object[] { ascDesc, (string)field });
		}
		
		// Accessors
		
		public int Count {
			get { return sequence.Count; }
		}
		
		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		/// <summary>
		/// Gets the data associated with this node in a marshal-safe container.
		/// </summary>
		public override IDataSourceSequence ExportData() {
			return sequence;
		}
		
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] {data});
			if (copy) {
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence newSeq = new XmlSequence(false);
				newSeq.ImportData(data as IDataSourceSequence);
				sequence = newSeq;
			}
			else
				sequence = (XmlSequence)data;
		}
		
		public override Schema Schema {
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		
		public override string SchemaElementName {
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}
		
		public FieldDefinitionFeaturesCompositeList this[int index] {
			get {
				// Indexing is one-based: this[1] reads sequence[0]. The wrapper is built with copy
				// set to false.
				FieldDefinitionFeaturesCompositeList item = new FieldDefinitionFeaturesCompositeList(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set {
				// Assigning marks the item Update before its exported data replaces the slot at
				// index - 1.
				value.ChangeStatus = ChangeStatus.Update;
				sequence[index - 1] = value.ExportData();
			}
		}
		
		public void Add(FieldDefinitionFeaturesCompositeList item) {
			item.ChangeStatus = ChangeStatus.Add;
			sequence.Add(item.ExportData());
		}
		
		public FieldDefinitionFeaturesCompositeList Find(FieldDefinitionFeaturesCompositeList.BaseField field, object val) {
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new FieldDefinitionFeaturesCompositeList(node, false);
		}
		
		public void Insert(int position, FieldDefinitionFeaturesCompositeList item) {
			item.ChangeStatus = ChangeStatus.Add;
			// Position is passed through unchanged, unlike the indexer, which subtracts one.
			sequence.Insert(position, item.ExportData());
		}
		
		public void Remove(FieldDefinitionFeaturesCompositeList item) {
			item.ChangeStatus = ChangeStatus.Delete;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(FieldDefinitionFeaturesCompositeList item) {
			return sequence.IndexOf(item.ExportData());
		}
		
		// Archiving Support
		
		/// <summary>
		/// Gets a list of all changes made to this object and its children.
		/// </summary>
		public FieldDefinitionFeaturesCompositeListSequence GetChanges() {
			// The result has no schema or element name set.
			FieldDefinitionFeaturesCompositeListSequence cs = new FieldDefinitionFeaturesCompositeListSequence();
			cs.ChangesOnly = true;
			foreach(IDataSourceNode oc in sequence) {
				FieldDefinitionFeaturesCompositeList item = new FieldDefinitionFeaturesCompositeList(oc);
				if (item.ChangeStatus != ChangeStatus.Nothing)
					cs.Add(item.GetChanges());
			}
			return cs;
		}
		
	}
}
