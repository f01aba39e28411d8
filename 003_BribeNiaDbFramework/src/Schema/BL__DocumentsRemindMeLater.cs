/*
 * Holds one record's six typed values in an XmlInfoSet, which also stores its change status and a
 * table of changed field names under reserved keys. Each property setter stores its value and then
 * calls ChangedField. GetChanges can then build a new instance that carries only those fields.
 * ImportData either copies a data node into fresh storage or adopts the node itself. It also
 * records which schema fields arrived with data, and IsPresent reports on them. Nested helpers
 * supply field tokens, query field lists and predicate text.
 */
namespace BribeNia.DbFramework.Schema {
using System;
using System.Xml.Serialization;
using ZenriNex;
using System.Collections;
using System.Collections.Generic;

/*
   Schema: BL/DbFramework

	<xsd:element name="BL__DocumentsRemindMeLater">
		<xsd:complexType>
			<xsd:sequence>
				<xsd:element name="Static">
					<xsd:simpleType>
						<xsd:restriction base="xsd:string">
							<xsd:maxLength value="150" />
						</xsd:restriction>
					</xsd:simpleType>
				</xsd:element>
				<xsd:element name="User">
					<xsd:simpleType>
						<xsd:restriction base="xsd:string">
							<xsd:maxLength value="50" />
						</xsd:restriction>
					</xsd:simpleType>
				</xsd:element>
				<xsd:element name="Role">
					<xsd:simpleType>
						<xsd:restriction base="xsd:string">
							<xsd:maxLength value="50" />
						</xsd:restriction>
					</xsd:simpleType>
				</xsd:element>
				<xsd:element name="Date" type="xsd:dateTime" />
				<xsd:element name="Notes" type="xsd:string" />
				<xsd:element name="ID">
					<xsd:simpleType>
						<xsd:restriction base="xsd:string">
							<xsd:maxLength value="50" />
						</xsd:restriction>
					</xsd:simpleType>
				</xsd:element>
			</xsd:sequence>
		</xsd:complexType>
	</xsd:element>

*/

#region BL__DocumentsRemindMeLater

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsRemindMeLater")]
public class BL__DocumentsRemindMeLater : BaseNode, IProvidesSchema, ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IBL__DocumentsRemindMeLater {

   /// <summary>
   /// Reserved storage key under which ChangedField keeps a Hashtable of changed field names, read
   /// back by GetChanges.
   /// </summary>
   private const string ChangedFieldsID = "___ChangedFields";
   /// <summary>
   /// GetChanges sets this to true on the instance it returns, marking it as holding just the
   /// changed fields.
   /// </summary>
   public bool ChangesOnly = false;
	
   private IQueryEngineHost host;

   /// <summary>
   /// Names of schema fields that held data when ImportData ran; property setters never add to it.
   /// </summary>
   private Hashtable initializedFields = new Hashtable();

   /// <summary>
   /// storage must exist before Schema and SchemaElementName are assigned, because both properties
   /// write through to it.
   /// </summary>
   public BL__DocumentsRemindMeLater(IApplicationRepository app)
   {
      storage = new XmlInfoSet();

      host = app.Host;
	  Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__DocumentsRemindMeLater";
      App = app;

   }
	/// <summary>
	/// Builds an empty record for a schema element; GetChanges uses it, so its result shares the
	/// schema but starts with no field values.
	/// </summary>
	public BL__DocumentsRemindMeLater(Schema schema, Schema.ComplexType ctype) {
		storage = new XmlInfoSet();
		Schema = schema;
		SchemaElementName = ctype.Name;
	}

   public BL__DocumentsRemindMeLater()
   {
   }

   public BL__DocumentsRemindMeLater(IDataSource source) : this(source, true) {}

   /// <summary>
   /// Schema is read from the source only after ImportData, because the copy path builds its
   /// storage from this object's Schema, which then still comes from the fresh XmlInfoSet above.
   /// With copy false, storage is the source itself, so these writes land on it.
   /// </summary>
   public BL__DocumentsRemindMeLater(IDataSource source, bool copy) {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
   }


   /// <summary>
   /// The result carries field values only, not the status or the change table. Example: after
   /// setting User and Notes, the table holds {User, Notes}, so the result has those two values and
   /// its other properties read as their defaults.
   /// </summary>
   public BL__DocumentsRemindMeLater GetChanges() {
        BL__DocumentsRemindMeLater retVal = new BL__DocumentsRemindMeLater(Schema, Schema.FindElement(SchemaElementName));
		retVal.ChangesOnly = true;
		if (ChangeStatus == ChangeStatus.Unchanged) {
			return retVal;
		}

		// A record marked Changed without this key, for example through a direct ChangeStatus
		// assignment, also yields an empty result.
		if (storage.Contains(ChangedFieldsID)) {
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			foreach (string changedFieldName in changedFields.Keys) {
				retVal.storage[changedFieldName] = storage[changedFieldName];
			}
			return retVal;
		} else {
			return retVal;
		}
   }


   /// <summary>
   /// Kept in the same storage as the field values under "___ChangeStatus"; with no entry it reads
   /// as Unchanged.
   /// </summary>
   public ChangeStatus ChangeStatus {
	 get {
		 if (!storage.Contains("___ChangeStatus"))
			return ChangeStatus.Unchanged;

		 return (ChangeStatus)storage["___ChangeStatus"];
   	}
	set {
		 storage["___ChangeStatus"] = value;
	}
   }

   IDataSource ISupportsSaxda.ExportData() {
	return ExportData();
   }
   
   public bool IsPresent(BaseField field) { return IsPresent(field.ToString());}
   /// <summary>
   /// True only for fields that ImportData found; assigning a property afterwards does not make it
   /// true.
   /// </summary>
   public bool IsPresent(string fieldName) {
	   return initializedFields.Contains(fieldName);
   }

	   [CeliumGenerated]
      public class QueryRequest : QuerySource.QueryRequestDetails {
        
         /// <summary>
         /// Copies Fields into a list, appends one reference with the given aggregate and stores a
         /// new array back; with Fields null, the first call yields a one-element array.
         /// </summary>
         public void AddField(BaseField field, AggregateType aggType) {
				List<FieldReference> l = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
				FieldReference fieldRef = new FieldReference(field.ToString());
				fieldRef.AggregateType = aggType;
				l.Add(fieldRef);
				Fields = l.ToArray();
		 }

      }
	
	public static Schema.ComplexType GetCType(AppObjects app) {
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsRemindMeLater");
	}

	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__DocumentsRemindMeLater").FindField(fieldName);
	}

   public override void ImportData(IDataSource data, bool copyData) {
		if (!(data is IDataSourceNode)) {
			throw new InvalidCastException();
		}
      // storage is replaced only after the new XmlInfoSet has imported the node, with the reserved
      // changed-fields key passed along.
      if (copyData) {
		 XmlInfoSet newStorage = new XmlInfoSet();
		 newStorage.Schema = Schema;
		 newStorage.SchemaElementName = SchemaElementName;
		 newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
		 storage = newStorage;
	  } else {
		 // The node itself becomes storage, so later property writes change the caller's node; the
		 // cast fails unless it is an XmlInfoSet.
		 storage = (XmlInfoSet)data;
	  }
	  // Presence is judged against the source's own schema element, counting a field when
	  // GetChildData returns non-null; entries are added, never cleared.
	  Schema.ComplexType ct = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
	  foreach (Schema.ElementField ef in ct.Fields.Values) {
		 if (data.GetChildData(ef.Name) != null) {
		 	initializedFields[ef.Name] = true;
		 }
	  }

   }
   
   public override Schema Schema {
      get { return storage.Schema; }
      set {storage.Schema = value; }
   }
   
   public override string SchemaElementName {
      get { return storage.SchemaElementName; }
      set { storage.SchemaElementName = value; }
   }
   
   /// <summary>
   /// Marks the whole record Changed and creates the change table on first use, treating a null or
   /// DBNull entry as absent.
   /// </summary>
   public override void ChangedField(string fieldName) {
	  ChangeStatus = ChangeStatus.Changed;
	  if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
		storage[ChangedFieldsID] = new Hashtable();
	  }
	  Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
	  changedFields[fieldName] = true;
   }

   public BL__DocumentsRemindMeLaterTypeServices Services(IApplicationRepository app)
   {
      return new BL__DocumentsRemindMeLaterTypeServices(app.Host);
   }


   /// <summary>
   /// A missing or DBNull value reads as an empty string; otherwise the stored object is cast to
   /// string.
   /// </summary>
   public string Static
   {
      	 get {
		 	object fieldValue = storage["Static"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return "";
			} else {
        	 	return (string)fieldValue;
			}
   		}
   		set {
        	 storage["Static"] = value;
      		ChangedField("Static");
   		}
	
   }

   public string User
   {
      	 get {
		 	object fieldValue = storage["User"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return "";
			} else {
        	 	return (string)fieldValue;
			}
   		}
   		set {
        	 storage["User"] = value;
      		ChangedField("User");
   		}
	
   }

   /// <summary>
   /// Stored as the enum member's name, and parsed back by name on read; a missing value reads as
   /// _Permissions.Developer.
   /// </summary>
   public _Permissions Role
   {
      	 get {
		 	object fieldValue = storage["Role"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return _Permissions.Developer;
			} else {
        	 	return (_Permissions)Enum.Parse(typeof(_Permissions), fieldValue.ToString());
			}
   		}
   		set {
        	 storage["Role"] = value.ToString();
      		ChangedField("Role");
   		}
	
   }

   /// <summary>
   /// A missing or DBNull value reads as Radeo.Utilities.Utility.NullDate; otherwise the stored
   /// object must be a DateTime.
   /// </summary>
   public DateTime Date
   {
      	 get {
		 	object fieldValue = storage["Date"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return Radeo.Utilities.Utility.NullDate;
			} else {
        	 	return (DateTime)fieldValue;
			}
   		}
   		set {
        	 storage["Date"] = value;
      		ChangedField("Date");
   		}
	
   }

   public string Notes
   {
      	 get {
		 	object fieldValue = storage["Notes"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return "";
			} else {
        	 	return (string)fieldValue;
			}
   		}
   		set {
        	 storage["Notes"] = value;
      		ChangedField("Notes");
   		}
	
   }

   public string ID
   {
      	 get {
		 	object fieldValue = storage["ID"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return "";
			} else {
        	 	return (string)fieldValue;
			}
   		}
   		set {
        	 storage["ID"] = value;
      		ChangedField("ID");
   		}
	
   }


   void ISupportsSaxda.ImportData(IDataSource data) {
	ImportData(data);
   }
	#region Fields
	/// <summary>
	/// The implicit conversion returns the wrapped name, so a field token can stand where a string
	/// is expected.
	/// </summary>
	[CeliumGenerated]
	public class BaseField {
		
		private string field;
		
		public BaseField(string field) {
			this.field = field;
		}
		
		public static implicit operator string(BaseField bf) {
			return bf.field;
		}
	}
	
	[CeliumGenerated]
	public class StaticField : BaseField {
		public StaticField(string fieldName) : base(fieldName) {}
	}
	[CeliumGenerated]
	public class UserField : BaseField {
		public UserField(string fieldName) : base(fieldName) {}
	}
	[CeliumGenerated]
	public class RoleField : BaseField {
		public RoleField(string fieldName) : base(fieldName) {}
	}
	[CeliumGenerated]
	public class DateField : BaseField {
		public DateField(string fieldName) : base(fieldName) {}
	}
	[CeliumGenerated]
	public class NotesField : BaseField {
		public NotesField(string fieldName) : base(fieldName) {}
	}
	[CeliumGenerated]
	public class IDField : BaseField {
		public IDField(string fieldName) : base(fieldName) {}
	}
	
	[CeliumGenerated]
   public class Predicate
   {
	  public string Text;
	}

	[CeliumGenerated]
	public class Pred {
		
		/// <summary>
		/// Static is written unquoted, while every other builder wraps the value in double quotes.
		/// Example: Static("7") gives Static =7 and User("x1") gives User ="x1". A null val throws
		/// from val.ToString().
		/// </summary>
		public static Predicate Static(string val) {
			string quote = "";
			Predicate p = new Predicate();
			p.Text = "Static =" + quote + val.ToString() + quote;
			return p;
		}
		
		public static Predicate User(string val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "User =" + quote + val.ToString() + quote;
			return p;
		}
		
		public static Predicate Role(string val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "Role =" + quote + val.ToString() + quote;
			return p;
		}
		
		/// <summary>
		/// The value comes from DateTime.ToString(), so the text follows the current culture's
		/// default format.
		/// </summary>
		public static Predicate Date(DateTime val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "Date =" + quote + val.ToString() + quote;
			return p;
		}
		
		public static Predicate Notes(string val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "Notes =" + quote + val.ToString() + quote;
			return p;
		}
		
		public static Predicate ID(string val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "ID =" + quote + val.ToString() + quote;
			return p;
		}
		
	}
	
	/// <summary>
	/// One shared token per field of this record, for calls that take a BaseField such as IsPresent
	/// and QueryRequest.AddField.
	/// </summary>
	[CeliumGenerated]
	public class Fields {
	
		public static StaticField Static = new StaticField("Static");
		public static UserField User = new UserField("User");
		public static RoleField Role = new RoleField("Role");
		public static DateField Date = new DateField("Date");
		public static NotesField Notes = new NotesField("Notes");
		public static IDField ID = new IDField("ID");
	}
   #endregion

}
#endregion
}
