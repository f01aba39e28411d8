using System;
using System.Reflection;
using System.Windows.Forms.Design;
using calrora;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Edits a schema held by a member (its URI, complex types and their fields) in a property
	/// editor. A member with no schema yet gets a new, empty one.
	/// </summary>
	public class SchemaDesigner : PropertyDialog
	{
		Schema schema;

		public SchemaDesigner(Workspace space, IWindowsFormsEditorService serv, object val, MemberInfo mem, ImageLookup images, PropertyEditor grid)
		{
			Text = "Schema - " + mem.Name;
			schema = val as Schema;
			if (schema == null)
				schema = new Schema();
			Edit(space, grid, schema);
		}

		public object SelectedObject
		{
			get { return schema; }
		}
	}
}
