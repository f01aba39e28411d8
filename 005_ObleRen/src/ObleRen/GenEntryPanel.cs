/*
 * Shows the primitive fields of the record that a context manager points at, and writes edited
 * values back to the data source. OnLoadComplete stores the host, and Start subscribes to the
 * manager's context updates. Each update runs a snapshot query on the context path and fills the
 * list with one FieldValue per visible field. Selecting a row swaps an edit control into the
 * placeholder's spot. When that control reports a dirty change, a 500 ms timer copies its value
 * into the row and marks it changed. CommitChanges gathers the changed rows into a new node and
 * asks the host to run the source's update action on the last path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using static ZenriNex.Schema;

using Radeo.Utilities;

using calrora;
using ControlLib;

namespace ObleRen
{
	public class GenEntryPanel : System.Windows.Forms.UserControl, ICeliumClient, IRestartable, IEditControlHost
	{
		/// <summary>
		/// Start passes this name to host.Resolve to find the ContextManager whose updates drive
		/// the panel.
		/// </summary>
		[RestartOnChange("")]
		[ObjectSource(typeof(ZenriNex.ContextManager), null)]
		public string ContextMgr;

		private System.Windows.Forms.ListBox FieldValueList;
		private System.Windows.Forms.Button AbandonButton;
		private System.Windows.Forms.Button CommitButton;
		private System.Windows.Forms.Label FieldNameLabel;
		private System.Windows.Forms.Label PlaceHolderLabel;

		private IQueryEngineHost host;
		private System.Windows.Forms.Timer timerDelayed;
		private System.ComponentModel.IContainer components;

		public GenEntryPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.FieldValueList = new System.Windows.Forms.ListBox();
			this.AbandonButton = new System.Windows.Forms.Button();
			this.CommitButton = new System.Windows.Forms.Button();
			this.FieldNameLabel = new System.Windows.Forms.Label();
			this.PlaceHolderLabel = new System.Windows.Forms.Label();
			this.timerDelayed = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// FieldValueList
			// 
			this.FieldValueList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.FieldValueList.Font = new Font("Courier New", (float)9, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.FieldValueList.IntegralHeight = false;
			this.FieldValueList.ItemHeight = 15;
			this.FieldValueList.Location = new Point(2, 39);
			this.FieldValueList.Name = "FieldValueList";
			this.FieldValueList.Size = new Size(311, 247);
			this.FieldValueList.Sorted = false;
			this.FieldValueList.TabIndex = 0;
			this.FieldValueList.SelectedIndexChanged += new System.EventHandler(this.FieldValueList_SelectedIndexChanged);
			// 
			// AbandonButton
			// 
			this.AbandonButton.Anchor = ((AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right));
			this.AbandonButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.AbandonButton.Location = new Point(219, 286);
			this.AbandonButton.Name = "AbandonButton";
			this.AbandonButton.Size = new Size(95, 26);
			this.AbandonButton.TabIndex = 1;
			this.AbandonButton.Text = "Cancel";
			this.AbandonButton.Click += new System.EventHandler(this.AbandonButton_Click);
			// 
			// CommitButton
			// 
			this.CommitButton.Anchor = ((AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right));
			this.CommitButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CommitButton.Location = new Point(116, 286);
			this.CommitButton.Name = "CommitButton";
			this.CommitButton.Size = new Size(95, 26);
			this.CommitButton.TabIndex = 1;
			this.CommitButton.Text = "&Update";
			this.CommitButton.Click += new System.EventHandler(this.CommitButton_Click);
			// 
			// FieldNameLabel
			// 
			this.FieldNameLabel.AutoSize = true;
			this.FieldNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.FieldNameLabel.Location = new Point(8, 11);
			this.FieldNameLabel.Name = "FieldNameLabel";
			this.FieldNameLabel.Size = new Size(0, 16);
			this.FieldNameLabel.TabIndex = 2;
			// 
			// PlaceHolderLabel
			// 
			this.PlaceHolderLabel.Anchor = ((AnchorStyles) (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
			this.PlaceHolderLabel.Location = new Point(128, 9);
			this.PlaceHolderLabel.Name = "PlaceHolderLabel";
			this.PlaceHolderLabel.Size = new Size(178, 21);
			this.PlaceHolderLabel.TabIndex = 3;
			// 
			// timerDelayed
			// 
			this.timerDelayed.Interval = 500;
			this.timerDelayed.Tick += new System.EventHandler(this.timerDelayed_Tick);
			// 
			// GenEntryPanel
			// 
			this.Controls.Add(this.PlaceHolderLabel);
			this.Controls.Add(this.FieldNameLabel);
			this.Controls.Add(this.AbandonButton);
			this.Controls.Add(this.FieldValueList);
			this.Controls.Add(this.CommitButton);
			this.Name = "GenEntryPanel";
			this.Size = new Size(315, 313);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Called on host load complete
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;
			Start();
		}

		private void Start()
		{
			ContextManager cm = (ContextManager)host.Resolve(ContextMgr);
			// If nothing resolves, the panel subscribes to no updates and its list stays empty.
			if (cm == null)
			{
				return;
			}

			cm.ContextUpdate += new ContextManager.ContextUpdateHandler(mgr_ContextUpdate);
		}

		/// <summary>
		/// Re-resolves ContextMgr and subscribes again to whatever manager it now names.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			Start();
		}

		private ZenriNex.Schema.ComplexType currentCType;
		private Control currentCtl;
		private bool dirty = false;
		
		/// <summary>
		/// The most recent context. CreateNode, CommitChanges and the Cancel button all work from
		/// it, and null means no context has arrived yet.
		/// </summary>
		private ContextManager.ContextUpdateEventArgs lastUpdate = null;

		private void mgr_ContextUpdate(object owner, ContextManager.ContextUpdateEventArgs args)
		{
			if (CreateNode() != null)
			{
				CommitChanges();
			}

			this.lastUpdate = args;

			currentCType = args.CType;

			ClearControl();

			FieldValueList.Items.Clear();

			if (args.Path == null)
			{
				return;
			}

			// The context's object source must be an IQuerySourceSession, or this cast throws.
			IQuerySourceSession iss = (IQuerySourceSession)args.ObjectSource;
			QuerySource qs = iss.StartSession();
			
			object result = host.RunSnapshotQuery(qs, CPathExpression.Compile(args.Path), (FieldReference[])null);

			IDataSourceNode dataNode = null;

			// The query may return a single node or a sequence. For a sequence, only its first
			// node is shown.
			if (result is IDataSourceNode)
			{
				dataNode = (IDataSourceNode)result;
			}
			else
			{
				IDataSourceSequence list = (IDataSourceSequence)result;

				dataNode = (IDataSourceNode)Utility.GetFirst(list);
			}

			if (dataNode == null)
			{
				return;
			}

			// Lists only primitive fields that IsInternal does not hide, in the type's sorted
			// field order.
			foreach (ElementField f in args.CType.GetSortedFields())
			{
				if (f.IsTypePrimitive && !this.IsInternal(f))
				{
					FieldValue val = new FieldValue();
					val.Field = f.Name;
					val.Value = ((IDataSource)dataNode).GetChildData(f.Name);
					val.FieldObj = f;

					FieldValueList.Items.Add(val);
				}
			}
		}

		/// <summary>
		/// Hides fields marked as application data and fields whose default generates a new Guid.
		/// </summary>
		private bool IsInternal(ElementField field)
		{
			if (field.SpecialField == ElementField.SpecialFieldOptions.ApplicationData)
			{
				return true;
			}

			if (field.DefaultValue == "=Guid.NewGuid()")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Disposes and removes the edit control built for the previous selection and hides its
		/// caption.
		/// </summary>
		private void ClearControl()
		{
			if (currentCtl != null)
			{
				currentCtl.Dispose();
				this.Controls.Remove(currentCtl);
				FieldNameLabel.Hide();
				currentCtl = null;
			}
		}

		/// <summary>
		/// Set by RefreshField while it reselects a re-inserted row, so this handler does not
		/// rebuild the edit control.
		/// </summary>
		private bool ignoreSel = false;

		private void FieldValueList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ignoreSel)
			{
				return;
			}

			if (FieldValueList.SelectedIndex == -1)
			{
				return;
			}

			FieldValue fv = (FieldValue)FieldValueList.SelectedItem;

			ClearControl();

			// Calculated fields get no edit control, so they cannot be changed here.
			if (fv.FieldObj.IsCalculated)
			{
				return;
			}

			// The factory places the new control at the placeholder's bounds inside this.Controls.
			// The placeholder is then hidden in its favour.
			Control c = ControlLib.FilterCtl.GetControlForFieldType(this as IEditControlHost, fv.FieldObj, this.Controls, PlaceHolderLabel.Bounds) as Control;
			c.Anchor = PlaceHolderLabel.Anchor;
			c.Visible = true;

			PlaceHolderLabel.Visible = false;
			PlaceHolderLabel.SendToBack();	//*** must be moved z order back so labels can paint

			currentCtl = c;

			IEditControl iec = (IEditControl)currentCtl;
			iec.Value = fv.Value;
			FieldNameLabel.Text = fv.Title;
			FieldNameLabel.Show();
		}

		/// <summary>
		/// One list row: the field name, its current value, the schema field, and whether it was
		/// edited since the last CreateNode.
		/// </summary>
		public class FieldValue
		{
			public string Field;
			public object Value;
			public ElementField FieldObj;
			public bool Changed;

			/// <summary>
			/// Uses the schema title when it is non-empty, otherwise the field name.
			/// </summary>
			public string Title
			{
				get
				{
					string retVal = Field;

					if (FieldObj.Title != null && Utility.ToString(FieldObj.Title) != "")
					{
						retVal = Utility.ToString(FieldObj.Title);
					}
					return retVal;
				}
			}

			public override string ToString()
			{
				object val = Value;

				if (val == null)
				{
					val = "";
				}

				string str = Title;

				// A changed row shows as "Amount *", and a calculated one as "(Amount)".
				if (Changed)
				{
					str += " *";
				}

				if (FieldObj.IsCalculated)
				{
					str = "(" + str + ")";
				}

				// Numeric fields are parsed as double and grouped, so "1234.5" shows as 1,234.5.
				// An empty value becomes "0" first, and the all-# format renders zero as blank.
				if (this.FieldObj.PrimitiveDataType == typeof(double) || this.FieldObj.PrimitiveDataType == typeof(long) || this.FieldObj.PrimitiveDataType == typeof(int))
				{
					if (val is string && (string)val == "")
					{
						val = "0";
					}

					val = double.Parse(val.ToString());
					val = ((double)val).ToString("###,###,###,###.##");
				}
	
				if (str == null)
				{
					return val.ToString();
				}

				// Pads to 30 characters so values line up in the fixed-width Courier New list. For
				// example, "Amount *" gets 22 spaces before the value.
				str = str.PadRight(30);
				str += val.ToString();
				return str;

			}
		}


		#region IEditControlHost Members

		public Font BoldFont
		{
			get
			{
				return this.Font;
			}
		}

		/// <summary>
		/// Removing and re-inserting the same item at its index makes the ListBox redraw its
		/// ToString text. The row is then reselected with ignoreSel set.
		/// </summary>
		private void RefreshField(FieldValue val)
		{
			int n = 0;

			foreach (FieldValue v in FieldValueList.Items)
			{
				if (v == val)
				{
					FieldValueList.Items.RemoveAt(n);
					FieldValueList.Items.Insert(n, val);
					this.ignoreSel = true;
					FieldValueList.SelectedItem = v;
					this.ignoreSel = false;					
					break;
				}
				n++;
			}			
		}

		/// <summary>
		/// Called by the edit control. With a row selected, it starts the timer whose tick copies
		/// the control's value into that row.
		/// </summary>
		public void DirtyChanged(string id, bool dirty)
		{
			this.dirty = dirty;

			if (FieldValueList.SelectedIndex == -1)
			{
				return;
			}

			this.timerDelayed.Enabled = true;
		}

		public Font RegularFont
		{
			get
			{
				return this.Font;
			}
		}

		public IDataSourceNode GetEditingNode()
		{
			return null;
		}

		public IQueryEngineHost QueryHost
		{
			get
			{
				return this.host;
			}
		}

		/// <summary>
		/// fieldID is ignored; the caption is the selected row's field name.
		/// </summary>
		public string GetFieldCaption(string fieldID)
		{
			FieldValue val = (FieldValue)FieldValueList.SelectedItem;
			return val.Field;
		}
		#endregion

		/// <summary>
		/// Builds an XmlInfoSet of the context's complex type holding only the changed fields,
		/// clears their Changed flags, and redraws each row to drop the asterisk. Returns null when
		/// no context exists or nothing changed.
		/// </summary>
		private ZenriNex.IDataSourceNode CreateNode()
		{
			if (lastUpdate == null)
			{
				return null;
			}

			ZenriNex.XmlInfoSet xis = new ZenriNex.XmlInfoSet(lastUpdate.CType.OwnerSchema, lastUpdate.CType.Name);
			bool dirtyFound = false;
			foreach (FieldValue fv in FieldValueList.Items)
			{
				if (fv.Changed)
				{
					xis[fv.Field] = fv.Value;
					dirtyFound = true;
					fv.Changed = false;
				}
			}

			// Iterates a copy because RefreshField removes and re-inserts items, which would break
			// enumeration of the live collection.
			foreach (FieldValue fv in new ArrayList(this.FieldValueList.Items))
			{
				this.RefreshField(fv);
			}

			if (dirtyFound)
			{
				return xis;
			}
			else
			{
				return null;
			}
		}

		public void CommitChanges()
		{
			if (lastUpdate == null)
			{
				return;
			}

			IQuerySourceSession iss = lastUpdate.ObjectSource as IQuerySourceSession;
			QuerySource qs = iss.StartSession();

			ZenriNex.IDataSourceNode createdNode = this.CreateNode();
			if (createdNode == null)
			{
				return;
			}

			// Sends the built node with the source's UpdateAction and the last context path.
			host.RunDataSourceUpdate(this, "Updating Record", qs.UpdateAction, lastUpdate.Path, createdNode);
		}

		private void CommitButton_Click(object sender, System.EventArgs e)
		{
			CommitChanges();
		}

		private void AbandonButton_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, "Abandon changes?", "Cancel", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				if (lastUpdate == null)
				{
					return;
				}

				// Replaying the last context re-queries the record and rebuilds the list from
				// stored values.
				this.mgr_ContextUpdate(this, lastUpdate);
			}
		}

		private void timerDelayed_Tick(object sender, System.EventArgs e)
		{
			// Disabling first makes each DirtyChanged produce a single tick. The selected row then
			// takes the control's value, is marked changed and redrawn.
			this.timerDelayed.Enabled = false;

			FieldValue curr = (FieldValue)this.FieldValueList.SelectedItem;
			curr.Changed = true;
			curr.Value = ((IEditControl)currentCtl).Value;
			this.RefreshField(curr);			
		}
	}
}
