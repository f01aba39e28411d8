/*
 * Reads records of several field-definition feature kinds through path-based snapshot queries,
 * with one set of overloads per kind. Every kind follows the same chain. Overloads that take a
 * typed path object unwrap its path string, string-only overloads pass a null request, and the
 * full overload compiles the string with CPathExpression.Compile, runs it through
 * host.RunSnapshotQuery in a session freshly started from qeh, and wraps the resulting IDataSource
 * in that kind's sequence type. List overloads return that sequence unchanged. Single-record
 * overloads cap the request at one row and return null when the sequence is empty. Nothing is
 * cached between calls: each call compiles its path and starts its own session.
 */
using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
namespace BribeNia.DbFramework {
	public partial class Queries {
		public partial class SqlDatabaseClass {
			/// <summary>
			/// Unwraps the typed path and delegates to the one-argument string overload, which then
			/// supplies a null request. A null path object throws NullReferenceException on the
			/// member access before any query runs.
			/// </summary>
			public FieldDefinitionFeaturesChartOptions SelectSingleFieldDefinitionFeaturesChartOptions(FieldDefinitionFeaturesChartOptionsPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesChartOptions( path.path );
			}

			public FieldDefinitionFeaturesChartOptions SelectSingleFieldDefinitionFeaturesChartOptions(FieldDefinitionFeaturesChartOptionsPath path , FieldDefinitionFeaturesChartOptions.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesChartOptions( path.path , request );
			}

			/// <summary>
			/// Form with no query options. The full overload below turns the null request into a
			/// fresh QueryRequest.
			/// </summary>
			public FieldDefinitionFeaturesChartOptions SelectSingleFieldDefinitionFeaturesChartOptions(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesChartOptions( path , null );
			}

			/// <summary>
			/// Full single-record form; every other ChartOptions single overload ends here. The
			/// request is the caller's own object, so setting RowsToReturn changes it. A request
			/// built with RowsToReturn = 50 holds 1 after this call, and reusing it for a later
			/// list query would ask for one row.
			/// </summary>
			public FieldDefinitionFeaturesChartOptions SelectSingleFieldDefinitionFeaturesChartOptions(string path , FieldDefinitionFeaturesChartOptions.QueryRequest request)
			{
				// A null request is replaced here rather than passed on, because the next step
				// writes to it and would otherwise dereference null.
				if( request == null ) {
					request = new FieldDefinitionFeaturesChartOptions.QueryRequest();
				}
				// Forced to one row whatever the caller set, because only one record is handed
				// back.
				request.RowsToReturn = 1;
				// The path is compiled afresh and a new session is started on every call. Neither
				// is kept in this class, so repeated lookups on the same path repeat both steps.
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesChartOptionsSequence seq = new FieldDefinitionFeaturesChartOptionsSequence( tmpSeq ) ;
				// An empty result yields null rather than an exception, so callers must check for
				// null before using the record.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List form for tickler options. The typed path is unwrapped, and the string overload
			/// then supplies a null request, so all matching rows come back with default options.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsSequence SelectFieldDefinitionFeaturesTicklerOptions(FieldDefinitionFeaturesTicklerOptionsPath path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptions( path.path );
			}

			/// <summary>
			/// Unlike the single-record form, a null request is not upgraded to the type-specific
			/// QueryRequest; the generic QueryRequestDetails is sent instead. A caller's request is
			/// passed through unchanged, so no row cap is imposed here.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsSequence SelectFieldDefinitionFeaturesTicklerOptions(string path , FieldDefinitionFeaturesTicklerOptions.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				// Returned without checking Count, so an empty result comes back as an empty
				// sequence, never as null.
				FieldDefinitionFeaturesTicklerOptionsSequence seq = new FieldDefinitionFeaturesTicklerOptionsSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesTicklerOptionsSequence SelectFieldDefinitionFeaturesTicklerOptions(string path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptions( path , null );
			}

			/// <summary>
			/// Passes null directly instead of going through the one-argument string overload. The
			/// outcome is the same: the full overload builds a fresh default request.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptions SelectSingleFieldDefinitionFeaturesTicklerOptions(FieldDefinitionFeaturesTicklerOptionsPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptions( path.path , null );
			}

			public FieldDefinitionFeaturesTicklerOptions SelectSingleFieldDefinitionFeaturesTicklerOptions(FieldDefinitionFeaturesTicklerOptionsPath path , FieldDefinitionFeaturesTicklerOptions.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptions( path.path , request );
			}

			public FieldDefinitionFeaturesTicklerOptions SelectSingleFieldDefinitionFeaturesTicklerOptions(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptions( path , null );
			}

			/// <summary>
			/// Same steps as the chart-options single lookup: a default request if none is given, a
			/// one-row cap written onto the request object, the snapshot query, and null on an
			/// empty sequence.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptions SelectSingleFieldDefinitionFeaturesTicklerOptions(string path , FieldDefinitionFeaturesTicklerOptions.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesTicklerOptions.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesTicklerOptionsSequence seq = new FieldDefinitionFeaturesTicklerOptionsSequence( tmpSeq ) ;
				// A count of zero means no record matched the path. The method returns null here
				// rather than indexing an empty sequence.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// Entry point for the types-to-show list. It delegates through the one-argument string
			/// overload to the full form with no request.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence SelectFieldDefinitionFeaturesTicklerOptionsTypesToShow(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptionsTypesToShow( path.path );
			}

			/// <summary>
			/// A null request becomes a default QueryRequestDetails. Any RowsToReturn the caller
			/// set is left alone, so the host receives the caller's own limit.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence SelectFieldDefinitionFeaturesTicklerOptionsTypesToShow(string path , FieldDefinitionFeaturesTicklerOptionsTypesToShow.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				// Wraps the raw data source from the host in the typed sequence; no filtering or
				// counting happens at this point.
				FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence seq = new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence SelectFieldDefinitionFeaturesTicklerOptionsTypesToShow(string path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptionsTypesToShow( path , null );
			}

			/// <summary>
			/// Typed-path form with no options. It goes straight to the full string overload with a
			/// null request.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsTypesToShow SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow( path.path , null );
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShow SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath path , FieldDefinitionFeaturesTicklerOptionsTypesToShow.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow( path.path , request );
			}

			public FieldDefinitionFeaturesTicklerOptionsTypesToShow SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow( path , null );
			}

			/// <summary>
			/// Single-record lookup for types-to-show. A caller that wants the whole set should use
			/// the list overloads, since this one rewrites RowsToReturn to 1.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsTypesToShow SelectSingleFieldDefinitionFeaturesTicklerOptionsTypesToShow(string path , FieldDefinitionFeaturesTicklerOptionsTypesToShow.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesTicklerOptionsTypesToShow.QueryRequest();
				}
				// Overwrites any limit already on the request; for example, a caller's
				// RowsToReturn = 10 becomes 1 and stays 1 on that object after the call returns.
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence seq = new FieldDefinitionFeaturesTicklerOptionsTypesToShowSequence( tmpSeq ) ;
				// No match yields null, the same contract as the other single-record lookups in
				// this class.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for reuse-ticklers records follow the same chain: typed path, then
			/// string path, then the full form.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence SelectFieldDefinitionFeaturesTicklerOptionsReUseTicklers(FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptionsReUseTicklers( path.path );
			}

			/// <summary>
			/// Builds no request of its own when one is given. The caller's object is forwarded as
			/// is and is not modified.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence SelectFieldDefinitionFeaturesTicklerOptionsReUseTicklers(string path , FieldDefinitionFeaturesTicklerOptionsReUseTicklers.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence seq = new FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence SelectFieldDefinitionFeaturesTicklerOptionsReUseTicklers(string path)
			{
				return this.SelectFieldDefinitionFeaturesTicklerOptionsReUseTicklers( path , null );
			}

			/// <summary>
			/// Typed-path single lookup. It skips the one-argument string overload and passes null
			/// straight to the full form.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklers SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers(FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers( path.path , null );
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklers SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers(FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath path , FieldDefinitionFeaturesTicklerOptionsReUseTicklers.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers( path.path , request );
			}

			public FieldDefinitionFeaturesTicklerOptionsReUseTicklers SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers( path , null );
			}

			/// <summary>
			/// Full single form for reuse-ticklers records. It writes the one-row cap onto the
			/// request before querying, so the object must not be shared with a concurrent list
			/// query that expects its own limit.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsReUseTicklers SelectSingleFieldDefinitionFeaturesTicklerOptionsReUseTicklers(string path , FieldDefinitionFeaturesTicklerOptionsReUseTicklers.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesTicklerOptionsReUseTicklers.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence seq = new FieldDefinitionFeaturesTicklerOptionsReUseTicklersSequence( tmpSeq ) ;
				// An empty sequence returns null. Callers that cannot accept null should use the
				// list form and check Count.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for composite-list records. A typed path object supplies its path
			/// string, and the query then runs with default options.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSequence SelectFieldDefinitionFeaturesCompositeList(FieldDefinitionFeaturesCompositeListPath path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeList( path.path );
			}

			/// <summary>
			/// The conditional picks QueryRequestDetails only when request is null. Otherwise the
			/// caller's QueryRequest is sent, carrying whatever RowsToReturn and other settings it
			/// holds.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSequence SelectFieldDefinitionFeaturesCompositeList(string path , FieldDefinitionFeaturesCompositeList.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesCompositeListSequence seq = new FieldDefinitionFeaturesCompositeListSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesCompositeListSequence SelectFieldDefinitionFeaturesCompositeList(string path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeList( path , null );
			}

			/// <summary>
			/// Single lookup by typed path with no options. It ends in the full overload, which
			/// creates the request.
			/// </summary>
			public FieldDefinitionFeaturesCompositeList SelectSingleFieldDefinitionFeaturesCompositeList(FieldDefinitionFeaturesCompositeListPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeList( path.path , null );
			}

			public FieldDefinitionFeaturesCompositeList SelectSingleFieldDefinitionFeaturesCompositeList(FieldDefinitionFeaturesCompositeListPath path , FieldDefinitionFeaturesCompositeList.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeList( path.path , request );
			}

			public FieldDefinitionFeaturesCompositeList SelectSingleFieldDefinitionFeaturesCompositeList(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeList( path , null );
			}

			/// <summary>
			/// Creates a request if needed, caps it at one row, and runs the query in a fresh
			/// session.
			/// </summary>
			public FieldDefinitionFeaturesCompositeList SelectSingleFieldDefinitionFeaturesCompositeList(string path , FieldDefinitionFeaturesCompositeList.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesCompositeList.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesCompositeListSequence seq = new FieldDefinitionFeaturesCompositeListSequence( tmpSeq ) ;
				// Zero rows means the path matched nothing. The caller receives null and must not
				// dereference the result unchecked.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for composite-list source records. A null typed path throws on the
			/// member access before any query.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceSequence SelectFieldDefinitionFeaturesCompositeListSource(FieldDefinitionFeaturesCompositeListSourcePath path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListSource( path.path );
			}

			/// <summary>
			/// No row cap is set here, so the size of the result is decided by the caller's request
			/// or by the defaults in QueryRequestDetails.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceSequence SelectFieldDefinitionFeaturesCompositeListSource(string path , FieldDefinitionFeaturesCompositeListSource.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesCompositeListSourceSequence seq = new FieldDefinitionFeaturesCompositeListSourceSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesCompositeListSourceSequence SelectFieldDefinitionFeaturesCompositeListSource(string path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListSource( path , null );
			}

			/// <summary>
			/// Typed-path single form. It forwards null so the full overload builds and caps a new
			/// request.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSource SelectSingleFieldDefinitionFeaturesCompositeListSource(FieldDefinitionFeaturesCompositeListSourcePath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSource( path.path , null );
			}

			public FieldDefinitionFeaturesCompositeListSource SelectSingleFieldDefinitionFeaturesCompositeListSource(FieldDefinitionFeaturesCompositeListSourcePath path , FieldDefinitionFeaturesCompositeListSource.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSource( path.path , request );
			}

			public FieldDefinitionFeaturesCompositeListSource SelectSingleFieldDefinitionFeaturesCompositeListSource(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSource( path , null );
			}

			/// <summary>
			/// Full single form for composite-list sources. A caller-supplied request is mutated:
			/// RowsToReturn ends at 1 even if the query returns nothing.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSource SelectSingleFieldDefinitionFeaturesCompositeListSource(string path , FieldDefinitionFeaturesCompositeListSource.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesCompositeListSource.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesCompositeListSourceSequence seq = new FieldDefinitionFeaturesCompositeListSourceSequence( tmpSeq ) ;
				// Null signals no match, following the same pattern as the other single lookups.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for the field lists of composite-list sources. They are wired like
			/// the other list families in this class.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceFieldListSequence SelectFieldDefinitionFeaturesCompositeListSourceFieldList(FieldDefinitionFeaturesCompositeListSourceFieldListPath path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListSourceFieldList( path.path );
			}

			/// <summary>
			/// Each call starts a new session from qeh and compiles the path; results of one call
			/// do not depend on an earlier call made through this class.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceFieldListSequence SelectFieldDefinitionFeaturesCompositeListSourceFieldList(string path , FieldDefinitionFeaturesCompositeListSourceFieldList.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesCompositeListSourceFieldListSequence seq = new FieldDefinitionFeaturesCompositeListSourceFieldListSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesCompositeListSourceFieldListSequence SelectFieldDefinitionFeaturesCompositeListSourceFieldList(string path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListSourceFieldList( path , null );
			}

			/// <summary>
			/// Typed-path form without options. It passes null so a fresh request is made
			/// downstream.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceFieldList SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList(FieldDefinitionFeaturesCompositeListSourceFieldListPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList( path.path , null );
			}

			public FieldDefinitionFeaturesCompositeListSourceFieldList SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList(FieldDefinitionFeaturesCompositeListSourceFieldListPath path , FieldDefinitionFeaturesCompositeListSourceFieldList.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList( path.path , request );
			}

			public FieldDefinitionFeaturesCompositeListSourceFieldList SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList( path , null );
			}

			/// <summary>
			/// Single lookup for composite-list source field lists. Given a request with
			/// RowsToReturn = 5, it sends 1, and that request object then holds 1.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListSourceFieldList SelectSingleFieldDefinitionFeaturesCompositeListSourceFieldList(string path , FieldDefinitionFeaturesCompositeListSourceFieldList.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesCompositeListSourceFieldList.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesCompositeListSourceFieldListSequence seq = new FieldDefinitionFeaturesCompositeListSourceFieldListSequence( tmpSeq ) ;
				// With no rows, null is returned instead of indexing an empty sequence.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for composite-list calculations. The typed path is reduced to its
			/// string, and the string overload adds a null request.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListCalculationsSequence SelectFieldDefinitionFeaturesCompositeListCalculations(FieldDefinitionFeaturesCompositeListCalculationsPath path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListCalculations( path.path );
			}

			/// <summary>
			/// Forwards the caller's request unchanged. With none, the generic QueryRequestDetails
			/// is used.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListCalculationsSequence SelectFieldDefinitionFeaturesCompositeListCalculations(string path , FieldDefinitionFeaturesCompositeListCalculations.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesCompositeListCalculationsSequence seq = new FieldDefinitionFeaturesCompositeListCalculationsSequence( tmpSeq ) ;
				return seq ;
			}

			public FieldDefinitionFeaturesCompositeListCalculationsSequence SelectFieldDefinitionFeaturesCompositeListCalculations(string path)
			{
				return this.SelectFieldDefinitionFeaturesCompositeListCalculations( path , null );
			}

			/// <summary>
			/// Single lookup by typed path with default options. The full overload supplies the
			/// request.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListCalculations SelectSingleFieldDefinitionFeaturesCompositeListCalculations(FieldDefinitionFeaturesCompositeListCalculationsPath path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListCalculations( path.path , null );
			}

			public FieldDefinitionFeaturesCompositeListCalculations SelectSingleFieldDefinitionFeaturesCompositeListCalculations(FieldDefinitionFeaturesCompositeListCalculationsPath path , FieldDefinitionFeaturesCompositeListCalculations.QueryRequest request)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListCalculations( path.path , request );
			}

			public FieldDefinitionFeaturesCompositeListCalculations SelectSingleFieldDefinitionFeaturesCompositeListCalculations(string path)
			{
				return this.SelectSingleFieldDefinitionFeaturesCompositeListCalculations( path , null );
			}

			/// <summary>
			/// Full single form for calculations: it replaces a null request, forces one row,
			/// queries, and wraps the result.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListCalculations SelectSingleFieldDefinitionFeaturesCompositeListCalculations(string path , FieldDefinitionFeaturesCompositeListCalculations.QueryRequest request)
			{
				if( request == null ) {
					request = new FieldDefinitionFeaturesCompositeListCalculations.QueryRequest();
				}
				request.RowsToReturn = 1;
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request ) ;
				FieldDefinitionFeaturesCompositeListCalculationsSequence seq = new FieldDefinitionFeaturesCompositeListCalculationsSequence( tmpSeq ) ;
				// Returning null on an empty result is the only empty-input handling here. Errors
				// raised by Compile or the host are not caught in this method.
				if( seq.Count == 0 ) {
					return null ;
				}
				return seq[1] ;
			}

			/// <summary>
			/// List overloads for Gantt chart options. The typed path is unwrapped and the call
			/// ends in the full string form below.
			/// </summary>
			public FieldDefinitionFeaturesGanttChartOptionsSequence SelectFieldDefinitionFeaturesGanttChartOptions(FieldDefinitionFeaturesGanttChartOptionsPath path)
			{
				return this.SelectFieldDefinitionFeaturesGanttChartOptions( path.path );
			}

			/// <summary>
			/// A null request is replaced with QueryRequestDetails. A supplied request is sent
			/// unchanged, with no one-row cap.
			/// </summary>
			public FieldDefinitionFeaturesGanttChartOptionsSequence SelectFieldDefinitionFeaturesGanttChartOptions(string path , FieldDefinitionFeaturesGanttChartOptions.QueryRequest request)
			{
				IDataSource tmpSeq = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile( path ), request == null ? new QuerySource.QueryRequestDetails() : request ) ;
				FieldDefinitionFeaturesGanttChartOptionsSequence seq = new FieldDefinitionFeaturesGanttChartOptionsSequence( tmpSeq ) ;
				return seq ;
			}

			/// <summary>
			/// String-only form with no options. It passes null so the full overload uses the
			/// default request.
			/// </summary>
			public FieldDefinitionFeaturesGanttChartOptionsSequence SelectFieldDefinitionFeaturesGanttChartOptions(string path)
			{
				return this.SelectFieldDefinitionFeaturesGanttChartOptions( path , null );
			}

		}

	}
}
