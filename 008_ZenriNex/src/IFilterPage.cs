/*
 * Exposes a page's filter definitions as an array that can be read or replaced.
 */
namespace ZenriNex
{
	public interface IFilterPage
	{
		FilterDef[] Filters { get;set;}
	}
}
