/*
 * Wraps one record of six fields in a keyed XML info set and tracks which fields were edited. The
 * class also exposes static field names, a query request builder and predicate helpers for
 * querying such records. Each property setter stores its value and then calls ChangedField.
 * ChangedField marks the record Changed and adds the field name to a table held inside the same
 * info set under a reserved key. GetChanges reads that table to build a copy holding only the
 * edited values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema {
    using Radeo.Utilities;
    using ComplexType = ZenriNex.Schema.ComplexType;
    using ElementField = ZenriNex.Schema.ElementField;
    [ZenriNex.CeliumGenerated, XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFiltersDefaultIfRoles")]
    public class FieldDefinitionFiltersDefaultIfRoles : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda , Interfaces.IFieldDefinitionFiltersDefaultIfRoles 
    {
		/// <summary>
		/// Reserved storage key under which ChangedField keeps a Hashtable of edited field names;
		/// the copying import passes it to the info set as well.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
    	/// <summary>
    	/// Set to true on the partial copy that GetChanges returns; nothing in this class reads it.
    	/// </summary>
    	public bool ChangesOnly;
		private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of fields that had non-null child data at import time, filled only by ImportData
        /// and read by IsPresent; property setters do not add to it.
        /// </summary>
        private Hashtable initializedFields = new Hashtable();
    	public FieldDefinitionFiltersDefaultIfRoles(ZenriNex.IApplicationRepository app)
        {
            // The info set must exist before the next lines, because the Schema and
            // SchemaElementName setters write through to it.
            storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            SchemaElementName = "FieldDefinitionFiltersDefaultIfRoles";
			App = app;
        }
		public FieldDefinitionFiltersDefaultIfRoles(ZenriNex.Schema schema,ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		public FieldDefinitionFiltersDefaultIfRoles()
		{
		}
        public FieldDefinitionFiltersDefaultIfRoles(ZenriNex.IDataSource source)
            : this(source, true)
        {
        }

        /// <summary>
        /// With copy true the record gets its own info set; with false it shares the source's info
        /// set, so later edits are visible through the source.
        /// </summary>
        public FieldDefinitionFiltersDefaultIfRoles(ZenriNex.IDataSource source, bool copy)
        {
            storage = new ZenriNex.XmlInfoSet();
            ImportData(source, copy);
            // Schema and element name are taken from the source after the import, replacing
            // whatever the new info set held.
            Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        public FieldDefinitionFiltersDefaultIfRoles GetChanges()
        {
            // The copy is built from the same schema element, so it has a fresh, empty info set.
            FieldDefinitionFiltersDefaultIfRoles retval = new FieldDefinitionFiltersDefaultIfRoles(Schema, Schema.FindElement(SchemaElementName));
            retval.ChangesOnly = true;
            // An unchanged record yields the empty copy. A changed record with no table under the
            // reserved key, such as one whose status was set directly, also yields an empty copy.
            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
                return retval;
            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
                // Only the listed field values are copied; the ___ChangeStatus entry and the
                // changed-field table itself are not.
                foreach (string f in changedFields.Keys)
                    retval.storage[f] = storage[f];
                return retval;
            }
            return retval;

        }

        public ZenriNex.ChangeStatus ChangeStatus
        {
            get
            {
                // A record whose status was never set counts as Unchanged.
                if (!storage.Contains("___ChangeStatus"))
                    return ZenriNex.ChangeStatus.Unchanged;
                else
                    return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Goes through BaseField's implicit string conversion, so it checks the same name set as
        /// the string overload.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        public static ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFiltersDefaultIfRoles");
        }
        public static ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFiltersDefaultIfRoles").FindField(fieldName);
        }

        /// <summary>
        /// Fails with InvalidCastException unless the data is a single node.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
                throw new InvalidCastException();
            // The copy gets a new info set carrying this object's current schema and element name
            // before the node is imported into it.
            if (copyData)
            {
                ZenriNex.XmlInfoSet xis = new ZenriNex.XmlInfoSet();
                xis.Schema = Schema;
                xis.SchemaElementName = SchemaElementName;
                xis.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                storage = xis;
            }
            else
                storage = (ZenriNex.XmlInfoSet)data;
            // Walks every field declared for the source's own schema element and records only
            // those that the source holds with non-null data.
            foreach (ElementField f in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(f.Name) != null)
                    initializedFields[f.Name] = true;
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

        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            // The table is created lazily on the first edit, whether the reserved key is missing
            // or holds DBNull.
            if ((storage[ChangedFieldsID] == DBNull.Value) || (storage[ChangedFieldsID] == null))
	            storage[ChangedFieldsID] = new Hashtable();
            Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
            changedFields[fieldName] = true;
        }

public FieldDefinitionFiltersDefaultIfRolesTypeServices Services(ZenriNex.IApplicationRepository app)
{
	// Each call creates a new services object bound to the application's host.
	return new FieldDefinitionFiltersDefaultIfRolesTypeServices(app.Host);
}

		public string Role
		{
			get
			{
				object retval = storage["Role"];
				// Missing or DBNull values read as an empty string. The same pattern is used by
				// the other string properties, while the date properties fall back to
				// Utility.NullDate.
				return retval == DBNull.Value || retval==null? "" : (string)retval;
			}
			set
			{
				storage["Role"] = value;
				// Marks the field as changed even when the new value equals the old one.
				ChangedField("Role");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object retval = storage["_CreatedBy"];
				return retval == DBNull.Value || retval==null? "" : (string)retval;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object retval = storage["_CreatedDate"];
				return retval == DBNull.Value || retval==null? Radeo.Utilities.Utility.NullDate : (System.DateTime)retval;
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
				object retval = storage["_ModifiedBy"];
				return retval == DBNull.Value || retval==null? "" : (string)retval;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object retval = storage["_ModifiedDate"];
				return retval == DBNull.Value || retval==null? Radeo.Utilities.Utility.NullDate : (System.DateTime)retval;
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
				object retval = storage["ID"];
				return retval == DBNull.Value || retval==null? "" : (string)retval;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

        [ZenriNex.CeliumGenerated]
	    public class QueryRequest
		    : ZenriNex.QuerySource.QueryRequestDetails
	    {
    		public void AddField(BaseField field, ZenriNex.AggregateType aggType)
	    	{
                // Fields is copied into a list and replaced with a new array, so a request with
                // two field references ends with three; a null Fields starts from an empty list.
                List<ZenriNex.FieldReference> temp = Fields == null?
                    new List<ZenriNex.FieldReference>():
                    new List<ZenriNex.FieldReference>(Fields);
	    		ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);
	    		fr.AggregateType = aggType;
	    		temp.Add(fr);
                Fields = temp.ToArray();
	    	}
	    }
	    [ZenriNex.CeliumGenerated]
	    public class BaseField
	    {
		    /// <summary>
		    /// Column name that the implicit conversion to string hands back.
		    /// </summary>
		    string field;
		    public BaseField(string field)
		    {
			    this.field = field;
		    }
		    /// <summary>
		    /// Lets a field object stand wherever a field name string is expected; a null BaseField
		    /// throws NullReferenceException here.
		    /// </summary>
		    public static implicit operator string(BaseField bf)
		    {
			    return bf.field;
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class RoleField
		    : BaseField
	    {
		    public RoleField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class _CreatedByField
		    : BaseField
	    {
		    public _CreatedByField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class _CreatedDateField
		    : BaseField
	    {
		    public _CreatedDateField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class _ModifiedByField
		    : BaseField
	    {
		    public _ModifiedByField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class _ModifiedDateField
		    : BaseField
	    {
		    public _ModifiedDateField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class IDField
		    : BaseField
	    {
		    public IDField(string a)
			    : base(a)
		    {
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class Predicate
	    {
		    public string Text;
	    }
	    [ZenriNex.CeliumGenerated]
	    public class Pred
	    {
		    public static Predicate Role(string val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    // Produces text of the form Role ="x" for the value x, with the value placed
			    // inside double quotes.
			    p.Text = "Role =" + quot + val.ToString() + quot;
			    return p;
		    }
		    public static Predicate _CreatedBy(string val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    p.Text = "_CreatedBy =" + quot + val.ToString() + quot;
			    return p;
		    }
		    public static Predicate _CreatedDate(System.DateTime val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    // The date is written with DateTime.ToString(), so the predicate text follows the
			    // current culture's default date and time format.
			    p.Text = "_CreatedDate =" + quot + val.ToString() + quot;
			    return p;
		    }
		    public static Predicate _ModifiedBy(string val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    p.Text = "_ModifiedBy =" + quot + val.ToString() + quot;
			    return p;
		    }
		    public static Predicate _ModifiedDate(System.DateTime val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    p.Text = "_ModifiedDate =" + quot + val.ToString() + quot;
			    return p;
		    }
		    public static Predicate ID(string val)
		    {
			    string quot = "\"";
			    Predicate p = new Predicate();
			    p.Text = "ID =" + quot + val.ToString() + quot;
			    return p;
		    }
	    }
	    [ZenriNex.CeliumGenerated]
	    public class Fields
	    {
		    /// <summary>
		    /// Shared instances whose names match the storage keys used by the properties above,
		    /// for use with IsPresent, AddField and Find.
		    /// </summary>
		    public static RoleField Role = new RoleField("Role");
		    public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		    public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		    public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		    public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		    public static IDField ID = new IDField("ID");
	    }
	}
    [ZenriNex.CeliumGenerated]
    public class FieldDefinitionFiltersTypeServices
    {
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Returns a new instance on each call rather than a cached one.
		/// </summary>
		public static FieldDefinitionFiltersTypeServices Instance(AppObjects app)
		{
			return new FieldDefinitionFiltersTypeServices(app.Host);
		}
		public FieldDefinitionFiltersTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
    }
}
