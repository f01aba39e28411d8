/*
 * Wraps an XmlInfoSet as a typed node with five complex-valued properties, each read and written
 * under its own key in that storage. Every property setter exports the assigned value into storage
 * and calls ChangedField, which sets the change status and adds the field name to a table kept in
 * the same storage under a reserved key; GetChanges later copies only the listed fields into a
 * fresh instance. ImportData either copies or adopts a source infoset and marks which schema
 * fields arrived with data, which IsPresent then reports. The static Fields members give BaseField
 * names for IsPresent and QueryRequest.AddField.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using ZenriNex;
using BribeNia.AlleRix.Interfaces;

namespace BribeNia.AlleRix.Schema
{
	[XmlType(TypeName="Database",Namespace="d34362a5-33d0-40ba-8bc8-9cae20de76e1")][CeliumGenerated]
	public class Database : BaseNode, IProvidesSchema, ISupportsSaxda, IDatabase
	{
		/// <summary>
		/// Reserved storage key for the table of changed field names; ImportData passes it along
		/// and GetChanges reads it.
		/// </summary>
		private const string	ChangedFieldsID = "___ChangedFields";

		public bool ChangesOnly = false;

		/// <summary>
		/// Looks up the schema on the repository's host by a fixed id; only this constructor sets
		/// host and App.
		/// </summary>
		public Database(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			Schema = host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1");
			SchemaElementName = "Database";
			App = app;
		}

		public Database (ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			Schema = schema;
			SchemaElementName = ctype.Name;
		}

		// This constructor is necessary for the XMLSerializer since it can't handle the above
		// Make sure that it is never called otherwises using it will result in a default, completely useless
		// ZenriNex.Schema object.
		public Database(){}

		public Database(IDataSource source) : this(source, true) {}

		public Database(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			ImportData(source, copy);
			// Schema and element name are read from the source after the import, and land on
			// whichever storage ImportData installed.
			Schema = ((IProvidesSchema)source).Schema;
			SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		/// <summary>
		/// Example: after setting Users once, the table holds Users, so the result carries only the
		/// Users value; the table and change status are not copied, so the result reports
		/// NoChanges.
		/// </summary>
		public Database GetChanges()
		{
			Database result = new Database(Schema, Schema.FindElement(SchemaElementName));
			result.ChangesOnly = true;
			if (ChangeStatus != ChangeStatus.NoChanges)
			{
				if (storage.Contains(ChangedFieldsID))
				{
					Hashtable h = (Hashtable)storage[ChangedFieldsID];
					foreach (string field in h.Keys)
						result.storage[field] = storage[field];
					return result;
				}
				else
					return result;
			}
			return result;
		}

		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				// Status lives in storage, so it follows the infoset when storage is replaced;
				// absent means NoChanges.
				if (storage.Contains("___ChangeStatus"))
					return (ZenriNex.ChangeStatus)storage["___ChangeStatus"];
				else return ZenriNex.ChangeStatus.NoChanges;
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

		void ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
		{
			base.ImportData(data);
		}

		public bool IsPresent(BaseField field)
		{
			return IsPresent((string)field);
		}

		public bool IsPresent(string fieldName)
		{
			// Only ImportData fills initializedFields; property setters don't, so a field set but
			// never imported reports false.
			return initializedFields.Contains(fieldName);
		}

		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Database");
		}
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("d34362a5-33d0-40ba-8bc8-9cae20de76e1").FindElement("Database").FindField(fieldName);
		}
		
		override public void ImportData (IDataSource data, bool copyData)
		{
			// Only IDataSourceNode sources are accepted; anything else throws before storage is
			// touched.
			if (!(data is IDataSourceNode))
				throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet set = new XmlInfoSet();
				set.Schema = Schema;
				set.SchemaElementName = SchemaElementName;
				set.ImportData((IDataSourceNode)data, ChangedFieldsID);
				storage = set;
			}
			else
			{
				// Without copying, this object adopts the caller's infoset, so later writes change
				// that instance too; a source that isn't an XmlInfoSet fails the cast.
				storage = (XmlInfoSet)data;
			}
			// Marks each schema field that has non-null child data; the table is never cleared, so
			// marks from earlier imports stay.
			foreach (ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
				if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
		}

		private ZenriNex.IQueryEngineHost host = null;
		private Hashtable initializedFields = new Hashtable();

		public override ZenriNex.Schema Schema
		{
			get{return storage.Schema;}
			set{storage.Schema=value;}
		}
		public override string SchemaElementName
		{
			get{return storage.SchemaElementName;}
			set{storage.SchemaElementName = value;}
		}
		public override void ChangedField( string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Changed;
			// The change table is created lazily on the first change; repeated changes to one
			// field keep a single key.
			if (storage[ChangedFieldsID]==DBNull.Value || storage[ChangedFieldsID]==null)	storage[ChangedFieldsID] = new Hashtable();
			Hashtable h = (Hashtable)storage[ChangedFieldsID];
			h[fieldName] = true;

		}[CeliumGenerated]
		public class QueryRequest: ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BaseField field, AggregateType aggType)
			{
				// Each call copies the array into a list, appends one reference and stores a new
				// array; duplicates are not filtered.
				System.Collections.Generic.List<ZenriNex.FieldReference> list = (Fields==null)?new System.Collections.Generic.List<FieldReference>():(new System.Collections.Generic.List<FieldReference>(Fields));
				ZenriNex.FieldReference fieldRef = new FieldReference((string)field);
				fieldRef.AggregateType = aggType;
				list.Add(fieldRef);
				Fields = list.ToArray();
			}
		}

		#region Fields

		[CeliumGenerated]
		public class BaseField
		{
			string field;
			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Lets a BaseField stand in for its name string, as in IsPresent and FieldReference; a
			/// null BaseField throws NullReferenceException here.
			/// </summary>
			public static implicit operator string (BaseField bf)
			{
				return bf.field;
			}

		}


		public _Test _Test
		{
			get
			{
				Object obj = storage["_Test"];
				// Null and DBNull both read as null; otherwise a new wrapper is built over the
				// stored data without copying, on every call.
				if (obj!=null && obj!=System.DBNull.Value)
					return new _Test(obj as IDataSource, false);
				else return null;
			}
			set
			{
				// Assigning null stores null yet still records a change for the field.
				storage["_Test"] = (value==null)?null:((ISupportsSaxda)value).ExportData();
				ChangedField("_Test");
			}
		}[CeliumGenerated]
		public class _TestField:BaseField
		{
			public _TestField(string a) : base(a){}
		}
		public UserAreaSequence Users
		{
			get
			{
				Object obj = storage["Users"];
				if (obj!=null && obj!=System.DBNull.Value)
					return new UserAreaSequence(obj as IDataSource, false);
				else return null;
			}
			set
			{
				storage["Users"] = (value==null)?null:((ISupportsSaxda)value).ExportData();
				ChangedField("Users");
			}
		}[CeliumGenerated]
		public class UsersField:BaseField
		{
			public UsersField(string a) : base(a){}
		}
		public DBF_ReportHistory DBF_ReportHistory
		{
			get
			{
				Object obj = storage["DBF_ReportHistory"];
				if (obj!=null && obj!=System.DBNull.Value)
					return new DBF_ReportHistory(obj as IDataSource, false);
				else return null;
			}
			set
			{
				storage["DBF_ReportHistory"] = (value==null)?null:((ISupportsSaxda)value).ExportData();
				ChangedField("DBF_ReportHistory");
			}
		}[CeliumGenerated]
		public class DBF_ReportHistoryField:BaseField
		{
			public DBF_ReportHistoryField(string a) : base(a){}
		}
		public TagNavigatorSequence TagNavigator
		{
			get
			{
				Object obj = storage["TagNavigator"];
				if (obj!=null && obj!=System.DBNull.Value)
					return new TagNavigatorSequence(obj as IDataSource, false);
				else return null;
			}
			set
			{
				storage["TagNavigator"] = (value==null)?null:((ISupportsSaxda)value).ExportData();
				ChangedField("TagNavigator");
			}
		}[CeliumGenerated]
		public class TagNavigatorField:BaseField
		{
			public TagNavigatorField(string a) : base(a){}
		}
		public StandingData StandingData
		{
			get
			{
				Object obj = storage["StandingData"];
				if (obj!=null && obj!=System.DBNull.Value)
					return new StandingData(obj as IDataSource, false);
				else return null;
			}
			set
			{
				storage["StandingData"] = (value==null)?null:((ISupportsSaxda)value).ExportData();
				ChangedField("StandingData");
			}
		}[CeliumGenerated]
		public class StandingDataField:BaseField
		{
			public StandingDataField(string a) : base(a){}
		}[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}[CeliumGenerated]
		public class Pred
		{
		}[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Shared name objects for the five properties, used where a BaseField is wanted.
			/// </summary>
			public static _TestField _Test = new _TestField("_Test");
			public static UsersField Users = new UsersField("Users");
			public static DBF_ReportHistoryField DBF_ReportHistory = new DBF_ReportHistoryField("DBF_ReportHistory");
			public static TagNavigatorField TagNavigator = new TagNavigatorField("TagNavigator");
			public static StandingDataField StandingData = new StandingDataField("StandingData");
		}
		#endregion
	}
}
