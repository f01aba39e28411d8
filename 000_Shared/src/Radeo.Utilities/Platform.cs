using System;
using System.Collections.Generic;
using System.Threading;

namespace Radeo.Utilities
{
	/// <summary>How and where the process runs, and the caches it shares between sessions.</summary>
	public class Platform
	{
		public static readonly Platform Instance = new Platform();

		/// <summary>True while serving web requests rather than a desktop window.</summary>
		public bool RunningInServer;
		/// <summary>True when hosted in ASP.NET.</summary>
		public bool IsAsp;
		/// <summary>The application root folder when hosted in ASP.NET.</summary>
		public string AspRootFolder;
		/// <summary>The host name (and port and path) the web server is reached at; the server sets it when it starts.</summary>
		public string WebServer = "localhost";
		public LoggingSettings Logging = new LoggingSettings();
		/// <summary>Query results shared by all sessions, guarded by GlobalCacheLock.</summary>
		public Dictionary<string, CacheItem> GlobalCache = new Dictionary<string, CacheItem>();
		public ReaderWriterLock GlobalCacheLock = new ReaderWriterLock();
		/// <summary>Scheduled jobs now running, by job name.</summary>
		public Dictionary<string, object> RunningJobs = new Dictionary<string, object>();

		public class LoggingSettings
		{
			public bool DatabaseReads;
		}
	}
}
