namespace BribeNia.DbFramework
{
	// Namespace have collections of query engine native functions
	using Microsoft.Win32;

	using ZenriNex;



	/// ------------------------------------------------------------------------
	/// <summary>
	/// SqlDatabaseClass functions
	/// These are functions used to query in data in the SqlDatabase data source
	/// using the native syntax of the data source.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Each query function takes uses a path expression to select and filter
	/// records from the requested collection, and additionally takes a
	/// QueryRequest object to control how the addtional parts of the query request
	/// behave.
	/// </para>
	/// <para>
	/// The result of the query functions normally is in the form of a sequence 
	/// relative to the selected collection.  The sequence will be a subtype of the 
	/// Breeze structure and is a list bearing the name Y where the collection 
	/// is named X.  For all of these functions, there
	/// is a corresponding function named SelectSingleX.
	/// The SelectSingleX function will
	/// return a single record and relative to the selected sequence.
	/// </para>
	/// <para>
	/// The path can be any valid path, that is any path as normally understood.
	/// The last component of the path need not be a collection.  The functions for
	/// querying in data will take as much of the path as forms a valid collection.
	/// Apart from the path expression, the querying is not otherwise constrained
	/// to use a 'natural' path expression, including the criterion of any predicate.
	/// 
	/// For each collection or collections within an object class in
	/// the source space there will be a correspondingly named set of functions.
	/// 
	/// This module contains query functions for data source 'SqlDatabaseClass'.
	/// </para>
	/// </remarks>
	/// <!-- -->
	/// ------------------------------------------------------------------------
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActions
			/// Returns either null, or a single instance of ApplicationActions
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActions.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActions is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsSequence would be a Breeze structure that
			/// lists instances of ApplicationActions.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActions SelectSingleApplicationActions(string path, DbFramework.Schema.ApplicationActions.QueryRequest request)
			{
				// A null request is replaced by a fresh typed request so that the row limit set
				// next always has an object to go on. A request passed in by the caller is used as
				// is, not copied.
				if (request == null) request = new DbFramework.Schema.ApplicationActions.QueryRequest();
				// This writes into the caller's request object, so after the call that object
				// keeps RowsToReturn at 1 and will cap any later query it is reused for. Capping
				// here means the source is asked for one row, not a whole collection that would
				// then be cut down.
				request.RowsToReturn = 1;
				// Every call opens its own session through StartSession and compiles the path text
				// anew, so two single selects share no session state. A path that does not compile
				// fails here, before any sequence is built.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationActionsSequence seq = new DbFramework.Schema.ApplicationActionsSequence(ds);
				// An empty selection gives null rather than an exception, so callers must check
				// for null before using the record.
				if (seq.Count == 0) return null;
				// Index 1 is read only after Count has shown at least one record. Which record
				// that is depends on the sequence's indexer, and with the row cap above at most
				// one is expected.
				DbFramework.Schema.ApplicationActions single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsPrepareScript
			/// Returns a sequence of ApplicationActionsPrepareScript
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsPrepareScript.
			/// It will return a list of Breeze structures, ApplicationActionsPrepareScriptSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsPrepareScript is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsPrepareScriptSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsPrepareScript.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/PrepareScript
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsPrepareScriptSequence SelectApplicationActionsPrepareScript(DbFramework.Schema.PathBuilder.ApplicationActionsPrepareScriptPath path)
			{
				// Only the raw path string is taken from the builder, so this behaves exactly like
				// the string form with no request.
				return SelectApplicationActionsPrepareScript(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsPrepareScript
			/// Returns a sequence of ApplicationActionsPrepareScript
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsPrepareScript.
			/// It will return a list of Breeze structures, ApplicationActionsPrepareScriptSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsPrepareScript is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsPrepareScriptSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsPrepareScript.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/PrepareScript
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsPrepareScriptSequence SelectApplicationActionsPrepareScript(string path, DbFramework.Schema.ApplicationActionsPrepareScript.QueryRequest request)
			{
				// With no request, the general QuerySource.QueryRequestDetails default goes to the
				// host instead of the typed request the single form builds. No row cap is set, so
				// the whole selected collection comes back. A fresh session is started on each
				// call.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// The sequence wraps whatever the data source holds. An empty selection gives an
				// empty sequence, never null.
				DbFramework.Schema.ApplicationActionsPrepareScriptSequence seq = new DbFramework.Schema.ApplicationActionsPrepareScriptSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationActionsPrepareScriptSequence SelectApplicationActionsPrepareScript(string path)
			{
				// Passing null chooses the default request details in the two-argument overload.
				return SelectApplicationActionsPrepareScript(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsPrepareScript
			/// Returns either null, or a single instance of ApplicationActionsPrepareScript
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsPrepareScript.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsPrepareScript is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsPrepareScriptSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsPrepareScript.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsPrepareScript SelectSingleApplicationActionsPrepareScript(DbFramework.Schema.PathBuilder.ApplicationActionsPrepareScriptPath path)
			{
				// A null request here makes the single form build its own typed request, so no
				// caller object is changed.
				return SelectSingleApplicationActionsPrepareScript(path.path, null);
			}

			public DbFramework.Schema.ApplicationActionsPrepareScript SelectSingleApplicationActionsPrepareScript(DbFramework.Schema.PathBuilder.ApplicationActionsPrepareScriptPath path, DbFramework.Schema.ApplicationActionsPrepareScript.QueryRequest request)
			{
				// When a request is given, it is passed through unchanged. The single form then
				// sets its RowsToReturn to 1, and that value stays on the caller's object.
				return SelectSingleApplicationActionsPrepareScript(path.path, request);
			}

			public DbFramework.Schema.ApplicationActionsPrepareScript SelectSingleApplicationActionsPrepareScript(string path)
			{
				// A null request keeps the row cap on an internal object, not on a caller's one.
				return SelectSingleApplicationActionsPrepareScript(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsPrepareScript
			/// Returns either null, or a single instance of ApplicationActionsPrepareScript
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsPrepareScript.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsPrepareScript is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsPrepareScriptSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsPrepareScript.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsPrepareScript SelectSingleApplicationActionsPrepareScript(string path, DbFramework.Schema.ApplicationActionsPrepareScript.QueryRequest request)
			{
				// A null request is replaced by a new typed request so the row cap below can
				// always be set.
				if (request == null) request = new DbFramework.Schema.ApplicationActionsPrepareScript.QueryRequest();
				// This overwrites any row count the caller set, and the change stays on the
				// caller's object after return.
				request.RowsToReturn = 1;
				// Each call starts its own session and compiles the path string again.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationActionsPrepareScriptSequence seq = new DbFramework.Schema.ApplicationActionsPrepareScriptSequence(ds);
				// No match gives null, not an exception.
				if (seq.Count == 0) return null;
				// Reached only when Count is at least 1, so index 1 is there to read under the cap
				// of one row.
				DbFramework.Schema.ApplicationActionsPrepareScript single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsInlineScript
			/// Returns a sequence of ApplicationActionsInlineScript
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsInlineScript.
			/// It will return a list of Breeze structures, ApplicationActionsInlineScriptSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsInlineScript is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsInlineScriptSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsInlineScript.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/LogonsActions/Script
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsInlineScriptSequence SelectApplicationActionsInlineScript(DbFramework.Schema.PathBuilder.ApplicationActionsInlineScriptPath path)
			{
				// Forwards only the builder's path text, so the default request details apply.
				return SelectApplicationActionsInlineScript(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsInlineScript
			/// Returns a sequence of ApplicationActionsInlineScript
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsInlineScript.
			/// It will return a list of Breeze structures, ApplicationActionsInlineScriptSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsInlineScript is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsInlineScriptSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsInlineScript.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/LogonsActions/Script
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsInlineScriptSequence SelectApplicationActionsInlineScript(string path, DbFramework.Schema.ApplicationActionsInlineScript.QueryRequest request)
			{
				// With a null request the host gets the general default details with no row cap,
				// so every record matched by the path is returned.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// An empty match gives an empty sequence, not null.
				DbFramework.Schema.ApplicationActionsInlineScriptSequence seq = new DbFramework.Schema.ApplicationActionsInlineScriptSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationActionsInlineScriptSequence SelectApplicationActionsInlineScript(string path)
			{
				// Null here selects the default request details.
				return SelectApplicationActionsInlineScript(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsInlineScript
			/// Returns either null, or a single instance of ApplicationActionsInlineScript
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsInlineScript.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsInlineScript is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsInlineScriptSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsInlineScript.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsInlineScript SelectSingleApplicationActionsInlineScript(DbFramework.Schema.PathBuilder.ApplicationActionsInlineScriptPath path)
			{
				// A null request lets the single form create an internal request, so no caller
				// state is touched.
				return SelectSingleApplicationActionsInlineScript(path.path, null);
			}

			public DbFramework.Schema.ApplicationActionsInlineScript SelectSingleApplicationActionsInlineScript(DbFramework.Schema.PathBuilder.ApplicationActionsInlineScriptPath path, DbFramework.Schema.ApplicationActionsInlineScript.QueryRequest request)
			{
				// The given request goes through unchanged and will have RowsToReturn set to 1 by
				// the single form.
				return SelectSingleApplicationActionsInlineScript(path.path, request);
			}

			public DbFramework.Schema.ApplicationActionsInlineScript SelectSingleApplicationActionsInlineScript(string path)
			{
				// The default request is built inside the single form.
				return SelectSingleApplicationActionsInlineScript(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsInlineScript
			/// Returns either null, or a single instance of ApplicationActionsInlineScript
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsInlineScript.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsInlineScript is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsInlineScriptSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsInlineScript.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsInlineScript SelectSingleApplicationActionsInlineScript(string path, DbFramework.Schema.ApplicationActionsInlineScript.QueryRequest request)
			{
				// A null request is swapped for a typed one so the cap below always has a target.
				if (request == null) request = new DbFramework.Schema.ApplicationActionsInlineScript.QueryRequest();
				// This replaces the caller's own row count, and the value 1 stays on that object
				// afterwards.
				request.RowsToReturn = 1;
				// A new session and a freshly compiled path on every call.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationActionsInlineScriptSequence seq = new DbFramework.Schema.ApplicationActionsInlineScriptSequence(ds);
				// No match returns null.
				if (seq.Count == 0) return null;
				// Index 1 is read only after a non-empty count.
				DbFramework.Schema.ApplicationActionsInlineScript single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsRequiredRoles
			/// Returns a sequence of ApplicationActionsRequiredRoles
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsRequiredRoles.
			/// It will return a list of Breeze structures, ApplicationActionsRequiredRolesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsRequiredRoles is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsRequiredRolesSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsRequiredRoles.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/LogonsActions/RequiredRoles
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsRequiredRolesSequence SelectApplicationActionsRequiredRoles(DbFramework.Schema.PathBuilder.ApplicationActionsRequiredRolesPath path)
			{
				// Forwards only the builder's path text to the string overload.
				return SelectApplicationActionsRequiredRoles(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationActionsRequiredRoles
			/// Returns a sequence of ApplicationActionsRequiredRoles
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsRequiredRoles.
			/// It will return a list of Breeze structures, ApplicationActionsRequiredRolesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationActionsRequiredRoles is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationActionsRequiredRolesSequence would be
			/// a Breeze structure that lists instances of ApplicationActionsRequiredRoles.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationActions/LogonsActions/RequiredRoles
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsRequiredRolesSequence SelectApplicationActionsRequiredRoles(string path, DbFramework.Schema.ApplicationActionsRequiredRoles.QueryRequest request)
			{
				// Without a request, the general default details are sent and no row limit
				// applies.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// The result is never null. An empty collection gives an empty sequence.
				DbFramework.Schema.ApplicationActionsRequiredRolesSequence seq = new DbFramework.Schema.ApplicationActionsRequiredRolesSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationActionsRequiredRolesSequence SelectApplicationActionsRequiredRoles(string path)
			{
				// Null selects the default request details.
				return SelectApplicationActionsRequiredRoles(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsRequiredRoles
			/// Returns either null, or a single instance of ApplicationActionsRequiredRoles
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsRequiredRoles.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsRequiredRoles is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsRequiredRolesSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsRequiredRoles.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsRequiredRoles SelectSingleApplicationActionsRequiredRoles(DbFramework.Schema.PathBuilder.ApplicationActionsRequiredRolesPath path)
			{
				// A null request makes the single form use its own request object.
				return SelectSingleApplicationActionsRequiredRoles(path.path, null);
			}

			public DbFramework.Schema.ApplicationActionsRequiredRoles SelectSingleApplicationActionsRequiredRoles(DbFramework.Schema.PathBuilder.ApplicationActionsRequiredRolesPath path, DbFramework.Schema.ApplicationActionsRequiredRoles.QueryRequest request)
			{
				// The request is passed on, and the single form then sets its RowsToReturn to 1.
				return SelectSingleApplicationActionsRequiredRoles(path.path, request);
			}

			public DbFramework.Schema.ApplicationActionsRequiredRoles SelectSingleApplicationActionsRequiredRoles(string path)
			{
				// The row cap is applied to an internal request.
				return SelectSingleApplicationActionsRequiredRoles(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationActionsRequiredRoles
			/// Returns either null, or a single instance of ApplicationActionsRequiredRoles
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationActionsRequiredRoles.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationActionsRequiredRoles is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationActionsRequiredRolesSequence would be a Breeze structure that
			/// lists instances of ApplicationActionsRequiredRoles.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationActionsRequiredRoles SelectSingleApplicationActionsRequiredRoles(string path, DbFramework.Schema.ApplicationActionsRequiredRoles.QueryRequest request)
			{
				// A null request becomes a new typed request so the cap can be set.
				if (request == null) request = new DbFramework.Schema.ApplicationActionsRequiredRoles.QueryRequest();
				// This overrides and keeps any caller-set row count on the passed object.
				request.RowsToReturn = 1;
				// Each call has its own session, and the path is compiled again.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationActionsRequiredRolesSequence seq = new DbFramework.Schema.ApplicationActionsRequiredRolesSequence(ds);
				// An empty selection yields null.
				if (seq.Count == 0) return null;
				// Index 1 is read only when Count shows a record.
				DbFramework.Schema.ApplicationActionsRequiredRoles single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationJob
			/// Returns a sequence of ApplicationJob
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationJob.
			/// It will return a list of Breeze structures, ApplicationJobSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationJob is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationJobSequence would be
			/// a Breeze structure that lists instances of ApplicationJob.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationJob
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationJobSequence SelectApplicationJob(DbFramework.Schema.PathBuilder.ApplicationJobPath path)
			{
				// Only path.path is used, so the default request applies.
				return SelectApplicationJob(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationJob
			/// Returns a sequence of ApplicationJob
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationJob.
			/// It will return a list of Breeze structures, ApplicationJobSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationJob is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationJobSequence would be
			/// a Breeze structure that lists instances of ApplicationJob.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationJob
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationJobSequence SelectApplicationJob(string path, DbFramework.Schema.ApplicationJob.QueryRequest request)
			{
				// A null request falls back to the general default details, with no row cap.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// Empty results come back as an empty sequence.
				DbFramework.Schema.ApplicationJobSequence seq = new DbFramework.Schema.ApplicationJobSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationJobSequence SelectApplicationJob(string path)
			{
				// Null leads to the default details.
				return SelectApplicationJob(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationJob
			/// Returns either null, or a single instance of ApplicationJob
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationJob.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationJob is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationJobSequence would be a Breeze structure that
			/// lists instances of ApplicationJob.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationJob SelectSingleApplicationJob(DbFramework.Schema.PathBuilder.ApplicationJobPath path)
			{
				// A null request keeps the row cap off any caller object.
				return SelectSingleApplicationJob(path.path, null);
			}

			public DbFramework.Schema.ApplicationJob SelectSingleApplicationJob(DbFramework.Schema.PathBuilder.ApplicationJobPath path, DbFramework.Schema.ApplicationJob.QueryRequest request)
			{
				// The caller's request will be left with RowsToReturn set to 1.
				return SelectSingleApplicationJob(path.path, request);
			}

			public DbFramework.Schema.ApplicationJob SelectSingleApplicationJob(string path)
			{
				// The internal default request is used.
				return SelectSingleApplicationJob(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationJob
			/// Returns either null, or a single instance of ApplicationJob
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationJob.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationJob is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationJobSequence would be a Breeze structure that
			/// lists instances of ApplicationJob.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationJob SelectSingleApplicationJob(string path, DbFramework.Schema.ApplicationJob.QueryRequest request)
			{
				// A fresh typed request is made when none is given.
				if (request == null) request = new DbFramework.Schema.ApplicationJob.QueryRequest();
				// Caps the query at one row. The change stays on the caller's object.
				request.RowsToReturn = 1;
				// A new session is started for this single lookup.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationJobSequence seq = new DbFramework.Schema.ApplicationJobSequence(ds);
				// Null for no match.
				if (seq.Count == 0) return null;
				// Safe to index only because Count was non-zero.
				DbFramework.Schema.ApplicationJob single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRole
			/// Returns a sequence of ApplicationRole
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRole.
			/// It will return a list of Breeze structures, ApplicationRoleSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRole is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleSequence would be
			/// a Breeze structure that lists instances of ApplicationRole.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleSequence SelectApplicationRole(DbFramework.Schema.PathBuilder.ApplicationRolePath path)
			{
				// Forwards the builder's path text alone.
				return SelectApplicationRole(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRole
			/// Returns a sequence of ApplicationRole
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRole.
			/// It will return a list of Breeze structures, ApplicationRoleSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRole is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleSequence would be
			/// a Breeze structure that lists instances of ApplicationRole.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleSequence SelectApplicationRole(string path, DbFramework.Schema.ApplicationRole.QueryRequest request)
			{
				// With no request, all matching rows are returned under the default details.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// The sequence may be empty but is never null.
				DbFramework.Schema.ApplicationRoleSequence seq = new DbFramework.Schema.ApplicationRoleSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationRoleSequence SelectApplicationRole(string path)
			{
				// Null selects default details.
				return SelectApplicationRole(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRole
			/// Returns either null, or a single instance of ApplicationRole
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRole.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRole is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleSequence would be a Breeze structure that
			/// lists instances of ApplicationRole.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRole SelectSingleApplicationRole(DbFramework.Schema.PathBuilder.ApplicationRolePath path)
			{
				// Uses an internal request for the row cap.
				return SelectSingleApplicationRole(path.path, null);
			}

			public DbFramework.Schema.ApplicationRole SelectSingleApplicationRole(DbFramework.Schema.PathBuilder.ApplicationRolePath path, DbFramework.Schema.ApplicationRole.QueryRequest request)
			{
				// The passed request is mutated by the single form.
				return SelectSingleApplicationRole(path.path, request);
			}

			public DbFramework.Schema.ApplicationRole SelectSingleApplicationRole(string path)
			{
				// An internal default request is used.
				return SelectSingleApplicationRole(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRole
			/// Returns either null, or a single instance of ApplicationRole
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRole.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRole is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleSequence would be a Breeze structure that
			/// lists instances of ApplicationRole.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRole SelectSingleApplicationRole(string path, DbFramework.Schema.ApplicationRole.QueryRequest request)
			{
				// A null request is replaced so the cap can be set.
				if (request == null) request = new DbFramework.Schema.ApplicationRole.QueryRequest();
				// Any caller row count is replaced by 1 and stays that way.
				request.RowsToReturn = 1;
				// A separate session is used per call.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationRoleSequence seq = new DbFramework.Schema.ApplicationRoleSequence(ds);
				// Null when nothing matches.
				if (seq.Count == 0) return null;
				// Reached only with at least one record.
				DbFramework.Schema.ApplicationRole single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleApplyPermissionsFrom
			/// Returns a sequence of ApplicationRoleApplyPermissionsFrom
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleApplyPermissionsFrom.
			/// It will return a list of Breeze structures, ApplicationRoleApplyPermissionsFromSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleApplyPermissionsFrom is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleApplyPermissionsFromSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleApplyPermissionsFrom.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/ApplyPermissionsFrom
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence SelectApplicationRoleApplyPermissionsFrom(DbFramework.Schema.PathBuilder.ApplicationRoleApplyPermissionsFromPath path)
			{
				// Only the path text from the builder is used.
				return SelectApplicationRoleApplyPermissionsFrom(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleApplyPermissionsFrom
			/// Returns a sequence of ApplicationRoleApplyPermissionsFrom
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleApplyPermissionsFrom.
			/// It will return a list of Breeze structures, ApplicationRoleApplyPermissionsFromSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleApplyPermissionsFrom is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleApplyPermissionsFromSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleApplyPermissionsFrom.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/ApplyPermissionsFrom
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence SelectApplicationRoleApplyPermissionsFrom(string path, DbFramework.Schema.ApplicationRoleApplyPermissionsFrom.QueryRequest request)
			{
				// Default details with no row cap when the request is null.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// An empty selection gives an empty sequence.
				DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence seq = new DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence SelectApplicationRoleApplyPermissionsFrom(string path)
			{
				// Null picks the default details.
				return SelectApplicationRoleApplyPermissionsFrom(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleApplyPermissionsFrom
			/// Returns either null, or a single instance of ApplicationRoleApplyPermissionsFrom
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleApplyPermissionsFrom.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleApplyPermissionsFrom is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleApplyPermissionsFromSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleApplyPermissionsFrom.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleApplyPermissionsFrom SelectSingleApplicationRoleApplyPermissionsFrom(DbFramework.Schema.PathBuilder.ApplicationRoleApplyPermissionsFromPath path)
			{
				// A null request keeps the cap internal.
				return SelectSingleApplicationRoleApplyPermissionsFrom(path.path, null);
			}

			public DbFramework.Schema.ApplicationRoleApplyPermissionsFrom SelectSingleApplicationRoleApplyPermissionsFrom(DbFramework.Schema.PathBuilder.ApplicationRoleApplyPermissionsFromPath path, DbFramework.Schema.ApplicationRoleApplyPermissionsFrom.QueryRequest request)
			{
				// The caller's request ends up with RowsToReturn of 1.
				return SelectSingleApplicationRoleApplyPermissionsFrom(path.path, request);
			}

			public DbFramework.Schema.ApplicationRoleApplyPermissionsFrom SelectSingleApplicationRoleApplyPermissionsFrom(string path)
			{
				// An internal request is used.
				return SelectSingleApplicationRoleApplyPermissionsFrom(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleApplyPermissionsFrom
			/// Returns either null, or a single instance of ApplicationRoleApplyPermissionsFrom
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleApplyPermissionsFrom.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleApplyPermissionsFrom is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleApplyPermissionsFromSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleApplyPermissionsFrom.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleApplyPermissionsFrom SelectSingleApplicationRoleApplyPermissionsFrom(string path, DbFramework.Schema.ApplicationRoleApplyPermissionsFrom.QueryRequest request)
			{
				// A typed request is created when none is passed.
				if (request == null) request = new DbFramework.Schema.ApplicationRoleApplyPermissionsFrom.QueryRequest();
				// Overwrites the caller's row count, and it persists.
				request.RowsToReturn = 1;
				// Opens a new session for this query.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence seq = new DbFramework.Schema.ApplicationRoleApplyPermissionsFromSequence(ds);
				// Null for an empty selection.
				if (seq.Count == 0) return null;
				// Index 1 is read only after a positive count.
				DbFramework.Schema.ApplicationRoleApplyPermissionsFrom single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleDisableIfPresent
			/// Returns a sequence of ApplicationRoleDisableIfPresent
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleDisableIfPresent.
			/// It will return a list of Breeze structures, ApplicationRoleDisableIfPresentSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleDisableIfPresent is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleDisableIfPresentSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleDisableIfPresent.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/DisableIfPresent
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleDisableIfPresentSequence SelectApplicationRoleDisableIfPresent(DbFramework.Schema.PathBuilder.ApplicationRoleDisableIfPresentPath path)
			{
				// Forwards path text only.
				return SelectApplicationRoleDisableIfPresent(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleDisableIfPresent
			/// Returns a sequence of ApplicationRoleDisableIfPresent
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleDisableIfPresent.
			/// It will return a list of Breeze structures, ApplicationRoleDisableIfPresentSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleDisableIfPresent is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleDisableIfPresentSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleDisableIfPresent.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/DisableIfPresent
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleDisableIfPresentSequence SelectApplicationRoleDisableIfPresent(string path, DbFramework.Schema.ApplicationRoleDisableIfPresent.QueryRequest request)
			{
				// A null request means default details and no row limit.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// Never null, only possibly empty.
				DbFramework.Schema.ApplicationRoleDisableIfPresentSequence seq = new DbFramework.Schema.ApplicationRoleDisableIfPresentSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationRoleDisableIfPresentSequence SelectApplicationRoleDisableIfPresent(string path)
			{
				// Null selects default details.
				return SelectApplicationRoleDisableIfPresent(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleDisableIfPresent
			/// Returns either null, or a single instance of ApplicationRoleDisableIfPresent
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleDisableIfPresent.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleDisableIfPresent is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleDisableIfPresentSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleDisableIfPresent.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleDisableIfPresent SelectSingleApplicationRoleDisableIfPresent(DbFramework.Schema.PathBuilder.ApplicationRoleDisableIfPresentPath path)
			{
				// Uses an internal request, so no caller state changes.
				return SelectSingleApplicationRoleDisableIfPresent(path.path, null);
			}

			public DbFramework.Schema.ApplicationRoleDisableIfPresent SelectSingleApplicationRoleDisableIfPresent(DbFramework.Schema.PathBuilder.ApplicationRoleDisableIfPresentPath path, DbFramework.Schema.ApplicationRoleDisableIfPresent.QueryRequest request)
			{
				// The passed request is left with RowsToReturn of 1.
				return SelectSingleApplicationRoleDisableIfPresent(path.path, request);
			}

			public DbFramework.Schema.ApplicationRoleDisableIfPresent SelectSingleApplicationRoleDisableIfPresent(string path)
			{
				// An internal default request is used.
				return SelectSingleApplicationRoleDisableIfPresent(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleDisableIfPresent
			/// Returns either null, or a single instance of ApplicationRoleDisableIfPresent
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleDisableIfPresent.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleDisableIfPresent is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleDisableIfPresentSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleDisableIfPresent.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleDisableIfPresent SelectSingleApplicationRoleDisableIfPresent(string path, DbFramework.Schema.ApplicationRoleDisableIfPresent.QueryRequest request)
			{
				// Makes sure a request exists before the cap.
				if (request == null) request = new DbFramework.Schema.ApplicationRoleDisableIfPresent.QueryRequest();
				// The value 1 replaces and stays on the caller's row count.
				request.RowsToReturn = 1;
				// A new session on every call.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationRoleDisableIfPresentSequence seq = new DbFramework.Schema.ApplicationRoleDisableIfPresentSequence(ds);
				// Null if nothing is selected.
				if (seq.Count == 0) return null;
				// Read only after Count shows a record.
				DbFramework.Schema.ApplicationRoleDisableIfPresent single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleStages
			/// Returns a sequence of ApplicationRoleStages
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleStages.
			/// It will return a list of Breeze structures, ApplicationRoleStagesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleStages is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleStagesSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleStages.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/Stages
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleStagesSequence SelectApplicationRoleStages(DbFramework.Schema.PathBuilder.ApplicationRoleStagesPath path)
			{
				// Only the builder's path text is used.
				return SelectApplicationRoleStages(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationRoleStages
			/// Returns a sequence of ApplicationRoleStages
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleStages.
			/// It will return a list of Breeze structures, ApplicationRoleStagesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationRoleStages is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationRoleStagesSequence would be
			/// a Breeze structure that lists instances of ApplicationRoleStages.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationRole/Stages
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleStagesSequence SelectApplicationRoleStages(string path, DbFramework.Schema.ApplicationRoleStages.QueryRequest request)
			{
				// Default details and the full collection when the request is null.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// An empty result is an empty sequence.
				DbFramework.Schema.ApplicationRoleStagesSequence seq = new DbFramework.Schema.ApplicationRoleStagesSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationRoleStagesSequence SelectApplicationRoleStages(string path)
			{
				// Null leads to default details.
				return SelectApplicationRoleStages(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleStages
			/// Returns either null, or a single instance of ApplicationRoleStages
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleStages.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleStages is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleStagesSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleStages.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleStages SelectSingleApplicationRoleStages(DbFramework.Schema.PathBuilder.ApplicationRoleStagesPath path)
			{
				// An internal request holds the cap.
				return SelectSingleApplicationRoleStages(path.path, null);
			}

			public DbFramework.Schema.ApplicationRoleStages SelectSingleApplicationRoleStages(DbFramework.Schema.PathBuilder.ApplicationRoleStagesPath path, DbFramework.Schema.ApplicationRoleStages.QueryRequest request)
			{
				// The caller's request is changed to one row.
				return SelectSingleApplicationRoleStages(path.path, request);
			}

			public DbFramework.Schema.ApplicationRoleStages SelectSingleApplicationRoleStages(string path)
			{
				// An internal default request is used.
				return SelectSingleApplicationRoleStages(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationRoleStages
			/// Returns either null, or a single instance of ApplicationRoleStages
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationRoleStages.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationRoleStages is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationRoleStagesSequence would be a Breeze structure that
			/// lists instances of ApplicationRoleStages.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationRoleStages SelectSingleApplicationRoleStages(string path, DbFramework.Schema.ApplicationRoleStages.QueryRequest request)
			{
				// A typed request is created if none is given.
				if (request == null) request = new DbFramework.Schema.ApplicationRoleStages.QueryRequest();
				// The caller's row count is overwritten and stays at 1.
				request.RowsToReturn = 1;
				// A fresh session and compiled path on each call.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationRoleStagesSequence seq = new DbFramework.Schema.ApplicationRoleStagesSequence(ds);
				// Null on no match.
				if (seq.Count == 0) return null;
				// Indexed only after a non-zero count.
				DbFramework.Schema.ApplicationRoleStages single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationLanguages
			/// Returns a sequence of ApplicationLanguages
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationLanguages.
			/// It will return a list of Breeze structures, ApplicationLanguagesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationLanguages is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationLanguagesSequence would be
			/// a Breeze structure that lists instances of ApplicationLanguages.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationLanguages
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationLanguagesSequence SelectApplicationLanguages(DbFramework.Schema.PathBuilder.ApplicationLanguagesPath path)
			{
				// Forwards the path text only.
				return SelectApplicationLanguages(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationLanguages
			/// Returns a sequence of ApplicationLanguages
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationLanguages.
			/// It will return a list of Breeze structures, ApplicationLanguagesSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationLanguages is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationLanguagesSequence would be
			/// a Breeze structure that lists instances of ApplicationLanguages.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationLanguages
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationLanguagesSequence SelectApplicationLanguages(string path, DbFramework.Schema.ApplicationLanguages.QueryRequest request)
			{
				// No row cap under the default details when the request is null.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// The sequence may be empty, never null.
				DbFramework.Schema.ApplicationLanguagesSequence seq = new DbFramework.Schema.ApplicationLanguagesSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationLanguagesSequence SelectApplicationLanguages(string path)
			{
				// Null selects default details.
				return SelectApplicationLanguages(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationLanguages
			/// Returns either null, or a single instance of ApplicationLanguages
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationLanguages.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationLanguages is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationLanguagesSequence would be a Breeze structure that
			/// lists instances of ApplicationLanguages.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationLanguages SelectSingleApplicationLanguages(DbFramework.Schema.PathBuilder.ApplicationLanguagesPath path)
			{
				// An internal request is used for the cap.
				return SelectSingleApplicationLanguages(path.path, null);
			}

			public DbFramework.Schema.ApplicationLanguages SelectSingleApplicationLanguages(DbFramework.Schema.PathBuilder.ApplicationLanguagesPath path, DbFramework.Schema.ApplicationLanguages.QueryRequest request)
			{
				// The passed request keeps RowsToReturn of 1 afterwards.
				return SelectSingleApplicationLanguages(path.path, request);
			}

			public DbFramework.Schema.ApplicationLanguages SelectSingleApplicationLanguages(string path)
			{
				// An internal default request is used.
				return SelectSingleApplicationLanguages(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationLanguages
			/// Returns either null, or a single instance of ApplicationLanguages
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationLanguages.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationLanguages is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationLanguagesSequence would be a Breeze structure that
			/// lists instances of ApplicationLanguages.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationLanguages SelectSingleApplicationLanguages(string path, DbFramework.Schema.ApplicationLanguages.QueryRequest request)
			{
				// A request is created when null so the cap can be applied.
				if (request == null) request = new DbFramework.Schema.ApplicationLanguages.QueryRequest();
				// This replaces the caller's row count, and the change persists.
				request.RowsToReturn = 1;
				// Each call opens its own session.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationLanguagesSequence seq = new DbFramework.Schema.ApplicationLanguagesSequence(ds);
				// Null for an empty selection.
				if (seq.Count == 0) return null;
				// Read only when at least one record exists.
				DbFramework.Schema.ApplicationLanguages single = seq[1];
				return single;
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationServer
			/// Returns a sequence of ApplicationServer
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationServer.
			/// It will return a list of Breeze structures, ApplicationServerSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationServer is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationServerSequence would be
			/// a Breeze structure that lists instances of ApplicationServer.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationServer
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationServerSequence SelectApplicationServer(DbFramework.Schema.PathBuilder.ApplicationServerPath path)
			{
				// Only the builder's path text is forwarded.
				return SelectApplicationServer(path.path);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectApplicationServer
			/// Returns a sequence of ApplicationServer
			/// </summary>
			/// <param name="path">The path expression describing the selected
			/// collection</param>
			/// <param name="request">The query's request object</param>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationServer.
			/// It will return a list of Breeze structures, ApplicationServerSequence and
			/// that type, relative to the selected collection or an empty list if the 
			/// collection is empty.
			/// ApplicationServer is a Breeze structure that 
			/// contains instances of the form:
			/// ApplicationServerSequence would be
			/// a Breeze structure that lists instances of ApplicationServer.
			/// The sequence coresponds to the source space collection:
			/// /ApplicationServer
			/// You can use this query to return all records within that collection.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationServerSequence SelectApplicationServer(string path, DbFramework.Schema.ApplicationServer.QueryRequest request)
			{
				// The default details return the whole selection when no request is given.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QuerySource.QueryRequestDetails());
				// An empty match gives an empty sequence.
				DbFramework.Schema.ApplicationServerSequence seq = new DbFramework.Schema.ApplicationServerSequence(ds);
				return seq;
			}

			public DbFramework.Schema.ApplicationServerSequence SelectApplicationServer(string path)
			{
				// Null picks the default details.
				return SelectApplicationServer(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationServer
			/// Returns either null, or a single instance of ApplicationServer
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationServer.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationServer is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationServerSequence would be a Breeze structure that
			/// lists instances of ApplicationServer.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationServer SelectSingleApplicationServer(DbFramework.Schema.PathBuilder.ApplicationServerPath path)
			{
				// The cap goes on an internal request.
				return SelectSingleApplicationServer(path.path, null);
			}

			public DbFramework.Schema.ApplicationServer SelectSingleApplicationServer(DbFramework.Schema.PathBuilder.ApplicationServerPath path, DbFramework.Schema.ApplicationServer.QueryRequest request)
			{
				// The caller's request is left with RowsToReturn of 1.
				return SelectSingleApplicationServer(path.path, request);
			}

			public DbFramework.Schema.ApplicationServer SelectSingleApplicationServer(string path)
			{
				// An internal default request is used.
				return SelectSingleApplicationServer(path, null);
			}

			/// ------------------------------------------------------------------------
			/// <summary>
			/// Query function form SelectSingleApplicationServer
			/// Returns either null, or a single instance of ApplicationServer
			/// </summary>
			/// <remarks>
			/// <para>
			/// This function is used to query objects of type ApplicationServer.
			/// It will return a single object of that type, relative to the selected
			/// collection or null if the selection was empty.
			/// ApplicationServer is a Breeze structure that contains instances of
			/// the form:
			/// ApplicationServerSequence would be a Breeze structure that
			/// lists instances of ApplicationServer.
			/// </para>
			/// </remarks>
			/// <!-- -->
			/// ------------------------------------------------------------------------
			public DbFramework.Schema.ApplicationServer SelectSingleApplicationServer(string path, DbFramework.Schema.ApplicationServer.QueryRequest request)
			{
				// A typed request is made when none is passed.
				if (request == null) request = new DbFramework.Schema.ApplicationServer.QueryRequest();
				// Overwrites the caller's row count, and the value persists.
				request.RowsToReturn = 1;
				// A new session for every lookup.
				IDataSource ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
				DbFramework.Schema.ApplicationServerSequence seq = new DbFramework.Schema.ApplicationServerSequence(ds);
				// Null when nothing matches.
				if (seq.Count == 0) return null;
				// Index 1 is read only after Count is positive.
				DbFramework.Schema.ApplicationServer single = seq[1];
				return single;
			}
		}
	}
}
