/*
 * Sends byte data under a title and suggested filename, with settings of a declared type. The
 * settings are edited against an owner window.
 */
using System.Windows.Forms;
using calrora;

namespace ZenriNex
{
	public interface ISendTarget
	{			
		void Send(IQueryEngineHost host, string title, byte[] data, string suggestedFilename, object settings);

		System.Type GetSendTargetSettingsType();
		object EditSendTargetSettings(IWin32Window owner, object config, out bool changed);
	}
}
