/*
 * Wraps one ApplicationActionsRequiredRoles record held in an XmlInfoSet (the storage field) and
 * exposes its six columns as typed properties. Each property setter writes into storage and then
 * calls ChangedField, which marks the record Modified and adds the field name to a Hashtable kept
 * under the ___ChangedFields key. GetChanges later reads that list to build a record holding only
 * the edited fields. ImportData either copies a source node or uses it as storage, and notes which
 * schema fields had data. Nested helpers supply field-name tokens, quoted predicate text and query
 * field lists for callers that build queries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;

namespace BribeNia.DbFramework.Schema {
	using Schema = ZenriNex.Schema;
	[CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationActionsRequiredRoles")]
	public class ApplicationActionsRequiredRoles : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationActionsRequiredRoles
	{
		/// <summary>
		/// Set to true on records returned by GetChanges; nothing else in this class reads it.
		/// </summary>
		public bool ChangesOnly;

		/// <summary>
		/// Storage key for the Hashtable of edited field names; it is also passed to
		/// XmlInfoSet.ImportData when copying, and it sits in storage next to the ___ChangeStatus
		/// entry.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Assigned only by the repository constructor; the other constructors leave it null.
		/// </summary>
		private ZenriNex.IQueryEngineHost host;
		/// <summary>
		/// Names of schema fields that had child data during ImportData; only ImportData fills it,
		/// the property setters never add to it, and it is never cleared.
		/// </summary>
		Hashtable initializedFields = new Hashtable();

		public ApplicationActionsRequiredRoles(IApplicationRepository app)
		{
			// Storage has to exist before Schema and SchemaElementName are set, because both
			// properties read and write through storage.
			storage = new XmlInfoSet ();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationActionsRequiredRoles";
			App = app;
		}

		/// <summary>
		/// Used by GetChanges to make an empty record of the same element; ctype only supplies the
		/// element name.
		/// </summary>
		public ApplicationActionsRequiredRoles(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet ();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		public ApplicationActionsRequiredRoles()
		{
		}

		public ApplicationActionsRequiredRoles(IDataSource source) : this(source, true)
		{
		}
		
		public ApplicationActionsRequiredRoles(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet ();
			// ImportData replaces storage, so Schema and SchemaElementName are taken from the
			// source only afterwards; setting them first would write into the XmlInfoSet that
			// ImportData throws away. The source must implement IProvidesSchema, or these casts
			// throw InvalidCastException.
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Example: after Role = "Admin" on an unchanged record, the status is Modified and the
		/// list holds Role, so the result holds only Role. An Unchanged record, or one whose status
		/// was set without any field being recorded, gives an empty record. The status entry itself
		/// is not copied.
		/// </summary>
		public ApplicationActionsRequiredRoles GetChanges()
		{
			// Resolves the element type through the schema, so SchemaElementName must name an
			// element in it.
			ApplicationActionsRequiredRoles changedItem = new ApplicationActionsRequiredRoles(Schema, Schema.FindElement(SchemaElementName));
			changedItem.ChangesOnly = true;
			if(ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
				return changedItem;
			if(storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID];
				foreach(string fld in changedFields.Keys)
				{
					changedItem.storage[fld] = storage[fld];
				}
				return changedItem;
			}
			else
				return changedItem;
		}

		/// <summary>
		/// With no ___ChangeStatus key the record reads as Unchanged, so freshly built or imported
		/// records start Unchanged. The setter stores the enum in storage next to the field values.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{ 
				if(!storage.Contains("___ChangeStatus"))
					return ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus)storage["___ChangeStatus"]; }

			set
			{ storage["___ChangeStatus"] = value; }
		}

		IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			// The BaseField token becomes its column name through the implicit string operator.
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// True only for fields found with data at import; a value assigned later through a
			// setter does not count.
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks the schema up by its id on each call; the result is not cached.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsRequiredRoles");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationActionsRequiredRoles").FindField(fieldName);
		}

		public override void ImportData(IDataSource data, bool copyData)
		{
			// Sources that are not nodes are rejected before storage changes.
			if(!(data is IDataSourceNode))
				throw new InvalidCastException();
			if(copyData)
			{
				// Copy path: the new set takes this record's current Schema and element name, and
				// ImportData gets the changed-fields key.
				XmlInfoSet dataCopy = new XmlInfoSet ();
				dataCopy.Schema = Schema;
				dataCopy.SchemaElementName = this.SchemaElementName;
				dataCopy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = dataCopy;
			}
			else
			{
				// No-copy path: the source itself, cast to XmlInfoSet, becomes storage; any other
				// node type throws InvalidCastException.
				storage = (XmlInfoSet)data;
			}
			// Fields are listed from the source's schema element, not this record's, and a field
			// counts as present when GetChildData returns non-null.
			foreach(Schema.ElementField fld in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(fld.Name) != null)
				{
					initializedFields[fld.Name] = true;
				}
			}
		}

		public override Schema Schema
		{
			get	{ return storage.Schema; }
			set	{ storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set	{ storage.SchemaElementName = value; }
		}

		#region Changed Data Metadata 

		/// <summary>
		/// Any setter call overrides the current status, so a record added as New and then edited
		/// reads Modified. Repeated edits of one field just set the same Hashtable key again.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			// Both a null and a DBNull entry count as "no list yet".
			if(storage[ChangedFieldsID] is System.DBNull || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new Hashtable();

			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		#endregion

		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Rebuilds the Fields array on each call, treating null as empty; with two references
			/// already present the array grows to three.
			/// </summary>
			public void AddField(ApplicationActionsRequiredRoles.BaseField field, AggregateType aggType)
			{
				List<FieldReference> fRefs = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference fRef = new FieldReference (field);
				fRef.AggregateType = aggType;
				fRefs.Add(fRef);
				this.Fields = fRefs.ToArray();
			}
		}

		#region Generated Fields

		/// <summary>
		/// Wraps one column name; the implicit string conversion lets typed tokens go wherever a
		/// name is needed, such as IsPresent, Sort and Find. Converting a null token throws
		/// NullReferenceException.
		/// </summary>
		[CeliumGenerated()]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}
	
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated()]
		public class RoleField : BaseField
		{
			public RoleField(string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(string a) : base(a) {}
		}
		[CeliumGenerated()]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}

		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}
		/// <summary>
		/// Each method builds the text `Name ="value"`; for example Pred.Role("Admin").Text is Role
		/// ="Admin". Values are inserted as given, and a null string throws NullReferenceException
		/// at val.ToString().
		/// </summary>
		[CeliumGenerated()]
		public class Pred
		{
			public static Predicate Role(string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "Role =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
			public static Predicate _CreatedBy(string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "_CreatedBy =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
			/// <summary>
			/// The date is written with DateTime.ToString(), so the text follows the current
			/// culture's date format.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "_CreatedDate =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "_ModifiedBy =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "_ModifiedDate =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
			public static Predicate ID(string val)
			{
				string valDelim = "\"";
				Predicate pred = new Predicate ();
				pred.Text = "ID =" + valDelim + val.ToString() + valDelim;
				return pred;
			}
		}

		/// <summary>
		/// Shared static tokens whose names match the storage keys the properties below read and
		/// write.
		/// </summary>
		[CeliumGenerated()]
		public class Fields
		{
			public static RoleField									Role = new RoleField ("Role");
			public static _CreatedByField							_CreatedBy = new _CreatedByField ("_CreatedBy");
			public static _CreatedDateField							_CreatedDate = new _CreatedDateField ("_CreatedDate");
			public static _ModifiedByField							_ModifiedBy = new _ModifiedByField ("_ModifiedBy");
			public static _ModifiedDateField						_ModifiedDate = new _ModifiedDateField ("_ModifiedDate");
			public static IDField									ID = new IDField ("ID");
		}

		#endregion

		/// <summary>
		/// A null or DBNull entry reads as "", so a missing value and an empty one look the same;
		/// IsPresent tells them apart only for imported data.
		/// </summary>
		public string Role
		{
			get
			{
				object val = storage["Role"];
				if(val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}

			// Every assignment marks the record Modified, even when the value is unchanged.
			set
			{
				storage["Role"] = value;
				ChangedField("Role");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if(val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}

			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		/// A missing value reads as Radeo.Utilities.Utility.NullDate; a stored value that is not a
		/// DateTime makes the cast throw InvalidCastException.
		/// </summary>
		public DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				if(val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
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
				object val = storage["_ModifiedBy"];
				if(val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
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
				object val = storage["_ModifiedDate"];
				if(val == null || val == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;
				return (DateTime)val;
			}

			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		public string ID
		{
			get
			{
				object val = storage["ID"];
				if(val == null || val == System.DBNull.Value)
					return "";
				return (string)val;
			}

			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// Goes to BaseNode's one-argument ImportData rather than the override above.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		/// <summary>
		/// Creates a new services object on each call, bound to the repository's host.
		/// </summary>
		public ApplicationActionsRequiredRolesTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationActionsRequiredRolesTypeServices(app.Host);
		}

	}
}
