/*
 * Wraps one Wiki record, held in an XmlInfoSet storage, as typed properties that read fields by
 * name and record every write. Each setter stores the value and calls ChangedField. ChangedField
 * sets the record's status to Modified and adds the field name to a hashtable kept inside the same
 * storage, so change data travels with exported data. GetChanges then copies only the listed
 * fields into a fresh record. ImportData either copies or adopts a node and notes which schema
 * fields it carried, which IsPresent reports. Nested helpers give field-name tokens, equality
 * predicate text and query field lists.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System;
    using System.Collections;
	using System.Collections.Generic;
	using ZenriNex;
    using System.Xml.Serialization;

    /// <generated/>
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Wiki")]
	[CeliumGenerated]
	public class Wiki : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IWiki
	{
		/// <summary>
		/// Set to true on the partial copies that GetChanges returns.
		/// </summary>
		public bool ChangesOnly;

		/// <summary>
		/// Storage key under which the hashtable of changed field names is kept; the copying branch
		/// of ImportData also passes it to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Taken from the application in the repository constructor; the other constructors leave
		/// it null.
		/// </summary>
		IQueryEngineHost host;

		/// <summary>
		/// Names of schema fields found with data during ImportData, each mapped to true. Setters
		/// do not add to it, so a field set only through a property reports false from IsPresent.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// Builds an empty record bound to the Wiki element of the schema found through the
		/// application's host, and keeps both the host and the application.
		/// </summary>
		public Wiki(IApplicationRepository app) 
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "Wiki";
			App = app;
		}

        /// <summary>
        /// Builds an empty record for a given schema and complex type without an application;
        /// GetChanges uses it for the change copy, and Host and App stay unset.
        /// </summary>
        public Wiki(Schema schema, Schema.ComplexType ctype) {
            storage = new XmlInfoSet();
            this.Schema = schema;
            this.SchemaElementName = ctype.Name;
        }

        /// <summary>
        /// Creates no storage here, so every property and ImportData use whatever storage the base
        /// class provides.
        /// </summary>
        public Wiki() {
		}

        /// <summary>
        /// Copies the source rather than adopting it.
        /// </summary>
        public Wiki(IDataSource source) : this(source, true) {
        }

        /// <summary>
        /// ImportData runs before Schema and SchemaElementName are set because it replaces storage,
        /// and values set earlier would stay on the discarded XmlInfoSet. The source must implement
        /// IProvidesSchema, or the casts throw InvalidCastException. With copy false the record
        /// writes straight into the source's own XmlInfoSet.
        /// </summary>
        public Wiki(IDataSource source, bool copy) {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((IProvidesSchema)(source)).Schema;
            this.SchemaElementName = ((IProvidesSchema)(source)).SchemaElementName;
        }

        /// <summary>
        /// Returns a new record holding only the fields named in the changed-fields hashtable, with
        /// their current values; an unchanged record, or one with no hashtable, yields an empty
        /// copy. Values go straight into the copy's storage, so the copy has no ___ChangeStatus
        /// entry and its ChangeStatus reads None. Example: after the Title and View setters run,
        /// the copy carries just Title and View.
        /// </summary>
        public Wiki GetChanges() {
            Wiki stor = new Wiki(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            stor.ChangesOnly = true;
            // None means storage has no ___ChangeStatus entry or holds None, so there is nothing
            // to copy.
            if ((this.ChangeStatus == ZenriNex.ChangeStatus.None)) {
                return stor;
            }
            if (storage.Contains(Wiki.ChangedFieldsID)) {
                Hashtable changedFields = ((Hashtable)(storage[Wiki.ChangedFieldsID]));
                // Only the keys matter; every stored value is true.
                foreach (string fld in changedFields.Keys) {
                    stor.storage[fld] = this.storage[fld];
                }
                return stor;
            }
            return stor;
        }

        /// <summary>
        /// Kept in storage under ___ChangeStatus rather than in a field, so it goes out with
        /// ExportData and is read back when the exported node is wrapped again. A missing entry
        /// reads as None.
        /// </summary>
        public ChangeStatus ChangeStatus {
            get {
                if ((storage.Contains("___ChangeStatus") == false)) {
                    return ZenriNex.ChangeStatus.None;
                }
                return ((ChangeStatus)(storage["___ChangeStatus"]));
            }
            set {
                this.storage["___ChangeStatus"] = value;
            }
        }

        /// <summary>
        /// Hands back the base class's export unchanged.
        /// </summary>
        IDataSource ZenriNex.ISupportsSaxda.ExportData() {
            return base.ExportData();
        }

        /// <summary>
        /// Turns the token into its field name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent(Wiki.BaseField field) {
            return this.IsPresent(((string)(field)));
        }

        /// <summary>
        /// Entries are never removed, so a field seen with data in any earlier import stays
        /// present.
        /// </summary>
        public bool IsPresent(string fieldName) {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks up the same schema the repository constructor uses, searching again through the
        /// host on each call.
        /// </summary>
        public static Schema.ComplexType GetCType(AppObjects app) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Wiki");
        }

        /// <summary>
        /// Goes one step past GetCType to the named field's definition.
        /// </summary>
        public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
            return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Wiki").FindField(fieldName);
        }

        /// <summary>
        /// Accepts only IDataSourceNode input and throws InvalidCastException for anything else.
        /// With copyData true a new XmlInfoSet is filled from the node under this record's current
        /// schema and element name. Otherwise the node itself becomes storage, which requires it to
        /// be an XmlInfoSet. Afterwards each field of the source's schema element that has child
        /// data is noted for IsPresent.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if ((!(data is IDataSourceNode))) {
                throw new System.InvalidCastException();
            }
            if (copyData) {
                XmlInfoSet newinfo = new XmlInfoSet();
                newinfo.Schema = this.Schema;
                newinfo.SchemaElementName = this.SchemaElementName;
                newinfo.ImportData(data as IDataSourceNode, Wiki.ChangedFieldsID);
                this.storage = newinfo;
            }
            else {
                this.storage = ((XmlInfoSet)(data));
            }
            // Uses the source's schema and element, not this record's, so data must also implement
            // IProvidesSchema.
            foreach (Schema.ElementField ef in ((IProvidesSchema)(data)).Schema.FindElement(((IProvidesSchema)(data)).SchemaElementName).Fields.Values) {
                if ((data.GetChildData(ef.Name) != null)) {
                    this.initializedFields[ef.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and SchemaElementName both live on storage, so replacing storage, as ImportData
        /// does, replaces them too.
        /// </summary>
        public override Schema Schema {
            get {
                return storage.Schema;
            }
            set {
                storage.Schema = value;
            }
        }

        public override string SchemaElementName {
            get {
                return storage.SchemaElementName;
            }
            set {
                storage.SchemaElementName = value;
            }
        }

        /// <summary>
        /// Every property setter calls this. It overwrites any earlier status with Modified,
        /// including Added set by a sequence's Add. It then creates the changed-fields hashtable on
        /// first use and adds the name. Example: setting Title twice leaves one entry, Title.
        /// </summary>
        public override void ChangedField(string fieldName) {
            this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
            // The storage indexer yields null or DBNull for a missing key, as the getters also
            // assume, so either means the hashtable does not exist yet.
            if ((((storage[Wiki.ChangedFieldsID] == System.DBNull.Value) 
                        || (storage[Wiki.ChangedFieldsID] == null)) 
                        == true)) {
                storage[Wiki.ChangedFieldsID] = new Hashtable();
            }
            Hashtable changedFields = ((Hashtable)(storage[Wiki.ChangedFieldsID]));
            changedFields[fieldName] = true;
        }

        /// <summary>
        /// Creates a new services object on each call, passing on only the application's host.
        /// </summary>
        public WikiTypeServices Services(IApplicationRepository app) {
            return new WikiTypeServices(app.Host);
        }

		/// <summary>
		/// Missing or DBNull reads as an empty string, so an empty value and an absent one look the
		/// same here; IsPresent tells them apart only for imported data.
		/// </summary>
		public string Title {
			get {
				object fld = storage["Title"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["Title"] = value;
				this.ChangedField("Title");
			}
		}

		public string Source {
			get {
				object fld = storage["Source"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["Source"] = value;
				this.ChangedField("Source");
			}
		}

		public string View {
			get {
				object fld = storage["View"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["View"] = value;
				this.ChangedField("View");
			}
		}

		/// <summary>
		/// Returns null, not an empty sequence, when no comments are stored; otherwise wraps the
		/// stored data with copy set to false.
		/// </summary>
		public WikiCommentsSequence Comments {
			get {
				object fld = storage["Comments"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return null;
				}
				return new WikiCommentsSequence(fld as IDataSource, false);
			}
			set {
				// Stores the sequence's exported data, or null to clear the field; either way the
				// field is marked changed.
				storage["Comments"] = ((value == null) ? 
                        null : 
                        ((ISupportsSaxda)(value)).ExportData());
				this.ChangedField("Comments");
			}
		}

		/// <summary>
		/// An absent date reads as Radeo.Utilities.Utility.NullDate instead of failing the DateTime
		/// cast.
		/// </summary>
		public System.DateTime _ModifiedDate {
			get {
				object fld = storage["_ModifiedDate"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((System.DateTime)(fld));
			}
			set {
				storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}

		public string _ModifiedBy {
			get {
				object fld = storage["_ModifiedBy"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _CreatedDate {
			get {
				object fld = storage["_CreatedDate"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((System.DateTime)(fld));
			}
			set {
				storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}

		public string _CreatedBy {
			get {
				object fld = storage["_CreatedBy"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}

		public string ID {
			get {
				object fld = storage["ID"];
				if (((fld == null) 
							|| (fld == System.DBNull.Value))) {
					return "";
				}
				return ((string)(fld));
			}
			set {
				storage["ID"] = value;
				this.ChangedField("ID");
			}
		}

        /// <summary>
        /// Goes to the base class's one-argument ImportData, not to the two-argument override
        /// above.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource a) {
            base.ImportData(a);
        }
		
        /// <generated/>
        /// <summary>
        /// Use to invoke query src
        /// </summary>
        [CeliumGenerated]
        public class QueryRequest : QuerySource.QueryRequestDetails {
            /// <summary>
            /// Each call copies the current Fields into a list, appends one FieldReference carrying
            /// the aggregate, and writes a new array back, so fields keep call order; a null Fields
            /// starts an empty list. Example: calls with Title and then ID give two entries, Title
            /// first.
            /// </summary>
            public void AddField(
                        Wiki.BaseField field,
                        AggregateType aggType) {
                List<FieldReference> fields = (this.Fields == null ?
                            new List<FieldReference>() :
                            new List<FieldReference>(this.Fields));
                FieldReference fr = new FieldReference(
                            ((string)(field)));
                fr.AggregateType = aggType;
                fields.Add(fr);
                this.Fields = fields.ToArray();
            }
        }
        
		/// <generated/>
        [CeliumGenerated]
        public class BaseField {
            /// <summary>
            /// Storage key name that the token stands for.
            /// </summary>
            private string field;

            public BaseField(string field) {
                this.field = field;
            }

            /// <summary>
            /// Lets a token go wherever a field name string is expected; a null token throws
            /// NullReferenceException.
            /// </summary>
            public static implicit operator string (BaseField bf) {
                return bf.field;
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class TitleField : BaseField {
            /// <summary>
            /// Each field has its own token subclass, which adds nothing beyond the name passed to
            /// BaseField.
            /// </summary>
            public TitleField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class SourceField : BaseField {
            public SourceField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class ViewField : BaseField {
            public ViewField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class CommentsField : BaseField {
            public CommentsField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class _ModifiedDateField : BaseField {
            public _ModifiedDateField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class _ModifiedByField : BaseField {
            public _ModifiedByField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class _CreatedDateField : BaseField {
            public _CreatedDateField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class _CreatedByField : BaseField {
            public _CreatedByField(string a) : 
                    base(a) {
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class IDField : BaseField {
            public IDField(string a) : 
                    base(a) {
            }
        }
        
		/// <generated/>
        [CeliumGenerated]
        public class Predicate {
			/// <summary>
			/// Condition text built by Pred.
			/// </summary>
			public string Text;
        }

		/// <generated/>
        [CeliumGenerated]
        public class Pred {
            /// <summary>
            /// Builds the field name, a space, an equals sign, then the value in double quotes.
            /// Example: Title("Home") gives Title ="Home". A null val throws NullReferenceException
            /// at ToString.
            /// </summary>
            public static Predicate Title(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("Title =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate Source(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("Source =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate View(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("View =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            /// <summary>
            /// The date becomes text through DateTime.ToString(), whose default format follows the
            /// current culture, so the text varies with culture settings.
            /// </summary>
            public static Predicate _ModifiedDate(System.DateTime val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("_ModifiedDate =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate _ModifiedBy(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("_ModifiedBy =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate _CreatedDate(System.DateTime val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("_CreatedDate =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate _CreatedBy(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("_CreatedBy =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
            public static Predicate ID(string val) {
                string qt = "\"";
                Wiki.Predicate p = new Wiki.Predicate();
                p.Text = ("ID =" 
							+ (qt + (val.ToString() + qt)));
				return p;
            }
        }

		/// <generated/>
        [CeliumGenerated]
        public class Fields {
			/// <summary>
			/// Static members hold one token per field; Comments has a token here but no Pred
			/// builder.
			/// </summary>
			public Fields() {
			}

			/// <summary>
			/// Each token's name must match the storage key its property uses, since IsPresent and
			/// QueryRequest look fields up by this string.
			/// </summary>
			public static TitleField Title = new TitleField("Title");
			public static SourceField Source = new SourceField("Source");
			public static ViewField View = new ViewField("View");
			public static CommentsField Comments = new CommentsField("Comments");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static IDField ID = new IDField("ID");
		}
    }
}
#pragma warning restore 1591
