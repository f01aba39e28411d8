/*
 * Defines a record with NewPassword, ConfirmPassword and ID fields, and a one-based collection of
 * such records, both backed by ZenriNex storage found through the schema identifier used below. A
 * record keeps its values, its ChangeStatus and the set of edited field names together in one
 * XmlInfoSet, so this state follows the storage wherever it is shared or copied. The collection
 * stores raw nodes and creates a wrapper on every read; wrappers made with copy false share the
 * node, so property edits reach the collection directly. GetChanges on both types uses the
 * tracking data to produce records carrying only edited fields.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using ZenriNex;

	/// <summary>
	/// Collection that holds raw nodes in an XmlSequence and builds a BL__UsersUpdatePassword
	/// around one whenever it is read.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	[System.Xml.Serialization.XmlTypeAttribute("BL__UsersUpdatePassword", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class BL__UsersUpdatePasswordSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{

		/// <summary>
		/// Every member reads through to this sequence, and ImportData swaps in a new one.
		/// </summary>
		private XmlSequence sequence;

		/// <summary>
		/// GetChanges marks the collection it returns by setting this to true.
		/// </summary>
		public bool ChangesOnly = false;


		/// <summary>
		/// Null or zero-length arrays give null, not an empty collection; any other array is added
		/// through AddArray to a sequence with no schema.
		/// </summary>
		public static implicit operator BL__UsersUpdatePasswordSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			BL__UsersUpdatePasswordSequence seq = new BL__UsersUpdatePasswordSequence();
			seq.AddArray(arr);
			return seq;
		}

		
		public override XmlSequence GetSequence()
		{	
			return sequence; 
		}
		
		public override System.Type GetNodeType()
		{	
			return typeof(BL__UsersUpdatePassword); 
		}

		/// <summary>
		/// The sequence is created before Schema and SchemaElementName are assigned because those
		/// setters store into it.
		/// </summary>
		public BL__UsersUpdatePasswordSequence (IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = (app as IApplicationRepository).Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__UsersUpdatePassword";
		}

		public BL__UsersUpdatePasswordSequence() 
		{
			this.sequence = new XmlSequence();
		}

		public BL__UsersUpdatePasswordSequence(IDataSourceSequence seq)
		{	
			this.sequence = new XmlSequence(seq);
		}
		
		public BL__UsersUpdatePasswordSequence(IDataSource source)
			: this (source, true)
		{
		}

		/// <summary>
		/// Relies on ImportData to create the backing sequence; with copy false the caller's
		/// sequence is used as storage directly.
		/// </summary>
		public BL__UsersUpdatePasswordSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}
		
	
		/// <summary>
		/// Sends the flag and the field name to the base Sort as one object array, e.g. Sort(false,
		/// BL__UsersUpdatePassword.Fields.NewPassword) passes {false, "NewPassword"}.
		/// </summary>
		public void Sort(bool ascDesc, BL__UsersUpdatePassword.BaseField field)
		{
			base.Sort(new object[] {ascDesc, (string) field});
		}

		public int Count 
		{
            get 
            {
				return this.sequence.Count;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return this.sequence;
		}

		public override IDataSourceSequence ExportData()
		{
			return this.sequence;
		}

		public void ImportData(IDataSource data)
		{
			ImportData(data, true);
		}

		/// <summary>
		/// A lone node is wrapped in a one-element sequence first. Copy mode imports into a new
		/// XmlSequence and throws InvalidCastException for any non-sequence; otherwise the object
		/// is stored as is and must be an XmlSequence or the cast throws.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
            if (data is IDataSourceNode)
                data = new XmlSequence(false, new object[] { data });

			if (copy)
			{
				if (! (data is IDataSourceSequence))
				    throw new System.InvalidCastException();

				XmlSequence seq = new XmlSequence(false);
				seq.ImportData((data as IDataSourceSequence));
                this.sequence = seq;
			}
			else this.sequence = (XmlSequence)data;
		}

		public override Schema Schema
		{
			get	{	return this.sequence.Schema;	}
			set	{	this.sequence.Schema = value;	}
		}

		public override string SchemaElementName
		{
			get	{	return this.sequence.SchemaElementName;	}
			set	{	this.sequence.SchemaElementName = value;	}
		}

		/// <summary>
		/// Index 1 maps to sequence[0]. Reading wraps the node with copy false, so setting
		/// NewPassword on the returned record writes straight into the collection's node, which
		/// must be an XmlInfoSet. Assigning stamps the value Modified, then stores its exported
		/// data.
		/// </summary>
		public BL__UsersUpdatePassword this[int index] 
		{
			get 
			{	
				BL__UsersUpdatePassword item = new BL__UsersUpdatePassword(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set 
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// Stamps Added before ExportData, so the appended data already carries that status.
		/// </summary>
		public void Add(BL__UsersUpdatePassword item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

        /// <summary>
        /// A missing or non-node match gives null; a hit shares storage with the collection, as the
        /// indexer does.
        /// </summary>
        public BL__UsersUpdatePassword Find(BL__UsersUpdatePassword.BaseField field, object val)
        {
            IDataSourceNode ret = sequence.Find(field, val) as IDataSourceNode;
            if (ret == null) return null;
            return new BL__UsersUpdatePassword(ret, false);
        }
		
		/// <summary>
		/// The position goes to the sequence unchanged, without the minus one the indexer applies.
		/// </summary>
		public void Insert(int position, BL__UsersUpdatePassword item)
		{
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Stamped Deleted and then removed, so GetChanges does not see it afterwards.
		/// </summary>
		public void Remove(BL__UsersUpdatePassword item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__UsersUpdatePassword item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Each stored node is copied into a record, Unchanged ones are skipped, and the edited
		/// fields of the rest are added. Add stamps each added record Added regardless of the
		/// source status, and the result has no schema set.
		/// </summary>
		public BL__UsersUpdatePasswordSequence GetChanges()
		{
			BL__UsersUpdatePasswordSequence seq = new BL__UsersUpdatePasswordSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode n in this.sequence)
			{
				BL__UsersUpdatePassword item = new BL__UsersUpdatePassword(n);
				if (item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) 
					seq.Add(item.GetChanges());
			}
			return seq;
		}
	}


	/// <summary>
	/// Single record whose values, ChangeStatus and edited-field hashtable all sit in the
	/// XmlInfoSet held in storage.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	[System.Xml.Serialization.XmlTypeAttribute("BL__UsersUpdatePassword", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class BL__UsersUpdatePassword : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__UsersUpdatePassword
	{
		/// <summary>
		/// Key of the edited-field hashtable in storage; ChangedField writes it, GetChanges reads
		/// it and ImportData passes it along when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;

		private ZenriNex.IQueryEngineHost host;

		/// <summary>
		/// Filled only by ImportData from fields that held data; never cleared and not touched by
		/// the setters.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Storage has to be created before the schema values are assigned because they are kept
		/// inside it.
		/// </summary>
		public BL__UsersUpdatePassword(IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.host = (app as IApplicationRepository).Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__UsersUpdatePassword";
			this.App = app;
		}

		/// <summary>
		/// Blank record for a resolved schema and type; GetChanges starts from one.
		/// </summary>
		public BL__UsersUpdatePassword(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}


		public BL__UsersUpdatePassword() 
		{
		}

		public BL__UsersUpdatePassword(IDataSource source)
			: this (source, true)
		{
		}

		/// <summary>
		/// Because ImportData runs before Schema is set, a copy made here takes the schema of the
		/// blank XmlInfoSet from the previous line; Schema and SchemaElementName are then copied
		/// from the source onto the installed storage. Casting the source to IProvidesSchema throws
		/// if it does not implement it.
		/// </summary>
		public BL__UsersUpdatePassword(IDataSource source, bool copy)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		
		/// <summary>
		/// Copies only the fields recorded as edited, e.g. after ConfirmPassword is set the result
		/// holds just ConfirmPassword. It is empty for an Unchanged record or for one that has a
		/// status but no hashtable yet; the result keeps its own default status.
		/// </summary>
		public BL__UsersUpdatePassword GetChanges()
		{
			BL__UsersUpdatePassword ret = new BL__UsersUpdatePassword(this.Schema, this.Schema.FindElement(this.SchemaElementName));
			ret.ChangesOnly = true;
			if (this.ChangeStatus == ChangeStatus.Unchanged) return ret;

			if (this.storage.Contains(ChangedFieldsID))
			{
				System.Collections.Hashtable hash = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
				foreach (string fieldName in hash.Keys)
				{
					ret.storage[fieldName] = this.storage[fieldName];
				}
				return ret;
			}
			return ret;
		}


		/// <summary>
		/// Stored under a reserved storage key, so it moves with the data; a record without the key
		/// reports Unchanged.
		/// </summary>
		public ZenriNex.ChangeStatus ChangeStatus
		{
			get
			{
				if (! storage.Contains("___ChangeStatus")) return ZenriNex.ChangeStatus.Unchanged;
				return (ZenriNex.ChangeStatus) storage["___ChangeStatus"];
			}
			set
			{
				storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData() { return base.ExportData() ; }
		
		/// <summary>
		/// Reflects only fields that held data when imported, not values set afterwards through the
		/// properties.
		/// </summary>
		public bool IsPresent(BaseField field)
		{
			return IsPresent((string) field);
		}
		
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}
		

		
		/// <summary>
		/// Resolves the schema by identifier on each call; GetFieldDef below repeats the lookup and
		/// returns one field's definition.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("BL__UsersUpdatePassword");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("BL__UsersUpdatePassword").FindField(fieldName);
		}

        /// <summary>
        /// Throws InvalidCastException unless given a node. Copying builds a new XmlInfoSet with
        /// this record's current schema and element name; otherwise the node becomes storage and
        /// must be an XmlInfoSet. Each field defined by the source's element is then flagged
        /// present when the source has non-null child data for it.
        /// </summary>
        public override void ImportData(IDataSource data, bool copyData)
		{
            if (!(data is IDataSourceNode))
                throw new System.InvalidCastException();

			if (copyData)
			{
				ZenriNex.XmlInfoSet copy = new XmlInfoSet();
				copy.Schema = this.Schema;
				copy.SchemaElementName = this.SchemaElementName;
                copy.ImportData(data as IDataSourceNode, ChangedFieldsID);
				storage = copy;
			}
			else storage = (XmlInfoSet)data;

            foreach (ZenriNex.Schema.ElementField field in (data as IProvidesSchema).Schema.FindElement((data as IProvidesSchema).SchemaElementName).Fields.Values)
            {
                if (data.GetChildData(field.Name) != null) initializedFields[field.Name] = true;
            }
		}

		public override Schema Schema
		{
			get	{	return storage.Schema;	}
			set	{	storage.Schema = value;	}
		}
		
		public override string SchemaElementName
		{
			get	{	return storage.SchemaElementName; }
			set	{	storage.SchemaElementName = value; }
		}

		/// <summary>
		/// Called from each setter: status becomes Modified even if it was Added, the hashtable is
		/// created when the key reads null or DBNull, and repeated names stay a single entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ZenriNex.ChangeStatus.Modified;
			
			if (this.storage[ChangedFieldsID] == System.DBNull.Value || this.storage[ChangedFieldsID] == null)
			{
				this.storage[ChangedFieldsID] = new System.Collections.Hashtable();
			}

			System.Collections.Hashtable hash = (System.Collections.Hashtable)this.storage[ChangedFieldsID];
			hash[fieldName] = true;
		}

	    public BL__UsersUpdatePasswordTypeServices Services (IApplicationRepository app)
	    {
	    	return new BL__UsersUpdatePasswordTypeServices(app.Host);
	    }
	
		
		/// <summary>
		/// A missing, null or DBNull value comes back as an empty string, the same as a stored
		/// empty one.
		/// </summary>
		public string NewPassword
		{

			get
			{
				object val = storage["NewPassword"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set
			{
				storage["NewPassword"] = value;
				ChangedField("NewPassword");
			}
			
		}

		public string ConfirmPassword
		{

			get
			{
				object val = storage["ConfirmPassword"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set
			{
				storage["ConfirmPassword"] = value;
				ChangedField("ConfirmPassword");
			}
			
		}

		public string ID
		{

			get
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value) return "";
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
            base.ImportData(data);
        }

       
	
		[ZenriNex.CeliumGenerated()]
		
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
            /// <summary>
            /// Rebuilds the Fields array from a list holding the old entries (none when Fields is
            /// null) plus the new reference with its aggregate type; order is kept and repeats are
            /// accepted.
            /// </summary>
            public void AddField(BaseField field, AggregateType aggType)
			{
				System.Collections.Generic.List<FieldReference> ret = this.Fields == null ? new System.Collections.Generic.List<FieldReference>() : new System.Collections.Generic.List<FieldReference>(this.Fields);
				FieldReference fref = new FieldReference((string)field);
				fref.AggregateType = aggType;
				ret.Add(fref);
				this.Fields = ret.ToArray();
			}
		}

		/// <summary>
		/// Carries a field name; Sort, IsPresent and AddField read it through the implicit string
		/// conversion.
		/// </summary>
		[ZenriNex.CeliumGenerated()]
			
		public class BaseField
        {
            private string field;

			public BaseField(string field)
			{
                this.field = field;
			}

			/// <summary>
			/// Throws NullReferenceException for a null BaseField because no check precedes the
			/// read.
			/// </summary>
			public static implicit operator String(BaseField bf)
			{
				return bf.field;
			}
		}
	
		[ZenriNex.CeliumGenerated()]
		
		public class NewPasswordField : BaseField
		{
			public NewPasswordField(string a) : base(a)
			{
			}
		}	

		[ZenriNex.CeliumGenerated()]
		
		public class ConfirmPasswordField : BaseField
		{
			public ConfirmPasswordField(string a) : base(a)
			{
			}
		}	

		[ZenriNex.CeliumGenerated()]
		
		public class IDField : BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}	

        [ZenriNex.CeliumGenerated()]
		public class Predicate
		{
			public string Text;
		}
	
        /// <summary>
        /// Builds text such as NewPassword ="abc" from NewPassword("abc"); a null argument throws
        /// at ToString.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
		public class Pred
		{
			
			public static Predicate NewPassword (string val)
			{
				string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "NewPassword =" + quote + val.ToString() + quote;
				return ret;
			}
			
			public static Predicate ConfirmPassword (string val)
			{
				string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ConfirmPassword =" + quote + val.ToString() + quote;
				return ret;
			}
			
			public static Predicate ID (string val)
			{
				string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "ID =" + quote + val.ToString() + quote;
				return ret;
			}
			
		}


	    /// <summary>
	    /// Shared name objects for Sort, Find, IsPresent and AddField.
	    /// </summary>
	    [ZenriNex.CeliumGenerated()]
	    public class Fields
	    {
		

			public static NewPasswordField NewPassword = new NewPasswordField("NewPassword");

			public static ConfirmPasswordField ConfirmPassword = new ConfirmPasswordField("ConfirmPassword");

			public static IDField ID = new IDField("ID");

	    }

	}
}
#pragma warning restore 1591
