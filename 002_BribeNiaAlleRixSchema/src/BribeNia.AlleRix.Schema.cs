// Generated code for C# client. 
// Namespace : BribeNia.AlleRix.Schema
// Date      : 12/22/2024 1:50:05 PM
//

#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using static ZenriNex.QuerySource;

namespace BribeNia.AlleRix.Schema
{
	/// <summary>
	/// Wraps an XmlInfoSet as a typed record with SelectFile, Text and ID fields, bound to a schema
	/// element looked up by a fixed schema key. Each property setter writes into storage and then
	/// calls ChangedField, which marks the record Changed and adds the field name to a Hashtable
	/// that is also kept in storage. GetChanges reads that table and copies only the named fields
	/// into a fresh instance. ImportData either copies or adopts a source node and fills
	/// initializedFields, which is what IsPresent checks. Nested Fields and Pred classes supply
	/// field references and predicate text for queries.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1",TypeName  = "BL__c9ac23e00a904c0aada0adb95da65196")]
	[CeliumGenerated]
	public class BL__c9ac23e00a904c0aada0adb95da65196 : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__c9ac23e00a904c0aada0adb95da65196 {
		/// <summary>
		/// Storage key for the changed-name Hashtable. It lives beside the field values and is also
		/// handed to XmlInfoSet.ImportData during a copy.
		/// </summary>
		const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true only on the instance returned by GetChanges.
		/// </summary>
		public bool ChangesOnly = false;

		public BL__c9ac23e00a904c0aada0adb95da65196(IApplicationRepository app) {
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = @"BL__c9ac23e00a904c0aada0adb95da65196";
			App = app;
		}

		public BL__c9ac23e00a904c0aada0adb95da65196(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) {
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unset, so Schema and the field properties need storage assigned first,
		/// for example by ImportData with copyData false.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196() {
		}

		public BL__c9ac23e00a904c0aada0adb95da65196(IDataSource source) : this(source, true){

		}

		/// <summary>
		/// The source must implement IProvidesSchema, or the casts after the import throw
		/// InvalidCastException.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196(IDataSource source, bool copy){
			storage = new XmlInfoSet();
			ImportData(source, copy);
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// The copy gets neither ChangeStatus nor the changed-name table, so it reports NoChange.
		/// Example: after setting Text and then ID, the result holds only Text and ID. An unchanged
		/// record yields an empty instance.
		/// </summary>
		public BL__c9ac23e00a904c0aada0adb95da65196 GetChanges() {
			BL__c9ac23e00a904c0aada0adb95da65196 ret = new BL__c9ac23e00a904c0aada0adb95da65196(Schema, Schema.FindElement(SchemaElementName));
			ret.ChangesOnly = true;
			if (ChangeStatus == ChangeStatus.NoChange)
				return ret;
			if (storage.Contains(ChangedFieldsID)) { 
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach (string name in changedFields.Keys) {
					ret.storage[name] = storage[name];
				}
				return ret;
			}
			return ret;
		}

		public ChangeStatus ChangeStatus {
			// A missing status entry reads as NoChange.
			get { return storage.Contains("___ChangeStatus") ? (ChangeStatus)(storage["___ChangeStatus"]) : ChangeStatus.NoChange; }
			set { storage["___ChangeStatus"] = value; }
		}

		IDataSource ISupportsSaxda.ExportData() {
			return base.ExportData();
		}

		/// <summary>
		/// Filled only by ImportData. A field assigned later through a property still gives
		/// IsPresent false.
		/// </summary>
		Hashtable initializedFields = new Hashtable();
		IQueryEngineHost host = null;

		
		public bool IsPresent(BaseField field) {
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName) {
			return initializedFields.Contains(fieldName);
		}
		[CeliumGenerated]
		public class QueryRequest : QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType) {
				// Fields is an array, so each call copies it to a list, appends one reference and
				// converts it back.
				List<FieldReference> fieldRefList = (Fields == null) ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fieldRef = new FieldReference((string)field);
				fieldRef.AggregateType = aggType;
				fieldRefList.Add(fieldRef);
				Fields  = fieldRefList.ToArray();
			}
		}
		
[CeliumGenerated]
public class BaseField {
	string field;
	public BaseField(string field) {
		this.field = field;
	}

	/// <summary>
	/// Lets field objects stand in wherever a field-name string is expected, as in IsPresent and
	/// FieldReference.
	/// </summary>
	public static implicit operator string(BaseField bf) {
		return bf.field;
	}
}
[CeliumGenerated]
public class Fields {
	public static SelectFileField SelectFile = new SelectFileField("SelectFile");
	public static TextField Text = new TextField("Text");
	public static IDField ID = new IDField("ID");
}
[CeliumGenerated]
public class SelectFileField: BaseField {
	public SelectFileField(string s):base(s) {}
}
[CeliumGenerated]
public class TextField: BaseField {
	public TextField(string s):base(s) {}
}
[CeliumGenerated]
public class IDField: BaseField {
	public IDField(string s):base(s) {}
}
[CeliumGenerated]
public class Predicate {
	public string Text;
}
[CeliumGenerated]
public class Pred {
	public static Predicate SelectFile(FileData val) {
		// SelectFile uses an empty quote so its value stays bare, while Text and ID are wrapped in
		// double quotes. For example, Pred.Text("abc") gives Text ="abc".
		string q = "";
		Predicate p = new Predicate();
		p.Text = "SelectFile =" + q + val.ToString() + q;
		return p;
	}
	public static Predicate Text(string val) {
		string q = "\"";
		Predicate p = new Predicate();
		p.Text = "Text =" + q + val.ToString() + q;
		return p;
	}
	public static Predicate ID(string val) {
		string q = "\"";
		Predicate p = new Predicate();
		p.Text = "ID =" + q + val.ToString() + q;
		return p;
	}

}

		public BL__c9ac23e00a904c0aada0adb95da65196TypeServices Services(IApplicationRepository app) {
			return new BL__c9ac23e00a904c0aada0adb95da65196TypeServices(app.Host);
		}
		

		public override void ImportData(IDataSource data, bool copyData) {
			// Only node sources are accepted.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData) {
				// The fresh set takes this instance's schema and element name before importing.
				// Without a copy, storage becomes the source itself, so later setters write into
				// it.
				XmlInfoSet ds = new XmlInfoSet();   // we don't have our parent so we need to create it
				ds.Schema = Schema;
				ds.SchemaElementName = SchemaElementName;
				ds.ImportData((IDataSourceNode)data, ChangedFieldsID);
				storage = ds;
			}else {
				storage = (XmlInfoSet)data;
			}

			// The field list comes from the source's schema element. A field counts as initialized
			// when the source has non-null child data under its name.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) {
				if (data.GetChildData(field.Name) != null)
					initializedFields[field.Name] = true;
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

		public override void ChangedField(string fieldName) {
			ChangeStatus = ChangeStatus.Changed;
			// A missing entry may come back as either null or DBNull, so the table is created in
			// both cases.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		

		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__c9ac23e00a904c0aada0adb95da65196");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("BL__c9ac23e00a904c0aada0adb95da65196").FindField(fieldName);
		}
		
		public FileData SelectFile {
			get {
				object skd_value = storage["SelectFile"];
				// A missing SelectFile gives null, while missing Text and ID give an empty string.
				if (skd_value == null || skd_value == DBNull.Value) 
					return null;
				return (FileData)skd_value;
			}
			set {
				storage["SelectFile"] = value;
				ChangedField("SelectFile");
			}
		}
		
		public string Text {
			get {
				object skd_value = storage["Text"];
				if (skd_value == null || skd_value == DBNull.Value) 
					return "";
				return (string)skd_value;
			}
			set {
				storage["Text"] = value;
				ChangedField("Text");
			}
		}
		
		public string ID {
			get {
				object skd_value = storage["ID"];
				if (skd_value == null || skd_value == DBNull.Value) 
					return "";
				return (string)skd_value;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		/// <summary>
		/// Goes to the base class's one-argument ImportData rather than directly to the
		/// two-argument override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data) => base.ImportData(data);
	}
}
#pragma warning restore

// =========================================================================================================
// =        Code below this divider is your code and is separate from Celium code generation               =
// =========================================================================================================
