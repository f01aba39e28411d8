/*
 * Dispatches business events to their configured rules, either inline or deferred. FireEvent finds
 * the matching rules, which are cached on the event instance, and runs each one whose check passes
 * inside its own TryTransaction. Rules that are not plain synchronous go to ProcessAsyncEvent
 * instead. That method queues them in transaction-wide lists, starts a thread, or records them in
 * the shared cumulativePendingEvents table under a throttle key. CheckAsyncFireEvents polls that
 * table on a self-rearming timer and hands due entries to AsyncFireEvent, which removes their key
 * when done. The rest covers action tracking, reflective calls, XAML object derivation, periodic
 * settings saves and scheduled jobs that record their failures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using calrora.Splitter;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using ZenriNex;

namespace ObleRen {
	public partial class Workspace : SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable, Radeo.Utilities.IObjectContainer, IQueryEngineHost, IQueuedItemHost, ZenriNex.ICeliumTempFileServer {

		/// <summary>
		/// Matches rules to events by comparing the resolved event's Name, not by reference. The
		/// result is stored in TransientRulesTag, so later calls for the same instance return that
		/// array without resolving again.
		/// </summary>
		private BusinessRulesConfig.Rule[] FindRuleForEvent(IBusinessEvent eventInstance, bool firstOnly) {
			if (eventInstance.TransientRulesTag != null)
				return (BusinessRulesConfig.Rule[])eventInstance.TransientRulesTag;

			ArrayList rulesForThisEvent = null;
			rulesForThisEvent = new ArrayList();
			foreach (BusinessRulesConfig.Rule rule in BizRules.Rules) {
				// Every rule's EventPath must resolve to an IBusinessEvent, so one misconfigured
				// rule throws for every event, even unrelated ones.
				IBusinessEvent evt = Resolve(rule.EventPath) as IBusinessEvent;
				if (evt == null)
					throw new ApplicationException("The event " + rule.EventPath + " is misconfigured. This is an internal error. Please contact support.");
				if (evt.Name == eventInstance.Name) {
					// Underscore-prefixed rules move to the front. Example: A, _B, C, _D gives
					// [A], then [_B, A], then [_B, A, C], then [_D, _B, A, C]. An underscore rule
					// met first is simply appended, which lands in the same place.
					if (rule.Description != null && rule.Description.StartsWith("_") && rulesForThisEvent.Count > 0) {
						// pre-empt
						rulesForThisEvent.Insert(0, rule);
					}
					else rulesForThisEvent.Add(rule);
				}
			}
			BusinessRulesConfig.Rule[] arr = (BusinessRulesConfig.Rule[])rulesForThisEvent.ToArray(typeof(BusinessRulesConfig.Rule));
			eventInstance.TransientRulesTag = arr;
			return arr; 
		}

		/// <summary>
		/// True as soon as any rule names this event, even if none of their checks would pass.
		/// </summary>
		public bool IsEventHandled(IBusinessEvent eventInstance) {
			BusinessRulesConfig.Rule[] rule = FindRuleForEvent(eventInstance, true);
			if (rule.Length > 0) return true;
			return false;
		}

		/// <summary>
		/// Thread entry point, started by name from ProcessAsyncEvent and called directly from
		/// CheckAsyncFireEvents. It marks any pending entry Running so AddAsyncAction won't replace
		/// it, waits sleep milliseconds, runs, and logs errors instead of rethrowing.
		/// </summary>
		public void AsyncFireEvent(string name, string key, object eventInstance, CPathExpression cpath, IDataSource data, string[] warningsToIgnore, int sleep, BusinessRulesConfig.Rule ruleToRun) {
			try {
				lock(cumulativePendingEvents) {
					// For threads started by ProcessAsyncEvent the key is the event name, which
					// normally has no table entry, so param is null.
					AsyncFireEventParams param = (AsyncFireEventParams)cumulativePendingEvents[key];
					if (param != null) param.Running = true;
				}
				Thread.Sleep(sleep);
				// Permission checks are off for the whole run. The outer finally turns them back
				// on whatever they were before.
				Utility.ActionSender.PermissioningEnabled = false;
				try {
					ActionReturn ret = new ActionReturn();
					if (eventInstance is IBusinessEvent) {
						bool abort;
						// processNow true keeps FireEvent from deferring the rule again, and
						// ruleToRun limits evaluation to that single rule.
						ret = FireEvent(eventInstance as IBusinessEvent, cpath.Clone(), data, out abort, warningsToIgnore, true, ruleToRun);
						// ActionReturn is an exception type, so throwing it routes the failure
						// into the catch below for logging.
						if (abort) throw ret;
					}
					else {
						ret = ExecuteAction(null, eventInstance as IAction, null, cpath.ToString(), data, warningsToIgnore, false, false, false);
						if (!ret.Successful)
							throw ret;
					}
				}
				catch (Exception e) {
					Utility.PreserveStackTrace(e);
					string actionName = eventInstance is IBusinessEvent ? ((IBusinessEvent)eventInstance).Input.Name : ((IAction)eventInstance).Input.Name;
					DebugTrace("Workspace", "Error raising asynchronous event " + actionName + ":" + name + ": " + e.ToString());
				}
				finally {
					// Removing the key, even after a failure, lets a new request with the same key
					// be queued.
					lock(cumulativePendingEvents)
						cumulativePendingEvents.Remove(key);
				}
			}
			finally {
				Utility.ActionSender.PermissioningEnabled = true;
			}
		}

		/// <summary>
		/// Timer handler. Under the lock it decrements TicksRemaining on every entry that isn't
		/// running. Entries that reach zero or less are marked Running and copied out, so they run
		/// outside the lock without the table changing under them.
		/// </summary>
		public void CheckAsyncFireEvents(Object sender, EventArgs args) {
			Hashtable eventsToFire = new Hashtable();
			lock(cumulativePendingEvents) {
				foreach (AsyncFireEventParams param in cumulativePendingEvents.Values) {
					if (!param.Running) {
						param.TicksRemaining--;
						if (param.TicksRemaining <= 0 && !param.Running) {
							param.Running = true;
							eventsToFire[param.Key] = param;
							DebugTrace("Workspace", "Raising " + param.Key + " with " + cumulativePendingEvents.Count.ToString() + " left");
						}
					}
				}				
			}
			// Due entries run one after another on this callback's thread. A failure in one is
			// logged and the rest still run.
			foreach (AsyncFireEventParams param in eventsToFire.Values) {
				try {
					if (param.Action != null)
						AsyncFireEvent(param.Action.Name, param.Key, param.Action, param.CPath, param.Data, param.WarningsToIgnore, 0, (param as AsyncFireEventParams).Rule);
					else
						AsyncFireEvent(param.Action == null ? param.EventInstance.Name : param.Action.Name, param.Key, param.Action != null ? (object)param.Action : (object)param.EventInstance, param.CPath, param.Data, param.WarningsToIgnore, 0, param.Rule);
				}
				catch (Exception e) {
					DebugTrace("AsyncEvent", "Error processing async event or action: " + e.ToString());
				}
			}
			// Re-arms on every tick, so once AddAsyncAction starts polling it continues.
			SetUpTimer(1, new EventHandler(CheckAsyncFireEvents));
		}

		/// <summary>
		/// Public entry: considers all rules and lets non-synchronous ones be deferred.
		/// </summary>
		public ActionReturn FireEvent(IBusinessEvent eventInstance, CPathExpression cpath, IDataSource data, out bool abort, string[] warningsToIgnore) {
			return FireEvent(eventInstance, cpath, data, out abort, warningsToIgnore, false, null);
		}

		/// <summary>
		/// Example: ("abcdef", 3) gives "abc...". ("abc", 3) also gives "abc..." because only
		/// strings shorter than len come back unchanged. null gives "".
		/// </summary>
		private string Crop(string script, int len) {
			if (script == null)
				return "";
			if (script.Length < len)
				return script;
			else
				return script.Substring(0, len) + "...";
		}

		/// <summary>
		/// abort becomes true if any evaluated rule aborts. Warnings are gathered only from
		/// aborting rules. NoResult means no rule names the event at all, and Successful is simply
		/// the opposite of abort.
		/// </summary>
		private ActionReturn FireEvent(IBusinessEvent eventInstance, CPathExpression cpath, IDataSource data, out bool abort, string[] warningsToIgnore, bool processNow, BusinessRulesConfig.Rule ruleToProcess)  {
			try {
				string path = (cpath == null ? null : cpath.ToString());

				ActionReturn ret = new ActionReturn();

				// look for a rule that handles this event
				BusinessRulesConfig.Rule[] rules = FindRuleForEvent(eventInstance, false);
				BusinessRulesConfig.Rule rule;
				abort = false;
				object lastdata = null;
				for (int i = 0; i<rules.Length; i++) {
					rule = rules[i];

					// Compares by reference, so ruleToProcess must be the same object held in the
					// cached rule array.
					if (ruleToProcess != null && rule != ruleToProcess)
						continue;

					if (rule.RunCheck(rule, this, eventInstance, null, path, data, warningsToIgnore)) {
						if (!processNow) {
							// A rule that was queued, threaded or throttled is skipped here.
							// ProcessAsyncEvent returns false only for rules that should run
							// inline now.
							if (ProcessAsyncEvent(eventInstance, cpath, data, warningsToIgnore, rule, false)) continue;
						}
						bool thisAbort = false;
						// The delegate catches everything, including a thrown ActionReturn, so a
						// failing rule yields a result instead of leaving the loop.
						ActionReturn ret1 =
							(ActionReturn)ZenriNex.Utility.TryTransaction(
							delegate {
								ActionReturn r = null;
								try {
									r = rule.Evaluate(rule, this, eventInstance, null, path, data, out thisAbort, warningsToIgnore);
								}
								catch (ActionReturn e) {
									r = e;
								}
								catch (Exception e) {
									r = new ActionReturn(e);
								}

								return r;
							}); 

						ActionReturn ret2 = ret1;

						// thisAbort is the out value that Evaluate set inside the delegate.
						if (thisAbort) {
							if (ret2.Warnings != null) {
								foreach (ActionWarning w in ret2.Warnings) {
									ret.AddWarning(w);
								}
							}
							abort = true;
						}

						if (ret != null) {
							if (lastdata != null && lastdata is IDataSourceNode && ret2.Data is IDataSourceNode) {
								// copy fields because preadd changes may be there and might get overwritten
								ObleRen.BizScript.QueryExpressions.Functions.CopyFields(null, (((ret2.Data as IChanges).GetChanges(true)) as IDataSourceNode), lastdata as IDataSourceNode);
							}
							// The first rule's data becomes the result object. Later rules' nodes
							// go through the CopyFields call above instead of replacing it.
							if (lastdata == null) lastdata = ret2.UnTypedData;
							ret.UnTypedData = lastdata;
							ret.Data = lastdata as IDataSource;
							ret.UnTypedData = lastdata;
						}
					}
				}
				// Falls back to the input data when no rule produced any.
				if (ret.Data == null) ret.Data = data;
				if (rules.Length == 0)
					ret.NoResult = true;
				if (abort) {
					ret.Successful = false;
				}
				else
					ret.Successful = true;

				Utility.PreserveStackTrace(ret);
				return ret;
			}
			catch (Exception e) {
				// throw e resets the exception's stack trace to this point, which is why
				// PreserveStackTrace is called first.
				Utility.PreserveStackTrace(e);
				throw e;
			}
		}

		/// <summary>
		/// Returns true when the rule was taken away from inline processing. Synchronous rules with
		/// no ThrottleFilter return false at once. Inside an enabled transaction the result is true
		/// whether or not RunChecks passes. Outside one, a synchronous rule with a ThrottleFilter
		/// also returns false. didProcess is only used as a local.
		/// </summary>
		private bool ProcessAsyncEvent(IBusinessEvent eventInstance, CPathExpression cpath, IDataSource data, string[] warningsToIgnore, BusinessRulesConfig.Rule rule, bool didProcess) {
			if (rule.Async == BusinessRulesConfig.Rule.AsyncOptions.Synchronous && string.IsNullOrEmpty(rule.ThrottleFilter)) {
				didProcess = false;
				return didProcess;
			}

			AsyncEventsTransaction.AsyncEventInfo info = new AsyncEventsTransaction.AsyncEventInfo();
			info.Async = rule.Async;
			info.EventInstance = eventInstance;
			info.CPath = cpath.Clone();
			info.Data = data;
			info.WarningsToIgnore = warningsToIgnore;
			info.Rule = rule;
			if (Utility.CurrentTransaction.Enabled) {
				// put into immediate execution or delay queues
				if (info.Async == BusinessRulesConfig.Rule.AsyncOptions.Async || info.Async == BusinessRulesConfig.Rule.AsyncOptions.Idle || info.Async == BusinessRulesConfig.Rule.AsyncOptions.IdleThrottled) {
                    // run check now as the current script may run other events and cause problems with WriteableXmlSource caching
					AsyncEventsTransaction txn = new AsyncEventsTransaction(this);
					txn.Add(info);
					// Checks run now, not when the queue drains. If they fail the info is dropped,
					// yet true is still returned so FireEvent skips the rule.
					if (info.Rule.RunChecks(info.Data, true)) {
						if ( data != null ) 
						{
							// The queued entry keeps only the schema, element name and path of the
							// data, not the data source itself.
							XmlInfoSet xisData = new XmlInfoSet();
							xisData.Schema = ((IProvidesSchema)data).Schema;
							xisData.SchemaElementName = ((IProvidesSchema)data).SchemaElementName;
							xisData.Path = data.Path;
							info.Data = xisData;
						}
						// Only one transaction object is kept. When one already exists, the new
						// info is added to it and the txn built above is discarded.
						if (Utility.AsyncThrottledEvents.Count == 0)
							Utility.AsyncThrottledEvents.Add(txn);
						else (Utility.AsyncThrottledEvents[0] as AsyncEventsTransaction).Add(info);
					}
					return true;
				}
				else if (info.Async == BusinessRulesConfig.Rule.AsyncOptions.Synchronous) {
					// Synchronous rules reach this point only with a ThrottleFilter.
					if (info.Rule.RunChecks(info.Data, true)) {
						SyncEventsTransaction txn = new SyncEventsTransaction(this);
						txn.Add(info);
						if ( data != null ) 
						{
							XmlInfoSet xisData = new XmlInfoSet();
							xisData.Schema = ((IProvidesSchema)data).Schema;
							xisData.SchemaElementName = ((IProvidesSchema)data).SchemaElementName;
							xisData.Path = data.Path;
							info.Data = xisData;
						}
						if (Utility.SyncThrottledEvents.Count == 0)
							Utility.SyncThrottledEvents.Add(txn);
						else (Utility.SyncThrottledEvents[0] as AsyncEventsTransaction).Add(info);
					}
					return true;
				}
				return true;
			}

			if (rule.Async == BusinessRulesConfig.Rule.AsyncOptions.Async) {
				didProcess = true;
				// The event name doubles as name and key, with no delay.
				SafeInvokeHelper.StartThread(this, "AsyncFireEvent", new object[] { eventInstance.Name, eventInstance.Name, eventInstance, cpath, data, warningsToIgnore, 0, rule } );
			}
			else if (rule.Async == BusinessRulesConfig.Rule.AsyncOptions.Idle) {
				didProcess = true;
				// Idle differs from Async only by a 1000 ms sleep before running.
				SafeInvokeHelper.StartThread(this, "AsyncFireEvent", new object[] { eventInstance.Name, eventInstance.Name, eventInstance, cpath, data, warningsToIgnore, 1000, rule });
			}
			else if (rule.Async == BusinessRulesConfig.Rule.AsyncOptions.IdleThrottled) {
				didProcess = true;
				ProcessThrottledEvent(eventInstance, cpath, data, warningsToIgnore, rule);
			}
			return didProcess;
		}

		/// <summary>
		/// Unpacks the throttle settings from the rule and queues through AddAsyncAction with no
		/// action.
		/// </summary>
		private void ProcessThrottledEvent(IBusinessEvent eventInstance, CPathExpression cpath, IDataSource data, string[] warningsToIgnore, BusinessRulesConfig.Rule rule) {
			string throttleFilter = rule.ThrottleFilter;
			string eventName = eventInstance.Name;
			string inputTypeName = eventInstance.Input.Name;
			bool throttleFilterForThisEventOnly = rule.ThrottleFilterForThisEventOnly;
			AddAsyncAction(null, eventInstance, cpath, data, warningsToIgnore, throttleFilter, eventName, inputTypeName, throttleFilterForThisEventOnly, rule);
		}

		/// <summary>
		/// Builds the throttle key from the path. "." keeps it, ".." drops the last item and "..."
		/// drops two. Any other filter trims back until the last item has that name. Example:
		/// /A/B/C with filter B gives /A/B, and with filter X the path empties. Events under the
		/// same subtree share a key and so collapse into one run.
		/// </summary>
		private void AddAsyncAction(IAction action, IBusinessEvent eventInstance, CPathExpression cpath, IDataSource data, string[] warningsToIgnore, string throttleFilter, string eventName, string inputTypeName, bool throttleFilterForThisEventOnly, BusinessRulesConfig.Rule ruleToRun) {
			string filteredPath = null;
			if (!string.IsNullOrEmpty(throttleFilter)) {
				CPathExpression cp = cpath.Clone();
				if (throttleFilter == ".") {
					// keep the full path
				}
				else if (throttleFilter == "..")
					cp.RemoveLastPathItem();
				else if (throttleFilter == "...") {
					cp.RemoveLastPathItem();
					cp.RemoveLastPathItem();
				}
				else {
					while (cp.Path.Length != 0 && cp.GetLastPathItem().Name != throttleFilter)
						cp.RemoveLastPathItem();
				}
				filteredPath = cp.ToString(true);
			}
			else
				filteredPath = cpath.ToString(true);

			string key = filteredPath;
			if (throttleFilterForThisEventOnly) {
				// Example: "/A/B" plus "Desc|Changed|Order", so different rules or events on the
				// same subtree keep separate entries.
				key += (ruleToRun == null ? "" : ruleToRun.Description) + "|" + eventName + "|" + inputTypeName;
			}					

			AsyncFireEventParams param = new AsyncFireEventParams();
			param.EventInstance = eventInstance;
			param.Action = action;
			param.CPath = cpath.Clone();
			param.Rule = ruleToRun;
			if (data != null) {
				XmlInfoSet xisData = new XmlInfoSet();
				xisData.Schema = ((IProvidesSchema)data).Schema;
				xisData.SchemaElementName = ((IProvidesSchema)data).SchemaElementName;
				xisData.Path = data.Path;
				data = xisData;
			}
			param.Data = data;
			param.WarningsToIgnore = warningsToIgnore;
			param.Key = key;
			lock(cumulativePendingEvents) {
				AsyncFireEventParams pendingParam = new AsyncFireEventParams();
				pendingParam = (AsyncFireEventParams)cumulativePendingEvents[key];
				// The newest request replaces a waiting one. A request whose key is already
				// running or due is dropped.
				if (pendingParam == null || (pendingParam.TicksRemaining > 0 && !pendingParam.Running))
					cumulativePendingEvents[key] = param;
				// The timer starts only once; CheckAsyncFireEvents re-arms itself after that.
				if (!cumulativePendingEventsTimerSet) {
					cumulativePendingEventsTimerSet = true;
					SetUpTimer(1, new EventHandler(CheckAsyncFireEvents));
				}
			}
		}

		public PropertyLinkManager LinkManager {
			get {
				return LinkMgr;
			}
		}
		public ICollection TopLevelControls {
			get {
				// Returns a copy, so callers can enumerate it while Controls changes.
				return new ArrayList(this.Controls);
			}
		}


		/// <summary>
		/// The handler is fetched under the lock but called outside it.
		/// </summary>
		internal void SendActionSuccessSignal(string title) {
			TrackActionCallbackHandler handler = null;
			lock(trackedActions) 
				handler = (TrackActionCallbackHandler)trackedActions[title];
			if (handler != null)
				handler(title);
		}
		/// <summary>
		/// The cookie is the title that TrackAction returned. This always returns null.
		/// </summary>
		public object CancelActionTrack(object trackCookie) {
			lock(trackedActions) 
				trackedActions.Remove(trackCookie);
			return null;
		}
		/// <summary>
		/// Invokes a public method by name through reflection. It unwraps up to 10 nested
		/// TargetInvocationException layers so the caller sees the inner exception.
		/// </summary>
		public object GuiSafeMethod(object target, string method, params object[] prams) {
			try {
				return target.GetType().GetMethod(method).Invoke(target, prams);
			}
			catch (Exception e) {
				Exception ex = e;
				for (int i = 0; ex is TargetInvocationException && ex.InnerException != null && i < 10; i++)
					ex = ((TargetInvocationException)ex).InnerException;
				Utility.PreserveStackTrace(ex);
				throw ex;
			}
		}
		public object CallbackOnGuiThread(object target, string method, params object[] prams) {
			if (InvokeRequired) {
				return GuiSafeMethod(target, method, prams);
			}

			try {
				return SafeInvokeHelper.Invoke(this, true, "GuiSafeMethod", new object[] { target, method, prams } );
			}
			catch {
				throw;
			}
		}

		/// <summary>
		/// One callback per title; registering the same title again replaces the earlier callback.
		/// </summary>
		public object TrackAction(string title, TrackActionCallbackHandler callback) {
			lock(trackedActions)
				trackedActions[title] = callback;
			return title;
		}
		public object GetSelectedObject() {
			return GetActiveControl();
		}

		private void ProjConfig_Saving(object sender, EventArgs e) {
			// Writes the current link manager into the project config just before it is saved.
			ProjConfig.WorkspaceLinks = LinkManager;
		}
		public ISystemExtensibility Extensibility {
			get {
				ApplicationManager owner = Owner;
				return owner.GetExtensibilityAgent();
			}
		}
		public string DataFilename {
			get {
				ApplicationManager owner = Owner;
				return owner.UserFilename;
			}
		}
		public bool ValidateAndResetRgs(string code, bool sls) {
			return Owner.ValidateAndResetRgs(code, sls);
		}
		public IFileManager FileManager { get {
				ApplicationManager owner = Owner;
				return owner.FileManager;
											}
		}

		/// <summary>
		/// Finds the library item whose Name equals DerivedFrom and builds it from its XAML.
		/// Serializable public fields and properties are then copied onto the derived object by
		/// name. A null library leaves the object unchanged, and a missing item throws.
		/// </summary>
		private void comp_DeriveObject(object sender, AppSharp.XAML.Compiler.DerivationFixUpItem fixUp) {
			SplitterCtl.Worksheet sheet = (SplitterCtl.Worksheet)fixUp.Root;
			ProjectConfig config = (ProjectConfig)sheet.ApplicationData;
			AppSharp.XAML.IXamlDerivable p = fixUp.Object;
			if (config.ReUsableObjects.Library == null)
				return;
			foreach (ProjectConfig.ObjectLibrary.ObjectLibraryItem item in config.ReUsableObjects.Library) {
				if (item.Name == p.DerivedFrom) {
					object thisBaseClass = InstantiateXaml(sheet, item.Xaml);
                    HybridDictionary fieldData = new HybridDictionary();
                    foreach ( FieldInfo pi in thisBaseClass.GetType().GetFields() )
                    {
                        if ( AppSharp.XAML.SaveHelper.ShouldSerializeMember(pi) )
                            fieldData.Add( pi.Name, pi.GetValue(thisBaseClass) );
                    }
                    HybridDictionary hd = new HybridDictionary();
                    foreach ( PropertyInfo pi in thisBaseClass.GetType().GetProperties() )
                    {
                        if ( AppSharp.XAML.SaveHelper.ShouldSerializeMember(pi) )
                            hd.Add( pi.Name, pi.GetValue(thisBaseClass, new object[0]) );
                    }

                    // Dropping IXamlDerivable's own properties keeps the base object from
                    // overwriting values such as DerivedFrom and FieldOverrides.
                    PropertyInfo[] derivableProperties = typeof(AppSharp.XAML.IXamlDerivable).GetProperties();
                    foreach ( PropertyInfo pi in derivableProperties )
                        hd.Remove(pi.Name);
                    
                    // what if the user wants to override a field or a property?
                    if ( fixUp.Object.FieldOverrides != null )
                    {
                        foreach ( AppSharp.XAML.FieldOverride fo in fixUp.Object.FieldOverrides )
                        {
                            // An overridden name is removed from both maps, so the derived
                            // object's own value survives.
                            fieldData.Remove(fo.FieldName);
                            hd.Remove(fo.FieldName);
                        }
                    }

                    Type thisType = ((object)fixUp.Object).GetType();
                    foreach ( DictionaryEntry de in fieldData )
                    {
                        // Lookup is by name on the derived type, so it needs members with the same
                        // names as the base object.
                        thisType.GetField(de.Key.ToString()).SetValue(fixUp.Object, de.Value);
                    }
                    foreach ( DictionaryEntry de in hd )
                    {
                        thisType.GetProperty(de.Key.ToString()).SetValue(fixUp.Object, de.Value, new object[0]);
                    }
                    return;
                }
			}
			throw new ApplicationException("The derived object " + p.DerivedFrom + " could not be found");
		}

		public void StartPeriodicSaveUserSettings() {
			// Each save schedules the next one, forming a chain of 3600-unit timers.
			SetUpTimer(3600, new EventHandler(PeriodicSaveUserSettings));
		}
		public void PeriodicSaveUserSettings(object owner, EventArgs args) {
			SaveUserSettings();
			StartPeriodicSaveUserSettings();
		}

		/// <summary>
		/// Disables the job while it runs and registers it in RunningJobs. It runs the job's script
		/// or resolved action with permissions off, records any failure, and updates FailuresLeft.
		/// At the end it always re-enables and unregisters the job.
		/// </summary>
		public void RunScheduledJob(object ojob) {
			ProjectConfig.ScheduledJob job = (ProjectConfig.ScheduledJob)ojob;
			try {
				ZenriNex.Utility.TryTransaction(
					delegate {
						job.Enabled = false;
						try {
							lock(Platform.Instance.RunningJobs) {
								// Removing first replaces any leftover entry under the same name
								// instead of adding a second.
								Platform.Instance.RunningJobs.Remove(job.Name);
								Platform.Instance.RunningJobs.Add(job.Name, job);
								job.RunStart = DateTime.Now;
							}
							DateTime now = DateTime.Now;
							ActionReturn ret = new ActionReturn();

							bool perm = true;
							try {
								// The previous setting is kept so the finally below can restore
								// it.
								perm = Utility.ActionSender.PermissioningEnabled;
								Utility.ActionSender.PermissioningEnabled = false;
								if (!string.IsNullOrEmpty(job.Script)) {
									string log = "";
									// log collects the script's output and is traced only when it
									// isn't empty.
									RunScript(this, job.Script, null, null, null, false, new string[0], ref log, "job: " + job.Name);
									if (log != "") DebugTrace("Host", "Job " + job.Name + " log: " + log);
								}
								else {
									IAction action = (IAction)Resolve(job.Action);
									ret = action.Execute(null, null, null, new string[0], false);
								}
							}
							catch (Exception e) {
								// full error audit
								try {
									// log error info to database
									if (job.DatabaseJob != null) {
										// The current transaction is aborted before the error is
										// written in a separate TryTransaction.
										// CommitTxnAndContinue follows the update.
										Utility.AbortTxnAndContinue();
										ZenriNex.Utility.TryTransaction(
											delegate {
												string ds = ProjConfig.DefaultDatabase;
												IQuerySourceSession s = Resolve(ds) as IQuerySourceSession;
												IQuerySourceSession s2 = Resolve(ProjConfig.DefaultDatabase) as IQuerySourceSession;
												// Works on a tracked copy of the job's database row,
												// sets ErrorDate and LastError, and updates the
												// SystemJobSchedule row with the same ID.
												IDataSourceNode rec = ((IChanges)job.DatabaseJob).GetChanges(true) as IDataSourceNode;
												((IChanges)rec).SetTrackChangesDeep(true);
												rec.InternalSet("ErrorDate", DateTime.Now);
												rec.InternalSet("LastError", e.ToString());
												rec =  ((IChanges)rec).GetChanges(true) as IDataSourceNode;
												CPathExpression path = CPathExpression.Compile("/StandingData/SystemJobSchedule[ID=\"" + ((IDataSource)rec).GetChildData("ID").ToString() + "\"]");
												try {
													path.EnsurePathHasKeys(this, s2, false, false);
													ObleRen.BizScript.LoadStatement.LoadCommand.Update(this, path, rec);
													Utility.CommitTxnAndContinue();
												}
												catch (Exception ex) {
													DebugTrace("ScheduledJobs", "Error updating scheduled job in database: " + ex.ToString());
												}
												return new ActionReturn();
											}
										);
									}
								}
								catch (Exception eee) {
									DebugTrace("Host", "The job " + job.Name + "'s error couldn't be recorded in the database (" + eee.ToString());
								}
								DebugTrace("Host", "The job " + job.Name + "  (" + Thread.CurrentThread.ManagedThreadId + ") (" + (DateTime.Now - now).TotalSeconds + " seconds) FAILED: " + e.ToString());
								ret = new ActionReturn("Error Running " + job.Name, e.Message + ": " + e.ToString());
								ret.Successful = false;

							}
							finally {
								Utility.ActionSender.PermissioningEnabled = perm;
							}

							// Success resets the failure budget; each failure takes one from it.
							if (ret.Successful) job.FailuresLeft = job.FailuresBeforeDisable;
							else {
								job.FailuresLeft--;
								string message = "ERROR: The job " + job.Name + " (" + Thread.CurrentThread.ManagedThreadId + ") (" + (DateTime.Now - now).TotalMinutes + " mins) FAILED: " + ret.Warnings[0].Title;
								if (ret.Warnings[0].AssociatedException != null)
									message += " : " + ret.Warnings[0].AssociatedException.ToString();
								DebugTrace("Host", message);
							}
						}
						finally {
							// Runs even on failure, so the job is always re-enabled and removed
							// from the running and thread lists.
							job.Enabled = true;
							lock(Platform.Instance.RunningJobs)
								Platform.Instance.RunningJobs.Remove(job.Name);
							lock(jobThreads)
								jobThreads.Remove(Thread.CurrentThread);
						}
						return new ActionReturn();
					}
				);
			}
			catch (Exception e) {
				// Logs anything that escapes the transaction wrapper, so the job thread never ends
				// on an unhandled exception.
				DebugTrace("Host", "The job " + job.Name + " (" + Thread.CurrentThread.ManagedThreadId + ") did not complete: " + e.ToString());
			}
		}
	}
}
