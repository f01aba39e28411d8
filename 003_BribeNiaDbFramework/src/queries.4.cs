/*
 * Adds snapshot-query readers for field-definition record kinds to the nested SqlDatabaseClass,
 * with warning 1591 (missing XML documentation) switched off for these public members until the
 * matching restore. Each kind gets a sequence reader keyed by a path string plus an optional
 * request, and a single-row reader that forces RowsToReturn to 1 and returns null when nothing
 * matches. Overloads that take a PathBuilder path object unwrap its path field and forward to the
 * string form, and shorter overloads pass a null request down. Every query compiles the path,
 * opens a session through qeh.StartSession and hands both, with the request, to
 * host.RunSnapshotQuery. The resulting IDataSource is wrapped in the kind's typed sequence class;
 * host and qeh are read here but never set.
 */
#pragma warning disable 1591

namespace BribeNia.DbFramework {
	using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    using System.ComponentModel.Design;
	using System.Runtime.Versioning;
	using ZenriNex;
	using BribeNia.DbFramework.Schema;
	
	
	public partial class Queries {
		
		
		public partial class SqlDatabaseClass {
			/// <summary>
			/// Core sequence reader for notifications: runs one snapshot query and returns the
			/// typed sequence built over its data source, with no row limit applied by this code.
			/// </summary>
			public FieldDefinitionNotificationsSequence SelectFieldDefinitionNotifications(string path, FieldDefinitionNotifications.QueryRequest request) {
				// A null request becomes a fresh QueryRequestDetails, so the query always gets a
				// request object. Each call compiles the path string again and asks qeh for a new
				// session; nothing is cached between calls.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The sequence is returned as built, so how rows are read from the data source is
				// left to FieldDefinitionNotificationsSequence.
				FieldDefinitionNotificationsSequence sequence = new FieldDefinitionNotificationsSequence(dataSource);
				return sequence;
				}
            /// <summary>
            /// Convenience overload: SelectFieldDefinitionNotifications("p") forwards as ("p",
            /// null), which the core reader turns into a default QueryRequestDetails.
            /// </summary>
            public FieldDefinitionNotificationsSequence SelectFieldDefinitionNotifications(string path) {
				return SelectFieldDefinitionNotifications(path, null);
				}
			/// <summary>
			/// Unwraps the path string from the PathBuilder object, so a null argument throws
			/// NullReferenceException before any query runs.
			/// </summary>
			public FieldDefinitionNotifications SelectSingleFieldDefinitionNotifications(PathBuilder.FieldDefinitionNotificationsPath path) {
				return SelectSingleFieldDefinitionNotifications(path.path, null);
				}
			/// <summary>
			/// Same unwrapping as the overload above, but the caller's request reaches the core
			/// single-row reader and is changed there.
			/// </summary>
			public FieldDefinitionNotifications SelectSingleFieldDefinitionNotifications(PathBuilder.FieldDefinitionNotificationsPath path, FieldDefinitionNotifications.QueryRequest request) {
				return SelectSingleFieldDefinitionNotifications(path.path, request);
				}
            /// <summary>
            /// Passing null lets the core single-row reader create a
            /// FieldDefinitionNotifications.QueryRequest of its own.
            /// </summary>
            public FieldDefinitionNotifications SelectSingleFieldDefinitionNotifications(string path) {
				return SelectSingleFieldDefinitionNotifications(path, null);
				}
			/// <summary>
			/// Core single-row reader: shares the query path of the sequence reader but limits the
			/// result to one row and maps an empty result to null.
			/// </summary>
			public FieldDefinitionNotifications SelectSingleFieldDefinitionNotifications(string path, FieldDefinitionNotifications.QueryRequest request) {
				// A null request is replaced by the kind's own QueryRequest, not by the plain
				// QueryRequestDetails the sequence reader uses.
				if (request==null) {request = new FieldDefinitionNotifications.QueryRequest();}
				// This writes to the caller's object: a request passed in with RowsToReturn set to
				// 50 holds 1 after the call returns, so reusing it for a sequence query keeps the
				// one-row limit.
				request.RowsToReturn = 1;
				// Unlike the sequence reader, no null check is needed here because the request was
				// filled in two lines above.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				// The one-row data source is wrapped in the same sequence type the sequence reader
				// returns, so the row is read the same way in both paths.
				FieldDefinitionNotificationsSequence sequence = new FieldDefinitionNotificationsSequence(dataSource);
				// With zero matching rows, Count is 0 and the method returns null rather than
				// throwing, so callers must check the result for null.
				if (sequence.Count == 0) {
					return null;
				}
				// Otherwise the entry at index 1 of the sequence is returned, after Count was seen
				// to be nonzero.
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form of the custom view sequence reader; it forwards only the path
			/// string, so the one-argument string overload supplies the null request.
			/// </summary>
			public FieldDefinitionCustomViewSequence SelectFieldDefinitionCustomView(PathBuilder.FieldDefinitionCustomViewPath path) {
				return SelectFieldDefinitionCustomView(path.path);
				}
			/// <summary>
			/// Runs the custom view snapshot query with the same compile, session and
			/// default-request steps as the notifications reader.
			/// </summary>
			public FieldDefinitionCustomViewSequence SelectFieldDefinitionCustomView(string path, FieldDefinitionCustomView.QueryRequest request) {
				// Only a null request is replaced; a caller's request is passed through unchanged,
				// so any RowsToReturn it carries applies to the whole sequence.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionCustomViewSequence sequence = new FieldDefinitionCustomViewSequence(dataSource);
				return sequence;
				}
            /// <summary>
            /// Forwards with a null request, which the core reader maps to a default
            /// QueryRequestDetails.
            /// </summary>
            public FieldDefinitionCustomViewSequence SelectFieldDefinitionCustomView(string path) {
				return SelectFieldDefinitionCustomView(path, null);
				}
			/// <summary>
			/// Unwraps the PathBuilder path and passes a null request, so the one-row limit is
			/// applied to a newly created request.
			/// </summary>
			public FieldDefinitionCustomView SelectSingleFieldDefinitionCustomView(PathBuilder.FieldDefinitionCustomViewPath path) {
				return SelectSingleFieldDefinitionCustomView(path.path, null);
				}
			/// <summary>
			/// Forwards the caller's request, which will have RowsToReturn set to 1 after the call.
			/// </summary>
			public FieldDefinitionCustomView SelectSingleFieldDefinitionCustomView(PathBuilder.FieldDefinitionCustomViewPath path, FieldDefinitionCustomView.QueryRequest request) {
				return SelectSingleFieldDefinitionCustomView(path.path, request);
				}
            public FieldDefinitionCustomView SelectSingleFieldDefinitionCustomView(string path) {
				return SelectSingleFieldDefinitionCustomView(path, null);
				}
			/// <summary>
			/// Single custom view reader: same flow as the notifications one, returning null when
			/// the query yields no rows.
			/// </summary>
			public FieldDefinitionCustomView SelectSingleFieldDefinitionCustomView(string path, FieldDefinitionCustomView.QueryRequest request) {
				// Creates a FieldDefinitionCustomView.QueryRequest when none is given, so the
				// RowsToReturn assignment below never hits a null reference.
				if (request==null) {request = new FieldDefinitionCustomView.QueryRequest();}
				// Limits the query to one row before it runs; setting it after RunSnapshotQuery
				// would have no effect on this query.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionCustomViewSequence sequence = new FieldDefinitionCustomViewSequence(dataSource);
				// An empty sequence returns null rather than throwing.
				if (sequence.Count == 0) {
					return null;
				}
				// Returns the entry at index 1 once the sequence is known to be non-empty.
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for support files of custom views; a null path object throws when
			/// its path field is read.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesSequence SelectFieldDefinitionCustomViewSupportFiles(PathBuilder.FieldDefinitionCustomViewSupportFilesPath path) {
				return SelectFieldDefinitionCustomViewSupportFiles(path.path);
				}
			/// <summary>
			/// Sequence reader for custom view support files, following the same compile, session,
			/// query and wrap steps.
			/// </summary>
			public FieldDefinitionCustomViewSupportFilesSequence SelectFieldDefinitionCustomViewSupportFiles(string path, FieldDefinitionCustomViewSupportFiles.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionCustomViewSupportFilesSequence sequence = new FieldDefinitionCustomViewSupportFilesSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionCustomViewSupportFilesSequence SelectFieldDefinitionCustomViewSupportFiles(string path) {
				return SelectFieldDefinitionCustomViewSupportFiles(path, null);
				}
			/// <summary>
			/// Unwraps the path and lets the core single-row reader build its own request.
			/// </summary>
			public FieldDefinitionCustomViewSupportFiles SelectSingleFieldDefinitionCustomViewSupportFiles(PathBuilder.FieldDefinitionCustomViewSupportFilesPath path) {
				return SelectSingleFieldDefinitionCustomViewSupportFiles(path.path, null);
				}
			public FieldDefinitionCustomViewSupportFiles SelectSingleFieldDefinitionCustomViewSupportFiles(PathBuilder.FieldDefinitionCustomViewSupportFilesPath path, FieldDefinitionCustomViewSupportFiles.QueryRequest request) {
				return SelectSingleFieldDefinitionCustomViewSupportFiles(path.path, request);
				}
            public FieldDefinitionCustomViewSupportFiles SelectSingleFieldDefinitionCustomViewSupportFiles(string path) {
				return SelectSingleFieldDefinitionCustomViewSupportFiles(path, null);
				}
			/// <summary>
			/// Single-row reader for custom view support files: one-row limit, then null on an
			/// empty result.
			/// </summary>
			public FieldDefinitionCustomViewSupportFiles SelectSingleFieldDefinitionCustomViewSupportFiles(string path, FieldDefinitionCustomViewSupportFiles.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionCustomViewSupportFiles.QueryRequest();}
				// As with the other single-row readers, this overwrites any row count the caller
				// set on the request.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionCustomViewSupportFilesSequence sequence = new FieldDefinitionCustomViewSupportFilesSequence(dataSource);
				// Count is checked before indexing so an empty result gives null instead of an
				// index error.
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form of the help sequence reader, routed through the string overload
			/// with a null request.
			/// </summary>
			public FieldDefinitionHelpSequence SelectFieldDefinitionHelp(PathBuilder.FieldDefinitionHelpPath path) {
				return SelectFieldDefinitionHelp(path.path);
				}
			/// <summary>
			/// Help sequence reader; the request, or a default QueryRequestDetails, goes to
			/// host.RunSnapshotQuery along with the compiled path and a new session.
			/// </summary>
			public FieldDefinitionHelpSequence SelectFieldDefinitionHelp(string path, FieldDefinitionHelp.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionHelpSequence sequence = new FieldDefinitionHelpSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionHelpSequence SelectFieldDefinitionHelp(string path) {
				return SelectFieldDefinitionHelp(path, null);
				}
			/// <summary>
			/// Unwraps the help path and passes a null request to the core single-row reader.
			/// </summary>
			public FieldDefinitionHelp SelectSingleFieldDefinitionHelp(PathBuilder.FieldDefinitionHelpPath path) {
				return SelectSingleFieldDefinitionHelp(path.path, null);
				}
			public FieldDefinitionHelp SelectSingleFieldDefinitionHelp(PathBuilder.FieldDefinitionHelpPath path, FieldDefinitionHelp.QueryRequest request) {
				return SelectSingleFieldDefinitionHelp(path.path, request);
				}
            public FieldDefinitionHelp SelectSingleFieldDefinitionHelp(string path) {
				return SelectSingleFieldDefinitionHelp(path, null);
				}
			/// <summary>
			/// Single help reader: returns one help record, or null when the path matches nothing.
			/// </summary>
			public FieldDefinitionHelp SelectSingleFieldDefinitionHelp(string path, FieldDefinitionHelp.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionHelp.QueryRequest();}
				// The one-row limit is set on the request object itself, so the same object shared
				// across threads would see this write.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionHelpSequence sequence = new FieldDefinitionHelpSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for help support files, forwarding only the path string.
			/// </summary>
			public FieldDefinitionHelpSupportFilesSequence SelectFieldDefinitionHelpSupportFiles(PathBuilder.FieldDefinitionHelpSupportFilesPath path) {
				return SelectFieldDefinitionHelpSupportFiles(path.path);
				}
			/// <summary>
			/// Sequence reader for help support files, built the same way as the other sequence
			/// readers.
			/// </summary>
			public FieldDefinitionHelpSupportFilesSequence SelectFieldDefinitionHelpSupportFiles(string path, FieldDefinitionHelpSupportFiles.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionHelpSupportFilesSequence sequence = new FieldDefinitionHelpSupportFilesSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionHelpSupportFilesSequence SelectFieldDefinitionHelpSupportFiles(string path) {
				return SelectFieldDefinitionHelpSupportFiles(path, null);
				}
			/// <summary>
			/// Unwraps the path; the null request makes the core reader create a
			/// FieldDefinitionHelpSupportFiles.QueryRequest.
			/// </summary>
			public FieldDefinitionHelpSupportFiles SelectSingleFieldDefinitionHelpSupportFiles(PathBuilder.FieldDefinitionHelpSupportFilesPath path) {
				return SelectSingleFieldDefinitionHelpSupportFiles(path.path, null);
				}
			public FieldDefinitionHelpSupportFiles SelectSingleFieldDefinitionHelpSupportFiles(PathBuilder.FieldDefinitionHelpSupportFilesPath path, FieldDefinitionHelpSupportFiles.QueryRequest request) {
				return SelectSingleFieldDefinitionHelpSupportFiles(path.path, request);
				}
            public FieldDefinitionHelpSupportFiles SelectSingleFieldDefinitionHelpSupportFiles(string path) {
				return SelectSingleFieldDefinitionHelpSupportFiles(path, null);
				}
			/// <summary>
			/// Single-row reader for help support files, returning null when no row comes back.
			/// </summary>
			public FieldDefinitionHelpSupportFiles SelectSingleFieldDefinitionHelpSupportFiles(string path, FieldDefinitionHelpSupportFiles.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionHelpSupportFiles.QueryRequest();}
				// Forces a single row on the created or caller-supplied request before the query
				// runs.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionHelpSupportFilesSequence sequence = new FieldDefinitionHelpSupportFilesSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form of the features sequence reader.
			/// </summary>
			public FieldDefinitionFeaturesSequence SelectFieldDefinitionFeatures(PathBuilder.FieldDefinitionFeaturesPath path) {
				return SelectFieldDefinitionFeatures(path.path);
				}
			/// <summary>
			/// Features sequence reader; every call starts its own session and compiles its own
			/// path expression.
			/// </summary>
			public FieldDefinitionFeaturesSequence SelectFieldDefinitionFeatures(string path, FieldDefinitionFeatures.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionFeaturesSequence sequence = new FieldDefinitionFeaturesSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionFeaturesSequence SelectFieldDefinitionFeatures(string path) {
				return SelectFieldDefinitionFeatures(path, null);
				}
			/// <summary>
			/// Unwraps the features path and defers to the string-based single-row reader with no
			/// request.
			/// </summary>
			public FieldDefinitionFeatures SelectSingleFieldDefinitionFeatures(PathBuilder.FieldDefinitionFeaturesPath path) {
				return SelectSingleFieldDefinitionFeatures(path.path, null);
				}
			public FieldDefinitionFeatures SelectSingleFieldDefinitionFeatures(PathBuilder.FieldDefinitionFeaturesPath path, FieldDefinitionFeatures.QueryRequest request) {
				return SelectSingleFieldDefinitionFeatures(path.path, request);
				}
            public FieldDefinitionFeatures SelectSingleFieldDefinitionFeatures(string path) {
				return SelectSingleFieldDefinitionFeatures(path, null);
				}
			/// <summary>
			/// Single features reader: one-row limit, null on an empty result, otherwise the entry
			/// at index 1.
			/// </summary>
			public FieldDefinitionFeatures SelectSingleFieldDefinitionFeatures(string path, FieldDefinitionFeatures.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionFeatures.QueryRequest();}
				// A caller-supplied request keeps its other settings; only RowsToReturn is
				// overwritten.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionFeaturesSequence sequence = new FieldDefinitionFeaturesSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for tag options under features.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsSequence SelectFieldDefinitionFeaturesTagOptions(PathBuilder.FieldDefinitionFeaturesTagOptionsPath path) {
				return SelectFieldDefinitionFeaturesTagOptions(path.path);
				}
			/// <summary>
			/// Tag options sequence reader, following the shared compile, session, query and wrap
			/// steps.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsSequence SelectFieldDefinitionFeaturesTagOptions(string path, FieldDefinitionFeaturesTagOptions.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionFeaturesTagOptionsSequence sequence = new FieldDefinitionFeaturesTagOptionsSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionFeaturesTagOptionsSequence SelectFieldDefinitionFeaturesTagOptions(string path) {
				return SelectFieldDefinitionFeaturesTagOptions(path, null);
				}
			/// <summary>
			/// Unwraps the path and passes a null request on.
			/// </summary>
			public FieldDefinitionFeaturesTagOptions SelectSingleFieldDefinitionFeaturesTagOptions(PathBuilder.FieldDefinitionFeaturesTagOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesTagOptions(path.path, null);
				}
			public FieldDefinitionFeaturesTagOptions SelectSingleFieldDefinitionFeaturesTagOptions(PathBuilder.FieldDefinitionFeaturesTagOptionsPath path, FieldDefinitionFeaturesTagOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesTagOptions(path.path, request);
				}
            public FieldDefinitionFeaturesTagOptions SelectSingleFieldDefinitionFeaturesTagOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesTagOptions(path, null);
				}
			/// <summary>
			/// Single tag options reader; the null check below keeps an empty result from being
			/// indexed.
			/// </summary>
			public FieldDefinitionFeaturesTagOptions SelectSingleFieldDefinitionFeaturesTagOptions(string path, FieldDefinitionFeaturesTagOptions.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionFeaturesTagOptions.QueryRequest();}
				// Sets the one-row limit on the request before the query is issued.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionFeaturesTagOptionsSequence sequence = new FieldDefinitionFeaturesTagOptionsSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for calendar options under features.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsSequence SelectFieldDefinitionFeaturesCalendarOptions(PathBuilder.FieldDefinitionFeaturesCalendarOptionsPath path) {
				return SelectFieldDefinitionFeaturesCalendarOptions(path.path);
				}
			/// <summary>
			/// Calendar options sequence reader; a null request becomes a default
			/// QueryRequestDetails.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsSequence SelectFieldDefinitionFeaturesCalendarOptions(string path, FieldDefinitionFeaturesCalendarOptions.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionFeaturesCalendarOptionsSequence sequence = new FieldDefinitionFeaturesCalendarOptionsSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionFeaturesCalendarOptionsSequence SelectFieldDefinitionFeaturesCalendarOptions(string path) {
				return SelectFieldDefinitionFeaturesCalendarOptions(path, null);
				}
			/// <summary>
			/// Unwraps the path and forwards with a null request.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptions SelectSingleFieldDefinitionFeaturesCalendarOptions(PathBuilder.FieldDefinitionFeaturesCalendarOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesCalendarOptions(path.path, null);
				}
			public FieldDefinitionFeaturesCalendarOptions SelectSingleFieldDefinitionFeaturesCalendarOptions(PathBuilder.FieldDefinitionFeaturesCalendarOptionsPath path, FieldDefinitionFeaturesCalendarOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesCalendarOptions(path.path, request);
				}
            public FieldDefinitionFeaturesCalendarOptions SelectSingleFieldDefinitionFeaturesCalendarOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesCalendarOptions(path, null);
				}
			/// <summary>
			/// Single calendar options reader, returning null when the query yields nothing.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptions SelectSingleFieldDefinitionFeaturesCalendarOptions(string path, FieldDefinitionFeaturesCalendarOptions.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionFeaturesCalendarOptions.QueryRequest();}
				// Limits the calendar options query to one row on the request object.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionFeaturesCalendarOptionsSequence sequence = new FieldDefinitionFeaturesCalendarOptionsSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for map options under features.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsSequence SelectFieldDefinitionFeaturesMapOptions(PathBuilder.FieldDefinitionFeaturesMapOptionsPath path) {
				return SelectFieldDefinitionFeaturesMapOptions(path.path);
				}
			/// <summary>
			/// Map options sequence reader, wrapping the snapshot data source in
			/// FieldDefinitionFeaturesMapOptionsSequence.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsSequence SelectFieldDefinitionFeaturesMapOptions(string path, FieldDefinitionFeaturesMapOptions.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionFeaturesMapOptionsSequence sequence = new FieldDefinitionFeaturesMapOptionsSequence(dataSource);
				return sequence;
				}
            public FieldDefinitionFeaturesMapOptionsSequence SelectFieldDefinitionFeaturesMapOptions(string path) {
				return SelectFieldDefinitionFeaturesMapOptions(path, null);
				}
			/// <summary>
			/// Unwraps the map options path and passes a null request to the single-row reader.
			/// </summary>
			public FieldDefinitionFeaturesMapOptions SelectSingleFieldDefinitionFeaturesMapOptions(PathBuilder.FieldDefinitionFeaturesMapOptionsPath path) {
				return SelectSingleFieldDefinitionFeaturesMapOptions(path.path, null);
				}
			public FieldDefinitionFeaturesMapOptions SelectSingleFieldDefinitionFeaturesMapOptions(PathBuilder.FieldDefinitionFeaturesMapOptionsPath path, FieldDefinitionFeaturesMapOptions.QueryRequest request) {
				return SelectSingleFieldDefinitionFeaturesMapOptions(path.path, request);
				}
            public FieldDefinitionFeaturesMapOptions SelectSingleFieldDefinitionFeaturesMapOptions(string path) {
				return SelectSingleFieldDefinitionFeaturesMapOptions(path, null);
				}
			/// <summary>
			/// Single map options reader: one-row limit, then null or the entry at index 1.
			/// </summary>
			public FieldDefinitionFeaturesMapOptions SelectSingleFieldDefinitionFeaturesMapOptions(string path, FieldDefinitionFeaturesMapOptions.QueryRequest request) {
				if (request==null) {request = new FieldDefinitionFeaturesMapOptions.QueryRequest();}
				// Overwrites the row count on the request, including one passed in by the caller.
				request.RowsToReturn = 1;
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
				FieldDefinitionFeaturesMapOptionsSequence sequence = new FieldDefinitionFeaturesMapOptionsSequence(dataSource);
				if (sequence.Count == 0) {
					return null;
				}
				return sequence[1];
				}
			/// <summary>
			/// PathBuilder form for chart options under features, forwarding the bare path string.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsSequence SelectFieldDefinitionFeaturesChartOptions(PathBuilder.FieldDefinitionFeaturesChartOptionsPath path) {
				return SelectFieldDefinitionFeaturesChartOptions(path.path);
				}
			/// <summary>
			/// Chart options sequence reader, running the same snapshot query steps as the other
			/// sequence readers.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsSequence SelectFieldDefinitionFeaturesChartOptions(string path, FieldDefinitionFeaturesChartOptions.QueryRequest request) {
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
				FieldDefinitionFeaturesChartOptionsSequence sequence = new FieldDefinitionFeaturesChartOptionsSequence(dataSource);
				return sequence;
				}
            /// <summary>
            /// String-only overload that passes a null request, which becomes a default
            /// QueryRequestDetails.
            /// </summary>
            public FieldDefinitionFeaturesChartOptionsSequence SelectFieldDefinitionFeaturesChartOptions(string path) {
				return SelectFieldDefinitionFeaturesChartOptions(path, null);
				}
		}
	}
}

#pragma warning restore 1591
