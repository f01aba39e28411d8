/*
 * Holds the query host and schema URI an application repository is set up with, and builds its
 * Queries object from that host.
 */
using ZenriNex;

namespace BribeNia.DbFramework
{
	[CeliumGenerated]
	public class AppObjects : IApplicationRepository
	{
		private IQueryEngineHost host;
		private string userTypeSchemaURI;
		public Queries Queries;



		/// <summary>
		/// Must run before Queries, Host or UserTypeSchemaURI are read, since until then all three
		/// are null.
		/// </summary>
		public void InitializeRepository(IQueryEngineHost host, string uri)
		{
			this.host = host;
			Queries = new Queries(host);
			userTypeSchemaURI = uri;
		}

		public string UserTypeSchemaURI
		{
			get { return userTypeSchemaURI; }
		}

		public IQueryEngineHost Host
		{
			get { return host; }
		}


	}
}
