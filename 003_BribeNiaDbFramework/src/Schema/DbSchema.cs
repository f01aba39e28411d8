/*
 * Makes schema-described records usable through typed properties that read and write an untyped
 * store, and keeps track of which fields changed. A record keeps its values, schema and element
 * name in one storage object. Each property setter writes to storage and then calls ChangedField,
 * which marks the record Changed and adds the field name to a hashtable kept under a reserved key
 * in that same storage. GetChanges later copies only those marked fields into a fresh record
 * flagged ChangesOnly. A sequence class wraps an ordered set of record nodes, uses 1-based
 * indexing and sets each item's change status as it is added, replaced or removed.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	using System.Xml.Serialization;
	using System;
	using static BribeNia.DbFramework.Schema.Interfaces;

	[ZenriNex.CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroupUserList")]
	public class StandingDataUserGroupUserList : BaseNode, IProvidesSchema, ISupportsSaxda, IStandingDataUserGroupUserList
	{
		/// <summary>
		/// Reserved storage key that holds the hashtable of changed field names; it is also passed
		/// to the storage import together with the record's own fields.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;

		/// <summary>
		/// Schema is assigned only after storage exists, because the Schema and SchemaElementName
		/// properties write through to storage.
		/// </summary>
		public StandingDataUserGroupUserList(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataUserGroupUserList";
			this.App = app;
		}

		/// <summary>
		/// Builds an empty record for a given schema type without a host; GetChanges uses it to get
		/// a blank record of the same element type.
		/// </summary>
		public StandingDataUserGroupUserList(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Leaves storage unset, so Schema, SchemaElementName and every property dereference null
		/// until ImportData assigns storage.
		/// </summary>
		public StandingDataUserGroupUserList()
		{
		}

		public StandingDataUserGroupUserList(IDataSource source): this(source, true)
		{
		}

		/// <summary>
		/// The schema and element name are read from source after the import, so they replace
		/// whatever the import left in storage. With copy false, storage becomes the source object
		/// itself, and edits land directly in it.
		/// </summary>
		public StandingDataUserGroupUserList(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		private IQueryEngineHost host;
		/// <summary>
		/// Holds the field names found with data during ImportData. IsPresent answers only from
		/// this set, so values set through property setters do not count as present.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Returns a new record of the same schema type with ChangesOnly set. For example, if only
		/// User and ID were set, the changed-field table holds {User, ID} and only those two values
		/// are copied. An Unchanged record, or one with no changed-field table, yields an empty
		/// record.
		/// </summary>
		public StandingDataUserGroupUserList GetChanges()
		{
			StandingDataUserGroupUserList changedItem = new StandingDataUserGroupUserList(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			changedItem.ChangesOnly = true;

			if (ChangeStatus == ChangeStatus.Unchanged)
			{
				return changedItem;
			}
			else if (storage.Contains(ChangedFieldsID))
			{
				// In this case we should only move over the changed fields.
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];

				foreach (string key in changedFields.Keys)
				{
					changedItem.storage[key] = storage[key];
				}

				return changedItem;
			}
			else
			{
				return changedItem;
			}
		}

		/// <summary>
		/// Kept in storage under its own reserved key, so it travels with the data when storage is
		/// shared or exported; a missing entry reads as Unchanged.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}

				return (ChangeStatus)storage["___ChangeStatus"];
			}

			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData ();
		}

		/// <summary>
		/// A field token converts implicitly to its name string, so this defers to the string
		/// overload.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return this.IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Both helpers look up the schema through the host on every call; nothing is cached.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataUserGroupUserList");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("StandingDataUserGroupUserList").FindField(fieldName);
		}

		/// <summary>
		/// Only node-shaped sources are accepted; any other source throws InvalidCastException
		/// before storage is touched.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();

			// Copying builds fresh storage from the node and leaves the source untouched.
			// Otherwise storage aliases the source, which must then be an XmlInfoSet or the cast
			// throws.
			if (copyData)
			{
				XmlInfoSet newStorage = new XmlInfoSet();
				newStorage.Schema = this.Schema;
				newStorage.SchemaElementName = this.SchemaElementName;
				newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = newStorage;
			}
			else
			{
				storage = (XmlInfoSet)data;
			}

			// Presence comes from the source's schema: each declared field whose child data is
			// non-null is recorded. Entries are only ever added, so importing twice keeps names
			// from the first import.
			Schema.ComplexType ctype = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
			foreach (Schema.ElementField field in ctype.Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
				{
					initializedFields[field.Name] = true;
				}
			}
		}

		/// <summary>
		/// Schema and element name have no fields of their own and live in storage, so replacing
		/// storage in ImportData replaces them too.
		/// </summary>
		public override Schema Schema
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
		/// Marks the whole record Changed and then records the field name. The table is created on
		/// the first change, and a repeated name just sets the same key to true again.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed;
			if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}

			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}

		public StandingDataUserGroupUserListTypeServices Services(IApplicationRepository app)
		{
			return new StandingDataUserGroupUserListTypeServices(app.Host);
		}

		/// <summary>
		/// Each getter maps a missing or DBNull value to a default ("" for strings, false for
		/// bools, NullDate for dates), so an absent value reads the same as an empty one; IsPresent
		/// tells them apart. Each setter records a change even when the value is unchanged.
		/// </summary>
		public string User
		{
			get
			{
				object obj =  storage["User"];
				if (obj == null || obj == System.DBNull.Value)
					return "";

				return (string)obj;
			}

			set
			{
				storage["User"] = value;
				ChangedField("User");
			}
		}

		public bool ReceiveApprovalRequests
		{
			get
			{
				object obj =  storage["ReceiveApprovalRequests"];
				if (obj == null || obj == System.DBNull.Value)
					return false;

				return (bool)obj;
			}

			set
			{
				storage["ReceiveApprovalRequests"] = value;
				ChangedField("ReceiveApprovalRequests");
			}
		}

		public string _CreatedBy
		{
			get
			{
				object obj =  storage["_CreatedBy"];
				if (obj == null || obj == System.DBNull.Value)
					return "";

				return (string)obj;
			}

			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		public System.DateTime _CreatedDate
		{
			get
			{
				object obj =  storage["_CreatedDate"];
				if (obj == null || obj == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;

				return (System.DateTime)obj;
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
				object obj =  storage["_ModifiedBy"];
				if (obj == null || obj == System.DBNull.Value)
					return "";

				return (string)obj;
			}

			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		public System.DateTime _ModifiedDate
		{
			get
			{
				object obj =  storage["_ModifiedDate"];
				if (obj == null || obj == System.DBNull.Value)
					return Radeo.Utilities.Utility.NullDate;

				return (System.DateTime)obj;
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
				object obj =  storage["ID"];
				if (obj == null || obj == System.DBNull.Value)
					return "";

				return (string)obj;
			}

			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		/// <summary>
		/// This explicit interface import calls the base one-argument ImportData rather than the
		/// two-argument override above.
		/// </summary>
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData (data);
		}

	[ZenriNex.CeliumGenerated()]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		/// <summary>
		/// Fields is an array, so each call copies it into a list, appends the new reference with
		/// its aggregate, and writes back a new array; a null Fields starts from an empty list. For
		/// example, Fields {User} plus AddField(ID, agg) gives {User, ID}.
		/// </summary>
		public void AddField(BaseField field, ZenriNex.AggregateType aggType)
		{
			System.Collections.Generic.List<ZenriNex.FieldReference> fieldList;
			if (this.Fields == null)
				fieldList = new System.Collections.Generic.List<ZenriNex.FieldReference>();
			else
				fieldList = new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);

			ZenriNex.FieldReference fieldRef = new ZenriNex.FieldReference((string)field);
			fieldRef.AggregateType = aggType;
			fieldList.Add(fieldRef);
			this.Fields = fieldList.ToArray();
		}
	}

	/// <summary>
	/// Wraps a field name so that typed tokens can be passed wherever a string name is expected,
	/// through the implicit conversion. Converting a null token throws NullReferenceException.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	public class BaseField
	{
		private string field;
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
	/// These subclasses only give each field its own type and add no behaviour.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	public class UserField: BaseField
	{
		public UserField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class ReceiveApprovalRequestsField: BaseField
	{
		public ReceiveApprovalRequestsField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class _CreatedByField: BaseField
	{
		public _CreatedByField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class _CreatedDateField: BaseField
	{
		public _CreatedDateField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class _ModifiedByField: BaseField
	{
		public _ModifiedByField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class _ModifiedDateField: BaseField
	{
		public _ModifiedDateField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class IDField: BaseField
	{
		public IDField(string a):
				base(a) {}
	}

	[ZenriNex.CeliumGenerated()]
	public class Predicate
	{
		public string Text;
	}

	/// <summary>
	/// Builds "Name =" followed by the value's ToString, wrapped in double quotes for strings and
	/// dates and left bare for the bool. For example, User("ann") gives User ="ann" and
	/// ReceiveApprovalRequests(true) gives ReceiveApprovalRequests =True. Date text follows the
	/// current culture, and a null string throws at val.ToString().
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	public class Pred
	{
		public static Predicate User(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "User =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate ReceiveApprovalRequests(bool val)
		{
			string quote = "";
			Predicate p = new Predicate();
			p.Text = "ReceiveApprovalRequests =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate _CreatedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate _CreatedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate _ModifiedBy(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate _ModifiedDate(System.DateTime val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
			return p;
		}
		public static Predicate ID(string val)
		{
			string quote = "\"";
			Predicate p = new Predicate();
			p.Text = "ID =" + quote + val.ToString() + quote;
			return p;
		}
	}

	/// <summary>
	/// Shared static tokens, one per field, each carrying its own name, for use with IsPresent and
	/// AddField.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	public class Fields
	{
		public static UserField User = new UserField("User");
		public static ReceiveApprovalRequestsField ReceiveApprovalRequests = new ReceiveApprovalRequestsField("ReceiveApprovalRequests");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
		public Fields()
		{
		}
	}

	}

	/// <summary>
	/// Keeps only the host it is given; Instance builds a new object on every call.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	public class StandingDataUserGroupTypeServices
	{
		private IQueryEngineHost host;
		public static StandingDataUserGroupTypeServices Instance(AppObjects app)
		{
			return new StandingDataUserGroupTypeServices(app.Host);
		}

		public StandingDataUserGroupTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	[ZenriNex.CeliumGenerated()]
	[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataUserGroup")]
	public class StandingDataUserGroupSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; otherwise a host-less
		/// sequence is filled through AddArray.
		/// </summary>
		public static implicit operator StandingDataUserGroupSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;
			StandingDataUserGroupSequence seq = new StandingDataUserGroupSequence();
			seq.AddArray(arr);
			return seq;
		}

		private XmlSequence sequence;
		public bool ChangesOnly = false; 

		public override XmlSequence GetSequence()
		{
			return this.sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(StandingDataUserGroup);
		}

		public StandingDataUserGroupSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "StandingDataUserGroup";
		}

		/// <summary>
		/// Has no schema or element name until they are assigned or ImportData replaces the
		/// sequence.
		/// </summary>
		public StandingDataUserGroupSequence()
		{
			sequence = new XmlSequence();
		}

		public StandingDataUserGroupSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((System.Collections.ICollection)seq);
		}

		public StandingDataUserGroupSequence(IDataSource source): this(source, true)
		{
		}

		public StandingDataUserGroupSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		/// <summary>
		/// Passes the sort direction and the field's name to the base sort as a two-element
		/// argument array.
		/// </summary>
		public void Sort(bool ascDesc, StandingDataUserGroup.BaseField field)
		{
			base.Sort(new object[] { ascDesc, (string) field });
		}

		public int Count
		{
			get
			{
				return this.sequence.Count;
			}
		}

		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

		public override ZenriNex.IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(ZenriNex.IDataSource data)
		{
			this.ImportData(data, true);
		}

		/// <summary>
		/// A single node is first wrapped in a one-item sequence, so both paths work with
		/// sequences. With copy, a new sequence is filled from data; without it, the sequence
		/// becomes data itself and must be an XmlSequence or the cast throws.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			if (data is ZenriNex.IDataSourceNode)
				data = new ZenriNex.XmlSequence(false, new object[] { data }); 

			if (copy)
			{
				if (!(data is ZenriNex.IDataSourceSequence))
				{
					throw new InvalidCastException();
				}

				ZenriNex.XmlSequence newSequence = new ZenriNex.XmlSequence(false);
				newSequence.ImportData(data as IDataSourceSequence);
				this.sequence = newSequence;
			}
			else
			{
				this.sequence = (ZenriNex.XmlSequence)data;
			}
		}

		public override Schema Schema
		{
			get
			{
				return this.sequence.Schema;
			}
			set
			{
				this.sequence.Schema = value;
			}
		}

		public override string SchemaElementName
		{
			get
			{
				return this.sequence.SchemaElementName;
			}
			set
			{
				this.sequence.SchemaElementName = value;
			}
		}

		/// <summary>
		/// The indexer is 1-based, so index 1 reads sequence[0]. The getter wraps the stored node
		/// without copying, so setting properties on the returned record changes the sequence in
		/// place. The setter marks the item Changed and stores its exported data.
		/// </summary>
		public StandingDataUserGroup this[int index]
		{
			get
			{
				StandingDataUserGroup element = new StandingDataUserGroup(this.sequence[index - 1] as IDataSource, false);
				return element;
			}

			set
			{
				value.ChangeStatus = ChangeStatus.Changed;
				this.sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// Add and Insert mark the item New before storing it. Insert passes its position straight
		/// to the underlying sequence, so unlike the indexer it is not shifted by one.
		/// </summary>
		public void Add(StandingDataUserGroup item)
		{
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Add(item.ExportData());
		}

		/// <summary>
		/// Returns null when no node matches; otherwise returns a wrapper that shares the found
		/// node.
		/// </summary>
		public StandingDataUserGroup Find(StandingDataUserGroup.BaseField field, object val)
		{
			ZenriNex.IDataSourceNode foundNode = sequence.Find((string)field, val) as IDataSourceNode;

			if (foundNode == null)
				return null;

			return new StandingDataUserGroup(foundNode, false);
		}

		public void Insert(int position, StandingDataUserGroup item)
		{
			item.ChangeStatus = ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// The item is marked Deleted, and then its exported data is removed from the sequence.
		/// </summary>
		public void Remove(StandingDataUserGroup item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		public int IndexOf(StandingDataUserGroup item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Wraps each node and keeps only those whose status is not Unchanged. Each kept node's
		/// change-only record is added through Add, which marks it New in the result.
		/// </summary>
		public StandingDataUserGroupSequence GetChanges()
		{
			StandingDataUserGroupSequence seqChanges = new StandingDataUserGroupSequence();
			seqChanges.ChangesOnly = true;
			foreach (ZenriNex.IDataSourceNode node in this.sequence)
			{
				StandingDataUserGroup itemChanges = new StandingDataUserGroup(node);
				if (itemChanges.ChangeStatus != ChangeStatus.Unchanged)
				{
					seqChanges.Add(itemChanges.GetChanges());
				}
			}

			return seqChanges;
		}
	}
}
