// Stands in for the legacy MongoDB C# driver's builders in MongoDB.Driver.Builders (Query/QueryComplete,
// SortBy/SortByBuilder, Update/UpdateBuilder, IndexKeysBuilder, IndexOptions/IndexOptionsBuilder), only
// the members 007 MongoDBAdapter calls. Each builds the query/update document a server would get.
using System;
using MongoDB.Bson;

namespace MongoDB.Driver.Builders
{
	public abstract class BuilderBase : IConvertibleToBsonDocument
	{
		protected readonly BsonDocument document = new BsonDocument();

		public BsonDocument ToBsonDocument()
		{
			return document;
		}

		public string ToJson()
		{
			return document.ToJson();
		}

		public override string ToString()
		{
			return ToJson();
		}
	}

	public class QueryComplete : BuilderBase, IMongoQuery
	{
		internal QueryComplete(BsonDocument query)
		{
			document.AddRange(query);
		}
	}

	public static class Query
	{
		public static QueryComplete EQ(string name, BsonValue value)
		{
			return new QueryComplete(new BsonDocument(name, value));
		}

		public static QueryComplete NE(string name, BsonValue value)
		{
			return Op(name, "$ne", value);
		}

		public static QueryComplete LT(string name, BsonValue value)
		{
			return Op(name, "$lt", value);
		}

		public static QueryComplete LTE(string name, BsonValue value)
		{
			return Op(name, "$lte", value);
		}

		public static QueryComplete GT(string name, BsonValue value)
		{
			return Op(name, "$gt", value);
		}

		public static QueryComplete GTE(string name, BsonValue value)
		{
			return Op(name, "$gte", value);
		}

		public static QueryComplete Exists(string name, bool exists)
		{
			return Op(name, "$exists", exists);
		}

		public static QueryComplete Matches(string name, BsonRegularExpression regex)
		{
			return new QueryComplete(new BsonDocument(name, regex));
		}

		public static QueryComplete Near(string name, double x, double y)
		{
			return Op(name, "$near", new BsonArray { x, y });
		}

		public static QueryComplete WithinRectangle(string name, double lowerLeftX, double lowerLeftY, double upperRightX, double upperRightY)
		{
			BsonArray box = new BsonArray { new BsonArray { lowerLeftX, lowerLeftY }, new BsonArray { upperRightX, upperRightY } };
			return Op(name, "$within", new BsonDocument("$box", box));
		}

		/// <summary>
		/// Two or more queries are always wrapped in $and here, while the legacy driver's And
		/// merges clauses on different fields into one document ({a: 1, b: 2}) and turns to $and
		/// only when a field repeats; both forms match the same documents.
		/// </summary>
		public static QueryComplete And(params QueryComplete[] queries)
		{
			if (queries.Length == 1)
				return queries[0];
			return queries.Length == 0 ? new QueryComplete(new BsonDocument()) : Combine("$and", queries);
		}

		public static QueryComplete Or(params QueryComplete[] queries)
		{
			return Combine("$or", queries);
		}

		public static QueryComplete Nor(params QueryComplete[] queries)
		{
			return Combine("$nor", queries);
		}

		static QueryComplete Op(string name, string op, BsonValue value)
		{
			return new QueryComplete(new BsonDocument(name, new BsonDocument(op, value)));
		}

		static QueryComplete Combine(string op, QueryComplete[] queries)
		{
			BsonArray clauses = new BsonArray();
			foreach (QueryComplete q in queries)
				clauses.Add(q.ToBsonDocument());
			return new QueryComplete(new BsonDocument(op, clauses));
		}
	}

	public class SortByBuilder : BuilderBase, IMongoSortBy
	{
		public SortByBuilder Ascending(params string[] keys)
		{
			foreach (string key in keys)
				document.Set(key, 1);
			return this;
		}

		public SortByBuilder Descending(params string[] keys)
		{
			foreach (string key in keys)
				document.Set(key, -1);
			return this;
		}
	}

	public static class SortBy
	{
		public static SortByBuilder Descending(params string[] keys)
		{
			return new SortByBuilder().Descending(keys);
		}
	}

	public class UpdateBuilder : BuilderBase, IMongoUpdate
	{
		public UpdateBuilder Inc(string name, int value)
		{
			BsonValue inc;
			if (!document.TryGetValue("$inc", out inc))
			{
				inc = new BsonDocument();
				document.Add("$inc", inc);
			}
			inc.AsBsonDocument.Set(name, value);
			return this;
		}
	}

	public static class Update
	{
		public static UpdateBuilder Inc(string name, int value)
		{
			return new UpdateBuilder().Inc(name, value);
		}
	}

	public class IndexKeysBuilder : BuilderBase, IMongoIndexKeys
	{
		public IndexKeysBuilder Ascending(params string[] names)
		{
			foreach (string name in names)
				document.Set(name, 1);
			return this;
		}

		public IndexKeysBuilder Descending(params string[] names)
		{
			foreach (string name in names)
				document.Set(name, -1);
			return this;
		}

		public IndexKeysBuilder GeoSpatial(string name)
		{
			document.Set(name, "2d");
			return this;
		}
	}

	public class IndexOptionsBuilder : BuilderBase, IMongoIndexOptions
	{
		public IndexOptionsBuilder SetUnique(bool value)
		{
			document.Set("unique", value);
			return this;
		}

		public IndexOptionsBuilder SetBackground(bool value)
		{
			document.Set("background", value);
			return this;
		}

		public IndexOptionsBuilder SetDropDups(bool value)
		{
			document.Set("dropDups", value);
			return this;
		}

		public IndexOptionsBuilder SetName(string value)
		{
			document.Set("name", value);
			return this;
		}
	}

	public static class IndexOptions
	{
		public static IndexOptionsBuilder SetUnique(bool value)
		{
			return new IndexOptionsBuilder().SetUnique(value);
		}
	}
}
