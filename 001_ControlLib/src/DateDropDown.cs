/*
 * A date editor built from a checkbox and a date picker, where an unchecked box stands for no
 * date: the picker then holds Utility.NullDate and is disabled. Edits reach the host, given
 * through Init, by field ID from the picker's change handler. Two flags stop changes made from
 * code from being reported as edits or looping back between the two controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using calrora;
using ZenriNex;
using static ZenriNex.Schema;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using AppSharp.XAML;


namespace ControlLib
{
	/// <summary>
	///  A Calendar User Control
	/// </summary>
	[Serializable]
	public class DateDropDown : System.Windows.Forms.UserControl, IEditControl, IControlWithValue
	{
		private System.Windows.Forms.DateTimePicker dateTimePicker;
		private System.Windows.Forms.CheckBox noneButton;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private IEditControlHost host;
		private string fieldID;

		public DateDropDown()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.noneButton = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dateTimePicker.Enabled = false;
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker.Location = new System.Drawing.Point(21, 0);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(122, 22);
			this.dateTimePicker.TabIndex = 0;
			this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
			// 
			// noneButton
			// 
			this.noneButton.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left);
			this.noneButton.Checked = true;
			this.noneButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.noneButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.noneButton.Location = new System.Drawing.Point(4, 2);
			this.noneButton.Name = "noneButton";
			this.noneButton.Size = new System.Drawing.Size(17, 20);
			this.noneButton.TabIndex = 1;
			this.noneButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.noneButton_MouseUp);
			this.noneButton.CheckedChanged += new System.EventHandler(this.noneButton_CheckedChanged);
			// 
			// DateDropDown
			// 
			this.Controls.Add(this.noneButton);
			this.Controls.Add(this.dateTimePicker);
			this.Name = "DateDropDown";
			this.Size = new System.Drawing.Size(144, 24);
			this.ResumeLayout(false);
		}
		#endregion

		[PropertyNonSerialized]
		public bool Dirty
		{
			get{return dirty; }
			set{ dirty = value; }
		}

		[PropertyNonSerialized]
		public Type DataType
		{
			get{ return typeof(DateTime); }
		}

		public void Init(
					string fieldID,
					ElementField field,
					ImageLookup picLookup, 
					IEditControlHost host)
		{
			this.host = host;
			this.fieldID = fieldID;
		}
	
		/// <summary>
		/// Set only while Value is being assigned, so values loaded from code are not reported to
		/// the host as edits.
		/// </summary>
		bool ignoreDirty = false;

		/// <summary>
		/// Keeps the checkbox and picker in step with the date: NullDate unchecks the box and
		/// disables the picker, and any other date checks the box and enables the picker.
		/// </summary>
		private void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			
			if(!ignoreDirty && host != null)
				host.DirtyChanged(fieldID, true);

			if(dateTimePicker.Value == Utility.NullDate)
			{
				dateTimePicker.Enabled = false;
				// While codeSettingCheck is set, noneButton_CheckedChanged returns at once, so
				// this change to the check does not write a new date back into the picker.
				codeSettingCheck = true;
				noneButton.Checked = false;
				codeSettingCheck = false;
			}
			else
			{
				dateTimePicker.Enabled = true;
				codeSettingCheck = true;
				noneButton.Checked = true;
				codeSettingCheck = false;
			}
		}

		bool dirty;
		bool codeSettingCheck = false;

		private void noneButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(codeSettingCheck)
				return;

			// Unchecking clears the date to NullDate, and checking starts from the current time.
			// The ValueChanged that follows then sets the picker's enabled state and reports the
			// edit.
			if(!noneButton.Checked)
				dateTimePicker.Value = Radeo.Utilities.Utility.NullDate;
			else
				dateTimePicker.Value = DateTime.Now;
		}

		private void noneButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		[PropertyNonSerialized]
		public string Path
		{
			set{}
		}

		[PropertyNonSerialized]
		public DataRow ParentContextRow
		{
			set{}
		}

		[PropertyNonSerialized]
		public Object Value
		{
			get{ return dateTimePicker.Value; }
			set{
				ignoreDirty = true;

				if(value == null)
					dateTimePicker.Value = DateTime.Now;
				else
				try
				{
					DateTime dt = (DateTime)value;

					// MinValue, MaxValue and any date in year 9999 count as empty and are shown as
					// today, so 9999-12-31 becomes DateTime.Now.
					if(dt == System.DateTime.MaxValue || dt == System.DateTime.MinValue || dt.Year == 9999)
						dateTimePicker.Value = DateTime.Now;
					else 
                        dateTimePicker.Value = dt;
					
					// Called directly because assigning an unchanged value raises no ValueChanged,
					// yet the checkbox and enabled state must still match the date.
					dateTimePicker_ValueChanged(null, null);
				}
				catch
				{
					// Reached when value is not a DateTime, and the picker keeps its previous
					// date.
					host.QueryHost.DebugTrace("DateControl", "An invalid date was entered");
				}

				ignoreDirty = false;
			}
		}

		[PropertyNonSerialized]
		public bool Enabled
		{
			get{ return noneButton.Enabled; }
			set
			{ 
				noneButton.Enabled = value; 

				// A picker holding NullDate stays disabled even when the control is enabled. Only
				// the checkbox follows the value.
				if(dateTimePicker.Value.Equals(Utility.NullDate))
					dateTimePicker.Enabled = false;
				else
					dateTimePicker.Enabled = value;
			}
		}
        [PropertyNonSerialized]
		public bool DisplayCaption
		{
			get {return true; }
		}
	}
}
