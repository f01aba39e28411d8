/*
 * Produces a data source from a single input data source node.
 */
namespace ZenriNex
{
	public interface IGenericDataService
	{
		IDataSource GetData(IDataSourceNode input);
	}
}
