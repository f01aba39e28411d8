/*
 * Returns a default node for a complex type and path, given existing data.
 */
namespace ZenriNex
{
	public interface INodePrepareService
	{
		IDataSourceNode GetDefault(Schema.ComplexType ctype, string path, IDataSourceNode existingData);
	}
}
