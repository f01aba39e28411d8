/*
 * Wraps one CodeModuleFunctionDotNetConfiguration record held in an XmlInfoSet (storage) and
 * exposes its schema fields as typed properties. Each property setter writes into storage and then
 * calls ChangedField. ChangedField sets ChangeStatus to EditAny and records the field name in a
 * Hashtable that is also kept in storage, under ___ChangedFields. GetChanges later copies only
 * those named fields into a fresh instance marked ChangesOnly. ImportData either copies a source
 * node into new storage or adopts the node directly, and fills initializedFields so IsPresent can
 * tell which fields the source supplied.
 */
using System;
using System.Collections;

using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
using static ZenriNex.QuerySource;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{
    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "CodeModuleFunctionDotNetConfiguration")]
    public class CodeModuleFunctionDotNetConfiguration : BaseNode, IProvidesSchema, ISupportsSaxda, ICodeModuleFunctionDotNetConfiguration
    {
        [CeliumGenerated()]
        public class QueryRequest : QueryRequestDetails
        {
            /// <summary>
            /// Appends one field reference to Fields by copying the current array (or starting
            /// empty when it is null) into a list, adding the new reference and writing back a new
            /// array. Earlier entries keep their order and duplicates are not checked, so calling
            /// twice with the same field adds it twice.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
            {
                // if we already have fields then add to preserve them, create new array otherwise
                System.Collections.Generic.List<FieldReference> frs = (this.Fields == null) ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
                FieldReference fr = new FieldReference(field);
                fr.AggregateType = aggType;
                frs.Add(fr);
                this.Fields = frs.ToArray();
            }
        }

        [CeliumGenerated()]
        public class BaseField
        {
            string field;
            /// <summary>
            /// Holds the field name that the implicit conversion hands back, so a typed field can
            /// be passed wherever a key string is expected, as IsPresent(BaseField) does.
            /// </summary>
            public BaseField(string field)
            {
                this.field = field;
            }

            public static implicit operator string(BaseField bf)
            {
                return bf.field;
            }
        }
		/// <summary>
		/// Each subclass only tags a field name with its own type; its constructor passes the name
		/// straight to BaseField.
		/// </summary>
		[CeliumGenerated()]
		public class MethodNameField : BaseField{public MethodNameField(string a):base(a){}}
		[CeliumGenerated()]
		public class NamespaceField : BaseField{public NamespaceField(string a):base(a){}}
		[CeliumGenerated()]
		public class TypeNameField : BaseField{public TypeNameField(string a):base(a){}}
		[CeliumGenerated()]
		public class SignatureField : BaseField{public SignatureField(string a):base(a){}}
		[CeliumGenerated()]
		public class InputSchemaUriField : BaseField{public InputSchemaUriField(string a):base(a){}}
		[CeliumGenerated()]
		public class InputSchemaComplexTypeField : BaseField{public InputSchemaComplexTypeField(string a):base(a){}}
		[CeliumGenerated()]
		public class SupportsWarningsField : BaseField{public SupportsWarningsField(string a):base(a){}}
		[CeliumGenerated()]
		public class HasNodeAsParamField : BaseField{public HasNodeAsParamField(string a):base(a){}}
		[CeliumGenerated()]
		public class HasPathParamField : BaseField{public HasPathParamField(string a):base(a){}}
		[CeliumGenerated()]
		public class OutputSchemaUriField : BaseField{public OutputSchemaUriField(string a):base(a){}}
		[CeliumGenerated()]
		public class OutputSchemaComplexTypeField : BaseField{public OutputSchemaComplexTypeField(string a):base(a){}}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField{public _CreatedByField(string a):base(a){}}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField{public _CreatedDateField(string a):base(a){}}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField{public _ModifiedByField(string a):base(a){}}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField{public _ModifiedDateField(string a):base(a){}}
		[CeliumGenerated()]
		public class IDField : BaseField{public IDField(string a):base(a){}}

        [CeliumGenerated()]
        public class Predicate
        {
            public string Text;
        }

        [CeliumGenerated()]
        public class Pred
        {
				/// <summary>
				/// String values are wrapped in double quotes: MethodName("Run") gives the text
				/// MethodName ="Run". val must not be null, because val.ToString() would throw
				/// NullReferenceException.
				/// </summary>
				public static Predicate MethodName(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "MethodName =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate Namespace(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "Namespace =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate TypeName(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "TypeName =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate Signature(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "Signature =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate InputSchemaUri(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "InputSchemaUri =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate InputSchemaComplexType(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "InputSchemaComplexType =" + del + val.ToString() + del;
					return pred;
				}
				/// <summary>
				/// Bool values use an empty delimiter and stay unquoted: SupportsWarnings(true)
				/// gives SupportsWarnings =True, using the capitalised form from bool.ToString().
				/// </summary>
				public static Predicate SupportsWarnings(bool val)
				{
					string del = "";
					Predicate pred = new Predicate();
					pred.Text = "SupportsWarnings =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate HasNodeAsParam(bool val)
				{
					string del = "";
					Predicate pred = new Predicate();
					pred.Text = "HasNodeAsParam =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate HasPathParam(bool val)
				{
					string del = "";
					Predicate pred = new Predicate();
					pred.Text = "HasPathParam =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate OutputSchemaUri(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "OutputSchemaUri =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate OutputSchemaComplexType(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "OutputSchemaComplexType =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate _CreatedBy(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_CreatedBy =" + del + val.ToString() + del;
					return pred;
				}
				/// <summary>
				/// The date is written with DateTime.ToString(), so its text follows the current
				/// culture's default format before it is quoted.
				/// </summary>
				public static Predicate _CreatedDate(DateTime val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_CreatedDate =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate _ModifiedBy(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_ModifiedBy =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate _ModifiedDate(DateTime val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_ModifiedDate =" + del + val.ToString() + del;
					return pred;
				}
				public static Predicate ID(string val)
				{
					string del = "\"";
					Predicate pred = new Predicate();
					pred.Text = "ID =" + del + val.ToString() + del;
					return pred;
				}
        }

        [CeliumGenerated()]
        public class Fields
        {
			/// <summary>
			/// Shared field-name objects whose strings match the storage keys used by the
			/// properties below, so Fields.MethodName names the same entry as the MethodName
			/// property.
			/// </summary>
			public static MethodNameField MethodName = new MethodNameField("MethodName");
			public static NamespaceField Namespace = new NamespaceField("Namespace");
			public static TypeNameField TypeName = new TypeNameField("TypeName");
			public static SignatureField Signature = new SignatureField("Signature");
			public static InputSchemaUriField InputSchemaUri = new InputSchemaUriField("InputSchemaUri");
			public static InputSchemaComplexTypeField InputSchemaComplexType = new InputSchemaComplexTypeField("InputSchemaComplexType");
			public static SupportsWarningsField SupportsWarnings = new SupportsWarningsField("SupportsWarnings");
			public static HasNodeAsParamField HasNodeAsParam = new HasNodeAsParamField("HasNodeAsParam");
			public static HasPathParamField HasPathParam = new HasPathParamField("HasPathParam");
			public static OutputSchemaUriField OutputSchemaUri = new OutputSchemaUriField("OutputSchemaUri");
			public static OutputSchemaComplexTypeField OutputSchemaComplexType = new OutputSchemaComplexTypeField("OutputSchemaComplexType");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
        }

        /// <summary>
        /// Storage key of the Hashtable that lists edited field names. ImportData passes it on when
        /// copying, and GetChanges reads it.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on instances built by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;

        private IQueryEngineHost host;
        /// <summary>
        /// Names of fields that had data when ImportData ran. Entries are only added there and
        /// never removed, and property setters do not add to it.
        /// </summary>
        Hashtable initializedFields = new Hashtable();

        /// <summary>
        /// storage is created before Schema and SchemaElementName are assigned, because those
        /// property setters write into storage.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration(IApplicationRepository app)
        {
            storage = new XmlInfoSet();
            host = app.Host;
            this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "CodeModuleFunctionDotNetConfiguration";
            this.App = app;
        }

        /// <summary>
        /// Builds an empty record for the given schema and complex type without setting host or
        /// App; GetChanges uses this form.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
        {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Creates no XmlInfoSet, so storage stays as the base class leaves it until ImportData or
        /// a caller sets it.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration()
        {
        }

        /// <summary>
        /// Defaults to copying the source.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration(IDataSource source) : this(source, true) { }
        /// <summary>
        /// ImportData runs before Schema and SchemaElementName are taken from the source. A copied
        /// XmlInfoSet therefore first gets them from the fresh storage, and they are then
        /// overwritten with the source's values.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration(IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            ImportData(source, copy);
            this.Schema = ((IProvidesSchema)source).Schema;
            this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns a new instance that holds only edited fields. When ChangeStatus is NoChange, or
        /// when there is no ___ChangedFields table, the result has no field values. After setting
        /// MethodName and ID, for example, the result holds just those two entries.
        /// </summary>
        public CodeModuleFunctionDotNetConfiguration GetChanges()
        {
            CodeModuleFunctionDotNetConfiguration changes = new CodeModuleFunctionDotNetConfiguration(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;

            if (this.ChangeStatus == ChangeStatus.NoChange)
            {
                return changes;
            }

            if (storage.Contains(ChangedFieldsID))
            {
                Hashtable table = (Hashtable)storage[ChangedFieldsID];
                // Repeated edits of one field map to a single key, so each field is copied once.
                foreach (string key in table.Keys)
                {
                    changes.storage[key] = storage[key];
                }

                return changes;
            }

            return changes;
        }

        /// <summary>
        /// Kept in storage under ___ChangeStatus so it travels with the data; an absent key reads
        /// as NoChange.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (storage.Contains("___ChangeStatus"))
                {
                    return (ChangeStatus)storage["___ChangeStatus"];
                }
                else
                {
                    return ChangeStatus.NoChange;
                }
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// The interface export delegates to the base class's ExportData.
        /// </summary>
        IDataSource ISupportsSaxda.ExportData()
        {
            return base.ExportData();
        }

        /// <summary>
        /// Converts the typed field to its name through the implicit operator, then checks
        /// initializedFields.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields found non-null during ImportData. A field set through a property
        /// still reports false unless it was also imported.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up the schema by the same identifier the app constructor uses and returns the
        /// complex type for this record.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            ZenriNex.Schema scheme = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            return scheme.FindElement("CodeModuleFunctionDotNetConfiguration");
        }

        /// <summary>
        /// Does the same lookup as GetCType, then returns that type's definition of fieldName.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            ZenriNex.Schema scheme = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            ZenriNex.Schema.ComplexType ctype = scheme.FindElement("CodeModuleFunctionDotNetConfiguration");
            return ctype.FindField(fieldName);
        }

        /// <summary>
        /// Accepts only IDataSourceNode input and throws InvalidCastException for anything else.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
        {
            if (data is IDataSourceNode) { }
            else throw new InvalidCastException();
            // With copyData, a new XmlInfoSet takes this instance's current Schema and
            // SchemaElementName and imports the node, so later edits do not touch the source.
            if (copyData)
            {
                XmlInfoSet xSet = new XmlInfoSet();
                xSet.Schema = this.Schema;
                xSet.SchemaElementName = this.SchemaElementName;
                xSet.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = xSet;
            }
            else
            {
                // Without copying, the source object itself becomes storage, so property setters
                // write straight into it. The cast throws if data is not an XmlInfoSet.
                storage = (XmlInfoSet)data;
            }
            // Fields are taken from the source's own schema type, and each one whose child data is
            // non-null is marked present in initializedFields.
            ZenriNex.Schema.ComplexType ctypeSource = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
            foreach (ZenriNex.Schema.ElementField fieldDef in ctypeSource.Fields.Values)
            {
                if ((data.GetChildData(fieldDef.Name) != null))
                {
                    initializedFields[fieldDef.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and SchemaElementName live on storage, so they change whenever storage is
        /// replaced and need storage to exist before use.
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

        /// <summary>
        /// Mark node as changed.  Typically called when value of field is modified.  Internally celium maintains a ChangeList.
        /// </summary>
        /// <param name="fieldName">We are maintaining a changed field list</param>
        public override void ChangedField(string fieldName)
        {
            // Any edit sets the whole record to EditAny, overwriting whatever status was stored
            // before.
            ChangeStatus = ChangeStatus.EditAny;
            // The table is created the first time any field changes, and both null and DBNull
            // count as missing. Setting a name to true again leaves one entry per field.
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
            {
                storage[ChangedFieldsID] = new Hashtable();
            }
            Hashtable table = (Hashtable)storage[ChangedFieldsID];
            table[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object bound to app.Host on every call.
        /// </summary>
        public CodeModuleFunctionDotNetConfigurationTypeServices Services(IApplicationRepository app)
        {
            return new CodeModuleFunctionDotNetConfigurationTypeServices(app.Host);
        }

		/// <summary>
		/// String properties read an absent or DBNull entry as an empty string, and any other
		/// stored value is cast to string. The setter stores value, null included, and logs the
		/// field through ChangedField, so setting null and then reading gives "".
		/// </summary>
		public string MethodName
		{
			get
			{
				object fieldValue = storage["MethodName"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["MethodName"] = value;
				ChangedField("MethodName");
			}
		}

		public string Namespace
		{
			get
			{
				object fieldValue = storage["Namespace"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["Namespace"] = value;
				ChangedField("Namespace");
			}
		}

		public string TypeName
		{
			get
			{
				object fieldValue = storage["TypeName"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["TypeName"] = value;
				ChangedField("TypeName");
			}
		}

		public string Signature
		{
			get
			{
				object fieldValue = storage["Signature"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["Signature"] = value;
				ChangedField("Signature");
			}
		}

		public string InputSchemaUri
		{
			get
			{
				object fieldValue = storage["InputSchemaUri"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["InputSchemaUri"] = value;
				ChangedField("InputSchemaUri");
			}
		}

		public string InputSchemaComplexType
		{
			get
			{
				object fieldValue = storage["InputSchemaComplexType"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["InputSchemaComplexType"] = value;
				ChangedField("InputSchemaComplexType");
			}
		}

		/// <summary>
		/// Bool properties read an absent or DBNull entry as false. The stored value must be a
		/// boxed bool, or the cast throws InvalidCastException.
		/// </summary>
		public bool SupportsWarnings
		{
			get
			{
				object fieldValue = storage["SupportsWarnings"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return false;
				return (bool)fieldValue;
			}
			set
			{
				storage["SupportsWarnings"] = value;
				ChangedField("SupportsWarnings");
			}
		}

		public bool HasNodeAsParam
		{
			get
			{
				object fieldValue = storage["HasNodeAsParam"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return false;
				return (bool)fieldValue;
			}
			set
			{
				storage["HasNodeAsParam"] = value;
				ChangedField("HasNodeAsParam");
			}
		}

		public bool HasPathParam
		{
			get
			{
				object fieldValue = storage["HasPathParam"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return false;
				return (bool)fieldValue;
			}
			set
			{
				storage["HasPathParam"] = value;
				ChangedField("HasPathParam");
			}
		}

		public string OutputSchemaUri
		{
			get
			{
				object fieldValue = storage["OutputSchemaUri"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["OutputSchemaUri"] = value;
				ChangedField("OutputSchemaUri");
			}
		}

		public string OutputSchemaComplexType
		{
			get
			{
				object fieldValue = storage["OutputSchemaComplexType"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["OutputSchemaComplexType"] = value;
				ChangedField("OutputSchemaComplexType");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object fieldValue = storage["_CreatedBy"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// Date properties read a missing or DBNull value as Utility.NullDate; any other stored
		/// value must be a boxed DateTime.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object fieldValue = storage["_CreatedDate"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)fieldValue;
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
				object fieldValue = storage["_ModifiedBy"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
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
				object fieldValue = storage["_ModifiedDate"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return Utility.NullDate;
				return (DateTime)fieldValue;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		/// <summary>
		/// ID follows the same string pattern, and setting it marks the record EditAny like any
		/// other field.
		/// </summary>
		public string ID
		{
			get
			{
				object fieldValue = storage["ID"];
				if(fieldValue == null || fieldValue == DBNull.Value)
					return "";
				return (string)fieldValue;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

        /// <summary>
        /// The interface import delegates to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource data)
        {
            base.ImportData(data);
        }
    }
}
