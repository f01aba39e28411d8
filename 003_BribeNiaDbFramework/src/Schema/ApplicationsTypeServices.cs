/*
 * Defines a typed record class over a schema-driven XML store, plus a small per-host services
 * holder. Each property reads and writes a named slot in the shared XmlInfoSet held in storage.
 * Null or DBNull reads become a type default, and each write goes through ChangedField, which
 * marks the record Changed and records the field name in a hashtable kept inside that same
 * storage. GetChanges later copies just the recorded fields into a fresh node. ImportData either
 * copies or adopts a data source and notes which schema fields it supplied, which IsPresent
 * reports. The nested Fields, Pred and QueryRequest types give strongly typed field names and
 * predicate text for queries.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Xml.Serialization;
	
	using ZenriNex;
	
	[CeliumGenerated]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRoleStages")]
	public class ApplicationRoleStages : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationRoleStages
	{
		/// <summary>
		/// Key of the storage slot that holds the hashtable of changed field names; ChangedField
		/// fills it, GetChanges reads it and ImportData passes it to XmlInfoSet.ImportData.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";				
		/// <summary>
		/// Names of fields the last imported source actually supplied; filled only by ImportData
		/// and never cleared, so property setters do not add to it and repeated imports accumulate
		/// names.
		/// </summary>
		Hashtable initializedFields = new Hashtable();			
		/// <summary>
		/// Wraps one field name so typed field objects can be passed wherever a string is expected;
		/// the implicit operator returns the wrapped name unchanged.
		/// </summary>
		[CeliumGenerated]
		public class BaseField 
		{
			string field;
			public BaseField( string field ) { this.field = field; }
			static public implicit operator string( BaseField bf )	{ return bf.field; }			
		}

		/// <summary>
		/// Builds an empty record bound to the repository's host, looking up the schema by the
		/// fixed namespace key and using ApplicationRoleStages as the element name; this is the
		/// only constructor that sets host and App.
		/// </summary>
		public ApplicationRoleStages(IApplicationRepository app) 
		{
			storage = new XmlInfoSet();		
			host = app.Host;
			Schema = host.FindSchema( "0e5f68ed-5918-45af-b887-cbbc5b9aad27" );  				
			SchemaElementName = "ApplicationRoleStages";  				
			App = app;
		}

		/// <summary>
		/// Builds an empty record for an explicit schema and complex type; host and App stay unset.
		/// </summary>
		public ApplicationRoleStages( Schema schema, Schema.ComplexType ctype ) 
		{
			storage = new XmlInfoSet();		
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Assigns no storage here; the other constructors create one, and ImportData replaces it.
		/// </summary>
		public ApplicationRoleStages() { }

		/// <summary>
		/// Defaults to copying, so the new record does not share the source's storage.
		/// </summary>
		public ApplicationRoleStages( IDataSource source ) : this(source, true) { }

		/// <summary>
		/// ImportData runs before Schema and SchemaElementName are set from the source. Those two
		/// setters write into whatever storage ImportData installed, which in the no-copy case is
		/// the source object itself.
		/// </summary>
		public ApplicationRoleStages( IDataSource source, bool copy )
		{
			storage = new XmlInfoSet();		
			ImportData(source, copy);  			 			
			Schema = ((IProvidesSchema) source).Schema;
			SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}

		/// <summary>
		/// Query details with a helper to add typed fields.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{			
			/// <summary>
			/// Rebuilds the Fields array on every call: a null array counts as empty, the existing
			/// references are copied into a list, one new reference carrying aggType is appended,
			/// and the list is written back. Adding the same field twice gives two entries.
			/// </summary>
			public void AddField( BaseField field, AggregateType aggType )
			{							
				System.Collections.Generic.List<FieldReference> list = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>( this.Fields ); 
				FieldReference fa = new FieldReference( field ); 
				fa.AggregateType = aggType; 
				list.Add( fa ); 
				this.Fields = list.ToArray(); 
			}
		}

		/// <summary>
		/// Returns a new node of the same schema element, flagged ChangesOnly, holding only the
		/// fields named in the changed-fields hashtable. With no change status, or with no
		/// hashtable, the node comes back with no field values. The hashtable and the change status
		/// are not copied, so the returned node itself reads as NoChange.
		/// </summary>
		public ApplicationRoleStages GetChanges()
		{
			ApplicationRoleStages node = new ApplicationRoleStages( Schema, Schema.FindElement( SchemaElementName ) );
			node.ChangesOnly = true;
			if ( ChangeStatus == ChangeStatus.NoChange ) return node;
			if ( storage.Contains( ChangedFieldsID ) )
			{
				Hashtable changedFields = (Hashtable) storage[ ChangedFieldsID ];
				// Copies each changed field's current value; after StageTitle and IsButton are
				// set, the node holds exactly those two slots.
				foreach ( string attributeName in changedFields.Keys ) node.storage[ attributeName ] = storage[ attributeName ];
				return node;
			}
			return node;
		}

		/// <summary>
		/// Stored in storage under its own key, so it travels with the XmlInfoSet; a missing slot
		/// reads as NoChange.
		/// </summary>
		public ChangeStatus ChangeStatus 
		{
			get { return storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.NoChange; }
			set { storage["___ChangeStatus"] = value; }
		}

		/// <summary>
		/// Explicit interface members forward to the base implementations.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData() 
		{ 
			return base.ExportData(); 
		}

		/// <summary>
		/// Converts the typed field to its name through the implicit operator and checks the
		/// imported-field set.
		/// </summary>
		public bool IsPresent( BaseField field )
		{
			return IsPresent( (string) field );			
		}

		/// <summary>
		/// True only for names recorded by ImportData; a field set through a property after import
		/// still reports false.
		/// </summary>
		public bool IsPresent( string fieldName )
		{						
			return initializedFields.Contains( fieldName );
		}

		/// <summary>
		/// Looks up the same fixed schema key and element name the repository constructor uses,
		/// without needing an instance.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app) 
		{ 
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleStages");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationRoleStages").FindField(fieldName);
		}

		/// <summary>
		/// Rejects any source that is not an IDataSourceNode with InvalidCastException before
		/// touching storage.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (data is IDataSourceNode == false)
				throw new InvalidCastException();

			if(copyData) 
			{
				// Copy path: a fresh XmlInfoSet receives this record's current schema and element
				// name and imports the node, so later writes do not reach the source.
				XmlInfoSet xmlnfoSet = new XmlInfoSet();		
				xmlnfoSet.Schema = this.Schema;
				xmlnfoSet.SchemaElementName = this.SchemaElementName;
				xmlnfoSet.ImportData(data as IDataSourceNode, ChangedFieldsID);  		
				this.storage = xmlnfoSet;
			}
			else
				this.storage = (XmlInfoSet) data;			

			// Walks the fields of the source's own schema element, not this record's, and marks
			// each field for which the source returns non-null child data.
			foreach (Schema.ElementField attribute in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
				if (data.GetChildData(attribute.Name) != null)
					initializedFields[ attribute.Name ] = true;
		}

		/// <summary>
		/// Schema and element name live in storage, so swapping storage in ImportData also changes
		/// what these return.
		/// </summary>
		public override Schema Schema 
		{ 
			get { return storage.Schema; } 
			set { storage.Schema = value; } 
		}

		public override string SchemaElementName 
		{ 
			get { return storage.SchemaElementName; }  
			set { storage.SchemaElementName = value; }  
		}	

		/// <summary>
		/// Called by every property setter after the value is written. The hashtable is created
		/// lazily when its slot is null or DBNull; names are keys set to true, so setting the same
		/// field twice leaves one entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
			changedFields[fieldName] = true;			
		}

		/// <summary>
		/// Creates a new services object over the repository's host on every call.
		/// </summary>
		public ApplicationRoleStagesTypeServices Services( IApplicationRepository app )
		{
			return new ApplicationRoleStagesTypeServices( app.Host );
		}	
		
		[CeliumGenerated]
		public class StageTitleField : BaseField { public StageTitleField(string a) : base(a) {} }
		[CeliumGenerated]
		public class RestrictToRole1Field : BaseField { public RestrictToRole1Field(string a) : base(a) {} }
		[CeliumGenerated]
		public class IsButtonField : BaseField { public IsButtonField(string a) : base(a) {} }
		[CeliumGenerated]
		public class TypeField : BaseField { public TypeField(string a) : base(a) {} }
		[CeliumGenerated]
		public class InternalNameField : BaseField { public InternalNameField(string a) : base(a) {} }
		[CeliumGenerated]
		public class ConditionField : BaseField { public ConditionField(string a) : base(a) {} }
		[CeliumGenerated]
		public class RunThisStageInsteadField : BaseField { public RunThisStageInsteadField(string a) : base(a) {} }
		[CeliumGenerated]
		public class RestrictToRole2Field : BaseField { public RestrictToRole2Field(string a) : base(a) {} }
		[CeliumGenerated]
		public class RestrictToRole3Field : BaseField { public RestrictToRole3Field(string a) : base(a) {} }
		[CeliumGenerated]
		public class IconField : BaseField { public IconField(string a) : base(a) {} }
		[CeliumGenerated]
		public class ColorField : BaseField { public ColorField(string a) : base(a) {} }
		[CeliumGenerated]
		public class BackColorField : BaseField { public BackColorField(string a) : base(a) {} }
		[CeliumGenerated]
		public class DescriptionField : BaseField { public DescriptionField(string a) : base(a) {} }
		[CeliumGenerated]
		public class OverrideInternalNameField : BaseField { public OverrideInternalNameField(string a) : base(a) {} }
		[CeliumGenerated]
		public class ManualProgressField : BaseField { public ManualProgressField(string a) : base(a) {} }
		[CeliumGenerated]
		public class ProgressIfField : BaseField { public ProgressIfField(string a) : base(a) {} }
		[CeliumGenerated]
		public class VisibleConditionField : BaseField { public VisibleConditionField(string a) : base(a) {} }
		[CeliumGenerated]
		public class PopUpActionField : BaseField { public PopUpActionField(string a) : base(a) {} }
		[CeliumGenerated]
		public class FormLayoutStyleField : BaseField { public FormLayoutStyleField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _PositionField : BaseField { public _PositionField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _CreatedByField : BaseField { public _CreatedByField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _CreatedDateField : BaseField { public _CreatedDateField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _ModifiedByField : BaseField { public _ModifiedByField(string a) : base(a) {} }
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField { public _ModifiedDateField(string a) : base(a) {} }
		[CeliumGenerated]
		public class IDField : BaseField { public IDField(string a) : base(a) {} }
		/// <summary>
		/// Holds the text of one query condition built by Pred.
		/// </summary>
		[CeliumGenerated]
		public class Predicate { public String Text; } 

		/// <summary>
		/// Each method builds "Name =" followed by the value, quoted for string and DateTime fields
		/// and bare for bool and double. Pred.StageTitle("Review") gives StageTitle ="Review", and
		/// Pred.IsButton(true) gives IsButton =True. The value is inserted as ToString returns it,
		/// so DateTime and double text follow the current culture's default format.
		/// </summary>
		[CeliumGenerated]
		public class Pred 
		{ 
			static public Predicate StageTitle(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "StageTitle =" + delim + val.ToString() + delim; return pred; }
			static public Predicate RestrictToRole1(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "RestrictToRole1 =" + delim + val.ToString() + delim; return pred; }
			static public Predicate IsButton(bool val) { string delim = ""; Predicate pred = new Predicate(); pred.Text = "IsButton =" + delim + val.ToString() + delim; return pred; }
			static public Predicate Type(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "Type =" + delim + val.ToString() + delim; return pred; }
			static public Predicate InternalName(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "InternalName =" + delim + val.ToString() + delim; return pred; }
			static public Predicate Condition(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "Condition =" + delim + val.ToString() + delim; return pred; }
			static public Predicate RunThisStageInstead(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "RunThisStageInstead =" + delim + val.ToString() + delim; return pred; }
			static public Predicate RestrictToRole2(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "RestrictToRole2 =" + delim + val.ToString() + delim; return pred; }
			static public Predicate RestrictToRole3(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "RestrictToRole3 =" + delim + val.ToString() + delim; return pred; }
			static public Predicate Icon(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "Icon =" + delim + val.ToString() + delim; return pred; }
			static public Predicate Color(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "Color =" + delim + val.ToString() + delim; return pred; }
			static public Predicate BackColor(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "BackColor =" + delim + val.ToString() + delim; return pred; }
			static public Predicate Description(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "Description =" + delim + val.ToString() + delim; return pred; }
			static public Predicate OverrideInternalName(bool val) { string delim = ""; Predicate pred = new Predicate(); pred.Text = "OverrideInternalName =" + delim + val.ToString() + delim; return pred; }
			static public Predicate ManualProgress(bool val) { string delim = ""; Predicate pred = new Predicate(); pred.Text = "ManualProgress =" + delim + val.ToString() + delim; return pred; }
			static public Predicate ProgressIf(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "ProgressIf =" + delim + val.ToString() + delim; return pred; }
			static public Predicate VisibleCondition(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "VisibleCondition =" + delim + val.ToString() + delim; return pred; }
			static public Predicate PopUpAction(bool val) { string delim = ""; Predicate pred = new Predicate(); pred.Text = "PopUpAction =" + delim + val.ToString() + delim; return pred; }
			static public Predicate FormLayoutStyle(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "FormLayoutStyle =" + delim + val.ToString() + delim; return pred; }
			static public Predicate _Position(double val) { string delim = ""; Predicate pred = new Predicate(); pred.Text = "_Position =" + delim + val.ToString() + delim; return pred; }
			static public Predicate _CreatedBy(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "_CreatedBy =" + delim + val.ToString() + delim; return pred; }
			static public Predicate _CreatedDate(DateTime val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "_CreatedDate =" + delim + val.ToString() + delim; return pred; }
			static public Predicate _ModifiedBy(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedBy =" + delim + val.ToString() + delim; return pred; }
			static public Predicate _ModifiedDate(DateTime val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "_ModifiedDate =" + delim + val.ToString() + delim; return pred; }
			static public Predicate ID(string val) { string delim = "\""; Predicate pred = new Predicate(); pred.Text = "ID =" + delim + val.ToString() + delim; return pred; }
		} 
		/// <summary>
		/// Shared field-name objects, one per property, whose names match the storage keys the
		/// properties use.
		/// </summary>
		[CeliumGenerated]
		public class Fields 
		{ 
			static public StageTitleField StageTitle = new StageTitleField("StageTitle");
			static public RestrictToRole1Field RestrictToRole1 = new RestrictToRole1Field("RestrictToRole1");
			static public IsButtonField IsButton = new IsButtonField("IsButton");
			static public TypeField Type = new TypeField("Type");
			static public InternalNameField InternalName = new InternalNameField("InternalName");
			static public ConditionField Condition = new ConditionField("Condition");
			static public RunThisStageInsteadField RunThisStageInstead = new RunThisStageInsteadField("RunThisStageInstead");
			static public RestrictToRole2Field RestrictToRole2 = new RestrictToRole2Field("RestrictToRole2");
			static public RestrictToRole3Field RestrictToRole3 = new RestrictToRole3Field("RestrictToRole3");
			static public IconField Icon = new IconField("Icon");
			static public ColorField Color = new ColorField("Color");
			static public BackColorField BackColor = new BackColorField("BackColor");
			static public DescriptionField Description = new DescriptionField("Description");
			static public OverrideInternalNameField OverrideInternalName = new OverrideInternalNameField("OverrideInternalName");
			static public ManualProgressField ManualProgress = new ManualProgressField("ManualProgress");
			static public ProgressIfField ProgressIf = new ProgressIfField("ProgressIf");
			static public VisibleConditionField VisibleCondition = new VisibleConditionField("VisibleCondition");
			static public PopUpActionField PopUpAction = new PopUpActionField("PopUpAction");
			static public FormLayoutStyleField FormLayoutStyle = new FormLayoutStyleField("FormLayoutStyle");
			static public _PositionField _Position = new _PositionField("_Position");
			static public _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			static public _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			static public _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			static public _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			static public IDField ID = new IDField("ID");
		} 

		/// <summary>
		/// String properties read null or DBNull as the empty string; the stored object must be a
		/// string or the cast throws.
		/// </summary>
		public string StageTitle
		{
			get { object val = storage["StageTitle"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["StageTitle"] = value; ChangedField("StageTitle"); }
		}
		public string RestrictToRole1
		{
			get { object val = storage["RestrictToRole1"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["RestrictToRole1"] = value; ChangedField("RestrictToRole1"); }
		}
		/// <summary>
		/// Bool properties read null or DBNull as false; the stored object must be a boxed bool.
		/// </summary>
		public bool IsButton
		{
			get { object val = storage["IsButton"]; return  val == null || val == DBNull.Value ? false : (bool) val; }
			set { storage["IsButton"] = value; ChangedField("IsButton"); }
		}
		/// <summary>
		/// Stored as the enum member's name and parsed back with Enum.Parse; an empty slot reads as
		/// Finish, and a stored name that is not a member makes Enum.Parse throw ArgumentException.
		/// </summary>
		public FieldDefinitionWorkflowsStagesType_DD Type
		{
			get { object val = storage["Type"]; return  val == null || val == DBNull.Value ? FieldDefinitionWorkflowsStagesType_DD.Finish : (FieldDefinitionWorkflowsStagesType_DD) Enum.Parse(typeof(FieldDefinitionWorkflowsStagesType_DD), val.ToString()); }
			set { storage["Type"] = value.ToString(); ChangedField("Type"); }
		}
		public string InternalName
		{
			get { object val = storage["InternalName"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["InternalName"] = value; ChangedField("InternalName"); }
		}
		public string Condition
		{
			get { object val = storage["Condition"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["Condition"] = value; ChangedField("Condition"); }
		}
		public string RunThisStageInstead
		{
			get { object val = storage["RunThisStageInstead"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["RunThisStageInstead"] = value; ChangedField("RunThisStageInstead"); }
		}
		public string RestrictToRole2
		{
			get { object val = storage["RestrictToRole2"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["RestrictToRole2"] = value; ChangedField("RestrictToRole2"); }
		}
		public string RestrictToRole3
		{
			get { object val = storage["RestrictToRole3"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["RestrictToRole3"] = value; ChangedField("RestrictToRole3"); }
		}
		public string Icon
		{
			get { object val = storage["Icon"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["Icon"] = value; ChangedField("Icon"); }
		}
		public string Color
		{
			get { object val = storage["Color"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["Color"] = value; ChangedField("Color"); }
		}
		public string BackColor
		{
			get { object val = storage["BackColor"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["BackColor"] = value; ChangedField("BackColor"); }
		}
		public string Description
		{
			get { object val = storage["Description"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["Description"] = value; ChangedField("Description"); }
		}
		public bool OverrideInternalName
		{
			get { object val = storage["OverrideInternalName"]; return  val == null || val == DBNull.Value ? false : (bool) val; }
			set { storage["OverrideInternalName"] = value; ChangedField("OverrideInternalName"); }
		}
		public bool ManualProgress
		{
			get { object val = storage["ManualProgress"]; return  val == null || val == DBNull.Value ? false : (bool) val; }
			set { storage["ManualProgress"] = value; ChangedField("ManualProgress"); }
		}
		public string ProgressIf
		{
			get { object val = storage["ProgressIf"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["ProgressIf"] = value; ChangedField("ProgressIf"); }
		}
		public string VisibleCondition
		{
			get { object val = storage["VisibleCondition"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["VisibleCondition"] = value; ChangedField("VisibleCondition"); }
		}
		public bool PopUpAction
		{
			get { object val = storage["PopUpAction"]; return  val == null || val == DBNull.Value ? false : (bool) val; }
			set { storage["PopUpAction"] = value; ChangedField("PopUpAction"); }
		}
		/// <summary>
		/// Same name-based storage as Type; an empty slot reads as Default.
		/// </summary>
		public FieldDefinitionWorkflowsStagesFormLayoutStyle_DD FormLayoutStyle
		{
			get { object val = storage["FormLayoutStyle"]; return  val == null || val == DBNull.Value ? FieldDefinitionWorkflowsStagesFormLayoutStyle_DD.Default : (FieldDefinitionWorkflowsStagesFormLayoutStyle_DD) Enum.Parse(typeof(FieldDefinitionWorkflowsStagesFormLayoutStyle_DD), val.ToString()); }
			set { storage["FormLayoutStyle"] = value.ToString(); ChangedField("FormLayoutStyle"); }
		}
		/// <summary>
		/// An empty slot reads as 0; otherwise the stored object must be a boxed double, since
		/// unboxing another numeric type throws InvalidCastException.
		/// </summary>
		public Double _Position
		{
			get { object val = storage["_Position"]; return  val == null || val == DBNull.Value ? 0 : (Double) val; }
			set { storage["_Position"] = value; ChangedField("_Position"); }
		}
		public string _CreatedBy
		{
			get { object val = storage["_CreatedBy"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}
		/// <summary>
		/// An empty slot reads as Utility.NullDate rather than DateTime.MinValue; the stored object
		/// must be a boxed DateTime.
		/// </summary>
		public DateTime _CreatedDate
		{
			get { object val = storage["_CreatedDate"]; return  val == null || val == DBNull.Value ? Radeo.Utilities.Utility.NullDate : (DateTime) val; }
			set { storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}
		public string _ModifiedBy
		{
			get { object val = storage["_ModifiedBy"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}
		public DateTime _ModifiedDate
		{
			get { object val = storage["_ModifiedDate"]; return  val == null || val == DBNull.Value ? Radeo.Utilities.Utility.NullDate : (DateTime) val; }
			set { storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}
		public string ID
		{
			get { object val = storage["ID"]; return  val == null || val == DBNull.Value ? "" : (string) val; }
			set { storage["ID"] = value; ChangedField("ID"); }
		}
  
		void ISupportsSaxda.ImportData(IDataSource data) 
		{ 			
			base.ImportData(data); 
		}

		/// <summary>
		/// Set to true on the nodes GetChanges returns; nothing in this class reads it.
		/// </summary>
		public bool ChangesOnly;
		/// <summary>
		/// Set only by the repository constructor and used there to find the schema.
		/// </summary>
		IQueryEngineHost host;
    }

	#region Strongly typed type services
	
	/// <summary>
	/// Holds a query engine host for later use; no other state.
	/// </summary>
	[CeliumGenerated]
	public class ApplicationRoleTypeServices
	{		
		/// <summary>
		/// Returns a new instance on each call, bound to the given objects' host.
		/// </summary>
		static public ApplicationRoleTypeServices Instance(AppObjects app) { return new ApplicationRoleTypeServices(app.Host); }

		public ApplicationRoleTypeServices(IQueryEngineHost host) 
		{    				
			this.host = host;
		}			

		IQueryEngineHost host;
	}
	
	#endregion

}
