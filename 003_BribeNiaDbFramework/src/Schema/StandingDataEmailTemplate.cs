/*
 * Wraps one StandingDataEmailTemplate record held in an XmlInfoSet named storage, and tracks edits
 * to it. Each typed property setter writes into storage and then calls ChangedField. ChangedField
 * flags the record Changed and records the field name in a Hashtable kept inside storage under a
 * reserved key. GetChanges later copies just those fields into a fresh instance. ImportData either
 * copies or adopts a source node and notes which schema fields held data, which IsPresent reports.
 * Nested BaseField, Fields and Pred types supply field names and simple predicate text for
 * queries.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataEmailTemplate")]
	public class StandingDataEmailTemplate : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IStandingDataEmailTemplate
	{
		/// <summary>
		/// Reserved storage key under which ChangedField keeps its Hashtable of edited field names,
		/// and from which GetChanges reads them.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		private ZenriNex.IQueryEngineHost host;
		public bool ChangesOnly = false;
		/// <summary>
		/// Names of schema fields that held data at import. Only ImportData fills it and IsPresent
		/// reads it; it is never cleared, so a second import adds to the names from the first.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
		public StandingDataEmailTemplate(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			// The schema is looked up on the host by its namespace id, the same id used in XmlType
			// and GetCType.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataEmailTemplate";
			this.App = app;
		}
		
		public StandingDataEmailTemplate(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		public StandingDataEmailTemplate()
		{
		}
		
		public StandingDataEmailTemplate(IDataSource source) : this(source, true)
		{
		}
		
		public StandingDataEmailTemplate(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are set after ImportData because ImportData replaces
			// storage; set earlier, they would land on the XmlInfoSet that is thrown away. With
			// copy false, storage is the source object itself, so they are written onto it.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		public StandingDataEmailTemplate GetChanges()
		{
			// The result shares this record's schema and element but starts with empty storage, so
			// only the fields copied below appear in it. Neither the status key nor the
			// changed-field list is copied, so its own ChangeStatus reads Unchanged.
			StandingDataEmailTemplate changesOnly = new StandingDataEmailTemplate(this.Schema, this.Schema.FindElement(SchemaElementName));
			changesOnly.ChangesOnly = true;
			// An Unchanged record yields the empty instance.
			if(ChangeStatus == ChangeStatus.Unchanged)
			{
				return changesOnly;
			}
			
			if(storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedIDs = (System.Collections.Hashtable)storage[ChangedFieldsID];
				
				// Example: after setting HTMLTemplate and then ID, the keys are HTMLTemplate and
				// ID, so the result holds those two values and nothing else. Setting one property
				// twice still copies it once, because the Hashtable key is reused.
				foreach(string fieldName in changedIDs.Keys)
				{
					changesOnly.storage[fieldName] = storage[fieldName];
				}
				return changesOnly;
			}
			else
			{
				return changesOnly;
			}
		}
		
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// With no status key stored, the record reads as Unchanged.
				if(!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName)
		{
			// Reports only fields seen with data during ImportData. A value assigned later through
			// a property setter does not make a field present.
			return initializedFields.Contains(fieldName);
		}
		
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{				
			/// <summary>
			/// Appends one field reference with its aggregate type by copying the current Fields
			/// array into a list and writing back a new array. A null Fields starts from an empty
			/// list; two earlier fields become three.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> existing = (this.Fields == null ?
                                        new System.Collections.Generic.List<FieldReference>() :
                                        new System.Collections.Generic.List<FieldReference>(this.Fields));
                                FieldReference newField= new FieldReference(field);
	                        newField.AggregateType =  aggType;
                                existing.Add(newField);
                                this.Fields= existing.ToArray();
			}
		}
			
/// <summary>
/// Each call looks the schema up again on the host by namespace id and then finds this element.
/// GetFieldDef goes one step further, to a single field definition.
/// </summary>
public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
{
return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataEmailTemplate");
}

public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
{
return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataEmailTemplate").FindField(fieldName);
}
		
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only node data is accepted; anything else throws InvalidCastException before storage
			// is touched.
			if(!(data is IDataSourceNode))
				throw new InvalidCastException();
				
			if(copyData)
			{
				// Copy mode builds a new XmlInfoSet stamped with the current schema and element
				// name and fills it from the node, so later edits do not reach the source.
				// Otherwise the source is cast to XmlInfoSet and used as storage directly, so
				// edits are shared with it.
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
				storage = (XmlInfoSet)data;
				
			// Presence is judged against the source's own schema and element, not this record's.
			// Each field whose child data is non-null is marked in initializedFields.
			foreach(ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}
		
		/// <summary>
		/// Schema and element name live on storage, so replacing storage in ImportData also
		/// replaces them.
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}
		
		public override string SchemaElementName
		{
			get
			{
				return storage.SchemaElementName;
			}
			set
			{
				storage.SchemaElementName = value;
			}
		}
		
		public override void ChangedField(string fieldName)
		{
			this.ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The changed-field Hashtable is created on the first edit, whether the key reads as
			// null or as DBNull.
			if(storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			
			System.Collections.Hashtable changedIDs = (System.Collections.Hashtable)storage[ChangedFieldsID];
			
			// Only the keys matter; the stored value is always true, and a repeated edit leaves
			// one entry.
			changedIDs[fieldName] = true;
		}
		[CeliumGenerated]
		public class BaseField
		{
			private string field; 
			
			public BaseField(string field)
			{
				this.field = field;
			}
			
			/// <summary>
			/// Lets a field token be passed wherever a field name string is wanted, as in IsPresent
			/// or a sequence Sort. Converting a null BaseField throws NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf) 
			{
				return bf.field;
			}
		}
		
		[CeliumGenerated]
		public class HTMLTemplateField : BaseField
		{
			public HTMLTemplateField(string a) : base(a) { }
		}
		
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) { }
		}
		
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) { }
		}
		
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) { }
		}
		
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) { }
		}
		
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) { }
		}
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Each token's name is the storage key that the matching property reads and writes.
			/// </summary>
			public static HTMLTemplateField HTMLTemplate = new HTMLTemplateField("HTMLTemplate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		
		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Each builder returns the field name, an equals sign with no space after it, and the
			/// value in double quotes: Pred.ID("7") gives the text ID ="7". Dates go through
			/// DateTime.ToString, so their text follows the current culture. A null string argument
			/// throws NullReferenceException.
			/// </summary>
			public static Predicate HTMLTemplate(string val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "HTMLTemplate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _CreatedDate(DateTime val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate _ModifiedDate(DateTime val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}

			public static Predicate ID(string val)
			{
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + quote + val.ToString() + quote;
				return p;
			}
		}
		
		public StandingDataEmailTemplateTypeServices Services(IApplicationRepository app)
		{
			// Each call builds a new services object bound to the given application's host.
			return new StandingDataEmailTemplateTypeServices(app.Host);
		}
		public string HTMLTemplate
		{
			get
			{
				// Missing or DBNull values read as an empty string; any other non-string value
				// makes the cast throw InvalidCastException.
				object val = storage["HTMLTemplate"];
				if(val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				// Every assignment is recorded as a change, even one that stores the value already
				// held.
				storage["HTMLTemplate"] = value;
				ChangedField("HTMLTemplate");
			}
		}
		
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if(val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				// Missing or DBNull dates read as Utility.NullDate; the same rule holds for
				// _ModifiedDate.
				if(val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if(val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		
		public DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if(val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		
		public string ID
		{
			get
			{
				object val = storage["ID"];
				if(val == null || val == System.DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// The interface's one-argument import goes to the base class overload rather than
			// straight to the two-argument override above.
			base.ImportData(data);
		}
	}
}
