/*
 * Runs path-based snapshot queries for a series of schema record types and wraps each raw result
 * in that type's Sequence class. Each type gets a many-row Select method and a single-row
 * SelectSingle method. Every overload feeds a (string path, QueryRequest) worker: PathBuilder
 * overloads pass their path string, and overloads without a request pass a typed null. Each worker
 * compiles the path with CPathExpression.Compile, starts a session through qeh.StartSession, runs
 * host.RunSnapshotQuery and passes the result to the matching Sequence constructor. The single-row
 * workers first force RowsToReturn to 1 on the request and return null when the sequence is empty.
 * Every call goes through the same host and qeh members.
 */
using ZenriNex;

namespace BribeNia.DbFramework {
	public partial class Queries {
		public partial class SqlDatabaseClass {
			#region SelectFIRST
			#region FieldDefinitionFilters
			/// <summary>
			/// Single-row worker. A null request becomes a fresh
			/// FieldDefinitionFilters.QueryRequest, so callers may omit it. A non-null request is
			/// the caller's own object, since QueryRequest is a reference type, and it is changed
			/// in place rather than copied.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFilters SelectSingleFieldDefinitionFilters( string path, BribeNia.DbFramework.Schema.FieldDefinitionFilters.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.FieldDefinitionFilters.QueryRequest(); }
				// Overwrites any limit the caller set. For example, a request built with
				// RowsToReturn = 50 still reads 1 after this method returns, so reusing that
				// object for a many-row Select call carries the one-row limit along.
				request.RowsToReturn = 1;
				// The path is compiled and a new session is started on every call, and nothing
				// here keeps either between calls, so two calls with the same path run two
				// separate queries.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence( rl );
				// An empty result yields null rather than an exception, so callers must
				// null-check. Otherwise the element the sequence holds at index 1 is returned.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion FieldDefinitionFilters
			#region FieldDefinitionFiltersCriteria
			/// <summary>
			/// Reads the string out of the builder object. A null builder throws
			/// NullReferenceException here, before any path is compiled or any session is started.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteriaSequence SelectFieldDefinitionFiltersCriteria( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersCriteriaPath path ) { return SelectFieldDefinitionFiltersCriteria( path.path ); }
			/// <summary>
			/// Many-row worker. Unlike the single-row worker it never touches RowsToReturn, so how
			/// many rows come back depends only on the request the caller passes.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteriaSequence SelectFieldDefinitionFiltersCriteria( string path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest request ) {
				// A null request is replaced by a plain QuerySource.QueryRequestDetails, not by
				// the entity-specific FieldDefinitionFiltersCriteria.QueryRequest, so the query
				// runs with that type's default details.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteriaSequence( rl );
				// The wrapped result is returned as it is. Because the sequence is created with
				// new, a query that matches nothing still returns a non-null sequence, unlike the
				// SelectSingle methods.
				return evl;
			}
			/// <summary>
			/// Passes a typed null as the request, which the worker above replaces with default
			/// details.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteriaSequence SelectFieldDefinitionFiltersCriteria( string path ) { return SelectFieldDefinitionFiltersCriteria( path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest ); }
			/// <summary>
			/// Path-builder overload without a request. It and the next overload both end in the
			/// string worker below, so defaulting and clamping of the request happen in one place.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria SelectSingleFieldDefinitionFiltersCriteria( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersCriteriaPath path ) { return SelectSingleFieldDefinitionFiltersCriteria( path.path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria SelectSingleFieldDefinitionFiltersCriteria( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersCriteriaPath path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest request ) { return SelectSingleFieldDefinitionFiltersCriteria( path.path, request ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria SelectSingleFieldDefinitionFiltersCriteria( string path ) { return SelectSingleFieldDefinitionFiltersCriteria( path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest ); }
			/// <summary>
			/// Follows the same steps as the FieldDefinitionFilters worker: default the request,
			/// clamp it to one row, query, wrap, then return one element or null.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria SelectSingleFieldDefinitionFiltersCriteria( string path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteria.QueryRequest(); }
				// Set before the query call so that the request handed to RunSnapshotQuery already
				// carries the one-row limit.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersCriteriaSequence( rl );
				// Worked case: a path matching no rows gives Count 0, so the caller gets null. Any
				// non-zero Count returns evl[1].
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion FieldDefinitionFiltersCriteria
			#region FieldDefinitionFiltersDefaultIfRoles
			/// <summary>
			/// Forwards only the builder's path string, so the many-row query runs with default
			/// request details.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRolesSequence SelectFieldDefinitionFiltersDefaultIfRoles( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath path ) { return SelectFieldDefinitionFiltersDefaultIfRoles( path.path ); }
			/// <summary>
			/// Many-row worker for FieldDefinitionFiltersDefaultIfRoles. The caller's request, if
			/// any, is passed through without changes.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRolesSequence SelectFieldDefinitionFiltersDefaultIfRoles( string path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest request ) {
				// The conditional supplies default details only when request is null. A caller's
				// request reaches the host exactly as given, including any RowsToReturn value it
				// holds.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRolesSequence( rl );
				return evl;
			}
			/// <summary>
			/// Shortcut for callers with only a path string. The typed null selects the
			/// two-argument worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRolesSequence SelectFieldDefinitionFiltersDefaultIfRoles( string path ) { return SelectFieldDefinitionFiltersDefaultIfRoles( path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest ); }
			/// <summary>
			/// A null builder fails with NullReferenceException on path.path before the worker
			/// runs.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles SelectSingleFieldDefinitionFiltersDefaultIfRoles( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath path ) { return SelectSingleFieldDefinitionFiltersDefaultIfRoles( path.path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles SelectSingleFieldDefinitionFiltersDefaultIfRoles( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersDefaultIfRolesPath path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest request ) { return SelectSingleFieldDefinitionFiltersDefaultIfRoles( path.path, request ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles SelectSingleFieldDefinitionFiltersDefaultIfRoles( string path ) { return SelectSingleFieldDefinitionFiltersDefaultIfRoles( path, null as BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest ); }
			/// <summary>
			/// Single-row worker. Passing the same request object to many calls is allowed, but
			/// each call resets its RowsToReturn to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles SelectSingleFieldDefinitionFiltersDefaultIfRoles( string path, BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRoles.QueryRequest(); }
				// Without this line a default request would let the host return every matching
				// row, and only one of them would be used.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersDefaultIfRolesSequence( rl );
				// Null signals "no match", so callers cannot tell an empty result apart from a
				// missing record by this return value alone.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion FieldDefinitionFiltersDefaultIfRoles
			#region FieldDefinitionAdvanced
			/// <summary>
			/// Delegates to the string overload, which in turn supplies a null request to the
			/// worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedSequence SelectFieldDefinitionAdvanced( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedPath path ) { return SelectFieldDefinitionAdvanced( path.path ); }
			/// <summary>
			/// Many-row worker for FieldDefinitionAdvanced, built the same way as the other Select
			/// workers in this class.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedSequence SelectFieldDefinitionAdvanced( string path, BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest request ) {
				// Compile runs before the session is used by the query, so a path that fails to
				// compile is reported from this line for both string and builder callers.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionAdvancedSequence( rl );
				// Callers receive the sequence even when it holds no rows, and should check its
				// Count before indexing it.
				return evl;
			}
			/// <summary>
			/// Typed-null overload. With no request, the worker falls back to QueryRequestDetails
			/// defaults.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedSequence SelectFieldDefinitionAdvanced( string path ) { return SelectFieldDefinitionAdvanced( path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest ); }
			/// <summary>
			/// Builder-based single-row lookup with no request. It ends in the string worker, which
			/// creates the request.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvanced SelectSingleFieldDefinitionAdvanced( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedPath path ) { return SelectSingleFieldDefinitionAdvanced( path.path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvanced SelectSingleFieldDefinitionAdvanced( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedPath path, BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest request ) { return SelectSingleFieldDefinitionAdvanced( path.path, request ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvanced SelectSingleFieldDefinitionAdvanced( string path ) { return SelectSingleFieldDefinitionAdvanced( path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest ); }
			/// <summary>
			/// Single-row worker for FieldDefinitionAdvanced. The request it receives is always
			/// non-null after the first statement, which the clamp on the next step relies on.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvanced SelectSingleFieldDefinitionAdvanced( string path, BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.FieldDefinitionAdvanced.QueryRequest(); }
				// Limits the host to one row. The caller's request object keeps this value after
				// the call.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionAdvancedSequence( rl );
				// Returns null for Count 0 and evl[1] otherwise. For example, a result wrapping
				// one row gives Count 1 and returns evl[1].
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion FieldDefinitionAdvanced
			#region FieldDefinitionAdvancedExternalData
			/// <summary>
			/// Builder overload for FieldDefinitionAdvancedExternalData. The path string is the
			/// only thing taken from the builder.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalDataSequence SelectFieldDefinitionAdvancedExternalData( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedExternalDataPath path ) { return SelectFieldDefinitionAdvancedExternalData( path.path ); }
			/// <summary>
			/// Many-row worker. It neither defaults nor clamps the entity-specific request; it only
			/// swaps null for base details.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalDataSequence SelectFieldDefinitionAdvancedExternalData( string path, BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest request ) {
				// One session per call from qeh.StartSession. The compiled expression and the
				// request are handed together to host.RunSnapshotQuery.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalDataSequence( rl );
				// The sequence wraps the raw result returned by the host, and no further filtering
				// happens in this method.
				return evl;
			}
			/// <summary>
			/// Path-only overload that passes a typed null to the worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalDataSequence SelectFieldDefinitionAdvancedExternalData( string path ) { return SelectFieldDefinitionAdvancedExternalData( path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest ); }
			/// <summary>
			/// Both builder overloads of SelectSingle reduce to the string worker, so behaviour
			/// matches a call with path.path directly.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData SelectSingleFieldDefinitionAdvancedExternalData( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedExternalDataPath path ) { return SelectSingleFieldDefinitionAdvancedExternalData( path.path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData SelectSingleFieldDefinitionAdvancedExternalData( BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionAdvancedExternalDataPath path, BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest request ) { return SelectSingleFieldDefinitionAdvancedExternalData( path.path, request ); }
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData SelectSingleFieldDefinitionAdvancedExternalData( string path ) { return SelectSingleFieldDefinitionAdvancedExternalData( path, null as BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest ); }
			/// <summary>
			/// Single-row worker for FieldDefinitionAdvancedExternalData. It keeps the same
			/// default, clamp, query and pick order as the other workers.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData SelectSingleFieldDefinitionAdvancedExternalData( string path, BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalData.QueryRequest(); }
				// Changing this limit in one worker does not affect the others. Each entity's
				// worker sets its own RowsToReturn.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.FieldDefinitionAdvancedExternalDataSequence( rl );
				// A Count of 0 returns null, so a caller asking for external data at a path with
				// no rows gets null rather than an empty object.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion FieldDefinitionAdvancedExternalData
			#region Application
			/// <summary>
			/// Starts the chain for Application queries by passing the builder's path string to the
			/// string overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationSequence SelectApplication( BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath path ) { return SelectApplication( path.path ); }
			/// <summary>
			/// Many-row worker for Application records. A supplied request is forwarded without
			/// changes.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationSequence SelectApplication( string path, BribeNia.DbFramework.Schema.Application.QueryRequest request ) {
				// A null request is replaced here by default QueryRequestDetails, so no row limit
				// is set by this method.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				// The raw result goes straight into ApplicationSequence. Any mapping of rows to
				// Application objects happens in that constructor.
				var evl = new BribeNia.DbFramework.Schema.ApplicationSequence( rl );
				return evl;
			}
			/// <summary>
			/// Path-only convenience overload with a typed null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationSequence SelectApplication( string path ) { return SelectApplication( path, null as BribeNia.DbFramework.Schema.Application.QueryRequest ); }
			/// <summary>
			/// No request is given, so the string worker creates an Application.QueryRequest and
			/// sets its limit to one row.
			/// </summary>
			public BribeNia.DbFramework.Schema.Application SelectSingleApplication( BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath path ) { return SelectSingleApplication( path.path, null as BribeNia.DbFramework.Schema.Application.QueryRequest ); }
			public BribeNia.DbFramework.Schema.Application SelectSingleApplication( BribeNia.DbFramework.Schema.PathBuilder.ApplicationPath path, BribeNia.DbFramework.Schema.Application.QueryRequest request ) { return SelectSingleApplication( path.path, request ); }
			public BribeNia.DbFramework.Schema.Application SelectSingleApplication( string path ) { return SelectSingleApplication( path, null as BribeNia.DbFramework.Schema.Application.QueryRequest ); }
			/// <summary>
			/// Single-row worker for Application. A caller-supplied request is reused and left with
			/// RowsToReturn set to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.Application SelectSingleApplication( string path, BribeNia.DbFramework.Schema.Application.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.Application.QueryRequest(); }
				// Clamping here makes the host do at most one row's work for a lookup that only
				// ever returns one element.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationSequence( rl );
				// Null means no Application matched the path. Otherwise evl[1] of the sequence is
				// returned.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion Application
			#region ApplicationUserStory
			/// <summary>
			/// Builder entry point for ApplicationUserStory queries. A null builder throws before
			/// anything runs.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStorySequence SelectApplicationUserStory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryPath path ) { return SelectApplicationUserStory( path.path ); }
			/// <summary>
			/// Many-row worker for ApplicationUserStory. It keeps the caller's RowsToReturn, unlike
			/// its single-row counterpart.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStorySequence SelectApplicationUserStory( string path, BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest request ) {
				// Default details are created only for a null request. A non-null request is
				// handed to the host as given.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStorySequence( rl );
				// Even zero matching stories return a sequence object, never null.
				return evl;
			}
			/// <summary>
			/// Typed-null overload routed to the two-argument worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStorySequence SelectApplicationUserStory( string path ) { return SelectApplicationUserStory( path, null as BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest ); }
			/// <summary>
			/// Single lookup by builder. The request is created later in the string worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStory SelectSingleApplicationUserStory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryPath path ) { return SelectSingleApplicationUserStory( path.path, null as BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStory SelectSingleApplicationUserStory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryPath path, BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest request ) { return SelectSingleApplicationUserStory( path.path, request ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStory SelectSingleApplicationUserStory( string path ) { return SelectSingleApplicationUserStory( path, null as BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest ); }
			/// <summary>
			/// Single-row worker for ApplicationUserStory, with the same steps as the Application
			/// worker above.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStory SelectSingleApplicationUserStory( string path, BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.ApplicationUserStory.QueryRequest(); }
				// Mutates the caller's request. Callers that need the original limit must keep
				// their own copy before calling.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStorySequence( rl );
				// Callers must handle null, which comes back whenever the query returns no story
				// at the path.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion ApplicationUserStory
			#region ApplicationUserStorySteps
			/// <summary>
			/// Builder overload for ApplicationUserStorySteps, which forwards the path string only.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryStepsSequence SelectApplicationUserStorySteps( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryStepsPath path ) { return SelectApplicationUserStorySteps( path.path ); }
			/// <summary>
			/// Many-row worker for steps. Request handling matches the other Select workers.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryStepsSequence SelectApplicationUserStorySteps( string path, BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest request ) {
				// A null request falls back to QueryRequestDetails defaults, with no
				// entity-specific settings.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryStepsSequence( rl );
				// Returns the full wrapped result, so all matching steps are available to the
				// caller.
				return evl;
			}
			/// <summary>
			/// Path-only overload with a typed null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryStepsSequence SelectApplicationUserStorySteps( string path ) { return SelectApplicationUserStorySteps( path, null as BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest ); }
			/// <summary>
			/// Builder-based single lookup without a request. The string worker creates and clamps
			/// one.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStorySteps SelectSingleApplicationUserStorySteps( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryStepsPath path ) { return SelectSingleApplicationUserStorySteps( path.path, null as BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStorySteps SelectSingleApplicationUserStorySteps( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryStepsPath path, BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest request ) { return SelectSingleApplicationUserStorySteps( path.path, request ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStorySteps SelectSingleApplicationUserStorySteps( string path ) { return SelectSingleApplicationUserStorySteps( path, null as BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest ); }
			/// <summary>
			/// Single-row worker for ApplicationUserStorySteps.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStorySteps SelectSingleApplicationUserStorySteps( string path, BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.ApplicationUserStorySteps.QueryRequest(); }
				// Forces at most one row. Any limit the caller put on the request is lost after
				// this line.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryStepsSequence( rl );
				// For example, a path with no step rows gives Count 0 and null. One or more rows
				// return evl[1].
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion ApplicationUserStorySteps
			#region ApplicationUserStoryComments
			/// <summary>
			/// Builder overload for ApplicationUserStoryComments, which forwards path.path.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryCommentsSequence SelectApplicationUserStoryComments( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryCommentsPath path ) { return SelectApplicationUserStoryComments( path.path ); }
			/// <summary>
			/// Many-row worker for comments. It returns every row the host yields under the given
			/// request.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryCommentsSequence SelectApplicationUserStoryComments( string path, BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest request ) {
				// Each call starts its own session, so two back-to-back calls each get their own
				// snapshot query.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryCommentsSequence( rl );
				// The sequence is returned even when empty, so check Count before indexing it.
				return evl;
			}
			/// <summary>
			/// Typed-null convenience overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryCommentsSequence SelectApplicationUserStoryComments( string path ) { return SelectApplicationUserStoryComments( path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest ); }
			/// <summary>
			/// Single lookup by builder without a request, routed through the string worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryComments SelectSingleApplicationUserStoryComments( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryCommentsPath path ) { return SelectSingleApplicationUserStoryComments( path.path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStoryComments SelectSingleApplicationUserStoryComments( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryCommentsPath path, BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest request ) { return SelectSingleApplicationUserStoryComments( path.path, request ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStoryComments SelectSingleApplicationUserStoryComments( string path ) { return SelectSingleApplicationUserStoryComments( path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest ); }
			/// <summary>
			/// Single-row worker for ApplicationUserStoryComments.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryComments SelectSingleApplicationUserStoryComments( string path, BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.ApplicationUserStoryComments.QueryRequest(); }
				// Sets the limit on the request actually sent to the host. A shared request object
				// keeps the 1 afterwards.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryCommentsSequence( rl );
				// Returns null on an empty result, and otherwise the sequence's element at index
				// 1.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion ApplicationUserStoryComments
			#region ApplicationUserStoryRatingHistory
			/// <summary>
			/// Builder overload for ApplicationUserStoryRatingHistory. A null builder throws
			/// NullReferenceException.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistorySequence SelectApplicationUserStoryRatingHistory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryRatingHistoryPath path ) { return SelectApplicationUserStoryRatingHistory( path.path ); }
			/// <summary>
			/// Many-row worker for rating history, where several rows per story are typical of
			/// history data shown by the many-row path.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistorySequence SelectApplicationUserStoryRatingHistory( string path, BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest request ) {
				// A null request becomes default QueryRequestDetails, so the host applies no row
				// limit from this code.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistorySequence( rl );
				// Hands back every history row the host returned, wrapped in the sequence.
				return evl;
			}
			/// <summary>
			/// Path-only overload that passes a typed null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistorySequence SelectApplicationUserStoryRatingHistory( string path ) { return SelectApplicationUserStoryRatingHistory( path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest ); }
			/// <summary>
			/// Single lookup by builder. It defers request creation to the string worker.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory SelectSingleApplicationUserStoryRatingHistory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryRatingHistoryPath path ) { return SelectSingleApplicationUserStoryRatingHistory( path.path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory SelectSingleApplicationUserStoryRatingHistory( BribeNia.DbFramework.Schema.PathBuilder.ApplicationUserStoryRatingHistoryPath path, BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest request ) { return SelectSingleApplicationUserStoryRatingHistory( path.path, request ); }
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory SelectSingleApplicationUserStoryRatingHistory( string path ) { return SelectSingleApplicationUserStoryRatingHistory( path, null as BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest ); }
			/// <summary>
			/// Single-row worker for ApplicationUserStoryRatingHistory. It returns at most one
			/// history entry, chosen as evl[1] of a one-row result.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory SelectSingleApplicationUserStoryRatingHistory( string path, BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest request ) {
				if ( request == null ) { request = new BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistory.QueryRequest(); }
				// Clamping to one row means only one history entry comes back even when many match
				// the path.
				request.RowsToReturn = 1;
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationUserStoryRatingHistorySequence( rl );
				// A history path with no rows returns null, so callers must check before use.
				return ( evl.Count == 0 ? null : evl[ 1 ] ); 
			}
			#endregion ApplicationUserStoryRatingHistory
			#region ApplicationActions
			/// <summary>
			/// Builder overload for ApplicationActions, forwarding the path string to the string
			/// overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActionsSequence SelectApplicationActions( BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsPath path ) { return SelectApplicationActions( path.path ); }
			/// <summary>
			/// Many-row worker for ApplicationActions, handling the request the same way as the
			/// other Select workers.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActionsSequence SelectApplicationActions( string path, BribeNia.DbFramework.Schema.ApplicationActions.QueryRequest request ) {
				// A null request is swapped for base QueryRequestDetails. A given request passes
				// through as is.
				var rl = host.RunSnapshotQuery( qeh.StartSession(), ZenriNex.CPathExpression.Compile( path ), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
				var evl = new BribeNia.DbFramework.Schema.ApplicationActionsSequence( rl );
				// Returns the wrapped actions, which form a non-null sequence even when nothing
				// matched.
				return evl;
			}
			/// <summary>
			/// Typed-null overload feeding the worker above.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActionsSequence SelectApplicationActions( string path ) { return SelectApplicationActions( path, null as BribeNia.DbFramework.Schema.ApplicationActions.QueryRequest ); }
			/// <summary>
			/// Single lookup by builder with no request. It calls the (string,
			/// ApplicationActions.QueryRequest) overload with a typed null.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActions SelectSingleApplicationActions( BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsPath path ) { return SelectSingleApplicationActions( path.path, null as BribeNia.DbFramework.Schema.ApplicationActions.QueryRequest ); }
			/// <summary>
			/// Passes the caller's request on with the builder's path string, so any changes that
			/// overload makes to it apply to the caller's object.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActions SelectSingleApplicationActions( BribeNia.DbFramework.Schema.PathBuilder.ApplicationActionsPath path, BribeNia.DbFramework.Schema.ApplicationActions.QueryRequest request ) { return SelectSingleApplicationActions( path.path, request ); }
			/// <summary>
			/// Path-only single lookup that passes a typed null request to the two-argument
			/// overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.ApplicationActions SelectSingleApplicationActions( string path ) { return SelectSingleApplicationActions( path, null as BribeNia.DbFramework.Schema.ApplicationActions.QueryRequest ); }
			#endregion ApplicationActions
			#endregion SelectFIRST
		}
	}
}
