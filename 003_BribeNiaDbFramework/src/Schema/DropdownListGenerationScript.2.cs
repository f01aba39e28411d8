/*
 * Wraps a record and a list of records described by a schema in typed objects backed by XML
 * storage. DropdownListGenerationScript keeps its field values in an XmlInfoSet keyed by field
 * name. Each typed setter writes the value and then calls ChangedField, which marks the record
 * MODIFIED and records the field name in a hashtable kept inside that same storage, so GetChanges
 * can later copy just those fields into a fresh record. Field objects, predicate builders and
 * query helpers let callers name fields as typed values that convert to strings.
 * DropdownListSequence wraps an XmlSequence of DropdownList nodes, indexes it from one, and stamps
 * each item's change status when it is added, inserted, replaced or removed; its GetChanges keeps
 * only records whose status is not UNMODIFIED.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZenriNex;
using static ZenriNex.QuerySource;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Xml.Serialization;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownListGenerationScript")]
	public class DropdownListGenerationScript : BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, IDropdownListGenerationScript
    {
        /// <summary>
        /// Reserved storage key holding the hashtable of changed field names; it sits beside the
        /// real field values, and ImportData also passes it on to XmlInfoSet.ImportData.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// GetChanges sets this on the copy it returns, to mark that copy as holding only changed
        /// fields.
        /// </summary>
        public bool ChangesOnly = false;
		
		
		/// <summary>
		/// Set only by the constructor that takes an application repository; the other constructors
		/// leave it null.
		/// </summary>
		IQueryEngineHost host;
		/// <summary>
		/// Names of fields found in imported data. It is filled only by ImportData(IDataSource,
		/// bool), so IsPresent is false for every field on an object built another way or filled
		/// through the setters.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		
		
		
		
		/// <summary>
		/// Storage must exist before Schema is assigned, because the Schema setter writes into
		/// storage; the schema is looked up on the host by the fixed namespace id.
		/// </summary>
		public DropdownListGenerationScript(ZenriNex.IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "DropdownListGenerationScript";
			this.App = app;
		}
		
		
		/// <summary>
		/// Takes the element name from the complex type; host and App stay unset.
		/// </summary>
		public DropdownListGenerationScript(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		
		
		public DropdownListGenerationScript()
		{
		}

        public DropdownListGenerationScript(IDataSource source)
			: this(source, true)
		{
			
		}

        /// <summary>
        /// The source must be both an IDataSourceNode and an IProvidesSchema. Schema and element
        /// name are copied from the source after the import, replacing whatever ImportData stamped
        /// on the new storage.
        /// </summary>
        public DropdownListGenerationScript(IDataSource source, bool copy)
        {
            this.storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = (source as IProvidesSchema).Schema;
            this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
        }

        /// <summary>
        /// Builds an empty record of the same schema and copies into it only the fields named in
        /// the changed-fields table. For example, after setting Script and ID the result holds just
        /// those two values. Neither the status nor the table is copied, so the result itself reads
        /// as UNMODIFIED.
        /// </summary>
        public DropdownListGenerationScript GetChanges()
        {
            DropdownListGenerationScript result = new DropdownListGenerationScript(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            result.ChangesOnly = true;
            if (ChangeStatus == ChangeStatus.UNMODIFIED)
            {
                return result;
            }

            // A record whose status was set directly, such as NEW from a sequence's Add, has no
            // changed-fields table and yields an empty result.
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                foreach (string item in changedFields.Keys)
                {
                    result.storage[item] = storage[item];
                }
                return result;

            }
            return result;
        }
        /// <summary>
        /// Stored in storage under a reserved key so it travels with the exported data; a missing
        /// key means UNMODIFIED.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus")) return ChangeStatus.UNMODIFIED;
                return (ChangeStatus)storage["___ChangeStatus"];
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

        #region Schema Metadata
		/// <summary>
		/// The field object becomes its name through BaseField's implicit string conversion.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)(field));
		}
		
		
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		
		
		#endregion
		#region Query System
		
		
		[CeliumGenerated()]
		public class QueryRequest : QueryRequestDetails
		{
			
			/// <summary>
			/// Copies the current Fields array into a list, appends the new reference with its
			/// aggregate and stores a new array, so each call grows Fields by one; a null Fields
			/// starts an empty list.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> fields;
				if ((this.Fields == null))
				{
					fields = new List<FieldReference>();
				}
				else
				{
					fields = new List<FieldReference>(this.Fields);
				}
				FieldReference newField = new FieldReference((string)(field));
				newField.AggregateType = aggType;
				fields.Add(newField);
				this.Fields = fields.ToArray();
			}
		}
		
		
		#endregion
		
		
		[CeliumGenerated()]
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
		
		
		[CeliumGenerated()]
		public class ScriptField : BaseField
		{
			
			
			public ScriptField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			
			
			public _CreatedByField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			
			
			public _CreatedDateField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			
			
			public _ModifiedByField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			
			
			public _ModifiedDateField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			
			
			public IDField(string a) : 
					base(a)
			{
			}
		}
		
		
		[CeliumGenerated()]
		public class Predicate
		{
			
			public string Text;
		}
		
		
		[CeliumGenerated()]
		public class Pred
		{
			
			
			public static Predicate Script(string val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "Script =" + quote + val.ToString() + quote;
				return result;
			}
			
			
			public static Predicate _CreatedBy(string val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return result;
			}
			
			
			/// <summary>
			/// The date is written with DateTime.ToString(), so its text follows the current
			/// culture's format.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return result;
			}
			
			
			public static Predicate _ModifiedBy(string val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return result;
			}
			
			
			public static Predicate _ModifiedDate(DateTime val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return result;
			}
			
			
			public static Predicate ID(string val)
			{
				string quote = "\"";
				DropdownListGenerationScript.Predicate result = new DropdownListGenerationScript.Predicate();
				result.Text = "ID =" + quote + val.ToString() + quote;
				return result;
			}
		}
		
		
		[CeliumGenerated()]
		public class Fields
		{
			
			
			public static ScriptField Script = new ScriptField("Script");

			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");

			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");

			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");

			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");

			public static IDField ID = new IDField("ID");
		}
        /// <summary>
        /// Looks the schema and element up on the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownListGenerationScript");
        }
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownListGenerationScript").FindField(fieldName);
        }
	
		
		#region Data Manipulation
		/// <summary>
		/// Only node data is accepted; anything else throws InvalidCastException. With copyData the
		/// values go into a new XmlInfoSet. Without it the source object itself becomes storage, so
		/// later setter calls write straight into the caller's data.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (! (data is IDataSourceNode ))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet xis = new XmlInfoSet();
				xis.Schema = this.Schema;
				xis.SchemaElementName = this.SchemaElementName;
				xis.ImportData(data as IDataSourceNode, DropdownListGenerationScript.ChangedFieldsID);
				storage = xis;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}
			// Record which fields are present
            foreach (ZenriNex.Schema.ElementField fld in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
                if (data.GetChildData(fld.Name) != null)
				{
					initializedFields[fld.Name] = true;
				}
			}
		}
		
		
		#endregion
		#region Sax Class Overloads
		/// <summary>
		/// Schema and element name live on storage rather than on this object, so replacing storage
		/// in ImportData also replaces them.
		/// </summary>
		public override ZenriNex.Schema Schema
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
		/// Sets the status to MODIFIED even when it was NEW, so a record added to a sequence
		/// changes status on its next setter call. The changed-fields table is created when it is
		/// missing or DBNull.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.MODIFIED;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}
			Hashtable changedFld = (Hashtable)storage[ChangedFieldsID];
			changedFld[fieldName] = true;
		}
		#endregion

        #region Custom Functions
        /// <summary>
        /// Builds a new services object on each call, bound to the given application's host.
        /// </summary>
        public DropdownListGenerationScriptTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new DropdownListGenerationScriptTypeServices(app.Host);
        }
        #endregion

        #region Field Accessors
        #region Script
        /// <summary>
        /// A null or DBNull value is returned as an empty string, so a missing value and an empty
        /// one read the same. The setter records a change even when the value is unchanged.
        /// </summary>
        public string Script
        {
            get
            {
                object val = storage["Script"];
                if (val == null || val == DBNull.Value)
                {
                    return "";
                }
                else
                {
                    string result = (string)val;
                    return result;
                }
            }
            set
            {
                storage["Script"] = value;
                ChangedField("Script");
            }
        }
        #endregion
        #region _CreatedBy
        public string _CreatedBy
        {
            get
            {
                object val = storage["_CreatedBy"];
                if (val == null || val == DBNull.Value)
                {
                    return "";
                }
                else
                {
                    string result = (string)val;
                    return result;
                }
            }
            set
            {
                storage["_CreatedBy"] = value;
                ChangedField("_CreatedBy");
            }
        }
        #endregion
        #region _CreatedDate
        /// <summary>
        /// A missing date reads as Utility.NullDate rather than throwing on the cast.
        /// </summary>
        public DateTime _CreatedDate
        {
            get
            {
                object val = storage["_CreatedDate"];
                if (val == null || val == DBNull.Value)
                {
                    return Utility.NullDate;
                }
                else
                {
                    DateTime result = (DateTime)val;
                    return result;
                }
            }
            set
            {
                storage["_CreatedDate"] = value;
                ChangedField("_CreatedDate");
            }
        }
        #endregion
        #region _ModifiedBy
        public string _ModifiedBy
        {
            get
            {
                object val = storage["_ModifiedBy"];
                if (val == null || val == DBNull.Value)
                {
                    return "";
                }
                else
                {
                    string result = (string)val;
                    return result;
                }
            }
            set
            {
                storage["_ModifiedBy"] = value;
                ChangedField("_ModifiedBy");
            }
        }
        #endregion
        #region _ModifiedDate
        public DateTime _ModifiedDate
        {
            get
            {
                object val = storage["_ModifiedDate"];
                if (val == null || val == DBNull.Value)
                {
                    return Utility.NullDate;
                }
                else
                {
                    DateTime result = (DateTime)val;
                    return result;
                }
            }
            set
            {
                storage["_ModifiedDate"] = value;
                ChangedField("_ModifiedDate");
            }
        }
        #endregion
        #region ID
        public string ID
        {
            get
            {
                object val = storage["ID"];
                if (val == null || val == DBNull.Value)
                {
                    return "";
                }
                else
                {
                    string result = (string)val;
                    return result;
                }
            }
            set
            {
                storage["ID"] = value;
                ChangedField("ID");
            }
        }
        #endregion
        #endregion

        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
	}
	
	[CeliumGenerated()]
	public class DropdownListTypeServices
	{
		
		IQueryEngineHost host;
		
		
		/// <summary>
		/// Returns a new instance on each call; nothing is shared between calls.
		/// </summary>
		public static DropdownListTypeServices Instance(AppObjects app)
		{
			DropdownListTypeServices result = new DropdownListTypeServices(app.Host);
			return result;
		}
		
		
		public DropdownListTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
    [CeliumGenerated()]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "DropdownList")]
    public class DropdownListSequence
        : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        /// <summary>
        /// Backing list of record nodes; the Schema and SchemaElementName properties read and write
        /// through it.
        /// </summary>
        XmlSequence sequence;
        public bool ChangesOnly;

        public DropdownListSequence(ZenriNex.IApplicationRepository app)
        {
            this.sequence = new XmlSequence();
            IQueryEngineHost host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "DropdownList";
        }

        public DropdownListSequence()
        {
            sequence = new XmlSequence();
        }

        /// <summary>
        /// Wraps the given sequence as a collection for a new XmlSequence; no schema is set here.
        /// </summary>
        public DropdownListSequence(IDataSourceSequence seq)
        {
            sequence = new XmlSequence((ICollection)seq);
        }

        public DropdownListSequence(IDataSource source) : this(source, true) { }

        /// <summary>
        /// Schema and element name come from the imported sequence rather than being set here.
        /// </summary>
        public DropdownListSequence(IDataSource source, bool copy)
        {
            ImportData(source, copy);
        }

        public override XmlSequence GetSequence()
        {
            return sequence;
        }

        public override Type GetNodeType()
        {
            return typeof(DropdownList);
        }


        /// <summary>
        /// Passes the direction flag and the field's name to the base Sort as a two-element object
        /// array.
        /// </summary>
        public void Sort(bool ascDesc, DropdownList.BaseField field)
        {
            base.Sort(new object[] { ascDesc, (string)field });
        }

        public int Count
        {
            get
            {
                return sequence.Count;
            }
        }

        /// <summary>
        /// A null or empty array converts to null, not to an empty sequence.
        /// </summary>
        public static implicit operator DropdownListSequence(Array arr)
        {
            if (arr == null || arr.Length == 0) return null;
            DropdownListSequence a = new DropdownListSequence();
            a.AddArray(arr);
            return a;
        }

        IDataSource ISupportsSaxda.ExportData()
        {
            return (IDataSource)sequence;
        }

        public override IDataSourceSequence ExportData()
        {
            return sequence;
        }

        /// <summary>
        /// Imports data from another source into this
        /// </summary>
        /// <param name="data">Data to import from</param>
        public void ImportData(IDataSource data)
        {
            ImportData(data, true);
        }
        /// <summary>
        /// A single node is first wrapped in a one-element sequence so both branches handle a
        /// sequence. Copying then requires an IDataSourceSequence; without copying, the given
        /// object is cast and shared directly.
        /// </summary>
        public void ImportData(IDataSource data, bool copy)
        {
            if (data is IDataSourceNode)
            {
                data = new XmlSequence(false, (ICollection)new object[] { data });
            }
            if (copy)
            {
                if (! (data is IDataSourceSequence))
                {
                    throw new InvalidCastException();
                }
                XmlSequence xis = new XmlSequence(false);
                xis.ImportData(data as IDataSourceSequence);
                sequence = xis;
            }
            else
            {
                this.sequence = (XmlSequence)data;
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
                return this.sequence.SchemaElementName;
            }
            set
            {
                this.sequence.SchemaElementName = value;
            }
        }

        /// <summary>
        /// One-based: index 1 reads sequence[0]. The getter wraps the stored node without copying,
        /// so edits to the returned record change the sequence. The setter marks the value MODIFIED
        /// before storing it.
        /// </summary>
        public DropdownList this[int index]
        {
            get
            {
                DropdownList toReturn = new DropdownList(sequence[index - 1] as IDataSource, false);
                return toReturn;
            }
            set
            {
                value.ChangeStatus = ChangeStatus.MODIFIED;
                sequence[index - 1] = value.ExportData();
            }
        }

        /// <summary>
        /// Stamps the item NEW before storing its exported data, so GetChanges will pick it up.
        /// </summary>
        public void Add(DropdownList item)
        {
            item.ChangeStatus = ChangeStatus.NEW;
            sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no node matches the field and value.
        /// </summary>
        public DropdownList Find(DropdownList.BaseField field, object val)
        {
            IDataSourceNode dsn = sequence.Find(field, val) as IDataSourceNode;
            if (dsn == null)
            { return null; }
            return new DropdownList(dsn, false);
        }

        /// <summary>
        /// The position goes straight to XmlSequence, without the one-based shift the indexer
        /// applies.
        /// </summary>
        public void Insert(int position, DropdownList item)
        {
            item.ChangeStatus = ChangeStatus.NEW;
            sequence.Insert(position, item.ExportData());
        }

        /// <summary>
        /// The DELETED status is written to the item's own data, which is then taken out of this
        /// sequence, so this sequence's GetChanges no longer sees it.
        /// </summary>
        public void Remove(DropdownList item)
        {
            item.ChangeStatus = ChangeStatus.DELETED;
            sequence.Remove(item.ExportData());
        }

        /// <summary>
        /// Returns the position as XmlSequence reports it, again without the indexer's one-based
        /// shift.
        /// </summary>
        public int IndexOf(DropdownList item)
        {
            return sequence.IndexOf(item.ExportData());
        }

        /// <summary>
        /// Returns a DropdownListSequence containing only differences from this sequence
        /// </summary>
        public DropdownListSequence GetChanges()
        {
            // Each node is wrapped as a DropdownList, and every record whose status is not
            // UNMODIFIED contributes its GetChanges result. Adding that result through Add stamps
            // it NEW in the returned sequence.
            DropdownListSequence result = new DropdownListSequence();
            result.ChangesOnly = true;
            foreach (IDataSourceNode idsn in sequence)
            {
                DropdownList raw = new DropdownList(idsn);
                if (raw.ChangeStatus != ChangeStatus.UNMODIFIED) result.Add((DropdownList)raw.GetChanges());
            }
            return result;
        }

    }
}
