/*
 * Looks up records of several application schema types by compiling a path string, running it as a
 * snapshot query through the host in a session newly started from qeh, and wrapping the resulting
 * data source in the type's typed sequence. Each type's region follows one pattern: list overloads
 * return the whole sequence, while single-row overloads force RowsToReturn to 1 and return the
 * element at index 1 or null when nothing matched. Overloads that take a PathBuilder path object
 * only unwrap its path string and forward to the string overloads. No fields are written here;
 * host and qeh are only read.
 */
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework
{
	public partial class Queries
	{
		
		
		public partial class SqlDatabaseClass
		{
			#region ApplicationTemplates
			/// <summary>
			/// Returns null when the path matches nothing, otherwise the row at index 1 of the
			/// sequence; a caller's request object is modified, not copied.
			/// </summary>
			public ApplicationTemplates SelectSingleApplicationTemplates(string path, ApplicationTemplates.QueryRequest request)
			{
				// A missing request becomes a fresh type-specific QueryRequest so that
				// RowsToReturn can be set on it below.
				if (request == null)
					request = new ApplicationTemplates.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// StartSession is called on every lookup, so no session is shared between two
				// calls of these methods.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				// The sequence is built directly over the data source the host returned.
				ApplicationTemplatesSequence seq = new ApplicationTemplatesSequence(source);
				
				// Count 0 is the only case mapped to null; index 1 is what every single-row method
				// here reads as the row.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationTemplatesAdditionalFiles
			/// <summary>
			/// Forwards to the one-argument string overload; a null path object throws
			/// NullReferenceException when path.path is read.
			/// </summary>
			public ApplicationTemplatesAdditionalFilesSequence SelectApplicationTemplatesAdditionalFiles(PathBuilder.ApplicationTemplatesAdditionalFilesPath path)
			{
				return SelectApplicationTemplatesAdditionalFiles(path.path);
			}
			
			/// <summary>
			/// Core list lookup for this type; every other list overload in the region ends up
			/// here.
			/// </summary>
			public ApplicationTemplatesAdditionalFilesSequence SelectApplicationTemplatesAdditionalFiles(string path, ApplicationTemplatesAdditionalFiles.QueryRequest request)
			{
				// With no request, a plain QueryRequestDetails is sent rather than the
				// type-specific QueryRequest that the single-row methods create, so the list case
				// gets whatever that base default allows.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationTemplatesAdditionalFilesSequence seq = new ApplicationTemplatesAdditionalFilesSequence(source);
				return seq;
			}
			
			/// <summary>
			/// Same as passing a null request, so the QueryRequestDetails default applies.
			/// </summary>
			public ApplicationTemplatesAdditionalFilesSequence SelectApplicationTemplatesAdditionalFiles(string path)
			{
				return SelectApplicationTemplatesAdditionalFiles(path, null);
			}
			
			/// <summary>
			/// Skips the string-only overload and passes null straight to the two-argument form,
			/// which then creates the request.
			/// </summary>
			public ApplicationTemplatesAdditionalFiles SelectSingleApplicationTemplatesAdditionalFiles(PathBuilder.ApplicationTemplatesAdditionalFilesPath path)
			{
				return SelectSingleApplicationTemplatesAdditionalFiles(path.path, null);
			}
			
			/// <summary>
			/// Unwraps the path object so the caller's request reaches the string overload
			/// unchanged.
			/// </summary>
			public ApplicationTemplatesAdditionalFiles SelectSingleApplicationTemplatesAdditionalFiles(PathBuilder.ApplicationTemplatesAdditionalFilesPath path, ApplicationTemplatesAdditionalFiles.QueryRequest request)
			{
				return SelectSingleApplicationTemplatesAdditionalFiles(path.path, request);
			}
			
			/// <summary>
			/// Convenience form; the request is created inside the two-argument overload.
			/// </summary>
			public ApplicationTemplatesAdditionalFiles SelectSingleApplicationTemplatesAdditionalFiles(string path)
			{
				return SelectSingleApplicationTemplatesAdditionalFiles(path, null);
			}
			
			/// <summary>
			/// Single-row lookup: builds or reuses the request, caps it at one row, queries, then
			/// picks the row or null.
			/// </summary>
			public ApplicationTemplatesAdditionalFiles SelectSingleApplicationTemplatesAdditionalFiles(string path, ApplicationTemplatesAdditionalFiles.QueryRequest request)
			{
				// Because request is a reference type compared with null, a caller's own object is
				// reused and changed below, not copied.
				if (request == null)
					request = new ApplicationTemplatesAdditionalFiles.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// For example, a request that arrived with RowsToReturn set to 50 reaches the host
				// here with 1, and keeps 1 afterwards if the caller reuses it.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationTemplatesAdditionalFilesSequence seq = new ApplicationTemplatesAdditionalFilesSequence(source);
				
				// An empty result gives null rather than an exception, so callers must check for
				// null before using the value.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationHowToEntry
			/// <summary>
			/// Path-object overload; only path.path is used, and the call goes to the string-only
			/// list overload.
			/// </summary>
			public ApplicationHowToEntrySequence SelectApplicationHowToEntry(PathBuilder.ApplicationHowToEntryPath path)
			{
				return SelectApplicationHowToEntry(path.path);
			}
			
			/// <summary>
			/// Passes the caller's request unchanged when given, so its RowsToReturn and other
			/// settings decide how many rows come back.
			/// </summary>
			public ApplicationHowToEntrySequence SelectApplicationHowToEntry(string path, ApplicationHowToEntry.QueryRequest request)
			{
				// The request fallback mirrors the other regions: QueryRequestDetails when null.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationHowToEntrySequence seq = new ApplicationHowToEntrySequence(source);
				return seq;
			}
			
			/// <summary>
			/// Equivalent to the two-argument call with a null request.
			/// </summary>
			public ApplicationHowToEntrySequence SelectApplicationHowToEntry(string path)
			{
				return SelectApplicationHowToEntry(path, null);
			}
			
			/// <summary>
			/// Hands null on, so the default type-specific request is created one step later.
			/// </summary>
			public ApplicationHowToEntry SelectSingleApplicationHowToEntry(PathBuilder.ApplicationHowToEntryPath path)
			{
				return SelectSingleApplicationHowToEntry(path.path, null);
			}
			
			/// <summary>
			/// Lets a caller supply request settings with a path object; RowsToReturn is still
			/// overwritten to 1.
			/// </summary>
			public ApplicationHowToEntry SelectSingleApplicationHowToEntry(PathBuilder.ApplicationHowToEntryPath path, ApplicationHowToEntry.QueryRequest request)
			{
				return SelectSingleApplicationHowToEntry(path.path, request);
			}
			
			public ApplicationHowToEntry SelectSingleApplicationHowToEntry(string path)
			{
				return SelectSingleApplicationHowToEntry(path, null);
			}
			
			/// <summary>
			/// Same three steps as the other single-row methods: default the request, cap rows,
			/// query and pick index 1.
			/// </summary>
			public ApplicationHowToEntry SelectSingleApplicationHowToEntry(string path, ApplicationHowToEntry.QueryRequest request)
			{
				// Creating the request here, not in the callers, keeps the null case in one place.
				if (request == null)
					request = new ApplicationHowToEntry.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// The compiled path decides which records match; the request only shapes how many
				// are returned.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationHowToEntrySequence seq = new ApplicationHowToEntrySequence(source);
				
				// Null means the compiled path matched no row.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationHowToEntryStage
			/// <summary>
			/// Unwraps the path object and reuses the string list overload.
			/// </summary>
			public ApplicationHowToEntryStageSequence SelectApplicationHowToEntryStage(PathBuilder.ApplicationHowToEntryStagePath path)
			{
				return SelectApplicationHowToEntryStage(path.path);
			}
			
			/// <summary>
			/// List lookup; the result sequence is returned as built from the source, with no
			/// filtering here.
			/// </summary>
			public ApplicationHowToEntryStageSequence SelectApplicationHowToEntryStage(string path, ApplicationHowToEntryStage.QueryRequest request)
			{
				// A null request means QueryRequestDetails is sent, not
				// ApplicationHowToEntryStage.QueryRequest.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationHowToEntryStageSequence seq = new ApplicationHowToEntryStageSequence(source);
				return seq;
			}
			
			public ApplicationHowToEntryStageSequence SelectApplicationHowToEntryStage(string path)
			{
				return SelectApplicationHowToEntryStage(path, null);
			}
			
			/// <summary>
			/// Passes a null request, so the single-row method creates and caps its own.
			/// </summary>
			public ApplicationHowToEntryStage SelectSingleApplicationHowToEntryStage(PathBuilder.ApplicationHowToEntryStagePath path)
			{
				return SelectSingleApplicationHowToEntryStage(path.path, null);
			}
			
			public ApplicationHowToEntryStage SelectSingleApplicationHowToEntryStage(PathBuilder.ApplicationHowToEntryStagePath path, ApplicationHowToEntryStage.QueryRequest request)
			{
				return SelectSingleApplicationHowToEntryStage(path.path, request);
			}
			
			public ApplicationHowToEntryStage SelectSingleApplicationHowToEntryStage(string path)
			{
				return SelectSingleApplicationHowToEntryStage(path, null);
			}
			
			/// <summary>
			/// Caps the request at one row before querying; the caller's request object is modified
			/// in place.
			/// </summary>
			public ApplicationHowToEntryStage SelectSingleApplicationHowToEntryStage(string path, ApplicationHowToEntryStage.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationHowToEntryStage.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// A new session is started for this query alone.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationHowToEntryStageSequence seq = new ApplicationHowToEntryStageSequence(source);
				
				// Only an empty sequence yields null; otherwise the element at index 1 is
				// returned.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationHowToEntryStageFieldsToCheck
			/// <summary>
			/// Delegates to the string-only overload after reading path.path.
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheckSequence SelectApplicationHowToEntryStageFieldsToCheck(PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath path)
			{
				return SelectApplicationHowToEntryStageFieldsToCheck(path.path);
			}
			
			public ApplicationHowToEntryStageFieldsToCheckSequence SelectApplicationHowToEntryStageFieldsToCheck(string path, ApplicationHowToEntryStageFieldsToCheck.QueryRequest request)
			{
				// Without a request the base QueryRequestDetails is sent, unlike the single-row
				// method for this type.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationHowToEntryStageFieldsToCheckSequence seq = new ApplicationHowToEntryStageFieldsToCheckSequence(source);
				return seq;
			}
			
			public ApplicationHowToEntryStageFieldsToCheckSequence SelectApplicationHowToEntryStageFieldsToCheck(string path)
			{
				return SelectApplicationHowToEntryStageFieldsToCheck(path, null);
			}
			
			public ApplicationHowToEntryStageFieldsToCheck SelectSingleApplicationHowToEntryStageFieldsToCheck(PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath path)
			{
				return SelectSingleApplicationHowToEntryStageFieldsToCheck(path.path, null);
			}
			
			public ApplicationHowToEntryStageFieldsToCheck SelectSingleApplicationHowToEntryStageFieldsToCheck(PathBuilder.ApplicationHowToEntryStageFieldsToCheckPath path, ApplicationHowToEntryStageFieldsToCheck.QueryRequest request)
			{
				return SelectSingleApplicationHowToEntryStageFieldsToCheck(path.path, request);
			}
			
			public ApplicationHowToEntryStageFieldsToCheck SelectSingleApplicationHowToEntryStageFieldsToCheck(string path)
			{
				return SelectSingleApplicationHowToEntryStageFieldsToCheck(path, null);
			}
			
			/// <summary>
			/// Forces RowsToReturn to 1 on either a new or a supplied request before running the
			/// query.
			/// </summary>
			public ApplicationHowToEntryStageFieldsToCheck SelectSingleApplicationHowToEntryStageFieldsToCheck(string path, ApplicationHowToEntryStageFieldsToCheck.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationHowToEntryStageFieldsToCheck.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// Data flows from the compiled path and request to the host, and back as a data
				// source for the sequence.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationHowToEntryStageFieldsToCheckSequence seq = new ApplicationHowToEntryStageFieldsToCheckSequence(source);
				
				// The null result for no match has to be handled by callers.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationHowToEntryStageRelatedTutorials
			/// <summary>
			/// Takes the path object, reads its string and runs the list lookup.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorialsSequence SelectApplicationHowToEntryStageRelatedTutorials(PathBuilder.ApplicationHowToEntryStageRelatedTutorialsPath path)
			{
				return SelectApplicationHowToEntryStageRelatedTutorials(path.path);
			}
			
			public ApplicationHowToEntryStageRelatedTutorialsSequence SelectApplicationHowToEntryStageRelatedTutorials(string path, ApplicationHowToEntryStageRelatedTutorials.QueryRequest request)
			{
				// Each call compiles the path again; nothing compiled is cached in these methods.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationHowToEntryStageRelatedTutorialsSequence seq = new ApplicationHowToEntryStageRelatedTutorialsSequence(source);
				return seq;
			}
			
			public ApplicationHowToEntryStageRelatedTutorialsSequence SelectApplicationHowToEntryStageRelatedTutorials(string path)
			{
				return SelectApplicationHowToEntryStageRelatedTutorials(path, null);
			}
			
			public ApplicationHowToEntryStageRelatedTutorials SelectSingleApplicationHowToEntryStageRelatedTutorials(PathBuilder.ApplicationHowToEntryStageRelatedTutorialsPath path)
			{
				return SelectSingleApplicationHowToEntryStageRelatedTutorials(path.path, null);
			}
			
			public ApplicationHowToEntryStageRelatedTutorials SelectSingleApplicationHowToEntryStageRelatedTutorials(PathBuilder.ApplicationHowToEntryStageRelatedTutorialsPath path, ApplicationHowToEntryStageRelatedTutorials.QueryRequest request)
			{
				return SelectSingleApplicationHowToEntryStageRelatedTutorials(path.path, request);
			}
			
			public ApplicationHowToEntryStageRelatedTutorials SelectSingleApplicationHowToEntryStageRelatedTutorials(string path)
			{
				return SelectSingleApplicationHowToEntryStageRelatedTutorials(path, null);
			}
			
			/// <summary>
			/// Default request when null, then capped at one row; a reused caller request stays
			/// capped at 1 afterwards.
			/// </summary>
			public ApplicationHowToEntryStageRelatedTutorials SelectSingleApplicationHowToEntryStageRelatedTutorials(string path, ApplicationHowToEntryStageRelatedTutorials.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationHowToEntryStageRelatedTutorials.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationHowToEntryStageRelatedTutorialsSequence seq = new ApplicationHowToEntryStageRelatedTutorialsSequence(source);
				
				// Returns null for no rows, else the element at index 1.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationTutorialGroup
			/// <summary>
			/// Forwards to the one-argument string list overload.
			/// </summary>
			public ApplicationTutorialGroupSequence SelectApplicationTutorialGroup(PathBuilder.ApplicationTutorialGroupPath path)
			{
				return SelectApplicationTutorialGroup(path.path);
			}
			
			public ApplicationTutorialGroupSequence SelectApplicationTutorialGroup(string path, ApplicationTutorialGroup.QueryRequest request)
			{
				// Result size follows the supplied request, or the QueryRequestDetails default
				// when none is given.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationTutorialGroupSequence seq = new ApplicationTutorialGroupSequence(source);
				return seq;
			}
			
			public ApplicationTutorialGroupSequence SelectApplicationTutorialGroup(string path)
			{
				return SelectApplicationTutorialGroup(path, null);
			}
			
			public ApplicationTutorialGroup SelectSingleApplicationTutorialGroup(PathBuilder.ApplicationTutorialGroupPath path)
			{
				return SelectSingleApplicationTutorialGroup(path.path, null);
			}
			
			public ApplicationTutorialGroup SelectSingleApplicationTutorialGroup(PathBuilder.ApplicationTutorialGroupPath path, ApplicationTutorialGroup.QueryRequest request)
			{
				return SelectSingleApplicationTutorialGroup(path.path, request);
			}
			
			public ApplicationTutorialGroup SelectSingleApplicationTutorialGroup(string path)
			{
				return SelectSingleApplicationTutorialGroup(path, null);
			}
			
			/// <summary>
			/// Single-row form: RowsToReturn is always set to 1 whatever the caller passed.
			/// </summary>
			public ApplicationTutorialGroup SelectSingleApplicationTutorialGroup(string path, ApplicationTutorialGroup.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationTutorialGroup.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationTutorialGroupSequence seq = new ApplicationTutorialGroupSequence(source);
				
				// Zero rows yields null.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationChangeLog
			/// <summary>
			/// List form for ApplicationChangeLog; it only unwraps the path object.
			/// </summary>
			public ApplicationChangeLogSequence SelectApplicationChangeLog(PathBuilder.ApplicationChangeLogPath path)
			{
				return SelectApplicationChangeLog(path.path);
			}
			
			public ApplicationChangeLogSequence SelectApplicationChangeLog(string path, ApplicationChangeLog.QueryRequest request)
			{
				// A supplied request passes through without any change to RowsToReturn, unlike the
				// single-row method below.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationChangeLogSequence seq = new ApplicationChangeLogSequence(source);
				return seq;
			}
			
			public ApplicationChangeLogSequence SelectApplicationChangeLog(string path)
			{
				return SelectApplicationChangeLog(path, null);
			}
			
			public ApplicationChangeLog SelectSingleApplicationChangeLog(PathBuilder.ApplicationChangeLogPath path)
			{
				return SelectSingleApplicationChangeLog(path.path, null);
			}
			
			public ApplicationChangeLog SelectSingleApplicationChangeLog(PathBuilder.ApplicationChangeLogPath path, ApplicationChangeLog.QueryRequest request)
			{
				return SelectSingleApplicationChangeLog(path.path, request);
			}
			
			public ApplicationChangeLog SelectSingleApplicationChangeLog(string path)
			{
				return SelectSingleApplicationChangeLog(path, null);
			}
			
			/// <summary>
			/// Creates a request if none is given, caps it at one row, and returns index 1 or null.
			/// </summary>
			public ApplicationChangeLog SelectSingleApplicationChangeLog(string path, ApplicationChangeLog.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationChangeLog.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				// New session, compiled path and capped request go to the host together.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationChangeLogSequence seq = new ApplicationChangeLogSequence(source);
				
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationAdvanced
			/// <summary>
			/// Unwraps path.path and calls the string-only overload.
			/// </summary>
			public ApplicationAdvancedSequence SelectApplicationAdvanced(PathBuilder.ApplicationAdvancedPath path)
			{
				return SelectApplicationAdvanced(path.path);
			}
			
			public ApplicationAdvancedSequence SelectApplicationAdvanced(string path, ApplicationAdvanced.QueryRequest request)
			{
				// The list result is the sequence over the host's data source as returned.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationAdvancedSequence seq = new ApplicationAdvancedSequence(source);
				return seq;
			}
			
			public ApplicationAdvancedSequence SelectApplicationAdvanced(string path)
			{
				return SelectApplicationAdvanced(path, null);
			}
			
			public ApplicationAdvanced SelectSingleApplicationAdvanced(PathBuilder.ApplicationAdvancedPath path)
			{
				return SelectSingleApplicationAdvanced(path.path, null);
			}
			
			public ApplicationAdvanced SelectSingleApplicationAdvanced(PathBuilder.ApplicationAdvancedPath path, ApplicationAdvanced.QueryRequest request)
			{
				return SelectSingleApplicationAdvanced(path.path, request);
			}
			
			public ApplicationAdvanced SelectSingleApplicationAdvanced(string path)
			{
				return SelectSingleApplicationAdvanced(path, null);
			}
			
			/// <summary>
			/// Same single-row steps; a supplied request keeps RowsToReturn equal to 1 after the
			/// call.
			/// </summary>
			public ApplicationAdvanced SelectSingleApplicationAdvanced(string path, ApplicationAdvanced.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationAdvanced.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationAdvancedSequence seq = new ApplicationAdvancedSequence(source);
				
				// Null when the query returned no rows.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationAdvancedHomePageLinks
			/// <summary>
			/// Forwards the path string to the list overload.
			/// </summary>
			public ApplicationAdvancedHomePageLinksSequence SelectApplicationAdvancedHomePageLinks(PathBuilder.ApplicationAdvancedHomePageLinksPath path)
			{
				return SelectApplicationAdvancedHomePageLinks(path.path);
			}
			
			public ApplicationAdvancedHomePageLinksSequence SelectApplicationAdvancedHomePageLinks(string path, ApplicationAdvancedHomePageLinks.QueryRequest request)
			{
				// A null request falls back to QueryRequestDetails before the host call.
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationAdvancedHomePageLinksSequence seq = new ApplicationAdvancedHomePageLinksSequence(source);
				return seq;
			}
			
			public ApplicationAdvancedHomePageLinksSequence SelectApplicationAdvancedHomePageLinks(string path)
			{
				return SelectApplicationAdvancedHomePageLinks(path, null);
			}
			
			public ApplicationAdvancedHomePageLinks SelectSingleApplicationAdvancedHomePageLinks(PathBuilder.ApplicationAdvancedHomePageLinksPath path)
			{
				return SelectSingleApplicationAdvancedHomePageLinks(path.path, null);
			}
			
			public ApplicationAdvancedHomePageLinks SelectSingleApplicationAdvancedHomePageLinks(PathBuilder.ApplicationAdvancedHomePageLinksPath path, ApplicationAdvancedHomePageLinks.QueryRequest request)
			{
				return SelectSingleApplicationAdvancedHomePageLinks(path.path, request);
			}
			
			public ApplicationAdvancedHomePageLinks SelectSingleApplicationAdvancedHomePageLinks(string path)
			{
				return SelectSingleApplicationAdvancedHomePageLinks(path, null);
			}
			
			/// <summary>
			/// Sets RowsToReturn to 1, queries, and picks index 1 unless the sequence is empty.
			/// </summary>
			public ApplicationAdvancedHomePageLinks SelectSingleApplicationAdvancedHomePageLinks(string path, ApplicationAdvancedHomePageLinks.QueryRequest request)
			{
				if (request == null)
					request = new ApplicationAdvancedHomePageLinks.QueryRequest();

				// Make sure only one row is returned.
				request.RowsToReturn = 1;
			
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request);
				ApplicationAdvancedHomePageLinksSequence seq = new ApplicationAdvancedHomePageLinksSequence(source);
				
				// Callers get null for no match.
				if (seq.Count == 0)
					return null;
				else
					return seq[1];
			}
			#endregion
			
			#region ApplicationAdvancedSystemEvents
			/// <summary>
			/// Path-object entry for ApplicationAdvancedSystemEvents; it reads path.path and calls
			/// the string-only list overload.
			/// </summary>
			public ApplicationAdvancedSystemEventsSequence SelectApplicationAdvancedSystemEvents(PathBuilder.ApplicationAdvancedSystemEventsPath path)
			{
				return SelectApplicationAdvancedSystemEvents(path.path);
			}
			
			/// <summary>
			/// List lookup that sends the caller's request, or QueryRequestDetails when it is null,
			/// and wraps the result in ApplicationAdvancedSystemEventsSequence.
			/// </summary>
			public ApplicationAdvancedSystemEventsSequence SelectApplicationAdvancedSystemEvents(string path, ApplicationAdvancedSystemEvents.QueryRequest request)
			{
				IDataSource source = this.host.RunSnapshotQuery(this.qeh.StartSession(), CPathExpression.Compile(path), request == null ? new QueryRequestDetails() : request);
				ApplicationAdvancedSystemEventsSequence seq = new ApplicationAdvancedSystemEventsSequence(source);
				return seq;
			}
			#endregion
		}
	}
}
