/*
 * Wraps a ZenriNex XmlSequence of CodeModuleDbfScriptFunctionsHistory records as a typed
 * collection. Items are stored as their exported data and are wrapped again on every read through
 * the indexer or Find. Add, Insert, Remove and the indexer setter each set a ChangeStatus on the
 * item before they touch the sequence. Schema and SchemaElementName live on the inner sequence, so
 * it must exist before either is set. GetChanges walks the sequence and gathers the changes of
 * every item whose status is not Unchanged into a new sequence flagged ChangesOnly.
 */
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="CodeModuleDbfScriptFunctionsHistory")]
	public class CodeModuleDbfScriptFunctionsHistorySequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda {
		private ZenriNex.XmlSequence sequence;
		public bool ChangesOnly;
		//array operator
		public static implicit operator CodeModuleDbfScriptFunctionsHistorySequence (System.Array arr) 
		{
			// A null or empty array converts to null rather than to an empty sequence; otherwise
			// the elements are appended through the base AddArray.
			if (arr == null || arr.Length == 0) return null;
			CodeModuleDbfScriptFunctionsHistorySequence retVal = new CodeModuleDbfScriptFunctionsHistorySequence();
			retVal.AddArray(arr);
			return retVal;
		}

		public override ZenriNex.XmlSequence GetSequence() 
		{
			return sequence;
		}
		//nodetype
		public override System.Type GetNodeType() { return typeof(CodeModuleDbfScriptFunctionsHistory); }

		public CodeModuleDbfScriptFunctionsHistorySequence(ZenriNex.IApplicationRepository app) 
		{
			// The sequence is created first because the Schema and SchemaElementName setters below
			// write through to it.
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CodeModuleDbfScriptFunctionsHistory";
		}

		public CodeModuleDbfScriptFunctionsHistorySequence() 
		{
			sequence = new ZenriNex.XmlSequence();
		}

		public CodeModuleDbfScriptFunctionsHistorySequence(ZenriNex.IDataSourceSequence seq) 
		{
			sequence = new ZenriNex.XmlSequence(seq as System.Collections.ICollection);
		}

		public CodeModuleDbfScriptFunctionsHistorySequence(ZenriNex.IDataSource source) : this(source, true) 
		{
		}

		public CodeModuleDbfScriptFunctionsHistorySequence(ZenriNex.IDataSource source, bool copy) 
		{
			// ImportData supplies the inner sequence here; no empty sequence is created
			// beforehand.
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, CodeModuleDbfScriptFunctionsHistory.BaseField field) 
		{
			// The base Sort receives a two-element array: the direction flag and the field name,
			// taken from BaseField's string conversion.
			base.Sort(new object[] {ascDesc, (string)field});
		}

	    public int Count {
	        get { return sequence.Count; }
	    }

	    ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {return sequence;}
		public override ZenriNex.IDataSourceSequence ExportData() 
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data) 
		{
			ImportData(data, true);
		}

		public void ImportData(ZenriNex.IDataSource data, bool copy) 
		{
			// A single node is wrapped in a one-element sequence so that both branches below treat
			// it as a sequence.
			if (data is IDataSourceNode) data = new ZenriNex.XmlSequence(false, new object[] {data});
			if (copy) 
			{
				// With copying, data must be a sequence at this point, or InvalidCastException is
				// thrown; its contents are then imported into a fresh XmlSequence.
				if (!(data is IDataSourceSequence)) throw new System.InvalidCastException();
				ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
				newSequence.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = newSequence;
			}
			else 
			{
				// Without copying, the source itself becomes the inner sequence, so it must be an
				// XmlSequence or the cast throws.
				sequence = (ZenriNex.XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema 
		{
			get {return sequence.Schema;}
			set {sequence.Schema = value;}
		}
	
		public override string SchemaElementName 
		{
			get {return sequence.SchemaElementName;}
			set {sequence.SchemaElementName = value;}
		}

		public CodeModuleDbfScriptFunctionsHistory this[int index] {
			get 
			{
				// Indexing is one-based: index 1 reads sequence[0]. The item is wrapped again on
				// every read, with false passed as the copy flag.
				CodeModuleDbfScriptFunctionsHistory node = new CodeModuleDbfScriptFunctionsHistory(sequence[index-1] as ZenriNex.IDataSource, false);
				
				return node;
			}
			set 
			{
			    // The assigned item is marked Changed before its exported data replaces the slot
			    // at index-1.
			    value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(CodeModuleDbfScriptFunctionsHistory item) 
		{
		    item.ChangeStatus = ChangeStatus.New;
		    sequence.Add(item.ExportData());
		}

		public CodeModuleDbfScriptFunctionsHistory Find(CodeModuleDbfScriptFunctionsHistory.BaseField field, object val) 
		{
			// The lookup is by field name; a miss, or a result that is not a node, gives null.
			ZenriNex.IDataSourceNode wrappedData = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
			if (wrappedData == null) return null;
			return new CodeModuleDbfScriptFunctionsHistory(wrappedData as ZenriNex.IDataSource, false);
		}

		public void Insert(int position, CodeModuleDbfScriptFunctionsHistory item) 
		{
            item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(CodeModuleDbfScriptFunctionsHistory item) 
		{
            item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(CodeModuleDbfScriptFunctionsHistory item) 
		{
			return sequence.IndexOf(item.ExportData());
		}

		public CodeModuleDbfScriptFunctionsHistorySequence GetChanges() 
		{
			CodeModuleDbfScriptFunctionsHistorySequence newSeq = new CodeModuleDbfScriptFunctionsHistorySequence();
			newSeq.ChangesOnly = true;

			// Each stored node is wrapped as an item so its ChangeStatus can be read. Unchanged
			// items are left out, and for the rest only the item's GetChanges result is added.
			foreach (IDataSourceNode node in sequence) 
			{
				CodeModuleDbfScriptFunctionsHistory childItem = new CodeModuleDbfScriptFunctionsHistory(node as IDataSource);
				if (childItem.ChangeStatus != ChangeStatus.Unchanged) newSeq.Add(childItem.GetChanges());
			}
			return newSeq;
		}
	}
}
