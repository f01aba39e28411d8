/*
 * Holds three public boolean flags, each false until set by callers.
 */
namespace ZenriNex
{
    public class TransactionState
    {
        public bool Validate;
        public bool Execute;
        public bool Lock;
    }
}
