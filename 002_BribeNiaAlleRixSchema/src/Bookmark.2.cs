/*
 * Represents one Bookmark record whose values live in an XmlInfoSet held in storage, with typed
 * properties that read and write fixed keys there. Each setter calls ChangedField, which sets
 * ChangeStatus to Changed and adds the field name to a hashtable kept in storage under
 * ___ChangedFields. GetChanges later copies only those keys into a new Bookmark. ImportData either
 * copies or adopts a source node and records which schema fields the source held, so IsPresent can
 * answer. The nested Fields, Pred and QueryRequest classes turn field names into query field
 * references and predicate text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using BribeNia.AlleRix.Schema;
using BribeNia.AlleRix;

namespace BribeNia.AlleRix.Schema
{
    /// <summary>
    /// Schema and element name are not kept in fields of this class: they are read from and written
    /// to storage, so storage must exist before either is set.
    /// </summary>
    [CeliumGenerated, XmlType(Namespace = "d34362a5-33d0-40ba-8bc8-9cae20de76e1", TypeName = "Bookmark")]
    public class Bookmark : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBookmark
    {
		/// <summary>
		/// Set only by the repository constructor; the other constructors leave it null.
		/// </summary>
		private ZenriNex.IQueryEngineHost host = null;
		#region RadeoField Definitions
		/// <summary>
		/// Each nested field type only carries a field name through BaseField, so query helpers can
		/// take a typed field and turn it into its name string.
		/// </summary>
		[CeliumGenerated]
		public class RelativePositionField : BaseField { public RelativePositionField(string field) : base(field) { } }
		[CeliumGenerated]
		public class TitleField : BaseField { public TitleField(string field) : base(field) { } }
		[CeliumGenerated]
		public class BookmarkTypeField : BaseField { public BookmarkTypeField(string field) : base(field) { } }
		[CeliumGenerated]
		public class NewGroupTitleField : BaseField { public NewGroupTitleField(string field) : base(field) { } }
		[CeliumGenerated]
		public class ShowInPlaceField : BaseField { public ShowInPlaceField(string field) : base(field) { } }
		[CeliumGenerated]
		public class ImageField : BaseField { public ImageField(string field) : base(field) { } }
		[CeliumGenerated]
		public class URLField : BaseField { public URLField(string field) : base(field) { } }
		[CeliumGenerated]
		public class DetailsField : BaseField { public DetailsField(string field) : base(field) { } }
		[CeliumGenerated]
		public class _ModifiedDateField : BaseField { public _ModifiedDateField(string field) : base(field) { } }
		[CeliumGenerated]
		public class _ModifiedByField : BaseField { public _ModifiedByField(string field) : base(field) { } }
		[CeliumGenerated]
		public class _CreatedDateField : BaseField { public _CreatedDateField(string field) : base(field) { } }
		[CeliumGenerated]
		public class _CreatedByField : BaseField { public _CreatedByField(string field) : base(field) { } }
		[CeliumGenerated]
		public class IDField : BaseField { public IDField(string field) : base(field) { } }
		
		#endregion
		#region Helper Functions

        /// <summary>
        /// Storage key under which ChangedField keeps a hashtable of changed field names; it is
        /// also passed to XmlInfoSet.ImportData during a copying import.
        /// </summary>
        const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on the results of GetChanges; nothing else in this class reads it.
        /// </summary>
        public bool ChangesOnly = false;
        #endregion
		#region Default Constructor
		/// <summary>
		/// storage is created before Schema and SchemaElementName are assigned, because both
		/// setters write through to storage. The schema is looked up by the same fixed namespace id
		/// used throughout this class.
		/// </summary>
		public Bookmark(ZenriNex.IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "Bookmark";
			App = app;
		}
		
		/// <summary>
		/// Builds an empty record for the given schema and complex type, taking the element name
		/// from ctype.Name; host and App stay unset. GetChanges uses this form.
		/// </summary>
		public Bookmark(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Assigns no storage, schema or host of its own.
		/// </summary>
		public Bookmark()
		{
		}
		/// <summary>
		/// Copies the source by default.
		/// </summary>
		public Bookmark(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// ImportData replaces storage, so the schema and element name are set afterwards on the
		/// new storage. Both are taken from the source, which must implement IProvidesSchema or the
		/// casts throw InvalidCastException.
		/// </summary>
		public Bookmark(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();

			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}
		#endregion
        /// <summary>
        /// Returns a new Bookmark of the same element that holds only the values named in the
        /// ___ChangedFields table. For example, after Title and URL are set, the result holds just
        /// those two keys. An Unchanged record, or one with no table, yields an empty result. The
        /// status key is not copied, so the result's ChangeStatus reads Unchanged.
        /// </summary>
        public Bookmark GetChanges()
        {
            Bookmark result = new Bookmark(this.Schema, this.Schema.FindElement(SchemaElementName));
            result.ChangesOnly = true;
            if (ChangeStatus == ChangeStatus.Unchanged) return result;
            if (storage.Contains(ChangedFieldsID))
            {
                System.Collections.Hashtable htFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
                foreach (String field in htFields.Keys)
                {
                    result.storage[field] = storage[field];
                }
                return result;
            }
            else
                return result;
        }

        /// <summary>
        /// Kept inside storage under ___ChangeStatus rather than in a field of this object; a
        /// missing key reads as Unchanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!storage.Contains("___ChangeStatus")) return ChangeStatus.Unchanged;
                return (ChangeStatus)storage["___ChangeStatus"];
            }
            set
            {
                storage["___ChangeStatus"] = value;
            }
        }

		#region ISupportsSaxda Members
		/// <summary>
		/// Explicit interface form that hands back the base class's export.
		/// </summary>
		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}


		#endregion
        /// <summary>
        /// Converts the field to its name through BaseField's implicit string operator and checks
        /// it the same way as the string overload.
        /// </summary>
        public bool IsPresent(BaseField field)
        {
            return IsPresent((string)field);
        }
        /// <summary>
        /// True only for fields found non-null in the source during ImportData. The property
        /// setters do not add to initializedFields, so a value set later is not reported.
        /// </summary>
        public bool IsPresent(String fieldName)
        {
            return initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Keys are field names, each mapped to true; only ImportData fills it.
        /// </summary>
        System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

        /// <summary>
        /// Each call looks the schema up again through the host; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Bookmark");
        }

        /// <summary>
        /// Resolves the named field within the Bookmark element of the same schema.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Bookmark").FindField(fieldName);
        }

		/// <summary>
		/// Accepts only an IDataSourceNode. With copyData, a fresh XmlInfoSet takes this record's
		/// current schema and element name and imports the node. Otherwise the source object itself
		/// becomes storage, so later edits here change the source.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
            if (copyData)
            {
                XmlInfoSet tStorage = new XmlInfoSet();
                tStorage.Schema = this.Schema;
                tStorage.SchemaElementName = SchemaElementName;
                tStorage.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = tStorage;
            }
            else
            {
                // The cast requires the source to be an XmlInfoSet; any other node type throws
                // InvalidCastException.
                storage = (XmlInfoSet)(object)data;
            }

            // Walks the source's schema fields, not this record's, and marks each field whose
            // child data is non-null. Entries are never cleared, so repeated imports accumulate.
            foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null)
                    initializedFields[field.Name] = true;
            }
		}
		#region IProvidesSchema Overrides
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
		#endregion

        /// <summary>
        /// Creates the table when the key holds null or DBNull. Because the hashtable is keyed by
        /// name, changing the same field twice leaves one entry.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            ChangeStatus = ZenriNex.ChangeStatus.Changed;
            if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new System.Collections.Hashtable();
            System.Collections.Hashtable htFields = (System.Collections.Hashtable)storage[ChangedFieldsID];
            htFields[fieldName] = true;
        }
		#region EnumerableNode Functions
		/// <summary>
		/// Returns a new BookmarkTypeServices on each call, built from the given repository's host
		/// rather than the stored one.
		/// </summary>
		public BookmarkTypeServices Services(IApplicationRepository app)
		{
			return new BookmarkTypeServices(app.Host);
		}
		#endregion
		/// <summary>
		/// A missing or DBNull value reads as 0. Any other stored value is unboxed directly as
		/// double, so a different boxed type throws InvalidCastException.
		/// </summary>
		public double RelativePosition
		{
			get 
			{
				object val = storage["RelativePosition"];
				if (val == null || val == DBNull.Value) return 0;
				return (double)val;
			}
			set
			{
				storage["RelativePosition"] = value; 
				ChangedField("RelativePosition");
			}
		}
		/// <summary>
		/// Each string property reads null or DBNull as an empty string, so callers cannot tell an
		/// unset value from an empty one.
		/// </summary>
		public string Title
		{
			get 
			{
				object val = storage["Title"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Title"] = value; 
				ChangedField("Title");
			}
		}
		/// <summary>
		/// Stored as the enum's name string: setting Text stores "Text", which Enum.Parse reads
		/// back. A missing value reads as Text, and a stored name that matches no member makes
		/// Enum.Parse throw ArgumentException.
		/// </summary>
		public BribeNia.AlleRix.Schema.BookmarkType BookmarkType
		{
			get 
			{
				object val = storage["BookmarkType"];
				if (val == null || val == DBNull.Value) return BribeNia.AlleRix.Schema.BookmarkType.Text;
				return (BribeNia.AlleRix.Schema.BookmarkType)Enum.Parse(typeof(BribeNia.AlleRix.Schema.BookmarkType), val.ToString());
			}
			set
			{
				storage["BookmarkType"] = value.ToString(); 
				ChangedField("BookmarkType");
			}
		}
		public string NewGroupTitle
		{
			get 
			{
				object val = storage["NewGroupTitle"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["NewGroupTitle"] = value; 
				ChangedField("NewGroupTitle");
			}
		}
		/// <summary>
		/// A missing value reads as false.
		/// </summary>
		public bool ShowInPlace
		{
			get 
			{
				object val = storage["ShowInPlace"];
				if (val == null || val == DBNull.Value) return false;
				return (bool)val;
			}
			set
			{
				storage["ShowInPlace"] = value; 
				ChangedField("ShowInPlace");
			}
		}
		/// <summary>
		/// A missing value reads as null, the only property here that can return null.
		/// </summary>
		public ZenriNex.FileData Image
		{
			get 
			{
				object val = storage["Image"];
				if (val == null || val == DBNull.Value) return null;
				return (ZenriNex.FileData)val;
			}
			set
			{
				storage["Image"] = value; 
				ChangedField("Image");
			}
		}
		public string URL
		{
			get 
			{
				object val = storage["URL"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["URL"] = value; 
				ChangedField("URL");
			}
		}
		public string Details
		{
			get 
			{
				object val = storage["Details"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["Details"] = value; 
				ChangedField("Details");
			}
		}
		/// <summary>
		/// A missing date reads as Utility.NullDate, as does _CreatedDate below.
		/// </summary>
		public DateTime _ModifiedDate
		{
			get 
			{
				object val = storage["_ModifiedDate"];
				if (val == null || val == DBNull.Value) return Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_ModifiedDate"] = value; 
				ChangedField("_ModifiedDate");
			}
		}
		public string _ModifiedBy
		{
			get 
			{
				object val = storage["_ModifiedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_ModifiedBy"] = value; 
				ChangedField("_ModifiedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get 
			{
				object val = storage["_CreatedDate"];
				if (val == null || val == DBNull.Value) return Utility.NullDate;
				return (DateTime)val;
			}
			set
			{
				storage["_CreatedDate"] = value; 
				ChangedField("_CreatedDate");
			}
		}
		public string _CreatedBy
		{
			get 
			{
				object val = storage["_CreatedBy"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["_CreatedBy"] = value; 
				ChangedField("_CreatedBy");
			}
		}
		/// <summary>
		/// Setting ID also counts as a change, so the ID appears in the GetChanges output.
		/// </summary>
		public string ID
		{
			get 
			{
				object val = storage["ID"];
				if (val == null || val == DBNull.Value) return "";
				return (string)val;
			}
			set
			{
				storage["ID"] = value; 
				ChangedField("ID");
			}
		}
		
        /// <summary>
        /// Explicit interface form that forwards to the base class's one-argument ImportData.
        /// </summary>
        void ISupportsSaxda.ImportData(IDataSource baseVal)
        {
            base.ImportData(baseVal);
        }
		#region Query Helpers
		#region Fields Class
		/// <summary>
		/// Shared instances, one per property, each holding the exact storage key its property
		/// uses.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static Bookmark.RelativePositionField RelativePosition = new Bookmark.RelativePositionField("RelativePosition");
			public static Bookmark.TitleField Title = new Bookmark.TitleField("Title");
			public static Bookmark.BookmarkTypeField BookmarkType = new Bookmark.BookmarkTypeField("BookmarkType");
			public static Bookmark.NewGroupTitleField NewGroupTitle = new Bookmark.NewGroupTitleField("NewGroupTitle");
			public static Bookmark.ShowInPlaceField ShowInPlace = new Bookmark.ShowInPlaceField("ShowInPlace");
			public static Bookmark.ImageField Image = new Bookmark.ImageField("Image");
			public static Bookmark.URLField URL = new Bookmark.URLField("URL");
			public static Bookmark.DetailsField Details = new Bookmark.DetailsField("Details");
			public static Bookmark._ModifiedDateField _ModifiedDate = new Bookmark._ModifiedDateField("_ModifiedDate");
			public static Bookmark._ModifiedByField _ModifiedBy = new Bookmark._ModifiedByField("_ModifiedBy");
			public static Bookmark._CreatedDateField _CreatedDate = new Bookmark._CreatedDateField("_CreatedDate");
			public static Bookmark._CreatedByField _CreatedBy = new Bookmark._CreatedByField("_CreatedBy");
			public static Bookmark.IDField ID = new Bookmark.IDField("ID");
		}
		#endregion
		#region Pred Class
		/// <summary>
		/// Each method builds text of the form name =value. Strings and dates are wrapped in double
		/// quotes; numbers, booleans and FileData are not. For example, Title("Home") gives Title
		/// ="Home" and RelativePosition(2.5) gives RelativePosition =2.5. Values pass through
		/// ToString, so double and DateTime text follows the current culture.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{

			public static Predicate RelativePosition(double val)
			{
				string delimiter = "";
				Predicate pred = new Predicate();
				pred.Text = "RelativePosition =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate Title(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Title =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate BookmarkType(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "BookmarkType =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate NewGroupTitle(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "NewGroupTitle =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate ShowInPlace(bool val)
			{
				string delimiter = "";
				Predicate pred = new Predicate();
				pred.Text = "ShowInPlace =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate Image(FileData val)
			{
				string delimiter = "";
				Predicate pred = new Predicate();
				pred.Text = "Image =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate URL(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "URL =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate Details(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "Details =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate _ModifiedBy(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_ModifiedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedDate =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate _CreatedBy(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "_CreatedBy =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
			public static Predicate ID(String val)
			{
				string delimiter = "\"";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + delimiter + val.ToString() + delimiter;
				return pred;
			}
		}
		/// <summary>
		/// Carries only the text built by Pred.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		#endregion
		#region Fields Class
		
		/// <summary>
		/// The implicit conversion lets a field object stand in wherever its name string is needed,
		/// as IsPresent does with an explicit cast.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public static implicit operator string(BaseField bf) { return bf.field; }
			public BaseField(string field)
			{
				this.field = field;
			}
		}
		#endregion
		#region QueryRequest
		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array into a list, or starts empty when Fields is null. It
			/// appends one FieldReference carrying the aggregate type, then replaces Fields with a
			/// new array, so fields keep the order of the calls. For example, two calls on a null
			/// Fields give a two-element array.
			/// </summary>
			public void AddField(BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> results = Fields == null ? new List<ZenriNex.FieldReference>() : new List<ZenriNex.FieldReference>(Fields);
				ZenriNex.FieldReference new_field = new ZenriNex.FieldReference(field);
				new_field.AggregateType = aggType;
				results.Add(new_field);
				Fields = results.ToArray();
			}
		}		
		#endregion
		#endregion
    }
}
