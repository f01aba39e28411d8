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
	// sequence implementation for type 'BL__ImportXML'
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__ImportXML")]
	public class BL__ImportXMLSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		// the storage
		XmlSequence sequence;

		/// <summary>
		/// An empty or null array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator BL__ImportXMLSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null; else {
				BL__ImportXMLSequence result = new BL__ImportXMLSequence();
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
			return typeof(BL__ImportXML);
		}
		
		// just to produce differentiated XML
		public bool ChangesOnly = false;

		// constructor
		public BL__ImportXMLSequence(IApplicationRepository app)
		{
			// build storage
			this.sequence = new XmlSequence();
			// import schema
			IQueryEngineHost host = app.Host as IQueryEngineHost;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "BL__ImportXML";
		}
		
		public BL__ImportXMLSequence()
		{
			sequence = new XmlSequence();
		}

		public BL__ImportXMLSequence(IDataSourceSequence seq)
		{
			// with no copy
			sequence = new XmlSequence((ICollection) seq);
		}
		public BL__ImportXMLSequence(IDataSource source) : this(source, true) {}

		public BL__ImportXMLSequence(IDataSource source, bool copy)
		{
			// push data
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, BL__ImportXML.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string) field });
		}
		
		public int Count { get { return sequence.Count; } }

		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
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
		/// A single node is wrapped into a one-item sequence, so both nodes and sequences are
		/// accepted when copying.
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
		/// The index is one-based: this[1] reads the first stored node.
		/// </summary>
		public BL__ImportXML this[int index] {
			get {
				// reference it
				BL__ImportXML result = new BL__ImportXML(this.sequence[index-1] as IDataSource, false);
				return result;
			}
			set {
				// Assigning through the indexer always marks the item Changed.
				value.ChangeStatus = ChangeStatus.Changed;
				this.sequence[index-1] = value.ExportData();
			}
		}
		
		public void Add(BL__ImportXML item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}
		public BL__ImportXML Find(BL__ImportXML.BaseField field, object val)
		{
			IDataSourceNode node = this.sequence.Find((string) field, val) as IDataSourceNode;
			if (node == null) return null;
			else return new BL__ImportXML(node, false);
		}
		/// <summary>
		/// Unlike the indexer, position here is passed through unchanged to the storage.
		/// </summary>
		public void Insert(int position, BL__ImportXML item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(BL__ImportXML item)
		{
			item.ChangeStatus = ChangeStatus.Removed;
			this.sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(BL__ImportXML item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		// generate sequence with all changed items
		public BL__ImportXMLSequence GetChanges()
		{
			// Built with the parameterless constructor, so the result carries no schema.
			BL__ImportXMLSequence result = new BL__ImportXMLSequence();
			result.ChangesOnly = true;
			foreach(IDataSourceNode n in this.sequence)
			{
				// Each node is copied, so collecting changes never alters stored records.
				BL__ImportXML node = new BL__ImportXML(n);
				// Add marks every collected item Added, replacing its Changed status.
				if (node.ChangeStatus != ChangeStatus.UnChanged) result.Add(node.GetChanges());
			}
			return result;
		}
	}

	// typed node implementation for type 'BL__ImportXML'
	[CeliumGenerated]
	[XmlType(Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName="BL__ImportXML")]
	public class BL__ImportXML : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ImportXML
	{
		const string ChangedFieldsID = "___ChangedFields"; // used for exporting storage changes only
		public bool ChangesOnly = false; // needed in contexts without saxda
		IQueryEngineHost host = null; // needed in contexts without saxda
		Hashtable initializedFields = new Hashtable(); // initialized fields

		// construction from full information
		public BL__ImportXML(IApplicationRepository app)
		{
			// build storage
			storage = new XmlInfoSet();
			// import schema
			this.host = app.Host as IQueryEngineHost;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			this.SchemaElementName = "BL__ImportXML";
			App = app;
		}
		public BL__ImportXML(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// build storage
			storage = new XmlInfoSet();
			// import schema
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BL__ImportXML()
		{
		}

		public BL__ImportXML(IDataSource source) : this(source, true) {}

		public BL__ImportXML(IDataSource source, bool copy)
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
		public BL__ImportXML GetChanges()
		{
			// Requires Schema and SchemaElementName to be set before calling.
			BL__ImportXML result = new BL__ImportXML(this.Schema, this.Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;
			// An unchanged record yields an empty record flagged ChangesOnly rather than null.
			if (ChangeStatus == ZenriNex.ChangeStatus.UnChanged) return result;
			
			// transfer changed fields (this may be too general for some implementations)
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				// Only fields listed as changed are copied into the result.
				foreach(string fieldName in changedFields.Keys) result.storage[fieldName] = storage[fieldName];
				
				return result;
	
			} else return result;
		}

	    public ZenriNex.ChangeStatus ChangeStatus {
			get {
				// A missing status entry means UnChanged.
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
		public bool IsPresent(BL__ImportXML.BaseField field)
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
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__ImportXML");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			// from schema
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__ImportXML").FindField(fieldName);
		}


		// Provide the type model also to XML imports ..
		public override void ImportData(IDataSource data, bool copyData)
		{
			// must be IDataSourceNode - no sub data sequences here ..
			if (!(data is IDataSourceNode)) throw new InvalidCastException();

			// copying the data?
			if (copyData)
			{
				// The copy is given this record's schema before import; on the source constructor
				// path both are still unset at this point.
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
			// The changed-field set is created lazily, since storage may return null or DBNull.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		// type services
		public BL__ImportXMLTypeServices Services(IApplicationRepository app)
		{
			return new BL__ImportXMLTypeServices(app.Host);
		}

		public FileData SelectXMLFile {
			get {
				object result = this.storage["SelectXMLFile"];
				// Unlike the text fields, a missing file reads as null, not an empty value.
				if (result == null || result == DBNull.Value) return null; else return (FileData) result;
			}
			set { this.storage["SelectXMLFile"] = value; ChangedField("SelectXMLFile"); }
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
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Fields is rebuilt as a new array with one more entry on each call.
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
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}


		[CeliumGenerated]
		// field accessors providing code completion
		public class SelectXMLFileField : BaseField { public SelectXMLFileField(string a) : base(a) {} }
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
			public static Predicate SelectXMLFile(FileData val)
			{
				// The file value is written without quotes, using its ToString form.
				string apos = "";
				return new Predicate() {Text = "SelectXMLFile =" + apos + val.ToString() + apos};
			}

			/// <summary>
			/// The value is put in double quotes without escaping.
			/// </summary>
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
			public static SelectXMLFileField SelectXMLFile = new SelectXMLFileField("SelectXMLFile");
			public static IDField ID = new IDField("ID");
		}
		
	}
}
