/*
 * Exposes a ChangeLogEntry event that subscribers can attach handlers to.
 */
namespace ZenriNex
{
	public interface ITransactionLog
	{
		event ChangeLogEntryHandler ChangeLogEntry;
	}
}
