/*
 * Runs path-based snapshot queries against the host and wraps each result in a typed sequence or a
 * single typed record, for several schema entities in turn. Each entity gets the same set of
 * overloads. Overloads that take a PathBuilder path or omit the request forward to the overload
 * taking a string path and a request, which compiles the path, starts a query session on qeh and
 * runs the query through host. The sequence variants return every row the request allows. The
 * single variants cap the request at one row and return either null or the item read from the
 * sequence.
 */
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{		
            /// <summary>
            /// Passes a null request, so the two-argument overload decides which default query
            /// settings are used.
            /// </summary>
            public ApplicationAdvancedSystemEventsSequence SelectApplicationAdvancedSystemEvents(string path)
            {
                return SelectApplicationAdvancedSystemEvents(path, null);
            }
            /// <summary>
            /// The PathBuilder overloads unwrap the built path's path string, so a PathBuilder path
            /// and an equivalent raw string run the same query.
            /// </summary>
            public ApplicationAdvancedSystemEvents SelectSingleApplicationAdvancedSystemEvents(PathBuilder.ApplicationAdvancedSystemEventsPath path)
            {
                return SelectSingleApplicationAdvancedSystemEvents(path.path, null);
            }
            /// <summary>
            /// Same as the PathBuilder overload above, but any caller-supplied request is passed
            /// through so its settings still apply, apart from the row cap added downstream.
            /// </summary>
            public ApplicationAdvancedSystemEvents SelectSingleApplicationAdvancedSystemEvents(PathBuilder.ApplicationAdvancedSystemEventsPath path, ApplicationAdvancedSystemEvents.QueryRequest request)
            {
                return SelectSingleApplicationAdvancedSystemEvents(path.path, request);
            }
            /// <summary>
            /// Shorthand for a single lookup with default request settings.
            /// </summary>
            public ApplicationAdvancedSystemEvents SelectSingleApplicationAdvancedSystemEvents(string path)
            {
                return SelectSingleApplicationAdvancedSystemEvents(path, null);
            }
            /// <summary>
            /// Does the work for every single-row overload of this entity: it makes sure a request
            /// exists, forces it to one row, runs the snapshot query and turns an empty result into
            /// null.
            /// </summary>
            public ApplicationAdvancedSystemEvents SelectSingleApplicationAdvancedSystemEvents(string path, ApplicationAdvancedSystemEvents.QueryRequest request)
            {
                // A missing request is replaced with a fresh entity-specific request so the row
                // cap below always has an object to write to.
                if(request == null)
                    request = new ApplicationAdvancedSystemEvents.QueryRequest();
                // This writes to the caller's own request object. A request passed in with
                // RowsToReturn set to 50 comes back from this call with the value 1, and keeps
                // that cap if the caller reuses it for a sequence query.
                request.RowsToReturn = 1;
                // Each call starts its own session through qeh and compiles the path text again.
                // Nothing is shared or cached between calls in this code, so two back-to-back
                // lookups are separate snapshot queries.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                // The raw data source is wrapped in the typed sequence, which supplies Count and
                // indexed access to typed rows.
                ApplicationAdvancedSystemEventsSequence seq = new ApplicationAdvancedSystemEventsSequence(ds);
                // An empty result gives null rather than an exception, so callers must test for
                // null. When a row exists, the item at index 1 of the sequence is returned.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Goes through the one-argument string overload, which then supplies a null request.
            /// The query therefore uses default details with no row cap set here.
            /// </summary>
            public ApplicationToDoListSequence SelectApplicationToDoList(PathBuilder.ApplicationToDoListPath path)
            {
                return SelectApplicationToDoList(path.path);
            }
            /// <summary>
            /// Returns the whole typed sequence with no row cap of its own. The only limits applied
            /// are those already on the caller's request.
            /// </summary>
            public ApplicationToDoListSequence SelectApplicationToDoList(string path, ApplicationToDoList.QueryRequest request)
            {
                // A null request becomes a plain QueryRequestDetails with nothing set by this
                // code. A non-null entity request is cast to QueryRequestDetails and passed on
                // unchanged.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationToDoListSequence seq = new ApplicationToDoListSequence(ds);
                // The sequence is returned as built. An empty result is an empty sequence, not
                // null, unlike the single-row variant.
                return seq;
            }
            /// <summary>
            /// Default-settings form of the sequence query above.
            /// </summary>
            public ApplicationToDoListSequence SelectApplicationToDoList(string path)
            {
                return SelectApplicationToDoList(path, null);
            }
            /// <summary>
            /// Unwraps the PathBuilder path and supplies a null request, so the string overload
            /// creates a fresh one-row request.
            /// </summary>
            public ApplicationToDoList SelectSingleApplicationToDoList(PathBuilder.ApplicationToDoListPath path)
            {
                return SelectSingleApplicationToDoList(path.path, null);
            }
            public ApplicationToDoList SelectSingleApplicationToDoList(PathBuilder.ApplicationToDoListPath path, ApplicationToDoList.QueryRequest request)
            {
                return SelectSingleApplicationToDoList(path.path, request);
            }
            public ApplicationToDoList SelectSingleApplicationToDoList(string path)
            {
                return SelectSingleApplicationToDoList(path, null);
            }
            /// <summary>
            /// Same flow as the other single lookups: a default request if none is given, a forced
            /// cap of one row, the snapshot query, then null when the sequence is empty.
            /// </summary>
            public ApplicationToDoList SelectSingleApplicationToDoList(string path, ApplicationToDoList.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationToDoList.QueryRequest();
                // The cap is set after the null check, so it applies whether the request was
                // created here or passed in. In the second case the caller's object is changed.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationToDoListSequence seq = new ApplicationToDoListSequence(ds);
                // Count is read before indexing, so index 1 is only read once at least one row has
                // been returned.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Forwards the PathBuilder path as a string to the one-argument overload, and from
            /// there with a null request.
            /// </summary>
            public ApplicationNotificationsSequence SelectApplicationNotifications(PathBuilder.ApplicationNotificationsPath path)
            {
                return SelectApplicationNotifications(path.path);
            }
            /// <summary>
            /// Every row matching the compiled path is returned, within any limit already set on
            /// the request by the caller.
            /// </summary>
            public ApplicationNotificationsSequence SelectApplicationNotifications(string path, ApplicationNotifications.QueryRequest request)
            {
                // The conditional chooses between a bare QueryRequestDetails for a null request
                // and the caller's request cast to that base type. Either way, this method adds no
                // row cap.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationNotificationsSequence seq = new ApplicationNotificationsSequence(ds);
                return seq;
            }
            public ApplicationNotificationsSequence SelectApplicationNotifications(string path)
            {
                return SelectApplicationNotifications(path, null);
            }
            /// <summary>
            /// Single lookup from a PathBuilder path with default request settings.
            /// </summary>
            public ApplicationNotifications SelectSingleApplicationNotifications(PathBuilder.ApplicationNotificationsPath path)
            {
                return SelectSingleApplicationNotifications(path.path, null);
            }
            public ApplicationNotifications SelectSingleApplicationNotifications(PathBuilder.ApplicationNotificationsPath path, ApplicationNotifications.QueryRequest request)
            {
                return SelectSingleApplicationNotifications(path.path, request);
            }
            public ApplicationNotifications SelectSingleApplicationNotifications(string path)
            {
                return SelectSingleApplicationNotifications(path, null);
            }
            /// <summary>
            /// Caps the request at one row, runs the query in a new session and returns null when
            /// nothing matches, otherwise the item at index 1.
            /// </summary>
            public ApplicationNotifications SelectSingleApplicationNotifications(string path, ApplicationNotifications.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationNotifications.QueryRequest();
                // Because the same object is modified, a request shared between this call and a
                // later sequence query would limit that later query to one row too.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationNotificationsSequence seq = new ApplicationNotificationsSequence(ds);
                // Null is the only signal for no match. No exception is raised for an empty result
                // here.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Routes through the one-argument string overload, which adds a null request before
            /// the query runs.
            /// </summary>
            public ApplicationNotificationsFilterForChangeLogSequence SelectApplicationNotificationsFilterForChangeLog(PathBuilder.ApplicationNotificationsFilterForChangeLogPath path)
            {
                return SelectApplicationNotificationsFilterForChangeLog(path.path);
            }
            /// <summary>
            /// Runs the compiled path as a snapshot query and hands the data source straight to the
            /// typed sequence constructor.
            /// </summary>
            public ApplicationNotificationsFilterForChangeLogSequence SelectApplicationNotificationsFilterForChangeLog(string path, ApplicationNotificationsFilterForChangeLog.QueryRequest request)
            {
                // No RowsToReturn is written here, so the row count is left to the request details
                // or their defaults.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationNotificationsFilterForChangeLogSequence seq = new ApplicationNotificationsFilterForChangeLogSequence(ds);
                return seq;
            }
            public ApplicationNotificationsFilterForChangeLogSequence SelectApplicationNotificationsFilterForChangeLog(string path)
            {
                return SelectApplicationNotificationsFilterForChangeLog(path, null);
            }
            /// <summary>
            /// Null request, so the string overload builds its own one-row request.
            /// </summary>
            public ApplicationNotificationsFilterForChangeLog SelectSingleApplicationNotificationsFilterForChangeLog(PathBuilder.ApplicationNotificationsFilterForChangeLogPath path)
            {
                return SelectSingleApplicationNotificationsFilterForChangeLog(path.path, null);
            }
            public ApplicationNotificationsFilterForChangeLog SelectSingleApplicationNotificationsFilterForChangeLog(PathBuilder.ApplicationNotificationsFilterForChangeLogPath path, ApplicationNotificationsFilterForChangeLog.QueryRequest request)
            {
                return SelectSingleApplicationNotificationsFilterForChangeLog(path.path, request);
            }
            public ApplicationNotificationsFilterForChangeLog SelectSingleApplicationNotificationsFilterForChangeLog(string path)
            {
                return SelectSingleApplicationNotificationsFilterForChangeLog(path, null);
            }
            /// <summary>
            /// Single-row counterpart of the sequence query above. It uses the same session and
            /// compile steps, with RowsToReturn forced to 1.
            /// </summary>
            public ApplicationNotificationsFilterForChangeLog SelectSingleApplicationNotificationsFilterForChangeLog(string path, ApplicationNotificationsFilterForChangeLog.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationNotificationsFilterForChangeLog.QueryRequest();
                // Any earlier RowsToReturn on a caller-supplied request is overwritten here, for
                // example 10 becomes 1.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationNotificationsFilterForChangeLogSequence seq = new ApplicationNotificationsFilterForChangeLogSequence(ds);
                // An empty sequence maps to null. Otherwise the entity at index 1 is returned to
                // the caller.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// PathBuilder entry point. The built path string goes through the one-argument
            /// overload, then the null-request overload.
            /// </summary>
            public ApplicationHelpSequence SelectApplicationHelp(PathBuilder.ApplicationHelpPath path)
            {
                return SelectApplicationHelp(path.path);
            }
            /// <summary>
            /// Builds a typed sequence from a fresh snapshot query, with no row limit added beyond
            /// the request's own.
            /// </summary>
            public ApplicationHelpSequence SelectApplicationHelp(string path, ApplicationHelp.QueryRequest request)
            {
                // The cast lets an entity-specific request be used where the host expects the
                // shared QueryRequestDetails type.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationHelpSequence seq = new ApplicationHelpSequence(ds);
                return seq;
            }
            public ApplicationHelpSequence SelectApplicationHelp(string path)
            {
                return SelectApplicationHelp(path, null);
            }
            /// <summary>
            /// Single lookup for a built path, with default request settings created downstream.
            /// </summary>
            public ApplicationHelp SelectSingleApplicationHelp(PathBuilder.ApplicationHelpPath path)
            {
                return SelectSingleApplicationHelp(path.path, null);
            }
            public ApplicationHelp SelectSingleApplicationHelp(PathBuilder.ApplicationHelpPath path, ApplicationHelp.QueryRequest request)
            {
                return SelectSingleApplicationHelp(path.path, request);
            }
            public ApplicationHelp SelectSingleApplicationHelp(string path)
            {
                return SelectSingleApplicationHelp(path, null);
            }
            /// <summary>
            /// Forces a one-row result, queries in a new session and returns null or the item at
            /// index 1.
            /// </summary>
            public ApplicationHelp SelectSingleApplicationHelp(string path, ApplicationHelp.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationHelp.QueryRequest();
                // Writes the cap into whichever request object is in hand, including one supplied
                // by the caller.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationHelpSequence seq = new ApplicationHelpSequence(ds);
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Forwards the built path string, then a null request, to the two-argument overload.
            /// </summary>
            public ApplicationReportSubscriptionsSequence SelectApplicationReportSubscriptions(PathBuilder.ApplicationReportSubscriptionsPath path)
            {
                return SelectApplicationReportSubscriptions(path.path);
            }
            /// <summary>
            /// Returns all matching rows as a typed sequence. An empty match yields an empty
            /// sequence.
            /// </summary>
            public ApplicationReportSubscriptionsSequence SelectApplicationReportSubscriptions(string path, ApplicationReportSubscriptions.QueryRequest request)
            {
                // Each call compiles the path and starts a session anew, so repeated calls reflect
                // whatever the host returns at that moment.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationReportSubscriptionsSequence seq = new ApplicationReportSubscriptionsSequence(ds);
                return seq;
            }
            public ApplicationReportSubscriptionsSequence SelectApplicationReportSubscriptions(string path)
            {
                return SelectApplicationReportSubscriptions(path, null);
            }
            /// <summary>
            /// Single lookup from a built path. A null request leads the string overload to create
            /// one capped at one row.
            /// </summary>
            public ApplicationReportSubscriptions SelectSingleApplicationReportSubscriptions(PathBuilder.ApplicationReportSubscriptionsPath path)
            {
                return SelectSingleApplicationReportSubscriptions(path.path, null);
            }
            public ApplicationReportSubscriptions SelectSingleApplicationReportSubscriptions(PathBuilder.ApplicationReportSubscriptionsPath path, ApplicationReportSubscriptions.QueryRequest request)
            {
                return SelectSingleApplicationReportSubscriptions(path.path, request);
            }
            public ApplicationReportSubscriptions SelectSingleApplicationReportSubscriptions(string path)
            {
                return SelectSingleApplicationReportSubscriptions(path, null);
            }
            /// <summary>
            /// Standard single-row flow: ensure a request exists, cap it at 1, query, then return
            /// null for no rows.
            /// </summary>
            public ApplicationReportSubscriptions SelectSingleApplicationReportSubscriptions(string path, ApplicationReportSubscriptions.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationReportSubscriptions.QueryRequest();
                // With the cap at 1, Count is expected to be 0 or 1 here. The null check below
                // handles the 0 case.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationReportSubscriptionsSequence seq = new ApplicationReportSubscriptionsSequence(ds);
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Routes the built path through the one-argument overload to the two-argument one with
            /// a null request.
            /// </summary>
            public ApplicationReportSubscriptionsArchiveSequence SelectApplicationReportSubscriptionsArchive(PathBuilder.ApplicationReportSubscriptionsArchivePath path)
            {
                return SelectApplicationReportSubscriptionsArchive(path.path);
            }
            /// <summary>
            /// Sequence query with no row cap of its own. Limits come only from a supplied request.
            /// </summary>
            public ApplicationReportSubscriptionsArchiveSequence SelectApplicationReportSubscriptionsArchive(string path, ApplicationReportSubscriptionsArchive.QueryRequest request)
            {
                // A null request becomes bare QueryRequestDetails. A supplied one is cast and used
                // as is.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationReportSubscriptionsArchiveSequence seq = new ApplicationReportSubscriptionsArchiveSequence(ds);
                return seq;
            }
            public ApplicationReportSubscriptionsArchiveSequence SelectApplicationReportSubscriptionsArchive(string path)
            {
                return SelectApplicationReportSubscriptionsArchive(path, null);
            }
            /// <summary>
            /// Built-path single lookup with default request settings.
            /// </summary>
            public ApplicationReportSubscriptionsArchive SelectSingleApplicationReportSubscriptionsArchive(PathBuilder.ApplicationReportSubscriptionsArchivePath path)
            {
                return SelectSingleApplicationReportSubscriptionsArchive(path.path, null);
            }
            public ApplicationReportSubscriptionsArchive SelectSingleApplicationReportSubscriptionsArchive(PathBuilder.ApplicationReportSubscriptionsArchivePath path, ApplicationReportSubscriptionsArchive.QueryRequest request)
            {
                return SelectSingleApplicationReportSubscriptionsArchive(path.path, request);
            }
            public ApplicationReportSubscriptionsArchive SelectSingleApplicationReportSubscriptionsArchive(string path)
            {
                return SelectSingleApplicationReportSubscriptionsArchive(path, null);
            }
            /// <summary>
            /// Caps the request at one row, runs the snapshot query, wraps the result, and returns
            /// null when it is empty.
            /// </summary>
            public ApplicationReportSubscriptionsArchive SelectSingleApplicationReportSubscriptionsArchive(string path, ApplicationReportSubscriptionsArchive.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationReportSubscriptionsArchive.QueryRequest();
                // Overwrites any RowsToReturn the caller set, since this method promises at most
                // one entity.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationReportSubscriptionsArchiveSequence seq = new ApplicationReportSubscriptionsArchiveSequence(ds);
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Unwraps the built path and continues through the one-argument overload.
            /// </summary>
            public ApplicationNotificationTemplatesSequence SelectApplicationNotificationTemplates(PathBuilder.ApplicationNotificationTemplatesPath path)
            {
                return SelectApplicationNotificationTemplates(path.path);
            }
            /// <summary>
            /// Returns the full typed sequence for the compiled path. It may be empty but is never
            /// replaced with null here.
            /// </summary>
            public ApplicationNotificationTemplatesSequence SelectApplicationNotificationTemplates(string path, ApplicationNotificationTemplates.QueryRequest request)
            {
                // No cap is applied, unlike the single-row variant, so large result sets are
                // limited only by the request details.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ApplicationNotificationTemplatesSequence seq = new ApplicationNotificationTemplatesSequence(ds);
                return seq;
            }
            public ApplicationNotificationTemplatesSequence SelectApplicationNotificationTemplates(string path)
            {
                return SelectApplicationNotificationTemplates(path, null);
            }
            /// <summary>
            /// Single lookup with defaults. The string overload creates the one-row request.
            /// </summary>
            public ApplicationNotificationTemplates SelectSingleApplicationNotificationTemplates(PathBuilder.ApplicationNotificationTemplatesPath path)
            {
                return SelectSingleApplicationNotificationTemplates(path.path, null);
            }
            public ApplicationNotificationTemplates SelectSingleApplicationNotificationTemplates(PathBuilder.ApplicationNotificationTemplatesPath path, ApplicationNotificationTemplates.QueryRequest request)
            {
                return SelectSingleApplicationNotificationTemplates(path.path, request);
            }
            public ApplicationNotificationTemplates SelectSingleApplicationNotificationTemplates(string path)
            {
                return SelectSingleApplicationNotificationTemplates(path, null);
            }
            /// <summary>
            /// Same one-row flow as the other entities: default request if null, RowsToReturn
            /// forced to 1, a new session, then null or the item at index 1.
            /// </summary>
            public ApplicationNotificationTemplates SelectSingleApplicationNotificationTemplates(string path, ApplicationNotificationTemplates.QueryRequest request)
            {
                if(request == null)
                    request = new ApplicationNotificationTemplates.QueryRequest();
                // The caller's request is mutated, not copied, so the one-row cap stays on it
                // after this call returns.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ApplicationNotificationTemplatesSequence seq = new ApplicationNotificationTemplatesSequence(ds);
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Built-path entry for the sequence query. A null request is supplied one step later.
            /// </summary>
            public PermissionSequence SelectPermission(PathBuilder.PermissionPath path)
            {
                return SelectPermission(path.path);
            }
            /// <summary>
            /// Runs the compiled path in a new session and returns every matching row as a typed
            /// sequence.
            /// </summary>
            public PermissionSequence SelectPermission(string path, Permission.QueryRequest request)
            {
                // The conditional supplies plain request details for null and casts a supplied
                // request to the base type the host accepts.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                PermissionSequence seq = new PermissionSequence(ds);
                return seq;
            }
            public PermissionSequence SelectPermission(string path)
            {
                return SelectPermission(path, null);
            }
            /// <summary>
            /// Single lookup from a built path, with no caller request.
            /// </summary>
            public Permission SelectSinglePermission(PathBuilder.PermissionPath path)
            {
                return SelectSinglePermission(path.path, null);
            }
            public Permission SelectSinglePermission(PathBuilder.PermissionPath path, Permission.QueryRequest request)
            {
                return SelectSinglePermission(path.path, request);
            }
            public Permission SelectSinglePermission(string path)
            {
                return SelectSinglePermission(path, null);
            }
            /// <summary>
            /// Returns at most one entity: the row cap is forced to 1 and an empty result maps to
            /// null.
            /// </summary>
            public Permission SelectSinglePermission(string path, Permission.QueryRequest request)
            {
                if(request == null)
                    request = new Permission.QueryRequest();
                // Setting this after creating or receiving the request means it holds whatever
                // request object is used.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                PermissionSequence seq = new PermissionSequence(ds);
                // Count is checked first, so index 1 is only read once at least one row has been
                // returned.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Forwards the built path string to the one-argument overload, which adds a null
            /// request.
            /// </summary>
            public ModelSequence SelectModel(PathBuilder.ModelPath path)
            {
                return SelectModel(path.path);
            }
            /// <summary>
            /// Snapshot query returning a typed sequence with no row cap added here.
            /// </summary>
            public ModelSequence SelectModel(string path, Model.QueryRequest request)
            {
                // A null request gets default details. A supplied one passes through unchanged
                // apart from the cast.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ModelSequence seq = new ModelSequence(ds);
                return seq;
            }
            public ModelSequence SelectModel(string path)
            {
                return SelectModel(path, null);
            }
            /// <summary>
            /// Single lookup for a built path, with default request settings.
            /// </summary>
            public Model SelectSingleModel(PathBuilder.ModelPath path)
            {
                return SelectSingleModel(path.path, null);
            }
            public Model SelectSingleModel(PathBuilder.ModelPath path, Model.QueryRequest request)
            {
                return SelectSingleModel(path.path, request);
            }
            public Model SelectSingleModel(string path)
            {
                return SelectSingleModel(path, null);
            }
            /// <summary>
            /// Caps the request at one row, runs the query and returns null when no row matches.
            /// </summary>
            public Model SelectSingleModel(string path, Model.QueryRequest request)
            {
                if(request == null)
                    request = new Model.QueryRequest();
                // The caller's own request object receives this cap and keeps it after the call.
                request.RowsToReturn = 1;
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
                ModelSequence seq = new ModelSequence(ds);
                // Empty gives null. Otherwise the item at index 1 of the typed sequence is
                // returned.
                if (seq.Count == 0)
                    return null;
                else
                    return seq[1];
            }
            /// <summary>
            /// Forwards the built path as a string, then with a null request.
            /// </summary>
            public ModelStringTableFolderSequence SelectModelStringTableFolder(PathBuilder.ModelStringTableFolderPath path)
            {
                return SelectModelStringTableFolder(path.path);
            }
            /// <summary>
            /// Returns all rows matching the compiled path, limited only by the request details.
            /// </summary>
            public ModelStringTableFolderSequence SelectModelStringTableFolder(string path, ModelStringTableFolder.QueryRequest request)
            {
                // Default details are created for a null request, and the supplied request is cast
                // otherwise. No cap is set here.
                ZenriNex.IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : (ZenriNex.QuerySource.QueryRequestDetails)request);
                ModelStringTableFolderSequence seq = new ModelStringTableFolderSequence(ds);
                return seq;
            }
            public ModelStringTableFolderSequence SelectModelStringTableFolder(string path)
            {
                return SelectModelStringTableFolder(path, null);
            }
            /// <summary>
            /// Single lookup from a built path, with a null request passed on.
            /// </summary>
            public ModelStringTableFolder SelectSingleModelStringTableFolder(PathBuilder.ModelStringTableFolderPath path)
            {
                return SelectSingleModelStringTableFolder(path.path, null);
            }
            /// <summary>
            /// Passes both the unwrapped path string and the caller's request on, so any settings
            /// on it reach the query apart from the row cap.
            /// </summary>
            public ModelStringTableFolder SelectSingleModelStringTableFolder(PathBuilder.ModelStringTableFolderPath path, ModelStringTableFolder.QueryRequest request)
            {
                return SelectSingleModelStringTableFolder(path.path, request);
            }
            /// <summary>
            /// Default-settings shorthand. The null request leads the two-argument overload to
            /// build its own request.
            /// </summary>
            public ModelStringTableFolder SelectSingleModelStringTableFolder(string path)
            {
                return SelectSingleModelStringTableFolder(path, null);
            }

        }
    }
}
