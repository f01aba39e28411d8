/*
 * Option flags passed to insert and update actions; Synchronizer turns PerformValidation off. Deep
 * returns a new instance on each read, with IsDeep true and every other flag at its default.
 */
namespace ZenriNex
{
	public class UpdateDetails
	{
		public bool IsDeep = false;
		public IDataSourceSequence DeleteFilter;
		public bool RecreateIDs = false;
		public bool Merge = false;
		public bool FireEvents = true;
        public bool DeletingBecauseOfMove = false;
        public bool DeleteSingleOnly = false;
		public bool PerformValidation = true;

		public static UpdateDetails Deep
		{
			get
			{
				UpdateDetails ud = new UpdateDetails ();
				ud.IsDeep = true;
				return ud;
			}
		}
	}
}
