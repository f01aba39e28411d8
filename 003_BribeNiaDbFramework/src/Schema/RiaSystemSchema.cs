/*
 * Gives typed access to ApplicationNotificationTemplates records: a sequence wrapper that mirrors
 * the Application one, and the record class, whose properties read and write named slots in a
 * private XmlInfoSet. Every property setter calls ChangedField, which marks the record Modified
 * and adds the field name to a hashtable kept in that same storage. GetChanges later copies just
 * those fields into a new record, and the sequence's GetChanges gathers such records. Nested
 * field, predicate and query types supply field names as typed objects for sorting, finding and
 * building query text.
 */
using System;
using ZenriNex;

namespace BribeNia.DbFramework.Schema
{
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationTemplates")]
	public class ApplicationNotificationTemplatesSequence : BaseSequence, ZenriNex.IProvidesSchema, ISupportsSaxda
	{
		XmlSequence sequence;
		public bool ChangesOnly;
		/// <summary>
		/// A null or empty array gives null instead of an empty sequence; other arrays are handed
		/// to AddArray from the base class.
		/// </summary>
		public static implicit operator ApplicationNotificationTemplatesSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			ApplicationNotificationTemplatesSequence s = new ApplicationNotificationTemplatesSequence();
			s.AddArray(arr);
			return s;
		}
		
		public override XmlSequence GetSequence()
		{
			return sequence;
		}
		
		public override Type GetNodeType()
		{
			return typeof(ApplicationNotificationTemplates);
		}
		
		/// <summary>
		/// Fetches the schema through the repository's host and sets the element name before any
		/// records are added.
		/// </summary>
		public ApplicationNotificationTemplatesSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationNotificationTemplates";
		}
		
		public ApplicationNotificationTemplatesSequence()
		{
			sequence = new XmlSequence();
		}
		
		public ApplicationNotificationTemplatesSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}
		
		public ApplicationNotificationTemplatesSequence(IDataSource source) : this(source, true)
		{
		}
		
		/// <summary>
		/// No sequence is created first; ImportData always assigns one, either a copy or the source
		/// itself.
		/// </summary>
		public ApplicationNotificationTemplatesSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
		// sort sequence by field
		public void Sort(bool ascDesc, ApplicationNotificationTemplates.BaseField field)
		{
			base.Sort(ascDesc, (string)field);
		}
		
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}
		
		public override IDataSourceSequence ExportData()
		{
			return sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}
		
		public void ImportData(IDataSource data, bool copy)
		{
			// A lone node is wrapped into a one-element sequence, so a single record can be
			// imported like a list.
			if (data is IDataSourceNode) data = new XmlSequence(false, new object[] { data });
			

			// Copying moves the records into a fresh XmlSequence; otherwise the given object
			// becomes the storage and must be an XmlSequence, or the cast throws.
			if (copy)
			{
				if (!(data is IDataSourceSequence)) // shouldn't get here
					throw new InvalidCastException();
				XmlSequence seq = new XmlSequence(false);
				seq.ImportData(data as IDataSourceSequence);
				sequence = seq;
			}
			else sequence = (XmlSequence)data;
		}
		
		public override ZenriNex.Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value;
			}
		}
		
		public override string SchemaElementName
		{
			get
			{
				return sequence.SchemaElementName;
			}
			set
			{
				sequence.SchemaElementName = value;
			}
		}
		
		/// <summary>
		/// One-based: index 1 reads or writes sequence[0]. Reading wraps the stored node without
		/// copying, so setting properties on the returned record writes into the stored node;
		/// writing marks the value Modified first.
		/// </summary>
		public ApplicationNotificationTemplates this[int index]    // Indexer property
		{
			get
			{
				ApplicationNotificationTemplates item = new ApplicationNotificationTemplates(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] =  value.ExportData();
			}
		}
		
		public void Add(ApplicationNotificationTemplates item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}
		
		public ApplicationNotificationTemplates Find(ApplicationNotificationTemplates.BaseField field, object val)
		{
			IDataSourceNode data = sequence.Find(field, val) as IDataSourceNode;
			if (data == null) return null;
			return new ApplicationNotificationTemplates((ZenriNex.IDataSource)data, false);
		}

		/// <summary>
		/// position reaches the sequence unchanged, without the indexer's one-based shift.
		/// </summary>
		public void Insert(int position, ApplicationNotificationTemplates item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(ApplicationNotificationTemplates item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		public int IndexOf(ApplicationNotificationTemplates item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Builds a new sequence flagged ChangesOnly with a change record for each entry whose
		/// status is not NoChange; each entry is first copied into its own record, and Add then
		/// stamps each change record New.
		/// </summary>
		public ApplicationNotificationTemplatesSequence GetChanges()
		{
			ApplicationNotificationTemplatesSequence temp = new ApplicationNotificationTemplatesSequence();
			temp.ChangesOnly = true;
			foreach (IDataSourceNode item in this.sequence)
			{
				ApplicationNotificationTemplates one = new ApplicationNotificationTemplates(item);
				if (one.ChangeStatus != ChangeStatus.NoChange)
				{
					temp.Add(one.GetChanges());
				}
			}
			return temp;
		}
	}

	/// <summary>
	/// A single notification template record. Its values, the change status and the changed-field
	/// table are all kept in storage under string keys; the properties convert types and supply
	/// defaults.
	/// </summary>
	[CeliumGenerated()]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationNotificationTemplates")]
	public class ApplicationNotificationTemplates : BaseNode, ZenriNex.IProvidesSchema, ISupportsSaxda, Interfaces.IApplicationNotificationTemplates
	{
		/// <summary>
		/// Storage key under which ChangedField keeps its hashtable of changed field names and
		/// GetChanges reads it back.
		/// </summary>
		const string ChangedFields_ID = "___ChangedFields";
		
		public bool ChangesOnly;
		// no initializer needed for bools
		private IQueryEngineHost host;
		/// <summary>
		/// storage is created before Schema and SchemaElementName are set, because both properties
		/// write into it.
		/// </summary>
		public ApplicationNotificationTemplates(ZenriNex.IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ApplicationNotificationTemplates";
			App = app;
		}
		
		public ApplicationNotificationTemplates(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		public ApplicationNotificationTemplates()
		{
			
		}
		
		public ApplicationNotificationTemplates(IDataSource source) : this(source, true)
		{
		}
		
		/// <summary>
		/// ImportData runs before the schema is read from the source, and when copying it replaces
		/// storage with a new XmlInfoSet built from the empty storage's schema. The two lines after
		/// it are what give the final storage the source's schema and element name, so the source
		/// must implement IProvidesSchema.
		/// </summary>
		public ApplicationNotificationTemplates(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		
		/// <summary>
		/// Returns a new record of the same element, flagged ChangesOnly, that holds only the
		/// fields named in the changed-field table. Example: after Subject and Body are set, the
		/// copy gets just those two keys. An unchanged record, or one with no table, yields a copy
		/// with no fields.
		/// </summary>
		public ApplicationNotificationTemplates GetChanges()
		{
			ApplicationNotificationTemplates s = new ApplicationNotificationTemplates(this.Schema, this.Schema.FindElement(SchemaElementName));
			s.ChangesOnly = true;
			
			if (ChangeStatus == ZenriNex.ChangeStatus.NoChange) return s;

			// if we have a ChangedFields List, use that to copy only those fields
			// that were changed into the new copy
			if (storage.Contains(ChangedFields_ID))
			{
				System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFields_ID];
				foreach (string key in changedFields.Keys)
					s.storage[key] = storage[key];
				return s;
			}
			
			return s;
		}
		
		/// <summary>
		/// Kept in storage under "___ChangeStatus"; a record without that key reports NoChange.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (!storage.Contains("___ChangeStatus")) 
					return ZenriNex.ChangeStatus.NoChange;
				else
					return (ZenriNex.ChangeStatus)(storage["___ChangeStatus"]);
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}
		
		ZenriNex.IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		/// <summary>
		/// Names of schema fields that had data during ImportData; IsPresent reads this table.
		/// Entries are only ever added.
		/// </summary>
		System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}
		
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Both lookups fetch the schema by its identifier from the host and find the
		/// ApplicationNotificationTemplates element on every call.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotificationTemplates");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ApplicationNotificationTemplates").FindField(fieldName);
		}
		
		/// <summary>
		/// Accepts only an IDataSourceNode. With copyData the fields go into a new XmlInfoSet that
		/// carries this record's current schema and element name; without it the given object
		/// becomes the storage and must be an XmlInfoSet.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if (data is IDataSourceNode == false) throw new InvalidCastException();
			
			if (copyData)
			{
				XmlInfoSet n = new ZenriNex.XmlInfoSet();
				n.Schema = this.Schema;
				n.SchemaElementName = SchemaElementName;
				n.ImportData(data as IDataSourceNode, ChangedFields_ID);
				storage = n;
			}
			else storage = (XmlInfoSet)data;

			// build list of initialized fields
			foreach (ZenriNex.Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				// A field counts as present when the source returns non-null child data for it;
				// the field list comes from the source's schema element, not from this record's.
				if (data.GetChildData(fieldDef.Name) != null)
					initializedFields[fieldDef.Name] = true;
			}
		}
		
		public override ZenriNex.Schema Schema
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
		/// Called by every property setter. It marks the record Modified and adds the field name to
		/// the changed-field hashtable, creating that table when the slot holds null or DBNull.
		/// Setting the same field twice leaves one entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (storage[ChangedFields_ID] == System.DBNull.Value || storage[ChangedFields_ID] == null) storage[ChangedFields_ID] = new System.Collections.Hashtable();
			System.Collections.Hashtable changedFields = (System.Collections.Hashtable)storage[ChangedFields_ID];
			changedFields[fieldName] = true;
		}
		
		/// <summary>
		/// Each call makes a new services object on the repository's host.
		/// </summary>
		public ApplicationNotificationTemplatesTypeServices Services(IApplicationRepository app)
		{
			return new ApplicationNotificationTemplatesTypeServices(app.Host);
		}
		
		// return actual values in private member storage through named public properties
		//-------------------------------------------------------------------------------
		//
		public _DBF_Applications_Notifications Event
		{
			get
			{
				object value = storage["Event"];
				// A missing value reads as NewRelease. Stored values are enum names written by the
				// setter and parsed back with Enum.Parse, which throws if the text names no
				// member.
				if (value == null || value == System.DBNull.Value) return _DBF_Applications_Notifications.NewRelease;
				return (_DBF_Applications_Notifications)(Enum.Parse(typeof(_DBF_Applications_Notifications), value.ToString()));
			}
			set
			{
				storage["Event"] = value.ToString();
				ChangedField("Event");
			}
		}
		
		public string Subject
		{
			get
			{
				object value = storage["Subject"];
				// String fields read a missing or DBNull value as an empty string, so an empty
				// value and an absent one read the same.
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set
			{
				storage["Subject"] = value;
				ChangedField("Subject");
			}
		}
		
		public string Body
		{
			get
			{
				object value = storage["Body"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set
			{
				storage["Body"] = value;
				ChangedField("Body");
			}
		}
		
		
		public string _CreatedBy
		{
			get
			{
				object value = storage["_CreatedBy"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set
			{
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		
		public DateTime _CreatedDate
		{
			get
			{
				object value = storage["_CreatedDate"];
				// A missing date reads as Utility.NullDate instead of failing the DateTime cast.
				if (value == null || value == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)value;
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
				object value = storage["_ModifiedBy"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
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
				object value = storage["_ModifiedDate"];
				if (value == null || value == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (DateTime)value;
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
				object value = storage["ID"];
				if (value == null || value == System.DBNull.Value) return "";
				return (string)value;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		
		
		/// <summary>
		/// The interface import goes to the base class's one-argument ImportData.
		/// </summary>
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
		
		//-------------------------------------
		//
		// query types support
		//

		//-------------------------------------
		// Request type
		[CeliumGenerated()]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array, appends a reference to the named field with the
			/// given aggregate type, and stores a new array. If Fields is null the list starts
			/// empty. Example: two fields before the call give three after it.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				System.Collections.Generic.List<ZenriNex.FieldReference> fields =
					(Fields == null) ? new System.Collections.Generic.List<ZenriNex.FieldReference>() : new System.Collections.Generic.List<ZenriNex.FieldReference>(Fields);
				ZenriNex.FieldReference fld = new ZenriNex.FieldReference((string)field);
				fld.AggregateType = aggType;
				fields.Add(fld);
				Fields = fields.ToArray();
			}
		}
		
		//-------------------------------------
		// Field base type
		[CeliumGenerated()]
		public class BaseField
		{
			/// <summary>
			/// Holds the schema field name; the implicit conversion to string lets a field object
			/// be used wherever a name is expected, as Sort and IsPresent do.
			/// </summary>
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
		
		//-------------------------------------
		// Field types
		[CeliumGenerated()]
		public class EventField : BaseField
		{ 
			public EventField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class SubjectField : BaseField
		{ 
			public SubjectField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class BodyField : BaseField
		{ 
			public BodyField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class _CreatedByField : BaseField
		{ 
			public _CreatedByField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class _CreatedDateField : BaseField
		{ 
			public _CreatedDateField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class _ModifiedByField : BaseField
		{ 
			public _ModifiedByField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class _ModifiedDateField : BaseField
		{ 
			public _ModifiedDateField(string a) : base(a)
			{
			}
		}
		
		[CeliumGenerated()]
		public class IDField : BaseField
		{ 
			public IDField(string a) : base(a)
			{
			}
		}
		
		//-------------------------------------
		// Predicate type
		[CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}
		
		//-------------------------------------
		// Predciates
		[CeliumGenerated()]
		public class Pred
		{
			/// <summary>
			/// Each method builds text of the form name ="value"; for example, Subject("Hi") gives
			/// Subject ="Hi".
			/// </summary>
			public static Predicate Event(string val)
			{ 
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Event =" + quote + val.ToString() + quote;
				return p;
			}
			
			public static Predicate Subject(string val)
			{ 
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Subject =" + quote + val.ToString() + quote;
				return p;
			}
			
			public static Predicate Body(string val)
			{ 
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "Body =" + quote + val.ToString() + quote;
				return p;
			}
			
			public static Predicate _CreatedBy(string val)
			{ 
				string quote = "\"";
				Predicate p = new Predicate();
				p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
				return p;
			}
			
			/// <summary>
			/// Date predicates format the value with DateTime.ToString(), so the text follows the
			/// current culture's date format.
			/// </summary>
			public static Predicate _CreatedDate(DateTime val)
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
			
			public static Predicate _ModifiedDate(DateTime val)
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
		
		//-------------------------------------
		// Fields
		[CeliumGenerated()]
		public class Fields
		{
			/// <summary>
			/// Shared field objects, one per property, each holding the same name that the property
			/// uses as its storage key.
			/// </summary>
			public static EventField Event = new EventField("Event");
			public static SubjectField Subject = new SubjectField("Subject");
			public static BodyField Body = new BodyField("Body");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
	}
}
