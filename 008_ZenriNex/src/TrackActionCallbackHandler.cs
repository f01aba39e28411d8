/*
 * Callback that receives the title of an action as a string.
 */
namespace ZenriNex
{
	public delegate void TrackActionCallbackHandler(string actionTitle);
}
