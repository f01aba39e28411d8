#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
    	using System;
        	using System.Collections;
        	using System.ComponentModel;
        	using System.Xml;
        	using System.Xml.Serialization;
        	using ZenriNex;
        	using Radeo.Utilities;
        	using Utility = Radeo.Utilities.Utility;

#region Bookmark
	/// <summary>
	/// Field values, the change status and the names of changed fields all live in one XmlInfoSet
	/// held in storage. Setters record changes and GetChanges extracts them.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Bookmark")]
	public class Bookmark : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBookmark
	{
		/// <summary>
		/// Description of field for data source
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string @field;
			public BaseField(string @field)
			{
				this.@field = @field;
			}
			/// <summary>
			/// Converting a null BaseField throws NullReferenceException. The resulting string is
			/// the schema field name that IsPresent, Sort and Find use as a key.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.@field;
			}
		}
        /// <summary>
        /// Field RelativePosition for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class RelativePositionField : BaseField {public RelativePositionField(string name) : base(name) {}}
        /// <summary>
        /// Field Title for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class TitleField : BaseField {public TitleField(string name) : base(name) {}}
        /// <summary>
        /// Field BookmarkType for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class BookmarkTypeField : BaseField {public BookmarkTypeField(string name) : base(name) {}}
        /// <summary>
        /// Field NewGroupTitle for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class NewGroupTitleField : BaseField {public NewGroupTitleField(string name) : base(name) {}}
        /// <summary>
        /// Field ShowInPlace for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class ShowInPlaceField : BaseField {public ShowInPlaceField(string name) : base(name) {}}
        /// <summary>
        /// Field Image for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class ImageField : BaseField {public ImageField(string name) : base(name) {}}
        /// <summary>
        /// Field URL for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class URLField : BaseField {public URLField(string name) : base(name) {}}
        /// <summary>
        /// Field Details for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class DetailsField : BaseField {public DetailsField(string name) : base(name) {}}
        /// <summary>
        /// Field _CreatedBy for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class _CreatedByField : BaseField {public _CreatedByField(string name) : base(name) {}}
        /// <summary>
        /// Field _CreatedDate for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class _CreatedDateField : BaseField {public _CreatedDateField(string name) : base(name) {}}
        /// <summary>
        /// Field _ModifiedBy for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class _ModifiedByField : BaseField {public _ModifiedByField(string name) : base(name) {}}
        /// <summary>
        /// Field _ModifiedDate for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField {public _ModifiedDateField(string name) : base(name) {}}
        /// <summary>
        /// Field ID for schema element Bookmark
        /// </summary>
		[CeliumGenerated]
		public class IDField : BaseField {public IDField(string name) : base(name) {}}
		/// <summary>
		/// Definition of fields for data source
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Field RelativePosition
			/// </summary>
			public static RelativePositionField RelativePosition = new RelativePositionField("RelativePosition");
			/// <summary>
			/// Field Title
			/// </summary>
			public static TitleField Title = new TitleField("Title");
			/// <summary>
			/// Field BookmarkType
			/// </summary>
			public static BookmarkTypeField BookmarkType = new BookmarkTypeField("BookmarkType");
			/// <summary>
			/// Field NewGroupTitle
			/// </summary>
			public static NewGroupTitleField NewGroupTitle = new NewGroupTitleField("NewGroupTitle");
			/// <summary>
			/// Field ShowInPlace
			/// </summary>
			public static ShowInPlaceField ShowInPlace = new ShowInPlaceField("ShowInPlace");
			/// <summary>
			/// Field Image
			/// </summary>
			public static ImageField Image = new ImageField("Image");
			/// <summary>
			/// Field URL
			/// </summary>
			public static URLField URL = new URLField("URL");
			/// <summary>
			/// Field Details
			/// </summary>
			public static DetailsField Details = new DetailsField("Details");
			/// <summary>
			/// Field _CreatedBy
			/// </summary>
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			/// <summary>
			/// Field _CreatedDate
			/// </summary>
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			/// <summary>
			/// Field _ModifiedBy
			/// </summary>
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			/// <summary>
			/// Field _ModifiedDate
			/// </summary>
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			/// <summary>
			/// Field ID
			/// </summary>
			public static IDField ID = new IDField("ID");
		}
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		/// <summary>
		/// Each builder writes the field name, a space, "=", then the value, quoted only for string
		/// and date fields. Title("Home") gives Title ="Home", RelativePosition(0.5) gives
		/// RelativePosition =0.5 and ShowInPlace(true) gives ShowInPlace =True. Numbers and dates
		/// come from ToString() under the current culture, and a null string argument throws
		/// NullReferenceException.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
			public static Predicate RelativePosition(double val) 
			{
				var delim = "";
				return new Predicate { Text = "RelativePosition =" + delim + val.ToString() + delim };
			}
			public static Predicate Title(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "Title =" + delim + val.ToString() + delim };
			}
			public static Predicate BookmarkType(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "BookmarkType =" + delim + val.ToString() + delim };
			}
			public static Predicate NewGroupTitle(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "NewGroupTitle =" + delim + val.ToString() + delim };
			}
			public static Predicate ShowInPlace(bool val) 
			{
				var delim = "";
				return new Predicate { Text = "ShowInPlace =" + delim + val.ToString() + delim };
			}
			public static Predicate Image(ZenriNex.FileData val) 
			{
				var delim = "";
				return new Predicate { Text = "Image =" + delim + val.ToString() + delim };
			}
			public static Predicate URL(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "URL =" + delim + val.ToString() + delim };
			}
			public static Predicate Details(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "Details =" + delim + val.ToString() + delim };
			}
			public static Predicate _CreatedBy(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "_CreatedBy =" + delim + val.ToString() + delim };
			}
			public static Predicate _CreatedDate(System.DateTime val) 
			{
				var delim = "\"";
				return new Predicate { Text = "_CreatedDate =" + delim + val.ToString() + delim };
			}
			public static Predicate _ModifiedBy(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "_ModifiedBy =" + delim + val.ToString() + delim };
			}
			public static Predicate _ModifiedDate(System.DateTime val) 
			{
				var delim = "\"";
				return new Predicate { Text = "_ModifiedDate =" + delim + val.ToString() + delim };
			}
			public static Predicate ID(string val) 
			{
				var delim = "\"";
				return new Predicate { Text = "ID =" + delim + val.ToString() + delim };
			}
		}
		/// <summary>
		/// Query request definition for data source
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is an array, so each call copies it into a list, appends and replaces it. The
			/// order of calls is kept, duplicates are not checked, and a null Fields starts empty.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> refs = this.Fields == null ? new System.Collections.Generic.List<FieldReference>()
							: new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fr = new FieldReference(field);
				fr.AggregateType = aggType;
				refs.Add(fr);
				this.Fields = refs.ToArray();
			}
		}
		/// <summary>
		/// If true, return only fields with ChangeStatus != ChangeStatus.None
		/// </summary>
		public bool ChangesOnly;
		const string ChangedFieldsID = "___ChangedFields";
		private ZenriNex.IQueryEngineHost host;
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// The schema is looked up by its namespace id through app.Host, and App is set last.
		/// </summary>
		public Bookmark(ZenriNex.IApplicationRepository app)
		{
			storage = new ZenriNex.XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "Bookmark";
			this.App = app;
		}
		/// <summary>
		/// App and host stay unset here. GetChanges uses this to make an empty record for the same
		/// element.
		/// </summary>
		public Bookmark(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}
		public Bookmark()
		{
		}
		public Bookmark(ZenriNex.IDataSource source) : this(source, true)
		{
		}
		public Bookmark(ZenriNex.IDataSource source, bool copy)
		{
			// Storage must exist before ImportData, because the copy branch reads this.Schema and
			// this.SchemaElementName from it. Schema and element name are then taken from the
			// source, overwriting what the import left.
			storage = new ZenriNex.XmlInfoSet();
			ImportData(source, copy);
			this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
			this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
		}
		/// <summary>
		/// Builds a fresh Bookmark for the same schema element and copies only the keys recorded by
		/// ChangedField, so unchanged fields stay absent in it. With status None, or no recorded
		/// names, the result holds nothing but ChangesOnly.
		/// </summary>
		public Bookmark GetChanges()
		{
			Bookmark changes = new Bookmark(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			// The flag is set before any early return, so even an unchanged record yields a result
			// marked ChangesOnly.
			changes.ChangesOnly = true;
			if(this.ChangeStatus == ZenriNex.ChangeStatus.None)
				// Return a bookmark that reports ChangeStatus == None
				return changes;
			if(this.storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable cf = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
				foreach(string key in cf.Keys)
					changes.storage[key] = this.storage[key];
				return changes;
			}
			return changes;
		}
		/// <summary>
		/// The status lives in storage under "___ChangeStatus", beside the field values, and a
		/// record where it was never set reads as None. ChangedFieldsID uses the same
		/// triple-underscore prefix, so no schema field may take either name.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if(!this.storage.Contains("___ChangeStatus"))
					return ZenriNex.ChangeStatus.None;
				return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
		public bool IsPresent(BaseField field)
		{
				return IsPresent((string)field);
			}
		/// <summary>
		/// This reports only fields found at import, because setting a property does not add to
		/// initializedFields. Getters return defaults for absent fields, so this is the only way to
		/// tell an absent field from one holding its default.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return this.initializedFields.Contains(fieldName);
		}
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Bookmark");
			}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
				return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("Bookmark").FindField(fieldName);
			}
		/// <summary>
		/// With copyData false, storage becomes the caller's object itself, so later setters write
		/// into it. A source that is not an XmlInfoSet then fails the cast with
		/// InvalidCastException.
		/// </summary>
		public override void ImportData(ZenriNex.IDataSource data, bool copyData)
		{
			if(!(data is ZenriNex.IDataSourceNode)) 
				throw new System.InvalidCastException();
			if(copyData)
			{
				ZenriNex.XmlInfoSet tmp = new ZenriNex.XmlInfoSet();
				tmp.Schema = this.Schema;
				tmp.SchemaElementName = this.SchemaElementName;
				tmp.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
				storage = tmp;
			}
			else
				storage = (ZenriNex.XmlInfoSet)(object)data;
			// note which fields are initialized.
			ZenriNex.Schema.ComplexType ctype = ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((ZenriNex.IProvidesSchema)data).SchemaElementName);
			// A field counts as initialized when the source has child data for it, judged against
			// the source's own schema. Entries are only ever added here.
			foreach(ZenriNex.Schema.ElementField field in ctype.Fields.Values)
			{
					if(data.GetChildData(field.Name) != null)
						initializedFields[field.Name] = true;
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
		/// Every setter calls this even when the value is unchanged, so any assignment marks the
		/// record Change. The set of names is created lazily because storage reports a missing key
		/// as null or DBNull. The Hashtable keeps repeated assignments of one field as a single
		/// entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Change;
			// Populate changed fields if not already populated
			if(storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
				storage[ChangedFieldsID] = new System.Collections.Hashtable();
			System.Collections.Hashtable cf = (System.Collections.Hashtable)storage[ChangedFieldsID];
			cf[fieldName] = true;
		}
		public BookmarkTypeServices Services(ZenriNex.IApplicationRepository app)
		{
				return new BookmarkTypeServices(app.Host);
			}
		/// <summary>
		/// Field RelativePosition for schema element Bookmark
		/// </summary>
		/// Type: double
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="RelativePosition" />
		public double RelativePosition
		{
			get
			{
				// Getters map null and DBNull to a type default: 0, "", false, null or
				// Utility.NullDate. Reading therefore never tells a stored default from an absent
				// field.
				object val = storage["RelativePosition"];
				if(val == null || val == DBNull.Value) 
					return (double)0d;
				return (double)val;
			}
			set
			{
				storage["RelativePosition"] = value;
				ChangedField("RelativePosition");
			}
		}
		/// <summary>
		/// Field Title for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="Title" />
		public string Title
		{
			get
			{
				object val = storage["Title"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["Title"] = value;
				ChangedField("Title");
			}
		}
		/// <summary>
		/// Field BookmarkType for schema element Bookmark
		/// </summary>
		/// Type: BribeNia.DbFramework.Schema.BookmarkType
		public BookmarkType BookmarkType
		{
			get
			{
				// The value is stored as the enum name. A missing value reads as
				// BookmarkType.Text, and a name the enum lacks makes Enum.Parse throw
				// ArgumentException.
				object val = storage["BookmarkType"];
				if(val == null || val == DBNull.Value) 
					return BookmarkType.Text;
				return (BookmarkType)System.Enum.Parse(typeof(BookmarkType), val.ToString());
			}
			set
			{
				storage["BookmarkType"] = value.ToString();
				ChangedField("BookmarkType");
			}
		}
		/// <summary>
		/// Field NewGroupTitle for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="NewGroupTitle" />
		public string NewGroupTitle
		{
			get
			{
				object val = storage["NewGroupTitle"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["NewGroupTitle"] = value;
				ChangedField("NewGroupTitle");
			}
		}
		/// <summary>
		/// Field ShowInPlace for schema element Bookmark
		/// </summary>
		/// Type: bool
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="ShowInPlace" />
		public bool ShowInPlace
		{
			get
			{
				object val = storage["ShowInPlace"];
				if(val == null || val == DBNull.Value) 
					return (bool)false;
				return (bool)val;
			}
			set
			{
				storage["ShowInPlace"] = value;
				ChangedField("ShowInPlace");
			}
		}
		/// <summary>
		/// Field Image for schema element Bookmark
		/// </summary>
		/// Type: ZenriNex.FileData
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="Image" />
		public ZenriNex.FileData Image
		{
			get
			{
				object val = storage["Image"];
				if(val == null || val == DBNull.Value) 
					return null;
				return (ZenriNex.FileData)val;
			}
			set
			{
				storage["Image"] = value;
				ChangedField("Image");
			}
		}
		/// <summary>
		/// Field URL for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="URL" />
		public string URL
		{
			get
			{
				object val = storage["URL"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["URL"] = value;
				ChangedField("URL");
			}
		}
		/// <summary>
		/// Field Details for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="Details" />
		public string Details
		{
			get
			{
				object val = storage["Details"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["Details"] = value;
				ChangedField("Details");
			}
		}
		/// <summary>
		/// Field _CreatedBy for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="_CreatedBy" />
		public string _CreatedBy
		{
			get
			{
				object val = storage["_CreatedBy"];
				if(val == null || val == DBNull.Value) 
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
		/// Field _CreatedDate for schema element Bookmark
		/// </summary>
		/// Type: System.DateTime
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="_CreatedDate" />
		public System.DateTime _CreatedDate
		{
			get
			{
				object val = storage["_CreatedDate"];
				if(val == null || val == DBNull.Value) 
					return Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value;
				ChangedField("_CreatedDate");
			}
		}
		/// <summary>
		/// Field _ModifiedBy for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="_ModifiedBy" />
		public string _ModifiedBy
		{
			get
			{
				object val = storage["_ModifiedBy"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value;
				ChangedField("_ModifiedBy");
			}
		}
		/// <summary>
		/// Field _ModifiedDate for schema element Bookmark
		/// </summary>
		/// Type: System.DateTime
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="_ModifiedDate" />
		public System.DateTime _ModifiedDate
		{
			get
			{
				object val = storage["_ModifiedDate"];
				if(val == null || val == DBNull.Value) 
					return Utility.NullDate;
				return (System.DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value;
				ChangedField("_ModifiedDate");
			}
		}
		/// <summary>
		/// Field ID for schema element Bookmark
		/// </summary>
		/// Type: string
		/// Reference: <reference schema="0e5f68ed-5918-45af-b887-cbbc5b9aad27" element="Bookmark" field="ID" />
		public string ID
		{
			get
			{
				object val = storage["ID"];
				if(val == null || val == DBNull.Value) 
					return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}
		void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
				base.ImportData(data);
			}
	}
#endregion

#region Dbf__RatingInputSequence
	[CeliumGenerated]
	/// <summary>
	/// Services provided for schema element Dbf__RatingInput
	/// </summary>
	public class Dbf__RatingInputTypeServices
	{
		private ZenriNex.IQueryEngineHost host;
		public static Dbf__RatingInputTypeServices Instance(AppObjects app) 
		{
			return new Dbf__RatingInputTypeServices(app.Host);
		}
		public Dbf__RatingInputTypeServices(ZenriNex.IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	/// <summary>
	/// Dbf__RatingInputSequence provides interface for sequence providing access to DataSourceNodes.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Dbf__RatingInput")]
	public class Dbf__RatingInputSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Implicitly cast from an array. Creates a new Dbf__RatingInputSequence containing a node for each element in the array.
		/// </summary>
		public static implicit operator Dbf__RatingInputSequence(System.Array arr) 
		{
			// A null or empty array gives null, not an empty sequence, so callers must check the
			// result.
			if(arr == null || arr.Length == 0) 
				return null;
			Dbf__RatingInputSequence ret = new Dbf__RatingInputSequence();
			ret.AddArray(arr);
			return ret;
		}
		/// <summary>
		/// All list operations go through this XmlSequence, and Schema and SchemaElementName read
		/// and write its values.
		/// </summary>
		private ZenriNex.XmlSequence sequence;
		/// <summary>
		/// If true, return only items with ChangeStatus != None
		/// </summary>
		public bool ChangesOnly;
		public override ZenriNex.XmlSequence GetSequence()
		{
			return sequence;
		}
		public override System.Type GetNodeType()
		{
			return typeof(Dbf__RatingInput);
		}
		public Dbf__RatingInputSequence(ZenriNex.IApplicationRepository app)
		{
			// The sequence must exist before Schema and SchemaElementName are set, since both
			// write through to it.
			sequence = new ZenriNex.XmlSequence();
			ZenriNex.IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "Dbf__RatingInput";
		}
		public Dbf__RatingInputSequence()
		{
			sequence = new ZenriNex.XmlSequence();
		}
		public Dbf__RatingInputSequence(ZenriNex.IDataSourceSequence seq)
		{
			sequence = new ZenriNex.XmlSequence((System.Collections.ICollection)seq);
		}
		public Dbf__RatingInputSequence(ZenriNex.IDataSource source) : this(source, true)
		{
		}
		public Dbf__RatingInputSequence(ZenriNex.IDataSource source, bool copy)
		{
			// ImportData assigns sequence on every path that does not throw.
			ImportData(source, copy);
		}
		public void Sort(bool ascDesc, Dbf__RatingInput.BaseField field)
		{
				base.Sort(new object[]{ascDesc, (string)field});
			}
		public int Count
		{
			get
			{
				return sequence.Count;
			}
		}
		ZenriNex.IDataSource ZenriNex.ISupportsSaxda.ExportData()
		{
				return sequence;
			}
		public override ZenriNex.IDataSourceSequence ExportData()
		{
				return sequence;
			}
		public void ImportData(ZenriNex.IDataSource data)
		{
				ImportData(data, true);
			}
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			// A single node is wrapped into a one-element sequence first, so both modes accept a
			// node. With copy false, anything other than an XmlSequence fails the cast with
			// InvalidCastException, and the sequence then shares the caller's data.
			if(data is ZenriNex.IDataSourceNode)
				data = new ZenriNex.XmlSequence(false, new object[]{data});
			if(copy)
			{
				if(!(data is ZenriNex.IDataSourceSequence))
					throw new System.InvalidCastException();
				ZenriNex.XmlSequence tmp = new ZenriNex.XmlSequence(false);
				tmp.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = tmp;
			}
			else
				sequence = (ZenriNex.XmlSequence)(object)data;
		}
		///<summary>
		/// Schema, required for serialization
		///</summary>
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
		///<summary>
		/// SchemaElementName, required for serialization.
		///</summary>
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
		/// Positions are one-based: this[1] reads sequence[0], and this[0] would reach
		/// sequence[-1]. The getter wraps the stored node without copying, so edits to the returned
		/// item change the node held here. The setter marks the value Change before storing its
		/// exported data.
		/// </summary>
		public Dbf__RatingInput this[int index]
		{
			get
			{
				Dbf__RatingInput item = new Dbf__RatingInput (sequence[index-1] as ZenriNex.IDataSource, false);
				return item;
			}
			set
			{
				value.ChangeStatus = ZenriNex.ChangeStatus.Change;
				sequence[index-1] = value.ExportData();
			}
		}
		public void Add(Dbf__RatingInput item)
		{
				item.ChangeStatus = ZenriNex.ChangeStatus.New;
				sequence.Add(item.ExportData());
			}
		/// <summary>
		/// A match is wrapped without copying, so edits to the result change the node held in the
		/// sequence. No match gives null.
		/// </summary>
		public Dbf__RatingInput Find(Dbf__RatingInput.BaseField field, object val)
		{
				ZenriNex.IDataSourceNode item = sequence.Find((string)field, val) as ZenriNex.IDataSourceNode;
				if(item == null)
					return null;
				return new Dbf__RatingInput(item, false);
			}
		/// <summary>
		/// The position is passed to the sequence unchanged, unlike the indexer, which subtracts
		/// one. The caller's item is marked New before its data is exported, so the stored node
		/// carries that status.
		/// </summary>
		public void Insert(int position, Dbf__RatingInput item)
		{
				item.ChangeStatus = ZenriNex.ChangeStatus.New;
				sequence.Insert(position, item.ExportData());
			}
		public void Remove(Dbf__RatingInput item)
		{
				// The item is marked Delete before its exported data is handed to sequence.Remove
				// for matching.
				item.ChangeStatus = ZenriNex.ChangeStatus.Delete;
				sequence.Remove(item.ExportData());
			}
		public int IndexOf(Dbf__RatingInput item)
		{
				return sequence.IndexOf(item.ExportData());
			}
		/// <summary>
		/// Only items whose status is not None are kept. Each is reduced to its changed fields by
		/// its own GetChanges and appended through Add.
		/// </summary>
		public Dbf__RatingInputSequence GetChanges()
		{
				Dbf__RatingInputSequence ret = new Dbf__RatingInputSequence();
				ret.ChangesOnly = true;
				foreach(ZenriNex.IDataSourceNode unpackNode in sequence)
				{
						Dbf__RatingInput node = new Dbf__RatingInput (unpackNode);
						if(node.ChangeStatus != ZenriNex.ChangeStatus.None)
							ret.Add(node.GetChanges());
					}
				return ret;

			}
	}
#endregion

}
#pragma warning restore 1591
