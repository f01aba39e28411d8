/*
 * Typed pops over IndexableStackBase that unwrap a one-item sequence into its node.
 */
using System;

namespace ZenriNex
{
    public class IndexableStack: IndexableStackBase
	{
		/// <summary>
		/// An empty sequence is popped and then throws. A sequence of two or more items stays on
		/// the stack and throws.
		/// </summary>
		public IDataSourceNode PopNode()
		{
			object retVal = null;
			if (this.Peek() is IDataSourceSequence)
			{
				if (((IDataSourceSequence)this.Peek()).Count == 0)
				{
					retVal = null;
					this.Pop();
				}
				else if (((IDataSourceSequence)this.Peek()).Count == 1)
					retVal = ((IDataSourceSequence)this.Pop()).ItemAt(1);
			}
			else
				retVal = this.Pop();
            if (retVal == null || !(retVal is IDataSourceNode)) throw new ApplicationException("Expected node");
			return retVal as IDataSourceNode;
		}
        /// <summary>
        /// The item is popped even when the call then throws.
        /// </summary>
        public IDataSourceSequence PopSequence()
        {
            object retVal = this.Pop();
            if(retVal is IDataSourceSequence) return retVal as IDataSourceSequence;

            throw new ApplicationException("Expected sequence");
        }
	}
}
