/*
 * Builds a Windows Forms data-entry panel from an array of Line rows, each holding ControlRef
 * entries, binds their edit controls to a QueryClient data source, and writes edits back through
 * the data source's insert or update actions or through a configured CommitAction. OnLoadComplete
 * or RestartOnPropertyChange calls RecreateOrResize(true), which places and registers every
 * control and then, with PrePopulate, calls StartQuery. Query results and later change events flow
 * through HandleUpdate into SetValues or ClearValuesDisable. Edits come in through DirtyChanged,
 * which is marshalled to AsyncDirtyChanged; that marks the state, re-evaluates EnabledIf
 * conditions and, when there is no button bar, arms a delayed save. The fields dirtyFlag,
 * ignoreDirties, ignoreUpdates, lastExpandedPath and newItem are shared by these paths and decide
 * whether a save inserts, updates or does nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.Collections.Generic;

using AppSharp.XAML;

using ZenriNex;
using Utility = Radeo.Utilities.Utility;

using Radeo.Utilities;
using GenParser.ExpressionEngine;
using calrora;

namespace ObleRen
{
	/// <summary>
	/// The public fields Rows, DataSource, CommitAction, ShowButtonBar and the flags further down
	/// hold the configured layout and behaviour. RestartOnPropertyChange reapplies colours and
	/// rebuilds the whole layout from them.
	/// </summary>
	[Serializable()]
	public class EntryPanel : UserControl, ICeliumClient, IEditControlHost, IRestartable, IXAMLItem, ICommandHandler, ISizeConstraint, ISupportsUserSettings, IHelpTopicContainer
	{

		public EntryPanel()
		{
			// The bold font is derived from the default Font before the designer code runs.
			// AsyncDirtyChanged puts edited captions in this font and ResetDirties restores the
			// regular Font. Because it is built only once here, a later change to Font does not
			// update it.
			boldFont = new Font(Font.FontFamily.Name, Font.Size, Font.Style | FontStyle.Bold);
			InitializeComponent();
			// ResizeRedraw repaints the whole control on every resize, because the border and
			// underline positions drawn in EntryPanel_Paint depend on Width.
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The setter invalidates the control so that the border is added or removed on the next
		/// paint.
		/// </summary>
		public bool DrawBorder
		{
			get
			{
                return drawBorder;
			}
			set
			{
                drawBorder = value;
				// Forces a repaint so the changed DrawBorder value shows at once.
				this.Invalidate();
			}
		}

		/// <summary>
		/// This declaration hides Control.BackColor and only stores the value in backColor. It
		/// reaches base.BackColor only in RestartOnPropertyChange when OverrideBackColor is true.
		/// RecreateOrResize reads this stored value, not the base colour, when it computes the
		/// button bar colour.
		/// </summary>
		[RestartOnChange("")]
		public Color BackColor
		{
			get
			{
                return backColor;
			}
			set
			{
                backColor = value;
			}
		}

		/// <summary>
		/// Hides Control.ForeColor in the same way. The value is applied to the base control only
		/// when RestartOnPropertyChange runs with OverrideBackColor set.
		/// </summary>
		[RestartOnChange("")]
		public Color ForeColor
		{
			get
			{
                return foreColor;
			}
			set
			{
                foreColor = value;
			}
		}

		/// <summary>
		/// Toggles the New and Delete buttons. Both sit inside buttonBar, so they become visible on
		/// screen only when ShowButtonBar also shows the bar.
		/// </summary>
		public bool AllowNewDelete
		{
			get
			{
                return allowNewDelete;
			}
			set
			{
                NewButton.Visible = value;
                DelButton.Visible = value;
                allowNewDelete = value;
			}
		}

		/// <summary>
		/// Saves only when there are pending edits. SaveForm can throw an ApplicationException when
		/// a value does not convert, and unlike TrySaveForm this method does not catch it.
		/// </summary>
		public void CommitChanges()
		{
			if (IsDirty)
			{
				SaveForm();
			}
		}
       
            /// <summary>
            /// The key is ControlRef.ID, the same key RecreateOrResize registers, not FieldName.
            /// The Hashtable indexer returns null for an unknown key, so an unregistered ID makes
            /// the Caption access throw NullReferenceException.
            /// </summary>
            public string GetFieldCaption(string fieldID)
        {
            ControlRef c = (ControlRef)controlLookup[fieldID];
            
            return c.Caption;
    }  
		/// <summary>
		/// Both paint passes go through EntryPanel_Paint, which paints the base background first
		/// and then draws the border and the underlines.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			EntryPanel_Paint(this, pevent);
		}

		/// <summary>
		/// The height left for form rows. Example: Height 237 with the 38-pixel bar shown gives
		/// 199; with the bar hidden it gives 237.
		/// </summary>
		public int GetHeight()
		{
			return Height - (ShowButtonBar ? buttonBar.Height : 0);
		}

        /// <summary>
        /// Returns the same item HandleUpdate passed to SetValues, ItemAt(1) of the last sequence.
        /// It returns null before any data has arrived and after an empty result.
        /// </summary>
        public IDataSourceNode GetEditingNode()
        {    
            if (lastUpdateSequence == null)
            {
                return null;
            }
            if (lastUpdateSequence.Count == 0)
            {
                return null;
            }
           IDataSourceNode n = lastUpdateSequence.ItemAt(1) as  IDataSourceNode;
            return n;
        }
     

		protected override void OnPaint(PaintEventArgs pevent)
		{
			EntryPanel_Paint(this, pevent);
		}

		/// <summary>
		/// Describes the form as a flat list that alternates field name and type, for example two
		/// controls give ["Name", their DataType, ...]. A ControlRef without an edit control is
		/// typed as String. The tag argument is ignored, and CommitAction's ActionSink attribute
		/// names this method.
		/// </summary>
		public Schema.ComplexType GetSchemaForDialog(object tag)
		{
            if (Rows == null)
                return null;

            Schema sch = new Schema();
            ArrayList list = new ArrayList();
            foreach (Line l in Rows)
            {
							foreach (ControlRef d in l.Controls)
							{
								string field = d.FieldName;

								list.Add(field);

								if (d.Ctl == null)
									list.Add(typeof(System.String));
								else
									list.Add(d.Ctl.DataType);
							}
            }
            // CreateSimpleComplexType reads the list in name/type pairs, so its length is always
            // even.
            return sch.CreateSimpleComplexType("form", (object[])list.ToArray(typeof(object)));
		}

        
		protected override void Dispose( bool disposing )
		{
			// The designer container owns DelayedSaveTimer, so disposing it stops any pending
			// delayed save.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
            
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.DelayedSaveTimer = new System.Windows.Forms.Timer(this.components);
            this.buttonBar = new System.Windows.Forms.Panel();
            this.ClearButton = new System.Windows.Forms.Button();
            this.SendButton = new System.Windows.Forms.Button();
            this.NewButton = new System.Windows.Forms.Button();
            this.DelButton = new System.Windows.Forms.Button();
            this.buttonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // DelayedSaveTimer
            // 
            this.DelayedSaveTimer.Interval = 1500;
            this.DelayedSaveTimer.Tick += new System.EventHandler(this.DelayedSaveTimer_Tick);
            // 
            // buttonBar
            // 
            this.buttonBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.buttonBar.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBar.Controls.Add(this.ClearButton);
            this.buttonBar.Controls.Add(this.SendButton);
            this.buttonBar.Controls.Add(this.NewButton);
            this.buttonBar.Controls.Add(this.DelButton);
            this.buttonBar.Location = new System.Drawing.Point(0, 198);
            this.buttonBar.Name = "buttonBar";
            this.buttonBar.Size = new System.Drawing.Size(322, 38);
            this.buttonBar.TabIndex = 100;
            this.buttonBar.Visible = false;
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ClearButton.Location = new System.Drawing.Point(252, 11);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(59, 20);
            this.ClearButton.TabIndex = 104;
            this.ClearButton.Text = "Cancel";
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // SendButton
            // 
            this.SendButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SendButton.Location = new System.Drawing.Point(181, 11);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(64, 20);
            this.SendButton.TabIndex = 103;
            this.SendButton.Text = "&OK";
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // NewButton
            // 
            this.NewButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.NewButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NewButton.Location = new System.Drawing.Point(8, 11);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(64, 20);
            this.NewButton.TabIndex = 101;
            this.NewButton.Text = "&New";
            this.NewButton.Visible = false;
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // DelButton
            // 
            this.DelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.DelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DelButton.Location = new System.Drawing.Point(76, 11);
            this.DelButton.Name = "DelButton";
            this.DelButton.Size = new System.Drawing.Size(59, 20);
            this.DelButton.TabIndex = 102;
            this.DelButton.Text = "&Delete";
            this.DelButton.Visible = false;
            this.DelButton.Click += new System.EventHandler(this.DelButton_Click);
            // 
            // EntryPanel
            // 
            this.Controls.Add(this.buttonBar);
            this.Name = "EntryPanel";
            this.Size = new System.Drawing.Size(323, 237);
            this.Resize += new System.EventHandler(this.EntryPanel_Resize);
            this.Load += new System.EventHandler(this.EntryPanel_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EntryPanel_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EntryPanel_MouseDown);
            this.buttonBar.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// With MaxWidth set, the allowed width range is two pixels wide: MaxWidth 400 gives a
        /// minimum of 398. A MaxWidth of -1 means unset and passes -1 through.
        /// </summary>
        int calrora.ISizeConstraint.MinimumWidth
        {
            get
            {
                if (MaxWidth != -1)
                {
                    return MaxWidth - 2;
                }
                else
                {
                    return -1;
                }
            }
               
        }

        /// <summary>
        /// Passes MaxHeight straight through, so -1 means no limit by the same convention as
        /// MaxWidth.
        /// </summary>
        int calrora.ISizeConstraint.MaximumHeight {
            get
            {
                    return MaxHeight;
            }
            
        }


        int calrora.ISizeConstraint.MaximumWidth
        {
            get
            {
                    return MaxWidth;
            }
        }

        /// <summary>
        /// Mirrors MinimumWidth: MaxHeight 300 gives 298, and -1 stays -1.
        /// </summary>
        int calrora.ISizeConstraint.MinimumHeight
        {
            get
            {
                if (MaxHeight != -1)
                {
                    return MaxHeight - 2;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// The host is stored before the null checks, so it is kept even when no data source is
        /// configured. The connection is initialised before the layout because RecreateOrResize
        /// looks fields up in Connection.CType. Layout is skipped when running in the server, where
        /// no window handles are created.
        /// </summary>
        public void OnLoadComplete(ZenriNex.IQueryEngineHost ws)
        {
            host = ws;
            if (DataSource == null)
            {
                return;
            }
            if (DataSource.Connection == null)
            {
                return;
            }
            DataSource.Connection.Initialize(ws, Font);
          
            if (!Platform.Instance.RunningInServer)
            {
                RecreateOrResize(true);
            }
            ClearValuesDisable();
        }


        /// <summary>
        /// Empties the ID lookup and detaches the managed controls from the panel. The edit
        /// controls and caption labels stay referenced by their ControlRef entries, so the next
        /// layout pass can add them again.
        /// </summary>
        void RemoveAllControls()
        {
            controlLookup.Clear();
            foreach (Control c in managedControls)
           {
               
                Controls.Remove(c);
            }
        }

        /// <summary>
        /// Bold variant of the panel font, exposed to callers such as edit controls that receive
        /// this panel in Init.
        /// </summary>
        public Font BoldFont
        {
            get
            {
                return boldFont;
            }
        }
        
        public Font RegularFont
        {
            get
            {
                return Font;
            }
        }

       
        /// <summary>
        /// Lays out every Line from top to bottom. With recreate true it also re-initialises the
        /// data source, re-registers and re-Inits every control and then starts the query or clears
        /// the form. With recreate false it only repositions controls. Within a row, controls
        /// before the first IsCenter control form the left group, IsCenter controls form the
        /// central group, and the rest form the right group. The left group is placed from the left
        /// edge and the right group from the right edge, and the central group shares what is left.
        /// </summary>
        void RecreateOrResize(bool recreate)
        {
            // Reset before the early returns, so a panel without rows paints no stale underlines.
            underlines = new int[0];

            ArrayList underlineList = new ArrayList();
            if (Rows == null)
                return;

            // A pre-populated form needs the connection's schema to bind fields, so without a
            // connection nothing is laid out.
            if (PrePopulate)
            {
                if (DataSource == null || DataSource.Connection == null)
                {
                    return;
                }
            }
            // Re-initialising the data source and removing the old controls must come before the
            // row loop, which adds the controls again and registers their IDs.
            if (recreate)
            {
                DataSource.Initialize(host, Font);
                RemoveAllControls();
            }

            
            // The bar colour is computed from the stored BackColor of this panel by
            // ColorUtil.CalculateColor, using Color.Black and 200.
            buttonBar.BackColor = calrora.Colors.ColorUtil.CalculateColor(this.BackColor, Color.Black, 200);
            if (ShowButtonBar)
            {
                buttonBar.Visible = true;
            }
            else
            {
                buttonBar.Visible = false;
            }

            // Anchors are used only when the panel is visible, no line has more than one IsCenter
            // control and no line uses FillHeight. In every other case anchors are left alone, and
            // EntryPanel_Resize re-runs this method with recreate false instead.
            doAnchor = true;
            if (!Visible)
            {
                doAnchor = false;
            }

            foreach (Line l in Rows)
            {
                int j = 0;
                foreach (ControlRef c in l.Controls)
                {
                    if (c.IsCenter)
                    {
                        j++;
                    }
                }
                if (j > 1)
                {
                    doAnchor = false;
                }
                if (l.FillHeight)
                {
                    doAnchor = false;
                }
            }

            // A user setting can replace the default gap of 3 pixels, and every spacing below
            // scales with it.
            if (Settings.GapOverride)
            {
                gap = Settings.Gap;
            }

            // TOP is the y position of the current row. It starts at 6 pixels with the default
            // gap.
            int TOP = gap * 2;
            int ctlNum = 0;
            foreach (Line l in Rows)
            {
                ArrayList leftSide = new ArrayList();
                ArrayList rightSide = new ArrayList();
                ArrayList centralSide = new ArrayList();
                // Once an IsCenter control has been seen, later non-center controls go to the
                // right group. Example: A, B(center), C, D give left [A], central [B] and right
                // [C, D].
                ArrayList side = leftSide;
                bool doCentralSide = false;

                if (l.Controls != null)
                {
                    foreach (ControlRef c in l.Controls)
                    {
                        if (c.IsCenter)
                        {
                            centralSide.Add(c);
                              
                            doCentralSide = true;
                        }
                        else
                        {
                            if (doCentralSide)
                            {
                                side = rightSide;
                            }
                             
                            side.Add(c);

                        }
                        // A null ID shows a message on every pass. On recreate, a duplicate ID
                        // makes Hashtable.Add throw ArgumentException.
                        if (c.ID == null)
                        {
                            MessageBox.Show(this, "One or more controls have a null ID");
                        }
                        else if (recreate)
                        {
                            controlLookup.Add(c.ID, c);
                        }
                    }
                }
  
                // Reversing the right group to [D, C] places D flush against the right edge first
                // and C to its left.
                rightSide.Reverse();

                // When set, captions in this row are forced Above and the widths of non-center
                // controls are reduced by their caption width.
                bool labelsBeside = false;
                int heightAdd;
                // The loop runs at most twice. A second pass happens only during a resize pass
                // with Beside captions, when TooSmallControls finds a central control narrower
                // than five "X" widths.
                while (true)
                {
                    int LAYOUT_LEFT = gap * 2;
                    int CENTER_LEFT = LAYOUT_LEFT;
                    // The height a FillHeight control may use. Example: height 237 with no bar,
                    // TOP 6 and gap 3 give 237 - 6 - 12 = 219.
                    int maxH = GetHeight() - TOP - gap * 4;
                    heightAdd = 0;
                    // right_left is the left edge of the free space after the left group, and
                    // right_right is its right edge after the right group. The central group fills
                    // the space between them.
                    int right_left = CENTER_LEFT;
                    int right_right = this.Width - LAYOUT_LEFT;
                    // The central group is placed last because its width depends on the space both
                    // side groups have taken.
                    foreach (ArrayList sideArray in new ArrayList[] { leftSide, rightSide, centralSide })
                    {
                        if (sideArray == rightSide)
                        {
                            // The right group starts at the panel's right margin and moves
                            // leftwards.
                            CENTER_LEFT = right_right;
                        }
                        int centralWidth = -1;
                        foreach (ControlRef c in sideArray)
                        {
                            Control ctl = (Control)c.Ctl;
                            if (ctl != null)
                            {
                       
                                // ControlRef.Width counts characters. Example: Width 10 with an
                                // 7-pixel "X" gives 70 pixels. A width wider than the panel is
                                // clamped to Width minus the left margin.
                                int width = c.Width * Utility.GetTextWidth("X", this);

                                if (width > Width - gap)
                                {
                                    width = (Width - LAYOUT_LEFT); ;
                                }
                                // The control is created and hidden so that it has a handle before
                                // it is moved. It is shown again after SetBounds below.
                                if (!ctl.Created && !Platform.Instance.RunningInServer)
                                {
                                    ctl.CreateControl();
                                    ctl.Hide();
                                }
                                if (recreate)
                                {
                                    managedControls.Add(ctl);
                                    Controls.Add(ctl);
                                }
                                // The field is looked up by FieldName in the connection's type. If
                                // any part of that chain is missing, the field is null and the
                                // whole placement block is skipped, so the control is not
                                // positioned or shown.
                                Schema.ElementField fld = this.DataSource == null || this.DataSource.Connection == null || this.DataSource.Connection.CType == null ? null : DataSource.Connection.CType.FindField(c.FieldName);

                                c.SchemaField = fld;
                                if (fld != null)
                                {
                                    if (recreate)
                                    {
                                        // Init runs only on a rebuild. A resize pass only
                                        // repositions controls that were already initialised.
                                        c.Ctl.Init(c.ID, fld, PicLookup, this);
                                    }
                                    if (sideArray == leftSide && doAnchor)
                                    {
                                        ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                                    }
                                    if (sideArray == rightSide)
                                    {
                                        // Each right-group control moves the start point left by
                                        // its width plus the gap, and the free space shrinks to
                                        // match.
                                        CENTER_LEFT -= width + gap;
                                        right_right = CENTER_LEFT;
                                        if (doAnchor)
                                        {
                                            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                                        }
                                    }
                                    if (sideArray == centralSide)
                                    {
                                        // Each central control starts at the current left edge of
                                        // the free space, which the central branch further down
                                        // advances.
                                        CENTER_LEFT = right_left;
                                        if (centralWidth == -1)
                                        {
                                            // Computed once per group. Example: right_left 100,
                                            // right_right 400, gap 3 and two central controls give
                                            // 400 - 100 - 6 = 294, so each control gets 147.
                                            centralWidth = right_right - right_left - gap * centralSide.Count;
                                        }
                                        width = centralWidth / centralSide.Count;
                                        if (doAnchor)
                                        {
                                            ctl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                        }
                                    }

                                    int LAYOUT_TOP = 0;
                                    // Caption placement priority is: a control that hides its
                                    // caption wins, then the labelsBeside retry forces Above, and
                                    // otherwise the line's setting applies.
                                    Line.CaptionLayout captionLayout = l.ShowCaptions;
                                    if (labelsBeside)
                                    {
                                        captionLayout = Line.CaptionLayout.Above;
                                    }
                                    if (!c.Ctl.DisplayCaption)
                                    {
                                        captionLayout = Line.CaptionLayout.Hidden;
                                    }
                                    if (captionLayout != Line.CaptionLayout.Hidden)
                                    {
                                        // The caption label is created lazily and reused across
                                        // rebuilds, because ControlRef keeps it.
                                        if (c.CaptionLabel == null)
                                        {
                                            c.CaptionLabel = new Label();
                                            if (!Platform.Instance.RunningInServer)
                                            {
                                                c.CaptionLabel.CreateControl();
                                            }
                                        }
                                        if (recreate)
                                        {
                                            managedControls.Add(c.CaptionLabel);
                                            Controls.Add(c.CaptionLabel);
                                        }
                                        // The label takes the control's anchor so the two move
                                        // together when the panel resizes.
                                        c.CaptionLabel.Anchor = ctl.Anchor;
                                    }
                                    int CONTROL_LEFT = CENTER_LEFT;
                                    if (captionLayout == Line.CaptionLayout.Above)
                                    {
                                        c.CaptionLabel.SetBounds(CENTER_LEFT, TOP, -1, -1);
                                        c.CaptionLabel.AutoSize = true;
                                        c.CaptionLabel.Text = c.Caption;
                                        c.CaptionLabel.BackColor = Color.Transparent;
                                        c.CaptionLabel.Show();
                                        // With the caption above, the control is pushed down by
                                        // the label's height.
                                        LAYOUT_TOP = c.CaptionLabel.Height;
                                    }
                                    if (captionLayout == Line.CaptionLayout.Beside)
                                    {
                                        // With the caption beside, the label has the control's
                                        // height so its text centres vertically next to the
                                        // control. The control then moves right and narrows by the
                                        // label width plus the gap.
                                        c.CaptionLabel.SetBounds(CENTER_LEFT, TOP + gap, -1, ctl.Height);
                                        c.CaptionLabel.AutoSize = true;
                                        c.CaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
                                        CONTROL_LEFT += c.CaptionLabel.Width + gap;
                                        c.CaptionLabel.Text = c.Caption;
                                        c.CaptionLabel.BackColor = Color.Transparent;
                                        c.CaptionLabel.Show();
                                        width -= c.CaptionLabel.Width + gap;
                                        LAYOUT_TOP = 0;
                                    }
                                    if (labelsBeside && !c.IsCenter && c.CaptionLabel != null)
                                    {
                                        width -= c.CaptionLabel.Width + gap;
                                        // In the right group the start point and the label move
                                        // right by the caption width, so the narrowed control
                                        // keeps its right edge.
                                        if (sideArray == rightSide)
                                        {
                                            int captionSize = c.CaptionLabel.Width + gap;
                                            CENTER_LEFT += captionSize;
                                            c.CaptionLabel.Left += captionSize;
                                            right_right = CENTER_LEFT;
                                            CONTROL_LEFT = CENTER_LEFT;
                                        }
                                    }
                                    int ctlHeight = ctl.Height;
                                    if (l.FillHeight)
                                    {
                                        // FillHeight stretches the control to the bottom of the
                                        // usable area, minus any caption above it, and anchors it
                                        // top and bottom when anchoring is on.
                                        ctlHeight = maxH - LAYOUT_TOP;
                                        if (doAnchor)
                                        {
                                            ctl.Anchor |= AnchorStyles.Top | AnchorStyles.Bottom;
                                        }
                                    }
                                    ctl.SetBounds(CONTROL_LEFT, TOP + LAYOUT_TOP, width, ctlHeight, BoundsSpecified.All);
                                    ctl.Show();
                                    // heightAdd ends up as the tallest control in the row,
                                    // including its caption offset, and decides where the next row
                                    // starts.
                                    if (LAYOUT_TOP + ctl.Height > heightAdd)
                                    {
                                        heightAdd = LAYOUT_TOP + ctl.Height;
                                    }
                                    if (sideArray == rightSide)
                                    {
                                        right_right = CENTER_LEFT;
                                    }
                                    if (sideArray == leftSide)
                                    {
                                        // After a left-group control, the free space and the next
                                        // start point move past it.
                                        CONTROL_LEFT += ctl.Width + gap;
                                        right_left = CONTROL_LEFT;
                                        CENTER_LEFT = CONTROL_LEFT;
                                    }
                                    if (sideArray == centralSide)
                                    {
                                        CONTROL_LEFT += width + gap;
                                        right_left = CONTROL_LEFT;
                                        CENTER_LEFT = CONTROL_LEFT;
                                    }
                                }

                            }


                        }

                    }
                    // A rebuild, a second attempt, central controls that are wide enough, or
                    // captions that are not Beside all end the loop.
                    if (recreate || labelsBeside || !TooSmallControls(l) || l.ShowCaptions != Line.CaptionLayout.Beside)
                    {
                        break;
                    }
                    labelsBeside = true;
                }
                // Example with gap 3, tallest control 20 and Underline set: TOP grows by 23, then
                // by 6 before the line is recorded, then by 6 again, so there is space on both
                // sides of the line.
                TOP += heightAdd + gap;
                if (l.ShowCaptions == Line.CaptionLayout.Beside)
                {
                    TOP += gap;
                }
                if (l.Underline)
                {
                    TOP += gap * 2;
                    underlineList.Add(TOP);
                    TOP += gap * 2;
                }
                // The underline array is rebuilt after every row, so after the last row it holds
                // every recorded line.
                underlines = (int[])underlineList.ToArray(typeof(int));
                // Tab order runs left, central, right. The right group is reversed back to its
                // declared order for numbering, then reversed again.
                foreach (ArrayList sideArray in new ArrayList[] { leftSide, centralSide, rightSide })
                {
                    if (sideArray == rightSide)
                    {
                        sideArray.Reverse();
                    }
                    foreach (ControlRef c in sideArray)
                    {
                        if (c.Ctl != null)
                        {

                            (c.Ctl as Control).TabIndex = ctlNum;
                            ctlNum++;
                        }
                    }
                    if (sideArray == rightSide)
                    {
                        sideArray.Reverse();
                    }
                }
            }

      

            // Only a rebuild reloads data: PrePopulate fetches a row, and otherwise the form is
            // cleared to default values for new entry.
            if (recreate)
                if (PrePopulate)
                {
                    StartQuery();
                }
                else
                {
                    ClearValuesDisable();
                }
           
        }

        /// <summary>
        /// Returns true when any central control in the line is narrower than five "X" widths. It
        /// always returns false in the server, where nothing is laid out on screen.
        /// </summary>
        bool TooSmallControls(Line line)
        {
            if (Platform.Instance.RunningInServer)
            {
                return false;
            }
            int minWidth = Utility.GetTextWidth("XXXXX", this);
            foreach (ControlRef c in line.Controls)
            {
               
                if (c.IsCenter)
                {
                   
                    Control ctl = (Control)c.Ctl;
                    
                    if (ctl.Width < minWidth)
                    {
                        
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Performs a full rebuild, the same as a property restart.
        /// </summary>
        private void ReCreateButton_Click(object sender, EventArgs e)
        {
            RecreateOrResize(true);
        }


        /// <summary>
        /// The ChangeEvent handler is subscribed only on the first call. Later calls close the
        /// previous query view instead, so events are not handled twice. The first result is loaded
        /// with isUpdate false, so empty fields receive their defaults.
        /// </summary>
        void StartQuery()
        {
            if (startedQuery)
            {
                DataSource.CloseQueryView(host);
            }
            else
            {
                DataSource.ChangeEvent += new QueryClient.ChangeEventHandler(DataSource_ChangeEvent);
            }
            startedQuery = true;
            DataSource.Initialize( host, Font);
            HandleUpdate(DataSource.Start(host), false);
        }
        private void EntryPanel_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds a one-row snapshot with a column per registered control ID, typed by the
        /// control's schema field. Every registered ControlRef needs a SchemaField here. A value
        /// that fails to coerce is skipped silently and leaves that cell at its default.
        /// </summary>
        DataRow CreateContextRow()
        {
            DataTable table = new DataTable();
            foreach (ControlRef c in controlLookup.Values)
            {
                table.Columns.Add(c.ID, c.SchemaField.PrimitiveDataType);
            }
            DataRow row = table.NewRow();
            foreach (ControlRef c in controlLookup.Values)
            {
                try
                {


                    object val = Compiler.Coerce(((IControlWithValue)c.Ctl).Value, c.SchemaField.PrimitiveDataType);
                    row[c.ID] = val;
                }
                catch
                {
                }
            }
            return row;
        }

        public bool IsDirty
        {
            get
            {
                return dirtyFlag;
            }
            set
            {
                dirtyFlag = value;
            }
        }


        /// <summary>
        /// Runs on the UI thread. The control is marked dirty and its caption bolded whatever the
        /// dirty argument is; only the panel flag and the timer follow that argument.
        /// </summary>
        public void AsyncDirtyChanged(string id, bool dirty)
        {
            ControlRef c = (ControlRef)controlLookup[id];
            if (c != null)
            {
                c.Ctl.Dirty = true;
                if (c.CaptionLabel != null)
                {
                    c.CaptionLabel.Font = boldFont;
                }
            }

            if (!ShowButtonBar)
            {
                // Turning the timer off and on restarts its 1500 ms countdown, so an auto-save
                // happens 1.5 seconds after the last edit. A dirty value of false leaves the timer
                // stopped.
                DelayedSaveTimer.Enabled = false;
                DelayedSaveTimer.Enabled = dirty;
            }

            dirtyFlag = dirty;

            // Any edit can change EnabledIf results, so the conditions are re-evaluated after each
            // one.
            UpdateContextRow();
        }

        /// <summary>
        /// Edit notifications are dropped while SetValues or ClearValuesDisable write values, so
        /// loading data does not count as an edit. The others are passed to AsyncDirtyChanged
        /// through SafeInvokeHelper.
        /// </summary>
        public void DirtyChanged(string id, bool dirty)
        {
            if (ignoreDirties)
                return;

            SafeInvokeHelper.Invoke(this, false, "AsyncDirtyChanged", new object[] { id, dirty });
        }


        /// <summary>
        /// Names in EnabledIf expressions are resolved as columns of the context row, which are the
        /// control IDs. An unknown name makes the DataRow indexer throw.
        /// </summary>
        private object EnabledConditionCallback(ExpressionEngine engine, string prop)
        {
            DataRow row = (DataRow)engine.Tag;
            return row[prop];
        }

        /// <summary>
        /// Every control receives the same snapshot row and has its Path cleared. Each non-empty
        /// EnabledIf is then evaluated and coerced to bool. A result that does not become a bool
        /// leaves Enabled unchanged.
        /// </summary>
        void UpdateContextRow()
        {
            DataRow row = CreateContextRow();
            foreach (ControlRef c in controlLookup.Values)
            {
                IEditControl ctl = c.Ctl;
                ctl.ParentContextRow = row;
                ctl.Path = null;
            }
            ExpressionEngine engine = new ExpressionEngine();
            engine.Tag = row;
            engine.PluginProperties = new GenParser.ExpressionEngine.ExpressionEngine.PropertyGetDelegate(EnabledConditionCallback);
            foreach (Line l in Rows)
            {
                foreach (ControlRef c in l.Controls)
                {
                    if (c.EnabledIf != null && c.EnabledIf != "")
                    {

                        object val = engine.Execute(c.EnabledIf);
                        val = Compiler.Coerce(val, typeof(bool));
                        if (val is bool)
                        {
                            if ((bool)val)
                            {
                                c.Ctl.Enabled = true;
                            }
                            else
                            {
                                c.Ctl.Enabled = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a missing field, a missing default, or a default whose string form is
        /// empty. Any other default is coerced to the field's primitive type.
        /// </summary>
        object GetDefault(Schema.ElementField field)
        {
            if (field != null && field.GetDefaultValue() != null && field.GetDefaultValue().ToString() != "")
            {
                return Compiler.Coerce(field.GetDefaultValue(), field.PrimitiveDataType);
            }
            return null;
        }

        /// <summary>
        /// Values are read by FieldName. A missing value keeps the control's current value on an
        /// update, but on a fresh load it resets the control to its default. Every control ends up
        /// clean and enabled.
        /// </summary>
        void SetValues(IDataSourceNode node, bool isUpdate)
        {

            ignoreDirties = true;
            foreach (Line l in Rows)
            {
                foreach (ControlRef c in l.Controls)
                {
                    string id = c.FieldName;
                    object val = ((IDataSource)node).GetChildData(id);

                    if (val != null)
                        ((IControlWithValue)c.Ctl).Value = val;


                    else if (!isUpdate)
                        ((IControlWithValue)c.Ctl).Value = GetDefault(c.SchemaField);

                    
                    c.Ctl.Dirty = false;
                    c.Ctl.Enabled = true;
                }
            }
            // The context row is refreshed before dirty tracking is re-enabled, so the enabled
            // states match the loaded values.
            UpdateContextRow();
            ignoreDirties = false;
        }

        /// <summary>
        /// Returns false when the user cancels or the save fails, and callers then stop their own
        /// work. A pending auto-save is flushed before the fields are reset. A pre-populated form
        /// disables its fields until a row arrives, while a plain entry form leaves them enabled.
        /// </summary>
        bool ClearValuesDisable()
        {
            if (ShowButtonBar && IsDirty)
            {
                if (MessageBox.Show(this, "This form has been asked to refresh to display new data. However, you have not committed the edited data in this form. Click OK to save changes and display the new data, or Cancel to continue editing and ignore this update", "Form Refresh", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return false;
                }
                if (!SaveForm())
                {
                    return false;
                }
            }
            if (dirtyFlag && !ShowButtonBar)
            {
                // Calling the tick handler directly saves the pending edits at once instead of
                // waiting for the timer.
                DelayedSaveTimer_Tick(null, null);
            }

            ignoreDirties = true;
            foreach (Line l in Rows)
            {
                foreach (ControlRef c in l.Controls)
                {
                    if (c.Ctl != null)
                    {
                        object val = GetDefault(c.SchemaField);
                        ((IControlWithValue)c.Ctl).Value = val;

                        if (PrePopulate)
                        {
                            c.Ctl.Enabled = false;
                        }
                        else
                        {
                            c.Ctl.Enabled = true;
                        }
                        c.Ctl.Dirty = false;
                    }
                }
            }
            ignoreDirties = false;

            dirtyFlag = false;

            return true;
        }

        /// <summary>
        /// The data source's expanded path for the loaded row. SaveForm uses it to update and
        /// DelButton_Click uses it to delete.
        /// </summary>
        string GetRowPath()
        {
            return DataSource.ExpandedPath;
        }

        /// <summary>
        /// Loads a query result into the form. ignoreUpdates drops Update events while a save is
        /// running, but Insert and initial loads still pass. With a button bar and unsaved edits,
        /// everything except Update events is dropped, so the user's edits are kept.
        /// </summary>
        void HandleUpdate(object val, bool isUpdate)
        {
            if (ignoreUpdates && isUpdate)
            {
                return;
            }
            try
            {
                if (dirtyFlag && !ShowButtonBar)
                {
                    DelayedSaveTimer_Tick(null, null);
                }

                if (ShowButtonBar && IsDirty && !isUpdate)
                {
                    return;
                }

                // The path is recorded before the result is checked, so even an empty result
                // changes which row a later save targets.
                lastExpandedPath = GetRowPath();

                if (val == null)
                {
                    if (!ClearValuesDisable())
                    {
                        return;
                    }
                }
                else if (val is IDataSourceSequence || val is IDataSourceNode)
                {
                    if (val is IDataSourceNode)
                    {
                        // A single node is wrapped in a one-item sequence so that both shapes
                        // follow the same path.
                        val = new XmlSequence(false, new ArrayList(new IDataSourceNode[]{(IDataSourceNode)val}));
                    }
                    
                    IDataSourceSequence list = val as IDataSourceSequence;
                    lastUpdateSequence = list;

                    if (list.Count == 0)
                    {
                        ClearValuesDisable();
                        return;
                    }
                    SetValues(list.ItemAt(1) as IDataSourceNode, isUpdate);
                }
                else
                {
                    // Any other payload type, like any other exception in this method, ends up in
                    // the error message box below, and ResetDirties is skipped.
                    throw new ApplicationException("Bad data format");
                }
                ResetDirties();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "An error occurred while populating the dialog: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Always returns true, so every Invalidate, Insert and Update event applies whatever its
        /// path is.
        /// </summary>
        bool CheckPath(string path)
        {
            return true;
        }

        /// <summary>
        /// Done and Invalidate clear the form. Restart re-runs StartQuery, which closes the old
        /// view. Insert loads as new data and Update loads with isUpdate true. Other event types
        /// are ignored.
        /// </summary>
        private void DataSource_ChangeEvent(object sender, QueryClient.ChangeEventArgs args)
        {
            if (args.Type == ChangeType.Done)
            {
                ClearValuesDisable();
            }
            else if (args.Type == ChangeType.Invalidate)
            {
                if (CheckPath(args.Path))
                {
                    ClearValuesDisable();
                }
            }
            else if (args.Type == ChangeType.Restart)
            {
                StartQuery();
            }
            else if (args.Type == ChangeType.Insert)
            {
                if (CheckPath(args.Path))
                {
                    HandleUpdate(args.Value, false);
                }
            }
            else if (args.Type == ChangeType.Update)
            {
                if (CheckPath(args.Path))
                {
                    HandleUpdate(args.Value, true);
                }
            }
        }

        /// <summary>
        /// Returns false at once when there is nothing to commit to. ignoreUpdates is set for the
        /// whole save, so change events caused by the save do not reload the form.
        /// </summary>
        private bool SaveForm()
        {
            if (CommitAction == null && !CommitToDataSource)
            {
                return false;
            }
            ignoreUpdates = true;
            bool hadError = false;
            try
            {
                XmlInfoSet set = new XmlInfoSet();
                // Only a pre-populated form takes its schema from the connection. Otherwise the
                // set keeps the schema XmlInfoSet starts with.
                if (PrePopulate)
                {
                    set.Schema = DataSource.Connection.CType.OwnerSchema;
                    set.SchemaElementName = DataSource.Connection.CType.Name;
                }
                Schema.ComplexType S = set.Schema.FindElement(set.SchemaElementName);

                foreach (Line l in Rows)
                {
                    foreach (ControlRef c in l.Controls)
                    {
                        // The insert/update set holds only dirty, non-null values, converted to
                        // the schema types with Convert.ChangeType. A failed conversion throws an
                        // ApplicationException naming the caption, which leaves this method.
                        if (c.Ctl.Dirty)
                        {
                            string id = c.FieldName;
                            if (((IControlWithValue)c.Ctl).Value != null)
                            {
                                object val = ((IControlWithValue)c.Ctl).Value;
                                Schema.ElementField field = S.FindField(c.FieldName);
                                try
                                {
                                    if (field.PrimitiveDataType != null)
                                    {
                                        val = Convert.ChangeType(val, field.PrimitiveDataType);
                                    }
                                    set.Add(id, val);
                                   

                                }
                                catch (Exception)
                                {
                                    throw new ApplicationException("The value for " + c.Caption + " is invalid. Please enter a valid value.");
                                }
                            }
                        }
                    }
                }

                // The CommitAction table holds the row path under "Path" and every non-null value,
                // dirty or not, keyed by FieldName. A field named "Path", or two controls sharing
                // a FieldName, make Hashtable.Add throw ArgumentException.
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht.Add("Path", lastExpandedPath);
                foreach (Line l in Rows)
                {
                    foreach (ControlRef c in l.Controls)
                    {
                        string id = c.FieldName;
                        if (((IControlWithValue)c.Ctl).Value != null)
                        {
                            ht.Add(id, ((IControlWithValue)c.Ctl).Value);
                        }
                    }
                }
                try
                {
                    

                    if (CommitToDataSource)
                    {
                        // newItem, set by the New button, chooses an insert. Otherwise the loaded
                        // row at lastExpandedPath is updated.
                        if (newItem)
                        {
                             if (DataSource.SourceSession.StartSession().InsertAction != null)
                            {
                                 CPathExpression cpath = CPathExpression.Compile(DataSource.Connection.Path);
                                string stitle = "Adding new " + DataSource.Connection.CType.Name + " item from dialog";
                                // The insert is tracked so that OnActionSuccess runs when it
                                // completes, and Track cancels any earlier tracked action.
                                Track(host.TrackAction(stitle, new TrackActionCallbackHandler(OnActionSuccess)));
                                host.RunDataSourceInsert(this, stitle , DataSource.SourceSession.StartSession().InsertAction, cpath.ToString(false), set);
                            }
                            else
                            {
                                host.ReportError(this, "Saving Dialog", "No insert action is configured in the target data source", "This dialog is configured to insert data into the data source to which it is attached, however this data source does not support inserting. This is an internal error.", true, null);
                                return false;
                            }
                        }
                        else
                        {
                            if (DataSource.SourceSession.StartSession().UpdateAction != null)
                            {
                                if (lastExpandedPath != null)
                                {
                                    host.RunDataSourceUpdate(this, "Adding new " + DataSource.Connection.CType.Name + " item from dialog", DataSource.SourceSession.StartSession().UpdateAction, lastExpandedPath, set);
                                }
                                else
                                {
                                    host.ReportError(this, "Saving Dialog", "No active row to edit", "The data being committed in the dialog is set to update a data source, but it is not associated with a particular row. This is an internal error.", true, null);
                                    hadError = true;
                                    return false;
                                }
                            }
                            else
                            {
                                host.ReportError(this, "Saving Dialog", "No update action is configured in the target data source", "This dialog is configured to update the data source to which it is attached, however this data source does not support updating. This is an internal error.", true, null);
                                hadError = true;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // CommitAction receives the panel, the host and the value table when
                        // CommitToDataSource is false.
                        CommitAction.Run(this, host, ht, null);
                    }
                }
                catch (Exception ex)
                {
                    host.ReportError(this, "Saving Dialog", "The dialog data could not be committed. ", ex.Message, true, null);
                    hadError = true;
                    return false;
                }
                // In button-bar mode a successful save empties the form. In auto-save mode the
                // saved values stay on screen.
                if (ShowButtonBar)
                {
                    IsDirty = false;
                    ClearValuesDisable();
                }
                return true;

            }
            finally
            {
                // When hadError is false, including when an exception leaves the value conversion
                // above, every dirty marker is cleared here.
                ignoreUpdates = false;
                if (!hadError)
                {
                    ResetDirties();
                }
            }
        }

        /// <summary>
        /// Stops any pending auto-save and marks every control clean, restoring regular caption
        /// fonts. Null rows, lines and edit controls are skipped.
        /// </summary>
        void ResetDirties()
        {
            DelayedSaveTimer.Enabled = false;
            dirtyFlag = false;
            if (Rows != null)
            {
                foreach (Line l in Rows)
                {
                    if (l.Controls != null)
                    {
                        foreach (ControlRef c in l.Controls)
                        {

                            if (c.Ctl != null)
                            {

                                c.Ctl.Dirty = false;
                                if (c.CaptionLabel != null)
                                {
                                    c.CaptionLabel.Font = Font;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only one action is tracked at a time. A different tag cancels tracking of the previous
        /// one, while the same tag, compared with Equals, is kept.
        /// </summary>
        private void Track(object trackTag)
        {
            if (currentTrackTag != null && !currentTrackTag.Equals(trackTag))
            {
                host.CancelActionTrack(currentTrackTag);
            }
            currentTrackTag = trackTag;
        }

        /// <summary>
        /// Runs after a tracked insert succeeds. With ClearOnUpdate the form is emptied. If that
        /// clear is refused, newItem stays true and the next save inserts again.
        /// </summary>
        private void OnActionSuccess(string title)
        {
            if (ClearOnUpdate)
            {
                ResetDirties();
                if (!ClearValuesDisable())
                {
                    return;
                }
            }
            newItem = false;
        }

        /// <summary>
        /// Turns exceptions into a message box. It returns true whenever SaveForm does not throw,
        /// even when SaveForm itself returned false.
        /// </summary>
        bool TrySaveForm()
        {
            try
            {
                SaveForm();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The form could not be saved: " + ex.Message + "\r\nAn attempt will be made to save the data again the next time it is changed.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Also called directly with null arguments to flush edits. The timer and flag are cleared
        /// before saving, so a second call saves nothing. When background processing is off, the
        /// flag is cleared but the controls stay marked dirty.
        /// </summary>
        private void DelayedSaveTimer_Tick(object sender, EventArgs e)
        {
            DelayedSaveTimer.Enabled = false;
            dirtyFlag = false;
            if (!DebugSettings.Instance.AllowBackgroundProcessing)
            {
                return;
            }
            TrySaveForm();
        }

        private Color backColor;
        private Color foreColor;
        [RestartOnChange("")]
        public bool OverrideBackColor = false;
        /// <summary>
        /// Set by EntryPanel_Resize once a row's central controls become too narrow. After that,
        /// every resize recomputes the layout even when anchors are in use.
        /// </summary>
        private bool layoutOverride;
        private IDataSourceSequence lastUpdateSequence;
        private bool allowNewDelete = false;

        /// <summary>
        /// The form definition, one Line per visual row. When it is null the layout does nothing
        /// and the help topic list is empty.
        /// </summary>
        [RestartOnChange()]
        public Line[] Rows;

        bool drawBorder = true;

        /// <summary>
        /// Starts from the theme colours and applies the stored colours only when OverrideBackColor
        /// is set. Then it clears dirty state and rebuilds everything outside the server.
        /// </summary>
        public void RestartOnPropertyChange(object tag)
        {
            base.BackColor = GxUtils.Instance.ThemeBackColorLight;
            base.ForeColor = System.Drawing.SystemColors.ControlText;
            if (this.OverrideBackColor)
            {
                base.BackColor = this.backColor;
                base.ForeColor = this.foreColor;
            }
            
            ResetDirties();
            
            if (!Platform.Instance.RunningInServer)
            {
                RecreateOrResize(true);

            }

        }

        /// <summary>
        /// Takes the image lookup that Init passes to controls and a first host. OnLoadComplete
        /// later replaces this host with its own argument.
        /// </summary>
        public void FinishedSetup(IServiceProvider host)
        {
            PicLookup = (ImageLookup)host.GetService(typeof(ImageLookup));
            this.host = (IQueryEngineHost)host.GetService(typeof(IQueryEngineHost));
        }

        /// <summary>
        /// Only "Clear" is handled here. Any other command, including SetFocus from
        /// AcceptedCommands, is forwarded to the focused child without the args array.
        /// </summary>
        public bool ExecuteCommand(string command, ref string message, params object[] args)
        {
            if (command == "Clear")
            {
                ClearValuesDisable();
                return true;
            }

            if (this.ActiveControl is ICommandHandler)
            {
                ICommandHandler c = this.ActiveControl as ICommandHandler;
                return c.ExecuteCommand(command, ref message);
            }
            return false;
        }

        public bool CanAcceptCommand(string command)
        {
            return false;
        }

        /// <summary>
        /// Re-runs the layout without rebuilding when anchors are not in use or the override is
        /// set. A row whose central controls are too narrow turns on the override for all later
        /// resizes.
        /// </summary>
        private void EntryPanel_Resize(object sender, System.EventArgs e)
        {
            if (doAnchor == false || layoutOverride)
            {
                RecreateOrResize(false);
            }
            if (Rows != null)
            {
                foreach (Line l in Rows)
                {
                    if (TooSmallControls(l))
                    {
                        layoutOverride = true;
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// A new table is built on every read, so callers cannot change the panel's command list.
        /// </summary>
        public Hashtable AcceptedCommands
        {
            get
            {
                Hashtable ht = new Hashtable();
                ht.Add("Clear", "Clear");
                ht.Add("SetFocus", "SetFocus");
                return ht;
            }
        }

        #region ISupportsUserSettings Members

        [PropertyNonSerialized()]
        public Type UserSettingsType
        {
            get
            {
                return Settings.GetType();
            }
        }

        /// <summary>
        /// A null value resets the settings to defaults. Any value that is not an
        /// EntryPanelUserSettings throws InvalidCastException. Either way the panel restarts, so a
        /// gap override takes effect at once.
        /// </summary>
        [PropertyNonSerialized()]
        public object UserSettings
        {
            get
            {
                return Settings;
            }
            set
            {
                if (value == null)
                {
                    CreateDefaultSettings();
                }
                else
                {
                    Settings = (EntryPanelUserSettings)value;
                }

                RestartOnPropertyChange(null);
            }
        }

        /// <summary>
        /// Creates default user settings for the panel
        /// </summary>
        private void CreateDefaultSettings()
        {
            Settings = new EntryPanelUserSettings();
        }

        #endregion

        [NonSerialized()]
        [Browsable(false)]
        public EntryPanelUserSettings Settings = new EntryPanelUserSettings();


        public IQueryEngineHost QueryHost
        {
            get { return host; }
        }


        /// <summary>
        /// The border is inset one pixel so it fits inside the client area. Underlines run from 2
        /// gaps to Width minus 4 gaps: with width 323 and gap 3, from 6 to 311 at each recorded y.
        /// </summary>
        private void EntryPanel_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (DrawBorder)
            {
                e.Graphics.DrawRectangle(SystemPens.ControlDark, new Rectangle(0, 0, Width - 1, Height - 1));
            }
            foreach (int i in underlines)
            {
               
                e.Graphics.DrawLine(SystemPens.ControlDark, gap * 2, i, Width - gap * 4, i);
            }
        }

        /// <summary>
        /// True commits through the data source's insert or update actions, and false runs
        /// CommitAction with the value table.
        /// </summary>
        public bool CommitToDataSource = true;

        /// <summary>
        /// -1 means no size constraint and is passed through by the ISizeConstraint members.
        /// </summary>
        public int MaxWidth = -1;

        public int MaxHeight = -1;

        /// <summary>
        /// True loads a row after every rebuild and keeps the fields disabled until one arrives.
        /// False gives an enabled, blank entry form.
        /// </summary>
        public bool PrePopulate = true;

           [RestartOnChange()	]
        public QueryClient DataSource = new QueryClient();

        private ZenriNex.IQueryEngineHost host;

        int[] underlines = new int[0];

    

        Font boldFont;

        ImageLookup PicLookup;

        /// <summary>
        /// Maps ControlRef.ID to its ControlRef. It is filled only during a rebuild and used for
        /// captions, dirty marking and the context row.
        /// </summary>
        Hashtable controlLookup = new Hashtable();
        ArrayList managedControls = new ArrayList();
        /// <summary>
        /// Path of the loaded row, or null when no row is loaded. A null path makes an update or
        /// delete report an error instead.
        /// </summary>
        string lastExpandedPath;

           [ActionSink("GetSchemaForDialog", -1)
            	]
            	[RestartOnChange()	]
        public ActionConfig CommitAction;

        /// <summary>
        /// True gives explicit OK and Cancel with a prompt before discarding edits. False saves
        /// automatically through DelayedSaveTimer.
        /// </summary>
        [RestartOnChange("Layout")]
        public bool ShowButtonBar = false;
        /// <summary>
        /// When true, a successful insert empties the form.
        /// </summary>
        public bool ClearOnUpdate = false;

        /// <summary>
        /// Base spacing in pixels, doubled for margins. It can be replaced through Settings.
        /// </summary>
        int gap = 3;


        bool dirtyFlag = false;


        /// <summary>
        /// Failures are shown to the user instead of propagating.
        /// </summary>
        private void SendButton_Click(object sender, System.EventArgs e)
        {
            TrySaveForm();
        }

        /// <summary>
        /// Abandons the edit and forgets the loaded row, so a later save has no row to update.
        /// </summary>
        private void ClearButton_Click(object sender, System.EventArgs e)
        {
            if (!ClearValuesDisable())
            {
                return;
            }
            IsDirty = false;
            newItem = false;
            lastExpandedPath = null;
        }

        /// <summary>
        /// Clears the form, then marks it as new so the next SaveForm inserts instead of updating.
        /// </summary>
        private void NewButton_Click(object sender, System.EventArgs e)
        {
            if (!ClearValuesDisable())
            {
                return;
            }
            newItem = true;
            lastExpandedPath = null;
            SetValues(new XmlInfoSet(), false);
        }

        private void DelButton_Click(object sender, System.EventArgs e)
        {
            // Pending edits are discarded before the delete. The fields are not cleared
            // afterwards.
            ResetDirties();
            try
            {
                if (CommitToDataSource)
                {
                    if (DataSource.SourceSession.StartSession().DeleteAction != null)
                    {

                        if (lastExpandedPath != null)
                        {
                            host.RunDataSourceDelete(this, "Deleting a " + DataSource.Connection.CType.Name + " item from dialog", DataSource.SourceSession.StartSession().DeleteAction, DataSource.Connection.TypeName, lastExpandedPath);
                        }
                        else
                        {
                            host.ReportError(this, "Deleting Item In Dialog", "No item selected", "A record is not currently loaded into the dialog. Select an item before deleting.", true, null);
                        }
                    }
                    else
                    {
                        host.ReportError(this, "Saving Dialog", "No delete action is configured in the target data source", "This dialog is configured to update the data source to which it is attached, however this data source does not support deleting. This is an internal error.", true, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "The dialog data could not be committed. " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// A right-click in the host's design mode shows the panel's current size.
        /// </summary>
        private void EntryPanel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && host.DesignMode)
            {
                MessageBox.Show(this, "Size: " + Width.ToString() + ", " + Height.ToString());
            }
        }

        /// <summary>
        /// One visual row of the form. The order of Controls decides the left, central and right
        /// groups in RecreateOrResize.
        /// </summary>
        [Serializable()]
        public class Line
        {
            public enum CaptionLayout
            {
                    Above = 0,
                    Beside = 1,
                    Hidden = 2,
            }

            public ControlRef[] Controls;

            /// <summary>
            /// Stretches the row's controls to the bottom of the usable area and turns off
            /// anchoring for the whole panel.
            /// </summary>
            public bool FillHeight = false;

            /// <summary>
            /// Caption placement for the row. Beside may fall back to Above when the row's central
            /// controls get too narrow.
            /// </summary>
            public CaptionLayout ShowCaptions = CaptionLayout.Above;

            /// <summary>
            /// Draws a separator line below the row, with two gaps of space on each side.
            /// </summary>
            public bool Underline = false;

            public string ID = "?";
            /// <summary>
            /// Falls back to "?" when ID is null.
            /// </summary>
            public override string ToString()
            {
                if (ID != null)
                {
                    return ID;
                }
                return "?";
            }
           
        }

        /// <summary>
        /// One help topic per ControlRef, built from its ID and Caption.
        /// </summary>
        [PropertyNonSerialized()]
        public ZenriNex.HelpTopicItem[] Topics
        {
            get
            {
                ArrayList topics = new ArrayList();
                if (Rows != null)
                {
                    foreach (Line l in Rows)
                    {
                        foreach (ControlRef c in l.Controls)
                        {
                            ZenriNex.HelpTopicItem topic = new ZenriNex.HelpTopicItem(c.ID, c.Caption);
                            topics.Add(topic);

                        }
                    }
                }
                return (ZenriNex.HelpTopicItem[])topics.ToArray(typeof(ZenriNex.HelpTopicItem));
            }
        }

        [PropertyNonSerialized()]
        public string FocusTopic
        {
            get
            {
                if (this.ActiveControl == null)
                {
                    return null;
                }
                return this.ActiveControl.Name;
            }
        }

        /// <summary>
        /// Adds the schema URI and type name once the data source is initialised and has a type.
        /// </summary>
        [PropertyNonSerialized()]
        public ZenriNex.HelpTopicItem MainTopic
        {
            get
            {
                if (DataSource.Initialized && DataSource.Connection.CType != null)
                {
                    return new ZenriNex.HelpTopicItem(this.Name, this.Name, DataSource.Connection.CType.OwnerSchema.Uri, DataSource.Connection.CType.Name);


                }
                return new ZenriNex.HelpTopicItem(this.Name, this.Name);
            }
        }

        /// <summary>
        /// Cleared by RecreateOrResize when anchors cannot keep the layout correct, which makes
        /// EntryPanel_Resize redo the layout.
        /// </summary>
        bool doAnchor = true;

        /// <summary>
        /// Suppresses DirtyChanged while values are written in code.
        /// </summary>
        bool ignoreDirties = false;
        /// <summary>
        /// Set only during SaveForm, so that Update events caused by the save are dropped.
        /// </summary>
        bool ignoreUpdates = false;

        /// <summary>
        /// Set by the New button and cleared after a successful insert or a Cancel.
        /// </summary>
        bool newItem = false;
        object currentTrackTag = null;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Timer DelayedSaveTimer;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.Panel buttonBar;
        private System.Windows.Forms.Button NewButton;
        private System.Windows.Forms.Button DelButton;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Records whether ChangeEvent has been subscribed, so StartQuery subscribes only once.
        /// </summary>
        private bool startedQuery;
        #endregion

    }
}
