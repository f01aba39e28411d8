/*
 * Delegate that is handed a list of message batches when invoked.
 */
using System.Collections.Generic;

namespace ZenriNex
{
	public delegate void TransactionCompleteDel(List<MessageBatch> messages);
}
