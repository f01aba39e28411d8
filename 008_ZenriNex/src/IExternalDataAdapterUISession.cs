/*
 * Builds config pages for an adapter config and writes control values back into it.
 */
namespace ZenriNex
{
	public interface IExternalDataAdapterUISession
	{
		ConfigPage[] GetConfigControls(object config);
		bool HasFilterPage { get; }
		void TransferControlsToConfig(object config);
	}
}
