/*
 * Keeps a tree of schema-typed records, rooted in dataStore, in an XML file and offers it to a
 * host as a file manager, a query source, a full-text search source and a set of create, update
 * and delete actions. OnLoadComplete takes the host, builds DBHelper, runs SetUpSchema to make one
 * action group per complex type, and then opens or creates the file named by LoadFileWhenDone.
 * OpenMoniker reads the file's schema version and may run the upgrade wizard before OpenInfoSet
 * swaps dataStore and sends Clear and Images change sets to the host. DatabaseAction resolves
 * paths through XmlFileQuery, checks permissions, validates, edits the tree, reports a ChangeSet
 * and fires business events. Counters holds per-type auto-increment numbers that are loaded and
 * written together with the file, and Save writes the tree plus an optional daily backup.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Radeo.Utilities;
using ZenriNex;
using AppSharp.XAML;
using calrora;
using calrora.Rtf;
using Utility = Radeo.Utilities.Utility;

namespace XmlDbAdapter 
{
	///<summary>
	/// Implementation of an XML Database backend. 
	///</summary>
	[Serializable]
	public class XmlFileDb : UserControl, ICeliumClient,  IFileManager, 
		IQuerySourceSession, ISchemaSource, IXAMLItem, IRestartable,
		ISupportsUserSettings, ITextSearchable, ITransactionLog,  ICeliumCloseNotification
	{
		public const string ChangeEventName = "ChangeEvent";
		public const string InsertEventName = "InsertEvent";
		public const string UpdateEventName = "UpdateEvent";
		public const string DeleteEventName = "DeleteEvent";
		public const string PostDeleteEventName = "PostDeleteEvent";

		/// <summary>
		/// Created in OnLoadComplete with the host and this store. Insert and update send record
		/// data through its CheckForFileData when StoreFilesInXml is false, and the post-delete
		/// cascade always calls it.
		/// </summary>
		public Helper DBHelper;

		/// <summary>
		/// Copied into DBHelper during OnLoadComplete, so setting it after load has no effect on
		/// the helper.
		/// </summary>
		public string DocumentRootFolder;

		/// <summary>
		/// While false, which is the default, insert and update hand each record to
		/// DBHelper.CheckForFileData before it is stored.
		/// </summary>
		[NonSerialized]
		public bool StoreFilesInXml = false;

		/// <summary>
		/// Every instance gets a fresh GUID string as InternalID before the designer code creates
		/// the auto-save timer.
		/// </summary>
		public XmlFileDb()
		{
			this.InternalID = Guid.NewGuid().ToString();
		
			InitializeComponent();
		}

		/// <summary>
		/// User-facing messages are held as objects and read through Utility.ToString. In the first
		/// two, CheckMandatoryFields replaces "$" with the field title.
		/// </summary>
		[Serializable]
		public class Constants
		{
			[XamlLocalizable]
			public static object ErrorFieldMissing1 = "The $ field is missing";
			[XamlLocalizable]
			public static object ErrorFieldMissing2 = "The $ field must be supplied";
			[XamlLocalizable]
			public static object ErrorFieldMissing3 = "Fields Missing";
			[XamlLocalizable]
			public static object ErrorFieldMissing4 = "Additional fields were missing but were not reported";
			[XamlLocalizable]
			public static object ErrorRecordExists = "A record already exists; cannot create, can only update";
		}
		public Constants ConstantList = new Constants();


		/// <summary>
		/// Maps a complex type name to the last auto-increment number handed out for it.
		/// OpenMoniker clears it and XmlFile.LoadFile refills it, Save passes it to WriteToFile,
		/// and inserts change it under a lock on the table.
		/// </summary>
		[NonSerialized]
		public Hashtable Counters = new Hashtable();

		public bool Locking = true;

		//other variables -----
		public string FileClassName = "Xml Document";
		/// <summary>
		/// Used for the dialog filter, the default extension and the name NewFile returns, for
		/// example "noname.xml".
		/// </summary>
		public string FileExtension = "xml";
		/// <summary>
		/// At load this file is opened, or created from DefaultFile or from an empty root when it
		/// is missing. Closing the control saves to it.
		/// </summary>
		public string LoadFileWhenDone;
		/// <summary>
		/// A template that is copied to LoadFileWhenDone only when that file does not exist yet.
		/// </summary>
		public string DefaultFile;

		/// <summary>
		/// One full-text search catalog. Title is the name shown by Catalogs and matched by
		/// StartSearch, and RootPath is the path whose records are searched.
		/// </summary>
		[Serializable]
		public class SearchablePath
		{
			public string RootPath;
			[XamlLocalizable]
			public object Title;
		}
		public SearchablePath[] SearchCatalogs;

		/// <summary>
		/// Set by OnLoadComplete or FinishedSetup. Most members dereference it, so they need one of
		/// those calls to have run first.
		/// </summary>
		internal  IQueryEngineHost host;

		/// <summary>
		/// When true, Save also writes moniker + ".backup" if that file is missing or at least one
		/// whole day old.
		/// </summary>
		public bool AutoBackups;

		internal string InternalID;

		/// <summary>
		/// Read by CheckUpgrade to choose which upgrade pages and scripts apply to an older file.
		/// </summary>
		public XmlFileDb.UpgradePathDef UpgradePath = new XmlFileDb.UpgradePathDef();

		/// <summary>
		/// When true, each action asks the host security manager for rights. A denied right and
		/// restricted fields both throw "Permission Denied".
		/// </summary>
		[NonSerialized]
		public bool CheckPermissions = true;

		/// <summary>
		/// Built by SetUpSchema with the master schema's Uri plus "_actions" and a reference to the
		/// master schema, then handed to every action group.
		/// </summary>
		Schema actionSchema;

		[Serializable]
		public class UpgradePathDef
		{
			[Serializable]
			public class Upgrade
			{
				/// <summary>
				/// A dotted version string. CheckUpgrade turns it into DoubleVer through
				/// GetDoubleVer so that upgrades can be sorted and compared with the file version.
				/// </summary>
				public string FromVersion;
				public string ToVersion;

				/// <summary>
				/// An upgrade is only taken when this text is non-empty, and it becomes the body of
				/// its wizard page.
				/// </summary>
				[Memo]
				public string UpgradeHelp;

				[Memo]
				public string UpgradeScript;

				public FieldUpgradePathDef UpgradeFieldScript = new FieldUpgradePathDef();

				/// <summary>
				/// Zero until CheckUpgrade fills it just before sorting.
				/// </summary>
				internal  double DoubleVer;
			}

			/// <summary>
			/// Orders upgrades by ascending DoubleVer for ArrayList.Sort. Both arguments must be
			/// Upgrade instances or the casts throw.
			/// </summary>
			public class UpgradeComparer : IComparer
			{
				public int Compare(object x, object y) 
				{
					Upgrade ux = (Upgrade) x;
					Upgrade uy = (Upgrade) y;

					if (ux.DoubleVer == uy.DoubleVer) return 0;
					if (ux.DoubleVer > uy.DoubleVer) return 1;
					if (ux.DoubleVer < uy.DoubleVer) return -1;

					return -1;
				}

			}

			/// <summary>
			/// May be null, in which case CheckUpgrade finds no upgrades.
			/// </summary>
			public Upgrade[] Upgrades;

		}



		[RestartOnChange(true)]
		public Schema DatabaseSchema = new Schema();

		/// <summary>
		/// When non-null, GetDatabaseSchema resolves this reference through the host and
		/// DatabaseSchema is ignored.
		/// </summary>
		[RestartOnChange(true)]
		[ObjectSource(typeof(Schema))]
		public string DatabaseSchemaRef = null;

		/// <summary>
		/// The "as" cast yields null when the reference resolves to something that is not a Schema.
		/// Resolving a reference needs host to be set.
		/// </summary>
		public Schema GetDatabaseSchema()
		{
			if (DatabaseSchemaRef != null) 
			{
				return host.Resolve(DatabaseSchemaRef) as Schema;
			}
			return DatabaseSchema;
		}

		/// <summary>
		/// When false, no ChangeSet is sent to the host, whether from SendClear, SendImages or any
		/// action.
		/// </summary>
		[NonSerialized]
		public bool FireUpdates = true;

		/// <summary>
		/// When false, RaiseEvent returns null at once, and callers treat that as a passed
		/// validation or event.
		/// </summary>
		[NonSerialized]
		public bool FireEvents = true;

		/// <summary>
		/// When false, insert and update skip ValidateNode, including the mandatory-field check.
		/// </summary>
		[NonSerialized]
		public bool ValidateUpdates = true;

		/// <summary>
		/// The root record of the open file. NewFile, OpenInfoSet and SetRoot replace it, and every
		/// action resolves its paths against it through Owner.
		/// </summary>
		internal XmlInfoSet dataStore = new XmlInfoSet();

		/// <summary>
		/// Multiplied by 60 and passed to the host timer in seconds, so 2.5 becomes 150.
		/// </summary>
		[RestartOnChange(false)]
		public double AutoSaveMinutes = 3;

		//variables ---------

		private volatile bool dirty = false;
		/// <summary>
		/// Maps a type name to its action group. SetUpSchema and RestartOnPropertyChange set it to
		/// null so that GetAction rebuilds it from Actions on its next call.
		/// </summary>
		private Hashtable actionCacheLookup = new Hashtable();

		/// <summary>
		/// When null or empty, GetRootType falls back to the name of the schema's Root element.
		/// </summary>
		[InstanceReference("?XmlFileDb/DatabaseSchema/ElementDefinitions!Name")]
		public string RootType;

		/// <summary>
		/// Resets the store to an empty root and tells the host to clear its view.
		/// </summary>
		public void Clear()
		{
			this.NewFile(false);
		}

		public void SuspendOperations(string reason)
		{
		}

		public void ResumeOperations()
		{
		}

		//setup methods ----------
		[NonSerialized]
		[ContainsActions]
		public XmlFileActionGroup[] Actions;

		Hashtable eventLookupCache = new Hashtable();

		//store methods
		public void SetRoot(XmlInfoSet iset)
		{
			// Replaces the root without sending change sets or changing Dirty, unlike OpenInfoSet.
			this.dataStore = iset;
		}

		
		/// <summary>
		/// When the cache is null it is rebuilt keyed by each group's CType.Name, which needs
		/// Actions to have been filled by SetUpSchema. An unknown type name returns null.
		/// </summary>
		public XmlFileActionGroup GetAction(string typeName)
		{
			if (actionCacheLookup == null)
			{ 
				actionCacheLookup = new Hashtable();
				foreach (XmlFileActionGroup fa in Actions)
				{
					actionCacheLookup[fa.CType.Name] = fa;
				}
			}
			return (XmlFileActionGroup)actionCacheLookup[typeName];
		}


		//store methods
		public IDataSourceNode GetDataStore()
		{
			return dataStore;
		}
		public void SetTrackChanges(bool trackChanges)
		{ 
			dataStore.SetTrackChangesDeep(trackChanges);
		}
		public IDataSourceNode GetChanges(bool reset)
		{
			return (IDataSourceNode) dataStore.GetChanges(reset);
		}
		
		/// <summary>
		/// Compiles the path string and hands over to the overload that takes an expression.
		/// </summary>
		public ActionReturn RaiseEvent(string[] ignoreWarnings, BusinessEventImpl eventToFire, string ctype, string path, IDataSourceNode oldData, ref IDataSource newData)
		{
			return RaiseEvent(ignoreWarnings, eventToFire, ctype, CPathExpression.Compile(path), oldData, ref newData);
		}

		/// <summary>
		/// Returns null when events are off, when the host does not handle this event, or when the
		/// host fires it without reporting the event as disabled. Only in the disabled case is the
		/// host's result returned, marked unsuccessful, so callers read any non-null result as a
		/// failure.
		/// </summary>
		public ActionReturn RaiseEvent(string[] ignoreWarnings, BusinessEventImpl eventToFire, string ctype, CPathExpression path, IDataSourceNode oldData, ref IDataSource newData)
		{
			if (!this.FireEvents) return null;
			if (host.IsEventHandled(eventToFire))
			{
				bool __cfdisabled;
				ActionReturn _ret = null;
				// The path is rendered with ToString(true) and stored on the generated input as
				// its Path.
				string _paths = (path == null ? null : path.ToString(true));
				IDataSource _tmpl = eventToFire.GenerateInput(_paths, oldData, newData as IDataSourceNode);
				_tmpl.Path = _paths;
				_ret = host.FireEvent(eventToFire, path, _tmpl, out __cfdisabled, ignoreWarnings);
				object newDataRets = _ret.Data;
				if (__cfdisabled)
				{
					_ret.Successful = false;
					return _ret;
				}
			}
			return null;
		}
	

		#region ICeliumComponent Members

		/// <summary>
		/// Passes through to Control.Name, which the designer code sets to "XmlFileDb".
		/// </summary>
		public  string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		#endregion
		/// <summary>
		/// The setter raises DirtyFlagChanged with null EventArgs on every assignment, even when
		/// the value does not change.
		/// </summary>
		[PropertyNonSerialized]
		public bool Dirty
		{
			get 
			{
				return this.dirty;
			}
			set
			{
				this.dirty = value;
				if (DirtyFlagChanged != null)
				{
					DirtyFlagChanged(this, null);
				}
			}
		}

		/// <summary>
		/// An XmlInfoSet parent removes the node by its name and an XmlSequence parent removes it
		/// by reference. Any other parent, or none, leaves the tree as it is.
		/// </summary>
		public void DeleteNode(IDataSourceNode node)
		{ 
			IDataSource parent = node.Parent;
			if (parent is XmlInfoSet) 
			{ 
				((XmlInfoSet)parent).Remove(node.Name);
			}
			if (parent is XmlSequence) 
			{ 
				((XmlSequence)parent).Remove(node);
			}
		}
		
		/// <summary>
		/// Merges the given record into the existing root instead of replacing the root object.
		/// </summary>
		public void UpdateRoot(IDataSourceNode node)
		{ 
			this.dataStore.Merge(node);
		}

		/// <summary>
		/// Attaches a copy of data under field of node and returns that copy. A null field on the
		/// root merges into the root instead. defaults must not be null, since it is enumerated;
		/// DatabaseAction passes an empty table.
		/// </summary>
		public IDataSourceNode Insert(IDataSource node, string field, IDataSourceNode data, Hashtable defaults)
		{
			using (NodeLock(node, true))
			{
				// In this case the caller's own object is returned, not a copy.
				if (node == dataStore && field == null) 
				{
					this.UpdateRoot(data);
					return data;
				}
				
				// A deep copy, so the caller's object never becomes part of the tree. SetParents
				// then links every nested record to its container.
				XmlInfoSet set = new XmlInfoSet();
				set.MergeDeep(data);
				SetParents(set);
				data = set;

				// The field is looked up in the parent's own type. A name it does not know throws
				// before anything is attached.
				Schema.ComplexType eltype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
				Schema.ElementField fld = eltype.FindField(field);
				if (fld == null) 
				{
					throw new ApplicationException("The path could not be resolved at " + field) ;
				}
				((IProvidesSchema)data).Schema = this.GetDatabaseSchema();
				((IProvidesSchema)data).SchemaElementName = fld.ComplexType;

				

				// Defaults overwrite the copied values, with their keys turned into strings.
				foreach (DictionaryEntry entry in defaults) 
				{
					set[entry.Key.ToString()] = entry.Value;
				}

				if (node is XmlInfoSet) 
				{
					// A non-primitive field that holds an int is cleared first, so the checks
					// below see null and create a sequence or accept the single record.
					if (!fld.IsTypePrimitive && ((XmlInfoSet) node)[field] is int)
					{
						((XmlInfoSet) node).InternalSet(field,null);
					}

					if (fld.Sequence) 
					{
						// The sequence is created on the first insert into the field and typed
						// with the field's complex type. A single record found in a sequence field
						// throws instead.
						object arrayObj = ((XmlInfoSet) node)[field];
						if (arrayObj is IDataSourceNode) throw new ApplicationException("Input for field " + field + " contains a node when a sequence was expected.");
						if (arrayObj == null) 
						{
							arrayObj = new XmlSequence();
							IDataSourceSequence ss = arrayObj as IDataSourceSequence;
							ss.Schema = this.GetDatabaseSchema();
							ss.SchemaElementName = fld.ComplexType;
							((XmlInfoSet) node)[field] = ss;
						}
						((XmlSequence)arrayObj).Parent = node;
						((XmlSequence)arrayObj).Add(data);
					} else 
					{
						// A single-record field only accepts a record while it is empty. Otherwise
						// ErrorRecordExists is thrown, and updates must go through ReplaceElement.
						if (((XmlInfoSet) node)[field] == null) 
						{
							((XmlInfoSet)node)[field] = data;
							data.Parent = node;
						} else 
						{
							throw new ApplicationException(Utility.ToString(Constants.ErrorRecordExists.ToString()));
						}
					}

				}
		
				// When the parent is itself a sequence, the record is appended to it directly.
				if (node is XmlSequence) 
				{ 
					((XmlSequence)node).Parent = node;
					((XmlSequence)node).Add(data);
				}
				// The copy is locked only after it has been attached.
				set.Locked = true;

				return data;
			}
	

		}

		/// <summary>
		/// The records of a deep insert point at their containers, as DeleteNode and ValidateRoot
		/// expect of every record in the tree.
		/// </summary>
		static void SetParents(IDataSourceNode node)
		{
			// Each sequence points to node and each of its items points to the sequence, which is
			// the link ValidateRoot checks. Primitive values are skipped.
			foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
			{
				if (de.Value is IDataSourceSequence)
				{
					((IDataSource)de.Value).Parent = node;
					foreach (IDataSourceNode item in (IDataSourceSequence)de.Value)
					{
						item.Parent = (IDataSource)de.Value;
						SetParents(item);
					}
				}
				else if (de.Value is IDataSourceNode)
				{
					((IDataSourceNode)de.Value).Parent = node;
					SetParents((IDataSourceNode)de.Value);
				}
			}
		}

		/// <summary>
		/// Only XmlInfoSet targets are accepted. The new values are merged into the existing record
		/// object, so references to it stay valid.
		/// </summary>
		public void ReplaceElement(IDataSource node, IDataSourceNode data)
		{ 
			using (NodeLock(node, true))
			{
				if (node is XmlInfoSet) 
				{
					((XmlInfoSet)node).Merge(data);
				} else 
				{
					throw new ApplicationException("Invalid node type");

				}
			}
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// The form timer gets a 5000 ms interval and the shared tick handler but is not started
		/// here. SetUpAutoSave enables it only through a user-settings override.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			autoSaveTimer = new System.Windows.Forms.Timer(components);
			this.autoSaveTimer.Interval = 5000;
			this.autoSaveTimer.Tick += new System.EventHandler(autoSaveTimer_Tick);
			// 
			// XmlFileDb
			// 
			this.Name = "XmlFileDb";

		}
		#endregion

		/// <summary>
		/// host must be set first, because GetDatabaseSchema, SetUpSchema and OpenMoniker all use
		/// it. Nothing is opened when there is no schema or LoadFileWhenDone is null.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			this.host = ws;

			DBHelper = new XmlDbAdapter.Helper(ws, true, true, true, true,this);
			DBHelper.DocumentRootFolder = this.DocumentRootFolder;

			if (this.GetDatabaseSchema() != null) 
			{ 
				this.SetUpSchema();
				if (LoadFileWhenDone != null)
				{					
					// An existing file is opened as is. A missing one is copied from DefaultFile
					// when that exists, or else an empty root is saved to the path and then
					// opened, so the path always exists after this block.
					if (File.Exists(this.LoadFileWhenDone))
					{
						this.OpenMoniker(this.LoadFileWhenDone);
					}
					else if (DefaultFile != null && File.Exists(DefaultFile))
					{
						File.Copy(DefaultFile, LoadFileWhenDone);
						this.OpenMoniker(this.LoadFileWhenDone);
					}
					else 
					{
						NewFile(false);
						Save(LoadFileWhenDone);
						OpenMoniker(LoadFileWhenDone);
					}

				} 
			} 

		}
		/// <summary>
		/// Collects types depth-first from every referenced schema and its own references. A schema
		/// reached through two references adds its types twice.
		/// </summary>
		private void AddReferencedSchemaTypes(Schema schema, ArrayList types)
		{
			if (schema.ReferencedSchemas != null) 
			{
				foreach (Schema.SchemaReference r in schema.ReferencedSchemas) 
				{
					foreach (Schema.ComplexType t in r.GetSchema(this.host).ElementDefinitions.Values) 
					{
						types.Add(t);
					}
					AddReferencedSchemaTypes(r.GetSchema(this.host), types);
				}
			}
		}
		/// <summary>
		/// Nulls the action cache, then builds one XmlFileActionGroup per type of the master schema
		/// and of all schemas it references, sharing the new actionSchema. Last, it stamps the
		/// current root with the schema and root type.
		/// </summary>
		private void SetUpSchema()
		{
			this.actionCacheLookup = null;
			actionSchema = new Schema();
			actionSchema.Uri = this.GetDatabaseSchema().Uri + "_actions";
			actionSchema.AddReference("master", this.GetDatabaseSchema());
			ArrayList grups = new ArrayList();
			ArrayList complexTypes = new ArrayList();

			Schema schema = this.GetDatabaseSchema();
			ArrayList types = new ArrayList(schema.ElementDefinitions.Values);
			AddReferencedSchemaTypes(schema, types);
			foreach (Schema.ComplexType ct in types)
			{
				XmlFileActionGroup grp = new XmlFileActionGroup(this, actionSchema, ct);
				grups.Add(grp);
			}
			Actions = (XmlFileActionGroup[])grups.ToArray(typeof(XmlFileActionGroup));

			// The root is only typed when the schema defines a Root element.
			if (this.GetDatabaseSchema() != null && this.GetDatabaseSchema().Root != null)
			{ 
				this.dataStore.Schema = this.GetDatabaseSchema();
				this.dataStore.SchemaElementName = GetRootType();
			}
		}

		/// <summary>
		/// Adds one warning for each required, non-calculated field with no data, up to four. For a
		/// record missing six such fields there are four named warnings, then a summary warning on
		/// the fifth, and the method returns. It returns null when nothing is missing.
		/// </summary>
		private ActionReturn CheckMandatoryFields (IDataSourceNode node, Schema.ComplexType ctype)
		{
			int errorCount = 0; 
			ActionReturn ret = new ActionReturn();
			foreach (Schema.ElementField fld in ctype.GetSortedFields()) 
			{
				if (!fld.IsCalculated && !fld.Optional) 
				{
					if (((IDataSource)node).GetChildData(fld.Name) == null) 
					{
						if (errorCount > 3) 
						{
							ret.AddWarning(Utility.ToString(Constants.ErrorFieldMissing3), 
								Utility.ToString(Constants.ErrorFieldMissing4), null);
							return ret;
						} else 
						{
							ret.AddWarning(Utility.ToString(Constants.ErrorFieldMissing1).Replace("$", fld.GetTitle()) ,
								Utility.ToString(Constants.ErrorFieldMissing2).Replace("$", fld.GetTitle()),null);

							errorCount++;
						}

					}
				}
			}

			if (errorCount == 0) return null;
			return ret;
		}

		/// <summary>
		/// Returns null when the node's type is not in its schema, when nothing fails, or when no
		/// validate event is handled. Inserts pass false for updateInsert and get the
		/// mandatory-field check; updates pass true and skip it.
		/// </summary>
		public ActionReturn ValidateNode(XmlInfoSet oldData, IDataSourceNode node, CPathExpression path, string[] ignoredWarnings, bool updateInsert)
		{
			Schema.ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
			if (ctype == null) return null;

			if (!updateInsert) 
			{
				ActionReturn ar = CheckMandatoryFields(node, ctype);
				if (ar != null) return ar;
			}

			if (!this.host.IsEventHandled(ctype.ValidateEvent))
			{
				return null;
			}

			ActionReturn ret;

			IDataSource data = node;

			// Following RaiseEvent, a non-null result is always unsuccessful here.
			ret = this.RaiseEvent(ignoredWarnings,ctype.ValidateEvent, ((IProvidesSchema)node).SchemaElementName, path,null, ref data);
			if (ret != null) 
			{
				if (!ret.Successful) return ret;
			}
			return null;
		}

		/// <summary>
		/// Empties the root in place and sends only an Images change set. Dirty is left alone and
		/// no Clear is sent.
		/// </summary>
		public void InsertNewRoot() 
		{
			this.dataStore.Clear();
			this.SendImages();
		}

		#region IFileManager Members

		#region Dirty flag changes
		public event System.EventHandler DirtyFlagChanged;

		#endregion

		string IFileManager.FileClassName
		{
			get { return this.FileClassName; }
		}

		public bool SupportsSaving
		{
			get { return true;}
		}

		public bool SupportsOpening
		{
			get { return true;}
		}

		/// <summary>
		/// With the defaults this yields "Xml Document (*.xml)|*.xml|All Files (*.*)|*.*".
		/// </summary>
		private string DialogFilterString 
		{
			get 
			{
				return this.FileClassName + " (*." + this.FileExtension + ")|*." + this.FileExtension + "|All Files (*.*)|*.*";
			}
		}

		/// <summary>
		/// The dirty flag is cleared first. Then a new typed root is built and named after its root
		/// type, the host gets Clear and then Images, and a placeholder name is returned, such as
		/// "noname.xml".
		/// </summary>
		public string NewFile(bool useDefaultTemplate)
		{
			this.Dirty = false;
			dataStore = new XmlInfoSet();
			dataStore.Schema = GetDatabaseSchema();
			dataStore.SchemaElementName = GetRootType();
			dataStore.Name = dataStore.SchemaElementName;
			this.SendClear();
			SendImages();
			return "noname." + this.FileExtension;
		}

		/// <summary>
		/// Returns the chosen path, or null when the dialog is not confirmed with OK.
		/// </summary>
		public string ShowOpenDialog()
		{
			System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = this.FileExtension;
			dlg.Filter = this.DialogFilterString;
			dlg.Title = "Open " + this.FileClassName;
			dlg.ValidateNames = true;

			if (dlg.ShowDialog(this.host.GetMainWindow()) == System.Windows.Forms.DialogResult.OK)
			{
				return dlg.FileName;
			}
			return null;
		}

		/// <summary>
		/// Reads the field directly and raises no event.
		/// </summary>
		public bool IsDirty
		{
			get { 
				return this.dirty;
			}
		}
		

		/// <summary>
		/// Set from the file length on open and from WriteToFile's return value on save.
		/// </summary>
		long lastLoadedDatabaseSize = 0;

		/// <summary>
		/// Write failures propagate to the caller. Dirty is cleared only after the main write
		/// succeeds, and the backup is written after that.
		/// </summary>
		public FileSaveResult Save(string moniker)
		{ 
			try 
			{
				this.lastLoadedDatabaseSize = this.dataStore.WriteToFile(moniker, this.host.VersionInfo.AppVersion, Counters);
				this.Dirty = false;
				if (AutoBackups)
				{ 
					string backupDest = moniker + ".backup";
					bool doBackup = false;
					if (!System.IO.File.Exists(backupDest))
					{ 
						doBackup = true;
					} 
					else 
					{ 
						System.DateTime lastBackupAt = System.IO.File.GetLastWriteTime(backupDest);
						// Days counts whole days, so a backup that is 23 hours old gives 0 and is
						// not refreshed. The backup is written from the current store, so it holds
						// the data just saved.
						TimeSpan built = System.DateTime.Now - lastBackupAt;
						if (built.Days >= 1)
						{ 
							doBackup = true;
						}
					}
		
					if (doBackup)
					{
						this.dataStore.WriteToFile(backupDest, this.host.VersionInfo.AppVersion, Counters);
					}
				}
				return FileSaveResult.Success;
			} catch (Exception)
			{ 
				throw;
			}
		}

		public bool SupportsSaveAs
		{
			get { return true;}
		}

		/// <summary>
		/// Starts the dialog at currentMoniker. Returns null unless the user confirms with OK.
		/// </summary>
		public string ShowSaveAsDialog(string currentMoniker)
		{
			FileDialog dlg = new SaveFileDialog();
			dlg.CheckFileExists = false;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = this.FileExtension;
			dlg.Filter = this.DialogFilterString;
			dlg.Title = "Save " + this.FileClassName + " As...";
			dlg.ValidateNames = true;
			dlg.FileName = currentMoniker;
			if (dlg.ShowDialog(this.host.GetMainWindow()) == System.Windows.Forms.DialogResult.OK)
			{
				return dlg.FileName;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Checks only the sequences directly under the root: each item must name its sequence as
		/// Parent, or "Invalid database state" is thrown.
		/// </summary>
		private void ValidateRoot() 
		{
			foreach (DictionaryEntry fld in this.dataStore.GetDictionaryEnumerable())
			{
				if (fld.Value is IDataSourceSequence) 
				{
					foreach (IDataSource ds in (IDataSourceSequence)fld.Value) 
					{ 
						if (ds.Parent != fld.Value) throw new ApplicationException("Invalid database state");
					}
				}
			}


		}
		/// <summary>
		/// Each dotted part is left-padded with zeros to five digits and the parts are joined into
		/// one number. "1.2.10" becomes "000010000200010", which is 10000200010. Null or empty
		/// gives 0, parts longer than five digits are kept whole, and a non-numeric part makes
		/// Double.Parse throw.
		/// </summary>
		private double GetDoubleVer(string ver)
		{ 
			if (ver == null || ver == "") return 0;
			string[] vals = ver.Split('.');
			string asd = "";
			foreach (string v in vals)
			{ 
				string s = v;
				while (s.Length < 5) s = "0" + s;
				asd += s;
			}
			return Double.Parse(asd, System.Globalization.CultureInfo.InvariantCulture);
		}

		private XmlInfoSet ApplyUpgrade(XmlInfoSet iset, string moniker, string script, FieldUpgradePathDef fieldUpgrades)
		{
			return iset;
		}

		private void TraverseUpgrade(XmlInfoSet iset, FieldUpgradePathDef.FieldUpgradeDef field)
		{
		}
		
		/// <summary>
		/// Shows a wizard listing the upgrades that apply to a file of version fileVer and writes
		/// the file back stamped with the app version. It returns true when nothing applies, throws
		/// when an upgrade fails or the user cancels, and sets Dirty once the upgrade succeeds.
		/// </summary>
		public bool CheckUpgrade(string moniker, string fileVer, string appVer)
		{ 
			// On a server no wizard is shown and the file opens as it is.
			if (Platform.Instance.RunningInServer) return true;

			WizardCtl frm = new WizardCtl();
			frm.Init("Upgrade Wizard", host.GetPictureLibrary(), "Standard:New");

			frm.AddPage("Main","File Needs Upgrading", "The file '" + moniker + "' was either created with an older version of " + this.host.VersionInfo.AppName + " or you have recently upgraded. \r\n\r\nTo continue working with this file it will need to be upgraded. \r\n\r\nThe upgrade process will apply changes to your file that make it compatible with the current version. \r\n\r\nTo continue click Next.", null, null, false, null, -1);
			Button backupButton = new Button();
			backupButton.Width = 100;
			backupButton.Height = 20;
			backupButton.Text = "Backup File";
			backupButton.Click += new EventHandler(backupButton_Click);
			backupButton.Tag = moniker;
			frm.AddPage("CheckBackup", "File Backup", "Do you want to backup your file before the upgrade?", backupButton, null, false, null, -1);

			// For example, file version "1.2" gives 100002 and an upgrade from "1.3" gives 100003,
			// so that upgrade applies.
			double fileVerValue = GetDoubleVer(fileVer);
			double appVerValue = GetDoubleVer(appVer);
			
			ArrayList ups = new ArrayList();
			if (UpgradePath.Upgrades != null) 
			{ 
				foreach (XmlFileDb.UpgradePathDef.Upgrade v in UpgradePath.Upgrades) 
				{ 
					v.DoubleVer = GetDoubleVer(v.FromVersion);
					ups.Add(v);
				}
			}
			ups.Sort(new UpgradePathDef.UpgradeComparer());
			// The file is loaded into its own set here, separate from dataStore, and each chosen
			// upgrade is applied to that set.
			XmlInfoSet localSet = XmlFile.LoadFile(moniker);
			XmlFileDb.UpgradePathDef.Upgrade up = null;

			bool foundUpgrade = false;
			bool upgradeFailed = false;
			try 
			{ 
				foreach (XmlFileDb.UpgradePathDef.Upgrade v in ups) 
				{ 
					// Every sorted upgrade whose from-version is at or above the file's version
					// and that has help text adds a page and is applied. up tracks the last one,
					// and the error page reports its versions.
					if (v.DoubleVer >= fileVerValue && v.UpgradeHelp != null && v.UpgradeHelp.Length > 0)
					{ 
						foundUpgrade = true;
						up = v;
						frm.AddPage("Upgrade"+v.FromVersion,"Upgrade Details (from " + v.FromVersion + " to " + v.ToVersion + ")", v.UpgradeHelp, null, null, false, null, -1);
						localSet = ApplyUpgrade(localSet, moniker, v.UpgradeScript, v.UpgradeFieldScript);
						foundUpgrade = localSet != null;
					}
				}
			} catch (Exception ex)
			{ 
				frm.AddPage("Error", "Unable to Apply Upgrade", "An error occured while applying the upgrade script to your file. \r\n\r\nThe file cannot be opened by the latest version of " + this.host.VersionInfo.AppName + ". Please contact support.",null,null,false,null,-1);
				frm.AddPage("Error2","Technical Information", "This is some technical information about the failure you can provide to technical support.\r\nVersion: " + up.FromVersion + " to " + up.ToVersion + "\r\n\r\n" + ex.ToString(),null,null,false,null,-1);
				upgradeFailed = true;
			}
			// When no upgrade applies, the wizard is never shown and the file is not rewritten.
			if (!foundUpgrade) return true;

			if (!upgradeFailed) 
			{
				frm.AddPage("Done", "Finished Upgrading File", "The upgrade process is complete. \r\n\r\nClick Finish to proceed.",null,null,false,null,-1);
				this.Dirty = true;
			}
			DialogResult wizardResult = frm.Start(this.host.GetMainWindow());
			if (upgradeFailed)  
			{ 
				throw new ApplicationException("Error applying upgrade");
			}
			if (wizardResult == DialogResult.Cancel)
			{
				throw new ApplicationException("User cancelled upgrade process");
			} 
			
			try 
			{ 
				// The set is stamped with the RootType field itself, not GetRootType, and written
				// without Counters.
				localSet.Schema = GetDatabaseSchema();
				localSet.SchemaElementName = this.RootType;

				localSet.WriteToFile(moniker,host.VersionInfo.AppVersion);
			} catch (Exception le)
			{ 
				MessageBox.Show(this.host.GetMainWindow(), "Unable to save upgraded file: " + le.Message, "Error Upgrading");
				throw new ApplicationException("Error saving upgrade file");
			}

			return true;
		}
		
		/// <summary>
		/// The read-lock form, which hands over to the overload below with writeLock false.
		/// </summary>
		public static IDisposable NodeLock(IDataSource ds)
		{
			return NodeLock(ds, false);
		}
		/// <summary>
		/// Returns a DummyLockable, whose Dispose does nothing, so using blocks around it take no
		/// lock.
		/// </summary>
		public static IDisposable NodeLock(IDataSource ds, bool writeLock)
		{ 
			return new DummyLockable();
		}

		public class DummyLockable : IDisposable
		{
			void IDisposable.Dispose()
			{
			}
		}

		/// <summary>
		/// Parses text against the schema's Root and opens the result. There is no version check
		/// and no counter reload, and null from parsing gives Failed.
		/// </summary>
		public FileOpenResult OpenText(string text)
		{
			XmlInfoSet newSet = (XmlInfoSet)XmlFile.LoadText(text, GetDatabaseSchema().Root);
			if (newSet == null) return FileOpenResult.Failed;
			newSet.Schema = GetDatabaseSchema();
			newSet.SchemaElementName = GetRootType();
			newSet.Name = newSet.SchemaElementName;
			this.OpenInfoSet(newSet);
			return FileOpenResult.Success;
		}

		/// <summary>
		/// Opens the file only to read its length and closes it in the finally block. A file above
		/// 8 MiB (8,388,608 bytes) takes the large-file load, so 10 MB loads as large and 2 MB does
		/// not. Errors from OpenRead propagate.
		/// </summary>
		public FileOpenResult OpenMoniker(string moniker)
		{
			FileStream fs = null;
			try 
			{
				fs = File.OpenRead(moniker);
				this.lastLoadedDatabaseSize = fs.Length;
				if (fs.Length > 1024*1024*8) 
				{
					return OpenMoniker(moniker, true);
				} else 
				{
					return OpenMoniker(moniker, false);
				}
			} finally
			{
				if (fs != null)
				{ 
					fs.Close();
				}
			}

		}

		/// <summary>
		/// Any text after ".version." in the file's schema string is its version. For example,
		/// "urn:app.version.2.1" gives "2.1". A version that differs from the app's goes through
		/// CheckUpgrade, and any exception there becomes Failed.
		/// </summary>
		public FileOpenResult OpenMoniker(string moniker, bool largeFile)
		{

			string schemaString = XmlFile.GetFileSchema(moniker);
			if (schemaString != null) 
			{
				string verLookup = ".version.";
				string fileVersion;
				if (schemaString.IndexOf(verLookup) > -1) 
				{
					fileVersion = schemaString.Substring(schemaString.IndexOf(verLookup) + verLookup.Length);

					if (fileVersion != this.host.VersionInfo.AppVersion) 
					{
						try 
						{
							if (!this.CheckUpgrade(moniker, fileVersion, this.host.VersionInfo.AppVersion)) return FileOpenResult.Failed;
						} catch (Exception) 
						{ 
							return FileOpenResult.Failed;
						}
					}
				}
			} else 
			{ 
				if (!this.CheckUpgrade(moniker, "0.0.0.0" ,this.host.VersionInfo.AppVersion)) return FileOpenResult.Failed;
			}
			// Cleared before loading so that LoadFile can refill it from the file. It stays
			// cleared even when the load fails.
			this.Counters.Clear();
			
			XmlInfoSet iset ;
			iset = (XmlInfoSet)XmlFile.LoadFile(moniker, this.GetDatabaseSchema(), this.GetDatabaseSchema().FindElement(this.GetRootType()), largeFile, Counters);

			// On failure the user is told and the current store is kept.
			if (iset == null) 
			{
				MessageBox.Show(this.host.GetMainWindow(), "The document '" + moniker + "' could not be opened. It is either empty or does not contain valid data.", "Error Opening FIle", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return FileOpenResult.Failed;
			}
			iset.Schema = GetDatabaseSchema();
			iset.SchemaElementName = GetRootType();
			iset.Name = iset.SchemaElementName;
			this.OpenInfoSet(iset);
			return FileOpenResult.Success;
		}

		/// <summary>
		/// Clear goes to the host before the swap and Images after it, with Dirty reset in between.
		/// </summary>
		private void OpenInfoSet(XmlInfoSet iset)
		{
			this.SendClear();
			
			this.dataStore = iset;

			Dirty = false;

			this.SendImages();
		}

		/// <summary>
		/// Skipped when FireUpdates is false or host is null.
		/// </summary>
		private void SendClear()
		{
			ChangeSet set = new ChangeSet();
			set.AddChange(ChangeType.Clear, null, null, null, null);
			if (FireUpdates && this.host != null) 
			{ 
				host.ProcessUpdates(this,set);
			}
		}

		/// <summary>
		/// Unlike SendClear, this does not check host for null.
		/// </summary>
		private void SendImages()
		{
			ChangeSet set = new ChangeSet();
			set.AddChange(ChangeType.Images, null, null, null, null);
			if (FireUpdates) 
			{ 
				host.ProcessUpdates(this,set);
			}
		}
		
		/// <summary>
		/// RootType wins when it is set. Otherwise the schema Root's name is used, or null when the
		/// schema has no Root.
		/// </summary>
		private string GetRootType()
		{
			if (RootType == null || RootType == "") 
			{ 
				if (GetDatabaseSchema().Root != null) 
				{ 
					return GetDatabaseSchema().Root.Name;
				}
				return null;
			}
			return RootType;
		}

		#region IQuerySource Members

		public void GetQueryResultSchema(out Schema schema, out string rootName)
		{
			schema = this.GetDatabaseSchema();
			rootName = GetRootType();
		}

		/// <summary>
		/// Each call gets a new XmlFileQuery over this store. It copies data unless OptimizeQueries
		/// is set.
		/// </summary>
		public QuerySource StartSession()
		{
			XmlFileQuery query = new XmlFileQuery(this);
			query.CopyData = !OptimizeQueries;
			return query;
		}

		/// <summary>
		/// When set, sessions return the stored records themselves instead of copies, which makes
		/// queries on a store that is only read faster. Off by default.
		/// </summary>
		[NonSerialized]
		public bool OptimizeQueries;

		#endregion

		#region IReferenceReceptor Members

		/// <summary>
		/// Only takes the host from the service provider. It does not build DBHelper or the schema,
		/// which OnLoadComplete does.
		/// </summary>
		public void FinishedSetup(IServiceProvider host)
		{
			this.host = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
			
		}

		#region IRestartable Members

		/// <summary>
		/// tag must be a boxed bool, since null or another type fails the cast. The cache is always
		/// dropped and auto-save always set up again, but the schema and actions are rebuilt only
		/// for true.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			this.actionCacheLookup = null;
			if ((bool)tag == true) this.SetUpSchema();
			this.SetUpAutoSave();
		}

		#endregion

		#region ISupportsUserSettings Members

		public Type UserSettingsType
		{
			get { return typeof(XmlFileDbUserSettings);}
		}

		/// <summary>
		/// The host timer takes seconds, so the default of 3 minutes becomes 180. User overrides
		/// act on the form timer instead; its Interval is in milliseconds.
		/// </summary>
		private void SetUpAutoSave()
		{ 
			// The host timer is registered only while AutoSave is true, and its interval is given
			// in seconds.
			if (this.AutoSave) 
			{
				host.SetUpTimer((int)(this.AutoSaveMinutes * 60), new System.EventHandler(this.autoSaveTimer_Tick));
			}

			if (userSettings != null) 
			{ 
				if (userSettings.AutoSaveOverride) 
				{
					this.autoSaveTimer.Enabled = userSettings.AutoSave;
				}
				if (userSettings.AutoSaveMinutesOverride) 
				{
					this.autoSaveTimer.Interval = (int)(userSettings.AutoSaveMinutes * 60 * 1000);
				}

			}
		}
		/// <summary>
		/// Saves only when the host has a file name, the store is dirty and background processing
		/// is allowed. Errors are swallowed, and the host timer is registered again after every
		/// tick, whichever timer raised it.
		/// </summary>
		private void autoSaveTimer_Tick(object sender, EventArgs e)
		{ 
			try 
			{
				if (host.UserFilename != null && this.Dirty && Radeo.Utilities.DebugSettings.Instance.AllowBackgroundProcessing) 
				{ 
					Save(host.UserFilename);
				} 
			} catch (Exception)
			{}
			host.SetUpTimer((int)(this.AutoSaveMinutes * 60), new System.EventHandler(this.autoSaveTimer_Tick));
		}
		System.Windows.Forms.Timer autoSaveTimer;
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// When true, SetUpAutoSave registers the host timer.
		/// </summary>
		[RestartOnChange(false)]
		public bool AutoSave;

		/// <summary>
		/// The UserSettings setter casts its value, so an object of another type throws
		/// InvalidCastException. Each assignment reruns SetUpAutoSave.
		/// </summary>
		[NonSerialized]
		XmlFileDbUserSettings userSettings = new XmlFileDbUserSettings();

		[PropertyNonSerialized]
		public object UserSettings
		{
			get {
				return userSettings;
			}
			set {
				this.userSettings = (XmlFileDbUserSettings)value;

				this.SetUpAutoSave();
			}
		}

		#endregion

		#region ITextSearchable Members

		/// <summary>
		/// The catalog titles in the order they are declared, or an empty array when no catalogs
		/// are set.
		/// </summary>
		public string[] Catalogs
		{
			get 
			{
				if (this.SearchCatalogs == null) return new string[]{}; 
				string[] ret = new string[this.SearchCatalogs.Length];
				int i = 0;
				foreach (SearchablePath sp in this.SearchCatalogs)
				{ 
					ret[i++] = Utility.ToString(sp.Title);
				}
				return ret;
			}
		}

		/// <summary>
		/// Finds the first catalog whose title equals catalogName and runs a snapshot query on its
		/// RootPath. Matches are then counted across the whole tree, and bookmark says how many to
		/// skip: with bookmark 20 and itemsToReturn 10, matches 21 to 30 are appended.
		/// </summary>
		public void StartSearch(
			object cookie, string catalogName, 
			ITextSearchResultSink results, FullTextSearchExpression expr, ref object bookmark, 
			int itemsToReturn, bool highPriority)
		{ 
			SearchablePath path = null;
			foreach (SearchablePath p in this.SearchCatalogs) 
			{
				if (catalogName == Utility.ToString(p.Title)) 
				{ 
					path = p;
					break;
				}
			}
			if (path == null) throw new ApplicationException("The catalog " + catalogName + " was not found");

			object[] result;

			this.host.RunSnapshotQuery(
				this.StartSession(), CPathExpression.Compile(path.RootPath), 
				null, out result, true);

			int index = 0;
			// bookmark must be null or a boxed int, because it is cast to int below.
			if (bookmark == null) bookmark = 0;
			int scanned = 0;
			CPathExpression expr2 = CPathExpression.Compile(path.RootPath);
			StartSearch(cookie, result, results, expr, ref index, ref bookmark, highPriority, (int)bookmark, ref itemsToReturn, ref scanned, expr2);
		}


		/// <summary>
		/// Scores each record in result and recurses into its nested sequences with the path
		/// extended by the field ID. index, bookmark, itemsToReturn and scanned are passed by ref,
		/// so they carry across the whole recursion.
		/// </summary>
		private void StartSearch(
			object cookie, ICollection result, 
			ITextSearchResultSink sink, FullTextSearchExpression expr,
			ref int index, ref object bookmark, 
			bool highPrio, int startAt, ref int itemsToReturn, ref int scanned, CPathExpression xpath)
		{ 
			// A field holding no sequence arrives as null through the "as" cast and ends this
			// branch.
			if (result == null) return;
			RtfProcessor conv = new RtfProcessor();
			string titleField = null;
			string dateField = null;

			CPathItem lastPathItem = xpath.GetLastPathItem();

			foreach (XmlInfoSet iset in result) 
			{ 
				string cont = null;
				string title = null;
				DateTime date = DateTime.Now;
				bool result2 = false;
				double percentRank = 0;

				Schema.ComplexType eltype = iset.Schema.FindElement(iset.SchemaElementName);
                

				// The last path item's predicate is replaced for each record with that record's
				// primary key, so xpath.ToString(true) names this exact record.
				lastPathItem.Predicate = new CPathPredicate();
				
				lastPathItem.Predicate.AddPredicate(eltype.PrimaryKey.Field1, iset[eltype.PrimaryKey.Field1]);


				foreach (Schema.ElementField fld in eltype.Fields.Values)
				{ 
					scanned++;
					// Every 100 fields scanned, a low-priority search sleeps 10 ms to give other
					// work a turn.
					if (scanned % 100 == 0 && !highPrio) 
					{
						System.Threading.Thread.Sleep(10);
						
					}
					if (fld.IsTypePrimitive)
					{ 
						// Only primitive fields marked Description, Keywords, Text or Title are
						// searched. Text fields hold RTF and are turned into plain text before
						// matching.
						if (fld.SpecialField == Schema.ElementField.SpecialFieldOptions.Description
							|| fld.SpecialField == Schema.ElementField.SpecialFieldOptions.Keywords 
							|| fld.SpecialField == Schema.ElementField.SpecialFieldOptions.Text
							|| fld.SpecialField == Schema.ElementField.SpecialFieldOptions.Title
							) 
						{
							string s = (string)iset[fld.ID];

							if (fld.SpecialField == Schema.ElementField.SpecialFieldOptions.Text && s != null)
							{ 
								conv = new RtfProcessor();
								s = conv.FromRtf(s,false);
							}

							// A score above zero is a hit. A later matching field overwrites the
							// abstract and rank, so the last matching field of a record wins.
							double r = expr.ContainsWords(s);

							if (r > 0) 
							{
								// The abstract is the first 255 characters of the field, or all of
								// it when shorter.
								cont = s.Substring(0, s.Length < 255 ? s.Length : 255);
								percentRank = r;
								result2 = true;
								// The title and date fields are found once per call, from the type
								// of the first record with a hit, and are reused for later records
								// in the same call.
								if (titleField == null)
								{ 
									foreach (Schema.ElementField f in eltype.Fields.Values)
									{ 
										if (f.SpecialField == Schema.ElementField.SpecialFieldOptions.Title)
										{
											titleField = f.ID;
											break;
										}
									}
								}
								if (dateField == null)
								{ 
									foreach (Schema.ElementField f in eltype.Fields.Values)
									{ 
										if (f.SpecialField == Schema.ElementField.SpecialFieldOptions.Date)
										{
											dateField = f.ID;
											break;
										}
									}
								}
								if (titleField != null)
								{ 
									title = (string)iset[titleField];
								}

								if (dateField != null)
								{ 
									object dt = iset[dateField];
									if (dt != null) 
									{
										// The date field must hold a DateTime, or the cast throws.
										date = (DateTime)dt;
									} else 
									{ 
										date = System.DateTime.Now;
									}
								}
							}
						}
					}

					// Nested sequences are searched inside the field loop, so a child's matches
					// are reported before its parent's. When a nested call uses up itemsToReturn,
					// the outer calls go on scanning but append nothing more.
					if (!fld.IsTypePrimitive && fld.Sequence) 
					{
						CPathExpression thisPath = xpath.Clone();
						thisPath.AddPath(fld.ID);
						this.StartSearch(cookie,iset[fld.ID] as XmlSequence, sink, expr, ref index, ref bookmark, highPrio,startAt,ref itemsToReturn,ref scanned, thisPath);
					}
				}

				// index counts every matching record. A result is appended only once index is past
				// startAt and while itemsToReturn is positive, and reaching zero ends this call.
				if (result2) 
				{ 
					TextSearchResult rs = new TextSearchResult();
					rs.Abstract = cont;
					if (title == null) 
					{
						rs.Title = XmlInfoSet.GetTitle(iset);
					} else 
					{
						rs.Title = title;
					}
					rs.CreatedDate = date;
					rs.PercentageMatch = percentRank;
					rs.ItemType = iset.Schema.FindElement(iset.SchemaElementName) ;
					rs.Path = xpath.ToString(true);
					index++;
					if (index > startAt && itemsToReturn > 0)  
					{ 
						sink.AppendResult(cookie, rs);
						itemsToReturn--;
						if (itemsToReturn == 0) return ;
					}
					bookmark = index;
				}
           }

           return ;
        }
		#endregion

		#region ITransactionLog Members

		public event ChangeLogEntryHandler ChangeLogEntry;

		#endregion

		/// <summary>
		/// Asks the host function table first and falls back to upgradeFieldValueTemp for the name
		/// "value". Any other name gives null.
		/// </summary>
		private object comp_PropertyGetter(string propName)
		{
			object ret = XmlTranslator.ExecuteFunction(this.host, propName);
			if (ret != null) return ret;
			if (propName == "value") return upgradeFieldValueTemp;

			return null;
		}


		private object upgradeFieldValueTemp;

		#endregion
		#region Helpers

		/// <summary>
		/// The file's path comes from the button's Tag and is copied to the chosen name,
		/// overwriting it. A cancelled dialog gives a null target, the copy throws, and the error
		/// is shown as a message.
		/// </summary>
		private void backupButton_Click(object sender, EventArgs e)
		{
			string backupName = (string)((Button)sender).Tag;
			FileDialog dlg = new SaveFileDialog();
			string filePath = ShowSaveAsDialog(backupName);
			try {
				System.IO.File.Copy(backupName, filePath, true);
			} catch (Exception ex) 
			{
				MessageBox.Show(this, "Unable to save file: " + ex.Message);
			}
		}

		#endregion


		/// <summary>
		/// One create, update or delete operation for the complex type CType, acting on the Owner
		/// store.
		/// </summary>
		public class DatabaseAction : IAction
		{

			#region IAction Members
			public ZenriNex.Schema.ComplexType CType;

			public CrudActionTypes ActionType;

			public XmlFileDb Owner;

			public ActionWarning[] GetPossibleWarnings()
			{
				return new ActionWarning[]{};
			}


			/// <summary>
			/// Builds a new record of the same schema and type holding only the primitive fields,
			/// so nested records and sequences are kept out of updates, change sets and event data.
			/// </summary>
			private XmlInfoSet CloneAndRemoveComplexFields(IDataSourceNode node)
			{
				XmlInfoSet cloned = new XmlInfoSet(((IProvidesSchema)node).Schema, ((IProvidesSchema)node).SchemaElementName);
				cloned.MergePrimitiveOnly(node);

				return cloned;
			}
		

			public bool ExpectsContextPath
			{
				get { return false; }
			}

			public Schema.ComplexType ContextPathType
			{
				get { return null; }
			}

			public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly)
			{
				return this.Execute(contextSource, contextPath, input, ignoreWarnings, validateOnly, null);
			}

			/// <summary>
			/// With validateOnly set, success is returned before any check. Otherwise Dirty is set
			/// first, even if the operation then fails. Input needs an absolute "Path", plus
			/// "Update" or "Insert" data, and every exception becomes an unsuccessful result with
			/// an "Operation Failed" warning.
			/// </summary>
			public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
			{
				ActionReturn ret = new ActionReturn();
				if (validateOnly) 
				{
					ret.Successful = true;
					return ret;
				}

				try 
				{
					this.Owner.Dirty = true;
					CPathItem __lastPathItem = null;
					
					string activePath = input.GetChildData("Path") as string;
					if (activePath == null) throw new ApplicationException("The path was not specified in the update");
					// An empty path throws IndexOutOfRangeException here, which the outer catch
					// turns into a failed result.
					if (activePath[0] == '.') throw new ApplicationException("Relative paths not allowed");

					if (this.ActionType == CrudActionTypes.Update) 
					{
						try 
						{
							CPathExpression remainingPath = null;
							// An update must resolve to exactly one existing record.
							ArrayList __xmlSet = XmlFileQuery.ResolvePath(this.Owner, activePath, false, ref __lastPathItem, ref remainingPath);

							if (__xmlSet.Count > 1) throw new ApplicationException("The path matches multiple nodes, can only update one node at a time");
							if (__xmlSet.Count == 0) throw new ApplicationException("No rows were effected");

							IDataSourceNode update = input.GetChildData("Update") as IDataSourceNode;

							// Only the primitive fields of the update are applied. The old values
							// are kept as a primitive-only snapshot for the change set and the
							// events.
							update = this.CloneAndRemoveComplexFields(update);
							XmlInfoSet __oldData = this.CloneAndRemoveComplexFields((XmlInfoSet)__xmlSet[0]);
							if (this.Owner.CheckPermissions) 
							{
								Schema.ComplexType ctype = ((IProvidesSchema)__oldData).Schema.FindElement(((IProvidesSchema)__oldData).SchemaElementName);
								CPathExpression pathExpr = CPathExpression.Compile(activePath);
								bool restrictedFields = false;
								if (!this.Owner.host.GetSecurityManager().GetPermissions(this.Owner , ref pathExpr, ctype, out restrictedFields, false).Edit)
								{
									throw new ApplicationException("Permission Denied");
								}
								if (restrictedFields) 
								{
									throw new ApplicationException("Permission Denied");
								}
							}

							if (this.EnableValidation) 
							{
								// Passing true skips the mandatory-field check, so only the type's
								// validate event can reject an update.
								ActionReturn ar = this.Owner.ValidateUpdates ? this.Owner.ValidateNode(__oldData, update, CPathExpression.Compile(activePath), ignoreWarnings, true) : null;
								if (ar != null) return ar;
							}

							if (!this.Owner.StoreFilesInXml) 
							{ 
								this.Owner.DBHelper.CheckForFileData
									(remainingPath, 
										update, 
										update.Schema.FindElement(update.SchemaElementName), 
										XmlDbAdapter.Helper.FileOperation.Update,
										true
									);
							}

							// The record is merged in place, then the host gets an Update change
							// with the old and new snapshots.
							this.Owner.ReplaceElement((XmlInfoSet)__xmlSet[0], update);
							ChangeSet cs = new ChangeSet();
							cs.AddChange(ChangeType.Update, activePath, remainingPath, __oldData, update);

							if (this.Owner.FireUpdates) 
							{
								this.Owner.host.ProcessUpdates(this.Owner, cs);
							}

							// By the time these events run, the store and the host have already
							// been updated, so an unsuccessful result is returned without undoing
							// the change.
							if (this.EnableValidation) 
							{
								IDataSource newData = update;

								ActionReturn ret1 = this.Owner.RaiseEvent(ignoreWarnings, 
									update.Schema.FindElement(update.SchemaElementName).UpdateEvent, 
									update.SchemaElementName, 
									XmlFileQuery.GetEventSafePath(update, activePath), 
									__oldData, 
									ref newData);
								if (ret1 != null) 
								{
									if (!ret1.Successful) return ret1;
								}

								ActionReturn ret2 = this.Owner.RaiseEvent(ignoreWarnings,
									update.Schema.FindElement(update.SchemaElementName).ChangeEvent, 
									update.SchemaElementName, 
									XmlFileQuery.GetEventSafePath(update, activePath), 
									__oldData, 
									ref newData);
								if (ret2!= null) 
								{
									if (!ret2.Successful) return ret2;
								}
							}

						} catch (Exception)
						{
							throw ;
						}

					}
					if (this.ActionType == CrudActionTypes.Insert) 
					{
						CPathExpression remainingPath = null;
						// Passing true resolves the parent for an insert. The last path item names
						// the field to insert into and must not carry a predicate.
						ArrayList __xmlSet = XmlFileQuery.ResolvePath(this.Owner, activePath, true, ref __lastPathItem, ref remainingPath);
						if (__lastPathItem != null && __lastPathItem.Predicate != null) throw new ApplicationException("The parent of an inserted node cannot have a predicate. It must be a sequence element.");						


						try 
						{
							IDataSourceNode __data = input.GetChildData("Insert") as IDataSourceNode;
							// A deep insert imports the whole input tree. Otherwise only primitive
							// fields are kept.
							if (config != null && config.IsDeep) 
							{
								XmlInfoSet set = new XmlInfoSet(__data.Schema, __data.SchemaElementName);
								set.ImportData(__data);
								__data = set;
							} else 
							{ 
								__data = this.CloneAndRemoveComplexFields(__data);
							}
							Schema.ComplexType inputType = ((IProvidesSchema)__data).Schema.FindElement(((IProvidesSchema)__data).SchemaElementName) ;

							if (!this.Owner.StoreFilesInXml) 
							{ 
								this.Owner.DBHelper.CheckForFileData(remainingPath, __data, __data.Schema.FindElement(__data.SchemaElementName), XmlDbAdapter.Helper.FileOperation.Insert, true);
							}

							// The path must resolve to exactly one parent. These checks run after
							// the file-data handling above.
							if (__xmlSet.Count > 1) throw new ApplicationException("The path matches multiple nodes, an inserted node must only have 1 parent");
							if (__xmlSet.Count == 0) throw new ApplicationException("No nodes match the given path");
							IDataSource __parentNode = (IDataSource)__xmlSet[0];

							if (config != null && config.IsDeep) 
							{
								XmlInfoSet.SetDefaultsDeep(__data);
							} else 
							{
								XmlInfoSet.SetDefaults(__data);
							}

							// Every AutoIncrement field of the type takes the next number from the
							// type's shared counter. With no entry for "Note", one such field gets
							// 1. Two such fields get 1 and 2, and the next insert gets 3 and 4.
							foreach (Schema.ElementField fld in inputType.Fields.Values)
							{ 
								if (fld.SpecialField == Schema.ElementField.SpecialFieldOptions.AutoIncrement)
								{
									int i = 0;

									lock(this.Owner.Counters)
									{ 
										if (this.Owner.Counters.Contains(inputType.Name)) 
										{
											i = (int)this.Owner.Counters[inputType.Name];
										}
										i++;
										this.Owner.Counters[inputType.Name] = i;
									}
									__data.InternalSet(fld.Name,i);

								}
							}

							// Create rights are checked on the parent path, with true as the last
							// argument on this insert path.
							if (this.Owner.CheckPermissions) 
							{ 
								CPathExpression pathExpr = CPathExpression.Compile(activePath);
								bool restrictedFields = false;
								if (!this.Owner.host.GetSecurityManager().GetPermissions(this.Owner , ref pathExpr, inputType, out restrictedFields, true).Create)
								{
									throw new ApplicationException("Permission Denied");
								}
								if (restrictedFields) 
								{
									throw new ApplicationException("Permission Denied");
								}
							}


							if (this.EnableValidation) 
							{
								// Passing false runs the mandatory-field check after defaults and
								// counters are set, so filled fields count as present.
								ActionReturn ar = this.Owner.ValidateUpdates ? this.Owner.ValidateNode(null, __data, CPathExpression.Compile(activePath), ignoreWarnings, false) : null;
								if (ar != null) 
								{
									return ar;
								}
							}

							// A root path has no last item, so field is null and Insert merges the
							// data into the root.
							__data = this.Owner.Insert(__parentNode, __lastPathItem == null ? null : __lastPathItem.Name, __data, new Hashtable());

							ChangeSet cs = new ChangeSet();
							cs.AddChange(ChangeType.Insert, activePath, remainingPath, null, __data);
							if (this.Owner.FireUpdates) 
							{
								this.Owner.host.ProcessUpdates(this.Owner, cs);
							}


							//prepare for the events
							object keyVal = XmlInfoSet.GetNodeKey(__data);
							// This check comes after the record is stored and reported, so a
							// failure here leaves the record in place.
							if (keyVal == null) { throw new ApplicationException("The node does not contain key data"); }

							CPathExpression eventPath = CPathExpression.Compile(activePath);

							// For a non-root path the new record's key is added as a predicate, so
							// the event path names the inserted record.
							if (!CPathExpression.IsRoot(activePath)) 
							{
								eventPath.GetLastPathItem().GetPredicate().AddPredicate
									(((IProvidesSchema)__data).Schema.FindElement(((IProvidesSchema)__data).SchemaElementName).PrimaryKey.Field1, keyVal);
							}

							IDataSource newDataSL = this.CloneAndRemoveComplexFields(__data) ;

							// The change event gets an empty old record of the same type, and its
							// result is not checked.
							if (this.EnableValidation) 
							{
								this.Owner.RaiseEvent(ignoreWarnings,
									__data.Schema.FindElement(__data.SchemaElementName).ChangeEvent, 
									__data.SchemaElementName, 
									eventPath.ToString(true), 
									new XmlInfoSet(__data.Schema, __data.SchemaElementName), 
									ref newDataSL);
							}
							
						}
						catch (Exception)
						{
							throw;
						}
					}
					if (this.ActionType == CrudActionTypes.Delete)
					{
						CPathItem svdLastPathItem = null;
						CPathExpression remainingPath = null;

						ArrayList __xmlSet = XmlFileQuery.ResolvePath(this.Owner, activePath, false, ref svdLastPathItem, ref remainingPath);
						if (__xmlSet.Count == 0) throw new ApplicationException("No nodes match the given path");

						// A path that matches several nodes (a whole list) deletes each of them by
						// its key, as the SQL stores do, unless the config asks for one only.
						if (__xmlSet.Count > 1 && (config == null || !config.DeleteSingleOnly))
						{
							foreach (XmlInfoSet __each in __xmlSet)
							{
								CPathExpression __eachPath = CPathExpression.Compile(activePath);
								__eachPath.AppendPredicate(__each.Schema.FindElement(__each.SchemaElementName).PrimaryKey.Field1, XmlInfoSet.GetNodeKey(__each));
								XmlInfoSet __eachInput = new XmlInfoSet();
								__eachInput.Add("Path", __eachPath.ToString());
								ret = this.Execute(contextSource, contextPath, __eachInput, ignoreWarnings, validateOnly, new UpdateDetails() { DeleteSingleOnly = true });
								if (!ret.Successful) return ret;
							}
							return ret;
						}
						XmlInfoSet __nodeToDelete = (XmlInfoSet)__xmlSet[0];

						XmlInfoSet __cnode = this.CloneAndRemoveComplexFields(__nodeToDelete);
						
						if (this.Owner.CheckPermissions) 
						{
							CPathExpression pathExpr = CPathExpression.Compile(activePath);
							bool restrictedFields = false;
							Schema.ComplexType ctype = ((IProvidesSchema)__cnode).Schema.FindElement(((IProvidesSchema)__cnode).SchemaElementName);
							if (!this.Owner.host.GetSecurityManager().GetPermissions(this.Owner , ref pathExpr, ctype, out restrictedFields, false).Delete)
							{
								throw new ApplicationException("Permission Denied");
							}
							if (restrictedFields) 
							{
								throw new ApplicationException("Permission Denied");
							}
						}

						ret = null;

						// The pre-delete events run over the record and its referenced child
						// sequences. Any non-null result is a failure and stops the delete before
						// anything is removed.
						CascadeDelRet ret2 = this.CascadeDeleteEvents(true, ignoreWarnings, __nodeToDelete.SchemaElementName, activePath, null, null);
						ret = ret2.ret;

						if (ret != null) return ret; //check these again

						this.Owner.DeleteNode(__nodeToDelete);

						// The path no longer resolves after removal, so the post-delete pass
						// reuses the record and parent path found by the pre-delete pass.
						ret2 = this.CascadeDeleteEvents(false, ignoreWarnings,__nodeToDelete.SchemaElementName, activePath, ret2.node, ret2.expr);
						ret = ret2.ret;

						if (ret != null) return ret; //check these again

						ChangeSet cs = new ChangeSet();
						cs.AddChange(ChangeType.Delete, activePath, remainingPath, __cnode, null);

						// The Delete change set is only sent when validation is also enabled.
						if (this.Owner.FireUpdates && this.EnableValidation ) 
						{
							this.Owner.host.ProcessUpdates(this.Owner, cs);
						}

						ret = new ActionReturn();
					}

				}
				catch (Exception ex)
				{
					// ret may already hold the result of a per-record delete from the multi-node
					// branch.
					if (ret == null) ret = new ActionReturn();
					ret.Successful = false;
					ret.AddWarning("Operation Failed", ex.Message, ex);
					return ret;
				}
				ret.Successful = true;
				return ret;
			}

			/// <summary>
			/// Carries the event result plus the record and parent path found in the pre-delete
			/// pass over to the post-delete pass.
			/// </summary>
			public class CascadeDelRet
			{
				public ActionReturn ret;
				public XmlInfoSet node;
				public CPathExpression expr;
			}

			/// <summary>
			/// Fires the delete event (prePost true) or post-delete event (false) for the record at
			/// path, then recurses into every sequence field of reference type. Each child is
			/// addressed by the parent path plus its primary key, and the first failing child's
			/// result is returned.
			/// </summary>
			private CascadeDelRet CascadeDeleteEvents(bool prePost, string[] ignoreWarnings, string type, string path, XmlInfoSet nodeToUse, CPathExpression exprToUse)
			{  
				ActionReturn ret = null;
				CPathExpression parentPath = null;
				CPathItem lastPathItem = null;

				XmlInfoSet xmlChild = nodeToUse;

				// Without a record from an earlier pass, the path is resolved and its first match
				// taken.
				if (xmlChild == null) 
				{
					xmlChild = (XmlInfoSet)Utility.GetFirst(XmlFileQuery.ResolvePath(this.Owner, path, false, ref lastPathItem, ref parentPath));
				} else 
				{
					parentPath = exprToUse;
				}

				IDataSource data = null;
				
				if (this.EnableValidation) 
				{
					if (prePost) 
					{
						ret = this.Owner.RaiseEvent(ignoreWarnings,
							xmlChild.Schema.FindElement(xmlChild.SchemaElementName).DeleteEvent, 
							type,
							path,
							xmlChild,
							ref data);
					} else 
					{
						ret = this.Owner.RaiseEvent(ignoreWarnings,
							xmlChild.Schema.FindElement(xmlChild.SchemaElementName).PostDeleteEvent, 
							type,
							path,xmlChild,
							ref data);
					}
				}

				CascadeDelRet rt = new CascadeDelRet();
				rt.node = xmlChild;
				rt.ret = ret;
				rt.expr = parentPath;

				if (ret != null) 
				{
					if (!ret.Successful) return rt ;
				}

				if (xmlChild == null) return rt;
				Schema.ComplexType ctype = xmlChild.Schema.FindElement(xmlChild.SchemaElementName);
				// Only the post-delete pass asks DBHelper to delete file data, using the path
				// handed over from the pre-delete pass.
				if (!prePost) {
					this.Owner.DBHelper.CheckForFileData(exprToUse, null, ctype, XmlDbAdapter.Helper.FileOperation.Delete, false);
				}

				foreach (Schema.ElementField field in ctype.Fields.Values)
				{ 
					if (field.Sequence && field.FieldType == Schema.ElementField.ElementFieldType.Reference) 
					{
						CPathExpression expr = parentPath.Clone();
						expr.AddPath(field.Name);
						
						CPathExpression expr2 = null;
						foreach (XmlInfoSet xmlChild2 in XmlFileQuery.ResolvePath(this.Owner, expr.ToString(true), false, ref lastPathItem, ref expr2))
						{
							Schema.ComplexType ctype2 = ctype.OwnerSchema.FindElement(field.ComplexType);

							CPathExpression expr3 = expr.Clone();
							// The child path gets the child's primary key as a predicate, so the
							// recursive call resolves exactly that record.
							expr3.AppendPredicate(ctype2.PrimaryKey.Field1, xmlChild2.GetChildData(ctype2.PrimaryKey.Field1));


							CascadeDelRet ret3 = CascadeDeleteEvents(prePost, ignoreWarnings, ctype2.Name, expr3.ToString(true), null, null);
							if (ret3 != null && ret3.ret != null) 
							{
								if (!ret3.ret.Successful) return ret3;
							}
						}
					}
				}

				
				return rt;
			}

			/// <summary>
			/// When false, the action skips validation, business events and the Delete change set.
			/// </summary>
			public bool EnableValidation = true;

			/// <summary>
			/// For example, an Update action on type Task reads "Update item at Task".
			/// </summary>
			public string Description
			{
				get 
				{
					string desc = "";
					if (this.ActionType == CrudActionTypes.Insert) 
					{
						desc = "Insert item as ";
					}
					if (this.ActionType == CrudActionTypes.Delete) 
					{
						desc = "Delete item at ";
					}
					if (this.ActionType == CrudActionTypes.Update) 
					{
						desc = "Update item at ";
					}
					return desc + this.CType.Name;

				}
			}

			/// <summary>
			/// The action type's enum name followed by the type name, such as "InsertTask".
			/// </summary>
			public string Name
			{
				get { return this.ActionType.ToString() + this.CType.Name; }
			}

			public Schema.ComplexType Output
			{
				get { return null;}
			}

            public Schema.ComplexType Input
            {
                get { return CType; }
            }
            
            public bool IsInputSequence { get { return false; } }

			public string ThrottleByPathField
			{
				get { return null;}
			}

			public bool Throttle
			{
				get { return false;}
			}
		

		#endregion
		}
		#region ICeliumCloseNotification Members

		/// <summary>
		/// Saves to LoadFileWhenDone whenever it is set, whatever the dirty flag or forceClose.
		/// </summary>
		void ICeliumCloseNotification.Close(bool forceClose)
		{
			if (LoadFileWhenDone != null) 
			{ 
				this.Save(LoadFileWhenDone);
			}
			
		}

		#endregion

		#region IDatabaseProvider Members

		/// <summary>
		/// A new object on each read, with geospatial indexing off and lockless writes on.
		/// </summary>
		public DatabaseFeatures Features
		{
			get 
			{
				DatabaseFeatures feats = new DatabaseFeatures();
				feats.GeoSpatialIndexing = false;
				feats.LocklessWrites = true;
				return feats;
			}
		}

		public long GetDatabaseSize()
		{
			long size = this.CountRecords(this.GetDataStore());
			return size;
		}

		private long CountRecords(IDataSourceNode node)
		{
			long size = 0;
			if (node != null) 
			{ 
				foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
				{
					if (de.Value is IDataSourceNode) 
					{
						size += CountRecords((IDataSourceNode)de.Value);
					} else if (de.Value is IDataSourceSequence) 
					{
						foreach (IDataSourceNode child in ((IDataSourceSequence)de.Value)) 
						{
							size += CountRecords(child);
						}
					}
				}
			}

			return size;
		}


		#endregion
	}
}
