#pragma warning disable 1591

namespace BribeNia.DbFramework 
{
    
    
    /// <summary>
    /// Database Queries
    /// </summary>
    public partial class Queries 
    {
        
        /// <summary>
        /// The query engine used for querying databases
        /// </summary>
        public partial class SqlDatabaseClass
        {

        #region Functions

            #region SelectSingleAdhocReportConfigLevelChartOptions

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelChartOptions"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelChartOptions"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions SelectSingleAdhocReportConfigLevelChartOptions(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest, so the row limit below
                // always has an object to set.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptions.QueryRequest();
                }
                // The single-row limit is written into the caller's request object, not a copy. A
                // request passed in here keeps RowsToReturn = 1 afterwards, and so does any later
                // query that reuses it.
                request.RowsToReturn = 1;
                
                // The path is compiled again on every call and nothing is cached. Whatever
                // exception Compile raises for a malformed or null path passes straight to the
                // caller.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // The typed request is passed on as the base QueryRequestDetails that
                // RunSnapshotQuery takes. Settings made on it, including RowsToReturn, reach the
                // query.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // Every call opens a new session through qeh.StartSession() and runs a snapshot
                // query against host. Nothing ties two calls to the same session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelChartOptionsSequence(table);
                // No matching row yields null rather than an exception, so callers must check the
                // result for null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1 of the sequence, read only after the empty check
                // has passed. With RowsToReturn set to 1, the sequence holds at most the one
                // requested row.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectAdhocReportConfigLevelScriptSource

            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence SelectAdhocReportConfigLevelScriptSource(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelScriptSourcePath path)
            {
			    // Passes on the raw path string held by the builder and goes through the overload
			    // with a null request. A null builder throws NullReferenceException here before
			    // any query runs.
			    return SelectAdhocReportConfigLevelScriptSource(path.path);
			}

            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence SelectAdhocReportConfigLevelScriptSource(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest request)
            {
                // The path is compiled on every call and nothing is kept between calls.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // With no request, a bare QueryRequestDetails is used, so no row limit is set
                // here. Otherwise the typed request is passed on as its base type, and the
                // caller's object is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // A new session is started for each query, so two calls are never grouped in one
                // session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence(table);
                // The whole sequence is returned as built from the table. An empty result is an
                // empty sequence, never null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence SelectAdhocReportConfigLevelScriptSource(string path)
            {
                // The cast on null picks the (string, QueryRequest) overload, since a plain null
                // would be ambiguous between the overloads.
                return SelectAdhocReportConfigLevelScriptSource(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleAdhocReportConfigLevelScriptSource

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource SelectSingleAdhocReportConfigLevelScriptSource(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelScriptSourcePath path)
            {
			    // The cast on null tells the compiler which overload to call. A null builder
			    // throws NullReferenceException before any query runs.
			    return SelectSingleAdhocReportConfigLevelScriptSource(path.path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource SelectSingleAdhocReportConfigLevelScriptSource(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelScriptSourcePath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest request)
            {
                // Unwraps the builder to its path string. The request, possibly null, is passed on
                // unchanged, and the string overload then sets its row limit.
                return SelectSingleAdhocReportConfigLevelScriptSource(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource SelectSingleAdhocReportConfigLevelScriptSource(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleAdhocReportConfigLevelScriptSource(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelScriptSource"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelScriptSource"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource SelectSingleAdhocReportConfigLevelScriptSource(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest so the row limit can be set
                // on it.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSource.QueryRequest();
                }
                // This changes the caller's request object itself. A caller reusing it for a
                // sequence query will get at most one row.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // The typed request is passed on as QueryRequestDetails, and RowsToReturn goes
                // with it.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A new session is opened for this snapshot query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelScriptSourceSequence(table);
                // No matching row yields null, not an exception.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only after the sequence has been checked to
                // be non-empty.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectAdhocReportConfigLevelCustomRender

            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence SelectAdhocReportConfigLevelCustomRender(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelCustomRenderPath path)
            {
			    // Forwards the builder's path string to the overload with a null request. A null
			    // builder throws before the query.
			    return SelectAdhocReportConfigLevelCustomRender(path.path);
			}

            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence SelectAdhocReportConfigLevelCustomRender(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest request)
            {
                // The path is compiled on every call, and compile errors pass straight to the
                // caller.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails with no row limit set here. A
                // typed request is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call starts its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence(table);
                // An empty result gives an empty sequence, not null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence SelectAdhocReportConfigLevelCustomRender(string path)
            {
                // The cast on null chooses the (string, QueryRequest) overload.
                return SelectAdhocReportConfigLevelCustomRender(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleAdhocReportConfigLevelCustomRender

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender SelectSingleAdhocReportConfigLevelCustomRender(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelCustomRenderPath path)
            {
			    // The cast on null chooses the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleAdhocReportConfigLevelCustomRender(path.path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender SelectSingleAdhocReportConfigLevelCustomRender(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigLevelCustomRenderPath path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest request)
            {
                // Unwraps the builder. The request is passed on as it is, and the string overload
                // then limits it to one row.
                return SelectSingleAdhocReportConfigLevelCustomRender(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender SelectSingleAdhocReportConfigLevelCustomRender(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleAdhocReportConfigLevelCustomRender(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigLevelCustomRender"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigLevelCustomRender"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender SelectSingleAdhocReportConfigLevelCustomRender(string path, BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest so the row limit can be
                // applied.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRender.QueryRequest();
                }
                // The limit is written into the caller's object, and it persists after this call
                // returns.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as the base request type, carrying the one-row limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // Every call opens a new session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigLevelCustomRenderSequence(table);
                // No rows gives null, so callers must test for it.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, reached only when Count is not zero.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectAdhocReportConfigRenderScript

            /// <summary>
            /// The query select <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence SelectAdhocReportConfigRenderScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRenderScriptPath path)
            {
			    // Forwards the path string with a null request. A null builder throws before
			    // querying.
			    return SelectAdhocReportConfigRenderScript(path.path);
			}

            /// <summary>
            /// The query select <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence SelectAdhocReportConfigRenderScript(string path, BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. A given request is used as it
                // is, with whatever RowsToReturn it already holds.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // A new session is opened for each query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence(table);
                // An empty result comes back as an empty sequence.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence SelectAdhocReportConfigRenderScript(string path)
            {
                // The cast on null picks the (string, QueryRequest) overload.
                return SelectAdhocReportConfigRenderScript(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleAdhocReportConfigRenderScript

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript SelectSingleAdhocReportConfigRenderScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRenderScriptPath path)
            {
			    // The cast on null picks the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleAdhocReportConfigRenderScript(path.path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript SelectSingleAdhocReportConfigRenderScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRenderScriptPath path, BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest request)
            {
                // Unwraps the builder and passes the request unchanged to the string overload.
                return SelectSingleAdhocReportConfigRenderScript(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript SelectSingleAdhocReportConfigRenderScript(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleAdhocReportConfigRenderScript(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRenderScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRenderScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript SelectSingleAdhocReportConfigRenderScript(string path, BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest request)
            {
                // A null request is replaced so the one-row limit has an object to go on.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigRenderScript.QueryRequest();
                }
                // The caller's request keeps RowsToReturn = 1 after this call.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as its base type, and the row limit goes with it.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A fresh session is started for this query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigRenderScriptSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only after the empty check.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectAdhocReportConfigRequiredRoles

            /// <summary>
            /// The query select <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence SelectAdhocReportConfigRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRequiredRolesPath path)
            {
			    // Forwards the path string with a null request. A null builder throws first.
			    return SelectAdhocReportConfigRequiredRoles(path.path);
			}

            /// <summary>
            /// The query select <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence SelectAdhocReportConfigRequiredRoles(string path, BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. Otherwise the caller's
                // request is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence(table);
                // An empty result is returned as an empty sequence, not null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence SelectAdhocReportConfigRequiredRoles(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectAdhocReportConfigRequiredRoles(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleAdhocReportConfigRequiredRoles

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles SelectSingleAdhocReportConfigRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRequiredRolesPath path)
            {
			    // The cast on null chooses the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleAdhocReportConfigRequiredRoles(path.path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles SelectSingleAdhocReportConfigRequiredRoles(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigRequiredRolesPath path, BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleAdhocReportConfigRequiredRoles(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles SelectSingleAdhocReportConfigRequiredRoles(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleAdhocReportConfigRequiredRoles(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigRequiredRoles"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigRequiredRoles"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles SelectSingleAdhocReportConfigRequiredRoles(string path, BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRoles.QueryRequest();
                }
                // Mutates the caller's request to a one-row limit, and the change outlives this
                // call.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // The typed request is used as QueryRequestDetails, with its row limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A new session is opened for each query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigRequiredRolesSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only after Count has been checked against
                // zero.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectAdhocReportConfigFilterPrepareScript

            /// <summary>
            /// The query select <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence SelectAdhocReportConfigFilterPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigFilterPrepareScriptPath path)
            {
			    // Forwards the path string with a null request. A null builder throws before any
			    // query.
			    return SelectAdhocReportConfigFilterPrepareScript(path.path);
			}

            /// <summary>
            /// The query select <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence SelectAdhocReportConfigFilterPrepareScript(string path, BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. A given request is passed on
                // as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence(table);
                // An empty result gives an empty sequence.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence SelectAdhocReportConfigFilterPrepareScript(string path)
            {
                // The cast on null picks the (string, QueryRequest) overload.
                return SelectAdhocReportConfigFilterPrepareScript(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleAdhocReportConfigFilterPrepareScript

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript SelectSingleAdhocReportConfigFilterPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigFilterPrepareScriptPath path)
            {
			    // The cast on null picks the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleAdhocReportConfigFilterPrepareScript(path.path, ((BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript SelectSingleAdhocReportConfigFilterPrepareScript(BribeNia.DbFramework.Schema.PathBuilder.AdhocReportConfigFilterPrepareScriptPath path, BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleAdhocReportConfigFilterPrepareScript(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript SelectSingleAdhocReportConfigFilterPrepareScript(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleAdhocReportConfigFilterPrepareScript(path, ((BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="AdhocReportConfigFilterPrepareScript"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="AdhocReportConfigFilterPrepareScript"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript SelectSingleAdhocReportConfigFilterPrepareScript(string path, BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest request)
            {
                // A null request is replaced so the limit can be set.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScript.QueryRequest();
                }
                // The caller's request object keeps RowsToReturn = 1 afterwards.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as QueryRequestDetails, carrying the one-row limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A fresh session is opened for the query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence sequence = new BribeNia.DbFramework.Schema.AdhocReportConfigFilterPrepareScriptSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, reached only for a non-empty sequence.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectFieldFormatting

            /// <summary>
            /// The query select <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="FieldFormatting"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormattingSequence SelectFieldFormatting(BribeNia.DbFramework.Schema.PathBuilder.FieldFormattingPath path)
            {
			    // Forwards the path string with a null request. A null builder throws first.
			    return SelectFieldFormatting(path.path);
			}

            /// <summary>
            /// The query select <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FieldFormatting"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormattingSequence SelectFieldFormatting(string path, BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. Otherwise the caller's
                // request is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.FieldFormattingSequence sequence = new BribeNia.DbFramework.Schema.FieldFormattingSequence(table);
                // An empty result is an empty sequence, not null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="FieldFormatting"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormattingSequence SelectFieldFormatting(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectFieldFormatting(path, ((BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleFieldFormatting

            /// <summary>
            /// The query get single <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="FieldFormatting"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormatting SelectSingleFieldFormatting(BribeNia.DbFramework.Schema.PathBuilder.FieldFormattingPath path)
            {
			    // The cast on null chooses the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleFieldFormatting(path.path, ((BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FieldFormatting"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormatting SelectSingleFieldFormatting(BribeNia.DbFramework.Schema.PathBuilder.FieldFormattingPath path, BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleFieldFormatting(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="FieldFormatting"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormatting SelectSingleFieldFormatting(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleFieldFormatting(path, ((BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="FieldFormatting"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FieldFormatting"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FieldFormatting SelectSingleFieldFormatting(string path, BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.FieldFormatting.QueryRequest();
                }
                // The one-row limit is written into the caller's request and stays there.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as its base type, with the limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A new session is started per call.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.FieldFormattingSequence sequence = new BribeNia.DbFramework.Schema.FieldFormattingSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only after the empty check.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectFeatureModuleList

            /// <summary>
            /// The query select <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="FeatureModuleList"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleListSequence SelectFeatureModuleList(BribeNia.DbFramework.Schema.PathBuilder.FeatureModuleListPath path)
            {
			    // Forwards the path string with a null request. A null builder throws before
			    // querying.
			    return SelectFeatureModuleList(path.path);
			}

            /// <summary>
            /// The query select <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FeatureModuleList"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleListSequence SelectFeatureModuleList(string path, BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. A given request is used as it
                // is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.FeatureModuleListSequence sequence = new BribeNia.DbFramework.Schema.FeatureModuleListSequence(table);
                // An empty result gives an empty sequence.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="FeatureModuleList"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleListSequence SelectFeatureModuleList(string path)
            {
                // The cast on null picks the (string, QueryRequest) overload.
                return SelectFeatureModuleList(path, ((BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleFeatureModuleList

            /// <summary>
            /// The query get single <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="FeatureModuleList"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleList SelectSingleFeatureModuleList(BribeNia.DbFramework.Schema.PathBuilder.FeatureModuleListPath path)
            {
			    // The cast on null picks the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleFeatureModuleList(path.path, ((BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FeatureModuleList"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleList SelectSingleFeatureModuleList(BribeNia.DbFramework.Schema.PathBuilder.FeatureModuleListPath path, BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleFeatureModuleList(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="FeatureModuleList"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleList SelectSingleFeatureModuleList(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleFeatureModuleList(path, ((BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="FeatureModuleList"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="FeatureModuleList"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.FeatureModuleList SelectSingleFeatureModuleList(string path, BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest request)
            {
                // A null request is replaced so the limit can be applied.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.FeatureModuleList.QueryRequest();
                }
                // The caller's request keeps RowsToReturn = 1 after the call.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as QueryRequestDetails, with the row limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A fresh session is opened for the query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.FeatureModuleListSequence sequence = new BribeNia.DbFramework.Schema.FeatureModuleListSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only for a non-empty sequence.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectDocuments

            /// <summary>
            /// The query select <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="Documents"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsSequence SelectDocuments(BribeNia.DbFramework.Schema.PathBuilder.DocumentsPath path)
            {
			    // Forwards the path string with a null request. A null builder throws first.
			    return SelectDocuments(path.path);
			}

            /// <summary>
            /// The query select <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="Documents"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsSequence SelectDocuments(string path, BribeNia.DbFramework.Schema.Documents.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. Otherwise the caller's
                // request is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.DocumentsSequence sequence = new BribeNia.DbFramework.Schema.DocumentsSequence(table);
                // An empty result is an empty sequence, not null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="Documents"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsSequence SelectDocuments(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectDocuments(path, ((BribeNia.DbFramework.Schema.Documents.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleDocuments

            /// <summary>
            /// The query get single <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="Documents"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.Documents SelectSingleDocuments(BribeNia.DbFramework.Schema.PathBuilder.DocumentsPath path)
            {
			    // The cast on null chooses the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleDocuments(path.path, ((BribeNia.DbFramework.Schema.Documents.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="Documents"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.Documents SelectSingleDocuments(BribeNia.DbFramework.Schema.PathBuilder.DocumentsPath path, BribeNia.DbFramework.Schema.Documents.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleDocuments(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="Documents"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.Documents SelectSingleDocuments(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleDocuments(path, ((BribeNia.DbFramework.Schema.Documents.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="Documents"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="Documents"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.Documents SelectSingleDocuments(string path, BribeNia.DbFramework.Schema.Documents.QueryRequest request)
            {
                // A null request is replaced by a fresh QueryRequest.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.Documents.QueryRequest();
                }
                // The one-row limit is written into the caller's request and persists.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as its base type, carrying the limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A new session is started per call.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.DocumentsSequence sequence = new BribeNia.DbFramework.Schema.DocumentsSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only after the empty check.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectDocumentsVersion

            /// <summary>
            /// The query select <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="DocumentsVersion"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersionSequence SelectDocumentsVersion(BribeNia.DbFramework.Schema.PathBuilder.DocumentsVersionPath path)
            {
			    // Forwards the path string with a null request. A null builder throws before
			    // querying.
			    return SelectDocumentsVersion(path.path);
			}

            /// <summary>
            /// The query select <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="DocumentsVersion"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersionSequence SelectDocumentsVersion(string path, BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. A given request is used as it
                // is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.DocumentsVersionSequence sequence = new BribeNia.DbFramework.Schema.DocumentsVersionSequence(table);
                // An empty result gives an empty sequence.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="DocumentsVersion"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersionSequence SelectDocumentsVersion(string path)
            {
                // The cast on null picks the (string, QueryRequest) overload.
                return SelectDocumentsVersion(path, ((BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleDocumentsVersion

            /// <summary>
            /// The query get single <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="DocumentsVersion"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersion SelectSingleDocumentsVersion(BribeNia.DbFramework.Schema.PathBuilder.DocumentsVersionPath path)
            {
			    // The cast on null picks the overload. A null builder throws
			    // NullReferenceException.
			    return SelectSingleDocumentsVersion(path.path, ((BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="DocumentsVersion"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersion SelectSingleDocumentsVersion(BribeNia.DbFramework.Schema.PathBuilder.DocumentsVersionPath path, BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest request)
            {
                // Unwraps the builder and passes the request on unchanged.
                return SelectSingleDocumentsVersion(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="DocumentsVersion"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersion SelectSingleDocumentsVersion(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectSingleDocumentsVersion(path, ((BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest)(null)));
            }

            /// <summary>
            /// The query get single <see cref="DocumentsVersion"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="DocumentsVersion"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsVersion SelectSingleDocumentsVersion(string path, BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest request)
            {
                // A null request is replaced so the limit can be set.
                if (request == null) {
                    request = new BribeNia.DbFramework.Schema.DocumentsVersion.QueryRequest();
                }
                // The caller's request keeps RowsToReturn = 1 after this call.
                request.RowsToReturn = 1;
                
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // Passed on as QueryRequestDetails, with the row limit.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = request;
                // A fresh session is opened for the query.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.DocumentsVersionSequence sequence = new BribeNia.DbFramework.Schema.DocumentsVersionSequence(table);
                // No rows yields null.
                if (sequence.Count == 0) { return null; }
                // Returns the element at index 1, read only for a non-empty sequence.
                return (sequence[1]);
            }
            #endregion
        #endregion

        #region Functions

            #region SelectDocumentsAuditTrail

            /// <summary>
            /// The query select <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrailSequence SelectDocumentsAuditTrail(BribeNia.DbFramework.Schema.PathBuilder.DocumentsAuditTrailPath path)
            {
			    // Forwards the path string with a null request. A null builder throws first.
			    return SelectDocumentsAuditTrail(path.path);
			}

            /// <summary>
            /// The query select <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrailSequence SelectDocumentsAuditTrail(string path, BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest request)
            {
                // The path is compiled on every call.
                global::ZenriNex.CPathExpression pathExpression = global::ZenriNex.CPathExpression.Compile(path);
                
                // A null request becomes a bare QueryRequestDetails. Otherwise the caller's
                // request is used as it is.
                global::ZenriNex.QuerySource.QueryRequestDetails requestDetails = (request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                // Each call opens its own session.
                global::ZenriNex.IDataSource table = host.RunSnapshotQuery(qeh.StartSession(), pathExpression, requestDetails);
                BribeNia.DbFramework.Schema.DocumentsAuditTrailSequence sequence = new BribeNia.DbFramework.Schema.DocumentsAuditTrailSequence(table);
                // An empty result is an empty sequence, not null.
                return sequence;
            }
            
            /// <summary>
            /// The query select <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the query path</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object array retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrailSequence SelectDocumentsAuditTrail(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload.
                return SelectDocumentsAuditTrail(path, ((BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest)(null)));
            }
            #endregion
        #endregion

        #region Functions

            #region SelectSingleDocumentsAuditTrail

            /// <summary>
            /// The query get single <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrail SelectSingleDocumentsAuditTrail(BribeNia.DbFramework.Schema.PathBuilder.DocumentsAuditTrailPath path)
            {
			    // The cast on null chooses the (string, QueryRequest) overload. A null builder
			    // throws NullReferenceException.
			    return SelectSingleDocumentsAuditTrail(path.path, ((BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest)(null)));
	        }
            
            /// <summary>
            /// The query get single <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <param name="request">the query request parameters</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrail SelectSingleDocumentsAuditTrail(BribeNia.DbFramework.Schema.PathBuilder.DocumentsAuditTrailPath path, BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest request)
            {
                // Unwraps the builder and passes the request, possibly null, on unchanged.
                return SelectSingleDocumentsAuditTrail(path.path, request);
            }
            
            /// <summary>
            /// The query get single <see cref="DocumentsAuditTrail"/> object
            /// database according to the specified query details
            /// </summary>
            /// <param name="path">the path to query</param>
            /// <returns>the <see cref="DocumentsAuditTrail"/> object retrieved from the database</returns>
            public BribeNia.DbFramework.Schema.DocumentsAuditTrail SelectSingleDocumentsAuditTrail(string path)
            {
                // The cast on null selects the (string, QueryRequest) overload, so the request
                // handed on is null.
                return SelectSingleDocumentsAuditTrail(path, ((BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest)(null)));
            }
            #endregion
        #endregion
        }
    }
}

#pragma warning restore 1591
