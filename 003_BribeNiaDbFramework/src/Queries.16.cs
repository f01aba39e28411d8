/*
 * Reads audit-trail and standing-data rows. For each entity, a path string is compiled with
 * CPathExpression.Compile and run as a snapshot query through host, and every call takes a fresh
 * session from qeh.StartSession(). Each entity has a group of overloads: the PathBuilder forms
 * unwrap path.path, the bare-string forms pass a null request, and two core methods do the work.
 * The multi-row core wraps the result in the entity's Sequence type and returns it even when
 * empty, using a plain QueryRequestDetails if no request is given. The single-row core forces
 * RowsToReturn to 1 on an entity-specific QueryRequest, then returns null for an empty result or
 * the element at index 1 otherwise.
 */
namespace BribeNia.DbFramework {
	using ZenriNex;
	using static ZenriNex.QuerySource;
	using static ZenriNex.Schema;
	using System.Windows.Forms;
		using BribeNia.DbFramework.Schema;
public partial class Queries {
        public partial class SqlDatabaseClass {
                /// <summary>
                /// Returns the first audit-trail row matched by path, or null when nothing matches.
                /// The request argument is optional. Whatever request object is used leaves this
                /// method with RowsToReturn set to 1, so a caller that passes its own request and
                /// reuses it later sees that value.
                /// </summary>
                public Schema.DocumentsAuditTrail SelectSingleDocumentsAuditTrail(string path, Schema.DocumentsAuditTrail.QueryRequest request) {
                        // A null request is replaced by a new entity-specific QueryRequest, so
                        // there is always an object on which to set RowsToReturn below.
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.DocumentsAuditTrail.QueryRequest();
                        }
                        // Limits the query to one row. Any limit the caller set, for example
                        // RowsToReturn = 50, is overwritten with 1 here and is never used by this
                        // method.
                        request.RowsToReturn = 1;
                        // The path text is compiled on every call and a new session is started
                        // each time. Nothing compiled or opened here is kept for the next call.
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new DocumentsAuditTrailSequence(ds);

                        // An empty result gives null rather than an exception, so callers must
                        // test for null before using the row.
                        if (o.Count == 0) {
                                return null;
                        }
                        // Reads the sequence at index 1, not 0. The Count check above makes sure
                        // at least one row exists before the indexer is touched, so this code
                        // treats 1 as the first position.
                        return o[1];
                    }
                /// <summary>
                /// Typed-path overload: it only unwraps the built path string, so typed and raw
                /// paths reach the same query code.
                /// </summary>
                public Schema.StandingDataSequence SelectStandingData(PathBuilder.StandingDataPath path)
                            { return SelectStandingData(path.path); }
                /// <summary>
                /// Multi-row core for standing data. It runs the path with the given request and
                /// wraps the result in a StandingDataSequence. No row limit is set here, and a
                /// query that finds nothing comes back as an empty sequence, never null.
                /// </summary>
                public Schema.StandingDataSequence SelectStandingData(string path, Schema.StandingData.QueryRequest request) {
                // The null fallback is the generic QueryRequestDetails, not
                // StandingData.QueryRequest, so the multi-row path never needs the entity-specific
                // request type unless the caller supplies one.
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataSequence(ds);
                return o;
                }
                /// <summary>
                /// Passing null lets the core overload supply default QueryRequestDetails.
                /// </summary>
                public Schema.StandingDataSequence SelectStandingData(string path)
                    { return SelectStandingData(path, null); }
                /// <summary>
                /// Typed-path single lookup with no request. It goes straight to the
                /// string-and-request core with null.
                /// </summary>
                public Schema.StandingData SelectSingleStandingData(PathBuilder.StandingDataPath path)
                    { return SelectSingleStandingData(path.path, null); }
                public Schema.StandingData SelectSingleStandingData(PathBuilder.StandingDataPath path, Schema.StandingData.QueryRequest request)
                    { return SelectSingleStandingData(path.path, request); }
                public Schema.StandingData SelectSingleStandingData(string path)
                    { return SelectSingleStandingData(path, null); }
                /// <summary>
                /// Single-row core for standing data, with the same steps as the audit-trail
                /// lookup: a null request is replaced, the row limit is forced to 1, and null comes
                /// back when the query finds nothing.
                /// </summary>
                public Schema.StandingData SelectSingleStandingData(string path, Schema.StandingData.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingData.QueryRequest();
                        }
                        // Worked case: a caller request with RowsToReturn = 10 becomes 1 from this
                        // line on, both for this query and for any later use of that same request
                        // object.
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        // Index 1 is read only after Count was found non-zero, so an empty
                        // sequence never reaches the indexer.
                        return o[1];
                    }
                /// <summary>
                /// Typed path for FT users. The wrapped path string is passed on unchanged to the
                /// string overload.
                /// </summary>
                public Schema.StandingDataFTUsersSequence SelectStandingDataFTUsers(PathBuilder.StandingDataFTUsersPath path)
                            { return SelectStandingDataFTUsers(path.path); }
                /// <summary>
                /// Returns every FT users row the path matches as a StandingDataFTUsersSequence.
                /// The number of rows follows the caller's request, or the QueryRequestDetails
                /// defaults when request is null.
                /// </summary>
                public Schema.StandingDataFTUsersSequence SelectStandingDataFTUsers(string path, Schema.StandingDataFTUsers.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataFTUsersSequence(ds);
                return o;
                }
                public Schema.StandingDataFTUsersSequence SelectStandingDataFTUsers(string path)
                    { return SelectStandingDataFTUsers(path, null); }
                public Schema.StandingDataFTUsers SelectSingleStandingDataFTUsers(PathBuilder.StandingDataFTUsersPath path)
                    { return SelectSingleStandingDataFTUsers(path.path, null); }
                public Schema.StandingDataFTUsers SelectSingleStandingDataFTUsers(PathBuilder.StandingDataFTUsersPath path, Schema.StandingDataFTUsers.QueryRequest request)
                    { return SelectSingleStandingDataFTUsers(path.path, request); }
                public Schema.StandingDataFTUsers SelectSingleStandingDataFTUsers(string path)
                    { return SelectSingleStandingDataFTUsers(path, null); }
                /// <summary>
                /// Single FT users lookup. A path matching several rows still asks the host for one
                /// row, and a path matching none yields null.
                /// </summary>
                public Schema.StandingDataFTUsers SelectSingleStandingDataFTUsers(string path, Schema.StandingDataFTUsers.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataFTUsers.QueryRequest();
                        }
                        // Overwriting the limit is what makes this a single-row query. Removing it
                        // would fetch as many rows as the request allows and still return only the
                        // one at index 1.
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataFTUsersSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for FT user groups, unwrapped to its string form.
                /// </summary>
                public Schema.StandingDataFTUserGroupsSequence SelectStandingDataFTUserGroups(PathBuilder.StandingDataFTUserGroupsPath path)
                            { return SelectStandingDataFTUserGroups(path.path); }
                /// <summary>
                /// Multi-row FT user-group query. Unlike the single-row form, it does not change
                /// the caller's request, because it only reads it or substitutes a new
                /// QueryRequestDetails.
                /// </summary>
                public Schema.StandingDataFTUserGroupsSequence SelectStandingDataFTUserGroups(string path, Schema.StandingDataFTUserGroups.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataFTUserGroupsSequence(ds);
                return o;
                }
                public Schema.StandingDataFTUserGroupsSequence SelectStandingDataFTUserGroups(string path)
                    { return SelectStandingDataFTUserGroups(path, null); }
                public Schema.StandingDataFTUserGroups SelectSingleStandingDataFTUserGroups(PathBuilder.StandingDataFTUserGroupsPath path)
                    { return SelectSingleStandingDataFTUserGroups(path.path, null); }
                public Schema.StandingDataFTUserGroups SelectSingleStandingDataFTUserGroups(PathBuilder.StandingDataFTUserGroupsPath path, Schema.StandingDataFTUserGroups.QueryRequest request)
                    { return SelectSingleStandingDataFTUserGroups(path.path, request); }
                public Schema.StandingDataFTUserGroups SelectSingleStandingDataFTUserGroups(string path)
                    { return SelectSingleStandingDataFTUserGroups(path, null); }
                /// <summary>
                /// Single-row FT user-group lookup. It returns null on no match, otherwise the row
                /// at index 1 of the wrapped result.
                /// </summary>
                public Schema.StandingDataFTUserGroups SelectSingleStandingDataFTUserGroups(string path, Schema.StandingDataFTUserGroups.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataFTUserGroups.QueryRequest();
                        }
                        // This assignment mutates the request the caller passed in, not a copy,
                        // because request is a reference held by the caller as well.
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataFTUserGroupsSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for FT employee titles.
                /// </summary>
                public Schema.StandingDataFTEmployeeTitlesSequence SelectStandingDataFTEmployeeTitles(PathBuilder.StandingDataFTEmployeeTitlesPath path)
                            { return SelectStandingDataFTEmployeeTitles(path.path); }
                /// <summary>
                /// All FT employee-title rows matching path, wrapped in
                /// StandingDataFTEmployeeTitlesSequence. An empty match gives an empty sequence,
                /// not null.
                /// </summary>
                public Schema.StandingDataFTEmployeeTitlesSequence SelectStandingDataFTEmployeeTitles(string path, Schema.StandingDataFTEmployeeTitles.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataFTEmployeeTitlesSequence(ds);
                return o;
                }
                public Schema.StandingDataFTEmployeeTitlesSequence SelectStandingDataFTEmployeeTitles(string path)
                    { return SelectStandingDataFTEmployeeTitles(path, null); }
                public Schema.StandingDataFTEmployeeTitles SelectSingleStandingDataFTEmployeeTitles(PathBuilder.StandingDataFTEmployeeTitlesPath path)
                    { return SelectSingleStandingDataFTEmployeeTitles(path.path, null); }
                public Schema.StandingDataFTEmployeeTitles SelectSingleStandingDataFTEmployeeTitles(PathBuilder.StandingDataFTEmployeeTitlesPath path, Schema.StandingDataFTEmployeeTitles.QueryRequest request)
                    { return SelectSingleStandingDataFTEmployeeTitles(path.path, request); }
                public Schema.StandingDataFTEmployeeTitles SelectSingleStandingDataFTEmployeeTitles(string path)
                    { return SelectSingleStandingDataFTEmployeeTitles(path, null); }
                /// <summary>
                /// Single FT employee-title lookup. With a null request, a new
                /// StandingDataFTEmployeeTitles.QueryRequest is created and limited to one row.
                /// </summary>
                public Schema.StandingDataFTEmployeeTitles SelectSingleStandingDataFTEmployeeTitles(string path, Schema.StandingDataFTEmployeeTitles.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataFTEmployeeTitles.QueryRequest();
                        }
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataFTEmployeeTitlesSequence(ds);

                        // A zero count maps to null. Callers cannot tell "no match" apart from any
                        // other null result of this method.
                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for holiday schedules.
                /// </summary>
                public Schema.StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(PathBuilder.StandingDataHolidaySchedulesPath path)
                            { return SelectStandingDataHolidaySchedules(path.path); }
                /// <summary>
                /// Multi-row holiday-schedule query. The returned sequence is built directly from
                /// the snapshot result, with no filtering or sorting added in this method.
                /// </summary>
                public Schema.StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(string path, Schema.StandingDataHolidaySchedules.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataHolidaySchedulesSequence(ds);
                return o;
                }
                public Schema.StandingDataHolidaySchedulesSequence SelectStandingDataHolidaySchedules(string path)
                    { return SelectStandingDataHolidaySchedules(path, null); }
                public Schema.StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(PathBuilder.StandingDataHolidaySchedulesPath path)
                    { return SelectSingleStandingDataHolidaySchedules(path.path, null); }
                public Schema.StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(PathBuilder.StandingDataHolidaySchedulesPath path, Schema.StandingDataHolidaySchedules.QueryRequest request)
                    { return SelectSingleStandingDataHolidaySchedules(path.path, request); }
                public Schema.StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(string path)
                    { return SelectSingleStandingDataHolidaySchedules(path, null); }
                /// <summary>
                /// Single holiday-schedule lookup. It returns null or the row at index 1, with
                /// RowsToReturn forced to 1.
                /// </summary>
                public Schema.StandingDataHolidaySchedules SelectSingleStandingDataHolidaySchedules(string path, Schema.StandingDataHolidaySchedules.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataHolidaySchedules.QueryRequest();
                        }
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataHolidaySchedulesSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        // Reached only when Count is at least 1.
                        return o[1];
                    }
                /// <summary>
                /// Typed path for the schedule entries under holiday schedules. It shares the
                /// string overloads below.
                /// </summary>
                public Schema.StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(PathBuilder.StandingDataHolidaySchedulesSchedulePath path)
                            { return SelectStandingDataHolidaySchedulesSchedule(path.path); }
                /// <summary>
                /// Multi-row query for holiday-schedule entries. A null request falls back to new
                /// QueryRequestDetails, as in the other multi-row cores.
                /// </summary>
                public Schema.StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(string path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataHolidaySchedulesScheduleSequence(ds);
                return o;
                }
                public Schema.StandingDataHolidaySchedulesScheduleSequence SelectStandingDataHolidaySchedulesSchedule(string path)
                    { return SelectStandingDataHolidaySchedulesSchedule(path, null); }
                public Schema.StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(PathBuilder.StandingDataHolidaySchedulesSchedulePath path)
                    { return SelectSingleStandingDataHolidaySchedulesSchedule(path.path, null); }
                public Schema.StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(PathBuilder.StandingDataHolidaySchedulesSchedulePath path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request)
                    { return SelectSingleStandingDataHolidaySchedulesSchedule(path.path, request); }
                public Schema.StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(string path)
                    { return SelectSingleStandingDataHolidaySchedulesSchedule(path, null); }
                /// <summary>
                /// Single holiday-schedule entry lookup. The limit of 1 is set before the query
                /// runs, so the host is asked for at most one row.
                /// </summary>
                public Schema.StandingDataHolidaySchedulesSchedule SelectSingleStandingDataHolidaySchedulesSchedule(string path, Schema.StandingDataHolidaySchedulesSchedule.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataHolidaySchedulesSchedule.QueryRequest();
                        }
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataHolidaySchedulesScheduleSequence(ds);

                        // An empty result returns null here instead of reading index 1.
                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for email templates.
                /// </summary>
                public Schema.StandingDataEmailTemplateSequence SelectStandingDataEmailTemplate(PathBuilder.StandingDataEmailTemplatePath path)
                            { return SelectStandingDataEmailTemplate(path.path); }
                /// <summary>
                /// All email-template rows matching path, in a StandingDataEmailTemplateSequence.
                /// </summary>
                public Schema.StandingDataEmailTemplateSequence SelectStandingDataEmailTemplate(string path, Schema.StandingDataEmailTemplate.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataEmailTemplateSequence(ds);
                return o;
                }
                public Schema.StandingDataEmailTemplateSequence SelectStandingDataEmailTemplate(string path)
                    { return SelectStandingDataEmailTemplate(path, null); }
                public Schema.StandingDataEmailTemplate SelectSingleStandingDataEmailTemplate(PathBuilder.StandingDataEmailTemplatePath path)
                    { return SelectSingleStandingDataEmailTemplate(path.path, null); }
                public Schema.StandingDataEmailTemplate SelectSingleStandingDataEmailTemplate(PathBuilder.StandingDataEmailTemplatePath path, Schema.StandingDataEmailTemplate.QueryRequest request)
                    { return SelectSingleStandingDataEmailTemplate(path.path, request); }
                public Schema.StandingDataEmailTemplate SelectSingleStandingDataEmailTemplate(string path)
                    { return SelectSingleStandingDataEmailTemplate(path, null); }
                /// <summary>
                /// Single email-template lookup, returning null when the path matches nothing.
                /// </summary>
                public Schema.StandingDataEmailTemplate SelectSingleStandingDataEmailTemplate(string path, Schema.StandingDataEmailTemplate.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataEmailTemplate.QueryRequest();
                        }
                        // Forces a one-row result whatever the caller's request said.
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataEmailTemplateSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for system job schedules.
                /// </summary>
                public Schema.StandingDataSystemJobScheduleSequence SelectStandingDataSystemJobSchedule(PathBuilder.StandingDataSystemJobSchedulePath path)
                            { return SelectStandingDataSystemJobSchedule(path.path); }
                /// <summary>
                /// Multi-row system-job-schedule query. The request is passed through as given, so
                /// its own row limit, if any, applies.
                /// </summary>
                public Schema.StandingDataSystemJobScheduleSequence SelectStandingDataSystemJobSchedule(string path, Schema.StandingDataSystemJobSchedule.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataSystemJobScheduleSequence(ds);
                return o;
                }
                public Schema.StandingDataSystemJobScheduleSequence SelectStandingDataSystemJobSchedule(string path)
                    { return SelectStandingDataSystemJobSchedule(path, null); }
                public Schema.StandingDataSystemJobSchedule SelectSingleStandingDataSystemJobSchedule(PathBuilder.StandingDataSystemJobSchedulePath path)
                    { return SelectSingleStandingDataSystemJobSchedule(path.path, null); }
                public Schema.StandingDataSystemJobSchedule SelectSingleStandingDataSystemJobSchedule(PathBuilder.StandingDataSystemJobSchedulePath path, Schema.StandingDataSystemJobSchedule.QueryRequest request)
                    { return SelectSingleStandingDataSystemJobSchedule(path.path, request); }
                public Schema.StandingDataSystemJobSchedule SelectSingleStandingDataSystemJobSchedule(string path)
                    { return SelectSingleStandingDataSystemJobSchedule(path, null); }
                /// <summary>
                /// Single system-job-schedule lookup. A new entity-specific request is created only
                /// when none is given.
                /// </summary>
                public Schema.StandingDataSystemJobSchedule SelectSingleStandingDataSystemJobSchedule(string path, Schema.StandingDataSystemJobSchedule.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataSystemJobSchedule.QueryRequest();
                        }
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataSystemJobScheduleSequence(ds);

                        // No rows means null, so the caller must handle a missing schedule.
                        if (o.Count == 0) {
                                return null;
                        }
                        return o[1];
                    }
                /// <summary>
                /// Typed path for user groups.
                /// </summary>
                public Schema.StandingDataUserGroupSequence SelectStandingDataUserGroup(PathBuilder.StandingDataUserGroupPath path)
                            { return SelectStandingDataUserGroup(path.path); }
                /// <summary>
                /// All user-group rows matching path, as a StandingDataUserGroupSequence.
                /// </summary>
                public Schema.StandingDataUserGroupSequence SelectStandingDataUserGroup(string path, Schema.StandingDataUserGroup.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataUserGroupSequence(ds);
                return o;
                }
                public Schema.StandingDataUserGroupSequence SelectStandingDataUserGroup(string path)
                    { return SelectStandingDataUserGroup(path, null); }
                public Schema.StandingDataUserGroup SelectSingleStandingDataUserGroup(PathBuilder.StandingDataUserGroupPath path)
                    { return SelectSingleStandingDataUserGroup(path.path, null); }
                public Schema.StandingDataUserGroup SelectSingleStandingDataUserGroup(PathBuilder.StandingDataUserGroupPath path, Schema.StandingDataUserGroup.QueryRequest request)
                    { return SelectSingleStandingDataUserGroup(path.path, request); }
                public Schema.StandingDataUserGroup SelectSingleStandingDataUserGroup(string path)
                    { return SelectSingleStandingDataUserGroup(path, null); }
                /// <summary>
                /// Single user-group lookup. Its steps match the other single-row cores: default
                /// request, a limit of 1, then null or index 1.
                /// </summary>
                public Schema.StandingDataUserGroup SelectSingleStandingDataUserGroup(string path, Schema.StandingDataUserGroup.QueryRequest request) {
                        if (request == null) {
                                request = new BribeNia.DbFramework.Schema.StandingDataUserGroup.QueryRequest();
                        }
                        request.RowsToReturn = 1;
                        var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
                        var o = new StandingDataUserGroupSequence(ds);

                        if (o.Count == 0) {
                                return null;
                        }
                        // The Count test above keeps this read away from an empty sequence.
                        return o[1];
                    }
                /// <summary>
                /// Typed path for a user group's user list, unwrapped to its string form.
                /// </summary>
                public Schema.StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(PathBuilder.StandingDataUserGroupUserListPath path)
                            { return SelectStandingDataUserGroupUserList(path.path); }
                /// <summary>
                /// Multi-row query for user-group user-list rows. It returns an empty sequence when
                /// nothing matches.
                /// </summary>
                public Schema.StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(string path, Schema.StandingDataUserGroupUserList.QueryRequest request) {
                var ds = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
                var o = new StandingDataUserGroupUserListSequence(ds);
                return o;
                }
                /// <summary>
                /// Passing null lets the core overload use default QueryRequestDetails.
                /// </summary>
                public Schema.StandingDataUserGroupUserListSequence SelectStandingDataUserGroupUserList(string path)
                    { return SelectStandingDataUserGroupUserList(path, null); }
                /// <summary>
                /// Typed-path single lookup for the user list, with no request, so null is passed
                /// on.
                /// </summary>
                public Schema.StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(PathBuilder.StandingDataUserGroupUserListPath path)
                    { return SelectSingleStandingDataUserGroupUserList(path.path, null); }
                /// <summary>
                /// Typed-path single lookup for the user list that forwards the caller's request as
                /// given.
                /// </summary>
                public Schema.StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(PathBuilder.StandingDataUserGroupUserListPath path, Schema.StandingDataUserGroupUserList.QueryRequest request)
                    { return SelectSingleStandingDataUserGroupUserList(path.path, request); }
                /// <summary>
                /// Bare-string single lookup that passes a null request on to the two-argument
                /// overload.
                /// </summary>
                public Schema.StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(string path)
                    { return SelectSingleStandingDataUserGroupUserList(path, null); }
        }
    }
    }
