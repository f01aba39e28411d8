using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// Edits an ActionConfig (the action to run and its input Xml). Below the properties it lists
	/// the fields of the input the member's ActionSink method describes, given its tag.
	/// </summary>
	public class ActionSourceSelector : PropertyDialog
	{
		ActionConfig config;

		public ActionSourceSelector(Workspace space, IWindowsFormsEditorService serv, object val, PropertyEditor grid,
			string methodName, object tag, object instance)
		{
			Text = "Action";
			config = val as ActionConfig;
			if (config == null)
				config = new ActionConfig();

			ListBox inputFields = new ListBox();
			inputFields.Dock = DockStyle.Bottom;
			inputFields.Height = 120;
			Controls.Add(inputFields);
			inputFields.BringToFront();
			Props.BringToFront();

			MethodInfo method = (instance == null || methodName == null) ? null : instance.GetType().GetMethod(methodName);
			Schema.ComplexType input = method == null ? null : method.Invoke(instance, new object[] { tag }) as Schema.ComplexType;
			if (input != null)
			{
				foreach (Schema.ElementField field in input.GetSortedFields())
					inputFields.Items.Add(field.Name);
			}
			Edit(space, grid, config);
		}

		public object SelectedDataSource
		{
			get { return config; }
		}
	}
}
