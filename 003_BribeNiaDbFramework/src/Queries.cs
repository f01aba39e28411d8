/*
 * Wraps a query engine host in typed lookups for a family of field-definition record kinds.
 * Queries builds one SqlDatabaseClass, which resolves the "SqlAdapter" service from the host at
 * construction and throws at once if it cannot. Each Select method compiles a path string with
 * CPathExpression.Compile, starts a new session on that adapter, runs the query through
 * host.RunSnapshotQuery and wraps the returned data source in the kind's Sequence type. Every kind
 * shown follows the same overload layout: typed-path and string forms that return a sequence, and
 * SelectSingle forms that cap the request at one row and return null when nothing matches.
 */
using System;
using System.Xml.XPath;

using ZenriNex;

using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace BribeNia.DbFramework {
    [CeliumGenerated]
    public partial class Queries {
        IQueryEngineHost host;
        /// <summary>
        /// Assigned in the constructor from a freshly built SqlDatabaseClass. If that constructor
        /// throws, the exception leaves the Queries constructor too, so the field is always set by
        /// the time construction returns.
        /// </summary>
        public SqlDatabaseClass SqlDatabase;
        /// <summary>
        /// The adapter lookup happens eagerly here rather than on first query, so building Queries
        /// against a host that cannot supply "SqlAdapter" fails with System.ApplicationException
        /// during construction.
        /// </summary>
        public Queries( IQueryEngineHost host ) {
            this.host = host;
            SqlDatabase = new SqlDatabaseClass( host );
        }

        [CeliumGenerated]
        public partial class SqlDatabaseClass {
            /// <summary>
            /// Read on every Select call, where RunSnapshotQuery on it executes the compiled path.
            /// </summary>
            IQueryEngineHost host;
            /// <summary>
            /// The adapter resolved under the name "SqlAdapter". Each Select call asks it for a new
            /// session rather than reusing sess.
            /// </summary>
            IQuerySourceSession qeh;
            /// <summary>
            /// Session opened once at construction and handed out by GetQuerySession; the Select
            /// methods in this class do not use it.
            /// </summary>
            QuerySource sess;

            /// <summary>
            /// The steps must run in this order: the adapter has to be resolved and checked before
            /// StartSession can be called on it.
            /// </summary>
            public SqlDatabaseClass( IQueryEngineHost host ) {
                this.host = host;
                // The as cast yields null both when Resolve returns null and when it returns an
                // object that is not an IQuerySourceSession, so either case reaches the exception
                // on the next line.
                qeh = host.Resolve( "SqlAdapter" ) as IQuerySourceSession;
                if( qeh == null ) throw new System.ApplicationException("SqlDatabase could not be initialized: SqlAdapter is not available");
                sess = qeh.StartSession();
            }

            /// <summary>
            /// Returns the same construction-time session on every call. Queries made through the
            /// Select methods run on their own sessions, not on this one.
            /// </summary>
            public QuerySource GetQuerySession() {
                return sess;
            }
            #region FieldDefinition methods and overloads
            /// <summary>
            /// Unwraps path.path and goes through the string overload, which passes a null request,
            /// so the default request details are used. A null path argument throws on the member
            /// access before any query is run.
            /// </summary>
            public FieldDefinitionSequence SelectFieldDefinition( FieldDefinitionPath path ) {
                return SelectFieldDefinition( path.path );
            }

			public FieldDefinitionSequence SelectFieldDefinition(string path, FieldDefinition.QueryRequest request)
			{
				// A session is started for each call. When request is null, a new
				// QuerySource.QueryRequestDetails takes its place, so this method itself puts no
				// row limit on the query.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				// Built with new, so the caller always gets a sequence object and never null,
				// whatever the query returned.
				FieldDefinitionSequence candidate = new FieldDefinitionSequence( ds );
				return candidate;
			}
			/// <summary>
			/// Shorthand for the two-argument form with no request details.
			/// </summary>
			public FieldDefinitionSequence SelectFieldDefinition(string path)
			{
				return SelectFieldDefinition(path, null);
			}
			/// <summary>
			/// All four SelectSingle overloads funnel into the (string, request) form. The typed
			/// ones pass path.path, and the request-less ones pass null so that form creates a
			/// fresh request.
			/// </summary>
			public FieldDefinition SelectSingleFieldDefinition(FieldDefinitionPath path)
			{
				return SelectSingleFieldDefinition(path.path, null);
			}
			public FieldDefinition SelectSingleFieldDefinition(FieldDefinitionPath path, FieldDefinition.QueryRequest request)
			{
				return SelectSingleFieldDefinition(path.path, request);
			}
			public FieldDefinition SelectSingleFieldDefinition(string path)
			{
				return SelectSingleFieldDefinition(path, null);
			}
			/// <summary>
			/// Shared path for single-record lookups. It forces a one-row limit, queries on a new
			/// session and turns an empty result into null instead of throwing.
			/// </summary>
			public FieldDefinition SelectSingleFieldDefinition(string path, FieldDefinition.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinition.QueryRequest();
				// This writes to the caller's own request object when one is passed. For example,
				// a request prepared with RowsToReturn = 50 and later reused for a list query
				// would then fetch only one row.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionSequence candidateseq = new FieldDefinitionSequence(ds);
				// A query that matches nothing returns null here, so callers must check for null
				// before using the result.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionFTRoute methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionFTRoute, forwarding the path string with no
            /// request details.
            /// </summary>
            public FieldDefinitionFTRouteSequence SelectFieldDefinitionFTRoute( FieldDefinitionFTRoutePath path ) {
                return SelectFieldDefinitionFTRoute( path.path );
            }

			public FieldDefinitionFTRouteSequence SelectFieldDefinitionFTRoute(string path, FieldDefinitionFTRoute.QueryRequest request)
			{
				// Same pattern as the FieldDefinition list query: a new adapter session per call,
				// and default request details when none are given.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionFTRouteSequence candidate = new FieldDefinitionFTRouteSequence( ds );
				return candidate;
			}
			public FieldDefinitionFTRouteSequence SelectFieldDefinitionFTRoute(string path)
			{
				return SelectFieldDefinitionFTRoute(path, null);
			}
			public FieldDefinitionFTRoute SelectSingleFieldDefinitionFTRoute(FieldDefinitionFTRoutePath path)
			{
				return SelectSingleFieldDefinitionFTRoute(path.path, null);
			}
			public FieldDefinitionFTRoute SelectSingleFieldDefinitionFTRoute(FieldDefinitionFTRoutePath path, FieldDefinitionFTRoute.QueryRequest request)
			{
				return SelectSingleFieldDefinitionFTRoute(path.path, request);
			}
			public FieldDefinitionFTRoute SelectSingleFieldDefinitionFTRoute(string path)
			{
				return SelectSingleFieldDefinitionFTRoute(path, null);
			}
			/// <summary>
			/// Single-record form for FieldDefinitionFTRoute. It sets RowsToReturn to 1 on the
			/// request, creating one when null, before running the query.
			/// </summary>
			public FieldDefinitionFTRoute SelectSingleFieldDefinitionFTRoute(string path, FieldDefinitionFTRoute.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionFTRoute.QueryRequest();
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionFTRouteSequence candidateseq = new FieldDefinitionFTRouteSequence(ds);
				// An empty result becomes null rather than an exception.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionFTRouteCustomUserGroup methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionFTRouteCustomUserGroup. A null path object throws
            /// on path.path before any query starts.
            /// </summary>
            public FieldDefinitionFTRouteCustomUserGroupSequence SelectFieldDefinitionFTRouteCustomUserGroup( FieldDefinitionFTRouteCustomUserGroupPath path ) {
                return SelectFieldDefinitionFTRouteCustomUserGroup( path.path );
            }

			public FieldDefinitionFTRouteCustomUserGroupSequence SelectFieldDefinitionFTRouteCustomUserGroup(string path, FieldDefinitionFTRouteCustomUserGroup.QueryRequest request)
			{
				// The compiled path runs on a new session. A null request is replaced by a new
				// QuerySource.QueryRequestDetails, so no row cap applies.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionFTRouteCustomUserGroupSequence candidate = new FieldDefinitionFTRouteCustomUserGroupSequence( ds );
				return candidate;
			}
			public FieldDefinitionFTRouteCustomUserGroupSequence SelectFieldDefinitionFTRouteCustomUserGroup(string path)
			{
				return SelectFieldDefinitionFTRouteCustomUserGroup(path, null);
			}
			public FieldDefinitionFTRouteCustomUserGroup SelectSingleFieldDefinitionFTRouteCustomUserGroup(FieldDefinitionFTRouteCustomUserGroupPath path)
			{
				return SelectSingleFieldDefinitionFTRouteCustomUserGroup(path.path, null);
			}
			public FieldDefinitionFTRouteCustomUserGroup SelectSingleFieldDefinitionFTRouteCustomUserGroup(FieldDefinitionFTRouteCustomUserGroupPath path, FieldDefinitionFTRouteCustomUserGroup.QueryRequest request)
			{
				return SelectSingleFieldDefinitionFTRouteCustomUserGroup(path.path, request);
			}
			public FieldDefinitionFTRouteCustomUserGroup SelectSingleFieldDefinitionFTRouteCustomUserGroup(string path)
			{
				return SelectSingleFieldDefinitionFTRouteCustomUserGroup(path, null);
			}
			/// <summary>
			/// Funnel point for the CustomUserGroup single-record overloads, which all pass either
			/// path.path or a string plus an optional request.
			/// </summary>
			public FieldDefinitionFTRouteCustomUserGroup SelectSingleFieldDefinitionFTRouteCustomUserGroup(string path, FieldDefinitionFTRouteCustomUserGroup.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionFTRouteCustomUserGroup.QueryRequest();
				// Overwrites any row limit already on a passed-in request, and the caller will see
				// the value 1 afterwards.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionFTRouteCustomUserGroupSequence candidateseq = new FieldDefinitionFTRouteCustomUserGroupSequence(ds);
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionFTRouteConditions methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionFTRouteConditions. It forwards the path string
            /// and leaves request details to the default.
            /// </summary>
            public FieldDefinitionFTRouteConditionsSequence SelectFieldDefinitionFTRouteConditions( FieldDefinitionFTRouteConditionsPath path ) {
                return SelectFieldDefinitionFTRouteConditions( path.path );
            }

			public FieldDefinitionFTRouteConditionsSequence SelectFieldDefinitionFTRouteConditions(string path, FieldDefinitionFTRouteConditions.QueryRequest request)
			{
				// Each call starts its own session on the adapter. The result is wrapped as-is in
				// a new FieldDefinitionFTRouteConditionsSequence.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionFTRouteConditionsSequence candidate = new FieldDefinitionFTRouteConditionsSequence( ds );
				return candidate;
			}
			public FieldDefinitionFTRouteConditionsSequence SelectFieldDefinitionFTRouteConditions(string path)
			{
				return SelectFieldDefinitionFTRouteConditions(path, null);
			}
			public FieldDefinitionFTRouteConditions SelectSingleFieldDefinitionFTRouteConditions(FieldDefinitionFTRouteConditionsPath path)
			{
				return SelectSingleFieldDefinitionFTRouteConditions(path.path, null);
			}
			public FieldDefinitionFTRouteConditions SelectSingleFieldDefinitionFTRouteConditions(FieldDefinitionFTRouteConditionsPath path, FieldDefinitionFTRouteConditions.QueryRequest request)
			{
				return SelectSingleFieldDefinitionFTRouteConditions(path.path, request);
			}
			public FieldDefinitionFTRouteConditions SelectSingleFieldDefinitionFTRouteConditions(string path)
			{
				return SelectSingleFieldDefinitionFTRouteConditions(path, null);
			}
			/// <summary>
			/// The one-row cap, new-session query and null-on-empty result match the other
			/// SelectSingle methods in this class.
			/// </summary>
			public FieldDefinitionFTRouteConditions SelectSingleFieldDefinitionFTRouteConditions(string path, FieldDefinitionFTRouteConditions.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionFTRouteConditions.QueryRequest();
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionFTRouteConditionsSequence candidateseq = new FieldDefinitionFTRouteConditionsSequence(ds);
				// Zero matches give null. Callers using the typed-path overloads get the same
				// null.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionFTRouteScripts methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionFTRouteScripts, going through the string overload
            /// with a null request.
            /// </summary>
            public FieldDefinitionFTRouteScriptsSequence SelectFieldDefinitionFTRouteScripts( FieldDefinitionFTRouteScriptsPath path ) {
                return SelectFieldDefinitionFTRouteScripts( path.path );
            }

			public FieldDefinitionFTRouteScriptsSequence SelectFieldDefinitionFTRouteScripts(string path, FieldDefinitionFTRouteScripts.QueryRequest request)
			{
				// Same list-query pattern as the earlier kinds: compile the path, start a session,
				// run the snapshot and wrap the data source.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionFTRouteScriptsSequence candidate = new FieldDefinitionFTRouteScriptsSequence( ds );
				return candidate;
			}
			public FieldDefinitionFTRouteScriptsSequence SelectFieldDefinitionFTRouteScripts(string path)
			{
				return SelectFieldDefinitionFTRouteScripts(path, null);
			}
			public FieldDefinitionFTRouteScripts SelectSingleFieldDefinitionFTRouteScripts(FieldDefinitionFTRouteScriptsPath path)
			{
				return SelectSingleFieldDefinitionFTRouteScripts(path.path, null);
			}
			public FieldDefinitionFTRouteScripts SelectSingleFieldDefinitionFTRouteScripts(FieldDefinitionFTRouteScriptsPath path, FieldDefinitionFTRouteScripts.QueryRequest request)
			{
				return SelectSingleFieldDefinitionFTRouteScripts(path.path, request);
			}
			public FieldDefinitionFTRouteScripts SelectSingleFieldDefinitionFTRouteScripts(string path)
			{
				return SelectSingleFieldDefinitionFTRouteScripts(path, null);
			}
			/// <summary>
			/// Single-record form for FieldDefinitionFTRouteScripts. A null request is replaced by
			/// a new FieldDefinitionFTRouteScripts.QueryRequest before the one-row cap is applied.
			/// </summary>
			public FieldDefinitionFTRouteScripts SelectSingleFieldDefinitionFTRouteScripts(string path, FieldDefinitionFTRouteScripts.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionFTRouteScripts.QueryRequest();
				// Mutates the passed request, so a reused request object keeps RowsToReturn = 1
				// afterwards.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionFTRouteScriptsSequence candidateseq = new FieldDefinitionFTRouteScriptsSequence(ds);
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionFTFormSettings methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionFTFormSettings, forwarding path.path to the
            /// string overload.
            /// </summary>
            public FieldDefinitionFTFormSettingsSequence SelectFieldDefinitionFTFormSettings( FieldDefinitionFTFormSettingsPath path ) {
                return SelectFieldDefinitionFTFormSettings( path.path );
            }

			public FieldDefinitionFTFormSettingsSequence SelectFieldDefinitionFTFormSettings(string path, FieldDefinitionFTFormSettings.QueryRequest request)
			{
				// The query runs on a session started for this call only. When request is null,
				// default request details are supplied.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionFTFormSettingsSequence candidate = new FieldDefinitionFTFormSettingsSequence( ds );
				return candidate;
			}
			public FieldDefinitionFTFormSettingsSequence SelectFieldDefinitionFTFormSettings(string path)
			{
				return SelectFieldDefinitionFTFormSettings(path, null);
			}
			public FieldDefinitionFTFormSettings SelectSingleFieldDefinitionFTFormSettings(FieldDefinitionFTFormSettingsPath path)
			{
				return SelectSingleFieldDefinitionFTFormSettings(path.path, null);
			}
			public FieldDefinitionFTFormSettings SelectSingleFieldDefinitionFTFormSettings(FieldDefinitionFTFormSettingsPath path, FieldDefinitionFTFormSettings.QueryRequest request)
			{
				return SelectSingleFieldDefinitionFTFormSettings(path.path, request);
			}
			public FieldDefinitionFTFormSettings SelectSingleFieldDefinitionFTFormSettings(string path)
			{
				return SelectSingleFieldDefinitionFTFormSettings(path, null);
			}
			/// <summary>
			/// Single-record lookup for FieldDefinitionFTFormSettings, funnelling all four
			/// SelectSingle overloads for this kind.
			/// </summary>
			public FieldDefinitionFTFormSettings SelectSingleFieldDefinitionFTFormSettings(string path, FieldDefinitionFTFormSettings.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionFTFormSettings.QueryRequest();
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionFTFormSettingsSequence candidateseq = new FieldDefinitionFTFormSettingsSequence(ds);
				// Returns null when the sequence is empty, so callers cannot tell a missing record
				// from an empty path result.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionEvent methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionEvent. With no request details, no row limit is
            /// set by this class.
            /// </summary>
            public FieldDefinitionEventSequence SelectFieldDefinitionEvent( FieldDefinitionEventPath path ) {
                return SelectFieldDefinitionEvent( path.path );
            }

			public FieldDefinitionEventSequence SelectFieldDefinitionEvent(string path, FieldDefinitionEvent.QueryRequest request)
			{
				// A new session per call, and a new QuerySource.QueryRequestDetails when request
				// is null.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionEventSequence candidate = new FieldDefinitionEventSequence( ds );
				return candidate;
			}
			public FieldDefinitionEventSequence SelectFieldDefinitionEvent(string path)
			{
				return SelectFieldDefinitionEvent(path, null);
			}
			public FieldDefinitionEvent SelectSingleFieldDefinitionEvent(FieldDefinitionEventPath path)
			{
				return SelectSingleFieldDefinitionEvent(path.path, null);
			}
			public FieldDefinitionEvent SelectSingleFieldDefinitionEvent(FieldDefinitionEventPath path, FieldDefinitionEvent.QueryRequest request)
			{
				return SelectSingleFieldDefinitionEvent(path.path, request);
			}
			public FieldDefinitionEvent SelectSingleFieldDefinitionEvent(string path)
			{
				return SelectSingleFieldDefinitionEvent(path, null);
			}
			/// <summary>
			/// Single-record form for FieldDefinitionEvent. It creates a
			/// FieldDefinitionEvent.QueryRequest if needed, then caps it at one row.
			/// </summary>
			public FieldDefinitionEvent SelectSingleFieldDefinitionEvent(string path, FieldDefinitionEvent.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionEvent.QueryRequest();
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionEventSequence candidateseq = new FieldDefinitionEventSequence(ds);
				// Null signals no match. No exception is raised for an empty result.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionEventFieldConditions methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionEventFieldConditions, forwarding the path string
            /// with a null request.
            /// </summary>
            public FieldDefinitionEventFieldConditionsSequence SelectFieldDefinitionEventFieldConditions( FieldDefinitionEventFieldConditionsPath path ) {
                return SelectFieldDefinitionEventFieldConditions( path.path );
            }

			public FieldDefinitionEventFieldConditionsSequence SelectFieldDefinitionEventFieldConditions(string path, FieldDefinitionEventFieldConditions.QueryRequest request)
			{
				// Compiles the path and runs the snapshot query on a fresh adapter session,
				// supplying default details when request is null.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionEventFieldConditionsSequence candidate = new FieldDefinitionEventFieldConditionsSequence( ds );
				return candidate;
			}
			public FieldDefinitionEventFieldConditionsSequence SelectFieldDefinitionEventFieldConditions(string path)
			{
				return SelectFieldDefinitionEventFieldConditions(path, null);
			}
			public FieldDefinitionEventFieldConditions SelectSingleFieldDefinitionEventFieldConditions(FieldDefinitionEventFieldConditionsPath path)
			{
				return SelectSingleFieldDefinitionEventFieldConditions(path.path, null);
			}
			public FieldDefinitionEventFieldConditions SelectSingleFieldDefinitionEventFieldConditions(FieldDefinitionEventFieldConditionsPath path, FieldDefinitionEventFieldConditions.QueryRequest request)
			{
				return SelectSingleFieldDefinitionEventFieldConditions(path.path, request);
			}
			public FieldDefinitionEventFieldConditions SelectSingleFieldDefinitionEventFieldConditions(string path)
			{
				return SelectSingleFieldDefinitionEventFieldConditions(path, null);
			}
			/// <summary>
			/// Single-record lookup for FieldDefinitionEventFieldConditions, following the same
			/// cap-query-null pattern as the other kinds.
			/// </summary>
			public FieldDefinitionEventFieldConditions SelectSingleFieldDefinitionEventFieldConditions(string path, FieldDefinitionEventFieldConditions.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionEventFieldConditions.QueryRequest();
				// The row cap is written onto the caller's request object, not onto a copy made
				// here.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionEventFieldConditionsSequence candidateseq = new FieldDefinitionEventFieldConditionsSequence(ds);
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionTypeServicesActions methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionTypeServicesActions, going through the string
            /// overload with no request details.
            /// </summary>
            public FieldDefinitionTypeServicesActionsSequence SelectFieldDefinitionTypeServicesActions( FieldDefinitionTypeServicesActionsPath path ) {
                return SelectFieldDefinitionTypeServicesActions( path.path );
            }

			public FieldDefinitionTypeServicesActionsSequence SelectFieldDefinitionTypeServicesActions(string path, FieldDefinitionTypeServicesActions.QueryRequest request)
			{
				// Each call opens its own session. A null request falls back to a new
				// QuerySource.QueryRequestDetails.
				IDataSource ds = host.RunSnapshotQuery( qeh.StartSession(), CPathExpression.Compile( path ), request != null ? request : new QuerySource.QueryRequestDetails() );
				FieldDefinitionTypeServicesActionsSequence candidate = new FieldDefinitionTypeServicesActionsSequence( ds );
				return candidate;
			}
			public FieldDefinitionTypeServicesActionsSequence SelectFieldDefinitionTypeServicesActions(string path)
			{
				return SelectFieldDefinitionTypeServicesActions(path, null);
			}
			public FieldDefinitionTypeServicesActions SelectSingleFieldDefinitionTypeServicesActions(FieldDefinitionTypeServicesActionsPath path)
			{
				return SelectSingleFieldDefinitionTypeServicesActions(path.path, null);
			}
			public FieldDefinitionTypeServicesActions SelectSingleFieldDefinitionTypeServicesActions(FieldDefinitionTypeServicesActionsPath path, FieldDefinitionTypeServicesActions.QueryRequest request)
			{
				return SelectSingleFieldDefinitionTypeServicesActions(path.path, request);
			}
			public FieldDefinitionTypeServicesActions SelectSingleFieldDefinitionTypeServicesActions(string path)
			{
				return SelectSingleFieldDefinitionTypeServicesActions(path, null);
			}
			/// <summary>
			/// Single-record form for FieldDefinitionTypeServicesActions. It ensures a request
			/// exists, forces RowsToReturn to 1 and queries on a new session.
			/// </summary>
			public FieldDefinitionTypeServicesActions SelectSingleFieldDefinitionTypeServicesActions(string path, FieldDefinitionTypeServicesActions.QueryRequest request)
			{
				if (request == null)
					request = new FieldDefinitionTypeServicesActions.QueryRequest();
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				FieldDefinitionTypeServicesActionsSequence candidateseq = new FieldDefinitionTypeServicesActionsSequence(ds);
				// An empty result yields null, matching every other SelectSingle method in this
				// class.
				if (candidateseq.Count == 0)
					return null;
				return candidateseq[1];
			}
            #endregion
            #region FieldDefinitionTypeServicesActionsPrepareScript methods and overloads
            /// <summary>
            /// Typed-path form for FieldDefinitionTypeServicesActionsPrepareScript. It unwraps
            /// path.path and calls the single-argument string overload, so a null path object
            /// throws before any query is made.
            /// </summary>
            public FieldDefinitionTypeServicesActionsPrepareScriptSequence SelectFieldDefinitionTypeServicesActionsPrepareScript( FieldDefinitionTypeServicesActionsPrepareScriptPath path ) {
                return SelectFieldDefinitionTypeServicesActionsPrepareScript( path.path );
            }
            #endregion
        }
    }
}
