/*
 * Modal dialog for editing calendar view settings. Init copies a CalendarViewUserSettigs into the
 * day checkboxes, override checkboxes, color boxes and font dialog. The Settings getter builds a
 * new settings object from their current state. The form has no control box, so it closes only
 * through the OK and Cancel buttons, which set DialogResult. The caller reads Settings after the
 * dialog returns. Call Init first, or the font dialog keeps its default font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObleRen
{
	public class CalendarOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkIncludeSunday;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private ControlLib.ColorBox colorBack;
		private ControlLib.ColorBox colorToday;
		private System.Windows.Forms.CheckBox chkIncludeMonday;
		private System.Windows.Forms.CheckBox chkIncludeTuesday;
		private System.Windows.Forms.CheckBox chkIncludeWednesday;
		private System.Windows.Forms.CheckBox chkIncludeThursday;
		private System.Windows.Forms.CheckBox chkIncludeFriday;
		private System.Windows.Forms.CheckBox chkIncludeSaturday;
		private System.Windows.Forms.CheckBox chkBackColor;
		private System.Windows.Forms.CheckBox chkTodayColor;
		private System.Windows.Forms.CheckBox chkFont;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.Button SelFontButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public void Init(CalendarViewUserSettigs settings)
		{
			// Font(string, float) takes its size in points, matching the SizeInPoints that
			// Settings reads back. The font is stored in the dialog and is not applied to the
			// form.
			fontDialog1.Font = new Font(settings.FontName, (float)settings.FontSize);
			chkIncludeSunday.Checked = settings.ShowSunday;
			chkIncludeMonday.Checked = settings.ShowMonday;
			chkIncludeTuesday.Checked = settings.ShowTuesday;
			chkIncludeWednesday.Checked = settings.ShowWednesday;
			chkIncludeThursday.Checked = settings.ShowThursday;
			chkIncludeFriday.Checked = settings.ShowFriday;
			chkIncludeSaturday.Checked = settings.ShowSaturday;
			chkBackColor.Checked = settings.OverrideBackColor;
			chkTodayColor.Checked = settings.OverrideTodayColor;
			chkFont.Checked = settings.OverrideFont;
			colorBack.Value = settings.BackColor;
			colorToday.Value = settings.TodayColor;
		}

		public CalendarViewUserSettigs Settings
		{
			get
			{
				// Each read builds a new object from the controls, so repeated reads are
				// independent copies.
				CalendarViewUserSettigs cvs = new CalendarViewUserSettigs();
				cvs.ShowSunday = chkIncludeSunday.Checked;
				cvs.ShowMonday = chkIncludeMonday.Checked ;
				cvs.ShowTuesday = chkIncludeTuesday.Checked ;
				cvs.ShowWednesday = chkIncludeWednesday.Checked ;
				cvs.ShowThursday = chkIncludeThursday.Checked ;
				cvs.ShowFriday = chkIncludeFriday.Checked ;
				cvs.ShowSaturday = chkIncludeSaturday.Checked ;

				cvs.OverrideBackColor = chkBackColor.Checked ;
				cvs.OverrideTodayColor = chkTodayColor.Checked ;
				cvs.OverrideFont = chkFont.Checked ;


				// ColorBox.Value can hold a color name, as the designer's "Control" shows, so it
				// is coerced to a Color before it is stored.
				cvs.BackColor = (Color)AppSharp.XAML.Compiler.Coerce(colorBack.Value, typeof(Color));
				cvs.TodayColor = (Color)AppSharp.XAML.Compiler.Coerce(colorToday.Value, typeof(Color));
				// Only the family name and the size in points carry over. Style such as bold or
				// italic is not kept.
				cvs.FontName = fontDialog1.Font.FontFamily.Name;
				cvs.FontSize = fontDialog1.Font.SizeInPoints;
				return cvs; 
			}
		}
		

		public CalendarOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null here because InitializeComponent creates no container.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkIncludeSunday = new System.Windows.Forms.CheckBox();
			this.chkIncludeMonday = new System.Windows.Forms.CheckBox();
			this.chkIncludeTuesday = new System.Windows.Forms.CheckBox();
			this.chkIncludeWednesday = new System.Windows.Forms.CheckBox();
			this.chkIncludeThursday = new System.Windows.Forms.CheckBox();
			this.chkIncludeFriday = new System.Windows.Forms.CheckBox();
			this.chkIncludeSaturday = new System.Windows.Forms.CheckBox();
			this.colorBack = new ControlLib.ColorBox();
			this.colorToday = new ControlLib.ColorBox();
			this.SelFontButton = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.chkBackColor = new System.Windows.Forms.CheckBox();
			this.chkTodayColor = new System.Windows.Forms.CheckBox();
			this.chkFont = new System.Windows.Forms.CheckBox();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkIncludeSunday);
			this.groupBox1.Controls.Add(this.chkIncludeMonday);
			this.groupBox1.Controls.Add(this.chkIncludeTuesday);
			this.groupBox1.Controls.Add(this.chkIncludeWednesday);
			this.groupBox1.Controls.Add(this.chkIncludeThursday);
			this.groupBox1.Controls.Add(this.chkIncludeFriday);
			this.groupBox1.Controls.Add(this.chkIncludeSaturday);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(124, 215);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Days to Show";
			// 
			// chkIncludeSunday
			// 
			this.chkIncludeSunday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeSunday.Location = new System.Drawing.Point(17, 20);
			this.chkIncludeSunday.Name = "chkIncludeSunday";
			this.chkIncludeSunday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeSunday.TabIndex = 0;
			this.chkIncludeSunday.Text = "Sunday";
			// 
			// chkIncludeMonday
			// 
			this.chkIncludeMonday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeMonday.Location = new System.Drawing.Point(17, 48);
			this.chkIncludeMonday.Name = "chkIncludeMonday";
			this.chkIncludeMonday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeMonday.TabIndex = 0;
			this.chkIncludeMonday.Text = "Monday";
			// 
			// chkIncludeTuesday
			// 
			this.chkIncludeTuesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeTuesday.Location = new System.Drawing.Point(17, 76);
			this.chkIncludeTuesday.Name = "chkIncludeTuesday";
			this.chkIncludeTuesday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeTuesday.TabIndex = 0;
			this.chkIncludeTuesday.Text = "Tuesday";
			// 
			// chkIncludeWednesday
			// 
			this.chkIncludeWednesday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeWednesday.Location = new System.Drawing.Point(17, 104);
			this.chkIncludeWednesday.Name = "chkIncludeWednesday";
			this.chkIncludeWednesday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeWednesday.TabIndex = 0;
			this.chkIncludeWednesday.Text = "Wednesday";
			// 
			// chkIncludeThursday
			// 
			this.chkIncludeThursday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeThursday.Location = new System.Drawing.Point(17, 132);
			this.chkIncludeThursday.Name = "chkIncludeThursday";
			this.chkIncludeThursday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeThursday.TabIndex = 0;
			this.chkIncludeThursday.Text = "Thursday";
			// 
			// chkIncludeFriday
			// 
			this.chkIncludeFriday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeFriday.Location = new System.Drawing.Point(17, 160);
			this.chkIncludeFriday.Name = "chkIncludeFriday";
			this.chkIncludeFriday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeFriday.TabIndex = 0;
			this.chkIncludeFriday.Text = "Friday";
			// 
			// chkIncludeSaturday
			// 
			this.chkIncludeSaturday.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeSaturday.Location = new System.Drawing.Point(17, 188);
			this.chkIncludeSaturday.Name = "chkIncludeSaturday";
			this.chkIncludeSaturday.Size = new System.Drawing.Size(88, 18);
			this.chkIncludeSaturday.TabIndex = 0;
			this.chkIncludeSaturday.Text = "Saturday";
			// 
			// colorBack
			// 
			this.colorBack.CenterColor = System.Drawing.SystemColors.Control;
			this.colorBack.Dirty = false;
			this.colorBack.Location = new System.Drawing.Point(262, 19);
			this.colorBack.Name = "colorBack";
			this.colorBack.Size = new System.Drawing.Size(102, 21);
			this.colorBack.TabIndex = 1;
			this.colorBack.Value = "Control";
			// 
			// colorToday
			// 
			this.colorToday.CenterColor = System.Drawing.SystemColors.Control;
			this.colorToday.Dirty = false;
			this.colorToday.Location = new System.Drawing.Point(262, 55);
			this.colorToday.Name = "colorToday";
			this.colorToday.Size = new System.Drawing.Size(102, 21);
			this.colorToday.TabIndex = 2;
			this.colorToday.Value = "Control";
			// 
			// SelFontButton
			// 
			this.SelFontButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SelFontButton.Location = new System.Drawing.Point(251, 91);
			this.SelFontButton.Name = "SelFontButton";
			this.SelFontButton.Size = new System.Drawing.Size(113, 28);
			this.SelFontButton.TabIndex = 4;
			this.SelFontButton.Text = "Default Font";
			this.SelFontButton.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(284, 194);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(88, 28);
			this.button2.TabIndex = 4;
			this.button2.Text = "Cancel";
			// 
			// button3
			// 
			this.button3.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button3.Location = new System.Drawing.Point(185, 194);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(88, 28);
			this.button3.TabIndex = 4;
			this.button3.Text = "OK";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// chkBackColor
			// 
			this.chkBackColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkBackColor.Location = new System.Drawing.Point(165, 23);
			this.chkBackColor.Name = "chkBackColor";
			this.chkBackColor.Size = new System.Drawing.Size(85, 15);
			this.chkBackColor.TabIndex = 5;
			this.chkBackColor.Text = "Back Color:";
			// 
			// chkTodayColor
			// 
			this.chkTodayColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTodayColor.Location = new System.Drawing.Point(164, 59);
			this.chkTodayColor.Name = "chkTodayColor";
			this.chkTodayColor.Size = new System.Drawing.Size(85, 15);
			this.chkTodayColor.TabIndex = 5;
			this.chkTodayColor.Text = "Today Color:";
			// 
			// chkFont
			// 
			this.chkFont.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkFont.Location = new System.Drawing.Point(146, 98);
			this.chkFont.Name = "chkFont";
			this.chkFont.Size = new System.Drawing.Size(95, 15);
			this.chkFont.TabIndex = 5;
			this.chkFont.Text = "Override Font:";
			// 
			// CalendarOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(385, 231);
			this.ControlBox = false;
			this.Controls.Add(this.chkBackColor);
			this.Controls.Add(this.SelFontButton);
			this.Controls.Add(this.colorToday);
			this.Controls.Add(this.colorBack);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.chkTodayColor);
			this.Controls.Add(this.chkFont);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalendarOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calendar Options";
			this.Load += new System.EventHandler(this.CalendarOptions_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void CalendarOptions_Load(object sender, System.EventArgs e)
		{
		
		}
		
		private void button3_Click(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Shows the font picker over this form. The returned DialogResult is not checked, and
		/// Settings later reads the dialog's Font.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			fontDialog1.ShowDialog(this);
			
		}


	}
}
