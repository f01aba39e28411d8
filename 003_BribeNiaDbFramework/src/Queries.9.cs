#pragma warning disable 1591


namespace BribeNia.DbFramework {
    using ZenriNex;
    
    /// <summary>
    /// This class is used to access and execute Data Base queries in a DataBase Connection.
    /// </summary>
    public partial class Queries {
        
        public partial class SqlDatabaseClass {
            
            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence SelectApplicationServerSelectedModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerSelectedModulesPath path) {
                // Forwards only the compiled path text from the builder. A null builder throws
                // here, before any session is started.
                return this.SelectApplicationServerSelectedModules(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence SelectApplicationServerSelectedModules(string path, BribeNia.DbFramework.Schema.ApplicationServerSelectedModules.QueryRequest request) {
                // The cast to object makes this a plain reference check that ignores any ==
                // operator on the request type. A null request is replaced by an empty
                // QuerySource.QueryRequestDetails, so the host always receives a request object.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                // The typed sequence wraps the raw source as returned. An empty result gives an
                // empty sequence, never null.
                BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence results = new BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence SelectApplicationServerSelectedModules(string path) {
                // Passing null sends the query with default request details, with no row limit set
                // here.
                return this.SelectApplicationServerSelectedModules(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModules SelectSingleApplicationServerSelectedModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerSelectedModulesPath path) {
                // Forwards with a null request, so the single-row overload creates its own request
                // object.
                return this.SelectSingleApplicationServerSelectedModules(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModules SelectSingleApplicationServerSelectedModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerSelectedModulesPath path, BribeNia.DbFramework.Schema.ApplicationServerSelectedModules.QueryRequest request) {
                // The caller's request object reaches the string overload as it is, and
                // RowsToReturn is overwritten there.
                return this.SelectSingleApplicationServerSelectedModules(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModules SelectSingleApplicationServerSelectedModules(string path) {
                // A null request is replaced by a fresh typed QueryRequest in the overload below.
                return this.SelectSingleApplicationServerSelectedModules(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerSelectedModules SelectSingleApplicationServerSelectedModules(string path, BribeNia.DbFramework.Schema.ApplicationServerSelectedModules.QueryRequest request) {
                // A typed QueryRequest is built here, not the base QueryRequestDetails used by the
                // sequence overload, because RowsToReturn is set on it next.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationServerSelectedModules.QueryRequest();
                }
                // This limits the query to one row. It writes into the caller's request object, so
                // a request reused for a full select afterwards keeps this limit.
                request.RowsToReturn = 1;
                // Each call starts a new session and compiles the path again, so no session or
                // compiled expression is shared between calls.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence results = new BribeNia.DbFramework.Schema.ApplicationServerSelectedModulesSequence(rawObjects);
                // Count is checked before indexing, so an empty result returns null instead of
                // reading from an empty sequence. Callers must handle null.
                if ((results.Count == 0)) {
                    return null;
                }
                // The indexer is used with 1 to take the only row that the limit above allows.
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence SelectApplicationServerMongoDBOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsPath path) {
                return this.SelectApplicationServerMongoDBOptions(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence SelectApplicationServerMongoDBOptions(string path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions.QueryRequest request) {
                // A null request is replaced by empty base request details, compared by reference
                // through the object cast.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence results = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence SelectApplicationServerMongoDBOptions(string path) {
                return this.SelectApplicationServerMongoDBOptions(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions SelectSingleApplicationServerMongoDBOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationServerMongoDBOptions(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions SelectSingleApplicationServerMongoDBOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsPath path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationServerMongoDBOptions(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions SelectSingleApplicationServerMongoDBOptions(string path) {
                return this.SelectSingleApplicationServerMongoDBOptions(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions SelectSingleApplicationServerMongoDBOptions(string path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptions.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence results = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence SelectApplicationServerMongoDBOptionsHostList(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsHostListPath path) {
                return this.SelectApplicationServerMongoDBOptionsHostList(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence SelectApplicationServerMongoDBOptionsHostList(string path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList.QueryRequest request) {
                // A null request becomes empty base request details, so the host never receives
                // null.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence results = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence SelectApplicationServerMongoDBOptionsHostList(string path) {
                return this.SelectApplicationServerMongoDBOptionsHostList(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList SelectSingleApplicationServerMongoDBOptionsHostList(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsHostListPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationServerMongoDBOptionsHostList(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList SelectSingleApplicationServerMongoDBOptionsHostList(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerMongoDBOptionsHostListPath path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationServerMongoDBOptionsHostList(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList SelectSingleApplicationServerMongoDBOptionsHostList(string path) {
                return this.SelectSingleApplicationServerMongoDBOptionsHostList(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList SelectSingleApplicationServerMongoDBOptionsHostList(string path, BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostList.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence results = new BribeNia.DbFramework.Schema.ApplicationServerMongoDBOptionsHostListSequence(rawObjects);
                // An empty host list returns null. Callers must check for it before use.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence SelectApplicationServerAdvanced(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerAdvancedPath path) {
                return this.SelectApplicationServerAdvanced(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence SelectApplicationServerAdvanced(string path, BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest request) {
                // A null request becomes empty base request details through a reference-only null
                // check.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence results = new BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence SelectApplicationServerAdvanced(string path) {
                return this.SelectApplicationServerAdvanced(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvanced SelectSingleApplicationServerAdvanced(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerAdvancedPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationServerAdvanced(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvanced SelectSingleApplicationServerAdvanced(BribeNia.DbFramework.Schema.PathBuilder.ApplicationServerAdvancedPath path, BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationServerAdvanced(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvanced SelectSingleApplicationServerAdvanced(string path) {
                return this.SelectSingleApplicationServerAdvanced(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationServerAdvanced SelectSingleApplicationServerAdvanced(string path, BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence results = new BribeNia.DbFramework.Schema.ApplicationServerAdvancedSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossarySequence SelectApplicationGlossary(BribeNia.DbFramework.Schema.PathBuilder.ApplicationGlossaryPath path) {
                return this.SelectApplicationGlossary(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossarySequence SelectApplicationGlossary(string path, BribeNia.DbFramework.Schema.ApplicationGlossary.QueryRequest request) {
                // A null request becomes empty base request details, so the host never receives
                // null.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationGlossarySequence results = new BribeNia.DbFramework.Schema.ApplicationGlossarySequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossarySequence SelectApplicationGlossary(string path) {
                return this.SelectApplicationGlossary(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossary SelectSingleApplicationGlossary(BribeNia.DbFramework.Schema.PathBuilder.ApplicationGlossaryPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationGlossary(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossary SelectSingleApplicationGlossary(BribeNia.DbFramework.Schema.PathBuilder.ApplicationGlossaryPath path, BribeNia.DbFramework.Schema.ApplicationGlossary.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationGlossary(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossary SelectSingleApplicationGlossary(string path) {
                return this.SelectSingleApplicationGlossary(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationGlossary SelectSingleApplicationGlossary(string path, BribeNia.DbFramework.Schema.ApplicationGlossary.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationGlossary.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationGlossarySequence results = new BribeNia.DbFramework.Schema.ApplicationGlossarySequence(rawObjects);
                // An empty glossary result returns null rather than reading from an empty
                // sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence SelectApplicationFieldViewers(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath path) {
                return this.SelectApplicationFieldViewers(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence SelectApplicationFieldViewers(string path, BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest request) {
                // A null request becomes empty base request details through a reference-only null
                // check.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence results = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence SelectApplicationFieldViewers(string path) {
                return this.SelectApplicationFieldViewers(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewers SelectSingleApplicationFieldViewers(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationFieldViewers(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewers SelectSingleApplicationFieldViewers(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath path, BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationFieldViewers(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewers SelectSingleApplicationFieldViewers(string path) {
                return this.SelectSingleApplicationFieldViewers(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewers SelectSingleApplicationFieldViewers(string path, BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence results = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence SelectApplicationFieldViewersSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersSupportFilesPath path) {
                return this.SelectApplicationFieldViewersSupportFiles(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence SelectApplicationFieldViewersSupportFiles(string path, BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest request) {
                // A null request becomes empty base request details, so the host never receives
                // null.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence results = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence SelectApplicationFieldViewersSupportFiles(string path) {
                return this.SelectApplicationFieldViewersSupportFiles(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles SelectSingleApplicationFieldViewersSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersSupportFilesPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationFieldViewersSupportFiles(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles SelectSingleApplicationFieldViewersSupportFiles(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersSupportFilesPath path, BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationFieldViewersSupportFiles(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles SelectSingleApplicationFieldViewersSupportFiles(string path) {
                return this.SelectSingleApplicationFieldViewersSupportFiles(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles SelectSingleApplicationFieldViewersSupportFiles(string path, BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence results = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence SelectApplicationMultiTenancyOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationMultiTenancyOptionsPath path) {
                return this.SelectApplicationMultiTenancyOptions(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence SelectApplicationMultiTenancyOptions(string path, BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions.QueryRequest request) {
                // A null request becomes empty base request details through a reference-only null
                // check.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence results = new BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence SelectApplicationMultiTenancyOptions(string path) {
                return this.SelectApplicationMultiTenancyOptions(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions SelectSingleApplicationMultiTenancyOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationMultiTenancyOptionsPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationMultiTenancyOptions(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions SelectSingleApplicationMultiTenancyOptions(BribeNia.DbFramework.Schema.PathBuilder.ApplicationMultiTenancyOptionsPath path, BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationMultiTenancyOptions(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions SelectSingleApplicationMultiTenancyOptions(string path) {
                return this.SelectSingleApplicationMultiTenancyOptions(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions SelectSingleApplicationMultiTenancyOptions(string path, BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptions.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence results = new BribeNia.DbFramework.Schema.ApplicationMultiTenancyOptionsSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence SelectApplicationFeatureModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFeatureModulesPath path) {
                return this.SelectApplicationFeatureModules(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence SelectApplicationFeatureModules(string path, BribeNia.DbFramework.Schema.ApplicationFeatureModules.QueryRequest request) {
                // A null request becomes empty base request details, so the host never receives
                // null.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence results = new BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence SelectApplicationFeatureModules(string path) {
                return this.SelectApplicationFeatureModules(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModules SelectSingleApplicationFeatureModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFeatureModulesPath path) {
                // Forwards with a null request, so a typed request is created below.
                return this.SelectSingleApplicationFeatureModules(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModules SelectSingleApplicationFeatureModules(BribeNia.DbFramework.Schema.PathBuilder.ApplicationFeatureModulesPath path, BribeNia.DbFramework.Schema.ApplicationFeatureModules.QueryRequest request) {
                // The caller's request is passed on and its RowsToReturn is overwritten below.
                return this.SelectSingleApplicationFeatureModules(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModules SelectSingleApplicationFeatureModules(string path) {
                return this.SelectSingleApplicationFeatureModules(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationFeatureModules SelectSingleApplicationFeatureModules(string path, BribeNia.DbFramework.Schema.ApplicationFeatureModules.QueryRequest request) {
                // A typed request is needed here so that RowsToReturn can be set.
                if ((request == null)) {
                    request = new BribeNia.DbFramework.Schema.ApplicationFeatureModules.QueryRequest();
                }
                // This changes the caller's request object and keeps the one-row limit after the
                // call returns.
                request.RowsToReturn = 1;
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
                BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence results = new BribeNia.DbFramework.Schema.ApplicationFeatureModulesSequence(rawObjects);
                // An empty result returns null rather than reading from an empty sequence.
                if ((results.Count == 0)) {
                    return null;
                }
                return results[1];
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplatesSequence SelectApplicationTemplates(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTemplatesPath path) {
                return this.SelectApplicationTemplates(path.path);
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// It may accept parameters as defined in the 'Request' spec.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplatesSequence SelectApplicationTemplates(string path, BribeNia.DbFramework.Schema.ApplicationTemplates.QueryRequest request) {
                // A null request becomes empty base request details through a reference-only null
                // check.
                IDataSource rawObjects = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), (((object)(request)) == null)? new QuerySource.QueryRequestDetails() : request);
                BribeNia.DbFramework.Schema.ApplicationTemplatesSequence results = new BribeNia.DbFramework.Schema.ApplicationTemplatesSequence(rawObjects);
                return results;
            }

            /// <summary>
            /// This is a typed definition of the query.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplatesSequence SelectApplicationTemplates(string path) {
                return this.SelectApplicationTemplates(path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplates SelectSingleApplicationTemplates(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTemplatesPath path) {
                // Forwards with a null request, so the two-argument string overload creates its
                // own request.
                return this.SelectSingleApplicationTemplates(path.path, null);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplates SelectSingleApplicationTemplates(BribeNia.DbFramework.Schema.PathBuilder.ApplicationTemplatesPath path, BribeNia.DbFramework.Schema.ApplicationTemplates.QueryRequest request) {
                // The caller's request object is passed on as it is.
                return this.SelectSingleApplicationTemplates(path.path, request);
            }

            /// <summary>
            /// This is a typed definition of the query, but filtering the first record from the query results.
            /// </summary>
            public BribeNia.DbFramework.Schema.ApplicationTemplates SelectSingleApplicationTemplates(string path) {
                // Forwards with a null request, as the other single-row overloads do.
                return this.SelectSingleApplicationTemplates(path, null);
            }
        }
    }
}
#pragma warning restore 1591
