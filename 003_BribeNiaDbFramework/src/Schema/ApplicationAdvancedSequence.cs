using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using ObleRen;

using Radeo;
using Radeo.Utilities;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[CeliumGeneratedAttribute]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationAdvanced")]
	public class ApplicationAdvancedSequence : BaseSequence, IProvidesSchema,
		ISupportsSaxda {
	
		private XmlSequence sequence;
		
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence, so callers must
		/// check for null.
		/// </summary>
		public static implicit operator ApplicationAdvancedSequence(Array arr) {
			if (arr == null || arr.Length == 0)
				return null;
			ApplicationAdvancedSequence arrayInstance = new ApplicationAdvancedSequence();
			arrayInstance.AddArray(arr);
			return arrayInstance;
		}
	
		//implementation of abstract method 'GetSequence' of BaseSequence 
		public override XmlSequence GetSequence() {
			return sequence as XmlSequence;
		}

		//implementation of abstract method 'GetNodeType' of BaseSequence 
		public override Type GetNodeType() {
			return typeof(ApplicationAdvanced);
		}

		//constructor for new instances of arrays
		public ApplicationAdvancedSequence(IApplicationRepository app) {
			sequence = new XmlSequence();
			
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationAdvanced";
		}

		//no-arg constructor is mandatory for Xml Serialization
		public ApplicationAdvancedSequence() {
			sequence = new XmlSequence();
		}

		/*
		 * Constructor taking a Data Source that holds the data for a series of nodes
		 * Passed to constructor is a new Xml Node that holds the entire sequence.
		 */
		public ApplicationAdvancedSequence(IDataSourceSequence seq) {
			
			sequence = new XmlSequence(seq);
		}
		
		//constructor for creating an instance of the array from an exisitng data source
		public ApplicationAdvancedSequence(IDataSource source) : this(source, true) {
			
		}
		
		//parameterized constructor constructor overload with a flag for content copying control
		public ApplicationAdvancedSequence(IDataSource source, bool copy) {
			ImportData(source, copy);
		}
	
		//Sort member method sorts the sequence by the given field
		public void Sort(bool ascDesc, ApplicationAdvanced.BaseField field) {
			base.Sort(new object[] { ascDesc, (string)field });
		}
	
		public int Count {
			get {
				return (sequence as ArrayList).Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData() {
			return sequence;
		}
		
		//implement the abstract method 'ExportData' of the base class
		public override IDataSourceSequence ExportData() {
			return sequence;
		}

		public void ImportData(IDataSource data) {
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy) {
			//handle the case of a node being imported so that the client doesn't need to
			//explicitly wrap the node inside a sequence.
			if (data is IDataSourceNode) {
				// A single node is wrapped in a one-item sequence so that the copy and cast paths
				// below always receive a sequence.
				data = new XmlSequence(false, new object[] { data });
			}
			if (copy) {
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();
				XmlSequence copyOfData = new XmlSequence(false);
				copyOfData.ImportData(data as IDataSourceSequence);
				sequence = copyOfData;
			}
			else
				sequence = (XmlSequence)data;
		}
	
		//implementation of abstract property 'Schema' of BaseSequence 
		public override ZenriNex.Schema Schema {
			get {
				return sequence.Schema;
			}
			set {
				sequence.Schema = value;
			}
		}
	
		//implementation of abstract property 'SchemaElementName' of BaseSequence 
		public override string SchemaElementName {
			get {
				return sequence.SchemaElementName;
			}
			set {
				sequence.SchemaElementName = value;
			}
		}

		//Retrieve an array element as a type
		public ApplicationAdvanced this[int index] {
			get {
				// The indexer is 1-based: index 1 maps to list slot 0. The node it returns wraps
				// the stored data without copying it, so edits made through that node change this
				// sequence.
				ApplicationAdvanced newNode = new ApplicationAdvanced((sequence as ArrayList)[index-1] as IDataSource, false);
				return newNode;
			}
			set {
				// An assigned item is always marked Changed, even when it was New, before its data
				// is stored.
				value.ChangeStatus = ChangeStatus.Changed;
				(sequence as ArrayList)[index-1] = value.ExportData();
			}
     	}

		//Add a new element of specified type to the list
		public void Add(ApplicationAdvanced item) {
			// Add, Insert and Remove set the item's status before touching the list, so a delta
			// save can tell new and deleted rows apart.
			item.ChangeStatus = ChangeStatus.New;
			(sequence as XmlSequence).Add(item.ExportData());
		}
	
		//Find an array element using any field,value index of type 
		public ApplicationAdvanced Find(ApplicationAdvanced.BaseField field, object val) {
			IDataSourceNode found = (sequence as XmlSequence).Find(
			field, val) as IDataSourceNode;
			if (found == null)
				return null;
			else
				return new ApplicationAdvanced(found, false);
		}

		//Insert a new element of specified type at the specified position
		public void Insert(int position, ApplicationAdvanced item) {	
			item.ChangeStatus = ChangeStatus.New;
			(sequence as ArrayList).Insert(position, item.ExportData());
		}

		//Remove an existing element of specified type from the list
		public void Remove(ApplicationAdvanced item) {
			item.ChangeStatus = ChangeStatus.Deleted;
			(sequence as XmlSequence).Remove(item.ExportData());
		}
		
		public int IndexOf(ApplicationAdvanced item) {
			return (sequence as XmlSequence).IndexOf(item.ExportData());
		}	
	
		//Retrieves a sequence of the items changed in this sequence, for use in a delta update
		public ApplicationAdvancedSequence GetChanges() {			
			ApplicationAdvancedSequence changedSequence = new ApplicationAdvancedSequence();
			changedSequence.ChangesOnly = true;
			// Each item is copied through the copying constructor, and only items whose status is
			// not NoChange are kept, each reduced to its own changed fields. Add then marks every
			// kept item New, which replaces its Changed or Deleted status.
			foreach (IDataSourceNode anItem in sequence) {
				ApplicationAdvanced item = new ApplicationAdvanced(anItem);
				if (item.ChangeStatus != ChangeStatus.NoChange)
					changedSequence.Add(item.GetChanges());
			}
			return changedSequence;
		}
	}
}
