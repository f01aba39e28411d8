/*
 * Holds a query engine host for this type's services, taken either directly or from an
 * application's host.
 */
using System.Reflection.Emit;
using System.Xml.Serialization;
using Radeo.Utilities;
using ZenriNex;
using BribeNia.DbFramework.Schema;
using BribeNia.DbFramework;

namespace BribeNia.DbFramework.Schema {
	[CeliumGenerated]
	public class FieldDefinitionWorkflowsStagesWaitForStagesTypeServices {
		private IQueryEngineHost host;

		/// <summary>
		/// Builds a new instance on every call; nothing is cached.
		/// </summary>
		public static FieldDefinitionWorkflowsStagesWaitForStagesTypeServices Instance( AppObjects app ) {
			return new FieldDefinitionWorkflowsStagesWaitForStagesTypeServices( app.Host );
		}

		public FieldDefinitionWorkflowsStagesWaitForStagesTypeServices( IQueryEngineHost host ) {
			this.host = host;
		}
	}
}
