using System;
using System.Net;

namespace Radeo.Utilities
{
	/// <summary>Opens web requests through the system proxy or one the user set.</summary>
	public class Proxy
	{
		/// <summary>
		/// A request for the url. With proxy detection the system proxy is used; otherwise the
		/// custom proxy, when it names a server (and port), with its credentials when given.
		/// </summary>
		public static WebRequest OpenWeb(string url, bool proxyDetect, ICustomProxySettings settings)
		{
			WebRequest request = WebRequest.Create(url);
			if (proxyDetect)
			{
				request.Proxy = WebRequest.GetSystemWebProxy();
				request.Proxy.Credentials = CredentialCache.DefaultCredentials;
			}
			else if (settings != null && !string.IsNullOrEmpty(settings.ProxyServer))
			{
				string address = settings.ProxyServer;
				if (!string.IsNullOrEmpty(settings.ProxyPort))
					address += ":" + settings.ProxyPort;
				WebProxy proxy = new WebProxy(address, true);
				if (!string.IsNullOrEmpty(settings.ProxyUserName))
					proxy.Credentials = new NetworkCredential(settings.ProxyUserName, settings.ProxyPassword);
				request.Proxy = proxy;
			}
			else
				request.Proxy = null;
			return request;
		}
	}
}
