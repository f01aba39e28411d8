/*
 * Returns the selected columns for a complex type at a given path.
 */
namespace ZenriNex
{
	public interface IFieldLayoutService
	{
		SelectedColumn[] GetFieldLayout(Schema.ComplexType ctype, string path);
	}
}
