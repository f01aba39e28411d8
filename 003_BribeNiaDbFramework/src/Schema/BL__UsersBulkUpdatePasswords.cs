/*
 * Gives typed access to a schema-defined record with three string fields (NewPassword,
 * ConfirmPassword and ID) and to lists of such records. The node class keeps every value in an
 * XmlInfoSet keyed by field name, next to two reserved keys: one holds the change status and one
 * holds a hashtable of the fields set since load. The sequence class wraps an XmlSequence of those
 * storages. It stamps Added, Updated or Deleted on items as they pass through Add, Insert, the
 * indexer setter and Remove. GetChanges on either class then builds a copy that holds only the
 * changed items and fields.
 */
using ZenriNex;
using System.Collections;
using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// Every operation forwards to the private XmlSequence, including Schema and SchemaElementName,
    /// so that sequence has to exist before either is assigned.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__UsersBulkUpdatePasswords")]
    public class BL__UsersBulkUpdatePasswordsSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        private ZenriNex.XmlSequence sequence;
        /// <summary>
        /// Only GetChanges sets this, to mark its result as a change set; nothing in this class
        /// reads it.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Converts an array through the inherited AddArray. A null or empty array gives null, not
        /// an empty sequence, so callers must check the result.
        /// </summary>
        public static implicit operator BL__UsersBulkUpdatePasswordsSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            BL__UsersBulkUpdatePasswordsSequence s = new BL__UsersBulkUpdatePasswordsSequence();
            s.AddArray(arr);
            return s;
        }
        
        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        public override System.Type GetNodeType()
        {
            return (typeof(BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords));
        }
        
        /// <summary>
        /// Creates the sequence before setting the schema, because both setters write straight into
        /// it. The schema is found through the host by the namespace string.
        /// </summary>
        public BL__UsersBulkUpdatePasswordsSequence(ZenriNex.IApplicationRepository app)
        {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host;
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "BL__UsersBulkUpdatePasswords";
        }

        /// <summary>
        /// Leaves Schema and SchemaElementName unset; GetChanges builds its result this way.
        /// </summary>
        public BL__UsersBulkUpdatePasswordsSequence()
        {
            sequence = new ZenriNex.XmlSequence();
        }

        /// <summary>
        /// Builds the XmlSequence from an existing data source sequence instead of going through
        /// ImportData.
        /// </summary>
        public BL__UsersBulkUpdatePasswordsSequence(ZenriNex.IDataSourceSequence seq)
        {
            sequence = new ZenriNex.XmlSequence(seq);
        }

        public BL__UsersBulkUpdatePasswordsSequence(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// Delegates to ImportData. With copy false this wrapper shares the caller's storage, so
        /// edits made through either one show in both.
        /// </summary>
        public BL__UsersBulkUpdatePasswordsSequence(ZenriNex.IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }

        /// <summary>
        /// Passes the direction and the field name to the base Sort as a two-item array. The field
        /// becomes its name through BaseField's implicit string operator.
        /// </summary>
        public void Sort(bool ascDesc, BL__UsersBulkUpdatePasswords.BaseField field)
        {
            base.Sort(new object[]{ascDesc, (string)field});
        }
        
        public int Count{get{return sequence.Count;}}

        /// <summary>
        /// Both ExportData overloads hand out the inner sequence itself, so changes made through
        /// the result reach this wrapper too.
        /// </summary>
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
		
		/// <summary>
		/// A single node is first wrapped in a one-item sequence, so the rest of the method deals
		/// only with sequences. With copy, the data must be a sequence or InvalidCastException is
		/// thrown, and its items are imported into a fresh XmlSequence. Without copy, the data is
		/// cast to XmlSequence and shared, which throws for any other sequence type.
		/// </summary>
		public void ImportData(ZenriNex.IDataSource data, bool copy)
		{
			if(data is ZenriNex.IDataSourceNode)
				data = new ZenriNex.XmlSequence(false, new object[]{data});

			if(copy)
			{
				if(!(data is ZenriNex.IDataSourceSequence))
					throw new System.InvalidCastException();
				
				ZenriNex.XmlSequence data2 = new ZenriNex.XmlSequence(false);
				data2.ImportData(data as ZenriNex.IDataSourceSequence);
				sequence = data2;
			}
			else
			{
				sequence = (ZenriNex.XmlSequence)data;
			}
		}

		public override ZenriNex.Schema Schema
		{
			get{return sequence.Schema;}
			set{sequence.Schema = value;}
		}
		
		public override string SchemaElementName
		{
			get{return sequence.SchemaElementName;}
			set{sequence.SchemaElementName = value;}
		}
		
		/// <summary>
		/// Indexes from one: this[1] reads sequence[0]. The getter wraps the stored item without
		/// copying, so field setters on the result edit the list in place. The setter stamps the
		/// value Updated before storing its exported data, so the status travels with it.
		/// </summary>
		public BL__UsersBulkUpdatePasswords this[int index]
		{
			get
			{
                return new BL__UsersBulkUpdatePasswords(sequence[index-1] as ZenriNex.IDataSource, false);
			}
			set
			{
                value.ChangeStatus = ChangeStatus.Updated;
				sequence[index-1] = value.ExportData();
			}
		}

		
		/// <summary>
		/// Stamps Added on the item's own storage before exporting it, so the list entry carries
		/// that status.
		/// </summary>
		public void Add(BL__UsersBulkUpdatePasswords item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		
		/// <summary>
		/// Returns null when there is no match or the match is not a node. A found item is wrapped
		/// without copying.
		/// </summary>
		public BL__UsersBulkUpdatePasswords Find(BL__UsersBulkUpdatePasswords.BaseField field, object val)
		{
			ZenriNex.IDataSourceNode found = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
			if(found == null)
				return null;
			return new BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords(found, false);
		}
		
		/// <summary>
		/// Passes position through unchanged, unlike the indexer, which subtracts one.
		/// </summary>
		public void Insert(int position, BL__UsersBulkUpdatePasswords item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// Marks the item Deleted before removing it, so the status ends up on the caller's item
		/// rather than in the list.
		/// </summary>
		public void Remove(BL__UsersBulkUpdatePasswords item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		/// <summary>
		/// Returns the underlying sequence's index unchanged, without the one-based shift the
		/// indexer applies.
		/// </summary>
		public int IndexOf(BL__UsersBulkUpdatePasswords item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Collects a diff of every item whose status is not NotChanged. Each item is wrapped with
		/// copying, so reading it leaves this list untouched. Its GetChanges result is added
		/// through Add, which stamps that diff Added. Example: of three items where only the second
		/// had ID set, the result holds one entry containing only ID.
		/// </summary>
		public BL__UsersBulkUpdatePasswordsSequence GetChanges()
		{
			BL__UsersBulkUpdatePasswordsSequence seq = new BL__UsersBulkUpdatePasswordsSequence();
			seq.ChangesOnly = true;
			foreach(ZenriNex.IDataSourceNode x in this.sequence)
			{
                BL__UsersBulkUpdatePasswords item = new BL__UsersBulkUpdatePasswords(x);
				if(item.ChangeStatus != ChangeStatus.NotChanged)
					seq.Add(item.GetChanges());
			}
			return seq;
		}
    }

    /// <summary>
    /// Keeps field values and tracking data together in the inherited storage, so exporting the
    /// storage also exports the change status and the changed-field table.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__UsersBulkUpdatePasswords")]
    public class BL__UsersBulkUpdatePasswords : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IBL__UsersBulkUpdatePasswords
    {
        /// <summary>
        /// Storage key of the hashtable of changed field names. It is also handed to
        /// XmlInfoSet.ImportData when copying.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        /// <summary>
        /// Set to true on diffs built by GetChanges; nothing in this class reads it.
        /// </summary>
        public bool ChangesOnly;
        /// <summary>
        /// Assigned only by the application constructor and not read in this class.
        /// </summary>
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Names of the fields that had data when ImportData ran. Property setters do not add to it
        /// and repeated imports never clear it, so IsPresent reflects loaded data only.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        public BL__UsersBulkUpdatePasswords(ZenriNex.IApplicationRepository app)
        {
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__UsersBulkUpdatePasswords";
			App = app;
		}

		/// <summary>
		/// Creates an empty node bound to a schema type; GetChanges uses it to build diffs.
		/// </summary>
		public BL__UsersBulkUpdatePasswords(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}


        public BL__UsersBulkUpdatePasswords()
        {
        }

        public BL__UsersBulkUpdatePasswords(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// Imports the source, then takes Schema and SchemaElementName from it. The source must
        /// implement IProvidesSchema or the cast throws.
        /// </summary>
        public BL__UsersBulkUpdatePasswords(ZenriNex.IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Builds a node holding only the values of the fields named in the changed-field table. A
        /// NotChanged node, or one without the table, yields an empty node. Example: after setting
        /// NewPassword and ID, the diff holds those two values and no ConfirmPassword. The diff
        /// copies neither the status key nor the table, so its own ChangeStatus reads NotChanged
        /// until something stamps it.
        /// </summary>
        public BL__UsersBulkUpdatePasswords GetChanges()
        {
            BL__UsersBulkUpdatePasswords user = new BL__UsersBulkUpdatePasswords(this.Schema, this.Schema.FindElement(this.SchemaElementName));
            user.ChangesOnly = true;
            if (this.ChangeStatus == ZenriNex.ChangeStatus.NotChanged)
                return user;


            if (this.storage.Contains(ChangedFieldsID))
            {
                Hashtable fields = (Hashtable)this.storage[ChangedFieldsID];

                foreach (string fld in fields.Keys)
                    user.storage[fld] = this.storage[fld];
                return user;
            }
            return user;
        }

        /// <summary>
        /// Kept in storage under a reserved key so it moves with exported data; a missing key reads
        /// as NotChanged.
        /// </summary>
        public ChangeStatus ChangeStatus
        {
            get
            {
                if (!this.storage.Contains("___ChangeStatus"))
                    return ChangeStatus.NotChanged;

                return (ChangeStatus)this.storage["___ChangeStatus"];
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

        /// <summary>
        /// Tells whether the field had data at the last import, not whether a setter touched it.
        /// </summary>
        public bool IsPresent(BL__UsersBulkUpdatePasswords.BaseField field)
        {
            return this.IsPresent((string)field);
        }

        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Looks the schema type up through the host on every call; nothing is cached.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            var host = app.Host;
            var schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            var ctype = schema.FindElement("BL__UsersBulkUpdatePasswords");
            return ctype;
        }

        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            var host = app.Host;
            var schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            var ctype = schema.FindElement("BL__UsersBulkUpdatePasswords");
            var field = ctype.FindField(fieldName);
            return field;
        }

        /// <summary>
        /// Requires a node, or InvalidCastException is thrown. With copyData, values go into a new
        /// XmlInfoSet bound to this node's current schema and element name. Without it, the data
        /// itself becomes the storage, so it must be an XmlInfoSet. Afterwards, each schema field
        /// of the data's own element type that has non-null child data is recorded in
        /// initializedFields.
        /// </summary>
        public override void ImportData(ZenriNex.IDataSource data, bool copyData)
        {
            if (!(data is ZenriNex.IDataSourceNode))
                throw new System.InvalidCastException();
            if (copyData)
            {
                XmlInfoSet s = new XmlInfoSet();
                s.Schema = this.Schema;
                s.SchemaElementName = this.SchemaElementName;
                s.ImportData(data as ZenriNex.IDataSourceNode, ChangedFieldsID);
                storage = s;
            }
            else
            {
                storage = (ZenriNex.XmlInfoSet)data;
            }

            var ctyps = ((ZenriNex.IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName);
            foreach (ZenriNex.Schema.ElementField fld in ctyps.Fields.Values)
            {
                if (data.GetChildData(fld.Name) != null)
                    this.initializedFields[fld.Name] = true;
            }

        }

        public override ZenriNex.Schema Schema
        {
            get { return storage.Schema; }
            set { storage.Schema = value; }
        }

        public override string SchemaElementName
        {
            get { return storage.SchemaElementName; }
            set { storage.SchemaElementName = value; }
        }

        /// <summary>
        /// Called by every field setter. It sets the status to Updated, replacing Added or Deleted,
        /// and creates the changed-field table on first use when the key is missing or DBNull. The
        /// table is keyed by name, so setting a field twice records it once.
        /// </summary>
        public override void ChangedField(string fieldName)
        {
            this.ChangeStatus = ChangeStatus.Updated;
            if (storage[ChangedFieldsID] == System.DBNull.Value || storage[ChangedFieldsID] == null)
                storage[ChangedFieldsID] = new Hashtable();
            Hashtable s = (Hashtable)storage[ChangedFieldsID];
            s[fieldName] = true;
        }

        /// <summary>
        /// Returns a new services object bound to the application's host on each call.
        /// </summary>
        public BL__UsersBulkUpdatePasswordsTypeServices Services(ZenriNex.IApplicationRepository app)
        {
            return new BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsTypeServices(app.Host);
        }

        /// <summary>
        /// A missing or DBNull value reads as an empty string, so an unset field and an empty one
        /// look the same. IsPresent tells them apart only for loaded data.
        /// </summary>
        public string NewPassword
        {
            get
            {
                object retVal = storage["NewPassword"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return "";
                return (string)retVal;
            }
            set
            {
				// Writes the value before recording the change, so GetChanges copies the new
				// value.
				storage["NewPassword"] = value;
				this.ChangedField("NewPassword");
            }
        }

        /// <summary>
        /// Reads and writes like NewPassword: an empty string for missing values, and each set is
        /// recorded as a change.
        /// </summary>
        public string ConfirmPassword
        {
            get
            {
                object retVal = storage["ConfirmPassword"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return "";
                return (string)retVal;
            }
            set
            {
				storage["ConfirmPassword"] = value;
				this.ChangedField("ConfirmPassword");
            }
        }

        /// <summary>
        /// Same string handling as the other two fields; Pred.ID builds filters on it.
        /// </summary>
        public string ID
        {
            get
            {
                object retVal = storage["ID"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return "";
                return (string)retVal;
            }
            set
            {
				storage["ID"] = value;
				this.ChangedField("ID");
            }
        }

        /// <summary>
        /// The explicit interface import forwards to the base class's one-argument ImportData.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

		/// <summary>
		/// AddField copies the current Fields array, or starts an empty list when it is null. It
		/// then appends one reference carrying the aggregate type and writes back a new array, so
		/// each call grows it by one.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			public void AddField(BL__UsersBulkUpdatePasswords.BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> flds = (Fields == null)?new List<ZenriNex.FieldReference>():new List<ZenriNex.FieldReference>(Fields);
				ZenriNex.FieldReference fld = new ZenriNex.FieldReference(field);
				fld.AggregateType = aggType;
				flds.Add(fld);
				Fields = flds.ToArray();
			}

		} // End QueryRequest
		
		/// <summary>
		/// Carries a field name. The implicit string conversion lets it go wherever a name is
		/// expected, as in Sort and IsPresent.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field){this.field = field;}
		
			public static implicit operator string(BL__UsersBulkUpdatePasswords.BaseField bf)                                                                                                  
			{return bf.field;}
		}
		
        /// <summary>
        /// Per-field subclasses give each field its own type; they add nothing beyond the name.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class NewPasswordField : BL__UsersBulkUpdatePasswords.BaseField
        {
            public NewPasswordField(string a) : base(a) { }
        }

        [ZenriNex.CeliumGenerated]
        public class ConfirmPasswordField : BL__UsersBulkUpdatePasswords.BaseField
        {
            public ConfirmPasswordField(string a) : base(a) { }
        }

        [ZenriNex.CeliumGenerated]
        public class IDField : BL__UsersBulkUpdatePasswords.BaseField
        {
            public IDField(string a) : base(a) { }
        }

        /// <summary>
        /// Holds filter text produced by Pred.
        /// </summary>
        [ZenriNex.CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		
		/// <summary>
		/// Each builder writes the field name, a space, an equals sign and the value in double
		/// quotes: NewPassword("abc") gives NewPassword ="abc".
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Pred
		{
			public static Predicate NewPassword(string val)
			{
				string q = "\"";
				Predicate p = new BL__UsersBulkUpdatePasswords.Predicate();
				p.Text = "NewPassword =" + q + val.ToString() + q;
				return p;
			}

			public static Predicate ConfirmPassword(string val)
			{
				string q = "\"";
				Predicate p = new BL__UsersBulkUpdatePasswords.Predicate();
				p.Text = "ConfirmPassword =" + q + val.ToString() + q;
				return p;
			}

			public static Predicate ID(string val)
			{
				string q = "\"";
				Predicate p = new BL__UsersBulkUpdatePasswords.Predicate();
				p.Text = "ID =" + q + val.ToString() + q;
				return p;
			}

		}
		
		/// <summary>
		/// Shared field instances whose names match the storage keys the properties use; pass them
		/// to Sort, Find, IsPresent or AddField.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Fields
		{
            public static NewPasswordField NewPassword = new BL__UsersBulkUpdatePasswords.NewPasswordField("NewPassword");
            public static ConfirmPasswordField ConfirmPassword = new BL__UsersBulkUpdatePasswords.ConfirmPasswordField("ConfirmPassword");
            public static IDField ID = new BL__UsersBulkUpdatePasswords.IDField("ID");
        }

    }
}
