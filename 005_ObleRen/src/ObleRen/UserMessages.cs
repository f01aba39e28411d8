/*
 * A dialog that collects user-facing messages from Add in a DataTable and lists them in an
 * owner-drawn list, sorted by the time each was added. For each item, AlertList_MeasureItem works
 * out the layout offsets and stores them on that Message, and AlertList_DrawItem reads them back,
 * so an item must be measured before it is drawn. OK, Cancel and the More menu remove messages by
 * action name. OK also passes warnings on, either to another queued message or through
 * RetryMessage, and closing the form only hides it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using Radeo.Utilities;
using calrora;
using static calrora.Colors;
using System.Data;

namespace ObleRen
{
	/// <summary>
	/// Summary description for UserMessages.
	/// </summary>
	public class UserMessages : System.Windows.Forms.Form
	{
		/// <summary>
		/// One queued message; the internal layout fields further down are set during measuring and
		/// read during drawing.
		/// </summary>
		public class Message
		{
			public string ActionName;
			public object Tag;
			public string Title;
			public string MessageBody;
			public MessageTypes MessageType;
			public string WarningCode;

			/// <summary>
			/// Warning codes to skip when this message's action is retried; OKButton_Click fills
			/// it, and WarningCodes returns its contents as a string array.
			/// </summary>
			internal ArrayList warningsToIgnore = new ArrayList();
			public string[] WarningCodes
			{
				get {return (string[]) warningsToIgnore.ToArray(typeof(string));}
			}
			public string TechInfo;
			

			/// <summary>
			/// Pixel offsets from the top of this message's list item.
			/// </summary>
			internal int topOfActionName;
			internal int topOfTitle;
			internal int topOfMessage;
			internal int topOfButtons;
			internal int titleHeight;
			internal int messageHeight;
			internal int actionNameHeight;
			public enum MessageTypes {Error, Warning, Information, Question};
		}
		/// <summary>
		/// RetryMessage is raised from OKButton_Click and AlwaysIgnore from mnuIgnoreWarning_Click,
		/// each with the affected Message.
		/// </summary>
		public delegate void RetryMessageHandler(Message msg);
		public event RetryMessageHandler RetryMessage;
		public event RetryMessageHandler AlwaysIgnore;
		/// <summary>
		/// buttonsHeight is read only by DrawButton; gap is the padding in pixels used throughout
		/// the layout.
		/// </summary>
		int buttonsHeight = 16;
		int gap = 5;

		private calrora.BetterListBox AlertList;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button SelectAllButton;
		private System.Windows.Forms.ContextMenu moreMenu;
		private System.Windows.Forms.MenuItem mnuIgnoreWarning;
		private System.Windows.Forms.MenuItem mnuShowTech;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

	
		Font boldFont;
		internal ImageLookup picLookup;

		public UserMessages()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Column 0 holds the Message object and column 1 the time it was added; Add fills a
			// row in that order.
			table.Columns.Add(mainField).DataType = typeof(Object);
			table.Columns.Add(dateField).DataType = typeof(DateTime);

			view = table.DefaultView;
			// The view sorts by time added, so the row position used in Add does not decide
			// display order.
			view.Sort = "date ASC";
			this.Font = new Font("Tahoma", 8, FontStyle.Regular);
			// Made after the form font is set, so bold and regular text share one family and size.
			boldFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);

			// The list binds to the sorted view, so e.Index in the measure and draw handlers is an
			// index into the view, not into the table.
			AlertList.DataSource = new BetterListBox.DataViewWrapper(view);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.AlertList = new calrora.BetterListBox();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.SelectAllButton = new System.Windows.Forms.Button();
			this.moreMenu = new System.Windows.Forms.ContextMenu();
			this.mnuIgnoreWarning = new System.Windows.Forms.MenuItem();
			this.mnuShowTech = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// AlertList
			// 
			this.AlertList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.AlertList.DataSource = null;
			this.AlertList.FooterSize = 0;
			this.AlertList.Location = new System.Drawing.Point(7, 7);
			this.AlertList.Name = "AlertList";
			this.AlertList.Size = new System.Drawing.Size(440, 125);
			this.AlertList.TabIndex = 0;
			this.AlertList.XExtent = -1;
			this.AlertList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.AlertList_MeasureItem);
			this.AlertList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.AlertList_DrawItem);
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelButton.Location = new System.Drawing.Point(358, 140);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(88, 29);
			this.CancelButton.TabIndex = 1;
			this.CancelButton.Text = "Cancel";
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKButton.Location = new System.Drawing.Point(262, 140);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(88, 29);
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.SelectAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SelectAllButton.Location = new System.Drawing.Point(9, 144);
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Size = new System.Drawing.Size(61, 25);
			this.SelectAllButton.TabIndex = 1;
			this.SelectAllButton.Text = "More";
			this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// 
			// moreMenu
			// 
			this.moreMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuIgnoreWarning,
            this.mnuShowTech});
			// 
			// mnuIgnoreWarning
			// 
			this.mnuIgnoreWarning.Index = 0;
			this.mnuIgnoreWarning.Text = "Always Ignore This Warning";
			this.mnuIgnoreWarning.Click += new System.EventHandler(this.mnuIgnoreWarning_Click);
			// 
			// mnuShowTech
			// 
			this.mnuShowTech.Index = 1;
			this.mnuShowTech.Text = "Show Technical Information";
			this.mnuShowTech.Click += new System.EventHandler(this.mnuShowTech_Click);
			// 
			// UserMessages
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScale = false;
			this.ClientSize = new System.Drawing.Size(453, 177);
			this.ControlBox = false;
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.AlertList);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.SelectAllButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserMessages";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Messages";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UserMessages_Closing);
			this.Load += new System.EventHandler(this.UserMessages_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stacks action name, title and body, each followed by a gap. With gap 5, a 16x16 small
		/// icon, a 13 px name, a 13 px title and a 26 px body: name at 5, title at 23 (raised to 16
		/// high), body at 44, topOfButtons 75, item height 80.
		/// </summary>
		private void AlertList_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			int messageLeft = gap + SystemInformation.SmallIconSize.Width + gap;
			// Text area starts right of the icon column: gap + icon width + gap.
			int messageWidth = AlertList.Width -messageLeft - gap;

			Message msg = view[e.Index][mainField] as Message;

			StringFormat singleLine = new StringFormat(StringFormatFlags.NoWrap);
			singleLine.LineAlignment = StringAlignment.Center;

			StringFormat fullRect = new StringFormat();
			fullRect.LineAlignment = StringAlignment.Near;


			int top = gap;
			msg.topOfActionName = top;
			msg.actionNameHeight = (int) e.Graphics.MeasureString(msg.ActionName, boldFont, messageWidth, singleLine).Height;
			top += msg.actionNameHeight + gap;

			msg.topOfTitle = top;
			msg.titleHeight = (int) e.Graphics.MeasureString(msg.Title, boldFont, messageWidth, singleLine).Height;
			// Title row is never shorter than the icon.
			if (msg.titleHeight < SystemInformation.SmallIconSize.Height)
				msg.titleHeight = SystemInformation.SmallIconSize.Height;
			top += msg.titleHeight + gap;

			msg.messageHeight = (int) e.Graphics.MeasureString(msg.MessageBody, this.Font, messageWidth, fullRect).Height;
			msg.topOfMessage = top;
			top += msg.messageHeight + gap;

			msg.topOfButtons = top;
			top += gap;

			e.ItemHeight = top;
			e.ItemWidth = AlertList.Width;
		}

		private void AlertList_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			StringFormat singleLine = new StringFormat(StringFormatFlags.NoWrap);
			singleLine.LineAlignment = StringAlignment.Center;

			StringFormat fullRect = new StringFormat();

			// The same image is drawn for every message type; picLookup must be assigned before
			// the list paints, since it is dereferenced here.
			ImageReference ok = picLookup.FindImage("External Data", "Refresh Status", false);

			int messageLeft = gap + SystemInformation.SmallIconSize.Width + gap;
			Message msg = view[e.Index][mainField] as Message;

			e.DrawBackground();
			// Selected items get a horizontal gradient from the window colour to a 50% blend of
			// white and the highlight colour; others get the plain control colour.
			if ((int) (e.State & DrawItemState.Selected)>0)
                GxUtils.Instance.FillGradientHoriz(e.Graphics, SystemColors.Window, ColorUtil.CalculateColor(Color.White, SystemColors.Highlight, 50), e.Bounds, e.Bounds);
			else
				e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);

			// Action name sits right of the icon in a muted colour, while title and body span the
			// full width from the left gap.
			Rectangle r = new Rectangle(messageLeft, e.Bounds.Top + msg.topOfActionName, AlertList.Width - messageLeft - gap, msg.actionNameHeight);
			ok.PicLookup = picLookup;
			ok.Draw(e.Graphics, e.Bounds.Left + gap, e.Bounds.Top + gap);
			e.Graphics.DrawString(msg.ActionName, boldFont, SystemBrushes.ControlDark, r, singleLine);


			r = new Rectangle(e.Bounds.Left + gap, e.Bounds.Top + msg.topOfTitle, AlertList.Width - gap - gap, msg.titleHeight);
			e.Graphics.DrawString(msg.Title, boldFont, SystemBrushes.ControlText, r, singleLine);
			r = new Rectangle(e.Bounds.Left + gap, e.Bounds.Top + msg.topOfMessage, AlertList.Width - gap - gap, msg.messageHeight);
			e.Graphics.DrawString(msg.MessageBody, this.Font, SystemBrushes.ControlText, r, fullRect);

			// A hot-tracked item gets a full outline; otherwise a separator line is drawn along
			// its bottom edge.
			if ((int) (e.State & DrawItemState.HotLight)>0)
			{
				Rectangle rr = e.Bounds;
				rr.Inflate(1,-1);
				rr.Offset(-1, 0);
				e.Graphics.DrawRectangle(SystemPens.ControlText, rr);
			}
			else
				e.Graphics.DrawLine(SystemPens.Control, new Point(e.Bounds.Left + gap, e.Bounds.Bottom - 1), new Point(e.Bounds.Right - gap, e.Bounds.Bottom - 1));
		}

		/// <summary>
		/// Returns the width it used so a caller can place the next button; a width of -1 asks for
		/// it to be measured from the text.
		/// </summary>
		int DrawButton (Graphics gx, string text, int width, int x, int y)
		{
            if (width == -1)
				width = Utility.GetTextWidth(text + (gap*2), this);

			gx.FillRectangle(SystemBrushes.ControlLight, x, y, width, buttonsHeight);
			gx.DrawRectangle(SystemPens.ControlText, x, y, width, buttonsHeight);
			return width;
		}
		
		private DataView view;
		DataTable table = new DataTable();
		string mainField = "main";
		string dateField = "date";
		/// <summary>
		/// Wraps the arguments in a Message and stores it with the current time.
		/// </summary>
		public void Add(string actionName, string title, string message, string techInfo, Message.MessageTypes type, object tag, string warningCode)
		{
			Message msg = new Message();
			msg.MessageBody = message;
			msg.Title = title;
            msg.TechInfo = techInfo;
			msg.ActionName = actionName;
			msg.Tag = tag;
			msg.MessageType = type;
			msg.WarningCode = warningCode;

			DataRow row = table.NewRow();
            row.ItemArray = new object[] { msg, DateTime.Now };


			// SelectNextInsert is set only when the list is empty, so the first message added
			// becomes selected.
			if (table.Rows.Count==0)
			{
				AlertList.SelectNextInsert = true;
			}
			else
			{
				AlertList.SelectNextInsert = false;
			}


			if (table.Rows.Count==0)
				table.Rows.Add(row);
			else
				table.Rows.InsertAt(row, 0);

		}

		private void UserMessages_Load(object sender, System.EventArgs e)
		{
			this.KeyPreview =  true;
		}

		/// <summary>
		/// Finds the lowest row bottom in the list and adds the space above and below the list.
		/// Example: bottom 160, list top 7, form height 200, list bottom 132 gives 160 + 7 + 68 =
		/// 235.
		/// </summary>
		public int GetTotalHeight()
		{
			// get max height
			int max = 0;
			foreach (DataRowView row in view)
			{
				int t = 0;
				int h = 0;
				int i = 0;
				AlertList.GetRowLocation(row.Row, ref t, ref h, ref i);
				if (t + h > max)
					max = t + h;
			}
			
			return max + AlertList.Top + (this.Height - AlertList.Bottom);

		}


		private void UserMessages_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelled so the form and its queued messages survive; the form is hidden instead.
			e.Cancel = true;
			this.Hide();
		}

        /// <summary>
        /// Gathers the action names of the selected messages (only warnings when onlyWarnings is
        /// true) and removes every row with one of those names, including unselected ones. Rows are
        /// collected first because removing them while enumerating table.Rows would invalidate the
        /// enumerator. The first remaining row is then reselected.
        /// </summary>
        void RemoveItems(bool onlyWarnings)
        {
			Hashtable ignoreActions = new Hashtable();
			foreach (DataRow row in AlertList.SelectedItems)
			{
				Message msg = row[mainField] as Message;
				if (!onlyWarnings || (onlyWarnings && msg.MessageType==Message.MessageTypes.Warning))
					ignoreActions[msg.ActionName] = msg.ActionName;
			}
			ArrayList r = new ArrayList();
			foreach (DataRow row in table.Rows)
			{
				Message msg = row[mainField] as Message;
				if (ignoreActions.Contains(msg.ActionName))
					r.Add(row);
			}
			foreach (DataRow row in r)
				table.Rows.Remove(row);

			AlertList.ClearSelection();
			if (table.Rows.Count>0)
				AlertList.AddSelection(view[0].Row, false);
        }

		/// <summary>
		/// Drops every message sharing an action with the selection, and hides the form once
		/// nothing is left.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
            RemoveItems(false);
			if (table.Rows.Count==0)
				this.Hide();

		}

		/// <summary>
		/// Each selected warning is folded into another queued message with the same action name
		/// when one exists, passing on its code and any codes it has already gathered. Otherwise it
		/// is retried with its own code added to the ignore list. Non-warning selections are only
		/// removed.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			Hashtable toIgnoreHash = new Hashtable();
			ArrayList toRetry = new ArrayList();

			foreach (DataRow row in AlertList.SelectedItems)
			{
				Message msg = row[mainField] as Message;
				if (msg.MessageType==Message.MessageTypes.Warning)
					toIgnoreHash[msg]= msg;
			}

			foreach (Message msg in toIgnoreHash.Values)
			{
				bool applied = false;

				// First try to add it to an existing message
				foreach (DataRow row in table.Rows)
				{
					Message t = row[mainField] as Message;
					if (t.ActionName==msg.ActionName && t!=msg)
					{
						t.warningsToIgnore.Add(msg.WarningCode);
						t.warningsToIgnore.AddRange(msg.warningsToIgnore);
						applied = true;
						break;
					}
				}

				if (!applied)
					toRetry.Add(msg);
			}

			// Rows are removed before RetryMessage fires, so handlers that call Add put new rows
			// into an already cleaned table.
			RemoveItems(false);
			if (table.Rows.Count==0)
				this.Hide();

			foreach (Message msg in toRetry)
			{
				msg.warningsToIgnore.Add(msg.WarningCode);
				RetryMessage(msg);
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Enter and Escape count as input keys so that OnKeyDown receives them; KeyPreview,
			// set on load, lets the form see them before child controls do.
			if (keyData == Keys.Enter || keyData == Keys.Escape)
				return true;
			else
				return base.IsInputKey (keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The click handlers ignore their arguments, so passing null is acceptable here.
			if (e.KeyData == Keys.Enter)
				OKButton_Click(null, null);
			else if (e.KeyData == Keys.Escape)
				CancelButton_Click(null,null);
			else
				base.OnKeyDown (e);
		}

		/// <summary>
		/// Enables the ignore item when any selected message has a WarningCode, whatever its type,
		/// then opens the menu under the button.
		/// </summary>
		private void SelectAllButton_Click(object sender, System.EventArgs e)
		{
            bool isWarning = false;
            foreach (DataRow row in AlertList.SelectedItems)
			{
				Message msg = row[mainField] as Message;
				if (msg.WarningCode != null)
						isWarning = true;
			}
			mnuIgnoreWarning.Enabled = isWarning;
			moreMenu.Show(this, new Point(SelectAllButton.Left, SelectAllButton.Bottom));
		}
        /// <summary>
        /// Must be set before technical information is shown; mnuShowTech_Click casts it to
        /// Workspace.
        /// </summary>
        public ZenriNex.IQueryEngineHost Host;
		/// <summary>
		/// Raises AlwaysIgnore for each selected warning, then runs the normal OK path, which
		/// retries or merges the warnings and removes them.
		/// </summary>
		private void mnuIgnoreWarning_Click(object sender, System.EventArgs e)
		{
			foreach (DataRow row in AlertList.SelectedItems)
			{
				Message msg = row[mainField] as Message;
				if (msg.MessageType==Message.MessageTypes.Warning)
					AlwaysIgnore(msg);
			}
            OKButton_Click(null, null); // ok to always ignore
        }

		/// <summary>
		/// Builds a plain-text report of the time, the user, the version, the selected messages,
		/// the subscription count and the full log, and shows it in a modal window filled by a text
		/// box.
		/// </summary>
		private void mnuShowTech_Click(object sender, System.EventArgs e)
		{
            string s = "Date: " + DateTime.Now + "\r\n";
            s += "User: " + System.Environment.UserName + "\r\n";
            s += "Version: " + Host.VersionInfo.AppName + " " + Host.VersionInfo.AppVersion + " " + ((Host.VersionInfo.IsBeta)?"beta":"") + "\r\n";
            foreach (DataRow row in AlertList.SelectedItems)
			{
				Message msg = row[mainField] as Message;
                s += "Action: " + msg.ActionName + "\r\n";
                s += "Title: " + msg.Title + "\r\n";
                s += "Message: " + msg.MessageBody + "\r\n";
				s += "Technical Information: \r\n";
				s += msg.TechInfo;
			}
            s += "Subs: " +((Workspace) Host).SubMgr.Count + "\r\n";
			s += "\r\n\r\nSystem Log:\r\n";
			// Holds the log's lock while enumerating it, so code that locks the same object cannot
			// change it during the loop.
			lock (((Workspace) Host).Log)
			{
				foreach (DebugTraceLog log in ((Workspace)Host).Log)
					s += log.ToString() + "\r\n";
			}
			Form f = new Form();
			TextBox t = new TextBox();
			t.Multiline = true;
			t.Dock= DockStyle.Fill;
			f.Controls.Add(t);
			t.Text  = s;
			f.ShowDialog(this);
		}
	}
}
