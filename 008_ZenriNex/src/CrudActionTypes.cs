/*
 * The three record change kinds: insert, update and delete, numbered 0 to 2.
 */
namespace ZenriNex
{
	public enum CrudActionTypes
	{
		Insert = 0,
		Update = 1,
		Delete = 2
	}
}
