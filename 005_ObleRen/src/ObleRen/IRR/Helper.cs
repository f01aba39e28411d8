/*
 * Defines three small immutable holders: a generic pair, a dated decimal cash amount, and a
 * generic value tagged with a kind; each sets its readonly fields once in its constructor.
 */
using System;

namespace ObleRen.IRR
{
    public struct Pair<T, Z>
    {
        public readonly T First;
        public readonly Z Second;

        public Pair(T first, Z second)
        {
            this.First = first;
            this.Second = second;
        }
    }

    public class CashFlow
    {
        public readonly decimal Amount;
        public readonly DateTime Date;

        public CashFlow(decimal amount, DateTime date)
        {
            this.Amount = amount;
            this.Date = date;
        }
    }

    /// <summary>
    /// Being a struct, default(AlgorithmResult) leaves Kind and Value at their type defaults.
    /// </summary>
    public struct AlgorithmResult<TKindOfResult, TValue>
    {
        public readonly TKindOfResult Kind;
        public readonly TValue Value;

        public AlgorithmResult(TKindOfResult kind, TValue value)
        {
            this.Kind = kind;
            this.Value = value;
        }
    }
}
