/*
 * Wraps a WinForms check box as an edit control for a boolean field. Init gives the host's field
 * caption to the box, and the host is told when the user toggles it. Setting Value from code
 * changes the check state under the codeChange flag, so no dirty notice goes back to the host. The
 * Dirty flag picks a bold or regular font from the host.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calrora;

namespace ControlLib
{
	public class CheckBoxCtl : System.Windows.Forms.UserControl, ZenriNex.IEditControl, calrora.IControlWithValue
	{
		private System.Windows.Forms.CheckBox checkbox;
		System.ComponentModel.Container components;
		private bool dirty = false;
		ZenriNex.IEditControlHost host;
		string field;

		public CheckBoxCtl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.checkbox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkbox
			// 
			this.checkbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.checkbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkbox.Location = new System.Drawing.Point(4, 0);
			this.checkbox.Name = "checkbox";
			this.checkbox.Size = new System.Drawing.Size(142, 24);
			this.checkbox.TabIndex = 0;
			this.checkbox.Text = "[checkbox]";
			this.checkbox.CheckedChanged += new System.EventHandler(this.checkbox_CheckedChanged);
			// 
			// CheckBoxCtl
			// 
			this.Controls.Add(this.checkbox);
			this.Name = "CheckBoxCtl";
			this.Size = new System.Drawing.Size(146, 24);
			this.ResumeLayout(false);

		}

		#region IEditControl Members

		[AppSharp.XAML.PropertyNonSerialized] 
		public bool Dirty
		{
			get
			{
				return dirty;
			}
			// Until Init sets host, only the flag changes and the font stays as it is.
			set
			{
				dirty = value;
				if (host != null)
					checkbox.Font = (dirty ? host.BoldFont : host.RegularFont);
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] 
		public Type DataType
		{
			get
			{
				return typeof(bool);
			}
		}

		public void Init(string fieldID, ZenriNex.Schema.ElementField field, calrora.ImageLookup picLookup, ZenriNex.IEditControlHost host)
		{
			this.field = fieldID;
			this.host = host;

			checkbox.Text = host.GetFieldCaption(fieldID);
		}

		#endregion

		/// <summary>
		/// True only while the Value setter changes Checked, so the handler can tell changes made
		/// in code from user clicks.
		/// </summary>
		bool codeChange;
	
		/// <summary>
		/// Init must have run first, because host is used here without a null check.
		/// </summary>
		private void checkbox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (codeChange)
				return;
			
			Dirty = true;
			host.DirtyChanged(field, dirty);
		}

		#region IEditControl Members

		[AppSharp.XAML.PropertyNonSerialized] 
		public string Path
		{
			set
			{
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] 
		public System.Data.DataRow ParentContextRow
		{
			set
			{
			}
		}
		#endregion

		#region IControlWithValue Members

		[AppSharp.XAML.PropertyNonSerialized] 
		public object Value
		{
			get
			{
				return checkbox.Checked;
			}
			set
			{
				try
				{
					// The flag is reset in finally, so it is cleared even when a non-bool value
					// throws. Null unchecks the box, and a boxed true checks it.
					codeChange = true;
					if (value == null)
					{
						checkbox.Checked = false;
						return;
					}
					if (!(value is bool))
						throw new InvalidCastException();
					checkbox.Checked = (bool)value;
				}
				finally
				{
					codeChange = false;
				}
			}
		}

		[AppSharp.XAML.PropertyNonSerialized] 
		public bool Enabled
		{
			get
			{
				return checkbox.Enabled;
			}
			set
			{
				checkbox.Enabled = value;
			}
		}
		#endregion

		#region IEditControl Members


		/// <summary>
		/// Returns false, since Init already puts the field caption into the check box's own text.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized] 
		public bool DisplayCaption
		{
			get
			{
				return false;
			}
		}

		#endregion
	}
}
