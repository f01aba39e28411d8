/*
 * Holds one record with Name, DataType and ID values in an XmlInfoSet and tracks which of them
 * were changed. Each property setter writes its value into storage and calls ChangedField, which
 * marks the record Modified and adds the field name to a hashtable kept in the same storage under
 * a reserved key. GetChanges then copies just those keys into a fresh record flagged ChangesOnly.
 * ImportData either copies or adopts a data source and records which schema fields it held, which
 * IsPresent reports.
 */
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Windows;
	using ZenriNex;

	using static BribeNia.DbFramework.Schema.Interfaces;

	//##### BL Type - Normal  ####
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLFieldDefinitionAddSubField")]
	public class BLFieldDefinitionAddSubField : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__FieldDefinitionAddSubField
	{
		/// <summary>
		/// Reserved storage key for the hashtable of changed field names; it shares storage with
		/// ordinary field values, so a schema field with this name would collide with it.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private IQueryEngineHost host;

		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are set, because both properties
		/// write straight into it.
		/// </summary>
		public BLFieldDefinitionAddSubField(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BLFieldDefinitionAddSubField";
			App = app;
		}
        
		public BLFieldDefinitionAddSubField(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BLFieldDefinitionAddSubField()
		{
		}

		public BLFieldDefinitionAddSubField(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Schema and element name are taken from the source after the import, because ImportData
		/// replaces storage and these setters write into whatever storage is current then.
		/// </summary>
		public BLFieldDefinitionAddSubField(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema) source).Schema;
			this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}

		/// <summary>
		/// Example: after Name = "x" the change table holds "Name", so the result stores only Name
		/// = "x", and DataType and ID stay absent. An Unchanged record, or one with no change
		/// table, yields an empty record. The result's own ChangeStatus is not copied, so it reads
		/// as Unchanged.
		/// </summary>
		public BLFieldDefinitionAddSubField GetChanges()
		{
			BLFieldDefinitionAddSubField newGuy = new BLFieldDefinitionAddSubField(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			newGuy.ChangesOnly = true;

			if (this.ChangeStatus == ChangeStatus.Unchanged)
			{
				return newGuy;
			}

			if (storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable chFlds = (System.Collections.Hashtable) storage[ChangedFieldsID];

				foreach (string key in chFlds.Keys)
				{
					newGuy.storage[key] = this.storage[key];
				}
				return newGuy;
			}
			else
				return newGuy;
		}

		public ChangeStatus ChangeStatus
		{
			// A record with no status entry reports Unchanged.
			get { return !storage.Contains("___ChangeStatus") ? ChangeStatus.Unchanged : (ChangeStatus) storage["___ChangeStatus"]; }
			set { storage["___ChangeStatus"] = value; }
		}

		#region ISupportsSaxda Members

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}

		#endregion
		/// <summary>
		/// Names of schema fields found with data during ImportData; property setters do not add to
		/// it, so a value assigned in code is not reported by IsPresent.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
		
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string) field);
		}

		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
        

		public static Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLFieldDefinitionAddSubField");
		}
        
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLFieldDefinitionAddSubField").FindField(fieldName);
		}
        
		/// <summary>
		/// Only node sources are accepted; anything else throws InvalidCastException. With copyData
		/// the values go into a new XmlInfoSet bound to this record's current schema. Without it
		/// the source itself becomes storage, so later edits write into the source, and a source
		/// that is not an XmlInfoSet fails the cast.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (!(data is IDataSourceNode)) throw new InvalidCastException();
			if (copyData)
			{
				XmlInfoSet xis = new XmlInfoSet();
				xis.Schema = this.Schema;
                xis.SchemaElementName = this.SchemaElementName;
                xis.ImportData(data as IDataSourceNode, ChangedFieldsID);
                storage = xis;
			}
			else
                storage = (XmlInfoSet) data;
            // Flags each field declared for the source's element for which the source returns
            // non-null child data.
            foreach(Schema.ElementField fld in ((IProvidesSchema) data).Schema.FindElement(((IProvidesSchema) data).SchemaElementName).Fields.Values)
            {
                if(data.GetChildData(fld.Name) != null)
                {
                    this.initializedFields[fld.Name] = true;
                }
            }
		}
		
		public override Schema Schema
		{
			get { return storage.Schema; }
			set { storage.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return storage.SchemaElementName; }
			set { storage.SchemaElementName = value; }
		}

		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;

			// The change table is created on the first change; null and DBNull both count as
			// absent.
			if (storage[ChangedFieldsID] == DBNull.Value || storage[ChangedFieldsID] == null)
			{
				storage[ChangedFieldsID] = new Hashtable();
			}

			Hashtable chHash = (Hashtable) storage[ChangedFieldsID];
			chHash[fieldName] = true;
		}

		public BLFieldDefinitionAddSubFieldTypeServices Services(IApplicationRepository app)
		{
			return new BLFieldDefinitionAddSubFieldTypeServices(app.Host);
		}
		public string Name
		{
			get
			{
				object obj = storage["Name"];
				// Missing or DBNull values read as an empty string, never null.
				return (obj == null || obj == DBNull.Value) ? "" : (string) obj;
			}
			set
			{
				storage["Name"] = value;
                this.ChangedField("Name");
			}
		}

		public DataTypes DataType
		{
			get
			{
				object obj = storage["DataType"];
				// The value is stored as the member's name, so setting ShortString stores
				// "ShortString". A missing value reads as ShortString, and a stored name that is
				// not a DataTypes member makes Enum.Parse throw ArgumentException.
				return (obj == null || obj == DBNull.Value) ? DataTypes.ShortString : (DataTypes) Enum.Parse(typeof(DataTypes), obj.ToString());
			}
			set
			{
				storage["DataType"] = value.ToString();
                this.ChangedField("DataType");
			}
		}

		public string ID
		{
			get
			{
				object obj = storage["ID"];
				return (obj == null || obj == DBNull.Value) ? "" : (string) obj;
			}
			set
			{
				storage["ID"] = value;
                this.ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			base.ImportData(data);
		}

		[CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Copies the current Fields array, appends one reference carrying the aggregate type,
			/// and stores a new array back; a null Fields starts empty. Example: with two fields
			/// present, the call leaves three, with the new one last.
			/// </summary>
			public void AddField(BLFieldDefinitionAddSubField.BaseField field, AggregateType aggType)
			{
                List<ZenriNex.FieldReference> flds = Fields == null ? new List<FieldReference>() : new List<FieldReference>(Fields);
                ZenriNex.FieldReference fref = new ZenriNex.FieldReference((string) field);
	            fref.AggregateType = aggType;
	            flds.Add(fref);
	            Fields = flds.ToArray();
			}
		}

		#region "Base Fields"
		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}

			/// <summary>
			/// Yields the text the token was built with, which the properties use as their storage
			/// key; converting a null token throws NullReferenceException.
			/// </summary>
			public static implicit operator string(BLFieldDefinitionAddSubField.BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class NameField : BaseField
		{
			public NameField(string field) : base(field) { }
		}

		[CeliumGenerated]
		public class DataTypeField : BaseField
		{
			public DataTypeField(string field) : base(field) { }
		}

		[CeliumGenerated]
		public class IDField : BaseField
		{
			public IDField(string field) : base(field) { }
		}
		#endregion

		#region "Predicates and filtered methods"
		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			/// <summary>
			/// For val "abc" the Text is Name ="abc"; a null val throws NullReferenceException at
			/// ToString.
			/// </summary>
			public static BLFieldDefinitionAddSubField.Predicate Name(string  val)
			{
				string txt="";
				string sqlQuote = "\""; // change this if necessary
				txt = "Name =" + sqlQuote + val.ToString() + sqlQuote;
				BLFieldDefinitionAddSubField.Predicate pred =  new BLFieldDefinitionAddSubField.Predicate();
				pred.Text = txt;
				return pred;
			}
	        
			public static BLFieldDefinitionAddSubField.Predicate DataType(string  val)
			{
				string txt="";
				string sqlQuote = "\""; // change this if necessary
				txt = "DataType =" + sqlQuote + val.ToString() + sqlQuote;
				BLFieldDefinitionAddSubField.Predicate pred =  new BLFieldDefinitionAddSubField.Predicate();
				pred.Text = txt;
				return pred;
			}
	        
			public static BLFieldDefinitionAddSubField.Predicate ID(string  val)
			{
				string txt="";
				string sqlQuote = "\""; // change this if necessary
				txt = "ID =" + sqlQuote + val.ToString() + sqlQuote;
				BLFieldDefinitionAddSubField.Predicate pred =  new BLFieldDefinitionAddSubField.Predicate();
				pred.Text = txt;
				return pred;
			}
		}

	    #endregion

	    #region "Static fields"
		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Each token's text equals the storage key its property uses, so Fields.Name converts
			/// to "Name".
			/// </summary>
			public static BLFieldDefinitionAddSubField.NameField Name = new BLFieldDefinitionAddSubField.NameField("Name");
			public static BLFieldDefinitionAddSubField.DataTypeField DataType = new BLFieldDefinitionAddSubField.DataTypeField("DataType");
			public static BLFieldDefinitionAddSubField.IDField ID = new BLFieldDefinitionAddSubField.IDField("ID");

		}
	    #endregion
    }
}
