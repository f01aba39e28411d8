#pragma warning disable 1591

namespace BribeNia.DbFramework {
    
    
    /// <summary>
    /// Provides methods to run select queries.
    /// </summary>
    public partial class Queries {
        
        /// <summary>
        /// Provides Sql Database constrained query methods on a pre-configured host and session.
        /// </summary>
        /// <remarks>
        /// <para>The host and session applied will determine the database to be queried and it must be a Sql Database.</para>
        /// </remarks>
        public partial class SqlDatabaseClass {
            
            /// <summary>
            /// Selects a single UsersResetPassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersResetPassword SelectSingleBL__UsersResetPassword(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath path, global::BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest request) {
                // This unwraps the typed path to its string form, so the typed overloads and the
                // string overloads run the same query.
                return this.SelectSingleBL__UsersResetPassword(path.path, request);
            }
            
            /// <summary>
            /// Selects a single UsersResetPassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersResetPassword SelectSingleBL__UsersResetPassword(string path) {
                // Passing null lets the full overload create a default request and apply its
                // one-row limit.
                return this.SelectSingleBL__UsersResetPassword(path, null);
            }
            
            /// <summary>
            /// Selects a single UsersResetPassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersResetPassword SelectSingleBL__UsersResetPassword(string path, global::BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest request) {
                // A null request is replaced with a fresh one so that the row limit below always
                // has an object to be set on.
                if ((request == null)) {
                    request = new global::BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest();
                }
                // This overwrites any RowsToReturn the caller set, and because the caller's
                // request object is changed in place, the limit of 1 stays on it after the call
                // returns.
                request.RowsToReturn = 1;
                // Each call starts its own session from qeh, so consecutive selects do not share
                // session state through this class.
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
                global::BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence(data);
                // An empty result gives null rather than an exception, so callers must check for
                // null before using the returned object.
                if ((result.Count == 0)) {
                    return null;
                }
                // RowsToReturn is forced to 1 above, so index 1 is taken as the single row this
                // method returns. The zero-count check runs first, so this index is only read when
                // the sequence holds at least one row.
                return result[1];
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersUpdatePassword  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence SelectBL__UsersUpdatePassword(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath path) {
                // The typed path is reduced to its string form, and no request is passed, so the
                // default request is used.
                return this.SelectBL__UsersUpdatePassword(path.path);
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersUpdatePassword  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence SelectBL__UsersUpdatePassword(string path, global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword.QueryRequest request) {
                // A null request falls back to a default QueryRequestDetails, which sets no row
                // limit here, so every matching row is returned.
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence(data);
                return result;
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersUpdatePassword  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence SelectBL__UsersUpdatePassword(string path) {
                return this.SelectBL__UsersUpdatePassword(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersUpdatePassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword SelectSingleBL__UsersUpdatePassword(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath path) {
                // Passing null for the request lets the string overload build one and cap it at a
                // single row.
                return this.SelectSingleBL__UsersUpdatePassword(path.path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersUpdatePassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword SelectSingleBL__UsersUpdatePassword(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath path, global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword.QueryRequest request) {
                return this.SelectSingleBL__UsersUpdatePassword(path.path, request);
            }
            
            /// <summary>
            /// Selects a single BL__UsersUpdatePassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword SelectSingleBL__UsersUpdatePassword(string path) {
                return this.SelectSingleBL__UsersUpdatePassword(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersUpdatePassword  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword SelectSingleBL__UsersUpdatePassword(string path, global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword.QueryRequest request) {
                // A null request becomes a new request so that the one-row limit can always be
                // applied.
                if ((request == null)) {
                    request = new global::BribeNia.DbFramework.Schema.BL__UsersUpdatePassword.QueryRequest();
                }
                // This replaces any row limit the caller set and leaves the caller's request
                // object changed after the call.
                request.RowsToReturn = 1;
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
                global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersUpdatePasswordSequence(data);
                // No match returns null instead of throwing.
                if ((result.Count == 0)) {
                    return null;
                }
                // RowsToReturn is forced to 1 above, so index 1 is taken as the single row
                // returned. This index is only read after the zero-count check has ruled out an
                // empty sequence.
                return result[1];
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersDelegate  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence SelectBL__UsersDelegate(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath path) {
                // The typed path is unwrapped and the call goes to the overload that takes no
                // request.
                return this.SelectBL__UsersDelegate(path.path);
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersDelegate  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence SelectBL__UsersDelegate(string path, global::BribeNia.DbFramework.Schema.BL__UsersDelegate.QueryRequest request) {
                // A null request is swapped for a default QueryRequestDetails with no row limit
                // set, so the whole matching sequence comes back.
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence(data);
                return result;
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersDelegate  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence SelectBL__UsersDelegate(string path) {
                return this.SelectBL__UsersDelegate(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersDelegate  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegate SelectSingleBL__UsersDelegate(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath path) {
                // A null request is passed on so the string overload creates one and limits it to
                // one row.
                return this.SelectSingleBL__UsersDelegate(path.path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersDelegate  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegate SelectSingleBL__UsersDelegate(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath path, global::BribeNia.DbFramework.Schema.BL__UsersDelegate.QueryRequest request) {
                return this.SelectSingleBL__UsersDelegate(path.path, request);
            }
            
            /// <summary>
            /// Selects a single BL__UsersDelegate  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegate SelectSingleBL__UsersDelegate(string path) {
                return this.SelectSingleBL__UsersDelegate(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersDelegate  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersDelegate SelectSingleBL__UsersDelegate(string path, global::BribeNia.DbFramework.Schema.BL__UsersDelegate.QueryRequest request) {
                // A missing request is created here so that the one-row cap always applies.
                if ((request == null)) {
                    request = new global::BribeNia.DbFramework.Schema.BL__UsersDelegate.QueryRequest();
                }
                // This overrides the caller's RowsToReturn and changes the passed request in
                // place.
                request.RowsToReturn = 1;
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
                global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersDelegateSequence(data);
                // An empty result gives null, not an exception.
                if ((result.Count == 0)) {
                    return null;
                }
                // Index 1 is read only after the zero-count check. With the one-row limit set
                // above, it is the single row this method returns.
                return result[1];
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersBulkUpdatePasswords  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence SelectBL__UsersBulkUpdatePasswords(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath path) {
                // The typed path is unwrapped and the call goes to the overload that uses the
                // default request.
                return this.SelectBL__UsersBulkUpdatePasswords(path.path);
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersBulkUpdatePasswords  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence SelectBL__UsersBulkUpdatePasswords(string path, global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords.QueryRequest request) {
                // Without a request, a default QueryRequestDetails is used with no row limit set,
                // so all matching rows are returned.
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request == null ? new global::ZenriNex.QuerySource.QueryRequestDetails() : request);
                global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence(data);
                return result;
            }
            
            /// <summary>
            /// Selects a multiple BL__UsersBulkUpdatePasswords  objects.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence SelectBL__UsersBulkUpdatePasswords(string path) {
                return this.SelectBL__UsersBulkUpdatePasswords(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersBulkUpdatePasswords  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords SelectSingleBL__UsersBulkUpdatePasswords(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath path) {
                // The request is left null so the string overload creates one capped at one row.
                return this.SelectSingleBL__UsersBulkUpdatePasswords(path.path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersBulkUpdatePasswords  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords SelectSingleBL__UsersBulkUpdatePasswords(global::BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath path, global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords.QueryRequest request) {
                return this.SelectSingleBL__UsersBulkUpdatePasswords(path.path, request);
            }
            
            /// <summary>
            /// Selects a single BL__UsersBulkUpdatePasswords  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords SelectSingleBL__UsersBulkUpdatePasswords(string path) {
                return this.SelectSingleBL__UsersBulkUpdatePasswords(path, null);
            }
            
            /// <summary>
            /// Selects a single BL__UsersBulkUpdatePasswords  object.
            /// </summary>
            /// <param name="path">
            /// The path to run the query over.
            /// </param>
            /// <param name="request">
            /// The query request.
            /// </param>
            public global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords SelectSingleBL__UsersBulkUpdatePasswords(string path, global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords.QueryRequest request) {
                // A null request is replaced so the one-row cap can be set.
                if ((request == null)) {
                    request = new global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswords.QueryRequest();
                }
                // This overwrites the caller's row limit on the same request object the caller
                // passed in.
                request.RowsToReturn = 1;
                global::ZenriNex.IDataSource data = this.host.RunSnapshotQuery(this.qeh.StartSession(), global::ZenriNex.CPathExpression.Compile(path), request);
                global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence result = new global::BribeNia.DbFramework.Schema.BL__UsersBulkUpdatePasswordsSequence(data);
                // When nothing matches, null is returned rather than an exception being thrown.
                if ((result.Count == 0)) {
                    return null;
                }
                // Index 1 is read only once the count is known to be non-zero, and it is the one
                // row allowed by the limit set above.
                return result[1];
            }
            
            /// <summary>
            /// Inserts a field definition.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinition node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails in cfg is used and any later ones are ignored. An
                // empty or null cfg passes null instead. The node is exported before the insert,
                // and each insert runs in its own new session.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is reported by throwing the exception attached to the first warning. The
                // remaining warnings are not surfaced, and nothing is returned on success.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition ftroute.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRoutePath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFTRoute node, params global::ZenriNex.UpdateDetails[] cfg) {
                // As with the other inserts, only cfg[0] is passed through, and null is passed
                // when cfg is empty or null.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert throws the first warning's associated exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition ftroutecustomusergroup.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteCustomUserGroupPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteCustomUserGroup node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry is used, and null is passed when none is given.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure surfaces as the first warning's exception. Success returns without a
                // value.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition ftrouteconditions.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteConditionsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteConditions node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] reaches the insert, and any extra entries are dropped.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert is surfaced as the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition ftroutescripts.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTRouteScriptsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFTRouteScripts node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails is used, and null is passed when cfg is empty.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful result throws the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition ftformsettings.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFTFormSettingsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFTFormSettings node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Extra cfg entries after the first have no effect.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure raises the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition event.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionEvent node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is passed, and null is passed when no cfg is given.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful insert throws the exception from the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition event fieldconditions.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionEventFieldConditionsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionEventFieldConditions node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry is honoured.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced through the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition typeservicesactions.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActions node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is used, and null is passed for an empty or null cfg.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition typeservicesactionsprepare/script.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsPrepareScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActionsPrepareScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails reaches the insert.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure throws the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition typeservicesactionsinline/script.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsInlineScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActionsInlineScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is used, and any later entries are ignored.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed result raises the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition typeservicesactionsrequiredroles.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionTypeServicesActionsRequiredRolesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionTypeServicesActionsRequiredRoles node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry is used, and null is passed when cfg is empty.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced as the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflows.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflows node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is passed through.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful insert throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstages.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStages node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails is used.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure raises the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesfieldstoset.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesFieldsToSetPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFieldsToSet node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is honoured, and null is passed when none is given.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstageswaitforstages.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesWaitForStagesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesWaitForStages node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Entries in cfg after the first are ignored.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced through the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesscript.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry reaches the insert.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful result throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesprepare/script.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesPrepareScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesPrepareScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is used, and null is passed for an empty cfg.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure throws the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesinline/script.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesInlineScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesInlineScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails is passed.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert raises the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesrestricttoroles.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesRestrictToRolesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesRestrictToRoles node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is used.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced as the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesfilterroles.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesFilterRolesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesFilterRoles node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry is honoured.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful insert throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition workflowsstagesassignment/script.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionWorkflowsStagesAssignmentScriptPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionWorkflowsStagesAssignmentScript node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] reaches the insert, and null is passed when cfg is empty.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure raises the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition dropdown.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionDropdownPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionDropdown node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails is used.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition flags.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionFlagsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionFlags node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Entries in cfg after the first are ignored.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced through the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition constraint.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionConstraintPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionConstraint node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is passed, and null is passed when none is given.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful result throws the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition derivesfrom.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionDerivesFromPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionDerivesFrom node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first cfg entry is used.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure throws the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition notifications.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionNotificationsPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionNotifications node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] reaches the insert.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // A failed insert raises the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition customview.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionCustomViewPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionCustomView node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only the first UpdateDetails is honoured, and null is passed for an empty cfg.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // Failure is surfaced as the first warning's exception.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Inserts a field definition customviewsupportfiles.
            /// </summary>
            /// <param name="parentPath">
            /// The parent path to insert into.
            /// </param>
            /// <param name="node">
            /// The new node to insert.
            /// </param>
            public void Insert(global::BribeNia.DbFramework.Schema.PathBuilder.FieldDefinitionCustomViewSupportFilesPath parentPath, global::BribeNia.DbFramework.Schema.FieldDefinitionCustomViewSupportFiles node, params global::ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is used, and any later entries are ignored.
                global::ZenriNex.ActionReturn result = this.qeh.StartSession().InsertAction.ExecuteInsert(parentPath.path, node.ExportData(), global::Radeo.Utilities.Utility.ActionSender.IgnoreSpecificWarnings, false, (cfg == null || cfg.Length == 0 ? null : cfg[0]));
                // An unsuccessful insert throws the exception attached to the first warning.
                if ((result.Successful == false)) {
                    throw result.Warnings[0].AssociatedException;
                }
            }
        }
    }
}
#pragma warning restore 1591
