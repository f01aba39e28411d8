/*
 * Wraps an XmlSequence of CodeModuleScriptEngineFunctions records as a typed list with schema
 * binding. Items go in and out as exported data, and each mutating call sets the item's
 * ChangeStatus before touching the sequence. GetChanges then collects the change sets of items
 * whose status is not NoChanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	/// <summary>
	/// Holds only a host; Instance builds a new object on each call.
	/// </summary>
	[CeliumGenerated()]
	public class CodeModuleScriptEngineFunctionsTypeServices {
		IQueryEngineHost host;
		public static CodeModuleScriptEngineFunctionsTypeServices Instance (AppObjects app) {
			return new CodeModuleScriptEngineFunctionsTypeServices (app.Host);
		}
		public CodeModuleScriptEngineFunctionsTypeServices (IQueryEngineHost host) {
			this.host = host;
		}
	} 

	[CeliumGenerated()]
	[XmlType("CodeModuleScriptEngineFunctions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class CodeModuleScriptEngineFunctionsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {
		private XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator CodeModuleScriptEngineFunctionsSequence (System.Array arr) {
			if (arr == null || arr.Length == 0) {
				return null;
			}
			CodeModuleScriptEngineFunctionsSequence newSeq =  new CodeModuleScriptEngineFunctionsSequence ();
			newSeq.AddArray (arr);
			return newSeq;
		}
		public override XmlSequence GetSequence () {
			return this.sequence;
		}

		public override System.Type GetNodeType() {
			return typeof (CodeModuleScriptEngineFunctions);
		}


		public CodeModuleScriptEngineFunctionsSequence (IApplicationRepository app) {
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "CodeModuleScriptEngineFunctions";
		}
		public CodeModuleScriptEngineFunctionsSequence() {
			sequence = new XmlSequence();
		}
		/// <summary>
		/// Wraps the given collection without binding a schema.
		/// </summary>
		public CodeModuleScriptEngineFunctionsSequence(IDataSourceSequence seq) {
			this.sequence = new XmlSequence ((ICollection)seq);
		}
		public CodeModuleScriptEngineFunctionsSequence(IDataSource source) : this(source, true) {}
		public CodeModuleScriptEngineFunctionsSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}

		/// <summary>
		/// The sort direction and field name are passed to the base Sort as an object array.
		/// </summary>
		public void Sort (bool ascDesc, CodeModuleScriptEngineFunctions.BaseField field) {
			base.Sort(new object[] {ascDesc, (string)field});
		}

			public int Count {
			get {
				return this.sequence.Count;
			}
		}
		IDataSource ISupportsSaxda.ExportData () {
			return this.sequence;
		}
		public override IDataSourceSequence ExportData () {
			return this.sequence;
		}
		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is first wrapped in a one-element sequence. With copy, a non-sequence
		/// throws InvalidCastException; without copy, the given XmlSequence is adopted directly.
		/// </summary>
		public void ImportData(IDataSource data, bool copy) {
			if (data is IDataSourceNode) {
				data = new XmlSequence(false, (ICollection)new object[]{data});
			}
			if (copy) {
				if ((data is IDataSourceSequence) == false) {
					throw new InvalidCastException();
				}
				XmlSequence ddata = new XmlSequence(false);
				ddata.ImportData(data as IDataSourceSequence);
				this.sequence = ddata;
			}
			else {
				this.sequence = (XmlSequence)data;
			}
		}
		public override Schema Schema {
			get {
				return this.sequence.Schema;
			}
			set {
				this.sequence.Schema = value;
			}
		}
		public override string SchemaElementName {
			get {
				return this.sequence.SchemaElementName;
			}
			set {
				this.sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The indexer counts from 1, so this[1] reads sequence[0]. Assigning an item marks it
		/// Changed.
		/// </summary>
		public CodeModuleScriptEngineFunctions this[int index] {
			get {
				CodeModuleScriptEngineFunctions obj = new CodeModuleScriptEngineFunctions ((this.sequence [index-1] as IDataSource), false);
				return obj;
			}
			set {
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence [index-1] = value.ExportData();
			}
		}
		public void Add(CodeModuleScriptEngineFunctions item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Returns null when no item matches.
		/// </summary>
		public CodeModuleScriptEngineFunctions Find(CodeModuleScriptEngineFunctions.BaseField field, Object val) {
			IDataSourceNode node = this.sequence.Find((string)field, val) as IDataSourceNode;
			if (node == null) {
				return null;
			}
			return new CodeModuleScriptEngineFunctions(node, false);
		}
		/// <summary>
		/// The position goes to the sequence unchanged, not shifted by one as in the indexer.
		/// </summary>
		public void Insert(int position, CodeModuleScriptEngineFunctions item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}
		public void Remove(CodeModuleScriptEngineFunctions item) {
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}
		public int IndexOf(CodeModuleScriptEngineFunctions item) {
			return this.sequence.IndexOf(item.ExportData());
		}
		/// <summary>
		/// Every collected item passes through Add, which sets its status to New. The result is
		/// built with the parameterless constructor, so it has no schema.
		/// </summary>
		public CodeModuleScriptEngineFunctionsSequence GetChanges() {
			CodeModuleScriptEngineFunctionsSequence changes = new CodeModuleScriptEngineFunctionsSequence();
			changes.ChangesOnly = true;
			foreach (IDataSourceNode node in (ICollection)this.sequence) {
				CodeModuleScriptEngineFunctions sq = new CodeModuleScriptEngineFunctions(node);
				if (sq.ChangeStatus != ZenriNex.ChangeStatus.NoChanges) {
					changes.Add(sq.GetChanges());
				}
			}
			return changes;
		}
	}

}
