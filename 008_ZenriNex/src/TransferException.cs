using System;
using calrora;

namespace ZenriNex
{
    /// <summary>
    /// Summary description for TransferException.
    /// </summary>
    public class TransferException :  Exception
    {
        /// <summary>
        /// Always uses the same message; the cause is kept as InnerException.
        /// </summary>
        public TransferException(Exception ex) : base("The transfer failed", ex )
        {
        }

    }
}
