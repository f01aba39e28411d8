namespace BribeNia.DbFramework
{
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using ZenriNex;
    using static ZenriNex.QuerySource;
    
    public partial class Queries
    {
        
        public partial class SqlDatabaseClass
        {
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence">_Dbf_VersionsCheckInSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence Select_Dbf_VersionsCheckIn(string path)
            {
                // This passes no request object, leaving the choice of request settings to the
                // two-argument overload.
                return Select_Dbf_VersionsCheckIn(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn">_Dbf_VersionsCheckIn</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn SelectSingle_Dbf_VersionsCheckIn(BribeNia.DbFramework.Schema.PathBuilder._Dbf_VersionsCheckInPath path)
            {
                // The typed path builder only supplies its path text. A null builder fails on this
                // member access before any query runs.
                return SelectSingle_Dbf_VersionsCheckIn(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn">_Dbf_VersionsCheckIn</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder._Dbf_VersionsCheckInPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn SelectSingle_Dbf_VersionsCheckIn(BribeNia.DbFramework.Schema.PathBuilder._Dbf_VersionsCheckInPath path, BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn.QueryRequest request)
            {
                // This forwards the caller's request unchanged, so the row limit set by the string
                // overload applies to it as well.
                return SelectSingle_Dbf_VersionsCheckIn(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn">_Dbf_VersionsCheckIn</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn SelectSingle_Dbf_VersionsCheckIn(string path)
            {
                // This passes a null request, which the overload it calls replaces with a new
                // request limited to one row.
                return SelectSingle_Dbf_VersionsCheckIn(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn">_Dbf_VersionsCheckIn</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn SelectSingle_Dbf_VersionsCheckIn(string path, BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn.QueryRequest request)
            {
                // A null request is replaced by a fresh typed request, so the row limit below
                // always has an object to be set on and callers may pass null freely.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn.QueryRequest();
                }
                // The caller's request object is changed in place here, so a request reused after
                // this call still asks for a single row. Any row count the caller set is
                // overwritten, not merged.
                request.RowsToReturn = 1;
                // Each call opens its own session through StartSession and compiles the CPath text
                // anew, so nothing from an earlier query carries over. A path that fails to
                // compile fails here, before any rows are read.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                // The raw data source is wrapped in the typed sequence so that Count and the
                // indexer below work on typed records.
                BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence sequence = new BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence(queryResults);
                // No match is reported as a null return rather than an exception, so callers must
                // test the result for null before using it.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is what this method reads as its one match. Keep it in step with the
                    // sequence type's indexer if that type ever changes.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence">BL__CreateFormsandWorkflowSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence SelectBL__CreateFormsandWorkflow(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowPath path)
            {
                // This calls the one-argument string overload, which passes a null request on. A
                // null builder fails on this member access.
                return SelectBL__CreateFormsandWorkflow(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence">BL__CreateFormsandWorkflowSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence SelectBL__CreateFormsandWorkflow(string path)
            {
                // Passing null here leads to the default base request in the overload this calls,
                // so the row count is left unlimited.
                return SelectBL__CreateFormsandWorkflow(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence">BL__CreateFormsandWorkflowSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence SelectBL__CreateFormsandWorkflow(string path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails rather than the typed request,
                // so no row limit is set here and the query may return every match. A caller's
                // request is passed through without being changed.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The whole result set is handed to the caller inside the sequence. Per the
                // summary, the caller owns it and must dispose of it.
                BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence sequence = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow">BL__CreateFormsandWorkflow</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow SelectSingleBL__CreateFormsandWorkflow(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowPath path)
            {
                // This forwards the builder's path text with no request, so the one-row default
                // applies. A null builder throws here.
                return SelectSingleBL__CreateFormsandWorkflow(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow">BL__CreateFormsandWorkflow</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow SelectSingleBL__CreateFormsandWorkflow(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowPath path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow.QueryRequest request)
            {
                // The caller's request is forwarded, and the callee will overwrite its row count
                // with 1.
                return SelectSingleBL__CreateFormsandWorkflow(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow">BL__CreateFormsandWorkflow</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow SelectSingleBL__CreateFormsandWorkflow(string path)
            {
                // A null request is passed on, so the callee creates one limited to a single row.
                return SelectSingleBL__CreateFormsandWorkflow(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow">BL__CreateFormsandWorkflow</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow SelectSingleBL__CreateFormsandWorkflow(string path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow.QueryRequest request)
            {
                // A null request is replaced so that the row limit below always has an object to
                // be set on.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflow.QueryRequest();
                }
                // This mutates the caller's request. Any row count it held is lost and the object
                // keeps the value 1 after the call.
                request.RowsToReturn = 1;
                // Each call starts a new session and recompiles the path text, so invalid CPath
                // text fails here.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence sequence = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowSequence(queryResults);
                // An empty result gives null instead of an exception, and callers have to check
                // for it.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is what this method reads as its one match. Keep it consistent with
                    // the sequence indexer.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence">BL__CreateFormsandWorkflowOptionalServerDetailsSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence SelectBL__CreateFormsandWorkflowOptionalServerDetails(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath path)
            {
                // This reaches the string overload with a null request, which yields an unlimited
                // base request. A null builder throws here.
                return SelectBL__CreateFormsandWorkflowOptionalServerDetails(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence SelectBL__CreateFormsandWorkflowOptionalServerDetails(string path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails with no row limit, and a
                // supplied request is passed through unchanged.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The returned sequence holds the full result set and must be disposed of by the
                // caller.
                BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence sequence = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence SelectBL__CreateFormsandWorkflowOptionalServerDetails(string path)
            {
                // The null request here leads to the default base request in the two-argument
                // overload.
                return SelectBL__CreateFormsandWorkflowOptionalServerDetails(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath path)
            {
                // This forwards the path text with no request, so the single-row default applies.
                return SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(BribeNia.DbFramework.Schema.PathBuilder.BL__CreateFormsandWorkflowOptionalServerDetailsPath path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count will be overwritten with 1.
                return SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(string path)
            {
                // A null request is passed on, so the callee builds a one-row request.
                return SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails">BL__CreateFormsandWorkflowOptionalServerDetails</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails SelectSingleBL__CreateFormsandWorkflowOptionalServerDetails(string path, BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails.QueryRequest request)
            {
                // A null request is replaced so the row limit below can always be set.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetails.QueryRequest();
                }
                // This overwrites the caller's row count in place, and the value 1 remains on the
                // object afterwards.
                request.RowsToReturn = 1;
                // A new session is started for each call, and the path text is compiled on every
                // call.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence sequence = new BribeNia.DbFramework.Schema.BL__CreateFormsandWorkflowOptionalServerDetailsSequence(queryResults);
                // An empty result is returned as null, so callers must check for it.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match, which is consistent with the sequence
                    // indexer.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence">BL__InstallApplicationandCustomizeSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence SelectBL__InstallApplicationandCustomize(BribeNia.DbFramework.Schema.PathBuilder.BL__InstallApplicationandCustomizePath path)
            {
                // This uses the string overload with a null request. A null builder throws here.
                return SelectBL__InstallApplicationandCustomize(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence">BL__InstallApplicationandCustomizeSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence SelectBL__InstallApplicationandCustomize(string path)
            {
                // Passing null leads to an unlimited base request in the two-argument overload.
                return SelectBL__InstallApplicationandCustomize(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence">BL__InstallApplicationandCustomizeSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence SelectBL__InstallApplicationandCustomize(string path, BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails without a row limit, and a
                // supplied request is left unchanged.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The caller owns the returned sequence and must dispose of it.
                BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence sequence = new BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize">BL__InstallApplicationandCustomize</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize SelectSingleBL__InstallApplicationandCustomize(BribeNia.DbFramework.Schema.PathBuilder.BL__InstallApplicationandCustomizePath path)
            {
                // This forwards the path text with no request, so a one-row request is created
                // downstream.
                return SelectSingleBL__InstallApplicationandCustomize(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize">BL__InstallApplicationandCustomize</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__InstallApplicationandCustomizePath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize SelectSingleBL__InstallApplicationandCustomize(BribeNia.DbFramework.Schema.PathBuilder.BL__InstallApplicationandCustomizePath path, BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count becomes 1.
                return SelectSingleBL__InstallApplicationandCustomize(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize">BL__InstallApplicationandCustomize</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize SelectSingleBL__InstallApplicationandCustomize(string path)
            {
                // A null request is passed on, so the callee creates a single-row request.
                return SelectSingleBL__InstallApplicationandCustomize(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize">BL__InstallApplicationandCustomize</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize SelectSingleBL__InstallApplicationandCustomize(string path, BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize.QueryRequest request)
            {
                // A null request is replaced so the row limit below always has a target.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomize.QueryRequest();
                }
                // This mutates the caller's request, and the row count stays at 1 after the call.
                request.RowsToReturn = 1;
                // Each call gets a new session, and invalid path text fails at compile time here.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence sequence = new BribeNia.DbFramework.Schema.BL__InstallApplicationandCustomizeSequence(queryResults);
                // No match returns null rather than throwing.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match, matching the sequence indexer.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence">BL__SetAdminPasswordSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence SelectBL__SetAdminPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__SetAdminPasswordPath path)
            {
                // This calls the string overload, which passes a null request on. A null builder
                // throws here.
                return SelectBL__SetAdminPassword(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence">BL__SetAdminPasswordSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence SelectBL__SetAdminPassword(string path)
            {
                // The null request here yields the unlimited base request downstream.
                return SelectBL__SetAdminPassword(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence">BL__SetAdminPasswordSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence SelectBL__SetAdminPassword(string path, BribeNia.DbFramework.Schema.BL__SetAdminPassword.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails with no row limit, and a
                // supplied request is not modified.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The full result set is returned, and the caller must dispose of it.
                BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence sequence = new BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPassword">BL__SetAdminPassword</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPassword SelectSingleBL__SetAdminPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__SetAdminPasswordPath path)
            {
                // This forwards the path text with no request, so the single-row default applies.
                return SelectSingleBL__SetAdminPassword(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPassword">BL__SetAdminPassword</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__SetAdminPasswordPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPassword SelectSingleBL__SetAdminPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__SetAdminPasswordPath path, BribeNia.DbFramework.Schema.BL__SetAdminPassword.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count will be set to 1.
                return SelectSingleBL__SetAdminPassword(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPassword">BL__SetAdminPassword</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__SetAdminPassword SelectSingleBL__SetAdminPassword(string path)
            {
                // A null request is passed on, so the callee builds a one-row request.
                return SelectSingleBL__SetAdminPassword(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__SetAdminPassword">BL__SetAdminPassword</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__SetAdminPassword SelectSingleBL__SetAdminPassword(string path, BribeNia.DbFramework.Schema.BL__SetAdminPassword.QueryRequest request)
            {
                // A null request is replaced so the row limit below can be applied.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__SetAdminPassword.QueryRequest();
                }
                // This overwrites the caller's row count in place.
                request.RowsToReturn = 1;
                // A new session is started and the path is compiled on each call.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence sequence = new BribeNia.DbFramework.Schema.BL__SetAdminPasswordSequence(queryResults);
                // An empty result gives null, so callers must test for it.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the one match, consistent with the sequence indexer.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUserSequence">BL__NewUserSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewUserSequence SelectBL__NewUser(BribeNia.DbFramework.Schema.PathBuilder.BL__NewUserPath path)
            {
                // This uses the string overload with a null request. A null builder throws here.
                return SelectBL__NewUser(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUserSequence">BL__NewUserSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewUserSequence SelectBL__NewUser(string path)
            {
                // Passing null leads to the unlimited base request downstream.
                return SelectBL__NewUser(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUserSequence">BL__NewUserSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__NewUserSequence SelectBL__NewUser(string path, BribeNia.DbFramework.Schema.BL__NewUser.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails with no row limit.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The caller owns the returned sequence and must dispose of it.
                BribeNia.DbFramework.Schema.BL__NewUserSequence sequence = new BribeNia.DbFramework.Schema.BL__NewUserSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUser">BL__NewUser</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewUser SelectSingleBL__NewUser(BribeNia.DbFramework.Schema.PathBuilder.BL__NewUserPath path)
            {
                // This forwards the path text with no request, so the one-row default applies.
                return SelectSingleBL__NewUser(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUser">BL__NewUser</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__NewUserPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__NewUser SelectSingleBL__NewUser(BribeNia.DbFramework.Schema.PathBuilder.BL__NewUserPath path, BribeNia.DbFramework.Schema.BL__NewUser.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count becomes 1.
                return SelectSingleBL__NewUser(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUser">BL__NewUser</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewUser SelectSingleBL__NewUser(string path)
            {
                // A null request is passed on, so the callee creates a single-row request.
                return SelectSingleBL__NewUser(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewUser">BL__NewUser</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__NewUser SelectSingleBL__NewUser(string path, BribeNia.DbFramework.Schema.BL__NewUser.QueryRequest request)
            {
                // A null request is replaced so the row limit below has a target.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__NewUser.QueryRequest();
                }
                // This mutates the caller's request, and the value 1 persists afterwards.
                request.RowsToReturn = 1;
                // A new session is started and the path is compiled for each call.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__NewUserSequence sequence = new BribeNia.DbFramework.Schema.BL__NewUserSequence(queryResults);
                // No match returns null.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApproverSequence">BL__NewApproverSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewApproverSequence SelectBL__NewApprover(BribeNia.DbFramework.Schema.PathBuilder.BL__NewApproverPath path)
            {
                // This calls the string overload with a null request. A null builder throws here.
                return SelectBL__NewApprover(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApproverSequence">BL__NewApproverSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewApproverSequence SelectBL__NewApprover(string path)
            {
                // The null request here yields the unlimited base request downstream.
                return SelectBL__NewApprover(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApproverSequence">BL__NewApproverSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__NewApproverSequence SelectBL__NewApprover(string path, BribeNia.DbFramework.Schema.BL__NewApprover.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails without a row limit.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The returned sequence must be disposed of by the caller.
                BribeNia.DbFramework.Schema.BL__NewApproverSequence sequence = new BribeNia.DbFramework.Schema.BL__NewApproverSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApprover">BL__NewApprover</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewApprover SelectSingleBL__NewApprover(BribeNia.DbFramework.Schema.PathBuilder.BL__NewApproverPath path)
            {
                // This forwards the path text with no request, so the single-row default applies.
                return SelectSingleBL__NewApprover(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApprover">BL__NewApprover</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__NewApproverPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__NewApprover SelectSingleBL__NewApprover(BribeNia.DbFramework.Schema.PathBuilder.BL__NewApproverPath path, BribeNia.DbFramework.Schema.BL__NewApprover.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count will be set to 1.
                return SelectSingleBL__NewApprover(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApprover">BL__NewApprover</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__NewApprover SelectSingleBL__NewApprover(string path)
            {
                // A null request is passed on, so the callee builds a one-row request.
                return SelectSingleBL__NewApprover(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__NewApprover">BL__NewApprover</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__NewApprover SelectSingleBL__NewApprover(string path, BribeNia.DbFramework.Schema.BL__NewApprover.QueryRequest request)
            {
                // A null request is replaced so the row limit below can be set.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__NewApprover.QueryRequest();
                }
                // This overwrites the caller's row count in place.
                request.RowsToReturn = 1;
                // Each call gets a new session and a fresh compile of the path.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__NewApproverSequence sequence = new BribeNia.DbFramework.Schema.BL__NewApproverSequence(queryResults);
                // An empty result is returned as null.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence">BL__ImportSpreadsheetSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportSpreadsheetPath path)
            {
                // This uses the string overload with a null request. A null builder throws here.
                return SelectBL__ImportSpreadsheet(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence">BL__ImportSpreadsheetSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(string path)
            {
                // Passing null leads to the unlimited base request downstream.
                return SelectBL__ImportSpreadsheet(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence">BL__ImportSpreadsheetSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence SelectBL__ImportSpreadsheet(string path, BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails with no row limit.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The caller owns the returned sequence and must dispose of it.
                BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence sequence = new BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheet">BL__ImportSpreadsheet</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportSpreadsheetPath path)
            {
                // This forwards the path text with no request, so the one-row default applies.
                return SelectSingleBL__ImportSpreadsheet(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheet">BL__ImportSpreadsheet</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__ImportSpreadsheetPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportSpreadsheetPath path, BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count becomes 1.
                return SelectSingleBL__ImportSpreadsheet(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheet">BL__ImportSpreadsheet</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(string path)
            {
                // A null request is passed on, so the callee creates a single-row request.
                return SelectSingleBL__ImportSpreadsheet(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportSpreadsheet">BL__ImportSpreadsheet</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__ImportSpreadsheet SelectSingleBL__ImportSpreadsheet(string path, BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.QueryRequest request)
            {
                // A null request is replaced so the row limit below has a target.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__ImportSpreadsheet.QueryRequest();
                }
                // This mutates the caller's request, and the value 1 remains afterwards.
                request.RowsToReturn = 1;
                // A new session is started and the path is compiled on each call.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence sequence = new BribeNia.DbFramework.Schema.BL__ImportSpreadsheetSequence(queryResults);
                // No match returns null.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXMLSequence">BL__ImportXMLSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXMLSequence SelectBL__ImportXML(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportXMLPath path)
            {
                // This calls the string overload with a null request. A null builder throws here.
                return SelectBL__ImportXML(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXMLSequence">BL__ImportXMLSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXMLSequence SelectBL__ImportXML(string path)
            {
                // The null request here yields the unlimited base request downstream.
                return SelectBL__ImportXML(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXMLSequence">BL__ImportXMLSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXMLSequence SelectBL__ImportXML(string path, BribeNia.DbFramework.Schema.BL__ImportXML.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails without a row limit.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The returned sequence must be disposed of by the caller.
                BribeNia.DbFramework.Schema.BL__ImportXMLSequence sequence = new BribeNia.DbFramework.Schema.BL__ImportXMLSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXML">BL__ImportXML</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXML SelectSingleBL__ImportXML(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportXMLPath path)
            {
                // This forwards the path text with no request, so the single-row default applies.
                return SelectSingleBL__ImportXML(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXML">BL__ImportXML</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__ImportXMLPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXML SelectSingleBL__ImportXML(BribeNia.DbFramework.Schema.PathBuilder.BL__ImportXMLPath path, BribeNia.DbFramework.Schema.BL__ImportXML.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count will be set to 1.
                return SelectSingleBL__ImportXML(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXML">BL__ImportXML</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__ImportXML SelectSingleBL__ImportXML(string path)
            {
                // A null request is passed on, so the callee builds a one-row request.
                return SelectSingleBL__ImportXML(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__ImportXML">BL__ImportXML</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__ImportXML SelectSingleBL__ImportXML(string path, BribeNia.DbFramework.Schema.BL__ImportXML.QueryRequest request)
            {
                // A null request is replaced so the row limit below can be set.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__ImportXML.QueryRequest();
                }
                // This overwrites the caller's row count in place.
                request.RowsToReturn = 1;
                // Each call gets a new session and compiles the path anew.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__ImportXMLSequence sequence = new BribeNia.DbFramework.Schema.BL__ImportXMLSequence(queryResults);
                // An empty result is returned as null.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence">BL__FieldDefinitionAddReportSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence SelectBL__FieldDefinitionAddReport(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddReportPath path)
            {
                // This uses the string overload with a null request. A null builder throws here.
                return SelectBL__FieldDefinitionAddReport(path.path);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence">BL__FieldDefinitionAddReportSequence</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence SelectBL__FieldDefinitionAddReport(string path)
            {
                // Passing null leads to the unlimited base request downstream.
                return SelectBL__FieldDefinitionAddReport(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence">BL__FieldDefinitionAddReportSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence SelectBL__FieldDefinitionAddReport(string path, BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.QueryRequest request)
            {
                // A null request becomes a base QueryRequestDetails with no row limit.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), ((request != null) 
                                ? request : new ZenriNex.QuerySource.QueryRequestDetails()));
                // The caller owns the returned sequence and must dispose of it.
                BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence sequence = new BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence(queryResults);
                return sequence;
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport">BL__FieldDefinitionAddReport</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport SelectSingleBL__FieldDefinitionAddReport(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddReportPath path)
            {
                // This forwards the path text with no request, so the one-row default applies.
                return SelectSingleBL__FieldDefinitionAddReport(path.path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport">BL__FieldDefinitionAddReport</see> using a <see cref="/BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddReportPath">PathExpression</see>.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A PathExpression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport SelectSingleBL__FieldDefinitionAddReport(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddReportPath path, BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.QueryRequest request)
            {
                // The caller's request is forwarded, and its row count becomes 1.
                return SelectSingleBL__FieldDefinitionAddReport(path.path, request);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport">BL__FieldDefinitionAddReport</see> using a CPath expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport SelectSingleBL__FieldDefinitionAddReport(string path)
            {
                // A null request is passed on, so the callee creates a single-row request.
                return SelectSingleBL__FieldDefinitionAddReport(path, null);
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport">BL__FieldDefinitionAddReport</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            /// <param name="request">A request object that indicates rows to return, a query timeout, and other parameters.</param>
            /// <remarks>This query internally sets the rows to return to 1 by overriding this parameter in the request template.</remarks>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport SelectSingleBL__FieldDefinitionAddReport(string path, BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.QueryRequest request)
            {
                // A null request is replaced so the row limit below has a target.
                if ((request == null))
                {
                    request = new BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReport.QueryRequest();
                }
                // This mutates the caller's request, and the value 1 persists afterwards.
                request.RowsToReturn = 1;
                // A new session is started and the path is compiled for each call.
                IDataSource queryResults = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence sequence = new BribeNia.DbFramework.Schema.BL__FieldDefinitionAddReportSequence(queryResults);
                // No match returns null.
                if ((sequence.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Index 1 is read as the single match.
                    return sequence[1];
                }
            }
            
            /// <summary>
            /// Selects a <see cref="/BribeNia.DbFramework.Schema.BL__FieldDefinitionAddSubFieldSequence">BL__FieldDefinitionAddSubFieldSequence</see> using a <see cref="CPath">CPath</see> expression.  You must dispose of the results when finished.
            /// </summary>
            /// <param name="path">A CPath expression that identifies the items to retrieve.</param>
            public BribeNia.DbFramework.Schema.BL__FieldDefinitionAddSubFieldSequence SelectBL__FieldDefinitionAddSubField(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldDefinitionAddSubFieldPath path)
            {
                // This passes only the builder's path text on. A null builder throws on this
                // member access.
                return SelectBL__FieldDefinitionAddSubField(path.path);
            }
        }
    }
}
