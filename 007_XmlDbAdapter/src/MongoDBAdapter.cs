/*
 * Exposes a MongoDB database to a schema-driven host as a query source and as insert, update and
 * delete actions. MongoDBAdapter connects on Startup, finishes transactions left by an earlier run
 * and reconciles indexes; each StartSession call then builds a MongoSession whose QuerySourceImpl
 * routes reads through Impl_RealizeRequest, RunQuery and PathToQuery, and writes through the three
 * DBAction instances. Rows are kept one collection per schema type, and every row carries _Path,
 * _Parent and _Field so hierarchical paths can be matched. Transactions are multiversion: writes
 * tag rows with owner, created, modified, deleted and replaced markers plus __Committed, and
 * MongoMVCCTxn later finalises or reverts those tags in every collection registered with it, while
 * readers filter on the tags and retry when they meet a locked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;
using ZenriNex;
using System.Collections;

namespace XmlDbAdapter
{
	/// <summary>
	/// Host, ConnectionString, DatabaseSchemaRef, DocumentRootFolder and Logging are plain public
	/// fields that the host sets; OnLoadComplete schedules Startup, and nothing can reach MongoDB
	/// until Startup has assigned server.
	/// </summary>
	public class MongoDBAdapter : System.Windows.Forms.UserControl, IQuerySourceSession, ISchemaSource, ICeliumClient
	{
		public IQueryEngineHost Host;
		public string ConnectionString;
		/// <summary>
		/// When true, queries, inserts, updates and deletes write their JSON to Host.DebugTrace.
		/// </summary>
		public bool Logging;
		/// <summary>
		/// Reference resolved through Host.Resolve into the schema whose complex types each map to
		/// one collection.
		/// </summary>
		public string DatabaseSchemaRef;
		public string DocumentRootFolder;
		/// <summary>
		/// Taken when the adapter is constructed and written into __ServerStart of rows a
		/// transaction touches; StartRecovery treats any row stamped earlier than this value as
		/// belonging to a transaction from a previous process.
		/// </summary>
		public DateTime ServerStartDate=DateTime.Now;
		/// <summary>
		/// Null until Startup runs; GetMongoCollection waits briefly for it and throws if it stays
		/// null.
		/// </summary>
		MongoServer server;

		#region "Transactions"

		/// <summary>
		/// Holds one transaction's ID and the collections it wrote to; Commit and Abort each run
		/// the same five phases (locks, deletes, inserts, updates, unlocks) with different effects,
		/// and every phase acts on all registered collections through FindUpdate.
		/// </summary>
		public class MongoMVCCTxn : Radeo.Utilities.Utility.ITxnEnlist
		{
			public enum Operation { Commit, Rollback }
			/// <summary>
			/// This GUID string is the value written into the __Owner, __CreatedBy, __ModifiedBy,
			/// __DeletedBy, __ReplacedBy, __AffectedBy and __Locked tags; it is replaced after
			/// CommitAndContinue or AbortAndContinue, and StartRecovery overwrites it with a
			/// recovered owner ID.
			/// </summary>
			public string ID = System.Guid.NewGuid().ToString();
			MongoDBAdapter owner;

			public DateTime StartDate = System.DateTime.Now;
			/// <summary>
			/// Only collections listed here are visited by FindUpdate, so a write must call
			/// Register for its collection or its tags are never finalised.
			/// </summary>
			List<string> TouchedCollections = new List<string>();

			public MongoMVCCTxn(MongoDBAdapter owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Intentionally empty: there is no prepare phase, all work happens in Commit or Abort.
			/// </summary>
			public void Prepare()
			{
			}

			/// <summary>
			/// Stamps matching rows with __Locked = ID, the server start time and the intended
			/// operation, so that if the process stops midway StartRecovery can read __Operation
			/// and replay Commit or Abort. The filter takes rows owned by this transaction or rows
			/// whose __AffectedBy is null; MongoDB equality with null also matches rows lacking the
			/// field. The two branches differ only in the operation text.
			/// </summary>
			public void ApplyLocks(Operation op)
			{
				if (op == Operation.Commit)
				{
					var query = Query.Or(Query.EQ("__Owner", ID), Query.EQ("__AffectedBy", BsonNull.Value));
					var update = new BsonDocument();
					update.Add("__Locked", ID);
					update.Add("__ServerStart", owner.ServerStartDate);
					update.Add("__Operation", "COMMIT");
					FindUpdate(query, update);
				}
				else
				{
					var query = Query.Or(Query.EQ("__Owner", ID), Query.EQ("__AffectedBy", BsonNull.Value));
					var update = new BsonDocument();
					update.Add("__Locked", ID);
					update.Add("__ServerStart", owner.ServerStartDate);
					update.Add("__Operation", "ROLLBACK");
					FindUpdate(query, update);
				}
			}
			/// <summary>
			/// Commit turns this transaction's uncommitted inserts into ordinary committed rows by
			/// setting __Committed and clearing __Owner and __CreatedBy; Rollback passes a null
			/// document, which makes FindUpdate remove those rows outright.
			/// </summary>
			public void ApplyInserts(Operation op)
			{
				if (op == Operation.Commit)
				{
					var query = Query.And(Query.EQ("__Committed", false),
						Query.EQ("__Owner", ID),
						Query.EQ("__CreatedBy", ID));
					var update = new BsonDocument();
					update.Add("__Committed", true);
					update.Add("__Owner", BsonNull.Value);
					update.Add("__CreatedBy", BsonNull.Value);
					FindUpdate(query, update);
				}
				else
				{
					var query = Query.And(Query.EQ("__Committed", false),
						Query.EQ("__Owner", ID),
						Query.EQ("__CreatedBy", ID));
					FindUpdate(query, null);
				}
			}
			/// <summary>
			/// On Commit the original rows this transaction replaced are removed first, then its
			/// clones (tagged __ModifiedBy) are promoted to committed with their tags cleared. On
			/// Rollback the clones are removed and the originals get __AffectedBy and __ReplacedBy
			/// cleared so they become the visible version again.
			/// </summary>
			public void ApplyUpdates(Operation op)
			{
				if (op == Operation.Commit)
				{
					var query = Query.And(Query.EQ("__AffectedBy", ID), Query.NE("__ReplacedBy", BsonNull.Value));
					FindUpdate(query, null);
					query = Query.EQ("__ModifiedBy", ID);
					var update = new BsonDocument();
					update.Add("__ModifiedBy", BsonNull.Value);
					update.Add("__Owner", BsonNull.Value);
					update.Add("__Committed", true);
					FindUpdate(query, update);
				}
				else
				{
					var query = Query.EQ("__ModifiedBy", ID);
					FindUpdate(query, null);
					query = Query.And(Query.EQ("__AffectedBy", ID), Query.NE("__ReplacedBy", BsonNull.Value));
					var update = new BsonDocument();
					update.Add("__AffectedBy", BsonNull.Value);
					update.Add("__ReplacedBy", BsonNull.Value);
					FindUpdate(query, update);
				}
			}
			/// <summary>
			/// Rows marked deleted by this transaction are physically removed on Commit; on
			/// Rollback only the __Owner and __DeletedBy marks are cleared, so the rows stay as
			/// they were.
			/// </summary>
			public void ApplyDeletes(Operation op)
			{
				if (op == Operation.Commit)
				{
					var query = Query.And(Query.EQ("__Owner", ID), Query.EQ("__DeletedBy", ID));
					FindUpdate(query, null);
				}
				else
				{
					var query = Query.And(Query.EQ("__Owner", ID), Query.EQ("__DeletedBy", ID));
					var update = new BsonDocument();
					update.Add("__Owner", BsonNull.Value);
					update.Add("__DeletedBy", BsonNull.Value);
					FindUpdate(query, update);
				}
			}
			/// <summary>
			/// Runs the same way for both operations, clearing the three lock fields that
			/// ApplyLocks set; it is last so a crash before it leaves the __Operation marker for
			/// recovery.
			/// </summary>
			public void ApplyUnlocks(Operation op)
			{
				var query = Query.EQ("__Locked", ID);
				var update = new BsonDocument();
				update.Add("__Locked", BsonNull.Value);
				update.Add("__ServerStart", BsonNull.Value);
				update.Add("__Operation", BsonNull.Value);
				FindUpdate(query, update);
			}

			/// <summary>
			/// A null document means remove every match; otherwise the document's fields are
			/// applied with $set and the Multi flag so all matching rows change, not just the
			/// first. SafeMode makes the driver return the server's result, and an error message
			/// becomes an ApplicationException that stops the current phase and all later ones.
			/// </summary>
			private void FindUpdate(QueryComplete queryComplete, BsonDocument bsonDocument)
			{
				MongoUpdateOptions options = new MongoUpdateOptions();
				options.Flags = UpdateFlags.Multi;
				options.SafeMode = SafeMode.True;

				foreach (string touchedCollection in TouchedCollections)
				{
					SafeModeResult result = null;
					var coll = owner.GetMongoCollection(touchedCollection);
					if (bsonDocument == null)
						result = coll.Remove(queryComplete, SafeMode.True);
					else
						result = coll.Update(queryComplete, new UpdateDocument("$set", bsonDocument), options);
					if (result != null && result.ErrorMessage != null)
						throw new System.ApplicationException(result.ErrorMessage);
				}
			}

			/// <summary>
			/// Phases run in a fixed order: locking first records the operation for recovery, and
			/// unlocking last releases the rows. The catch only rethrows, so an exception leaves
			/// the remaining phases undone.
			/// </summary>
			public void Commit()
			{
				try
				{
					ApplyLocks(Operation.Commit);
					ApplyDeletes(Operation.Commit);
					ApplyInserts(Operation.Commit);
					ApplyUpdates(Operation.Commit);
					ApplyUnlocks(Operation.Commit);
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// The ID is renewed only after Commit succeeds; if Commit throws, the old ID stays.
			/// TouchedCollections is kept, so the continued transaction still visits the same
			/// collections.
			/// </summary>
			public void CommitAndContinue()
			{
				try
				{
					Commit();
				}
				catch
				{
					throw;
				}
				ID = System.Guid.NewGuid().ToString();

			}

			/// <summary>
			/// Abort never throws, so a new ID is always assigned afterwards, even when some
			/// rollback phase failed.
			/// </summary>
			public void AbortAndContinue()
			{
				Abort();
				ID = System.Guid.NewGuid().ToString();
			}

			/// <summary>
			/// Any exception stops the remaining rollback phases and is discarded, so leftover tags
			/// stay in the rows; because they carry the current __ServerStart, StartRecovery on a
			/// later run will find them.
			/// </summary>
			public void Abort()
			{
				try
				{
					ApplyLocks(Operation.Rollback);
					ApplyDeletes(Operation.Rollback);
					ApplyInserts(Operation.Rollback);
					ApplyUpdates(Operation.Rollback);
					ApplyUnlocks(Operation.Rollback);
				}
				catch (Exception)
				{
				}
			}

			/// <summary>
			/// Duplicate names are ignored so each collection is processed once per phase.
			/// </summary>
			internal void Register(string collectionName)
			{
				if (!TouchedCollections.Contains(collectionName))
				{
					TouchedCollections.Add(collectionName);
				}
			}

		}

		#endregion

		#region "MongoDB Implementation"

		/// <summary>
		/// Created once per StartSession call; the constructor wires the QuerySourceImpl events to
		/// this session and gives it three DBAction objects that share it, so reads and writes
		/// reuse the same path-to-query logic.
		/// </summary>
		public class MongoSession
		{
			public QuerySourceImpl Impl;
			MongoDBAdapter Owner;
			public Helper helper = null;

			public MongoSession(MongoDBAdapter md)
			{
				this.Owner = md;
				Impl = new QuerySourceImpl();
				Impl.Owner = md;
				Impl.NavigateRequest += new QuerySourceImpl.NavigateHandler(Impl_NavigateRequest);
				Impl.RealizeRequest += new QuerySourceImpl.RealizeHandler(Impl_RealizeRequest);
				Impl.ResetRequest += new QuerySourceImpl.ResetHandler(Impl_ResetRequest);
				Impl.DeleteAction = new MongoDBAdapter.MongoSession.DBAction(this, MongoDBAdapter.MongoSession.DBAction.ActType.Delete);
				Impl.InsertAction=new MongoDBAdapter.MongoSession.DBAction(this,MongoDBAdapter.MongoSession.DBAction.ActType.Insert);
				Impl.UpdateAction = new MongoDBAdapter.MongoSession.DBAction(this, MongoDBAdapter.MongoSession.DBAction.ActType.Update);
				// The Helper here is the one NodeToBSON uses for file values and
				// Impl_RealizeRequest uses for file requests.
				helper = new Helper(md.Host, true, true, true, true, md);
				helper.DocumentRootFolder = Owner.DocumentRootFolder;
			}

			/// <summary>
			/// Reset and navigate requests are accepted with no work; all data is fetched in
			/// Impl_RealizeRequest.
			/// </summary>
			void Impl_ResetRequest(QuerySource source)
			{
			}

			/// <summary>
			/// Flattens a path into numbered fields: for /Orders[ID=a]/Lines[ID=b] it sets
			/// _path_F0=Orders, _path_K0=a, _path_F1=Lines, _path_K1=b. Any path item without an ID
			/// predicate throws.
			/// </summary>
			BsonDocument PathToBSON(CPathExpression path, BsonDocument doc)
			{
				int i = 0;
				string extra = "_path_";
				foreach (CPathItem pi in path.Path)
				{
					doc.Set(extra + "F" + i.ToString(), BsonValue.Create(pi.Name));
					if (pi.GetIDPredicate() != null)
						doc.Set(extra + "K" + i.ToString(), BsonValue.Create(pi.GetIDPredicate()));
					else
						throw new ApplicationException("The path must contain ID predicates");
					i++;
				}

				return doc;
			}

			/// <summary>
			/// Convenience overload that discards the last path field.
			/// </summary>
			QueryComplete PathToQuery(ZenriNex.Schema.ComplexType ctype, string transactionID, CPathExpression path, bool deep, bool onlyGetTxnRec, QuerySource.QueryRequestDetails qrd)
			{
				ZenriNex.Schema.ElementField lastPathField = null;
				return PathToQuery(ctype, transactionID, path, deep, onlyGetTxnRec, qrd, out lastPathField);
			}

			/// <summary>
			/// Builds one AND of several clause groups: where the row sits in the hierarchy, an
			/// optional geospatial condition, transaction visibility, and the predicates of the
			/// last path item. Equality predicates are gathered per field so repeated equalities on
			/// one field become an OR, while every other comparator is ANDed directly.
			/// PerformUpdate and PerformDelete reuse it with a null request.
			/// </summary>
			QueryComplete PathToQuery(ZenriNex.Schema.ComplexType ctype, string transactionID, CPathExpression path, bool deep, bool onlyGetTxnRec, QuerySource.QueryRequestDetails qrd,out ZenriNex.Schema.ElementField lastPathField)
			{
				List<QueryComplete> clauses = new List<QueryComplete>();
				Radeo.Utilities.DupDictionary<string,QueryComplete> toOrClauses = new Radeo.Utilities.DupDictionary<string,QueryComplete>();

				CPathItem last=path.GetLastPathItem();
				ZenriNex.Schema.ElementField lastField;
				List<ZenriNex.Schema.ElementField> lastFields = new List<ZenriNex.Schema.ElementField>();
				ZenriNex.Schema.ComplexType pathCType = path.GetCType(ctype.OwnerSchema, out lastField, lastFields);
				// A type mismatch between the path and the expected type is only tolerated for
				// descendant queries, which may return rows of another type than the path's end.
				if (pathCType.Name != ctype.Name)
				{
					if (qrd == null || !qrd.GetDescendents)
					{
						throw new ApplicationException("The expected type and the type at the given path do not match");
					}
				}
				// The out value from GetCType is overwritten by the last entry of lastFields, or
				// null when the list is empty.
				lastField = lastFields.Count > 0 ? lastFields[lastFields.Count - 1] : null;
				lastPathField = lastField;

				// Deep queries match the whole subtree by comparing the stored _Path with the
				// string form of this path, anchored at its start and used as a regular expression
				// without escaping.
				if (deep)
				{
					CPathExpression newPath=path.Clone();
					string sPath = GetStringPath(path);
					if (sPath == null)
						sPath = "";
					clauses.Add(Query.Matches("_Path", new BsonRegularExpression(@"^" + (sPath))));
					// The predicate comes from the last path item, or from the path-level
					// predicate when the path has no items; an ID in it narrows the subtree match
					// to one record.
					CPathPredicate pred = newPath.GetLastPathItem() != null ? newPath.GetLastPathItem().GetPredicate() : newPath.Pred;
					if (pred.GetValue("ID")!=null)
						clauses.Add(Query.EQ("ID", BsonValue.Create(new Guid(pred.GetValue("ID").ToString()))));
				}
				else if (path.GetLastPathItem() != null)
				{
					// Without an ID on the last item the query means "the child set named by the
					// last item": rows whose _Parent is the ID of the item above and whose _Field
					// is the last item's name. For /Orders[ID=a]/Lines that is _Parent=a and
					// _Field=Lines; with a single-item path only _Field is tested.
					if (path.GetLastPathItem().GetIDPredicate() == null)
					{
						if (path.Path.Length > 1)
						{
							string idFromPath = path.Path[path.Path.Length-2].GetIDPredicate();
							if (idFromPath != null)
							{
								clauses.Add(Query.EQ("_Parent", BsonValue.Create((new Guid(idFromPath)))));
							}
							else
							{
								// A parent item with no ID selects rows stored without _Parent,
								// the way ExecuteInsert stores top-level records.
								clauses.Add(Query.Exists("_Parent", false));
							}
						}
						clauses.Add(Query.EQ("_Field", BsonValue.Create(path.GetLastPathItem().Name)));
					}
					else
					{
						// An ID predicate alone identifies the row; it is parsed as a Guid,
						// matching how NodeToBSON stores IDs, so text that is not a GUID throws
						// here.
						clauses.Add(Query.EQ("ID", BsonValue.Create(new Guid(path.GetLastPathItem().GetIDPredicate().ToString()))));
					}
				}

				// Mapping
				if (qrd != null && qrd.GeoSpatialSearch)
				{
					// Longitude comes before latitude, matching the [longitude, latitude] order
					// written into _loc; both forms need the 2d index SetUpIndexes builds for
					// types with mapping enabled.
					if (qrd.GeoSpatialBox != null)
					{
						clauses.Add(Query.WithinRectangle("_loc", qrd.GeoSpatialBox.Long1, qrd.GeoSpatialBox.Lat1,
							qrd.GeoSpatialBox.Long2, qrd.GeoSpatialBox.Lat2));
					}
					else
					{
						clauses.Add(Query.Near("_loc", qrd.GeoSpatialLongitude, qrd.GeoSpatialLatitude));
					}
				}

				// Transaction
				if (transactionID != null)
				{
					// onlyGetTxnRec targets just the clone this transaction created for an update,
					// so PerformUpdate writes to its private copy and not to the committed
					// original.
					if (onlyGetTxnRec)
					{
						clauses.Add(Query.EQ("__ModifiedBy", transactionID));
					}
					else
					{
						// Inside a transaction a reader sees committed rows and its own
						// uncommitted rows, except rows it has marked deleted or replaced by a
						// clone.
						clauses.Add(Query.And(Query.NE("__DeletedBy", transactionID), Query.NE("__ReplacedBy", transactionID),
							Query.Or(Query.EQ("__Owner", transactionID), Query.EQ("__Committed", true))));
					}
				}
				else
				{
					// Without a transaction only committed rows are visible, so other
					// transactions' uncommitted inserts and clones stay hidden.
					clauses.Add(Query.EQ("__Committed", true));
				}

				// Pred
				CPathPredicateItem[] items = null;
				// Predicates come from the last path item, or from the path-level predicate when
				// there is no last item.
				if (last != null && last.GetPredicate() != null)
					items = last.GetPredicate().Items;
				if (last==null && path.Pred != null)
					items = path.Pred.Items;
				if (items!=null)
				{
					foreach (CPathPredicateItem pp in items)
					{
						string lhs = pp.LHS;
						object rhs = pp.RHS;
						// ID predicates are skipped because the location clauses above already use
						// them; predicates naming a field unknown to ctype are dropped without
						// error.
						if (lhs != "ID")
						{
							if (ctype.FindField(lhs) != null)
							{
								// Link fields are compared against the stored ID in the field plus
								// ForeignLinkSuffix, which AddLinkFieldObjRefs fills; the right
								// side may be a path object or path text, and either is reduced to
								// the ID of its last item.
								if (!string.IsNullOrEmpty(ctype.FindField(lhs).ForeignLink))
								{
									if (rhs is CPathExpression)
										rhs = ((CPathExpression)rhs).GetLastPathItem().GetIDPredicate();
									else if (rhs is string)
									{
										// Escaped quotes in the text are unescaped before
										// compiling it as a path.
										CPathExpression pathExpr = CPathExpression.Compile(rhs.ToString().Replace("\\\"","\""));
										rhs = pathExpr.GetLastPathItem().GetIDPredicate();
									}
									else
										throw new ApplicationException("Invalid value for '" + lhs + "' in path");
									lhs += DBAction.ForeignLinkSuffix;
								}
								else
								{
									// The value is converted to the field's declared type so BSON
									// comparisons match the stored type; decimals go to double
									// because NodeToBSON stores decimals as double.
									rhs = Utility.ChangeType(rhs, ctype.FindField(lhs).PrimitiveDataType);
									if (rhs is decimal)
									{
										rhs = (double)Utility.ChangeType(rhs, typeof(double));
									}
								}
								// Equalities are collected by field name and combined afterwards,
								// so Status=A together with Status=B means either value.
								if (pp.Comparator == "=")
									toOrClauses.Add(lhs, Query.EQ(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator == ">=")
									clauses.Add(Query.GTE(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator == ">")
									clauses.Add(Query.GT(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator == "<")
									clauses.Add(Query.LT(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator == "<=")
									clauses.Add(Query.LTE(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator == "!=")
									clauses.Add(Query.NE(lhs, BsonValue.Create(rhs)));
								else if (pp.Comparator.ToUpper().Trim() == "LIKE")
								{
									clauses.Add(Query.Matches(lhs, BsonRegularExpression.Create(ToRegEx(rhs))));
								}
								else if (pp.Comparator.ToUpper().Trim() == "NOTLIKE")
								{
									// A NOR over a single clause negates it, so NOTLIKE matches
									// rows whose value does not fit the pattern.
									clauses.Add(Query.Nor(Query.Matches(lhs, BsonRegularExpression.Create(ToRegEx(rhs)))));
								}
								else
									throw new ApplicationException("Unsupported operator in Mongo: " + pp.Comparator);
							}
						}
					}
				}
				// Each field's equalities become one clause: a single one is added as is, several
				// become an OR; for example Status=A and Status=B give Or(Status=A, Status=B),
				// ANDed with the rest.
				if (toOrClauses.Count > 0)
				{
					foreach (string key in toOrClauses.Keys)
					{
						List<QueryComplete> keyClauses = toOrClauses.GetList(key);
						if (keyClauses.Count == 1)
						{
							clauses.Add(keyClauses[0]);
						}
						else
						{
							clauses.Add(Query.Or(keyClauses.ToArray()));
						}
					}
				}

				QueryComplete ret = Query.And(clauses.ToArray());
				if (Owner.Logging)
					Owner.Host.DebugTrace("MongoDB", "Query: " + (ret.ToJson()));
				
				return ret;
			}

			/// <summary>
			/// A trailing asterisk turns the value into a prefix match with every asterisk removed,
			/// so "Smi*" becomes "^Smi". Without it the text is an unanchored regular expression
			/// and matches anywhere in the value; null gives an empty pattern.
			/// </summary>
			private string ToRegEx(object rhs)
			{
				if (rhs == null)
					return "";
				string ret = rhs.ToString();
				if (ret.EndsWith("*"))
				{
					return "^" + ret.Replace("*", "");
				}
				return ret;
			}

			/// <summary>
			/// Writes Name|ID/ for each item, so /Orders[ID=a]/Lines[ID=b] becomes
			/// "Orders|a/Lines|b/" and an item without ID gives "Name|/". ExecuteInsert stores this
			/// in _Path, PathToQuery matches against it, and RunQuery parses it back into a path
			/// for descendants.
			/// </summary>
			internal string GetStringPath(CPathExpression cpath)
			{
				StringBuilder ret = new StringBuilder();
				foreach (CPathItem ci in cpath.Path)
				{
					ret.Append(ci.Name);
					ret.Append("|");
					ret.Append(ci.GetIDPredicate());
					ret.Append("/");
				}
				return ret.ToString();
			}

			/// <summary>
			/// Used for aggregation results: every BSON value is mapped to a .NET value and Guids
			/// become strings before the values are copied into a new node in one bulk set.
			/// </summary>
			private IDataSourceNode NodeFromBsonDoc(ZenriNex.Schema.ComplexType ctype, BsonDocument rec)
			{
				XmlInfoSet tis=new XmlInfoSet(ctype.OwnerSchema,ctype.Name);
				Dictionary<string, object> lookup = (Dictionary<string, object>)BsonTypeMapper.MapToDotNetValue(rec);
				Hashtable temp = new Hashtable();
				foreach (KeyValuePair<string, object> kvp in lookup)
				{
					if (kvp.Value is Guid)
					{
						temp[kvp.Key] = kvp.Value.ToString();
					}
					else
					{
						temp[kvp.Key] = kvp.Value;
					}
				}
				tis.SetBulk(temp);
				return tis;
			}

			/// <summary>
			/// Reads through a transaction only when read locks are on and the ambient transaction
			/// already has a MongoMVCCTxn enlisted; otherwise txnID stays null and only committed
			/// rows are returned.
			/// </summary>
			private void Impl_RealizeRequest(QuerySource source, CPathExpression path, ZenriNex.QuerySource.QueryRequestDetails requestDetails, out QuerySource.QueryResponse response)
			{
				string txnID = null;
				bool inTxn = false;
				if (Radeo.Utilities.Utility.ActionSender.ReadLocks && Radeo.Utilities.Utility.CurrentTransaction.Enabled &&
					Radeo.Utilities.Utility.CurrentTransaction.HasEnlistment(typeof(MongoMVCCTxn)))
				{
					txnID = ((MongoMVCCTxn)Radeo.Utilities.Utility.CurrentTransaction.GetEnlistment(typeof(MongoMVCCTxn))).ID;
					inTxn = true;
				}
				XmlSequence output;
				// RunQuery returns false when it meets a locked row, so the query is retried up to
				// 10 times with 200 ms pauses, about two seconds of waiting, before giving up with
				// an exception.
				int retryCount = 10;
				int sleepBetweenRetry = 200;
				bool succeeded = false;
				response = null;
				output = null;
				bool singleRecordWasRequested = false;
				for (int i = 0; i < retryCount; i++)
				{
					ZenriNex.Schema.ElementField lastPathField;
					if (RunQuery(path, requestDetails, txnID, inTxn,out response,out output,out lastPathField))
					{
						// A last path field with MaxOccurs 1 means the caller asked for one
						// record, so the item at position 1 is returned instead of the sequence.
						if (lastPathField != null && lastPathField.MaxOccurs == 1)
							singleRecordWasRequested = true;
						succeeded = true;
						break;
					}
					System.Threading.Thread.Sleep(sleepBetweenRetry);
				}
				if (!succeeded)
				{
					throw new ApplicationException("Data writes are too active to read consistently. Consider disabling transactions for this list.");
				}

				if (singleRecordWasRequested)
					response.Result = output != null && output.Count > 0 ? output.ItemAt(1) : (IDataSource)output;
				else
					response.Result = output;

				// A request naming one record by ID, without back-links or descendants, also
				// unwraps a one-item result to the node itself.
				if (path.GetLastPathItem().GetIDPredicate() != null && 
					!requestDetails.GetBackLinks && !requestDetails.GetDescendents)
				{
					if (output.Count==1)
						response.Result = output.ItemAt(1) as IDataSourceNode;
				}

				// File Data
				helper.ProcessFileRequests(response.Result as IDataSource, requestDetails);
			}

			/// <summary>
			/// Returns false only when a locked row is seen, which tells Impl_RealizeRequest to
			/// retry. It works in one of three modes: back-link requests are rewritten into a
			/// descendants query on the foreign table and run again recursively; group-by or value
			/// aggregates go to ProcessAggregation; everything else is a filtered, projected,
			/// sorted and paged find whose rows become nodes.
			/// </summary>
			private bool RunQuery(CPathExpression path, QuerySource.QueryRequestDetails requestDetails, string txnID, bool inTxn, out QuerySource.QueryResponse response, out XmlSequence output,out ZenriNex.Schema.ElementField lastField)
			{
				response = new ZenriNex.QuerySource.QueryResponse();
				QueryDocument qd = new QueryDocument(false);
				ZenriNex.Schema.ComplexType ctype = requestDetails.ExpectedType;
				// The collection is chosen from the expected type; the back-link branch recurses
				// with the foreign table as expected type and so queries that table's collection.
				var coll = Owner.GetMongoCollection(requestDetails.ExpectedType.Name);

				// Back-links ask for rows of ForeignTable anywhere under the root whose
				// ForeignField links to the current record. The rewritten request keeps the
				// caller's fields, sort and paging, and a ForeignRecordID narrows the result to
				// one foreign row.
				if (requestDetails.GetBackLinks)
				{
					ZenriNex.QuerySource.QueryRequestDetails newDetails = new ZenriNex.QuerySource.QueryRequestDetails();
					newDetails.Fields = requestDetails.Fields;
					CPathExpression origPath = path;
					path = path.Clone();
					CPathPredicate pred = path.GetLastPathItem() == null ? path.Pred : path.GetLastPathItem().GetPredicate();
					if (requestDetails.ForeignRecordID != null)
					{
						// This adds the ID to the cloned path's predicate, which then serves as
						// the descendants predicate; without ForeignRecordID a fresh predicate is
						// made below.
						pred.AddPredicate("ID", requestDetails.ForeignRecordID);
					}
					else
						pred = null;
					newDetails.Path = CPathExpression.Compile("/");
					newDetails.GetDescendents = true;
					newDetails.ExpectedType = requestDetails.ForeignTable;
					newDetails.GetDescendentsType = requestDetails.ForeignTable.Name;
					newDetails.GetDescendentsPredicate = pred;
					newDetails.PreferredSort = requestDetails.PreferredSort;
					newDetails.RowsToReturn = requestDetails.RowsToReturn;
					newDetails.StartingAtRow = requestDetails.StartingAtRow;

					if (newDetails.GetDescendentsPredicate == null)
						newDetails.GetDescendentsPredicate = new CPathPredicate();

					// The link value is built as this record's path carrying only its ID
					// predicate, the same form a link field stores, and PathToQuery later reduces
					// it to the ID compared in the field plus ForeignLinkSuffix.
					CPathExpression thisRec = origPath.Clone();
					string tr = origPath.GetLastPathItem().GetIDPredicate();

					thisRec.GetLastPathItem().ClearPredicates();
					thisRec.GetLastPathItem().GetPredicate().AddPredicate("ID", tr);

					newDetails.GetDescendentsPredicate.AddPredicate(requestDetails.ForeignField, thisRec.ToString());

					// Non-ID predicates of the original last item are carried over so filters on
					// the foreign rows still apply.
					CPathExpression justPredicates = origPath.Clone();
					justPredicates.GetLastPathItem().LeaveOnlyNonIDPredicates();
					if (justPredicates.GetLastPathItem().GetPredicate().Items != null)
						foreach (CPathPredicateItem itm in justPredicates.GetLastPathItem().GetPredicate().Items)
						{
							newDetails.GetDescendentsPredicate.AddPredicate(itm);
						}

					return RunQuery(newDetails.Path, newDetails, txnID, inTxn, out response, out output,out lastField);
				}
				else
				{
					// For descendants the request's predicate is merged into the cloned path and
					// the query runs in deep mode, matching the whole subtree by _Path.
					bool getDesc = false;
					if (requestDetails.GetDescendents)
					{
						path = path.Clone();
						if (path.GetLastPathItem() == null)
							path.Pred = requestDetails.GetDescendentsPredicate;
						else
							path.GetLastPathItem().GetPredicate().AddPredicate(requestDetails.GetDescendentsPredicate);
						getDesc = true;
					}
					var mainCursor = coll.Find(PathToQuery(ctype, txnID, path, getDesc, false, requestDetails, out lastField));
					output = new XmlSequence();
					output.Schema = ctype.OwnerSchema;
					output.SchemaElementName = ctype.Name;

					int at = 0;
					// The caller's field list is copied so the additions below don't change it;
					// with no list every primitive field of the expected type is requested.
					List<FieldReference> fields = requestDetails.Fields == null ? null : new List<FieldReference>(requestDetails.Fields);
					if (fields == null)
					{
						fields = new List<FieldReference>();
						foreach (ZenriNex.Schema.ElementField fld in requestDetails.ExpectedType.Fields.Values)
						{
							if (fld.IsTypePrimitive)
							{
								FieldReference fr = new FieldReference(fld.Name);
								fields.Add(fr);
							}
						}
					}
					if (getDesc)
					{
						// Descendant rows come from many places in the tree, so _Path is fetched
						// to rebuild each row's own path below.
						fields.Add(new FieldReference("_Path"));
					}
					bool aggrFlag = false; string aggrField=null;
					List<string> aggrfields = new List<string>();
					Hashtable hasManyAggregates = new Hashtable();
					Hashtable affectedFields = new Hashtable();
					List<string> affFields = new List<string>();
					bool groupByTest = false;
					List<string> groupFields = new List<string>();
					List<FieldReference> aggrFields = new List<FieldReference>();
					List<string> specFields = new List<string>();
					// Each distinct field name is classified once: a Count on a primitive field
					// becomes a plain count of the cursor, other aggregates or GroupBy switch to
					// the aggregation pipeline, and a Count on a non-primitive field is filled in
					// per row by a sub-query. Names unknown to the type are treated as int fields,
					// which lets a computed name such as Count pass through.
					foreach (FieldReference aggrDef in fields)
					{
						bool aggregated = false;
						if (!affectedFields.Contains(aggrDef.FieldName))
						{
							affectedFields.Add(aggrDef.FieldName, true);
							ZenriNex.Schema.ElementField eField = ctype.FindField(aggrDef.FieldName);
							if (eField == null)
							{
								eField = new ZenriNex.Schema.ElementField();
								eField.ID = aggrDef.FieldName;
								eField.PrimitiveDataType = typeof(int);
							}

							// An enabled File field stays in the list
							if (eField.SpecialField == ZenriNex.Schema.ElementField.SpecialFieldOptions.File 
								&& !requestDetails.DownloadFileData 
								&& aggrDef.DownloadBLOBData != FieldReference.BlobAction.Set_By_Query)
							{
								specFields.Add(aggrDef.FieldName);
							}
							if (aggrDef.GroupBy)
							{
								groupByTest = true;
								groupFields.Add(aggrDef.FieldName);
							}

							if (eField.IsTypePrimitive && aggrDef.AggregateType != AggregateType.None)
							{
								if (aggrDef.AggregateType == AggregateType.Count)
								{
									aggrFlag = true;
									aggrField = aggrDef.FieldName;
									aggrFields.Add(aggrDef);
								}
								else
								{
									groupByTest = true;
									aggrFields.Add(aggrDef);
								}
							}

							// A Count on a child set is not projected from the row; it is stored
							// in hasManyAggregates and computed for each record after the fetch.
							if (!eField.IsTypePrimitive && aggrDef.AggregateType == AggregateType.Count)
							{
								hasManyAggregates.Add(eField.Name, true);
								aggregated = true;
							}

							if (!aggregated)
							{
								affFields.Add(aggrDef.FieldName);
							}

							at++;
						}
					}
					// Any GroupBy or value aggregate sends the whole request through the
					// aggregation pipeline instead of a find.
					if (groupByTest)
					{
						return ProcessAggregation(txnID,response, ctype, coll, output, groupFields, aggrFields, requestDetails);
					}
					// In a transaction the lock and replacement tags are projected too, so the
					// lock check in the row loop can see them.
					if (inTxn)
					{
						affFields.Add("__ReplacedBy");
						affFields.Add("__Locked");
					}
					// Only the listed fields are returned; MongoDB also returns _id, which
					// RemoveMongoFields drops later.
					mainCursor.SetFields(affFields.ToArray());
					// A primitive Count returns one node holding the matching row count under the
					// last counted field name, without sort or paging.
					if (aggrFlag)
					{
						XmlInfoSet aggr = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
						try
						{
							aggr[aggrField] = mainCursor.Count();
						}
						catch (Exception exx)
						{
							throw new ApplicationException("Unable to count in query: " + exx.Message, exx);
						}
						output.Add(aggr);

						response.Result = output;
						return true;
					}

					at = 0;
					// The caller's sort wins over the type's default, and geospatial queries drop
					// sorting entirely because the two can't be combined.
					SortColumn[] sortOrder = ctype.DefaultSort;
					if (requestDetails.PreferredSort != null)
						sortOrder = requestDetails.PreferredSort;
					if (requestDetails!=null && requestDetails.GeoSpatialSearch) // You can't sort and have a geospatial query at the same time.,
						sortOrder = null;
					if (sortOrder != null)
					{
						SortByBuilder sbb = new SortByBuilder();
						foreach (SortColumn colDef in sortOrder)
						{
							string sortColID = colDef.ColumnID;
							ZenriNex.Schema.ElementField eField = ctype.FindField(sortColID);
							if (eField == null)
								throw new ApplicationException("Field for sort key not found");
							// Enumeration fields sort on the companion index column written by
							// AddLinkFieldObjRefs, so order follows the enumeration's order rather
							// than the text.
							if (eField.Restrictions != null && eField.Restrictions.Enumeration != null &&
								eField.Restrictions.Enumeration.Length > 0)
								sortColID+=DBAction.SortIndexSuffix; // Sort this behind the scenes for enumerations

							if (colDef.Direction == SortDirection.Reverse)
								sbb.Descending(sortColID);
							else
								sbb.Ascending(sortColID);
							at++;
						}
						mainCursor.SetSortOrder(sbb);
					}
					// One extra row is requested beyond RowsToReturn so the caller can tell more
					// rows exist; RowsToReturn 20 fetches up to 21, and -1 means no limit.
					if (requestDetails.StartingAtRow > 0)
						mainCursor.Skip = requestDetails.StartingAtRow;
					if (requestDetails.RowsToReturn != -1)
						mainCursor.Limit = requestDetails.RowsToReturn+1; // Increment to see if there are more

					// Logging the count runs an extra count query on the server.
					if (Owner.Logging)
						Owner.Host.DebugTrace("MongoDBAdapter", "Cursor result: " + mainCursor.Count().ToString());

					try
					{
						foreach (BsonDocument rec in mainCursor)
						{
							XmlInfoSet tis = new XmlInfoSet(ctype.OwnerSchema, ctype.Name);
							Dictionary<string, object> lookup = (Dictionary<string, object>)BsonTypeMapper.MapToDotNetValue(rec);
							RemoveMongoFields(lookup);
							Hashtable temp = new Hashtable();
							foreach (KeyValuePair<string, object> kvp in lookup)
							{
								if (kvp.Value is Guid)
								{
									temp[kvp.Key] = kvp.Value.ToString();
								}
								else
								{
									temp[kvp.Key] = kvp.Value;
								}
								// A row with a true __Locked flag means a commit is in progress;
								// returning false discards the partial output and
								// Impl_RealizeRequest waits and retries.
								if (kvp.Key.ToString() == "__Locked" && kvp.Value != null && (kvp.Value is bool) && ((bool)kvp.Value))
								{
									return false; // Someone is messing with this (relax/retry)
								}
							}
							// Each child-set count runs a separate snapshot query on a new
							// session, built from the path with this record's ID and the set name
							// appended, so it costs one query per record and counted field.
							if (hasManyAggregates.Count > 0)
							{
								foreach (DictionaryEntry de in hasManyAggregates)
								{
									string setName = de.Key.ToString();
									CPathExpression expr = path.Clone();
									expr.GetLastPathItem().GetPredicate().Replace("ID", rec["ID"].AsGuid.ToString());
									expr.AddPath(setName);

									FieldReference aggrDef = new FieldReference("Count");
									aggrDef.AggregateType = AggregateType.Count;
									IDataSourceNode result = Owner.Host.RunSnapshotQueryNode(Owner.StartSession(), expr, new FieldReference[] { aggrDef });
									int count = (int)Utility.ChangeType(result.GetChildData("Count"), typeof(int));
									temp[de.Key.ToString()] = count;
								}
							}

							tis.SetBulk(temp);
							output.Add(tis);

							// The stored _Path is split on '/' and each "Name|ID" part becomes a
							// path item, with an ID predicate only when the ID part is non-empty;
							// "Orders|a/Lines|b/" yields items Orders with ID a and Lines with ID
							// b.
							if (getDesc)
							{
								string stringPath = temp["_Path"].ToString();
								CPathExpression cpath = new CPathExpression();
								List<CPathItem> citems = new List<CPathItem>();
								foreach (string dbItem in stringPath.Split(new char[] { '/' }))
								{
									if (dbItem != null && dbItem != "")
									{
										CPathItem it = new CPathItem();
										it.Name = dbItem.Split(new char[] { '|' })[0];
										string idP = dbItem.Split(new char[] { '|' })[1];
										if (!string.IsNullOrEmpty(idP))
										{
											it.GetPredicate().AddPredicate("ID", idP);
										}
										citems.Add(it);
									}
								}
								cpath.Path = citems.ToArray();
								tis.Path = cpath.ToString();
							}
						}
					}
					catch (Exception exx)
					{
						// Driver errors are translated: query error code 13038 becomes a message
						// about the mapping feature, other query errors are rethrown, connection
						// errors get a fixed message, and anything else is wrapped with its text.
						if (exx is MongoDB.Driver.MongoQueryException)
						{
							MongoDB.Driver.MongoQueryException mongo = (exx as MongoDB.Driver.MongoQueryException);
							int code = mongo.QueryResult["code"].AsInt32;
							if (code == 13038)
							{
								throw new ApplicationException("Cannot perform geospatial query without mapping feature enabled on this type");
							}
							else
								throw exx;
						}
						else if (exx is MongoDB.Driver.MongoConnectionException)
						{
							throw new ApplicationException("Can't connect to the MongoDB Server");	
						}
						else
						{
							throw new ApplicationException("Unable to query data from MongoDB: " + exx.Message, exx);
						}
					}
					// Non-descendant rows all sit under the query path, so paths are assigned from
					// it in one step.
					if (!getDesc)
					{
						XmlSequence.SetPaths(path, output);
					}
					if (Owner.Logging)
						Owner.Host.DebugTrace("MongoDBAdapter", "Actual result: " + (output == null ? "null" : output.Count.ToString()));
					return true;
				}
			}

			/// <summary>
			/// _id is MongoDB's internal object key; records are identified by their own ID field,
			/// so _id is kept out of the node.
			/// </summary>
			private void RemoveMongoFields(Dictionary<string, object> lookup)
			{
				lookup.Remove("_id");
			}

			/// <summary>
			/// Builds an aggregate command with $match from PathToQuery, $project of the needed
			/// fields, then $group. Group fields form the group key and are also added as $max so
			/// their values appear in the output; __Locked is carried as $max so a locked row
			/// anywhere in a group forces a retry. Paging is then applied in memory.
			/// </summary>
			private bool ProcessAggregation(string txnID, QuerySource.QueryResponse response, ZenriNex.Schema.ComplexType ctype, MongoCollection<BsonDocument> coll, XmlSequence output, List<string> groupFields, List<FieldReference> aggrFields, QuerySource.QueryRequestDetails requestDetails)
			{
				BsonDocument key = new BsonDocument();
				int grpct = 0;
				foreach (string gf in groupFields)
				{
					// Group fields are keyed key0, key1 and so on: grouping by Region and Year
					// gives an _id of {key0:"$Region", key1:"$Year"} and adds Region and Year as
					// $max aggregates.
					key.Add("key" + (grpct++).ToString(), "$" + gf);
					FieldReference fr = new FieldReference(gf);
					fr.AggregateType = AggregateType.Max;
					aggrFields.Add(fr);
				}
				var grp = new BsonDocument();
				var project = new BsonDocument();
				bool keyIsThere = false;
				foreach(FieldReference gf in aggrFields)
				{
					if (gf.FieldName == "ID")
						keyIsThere = true;
					string op = null;
					string op2 = "$" + gf.FieldName;
					if (gf.AggregateType == AggregateType.Average)
						op = "$avg";
					else if (gf.AggregateType == AggregateType.Count)
					{
						// A Count becomes $sum of the constant 1, one per row in the group.
						op = "$sum";
						op2 = "1";
					}
					else if (gf.AggregateType == AggregateType.First)
					{
						op = "$first";
					}
					else if (gf.AggregateType == AggregateType.Last)
						op = "$last";
					else if (gf.AggregateType == AggregateType.Max)
						op = "$max";
					else if (gf.AggregateType == AggregateType.Min)
						op = "$min";
					else if (gf.AggregateType == AggregateType.Sum)
						op = "$sum";

					if (op2 == "1")
						grp.Add(gf.FieldName, new BsonDocument(op, 1));
					else
						grp.Add(gf.FieldName, new BsonDocument(op, op2));
					project.Add(gf.FieldName, 1);
				}
				grp.Add("__Locked", new BsonDocument("$max", "$__Locked"));
				grp.Add("_id", key);
				project.Add("__Locked", 1);
				// The match comes from requestDetails.Path and is not deep, so it selects the same
				// rows a plain query on that path would.
				var query = PathToQuery(ctype, txnID, requestDetails.Path, false, false, requestDetails);
				var pipeline = new BsonArray();
				pipeline.Add(new BsonDocument("$match", query.ToBsonDocument()));
				pipeline.Add(new BsonDocument("$project", project));
				pipeline.Add(new BsonDocument("$group", grp));

				CommandDocument cmd = new CommandDocument();
				cmd.Add("aggregate", coll.Name);
				cmd.Add("pipeline", pipeline);

				CommandResult result = coll.Database.RunCommand(cmd);
				// The grouped rows are read from the "result" array of the command response.
				var responseArray = result.Response["result"].AsBsonArray;

				output.Schema = ctype.OwnerSchema;
				output.SchemaElementName = ctype.Name;
				foreach (BsonDocument doc in responseArray)
				{
					// The group key is dropped; without an ID field in the request each output row
					// gets a new random GUID as its ID.
					doc.Remove("_id");
					if (!keyIsThere)
						doc.Add("ID", Guid.NewGuid());
					// A group whose highest __Locked is positive contains a row being written, so
					// the whole result is abandoned and false asks for a retry.
					if (!doc["__Locked"].IsBsonNull && doc["__Locked"].AsInt32 > 0)
					{
						response.Result = null;
						return false;
					}
					output.Add(NodeFromBsonDoc(ctype, doc));
				}

				// Paging happens after grouping: with 50 groups, StartingAtRow 10 and RowsToReturn
				// 20, the first 10 are removed and then 20 of the remaining 40, leaving 20. Unlike
				// the find path no extra row is kept, and a start at or beyond the count removes
				// nothing.
				if (requestDetails.StartingAtRow > 0 && requestDetails.StartingAtRow < output.Count)
				{
					output.RemoveRange(0, requestDetails.StartingAtRow);
				}
				if (requestDetails.RowsToReturn > 0 && output.Count> requestDetails.RowsToReturn)
				{
					output.RemoveRange(requestDetails.RowsToReturn, output.Count - requestDetails.RowsToReturn);
				}

				response.Result = output;
				return true;
			}

			private void Impl_NavigateRequest(QuerySource source, string childname, CPathPredicate predicate, ZenriNex.QuerySource.QueryRequestDetails requestDetails)
			{
			}

			/// <summary>
			/// One class serves insert, update and delete; ActionType records which role the
			/// instance was built for. The general IAction members are not supported and throw,
			/// except ExpectsContextPath, which returns false.
			/// </summary>
			public class DBAction : IDataDeleteAction, IDataInsertAction,IDataUpdateAction
			{
				public const string txnPrefix=""; public const string txnPrefixS="";
				/// <summary>
				/// Suffix of the companion column holding the ID of the record a link field points
				/// to; queries compare link predicates against it.
				/// </summary>
				public const string ForeignLinkSuffix="__ObjID";
				/// <summary>
				/// Suffix of the companion column holding an enumeration value's index, used for
				/// sorting.
				/// </summary>
				public const string SortIndexSuffix = "__SI";

				public enum ActType { Update,Insert,Delete}
				public ActType ActionType;
				public MongoSession Owner;
				Helper helper;

				public DBAction(MongoSession owner, ActType type)
				{
					helper = new Helper(owner.Owner.Host, true, true, true, true, owner.Owner);
					helper.DocumentRootFolder = owner.Owner.DocumentRootFolder;
					this.Owner = owner;
					this.ActionType = type;
				}

				/// <summary>
				/// Names of the transaction tag fields written into rows; each name and its F twin
				/// hold the same text.
				/// </summary>
				public class TxnFields
				{
					public const string Owner = "__Owner";
					public const string OwnerF = "__Owner";
					public const string Created = "__CreatedBy";
					public const string CreatedF = "__CreatedBy";
					public const string Modified = "__ModifiedBy";
					public const string ModifiedF = "__ModifiedBy";
					public const string Deleted = "__DeletedBy";
					public const string DeletedF = "__DeletedBy";
					public const string Replaced = "__ReplacedBy";
					public const string ReplacedF = "__ReplacedBy";
					public const string Committed = "__Committed";
					public const string CommittedF = "__Committed";
					public const string AffectedBy = "__AffectedBy";
					public const string AffectedByF = "__AffectedBy";
					public const string ServerStart = "__ServerStart";
					public const string ServerStartF = "__ServerStart";
					public const string Locked = "__Locked";
					public const string LockedF = "__Locked";
					public const string Operation = "__Operation";
					public const string OperationF = "__Operation";

				}

				// Not Used
				ZenriNex.Schema.ComplexType IAction.Input
				{
					get { throw new NotSupportedException(); }
				}

				bool IAction.IsInputSequence
				{
					get { throw new NotSupportedException(); }
				}

				string IAction.Name
				{
					get { throw new NotSupportedException(); }
				}

				string IAction.Description
				{
					get { throw new NotSupportedException(); }
				}

				string IAction.ThrottleByPathField
				{
					get { throw new NotSupportedException(); }
				}

				bool IAction.Throttle
				{
					get { throw new NotSupportedException(); }
				}

				bool IAction.ExpectsContextPath
				{
					get { return false; }
				}

				ZenriNex.Schema.ComplexType IAction.ContextPathType
				{
					get { throw new NotSupportedException(); }
				}

				ActionReturn IAction.Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly)
				{
					throw new NotSupportedException();
				}

				ActionWarning[] IAction.GetPossibleWarnings()
				{
					throw new NotSupportedException();
				}

				/// <summary>
				/// Insert flow: an empty node is a successful no-op, deep inserts go to the helper,
				/// otherwise pre-insert events run (or defaults are set), the node is converted to
				/// BSON, tagged for the current transaction or marked committed, and written to an
				/// external data source or to MongoDB with counters, hierarchy fields and link
				/// columns, followed by file data and post-insert events.
				/// </summary>
				ActionReturn IDataInsertAction.ExecuteInsert(string parentPath, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
				{
					if (node.ChildCount == 0)
						return new ActionReturn();
					CPathExpression path = CPathExpression.Compile(parentPath);
					ActionReturn ret = new ActionReturn();

					if (config != null && config.IsDeep)
					{
						helper.DeepInsert(this, path, node as IDataSourceNode, ignoreWarnings, ref ret,config);
						return ret;
					}

					bool fireEvents = (config == null || config.FireEvents);
					if (fireEvents)
					{
						IDataSourceNode nodeOut = node as IDataSourceNode;
						ret = helper.PreInsertProcessing(path, ref nodeOut, ignoreWarnings);
						node = nodeOut;
						if (ret != null && !ret.Successful)
							return ret;
					}
					else
					{
						XmlInfoSet.SetDefaults((IDataSourceNode)node);
					}

					BsonDocument bson = NodeToBSON(node as IDataSourceNode, null);

					// Get actual txnID (#0)
					string realTxnID = null;
					DateTime txnStartDate;
					// Passing the type name registers this collection with the transaction so
					// Commit finalises the inserted row.
					realTxnID = GetCurrentTxn(out txnStartDate, ((IProvidesSchema)node).SchemaElementName);
					if (realTxnID != null)
						AddInsertTransactionFields(txnStartDate,realTxnID, bson);
					else
						bson.Add("__Committed", true);	// no transaction: the row is committed data at once

					// The parent path becomes the new record's own path, so its last item names
					// the child set and carries the new ID.
					path.AppendPredicate("ID", node.GetChildData("ID"));

					ZenriNex.Schema.ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
					// Types backed by an external data source are written to its cache instead,
					// and no MongoDB write or file handling happens.
					if (!string.IsNullOrEmpty(ctype.ExternalDataSource))
					{
						SqlQuerySession.SetUpExternalDataSourceCache(Owner.Owner.Host, ctype);
						ctype.ExternalDataSourceCache.Insert(path, node as IDataSourceNode, null);
					}
					else
					{
						var mcoll = Owner.Owner.GetMongoCollection(ctype.Name);
						foreach (ZenriNex.Schema.ElementField fld in ctype.Fields.Values)
						{
							// Auto-increment values come from one counter document per type in
							// _CounterValues, incremented atomically with upsert and returning the
							// new document: the first insert into a type creates the counter at 1.
							// Each auto-increment field on the type takes its own increment.
							if (fld.SpecialField == ZenriNex.Schema.ElementField.SpecialFieldOptions.AutoIncrement)
							{
								var ctrMgr = Owner.Owner.GetMongoCollection("_CounterValues");
								var query = Query.EQ("Type", ctype.Name);
								var doc = ctrMgr.FindAndModify(query,
									SortBy.Descending("Counter"),
									MongoDB.Driver.Builders.Update.Inc("Counter", 1), true, true);
								bson[fld.Name] = doc.ModifiedDocument["Counter"].AsInt32;
							}
						}

						try
						{

							// The parent ID is taken from the item above the new record; a
							// top-level record gets no _Parent, which PathToQuery matches with an
							// existence test.
							Guid parentID = Guid.Empty;
							string pathField = path.Path[path.Path.Length - 1].Name;
							if (path.Path.Length > 1)
								parentID = new Guid(path.Path[path.Path.Length - 2].GetIDPredicate().ToString());
							if (parentID != Guid.Empty)
								bson.Set("_Parent", BsonValue.Create(parentID));
							bson.Set("_Field", BsonValue.Create(pathField));
							// _Field and _Path are what PathToQuery matches for child-set and
							// subtree queries.
							bson.Set("_Path", BsonValue.Create(Owner.GetStringPath(path)));

							AddLinkFieldObjRefs(ctype, bson);

							MongoInsertOptions opts = new MongoInsertOptions();
							opts.SafeMode = SafeMode.True;
							if (Owner.Owner.Logging)
								Owner.Owner.Host.DebugTrace("MongoDB", "Inserting: " + bson.ToJson());
							SafeModeResult cmdResult = mcoll.Insert(bson, opts);
							if (cmdResult != null && cmdResult.ErrorMessage != null)
							{
								throw new ApplicationException("Error inserting: " + cmdResult.ErrorMessage);
							}
						}
						catch (Exception ex)
						{
							// Insert errors are returned as an unsuccessful ActionReturn with an
							// INSERR warning, with duplicate-key errors reworded, rather than
							// thrown.
							ex = ProcessMongoException(ex);

							if (ret == null)
								ret = new ActionReturn();

							ret.Successful = false;
							ret.AddWarning("INSERR", ex.Message, ex);
							return ret;
						}
						// File Data
						helper.CheckForFileData(path, node as IDataSourceNode,ctype, Helper.FileOperation.Insert, false);
					}
					if (fireEvents)
					{
						ret = helper.PostInsertProcessing(path, ((object)path).ToString(), node as IDataSourceNode, ignoreWarnings);
						if (ret != null && !ret.Successful)
							return ret;
					}
					else
					{
						// With events off a fresh successful ActionReturn is returned directly.
						return new ActionReturn();
					}

					return new ActionReturn();
				}

				/// <summary>
				/// MongoDB reports duplicate keys as codes 11000 and 11001; those become a
				/// DuplicateKeyException, and any other exception is returned unchanged.
				/// </summary>
				private static Exception ProcessMongoException(Exception ex)
				{
					if (ex is MongoSafeModeException)
					{
						var msme = ex as MongoSafeModeException;
						int err = msme.CommandResult.Response["code"].AsInt32;
						if (err == 11000 || err == 11001)
							ex = new Helper.DuplicateKeyException("A record with that value already exists");
					}
					return ex;
				}

				/// <summary>
				/// The row starts uncommitted and owned by the transaction, so only that
				/// transaction sees it until ApplyInserts commits or removes it.
				/// </summary>
				private void AddInsertTransactionFields(DateTime startDate, string txnID, BsonDocument bson)
				{
					bson.Add("__ServerStart", Owner.Owner.ServerStartDate);
					bson.Add("__Owner", txnID);
					bson.Add("__CreatedBy", txnID);
					bson.Add("__Committed", false);
				}

				/// <summary>
				/// The clone becomes the transaction's private new version, uncommitted and tagged
				/// __ModifiedBy. The original stays committed for other readers but is tagged
				/// replaced and affected, which hides it from this transaction and lets
				/// ApplyUpdates remove or restore it.
				/// </summary>
				private void AddUpdateTransactionFields(string txnID, BsonDocument bson, bool onClone, string origID)
				{
					if (onClone)
					{
						bson.Set("__ServerStart", Owner.Owner.ServerStartDate);
						bson.Set("__Owner", txnID);
						bson.Set("__ModifiedBy", txnID);
						bson.Set("__Committed", false);
					}
					else
					{
						bson.Set("__ServerStart", Owner.Owner.ServerStartDate);
						bson.Set("__ReplacedBy", txnID);
						bson.Set("__AffectedBy", txnID);
					}
				}

				/// <summary>
				/// A deleted row stays committed and visible to others; only the owning transaction
				/// hides it, through the __DeletedBy filter, until ApplyDeletes removes the row or
				/// clears the marks.
				/// </summary>
				private void AddDeleteTransactionFields(string txnID, BsonDocument bson)
				{
					bson.Set("__ServerStart", Owner.Owner.ServerStartDate);
					bson.Set("__Owner", txnID);
					bson.Set("__DeletedBy", txnID);
				}

				/// <summary>
				/// Returns null when read locks are off, so writes go straight to committed data.
				/// Otherwise it starts and enrolls a new MongoMVCCTxn when the ambient transaction
				/// asks for one, or reuses the enlisted one when transactions are enabled; either
				/// way the collection is registered with it.
				/// </summary>
				private string GetCurrentTxn(out DateTime date, string collectionName)
				{
					string ret = null;
					date = DateTime.MinValue;
					if (!Radeo.Utilities.Utility.ActionSender.ReadLocks)
					{
						return null;
					}
					if (Radeo.Utilities.Utility.CurrentTransaction.ShouldStartTxn(typeof(MongoMVCCTxn)))
					{
						MongoMVCCTxn txn = new MongoMVCCTxn(Owner.Owner);
						txn.Register(collectionName);
						Radeo.Utilities.Utility.CurrentTransaction.Enroll(txn);
						ret = txn.ID;
						date = txn.StartDate;
					}
					else if (Radeo.Utilities.Utility.CurrentTransaction.Enabled)
					{
						MongoMVCCTxn txn = (MongoMVCCTxn)Radeo.Utilities.Utility.CurrentTransaction.GetEnlistment(typeof(MongoMVCCTxn));
						ret = txn.ID;
						date = txn.StartDate;
						txn.Register(collectionName);
					}
					return ret;
				}

				/// <summary>
				/// Child data sources, file values and decimals are left out of the initial copy.
				/// File fields are then set to the helper's text form of a FileData with name and
				/// content type but empty bytes, decimals are stored as double, a string ID becomes
				/// a Guid, and mapped types get _loc as [longitude, latitude].
				/// </summary>
				private BsonDocument NodeToBSON(IDataSourceNode node, ZenriNex.Schema.ComplexType ctype)
				{
					List<string> names = new List<string>();
					if (ctype == null)
						ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
					Hashtable morePrims = new Hashtable();

					foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
					{
						if (!(de.Value is IDataSource) && !(de.Value is FileData) && !(de.Value is decimal))
						{
							names.Add(de.Key.ToString());
						}
						
					}
					BsonDocument doc = new BsonDocument(node.GetDictionaryEnumerable() as IDictionary, names);
					foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
					{
						if (de.Value is FileData)
						{
							FileData fd = de.Value as FileData;
							FileData txtStrm = new FileData();
							txtStrm.FileName = fd.FileName;
							txtStrm.ContentType = fd.ContentType;
							// An empty array rather than null is given to the helper's text
							// conversion for every insert and update.
							txtStrm.Bytes = new byte[] { }; // must never be null on inserts/updates
							doc.Set(de.Key.ToString(), Owner.helper.GetTextValueForFileStream(txtStrm));
						}
						if (de.Value is decimal)
						{
							doc.Set(de.Key.ToString(), (double)(double)Utility.ChangeType(de.Value, typeof(double)));
						}
					}
					object id = node.GetChildData("ID");
					if (id != null)
					{
						if (id is string)
							id = new Guid(id.ToString());
						doc.Set("ID", BsonValue.Create(id));
					}
					// Both coordinates must be present; longitude 10.5 and latitude 47.2 give _loc
					// [10.5, 47.2], the x,y order the 2d index expects.
					if (ctype.Features != null && ctype.Features.SupportsMapping && node.GetChildData("_LocLongitude") != null && node.GetChildData("_LocLatitude") != null)
					{
						doc.Add("_loc", BsonArray.Create(new double[] { (double)Utility.ChangeType(node.GetChildData("_LocLongitude"), typeof(double)), 
							(double)Utility.ChangeType(node.GetChildData("_LocLatitude"), typeof(double)) }));
					}
					return doc;
				}

				/// <summary>
				/// For every link field present, the link path text is compiled and its last ID is
				/// stored under the field name plus ForeignLinkSuffix; a path that fails to parse
				/// throws with the field and type names. For enumeration fields the value's index
				/// from GetIndexForEnum is stored under the name plus SortIndexSuffix, or -1 when
				/// lookup throws.
				/// </summary>
				private static void AddLinkFieldObjRefs(ZenriNex.Schema.ComplexType ctype, BsonDocument bson)
				{
					foreach (ZenriNex.Schema.ElementField fld in ctype.Fields.Values)
					{
						if (bson.Contains(fld.Name))
						{
							if (!string.IsNullOrEmpty(fld.ForeignLink))
							{
								try
								{
									string pathExpr = bson[fld.Name].AsString;
									if (!string.IsNullOrEmpty(pathExpr))
									{
										CPathExpression expr = CPathExpression.Compile(Schema.GetForeignLinkFieldPath(pathExpr ));
										var id = expr.GetLastPathItem().GetIDPredicate();
										if (id != null)
										{
											bson.Set(fld.Name + ForeignLinkSuffix, id);
										}
									}
									// Link fields skip the enumeration step below.
									continue;
								}
								catch (Exception)
								{
									throw new ApplicationException("The path specified in '" + fld.Name + "' of type '" + ctype.Name + "' is not a valid link path");
								}
							}

							if (fld.Restrictions != null && fld.Restrictions.Enumeration!=null && fld.Restrictions.Enumeration.Length>0)
							{
								int ind = 0;
								try
								{
									ind = fld.Restrictions.GetIndexForEnum(bson[fld.Name].AsString);
								}
								catch (Exception)
								{
									ind = -1;
								}
								bson.Set(fld.Name + SortIndexSuffix, ind);
							}

						}
					}
				}

				/// <summary>
				/// Events receive the previous value as a LazyNode over the same path. A failed
				/// MongoDB update is thrown as its ActionReturn instead of returned, while a
				/// failing post-update handler result is returned.
				/// </summary>
				ActionReturn IDataUpdateAction.ExecuteUpdate(string path, IDataSource node, string[] ignoreWarnings, bool validateOnly, UpdateDetails config)
				{
					if (node.ChildCount == 0)
						return new ActionReturn();
					ZenriNex.Schema.ComplexType ctype=((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
					bool fireEvents = true;
					if (config != null)
					{
						fireEvents = config.FireEvents;
					}
					CPathExpression cpath = CPathExpression.Compile(path);

					IDataSourceNode previousValue =
						fireEvents ? new LazyNode(Owner.Owner.Host, Owner.Owner, cpath, ctype.OwnerSchema, ctype.Name) : null;
					ActionReturn ret = new ActionReturn();
					if (fireEvents)
					{
						IDataSourceNode nodeOut = node as IDataSourceNode;
						ret = helper.PreUpdateProcessing(cpath, previousValue, ref nodeOut, ignoreWarnings);
						node = nodeOut;
						if (ret != null && !ret.Successful)
							return ret;
					}
					if (!string.IsNullOrEmpty(ctype.ExternalDataSource))
					{
						SqlQuerySession.SetUpExternalDataSourceCache(Owner.Owner.Host, ctype);
						ctype.ExternalDataSourceCache.Update(cpath, node as IDataSourceNode, null);
					}
					else
					{
						ret = PerformUpdate(cpath, node);
						if (ret != null && !ret.Successful)
							throw ret;
						// File Data
						helper.CheckForFileData(cpath, node as IDataSourceNode, ctype, Helper.FileOperation.Update, false);
					}

					if (fireEvents)
					{
						ret = helper.PostUpdateProcessing(cpath, path, ctype,
							previousValue, node as IDataSourceNode, ignoreWarnings);
						if (ret != null && !ret.Successful)
							return ret;
					}


					if (ret == null)
						ret = new ActionReturn();

					return ret;
				}

				/// <summary>
				/// Outside a transaction the committed row is updated in place. Inside one, the
				/// first update of a row clones it: the committed original (no owner) is saved with
				/// replaced tags and a copy owned by the transaction is inserted with a new _id; if
				/// a row owned by this transaction already exists, no second clone is made. The new
				/// values are then $set on the transaction's copy, selected through __ModifiedBy.
				/// </summary>
				private ActionReturn PerformUpdate(CPathExpression cpath, IDataSource node)
				{
					string txnID = null;
					DateTime txnStartDate;

					ZenriNex.Schema.ComplexType ctype = ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName);
					if (ctype == null)
						throw new ApplicationException("The type of this record is not valid");
					txnID = GetCurrentTxn(out txnStartDate, ((IProvidesSchema)node).SchemaElementName);

					var coll = Owner.Owner.GetMongoCollection(((IProvidesSchema)node).SchemaElementName);

					ActionReturn ret = new ActionReturn();
					if (txnID != null)
					{
						QueryComplete setRestriction = Owner.PathToQuery(ctype, txnID, cpath, false, false, null);
						MongoCursor<BsonDocument> txnInFlight = coll.Find(setRestriction);
						bool conflicts = false;
						BsonDocument DBversion = null;
						foreach (BsonDocument rec in txnInFlight)
						{
							if (rec["__Owner"].IsBsonNull)
							{
								DBversion = rec;
							}
							else if (rec["__Owner"].AsString == txnID)
							{
								conflicts = true;
							}
						}
						if (!conflicts && DBversion != null)
						{
							// Clone
							var clone = DBversion.Clone().AsBsonDocument;
							// A fresh _id lets the clone be inserted next to the original without
							// a key collision.
							clone.Set("_id", MongoDB.Bson.ObjectId.GenerateNewId());
							AddUpdateTransactionFields(txnID, clone, true, null);
							AddUpdateTransactionFields(txnID, DBversion, false, clone["_id"].AsObjectId.ToString());
							var opts = new MongoInsertOptions();
							opts.SafeMode = SafeMode.True;
							if (Owner.Owner.Logging)
								Owner.Owner.Host.DebugTrace("MongoDB", "Updating: " + DBversion.ToJson());
							coll.Save(DBversion, opts);

							opts = new MongoInsertOptions();
							opts.SafeMode = SafeMode.True;
							try
							{
								if (Owner.Owner.Logging)
									Owner.Owner.Host.DebugTrace("MongoDB", "Inserting: " + clone.ToJson());
								coll.Insert(clone, opts);
							}
							catch (Exception ex)
							{
								ex = ProcessMongoException(ex);
								ret = new ActionReturn();
								ret.Successful = false;
								ret.AddWarning("UPERR", ex.Message, ex);
								return ret;
							}
						}
					}

					var bson = NodeToBSON(node as IDataSourceNode, ctype);
					AddLinkFieldObjRefs(ctype, bson);
					var update = new UpdateDocument("$set", bson);
					bool agg = (txnID != null);
					// With a transaction the query selects only this transaction's modified copy;
					// without one it selects committed rows.
					var query = Owner.PathToQuery(ctype, txnID, cpath, false, agg, null);
					try
					{
						MongoUpdateOptions opts = new MongoUpdateOptions();
						opts.SafeMode = SafeMode.True;
						// No Multi flag is set, so MongoDB updates only the first matching row.
						coll.Update(query, update, opts);
					}
					catch (Exception ex)
					{
						ex = ProcessMongoException(ex);
						ret = new ActionReturn();
						ret.Successful = false;
						ret.AddWarning("UPERR", ex.Message, ex);
						return ret;
					}
					ret.Successful = true;
					return ret;
				}

				/// <summary>
				/// Cascading is delegated to the helper with PerformDelete as the per-path
				/// callback. A thrown ActionReturn is returned as the result, other exceptions are
				/// wrapped in one, and success returns null.
				/// </summary>
				public ActionReturn Delete(CPathExpression path, ZenriNex.Schema.ComplexType ctype, IDataSourceNode node, string[] ignoreWarnings, bool deleteBecauseOfMove)
				{
					string pathid = ((object)path).ToString();
					Helper.DeleteHandler del = new Helper.DeleteHandler(PerformDelete);
					try
					{
						helper.CascadeDelete(null, path.ToString(true), path, ctype, ignoreWarnings, del, true, false,deleteBecauseOfMove);
					}
					catch (ActionReturn ar)
					{
						return ar;
					}
					catch (Exception ex)
					{
						ActionReturn ret = new ActionReturn(ex);
						return ret;
					}
					return null;
				}

				/// <summary>
				/// Builds a minimal node holding the first primary-key field's value taken from the
				/// last path item's predicate, for use in the cascade; the root path is rejected.
				/// </summary>
				ActionReturn IDataDeleteAction.ExecuteDelete ( string complexType, string path, string[] ignoreWarnings, bool validateOnly, UpdateDetails config )
				{
					ZenriNex.Schema rootSchema;
					string docName;
					Owner.Owner.GetQueryResultSchema ( out rootSchema, out docName );
			
					ZenriNex.Schema.ComplexType ctype = rootSchema.FindElement ( complexType );
					XmlInfoSet ret = new XmlInfoSet ( ctype.OwnerSchema, ctype.Name );
					CPathExpression cpath = CPathExpression.Compile ( path );
					if ( path == "/" ) throw new ApplicationException("Cannot delete root");
			
					// handle idpredicate or single pred based on primarykey
					ret[ctype.PrimaryKey.Field1] = cpath.GetLastPathItem ().GetPredicate ().GetValue ( ctype.PrimaryKey.Field1 );

					return Delete ( cpath, ctype, ret, ignoreWarnings, config != null && config.DeletingBecauseOfMove ); 
				}

				/// <summary>
				/// External-data types delete through their cache. Inside a transaction, committed
				/// rows are only tagged as deleted so others still see them until commit, while
				/// rows not yet committed (this transaction's inserts and clones) are removed at
				/// once by their ID. Without a transaction every matching row is removed. Attached
				/// files are deleted unless the delete is part of a move.
				/// </summary>
				private void PerformDelete(string path, ZenriNex.Schema.ComplexType ctype, bool deleteBecauseOfMove, IDataSourceSequence idList)
				{
					CPathExpression cpath = CPathExpression.Compile(path);
					ActionReturn ret = null;
					if (!string.IsNullOrEmpty(ctype.ExternalDataSource))
					{
						SqlQuerySession.SetUpExternalDataSourceCache(Owner.Owner.Host, ctype);
						ret = ctype.ExternalDataSourceCache.Delete(cpath, null);
						if (!ret.Successful)
							throw ret;
						return;
					}

					DateTime txnStart;
					string txnID = GetCurrentTxn(out txnStart,ctype.Name);

					bool performRealDelete = true;
					QueryComplete query = Owner.PathToQuery(ctype, txnID, CPathExpression.Compile(path), false, false, null);
					MongoCollection<BsonDocument> coll = Owner.Owner.GetMongoCollection(ctype.Name);
					ret = new ActionReturn();
					if (txnID != null)
					{
						var recs = coll.Find(query);
						foreach (BsonDocument rec in recs)
						{
							if (rec["__Committed"].AsBoolean)
							{
								AddDeleteTransactionFields(txnID, rec);
								if (Owner.Owner.Logging)
									Owner.Owner.Host.DebugTrace("MongoDB", "Updating for Delete: " + rec.ToJson());
								coll.Save(rec,SafeMode.True);
								performRealDelete = false;
							}
							else
							{
								CPathExpression cp2 = cpath.Clone();
								cp2.GetLastPathItem().ClearPredicates();
								// The per-row path carries only the row's ID so the removal hits
								// exactly that row.
								cp2.AppendPredicate("ID", rec["ID"].AsGuid.ToString());
								query = Owner.PathToQuery(ctype, txnID, cp2, false, false, null);
								DeleteRecord(ret, true, query, coll);
							}
						}
					}
					else
					{
						DeleteRecord(ret, performRealDelete, query, coll);
					}
					ret.Successful = true;

					string filename;
					CPathExpression fpath;
					if (!deleteBecauseOfMove)
					{
						// A path naming one ID deletes that record's files; a set path uses the ID
						// list supplied by the cascade.
						if (cpath.GetLastPathItem().GetIDPredicate() != null)
						{
							helper.CheckForFileData(cpath, null, ctype, Helper.FileOperation.Delete, false);
						}
						else if (idList != null)
						{
							foreach (IDataSourceNode rec in idList)
							{
								filename = rec.GetChildData("ID").ToString();
								fpath = cpath.Clone();
								fpath.AppendPredicate("ID", filename);
								helper.CheckForFileData(fpath, null, ctype, Helper.FileOperation.Delete, false);
							}
						}
					}
				}

				/// <summary>
				/// Removal errors mark the shared ActionReturn unsuccessful with a REMERR warning
				/// and throw it, which ends the cascade.
				/// </summary>
				private void DeleteRecord(ActionReturn ret, bool performRealDelete, QueryComplete query, MongoCollection<BsonDocument> coll)
				{
					try
					{
						if (performRealDelete)
						{
							if (Owner.Owner.Logging)
								Owner.Owner.Host.DebugTrace("MongoDB", "Deleting: " + query.ToJson());
							coll.Remove(query, SafeMode.True);
						}
					}
					catch (Exception ex)
					{
						ret.Successful = false;
						ret.AddWarning("REMERR", "Unable to remove: " + ex.Message, ex);
						throw ret;
					}
				}
			}
		}
		#endregion

		#region IQuerySession Members

		/// <summary>
		/// Each call builds a new session with its own QuerySourceImpl and action objects.
		/// </summary>
		public QuerySource StartSession()
		{
			MongoSession igdb = new MongoSession(this);
			return igdb.Impl;
		}


		#endregion

		/// <summary>
		/// Size reporting is not supported; -1 is returned.
		/// </summary>
		public long GetDatabaseSize()
		{
			return -1;
		}

		/// <summary>
		/// A new features object is returned on each read, declaring geospatial indexing and
		/// lockless writes.
		/// </summary>
		public DatabaseFeatures Features
		{
			get
			{
				return new DatabaseFeatures()
				{
					GeoSpatialIndexing = true,
					LocklessWrites = true
				};
			}
		}

		/// <summary>
		/// The schema comes from resolving DatabaseSchemaRef through the host, and its root element
		/// names the root type.
		/// </summary>
		public void GetQueryResultSchema(out ZenriNex.Schema schema, out string rootType)
		{
			schema = this.Host.Resolve(DatabaseSchemaRef) as ZenriNex.Schema;
			rootType = schema.Root.Name;
		}

		#region Startup and Indexing
		/// <summary>
		/// Keeps only letters and digits, so "My App-2" becomes "MyApp2"; used to build the
		/// database name.
		/// </summary>
		public static string MakeIdentifier(string name)
		{
			string ret="";
			foreach(char c in name)
			{
				if (char.IsLetterOrDigit(c))
				{
					ret += c;
				}
			}
			return ret;
		}

		/// <summary>
		/// The database name is the app name reduced by MakeIdentifier plus "_DBB3", and each type
		/// name is a collection in it. If server is still null, up to four one-second waits give
		/// the timer-driven Startup time to connect before a configuration error is thrown.
		/// </summary>
		internal MongoCollection<BsonDocument> GetMongoCollection(string typeName)
		{
			int count;
			if (server == null)
			{
				for (count = 0; server == null && count < 4; count++)
				{
					System.Threading.Thread.Sleep(1000);
				}
				if (server == null)
				{
					throw new System.ApplicationException("The MongoDB Adapter is not properly configured. Please see the systemlog for more information.");
				}
			}
			if (Logging)
			{
				Host.DebugTrace("MongoDBAdapter", "Collection: " + MakeIdentifier(this.Host.VersionInfo.AppName) + "_DBB3"
					+ " on server: " + server.Settings.Server);
			}
			MongoDatabase db = server[MakeIdentifier(this.Host.VersionInfo.AppName) + "_DBB3"];
			MongoCollection<BsonDocument> coll = db.GetCollection<BsonDocument>(typeName);
			return coll;
		}

		public void Startup(object sender, EventArgs e)
		{
			MongoServerSettings settings = new MongoServerSettings();
			if (!string.IsNullOrEmpty(ConnectionString))
			{
				try
				{
					if (ConnectionString.StartsWith("!"))
						server = MongoServer.Create("mongodb://" + ConnectionString.Substring(1));
					else
						server = MongoServer.Create(ConnectionString);
				}
				catch (Exception exx)
				{
					throw new ApplicationException("Error in the MongoDB Connection String: " + ConnectionString + ": " + exx.Message, exx);
				}
			}
			else
			{
				settings.Server = new MongoServerAddress("localhost");
				server = MongoServer.Create(settings);
			}

			// Do startup here
			Host.DebugTrace("MongoDB", "Running MongoDB startup checks...");
			// Check Recovery
			StartRecovery();

			// Make sure indexes are built
			SetUpIndexes();

			Host.DebugTrace("MongoDB", "Finished MongoDB startup.");
		}

		/// <summary>
		/// Scans every type's collection for rows stamped with a __ServerStart earlier than this
		/// start, which only rows left by an earlier process carry. Rows with an owner are grouped
		/// by "owner|operation", for example "&lt;id&gt;|COMMIT", together with their collections;
		/// each group is then replayed with Commit or Abort under that owner's ID, and a failed
		/// Commit falls back to Abort.
		/// </summary>
		public void StartRecovery()
		{
			ZenriNex.Schema s;
			string root;
			GetQueryResultSchema(out s, out root);
			
			Radeo.Utilities.DupDictionary<string,string> affChanges = new Radeo.Utilities.DupDictionary<string,string>();
			foreach(ZenriNex.Schema.ComplexType ctype in s.ElementDefinitions.Values)
			{
				string collName = ctype.Name;
				var coll=GetMongoCollection(collName);

				var query = Query.LT("__ServerStart", ServerStartDate);
				foreach (BsonDocument doc in coll.Find(query))
				{
					string owner = doc["__Owner"].IsBsonNull ? null : doc["__Owner"].AsString;
					if (owner != null)
					{
						// Rows without a text __Operation were never locked for commit, so they
						// are rolled back.
						string action = doc.Contains("__Operation") && doc["__Operation"] is BsonString ? doc["__Operation"].AsString : "ROLLBACK";
						affChanges.Add(owner+"|"+action, collName);
					}
				}
			}

			if (affChanges.Count > 0)
			{
				Host.DebugTrace("MongoDB", "Found " + affChanges.Keys.Count.ToString() + " transactions to recover...");
				Host.DebugTrace("MongoDB", "Starting transaction recovery");
				foreach (string key in affChanges.Keys)
				{
					MongoMVCCTxn mmvcc = new MongoMVCCTxn(this);
					string action = key.Split(new char[] { '|' })[1];
					mmvcc.ID = key.Split(new char[] { '|' })[0];
					foreach (string coll in affChanges.GetList(key))
					{
						mmvcc.Register(coll);
					}

					try
					{
						if (action == "COMMIT")
						{
							mmvcc.Commit();
						}
						else
						{
							mmvcc.Abort();
						}
					}
					catch (Exception exx)
					{
						try
						{
							Host.DebugTrace("MongoDB", "The transaction " + mmvcc.ID + " could not be committed. Attempt rolling back. " 
								+ exx.ToString());
							mmvcc.Abort();
						}
						catch (Exception)
						{
							Host.DebugTrace("MongoDB", "The transaction " + mmvcc.ID + " must be manually recovered: " + exx.ToString());
						}
					}
				}
				Host.DebugTrace("MongoDB", "Transaction recovery complete.");
			}
		}

		/// <summary>
		/// Builds a string signature for each desired index: "U|" for unique and "G|" for
		/// geospatial, then one "&gt;field|" (ascending) or "&lt;field|" (descending) per column.
		/// Each non-geo signature is expanded into two variants, one led by _Path and one by
		/// _Parent and _Field, matching how PathToQuery filters. Signatures missing from the
		/// collection's current indexes are created, and current indexes whose signature isn't
		/// desired, except the _id index, are dropped.
		/// </summary>
		public void SetUpIndexes()
		{
			ZenriNex.Schema s;
			string root;
			GetQueryResultSchema(out s, out root);

			// The current time as an OLE date number is joined with a running counter, such as
			// "<number>.3", to give new indexes distinct names.
			double dtOsVersion = DateTime.Now.ToOADate();

			foreach (ZenriNex.Schema.ComplexType ctype in s.ElementDefinitions.Values)
			{
				Hashtable existing = new Hashtable();
				MongoCollection<BsonDocument> coll = GetMongoCollection(ctype.Name);
				if (ctype.Features != null && ctype.Features.SupportsMapping)
				{
					var sb = new StringBuilder();
					sb.Append("G|");
					sb.Append(">_loc|");
					List<string> cols = new List<string>();
					cols.Add("_loc");
					existing.Add(sb.ToString(), cols.ToArray());
				}
				Hashtable actives=new Hashtable();
				if (ctype.Keys != null)
				{
					foreach (ZenriNex.Schema.ComplexType.KeyFieldConfig cfg in ctype.Keys)
					{
						var sb = new StringBuilder();
						List<string> cols = new List<string>();
						// Unique keys also include __AffectedBy and __DeletedBy, so a row being
						// replaced or deleted by a transaction can coexist with its clone or a new
						// row holding the same key values.
						if (cfg.Unique)
						{
							sb.Append("U|");
							sb.Append(">__AffectedBy|>__DeletedBy|");
						}
						if (!string.IsNullOrEmpty(cfg.Field1))
						{
							sb.Append(">" + cfg.Field1 + "|");
							cols.Add(cfg.Field1);
						}
						if (!string.IsNullOrEmpty(cfg.Field2))
						{
							sb.Append(">" + cfg.Field2 + "|");
							cols.Add(cfg.Field2);
						}
						if (!string.IsNullOrEmpty(cfg.Field3))
						{
							sb.Append(">" + cfg.Field3 + "|");
							cols.Add(cfg.Field3);
						}
						if (!string.IsNullOrEmpty(cfg.Field4))
						{
							sb.Append(">" + cfg.Field4 + "|");
							cols.Add(cfg.Field4);
						}
						if (!string.IsNullOrEmpty(cfg.Field5))
						{
							sb.Append(">" + cfg.Field5 + "|");
							cols.Add(cfg.Field5);
						}
						existing.Add(sb.ToString(), cols.ToArray());
					}
				}
				if (ctype.DefaultSort != null)
				{
					var sb = new StringBuilder();
					List<string> cols = new List<string>();
					foreach (ZenriNex.SortColumn sortKey in ctype.DefaultSort)
					{
						// Immediate maps to ">" (ascending), any other direction to "<"
						// (descending).
						var colName = (sortKey.Direction == SortDirection.Immediate ? ">" : "<") + sortKey.ColumnID;
						sb.Append(colName + "|");
						cols.Add(colName);
					}
					// The default-sort index is skipped when a unique index already has exactly
					// the same signature.
					if (!existing.Contains("U|"+sb.ToString()))
						existing[sb.ToString()] = cols.ToArray();
				}
				Hashtable fixedMap = new Hashtable();
				int ind = 0;
				foreach (DictionaryEntry e in existing)
				{
					string key = e.Key.ToString();
					bool unique = false;
					if (key.StartsWith("G|"))
					{
						fixedMap[key] = e.Value;
					}
					else
					{
						if (key.StartsWith("U|"))
						{
							unique = true;
							key = key.Substring(2);
						}
						List<string> vals = new List<string>();
						vals.Add("_Path");
						vals.AddRange(e.Value as string[]);
						// A unique Email key becomes "U|>_Path|>__AffectedBy|>__DeletedBy|>Email|"
						// and "U|>_Parent|>_Field|>__AffectedBy|>__DeletedBy|>Email|".
						string newKey = (unique?"U|":"") + ">_Path|" + key;
						fixedMap[newKey] = vals.ToArray();
						vals = new List<string>();
						vals.Add("_Parent");
						vals.Add("_Field");
						vals.AddRange(e.Value as string[]);
						newKey = (unique?"U|":"") + ">_Parent|>_Field|" + key;
						fixedMap[newKey] = vals.ToArray();
					}
				}
				existing = fixedMap;
				foreach (var ind2 in coll.GetIndexes())
				{
					var ind3 = ind2.Key;
					var sb = new StringBuilder();
					if (ind2.IsUnique)
						sb.Append("U|");
					// Existing indexes are turned into the same signature form: a "2d" key reads
					// as "G|>_loc|", direction 1 as ">" and anything else as "<".
					foreach (var el in (BsonDocument)ind2.Key)
					{
						if (el.Value.BsonType == BsonType.String && el.Value.AsString == "2d")
							sb.Append("G|>_loc|");
						else
							sb.Append((el.Value.AsInt32 == 1 ? ">" : "<") + el.Name + "|");
					}
					actives[sb.ToString()] = ind2;
				}
				foreach (DictionaryEntry e in existing)
				{
					if (!actives.Contains(e.Key.ToString()))
					{
						ind++;
						try
						{
							var ind2 = new IndexKeysBuilder();
							var cols = e.Value;
							var keys = e.Key.ToString();
							bool unique = keys.StartsWith("U|");
							bool geospatial = keys.StartsWith("G|");
							if (unique || geospatial)
								keys = keys.Substring(2);
							foreach (string f in keys.Split(new char[] { '|' }))
							{
								if (f != "")
								{
									var f2 = f;
									bool desc = f2.StartsWith(">");
									f2 = f2.Substring(1);
									if (geospatial)
									{
										ind2 = ind2.GeoSpatial(f2);
									}
									else
									{
										// A ">" entry builds an ascending key and "<" a descending
										// one.
										ind2 = desc ? ind2.Ascending(f2) : ind2.Descending(f2);
									}
								}
							}
							string name = (dtOsVersion.ToString() + "." + ind.ToString());
							// Indexes build in the background with the drop-duplicates option,
							// which on servers that support it removes rows that would break a new
							// unique index.
							var options = IndexOptions.SetUnique(unique).SetBackground(true)
								.SetDropDups(true).SetName(name);
							coll.CreateIndex(ind2, options);
						}
						catch (Exception exx)
						{
							// A failed index creation is only logged, and the remaining indexes
							// are still processed.
							Host.DebugTrace("MongoDBAdapter", "Unable to create index on " + e.Key.ToString() +
								" for " + ctype.Name + ": " + exx.ToString());
						}
					}
				}

				foreach (DictionaryEntry e in actives)
				{
					// The ">_id|" signature belongs to MongoDB's own _id index and is never
					// dropped.
					if (e.Key.ToString() != ">_id|" && !existing.Contains(e.Key.ToString()))
					{
						coll.DropIndex((e.Value as IndexInfo).Key);
					}
				}
			}
		}
		#endregion

		#region ICeliumClient Members

		/// <summary>
		/// Only the first call takes effect; it stores the host and schedules Startup through the
		/// host's timer.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			if (Host != null)
				return;
			this.Host = ws;
			Host.SetUpTimer(1, new EventHandler(Startup));
		}

		#endregion

		/// <summary>
		/// Returns the text form of the settings of a server object created with the driver's
		/// defaults.
		/// </summary>
		public static string Verify()
		{
			MongoServerSettings settings = new MongoServerSettings();
			MongoServer server = MongoServer.Create();
			return server.Settings.ToString();
		}

	}
}
