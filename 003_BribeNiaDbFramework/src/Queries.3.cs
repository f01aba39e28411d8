using ZenriNex;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;

namespace BribeNia.DbFramework
{
    /// <summary>
    ///The database schema query classes.
    /// </summary>
    public partial class Queries
	{
      /// <summary>
      /// This class provides strongly-typed 
      /// access to tables in a SqlDatabase and 
      /// XmlDatabaseAdapter.
      /// </summary>
      public partial class SqlDatabaseClass
      {
        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesPrepareScript SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( FieldDefinitionWorkflowsStagesPrepareScriptPath path )
        {
          // The typed path is reduced to its string form, so this gives the same result as the
          // string overload given the same text. A null path object throws NullReferenceException
          // here.
          return SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesPrepareScript SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( FieldDefinitionWorkflowsStagesPrepareScriptPath path, FieldDefinitionWorkflowsStagesPrepareScript.QueryRequest request )
        {
          // The request is passed through as given; the string overload will set its RowsToReturn
          // to 1.
          return SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesPrepareScript SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( string path )
        {
          // A null request here means the string overload builds a fresh request limited to one
          // row.
          return SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesPrepareScript SelectSingleFieldDefinitionWorkflowsStagesPrepareScript( string path, FieldDefinitionWorkflowsStagesPrepareScript.QueryRequest request )
        {
          // A null request is replaced with a fresh typed QueryRequest so that RowsToReturn can be
          // set below; the caller's null argument is not changed.
          if( request == null )
          {
          	request = new FieldDefinitionWorkflowsStagesPrepareScript.QueryRequest();
          }
          // This overwrites RowsToReturn on the caller's own request object, so a request passed
          // in comes back with RowsToReturn set to 1 and stays that way if it is reused for a list
          // query. Other settings on the request are kept as the caller set them.
          request.RowsToReturn = 1;
          // Each call opens its own session through qeh.StartSession() and compiles the path
          // again, so two single-record calls do not share a snapshot and may see different data
          // if it changes in between.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionWorkflowsStagesPrepareScriptSequence list = new FieldDefinitionWorkflowsStagesPrepareScriptSequence( source );
          // When the path matches nothing, the method returns null rather than throwing, so
          // callers must check for null before using the record.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesInlineScriptSequence SelectFieldDefinitionWorkflowsStagesInlineScript( FieldDefinitionWorkflowsStagesInlineScriptPath path )
        {
          // This overload passes no request, so it ends in the list method with the host's default
          // request details. A null path object throws NullReferenceException before any query
          // runs.
          return SelectFieldDefinitionWorkflowsStagesInlineScript( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesInlineScriptSequence SelectFieldDefinitionWorkflowsStagesInlineScript( string path, FieldDefinitionWorkflowsStagesInlineScript.QueryRequest request )
        {
          // With no request, a plain ZenriNex.QuerySource.QueryRequestDetails is passed instead of
          // the typed QueryRequest, so no row limit is set here and the host's defaults decide how
          // many rows come back. The caller's request is passed on unchanged.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          // The sequence wraps the data source returned by the host; an empty result gives an
          // empty sequence, not null.
          FieldDefinitionWorkflowsStagesInlineScriptSequence list = new FieldDefinitionWorkflowsStagesInlineScriptSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesInlineScriptSequence SelectFieldDefinitionWorkflowsStagesInlineScript( string path )
        {
          return SelectFieldDefinitionWorkflowsStagesInlineScript( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesInlineScript SelectSingleFieldDefinitionWorkflowsStagesInlineScript( FieldDefinitionWorkflowsStagesInlineScriptPath path )
        {
          // A null request is passed on, so the string overload limits the query to a fresh
          // one-row request.
          return SelectSingleFieldDefinitionWorkflowsStagesInlineScript( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesInlineScript SelectSingleFieldDefinitionWorkflowsStagesInlineScript( FieldDefinitionWorkflowsStagesInlineScriptPath path, FieldDefinitionWorkflowsStagesInlineScript.QueryRequest request )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesInlineScript( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesInlineScript SelectSingleFieldDefinitionWorkflowsStagesInlineScript( string path )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesInlineScript( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesInlineScript SelectSingleFieldDefinitionWorkflowsStagesInlineScript( string path, FieldDefinitionWorkflowsStagesInlineScript.QueryRequest request )
        {
          // A null request is replaced with a fresh typed QueryRequest so the row limit can be set
          // on it.
          if( request == null )
          {
          	request = new FieldDefinitionWorkflowsStagesInlineScript.QueryRequest();
          }
          // The caller's request is changed in place: RowsToReturn stays at 1 after this call
          // returns.
          request.RowsToReturn = 1;
          // A new session is started and the path compiled on every call; nothing is cached
          // between calls.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionWorkflowsStagesInlineScriptSequence list = new FieldDefinitionWorkflowsStagesInlineScriptSequence( source );
          // No match gives null, not an exception.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesRestrictToRolesSequence SelectFieldDefinitionWorkflowsStagesRestrictToRoles( FieldDefinitionWorkflowsStagesRestrictToRolesPath path )
        {
          return SelectFieldDefinitionWorkflowsStagesRestrictToRoles( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesRestrictToRolesSequence SelectFieldDefinitionWorkflowsStagesRestrictToRoles( string path, FieldDefinitionWorkflowsStagesRestrictToRoles.QueryRequest request )
        {
          // Without a request, base QueryRequestDetails is used, so the row count is left to the
          // host's defaults; a given request is passed on as is.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionWorkflowsStagesRestrictToRolesSequence list = new FieldDefinitionWorkflowsStagesRestrictToRolesSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesRestrictToRolesSequence SelectFieldDefinitionWorkflowsStagesRestrictToRoles( string path )
        {
          return SelectFieldDefinitionWorkflowsStagesRestrictToRoles( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesRestrictToRoles SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( FieldDefinitionWorkflowsStagesRestrictToRolesPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesRestrictToRoles SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( FieldDefinitionWorkflowsStagesRestrictToRolesPath path, FieldDefinitionWorkflowsStagesRestrictToRoles.QueryRequest request )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesRestrictToRoles SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( string path )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesRestrictToRoles SelectSingleFieldDefinitionWorkflowsStagesRestrictToRoles( string path, FieldDefinitionWorkflowsStagesRestrictToRoles.QueryRequest request )
        {
          // A missing request is replaced by a new typed request so that it can be limited to one
          // row.
          if( request == null )
          {
          	request = new FieldDefinitionWorkflowsStagesRestrictToRoles.QueryRequest();
          }
          // The limit is written onto the caller's object, so a request reused afterwards for a
          // list query still asks for one row.
          request.RowsToReturn = 1;
          // Each call opens its own session, so results are not shared between calls.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionWorkflowsStagesRestrictToRolesSequence list = new FieldDefinitionWorkflowsStagesRestrictToRolesSequence( source );
          // An empty result returns null to the caller.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesFilterRolesSequence SelectFieldDefinitionWorkflowsStagesFilterRoles( FieldDefinitionWorkflowsStagesFilterRolesPath path )
        {
          return SelectFieldDefinitionWorkflowsStagesFilterRoles( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesFilterRolesSequence SelectFieldDefinitionWorkflowsStagesFilterRoles( string path, FieldDefinitionWorkflowsStagesFilterRoles.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails with the host's default row
          // count.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionWorkflowsStagesFilterRolesSequence list = new FieldDefinitionWorkflowsStagesFilterRolesSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesFilterRolesSequence SelectFieldDefinitionWorkflowsStagesFilterRoles( string path )
        {
          return SelectFieldDefinitionWorkflowsStagesFilterRoles( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesFilterRoles SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( FieldDefinitionWorkflowsStagesFilterRolesPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesFilterRoles SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( FieldDefinitionWorkflowsStagesFilterRolesPath path, FieldDefinitionWorkflowsStagesFilterRoles.QueryRequest request )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesFilterRoles SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( string path )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesFilterRoles SelectSingleFieldDefinitionWorkflowsStagesFilterRoles( string path, FieldDefinitionWorkflowsStagesFilterRoles.QueryRequest request )
        {
          // A missing request is replaced by a new typed request before the row limit is set.
          if( request == null )
          {
          	request = new FieldDefinitionWorkflowsStagesFilterRoles.QueryRequest();
          }
          // The caller's request keeps RowsToReturn at 1 after the call.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionWorkflowsStagesFilterRolesSequence list = new FieldDefinitionWorkflowsStagesFilterRolesSequence( source );
          // No match returns null rather than throwing.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence SelectFieldDefinitionWorkflowsStagesAssignmentScript( FieldDefinitionWorkflowsStagesAssignmentScriptPath path )
        {
          return SelectFieldDefinitionWorkflowsStagesAssignmentScript( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesAssignmentScriptSequence SelectFieldDefinitionWorkflowsStagesAssignmentScript( string path, FieldDefinitionWorkflowsStagesAssignmentScript.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails; no row limit is applied here.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionWorkflowsStagesAssignmentScriptSequence list = new FieldDefinitionWorkflowsStagesAssignmentScriptSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesAssignmentScriptSequence SelectFieldDefinitionWorkflowsStagesAssignmentScript( string path )
        {
          return SelectFieldDefinitionWorkflowsStagesAssignmentScript( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesAssignmentScript SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( FieldDefinitionWorkflowsStagesAssignmentScriptPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesAssignmentScript SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( FieldDefinitionWorkflowsStagesAssignmentScriptPath path, FieldDefinitionWorkflowsStagesAssignmentScript.QueryRequest request )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionWorkflowsStagesAssignmentScript SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( string path )
        {
          return SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionWorkflowsStagesAssignmentScript SelectSingleFieldDefinitionWorkflowsStagesAssignmentScript( string path, FieldDefinitionWorkflowsStagesAssignmentScript.QueryRequest request )
        {
          // A missing request is replaced by a new typed request before the row limit is set.
          if( request == null )
          {
          	request = new FieldDefinitionWorkflowsStagesAssignmentScript.QueryRequest();
          }
          // This changes the caller's request: RowsToReturn remains 1 afterwards.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionWorkflowsStagesAssignmentScriptSequence list = new FieldDefinitionWorkflowsStagesAssignmentScriptSequence( source );
          // No match returns null.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDropdownSequence SelectFieldDefinitionDropdown( FieldDefinitionDropdownPath path )
        {
          return SelectFieldDefinitionDropdown( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionDropdownSequence SelectFieldDefinitionDropdown( string path, FieldDefinitionDropdown.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails, so every matching dropdown row
          // the host returns by default is included.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionDropdownSequence list = new FieldDefinitionDropdownSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDropdownSequence SelectFieldDefinitionDropdown( string path )
        {
          return SelectFieldDefinitionDropdown( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDropdown SelectSingleFieldDefinitionDropdown( FieldDefinitionDropdownPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionDropdown( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDropdown SelectSingleFieldDefinitionDropdown( FieldDefinitionDropdownPath path, FieldDefinitionDropdown.QueryRequest request )
        {
          return SelectSingleFieldDefinitionDropdown( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDropdown SelectSingleFieldDefinitionDropdown( string path )
        {
          return SelectSingleFieldDefinitionDropdown( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionDropdown SelectSingleFieldDefinitionDropdown( string path, FieldDefinitionDropdown.QueryRequest request )
        {
          // A missing request is replaced by a new typed request so it can be limited to one row.
          if( request == null )
          {
          	request = new FieldDefinitionDropdown.QueryRequest();
          }
          // The caller's request keeps RowsToReturn at 1 after the call returns.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionDropdownSequence list = new FieldDefinitionDropdownSequence( source );
          // No matching dropdown returns null.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionFlagsSequence SelectFieldDefinitionFlags( FieldDefinitionFlagsPath path )
        {
          return SelectFieldDefinitionFlags( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionFlagsSequence SelectFieldDefinitionFlags( string path, FieldDefinitionFlags.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails with the host's default row
          // count.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionFlagsSequence list = new FieldDefinitionFlagsSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionFlagsSequence SelectFieldDefinitionFlags( string path )
        {
          return SelectFieldDefinitionFlags( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionFlags SelectSingleFieldDefinitionFlags( FieldDefinitionFlagsPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionFlags( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionFlags SelectSingleFieldDefinitionFlags( FieldDefinitionFlagsPath path, FieldDefinitionFlags.QueryRequest request )
        {
          return SelectSingleFieldDefinitionFlags( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionFlags SelectSingleFieldDefinitionFlags( string path )
        {
          return SelectSingleFieldDefinitionFlags( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionFlags SelectSingleFieldDefinitionFlags( string path, FieldDefinitionFlags.QueryRequest request )
        {
          // A missing request is replaced by a new typed request before the row limit is set.
          if( request == null )
          {
          	request = new FieldDefinitionFlags.QueryRequest();
          }
          // RowsToReturn is overwritten on the caller's request and stays at 1.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionFlagsSequence list = new FieldDefinitionFlagsSequence( source );
          // No match returns null.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionConstraintSequence SelectFieldDefinitionConstraint( FieldDefinitionConstraintPath path )
        {
          return SelectFieldDefinitionConstraint( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionConstraintSequence SelectFieldDefinitionConstraint( string path, FieldDefinitionConstraint.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails; the caller's request is passed
          // unchanged.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionConstraintSequence list = new FieldDefinitionConstraintSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionConstraintSequence SelectFieldDefinitionConstraint( string path )
        {
          return SelectFieldDefinitionConstraint( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionConstraint SelectSingleFieldDefinitionConstraint( FieldDefinitionConstraintPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionConstraint( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionConstraint SelectSingleFieldDefinitionConstraint( FieldDefinitionConstraintPath path, FieldDefinitionConstraint.QueryRequest request )
        {
          return SelectSingleFieldDefinitionConstraint( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionConstraint SelectSingleFieldDefinitionConstraint( string path )
        {
          return SelectSingleFieldDefinitionConstraint( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionConstraint SelectSingleFieldDefinitionConstraint( string path, FieldDefinitionConstraint.QueryRequest request )
        {
          // A missing request is replaced by a new typed request before the row limit is set.
          if( request == null )
          {
          	request = new FieldDefinitionConstraint.QueryRequest();
          }
          // The caller's request is left with RowsToReturn set to 1.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionConstraintSequence list = new FieldDefinitionConstraintSequence( source );
          // No matching constraint returns null.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDerivesFromSequence SelectFieldDefinitionDerivesFrom( FieldDefinitionDerivesFromPath path )
        {
          return SelectFieldDefinitionDerivesFrom( path.path );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionDerivesFromSequence SelectFieldDefinitionDerivesFrom( string path, FieldDefinitionDerivesFrom.QueryRequest request )
        {
          // A null request falls back to base QueryRequestDetails with the host's default row
          // count.
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request == null ? new ZenriNex.QuerySource.QueryRequestDetails() : request );
          FieldDefinitionDerivesFromSequence list = new FieldDefinitionDerivesFromSequence( source );
          return list;
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDerivesFromSequence SelectFieldDefinitionDerivesFrom( string path )
        {
          return SelectFieldDefinitionDerivesFrom( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDerivesFrom SelectSingleFieldDefinitionDerivesFrom( FieldDefinitionDerivesFromPath path )
        {
          // The typed path is reduced to its string; a null path object throws
          // NullReferenceException.
          return SelectSingleFieldDefinitionDerivesFrom( path.path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDerivesFrom SelectSingleFieldDefinitionDerivesFrom( FieldDefinitionDerivesFromPath path, FieldDefinitionDerivesFrom.QueryRequest request )
        {
          return SelectSingleFieldDefinitionDerivesFrom( path.path, request );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionDerivesFrom SelectSingleFieldDefinitionDerivesFrom( string path )
        {
          return SelectSingleFieldDefinitionDerivesFrom( path , null );
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <param name="request">Additional request details</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public  FieldDefinitionDerivesFrom SelectSingleFieldDefinitionDerivesFrom( string path, FieldDefinitionDerivesFrom.QueryRequest request )
        {
          // A missing request is replaced by a new typed request before the row limit is set.
          if( request == null )
          {
          	request = new FieldDefinitionDerivesFrom.QueryRequest();
          }
          // RowsToReturn on the caller's request is overwritten and stays at 1.
          request.RowsToReturn = 1;
          IDataSource source = host.RunSnapshotQuery( qeh.StartSession() , CPathExpression.Compile(path) , request );
          FieldDefinitionDerivesFromSequence list = new FieldDefinitionDerivesFromSequence( source );
          // No match returns null.
          if( list.Count == 0 )
          {
          	return null;
          }
          return list[1];
        }

        /// <summary>
        /// Execute a query and return a resulting sequence of data
        /// </summary>
        /// <param name="path">The path at which to execute the query</param>
        /// <returns>A strongly-typed sequence of data</returns>
        public FieldDefinitionNotificationsSequence SelectFieldDefinitionNotifications( FieldDefinitionNotificationsPath path )
        {
          // This uses the string overload, which runs the query with no request.
          return SelectFieldDefinitionNotifications( path.path );
        }

      }
    }
}
