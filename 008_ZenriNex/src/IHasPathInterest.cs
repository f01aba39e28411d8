/*
 * Lets a caller hand an implementer a worksheet path; the property is write-only.
 */
using ZenriNex;

namespace ZenriNex
{
	public interface IHasPathInterest
	{
		string WorksheetPath { set; }
	}
}
