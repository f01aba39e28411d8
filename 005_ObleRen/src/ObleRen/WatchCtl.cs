using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using ZenriNex;

using Radeo.Utilities;
using calrora;
using System.Diagnostics;



namespace ObleRen
{
	/// <summary>
	/// This client is mainly used to write an event every time a data row changes.
	/// </summary>
	/// 
	[Serializable]
	public class WatchCtl : System.Windows.Forms.UserControl, ICeliumClient, IRestartable, IDataViewerComponent, AppSharp.XAML.IXAMLItem
	{
		#region Form Fields
		private System.Windows.Forms.CheckBox TraceCheckBox;
		private System.Windows.Forms.ListBox TraceList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Fields marked RestartOnChange make a change restart the watch through
		/// RestartOnPropertyChange.
		/// </summary>
		[RestartOnChange]
		public QueryClient DataSource;
		[RestartOnChange]
		public int PollFrequencyMins = 10;
		[RestartOnChange]
		public int FirstRunAfterMins = 5;
		public WatchCtl.QueryTypes QueryType;
		[Description("If true will expand each row and recurse down (if the default child is of the same type as the parent)")]
		public bool PerformDeepQuery;
		[Description("Notifications of updates to any one row will be throttled to occur once every n minutes")]
		public int ThrottleMins = 10;
		
		/// <summary>
		/// A fresh Guid per instance is the default, so each watch's event schema gets its own Uri
		/// unless one is assigned.
		/// </summary>
		public string SchemaUriToUse = Guid.NewGuid().ToString();

		XmlDataView view = null;
		XmlDataView.ProcessedLayoutForType layout = null;

		IQueryEngineHost host;
		ImageLookup picLookup;

		QueryClient runningSource;
		QueryView mainQuery;
		public Schema EventsSchema;
		private const string ChangeEventName = "Changed";
		public BusinessEventImpl ChangeEvent;
		[Description("If false will only raise events when data is complete (there are no nulls in the row)")]
		public bool EventIncompleteData = true;
		[Description("For every row that is seen, run this boolean expression and only raise the event if it evaluates to true.")]
		[RestartOnChange]
		public string CheckExpression = "";
		GenParser.ExpressionEngine.CodeStream compiledCheckExpression;

		public object Sync = new object();

		public WatchCtl()
		{
			// This call is required by the Windows.Forms Designer.
		    InitializeComponent();
		}

		#region ICeliumClient Methods

		public void BeginBulkChanges()
		{
		}

		public void EndBulkChanges()
		{
		}

		/// <summary>
		/// Usually called when the user double-clicks on the row being displayed. Returns true if the event was handled (eg it knew what to do) and false if Celium should
		/// deal with the double-click in the default way.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public bool SelectRow(DataRow row)
		{
			return true;
		}
		#endregion

		#region Misc functions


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
		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TraceCheckBox = new System.Windows.Forms.CheckBox();
			this.TraceList = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// TraceCheckBox
			// 
			this.TraceCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.TraceCheckBox.Location = new System.Drawing.Point(6, 6);
			this.TraceCheckBox.Name = "TraceCheckBox";
			this.TraceCheckBox.Size = new System.Drawing.Size(169, 15);
			this.TraceCheckBox.TabIndex = 0;
			this.TraceCheckBox.Text = "Trace Events";
			// 
			// TraceList
			// 
			this.TraceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TraceList.Location = new System.Drawing.Point(5, 27);
			this.TraceList.Name = "TraceList";
			this.TraceList.Size = new System.Drawing.Size(313, 251);
			this.TraceList.TabIndex = 1;
			// 
			// WatchCtl
			// 
			this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.Controls.Add(this.TraceList);
			this.Controls.Add(this.TraceCheckBox);
			this.Name = "WatchCtl";
			this.Size = new System.Drawing.Size(323, 295);
			this.ResumeLayout(false);

		}
		#endregion
		#region Data Source Methods

		void StartDataSource()
		{
			// FinishedSetup must run before Initialized is tested; an uninitialised source leaves
			// the previous view and query untouched.
			DataSource.FinishedSetup(host as IServiceProvider);
			if (!DataSource.Initialized)
				return;

			// The old view is disposed and the previous query view closed before the new one is
			// built, so handlers on the old view stop firing into this control.
			if (view != null)
				view.Dispose();

			// Cleanup old view
			if (runningSource != null)
				runningSource.CloseQueryView(host);

			runningSource = DataSource;
			mainQuery = DataSource.Connection;

			mainQuery.ClearTags();
			layout = new XmlDataView.ProcessedLayoutForType(null, true, this, this.Font, mainQuery, XmlDataView.ProcessedLayoutForType.LayoutTypes.Row, mainQuery);
			view = new XmlDataView(host, mainQuery, this);
			view.ListChanged += new ListChangedEventHandler(view_ListChanged);
			view.ListChanging += new ListChangedEventHandler(view_ListChanging);

		}

		public void StartingQuery(XmlDataView.ProcessedLayoutForType layout)
		{
		}

		public bool GetOptionsQEVisible(QueryView view)
		{
			return true;
		}

		public bool GetOptionsHeaderVisible(QueryView view)
		{
			return true;
		}

		public ICollection GetSelection()
		{
			return new object[] { };
		}

		public bool SelectNextInsert
		{
			set { }
		}

		public DataRow LastRowInserted
		{
			get { return null; }
			set { }
		}

		#endregion

		#region Event Methods
		Type GetType(ColumnDef cdef, Schema.ComplexType ctype)
		{
			// Fields missing from the complex type are resolved from the column's explicit type
			// name: names starting with "System." go to the runtime type, anything else to the
			// layout's custom types.
			Schema.ElementField f = ctype.FindField(cdef.SourceColumn);
			Type ret = typeof(string);
			
			if (f == null && cdef.ExplicitTypeName != null)
			{
				// Look up ordinary type if deemed 
				if (cdef.ExplicitTypeName.StartsWith("System."))
				{
					return System.Type.GetType(cdef.ExplicitTypeName);
				}
				// Look up custom type
				f = layout.ResolveExplicitTypeName(ctype, layout.View, cdef.ExplicitTypeName);
			}
			return f.PrimitiveDataType;
		}

		void SetUpSchemaForEvents()
		{
			// Without an initialised source and a complex type there is no schema, so ChangeEvent
			// stays unset.
			if (DataSource == null || !DataSource.Initialized || DataSource.Connection.CType == null)
				return;

			// arr holds flat name/type pairs, name first then type, as CreateSimpleSchema takes
			// them.
			ArrayList arr = new ArrayList();

			Schema.ComplexType type = DataSource.Connection.CType.OwnerSchema.FindElement(DataSource.Connection.TypeName);

			// If we have selected columns defined, get the selected columns rather than all columns
			if (DataSource.Connection.SelectedColumns != null)
			{
				foreach (SelectedColumn sc in DataSource.Connection.SelectedColumns)
				{
					ColumnDef cdef = sc.GetColumn(DataSource.Connection);
					// Selected columns that are not column definitions fall back to a schema field
					// of the same ID; columns matching neither are left out of the event schema.
					if (cdef != null)
					{
						arr.Add(sc.ID);
						arr.Add(GetType(sc.GetColumn(DataSource.Connection), DataSource.Connection.CType));
					}
					else
					{
						Schema.ElementField f = type.FindField(sc.ID);
						if (f != null)
						{
							arr.Add(f.Name);
							arr.Add(f.PrimitiveDataType);
						}
					}
				}
			}
			else foreach (Schema.ElementField node in DataSource.Connection.CType.Fields.Values)
				 {
					 arr.Add(node.Name);
					 arr.Add(node.PrimitiveDataType);
				 }

			EventsSchema = Schema.CreateSimpleSchema(this.Name, arr.ToArray());

			if (EventsSchema != null && EventsSchema.Root != null)
			{
				EventsSchema.Root.Name = this.Name;
				EventsSchema.Publish = false;
				EventsSchema.Uri = SchemaUriToUse;
			}
			ChangeEvent = new BusinessEventImpl();
			ChangeEvent.Init(EventsSchema, ChangeEventName, false, EventsSchema.Root, true, true);
		}

		#endregion
		

		#region Host Interface


		void SetUpTimer(bool firstTime)
		{
			if (DebugSettings.Instance.AllowBackgroundProcessing)
			{
				// Only when background processing is allowed; otherwise no poll is scheduled and
				// polling stops after this point.
				host.SetUpTimer((firstTime ? FirstRunAfterMins : PollFrequencyMins) * 60, new EventHandler(pollingTimer_Tick));
			}
		}

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			host = ws;

			// Nothing to watch without an initialised data source
			if (DataSource == null || !DataSource.Initialized)
				return;
			try
			{
				SetUpSchemaForEvents();
				// Realtime mode opens the query once and reacts to list changes; polled mode waits
				// FirstRunAfterMins before the first poll.
				if (QueryType == QueryTypes.Realtime)
					StartDataSource();
				else SetUpTimer(true);
			}
			catch (Exception ex)
			{
				ws.ReportError(this, "WatchCtl startup", "Startup Failed", "Unable to start query because of an internal error", ex.ToString(), true, null);
			}
		}
		#endregion

		void AddLog(String text)
		{
			TraceList.Items.Add(text);
		}

		#region Event handlers
		private void view_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			// Ignores changes without a valid row index, such as resets or removals past the end
			// of the view.
			if (e.NewIndex == -1 || e.NewIndex >= view.Count)
				return;
			DataRow newRow = view.ItemAt(e.NewIndex);
			HandleUpdate(newRow, e.ListChangedType);
		}

		private void view_ListChanging(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			
		}
		public void RestartOnPropertyChange(object tag)
		{
			// Cleanup old one and start a new one
			if (runningSource != null)
			{
				runningSource.CloseQueryView(host);
				runningSource = null;
			}
			OnLoadComplete(host);
		}
		#endregion

		#region Handle input of data

		

		/// <summary>
		/// Ignore the missing field indicator as this usually means that the entire field should be nil-ed
		/// </summary>
		/// <param name="row"></param>
		/// <param name="missing">Set to true if any set features in the features list are missing</param>
		/// <returns></returns>
		private XmlInfoSet TransferRowToNode(DataRow row, out bool missing)
		{
			// Only selected columns are copied, so with no selected columns the event input is
			// empty and missing stays false.
			XmlInfoSet set = new XmlInfoSet();
			set.Schema = EventsSchema;
			set.SchemaElementName = EventsSchema.Root.Name;
			missing = false;

			// Path the parent information
			if (DataSource.Connection.SelectedColumns != null)
			{
				foreach (SelectedColumn col in DataSource.Connection.SelectedColumns)
				{
					// User row subset if available
					object val = row[col.GetColumn(DataSource.Connection).GetSource()];
					// A DBNull value leaves the field unset and marks the row missing instead of
					// storing a null.
					if (val != DBNull.Value)
						set[col.ID] = val;
					else missing = true;
				}
			}
			return set;
		}

		private void HandleUpdate(DataRow row, ListChangedType changeType)
		{
			// Polled mode does nothing here; its rows are handled by ProcessRow during each poll.
			if (QueryType != QueryTypes.Polled)
			{
				bool missing = false;
				XmlInfoSet set = TransferRowToNode(row, out missing);
				
				// Non-short-circuit &, but both operands are plain bools so the result is the same
				// as &&.
				if (!EventIncompleteData & missing)
					return;

				if (TraceCheckBox.Checked)
				{
					AddLog(changeType.ToString() + " Event: ");
					AddLog(set.ToString());
					AddLog("");
				}

				// Raise the event for inserted and changed rows
				if (changeType == ListChangedType.ItemAdded || (changeType == ListChangedType.ItemChanged && QueryType != QueryTypes.Polled))
				{
					XmlDataView.ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row);
					string path = DataSource.Connection.ConstructRowPath(layout.AssociatedTable.Path, row);
					RaiseRowEvent(set, path);
				}
				return;
			}

		}
		private bool RaiseRowEvent(IDataSourceNode iset, string path)
		{
			// Returns false without firing when no handler listens for ChangeEvent; otherwise
			// returns the cancel flag set by the handlers.
			if (host.IsEventHandled(ChangeEvent))
			{
				bool cancel;
				try
				{
					host.FireEvent(ChangeEvent, CPathExpression.Compile(path), ChangeEvent.GenerateInput(path, null, iset), out cancel, new string[0]);
				}
				catch (Exception)
				{
					throw;
				}
				return cancel;
			}
			return false;
		}

		#endregion

		#region Periodic Polling Code
		public enum QueryTypes
		{
			Realtime,
			Polled
		}
		#endregion

		public void RedrawRow(DataRow row, IDictionary changedFields, bool reevaluate)
		{
			HandleUpdate(row, ListChangedType.ItemChanged);
		}

		public QueryView Root { get{ return mainQuery; } }
		public Font Font
		{
			get { return base.Font; }
		}
		public IQueryEngineHost QueryHost { get { return host; } }
		public ImageLookup PicLookup { get { return picLookup; } }

		public SelectedColumn [] GetSelectedColumns(QueryView view, ref QueryView.RowFormatter [] selRowFormatters, string nodePath, ref bool allowPreview)
		{
			bool dummy = false;
			return view.GetSelectedColumns(nodePath, out dummy);
		}

		public SortColumn [] GetSelectedSort(QueryView view)
		{
			return null;
		}

		public System.Drawing.Font PreviewFont { get { return Font; } }

		public void RefreshLayout(QueryView view)
		{
		}

		public XmlGridUpdateIndicatorConfig GetUpdateIndicatorConfig()
		{
			return new XmlGridUpdateIndicatorConfig();
		}

		public void ShowUpdate(DataRow row, XmlDataView.UpdateInfo update)
		{
		}

		public void UpdateNotification(DataRow row)
		{
		}

		public void Redraw()
		{
		}


		public void FinishedSetup(IServiceProvider host)
		{
			picLookup = (ImageLookup) host.GetService(typeof(ImageLookup));

			
		}

		void ProcessRow(DataRow row, Schema.ComplexType ctype)
		{
			// Check if its a header
			object isHeader = row["_IsHeader"];
			// Header rows are skipped so only data rows raise events.
			if (isHeader is bool && (bool)isHeader)
				return;

			if (PerformDeepQuery)
			{
				// If this is the row of the actual element then we should expand it. The way the path is set up the rows should now appear below
				XmlDataView.ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row);
				QueryView [] children = layout.View.Children;
				if (children == null || children.Length == 0)
					return;

				QueryView childTable = children[0];
				// Deep queries expand the row into its first child table, process those rows with
				// the child type, then collapse it again.
				ArrayList subRows = view.ExpandRow(row, childTable);

				RunThroughDataSource(subRows, childTable.CType);

				view.Collapse(row);

			}

			DataRowNodeWrapper set = new DataRowNodeWrapper(row, ctype);
			object res = true;

			if (!(res is bool))
			{
				host.ReportError(this, "Processing Row on Poll", "Error compiling CheckExpression", "The result of the expression is not boolean", true, null);
				return;
			}

			if ((bool)res)
			{
				XmlDataView.ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row);
				RaiseRowEvent(set, layout.View.ConstructRowPath(layout.AssociatedTable.Path, row));
			}
		}

		void RunThroughDataSource(ArrayList rowList, Schema.ComplexType ctype)
		{
			if (rowList == null)
			{
				int count = 0;

				// Lock syncronisation
				lock(Sync)
				{
					// The count is taken once; rows added during the loop are not visited and rows
					// removed are skipped by the bound check below.
					count = view.Count;
				}

				// View count can change while events are fired!
				for (int i = 0; i< count; i++)
				{
					lock(Sync)
					{
						if (i >= view.Count)
							continue;
						DataRow row = view.ItemAt(i);
						if (row != null)
							ProcessRow(row, ctype);
					}
					// Pause a while to allow other threads to let go of the lock
					Thread.Sleep(10);

				}
			}
			else
			{
				// Copies the list so processing rows cannot alter the list being enumerated.
				ArrayList query = new ArrayList(rowList);
				try
				{
					foreach (DataRow item in query)
					{
						lock(Sync)
						{
								ProcessRow(item, ctype);
						}
					}
				}
				catch (Exception ex)
				{
					throw new ApplicationException("An error occurred while processing items: " + ex.Message, ex);
				}
			}
		}

		[CeliumDesignerVerb]
		public void PollNow()
		{
			pollingTimer_Tick(null, null);
		}

		public void TimerOnNewThread()
		{
			// Cannot cache because of Merge of row changes
			StartDataSource();

			try
			{
				RunThroughDataSource(null, DataSource.Connection.CType);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Close the data source
				DataSource.CloseQueryView(host);
				// Restart the timer
				SetUpTimer(false);
			}
		}

		private void pollingTimer_Tick(object sender, EventArgs e)
		{
			// Might be called when shutting down Designer
			if (host == null)
				return;
			// This call will not cache the rows, but get the most up to date information
			DataSource.RealtimeQuery = false;

			// The poll runs on a separate thread, so row processing relies on Sync against other
			// access to the view.
			SafeInvokeHelper.StartThread(this, "TimerOnNewThread");
		}

		/// <summary>
		/// Function that is OK to call from a GUI-safe thread, since it invokes it when done on the non-GUI thread
		/// </summary>
		/// <param name="target"></param>
		/// <param name="method"></param>
		/// <param name="prams"></param>
		public void GuiSafeMethod(object target, string method, params object [] prams)
		{
			target.GetType().GetMethod(method).Invoke(target, prams);
		}

		// Invokes function as needed
		public bool CallbackOnGuiThread(object target, string method, params object [] prams)
		{
			// Returns true when the call was marshalled to the GUI thread; false means the caller
			// is already on it and must do the work itself.
			lock(Sync)
			{
				// Display any errors - check for GUI thread
				if (InvokeRequired)
				{
					SafeInvokeHelper.Invoke(this, "GuiSafeMethod", new object [] { target, method, prams });
					return true;
				}
			}
			return false;
		}
	}
}
