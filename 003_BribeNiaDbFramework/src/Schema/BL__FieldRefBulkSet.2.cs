/*
 * Holds one schema-bound record whose field values all live in an XmlInfoSet keyed by field name.
 * Every typed setter writes its value and then calls ChangedField, which sets the record's
 * ChangeStatus and records the field name in a hashtable kept inside the same storage. GetChanges
 * later copies only those named fields into a blank record. Nested types supply field-name tokens,
 * query field lists and predicate text. A second class wraps an XmlSequence of
 * BL__DocumentsAssignMore nodes, sets each item's status to New, Changed or Deleted as it is
 * added, replaced or removed, and gathers the change sets of items that are not Unchanged.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using ZenriNex;
using static BribeNia.DbFramework.Schema.Interfaces;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{   
	using Schema = ZenriNex.Schema;
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__FieldRefBulkSet")]
	public class BL__FieldRefBulkSet : BaseNode, IProvidesSchema, ISupportsSaxda, IBL__FieldRefBulkSet
	{
		/// <summary>
		/// Reserved storage key for the Hashtable of assigned field names. ChangedField fills it,
		/// GetChanges reads it, and the copying ImportData passes it to XmlInfoSet.ImportData.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";

		/// <summary>
		/// GetChanges sets this to true on the record it returns.
		/// </summary>
		public bool ChangesOnly = false;

		private IQueryEngineHost host;

		/// <summary>
		/// Holds the names of fields that had non-null child data when ImportData ran. IsPresent
		/// reads only this table, and the setters never add to it.
		/// </summary>
		private Hashtable initializedFields = new Hashtable();

		/// <summary>
		/// storage must exist before Schema and SchemaElementName are set, because both properties
		/// write straight into storage.
		/// </summary>
		public BL__FieldRefBulkSet(IApplicationRepository app)
		{
			storage = new XmlInfoSet() ;
			host = app.Host ;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__FieldRefBulkSet" ;
			App = app ;
		}

		/// <summary>
		/// GetChanges uses this to build a blank record on the same schema. host and App stay
		/// unassigned.
		/// </summary>
		public BL__FieldRefBulkSet(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet() ;
			this.Schema = schema;
			SchemaElementName = ctype.Name ;
		}

		/// <summary>
		/// storage stays null until ImportData assigns it, so the storage-backed properties cannot
		/// be read before that.
		/// </summary>
		public BL__FieldRefBulkSet()
		{
		}

		public BL__FieldRefBulkSet(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// storage is created before ImportData, which reads Schema and SchemaElementName through
		/// it. Afterwards both are taken from the source, because the fresh storage has neither.
		/// </summary>
		public BL__FieldRefBulkSet(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet() ;
			ImportData(source, copy) ;
			this.Schema = ((IProvidesSchema)source).Schema ;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;

		}

		/// <summary>
		/// Returns a record holding only the assigned fields. For example, after setting only
		/// Format and ID, the result holds just those two values. The "___ChangeStatus" key and the
		/// change table are not copied, so the result reports Unchanged, and calling GetChanges on
		/// it yields an empty record.
		/// </summary>
		public BL__FieldRefBulkSet GetChanges()
		{
			BL__FieldRefBulkSet n = new BL__FieldRefBulkSet(this.Schema, this.Schema.FindElement(SchemaElementName)) ;
			n.ChangesOnly = true ;

			// An Unchanged record, or one with no change table, returns the empty record.
			if (ChangeStatus == ChangeStatus.Unchanged)
			{
				return n;
			}
			else if (storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable) storage[ChangedFieldsID] ;
				foreach (string fieldName in changedFields.Keys)
				{
					n.storage[fieldName] = storage[fieldName] ;
				}
				return n ;
			}
			else
			{
				return n ;
			}
		}

		public ChangeStatus ChangeStatus
		{
			get
			{
				// A missing key reads as Unchanged. ChangedField sets Changed, and the sequence
				// class sets New or Deleted.
				return (storage.Contains("___ChangeStatus") ? (ChangeStatus) storage["___ChangeStatus"] : ChangeStatus.Unchanged) ;
			}
			set
			{
				storage["___ChangeStatus"] = value ;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return ExportData();
		}

		public bool IsPresent(BaseField field)
		{
			// Relies on BaseField's implicit string conversion, so IsPresent(Fields.ID) checks
			// "ID".
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Both static lookups go through the fixed schema namespace on app's host, not through any
		/// instance.
		/// </summary>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldRefBulkSet");	
		}

		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__FieldRefBulkSet").FindField(fieldName);
		}

		/// <summary>
		/// Accepts only an IDataSourceNode. With copyData, a new XmlInfoSet takes this record's
		/// schema settings and the data is imported into it. Without it, the source object itself
		/// becomes storage, so later setter writes land in the source. Field presence is then
		/// gathered from the source's own schema.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (! (data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			if (copyData)
			{
				XmlInfoSet newData = new XmlInfoSet() ;
				newData.Schema = this.Schema;
				newData.SchemaElementName = SchemaElementName ;
				newData.ImportData(data as IDataSourceNode, ChangedFieldsID) ;
				storage = newData;
			}
			else
			{
				// Throws InvalidCastException if the node is not an XmlInfoSet.
				storage = (XmlInfoSet) data;
			}

			// Walks every field the source's element declares. Entries are only ever added, so
			// fields found by an earlier import still count as present after a later one.
			foreach(Schema.ElementField Field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(Field.Name) != null)
				{
					initializedFields[Field.Name] = true;
				}
			}
			
		}

		/// <summary>
		/// Schema and SchemaElementName live in storage, so they change whenever ImportData
		/// replaces storage.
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
		/// Any status, including New or Deleted, is overwritten with Changed. The table is created
		/// lazily when the key is missing or DBNull. Repeat calls for the same name collapse into
		/// one key.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Changed ;
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null) 
			{
				storage[ChangedFieldsID] = new Hashtable() ;
			}
			Hashtable changedFields = (Hashtable) storage[ChangedFieldsID] ;
			changedFields[fieldName] = true ;
		}



		public BL__FieldRefBulkSetTypeServices Services(IApplicationRepository app)
		{
			return new BL__FieldRefBulkSetTypeServices(app.Host) ;
		}

		/// <summary>
		/// All getters follow the same pattern: a missing or DBNull value reads as a default
		/// (false, None, Left or ""). Each setter writes first and then calls ChangedField, so the
		/// value appears in GetChanges.
		/// </summary>
		public bool SetTotalType
		{
			get
			{
				object val = storage["SetTotalType"];
				if (val == null || val == DBNull.Value)
				{
					return false;
				}
				// Unboxing requires a stored boxed bool. A stored string such as "true" throws
				// InvalidCastException.
				return (bool) val;
			}
			set
			{
				storage["SetTotalType"] = value;
				ChangedField("SetTotalType");
			}
		}

		public ReportAggregates TotalType
		{
			get
			{
				object val = storage["TotalType"];
				if (val == null || val == DBNull.Value)
				{
					return ReportAggregates.None;
				}
				// Enum values are stored as name strings and parsed back. For example, a stored
				// "None" reads as ReportAggregates.None, while a non-numeric string matching no
				// member name makes Enum.Parse throw ArgumentException.
				return (ReportAggregates) Enum.Parse(typeof(ReportAggregates), val.ToString());
			}
			set
			{
				// value.ToString() stores the member name rather than its number, and the getter's
				// Enum.Parse reads that name back.
				storage["TotalType"] = value.ToString();
				ChangedField("TotalType");
			}
		}

		public bool SetHeaderAlignment
		{
			get
			{
				object val = storage["SetHeaderAlignment"];
				if (val == null || val == DBNull.Value)
				{
					return false;
				}
				return (bool) val;
			}
			set
			{
				storage["SetHeaderAlignment"] = value;
				ChangedField("SetHeaderAlignment");
			}
		}

		public AlignmentTypes HeaderAlignment
		{
			get
			{
				object val = storage["HeaderAlignment"];
				if (val == null || val == DBNull.Value)
				{
					return AlignmentTypes.Left;
				}
				// Same string round trip as TotalType, with Left as the default when nothing is
				// stored.
				return (AlignmentTypes) Enum.Parse(typeof(AlignmentTypes), val.ToString());
			}
			set
			{
				storage["HeaderAlignment"] = value.ToString();
				ChangedField("HeaderAlignment");
			}
		}

		public bool SetAlignment
		{
			get
			{
				object val = storage["SetAlignment"];
				if (val == null || val == DBNull.Value)
				{
					return false;
				}
				return (bool) val;
			}
			set
			{
				storage["SetAlignment"] = value;
				ChangedField("SetAlignment");
			}
		}

		public AlignmentTypes Alignment
		{
			get
			{
				object val = storage["Alignment"];
				if (val == null || val == DBNull.Value)
				{
					return AlignmentTypes.Left;
				}
				return (AlignmentTypes) Enum.Parse(typeof(AlignmentTypes), val.ToString());
			}
			set
			{
				storage["Alignment"] = value.ToString();
				ChangedField("Alignment");
			}
		}

		public bool SetFormat
		{
			get
			{
				object val = storage["SetFormat"];
				if (val == null || val == DBNull.Value)
				{
					return false;
				}
				return (bool) val;
			}
			set
			{
				storage["SetFormat"] = value;
				ChangedField("SetFormat");
			}
		}

		public string Format
		{
			get
			{
				object val = storage["Format"];
				if (val == null || val == DBNull.Value)
				{
					return "";
				}
				// A non-string stored value throws InvalidCastException on this cast.
				return (string) val;
			}
			set
			{
				storage["Format"] = value;
				ChangedField("Format");
			}
		}

		public string ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == DBNull.Value)
				{
					return "";
				}
				return (string) val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// Goes to BaseNode's one-argument ImportData rather than straight to the two-argument
			// override above.
			base.ImportData(data);
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Rebuilds the Fields array on every call: existing entries are copied and one
			/// FieldReference carrying aggType is appended. A null Fields array counts as empty, so
			/// the first call yields one entry.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				 List<FieldReference> fields = 	
					 this.Fields == null ? new List<FieldReference>() : 
					 new List<FieldReference>(this.Fields);
				 FieldReference r = new FieldReference(field);
				 r.AggregateType = aggType;
				 fields.Add(r);
				 this.Fields = fields.ToArray();
			}
			
		}	
		/// <summary>
		/// Wraps a field name. The implicit conversion lets the typed tokens in Fields be passed
		/// wherever a name string is expected. Converting a null BaseField throws
		/// NullReferenceException.
		/// </summary>
		[CeliumGenerated]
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
		
		[CeliumGenerated]
		public class SetTotalTypeField : BaseField
		{
			public SetTotalTypeField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class TotalTypeField : BaseField
		{
			public TotalTypeField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class SetHeaderAlignmentField : BaseField
		{
			public SetHeaderAlignmentField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class HeaderAlignmentField : BaseField
		{
			public HeaderAlignmentField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class SetAlignmentField : BaseField
		{
			public SetAlignmentField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class AlignmentField : BaseField
		{
			public AlignmentField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class SetFormatField : BaseField
		{
			public SetFormatField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class FormatField : BaseField
		{
			public FormatField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string a) : base(a) {}
		}
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		/// <summary>
		/// Builds the text "Name =" followed by the value, with string values wrapped in double
		/// quotes and bools left bare. For example, Format("0.00") gives Format ="0.00", and
		/// SetFormat(true) gives SetFormat =True. A null string argument throws
		/// NullReferenceException at ToString.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{

			public static Predicate SetTotalType(bool val)
			{
				string delim ="";
				Predicate p = new Predicate();
				p.Text = "SetTotalType =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate TotalType(string val)
			{
				string delim ="\"";
				Predicate p = new Predicate();
				p.Text = "TotalType =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SetHeaderAlignment(bool val)
			{
				string delim ="";
				Predicate p = new Predicate();
				p.Text = "SetHeaderAlignment =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate HeaderAlignment(string val)
			{
				string delim ="\"";
				Predicate p = new Predicate();
				p.Text = "HeaderAlignment =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SetAlignment(bool val)
			{
				string delim ="";
				Predicate p = new Predicate();
				p.Text = "SetAlignment =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate Alignment(string val)
			{
				string delim ="\"";
				Predicate p = new Predicate();
				p.Text = "Alignment =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate SetFormat(bool val)
			{
				string delim ="";
				Predicate p = new Predicate();
				p.Text = "SetFormat =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate Format(string val)
			{
				string delim ="\"";
				Predicate p = new Predicate();
				p.Text = "Format =" + delim + val.ToString() + delim;
				return p;
			}
			public static Predicate ID(string val)
			{
				string delim ="\"";
				Predicate p = new Predicate();
				p.Text = "ID =" + delim + val.ToString() + delim;
				return p;
			}
			

		}

		/// <summary>
		/// One shared token per property, each holding the same key that property's getter and
		/// setter use in storage.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static SetTotalTypeField SetTotalType = new SetTotalTypeField("SetTotalType");
			public static TotalTypeField TotalType = new TotalTypeField("TotalType");
			public static SetHeaderAlignmentField SetHeaderAlignment = new SetHeaderAlignmentField("SetHeaderAlignment");
			public static HeaderAlignmentField HeaderAlignment = new HeaderAlignmentField("HeaderAlignment");
			public static SetAlignmentField SetAlignment = new SetAlignmentField("SetAlignment");
			public static AlignmentField Alignment = new AlignmentField("Alignment");
			public static SetFormatField SetFormat = new SetFormatField("SetFormat");
			public static FormatField Format = new FormatField("Format");
			public static IDField ID = new IDField("ID");
		}
	}

	[CeliumGenerated]
	public class BL__DocumentsAssignMoreTypeServices
	{
		private IQueryEngineHost host;
		
		/// <summary>
		/// Builds a new services object on every call, holding only the host.
		/// </summary>
		public static BL__DocumentsAssignMoreTypeServices Instance(AppObjects app)
		{
			return new BL__DocumentsAssignMoreTypeServices(app.Host);
		}
		
		public BL__DocumentsAssignMoreTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}

	}

	
	[CeliumGenerated]
	[XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BL__DocumentsAssignMore")]
	public class BL__DocumentsAssignMoreSequence: BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Holds exported data nodes, not wrapper objects. The indexer, Find and GetChanges build
		/// wrappers on demand.
		/// </summary>
		private XmlSequence sequence;

		public bool ChangesOnly = false;

		public  static implicit operator BL__DocumentsAssignMoreSequence(System.Array arr)
		{
			// A null or empty array converts to null rather than to an empty sequence, and the new
			// sequence gets no schema.
			if (arr == null || arr.Length == 0) return null;
			BL__DocumentsAssignMoreSequence newSeq = new BL__DocumentsAssignMoreSequence();
			newSeq.AddArray(arr);
			return newSeq;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(BL__DocumentsAssignMore);
		}
		
        public BL__DocumentsAssignMoreSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence() ;
			IQueryEngineHost host = app.Host ;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__DocumentsAssignMore" ;
		}
		
		public BL__DocumentsAssignMoreSequence()
		{
			sequence = new XmlSequence() ;
		}
		
		public BL__DocumentsAssignMoreSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence(seq);
		}

		public BL__DocumentsAssignMoreSequence(IDataSource source)
			: this(source, true)
		{
			
		}

		public BL__DocumentsAssignMoreSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy) ;
		}


		public void Sort(bool ascDesc, BL__DocumentsAssignMore.BaseField field)
		{
			// Base Sort receives the direction flag and the field name string packed in an object
			// array.
			base.Sort(new object[] {ascDesc, (string)field});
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
			ImportData(data, true) ;
		}

		/// <summary>
		/// A single node is first wrapped in a one-element XmlSequence, so a lone record is
		/// accepted. The copy path then requires a sequence and throws InvalidCastException
		/// otherwise. The non-copy path adopts the object itself, and the cast throws if it is not
		/// an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object [] {data}) ;

			if (copy)
			{
				if (! (data is IDataSourceSequence))
				{
					throw new InvalidCastException();
				}
				XmlSequence newData = new XmlSequence(false);
				newData.ImportData(data as IDataSourceSequence) ;
				sequence = newData;
			}
			else
			{
				sequence = (XmlSequence)data;
			}
		}

		public override Schema Schema
		{
			get
			{
				return sequence.Schema;
			}
			set
			{
				sequence.Schema = value ;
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
				sequence.SchemaElementName = value ;
			}
		}

		/// <summary>
		/// The index is 1-based: this[1] reads sequence[0]. The getter wraps the node without
		/// copying, so setters on the returned item write into this sequence. The setter marks the
		/// value Changed before storing its exported data.
		/// </summary>
		public BL__DocumentsAssignMore this[int index]
		{
			get
			{
				BL__DocumentsAssignMore item = new BL__DocumentsAssignMore(sequence[index-1] as IDataSource, false) ;
				return item;
			}
			set
			{
				value.ChangeStatus = ChangeStatus.Changed ;
				sequence[index-1] = value.ExportData();
			}			
		}

		/// <summary>
		/// The status is set before export so the stored node carries New.
		/// </summary>
		public void Add(BL__DocumentsAssignMore item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData()) ;
		}

		/// <summary>
		/// Matches by field name and value and returns null when nothing matches. A found node is
		/// wrapped without copying.
		/// </summary>
		public BL__DocumentsAssignMore Find(BL__DocumentsAssignMore.BaseField field, object val)
		{
			IDataSourceNode d = sequence.Find((string) field, val) as IDataSourceNode;
			if (d != null)
			{
				return new BL__DocumentsAssignMore(d, false);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// position goes to XmlSequence.Insert as given, without the index-1 shift the indexer
		/// applies.
		/// </summary>
		public void Insert(int position, BL__DocumentsAssignMore item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData()) ;
		}

		/// <summary>
		/// The node is marked Deleted and then leaves the sequence, so GetChanges, which walks only
		/// the sequence, never sees it.
		/// </summary>
		public void Remove(BL__DocumentsAssignMore item)
		{
			item.ChangeStatus = ChangeStatus.Deleted ;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__DocumentsAssignMore item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node whose status is not Unchanged contributes its own GetChanges result. Add then
		/// stamps every one of those results New, whatever the item's original status.
		/// </summary>
		public BL__DocumentsAssignMoreSequence GetChanges()
		{
			BL__DocumentsAssignMoreSequence newChanges = new BL__DocumentsAssignMoreSequence() ;
			newChanges.ChangesOnly = true ;
			foreach (IDataSourceNode data in sequence)
			{
				BL__DocumentsAssignMore item = new BL__DocumentsAssignMore(data);
				if (item.ChangeStatus != ChangeStatus.Unchanged)
				{
					newChanges.Add(item.GetChanges());
				}
			}
			return newChanges ;
		}
	}
}
