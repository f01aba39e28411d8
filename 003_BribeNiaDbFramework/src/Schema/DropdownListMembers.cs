/*
 * Represents one DropdownListMembers record whose values live in an XmlInfoSet keyed by field
 * name, alongside two bookkeeping entries: the change status and a table of changed field names.
 * Each property setter writes the value and then calls ChangedField, which marks the record
 * Modified and adds the field name to that table; GetChanges later copies only the listed fields
 * into a new record. ImportData fills the store and records which schema fields held data, which
 * IsPresent reports. The nested types supply typed field names, a query field list builder and
 * text predicates that use the same field names.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using ZenriNex;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;

    [CeliumGenerated()]
    [System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="DropdownListMembers")]
    public class DropdownListMembers : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IDropdownListMembers {
        
        /// <summary>
        /// Storage key of the Hashtable of changed field names; it is also passed to
        /// XmlInfoSet.ImportData when data is copied in.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";

        /// <summary>
        /// this is set to true in the object returned by the GetChanges
        /// method to distinguish from the full data set.
        /// </summary>
        public bool ChangesOnly = false;

        /// <summary>
        /// host is cached internally. All data sources keep it to avoid the
        /// passing of different hosts around.
        /// </summary>
        private ZenriNex.IQueryEngineHost host = null;

        /// <summary>
        /// This table tracks the fields that were present in the imported data.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        
        /// <summary>
        /// Binds a new store to the schema found by the identifier in the XmlType attribute and to
        /// this element name, and keeps the host and application for later use.
        /// </summary>
        public DropdownListMembers(ZenriNex.IApplicationRepository app) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "DropdownListMembers";
            this.App = app;
        }

        /// <summary>
        /// Used by GetChanges to make an empty record bound to the same schema and element.
        /// </summary>
        public DropdownListMembers(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }
        
        /// <summary>
        /// Creates no XmlInfoSet here, unlike the other constructors.
        /// </summary>
        public DropdownListMembers() {
        }

        public DropdownListMembers(ZenriNex.IDataSource source)
            : this(source, true) {
        }

        /// <summary>
        /// The schema and element name are copied from the source after ImportData because
        /// ImportData replaces this.storage, and the Schema and SchemaElementName setters write
        /// into whichever store is current. The source must implement IProvidesSchema or the casts
        /// throw InvalidCastException.
        /// </summary>
        public DropdownListMembers(ZenriNex.IDataSource source, bool copy) {
            this.storage = new ZenriNex.XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)(source)).SchemaElementName;
        }

        /// <summary>
        /// Use this to get an object holding only the values listed in the
        /// Changed Fields part of the Store.
        /// </summary>
        public DropdownListMembers GetChanges() {
            // Requires Schema and SchemaElementName to be set, since the empty result is built
            // from them.
            DropdownListMembers ret = new DropdownListMembers(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            ret.ChangesOnly = true;
            // An unmodified record yields an empty changes-only record.
            if (this.ChangeStatus == ZenriNex.ChangeStatus.UnModified) {
                return ret;
            }
            // Copies only the values whose names are keys in the changed-fields table; for
            // example, after setting Name and Position, the result holds just those two values.
            // The table itself is not copied into the result.
            if (this.storage.Contains(ChangedFieldsID)) {
                System.Collections.Hashtable changedFields = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
                System.Collections.ICollection keys = changedFields.Keys;
                foreach (string key in keys) {
                    ret.storage[key] = this.storage[key];
                }
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Use this to manage the various states of an instance of this object.
        /// </summary>
        public ZenriNex.ChangeStatus ChangeStatus {
            // A store with no ___ChangeStatus entry counts as UnModified, which is the state of
            // records built by the schema constructors until a setter runs.
            get {
                if ((this.storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.UnModified;
                }
                return ((ZenriNex.ChangeStatus)(this.storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Use this for getting to the internal store.
        /// </summary>
        ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        /// <summary>
        /// Checks the field's name string against the fields found during ImportData.
        /// </summary>
        public bool IsPresent(DropdownListMembers.BaseField field) {
            return IsPresent((string)(field));
        }

        /// <summary>
        /// Only ImportData fills this table, so a field assigned later through a property setter
        /// still reports false unless an import saw it.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Use this to obtain the complex type that corresponds 
        /// to this object.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
            // Looks the schema and element up on every call; nothing is cached, and GetFieldDef
            // below does the same.
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownListMembers");
        }

        /// <summary>
        /// Use this to obtain the def of the indicated field of the complex type that corresponds 
        /// to the object.
        /// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DropdownListMembers").FindField(fieldName); 
        }

        /// <summary>
        /// This ImportData works as for any other node, and enables all the
        /// features of the XmlInfoSet class. For details, please look at that
        /// class.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
            // Rejects anything that is not a single node with InvalidCastException.
            if ((data is ZenriNex.IDataSourceNode) == false) {
                throw new System.InvalidCastException();
            }
            // The copy is bound to this record's current schema and element name before import,
            // and the changed-fields key is passed along to the import. Without copying, the
            // source is used as the store itself, and the cast throws if it is not an XmlInfoSet.
            if (copyData) {
				XmlInfoSet temp = new XmlInfoSet();
				temp.Schema = this.Schema;
				temp.SchemaElementName = this.SchemaElementName;
                temp.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                this.storage = temp;
            }
            else {
                this.storage = ((ZenriNex.XmlInfoSet)(data));
            }
            // Marks each schema field for which the source has non-null child data, reading the
            // schema from the source rather than from this record. Entries are never removed here,
            // so fields seen by an earlier import stay marked.
            foreach (ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values) {
                if (data.GetChildData(field.Name) != null) {
                    this.initializedFields[field.Name] = true;
                }
            }
        }

        /// <summary>
        /// This is used to get the schema that is represented in the underlying
        /// store
        /// </summary>
        public override ZenriNex.Schema Schema {
            get {
                return ((ZenriNex.Schema)(base.storage.Schema));
            }
            set {
                base.storage.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return ((string)(base.storage.SchemaElementName));
            }
            set {
                base.storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every setter funnels through here, so assigning a value marks the record Modified even
        /// when the value is unchanged. A missing or DBNull table entry is replaced by a new
        /// Hashtable, and because names are keys, setting the same field twice records it once.
        /// </summary>
        public override void ChangedField(string fieldName) {
            ChangeStatus = ZenriNex.ChangeStatus.Modified;
            if (((this.storage[ChangedFieldsID] == System.DBNull.Value) 
                        || (this.storage[ChangedFieldsID] == null))) {
                this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
            }
            System.Collections.Hashtable temp = ((System.Collections.Hashtable)(this.storage[ChangedFieldsID]));
            temp[fieldName] = true;
        }

        /// <summary>
        /// Use this to get the associated service class
        /// </summary>
        public DropdownListMembersTypeServices Services(ZenriNex.IApplicationRepository app) {
            return new DropdownListMembersTypeServices(app.Host);
        }
        
		/// <summary>
		/// Missing or DBNull values read as an empty string, and a stored value of another type
		/// makes the cast throw. The other string properties below follow the same pattern.
		/// </summary>
		public string Name {
			get {
				object tmp = this.storage["Name"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["Name"]));
			}
			set {
				this.storage["Name"] = value;
				this.ChangedField("Name");
			}
		}

		public string Title {
			get {
				object tmp = this.storage["Title"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["Title"]));
			}
			set {
				this.storage["Title"] = value;
				this.ChangedField("Title");
			}
		}

		public string Description {
			get {
				object tmp = this.storage["Description"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["Description"]));
			}
			set {
				this.storage["Description"] = value;
				this.ChangedField("Description");
			}
		}

		/// <summary>
		/// Missing values read as 0, so this getter alone cannot tell an unset position from a
		/// stored 0.
		/// </summary>
		public double Position {
			get {
				object tmp = this.storage["Position"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return 0;
				}
				return ((double)(this.storage["Position"]));
			}
			set {
				this.storage["Position"] = value;
				this.ChangedField("Position");
			}
		}

		public string Icon {
			get {
				object tmp = this.storage["Icon"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["Icon"]));
			}
			set {
				this.storage["Icon"] = value;
				this.ChangedField("Icon");
			}
		}

		public string _CreatedBy {
			get {
				object tmp = this.storage["_CreatedBy"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["_CreatedBy"]));
			}
			set {
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// Missing values read as Utility.NullDate, as they do for _ModifiedDate.
		/// </summary>
		public System.DateTime _CreatedDate {
			get {
				object tmp = this.storage["_CreatedDate"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return Utility.NullDate;
				}
				return ((System.DateTime)(this.storage["_CreatedDate"]));
			}
			set {
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		public string _ModifiedBy {
			get {
				object tmp = this.storage["_ModifiedBy"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["_ModifiedBy"]));
			}
			set {
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate {
			get {
				object tmp = this.storage["_ModifiedDate"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return Utility.NullDate;
				}
				return ((System.DateTime)(this.storage["_ModifiedDate"]));
			}
			set {
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		public string ID {
			get {
				object tmp = this.storage["ID"];
				if (tmp == null || tmp == System.DBNull.Value) {
					return "";
				}
				return ((string)(this.storage["ID"]));
			}
			set {
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		/// <summary>
		/// Routes the interface call to the base class's one-argument ImportData.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}

        [CeliumGenerated()]
        public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails {
    
            /// <summary>
            /// Copies the current Fields array, or starts empty when it is null, then appends a
            /// reference to the field's name with the given aggregate and stores a new array. For
            /// example, two existing fields become a three-element array.
            /// </summary>
            public void AddField(DropdownListMembers.BaseField field, ZenriNex.AggregateType aggType) {
                List<ZenriNex.FieldReference> fields = (this.Fields == null) ? new List<ZenriNex.FieldReference>() :
                    new List<ZenriNex.FieldReference>(this.Fields);
                ZenriNex.FieldReference f = new ZenriNex.FieldReference((string)(field));
                f.AggregateType = aggType;
                fields.Add(f);
                this.Fields = fields.ToArray();
            }
        }

        [CeliumGenerated()]
		public class BaseField {
            private string field;

            /// <summary>
            /// Holds the field name that the implicit conversion below returns; these names are the
            /// same keys the properties use in the store.
            /// </summary>
            public BaseField(string field) {
                this.field = field;
            }

            public static implicit operator String(DropdownListMembers.BaseField bf) {
                return bf.field;
            }
		}
        
        [CeliumGenerated()]
        public class NameField : DropdownListMembers.BaseField {
            
            public NameField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class TitleField : DropdownListMembers.BaseField {
            
            public TitleField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class DescriptionField : DropdownListMembers.BaseField {
            
            public DescriptionField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class PositionField : DropdownListMembers.BaseField {
            
            public PositionField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class IconField : DropdownListMembers.BaseField {
            
            public IconField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class _CreatedByField : DropdownListMembers.BaseField {
            
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class _CreatedDateField : DropdownListMembers.BaseField {
            
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class _ModifiedByField : DropdownListMembers.BaseField {
            
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class _ModifiedDateField : DropdownListMembers.BaseField {
            
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }

        [CeliumGenerated()]
        public class IDField : DropdownListMembers.BaseField {
            
            public IDField(string a) : 
                    base(a) {
            }
        }

        /// <summary>
        /// Carries only the query text built by Pred.
        /// </summary>
        [CeliumGenerated()]
        public class Predicate {
            public string Text;
        }
    
        [CeliumGenerated()]
        public class Pred {

			/// <summary>
			/// Produces text such as Name ="abc" for val abc, with no space after the equals sign;
			/// a null val throws on ToString.
			/// </summary>
			public static DropdownListMembers.Predicate Name(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "Name =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate Title(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "Title =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate Description(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "Description =" + quote + val.ToString() + quote;
				return ret;
			}

			/// <summary>
			/// Uses an empty quote so the number appears bare, for example Position =2.5.
			/// </summary>
			public static DropdownListMembers.Predicate Position(double val) {
				string quote = "";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "Position =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate Icon(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "Icon =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate _CreatedBy(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return ret;
			}

			/// <summary>
			/// DateTime.ToString() follows the current culture, so the quoted date text depends on
			/// the thread's culture settings; _ModifiedDate below behaves the same.
			/// </summary>
			public static DropdownListMembers.Predicate _CreatedDate(System.DateTime val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "_CreatedDate =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate _ModifiedBy(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate _ModifiedDate(System.DateTime val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
				return ret;
			}

			public static DropdownListMembers.Predicate ID(string val) {
				string quote = "\"";
				DropdownListMembers.Predicate ret = new Predicate();
				ret.Text = "ID =" + quote + val.ToString() + quote;
				return ret;
			}

        }
    
        /// <summary>
        /// Shared static instances, one per property, whose names match the store keys; pass them
        /// to IsPresent or QueryRequest.AddField.
        /// </summary>
        [CeliumGenerated()]
        public class Fields {
            
            public Fields() {
            }
            
			public static DropdownListMembers.NameField Name = 
					new DropdownListMembers.NameField("Name");

			public static DropdownListMembers.TitleField Title = 
					new DropdownListMembers.TitleField("Title");

			public static DropdownListMembers.DescriptionField Description = 
					new DropdownListMembers.DescriptionField("Description");

			public static DropdownListMembers.PositionField Position = 
					new DropdownListMembers.PositionField("Position");

			public static DropdownListMembers.IconField Icon = 
					new DropdownListMembers.IconField("Icon");

			public static DropdownListMembers._CreatedByField _CreatedBy = 
					new DropdownListMembers._CreatedByField("_CreatedBy");

			public static DropdownListMembers._CreatedDateField _CreatedDate = 
					new DropdownListMembers._CreatedDateField("_CreatedDate");

			public static DropdownListMembers._ModifiedByField _ModifiedBy = 
					new DropdownListMembers._ModifiedByField("_ModifiedBy");

			public static DropdownListMembers._ModifiedDateField _ModifiedDate = 
					new DropdownListMembers._ModifiedDateField("_ModifiedDate");

			public static DropdownListMembers.IDField ID = 
					new DropdownListMembers.IDField("ID");
        }    
    }
}
