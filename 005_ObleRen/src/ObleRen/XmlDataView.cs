/*
 * Presents hierarchical query results to a grid as one flat, ordered list of DataRows (rowList),
 * where expanding a row inserts its child rows directly beneath it with a deeper indent. Each
 * displayed query has a ProcessedLayoutForType, which turns the view's columns into cell lists,
 * and a TableForSequence, which runs the query, builds the row table, keeps rows sorted and
 * applies later change notifications to the shared list. Init (or the three-argument constructor)
 * must run first, and the query view's Tag must already hold the primary layout. SetUpMenu builds
 * the row context menu and records state in ActiveMenuConfig, which the menu click handlers read
 * afterwards. Copy, paste, drag-and-drop and quick entry all write back through the owner host's
 * insert, update, delete and transfer calls; the grid then reflects the result when the change
 * events arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Radeo.Utilities;
using calrora;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using calrora.Grid.Cells;

namespace ObleRen
{
	public partial class XmlDataView : calrora.IGridSource, IDisposable
	{
		/// <summary>
		/// Taken from entry 0 of the top-level query's Tag list in Init; ReCreateView rebuilds the
		/// main table from it and Close closes it.
		/// </summary>
		public ProcessedLayoutForType PrimaryLayout;
		/// <summary>
		/// Table for the top-level query; ReCreateView closes it and replaces it with a new one.
		/// </summary>
		private TableForSequence mainTableForSequence;
		private QueryView topLevelQuery;
		/// <summary>
		/// Host used to resolve data sources, run inserts, updates and deletes, fire events and
		/// report errors; TableForSequence reads it through its view reference.
		/// </summary>
		private IQueryEngineHost owner;
		private IDataViewerComponent grid;

		/// <summary>
		/// Names of bookkeeping columns that AddTableColumns adds to every row table; besides the
		/// queried fields, each row carries its layout, update bitmask, child views, indent,
		/// expansion state, active child layout and column extender sessions.
		/// </summary>
		internal const string LayoutField = "_Layout";
		internal const string LooksCache = "_LooksCache";
		internal const string UpdatesField = "_Updates";
		internal const string ChildrenField = "_Children";
		internal const string IndentField = "_Indent";
		internal const string ExpandedField = "_Expanded";
		public const string ActiveChildField = "_ActiveChild";
		internal const string ColumnExtendersField = "_ColExt";
		/// <summary>
		/// IDs of the two synthetic cells: the quick-entry placeholder, and the tree expander,
		/// whose ID is also the Source value that ConstructCells skips.
		/// </summary>
		internal const string QuickEntryCellID = "QuickEntry";
		internal const string TreeCellID = "Tree";

		/// <summary>
		/// Set by SetUpMenu; the New, Open, Go To and Delete handlers read its lookup table and
		/// ConfirmDelete, so a menu must be built before any of them runs.
		/// </summary>
		private MenuConfig ActiveMenuConfig;

		/// <summary>
		/// Fixes the page size at 20 and turns the 1-based page into a row offset, e.g. page 3
		/// gives (3-1)*20 = 40 and page 1 gives 0; it does not run the query.
		/// </summary>
		public void SetPage(TableForSequence seq, int page)
		{
			seq.RowsToReturn = 20;
			int startRow = (page-1)*seq.RowsToReturn;
			seq.StartingAtRow = startRow;
		}
		/// <summary>
		/// Works out the offset from the table's current RowsToReturn and reruns the query on the
		/// table's stored path, with no filters, only when that offset differs from the one already
		/// in use.
		/// </summary>
		public void ChangePage(ProcessedLayoutForType layout, int page)
		{
			int startRow = (page-1) * layout.AssociatedTable.RowsToReturn;
			if (layout.AssociatedTable.StartingAtRow != startRow)
			{
				SetPage(layout.AssociatedTable, page);
				layout.AssociatedTable.RunQuery(layout.AssociatedTable.Path, null);
			}
		}

		/// <summary>
		/// Expands onto the first page; paging only takes effect for views that expect large result
		/// sets.
		/// </summary>
		public ArrayList ExpandRow(DataRow row, QueryView view)
		{
			return ExpandRow(row, view, 1);
		}

		/// <summary>
		/// Builds a Row layout for the child view, then starts a TableForSequence whose rows are
		/// inserted into rowList right after the parent row with indent + 1. A page of -1 turns
		/// paging off. Returns the child table's own row list. On any failure the row is marked not
		/// expanded and the error is rethrown wrapped.
		/// </summary>
		public ArrayList ExpandRow(DataRow row, QueryView view, int page)
		{
			// Keeps the view exactly as passed in, because its path and original-view role are
			// used below, while the resolved view supplies the columns and source; the user
			// filters are also read before resolving.
			QueryView view4Desc = view;
            FilterDef[] filters = view.UserFilters;
            view = view.ResolveSelf();
			try
			{
				ProcessedLayoutForType parentLayout = row[LayoutField] as ProcessedLayoutForType;

				String path = parentLayout.AssociatedTable.client.ExpandedPath;

				// The constructor also creates the header and quick-entry layouts for this view
				// and registers all of them in the view's Tag list.
				ProcessedLayoutForType layout = new ProcessedLayoutForType(row, false, grid, grid.Font, view, ProcessedLayoutForType.LayoutTypes.Row, view4Desc);
				// Stored on the parent row so Collapse can later find and close this child layout.
				row[ActiveChildField] = layout;
				int indent = (int)row[IndentField];
				// Position of the parent in the master list; the child table receives index + 1 as
				// its insert position.
				int index = this.rowList.IndexOf(row);
                // A child view without its own data source reads from the primary layout's source.
                if (view.Source == null)
                    view.Source = this.PrimaryLayout.View.Source;

                TableForSequence seq = new TableForSequence();
                // Paging applies only to views flagged for large results; otherwise RowsToReturn
                // keeps its default of -1.
                if(view.ExpectLargeResultSet && page != - 1)
                {
                    SetPage(seq, page);   
				}
			    // Start builds the table, inserts the header row (and the quick-entry row if
			    // enabled) under the parent, then runs the query and inserts the result rows.
			    seq.Start(row, owner, index + 1, layout, rowList, indent + 1, view, grid, this, false, view4Desc.Path,
			              filters);
                row[ExpandedField] = true;
			    // Writes 1 into the view's expansion indicator column, the column the tree cell's
			    // TreeViewFormatter is built on.
			    if (parentLayout.View.ExpansionIndColumn != null)
			    {
			        row[parentLayout.View.ExpansionIndColumn] = 1;
			    }
			    grid.RedrawRow(row, null, true);
				grid.Redraw();
				return seq.LocalRowList;
			}
			catch (Exception e)
			{
				row[ExpandedField] = false;
				throw new ApplicationException("Error expanding row: " + e.Message, e);
			}
		}
		/// <summary>
		/// Returns -1 for null so that it compares below every real indent.
		/// </summary>
		private int GetRowIndent(DataRow row)
		{
			if (row == null)
				return -1;
			return (int)row[IndentField];
		}

		/// <summary>
		/// Puts data into the master list and returns its index. A null position appends. With
		/// afterBefore true the row goes after position and after every following row with a deeper
		/// indent, so it lands below an expanded subtree, e.g. indents [1,2,2,1] and position 0
		/// give index 3. With false it goes directly before position. When afterBefore is true and
		/// position is not in the list, index -1 becomes 0 and the row goes first.
		/// </summary>
		public int InsertRow(DataRow position, DataRow data, bool afterBefore)
		{
			if (position == null)
			{
				rowList.Add(data);
				return rowList.Count - 1;
			}
			
			int index = rowList.IndexOf(position);
			if (afterBefore)
			{
				if (index != -1)
				{
					int indent = GetRowIndent((DataRow)rowList[index]);
					index++;
					while (index < rowList.Count && GetRowIndent((DataRow)rowList[index]) > indent)
					{
						index++;
					}
				}
				else
					index++;
			}
			rowList.Insert(index, data);
			return index;
		}


		/// <summary>
		/// Requires topLevelQuery.Tag to be an ArrayList whose first entry is the primary layout;
		/// ProcessedLayoutForType's constructor adds itself to its view's Tag before its header and
		/// quick-entry layouts. An empty list is rejected with an ApplicationException.
		/// </summary>
		public void Init(IQueryEngineHost owner,
			QueryView topLevelQuery,
			IDataViewerComponent grid)
		{
			this.grid = grid;
			this.owner = owner;
			this.topLevelQuery = topLevelQuery;

			try
			{
				ArrayList val = topLevelQuery.Tag as ArrayList;
				if (val.Count == 0)
					throw new ApplicationException("The query view must be associated with a layout");
				this.PrimaryLayout = val[0] as ProcessedLayoutForType;
				ReCreateView();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Master display list shared by every TableForSequence as its masterRowList; the grid
		/// reads it through Iterator, Count and ItemAt, and ReCreateView replaces it with a new
		/// list.
		/// </summary>
		internal ArrayList rowList = new ArrayList();
		/// <summary>
		/// When false, TableForSequence.client_ChangeEvent drops every change notification from the
		/// query clients.
		/// </summary>
		public bool OwnedByWindow = true;

		/// <summary>
		/// Init must be called before any other member is used.
		/// </summary>
		public XmlDataView()
		{
		}


		public XmlDataView(IQueryEngineHost owner,
			QueryView topLevelQuery,
			IDataViewerComponent grid)
		{
			this.Init(owner, topLevelQuery, grid);
		}

		public void ReCreateView()
		{
            ReCreateView(1);
		}
        /// <summary>
        /// Closes the old main table (collapsing its expanded rows and closing its query), starts a
        /// new master list, and runs the top-level query at position 0 with indent 1 and no parent
        /// row. Because topLevel is true, no header or quick-entry rows are created.
        /// </summary>
        public void ReCreateView(int page)
        {
			try
			{
				if (mainTableForSequence != null)
					mainTableForSequence.Close();
				
				// A new list is created, not cleared; the new main table is given this instance as
				// its master list.
				rowList = new ArrayList();
				mainTableForSequence = new TableForSequence();
                if(PrimaryLayout.View.ExpectLargeResultSet)
                    this.SetPage(mainTableForSequence, page);
				mainTableForSequence.Start(null,
					owner,
					0,
					PrimaryLayout,
					rowList,
					1,
					topLevelQuery,
					grid,
					this,
					true,
					PrimaryLayout.Path,
                    this.PrimaryLayout.View.UserFilters
                    );
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// The grid's key is the DataRow itself; anything else yields null.
		/// </summary>
		public DataRow FindRow(object key)
		{
			return key as DataRow;
		}

		/// <summary>
		/// Exposes the live master list, not a copy.
		/// </summary>
		public IEnumerable Iterator
		{
			get
			{
				return this.rowList;
			}
		}

		public int Count
		{
			get
			{
				return this.rowList.Count;
			}
		}

		/// <summary>
		/// Raised with Reset by RaiseChangeEvent, and with ItemAdded and ItemDeleted at master-list
		/// indexes by TableForSequence.
		/// </summary>
		public event ListChangedEventHandler ListChanged;
		public event ListChangedEventHandler ListChanging;

		/// <summary>
		/// Collapses every row of the layout's table, so nested children close first, then closes
		/// the table and removes the layout and its header layout from the view's Tag list. Raises
		/// a Reset notification. A null layout, or one whose table never started, is ignored.
		/// </summary>
		public void CloseLayout(ProcessedLayoutForType layout)
		{
			if (layout == null)
				return;
			if (layout.AssociatedTable == null)
				return;
			foreach (DataRow row in layout.AssociatedTable.LocalRowList)
			{
				this.Collapse(row);
			}
			// Requires the view's Tag to be the ArrayList filled by AddToTag.
			ArrayList list = layout.View.Tag as ArrayList;
			layout.Close();
			list.Remove(layout);
			list.Remove(layout.HeaderLayout);

			this.RaiseChangeEvent();
		}


		/// <summary>
		/// Closes only the primary layout; children close through the collapse cascade in
		/// CloseLayout.
		/// </summary>
		public void Close()
		{
			if (this.PrimaryLayout != null)
				this.CloseLayout(PrimaryLayout);
		}

		/// <summary>
		/// Does nothing for a row with no active child (DBNull). Otherwise it clears the expansion
		/// state and closes the child layout, which in turn collapses that layout's own rows, so a
		/// whole subtree closes recursively.
		/// </summary>
		public void Collapse(DataRow row)
		{
			if (row[XmlDataView.ActiveChildField] == DBNull.Value)
				return;
			row[ExpandedField] = false;
			ProcessedLayoutForType layout = row[ActiveChildField] as ProcessedLayoutForType;
			// Cleared before CloseLayout so any further Collapse on this row during the close
			// returns at the DBNull check.
			row[ActiveChildField] = DBNull.Value;
			CloseLayout(layout);
		}

		/// <summary>
		/// Reset tells listeners to reread the whole list; the indexes carry no meaning for this
		/// change type.
		/// </summary>
		private void RaiseChangeEvent()
		{
			if (this.ListChanging != null)
				this.ListChanging(this, new ListChangedEventArgs(ListChangedType.Reset, 0, 0));

			if (this.ListChanged != null)
				this.ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0, 0));
		}


		/// <summary>
		/// Indexes the master list; ArrayList throws for an index out of range.
		/// </summary>
		public DataRow ItemAt(int index)
		{
			return rowList[index] as DataRow;
		}

		/// <summary>
		/// Iterates a copy because collapsing removes child rows from rowList. Top-level rows stay
		/// in place.
		/// </summary>
		private void Clear()
		{
			ArrayList al = new ArrayList(this.rowList);
			foreach (DataRow row in al)
			{
				this.Collapse(row);
			}
		}

		/// <summary>
		/// Collapses every expanded row first, then closes the primary layout and its table.
		/// </summary>
		public void Dispose()
		{
			this.Clear();
			this.Close();
		}

		/// <summary>
		/// Rebuilds the row context menu from scratch for the current selection (config.DataRows).
		/// The first selected row's layout decides the layout-specific entries, and only selected
		/// rows sharing that exact layout instance become targets of in-place edits. Each added
		/// item that acts on a data source is mapped in OpenMenuToClientLookup to the QueryClient
		/// it should act on.
		/// </summary>
		public void SetUpMenu(MenuConfig config)
		{
			ActiveMenuConfig = config;
			config.OpenMenuToClientLookup.Clear();
			DataRow firstRow = (DataRow)Utility.GetFirst(config.DataRows);
			config.RowContextMenu.MenuItems.Clear();
			ProcessedLayoutForType layout = null;
			if (firstRow != null)
				layout = (ProcessedLayoutForType)firstRow[LayoutField];
			ArrayList layoutRows = new ArrayList();
			MenuItem item, customizeItem;
			foreach (DataRow row in config.DataRows)
			{
				if (row[LayoutField] == (object)layout)
					layoutRows.Add(row);
			}
			// With nothing selected, a New item is offered only when the main layout is
			// initialized, started, and allows new items.
			if (firstRow == null && config.MainLayout != null && config.MainLayout.View != null && config.MainLayout.View.AllowNewItem && config.MainLayout.AssociatedTable != null && config.Initialized)
			{
				MenuItem newItem = config.RowContextMenu.MenuItems.Add("New...");
				config.OpenMenuToClientLookup[newItem] = config.MainLayout.AssociatedTable.client;
				newItem.Click += new EventHandler(MenuItemNewClick);
			}
			if (layout != null)
			{
				bool addSeparator = false;
				MenuItem menuItem = null;
				// An empty string and null both count as having no editor.
				bool hasEditor = layout.View.Editor != "" && layout.View.Editor != null;
				// New needs either an editor or quick entry; MenuItemNewClick chooses between
				// them.
				if (layout.View.AllowNewItem)
				{
					if (hasEditor || layout.View.QuickEntry.Enabled)
					{
						menuItem = config.RowContextMenu.MenuItems.Add("New...");
						config.OpenMenuToClientLookup[menuItem] = layout.AssociatedTable.client;
						menuItem.Click += new EventHandler(MenuItemNewClick);
					}
				}
				if (layout.View.AllowOpenItem && hasEditor)
				{
					menuItem = config.RowContextMenu.MenuItems.Add("Open...");
					config.OpenMenuToClientLookup[menuItem] = layout.AssociatedTable.client;
					menuItem.Click += new EventHandler(MenuItemOpenClick);
					addSeparator = true;
				}
				// Go To does not trigger the separator; only Open items do.
				if (layout.View.NavMenu != null && layout.View.NavMenu.Enabled && layout.View.NavMenu.ShowGoToMenu)
				{
					MenuItem goToItem = config.RowContextMenu.MenuItems.Add("Go To");
					config.OpenMenuToClientLookup[goToItem] = layout.AssociatedTable.client;
					goToItem.Click += new EventHandler(menuItemGoTo_Click);
				}
				// One Open item per column extender session that has an editor, mapped to the
				// session's client so MenuItemOpenClick opens that client's path rather than the
				// row's path.
				foreach (ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession session in config.ColExtenders.Values)
				{
					if (session.Client.Connection.Editor != null && session.Client.Connection.Editor != "")
					{
						MenuItem openItem = config.RowContextMenu.MenuItems.Add("Open " + session.Client.Connection.CType.Name + "...");
						openItem.Click += new EventHandler(MenuItemOpenClick);
						config.OpenMenuToClientLookup[openItem] = session.Client;
						addSeparator = true;
					}
				}
				if (addSeparator)
					config.RowContextMenu.MenuItems.Add("-");
			}
			item = null;
			if (firstRow != null)
			{
				// Captions take the form text:group*item, the same form AddInPlaceEditMenuItems
				// builds from field icons.
				item = config.RowContextMenu.MenuItems.Add("Cut:Standard*Cut");
				item.Click += config.EditClipboardHandler;
				item = config.RowContextMenu.MenuItems.Add("Copy:Standard*Copy");
				item.Click += config.EditClipboardHandler;
			}
			item = config.RowContextMenu.MenuItems.Add("Paste:Standard*Paste");
			item.Click += config.EditClipboardHandler;
			config.RowContextMenu.MenuItems.Add("-");
			// The separator is added even when AddInPlaceEditMenuItems adds nothing because no
			// rows matched.
			if (layout != null && layout.View != null && layout.View.MenuItems.Length != 0)
			{
				AddInPlaceEditMenuItems(layoutRows, layout, layout.View, config.RowContextMenu, config);
				config.RowContextMenu.MenuItems.Add("-");
			}
			if (firstRow != null)
			{
				// Delete appears only when the data source session provides a delete action.
				if (layout.AssociatedTable.client.SourceSession.StartSession().DeleteAction != null)
				{
					string deleteText = "Delete";
					if (layout.View.TextForDeleteMenu != null && layout.View.TextForDeleteMenu != "")
						deleteText = layout.View.TextForDeleteMenu;
					MenuItem deleteItem = config.RowContextMenu.MenuItems.Add(deleteText + ":Query*Delete Comment");
					deleteItem.Click += new EventHandler(MenuItemDeleteClick);
				}
			}
			item = config.RowContextMenu.MenuItems.Add("Select All");
			item.Click += config.EditClipboardHandler;
			config.RowContextMenu.MenuItems.Add("-");
			customizeItem = config.RowContextMenu.MenuItems.Add("Customize:Row*Format Cells");
			customizeItem.Click += config.MenuItemCustomizeClick;
			// MenuConfig.DesignMode defaults to true, so this item is shown unless the caller
			// clears it.
			if (config.DesignMode)
			{
				MenuItem defaultsItem = config.RowContextMenu.MenuItems.Add("Make Layout Default");
				defaultsItem.Click += config.MenuItemSetDefaultsClick;
			}
			// Runs last, after every item has been added.
			FlatMenuItem.ConvertToFlat(config.RowContextMenu, config.PicLookup);
		}

		/// <summary>
		/// Puts three formats on the clipboard: tab-separated text, the row references for pasting
		/// back into a grid, and, when available, a shortcut to the first selected row. Passing
		/// true sets IsCopy, which PerformDrop turns into a copy; a false value leaves the default,
		/// and a paste then moves the items, deleting the source after transfer.
		/// </summary>
		public void PerformEditCopy(bool copyCut)
		{
			DataObject data = new DataObject();
			data.SetData(typeof(string), ConstructCsvData());
			CeliumClipboardData clip = ConstructDragData();
			if (copyCut)
				clip.IsCopy = true;
			data.SetData(clip);
			CeliumInternalShortcut shortcut = ConstructShortcutData();
			if (shortcut != null)
				data.SetData(shortcut);
			Clipboard.SetDataObject(data);
		}

		/// <summary>
		/// First pass: stops if any selected row has no layout, and enables deletion if any row's
		/// source has a delete action. Unless ConfirmDelete is off, the user must confirm with OK
		/// (Cancel is the default button). Each row whose source can delete is then deleted by
		/// path; on an error the user can continue with the rest or cancel.
		/// </summary>
		public void MenuItemDeleteClick(object sender, EventArgs e)
		{
			bool canDelete = false;
			ProcessedLayoutForType layout = null;
			bool skipConfirm;
			foreach (DataRow row in grid.GetSelection())
			{
				layout = XmlGrid.GetLayoutForRow(row);
				if (layout == null)
					return;
				if (layout.AssociatedTable.client.SourceSession.StartSession().DeleteAction != null)
					canDelete = true;
			}
			if (layout == null)
				return;
			skipConfirm = false;
			if (!ActiveMenuConfig.ConfirmDelete)
				skipConfirm = true;
			if (canDelete)
			{
				if (skipConfirm || MessageBox.Show(owner.GetMainWindow(), "Are you sure?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					// Iterates a copy because each delete can trigger change events that remove
					// rows and alter the grid's selection.
					foreach (DataRow row in new ArrayList(grid.GetSelection()))
					{
						layout = (ProcessedLayoutForType)row[LayoutField];
						if (layout.AssociatedTable.client.SourceSession.StartSession().DeleteAction != null)
						{
							string rowPath = layout.View.ConstructRowPath(layout.AssociatedTable.client.ExpandedPath, row);
							try
							{
								owner.RunDataSourceDelete(this, "Deleting " + layout.AssociatedTable.client.Connection.CType.Name + " item from the list", layout.AssociatedTable.client.SourceSession.StartSession().DeleteAction, layout.View.CType.Name, rowPath);
							}
							catch (Exception ex)
							{
								if (MessageBox.Show(owner.GetMainWindow(), "Error deleting item: " + ex.Message + ". Continue?", "Deleting", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != DialogResult.OK)
									return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The clicked item's client comes from the lookup filled by SetUpMenu. With an editor, it
		/// opens an insert on the client's path and asks the grid to select the next inserted row.
		/// Otherwise, if quick entry is enabled, it prompts for one value and sends it through
		/// ProcessQuickEntry on the menu's main layout.
		/// </summary>
		public void MenuItemNewClick(object sender, EventArgs e)
		{
			if (sender == null)
				return;
			QueryClient client = (QueryClient)ActiveMenuConfig.OpenMenuToClientLookup[sender];
			string path = client.ExpandedPath;
			IVisualNodeEditor editor;
			if (client.Connection.Editor != null && client.Connection.Editor != "")
			{
				editor = (IVisualNodeEditor)owner.Resolve(client.Connection.Editor);
				editor.EditInsert(path);
				grid.SelectNextInsert = true;
				return;
			}
			GenericInput input = new GenericInput();
			input.BackColor = GxUtils.Instance.ThemeBackColor;
			if (client.Connection.QuickEntry.Enabled)
			{
				string prompt = client.Connection.QuickEntry.Prompt;
				// A prompt beginning with "Click to " loses that prefix and the rest goes through
				// Utility.UpperInitial before it is shown as the dialog text.
				if (prompt.StartsWith("Click to "))
					prompt = Utility.UpperInitial(prompt.Substring("Click to ".Length));
				input.Init("New Item", prompt, "");
				if (input.ShowDialog(grid.QueryHost.GetMainWindow()) == DialogResult.OK)
					ProcessQuickEntry(input.Result, null, ActiveMenuConfig.MainLayout);
			}
		}

		/// <summary>
		/// Opens the first selected row in the client's editor. When the client is the row's own
		/// table client, the path targets the row itself; for a column extender client, it is that
		/// client's expanded path.
		/// </summary>
		public void MenuItemOpenClick(object sender, EventArgs e)
		{
			if (sender == null)
				return;
			DataRow row = (DataRow)Utility.GetFirst(grid.GetSelection());
			QueryClient client = (QueryClient)ActiveMenuConfig.OpenMenuToClientLookup[sender];
			if (row != null)
			{
				ProcessedLayoutForType layout = null;
				layout = (ProcessedLayoutForType)row[LayoutField];
				if (client.Connection.Editor != null && client.Connection.Editor != "")
				{
					string path = null;
					if (layout.AssociatedTable.client != client)
						path = client.ExpandedPath;
					else
						path = client.Connection.ConstructRowPath(client.ExpandedPath, row);
					IVisualNodeEditor editor = (IVisualNodeEditor)owner.Resolve(client.Connection.Editor);
					editor.EditUpdate(path);
				}
			}
		}

		/// <summary>
		/// Refuses with a message when the clipboard has no row data; plain text is not pasted
		/// through this method. With a selection, the drop goes between the first selected row and
		/// the row after it in the same table. Without a selection, the drop goes into mainLayout,
		/// which PerformDrop also uses when the selected row is the table's last row. Always
		/// returns true.
		/// </summary>
		public bool PerformEditPaste(IWin32Window owner, ProcessedLayoutForType mainLayout, DropPosition position, object defaultPositionValue)
		{
			DataObject data = Clipboard.GetDataObject() as DataObject;
			CeliumClipboardData clip = null;
			if (data != null)
				clip = (CeliumClipboardData)data.GetData(typeof(CeliumClipboardData));
			if (clip == null)
			{
				MessageBox.Show(owner, "There is no data to paste", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				DataRow selectedRow = null;
				if (grid.GetSelection().Count > 0)
				{
					selectedRow = (DataRow)Utility.GetFirst(grid.GetSelection());
					ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(selectedRow);
					DataRow nextRow = layout.AssociatedTable.GetNextRow(selectedRow);
					PerformDrop(false, nextRow, selectedRow, null, position, Clipboard.GetDataObject(), layout, defaultPositionValue);
				}
				else
				{
					PerformDrop(false, null, null, null, position, Clipboard.GetDataObject(), mainLayout, defaultPositionValue);
				}
			}
			return true;
		}

		/// <summary>
		/// Describes only the first selected row; returns null when that row has no layout or its
		/// layout has no table.
		/// </summary>
		private CeliumInternalShortcut ConstructShortcutData()
		{
			DataRow row = (DataRow)Utility.GetFirst(grid.GetSelection());
			ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row, true);
			if (layout == null)
				return null;
			if (layout.AssociatedTable != null)
			{
				string path = layout.View.ConstructRowPath(layout.AssociatedTable.client.ExpandedPath, row);
				CeliumInternalShortcut shortcut = new CeliumInternalShortcut();
				shortcut.CType = layout.View.CType.Name;
				shortcut.Source = layout.View.Source;
				shortcut.Path = path;
				shortcut.Title = XmlInfoSet.GetTitle(layout.View.CType, row);
				return shortcut;
			}
			return null;
		}

		/// <summary>
		/// One node per selected row that has a started layout, holding its path, type, data source
		/// and schema URI. Only columns whose runtime value type SaveHelper.IsReallyPrimitive
		/// accepts are captured as row values.
		/// </summary>
		public CeliumClipboardData ConstructDragData()
		{
			CeliumClipboardData clip = new CeliumClipboardData();
			foreach (DataRow row in grid.GetSelection())
			{
				ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row, true);
				if (layout != null && layout.AssociatedTable != null)
				{
					string path = layout.View.ConstructRowPath(layout.AssociatedTable.client.ExpandedPath, row);
					ClipboardNodeSource node = new ClipboardNodeSource();
					node.Path = path;
					node.TypeName = layout.View.CType.Name;
					node.RowValues = new Hashtable();
					foreach (DataColumn column in row.Table.Columns)
					{
						if (AppSharp.XAML.SaveHelper.IsReallyPrimitive(row[column].GetType()))
							node.RowValues[column.ColumnName] = row[column];
					}
					node.DataSource = layout.View.Source;
					node.SchemaUri = layout.View.CType.OwnerSchema.Uri;
					clip.Add(node);
				}
			}
			return clip;
		}

		/// <summary>
		/// Despite the name, builds tab-separated text: one CRLF-terminated line per row. Values
		/// are taken from the left, center, right and preview cells in that order, skipping the
		/// tree cell and cells whose first formatter names no column of the row. DBNull becomes
		/// empty, and every value, including the last, is followed by a tab.
		/// </summary>
		public string ConstructCsvData()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow row in grid.GetSelection())
			{
				ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(row, true);
				if (layout != null && layout.AssociatedTable != null)
				{
					ArrayList previewCells = new ArrayList();
					if (layout.PreviewCell != null)
						previewCells.Add(layout.PreviewCell);
					foreach (ArrayList cellList in new ArrayList[] { layout.LeftCellList, layout.CenterCellList, layout.RightCellList, previewCells })
					{
						foreach (BasicCell cell in cellList)
						{
							BasicFormatter formatter = (BasicFormatter)Utility.GetFirst(cell.Formatters);
							if (!(formatter is TreeViewFormatter) && formatter.FieldName != "" && formatter.FieldName != null && row.Table.Columns.Contains(formatter.FieldName))
							{
								string value = row[formatter.FieldName].ToString();
								if (row[formatter.FieldName] == DBNull.Value)
									value = "";
								sb.Append(value + "\t");
							}
						}
					}
					sb.Append("\r\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Works out sort values for dropped items between val1 (the target row's value) and val2
		/// (its neighbour). Strings come back unchanged, and so does val1 when the two types
		/// differ. A missing neighbour is synthesised one step away from val1 (1 for doubles, 100
		/// for ints and longs, one day for dates), with the step's sign set by the sort direction
		/// and drop side. When only val2 is present, the result is null. Otherwise it returns a
		/// list of `items` evenly spaced values strictly between the two.
		/// </summary>
		private object NewSortValMidPoint(bool ascDescSort, object val1, object val2, DropPosition position, int items)
		{
			// Ascending example: dropping on top of a row valued 500 with no row above synthesises
			// 400, and dropping at the bottom synthesises 600.
			bool isTop = position == DropPosition.Top;
			int doubleStepDown = !ascDescSort ? -1 : 1;
			int doubleStepUp = !ascDescSort ? 1 : -1;
			int intStepDown = !ascDescSort ? -100 : 100;
			int intStepUp = !ascDescSort ? 100 : -100;
			TimeSpan dateStepDown = !ascDescSort ? -TimeSpan.FromDays(1d) : TimeSpan.FromDays(1d);
			TimeSpan dateStepUp = !ascDescSort ? TimeSpan.FromDays(1d) : -TimeSpan.FromDays(1d);
			if (val1 is string)
				return val1;
			if (val1 == DBNull.Value)
				val1 = null;
			if (val2 == DBNull.Value)
				val2 = null;
			if (val1 == null && val2 == null)
				return null;
			if (val1 == null || val2 == null)
			{
				if (val1 is double)
					val2 = (double)val1 + (isTop ? doubleStepUp : doubleStepDown);
				else if (val1 is int)
					val2 = (int)val1 + (isTop ? intStepUp : intStepDown);
				else if (val1 is long)
					val2 = (long)val1 + (isTop ? intStepUp : intStepDown);
				else if (val1 is DateTime)
					val2 = (DateTime)val1 + (isTop ? dateStepUp : dateStepDown);
				else
					return val1;
			}
			// Both values are non-null here; differing runtime types, e.g. int and long, stop the
			// interpolation.
			if (val1.GetType() != val2.GetType())
				return val1;
			bool isDate = false;
			object result = val1;
			if (val1 is DateTime)
			{
				isDate = true;
				DateTime date = (DateTime)val1;
				// Dates are interpolated as OLE automation doubles and converted back to DateTime
				// after the range is built.
				val1 = date.ToOADate();
				val2 = ((DateTime)val2).ToOADate();
			}
			if (val1 is double)
			{
				double first = (double)val1;
				double second = (double)val2;
				result = Math.Min(first, second);
				// Dividing by items + 2 keeps every value inside the gap, e.g. 10.0 and 14.0 with
				// 2 items give an increment of 1 and the values 11 and 12.
				double increment = (Math.Max(first, second) - Math.Min(first, second)) / (items + 2);
				List<double> range = SortValCreateRangeArray((double)result, increment, items);
				if (isDate)
				{
					List<DateTime> dates = new List<DateTime>();
					foreach (double value in range)
						dates.Add(DateTime.FromOADate(value));
					result = dates;
				}
				else
				{
					result = range;
				}
			}
			if (val1 is int || val1 is long)
			{
				// Both sides go through long, so ints and longs share one path.
				long first = long.Parse(val1.ToString());
				long second = long.Parse(val2.ToString());
				result = Math.Min(first, second);
				// The subtraction and division are long arithmetic, so the increment is truncated
				// before it becomes a double, e.g. 100 and 200 with 3 items give 100/5 = 20 and
				// the values 120, 140 and 160 as doubles.
				double increment = (Math.Max(first, second) - Math.Min(first, second)) / (items + 2);
				return SortValCreateRangeArray((double)Convert.ChangeType(result, typeof(double)), increment, items);
			}
			return result;
		}

		/// <summary>
		/// Produces items values starting one increment above baseVal; zero items gives an empty
		/// list.
		/// </summary>
		private List<double> SortValCreateRangeArray(double baseVal, double inc, int items)
		{
			List<double> range = new List<double>();
			for (int i = 0; i < items; i++)
			{
				baseVal += inc;
				range.Add(baseVal);
			}
			return range;
		}

		/// <summary>
		/// Processes each clipboard node in turn. A drop into itself is reported and skipped. A
		/// node of the target's own type and source, dropped into another parent or copied, is
		/// transferred through Synchronizer on the target's client; a move then deletes the source.
		/// A node of another type fires the target type's drag-drop event instead. Afterwards the
		/// moved or new row's sort column is updated when the list is sorted by a non-string value.
		/// </summary>
		private void PerformDropProcessClipboardList(ProcessedLayoutForType targetLayout, string strtargetPath, CPathExpression targetPath, string sortCol, object sortVal, string mainPath, string objectPath, IQuerySourceSession sourceSess, QuerySource client, CeliumClipboardData clip, bool copyData, int index)
		{
			foreach (ClipboardNodeSource source in (ArrayList)clip)
			{
				CPathExpression sourcePath = CPathExpression.Compile(source.Path);
				// The source's parent collection is its path with the predicates on the last step
				// cleared, so it compares against the target collection path built the same way in
				// PerformDrop.
				CPathExpression sourceParentPath = sourcePath.CloneExpanded();
				if (sourceParentPath.Path.Length != 0)
					sourceParentPath.Path[sourceParentPath.Path.Length - 1].ClearPredicates();
				string strSourceParentPath = sourceParentPath.ToString(true);
				mainPath = source.Path;
				// Dropping a node onto a path under itself in the same type and source is
				// rejected.
				if (strtargetPath.StartsWith(source.Path) && source.TypeName == targetLayout.View.TypeName && source.DataSource == targetLayout.View.Source)
				{
					owner.ReportError(this, string.Format("Drag and Drop Operation of {0} item(s)", source.TypeName), "Invalid Drag Operation", "You cannot drag an item into itself", true, null);
				}
				else
				{
					if (source.DataSource == null)
						source.DataSource = targetLayout.View.Source;
					string dataSourceName = source.DataSource;
					sourceSess = (IQuerySourceSession)owner.Resolve(dataSourceName);
					QuerySource dragSource = null;
					dragSource = sourceSess.StartSession();
					bool reposition = false;
					// Same parent, same type and no copy means a plain reorder: nothing is
					// transferred and only the sort value changes below.
					if ((strSourceParentPath != strtargetPath || targetLayout.View.CType.Name != source.TypeName) || copyData)
					{
						if (targetLayout.View.CType.Name == source.TypeName && source.DataSource == targetLayout.View.Source)
						{
							int transferred = 0;
							try
							{
								Synchronizer.TransferConfig config = new Synchronizer.TransferConfig();
								config.CType = targetLayout.View.CType;
								config.Host = owner;
								config.Source = client;
								config.SourcePath = sourcePath.Clone();
								config.Target = client;
								config.TargetPath = targetPath.Clone();
								config.FieldsToIgnore = new string[0];
								config.OnlyChanges = false;
								config.RequiresMerge = false;
								// On a copy, new primary keys are created so the duplicate does
								// not collide with the original.
								config.ReCreatePrimaryKeys = copyData;
								config.DownloadFileData = true;
								transferred = Synchronizer.Transfer(config);
							}
							catch (Exception ex)
							{
								owner.ReportError(this, "Dropping Data", "Error copying data", "One or more items could not be copied: " + ex.Message, ex.ToString(), true, null);
							}
							if (!copyData)
							{
								// Nothing transferred on a move means the source no longer exists;
								// the rest of the clipboard list is abandoned.
								if (transferred == 0)
								{
									owner.ReportError(this, "Pasting/Dropping Data", "The paste operation failed", "The task in the clipboard no longer exists and cannot be pasted", true, null);
									return;
								}
								mainPath = targetPath.ToString(true);
								owner.RunDataSourceDelete(this, "Deleting after drag and drop operation", client.DeleteAction, source.TypeName, sourcePath.ToString(true));
							}
						}
						else
						{
							reposition = PerformDropRunEvent(targetLayout, strtargetPath, objectPath, source, sourcePath, dragSource, reposition);
						}
					}
					// Repositioning needs a sort column and a numeric or date value; string sort
					// values cannot be interpolated.
					if (((targetLayout.View.CType.Name == source.TypeName && source.DataSource == targetLayout.View.Source) || reposition) && sortCol != null && !(sortVal is string))
					{
						// A move passes the source path so the row can be found even when no new
						// row was inserted; a copy relies on the grid's last inserted row.
						if (!copyData)
							PerformDropMove(owner, client, sortCol, index, source.Path, sortVal, targetLayout);
						else
							PerformDropMove(owner, client, sortCol, index, null, sortVal, targetLayout);
					}
					// Advances so each node takes the next value from the interpolated list.
					index++;
				}
			}
		}

		/// <summary>
		/// Handles a drop or paste onto the grid. The target layout is the hovered row's layout, or
		/// mainLayout when no row is given. The target collection is its table path with the last
		/// step's predicates cleared. The first sort column, if any, supplies the position value.
		/// Formats are tried in order: internal row data, then the "RenPrivateMessages" format,
		/// then plain text. Only the first format present is handled.
		/// </summary>
		public void PerformDrop(bool forceCopy, DataRow dragOverRow, DataRow dragOverRowAbove, DataRow dragOverRowBelow, DropPosition topBottom, IDataObject dataObject, ProcessedLayoutForType mainLayout, object defaultPositionValue)
		{
			ProcessedLayoutForType targetLayout = null;
			if (dragOverRow == null)
				targetLayout = mainLayout;
			else
				targetLayout = XmlGrid.GetLayoutForRow(dragOverRow, true);
			string strTargetPath = targetLayout.AssociatedTable.client.ExpandedPath;
			// A table that has not run its query has no path, so the drop is ignored.
			if (strTargetPath == null)
				return;
			CPathExpression targetPath = CPathExpression.Compile(strTargetPath);
			CPathExpression targetParentPath = targetPath.CloneExpanded();
			targetParentPath.Path[targetParentPath.Path.Length - 1].ClearPredicates();
			strTargetPath = targetParentPath.ToString(true);
			// Cleared so the checks below only see rows inserted by this drop.
			grid.LastRowInserted = null;
			SortColumn[] sortSpec = targetLayout.GetSortSpec();
			string sortCol = null;
			bool sortAscending = true;
			object sortVal = null;
			string mainPath, viewSource;
			IQuerySourceSession sourceSession;
			QuerySource client;
			if (sortSpec != null && sortSpec.Length != 0)
			{
				SortColumn firstSort = sortSpec[0];
				sortCol = firstSort.ColumnID;
				sortAscending = firstSort.Direction == SortDirection.Ascending;
				// Starts from the hovered row's value; PerformDropSetSort may replace it.
				if (dragOverRow != null)
					sortVal = dragOverRow[sortCol];
			}
			mainPath = null;
			viewSource = mainLayout.View.Source;
			sourceSession = null;
			// The data source comes from mainLayout's view even when the target is a child layout.
			sourceSession = (IQuerySourceSession)owner.Resolve(viewSource);
			client = sourceSession.StartSession();
			if (dataObject.GetDataPresent(typeof(CeliumClipboardData)))
			{
				CeliumClipboardData clip = (CeliumClipboardData)dataObject.GetData(typeof(CeliumClipboardData));
				sortVal = PerformDropSetSort(dragOverRow, dragOverRowAbove, dragOverRowBelow, topBottom, defaultPositionValue, sortCol, sortAscending, sortVal, clip);
				((ArrayList)clip).Sort(new ClipboardNodeSource.NodeComparer(sortCol));
				bool copyData = clip.IsCopy || forceCopy;
				int index = 0;
				PerformDropProcessClipboardList(targetLayout, strTargetPath, targetPath, sortCol, sortVal, mainPath, viewSource, sourceSession, client, clip, copyData, index);
				return;
			}
			if (dataObject.GetDataPresent("RenPrivateMessages"))
			{
				string text = (string)dataObject.GetData(typeof(string));
				// Without an Environment.NewLine the text is one line; otherwise it is split on
				// '\n', leaving '\r' at line ends for the trims below.
				string[] lines = text.IndexOf(Environment.NewLine) == -1 ? new string[] { text } : text.Split(new char[] { '\n' });
				// The first line holds tab-separated headers and the second the matching values;
				// the new entry reads "Subject (From)".
				string[] headers = lines[0].Split(new char[] { '\t' });
				string[] values = lines[1].Split(new char[] { '\t' });
				Hashtable fields = new Hashtable();
				string entry;
				for (int i = 0; i < headers.Length; i++)
					fields[headers[i]] = values[i].Trim(new char[] { '\r' });
				entry = string.Format("{0} ({1})", (string)fields["Subject"], (string)fields["From"]);
				grid.SelectNextInsert = true;
				ProcessQuickEntry(entry, dragOverRow, mainLayout);
				// Repositions the row just added by quick entry using the first value of the sort
				// range.
				PerformDropMove(owner, client, sortCol, 0, XmlGrid.GetLayoutForRow(grid.LastRowInserted).Path, sortVal, targetLayout);
				return;
			}
			if (dataObject.GetDataPresent(typeof(string)))
			{
				string text = (string)dataObject.GetData(typeof(string));
				// Tabs become two spaces, and each non-empty line becomes its own quick entry,
				// with carriage returns removed.
				text = text.Replace("\t", "  ");
				string[] lines = text.IndexOf(Environment.NewLine) == -1 ? new string[] { text } : text.Split(new char[] { '\n' });
				grid.SelectNextInsert = true;
				foreach (string line in lines)
				{
					string entry = line.Replace("\r", "");
					if (entry != "")
						ProcessQuickEntry(entry, dragOverRow, mainLayout);
				}
				PerformDropMove(owner, client, sortCol, 0, XmlGrid.GetLayoutForRow(grid.LastRowInserted).Path, sortVal, targetLayout);
			}
		}

		/// <summary>
		/// Snapshots the dragged item and fires the target type's drag-drop event with the source
		/// path, the source object path and the target path. Failures and a NoResult outcome are
		/// reported to the user. Returns true when the event inserted a row, so the caller
		/// repositions it; otherwise it returns the flag passed in.
		/// </summary>
		private bool PerformDropRunEvent(ProcessedLayoutForType targetLayout, string strtargetPath, string objectPath, ClipboardNodeSource source, CPathExpression sourcePath, QuerySource clientDragSource, bool forceReposition)
		{
			IDataSource snapshot = owner.RunSnapshotQuery(clientDragSource, sourcePath, new FieldReference[0], true);
			XmlInfoSet eventData = new XmlInfoSet(Schema.GetSystemSchema(), Schema.GetSystemSchema().Root.Name);
			eventData["SourcePath"] = sourcePath.ToString(true);
			eventData["SourceObject"] = objectPath;
			eventData["TargetPath"] = strtargetPath;
			// Cleared so the check at the end only reacts to a row inserted by this event.
			grid.LastRowInserted = null;
			eventData["SourceSchemaType"] = ((IProvidesSchema)snapshot).Schema.FindElement(((IProvidesSchema)snapshot).SchemaElementName);
			if (snapshot != null)
			{
				bool handled;
				ActionReturn result = owner.FireEvent((IBusinessEvent)targetLayout.View.CType.DragDropEvent, CPathExpression.Compile((string)eventData["SourcePath"]), (IDataSource)eventData, out handled, new string[0]);
				if (!result.Successful)
					owner.ReportError(result.Warnings, "Drag and drop");
				if (result.NoResult)
					owner.ReportError(this, "Drag and Drop Operation", "Dropping into this grid is not supported", "Dropping an item of type '" + source.TypeName + "' into this grid is not supported.", true, null);
			}
			if (grid.LastRowInserted != null)
				forceReposition = true;
			return forceReposition;
		}

		/// <summary>
		/// Picks the drop position value. For Top, when a row exists above, that row's value
		/// becomes the second bound and the incoming sortVal stays; with no row above, sortVal is
		/// reread from the hovered row or taken from defaultPositionValue. Bottom mirrors this with
		/// the row below. Without a sort column, defaultPositionValue stands in for every row
		/// value. Over takes the hovered row's value as a single value, not a range.
		/// </summary>
		private object PerformDropSetSort(DataRow dragOverRow, DataRow dragOverRowAbove, DataRow dragOverRowBelow, DropPosition topBottom, object defaultPositionValue, string sortCol, bool sortAscDesc, object sortVal, CeliumClipboardData clip)
		{
			if (topBottom == DropPosition.Top)
			{
				object aboveVal = null;
				if (dragOverRowAbove != null)
					aboveVal = sortCol == null ? defaultPositionValue : dragOverRowAbove[sortCol];
				else if (dragOverRow != null)
					sortVal = sortCol == null ? defaultPositionValue : dragOverRow[sortCol];
				else
					sortVal = defaultPositionValue;
				// Example: ascending, hovered row 20, row above 10, one item: 10/(1+2) truncates
				// to 3, giving the list [13].
				sortVal = NewSortValMidPoint(sortAscDesc, sortVal, aboveVal, topBottom, ((ArrayList)clip).Count);
			}
			else if (topBottom == DropPosition.Bottom)
			{
				object belowVal = null;
				if (dragOverRowBelow != null)
					belowVal = sortCol == null ? defaultPositionValue : dragOverRowBelow[sortCol];
				else if (dragOverRow != null)
					sortVal = sortCol == null ? defaultPositionValue : dragOverRow[sortCol];
				else
					sortVal = defaultPositionValue;
				sortVal = NewSortValMidPoint(sortAscDesc, sortVal, belowVal, topBottom, ((ArrayList)clip).Count);
			}
			else if (topBottom == DropPosition.Over)
			{
				if (dragOverRow == null || sortCol == null || dragOverRow[sortCol] == DBNull.Value)
					sortVal = defaultPositionValue;
				else
					sortVal = dragOverRow[sortCol];
			}
			return sortVal;
		}

		/// <summary>
		/// The last row inserted by the grid, if any, decides the path; otherwise the path passed
		/// in is used, and nothing happens without one. A list of sort values is indexed by the
		/// item's position, and a single value is used as is. The update carries only the sort
		/// column and runs through the source's update action.
		/// </summary>
		private void PerformDropMove(IQueryEngineHost owner, QuerySource client, string sortCol, int index, string path, object sortVal, ProcessedLayoutForType targetLayout)
		{
			string rowPath = path;
			object newVal;
			XmlInfoSet update;
			if (grid.LastRowInserted != null)
			{
				ProcessedLayoutForType layout = XmlGrid.GetLayoutForRow(grid.LastRowInserted, true);
				rowPath = layout.AssociatedTable.GetPathForRow(grid.LastRowInserted);
			}
			if (rowPath == null)
				return;
			newVal = null;
			if (sortVal is IList)
				newVal = ((IList)sortVal)[index];
			else
				newVal = sortVal;
			update = new XmlInfoSet(targetLayout.View.CType.OwnerSchema, targetLayout.View.CType.Name);
			// A null sort value means no position could be worked out, so no update is sent.
			if (sortVal != null)
			{
				update[sortCol] = newVal;
				grid.SelectNextInsert = true;
				owner.RunDataSourceUpdate(this, "Repositioning item after drag and drop", client.UpdateAction, rowPath, (IDataSourceNode)update);
			}
		}

		/// <summary>
		/// The schema of the source a view reads, and the view's type name in it; a layout's parent
		/// row gives the context for sources written against the context.
		/// </summary>
		internal static void GetSchemaForQuery(ProcessedLayoutForType layout, QueryView view, IQueryEngineHost host, out Schema schema, out string elementName)
		{
			elementName = null;
			// GenerateContextPath walks up from the parent row through its "_Parent" links; a
			// layout without a parent row uses no context.
			ContextPathItem[] context = (layout == null || layout.ParentRow == null) ? null : TableForSequence.GenerateContextPath(layout.ParentRow);
			schema = new QueryClient(host).GetSchemaForQueryView(host, view, context, ref elementName);
		}

		/// <summary>
		/// Adds the view's configured in-place edit items to the menu, each mapped in
		/// InPlaceMenuItemToContext to a context that InPlaceMenuItemHandler applies to the given
		/// rows. For a field item, the values come from the first available of: explicit values as
		/// subitems, a bool field set to true by the item itself, or one subitem per enumeration
		/// entry. An action item carries the action and a null value. An empty row list adds
		/// nothing and leaves the old mapping in place.
		/// </summary>
		public static void AddInPlaceEditMenuItems(ArrayList rows, ProcessedLayoutForType layout, QueryView view, Menu menu, MenuConfig config)
		{
			if (rows.Count == 0)
				return;
			DataRow firstRow = (DataRow)Utility.GetFirst(rows);
			config.InPlaceMenuItemToContext.Clear();
			TableForSequence tableForSeq = layout.AssociatedTable;
			QueryClient client = layout.AssociatedTable.client;
			bool clientIsParent = true;
			foreach (ContextMenuEditorItem editorItem in view.MenuItems)
			{
				if (editorItem.MenuType == ContextMenuEditorItem.MenuTypes.Field)
				{
					Schema.ElementField field = view.CType.FindField(editorItem.FieldName);
					string fieldName = editorItem.FieldName;
					string caption;
					MenuItem fieldItem;
					if (field == null)
					{
						// A field not on the view's type may be written "extender/field"; it then
						// resolves to the first row's column extender session, whose table and
						// client receive the edit instead of the row's own.
						string[] parts = editorItem.FieldName.Split(new char[] { '/' });
						if (parts.Length == 2)
						{
							string extenderID = parts[0];
							string childField = parts[1];
							Hashtable extenders = (Hashtable)firstRow[ColumnExtendersField];
							ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession session = extenders[extenderID] as ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession;
							tableForSeq = session.TableCache;
							client = session.Client;
							field = session.Client.Connection.CType.FindField(childField);
							clientIsParent = false;
							fieldName = childField;
						}
					}
					caption = fieldName;
					if (field != null && field.Icon != null)
						caption = caption + ":" + field.Icon.Group + "*" + field.Icon.Item;
					fieldItem = menu.MenuItems.Add(caption);
					if (editorItem.Values != null && editorItem.Values.Length != 0)
					{
						foreach (ContextMenuEditorItem.EditorItemValue itemValue in editorItem.Values)
						{
							MenuItem valueItem = fieldItem.MenuItems.Add(itemValue.Text);
							InPlaceEditContextMenuContext context = new InPlaceEditContextMenuContext();
							context.Field = fieldName;
							context.TableForSeq = tableForSeq;
							context.Client = client;
							context.Rows = rows;
							context.Value = itemValue.Value;
							context.ClientIsParent = clientIsParent;
							config.InPlaceMenuItemToContext[valueItem] = context;
							valueItem.Click += config.InPlaceMenuItemHandler;
						}
					}
					else if (field.PrimitiveDataType == typeof(bool))
					{
						InPlaceEditContextMenuContext context = new InPlaceEditContextMenuContext();
						context.Field = fieldName;
						context.TableForSeq = tableForSeq;
						context.Client = client;
						context.Rows = rows;
						context.Value = true;
						context.ClientIsParent = clientIsParent;
						config.InPlaceMenuItemToContext[fieldItem] = context;
						fieldItem.Click += config.InPlaceMenuItemHandler;
					}
					else if (field.Restrictions != null)
					{
						foreach (Schema.EnumeratorDef enumDef in field.Restrictions.Enumeration)
						{
							// Enumeration captions use the same text:group*item form, so the
							// image's ComID has its ':' replaced with '*'.
							string enumCaption = Utility.ToString((object)enumDef.Title);
							if (enumDef.Image != null)
								enumCaption = enumCaption + ":" + enumDef.Image.ComID.Replace(":", "*");
							MenuItem enumItem = fieldItem.MenuItems.Add(enumCaption);
							InPlaceEditContextMenuContext context = new InPlaceEditContextMenuContext();
							context.Field = fieldName;
							context.Client = client;
							context.TableForSeq = tableForSeq;
							context.Rows = rows;
							context.Value = enumDef.ID;
							context.ClientIsParent = clientIsParent;
							config.InPlaceMenuItemToContext[enumItem] = context;
							enumItem.Click += config.InPlaceMenuItemHandler;
						}
					}
				}
				else if (editorItem.MenuType == ContextMenuEditorItem.MenuTypes.Action)
				{
					MenuItem actionItem = menu.MenuItems.Add(editorItem.FieldName);
					InPlaceEditContextMenuContext context = new InPlaceEditContextMenuContext();
					context.Field = editorItem.FieldName;
					context.TableForSeq = tableForSeq;
					context.Client = client;
					context.Rows = rows;
					context.Value = null;
					context.Action = editorItem.ActionToRun;
					context.ClientIsParent = clientIsParent;
					config.InPlaceMenuItemToContext[actionItem] = context;
					actionItem.Click += config.InPlaceMenuItemHandler;
				}
			}
		}

		public void ProcessQuickEntry(string val, DataRow qeRow, ProcessedLayoutForType mainLayout)
		{
			ProcessQuickEntry(new object[] { val }, qeRow, mainLayout);
		}

		/// <summary>
		/// Maps values to quick-entry fields by position; fields beyond the supplied values get
		/// their configured default, and extra values are ignored. Example: fields [Title,
		/// Priority] with values ["Buy milk"] give Title = "Buy milk" and Priority = its default.
		/// </summary>
		private Hashtable GetQEValues(QEFieldDef[] fields, object[] values)
		{
			Hashtable result = new Hashtable();
			int index = 0;
			foreach (QEFieldDef field in fields)
			{
				if (index >= values.Length)
					result[field.FieldName] = Schema.ElementField.GetDefaultValue(field.DefaultValue);
				else
					result[field.FieldName] = values[index++];
			}
			return result;
		}

		/// <summary>
		/// Uses the layout of qeRow, switching from a quick-entry row's layout to the data-row
		/// layout it belongs to, or mainLayout when qeRow is null. Requires a started table and at
		/// least one configured field. With CommitToDataSource, a defaulted item of the client's
		/// type is filled and inserted at the collection path; otherwise the quick-entry action
		/// runs with the field values plus "path". Every error is reported to the user rather than
		/// thrown.
		/// </summary>
		public void ProcessQuickEntry(object[] values, DataRow qeRow, ProcessedLayoutForType mainLayout)
		{
			ProcessedLayoutForType layout = null;
			if (qeRow != null)
			{
				layout = qeRow[LayoutField] as ProcessedLayoutForType;
				if (layout.RowLayoutIfHeader != null)
					layout = layout.RowLayoutIfHeader;
			}
			else
			{
				layout = mainLayout;
			}
			if (layout == null)
				return;
			QuickEntryConfig quickEntry = layout.View.QuickEntry;
			Hashtable parameters = new Hashtable();
			try
			{
				if (layout.AssociatedTable.client.ExpandedPath == null)
					throw new ApplicationException("The grid is not yet initialized");
				if (quickEntry.Fields.Length == 0)
					throw new ApplicationException("The quick entry in this grid is not yet configured");
				// The default main field is written back into the view's quick-entry
				// configuration, so it persists.
				if (quickEntry.MainField == null)
					quickEntry.MainField = quickEntry.Fields[0];
				Hashtable fieldValues = new Hashtable();
				fieldValues = GetQEValues(quickEntry.Fields, values);
				foreach (DictionaryEntry entry in fieldValues)
					parameters.Add(entry.Key, entry.Value);
				if (quickEntry.AutoSelectOnAdd)
					grid.SelectNextInsert = true;
				if (quickEntry.CommitToDataSource)
				{
					if (layout.AssociatedTable.client.SourceSession.StartSession().InsertAction != null)
					{
						XmlInfoSet newItem = new XmlInfoSet();
						newItem.Schema = layout.AssociatedTable.client.Connection.CType.OwnerSchema;
						newItem.SchemaElementName = layout.AssociatedTable.client.Connection.CType.Name;
						XmlInfoSet.SetDefaults((IDataSourceNode)newItem);
						string insertPath;
						CPathExpression compiledPath;
						foreach (DictionaryEntry entry in fieldValues)
							newItem[entry.Key.ToString()] = entry.Value;
						insertPath = layout.AssociatedTable.client.ExpandedPath;
						compiledPath = CPathExpression.Compile(insertPath);
						// Clearing the last step's predicates turns a path that points at one item
						// into the path of its collection.
						if (compiledPath.GetLastPathItem() != null)
							compiledPath.GetLastPathItem().ClearPredicates();
						insertPath = compiledPath.ToString(true);
						owner.RunDataSourceInsert(this, "Adding new " + layout.AssociatedTable.client.Connection.CType.Name + " item via the display", layout.AssociatedTable.client.SourceSession.StartSession().InsertAction, insertPath, (IDataSourceNode)newItem);
					}
					else
					{
						throw new ApplicationException("The data source does not provide an insert action");
					}
				}
				else
				{
					parameters.Add("path", layout.AssociatedTable.client.ExpandedPath);
					quickEntry.Action.Run(this, owner, parameters, (string[])null);
				}
			}
			catch (Exception e)
			{
				owner.ReportError(this, "Quick Entry from Grid", "Error entering item from display", e.Message, true, "");
			}
		}

		/// <summary>
		/// A null row gets an empty table; otherwise the row's sessions keyed by child view ID, as
		/// stored by StartColumnExtenders.
		/// </summary>
		public Hashtable GetColExtenders(DataRow row)
		{
			if (row == null)
				return new Hashtable();
			Hashtable extenders = (Hashtable)row[ColumnExtendersField];
			return extenders;
		}

		/// <summary>
		/// Navigates from the first selected row using the view's NavMenu field names: the path
		/// field is required, and the source and type fields are optional. A type field written in
		/// double quotes is a literal, e.g. "\"Task\"" yields Task; otherwise it names a column
		/// read from the row.
		/// </summary>
		private void menuItemGoTo_Click(object sender, EventArgs e)
		{
			QueryClient client = (QueryClient)ActiveMenuConfig.OpenMenuToClientLookup[sender];
			DataRow row = (DataRow)Utility.GetFirst(grid.GetSelection());
			object path = row[client.Connection.NavMenu.PathField];
			if (path == null || path == DBNull.Value)
			{
				owner.ReportError(this, "GoTo Item", "Unable to highlight item: A field is missing in the list", client.Connection.NavMenu.PathField + " is missing", true, "");
				return;
			}
			object source = client.Connection.NavMenu.SourceField == null ? null : row[client.Connection.NavMenu.SourceField];
			if (source == DBNull.Value)
				source = null;
			object ctype = null;
			string ctypeField = client.Connection.NavMenu.CTypeField;
			if (ctypeField != null && ctypeField.StartsWith("\""))
				ctype = ctypeField.Substring(1, ctypeField.Length - 2);
			else
				ctype = client.Connection.NavMenu.CTypeField == null ? null : row[client.Connection.NavMenu.CTypeField];
			if (ctype == DBNull.Value)
				ctype = null;
			owner.GoTo((string)source, null, (string)ctype, (string)path);
		}

		/// <summary>
		/// One pending change highlight for a cell, built by TableForSequence.AddUpdate and handed
		/// to the grid; Expiry is when the highlight should end, and RowKey is the row's primary
		/// key as a string.
		/// </summary>
		public class UpdateInfo
		{
			public BasicCell Cell;
			public DataRow Row;
			public Color BackColor;
			public Color ForeColor;
			public DateTime Expiry;
			public string RowKey;
		}

		/// <summary>
		/// How one query view's rows are drawn: cell lists split into left, center and right, an
		/// optional preview cell and row formatter cells. A Row layout also owns a Header and a
		/// QuickEntry sibling built from the same view, and all three register themselves in the
		/// view's Tag list. AssociatedTable links back to the TableForSequence that fills rows
		/// using this layout.
		/// </summary>
		public class ProcessedLayoutForType : IDisposable
		{
			public object Tag;
			/// <summary>
			/// Cells for the enabled row formatters, built as zero-width columns.
			/// </summary>
			public ArrayList RowFormattersCellList;
			public ArrayList LeftCellList;
			public ArrayList CenterCellList;
			public ArrayList RightCellList;
			public BasicCell PreviewCell;
			/// <summary>
			/// Set only on Row layouts, like NoRowsBarLayout.
			/// </summary>
			public ProcessedLayoutForType HeaderLayout;
			public LayoutTypes LayoutType;
			public ProcessedLayoutForType NoRowsBarLayout;
			public IDataViewerComponent Owner;
			public QueryView View;
			public TableForSequence AssociatedTable;
			/// <summary>
			/// Set only on the quick-entry sibling, pointing back to its Row layout;
			/// ProcessQuickEntry uses it to act on the real data layout.
			/// </summary>
			public ProcessedLayoutForType RowLayoutIfHeader;
			public const string PreviewFieldID = "_PreviewField";
			public DataRow ParentRow;
			/// <summary>
			/// GetSortSpec fills this once; a sort chosen later in the grid is not picked up by an
			/// existing layout.
			/// </summary>
			internal SortColumn[] sortColCache;
			internal bool sortColCacheSet;
			public string Path;
			/// <summary>
			/// Primary key field of the view's type, set by ConstructCells; stays null for
			/// quick-entry and minimized header layouts.
			/// </summary>
			internal string KeyField;
			internal bool IsTopLevel;
			internal SortColumn[] SortSpec;
			public QueryView OriginalView;

			/// <summary>
			/// The grid's selected sort for the view wins over the view's default. The result is
			/// cached after the first call, even when it is null.
			/// </summary>
			internal SortColumn[] GetSortSpec()
			{
				if (sortColCacheSet)
					return sortColCache;
				SortColumn[] selectedSort = Owner.GetSelectedSort(View);
				if (selectedSort != null)
					sortColCache = selectedSort;
				else
					sortColCache = View.SortSpec;
				sortColCacheSet = true;
				return sortColCache;
			}

			/// <summary>
			/// Creates the list and stores it in tag when tag is null; otherwise appends to the
			/// existing list.
			/// </summary>
			internal static void AddToTag(ref object tag, ProcessedLayoutForType layout)
			{
				ArrayList list = new ArrayList();
				if (tag != null)
					list = tag as ArrayList;
				else
					tag = list;
				list.Add(layout);
			}

			/// <summary>
			/// Totals the column over this table's data rows, skipping header rows. Sum converts
			/// each value to double, and values that fail to convert, such as DBNull, are skipped
			/// silently; Count counts rows. Example: 2, "3" and DBNull sum to 5.
			/// </summary>
			private object SumTotals(QueryView.TotalColumn.TotalTypes type, string col)
			{
				double total = 0d;
				foreach (DataRow row in AssociatedTable.LocalRowList)
				{
					object isHeader = row["_IsHeader"];
					if (isHeader == DBNull.Value || !(bool)isHeader)
					{
						try
						{
							if (type == QueryView.TotalColumn.TotalTypes.Sum)
								total += (double)Convert.ChangeType(row[col], typeof(double));
							if (type == QueryView.TotalColumn.TotalTypes.Count)
								total++;
						}
						catch (Exception)
						{
						}
					}
				}
				return total;
			}

			/// <summary>
			/// Returns one display string per column: formatted totals for columns configured in
			/// View.Totals, empty for other columns, null for columns without a definition. Totals
			/// are keyed by their column name and looked up by the column definition's ID. A format
			/// such as "{0:N2}" turns a sum of 5 into "5.00". Null columns give an empty array.
			/// </summary>
			public object[] CalculateTotals(SelectedColumn[] cols)
			{
				Hashtable totalsByColumn = new Hashtable();
				object[] results;
				int index;
				foreach (QueryView.TotalColumn total in View.Totals)
					totalsByColumn[total.ColumnName] = total;
				if (cols == null)
					return new object[0];
				results = new object[cols.Length];
				index = 0;
				foreach (SelectedColumn col in cols)
				{
					ColumnDef cdef = col.GetColumn(View);
					if (cdef != null)
					{
						string id = cdef.ID;
						if (totalsByColumn.Contains(id))
						{
							QueryView.TotalColumn total = (QueryView.TotalColumn)totalsByColumn[id];
							object sum = SumTotals(total.TotalType, id);
							string text = total.Format == "" ? sum.ToString() : string.Format(total.Format, sum);
							results[index] = text;
						}
						else
						{
							results[index] = "";
						}
					}
					index++;
				}
				return results;
			}

			/// <summary>
			/// True when this layout's view is the grid's root view.
			/// </summary>
			internal bool IsRoot
			{
				get
				{
					return View == Owner.Root;
				}
			}

			public void Close()
			{
				if (AssociatedTable != null)
					AssociatedTable.Close();
			}

			/// <summary>
			/// True when at least one child view is enabled; disabled children do not count.
			/// </summary>
			internal bool HasChildren
			{
				get
				{
					if (View.Children == null)
						return false;
					foreach (QueryView child in View.Children)
					{
						if (child.Enabled)
							return true;
					}
					return false;
				}
			}

			/// <summary>
			/// Searches only the left, center and right lists, returning the first match; preview
			/// and row formatter cells are not found.
			/// </summary>
			public BasicCell FindCell(string id)
			{
				foreach (ArrayList cellList in new ArrayList[] { LeftCellList, CenterCellList, RightCellList })
				{
					foreach (BasicCell cell in cellList)
					{
						if (cell.ID == id)
							return cell;
					}
				}
				return null;
			}

			/// <summary>
			/// Columns before the first IsCenter column go left; every IsCenter column goes center;
			/// other columns after a center column go right. Example: A, B*, C, D*, E (* =
			/// IsCenter) gives left [A], center [B, D], right [C, E]. With no IsCenter column,
			/// everything goes left.
			/// </summary>
			private void SplitFields(SelectedColumn[] cols, ArrayList left, ArrayList center, ArrayList right)
			{
				int part = 0;
				if (cols == null)
					return;
				foreach (SelectedColumn col in cols)
				{
					if (col.IsCenter)
						part = 1;
					if (part == 0)
					{
						left.Add(col);
					}
					else if (part == 1)
					{
						center.Add(col);
						part = 2;
					}
					else if (part == 2)
					{
						right.Add(col);
					}
				}
			}

			/// <summary>
			/// Builds the formatter's lookup from enumeration ID to caption and icon; fields
			/// without an enumeration are rejected, and a duplicate ID makes Hashtable.Add throw.
			/// </summary>
			private void SetUpEnumFormatter(EnumerationFormatter formatter, Schema.ElementField field)
			{
				if (field.Restrictions == null || field.Restrictions.Enumeration == null)
					throw new ApplicationException("Enumerator formatters cannot be applied to non-enumeration types");
				Schema.RestrictionDef restrictions = field.Restrictions;
				Hashtable lookup = new Hashtable();
				foreach (Schema.EnumeratorDef enumDef in restrictions.Enumeration)
				{
					EnumerationFormatter.Entry entry = new EnumerationFormatter.Entry();
					entry.Caption = Utility.ToString((object)enumDef.Title);
					entry.Icon = enumDef.Image;
					lookup.Add(enumDef.ID, entry);
				}
				formatter.Lookup = lookup;
			}

			/// <summary>
			/// A plain field name returns false. "child/field" matches a child view by Name,
			/// resolves the child's schema and field, and returns true with the outputs filled. A
			/// reference to a missing child throws. Only the first two parts are used.
			/// </summary>
			internal static bool CheckColumnExtensionField(ProcessedLayoutForType layout, IQueryEngineHost host, QueryView parentView, string ownerField, string fieldRef, ref Schema.ElementField field, ref QueryView childView, ref string childFieldName)
			{
				string[] parts = fieldRef.Split(new char[] { '/' });
				if (parts.Length == 1)
					return false;
				foreach (QueryView child in parentView.Children)
				{
					if (child.Name == parts[0])
					{
						Schema schema = null;
						string elementName = null;
						XmlDataView.GetSchemaForQuery(layout, child, host, out schema, out elementName);
						Schema.ComplexType ctype = schema.FindElement(child.TypeName);
						field = ctype.FindField(parts[1]);
						childView = child;
						childFieldName = parts[1];
						return true;
					}
				}
				throw new ApplicationException("Column refers to child view that does not exist: " + fieldRef);
			}

			/// <summary>
			/// One manager per child view ID, shared by every column that reads from that child;
			/// AddField ignores repeats.
			/// </summary>
			private void AddColExtender(Hashtable colExtenders, string fieldInRow, QueryView view, string childField)
			{
				ColumnExtenderManager manager = null;
				if (colExtenders.Contains(view.ID))
				{
					manager = (ColumnExtenderManager)colExtenders[view.ID];
				}
				else
				{
					manager = new ColumnExtenderManager(view.ID, view);
					colExtenders.Add(view.ID, manager);
				}
				manager.AddField(fieldInRow, childField);
			}

			/// <summary>
			/// "childID/field" looks the field up in the type of the child view whose ID matches,
			/// and throws if none does; a plain name is looked up in ctype.
			/// </summary>
			internal Schema.ElementField ResolveExplicitTypeName(Schema.ComplexType ctype, QueryView view, string fieldName)
			{
				if (fieldName.IndexOf("/") > -1)
				{
					string[] parts = fieldName.Split(new char[] { '/' });
					bool found = false;
					foreach (QueryView child in view.Children)
					{
						if (child.ID == parts[0])
						{
							found = true;
							ctype = child.CType;
							break;
						}
					}
					if (!found)
						throw new ApplicationException("Could not resolve " + fieldName);
					fieldName = parts[1];
				}
				return ctype.FindField(fieldName);
			}

			/// <summary>
			/// Registers a column extender for each dependency of the column written as
			/// "child/field"; plain dependencies are skipped.
			/// </summary>
			private void AddColumnExtenders(QueryView view, SelectedColumn col)
			{
				ColumnDef cdef = col.GetColumn(View);
				if (cdef == null)
					return;
				foreach (string dependency in cdef.GetFieldDependencies())
				{
					if (dependency != null)
					{
						Schema.ElementField field = null;
						QueryView childView = null;
						string childFieldName = null;
						if (CheckColumnExtensionField(this, Owner.QueryHost, View, cdef.GetSource(), dependency, ref field, ref childView, ref childFieldName))
							AddColExtender(ColExtenders, dependency, childView, childFieldName);
					}
				}
			}

			/// <summary>
			/// During construction AssociatedTable is still null, so only View.ShowHeader decides;
			/// after the table starts, its header option also applies.
			/// </summary>
			private bool IsHeaderMinimized(LayoutTypes types)
			{
				return !View.ShowHeader || AssociatedTable != null && !AssociatedTable.headerEnabled;
			}

			/// <summary>
			/// A quick-entry layout, or a header hidden by options, gets a single placeholder cell:
			/// a vertical separator for headers, the prompt label for quick entry. Otherwise each
			/// column becomes a cell bound to its source field. Header cells get a static icon or
			/// title and a header renderer; row cells get the column's formatter and renderer, with
			/// a non-wrapping, ellipsis-trimmed text renderer as default. A missing schema or type
			/// yields no cells.
			/// </summary>
			private ArrayList ConstructCells(Font font, ArrayList cols, LayoutTypes types)
			{
				ArrayList cells = new ArrayList();
				Schema schema;
				string typeName, elementName;
				Schema.ComplexType ctype;
				if (types == LayoutTypes.QuickEntry || types == LayoutTypes.Header && IsHeaderMinimized(types))
				{
					BasicFormatter formatter = new BasicFormatter((string)null);
					BasicRenderer renderer = null;
					if (types == LayoutTypes.Header)
						renderer = new VerticalSeparatorRenderer(Owner.Font, (ImageLookup)null);
					else
						renderer = new StaticLabelRenderer(" " + View.QuickEntry.Prompt, Owner.Font, SystemBrushes.ControlDark, SystemBrushes.Window, SystemPens.ControlDark);
					BasicCell cell = new BasicCell();
					cell.ID = QuickEntryCellID;
					cell.Source = null;
					cell.Caption = "";
					cell.Formatters.Add(formatter);
					cell.Renderer = renderer;
					cells.Add(cell);
					return cells;
				}
				typeName = View.TypeName;
				elementName = null;
				XmlDataView.GetSchemaForQuery(this, View, Owner.QueryHost, out schema, out elementName);
				if (schema == null)
					return new ArrayList();
				ctype = schema.FindElement(typeName);
				if (ctype == null)
					return new ArrayList();
				// Assumes the type has a primary key; TableForSequence.Start rejects types without
				// one.
				KeyField = ctype.PrimaryKey.Field1;
				foreach (SelectedColumn col in cols)
				{
					AddColumnExtenders(View, col);
					ColumnDef cdef = col.GetColumn(View);
					if (cdef != null)
					{
						string source = cdef.GetSource();
						Schema.ElementField field = null;
						if (source != null)
						{
							field = ctype.FindField(source);
							if (field == null && cdef.ExplicitTypeName != null)
								field = ResolveExplicitTypeName(ctype, View, cdef.ExplicitTypeName);
						}
						BasicFormatter formatter = cdef.Formatter;
						BasicRenderer renderer = cdef.Renderer;
						if (cdef.Formatter == null)
							formatter = new BasicFormatter();
						formatter.FieldName = source;
						int width;
						if (formatter is EnumerationFormatter)
						{
							EnumerationFormatter enumFormatter = (EnumerationFormatter)formatter;
							SetUpEnumFormatter(enumFormatter, field);
						}
						// Settings flow both ways: saved column settings configure the formatter,
						// or the formatter's defaults are stored on the column for later.
						if (col.FormatterSettings != null)
							formatter.UserSettings = col.FormatterSettings;
						else
							col.FormatterSettings = formatter.UserSettings;
						if (renderer == null)
						{
							StringFormat format = new StringFormat(StringFormat.GenericDefault) { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near };
							renderer = new calrora.Grid.Cells.TextRenderer(font, format, false);
						}
						if (col.RendererSettings != null)
							renderer.UserSettings = col.RendererSettings;
						if (renderer is IGraphicsInit)
							((IGraphicsInit)renderer).InitializeGraphics(Owner.PicLookup, Owner.Font);
						if (formatter is IGraphicsInit)
							((IGraphicsInit)formatter).InitializeGraphics(Owner.PicLookup, Owner.Font);
						width = (int)col.Width;
						// The tree column is skipped here because AddTreeCell inserts its own tree
						// cell.
						if (source != TreeCellID)
						{
							BasicCell cell = new BasicCell();
							cell.ID = cdef.ID == null ? source : cdef.ID;
							cell.Source = source;
							if (width != -1)
								cell.Width = width;
							cell.Caption = cdef.ColumnTitle;
							if (cell.Caption == "" || cell.Caption == null)
								cell.Caption = source;
							if (field != null && field.Icon != null)
							{
								cell.ImageItem = field.Icon.Item;
								cell.ImageGroup = field.Icon.Group;
							}
							// A column icon overrides the field's icon.
							if (cdef.Icon != null)
							{
								cell.ImageItem = cdef.Icon.Item;
								cell.ImageGroup = cdef.Icon.Group;
							}
							if (types == LayoutTypes.Header)
							{
								string title = cdef.ColumnTitle;
								if (cell.ImageGroup != "")
									cell.Formatters.Add(new StaticFormatter((string)null, Owner.PicLookup.FindImage(cell.ImageGroup, cell.ImageItem, false)));
								else
									cell.Formatters.Add(new StaticFormatter(title, (ImageReference)null));
								cell.Renderer = new HeaderRenderer(font, Owner.PicLookup);
							}
							else
							{
								cell.Formatters.Add(formatter);
								cell.Renderer = renderer;
							}
							cells.Add(cell);
							// TransferDataIntoRow looks cells up here by column ID to place update
							// highlights.
							CellLookup[col.ID] = cell;
						}
					}
				}
				return cells;
			}

			/// <summary>
			/// Only a root view without enabled children hides the tree cell.
			/// </summary>
			private bool ShowTreeCell()
			{
				if (IsRoot && !HasChildren)
					return false;
				return true;
			}

			/// <summary>
			/// The tree cell always goes first in the left list, with zero width.
			/// </summary>
			private void AddTreeCell(ArrayList cellList)
			{
				if (!ShowTreeCell())
					return;
				BasicCell cell = new BasicCell();
				cell.Caption = "";
				cell.ID = TreeCellID;
				cell.Source = TreeCellID;
				cell.Width = 0;
				cell.Formatters.Add(new TreeViewFormatter(View.ExpansionIndColumn));
				cell.Renderer = new TreeLineRenderer();
				cellList.Insert(0, cell);
			}

			/// <summary>
			/// Compiles the view path against the context of the parent row; a null path becomes
			/// "/". A relative result starting "./" is prefixed with the nearest context path (the
			/// parent row's own), e.g. a parent path P and "./Tasks" give P + "/Tasks".
			/// </summary>
			private string GetPath(DataRow parentRow, QueryView view, string viewPath)
			{
				ContextPathItem[] context = TableForSequence.GenerateContextPath(parentRow);
				if (viewPath == null)
					viewPath = "/";
				string path = CSourcePath.Compile(viewPath, context);
				if (path.StartsWith("./") && context.Length != 0)
					path = context[0].Path + path.Substring(1);
				return path;
			}

			/// <summary>
			/// Column extender managers keyed by child view ID, filled while cells are built; each
			/// data row later gets one session per manager.
			/// </summary>
			internal Hashtable ColExtenders = new Hashtable();
			internal Hashtable CellLookup = new Hashtable();

			/// <summary>
			/// Builds the cell lists for one view under parentRow. Quick-entry layouts, and headers
			/// hidden by the view, stop after the tree and placeholder cells without registering in
			/// the Tag list; the Row layout that creates them registers them. Otherwise it computes
			/// Path, adds row formatter pseudo-columns, splits and builds the cell lists, adds the
			/// preview cell, registers itself, and, for a Row layout, creates its Header and
			/// QuickEntry siblings.
			/// </summary>
			public ProcessedLayoutForType(DataRow parentRow, bool isTopLevel, IDataViewerComponent owner, Font font, QueryView view, LayoutTypes type, QueryView origView)
			{
				string viewPath = origView.Path;
				OriginalView = origView;
				SortSpec = view.SortSpec;
				IsTopLevel = isTopLevel;
				ParentRow = parentRow;
				LayoutType = type;
				Owner = owner;
				View = view;
				// Initialized before anything else here reads the view.
				view.Initialize(Owner.QueryHost, Owner.Font);
				ArrayList left = new ArrayList();
				ArrayList center = new ArrayList();
				ArrayList right = new ArrayList();
				ArrayList rowFormatterCols = new ArrayList();
				if (type == LayoutTypes.QuickEntry || type == LayoutTypes.Header && IsHeaderMinimized(type))
				{
					LeftCellList = new ArrayList();
					AddTreeCell(LeftCellList);
					CenterCellList = ConstructCells(font, null, type);
					RightCellList = new ArrayList();
					return;
				}
				QueryView.RowFormatter[] rowFormatters = null;
				bool showPreview = true;
				Path = GetPath(parentRow, view, viewPath);
				view.FinishedSetup(owner.QueryHost as IServiceProvider);
				SelectedColumn[] selectedColumns = Owner.GetSelectedColumns(view, ref rowFormatters, Path, ref showPreview);
				string previewSource;
				BasicCell previewCell;
				if (rowFormatters != null)
				{
					foreach (QueryView.RowFormatter rowFormatter in rowFormatters)
					{
						if (rowFormatter.Enabled)
						{
							SelectedColumn col = new SelectedColumn();
							col.ColumnName = rowFormatter.ColumnName;
							col.ID = rowFormatter.ID;
							col.Width = 0L;
							col.FormatterSettings = rowFormatter.FormatterSettings;
							rowFormatterCols.Add(col);
						}
					}
				}
				RowFormattersCellList = ConstructCells(font, rowFormatterCols, type);
				SplitFields(selectedColumns, left, center, right);
				LeftCellList = ConstructCells(font, left, type);
				AddTreeCell(LeftCellList);
				CenterCellList = ConstructCells(font, center, type);
				RightCellList = ConstructCells(font, right, type);
				previewSource = "";
				if (view.PreviewColumn != null)
					previewSource = view.PreviewColumn.GetSource();
				if (previewSource != "" && previewSource != null)
				{
					previewCell = new BasicCell();
					previewCell.ID = PreviewFieldID;
					previewCell.Caption = "Preview";
					previewCell.Formatters.Add(new PreviewFormatter(previewSource));
					previewCell.Renderer = new PreviewTextRenderer(owner.PreviewFont, 2);
					CellLookup[previewCell.ID] = previewCell;
					// The preview column's dependencies may also read from child views, so they
					// need extenders as well.
					AddColumnExtenders(View, new SelectedColumn(View.PreviewColumn));
				}
				else
				{
					previewCell = null;
				}
				PreviewCell = previewCell;
				AddToTag(ref view.Tag, this);
				// The preview cell is still built and registered in CellLookup when hidden; only
				// the PreviewCell reference is dropped.
				if (!showPreview)
					PreviewCell = null;
				if (type == LayoutTypes.Row)
				{
					HeaderLayout = new ProcessedLayoutForType(parentRow, isTopLevel, owner, font, view, LayoutTypes.Header, OriginalView);
					AddToTag(ref view.Tag, HeaderLayout);
					NoRowsBarLayout = new ProcessedLayoutForType(parentRow, isTopLevel, owner, font, view, LayoutTypes.QuickEntry, OriginalView);
					NoRowsBarLayout.RowLayoutIfHeader = this;
					AddToTag(ref view.Tag, NoRowsBarLayout);
				}
			}

			public void Dispose()
			{
				Close();
			}

			/// <summary>
			/// Collects, for one child view, the row columns it feeds (FieldsInRow) and the child
			/// fields they come from (FieldNames); TransferToRow pairs the two lists by index.
			/// Start creates one session per data row.
			/// </summary>
			public class ColumnExtenderManager
			{
				public string ID;
				public QueryView ChildView;
				/// <summary>
				/// Filled once, from the first session's client; CheckChildUpdates restarts a
				/// session when an updated parent field is in this set.
				/// </summary>
				public Hashtable ReferencedFields;
				public ArrayList FieldsInRow = new ArrayList();
				public ArrayList FieldNames = new ArrayList();

				public ColumnExtenderManager(string id, QueryView childView)
				{
					ID = id;
					ChildView = childView;
				}

				public void AddField(string fieldInRow, string fieldName)
				{
					if (!FieldsInRow.Contains(fieldInRow))
						FieldsInRow.Add(fieldInRow);
					if (!FieldNames.Contains(fieldName))
						FieldNames.Add(fieldName);
				}

				public ColumnExtenderSession Start(IDataViewerComponent grid, DataRow parentRow, IQueryEngineHost host, TableForSequence seq)
				{
					ColumnExtenderSession session = new ColumnExtenderSession();
					session.Start(grid, this, parentRow, host, seq);
					return session;
				}

				/// <summary>
				/// Runs the child query in the context of one parent row, copies its single result
				/// into that row's columns, and follows the child client's change events.
				/// </summary>
				public class ColumnExtenderSession
				{
					private QueryClient client;
					private IQueryEngineHost host;
					private DataRow parentRow;
					internal ColumnExtenderManager mgr;
					private IDataViewerComponent grid;
					private TableForSequence seq;
					private QueryClient.ChangeEventHandler currEvent;

					public void Close()
					{
						CloseQuery();
					}

					/// <summary>
					/// Clears client so the next Start creates and subscribes a new one.
					/// </summary>
					private void CloseQuery()
					{
						if (client != null)
						{
							client.CloseQueryView(host);
							client.ChangeEvent -= currEvent;
							client = null;
						}
					}

					public TableForSequence TableCache
					{
						get
						{
							return seq;
						}
					}

					public QueryClient Client
					{
						get
						{
							return client;
						}
					}

					public string Path
					{
						get
						{
							return client.ExpandedPath;
						}
					}

					/// <summary>
					/// Closes the child query and runs it again with the stored grid, manager, row
					/// and table.
					/// </summary>
					public void Restart()
					{
						CloseQuery();
						Start(grid, mgr, parentRow, host, seq);
					}

					/// <summary>
					/// Creates and subscribes a client only when none is open, then runs the child
					/// query with the parent row's context and copies the result into the row.
					/// </summary>
					public void Start(IDataViewerComponent grid, ColumnExtenderManager mgr, DataRow parentRow, IQueryEngineHost host, TableForSequence seq)
					{
						this.grid = grid;
						this.host = host;
						this.mgr = mgr;
						this.parentRow = parentRow;
						this.seq = seq;
						if (client == null)
						{
							client = new QueryClient(host);
							client.Connection = mgr.ChildView;
							currEvent = new QueryClient.ChangeEventHandler(client_ChangeEvent);
							client.ChangeEvent += currEvent;
						}
						IDataSource data = (IDataSource)client.Start(host, TableForSequence.GenerateContextPath(parentRow), (FieldReference[])null);
						if (mgr.ReferencedFields == null)
						{
							mgr.ReferencedFields = new Hashtable();
							foreach (string fieldName in client.FieldsInPath)
								mgr.ReferencedFields[fieldName] = fieldName;
						}
						TransferToRow(data);
					}

					/// <summary>
					/// Null input sets every fed column to DBNull, for clears and deletes. An empty
					/// result changes nothing. More than one result shows a message and closes the
					/// query, then still copies fields from the sequence's item 1. Only fields with
					/// child data are copied. The copy runs as an update, so changed cells are
					/// highlighted, and the row is redrawn.
					/// </summary>
					private void TransferToRow(IDataSource src)
					{
						XmlInfoSet values = new XmlInfoSet();
						bool isKeyField;
						Hashtable changedFields;
						if (src == null)
						{
							foreach (string fieldInRow in mgr.FieldsInRow)
								values.Add(fieldInRow, DBNull.Value);
						}
						else
						{
							if (src is IDataSourceNode)
								src = new XmlSequence(new object[] { src });
							if (((ICollection)(IDataSourceSequence)src).Count == 0)
								return;
							if (((ICollection)(IDataSourceSequence)src).Count > 1)
							{
								MessageBox.Show(host.GetMainWindow(), "The column extender for " + client.Connection.ID + " for path " + client.ExpandedPath + " returned more than one row which is not permitted.");
								CloseQuery();
							}
							IDataSourceNode node = ((IDataSourceSequence)src).ItemAt(1) as IDataSourceNode;
							for (int i = 0; i < mgr.FieldNames.Count; i++)
							{
								string fieldName = mgr.FieldNames[i].ToString();
								if (((IDataSource)node).GetChildData(fieldName) != null)
									values[mgr.FieldsInRow[i].ToString()] = ((IDataSource)node).GetChildData(fieldName);
							}
						}
						isKeyField = false;
						changedFields = new Hashtable();
						seq.TransferDataIntoRow(true, values, parentRow, ref isKeyField, changedFields);
						grid.RedrawRow(parentRow, changedFields, true);
					}

					/// <summary>
					/// Updates and inserts copy the new value, clears and deletes blank the fed
					/// columns, and a refresh reruns the child query.
					/// </summary>
					private void client_ChangeEvent(object sender, QueryClient.ChangeEventArgs args)
					{
						if (args.Type == ChangeType.Update || args.Type == ChangeType.Insert)
						{
							TransferToRow(args.Value as IDataSource);
							return;
						}
						if (args.Type == ChangeType.Clear || args.Type == ChangeType.Delete)
						{
							TransferToRow(null);
							return;
						}
						if (args.Type == ChangeType.Refresh)
							Restart();
					}
				}
			}

			/// <summary>
			/// Row is a data row layout, Header the column header row, and QuickEntry the
			/// quick-entry or empty-list bar.
			/// </summary>
			public enum LayoutTypes
			{
				Row,
				Header,
				QuickEntry
			}
		}

		/// <summary>
		/// Owns the DataTable and local row list for one run of a query view, and inserts those
		/// rows into the XmlDataView's master list in sort order. A child table puts its header
		/// row, plus an optional quick-entry row, under the parent row. Rows are tracked by key so
		/// the query client's later update, insert, delete, clear and refresh events can be applied
		/// to the right row.
		/// </summary>
		public class TableForSequence : IDisposable
		{
			public DataTable Table;
			internal XmlDataView view;
			private DataRow parentRow;
			private ProcessedLayoutForType layout;
			/// <summary>
			/// XmlDataView.rowList; every insert and delete here is mirrored into it.
			/// </summary>
			private ArrayList masterRowList;
			internal QueryClient client;
			private IDataViewerComponent grid;
			private DataRow headerRow;
			/// <summary>
			/// Header and quick-entry rows exist only for child tables; topRow is the quick-entry
			/// row when one was created.
			/// </summary>
			private DataRow qeRow;
			private DataRow topRow;
			private bool topLevel;
			private QueryClient.ChangeEventHandler currChangeEvent;
			internal string Path;
			private QueryView query;
			/// <summary>
			/// With RowsToReturn, copied into each query request by RunQuery.
			/// </summary>
			public int StartingAtRow;

			public QueryClient ActiveClient
			{
				get
				{
					return client;
				}
			}

			public string GetPath()
			{
				return client.ExpandedPath;
			}

			public ArrayList LocalRowList
			{
				get
				{
					return localRowList;
				}
			}

			/// <summary>
			/// Removes and disposes the header and quick-entry rows, if present.
			/// </summary>
			public void DeleteHeaderRows()
			{
				if (headerRow != null)
					DeleteRow(headerRow, true);
				if (qeRow != null)
					DeleteRow(qeRow, true);
			}

			/// <summary>
			/// Linear scan of this table's rows; the first row whose value Equals key wins.
			/// </summary>
			public DataRow FindRow(string field, object key)
			{
				DataColumn column = Table.Columns[field];
				foreach (DataRow row in localRowList)
				{
					if (row[column].Equals(key))
						return row;
				}
				return null;
			}

			/// <summary>
			/// Next row in this table's own list, or null after the last; a row not in the list
			/// yields the first row.
			/// </summary>
			public DataRow GetNextRow(DataRow row)
			{
				int index = localRowList.IndexOf(row);
				if (index + 1 < localRowList.Count)
					return localRowList[index + 1] as DataRow;
				return null;
			}

			private void AddSequenceToRow(DataRow row, object data)
			{
				if (data is IDataSourceNode)
					data = new XmlSequence(new object[] { data });
				IDataSourceSequence sequence = data as IDataSourceSequence;
				if (((ICollection)sequence).Count == 0)
					return;
				ArrayList children = row[ChildrenField] as ArrayList;
				children.Add(data);
			}

			/// <summary>
			/// Closes the row's column extender sessions before deleting the row.
			/// </summary>
			private void DisposeRow(DataRow row)
			{
				Hashtable extenders = row[ColumnExtendersField] as Hashtable;
				if (extenders != null)
				{
					foreach (ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession session in extenders.Values)
						session.Close();
				}
				row.Delete();
			}

			/// <summary>
			/// Runs at most once per RunQuery, since Closed starts true and RunQuery clears it.
			/// Collapses expanded rows, disposes every row, closes the query and unsubscribes from
			/// its changes.
			/// </summary>
			public void Close()
			{
				if (Closed)
					return;
				foreach (DataRow row in localRowList)
				{
					if (row[ActiveChildField] != DBNull.Value)
						view.Collapse(row);
					DisposeRow(row);
				}
				client.CloseQueryView(view.owner);
				if (currChangeEvent != null)
					client.ChangeEvent -= currChangeEvent;
				Closed = true;
			}

			public Guid InternalID = Guid.NewGuid();
			public int indent = -1;
			private ArrayList localRowList = new ArrayList();
			/// <summary>
			/// Data rows keyed by their key field's string value; header rows are never added, and
			/// Delete events use its count to tell whether any keyed rows exist.
			/// </summary>
			private Hashtable rowsByKey = new Hashtable();
			public bool Closed = true;
			private bool qeEnabled = true;
			internal bool headerEnabled = true;
			/// <summary>
			/// Maps each source field to the columns that depend on it; one field can feed several
			/// columns.
			/// </summary>
			public DupHashtable ColumnsBySourceField = new DupHashtable();
			/// <summary>
			/// Expression columns with at most one dependency; TransferDataIntoRow re-evaluates
			/// them on every transfer.
			/// </summary>
			private Hashtable fieldIndependentColumns = new Hashtable();
			public Hashtable RecalcColumns = new Hashtable();
			/// <summary>
			/// IDs of sort columns; a change to one of them can move the row, so updates to them
			/// are handled as delete plus reinsert.
			/// </summary>
			internal Hashtable keyFields = new Hashtable();
			public int RowsToReturn = -1;

			public TableForSequence()
			{
			}

			/// <summary>
			/// Deletes every row, then starts again with the stored settings and no filters.
			/// </summary>
			public void Restart()
			{
				DeleteAllRows();
				Start(parentRow, grid.QueryHost, -1, layout, masterRowList, indent, query, grid, view, topLevel, Path, null);
			}

			/// <summary>
			/// Builds the table and runs the query. Order matters: link the layout and header to
			/// this table, subscribe to the client, resolve the schema and type (a primary key is
			/// required), add a column per field dependency of the selected, formatter, preview and
			/// child-condition columns, then sort, key and bookkeeping columns, then header rows,
			/// then the query. With no schema or no selected columns it returns early, without
			/// running the query, leaving Closed true.
			/// </summary>
			public void Start(DataRow parentRow, IQueryEngineHost owner, int position, ProcessedLayoutForType layout, ArrayList rowList, int indent, QueryView query, IDataViewerComponent grid, XmlDataView view, bool topLevel, string viewPath, FilterDef[] filters)
			{
				Table = new DataTable();
				this.topLevel = topLevel;
				this.view = view;
				this.grid = grid;
				qeEnabled = grid.GetOptionsQEVisible(layout.View);
				headerEnabled = grid.GetOptionsHeaderVisible(layout.View);
				this.indent = indent;
				this.layout = layout;
				masterRowList = rowList;
				this.parentRow = parentRow;
				this.query = query;
				layout.AssociatedTable = this;
				if (layout.HeaderLayout != null)
					layout.HeaderLayout.AssociatedTable = this;
				client = new QueryClient(owner);
				client.Connection = query;
				currChangeEvent = new QueryClient.ChangeEventHandler(client_ChangeEvent);
				client.ChangeEvent += currChangeEvent;
				string elementName = null;
				Schema schema = client.GetSchema(view.owner, GenerateContextPath(parentRow), ref elementName);
				if (schema == null)
					return;
				Schema.ComplexType ctype = schema.FindElement(elementName);
				query.CType = ctype;
				if (ctype.PrimaryKey.Field1 == null)
					throw new ApplicationException(string.Format("The type '{0}' does not have a primary key set, which is required in order to view that data in the grid.", ctype.Name));
				Table.PrimaryKey = new DataColumn[] { Table.Columns[ctype.PrimaryKey.Field1] };
				if (ctype == null)
					return;
				QueryView.RowFormatter[] rowFormatters = null;
				bool showPreview = true;
				SelectedColumn[] selectedColumns = grid.GetSelectedColumns(query, ref rowFormatters, layout.Path, ref showPreview);
				SortColumn[] selectedSort = grid.GetSelectedSort(query);
				selectedColumns = AddRowFormatterColumns(query, selectedColumns);
				if (selectedColumns == null)
					return;
				SortColumn[] sortSpec = layout.GetSortSpec();
				ArrayList allColumns;
				if (sortSpec != null)
				{
					// Sort column IDs become key fields.
					foreach (SortColumn sortColumn in sortSpec)
						keyFields[sortColumn.GetColumn().ID] = true;
				}
				allColumns = new ArrayList(selectedColumns);
				if (query.PreviewColumn != null && showPreview)
				{
					SelectedColumn previewCol = new SelectedColumn();
					previewCol.ColumnName = query.PreviewColumn.ID;
					previewCol.ID = "_PreviewField";
					allColumns.Add(previewCol);
				}
				if (query.Children != null)
				{
					foreach (QueryView child in query.Children)
					{
						if (!string.IsNullOrEmpty(child.VisibleCondition))
						{
							SelectedColumn conditionCol = new SelectedColumn();
							// A child visibility condition such as "Status=Open" adds a column for
							// the field left of '=', so each row carries that field.
							conditionCol.ColumnName = child.VisibleCondition.Split(new char[] { '=' })[0];
							conditionCol.ID = conditionCol.ColumnName;
							allColumns.Add(conditionCol);
						}
					}
				}
				foreach (SelectedColumn col in allColumns)
				{
					ColumnDef cdef = col.GetColumn(query);
					if (cdef != null)
						StartProcessSelectedColumn(owner, layout, query, ctype, col, cdef);
				}
				if (layout.GetSortSpec() != null)
				{
					foreach (SortColumn sortColumn in layout.GetSortSpec())
					{
						Schema.ElementField field = ctype.FindField(sortColumn.ColumnID);
						// Sort fields not otherwise selected get a typed column so Compare can
						// read their values.
						if (!Table.Columns.Contains(sortColumn.ColumnID) && field != null)
							Table.Columns.Add(sortColumn.ColumnID, field.PrimitiveDataType);
					}
				}
				if (layout.KeyField != null && !Table.Columns.Contains(layout.KeyField))
					Table.Columns.Add(layout.KeyField, typeof(object));
				if (query.ExpansionIndColumn != null)
					Table.Columns.Add(query.ExpansionIndColumn, typeof(int));
				AddTableColumns();
				// Only child tables get header rows; they must exist before the query inserts data
				// rows after them.
				if (!topLevel)
					ProcessStartNonTopLevelRow(parentRow, layout, indent, grid);
				RunQuery(viewPath, filters);
			}

			/// <summary>
			/// Appends the view's always-requested columns and its row formatter columns, skipping
			/// any whose ID is already among the selected columns; a null selection is treated as
			/// empty.
			/// </summary>
			private static SelectedColumn[] AddRowFormatterColumns(QueryView query, SelectedColumn[] selCols)
			{
				ArrayList columns = new ArrayList(selCols == null ? new object[0] : selCols);
				Hashtable existing = new Hashtable();
				if (selCols != null)
				{
					foreach (SelectedColumn col in selCols)
						existing[col.ID] = col;
				}
				foreach (SelectedColumn col in query.AlwaysRequestColumns)
				{
					if (!existing.Contains(col.ID))
						columns.Add(col);
				}
				if (query.RowFormatters != null)
				{
					foreach (QueryView.RowFormatter rowFormatter in query.RowFormatters)
					{
						ColumnDef cdef = query.LookupColumn(rowFormatter.ColumnName);
						if (cdef != null && !existing.Contains(cdef.ID))
							columns.Add(new SelectedColumn(cdef));
					}
				}
				selCols = (SelectedColumn[])columns.ToArray(typeof(SelectedColumn));
				return selCols;
			}

			/// <summary>
			/// Bookkeeping columns added after the data columns; the names are the constants at the
			/// top of XmlDataView plus the parent, offset and header flags.
			/// </summary>
			private void AddTableColumns()
			{
				Table.Columns.Add(LooksCache, typeof(object));
				Table.Columns.Add(LayoutField, typeof(object));
				Table.Columns.Add(UpdatesField, typeof(ulong));
				Table.Columns.Add("_LeftOffset", typeof(int));
				Table.Columns.Add(ChildrenField, typeof(object));
				Table.Columns.Add(IndentField, typeof(int));
				Table.Columns.Add("_Parent", typeof(object));
				Table.Columns.Add(ExpandedField, typeof(bool));
				Table.Columns.Add(ActiveChildField, typeof(object));
				Table.Columns.Add(ColumnExtendersField, typeof(object));
				Table.Columns.Add("_IsHeader", typeof(bool));
			}

			/// <summary>
			/// Inserts the header row right after the parent row's subtree in the master list,
			/// then, when quick entry is enabled in the view and visible in the grid, the
			/// quick-entry row right after the header. Both use the parent's indent + 1 passed in,
			/// and neither is keyed.
			/// </summary>
			private void ProcessStartNonTopLevelRow(DataRow parentRow, ProcessedLayoutForType layout, int indent, IDataViewerComponent grid)
			{
				headerRow = Table.NewRow();
				headerRow[ChildrenField] = new ArrayList();
				headerRow[IndentField] = indent;
				headerRow[ExpandedField] = false;
				headerRow[LayoutField] = layout.HeaderLayout;
				headerRow["_IsHeader"] = true;
				InsertRow(headerRow, true, parentRow);
				grid.RedrawRow(headerRow, null, true);
				qeRow = null;
				if (this.layout.View.QuickEntry != null && this.layout.View.QuickEntry.Enabled && qeEnabled)
				{
					qeRow = Table.NewRow();
					qeRow[ChildrenField] = new ArrayList();
					qeRow[IndentField] = indent;
					qeRow[ExpandedField] = false;
					qeRow[LayoutField] = layout.NoRowsBarLayout;
					qeRow["_IsHeader"] = true;
					InsertRow(qeRow, true, headerRow);
					grid.RedrawRow(qeRow, null, true);
					topRow = qeRow;
				}
			}

			/// <summary>
			/// Registers single-dependency expression columns as field-independent, maps each
			/// dependency to the column, and adds one table column per dependency. The type comes
			/// from the field; explicit names starting "System." go through Type.GetType (e.g.
			/// "System.Int32"); other explicit names resolve through child views; "child/field"
			/// dependencies take the child field's type. String is the fallback.
			/// </summary>
			private void StartProcessSelectedColumn(IQueryEngineHost owner, ProcessedLayoutForType layout, QueryView query, Schema.ComplexType ctype, SelectedColumn col, ColumnDef cdef)
			{
				string[] dependencies = cdef.GetFieldDependencies();
				if (dependencies.Length <= 1 && cdef.Expression != null)
					fieldIndependentColumns.Add(col, col);
				foreach (string dependency in dependencies)
				{
					if (dependency != null)
					{
						ColumnsBySourceField.Add(dependency, col);
						Schema.ElementField field = ctype.FindField(dependency);
						Type dataType = typeof(string);
						if (field == null && cdef.ExplicitTypeName != null)
						{
							if (cdef.ExplicitTypeName.StartsWith("System."))
								dataType = Type.GetType(cdef.ExplicitTypeName);
							else
								field = layout.ResolveExplicitTypeName(ctype, layout.View, cdef.ExplicitTypeName);
						}
						QueryView childView = null;
						string childFieldName = null;
						ProcessedLayoutForType.CheckColumnExtensionField(layout, owner, query, cdef.GetSource(), dependency, ref field, ref childView, ref childFieldName);
						if (field != null)
							dataType = field.PrimitiveDataType;
						if (!Table.Columns.Contains(dependency))
							Table.Columns.Add(dependency, dataType);
					}
				}
			}

			/// <summary>
			/// Entry 0 of the context path belongs to the row itself: its table path plus its key
			/// predicate.
			/// </summary>
			public string GetPathForRow(DataRow row)
			{
				ContextPathItem[] context = GenerateContextPath(row);
				return context[0].Path;
			}

			/// <summary>
			/// Walks from startRow up through "_Parent" links, producing one entry per row with its
			/// table's path and, usually, a predicate on the primary key appended; nearest row
			/// first. The key predicate is left out when the key is DBNull, or when
			/// FindPredicateField returns false with an "=" comparator. A null start row gives an
			/// empty array.
			/// </summary>
			internal static ContextPathItem[] GenerateContextPath(DataRow startRow)
			{
				ArrayList items = new ArrayList();
				DataRow row = startRow;
				while (row != null)
				{
					ProcessedLayoutForType layout = row[LayoutField] as ProcessedLayoutForType;
					string path = layout.AssociatedTable.client.ExpandedPath;
					CPathExpression compiledPath = CPathExpression.Compile(path);
					string comparator = null;
					bool appendKey = true;
					if (!compiledPath.FindPredicateField(layout.View.CType.PrimaryKey.Field1, ref comparator) && comparator == "=")
						appendKey = false;
					if (row[layout.View.CType.PrimaryKey.Field1] == DBNull.Value)
						appendKey = false;
					if (appendKey)
						compiledPath.AppendPredicate(layout.View.CType.PrimaryKey.Field1, row[layout.View.CType.PrimaryKey.Field1]);
					items.Add(new DataRowContextPathItem(row, compiledPath.ToString(), layout.View.CType));
					if (row.Table.Columns.Contains("_Parent"))
						row = row["_Parent"] as DataRow;
					else
						row = null;
				}
				return (ContextPathItem[])items.ToArray(typeof(ContextPathItem));
			}

			/// <summary>
			/// Lists the fields the query must return, each name once: selected column IDs, the
			/// preview column's dependencies when shown, extra fields from View.GetFields, and the
			/// source fields of the active sort.
			/// </summary>
			public FieldReference[] GetUserColumns()
			{
				ArrayList fields = new ArrayList();
				bool showPreview = true;
				QueryView.RowFormatter[] rowFormatters = null;
				SelectedColumn[] selectedColumns = layout.Owner.GetSelectedColumns(layout.View, ref rowFormatters, layout.Path, ref showPreview);
				Hashtable added = new Hashtable();
				FieldReference[] viewFields;
				SortColumn[] sortSpec;
				if (selectedColumns != null)
				{
					foreach (SelectedColumn col in selectedColumns)
					{
						ColumnDef cdef = col.GetColumn(layout.View);
						if (cdef != null && !added.Contains(cdef.ID))
						{
							FieldReference fieldRef = new FieldReference(cdef.ID);
							fields.Add(fieldRef);
							added[fieldRef.FieldName] = true;
						}
					}
				}
				if (showPreview && layout.View.PreviewColumn != null)
				{
					foreach (string dependency in layout.View.PreviewColumn.GetFieldDependencies())
					{
						FieldReference fieldRef = new FieldReference(dependency);
						fields.Add(fieldRef);
						added[fieldRef.FieldName] = true;
					}
				}
				viewFields = layout.View.GetFields((FieldReference[])fields.ToArray(typeof(FieldReference)), client.ExpandedPath);
				if (viewFields != null)
				{
					foreach (FieldReference fieldRef in viewFields)
					{
						if (!added.Contains(fieldRef.FieldName))
						{
							fields.Add(fieldRef);
							added[fieldRef.FieldName] = true;
						}
					}
				}
				sortSpec = layout.Owner.GetSelectedSort(layout.View);
				if (sortSpec == null)
					sortSpec = layout.View.SortSpec;
				if (sortSpec != null)
				{
					foreach (SortColumn sortColumn in sortSpec)
					{
						FieldReference fieldRef = new FieldReference(sortColumn.GetColumn().GetSource());
						if (!added.Contains(fieldRef.FieldName))
						{
							fields.Add(fieldRef);
							added[fieldRef.FieldName] = true;
						}
					}
				}
				return (FieldReference[])fields.ToArray(typeof(FieldReference));
			}

			/// <summary>
			/// The sort is offered to the data source only when every sort column IsSimple;
			/// otherwise the source gets no preferred sort, and rows are still ordered on insert by
			/// Compare.
			/// </summary>
			private void SetUpRequestSort(QuerySource.QueryRequestDetails request)
			{
				if (layout.GetSortSpec() == null)
					return;
				bool allSimple = true;
				foreach (SortColumn sortColumn in layout.GetSortSpec())
				{
					if (!sortColumn.GetColumn().IsSimple)
						allSimple = false;
				}
				if (allSimple)
					request.PreferredSort = layout.GetSortSpec();
			}

			/// <summary>
			/// Opens the table, requests the configured page with the given filters, and adds the
			/// returned rows. Path is updated from the client's expanded path, which later reruns
			/// and refreshes use.
			/// </summary>
			internal void RunQuery(string path, FilterDef[] filters)
			{
				Closed = false;
				QuerySource.QueryRequestDetails request = new QuerySource.QueryRequestDetails();
				request.StartingAtRow = StartingAtRow;
				request.RowsToReturn = RowsToReturn;
				request.UserFilter = filters;
				SetUpRequestSort(request);
				IDataSourceSequence sequence = (IDataSourceSequence)client.Start(view.owner, GenerateContextPath(parentRow), GetUserColumns(), request, path);
				Path = client.ExpandedPath;
				AddSequence(sequence, topRow);
				grid.RefreshLayout(query);
			}

			/// <summary>
			/// Starts one session per extender manager for the row, stored under the child view ID;
			/// each session runs its child query right away.
			/// </summary>
			private void StartColumnExtenders(DataRow row)
			{
				Hashtable extenders = row[ColumnExtendersField] as Hashtable;
				if (layout.ColExtenders.Count > 0)
				{
					foreach (ProcessedLayoutForType.ColumnExtenderManager manager in layout.ColExtenders.Values)
					{
						ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession session = manager.Start(grid, row, grid.QueryHost, this);
						extenders.Add(session.mgr.ChildView.ID, session);
					}
				}
			}

			public DataRow ParentRow
			{
				get
				{
					return parentRow;
				}
			}

			/// <summary>
			/// Counts data rows only, leaving out the header and quick-entry rows.
			/// </summary>
			public int GetRowCount()
			{
				int count = 0;
				foreach (DataRow row in LocalRowList)
				{
					if (row["_IsHeader"] == DBNull.Value || !(bool)row["_IsHeader"])
						count++;
				}
				return count;
			}

			/// <summary>
			/// Creates a row for each node in the sequence; items that are not nodes are skipped.
			/// Each row gets a copy of the enabled child views list when the view has children, the
			/// table's indent, its parent, unexpanded state and an empty extender table. A missing
			/// expansion indicator is stored as 0. Data is copied without update highlights, then
			/// the row is inserted at its sorted place.
			/// </summary>
			public void AddSequence(IDataSourceSequence seq, DataRow headerRow)
			{
				if (seq == null)
					return;
				foreach (object item in (IEnumerable)seq)
				{
					if (item is IDataSourceNode)
					{
						IDataSourceNode node = item as IDataSourceNode;
						DataRow row = Table.NewRow();
						row[ChildrenField] = !layout.HasChildren ? new ArrayList() : new ArrayList((ICollection)layout.View.Children);
						row[IndentField] = indent;
						row["_Parent"] = parentRow != null ? (object)parentRow : DBNull.Value;
						row[ExpandedField] = false;
						row[ActiveChildField] = DBNull.Value;
						row[ColumnExtendersField] = new Hashtable();
						if (layout.View.ExpansionIndColumn != null)
						{
							if (((IDataSource)node).GetChildData(layout.View.ExpansionIndColumn) == null)
								row[layout.View.ExpansionIndColumn] = 0;
							else
								row[layout.View.ExpansionIndColumn] = ((IDataSource)node).GetChildData(layout.View.ExpansionIndColumn);
						}
						bool isKeyField = false;
						IDictionary changedFields = null;
						TransferDataIntoRow(false, node, row, ref isKeyField, changedFields);
						// The layout must be set before StartColumnExtenders, because building the
						// row's context path reads LayoutField.
						row[LayoutField] = layout;
						StartColumnExtenders(row);
						InsertRow(row, false, null);
						grid.RedrawRow(row, changedFields, false);
					}
				}
			}

			/// <summary>
			/// Always notifies the grid. A highlight is shown only when the indicator config exists
			/// and is enabled and the cell is known. The cell's bit is set in the row's update
			/// mask, e.g. cell index 3 ORs in 8. With ShowDirection, a value that dropped gets the
			/// down colours; DBNull on either side counts as up.
			/// </summary>
			private void AddUpdate(object oldVal, object newVal, Schema.ComplexType ctype, DataRow row, BasicCell cell)
			{
				grid.UpdateNotification(row);
				if (grid.GetUpdateIndicatorConfig() == null)
					return;
				if (!grid.GetUpdateIndicatorConfig().Enabled)
					return;
				if (cell == null)
					return;
				object updatesValue = row[UpdatesField];
				ulong updates = 0ul;
				if (updatesValue != DBNull.Value)
					updates = (ulong)updatesValue;
				updates |= 1ul << cell.Index;
				row[UpdatesField] = updates;
				UpdateInfo info = new UpdateInfo();
				info.Row = row;
				info.Cell = cell;
				if (grid.GetUpdateIndicatorConfig().ShowDirection)
				{
					bool up = true;
					if (oldVal != DBNull.Value && newVal != DBNull.Value && System.Collections.Comparer.Default.Compare(oldVal, newVal) > 0)
						up = false;
					if (up)
					{
						info.BackColor = grid.GetUpdateIndicatorConfig().UpBackgroundColor;
						info.ForeColor = grid.GetUpdateIndicatorConfig().UpForegroundColor;
					}
					else
					{
						info.BackColor = grid.GetUpdateIndicatorConfig().DownBackgroundColor;
						info.ForeColor = grid.GetUpdateIndicatorConfig().DownForegroundColor;
					}
				}
				else
				{
					info.BackColor = grid.GetUpdateIndicatorConfig().BackgroundColor;
					info.ForeColor = grid.GetUpdateIndicatorConfig().ForegroundColor;
				}
				info.Expiry = DateTime.Now + TimeSpan.FromMilliseconds((double)grid.GetUpdateIndicatorConfig().DurationInMs);
				info.RowKey = row[ctype.PrimaryKey.Field1].ToString();
				grid.ShowUpdate(row, info);
			}

			/// <summary>
			/// Re-evaluates field-independent expression columns first, then copies each node field
			/// into a matching column. String values have leading and trailing newlines trimmed.
			/// Null and DBNull values leave the current value in place. For each column fed by the
			/// field, it records the change, highlights it on updates, and re-evaluates expression
			/// columns, ignoring evaluation errors. isKeyField is set when a sort key is touched.
			/// Returns true when anything was written or any field-independent column exists.
			/// </summary>
			internal bool TransferDataIntoRow(bool isUpdate, IDataSourceNode node, DataRow row, ref bool isKeyField, IDictionary changedFields)
			{
				bool changed = false;
				foreach (SelectedColumn col in fieldIndependentColumns.Values)
				{
					ColumnDef cdef = col.GetColumn(layout.View);
					row[cdef.GetSource()] = cdef.Evaluate(row);
					changed = true;
				}
				foreach (DictionaryEntry entry in ((IDictionaryEnumerable)node).GetDictionaryEnumerable())
				{
					string fieldName = entry.Key.ToString();
					if (changedFields != null)
						changedFields[fieldName] = fieldName;
					object value = entry.Value;
					if (value is string && value != null)
						value = value.ToString().Trim(new char[] { '\n' });
					if (value == null)
						value = DBNull.Value;
					object oldValue = null;
					if (value != DBNull.Value && row.Table.Columns.Contains(fieldName))
					{
						oldValue = row[fieldName];
						row[fieldName] = value;
						changed = true;
					}
					if (keyFields.Contains(fieldName))
						isKeyField = true;
					ArrayList columns = ColumnsBySourceField.GetList(fieldName);
					if (columns != null)
					{
						foreach (SelectedColumn col in columns)
						{
							if (keyFields.Contains(col.GetColumn(layout.View).ID))
								isKeyField = true;
							BasicCell cell = layout.CellLookup[col.ID] as BasicCell;
							ColumnDef cdef = col.GetColumn(query);
							if (changedFields != null)
								changedFields[cdef.GetSource()] = cdef.GetSource();
							if (isUpdate)
								AddUpdate(oldValue, value, layout.View.CType, row, cell);
							if (col.ID != fieldName && cdef.Expression != null)
							{
								try
								{
									object result = cdef.Evaluate(row);
									row[cdef.GetSource()] = result;
									changed = true;
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
				return changed;
			}

			/// <summary>
			/// Compares sort columns in order, negating descending ones, and returns at the first
			/// difference; 0 when there is no sort or every value is equal.
			/// </summary>
			private int Compare(DataRow row1, DataRow row2)
			{
				SortColumn[] sortSpec = layout.GetSortSpec();
				if (sortSpec != null)
				{
					foreach (SortColumn sortColumn in sortSpec)
					{
						object value1 = sortColumn.GetColumn().EvaluateSortValue(row1, client.Connection.CType);
						object value2 = sortColumn.GetColumn().EvaluateSortValue(row2, client.Connection.CType);
						int result = CompoundKey.CompareItems(value1 as IComparable, value2 as IComparable);
						if (sortColumn.Direction == SortDirection.Descending)
							result = -result;
						if (result > 0)
							return 1;
						if (result < 0)
							return -1;
					}
				}
				return 0;
			}

			/// <summary>
			/// Recursive binary search of the local list between min and max: returns the index of
			/// an equal row, or, once the range is empty, the insertion point; -1 when that point
			/// lies past the end, so the caller appends. Example with [header, 10, 20, 30],
			/// inserting 25: range 1..3 gives middle 2 (20), then 3..3 gives 30, then min 3, so 25
			/// goes before 30; inserting 35 reaches 4, which is past the end, giving -1.
			/// </summary>
			private int FindClosestMatch(int lowest, DataRow row, int min, int max)
			{
				int middle;
				DataRow middleRow;
				int comparison;
				if (max < min)
				{
					int index = min;
					if (index == -1)
						return -1;
					if (index >= localRowList.Count)
						return -1;
					return min;
				}
				middle = (int)Math.Floor(((double)max - (double)min) / 2d) + min;
				middleRow = (DataRow)localRowList[middle];
				comparison = Compare(row, middleRow);
				if (comparison == 0)
					return middle;
				if (comparison < 0)
					return FindClosestMatch(lowest, row, min, middle - 1);
				return FindClosestMatch(lowest, row, middle + 1, max);
			}

			/// <summary>
			/// Raises ListChanging with the master index, collapses the row's children, optionally
			/// disposes it, removes it from both lists and raises ListChanged.
			/// </summary>
			private void DeleteRow(DataRow row, bool disposeRow)
			{
				int index = masterRowList.IndexOf(row);
				if (index != -1 && view != null && view.ListChanging != null)
					view.ListChanging(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index));
				view.Collapse(row);
				if (disposeRow)
					DisposeRow(row);
				// Looked up again because collapsing removed child rows from the master list and
				// may have shifted this row's index.
				index = masterRowList.IndexOf(row);
				if (index != -1)
					masterRowList.RemoveAt(index);
				localRowList.Remove(row);
				if (index != -1 && view != null && view.ListChanged != null)
					view.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index));
			}

			/// <summary>
			/// Deletes data rows first, working on a copy of the list, then the header and
			/// quick-entry rows, then forgets all keys.
			/// </summary>
			public void DeleteAllRows()
			{
				ArrayList rows = new ArrayList(localRowList);
				foreach (DataRow row in rows)
				{
					if (row["_IsHeader"] == DBNull.Value || !(bool)row["_IsHeader"])
						DeleteRow(row, true);
				}
				DeleteHeaderRows();
				rowsByKey.Clear();
				grid.Redraw();
			}

			/// <summary>
			/// Places a row in the local and master lists and returns the row it was positioned
			/// against. Header rows are appended after masterRowPosition. The first data row goes
			/// after the last header row, or after the header row when the list is empty; a
			/// top-level table with no header appends to the end. Later data rows go before the row
			/// found by FindClosestMatch, or after the last local row's subtree when none is found.
			/// Data rows are keyed, and an ItemAdded notification carries the master index.
			/// </summary>
			private DataRow InsertRow(DataRow row, bool header, DataRow masterRowPosition)
			{
				grid.UpdateNotification(row);
				int localIndex = -1;
				int firstDataRow = 0;
				bool hasDataRows = false;
				DataRow insertedAt;
				int masterIndex;
				if (!header)
				{
					// Leading header and quick-entry rows are skipped, so firstDataRow ends at the
					// first data row.
					for (int i = 0; i < localRowList.Count; i++)
					{
						DataRow existing = localRowList[i] as DataRow;
						object isHeader = existing["_IsHeader"];
						if (isHeader != DBNull.Value && (bool)isHeader)
						{
							firstDataRow = i + 1;
						}
						else
						{
							hasDataRows = true;
							break;
						}
					}
					if (!hasDataRows)
					{
						if (masterRowPosition == null)
						{
							if (firstDataRow < localRowList.Count)
								masterRowPosition = localRowList[firstDataRow] as DataRow;
							else
								masterRowPosition = localRowList.Count == 0 ? headerRow : localRowList[localRowList.Count - 1] as DataRow;
						}
						firstDataRow = -1;
						localIndex = -1;
					}
					else
					{
						if (masterRowPosition == null)
							masterRowPosition = localRowList[localRowList.Count - 1] as DataRow;
						// The search is limited to the data rows, from firstDataRow to the end.
						localIndex = FindClosestMatch(firstDataRow, row, firstDataRow, Math.Max(firstDataRow, localRowList.Count - 1));
					}
				}
				else if (masterRowPosition == null)
				{
					masterRowPosition = localRowList[localRowList.Count - 1] as DataRow;
				}
				if (localIndex >= localRowList.Count)
					localIndex = -1;
				insertedAt = null;
				masterIndex = -1;
				if (localIndex >= 0)
				{
					DataRow before = localRowList[localIndex] as DataRow;
					localRowList.Insert(localIndex, row);
					masterIndex = view.InsertRow(before, row, false);
					insertedAt = before;
				}
				else
				{
					localRowList.Add(row);
					masterIndex = view.InsertRow(masterRowPosition, row, true);
					insertedAt = masterRowPosition;
				}
				if (row["_IsHeader"] == DBNull.Value || !(bool)row["_IsHeader"])
				{
					object key = row[layout.KeyField];
					if (key != DBNull.Value)
						rowsByKey[key.ToString()] = row;
				}
				if (view != null && view.ListChanging != null)
					view.ListChanging(this, new ListChangedEventArgs(ListChangedType.ItemAdded, masterIndex, -1));
				if (view != null && view.ListChanged != null)
					view.ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, masterIndex, -1));
				return insertedAt;
			}

			/// <summary>
			/// Reads the key from the last step of the change path: an empty path gives "", a step
			/// without predicates gives null, and an equality predicate on the key field gives its
			/// value converted to the key's type, e.g. 42 for an int key, stored in rowsByKey as
			/// "42".
			/// </summary>
			private object GetKeyForNode(Schema.ComplexType ctype, IDataSourceNode node, CPathItem[] path)
			{
				CPathItem[] items = path;
				if (items.Length == 0)
					return "";
				CPathItem lastItem = items[items.Length - 1];
				object key = null;
				if (lastItem.Predicate == null)
					return null;
				foreach (CPathPredicateItem predicate in lastItem.Predicate.Items)
				{
					if (predicate.LHS == layout.KeyField && predicate.Comparator == "=")
					{
						key = predicate.GetRHS(false);
						Schema.ElementField keyField = ctype.FindField(ctype.PrimaryKey.Field1);
						key = Convert.ChangeType(key, keyField.PrimitiveDataType);
						break;
					}
				}
				return key;
			}

			/// <summary>
			/// Restarts each extender session of the row whose manager's referenced fields include
			/// any field present in the updated node.
			/// </summary>
			private void CheckChildUpdates(DataRow row, IDataSourceNode node)
			{
				Hashtable extenders = (Hashtable)row[ColumnExtendersField];
				foreach (ProcessedLayoutForType.ColumnExtenderManager manager in layout.ColExtenders.Values)
				{
					ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession session = (ProcessedLayoutForType.ColumnExtenderManager.ColumnExtenderSession)extenders[manager.ChildView.ID];
					bool referenced = false;
					foreach (DictionaryEntry entry in ((IDictionaryEnumerable)node).GetDictionaryEnumerable())
					{
						if (manager.ReferencedFields.Contains(entry.Key.ToString()))
						{
							referenced = true;
							break;
						}
					}
					if (referenced)
						session.Restart();
				}
			}

			/// <summary>
			/// Asks the grid to select the first row whose field value Equals val.
			/// </summary>
			public void SelectRow(string field, object val)
			{
				foreach (DataRow row in localRowList)
				{
					if (row[field].Equals(val))
					{
						grid.SelectRow(row);
						return;
					}
				}
			}

			/// <summary>
			/// Applies one change notification. An update finds the row by the key in its path (an
			/// empty path means the first local row; an unknown key is ignored). If a sort key
			/// changed, the row is deleted without disposal and reinserted so it moves to its
			/// sorted place, keeping its selection. Otherwise dependent extenders restart. Inserts
			/// add rows; a delete without a key reruns the query, and a key that cannot be found
			/// throws. Clear removes all rows; Refresh reruns the query.
			/// </summary>
			public void ChangeEventSafe(object sender, QueryClient.ChangeEventArgs args, bool disposeOnDelete)
			{
				if (args.Type == ChangeType.Update)
				{
					if (args.Value is IDataSourceNode)
					{
						IDataSourceNode node = (IDataSourceNode)args.Value;
						DataRow row = null;
						bool isKeyField;
						Hashtable changedFields;
						if (args.CompiledPath.Path.Length == 0)
						{
							row = (DataRow)localRowList[0];
						}
						else
						{
							object key = GetKeyForNode(query.CType, node, args.CompiledPath.Path);
							if (key == null)
								throw new ApplicationException("Update path must contain keyfield predicate");
							row = (DataRow)rowsByKey[key.ToString()];
							if (row == null)
								return;
						}
						isKeyField = false;
						changedFields = new Hashtable();
						if (TransferDataIntoRow(true, node, row, ref isKeyField, changedFields))
						{
							if (isKeyField)
							{
								grid.BeginBulkChanges();
								bool wasSelected = false;
								ICollection selection = grid.GetSelection();
								if (selection != null)
								{
									foreach (DataRow selected in selection)
									{
										if (selected == row)
											wasSelected = true;
									}
								}
								// Reuses the notification as a delete; when the grid does not take
								// the call onto its GUI thread, it runs directly. Passing false
								// keeps the row undisposed, so it can be reinserted.
								args.Type = ChangeType.Delete;
								if (!grid.CallbackOnGuiThread(this, "ChangeEventSafe", new object[] { sender, args, false }))
									ChangeEventSafe(sender, args, false);
								if (wasSelected)
									grid.SelectNextInsert = true;
								InsertRow(row, false, null);
								grid.RedrawRow(row, null, true);
								// Restored before the checks below, otherwise the Delete branch
								// would remove the row again.
								args.Type = ChangeType.Update;
								grid.EndBulkChanges();
							}
							else
							{
								CheckChildUpdates(row, node);
								grid.RedrawRow(row, changedFields, true);
							}
						}
					}
					else
					{
						throw new ApplicationException("Grid does not support updates as sequences, only nodes");
					}
				}
				if (args.Type == ChangeType.Insert)
				{
					if (args.Value is IDataSourceSequence)
					{
						AddSequence(args.Value as IDataSourceSequence, topRow);
					}
					else if (args.Value is IDataSourceNode)
					{
						XmlSequence sequence = new XmlSequence();
						// The sequence only wraps the node for AddSequence.
						sequence.DoNotTakeOwnership = true;
						sequence.Add(args.Value);
						AddSequence(sequence, topRow);
					}
				}
				if (args.Type == ChangeType.Delete)
				{
					// With no keyed rows there is nothing a delete could match.
					if (rowsByKey.Count == 0)
						return;
					IDataSourceNode node = (IDataSourceNode)args.Value;
					object key = GetKeyForNode(query.CType, node, args.CompiledPath.Path);
					if (key == null)
					{
						RunQuery(Path, null);
					}
					else
					{
						DataRow row = (DataRow)rowsByKey[key.ToString()];
						if (row == null)
							throw new ApplicationException("Row in delete not found: " + key);
						DeleteRow(row, disposeOnDelete);
						rowsByKey.Remove(key.ToString());
						grid.UpdateNotification(row);
						grid.RedrawRow(row, null, false);
					}
				}
				if (args.Type == ChangeType.Clear)
				{
					DeleteAllRows();
					grid.StartingQuery(layout);
				}
				if (args.Type == ChangeType.Refresh)
					RunQuery(Path, null);
			}

			/// <summary>
			/// Ignored unless the view is owned by a window; otherwise the change is handed to the
			/// grid's GUI thread, or applied directly when the grid does not take it, with rows
			/// disposed on delete.
			/// </summary>
			private void client_ChangeEvent(object sender, QueryClient.ChangeEventArgs args)
			{
				if (view.OwnedByWindow && !grid.CallbackOnGuiThread(this, "ChangeEventSafe", new object[] { sender, args, true }))
					ChangeEventSafe(sender, args, true);
			}

			public void Dispose()
			{
				Close();
			}
		}

		/// <summary>
		/// State shared by SetUpMenu and the menu click handlers: the menu being built, the
		/// selected rows, the client behind each item, and the handlers the owning grid supplies.
		/// </summary>
		public class MenuConfig
		{
			public bool Initialized = false;
			public ProcessedLayoutForType MainLayout;
			public Menu RowContextMenu;
			/// <summary>
			/// Cleared by each SetUpMenu; maps each menu item to the QueryClient it acts on,
			/// whether a table client or a column extender client.
			/// </summary>
			public Hashtable OpenMenuToClientLookup;
			public ArrayList DataRows;
			public ImageLookup PicLookup;
			public bool ConfirmDelete;

			public EventHandler MenuItemNewClick;
			public EventHandler MenuItemOpenClick;

			// not used
			EventHandler MenuItemDeleteClick;

			public EventHandler MenuItemCustomizeClick;

			public EventHandler EditClipboardHandler;
			public EventHandler MenuItemSetDefaultsClick;

			public EventHandler InPlaceMenuItemHandler;

			public Hashtable ColExtenders;
			/// <summary>
			/// Maps each in-place edit item to its context; rebuilt by AddInPlaceEditMenuItems.
			/// </summary>
			public Hashtable InPlaceMenuItemToContext;
			/// <summary>
			/// Defaults to true, so "Make Layout Default" is offered unless the caller turns it
			/// off.
			/// </summary>
			public bool DesignMode = true;
		}

		/// <summary>
		/// What one in-place edit item does: the value to set, or the action to run, on Field for
		/// Rows through Client. ClientIsParent is false when the field belongs to a column
		/// extender's child query.
		/// </summary>
		public class InPlaceEditContextMenuContext
		{
			public TableForSequence TableForSeq;
			public QueryClient Client;
			public ArrayList Rows;
			public string Field;
			public object Value;
			public bool ClientIsParent;
			public ActionConfig Action;
		}

		/// <summary>
		/// Top and Bottom interpolate between the target row and its neighbour above or below; Over
		/// takes the target row's own value.
		/// </summary>
		public enum DropPosition
		{
			Top,
			Bottom,
			Over
		}
	}
}
