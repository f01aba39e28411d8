/*
 * Gives SqlDatabaseClass typed query entry points for a set of BL__ record kinds, with the same
 * overload set for each kind. Every multi-row overload ends in the string-plus-request Select.
 * That method compiles the path, runs a snapshot query through the enclosing class's host and qeh
 * fields, and wraps the raw IDataSource in the kind's typed sequence. Every single-row overload
 * ends in the string-plus-request SelectSingle, which caps the request at one row, reuses Select,
 * and returns null when nothing comes back. Overloads that take a PathBuilder path only unwrap its
 * path string, and overloads without a request pass null.
 */
using System.Windows.Forms;
using ZenriNex;
using static ZenriNex.QuerySource;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework {
	public partial class Queries {
		
	
	
		public partial class SqlDatabaseClass
		{
			
			/// <summary>
			/// Core multi-row query for BL__FieldDefinitionAddSubField; the other multi-row and
			/// single-row overloads for this kind end here. The path string is compiled on every
			/// call, and nothing in these methods caches the compiled expression.
			/// </summary>
			public BL__FieldDefinitionAddSubFieldSequence SelectBL__FieldDefinitionAddSubField(string path, BL__FieldDefinitionAddSubField.QueryRequest request)
			{
					// C# evaluates arguments left to right, so qeh.StartSession() runs before
					// CPathExpression.Compile(path); a path that fails to compile throws after the
					// session call has already been made. A null request falls back to a plain
					// QueryRequestDetails rather than the kind-specific QueryRequest.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					// The typed sequence is built straight from the raw data source; SelectSingle
					// relies on its Count and its indexer.
					return new BL__FieldDefinitionAddSubFieldSequence(rawdata);
			}
			
			/// <summary>
			/// Passing null sends the query with default QueryRequestDetails, so no row limit or
			/// other option from a typed request applies.
			/// </summary>
			public BL__FieldDefinitionAddSubFieldSequence SelectBL__FieldDefinitionAddSubField(string path)
			{
				return SelectBL__FieldDefinitionAddSubField(path, null);
			}
			
			/// <summary>
			/// Unwraps the builder's path string; a null builder throws NullReferenceException on
			/// path.path before any query runs.
			/// </summary>
			public BL__FieldDefinitionAddSubField SelectSingleBL__FieldDefinitionAddSubField(PathBuilder.BL__FieldDefinitionAddSubFieldPath path)
			{
				return SelectSingleBL__FieldDefinitionAddSubField(path.path, null);
			}
			
			public BL__FieldDefinitionAddSubField SelectSingleBL__FieldDefinitionAddSubField(PathBuilder.BL__FieldDefinitionAddSubFieldPath path, BL__FieldDefinitionAddSubField.QueryRequest request)
			{
				return SelectSingleBL__FieldDefinitionAddSubField(path.path, request);
			}
			
			public BL__FieldDefinitionAddSubField SelectSingleBL__FieldDefinitionAddSubField(string path)
			{
				return SelectSingleBL__FieldDefinitionAddSubField(path, null);
			}
			
			/// <summary>
			/// Core single-row query for this kind: it runs the ordinary multi-row Select with a
			/// one-row cap and turns an empty result into null.
			/// </summary>
			public BL__FieldDefinitionAddSubField SelectSingleBL__FieldDefinitionAddSubField(string path, BL__FieldDefinitionAddSubField.QueryRequest request)
			{
				// A request object is created here because RowsToReturn must be set on something,
				// while the multi-row path would only substitute a bare QueryRequestDetails.
				if (request == null) {
					request = new BL__FieldDefinitionAddSubField.QueryRequest();
				}
				// This writes to the caller's own object. A request passed in with RowsToReturn
				// set to 50 comes back holding 1, and it still carries that value if reused for a
				// later Select.
				request.RowsToReturn = 1;
				BL__FieldDefinitionAddSubFieldSequence result = SelectBL__FieldDefinitionAddSubField(path, request);
				// An empty result gives null instead of an exception, so every caller of a
				// SelectSingle overload has to check for null.
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Multi-row entry for BL__FieldDefinitionBulkSet by builder; it takes no request, so
			/// the query runs with default QueryRequestDetails.
			/// </summary>
			public BL__FieldDefinitionBulkSetSequence SelectBL__FieldDefinitionBulkSet(PathBuilder.BL__FieldDefinitionBulkSetPath path)
			{
				return SelectBL__FieldDefinitionBulkSet(path.path);
			}
			
			/// <summary>
			/// Same flow as the AddSubField core: start a session, compile the path, run the
			/// snapshot query, and wrap the raw data in the BulkSet sequence.
			/// </summary>
			public BL__FieldDefinitionBulkSetSequence SelectBL__FieldDefinitionBulkSet(string path, BL__FieldDefinitionBulkSet.QueryRequest request)
			{
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__FieldDefinitionBulkSetSequence(rawdata);
			}
			
			public BL__FieldDefinitionBulkSetSequence SelectBL__FieldDefinitionBulkSet(string path)
			{
				return SelectBL__FieldDefinitionBulkSet(path, null);
			}
			
			public BL__FieldDefinitionBulkSet SelectSingleBL__FieldDefinitionBulkSet(PathBuilder.BL__FieldDefinitionBulkSetPath path)
			{
				// Forwards with a null request, which the string-based SelectSingle replaces with
				// a fresh typed request.
				return SelectSingleBL__FieldDefinitionBulkSet(path.path, null);
			}
			
			public BL__FieldDefinitionBulkSet SelectSingleBL__FieldDefinitionBulkSet(PathBuilder.BL__FieldDefinitionBulkSetPath path, BL__FieldDefinitionBulkSet.QueryRequest request)
			{
				return SelectSingleBL__FieldDefinitionBulkSet(path.path, request);
			}
			
			public BL__FieldDefinitionBulkSet SelectSingleBL__FieldDefinitionBulkSet(string path)
			{
				return SelectSingleBL__FieldDefinitionBulkSet(path, null);
			}
			
			/// <summary>
			/// Single-row BulkSet query built on SelectBL__FieldDefinitionBulkSet(string, request);
			/// the row cap and the null-on-empty rule match the AddSubField version.
			/// </summary>
			public BL__FieldDefinitionBulkSet SelectSingleBL__FieldDefinitionBulkSet(string path, BL__FieldDefinitionBulkSet.QueryRequest request)
			{
				if (request == null) {
					request = new BL__FieldDefinitionBulkSet.QueryRequest();
				}
				// Overwrites any row count the caller set, so a caller cannot use this overload to
				// fetch more than the capped row.
				request.RowsToReturn = 1;
				BL__FieldDefinitionBulkSetSequence result = SelectBL__FieldDefinitionBulkSet(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__WorkflowsAddAllFieldstoInitialStage; it
			/// forwards only the path string to the one-argument overload below.
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStageSequence SelectBL__WorkflowsAddAllFieldstoInitialStage(PathBuilder.BL__WorkflowsAddAllFieldstoInitialStagePath path)
			{
				return SelectBL__WorkflowsAddAllFieldstoInitialStage(path.path);
			}
			
			public BL__WorkflowsAddAllFieldstoInitialStageSequence SelectBL__WorkflowsAddAllFieldstoInitialStage(string path, BL__WorkflowsAddAllFieldstoInitialStage.QueryRequest request)
			{
					// Each call starts its own session call and compiles the path afresh, so two
					// calls with the same path repeat both steps.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__WorkflowsAddAllFieldstoInitialStageSequence(rawdata);
			}
			
			/// <summary>
			/// A null request makes the core method fall back to default QueryRequestDetails.
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStageSequence SelectBL__WorkflowsAddAllFieldstoInitialStage(string path)
			{
				return SelectBL__WorkflowsAddAllFieldstoInitialStage(path, null);
			}
			
			public BL__WorkflowsAddAllFieldstoInitialStage SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(PathBuilder.BL__WorkflowsAddAllFieldstoInitialStagePath path)
			{
				return SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(path.path, null);
			}
			
			public BL__WorkflowsAddAllFieldstoInitialStage SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(PathBuilder.BL__WorkflowsAddAllFieldstoInitialStagePath path, BL__WorkflowsAddAllFieldstoInitialStage.QueryRequest request)
			{
				return SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(path.path, request);
			}
			
			public BL__WorkflowsAddAllFieldstoInitialStage SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(string path)
			{
				return SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(path, null);
			}
			
			/// <summary>
			/// Single-row form for this workflow kind: it creates a typed request when none is
			/// given, sets the cap to one row, then reads from the returned sequence.
			/// </summary>
			public BL__WorkflowsAddAllFieldstoInitialStage SelectSingleBL__WorkflowsAddAllFieldstoInitialStage(string path, BL__WorkflowsAddAllFieldstoInitialStage.QueryRequest request)
			{
				if (request == null) {
					request = new BL__WorkflowsAddAllFieldstoInitialStage.QueryRequest();
				}
				request.RowsToReturn = 1;
				BL__WorkflowsAddAllFieldstoInitialStageSequence result = SelectBL__WorkflowsAddAllFieldstoInitialStage(path, request);
				// Zero rows gives null, so the sequence indexer below is reached only when at
				// least one row came back.
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__ApplicationsChangeDataStore, which reduces to
			/// the string overload with no request.
			/// </summary>
			public BL__ApplicationsChangeDataStoreSequence SelectBL__ApplicationsChangeDataStore(PathBuilder.BL__ApplicationsChangeDataStorePath path)
			{
				return SelectBL__ApplicationsChangeDataStore(path.path);
			}
			
			/// <summary>
			/// Core ChangeDataStore query; its result type is the typed sequence, and it adds no
			/// filtering beyond what the compiled path and the request express.
			/// </summary>
			public BL__ApplicationsChangeDataStoreSequence SelectBL__ApplicationsChangeDataStore(string path, BL__ApplicationsChangeDataStore.QueryRequest request)
			{
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsChangeDataStoreSequence(rawdata);
			}
			
			public BL__ApplicationsChangeDataStoreSequence SelectBL__ApplicationsChangeDataStore(string path)
			{
				return SelectBL__ApplicationsChangeDataStore(path, null);
			}
			
			public BL__ApplicationsChangeDataStore SelectSingleBL__ApplicationsChangeDataStore(PathBuilder.BL__ApplicationsChangeDataStorePath path)
			{
				return SelectSingleBL__ApplicationsChangeDataStore(path.path, null);
			}
			
			public BL__ApplicationsChangeDataStore SelectSingleBL__ApplicationsChangeDataStore(PathBuilder.BL__ApplicationsChangeDataStorePath path, BL__ApplicationsChangeDataStore.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsChangeDataStore(path.path, request);
			}
			
			public BL__ApplicationsChangeDataStore SelectSingleBL__ApplicationsChangeDataStore(string path)
			{
				return SelectSingleBL__ApplicationsChangeDataStore(path, null);
			}
			
			/// <summary>
			/// Single-row ChangeDataStore lookup. The caller's request, if given, is changed in
			/// place before the query runs.
			/// </summary>
			public BL__ApplicationsChangeDataStore SelectSingleBL__ApplicationsChangeDataStore(string path, BL__ApplicationsChangeDataStore.QueryRequest request)
			{
				if (request == null) {
					request = new BL__ApplicationsChangeDataStore.QueryRequest();
				}
				// The one-row cap is applied after the null check, so it holds whether the request
				// came from the caller or was created above.
				request.RowsToReturn = 1;
				BL__ApplicationsChangeDataStoreSequence result = SelectBL__ApplicationsChangeDataStore(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// BL__ApplicationsChangeDataStoreOptionalServerDetails has its own builder, request
			/// and sequence types; these overloads never call the ChangeDataStore ones.
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath path)
			{
				return SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(path.path);
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(string path, BL__ApplicationsChangeDataStoreOptionalServerDetails.QueryRequest request)
			{
					// Same session, compile and snapshot steps as the other kinds, here producing
					// an OptionalServerDetails sequence.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence(rawdata);
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(string path)
			{
				return SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(path, null);
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetails SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath path)
			{
				return SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(path.path, null);
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetails SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath path, BL__ApplicationsChangeDataStoreOptionalServerDetails.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(path.path, request);
			}
			
			public BL__ApplicationsChangeDataStoreOptionalServerDetails SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(string path)
			{
				return SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(path, null);
			}
			
			/// <summary>
			/// Single-row OptionalServerDetails query: it caps the request at one row, reuses the
			/// multi-row method, and gives null when nothing matches.
			/// </summary>
			public BL__ApplicationsChangeDataStoreOptionalServerDetails SelectSingleBL__ApplicationsChangeDataStoreOptionalServerDetails(string path, BL__ApplicationsChangeDataStoreOptionalServerDetails.QueryRequest request)
			{
				if (request == null) {
					request = new BL__ApplicationsChangeDataStoreOptionalServerDetails.QueryRequest();
				}
				request.RowsToReturn = 1;
				BL__ApplicationsChangeDataStoreOptionalServerDetailsSequence result = SelectBL__ApplicationsChangeDataStoreOptionalServerDetails(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__ApplicationsExportJSONToFile; no request
			/// travels with it, so default details apply.
			/// </summary>
			public BL__ApplicationsExportJSONToFileSequence SelectBL__ApplicationsExportJSONToFile(PathBuilder.BL__ApplicationsExportJSONToFilePath path)
			{
				return SelectBL__ApplicationsExportJSONToFile(path.path);
			}
			
			public BL__ApplicationsExportJSONToFileSequence SelectBL__ApplicationsExportJSONToFile(string path, BL__ApplicationsExportJSONToFile.QueryRequest request)
			{
					// The compiled path and the optional request are the only inputs; the host
					// call supplies the raw data that the sequence wraps.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsExportJSONToFileSequence(rawdata);
			}
			
			public BL__ApplicationsExportJSONToFileSequence SelectBL__ApplicationsExportJSONToFile(string path)
			{
				return SelectBL__ApplicationsExportJSONToFile(path, null);
			}
			
			public BL__ApplicationsExportJSONToFile SelectSingleBL__ApplicationsExportJSONToFile(PathBuilder.BL__ApplicationsExportJSONToFilePath path)
			{
				return SelectSingleBL__ApplicationsExportJSONToFile(path.path, null);
			}
			
			public BL__ApplicationsExportJSONToFile SelectSingleBL__ApplicationsExportJSONToFile(PathBuilder.BL__ApplicationsExportJSONToFilePath path, BL__ApplicationsExportJSONToFile.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsExportJSONToFile(path.path, request);
			}
			
			public BL__ApplicationsExportJSONToFile SelectSingleBL__ApplicationsExportJSONToFile(string path)
			{
				return SelectSingleBL__ApplicationsExportJSONToFile(path, null);
			}
			
			/// <summary>
			/// Single-row ExportJSONToFile query; a null request is replaced with a fresh typed
			/// request so the one-row cap can be set.
			/// </summary>
			public BL__ApplicationsExportJSONToFile SelectSingleBL__ApplicationsExportJSONToFile(string path, BL__ApplicationsExportJSONToFile.QueryRequest request)
			{
				if (request == null) {
					request = new BL__ApplicationsExportJSONToFile.QueryRequest();
				}
				request.RowsToReturn = 1;
				BL__ApplicationsExportJSONToFileSequence result = SelectBL__ApplicationsExportJSONToFile(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__ApplicationsMergeFromMaster, which unwraps the
			/// path and passes no request.
			/// </summary>
			public BL__ApplicationsMergeFromMasterSequence SelectBL__ApplicationsMergeFromMaster(PathBuilder.BL__ApplicationsMergeFromMasterPath path)
			{
				return SelectBL__ApplicationsMergeFromMaster(path.path);
			}
			
			public BL__ApplicationsMergeFromMasterSequence SelectBL__ApplicationsMergeFromMaster(string path, BL__ApplicationsMergeFromMaster.QueryRequest request)
			{
					// Runs the MergeFromMaster snapshot query; when request is null, it falls back
					// to a bare QueryRequestDetails.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsMergeFromMasterSequence(rawdata);
			}
			
			public BL__ApplicationsMergeFromMasterSequence SelectBL__ApplicationsMergeFromMaster(string path)
			{
				return SelectBL__ApplicationsMergeFromMaster(path, null);
			}
			
			public BL__ApplicationsMergeFromMaster SelectSingleBL__ApplicationsMergeFromMaster(PathBuilder.BL__ApplicationsMergeFromMasterPath path)
			{
				return SelectSingleBL__ApplicationsMergeFromMaster(path.path, null);
			}
			
			public BL__ApplicationsMergeFromMaster SelectSingleBL__ApplicationsMergeFromMaster(PathBuilder.BL__ApplicationsMergeFromMasterPath path, BL__ApplicationsMergeFromMaster.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsMergeFromMaster(path.path, request);
			}
			
			public BL__ApplicationsMergeFromMaster SelectSingleBL__ApplicationsMergeFromMaster(string path)
			{
				return SelectSingleBL__ApplicationsMergeFromMaster(path, null);
			}
			
			/// <summary>
			/// Single-row MergeFromMaster query. With no matching row it returns null, and
			/// otherwise it returns the indexed element of the one-row sequence.
			/// </summary>
			public BL__ApplicationsMergeFromMaster SelectSingleBL__ApplicationsMergeFromMaster(string path, BL__ApplicationsMergeFromMaster.QueryRequest request)
			{
				if (request == null) {
					request = new BL__ApplicationsMergeFromMaster.QueryRequest();
				}
				// Setting this on a caller's request persists after the call, as in the other
				// single-row methods.
				request.RowsToReturn = 1;
				BL__ApplicationsMergeFromMasterSequence result = SelectBL__ApplicationsMergeFromMaster(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__ApplicationsNewGlobalReport, which reduces to
			/// the string overload.
			/// </summary>
			public BL__ApplicationsNewGlobalReportSequence SelectBL__ApplicationsNewGlobalReport(PathBuilder.BL__ApplicationsNewGlobalReportPath path)
			{
				return SelectBL__ApplicationsNewGlobalReport(path.path);
			}
			
			public BL__ApplicationsNewGlobalReportSequence SelectBL__ApplicationsNewGlobalReport(string path, BL__ApplicationsNewGlobalReport.QueryRequest request)
			{
					// Starts the session, compiles the path and runs the snapshot query for
					// NewGlobalReport, then wraps the result below.
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsNewGlobalReportSequence(rawdata);
			}
			
			public BL__ApplicationsNewGlobalReportSequence SelectBL__ApplicationsNewGlobalReport(string path)
			{
				return SelectBL__ApplicationsNewGlobalReport(path, null);
			}
			
			public BL__ApplicationsNewGlobalReport SelectSingleBL__ApplicationsNewGlobalReport(PathBuilder.BL__ApplicationsNewGlobalReportPath path)
			{
				return SelectSingleBL__ApplicationsNewGlobalReport(path.path, null);
			}
			
			public BL__ApplicationsNewGlobalReport SelectSingleBL__ApplicationsNewGlobalReport(PathBuilder.BL__ApplicationsNewGlobalReportPath path, BL__ApplicationsNewGlobalReport.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsNewGlobalReport(path.path, request);
			}
			
			public BL__ApplicationsNewGlobalReport SelectSingleBL__ApplicationsNewGlobalReport(string path)
			{
				return SelectSingleBL__ApplicationsNewGlobalReport(path, null);
			}
			
			/// <summary>
			/// Single-row NewGlobalReport query that follows the same request, cap and
			/// null-on-empty steps as the other kinds.
			/// </summary>
			public BL__ApplicationsNewGlobalReport SelectSingleBL__ApplicationsNewGlobalReport(string path, BL__ApplicationsNewGlobalReport.QueryRequest request)
			{
				if (request == null) {
					request = new BL__ApplicationsNewGlobalReport.QueryRequest();
				}
				request.RowsToReturn = 1;
				BL__ApplicationsNewGlobalReportSequence result = SelectBL__ApplicationsNewGlobalReport(path, request);
				if (result.Count == 0) {
					return null;
				}
				return result[1];
			}
			
			/// <summary>
			/// Builder-based multi-row entry for BL__ApplicationsAssign; a null builder fails on
			/// path.path before any query is made.
			/// </summary>
			public BL__ApplicationsAssignSequence SelectBL__ApplicationsAssign(PathBuilder.BL__ApplicationsAssignPath path)
			{
				return SelectBL__ApplicationsAssign(path.path);
			}
			
			/// <summary>
			/// Core Assign query: it compiles the path, runs the snapshot query with the given or
			/// default request, and wraps the raw data in the Assign sequence.
			/// </summary>
			public BL__ApplicationsAssignSequence SelectBL__ApplicationsAssign(string path, BL__ApplicationsAssign.QueryRequest request)
			{
					IDataSource rawdata = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new QueryRequestDetails());
					return new BL__ApplicationsAssignSequence(rawdata);
			}
			
			public BL__ApplicationsAssignSequence SelectBL__ApplicationsAssign(string path)
			{
				return SelectBL__ApplicationsAssign(path, null);
			}
			
			/// <summary>
			/// Forwards the builder's path string with no request, so the string-based single-row
			/// method supplies its own one-row request.
			/// </summary>
			public BL__ApplicationsAssign SelectSingleBL__ApplicationsAssign(PathBuilder.BL__ApplicationsAssignPath path)
			{
				return SelectSingleBL__ApplicationsAssign(path.path, null);
			}
			
			/// <summary>
			/// Forwards both the path string and the caller's request; that request is then subject
			/// to the one-row overwrite made on the string-based path.
			/// </summary>
			public BL__ApplicationsAssign SelectSingleBL__ApplicationsAssign(PathBuilder.BL__ApplicationsAssignPath path, BL__ApplicationsAssign.QueryRequest request)
			{
				return SelectSingleBL__ApplicationsAssign(path.path, request);
			}
			
			/// <summary>
			/// Passes a null request, so the single-row query uses a fresh typed request capped at
			/// one row.
			/// </summary>
			public BL__ApplicationsAssign SelectSingleBL__ApplicationsAssign(string path)
			{
				return SelectSingleBL__ApplicationsAssign(path, null);
			}
		}
	}
}
