/*
 * Typed record wrappers that keep their values in a schema-bound XmlInfoSet and track edits.
 * ActionInputTypesNewCalcField exposes one property per field. Each setter writes the value into
 * storage and then calls ChangedField, which records the field name and marks the record as
 * changed, so GetChanges can later copy out only the edited values. Nested helper types turn field
 * names into typed objects for queries, sorting and predicate text.
 * ActionInputTypesSetDefaultDataSequence wraps an XmlSequence of ActionInputTypesSetDefaultData
 * records, using 1-based indexing, and stamps each record's ChangeStatus as it is added, replaced
 * or removed.
 */
namespace BribeNia.DbFramework.Schema {
        using ZenriNex;
        using System;
        using Radeo.Utilities;
        using Utility = Radeo.Utilities.Utility;


[CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesNewCalcField")]
public  class ActionInputTypesNewCalcField:
        BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypesNewCalcField
{
        /// <summary>
        /// Storage key under which ChangedField keeps a Hashtable of edited field names, inside the
        /// same XmlInfoSet as the field values; ImportData also passes this key on when it copies
        /// data.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// ChangesOnly is set on copies made by GetChanges. host is only assigned by the
        /// application constructor. initializedFields is filled only by ImportData, with the fields
        /// the source actually held.
        /// </summary>
        public bool ChangesOnly;private ZenriNex.IQueryEngineHost host;System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        public ActionInputTypesNewCalcField( 
                ZenriNex.IApplicationRepository app
        ) {
                // Values live in this fresh XmlInfoSet; Schema and SchemaElementName below are
                // stored on it, so it must exist before they are assigned.
                storage = new XmlInfoSet();
                host = app.Host;
                this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
                SchemaElementName="ActionInputTypesNewCalcField";
                

                  this.App = app;

        }
        /// <summary>
        /// Binds to an explicit schema and complex type without an application, so host and App
        /// stay unset; GetChanges uses this constructor to make empty copies.
        /// </summary>
        public ActionInputTypesNewCalcField(
                ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype
        ) {
                storage = new XmlInfoSet();
                this.Schema = schema;
                SchemaElementName=ctype.Name;
        }
        /// <summary>
        /// Assigns nothing here; storage and schema are left as the base class leaves them.
        /// </summary>
        public ActionInputTypesNewCalcField() { }
        public ActionInputTypesNewCalcField(ZenriNex.IDataSource source): this(source,true) {}
        /// <summary>
        /// Schema and element name are taken from the source after the import, so they replace
        /// whatever ImportData left on storage.
        /// </summary>
        public ActionInputTypesNewCalcField(ZenriNex.IDataSource source, bool copy) {
                storage = new XmlInfoSet();
                ImportData(source, copy);
                this.Schema = ((IProvidesSchema)source).Schema;
                SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
        }
        public ActionInputTypesNewCalcField GetChanges() {
                // The copy shares this record's schema and element, but its storage is empty, so
                // it starts with no field values.
                ActionInputTypesNewCalcField doc = new ActionInputTypesNewCalcField(this.Schema,this.Schema.FindElement(this.SchemaElementName));
                doc.ChangesOnly = true;

                // An unchanged record yields an empty copy.
                if(this.ChangeStatus == ZenriNex.ChangeStatus.NoChange)
                        return doc;

                // A status set directly through ChangeStatus, with no setter call, leaves no
                // changed-field set, and then the copy is empty too.
                if(this.storage.Contains(ChangedFieldsID)) {
                     System.Collections.Hashtable changed = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
                     // Values are written straight into the copy's storage rather than through the
                     // setters, so the copy records no changed-field set or status of its own.
                     // Example: after setting NewName and Field1, the copy holds just those two
                     // values.
                     foreach(string fieldName in changed.Keys)
                             doc.storage[fieldName] = this.storage[fieldName];
                     return doc;
                }

                return doc;
        }

        public ZenriNex.ChangeStatus ChangeStatus {
                get {
                        // A record whose storage never received a status reads as NoChange.
                        if(!storage.Contains("___ChangeStatus"))
                                return ZenriNex.ChangeStatus.NoChange;

                        return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
                }
                set {
                        storage["___ChangeStatus"] = value;
                }
        }

        ZenriNex.IDataSource ISupportsSaxda.ExportData() { return base.ExportData(); }


        /// <summary>
        /// Converts the typed field to its name through BaseField's implicit string operator.
        /// </summary>
        public bool IsPresent( BaseField field) { return IsPresent((string)field); }
	/// <summary>
	/// True only for fields found by ImportData; assigning a property does not add its name here.
	/// </summary>
	public bool IsPresent(string fieldName) { return initializedFields.Contains(fieldName); }
	

/// <summary>
/// Looks the schema up by its fixed identifier on every call; nothing is cached.
/// </summary>
public static ZenriNex.Schema.ComplexType GetCType(BribeNia.DbFramework.AppObjects app) {
     return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewCalcField");
}
public static ZenriNex.Schema.ElementField GetFieldDef(BribeNia.DbFramework.AppObjects app, string fieldName) {
     return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ActionInputTypesNewCalcField").FindField(fieldName);
}
	public override void ImportData(ZenriNex.IDataSource data,bool copyData) {
       // Any source that is not an IDataSourceNode fails with InvalidCastException before storage
       // is touched.
       if (! ( data is IDataSourceNode )) throw new System.InvalidCastException();
				if (copyData) {
				     // Copy mode builds a separate XmlInfoSet, so later edits here do not reach
				     // the source.
				     ZenriNex.XmlInfoSet tmp = new XmlInfoSet();
				     tmp.Schema = this.Schema;
				     tmp.SchemaElementName = this.SchemaElementName;
				     tmp.ImportData(data as IDataSourceNode,ChangedFieldsID);
				     storage = tmp;
				} else {
				     // Without copying, the source object itself becomes storage, so setters write
				     // into the caller's data and the changed-field set lands there too. A source
				     // that is not an XmlInfoSet throws InvalidCastException here.
				     storage = (XmlInfoSet)data;
				}


		// Fields are enumerated from the source's own schema element, and a field counts as
		// present when the source returns non-null child data for its name.
		foreach ( ZenriNex.Schema.ElementField oField in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
   if (data.GetChildData(oField.Name)!=null) initializedFields[oField.Name] = true;
		}
	}
        public override ZenriNex.Schema Schema {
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
	/// Called by every property setter after the value is written; it flags the record as Change
	/// and adds the name to the set stored under ChangedFieldsID.
	/// </summary>
	public override void  ChangedField(string fieldName)
	{
		
		ChangeStatus = ZenriNex.ChangeStatus.Change;
		// A missing set may come back as null or DBNull, so both are treated as absent and a new
		// Hashtable is created on first use.
		if (storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID]==null)
		      storage[ChangedFieldsID] = new System.Collections.Hashtable();
		System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
		// Using the name as a Hashtable key means repeated edits of one field record it only once.
		changedFields[fieldName]=true;
	}
        public ActionInputTypesNewCalcFieldTypeServices Services(ZenriNex.IApplicationRepository app) {
                // Returns a new services object on each call.
                return new ActionInputTypesNewCalcFieldTypeServices(app.Host);
        }

 public string  NewName {
     get {
         object tmp = storage["NewName"];
         // A missing or DBNull value reads as an empty string, so an empty string and an absent
         // value look alike to callers.
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["NewName"] = value;
		 ChangedField("NewName");
		 }
 }
 public string  Field1 {
     get {
         object tmp = storage["Field1"];
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["Field1"] = value;
		 ChangedField("Field1");
		 }
 }
 public OperatorTypes  Operator {
     get {
         // The operator is stored as its enum member name and parsed back on read; a stored text
         // that names no member makes Enum.Parse throw ArgumentException.
         object tmp = storage["Operator"];
         if ( tmp == null || tmp == DBNull.Value) 
             return OperatorTypes.MultiplyBy;
         else
             return (OperatorTypes)System.Enum.Parse(typeof(OperatorTypes),tmp.ToString());
	 }
     set {
         // For example, assigning MultiplyBy stores the text "MultiplyBy".
         storage["Operator"] = value.ToString();
		 ChangedField("Operator");
		 }
 }
 public string  Field2 {
     get {
         object tmp = storage["Field2"];
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["Field2"] = value;
		 ChangedField("Field2");
		 }
 }
 public string  _CreatedBy {
     get {
         object tmp = storage["_CreatedBy"];
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["_CreatedBy"] = value;
		 ChangedField("_CreatedBy");
		 }
 }
 public System.DateTime  _CreatedDate {
     get {
         object tmp = storage["_CreatedDate"];
         // Absent dates read as Utility.NullDate; a stored value must be a boxed DateTime, or the
         // cast below throws.
         if ( tmp == null || tmp == DBNull.Value) 
             return Utility.NullDate;
         else
             return (System.DateTime)tmp;
	 }
     set {
         storage["_CreatedDate"] = value;
		 ChangedField("_CreatedDate");
		 }
 }
 public string  _ModifiedBy {
     get {
         object tmp = storage["_ModifiedBy"];
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["_ModifiedBy"] = value;
		 ChangedField("_ModifiedBy");
		 }
 }
 public System.DateTime  _ModifiedDate {
     get {
         object tmp = storage["_ModifiedDate"];
         if ( tmp == null || tmp == DBNull.Value) 
             return Utility.NullDate;
         else
             return (System.DateTime)tmp;
	 }
     set {
         storage["_ModifiedDate"] = value;
		 ChangedField("_ModifiedDate");
		 }
 }
 public string  ID {
     get {
         object tmp = storage["ID"];
         if ( tmp == null || tmp == DBNull.Value) 
             return "";
         else
             return (string)tmp;
	 }
     set {
         storage["ID"] = value;
		 ChangedField("ID");
		 }
 }
        void ISupportsSaxda.ImportData(ZenriNex.IDataSource data) { base.ImportData(data); }

[CeliumGenerated()]
public class QueryRequest : QuerySource.QueryRequestDetails {
	/// <summary>
	/// Copies the existing Fields array (or starts empty when it is null), appends one reference
	/// with the given aggregate, and stores a new array. For example, two existing fields become a
	/// three-element array.
	/// </summary>
	public void AddField(BribeNia.DbFramework.Schema.ActionInputTypesNewCalcField.BaseField field, AggregateType aggType) {
		System.Collections.Generic.List<FieldReference> tmpFields = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>((System.Collections.Generic.IEnumerable<FieldReference>)this.Fields);

		FieldReference newField = new FieldReference((string)field);
		newField.AggregateType = aggType;
		tmpFields.Add(newField);

		this.Fields = tmpFields.ToArray();
	}
}
[CeliumGenerated()]
public class BaseField {
string field;
public BaseField (string field) {
this.field = field;
}
public static implicit operator string(ActionInputTypesNewCalcField.BaseField bf) {
return bf.field;
}
}

/// <summary>
/// Each subclass only gives one field its own type; it adds no behaviour to BaseField.
/// </summary>
[CeliumGenerated()]
public class NewNameField:BaseField {
	public NewNameField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class Field1Field:BaseField {
	public Field1Field(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class OperatorField:BaseField {
	public OperatorField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class Field2Field:BaseField {
	public Field2Field(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class _CreatedByField:BaseField {
	public _CreatedByField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class _CreatedDateField:BaseField {
	public _CreatedDateField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class _ModifiedByField:BaseField {
	public _ModifiedByField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class _ModifiedDateField:BaseField {
	public _ModifiedDateField(string a) : base(a) {
	}
}
[CeliumGenerated()]
public class IDField:BaseField {
	public IDField(string a) : base(a) {
	}
}
	[CeliumGenerated()]
	public class Predicate {
		public string Text;
	}
[CeliumGenerated()]
public class Pred {
		/// <summary>
		/// Builds text of the form NewName ="value", with the value placed between double quotes
		/// exactly as given. A null value throws NullReferenceException at ToString.
		/// </summary>
		public static Predicate NewName(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "NewName =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate Field1(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "Field1 =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate Operator(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "Operator =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate Field2(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "Field2 =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate _CreatedBy(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "_CreatedBy =" + sep + val.ToString() + sep;
			return tmp;
		}
		/// <summary>
		/// The date is written with DateTime.ToString, so its text follows the current culture's
		/// format.
		/// </summary>
		public static Predicate _CreatedDate(System.DateTime val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "_CreatedDate =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate _ModifiedBy(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "_ModifiedBy =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate _ModifiedDate(System.DateTime val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "_ModifiedDate =" + sep + val.ToString() + sep;
			return tmp;
		}
		public static Predicate ID(string val) {
			string sep = "\"";
			Predicate tmp = new Predicate();
			tmp.Text = "ID =" + sep + val.ToString() + sep;
			return tmp;
		}
	}
	[CeliumGenerated()]
	public class Fields {
		public static ActionInputTypesNewCalcField.NewNameField NewName = new ActionInputTypesNewCalcField.NewNameField("NewName");
		public static ActionInputTypesNewCalcField.Field1Field Field1 = new ActionInputTypesNewCalcField.Field1Field("Field1");
		public static ActionInputTypesNewCalcField.OperatorField Operator = new ActionInputTypesNewCalcField.OperatorField("Operator");
		public static ActionInputTypesNewCalcField.Field2Field Field2 = new ActionInputTypesNewCalcField.Field2Field("Field2");
		public static ActionInputTypesNewCalcField._CreatedByField _CreatedBy = new ActionInputTypesNewCalcField._CreatedByField("_CreatedBy");
		public static ActionInputTypesNewCalcField._CreatedDateField _CreatedDate = new ActionInputTypesNewCalcField._CreatedDateField("_CreatedDate");
		public static ActionInputTypesNewCalcField._ModifiedByField _ModifiedBy = new ActionInputTypesNewCalcField._ModifiedByField("_ModifiedBy");
		public static ActionInputTypesNewCalcField._ModifiedDateField _ModifiedDate = new ActionInputTypesNewCalcField._ModifiedDateField("_ModifiedDate");
		public static ActionInputTypesNewCalcField.IDField ID = new ActionInputTypesNewCalcField.IDField("ID");
	}
}

	[CeliumGenerated()]
	public class ActionInputTypesSetDefaultDataTypeServices {
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Creates a new instance on every call; only the host is kept.
		/// </summary>
		public static ActionInputTypesSetDefaultDataTypeServices Instance(AppObjects app) {
			return new ActionInputTypesSetDefaultDataTypeServices(app.Host);
		}
		public ActionInputTypesSetDefaultDataTypeServices(ZenriNex.IQueryEngineHost host) {
			this.host = host;
		}
	}


[CeliumGenerated()]
[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ActionInputTypesSetDefaultData")]
public  class ActionInputTypesSetDefaultDataSequence:
        BaseSequence, IProvidesSchema, ISupportsSaxda
{
	/// <summary>
	/// A null or empty array converts to null rather than to an empty sequence; otherwise the base
	/// AddArray fills a new sequence.
	/// </summary>
	public static implicit operator ActionInputTypesSetDefaultDataSequence(Array arr) {
		if (arr==null || arr.Length == 0)
		   return null;
		ActionInputTypesSetDefaultDataSequence newSeq = new ActionInputTypesSetDefaultDataSequence();
		newSeq.AddArray(arr);
		return newSeq;
	}
        private XmlSequence sequence;
        public bool ChangesOnly;
        public override ZenriNex.XmlSequence GetSequence() { return sequence; }
        public override System.Type GetNodeType() { return typeof(ActionInputTypesSetDefaultData); }
        public ActionInputTypesSetDefaultDataSequence(ZenriNex.IApplicationRepository app) {
                sequence = new XmlSequence();
                ZenriNex.IQueryEngineHost host = app.Host;
                this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
                SchemaElementName = "ActionInputTypesSetDefaultData";
        }
        /// <summary>
        /// Leaves Schema and SchemaElementName unset; GetChanges uses this constructor for its
        /// result.
        /// </summary>
        public ActionInputTypesSetDefaultDataSequence() {
                sequence = new XmlSequence();
        }
        public ActionInputTypesSetDefaultDataSequence(ZenriNex.IDataSourceSequence seq) {
                sequence = new XmlSequence((System.Collections.ICollection)seq);
        }
        public ActionInputTypesSetDefaultDataSequence(ZenriNex.IDataSource source): this(source,true) {}
        public ActionInputTypesSetDefaultDataSequence(ZenriNex.IDataSource source, bool copy) {
                ImportData(source, copy);
        }

	/// <summary>
	/// Passes the direction flag and the field name to the base Sort as an object pair.
	/// </summary>
	public void Sort(bool ascDesc, ActionInputTypesSetDefaultData.BaseField field) {
		this.Sort(new object[] {ascDesc, (string)field});
	}


        public int Count { get { return this.sequence.Count; } }

        ZenriNex.IDataSource ISupportsSaxda.ExportData() { return sequence; }
        /// <summary>
        /// Both ExportData forms hand out the internal XmlSequence itself, so callers see and
        /// affect its live contents.
        /// </summary>
        public override ZenriNex.IDataSourceSequence ExportData() { return sequence; }

        public void ImportData(ZenriNex.IDataSource data) { ImportData(data,true); }
        public void ImportData(ZenriNex.IDataSource data,bool copy) {

                // A single node is wrapped into a one-element sequence, so both single records and
                // sequences are accepted.
                if (data is IDataSourceNode)
                     data = new XmlSequence(false, new object[] { data });

		if (copy) {
                     // In copy mode, any other kind of source fails with InvalidCastException.
                     if (! ( data is IDataSourceSequence )) throw new System.InvalidCastException();
                     ZenriNex.XmlSequence tmp = new XmlSequence(false);
		     tmp.ImportData(data as IDataSourceSequence);
		     sequence = tmp;
		} else {
		     // Without copying, the source must itself be an XmlSequence and is shared by
		     // reference.
		     sequence = (XmlSequence)data;
		}
        }
        public override ZenriNex.Schema Schema {
                get {
                        return sequence.Schema;
                }
                set {
                        sequence.Schema = value;
                }
        }
        public override string SchemaElementName {
                get {
                        return sequence.SchemaElementName;
                }
                set {
                        sequence.SchemaElementName = value;
                }
        }

        /// <summary>
        /// Indexing is 1-based: this[1] reads sequence element 0. The returned record is not
        /// copied, so edits to it write into the node held in the sequence.
        /// </summary>
        public ActionInputTypesSetDefaultData this[int index] {
                get {
			ActionInputTypesSetDefaultData c = new ActionInputTypesSetDefaultData(this.sequence[index-1] as IDataSource,false);
			return c;
		}
		set {
		    // Replacing an element marks the incoming record as Change before its data is stored.
		    value.ChangeStatus = ZenriNex.ChangeStatus.Change;
                    this.sequence[index-1] = value.ExportData();
                }
        }


        public void Add(ActionInputTypesSetDefaultData item) {
                // New items are marked New before their data joins the sequence.
                item.ChangeStatus = ZenriNex.ChangeStatus.New;
                sequence.Add(item.ExportData());
        }

        /// <summary>
        /// Returns null when no node matches; a match is wrapped without copying.
        /// </summary>
        public ActionInputTypesSetDefaultData Find(ActionInputTypesSetDefaultData.BaseField field, object val) {
                ZenriNex.IDataSourceNode node = sequence.Find((string)field,val) as IDataSourceNode;
		if (node == null) return null;
                return new ActionInputTypesSetDefaultData((IDataSource)node,false);
        }
        /// <summary>
        /// position goes to the inner sequence unchanged and is not shifted the way the indexer
        /// shifts its index.
        /// </summary>
        public void Insert(int position, ActionInputTypesSetDefaultData item) {
                item.ChangeStatus = ZenriNex.ChangeStatus.New;
                this.sequence.Insert(position, item.ExportData());
        }        
        public void Remove(ActionInputTypesSetDefaultData item) {
                // The status is set to Deleted before the node is taken out of the sequence.
                item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
                this.sequence.Remove(item.ExportData());
        }
        public int IndexOf(ActionInputTypesSetDefaultData item) {
                return this.sequence.IndexOf(item.ExportData());
        }
	public ActionInputTypesSetDefaultDataSequence GetChanges() {
	        ActionInputTypesSetDefaultDataSequence seq = new ActionInputTypesSetDefaultDataSequence();
       		seq.ChangesOnly = true;

		// Records whose status is NoChange are skipped. Each other record contributes its
		// GetChanges copy, and Add stamps that copy as New.
		foreach(IDataSourceNode o in this.sequence) {
                        ActionInputTypesSetDefaultData doc = new ActionInputTypesSetDefaultData((IDataSource)o);
                        if (doc.ChangeStatus != ZenriNex.ChangeStatus.NoChange) {
                                 seq.Add(doc.GetChanges());
                        }
		}
       		return seq;
	}
}
}
