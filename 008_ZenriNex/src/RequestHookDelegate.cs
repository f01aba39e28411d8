namespace ZenriNex
{
	/// <summary>
	/// Implemented by external hooks used to monitor or synthesize HTTP requests, events occur before webserver acts on request
	/// </summary>
	public delegate void RequestHookDelegate(object sender, RequestHookEventArgs args);
}
