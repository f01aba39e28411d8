/*
 * Gives typed read access to several report, task, custom view and ad hoc report configuration
 * record kinds. Each query compiles a path string with CPathExpression.Compile and runs it as a
 * snapshot query through the host field, using a session started from qeh. Most record kinds get
 * two kinds of selector. Sequence selectors return every matching row wrapped in a kind-specific
 * sequence. Single selectors cap the request at one row and return that row, or null when nothing
 * matched. Overloads that take a PathBuilder path object only unwrap its path string and forward
 * it, so the real work happens in the string overloads that take a request.
 */
namespace BribeNia.DbFramework {
	using ZenriNex;




	public partial class Queries {
		public partial class SqlDatabaseClass {

			// Select methods
			public BribeNia.DbFramework.Schema.ReportsAllFieldsSequence SelectReportsAllFields(string path) {
				// Forwards with a null request, which leaves the choice of default request to the
				// overload that accepts one.
				return SelectReportsAllFields(path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllFields SelectSingleReportsAllFields(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllFieldsPath path) {
				// Reading path.path throws NullReferenceException if the path object itself is
				// null. The request stays null so the string overload creates a fresh one.
				return SelectSingleReportsAllFields(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllFields SelectSingleReportsAllFields(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllFieldsPath path, BribeNia.DbFramework.Schema.ReportsAllFields.QueryRequest request) {
				// Only unwraps the path string; the caller's request object is passed on and will
				// be modified there.
				return SelectSingleReportsAllFields(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllFields SelectSingleReportsAllFields(string path) {
				return SelectSingleReportsAllFields(path, null);
			}
			
			/// <summary>
			/// Fetches at most one ReportsAllFields row. A null request is replaced by a new
			/// type-specific QueryRequest. A supplied request is changed in place, so after the
			/// call its RowsToReturn is 1 even if the caller set something else.
			/// </summary>
			public BribeNia.DbFramework.Schema.ReportsAllFields SelectSingleReportsAllFields(string path, BribeNia.DbFramework.Schema.ReportsAllFields.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.ReportsAllFields.QueryRequest();

				// The limit is set after the null check, so it also applies to caller-supplied
				// requests and overrides any larger value. For example, a request that asked for
				// 50 rows returns at most 1 here.
				request.RowsToReturn = 1;

				// C# evaluates arguments left to right, so qeh.StartSession() runs before the path
				// is compiled. If Compile throws, a session has already been started. Each call
				// starts its own session; none is reused between selectors.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				// The sequence wraps the data source produced by the snapshot query; its Count
				// decides whether there is a row to return.
				var sequence = new BribeNia.DbFramework.Schema.ReportsAllFieldsSequence(datasource);
				// An empty result gives null rather than an exception, so callers must null-check
				// the returned row.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.ReportsAllChangesInputSequence SelectReportsAllChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllChangesInputPath path) {
				// Goes through the one-argument string overload, which passes a null request, so
				// no row limit is applied.
				return SelectReportsAllChangesInput(path.path);
			}
			
			/// <summary>
			/// Returns every row the query yields, with no limit added by this code. A null request
			/// becomes a plain ZenriNex.QuerySource.QueryRequestDetails rather than
			/// ReportsAllChangesInput.QueryRequest. A supplied request is passed through unchanged,
			/// so any RowsToReturn the caller set is kept.
			/// </summary>
			public BribeNia.DbFramework.Schema.ReportsAllChangesInputSequence SelectReportsAllChangesInput(string path, BribeNia.DbFramework.Schema.ReportsAllChangesInput.QueryRequest request) {
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// The sequence is returned without checking Count, so an empty result comes back
				// as an empty sequence, not null. This differs from the single selectors.
				var sequence = new BribeNia.DbFramework.Schema.ReportsAllChangesInputSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.ReportsAllChangesInputSequence SelectReportsAllChangesInput(string path) {
				// Takes the default QueryRequestDetails branch of the overload above.
				return SelectReportsAllChangesInput(path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllChangesInput SelectSingleReportsAllChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllChangesInputPath path) {
				// A null request here makes the single selector build its own QueryRequest, so
				// nothing the caller holds is modified.
				return SelectSingleReportsAllChangesInput(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllChangesInput SelectSingleReportsAllChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllChangesInputPath path, BribeNia.DbFramework.Schema.ReportsAllChangesInput.QueryRequest request) {
				// The request passed here is the one that gets RowsToReturn forced to 1.
				return SelectSingleReportsAllChangesInput(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.ReportsAllChangesInput SelectSingleReportsAllChangesInput(string path) {
				return SelectSingleReportsAllChangesInput(path, null);
			}
			
			/// <summary>
			/// Follows the single-row steps used for every kind in this class: default the request,
			/// force one row, query, wrap, then return null when the result is empty.
			/// </summary>
			public BribeNia.DbFramework.Schema.ReportsAllChangesInput SelectSingleReportsAllChangesInput(string path, BribeNia.DbFramework.Schema.ReportsAllChangesInput.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.ReportsAllChangesInput.QueryRequest();

				// This writes into the caller's object. If one QueryRequest is shared between this
				// method and SelectReportsAllChangesInput, the later sequence query is also capped
				// at one row.
				request.RowsToReturn = 1;

				// Opens a fresh session through qeh for this single lookup, as the sequence
				// selector does.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.ReportsAllChangesInputSequence(datasource);
				// Null only signals that the capped query produced no rows.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflowSequence SelectReportsFieldsByWorkflow(BribeNia.DbFramework.Schema.PathBuilder.ReportsFieldsByWorkflowPath path) {
				// Unwraps the path builder and uses the request-free string overload, so the whole
				// result set is returned.
				return SelectReportsFieldsByWorkflow(path.path);
			}
			
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflowSequence SelectReportsFieldsByWorkflow(string path, BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow.QueryRequest request) {
				// A null request is swapped for a generic QueryRequestDetails. A non-null
				// ReportsFieldsByWorkflow.QueryRequest is sent as-is, including any row limit the
				// caller chose.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// Building the sequence is the only step after the query. The shown code reads
				// nothing from it and leaves iteration to the caller.
				var sequence = new BribeNia.DbFramework.Schema.ReportsFieldsByWorkflowSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflowSequence SelectReportsFieldsByWorkflow(string path) {
				return SelectReportsFieldsByWorkflow(path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow SelectSingleReportsFieldsByWorkflow(BribeNia.DbFramework.Schema.PathBuilder.ReportsFieldsByWorkflowPath path) {
				// The null request means the single selector allocates its own QueryRequest rather
				// than touching caller state.
				return SelectSingleReportsFieldsByWorkflow(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow SelectSingleReportsFieldsByWorkflow(BribeNia.DbFramework.Schema.PathBuilder.ReportsFieldsByWorkflowPath path, BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow.QueryRequest request) {
				return SelectSingleReportsFieldsByWorkflow(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow SelectSingleReportsFieldsByWorkflow(string path) {
				return SelectSingleReportsFieldsByWorkflow(path, null);
			}
			
			/// <summary>
			/// Returns the first matching workflow field row or null. When a request is supplied,
			/// its other settings are kept and only RowsToReturn is overwritten.
			/// </summary>
			public BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow SelectSingleReportsFieldsByWorkflow(string path, BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.ReportsFieldsByWorkflow.QueryRequest();

				// Forces a one-row result whatever RowsToReturn held before, such as 0 or 100.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.ReportsFieldsByWorkflowSequence(datasource);
				// The Count check comes before any indexing, so an empty result never reaches the
				// indexer.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.TasksSequence SelectTasks(BribeNia.DbFramework.Schema.PathBuilder.TasksPath path) {
				// Path-object overload with no request; the string overload below supplies the
				// default request details.
				return SelectTasks(path.path);
			}
			
			public BribeNia.DbFramework.Schema.TasksSequence SelectTasks(string path, BribeNia.DbFramework.Schema.Tasks.QueryRequest request) {
				// Runs the compiled Tasks path with the caller's request, or with new
				// QueryRequestDetails when none is given. This code puts no cap on the row count.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// The TasksSequence is handed back whether empty or not. Callers test its Count
				// instead of checking for null.
				var sequence = new BribeNia.DbFramework.Schema.TasksSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.TasksSequence SelectTasks(string path) {
				return SelectTasks(path, null);
			}
			
			public BribeNia.DbFramework.Schema.Tasks SelectSingleTasks(BribeNia.DbFramework.Schema.PathBuilder.TasksPath path) {
				// Forwards with a null request, so the caller sees no side effect on any request
				// object.
				return SelectSingleTasks(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.Tasks SelectSingleTasks(BribeNia.DbFramework.Schema.PathBuilder.TasksPath path, BribeNia.DbFramework.Schema.Tasks.QueryRequest request) {
				return SelectSingleTasks(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.Tasks SelectSingleTasks(string path) {
				return SelectSingleTasks(path, null);
			}
			
			/// <summary>
			/// Fetches at most one Tasks row. A supplied request keeps its other settings but
			/// leaves with RowsToReturn set to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.Tasks SelectSingleTasks(string path, BribeNia.DbFramework.Schema.Tasks.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.Tasks.QueryRequest();

				// The limit is applied before the query, so the host is asked for one row rather
				// than all rows.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				// If the query returned no rows, null is returned instead of an element.
				var sequence = new BribeNia.DbFramework.Schema.TasksSequence(datasource);
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.TasksImportSkeemaSequence SelectTasksImportSkeema(BribeNia.DbFramework.Schema.PathBuilder.TasksImportSkeemaPath path) {
				// Delegates to the request-free string overload, which returns every
				// TasksImportSkeema row matching the path.
				return SelectTasksImportSkeema(path.path);
			}
			
			public BribeNia.DbFramework.Schema.TasksImportSkeemaSequence SelectTasksImportSkeema(string path, BribeNia.DbFramework.Schema.TasksImportSkeema.QueryRequest request) {
				// The same conditional default as the other sequence selectors: a null request
				// becomes QueryRequestDetails, and a non-null one goes through unchanged.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// An empty result is returned as an empty TasksImportSkeemaSequence, never null.
				var sequence = new BribeNia.DbFramework.Schema.TasksImportSkeemaSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.TasksImportSkeemaSequence SelectTasksImportSkeema(string path) {
				return SelectTasksImportSkeema(path, null);
			}
			
			public BribeNia.DbFramework.Schema.TasksImportSkeema SelectSingleTasksImportSkeema(BribeNia.DbFramework.Schema.PathBuilder.TasksImportSkeemaPath path) {
				// A null request is passed on, so the single selector builds its own request and
				// applies the one-row limit to that.
				return SelectSingleTasksImportSkeema(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.TasksImportSkeema SelectSingleTasksImportSkeema(BribeNia.DbFramework.Schema.PathBuilder.TasksImportSkeemaPath path, BribeNia.DbFramework.Schema.TasksImportSkeema.QueryRequest request) {
				return SelectSingleTasksImportSkeema(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.TasksImportSkeema SelectSingleTasksImportSkeema(string path) {
				return SelectSingleTasksImportSkeema(path, null);
			}
			
			/// <summary>
			/// Returns one TasksImportSkeema row or null. A caller-supplied request is modified,
			/// because RowsToReturn is assigned on the same object.
			/// </summary>
			public BribeNia.DbFramework.Schema.TasksImportSkeema SelectSingleTasksImportSkeema(string path, BribeNia.DbFramework.Schema.TasksImportSkeema.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.TasksImportSkeema.QueryRequest();

				// Overwrites the caller's limit; for example, a value of 10 becomes 1 after this
				// line.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.TasksImportSkeemaSequence(datasource);
				// Null is the only empty-result signal; callers must check for it before reading
				// fields.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.CustomViewDataSequence SelectCustomViewData(BribeNia.DbFramework.Schema.PathBuilder.CustomViewDataPath path) {
				// Returns every CustomViewData row for the unwrapped path string with default
				// request details.
				return SelectCustomViewData(path.path);
			}
			
			public BribeNia.DbFramework.Schema.CustomViewDataSequence SelectCustomViewData(string path, BribeNia.DbFramework.Schema.CustomViewData.QueryRequest request) {
				// A session is started from qeh before the compiled path is run. The default
				// request is the generic QueryRequestDetails, not CustomViewData.QueryRequest.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// Wraps the data source without reading Count, so the caller gets the sequence
				// even when it is empty.
				var sequence = new BribeNia.DbFramework.Schema.CustomViewDataSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.CustomViewDataSequence SelectCustomViewData(string path) {
				return SelectCustomViewData(path, null);
			}
			
			public BribeNia.DbFramework.Schema.CustomViewData SelectSingleCustomViewData(BribeNia.DbFramework.Schema.PathBuilder.CustomViewDataPath path) {
				// Forwards with a null request, so a new CustomViewData.QueryRequest is created
				// downstream.
				return SelectSingleCustomViewData(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.CustomViewData SelectSingleCustomViewData(BribeNia.DbFramework.Schema.PathBuilder.CustomViewDataPath path, BribeNia.DbFramework.Schema.CustomViewData.QueryRequest request) {
				return SelectSingleCustomViewData(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.CustomViewData SelectSingleCustomViewData(string path) {
				return SelectSingleCustomViewData(path, null);
			}
			
			/// <summary>
			/// Returns one CustomViewData row or null. A caller-supplied request keeps its other
			/// options but is left with RowsToReturn set to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.CustomViewData SelectSingleCustomViewData(string path, BribeNia.DbFramework.Schema.CustomViewData.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.CustomViewData.QueryRequest();

				// Placed after the null check so both new and supplied requests are limited to one
				// row.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				// The Count check guards the indexer when the query matched nothing.
				var sequence = new BribeNia.DbFramework.Schema.CustomViewDataSequence(datasource);
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.AdhocReportConfigSequence SelectAdhocReportConfig(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigPath path) {
				// Unwraps the path builder and returns every AdhocReportConfig row with default
				// request details.
				return SelectAdhocReportConfig(path.path);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigSequence SelectAdhocReportConfig(string path, BribeNia.DbFramework.Schema.AdhocReportConfig.QueryRequest request) {
				// A null request is replaced by QueryRequestDetails. A caller-supplied
				// AdhocReportConfig.QueryRequest passes through with its own RowsToReturn.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// The result is returned even when empty; no null is produced here.
				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigSequence SelectAdhocReportConfig(string path) {
				return SelectAdhocReportConfig(path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfig SelectSingleAdhocReportConfig(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigPath path) {
				// The single selector receives null and creates its own request, so the caller's
				// state is not touched.
				return SelectSingleAdhocReportConfig(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfig SelectSingleAdhocReportConfig(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigPath path, BribeNia.DbFramework.Schema.AdhocReportConfig.QueryRequest request) {
				return SelectSingleAdhocReportConfig(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfig SelectSingleAdhocReportConfig(string path) {
				return SelectSingleAdhocReportConfig(path, null);
			}
			
			/// <summary>
			/// Fetches at most one AdhocReportConfig row. If a request is passed in, it is changed
			/// in place and comes back with RowsToReturn equal to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.AdhocReportConfig SelectSingleAdhocReportConfig(string path, BribeNia.DbFramework.Schema.AdhocReportConfig.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.AdhocReportConfig.QueryRequest();

				// Forces the one-row limit whatever value the caller set.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigSequence(datasource);
				// An empty result gives null; callers must null-check before using the
				// configuration.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence SelectAdhocReportConfigLevel(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelPath path) {
				// Returns every AdhocReportConfigLevel row for the path via the request-free
				// string overload.
				return SelectAdhocReportConfigLevel(path.path);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence SelectAdhocReportConfigLevel(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevel.QueryRequest request) {
				// Uses the caller's request unchanged when given, otherwise a fresh
				// QueryRequestDetails.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// The sequence is returned as built, so an empty result is an empty sequence.
				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence SelectAdhocReportConfigLevel(string path) {
				return SelectAdhocReportConfigLevel(path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevel SelectSingleAdhocReportConfigLevel(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelPath path) {
				// Passes null so the single selector creates its own request object.
				return SelectSingleAdhocReportConfigLevel(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevel SelectSingleAdhocReportConfigLevel(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelPath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevel.QueryRequest request) {
				return SelectSingleAdhocReportConfigLevel(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevel SelectSingleAdhocReportConfigLevel(string path) {
				return SelectSingleAdhocReportConfigLevel(path, null);
			}
			
			/// <summary>
			/// Returns one AdhocReportConfigLevel row or null, limiting and modifying any supplied
			/// request in the same way as the other single selectors.
			/// </summary>
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevel SelectSingleAdhocReportConfigLevel(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevel.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevel.QueryRequest();

				// A supplied request with RowsToReturn of 25 leaves this line with 1, and keeps 1
				// afterwards.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelSequence(datasource);
				// Null when the capped query yields no rows.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence SelectAdhocReportConfigLevelFieldRef(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelFieldRefPath path) {
				// Returns all AdhocReportConfigLevelFieldRef rows for the unwrapped path with
				// default request details.
				return SelectAdhocReportConfigLevelFieldRef(path.path);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence SelectAdhocReportConfigLevelFieldRef(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef.QueryRequest request) {
				// A null request becomes QueryRequestDetails; a non-null request is passed through
				// untouched.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// An empty result comes back as an empty sequence rather than null.
				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence SelectAdhocReportConfigLevelFieldRef(string path) {
				return SelectAdhocReportConfigLevelFieldRef(path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef SelectSingleAdhocReportConfigLevelFieldRef(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelFieldRefPath path) {
				// Forwards with a null request so the caller's objects stay unchanged.
				return SelectSingleAdhocReportConfigLevelFieldRef(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef SelectSingleAdhocReportConfigLevelFieldRef(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelFieldRefPath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef.QueryRequest request) {
				return SelectSingleAdhocReportConfigLevelFieldRef(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef SelectSingleAdhocReportConfigLevelFieldRef(string path) {
				return SelectSingleAdhocReportConfigLevelFieldRef(path, null);
			}
			
			/// <summary>
			/// Fetches at most one AdhocReportConfigLevelFieldRef row. A supplied request is
			/// modified and keeps RowsToReturn at 1 afterwards.
			/// </summary>
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef SelectSingleAdhocReportConfigLevelFieldRef(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRef.QueryRequest();

				// The limit is set on the request before the query runs, not by trimming the
				// result afterwards.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelFieldRefSequence(datasource);
				// Null stands for no matching row.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoringSequence SelectAdhocReportConfigLevelColoring(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelColoringPath path) {
				// Returns every AdhocReportConfigLevelColoring row for the path using the
				// request-free string overload.
				return SelectAdhocReportConfigLevelColoring(path.path);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoringSequence SelectAdhocReportConfigLevelColoring(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring.QueryRequest request) {
				// A null request becomes QueryRequestDetails; a supplied coloring request is used
				// as-is, with its own row limit.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// No Count check here, so callers receive the sequence even when it holds nothing.
				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoringSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoringSequence SelectAdhocReportConfigLevelColoring(string path) {
				return SelectAdhocReportConfigLevelColoring(path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring SelectSingleAdhocReportConfigLevelColoring(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelColoringPath path) {
				// Passes null so a new AdhocReportConfigLevelColoring.QueryRequest is created and
				// limited downstream.
				return SelectSingleAdhocReportConfigLevelColoring(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring SelectSingleAdhocReportConfigLevelColoring(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelColoringPath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring.QueryRequest request) {
				return SelectSingleAdhocReportConfigLevelColoring(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring SelectSingleAdhocReportConfigLevelColoring(string path) {
				return SelectSingleAdhocReportConfigLevelColoring(path, null);
			}
			
			/// <summary>
			/// Returns one AdhocReportConfigLevelColoring row or null. A supplied request is
			/// changed in place to RowsToReturn 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring SelectSingleAdhocReportConfigLevelColoring(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring.QueryRequest request) {
				// Ajouter une limite de 1 dans la requete pour que les performances soit plus raisonables

				if (request == null)
					request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoring.QueryRequest();

				// Overrides any caller value so the host returns at most one row.
				request.RowsToReturn = 1;

				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request);

				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelColoringSequence(datasource);
				// Checked before indexing; an empty result returns null.
				if (sequence.Count == 0)
					return null;
				return sequence[1];

			}

			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence SelectAdhocReportConfigLevelChartOptions(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelChartOptionsPath path) {
				// Returns every AdhocReportConfigLevelChartOptions row for the unwrapped path with
				// default request details.
				return SelectAdhocReportConfigLevelChartOptions(path.path);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence SelectAdhocReportConfigLevelChartOptions(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions.QueryRequest request) {
				// A null request becomes QueryRequestDetails; a non-null request keeps whatever
				// RowsToReturn the caller set.
				IDataSource datasource = host.RunSnapshotQuery(
					qeh.StartSession(), CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);

				// Returned whether empty or not; callers check Count rather than null.
				var sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence(datasource);
				return sequence;

			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence SelectAdhocReportConfigLevelChartOptions(string path) {
				return SelectAdhocReportConfigLevelChartOptions(path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions SelectSingleAdhocReportConfigLevelChartOptions(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelChartOptionsPath path) {
				// Forwards with a null request so the string overload builds its own request and
				// applies the one-row limit to it.
				return SelectSingleAdhocReportConfigLevelChartOptions(path.path, null);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions SelectSingleAdhocReportConfigLevelChartOptions(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelChartOptionsPath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions.QueryRequest request) {
				// The supplied request object is forwarded and may come back with RowsToReturn set
				// to 1.
				return SelectSingleAdhocReportConfigLevelChartOptions(path.path, request);
			}
			
			public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions SelectSingleAdhocReportConfigLevelChartOptions(string path) {
				// String-path entry point with no request; the result is one chart options row or
				// null.
				return SelectSingleAdhocReportConfigLevelChartOptions(path, null);
			}
		}
	}
}
