using BribeNia.DbFramework;
using static BribeNia.DbFramework.Schema.PathBuilder;
using XmlDbAdapter;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		public partial class SqlDatabaseClass
		{
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectStandingDataUserGroupUserList" </returns>
			public BribeNia.DbFramework.Schema.StandingDataUserGroupUserList SelectSingleStandingDataUserGroupUserList(string path, BribeNia.DbFramework.Schema.StandingDataUserGroupUserList.QueryRequest request)
			{
				// A null request is replaced with a fresh typed request so that the one-row limit
				// below has an object to be set on.
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.StandingDataUserGroupUserList.QueryRequest();
				}
				request.RowsToReturn = 1;
				// RowsToReturn is set after the null check so that a request supplied by the
				// caller is capped too. The caller's own object is changed, so if it is reused for
				// a later query it still returns only one row.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.StandingDataUserGroupUserListSequence newSeg = new BribeNia.DbFramework.Schema.StandingDataUserGroupUserListSequence(dataSeg);
				// An empty result gives null rather than an exception, so callers must check for
				// null before using the record.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The only record is read at index 1, not 0. Keep this index in step with how the
				// sequence type numbers its elements.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(BribeNia.DbFramework.Schema.PathBuilder.StandingDataScheduledReportsPath path)
			{
				// The path is read from the builder through path.path, so a null builder throws
				// here before any query runs.
				return this.SelectStandingDataScheduledReports(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(string path, BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest request)
			{
				// With no request given, a plain QueryRequestDetails is sent with no row limit set
				// by this code. The sequence is returned even when it holds no records.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence newSeg = new BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence SelectStandingDataScheduledReports(string path)
			{
				// The null is cast so that the call resolves to the request overload and not back
				// to this method.
				return SelectStandingDataScheduledReports(path, ((BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReports SelectSingleStandingDataScheduledReports(BribeNia.DbFramework.Schema.PathBuilder.StandingDataScheduledReportsPath path)
			{
				// A null request is passed on, and the string overload then creates one and caps
				// it at one row.
				return this.SelectSingleStandingDataScheduledReports(path.path, ((BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReports SelectSingleStandingDataScheduledReports(BribeNia.DbFramework.Schema.PathBuilder.StandingDataScheduledReportsPath path, BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest request)
			{
				// Any request given here is forwarded unchanged and has RowsToReturn set to 1 by
				// the string overload.
				return this.SelectSingleStandingDataScheduledReports(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReports SelectSingleStandingDataScheduledReports(string path)
			{
				// The cast picks the request overload. The null is replaced there with a one-row
				// request.
				return SelectSingleStandingDataScheduledReports(path, ((BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectStandingDataScheduledReports" </returns>
			public BribeNia.DbFramework.Schema.StandingDataScheduledReports SelectSingleStandingDataScheduledReports(string path, BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest request)
			{
				// A null request is replaced with a fresh typed request so that the one-row limit
				// below has an object to be set on.
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.StandingDataScheduledReports.QueryRequest();
				}
				// This caps the query at one row and changes the caller's request object. A
				// request reused afterwards for a full query would still return at most one row.
				request.RowsToReturn = 1;
				// Each call starts a new session and compiles the path string again. Nothing is
				// cached between calls.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence newSeg = new BribeNia.DbFramework.Schema.StandingDataScheduledReportsSequence(dataSeg);
				// If no match is found the result is null, not an empty sequence. This differs
				// from the all-records overloads, which return the sequence even when it is empty.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The first and only record is read at index 1, the same index every single-record
				// method in this class uses.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserAreaSequence SelectUserArea(BribeNia.DbFramework.Schema.PathBuilder.UserAreaPath path)
			{
				return this.SelectUserArea(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserAreaSequence SelectUserArea(string path, BribeNia.DbFramework.Schema.UserArea.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails, so all matching records are
				// returned. An empty result still yields a sequence, never null.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.UserAreaSequence newSeg = new BribeNia.DbFramework.Schema.UserAreaSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserAreaSequence SelectUserArea(string path)
			{
				// The null is cast so that the call resolves to the request overload.
				return SelectUserArea(path, ((BribeNia.DbFramework.Schema.UserArea.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserArea SelectSingleUserArea(BribeNia.DbFramework.Schema.PathBuilder.UserAreaPath path)
			{
				return this.SelectSingleUserArea(path.path, ((BribeNia.DbFramework.Schema.UserArea.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserArea SelectSingleUserArea(BribeNia.DbFramework.Schema.PathBuilder.UserAreaPath path, BribeNia.DbFramework.Schema.UserArea.QueryRequest request)
			{
				// Any request given here has its RowsToReturn set to 1 by the string overload.
				return this.SelectSingleUserArea(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserArea SelectSingleUserArea(string path)
			{
				return SelectSingleUserArea(path, ((BribeNia.DbFramework.Schema.UserArea.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserArea" </returns>
			public BribeNia.DbFramework.Schema.UserArea SelectSingleUserArea(string path, BribeNia.DbFramework.Schema.UserArea.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.UserArea.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in.
				request.RowsToReturn = 1;
				// Each call opens a new session with StartSession.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.UserAreaSequence newSeg = new BribeNia.DbFramework.Schema.UserAreaSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRolesSequence SelectUserAreaRoles(BribeNia.DbFramework.Schema.PathBuilder.UserAreaRolesPath path)
			{
				return this.SelectUserAreaRoles(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRolesSequence SelectUserAreaRoles(string path, BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.UserAreaRolesSequence newSeg = new BribeNia.DbFramework.Schema.UserAreaRolesSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRolesSequence SelectUserAreaRoles(string path)
			{
				return SelectUserAreaRoles(path, ((BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRoles SelectSingleUserAreaRoles(BribeNia.DbFramework.Schema.PathBuilder.UserAreaRolesPath path)
			{
				return this.SelectSingleUserAreaRoles(path.path, ((BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRoles SelectSingleUserAreaRoles(BribeNia.DbFramework.Schema.PathBuilder.UserAreaRolesPath path, BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest request)
			{
				return this.SelectSingleUserAreaRoles(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRoles SelectSingleUserAreaRoles(string path)
			{
				return SelectSingleUserAreaRoles(path, ((BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectUserAreaRoles" </returns>
			public BribeNia.DbFramework.Schema.UserAreaRoles SelectSingleUserAreaRoles(string path, BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.UserAreaRoles.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.UserAreaRolesSequence newSeg = new BribeNia.DbFramework.Schema.UserAreaRolesSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormattingSequence SelectConditionalFormatting(BribeNia.DbFramework.Schema.PathBuilder.ConditionalFormattingPath path)
			{
				return this.SelectConditionalFormatting(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormattingSequence SelectConditionalFormatting(string path, BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.ConditionalFormattingSequence newSeg = new BribeNia.DbFramework.Schema.ConditionalFormattingSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormattingSequence SelectConditionalFormatting(string path)
			{
				return SelectConditionalFormatting(path, ((BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormatting SelectSingleConditionalFormatting(BribeNia.DbFramework.Schema.PathBuilder.ConditionalFormattingPath path)
			{
				return this.SelectSingleConditionalFormatting(path.path, ((BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormatting SelectSingleConditionalFormatting(BribeNia.DbFramework.Schema.PathBuilder.ConditionalFormattingPath path, BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest request)
			{
				return this.SelectSingleConditionalFormatting(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormatting SelectSingleConditionalFormatting(string path)
			{
				return SelectSingleConditionalFormatting(path, ((BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectConditionalFormatting" </returns>
			public BribeNia.DbFramework.Schema.ConditionalFormatting SelectSingleConditionalFormatting(string path, BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.ConditionalFormatting.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.ConditionalFormattingSequence newSeg = new BribeNia.DbFramework.Schema.ConditionalFormattingSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistorySequence Select_WorkflowHistory(BribeNia.DbFramework.Schema.PathBuilder._WorkflowHistoryPath path)
			{
				// A null builder throws when path.path is read.
				return Select_WorkflowHistory(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistorySequence Select_WorkflowHistory(string path, BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._WorkflowHistorySequence newSeg = new BribeNia.DbFramework.Schema._WorkflowHistorySequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistorySequence Select_WorkflowHistory(string path)
			{
				return Select_WorkflowHistory(path, ((BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistory SelectSingle_WorkflowHistory(BribeNia.DbFramework.Schema.PathBuilder._WorkflowHistoryPath path)
			{
				return this.SelectSingle_WorkflowHistory(path.path, ((BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistory SelectSingle_WorkflowHistory(BribeNia.DbFramework.Schema.PathBuilder._WorkflowHistoryPath path, BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest request)
			{
				return this.SelectSingle_WorkflowHistory(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistory SelectSingle_WorkflowHistory(string path)
			{
				return SelectSingle_WorkflowHistory(path, ((BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_WorkflowHistory" </returns>
			public BribeNia.DbFramework.Schema._WorkflowHistory SelectSingle_WorkflowHistory(string path, BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema._WorkflowHistory.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema._WorkflowHistorySequence newSeg = new BribeNia.DbFramework.Schema._WorkflowHistorySequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedToSequence Select_AssignedTo(BribeNia.DbFramework.Schema.PathBuilder._AssignedToPath path)
			{
				// A null builder throws when path.path is read.
				return Select_AssignedTo(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedToSequence Select_AssignedTo(string path, BribeNia.DbFramework.Schema._AssignedTo.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._AssignedToSequence newSeg = new BribeNia.DbFramework.Schema._AssignedToSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedToSequence Select_AssignedTo(string path)
			{
				return Select_AssignedTo(path, ((BribeNia.DbFramework.Schema._AssignedTo.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedTo SelectSingle_AssignedTo(BribeNia.DbFramework.Schema.PathBuilder._AssignedToPath path)
			{
				return this.SelectSingle_AssignedTo(path.path, ((BribeNia.DbFramework.Schema._AssignedTo.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedTo SelectSingle_AssignedTo(BribeNia.DbFramework.Schema.PathBuilder._AssignedToPath path, BribeNia.DbFramework.Schema._AssignedTo.QueryRequest request)
			{
				return this.SelectSingle_AssignedTo(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedTo SelectSingle_AssignedTo(string path)
			{
				return SelectSingle_AssignedTo(path, ((BribeNia.DbFramework.Schema._AssignedTo.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_AssignedTo" </returns>
			public BribeNia.DbFramework.Schema._AssignedTo SelectSingle_AssignedTo(string path, BribeNia.DbFramework.Schema._AssignedTo.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema._AssignedTo.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema._AssignedToSequence newSeg = new BribeNia.DbFramework.Schema._AssignedToSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBySequence Select_ViewBy(BribeNia.DbFramework.Schema.PathBuilder._ViewByPath path)
			{
				return this.Select_ViewBy(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBySequence Select_ViewBy(string path, BribeNia.DbFramework.Schema._ViewBy.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._ViewBySequence newSeg = new BribeNia.DbFramework.Schema._ViewBySequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBySequence Select_ViewBy(string path)
			{
				return Select_ViewBy(path, ((BribeNia.DbFramework.Schema._ViewBy.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBy SelectSingle_ViewBy(BribeNia.DbFramework.Schema.PathBuilder._ViewByPath path)
			{
				return this.SelectSingle_ViewBy(path.path, ((BribeNia.DbFramework.Schema._ViewBy.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBy SelectSingle_ViewBy(BribeNia.DbFramework.Schema.PathBuilder._ViewByPath path, BribeNia.DbFramework.Schema._ViewBy.QueryRequest request)
			{
				return this.SelectSingle_ViewBy(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBy SelectSingle_ViewBy(string path)
			{
				return SelectSingle_ViewBy(path, ((BribeNia.DbFramework.Schema._ViewBy.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_ViewBy" </returns>
			public BribeNia.DbFramework.Schema._ViewBy SelectSingle_ViewBy(string path, BribeNia.DbFramework.Schema._ViewBy.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema._ViewBy.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema._ViewBySequence newSeg = new BribeNia.DbFramework.Schema._ViewBySequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._RemindersSequence Select_Reminders(BribeNia.DbFramework.Schema.PathBuilder._RemindersPath path)
			{
				return this.Select_Reminders(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._RemindersSequence Select_Reminders(string path, BribeNia.DbFramework.Schema._Reminders.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._RemindersSequence newSeg = new BribeNia.DbFramework.Schema._RemindersSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._RemindersSequence Select_Reminders(string path)
			{
				return Select_Reminders(path, ((BribeNia.DbFramework.Schema._Reminders.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._Reminders SelectSingle_Reminders(BribeNia.DbFramework.Schema.PathBuilder._RemindersPath path)
			{
				return this.SelectSingle_Reminders(path.path, ((BribeNia.DbFramework.Schema._Reminders.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._Reminders SelectSingle_Reminders(BribeNia.DbFramework.Schema.PathBuilder._RemindersPath path, BribeNia.DbFramework.Schema._Reminders.QueryRequest request)
			{
				return this.SelectSingle_Reminders(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._Reminders SelectSingle_Reminders(string path)
			{
				return SelectSingle_Reminders(path, ((BribeNia.DbFramework.Schema._Reminders.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_Reminders" </returns>
			public BribeNia.DbFramework.Schema._Reminders SelectSingle_Reminders(string path, BribeNia.DbFramework.Schema._Reminders.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema._Reminders.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema._RemindersSequence newSeg = new BribeNia.DbFramework.Schema._RemindersSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnitsSequence Select_OrgUnits(BribeNia.DbFramework.Schema.PathBuilder._OrgUnitsPath path)
			{
				return this.Select_OrgUnits(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnitsSequence Select_OrgUnits(string path, BribeNia.DbFramework.Schema._OrgUnits.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._OrgUnitsSequence newSeg = new BribeNia.DbFramework.Schema._OrgUnitsSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnitsSequence Select_OrgUnits(string path)
			{
				return Select_OrgUnits(path, ((BribeNia.DbFramework.Schema._OrgUnits.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnits SelectSingle_OrgUnits(BribeNia.DbFramework.Schema.PathBuilder._OrgUnitsPath path)
			{
				return this.SelectSingle_OrgUnits(path.path, ((BribeNia.DbFramework.Schema._OrgUnits.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnits SelectSingle_OrgUnits(BribeNia.DbFramework.Schema.PathBuilder._OrgUnitsPath path, BribeNia.DbFramework.Schema._OrgUnits.QueryRequest request)
			{
				return this.SelectSingle_OrgUnits(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnits SelectSingle_OrgUnits(string path)
			{
				return SelectSingle_OrgUnits(path, ((BribeNia.DbFramework.Schema._OrgUnits.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_OrgUnits" </returns>
			public BribeNia.DbFramework.Schema._OrgUnits SelectSingle_OrgUnits(string path, BribeNia.DbFramework.Schema._OrgUnits.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema._OrgUnits.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema._OrgUnitsSequence newSeg = new BribeNia.DbFramework.Schema._OrgUnitsSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.BookmarkSequence SelectBookmark(BribeNia.DbFramework.Schema.PathBuilder.BookmarkPath path)
			{
				// A null builder throws when path.path is read.
				return SelectBookmark(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.BookmarkSequence SelectBookmark(string path, BribeNia.DbFramework.Schema.Bookmark.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.BookmarkSequence newSeg = new BribeNia.DbFramework.Schema.BookmarkSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.BookmarkSequence SelectBookmark(string path)
			{
				return SelectBookmark(path, ((BribeNia.DbFramework.Schema.Bookmark.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.Bookmark SelectSingleBookmark(BribeNia.DbFramework.Schema.PathBuilder.BookmarkPath path)
			{
				return this.SelectSingleBookmark(path.path, ((BribeNia.DbFramework.Schema.Bookmark.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.Bookmark SelectSingleBookmark(BribeNia.DbFramework.Schema.PathBuilder.BookmarkPath path, BribeNia.DbFramework.Schema.Bookmark.QueryRequest request)
			{
				return this.SelectSingleBookmark(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.Bookmark SelectSingleBookmark(string path)
			{
				return SelectSingleBookmark(path, ((BribeNia.DbFramework.Schema.Bookmark.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectBookmark" </returns>
			public BribeNia.DbFramework.Schema.Bookmark SelectSingleBookmark(string path, BribeNia.DbFramework.Schema.Bookmark.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.Bookmark.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.BookmarkSequence newSeg = new BribeNia.DbFramework.Schema.BookmarkSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInputSequence SelectDbf__RatingInput(BribeNia.DbFramework.Schema.PathBuilder.Dbf__RatingInputPath path)
			{
				return this.SelectDbf__RatingInput(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInputSequence SelectDbf__RatingInput(string path, BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema.Dbf__RatingInputSequence newSeg = new BribeNia.DbFramework.Schema.Dbf__RatingInputSequence(dataSeg);
				return newSeg;
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInputSequence SelectDbf__RatingInput(string path)
			{
				return SelectDbf__RatingInput(path, ((BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the get query and retrieve a maximum of 1 records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInput SelectSingleDbf__RatingInput(BribeNia.DbFramework.Schema.PathBuilder.Dbf__RatingInputPath path)
			{
				return SelectSingleDbf__RatingInput(path.path, ((BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInput SelectSingleDbf__RatingInput(BribeNia.DbFramework.Schema.PathBuilder.Dbf__RatingInputPath path, BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest request)
			{
				return this.SelectSingleDbf__RatingInput(path.path, request);
			}
			
			/// <summary>
			/// Runs the single query according to a given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInput SelectSingleDbf__RatingInput(string path)
			{
				return SelectSingleDbf__RatingInput(path, ((BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest)null));
			}
			
			/// <summary>
			/// Runs the single query according to a given query path with a query
			/// request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "SelectDbf__RatingInput" </returns>
			public BribeNia.DbFramework.Schema.Dbf__RatingInput SelectSingleDbf__RatingInput(string path, BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest request)
			{
				if ((request == null))
				{
					request = new BribeNia.DbFramework.Schema.Dbf__RatingInput.QueryRequest();
				}
				// The one-row cap is written into the caller's request when one is passed in, and
				// it stays there afterwards.
				request.RowsToReturn = 1;
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), request);
				BribeNia.DbFramework.Schema.Dbf__RatingInputSequence newSeg = new BribeNia.DbFramework.Schema.Dbf__RatingInputSequence(dataSeg);
				// No match gives null to the caller.
				if ((newSeg.Count == 0))
				{
					return null;
				}
				// The record is read at index 1, in step with the other single-record methods.
				return newSeg[1];
			}
			
			/// <summary>
			/// Runs the get query that retrieves all of the records according
			/// to the given query path.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <returns> A class based on Query "Select_Dbf_VersionsCheckIn" </returns>
			public BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence Select_Dbf_VersionsCheckIn(BribeNia.DbFramework.Schema.PathBuilder._Dbf_VersionsCheckInPath path)
			{
				// A null builder throws when path.path is read.
				return this.Select_Dbf_VersionsCheckIn(path.path);
			}
			
			/// <summary>
			/// Runs the given query with a query request.
			/// </summary>
			/// <param name="path">The path to query</param>
			/// <param name="request">The request under which the query path is run</param>
			/// <returns> A class based on Query "Select_Dbf_VersionsCheckIn" </returns>
			public BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence Select_Dbf_VersionsCheckIn(string path, BribeNia.DbFramework.Schema._Dbf_VersionsCheckIn.QueryRequest request)
			{
				// A null request becomes a plain QueryRequestDetails with no row cap. An empty
				// result is returned as an empty sequence.
				ZenriNex.IDataSource dataSeg = this.host.RunSnapshotQuery(this.qeh.StartSession(), ZenriNex.CPathExpression.Compile(path), ((request == null) ? new ZenriNex.QuerySource.QueryRequestDetails() : request));
				BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence newSeg = new BribeNia.DbFramework.Schema._Dbf_VersionsCheckInSequence(dataSeg);
				return newSeg;
			}
		}
	}
}
