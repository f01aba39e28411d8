/*
 * Plain settings object holding per-operation permission switches, all allowed by default, plus an
 * ownership restriction that defaults to None.
 */
using Radeo.Utilities;
using static Radeo.Utilities.Utility;

namespace ZenriNex
{
	/// <summary>
	/// Summary description for AccessFlags.
	/// </summary>
	public class AccessFlags
	{
		public enum OwnershipRestrictions{None=0, OwnerOnly=1, RecentlyCreatedOwnerOnly=2};
		public bool Allow=true;
		public bool View=true;
		public bool Edit=true;
		public bool Create=true;
		public bool Delete=true;

		public bool WorkflowExclusion=true;

		public OwnershipRestrictions OwnershipRestriction=OwnershipRestrictions.None;
	}
}
