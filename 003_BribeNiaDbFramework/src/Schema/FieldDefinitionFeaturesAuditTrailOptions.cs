using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// App Object wrapper for FieldDefinitionFeaturesAuditTrailOptions schema.
	/// </summary>
	[CeliumGeneratedAttribute()]
	[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesAuditTrailOptions")]
	public class FieldDefinitionFeaturesAuditTrailOptions: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesAuditTrailOptions
	{
		// Change only logic:
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// When true, this object holds only the fields that were edited, as built by GetChanges,
		/// not a full record.
		/// </summary>
		public bool ChangesOnly = false;
		private ZenriNex.IQueryEngineHost host = null;
		/// <summary>
		/// Names of the fields that held non-null data at import; filled only by ImportData and
		/// read by IsPresent, so property setters never add to it.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		public FieldDefinitionFeaturesAuditTrailOptions(ZenriNex.IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = @"FieldDefinitionFeaturesAuditTrailOptions";
			this.App = app;
		}
		public FieldDefinitionFeaturesAuditTrailOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Leaves storage unset, so any field access throws until ImportData or the base class
		/// assigns it.
		/// </summary>
		public FieldDefinitionFeaturesAuditTrailOptions() : base()
		{
		}
		public FieldDefinitionFeaturesAuditTrailOptions(ZenriNex.IDataSource source)
			: this(source, true)
		{
		}
		/// <summary>
		/// With copy false the source itself becomes the storage, so edits made here also change
		/// the source node.
		/// </summary>
		public FieldDefinitionFeaturesAuditTrailOptions(ZenriNex.IDataSource source, bool copy)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			// Schema and element name are read after ImportData because both are stored in the
			// storage object that ImportData replaces.
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Builds a new object holding only the fields named in the changed-fields hash, with the
		/// same schema and element name as this one.
		/// </summary>
		public FieldDefinitionFeaturesAuditTrailOptions GetChanges()
		{

			FieldDefinitionFeaturesAuditTrailOptions o = new FieldDefinitionFeaturesAuditTrailOptions(
				this.Schema,
					this.Schema.FindElement(this.SchemaElementName));
			o.ChangesOnly = true;
			// An object whose status was never set or edited returns an empty change set, even if
			// a changed-fields hash exists.
			if (this.ChangeStatus == ZenriNex.ChangeStatus.NA)
			{
				return o;
			}

			if (storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
				foreach (string s in changedFields.Keys)
				{
					// The hash keys are field names, so each edited value is copied across under
					// the same key.
					o.storage[s] = storage[s]; 
				}
				return o;
			}

			return o;
		}
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{ 
				// A record without a stored status counts as unchanged (NA).
				if (storage.Contains("___ChangeStatus"))
				{
					return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
				}
				else
				{
					return ZenriNex.ChangeStatus.NA;
				}
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		#region ISupportsSaxda Members

		/// <summary>
		/// Returns the data in this node.
		/// </summary>
		/// <returns></returns>
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}

		#endregion

		/// <summary>
		/// Determines whether the node contains the state field.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <returns>
		/// 	<c>true</c> if the node is loaded with the
		/// field /// state schema data; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}

		/// <summary>
		/// Determines whether the specified field name is present.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>
		/// 	<c>true</c> if the specified field name is present; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPresent(string fieldName)
		{
			// Fields set through the properties after import are not counted here.
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks the schema up on the host on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"FieldDefinitionFeaturesAuditTrailOptions");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema(@"0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"FieldDefinitionFeaturesAuditTrailOptions").FindField(fieldName);
		}


		/// <summary>
		/// Imports data into this node.
		/// </summary>
		/// <param name="data">Data as ZenriNex.IDataSource.</param>
		/// <param name="copyData">True to copy all of the data in the specified node.  False to make this node a simple wrapper for the specified source node.</param>
		/// <exception cref="System.InvalidCastException">Thrown when an invalid import source has been specified.</exception>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			// Handle sources other than schemaed ZenriNex.IDataSourceNode objects
			if (!(data is ZenriNex.IDataSourceNode))
				throw (new System.InvalidCastException());

			// If specified, replace data with a copy.  If not, just wrap
			//	the data in this source.
			if (copyData)
			{
				ZenriNex.XmlInfoSet s = new ZenriNex.XmlInfoSet();
				s.Schema = this.Schema;
				s.SchemaElementName = this.SchemaElementName;
				// The changed-fields key is passed in, apparently so the import can handle that
				// bookkeeping entry apart from the schema fields.
				s.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				this.storage = s;
			}
			else
			{
				// The cast throws if the node is not an XmlInfoSet, so wrapping without a copy
				// needs that concrete type.
				this.storage = (ZenriNex.XmlInfoSet)data;
			}

			// Find all non-null data fields in the source node and remember which
			//	ones are populated.
			foreach (ZenriNex.Schema.ElementField ef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(ef.Name) != null)
				{
					initializedFields[ef.Name] = true;
				}
			}
		}

		#region ISchemaNode Members
		/// <summary>
		/// Gets or sets the schema.
		/// </summary>
		/// <value>The schema wrapper to use for this node.</value>
		public override ZenriNex.Schema Schema
		{
			get
			{ return storage.Schema; }
			set { storage.Schema = value; }
		}



		/// <summary>
		/// Gets or sets the name of the schema element.
		/// </summary>
		/// <value>The name of the schema element to use for this node.</value>
		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		#endregion
		/// <summary>
		/// Notifies this node that the specified field has changed.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		public override void ChangedField(string fieldName)
		{
			// Status is set to Edit on every change, even for a record that is New, so a later New
			// status is overwritten.
			this.ChangeStatus = ZenriNex.ChangeStatus.Edit;
			// make sure there is a changed fields hash
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}

			// add this field to the hash
			System.Collections.Hashtable h = (System.Collections.Hashtable)storage[ChangedFieldsID];
			// Keys are unique, so repeated edits to one field record it once.
			h[fieldName] = true;
		}
		public FieldDefinitionFeaturesAuditTrailOptionsTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new FieldDefinitionFeaturesAuditTrailOptionsTypeServices(app.Host);
		}
		///<summary>
		/// Gets or sets the Role1 field.
		/// </summary>
		public string Role1
		{
			get
			{
				object o = storage["Role1"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					// A missing or DBNull value reads as an empty string, so an unset field and an
					// empty one look the same.
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["Role1"] = value;
				this.ChangedField("Role1");
			}
		}
		///<summary>
		/// Gets or sets the Role2 field.
		/// </summary>
		public string Role2
		{
			get
			{
				object o = storage["Role2"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["Role2"] = value;
				this.ChangedField("Role2");
			}
		}
		///<summary>
		/// Gets or sets the Role3 field.
		/// </summary>
		public string Role3
		{
			get
			{
				object o = storage["Role3"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["Role3"] = value;
				this.ChangedField("Role3");
			}
		}
		///<summary>
		/// Gets or sets the _CreatedBy field.
		/// </summary>
		public string _CreatedBy
		{
			get
			{
				object o = storage["_CreatedBy"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		///<summary>
		/// Gets or sets the _CreatedDate field.
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get
			{
				object o = storage["_CreatedDate"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					// A missing date reads as Utility.NullDate instead of throwing on the cast.
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)o;
				}
			}
			set
			{
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		///<summary>
		/// Gets or sets the _ModifiedBy field.
		/// </summary>
		public string _ModifiedBy
		{
			get
			{
				object o = storage["_ModifiedBy"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		///<summary>
		/// Gets or sets the _ModifiedDate field.
		/// </summary>
		public System.DateTime _ModifiedDate
		{
			get
			{
				object o = storage["_ModifiedDate"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				else
				{
					return (System.DateTime)o;
				}
			}
			set
			{
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		///<summary>
		/// Gets or sets the ID field.
		/// </summary>
		public string ID
		{
			get
			{
				object o = storage["ID"];
				if ((o == null) || (o == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)o;
				}
			}
			set
			{
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		#region ISupportsSaxda Members


		/// <summary>
		/// Imports data into the node.
		/// </summary>
		/// <param name="data">The data.</param>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data);
		}

		#endregion

		/// <summary>
		/// Query request schema wrapper class.
		/// </summary>
		[CeliumGeneratedAttribute()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends one reference and
			/// writes a new array back; a null array starts an empty list.
			/// </summary>
			public void AddField(FieldDefinitionFeaturesAuditTrailOptions.BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<ZenriNex.FieldReference> tmpFields = (this.Fields == null)?new System.Collections.Generic.List<ZenriNex.FieldReference>():
				new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fr = new ZenriNex.FieldReference(field);
				fr.AggregateType = aggType;
				tmpFields.Add(fr);
				this.Fields = tmpFields.ToArray();
			}
		}
		[CeliumGeneratedAttribute()]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Handles casting this field to a string.
			/// </summary>
			/// <param name="bf">The bf.</param>
			/// <returns></returns>
			public static implicit operator string(BaseField bf)
			{
				// The conversion returns the stored name, so any field object can be passed where
				// a field name string is expected.
				return bf.field;
			}
		}
		[CeliumGeneratedAttribute()]
		public class Role1Field: BaseField
		{
			public Role1Field(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class Role2Field: BaseField
		{
			public Role2Field(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class Role3Field: BaseField
		{
			public Role3Field(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class IDField: BaseField
		{
			public IDField(string a): base(a){}}
		[CeliumGeneratedAttribute()]
		public class Predicate
		{
			public string Text;
			public Predicate()
			{
			}
		}
		[CeliumGeneratedAttribute()]
		public class Pred
		{
			public static Predicate Role1(string val)
			{
				// The value goes in between double quotes unescaped; for Role1 with Admin the text
				// is Role1 ="Admin". A null value throws at ToString.
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"Role1 =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate Role2(string val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"Role2 =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate Role3(string val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"Role3 =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate _CreatedBy(string val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"_CreatedBy =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate _CreatedDate(System.DateTime val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				// The date is written with DateTime.ToString, so the text follows the current
				// culture's format.
				p.Text = @"_CreatedDate =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"_ModifiedBy =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate _ModifiedDate(System.DateTime val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"_ModifiedDate =" + (smarks + (val.ToString() + smarks));
				return p;
			}
			public static Predicate ID(string val)
			{
				string smarks = "\"";
				Predicate p = new Predicate();
				p.Text = @"ID =" + (smarks + (val.ToString() + smarks));
				return p;
			}
		}
		[CeliumGeneratedAttribute()]
		public class Fields
		{
			/// <summary>
			/// Shared, writable static field objects; each is named after the schema field used as
			/// the storage key.
			/// </summary>
			public static Role1Field Role1 = new Role1Field("Role1");
			public static Role2Field Role2 = new Role2Field("Role2");
			public static Role3Field Role3 = new Role3Field("Role3");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		} }

}
