using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.Mail;
using Radeo.Utilities;
using static BribeNia.DbFramework.Schema.Interfaces;
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework;

namespace BribeNia.DbFramework.Schema
{
#region ::=  _WorkflowHistoryTypeServices Class  =::
/// <summary>
/// This class is used to automatically generate the 
/// custom business services methods available for the 
/// _WorkflowHistory type.
/// </summary>
[CeliumGeneratedAttribute()]
public class _WorkflowHistoryTypeServices
{
	private ZenriNex.IQueryEngineHost host;
	public static _WorkflowHistoryTypeServices Instance(AppObjects app)
	{
		return new _WorkflowHistoryTypeServices(app.Host);
	}
	public _WorkflowHistoryTypeServices(ZenriNex.IQueryEngineHost host) 
	{
		this.host = host;
	}
} /* end class */

#endregion
#region ::=  ConditionalFormattingTypeServices Class  =::
/// <summary>
/// This class is used to automatically generate the 
/// custom business services methods available for the 
/// ConditionalFormatting type.
/// </summary>
[CeliumGeneratedAttribute()]
public class ConditionalFormattingTypeServices
{
	private ZenriNex.IQueryEngineHost host;
	public static ConditionalFormattingTypeServices Instance(AppObjects app)
	{
		return new ConditionalFormattingTypeServices(app.Host);
	}
	public ConditionalFormattingTypeServices(ZenriNex.IQueryEngineHost host) 
	{
		this.host = host;
	}
} /* end class */

#endregion
#region ::=  ConditionalFormattingSequence Class  =::
/// <summary>
/// This class implements the 
/// ConditionalFormattingSequence type.
/// </summary>
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(TypeName="ConditionalFormatting", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
public class ConditionalFormattingSequence 
	: ZenriNex.BaseSequence
	, ZenriNex.IProvidesSchema
	, ZenriNex.ISupportsSaxda
{
	private ZenriNex.XmlSequence sequence;
	public bool ChangesOnly;
	public static implicit operator ConditionalFormattingSequence(Array arr)
	{
		// A null or empty array yields a null sequence rather than an empty one, so callers
		// converting from arrays must check for null.
		if( null == arr || arr.Length == 0 )
		{
			return (ConditionalFormattingSequence)null;
		}
		ConditionalFormattingSequence seq = new ConditionalFormattingSequence();
		seq.AddArray(arr);
		return seq;
	}

	public override XmlSequence GetSequence()
	{
		return this.sequence;
	}
	public override Type GetNodeType()
	{
		return typeof(ConditionalFormatting);
	}

	public ConditionalFormattingSequence(ZenriNex.IApplicationRepository app) 
	{
		this.sequence = new ZenriNex.XmlSequence();
		ZenriNex.IQueryEngineHost host = app.Host;
		ZenriNex.Schema schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		this.Schema = schema;
		this.SchemaElementName = "ConditionalFormatting";
	}

	public ConditionalFormattingSequence()
	{
		this.sequence = new ZenriNex.XmlSequence();
	}

	public ConditionalFormattingSequence(ZenriNex.IDataSourceSequence seq)
	{
		this.sequence = new ZenriNex.XmlSequence(seq);
	}

	public ConditionalFormattingSequence(ZenriNex.IDataSource source) : this(source, true)
	{
	}

	public ConditionalFormattingSequence(ZenriNex.IDataSource source, bool copy)
	{
		// This constructor never creates an empty sequence first; ImportData must assign one, so a
		// failing import leaves the object unusable.
		this.ImportData(source, copy);
	}

	public void Sort(bool ascDesc, ConditionalFormatting.BaseField field) 
	{
		// The sort takes a direction flag and the field's name as a pair, with the field converted
		// to its name string.
		base.Sort(new object[] { ascDesc, (string)field });
	}

	public int Count {
		get 
		{
			// The count comes from the underlying list, so it counts every stored node, including
			// ones whose status is Deleted or New.
			return ((System.Collections.ArrayList)this.sequence).Count;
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
	/// <summary>
	/// Creates a copy of the data held in the IDataSource argument.
	/// </summary>
	/// <remarks>
	/// This method is equivalent to calling ImportData(data, true).
	/// </remarks>
	/// <param name="data">IDataSource object containing the data to import. The supplied object must 
	/// contain a sequence of name/value pairs or a nested IInfoSet object.</param>
	public void ImportData(ZenriNex.IDataSource data) 
	{
		this.ImportData(data, true);
	}
	/// <summary>
	/// Imports the data held in a given IDataSource object. 
	/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy) 
		{		
		
			//
			// Retrieve data as IDataSourceSequence object
			//
			if( data is ZenriNex.IDataSourceNode ) 
			{
				// A single node is wrapped in a one-element sequence so the rest of the method
				// only has to handle sequences.
				data = new ZenriNex.XmlSequence(false, new object[] { data });
			}
		
			//
			// Copy the data
			//
			if( copy ) 
			{
				// Copying requires a sequence; any other data source that is not a node is
				// rejected here.
				if( !(data is ZenriNex.IDataSourceSequence) )
				{
				throw new InvalidCastException();
				}
				// The copy is built fully before replacing the stored sequence, so a failed import
				// leaves the previous data in place.
				ZenriNex.XmlSequence target = new ZenriNex.XmlSequence(false);
				target.ImportData((ZenriNex.IDataSourceSequence)data);
				this.sequence = target;
			}
			else 
			{
				// Without copying, the sequence shares the caller's object, and the cast throws if
				// the source is not an XmlSequence.
				this.sequence = (ZenriNex.XmlSequence)data;
			}
		}

	public override ZenriNex.Schema Schema {
		get
		{
			return this.sequence.Schema;
		}
		set
		{
			this.sequence.Schema = value;
		}
	}
	public override String SchemaElementName {
		get
		{
			return this.sequence.SchemaElementName;
		}
		set
		{
			this.sequence.SchemaElementName = value;
		}
	}

	public ConditionalFormatting this[int index] {
		get 
		{
			// The indexer is 1-based: index 1 reads the first stored node, so index 0 throws; the
			// getter wraps the stored node without copying, so edits through the returned object
			// change the sequence's data.
			ConditionalFormatting tempObj = new ConditionalFormatting((ZenriNex.IDataSource)((ArrayList)this.sequence)[index - 1], false);
			return tempObj;
		}
		set 
		{
			// Marks the incoming item as modified before exporting it, so the change status
			// travels with the stored data and GetChanges picks it up.
			value.ChangeStatus = ChangeStatus.Modified;
			((ArrayList)this.sequence)[index -1] = value.ExportData();
		}
	}

	 public void Add(ConditionalFormatting item) 
	{
		// The item is flagged New before its data is exported, so the flag is stored in the
		// sequence with it.
		item.ChangeStatus = ChangeStatus.New;
		this.sequence.Add(item.ExportData());
	}

	public ConditionalFormatting Find(ConditionalFormatting.BaseField field, Object val) 
	{
		// Only node results are returned; anything else the search finds is treated as no match
		// and gives null.
		ZenriNex.IDataSourceNode node = this.sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
		if( null == node )
		{
			return (ConditionalFormatting)null;
		}
		// The match is wrapped without copying, so changes through the returned object affect the
		// stored node.
		return new ConditionalFormatting(node, false);
	}

	public void Insert(int position, ConditionalFormatting item) 
	{
		// Unlike the indexer, position here is passed straight to the list and is 0-based:
		// Insert(0, item) places the item first.
		item.ChangeStatus = ChangeStatus.New;
		((ArrayList)this.sequence).Insert(position, item.ExportData());
	}

	public void Remove(ConditionalFormatting item) 
	{
		// The item is flagged Deleted and then removed, so the sequence itself no longer holds it
		// and GetChanges on this sequence will not report the deletion; only the caller's item
		// carries the Deleted status.
		item.ChangeStatus = ChangeStatus.Deleted;
		this.sequence.Remove(item.ExportData());
	}

	public int IndexOf(ConditionalFormatting item) 
	{
		return this.sequence.IndexOf(item.ExportData());
	}

	public ConditionalFormattingSequence GetChanges() 
	{
		ConditionalFormattingSequence changes = new ConditionalFormattingSequence();
		changes.ChangesOnly = true;
		// Each node is wrapped with a copy, so reading change status here never alters the stored
		// data; only New, Modified or Deleted nodes are collected, each reduced to its changed
		// fields.
		foreach(ZenriNex.IDataSourceNode node in this.sequence)
		{
			ConditionalFormatting item = new ConditionalFormatting(node);
			if( item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) 
			{
				// Add sets the copied item to New, so every entry in the returned change set reads
				// as New whatever its original status.
				changes.Add(item.GetChanges());
			}
		}
		return changes;
	}
} /* end class */
#endregion
#region ::=  ConditionalFormatting Class  =::
/// <summary>
/// This class holds the ConditionalFormatting object which
/// corresponds to the ConditionalFormatting type.
/// </summary>
[CeliumGeneratedAttribute()]
[System.Xml.Serialization.XmlType(TypeName="ConditionalFormatting", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
public class ConditionalFormatting : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IConditionalFormatting
{
	private ZenriNex.IQueryEngineHost host;
	public bool ChangesOnly;
	/// <summary>
	/// Names of fields that held a non-null value when data was imported; setters do not add to it,
	/// so IsPresent reflects import state only.
	/// </summary>
	private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
	#region ::= Private & Public Fields =::
	#region ::=  BaseField Class  =::
	[CeliumGeneratedAttribute()]
	public class BaseField 
	{
		private string field;
		public BaseField(String field) 
		{
			this.field = field;
		}
		public static implicit operator String(BaseField bf)
		{
			// A null descriptor throws here, because the field name is read from it directly.
			return bf.field;
		}
	}
	#endregion
	#region ::=  Title Field Instance  =::
	/// <summary>
	/// This field corresponds to the Title
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class TitleField : BaseField 
	{
		public TitleField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  Condition Field Instance  =::
	/// <summary>
	/// This field corresponds to the Condition
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ConditionField : BaseField 
	{
		public ConditionField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ShowInDetailView Field Instance  =::
	/// <summary>
	/// This field corresponds to the ShowInDetailView
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ShowInDetailViewField : BaseField 
	{
		public ShowInDetailViewField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ApplyFontBold Field Instance  =::
	/// <summary>
	/// This field corresponds to the ApplyFontBold
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplyFontBoldField : BaseField 
	{
		public ApplyFontBoldField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  SetFontBold Field Instance  =::
	/// <summary>
	/// This field corresponds to the SetFontBold
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class SetFontBoldField : BaseField 
	{
		public SetFontBoldField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ApplyFontItalics Field Instance  =::
	/// <summary>
	/// This field corresponds to the ApplyFontItalics
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplyFontItalicsField : BaseField 
	{
		public ApplyFontItalicsField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  SetFontItalics Field Instance  =::
	/// <summary>
	/// This field corresponds to the SetFontItalics
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class SetFontItalicsField : BaseField 
	{
		public SetFontItalicsField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ApplyFontColor Field Instance  =::
	/// <summary>
	/// This field corresponds to the ApplyFontColor
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplyFontColorField : BaseField 
	{
		public ApplyFontColorField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  SetFontColor Field Instance  =::
	/// <summary>
	/// This field corresponds to the SetFontColor
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class SetFontColorField : BaseField 
	{
		public SetFontColorField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ApplyBackgroundColor Field Instance  =::
	/// <summary>
	/// This field corresponds to the ApplyBackgroundColor
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplyBackgroundColorField : BaseField 
	{
		public ApplyBackgroundColorField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  SetBackgroundColor Field Instance  =::
	/// <summary>
	/// This field corresponds to the SetBackgroundColor
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class SetBackgroundColorField : BaseField 
	{
		public SetBackgroundColorField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ApplyStrikethrough Field Instance  =::
	/// <summary>
	/// This field corresponds to the ApplyStrikethrough
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplyStrikethroughField : BaseField 
	{
		public ApplyStrikethroughField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  SetFontStrikethrough Field Instance  =::
	/// <summary>
	/// This field corresponds to the SetFontStrikethrough
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class SetFontStrikethroughField : BaseField 
	{
		public SetFontStrikethroughField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  _Position Field Instance  =::
	/// <summary>
	/// This field corresponds to the _Position
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class _PositionField : BaseField 
	{
		public _PositionField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  _CreatedBy Field Instance  =::
	/// <summary>
	/// This field corresponds to the _CreatedBy
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class _CreatedByField : BaseField 
	{
		public _CreatedByField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  _CreatedDate Field Instance  =::
	/// <summary>
	/// This field corresponds to the _CreatedDate
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class _CreatedDateField : BaseField 
	{
		public _CreatedDateField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  _ModifiedBy Field Instance  =::
	/// <summary>
	/// This field corresponds to the _ModifiedBy
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class _ModifiedByField : BaseField 
	{
		public _ModifiedByField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  _ModifiedDate Field Instance  =::
	/// <summary>
	/// This field corresponds to the _ModifiedDate
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class _ModifiedDateField : BaseField 
	{
		public _ModifiedDateField(String a) : base (a) {}
	}
	#endregion 
	#region ::=  ID Field Instance  =::
	/// <summary>
	/// This field corresponds to the ID
	/// in ConditionalFormatting.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class IDField : BaseField 
	{
		public IDField(String a) : base (a) {}
	}
	#endregion 
	/// <summary>
	/// QueryRequest object for the ConditionalFormatting type.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		/// <summary>
		/// Adds a field with an aggregate to the fields of the request.
		/// </summary>
		///<param name="field">BaseField of the field to add. The names of the fields, which are 
		///passed in as method arguments in lieu of their string equivalents, are found in the 
		///ConditionalFormatting.Fields class (e.g., ConditionalFormatting.Fields.Title).</param> 			
		///<param name="aggType">AggregateType to apply to the field.</param>        
		public void AddField(BaseField field, ZenriNex.AggregateType aggType) 
		{
			// Fields may be null on a new request, so a fresh list is started; otherwise the
			// existing array is copied because arrays cannot grow.
			List<ZenriNex.FieldReference> list = (this.Fields == null) ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(this.Fields);
			ZenriNex.FieldReference reference = new ZenriNex.FieldReference(field);
			reference.AggregateType = aggType;
			list.Add(reference);
			// The whole array is replaced each time, so adding n fields copies the list n times.
			this.Fields = list.ToArray();

		}
	}

	/// <summary>
	/// Used to limit fields to be returned on query.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class Fields 
	{
		public Fields() {}
		/// <summary>
		/// These shared descriptors are public mutable statics; reassigning one changes the field
		/// name used everywhere.
		/// </summary>
		public static TitleField Title = new TitleField("Title");
		public static ConditionField Condition = new ConditionField("Condition");
		public static ShowInDetailViewField ShowInDetailView = new ShowInDetailViewField("ShowInDetailView");
		public static ApplyFontBoldField ApplyFontBold = new ApplyFontBoldField("ApplyFontBold");
		public static SetFontBoldField SetFontBold = new SetFontBoldField("SetFontBold");
		public static ApplyFontItalicsField ApplyFontItalics = new ApplyFontItalicsField("ApplyFontItalics");
		public static SetFontItalicsField SetFontItalics = new SetFontItalicsField("SetFontItalics");
		public static ApplyFontColorField ApplyFontColor = new ApplyFontColorField("ApplyFontColor");
		public static SetFontColorField SetFontColor = new SetFontColorField("SetFontColor");
		public static ApplyBackgroundColorField ApplyBackgroundColor = new ApplyBackgroundColorField("ApplyBackgroundColor");
		public static SetBackgroundColorField SetBackgroundColor = new SetBackgroundColorField("SetBackgroundColor");
		public static ApplyStrikethroughField ApplyStrikethrough = new ApplyStrikethroughField("ApplyStrikethrough");
		public static SetFontStrikethroughField SetFontStrikethrough = new SetFontStrikethroughField("SetFontStrikethrough");
		public static _PositionField _Position = new _PositionField("_Position");
		public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
		public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
		public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
		public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
		public static IDField ID = new IDField("ID");
	} /* end class */

	#endregion
	#region ::= Constructors =::
	/// <summary>
	/// Initializes the class with information from the type definition.
	/// </summary>
	public ConditionalFormatting(ZenriNex.IApplicationRepository app) 
	{
		this.storage = new XmlInfoSet();
		this.host = app.Host;
		ZenriNex.Schema schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
		this.Schema = schema;
		this.SchemaElementName = "ConditionalFormatting";
		this.App = app;
	}

	/// <summary>
	/// Initializes the class with information from the type definition.
	/// </summary>
	public ConditionalFormatting(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype) 
	{
		this.storage = new ZenriNex.XmlInfoSet();
		this.Schema = schema;
		this.SchemaElementName = ctype.Name;
	}
	/// <summary>
	/// This constructor leaves storage unset, so Schema, field access and ImportData with copying
	/// all need storage assigned first.
	/// </summary>
	public ConditionalFormatting() 
		{
		}
	public ConditionalFormatting(ZenriNex.IDataSource source) : this(source, true)
	{
	}

	public ConditionalFormatting(ZenriNex.IDataSource source, bool copy)
	{
		this.storage = new XmlInfoSet();
		// Storage is created before the import because copying reads Schema and SchemaElementName
		// from it.
		this.ImportData(source, copy);
		// The source must also provide a schema, or this cast throws after the data has already
		// been imported.
		this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
		this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
	}
	#endregion

	#region ::= Miscellaneous Methods =::
	public ConditionalFormatting GetChanges() 
	{
		// The change set is built against the same schema element, so it holds only fields this
		// record type defines.
		ConditionalFormatting changes = new ConditionalFormatting(Schema, Schema.FindElement(SchemaElementName));
		changes.ChangesOnly = true;
		// An unchanged record returns an empty change set that still carries the schema.
		if( this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged) 
		{
			return changes;
		}
		// Only fields recorded by ChangedField are copied; a record marked New or Deleted without
		// field edits gives an empty change set.
		if( base.storage.Contains(ChangedFieldsID) ) 
		{
			Hashtable fields = (Hashtable)base.storage[ChangedFieldsID];
			foreach(string field in fields.Keys)
			{
				changes.storage[field] = base.storage[field];
			}
			return changes;
		}
		return changes;
	}

	// ChangeStatus Indicator
	public ZenriNex.ChangeStatus ChangeStatus 
	{
		get 
		{
			// A record with no stored status counts as Unchanged, so freshly imported data is
			// unchanged until a setter or the sequence marks it.
			if(!base.storage.Contains("___ChangeStatus"))
			{
				return ChangeStatus.Unchanged;
			}
			return (ZenriNex.ChangeStatus)base.storage["___ChangeStatus"];
		}
		set 
		{
			// Status is kept inside the stored data itself, so it is exported and copied along
			// with the field values.
			base.storage["___ChangeStatus"] = value;
		}
	}
	ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData() 
	{
		return base.ExportData();
	}

	/// <summary>
	/// Returns true if the field exists in the component.
	/// </summary>
		public bool IsPresent(BaseField field) {
			return this.IsPresent((string)field);
		}
		
		/// <summary>
		/// Returns true if the field exists in the component.
		/// </summary>
		public bool IsPresent(string fieldName) {
			// Returns false for fields set only through the properties after import, since only
			// import fills this table.
			return initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Gets the schema type definition.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ConditionalFormatting");
		}
		
		/// <summary>
		/// Gets a particular field's definition from the schema.
		/// </summary>
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName) 
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("ConditionalFormatting").FindField(fieldName);
		}

	public override void ImportData(ZenriNex.IDataSource data, bool copyData) {
		// Only single nodes are accepted; sequences must go through ConditionalFormattingSequence.
		if( !(data is ZenriNex.IDataSourceNode) )
		{
			throw new System.InvalidCastException();
		}
		if( copyData )
		{
			XmlInfoSet info = new XmlInfoSet();
			// Schema and element name are read from the current storage, so it must already exist
			// before a copying import.
			info.Schema = this.Schema;
			info.SchemaElementName = this.SchemaElementName;
			// The changed-fields entry is named in the import, so the copy carries the source's
			// record of edited fields along with the values.
			info.ImportData((ZenriNex.IDataSourceNode)data, ChangedFieldsID);
			this.storage = info;
		}
		else 
		{
			// Without copying, the record shares the caller's storage object, and the cast throws
			// if it is not an XmlInfoSet.
			this.storage = (ZenriNex.XmlInfoSet)data;
		}

		/* 
		 * Store information about post-initialized fields; 
		 * a field is initialized if it's non-null on import
		 */
		foreach(ZenriNex.Schema.ElementField field in ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName).Fields.Values)
		{
			if( null != data.GetChildData(field.Name) )
			{
				initializedFields[field.Name] = true;
			}
		}
	}
	public override ZenriNex.Schema Schema {
		get
		{
			return base.storage.Schema;
		}
		set
		{
			base.storage.Schema = value;
		}
	}

	public override String SchemaElementName {
		get
		{
			return this.storage.SchemaElementName;
		}
		set
		{
			this.storage.SchemaElementName = value;
		}
	}
	#region ::=  private const string ChangedFieldsID  =::
	private const string ChangedFieldsID = "___ChangedFields";
	#endregion
	#region ::=  public override void ChangedField  =::
	public override void ChangedField(string fieldName)
	{
		// Every setter marks the whole record Modified, even a record that was New, so a later New
		// status is lost once a field is set.
		ChangeStatus = ChangeStatus.Modified;
		// The changed-field table is created lazily, treating both DBNull and null as absent.
		if( base.storage[ChangedFieldsID] == System.DBNull.Value || base.storage[ChangedFieldsID] == (object)null ) 
		{
			base.storage[ChangedFieldsID] = new System.Collections.Hashtable();
		}
		/* Add this field to the list of changed fields */
		Hashtable fields = (Hashtable)base.storage[ChangedFieldsID];
		// Field names act as a set: setting the same field twice records it once.
		fields[fieldName] = true;
	}
	#endregion
	/// <summary>
	/// Gets the custom business services available for this type.
	/// </summary>
	public ConditionalFormattingTypeServices Services( ZenriNex.IApplicationRepository app) 
	{
		return new ConditionalFormattingTypeServices( app.Host );
	}
	#endregion ::= Private & Public Fields =::

		#region StaticFieldAccessors

		/// <summary>
		///  Gets or sets the value of the Title field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the Title field.
		/// <code>
		/// // To get field Title
		///  object obj = instanceOfConditionalFormatting.Title;
		/// // To set field Title
		///  instanceOfConditionalFormatting.Title = value;
		/// </code>
		/// </example>
		public String Title
		{
			get
			{
				object tempObj = base.storage["Title"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					// Missing or DBNull text reads as an empty string, so an empty title cannot be
					// told apart from an absent one through this property.
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["Title"] = value;
				ChangedField("Title");
			}
		}

		/// <summary>
		///  Gets or sets the value of the Condition field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the Condition field.
		/// <code>
		/// // To get field Condition
		///  object obj = instanceOfConditionalFormatting.Condition;
		/// // To set field Condition
		///  instanceOfConditionalFormatting.Condition = value;
		/// </code>
		/// </example>
		public String Condition
		{
			get
			{
				object tempObj = base.storage["Condition"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["Condition"] = value;
				ChangedField("Condition");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ShowInDetailView field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ShowInDetailView field.
		/// <code>
		/// // To get field ShowInDetailView
		///  object obj = instanceOfConditionalFormatting.ShowInDetailView;
		/// // To set field ShowInDetailView
		///  instanceOfConditionalFormatting.ShowInDetailView = value;
		/// </code>
		/// </example>
		public Boolean ShowInDetailView
		{
			get
			{
				object tempObj = base.storage["ShowInDetailView"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					// Missing or DBNull flags read as false, the same as a stored false.
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ShowInDetailView"] = value;
				ChangedField("ShowInDetailView");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ApplyFontBold field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ApplyFontBold field.
		/// <code>
		/// // To get field ApplyFontBold
		///  object obj = instanceOfConditionalFormatting.ApplyFontBold;
		/// // To set field ApplyFontBold
		///  instanceOfConditionalFormatting.ApplyFontBold = value;
		/// </code>
		/// </example>
		public Boolean ApplyFontBold
		{
			get
			{
				object tempObj = base.storage["ApplyFontBold"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ApplyFontBold"] = value;
				ChangedField("ApplyFontBold");
			}
		}

		/// <summary>
		///  Gets or sets the value of the SetFontBold field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the SetFontBold field.
		/// <code>
		/// // To get field SetFontBold
		///  object obj = instanceOfConditionalFormatting.SetFontBold;
		/// // To set field SetFontBold
		///  instanceOfConditionalFormatting.SetFontBold = value;
		/// </code>
		/// </example>
		public Boolean SetFontBold
		{
			get
			{
				object tempObj = base.storage["SetFontBold"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["SetFontBold"] = value;
				ChangedField("SetFontBold");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ApplyFontItalics field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ApplyFontItalics field.
		/// <code>
		/// // To get field ApplyFontItalics
		///  object obj = instanceOfConditionalFormatting.ApplyFontItalics;
		/// // To set field ApplyFontItalics
		///  instanceOfConditionalFormatting.ApplyFontItalics = value;
		/// </code>
		/// </example>
		public Boolean ApplyFontItalics
		{
			get
			{
				object tempObj = base.storage["ApplyFontItalics"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ApplyFontItalics"] = value;
				ChangedField("ApplyFontItalics");
			}
		}

		/// <summary>
		///  Gets or sets the value of the SetFontItalics field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the SetFontItalics field.
		/// <code>
		/// // To get field SetFontItalics
		///  object obj = instanceOfConditionalFormatting.SetFontItalics;
		/// // To set field SetFontItalics
		///  instanceOfConditionalFormatting.SetFontItalics = value;
		/// </code>
		/// </example>
		public Boolean SetFontItalics
		{
			get
			{
				object tempObj = base.storage["SetFontItalics"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["SetFontItalics"] = value;
				ChangedField("SetFontItalics");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ApplyFontColor field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ApplyFontColor field.
		/// <code>
		/// // To get field ApplyFontColor
		///  object obj = instanceOfConditionalFormatting.ApplyFontColor;
		/// // To set field ApplyFontColor
		///  instanceOfConditionalFormatting.ApplyFontColor = value;
		/// </code>
		/// </example>
		public Boolean ApplyFontColor
		{
			get
			{
				object tempObj = base.storage["ApplyFontColor"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ApplyFontColor"] = value;
				ChangedField("ApplyFontColor");
			}
		}

		/// <summary>
		///  Gets or sets the value of the SetFontColor field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the SetFontColor field.
		/// <code>
		/// // To get field SetFontColor
		///  object obj = instanceOfConditionalFormatting.SetFontColor;
		/// // To set field SetFontColor
		///  instanceOfConditionalFormatting.SetFontColor = value;
		/// </code>
		/// </example>
		public String SetFontColor
		{
			get
			{
				object tempObj = base.storage["SetFontColor"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["SetFontColor"] = value;
				ChangedField("SetFontColor");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ApplyBackgroundColor field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ApplyBackgroundColor field.
		/// <code>
		/// // To get field ApplyBackgroundColor
		///  object obj = instanceOfConditionalFormatting.ApplyBackgroundColor;
		/// // To set field ApplyBackgroundColor
		///  instanceOfConditionalFormatting.ApplyBackgroundColor = value;
		/// </code>
		/// </example>
		public Boolean ApplyBackgroundColor
		{
			get
			{
				object tempObj = base.storage["ApplyBackgroundColor"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ApplyBackgroundColor"] = value;
				ChangedField("ApplyBackgroundColor");
			}
		}

		/// <summary>
		///  Gets or sets the value of the SetBackgroundColor field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the SetBackgroundColor field.
		/// <code>
		/// // To get field SetBackgroundColor
		///  object obj = instanceOfConditionalFormatting.SetBackgroundColor;
		/// // To set field SetBackgroundColor
		///  instanceOfConditionalFormatting.SetBackgroundColor = value;
		/// </code>
		/// </example>
		public String SetBackgroundColor
		{
			get
			{
				object tempObj = base.storage["SetBackgroundColor"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["SetBackgroundColor"] = value;
				ChangedField("SetBackgroundColor");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ApplyStrikethrough field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the ApplyStrikethrough field.
		/// <code>
		/// // To get field ApplyStrikethrough
		///  object obj = instanceOfConditionalFormatting.ApplyStrikethrough;
		/// // To set field ApplyStrikethrough
		///  instanceOfConditionalFormatting.ApplyStrikethrough = value;
		/// </code>
		/// </example>
		public Boolean ApplyStrikethrough
		{
			get
			{
				object tempObj = base.storage["ApplyStrikethrough"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["ApplyStrikethrough"] = value;
				ChangedField("ApplyStrikethrough");
			}
		}

		/// <summary>
		///  Gets or sets the value of the SetFontStrikethrough field.
		/// </summary>
		/// <value>Returns System.Boolean</value>
		/// <example>
		/// This example shows how to get and set the SetFontStrikethrough field.
		/// <code>
		/// // To get field SetFontStrikethrough
		///  object obj = instanceOfConditionalFormatting.SetFontStrikethrough;
		/// // To set field SetFontStrikethrough
		///  instanceOfConditionalFormatting.SetFontStrikethrough = value;
		/// </code>
		/// </example>
		public Boolean SetFontStrikethrough
		{
			get
			{
				object tempObj = base.storage["SetFontStrikethrough"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return new Boolean();
				}
				return ((Boolean)tempObj);
			}
			set
			{
				base.storage["SetFontStrikethrough"] = value;
				ChangedField("SetFontStrikethrough");
			}
		}

		/// <summary>
		///  Gets or sets the value of the _Position field.
		/// </summary>
		/// <value>Returns System.Double</value>
		/// <example>
		/// This example shows how to get and set the _Position field.
		/// <code>
		/// // To get field _Position
		///  object obj = instanceOfConditionalFormatting._Position;
		/// // To set field _Position
		///  instanceOfConditionalFormatting._Position = value;
		/// </code>
		/// </example>
		public Double _Position
		{
			get
			{
				object tempObj = base.storage["_Position"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					// A missing position reads as 0.
					return new Double();
				}
				return ((Double)tempObj);
			}
			set
			{
				base.storage["_Position"] = value;
				ChangedField("_Position");
			}
		}

		/// <summary>
		///  Gets or sets the value of the _CreatedBy field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the _CreatedBy field.
		/// <code>
		/// // To get field _CreatedBy
		///  object obj = instanceOfConditionalFormatting._CreatedBy;
		/// // To set field _CreatedBy
		///  instanceOfConditionalFormatting._CreatedBy = value;
		/// </code>
		/// </example>
		public String _CreatedBy
		{
			get
			{
				object tempObj = base.storage["_CreatedBy"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}

		/// <summary>
		///  Gets or sets the value of the _CreatedDate field.
		/// </summary>
		/// <value>Returns System.DateTime</value>
		/// <example>
		/// This example shows how to get and set the _CreatedDate field.
		/// <code>
		/// // To get field _CreatedDate
		///  object obj = instanceOfConditionalFormatting._CreatedDate;
		/// // To set field _CreatedDate
		///  instanceOfConditionalFormatting._CreatedDate = value;
		/// </code>
		/// </example>
		public DateTime _CreatedDate
		{
			get
			{
				object tempObj = base.storage["_CreatedDate"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					// A missing date reads as the shared NullDate value rather than throwing.
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((DateTime)tempObj);
			}
			set
			{
				base.storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}

		/// <summary>
		///  Gets or sets the value of the _ModifiedBy field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the _ModifiedBy field.
		/// <code>
		/// // To get field _ModifiedBy
		///  object obj = instanceOfConditionalFormatting._ModifiedBy;
		/// // To set field _ModifiedBy
		///  instanceOfConditionalFormatting._ModifiedBy = value;
		/// </code>
		/// </example>
		public String _ModifiedBy
		{
			get
			{
				object tempObj = base.storage["_ModifiedBy"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}

		/// <summary>
		///  Gets or sets the value of the _ModifiedDate field.
		/// </summary>
		/// <value>Returns System.DateTime</value>
		/// <example>
		/// This example shows how to get and set the _ModifiedDate field.
		/// <code>
		/// // To get field _ModifiedDate
		///  object obj = instanceOfConditionalFormatting._ModifiedDate;
		/// // To set field _ModifiedDate
		///  instanceOfConditionalFormatting._ModifiedDate = value;
		/// </code>
		/// </example>
		public DateTime _ModifiedDate
		{
			get
			{
				object tempObj = base.storage["_ModifiedDate"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return Radeo.Utilities.Utility.NullDate;
				}
				return ((DateTime)tempObj);
			}
			set
			{
				base.storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}

		/// <summary>
		///  Gets or sets the value of the ID field.
		/// </summary>
		/// <value>Returns System.String</value>
		/// <example>
		/// This example shows how to get and set the ID field.
		/// <code>
		/// // To get field ID
		///  object obj = instanceOfConditionalFormatting.ID;
		/// // To set field ID
		///  instanceOfConditionalFormatting.ID = value;
		/// </code>
		/// </example>
		public String ID
		{
			get
			{
				object tempObj = base.storage["ID"];
				if( tempObj == (object)System.DBNull.Value || null == tempObj ) 
				{
					return String.Empty;
				}
				return ((String)tempObj);
			}
			set
			{
				base.storage["ID"] = value;
				ChangedField("ID");
			}
		}

		#endregion StaticFieldAccessors

#region ::=  ISupportsSaxda Members  =::
void ISupportsSaxda.ImportData( IDataSource data )
{
	// The interface import goes to the base class, not to the overridden copying import above.
	base.ImportData( data );
}
#endregion

	#region ::= Predicate Generation for XPath queries =::
	/// <summary>
	/// Predicate object for ConditionalFormatting type.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class Predicate
	{
		/// <summary>
		/// Holds one condition in the form name = value, for example Title ="Red rows".
		/// </summary>
		public string Text;
	} /* end class */

	/// <summary>
	/// Used to create conditional statements. 
	/// Use the static methods to specify the field name and the value
	/// to be tested.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class Pred 
	{
		/// <summary>
		/// Specify the Title value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate Title( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			// String values are wrapped in double quotes without escaping, so a value containing a
			// double quote breaks the condition, and a null value throws.
			p.Text = "Title =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the Condition value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate Condition( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "Condition =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ShowInDetailView value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ShowInDetailView( bool val ) 
		{
			// Booleans are written unquoted using .NET's text form, so true becomes
			// ShowInDetailView =True with a capital T.
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ShowInDetailView =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ApplyFontBold value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ApplyFontBold( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ApplyFontBold =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the SetFontBold value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate SetFontBold( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "SetFontBold =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ApplyFontItalics value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ApplyFontItalics( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ApplyFontItalics =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the SetFontItalics value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate SetFontItalics( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "SetFontItalics =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ApplyFontColor value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ApplyFontColor( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ApplyFontColor =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the SetFontColor value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate SetFontColor( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "SetFontColor =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ApplyBackgroundColor value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ApplyBackgroundColor( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ApplyBackgroundColor =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the SetBackgroundColor value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate SetBackgroundColor( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "SetBackgroundColor =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ApplyStrikethrough value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ApplyStrikethrough( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ApplyStrikethrough =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the SetFontStrikethrough value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate SetFontStrikethrough( bool val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "SetFontStrikethrough =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the _Position value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate _Position( double val ) 
		{
			string quote = "";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			// Numbers use the current culture's format, so 1.5 may be written as 1,5 on some
			// machines.
			p.Text = "_Position =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the _CreatedBy value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate _CreatedBy( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "_CreatedBy =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the _CreatedDate value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate _CreatedDate( DateTime val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			// Dates are quoted in the current culture's default date and time format, so the text
			// varies with machine settings.
			p.Text = "_CreatedDate =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the _ModifiedBy value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate _ModifiedBy( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the _ModifiedDate value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate _ModifiedDate( DateTime val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
			return p;
		}
		/// <summary>
		/// Specify the ID value to be used in the conditional expression.
		/// </summary>
		/// <returns>Predicate</returns>
		public static ConditionalFormatting.Predicate ID( string val ) 
		{
			string quote = "\"";
			ConditionalFormatting.Predicate p = new ConditionalFormatting.Predicate();
			p.Text = "ID =" + quote + val.ToString() + quote;
			return p;
		}
	} /* end class */
	#endregion ::= Predicate Generation for XPath queries =::
} /* end class */
#endregion
}
