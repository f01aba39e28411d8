/*
 * Moves records of one configured schema type between a local file and a data location chosen
 * through the host, using one adapter for delimited text and one for XML. Each adapter is a
 * control that gets the host in OnLoadComplete and creates two kinds of session. The UI session
 * builds wizard pages and copies their values into a serializable config object. The working
 * session reads that config to import or export. GetConfigControls must run before
 * TransferControlsToConfig, because the latter reads the page controls the former creates, and the
 * XML adapter reuses the text adapter's nested location pages.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using calrora;
using XmlDbAdapter;
using ControlLib;

using ZenriNex;
using static ZenriNex.Schema;
using System.Collections.Generic;
using Radeo.Utilities;

namespace ObleRen
{
	[Serializable]
	public class TextFileImportExporter : System.Windows.Forms.UserControl, ICeliumClient, IRestartable, IExternalDataAdapter
	{
		/// <summary>
		/// Name of the schema type the adapter handles. It is resolved through the host each time
		/// it is used, so it only works after OnLoadComplete has stored the host.
		/// </summary>
		[RestartOnChange]
		[ObjectSource(typeof(ComplexType))]
		public string Schema;
		/// <summary>
		/// Copied into each text config as its data source and passed to the location page.
		/// </summary>
		[RestartOnChange]
		[ObjectSource(typeof(IQuerySourceSession))]
		public string DataSource;
		/// <summary>
		/// Root handed to the location page's navigator when that page initializes.
		/// </summary>
		[RestartOnChange]
		public string RootPath;
		[XamlLocalizable]
		public object UIName;

		/// <summary>
		/// Set by OnLoadComplete; GetSettings and both sessions call Resolve on it, so the load
		/// must happen before any of them.
		/// </summary>
		IQueryEngineHost host;
		private System.ComponentModel.Container components = null;

		public bool IsQuickReport { get { return false; } }
		public string ReportTitle { get { return Radeo.Utilities.Utility.ToString(UIName); } }
		public bool PerformsOwnQuery { get { return true; } }
		public bool DownloadAll { get { return false; } }

		/// <summary>
		/// The only entry of OutputFiles, naming the single output this adapter offers.
		/// </summary>
		public string ImportExportTitle = "Text File (*.csv, *.tsv etc.)";
		public TextFileImportExporter()
		{
			InitializeComponent();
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "TextFileImportExporter";
			this.Size = new System.Drawing.Size(162, 125);

		}
		#endregion
		/// <summary>
		/// Stores the host used for schema resolution and by the location page, then runs the
		/// restart hook with no tag.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			this.host = ws;
			RestartOnPropertyChange(null);
		}

		private void ctl_EllipsesClicked(object sender, System.EventArgs e)
		{
		}

		#region IExportImport Members

		public string[] OutputFiles
		{
			get
			{
				return new string [] { ImportExportTitle };
			}
		}

		/// <summary>
		/// The resolved schema type is both the type handled and the only filterable type. Import
		/// and export share one config shape, and text import/export is not deep.
		/// </summary>
		public void GetSettings(out bool supportsImport, out bool supportsExport, out bool supportsMerge,
			out bool supportsReport, out bool importExportConfigSame, out bool deepImportExport,
			out bool supportsSync, out bool editInput, out ComplexType ctype, out ComplexType[] filterableTypes)
		{
			editInput = false;
			supportsImport = true;
			supportsReport = false;
			supportsSync = false;
			supportsExport = true;
			supportsMerge = false;
			importExportConfigSame = true;
			deepImportExport = false;
			ctype = (ComplexType) this.host.Resolve( Schema );
			filterableTypes = new ComplexType[] {ctype};
		}



		public void RestartOnPropertyChange(object tag)
		{
		}


		#endregion

		#region IExportImportProvider Members

		/// <summary>
		/// The adapter name is not used. Each call gets a fresh session holding a new, empty config
		/// until Config is assigned.
		/// </summary>
		public IExternalDataAdapterSession NewSession(string adapter, ImportExportType importExport)
		{
			TextImportExportSession session = new TextImportExportSession(this, importExport);
			return session;
		}

		public IExternalDataAdapterUISession NewUISession(string adapter, ImportExportType importExport)
		{
			TextImportExportSessionUI session = new TextImportExportSessionUI(this, importExport);
			return session;
		}

		#endregion


		#region Config Pages

		/// <summary>
		/// Wizard page for picking the data location through a DataNavigator, whose Selection
		/// property is the page's value.
		/// </summary>
		public class ConfigPageLocation : ConfigPage
		{
			IWin32Window owner;

			DataNavigator nav = new DataNavigator();
			string overridePath = null;
			/// <summary>
			/// An explicitly set path takes precedence over the navigator selection, and setting
			/// null falls back to the selection again.
			/// </summary>
			public string DataPath
			{
				get
				{
					if (overridePath != null)
						return overridePath;

					return nav.Selection;
				}
				set
				{
					overridePath = value;
				}
			}

			public string GetPath(string combined){
				return ControlLib.DataNavigator.GetPath(combined);
			}

			/// <summary>
			/// Round-trips through the navigator; sessions store this value in config.DataPath and
			/// later reduce it with DataNavigator.GetPath.
			/// </summary>
			public string CombinedDataPath
			{
				get
				{
					return nav.CombinedPath;
				}
				set
				{
					nav.CombinedPath = value;
				}
			}

			string rootPath;
			string datasource;
			IQueryEngineHost host;

			public ConfigPageLocation(
				IQueryEngineHost host, 
				IWin32Window owner, 
				string datasource,
				string rootPath,
				ImportExportType importExport)
			{
				this.owner = owner;
				this.datasource = datasource;
				this.rootPath = rootPath;
				this.host = host;

				this.FillHeight = true;
				this.Title = "Select a Location";
				// For Import the message reads "Find the location where the data will be
				// imported"; for Export it reads "from which to export the data".
				this.Message = "Find the location " + (importExport == ImportExportType.Import ? "where the data will be imported" : "from which to export the data");
				this.ValueProperty = "Selection";
				Ctl = nav;
				nav.AllowSingleItemSelection = true;

			}

			/// <summary>
			/// The navigator is initialized here rather than in the constructor, with the stored
			/// host, source and root, labelled "Root".
			/// </summary>
			public override void Initialize()
			{
				this.nav.Init(host, datasource, rootPath, "Root");
			}

			public void SetValue(CPathExpression path)
			{
				// Casting to object makes this a plain reference null check, so no equality
				// operator defined on CPathExpression is involved.
				if ((object)path != null)
					this.nav.SetInitialValue(path);
			}


			public void SetValue(string path)
			{
				if (path != null)
					this.nav.SetInitialValue(path);
			}
		}

		/// <summary>
		/// Wizard page with a text box and ellipsis button for choosing the local file. It opens an
		/// open dialog on import and a save dialog on export, and on import it fills a shared
		/// preview box.
		/// </summary>
		public class ConfigPageFileLocation : ConfigPage
		{
			IWin32Window owner;

			OpenFileDialog dlg = new OpenFileDialog();
			SaveFileDialog savedlg = new SaveFileDialog();
			TextBoxEllipsesCtl ctl = new TextBoxEllipsesCtl();
			public string Filter;
			private ImportExportType importExport;
			/// <summary>
			/// Must be assigned before the text changes on import, because ctl_ContentChanged
			/// writes the preview into it.
			/// </summary>
			public TextBox PreviewText;


			private void UpdateFilter()
			{
			}
			
			public void SetFile(string file)
			{
				this.ctl.Text = file;
				// Also becomes the page default, so the given file is the page's starting value.
				this.Default = file;
			}

			/// <summary>
			/// filt selects the dialog filter: true gives the CSV/TSV/TXT list used by the text
			/// adapter, false gives the XML list used by the XML adapter, and any other value is
			/// cast to string and used as the filter. Only the dialog matching the direction
			/// receives the filter.
			/// </summary>
			public ConfigPageFileLocation(IQueryEngineHost host, IWin32Window owner, ImportExportType importExport, object filt)
			{
				this.importExport = importExport;
				string filter = null;
				if (filt is bool && (bool)filt)
				{
					filter = "CSV File (*.csv)|*.csv|TSV File (*.tsv)|*.tsv|TXT File (*.txt)|*.txt|All Files (*.*)|*.*";
				}
				else if (filt is bool && ((bool)filt) == false)
				{
					filter = "Xml File (*.xml)|*.xml|All Files (*.*)|*.*";
				}
				else
				{
					filter = (string)filt;
				}

				if (importExport == ImportExportType.Import)
				{
					this.dlg.Title = "Open File";
					this.dlg.Filter = filter;
				}
				else
				{
					this.savedlg.Title = "Save File";
					this.savedlg.Filter = filter;
					this.savedlg.OverwritePrompt = true;
				}

				this.owner = owner;

				this.Title = "Select a File";
				ctl.EllipsesClicked += new EventHandler(this.ctl_EllipsesClicked);
				ctl.ContentChanged += new EventHandler(this.ctl_ContentChanged);

				if (importExport == ImportExportType.Import)
				{
					this.Message = "Select the file to import data from.";
				}
				else
				{
					this.Message = "Select the file to export data into.";
				}
				this.ValueProperty = "Text";
				this.Ctl = ctl;
			}

			public string GetFile()
			{
				return ctl.Text;
			}

			/// <summary>
			/// Only ever lowers validated, so when every check passes the caller's value stands. On
			/// import the file must exist and a first line must be readable; on export the path
			/// must open for writing.
			/// </summary>
			public override void Validate(ref bool validated, ref string validatedMessage)
			{
				StreamReader sr;
				if (importExport == ImportExportType.Import)
				{
					if (!File.Exists(ctl.Text))
					{
						validatedMessage = "File not found: " + ctl.Text;
						validated = false;
					}

					sr = null;
					try
					{
						sr = new StreamReader(ctl.Text);
						sr.ReadLine();
						sr.Close();
					}
					catch (Exception exc)
					{
						validatedMessage = "Unable to read file: " + exc.Message;
						validated = false;
					}
					finally
					{
						if (sr != null)
							sr.Close();
					}
				}
				else
				{
					// Opening a StreamWriter on the path creates the file or empties an existing
					// one, so a passing check leaves an empty file there until the export writes
					// it.
					StreamWriter wr = null;
					try
					{
						wr = new StreamWriter(ctl.Text);
						wr.Close();
					}
					catch (Exception exc)
					{
						validatedMessage = "Unable to write to file: " + exc.Message;
						validated = false;
					}
					finally
					{
						if (wr != null)
							wr.Close();
					}
				}
			}


			/// <summary>
			/// Returns the chosen path, or null when the user cancels, using the dialog that
			/// matches the direction.
			/// </summary>
			private string RunDialog()
			{
				if (importExport == ImportExportType.Import)
				{
					DialogResult r = dlg.ShowDialog(owner);
					if (r == DialogResult.OK)
						return dlg.FileName;
					else
						return null;
				}
				else
				{
					DialogResult r = this.savedlg.ShowDialog(owner);
					if (r == DialogResult.OK)
						return savedlg.FileName;
					else
						return null;
				}
			}

			private void ctl_EllipsesClicked(object sender, System.EventArgs e)
			{
				string f = RunDialog();
				// A cancelled dialog leaves the current text unchanged.
				if (f != null)
				{
					ctl.Text = f;
				}
			}


			/// <summary>
			/// On import, shows up to the first 15 lines of the file in the preview box, each
			/// ending in CRLF. A missing file leaves the preview as it was, and any read error is
			/// shown in the preview instead.
			/// </summary>
			private void ctl_ContentChanged(object sender, System.EventArgs e)
			{
				string file = ctl.Text;
				try
				{
					if (importExport == ImportExportType.Import)
					{
						string contents = "";
						if (File.Exists(file))
						{
							StreamReader sr2 = new StreamReader(file);
							for (int i = 0; i < 15; i++)
							{
								string line = sr2.ReadLine();
								if (line == null)
									break;
								contents += line + "\r\n";
							}
							this.PreviewText.Text = contents;
							sr2.Close();
						}
					}
				}
				catch (Exception exc)
				{
					PreviewText.Text = "(Error reading file: " + exc.Message + ")";
				}
			}
		}

		#endregion

		/// <summary>
		/// UI session for the text adapter: it builds the wizard pages from a config and, once the
		/// user finishes, writes the page values back into a config.
		/// </summary>
		public class TextImportExportSessionUI : IExternalDataAdapterUISession
		{
			internal TextFileImportExporter owner;
			internal ImportExportType importExport;
			internal ComboBox cboxSeparator;

			private TextFileImportExporter.ConfigPageLocation pageLocation;
			private TextFileImportExporter.ConfigPageFileLocation pageFileLocation;
			/// <summary>
			/// Replaced by a new box in GetConfigControls, and that new box is the one
			/// TransferControlsToConfig reads.
			/// </summary>
			internal CheckBox headerCheckBox = new CheckBox();
			private TextBox previewText = new TextBox();
			private ConfigPage pageColSelector = new ConfigPage();

			public TextImportExportSessionUI(TextFileImportExporter owner, ImportExportType impExp)
			{
				this.owner = owner;
				this.importExport = impExp;
			}

			public bool HasFilterPage
			{
				get
				{
					return false;
				}
			}


			/// <summary>
			/// Requires GetConfigControls to have run, since it reads the pages and controls that
			/// call created.
			/// </summary>
			public void TransferControlsToConfig(object cfg)
			{
				TextFileImportExporterConfig config = (TextFileImportExporterConfig)cfg;
				config.HasHeader = headerCheckBox.Checked;
				config.LocalFile = ((TextBoxEllipsesCtl)pageFileLocation.Ctl).Text;
				// Takes the character right after the opening parenthesis in the combo text.
				// "Comma (,)" gives ",", "Bar (|)" gives "|", and "Tab (\t)" gives a backslash,
				// which is then replaced by a real tab character.
				config.Separator = (cboxSeparator.Text.Split('(')[1][0]).ToString().Replace("\\","\t");
				config.DataPath = pageLocation.CombinedDataPath;
				config.DataSource = owner.DataSource;
				ArrayList cols = new ArrayList();
				// Selected columns keep the selector's order, which the page asks to match the
				// order of fields in the file. Each column is stored under the wrapper's string
				// form.
				foreach (ListSelector.ItemWrapper w in (object[])((ListSelector)pageColSelector.Ctl).SelectedItems)
				{
					TextFileImportExporterConfig.TargetColumn tc = new TextFileImportExporterConfig.TargetColumn();
					tc.ColumnName = w.ToString();
					cols.Add(tc);
				}
				config.Columns = (TextFileImportExporterConfig.TargetColumn[])(cols.ToArray(typeof(TextFileImportExporterConfig.TargetColumn)));
			}



			#region Config controls
			/// <summary>
			/// Builds the pages from the saved config so a rerun starts from earlier choices. It
			/// also wires the file page to the preview box so that choosing a file fills the
			/// preview.
			/// </summary>
			public ConfigPage[] GetConfigControls(object cfg)
			{
				TextFileImportExporterConfig config = (TextFileImportExporterConfig)cfg;

				previewText.Multiline = true;
				previewText.WordWrap = false;
				previewText.ScrollBars = ScrollBars.Horizontal;
				previewText.ReadOnly = true;

				ConfigPage pagePreview = new ConfigPage();
				pagePreview.Title = "Verify Content";
				pagePreview.Message = "Verify this is the correct file and click Next to continue.";
				pagePreview.Ctl = previewText;
				pagePreview.ValueProperty = null;
				pagePreview.FillHeight = true;

				// The owner control also serves as the dialog owner window.
				pageLocation = new ConfigPageLocation(owner.host, owner, owner.DataSource, owner.RootPath, importExport);
				pageLocation.Title = "Select a location:";
				pageLocation.CombinedDataPath = config.DataPath;
				pageFileLocation = new ConfigPageFileLocation(owner.host, owner, importExport, true);
				this.pageFileLocation.SetFile(config.LocalFile);


				pageFileLocation.PreviewText = previewText;
				ListSelector ls = new ListSelector();
				// A schema name that does not resolve stops the wizard with an error before any
				// page is returned.
				ComplexType ct = (ComplexType)owner.host.Resolve(owner.Schema);
				if (ct == null)
					throw new ApplicationException("Import/Export control not configured correctly");
				ArrayList left = new ArrayList();
				// Only primitive fields are offered as columns, each holding a single text value.
				foreach (ElementField f in ct.Fields.Values)
				{
					if (f.IsTypePrimitive)
						left.Add(f);
				}

				ArrayList right = new ArrayList();
				// Previously chosen columns are looked up by name so they start out selected.
				if (config.Columns != null)
					foreach (TextFileImportExporterConfig.TargetColumn tc in config.Columns)
					{
						right.Add(ct.Fields[tc.ColumnName]);
					}
				ls.Init(left.ToArray(), right.ToArray(), "ID");

				pageColSelector.Ctl = ls;
				pageColSelector.FillHeight = true;
				pageColSelector.Message = "Select the columns (in the order in which they appear) in the file.";
				pageColSelector.Title = "Select Columns";
				pageColSelector.ValueProperty = "SelectedItems";
				pageColSelector.ValidateEvent += new ConfigPage.ValidateEventHandler(pageColSelector_ValidateEvent);
				
				cboxSeparator = new ComboBox();
				cboxSeparator.DropDownStyle = ComboBoxStyle.DropDownList;
				cboxSeparator.Items.Add("Comma (,)");
				cboxSeparator.Items.Add("Tab (\\t)");
				cboxSeparator.Items.Add("Bar (|)");
				// Only the three known separators select an item; any other saved value leaves the
				// box with no selection.
				if (config.Separator == ",")
					cboxSeparator.SelectedIndex = 0;
				if (config.Separator == "\t")
					cboxSeparator.SelectedIndex = 1;
				if (config.Separator == "|")
					cboxSeparator.SelectedIndex = 2;

				ConfigPage pageSeparator = new ConfigPage();
				pageSeparator.Ctl = cboxSeparator;
				pageSeparator.Width = 15;
				pageSeparator.Message = "Enter the character that is used to separate fields in the file.";
				pageSeparator.Title = "Separator";
				pageSeparator.ValueProperty = "SelectedIndex";
				// The page default is the index chosen above, matching its ValueProperty.
				pageSeparator.Default = cboxSeparator.SelectedIndex;

				ConfigPage pageHeader = new ConfigPage();
				headerCheckBox = new CheckBox();
				headerCheckBox.Checked = config.HasHeader;
				pageHeader.Ctl = headerCheckBox;
				((CheckBox)pageHeader.Ctl).Text = "First line is header";
				pageHeader.Width = 15;
				pageHeader.Message = "Does the first line in the file contain column titles?";
				pageHeader.Title = "Header Line";
				pageHeader.Default = true;
				pageHeader.ValueProperty = "Checked";
				// Import asks for the file first so its preview can be checked before the rest.
				// Export starts from the data location and picks the file later, and only the
				// import flow includes the preview page.
				if (importExport == ImportExportType.Import)
					return new ConfigPage[] { pageFileLocation, pagePreview, pageLocation, pageHeader, pageColSelector, pageSeparator};
				else
					return new ConfigPage[] { pageLocation, pageColSelector, pageFileLocation, pageHeader, pageSeparator };
			}

			/// <summary>
			/// Rejects an empty column selection and otherwise leaves validated untouched.
			/// </summary>
			void pageColSelector_ValidateEvent(object ctl, ref bool validated, ref string validatedMessage)
			{
				if (((object[])((ListSelector)ctl).SelectedItems).Length == 0)
				{
					validated = false;
					validatedMessage = "Columns must be selected in order to match the data in the text file to fields in the application. Please choose at least one column.";
				}
			}

			#endregion
		}

		/// <summary>
		/// Working session for the text adapter. It reads only its config, which is supplied
		/// through Config.
		/// </summary>
		public class TextImportExportSession : IExternalDataAdapterSession
		{
			internal TextFileImportExporter owner;
			internal ImportExportType importExport;
			internal TextFileImportExporterConfig config = new TextFileImportExporterConfig();

			public TextImportExportSession(TextFileImportExporter owner, ImportExportType impExp)
			{
				this.owner = owner;
				this.importExport = impExp;
			}

			public object Config
			{
				get
				{
					return config;
				}
				set
				{
					config = (TextFileImportExporterConfig)value;
				}
			}

			#region Import

			/// <summary>
			/// Reads the file line by line and maps fields by position onto the configured columns,
			/// making one record per line. With separator "," and columns Name, City, the line
			/// "Ann",Paris gives Name = Ann and City = Paris. Fields beyond the column count are
			/// ignored.
			/// </summary>
			public XmlSequence ExecuteImport()
			{
				StreamReader sr = new StreamReader(config.LocalFile);
				// With a header, the first line is skipped, and the counter below counts data
				// lines only.
				if (config.HasHeader)
					sr.ReadLine();
				string s = sr.ReadLine();
				XmlSequence seq = new XmlSequence();
				ComplexType ct = (ComplexType)owner.host.Resolve(owner.Schema);

				seq.Schema = ct.OwnerSchema;
				seq.SchemaElementName = ct.Name;
				int currLine = 1;
				while (s != null)
				{
					// Only the first character of the separator is used to split.
					string[] parts = s.Split(config.Separator[0]);
					XmlInfoSet xis = new XmlInfoSet(seq.Schema, seq.SchemaElementName);
					int c = 0;
					foreach (TextFileImportExporterConfig.TargetColumn tc in config.Columns)
					{
						// A line with fewer fields than columns stops the whole import with an
						// error naming that line.
						if (c >= parts.Length)
							throw new ApplicationException("Line " + currLine.ToString() + " of the file " + config.LocalFile + " contains insufficient fields");
                        string val = parts[c];
                        // A field that starts with a quote loses its first and last characters, so
                        // "Ann" in quotes becomes Ann.
                        if (val.StartsWith("\""))
                            val = val.Substring(1, val.Length - 2);
						xis[tc.ColumnName] = val;
						c++;
					}
					seq.Add(xis);

					currLine++;
					s = sr.ReadLine();
				}
				sr.Close();
				return seq;
			}

			/// <summary>
			/// Null arguments keep the current values, so a caller can update one setting alone.
			/// </summary>
			public void SetConfigSettings(string datasource, string xpath)
			{
				if (datasource != null)
				{
					this.config.DataSource = datasource;                    
				}
				if (xpath != null)
				{
					this.config.DataPath = xpath;
				}
            }

            public void GetConfigSettings(out string datasource, out string xpath, out ZenriNex.ICalcQuerySource translator, out bool merge, out Dictionary<ComplexType, List<FilterDef>> filters)
			{
				datasource = config.DataSource;
				// The stored value is the navigator's combined path; GetPath reduces it to the
				// path returned as xpath.
				xpath = ControlLib.DataNavigator.GetPath(config.DataPath);
                filters = null;
                translator = null;
                merge = false;
            }
			#endregion

			#region Report

			/// <summary>
			/// Reports are not offered (GetSettings gives supportsReport as false), so both
			/// overloads return no bytes and no file name.
			/// </summary>
			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline)
			{
				return ExecuteReport(data, out filename, forInline, false);
			}

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml)
			{
				filename = null;
				return null;
			}

			#endregion

			/// <summary>
			/// Sync is not offered either, per GetSettings.
			/// </summary>
			public void ExecuteSync()
			{
			}

			#region Export
			/// <summary>
			/// Writes an optional header line of column names, then one line per node with every
			/// value quoted, and returns the file's path and bytes. With separator "," and columns
			/// Name, City, it writes the header Name,City and a row such as "Ann","Paris".
			/// </summary>
			public byte[] ExecuteExport(IDataSourceSequence data, out string filename)
			{
				filename = config.LocalFile;
				StreamWriter sw = new StreamWriter(config.LocalFile);
				if (config.HasHeader)
				{
					string s = "";
					foreach (TextFileImportExporterConfig.TargetColumn tc in config.Columns)
					{
						s += tc.ColumnName + config.Separator;
					}
					// Each column appended a trailing separator, and dropping one character
					// removes the last of them; this relies on the separator being a single
					// character.
					s = s.Substring(0, s.Length - 1);
					sw.WriteLine(s);
				}

				foreach (IDataSourceNode node in (IEnumerable)data)
				{
					string line = "";
					foreach (TextFileImportExporterConfig.TargetColumn tc in config.Columns)
					{
						object d = ((IDataSource)node).GetChildData(tc.ColumnName);
						// Missing values are written as empty quoted fields.
						if (d == null)
							d = "";
						line += "\"" + (string)ZenriNex.Utility.ChangeType(d, typeof(string)) + "\"";
						line += config.Separator;
					}
					line = line.Substring(0, line.Length - 1);
					sw.WriteLine(line);
				}
				sw.Close();
				// The writer is closed first, so the bytes read back are the complete file.
				return File.ReadAllBytes(filename);
			}

			#endregion

		}
	}

	/// <summary>
	/// Saved settings of a text import or export, filled by TransferControlsToConfig and read by
	/// the text session.
	/// </summary>
	[Serializable]
	public class TextFileImportExporterConfig
	{
		public string LocalFile;
		public string DataSource;
		public string DataPath;

		[Serializable]
		public class TargetColumn
		{
			public string ColumnName;
		}

		/// <summary>
		/// Their order is the order of fields on each line.
		/// </summary>
		public TargetColumn[] Columns;
		public bool HasHeader;
		/// <summary>
		/// Expected to hold one character: import splits on its first character, and export trims
		/// one character after building each line.
		/// </summary>
		public string Separator;
	}

	/// <summary>
	/// Saved settings of an XML import or export.
	/// </summary>
	[Serializable]
	public class XmlFileImportExporterConfig
	{
		public string LocalFile;
		public string DataSource;
		public string DataPath;
		/// <summary>
		/// Returned as the merge flag from GetConfigSettings; the wizard labels it "Replace
		/// Existing Items".
		/// </summary>
		public bool Merge;
	}

	/// <summary>
	/// XML counterpart of the text adapter that reads or writes the whole record list as a single
	/// XML file.
	/// </summary>
	[Serializable]
	public class XmlFileImportExporter : System.Windows.Forms.UserControl, ICeliumClient, IExternalDataAdapter
	{
		[ObjectSource(typeof(ComplexType))]
		public string Schema;
		[ObjectSource(typeof(IQuerySourceSession))]
		public string DataSource;
		public string RootPath;

		/// <summary>
		/// As in the text adapter, set only by OnLoadComplete and needed before GetSettings or any
		/// session work.
		/// </summary>
		IQueryEngineHost host;
		[XamlLocalizable]
		public object UIName;

		public bool IsQuickReport { get { return false; } }
		public bool DownloadAll { get { return false; } }
		public bool PerformsOwnQuery { get { return true; } }
		public string ReportTitle { get { return Radeo.Utilities.Utility.ToString(UIName); } }

		public void OnLoadComplete(IQueryEngineHost ws)
		{
			this.host = ws;
		}


		#region Config controls

		/// <summary>
		/// Same as the text adapter except deepImportExport, which is true here.
		/// </summary>
		public void GetSettings(out bool supportsImport, out bool supportsExport, out bool supportsMerge,
			out bool supportsReport, out bool importExportConfigSame, out bool deepImportExport, 
			out bool supportsSync, out bool editInput, out ComplexType ctype, out ComplexType[] filterableTypes)
		{
			ctype = (ComplexType)host.Resolve(Schema);
			editInput = false;
			supportsSync = false;
			supportsReport = false;
			supportsImport = true;
			supportsExport = true;
			supportsMerge = false;
			importExportConfigSame = true;
			deepImportExport = true;
			filterableTypes = new ComplexType[] { ctype };
		}
		#endregion

		public IExternalDataAdapterSession NewSession(string outputFile, ImportExportType importExport)
		{
			XmlImportExportSession session = new XmlImportExportSession(this, importExport);
			return session;
		}

		public IExternalDataAdapterUISession NewUISession(string outputFile, ImportExportType importExport)
		{
			XmlImportExportSessionUI session = new XmlImportExportSessionUI(this, importExport);
			return session;
		}

		#region IExportImportProvider Members

		public string[] OutputFiles
		{
			get
			{
				return new string [] { ImportExportTitle };
			}
		}

		#endregion

		/// <summary>
		/// The only entry of OutputFiles.
		/// </summary>
		public string ImportExportTitle = "Xml File (*.xml)";

		public class XmlImportExportSessionUI : IExternalDataAdapterUISession
		{
			internal XmlFileImportExporter owner;
			internal ImportExportType importExport;

			private TextFileImportExporter.ConfigPageLocation pageLocation;
			private TextFileImportExporter.ConfigPageFileLocation pageFileLocation;
			internal CheckBox headerCheckBox = new CheckBox();
			internal CheckBox mergeCheckBox = new CheckBox();
			private TextBox previewText = new TextBox();
			private ConfigPage pageColSelector = new ConfigPage();
			public XmlImportExportSessionUI(
				XmlFileImportExporter owner, ImportExportType impExp)
			{
				this.owner = owner;
				this.importExport = impExp;
			}

			public bool HasFilterPage
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Like the text UI session, it needs GetConfigControls to have created the pages
			/// first.
			/// </summary>
			public void TransferControlsToConfig(object cfg)
			{
				XmlFileImportExporterConfig config = (XmlFileImportExporterConfig)cfg;
				config.LocalFile = ((TextBoxEllipsesCtl)pageFileLocation.Ctl).Text;
				config.DataPath = pageLocation.CombinedDataPath;
				config.DataSource = this.owner.DataSource;
				config.Merge = mergeCheckBox.Checked;
			}

			#region Config pages

			public ConfigPage[] GetConfigControls(object cfg)
			{
				XmlFileImportExporterConfig config = (XmlFileImportExporterConfig)cfg;
				// A new box on each call; TransferControlsToConfig reads this one.
				mergeCheckBox = new CheckBox();
				mergeCheckBox.Text = "Replace Existing Items";
				mergeCheckBox.Checked = config.Merge;
				previewText.Multiline = true;
				previewText.WordWrap = false;
				previewText.ScrollBars = ScrollBars.Horizontal;
				previewText.ReadOnly = true;

				ConfigPage pagePreview = new ConfigPage();
				pagePreview.Title = "Verify Content";
				pagePreview.Message = "Verify this is the correct file and click Next to continue.";
				pagePreview.Ctl = this.previewText;
				pagePreview.ValueProperty = null;
				pagePreview.FillHeight = true;

				ConfigPage pageMerge = new ConfigPage();
				pageMerge.Title = "Merge Data";
				pageMerge.Message = "When the data is imported, do you want existing items to be replaced?";
				pageMerge.Ctl = this.mergeCheckBox;
				pageMerge.Width = 15;
				pageMerge.ValueProperty = "Checked";
				pageMerge.Default = this.mergeCheckBox.Checked;

				this.pageLocation = new TextFileImportExporter.ConfigPageLocation(owner.host, owner, owner.DataSource, owner.RootPath, importExport);
				pageLocation.Title = "Select a location:";
				pageLocation.CombinedDataPath = config.DataPath;
				// false selects the XML file filter.
				this.pageFileLocation = new TextFileImportExporter.ConfigPageFileLocation(owner.host, this.owner, importExport, false);
				pageFileLocation.PreviewText = previewText;
                this.pageFileLocation.SetFile(config.LocalFile);
				// Import shows file, preview, location and merge pages; export shows location then
				// file, with no preview or merge page.
				if (importExport == ImportExportType.Import)
					return new ConfigPage[] { pageFileLocation, pagePreview, pageLocation, pageMerge};
				else
					return new ConfigPage[] { pageLocation, pageFileLocation };
			}

			void pageColSelector_ValidateEvent(object ctl, ref bool validated, ref string validatedMessage)
			{
			}
			#endregion
		}

		public class XmlImportExportSession : IExternalDataAdapterSession
		{
			internal XmlFileImportExporter owner;
			internal ImportExportType importExport;
			internal XmlFileImportExporterConfig config = new XmlFileImportExporterConfig();

			public XmlImportExportSession(XmlFileImportExporter owner, ImportExportType impExp)
			{
				this.owner = owner;
				this.importExport = impExp;
			}

			public object Config
			{
				get
				{
					return config;
				}
				set
				{
					config = (XmlFileImportExporterConfig)value;
				}
			}

			#region Import
			/// <summary>
			/// Loads the file and takes the first entry the info set enumerates as the record list,
			/// rejecting the file when that entry is not a sequence. Each record is then given the
			/// schema type before it is added to the result.
			/// </summary>
			public XmlSequence ExecuteImport()
			{
				XmlInfoSet xis = XmlFile.LoadFile(config.LocalFile);
				XmlSequence seq = null;
				foreach (DictionaryEntry en in xis.GetDictionaryEnumerable())
				{
					seq = en.Value as XmlSequence;
					break;
				}

				if (seq == null)
					throw new ApplicationException("The specified file is not in a supported format");

				ComplexType ct = (ComplexType)owner.host.Resolve(owner.Schema);
				XmlSequence result = new XmlSequence(true);
				result.Schema = ct.OwnerSchema;
				result.SchemaElementName = ct.Name;
				if (seq != null)
				{
					foreach (XmlInfoSet x in seq)
					{
						x.ApplySchema(ct, false, true);
						result.Add(x);
					}
				}
				return result;
			}

			public void SetConfigSettings(string datasource, string xpath)
			{
				if (datasource != null)
				{
					this.config.DataSource = datasource;
				}
				if (xpath != null)
				{
					this.config.DataPath = xpath;
				}
            }

            public void GetConfigSettings(out string datasource, out string xpath, out ZenriNex.ICalcQuerySource translator, out bool merge, out Dictionary<ComplexType, List<FilterDef>> filters)
            {
				datasource = config.DataSource;
				xpath = ControlLib.DataNavigator.GetPath(config.DataPath);
				// Unlike the text session, the merge flag comes from the config.
				merge = config.Merge;
                translator = null;
                filters = null;
            }
			#endregion

			#region Report

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline)
			{
				return ExecuteReport(data, out filename, forInline, false);
			}

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml)
			{
				filename = null;
				return null;
			}
			#endregion

			public void ExecuteSync()
			{
			}

			#region Export
			/// <summary>
			/// Wraps the data in a root named after the element's local name plus "List", such as
			/// CustomerList for an element whose local name is Customer. The data sits under that
			/// root keyed by its schema element name, and the file is written and then read back as
			/// bytes.
			/// </summary>
			public byte[] ExecuteExport(IDataSourceSequence data, out string filename)
			{
				XmlInfoSet xis = new XmlInfoSet();
				xis.Name = ZenriNex.Schema.GetLocalName(((IProvidesSchema)data).SchemaElementName) + "List";
				xis[((IProvidesSchema)data).SchemaElementName] = data;
				xis.WriteToFile(config.LocalFile, "1");
				filename = config.LocalFile;
				return File.ReadAllBytes(config.LocalFile);
			}
			#endregion
		}
	}
}
