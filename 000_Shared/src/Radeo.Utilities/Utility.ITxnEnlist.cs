namespace Radeo.Utilities
{
	public static partial class Utility
	{
		/// <summary>A party to a transaction: its work is committed or rolled back with it.</summary>
		public interface ITxnEnlist
		{
			void Prepare();
			void Commit();
			void Abort();
			void CommitAndContinue();
			void AbortAndContinue();
		}
	}
}
