using ZenriNex;
using System.Xml.Serialization;
using System.IO;
using System.Workflow.ComponentModel;

using Radeo.Utilities;

/***************************************************
* File: ApplicationServerAdvancedTypeServices.cs
* Note: Do not modify this code. This code is
* generated and overwritten.
***************************************************/

namespace BribeNia.DbFramework.Schema
{
	/// <summary>
	/// Holds only the host it was given. Instance builds a new object on every call.
	/// </summary>
	[CeliumGeneratedAttribute()]
	public class ApplicationServerAdvancedTypeServices
	{
		IQueryEngineHost host;
		public static ApplicationServerAdvancedTypeServices Instance(AppObjects app)
		{	return new ApplicationServerAdvancedTypeServices(app.Host);	}
		
		public ApplicationServerAdvancedTypeServices(IQueryEngineHost host)
		{
			this.host = host;
		}
	}
}
