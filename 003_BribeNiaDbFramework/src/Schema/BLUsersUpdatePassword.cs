/*
 * Provides a typed record holding a new password and an ID, plus an ordered collection of such
 * records, both backed by XML storage. The sequence wraps an XmlSequence and stamps each item's
 * ChangeStatus as New, Modified or Deleted when it is added, inserted, replaced or removed. It
 * passes item data across as exported nodes. Its GetChanges copies each node into a record, skips
 * those still Unchanged and collects each record's changed-fields-only copy. The record keeps its
 * values and a table of changed field names in one XmlInfoSet, filled by its property setters
 * through ChangedField.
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
	
	//##### BL Type - Service  ####
	[ZenriNex.CeliumGeneratedAttribute]
	public class BLUsersUpdatePasswordTypeServices
	{
		private IQueryEngineHost host;
		/// <summary>
		/// Returns a new instance on each call; nothing is cached.
		/// </summary>
		public static BLUsersUpdatePasswordTypeServices Instance(AppObjects app)
		{
			return new BLUsersUpdatePasswordTypeServices(app.Host);
		}

		public BLUsersUpdatePasswordTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}

	//##### BL Type -  Sequence  ####
	[ZenriNex.CeliumGeneratedAttribute]
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLUsersUpdatePassword")]
	public class BLUsersUpdatePasswordSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// Node store behind the collection; Count, the indexer, Add and the other members all act
		/// on it, and non-copying imports replace it with the caller's own sequence.
		/// </summary>
		private XmlSequence sequence;
		public bool ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null rather than to an empty sequence.
		/// </summary>
		public static implicit operator BLUsersUpdatePasswordSequence(Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			BLUsersUpdatePasswordSequence nl = new BLUsersUpdatePasswordSequence();
			nl.AddArray(arr);
			return nl;
		}

		public override XmlSequence GetSequence()
		{
			return sequence;
		}

		public override Type GetNodeType()
		{
			return typeof(BLUsersUpdatePassword);
		}

		/// <summary>
		/// Binds schema and element name through the repository host; the parameterless constructor
		/// leaves them unset.
		/// </summary>
		public BLUsersUpdatePasswordSequence(IApplicationRepository app)
		{
			sequence = new XmlSequence();
			IQueryEngineHost host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BLUsersUpdatePassword";
		}

		public BLUsersUpdatePasswordSequence()
		{
			sequence = new XmlSequence();
		}

		public BLUsersUpdatePasswordSequence(IDataSourceSequence seq)
		{
			sequence = new XmlSequence((ICollection) seq);
		}
		public BLUsersUpdatePasswordSequence(IDataSource source)
			: this(source, true)
		{
		}
		/// <summary>
		/// No store is created here; ImportData assigns it.
		/// </summary>
		public BLUsersUpdatePasswordSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}

		public new void Sort(bool ascDesc, BLUsersUpdatePassword.BaseField field)
		{
			this.Sort(ascDesc, (string) field);
		}
		public int Count
		{
			get
			{
				return sequence.Count;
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
		/// A single node is first wrapped in a one-item sequence so both shapes take the same path.
		/// Copying imports into a fresh XmlSequence. Without copying, the argument itself becomes
		/// the store, and the cast throws InvalidCastException if it is not an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
				data = new XmlSequence(false, new object[] { data });
			if (copy)
			{
				if (!(data is IDataSourceSequence)) throw new InvalidCastException();
				XmlSequence nseq = new XmlSequence(false);
				nseq.ImportData(data as IDataSourceSequence);
				sequence = nseq;
			}
			else
				sequence = (XmlSequence) data;
		}
		#endregion
		public override Schema Schema
		{
			get { return sequence.Schema; }
			set { sequence.Schema = value; }
		}

		public override string SchemaElementName
		{
			get { return sequence.SchemaElementName; }
			set { sequence.SchemaElementName = value; }
		}

		//one based
		public BLUsersUpdatePassword this[int index]
		{
			// Index 1 reads position 0 of the store. The item is wrapped without copying, so its
			// storage is the stored node itself, and property changes made through it land in the
			// sequence.
			get
			{
				BLUsersUpdatePassword itm = new BLUsersUpdatePassword(sequence[index-1] as IDataSource, false);
				return itm;
			}
			set
			{
				// The status is written before export, so the stored node carries Modified.
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index-1] = value.ExportData();
			}
		}

		public void Add(BLUsersUpdatePassword item)
		{
			item.ChangeStatus = ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		public BLUsersUpdatePassword Find(BLUsersUpdatePassword.BaseField field, object val)
		{
			// Returns null when no node matches; a match is wrapped without copying, as in the
			// indexer.
			IDataSourceNode itm = sequence.Find(field, val) as IDataSourceNode;

			if (itm == null) return null;

			return new BLUsersUpdatePassword(itm, false);
		}

		public void Insert(int position, BLUsersUpdatePassword item)
		{
			item.ChangeStatus = ChangeStatus.New;
			// Unlike the indexer's index, position is passed on without subtracting one.
			sequence.Insert(position, item.ExportData());
		}

		public void Remove(BLUsersUpdatePassword item)
		{
			// Deleted is written to the item before its node is removed; GetChanges walks only
			// nodes still in the store, so removed items are not among its results.
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BLUsersUpdatePassword item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each node is copied into a record, so reading its status leaves the store untouched.
		/// Unchanged records are skipped, and each remaining changed-fields copy goes through Add,
		/// which stamps it New whatever its original status. Example: in three stored items where
		/// only the second had NewPassword set, the result holds one item with just NewPassword.
		/// </summary>
		public BLUsersUpdatePasswordSequence GetChanges()
		{
			BLUsersUpdatePasswordSequence newGuy = new BLUsersUpdatePasswordSequence();
			newGuy.ChangesOnly = true;
			foreach (IDataSourceNode node in sequence)
			{
				BLUsersUpdatePassword itm = new BLUsersUpdatePassword(node);

				if (itm.ChangeStatus != ChangeStatus.Unchanged)
				{
					newGuy.Add(itm.GetChanges());
				}
			}
			return newGuy;
		}
	}

	//##### BL Type - Normal  ####
	[System.Xml.Serialization.XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="BLUsersUpdatePassword")]
	[ZenriNex.CeliumGeneratedAttribute]
	public class BLUsersUpdatePassword : BaseNode, IProvidesSchema, ISupportsSaxda, IBLUsersUpdatePassword
	{
		/// <summary>
		/// Reserved key for the changed-field hashtable, stored beside the field values.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly;
		private IQueryEngineHost host;

		public BLUsersUpdatePassword(IApplicationRepository app)
		{
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BLUsersUpdatePassword";
			App = app;
		}
        
		public BLUsersUpdatePassword(Schema schema, Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BLUsersUpdatePassword()
		{
		}

		public BLUsersUpdatePassword(IDataSource source)
			: this(source, true)
		{
		}

		/// <summary>
		/// Schema and element name are applied after ImportData, because the import replaces
		/// storage and these setters write into the current storage.
		/// </summary>
		public BLUsersUpdatePassword(IDataSource source, bool copy)
		{
			storage = new XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema) source).Schema;
			this.SchemaElementName = ((IProvidesSchema) source).SchemaElementName;
		}

		/// <summary>
		/// An Unchanged record, or one with no change table, yields an empty record; otherwise only
		/// keys listed in the change table are copied, and the copy's own ChangeStatus reads
		/// Unchanged.
		/// </summary>
		public BLUsersUpdatePassword GetChanges()
		{
			BLUsersUpdatePassword newGuy = new BLUsersUpdatePassword(this.Schema, this.Schema.FindElement(this.SchemaElementName));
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
		/// Filled only by ImportData for fields that held data; setters leave it alone, so
		/// IsPresent does not report values assigned in code.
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
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLUsersUpdatePassword");
		}
        
		public static Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BLUsersUpdatePassword").FindField(fieldName);
		}
        
		/// <summary>
		/// Non-node sources throw InvalidCastException. Copying imports into a new XmlInfoSet bound
		/// to this record's current schema; not copying adopts the source as storage, which must
		/// then be an XmlInfoSet.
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
            // Flags each declared field for which the source returns non-null child data.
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

		public BLUsersUpdatePasswordTypeServices Services(IApplicationRepository app)
		{
			return new BLUsersUpdatePasswordTypeServices(app.Host);
		}
		public string NewPassword
		{
			get
			{
				object obj = storage["NewPassword"];
				// Missing or DBNull values read as an empty string.
				return (obj == null || obj == DBNull.Value) ? "" : (string) obj;
			}
			set
			{
				storage["NewPassword"] = value;
                this.ChangedField("NewPassword");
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
			public void AddField(BLUsersUpdatePassword.BaseField field, AggregateType aggType)
			{
                // Rebuilds the Fields array with one more reference appended; a null Fields starts
                // empty, so the first call yields a one-item array.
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
			/// Returns the token's text, which matches the property storage key; a null token
			/// throws NullReferenceException.
			/// </summary>
			public static implicit operator string(BLUsersUpdatePassword.BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class NewPasswordField : BaseField
		{
			public NewPasswordField(string field) : base(field) { }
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
			public static BLUsersUpdatePassword.Predicate NewPassword(string  val)
			{
				string txt="";
				string sqlQuote = "\""; // change this if necessary
				txt = "NewPassword =" + sqlQuote + val.ToString() + sqlQuote;
				BLUsersUpdatePassword.Predicate pred =  new BLUsersUpdatePassword.Predicate();
				pred.Text = txt;
				return pred;
			}
	        
			/// <summary>
			/// For val "7" the Text is ID ="7"; a null val throws NullReferenceException at
			/// ToString.
			/// </summary>
			public static BLUsersUpdatePassword.Predicate ID(string  val)
			{
				string txt="";
				string sqlQuote = "\""; // change this if necessary
				txt = "ID =" + sqlQuote + val.ToString() + sqlQuote;
				BLUsersUpdatePassword.Predicate pred =  new BLUsersUpdatePassword.Predicate();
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
			/// Token texts equal the storage keys used by the properties, so Fields.ID converts to
			/// "ID".
			/// </summary>
			public static BLUsersUpdatePassword.NewPasswordField NewPassword = new BLUsersUpdatePassword.NewPasswordField("NewPassword");
			public static BLUsersUpdatePassword.IDField ID = new BLUsersUpdatePassword.IDField("ID");

		}
	    #endregion
    }
}
