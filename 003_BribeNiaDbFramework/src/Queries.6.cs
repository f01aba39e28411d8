/*
 * Gives SqlDatabaseClass typed read methods for records that hang off a field definition: chart,
 * kanban, audit, assignment, workflow and link options, required roles and filters. Each record
 * type gets a multi-row Select that returns a typed sequence, and a Select Single that returns one
 * record or null. Both come in overloads taking a PathBuilder path object or a raw path string,
 * and all of them lead to the string-and-request form. That form compiles the path, opens a
 * session through qeh, runs a snapshot query on host and wraps the data source in the record's
 * sequence class. Nothing is kept between calls.
 */
namespace BribeNia.DbFramework {
	public partial class Queries {
		public partial class SqlDatabaseClass {
			/// <summary>
			/// Typed-path entry with no request: it unwraps path.path and passes null, so the core
			/// method builds a default request limited to one row.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions SelectSingleFieldDefinitionFeaturesGanttChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesGanttChartOptions(path.path, null);
			}
			/// <summary>
			/// Lets a caller add options in a typed QueryRequest while still using a typed path;
			/// the request's RowsToReturn is overwritten with 1 further down.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions SelectSingleFieldDefinitionFeaturesGanttChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesGanttChartOptionsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesGanttChartOptions(path.path, request);
			}
			/// <summary>
			/// Raw-string form for callers that built the path text themselves; the text is not
			/// checked here and goes straight to CPathExpression.Compile in the core method.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions SelectSingleFieldDefinitionFeaturesGanttChartOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesGanttChartOptions(path, null);
			}
			/// <summary>
			/// Core single-record query that every GanttChartOptions Select Single overload
			/// reaches; it yields the first matching record or null, never an empty placeholder
			/// object.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions SelectSingleFieldDefinitionFeaturesGanttChartOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					// A fresh type-specific request replaces null so that the next line can set
					// RowsToReturn without dereferencing null.
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptions.QueryRequest();
				}
				// Forced to 1 even when the caller asked for more, because only the first row is
				// read; a request object the caller passed in keeps this value after the call.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				// Every call opens its own session and compiles the path anew, with no caching;
				// the sequence wraps the data source so rows come back as typed records.
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesGanttChartOptionsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// Index 1, not 0, reads the first row of this sequence; the Count check above
				// guarantees that row exists.
				return seq[1];
			}
			/// <summary>
			/// Unwraps the typed path and defers to the one-argument string form, which in turn
			/// passes a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence SelectFieldDefinitionFeaturesTreeChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath path) {
				return SelectFieldDefinitionFeaturesTreeChartOptions(path.path);
			}
			/// <summary>
			/// Core multi-row query for tree-chart options; unlike the singleton form it leaves the
			/// row count to the request, and a null request is replaced by a plain
			/// QueryRequestDetails with its default settings.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence SelectFieldDefinitionFeaturesTreeChartOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The sequence is returned as built even when it holds no rows, so callers test
				// Count rather than null.
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// String-only form; it passes null so the core method substitutes a plain
			/// QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence SelectFieldDefinitionFeaturesTreeChartOptions(string path) {
				return SelectFieldDefinitionFeaturesTreeChartOptions(path, null);
			}
			/// <summary>
			/// Typed-path single-record entry for tree-chart options; with no request, the core
			/// method fetches one row with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions SelectSingleFieldDefinitionFeaturesTreeChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesTreeChartOptions(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions SelectSingleFieldDefinitionFeaturesTreeChartOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesTreeChartOptionsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesTreeChartOptions(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions SelectSingleFieldDefinitionFeaturesTreeChartOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesTreeChartOptions(path, null);
			}
			/// <summary>
			/// Core singleton for tree-chart options, with the same steps as the Gantt version:
			/// default the request, limit it to one row, run the snapshot query, then return the
			/// first row or null.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions SelectSingleFieldDefinitionFeaturesTreeChartOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptions.QueryRequest();
				}
				// Overrides any caller row count. For example, a request with RowsToReturn 50
				// still yields at most the one record this method returns.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesTreeChartOptionsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// Count was checked just above, so index 1 exists here and holds the first row.
				return seq[1];
			}
			/// <summary>
			/// Entry point for link-field records by typed path; the result comes from a
			/// constructor, so it is never null, and an empty match gives a sequence with Count 0.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence SelectFieldDefinitionFeaturesLinkFields(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesLinkFieldsPath path) {
				return SelectFieldDefinitionFeaturesLinkFields(path.path);
			}
			/// <summary>
			/// Core multi-row query for link fields; the caller's LinkFields.QueryRequest is passed
			/// through unchanged, and only a null request is replaced with a new
			/// QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence SelectFieldDefinitionFeaturesLinkFields(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Wrapping the data source is the only step after the query; no rows are counted
				// or filtered before the sequence is returned.
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// Shorthand for the string form with no request.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence SelectFieldDefinitionFeaturesLinkFields(string path) {
				return SelectFieldDefinitionFeaturesLinkFields(path, null);
			}
			/// <summary>
			/// Typed-path entry for a single link-field record; it passes null so the core method
			/// builds its own request.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields SelectSingleFieldDefinitionFeaturesLinkFields(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesLinkFieldsPath path) {
				return SelectSingleFieldDefinitionFeaturesLinkFields(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields SelectSingleFieldDefinitionFeaturesLinkFields(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesLinkFieldsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesLinkFields(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields SelectSingleFieldDefinitionFeaturesLinkFields(string path) {
				return SelectSingleFieldDefinitionFeaturesLinkFields(path, null);
			}
			/// <summary>
			/// Core singleton for link fields; a null return means the path matched no row, so
			/// callers must null-check before use.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields SelectSingleFieldDefinitionFeaturesLinkFields(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFields.QueryRequest();
				}
				// Set after the null substitution so that it applies to both a caller's request
				// and a newly created one.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesLinkFieldsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// First and only expected row of the one-row sequence, at index 1.
				return seq[1];
			}
			/// <summary>
			/// Returns every audit-trail options record the typed path matches, using the default
			/// query options.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence SelectFieldDefinitionFeaturesAuditTrailOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath path) {
				return SelectFieldDefinitionFeaturesAuditTrailOptions(path.path);
			}
			/// <summary>
			/// Core multi-row query for audit-trail options; the session from StartSession goes
			/// straight to the host and is not stored by this method.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence SelectFieldDefinitionFeaturesAuditTrailOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// Shorthand with a null request, which the core method swaps for a default
			/// QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence SelectFieldDefinitionFeaturesAuditTrailOptions(string path) {
				return SelectFieldDefinitionFeaturesAuditTrailOptions(path, null);
			}
			/// <summary>
			/// Typed-path single-record entry; it behaves the same as calling the string form with
			/// path.path and null.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions SelectSingleFieldDefinitionFeaturesAuditTrailOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesAuditTrailOptions(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions SelectSingleFieldDefinitionFeaturesAuditTrailOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAuditTrailOptionsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesAuditTrailOptions(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions SelectSingleFieldDefinitionFeaturesAuditTrailOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesAuditTrailOptions(path, null);
			}
			/// <summary>
			/// Core singleton for audit-trail options. The order matters: the request must exist
			/// before RowsToReturn is set, and the query must run before the sequence can be built
			/// and counted.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions SelectSingleFieldDefinitionFeaturesAuditTrailOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptions.QueryRequest();
				}
				// Any caller value is replaced; the record returned is whichever row the host's
				// data source presents first.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAuditTrailOptionsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// Reached only when Count is at least 1, so the index is in range.
				return seq[1];
			}
			/// <summary>
			/// Typed-path multi-row entry for assignment options; path.path is the only part of the
			/// path object used.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence SelectFieldDefinitionFeaturesAssignmentOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath path) {
				return SelectFieldDefinitionFeaturesAssignmentOptions(path.path);
			}
			/// <summary>
			/// Core multi-row query for assignment options; any row limit or filtering comes only
			/// from the caller's request, since this method does not change it.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence SelectFieldDefinitionFeaturesAssignmentOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// Passes null; a default QueryRequestDetails then governs how many rows come back.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence SelectFieldDefinitionFeaturesAssignmentOptions(string path) {
				return SelectFieldDefinitionFeaturesAssignmentOptions(path, null);
			}
			/// <summary>
			/// Single assignment-options record by typed path, with default request settings apart
			/// from the one-row limit.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions SelectSingleFieldDefinitionFeaturesAssignmentOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesAssignmentOptions(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions SelectSingleFieldDefinitionFeaturesAssignmentOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesAssignmentOptionsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesAssignmentOptions(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions SelectSingleFieldDefinitionFeaturesAssignmentOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesAssignmentOptions(path, null);
			}
			/// <summary>
			/// Core singleton for assignment options; like the other singletons it returns null on
			/// no match instead of throwing or returning an empty record.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions SelectSingleFieldDefinitionFeaturesAssignmentOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptions.QueryRequest();
				}
				// One row is all this method reads, so the host is asked for no more.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesAssignmentOptionsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// Index 1 is the first row; the guard above rules out an empty sequence.
				return seq[1];
			}
			/// <summary>
			/// Typed-path multi-row entry for version workflow settings; it hands path.path to the
			/// one-argument string form.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence SelectFieldDefinitionFeaturesVersionWorkflowSettings(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath path) {
				return SelectFieldDefinitionFeaturesVersionWorkflowSettings(path.path);
			}
			/// <summary>
			/// Core multi-row query for version workflow settings; each call compiles the path
			/// string again, so repeated calls with the same text repeat that work.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence SelectFieldDefinitionFeaturesVersionWorkflowSettings(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// An empty match still produces a sequence object, never null.
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// No-request shorthand; the core method supplies a default QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence SelectFieldDefinitionFeaturesVersionWorkflowSettings(string path) {
				return SelectFieldDefinitionFeaturesVersionWorkflowSettings(path, null);
			}
			/// <summary>
			/// Typed-path single-record entry for version workflow settings, with no extra options.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath path) {
				return SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesVersionWorkflowSettingsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(string path) {
				return SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(path, null);
			}
			/// <summary>
			/// Core singleton for version workflow settings, following the same default-request,
			/// one-row, count-then-index steps as the other singletons.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings SelectSingleFieldDefinitionFeaturesVersionWorkflowSettings(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettings.QueryRequest();
				}
				// Even a caller-supplied request ends up asking for exactly one row.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesVersionWorkflowSettingsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// First row at index 1, reached only after Count was found non-zero.
				return seq[1];
			}
			/// <summary>
			/// Typed-path multi-row entry for kanban options; it returns the sequence from the
			/// string form unchanged.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence SelectFieldDefinitionFeaturesKanbanOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath path) {
				return SelectFieldDefinitionFeaturesKanbanOptions(path.path);
			}
			/// <summary>
			/// Core multi-row query for kanban options; a null request becomes a plain
			/// QueryRequestDetails, while a typed request is passed through as is.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence SelectFieldDefinitionFeaturesKanbanOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// No count check is done here; an empty result is an empty sequence.
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// Shorthand that forwards with a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence SelectFieldDefinitionFeaturesKanbanOptions(string path) {
				return SelectFieldDefinitionFeaturesKanbanOptions(path, null);
			}
			/// <summary>
			/// Single kanban-options record by typed path; null means nothing matched.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions SelectSingleFieldDefinitionFeaturesKanbanOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesKanbanOptions(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions SelectSingleFieldDefinitionFeaturesKanbanOptions(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFeaturesKanbanOptionsPath path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesKanbanOptions(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions SelectSingleFieldDefinitionFeaturesKanbanOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesKanbanOptions(path, null);
			}
			/// <summary>
			/// Core singleton for kanban options; the first matching row is returned, or null when
			/// the sequence is empty.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions SelectSingleFieldDefinitionFeaturesKanbanOptions(string path, BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptions.QueryRequest();
				}
				// Overrides the caller's row count. For example, a request left at its default or
				// set to 10 is sent with RowsToReturn 1.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFeaturesKanbanOptionsSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// The sequence is indexed from 1, so this reads its first row.
				return seq[1];
			}
			/// <summary>
			/// Typed-path multi-row entry for a field definition's required roles; it yields all
			/// matching role records.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence SelectFieldDefinitionRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionRequiredRolesPath path) {
				return SelectFieldDefinitionRequiredRoles(path.path);
			}
			/// <summary>
			/// Core multi-row query for required roles; a new session is started for each call and
			/// passed to the host with the compiled path.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence SelectFieldDefinitionRequiredRoles(string path, BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The typed sequence wraps the data source directly; callers read rows and Count
				// from it.
				BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// Forwards with a null request, giving default query settings.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence SelectFieldDefinitionRequiredRoles(string path) {
				return SelectFieldDefinitionRequiredRoles(path, null);
			}
			/// <summary>
			/// Typed-path single-record entry for required roles, with the default one-row request
			/// built downstream.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles SelectSingleFieldDefinitionRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionRequiredRolesPath path) {
				return SelectSingleFieldDefinitionRequiredRoles(path.path, null);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles SelectSingleFieldDefinitionRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionRequiredRolesPath path, BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles.QueryRequest request) {
				return SelectSingleFieldDefinitionRequiredRoles(path.path, request);
			}
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles SelectSingleFieldDefinitionRequiredRoles(string path) {
				return SelectSingleFieldDefinitionRequiredRoles(path, null);
			}
			/// <summary>
			/// Core singleton for required roles; it returns null when the path matches no role
			/// record, so callers must not assume one exists.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles SelectSingleFieldDefinitionRequiredRoles(string path, BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles.QueryRequest request) {
				//
				// Standard singleton query, add default parameters if they are missing
				//
				if (request == null) {
					request = new BribeNia.DbFramework.Schema.FieldDefinitionRequiredRoles.QueryRequest();
				}
				// Applied after any default request is created, so every call asks for one row.
				request.RowsToReturn = 1;
				//
				// Run query on host
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionRequiredRolesSequence(dataSource);
				//
				// Return item if found, else null
				//
				if (seq.Count == 0) {
					return null;
				}
				// Count is non-zero here, so index 1 is a valid first row.
				return seq[1];
			}
			/// <summary>
			/// Typed-path multi-row entry for field-definition filters; it unwraps path.path and
			/// forwards it.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence SelectFieldDefinitionFilters(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersPath path) {
				return SelectFieldDefinitionFilters(path.path);
			}
			/// <summary>
			/// Core multi-row query for filters; the host receives the caller's request or, for
			/// null, a plain QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence SelectFieldDefinitionFilters(string path, BribeNia.DbFramework.Schema.FieldDefinitionFilters.QueryRequest request) {
				//
				// Standard multi-row query
				//
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), (request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Returned even when no filters match; an empty match gives Count 0 rather than
				// null.
				BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence seq = new BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence(dataSource);
				return seq;
			}
			/// <summary>
			/// No-request shorthand for the filters query.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFiltersSequence SelectFieldDefinitionFilters(string path) {
				return SelectFieldDefinitionFilters(path, null);
			}
			/// <summary>
			/// Single filter record by typed path, passing null so a default one-row request is
			/// used.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFilters SelectSingleFieldDefinitionFilters(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersPath path) {
				return SelectSingleFieldDefinitionFilters(path.path, null);
			}
			/// <summary>
			/// Typed path plus caller options for a single filter record; the caller's RowsToReturn
			/// is replaced with 1 downstream.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFilters SelectSingleFieldDefinitionFilters(BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFiltersPath path, BribeNia.DbFramework.Schema.FieldDefinitionFilters.QueryRequest request) {
				return SelectSingleFieldDefinitionFilters(path.path, request);
			}
			/// <summary>
			/// Raw-string single-filter entry with no request; it forwards null with the path text
			/// unchanged.
			/// </summary>
			public BribeNia.DbFramework.Schema.FieldDefinitionFilters SelectSingleFieldDefinitionFilters(string path) {
				return SelectSingleFieldDefinitionFilters(path, null);
			}
		}
	}
}
