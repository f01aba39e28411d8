/*
 * Pairs a sequence that wraps an XmlSequence of data nodes with a record holding Reason and ID in
 * an XmlInfoSet. The sequence hands out records that wrap its nodes without copying. It marks a
 * record Added, Changed or Deleted as that record is added, replaced or removed, then stores the
 * record's exported data. Record setters note each changed field, so the sequence's GetChanges can
 * gather change-only copies of every record that is not Unchanged. On both types, ImportData
 * either copies incoming data or adopts it.
 */
namespace BribeNia.DbFramework.Schema {
using System;
using System.Xml.Serialization;
using ZenriNex;
using System.Collections;
using System.Collections.Generic;

/*
   Schema: BL/DbFramework

	<xsd:element name="BL__UsersResetPassword">
		<xsd:complexType>
			<xsd:sequence>
				<xsd:element name="Reason">
					<xsd:simpleType>
						<xsd:restriction base="xsd:string">
							<xsd:maxLength value="150" />
						</xsd:restriction>
					</xsd:simpleType>
				</xsd:element>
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

#region BL__UsersResetPassword

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersResetPassword")]
public class BL__UsersResetPasswordSequence : BaseSequence, IProvidesSchema, ISupportsSaxda {

  /// <summary>
  /// Backing list of nodes; Count, the indexer, Find, IndexOf and GetChanges all work on it
  /// directly.
  /// </summary>
  private XmlSequence sequence;

  /// <summary>
  /// A null or empty array converts to null, not to an empty sequence; otherwise every element goes
  /// in through AddArray.
  /// </summary>
  public static implicit operator BL__UsersResetPasswordSequence (Array arr) {
	if (arr == null || arr.Length == 0)
		return null;
	BL__UsersResetPasswordSequence retVal = new BL__UsersResetPasswordSequence();
	retVal.AddArray(arr);
	return retVal;
  }

  public override XmlSequence GetSequence() {
	return sequence;
  }

  public override Type GetNodeType() { return typeof(BL__UsersResetPassword); }

  public bool ChangesOnly = false;

   /// <summary>
   /// Only this constructor assigns a schema; the others leave Schema and SchemaElementName as the
   /// wrapped XmlSequence holds them.
   /// </summary>
   public BL__UsersResetPasswordSequence(IApplicationRepository app)
   {
      sequence = new XmlSequence();
      IQueryEngineHost host = app.Host;
	  Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__UsersResetPassword";
   }

   public BL__UsersResetPasswordSequence() {
      sequence = new XmlSequence();
	}

	public BL__UsersResetPasswordSequence(IDataSourceSequence seq) {
		sequence = new XmlSequence((ICollection)seq);
	}

	public BL__UsersResetPasswordSequence(IDataSource source) : this(source, true) {}
	
	public BL__UsersResetPasswordSequence(IDataSource source, bool copy) {
		ImportData(source, copy);
	}

	/// <summary>
	/// Hands the base Sort a two-item array: the direction flag and the field's ToString() text.
	/// </summary>
	public void Sort(bool ascDesc, BL__UsersResetPassword.BaseField field) {
		base.Sort(new object[] { ascDesc, field.ToString() });
	}

	public int Count {
		get {
			return sequence.Count;
		}
	}

	IDataSource ISupportsSaxda.ExportData() {
		return sequence;
	}

	public override IDataSourceSequence ExportData() {
		return sequence;
	}

	public void ImportData(IDataSource data) {
		ImportData(data, true);
	}
	
	/// <summary>
	/// A single node is first wrapped in a one-item sequence, so both paths accept a node or a
	/// sequence. The copy path throws InvalidCastException for anything else. The no-copy path
	/// adopts the object, which must then be an XmlSequence.
	/// </summary>
	public void ImportData(IDataSource data, bool copy) {
		if (data is IDataSourceNode) { data = new XmlSequence(false, new object[] { data }); }
		if (copy) {
			if (!(data is IDataSourceSequence)) {
				throw new InvalidCastException();
			}
			XmlSequence newSeq = new XmlSequence(false);
			newSeq.ImportData(data as IDataSourceSequence);
			sequence = newSeq;
		} else {
			sequence = (XmlSequence)data;
		}
	}

   public override Schema Schema {
      get { return sequence.Schema; }
      set {sequence.Schema = value; }
   }
   
   public override string SchemaElementName {
      get { return sequence.SchemaElementName; }
      set { sequence.SchemaElementName = value; }
   }
   
	/// <summary>
	/// The indexer is 1-based: this[1] maps to sequence[0]. The getter wraps the node with copy
	/// false, so setting a property on the returned record writes into this sequence's node.
	/// </summary>
	public BL__UsersResetPassword this[int index] {
		
		get {
			BL__UsersResetPassword r = new BL__UsersResetPassword(sequence[index - 1] as IDataSource, false);
			return r;
		}
		
		set {
			// make sure the seq indexer doesn't change the status...
			value.ChangeStatus = ChangeStatus.Changed;
			sequence[index - 1] = value.ExportData();
		}
	}

	public void Add(BL__UsersResetPassword item) {
		item.ChangeStatus = ChangeStatus.Added;
		sequence.Add(item.ExportData());
	}

	/// <summary>
	/// Matches on the field's ToString() text; a miss returns null, and a hit is wrapped without
	/// copying.
	/// </summary>
	public BL__UsersResetPassword Find(BL__UsersResetPassword.BaseField field, object val) {
		IDataSourceNode found = sequence.Find(field.ToString(), val) as IDataSourceNode;
		if (found == null) return null;
		return new BL__UsersResetPassword(found, false);
	}

	/// <summary>
	/// position goes to XmlSequence.Insert unchanged, unlike the 1-based indexer.
	/// </summary>
	public void Insert(int position, BL__UsersResetPassword item) {
		item.ChangeStatus = ChangeStatus.Added;
		sequence.Insert(position, item.ExportData());
	}

	public void Remove(BL__UsersResetPassword item) {
		item.ChangeStatus = ChangeStatus.Deleted;
		sequence.Remove(item.ExportData());
	}

	public int IndexOf(BL__UsersResetPassword item) {
		return sequence.IndexOf(item.ExportData());
	}

	/// <summary>
	/// Each node is wrapped by a copying constructor, so reading its status leaves this sequence
	/// untouched. Each record that is not Unchanged adds its own GetChanges result, and Add then
	/// marks that copy Added. Example: nodes with Unchanged, Changed and Added statuses give two
	/// items, both marked Added. The result's schema is not assigned here.
	/// </summary>
	public BL__UsersResetPasswordSequence GetChanges() {
		BL__UsersResetPasswordSequence retVal = new BL__UsersResetPasswordSequence();
		retVal.ChangesOnly = true;
		foreach (IDataSourceNode item in sequence) {
			BL__UsersResetPassword bItem = new BL__UsersResetPassword(item);
			if (bItem.ChangeStatus != ChangeStatus.Unchanged) {
				retVal.Add(bItem.GetChanges());
			}
		}
		return retVal;
	}

}

[CeliumGenerated]
[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__UsersResetPassword")]
public class BL__UsersResetPassword : BaseNode, IProvidesSchema, ISupportsSaxda, BribeNia.DbFramework.Schema.Interfaces.IBL__UsersResetPassword {

   /// <summary>
   /// Storage key for the Hashtable of field names changed through setters.
   /// </summary>
   private const string ChangedFieldsID = "___ChangedFields";
   public bool ChangesOnly = false;
	
   private IQueryEngineHost host;

   /// <summary>
   /// Filled only by ImportData with fields whose child data was non-null; IsPresent reads it.
   /// </summary>
   private Hashtable initializedFields = new Hashtable();

   public BL__UsersResetPassword(IApplicationRepository app)
   {
      storage = new XmlInfoSet();

      host = app.Host;
	  Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
      SchemaElementName = "BL__UsersResetPassword";
      App = app;

   }
	public BL__UsersResetPassword(Schema schema, Schema.ComplexType ctype) {
		storage = new XmlInfoSet();
		Schema = schema;
		SchemaElementName = ctype.Name;
	}

   public BL__UsersResetPassword()
   {
   }

   public BL__UsersResetPassword(IDataSource source) : this(source, true) {}

   /// <summary>
   /// Schema is taken from the source after ImportData; in the no-copy path storage is the source,
   /// so these writes land on it.
   /// </summary>
   public BL__UsersResetPassword(IDataSource source, bool copy) {
      storage = new XmlInfoSet();
      ImportData(source, copy);
      Schema = ((IProvidesSchema)source).Schema;
      SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
   }


   /// <summary>
   /// Builds an empty record with the same schema and copies only the listed fields; status and the
   /// change table are left behind. Example: after setting Reason alone, the result holds Reason
   /// and its ID reads as an empty string.
   /// </summary>
   public BL__UsersResetPassword GetChanges() {
        BL__UsersResetPassword retVal = new BL__UsersResetPassword(Schema, Schema.FindElement(SchemaElementName));
		retVal.ChangesOnly = true;
		if (ChangeStatus == ChangeStatus.Unchanged) {
			return retVal;
		}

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
   /// Lives in storage under "___ChangeStatus"; with no entry the record reports Unchanged.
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
   public bool IsPresent(string fieldName) {
	   return initializedFields.Contains(fieldName);
   }

	   [CeliumGenerated]
      public class QueryRequest : QuerySource.QueryRequestDetails {
        
         /// <summary>
         /// Rebuilds Fields as a new array one item longer, starting from empty when Fields is
         /// null.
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
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__UsersResetPassword");
	}

	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName) {
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__UsersResetPassword").FindField(fieldName);
	}

   /// <summary>
   /// Non-node input throws InvalidCastException before storage changes. Otherwise the node is
   /// imported into a new XmlInfoSet that uses this object's schema, or adopted as storage. Each
   /// field of the source's element with non-null child data is then marked present.
   /// </summary>
   public override void ImportData(IDataSource data, bool copyData) {
		if (!(data is IDataSourceNode)) {
			throw new InvalidCastException();
		}
      if (copyData) {
		 XmlInfoSet newStorage = new XmlInfoSet();
		 newStorage.Schema = Schema;
		 newStorage.SchemaElementName = SchemaElementName;
		 newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
		 storage = newStorage;
	  } else {
		 storage = (XmlInfoSet)data;
	  }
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
   /// Both setters call this; it sets the record to Changed and creates the change table on first
   /// use, whether the key reads null or DBNull.
   /// </summary>
   public override void ChangedField(string fieldName) {
	  ChangeStatus = ChangeStatus.Changed;
	  if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) {
		storage[ChangedFieldsID] = new Hashtable();
	  }
	  Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
	  changedFields[fieldName] = true;
   }

   public BL__UsersResetPasswordTypeServices Services(IApplicationRepository app)
   {
      return new BL__UsersResetPasswordTypeServices(app.Host);
   }


   public string Reason
   {
      	 get {
		 	object fieldValue = storage["Reason"];
			if (fieldValue == null || fieldValue == DBNull.Value) {
				return "";
			} else {
        	 	return (string)fieldValue;
			}
   		}
   		set {
        	 storage["Reason"] = value;
      		ChangedField("Reason");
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
	public class ReasonField : BaseField {
		public ReasonField(string fieldName) : base(fieldName) {}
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
		/// Produces text such as Reason ="text", with no space after the equals sign; a null val
		/// throws from val.ToString().
		/// </summary>
		public static Predicate Reason(string val) {
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "Reason =" + quote + val.ToString() + quote;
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
	/// Shared tokens for the two fields, for IsPresent, AddField, Find and the sequence's Sort.
	/// </summary>
	[CeliumGenerated]
	public class Fields {
	
		public static ReasonField Reason = new ReasonField("Reason");
		public static IDField ID = new IDField("ID");
	}
   #endregion

}
#endregion
}
