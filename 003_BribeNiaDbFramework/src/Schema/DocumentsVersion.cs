using System;
using System.Collections.Generic;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Collections;
using static BribeNia.DbFramework.Schema.Interfaces;

namespace BribeNia.DbFramework.Schema
{  /// <summary>
	using Schema = ZenriNex.Schema;
	///Object designed for storing and manipulating information about DocumentsVersions.
	/// </summary>
	[CeliumGenerated]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="DocumentsVersion")]
	public class DocumentsVersion: BaseNode, IProvidesSchema, ISupportsSaxda, IDocumentsVersion
	{
		/// <summary>
		/// Default constructor.  Creates a new and empty DocumentsVersion
		/// </summary>
		/// <param name="app">AppObjects object, that provides access to methods for other objects and example data</param>
		public DocumentsVersion(IApplicationRepository app)
		{
			// Every constructor that stores data creates the info set first, because Schema and
			// SchemaElementName read and write through storage and would fail on a null storage.
			storage = new XmlInfoSet();
			
			this.host = app.Host;
			
			// The schema is looked up by the same identifier used in the XmlType attribute, so
			// both must change together.
			this.Schema = this.host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "DocumentsVersion";
			this.App = app;
			
		}
		
		/// <summary>
		/// This constructor is used to allow inheritance, and should not normally be used.
		/// </summary>
		/// <param name="schema">Should be a valid Celium Schema object</param>
		/// <param name="ctype">Should be a valid Celium ctype of type Complextype</param>
		public DocumentsVersion(Schema schema, Schema.ComplexType ctype)
		{
			// Storage must exist before Schema is assigned below, since the Schema setter writes
			// into storage.
			storage = new XmlInfoSet();
			
			// This overload never sets host or App, so Services and anything else relying on them
			// must not assume they are set on instances built here.
			this.Schema = schema; 
			this.SchemaElementName = ctype.Name;
		}
		
		/// <summary>
		/// Key under which the set of changed field names is kept inside storage itself, so it
		/// travels with the data when storage is shared or imported.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		
		/// <summary>
		/// Default parameterless constructor.  Used prmarily for serialization and Web Services.  Use                 DocumentsVersion(AppObjects app) or DocumentsVersion(XmlMember source) instead
		/// </summary>
		public DocumentsVersion()
		{
		}
		
		/// <summary>
		/// Creates a DocumentsVersion object from an IDataSource.  Used for internal value instantiation only.
		/// </summary>
		/// <param name="source">Must be a valid instance of XmlMember</param>
		public DocumentsVersion(IDataSource source) : this(source, true)
		{}
		
		/// <summary>
		/// Creates a DocumentsVersion object from an IDataSource.  Used for internal value instantiation only.
		/// </summary>
		/// <param name="source">Must be a valid instance of XmlMember</param>
		/// <param name="copy">Used internally to specify that the data is to be copied before it is referenced.  This maintains                 change tracking status on the newly created type.  This is infrequently used.</param>
		public DocumentsVersion(IDataSource source, bool copy)
		{
			// ImportData may replace this info set, but it must exist first because ImportData
			// reads this.Schema and this.SchemaElementName when copying.
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			
			// Schema is taken from the source after import, so source must also implement
			// IProvidesSchema or the cast throws InvalidCastException.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
			
		}
		
		/// <summary>
		/// Returns all fields that have changed from when they were loaded to when this method is called.  This is not the same as                 those fields flagged by ChangeStatus.
		/// </summary>
		/// <returns></returns>
		public DocumentsVersion GetChanges()
		{
			// The result is built from schema and element only, so it holds no field values until
			// the loop below copies the changed ones.
			DocumentsVersion m = new DocumentsVersion(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			
			m.ChangesOnly = true;
			
			// An unchanged instance yields an empty change record that still carries ChangesOnly,
			// rather than null.
			if (this.ChangeStatus == ZenriNex.ChangeStatus.Unchanged)
			{
				return m;
			}
			
			// ChangeStatus can be Changed without a changed-field table, for example when set
			// directly; the record then stays empty.
			if (this.storage.Contains(ChangedFieldsID))
			{
				Hashtable cFields = (Hashtable)this.storage[ChangedFieldsID];
				// Only fields listed by ChangedField are copied, so a value written straight into
				// storage without ChangedField is left out.
				foreach (String key in cFields.Keys)
				{
					m.storage[key] = this.storage[key];
				}
				return m;
			}
			return m;
		}
		
		/// <summary>
		/// Returns an enumeration indicating which fields have changed for this instance.
		/// It also contains an indicator of whether the object itself is marked for update.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// A missing status entry is read as Unchanged, so freshly created or imported data
				// counts as unchanged until a setter runs.
				if (!this.storage.Contains("___ChangeStatus"))
				{
					return ChangeStatus.Unchanged;
				}
				return (ZenriNex.ChangeStatus)this.storage["___ChangeStatus"];
			}
			set
			{
				this.storage["___ChangeStatus"] = value;
			}
		}
		
		IQueryEngineHost host;
		/// <summary>
		/// Used internally as part of the infrastructure.  Should not be used externally.  To export the values of the object, use GetChanges()             and then call ExportData on the result.
		/// </summary>
        /// <returns>An IDataSource object that represents the state of the current instance</returns>
		IDataSource ISupportsSaxda.ExportData()
		{
			return this.ExportData();
		}
		
		///<overloads>Determines whether the specified field has been initialized.</overloads>
		///<summary>Determines whether the specified field has been initialized.</summary>
		///<param name="fieldName">the field key - for example - "FirstName".  These should be taken from the Fields object (for example                Fields.FirstName - for strong typeing</param>
		///<returns>True if field initialized, otherwise false.</returns>
		public bool IsPresent(DocumentsVersion.BaseField field)
		{
			return this.IsPresent((string)field);
		}
		
		///<overloads>Determines whether the specified field has been initialized.</overloads>
		///<summary>Determines whether the specified field has been initialized.</summary>
		///<param name="fieldName">the field key - for example - "FirstName".  These should be taken from the Fields object (for example                Fields.FirstName - for strong typeing</param>
		///<returns>True if field initialized, otherwise false.</returns>
		public bool IsPresent(string fieldName)
		{
			// This reflects only fields seen non-null during ImportData; assigning a property
			// afterwards does not add the field here.
			return this.initializedFields.Contains(fieldName);
		}
		
		/// <summary>
		/// Returns an instance of the Celium complex type that represents DocumentsVersion
		/// </summary>
		/// <returns>A instance of the celium member that represents objects of type DocumentsVersion</returns>
		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DocumentsVersion");
		}
		/// <summary>
		/// Returns an instance of the element definition for the field.  To find GetCType() must be called.
		/// </summary>
		/// <returns>A Schema.ElementField instance</returns>
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("DocumentsVersion").FindField(fieldName);
		}
		/// <summary>
		/// Used to import data sourced from an RDO into this instance.
		/// </summary>
		/// <param name="data">If copyData is true, data must be an IDataSourceNode, otherwise it must be an XmlInfoSet</param>
		public override void ImportData(IDataSource data, bool copyData)
		{
			// Both branches require a node; a sequence or other source fails here even when
			// copyData is false.
			if (!(data is IDataSourceNode))
			{
				throw new InvalidCastException();
			}
			
			if (copyData)
			{
				// The copy gets this instance's schema and element name, so they must already be
				// set on storage before ImportData is called with copyData true.
				XmlInfoSet xm = new XmlInfoSet();
				xm.Schema = this.Schema;
				xm.SchemaElementName = this.SchemaElementName;
				
				// The changed-field key is passed on, presumably so the copy keeps the
				// change-tracking table the copy parameter is said to preserve.
				xm.ImportData(data as IDataSourceNode, ChangedFieldsID);
				
				this.storage = xm;
			}
			else
			{
				// Without copying, this instance shares the caller's info set, so later property
				// writes also change the source data.
				this.storage = (XmlInfoSet)data;
			}
			
			// Presence is judged from the source's own schema element, not from this instance's,
			// and data must implement IProvidesSchema.
			Schema.ComplexType cType = ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
			// initializedFields is only ever added to, so a second import keeps fields marked
			// present from the first one.
			foreach(Schema.ElementField curField in cType.Fields.Values)
			{
				if (data.GetChildData(curField.Name) != null)
				{
					this.initializedFields[curField.Name] = true;
				}
			}
		}

        /// <summary>
        /// Gets or Sets the schema  in use by this instance.
        /// </summary>
		public override Schema Schema
		{
			get
			{
				return this.storage.Schema;
			}
			set
			{
				storage.Schema = value;
			}
		}
		
        /// <summary>
        /// Gets or Sets the schema element in use by this instance.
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
		/// Used internally to track the fact that a field has been changed and should thus be updated.
		/// </summary>
		/// <param name="fieldName">The name of the field that has been changed.</param>
		public override void ChangedField(string fieldName)
		{
			// Any field write marks the whole object Changed, overwriting New or Deleted set by a
			// sequence.
			this.ChangeStatus = ChangeStatus.Changed;
			// The table is created lazily on first change; both null and DBNull count as absent
			// because imported storage may hold either.
			if (this.storage[ChangedFieldsID] == DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new Hashtable();
			}
			
			Hashtable cFields = (Hashtable)this.storage[ChangedFieldsID];
			// Repeated writes to the same field just set the same key again, so each field is
			// listed once.
			cFields[fieldName] = true;
		}
		
		
        /// <summary>
        /// Returns the DocumentsVersionTypeServices object, that exposes services and features based on the current object
        /// </summary>
        /// <returns>A DocumentsVersionTypeServices object</returns>
		public DocumentsVersionTypeServices Services(IApplicationRepository app)
		{
			return new DocumentsVersionTypeServices(app.Host);
		}
        /// <summary>
        /// Every getter maps null and DBNull to a default (0.0, Utility.NullDate, "" or null), so
        /// an unset field cannot be told from one set to the default value; use IsPresent or
        /// GetChanges for that.
        /// </summary>
        public double VersionNumber
		{
			get
			{
				if (this.storage["VersionNumber"] == null ||                         this.storage["VersionNumber"] == DBNull.Value)
				{
					return (double)0.0;
				}
				return (double)this.storage["VersionNumber"];
			}
			// Every setter records the change even when the new value equals the old one, so
			// GetChanges will include it.
			set
			{   
				this.storage["VersionNumber"] = value;
				this.ChangedField("VersionNumber");
			}
		}
		public DateTime DateCheckedOut
		{
			get
			{
				if (this.storage["DateCheckedOut"] == null ||                         this.storage["DateCheckedOut"] == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)this.storage["DateCheckedOut"];
			}
			set
			{   
				this.storage["DateCheckedOut"] = value;
				this.ChangedField("DateCheckedOut");
			}
		}
		public DateTime DateCheckedIn
		{
			get
			{
				if (this.storage["DateCheckedIn"] == null ||                         this.storage["DateCheckedIn"] == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)this.storage["DateCheckedIn"];
			}
			set
			{   
				this.storage["DateCheckedIn"] = value;
				this.ChangedField("DateCheckedIn");
			}
		}
		public string ChangesMadeBy
		{
			get
			{
				if (this.storage["ChangesMadeBy"] == null ||                         this.storage["ChangesMadeBy"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["ChangesMadeBy"];
			}
			set
			{   
				this.storage["ChangesMadeBy"] = value;
				this.ChangedField("ChangesMadeBy");
			}
		}
		public string Comments
		{
			get
			{
				if (this.storage["Comments"] == null ||                         this.storage["Comments"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["Comments"];
			}
			set
			{   
				this.storage["Comments"] = value;
				this.ChangedField("Comments");
			}
		}
		public string Details
		{
			get
			{
				if (this.storage["Details"] == null ||                         this.storage["Details"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["Details"];
			}
			set
			{   
				this.storage["Details"] = value;
				this.ChangedField("Details");
			}
		}
		public string XmlData
		{
			get
			{
				if (this.storage["XmlData"] == null ||                         this.storage["XmlData"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["XmlData"];
			}
			set
			{   
				this.storage["XmlData"] = value;
				this.ChangedField("XmlData");
			}
		}
		public string FileName1
		{
			get
			{
				if (this.storage["FileName1"] == null ||                         this.storage["FileName1"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["FileName1"];
			}
			set
			{   
				this.storage["FileName1"] = value;
				this.ChangedField("FileName1");
			}
		}
		/// <summary>
		/// The file properties return null when unset, unlike the string properties, which return
		/// "".
		/// </summary>
		public FileData File1
		{
			get
			{
				if (this.storage["File1"] == null ||                         this.storage["File1"] == DBNull.Value)
				{
					return null;
				}
				return (FileData)this.storage["File1"];
			}
			set
			{   
				this.storage["File1"] = value;
				this.ChangedField("File1");
			}
		}
		public string FileName2
		{
			get
			{
				if (this.storage["FileName2"] == null ||                         this.storage["FileName2"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["FileName2"];
			}
			set
			{   
				this.storage["FileName2"] = value;
				this.ChangedField("FileName2");
			}
		}
		public FileData File2
		{
			get
			{
				if (this.storage["File2"] == null ||                         this.storage["File2"] == DBNull.Value)
				{
					return null;
				}
				return (FileData)this.storage["File2"];
			}
			set
			{   
				this.storage["File2"] = value;
				this.ChangedField("File2");
			}
		}
		public string FileName3
		{
			get
			{
				if (this.storage["FileName3"] == null ||                         this.storage["FileName3"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["FileName3"];
			}
			set
			{   
				this.storage["FileName3"] = value;
				this.ChangedField("FileName3");
			}
		}
		public FileData File3
		{
			get
			{
				if (this.storage["File3"] == null ||                         this.storage["File3"] == DBNull.Value)
				{
					return null;
				}
				return (FileData)this.storage["File3"];
			}
			set
			{   
				this.storage["File3"] = value;
				this.ChangedField("File3");
			}
		}
		public string FileName4
		{
			get
			{
				if (this.storage["FileName4"] == null ||                         this.storage["FileName4"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["FileName4"];
			}
			set
			{   
				this.storage["FileName4"] = value;
				this.ChangedField("FileName4");
			}
		}
		public FileData File4
		{
			get
			{
				if (this.storage["File4"] == null ||                         this.storage["File4"] == DBNull.Value)
				{
					return null;
				}
				return (FileData)this.storage["File4"];
			}
			set
			{   
				this.storage["File4"] = value;
				this.ChangedField("File4");
			}
		}
		public string FileName5
		{
			get
			{
				if (this.storage["FileName5"] == null ||                         this.storage["FileName5"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["FileName5"];
			}
			set
			{   
				this.storage["FileName5"] = value;
				this.ChangedField("FileName5");
			}
		}
		public FileData File5
		{
			get
			{
				if (this.storage["File5"] == null ||                         this.storage["File5"] == DBNull.Value)
				{
					return null;
				}
				return (FileData)this.storage["File5"];
			}
			set
			{   
				this.storage["File5"] = value;
				this.ChangedField("File5");
			}
		}
		public string _CreatedBy
		{
			get
			{
				if (this.storage["_CreatedBy"] == null ||                         this.storage["_CreatedBy"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["_CreatedBy"];
			}
			set
			{   
				this.storage["_CreatedBy"] = value;
				this.ChangedField("_CreatedBy");
			}
		}
		public DateTime _CreatedDate
		{
			get
			{
				if (this.storage["_CreatedDate"] == null ||                         this.storage["_CreatedDate"] == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)this.storage["_CreatedDate"];
			}
			set
			{   
				this.storage["_CreatedDate"] = value;
				this.ChangedField("_CreatedDate");
			}
		}
		public string _ModifiedBy
		{
			get
			{
				if (this.storage["_ModifiedBy"] == null ||                         this.storage["_ModifiedBy"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["_ModifiedBy"];
			}
			set
			{   
				this.storage["_ModifiedBy"] = value;
				this.ChangedField("_ModifiedBy");
			}
		}
		public DateTime _ModifiedDate
		{
			get
			{
				if (this.storage["_ModifiedDate"] == null ||                         this.storage["_ModifiedDate"] == DBNull.Value)
				{
					return Utility.NullDate;
				}
				return (DateTime)this.storage["_ModifiedDate"];
			}
			set
			{   
				this.storage["_ModifiedDate"] = value;
				this.ChangedField("_ModifiedDate");
			}
		}
		public string ID
		{
			get
			{
				if (this.storage["ID"] == null ||                         this.storage["ID"] == DBNull.Value)
				{
					return "";
				}
				return (string)this.storage["ID"];
			}
			set
			{   
				this.storage["ID"] = value;
				this.ChangedField("ID");
			}
		}
		void ISupportsSaxda.ImportData(IDataSource data)
		{
			this.ImportData(data);
		}
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// These static instances hold the exact storage keys used by the properties; the name
			/// passed in must match the property's storage key.
			/// </summary>
			public static VersionNumberField VersionNumber = new VersionNumberField("VersionNumber");
			public static DateCheckedOutField DateCheckedOut = new DateCheckedOutField("DateCheckedOut");
			public static DateCheckedInField DateCheckedIn = new DateCheckedInField("DateCheckedIn");
			public static ChangesMadeByField ChangesMadeBy = new ChangesMadeByField("ChangesMadeBy");
			public static CommentsField Comments = new CommentsField("Comments");
			public static DetailsField Details = new DetailsField("Details");
			public static XmlDataField XmlData = new XmlDataField("XmlData");
			public static FileName1Field FileName1 = new FileName1Field("FileName1");
			public static File1Field File1 = new File1Field("File1");
			public static FileName2Field FileName2 = new FileName2Field("FileName2");
			public static File2Field File2 = new File2Field("File2");
			public static FileName3Field FileName3 = new FileName3Field("FileName3");
			public static File3Field File3 = new File3Field("File3");
			public static FileName4Field FileName4 = new FileName4Field("FileName4");
			public static File4Field File4 = new File4Field("File4");
			public static FileName5Field FileName5 = new FileName5Field("FileName5");
			public static File5Field File5 = new File5Field("File5");
			public static _CreatedByField _CreatedBy = new _CreatedByField("_CreatedBy");
			public static _CreatedDateField _CreatedDate = new _CreatedDateField("_CreatedDate");
			public static _ModifiedByField _ModifiedBy = new _ModifiedByField("_ModifiedBy");
			public static _ModifiedDateField _ModifiedDate = new _ModifiedDateField("_ModifiedDate");
			public static IDField ID = new IDField("ID");
		}
		/// <summary>
		/// Predicate object type for use in predicate-based QE queries.
		/// </summary>
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		
		}
		/// <summary>
		/// Inherits from QuerySource.QueryRequestDetails.  Used to provide an instance to the QueryEngine to retrieve information regarding the predetermined request parameters.
		/// </summary>
		[CeliumGenerated]
		public class QueryRequest: QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Fields is treated as immutable: each call copies it into a list, appends, and stores
			/// a new array, so earlier array references are not altered.
			/// </summary>
			public void AddField(BaseField field, AggregateType aggType)
			{
				List<FieldReference> tmpFields;
				if (this.Fields == null)
				{
					tmpFields = new List<FieldReference>();
				}
				else
				{
					tmpFields = new List<FieldReference>(this.Fields);
				}
				
				FieldReference tf = new FieldReference((string)field);
				tf.AggregateType = aggType;
				tmpFields.Add(tf);
				
				this.Fields = tmpFields.ToArray();
			}
		}
		/// <summary>
		/// Instance class for manipulating predicates in the QueryEngine.
		/// </summary>
		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// Numeric values are written without quotes, e.g. VersionNumber(2.5) gives the text
			/// "VersionNumber =2.5" under an English culture.
			/// </summary>
			public static Predicate VersionNumber(double val)
			{
				string s = "";
				Predicate lp = new Predicate();
				// val.ToString() uses the current culture, so the decimal separator in the
				// predicate text depends on the thread's culture.
				lp.Text = "VersionNumber =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate DateCheckedOut(DateTime val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				// Dates are wrapped in double quotes and formatted with the current culture, e.g.
				// DateCheckedOut =\"...\".
				lp.Text = "DateCheckedOut =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate DateCheckedIn(DateTime val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "DateCheckedIn =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate ChangesMadeBy(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				// A null val throws NullReferenceException here; a quote inside val is not escaped
				// and ends the quoted text early.
				lp.Text = "ChangesMadeBy =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate Comments(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "Comments =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate Details(string val)
			{
				// Details, unlike the other string fields, is written without quotes around the
				// value.
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "Details =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate XmlData(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "XmlData =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate FileName1(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "FileName1 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate File1(FileData val)
			{
				// FileData values are written unquoted using whatever FileData.ToString returns.
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "File1 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate FileName2(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "FileName2 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate File2(FileData val)
			{
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "File2 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate FileName3(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "FileName3 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate File3(FileData val)
			{
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "File3 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate FileName4(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "FileName4 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate File4(FileData val)
			{
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "File4 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate FileName5(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "FileName5 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate File5(FileData val)
			{
				string s = "";
				Predicate lp = new Predicate();
				lp.Text = "File5 =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate _CreatedBy(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "_CreatedBy =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate _CreatedDate(DateTime val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "_CreatedDate =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate _ModifiedBy(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "_ModifiedBy =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate _ModifiedDate(DateTime val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "_ModifiedDate =" + s + val.ToString() + s;
				return lp;
			}
			public static Predicate ID(string val)
			{
				string s = "\"";
				Predicate lp = new Predicate();
				lp.Text = "ID =" + s + val.ToString() + s;
				return lp;
			}
		}
		/// <summary>
		/// Base class that all instance field classes inherit from.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// Implicit conversion lets any field object be passed where a storage key string is
			/// expected; a null field throws NullReferenceException.
			/// </summary>
			public static implicit operator string(BaseField bf)
			{
				return bf.field;
			}
		}
		[CeliumGenerated]
		public class VersionNumberField: BaseField
		{
			public VersionNumberField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class DateCheckedOutField: BaseField
		{
			public DateCheckedOutField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class DateCheckedInField: BaseField
		{
			public DateCheckedInField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class ChangesMadeByField: BaseField
		{
			public ChangesMadeByField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class CommentsField: BaseField
		{
			public CommentsField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class DetailsField: BaseField
		{
			public DetailsField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class XmlDataField: BaseField
		{
			public XmlDataField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class FileName1Field: BaseField
		{
			public FileName1Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class File1Field: BaseField
		{
			public File1Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class FileName2Field: BaseField
		{
			public FileName2Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class File2Field: BaseField
		{
			public File2Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class FileName3Field: BaseField
		{
			public FileName3Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class File3Field: BaseField
		{
			public File3Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class FileName4Field: BaseField
		{
			public FileName4Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class File4Field: BaseField
		{
			public File4Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class FileName5Field: BaseField
		{
			public FileName5Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class File5Field: BaseField
		{
			public File5Field(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class _CreatedByField: BaseField
		{
			public _CreatedByField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class _CreatedDateField: BaseField
		{
			public _CreatedDateField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class _ModifiedByField: BaseField
		{
			public _ModifiedByField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class _ModifiedDateField: BaseField
		{
			public _ModifiedDateField(string a): base(a)
			{}
		}
		[CeliumGenerated]
		public class IDField: BaseField
		{
			public IDField(string a): base(a)
			{}
		}

		/// <summary>
		/// Keyed by field name; filled only by ImportData and read by IsPresent.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		/// <summary>
		/// Flag to indicate this instance is a change record only, not a complete instance
		/// </summary>
		public bool ChangesOnly;
	}
}
