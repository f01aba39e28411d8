/*
 * Runs path-based snapshot queries against the host and returns the results as typed records:
 * string-table folders and their string lists, code modules with their script-function, history,
 * function and .NET configuration records, and dropdown lists with their members and generation
 * scripts. Every record kind follows the same chain. A PathBuilder overload unwraps path.path, a
 * string-only overload supplies a null request, and the full overload opens a session through qeh,
 * compiles the path with CPathExpression.Compile, calls host.RunSnapshotQuery and wraps the
 * returned IDataSource in the kind's Sequence type. Select methods return that whole sequence.
 * SelectSingle methods first force RowsToReturn to 1, then return the first row or null. Each call
 * opens its own session and compiles its path again, so calls need no set order and share only the
 * host and qeh fields.
 */
#pragma warning disable 1591

using System.Windows.Threading;
using ZenriNex;



namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// Looks up at most one ModelStringTableFolder. A null request is replaced by a new
			/// kind-specific QueryRequest so that RowsToReturn can be set on it. A request passed
			/// in by the caller is changed in place and still holds RowsToReturn = 1 after the call
			/// returns.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolder SelectSingleModelStringTableFolder(string path, BribeNia.DbFramework.Schema.ModelStringTableFolder.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.ModelStringTableFolder.QueryRequest();
				}
				// Asks for a single row because only the first row is handed back below. This
				// overwrites any RowsToReturn value the caller had set on the request object.
				request.RowsToReturn = 1;
				// A new session is started and the path is compiled again on every call. Nothing
				// is cached, so repeated lookups of the same path repeat both the compile and the
				// query.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				// The typed sequence reads its rows through ds; its Count and indexer are all this
				// method uses.
				BribeNia.DbFramework.Schema.ModelStringTableFolderSequence r = new BribeNia.DbFramework.Schema.ModelStringTableFolderSequence(ds);
				// A query with no match returns null instead of throwing, so callers must check
				// the result for null.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// Index 1 is read as the first row. The Count check above ensures the indexer
					// is reached only when at least one row came back.
					return r[1];
				}
			}

			/// <summary>
			/// Passes path.path to the string-only overload, so this form always runs with a null
			/// request and therefore with default query details.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence SelectModelStringTableFolderStringList(BribeNia.DbFramework.Schema.PathBuilder.ModelStringTableFolderStringListPath path)
			{
				return this.SelectModelStringTableFolderStringList(path.path);
			}

			/// <summary>
			/// Returns every row that the path matches. A null request is replaced by a plain
			/// ZenriNex.QuerySource.QueryRequestDetails, not the kind-specific QueryRequest, so
			/// this method sets no options and no row limit of its own. A non-null request is
			/// passed through untouched.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence SelectModelStringTableFolderStringList(string path, BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The new sequence is returned even when no rows match, so this method's result is
				// never null and may have Count 0.
				BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence r = new BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence(ds);
				return r;
			}

			/// <summary>
			/// Overload for callers that need no query options. It forwards null, which the
			/// overload above replaces with default details.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence SelectModelStringTableFolderStringList(string path)
			{
				return this.SelectModelStringTableFolderStringList(path, null);
			}

			/// <summary>
			/// Single-row PathBuilder form. It goes straight to the string/request overload with
			/// null rather than through the string-only overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringList SelectSingleModelStringTableFolderStringList(BribeNia.DbFramework.Schema.PathBuilder.ModelStringTableFolderStringListPath path)
			{
				return this.SelectSingleModelStringTableFolderStringList(path.path, null);
			}

			/// <summary>
			/// The caller's request reaches the overload below, where its RowsToReturn is set to 1
			/// before the query runs.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringList SelectSingleModelStringTableFolderStringList(BribeNia.DbFramework.Schema.PathBuilder.ModelStringTableFolderStringListPath path, BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.QueryRequest request)
			{
				return this.SelectSingleModelStringTableFolderStringList(path.path, request);
			}

			/// <summary>
			/// String form with no options. The overload below creates a fresh request and limits
			/// it to one row.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringList SelectSingleModelStringTableFolderStringList(string path)
			{
				return this.SelectSingleModelStringTableFolderStringList(path, null);
			}

			/// <summary>
			/// Uses the same one-row pattern as the folder lookup for string-list records. If the
			/// path matches several rows, only r[1] is ever returned, and no match gives null.
			/// </summary>
			public BribeNia.DbFramework.Schema.ModelStringTableFolderStringList SelectSingleModelStringTableFolderStringList(string path, BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.ModelStringTableFolderStringList.QueryRequest();
				}
				// The limit is written after the null check, so it applies both to the fresh
				// request and to the caller's own object.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence r = new BribeNia.DbFramework.Schema.ModelStringTableFolderStringListSequence(ds);
				// Count 0 means no string-list row matched the path.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// With RowsToReturn = 1 and Count 1, r[1] is the only row held.
					return r[1];
				}
			}

			/// <summary>
			/// Code-module lookups begin here and repeat the same overload chain. This PathBuilder
			/// form goes through the string-only overload with a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleSequence SelectCodeModule(BribeNia.DbFramework.Schema.PathBuilder.CodeModulePath path)
			{
				return this.SelectCodeModule(path.path);
			}

			/// <summary>
			/// Runs the compiled path as a snapshot query and wraps the rows as code modules. A
			/// null request becomes default QueryRequestDetails with no row limit.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleSequence SelectCodeModule(string path, BribeNia.DbFramework.Schema.CodeModule.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Construction does not filter rows: the sequence holds whatever the data source
				// returned.
				BribeNia.DbFramework.Schema.CodeModuleSequence r = new BribeNia.DbFramework.Schema.CodeModuleSequence(ds);
				return r;
			}

			/// <summary>
			/// Forwards null so that the default details are used.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleSequence SelectCodeModule(string path)
			{
				return this.SelectCodeModule(path, null);
			}

			/// <summary>
			/// Unwraps the built path and passes a null request, which the full overload turns into
			/// a one-row request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModule SelectSingleCodeModule(BribeNia.DbFramework.Schema.PathBuilder.CodeModulePath path)
			{
				return this.SelectSingleCodeModule(path.path, null);
			}

			/// <summary>
			/// Keeps the caller's request, but the full overload still sets its RowsToReturn to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModule SelectSingleCodeModule(BribeNia.DbFramework.Schema.PathBuilder.CodeModulePath path, BribeNia.DbFramework.Schema.CodeModule.QueryRequest request)
			{
				return this.SelectSingleCodeModule(path.path, request);
			}

			/// <summary>
			/// Short form of the single code-module lookup, with no options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModule SelectSingleCodeModule(string path)
			{
				return this.SelectSingleCodeModule(path, null);
			}

			/// <summary>
			/// Returns the first matching code module, or null when the path matches nothing.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModule SelectSingleCodeModule(string path, BribeNia.DbFramework.Schema.CodeModule.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModule.QueryRequest();
				}
				// The one-row limit is applied after any defaulting, so a null request and a
				// supplied one are both capped the same way.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleSequence r = new BribeNia.DbFramework.Schema.CodeModuleSequence(ds);
				// An empty sequence is the no-match case, and it is reported as null.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// First row of the capped result.
					return r[1];
				}
			}

			/// <summary>
			/// Script-function records of a code module. The PathBuilder form forwards path.path to
			/// the string-only overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence SelectCodeModuleDbfScriptFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsPath path)
			{
				return this.SelectCodeModuleDbfScriptFunctions(path.path);
			}

			/// <summary>
			/// A null request is swapped for QueryRequestDetails here, while the single-row
			/// overloads create a typed QueryRequest. Any option that exists only on the typed
			/// request is therefore unset on this path.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence SelectCodeModuleDbfScriptFunctions(string path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Wraps the snapshot result. Its rows are read through ds, and this method does no
				// copying of its own.
				BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence r = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence(ds);
				return r;
			}

			/// <summary>
			/// No-options variant that passes null.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence SelectCodeModuleDbfScriptFunctions(string path)
			{
				return this.SelectCodeModuleDbfScriptFunctions(path, null);
			}

			/// <summary>
			/// Single-record PathBuilder form that passes null as the request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions SelectSingleCodeModuleDbfScriptFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsPath path)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctions(path.path, null);
			}

			/// <summary>
			/// Passes the caller's request on. It will carry RowsToReturn = 1 once the lookup
			/// returns.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions SelectSingleCodeModuleDbfScriptFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsPath path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.QueryRequest request)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctions(path.path, request);
			}

			/// <summary>
			/// Shortcut that uses a default one-row request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions SelectSingleCodeModuleDbfScriptFunctions(string path)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctions(path, null);
			}

			/// <summary>
			/// Fetches one script-function record. The request is defaulted, then capped at one
			/// row, then run.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions SelectSingleCodeModuleDbfScriptFunctions(string path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions.QueryRequest();
				}
				// The cap is set even when the caller asked for more rows.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence r = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsSequence(ds);
				// Returns null when no record matches.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// Takes the row at index 1.
					return r[1];
				}
			}

			/// <summary>
			/// History records for code-module script functions. This overload unwraps the
			/// PathBuilder path and takes the string-only route.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence SelectCodeModuleDbfScriptFunctionsHistory(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath path)
			{
				return this.SelectCodeModuleDbfScriptFunctionsHistory(path.path);
			}

			/// <summary>
			/// Full multi-row history query. A null request falls back to plain
			/// QueryRequestDetails, and a given request is used as is.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence SelectCodeModuleDbfScriptFunctionsHistory(string path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The resulting history sequence can be empty but is never null.
				BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence r = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence(ds);
				return r;
			}

			/// <summary>
			/// Forwards null for default query details.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence SelectCodeModuleDbfScriptFunctionsHistory(string path)
			{
				return this.SelectCodeModuleDbfScriptFunctionsHistory(path, null);
			}

			/// <summary>
			/// One history record by built path, with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory SelectSingleCodeModuleDbfScriptFunctionsHistory(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath path)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctionsHistory(path.path, null);
			}

			/// <summary>
			/// Built path plus caller options. RowsToReturn on those options is overwritten with 1
			/// by the next overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory SelectSingleCodeModuleDbfScriptFunctionsHistory(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleDbfScriptFunctionsHistoryPath path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.QueryRequest request)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctionsHistory(path.path, request);
			}

			/// <summary>
			/// String path, default options, one record.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory SelectSingleCodeModuleDbfScriptFunctionsHistory(string path)
			{
				return this.SelectSingleCodeModuleDbfScriptFunctionsHistory(path, null);
			}

			/// <summary>
			/// Same steps as the other single lookups, applied to history records. For a path
			/// matching two history rows, the result is r[1] only.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory SelectSingleCodeModuleDbfScriptFunctionsHistory(string path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistory.QueryRequest();
				}
				// Placed before the query runs so that the limit takes effect for this snapshot.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence r = new BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctionsHistorySequence(ds);
				// No history rows gives null.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// First history row.
					return r[1];
				}
			}

			/// <summary>
			/// Function records of a code module. The PathBuilder overload unwraps to the
			/// string-only form.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionSequence SelectCodeModuleFunction(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath path)
			{
				return this.SelectCodeModuleFunction(path.path);
			}

			/// <summary>
			/// Returns all function records the path selects. A null request is replaced by
			/// QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionSequence SelectCodeModuleFunction(string path, BribeNia.DbFramework.Schema.CodeModuleFunction.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// A new sequence object is built around ds on every call.
				BribeNia.DbFramework.Schema.CodeModuleFunctionSequence r = new BribeNia.DbFramework.Schema.CodeModuleFunctionSequence(ds);
				return r;
			}

			/// <summary>
			/// Null request, so default details are used.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionSequence SelectCodeModuleFunction(string path)
			{
				return this.SelectCodeModuleFunction(path, null);
			}

			/// <summary>
			/// Built path and null request, which becomes a fresh one-row request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunction SelectSingleCodeModuleFunction(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath path)
			{
				return this.SelectSingleCodeModuleFunction(path.path, null);
			}

			/// <summary>
			/// The caller's request is reused and capped at one row.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunction SelectSingleCodeModuleFunction(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionPath path, BribeNia.DbFramework.Schema.CodeModuleFunction.QueryRequest request)
			{
				return this.SelectSingleCodeModuleFunction(path.path, request);
			}

			/// <summary>
			/// String path with no options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunction SelectSingleCodeModuleFunction(string path)
			{
				return this.SelectSingleCodeModuleFunction(path, null);
			}

			/// <summary>
			/// Looks up a single function record. A null request is created anew, otherwise the
			/// caller's object is changed in place.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunction SelectSingleCodeModuleFunction(string path, BribeNia.DbFramework.Schema.CodeModuleFunction.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModuleFunction.QueryRequest();
				}
				// Ensures only one row is requested, matching the single value returned.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleFunctionSequence r = new BribeNia.DbFramework.Schema.CodeModuleFunctionSequence(ds);
				// No matching function record gives null.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// First row of the one-row result.
					return r[1];
				}
			}

			/// <summary>
			/// .NET configuration records of a code-module function. The PathBuilder form unwraps
			/// and forwards.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence SelectCodeModuleFunctionDotNetConfiguration(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionDotNetConfigurationPath path)
			{
				return this.SelectCodeModuleFunctionDotNetConfiguration(path.path);
			}

			/// <summary>
			/// Multi-row query for configuration records. The request defaults to plain details
			/// when null.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence SelectCodeModuleFunctionDotNetConfiguration(string path, BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Wraps the snapshot data as configuration records.
				BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence r = new BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence(ds);
				return r;
			}

			/// <summary>
			/// Forwards null so that default details apply.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence SelectCodeModuleFunctionDotNetConfiguration(string path)
			{
				return this.SelectCodeModuleFunctionDotNetConfiguration(path, null);
			}

			/// <summary>
			/// Single configuration record from a built path, with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration SelectSingleCodeModuleFunctionDotNetConfiguration(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionDotNetConfigurationPath path)
			{
				return this.SelectSingleCodeModuleFunctionDotNetConfiguration(path.path, null);
			}

			/// <summary>
			/// Keeps the caller's options, whose RowsToReturn the next overload sets to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration SelectSingleCodeModuleFunctionDotNetConfiguration(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleFunctionDotNetConfigurationPath path, BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration.QueryRequest request)
			{
				return this.SelectSingleCodeModuleFunctionDotNetConfiguration(path.path, request);
			}

			/// <summary>
			/// String path with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration SelectSingleCodeModuleFunctionDotNetConfiguration(string path)
			{
				return this.SelectSingleCodeModuleFunctionDotNetConfiguration(path, null);
			}

			/// <summary>
			/// Returns one configuration record, or null when none matches.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration SelectSingleCodeModuleFunctionDotNetConfiguration(string path, BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfiguration.QueryRequest();
				}
				// Overwrites the row count, so a caller value such as 50 becomes 1.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence r = new BribeNia.DbFramework.Schema.CodeModuleFunctionDotNetConfigurationSequence(ds);
				// An empty result is mapped to null.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// Only row returned.
					return r[1];
				}
			}

			/// <summary>
			/// Script-engine function records of a code module. The PathBuilder form takes the
			/// string-only route.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence SelectCodeModuleScriptEngineFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleScriptEngineFunctionsPath path)
			{
				return this.SelectCodeModuleScriptEngineFunctions(path.path);
			}

			/// <summary>
			/// Runs the path query and returns every matching script-engine function record. A null
			/// request becomes plain details.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence SelectCodeModuleScriptEngineFunctions(string path, BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The sequence is returned as built, with no Count check, so it may be empty.
				BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence r = new BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence(ds);
				return r;
			}

			/// <summary>
			/// No-options overload that passes null.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence SelectCodeModuleScriptEngineFunctions(string path)
			{
				return this.SelectCodeModuleScriptEngineFunctions(path, null);
			}

			/// <summary>
			/// Single record from a built path, with a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions SelectSingleCodeModuleScriptEngineFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleScriptEngineFunctionsPath path)
			{
				return this.SelectSingleCodeModuleScriptEngineFunctions(path.path, null);
			}

			/// <summary>
			/// The caller's request is passed on and is capped at one row downstream.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions SelectSingleCodeModuleScriptEngineFunctions(BribeNia.DbFramework.Schema.PathBuilder.CodeModuleScriptEngineFunctionsPath path, BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions.QueryRequest request)
			{
				return this.SelectSingleCodeModuleScriptEngineFunctions(path.path, request);
			}

			/// <summary>
			/// String path with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions SelectSingleCodeModuleScriptEngineFunctions(string path)
			{
				return this.SelectSingleCodeModuleScriptEngineFunctions(path, null);
			}

			/// <summary>
			/// Defaults the request, caps it at one row, runs the query, and then returns the first
			/// row or null.
			/// </summary>
			public BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions SelectSingleCodeModuleScriptEngineFunctions(string path, BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctions.QueryRequest();
				}
				// The cap is applied before RunSnapshotQuery, so the query itself is limited.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence r = new BribeNia.DbFramework.Schema.CodeModuleScriptEngineFunctionsSequence(ds);
				// Zero rows gives a null result.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// Row at index 1, the first.
					return r[1];
				}
			}

			/// <summary>
			/// Dropdown-list lookups follow the same chain. This PathBuilder form unwraps path.path
			/// and uses the string-only overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListSequence SelectDropdownList(BribeNia.DbFramework.Schema.PathBuilder.DropdownListPath path)
			{
				return this.SelectDropdownList(path.path);
			}

			/// <summary>
			/// Returns all dropdown lists the path matches. A null request is replaced with
			/// QueryRequestDetails that carry no row limit.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListSequence SelectDropdownList(string path, BribeNia.DbFramework.Schema.DropdownList.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Typed wrapper over the snapshot rows.
				BribeNia.DbFramework.Schema.DropdownListSequence r = new BribeNia.DbFramework.Schema.DropdownListSequence(ds);
				return r;
			}

			/// <summary>
			/// Passes null for default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListSequence SelectDropdownList(string path)
			{
				return this.SelectDropdownList(path, null);
			}

			/// <summary>
			/// One dropdown list by built path, with a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownList SelectSingleDropdownList(BribeNia.DbFramework.Schema.PathBuilder.DropdownListPath path)
			{
				return this.SelectSingleDropdownList(path.path, null);
			}

			/// <summary>
			/// The caller's request goes through and has RowsToReturn forced to 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownList SelectSingleDropdownList(BribeNia.DbFramework.Schema.PathBuilder.DropdownListPath path, BribeNia.DbFramework.Schema.DropdownList.QueryRequest request)
			{
				return this.SelectSingleDropdownList(path.path, request);
			}

			/// <summary>
			/// String form with no options.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownList SelectSingleDropdownList(string path)
			{
				return this.SelectSingleDropdownList(path, null);
			}

			/// <summary>
			/// Returns the first dropdown list the path matches, or null. The request is changed in
			/// place when one is given.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownList SelectSingleDropdownList(string path, BribeNia.DbFramework.Schema.DropdownList.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.DropdownList.QueryRequest();
				}
				// A single row is all this method can return, so only one is requested.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.DropdownListSequence r = new BribeNia.DbFramework.Schema.DropdownListSequence(ds);
				// No dropdown list matched.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// First matching dropdown list.
					return r[1];
				}
			}

			/// <summary>
			/// Member records of dropdown lists. This form unwraps the PathBuilder path and takes
			/// the string-only route.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembersSequence SelectDropdownListMembers(BribeNia.DbFramework.Schema.PathBuilder.DropdownListMembersPath path)
			{
				return this.SelectDropdownListMembers(path.path);
			}

			/// <summary>
			/// Multi-row member query. A null request becomes default details, and a given request
			/// passes through unchanged.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembersSequence SelectDropdownListMembers(string path, BribeNia.DbFramework.Schema.DropdownListMembers.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// Wraps the member rows, and the sequence may hold zero of them.
				BribeNia.DbFramework.Schema.DropdownListMembersSequence r = new BribeNia.DbFramework.Schema.DropdownListMembersSequence(ds);
				return r;
			}

			/// <summary>
			/// Forwards null so that default details are used.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembersSequence SelectDropdownListMembers(string path)
			{
				return this.SelectDropdownListMembers(path, null);
			}

			/// <summary>
			/// Single member record by built path, with a null request.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembers SelectSingleDropdownListMembers(BribeNia.DbFramework.Schema.PathBuilder.DropdownListMembersPath path)
			{
				return this.SelectSingleDropdownListMembers(path.path, null);
			}

			/// <summary>
			/// The caller's options are kept apart from RowsToReturn, which becomes 1.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembers SelectSingleDropdownListMembers(BribeNia.DbFramework.Schema.PathBuilder.DropdownListMembersPath path, BribeNia.DbFramework.Schema.DropdownListMembers.QueryRequest request)
			{
				return this.SelectSingleDropdownListMembers(path.path, request);
			}

			/// <summary>
			/// String path with default options.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembers SelectSingleDropdownListMembers(string path)
			{
				return this.SelectSingleDropdownListMembers(path, null);
			}

			/// <summary>
			/// Fetches one member record. A null request gets a new typed request, and either
			/// request is capped at one row.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListMembers SelectSingleDropdownListMembers(string path, BribeNia.DbFramework.Schema.DropdownListMembers.QueryRequest request)
			{
				if (request == null)
				{
					request = new BribeNia.DbFramework.Schema.DropdownListMembers.QueryRequest();
				}
				// Replaces any earlier row count on the request.
				request.RowsToReturn = 1;
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.DropdownListMembersSequence r = new BribeNia.DbFramework.Schema.DropdownListMembersSequence(ds);
				// Returns null when no member row matches.
				if (r.Count == 0)
				{
					return null;
				}
				else
				{
					// First member row.
					return r[1];
				}
			}

			/// <summary>
			/// Generation-script records of dropdown lists. The PathBuilder form unwraps to the
			/// string-only overload.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScriptSequence SelectDropdownListGenerationScript(BribeNia.DbFramework.Schema.PathBuilder.DropdownListGenerationScriptPath path)
			{
				return this.SelectDropdownListGenerationScript(path.path);
			}

			/// <summary>
			/// Returns every generation-script record for the path. A null request falls back to
			/// plain QueryRequestDetails.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScriptSequence SelectDropdownListGenerationScript(string path, BribeNia.DbFramework.Schema.DropdownListGenerationScript.QueryRequest request)
			{
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(),
				            CPathExpression.Compile(path), request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request);
				// The sequence is built around ds and returned even when it is empty.
				BribeNia.DbFramework.Schema.DropdownListGenerationScriptSequence r = new BribeNia.DbFramework.Schema.DropdownListGenerationScriptSequence(ds);
				return r;
			}

			/// <summary>
			/// Null request, so default details are used.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScriptSequence SelectDropdownListGenerationScript(string path)
			{
				return this.SelectDropdownListGenerationScript(path, null);
			}

			/// <summary>
			/// Single generation-script lookup by built path, passing null as the request.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScript SelectSingleDropdownListGenerationScript(BribeNia.DbFramework.Schema.PathBuilder.DropdownListGenerationScriptPath path)
			{
				return this.SelectSingleDropdownListGenerationScript(path.path, null);
			}

			/// <summary>
			/// Passes the caller's request along with the unwrapped path.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScript SelectSingleDropdownListGenerationScript(BribeNia.DbFramework.Schema.PathBuilder.DropdownListGenerationScriptPath path, BribeNia.DbFramework.Schema.DropdownListGenerationScript.QueryRequest request)
			{
				return this.SelectSingleDropdownListGenerationScript(path.path, request);
			}

			/// <summary>
			/// String path with no options, forwarding null as the request.
			/// </summary>
			public BribeNia.DbFramework.Schema.DropdownListGenerationScript SelectSingleDropdownListGenerationScript(string path)
			{
				return this.SelectSingleDropdownListGenerationScript(path, null);
			}
		}
	}

}
