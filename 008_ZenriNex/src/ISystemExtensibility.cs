namespace ZenriNex
{
	/// <summary>
	/// The host's agent that installs, updates and removes the settings plugins extend it with.
	/// </summary>
	public interface ISystemExtensibility : ICeliumExtensible
	{
	}
}
