/*
 * Wraps one schema-described record in typed properties and tracks which of its fields change,
 * then wraps an XmlSequence of a related record type as a typed, one-based list. The record keeps
 * every value, plus the bookkeeping keys "___ChangeStatus" and "___ChangedFields", in one storage
 * object. Each property setter writes its value and then calls ChangedField, and GetChanges later
 * copies only those recorded fields into a fresh record. Nested helper types turn field names into
 * query field references and equality predicate text. The sequence marks items New, Modified or
 * Deleted as they are added, set or removed, and its GetChanges gathers per-item change records.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated()]
    
	[System.Xml.Serialization.XmlType(Namespace ="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName = "FieldDefinitionTypeServicesActionsPrepareScript")]
	public class FieldDefinitionTypeServicesActionsPrepareScript : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionTypeServicesActionsPrepareScript
	{
		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable whose keys are the names of
		/// fields set since creation or import.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;

		/// <summary>
		/// Assigned only by the constructor that takes an application repository; the other
		/// constructors leave it null.
		/// </summary>
		private IQueryEngineHost host;
		/// <summary>
		/// Filled only by ImportData, with each schema field that had non-null data in the imported
		/// source; property setters never add to it, so IsPresent reports what was imported, not
		/// what was assigned.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new Hashtable();

		public FieldDefinitionTypeServicesActionsPrepareScript(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");

			this.SchemaElementName = "FieldDefinitionTypeServicesActionsPrepareScript";
			App = app;
		}

		public FieldDefinitionTypeServicesActionsPrepareScript(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

        public FieldDefinitionTypeServicesActionsPrepareScript() { }

        public FieldDefinitionTypeServicesActionsPrepareScript(IDataSource source) : this(source, true) { }

        /// <summary>
        /// ImportData runs before Schema and SchemaElementName are assigned, so in copy mode the
        /// new storage first takes them from the empty XmlInfoSet, and the two lines after the
        /// import then set them from the source.
        /// </summary>
        public FieldDefinitionTypeServicesActionsPrepareScript(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
           this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

		/// <summary>
		/// Builds a new record with the same schema and element, sets ChangesOnly on it and copies
		/// in only the values whose names are in the changed-fields table. If the status is None,
		/// or no table exists, the result holds no field values. For example, after only Script is
		/// set, the result carries Script alone. The change status itself is not copied.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScript GetChanges()
		{
			FieldDefinitionTypeServicesActionsPrepareScript retVal = new FieldDefinitionTypeServicesActionsPrepareScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			retVal.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.None)
			{
				return retVal;
			}
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string fName in changedFields.Keys)
				{
					retVal.storage[fName] = storage[fName];
				}
				return retVal;
			}
			//No changes
			return retVal;
		}

		/// <summary>
		/// Kept in storage rather than in a field, so it travels with whatever storage ImportData
		/// adopts; a record that was never marked reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.None;
				}
				return (ChangeStatus)storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}

		/// <summary>
		/// Converts the field to its name through BaseField's implicit string operator, so a null
		/// field throws NullReferenceException.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Resolves the schema by its namespace string on every call; GetFieldDef then narrows to
		/// one field of the same element.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return (app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsPrepareScript"));
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return (app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionTypeServicesActionsPrepareScript").FindField(fieldName));
		}

		/// <summary>
		/// The source must be an IDataSourceNode, or InvalidCastException is thrown before storage
		/// changes. With copyData the values go into a new XmlInfoSet that is given this record's
		/// current schema and element name, and ChangedFieldsID is passed along to that import.
		/// Without it the source object itself becomes storage, so later setters write straight
		/// into it. The field walk uses the source's own schema type in either mode.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			IDataSourceNode node = data as IDataSourceNode;
			if (node == null)
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet newstorage = new XmlInfoSet();
				newstorage.Schema = this.Schema;
				newstorage.SchemaElementName = this.SchemaElementName;
				newstorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newstorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			ZenriNex.Schema.ComplexType ct = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
			foreach (ZenriNex.Schema.ElementField ef in ct.Fields.Values)
			{
				// Only non-null child data counts, so a field present in the schema but absent
				// from the source is not marked initialized.
				if (data.GetChildData(ef.Name) != null)
				{
					this.initializedFields[ef.Name] = true;
				}
			}

		}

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

		/// <summary>
		/// Any call sets the status to Modified, even if the value written equals the old one. The
		/// table is created lazily when the slot is null or DBNull. Repeated calls for the same
		/// name just overwrite the key, so each field appears once.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}


	

		/// <summary>
		/// Returns a new services object bound to the repository's host on each call; no instance
		/// is cached.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScriptTypeServices Services(IApplicationRepository app)
		{
			return new FieldDefinitionTypeServicesActionsPrepareScriptTypeServices(app.Host);
		}


        public string Script
        {
            get
            {
                // A null or DBNull slot reads as an empty string, so an unset Script and an empty
                // one look the same to callers.
                object o = this.storage["Script"];
                if (o == null || o == DBNull.Value)
                {
                    return "";
                }
                return (string)o;
            }
            set
            {
				// The value is stored before ChangedField runs, so the changed-fields table only
				// ever names fields that hold a written value.
				this.storage["Script"] = value;
				this.ChangedField("Script");
            }
        }
        public string _CreatedBy
        {
            get
            {
                object o = this.storage["_CreatedBy"];
                if (o == null || o == DBNull.Value)
                {
                    return "";
                }
                return (string)o;
            }
            set
            {
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
            }
        }
        public DateTime _CreatedDate
        {
            get
            {
                // A missing value reads as Utility.NullDate instead of throwing on the unboxing
                // cast below.
                object o = this.storage["_CreatedDate"];
                if (o == null || o == DBNull.Value)
                {
                    return Utility.NullDate;
                }
                return (DateTime)o;
            }
            set
            {
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
            }
        }
        public string _ModifiedBy
        {
            get
            {
                object o = this.storage["_ModifiedBy"];
                if (o == null || o == DBNull.Value)
                {
                    return "";
                }
                return (string)o;
            }
            set
            {
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
            }
        }
        public DateTime _ModifiedDate
        {
            get
            {
                object o = this.storage["_ModifiedDate"];
                if (o == null || o == DBNull.Value)
                {
                    return Utility.NullDate;
                }
                return (DateTime)o;
            }
            set
            {
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
            }
        }
        public string ID
        {
            get
            {
                object o = this.storage["ID"];
                if (o == null || o == DBNull.Value)
                {
                    return "";
                }
                return (string)o;
            }
            set
            {
				this.storage["ID"] = value;
				this.ChangedField("ID");
            }
        }
       void ISupportsSaxda.ImportData(IDataSource data)
        {
			 this.ImportData(data);
        }





        [CeliumGenerated()]
        public class QueryRequest : QuerySource.QueryRequestDetails
        {
            /// <summary>
            /// Copies the existing Fields array into a list, appends one reference, and replaces
            /// the array, so a null Fields starts empty and repeated fields are kept as duplicates.
            /// For example, two calls on an empty request leave a two-element array in call order.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                List<FieldReference> list = (this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields));
                FieldReference fref = new FieldReference(((string)field));
                fref.AggregateType = aggType;
                list.Add(fref);
                this.Fields = list.ToArray();
            }
        }

        [CeliumGenerated()]
        public class BaseField
        {
            private string field;

            public BaseField(string field)
            {
                this.field = field;
            }

            /// <summary>
            /// Lets a field object be passed wherever a field name string is expected. A null
            /// BaseField throws NullReferenceException here.
            /// </summary>
            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }

        [CeliumGenerated()]
        public class ScriptField : BaseField
        { public ScriptField(string a) : base(a) { } }
        [CeliumGenerated()]
        public class _CreatedByField : BaseField
        { public _CreatedByField(string a) : base(a) { } }
        [CeliumGenerated()]
        public class _CreatedDateField : BaseField
        { public _CreatedDateField(string a) : base(a) { } }
        [CeliumGenerated()]
        public class _ModifiedByField : BaseField
        { public _ModifiedByField(string a) : base(a) { } }
        [CeliumGenerated()]
        public class _ModifiedDateField : BaseField
        { public _ModifiedDateField(string a) : base(a) { } }
        [CeliumGenerated()]
        public class IDField : BaseField
        { public IDField(string a) : base(a) { } }

        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated()]
        public class Pred
        {
            /// <summary>
            /// Produces text of the form name, space, equals sign, then the value in double quotes;
            /// for example ID("42") gives ID ="42". The value is inserted as it is, and a null
            /// string throws NullReferenceException on ToString.
            /// </summary>
            public static Predicate Script(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "Script =" + q + val.ToString() + q;
                return pred;
            }

            public static Predicate _CreatedBy(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_CreatedBy =" + q + val.ToString() + q;
                return pred;
            }

            public static Predicate _CreatedDate(DateTime val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                // The date is formatted by DateTime.ToString() with the current culture, so the
                // predicate text depends on the thread's culture settings.
                pred.Text = "_CreatedDate =" + q + val.ToString() + q;
                return pred;
            }

            public static Predicate _ModifiedBy(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedBy =" + q + val.ToString() + q;
                return pred;
            }

            public static Predicate _ModifiedDate(DateTime val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "_ModifiedDate =" + q + val.ToString() + q;
                return pred;
            }

            public static Predicate ID(string val)
            {
                string q = "\"";
                Predicate pred = new Predicate();
                pred.Text = "ID =" + q + val.ToString() + q;
                return pred;
            }
        }

        [CeliumGenerated()]
        public class Fields {
            /// <summary>
            /// Shared static instances whose names match the storage keys used by the properties
            /// above, so they can be passed to AddField, Sort or Find.
            /// </summary>
            public static ScriptField Script = new ScriptField("Script");
            public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
            public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
            public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
            public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
            public static IDField ID = new IDField("ID");
        }

    }
    [CeliumGenerated()]
	public class FieldDefinitionTypeServicesActionsInlineScriptTypeServices
	{
		private IQueryEngineHost host;

		/// <summary>
		/// Returns a new instance on each call, bound to the application's host.
		/// </summary>
		public static FieldDefinitionTypeServicesActionsInlineScriptTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionTypeServicesActionsInlineScriptTypeServices(app.Host);
		}

		public FieldDefinitionTypeServicesActionsInlineScriptTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
   

    [CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace ="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName = "FieldDefinitionTypeServicesActionsInlineScript")]
	public class FieldDefinitionTypeServicesActionsInlineScriptSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;
		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence, so callers must check
		/// the result before use.
		/// </summary>
		public static implicit operator FieldDefinitionTypeServicesActionsInlineScriptSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			FieldDefinitionTypeServicesActionsInlineScriptSequence ret = new FieldDefinitionTypeServicesActionsInlineScriptSequence();
			ret.AddArray(arr);
			return ret;
		}

		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(FieldDefinitionTypeServicesActionsInlineScript);
		}

		public FieldDefinitionTypeServicesActionsInlineScriptSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionTypeServicesActionsInlineScript";
		}
       
		public FieldDefinitionTypeServicesActionsInlineScriptSequence()
		{
			sequence = new XmlSequence();
		}

		public FieldDefinitionTypeServicesActionsInlineScriptSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		/// <summary>
		/// The two-argument form relies on ImportData to assign the sequence field; no empty
		/// sequence is created beforehand.
		/// </summary>
		public FieldDefinitionTypeServicesActionsInlineScriptSequence(IDataSource source) : this(source, true) {}

		public FieldDefinitionTypeServicesActionsInlineScriptSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

        public void Sort(bool ascDesc, FieldDefinitionTypeServicesActionsInlineScript.BaseField field)
        {
            // Passes a two-element array, the direction flag followed by the field name, to the
            // base Sort.
            base.Sort(new object[] { ascDesc, (string)field });
        }
        public int Count
		{
			get
			{
				return sequence.Count;
			}
		}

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
			this.ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-item XmlSequence, so both nodes and sequences
		/// are accepted. With copy, anything that is not a sequence throws InvalidCastException.
		/// Without copy the source is adopted as is, and later Add or Remove calls change the
		/// caller's sequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[]{(data as IDataSourceNode)});
			}
			if (copy)
			{
				IDataSourceSequence seq = data as IDataSourceSequence;
				if (seq == null)
				{
					throw new InvalidCastException();
				}
				XmlSequence newseq = new XmlSequence(false);
				newseq.ImportData(data as IDataSourceSequence);
				sequence = newseq;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The index is one-based: index 1 reads sequence[0]. Reading builds a new record over the
		/// stored item each time, passing false as the second argument. Setting marks the value
		/// Modified before its exported data replaces the slot.
		/// </summary>
		public FieldDefinitionTypeServicesActionsInlineScript this[int index]
		{
			get
			{
				FieldDefinitionTypeServicesActionsInlineScript FieldDefinitionTypeServicesActionsInlineScript = new FieldDefinitionTypeServicesActionsInlineScript((sequence[index - 1] as IDataSource),false);
				return FieldDefinitionTypeServicesActionsInlineScript;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(FieldDefinitionTypeServicesActionsInlineScript item)
		{
			// The status is set before ExportData, so the stored data carries the New mark.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Looks up by field name and value; a miss yields null.
		/// </summary>
		public FieldDefinitionTypeServicesActionsInlineScript Find(FieldDefinitionTypeServicesActionsInlineScript.BaseField field, Object val)
		{
			IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
			if (node == null)
				return null;
			return new FieldDefinitionTypeServicesActionsInlineScript(node, false);
		}

		/// <summary>
		/// The position is passed straight to the sequence, without the one-based shift that the
		/// indexer applies.
		/// </summary>
		public void Insert(int position, FieldDefinitionTypeServicesActionsInlineScript item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(FieldDefinitionTypeServicesActionsInlineScript item)
		{
			// The item is marked Deleted before its exported data is passed to the sequence's
			// Remove.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(FieldDefinitionTypeServicesActionsInlineScript item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Wraps each node with the one-argument constructor and keeps the GetChanges result of
		/// every item whose status is not None. Because retVal.Add is used, each collected change
		/// record is marked New as it is appended. With no changed items the result is an empty
		/// sequence, not null.
		/// </summary>
		public FieldDefinitionTypeServicesActionsInlineScriptSequence GetChanges()
		{
			FieldDefinitionTypeServicesActionsInlineScriptSequence retVal = new FieldDefinitionTypeServicesActionsInlineScriptSequence();
			retVal.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				FieldDefinitionTypeServicesActionsInlineScript FieldDefinitionTypeServicesActionsInlineScript = new FieldDefinitionTypeServicesActionsInlineScript(node);
				if (FieldDefinitionTypeServicesActionsInlineScript.ChangeStatus != ChangeStatus.None)
				{
					retVal.Add(FieldDefinitionTypeServicesActionsInlineScript.GetChanges());
				}
			}

			return retVal;
		}
		
	}
    
}
