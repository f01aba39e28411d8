/*
 * Wraps schema-bound records in typed classes so callers can read and change them without touching
 * the underlying XML sets directly. Each record kind has a sequence class over an XmlSequence and
 * a node class over an XmlInfoSet, and the nodes keep their own change tracking in that storage. A
 * field setter stores its value and then calls ChangedField, which marks the node Modified and
 * adds the field name to a table under the "___ChangedFields" key. GetChanges builds a node
 * holding only the fields in that table, and the sequence's GetChanges gathers those partial nodes
 * from every element whose status is not Unmodified. The type-services classes hold only the query
 * host.
 */
using System;
using ZenriNex;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace BribeNia.DbFramework.Schema
{
	#region SCHEMA_OBJECT:BL__ApplicationsExportJSONToFile//Immutable sequence
	/// <summary>
	/// Sequence of export records backed by one XmlSequence; the indexer and Find hand back node
	/// wrappers built with copy set to false, so the node's ImportData takes the element itself as
	/// its storage rather than building a fresh XmlInfoSet.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsExportJSONToFile")]
	public class BL__ApplicationsExportJSONToFileSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		/// <summary>
		/// The backing store every member reads; ImportData replaces it outright, so a reference
		/// obtained earlier from ExportData keeps pointing at the old one.
		/// </summary>
		private XmlSequence	sequence;
		/// <summary>
		/// Set to true only on the sequence that GetChanges returns; nothing in this class reads
		/// it.
		/// </summary>
		public      bool   ChangesOnly;

		/// <summary>
		/// A null or empty array converts to null, not to an empty sequence; otherwise the
		/// parameterless constructor is used, so the result gets no schema from this path before
		/// AddArray fills it.
		/// </summary>
		public static implicit operator BL__ApplicationsExportJSONToFileSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			BL__ApplicationsExportJSONToFileSequence retVal = new BL__ApplicationsExportJSONToFileSequence();
			retVal.AddArray(arr);
			return retVal;
		}

		/// <summary>
		/// These two overrides give BaseSequence the live store and the node type it should build
		/// for each element.
		/// </summary>
		public override XmlSequence GetSequence()                    { return this.sequence; }
		public override System.Type  GetNodeType()                    { return typeof(BL__ApplicationsExportJSONToFile); }

		/// For building a new Query Source
		public BL__ApplicationsExportJSONToFileSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;

			// Schema and SchemaElementName forward to the sequence object, so they can only be set
			// after the XmlSequence above exists, or the setters would hit a null reference.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsExportJSONToFile";
		}

		/// For importing a serialized set of data
		public BL__ApplicationsExportJSONToFileSequence()
		{
			// Leaves schema and element name unset; they arrive with imported data.
			this.sequence = new XmlSequence();
		}

		public BL__ApplicationsExportJSONToFileSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}

		public BL__ApplicationsExportJSONToFileSequence(IDataSource source) : this(source, true)
		{}

		public BL__ApplicationsExportJSONToFileSequence(IDataSource source, bool copy)
		{
			// No XmlSequence is made first because both branches of ImportData assign one.
			ImportData(source, copy);
		}

		/// <summary>
		/// The base Sort receives a two-element array: the direction flag, then the field name
		/// obtained through BaseField's implicit string conversion.
		/// </summary>
		public void Sort(bool ascDesc, BL__ApplicationsExportJSONToFile.BaseField field)
		{
			base.Sort(
				new object[] { ascDesc,
					(string)field});
		}

		public int Count { get { return this.sequence.Count; } }

		/// <summary>
		/// Like the public ExportData, it returns the live backing sequence, so changes made
		/// through it show up in this wrapper.
		/// </summary>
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
		/// A single node is first wrapped in a one-element XmlSequence, so it passes both branches.
		/// With copy, any other non-sequence source throws InvalidCastException and the data is
		/// imported into a new XmlSequence. Without copy, the source must itself be an XmlSequence
		/// or the cast throws.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}

			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new System.InvalidCastException();

				XmlSequence xml = new XmlSequence(false);
				xml.ImportData(data as IDataSourceSequence);
				this.sequence = xml;
			}
			else
				this.sequence = (XmlSequence) data;
		}

		/// <summary>
		/// The schema lives on the backing sequence, so an ImportData that swaps the sequence also
		/// swaps the schema this property reports.
		/// </summary>
		public override ZenriNex.Schema Schema                 { get { return sequence.Schema;} set { this.sequence.Schema = value; } }
		public override string SchemaElementName      { get { return sequence.SchemaElementName;} set { this.sequence.SchemaElementName = value; } }

		/// Index starts at 1
		public BL__ApplicationsExportJSONToFile this[int index] 
		{	get 
		{
			// One-based: this[3] reads sequence[2], and this[1] reads the first element.
			BL__ApplicationsExportJSONToFile bEAM_BL__ApplicationsExportJSONToFile = new BL__ApplicationsExportJSONToFile(sequence[index-1] as IDataSource, false);
			return bEAM_BL__ApplicationsExportJSONToFile;
		}
			// The status is written into the item before its data is exported, so the stored
			// element carries Modified.
			set { value.ChangeStatus = ChangeStatus.Modified; sequence[index-1] = value.ExportData(); } }

		public void Add(BL__ApplicationsExportJSONToFile item)
		{
			// Every added item is stamped New, overwriting whatever status it had.
			item.ChangeStatus=ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// Will find the first matching instance of a value in the given field.
		public BL__ApplicationsExportJSONToFile Find(BL__ApplicationsExportJSONToFile.BaseField field, object val)
		{
			// Returns null both when nothing matches and when the match is not an IDataSourceNode.
			IDataSourceNode idsn = this.sequence.Find(field, val) as IDataSourceNode;

			if (idsn == null)
				return null;

			return new BL__ApplicationsExportJSONToFile(idsn, false);
		}

		public void Insert(int position, BL__ApplicationsExportJSONToFile item)
		{
			item.ChangeStatus=ChangeStatus.New;
			// Position goes to the sequence unchanged; unlike the indexer it is not shifted by
			// one.
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(BL__ApplicationsExportJSONToFile item)
		{
			// The item is marked Removed before its exported data is taken out of the sequence.
			item.ChangeStatus=ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__ApplicationsExportJSONToFile item)
		{
			// The index comes straight from the sequence and is not shifted by one, so it cannot
			// be fed to the one-based indexer as is.
			return sequence.IndexOf(item.ExportData());
		}

		public BL__ApplicationsExportJSONToFileSequence GetChanges()
		{
			BL__ApplicationsExportJSONToFileSequence retVal = new BL__ApplicationsExportJSONToFileSequence();

			retVal.ChangesOnly = true;

			// Each element is cast to IDataSourceNode by the foreach; the one-argument node
			// constructor copies it before ChangeStatus is read.
			foreach (IDataSourceNode idsn in sequence)
			{
				BL__ApplicationsExportJSONToFile data = new BL__ApplicationsExportJSONToFile(idsn);
				if (data.ChangeStatus != ChangeStatus.Unmodified)
				{
					// Add stamps each partial node New, so the returned sequence holds New entries
					// whatever status the source nodes had.
					retVal.Add(data.GetChanges());
				}
			}

			return retVal;
		}
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsExportJSONToFile//Immutable sequence

	#region SCHEMA_OBJECT:BL__ApplicationsExportJSONToFile//Immutable data node
	/// <summary>
	/// One export record: the Folder and ID values and the tracking keys "___ChangeStatus" and
	/// "___ChangedFields" all sit together in the same XmlInfoSet storage.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsExportJSONToFile")]
	public class BL__ApplicationsExportJSONToFile : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsExportJSONToFile
	{
		/// <summary>
		/// Storage key of the table of changed field names; it is also passed to
		/// XmlInfoSet.ImportData when a node is copied.
		/// </summary>
		private const string		ChangedFieldsID = "___ChangedFields";
		/// <summary>
		/// Set to true only on nodes returned by GetChanges.
		/// </summary>
		public bool					ChangesOnly;
		private IQueryEngineHost	host;
		/// <summary>
		/// Names of schema fields that held data at import; only ImportData fills it and never
		/// clears it, so a field set through a property setter does not count as present.
		/// </summary>
		private Hashtable			initializedFields = new Hashtable();


		/// For building new instances
		public BL__ApplicationsExportJSONToFile(IApplicationRepository app)
		{
			// Storage is created first because Schema and SchemaElementName write into it.
			this.storage = new XmlInfoSet();

			host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsExportJSONToFile";
			this.App = app;
		}


		/// For building sub-nodes of a data sequence or within another schema node
		public BL__ApplicationsExportJSONToFile(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			// Takes the element name from the complex type; no host or App is set on this path.
			this.storage = new XmlInfoSet();

			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		/// <summary>
		/// Unlike the other constructors it creates no XmlInfoSet; ImportData assigns one later.
		/// </summary>
		public BL__ApplicationsExportJSONToFile()
		{}

		public BL__ApplicationsExportJSONToFile(IDataSource source) : this(source, true)
		{}

		public BL__ApplicationsExportJSONToFile(IDataSource source, bool copy)
		{
			// The copy branch of ImportData reads this.Schema, which comes from storage, so
			// storage must exist first. At that point it holds only the new set's schema, and the
			// two lines after the import replace it with the source's schema and element name.
			this.storage = new XmlInfoSet();

			ImportData(source, copy);
			// The source must implement IProvidesSchema or this cast throws InvalidCastException.
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public BL__ApplicationsExportJSONToFile GetChanges()
		{
			// The result is an empty sub-node with the same schema and element, filled only with
			// changed fields.
			BL__ApplicationsExportJSONToFile retVal = new BL__ApplicationsExportJSONToFile(this.Schema, this.Schema.FindElement(this.SchemaElementName));

			retVal.ChangesOnly = true;

			// An unmodified node yields an empty partial node.
			if (ChangeStatus == ChangeStatus.Unmodified)
				return retVal;

			// Only keys named in the change table are copied, so neither the table itself nor
			// "___ChangeStatus" is copied. After setting Folder then ID, the result holds just
			// Folder and ID.
			if (this.storage.Contains(BL__ApplicationsExportJSONToFile.ChangedFieldsID))
			{
				Hashtable ht = (Hashtable) this.storage[BL__ApplicationsExportJSONToFile.ChangedFieldsID];
				foreach( string key in ht.Keys)
				{
					retVal.storage[key] = this.storage[key];
				}
				return retVal;
			}
			else
			{
				// something is wrong... the record was indicated as being modified but no changes were
				// indicated.
				return retVal;
			}
		}

		/// <summary>
		/// A missing "___ChangeStatus" key reads as Unmodified, which is the case for any node
		/// whose data never had a status written into it.
		/// </summary>
		public ChangeStatus ChangeStatus
		{
			get {
				if (this.storage.Contains("___ChangeStatus") == false)
					return ChangeStatus.Unmodified;
				else
					return (ChangeStatus) this.storage["___ChangeStatus"];
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
	
		public bool IsPresent(BL__ApplicationsExportJSONToFile.BaseField field)
		{
			return IsPresent((string)field);
		}
		/// <summary>
		/// True only for fields found with data in an import, not for fields set later.
		/// </summary>
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		/// <summary>
		/// Looks up the schema through the host on every call; nothing is cached.
		/// </summary>
		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsExportJSONToFile");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return 
				app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsExportJSONToFile").FindField(fieldName);
		}

		/// <summary>
		/// Non-node input throws InvalidCastException. Copying builds a new XmlInfoSet with this
		/// node's current schema and element name. Without copying, the node must itself be an
		/// XmlInfoSet or the cast throws.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (data is IDataSourceNode == false)
				throw new System.InvalidCastException();

			if (copyData == true)
			{
				XmlInfoSet xmlInfo = new XmlInfoSet();
				xmlInfo.Schema = this.Schema;
				xmlInfo.SchemaElementName = this.SchemaElementName;
				xmlInfo.ImportData(data as IDataSourceNode, BL__ApplicationsExportJSONToFile.ChangedFieldsID);
				this.storage = xmlInfo;
			}
			else
				this.storage = (XmlInfoSet) data;

			// Fields are listed from the source's own schema element, not this node's, and each
			// field with non-null child data is marked present.
			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					this.initializedFields[field.Name] = true;
			}
		}

		public override ZenriNex.Schema Schema                 { get { return storage.Schema;} set { storage.Schema = value; } }
		public override string SchemaElementName      { get { return storage.SchemaElementName;} set { storage.SchemaElementName = value; } }

		/// <summary>
		/// Always sets Modified, so a node that Add stamped New turns Modified once a field is set
		/// afterwards. The table is created when the key holds null or DBNull. Names are hash keys,
		/// so setting Folder twice leaves one Folder entry.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			if (storage[BL__ApplicationsExportJSONToFile.ChangedFieldsID] == System.DBNull.Value || storage[BL__ApplicationsExportJSONToFile.ChangedFieldsID] == null)
				storage[BL__ApplicationsExportJSONToFile.ChangedFieldsID] = new Hashtable();

			Hashtable ht = (Hashtable) storage[BL__ApplicationsExportJSONToFile.ChangedFieldsID];
			ht[fieldName] = true;
		}


		/// <summary>
		/// Builds a new services object on each call.
		/// </summary>
		public BL__ApplicationsExportJSONToFileTypeServices Services(IApplicationRepository app)
		{
			BL__ApplicationsExportJSONToFileTypeServices bus = new BL__ApplicationsExportJSONToFileTypeServices(app.Host);
			return bus;
		}

		public System.String Folder
		{
			get
			{
				// Null and DBNull both read as an empty string, so an unset Folder cannot be told
				// from an empty one.
				object val = storage["Folder"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (System.String) val;
			}
			set
			{
				// The value is stored before the change is recorded; assigning the same value
				// still marks the field changed.
				storage["Folder"] = value;
				ChangedField("Folder");
			}
		}

		public System.String ID
		{
			get
			{
				// Same rules as Folder: a missing value reads as an empty string.
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (System.String) val;
			}
			set
			{
				storage["ID"] = value;
				ChangedField("ID");
			}
		}

		void ISupportsSaxda.ImportData(IDataSource data)
		{
			// Forwards to the base class's one-argument ImportData.
			base.ImportData(data);
		}

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			public void AddField(BL__ApplicationsExportJSONToFile.BaseField field, AggregateType aggType)
			{
				// A null Fields array starts an empty list. Existing references are kept in order
				// and the new one is appended, so two fields become a three-element array.
				List<FieldReference> fieldList = this.Fields == null ?
					new List<FieldReference>() :
					new List<FieldReference>(this.Fields);

				FieldReference fieldReference = new FieldReference(field);
				fieldReference.AggregateType = aggType;
				fieldList.Add(fieldReference);

				this.Fields = fieldList.ToArray();
			}
		}

		/// <summary>
		/// Wraps a field name that converts implicitly to string for Sort, Find, IsPresent and
		/// query requests.
		/// </summary>
		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// Converting a null BaseField throws NullReferenceException because bf.field is read.
			/// </summary>
			public static implicit operator string(BL__ApplicationsExportJSONToFile.BaseField bf)
			{
				return bf.field;
			}
		}

		/// <summary>
		/// Typed marker for the Folder field; it adds nothing to BaseField.
		/// </summary>
		[CeliumGenerated]
		public class FolderField : BL__ApplicationsExportJSONToFile.BaseField
		{
			public FolderField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class IDField : BL__ApplicationsExportJSONToFile.BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate Folder(System.String val)
			{
			// The verbatim string holds a single double-quote character, so Folder("Out") gives
			// the text Folder ="Out"; val goes in as is, and a null val throws at ToString.
			string quote = @"""";
				Predicate pred = new Predicate();
				pred.Text = "Folder =" + quote + val.ToString() + quote + "";

				return pred;
			}
			public static Predicate ID(System.String val)
			{
			string quote = @"""";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote + "";

				return pred;
			}
		}

		/// <summary>
		/// Shared static field objects; each wraps the field name as its schema spells it.
		/// </summary>
		[CeliumGenerated]
		public class Fields
		{
			public static BL__ApplicationsExportJSONToFile.FolderField Folder = new BL__ApplicationsExportJSONToFile.FolderField("Folder");
			public static BL__ApplicationsExportJSONToFile.IDField ID = new BL__ApplicationsExportJSONToFile.IDField("ID");
		}
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsExportJSONToFile//Immutable data node

	#region SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Type services
	/// <summary>
	/// Holds only the host it is given; Instance builds a new object on each call.
	/// </summary>
	[CeliumGenerated]
	public class BL__ApplicationsMergeFromMasterTypeServices
	{
		IQueryEngineHost host;

		public static BL__ApplicationsMergeFromMasterTypeServices Instance(AppObjects app)
		{
			return new BL__ApplicationsMergeFromMasterTypeServices(app.Host);
		}

		public BL__ApplicationsMergeFromMasterTypeServices(IQueryEngineHost host)
		{
			this.host = host;		
		}			
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Type services

	#region SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Immutable sequence
	/// <summary>
	/// Sequence of merge records; the same rules as the export sequence apply, including the
	/// one-based indexer and zero-based Insert and IndexOf.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsMergeFromMaster")]
	public class BL__ApplicationsMergeFromMasterSequence : BaseSequence, IProvidesSchema, ISupportsSaxda
	{
		private XmlSequence	sequence;
		public      bool   ChangesOnly;

		public static implicit operator BL__ApplicationsMergeFromMasterSequence(System.Array arr)
		{
			if (arr == null || arr.Length == 0)
				return null;

			BL__ApplicationsMergeFromMasterSequence retVal = new BL__ApplicationsMergeFromMasterSequence();
			retVal.AddArray(arr);
			return retVal;
		}

		public override XmlSequence GetSequence()                    { return this.sequence; }
		public override System.Type  GetNodeType()                    { return typeof(BL__ApplicationsMergeFromMaster); }

		/// For building a new Query Source
		public BL__ApplicationsMergeFromMasterSequence(IApplicationRepository app)
		{
			this.sequence = new XmlSequence();

			IQueryEngineHost host = app.Host;

			// The schema is set after the sequence exists because both properties forward to it.
			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsMergeFromMaster";
		}

		/// For importing a serialized set of data
		public BL__ApplicationsMergeFromMasterSequence()
		{
			this.sequence = new XmlSequence();
		}

		public BL__ApplicationsMergeFromMasterSequence(IDataSourceSequence seq)
		{
			this.sequence = new XmlSequence(seq);
		}

		public BL__ApplicationsMergeFromMasterSequence(IDataSource source) : this(source, true)
		{}

		public BL__ApplicationsMergeFromMasterSequence(IDataSource source, bool copy)
		{
			ImportData(source, copy);
		}

		public void Sort(bool ascDesc, BL__ApplicationsMergeFromMaster.BaseField field)
		{
			base.Sort(
				new object[] { ascDesc,
					(string)field});
		}

		public int Count { get { return this.sequence.Count; } }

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
		/// A single node is wrapped in a one-element sequence; with copy, a non-sequence throws,
		/// and without it the source must be an XmlSequence.
		/// </summary>
		public void ImportData(IDataSource data, bool copy)
		{
			if (data is IDataSourceNode)
			{
				data = new XmlSequence(false, new object[] { data });
			}

			if (copy)
			{
				if (!(data is IDataSourceSequence))
					throw new System.InvalidCastException();

				XmlSequence xml = new XmlSequence(false);
				xml.ImportData(data as IDataSourceSequence);
				this.sequence = xml;
			}
			else
				this.sequence = (XmlSequence) data;
		}

		public override ZenriNex.Schema Schema                 { get { return sequence.Schema;} set { this.sequence.Schema = value; } }
		public override string SchemaElementName      { get { return sequence.SchemaElementName;} set { this.sequence.SchemaElementName = value; } }

		/// Index starts at 1
		public BL__ApplicationsMergeFromMaster this[int index] 
		{	get 
		{
			// this[1] wraps sequence[0] without copying its storage.
			BL__ApplicationsMergeFromMaster bEAM_BL__ApplicationsMergeFromMaster = new BL__ApplicationsMergeFromMaster(sequence[index-1] as IDataSource, false);
			return bEAM_BL__ApplicationsMergeFromMaster;
		}
			set { value.ChangeStatus = ChangeStatus.Modified; sequence[index-1] = value.ExportData(); } }

		public void Add(BL__ApplicationsMergeFromMaster item)
		{
			item.ChangeStatus=ChangeStatus.New;
			sequence.Add(item.ExportData());
		}

		/// Will find the first matching instance of a value in the given field.
		public BL__ApplicationsMergeFromMaster Find(BL__ApplicationsMergeFromMaster.BaseField field, object val)
		{
			IDataSourceNode idsn = this.sequence.Find(field, val) as IDataSourceNode;

			if (idsn == null)
				return null;

			return new BL__ApplicationsMergeFromMaster(idsn, false);
		}

		public void Insert(int position, BL__ApplicationsMergeFromMaster item)
		{
			item.ChangeStatus=ChangeStatus.New;
			this.sequence.Insert(position, item.ExportData());
		}

		public void Remove(BL__ApplicationsMergeFromMaster item)
		{
			item.ChangeStatus=ChangeStatus.Removed;
			sequence.Remove(item.ExportData());
		}

		public int IndexOf(BL__ApplicationsMergeFromMaster item)
		{
			return sequence.IndexOf(item.ExportData());
		}

		/// <summary>
		/// Collects partial nodes from every element whose status is not Unmodified; Add then
		/// stamps each one New.
		/// </summary>
		public BL__ApplicationsMergeFromMasterSequence GetChanges()
		{
			BL__ApplicationsMergeFromMasterSequence retVal = new BL__ApplicationsMergeFromMasterSequence();

			retVal.ChangesOnly = true;

			foreach (IDataSourceNode idsn in sequence)
			{
				BL__ApplicationsMergeFromMaster data = new BL__ApplicationsMergeFromMaster(idsn);
				if (data.ChangeStatus != ChangeStatus.Unmodified)
				{
					retVal.Add(data.GetChanges());
				}
			}

			return retVal;
		}
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Immutable sequence

	#region SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Immutable data node
	/// <summary>
	/// One merge record whose storage holds the SourceFile and ID values and the same two tracking
	/// keys.
	/// </summary>
	[CeliumGenerated]
	[XmlType(Namespace = @"0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsMergeFromMaster")]
	public class BL__ApplicationsMergeFromMaster : BaseNode, IProvidesSchema, ISupportsSaxda, Interfaces.IBL__ApplicationsMergeFromMaster
	{
		private const string		ChangedFieldsID = "___ChangedFields";
		public bool					ChangesOnly;
		private IQueryEngineHost	host;
		/// <summary>
		/// Filled only by ImportData and never cleared.
		/// </summary>
		private Hashtable			initializedFields = new Hashtable();


		/// For building new instances
		public BL__ApplicationsMergeFromMaster(IApplicationRepository app)
		{
			this.storage = new XmlInfoSet();

			host = app.Host;

			this.Schema = host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27");
			this.SchemaElementName = "BL__ApplicationsMergeFromMaster";
			this.App = app;
		}


		/// For building sub-nodes of a data sequence or within another schema node
		public BL__ApplicationsMergeFromMaster(ZenriNex.Schema schema, ZenriNex.Schema.ComplexType ctype)
		{
			this.storage = new XmlInfoSet();

			this.Schema = schema;
			this.SchemaElementName = ctype.Name;
		}

		public BL__ApplicationsMergeFromMaster()
		{}

		public BL__ApplicationsMergeFromMaster(IDataSource source) : this(source, true)
		{}

		public BL__ApplicationsMergeFromMaster(IDataSource source, bool copy)
		{
			this.storage = new XmlInfoSet();

			// Storage exists before the import because the copy branch reads the schema from it;
			// the source's schema and element name then replace it.
			ImportData(source, copy);
			this.Schema = ((IProvidesSchema)source).Schema;
			this.SchemaElementName = ((IProvidesSchema)source).SchemaElementName;
		}

		public BL__ApplicationsMergeFromMaster GetChanges()
		{
			BL__ApplicationsMergeFromMaster retVal = new BL__ApplicationsMergeFromMaster(this.Schema, this.Schema.FindElement(this.SchemaElementName));

			retVal.ChangesOnly = true;

			if (ChangeStatus == ChangeStatus.Unmodified)
				return retVal;

			// Copies only the fields named in the change table; the table and the status key are
			// left out.
			if (this.storage.Contains(BL__ApplicationsMergeFromMaster.ChangedFieldsID))
			{
				Hashtable ht = (Hashtable) this.storage[BL__ApplicationsMergeFromMaster.ChangedFieldsID];
				foreach( string key in ht.Keys)
				{
					retVal.storage[key] = this.storage[key];
				}
				return retVal;
			}
			else
			{
				// something is wrong... the record was indicated as being modified but no changes were
				// indicated.
				return retVal;
			}
		}

		public ChangeStatus ChangeStatus
		{
			get {
				// A missing status key reads as Unmodified.
				if (this.storage.Contains("___ChangeStatus") == false)
					return ChangeStatus.Unmodified;
				else
					return (ChangeStatus) this.storage["___ChangeStatus"];
			}
			set {
				this.storage["___ChangeStatus"] = value;
			}
		}

		IDataSource ISupportsSaxda.ExportData()
		{
			return base.ExportData();
		}
	
		public bool IsPresent(BL__ApplicationsMergeFromMaster.BaseField field)
		{
			return IsPresent((string)field);
		}
		public bool IsPresent(string fieldName)
		{
			return initializedFields.Contains(fieldName);
		}

		public static ZenriNex.Schema.ComplexType GetCType(AppObjects app)
		{
			return app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsMergeFromMaster");
		}

		public static ZenriNex.Schema.ElementField GetFieldDef(AppObjects app, string fieldName)
		{
			return 
				app.Host.FindSchema("0e5f68ed-5918-45af-b887-cbbc5b9aad27").FindElement("BL__ApplicationsMergeFromMaster").FindField(fieldName);
		}

		/// <summary>
		/// Only an IDataSourceNode is accepted; without copying, it must be an XmlInfoSet.
		/// </summary>
		public override void ImportData(IDataSource data, bool copyData)
		{
			if (data is IDataSourceNode == false)
				throw new System.InvalidCastException();

			if (copyData == true)
			{
				XmlInfoSet xmlInfo = new XmlInfoSet();
				xmlInfo.Schema = this.Schema;
				xmlInfo.SchemaElementName = this.SchemaElementName;
				xmlInfo.ImportData(data as IDataSourceNode, BL__ApplicationsMergeFromMaster.ChangedFieldsID);
				this.storage = xmlInfo;
			}
			else
				this.storage = (XmlInfoSet) data;

			foreach(ZenriNex.Schema.ElementField field in ((IProvidesSchema)data).Schema.FindElement(((IProvidesSchema)data).SchemaElementName).Fields.Values)
			{
				if (data.GetChildData(field.Name) != null)
					this.initializedFields[field.Name] = true;
			}
		}

		public override ZenriNex.Schema Schema                 { get { return storage.Schema;} set { storage.Schema = value; } }
		public override string SchemaElementName      { get { return storage.SchemaElementName;} set { storage.SchemaElementName = value; } }

		/// <summary>
		/// Always sets Modified and adds the name to the change table, creating the table when it
		/// holds null or DBNull.
		/// </summary>
		public override void ChangedField(string fieldName)
		{
			ChangeStatus = ChangeStatus.Modified;
			if (storage[BL__ApplicationsMergeFromMaster.ChangedFieldsID] == System.DBNull.Value || storage[BL__ApplicationsMergeFromMaster.ChangedFieldsID] == null)
				storage[BL__ApplicationsMergeFromMaster.ChangedFieldsID] = new Hashtable();

			Hashtable ht = (Hashtable) storage[BL__ApplicationsMergeFromMaster.ChangedFieldsID];
			ht[fieldName] = true;
		}


		public BL__ApplicationsMergeFromMasterTypeServices Services(IApplicationRepository app)
		{
			BL__ApplicationsMergeFromMasterTypeServices bus = new BL__ApplicationsMergeFromMasterTypeServices(app.Host);
			return bus;
		}

		public ZenriNex.FileData SourceFile
		{
			get
			{
				// Unlike the string fields, a missing SourceFile reads as null rather than an
				// empty value.
				object val = storage["SourceFile"];
				if (val == null || val == System.DBNull.Value)
					return null;
				return (ZenriNex.FileData) val;
			}
			set
			{
				// The value is stored, then the change is recorded.
				storage["SourceFile"] = value;
				ChangedField("SourceFile");
			}
		}

		public System.String ID
		{
			get
			{
				object val = storage["ID"];
				if (val == null || val == System.DBNull.Value)
					return "";
				return (System.String) val;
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

		[CeliumGenerated]
		public class QueryRequest : QuerySource.QueryRequestDetails
		{
			/// <summary>
			/// A null Fields array starts an empty list; the new reference goes on the end of a
			/// fresh array.
			/// </summary>
			public void AddField(BL__ApplicationsMergeFromMaster.BaseField field, AggregateType aggType)
			{
				List<FieldReference> fieldList = this.Fields == null ?
					new List<FieldReference>() :
					new List<FieldReference>(this.Fields);

				FieldReference fieldReference = new FieldReference(field);
				fieldReference.AggregateType = aggType;
				fieldList.Add(fieldReference);

				this.Fields = fieldList.ToArray();
			}
		}

		[CeliumGenerated]
		public class BaseField
		{
			private string field;

			public BaseField(string field)
			{
				this.field = field;
			}
			/// <summary>
			/// A null argument throws NullReferenceException when its field is read.
			/// </summary>
			public static implicit operator string(BL__ApplicationsMergeFromMaster.BaseField bf)
			{
				return bf.field;
			}
		}

		[CeliumGenerated]
		public class SourceFileField : BL__ApplicationsMergeFromMaster.BaseField
		{
			public SourceFileField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class IDField : BL__ApplicationsMergeFromMaster.BaseField
		{
			public IDField(string a) : base(a)
			{
			}
		}

		[CeliumGenerated]
		public class Predicate
		{
			public string Text;
		}

		[CeliumGenerated]
		public class Pred
		{
			public static Predicate SourceFile(ZenriNex.FileData val)
			{
			// Unlike the ID predicate, no quote character surrounds the value here; the text is
			// "SourceFile =" followed by the FileData's ToString result, and a null val throws.
			string quote = @"";
				Predicate pred = new Predicate();
				pred.Text = "SourceFile =" + quote + val.ToString() + quote + "";

				return pred;
			}
			public static Predicate ID(System.String val)
			{
			// The verbatim string is one double-quote character, so ID("7") gives ID ="7".
			string quote = @"""";
				Predicate pred = new Predicate();
				pred.Text = "ID =" + quote + val.ToString() + quote + "";

				return pred;
			}
		}

		[CeliumGenerated]
		public class Fields
		{
			/// <summary>
			/// Shared static field objects carrying the schema names SourceFile and ID.
			/// </summary>
			public static BL__ApplicationsMergeFromMaster.SourceFileField SourceFile = new BL__ApplicationsMergeFromMaster.SourceFileField("SourceFile");
			public static BL__ApplicationsMergeFromMaster.IDField ID = new BL__ApplicationsMergeFromMaster.IDField("ID");
		}
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsMergeFromMaster//Immutable data node

	#region SCHEMA_OBJECT:BL__ApplicationsNewGlobalReport//Type services
	/// <summary>
	/// Holds only its host; Instance builds a new object on each call.
	/// </summary>
	[CeliumGenerated]
	public class BL__ApplicationsNewGlobalReportTypeServices
	{
		IQueryEngineHost host;

		public static BL__ApplicationsNewGlobalReportTypeServices Instance(AppObjects app)
		{
			return new BL__ApplicationsNewGlobalReportTypeServices(app.Host);
		}

		public BL__ApplicationsNewGlobalReportTypeServices(IQueryEngineHost host)
		{
			this.host = host;		
		}			
	}
	#endregion SCHEMA_OBJECT:BL__ApplicationsNewGlobalReport//Type services
}
