/*
 * Wraps one schema-typed record whose values live in an XmlInfoSet. Each field is exposed as a
 * typed property that returns a default when its value is missing, and every property write is
 * recorded as a change. A record is built from an application repository, a schema element, or an
 * existing data source. ImportData either copies the source into fresh storage or adopts it
 * directly, and it also notes which fields the source held. Setters go through ChangedField, which
 * flags the record Changed and adds the field name to a table kept inside storage; GetChanges
 * later copies only those fields into a new record.
 */
using System;
using Radeo.Utilities;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesAssignmentOptions")]
	public class FieldDefinitionFeaturesAssignmentOptions: BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesAssignmentOptions {
		/// <summary>
		/// Resolves the schema through the repository's host and keeps the host. Storage must exist
		/// first, because the Schema and SchemaElementName setters write into it.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "FieldDefinitionFeaturesAssignmentOptions";
			this.App = app;
		}
		/// <summary>
		/// GetChanges uses this to make an empty record of the same element. No host or App is set
		/// on this path.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Leaves storage null, so Schema, SchemaElementName and every property throw until storage
		/// is assigned. Here only ImportData with copyData false can assign it, because the copy
		/// path reads Schema from storage.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions()
		{
		}

		/// <summary>
		/// Assigned only by the repository constructor.
		/// </summary>
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Copies the source by default, so later edits do not reach it.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions(ZenriNex.IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// The schema and element name are read from the source after ImportData, because
		/// ImportData replaces storage and these setters write into whichever storage is current.
		/// The source must implement IProvidesSchema, or the as-cast yields null and the property
		/// access throws.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions(ZenriNex.IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = (source as IProvidesSchema).Schema;
			this.SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}

		/// <summary>
		/// Storage key under which ChangedField keeps a Hashtable of written field names;
		/// GetChanges reads the same key.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true on records produced by GetChanges.
		/// </summary>
		public bool ChangesOnly = false;

		/// <summary>
		/// Returns a new record of the same element that holds only the fields named in the
		/// changed-field table, with their current values. An unchanged record, or one with no
		/// table, yields an empty record. Example: after setting Notify and ID, the result holds
		/// those two values and nothing else. Values are written straight into the copy's storage,
		/// so the copy gets no status or changed-field table of its own.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptions GetChanges()
		{
			FieldDefinitionFeaturesAssignmentOptions outp = new FieldDefinitionFeaturesAssignmentOptions(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			outp.ChangesOnly = true;
			if (ChangeStatus == ZenriNex.ChangeStatus.None) return outp;
			if (storage.Contains(ChangedFieldsID))
			{
				Hashtable fields = (Hashtable) storage[ChangedFieldsID];
				foreach (string key in fields.Keys)
				{
					outp.storage[key] = this.storage[key];
				}
				return outp;
			}
			return outp;
		}
		/// <summary>
		/// Kept in storage under its own key, so records that share one storage also share their
		/// status. A missing key reads as None.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus) storage["___ChangeStatus"];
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
		/// Names of fields found with data in imported sources. Only ImportData adds to it and
		/// nothing clears it, so property setters never make a field present.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Turns the marker into its name through BaseField's implicit string operator.
		/// </summary>
		public bool IsPresent(FieldDefinitionFeaturesAssignmentOptions.BaseField field)
		{
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		/// <summary>
		/// Looks the element up again on each call, using the same schema id as the constructors.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesAssignmentOptions");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesAssignmentOptions").FindField(fieldName);
		}
		/// <summary>
		/// Throws InvalidCastException unless data is a node. With copyData, the node is imported
		/// into a new XmlInfoSet that carries this record's current schema and element name.
		/// Without it, data itself becomes storage, so writes go straight to the source, and data
		/// must be an XmlInfoSet for the cast to succeed.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet newXmlInfoSet = new XmlInfoSet();
				newXmlInfoSet.Schema = this.Schema;
				newXmlInfoSet.SchemaElementName = this.SchemaElementName;
				newXmlInfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newXmlInfoSet;
			}
			else
			{
				storage = (XmlInfoSet) data;
			}
			// Marks each field of the source's element whose child data is non-null. The field
			// list comes from the source's schema, not from this record's.
			foreach(ZenriNex.Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
			}
		}
		public override ZenriNex.Schema Schema
		{
			set
			{
				storage.Schema = value;
			}
			get
			{
				return storage.Schema;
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
		[ZenriNex.CeliumGeneratedAttribute]
        public class QueryRequest:ZenriNex.QuerySource.QueryRequestDetails
        {
        	/// <summary>
        	/// Builds a field array one slot longer instead of resizing in place, cloning the
        	/// current array or starting from an empty one when Fields is null. Example: with two
        	/// fields, a three-slot array is made, the old entries go to slots 0 and 1, and the new
        	/// reference with the given aggregate type goes to slot 2.
        	/// </summary>
        	public void AddField(FieldDefinitionFeaturesAssignmentOptions.BaseField field, ZenriNex.AggregateType aggType)
            {
				ZenriNex.FieldReference[] fields = this.Fields != null?(ZenriNex.FieldReference[] )this.Fields.Clone():new ZenriNex.FieldReference[0];
				ZenriNex.FieldReference[] newFields = new ZenriNex.FieldReference[fields.Length+1];
				fields.CopyTo(newFields, 0);
				newFields[fields.Length] = new ZenriNex.FieldReference(field);
				newFields[fields.Length].AggregateType = aggType;
				this.Fields = newFields;
			}
        }
		/// <summary>
		/// Typed marker for one field name. The implicit string conversion lets it be passed
		/// wherever a name is expected, as IsPresent does.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator string(FieldDefinitionFeaturesAssignmentOptions.BaseField bf)
			{
				return bf.field;
			}
		}
		/// <summary>
		/// These subclasses add no behaviour; each gives one field marker its own type, and the
		/// names come from the instances in Fields.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class NotifyField:BaseField
		{
			public NotifyField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class AssignButtonField:BaseField
		{
			public AssignButtonField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class AddFilterRoleField:BaseField
		{
			public AddFilterRoleField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class ApplyByDefaultField:BaseField
		{
			public ApplyByDefaultField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class EmailInstrField:BaseField
		{
			public EmailInstrField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class EmailSubjectTemplateField:BaseField
		{
			public EmailSubjectTemplateField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class EmailBodyTemplateField:BaseField
		{
			public EmailBodyTemplateField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class _CreatedByField:BaseField
		{
			public _CreatedByField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class _CreatedDateField:BaseField
		{
			public _CreatedDateField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class _ModifiedByField:BaseField
		{
			public _ModifiedByField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class _ModifiedDateField:BaseField
		{
			public _ModifiedDateField(string a):base(a){}
		}
		[ZenriNex.CeliumGeneratedAttribute]
		public class IDField:BaseField
		{
			public IDField(string a):base(a){}
		}
		/// <summary>
		/// Holds the predicate text built by Pred.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class Predicate
		{
			public string Text;
			public Predicate()
			{
			}
		}
		/// <summary>
		/// Each method concatenates the field name, " =", a delimiter, the value and the delimiter
		/// again. The Boolean fields and EmailInstr use an empty delimiter, and the other fields
		/// use a double quote. Example: Notify(true) gives Notify =True, and ID("7") gives ID ="7".
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class Pred
		{
			public static Predicate Notify(bool val)
			{
				string delim = "";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "Notify ="+delim+val+delim;
				return o;
			}
			public static Predicate AssignButton(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "AssignButton ="+delim+val+delim;
				return o;
			}
			public static Predicate AddFilterRole(bool val)
			{
				string delim = "";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "AddFilterRole ="+delim+val+delim;
				return o;
			}
			public static Predicate ApplyByDefault(bool val)
			{
				string delim = "";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "ApplyByDefault ="+delim+val+delim;
				return o;
			}
			public static Predicate EmailInstr(string val)
			{
				string delim = "";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "EmailInstr ="+delim+val+delim;
				return o;
			}
			public static Predicate EmailSubjectTemplate(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "EmailSubjectTemplate ="+delim+val+delim;
				return o;
			}
			public static Predicate EmailBodyTemplate(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "EmailBodyTemplate ="+delim+val+delim;
				return o;
			}
			public static Predicate _CreatedBy(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "_CreatedBy ="+delim+val+delim;
				return o;
			}
			/// <summary>
			/// The DateTime becomes text through its default ToString, so the format follows the
			/// current culture.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "_CreatedDate ="+delim+val+delim;
				return o;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "_ModifiedBy ="+delim+val+delim;
				return o;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "_ModifiedDate ="+delim+val+delim;
				return o;
			}
			public static Predicate ID(string val)
			{
				string delim = "\"";
				FieldDefinitionFeaturesAssignmentOptions.Predicate o = new FieldDefinitionFeaturesAssignmentOptions.Predicate();
				o.Text = "ID ="+delim+val+delim;
				return o;
			}
		}
		/// <summary>
		/// One shared marker per field, each named exactly as the storage key its property uses.
		/// </summary>
		[ZenriNex.CeliumGeneratedAttribute]
		public class Fields
		{
			public static NotifyField Notify = new NotifyField("Notify");
			public static AssignButtonField AssignButton = new AssignButtonField("AssignButton");
			public static AddFilterRoleField AddFilterRole = new AddFilterRoleField("AddFilterRole");
			public static ApplyByDefaultField ApplyByDefault = new ApplyByDefaultField("ApplyByDefault");
			public static EmailInstrField EmailInstr = new EmailInstrField("EmailInstr");
			public static EmailSubjectTemplateField EmailSubjectTemplate = new EmailSubjectTemplateField("EmailSubjectTemplate");
			public static EmailBodyTemplateField EmailBodyTemplate = new EmailBodyTemplateField("EmailBodyTemplate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// A missing or DBNull value reads as false; the setter records the change through
		/// ChangedField.
		/// </summary>
		public bool Notify
		{
			get
			{				object val = storage["Notify"];
				if (val == null || val == DBNull.Value) return (System.Boolean) false;
				return (System.Boolean) val;
			}
			set
			{
				storage["Notify"] = value;
				this.ChangedField("Notify");
			}
		}

		
		
		/// <summary>
		/// Stored as the enum member's name and parsed back on read, so storage holds text such as
		/// No. A missing value reads as No, and text that is not a member name makes Enum.Parse
		/// throw.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD AssignButton
		{
			get
			{				object val = storage["AssignButton"];
				if (val == null || val == DBNull.Value) return FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD.No;
				return (FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD) Enum.Parse(typeof(FieldDefinitionFeaturesAssignmentOptionsAssignButton_DD), val.ToString());
			}
			set
			{
				storage["AssignButton"] = value.ToString();
				this.ChangedField("AssignButton");
			}
		}

		

		
		public bool AddFilterRole
		{
			get
			{				object val = storage["AddFilterRole"];
				if (val == null || val == DBNull.Value) return (System.Boolean) false;
				return (System.Boolean) val;
			}
			set
			{
				storage["AddFilterRole"] = value;
				this.ChangedField("AddFilterRole");
			}
		}

		
		public bool ApplyByDefault
		{
			get
			{				object val = storage["ApplyByDefault"];
				if (val == null || val == DBNull.Value) return (System.Boolean) false;
				return (System.Boolean) val;
			}
			set
			{
				storage["ApplyByDefault"] = value;
				this.ChangedField("ApplyByDefault");
			}
		}

		
		/// <summary>
		/// String fields read a missing or DBNull value as an empty string, so an absent value
		/// looks the same as a stored empty string.
		/// </summary>
		public string EmailInstr
		{
			get
			{				object val = storage["EmailInstr"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["EmailInstr"] = value;
				this.ChangedField("EmailInstr");
			}
		}

		
		public string EmailSubjectTemplate
		{
			get
			{				object val = storage["EmailSubjectTemplate"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["EmailSubjectTemplate"] = value;
				this.ChangedField("EmailSubjectTemplate");
			}
		}

		
		public string EmailBodyTemplate
		{
			get
			{				object val = storage["EmailBodyTemplate"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["EmailBodyTemplate"] = value;
				this.ChangedField("EmailBodyTemplate");
			}
		}

		
		public string _CreatedBy
		{
			get
			{				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		
		/// <summary>
		/// A missing or DBNull date reads as Utility.NullDate.
		/// </summary>
		public System.DateTime _CreatedDate
		{
			get
			{				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return (System.DateTime) Radeo.Utilities.Utility.NullDate;
				return (System.DateTime) val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		
		public string _ModifiedBy
		{
			get
			{				object val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		
		public System.DateTime _ModifiedDate
		{
			get
			{				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) return (System.DateTime) Radeo.Utilities.Utility.NullDate;
				return (System.DateTime) val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		
		public string ID
		{
			get
			{				object val = storage["ID"];
				if (val == null || val == DBNull.Value) return (System.String) "";
				return (System.String) val;
			}
			set
			{
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

		/// <summary>
		/// Delegates to the base class's single-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}
		
		/// <summary>
		/// Marks the whole record Changed, replacing any earlier status such as New, then adds the
		/// field name to the changed-field table, creating the table on first use. Repeated writes
		/// to one field leave a single entry.
		/// </summary>
		public override void ChangedField(string fieldName){
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
			Hashtable fields = (Hashtable) storage[ChangedFieldsID];
			fields[fieldName] = true;
		}
		
		/// <summary>
		/// Builds a new services object on the given repository's host on each call.
		/// </summary>
		public FieldDefinitionFeaturesAssignmentOptionsTypeServices Services(ZenriNex.IApplicationRepository app)
		{
			return new FieldDefinitionFeaturesAssignmentOptionsTypeServices(app.Host);
		}
	}
}
