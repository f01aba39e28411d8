/*
 * External data source that is set up with the host and a complex type. It is then queried,
 * updated, inserted into and deleted from by compiled path, with each change returning an
 * ActionReturn.
 */
namespace ZenriNex
{
	public interface ICelExternalDataSource
	{	
		void InitializeDataSource(IQueryEngineHost host, Schema.ComplexType ctype);
		IDataSource Query(CPathExpression path, QuerySource.QueryRequestDetails qrd);
		ActionReturn Update(CPathExpression path, IDataSourceNode node, UpdateDetails ud);
		ActionReturn Insert(CPathExpression path, IDataSourceNode node, UpdateDetails ud);
		ActionReturn Delete(CPathExpression path, UpdateDetails ud);
	}
}
