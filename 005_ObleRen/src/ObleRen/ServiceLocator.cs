using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ObleRen
{
	/// <summary>
	/// Property grid editor of a header's Service: it drops down the services (the named
	/// controls) of the edited header's window and brings the chosen one to the front. The
	/// property's value is left as it is.
	/// </summary>
	public class ServiceLocator : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			Control owner = context == null ? null : context.Instance as Control;
			if (edSvc == null || owner == null || owner.TopLevelControl == null)
				return value;
			ListBox list = new ListBox();
			foreach (Control c in owner.TopLevelControl.Controls)
				if (c != owner && c.Name != "")
					list.Items.Add(c.Name);
			list.Click += delegate { edSvc.CloseDropDown(); };
			edSvc.DropDownControl(list);
			if (list.SelectedItem != null)
				owner.TopLevelControl.Controls[(string)list.SelectedItem].BringToFront();
			return value;
		}
	}
}
