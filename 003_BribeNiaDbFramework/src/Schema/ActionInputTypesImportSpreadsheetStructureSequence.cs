/*
 * Wraps an XmlSequence of ActionInputTypesImportSpreadsheetStructure nodes as a typed list with
 * 1-based indexing. Constructors and ImportData either read a source into a new XmlSequence or
 * adopt the given one. Schema and SchemaElementName are kept on that sequence. Add, Insert, Remove
 * and the indexer setter set each item's ChangeStatus before passing its exported data to the
 * sequence. GetChanges uses those statuses to build a ChangesOnly sequence of the altered items.
 */
using System;
using System.Xml.Serialization;
using Radeo.Utilities;

using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesImportSpreadsheetStructure")]
	public class ActionInputTypesImportSpreadsheetStructureSequence
		:
		BaseSequence,
		IProvidesSchema,
		ISupportsSaxda
	{
		/// <summary>
		/// Backing store behind every member; ImportData replaces the reference rather than filling
		/// the existing sequence.
		/// </summary>
		XmlSequence sequence;
    /// <summary>
    /// Set to true only on sequences built by GetChanges; nothing in this class reads it.
    /// </summary>
    public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence, so callers must check
		/// for null; any other array is passed to AddArray on a fresh instance.
		/// </summary>
		public static implicit operator ActionInputTypesImportSpreadsheetStructureSequence(Array arr) 
		{
			if ( arr == null || arr.Length == 0) 
				return null;
			ActionInputTypesImportSpreadsheetStructureSequence rval = new ActionInputTypesImportSpreadsheetStructureSequence();
			rval.AddArray(arr);
			return rval;
		}

		public override XmlSequence GetSequence() { return sequence; }
		public override Type GetNodeType() {
			return typeof( ActionInputTypesImportSpreadsheetStructure );
		}

		public ActionInputTypesImportSpreadsheetStructureSequence(IApplicationRepository app)
			: base()
		{
			// The sequence must exist before the next steps, because the Schema and
			// SchemaElementName setters write onto it.
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "ActionInputTypesImportSpreadsheetStructure";
		}

		public ActionInputTypesImportSpreadsheetStructureSequence() { sequence = new XmlSequence(); }		

		public ActionInputTypesImportSpreadsheetStructureSequence( IDataSourceSequence seq ) 
		{
			sequence = new XmlSequence(seq);
		}

		public ActionInputTypesImportSpreadsheetStructureSequence(IDataSource source)
			: this(source, true)
		{ 
		}

		/// <summary>
		/// No sequence is created here; ImportData assigns one.
		/// </summary>
		public ActionInputTypesImportSpreadsheetStructureSequence(IDataSource source, bool copy)
			: base()
		{
			ImportData(source, copy);
		}

                
		/// <summary>
		/// The base Sort receives the direction flag and the field's name, which comes from
		/// BaseField's implicit string conversion.
		/// </summary>
		public void Sort(bool ascDesc, ActionInputTypesImportSpreadsheetStructure.BaseField field) {
			this.Sort(new object[] { ascDesc, (string)field });
		}

		
		public int Count {
			get { return sequence.Count; }
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}

		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}

		/// <summary>
		/// A lone node is first wrapped in a one-element sequence, so nodes and sequences are both
		/// accepted. With copy, anything that is not a sequence throws InvalidCastException.
		/// Without copy, the object itself becomes the store, so edits made here are visible to
		/// every other holder of it, and a sequence that is not an XmlSequence fails the cast.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, new object [] { data });
			}
			if (copy) {
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();				
				XmlSequence p_sequence = new XmlSequence(false);
				p_sequence.ImportData(data as IDataSourceSequence);
				sequence = p_sequence; //copy returns a new data structure
			} else {
				sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}
		/// <summary>
		/// The index is 1-based: index 1 reads sequence[0]. The getter builds a new wrapper,
		/// passing false for copy, on every call. The setter marks the value Modified before
		/// storing it.
		/// </summary>
		public ActionInputTypesImportSpreadsheetStructure this[int index] {
			get {
				ActionInputTypesImportSpreadsheetStructure rval = new ActionInputTypesImportSpreadsheetStructure( this.sequence[index - 1] as IDataSource, false);		
				return rval;
			}
			set {
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}
		/// <summary>
		/// Add marks the item New, and Insert does the same.
		/// </summary>
		public void Add( ActionInputTypesImportSpreadsheetStructure item ) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Returns null when nothing matches; a hit is wrapped with copy set to false.
		/// </summary>
		public ActionInputTypesImportSpreadsheetStructure Find( ActionInputTypesImportSpreadsheetStructure.BaseField field, object val) {
			IDataSourceNode rval = this.sequence.Find(field, val) as IDataSourceNode;
			if (rval == null) return null;
			return new ActionInputTypesImportSpreadsheetStructure(rval, false);
		}
		public void Insert( int position, ActionInputTypesImportSpreadsheetStructure item ) {
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted, then removed by its exported data.
		/// </summary>
		public void Remove( ActionInputTypesImportSpreadsheetStructure item ) {
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		public int IndexOf( ActionInputTypesImportSpreadsheetStructure item ) {
			return this.sequence.IndexOf(item.ExportData());			
		}		
		/// <summary>
		/// Each node is wrapped with the one-argument constructor, and Unchanged nodes are skipped.
		/// Because Add stamps New on what it receives, every entry in the result reads New,
		/// whatever status it had here.
		/// </summary>
		public ActionInputTypesImportSpreadsheetStructureSequence GetChanges()
		{			
			ActionInputTypesImportSpreadsheetStructureSequence seq = new ActionInputTypesImportSpreadsheetStructureSequence();
			seq.ChangesOnly = true;
			foreach ( IDataSourceNode node in this.sequence ) {
				ActionInputTypesImportSpreadsheetStructure staging = new ActionInputTypesImportSpreadsheetStructure(node);
				if(staging.ChangeStatus != ChangeStatus.Unchanged)
					seq.Add(staging.GetChanges());
			}
			return seq;
		}
	} // ActionInputTypesImportSpreadsheetStructureSequence		
} // BribeNia.DbFramework.Schema
