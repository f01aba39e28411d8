/*
 * Holds one FieldDefinitionFeaturesTreeChartOptions record in an XmlInfoSet and exposes its six
 * fields as typed properties. Every setter writes the value and then calls ChangedField.
 * ChangedField marks the record Updated and records the field name in a Hashtable kept in storage
 * under the ___ChangedFields key, next to the ___ChangeStatus entry. GetChanges uses that table to
 * build a copy holding only the changed fields. ImportData either copies or adopts a source node
 * and notes which schema fields arrived with data, which IsPresent reports. The nested Fields,
 * Pred and QueryRequest types supply field names, quoted filter text and field lists for queries.
 */
using System;
using ZenriNex;
using static ZenriNex.QuerySource;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
	[System.Xml.Serialization.XmlType(TypeName="FieldDefinitionFeaturesTreeChartOptions", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27"), CeliumGenerated]
	public class FieldDefinitionFeaturesTreeChartOptions : BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFeaturesTreeChartOptions
	{
		#region Class Initialization
		/// <summary>
		/// Set only by the IApplicationRepository constructor; the other constructors leave it
		/// null.
		/// </summary>
		private IQueryEngineHost host;

		/// <summary>
		/// Storage key of the Hashtable of changed field names; also passed to
		/// XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		public FieldDefinitionFeaturesTreeChartOptions(IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "FieldDefinitionFeaturesTreeChartOptions";
			this.App = app;
		}

		/// <summary>
		/// Used by GetChanges to build an empty record of the same element without an application
		/// reference.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unassigned, so Schema and the field properties depend on a later
		/// ImportData call to assign it.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptions()
		{
		}
		
		public FieldDefinitionFeaturesTreeChartOptions(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Schema and element name are read from the source after the import, so the source must
		/// implement IProvidesSchema or the casts yield null and these lines throw.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptions(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = (source as IProvidesSchema).Schema;
			this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		public bool ChangesOnly;
		
		/// <summary>
		/// An unchanged record yields an empty change object. Otherwise only fields named in the
		/// changed-fields table are copied: after setting FilterCondition and ID, the result holds
		/// just those two values. A changed status with no table, as when ChangeStatus is set
		/// directly, also yields an empty object.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptions GetChanges()
		{
			FieldDefinitionFeaturesTreeChartOptions changeObj = new FieldDefinitionFeaturesTreeChartOptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			changeObj.ChangesOnly = true;

			if (this.ChangeStatus == ZenriNex.ChangeStatus.None)
				return changeObj;

			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
				foreach (string field in changedFields.Keys)
					changeObj.storage[field] = this.storage[field];
				return changeObj;
			}

			return changeObj;
		}

		
		/// <summary>
		/// Kept in storage under ___ChangeStatus, so it travels with the data; a missing entry
		/// reads as None.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!this.storage.Contains("___ChangeStatus"))
					return ChangeStatus.None;
				else
					return (ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}


			
		


		#endregion

		#region Fields

		/// <summary>
		/// Names of schema fields that had non-null data in an imported source. Only ImportData
		/// fills it and it is never cleared, so names from earlier imports remain.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		
		/// <summary>
		/// Typed wrapper around a field name; the implicit string conversion lets any subclass be
		/// passed where a name is expected, as IsPresent does.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField (string field)
			{
				this.field = field;
			}
			
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		
		[CeliumGenerated]
		public class FilterConditionField : BaseField
		{
			public FilterConditionField (string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField (string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField (string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField (string a) : base (a) {}
		}
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField (string a) : base (a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField (string a) : base (a) {}
		}
		#endregion

	    /// <summary>
	    /// Reports whether an import brought data for the field, not whether a value was set
	    /// through a property, since setters do not add to initializedFields.
	    /// </summary>
	    public bool IsPresent(BaseField field)
	    {
	    	return this.IsPresent((string)field);
	    }

	    public bool IsPresent(string fieldName)
	    {
	    	return this.initializedFields.Contains(fieldName);
	    }
	    
#region Class Methods
			
#region QueryRequest

	    [CeliumGenerated]
	    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	    {
			/// <summary>
			/// Copies the current Fields array, or starts empty when it is null, then appends the
			/// new reference with its aggregate type and writes back a new array; with two fields
			/// present the result has three.
			/// </summary>
			public void AddField (BaseField field, AggregateType aggType)
			{ 
				var tempFields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				var newField = new FieldReference(field);
				newField.AggregateType = aggType;
				tempFields.Add(newField);
				this.Fields = tempFields.ToArray();
			}
			
	    }

#endregion
	    #region Predicates

	    [CeliumGenerated]
	    public class Predicate
	    {
			public string Text;
	    }

	    /// <summary>
	    /// Each method builds a Predicate whose Text is the field name, " =", and the value wrapped
	    /// in double quotes: Pred.ID("42") gives ID ="42". A null string argument throws at
	    /// val.ToString(), and DateTime values use the current culture's default ToString format.
	    /// </summary>
	    [CeliumGenerated]
	    public class Pred
	    {

	    	public static Predicate FilterCondition(string val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "FilterCondition =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    	public static Predicate _CreatedBy(string val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "_CreatedBy =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    	public static Predicate _CreatedDate(DateTime val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "_CreatedDate =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    	public static Predicate _ModifiedBy(string val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    	public static Predicate _ModifiedDate(DateTime val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    	public static Predicate ID(string val)
	    	{
	    		string quote = "\"";
	    		Predicate pred = new Predicate();
	    		pred.Text = "ID =" + quote + val.ToString() + quote + "";
	    		return pred;
	    	}

	    }

	    /// <summary>
	    /// Shared BaseField instances whose names match the storage keys the properties below read
	    /// and write.
	    /// </summary>
	    [CeliumGenerated]
	    public class Fields
	    {

	    	public static FilterConditionField FilterCondition = new FilterConditionField("FilterCondition");
	    	public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
	    	public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
	    	public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
	    	public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
	    	public static IDField ID = new IDField("ID");
	    }

	    #endregion


	    /// <summary>
	    /// Looks the element up through the same schema identifier used in the XmlType attribute;
	    /// GetFieldDef goes one step further, to a single field.
	    /// </summary>
	    public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
	    {
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTreeChartOptions");
	    }

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
	    	return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesTreeChartOptions").FindField(fieldName);
		}
		
	    public override void ImportData(IDataSource data, bool copyData)
        {
        	// Only nodes are accepted; anything else throws InvalidCastException.
        	if (!(data is ZenriNex.IDataSourceNode))
				throw new System.InvalidCastException();

			// With copyData, the node is imported into a fresh XmlInfoSet carrying this record's
			// schema settings, so later edits do not touch the source. Otherwise the source itself
			// becomes storage and must be an XmlInfoSet.
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}

			// Every field of the source's schema element that has non-null child data is recorded,
			// which is what IsPresent reads.
			foreach(ZenriNex.Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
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
        /// A missing table, stored as null or DBNull, is replaced by a new Hashtable. Setting the
        /// same field twice leaves one entry, because the name is the key.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
			this.ChangeStatus = ChangeStatus.Updated;

			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new Hashtable();

			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
        }

		/// <summary>
		/// Builds a new services object on each call from the application's host.
		/// </summary>
		public FieldDefinitionFeaturesTreeChartOptionsTypeServices Services(IApplicationRepository app)
		{
			 return new FieldDefinitionFeaturesTreeChartOptionsTypeServices(app.Host);
		}
	    #endregion


	    #region Fields
		/// <summary>
		/// Getters map null or DBNull to an empty string, while the date properties return
		/// Utility.NullDate instead. Setters always record the field as changed, even when the new
		/// value equals the old one.
		/// </summary>
		public string FilterCondition
		{
			get
			{
				object val = this.storage["FilterCondition"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				this.storage["FilterCondition"] = value;
				this.ChangedField("FilterCondition");
			}
		}
		public string _CreatedBy
		{
			get
			{
				object val = this.storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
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
				object val = this.storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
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
				object val = this.storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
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
				object val = this.storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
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
				object val = this.storage["ID"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

#endregion
	    
	    /// <summary>
	    /// The interface's one-argument import goes to the base class's one-argument ImportData.
	    /// </summary>
	    void ISupportsSaxda.ImportData(IDataSource data)
	    {
			base.ImportData(data);
		}

	}

}
