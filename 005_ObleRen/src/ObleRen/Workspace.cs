/*
 * Workspace is a splitter control that also acts as the host for scripts, queries and temp files.
 * GetTempFile registers GUID-named files with an expiry, and RemoveTempFiles deletes expired ones
 * and re-arms its own timer. RunScript either handles two single-line recalc shortcuts directly or
 * runs the script on the shared DbfScriptEngine against a copy of the input node. RunFieldRecalc
 * walks a path upward to the requested type, evaluates that field's formula and writes the result
 * back, and can cascade through following rows. The AddGlobalService and AddTypeService overloads
 * append entries to ProjConfig by rebuilding its arrays.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZenriNex;

using AppSharp.XAML;
using Radeo.Utilities;

using GenParser.ExpressionEngine;
using ControlLib;


using XmlDbAdapter;
using ObleRen.BizScript;


using calrora;

using static ObleRen.ServiceTemplateTree;




namespace ObleRen
{
	public partial class Workspace : calrora.Splitter.SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable, IObjectContainer, IQueryEngineHost, IQueuedItemHost, ICeliumTempFileServer
	{
		[NonSerialized]
			public bool BringToFrontAtStartup = false;

		/// <summary>
		/// Needed by CheckAppReg, which calls through it without a null check.
		/// </summary>
		[NonSerialized]
			public ApplicationManager Owner;
		// properties used by Owner go here
		public ArrayList SystemControls = new ArrayList();
		public bool InteractiveMode = true;

		[NonSerialized]
			public SecManager currPermissions = null;
		[NonSerialized]
			public Object CurrentDebugSession = null;
		protected AccountManager acctManager;

		public List<string> WorkflowList;
		[NonSerialized]
			public string AppPathOverride;
		private ServiceTemplateTree.Celium TemplateRoot;
		private ProgressDialog ProgDialog;
		private System.ComponentModel.Container components;
		private TypeServices globalTypeServicesCache;
		private Dictionary<string, TypeServices> typeServiceCache;
		private bool initializedSecMgr;
		private bool dirty;
		internal calrora.Splitter.SplitterCtl.WorksheetView DefaultView;
		private bool cumulativePendingEventsTimerSet;
		/// <summary>
		/// Holds threads started for background jobs.
		/// </summary>
		private List<Thread> jobThreads = new List<Thread>();

		/// <summary>
		/// Each action code is paired with the script text that follows it.
		/// </summary>
		public const string DeleteActionCode = "_Delete";
		public const string DeleteActionScript = "on error suppress line numbers\r\n [status \"Deleting\", 1 to 100] delete at &path\r\n";
		public const string DeleteSelActionCode = "_DeleteSel";
		/// <summary>
		/// Progress advances by 90 divided by the selection count, so three selected items report
		/// 0, 30 and 60 as each is deleted.
		/// </summary>
		public const string DeleteSelActionScript = "on error suppress line numbers\r\n var #step = 90 div Count(#selection)\r\n var #index = 0\r\n loop through #selection as &selPath\r\n\tstatus \"Deleting\", #index\r\n delete at &selPath\r\nset #index = #index + #step\r\n end loop\r\n";

		/// <summary>
		/// The constructor sets its host to this workspace.
		/// </summary>
		internal SubscriptionMgr SubMgr = new SubscriptionMgr();
		/// <summary>
		/// The constructor sets Owner to this workspace and subscribes to its Saving event.
		/// </summary>
		public ProjectConfig	ProjConfig = new ProjectConfig();
		public BusinessRulesConfig BizRules = new BusinessRulesConfig();
		private Hashtable			trackedActions = new Hashtable();

		// debugging log for typeexes
		internal ArrayList		Log = new ArrayList();

		/// <summary>
		/// Keyed by path, with one LocalString per path holding a default text plus per-culture
		/// texts; accessed only under a lock on the table.
		/// </summary>
		[ContainsType(typeof(LocalString), "Default")]
			public Hashtable		StringTable = new Hashtable();

		/// <summary>
		/// GetTempFile adds entries, and RemoveTempFiles replaces the list with the entries that
		/// have not expired.
		/// </summary>
		private List<Tempfile> tempFiles = new List<Tempfile>();

		/// <summary>Gets a path that points to a temporary file that can be read by the client and by the server.  </summary>
		/// <param name="extensionWithDot">'.xml' or 'pdf', for example.</param>
		/// <param name="lifeInMinutes">Amount of time until the file is deleted</param>
		/// <param name="urlToFile">The url that goes with the path</param>
		public string GetTempFile(string extensionWithDot, int lifeInMinutes, out string urlToFile)
		{
			// The returned file is not created here; only its name and expiry are recorded.
			string dir = GetTempPath();
			string urlFile;
			// The name is a fresh GUID plus the extension, so ".pdf" gives something like
			// dir\<guid>.pdf, and urlFile keeps just that file name.
			string f = Path.Combine(dir, urlFile = Guid.NewGuid().ToString() + extensionWithDot);
			lock (tempFiles)
			{
				var tf = new Tempfile();
				tf.FileName = f;
				// Asking for 10 minutes sets the expiry to 10 minutes from the current local time.
				tf.TimeOut = DateTime.Now.AddMinutes(lifeInMinutes);
				tempFiles.Add(tf);
			}
			// The URL carries only the file name, never the directory.
			urlToFile = "gettempfile.aspx?filename=" + urlFile;
			return f;
		}

		/// <summary>
		/// Rebuilds the list rather than removing entries while enumerating it.
		/// </summary>
		public void RemoveTempFiles(object sender, EventArgs args)
		{
			lock (tempFiles)
			{
				List<Tempfile> newTempFiles = new List<Tempfile>();
				foreach (Tempfile f in tempFiles)
				{
					// An entry whose expiry has not yet passed is kept; all others are deleted.
					if (f.TimeOut > DateTime.Now)
						newTempFiles.Add(f);
					else
					{
						try 
						{
							File.Delete(f.FileName);
						}
						catch(Exception e)
						{
							// A failed delete is only traced, and the entry is still dropped, so
							// it is never retried.
							DebugTrace("TempFiles", "Error deleting temp file: " + e);
						}
					}
				}
				tempFiles = newTempFiles;
			}
			// Re-arms itself each time, so one call starts a repeating cleanup cycle.
			SetUpTimer(60,  RemoveTempFiles );
		}

		Hashtable			userSettingsCache = new Hashtable();
		Hashtable			topLevelControlsUserSettingsCache = new Hashtable();

		public string		CurrentView = "Def";
		private Stack timerStack = new Stack();

		System.Text.StringBuilder queryTracer = new System.Text.StringBuilder();

		ReaderWriterLock resolveCacheLock = new ReaderWriterLock();
		Hashtable		resolveCache = new Hashtable();
		Hashtable		schemaCache = new Hashtable();

		internal QueryExpressions	DbfScriptEngine = new QueryExpressions();
		ProfilerSettings	profilerSettings = new ProfilerSettings();
		Dictionary<string, IDataSource> QueryCache = new Dictionary<string, IDataSource>();

		UserOptionsConfig	currentOptions = new UserOptionsConfig();
		
		Hashtable businessEventCache = new Hashtable(); // Schema->BusinessRuleEvent
		private object asyncFireEventLock = new object();
		private Hashtable cumulativePendingEvents = new Hashtable(); // event name->details
		public PropertyLinkManager LinkMgr = new PropertyLinkManager();	// Names of event args -> links between objects



		/// <summary>
		/// HelpDb, the account manager and the SubMgr host are set before InitializeComponent runs,
		/// and ProjConfig's owner and handlers are set after it.
		/// </summary>
		public Workspace()
		{
			// Replaces the field initializer's list with one presized to 5000 entries.
			Log = new ArrayList(5000);
			acctManager = new WSpaceAccountManager(this);
			SubMgr.host = this;
			HelpDb = new HelpDatabase(this);

			base.ForeignControlDragOver +=  ForeignObjectDragOver ;
			base.VisibilityChange += new PaneEventHandler( Workspace_VisibilityChange );

			InitializeComponent();

			ProjConfig.Owner = this;
			this.PaintBorder = true;

			SetUpLinkEvents();
			this.ProjConfig.Saving += new EventHandler(ProjConfig_Saving);
		}

		public event EventHandler ProjectConfigChanged;

		/// <summary>
		/// Same as the full overload with no additional variables.
		/// </summary>
		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint)
		{
			return RunScript(sender, script, contextSource, contextPath, iset, report, ignoreWarnings, ref log, locationHint, null);
		}

		public ActionReturn RunScript(object sender, string script, IQuerySourceSession contextSource, string contextPath, IDataSourceNode iset, bool report, string[] ignoreWarnings, ref string log, string locationHint, Hashtable additionalVars)
		{
			XmlInfoSet actionVars = new XmlInfoSet();
			// The default database and its schema are fetched first because both shortcut forms
			// below need them.
			IQuerySourceSession defaultDb = Resolve(this.ProjConfig.DefaultDatabase) as IQuerySourceSession;
			Schema defaultDbSchema = null;
			string schemaElementName;
			defaultDb.GetQueryResultSchema(out defaultDbSchema, out schemaElementName);

			object ret = null;

			// A one-line script of the form dbf:PointersRecalc("Total","Order","Customer") is
			// split on parentheses and commas; token 0 is the function name. Arguments therefore
			// cannot contain commas or parentheses.
			if (!script.Contains("\r\n")
				&& script.StartsWith("dbf:PointersRecalc("))
			{
				string[] parms = script.Split(new string[] { "(", ")", "," }, StringSplitOptions.RemoveEmptyEntries);
				string pointingIn = parms[1].Trim('"').Trim(' ');
				string type = parms[2].Trim('"').Trim(' ');
				string field = parms[3].Trim('"').Trim(' ');
				// The first argument becomes the field to recompute, the second the type and the
				// third the pointing field; with the example, Total is recomputed on each Order
				// that points to the context through Customer.
				return PointersRecalc(defaultDb, defaultDbSchema, contextPath, type, field, pointingIn, ignoreWarnings);
			}

			// One-line recalc("Order","Total",...,true) form: token 1 is the type, token 2 the
			// field, and token 4 must parse as true or false, otherwise bool.Parse throws.
			if (!script.Contains("\r\n")
				&& script.StartsWith("recalc("))
			{
				string[] parms = script.Split(new string[] { "(", ")", "," }, StringSplitOptions.RemoveEmptyEntries);
				string type = parms[1].Trim('"').Trim(' ');
				string field = parms[2].Trim('"').Trim(' ');
				string recalc = parms[3].Trim('"').Trim(' ');
				bool parentOfContext = bool.Parse(parms[4].Trim('"').Trim(' '));
				return RunFieldRecalc(defaultDb, defaultDbSchema, contextPath, type, field,  parentOfContext, ignoreWarnings);
			}

			// While a link update event is being sent, non-shortcut scripts are skipped and an
			// empty result is returned; the shortcuts above still run.
			if (Radeo.Utilities.Utility.ActionSender.LinkUpdateEvent)
				return new ActionReturn();

			QueryExpressions dbf = DbfScriptEngine;
			dbf.Host = this;
			XmlInfoSet newIset = null;
			// The script works on a new XmlInfoSet filled from iset, and CopyPaths then carries
			// the Path values into the nested nodes.
			if (iset != null)
			{
				newIset = new XmlInfoSet(iset.Schema, iset.SchemaElementName);
				newIset.ImportData(iset);
				newIset.Path = iset.Path;
				CopyPaths(iset, newIset);
			}

			IChanges changeHolder = newIset;
			// Change tracking is switched on only when a copy exists and has a schema.
			if (changeHolder != null && newIset.Schema != null)
			{
				changeHolder.GetChanges(true);
				changeHolder.TrackChanges = true;
			}
			QueryExpressions.ProgramState pstate = new QueryExpressions.ProgramState();
			object cache = QueryExpressions.MainScriptCache;
			
			
			object[] parms1 = null;
			// Extra variables are flattened to alternating name and value entries, so {a: 1}
			// becomes ["a", 1], in Hashtable enumeration order.
			if (additionalVars != null)
			{
				List<object> parms2 = new List<object>();
				foreach (DictionaryEntry de in additionalVars)
				{
					parms2.Add(de.Key);
					parms2.Add(de.Value);
				}
				parms1 = parms2.ToArray();
			}

			dbf = dbf.ExecuteScript(this, script, newIset, contextPath, ignoreWarnings, ref log, ref pstate, parms1, locationHint, ref cache);
			// The cache passed by ref may be replaced, so its compiled-code cache and lock are
			// copied back into the shared MainScriptCache for later runs.
			QueryExpressions.MainScriptCache.pCodeCache = (cache as QueryExpressions.ScriptCache).pCodeCache;
			QueryExpressions.MainScriptCache.pCodeCacheLock = (cache as QueryExpressions.ScriptCache).pCodeCacheLock;
			
			

			ret = dbf.ReturnValue;

			// The script's return value is passed back untyped.
			ActionReturn res = new ActionReturn();
			res.UnTypedData = ret;
			return res;			
		}

		/// <summary>
		/// Recurses through non-primitive fields. Sequence items are matched by position with
		/// 1-based ItemAt indexes, so both nodes must have the same shape.
		/// </summary>
		private void CopyPaths(IDataSourceNode iset, IDataSourceNode newIset)
		{
			newIset.Path = iset.Path;
			if (iset.Schema != null)
			{
				foreach (Schema.ElementField f in iset.Schema.FindElement(iset.SchemaElementName).GetNonPrimitiveFields())
				{
					object newValue = newIset.GetChildData(f.Name);
					object origIValue = iset.GetChildData(f.Name) ;
					if (newValue is IDataSourceSequence)
					{
						int i = 1;
						foreach (IDataSourceNode node in(newValue as IDataSourceSequence))
						{
							CopyPaths((origIValue as IDataSourceSequence).ItemAt(i++) as IDataSourceNode, node);
						}
					}
					else if (newValue is IDataSourceNode)
						CopyPaths(origIValue as IDataSourceNode, newValue as IDataSourceNode);
				}
			}
		}

		/// <summary>
		/// Finds every path that points to the context through fieldName on typeName and recomputes
		/// fieldToReCalc on each one. The results of those recalcs are not inspected.
		/// </summary>
		private ActionReturn PointersRecalc(IQuerySourceSession sess, Schema schema, string contextPath, string typeName, string fieldName, string fieldToReCalc, string[] ignoreWarnings)
		{
			CPathExpression[] pointers = QueryExpressions.Functions.PointersTo(CPathExpression.Compile(contextPath), schema.FindElement(typeName), fieldName, this);
			int i = 0;
			foreach (CPathExpression initerator in pointers)
			{
				i++;
				RunFieldRecalc(sess, schema, initerator.ToString(), typeName, fieldToReCalc, false, ignoreWarnings);
			}

			return new ActionReturn();
		}

		/// <summary>
		/// Permissioning is switched off globally for the whole recalc and restored in finally. Any
		/// exception is returned inside an ActionReturn rather than thrown.
		/// </summary>
		public ActionReturn RunFieldRecalc(IQuerySourceSession defaultQuerySource, Schema schema, string contextPath, string typeName, string fieldName,  bool parentOfContext, string[] ignoreWarnings)
		{
			bool enablePermissioning = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;
			try
			{
				Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = false;
				CPathExpression path = CPathExpression.Compile(contextPath);

				if (parentOfContext) path.RemoveLastPathItem();

				// Walks upward from the context. For /Customer[1]/Order[2]/Line[3] with typeName
				// Order, the Line level fails to match, its last item is removed, and the Order
				// level then matches.
				while (path.Path.Length > 0)
				{
					Schema.ComplexType type = path.GetCType(schema);

					if (type.Name == typeName)
					{
						string formula = type.FindField(fieldName).Formula;
						QueryExpressions expr = DbfScriptEngine;
						expr.Host = this;

						// A type without a formula for the field throws, and the catch below turns
						// that into an error result.
						if (formula == null)
						{
							throw new ApplicationException("The formula is not configured for '" + fieldName + "' in '" + typeName + "'");
						}

						IDataSourceNode previous = null;
						bool oldRow = false;

						// If the snapshot finds nothing, an empty node of the type is used so the
						// formula still evaluates.
						IDataSourceNode node = RunSnapshotQuery(defaultQuerySource.StartSession(), path, (FieldReference[])null) as IDataSourceNode;
						if (node == null)
							node = new XmlInfoSet(schema, typeName);
						bool processSeq = false;
						node.Path = path.ToString();

						// A formula that uses #previous gets the preceding row. If it reads
						// #previous/ of the same field, values chain, so every following row is
						// recomputed in order, each against the row just updated.
						if (formula.Contains("#previous"))
						{
							oldRow = true;
							previous = QueryExpressions.Functions.GetPrevRow(this, node, (CPathExpression)path.Clone());
							if (formula.Contains("#previous/" + fieldName))
								processSeq = true;
						}

						object res = RunFieldRecalcOnNode(defaultQuerySource, schema, typeName, fieldName, path, formula, expr, previous, ref node, ignoreWarnings);

						if (processSeq)
						{
							IDataSourceSequence	seq = QueryExpressions.Functions.GetNextRowList(this, defaultQuerySource.StartSession(), node, path);
							previous = node;
							if (seq != null)
							{
								foreach (IDataSourceNode inode in seq)
								{
									IDataSourceNode inode2 = inode;
									// inode2 is passed by ref and receives the updated node, which
									// then serves as previous for the next row.
									RunFieldRecalcOnNode(defaultQuerySource, schema, typeName, fieldName, CPathExpression.Compile(inode.Path), formula, expr, previous, ref inode2, ignoreWarnings);
									previous = inode2;

								}
							}
						}
						return new ActionReturn();
					}

					// No match at this level, so move up one level; a path that empties out ends
					// the loop with an empty result.
					path.RemoveLastPathItem();
				}

				// hmm, none of the nodes matched the typeName?  Nevermind 
			}
			catch (Exception e)
			{
				ActionReturn ret = new ActionReturn(e);
				return ret;
			} finally
			{
				Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = enablePermissioning;
			}

			return new ActionReturn();
		}

		/// <summary>
		/// Evaluates one formula and saves its result at path. On success, node is replaced with a
		/// copy that holds the new value, so callers can chain rows.
		/// </summary>
		internal object RunFieldRecalcOnNode(IQuerySourceSession defaultQuerySource, Schema schema, string typeName, string fieldName, CPathExpression path, string formula, QueryExpressions expr, IDataSourceNode previous, ref IDataSourceNode node, string[] ignoreWarnings)
		{
			object res = null;
			// A leading '=' is dropped.
			if (formula.StartsWith("=")) formula = formula.Substring(1);
			// Text after the first '|' is dropped unless the formula contains "| ". For example,
			// "=a+b|fmt" becomes "a+b", while "a | b" is kept whole.
			if (formula.Contains("|") && !formula.Contains("| "))
			{
				formula = formula.Substring(0, formula.IndexOf('|'));
			}
			// Evaluate the expression.  

			try
			{
				// The formula sees previous (possibly null) and root, the compiled "/" path, as
				// variables.
				res = expr.Evaluate( this, node, path.Clone(), formula, new object[] {
																"previous", previous,
																"root",CPathExpression.Compile("/")
				});
				
				// Renderable results are converted through Render before being saved.
				if (res is ICustomRender)
					res = (res as ICustomRender).Render(node, expr);

			}
			catch (Exception e)
			{
				throw new ApplicationException( "Error evaluating formula in field '" + fieldName + "' in type '" + typeName + "': "+e.Message, e);
			}

			// Save the new data                            
			try
			{
				// The update sends a node holding only the recomputed field.
				XmlInfoSet newIset = new XmlInfoSet(schema, typeName);
				newIset.InternalSet(fieldName, res);
				defaultQuerySource.StartSession().UpdateAction.ExecuteUpdate(path.ToString(), newIset, ignoreWarnings, false, null);

				// The field is set again after ImportData, so the returned node keeps the new
				// value.
				newIset.ImportData(node);
				newIset.InternalSet(fieldName, res);
				node = newIset;
			}
			catch (Exception e)
			{
				// Script runtime errors and ActionReturn exceptions pass through unchanged; every
				// other exception is wrapped with the field and type names.
				if (e is ExpressionRuntimeException)
					throw e;
				if (e is ActionReturn)
					throw e;
				throw new ApplicationException("Error updating value after evaluating formula in field '" + fieldName + "' in type '" + typeName + "': " + e.Message, e);
			}
			return res;
		}


		/// <summary>
		/// An existing entry gains or changes the culture text. A new entry takes localized as its
		/// default and adds the culture text only when localized is not null.
		/// </summary>
		public void SetStringTableValue(string path, string cultureID, string localized)
		{
			lock (StringTable)
			{
				if (StringTable.Contains(path))
				{
					AppSharp.XAML.LocalString tr = (AppSharp.XAML.LocalString)StringTable[path];

					tr.Add(cultureID, localized);
				}
				else
				{
					AppSharp.XAML.LocalString tr = new AppSharp.XAML.LocalString();
					tr.Default = localized;
					if (localized != null)
						tr.Add(cultureID, localized);
					StringTable.Add(path, tr);
				}
			}
		}

		/// <summary>
		/// Returns the LocalString's ToString text, or null when the path has no entry.
		/// </summary>
		public string GetStringTableValue(string path)
		{
			lock (StringTable)
			{
				if (StringTable.Contains(path))
				{
					AppSharp.XAML.LocalString tr = (AppSharp.XAML.LocalString)StringTable[path];
					return tr.ToString();

				}
				return null;
			}
		}

		/// <summary>
		/// Drops the saved settings for the current view and then reloads it by name. The name is
		/// kept in s because CurrentView is cleared first.
		/// </summary>
		public void RevertView()
		{
			UserSettings.ViewSettings.Remove(CurrentView);
			string s = CurrentView;
			CurrentView = null;
			LoadView(s);
		}

		public HelpDatabase HelpDb;

		internal HelpDatabase GetHelpDatabase() { return HelpDb; }
		internal string GetActiveView() { return CurrentView; }

		#region Links
		private void SetUpLinkEvents()
		{
			LinkManager.Changed +=  LinkManager_Changed ;
			LinkManager.LinkRemoved +=  LinkManager_LinkRemoved ;
		}
		#endregion

		#region Project API
		
		/// <summary>
		/// These overloads forward to the full overload with runAsSystem false, objIDIsScript
		/// false, and no input type or icon unless they are given.
		/// </summary>
		public object AddGlobalService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport)
		{
			return AddGlobalService(false, schemaURI, ctypeName, title, objID, actionOrReport, false, null, null);
		}
		
		public object AddGlobalService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport)
		{
			return AddGlobalService(runAsSystem, schemaURI, ctypeName, title, objID, actionOrReport, false, null, null);
		}
		
		public object AddGlobalService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, bool objIDIsScript, string scriptInputTypeName)
		{
			return AddGlobalService(false, schemaURI, ctypeName, title, objID, actionOrReport, objIDIsScript, scriptInputTypeName, null);
		}

		public object AddGlobalService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, bool objIDIsScript, string scriptInputTypeName, string smallIcon)
		{
			return AddGlobalService(false, schemaURI, ctypeName, title, objID, actionOrReport, objIDIsScript, scriptInputTypeName, smallIcon);
		}
		
		public object AddGlobalService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, bool objIDIsScript, string scriptInputTypeName)
		{
			return AddGlobalService(runAsSystem, schemaURI, ctypeName, title, objID, actionOrReport, objIDIsScript, scriptInputTypeName, null);
		}

		/// <summary>
		/// With actionOrReport false, an import/exporter entry with a new GUID ID and objID as its
		/// location is appended. Otherwise a global action is appended whose objID is the script or
		/// the location, depending on objIDIsScript.
		/// </summary>
		public object AddGlobalService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, bool objIDIsScript, string scriptInputTypeName, string smallIcon)
		{
			if (actionOrReport == false) // import exporter
			{
				if (ProjConfig.ImportExporters == null)
					ProjConfig.ImportExporters = new ProjectConfig.ImportExporter[0];
				List<ProjectConfig.ImportExporter> imEx = new List<ProjectConfig.ImportExporter>();
				// The config arrays are copied into a list, extended and replaced, so every add
				// creates a new array instance.
				imEx.AddRange(ProjConfig.ImportExporters);
				ProjectConfig.ImportExporter newIm = new ProjectConfig.ImportExporter();
				newIm.ID = Guid.NewGuid().ToString();
				newIm.Location = objID;
				newIm.SmallIcon = smallIcon;
				imEx.Add(newIm);
				ProjConfig.ImportExporters = imEx.ToArray();
				return newIm;
			}
			else
			{
				List<TypeServices.Action> actions = new List<TypeServices.Action>();
				if (ProjConfig.GlobalActions != null)
					actions.AddRange(ProjConfig.GlobalActions);

				TypeServices.Action action = new TypeServices.Action();
				action.Location = objIDIsScript ? null : objID;
				action.Script = objIDIsScript ? objID : null;
				action.ScriptInputType = scriptInputTypeName;
				action.Title = title;
				action.RunAsSystem = runAsSystem;
				action.SmallIcon = smallIcon;

				actions.Add(action);
				ProjConfig.GlobalActions = actions.ToArray();
				return action;
			}
		}
		
		/// <summary>
		/// These overloads forward with runAsSystem false and, where not given, an empty condition,
		/// non-primary, non-script and no icon.
		/// </summary>
		public object AddTypeService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport)
		{
			return AddTypeService(false, schemaURI, ctypeName, title, objID, actionOrReport);
		}

		public object AddTypeService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport)
		{
			return AddTypeService(runAsSystem, schemaURI, ctypeName, title, objID, actionOrReport, "", false, false, null, null);
		}

		public object AddTypeService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, string condition, bool isPrimary, bool isScript, string scriptInputTypeName, string smallIcon)
		{
			return AddTypeService(false, schemaURI, ctypeName, title, objID, actionOrReport, condition, isPrimary, isScript, scriptInputTypeName, smallIcon);
		}

		public object AddTypeService(string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, string condition, bool isPrimary, bool isScript, string scriptInputTypeName)
		{
			return AddTypeService(false, schemaURI, ctypeName, title, objID, actionOrReport, condition, isPrimary, isScript, scriptInputTypeName, null);
		}

		public object AddTypeService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, string condition, bool isPrimary, bool isScript, string scriptInputTypeName)
		{
			return AddTypeService(runAsSystem, schemaURI, ctypeName, title, objID, actionOrReport, condition, isPrimary, isScript, scriptInputTypeName, null);
		}

		/// <summary>
		/// Finds or creates the per-type entry, adds it to both the TypeServices list and the
		/// TypeServicesByType dictionary so the two stay in step, and then appends an action or a
		/// report to it.
		/// </summary>
		public object AddTypeService(bool runAsSystem, string schemaURI, string ctypeName, object title, string objID, bool actionOrReport, string condition, bool isPrimary, bool isScript, string scriptInputTypeName, string smallIcon)
		{
			List<ProjectConfig.TypeServiceEntry> svcs = ProjConfig.TypeServices;

			ProjectConfig.TypeServiceEntry forType = null;
			if (ProjConfig.TypeServicesByType.ContainsKey(ctypeName))
				forType = ProjConfig.TypeServicesByType[ctypeName];
			
			if (forType == null)
			{
				forType = new ProjectConfig.TypeServiceEntry();
				forType.CTypeName = ctypeName;
				forType.SchemaUri = schemaURI;
				forType.Services = new TypeServices();
				svcs.Add(forType);
				ProjConfig.TypeServicesByType.Add(ctypeName, forType);
			}

			// Actions are always created visible; objID goes to Script when isScript is true and
			// to Location otherwise.
			if (actionOrReport)
			{
				TypeServices.Action action = new TypeServices.Action();
				action.Location = isScript ? null : objID;
				action.Title = title;
				action.Visible = true;
				action.Condition = condition;
				action.IsPrimary = isPrimary;
				action.Script = isScript ? objID : null;
				action.ScriptInputType = scriptInputTypeName;
				action.RunAsSystem = runAsSystem;
				action.SmallIcon = smallIcon;

				List<TypeServices.Action> acts = new List<TypeServices.Action>(forType.Services.Actions);
				acts.Add(action);
				forType.Services.Actions = acts.ToArray();
				return action;
			}
			else
			{
				// Reports are built the same way but get no title, input type or run-as-system
				// flag.
				TypeServices.Report rep = new TypeServices.Report();
				rep.Location = isScript ? null : objID;
				rep.Script = isScript ? objID : null;
				rep.Condition = condition;
				rep.IsPrimary = isPrimary;
				rep.SmallIcon = smallIcon;
				List<TypeServices.Report> reps = new List<TypeServices.Report>(forType.Services.Reports);
				reps.Add(rep);
				forType.Services.Reports = reps.ToArray();
				return rep;
			}
		}
		#endregion

		#region IServiceProvider Members

		/// <summary>
		/// Passes the product name and version to the owner's registration check; users is not
		/// passed on.
		/// </summary>
		public bool CheckAppReg(string prodName, int users, string version)
		{
			return Owner.CheckRegistrationKey(null, prodName, version);
		}

		#endregion

		/// <summary>
		/// Tries the current-user hive without writing first, then the local-machine hive, where a
		/// missing value is written. The fallback happens only on null, and an error in the first
		/// lookup returns "".
		/// </summary>
		public string GetExecutableFileName(string prodName)
		{
			string fn = GetExecutableFileName(prodName, true, false);
			if (fn == null)
				return GetExecutableFileName(prodName, false, true);
			return fn;
		}
		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		public static extern int RegQueryValueEx(IntPtr key, string lpValueName,
			int[] lpReserved, int[] lpType, IntPtr lpData, ref int lpcbData);

		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		public static extern int RegCloseKey(IntPtr hKey);
		
		/// <summary>
		/// Opens SOFTWARE\&lt;prodName&gt; for writing under HKCU or HKLM and creates it if it is
		/// absent, even when allowSet is false. It then reads InstallationPath, and any exception
		/// yields "".
		/// </summary>
		public string GetExecutableFileName(string prodName, bool userOnly, bool allowSet)
		{
			Microsoft.Win32.RegistryKey baseKey = userOnly ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
			Microsoft.Win32.RegistryKey key = null;

			try
			{
				key = baseKey.OpenSubKey("SOFTWARE\\" + prodName, true);
				if (key == null)
				{
					key = baseKey.CreateSubKey("SOFTWARE\\" + prodName);
				}
				string val = (string)key.GetValue("InstallationPath", null);
				if (val == null)
				{
					// Uses the entry assembly's location when there is one, otherwise the
					// executing assembly's, otherwise "", and stores that value for later calls.
					if (allowSet)
					{
						if (System.Reflection.Assembly.GetEntryAssembly() != null)
							val = System.Reflection.Assembly.GetEntryAssembly().Location;
						else if (System.Reflection.Assembly.GetExecutingAssembly() != null)
							val = System.Reflection.Assembly.GetExecutingAssembly().Location;
						else
							val = "";

						key.SetValue("InstallationPath", val);
					}
				}
				return val;
			}
			catch (Exception)
			{
				return "";
			}
			finally
			{
				if (key != null)
					key.Close();
			}
		}


		public event EventHandler ShowSysTrayAlert;
		public event EventHandler HideSysTrayAlert;



		/// <summary>
		/// Always serves temp files itself; setting another server throws.
		/// </summary>
		public ZenriNex.ICeliumTempFileServer TempFileServer
		{
			get
			{
				return this;
			}
			set
			{
				throw new ApplicationException("Not supported");
			}
		}
		ICeliumTempFileServer tempFileServer;
		bool tempFileServerSetup = false;


		public event EventHandler SelectViewEvent;

		public event System.EventHandler ColorsChanged;

		public event ShowAlertEventHandler ShowAlert;
		public event AddTimerEventHandler AddTimer;
		
		EventHandler checkSchedHandler = null;

		public event ProgressEventHandler Progress;
	}
}
