namespace BribeNia.DbFramework {
    using Radeo;
    using Radeo.Utilities;
    
    
    public partial class Queries {
        
        public partial class SqlDatabaseClass {
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__ApplicationsRemindMeLater.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__ApplicationsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsRemindMeLaterPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Only the first element of cfg is passed on, so any further UpdateDetails given
                // through params are ignored. A null array and an empty array are treated alike,
                // and both hand null to ExecuteDelete.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ApplicationsRemindMeLater", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                // The result is compared with "!= true" rather than read as a plain flag, so any
                // value other than true takes the throw branch.
                if ((ret.Successful != true)) {
                    // Only the exception attached to the first warning is raised, and any later
                    // warnings in the list are dropped. The exception is thrown as it stands,
                    // without being wrapped, so callers catch the type the session reported.
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__ToDoListAssign.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__ToDoListAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // The table name string has to name the same table as the path type of nodePath,
                // because the call is given the name and the raw path separately and does not tie
                // them together.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ToDoListAssign", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                // A failed result ends the method by throwing, so callers never get a return value
                // to check. They detect a failure only by catching the exception.
                if ((ret.Successful != true)) {
                    // Raising the exception from the first warning leaves the call stack pointing
                    // at this method as the throw site.
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__ToDoListAssignMore.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__ToDoListAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignMorePath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Utility.ActionSender.IgnoreSpecificWarnings and false are fixed here, so a
                // caller of this method cannot change them. Only the transaction details come from
                // the caller.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ToDoListAssignMore", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                // This check is identical across every delete method in this class, so a change to
                // how failures are reported has to be repeated in each of them.
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__ToDoListRemindMeLater.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__ToDoListRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListRemindMeLaterPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Each call opens a new session through qeh.StartSession(), and the session is not
                // reused across calls. Two deletes made one after the other go through separate
                // sessions unless the passed UpdateDetails links them.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__ToDoListRemindMeLater", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__FieldRefBulkSet.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__FieldRefBulkSet(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldRefBulkSetPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // nodePath is dereferenced to read its path before the call, so a null nodePath
                // raises an exception here, before any delete is attempted.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__FieldRefBulkSet", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                // The delete and the result check are not wrapped in try/catch, so an exception
                // thrown inside ExecuteDelete passes straight to the caller rather than through
                // this check.
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__DocumentsAssign.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__DocumentsAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Passing no cfg arguments, or an explicit null, results in the same call as
                // omitting the transaction details.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__DocumentsAssign", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__DocumentsAssignMore.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__DocumentsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // The literal table name must be kept in step with the schema's table name.
                // Renaming only the method or the path type leaves this string unchanged.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__DocumentsAssignMore", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__DocumentsRemindMeLater.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__DocumentsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Only cfg[0] is read, so for a call such as DeleteBL__DocumentsRemindMeLater(p,
                // a, b), the delete runs with a and b is ignored.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__DocumentsRemindMeLater", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__UsersResetPassword.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__UsersResetPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Every delete from this password reset table goes through the same fixed warning
                // setting as the other tables. There is no overload here that passes a different
                // one.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__UsersResetPassword", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__UsersUpdatePassword.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__UsersUpdatePassword(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersUpdatePasswordPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // Like the other methods in this class, this one returns nothing, so it reports no
                // count of deleted records.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__UsersUpdatePassword", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__UsersDelegate.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__UsersDelegate(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersDelegatePath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // The delete is addressed by the path in nodePath.path alone, and this method adds
                // no further filter. Which records go depends on how that path was built.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__UsersDelegate", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
            
            /// <summary>
            /// Deletes records in the following table:
            /// BL__UsersBulkUpdatePasswords.
            /// <para>
            /// Business Method Documentation:
            /// </para>
            /// </summary>
            /// <param name="nodePath">The object that describes the path of the record to be deleted.</param>
            /// <param name="cfg">
            /// Optional transaction details for how to execute the query.
            /// </param>
            public void DeleteBL__UsersBulkUpdatePasswords(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersBulkUpdatePasswordsPath nodePath, params ZenriNex.UpdateDetails[] cfg) {
                // This is the last of the delete methods in this class. Each method covers a
                // single table, and none of them deletes from a second table.
                ZenriNex.ActionReturn ret = qeh.StartSession().DeleteAction.ExecuteDelete("BL__UsersBulkUpdatePasswords", nodePath.path, Utility.ActionSender.IgnoreSpecificWarnings, false, ((cfg == null) 
                                || (cfg.Length == 0))
                            ? null
                            : cfg[0]);
                // The first warning decides which exception reaches the caller, whatever other
                // warnings the result holds.
                if ((ret.Successful != true)) {
                    throw ret.Warnings[0].AssociatedException;
                }
            }
        }
    }
}
