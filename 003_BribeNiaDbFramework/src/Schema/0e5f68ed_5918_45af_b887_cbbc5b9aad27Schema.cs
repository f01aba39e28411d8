/*
 * Wraps schema-bound XML storage in typed classes: BL__FieldDefinitionAddSubField keeps every
 * value in an XmlInfoSet keyed by field name, and each property setter reports to ChangedField.
 * ChangedField marks the record Modified and records the field name in a hashtable kept inside
 * that same storage, which GetChanges later reads to copy only those fields into a new record
 * flagged ChangesOnly. The sequence class wraps an XmlSequence of BL__FieldDefinitionBulkSet nodes
 * behind a 1-based indexer and sets each item's ChangeStatus before adding, inserting, replacing
 * or removing it. Schema and SchemaElementName live on the storage objects, so the constructors
 * create storage before setting them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;

	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__FieldDefinitionAddSubField")]
	public class BL__FieldDefinitionAddSubField : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__FieldDefinitionAddSubField
	{

		/// <summary>
		/// Reserved storage key for the hashtable of changed field names; ChangedField fills it,
		/// GetChanges reads it and the copying import passes it to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// Set to true on the records GetChanges returns, marking that only changed fields were
		/// copied into them.
		/// </summary>
		public bool ChangesOnly = false;

		private IQueryEngineHost host;
		/// <summary>
		/// Holds the names of the fields that were found with non-null data during ImportData;
		/// IsPresent checks it, and assigning a property does not add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		#region Fields
		/// <summary>
		/// Designated constructor.
		/// </summary>
		/// <param name="app"></param>
		public BL__FieldDefinitionAddSubField(IApplicationRepository app)
		{
			// Storage must exist first because the Schema and SchemaElementName setters below
			// write through it.
			this.storage = new XmlInfoSet();
			this.host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__FieldDefinitionAddSubField";
			this.App = app;
		}

		/// <summary>
		/// Designated constructor for non-identification schemas
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ctype"></param>
		public BL__FieldDefinitionAddSubField(Schema schema, Schema.ComplexType ctype)
		{
			// This constructor sets neither host nor App; GetChanges uses it to build its result
			// records.
			this.storage = new XmlInfoSet();

			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public BL__FieldDefinitionAddSubField()
		{
		}

		/// <summary>
		/// Constructor that takes a data source to import from.
		/// </summary>
		/// <param name="source"></param>
		public BL__FieldDefinitionAddSubField(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Constructor that takes a data source to import from, and whether we should copy the data from the source.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		public BL__FieldDefinitionAddSubField(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();
			ImportData(source, copy);
			// Runs after ImportData has replaced the storage; in the copy case the new infoset
			// took its schema from the empty storage made above, so schema and element name are
			// set here from the source.
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Gets the available data since the transaction began
		/// </summary>
		/// <returns>a list of data objects that have been modified</returns>
		public BL__FieldDefinitionAddSubField GetChanges()
		{
			// Builds an empty record with the same schema and element; for example, if Name and ID
			// were set, only those two values are copied and DataType on the result reads as its
			// ShortString default.
			BL__FieldDefinitionAddSubField ret = new BL__FieldDefinitionAddSubField(this.Schema, this.Schema.FindElement(SchemaElementName));
			ret.ChangesOnly = true;

			// A record whose status is None yields an empty result; the copy loop never copies the
			// ___ChangeStatus entry.
			if (ChangeStatus == ChangeStatus.None)
				return ret;

			else if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];

				foreach (String fieldName in changedFields.Keys)
					ret.storage[fieldName] = this.storage[fieldName];

				return ret;
			}
			// Reached when a status was set but no field was ever recorded, for example after
			// setting ChangeStatus directly.
			return ret;
		}

		/// <summary>
		/// Indicates the current change status of the data
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				// The status sits in the same infoset under a reserved key, so it is part of the
				// exported data; when the key is missing the status reads as None.
				if (storage.Contains("___ChangeStatus"))
					return (ChangeStatus)this.storage["___ChangeStatus"];
				else
					return ChangeStatus.None;
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}

		/// <summary>
		/// Tells whether a field has been set with the Importer
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public bool IsPresent(BaseField field)
		{
			// Uses BaseField's implicit string conversion, so Fields.Name checks "Name".
			return IsPresent((string)field);
		}

		/// <summary>
		/// Tells whether a field has been set with the Importer
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public bool IsPresent(string fieldName)
		{
			// True only for fields that were imported with non-null data, not for values assigned
			// later.
			return initializedFields.Contains(fieldName);
		}

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			// Looks up the schema through the host on every call; the element lookup result is
			// returned unchecked.
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionAddSubField");
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldDefinitionAddSubField").FindField(fieldName);
		}
		#endregion

		#region ISupportsSaxda Members

		/// <summary>
		/// Supports Saxda
		/// </summary>
		/// <param name="data"></param>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; any other source, such as a sequence, throws
			// InvalidCastException.
			IDataSourceNode node = data as IDataSourceNode;
			if (node == null)
				throw new InvalidCastException();

			// When copyData is false, the source object itself becomes the storage and the cast
			// throws if it is not an XmlInfoSet; when true, a new infoset gets this record's
			// schema and element name and then imports the node.
			if (copyData)
			{
				XmlInfoSet sourceNode = new XmlInfoSet();

				sourceNode.Schema = this.Schema;

				sourceNode.SchemaElementName = SchemaElementName;
				sourceNode.ImportData(data as IDataSourceNode, ChangedFieldsID);

				this.storage = sourceNode;
			}
			else
				this.storage = (XmlInfoSet)data;


			// Fields are listed from the source's schema element, not this record's; entries
			// marked by earlier imports are never cleared.
			foreach (Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(fieldDef.Name) != null)
					initializedFields[fieldDef.Name] = true;
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// The explicit interface call goes to the base class's one-argument ImportData, not to
			// the override above.
			base.ImportData(data);
		}

		/// <summary>
		/// Supports Saxda
		/// </summary>
		public override Schema Schema
		{
			get
			{
				// Reads and writes go straight to the storage, so whenever ImportData replaces the
				// storage, the schema changes with it.
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}
		/// <summary>
		/// Supports Saxda
		/// </summary>
		public override string SchemaElementName
		{
			get
			{
				return this.storage.SchemaElementName;
			}
			set
			{
				this.storage.SchemaElementName = value;
			}
		}
		#endregion

		#region ISupportsMetaData Members
		/// <summary>
		/// Supports MetaData.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			// Any property write marks the whole record Modified, then the changed-fields table is
			// created on first use, treating both null and DBNull as absent; writing a field again
			// only sets its key to true again.
			this.ChangeStatus = ZenriNex.ChangeStatus.Modified;
			if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
				this.storage[ChangedFieldsID] = new Hashtable();
			Hashtable changedFields = (Hashtable)this.storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		#endregion

		#region Service methods

		/// <summary>
		/// Used to obtain the type services instance.
		/// </summary>
		/// <param name="app"></param>
		/// <returns></returns>
		public BL__FieldDefinitionAddSubFieldTypeServices Services(IApplicationRepository app)
		{
			// Creates a new services object on each call, bound to the app's host.
			return new BL__FieldDefinitionAddSubFieldTypeServices(app.Host);
		}

		#endregion

		#region Property Name
		public string Name
		{
			get
			{
				object getValue = storage["Name"];
				// A missing or DBNull value reads as "", so an unset name and an empty name look
				// the same.
				if ((getValue == null) || (getValue == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)getValue;
				}
			}
			set
			{
				// The change is recorded even when the new value equals the old one.
				this.storage["Name"] = value;
				ChangedField("Name");
			}
		} // Property Name
		#endregion
		#region Property DataType
		public DataTypes DataType
		{
			get
			{
				object getValue = storage["DataType"];
				if ((getValue == null) || (getValue == System.DBNull.Value))
				{
					// ShortString is the value reported when DataType was never stored.
					return DataTypes.ShortString;
				}
				else
				{
					// The value is stored as the enum's name, for example "ShortString", and
					// parsed back; text that is not a DataTypes name makes Enum.Parse throw
					// ArgumentException.
					return (DataTypes)System.Enum.Parse(typeof(DataTypes), getValue.ToString());
				}
			}
			set
			{
				this.storage["DataType"] = value.ToString();
				ChangedField("DataType");
			}
		} // Property DataType
		#endregion
		#region Property ID
		public string ID
		{
			get
			{
				object getValue = storage["ID"];
				// Same empty-string fallback as Name.
				if ((getValue == null) || (getValue == System.DBNull.Value))
				{
					return "";
				}
				else
				{
					return (string)getValue;
				}
			}
			set
			{
				this.storage["ID"] = value;
				ChangedField("ID");
			}
		} // Property ID
		#endregion

		#region Type Structure classes

		/// <summary>
		/// Wraps a field name so that typed field tokens can be passed where a string is expected;
		/// converting a null BaseField to a string throws NullReferenceException.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			/// <param name="bf"></param>
			/// <returns></returns>
			public static implicit operator string(BaseField bf) 
			{
				return bf.field;
			}
		}
		/// <summary>
		/// The subclasses add no state; they only give each field its own token type.
		/// </summary>
		[CeliumGenerated]
		public class NameField: BaseField 
		{ 
			public NameField(string a) : base(a) { }
		}
		[CeliumGenerated]
		public class DataTypeField: BaseField 
		{ 
			public DataTypeField(string a) : base(a) { }
		}
		[CeliumGenerated]
		public class IDField: BaseField 
		{ 
			public IDField(string a) : base(a) { }
		}
		/// <summary>
		/// Used by QueryRequest to form FILTER and SORT clauses.
		/// </summary>
		[CeliumGenerated]
		public class Predicate 
		{ 
			/// <summary>
			/// Holds the predicate text
			/// </summary>
			public string Text;
		}
		/// <summary>
		/// Builds equality filter text by putting the value between double quotes as given; a null
		/// value throws at ToString.
		/// </summary>
		[CeliumGenerated]
		public class Pred 
		{ 
			/// <summary>
			/// Applies an = comparison to the Name field.
			/// </summary>
			public static Predicate Name(string val) 
			{
				string quote = "\"";
				Predicate ret = new Predicate();
				// For example, Name("abc") gives the text Name ="abc", with no space after the
				// equals sign.
				ret.Text = "Name =" + quote + val.ToString() + quote;
				return ret;
			}
			/// <summary>
			/// Applies an = comparison to the DataType field.
			/// </summary>
			public static Predicate DataType(string val) 
			{
				string quote = "\"";
				Predicate ret = new Predicate();
				ret.Text = "DataType =" + quote + val.ToString() + quote;
				return ret;
			}
			/// <summary>
			/// Applies an = comparison to the ID field.
			/// </summary>
			public static Predicate ID(string val) 
			{
				string quote = "\"";
				Predicate ret = new Predicate();
				ret.Text = "ID =" + quote + val.ToString() + quote;
				return ret;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Shared static tokens whose names match the storage keys the properties use.
			/// </summary>
			public static NameField Name = new NameField("Name");
			public static DataTypeField DataType = new DataTypeField("DataType");
			public static IDField ID = new IDField("ID");
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Override for adding a field projection to the request.
			/// </summary>
			/// <param name="field"></param>
			/// <param name="aggType"></param>
			public void AddField(BL__FieldDefinitionAddSubField.BaseField field, ZenriNex.AggregateType aggType)
			{
				// A null Fields array starts the list empty; otherwise the existing entries are
				// copied, the new one is added at the end and a fresh array is written back, so
				// two existing fields become three.
				List<FieldReference> list = this.Fields == null ? new List<FieldReference>() : new List<FieldReference>(this.Fields);
				FieldReference add = new FieldReference((string)field);
				add.AggregateType = aggType;
				list.Add(add);
				this.Fields = list.ToArray();
			}
		}
		#endregion Type Structures
	} // BL__FieldDefinitionAddSubField
	#region Sequence classes

	/// <summary>
	/// Typed list of BL__FieldDefinitionBulkSet records backed by an XmlSequence; the XmlType
	/// attribute names the element type, not the sequence.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__FieldDefinitionBulkSet")]
	public class BL__FieldDefinitionBulkSetSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Backing sequence; Schema, element name, Count and both exports all go through it.
		/// </summary>
		XmlSequence sequence;
		public bool ChangesOnly = false;

		// allows automatic sequence population with array initializer
		/// <param name="arr"></param>
		/// <returns></returns>
		public static implicit operator BL__FieldDefinitionBulkSetSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence.
			if (arr == null || arr.Length == 0)
				return null;

			BL__FieldDefinitionBulkSetSequence seq = new BL__FieldDefinitionBulkSetSequence();
			seq.AddArray(arr);
			return seq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(BL__FieldDefinitionBulkSet);
		}

		/// <summary>
		/// Designated constructor
		/// </summary>
		/// <param name="app"></param>
		public BL__FieldDefinitionBulkSetSequence(IApplicationRepository app)
		{
			// Created before Schema is set because the Schema setter writes to it.
			this.sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__FieldDefinitionBulkSet";
		}

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public BL__FieldDefinitionBulkSetSequence()
		{
			this.sequence = new XmlSequence();
		}

		public BL__FieldDefinitionBulkSetSequence(IDataSourceSequence seq)
		{
			// Wraps the given sequence; no schema or element name is set here.
			sequence = new XmlSequence(seq);
		}

		/// <summary>
		/// Constructor that imports a data source and uses a copy.
		/// </summary>
		/// <param name="source"></param>
		public BL__FieldDefinitionBulkSetSequence(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Constructor that imports a data source and assigns or copies data.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		public BL__FieldDefinitionBulkSetSequence(IDataSource source, bool copy)
		{
			// The field starts null, and ImportData assigns it.
			ImportData(source, copy);
		}

		public void Sort(Boolean ascDesc, BL__FieldDefinitionBulkSet.BaseField field)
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
			return sequence;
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
			// A single node is first wrapped as a one-item sequence, so both branches below handle
			// it as a sequence.
			if (data as IDataSourceNode != null)
				data = new XmlSequence(false, new object[] { data });

			if (copy)
			{
				// The copy branch throws InvalidCastException for a source that is not a sequence;
				// the non-copy branch throws it for one that is not an XmlSequence.
				if (!(data is IDataSourceSequence))
					throw new InvalidCastException();

				// This local shadows the field, which is only replaced once the import has
				// finished.
				XmlSequence sequence = new XmlSequence(false);
				sequence.ImportData(data as IDataSourceSequence);
				this.sequence = sequence;
			}
			else
				this.sequence = (XmlSequence)data;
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

		public BL__FieldDefinitionBulkSet this[int index]
		{
			get
			{
				// Positions start at 1, so index 1 reads sequence[0]; the record is built with
				// copy set to false.
				BL__FieldDefinitionBulkSet val = new BL__FieldDefinitionBulkSet(sequence[index - 1] as IDataSource, false);
				return val;
			}
			set
			{
				// The value is marked Modified before its exported data replaces the element at
				// index - 1.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		public void Add(BL__FieldDefinitionBulkSet item)
		{
			// Sets the item's status to Added before its exported data is appended.
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Add(item.ExportData());
		}

		public BL__FieldDefinitionBulkSet Find(BL__FieldDefinitionBulkSet.BaseField field, object val)
		{
			// Returns null both when nothing matches and when the match is not a node.
			IDataSourceNode row = sequence.Find((string)field, val) as IDataSourceNode;
			if (row == null)
				return null;
			return new BL__FieldDefinitionBulkSet(row, false);
		}

		public void Insert(int position, BL__FieldDefinitionBulkSet item)
		{
			// The position goes to XmlSequence.Insert as given, without the minus-one shift the
			// indexer applies.
			item.ChangeStatus = ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(BL__FieldDefinitionBulkSet item)
		{
			// The item is marked Deleted first, and removal then uses its exported data to locate
			// the element.
			item.ChangeStatus = ChangeStatus.Deleted;
			this.sequence.Remove(item.ExportData());
		}

		public Int32 IndexOf(BL__FieldDefinitionBulkSet item)
		{
			return this.sequence.IndexOf(item.ExportData());
		}

		public BL__FieldDefinitionBulkSetSequence GetChanges()
		{
			// The result has no schema set. Each element is wrapped with the copying constructor
			// and skipped if its status is None; otherwise its changed fields are added through
			// Add, which sets the status to Added. For example, three rows with one Modified give
			// one row.
			BL__FieldDefinitionBulkSetSequence ret = new BL__FieldDefinitionBulkSetSequence();
			ret.ChangesOnly = true;


			foreach (IDataSourceNode item in sequence)
			{
				BL__FieldDefinitionBulkSet element = new BL__FieldDefinitionBulkSet(item as IDataSource);
				if (element.ChangeStatus != ChangeStatus.None)
					ret.Add(( BL__FieldDefinitionBulkSet ) element.GetChanges());
			}
			return ret;
		}

	} // BL__FieldDefinitionBulkSetSequence
	#endregion Sequence classes

	/// <summary>
	/// Holds only the host; Instance builds a new object from app.Host on each call.
	/// </summary>
	[CeliumGenerated]
	public class BL__FieldDefinitionBulkSetTypeServices
	{
		IQueryEngineHost host;

		/// <param name="app"></param>
		/// <returns></returns>
		public static BL__FieldDefinitionBulkSetTypeServices Instance(AppObjects app)
		{
			return new BL__FieldDefinitionBulkSetTypeServices(app.Host);
		}

		/// <param name="host"></param>
		public BL__FieldDefinitionBulkSetTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
