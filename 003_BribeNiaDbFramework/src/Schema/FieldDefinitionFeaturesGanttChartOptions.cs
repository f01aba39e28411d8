/*
 * Wraps one schema-described record of Gantt chart option settings in a keyed storage set and
 * exposes each stored value as a typed property. Every setter writes its value and then records
 * the field name in a hashtable kept inside the same storage under a reserved key, next to a
 * change status under another reserved key. GetChanges reads both to build a copy that holds only
 * the recorded fields. ImportData fills storage from a data source, either as a new copy or by
 * adopting the source object itself, and notes which schema fields the source carried so that
 * IsPresent can answer later. Nested helper types give field names, query fields and filter text
 * in typed form.
 */
using System;
using System.Collections;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.Interfaces;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesGanttChartOptions")]
    public class FieldDefinitionFeaturesGanttChartOptions: BaseNode, IProvidesSchema, ISupportsSaxda, IFieldDefinitionFeaturesGanttChartOptions {
		/// <summary>
		/// Reserved storage key under which ChangedField keeps a Hashtable of field names; its keys
		/// are the only values GetChanges copies.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;

		/// <summary>
		/// Binds to the app's host, looks the schema up by namespace and fixes the element name;
		/// only this constructor sets host and App.
		/// </summary>
		public FieldDefinitionFeaturesGanttChartOptions(IApplicationRepository app): base() {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27"); 
			SchemaElementName = "FieldDefinitionFeaturesGanttChartOptions";
			App = app;
		}
        /// <summary>
        /// Used by GetChanges to create an empty record with the same schema and element name as
        /// the original, without any app or host.
        /// </summary>
        public FieldDefinitionFeaturesGanttChartOptions(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
            Schema = schema;
            SchemaElementName = ctype.Name;
        }

        public FieldDefinitionFeaturesGanttChartOptions(): base() {
        }

		public FieldDefinitionFeaturesGanttChartOptions(IDataSource source) : this(source, true) {}
       	
        /// <summary>
        /// Imports first, then takes schema and element name from the source, so the instance is
        /// described the same way as the data it read. With copy false the storage is the source
        /// object itself, so later property writes change the source.
        /// </summary>
        public FieldDefinitionFeaturesGanttChartOptions(IDataSource source, bool copy) {
			storage = new XmlInfoSet();
            ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }

       	/// <summary>
       	/// Returns a new record with ChangesOnly set that holds only the values listed in the
       	/// changed-field table. With status NoChange, or with no table stored, the result holds no
       	/// values. Example: after ChartName and Filter are set, the table has those two keys and
       	/// only those two values are copied.
       	/// </summary>
       	public FieldDefinitionFeaturesGanttChartOptions GetChanges() {
			FieldDefinitionFeaturesGanttChartOptions cfed = new FieldDefinitionFeaturesGanttChartOptions(Schema, Schema.FindElement(SchemaElementName));
			cfed.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.NoChange) {
				return cfed;
			}
			if (storage.Contains(ChangedFieldsID)) {
				Hashtable fields = (Hashtable)storage[ChangedFieldsID];
				foreach (string key in fields.Keys) {
					cfed.storage[key] = storage[key];
				}
				return cfed;
			} else {
				return cfed;
			}
		}

       	/// <summary>
       	/// Kept in the record's own storage under a reserved key, so it travels with the data; a
       	/// record that was never marked reads as NoChange.
       	/// </summary>
       	public ChangeStatus ChangeStatus {
			get {
				if (!storage.Contains("___ChangeStatus")) {
            	    return ChangeStatus.NoChange;
				} else {
    	            return (ChangeStatus)storage["___ChangeStatus"];
				}
        	}
			set {
				storage["___ChangeStatus"] = value;
			}
        }
       	
       	IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}

		/// <summary>
		/// True only for fields that an earlier ImportData found in the source data; setting a
		/// property does not add to this table.
		/// </summary>
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Filled by ImportData; entries are added but never removed in this class, so a second
		/// import keeps the names from the first.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();
		/// <summary>
		/// Wraps a field name so that calls such as Sort and Find take typed field objects; the
		/// implicit conversion yields the plain name string.
		/// </summary>
		public class BaseField {
			string field;
			public BaseField(string field) {
				this.field = field;
			}
			public static implicit operator string (BaseField bf) {
				return bf.field;
			}
		}
		public class QueryRequest: QuerySource.QueryRequestDetails
		{	public void AddField(BaseField field, AggregateType aggType) {
				System.Collections.Generic.List<FieldReference> list = Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(Fields);
				FieldReference fr = new FieldReference((string)field);
				fr.AggregateType = aggType;
				list.Add(fr);
				Fields = list.ToArray();
			}
		}
		/// <summary>
		/// One subclass per field gives each field its own type, while all of them convert to their
		/// names through BaseField.
		/// </summary>
		public class ChartNameField: BaseField { public ChartNameField(string a): base(a) {}}
		public class CaptionField: BaseField { public CaptionField(string a): base(a) {}}
		public class NameFieldField: BaseField { public NameFieldField(string a): base(a) {}}
		public class DateStartFieldField: BaseField { public DateStartFieldField(string a): base(a) {}}
		public class DateEndFieldField: BaseField { public DateEndFieldField(string a): base(a) {}}
		public class CategoryFieldField: BaseField { public CategoryFieldField(string a): base(a) {}}
		public class ContinuityReferenceField: BaseField { public ContinuityReferenceField(string a): base(a) {}}
		public class MilestonesField: BaseField { public MilestonesField(string a): base(a) {}}
		public class MilestonesDateFieldField: BaseField { public MilestonesDateFieldField(string a): base(a) {}}
		public class FilterField: BaseField { public FilterField(string a): base(a) {}}
		public class _CreatedByField: BaseField { public _CreatedByField(string a): base(a) {}}
		public class _CreatedDateField: BaseField { public _CreatedDateField(string a): base(a) {}}
		public class _ModifiedByField: BaseField { public _ModifiedByField(string a): base(a) {}}
		public class _ModifiedDateField: BaseField { public _ModifiedDateField(string a): base(a) {}}
		public class IDField: BaseField { public IDField(string a): base(a) {}}
		public class Predicate {
			public string Text;
		}
		/// <summary>
		/// Each method builds filter text from the field name, a space, an equals sign and the
		/// value in double quotes; for example ChartName("Plan") gives ChartName ="Plan". The value
		/// is inserted as given. A null string makes val.ToString() throw NullReferenceException,
		/// and DateTime values use the default ToString format of the current culture.
		/// </summary>
		public class Pred {
			public static Predicate ChartName(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "ChartName =" + q + val.ToString() + q; return p;}
			public static Predicate Caption(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "Caption =" + q + val.ToString() + q; return p;}
			public static Predicate NameField(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "NameField =" + q + val.ToString() + q; return p;}
			public static Predicate DateStartField(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "DateStartField =" + q + val.ToString() + q; return p;}
			public static Predicate DateEndField(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "DateEndField =" + q + val.ToString() + q; return p;}
			public static Predicate CategoryField(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "CategoryField =" + q + val.ToString() + q; return p;}
			public static Predicate ContinuityReference(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "ContinuityReference =" + q + val.ToString() + q; return p;}
			public static Predicate Milestones(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "Milestones =" + q + val.ToString() + q; return p;}
			public static Predicate MilestonesDateField(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "MilestonesDateField =" + q + val.ToString() + q; return p;}
			public static Predicate Filter(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "Filter =" + q + val.ToString() + q; return p;}
			public static Predicate _CreatedBy(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "_CreatedBy =" + q + val.ToString() + q; return p;}
			public static Predicate _CreatedDate(DateTime val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "_CreatedDate =" + q + val.ToString() + q; return p;}
			public static Predicate _ModifiedBy(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "_ModifiedBy =" + q + val.ToString() + q; return p;}
			public static Predicate _ModifiedDate(DateTime val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "_ModifiedDate =" + q + val.ToString() + q; return p;}
			public static Predicate ID(string val) {string q = "\"";	Predicate p = new Predicate(); p.Text = "ID =" + q + val.ToString() + q; return p;}
		}
		/// <summary>
		/// Shared static instances holding the schema field names, for passing to IsPresent, Sort,
		/// Find or QueryRequest.AddField.
		/// </summary>
		public class Fields {
			public static ChartNameField ChartName = new ChartNameField("ChartName");
			public static CaptionField Caption = new CaptionField("Caption");
			public static NameFieldField NameField = new NameFieldField("NameField");
			public static DateStartFieldField DateStartField = new DateStartFieldField("DateStartField");
			public static DateEndFieldField DateEndField = new DateEndFieldField("DateEndField");
			public static CategoryFieldField CategoryField = new CategoryFieldField("CategoryField");
			public static ContinuityReferenceField ContinuityReference = new ContinuityReferenceField("ContinuityReference");
			public static MilestonesField Milestones = new MilestonesField("Milestones");
			public static MilestonesDateFieldField MilestonesDateField = new MilestonesDateFieldField("MilestonesDateField");
			public static FilterField Filter = new FilterField("Filter");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}

		private IQueryEngineHost host;
		/// <summary>
		/// Looks the schema up through the host on every call instead of keeping it.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesGanttChartOptions");
		}

		/// <summary>
		/// Does the same lookup as GetCType, then asks the element for the named field.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesGanttChartOptions").FindField(fieldName);
		}

        /// <summary>
        /// Anything that is not a node is rejected with InvalidCastException before storage is
        /// touched. With copyData the node is imported into a new set that uses this instance's
        /// current schema and element name, with the changed-field key passed along. Otherwise
        /// storage becomes the node itself.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData) {
            if (!(data is IDataSourceNode)) throw new InvalidCastException();
            // Import just information provided.
			// If copy is false, then reuse data directly.
            if (copyData) {
                XmlInfoSet nd = new XmlInfoSet();
                nd.Schema = Schema;
                nd.SchemaElementName = SchemaElementName;
                nd.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = nd;
            } else {
                storage = (XmlInfoSet)data;
            }
            // create initializedFields table
			ZenriNex.Schema.ComplexType ct = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
            foreach (ZenriNex.Schema.ElementField ef in ct.Fields.Values) {
                if (data.GetChildData(ef.Name) != null) {
                    initializedFields[ef.Name] = true;
                }
            }
        }

        /// <summary>
        /// Schema and element name live on the storage, so replacing storage in ImportData also
        /// changes what these report.
        /// </summary>
        public override ZenriNex.Schema Schema {
            get { return storage.Schema;}
            set {storage.Schema = value;}
        }

        public override string SchemaElementName {
            get {return storage.SchemaElementName;}
            set {storage.SchemaElementName = value;}
        }

		/// <summary>
		/// Called by every setter after the write. It sets the status to Changed whatever it was
		/// before, and creates the changed-field table on first use, when the slot holds null or
		/// DBNull. It then records the name as a key, so repeated writes to one field leave a
		/// single entry.
		/// </summary>
		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable fields = (Hashtable)storage[ChangedFieldsID];
			fields[fieldName] = true;
		}

		/// <summary>
		/// Returns a new services object bound to the given app's host on each call.
		/// </summary>
		public FieldDefinitionFeaturesGanttChartOptionsTypeServices Services(IApplicationRepository app) {
			return new FieldDefinitionFeaturesGanttChartOptionsTypeServices(app.Host);
		}
/// <summary>
/// Each getter maps a missing, null or DBNull value to an empty string, so an unset field reads the
/// same as an empty one. A stored value of another type makes the cast throw InvalidCastException.
/// Each setter writes first and then calls ChangedField.
/// </summary>
public string ChartName { // ChartName
			get {
				object value = storage["ChartName"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			// Assigning null stores null, which the getter then reports as an empty string.
			set {storage["ChartName"] = value; ChangedField("ChartName"); }
		}
public string Caption { // Caption
			get {
				object value = storage["Caption"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["Caption"] = value; ChangedField("Caption"); }
		}
public string NameField { // NameField
			get {
				object value = storage["NameField"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["NameField"] = value; ChangedField("NameField"); }
		}
public string DateStartField { // DateStartField
			get {
				object value = storage["DateStartField"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["DateStartField"] = value; ChangedField("DateStartField"); }
		}
public string DateEndField { // DateEndField
			get {
				object value = storage["DateEndField"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["DateEndField"] = value; ChangedField("DateEndField"); }
		}
public string CategoryField { // CategoryField
			get {
				object value = storage["CategoryField"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["CategoryField"] = value; ChangedField("CategoryField"); }
		}
public string ContinuityReference { // ContinuityReference
			get {
				object value = storage["ContinuityReference"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["ContinuityReference"] = value; ChangedField("ContinuityReference"); }
		}
public string Milestones { // Milestones
			get {
				object value = storage["Milestones"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["Milestones"] = value; ChangedField("Milestones"); }
		}
public string MilestonesDateField { // MilestonesDateField
			get {
				object value = storage["MilestonesDateField"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["MilestonesDateField"] = value; ChangedField("MilestonesDateField"); }
		}
public string Filter { // Filter
			get {
				object value = storage["Filter"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["Filter"] = value; ChangedField("Filter"); }
		}
public string _CreatedBy { // _CreatedBy
			get {
				object value = storage["_CreatedBy"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["_CreatedBy"] = value; ChangedField("_CreatedBy"); }
		}
/// <summary>
/// Date fields return Utility.NullDate for a missing, null or DBNull value instead of a default
/// DateTime.
/// </summary>
public DateTime _CreatedDate { // _CreatedDate
			get {
				object value = storage["_CreatedDate"];;
				if (value == null || value == DBNull.Value) {
					return Utility.NullDate;
				} else {
					return (DateTime)value;
				};
			}
			set {storage["_CreatedDate"] = value; ChangedField("_CreatedDate"); }
		}
public string _ModifiedBy { // _ModifiedBy
			get {
				object value = storage["_ModifiedBy"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["_ModifiedBy"] = value; ChangedField("_ModifiedBy"); }
		}
public DateTime _ModifiedDate { // _ModifiedDate
			get {
				object value = storage["_ModifiedDate"];;
				if (value == null || value == DBNull.Value) {
					return Utility.NullDate;
				} else {
					return (DateTime)value;
				};
			}
			set {storage["_ModifiedDate"] = value; ChangedField("_ModifiedDate"); }
		}
public string ID { // ID
			get {
				object value = storage["ID"];;
				if (value == null || value == DBNull.Value) {
					return "";
				} else {
					return (string)value;
				};
			}
			set {storage["ID"] = value; ChangedField("ID"); }
		}
		/// <summary>
		/// Explicit interface form that forwards to the base class's one-argument import, not to
		/// the two-argument override in this class.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) {
			base.ImportData(data);
		}
	}
}
