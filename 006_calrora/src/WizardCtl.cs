using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace calrora
{
	/// <summary>
	/// A step-by-step dialog. Each page shows a title, a message and optionally one control; the
	/// pages are walked with Back and Next, and the last page's Finish closes the wizard with OK.
	/// A page's value source (a property name of its control, a ValueWrapper, or a control that
	/// implements IControlWithValue) receives the page default when the page is added, and a
	/// mandatory page will not move on while that value is empty. ValidateWizard is raised on
	/// Finish; a handler that clears IsValid keeps the wizard open.
	/// </summary>
	public class WizardCtl : Form
	{
		/// <summary>
		/// Reads and writes one property of an object by name.
		/// </summary>
		public class ValueWrapper : IControlWithValue
		{
			private object target;
			private PropertyDescriptor property;

			public ValueWrapper(object target, string propertyName)
			{
				this.target = target;
				property = TypeDescriptor.GetProperties(target)[propertyName];
				if (property == null)
					throw new ArgumentException("The object has no property " + propertyName);
			}

			public object Value
			{
				get { return property.GetValue(target); }
				set { property.SetValue(target, value); }
			}
		}

		public class WizardPage
		{
			public string ID;
			public string Title;
			public string Message;
			public Control Ctl;
			public IControlWithValue ValueSource;
			public bool Mandatory;
			public int Width = -1;
			public bool FillHeight;

			/// <summary>
			/// A page with no value source always has a value.
			/// </summary>
			public bool HasValue()
			{
				if (ValueSource == null)
					return true;
				object v = ValueSource.Value;
				return v != null && v.ToString() != "";
			}
		}

		public event EventHandler ValidateWizard;
		public bool IsValid = true;
		public ArrayList Pages = new ArrayList();
		public int CurrentPage = -1;

		private ImageLookup picLookup;
		private string imageID;
		private Panel sideBar;
		private Label titleLabel;
		private Label messageLabel;
		private Panel pageArea;
		private Button backButton;
		private Button nextButton;
		private Button cancelButton;
		private const int SideBarWidth = 120;
		private const int Gap = 10;

		public WizardCtl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.sideBar = new Panel();
			this.titleLabel = new Label();
			this.messageLabel = new Label();
			this.pageArea = new Panel();
			this.backButton = new Button();
			this.nextButton = new Button();
			this.cancelButton = new Button();
			this.SuspendLayout();

			this.sideBar.Dock = DockStyle.Left;
			this.sideBar.Width = SideBarWidth;
			this.sideBar.Paint += new PaintEventHandler(this.sideBar_Paint);

			this.titleLabel.Font = new Font("Tahoma", 11f, FontStyle.Bold);
			this.titleLabel.AutoSize = false;
			this.messageLabel.AutoSize = false;

			this.backButton.Text = "< Back";
			this.backButton.Click += new EventHandler(this.backButton_Click);
			this.nextButton.Text = "Next >";
			this.nextButton.Click += new EventHandler(this.nextButton_Click);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.nextButton;
			this.CancelButton = this.cancelButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(500, 360);
			this.Controls.AddRange(new Control[] { this.pageArea, this.messageLabel, this.titleLabel, this.backButton, this.nextButton, this.cancelButton, this.sideBar });
			this.Resize += new EventHandler(this.WizardCtl_Resize);
			this.ResumeLayout(false);
		}

		public void Init(string title, ImageLookup lookup, string image)
		{
			Init(title, lookup, image, 500, 360);
		}

		/// <summary>
		/// image has the form "group:item" and is drawn on the side bar; lookup and image may be
		/// null.
		/// </summary>
		public void Init(string title, ImageLookup lookup, string image, int width, int height)
		{
			Text = title;
			picLookup = lookup;
			imageID = image;
			ClientSize = new Size(width, height);
			LayoutPage();
		}

		public WizardPage AddPage(string id, string title, string message)
		{
			return AddPage(id, title, message, null, null, false, null, -1);
		}

		public WizardPage AddPage(string id, string title, string message, Control ctl, object valueSource)
		{
			return AddPage(id, title, message, ctl, valueSource, false, null, -1);
		}

		public WizardPage AddPage(string id, string title, string message, Control ctl, object valueSource, bool mandatory, object defaultValue)
		{
			return AddPage(id, title, message, ctl, valueSource, mandatory, defaultValue, -1);
		}

		/// <summary>
		/// valueSource is null, a property name of ctl, a ValueWrapper or an IControlWithValue. A
		/// null default leaves the control's value as it is; width -1 gives the control the full
		/// page width.
		/// </summary>
		public WizardPage AddPage(string id, string title, string message, Control ctl, object valueSource, bool mandatory, object defaultValue, int width)
		{
			WizardPage page = new WizardPage();
			page.ID = id;
			page.Title = title;
			page.Message = message;
			page.Ctl = ctl;
			page.Mandatory = mandatory;
			page.Width = width;
			if (valueSource is string)
				page.ValueSource = new ValueWrapper(ctl, (string)valueSource);
			else
				page.ValueSource = valueSource as IControlWithValue;
			if (defaultValue != null && page.ValueSource != null)
				page.ValueSource.Value = defaultValue;
			if (ctl != null)
			{
				ctl.Visible = false;
				pageArea.Controls.Add(ctl);
			}
			Pages.Add(page);
			return page;
		}

		public WizardPage GetPage(string id)
		{
			foreach (WizardPage page in Pages)
			{
				if (page.ID == id)
					return page;
			}
			return null;
		}

		/// <summary>
		/// A wizard without pages asks nothing and returns OK at once.
		/// </summary>
		public DialogResult Start(IWin32Window owner)
		{
			if (Pages.Count == 0)
				return DialogResult.OK;
			ShowPage(0);
			return ShowDialog(owner);
		}

		public void ShowPage(int index)
		{
			if (CurrentPage >= 0 && CurrentPage < Pages.Count)
			{
				WizardPage old = (WizardPage)Pages[CurrentPage];
				if (old.Ctl != null)
					old.Ctl.Visible = false;
			}
			CurrentPage = index;
			WizardPage page = (WizardPage)Pages[index];
			titleLabel.Text = page.Title;
			messageLabel.Text = page.Message;
			backButton.Enabled = index > 0;
			nextButton.Text = index == Pages.Count - 1 ? "Finish" : "Next >";
			LayoutPage();
			if (page.Ctl != null)
			{
				page.Ctl.Visible = true;
				page.Ctl.Focus();
			}
		}

		/// <summary>
		/// Moves to the next page, or on the last page finishes. Returns false when the page's
		/// mandatory value is missing or the validation refuses.
		/// </summary>
		public bool Next()
		{
			WizardPage page = (WizardPage)Pages[CurrentPage];
			if (page.Mandatory && !page.HasValue())
			{
				MessageBox.Show(this, "Please enter a value before continuing.", page.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (page.Ctl != null)
					page.Ctl.Focus();
				return false;
			}
			if (CurrentPage < Pages.Count - 1)
			{
				ShowPage(CurrentPage + 1);
				return true;
			}
			IsValid = true;
			if (ValidateWizard != null)
				ValidateWizard(this, EventArgs.Empty);
			if (!IsValid)
				return false;
			DialogResult = DialogResult.OK;
			return true;
		}

		public void Back()
		{
			if (CurrentPage > 0)
				ShowPage(CurrentPage - 1);
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			Next();
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			Back();
		}

		private void WizardCtl_Resize(object sender, EventArgs e)
		{
			LayoutPage();
		}

		private void LayoutPage()
		{
			if (titleLabel == null)
				return;
			int left = SideBarWidth + Gap;
			int width = ClientSize.Width - left - Gap;
			int buttonTop = ClientSize.Height - Gap - 24;
			cancelButton.SetBounds(ClientSize.Width - Gap - 80, buttonTop, 80, 24);
			nextButton.SetBounds(cancelButton.Left - Gap - 80, buttonTop, 80, 24);
			backButton.SetBounds(nextButton.Left - 80, buttonTop, 80, 24);
			titleLabel.SetBounds(left, Gap, width, 24);
			int messageHeight = 0;
			if (messageLabel.Text != "")
			{
				Graphics gx = CreateGraphics();
				messageHeight = (int)gx.MeasureString(messageLabel.Text, messageLabel.Font, width).Height + 4;
				gx.Dispose();
			}
			messageLabel.SetBounds(left, titleLabel.Bottom + Gap, width, messageHeight);
			int top = messageLabel.Bottom + Gap;
			pageArea.SetBounds(left, top, width, Math.Max(0, buttonTop - Gap - top));
			if (CurrentPage >= 0 && CurrentPage < Pages.Count)
			{
				WizardPage page = (WizardPage)Pages[CurrentPage];
				if (page.Ctl != null)
				{
					int w = page.Width == -1 ? pageArea.Width : Math.Min(page.Width, pageArea.Width);
					int h = page.FillHeight ? pageArea.Height : page.Ctl.Height;
					page.Ctl.SetBounds(0, 0, w, h);
				}
			}
			sideBar.Invalidate();
		}

		private void sideBar_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = sideBar.ClientRectangle;
			DrawGrad(e.Graphics, r, GxUtils.Instance.ThemeBackColorLightLight, GxUtils.Instance.ThemeBackColorDark);
			DrawLines(e.Graphics, r, GxUtils.Instance.ThemeBackColorDarkDark);
			if (picLookup != null && imageID != null)
			{
				ImageReference iref = picLookup.FindImage(ImageLookup.GetGroup(imageID), ImageLookup.GetItem(imageID), true);
				if (iref != null)
					iref.Draw(e.Graphics, (r.Width - iref.Size) / 2, Gap * 2);
			}
		}

		/// <summary>
		/// Fills r with a gradient running from top (color1) to bottom (color2).
		/// </summary>
		public void DrawGrad(Graphics gx, Rectangle r, Color color1, Color color2)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			LinearGradientBrush brush = new LinearGradientBrush(r, color1, color2, LinearGradientMode.Vertical);
			gx.FillRectangle(brush, r);
			brush.Dispose();
		}

		/// <summary>
		/// Draws faint horizontal lines every 3 pixels across r.
		/// </summary>
		public void DrawLines(Graphics gx, Rectangle r, Color color)
		{
			Pen pen = new Pen(Color.FromArgb(40, color.R, color.G, color.B), 1.0f);
			for (int y = r.Top; y < r.Bottom; y += 3)
				gx.DrawLine(pen, r.Left, y, r.Right, y);
			pen.Dispose();
		}
	}
}
