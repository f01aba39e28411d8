/*
 * Typed wrappers over ZenriNex storage for rows with two string fields, Text and ID. The sequence
 * class holds an XmlSequence of node data, and the node class holds an XmlInfoSet. Each node
 * tracks its edits inside its own storage: a reserved key holds its ChangeStatus, and another
 * holds a table of changed field names. Add, Insert, Remove and the indexer setter stamp a status
 * on an item before storing its exported data. GetChanges on the sequence walks the items, and for
 * each item that is not UnChanged it adds a node holding only that item's changed fields. Nested
 * helper classes supply field-name wrappers, query fields and predicate strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZenriNex;

namespace BribeNia.AlleRix.Schema
{
	// the typed sequence
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__ImportSpreadsheet")]
	public class BL__ImportSpreadsheetSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		// the storage
		XmlSequence sequence;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; any other array goes
		/// through the parameterless constructor, so the result has no schema set.
		/// </summary>
		public static implicit operator BL__ImportSpreadsheetSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null; else {
				BL__ImportSpreadsheetSequence result = new BL__ImportSpreadsheetSequence();
				result.AddArray(arr);
				return result;
			}
		}

		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}
		
		public override Type GetNodeType()
		{
			return typeof(BL__ImportSpreadsheet);
		}
		
		// just to produce differentiated XML
		public bool ChangesOnly = false;

		// constructor
		public BL__ImportSpreadsheetSequence(IApplicationRepository app)
		{
			// build storage
			this.sequence = new XmlSequence();
			// import schema
			IQueryEngineHost host = app.Host as IQueryEngineHost;
			// The Schema setter writes into the sequence created just above, so storage must exist
			// first; app.Host must implement IQueryEngineHost, or the cast yields null and this
			// call throws NullReferenceException.
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "BL__ImportSpreadsheet";
		}
		
		public BL__ImportSpreadsheetSequence()
		{
			sequence = new XmlSequence();
		}

		public BL__ImportSpreadsheetSequence(IDataSourceSequence seq)
		{
			// with no copy
			sequence = new XmlSequence((ICollection) seq);
		}
		public BL__ImportSpreadsheetSequence(IDataSource source) : this(source, true) {}

		/// <summary>
		/// The sequence field is assigned only inside ImportData, so this constructor relies on
		/// that call to build its storage.
		/// </summary>
		public BL__ImportSpreadsheetSequence(IDataSource source, bool copy)
		{
			// push data
			ImportData(source, copy);
		}

		/// <summary>
		/// The base Sort receives a two-element array: the direction flag, then the field name
		/// obtained through BaseField's implicit string conversion.
		/// </summary>
		public void Sort(bool ascDesc, BL__ImportSpreadsheet.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string) field });
		}
		
		public int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		/// <summary>
		/// Both ExportData forms return the live storage object itself, so changes a caller makes
		/// to it show up in this sequence.
		/// </summary>
		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}
		public void ImportData(IDataSource data)
		{
			// with copy
			ImportData(data, true);
		}
		/// <summary>
		/// A single node is wrapped into a one-element sequence first, so it passes the sequence
		/// check below. With copy set, the data is imported into a fresh XmlSequence; without it,
		/// the data is cast to XmlSequence and throws InvalidCastException if it is another
		/// sequence type.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			// if the data is one node, transform into seq
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			// data copying
			if (copy) {
				// must be sequence
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				// copy data
				XmlSequence result = new XmlSequence(false);
				result.ImportData(data as IDataSourceSequence);
				// remember it
				this.sequence = result;
			} else this.sequence = (XmlSequence) data;
		}
		
		/// <summary>
		/// Schema and element name live on the underlying sequence, so ImportData, which replaces
		/// that sequence, does not carry over values set before it.
		/// </summary>
		public override ZenriNex.Schema Schema 
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}
		public override string SchemaElementName 
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. The getter wraps the stored data
		/// without copying, so edits to the returned node change the stored item.
		/// </summary>
		public BL__ImportSpreadsheet this[int index] {
			get {
				// reference it
				BL__ImportSpreadsheet result = new BL__ImportSpreadsheet(this.sequence[index-1] as IDataSource, false);
				return result;
			}
			set {
				value.ChangeStatus = ChangeStatus.Changed;
				this.sequence[index-1] = value.ExportData();
			}
		}

		public void Add(BL__ImportSpreadsheet item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}
		/// <summary>
		/// Returns null when nothing matches or the match is not a node; a match is wrapped without
		/// copying.
		/// </summary>
		public BL__ImportSpreadsheet Find(BL__ImportSpreadsheet.BaseField field, object val)
		{
			IDataSourceNode node = this.sequence.Find((string) field, val) as IDataSourceNode;
			if (node == null) return null;
			else return new BL__ImportSpreadsheet(node, false);
		}
		/// <summary>
		/// Unlike the indexer, position is handed to the sequence without subtracting 1.
		/// </summary>
		public void Insert(int position, BL__ImportSpreadsheet item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is stamped Removed and then taken out of the sequence, so a later GetChanges on
		/// this sequence no longer sees it.
		/// </summary>
		public void Remove(BL__ImportSpreadsheet item)
		{
			item.ChangeStatus = ChangeStatus.Removed;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__ImportSpreadsheet item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		// generate sequence with all changed items
		public BL__ImportSpreadsheetSequence GetChanges()
		{
			// Example: two items, one whose Text was set and one untouched. The result holds one
			// node containing only Text. Because result.Add stamps it Added, each item in the
			// result reads Added whatever its original status was.
			BL__ImportSpreadsheetSequence result = new BL__ImportSpreadsheetSequence();
			result.ChangesOnly = true;
			foreach(IDataSourceNode n in this.sequence)
			{
				BL__ImportSpreadsheet node = new BL__ImportSpreadsheet(n);
				if (node.ChangeStatus != ChangeStatus.UnChanged) result.Add(node.GetChanges());
			}
			return result;
		}
	}

	// the typed Node
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__ImportSpreadsheet")]
	public class BL__ImportSpreadsheet : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ImportSpreadsheet
	{
		/// <summary>
		/// Reserved storage key holding a Hashtable of changed field names; ImportData passes it to
		/// XmlInfoSet.ImportData alongside the data.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields"; // used for exporting changes only
		public bool ChangesOnly = false; // needed in contexts without saxda
		IQueryEngineHost host = null; // needed in contexts without saxda
		/// <summary>
		/// Filled only by ImportData, never by property setters, so IsPresent reports fields found
		/// in imported data; setting Text on a fresh node leaves IsPresent("Text") false.
		/// </summary>
		Hashtable initializedFields = new Hashtable(); // initialized fields

		// construction from full information
		public BL__ImportSpreadsheet(IApplicationRepository app)
		{
			// build storage
			storage = new XmlInfoSet();
			// import schema
			this.host = app.Host as IQueryEngineHost;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "BL__ImportSpreadsheet";
			App = app;
		}
		public BL__ImportSpreadsheet(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// build storage
			storage = new XmlInfoSet();
			// import schema
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BL__ImportSpreadsheet()
		{
		}

		public BL__ImportSpreadsheet(IDataSource source) : this(source, true) {}

		/// <summary>
		/// Storage is created before ImportData, which may replace it; the schema is then copied
		/// from the source, which must implement IProvidesSchema or these lines throw
		/// NullReferenceException.
		/// </summary>
		public BL__ImportSpreadsheet(IDataSource source, bool copy)
		{
			// build storage
			storage = new XmlInfoSet();
			// init from source
			ImportData(source, copy);
			// maintain schema info for other library functions
			this.Schema = (source as IProvidesSchema).Schema;
			this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		// generate instance with all changed items
		public BL__ImportSpreadsheet GetChanges()
		{
			// The result shares this node's schema and element but starts empty. Only field values
			// named in the changed-fields table are copied; the status and table keys are not, so
			// the result reads UnChanged.
			BL__ImportSpreadsheet result = new BL__ImportSpreadsheet(this.Schema, this.Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.UnChanged) return result;
			
			// transfer changed fields (this may be too general for some implementations)
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach(string fieldName in changedFields.Keys) result.storage[fieldName] = storage[fieldName];
				
				return result;
	
			} else return result;
		}

	    /// <summary>
	    /// The status is kept in storage under a reserved key and reads UnChanged when that key is
	    /// absent, so it travels with the exported data.
	    /// </summary>
	    public ZenriNex.ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) 
					return ZenriNex.ChangeStatus.UnChanged;
				else
				    return (ZenriNex.ChangeStatus) storage["___ChangeStatus"];
			}
			set { storage["___ChangeStatus"] = value; }
		}

		// Implementation of required ISupportsSaxda Interface
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		// provide strongly typed BaseField-based methods for manipulation of changed resp. initialized states 
		public bool IsPresent(BL__ImportSpreadsheet.BaseField field)
		{
			return IsPresent((string) field);
		}
		// accept initialized field also in non-typed way 
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		// helpers for fetching the metadata packaged into the class
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			// from schema
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__ImportSpreadsheet");
		}
		/// <summary>
		/// Each call looks the schema up again by its fixed identifier; an unknown fieldName goes
		/// to FindField as is.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			// from schema
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__ImportSpreadsheet").FindField(fieldName);
		}


		// Provide the type model also to XML imports ..
		public override void ImportData(IDataSource data, bool copyData)
		{
			// must be IDataSourceNode - no sub data sequences here ..
			if (!(data is IDataSourceNode)) throw new InvalidCastException();

			// copying the data?
			if (copyData)
			{
				XmlInfoSet result = new XmlInfoSet();
				result.Schema = this.Schema;
				result.SchemaElementName = this.SchemaElementName;
				result.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = result;

			} else {this.storage = (XmlInfoSet) data;}

			// store the initialized fields
			foreach(ZenriNex.Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null) {
					initializedFields[field.Name] = true;
				}
			}
		}

		// provide original schema access
		[XmlIgnore]
		public override ZenriNex.Schema Schema 
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}
		[XmlIgnore]
		public override string SchemaElementName 
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		// event for child changes detection among nested datasources
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		// type services
		public BL__ImportSpreadsheetTypeServices Services(IApplicationRepository app)
		{
			return new BL__ImportSpreadsheetTypeServices(app.Host);
		}

		/// <summary>
		/// Null and DBNull both read as "", so an empty value cannot be told apart from a missing
		/// one here; IsPresent covers imported data.
		/// </summary>
		public String Text {
			get {
				object result = this.storage["Text"];
				if (result == null || result == DBNull.Value) return ""; else return (String) result;
			}
			// Every set marks the node Changed, even when the new value equals the old one.
			set { this.storage["Text"] = value; ChangedField("Text"); }
		}

		public String ID {
			get {
				object result = this.storage["ID"];
				if (result == null || result == DBNull.Value) return ""; else return (String) result;
			}
			set { this.storage["ID"] = value; ChangedField("ID"); }
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Each call copies the current array into a list, appends one reference with the given
			/// aggregate, and stores a new array; duplicates are not checked.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> fields = (this.Fields == null)
					? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference newField = new FieldReference((string) field);
				newField.AggregateType = aggType;
				fields.Add(newField);
				this.Fields = fields.ToArray();
			}
		}
		// base Field Wrapper Classes
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// Lets BaseField and its subclasses be passed wherever a field name string is
			/// expected, as in Sort, Find and AddField.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}


		[CeliumGenerated]
		// field accessors providing code completion
		public class TextField : BaseField { public TextField(string a) : base(a) {} }
		[CeliumGenerated]
		public class IDField : BaseField { public IDField(string a) : base(a) {} }

		// Predicate class - instances created by methods in class 'Pred' 
		[CeliumGenerated]
		public class Predicate 
		{
			public string Text;
		}

		// set of query methods for typed usage in the 'Query' methods
		[CeliumGenerated]
		public class Pred 
		{
			/// <summary>
			/// Example: Pred.ID("7") yields the text ID ="7". A null value throws
			/// NullReferenceException at ToString.
			/// </summary>
			public static Predicate Text(String val)
			{
				string apos = "\"";
				return new Predicate() {Text = "Text =" + apos + val.ToString() + apos};
			}

			public static Predicate ID(String val)
			{
				string apos = "\"";
				return new Predicate() {Text = "ID =" + apos + val.ToString() + apos};
			}
		}
		
		// field collection proxy for code completion
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// These names must match the storage keys used by the Text and ID properties for Find,
			/// Sort and queries to address the same data.
			/// </summary>
			public static TextField Text = new TextField("Text");
			public static IDField ID = new IDField("ID");
		}
		
	}
}
