// Stands in for the legacy MongoDB C# driver's wrapper documents (QueryDocument, UpdateDocument,
// CommandDocument, IndexKeysDocument), the interfaces its collection methods take, and its exceptions
// (MongoException, MongoConnectionException, MongoQueryException, MongoCommandException,
// MongoSafeModeException), as 007 MongoDBAdapter uses them.
using System;
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
	public interface IMongoQuery : IConvertibleToBsonDocument { }
	public interface IMongoUpdate : IConvertibleToBsonDocument { }
	public interface IMongoSortBy : IConvertibleToBsonDocument { }
	public interface IMongoIndexKeys : IConvertibleToBsonDocument { }
	public interface IMongoIndexOptions : IConvertibleToBsonDocument { }
	public interface IMongoCommand : IConvertibleToBsonDocument { }

	public class QueryDocument : BsonDocument, IMongoQuery
	{
		public QueryDocument()
		{
		}

		public QueryDocument(bool allowDuplicateNames) : base(allowDuplicateNames)
		{
		}
	}

	public class UpdateDocument : BsonDocument, IMongoUpdate
	{
		public UpdateDocument(string name, BsonValue value) : base(name, value)
		{
		}
	}

	public class CommandDocument : BsonDocument, IMongoCommand
	{
	}

	public class IndexKeysDocument : BsonDocument, IMongoIndexKeys
	{
		public IndexKeysDocument(string name, BsonValue value) : base(name, value)
		{
		}

		public IndexKeysDocument(IEnumerable<BsonElement> elements) : base(elements)
		{
		}
	}

	public class MongoException : Exception
	{
		public MongoException(string message) : base(message)
		{
		}
	}

	public class MongoConnectionException : MongoException
	{
		public MongoConnectionException(string message) : base(message)
		{
		}
	}

	public class MongoQueryException : MongoException
	{
		public BsonDocument QueryResult { get; private set; }

		public MongoQueryException(string message, BsonDocument queryResult) : base(message)
		{
			QueryResult = queryResult;
		}
	}

	public class MongoCommandException : MongoException
	{
		public CommandResult CommandResult { get; private set; }

		public MongoCommandException(string message, CommandResult commandResult) : base(message)
		{
			CommandResult = commandResult;
		}
	}

	public class MongoSafeModeException : MongoCommandException
	{
		public MongoSafeModeException(string message, SafeModeResult result) : base(message, result)
		{
		}
	}
}
