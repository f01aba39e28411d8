using System;
using System.Windows.Forms;

using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// A workspace control holding an application's own schema (the generated code names it
	/// "Model"), so that Workspace.FindSchema finds it and stores resolve "Model.Schema".
	/// </summary>
	[Serializable]
	public class CustomSchema : Control, ISchemaSource
	{
		public Schema Schema;

		public void GetQueryResultSchema(out Schema schema, out string rootType)
		{
			schema = Schema;
			rootType = (Schema != null && Schema.Root != null) ? Schema.Root.Name : null;
		}
	}
}
