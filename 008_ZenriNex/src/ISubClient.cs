/*
 * Receives one update for a sequence: change type, path, compiled path and value.
 */
using ZenriNex;
using static ZenriNex.Schema;

namespace ZenriNex
{
	public interface ISubClient
	{
		void SendUpdate(object sequence, ChangeType changeType, string path, CPathExpression compiledPath, object val);
	}
}
