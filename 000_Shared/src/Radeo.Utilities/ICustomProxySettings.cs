namespace Radeo.Utilities
{
	/// <summary>A proxy the user set by hand, used when proxy detection is off.</summary>
	public interface ICustomProxySettings
	{
		string ProxyServer { get; }
		string ProxyPort { get; }
		string ProxyUserName { get; }
		string ProxyPassword { get; }
	}
}
