/*
 * Provides a search bar: the user picks a source or one of its catalogs, types an expression, and
 * gets paged full-text hits stored as rows in the in-memory DBStore, shaped by ResultsSchema.
 * OnLoadComplete stores the host and calls RestartOnPropertyChange, which configures DBStore and
 * fills SearchRootList from Sources. The button or a page link calls UIStartSearch. It disables
 * the controls, clears the store and queues StartSearch on the host. StartSearch parses the text
 * and hands this control to the searchable as the sink that receives AppendResult rows. EditUpdate
 * maps a clicked result back to its item path and hands it to the editor configured for that
 * item's type. The user settings keep the recent search terms.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AppSharp.XAML;
using calrora;
using XmlDbAdapter;
using ZenriNex;
using GenParser;

namespace ObleRen
{
	[Serializable]
	public class TextSearchCtl : System.Windows.Forms.UserControl, ICeliumClient, IRestartable, ISizeConstraint, ITextSearchResultSink, IVisualNodeEditor, ISupportsUserSettings
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox SearchRootList;
		private System.Windows.Forms.ComboBox SearchText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel page1;
		private System.Windows.Forms.LinkLabel page2;
		private System.Windows.Forms.LinkLabel page3;
		private System.Windows.Forms.LinkLabel page4;
		private System.Windows.Forms.LinkLabel page5;
		private System.Windows.Forms.Button SearchButton;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Results per page, passed to the searchable and used to compute page start indexes.
		/// </summary>
		private const int pageSize = 30;
		private ZenriNex.IQueryEngineHost host;

#region Constants
		/// <summary>
		/// Element and field names shared by ConstructSchema, AppendResult and EditUpdate, which
		/// must all agree on them.
		/// </summary>
		private class FieldConstants
		{
			public const string SearchResult = "SearchResult";
			public const string ID = "ID";
			public const string PercentageMatch = "PercentageMatch";
			public const string Path = "Path";
			public const string Title = "Title";
			public const string CreatedDate = "CreatedDate";
			public const string Abstract = "Abstract";
			public const string ItemTypeSchema = "ItemTypeSchema";
			public const string ItemTypeCType = "ItemTypeCType";
			public const string SearchResultRoot = "SearchResultRoot";
			public const string Results = "Results";
		}
#endregion

#region Serializable Data
		[ZenriNex.RestartOnChange()]
		public SelectedSource[] Sources;
		/// <summary>
		/// EditUpdate matches entries by schema URI and complex type name; the first match wins.
		/// </summary>
		public EditorConfig[] Editors;
		/// <summary>
		/// A new GUID is drawn for each instance. ConstructSchema copies the value in the
		/// constructor, so a later assignment does not reach ResultsSchema unless the schema is
		/// rebuilt.
		/// </summary>
		public string SchemaUri = "http://www.searchschemas.example/schemas/celsearch_" + Guid.NewGuid().ToString() + ".xsd";

		[NonSerialized]
		public ZenriNex.Schema ResultsSchema;
		
		[Serializable]
		public class SelectedSource
		{
			[Radeo.Utilities.XamlLocalizable()]
			public object SourceName;
			[ZenriNex.ObjectSource(typeof(ZenriNex.ITextSearchable))]
			public string ObjectPath;
		}

		[Serializable]
		public class EditorConfig
		{
			public string SchemaUri;
			public string CType;
			[ZenriNex.ObjectSource(typeof(ZenriNex.IVisualNodeEditor))]
			public string EditorLocation;
		}

		/// <summary>
		/// One drop-down entry. The ComboBox shows ToString, which indents catalogs three spaces
		/// under their source. A source and its catalogs share Obj.
		/// </summary>
		public class CatalogItem
		{
			public bool IsCatalog;
			public string Title;
			public ZenriNex.ITextSearchable Obj;

			public override string ToString()
			{
				if (IsCatalog)
				{
					return "   " + Title;
				}
				return Title;
			}

			public CatalogItem(bool isCat, string title, ZenriNex.ITextSearchable obj)
			{
				IsCatalog = isCat;
				Title = title;
				Obj = obj;
			}
		}

		[NonSerialized]
		public XmlFileDb DBStore = new XmlFileDb();

#endregion
		private TextSearchCtlUserSettings userSettings = new TextSearchCtlUserSettings();

		public TextSearchCtl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ConstructSchema();

		}
		/// <summary>
		/// The first pass defines a SearchResult record with eight typed fields keyed on ID. The
		/// second adds the root SearchResultRoot, whose Results field holds SearchResult. Setting
		/// Sequence lets Results hold many rows instead of one.
		/// </summary>
		private void ConstructSchema()
		{
			ZenriNex.Schema schema = new ZenriNex.Schema();
			schema.Uri = SchemaUri;
			schema = ZenriNex.Schema.CreateSimpleSchema(schema, FieldConstants.SearchResult, 
				FieldConstants.ID, typeof(string),
				FieldConstants.PercentageMatch, typeof(double),
				FieldConstants.Path, typeof(string),
				FieldConstants.Title, typeof(string),
				FieldConstants.CreatedDate, typeof(DateTime),
				FieldConstants.Abstract, typeof(string),
				FieldConstants.ItemTypeSchema, typeof(string),
				FieldConstants.ItemTypeCType, typeof(string)
				);
			ZenriNex.Schema.ComplexType sc = schema.FindElement(FieldConstants.SearchResult);
			sc.PrimaryKey.Field1 = FieldConstants.ID;
			schema = ZenriNex.Schema.CreateSimpleSchema(schema, FieldConstants.SearchResultRoot, FieldConstants.Results, FieldConstants.SearchResult);
			sc = schema.FindElement(FieldConstants.SearchResultRoot);
			schema.Root = sc;
			ZenriNex.Schema.ElementField sf = (ZenriNex.Schema.ElementField)schema.Root.Fields[FieldConstants.Results];
			sf.Sequence = true;
			ResultsSchema = schema;
		}

		public bool ClosePopUps()
		{
			return true;
		}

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

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SearchRootList = new System.Windows.Forms.ComboBox();
			this.SearchText = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.page1 = new System.Windows.Forms.LinkLabel();
			this.page2 = new System.Windows.Forms.LinkLabel();
			this.page3 = new System.Windows.Forms.LinkLabel();
			this.page4 = new System.Windows.Forms.LinkLabel();
			this.page5 = new System.Windows.Forms.LinkLabel();
			this.SearchButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(6, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(117, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Where to Search:";
			// 
			// SearchRootList
			// 
			this.SearchRootList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SearchRootList.Location = new System.Drawing.Point(8, 21);
			this.SearchRootList.Name = "SearchRootList";
			this.SearchRootList.Size = new System.Drawing.Size(154, 21);
			this.SearchRootList.TabIndex = 1;
			this.SearchRootList.SelectionChangeCommitted += new System.EventHandler(this.SearchRootList_SelectionChangeCommitted);
			// 
			// SearchText
			// 
			this.SearchText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
			this.SearchText.Enabled = false;
			this.SearchText.Location = new System.Drawing.Point(179, 21);
			this.SearchText.Name = "SearchText";
			this.SearchText.Size = new System.Drawing.Size(289, 21);
			this.SearchText.TabIndex = 1;
			this.SearchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SearchText_KeyPress);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(177, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(117, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Search Words:";
			// 
			// label3
			// 
			this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(534, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(117, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Select Page:";
			// 
			// page1
			// 
			this.page1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.page1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.page1.Location = new System.Drawing.Point(537, 21);
			this.page1.Name = "page1";
			this.page1.Size = new System.Drawing.Size(18, 17);
			this.page1.TabIndex = 2;
			this.page1.TabStop = true;
			this.page1.Text = "1";
			this.page1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page1_LinkClicked);
			// 
			// page2
			// 
			this.page2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.page2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.page2.Location = new System.Drawing.Point(557, 21);
			this.page2.Name = "page2";
			this.page2.Size = new System.Drawing.Size(18, 17);
			this.page2.TabIndex = 2;
			this.page2.TabStop = true;
			this.page2.Text = "2";
			this.page2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page2_LinkClicked);
			// 
			// page3
			// 
			this.page3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.page3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.page3.Location = new System.Drawing.Point(579, 21);
			this.page3.Name = "page3";
			this.page3.Size = new System.Drawing.Size(18, 17);
			this.page3.TabIndex = 2;
			this.page3.TabStop = true;
			this.page3.Text = "3";
			this.page3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page3_LinkClicked);
			// 
			// page4
			// 
			this.page4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.page4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.page4.Location = new System.Drawing.Point(599, 21);
			this.page4.Name = "page4";
			this.page4.Size = new System.Drawing.Size(18, 17);
			this.page4.TabIndex = 2;
			this.page4.TabStop = true;
			this.page4.Text = "4";
			this.page4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page4_LinkClicked);
			// 
			// page5
			// 
			this.page5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.page5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.page5.Location = new System.Drawing.Point(620, 21);
			this.page5.Name = "page5";
			this.page5.Size = new System.Drawing.Size(18, 17);
			this.page5.TabIndex = 2;
			this.page5.TabStop = true;
			this.page5.Text = "5";
			this.page5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page5_LinkClicked);
			// 
			// SearchButton
			// 
			this.SearchButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.SearchButton.Enabled = false;
			this.SearchButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SearchButton.Location = new System.Drawing.Point(473, 16);
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.Size = new System.Drawing.Size(50, 28);
			this.SearchButton.TabIndex = 3;
			this.SearchButton.Text = "Search";
			this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
			// 
			// TextSearchCtl
			// 
			this.Controls.Add(this.SearchButton);
			this.Controls.Add(this.page1);
			this.Controls.Add(this.SearchRootList);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.SearchText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.page2);
			this.Controls.Add(this.page3);
			this.Controls.Add(this.page4);
			this.Controls.Add(this.page5);
			this.Name = "TextSearchCtl";
			this.Size = new System.Drawing.Size(662, 52);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The host must be set first, because RestartOnPropertyChange resolves sources through it.
		/// </summary>
		public void OnLoadComplete(ZenriNex.IQueryEngineHost ws)
		{
			host = ws;
			RestartOnPropertyChange(null);
		}
	
		/// <summary>
		/// DBStore is given its schema, update flag and root type before FinishedSetup,
		/// OnLoadComplete and NewFile, which start an empty results file. A null Sources throws at
		/// the foreach.
		/// </summary>
		public void RestartOnPropertyChange(object tag)
		{
			DBStore.DatabaseSchema = ResultsSchema;
			DBStore.FireUpdates = true;
			DBStore.RootType = FieldConstants.SearchResultRoot;
			DBStore.FinishedSetup((IServiceProvider)host);
			DBStore.OnLoadComplete(host);
			DBStore.NewFile(false);

			SearchRootList.Items.Clear();
			foreach (SelectedSource i in Sources)
			{
				// An unresolved source is still listed as a non-catalog entry with a null Obj, and
				// a debug trace records its path.
				ITextSearchable s = host.Resolve(i.ObjectPath) as ITextSearchable;
				SearchRootList.Items.Add(new CatalogItem(false, Radeo.Utilities.Utility.ToString(i.SourceName), s));
				if (s != null)
				{
					foreach (string p in s.Catalogs)
					{
						SearchRootList.Items.Add(new CatalogItem(true, p, s));
					}
				}
				else
				{
					host.DebugTrace(Name, "SearchControl: " + i.ObjectPath + " not found or invalid");
				}
			}
			// Selects the first catalog so that searching is possible at once; source rows cannot
			// be searched.
			foreach (CatalogItem p in SearchRootList.Items)
			{
				if (p.IsCatalog)
				{
					SearchRootList.SelectedItem = p;
					break;
				}
			}
			// Called directly, because setting SelectedItem in code does not raise
			// SelectionChangeCommitted.
			SearchRootList_SelectionChangeCommitted(null, null);
		}

		private void SearchRootList_SelectionChangeCommitted(object sender, EventArgs e)
		{
			CatalogItem ci = SearchRootList.SelectedItem as CatalogItem;
			if (ci != null)
			{
				if (ci.IsCatalog)
				{
					EnableDisable(true, SearchText, SearchButton, page1, page2, page3, page4, page5);
				}
				else
				{
					EnableDisable(false, SearchText, SearchButton, page1, page2, page3, page4, page5);
				}
			}
		}

		private void EnableDisable(bool en, params Control[] ctls)
		{
			foreach (Control c in ctls)
			{
				c.Enabled = en;
			}
		}

		/// <summary>
		/// Runs from the host's queue. Start index 0 is passed as null, and any other value as a
		/// boxed int; the updated si is discarded. A parse failure re-enables the controls, reports
		/// the error and skips the search.
		/// </summary>
		public void StartSearch(int startIndex, CatalogItem item)
		{
			object si = startIndex == 0 ? null : (object)startIndex;
			FullTextSearchExpression expr = null;
			try 
			{
				Parser p = new Parser(typeof(FullTextSearchExpression), SearchText.Text, false);
				expr = (FullTextSearchExpression)p.Root;
			}
			catch (Exception e)
			{
				Radeo.Utilities.SafeInvokeHelper.Invoke(this, "EnableControls");
				host.ReportError(this, "Search", "Error in search expression", e.Message, true, null);
				return;
			}
			// Passing this as the sink routes each hit to AppendResult.
			item.Obj.StartSearch(item, item.Title, this, expr, ref si, pageSize, false);
			Radeo.Utilities.SafeInvokeHelper.Invoke(this, "EnableControls");
		}
	
		private void SetControlsEnable(bool e)
		{
			SearchRootList.Enabled = e;
			SearchText.Enabled = e;
			SearchButton.Enabled = e;
			page1.Enabled = e;
			page2.Enabled = e;
			page3.Enabled = e;
			page4.Enabled = e;
			page5.Enabled = e;
		}
		public void EnableControls()
		{
			SetControlsEnable(true);
			SearchText.Focus();
		}
		public void DisableControls()
		{
			SetControlsEnable(false);
		}
		/// <summary>
		/// Clears the previous results before queuing. The host later calls StartSearch by name
		/// with startIndex and item, so that method's name and signature must stay in step with
		/// these arguments.
		/// </summary>
		private void UIStartSearch(int startIndex)
		{
			DisableControls();
			DBStore.Clear();
			CatalogItem item = SearchRootList.SelectedItem as CatalogItem;
			if (item == null)
			{
				return;
			}
			ZenriNex.QueuedItem q = host.QueueOperation(ZenriNex.OperationType.DatabaseQuery, "Searching...", this, "StartSearch", startIndex, item);
			q.Status("Searching...", 0);
			q.Start();
		}

		public int MinimumWidth
		{ 
			get
			{
				return -1; 
			}
		}
		/// <summary>
		/// Shared by the minimum and maximum height, which fixes the height at 72.
		/// </summary>
		int maxHeight = 72;
		public int MaximumHeight
		{ 
			get
			{
				return maxHeight; 
			}
		}
		public int MaximumWidth
		{ 
			get
			{
				return -1; 
			}
		}
		public int MinimumHeight
		{ 
			get
			{
				return maxHeight;
			}
		}

		/// <summary>
		/// Each hit becomes its own row with a fresh GUID as ID, so hits that repeat are stored
		/// separately, each inserted under /Results.
		/// </summary>
		public void AppendResult(object cookie, ZenriNex.TextSearchResult item)
		{
			ZenriNex.QuerySource qs = DBStore.StartSession();
			ZenriNex.XmlInfoSet xis = new XmlInfoSet(ResultsSchema, "SearchResult");
			xis[FieldConstants.ID] = Guid.NewGuid().ToString();
			xis[FieldConstants.Title] = item.Title;
			xis[FieldConstants.Abstract] = item.Abstract;
			xis[FieldConstants.CreatedDate] = item.CreatedDate;
			xis[FieldConstants.ItemTypeCType] = item.ItemType.Name;
			xis[FieldConstants.ItemTypeSchema] = item.ItemType.OwnerSchema.Uri;
			xis[FieldConstants.Path] = item.Path;
			xis[FieldConstants.PercentageMatch] = item.PercentageMatch;
			qs.InsertAction.ExecuteInsert(@"/" + FieldConstants.Results, xis, null, false, null);
		}

		/// <summary>
		/// Completion and error callbacks do nothing; StartSearch re-enables the controls after the
		/// searchable returns.
		/// </summary>
		public void ResultsComplete(object cookie)
		{
		}

		public void Error(object cookie, string errorMessage, string errorCode)
		{
		}

		/// <summary>
		/// Enter runs the same path as the button.
		/// </summary>
		private void SearchText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				SearchButton_Click(null, null);
			}
		}

		public void EditInsert(string path)
		{
			throw new NotImplementedException("Insert not supported");
		}

		/// <summary>
		/// Takes the ID predicate of the path's last step and scans the Results rows for it,
		/// throwing if the ID is not found. On a match, it replaces the path with the row's stored
		/// item Path and forwards it to the first matching editor. If no editor matches, it reports
		/// that the item cannot be opened.
		/// </summary>
		public void EditUpdate(string path)
		{
			CPathExpression cpe = CPathExpression.Compile(path);
			string id = cpe.GetLastPathItem().GetPredicate().GetValue("ID").ToString();
			XmlInfoSet ret = null;
			foreach (XmlInfoSet xis in DBStore.GetDataStore().GetChildData(FieldConstants.Results) as ZenriNex.IDataSourceSequence)
			{
				if (xis["ID"].ToString() == id)
				{
					ret = xis;
					break;
				}
			}
			if (ret == null)
			{
				throw new System.ApplicationException("Item not found");
			}
			else 
			{
				string schemaUri = (string)ret[FieldConstants.ItemTypeSchema];
				string ctype = (string)ret[FieldConstants.ItemTypeCType];
				path = (string)ret[FieldConstants.Path];
				foreach (EditorConfig ec in Editors)
				{
					if (ec.SchemaUri == schemaUri && ec.CType == ctype)
					{
						// A direct cast, so it throws if the resolved object is not an
						// IVisualNodeEditor.
						IVisualNodeEditor ve = (IVisualNodeEditor)host.Resolve(ec.EditorLocation);
						ve.EditUpdate(path);
						return;
					}
				}
			}
			host.ReportError(this, "OpeningItem", "Item cannot be opened", "The selected item cannot be displayed in an editor", true, null);
		}

		/// <summary>
		/// Each page link passes pageSize times a multiplier as the start index; for example, page3
		/// gives 30 * 3 = 90.
		/// </summary>
		private void page1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UIStartSearch(0);
		}

		private void page2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UIStartSearch(pageSize * 2);	
		}

		private void page3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UIStartSearch(pageSize * 3);	
		}

		private void page4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UIStartSearch(pageSize * 4);	
		}

		private void page5_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			UIStartSearch(pageSize * 5);
		}

		/// <summary>
		/// Keeps the history most-recent-first and case-insensitive. With terms [a, b] and a search
		/// for "B", the match at index 1 is removed, giving [a]; inserting at index 0 gives [B, a].
		/// The list is capped at 10 by dropping the last term.
		/// </summary>
		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			bool found = false;
			int idx = 0;
			if (userSettings == null)
				userSettings = new TextSearchCtlUserSettings();
			// Enumerates a copy so that RemoveAt on Terms does not change the list being iterated.
			foreach (TextSearchCtlUserSettings.SearchTerm st in new System.Collections.ArrayList(userSettings.Terms))
			{
				if (st.Term.ToUpper() == SearchText.Text.ToUpper())
				{
					userSettings.Terms.RemoveAt(idx);
					break;
				}
				idx++;
			}
			if (!found) 
				userSettings.Terms.Insert(0, new TextSearchCtlUserSettings.SearchTerm(SearchText.Text));
			if (userSettings.Terms.Count > 10)
				userSettings.Terms.RemoveAt(userSettings.Terms.Count - 1);
			PopulateCombo();
			UIStartSearch(0);
		}

		private void PopulateCombo()
		{
			SearchText.Items.Clear();
			if (userSettings != null)
				foreach (TextSearchCtlUserSettings.SearchTerm ss in userSettings.Terms)
				{
					SearchText.Items.Add(ss.Term);
				}
		}
		#region ISupportsUserSettings implementation
		public System.Type UserSettingsType
		{
			get { return typeof(TextSearchCtlUserSettings); }
		}

		[PropertyNonSerialized]
		public object UserSettings
		{
			get { return userSettings; }
			// A value of another type throws on the cast. A null is tolerated: PopulateCombo
			// checks for it and SearchButton_Click recreates the settings.
			set { userSettings = (TextSearchCtlUserSettings) value; PopulateCombo(); }
		}	
		#endregion
}
	#region TextSearchCtlUserSettings
	/// <summary>
	/// Recent search terms kept as user settings; the attribute marks SearchTerm as the element
	/// type of the untyped Terms list.
	/// </summary>
	[Serializable]
	public class TextSearchCtlUserSettings
	{
		[Serializable]
		public class SearchTerm
		{
			public string Term;
			public SearchTerm(string term)
			{
				Term = term;
			}
			public SearchTerm()
			{
			}
		}
		[ContainsTypeAttribute(typeof(SearchTerm))]
		public System.Collections.ArrayList Terms = new System.Collections.ArrayList();
	}
	#endregion
}
