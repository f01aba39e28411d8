#region using
using BribeNia.DbFramework.Schema;
using ZenriNex;
using System;
using System.Collections;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using ObleRen;
using System.Xml.Serialization;
#endregion

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
    /// Represents a generic object.
	/// </summary>
	[CeliumGeneratedAttribute]
[XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName=@"ActionInputTypesSampleForm")]
public class ActionInputTypesSampleForm
		: BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IActionInputTypesSampleForm
	{
        /// <summary>
        /// Stores indicating whether or not only changes should be exported
        /// </summary>
		public bool ChangesOnly = false;
		IQueryEngineHost host;

		#region Constructors
		/// <summary>
		/// Construct obj from an application repository
		/// </summary>
		/// <param name="app"></param>
		public ActionInputTypesSampleForm(IApplicationRepository app)
		{
			storage = new XmlInfoSet();

			// Get the Schema
			host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypesSampleForm";

			// Store the rep
			this.App = app;
		}
		/// <summary>
		/// Construct obj from a schema
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ctype"></param>
		public ActionInputTypesSampleForm(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();

			// Get the Schema
			Schema = schema;
			SchemaElementName = ctype.Name;
		}
		/// <summary>
		/// Construct an empty obj
		/// </summary>
		public ActionInputTypesSampleForm()
		{
		}
		/// <summary>
		/// Consturcts object from IDataSource with copy
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public ActionInputTypesSampleForm(IDataSource source) : this(source, true)
		{}
		/// <summary>
		/// Consturcts object from IDataSource
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		/// <returns></returns>
		public ActionInputTypesSampleForm(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			// Import runs before Schema is set, so with copy the XmlInfoSet built inside
			// ImportData takes its schema from the fresh empty storage; Schema and
			// SchemaElementName are then overwritten from the source.
			ImportData(source, copy);
			// The source must also implement IProvidesSchema; otherwise the cast yields null and
			// this line throws.
			Schema = (source as IProvidesSchema).Schema;
			SchemaElementName = (source as IProvidesSchema).SchemaElementName;
		}
		#endregion

		#region API
		/// <summary>
		/// Returns the data that has changed from the original
		/// acccording to the structure of the IDataSource 
		/// </summary>
		/// <returns></returns>
		public ActionInputTypesSampleForm GetChanges()
		{
			ActionInputTypesSampleForm dif = new ActionInputTypesSampleForm(this.Schema, this.Schema.FindElement(SchemaElementName));
			// The diff is built against the same schema element as this record, so it can be saved
			// through the same paths.
			dif.ChangesOnly = true;
			if(ChangeStatus == ChangeStatus.Unchanged)
				return dif;

			// A status other than Unchanged with no changed-field table yields an empty diff that
			// still has ChangesOnly set.
			if(this.storage.Contains(ChangedFieldsID))
			{
				Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
				foreach(string field in changedFields.Keys)
				{
					// Only fields named in the changed-field table are copied; the table itself
					// and the status entry are not carried over.
					dif.storage[field] = this.storage[field];
				}
				return dif;
			}
			return dif;
		}

		/// <summary>
		/// Gets/sets modification status of this object
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get
			{
				// A record whose storage never received a status reads as Unchanged, so freshly
				// imported data reports no changes.
				if(storage.Contains("___ChangeStatus") == false)
					return ChangeStatus.Unchanged;
				return (ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// Only fields seen during ImportData count as present; setting a property later does
			// not add it here.
			return initializedFields.Contains(fieldName);
		}
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"ActionInputTypesSampleForm");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement(@"ActionInputTypesSampleForm").FindField(fieldName);
		}

		/// <summary>
		/// Imports data into this object
		/// </summary>
		/// <remarks>
		/// If copy is true an entirely new object will be generated.  This
		/// way any changes to this object will not be reflected in the original
		/// object.  The boolean value is set to true to copy the data.
		/// </remarks>
		/// <param name="data"></param>
		/// <param name="copyData"></param>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Only single nodes are accepted; a sequence source throws before any storage is
			// replaced.
			if((data is IDataSourceNode) == false)
				throw new InvalidCastException();

			if(copyData)
			{
				XmlInfoSet xmlis = new XmlInfoSet();
				xmlis.Schema = this.Schema;
				xmlis.SchemaElementName = this.SchemaElementName;
				// ChangedFieldsID is passed so the copy handles the change-tracking entry
				// separately from ordinary fields.
				xmlis.ImportData(data as IDataSourceNode, ChangedFieldsID);
				this.storage = xmlis;
			}
			else
				storage = (XmlInfoSet)data;
			// Fields are marked initialized from the source's own schema, not this object's, and
			// only when the source has data for them; a field never present stays absent from
			// IsPresent.
			foreach(ZenriNex.Schema.ElementField fieldDef in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
			{
				if(data.GetChildData(fieldDef.Name) != null)
					initializedFields[fieldDef.Name] = true;
			}
		}

		/// <summary>
		/// Gets/sets the schema
		/// </summary>
		public override ZenriNex.Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				this.storage.Schema = value;
			}
		}

		/// <summary>
		/// Gets/sets the name of the object in the schema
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
		/// <summary>
		/// Marks the given field as changed
		/// </summary>
		/// <param name="fieldName"></param>
		public override void ChangedField(string fieldName)
		{
			// Any setter call flags the whole record Changed, even when the new value equals the
			// old one.
			ChangeStatus = ChangeStatus.Changed;
			// The table is created lazily on the first change; storage may hold null or DBNull
			// before that.
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}
			Hashtable changedFields = (Hashtable)storage[ChangedFieldsID];
			changedFields[fieldName] = true;
		}
		
			public ActionInputTypesSampleFormTypeServices Services(IApplicationRepository app)
			{
				return new ActionInputTypesSampleFormTypeServices(app.Host);
			}
		#endregion

		
		public SampleForms Form       {
			// Form is stored as the enum's name string and parsed back; a missing value reads as
			// Placeholder, and a stored name not in SampleForms makes Enum.Parse throw.
			get { object val = storage["Form"];
					return (val == null || val == DBNull.Value)
					? SampleForms.Placeholder
					: (SampleForms)Enum.Parse(typeof(SampleForms), val.ToString());
			}
			set {
				// Storing the name rather than the number keeps the value readable by the
				// Enum.Parse in the getter.
				storage["Form"] = value.ToString();
				ChangedField("Form");
			}
		}
		public String _CreatedBy       {
			get { object val = storage["_CreatedBy"];
					// Missing strings read as an empty string, so an absent value and an empty one
					// look the same to callers.
					return (val == null || val == DBNull.Value)
					? ""
					: (String)val;
			}
			set {
				storage["_CreatedBy"] = value;
				ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate       {
			get { object val = storage["_CreatedDate"];
					// A missing date reads as Utility.NullDate, so callers test against that value
					// rather than for null.
					return (val == null || val == DBNull.Value)
					? Utility.NullDate
					: (DateTime)val;
			}
			set {
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		public String _ModifiedBy       {
			get { object val = storage["_ModifiedBy"];
					return (val == null || val == DBNull.Value)
					? ""
					: (String)val;
			}
			set {
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate       {
			get { object val = storage["_ModifiedDate"];
					return (val == null || val == DBNull.Value)
					? Utility.NullDate
					: (DateTime)val;
			}
			set {
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		public String ID       {
			get { object val = storage["ID"];
					return (val == null || val == DBNull.Value)
					? ""
					: (String)val;
			}
			set {
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		#region Interface
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}
		#endregion
		#region Query Request Builder
    [CeliumGeneratedAttribute] 
    public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
	{
		/// <summary>
		/// Adds a field to the query. 
		/// </summary>
		/// <param name="field">The field to add to the query</param>
        /// <param name="aggType">The type of aggregation to perform on the field</param>
		public void AddField(BaseField field, AggregateType aggType)
		{
			List<FieldReference> fieldSet;
			// Fields is treated as an immutable array: each call copies it into a list, appends
			// one reference and stores a new array, so the cost of adding grows with the fields
			// already present.
			if (this.Fields == null)
				fieldSet = new List<FieldReference>();
			else
				fieldSet = new List<FieldReference>(this.Fields);
				
			FieldReference fieldRef = new FieldReference((string)field);
			fieldRef.AggregateType = aggType;
			fieldSet.Add(fieldRef);
			this.Fields = fieldSet.ToArray();

		}
	}

		#endregion
		[CeliumGeneratedAttribute] 
		public class BaseField
		{
		string field;
		
			public BaseField(string field)
			{
				this.field = field;
			}
			public static implicit operator String(BaseField bf)
			{
				return bf.field;
			}
		}
		[CeliumGeneratedAttribute] 
		public class FormField : BaseField
		{
			public FormField(String a) : base(a){}
		}
			[CeliumGeneratedAttribute] 
		public class _CreatedByField : BaseField
		{
			public _CreatedByField(String a) : base(a){}
		}
			[CeliumGeneratedAttribute] 
		public class _CreatedDateField : BaseField
		{
			public _CreatedDateField(String a) : base(a){}
		}
			[CeliumGeneratedAttribute] 
		public class _ModifiedByField : BaseField
		{
			public _ModifiedByField(String a) : base(a){}
		}
			[CeliumGeneratedAttribute] 
		public class _ModifiedDateField : BaseField
		{
			public _ModifiedDateField(String a) : base(a){}
		}
			[CeliumGeneratedAttribute] 
		public class IDField : BaseField
		{
			public IDField(String a) : base(a){}
		}
		[CeliumGeneratedAttribute] 
		public class Predicate
		{
			public string Text;
		}

		[CeliumGeneratedAttribute] 
		public class Pred
		{
				public static Predicate Form(String val)
				{
					// The value is wrapped in double quotes as given; a value that itself contains
					// a double quote is inserted unchanged into the text.
					string quote = "\"";
					Predicate pred = new Predicate();
					// For example, Form("Draft") yields the text Form ="Draft".
					pred.Text = "Form =" + quote + val.ToString() + quote;
					return pred;
				}

				public static Predicate _CreatedBy(String val)
				{
					string quote = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_CreatedBy =" + quote + val.ToString() + quote;
					return pred;
				}

				public static Predicate _CreatedDate(DateTime val)
				{
					string quote = "\"";
					Predicate pred = new Predicate();
					// The date is formatted with DateTime.ToString under the current culture, so
					// the text differs between machines with different culture settings.
					pred.Text = "_CreatedDate =" + quote + val.ToString() + quote;
					return pred;
				}

				public static Predicate _ModifiedBy(String val)
				{
					string quote = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_ModifiedBy =" + quote + val.ToString() + quote;
					return pred;
				}

				public static Predicate _ModifiedDate(DateTime val)
				{
					string quote = "\"";
					Predicate pred = new Predicate();
					pred.Text = "_ModifiedDate =" + quote + val.ToString() + quote;
					return pred;
				}

				public static Predicate ID(String val)
				{
					string quote = "\"";
					Predicate pred = new Predicate();
					pred.Text = "ID =" + quote + val.ToString() + quote;
					return pred;
				}
		}
		[CeliumGeneratedAttribute] 
		public class Fields
		{
			public Fields()
			{}
				public static FormField Form = new FormField("Form");
				public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
				public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
				public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
				public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
				public static IDField ID = new IDField("ID");
		}

		/// <summary>
		/// Used to temporaly keep track of changed fields
		/// </summary>
		private const String ChangedFieldsID = "___ChangedFields";
		private Hashtable initializedFields = new Hashtable();
	}

	/// <summary>
	/// Represents a generic object.
	/// </summary>
	[CeliumGeneratedAttribute]
	public class ActionInputTypesTypeServices
	{ 
		public static ActionInputTypesTypeServices Instance(AppObjects app)
		{
			return new ActionInputTypesTypeServices(app.Host);
		}

		
		private IQueryEngineHost host;

		public ActionInputTypesTypeServices(IQueryEngineHost host) 
		{
			this.host = host;
		}
	}

	/// <summary>
	/// Represents a generic object.
	/// </summary>
	[CeliumGeneratedAttribute]
[XmlType(Namespace=@"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName=@"ActionInputTypes")]
public class ActionInputTypesSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence sequence;
		public bool ChangesOnly;

		public static implicit operator ActionInputTypesSequence(Array arr)
		{
			// A null or empty array converts to null, not to an empty sequence, so callers must
			// check the result.
			if(arr == null || arr.Length == 0)
				return null;
			ActionInputTypesSequence sequence = new ActionInputTypesSequence();
			sequence.AddArray(arr);
			return sequence;
		}

		
		public override XmlSequence GetSequence() 
		{ 
			return this.sequence; 
		} 
		
		
		public override Type GetNodeType() 
		{ 
			return typeof(ActionInputTypes); 
		}

		#region Constructors
		/// <summary>
		/// Creates a new instance and sets the repository object
		/// and the type of object this sequence is to hold
		/// </summary>
		/// <param name="app"></param>
		public ActionInputTypesSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "ActionInputTypes";
		}

		/**
		 *  Default constructor
		 */
		public ActionInputTypesSequence()
		{
			this.sequence = new XmlSequence();
		}

		public ActionInputTypesSequence(IDataSourceSequence seq)
		{
			// Only the ICollection view of the source is passed to XmlSequence; no schema or
			// element name is set here.
			this.sequence = new XmlSequence(seq as System.Collections.ICollection);
		}
		/// <summary>
		/// Creates a new instance from an IDataSource
		/// Copies this data
		/// </summary>
		/// <param name="source"></param>
		public ActionInputTypesSequence(IDataSource source) : this(source, true)
		{
		}

		/// <summary>
		/// Creates a new instance from an IDataSource
		/// </summary>
		/// <param name="source"></param>
		/// <param name="copy"></param>
		public ActionInputTypesSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}
	
		#endregion
		
		public void Sort(bool ascDesc,ActionInputTypes.BaseField field)
		{
			// The direction flag and the field name are passed together as one argument array, in
			// that order.
			base.Sort(new object[] {ascDesc,(String)field});
		}
		/// <summary>
		/// Gets the number of records in this sequence
		/// </summary>
		public int Count
		{
			get{ return this.sequence.Count; }
		}
		/// <summary>
		/// Returns the xmlSequence that contains this entire class
		/// </summary>
		/// <returns></returns>
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

		/// <summary>
		/// Returns the xmlSequence that contains this entire class
		/// </summary>
		/// <returns></returns>
		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}
		
		/// <summary>
		/// Copies the data into this instance
		/// </summary>
		/// <param name="data"></param>
		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// Imports data into this sequence. If copy is true then
		/// an entirely new xmlSequence is created. Otherwise the
		/// data set is used in the original form - direct reference.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="copy"></param>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if(copy)
			{
				if((data is IDataSourceSequence) == false)
					throw new InvalidCastException();
				XmlSequence sq = new XmlSequence(false);
				// Copying gives this instance its own XmlSequence, so later edits here do not
				// reach the source.
				sq.ImportData(data as IDataSourceSequence);
				this.sequence = sq;
			}
			else
				this.sequence = (XmlSequence)data;
		}
		

		/// <summary>
		/// Gets/sets the schema
		/// </summary>
		public override ZenriNex.Schema Schema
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

		/// <summary>
		/// Gets/sets the name of the object in the schema
		/// </summary>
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
		/// Implements an indexer for standard forward access
		/// to the records in this sequence.  Extracts out the child 
		/// XmlInfoSet each time the indexer is accessed to set 
		/// the state of the object automatically.
		/// </summary>
		public ActionInputTypes this[int index]
		{
			get
			{
				// The indexer is 1-based: index 1 reads element 0 of the underlying sequence, and
				// index 0 would ask for element -1. The child wraps the stored node without
				// copying, so edits to the returned object land in this sequence.
				ActionInputTypes child = new ActionInputTypes(this.sequence[index-1] as IDataSource, false);
				return child;
			}
			set
			{
				// Marked Changed before export so the stored node carries the status that
				// GetChanges later tests; a replaced item is never reported as New.
				value.ChangeStatus = ChangeStatus.Changed;
				sequence[index-1] = value.ExportData();
			}
		}

		/// <summary>
		/// Adds a child object
		/// </summary>
		/// <param name="item"></param>
		public void Add(ActionInputTypes item)
		{
			// Every added item is stamped New, overwriting any status it had, so GetChanges always
			// includes it.
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public ActionInputTypes Find(ActionInputTypes.BaseField field, object val)
		{
			IDataSourceNode node = sequence.Find(field, val) as IDataSourceNode;
			if(node == null)
				return null;
			return new ActionInputTypes(node, false);
		}

		/// <summary>
		/// Inserts an item into the sequence.
		/// </summary>
		/// <param name="position"></param>
		/// <param name="item"></param>
		public void Insert(int position, ActionInputTypes item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Removes an item in the sequence.
		/// </summary>
		/// <param name="item"></param>
		public void Remove(ActionInputTypes item)
		{
			// The status is set on the item before removal, but the node leaves the sequence, so
			// GetChanges on this sequence will not see the deletion.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		/// <summary>
		/// Gets the index of the given item in the sequence. If the
		/// item is not found in the sequence, -1 is returned.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(ActionInputTypes item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Goes through the sequence and compares each item to its
		/// saved state value.  If the item or its totoal data set
		/// has changed, that item is added to a new delta sequence
		/// for use by the CRUD methods.
		/// </summary>
		/// <returns></returns>
		public ActionInputTypesSequence GetChanges()
		{
			ActionInputTypesSequence deltaSequence = new ActionInputTypesSequence();
			deltaSequence.ChangesOnly = true;
			foreach(IDataSourceNode n in sequence)
			{
				// This constructor copies the node, so building the delta never alters the records
				// held here.
				ActionInputTypes xis = new ActionInputTypes(n);
				if(xis.ChangeStatus != ChangeStatus.Unchanged)
				{
					// Only the changed fields of each item go into the delta, and Add then
					// restamps each of them as New.
					deltaSequence.Add(xis.GetChanges());
				}
			}
			return deltaSequence;
		}
	}
	}
