/*
 * Holds the query engine host, a Queries object built on it and a schema URI, all set together by
 * InitializeRepository.
 */
using ZenriNex;

namespace BribeNia.AlleRix
{
	[CeliumGenerated]
	public class AppObjects : ZenriNex.IApplicationRepository
	{
		private IQueryEngineHost host;
		private string userTypeSchemaURI;
		public Queries Queries;

		public void InitializeRepository(IQueryEngineHost host, string uri)
		{
			this.host = host;
			this.Queries = new Queries(host);
			this.userTypeSchemaURI = uri;
		}

		public string UserTypeSchemaURI
		{
			get{return userTypeSchemaURI;}
		}

		public IQueryEngineHost Host
		{
			get{return host;}
		}
	}
}
