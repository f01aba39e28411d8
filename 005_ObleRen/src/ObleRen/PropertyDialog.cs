using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObleRen
{
	/// <summary>
	/// A dialog that edits one object in a PropertyEditor, with OK and Cancel buttons. The object
	/// is edited in place; callers read it back when the dialog returns OK.
	/// </summary>
	public class PropertyDialog : System.Windows.Forms.Form
	{
		protected PropertyEditor Props;
		protected Panel ButtonPanel;

		public PropertyDialog()
		{
			Props = new PropertyEditor();
			Props.Dock = DockStyle.Fill;

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			okButton.SetBounds(244, 8, 80, 28);

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancelButton.SetBounds(332, 8, 80, 28);

			ButtonPanel = new Panel();
			ButtonPanel.Dock = DockStyle.Bottom;
			ButtonPanel.Height = 44;
			ButtonPanel.Controls.Add(okButton);
			ButtonPanel.Controls.Add(cancelButton);

			ClientSize = new Size(420, 460);
			Controls.Add(Props);
			Controls.Add(ButtonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// parent is the property editor the dialog was opened from, or null.
		/// </summary>
		protected void Edit(Workspace space, IPropertyEditor parent, object obj)
		{
			Props.ParentPropertyEditor = parent;
			Props.Init(space.PicLookup, space);
			Props.SelectedObject = obj;
		}
	}
}
