/*
 * Pairs a complex type name with the name of its key field.
 */
namespace ZenriNex
{
	public interface IComplexTypeKeyField
	{
		string ComplexTypeName				{ get; }
		string KeyField						{ get; }
	}
}
