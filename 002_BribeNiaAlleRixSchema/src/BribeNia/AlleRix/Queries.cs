/*
 * Wraps a host-resolved SQL adapter in typed read and write calls, one group of methods per schema
 * entity. Building Queries builds SqlDatabaseClass, which looks up "SqlAdapter" on the host and
 * throws at once if it is missing, so every later call can rely on qeh being set. Select methods
 * compile a path string with CPathExpression.Compile, run it through host.RunSnapshotQuery on a
 * new session from qeh, and wrap the returned data source in the entity's sequence type;
 * SelectSingle variants first force RowsToReturn to 1 and map an empty result to null. Insert,
 * Update and Delete each open their own session, pass only cfg[0] as options, and rethrow the
 * first warning's exception when the action reports failure.
 */
using ZenriNex;
using BribeNia.AlleRix.Schema;

namespace BribeNia.AlleRix {
	/// <summary>
	/// Entry object that ties a host to one SqlDatabaseClass; because the nested constructor
	/// resolves the adapter eagerly, creating Queries against a host without "SqlAdapter" throws
	/// ApplicationException and no instance is returned.
	/// </summary>
	[CeliumGenerated]
	public class Queries
	{
		IQueryEngineHost host;
		/// <summary>
		/// Public field assigned once in the constructor; it is the only path from a Queries object
		/// to the select, insert, update and delete methods, and since it is a field rather than a
		/// read-only property, outside code can overwrite it.
		/// </summary>
		public SqlDatabaseClass SqlDatabase;

		/// <summary>
		/// The nested object is built from the same host in the constructor, so any failure to
		/// resolve the adapter surfaces here rather than on the first query.
		/// </summary>
		public Queries(IQueryEngineHost host)
		{
			this.host = host;
			// Construction order matters: host is stored first, then SqlDatabase is created; if
			// SqlDatabaseClass throws, the partially built Queries is discarded.
			SqlDatabase = new SqlDatabaseClass(host);
		}

		/// <summary>
		/// Holds the adapter and one session opened at startup. Every select, insert, update and
		/// delete below calls qeh.StartSession() again per call instead of reusing sess, so two
		/// calls never share session state through this object, and the only shared state is the
		/// adapter itself.
		/// </summary>
		[CeliumGenerated]
		public class SqlDatabaseClass
		{
			/// <summary>
			/// Needed by every select method, which runs its query through host.RunSnapshotQuery
			/// rather than through the adapter directly.
			/// </summary>
			IQueryEngineHost host;
			/// <summary>
			/// Starts as null but the constructor either assigns a non-null adapter or throws, so
			/// no method can see it null afterwards.
			/// </summary>
			IQuerySourceSession qeh = null;
			/// <summary>
			/// Opened once in the constructor and returned by GetQuerySession; the query and action
			/// methods in this class open their own sessions and do not touch it.
			/// </summary>
			QuerySource sess = null;

			/// <summary>
			/// Fails fast: the adapter lookup and the first session both happen here, before any
			/// public method can be called.
			/// </summary>
			public SqlDatabaseClass(IQueryEngineHost host)
			{
				this.host = host;
				// The as cast gives null both when Resolve returns null and when it returns an
				// object that does not implement IQuerySourceSession, so either case reaches the
				// same throw with the same message.
				qeh = host.Resolve("SqlAdapter") as IQuerySourceSession;
				if (qeh == null)
					throw new System.ApplicationException("SqlDatabase could not be initialized: SqlAdapter is not available");
				// Runs only after the null check, so StartSession is never invoked on a missing
				// adapter.
				sess = qeh.StartSession();
			}

			/// <summary>
			/// Hands out the startup session, the same instance on every call; separate callers who
			/// use it therefore share that one session, unlike the per-call sessions used inside
			/// this class.
			/// </summary>
			public QuerySource GetQuerySession() { return sess; }

			/// <summary>
			/// Unwraps the typed path to its raw string and goes to the one-argument string
			/// overload, which in turn passes a null request, so default request details apply.
			/// </summary>
			public _TestSequence Select_Test(Schema.PathBuilder._TestPath path) { return Select_Test(path.path); }
			public _TestSequence Select_Test(string path, Schema._Test.QueryRequest request)
			{
				// A null request is replaced by a blank QuerySource.QueryRequestDetails; a
				// non-null one is explicitly cast to that type. The path is compiled anew on every
				// call, and a fresh session from qeh is handed to the host for this single query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// The sequence is built over the data source whatever it holds; no count check is
				// made, so an empty result still yields a non-null _TestSequence.
				_TestSequence ret = new _TestSequence(dat);
				return ret;
			}
			/// <summary>
			/// Equivalent to passing null as the request, which leads to the blank
			/// QueryRequestDetails path above.
			/// </summary>
			public _TestSequence Select_Test(string path) { return Select_Test(path, null); }
			/// <summary>
			/// Typed-path entry for a single row; it passes a null request, so the four-argument
			/// overload will create its own.
			/// </summary>
			public _Test SelectSingle_Test(Schema.PathBuilder._TestPath path) { return SelectSingle_Test(path.path, null); }
			/// <summary>
			/// Lets a typed path carry a custom request; that request object is still modified by
			/// the string overload it forwards to.
			/// </summary>
			public _Test SelectSingle_Test(Schema.PathBuilder._TestPath path, Schema._Test.QueryRequest request) {return SelectSingle_Test(path.path,request);}
			/// <summary>
			/// String-path entry with no request; the called overload creates one so RowsToReturn
			/// can be set on it.
			/// </summary>
			public _Test SelectSingle_Test(string path) {return SelectSingle_Test(path,null);}
			/// <summary>
			/// All three other SelectSingle_Test overloads end here, so limit handling and the
			/// empty-result rule live in one place.
			/// </summary>
			public _Test SelectSingle_Test(string path, Schema._Test.QueryRequest request)
			{
				// A schema-level _Test.QueryRequest is created rather than a bare
				// QueryRequestDetails because RowsToReturn has to be set on it before the cast
				// below.
				if (request == null)
					request = new Schema._Test.QueryRequest();

				// Writes into the caller's request when one was passed, so the change outlives
				// this call; for example, a request built with RowsToReturn 50 and reused for a
				// later Select_Test would then ask for 1 row.
				request.RowsToReturn = 1;
				// Unlike the multi-row overload, no null check is needed here because request has
				// been made non-null above.
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestSequence(dat);
				
				// An empty result returns null rather than throwing, so callers must null-check
				// the single-row result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Typed path for _TestTest2 rows, forwarded as its raw string with no request.
			/// </summary>
			public _TestTest2Sequence Select_TestTest2(Schema.PathBuilder._TestTest2Path path) { return Select_TestTest2(path.path); }
			public _TestTest2Sequence Select_TestTest2(string path, Schema._TestTest2.QueryRequest request)
			{
				// Same pattern as the other multi-row selects: blank details for a null request,
				// otherwise the cast _TestTest2.QueryRequest, on a session opened just for this
				// query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without inspecting the count; callers get an empty sequence, not null,
				// when nothing matches.
				_TestTest2Sequence ret = new _TestTest2Sequence(dat);
				return ret;
			}
			/// <summary>
			/// Shortcut that supplies a null request.
			/// </summary>
			public _TestTest2Sequence Select_TestTest2(string path) { return Select_TestTest2(path, null); }
			public _TestTest2 SelectSingle_TestTest2(Schema.PathBuilder._TestTest2Path path) { return SelectSingle_TestTest2(path.path, null); }
			public _TestTest2 SelectSingle_TestTest2(Schema.PathBuilder._TestTest2Path path, Schema._TestTest2.QueryRequest request) {return SelectSingle_TestTest2(path.path,request);}
			public _TestTest2 SelectSingle_TestTest2(string path) {return SelectSingle_TestTest2(path,null);}
			/// <summary>
			/// Trace for SelectSingle_TestTest2(p) with no request: a new _TestTest2.QueryRequest
			/// is made, RowsToReturn set to 1, the query runs, and either null or an element of the
			/// one-row sequence comes back.
			/// </summary>
			public _TestTest2 SelectSingle_TestTest2(string path, Schema._TestTest2.QueryRequest request)
			{
				if (request == null)
					request = new Schema._TestTest2.QueryRequest();

				// Mutates the caller's request object if one was supplied; reuse of that request
				// for a multi-row select keeps the limit of 1.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestTest2Sequence(dat);
				
				// The zero-count check turns "no match" into a null return instead of an
				// exception.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Typed _TestTest2Tags path reduced to its string; request details default.
			/// </summary>
			public _TestTest2TagsSequence Select_TestTest2Tags(Schema.PathBuilder._TestTest2TagsPath path) { return Select_TestTest2Tags(path.path); }
			public _TestTest2TagsSequence Select_TestTest2Tags(string path, Schema._TestTest2Tags.QueryRequest request)
			{
				// Compiles the path on each call and runs it on a fresh adapter session; a
				// supplied request is converted by an explicit cast to QueryRequestDetails.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Wraps whatever data source the host returned; an empty result is an empty
				// _TestTest2TagsSequence.
				_TestTest2TagsSequence ret = new _TestTest2TagsSequence(dat);
				return ret;
			}
			public _TestTest2TagsSequence Select_TestTest2Tags(string path) { return Select_TestTest2Tags(path, null); }
			public _TestTest2Tags SelectSingle_TestTest2Tags(Schema.PathBuilder._TestTest2TagsPath path) { return SelectSingle_TestTest2Tags(path.path, null); }
			public _TestTest2Tags SelectSingle_TestTest2Tags(Schema.PathBuilder._TestTest2TagsPath path, Schema._TestTest2Tags.QueryRequest request) {return SelectSingle_TestTest2Tags(path.path,request);}
			public _TestTest2Tags SelectSingle_TestTest2Tags(string path) {return SelectSingle_TestTest2Tags(path,null);}
			/// <summary>
			/// Target of the other three SelectSingle_TestTest2Tags overloads; the request is
			/// guaranteed non-null after the next step.
			/// </summary>
			public _TestTest2Tags SelectSingle_TestTest2Tags(string path, Schema._TestTest2Tags.QueryRequest request)
			{
				if (request == null)
					request = new Schema._TestTest2Tags.QueryRequest();

				// Set after the null substitution so both the created and the caller's request
				// carry the one-row limit.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestTest2TagsSequence(dat);
				
				// Empty results map to null; callers distinguish "not found" by that, not by an
				// exception.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Reduces the typed _TestTags path to the string overload with no request.
			/// </summary>
			public _TestTagsSequence Select_TestTags(Schema.PathBuilder._TestTagsPath path) { return Select_TestTags(path.path); }
			public _TestTagsSequence Select_TestTags(string path, Schema._TestTags.QueryRequest request)
			{
				// Blank details when no request is given; otherwise the _TestTags request is cast.
				// Each call opens its own session through qeh.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No count check here, so the result is never null when the host returns a data
				// source.
				_TestTagsSequence ret = new _TestTagsSequence(dat);
				return ret;
			}
			public _TestTagsSequence Select_TestTags(string path) { return Select_TestTags(path, null); }
			public _TestTags SelectSingle_TestTags(Schema.PathBuilder._TestTagsPath path) { return SelectSingle_TestTags(path.path, null); }
			public _TestTags SelectSingle_TestTags(Schema.PathBuilder._TestTagsPath path, Schema._TestTags.QueryRequest request) {return SelectSingle_TestTags(path.path,request);}
			public _TestTags SelectSingle_TestTags(string path) {return SelectSingle_TestTags(path,null);}
			/// <summary>
			/// Single-row variant for _TestTags; forces the row limit and returns null when nothing
			/// matches.
			/// </summary>
			public _TestTags SelectSingle_TestTags(string path, Schema._TestTags.QueryRequest request)
			{
				if (request == null)
					request = new Schema._TestTags.QueryRequest();

				// Changes the caller's request in place, so reusing it for Select_TestTags
				// afterwards still limits results to 1.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestTagsSequence(dat);
				
				// A zero count yields null, never an exception, for a missing _TestTags row.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Typed path for _TestReportSubscriptions forwarded as a string with default request
			/// details.
			/// </summary>
			public _TestReportSubscriptionsSequence Select_TestReportSubscriptions(Schema.PathBuilder._TestReportSubscriptionsPath path) { return Select_TestReportSubscriptions(path.path); }
			public _TestReportSubscriptionsSequence Select_TestReportSubscriptions(string path, Schema._TestReportSubscriptions.QueryRequest request)
			{
				// Path compilation and the snapshot query both happen per call; no compiled
				// expression or session is cached in this class.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// The sequence is returned even if empty.
				_TestReportSubscriptionsSequence ret = new _TestReportSubscriptionsSequence(dat);
				return ret;
			}
			public _TestReportSubscriptionsSequence Select_TestReportSubscriptions(string path) { return Select_TestReportSubscriptions(path, null); }
			public _TestReportSubscriptions SelectSingle_TestReportSubscriptions(Schema.PathBuilder._TestReportSubscriptionsPath path) { return SelectSingle_TestReportSubscriptions(path.path, null); }
			public _TestReportSubscriptions SelectSingle_TestReportSubscriptions(Schema.PathBuilder._TestReportSubscriptionsPath path, Schema._TestReportSubscriptions.QueryRequest request) {return SelectSingle_TestReportSubscriptions(path.path,request);}
			public _TestReportSubscriptions SelectSingle_TestReportSubscriptions(string path) {return SelectSingle_TestReportSubscriptions(path,null);}
			/// <summary>
			/// Every other SelectSingle_TestReportSubscriptions overload funnels here with either a
			/// request or null.
			/// </summary>
			public _TestReportSubscriptions SelectSingle_TestReportSubscriptions(string path, Schema._TestReportSubscriptions.QueryRequest request)
			{
				if (request == null)
					request = new Schema._TestReportSubscriptions.QueryRequest();

				// Example: a caller request with RowsToReturn 20 is changed to 1 by this line and
				// keeps that value after the call returns.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestReportSubscriptionsSequence(dat);
				
				// Null means no _TestReportSubscriptions row matched the path.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Typed archive path unwrapped to its string and sent with a null request.
			/// </summary>
			public _TestReportSubscriptionsArchiveSequence Select_TestReportSubscriptionsArchive(Schema.PathBuilder._TestReportSubscriptionsArchivePath path) { return Select_TestReportSubscriptionsArchive(path.path); }
			public _TestReportSubscriptionsArchiveSequence Select_TestReportSubscriptionsArchive(string path, Schema._TestReportSubscriptionsArchive.QueryRequest request)
			{
				// Uses the blank QueryRequestDetails when request is null, else an explicit cast
				// of the archive request; a new session is opened for the query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Wrapping happens unconditionally; an empty query gives an empty sequence.
				_TestReportSubscriptionsArchiveSequence ret = new _TestReportSubscriptionsArchiveSequence(dat);
				return ret;
			}
			public _TestReportSubscriptionsArchiveSequence Select_TestReportSubscriptionsArchive(string path) { return Select_TestReportSubscriptionsArchive(path, null); }
			public _TestReportSubscriptionsArchive SelectSingle_TestReportSubscriptionsArchive(Schema.PathBuilder._TestReportSubscriptionsArchivePath path) { return SelectSingle_TestReportSubscriptionsArchive(path.path, null); }
			public _TestReportSubscriptionsArchive SelectSingle_TestReportSubscriptionsArchive(Schema.PathBuilder._TestReportSubscriptionsArchivePath path, Schema._TestReportSubscriptionsArchive.QueryRequest request) {return SelectSingle_TestReportSubscriptionsArchive(path.path,request);}
			public _TestReportSubscriptionsArchive SelectSingle_TestReportSubscriptionsArchive(string path) {return SelectSingle_TestReportSubscriptionsArchive(path,null);}
			/// <summary>
			/// Single-row lookup for _TestReportSubscriptionsArchive; request creation, limit and
			/// null-on-empty follow the same order as the other SelectSingle methods.
			/// </summary>
			public _TestReportSubscriptionsArchive SelectSingle_TestReportSubscriptionsArchive(string path, Schema._TestReportSubscriptionsArchive.QueryRequest request)
			{
				if (request == null)
					request = new Schema._TestReportSubscriptionsArchive.QueryRequest();

				// Applied to the caller's own request object when one was passed in.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new _TestReportSubscriptionsArchiveSequence(dat);
				
				// Returns null on an empty result set.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// UserArea group starts here; the typed path is reduced to its string and a null
			/// request.
			/// </summary>
			public UserAreaSequence SelectUserArea(Schema.PathBuilder.UserAreaPath path) { return SelectUserArea(path.path); }
			public UserAreaSequence SelectUserArea(string path, Schema.UserArea.QueryRequest request)
			{
				// Null request gives blank details; otherwise the UserArea request is cast. The
				// compiled path and a fresh session go to the host, which returns the data source.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No emptiness check, so SelectUserArea never returns null for a data source the
				// host returned.
				UserAreaSequence ret = new UserAreaSequence(dat);
				return ret;
			}
			public UserAreaSequence SelectUserArea(string path) { return SelectUserArea(path, null); }
			public UserArea SelectSingleUserArea(Schema.PathBuilder.UserAreaPath path) { return SelectSingleUserArea(path.path, null); }
			public UserArea SelectSingleUserArea(Schema.PathBuilder.UserAreaPath path, Schema.UserArea.QueryRequest request) {return SelectSingleUserArea(path.path,request);}
			public UserArea SelectSingleUserArea(string path) {return SelectSingleUserArea(path,null);}
			/// <summary>
			/// Trace for SelectSingleUserArea(p, null): a new UserArea.QueryRequest is created, its
			/// RowsToReturn set to 1, the query runs, and null is returned when the sequence count
			/// is 0.
			/// </summary>
			public UserArea SelectSingleUserArea(string path, Schema.UserArea.QueryRequest request)
			{
				if (request == null)
					request = new Schema.UserArea.QueryRequest();

				// Overwrites whatever limit the caller set on a supplied request.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new UserAreaSequence(dat);
				
				// Null stands for "no UserArea found".
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// UserAreaRoles typed path forwarded with no request.
			/// </summary>
			public UserAreaRolesSequence SelectUserAreaRoles(Schema.PathBuilder.UserAreaRolesPath path) { return SelectUserAreaRoles(path.path); }
			public UserAreaRolesSequence SelectUserAreaRoles(string path, Schema.UserAreaRoles.QueryRequest request)
			{
				// Path compiled per call; a supplied UserAreaRoles request is converted by
				// explicit cast, a missing one becomes blank details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result gives an empty UserAreaRolesSequence rather than null.
				UserAreaRolesSequence ret = new UserAreaRolesSequence(dat);
				return ret;
			}
			public UserAreaRolesSequence SelectUserAreaRoles(string path) { return SelectUserAreaRoles(path, null); }
			public UserAreaRoles SelectSingleUserAreaRoles(Schema.PathBuilder.UserAreaRolesPath path) { return SelectSingleUserAreaRoles(path.path, null); }
			public UserAreaRoles SelectSingleUserAreaRoles(Schema.PathBuilder.UserAreaRolesPath path, Schema.UserAreaRoles.QueryRequest request) {return SelectSingleUserAreaRoles(path.path,request);}
			public UserAreaRoles SelectSingleUserAreaRoles(string path) {return SelectSingleUserAreaRoles(path,null);}
			/// <summary>
			/// Single-row UserAreaRoles lookup built on the same three steps: ensure a request,
			/// limit it to 1, return null when empty.
			/// </summary>
			public UserAreaRoles SelectSingleUserAreaRoles(string path, Schema.UserAreaRoles.QueryRequest request)
			{
				if (request == null)
					request = new Schema.UserAreaRoles.QueryRequest();

				// The limit is written into the caller's object if one was given, changing it for
				// later use.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new UserAreaRolesSequence(dat);
				
				// Zero rows lead to a null return.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Takes a DBF_ReportHistoryPath and returns a DBF_ReportHistorySequence although the
			/// method name uses SYLANIX_ReportHistory; path, request and sequence types all come
			/// from the DBF_ReportHistory schema entry.
			/// </summary>
			public DBF_ReportHistorySequence SelectSYLANIX_ReportHistory(Schema.PathBuilder.DBF_ReportHistoryPath path) { return SelectSYLANIX_ReportHistory(path.path); }
			/// <summary>
			/// Runs a snapshot query for SYLANIX_ReportHistory rows. This is a different entity
			/// from Sylanix_ReviewHistory despite the similar name.
			/// </summary>
			public DBF_ReportHistorySequence SelectSYLANIX_ReportHistory(string path, Schema.DBF_ReportHistory.QueryRequest request)
			{
				// Blank QueryRequestDetails for a null request, otherwise the DBF_ReportHistory
				// request is cast; each call opens its own session from qeh.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without checking the count.
				DBF_ReportHistorySequence ret = new DBF_ReportHistorySequence(dat);
				return ret;
			}
			public DBF_ReportHistorySequence SelectSYLANIX_ReportHistory(string path) { return SelectSYLANIX_ReportHistory(path, null); }
			/// <summary>
			/// Typed-path single lookup that passes a null request, so a new
			/// DBF_ReportHistory.QueryRequest will be created below.
			/// </summary>
			public DBF_ReportHistory SelectSingleSYLANIX_ReportHistory(Schema.PathBuilder.DBF_ReportHistoryPath path) { return SelectSingleSYLANIX_ReportHistory(path.path, null); }
			public DBF_ReportHistory SelectSingleSYLANIX_ReportHistory(Schema.PathBuilder.DBF_ReportHistoryPath path, Schema.DBF_ReportHistory.QueryRequest request) {return SelectSingleSYLANIX_ReportHistory(path.path,request);}
			public DBF_ReportHistory SelectSingleSYLANIX_ReportHistory(string path) {return SelectSingleSYLANIX_ReportHistory(path,null);}
			/// <summary>
			/// Returns the first SYLANIX_ReportHistory row or null. The request passed in is left
			/// limited to 1.
			/// </summary>
			public DBF_ReportHistory SelectSingleSYLANIX_ReportHistory(string path, Schema.DBF_ReportHistory.QueryRequest request)
			{
				// Creating the schema request here lets RowsToReturn be set even when the caller
				// gave none.
				if (request == null)
					request = new Schema.DBF_ReportHistory.QueryRequest();

				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new DBF_ReportHistorySequence(dat);
				
				// An empty result returns null instead of throwing.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// TagNavigator typed path passed on as its string with no request.
			/// </summary>
			public TagNavigatorSequence SelectTagNavigator(Schema.PathBuilder.TagNavigatorPath path) { return SelectTagNavigator(path.path); }
			public TagNavigatorSequence SelectTagNavigator(string path, Schema.TagNavigator.QueryRequest request)
			{
				// Compiles the path and runs it on a fresh session; a given TagNavigator request
				// is cast, a null one becomes blank details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Never null for a data source the host returns; emptiness shows as Count 0.
				TagNavigatorSequence ret = new TagNavigatorSequence(dat);
				return ret;
			}
			public TagNavigatorSequence SelectTagNavigator(string path) { return SelectTagNavigator(path, null); }
			public TagNavigator SelectSingleTagNavigator(Schema.PathBuilder.TagNavigatorPath path) { return SelectSingleTagNavigator(path.path, null); }
			public TagNavigator SelectSingleTagNavigator(Schema.PathBuilder.TagNavigatorPath path, Schema.TagNavigator.QueryRequest request) {return SelectSingleTagNavigator(path.path,request);}
			public TagNavigator SelectSingleTagNavigator(string path) {return SelectSingleTagNavigator(path,null);}
			/// <summary>
			/// Single-row TagNavigator lookup; the other three overloads all reach this one.
			/// </summary>
			public TagNavigator SelectSingleTagNavigator(string path, Schema.TagNavigator.QueryRequest request)
			{
				if (request == null)
					request = new Schema.TagNavigator.QueryRequest();

				// Sets the limit on the caller's request too, so a shared request object changes
				// for every later user.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new TagNavigatorSequence(dat);
				
				// Null for no matching TagNavigator row.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// TagNavigatorAssociatedTags typed path reduced to a string with default details.
			/// </summary>
			public TagNavigatorAssociatedTagsSequence SelectTagNavigatorAssociatedTags(Schema.PathBuilder.TagNavigatorAssociatedTagsPath path) { return SelectTagNavigatorAssociatedTags(path.path); }
			public TagNavigatorAssociatedTagsSequence SelectTagNavigatorAssociatedTags(string path, Schema.TagNavigatorAssociatedTags.QueryRequest request)
			{
				// A per-call session and compiled path are passed to the host; the optional
				// request is converted by explicit cast.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Wrapped unconditionally; an empty result is an empty sequence.
				TagNavigatorAssociatedTagsSequence ret = new TagNavigatorAssociatedTagsSequence(dat);
				return ret;
			}
			public TagNavigatorAssociatedTagsSequence SelectTagNavigatorAssociatedTags(string path) { return SelectTagNavigatorAssociatedTags(path, null); }
			public TagNavigatorAssociatedTags SelectSingleTagNavigatorAssociatedTags(Schema.PathBuilder.TagNavigatorAssociatedTagsPath path) { return SelectSingleTagNavigatorAssociatedTags(path.path, null); }
			public TagNavigatorAssociatedTags SelectSingleTagNavigatorAssociatedTags(Schema.PathBuilder.TagNavigatorAssociatedTagsPath path, Schema.TagNavigatorAssociatedTags.QueryRequest request) {return SelectSingleTagNavigatorAssociatedTags(path.path,request);}
			public TagNavigatorAssociatedTags SelectSingleTagNavigatorAssociatedTags(string path) {return SelectSingleTagNavigatorAssociatedTags(path,null);}
			/// <summary>
			/// Single-row lookup for TagNavigatorAssociatedTags; ensures a request, limits it to 1,
			/// and returns null for no match.
			/// </summary>
			public TagNavigatorAssociatedTags SelectSingleTagNavigatorAssociatedTags(string path, Schema.TagNavigatorAssociatedTags.QueryRequest request)
			{
				if (request == null)
					request = new Schema.TagNavigatorAssociatedTags.QueryRequest();

				// Changes the request passed by the caller, not a copy made here.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new TagNavigatorAssociatedTagsSequence(dat);
				
				// Zero rows produce null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// TagNavigator_Test typed path forwarded as a string with a null request.
			/// </summary>
			public TagNavigator_TestSequence SelectTagNavigator_Test(Schema.PathBuilder.TagNavigator_TestPath path) { return SelectTagNavigator_Test(path.path); }
			public TagNavigator_TestSequence SelectTagNavigator_Test(string path, Schema.TagNavigator_Test.QueryRequest request)
			{
				// Uses blank details for a null request; otherwise the TagNavigator_Test request
				// is cast and sent with the compiled path on a new session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned even when the query matched nothing.
				TagNavigator_TestSequence ret = new TagNavigator_TestSequence(dat);
				return ret;
			}
			public TagNavigator_TestSequence SelectTagNavigator_Test(string path) { return SelectTagNavigator_Test(path, null); }
			public TagNavigator_Test SelectSingleTagNavigator_Test(Schema.PathBuilder.TagNavigator_TestPath path) { return SelectSingleTagNavigator_Test(path.path, null); }
			public TagNavigator_Test SelectSingleTagNavigator_Test(Schema.PathBuilder.TagNavigator_TestPath path, Schema.TagNavigator_Test.QueryRequest request) {return SelectSingleTagNavigator_Test(path.path,request);}
			public TagNavigator_Test SelectSingleTagNavigator_Test(string path) {return SelectSingleTagNavigator_Test(path,null);}
			/// <summary>
			/// Trace with no request: a new TagNavigator_Test.QueryRequest is created, RowsToReturn
			/// becomes 1, the host runs the query, and null comes back if the count is 0.
			/// </summary>
			public TagNavigator_Test SelectSingleTagNavigator_Test(string path, Schema.TagNavigator_Test.QueryRequest request)
			{
				if (request == null)
					request = new Schema.TagNavigator_Test.QueryRequest();

				// Applied to the caller's object whenever one is supplied.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new TagNavigator_TestSequence(dat);
				
				// Null marks a missing TagNavigator_Test row.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// TagNavigatorTest2 typed path forwarded as its raw string.
			/// </summary>
			public TagNavigatorTest2Sequence SelectTagNavigatorTest2(Schema.PathBuilder.TagNavigatorTest2Path path) { return SelectTagNavigatorTest2(path.path); }
			public TagNavigatorTest2Sequence SelectTagNavigatorTest2(string path, Schema.TagNavigatorTest2.QueryRequest request)
			{
				// A null request becomes blank details; the path is compiled on each call and a
				// new session opened through qeh.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No count check on the multi-row path.
				TagNavigatorTest2Sequence ret = new TagNavigatorTest2Sequence(dat);
				return ret;
			}
			public TagNavigatorTest2Sequence SelectTagNavigatorTest2(string path) { return SelectTagNavigatorTest2(path, null); }
			public TagNavigatorTest2 SelectSingleTagNavigatorTest2(Schema.PathBuilder.TagNavigatorTest2Path path) { return SelectSingleTagNavigatorTest2(path.path, null); }
			public TagNavigatorTest2 SelectSingleTagNavigatorTest2(Schema.PathBuilder.TagNavigatorTest2Path path, Schema.TagNavigatorTest2.QueryRequest request) {return SelectSingleTagNavigatorTest2(path.path,request);}
			public TagNavigatorTest2 SelectSingleTagNavigatorTest2(string path) {return SelectSingleTagNavigatorTest2(path,null);}
			/// <summary>
			/// Single-row lookup for TagNavigatorTest2; every other SelectSingle overload for this
			/// entity ends here.
			/// </summary>
			public TagNavigatorTest2 SelectSingleTagNavigatorTest2(string path, Schema.TagNavigatorTest2.QueryRequest request)
			{
				if (request == null)
					request = new Schema.TagNavigatorTest2.QueryRequest();

				// Caller-supplied requests keep this limit of 1 after the call returns.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new TagNavigatorTest2Sequence(dat);
				
				// Returns null when nothing matches.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Bookmark typed path passed on with a null request.
			/// </summary>
			public BookmarkSequence SelectBookmark(Schema.PathBuilder.BookmarkPath path) { return SelectBookmark(path.path); }
			public BookmarkSequence SelectBookmark(string path, Schema.Bookmark.QueryRequest request)
			{
				// Blank QueryRequestDetails replaces a null request; a Bookmark request is cast
				// otherwise. The compiled path runs on a fresh session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty query yields an empty BookmarkSequence rather than null.
				BookmarkSequence ret = new BookmarkSequence(dat);
				return ret;
			}
			public BookmarkSequence SelectBookmark(string path) { return SelectBookmark(path, null); }
			public Bookmark SelectSingleBookmark(Schema.PathBuilder.BookmarkPath path) { return SelectSingleBookmark(path.path, null); }
			public Bookmark SelectSingleBookmark(Schema.PathBuilder.BookmarkPath path, Schema.Bookmark.QueryRequest request) {return SelectSingleBookmark(path.path,request);}
			public Bookmark SelectSingleBookmark(string path) {return SelectSingleBookmark(path,null);}
			/// <summary>
			/// Single-row Bookmark lookup using the shared order: create request if missing, set
			/// the limit, run, null on empty.
			/// </summary>
			public Bookmark SelectSingleBookmark(string path, Schema.Bookmark.QueryRequest request)
			{
				if (request == null)
					request = new Schema.Bookmark.QueryRequest();

				// The caller's request object is modified in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BookmarkSequence(dat);
				
				// Null signals that no Bookmark matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingData typed path forwarded as a string.
			/// </summary>
			public StandingDataSequence SelectStandingData(Schema.PathBuilder.StandingDataPath path) { return SelectStandingData(path.path); }
			public StandingDataSequence SelectStandingData(string path, Schema.StandingData.QueryRequest request)
			{
				// Compiles the path each time and runs it on a new session; the StandingData
				// request is cast when present.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without an emptiness check.
				StandingDataSequence ret = new StandingDataSequence(dat);
				return ret;
			}
			public StandingDataSequence SelectStandingData(string path) { return SelectStandingData(path, null); }
			public StandingData SelectSingleStandingData(Schema.PathBuilder.StandingDataPath path) { return SelectSingleStandingData(path.path, null); }
			public StandingData SelectSingleStandingData(Schema.PathBuilder.StandingDataPath path, Schema.StandingData.QueryRequest request) {return SelectSingleStandingData(path.path,request);}
			public StandingData SelectSingleStandingData(string path) {return SelectSingleStandingData(path,null);}
			/// <summary>
			/// Single-row StandingData lookup; the three other overloads all reach this one.
			/// </summary>
			public StandingData SelectSingleStandingData(string path, Schema.StandingData.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingData.QueryRequest();

				// For example, a request prepared with RowsToReturn 10 for paging comes back from
				// this call holding 1.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataSequence(dat);
				
				// Zero rows produce a null result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataHolidaySchedules typed path reduced to its string with a null request.
			/// </summary>
			public StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(Schema.PathBuilder.StandingDataHolidaySchedulesPath path) { return SelectStandingDataHolidaySchedules(path.path); }
			public StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(string path, Schema.StandingDataHolidaySchedules.QueryRequest request)
			{
				// Default details for a null request, explicit cast otherwise; a fresh session is
				// opened for the query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Never null when the host returns a data source.
				StandingDataHolidaySchedulesSequence ret = new StandingDataHolidaySchedulesSequence(dat);
				return ret;
			}
			public StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(string path) { return SelectStandingDataHolidaySchedules(path, null); }
			public StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(Schema.PathBuilder.StandingDataHolidaySchedulesPath path) { return SelectSingleStandingDataHolidaySchedules(path.path, null); }
			public StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(Schema.PathBuilder.StandingDataHolidaySchedulesPath path, Schema.StandingDataHolidaySchedules.QueryRequest request) {return SelectSingleStandingDataHolidaySchedules(path.path,request);}
			public StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(string path) {return SelectSingleStandingDataHolidaySchedules(path,null);}
			/// <summary>
			/// Single-row holiday schedule lookup following the same ensure-limit-run-null order.
			/// </summary>
			public StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(string path, Schema.StandingDataHolidaySchedules.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataHolidaySchedules.QueryRequest();

				// Modifies any request the caller passed.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataHolidaySchedulesSequence(dat);
				
				// Null for an empty result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataHolidaySchedulesSchedule typed path forwarded as a string.
			/// </summary>
			public StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath path) { return SelectStandingDataHolidaySchedulesSchedule(path.path); }
			public StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(string path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request)
			{
				// The path is compiled on each call; the optional request is cast to
				// QueryRequestDetails or replaced by blank details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No count check before returning.
				StandingDataHolidaySchedulesScheduleSequence ret = new StandingDataHolidaySchedulesScheduleSequence(dat);
				return ret;
			}
			public StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(string path) { return SelectStandingDataHolidaySchedulesSchedule(path, null); }
			public StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath path) { return SelectSingleStandingDataHolidaySchedulesSchedule(path.path, null); }
			public StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request) {return SelectSingleStandingDataHolidaySchedulesSchedule(path.path,request);}
			public StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(string path) {return SelectSingleStandingDataHolidaySchedulesSchedule(path,null);}
			/// <summary>
			/// Single-row lookup for StandingDataHolidaySchedulesSchedule; request is created if
			/// missing before the limit is set.
			/// </summary>
			public StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(string path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataHolidaySchedulesSchedule.QueryRequest();

				// Writes the limit into the caller's request when one was given.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataHolidaySchedulesScheduleSequence(dat);
				
				// Returns null when no row matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataUserGroup typed path forwarded with no request.
			/// </summary>
			public StandingDataUserGroupSequence SelectStandingDataUserGroup(Schema.PathBuilder.StandingDataUserGroupPath path) { return SelectStandingDataUserGroup(path.path); }
			public StandingDataUserGroupSequence SelectStandingDataUserGroup(string path, Schema.StandingDataUserGroup.QueryRequest request)
			{
				// Blank details when request is null, otherwise the explicit cast; a new session
				// carries the compiled path to the host.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result gives an empty sequence.
				StandingDataUserGroupSequence ret = new StandingDataUserGroupSequence(dat);
				return ret;
			}
			public StandingDataUserGroupSequence SelectStandingDataUserGroup(string path) { return SelectStandingDataUserGroup(path, null); }
			public StandingDataUserGroup SelectSingleStandingDataUserGroup(Schema.PathBuilder.StandingDataUserGroupPath path) { return SelectSingleStandingDataUserGroup(path.path, null); }
			public StandingDataUserGroup SelectSingleStandingDataUserGroup(Schema.PathBuilder.StandingDataUserGroupPath path, Schema.StandingDataUserGroup.QueryRequest request) {return SelectSingleStandingDataUserGroup(path.path,request);}
			public StandingDataUserGroup SelectSingleStandingDataUserGroup(string path) {return SelectSingleStandingDataUserGroup(path,null);}
			/// <summary>
			/// Single-row StandingDataUserGroup lookup; other overloads reach it with null or a
			/// caller request.
			/// </summary>
			public StandingDataUserGroup SelectSingleStandingDataUserGroup(string path, Schema.StandingDataUserGroup.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroup.QueryRequest();

				// Changes the caller's request in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupSequence(dat);
				
				// Null means no user group matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataUserGroupUserList typed path reduced to its string.
			/// </summary>
			public StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(Schema.PathBuilder.StandingDataUserGroupUserListPath path) { return SelectStandingDataUserGroupUserList(path.path); }
			public StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(string path, Schema.StandingDataUserGroupUserList.QueryRequest request)
			{
				// Compiled per call and run on a fresh session; a supplied request is cast, a
				// missing one becomes blank details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned regardless of count.
				StandingDataUserGroupUserListSequence ret = new StandingDataUserGroupUserListSequence(dat);
				return ret;
			}
			public StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(string path) { return SelectStandingDataUserGroupUserList(path, null); }
			public StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(Schema.PathBuilder.StandingDataUserGroupUserListPath path) { return SelectSingleStandingDataUserGroupUserList(path.path, null); }
			public StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(Schema.PathBuilder.StandingDataUserGroupUserListPath path, Schema.StandingDataUserGroupUserList.QueryRequest request) {return SelectSingleStandingDataUserGroupUserList(path.path,request);}
			public StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(string path) {return SelectSingleStandingDataUserGroupUserList(path,null);}
			/// <summary>
			/// Single-row lookup for StandingDataUserGroupUserList using the same ensure, limit,
			/// run, null-on-empty order.
			/// </summary>
			public StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(string path, Schema.StandingDataUserGroupUserList.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroupUserList.QueryRequest();

				// A request passed by the caller keeps this limit afterwards.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupUserListSequence(dat);
				
				// Zero rows produce null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataUserGroupWorkflowMessages typed path forwarded with a null request.
			/// </summary>
			public StandingDataUserGroupWorkflowMessagesSequence SelectStandingDataUserGroupWorkflowMessages(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath path) { return SelectStandingDataUserGroupWorkflowMessages(path.path); }
			public StandingDataUserGroupWorkflowMessagesSequence SelectStandingDataUserGroupWorkflowMessages(string path, Schema.StandingDataUserGroupWorkflowMessages.QueryRequest request)
			{
				// Uses blank details for a null request; otherwise the workflow messages request
				// is cast and sent on a new session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Not checked for emptiness.
				StandingDataUserGroupWorkflowMessagesSequence ret = new StandingDataUserGroupWorkflowMessagesSequence(dat);
				return ret;
			}
			public StandingDataUserGroupWorkflowMessagesSequence SelectStandingDataUserGroupWorkflowMessages(string path) { return SelectStandingDataUserGroupWorkflowMessages(path, null); }
			public StandingDataUserGroupWorkflowMessages SelectSingleStandingDataUserGroupWorkflowMessages(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath path) { return SelectSingleStandingDataUserGroupWorkflowMessages(path.path, null); }
			public StandingDataUserGroupWorkflowMessages SelectSingleStandingDataUserGroupWorkflowMessages(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath path, Schema.StandingDataUserGroupWorkflowMessages.QueryRequest request) {return SelectSingleStandingDataUserGroupWorkflowMessages(path.path,request);}
			public StandingDataUserGroupWorkflowMessages SelectSingleStandingDataUserGroupWorkflowMessages(string path) {return SelectSingleStandingDataUserGroupWorkflowMessages(path,null);}
			/// <summary>
			/// Single-row workflow message lookup; all other overloads for this entity funnel here.
			/// </summary>
			public StandingDataUserGroupWorkflowMessages SelectSingleStandingDataUserGroupWorkflowMessages(string path, Schema.StandingDataUserGroupWorkflowMessages.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroupWorkflowMessages.QueryRequest();

				// Modifies the caller's request object.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupWorkflowMessagesSequence(dat);
				
				// Null when nothing matches.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// File attachments typed path forwarded as its raw string with default details.
			/// </summary>
			public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence SelectStandingDataUserGroupWorkflowMessagesFileAttachments(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath path) { return SelectStandingDataUserGroupWorkflowMessagesFileAttachments(path.path); }
			public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence SelectStandingDataUserGroupWorkflowMessagesFileAttachments(string path, Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest request)
			{
				// The path is compiled anew and run on a fresh session; the optional request is
				// converted by explicit cast.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result yields an empty sequence, not null.
				StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence ret = new StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(dat);
				return ret;
			}
			public StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence SelectStandingDataUserGroupWorkflowMessagesFileAttachments(string path) { return SelectStandingDataUserGroupWorkflowMessagesFileAttachments(path, null); }
			public StandingDataUserGroupWorkflowMessagesFileAttachments SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath path) { return SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(path.path, null); }
			public StandingDataUserGroupWorkflowMessagesFileAttachments SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath path, Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest request) {return SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(path.path,request);}
			public StandingDataUserGroupWorkflowMessagesFileAttachments SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(string path) {return SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(path,null);}
			/// <summary>
			/// Single-row lookup for StandingDataUserGroupWorkflowMessagesFileAttachments; a
			/// request is created when the caller gave none.
			/// </summary>
			public StandingDataUserGroupWorkflowMessagesFileAttachments SelectSingleStandingDataUserGroupWorkflowMessagesFileAttachments(string path, Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroupWorkflowMessagesFileAttachments.QueryRequest();

				// The limit lands on the caller's object when supplied.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupWorkflowMessagesFileAttachmentsSequence(dat);
				
				// Null represents no matching attachment row.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataUserGroupReportSubscriptions typed path forwarded with no request.
			/// </summary>
			public StandingDataUserGroupReportSubscriptionsSequence SelectStandingDataUserGroupReportSubscriptions(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath path) { return SelectStandingDataUserGroupReportSubscriptions(path.path); }
			public StandingDataUserGroupReportSubscriptionsSequence SelectStandingDataUserGroupReportSubscriptions(string path, Schema.StandingDataUserGroupReportSubscriptions.QueryRequest request)
			{
				// Blank details for null, cast otherwise; a per-call session runs the compiled
				// path.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without a count check.
				StandingDataUserGroupReportSubscriptionsSequence ret = new StandingDataUserGroupReportSubscriptionsSequence(dat);
				return ret;
			}
			public StandingDataUserGroupReportSubscriptionsSequence SelectStandingDataUserGroupReportSubscriptions(string path) { return SelectStandingDataUserGroupReportSubscriptions(path, null); }
			public StandingDataUserGroupReportSubscriptions SelectSingleStandingDataUserGroupReportSubscriptions(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath path) { return SelectSingleStandingDataUserGroupReportSubscriptions(path.path, null); }
			public StandingDataUserGroupReportSubscriptions SelectSingleStandingDataUserGroupReportSubscriptions(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath path, Schema.StandingDataUserGroupReportSubscriptions.QueryRequest request) {return SelectSingleStandingDataUserGroupReportSubscriptions(path.path,request);}
			public StandingDataUserGroupReportSubscriptions SelectSingleStandingDataUserGroupReportSubscriptions(string path) {return SelectSingleStandingDataUserGroupReportSubscriptions(path,null);}
			/// <summary>
			/// Single-row lookup for user group report subscriptions, following the shared order of
			/// steps.
			/// </summary>
			public StandingDataUserGroupReportSubscriptions SelectSingleStandingDataUserGroupReportSubscriptions(string path, Schema.StandingDataUserGroupReportSubscriptions.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroupReportSubscriptions.QueryRequest();

				// Changes any caller-supplied request in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupReportSubscriptionsSequence(dat);
				
				// Returns null for an empty result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Archive typed path for user group report subscriptions, reduced to its string.
			/// </summary>
			public StandingDataUserGroupReportSubscriptionsArchiveSequence SelectStandingDataUserGroupReportSubscriptionsArchive(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath path) { return SelectStandingDataUserGroupReportSubscriptionsArchive(path.path); }
			public StandingDataUserGroupReportSubscriptionsArchiveSequence SelectStandingDataUserGroupReportSubscriptionsArchive(string path, Schema.StandingDataUserGroupReportSubscriptionsArchive.QueryRequest request)
			{
				// Compiles the path each call and uses a fresh session; a supplied request is
				// cast.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty query still yields a non-null sequence.
				StandingDataUserGroupReportSubscriptionsArchiveSequence ret = new StandingDataUserGroupReportSubscriptionsArchiveSequence(dat);
				return ret;
			}
			public StandingDataUserGroupReportSubscriptionsArchiveSequence SelectStandingDataUserGroupReportSubscriptionsArchive(string path) { return SelectStandingDataUserGroupReportSubscriptionsArchive(path, null); }
			public StandingDataUserGroupReportSubscriptionsArchive SelectSingleStandingDataUserGroupReportSubscriptionsArchive(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath path) { return SelectSingleStandingDataUserGroupReportSubscriptionsArchive(path.path, null); }
			public StandingDataUserGroupReportSubscriptionsArchive SelectSingleStandingDataUserGroupReportSubscriptionsArchive(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath path, Schema.StandingDataUserGroupReportSubscriptionsArchive.QueryRequest request) {return SelectSingleStandingDataUserGroupReportSubscriptionsArchive(path.path,request);}
			public StandingDataUserGroupReportSubscriptionsArchive SelectSingleStandingDataUserGroupReportSubscriptionsArchive(string path) {return SelectSingleStandingDataUserGroupReportSubscriptionsArchive(path,null);}
			/// <summary>
			/// Single-row archive lookup; ensures a request, sets the limit, runs, returns null
			/// when empty.
			/// </summary>
			public StandingDataUserGroupReportSubscriptionsArchive SelectSingleStandingDataUserGroupReportSubscriptionsArchive(string path, Schema.StandingDataUserGroupReportSubscriptionsArchive.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataUserGroupReportSubscriptionsArchive.QueryRequest();

				// A caller's request keeps RowsToReturn 1 after this call.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataUserGroupReportSubscriptionsArchiveSequence(dat);
				
				// Zero rows produce null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataScheduledReports typed path forwarded with a null request.
			/// </summary>
			public StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(Schema.PathBuilder.StandingDataScheduledReportsPath path) { return SelectStandingDataScheduledReports(path.path); }
			public StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(string path, Schema.StandingDataScheduledReports.QueryRequest request)
			{
				// Blank details replace a null request; the compiled path runs on a new session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned even when empty.
				StandingDataScheduledReportsSequence ret = new StandingDataScheduledReportsSequence(dat);
				return ret;
			}
			public StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(string path) { return SelectStandingDataScheduledReports(path, null); }
			public StandingDataScheduledReports SelectSingleStandingDataScheduledReports(Schema.PathBuilder.StandingDataScheduledReportsPath path) { return SelectSingleStandingDataScheduledReports(path.path, null); }
			public StandingDataScheduledReports SelectSingleStandingDataScheduledReports(Schema.PathBuilder.StandingDataScheduledReportsPath path, Schema.StandingDataScheduledReports.QueryRequest request) {return SelectSingleStandingDataScheduledReports(path.path,request);}
			public StandingDataScheduledReports SelectSingleStandingDataScheduledReports(string path) {return SelectSingleStandingDataScheduledReports(path,null);}
			/// <summary>
			/// Single-row scheduled report lookup; the other three overloads all call this one.
			/// </summary>
			public StandingDataScheduledReports SelectSingleStandingDataScheduledReports(string path, Schema.StandingDataScheduledReports.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataScheduledReports.QueryRequest();

				// Modifies the caller's request if one was given.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataScheduledReportsSequence(dat);
				
				// Null signals no matching scheduled report.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// StandingDataReportSubscriptions typed path reduced to its string.
			/// </summary>
			public StandingDataReportSubscriptionsSequence SelectStandingDataReportSubscriptions(Schema.PathBuilder.StandingDataReportSubscriptionsPath path) { return SelectStandingDataReportSubscriptions(path.path); }
			public StandingDataReportSubscriptionsSequence SelectStandingDataReportSubscriptions(string path, Schema.StandingDataReportSubscriptions.QueryRequest request)
			{
				// Per-call compile and session; the optional request is cast or replaced by blank
				// details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No emptiness check on the multi-row path.
				StandingDataReportSubscriptionsSequence ret = new StandingDataReportSubscriptionsSequence(dat);
				return ret;
			}
			public StandingDataReportSubscriptionsSequence SelectStandingDataReportSubscriptions(string path) { return SelectStandingDataReportSubscriptions(path, null); }
			public StandingDataReportSubscriptions SelectSingleStandingDataReportSubscriptions(Schema.PathBuilder.StandingDataReportSubscriptionsPath path) { return SelectSingleStandingDataReportSubscriptions(path.path, null); }
			public StandingDataReportSubscriptions SelectSingleStandingDataReportSubscriptions(Schema.PathBuilder.StandingDataReportSubscriptionsPath path, Schema.StandingDataReportSubscriptions.QueryRequest request) {return SelectSingleStandingDataReportSubscriptions(path.path,request);}
			public StandingDataReportSubscriptions SelectSingleStandingDataReportSubscriptions(string path) {return SelectSingleStandingDataReportSubscriptions(path,null);}
			/// <summary>
			/// Single-row lookup for StandingDataReportSubscriptions following the same order as
			/// the others.
			/// </summary>
			public StandingDataReportSubscriptions SelectSingleStandingDataReportSubscriptions(string path, Schema.StandingDataReportSubscriptions.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataReportSubscriptions.QueryRequest();

				// Writes the limit into the caller's object.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataReportSubscriptionsSequence(dat);
				
				// Returns null when nothing matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Archive typed path for standing data report subscriptions, forwarded as a string.
			/// </summary>
			public StandingDataReportSubscriptionsArchiveSequence SelectStandingDataReportSubscriptionsArchive(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath path) { return SelectStandingDataReportSubscriptionsArchive(path.path); }
			public StandingDataReportSubscriptionsArchiveSequence SelectStandingDataReportSubscriptionsArchive(string path, Schema.StandingDataReportSubscriptionsArchive.QueryRequest request)
			{
				// Blank details for a null request, explicit cast otherwise, with a new session
				// per query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result is returned as an empty sequence.
				StandingDataReportSubscriptionsArchiveSequence ret = new StandingDataReportSubscriptionsArchiveSequence(dat);
				return ret;
			}
			public StandingDataReportSubscriptionsArchiveSequence SelectStandingDataReportSubscriptionsArchive(string path) { return SelectStandingDataReportSubscriptionsArchive(path, null); }
			public StandingDataReportSubscriptionsArchive SelectSingleStandingDataReportSubscriptionsArchive(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath path) { return SelectSingleStandingDataReportSubscriptionsArchive(path.path, null); }
			public StandingDataReportSubscriptionsArchive SelectSingleStandingDataReportSubscriptionsArchive(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath path, Schema.StandingDataReportSubscriptionsArchive.QueryRequest request) {return SelectSingleStandingDataReportSubscriptionsArchive(path.path,request);}
			public StandingDataReportSubscriptionsArchive SelectSingleStandingDataReportSubscriptionsArchive(string path) {return SelectSingleStandingDataReportSubscriptionsArchive(path,null);}
			/// <summary>
			/// Single-row archive lookup; request creation precedes the limit so the limit can
			/// always be set.
			/// </summary>
			public StandingDataReportSubscriptionsArchive SelectSingleStandingDataReportSubscriptionsArchive(string path, Schema.StandingDataReportSubscriptionsArchive.QueryRequest request)
			{
				if (request == null)
					request = new Schema.StandingDataReportSubscriptionsArchive.QueryRequest();

				// The caller's request is changed in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new StandingDataReportSubscriptionsArchiveSequence(dat);
				
				// Null for zero rows.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Takes a Dbf_ReviewHistoryPath and returns a Sylanix_ReviewHistorySequence, while the
			/// single-row methods below return Dbf_ReviewHistory; path and request types both come
			/// from the Dbf_ReviewHistory schema entry.
			/// </summary>
			public Sylanix_ReviewHistorySequence SelectSylanix_ReviewHistory(Schema.PathBuilder.Dbf_ReviewHistoryPath path) { return SelectSylanix_ReviewHistory(path.path); }
			/// <summary>
			/// Runs a snapshot query for Sylanix_ReviewHistory rows. This is a separate entity
			/// from SYLANIX_ReportHistory.
			/// </summary>
			public Sylanix_ReviewHistorySequence SelectSylanix_ReviewHistory(string path, Schema.Dbf_ReviewHistory.QueryRequest request)
			{
				// Blank QueryRequestDetails when request is null, otherwise the Dbf_ReviewHistory
				// request is cast; each call opens its own session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without checking the count.
				Sylanix_ReviewHistorySequence ret = new Sylanix_ReviewHistorySequence(dat);
				return ret;
			}
			public Sylanix_ReviewHistorySequence SelectSylanix_ReviewHistory(string path) { return SelectSylanix_ReviewHistory(path, null); }
			/// <summary>
			/// Typed-path single lookup passing a null request, so a Dbf_ReviewHistory.QueryRequest
			/// is created below.
			/// </summary>
			public Dbf_ReviewHistory SelectSingleSylanix_ReviewHistory(Schema.PathBuilder.Dbf_ReviewHistoryPath path) { return SelectSingleSylanix_ReviewHistory(path.path, null); }
			public Dbf_ReviewHistory SelectSingleSylanix_ReviewHistory(Schema.PathBuilder.Dbf_ReviewHistoryPath path, Schema.Dbf_ReviewHistory.QueryRequest request) {return SelectSingleSylanix_ReviewHistory(path.path,request);}
			public Dbf_ReviewHistory SelectSingleSylanix_ReviewHistory(string path) {return SelectSingleSylanix_ReviewHistory(path,null);}
			/// <summary>
			/// Returns the first Sylanix_ReviewHistory row or null. The given request keeps
			/// RowsToReturn = 1.
			/// </summary>
			public Dbf_ReviewHistory SelectSingleSylanix_ReviewHistory(string path, Schema.Dbf_ReviewHistory.QueryRequest request)
			{
				// The schema request is created here so RowsToReturn can be set even when none was
				// supplied.
				if (request == null)
					request = new Schema.Dbf_ReviewHistory.QueryRequest();

				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new Sylanix_ReviewHistorySequence(dat);
				
				// An empty result returns null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// WorkflowGovernance typed path forwarded with no request.
			/// </summary>
			public WorkflowGovernanceSequence SelectWorkflowGovernance(Schema.PathBuilder.WorkflowGovernancePath path) { return SelectWorkflowGovernance(path.path); }
			public WorkflowGovernanceSequence SelectWorkflowGovernance(string path, Schema.WorkflowGovernance.QueryRequest request)
			{
				// Compiles the path per call; a supplied WorkflowGovernance request is cast, a
				// null one becomes blank details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Never null for a returned data source.
				WorkflowGovernanceSequence ret = new WorkflowGovernanceSequence(dat);
				return ret;
			}
			public WorkflowGovernanceSequence SelectWorkflowGovernance(string path) { return SelectWorkflowGovernance(path, null); }
			public WorkflowGovernance SelectSingleWorkflowGovernance(Schema.PathBuilder.WorkflowGovernancePath path) { return SelectSingleWorkflowGovernance(path.path, null); }
			public WorkflowGovernance SelectSingleWorkflowGovernance(Schema.PathBuilder.WorkflowGovernancePath path, Schema.WorkflowGovernance.QueryRequest request) {return SelectSingleWorkflowGovernance(path.path,request);}
			public WorkflowGovernance SelectSingleWorkflowGovernance(string path) {return SelectSingleWorkflowGovernance(path,null);}
			/// <summary>
			/// Single-row WorkflowGovernance lookup; all other overloads for it end here.
			/// </summary>
			public WorkflowGovernance SelectSingleWorkflowGovernance(string path, Schema.WorkflowGovernance.QueryRequest request)
			{
				if (request == null)
					request = new Schema.WorkflowGovernance.QueryRequest();

				// Modifies the request object the caller passed in.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new WorkflowGovernanceSequence(dat);
				
				// Null marks no matching row.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// PendingReminders typed path reduced to its string with a null request.
			/// </summary>
			public PendingRemindersSequence SelectPendingReminders(Schema.PathBuilder.PendingRemindersPath path) { return SelectPendingReminders(path.path); }
			public PendingRemindersSequence SelectPendingReminders(string path, Schema.PendingReminders.QueryRequest request)
			{
				// Blank details for a null request; the compiled path runs on a fresh session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result gives an empty sequence.
				PendingRemindersSequence ret = new PendingRemindersSequence(dat);
				return ret;
			}
			public PendingRemindersSequence SelectPendingReminders(string path) { return SelectPendingReminders(path, null); }
			public PendingReminders SelectSinglePendingReminders(Schema.PathBuilder.PendingRemindersPath path) { return SelectSinglePendingReminders(path.path, null); }
			public PendingReminders SelectSinglePendingReminders(Schema.PathBuilder.PendingRemindersPath path, Schema.PendingReminders.QueryRequest request) {return SelectSinglePendingReminders(path.path,request);}
			public PendingReminders SelectSinglePendingReminders(string path) {return SelectSinglePendingReminders(path,null);}
			/// <summary>
			/// Single-row PendingReminders lookup: create request if missing, set the limit, run,
			/// null on empty.
			/// </summary>
			public PendingReminders SelectSinglePendingReminders(string path, Schema.PendingReminders.QueryRequest request)
			{
				if (request == null)
					request = new Schema.PendingReminders.QueryRequest();

				// The limit stays on the caller's request after return.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new PendingRemindersSequence(dat);
				
				// Returns null when nothing matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BL__TestAction typed path forwarded as a string.
			/// </summary>
			public BL__TestActionSequence SelectBL__TestAction(Schema.PathBuilder.BL__TestActionPath path) { return SelectBL__TestAction(path.path); }
			public BL__TestActionSequence SelectBL__TestAction(string path, Schema.BL__TestAction.QueryRequest request)
			{
				// Per-call session and compiled path; the optional request is converted by
				// explicit cast.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No count check before returning.
				BL__TestActionSequence ret = new BL__TestActionSequence(dat);
				return ret;
			}
			public BL__TestActionSequence SelectBL__TestAction(string path) { return SelectBL__TestAction(path, null); }
			public BL__TestAction SelectSingleBL__TestAction(Schema.PathBuilder.BL__TestActionPath path) { return SelectSingleBL__TestAction(path.path, null); }
			public BL__TestAction SelectSingleBL__TestAction(Schema.PathBuilder.BL__TestActionPath path, Schema.BL__TestAction.QueryRequest request) {return SelectSingleBL__TestAction(path.path,request);}
			public BL__TestAction SelectSingleBL__TestAction(string path) {return SelectSingleBL__TestAction(path,null);}
			/// <summary>
			/// Single-row BL__TestAction lookup following the shared sequence of steps.
			/// </summary>
			public BL__TestAction SelectSingleBL__TestAction(string path, Schema.BL__TestAction.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BL__TestAction.QueryRequest();

				// Changes any request the caller supplied.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BL__TestActionSequence(dat);
				
				// Null for an empty result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BL__NewUserSignUp typed path forwarded with a null request.
			/// </summary>
			public BL__NewUserSignUpSequence SelectBL__NewUserSignUp(Schema.PathBuilder.BL__NewUserSignUpPath path) { return SelectBL__NewUserSignUp(path.path); }
			public BL__NewUserSignUpSequence SelectBL__NewUserSignUp(string path, Schema.BL__NewUserSignUp.QueryRequest request)
			{
				// Blank details replace a null request; otherwise the BL__NewUserSignUp request is
				// cast.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned even when the query matched nothing.
				BL__NewUserSignUpSequence ret = new BL__NewUserSignUpSequence(dat);
				return ret;
			}
			public BL__NewUserSignUpSequence SelectBL__NewUserSignUp(string path) { return SelectBL__NewUserSignUp(path, null); }
			public BL__NewUserSignUp SelectSingleBL__NewUserSignUp(Schema.PathBuilder.BL__NewUserSignUpPath path) { return SelectSingleBL__NewUserSignUp(path.path, null); }
			public BL__NewUserSignUp SelectSingleBL__NewUserSignUp(Schema.PathBuilder.BL__NewUserSignUpPath path, Schema.BL__NewUserSignUp.QueryRequest request) {return SelectSingleBL__NewUserSignUp(path.path,request);}
			public BL__NewUserSignUp SelectSingleBL__NewUserSignUp(string path) {return SelectSingleBL__NewUserSignUp(path,null);}
			/// <summary>
			/// Single-row BL__NewUserSignUp lookup; the three other overloads reach it.
			/// </summary>
			public BL__NewUserSignUp SelectSingleBL__NewUserSignUp(string path, Schema.BL__NewUserSignUp.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BL__NewUserSignUp.QueryRequest();

				// Modifies the caller's request in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BL__NewUserSignUpSequence(dat);
				
				// Zero rows produce null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BL__ImportSpreadsheet typed path reduced to its string.
			/// </summary>
			public BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(Schema.PathBuilder.BL__ImportSpreadsheetPath path) { return SelectBL__ImportSpreadsheet(path.path); }
			public BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(string path, Schema.BL__ImportSpreadsheet.QueryRequest request)
			{
				// Compiles the path each call and uses a fresh session for the query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Not checked for emptiness.
				BL__ImportSpreadsheetSequence ret = new BL__ImportSpreadsheetSequence(dat);
				return ret;
			}
			public BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(string path) { return SelectBL__ImportSpreadsheet(path, null); }
			public BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(Schema.PathBuilder.BL__ImportSpreadsheetPath path) { return SelectSingleBL__ImportSpreadsheet(path.path, null); }
			public BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(Schema.PathBuilder.BL__ImportSpreadsheetPath path, Schema.BL__ImportSpreadsheet.QueryRequest request) {return SelectSingleBL__ImportSpreadsheet(path.path,request);}
			public BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(string path) {return SelectSingleBL__ImportSpreadsheet(path,null);}
			/// <summary>
			/// Single-row BL__ImportSpreadsheet lookup with the same ensure-limit-run-null order.
			/// </summary>
			public BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(string path, Schema.BL__ImportSpreadsheet.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BL__ImportSpreadsheet.QueryRequest();

				// The caller's request keeps this limit.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BL__ImportSpreadsheetSequence(dat);
				
				// Returns null when no row matched.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BL__ImportXML typed path forwarded with no request.
			/// </summary>
			public BL__ImportXMLSequence SelectBL__ImportXML(Schema.PathBuilder.BL__ImportXMLPath path) { return SelectBL__ImportXML(path.path); }
			public BL__ImportXMLSequence SelectBL__ImportXML(string path, Schema.BL__ImportXML.QueryRequest request)
			{
				// Blank details for null, explicit cast otherwise; a new session runs the compiled
				// path.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty result is an empty sequence.
				BL__ImportXMLSequence ret = new BL__ImportXMLSequence(dat);
				return ret;
			}
			public BL__ImportXMLSequence SelectBL__ImportXML(string path) { return SelectBL__ImportXML(path, null); }
			public BL__ImportXML SelectSingleBL__ImportXML(Schema.PathBuilder.BL__ImportXMLPath path) { return SelectSingleBL__ImportXML(path.path, null); }
			public BL__ImportXML SelectSingleBL__ImportXML(Schema.PathBuilder.BL__ImportXMLPath path, Schema.BL__ImportXML.QueryRequest request) {return SelectSingleBL__ImportXML(path.path,request);}
			public BL__ImportXML SelectSingleBL__ImportXML(string path) {return SelectSingleBL__ImportXML(path,null);}
			/// <summary>
			/// Single-row BL__ImportXML lookup; request created when missing.
			/// </summary>
			public BL__ImportXML SelectSingleBL__ImportXML(string path, Schema.BL__ImportXML.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BL__ImportXML.QueryRequest();

				// Writes RowsToReturn 1 into a caller-supplied request.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BL__ImportXMLSequence(dat);
				
				// Null means no match.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BLUsersUpdatePassword typed path forwarded as a string with a null request.
			/// </summary>
			public BLUsersUpdatePasswordSequence SelectBLUsersUpdatePassword(Schema.PathBuilder.BLUsersUpdatePasswordPath path) { return SelectBLUsersUpdatePassword(path.path); }
			public BLUsersUpdatePasswordSequence SelectBLUsersUpdatePassword(string path, Schema.BLUsersUpdatePassword.QueryRequest request)
			{
				// Per-call compile and session; a supplied request is cast to QueryRequestDetails.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned without a count check.
				BLUsersUpdatePasswordSequence ret = new BLUsersUpdatePasswordSequence(dat);
				return ret;
			}
			public BLUsersUpdatePasswordSequence SelectBLUsersUpdatePassword(string path) { return SelectBLUsersUpdatePassword(path, null); }
			public BLUsersUpdatePassword SelectSingleBLUsersUpdatePassword(Schema.PathBuilder.BLUsersUpdatePasswordPath path) { return SelectSingleBLUsersUpdatePassword(path.path, null); }
			public BLUsersUpdatePassword SelectSingleBLUsersUpdatePassword(Schema.PathBuilder.BLUsersUpdatePasswordPath path, Schema.BLUsersUpdatePassword.QueryRequest request) {return SelectSingleBLUsersUpdatePassword(path.path,request);}
			public BLUsersUpdatePassword SelectSingleBLUsersUpdatePassword(string path) {return SelectSingleBLUsersUpdatePassword(path,null);}
			/// <summary>
			/// Single-row BLUsersUpdatePassword lookup; all other overloads for it land here.
			/// </summary>
			public BLUsersUpdatePassword SelectSingleBLUsersUpdatePassword(string path, Schema.BLUsersUpdatePassword.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BLUsersUpdatePassword.QueryRequest();

				// Modifies the caller's request object.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BLUsersUpdatePasswordSequence(dat);
				
				// Null for zero rows.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BLWorkflowMessagesAccept typed path reduced to its string.
			/// </summary>
			public BLWorkflowMessagesAcceptSequence SelectBLWorkflowMessagesAccept(Schema.PathBuilder.BLWorkflowMessagesAcceptPath path) { return SelectBLWorkflowMessagesAccept(path.path); }
			public BLWorkflowMessagesAcceptSequence SelectBLWorkflowMessagesAccept(string path, Schema.BLWorkflowMessagesAccept.QueryRequest request)
			{
				// Blank details replace a null request; the compiled path runs on a fresh session.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// An empty query yields a non-null sequence.
				BLWorkflowMessagesAcceptSequence ret = new BLWorkflowMessagesAcceptSequence(dat);
				return ret;
			}
			public BLWorkflowMessagesAcceptSequence SelectBLWorkflowMessagesAccept(string path) { return SelectBLWorkflowMessagesAccept(path, null); }
			public BLWorkflowMessagesAccept SelectSingleBLWorkflowMessagesAccept(Schema.PathBuilder.BLWorkflowMessagesAcceptPath path) { return SelectSingleBLWorkflowMessagesAccept(path.path, null); }
			public BLWorkflowMessagesAccept SelectSingleBLWorkflowMessagesAccept(Schema.PathBuilder.BLWorkflowMessagesAcceptPath path, Schema.BLWorkflowMessagesAccept.QueryRequest request) {return SelectSingleBLWorkflowMessagesAccept(path.path,request);}
			public BLWorkflowMessagesAccept SelectSingleBLWorkflowMessagesAccept(string path) {return SelectSingleBLWorkflowMessagesAccept(path,null);}
			/// <summary>
			/// Single-row lookup for BLWorkflowMessagesAccept following the shared order.
			/// </summary>
			public BLWorkflowMessagesAccept SelectSingleBLWorkflowMessagesAccept(string path, Schema.BLWorkflowMessagesAccept.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BLWorkflowMessagesAccept.QueryRequest();

				// The limit is applied to the caller's object when supplied.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BLWorkflowMessagesAcceptSequence(dat);
				
				// Returns null on an empty result.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BLWorkflowMessagesReject typed path forwarded with no request.
			/// </summary>
			public BLWorkflowMessagesRejectSequence SelectBLWorkflowMessagesReject(Schema.PathBuilder.BLWorkflowMessagesRejectPath path) { return SelectBLWorkflowMessagesReject(path.path); }
			public BLWorkflowMessagesRejectSequence SelectBLWorkflowMessagesReject(string path, Schema.BLWorkflowMessagesReject.QueryRequest request)
			{
				// Compiles the path per call; the optional request is cast or replaced by blank
				// details.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// No emptiness check.
				BLWorkflowMessagesRejectSequence ret = new BLWorkflowMessagesRejectSequence(dat);
				return ret;
			}
			public BLWorkflowMessagesRejectSequence SelectBLWorkflowMessagesReject(string path) { return SelectBLWorkflowMessagesReject(path, null); }
			public BLWorkflowMessagesReject SelectSingleBLWorkflowMessagesReject(Schema.PathBuilder.BLWorkflowMessagesRejectPath path) { return SelectSingleBLWorkflowMessagesReject(path.path, null); }
			public BLWorkflowMessagesReject SelectSingleBLWorkflowMessagesReject(Schema.PathBuilder.BLWorkflowMessagesRejectPath path, Schema.BLWorkflowMessagesReject.QueryRequest request) {return SelectSingleBLWorkflowMessagesReject(path.path,request);}
			public BLWorkflowMessagesReject SelectSingleBLWorkflowMessagesReject(string path) {return SelectSingleBLWorkflowMessagesReject(path,null);}
			/// <summary>
			/// Single-row BLWorkflowMessagesReject lookup; request ensured before the limit is set.
			/// </summary>
			public BLWorkflowMessagesReject SelectSingleBLWorkflowMessagesReject(string path, Schema.BLWorkflowMessagesReject.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BLWorkflowMessagesReject.QueryRequest();

				// Changes the caller's request in place.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BLWorkflowMessagesRejectSequence(dat);
				
				// Null when nothing matches.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// BLWorkflowMessagesCancel typed path forwarded as its raw string, last of the select
			/// groups.
			/// </summary>
			public BLWorkflowMessagesCancelSequence SelectBLWorkflowMessagesCancel(Schema.PathBuilder.BLWorkflowMessagesCancelPath path) { return SelectBLWorkflowMessagesCancel(path.path); }
			public BLWorkflowMessagesCancelSequence SelectBLWorkflowMessagesCancel(string path, Schema.BLWorkflowMessagesCancel.QueryRequest request)
			{
				// Blank details for a null request, explicit cast otherwise, on a new session per
				// query.
				var dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path),
					 request == null ? new QuerySource.QueryRequestDetails() : (QuerySource.QueryRequestDetails)request);
				// Returned regardless of count.
				BLWorkflowMessagesCancelSequence ret = new BLWorkflowMessagesCancelSequence(dat);
				return ret;
			}
			public BLWorkflowMessagesCancelSequence SelectBLWorkflowMessagesCancel(string path) { return SelectBLWorkflowMessagesCancel(path, null); }
			public BLWorkflowMessagesCancel SelectSingleBLWorkflowMessagesCancel(Schema.PathBuilder.BLWorkflowMessagesCancelPath path) { return SelectSingleBLWorkflowMessagesCancel(path.path, null); }
			public BLWorkflowMessagesCancel SelectSingleBLWorkflowMessagesCancel(Schema.PathBuilder.BLWorkflowMessagesCancelPath path, Schema.BLWorkflowMessagesCancel.QueryRequest request) {return SelectSingleBLWorkflowMessagesCancel(path.path,request);}
			public BLWorkflowMessagesCancel SelectSingleBLWorkflowMessagesCancel(string path) {return SelectSingleBLWorkflowMessagesCancel(path,null);}
			/// <summary>
			/// Single-row BLWorkflowMessagesCancel lookup with the same ensure, limit, run,
			/// null-on-empty steps.
			/// </summary>
			public BLWorkflowMessagesCancel SelectSingleBLWorkflowMessagesCancel(string path, Schema.BLWorkflowMessagesCancel.QueryRequest request)
			{
				if (request == null)
					request = new Schema.BLWorkflowMessagesCancel.QueryRequest();

				// A caller's request keeps RowsToReturn 1 afterwards.
				request.RowsToReturn = 1;
				IDataSource dat = host.RunSnapshotQuery
					(qeh.StartSession(), CPathExpression.Compile(path), (QuerySource.QueryRequestDetails)request);

				var list = new BLWorkflowMessagesCancelSequence(dat);
				
				// Zero rows produce null.
				if (list.Count == 0) return null;

				return list[1];
			}

			/// <summary>
			/// Inserts a _Test node under parentPath using a session opened for this call only. The
			/// node's ExportData output is what gets sent; cfg is a params array of which only the
			/// first element is used.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestPath parentPath, _Test node, params UpdateDetails[] cfg)
			{
				// cfg handling traced: calling Insert(p, n) gives an empty array, Length 0, so
				// null is passed; Insert(p, n, null) makes cfg itself null, also null; Insert(p,
				// n, a, b) passes a and ignores b.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// Success is read from the returned ActionReturn; on failure the first warning's
				// AssociatedException is rethrown and any later warnings are not surfaced.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for _TestTest2: same flow of fresh session, exported node data, first cfg
			/// entry only, and rethrow of the first warning's exception.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestTest2Path parentPath, _TestTest2 node, params UpdateDetails[] cfg)
			{
				// The parent path is sent as its raw string; the node itself is converted by
				// ExportData before the call.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for _TestTest2Tags; overload resolution picks this method from the typed
			/// parent path and node types.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestTest2TagsPath parentPath, _TestTest2Tags node, params UpdateDetails[] cfg)
			{
				// Extra UpdateDetails beyond the first are dropped here.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for _TestTags, following the shared insert flow.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestTagsPath parentPath, _TestTags node, params UpdateDetails[] cfg)
			{
				// A fresh session comes from qeh, so this insert does not share session state with
				// earlier queries or actions.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for _TestReportSubscriptions; failure is reported by exception, success
			/// returns nothing.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestReportSubscriptionsPath parentPath, _TestReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// Only cfg[0] reaches ExecuteInsert; a null or empty cfg passes null.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for _TestReportSubscriptionsArchive using the same session, export and error
			/// handling steps.
			/// </summary>
			public void Insert(Schema.PathBuilder._TestReportSubscriptionsArchivePath parentPath, _TestReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// The node is exported at call time, so changes made to it afterwards are not
				// sent.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for UserArea under the given parent path.
			/// </summary>
			public void Insert(Schema.PathBuilder.UserAreaPath parentPath, UserArea node, params UpdateDetails[] cfg)
			{
				// An empty params list, as in Insert(p, node), sends null options.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for UserAreaRoles following the shared flow.
			/// </summary>
			public void Insert(Schema.PathBuilder.UserAreaRolesPath parentPath, UserAreaRoles node, params UpdateDetails[] cfg)
			{
				// Each insert opens its own session through qeh rather than using sess.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Inserts a SYLANIX_ReportHistory node. On failure, only the first warning's
			/// exception is thrown.
			/// </summary>
			public void Insert(Schema.PathBuilder.DBF_ReportHistoryPath parentPath, DBF_ReportHistory node, params UpdateDetails[] cfg)
			{
				// Exports the DBF_ReportHistory node and sends it with the raw parent path string
				// and the first cfg entry.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for TagNavigator; failure throws, success returns nothing.
			/// </summary>
			public void Insert(Schema.PathBuilder.TagNavigatorPath parentPath, TagNavigator node, params UpdateDetails[] cfg)
			{
				// Only the first UpdateDetails is used; later ones are ignored.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for TagNavigatorAssociatedTags under the given parent path.
			/// </summary>
			public void Insert(Schema.PathBuilder.TagNavigatorAssociatedTagsPath parentPath, TagNavigatorAssociatedTags node, params UpdateDetails[] cfg)
			{
				// A new session is opened per insert.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for TagNavigator_Test with the same export and error handling.
			/// </summary>
			public void Insert(Schema.PathBuilder.TagNavigator_TestPath parentPath, TagNavigator_Test node, params UpdateDetails[] cfg)
			{
				// cfg null or empty gives null options to ExecuteInsert.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for TagNavigatorTest2.
			/// </summary>
			public void Insert(Schema.PathBuilder.TagNavigatorTest2Path parentPath, TagNavigatorTest2 node, params UpdateDetails[] cfg)
			{
				// The node's exported data, not the node object, is handed to the adapter.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for Bookmark under the given parent path.
			/// </summary>
			public void Insert(Schema.PathBuilder.BookmarkPath parentPath, Bookmark node, params UpdateDetails[] cfg)
			{
				// Extra options after cfg[0] have no effect.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingData following the shared insert flow.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataPath parentPath, StandingData node, params UpdateDetails[] cfg)
			{
				// Each call obtains its own session from qeh.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataHolidaySchedules.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataHolidaySchedulesPath parentPath, StandingDataHolidaySchedules node, params UpdateDetails[] cfg)
			{
				// cfg traced: Insert(p, n, a) passes a; Insert(p, n) passes null.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataHolidaySchedulesSchedule.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath parentPath, StandingDataHolidaySchedulesSchedule node, params UpdateDetails[] cfg)
			{
				// The parent path is sent as its raw string.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroup.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupPath parentPath, StandingDataUserGroup node, params UpdateDetails[] cfg)
			{
				// A fresh session per insert keeps this call independent of earlier ones made
				// through this object.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroupUserList.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupUserListPath parentPath, StandingDataUserGroupUserList node, params UpdateDetails[] cfg)
			{
				// Only the first UpdateDetails reaches the adapter.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroupWorkflowMessages.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath parentPath, StandingDataUserGroupWorkflowMessages node, params UpdateDetails[] cfg)
			{
				// The node is exported at the moment of the call.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroupWorkflowMessagesFileAttachments.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath parentPath, StandingDataUserGroupWorkflowMessagesFileAttachments node, params UpdateDetails[] cfg)
			{
				// Null or empty cfg gives null options.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroupReportSubscriptions.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath parentPath, StandingDataUserGroupReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// A new session is opened for this insert alone.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataUserGroupReportSubscriptionsArchive.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath parentPath, StandingDataUserGroupReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// Later UpdateDetails entries are ignored.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataScheduledReports.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataScheduledReportsPath parentPath, StandingDataScheduledReports node, params UpdateDetails[] cfg)
			{
				// Exported node data plus the raw parent path string go to ExecuteInsert.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataReportSubscriptions.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataReportSubscriptionsPath parentPath, StandingDataReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// Each insert uses its own session from qeh.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for StandingDataReportSubscriptionsArchive.
			/// </summary>
			public void Insert(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath parentPath, StandingDataReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// Only cfg[0], or null, is passed on.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Inserts a Sylanix_ReviewHistory node. Failure surfaces as the first warning's
			/// exception.
			/// </summary>
			public void Insert(Schema.PathBuilder.Dbf_ReviewHistoryPath parentPath, Dbf_ReviewHistory node, params UpdateDetails[] cfg)
			{
				// Exports the Dbf_ReviewHistory node and sends it with the parent path string and
				// the first cfg entry, on a session opened for this call.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for WorkflowGovernance.
			/// </summary>
			public void Insert(Schema.PathBuilder.WorkflowGovernancePath parentPath, WorkflowGovernance node, params UpdateDetails[] cfg)
			{
				// Null options are passed when no UpdateDetails are given.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for PendingReminders.
			/// </summary>
			public void Insert(Schema.PathBuilder.PendingRemindersPath parentPath, PendingReminders node, params UpdateDetails[] cfg)
			{
				// A fresh session per call, as in every insert here.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BL__TestAction.
			/// </summary>
			public void Insert(Schema.PathBuilder.BL__TestActionPath parentPath, BL__TestAction node, params UpdateDetails[] cfg)
			{
				// The node's ExportData result is what the adapter receives.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BL__NewUserSignUp.
			/// </summary>
			public void Insert(Schema.PathBuilder.BL__NewUserSignUpPath parentPath, BL__NewUserSignUp node, params UpdateDetails[] cfg)
			{
				// Extra options after the first are dropped.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BL__ImportSpreadsheet.
			/// </summary>
			public void Insert(Schema.PathBuilder.BL__ImportSpreadsheetPath parentPath, BL__ImportSpreadsheet node, params UpdateDetails[] cfg)
			{
				// Each call gets its own session.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BL__ImportXML.
			/// </summary>
			public void Insert(Schema.PathBuilder.BL__ImportXMLPath parentPath, BL__ImportXML node, params UpdateDetails[] cfg)
			{
				// Null or empty cfg sends null options.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BLUsersUpdatePassword.
			/// </summary>
			public void Insert(Schema.PathBuilder.BLUsersUpdatePasswordPath parentPath, BLUsersUpdatePassword node, params UpdateDetails[] cfg)
			{
				// Exported data and the raw parent path go to ExecuteInsert.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BLWorkflowMessagesAccept.
			/// </summary>
			public void Insert(Schema.PathBuilder.BLWorkflowMessagesAcceptPath parentPath, BLWorkflowMessagesAccept node, params UpdateDetails[] cfg)
			{
				// Only cfg[0] is used.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BLWorkflowMessagesReject.
			/// </summary>
			public void Insert(Schema.PathBuilder.BLWorkflowMessagesRejectPath parentPath, BLWorkflowMessagesReject node, params UpdateDetails[] cfg)
			{
				// A new session is opened for this insert.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Insert for BLWorkflowMessagesCancel, last of the insert methods.
			/// </summary>
			public void Insert(Schema.PathBuilder.BLWorkflowMessagesCancelPath parentPath, BLWorkflowMessagesCancel node, params UpdateDetails[] cfg)
			{
				// Null options when cfg is null or empty.
				ActionReturn ret = qeh.StartSession().InsertAction.ExecuteInsert
					(parentPath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// Failure surfaces only as the first warning's exception.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Updates the _Test node at nodePath. The node must already have ChangesOnly set,
			/// which per the message comes from calling GetChanges; otherwise it is refused before
			/// any session is opened.
			/// </summary>
			public void Update(Schema.PathBuilder._TestPath nodePath, _Test node, params UpdateDetails[] cfg)
			{
				// Checked first, so a node without ChangesOnly never reaches the adapter and no
				// session is started; callers see an ApplicationException instead of a partial
				// update.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Same argument shape as insert: the raw node path, the exported node, and only
				// the first cfg entry or null.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// On failure the first warning's AssociatedException is rethrown; later warnings
				// are dropped.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for _TestTest2; refuses nodes without ChangesOnly.
			/// </summary>
			public void Update(Schema.PathBuilder._TestTest2Path nodePath, _TestTest2 node, params UpdateDetails[] cfg)
			{
				// The guard runs before StartSession, so a refused update opens no session.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only cfg[0] is passed; Update(p, node) with no options sends null.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for _TestTest2Tags with the same ChangesOnly precondition.
			/// </summary>
			public void Update(Schema.PathBuilder._TestTest2TagsPath nodePath, _TestTest2Tags node, params UpdateDetails[] cfg)
			{
				// A node still carrying full data rather than changes is rejected here.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// A fresh session is opened for this update only.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for _TestTags.
			/// </summary>
			public void Update(Schema.PathBuilder._TestTagsPath nodePath, _TestTags node, params UpdateDetails[] cfg)
			{
				// Precondition: ChangesOnly must be true.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported node data goes to ExecuteUpdate with the raw path string.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for _TestReportSubscriptions.
			/// </summary>
			public void Update(Schema.PathBuilder._TestReportSubscriptionsPath nodePath, _TestReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// Without ChangesOnly the call throws before contacting the adapter.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Later UpdateDetails entries are ignored.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for _TestReportSubscriptionsArchive.
			/// </summary>
			public void Update(Schema.PathBuilder._TestReportSubscriptionsArchivePath nodePath, _TestReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// Refuses nodes that were not reduced to changes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Each update opens its own session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for UserArea.
			/// </summary>
			public void Update(Schema.PathBuilder.UserAreaPath nodePath, UserArea node, params UpdateDetails[] cfg)
			{
				// ChangesOnly guard runs first.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Null or empty cfg gives null options.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for UserAreaRoles.
			/// </summary>
			public void Update(Schema.PathBuilder.UserAreaRolesPath nodePath, UserAreaRoles node, params UpdateDetails[] cfg)
			{
				// A full node without ChangesOnly is rejected with ApplicationException.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// The node is exported at call time.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Updates a SYLANIX_ReportHistory node. A node without ChangesOnly set is refused.
			/// </summary>
			public void Update(Schema.PathBuilder.DBF_ReportHistoryPath nodePath, DBF_ReportHistory node, params UpdateDetails[] cfg)
			{
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Sends the exported DBF_ReportHistory changes on a fresh session with only cfg[0]
				// or null as options.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// Only the first warning's exception is thrown on failure.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for TagNavigator; requires ChangesOnly.
			/// </summary>
			public void Update(Schema.PathBuilder.TagNavigatorPath nodePath, TagNavigator node, params UpdateDetails[] cfg)
			{
				// Checked before any session is opened.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Update options come from cfg[0] alone.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for TagNavigatorAssociatedTags.
			/// </summary>
			public void Update(Schema.PathBuilder.TagNavigatorAssociatedTagsPath nodePath, TagNavigatorAssociatedTags node, params UpdateDetails[] cfg)
			{
				// Nodes without ChangesOnly are refused.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// A new session per update.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for TagNavigator_Test.
			/// </summary>
			public void Update(Schema.PathBuilder.TagNavigator_TestPath nodePath, TagNavigator_Test node, params UpdateDetails[] cfg)
			{
				// Guard precedes all adapter work.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported node data and the raw path are sent.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for TagNavigatorTest2.
			/// </summary>
			public void Update(Schema.PathBuilder.TagNavigatorTest2Path nodePath, TagNavigatorTest2 node, params UpdateDetails[] cfg)
			{
				// ChangesOnly must be true to proceed.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Null options when no UpdateDetails are supplied.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for Bookmark.
			/// </summary>
			public void Update(Schema.PathBuilder.BookmarkPath nodePath, Bookmark node, params UpdateDetails[] cfg)
			{
				// Refuses full nodes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only the first cfg entry is used.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingData.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataPath nodePath, StandingData node, params UpdateDetails[] cfg)
			{
				// The ChangesOnly check runs before StartSession.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Each update gets its own session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataHolidaySchedules.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataHolidaySchedulesPath nodePath, StandingDataHolidaySchedules node, params UpdateDetails[] cfg)
			{
				// A node without ChangesOnly throws ApplicationException.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported changes plus the raw node path go to ExecuteUpdate.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataHolidaySchedulesSchedule.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath nodePath, StandingDataHolidaySchedulesSchedule node, params UpdateDetails[] cfg)
			{
				// Guard on ChangesOnly comes first.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// cfg traced: Update(p, n, a, b) passes a; Update(p, n) passes null.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroup.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupPath nodePath, StandingDataUserGroup node, params UpdateDetails[] cfg)
			{
				// Refuses nodes not reduced to changes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// A fresh session is opened for this update.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroupUserList.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupUserListPath nodePath, StandingDataUserGroupUserList node, params UpdateDetails[] cfg)
			{
				// ChangesOnly must be set.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only cfg[0] reaches the adapter.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroupWorkflowMessages.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath nodePath, StandingDataUserGroupWorkflowMessages node, params UpdateDetails[] cfg)
			{
				// Checked before any adapter call.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// The node is exported when the call is made.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroupWorkflowMessagesFileAttachments.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath nodePath, StandingDataUserGroupWorkflowMessagesFileAttachments node, params UpdateDetails[] cfg)
			{
				// Without ChangesOnly the method throws.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Null options when cfg is null or empty.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroupReportSubscriptions.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath nodePath, StandingDataUserGroupReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// The ChangesOnly precondition applies here too.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Each call uses its own session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataUserGroupReportSubscriptionsArchive.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath nodePath, StandingDataUserGroupReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// Refuses full nodes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Later UpdateDetails are ignored.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataScheduledReports.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataScheduledReportsPath nodePath, StandingDataScheduledReports node, params UpdateDetails[] cfg)
			{
				// Guard on ChangesOnly first.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported changes and the raw path string are sent.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataReportSubscriptions.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataReportSubscriptionsPath nodePath, StandingDataReportSubscriptions node, params UpdateDetails[] cfg)
			{
				// A node without ChangesOnly never reaches the adapter.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// A fresh session per update.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for StandingDataReportSubscriptionsArchive.
			/// </summary>
			public void Update(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath nodePath, StandingDataReportSubscriptionsArchive node, params UpdateDetails[] cfg)
			{
				// ChangesOnly must be true.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only cfg[0], or null, is passed.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Updates a Sylanix_ReviewHistory node. Only cfg[0] is used.
			/// </summary>
			public void Update(Schema.PathBuilder.Dbf_ReviewHistoryPath nodePath, Dbf_ReviewHistory node, params UpdateDetails[] cfg)
			{
				// Refuses a Dbf_ReviewHistory node without ChangesOnly before any session is
				// opened.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported changes go out on a session opened for this call.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// Failure surfaces as the first warning's exception only.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for WorkflowGovernance.
			/// </summary>
			public void Update(Schema.PathBuilder.WorkflowGovernancePath nodePath, WorkflowGovernance node, params UpdateDetails[] cfg)
			{
				// ChangesOnly guard runs first.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Null options when no UpdateDetails are given.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for PendingReminders.
			/// </summary>
			public void Update(Schema.PathBuilder.PendingRemindersPath nodePath, PendingReminders node, params UpdateDetails[] cfg)
			{
				// Refuses nodes not reduced to changes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Each update opens its own session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BL__TestAction.
			/// </summary>
			public void Update(Schema.PathBuilder.BL__TestActionPath nodePath, BL__TestAction node, params UpdateDetails[] cfg)
			{
				// Without ChangesOnly an ApplicationException is thrown.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only the first cfg entry is used.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BL__NewUserSignUp.
			/// </summary>
			public void Update(Schema.PathBuilder.BL__NewUserSignUpPath nodePath, BL__NewUserSignUp node, params UpdateDetails[] cfg)
			{
				// Checked before StartSession.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported node data and the raw path are sent.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BL__ImportSpreadsheet.
			/// </summary>
			public void Update(Schema.PathBuilder.BL__ImportSpreadsheetPath nodePath, BL__ImportSpreadsheet node, params UpdateDetails[] cfg)
			{
				// ChangesOnly must be set.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// A fresh session for this update.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BL__ImportXML.
			/// </summary>
			public void Update(Schema.PathBuilder.BL__ImportXMLPath nodePath, BL__ImportXML node, params UpdateDetails[] cfg)
			{
				// Refuses full nodes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Null or empty cfg gives null options.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BLUsersUpdatePassword.
			/// </summary>
			public void Update(Schema.PathBuilder.BLUsersUpdatePasswordPath nodePath, BLUsersUpdatePassword node, params UpdateDetails[] cfg)
			{
				// Guard precedes all adapter work.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Later UpdateDetails entries have no effect.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BLWorkflowMessagesAccept.
			/// </summary>
			public void Update(Schema.PathBuilder.BLWorkflowMessagesAcceptPath nodePath, BLWorkflowMessagesAccept node, params UpdateDetails[] cfg)
			{
				// ChangesOnly required.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Each call gets its own session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BLWorkflowMessagesReject.
			/// </summary>
			public void Update(Schema.PathBuilder.BLWorkflowMessagesRejectPath nodePath, BLWorkflowMessagesReject node, params UpdateDetails[] cfg)
			{
				// A node without ChangesOnly throws here.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Only cfg[0] is passed.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Update for BLWorkflowMessagesCancel, last of the update methods.
			/// </summary>
			public void Update(Schema.PathBuilder.BLWorkflowMessagesCancelPath nodePath, BLWorkflowMessagesCancel node, params UpdateDetails[] cfg)
			{
				// Refuses nodes not reduced to changes.
				if (!node.ChangesOnly)
					throw new System.ApplicationException("Please run GetChanges on the node before passing into Update");

				// Exported changes sent on a fresh session.
				ActionReturn ret = qeh.StartSession().UpdateAction.ExecuteUpdate
					(nodePath.path, node.ExportData(), Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false,
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Deletes the _Test node at nodePath. No node object is needed; the adapter receives
			/// the element name as a string literal plus the raw path, on a session opened for this
			/// call.
			/// </summary>
			public void Delete_Test(Schema.PathBuilder._TestPath nodePath, params UpdateDetails[] cfg)
			{
				// The element name is the first argument and differs per delete method; cfg
				// handling matches insert and update, so Delete_Test(p) passes null options.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_Test", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// On failure the first warning's AssociatedException is rethrown.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for _TestTest2, identified to the adapter by the literal "_TestTest2".
			/// </summary>
			public void Delete_TestTest2(Schema.PathBuilder._TestTest2Path nodePath, params UpdateDetails[] cfg)
			{
				// A fresh session per delete; only cfg[0] is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_TestTest2", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for _TestTest2Tags by element name and path.
			/// </summary>
			public void Delete_TestTest2Tags(Schema.PathBuilder._TestTest2TagsPath nodePath, params UpdateDetails[] cfg)
			{
				// Null options when cfg is null or empty.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_TestTest2Tags", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for _TestTags.
			/// </summary>
			public void Delete_TestTags(Schema.PathBuilder._TestTagsPath nodePath, params UpdateDetails[] cfg)
			{
				// The literal element name and raw path go to ExecuteDelete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_TestTags", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for _TestReportSubscriptions.
			/// </summary>
			public void Delete_TestReportSubscriptions(Schema.PathBuilder._TestReportSubscriptionsPath nodePath, params UpdateDetails[] cfg)
			{
				// Each delete opens its own session.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_TestReportSubscriptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for _TestReportSubscriptionsArchive.
			/// </summary>
			public void Delete_TestReportSubscriptionsArchive(Schema.PathBuilder._TestReportSubscriptionsArchivePath nodePath, params UpdateDetails[] cfg)
			{
				// Later UpdateDetails entries are ignored.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("_TestReportSubscriptionsArchive", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for UserArea by element name.
			/// </summary>
			public void DeleteUserArea(Schema.PathBuilder.UserAreaPath nodePath, params UpdateDetails[] cfg)
			{
				// Only cfg[0] or null is passed.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("UserArea", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for UserAreaRoles.
			/// </summary>
			public void DeleteUserAreaRoles(Schema.PathBuilder.UserAreaRolesPath nodePath, params UpdateDetails[] cfg)
			{
				// A new session is opened for this delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("UserAreaRoles", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Deletes by path under "DBF_ReportHistory", the type's schema element name.
			/// </summary>
			public void DeleteSYLANIX_ReportHistory(Schema.PathBuilder.DBF_ReportHistoryPath nodePath, params UpdateDetails[] cfg)
			{
				// The method name says SYLANIX_ReportHistory but the string sent is
				// "DBF_ReportHistory", matching the path type; the delete runs on a fresh session
				// with cfg[0] or null.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("DBF_ReportHistory", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for TagNavigator.
			/// </summary>
			public void DeleteTagNavigator(Schema.PathBuilder.TagNavigatorPath nodePath, params UpdateDetails[] cfg)
			{
				// Element name literal plus raw path string.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("TagNavigator", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for TagNavigatorAssociatedTags.
			/// </summary>
			public void DeleteTagNavigatorAssociatedTags(Schema.PathBuilder.TagNavigatorAssociatedTagsPath nodePath, params UpdateDetails[] cfg)
			{
				// Null options when no UpdateDetails are given.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("TagNavigatorAssociatedTags", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for TagNavigator_Test.
			/// </summary>
			public void DeleteTagNavigator_Test(Schema.PathBuilder.TagNavigator_TestPath nodePath, params UpdateDetails[] cfg)
			{
				// Each delete uses its own session.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("TagNavigator_Test", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for TagNavigatorTest2.
			/// </summary>
			public void DeleteTagNavigatorTest2(Schema.PathBuilder.TagNavigatorTest2Path nodePath, params UpdateDetails[] cfg)
			{
				// Only the first cfg entry is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("TagNavigatorTest2", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for Bookmark.
			/// </summary>
			public void DeleteBookmark(Schema.PathBuilder.BookmarkPath nodePath, params UpdateDetails[] cfg)
			{
				// The literal "Bookmark" identifies the element to the adapter.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("Bookmark", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingData.
			/// </summary>
			public void DeleteStandingData(Schema.PathBuilder.StandingDataPath nodePath, params UpdateDetails[] cfg)
			{
				// A fresh session per call.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingData", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataHolidaySchedules.
			/// </summary>
			public void DeleteStandingDataHolidaySchedules(Schema.PathBuilder.StandingDataHolidaySchedulesPath nodePath, params UpdateDetails[] cfg)
			{
				// Null or empty cfg sends null options.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataHolidaySchedules", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataHolidaySchedulesSchedule.
			/// </summary>
			public void DeleteStandingDataHolidaySchedulesSchedule(Schema.PathBuilder.StandingDataHolidaySchedulesSchedulePath nodePath, params UpdateDetails[] cfg)
			{
				// Element name and raw path go to ExecuteDelete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataHolidaySchedulesSchedule", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroup.
			/// </summary>
			public void DeleteStandingDataUserGroup(Schema.PathBuilder.StandingDataUserGroupPath nodePath, params UpdateDetails[] cfg)
			{
				// Later options are ignored.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroup", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroupUserList.
			/// </summary>
			public void DeleteStandingDataUserGroupUserList(Schema.PathBuilder.StandingDataUserGroupUserListPath nodePath, params UpdateDetails[] cfg)
			{
				// A new session is opened for this delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroupUserList", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroupWorkflowMessages.
			/// </summary>
			public void DeleteStandingDataUserGroupWorkflowMessages(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesPath nodePath, params UpdateDetails[] cfg)
			{
				// Only cfg[0] is passed on.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroupWorkflowMessages", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroupWorkflowMessagesFileAttachments.
			/// </summary>
			public void DeleteStandingDataUserGroupWorkflowMessagesFileAttachments(Schema.PathBuilder.StandingDataUserGroupWorkflowMessagesFileAttachmentsPath nodePath, params UpdateDetails[] cfg)
			{
				// The full entity name is sent as the element string.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroupWorkflowMessagesFileAttachments", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroupReportSubscriptions.
			/// </summary>
			public void DeleteStandingDataUserGroupReportSubscriptions(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsPath nodePath, params UpdateDetails[] cfg)
			{
				// Each delete opens its own session.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroupReportSubscriptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataUserGroupReportSubscriptionsArchive.
			/// </summary>
			public void DeleteStandingDataUserGroupReportSubscriptionsArchive(Schema.PathBuilder.StandingDataUserGroupReportSubscriptionsArchivePath nodePath, params UpdateDetails[] cfg)
			{
				// Null options when cfg is null or empty.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataUserGroupReportSubscriptionsArchive", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataScheduledReports.
			/// </summary>
			public void DeleteStandingDataScheduledReports(Schema.PathBuilder.StandingDataScheduledReportsPath nodePath, params UpdateDetails[] cfg)
			{
				// Literal element name plus raw path string.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataScheduledReports", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataReportSubscriptions.
			/// </summary>
			public void DeleteStandingDataReportSubscriptions(Schema.PathBuilder.StandingDataReportSubscriptionsPath nodePath, params UpdateDetails[] cfg)
			{
				// Only the first UpdateDetails is used.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataReportSubscriptions", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for StandingDataReportSubscriptionsArchive.
			/// </summary>
			public void DeleteStandingDataReportSubscriptionsArchive(Schema.PathBuilder.StandingDataReportSubscriptionsArchivePath nodePath, params UpdateDetails[] cfg)
			{
				// A fresh session per delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("StandingDataReportSubscriptionsArchive", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Deletes by path under "Dbf_ReviewHistory", the type's schema element name.
			/// </summary>
			public void DeleteSylanix_ReviewHistory(Schema.PathBuilder.Dbf_ReviewHistoryPath nodePath, params UpdateDetails[] cfg)
			{
				// Sends "Dbf_ReviewHistory", matching the path type rather than the
				// Sylanix_ReviewHistory method name, with the raw path and cfg[0] or null.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("Dbf_ReviewHistory", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for WorkflowGovernance.
			/// </summary>
			public void DeleteWorkflowGovernance(Schema.PathBuilder.WorkflowGovernancePath nodePath, params UpdateDetails[] cfg)
			{
				// Each call uses its own session.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("WorkflowGovernance", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for PendingReminders.
			/// </summary>
			public void DeletePendingReminders(Schema.PathBuilder.PendingRemindersPath nodePath, params UpdateDetails[] cfg)
			{
				// Null options when no UpdateDetails are given.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("PendingReminders", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BL__TestAction.
			/// </summary>
			public void DeleteBL__TestAction(Schema.PathBuilder.BL__TestActionPath nodePath, params UpdateDetails[] cfg)
			{
				// Element name literal and raw path go to ExecuteDelete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BL__TestAction", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BL__NewUserSignUp.
			/// </summary>
			public void DeleteBL__NewUserSignUp(Schema.PathBuilder.BL__NewUserSignUpPath nodePath, params UpdateDetails[] cfg)
			{
				// Only cfg[0] is passed on.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BL__NewUserSignUp", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BL__ImportSpreadsheet.
			/// </summary>
			public void DeleteBL__ImportSpreadsheet(Schema.PathBuilder.BL__ImportSpreadsheetPath nodePath, params UpdateDetails[] cfg)
			{
				// A new session for this delete.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BL__ImportSpreadsheet", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BL__ImportXML.
			/// </summary>
			public void DeleteBL__ImportXML(Schema.PathBuilder.BL__ImportXMLPath nodePath, params UpdateDetails[] cfg)
			{
				// Later UpdateDetails are ignored.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BL__ImportXML", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BLUsersUpdatePassword.
			/// </summary>
			public void DeleteBLUsersUpdatePassword(Schema.PathBuilder.BLUsersUpdatePasswordPath nodePath, params UpdateDetails[] cfg)
			{
				// Null or empty cfg sends null options.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BLUsersUpdatePassword", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BLWorkflowMessagesAccept.
			/// </summary>
			public void DeleteBLWorkflowMessagesAccept(Schema.PathBuilder.BLWorkflowMessagesAcceptPath nodePath, params UpdateDetails[] cfg)
			{
				// Each delete opens its own session.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BLWorkflowMessagesAccept", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BLWorkflowMessagesReject.
			/// </summary>
			public void DeleteBLWorkflowMessagesReject(Schema.PathBuilder.BLWorkflowMessagesRejectPath nodePath, params UpdateDetails[] cfg)
			{
				// Element name and raw path string are sent.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BLWorkflowMessagesReject", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
			/// <summary>
			/// Delete for BLWorkflowMessagesCancel, last of the delete methods.
			/// </summary>
			public void DeleteBLWorkflowMessagesCancel(Schema.PathBuilder.BLWorkflowMessagesCancelPath nodePath, params UpdateDetails[] cfg)
			{
				// Only the first cfg entry or null reaches the adapter.
				ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete
					("BLWorkflowMessagesCancel", nodePath.path, Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, 
				 		(cfg != null && cfg.Length > 0) ? cfg[0] : null);
				// Failure is reported only through the first warning's exception.
				if (!ret.Successful)
					throw ret.Warnings[0].AssociatedException;
			}
		}
	}
}
