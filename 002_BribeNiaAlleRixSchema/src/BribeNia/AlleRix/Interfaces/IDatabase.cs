/*
 * Declares an empty marker interface that the schema's Database class implements.
 */
using ZenriNex;

namespace BribeNia.AlleRix.Interfaces
{
	public interface IDatabase
	{
	}
}
