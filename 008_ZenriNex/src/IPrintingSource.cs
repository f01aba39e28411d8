/*
 * Creates printing sessions and reports a UI name and whether printing is enabled.
 */
namespace ZenriNex
{
	public interface IPrintingSource
	{
		IPrintingSession NewSession();
		string UIName { get; }
		bool PrintingEnabled { get; }
	}
}
