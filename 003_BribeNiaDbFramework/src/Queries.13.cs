#pragma warning disable 1591

namespace BribeNia.DbFramework
{
	
	
	/// <summary>
	/// Provides a strong-typed container for queries spanning multiple schema objects in a database.
	/// </summary>
	[global::ZenriNex.CeliumGenerated()]
	public partial class Queries
	{
		
		
		/// <summary>
		/// Provides strong-typed queries against this SQL Server database.
		/// </summary>
		[global::ZenriNex.CeliumGenerated()]
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// Select a Single ActionInputTypesSampleForm instance specified by the ActionInputTypesSampleFormPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ActionInputTypesSampleForm object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ActionInputTypesSampleForm object by primary key from the database.
			/// If you think more than one result might match, use SelectActionInputTypesSampleFormArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ActionInputTypesSampleForm SelectSingleActionInputTypesSampleForm(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSampleFormPath path) {
				// Passes null so the core overload creates a fresh request. The typed path is
				// dereferenced, so a null path throws before any query runs.
				return SelectSingleActionInputTypesSampleForm(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ActionInputTypesSampleForm instance specified by the ActionInputTypesSampleFormPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ActionInputTypesSampleForm object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ActionInputTypesSampleForm object by primary key from the database.
			/// If you think more than one result might match, use SelectActionInputTypesSampleFormArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ActionInputTypesSampleForm SelectSingleActionInputTypesSampleForm(BribeNia.DbFramework.Schema.PathBuilder.ActionInputTypesSampleFormPath path, BribeNia.DbFramework.Schema.ActionInputTypesSampleForm.QueryRequest request) {
				// Unwraps the typed path to its string form. The request is passed on and has its
				// RowsToReturn set to 1 by the core overload.
				return SelectSingleActionInputTypesSampleForm(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ActionInputTypesSampleForm instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ActionInputTypesSampleForm object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ActionInputTypesSampleForm object by primary key from the database.
			/// If you think more than one result might match, use SelectActionInputTypesSampleFormArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ActionInputTypesSampleForm SelectSingleActionInputTypesSampleForm(string path) {
				// Null request means a fresh request is built, so no caller state is changed.
				return SelectSingleActionInputTypesSampleForm(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ActionInputTypesSampleForm instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ActionInputTypesSampleForm object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ActionInputTypesSampleForm object by primary key from the database.
			/// If you think more than one result might match, use SelectActionInputTypesSampleFormArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ActionInputTypesSampleForm SelectSingleActionInputTypesSampleForm(string path, BribeNia.DbFramework.Schema.ActionInputTypesSampleForm.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ActionInputTypesSampleForm.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// The caller's request object is changed here: RowsToReturn is forced to 1, so a
				// request reused for a later sequence query keeps that one-row limit.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				// The sequence wraps the data source returned by this query; nothing is read
				// before Count is checked.
				BribeNia.DbFramework.Schema.ActionInputTypesSampleFormSequence sequence = new BribeNia.DbFramework.Schema.ActionInputTypesSampleFormSequence(dataSource);
				// An empty result is reported as null rather than an exception, so every caller
				// must check for null.
				if (sequence.Count == 0) {
					return null;
				}
				// Reached only when Count is nonzero. Index 1 is the row this method returns as
				// its single result.
				return sequence[1];
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfig instances specified by the ReportConfigPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfig objects in the 
			/// database space, and to find ReportConfigs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfig objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigSequence SelectReportConfig(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigPath path) {
				// Dereferences the typed path, so a null path throws here. It forwards with no
				// request, which gives the default request details.
				return SelectReportConfig(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfig instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfig 
			/// objects in the database space, and to find ReportConfigs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportConfig objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigSequence SelectReportConfig(string path, BribeNia.DbFramework.Schema.ReportConfig.QueryRequest request)
	        {		
				// A null request is replaced by a default QueryRequestDetails, so the row count is
				// left unlimited by this code. A non-null request is passed as given and is not
				// changed. Each call starts a new session and compiles the path again.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				// The returned sequence is never null; no matches give an empty sequence.
				BribeNia.DbFramework.Schema.ReportConfigSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfig instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfig 
			/// objects in the database space, and to find ReportConfigs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfig objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigSequence SelectReportConfig(string path) {
				// Null request selects the default QueryRequestDetails in the core overload.
				return SelectReportConfig(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportConfig instance specified by the ReportConfigPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfig object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfig SelectSingleReportConfig(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigPath path) {
				// Passes null so a fresh one-row request is created instead of changing the
				// caller's.
				return SelectSingleReportConfig(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfig instance specified by the ReportConfigPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfig object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfig SelectSingleReportConfig(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigPath path, BribeNia.DbFramework.Schema.ReportConfig.QueryRequest request) {
				// The given request is changed by the core overload: its RowsToReturn becomes 1.
				return SelectSingleReportConfig(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportConfig instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfig object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfig SelectSingleReportConfig(string path) {
				// Null request means the core overload builds its own request.
				return SelectSingleReportConfig(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfig instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfig object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfig object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfig SelectSingleReportConfig(string path, BribeNia.DbFramework.Schema.ReportConfig.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportConfig.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// This overwrites RowsToReturn on a caller-supplied request. It starts a new
				// session and compiles the path string on each call.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportConfigSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigSequence(dataSource);
				// No match gives null, not an exception.
				if (sequence.Count == 0) {
					return null;
				}
				// Reached only after a nonzero Count; index 1 is the row returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportConfigStringTable instances specified by the ReportConfigStringTablePath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigStringTable objects in the 
			/// database space, and to find ReportConfigStringTables by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfigStringTable objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigStringTableSequence SelectReportConfigStringTable(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigStringTablePath path) {
				// A null typed path throws here. There is no request, so the default request
				// details are used.
				return SelectReportConfigStringTable(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfigStringTable instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigStringTable 
			/// objects in the database space, and to find ReportConfigStringTables by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportConfigStringTable objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigStringTableSequence SelectReportConfigStringTable(string path, BribeNia.DbFramework.Schema.ReportConfigStringTable.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails. A caller's request is
				// passed on unchanged.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportConfigStringTableSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigStringTableSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfigStringTable instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigStringTable 
			/// objects in the database space, and to find ReportConfigStringTables by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfigStringTable objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigStringTableSequence SelectReportConfigStringTable(string path) {
				// Null request selects the default details.
				return SelectReportConfigStringTable(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportConfigStringTable instance specified by the ReportConfigStringTablePath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigStringTable object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigStringTableArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfigStringTable SelectSingleReportConfigStringTable(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigStringTablePath path) {
				// A fresh one-row request is created because null is passed.
				return SelectSingleReportConfigStringTable(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfigStringTable instance specified by the ReportConfigStringTablePath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigStringTable object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigStringTableArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfigStringTable SelectSingleReportConfigStringTable(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigStringTablePath path, BribeNia.DbFramework.Schema.ReportConfigStringTable.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1 further down.
				return SelectSingleReportConfigStringTable(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportConfigStringTable instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigStringTable object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigStringTableArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfigStringTable SelectSingleReportConfigStringTable(string path) {
				// Null request: the core overload builds its own.
				return SelectSingleReportConfigStringTable(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfigStringTable instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigStringTable object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigStringTable object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigStringTableArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfigStringTable SelectSingleReportConfigStringTable(string path, BribeNia.DbFramework.Schema.ReportConfigStringTable.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportConfigStringTable.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// RowsToReturn was just overwritten to 1 on whatever request is used here.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportConfigStringTableSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigStringTableSequence(dataSource);
				// No match returns null.
				if (sequence.Count == 0) {
					return null;
				}
				// Only reached with a nonzero Count; index 1 is the returned row.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportConfigDefaultFilters instances specified by the ReportConfigDefaultFiltersPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigDefaultFilters objects in the 
			/// database space, and to find ReportConfigDefaultFilterss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfigDefaultFilters objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence SelectReportConfigDefaultFilters(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigDefaultFiltersPath path) {
				// A null typed path throws here; forwards with the default request details.
				return SelectReportConfigDefaultFilters(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfigDefaultFilters instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigDefaultFilters 
			/// objects in the database space, and to find ReportConfigDefaultFilterss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportConfigDefaultFilters objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence SelectReportConfigDefaultFilters(string path, BribeNia.DbFramework.Schema.ReportConfigDefaultFilters.QueryRequest request)
	        {		
				// A null request is replaced by a default QueryRequestDetails; otherwise the
				// request is used as given.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportConfigDefaultFilters instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportConfigDefaultFilters 
			/// objects in the database space, and to find ReportConfigDefaultFilterss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportConfigDefaultFilters objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence SelectReportConfigDefaultFilters(string path) {
				// Null request selects the default details.
				return SelectReportConfigDefaultFilters(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportConfigDefaultFilters instance specified by the ReportConfigDefaultFiltersPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigDefaultFilters object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigDefaultFiltersArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFilters SelectSingleReportConfigDefaultFilters(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigDefaultFiltersPath path) {
				// Null is passed so a fresh one-row request is built.
				return SelectSingleReportConfigDefaultFilters(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfigDefaultFilters instance specified by the ReportConfigDefaultFiltersPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigDefaultFilters object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigDefaultFiltersArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFilters SelectSingleReportConfigDefaultFilters(BribeNia.DbFramework.Schema.PathBuilder.ReportConfigDefaultFiltersPath path, BribeNia.DbFramework.Schema.ReportConfigDefaultFilters.QueryRequest request) {
				// The caller's request is changed to return one row.
				return SelectSingleReportConfigDefaultFilters(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportConfigDefaultFilters instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigDefaultFilters object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigDefaultFiltersArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFilters SelectSingleReportConfigDefaultFilters(string path) {
				// Null request: a fresh request is built.
				return SelectSingleReportConfigDefaultFilters(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportConfigDefaultFilters instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportConfigDefaultFilters object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportConfigDefaultFilters object by primary key from the database.
			/// If you think more than one result might match, use SelectReportConfigDefaultFiltersArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportConfigDefaultFilters SelectSingleReportConfigDefaultFilters(string path, BribeNia.DbFramework.Schema.ReportConfigDefaultFilters.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportConfigDefaultFilters.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// The request here always has RowsToReturn set to 1.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence sequence = new BribeNia.DbFramework.Schema.ReportConfigDefaultFiltersSequence(dataSource);
				// No match returns null.
				if (sequence.Count == 0) {
					return null;
				}
				// Only reached with a nonzero Count; index 1 is the returned row.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of Reports instances specified by the ReportsPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read Reports objects in the 
			/// database space, and to find Reportss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of Reports objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsSequence SelectReports(BribeNia.DbFramework.Schema.PathBuilder.ReportsPath path) {
				// A null typed path throws; forwards with no request.
				return SelectReports(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of Reports instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read Reports 
			/// objects in the database space, and to find Reportss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of Reports objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsSequence SelectReports(string path, BribeNia.DbFramework.Schema.Reports.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsSequence sequence = new BribeNia.DbFramework.Schema.ReportsSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of Reports instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read Reports 
			/// objects in the database space, and to find Reportss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of Reports objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsSequence SelectReports(string path) {
				// Null request selects the default details.
				return SelectReports(path, null);
			}
			
			

			/// <summary>
			/// Select a Single Reports instance specified by the ReportsPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an Reports object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.Reports SelectSingleReports(BribeNia.DbFramework.Schema.PathBuilder.ReportsPath path) {
				// Null is passed so the caller's state is not touched.
				return SelectSingleReports(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single Reports instance specified by the ReportsPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an Reports object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.Reports SelectSingleReports(BribeNia.DbFramework.Schema.PathBuilder.ReportsPath path, BribeNia.DbFramework.Schema.Reports.QueryRequest request) {
				// The given request has its RowsToReturn overwritten to 1.
				return SelectSingleReports(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single Reports instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an Reports object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.Reports SelectSingleReports(string path) {
				// Null request: a fresh request is built.
				return SelectSingleReports(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single Reports instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an Reports object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an Reports object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.Reports SelectSingleReports(string path, BribeNia.DbFramework.Schema.Reports.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.Reports.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// The request here always has RowsToReturn set to 1.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsSequence sequence = new BribeNia.DbFramework.Schema.ReportsSequence(dataSource);
				// No match returns null.
				if (sequence.Count == 0) {
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsDictionaryReport instances specified by the ReportsDictionaryReportPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReport objects in the 
			/// database space, and to find ReportsDictionaryReports by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsDictionaryReport objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence SelectReportsDictionaryReport(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportPath path) {
				// A null typed path throws here.
				return SelectReportsDictionaryReport(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsDictionaryReport instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReport 
			/// objects in the database space, and to find ReportsDictionaryReports by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsDictionaryReport objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence SelectReportsDictionaryReport(string path, BribeNia.DbFramework.Schema.ReportsDictionaryReport.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence sequence = new BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsDictionaryReport instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReport 
			/// objects in the database space, and to find ReportsDictionaryReports by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsDictionaryReport objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence SelectReportsDictionaryReport(string path) {
				return SelectReportsDictionaryReport(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsDictionaryReport instance specified by the ReportsDictionaryReportPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReport object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReport SelectSingleReportsDictionaryReport(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsDictionaryReport(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReport instance specified by the ReportsDictionaryReportPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReport object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReport SelectSingleReportsDictionaryReport(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportPath path, BribeNia.DbFramework.Schema.ReportsDictionaryReport.QueryRequest request) {
				// The caller's request is changed to one row.
				return SelectSingleReportsDictionaryReport(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReport instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReport object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReport SelectSingleReportsDictionaryReport(string path) {
				return SelectSingleReportsDictionaryReport(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReport instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReport object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReport object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReport SelectSingleReportsDictionaryReport(string path, BribeNia.DbFramework.Schema.ReportsDictionaryReport.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsDictionaryReport.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence sequence = new BribeNia.DbFramework.Schema.ReportsDictionaryReportSequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsDictionaryReportDictionary instances specified by the ReportsDictionaryReportDictionaryPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReportDictionary objects in the 
			/// database space, and to find ReportsDictionaryReportDictionarys by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsDictionaryReportDictionary objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence SelectReportsDictionaryReportDictionary(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportDictionaryPath path) {
				// A null typed path throws here.
				return SelectReportsDictionaryReportDictionary(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsDictionaryReportDictionary instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReportDictionary 
			/// objects in the database space, and to find ReportsDictionaryReportDictionarys by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsDictionaryReportDictionary objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence SelectReportsDictionaryReportDictionary(string path, BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence sequence = new BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsDictionaryReportDictionary instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsDictionaryReportDictionary 
			/// objects in the database space, and to find ReportsDictionaryReportDictionarys by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsDictionaryReportDictionary objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence SelectReportsDictionaryReportDictionary(string path) {
				return SelectReportsDictionaryReportDictionary(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsDictionaryReportDictionary instance specified by the ReportsDictionaryReportDictionaryPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReportDictionary object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportDictionaryArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary SelectSingleReportsDictionaryReportDictionary(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportDictionaryPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsDictionaryReportDictionary(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReportDictionary instance specified by the ReportsDictionaryReportDictionaryPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReportDictionary object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportDictionaryArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary SelectSingleReportsDictionaryReportDictionary(BribeNia.DbFramework.Schema.PathBuilder.ReportsDictionaryReportDictionaryPath path, BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1.
				return SelectSingleReportsDictionaryReportDictionary(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReportDictionary instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReportDictionary object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportDictionaryArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary SelectSingleReportsDictionaryReportDictionary(string path) {
				return SelectSingleReportsDictionaryReportDictionary(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsDictionaryReportDictionary instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsDictionaryReportDictionary object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsDictionaryReportDictionary object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsDictionaryReportDictionaryArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary SelectSingleReportsDictionaryReportDictionary(string path, BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionary.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence sequence = new BribeNia.DbFramework.Schema.ReportsDictionaryReportDictionarySequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsCodeGenStruc instances specified by the ReportsCodeGenStrucPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsCodeGenStruc objects in the 
			/// database space, and to find ReportsCodeGenStrucs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsCodeGenStruc objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence SelectReportsCodeGenStruc(BribeNia.DbFramework.Schema.PathBuilder.ReportsCodeGenStrucPath path) {
				// A null typed path throws here.
				return SelectReportsCodeGenStruc(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsCodeGenStruc instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsCodeGenStruc 
			/// objects in the database space, and to find ReportsCodeGenStrucs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsCodeGenStruc objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence SelectReportsCodeGenStruc(string path, BribeNia.DbFramework.Schema.ReportsCodeGenStruc.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence sequence = new BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsCodeGenStruc instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsCodeGenStruc 
			/// objects in the database space, and to find ReportsCodeGenStrucs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsCodeGenStruc objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence SelectReportsCodeGenStruc(string path) {
				return SelectReportsCodeGenStruc(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsCodeGenStruc instance specified by the ReportsCodeGenStrucPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsCodeGenStruc object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsCodeGenStrucArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStruc SelectSingleReportsCodeGenStruc(BribeNia.DbFramework.Schema.PathBuilder.ReportsCodeGenStrucPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsCodeGenStruc(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsCodeGenStruc instance specified by the ReportsCodeGenStrucPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsCodeGenStruc object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsCodeGenStrucArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStruc SelectSingleReportsCodeGenStruc(BribeNia.DbFramework.Schema.PathBuilder.ReportsCodeGenStrucPath path, BribeNia.DbFramework.Schema.ReportsCodeGenStruc.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1.
				return SelectSingleReportsCodeGenStruc(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsCodeGenStruc instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsCodeGenStruc object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsCodeGenStrucArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStruc SelectSingleReportsCodeGenStruc(string path) {
				return SelectSingleReportsCodeGenStruc(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsCodeGenStruc instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsCodeGenStruc object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsCodeGenStruc object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsCodeGenStrucArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsCodeGenStruc SelectSingleReportsCodeGenStruc(string path, BribeNia.DbFramework.Schema.ReportsCodeGenStruc.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsCodeGenStruc.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence sequence = new BribeNia.DbFramework.Schema.ReportsCodeGenStrucSequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsChanges instances specified by the ReportsChangesPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChanges objects in the 
			/// database space, and to find ReportsChangess by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsChanges objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesSequence SelectReportsChanges(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesPath path) {
				// A null typed path throws here.
				return SelectReportsChanges(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsChanges instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChanges 
			/// objects in the database space, and to find ReportsChangess by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsChanges objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesSequence SelectReportsChanges(string path, BribeNia.DbFramework.Schema.ReportsChanges.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsChangesSequence sequence = new BribeNia.DbFramework.Schema.ReportsChangesSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsChanges instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChanges 
			/// objects in the database space, and to find ReportsChangess by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsChanges objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesSequence SelectReportsChanges(string path) {
				return SelectReportsChanges(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsChanges instance specified by the ReportsChangesPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChanges object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsChanges SelectSingleReportsChanges(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsChanges(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsChanges instance specified by the ReportsChangesPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChanges object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsChanges SelectSingleReportsChanges(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesPath path, BribeNia.DbFramework.Schema.ReportsChanges.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1.
				return SelectSingleReportsChanges(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsChanges instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChanges object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsChanges SelectSingleReportsChanges(string path) {
				return SelectSingleReportsChanges(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsChanges instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChanges object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChanges object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsChanges SelectSingleReportsChanges(string path, BribeNia.DbFramework.Schema.ReportsChanges.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsChanges.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsChangesSequence sequence = new BribeNia.DbFramework.Schema.ReportsChangesSequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsChangesInput instances specified by the ReportsChangesInputPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChangesInput objects in the 
			/// database space, and to find ReportsChangesInputs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsChangesInput objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesInputSequence SelectReportsChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesInputPath path) {
				// A null typed path throws here.
				return SelectReportsChangesInput(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsChangesInput instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChangesInput 
			/// objects in the database space, and to find ReportsChangesInputs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsChangesInput objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesInputSequence SelectReportsChangesInput(string path, BribeNia.DbFramework.Schema.ReportsChangesInput.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsChangesInputSequence sequence = new BribeNia.DbFramework.Schema.ReportsChangesInputSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsChangesInput instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsChangesInput 
			/// objects in the database space, and to find ReportsChangesInputs by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsChangesInput objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsChangesInputSequence SelectReportsChangesInput(string path) {
				return SelectReportsChangesInput(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsChangesInput instance specified by the ReportsChangesInputPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChangesInput object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesInputArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsChangesInput SelectSingleReportsChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesInputPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsChangesInput(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsChangesInput instance specified by the ReportsChangesInputPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChangesInput object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesInputArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsChangesInput SelectSingleReportsChangesInput(BribeNia.DbFramework.Schema.PathBuilder.ReportsChangesInputPath path, BribeNia.DbFramework.Schema.ReportsChangesInput.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1.
				return SelectSingleReportsChangesInput(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsChangesInput instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChangesInput object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesInputArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsChangesInput SelectSingleReportsChangesInput(string path) {
				return SelectSingleReportsChangesInput(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsChangesInput instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsChangesInput object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsChangesInput object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsChangesInputArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsChangesInput SelectSingleReportsChangesInput(string path, BribeNia.DbFramework.Schema.ReportsChangesInput.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsChangesInput.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsChangesInputSequence sequence = new BribeNia.DbFramework.Schema.ReportsChangesInputSequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsAllScripts instances specified by the ReportsAllScriptsPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsAllScripts objects in the 
			/// database space, and to find ReportsAllScriptss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsAllScripts objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsAllScriptsSequence SelectReportsAllScripts(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllScriptsPath path) {
				// A null typed path throws here.
				return SelectReportsAllScripts(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsAllScripts instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsAllScripts 
			/// objects in the database space, and to find ReportsAllScriptss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsAllScripts objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsAllScriptsSequence SelectReportsAllScripts(string path, BribeNia.DbFramework.Schema.ReportsAllScripts.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsAllScriptsSequence sequence = new BribeNia.DbFramework.Schema.ReportsAllScriptsSequence(dataSource);
				return sequence;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsAllScripts instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsAllScripts 
			/// objects in the database space, and to find ReportsAllScriptss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsAllScripts objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsAllScriptsSequence SelectReportsAllScripts(string path) {
				return SelectReportsAllScripts(path, null);
			}
			
			

			/// <summary>
			/// Select a Single ReportsAllScripts instance specified by the ReportsAllScriptsPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsAllScripts object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsAllScriptsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsAllScripts SelectSingleReportsAllScripts(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllScriptsPath path) {
				// A fresh one-row request is used.
				return SelectSingleReportsAllScripts(path.path, null) ;
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsAllScripts instance specified by the ReportsAllScriptsPath argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsAllScripts object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsAllScriptsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsAllScripts SelectSingleReportsAllScripts(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllScriptsPath path, BribeNia.DbFramework.Schema.ReportsAllScripts.QueryRequest request) {
				// The caller's request has RowsToReturn forced to 1.
				return SelectSingleReportsAllScripts(path.path,request) ;
			}
			
			
			/// <summary>
			/// Select a Single ReportsAllScripts instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsAllScripts object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsAllScriptsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			public BribeNia.DbFramework.Schema.ReportsAllScripts SelectSingleReportsAllScripts(string path) {
				return SelectSingleReportsAllScripts(path, null);
			}
			
			
			
			/// <summary>
			/// Select a Single ReportsAllScripts instance specified by the <paramref name="path"/> argument. Returns null if no match is found.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllScripts object and are certain there will be at most one match found for the specified <paramref name="path"/>.
			/// Specifically use this query to quickly read an ReportsAllScripts object by primary key from the database.
			/// If you think more than one result might match, use SelectReportsAllScriptsArray() instead.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request"> Request for query results</param>
			public BribeNia.DbFramework.Schema.ReportsAllScripts SelectSingleReportsAllScripts(string path, BribeNia.DbFramework.Schema.ReportsAllScripts.QueryRequest request)
	        {		
				// Initialize for failure condition.
				//
				if (request == null) request = new BribeNia.DbFramework.Schema.ReportsAllScripts.QueryRequest();
				
				// Only request one row.
				//
				request.RowsToReturn = 1;
				// Opens a new session per call and uses a one-row request.
				ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ReportsAllScriptsSequence sequence = new BribeNia.DbFramework.Schema.ReportsAllScriptsSequence(dataSource);
				if (sequence.Count == 0) {
					// No match returns null.
					return null;
				}
				// Only reached with a nonzero Count; index 1 is returned.
				return sequence[1];
			}

			/// <summary>
			/// Select a Sequence of ReportsAllFields instances specified by the ReportsAllFieldsPath argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllFields object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the query parameters specified by the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsAllFields objects in the 
			/// database space, and to find ReportsAllFieldss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <returns>A typed List of ReportsAllFields objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsAllFieldsSequence SelectReportsAllFields(BribeNia.DbFramework.Schema.PathBuilder.ReportsAllFieldsPath path) {
				// A null typed path throws here.
				return SelectReportsAllFields(path.path) ;
			}
			
			/// <summary>
			/// Select a Sequence of ReportsAllFields instances specified by the <paramref name="path"/> argument.
			/// </summary>
			/// <remarks>
			/// Use this query when you want to retrieve an ReportsAllFields object and do not know if there will be one or many, or if there will be no instances at all that 
			/// match the <paramref name="path"/> argument. Specifically use this query to repeatedly re-read ReportsAllFields 
			/// objects in the database space, and to find ReportsAllFieldss by a non-unique index.
			/// </remarks>
			/// <param name="path">Query Path used to select appropriate data.</param>
			/// <param name="request">Request containing options for a specific query.</param>
			/// <returns>A typed List of ReportsAllFields objects that match the provided Path.</returns>
			public BribeNia.DbFramework.Schema.ReportsAllFieldsSequence SelectReportsAllFields(string path, BribeNia.DbFramework.Schema.ReportsAllFields.QueryRequest request)
	        {		
				// A null request becomes a default QueryRequestDetails; a given request is passed
				// unchanged.
				global::ZenriNex.IDataSource dataSource = host.RunSnapshotQuery(qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request == null?new global::ZenriNex.QuerySource.QueryRequestDetails():request);
				BribeNia.DbFramework.Schema.ReportsAllFieldsSequence sequence = new BribeNia.DbFramework.Schema.ReportsAllFieldsSequence(dataSource);
				return sequence;
			}
		}
	}
}
#pragma warning restore 1591
