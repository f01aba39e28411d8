/*
 * Runs the workspace's timed jobs, moves the default database's contents to and from XML text, and
 * carries out named actions found through type services. CheckScheduledItems is the timer
 * callback. StartScheduleTimers arms it once, and each run arms it again in its finally block. On
 * each tick it counts down the project's scheduled jobs, starts due ones on background threads and
 * saves their countdowns to /StandingData/SystemJobSchedule, then processes the user's due
 * import/export items. DownloadDatabase produces the text that ReInstateDatabase reads back, and
 * RunDbfTransaction asks GetTypeServiceActionConfig which script or action to run. Nested classes
 * hold serializable user options, account naming and custom menu commands.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Threading;

namespace ObleRen
{
    using ZenriNex;
    using static ZenriNex.QuerySource;
    using Radeo.Utilities;
    using calrora;
    using calrora.Splitter;
    using static ObleRen.BizScript.QueryExpressions;
    using static ObleRen.BizScript.LoadStatement;

    public partial class Workspace : SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable,
        IObjectContainer, IQueryEngineHost, IQueuedItemHost, ICeliumTempFileServer
    {
        /// <summary>
        /// Static, so every Workspace instance shares this one notify-icon object, created when the
        /// type is first initialised.
        /// </summary>
        public static readonly Celium.Shell_NotifyIconEx Notify = new Celium.Shell_NotifyIconEx();

        /// <summary>
        /// Read-only view of the acctManager field; nothing here assigns it.
        /// </summary>
        public AccountManager AccountManager
        {
            get
            {
                return this.acctManager;
            }
        }

        /// <summary>
        /// Untyped pass-through to CurrentDebugSession, so callers must cast what they read back.
        /// </summary>
        public object DebugSession
        {
            get
            {
                return CurrentDebugSession;
            }
            set
            {
                CurrentDebugSession = value;
            }
        }

        /// <summary>
        /// Timer callback for all scheduling work. When scheduled jobs are disabled it returns
        /// before the try, so this path does not re-arm the timer. Otherwise the whole pass runs
        /// under a lock on ProjConfig, so two ticks, or any other code locking the same object,
        /// cannot overlap.
        /// </summary>
        public void CheckScheduledItems(object owner, EventArgs args)
        {
            if (!ProjConfig.EnableScheduledJobs)
                return;

            //here we lock the process level config
            lock (ProjConfig)
            {
                //try to run any scheduled database jobs
                try
                {
                    // Stays null if the stored schedule list cannot be loaded, because the
                    // exception is swallowed. Jobs then count down from their in-memory MinsLeft
                    // only.
                    IDataSourceSequence systemJobs = null;
                    try
                    {
                        //load any scheduled jobs
                        systemJobs = BizScript.LoadStatement.LoadCommand.LoadList(this, "/StandingData/SystemJobSchedule");
                    }
                    catch { }
                    
                    // defaultDB and defQuerySource are not read again below. systemSource is the
                    // session used to build keys and to read the schema for new schedule rows.
                    string defaultDB = ProjConfig.DefaultDatabase;

                    //find the default db's query source
                    IQuerySourceSession defQuerySource = Resolve(defaultDB) as IQuerySourceSession;
                    IQuerySourceSession systemSource = Resolve(ProjConfig.DefaultDatabase) as IQuerySourceSession;

                    //loop through all scheduled items
                    if (ProjConfig.ScheduledJobs != null)
                    {
                        // Each enabled job is matched to its stored record by Name. A disabled job
                        // is skipped completely, so its stored record is neither read nor written.
                        foreach (ProjectConfig.ScheduledJob job in ProjConfig.ScheduledJobs)
                        {
                            if (job.Enabled)
                            {
                                // With no loaded list this is null, and the job is treated like a
                                // new one that has no stored record.
                                IDataSourceNode systemJobNode = systemJobs == null ? null : 
                                    systemJobs.Find("Name", job.Name) as IDataSourceNode;

                                // Startup jobs ignore any stored record. Their countdown lives
                                // only in memory, and the save block further down skips them.
                                if (job.RunAtStartup)
                                    systemJobNode = null;

                                // The record is attached to the job before the machine check. A
                                // job whose MachineSpecific value names another machine, compared
                                // without case (so "build01" matches "BUILD01"), is skipped for
                                // the rest of this tick.
                                if(systemJobNode != null)
                                {
                                    //hook the job in as well
                                    job.DatabaseJob = systemJobNode;

                                    //if this is a machine specific job, and we are not on the job's machine, then skip it
                                    if(systemJobNode.GetChildData("MachineSpecific") != null &&
                                        (System.Environment.MachineName.ToUpper() != systemJobNode.GetChildData("MachineSpecific").ToString().ToUpper()))
                                        continue;
                                }

                                //fetch the minslef from the database
                                if (systemJobNode != null && systemJobNode.GetChildData("MinsLeft") != null)
                                {
                                    // The stored value replaces the in-memory countdown, so the
                                    // database is the source of truth between ticks. The cast
                                    // needs the stored value to be a boxed double.
                                    job.MinsLeft = (double)systemJobNode.GetChildData("MinsLeft");
                                }

                                //decrement the count
                                job.MinsLeft -= 0.25; //we do not take the full timer interval, since may be a bit slow

                                //save mins left
                                if (systemJobNode != null)
                                {
                                    // The countdown is written back before the due check, so it is
                                    // kept even when the job is not yet due. For example, MinsLeft
                                    // 1 becomes 0.75, 0.5, 0.25 and then 0 over four ticks, and
                                    // the job falls due on the fourth.
                                    systemJobNode.InternalSet("MinsLeft", job.MinsLeft);
                                }

                                //check if is time to run this job
                                if (job.MinsLeft <= 0)
                                {
                                    //Time to run
                                    if (systemJobs != null && systemJobNode != null &&
                                        !string.IsNullOrEmpty(job.TimeOfDay))
                                    {
                                        // Daily gate, applied only when the job has a stored
                                        // record and a TimeOfDay. LastRun must hold a DateTime.
                                        // The value SetTime returns for it is moved back one
                                        // minute, and the job runs only once 24 hours have passed
                                        // since then. If that value is 09:00 yesterday, the job
                                        // may run from 08:59 today. While skipped, MinsLeft stays
                                        // at or below zero and nothing is saved to the database,
                                        // so the job is checked again on every tick.
                                        DateTime dt = (DateTime)(systemJobNode.GetChildData("LastRun"));

                                        dt = Functions.SetTime(null, dt, job.TimeOfDay);

                                        //need a minute's gap
                                        dt = dt.AddSeconds(-1 * 60);

                                        if (DateTime.Now - dt < TimeSpan.FromHours(24))
                                        {
                                            //Not been around for a day - continue..
                                            continue;
                                        }
                                    }

                                    //reset mins left to the full frequency
                                    job.MinsLeft = job.FrequencyInMinutes + job.DFrequencyInMinutes;

                                    // For time-of-day jobs the frequency total just assigned is
                                    // replaced by 45. The daily gate above is then consulted again
                                    // only after 45 minutes of countdown.
                                    if (!string.IsNullOrEmpty(job.TimeOfDay))
                                        job.MinsLeft = 45;


                                    //save mins left
                                    if (systemJobNode != null)
                                    {
                                        // The reset countdown and a LastRun of now are both
                                        // written before the thread starts. LastRun therefore
                                        // records the start time, not the finish, of the run.
                                        systemJobNode.InternalSet("MinsLeft", job.MinsLeft);
                                    }

                                    //and also save last run
                                    if (systemJobNode != null)
                                    {
                                        systemJobNode.InternalSet("LastRun", DateTime.Now);
                                    }
                                    
                                    //run the job on a separate thread
                                    IAction action = (IAction)Resolve(job.Action);

                                    // A failure budget that has reached zero is refilled from
                                    // FailuresBeforeDisable before each run.
                                    if (job.FailuresLeft == 0)
                                        //Reset number of failures left
                                        job.FailuresLeft = job.FailuresBeforeDisable;

                                    // A max stack size of 0 tells Thread to use the default stack
                                    // size. The thread is added to jobThreads under that list's
                                    // lock because the list is shared.
                                    System.Threading.Thread thrd = new System.Threading.Thread(this.RunScheduledJob, 0);

                                    lock (jobThreads)
                                    {
                                        jobThreads.Add(thrd);
                                    }

                                    // Background threads do not keep the process alive, so a
                                    // running job does not block shutdown.
                                    thrd.IsBackground = true;    
                                    // The job object itself is the thread's parameter, so
                                    // RunScheduledJob sees the MinsLeft and FailuresLeft values
                                    // set above.
                                    thrd.Start(job);

                                }

                                // Saving happens on every tick for non-startup jobs, due or not,
                                // except when the daily gate has skipped the job.
                                if(!job.RunAtStartup)
                                {
                                    // An existing record is saved through its change set. Its ID
                                    // is placed in a path predicate, so ID 42 gives
                                    // /StandingData/SystemJobSchedule[ID="42"]. Save errors are
                                    // only traced, so the remaining jobs are still processed.
                                    if (systemJobNode != null)
                                    {
                                        //save the changed record...
                                        IDataSourceNode saveNode = (systemJobNode as IChanges).GetChanges(true) as IDataSourceNode;

                                        //prepare the path used to reference this record in the local database
                                        CPathExpression expr = CPathExpression.Compile("/StandingData/SystemJobSchedule[ID=\"" + saveNode.GetChildData("ID").ToString() + "\"]");

                                        try
                                        {
                                            //ensure it has all keys
                                            expr.EnsurePathHasKeys(this, systemSource, false, false);

                                            //and update it
                                            BizScript.LoadStatement.LoadCommand.Update(this, expr, saveNode);
                                        }
                                        catch (System.Exception x)
                                        {
                                            //Error updating it in database
                                            DebugTrace("ScheduledJobs", "Error updating scheduled job in database: " + x.ToString());
                                        }
                                    }
                                    else
                                    {
                                        //new item, create a fresh line in the local db..
                                        XmlInfoSet newRow = new XmlInfoSet();
                                        // A row is inserted whenever no matching record was found.
                                        // That includes the case where the list could not be
                                        // loaded, so each such tick tries another insert.
                                        Schema newSchema;
                                        string root;

                                        // The database schema supplies both the schema object for
                                        // the new row and, through the list path, the element type
                                        // of a schedule item.
                                        systemSource.GetQueryResultSchema(out  newSchema, out root);

                                        // The row is an item of the job list, not of the database's root.
                                        newRow.SchemaElementName = CPathExpression.Compile("/StandingData/SystemJobSchedule").GetCType(newSchema).Name;
                                        newRow.Schema = newSchema;
                                        newRow.InternalSet("Name", job.Name);
                                        newRow.InternalSet("MinsLeft", job.MinsLeft);
                                        // A new row stores LastRun as now even when the job did
                                        // not run on this tick, so a later daily gate measures
                                        // from when the row was created.
                                        newRow.InternalSet("LastRun", DateTime.Now);

                                        // Insert failures are only traced, just like update
                                        // failures.
                                        try
                                        {
                                            //prepare the path used to reference this record in the local database
                                            CPathExpression expr = CPathExpression.Compile("/StandingData/SystemJobSchedule");

                                            //ensure it has all keys
                                            expr.EnsurePathHasKeys(this, systemSource, true, false);

                                            //make sure its also set in the database
                                            LoadCommand.Insert(this, expr, newRow);
                                        }
                                        catch (System.Exception x)
                                        {
                                            //Error updating it in database
                                            DebugTrace("ScheduledJobs", "Error inserting scheduled job in database: " + x.ToString());
                                        }
                                    }
                                }


                            }
                           
                        }
                    }

                    // This return is inside the try, so the finally block still re-arms the timer.
                    if (UserSettings.ScheduledItems == null)
                        return;

                    //then check the user's scheduled items
                    foreach (UserOptionsConfig.ScheduledItem sched in UserSettings.ScheduledItems)
                    {
                        // An item is due when it is enabled and its NextDate has passed. A null or
                        // empty SpecificFile matches any open file. Otherwise the names are
                        // compared without case, using only the file-name part of UserFilename.
                        if (sched.Enabled && sched.NextDate <= DateTime.Now)
                        {
                            //if there is a filename, make sure it matches...

                            if (sched.SpecificFile == null || sched.SpecificFile == "" ||
                                sched.SpecificFile.ToUpper() == System.IO.Path.GetFileName(UserFilename).ToUpper())
                            {
                                //process it 
                                ImportExportManager mgr = new ImportExportManager();
                                // A fresh manager is created for each due item.
                                mgr.Process(this, sched);

                                //and update its next date...
                                sched.NextDate = DateTime.Now;

                                // The next date is counted from now, not from the old NextDate, so
                                // missed periods are not caught up. Parts add together: Hours 1
                                // and Minutes 30 give now plus 1h30m. If every part is zero,
                                // NextDate is now and the item runs again on the next tick.
                                if (sched.Minutes > 0)
                                    sched.NextDate += TimeSpan.FromMinutes(sched.Minutes);

                                if (sched.Hours > 0)
                                    sched.NextDate += TimeSpan.FromHours(sched.Hours);

                                if (sched.Days > 0)
                                    sched.NextDate += TimeSpan.FromDays(sched.Days);

                                if (sched.Weeks > 0)
                                    sched.NextDate += TimeSpan.FromDays(sched.Weeks * 7);

                                // Months are added last, through the current culture's calendar.
                                // With the Gregorian calendar, 31 January plus one month is
                                // clamped to the last day of February.
                                if (sched.Months > 0)
                                    sched.NextDate = System.Globalization.CultureInfo.CurrentCulture.Calendar.AddMonths(sched.NextDate, sched.Months);
                            }

                        }
                    }

                }
                finally
                {
                    //always make sure to set a timer again...
                    //a file event still resets it too, but this is independent of that
                    SetUpTimer(15, this.checkSchedHandler);
                }
            }
        }

        #region Thread Delegates
        /// <summary>
        /// The three methods below pass their arguments, this workspace and an empty string array
        /// on to WorkflowHelper. The exclusion check always uses the workflow database named in
        /// ProjConfig.
        /// </summary>
        public string ProcessWorkflowExceptionForUpdateNew(ActionReturn ret, bool isnew, IDataSourceNode node, 
            string path)
        {
            return WorkflowHelper.CheckExceptionForUpdateOrNew(this, ret, isnew, node, path, 
                new string[] { });
        }
        public string ProcessWorkflowExceptionForDelete(ActionReturn ret, Schema.ComplexType ctype,
            string path)
        {
            return WorkflowHelper.CheckExceptionForDelete(this, ret, ctype, path, new string[] { });
        }

        public void VerifyWorkflowExclusion(Schema.ComplexType ctype,
            CPathExpression expr, IDataSourceNode changes)
        {
            WorkflowHelper.VerifyOperation(this, ProjConfig.WorkflowSettings.Database, ctype, expr, changes);
        }
        #endregion

        /// <summary>
        /// Safe to call more than once. The handler is created and the first tick armed with 1 only
        /// when no handler exists yet. After that, CheckScheduledItems re-arms with 15 itself.
        /// </summary>
        public void StartScheduleTimers()
        {
            if (checkSchedHandler == null)
            {
                checkSchedHandler = new EventHandler(this.CheckScheduledItems);

                SetUpTimer(1, this.checkSchedHandler);
            }

            // The flag makes sure RemoveTempFiles runs only once for each workspace, however often
            // this method is called.
            if (!tempFileServerSetup)
            {
                tempFileServerSetup = true;

                RemoveTempFiles(this, null);
            }
        }

        //Server side project download to client machine
        public string DownloadDatabase(bool onlyPublic)
        {
            //here we download the database
            //get the database node within the project file

            IQuerySourceSession defQuerySource = (IQuerySourceSession)Resolve(ProjConfig.DefaultDatabase);

            // Reads the default database's schema. Its root fields decide which top-level lists
            // are exported.
            Schema newSchema;
            string root;

            defQuerySource.GetQueryResultSchema(out  newSchema, out root);

            StringBuilder sb = new StringBuilder();

            // Every non-primitive root field is exported in sorted order, except Users and
            // TestGroups. DeleteDatabase uses the same filter, so those two are also kept when a
            // database is replaced.
            foreach (Schema.ElementField f in newSchema.Root.GetSortedFields())
            {
                if (!f.IsTypePrimitive && f.Name != "Users" && f.Name != "TestGroups")
                {
                    //fetch this field..

                    //define all required queries..
                    QueryRequestDetails defs = new QueryRequestDetails();

                    // A deep query with long lists transferred unfiltered, so each list is fetched
                    // with all its records and children.
                    defs.DeepQuery();

                    //list all that you would actually want to copy and transferlongs setting
                    defs.DeepQueryConfig = new ZenriNex.Synchronizer.TransferConfig();
                    defs.DeepQueryConfig.TransferLongListsWithoutFilters = true;

                    // Each field is read through a new session as a snapshot of "/" followed by
                    // the field name.
                    IDataSource res =
                        RunSnapshotQuery(defQuerySource.StartSession(),
                        CPathExpression.Compile("/" + f.Name), defs);

                    // Each result is renamed to its field name so the exported element names match
                    // the schema fields used on reimport; the records of a list are named so too.
                    if (res is XmlInfoSet)
                        ((XmlInfoSet)res).Name = f.Name;
                    if (res is IDataSourceSequence)
                        foreach (IDataSourceNode node in (IDataSourceSequence)res)
                            if (node is XmlInfoSet)
                                ((XmlInfoSet)node).Name = f.Name;

                    // Records whose _Public is missing count as public. A single result with
                    // _Public false is left out entirely, and the rename above has already been
                    // applied.
                    if (onlyPublic)
                    {
                        if (res is IDataSourceNode && res.GetChildData("_Public") != null &&
                            !((bool)res.GetChildData("_Public")))
                            continue;
                        
                        if(res is IDataSourceSequence)
                        {
                            // Non-public records are dropped by copying the rest into a new
                            // sequence that keeps the original schema and element name.
                            XmlSequence newSeq = new XmlSequence();
                            //in here we remove any non-public records
                            newSeq.Schema = ((IProvidesSchema)res).Schema;
                            newSeq.SchemaElementName = ((IProvidesSchema)res).SchemaElementName;

                            foreach (IDataSourceNode node in ((IDataSourceSequence)res))
                            {
                                if ((node.GetChildData("_Public") == null) || (bool)node.GetChildData("_Public"))
                                {
                                    if ((node is XmlInfoSet))
                                        ((XmlInfoSet)node).Name = f.Name;
                                    newSeq.Add(node);
                                }
                            }
                            
                            res = newSeq;
                        }
                    }


                    // The pieces are joined with no enclosing element. ReInstateDatabase wraps
                    // this text in a Root element before parsing it.
                    sb.Append(res.ToString());
                }
            }

            return sb.ToString();
        }

        //Should never be used outside the server
        public void DeleteDatabase(string[] ignoreWarnings)
        {
            // Deletes every exported list through its own session, passing the caller's ignorable
            // warnings on to each delete.
            IQuerySourceSession defQuerySource = (IQuerySourceSession)Resolve(ProjConfig.DefaultDatabase);

            Schema newSchema;
            string root;

            defQuerySource.GetQueryResultSchema(out  newSchema, out root);

            foreach (Schema.ElementField f in newSchema.Root.GetSortedFields())
            {
                if (!f.IsTypePrimitive && f.Name != "Users" && f.Name != "TestGroups")
                {
                    //fetch this field..
                    defQuerySource.StartSession().DeleteAction.ExecuteDelete(f.ComplexType, "/" + f.Name,
                        ignoreWarnings, false, null);
                }
            }

        }

        /// <summary>
        /// Full replace: all existing lists are deleted before the data is inserted.
        /// </summary>
        public void ReInstateDatabase(string data)
        {
            ReInstateDatabase(data, false);

        }

        //Insert the passed data and replace all existing data
        public void ReInstateDatabase(string data, bool newValuesOnly)
        {
            // The delete comes before the text is parsed. Data that fails to parse or is rejected
            // below therefore still leaves the lists empty.
            if (!newValuesOnly)
                DeleteDatabase(new string[] { });

            // The wrapper lets the several sibling elements from DownloadDatabase parse as a
            // single document.
            object ret = XmlFile.LoadText("<Root>" + data + "</Root>");

            //find the elements..

            IDataSourceNode newRoot = ret as IDataSourceNode;

            // Anything that does not parse into a node aborts with this message.
            if (newRoot == null)
                throw new ApplicationException("The setup data is missing or invalid");


            IQuerySourceSession defQuerySource = (IQuerySourceSession)Resolve(ProjConfig.DefaultDatabase);

            Schema newSchema;
            string root;

            defQuerySource.GetQueryResultSchema(out  newSchema, out root);

            // Each top-level element is matched to a root field by its key. Names with no field or
            // no complex type are skipped without any error.
            foreach (DictionaryEntry dict in newRoot.GetDictionaryEnumerable())
            {
                Schema.ElementField f = newSchema.Root.FindField(dict.Key.ToString());

                if (f != null)
                {
                    Schema.ComplexType subType = newSchema.FindElement(f.ComplexType);

                    if (subType != null)
                    {
                        // A single record and a list of records take the same path: apply the
                        // field's type, then deep-insert under "/" plus the node's name. That name
                        // must equal the field name, which DownloadDatabase ensures.
                        if (dict.Value is IDataSourceNode)
                        {
                            IDataSourceNode node = (dict.Value as IDataSourceNode);

                            ((XmlInfoSet)node).ApplySchema(subType, false, true);

                            string listPath = "/" + node.Name;

                            ZenriNex.UpdateDetails lsargs = new ZenriNex.UpdateDetails();

                            lsargs.IsDeep = true;

                            // In new-values-only mode a record whose ID already matches one in
                            // that list is skipped, so existing data is never overwritten.
                            if (newValuesOnly)
                            {
                                //Check whether it already exists... if so leave it alone..

                                CPathExpression checkPath = CPathExpression.Compile(listPath);

                                checkPath.AppendPredicate("ID", node.GetChildData("ID"));

                                IDataSourceNode existRoot = RunSnapshotQueryNode(defQuerySource.StartSession(),
                                         checkPath, null);

                                if (existRoot != null)
                                    //Leave it alone!
                                    continue;

                            }

                            // Each insert uses a new session, with no warnings ignored and deep
                            // update details.
                            defQuerySource.StartSession().InsertAction.ExecuteInsert(listPath, node,
                                new string[] { }, false, lsargs);
                        }
                        else if (dict.Value is IDataSourceSequence)
                        {
                            // Same handling as the single-record branch, applied to each record of
                            // the list.
                            foreach (IDataSourceNode node in (dict.Value as IDataSourceSequence))
                            {
                                ((XmlInfoSet)node).ApplySchema(subType, false, true);

                                string listPath = "/" + node.Name;

                                ZenriNex.UpdateDetails lsargs = new ZenriNex.UpdateDetails();

                                lsargs.IsDeep = true;


                                if (newValuesOnly)
                                {
                                    //Check whether it already exists... if so leave it alone..

                                    CPathExpression checkPath = CPathExpression.Compile(listPath);

                                    checkPath.AppendPredicate("ID", node.GetChildData("ID"));

                                    IDataSourceNode existRoot = RunSnapshotQueryNode(defQuerySource.StartSession(),
                                             checkPath, null);

                                    if (existRoot != null)
                                        //Leave it alone!
                                        continue;

                                }

                                defQuerySource.StartSession().InsertAction.ExecuteInsert(listPath, node,
                                    new string[] { }, false, lsargs);
                            }
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Shorthand overloads: additional variables default to an empty table and role checks
        /// default to on.
        /// </summary>
        public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings,
            string pendingActionFocus, string pendingActionSource /* can be null */ , 
            string pendingActionOrigPath, bool isGlobal)
        {
            return RunDbfTransaction(actionID, input, ignoreWarnings, pendingActionFocus, pendingActionSource,
                pendingActionOrigPath, isGlobal, new Hashtable(), true);
        }

        public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings,
            string pendingActionFocus, string pendingActionSource, string pendingActionOrigPath, bool isGlobal, Hashtable additionalVars)
        {
            return RunDbfTransaction(actionID, input, ignoreWarnings, pendingActionFocus, pendingActionSource,
                pendingActionOrigPath, isGlobal, additionalVars, true);
        }

        /// <summary>
        /// Looks up the action first. If that lookup fails a role check and throws, the exception
        /// reaches the caller before permissioning is touched.
        /// </summary>
        public ActionReturn RunDbfTransaction(string actionID, IDataSourceNode input, string[] ignoreWarnings,
            string pendingActionFocus, string pendingActionSource /* can be null */ , 
            string pendingActionOrigPath, bool isGlobal, Hashtable additionalVars, bool checkRoles)
        {
            ZenriNex.Schema.ComplexType ctype = null;
            string script = null, location = null;

            bool runAsSys = false;

            GetTypeServiceActionConfig(actionID, pendingActionFocus, ref script, ref  ctype,
                ref location, isGlobal, ref runAsSys, checkRoles);

            object foundItem = Resolve(location);

            // The permissioning flag is saved here and restored in the finally block on every
            // return and throw path. Run-as-system actions switch it off for the duration of the
            // call.
            bool orig = Radeo.Utilities.Utility.ActionSender.PermissioningEnabled;

            try
            {
                if (runAsSys)
                {
                    Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = !runAsSys;
                }

                Workspace thisw = this;

                // A report or action with no location, when no script was found either, ends here
                // with a "No Action" result, without any workflow checks.
                if (script == null && foundItem == null)
                {
                    thisw.DebugTrace("RunDbfTransaction", "Error attempting to find action: " + actionID + " at " +
                        pendingActionFocus + ": not found? Global: " + isGlobal);

                    return new ZenriNex.ActionReturn("No Action", "Error attempting to find action: " + actionID);
                }

                {
                    string pendingSource = pendingActionSource;

                    // With no source given, the action runs against the default database.
                    if (string.IsNullOrEmpty(pendingSource))
                        pendingSource = thisw.ProjConfig.DefaultDatabase;

                    IQuerySourceSession source = (IQuerySourceSession)thisw.Resolve(pendingSource);

                    ActionReturn ret = null;

                    // A script takes priority over a resolved item. The focus falls back to the
                    // original path. A verification exception becomes an unsuccessful result with
                    // a Workflow warning, a thrown ActionReturn becomes the result, and any other
                    // exception is wrapped.
                    if (!string.IsNullOrEmpty(script))
                    {
                        string err = "";
                        IQuerySourceSession defber = thisw.Resolve(thisw.ProjConfig.DefaultDatabase) as IQuerySourceSession;

                        if (string.IsNullOrEmpty(pendingActionFocus))
                            pendingActionFocus = pendingActionOrigPath;

                        try
                        {
                            ret = thisw.RunScript(this, script, defber, pendingActionFocus, input, false, ignoreWarnings,
                                ref err, "Action: " + actionID, additionalVars);
                        }
                        catch (CeliumRequiresAssociateVerification rav)
                        {
                            ret = new ZenriNex.ActionReturn();
                            ret.Successful = false;
                            ret.AddWarning("Workflow", "Workflow Processing Required", rav);
                        }
                        catch (ZenriNex.ActionReturn srt)
                        {
                            ret = srt;
                        }
                        catch (Exception ex)
                        {
                            ret = new ZenriNex.ActionReturn(ex);
                        }
                    }
                    else if (foundItem is IAction)
                    {
                        // A resolved IAction runs inside TryTransaction. An unsuccessful result
                        // whose first warning cannot be ignored is thrown so the transaction rolls
                        // back. The catches below then turn it back into the result.
                        IAction action = foundItem as IAction;

                        try
                        {
                            //We always invoke public actions within a database transaction
                            ret = (ActionReturn)ZenriNex.Utility.TryTransaction(delegate()
                            {
                                ret = action.Execute(source, pendingActionFocus, input, ignoreWarnings, false);

                                if (!ret.Successful && !ret.Warnings[0].CanBeIgnored)
                                {
                                    throw ret;
                                }

                                //forces a rollback so long as occurs within a txn
                                return ret;


                            });
                        }
                        catch (CeliumRequiresAssociateVerification rav)
                        {
                            ret = new ZenriNex.ActionReturn();
                            ret.Successful = false;
                            ret.AddWarning("Workflow", "Workflow Processing Required", rav);
                        }
                        catch (ZenriNex.ActionReturn srt)
                        {
                            ret = srt;
                        }
                        catch (Exception ex)
                        {
                            ret = new ZenriNex.ActionReturn(ex);
                        }
                    }
                    else if(foundItem is IExternalDataAdapter)
                    {
                        //external adapters are a no-op here
                        return new ActionReturn();
                    }


                    // Null is returned when the found item was neither a script action, an IAction
                    // nor an adapter, for example a matched report.
                    if (ret == null)
                    {
                        return null;
                    }
                    else if (!ret.Successful)
                    {
                        // The input's name is cleared before the workflow check, which requires
                        // the input to be an XmlInfoSet.
                        if (input != null)
                            ((XmlInfoSet)input).Name = null;

                        // Global actions pass no focus to the workflow check. A null message means
                        // no verification applies, and the failure is only traced. Otherwise the
                        // message is reported as an error.
                        string mess = WorkflowHelper.CheckExceptionForTransaction(thisw, ret, source,
                            isGlobal ? null : pendingActionFocus, location, actionID,
                            pendingActionFocus, input, ignoreWarnings);

                        if (mess == null)
                        {
                            thisw.DebugTrace("PendingAction", "Error running " + actionID + ": " + ret.ToString());
                        }
                        else
                        {
                            thisw.ReportError(this, "Workflow", "Requires Verification", mess, false, null);

                        }
                    }

                    return ret;
                }
            }
            finally
            {
                Radeo.Utilities.Utility.ActionSender.PermissioningEnabled = orig;
            }

        }

        /// <summary>
        /// Resolves an action ID to a script, input type, location and run-as-system flag through
        /// the ref parameters. It returns the matched report or action, or null. The two built-in
        /// delete codes only set the script, and they return before any type services or role
        /// checks.
        /// </summary>
        public object GetTypeServiceActionConfig(string actionID, string focusPath, ref string script,
            ref Schema.ComplexType input, ref string location, bool isGlobal, ref bool runAsSystem, bool checkRoles)
        {
            string requiredRoles = null;
            string defaultDB = ProjConfig.DefaultDatabase;

            IQuerySourceSession defQuerySource = (IQuerySourceSession)Resolve(defaultDB);

            Schema newSchema;
            string root;

            defQuerySource.GetQueryResultSchema(out newSchema, out root);

            ZenriNex.TypeServices.Action[] actions = null;
            ZenriNex.TypeServices.Report[] reports = null;
            Schema.ComplexType focusType = null;
            object foundItem = null;

            //built-in delete actions
            if (actionID == DeleteActionCode)
            {
                script = DeleteActionScript;
                return null;
            }

            if (actionID == DeleteSelActionCode)
            {
                script = DeleteSelActionScript;
                return null;
            }

            // A non-global call with a focus path looks up the services of the focus path's type,
            // and finds nothing if that type has none. Otherwise the global services are used.
            if (!isGlobal && !string.IsNullOrEmpty(focusPath))
            {
                CPathExpression focusExpr = CPathExpression.Compile(focusPath);

                focusType = focusExpr.GetCType(newSchema);

                ZenriNex.TypeServices services = GetTypeServices(focusType);

                if (services != null)
                {
                    actions = services.Actions;
                    reports = services.Reports;
                }
            }
            else
            {
                actions = GetTypeServices(null).Actions;
                reports = GetTypeServices(null).Reports;
            }

            //look through the reports first
            if (reports != null)
            {
                // Reports are searched first, with both IDs trimmed and upper-cased, so " report1"
                // matches "REPORT1". A matched report supplies a location and no script, so the
                // actions are then not searched.
                foreach (ZenriNex.TypeServices.Report report in reports)
                {
                    if (actionID.Trim().ToUpper() == report.ID.Trim().ToUpper())
                    {
                        location = report.Location;
                        foundItem = report;
                        requiredRoles = report.RequiredRoles;

                        // A failed role check throws instead of returning null, which stops
                        // RunDbfTransaction before it starts.
                        if (checkRoles && !report.VerifyUserRoles())
                            throw new ApplicationException("You are not authorized to invoke this report");

                        break;
                    }
                }
            }

            //then the actions
            if (foundItem == null && actions != null)
            {
                // The first action with a matching ID wins. Its script and script input type are
                // copied only when the script is non-empty. Its location and run-as-system flag
                // are always copied.
                foreach (ZenriNex.TypeServices.Action action in actions)
                {
                    if (actionID.Trim().ToUpper() == action.ID.Trim().ToUpper())
                    {
                        if (!string.IsNullOrEmpty(action.Script))
                        {
                            script = action.Script;
                            input = newSchema.FindElement(action.ScriptInputType);
                        }

                        location = action.Location;
                        runAsSystem = action.RunAsSystem;
                        requiredRoles = action.RequiredRoles;

                        if (checkRoles && !action.VerifyUserRoles())
                            throw new ApplicationException("You are not authorized to invoke this action");

                        foundItem = action;
                        break;
                    }
                }
            }

            return foundItem;
        }

        /// <summary>
        /// Account manager that works out the account name from where the application is installed.
        /// </summary>
        public class WSpaceAccountManager : AccountManager
        {
            private Workspace wspace;
            private string accountName;

            public WSpaceAccountManager(Workspace wspace)
            {
                this.wspace = wspace;
            }

            /// <summary>
            /// Computed once and cached, as the folder name two levels above the application path.
            /// For example, C:\Sites\Alpha\Web\bin becomes C:\Sites\Alpha\, and the trimmed name is
            /// "Alpha".
            /// </summary>
            public override string AccountName
            {
                get
                {
                    if (this.accountName == null)
                    {
                        string path = wspace.GetAppPath();

                        path = System.IO.Path.GetFullPath(System.IO.Path.Combine(path, "..\\..\\"));

                        string nm = System.IO.Path.GetFileName(path.Trim(new char[] { '\\' }));

                        this.accountName = nm;

                        return nm;
                    }

                    return accountName;
                }
            }

            /// <summary>
            /// Return true if the workspace/webserver should be viewed in a hosted context (and WebWorkspace configured to be as if inside the WF website)
            /// </summary>
            public override bool IsHosted
            {
                get
                {
                    // The hosted flag is set by the project config or by a \HOSTING\ segment in
                    // the application path, matched without case. It is always false for a project
                    // with that one title.
                    return (wspace.ProjConfig.RunsInHostedEnvironment || wspace.GetAppPath().ToUpper().Contains("\\HOSTING\\")) 
                        && wspace.ProjConfig.Title != "WelriRel Website";
                }
            }
        }
     
        /// <summary>
        /// Serializable per-user settings, with field initialisers as the defaults for a new user.
        /// </summary>
        [Serializable]
        public class UserOptionsConfig
        {
            public String AppVersion = "0.0.0.0";
            public bool AllowAutoUpdates = true;
            public String LastUpdateDateTime = "";

            /// <summary>
            /// AskForAction is an alias with the same value as Confirm, so the two cannot be told
            /// apart once stored.
            /// </summary>
            public enum ExitActionTypes { Confirm, JustExit, MinimizeToTray, AskForAction = Confirm };

            public int Width, Height;
            public int Left, Top;
            public bool Registered;
            public bool IsMaximized;
            public bool AllowBetaUpdates;
            public ExitActionTypes ExitAction;
            public bool UserAppColorOverride = false;

            [System.ComponentModel.Description("The user file to open when in non-interactive mode")]
            public string DefaultUserFile;

            public Hashtable OptionsByObject = new Hashtable();

            /// <summary>
            /// Keyed tables whose attributes name the element type stored in them and, where given,
            /// the member used as the key.
            /// </summary>
            [AppSharp.XAML.ContainsType(typeof(UserOption), "ID")]
            public Hashtable UserOptions = new Hashtable();

            [AppSharp.XAML.ContainsType(typeof(WarningToIgnore))]
            public ArrayList IgnoredWarnings = new ArrayList();
            public string SiteLicenseServer;
            public object SysTrayViewOptions;

            /// <summary>
            /// Colours default to the current system palette for controls and highlighting.
            /// </summary>
            public Color UserAppColor = System.Drawing.SystemColors.Control;
            public Color UserSelectionColor = System.Drawing.SystemColors.Highlight;

            public bool ShowHelp = true;
            public bool ShowViewSelector = true;
            public bool ShowToolbar = true;
            public bool ShowStatusBar = true;

            [Serializable]
            public class ViewData
            {
                public string ViewName;
                public SplitterCtl.WorksheetView SplitterData;
            }

            [AppSharp.XAML.ContainsType(typeof(ViewData), "ViewName")]
            public System.Collections.Hashtable ViewSettings = new System.Collections.Hashtable();


            [Serializable]
            public class WarningToIgnore
            {
                public string WarningCode;
                public string Title;
                
                /// <summary>
                /// The title is what lists display for an ignored warning.
                /// </summary>
                public override string ToString()
                {
                    return Title;
                }
            }

            [Serializable]
            public class UserOption
            {
                public string ID;
                public string Value;
            }

            public bool EnableProxyDetection = true;

            /// <summary>
            /// Custom proxy settings. The interface members read the public fields directly:
            /// ProxyServer is ProxyHost and ProxyPacConfig is ProxyConfigUrl.
            /// </summary>
            [Serializable]
            public class ProxySettings : Radeo.Utilities.ICustomProxySettings
            {
                public string ProxyConfigUrl, ProxyHost, ProxyPort, ProxyUserName, ProxyPassword;

                public string ProxyServer
                {
                    get
                    {
                        return this.ProxyHost;
                    }
                }

                string Radeo.Utilities.ICustomProxySettings.ProxyPassword
                {
                    get { return this.ProxyPassword; }
                }

                string Radeo.Utilities.ICustomProxySettings.ProxyUserName
                {
                    get { return this.ProxyUserName; }
                }

                public string ProxyPacConfig
                {
                    get
                    {
                        return this.ProxyConfigUrl;
                    }
                }

                string Radeo.Utilities.ICustomProxySettings.ProxyPort
                {
                    get { return this.ProxyPort; }
                }
            }

            public ProxySettings CustomProxy = new ProxySettings();

            /// <summary>
            /// One user import/export schedule. Its interval parts are added together by
            /// CheckScheduledItems when working out the next date.
            /// </summary>
            [Serializable]
            public class ScheduledItem
            {
                public string Title;
                public int Minutes;
                public int Hours;
                public int Days;
                public int Weeks;
                public int Months;

                public DateTime NextDate;
                public bool Enabled;
                public string SpecificFile;

                public ImportExportType Type;
                public string TargetComponent;
                public string AdapterName;

                public bool AlertOnFinish;

                [ZenriNex.ObjectSource(typeof(ISendTarget), null)]
                public String SendTargetObject;
                public object SendTargetSettings;

                public string LangCode = "ENGLISH.EN-US";

                public object Config;

                /// <summary>
                /// Lists the non-zero interval parts from largest to smallest and drops the
                /// trailing separator. For example, Months 1 and Hours 2 give "1 Months, 2 Hours",
                /// and all zeros give an empty string.
                /// </summary>
                private string Freq()
                {
                    string freq = "";

                    if (Months > 0)
                        freq += Months + " Months, ";

                    if (Weeks > 0)
                        freq += Weeks + " Weeks, ";

                    if (Days > 0)
                        freq += Days + " Days, ";

                    if (Hours > 0)
                        freq += Hours + " Hours, ";

                    if (Minutes > 0)
                        freq += Minutes + " Minutes, ";


                    if (freq.EndsWith(", "))
                        freq = freq.Substring(0, freq.Length - 2);

                    return freq;
                }
                /// <summary>
                /// A disabled item shows only its title, which may be null. An enabled one shows
                /// the title, the next date in the current culture's format and any frequency, such
                /// as "Backup (date, every 1 Days)". A null title is replaced with an empty string
                /// as a side effect.
                /// </summary>
                public override string ToString()
                {
                    string freq = Freq();

                    if (!this.Enabled)
                        return this.Title;

                    if (freq != "")
                        freq = ", every " + freq;

                    if (Title == null)
                        Title = "";

                    return string.Format("{0} ({1}{2})",
                        this.Title, this.NextDate, freq);
                }
            }

            /// <summary>
            /// Defaults to an empty array, so a new user has no scheduled items.
            /// </summary>
            public ScheduledItem[] ScheduledItems = new ScheduledItem[] { };

            [Serializable]
            public class ProjectSettingsUserConfig
            {
                public Hashtable FileConverters = new Hashtable();
            }

            public ProjectSettingsUserConfig ProjectSettings = new ProjectSettingsUserConfig();
        }


        /// <summary>
        /// Progress report carrying a percentage and a status text.
        /// </summary>
        public class ProgressEventArgs : EventArgs
        {
            public double Percent;
            public string Text;
        }

        /// <summary>
        /// Custom menu items grouped by top-level menu.
        /// </summary>
        [Serializable]
        public class CustomMenuConfig
        {
            public CustomMenuItem[] FileMenus;
            public CustomMenuItem[] EditMenus;
            public CustomMenuItem[] ViewMenus;
            public CustomMenuItem[] ToolMenus;
            public CustomMenuItem[] HelpMenus;
            public CustomMenuItem[] TopLevelMenus;

            /// <summary>
            /// Searches the groups in a fixed order, from File through TopLevel, skipping null
            /// groups. The first item whose ID equals the command exactly, with case, is run
            /// through the handler resolved from its VerbTarget. It returns true once that handler
            /// has been called, and false when no item matches.
            /// </summary>
            public bool ExecuteCommand(IQueryEngineHost host, string command, ref string message)
            {
                CustomMenuItem[][] customMenus = new CustomMenuItem[][]{ 
                FileMenus, EditMenus, ViewMenus, ToolMenus, HelpMenus, TopLevelMenus};

                foreach (CustomMenuItem[] cm in customMenus)
                {
                    if (cm != null)
                    {
                        foreach (CustomMenuItem item in cm)
                        {
                            if (item.ID == command)
                            {
                                ICommandHandler cmd = (ICommandHandler)host.Resolve(item.VerbTarget);


                                cmd.ExecuteCommand(item.Verb, ref message);

                                return true;
                            }
                        }
                    }
                }

                return false;
            }
        }
    }
}
