/*
 * Typed query wrappers for a series of record kinds, part of the class Queries.SqlDatabaseClass.
 * Each kind gets list queries that return a typed sequence and single-row queries that return one
 * typed record or null. Every path-builder and one-argument overload unwraps its input and
 * delegates, so each kind's work ends in two core methods. Those core methods compile the path
 * string, run it through host.RunSnapshotQuery with a session from qeh.StartSession() and a
 * request, and wrap the raw source in the kind's sequence type. The single-row core also forces
 * RowsToReturn to 1 and maps an empty result to null.
 */
namespace BribeNia.DbFramework
{
using static ZenriNex.Utility;
using ZenriNex;
using System.CodeDom.Compiler;

public partial class Queries
{
    public partial class SqlDatabaseClass
    {
        /// <summary>
        /// Single-row core for BL__ApplicationsAssign. A null request is replaced by a fresh
        /// type-specific QueryRequest so the row limit below always has an object to set. The raw
        /// query source is wrapped in the typed sequence. Only its Count and its element at index 1
        /// are then read.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssign SelectSingleBL__ApplicationsAssign(string path, BribeNia.DbFramework.Schema.BL__ApplicationsAssign.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ApplicationsAssign.QueryRequest();
            
            // Forces the limit whatever the caller set. For example, a request arriving with
            // RowsToReturn = 50 leaves with 1. Because the caller's own object is changed, reusing
            // it later for a list query carries the limit of 1 along.
            request.RowsToReturn = 1;
            // The path is compiled again and qeh.StartSession() is called again on every call.
            // Nothing in this method keeps either the compiled expression or the session between
            // calls.
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ApplicationsAssignSequence(source);
            // The empty check has to come before the indexer, so a query that matches nothing
            // returns null rather than reaching result[1].
            if (result.Count == 0) return null;
            // Index 1 is the position read by every single-row method in this class after the
            // empty check.
            return result[1];
        }
        
        /// <summary>
        /// Unwraps the builder's path field and hands it to the one-argument string overload, which
        /// passes a null request on. A null builder throws NullReferenceException at path.path
        /// before any query runs.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMoreSequence SelectBL__ApplicationsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsAssignMorePath path)
        {
            return  SelectBL__ApplicationsAssignMore(path.path);
        }
        
        /// <summary>
        /// List core for BL__ApplicationsAssignMore. It returns the wrapped sequence as is. That
        /// sequence is built with new, so callers get an empty sequence rather than null when
        /// nothing matches.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMoreSequence SelectBL__ApplicationsAssignMore(string path, BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest request)
        {
            // A null request falls back to a plain ZenriNex.QuerySource.QueryRequestDetails, not
            // the type-specific QueryRequest. The ?? expression therefore has the base details
            // type. No RowsToReturn is set on this path, unlike the single-row core.
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__ApplicationsAssignMoreSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMoreSequence SelectBL__ApplicationsAssignMore(string path)
        {
            // The cast gives the null literal the type-specific request type, so the call binds to
            // the two-argument string overload just above.
            return SelectBL__ApplicationsAssignMore(path, (BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest)null);
        }
        
        /// <summary>
        /// Path-builder single lookup with no request. It goes straight to the two-argument string
        /// core with a typed null, skipping the one-argument string overload.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore SelectSingleBL__ApplicationsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsAssignMorePath path)
        {
            return SelectSingleBL__ApplicationsAssignMore(path.path, (BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest)null);
            
        }
        
        /// <summary>
        /// Passes the caller's request through unchanged here. The core below is where it gets its
        /// row limit of 1.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore SelectSingleBL__ApplicationsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsAssignMorePath path, BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest request)
        {
            return SelectSingleBL__ApplicationsAssignMore(path.path, request);
            
            
        }
        
        /// <summary>
        /// String-only single lookup. The null request it passes makes the core create its own
        /// QueryRequest, so no caller object is modified.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore SelectSingleBL__ApplicationsAssignMore(string path)
        {
            return SelectSingleBL__ApplicationsAssignMore(path, (BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__ApplicationsAssignMore, following the same steps as the
        /// BL__ApplicationsAssign version: default the request, limit it to one row, query, wrap,
        /// then check for empty.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore SelectSingleBL__ApplicationsAssignMore(string path, BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ApplicationsAssignMore.QueryRequest();
            
            // Set after the null replacement, so it also lands on the freshly created request.
            // Moving it above the null check would throw on a null request.
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ApplicationsAssignMoreSequence(source);
            // A query that finds no rows gives Count 0 and returns null, so callers must check for
            // null rather than for an empty collection.
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__ApplicationsRemindMeLater built from a path builder. Only its path
        /// field is used, and no request object is passed on.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLaterSequence SelectBL__ApplicationsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsRemindMeLaterPath path)
        {
            return  SelectBL__ApplicationsRemindMeLater(path.path);
        }
        
        /// <summary>
        /// List core for BL__ApplicationsRemindMeLater. A caller-supplied request goes to
        /// RunSnapshotQuery unmodified, so any RowsToReturn it carries is left as the caller set
        /// it.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLaterSequence SelectBL__ApplicationsRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLaterSequence(source);
            return result;
        }
        
        /// <summary>
        /// Convenience overload with no request. The typed null makes the core fall back to a base
        /// QueryRequestDetails.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLaterSequence SelectBL__ApplicationsRemindMeLater(string path)
        {
            return SelectBL__ApplicationsRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest)null);
        }
        
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater SelectSingleBL__ApplicationsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsRemindMeLaterPath path)
        {
            // Skips the one-argument string overload and calls the two-argument core directly with
            // a typed null request.
            return SelectSingleBL__ApplicationsRemindMeLater(path.path, (BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater SelectSingleBL__ApplicationsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ApplicationsRemindMeLaterPath path, BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest request)
        {
            return SelectSingleBL__ApplicationsRemindMeLater(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater SelectSingleBL__ApplicationsRemindMeLater(string path)
        {
            return SelectSingleBL__ApplicationsRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__ApplicationsRemindMeLater. The wrapped sequence is discarded
        /// after one element is taken, so the return is either that element or null.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater SelectSingleBL__ApplicationsRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLater.QueryRequest();
            
            // Every single-row lookup is capped at one row here. If the path matches several rows,
            // only one comes back, and this method gives no signal that others existed.
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ApplicationsRemindMeLaterSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__ToDoListAssign taking a path builder. It delegates through the
        /// one-argument string overload to the list core.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignSequence SelectBL__ToDoListAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignPath path)
        {
            return  SelectBL__ToDoListAssign(path.path);
        }
        
        /// <summary>
        /// List core for BL__ToDoListAssign. It compiles the path, opens a session, runs the
        /// snapshot query and wraps the source, in that order. Each step feeds the next, so none
        /// can be reordered.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignSequence SelectBL__ToDoListAssign(string path, BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest request)
        {
            // The fallback request here is the base details type, while the single-row core
            // creates the type-specific QueryRequest. The two paths therefore start from different
            // request objects.
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListAssignSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignSequence SelectBL__ToDoListAssign(string path)
        {
            return SelectBL__ToDoListAssign(path, (BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest)null);
        }
        
        /// <summary>
        /// Single lookup by path builder without a request. The builder's path string and a typed
        /// null go to the string core.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssign SelectSingleBL__ToDoListAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignPath path)
        {
            return SelectSingleBL__ToDoListAssign(path.path, (BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssign SelectSingleBL__ToDoListAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignPath path, BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest request)
        {
            return SelectSingleBL__ToDoListAssign(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssign SelectSingleBL__ToDoListAssign(string path)
        {
            return SelectSingleBL__ToDoListAssign(path, (BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__ToDoListAssign. A null request means a new QueryRequest is made.
        /// A non-null one is reused and changed in place.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssign SelectSingleBL__ToDoListAssign(string path, BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ToDoListAssign.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListAssignSequence(source);
            // Null, not an exception, signals that the path matched nothing for this kind.
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__ToDoListAssignMore by path builder. A null builder fails at path.path
        /// with NullReferenceException.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMoreSequence SelectBL__ToDoListAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignMorePath path)
        {
            return  SelectBL__ToDoListAssignMore(path.path);
        }
        
        /// <summary>
        /// List core for BL__ToDoListAssignMore. An empty result still returns a constructed
        /// sequence object.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMoreSequence SelectBL__ToDoListAssignMore(string path, BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListAssignMoreSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMoreSequence SelectBL__ToDoListAssignMore(string path)
        {
            return SelectBL__ToDoListAssignMore(path, (BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest)null);
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMore SelectSingleBL__ToDoListAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignMorePath path)
        {
            return SelectSingleBL__ToDoListAssignMore(path.path, (BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest)null);
            
        }
        
        /// <summary>
        /// Forwards both the builder's path string and the caller's request. The request object is
        /// the one the core will set to one row.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMore SelectSingleBL__ToDoListAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListAssignMorePath path, BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest request)
        {
            return SelectSingleBL__ToDoListAssignMore(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMore SelectSingleBL__ToDoListAssignMore(string path)
        {
            return SelectSingleBL__ToDoListAssignMore(path, (BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__ToDoListAssignMore. With a null request, for example, it builds
        /// a QueryRequest, sets RowsToReturn = 1, runs the query, and returns null if Count is 0,
        /// otherwise result[1].
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListAssignMore SelectSingleBL__ToDoListAssignMore(string path, BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ToDoListAssignMore.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListAssignMoreSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__ToDoListRemindMeLater from a path builder.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLaterSequence SelectBL__ToDoListRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListRemindMeLaterPath path)
        {
            return  SelectBL__ToDoListRemindMeLater(path.path);
        }
        
        /// <summary>
        /// List core for BL__ToDoListRemindMeLater. Each call starts its own session through qeh
        /// and compiles its own expression.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLaterSequence SelectBL__ToDoListRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLaterSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLaterSequence SelectBL__ToDoListRemindMeLater(string path)
        {
            return SelectBL__ToDoListRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest)null);
        }
        
        /// <summary>
        /// Single lookup for BL__ToDoListRemindMeLater from a path builder with no request. The
        /// core will create the request itself.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater SelectSingleBL__ToDoListRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListRemindMeLaterPath path)
        {
            return SelectSingleBL__ToDoListRemindMeLater(path.path, (BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater SelectSingleBL__ToDoListRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__ToDoListRemindMeLaterPath path, BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest request)
        {
            return SelectSingleBL__ToDoListRemindMeLater(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater SelectSingleBL__ToDoListRemindMeLater(string path)
        {
            return SelectSingleBL__ToDoListRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__ToDoListRemindMeLater. A caller passing RowsToReturn = 10 gets
        /// back its request object with RowsToReturn = 1 and at most one record.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater SelectSingleBL__ToDoListRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLater.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__ToDoListRemindMeLaterSequence(source);
            // Guards the index read below. Without it an empty sequence would be indexed directly.
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__FieldRefBulkSet by path builder. Only the builder's path field takes
        /// part in the query.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSetSequence SelectBL__FieldRefBulkSet(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldRefBulkSetPath path)
        {
            return  SelectBL__FieldRefBulkSet(path.path);
        }
        
        /// <summary>
        /// List core for BL__FieldRefBulkSet. The request, or its base-type fallback, decides any
        /// row limit. This method sets none.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSetSequence SelectBL__FieldRefBulkSet(string path, BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__FieldRefBulkSetSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSetSequence SelectBL__FieldRefBulkSet(string path)
        {
            return SelectBL__FieldRefBulkSet(path, (BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest)null);
        }
        
        /// <summary>
        /// Single lookup for BL__FieldRefBulkSet from a path builder without a request. The typed
        /// null selects the string core.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSet SelectSingleBL__FieldRefBulkSet(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldRefBulkSetPath path)
        {
            return SelectSingleBL__FieldRefBulkSet(path.path, (BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSet SelectSingleBL__FieldRefBulkSet(BribeNia.DbFramework.Schema.PathBuilder.BL__FieldRefBulkSetPath path, BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest request)
        {
            return SelectSingleBL__FieldRefBulkSet(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSet SelectSingleBL__FieldRefBulkSet(string path)
        {
            return SelectSingleBL__FieldRefBulkSet(path, (BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__FieldRefBulkSet. The steps match every other single-row core in
        /// the class: default the request, set RowsToReturn to 1, query, wrap, return null on empty
        /// or the element at index 1.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__FieldRefBulkSet SelectSingleBL__FieldRefBulkSet(string path, BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__FieldRefBulkSet.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__FieldRefBulkSetSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__DocumentsAssign by path builder, routed through the one-argument
        /// string overload.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignSequence SelectBL__DocumentsAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignPath path)
        {
            return  SelectBL__DocumentsAssign(path.path);
        }
        
        /// <summary>
        /// List core for BL__DocumentsAssign. The returned sequence is built with new on every
        /// call, so it is never null.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignSequence SelectBL__DocumentsAssign(string path, BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsAssignSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignSequence SelectBL__DocumentsAssign(string path)
        {
            return SelectBL__DocumentsAssign(path, (BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest)null);
        }
        
        /// <summary>
        /// Single lookup for BL__DocumentsAssign from a path builder. It passes a typed null so the
        /// core makes its own request.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssign SelectSingleBL__DocumentsAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignPath path)
        {
            return SelectSingleBL__DocumentsAssign(path.path, (BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssign SelectSingleBL__DocumentsAssign(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignPath path, BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest request)
        {
            return SelectSingleBL__DocumentsAssign(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssign SelectSingleBL__DocumentsAssign(string path)
        {
            return SelectSingleBL__DocumentsAssign(path, (BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__DocumentsAssign. The caller's request, if given, is changed in
        /// place to one row before the query runs.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssign SelectSingleBL__DocumentsAssign(string path, BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__DocumentsAssign.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsAssignSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__DocumentsAssignMore by path builder.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMoreSequence SelectBL__DocumentsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath path)
        {
            return  SelectBL__DocumentsAssignMore(path.path);
        }
        
        /// <summary>
        /// List core for BL__DocumentsAssignMore. With a null request it runs on a new base
        /// QueryRequestDetails and sets no row limit.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMoreSequence SelectBL__DocumentsAssignMore(string path, BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsAssignMoreSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMoreSequence SelectBL__DocumentsAssignMore(string path)
        {
            return SelectBL__DocumentsAssignMore(path, (BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest)null);
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMore SelectSingleBL__DocumentsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath path)
        {
            return SelectSingleBL__DocumentsAssignMore(path.path, (BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMore SelectSingleBL__DocumentsAssignMore(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsAssignMorePath path, BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest request)
        {
            return SelectSingleBL__DocumentsAssignMore(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMore SelectSingleBL__DocumentsAssignMore(string path)
        {
            return SelectSingleBL__DocumentsAssignMore(path, (BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__DocumentsAssignMore. Zero rows returns null. Otherwise the
        /// element at index 1 of the one-row sequence is returned.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsAssignMore SelectSingleBL__DocumentsAssignMore(string path, BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__DocumentsAssignMore.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsAssignMoreSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__DocumentsRemindMeLater by path builder. A null builder throws
        /// NullReferenceException before any session starts.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLaterSequence SelectBL__DocumentsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath path)
        {
            return  SelectBL__DocumentsRemindMeLater(path.path);
        }
        
        /// <summary>
        /// List core for BL__DocumentsRemindMeLater. It wraps the snapshot result and returns it
        /// without checking its count.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLaterSequence SelectBL__DocumentsRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLaterSequence(source);
            return result;
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLaterSequence SelectBL__DocumentsRemindMeLater(string path)
        {
            return SelectBL__DocumentsRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest)null);
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater SelectSingleBL__DocumentsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath path)
        {
            return SelectSingleBL__DocumentsRemindMeLater(path.path, (BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest)null);
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater SelectSingleBL__DocumentsRemindMeLater(BribeNia.DbFramework.Schema.PathBuilder.BL__DocumentsRemindMeLaterPath path, BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest request)
        {
            return SelectSingleBL__DocumentsRemindMeLater(path.path, request);
            
            
        }
        
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater SelectSingleBL__DocumentsRemindMeLater(string path)
        {
            return SelectSingleBL__DocumentsRemindMeLater(path, (BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest)null);
        }
        
        /// <summary>
        /// Single-row core for BL__DocumentsRemindMeLater. RowsToReturn is set only after the null
        /// replacement, so a null request never reaches the property assignment.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater SelectSingleBL__DocumentsRemindMeLater(string path, BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest request)
        {
            if (request == null) request = new BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLater.QueryRequest();
            
            request.RowsToReturn = 1;
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request);
            var result = new BribeNia.DbFramework.Schema.BL__DocumentsRemindMeLaterSequence(source);
            if (result.Count == 0) return null;
            return result[1];
        }
        
        /// <summary>
        /// List entry for BL__UsersResetPassword by path builder. It hands the builder's path
        /// string to the one-argument overload, which passes a null request.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence SelectBL__UsersResetPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath path)
        {
            return  SelectBL__UsersResetPassword(path.path);
        }
        
        /// <summary>
        /// List core for BL__UsersResetPassword. A null request falls back to the base
        /// QueryRequestDetails, and the wrapped sequence comes back even when empty.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence SelectBL__UsersResetPassword(string path, BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest request)
        {
            var source = host.RunSnapshotQuery(qeh.StartSession(), CPathExpression.Compile(path), request ?? new ZenriNex.QuerySource.QueryRequestDetails());
            var result = new BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence(source);
            return result;
        }
        
        /// <summary>
        /// The typed null binds this call to the two-argument list core above.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__UsersResetPasswordSequence SelectBL__UsersResetPassword(string path)
        {
            return SelectBL__UsersResetPassword(path, (BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest)null);
        }
        
        /// <summary>
        /// Single lookup for BL__UsersResetPassword from a path builder. It passes the builder's
        /// path string and a typed null to the two-argument string overload, which chooses the
        /// request and the row limit.
        /// </summary>
        public BribeNia.DbFramework.Schema.BL__UsersResetPassword SelectSingleBL__UsersResetPassword(BribeNia.DbFramework.Schema.PathBuilder.BL__UsersResetPasswordPath path)
        {
            return SelectSingleBL__UsersResetPassword(path.path, (BribeNia.DbFramework.Schema.BL__UsersResetPassword.QueryRequest)null);
            
        }
    }
}
}
