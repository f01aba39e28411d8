/*
 * Lets a caller tell an implementer that its initialization is complete.
 */
namespace ZenriNex
{
	public interface ISupportsInitDone
	{
		void InitializationComplete();
	}
}
