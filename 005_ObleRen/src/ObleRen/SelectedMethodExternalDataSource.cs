/*
 * Exposes the cached code module instance for Namespace and TypeName through IServiceProvider.
 */
using System;

using AppSharp.XAML;


namespace ObleRen
{
	[Serializable]
	public class SelectedMethodExternalDataSource : SelectedMethod, System.IServiceProvider
	{
		public SelectedMethodExternalDataSource()
		{
			Type = SelectedMethod.MethodType.ExternalDataSource;
		}

		public bool HasWarnings;

		#region IServiceProvider Members

		object IServiceProvider.GetService(Type serviceType)
		{
			ZenriNex.IApplicationRepository rep = null;
			// The requested service type is not consulted; every call does the same GetTypeCache
			// lookup.
			return Owner.GetTypeCache(Namespace, TypeName, out rep);
		}

		#endregion
	}
}
