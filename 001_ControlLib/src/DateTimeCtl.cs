/*
 * Edits a nullable date-and-time value with a date picker, a checkbox that switches the picker
 * between a real date and Utility.NullDate, and an editable combo of quarter-hour times. The Value
 * getter joins the picker's date with the time parsed from the combo text, and the setter writes a
 * DateTime back into both. User edits go through dateTimePicker_ValueChanged, which reports to the
 * host given in Init and keeps the checkbox and enabled state in step with the picker. Several
 * boolean flags stop these event handlers from re-entering each other or reporting changes made by
 * code. Optional toolbar buttons set the value to an offset from the current clock.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using calrora;
using ZenriNex;
using static ZenriNex.Schema;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace ControlLib
{
	[Serializable]
	public class DateTimeCtl : System.Windows.Forms.UserControl, IEditControl, IControlWithValue
	{
		private System.Windows.Forms.DateTimePicker dateTimePicker;
		private System.Windows.Forms.CheckBox noneButton;
		private System.Windows.Forms.ComboBox timeCombo;
	
		[DefaultValueAttribute(false)]public bool ShowToolbar = false;
		const string TimeFormat = "hh:mm tt";
		/// <summary>
		/// Sentinel combo text meaning no time of day: the getter reads it as midnight, and the
		/// setter shows it for midnight values.
		/// </summary>
		string AnyTimeText = "[Any Time]";
		IEditControlHost host;
		string fieldID;
		bool ignoreDirty;
		/// <summary>
		/// While true, dateTimePicker_ValueChanged returns at once, so changes made by code neither
		/// report dirtiness nor resync the checkbox.
		/// </summary>
		bool codeSettingDate;
		bool dirty;
		/// <summary>
		/// Set while code changes noneButton.Checked, so that noneButton_CheckedChanged does not
		/// overwrite the picker value.
		/// </summary>
		bool codeSettingCheck = false;
		/// <summary>
		/// Set while the drop-down reselects the current text, so that SelectedIndexChanged does
		/// not call Modified.
		/// </summary>
		bool ignoreDropDown = false;

		#region Component Designer generated code
		private System.Windows.Forms.ContextMenu buttonsMenu;
		private System.Windows.Forms.MenuItem add5mMenu;
		private System.Windows.Forms.MenuItem add1hrMenu;
		private System.Windows.Forms.MenuItem add1dayMenu;
		private System.Windows.Forms.MenuItem add1wkMenu;
		private System.Windows.Forms.MenuItem add15mMenu;
		private calrora.ToolbarStrip addButtons;
		private System.ComponentModel.Container components = null;
		public DateTimeCtl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.noneButton = new System.Windows.Forms.CheckBox();
			this.timeCombo = new System.Windows.Forms.ComboBox();
			this.buttonsMenu = new System.Windows.Forms.ContextMenu();
			this.add5mMenu = new System.Windows.Forms.MenuItem();
			this.add15mMenu = new System.Windows.Forms.MenuItem();
			this.add1hrMenu = new System.Windows.Forms.MenuItem();
			this.add1dayMenu = new System.Windows.Forms.MenuItem();
			this.add1wkMenu = new System.Windows.Forms.MenuItem();
			this.addButtons = new calrora.ToolbarStrip();
			this.SuspendLayout();
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Enabled = false;
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker.Location = new System.Drawing.Point(21, 0);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(104, 20);
			this.dateTimePicker.TabIndex = 0;
			this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
			// 
			// noneButton
			// 
			this.noneButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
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
			// timeCombo
			// 
			this.timeCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.timeCombo.Location = new System.Drawing.Point(126, 0);
			this.timeCombo.Name = "timeCombo";
			this.timeCombo.Size = new System.Drawing.Size(88, 21);
			this.timeCombo.TabIndex = 2;
			this.timeCombo.Text = "[Any Time]";
			this.timeCombo.DropDown += new System.EventHandler(this.timeCombo_DropDown);
			this.timeCombo.TextChanged += new System.EventHandler(this.timeCombo_TextChanged);
			this.timeCombo.SelectedIndexChanged += new System.EventHandler(this.timeCombo_SelectedIndexChanged);
			// 
			// buttonsMenu
			// 
			this.buttonsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.add5mMenu,
																						this.add15mMenu,
																						this.add1hrMenu,
																						this.add1dayMenu,
																						this.add1wkMenu});
			// 
			// add5mMenu
			// 
			this.add5mMenu.Index = 0;
			this.add5mMenu.Text = "5m";
			this.add5mMenu.Click += new System.EventHandler(this.add5mMenu_Click);
			// 
			// add15mMenu
			// 
			this.add15mMenu.Index = 1;
			this.add15mMenu.Text = "15m";
			this.add15mMenu.Click += new System.EventHandler(this.add15mMenu_Click);
			// 
			// add1hrMenu
			// 
			this.add1hrMenu.Index = 2;
			this.add1hrMenu.Text = "1hr";
			this.add1hrMenu.Click += new System.EventHandler(this.add1hrMenu_Click);
			// 
			// add1dayMenu
			// 
			this.add1dayMenu.Index = 3;
			this.add1dayMenu.Text = "1d";
			this.add1dayMenu.Click += new System.EventHandler(this.add1dayMenu_Click);
			// 
			// add1wkMenu
			// 
			this.add1wkMenu.Index = 4;
			this.add1wkMenu.Text = "1wk";
			this.add1wkMenu.Click += new System.EventHandler(this.add1wkMenu_Click);
			// 
			// addButtons
			// 
			this.addButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.addButtons.BackColor = System.Drawing.Color.AliceBlue;
			this.addButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.addButtons.Location = new System.Drawing.Point(225, 2);
			this.addButtons.Name = "addButtons";
			this.addButtons.ShowUnderline = false;
			this.addButtons.Size = new System.Drawing.Size(213, 20);
			this.addButtons.TabIndex = 3;
			this.addButtons.Text = "toolbarStrip1";
			this.addButtons.Visible = false;
			// 
			// DateTimeCtl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.addButtons,
																		  this.timeCombo,
																		  this.noneButton,
																		  this.dateTimePicker});
			this.Name = "DateTimeCtl";
			this.Size = new System.Drawing.Size(441, 24);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only set through this property; edits reach the host through DirtyChanged instead.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized()] public bool Dirty { get { return dirty; } set { dirty = value; } } 
		[AppSharp.XAML.PropertyNonSerialized()] public Type DataType { get { return typeof(DateTime); } }

		/// <summary>
		/// Stores the host and field ID later passed to DirtyChanged, and builds the toolbar from
		/// the context menu. ShowToolbar is read only here, so it must be set before Init.
		/// </summary>
		public void Init(string fieldID, ElementField field, calrora.ImageLookup picLookup, IEditControlHost host)
		{
			this.host = host;
			this.fieldID = fieldID;
			FlatMenuItem.ConvertToFlat(buttonsMenu, picLookup);
			addButtons.ConvertMenu(buttonsMenu, picLookup, true, false);
			addButtons.SetToolbarBackColor(this.BackColor, this.ForeColor, SystemColors.Highlight);
			if(ShowToolbar)
				addButtons.Visible = true;
			else
				addButtons.Visible = false;
		}

		void EnableDisable(bool en)
		{
			dateTimePicker.Enabled = en;
			timeCombo.Enabled = en;
		}

		/// <summary>
		/// Central change handler, also called with null arguments by Modified and the Value
		/// setter. When the picker holds NullDate it unchecks the box and disables the picker and
		/// combo.
		/// </summary>
		private void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			if(codeSettingDate)
				return;
			if(!ignoreDirty && host!=null)
			{
				host.DirtyChanged(fieldID, true);
			}
			codeSettingCheck = true;
			if(dateTimePicker.Value == Utility.NullDate)
			{
				EnableDisable(false);
				codeSettingCheck = true;
				noneButton.Checked = false;
				codeSettingCheck = false;
			}
			else
			{
				EnableDisable(true);
				codeSettingCheck = true;
				noneButton.Checked = true;
				codeSettingCheck = false;
			}
		}

		private void noneButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(codeSettingCheck)
				return;
			// Each branch changes the picker value, which raises ValueChanged and so re-enables or
			// disables the editors.
			if(!noneButton.Checked)
				dateTimePicker.Value = Utility.NullDate;
			else
				dateTimePicker.Value = DateTime.Now;
			timeCombo.Text = AnyTimeText;
		}

		private void noneButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{}

		/// <summary>
		/// Rebuilt on every opening: AnyTimeText, then 96 entries 15 minutes apart starting at
		/// 09:00 AM. Since 96 × 15 minutes is 24 hours, the list wraps past midnight and ends at
		/// 08:45 AM.
		/// </summary>
		private void timeCombo_DropDown(object sender, System.EventArgs e)
		{
			timeCombo.Items.Clear();
			DateTime t1 = new DateTime(
				DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0, 0);
			timeCombo.Items.Add(AnyTimeText);
			for(int i=0; i<96; i++)
			{
				DateTime t2 = t1 + TimeSpan.FromMinutes(15*i);
				timeCombo.Items.Add(t2.ToString(TimeFormat));
			}
			ignoreDropDown = true;
			codeSettingDate = true;
			timeCombo.SelectedItem = timeCombo.Text;
			ignoreDropDown = false;
			codeSettingDate = false;
		}

		void Modified()
		{
			dateTimePicker_ValueChanged(null,null);
		}
		private void timeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(ignoreDropDown)
				return;
			Modified();
		}

		/// <summary>
		/// Fires on typing as well as selection; only codeSettingDate inside the handler suppresses
		/// it.
		/// </summary>
		private void timeCombo_TextChanged(object sender, System.EventArgs e)
		{
			Modified();
		}

		/// <summary>
		/// With setTime true, replaces AnyTimeText with the current time before reading Value.
		/// </summary>
		DateTime CheckTime(bool setTime)
		{
			if(setTime && timeCombo.Text == AnyTimeText)
				timeCombo.Text = DateTime.Now.ToString(TimeFormat);
			return (DateTime) this.Value;
		}

		private void add5mMenu_Click(object sender, System.EventArgs e)
		{
			DateTime dt = CheckTime(true);
			dt = DateTime.Now + TimeSpan.FromMinutes(5);
			this.Value = dt;
			Modified();
		}

		private void add15mMenu_Click(object sender, System.EventArgs e)
		{
			DateTime dt = CheckTime(true);
			dt = DateTime.Now + TimeSpan.FromMinutes(15);
			this.Value = dt;
			Modified();
		}

		private void add1hrMenu_Click(object sender, System.EventArgs e)
		{
			DateTime dt = CheckTime(true);
			dt = DateTime.Now + TimeSpan.FromMinutes(60);
			this.Value = dt;
			Modified();
		}

		private void add1dayMenu_Click(object sender, System.EventArgs e)
		{
			DateTime dt = CheckTime(false);
			dt = DateTime.Now + TimeSpan.FromDays(1);
			// The time is truncated, then set to 9:00. For example, 2:30 PM now gives tomorrow at
			// midnight, which becomes 9:00 AM tomorrow.
			dt -= dt.TimeOfDay;
			dt += TimeSpan.FromHours(9);
			this.Value = dt;
			Modified();
		}

		private void add1wkMenu_Click(object sender, System.EventArgs e)
		{
			DateTime dt = CheckTime(false);
			dt = DateTime.Now + TimeSpan.FromDays(7);
			dt -= dt.TimeOfDay;
			dt += TimeSpan.FromHours(9);
			this.Value = dt;
			Modified();
		}

		/// <summary>
		/// Path and ParentContextRow accept values and discard them.
		/// </summary>
		[AppSharp.XAML.PropertyNonSerialized()] public string Path { set { } }
		[AppSharp.XAML.PropertyNonSerialized()] public DataRow ParentContextRow { set { } }
		[AppSharp.XAML.PropertyNonSerialized()] public object Value 
		{
			get 
			{ 
				DateTime dt1 = dateTimePicker.Value;
				// Keeps only the picker's date. For example, combo text "02:15 PM" yields that
				// date at 14:15, and unparsable text yields the date alone.
				dt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, 0, 0, 0, 0);
				string s2 = timeCombo.Text;
				if(s2 == AnyTimeText)
					s2 = new TimeSpan(0, 0, 0, 0, 0).ToString();
				try
				{
					DateTime dt2 = DateTime.Parse(s2);
					return dt1 + dt2.TimeOfDay;
				}
				catch
				{
					return dt1;
				}
			} 
			set 
			{ 
				ignoreDirty = true;
				// This branch leaves codeSettingDate clear, so the picker change runs the handler,
				// while ignoreDirty still suppresses the host call.
				if(value == null)
				{
					timeCombo.Text = AnyTimeText;
					dateTimePicker.Value = DateTime.Now;
				}
				else
				{
					DateTime dt = (DateTime) value;
					codeSettingDate = true;
					// MaxValue, MinValue or any year-9999 value is shown as today with
					// AnyTimeText.
					if(dt == DateTime.MaxValue || 
						dt == DateTime.MinValue || 
						dt.Year == 9999)
					{
						timeCombo.Text = AnyTimeText;
						dateTimePicker.Value = DateTime.Now;
					}
					else
					{
						dateTimePicker.Value = dt;
						if(dt.Hour == 0 && dt.Minute == 0 && dt.Second == 0 && dt.Millisecond == 0)
							timeCombo.Text = AnyTimeText;
						else
							timeCombo.Text = dt.ToString(TimeFormat);
					}
					codeSettingDate = false;
					// Runs once flags are cleared so the checkbox and enabled state match the new
					// value; ignoreDirty is still true, so the host is not told.
					dateTimePicker_ValueChanged(null, null);
				}
				ignoreDirty = false;
			} 
		}

		[AppSharp.XAML.PropertyNonSerialized()] public bool Enabled 
		{
			get
			{
				return dateTimePicker.Enabled;
			}
			// The picker stays disabled while it holds NullDate. The combo and toolbar are enabled
			// only when enabling and the checkbox is checked.
			set 
			{ 
				EnableDisable(value);
				if(dateTimePicker.Value.Equals(Utility.NullDate))
					dateTimePicker.Enabled = false;
				else
					dateTimePicker.Enabled = value;
				noneButton.Enabled = value;
				if(value && noneButton.Checked)
				{
					timeCombo.Enabled = true;
					addButtons.Enabled = true;
				}
				else
				{
					timeCombo.Enabled = false;
					addButtons.Enabled = false;
				}
			} 
		}

		[AppSharp.XAML.PropertyNonSerialized()] public bool DisplayCaption { get { return true; } }
	}
}
