/*
 * Keeps one schema-described record's field values in an XmlInfoSet keyed by field name, and a
 * list type wraps an XmlSequence of a sibling record type. Typed properties read from that
 * storage, turning a missing or DBNull value into a default, and each setter calls ChangedField.
 * ChangedField marks the record Changed and adds the field name to a Hashtable kept inside the
 * same storage. GetChanges reads that table to build a partial copy, and ImportData records which
 * schema fields the imported data holds, which IsPresent reports. Nested field-name objects and
 * predicate builders feed query code, and the list tags items with a change status as they are
 * added, set or removed.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using System.ComponentModel;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using ZenriNex;
	using System.Xml;
	using System.Collections.Generic;
	using static ZenriNex.QuerySource;
	
[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(TypeName="CodeModuleDbfScriptFunctions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class CodeModuleDbfScriptFunctions : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.ICodeModuleDbfScriptFunctions
	{
		/// <summary>
		/// Storage key of the Hashtable of changed field names; ImportData hands it to
		/// XmlInfoSet.ImportData, and GetChanges reads the same key spelled out literally.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;
		private IQueryEngineHost host;
		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are assigned, because both
		/// setters write straight into it.
		/// </summary>
		public CodeModuleDbfScriptFunctions(IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			IQueryEngineHost host=app.Host;
			this.host = host;

			this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName="CodeModuleDbfScriptFunctions";
			this.App = app;
		}

		public CodeModuleDbfScriptFunctions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage=new ZenriNex.XmlInfoSet();

			this.Schema=schema;
			this.SchemaElementName=ctype.Name;
		}

		public CodeModuleDbfScriptFunctions()
		{
		}

		public CodeModuleDbfScriptFunctions(ZenriNex.IDataSource source) : this(source, true)
 {}

		/// <summary>
		/// ImportData runs before the schema is read, so the source must be an IDataSourceNode and
		/// also an IProvidesSchema or a cast throws InvalidCastException; its schema and element
		/// name then overwrite what storage holds.
		/// </summary>
		public CodeModuleDbfScriptFunctions(ZenriNex.IDataSource source, bool copy)
		{
			this.storage=new ZenriNex.XmlInfoSet();
			this.ImportData(source,copy);

			this.Schema=((ZenriNex.IProvidesSchema)(source)) .Schema;
			this.SchemaElementName=((ZenriNex.IProvidesSchema)(source)) .SchemaElementName;
		}

	/// <summary>
	/// Result shares this schema and element; it stays empty when the record is Unchanged or no
	/// field was ever set, otherwise only recorded fields are copied, e.g. after setting Name and
	/// Script it holds just those two values and not the change status.
	/// </summary>
	public CodeModuleDbfScriptFunctions GetChanges()
	{
	CodeModuleDbfScriptFunctions ch= new CodeModuleDbfScriptFunctions(this.Schema, this.Schema.FindElement(this.SchemaElementName) );
ch.ChangesOnly = true;
	if(this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return ch;
if(this.storage.Contains("___ChangedFields"))
{
	Hashtable changedFields = ((Hashtable)(this.storage["___ChangedFields"]));
	foreach(string s in changedFields.Keys)
	{
		ch.storage[s] = this.storage[s];
	}
	return ch;
}
else return ch;
		}

	/// <summary>
	/// Status lives in storage under its own key; when the key is absent the record reads as
	/// Unchanged.
	/// </summary>
	public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if( ! storage.Contains("___ChangeStatus") ) return ZenriNex.ChangeStatus.Unchanged;
				return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));	
			}
			set
			{
				
				this.storage["___ChangeStatus"] = 	value;
			}
		}

	ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
	{
		return base.ExportData();
	}


	/// <summary>
	/// The implicit string operator on BaseField supplies the field name.
	/// </summary>
	public bool IsPresent(BaseField field)
	{
		return IsPresent((string)field);
	}

	/// <summary>
	/// Only ImportData adds entries here; property setters do not, so a value set in code is not
	/// reported as present.
	/// </summary>
	public bool IsPresent(string fieldName)
	{
		return initializedFields.Contains(fieldName);
	}
	
	private Hashtable initializedFields = new Hashtable();


	
///<HTMLSummary>Get the ComplexType for CodeModuleDbfScriptFunctions</HTMLSummary>
public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
	{
			// Looks the schema up through the host on every call, with no caching.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
			.FindElement("CodeModuleDbfScriptFunctions");
        }
///<HTMLSummary>Get the ElementField definition for a fieldname on CodeModuleDbfScriptFunctions</HTMLSummary>
public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
	{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27")
			.FindElement("CodeModuleDbfScriptFunctions")
			.FindField(fieldName);
		}

		/// <summary>
		/// With copyData a new XmlInfoSet takes this instance's current schema and element name
		/// before importing; without it the source itself becomes storage and must be an
		/// XmlInfoSet. Then each field of the element in the source's own schema that has child
		/// data is marked present; marks from earlier imports are kept.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if(!(data is ZenriNex.IDataSourceNode)) throw new System.InvalidCastException();
			if(copyData)
			{
				ZenriNex.XmlInfoSet info = new ZenriNex.XmlInfoSet();
				info.Schema = this.Schema;
				info.SchemaElementName = this.SchemaElementName;
				info.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				this.storage = info;
			}
			else
			{
				this.storage = (ZenriNex.XmlInfoSet)data;
			}

			foreach(ZenriNex.Schema.ElementField f in ((ZenriNex.IProvidesSchema)data).Schema.FindElement( ((ZenriNex.IProvidesSchema)data).SchemaElementName ).Fields.Values)
			{
				if(data.GetChildData(f.Name) != null)
				{
					this.initializedFields[f.Name] = true;
				}
			}
		}

		/// <summary>
		/// Schema and element name live on storage, so replacing storage in ImportData replaces
		/// them too.
		/// </summary>
		public override Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The table is created on first use, when missing or DBNull; setting the same field again
		/// just rewrites true, and order is not kept.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
			if(this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}

			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		/// <summary>
		/// Builds a new services object on each call.
		/// </summary>
		public CodeModuleDbfScriptFunctionsTypeServices Services (IApplicationRepository app)
		{
			return new CodeModuleDbfScriptFunctionsTypeServices(app.Host);
		} 

		[CeliumGenerated()]
public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		
		{
			public void AddField(CodeModuleDbfScriptFunctions.BaseField field, ZenriNex.AggregateType aggType)
			{
				// A null Fields array counts as empty; the array is copied to a list, extended and
				// converted back, so two references become a new array of three.
				List<ZenriNex.FieldReference> fields = this.Fields == null? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);fr.AggregateType = aggType;
				fields.Add(fr);
				this.Fields = fields.ToArray();
			}
		}
		 	
/// <summary>
/// Missing or DBNull reads back as an empty string, so a stored null reads as ""; a stored
/// non-string value makes the cast throw.
/// </summary>
public string Name { 
			get { 
			{ 
				object o = storage["Name"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["Name"] = value;
				ChangedField("Name"); 
			} 
		}
		 	
public string Category { 
			get { 
			{ 
				object o = storage["Category"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["Category"] = value;
				ChangedField("Category"); 
			} 
		}
		 	
public string InputDetails { 
			get { 
			{ 
				object o = storage["InputDetails"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["InputDetails"] = value;
				ChangedField("InputDetails"); 
			} 
		}
		 	
public string Script { 
			get { 
			{ 
				object o = storage["Script"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["Script"] = value;
				ChangedField("Script"); 
			} 
		}
		 	
/// <summary>
/// Each read wraps the stored data in a new sequence object, passing false for copy; reads return
/// null when nothing is stored.
/// </summary>
public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence History { 
			get { 
			{ 
				object o = storage["History"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return null; 
				} 
				else
				{ 
					return new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence(o as ZenriNex.IDataSource, false); 
				} 
			} 
} 
			set 
{ 
				// Stores the exported data of the given sequence, or null, which later reads back
				// as null.
				storage["History"] = value == null ? null : ((ZenriNex.ISupportsSaxda)value) .ExportData();
				ChangedField("History"); 
			} 
		}
		 	
public string _CreatedBy { 
			get { 
			{ 
				object o = storage["_CreatedBy"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy"); 
			} 
		}
		 	
/// <summary>
/// A missing or DBNull date reads as Utility.NullDate rather than throwing.
/// </summary>
public System.DateTime _CreatedDate { 
			get { 
			{ 
				object o = storage["_CreatedDate"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return Utility.NullDate; 
				} 
				else
				{ 
					return (System.DateTime) o; 
				} 
			} 
} 
			set 
{ 
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate"); 
			} 
		}
		 	
public string _ModifiedBy { 
			get { 
			{ 
				object o = storage["_ModifiedBy"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy"); 
			} 
		}
		 	
public System.DateTime _ModifiedDate { 
			get { 
			{ 
				object o = storage["_ModifiedDate"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return Utility.NullDate; 
				} 
				else
				{ 
					return (System.DateTime) o; 
				} 
			} 
} 
			set 
{ 
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate"); 
			} 
		}
		 	
public string ID { 
			get { 
			{ 
				object o = storage["ID"];
				if (o == null || o == System.DBNull.Value) 
				{ 
					return ""; 
				} 
				else
				{ 
					return (string) o; 
				} 
			} 
} 
			set 
{ 
				storage["ID"] = value;
				ChangedField("ID"); 
			} 
		}

		/// <summary>
		/// Forwards to the base class's single-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}

		///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class BaseField
	{
		/// <summary>
		/// Field name that the implicit conversion returns.
		/// </summary>
		private string field;

		public BaseField(string field)
		{
			this.field = field;
		}

		/// <summary>
		/// Lets a field object be passed where a name string is needed, as in IsPresent, AddField,
		/// Sort and Find; a null field throws NullReferenceException.
		/// </summary>
		public static implicit operator string (BaseField bf)
		{
			return bf.field;
		}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class NameField : BaseField
	{
		public NameField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class CategoryField : BaseField
	{
		public CategoryField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class InputDetailsField : BaseField
	{
		public InputDetailsField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class ScriptField : BaseField
	{
		public ScriptField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class HistoryField : BaseField
	{
		public HistoryField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class _CreatedByField : BaseField
	{
		public _CreatedByField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class _CreatedDateField : BaseField
	{
		public _CreatedDateField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class _ModifiedByField : BaseField
	{
		public _ModifiedByField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class _ModifiedDateField : BaseField
	{
		public _ModifiedDateField(string a) : base(a) {}
	}
	
	///<HTMLSummary>Field metamodel object...</HTMLSummary>
	[CeliumGenerated()]
	public class IDField : BaseField
	{
		public IDField(string a) : base(a) {}
	}

	[CeliumGenerated()]
	public class Predicate
	{
		/// <summary>
		/// Condition text produced by the Pred builders.
		/// </summary>
		public string Text;
	}
	
	[CeliumGenerated()]
	public class Pred
	{
		/// <summary>
		/// Puts val between double quotes exactly as given, so Name("abc") yields Name ="abc"; a
		/// null val throws on ToString.
		/// </summary>
		public static CodeModuleDbfScriptFunctions.Predicate Name(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "Name =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate Category(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "Category =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate InputDetails(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "InputDetails =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate Script(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "Script =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate _CreatedBy(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// The date is formatted by DateTime.ToString under the current culture, so the text
		/// differs between cultures.
		/// </summary>
		public static CodeModuleDbfScriptFunctions.Predicate _CreatedDate(DateTime val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate _ModifiedBy(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate _ModifiedDate(DateTime val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
			return p;
		}
		public static CodeModuleDbfScriptFunctions.Predicate ID(string val)
		{
			string quote = "\"";	
				Predicate p = new Predicate();
			p.Text = "ID =" + quote + val.ToString() + quote;
			return p;
		}
	}
	

	[CeliumGenerated()]
	public class Fields
	{
			/// <summary>
			/// Each name matches the storage key the matching property uses.
			/// </summary>
			public static NameField Name = new NameField("Name");
			public static CategoryField Category = new CategoryField("Category");
			public static InputDetailsField InputDetails = new InputDetailsField("InputDetails");
			public static ScriptField Script = new ScriptField("Script");
			public static HistoryField History = new HistoryField("History");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
	}
	
}

[CeliumGenerated()]
public class CodeModuleFunctionDotNetConfigurationTypeServices
{
	/// <summary>
	/// Host passed in at construction; no member shown reads it.
	/// </summary>
	IQueryEngineHost host;
	public static CodeModuleFunctionDotNetConfigurationTypeServices Instance(AppObjects app)
	{
		return new CodeModuleFunctionDotNetConfigurationTypeServices(app.Host );
	} 
	public CodeModuleFunctionDotNetConfigurationTypeServices(ZenriNex.IQueryEngineHost  host)
	{
		this.host = host;
	}
}

	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(TypeName="CodeModuleFunctionDotNetConfiguration", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class CodeModuleFunctionDotNetConfigurationSequence : BaseSequence,
		ZenriNex.IProvidesSchema, ISupportsSaxda
	{ 
		public bool ChangesOnly=false;

		/// <summary>
		/// Backing store for the list; the indexer, Count, Schema and change tracking all go
		/// through it.
		/// </summary>
		private ZenriNex.XmlSequence sequence;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence.
		/// </summary>
		public static implicit operator CodeModuleFunctionDotNetConfigurationSequence(Array arr)
		{
			if(arr == null || arr.Length == 0) return null;
			CodeModuleFunctionDotNetConfigurationSequence result = new CodeModuleFunctionDotNetConfigurationSequence();
			result.AddArray(arr);
			return result;
		}

		public override ZenriNex.XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override System.Type GetNodeType()
		{
			return typeof(CodeModuleFunctionDotNetConfiguration);
		}

		public CodeModuleFunctionDotNetConfigurationSequence(IApplicationRepository app)
		{
			this.sequence = new ZenriNex.XmlSequence();
			IQueryEngineHost host=app.Host;

			this.Schema=host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName="CodeModuleFunctionDotNetConfiguration";
		}

		public CodeModuleFunctionDotNetConfigurationSequence()
		{
			this.sequence = new ZenriNex.XmlSequence();
		}

		/// <summary>
		/// Wraps the given sequence in a new XmlSequence.
		/// </summary>
		public CodeModuleFunctionDotNetConfigurationSequence(ZenriNex.IDataSourceSequence  seq)
		{
			this.sequence = new ZenriNex.XmlSequence(seq);
		}

		public CodeModuleFunctionDotNetConfigurationSequence(ZenriNex.IDataSource source) : this(source, true)
 {}

		/// <summary>
		/// No sequence is created first; ImportData assigns it, and schema and element name come
		/// from whatever sequence results.
		/// </summary>
		public CodeModuleFunctionDotNetConfigurationSequence(ZenriNex.IDataSource  source, bool copy)
		{
			this.ImportData(source, copy );
		}
		public void Sort(bool ascDesc, CodeModuleFunctionDotNetConfiguration.BaseField field)
		{				
			// The ascending flag and field name are passed to the base Sort as one object array.
			base.Sort ( new object[]{ascDesc, (string)field} );
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}  

		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is first wrapped in a one-item XmlSequence, so a node works with
			// either copy setting.
			if(data is ZenriNex.IDataSourceNode)
			{
				data = new ZenriNex.XmlSequence(false,new object[]{data} );
			}
			if(copy)
			{
				// Copying needs a sequence; anything else throws InvalidCastException.
				if(!(data is ZenriNex.IDataSourceSequence ))
				{
					throw new System.InvalidCastException();
				}
				else
				{
					ZenriNex.XmlSequence newSeq = new ZenriNex.XmlSequence(false);
					newSeq.ImportData(data as ZenriNex.IDataSourceSequence);
					this.sequence = newSeq;
				}
			}
			else
			{
				// Without copying, the data itself becomes the backing store and must be an
				// XmlSequence.
				this.sequence =(ZenriNex.XmlSequence)data;
			}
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
				return this.sequence.SchemaElementName ;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// Index is 1-based: index 1 reads the first element; each read wraps the stored node
		/// without copying.
		/// </summary>
		public CodeModuleFunctionDotNetConfiguration this[int index]
		{
			get
			{
				CodeModuleFunctionDotNetConfiguration newItem =new CodeModuleFunctionDotNetConfiguration ( (this.sequence[index-1]) as IDataSource, false);
				return newItem;
			}
			set
			{
				// The caller's item is marked Changed before its exported data replaces the slot.
				value.ChangeStatus = ZenriNex.ChangeStatus.Changed;
				sequence [ index-1 ] = value.ExportData(); 
			}
		}

		/// <summary>
		/// Adds item to the end of list
		/// </summary>
		public void Add ( CodeModuleFunctionDotNetConfiguration item)
		{
			// Marks the caller's item ChangedByCreate before its data is appended.
			item.ChangeStatus = ZenriNex.ChangeStatus.ChangedByCreate;
			sequence.Add ( item.ExportData()); 
		}


		public CodeModuleFunctionDotNetConfiguration Find(CodeModuleFunctionDotNetConfiguration.BaseField field, object val)
		{
			// Searches by field name; a result that is not a node gives null.
			object o= sequence.Find ( (string)field, val );
			ZenriNex.IDataSourceNode n=o as ZenriNex.IDataSourceNode;
 			if ( n==null ) 
			{
				return null;
			}
			return new CodeModuleFunctionDotNetConfiguration ( (ZenriNex.IDataSource)n, false);
		}

		/// <summary>
		/// Inserts item into list at a specified index position
		/// </summary>
		public void Insert(int  position, CodeModuleFunctionDotNetConfiguration item)
		{
			// Marks the item ChangedByCreate before inserting at position.
			item.ChangeStatus = ZenriNex.ChangeStatus.ChangedByCreate;
			sequence.Insert(position, item.ExportData()); 
		}

		/// <summary>
		/// Removes item from list
		/// </summary>
		public void Remove(CodeModuleFunctionDotNetConfiguration item)
		{			
			// The status is set before removal, and removal matches on the item's exported data.
			item.ChangeStatus = ZenriNex.ChangeStatus.ChangedByRemove;
			sequence.Remove(  item.ExportData()   );
		}

		/// <summary>
		/// Gets the index of a specified item
		/// </summary>
		public int IndexOf(CodeModuleFunctionDotNetConfiguration item)
		{
			// Looks up by the item's exported data.
			return sequence.IndexOf(  item.ExportData()   );
		}
		
 		public CodeModuleFunctionDotNetConfigurationSequence GetChanges()
		{
			CodeModuleFunctionDotNetConfigurationSequence ch=new CodeModuleFunctionDotNetConfigurationSequence();
			 ch.ChangesOnly = true;
			 // Each item whose status is not Unchanged adds its partial copy through Add, so every
			 // entry in the result ends up marked ChangedByCreate, whatever its status was.
			 foreach(ZenriNex.IDataSourceNode item in this.sequence)
			 {
				CodeModuleFunctionDotNetConfiguration o = new CodeModuleFunctionDotNetConfiguration(item);
				if(o.ChangeStatus != ZenriNex.ChangeStatus.Unchanged)
				{
					ch.Add(o.GetChanges() );
				}
			 }
			return ch;
		}
	}
}
#pragma warning restore 1591
