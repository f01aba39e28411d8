/*
 * Gives typed access to a schema-defined Database record and to lists of such records, using the
 * same storage and change tracking as the other record wrappers. Values and a status live in one
 * XmlInfoSet, field setters log changed names, and GetChanges copies just those. Each of the four
 * fields holds nested data: three child sequences (Applications, Documents, Users) and one
 * StandingData node. Getters wrap the stored child without copying, and setters store the child's
 * exported data, so the Database and the child wrapper work on the same data.
 */
using ZenriNex;
using System.Collections;
using System.Collections.Generic;

namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// A thin wrapper whose members all forward to the private XmlSequence. Schema and
    /// SchemaElementName live on that sequence, not on the wrapper.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Database")]
    public class DatabaseSequence : ZenriNex.BaseSequence, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda
    {
        private ZenriNex.XmlSequence sequence;
        /// <summary>
        /// Marks a sequence built by GetChanges; this class sets it and never reads it.
        /// </summary>
        public bool ChangesOnly;

        /// <summary>
        /// Null or zero-length arrays convert to null; others are loaded through AddArray.
        /// </summary>
        public static implicit operator DatabaseSequence(System.Array arr)
        {
            if (arr == null || arr.Length == 0)
                return null;

            DatabaseSequence s = new DatabaseSequence();
            s.AddArray(arr);
            return s;
        }
        
        public override ZenriNex.XmlSequence GetSequence()
        {
            return sequence;
        }

        public override System.Type GetNodeType()
        {
            return (typeof(BribeNia.DbFramework.Schema.Database));
        }
        
        /// <summary>
        /// The sequence must exist first, because the Schema and SchemaElementName setters write
        /// into it.
        /// </summary>
        public DatabaseSequence(ZenriNex.IApplicationRepository app)
        {
            sequence = new ZenriNex.XmlSequence();
            ZenriNex.IQueryEngineHost host;
            host = app.Host;
            this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            this.SchemaElementName = "Database";
        }

        public DatabaseSequence()
        {
            sequence = new ZenriNex.XmlSequence();
        }

        public DatabaseSequence(ZenriNex.IDataSourceSequence seq)
        {
            sequence = new ZenriNex.XmlSequence(seq);
        }

        public DatabaseSequence(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// With copy true this wrapper gets its own storage; with false it shares the source's
        /// storage.
        /// </summary>
        public DatabaseSequence(ZenriNex.IDataSource source, bool copy)
        {
            this.ImportData(source, copy);
        }

        /// <summary>
        /// The direction and the field's name, taken through the implicit string conversion, go to
        /// the base Sort as one object array.
        /// </summary>
        public void Sort(bool ascDesc, Database.BaseField field)
        {
            base.Sort(new object[]{ascDesc, (string)field});
        }
        
        public int Count{get{return sequence.Count;}}

        /// <summary>
        /// Returns the live sequence, not a snapshot.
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
		/// Accepts a node or a sequence, and a node becomes a one-item sequence first. Copying
		/// demands a sequence and re-imports its items into a new XmlSequence. Sharing casts
		/// straight to XmlSequence and throws InvalidCastException for other types.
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
		/// One-based: index 2 maps to sequence[1]. Reads return a non-copying wrapper; writes stamp
		/// the value Updated, then store its exported data.
		/// </summary>
		public Database this[int index]
		{
			get
			{
                return new Database(sequence[index-1] as ZenriNex.IDataSource, false);
			}
			set
			{
                value.ChangeStatus = ChangeStatus.Updated;
				sequence[index-1] = value.ExportData();
			}
		}

		
		/// <summary>
		/// The Added stamp goes into the item's storage, which then becomes the list entry.
		/// </summary>
		public void Add(Database item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Add(item.ExportData());
		}
		
		
		/// <summary>
		/// A miss, or a match that is not a node, gives null.
		/// </summary>
		public Database Find(Database.BaseField field, object val)
		{
			ZenriNex.IDataSourceNode found = sequence.Find(field, val) as ZenriNex.IDataSourceNode;
			if(found == null)
				return null;
			return new BribeNia.DbFramework.Schema.Database(found, false);
		}
		
		/// <summary>
		/// position reaches the inner Insert as given, with no one-based shift.
		/// </summary>
		public void Insert(int position, Database item)
		{
			item.ChangeStatus = ChangeStatus.Added;
			sequence.Insert(position, item.ExportData());
		}
		
		/// <summary>
		/// The Deleted stamp lands on the caller's item as it leaves the list.
		/// </summary>
		public void Remove(Database item)
		{
			item.ChangeStatus = ChangeStatus.Deleted;
			sequence.Remove(item.ExportData());
		}
		
		/// <summary>
		/// Gives the index as the inner sequence reports it, not shifted to the indexer's
		/// numbering.
		/// </summary>
		public int IndexOf(Database item)
		{
			return sequence.IndexOf(item.ExportData());
		}
		
		/// <summary>
		/// Each item is copied into a wrapper and skipped when NotChanged; otherwise it is reduced
		/// to its changed fields, and Add stamps each reduced node Added. Example: if only one of
		/// two databases had Users assigned, the result has one node holding just Users.
		/// </summary>
		public DatabaseSequence GetChanges()
		{
			DatabaseSequence seq = new DatabaseSequence();
			seq.ChangesOnly = true;
			foreach(ZenriNex.IDataSourceNode x in this.sequence)
			{
                Database item = new Database(x);
				if(item.ChangeStatus != ChangeStatus.NotChanged)
					seq.Add(item.GetChanges());
			}
			return seq;
		}
    }

    /// <summary>
    /// Field values, the status and the changed-field table share the inherited storage, so all
    /// three leave together through ExportData.
    /// </summary>
    [ZenriNex.CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Database")]
    public class Database : ZenriNex.BaseNode, ZenriNex.IProvidesSchema, ZenriNex.ISupportsSaxda, Interfaces.IDatabase
    {
        /// <summary>
        /// Reserved storage key for the changed-name hashtable. It is also given to
        /// XmlInfoSet.ImportData on copy.
        /// </summary>
        private const string ChangedFieldsID = "___ChangedFields";
        public bool ChangesOnly;
        private ZenriNex.IQueryEngineHost host;
        /// <summary>
        /// Filled by ImportData from the fields that had data; setters leave it alone.
        /// </summary>
        private System.Collections.Hashtable initializedFields = new System.Collections.Hashtable();
        /// <summary>
        /// Binds to the schema found through the host and keeps the repository in App.
        /// </summary>
        public Database(ZenriNex.IApplicationRepository app)
        {
			storage = new XmlInfoSet();
			host = app.Host;
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "Database";
			App = app;
		}

		/// <summary>
		/// A fresh, empty node for a given schema type; GetChanges starts from this.
		/// </summary>
		public Database(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			storage = new XmlInfoSet();
			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}


        public Database()
        {
        }

        public Database(ZenriNex.IDataSource source) : this(source, true) { }

        /// <summary>
        /// After import, the schema and element name are copied from the source, which must
        /// implement IProvidesSchema.
        /// </summary>
        public Database(ZenriNex.IDataSource source, bool copy)
        {
            storage = new XmlInfoSet();
            this.ImportData(source, copy);
            this.Schema = ((ZenriNex.IProvidesSchema)source).Schema;
            this.SchemaElementName = ((ZenriNex.IProvidesSchema)source).SchemaElementName;
        }

        /// <summary>
        /// Returns an empty result for an unchanged node or one with no changed-field table.
        /// Otherwise each logged field's stored value is copied across. Neither the status nor the
        /// table goes into the diff.
        /// </summary>
        public Database GetChanges()
        {
            Database user = new Database(this.Schema, this.Schema.FindElement(this.SchemaElementName));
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
        /// A missing status key reads as NotChanged. The value is kept in storage so it travels
        /// with exports.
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

        public bool IsPresent(Database.BaseField field)
        {
            return this.IsPresent((string)field);
        }

        /// <summary>
        /// True only for fields that had non-null data at import time.
        /// </summary>
        public bool IsPresent(string fieldName)
        {
            return this.initializedFields.Contains(fieldName);
        }

        /// <summary>
        /// Resolves the Database schema type through the host each time it is called.
        /// </summary>
        public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
        {
            var host = app.Host;
            var schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            var ctype = schema.FindElement("Database");
            return ctype;
        }

        /// <summary>
        /// Looks up one field definition by name on the Database type; what an unknown name yields
        /// depends on FindField.
        /// </summary>
        public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
        {
            var host = app.Host;
            var schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
            var ctype = schema.FindElement("Database");
            var field = ctype.FindField(fieldName);
            return field;
        }

        /// <summary>
        /// Throws InvalidCastException unless given a node. copyData builds a new XmlInfoSet under
        /// this node's current schema; otherwise the data is cast to XmlInfoSet and used directly.
        /// Then each field of the data's element type whose child data is non-null is added to
        /// initializedFields, which is never cleared.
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
        /// Setting any field makes the status Updated, even on an Added node. The changed-name
        /// table is created when the key is null or DBNull. Names are hashtable keys, so repeats
        /// collapse.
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
        /// Missing or DBNull data gives null, not an empty sequence. Otherwise the stored data is
        /// wrapped without copying, so adding to the returned list changes this Database's data but
        /// logs no change here; assign the property to record one.
        /// </summary>
        public ApplicationSequence Applications
        {
            get
            {
                object retVal = storage["Applications"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return null;
                return new ApplicationSequence(retVal as ZenriNex.IDataSource, false);
            }
            set
            {
				// Stores the value's exported sequence, or null, and logs the field. A non-null
				// value must implement ISupportsSaxda, since the as-cast otherwise yields null
				// before ExportData is called.
				storage["Applications"] = (value == null)?null:(value as ZenriNex.ISupportsSaxda).ExportData();
				this.ChangedField("Applications");
            }
        }

        /// <summary>
        /// Same wrap-without-copy read and export-on-write as Applications, for the Documents list.
        /// </summary>
        public DocumentsSequence Documents
        {
            get
            {
                object retVal = storage["Documents"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return null;
                return new DocumentsSequence(retVal as ZenriNex.IDataSource, false);
            }
            set
            {
				storage["Documents"] = (value == null)?null:(value as ZenriNex.ISupportsSaxda).ExportData();
				this.ChangedField("Documents");
            }
        }

        /// <summary>
        /// A single StandingData node rather than a sequence. It reads as null when absent;
        /// otherwise it is a non-copying wrapper over the stored data.
        /// </summary>
        public StandingData StandingData
        {
            get
            {
                object retVal = storage["StandingData"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return null;
                return new StandingData(retVal as ZenriNex.IDataSource, false);
            }
            set
            {
				storage["StandingData"] = (value == null)?null:(value as ZenriNex.ISupportsSaxda).ExportData();
				this.ChangedField("StandingData");
            }
        }

        /// <summary>
        /// The Users list, typed as UserAreaSequence. It reads as null when absent, and assigning
        /// it logs the field as changed.
        /// </summary>
        public UserAreaSequence Users
        {
            get
            {
                object retVal = storage["Users"];
                if (retVal == null || retVal == System.DBNull.Value)
                    return null;
                return new UserAreaSequence(retVal as ZenriNex.IDataSource, false);
            }
            set
            {
				storage["Users"] = (value == null)?null:(value as ZenriNex.ISupportsSaxda).ExportData();
				this.ChangedField("Users");
            }
        }

        /// <summary>
        /// Forwards the one-argument interface import to the base class.
        /// </summary>
        void ZenriNex.ISupportsSaxda.ImportData(ZenriNex.IDataSource data)
        {
            base.ImportData(data);
        }

		[ZenriNex.CeliumGenerated]
		public class QueryRequest : ZenriNex.QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// Rebuilds Fields as a new array one item longer, starting from empty when Fields is
			/// null.
			/// </summary>
			public void AddField(Database.BaseField field, ZenriNex.AggregateType aggType)
			{
				List<ZenriNex.FieldReference> flds = (Fields == null)?new List<ZenriNex.FieldReference>():new List<ZenriNex.FieldReference>(Fields);
				ZenriNex.FieldReference fld = new ZenriNex.FieldReference(field);
				fld.AggregateType = aggType;
				flds.Add(fld);
				Fields = flds.ToArray();
			}

		} // End QueryRequest
		
		/// <summary>
		/// Holds a field name and converts back to it implicitly wherever a string is expected.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field){this.field = field;}
		
			public static implicit operator string(Database.BaseField bf)                                                                                                  
			{return bf.field;}
		}
		
        /// <summary>
        /// Marker subclasses that give each field its own type.
        /// </summary>
        [ZenriNex.CeliumGenerated]
        public class ApplicationsField : Database.BaseField
        {
            public ApplicationsField(string a) : base(a) { }
        }

        [ZenriNex.CeliumGenerated]
        public class DocumentsField : Database.BaseField
        {
            public DocumentsField(string a) : base(a) { }
        }

        [ZenriNex.CeliumGenerated]
        public class StandingDataField : Database.BaseField
        {
            public StandingDataField(string a) : base(a) { }
        }

        [ZenriNex.CeliumGenerated]
        public class UsersField : Database.BaseField
        {
            public UsersField(string a) : base(a) { }
        }

        /// <summary>
        /// Container for filter text; Pred below defines no builders for this type.
        /// </summary>
        [ZenriNex.CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}
		
		[ZenriNex.CeliumGenerated]
		public class Pred
		{
		}
		
		/// <summary>
		/// Named field instances matching the storage keys read by the properties above.
		/// </summary>
		[ZenriNex.CeliumGenerated]
		public class Fields
		{
            public static ApplicationsField Applications = new Database.ApplicationsField("Applications");
            public static DocumentsField Documents = new Database.DocumentsField("Documents");
            public static StandingDataField StandingData = new Database.StandingDataField("StandingData");
            public static UsersField Users = new Database.UsersField("Users");
        }

    }
}
