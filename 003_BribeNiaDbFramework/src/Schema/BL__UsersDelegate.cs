/*
 * Defines a record with DelegateTo, DelegateExpires and ID fields, and a one-based collection of
 * such records, both backed by ZenriNex storage objects found through the schema identifier used
 * below. Each record keeps its values, its ChangeStatus and a hashtable of edited field names
 * inside one XmlInfoSet, so all of that state moves with the storage when it is shared or copied.
 * The collection holds raw nodes and builds a wrapper on each read; wrappers made with copy false
 * share the node, so edits through them change the collection. GetChanges on either type reads
 * this tracking data to build records holding only edited fields.
 */
#pragma warning disable 1591
namespace BribeNia.DbFramework.Schema
{
	using System;
	using System.Xml.Serialization;
	using System.Collections;
	using ZenriNex;

	/// <summary>
	/// Collection that keeps only the raw nodes in an XmlSequence and wraps one in a
	/// BL__UsersDelegate each time it is read.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	[System.Xml.Serialization.XmlTypeAttribute("BL__UsersDelegate", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class BL__UsersDelegateSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
	{

		/// <summary>
		/// Backing store for every member: Schema, SchemaElementName, Count and ExportData read
		/// through to it, and ImportData replaces it.
		/// </summary>
		private XmlSequence sequence;

		/// <summary>
		/// GetChanges sets this to true on the collection it returns.
		/// </summary>
		public bool ChangesOnly = false;


		/// <summary>
		/// Null or empty arrays convert to null rather than to an empty collection, so callers must
		/// null-check the result; other arrays go through AddArray on a sequence with no schema
		/// set.
		/// </summary>
		public static implicit operator BL__UsersDelegateSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0) return null;
			BL__UsersDelegateSequence seq = new BL__UsersDelegateSequence();
			seq.AddArray(arr);
			return seq;
		}

		
		public override XmlSequence GetSequence()
		{	
			return sequence; 
		}
		
		public override System.Type GetNodeType()
		{	
			return typeof(BL__UsersDelegate); 
		}

		/// <summary>
		/// The sequence must be created first because the Schema and SchemaElementName setters
		/// write into it; the parameterless constructor leaves both unset.
		/// </summary>
		public BL__UsersDelegateSequence (IApplicationRepository app)
		{
			this.sequence = new XmlSequence();
			ZenriNex.IQueryEngineHost host = (app as IApplicationRepository).Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			SchemaElementName = "BL__UsersDelegate";
		}

		public BL__UsersDelegateSequence() 
		{
			this.sequence = new XmlSequence();
		}

		public BL__UsersDelegateSequence(IDataSourceSequence seq)
		{	
			this.sequence = new XmlSequence(seq);
		}
		
		public BL__UsersDelegateSequence(IDataSource source)
			: this (source, true)
		{
		}

		/// <summary>
		/// ImportData creates the backing sequence here; with copy false the caller's sequence
		/// itself becomes this collection's storage.
		/// </summary>
		public BL__UsersDelegateSequence(IDataSource source, bool copy)
		{
			this.ImportData(source, copy);
		}
		
	
		/// <summary>
		/// Passes the flag and the field's name to the base Sort as a two-element array, e.g.
		/// Sort(true, BL__UsersDelegate.Fields.ID) sends {true, "ID"}.
		/// </summary>
		public void Sort(bool ascDesc, BL__UsersDelegate.BaseField field)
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
		/// A single node is first wrapped in a one-element sequence so both paths see a sequence.
		/// With copy true the data is imported into a fresh XmlSequence and anything that is not a
		/// sequence throws InvalidCastException; with copy false the object itself becomes the
		/// store and must be an XmlSequence or the cast throws.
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
		/// One-based: this[1] reads sequence[0]. The getter wraps the stored node with copy false,
		/// so the returned record shares storage with the collection and its property setters edit
		/// the stored node in place; the stored element must be an XmlInfoSet for that cast. The
		/// setter marks the value Modified before storing its exported data.
		/// </summary>
		public BL__UsersDelegate this[int index] 
		{
			get 
			{	
				BL__UsersDelegate item = new BL__UsersDelegate(sequence[index - 1] as IDataSource, false);
				return item;
			}
			set 
			{
				value.ChangeStatus = ChangeStatus.Modified;
				sequence[index - 1] = value.ExportData();
			}
		}

		/// <summary>
		/// The status is set before ExportData is called, so the appended data is taken after the
		/// Added stamp.
		/// </summary>
		public void Add(BL__UsersDelegate item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}

        /// <summary>
        /// Returns null when nothing matches or the match is not a node; a hit is wrapped without
        /// copying, so like the indexer it shares storage with the collection.
        /// </summary>
        public BL__UsersDelegate Find(BL__UsersDelegate.BaseField field, object val)
        {
            IDataSourceNode ret = sequence.Find(field, val) as IDataSourceNode;
            if (ret == null) return null;
            return new BL__UsersDelegate(ret, false);
        }
		
		/// <summary>
		/// Marks the item Added, then hands position to the sequence as given, without the
		/// one-based shift the indexer applies.
		/// </summary>
		public void Insert(int position, BL__UsersDelegate item)
		{
            item.ChangeStatus = ZenriNex.ChangeStatus.Added;
			this.sequence.Insert(position, item.ExportData());
		}

		/// <summary>
		/// Marks the item Deleted and then removes it, so it is no longer in the sequence when
		/// GetChanges walks it.
		/// </summary>
		public void Remove(BL__UsersDelegate item)
		{
			item.ChangeStatus = ZenriNex.ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__UsersDelegate item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Copies each stored node into a record (the one-argument constructor copies), skips those
		/// still Unchanged and adds only each record's edited fields. Because Add stamps its
		/// argument Added, every entry in the result carries Added whatever status the source had;
		/// the result has no schema set.
		/// </summary>
		public BL__UsersDelegateSequence GetChanges()
		{
			BL__UsersDelegateSequence seq = new BL__UsersDelegateSequence();
			seq.ChangesOnly = true;
			foreach (IDataSourceNode n in this.sequence)
			{
				BL__UsersDelegate item = new BL__UsersDelegate(n);
				if (item.ChangeStatus != ZenriNex.ChangeStatus.Unchanged) 
					seq.Add(item.GetChanges());
			}
			return seq;
		}
	}


	/// <summary>
	/// Single delegate record whose field values, ChangeStatus and edited-field set all live in the
	/// XmlInfoSet held in storage.
	/// </summary>
	[ZenriNex.CeliumGenerated()]
	[System.Xml.Serialization.XmlTypeAttribute("BL__UsersDelegate", Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
	public class BL__UsersDelegate : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__UsersDelegate
	{
		/// <summary>
		/// Storage key of the hashtable of edited field names that ChangedField fills and
		/// GetChanges reads; ImportData also passes it to XmlInfoSet.ImportData when copying.
		/// </summary>
		private const string ChangedFieldsID = "___ChangedFields";
		public bool ChangesOnly = false;

		private ZenriNex.IQueryEngineHost host;

		/// <summary>
		/// Names of schema fields that held data at import time; only ImportData adds to it,
		/// nothing clears it, and the property setters leave it alone.
		/// </summary>
		private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();

		/// <summary>
		/// Storage must exist before Schema and SchemaElementName are set because both write into
		/// it.
		/// </summary>
		public BL__UsersDelegate(IApplicationRepository app)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.host = (app as IApplicationRepository).Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__UsersDelegate";
			this.App = app;
		}

		/// <summary>
		/// Empty record for an already resolved schema and complex type; GetChanges uses it to
		/// build its result.
		/// </summary>
		public BL__UsersDelegate(Schema schema, Schema.ComplexType ctype)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}


		public BL__UsersDelegate() 
		{
		}

		public BL__UsersDelegate(IDataSource source)
			: this (source, true)
		{
		}

		/// <summary>
		/// ImportData runs before Schema is assigned, so in copy mode the copy takes the schema of
		/// the blank XmlInfoSet made just above; the next two lines then set Schema and
		/// SchemaElementName from the source onto whichever storage ImportData installed. The
		/// source must implement IProvidesSchema or those casts throw.
		/// </summary>
		public BL__UsersDelegate(IDataSource source, bool copy)
		{
			this.storage = new ZenriNex.XmlInfoSet();
			this.ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		
		/// <summary>
		/// Builds a record holding only the fields named in the changed-fields hashtable, e.g.
		/// after setting DelegateTo the result holds DelegateTo alone. An Unchanged record, or one
		/// with a status but no hashtable (such as one only stamped Added by the collection),
		/// yields an empty record; the result's own ChangeStatus is not copied.
		/// </summary>
		public BL__UsersDelegate GetChanges()
		{
			BL__UsersDelegate ret = new BL__UsersDelegate(this.Schema, this.Schema.FindElement(this.SchemaElementName));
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
		/// Kept in storage under a reserved key so it travels with the data; a missing key reads as
		/// Unchanged.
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
		/// True only for fields that held data during ImportData; values assigned later through the
		/// properties are not counted.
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
		/// Looks the schema up by identifier on every call; GetFieldDef below does the same and
		/// then narrows to one field definition.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("BL__UsersDelegate");
		}
		
		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			ZenriNex.Schema schema = app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			return schema.FindElement("BL__UsersDelegate").FindField(fieldName);
		}

        /// <summary>
        /// Accepts only nodes and throws InvalidCastException otherwise. With copyData true a fresh
        /// XmlInfoSet takes this record's current schema and element name and imports the node;
        /// with false the node itself becomes storage and must be an XmlInfoSet. Then each field
        /// the source's element defines is marked present when the source has non-null child data
        /// for it.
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
		/// Every property setter calls this. It sets Modified, replacing an earlier Added, and
		/// creates the hashtable on first use when the key reads null or DBNull; recording a name
		/// twice leaves one entry.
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

	    public BL__UsersDelegateTypeServices Services (IApplicationRepository app)
	    {
	    	return new BL__UsersDelegateTypeServices(app.Host);
	    }
	
		
		/// <summary>
		/// Absent, null and DBNull all read as an empty string, so an empty value and a missing one
		/// look alike; IsPresent tells them apart for imported data.
		/// </summary>
		public string DelegateTo
		{

			get
			{
				object val = storage["DelegateTo"];
				if (val == null || val == System.DBNull.Value) return "";
				return (string) val;
			}
			set
			{
				storage["DelegateTo"] = value;
				ChangedField("DelegateTo");
			}
			
		}

		public System.DateTime DelegateExpires
		{

			get
			{
				object val = storage["DelegateExpires"];
				// Absent values read as Utility.NullDate instead of failing the cast.
				if (val == null || val == System.DBNull.Value) return Radeo.Utilities.Utility.NullDate;
				return (System.DateTime) val;
			}
			set
			{
				storage["DelegateExpires"] = value;
				ChangedField("DelegateExpires");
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
            /// Copies the current Fields array (or starts empty when null) into a list, appends one
            /// reference with the aggregate type and writes back a new array, so earlier entries
            /// keep their order and duplicates are allowed.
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
		/// Typed wrapper for a field name; the implicit string conversion is how Sort, IsPresent
		/// and AddField get the name.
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
			/// A null BaseField throws NullReferenceException here, since the field is read without
			/// a check.
			/// </summary>
			public static implicit operator String(BaseField bf)
			{
				return bf.field;
			}
		}
	
		[ZenriNex.CeliumGenerated()]
		
		public class DelegateToField : BaseField
		{
			public DelegateToField(string a) : base(a)
			{
			}
		}	

		[ZenriNex.CeliumGenerated()]
		
		public class DelegateExpiresField : BaseField
		{
			public DelegateExpiresField(string a) : base(a)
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
        /// Each method builds text of the form Name ="value", e.g. DelegateTo("x") gives DelegateTo
        /// ="x"; a null string argument throws at ToString.
        /// </summary>
        [ZenriNex.CeliumGenerated()]
		public class Pred
		{
			
			public static Predicate DelegateTo (string val)
			{
				string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "DelegateTo =" + quote + val.ToString() + quote;
				return ret;
			}
			
			/// <summary>
			/// The date goes through DateTime.ToString(), so the text follows the current culture's
			/// default format.
			/// </summary>
			public static Predicate DelegateExpires (System.DateTime val)
			{
				string quote = "\"";
                Predicate ret = new Predicate();
                ret.Text = "DelegateExpires =" + quote + val.ToString() + quote;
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
	    /// Shared field-name instances to pass to Sort, Find, IsPresent and AddField.
	    /// </summary>
	    [ZenriNex.CeliumGenerated()]
	    public class Fields
	    {
		

			public static DelegateToField DelegateTo = new DelegateToField("DelegateTo");

			public static DelegateExpiresField DelegateExpires = new DelegateExpiresField("DelegateExpires");

			public static IDField ID = new IDField("ID");

	    }

	}
}
#pragma warning restore 1591
