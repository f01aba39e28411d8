/*
 * Represents one ReportsAllScripts record whose fields live in a ZenriNex.XmlInfoSet and are read
 * and written through typed properties that map null or DBNull to empty strings or NullDate. Each
 * property setter calls ChangedField, which marks the record Changed and records the field name in
 * a Hashtable kept inside storage under ChangedFieldsID; GetChanges later copies just those fields
 * into a new record. ImportData either copies or adopts a source node and notes which schema
 * fields it held, which IsPresent reports. Nested types supply field names (BaseField, Fields),
 * quoted predicate text (Pred) and aggregate field lists for queries (QueryRequest).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated()] 
    [System.Xml.Serialization.XmlTypeAttribute( Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ReportsAllScripts")]
	public class ReportsAllScripts : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IReportsAllScripts {

        /// <summary>
        /// True only on records built by GetChanges.
        /// </summary>
        public bool ChangesOnly = false;
        /// <summary>
        /// Storage key for the Hashtable of changed field names. That Hashtable sits beside the
        /// data fields in the same storage.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        ZenriNex.IQueryEngineHost host = null;

        /// <summary>
        /// Names of schema fields that ImportData found non-null. Setters never add to it and no
        /// entry is ever removed, so it accumulates across imports.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// Looks up the schema through the app host by its fixed identifier and names the element
        /// ReportsAllScripts.
        /// </summary>
        public ReportsAllScripts(ZenriNex.IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();

            this.host = app.Host;
            Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "ReportsAllScripts";
            this.App = app;
        }

        /// <summary>
        /// Creates empty storage tied to the given schema, with the complex type's name as the
        /// element name. GetChanges uses this to make a blank record of the same type.
        /// </summary>
        public ReportsAllScripts(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();

            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        public ReportsAllScripts() {
        }

        public ReportsAllScripts(ZenriNex.IDataSource source)
            : this(source, true) {
        }

        /// <summary>
        /// ImportData runs first and may replace storage. Schema and SchemaElementName are then
        /// read from the source and written to whichever storage resulted, so the source must
        /// implement IProvidesSchema or the cast throws.
        /// </summary>
        public ReportsAllScripts(ZenriNex.IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);

            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        
        /// <summary>
        /// Always returns a new record of the same element type with ChangesOnly set. An Unchanged
        /// record, or one with no changed-field table, gives an empty record; otherwise each listed
        /// field's value is copied across. For example, after Title and Script are set, the result
        /// holds only Title and Script; the ChangeStatus entry and the changed-field table are not
        /// copied.
        /// </summary>
        public ReportsAllScripts GetChanges() {
            ReportsAllScripts changes = new ReportsAllScripts(Schema, Schema.FindElement(this.SchemaElementName));
            changes.ChangesOnly = true;

            if (ChangeStatus == ZenriNex.ChangeStatus.Unchanged) return changes;

            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable fields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                foreach (string key in fields.Keys) {
                    changes.storage[key] = this.storage[key];
                }
                return changes;
            }
            else {
                return changes;
            }
        }



        /// <summary>
        /// Stored in the same storage under the ___ChangeStatus key. When that key is absent, the
        /// record reads as Unchanged.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            get {
                return (ZenriNex.ChangeStatus)(this.storage.Contains("___ChangeStatus") ? this.storage["___ChangeStatus"] : ZenriNex.ChangeStatus.Unchanged);
            }

            set {
                this.storage["___ChangeStatus"] = value;
            }
        }



        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        public bool IsPresent(BaseField field) {
            return IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields found non-null during an ImportData. A field set later through a
        /// property still reports false.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Both static lookups go through the app host by the same fixed schema identifier on every
        /// call, with nothing cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllScripts");
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ReportsAllScripts").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only nodes; any other source throws InvalidCastException. With copyData, a new
        /// XmlInfoSet carrying this record's current schema and element name imports the node.
        /// Without it, the node itself becomes storage and is shared with the caller. The loop then
        /// walks the fields that the source's own schema defines for its element and marks each one
        /// whose child data is non-null.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            if ((data is ZenriNex.IDataSourceNode) == false) {
                throw new InvalidCastException();
            }
            if (copyData) {
                ZenriNex.XmlInfoSet copy = new ZenriNex.XmlInfoSet();
                copy.Schema = this.Schema;
                copy.SchemaElementName = this.SchemaElementName;
                copy.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                this.storage = copy;

            } else {
                this.storage = (ZenriNex.XmlInfoSet)data;
            }
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(field.Name) != null) this.initializedFields[field.Name] = true;
            }

        }


        public override ZenriNex.Schema Schema {
            get {
                return this.storage.Schema;
            }
            set {
                this.storage.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return this.storage.SchemaElementName;
            }
            set {
                this.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every property setter ends here, so the record becomes Changed even when the new value
        /// equals the old one. The changed-field table is created on first use, when its storage
        /// slot is null or DBNull, and then the field name is added; setting the same field twice
        /// leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable fields = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
            fields[fieldName] = true;
        }

        /// <summary>
        /// Builds a new services object from the app's host on each call.
        /// </summary>
        public ReportsAllScriptsTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new ReportsAllScriptsTypeServices(app.Host);
        }

        #region Type-Safe Field Accessors

        /// <summary>
        /// Getters turn null or DBNull into an empty string, or into NullDate for DateTime fields,
        /// so callers never see null; a DateTime cast throws if storage holds another type. Setters
        /// write to storage first and then call ChangedField with the same name.
        /// </summary>
        public string Path { get { object o = this.storage["Path"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["Path"] = value; ChangedField("Path"); } }
        public string Type { get { object o = this.storage["Type"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["Type"] = value; ChangedField("Type"); } }
        public string Title { get { object o = this.storage["Title"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["Title"] = value; ChangedField("Title"); } }
        public string Script { get { object o = this.storage["Script"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["Script"] = value; ChangedField("Script"); } }
        public DateTime LastModifiedDate { get { object o = this.storage["LastModifiedDate"]; return (o == null || o == DBNull.Value) ? Radeo.Utilities.Utility.NullDate : (DateTime)o; } set { this.storage["LastModifiedDate"] = value; ChangedField("LastModifiedDate"); } }
        public string LastModifiedBy { get { object o = this.storage["LastModifiedBy"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["LastModifiedBy"] = value; ChangedField("LastModifiedBy"); } }
        public DateTime ModifiedSince { get { object o = this.storage["ModifiedSince"]; return (o == null || o == DBNull.Value) ? Radeo.Utilities.Utility.NullDate : (DateTime)o; } set { this.storage["ModifiedSince"] = value; ChangedField("ModifiedSince"); } }
        public string _CreatedBy { get { object o = this.storage["_CreatedBy"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); } }
        public DateTime _CreatedDate { get { object o = this.storage["_CreatedDate"]; return (o == null || o == DBNull.Value) ? Radeo.Utilities.Utility.NullDate : (DateTime)o; } set { this.storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); } }
        public string _ModifiedBy { get { object o = this.storage["_ModifiedBy"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); } }
        public DateTime _ModifiedDate { get { object o = this.storage["_ModifiedDate"]; return (o == null || o == DBNull.Value) ? Radeo.Utilities.Utility.NullDate : (DateTime)o; } set { this.storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); } }
        public string ID { get { object o = this.storage["ID"]; return (o == null || o == DBNull.Value) ? "" : (string)o; } set { this.storage["ID"] = value; ChangedField("ID"); } }
        #endregion


		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data) {
			base.ImportData(data);
		}

		#region Extensions


		[CeliumGenerated()] 
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {

			/// <summary>
			/// Fields is never changed in place. The current array, or nothing if it is null, is
			/// copied into a list, one FieldReference with the aggregate type is appended, and a
			/// new array replaces the old. A request with two fields ends with three, and adding
			/// the same field again gives a duplicate entry.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType) {
				List<ZenriNex.FieldReference> fieldlist = (this.Fields == null)  ? new List<ZenriNex.FieldReference>()  : new List<ZenriNex.FieldReference>(this.Fields);
				ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);
				fr.AggregateType = aggType;
				fieldlist.Add(fr);
				this.Fields = fieldlist.ToArray();
			}
		}

		/// <summary>
		/// Carries a field name, which the implicit string conversion returns, so IsPresent and
		/// AddField can take a BaseField where a name string is needed.
		/// </summary>
		[CeliumGenerated()] 
		public class BaseField {
			string field;
			public BaseField (string field) {
				this.field = field;
			}
			public static implicit operator string (BaseField bf) {
			  return bf.field;
			}
		}

		/// <summary>
		/// Each subclass only gives a field its own type so that calls can be typed; none of them
		/// adds behaviour.
		/// </summary>
		[CeliumGenerated()] 
		public class PathField : BaseField {
			public PathField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class TypeField : BaseField {
			public TypeField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class TitleField : BaseField {
			public TitleField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class ScriptField : BaseField {
			public ScriptField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class LastModifiedDateField : BaseField {
			public LastModifiedDateField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class LastModifiedByField : BaseField {
			public LastModifiedByField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class ModifiedSinceField : BaseField {
			public ModifiedSinceField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class _CreatedByField : BaseField {
			public _CreatedByField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class _CreatedDateField : BaseField {
			public _CreatedDateField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class _ModifiedByField : BaseField {
			public _ModifiedByField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class _ModifiedDateField : BaseField {
			public _ModifiedDateField(string a) : base(a) {}
		}

		[CeliumGenerated()] 
		public class IDField : BaseField {
			public IDField(string a) : base(a) {}
		}

		/// <summary>
		/// Holds predicate text as built by Pred.
		/// </summary>
		[CeliumGenerated()] 
		public class Predicate {
			public string Text;
		}

		/// <summary>
		/// Each method builds the field name, a space, an equals sign, then the value in double
		/// quotes, with no space after the equals sign; Pred.Title("Q1") gives Title ="Q1". The
		/// value is inserted unchanged between the quotes, and a null string throws from
		/// val.ToString().
		/// </summary>
		[CeliumGenerated()] 
		public class Pred {
			public static Predicate Path (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Path =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate Type (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Type =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate Title (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Title =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate Script (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Script =" + quote + val.ToString() + quote;
				return p;
			}
			/// <summary>
			/// DateTime values go through DateTime.ToString(), so the text follows the current
			/// culture's date format.
			/// </summary>
			public static Predicate LastModifiedDate (DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "LastModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate LastModifiedBy (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "LastModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate ModifiedSince (DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ModifiedSince =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _CreatedBy (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _CreatedDate (DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _ModifiedBy (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate _ModifiedDate (DateTime val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return p;
			}
			public static Predicate ID (string val) {
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + quote + val.ToString() + quote;
				return p;
			}
		}

		/// <summary>
		/// One shared instance per field, each named exactly like its property and storage key.
		/// Passing one of these to IsPresent or AddField supplies the name string.
		/// </summary>
		[CeliumGenerated()] 
		public class Fields {
			public Fields() {}
			public static PathField Path = new PathField("Path");
			public static TypeField Type = new TypeField("Type");
			public static TitleField Title = new TitleField("Title");
			public static ScriptField Script = new ScriptField("Script");
			public static LastModifiedDateField LastModifiedDate = new LastModifiedDateField("LastModifiedDate");
			public static LastModifiedByField LastModifiedBy = new LastModifiedByField("LastModifiedBy");
			public static ModifiedSinceField ModifiedSince = new ModifiedSinceField("ModifiedSince");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		#endregion
	}
}
