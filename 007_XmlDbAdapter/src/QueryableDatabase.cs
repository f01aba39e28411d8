/*
 * Holds a DbAdapter reference, a schema and a prefix constant; construction leaves both fields
 * null.
 */
using System.Data.SqlServerCe;

using ZenriNex;
using Radeo;
using calrora;

namespace XmlDbAdapter{
	public class QueryableDatabase{

		
		internal const string masterSchemaPrefix = "master";
		internal DbAdapter adapter;
		private ZenriNex.Schema actionSchema;
		
		public QueryableDatabase(){
			
		}
		

	}
}
