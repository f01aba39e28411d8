// Stands in for the legacy MongoDB C# driver's MongoCollection, MongoCollection<T> and MongoCursor<T>
// (Find, FindAndModify, Insert, Save, Update, Remove, GetIndexes, CreateIndex, DropIndex; cursor fields,
// sort, skip, limit, count) as 007 MongoDBAdapter calls them. The documents live in memory; unique
// indexes are enforced and a $near query needs a 2d index, as on a server.
using System;
using System.Collections;
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
	/// <summary>
	/// Insert, Save, Update and Remove run under the collection's lock through Write, which gives
	/// null whenever safe mode is off, even when the write fails, and otherwise either the n count
	/// or the MongoSafeModeException. Each insert, save, update, find-and-modify and upsert checks
	/// the _id index and every unique index before storing. Documents are deep-copied on the way in
	/// and on the way out, so callers never hold a stored instance. A cursor keeps its query, sort,
	/// fields, skip and limit and calls Run on each count or enumeration. Run filters and copies
	/// under the lock, then sorts, skips, limits and projects outside it.
	/// </summary>
	public abstract class MongoCollection
	{
		internal readonly object Sync = new object();
		readonly List<BsonDocument> documents = new List<BsonDocument>();
		readonly List<IndexInfo> indexes = new List<IndexInfo>();

		public MongoDatabase Database { get; private set; }
		public string Name { get; private set; }

		protected MongoCollection(MongoDatabase database, string name)
		{
			Database = database;
			Name = name;
			indexes.Add(new IndexInfo(new IndexKeysDocument("_id", 1), "_id_", false));
		}

		internal List<BsonDocument> Snapshot()
		{
			lock (Sync)
			{
				return documents.ConvertAll(d => d.DeepClone().AsBsonDocument);
			}
		}

		public SafeModeResult Insert(BsonDocument document, MongoInsertOptions options)
		{
			return Insert(document, options.SafeMode);
		}

		internal SafeModeResult Insert(BsonDocument document, SafeMode safeMode)
		{
			if (!document.Contains("_id"))
				document.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
			lock (Sync)
			{
				return Write(safeMode, 11000, () =>
				{
					BsonDocument stored = document.DeepClone().AsBsonDocument;
					CheckUnique(stored, null);
					documents.Add(stored);
					return 1;
				});
			}
		}

		public SafeModeResult Save(BsonDocument document, MongoInsertOptions options)
		{
			return Save(document, options.SafeMode);
		}

		/// <summary>Replaces the stored document with the same _id, or inserts it when there is none.</summary>
		public SafeModeResult Save(BsonDocument document, SafeMode safeMode)
		{
			if (!document.Contains("_id"))
				return Insert(document, safeMode);
			lock (Sync)
			{
				int at = documents.FindIndex(d => d["_id"].Equals(document["_id"]));
				if (at < 0)
					return Insert(document, safeMode);
				return Write(safeMode, 11001, () =>
				{
					BsonDocument stored = document.DeepClone().AsBsonDocument;
					CheckUnique(stored, documents[at]);
					documents[at] = stored;
					return 1;
				});
			}
		}

		public SafeModeResult Update(IMongoQuery query, IMongoUpdate update, MongoUpdateOptions options)
		{
			BsonDocument q = query.ToBsonDocument();
			BsonDocument u = update.ToBsonDocument();
			lock (Sync)
			{
				return Write(options.SafeMode, 11001, () =>
				{
					int n = 0;
					for (int i = 0; i < documents.Count; i++)
					{
						if (!Matcher.Matches(documents[i], q))
							continue;
						BsonDocument changed = documents[i].DeepClone().AsBsonDocument;
						Matcher.ApplyUpdate(changed, u);
						CheckUnique(changed, documents[i]);
						documents[i] = changed;
						n++;
						if ((options.Flags & UpdateFlags.Multi) == 0)
							break;
					}
					if (n == 0 && (options.Flags & UpdateFlags.Upsert) != 0)
					{
						documents.Add(Upsert(q, u));
						n = 1;
					}
					return n;
				});
			}
		}

		public SafeModeResult Remove(IMongoQuery query, SafeMode safeMode)
		{
			BsonDocument q = query.ToBsonDocument();
			lock (Sync)
			{
				return Write(safeMode, 0, () => documents.RemoveAll(d => Matcher.Matches(d, q)));
			}
		}

		/// <summary>
		/// Updates the first match in sort order and returns it as it was before, or after when
		/// returnNew; with upsert a document built from the query's equality fields is inserted when
		/// nothing matches.
		/// </summary>
		public FindAndModifyResult FindAndModify(IMongoQuery query, IMongoSortBy sortBy, IMongoUpdate update, bool returnNew, bool upsert)
		{
			BsonDocument q = query.ToBsonDocument();
			BsonDocument u = update.ToBsonDocument();
			lock (Sync)
			{
				List<BsonDocument> matches = documents.FindAll(d => Matcher.Matches(d, q));
				if (sortBy != null)
					Matcher.Sort(matches, sortBy.ToBsonDocument());
				BsonValue value = BsonNull.Value;
				if (matches.Count > 0)
				{
					int at = documents.IndexOf(matches[0]);
					BsonDocument changed = matches[0].DeepClone().AsBsonDocument;
					Matcher.ApplyUpdate(changed, u);
					CheckUnique(changed, matches[0]);
					documents[at] = changed;
					value = (returnNew ? changed : matches[0]).DeepClone();
				}
				else if (upsert)
				{
					BsonDocument inserted = Upsert(q, u);
					documents.Add(inserted);
					if (returnNew)
						value = inserted.DeepClone();
				}
				return new FindAndModifyResult(new BsonDocument { { "value", value }, { "ok", 1 } });
			}
		}

		public IEnumerable<IndexInfo> GetIndexes()
		{
			lock (Sync)
			{
				return indexes.ToArray();
			}
		}

		/// <summary>
		/// Builds an index unless one with the same keys exists. A unique index over duplicated values
		/// fails, unless drop-dups is set: then every later duplicate is removed.
		/// </summary>
		public SafeModeResult CreateIndex(IMongoIndexKeys keys, IMongoIndexOptions options)
		{
			IndexKeysDocument key = new IndexKeysDocument(keys.ToBsonDocument().Elements);
			BsonDocument opts = options.ToBsonDocument();
			lock (Sync)
			{
				if (indexes.Exists(i => i.Key.Equals(key)))
					return null;
				string name = opts.Contains("name") ? opts["name"].AsString : IndexName(key);
				IndexInfo index = new IndexInfo(key, name, opts.GetValue("unique", false).ToBoolean());
				if (index.IsUnique)
				{
					HashSet<BsonValue> seen = new HashSet<BsonValue>();
					for (int i = 0; i < documents.Count; i++)
					{
						if (seen.Add(index.KeyOf(documents[i])))
							continue;
						if (!opts.GetValue("dropDups", false).ToBoolean())
							throw DuplicateKey(11000, index);
						documents.RemoveAt(i--);
					}
				}
				indexes.Add(index);
				return new SafeModeResult(new BsonDocument("ok", 1));
			}
		}

		public SafeModeResult DropIndex(IMongoIndexKeys keys)
		{
			BsonDocument key = keys.ToBsonDocument();
			lock (Sync)
			{
				int n = indexes.RemoveAll(i => i.Name != "_id_" && i.Key.Equals(key));
				if (n == 0)
					throw new MongoCommandException("index not found", new CommandResult(new BsonDocument { { "errmsg", "index not found" }, { "ok", 0 } }));
				return new SafeModeResult(new BsonDocument("ok", 1));
			}
		}

		internal List<BsonDocument> Run(BsonDocument query, BsonDocument sort, int skip, int limit, string[] fields)
		{
			List<BsonDocument> result;
			lock (Sync)
			{
				result = documents.FindAll(d => Matcher.Matches(d, query));
				string nearField;
				BsonArray point = Matcher.FindNear(query, out nearField);
				if (point != null)
				{
					if (!indexes.Exists(i => i.Key.Contains(nearField) && i.Key[nearField] == "2d"))
						throw new MongoQueryException("can't find special index: 2d for: " + query.ToJson(),
							new BsonDocument { { "$err", "can't find special index: 2d for: " + query.ToJson() }, { "code", 13038 } });
					result.Sort((a, b) => Matcher.Distance(a, nearField, point).CompareTo(Matcher.Distance(b, nearField, point)));
					if (limit <= 0)
						limit = 100;
				}
				result = result.ConvertAll(d => d.DeepClone().AsBsonDocument);
			}
			if (sort != null)
				Matcher.Sort(result, sort);
			if (skip > 0)
				result.RemoveRange(0, Math.Min(skip, result.Count));
			if (limit > 0 && result.Count > limit)
				result.RemoveRange(limit, result.Count - limit);
			if (fields != null)
				result = result.ConvertAll(d => Matcher.Project(d, fields));
			return result;
		}

		SafeModeResult Write(SafeMode safeMode, int duplicateCode, Func<int> write)
		{
			int n;
			try
			{
				n = write();
			}
			catch (MongoSafeModeException)
			{
				if (safeMode != null && safeMode.Enabled)
					throw;
				return null;	// unacknowledged: the failure is not reported
			}
			return safeMode != null && safeMode.Enabled ? new SafeModeResult(new BsonDocument { { "n", n }, { "err", BsonNull.Value }, { "ok", 1 } }) : null;
		}

		BsonDocument Upsert(BsonDocument query, BsonDocument update)
		{
			BsonDocument doc = new BsonDocument("_id", ObjectId.GenerateNewId());
			foreach (BsonElement el in query)
			{
				if (!el.Name.StartsWith("$") && !(el.Value is BsonDocument && Matcher.IsOperatorDocument(el.Value.AsBsonDocument)) && !(el.Value is BsonRegularExpression))
					doc.Set(el.Name, el.Value);
			}
			Matcher.ApplyUpdate(doc, update);
			CheckUnique(doc, null);
			return doc;
		}

		void CheckUnique(BsonDocument doc, BsonDocument replacing)
		{
			foreach (IndexInfo index in indexes)
			{
				if (!index.IsUnique && index.Name != "_id_")
					continue;
				BsonValue key = index.KeyOf(doc);
				foreach (BsonDocument other in documents)
				{
					if (!ReferenceEquals(other, replacing) && index.KeyOf(other).Equals(key))
						throw DuplicateKey(replacing == null ? 11000 : 11001, index);
				}
			}
		}

		MongoSafeModeException DuplicateKey(int code, IndexInfo index)
		{
			string msg = "E" + code + " duplicate key error index: " + Database.Name + "." + Name + ".$" + index.Name;
			return new MongoSafeModeException(msg, new SafeModeResult(new BsonDocument { { "err", msg }, { "code", code }, { "ok", 1 } }));
		}

		static string IndexName(BsonDocument key)
		{
			List<string> parts = new List<string>();
			foreach (BsonElement el in key)
				parts.Add(el.Name + "_" + el.Value.ToString());
			return string.Join("_", parts.ToArray());
		}
	}

	public class MongoCollection<TDefaultDocument> : MongoCollection where TDefaultDocument : BsonDocument
	{
		internal MongoCollection(MongoDatabase database, string name) : base(database, name)
		{
		}

		public MongoCursor<TDefaultDocument> Find(IMongoQuery query)
		{
			return new MongoCursor<TDefaultDocument>(this, query);
		}
	}

	/// <summary>
	/// A query not yet run: fields, sort, skip and limit are set first, and the query runs each time
	/// the cursor is enumerated. Count ignores skip and limit, Size honours them.
	/// </summary>
	public class MongoCursor<TDocument> : IEnumerable<TDocument> where TDocument : BsonDocument
	{
		readonly MongoCollection collection;
		readonly BsonDocument query;
		BsonDocument sort;
		string[] fields;

		/// <summary>
		/// The driver freezes a cursor once it has been enumerated and then rejects changes to
		/// fields, sort, skip and limit; this stub never freezes, so they can change between runs.
		/// </summary>
		public int Skip { get; set; }
		public int Limit { get; set; }

		internal MongoCursor(MongoCollection collection, IMongoQuery query)
		{
			this.collection = collection;
			this.query = query.ToBsonDocument();
		}

		public MongoCursor<TDocument> SetFields(params string[] fields)
		{
			this.fields = fields;
			return this;
		}

		public MongoCursor<TDocument> SetSortOrder(IMongoSortBy sortBy)
		{
			sort = sortBy.ToBsonDocument();
			return this;
		}

		public long Count()
		{
			return collection.Run(query, null, 0, 0, null).Count;
		}

		public long Size()
		{
			return collection.Run(query, null, Skip, Limit, null).Count;
		}

		public IEnumerator<TDocument> GetEnumerator()
		{
			foreach (BsonDocument doc in collection.Run(query, sort, Skip, Limit, fields))
				yield return (TDocument)doc;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class IndexInfo
	{
		public IndexKeysDocument Key { get; private set; }
		public string Name { get; private set; }
		public bool IsUnique { get; private set; }

		internal IndexInfo(IndexKeysDocument key, string name, bool unique)
		{
			Key = key;
			Name = name;
			IsUnique = unique;
		}

		/// <summary>The indexed values of a document; a missing field counts as null.</summary>
		internal BsonValue KeyOf(BsonDocument doc)
		{
			BsonArray values = new BsonArray();
			foreach (BsonElement el in Key)
				values.Add(Matcher.GetValue(doc, el.Name) ?? BsonNull.Value);
			return values;
		}
	}

	[Flags]
	public enum UpdateFlags
	{
		None = 0,
		Upsert = 1,
		Multi = 2
	}

	/// <summary>
	/// Only the on/off switch is kept; the driver's SafeMode also carries fsync, journal and
	/// write-concern settings.
	/// </summary>
	public class SafeMode
	{
		public static readonly SafeMode False = new SafeMode(false);
		public static readonly SafeMode True = new SafeMode(true);

		public bool Enabled { get; private set; }

		public SafeMode(bool enabled)
		{
			Enabled = enabled;
		}
	}

	public class MongoInsertOptions
	{
		public SafeMode SafeMode { get; set; }
	}

	public class MongoUpdateOptions
	{
		public UpdateFlags Flags { get; set; }
		public SafeMode SafeMode { get; set; }
	}

	public class CommandResult
	{
		public BsonDocument Response { get; private set; }

		public CommandResult(BsonDocument response)
		{
			Response = response;
		}

		public bool Ok
		{
			get { return Response.GetValue("ok", 0).ToBoolean(); }
		}

		public string ErrorMessage
		{
			get
			{
				BsonValue err = Response.GetValue("err", BsonNull.Value);
				if (err.IsBsonNull)
					err = Response.GetValue("errmsg", BsonNull.Value);
				return err.IsBsonNull ? null : err.ToString();
			}
		}
	}

	public class SafeModeResult : CommandResult
	{
		public SafeModeResult(BsonDocument response) : base(response)
		{
		}
	}

	public class FindAndModifyResult : CommandResult
	{
		public FindAndModifyResult(BsonDocument response) : base(response)
		{
		}

		public BsonDocument ModifiedDocument
		{
			get
			{
				BsonValue value = Response["value"];
				return value.IsBsonNull ? null : value.AsBsonDocument;
			}
		}
	}
}
