/*
 * Defines a schema-bound record node that keeps its named fields in an XmlInfoSet. Alongside it
 * are helpers that name those fields in queries and filter text, and a list wrapper over an
 * XmlSequence for a related node type. Typed property setters write into storage and call
 * ChangedField, which marks the node Changed and records the field name in a hashtable kept in the
 * same storage. GetChanges later copies only those recorded fields into a fresh node. ImportData
 * either copies or adopts incoming data and notes which schema fields were present, and IsPresent
 * reports that. The sequence class tags items New, Changed or Deleted as they are added, replaced
 * or removed, and collects per-item change sets.
 */
using System;
using ZenriNex;
using System.Xml;
using System.Collections;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema { 

using Schema = ZenriNex.Schema;

#region Node

/// <summary>
/// Record node whose state, including its change status and the set of changed fields, lives
/// entirely inside the storage object, so exporting or adopting storage carries that bookkeeping
/// along with the data.
/// </summary>
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName=@"FieldDefinitionFeaturesCompositeListSource")]
public class FieldDefinitionFeaturesCompositeListSource : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IFieldDefinitionFeaturesCompositeListSource
{
	/// <summary>
	/// Storage key for a Hashtable of changed field names; it shares the storage with real fields,
	/// so no schema field may use this name.
	/// </summary>
	const string ChangedFieldsID = "___ChangedFields";
	/// <summary>
	/// Set to true only on nodes produced by GetChanges, marking them as holding a partial set of
	/// fields.
	/// </summary>
	public bool ChangesOnly = false;
	IQueryEngineHost host;
	/// <summary>
	/// Field names that were found in the data passed to ImportData; the property setters do not
	/// add to it.
	/// </summary>
	Hashtable initializedFields = new Hashtable();

	/// <summary>
	/// Looks up the schema by the same namespace identifier used in the XmlType attribute and binds
	/// storage to this type's element.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSource(IApplicationRepository app)
	{
		storage = new XmlInfoSet();
		host = app.Host;
		this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");	
		SchemaElementName = "FieldDefinitionFeaturesCompositeListSource";
		App = app;
	}
	/// <summary>
	/// Builds an empty node for an arbitrary schema element; GetChanges uses it to create a node
	/// with the same schema and element name as its source.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSource(Schema schema, Schema.ComplexType ctype)
	{
		storage = new XmlInfoSet();
		this.Schema = schema;
		SchemaElementName = ctype.Name;
	}
	/// <summary>
	/// Creates no XmlInfoSet itself, so Schema and SchemaElementName, which read storage, depend on
	/// storage being supplied by other means.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSource()
	{
	}
	public FieldDefinitionFeaturesCompositeListSource(IDataSource source):this(source, true)
	{
	}
	/// <summary>
	/// ImportData runs first, and only afterwards are Schema and SchemaElementName taken from the
	/// source, so the source's values win over any set during import.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSource(IDataSource source, bool copy)
	{
		storage = new XmlInfoSet();
		ImportData(source, copy);
		this.Schema = ((IProvidesSchema)source).Schema;
		SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
	}

	/// <summary>
	/// Returns a new node with the same schema that holds only the fields named in the
	/// changed-fields table. An unchanged node, or one with no such table, yields an empty node.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSource GetChanges()
	{
		FieldDefinitionFeaturesCompositeListSource retNode = new FieldDefinitionFeaturesCompositeListSource(this.Schema, this.Schema.FindElement(SchemaElementName));
		retNode.ChangesOnly = true;
		if (ChangeStatus == ChangeStatus.Unchanged) 
		{ 
			return retNode;
		}
		else if (storage.Contains(ChangedFieldsID)) 
		{
			// Each recorded name is copied with its current value, so a field set twice appears
			// once with its latest value.
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			foreach (string field in changedFields.Keys) 
			{
				retNode.storage[field] = storage[field];
			}
			return retNode;
		}
		return retNode;
	}

	/// <summary>
	/// Kept in storage under a reserved key; when the key is absent the node reads as Unchanged.
	/// </summary>
	public ChangeStatus ChangeStatus
	{
		get
		{ 
			if (storage.Contains("___ChangeStatus")) { return (ChangeStatus)storage["___ChangeStatus"];}
			else return ChangeStatus.Unchanged;
		}
		set { storage["___ChangeStatus"] = value; }				
	}
	#region ISupportsSaxda Members

	/// <summary>
	/// Explicit interface member that hands out the base node's exported data for use by list and
	/// parent containers.
	/// </summary>
	IDataSource ISupportsSaxda.ExportData()
	{
		return base.ExportData();
	}

	#endregion
	public bool IsPresent(BaseField field)
	{
		return IsPresent((string)field);
	}

	/// <summary>
	/// True only for fields that were present in the data given to ImportData; a field assigned
	/// through a setter afterwards still reports false.
	/// </summary>
	public bool IsPresent(string fieldName)
	{
		return initializedFields.Contains(fieldName);
	}

	/// <summary>
	/// Static lookup of this type's schema element through the application's host, for callers that
	/// have no instance.
	/// </summary>
	public static Schema.ComplexType GetCType(AppObjects app)
	{
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListSource");
	}

	public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
	{
		return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("FieldDefinitionFeaturesCompositeListSource").FindField(fieldName);
	}

	/// <summary>
	/// Accepts only IDataSourceNode input and throws InvalidCastException for anything else. With
	/// copyData the incoming node is imported into a new XmlInfoSet bound to this node's current
	/// schema and element name, passing the changed-fields key to that import. Without it, the
	/// incoming object becomes this node's storage directly, so later writes through either
	/// reference affect both.
	/// </summary>
	public override void ImportData(IDataSource data, bool copyData)
	{
		if ((data as IDataSourceNode) == null) 
		{
			throw new InvalidCastException();
		}

		if (copyData == true)
		{
			XmlInfoSet newStorage = new XmlInfoSet();
			newStorage.Schema = this.Schema;
			newStorage.SchemaElementName = SchemaElementName;
			newStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
			this.storage = newStorage;

		}
		else 
		{
			storage = (XmlInfoSet)data;
		}

		// Walks the field definitions of the source's own schema element and flags each one whose
		// child data is non-null.
		foreach (Schema.ElementField fieldDef in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values) 
		{
			if (data.GetChildData(fieldDef.Name) != null) initializedFields[fieldDef.Name] = true;
		}
	}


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
	/// Any setter call marks the whole node Changed and adds the field name to the changed-fields
	/// table, creating the table on first use when the entry is null or DBNull.
	/// </summary>
	public override void ChangedField(string fieldName)
	{
		ChangeStatus = ChangeStatus.Changed;
		
		if(storage[ChangedFieldsID] == DBNull.Value || 
			storage[ChangedFieldsID] == null) 
		{ 
			storage[ChangedFieldsID] = new Hashtable();
		}
		
		Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
		changedFields[fieldName] = true;
	}

	/// <summary>
	/// Each call creates a new services object bound to the application's host.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSourceTypeServices Services(IApplicationRepository app)
	{
		return new FieldDefinitionFeaturesCompositeListSourceTypeServices(app.Host);
	}

	[CeliumGeneratedAttribute()]
	public class QueryRequest : QuerySource.QueryRequestDetails
	{
		/// <summary>
		/// Rebuilds Fields as a new array with one more FieldReference carrying the aggregate type.
		/// A null Fields starts from an empty list, so two existing entries become three, and a
		/// null Fields becomes one.
		/// </summary>
		public void AddField(BaseField field, ZenriNex.AggregateType aggType)
		{
			System.Collections.Generic.List<ZenriNex.FieldReference> newList = 
				this.Fields == null? 
				new System.Collections.Generic.List<ZenriNex.FieldReference>() :
				new System.Collections.Generic.List<ZenriNex.FieldReference>(this.Fields);

			ZenriNex.FieldReference fr = new ZenriNex.FieldReference((string)field);
			fr.AggregateType = aggType;
			newList.Add(fr);

			this.Fields = newList.ToArray();
		}
	}



	/// <summary>
	/// Typed token for a field name; the implicit conversion to string lets these tokens be passed
	/// wherever a field name is expected.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class BaseField
	{
		string field;
		public BaseField(string field)
		{
			this.field = field;
		}
		public static implicit operator string (BaseField bf)
		{
			return bf.field;
		}
	}

	[CeliumGeneratedAttribute()]
	public class RootField : BaseField
	{
		public RootField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class SubFieldField : BaseField
	{
		public SubFieldField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class OrderIDField : BaseField
	{
		public OrderIDField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class FieldListField : BaseField
	{
		public FieldListField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class _CreatedByField : BaseField
	{
		public _CreatedByField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class _CreatedDateField : BaseField
	{
		public _CreatedDateField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class _ModifiedByField : BaseField
	{
		public _ModifiedByField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class _ModifiedDateField : BaseField
	{
		public _ModifiedDateField(string a) : base(a) {}
	}

	[CeliumGeneratedAttribute()]
	public class IDField : BaseField
	{
		public IDField(string a) : base(a) {}
	}


	[CeliumGeneratedAttribute()]
	public class Predicate
	{
		public string Text;
	}
	/// <summary>
	/// Builds filter text of the form name, space, equals sign, then the value. String and date
	/// values are wrapped in double quotes, so Root("a") gives Root ="a". A null string argument
	/// throws NullReferenceException at val.ToString().
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class Pred
	{
		public static Predicate Root(string val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "Root =" + delim + val.ToString() + delim;
			return ret;
		}
		public static Predicate SubField(string val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "SubField =" + delim + val.ToString() + delim;
			return ret;
		}
		/// <summary>
		/// The numeric value is left unquoted, so OrderID(3) gives OrderID =3, using
		/// double.ToString with the current culture.
		/// </summary>
		public static Predicate OrderID(double val)
		{
			string delim = "";
			Predicate ret = new Predicate(); ret.Text = "OrderID =" + delim + val.ToString() + delim;
			return ret;
		}
		public static Predicate _CreatedBy(string val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "_CreatedBy =" + delim + val.ToString() + delim;
			return ret;
		}
		/// <summary>
		/// Dates are rendered with DateTime.ToString, so the text follows the current culture's
		/// format.
		/// </summary>
		public static Predicate _CreatedDate(DateTime val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "_CreatedDate =" + delim + val.ToString() + delim;
			return ret;
		}
		public static Predicate _ModifiedBy(string val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "_ModifiedBy =" + delim + val.ToString() + delim;
			return ret;
		}
		public static Predicate _ModifiedDate(DateTime val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "_ModifiedDate =" + delim + val.ToString() + delim;
			return ret;
		}
		public static Predicate ID(string val)
		{
			string delim = "\"";
			Predicate ret = new Predicate(); ret.Text = "ID =" + delim + val.ToString() + delim;
			return ret;
		}
	}
	/// <summary>
	/// Shared field tokens whose strings match the storage keys used by the properties below.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class Fields
	{
		public static RootField Root = new RootField("Root");
		public static SubFieldField SubField = new SubFieldField("SubField");
		public static OrderIDField OrderID = new OrderIDField("OrderID");
		public static FieldListField FieldList = new FieldListField("FieldList");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	}
	/// <summary>
	/// Getters map null or DBNull to a default, which is an empty string here, 0 for OrderID and
	/// Utility.NullDate for dates, so an absent field cannot be told apart from a default value
	/// through the property.
	/// </summary>
	public string Root
	{
		get
		{
			object val = storage["Root"];
			if (val == null || val == DBNull.Value) { return "";}
			return (string)val;
		}
		set
		{
			storage["Root"] = value;
			ChangedField("Root");
		}
	}
	public string SubField
	{
		get
		{
			object val = storage["SubField"];
			if (val == null || val == DBNull.Value) { return "";}
			return (string)val;
		}
		set
		{
			storage["SubField"] = value;
			ChangedField("SubField");
		}
	}
	public double OrderID
	{
		get
		{
			object val = storage["OrderID"];
			if (val == null || val == DBNull.Value) { return 0;}
			return (double)val;
		}
		set
		{
			storage["OrderID"] = value;
			ChangedField("OrderID");
		}
	}
	/// <summary>
	/// Returns null when nothing is stored; otherwise it wraps the stored data with the copy flag
	/// false rather than copying it.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListSourceFieldListSequence FieldList
	{
		get
		{
			object val = storage["FieldList"];
			if (val == null || val == DBNull.Value) { return null;}
			return new FieldDefinitionFeaturesCompositeListSourceFieldListSequence(val as IDataSource, false);
		}
		set
		{
			// Stores the value's exported data, or null, and still records FieldList as changed in
			// both cases.
			storage["FieldList"] = (value == null)? null : ((ISupportsSaxda)value).ExportData();
			ChangedField("FieldList");
		}
	}
	public string _CreatedBy
	{
		get
		{
			object val = storage["_CreatedBy"];
			if (val == null || val == DBNull.Value) { return "";}
			return (string)val;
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
			object val = storage["_CreatedDate"];
			if (val == null || val == DBNull.Value) { return Radeo.Utilities.Utility.NullDate;}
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
			if (val == null || val == DBNull.Value) { return "";}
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
			if (val == null || val == DBNull.Value) { return Radeo.Utilities.Utility.NullDate;}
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
			if (val == null || val == DBNull.Value) { return "";}
			return (string)val;
		}
		set
		{
			storage["ID"] = value;
			ChangedField("ID");
		}
	}

	#region ISupportsSaxda Members

	/// <summary>
	/// Explicit interface import that defers to the base class implementation.
	/// </summary>
	void ISupportsSaxda.ImportData(IDataSource data)
	{
		base.ImportData(data);
	}

	#endregion
}

/// <summary>
/// Holds the query engine host; Instance creates a new object on each call.
/// </summary>
[CeliumGeneratedAttribute()]
public class FieldDefinitionFeaturesCompositeListCalculationsTypeServices
{
	IQueryEngineHost host;
	public static FieldDefinitionFeaturesCompositeListCalculationsTypeServices Instance(AppObjects app)
	{ 
		return new FieldDefinitionFeaturesCompositeListCalculationsTypeServices(app.Host);
	}

	public FieldDefinitionFeaturesCompositeListCalculationsTypeServices(IQueryEngineHost host){
		this.host = host;
	}
}

#endregion
#region Sequence

/// <summary>
/// Typed list over an XmlSequence whose elements are exported node data, each wrapped in a node
/// object on access.
/// </summary>
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName=@"FieldDefinitionFeaturesCompositeListCalculations")]
public class FieldDefinitionFeaturesCompositeListCalculationsSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
{
	XmlSequence sequence;
	public bool ChangesOnly = false;
	/// <summary>
	/// Converting a null or empty array yields null rather than an empty sequence.
	/// </summary>
	public static implicit operator FieldDefinitionFeaturesCompositeListCalculationsSequence(System.Array arr)
	{
		if (arr == null || arr.Length == 0) return null;
		FieldDefinitionFeaturesCompositeListCalculationsSequence ret = new FieldDefinitionFeaturesCompositeListCalculationsSequence();
		ret.AddArray(arr);
		return ret;
	}

	public FieldDefinitionFeaturesCompositeListCalculationsSequence(IApplicationRepository app)
	{
		sequence = new XmlSequence();
		IQueryEngineHost host = app.Host;
		this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		SchemaElementName = "FieldDefinitionFeaturesCompositeListCalculations";
	}
	public FieldDefinitionFeaturesCompositeListCalculationsSequence()
	{
		sequence = new XmlSequence();
	}

	/// <summary>
	/// Wraps the given sequence by passing it as an ICollection to a new XmlSequence.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListCalculationsSequence(IDataSourceSequence seq)
	{
		sequence = new XmlSequence((ICollection)seq);
	}

	public FieldDefinitionFeaturesCompositeListCalculationsSequence(IDataSource source):this(source, true)
	{
	}
	public FieldDefinitionFeaturesCompositeListCalculationsSequence(IDataSource source, bool copy)
	{
		ImportData(source, copy);
	}

	public override XmlSequence GetSequence()
	{
		return sequence;
	}

	public override System.Type GetNodeType()
	{
		return typeof(FieldDefinitionFeaturesCompositeListCalculations);
	}

	/// <summary>
	/// Passes the direction flag and the field name to the base sort as a two-element argument
	/// array.
	/// </summary>
	public void Sort(bool ascDesc, FieldDefinitionFeaturesCompositeListCalculations.BaseField field) 
	{ 
		base.Sort(new object[]{ascDesc, (string)field});
	}

	public int Count
	{
		get
		{
			return ((ArrayList)sequence).Count;
		}
	}

	#region ISupportsSaxda Members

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
		this.ImportData(data, true);
	}

	/// <summary>
	/// A single node is first wrapped in a one-item sequence. With copy, the data must be an
	/// IDataSourceSequence or InvalidCastException is thrown, and its contents are imported into a
	/// new XmlSequence. Without copy, the data is cast to XmlSequence and adopted as is.
	/// </summary>
	public void ImportData(IDataSource data, bool copy)
	{

		if (data as IDataSourceNode != null) 
		{
			data = new XmlSequence(false, new object[] {data});
		}

		if (copy == true) 
		{
			if ((data as IDataSourceSequence) == null) 
			{
				throw new InvalidCastException();
			}
			XmlSequence newSeq = new XmlSequence(false);
			newSeq.ImportData(data as IDataSourceSequence);
			this.sequence = newSeq;
		}
		else 
		{
			this.sequence = (XmlSequence)data;
		}
	}


	#endregion

	public override Schema Schema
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
	/// The indexer is 1-based, so this[1] reads element 0. The getter wraps the stored data with
	/// the copy flag false.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListCalculations this[int index]
	{
		get
		{
			FieldDefinitionFeaturesCompositeListCalculations item = new FieldDefinitionFeaturesCompositeListCalculations(((ArrayList)sequence)[index-1] as IDataSource, false);
			return item;
		}
		// Marks the incoming item Changed before storing its exported data at index-1.
		set
		{
			value.ChangeStatus = ChangeStatus.Changed;
			((ArrayList)sequence)[index-1] = value.ExportData();
		}
	}

	/// <summary>
	/// Marks the item New, then appends its exported data.
	/// </summary>
	public void Add(FieldDefinitionFeaturesCompositeListCalculations item)
	{
		item.ChangeStatus = ChangeStatus.New;
		sequence.Add(item.ExportData());
	}

	public FieldDefinitionFeaturesCompositeListCalculations Find(FieldDefinitionFeaturesCompositeListCalculations.BaseField field, object val)
	{
		IDataSourceNode node = sequence.Find((string)field, val) as IDataSourceNode;
		if (node == null) return null;
		return new FieldDefinitionFeaturesCompositeListCalculations((IDataSource)node, false);
	}

	/// <summary>
	/// The position is passed unchanged to ArrayList.Insert, which is 0-based, unlike the 1-based
	/// indexer.
	/// </summary>
	public void Insert(int position, FieldDefinitionFeaturesCompositeListCalculations item)
	{
		item.ChangeStatus = ChangeStatus.New;
		((ArrayList)sequence).Insert(position, item.ExportData());
	}
	/// <summary>
	/// Marks the item Deleted, then removes its exported data from the sequence.
	/// </summary>
	public void Remove(FieldDefinitionFeaturesCompositeListCalculations item)
	{
		item.ChangeStatus = ChangeStatus.Deleted;
		sequence.Remove(item.ExportData());
	}
	public int IndexOf(FieldDefinitionFeaturesCompositeListCalculations item)
	{
		return sequence.IndexOf(item.ExportData());
	}
	/// <summary>
	/// Builds a sequence holding, for each item whose status is not Unchanged, that item's changed
	/// fields only. Each change node passes through Add, which sets its status to New.
	/// </summary>
	public FieldDefinitionFeaturesCompositeListCalculationsSequence GetChanges()
	{
		FieldDefinitionFeaturesCompositeListCalculationsSequence ret = new FieldDefinitionFeaturesCompositeListCalculationsSequence();
		ret.ChangesOnly = true;
		foreach(IDataSourceNode node in sequence)
		{
			// Uses the single-argument constructor, whose ImportData variant defaults to copying,
			// so reading status here does not alter the stored node.
			FieldDefinitionFeaturesCompositeListCalculations p = new FieldDefinitionFeaturesCompositeListCalculations(node);
			if (p.ChangeStatus != ChangeStatus.Unchanged) 
			{
				ret.Add(p.GetChanges());
			}
		}
		return ret;
	}
}

#endregion
}
