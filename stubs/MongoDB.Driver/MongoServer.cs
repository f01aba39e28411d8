// Stands in for the legacy MongoDB C# driver's MongoServer, MongoServerSettings, MongoServerAddress and
// MongoDatabase (only the members 007 MongoDBAdapter calls). No MongoDB server runs here: a server
// address names an in-process store that lives as long as the process, shared by every MongoServer
// created for the same address.
using System;
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoDB.Driver
{
	public class MongoServerAddress
	{
		public string Host { get; private set; }
		public int Port { get; private set; }

		public MongoServerAddress(string host) : this(host, 27017)
		{
		}

		public MongoServerAddress(string host, int port)
		{
			Host = host;
			Port = port;
		}

		public override string ToString()
		{
			return Host + ":" + Port;
		}
	}

	public class MongoServerSettings
	{
		public MongoServerAddress Server { get; set; }

		public MongoServerSettings()
		{
			Server = new MongoServerAddress("localhost");
		}

		public override string ToString()
		{
			return "Server=" + Server;
		}
	}

	public class MongoServer
	{
		static readonly Dictionary<string, Dictionary<string, MongoDatabase>> stores = new Dictionary<string, Dictionary<string, MongoDatabase>>();
		readonly Dictionary<string, MongoDatabase> databases;

		public MongoServerSettings Settings { get; private set; }

		MongoServer(MongoServerSettings settings)
		{
			Settings = settings;
			lock (stores)
			{
				string key = settings.Server.ToString().ToLowerInvariant();
				if (!stores.TryGetValue(key, out databases))
				{
					databases = new Dictionary<string, MongoDatabase>();
					stores[key] = databases;
				}
			}
		}

		public static MongoServer Create()
		{
			return Create(new MongoServerSettings());
		}

		public static MongoServer Create(MongoServerSettings settings)
		{
			return new MongoServer(settings);
		}

		/// <summary>
		/// Takes a "mongodb://[user:password@]host[:port][,...][/database][?options]" URL; the first host is used.
		/// </summary>
		public static MongoServer Create(string connectionString)
		{
			const string scheme = "mongodb://";
			if (connectionString == null || !connectionString.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
				throw new FormatException("Invalid connection string '" + connectionString + "'.");
			string rest = connectionString.Substring(scheme.Length);
			int end = rest.IndexOfAny(new char[] { '/', '?' });
			if (end >= 0)
				rest = rest.Substring(0, end);
			int at = rest.LastIndexOf('@');
			if (at >= 0)
				rest = rest.Substring(at + 1);
			string host = rest.Split(',')[0];
			if (host == "")
				throw new FormatException("Invalid connection string '" + connectionString + "'.");
			int port = 27017;
			int colon = host.LastIndexOf(':');
			if (colon >= 0)
			{
				port = int.Parse(host.Substring(colon + 1));
				host = host.Substring(0, colon);
			}
			MongoServerSettings settings = new MongoServerSettings();
			settings.Server = new MongoServerAddress(host, port);
			return new MongoServer(settings);
		}

		public MongoDatabase this[string databaseName]
		{
			get { return GetDatabase(databaseName); }
		}

		public MongoDatabase GetDatabase(string databaseName)
		{
			lock (databases)
			{
				MongoDatabase db;
				if (!databases.TryGetValue(databaseName, out db))
				{
					db = new MongoDatabase(this, databaseName);
					databases[databaseName] = db;
				}
				return db;
			}
		}
	}

	public class MongoDatabase
	{
		readonly Dictionary<string, MongoCollection> collections = new Dictionary<string, MongoCollection>();

		public MongoServer Server { get; private set; }
		public string Name { get; private set; }

		internal MongoDatabase(MongoServer server, string name)
		{
			Server = server;
			Name = name;
		}

		public MongoCollection<TDefaultDocument> GetCollection<TDefaultDocument>(string collectionName) where TDefaultDocument : BsonDocument
		{
			lock (collections)
			{
				MongoCollection coll;
				if (!collections.TryGetValue(collectionName, out coll))
				{
					coll = new MongoCollection<TDefaultDocument>(this, collectionName);
					collections[collectionName] = coll;
				}
				// A name first got with one document type and later asked for with another makes
				// this cast throw InvalidCastException in this stub; the legacy driver instead
				// gives a separate collection for each document type.
				return (MongoCollection<TDefaultDocument>)coll;
			}
		}

		/// <summary>
		/// Runs a database command. The store knows the "aggregate" command ($match, $project, $group,
		/// $sort, $skip, $limit stages); any other command fails as an unknown command.
		/// </summary>
		public CommandResult RunCommand(IMongoCommand command)
		{
			BsonDocument cmd = command.ToBsonDocument();
			if (cmd.ElementCount > 0 && cmd.GetElement(0).Name == "aggregate")
			{
				MongoCollection coll = GetCollection<BsonDocument>(cmd[0].AsString);
				BsonArray result = Aggregation.Run(coll.Snapshot(), cmd["pipeline"].AsBsonArray);
				return new CommandResult(new BsonDocument { { "result", result }, { "ok", 1 } });
			}
			BsonDocument response = new BsonDocument { { "errmsg", "no such cmd: " + (cmd.ElementCount > 0 ? cmd.GetElement(0).Name : "") }, { "code", 59 }, { "ok", 0 } };
			throw new MongoCommandException(response["errmsg"].AsString, new CommandResult(response));
		}
	}
}
