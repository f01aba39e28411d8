/*
 * Gives the SqlDatabaseClass part of Queries typed read methods for several nested collections
 * under field definitions, each turning a path expression into a snapshot query. Every family
 * follows one route: typed-path overloads unwrap their path field, one-argument string overloads
 * pass a null request, and every call ends in a string-plus-request method that opens a session
 * from qeh, compiles the path with CPathExpression.Compile and runs host.RunSnapshotQuery.
 * Multi-row methods wrap the resulting IDataSource in a matching Sequence type. Single-row methods
 * first force RowsToReturn to 1, then return the element at index 1 or null. Nothing is kept
 * between calls beyond the host and qeh members they share.
 */
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
namespace BribeNia.DbFramework {
	public partial class Queries {
		public partial class SqlDatabaseClass {
			/// <summary>
			/// Runs the path as a snapshot query and returns the rows it yields, wrapped in the
			/// PrepareScript sequence type. A null request is replaced by a new QueryRequestDetails
			/// with its default settings. This method leaves a supplied request as it is, so any
			/// row limit the caller put on it is passed along unchanged.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScriptSequence SelectFieldDefinitionTypeServicesActionsPrepareScript(string path, FieldDefinitionTypeServicesActionsPrepareScript.QueryRequest request)
			{
				// Arguments are evaluated left to right, so a session is started from qeh before
				// the path string is compiled. Nothing is cached, so each call compiles the path
				// again and opens its own session.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				// The sequence wraps the data source as returned and reads nothing itself. For
				// example, a path matching three rows under a default request gives a sequence of
				// three.
				FieldDefinitionTypeServicesActionsPrepareScriptSequence set = new FieldDefinitionTypeServicesActionsPrepareScriptSequence( init_ );
				return set;
			}
		/// <summary>
		/// Same as passing a null request, so the query runs with default QueryRequestDetails.
		/// </summary>
		public FieldDefinitionTypeServicesActionsPrepareScriptSequence SelectFieldDefinitionTypeServicesActionsPrepareScript(string path)
		{
			return SelectFieldDefinitionTypeServicesActionsPrepareScript(path, null);
		}
			/// <summary>
			/// Reads the string in path.path and defers to the string form with a null request. A
			/// null path object throws NullReferenceException before any session is started.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScript SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(FieldDefinitionTypeServicesActionsPrepareScriptPath path)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(path.path, null);
			}
			/// <summary>
			/// Unwraps the typed path and keeps the caller's request. That request is still changed
			/// by the string overload it reaches.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScript SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(FieldDefinitionTypeServicesActionsPrepareScriptPath path,FieldDefinitionTypeServicesActionsPrepareScript.QueryRequest request)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(path.path, request);
			}
		public FieldDefinitionTypeServicesActionsPrepareScript SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(string path)
		{
			return SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(path, null);
		}
			/// <summary>
			/// Fetches at most one row for the path. Whatever request comes in, its RowsToReturn is
			/// overwritten with 1, so a caller that reuses its own request object later still finds
			/// that limit set.
			/// </summary>
			public FieldDefinitionTypeServicesActionsPrepareScript SelectSingleFieldDefinitionTypeServicesActionsPrepareScript(string path,FieldDefinitionTypeServicesActionsPrepareScript.QueryRequest request)
			{
				// A null request gets a fresh typed request so the row limit below has an object
				// to be set on.
				if(request == null) 
				{
					request = new FieldDefinitionTypeServicesActionsPrepareScript.QueryRequest();
				}
				// This has to come before the query call, because the request is handed over on
				// the next line. For example, a caller's request with RowsToReturn 50 leaves here
				// with 1.
				request.RowsToReturn = 1;
				// The cast hands the typed request over in the QueryRequestDetails form that
				// RunSnapshotQuery takes. The session and compile steps are the same as in the
				// multi-row form.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionTypeServicesActionsPrepareScriptSequence( init_ );
				// An empty result becomes null rather than an exception, so callers must test the
				// return value before using it.
				if(set.Count == 0)
				{
					return null;
				}
				// Reached only when Count is at least 1. Returns the element this class reads at
				// index 1 of the sequence.
				return set[1];
			}
			/// <summary>
			/// Unwraps the typed path and goes through the one-argument string overload, which then
			/// supplies the null request. The result is the same as calling the string-plus-request
			/// form directly with a null request.
			/// </summary>
			public FieldDefinitionTypeServicesActionsInlineScriptSequence SelectFieldDefinitionTypeServicesActionsInlineScript(FieldDefinitionTypeServicesActionsInlineScriptPath path)
			{
				return SelectFieldDefinitionTypeServicesActionsInlineScript(path.path);
			}
			/// <summary>
			/// Multi-row read for InlineScript. A null request falls back to a default
			/// QueryRequestDetails, and a supplied one is passed on unchanged.
			/// </summary>
			public FieldDefinitionTypeServicesActionsInlineScriptSequence SelectFieldDefinitionTypeServicesActionsInlineScript(string path, FieldDefinitionTypeServicesActionsInlineScript.QueryRequest request)
			{
				// Opens a new session and compiles the path on every call. There is no reuse
				// between InlineScript reads.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionTypeServicesActionsInlineScriptSequence set = new FieldDefinitionTypeServicesActionsInlineScriptSequence( init_ );
				return set;
			}
		public FieldDefinitionTypeServicesActionsInlineScriptSequence SelectFieldDefinitionTypeServicesActionsInlineScript(string path)
		{
			return SelectFieldDefinitionTypeServicesActionsInlineScript(path, null);
		}
			public FieldDefinitionTypeServicesActionsInlineScript SelectSingleFieldDefinitionTypeServicesActionsInlineScript(FieldDefinitionTypeServicesActionsInlineScriptPath path)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsInlineScript(path.path, null);
			}
			public FieldDefinitionTypeServicesActionsInlineScript SelectSingleFieldDefinitionTypeServicesActionsInlineScript(FieldDefinitionTypeServicesActionsInlineScriptPath path,FieldDefinitionTypeServicesActionsInlineScript.QueryRequest request)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsInlineScript(path.path, request);
			}
		public FieldDefinitionTypeServicesActionsInlineScript SelectSingleFieldDefinitionTypeServicesActionsInlineScript(string path)
		{
			return SelectSingleFieldDefinitionTypeServicesActionsInlineScript(path, null);
		}
			/// <summary>
			/// Single-row InlineScript read: it replaces a null request, caps the request at one
			/// row, and maps an empty result to null.
			/// </summary>
			public FieldDefinitionTypeServicesActionsInlineScript SelectSingleFieldDefinitionTypeServicesActionsInlineScript(string path,FieldDefinitionTypeServicesActionsInlineScript.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionTypeServicesActionsInlineScript.QueryRequest();
				}
				// Overwrites any limit the caller chose. The caller's request object keeps the
				// value 1 after this method returns.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionTypeServicesActionsInlineScriptSequence( init_ );
				// A zero count means the path matched nothing, and null is returned instead of
				// reading an element.
				if(set.Count == 0)
				{
					return null;
				}
				// Returns the element at index 1 once the count check has passed.
				return set[1];
			}
			/// <summary>
			/// Unwraps path.path and goes through the overload that takes only a string, so the
			/// RequiredRoles query runs with a default request.
			/// </summary>
			public FieldDefinitionTypeServicesActionsRequiredRolesSequence SelectFieldDefinitionTypeServicesActionsRequiredRoles(FieldDefinitionTypeServicesActionsRequiredRolesPath path)
			{
				return SelectFieldDefinitionTypeServicesActionsRequiredRoles(path.path);
			}
			public FieldDefinitionTypeServicesActionsRequiredRolesSequence SelectFieldDefinitionTypeServicesActionsRequiredRoles(string path, FieldDefinitionTypeServicesActionsRequiredRoles.QueryRequest request)
			{
				// A null request falls back to a default QueryRequestDetails. The row count then
				// comes only from the defaults that the host applies.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionTypeServicesActionsRequiredRolesSequence set = new FieldDefinitionTypeServicesActionsRequiredRolesSequence( init_ );
				return set;
			}
		public FieldDefinitionTypeServicesActionsRequiredRolesSequence SelectFieldDefinitionTypeServicesActionsRequiredRoles(string path)
		{
			return SelectFieldDefinitionTypeServicesActionsRequiredRoles(path, null);
		}
			public FieldDefinitionTypeServicesActionsRequiredRoles SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(FieldDefinitionTypeServicesActionsRequiredRolesPath path)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(path.path, null);
			}
			public FieldDefinitionTypeServicesActionsRequiredRoles SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(FieldDefinitionTypeServicesActionsRequiredRolesPath path,FieldDefinitionTypeServicesActionsRequiredRoles.QueryRequest request)
			{
				return SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(path.path, request);
			}
		public FieldDefinitionTypeServicesActionsRequiredRoles SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(string path)
		{
			return SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(path, null);
		}
			/// <summary>
			/// Single-row RequiredRoles read, following the same steps as the other SelectSingle
			/// methods: replace a null request, set a limit of one, run the query, and return null
			/// or the element at index 1.
			/// </summary>
			public FieldDefinitionTypeServicesActionsRequiredRoles SelectSingleFieldDefinitionTypeServicesActionsRequiredRoles(string path,FieldDefinitionTypeServicesActionsRequiredRoles.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionTypeServicesActionsRequiredRoles.QueryRequest();
				}
				// Mutates the request passed in. Callers sharing one request object between
				// multi-row and single-row calls carry this limit of 1 into the later calls.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionTypeServicesActionsRequiredRolesSequence( init_ );
				if(set.Count == 0)
				{
					return null;
				}
				// Only reached after Count has been found non-zero.
				return set[1];
			}
			/// <summary>
			/// Workflows family: the typed path passes through the string overload with a null
			/// request, so default request settings apply.
			/// </summary>
			public FieldDefinitionWorkflowsSequence SelectFieldDefinitionWorkflows(FieldDefinitionWorkflowsPath path)
			{
				return SelectFieldDefinitionWorkflows(path.path);
			}
			public FieldDefinitionWorkflowsSequence SelectFieldDefinitionWorkflows(string path, FieldDefinitionWorkflows.QueryRequest request)
			{
				// A session is started from qeh before the compiled path and request go to
				// host.RunSnapshotQuery.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionWorkflowsSequence set = new FieldDefinitionWorkflowsSequence( init_ );
				return set;
			}
		public FieldDefinitionWorkflowsSequence SelectFieldDefinitionWorkflows(string path)
		{
			return SelectFieldDefinitionWorkflows(path, null);
		}
			public FieldDefinitionWorkflows SelectSingleFieldDefinitionWorkflows(FieldDefinitionWorkflowsPath path)
			{
				return SelectSingleFieldDefinitionWorkflows(path.path, null);
			}
			public FieldDefinitionWorkflows SelectSingleFieldDefinitionWorkflows(FieldDefinitionWorkflowsPath path,FieldDefinitionWorkflows.QueryRequest request)
			{
				return SelectSingleFieldDefinitionWorkflows(path.path, request);
			}
		public FieldDefinitionWorkflows SelectSingleFieldDefinitionWorkflows(string path)
		{
			return SelectSingleFieldDefinitionWorkflows(path, null);
		}
			/// <summary>
			/// Single-row Workflows read. It returns null when the path matches nothing, and never
			/// an empty object.
			/// </summary>
			public FieldDefinitionWorkflows SelectSingleFieldDefinitionWorkflows(string path,FieldDefinitionWorkflows.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionWorkflows.QueryRequest();
				}
				// The limit is set after the null check and before the query. With the steps in
				// the other order, a null request would fail here, or the query would run without
				// the cap.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionWorkflowsSequence( init_ );
				// An empty Workflows sequence maps to null.
				if(set.Count == 0)
				{
					return null;
				}
				return set[1];
			}
			/// <summary>
			/// Stages family: unwraps the typed path and relies on the string overload to supply a
			/// null request.
			/// </summary>
			public FieldDefinitionWorkflowsStagesSequence SelectFieldDefinitionWorkflowsStages(FieldDefinitionWorkflowsStagesPath path)
			{
				return SelectFieldDefinitionWorkflowsStages(path.path);
			}
			public FieldDefinitionWorkflowsStagesSequence SelectFieldDefinitionWorkflowsStages(string path, FieldDefinitionWorkflowsStages.QueryRequest request)
			{
				// Same query path as the other multi-row reads. A null request becomes a default
				// QueryRequestDetails.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionWorkflowsStagesSequence set = new FieldDefinitionWorkflowsStagesSequence( init_ );
				return set;
			}
		public FieldDefinitionWorkflowsStagesSequence SelectFieldDefinitionWorkflowsStages(string path)
		{
			return SelectFieldDefinitionWorkflowsStages(path, null);
		}
			public FieldDefinitionWorkflowsStages SelectSingleFieldDefinitionWorkflowsStages(FieldDefinitionWorkflowsStagesPath path)
			{
				return SelectSingleFieldDefinitionWorkflowsStages(path.path, null);
			}
			public FieldDefinitionWorkflowsStages SelectSingleFieldDefinitionWorkflowsStages(FieldDefinitionWorkflowsStagesPath path,FieldDefinitionWorkflowsStages.QueryRequest request)
			{
				return SelectSingleFieldDefinitionWorkflowsStages(path.path, request);
			}
		public FieldDefinitionWorkflowsStages SelectSingleFieldDefinitionWorkflowsStages(string path)
		{
			return SelectSingleFieldDefinitionWorkflowsStages(path, null);
		}
			/// <summary>
			/// Single-row Stages read. Each call opens its own session and compiles the path again.
			/// </summary>
			public FieldDefinitionWorkflowsStages SelectSingleFieldDefinitionWorkflowsStages(string path,FieldDefinitionWorkflowsStages.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionWorkflowsStages.QueryRequest();
				}
				// Forces a one-row request whatever the caller asked for. For example,
				// RowsToReturn 10 is replaced with 1.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionWorkflowsStagesSequence( init_ );
				if(set.Count == 0)
				{
					return null;
				}
				// Element at index 1 of a sequence already known to be non-empty.
				return set[1];
			}
			/// <summary>
			/// FieldsToSet family: the typed path is reduced to its string, and the request
			/// defaults to null.
			/// </summary>
			public FieldDefinitionWorkflowsStagesFieldsToSetSequence SelectFieldDefinitionWorkflowsStagesFieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSetPath path)
			{
				return SelectFieldDefinitionWorkflowsStagesFieldsToSet(path.path);
			}
			public FieldDefinitionWorkflowsStagesFieldsToSetSequence SelectFieldDefinitionWorkflowsStagesFieldsToSet(string path, FieldDefinitionWorkflowsStagesFieldsToSet.QueryRequest request)
			{
				// A null request falls back to default QueryRequestDetails, and a supplied request
				// is passed unchanged.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionWorkflowsStagesFieldsToSetSequence set = new FieldDefinitionWorkflowsStagesFieldsToSetSequence( init_ );
				return set;
			}
		public FieldDefinitionWorkflowsStagesFieldsToSetSequence SelectFieldDefinitionWorkflowsStagesFieldsToSet(string path)
		{
			return SelectFieldDefinitionWorkflowsStagesFieldsToSet(path, null);
		}
			public FieldDefinitionWorkflowsStagesFieldsToSet SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSetPath path)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(path.path, null);
			}
			public FieldDefinitionWorkflowsStagesFieldsToSet SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(FieldDefinitionWorkflowsStagesFieldsToSetPath path,FieldDefinitionWorkflowsStagesFieldsToSet.QueryRequest request)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(path.path, request);
			}
		public FieldDefinitionWorkflowsStagesFieldsToSet SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(string path)
		{
			return SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(path, null);
		}
			/// <summary>
			/// Single-row FieldsToSet read, with the same request mutation and null-on-empty result
			/// as the families above.
			/// </summary>
			public FieldDefinitionWorkflowsStagesFieldsToSet SelectSingleFieldDefinitionWorkflowsStagesFieldsToSet(string path,FieldDefinitionWorkflowsStagesFieldsToSet.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionWorkflowsStagesFieldsToSet.QueryRequest();
				}
				// Overwrites RowsToReturn on the caller's object, not on a copy made here.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionWorkflowsStagesFieldsToSetSequence( init_ );
				// No rows yields null, so callers must check for null before using the result.
				if(set.Count == 0)
				{
					return null;
				}
				return set[1];
			}
			/// <summary>
			/// WaitForStages family: goes from the typed path to the string overload, then to the
			/// form that takes a request.
			/// </summary>
			public FieldDefinitionWorkflowsStagesWaitForStagesSequence SelectFieldDefinitionWorkflowsStagesWaitForStages(FieldDefinitionWorkflowsStagesWaitForStagesPath path)
			{
				return SelectFieldDefinitionWorkflowsStagesWaitForStages(path.path);
			}
			public FieldDefinitionWorkflowsStagesWaitForStagesSequence SelectFieldDefinitionWorkflowsStagesWaitForStages(string path, FieldDefinitionWorkflowsStagesWaitForStages.QueryRequest request)
			{
				// The session comes from qeh and the path is compiled on every call, without
				// caching.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionWorkflowsStagesWaitForStagesSequence set = new FieldDefinitionWorkflowsStagesWaitForStagesSequence( init_ );
				return set;
			}
		public FieldDefinitionWorkflowsStagesWaitForStagesSequence SelectFieldDefinitionWorkflowsStagesWaitForStages(string path)
		{
			return SelectFieldDefinitionWorkflowsStagesWaitForStages(path, null);
		}
			public FieldDefinitionWorkflowsStagesWaitForStages SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(FieldDefinitionWorkflowsStagesWaitForStagesPath path)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(path.path, null);
			}
			public FieldDefinitionWorkflowsStagesWaitForStages SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(FieldDefinitionWorkflowsStagesWaitForStagesPath path,FieldDefinitionWorkflowsStagesWaitForStages.QueryRequest request)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(path.path, request);
			}
		public FieldDefinitionWorkflowsStagesWaitForStages SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(string path)
		{
			return SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(path, null);
		}
			/// <summary>
			/// Single-row WaitForStages read: a null request is replaced, the limit becomes one,
			/// and an empty result becomes null.
			/// </summary>
			public FieldDefinitionWorkflowsStagesWaitForStages SelectSingleFieldDefinitionWorkflowsStagesWaitForStages(string path,FieldDefinitionWorkflowsStagesWaitForStages.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionWorkflowsStagesWaitForStages.QueryRequest();
				}
				// Set before the query so the request handed over asks for one row.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionWorkflowsStagesWaitForStagesSequence( init_ );
				if(set.Count == 0)
				{
					return null;
				}
				// Returns the element at index 1 once at least one row is present.
				return set[1];
			}
			/// <summary>
			/// Script family: unwraps the typed path into the string overload, which then passes a
			/// null request.
			/// </summary>
			public FieldDefinitionWorkflowsStagesScriptSequence SelectFieldDefinitionWorkflowsStagesScript(FieldDefinitionWorkflowsStagesScriptPath path)
			{
				return SelectFieldDefinitionWorkflowsStagesScript(path.path);
			}
			public FieldDefinitionWorkflowsStagesScriptSequence SelectFieldDefinitionWorkflowsStagesScript(string path, FieldDefinitionWorkflowsStagesScript.QueryRequest request)
			{
				// A null request becomes default QueryRequestDetails, and a supplied one goes
				// through unchanged.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				FieldDefinitionWorkflowsStagesScriptSequence set = new FieldDefinitionWorkflowsStagesScriptSequence( init_ );
				return set;
			}
		public FieldDefinitionWorkflowsStagesScriptSequence SelectFieldDefinitionWorkflowsStagesScript(string path)
		{
			return SelectFieldDefinitionWorkflowsStagesScript(path, null);
		}
			public FieldDefinitionWorkflowsStagesScript SelectSingleFieldDefinitionWorkflowsStagesScript(FieldDefinitionWorkflowsStagesScriptPath path)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesScript(path.path, null);
			}
			public FieldDefinitionWorkflowsStagesScript SelectSingleFieldDefinitionWorkflowsStagesScript(FieldDefinitionWorkflowsStagesScriptPath path,FieldDefinitionWorkflowsStagesScript.QueryRequest request)
			{
				return SelectSingleFieldDefinitionWorkflowsStagesScript(path.path, request);
			}
		public FieldDefinitionWorkflowsStagesScript SelectSingleFieldDefinitionWorkflowsStagesScript(string path)
		{
			return SelectSingleFieldDefinitionWorkflowsStagesScript(path, null);
		}
			/// <summary>
			/// Single-row Script read. A null request is replaced, so the limit below always has an
			/// object to set.
			/// </summary>
			public FieldDefinitionWorkflowsStagesScript SelectSingleFieldDefinitionWorkflowsStagesScript(string path,FieldDefinitionWorkflowsStagesScript.QueryRequest request)
			{
				if(request == null) 
				{
					request = new FieldDefinitionWorkflowsStagesScript.QueryRequest();
				}
				// Changes the caller's request in place to ask for one row.
				request.RowsToReturn = 1;
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), (QueryRequestDetails)request);
				var set = new FieldDefinitionWorkflowsStagesScriptSequence( init_ );
				if(set.Count == 0)
				{
					return null;
				}
				// Reached only when the sequence is non-empty.
				return set[1];
			}
			/// <summary>
			/// Stages PrepareScript family: the typed path goes to the overload that takes only a
			/// string, and from there to the request form with null.
			/// </summary>
			public FieldDefinitionWorkflowsStagesPrepareScriptSequence SelectFieldDefinitionWorkflowsStagesPrepareScript(FieldDefinitionWorkflowsStagesPrepareScriptPath path)
			{
				return SelectFieldDefinitionWorkflowsStagesPrepareScript(path.path);
			}
			/// <summary>
			/// Multi-row Stages PrepareScript read. A null request falls back to a default
			/// QueryRequestDetails.
			/// </summary>
			public FieldDefinitionWorkflowsStagesPrepareScriptSequence SelectFieldDefinitionWorkflowsStagesPrepareScript(string path, FieldDefinitionWorkflowsStagesPrepareScript.QueryRequest request)
			{
				// Starts a session, compiles the path, and runs the snapshot query in one
				// expression, evaluated in that order.
				IDataSource init_ =  host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request == null) ? new QueryRequestDetails() : request));
				// Wraps the returned data source without reading any rows from it.
				FieldDefinitionWorkflowsStagesPrepareScriptSequence set = new FieldDefinitionWorkflowsStagesPrepareScriptSequence( init_ );
				return set;
			}
		/// <summary>
		/// Same as passing a null request, so the query uses default QueryRequestDetails.
		/// </summary>
		public FieldDefinitionWorkflowsStagesPrepareScriptSequence SelectFieldDefinitionWorkflowsStagesPrepareScript(string path)
		{
			return SelectFieldDefinitionWorkflowsStagesPrepareScript(path, null);
		}
	}
	}
}
