/*
 * A Windows Forms user control that acts as a report and export adapter for a query host. The host
 * first calls OnLoadComplete to supply the host object, then asks for a SessionUI or a Session.
 * SessionUI builds the wizard pages and copies the user's choices into a ReportConfig. Session
 * uses that config to answer GetConfigSettings (data source, path and filters), then renders the
 * data. It renders either through the AutoReport designer, as HTML optionally converted to PDF by
 * an external process, or through a template chosen from ReportFiles. User-added templates live in
 * userSettings and are merged into, or removed from, ReportFiles by the plugin methods.
 */
using System;
using System.IO;
using System.Text;
using AppSharp.TextProcessing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;
using AppSharp.XAML;
using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;
using ElementField = ZenriNex.Schema.ElementField;
using EnumeratorDef = ZenriNex.Schema.EnumeratorDef;
using ControlLib;
using Exceptif = Radeo.Utilities.Utility;
using Diagnostics = System.Diagnostics;

namespace ObleRen
{
	/// <summary>
	/// The serializable adapter control; its public fields hold the report definition, and the
	/// nested session classes read it through their owner reference.
	/// </summary>
	[Serializable]
	public class ReportsCtl : System.Windows.Forms.UserControl, ICeliumClient, IExternalDataAdapter, IHasDependentModules, ICeliumPlugin, ISupportsUserSettings
	{
		/// <summary>
		/// Localizable display name; ReportTitle and ToString turn it into text, and ToString
		/// returns an empty string when it is null.
		/// </summary>
		[Radeo.Utilities.XamlLocalizable]
		public object UIName;

		/// <summary>
		/// When false, Process switches the template engine into its Version3 mode; when true, the
		/// engine is left at its default.
		/// </summary>
		public bool Version2;
		private bool downloadAll;

		/// <summary>
		/// Static localizable yes and no labels exposed through a non-serialized instance.
		/// </summary>
		[Serializable]
		public class ConstantList{
			[Radeo.Utilities.XamlLocalizable]
			public static object LabelYes = "Yes";

			[Radeo.Utilities.XamlLocalizable]
			public static object LabelNo = "No";
		}

		[NonSerialized]
		public ConstantList Constants = new ConstantList();

		/// <summary>
		/// Lookup of localizable strings, declared as holding ReportStringLookup values keyed by
		/// their ID.
		/// </summary>
		[ContainsType(typeof(ReportStringLookup), "ID")]
		public System.Collections.Hashtable StringTable = new System.Collections.Hashtable();

		/// <summary>
		/// Process clears this when AutoReport forces HTML, Text or Excel output, and the cleared
		/// value stays on the control for later runs.
		/// </summary>
		public bool OutputAsPdf = true;

		/// <summary>
		/// Same test as PerformsOwnQuery: true only when an AutoReport exists and is enabled.
		/// </summary>
		public bool IsQuickReport{
			get{
				return AutoReport != null && AutoReport.Enabled;
			}
		}

		[Serializable]
		public class ReportStringLookup{
			public string ID;

			[Radeo.Utilities.XamlLocalizable]
			public object Value;
			
			/// <summary>
			/// Falls back to "?" so an entry without an ID still has a display text.
			/// </summary>
			public override string ToString()
			{
				if(ID != null){
					return ID;
				}else{
					return "?";
				}
			}
		}

		/// <summary>
		/// When Enabled, Process renders through the report designer instead of a template file,
		/// and SessionUI shows no pages.
		/// </summary>
		public ReportDesigner.Report AutoReport = new ReportDesigner.Report();

		public string ReportTitle{
			get{
				return Exceptif.ToString(UIName);
			}
		}

		/// <summary>
		/// Template list; each entry's ToString is what gets matched against
		/// ReportConfig.ReportName in both SessionUI and Process.
		/// </summary>
		public ReportFileDef[] ReportFiles = new ReportFileDef[0];
		public bool DownloadAll{
			get{
				return downloadAll;
			}
			set{
				downloadAll = value;
			}
		}

		[EditorMethod("SelectReportFile","")]
		public string ReportFile;

		/// <summary>
		/// One default filter condition on a field of the ComplexType named by CType.
		/// </summary>
		[Serializable]
		public class ReportFilterItem{

			[ObjectSource(typeof(ZenriNex.Schema.ComplexType),null)]
			public string CType;

			public enum SpecialValues{
				None,
				NoFilterAllowTransfer,
				NowPlusDays,
				NowMinusDays
			}

			/// <summary>
			/// Each new item gets a fresh GUID string, so two items created separately never share
			/// an ID.
			/// </summary>
			public string ID = System.Guid.NewGuid().ToString();

			[InstanceReference("?ReportFilterItem/CType/$workspace/$defcolumns")]
			public string Field;
			public string Operator = "==";

			public string Value;

			public SpecialValues SpecialValue;
		}

		/// <summary>
		/// A default sort column; SaveToFile converts these into SortColumn values when the config
		/// has no sort of its own.
		/// </summary>
		[Serializable]
		public class ReportSortDef{
			public string Field;
			public ZenriNex.SortDirection Direction;
		}

		/// <summary>
		/// Names a ComplexType the user may filter on; GetConfigSettings uses only the first entry.
		/// </summary>
		[Serializable]
		public class FilterSchemaItem{
			public string ID = System.Guid.NewGuid().ToString();

			[RestartOnChange]
			[ObjectSource(typeof(ZenriNex.Schema.ComplexType),null)]
			public string Schema;
		}

		/// <summary>
		/// Resolved through the host by GetCType to the ComplexType of the report rows.
		/// </summary>
		[RestartOnChange]
		[ObjectSource(typeof(ZenriNex.Schema.ComplexType), null)]
		public string Schema;

		[RestartOnChange]
		[ObjectSource(typeof(ZenriNex.IQuerySourceSession),null)]
		public string DataSource;

		/// <summary>
		/// Resolved in GetConfigSettings; an ICalcQuerySource becomes the translator, while an
		/// IQuerySourceSession replaces the data source name.
		/// </summary>
		[RestartOnChange]
		[ObjectSource(typeof(ICalcQuerySource),null)]
		public string Translation;

		/// <summary>
		/// Fallback query path when the configured location is empty; SessionUI forces it to "/"
		/// when the row type comes from the translation schema.
		/// </summary>
		[RestartOnChange]
		public string RootPath;

		public FilterSchemaItem[] FilterSchema = new FilterSchemaItem[0];

		public bool ShowLocation = true;

		public ReportFilterItem[] DefaultFilters = new ReportFilterItem[0];

		public bool ShowSort = true;

		/// <summary>
		/// Always derived from FilterSchema, so assigning this property has no effect.
		/// </summary>
		public bool ShowFilter{
			get{
				return FilterSchema.Length != 0;
			}
			set{
			}
		}

		/// <summary>
		/// May be null; SaveToFile then produces an empty default sort.
		/// </summary>
		public ReportSortDef[] DefaultSort;

		/// <summary>
		/// When false, Process passes a null input node to the designer even if input data exists.
		/// </summary>
		public bool EditInput = false;

		/// <summary>
		/// Overrides the extension only on the template path; the AutoReport path ignores it.
		/// </summary>
		public string ForceFileExtension;

		/// <summary>
		/// Wizard side of a report run. GetConfigControls must be called before
		/// TransferControlsToConfig, because the latter reads the page controls the former stores
		/// in these fields.
		/// </summary>
		public class SessionUI : IExternalDataAdapterUISession
		{
			ReportsCtl owner;
			ImportExportType importExport;
			ZenriNex.Schema.ComplexType ctype;

			TextFileImportExporter.ConfigPageFileLocation pageFile;
			TextFileImportExporter.ConfigPageLocation pageLocation;
			ConfigPage pageFilter;
			ConfigPage pageSorter;
			ConfigPage pageReport;
			
			public SessionUI(ReportsCtl owner, ImportExportType type)
			{
				this.owner = owner;
				this.importExport = type;
				// May be null; GetConfigControls then derives the type from the translation's
				// result schema.
				this.ctype = owner.GetCType();

			}

			public void TransferControlsToConfig(object cfg)
			{
				// No pages were built for an enabled AutoReport, so there is nothing to copy back.
				if(owner.AutoReport != null && owner.AutoReport.Enabled){
					return;
				}
				ReportConfig config = (ReportConfig)cfg;
				config.Location = pageLocation.CombinedDataPath;

				config.Filter = ((FilterCtl)pageFilter.Ctl).Filters;
				config.Sort = ((SorterCtl)pageSorter.Ctl).Sort;
				config.FileOutput = pageFile.GetFile();
				
				// The chosen template is stored by its display text; with nothing selected
				// ReportName becomes null, and Process later rejects it as a missing report.
				object sel = ((ListBox)pageReport.Ctl).SelectedItem;
				if(sel == null){
					config.ReportName = null;
				}else{
					config.ReportName = sel.ToString();
				}
			}

			public bool HasFilterPage{
				get{
					return owner.FilterSchema != null && owner.FilterSchema.Length != 0;
				}
			}

			/// <summary>
			/// Page order is location, filter, sort, template list, then output file, and each page
			/// is included only when its condition holds.
			/// </summary>
			public ConfigPage[] GetConfigControls(object cfg)
			{
				if(owner.AutoReport != null && owner.AutoReport.Enabled){
					return new ConfigPage[0];
				}

				ReportConfig config = (ReportConfig)cfg;

				pageFile = new TextFileImportExporter.ConfigPageFileLocation(
					owner.host, owner, ImportExportType.Export,
					"HTML Files (*.htm)|*.htm|All Files (*.*)|*.*");
				pageFile.Title = "Output Filename";
				pageFile.Message = "Enter the filename for the report output.";

				pageFile.SetFile(config.FileOutput);

				bool noSchema = false;

				// With no CType configured, the row type is taken from the translation's query
				// result schema at its root element, and the translation stands in for the data
				// source.
				if(ctype == null){

					//This is a hack case, where there is no step to configure a proper CType for the
					//output of the report. This happens with bookmark item forms.
					object res = owner.host.Resolve(owner.Translation);
					if(!(res is IQuerySourceSession)){
						throw new ApplicationException("The CType has not been set for this report");
					}
					IQuerySourceSession s = (IQuerySourceSession)res;
					ZenriNex.Schema schema;
					string root;

					((ISchemaSource)s).GetQueryResultSchema(out schema, out root);
					ctype = schema.FindElement(root);
					owner.RootPath = "/";
					noSchema = true;
				}

				// A data source is required unless the schema came from the translation above.
				if(owner.DataSource == null && !noSchema){
					throw new ApplicationException("The DataSource of this report is not yet configured");
				}

				this.pageLocation = new TextFileImportExporter.ConfigPageLocation(
					owner.host, owner, owner.DataSource, owner.RootPath, ImportExportType.Export);
				pageLocation.Title = "Select a location:";
				pageLocation.Message = "Select the location where you will run the report";

				pageLocation.CombinedDataPath = config.Location;


				this.pageFilter = new ConfigPage();
				pageFilter.Title = "Select the filter";
				pageFilter.Message = "If required, please add fields and values that you wish to filter on.";
				FilterCtl filterCtl = new FilterCtl();
				filterCtl.Init(owner.host, ctype, new FilterDef[]{});
				filterCtl.Filters = config.Filter;
				pageFilter.Ctl = filterCtl;
				pageFilter.FillHeight = true;
				pageFilter.Width = -1;

				SorterCtl sorterCtl = new SorterCtl();
				sorterCtl.Init(ctype);
				sorterCtl.Sort = config.Sort;

				this.pageSorter = new ConfigPage();
				pageSorter.Ctl = sorterCtl;
				pageSorter.FillHeight = true;
				pageSorter.Width = -1;
				pageSorter.Title = "Select the sort order";
				pageSorter.Message = "Select the sort order for the items as they appear in the report";

				this.pageReport = new ConfigPage();
				ListBox reportList = new ListBox();
				// Preselects the template whose text matches the saved ReportName, otherwise the
				// first one. For example, with templates A and B and a saved name of "B", B is
				// selected; with a null name, A is selected.
				foreach(ReportFileDef def in owner.ReportFiles){
					reportList.Items.Add(def);
					if(def.ToString() == config.ReportName){
						reportList.SelectedItem = def;
					}
				}
				if(reportList.SelectedItem == null &&
					owner.ReportFiles != null &&
					owner.ReportFiles.Length != 0){
					reportList.SelectedItem = owner.ReportFiles[0];
				}
				pageReport.Ctl = reportList;
				pageReport.FillHeight = true;
				pageReport.Width = -1;
				pageReport.Title = "Report Template";
				pageReport.Message = "One or more report templates are available. Please select the report template to use.";

				System.Collections.ArrayList pages = new System.Collections.ArrayList();

				if(owner.ShowLocation){
					pages.Add(pageLocation);
				}
				if(owner.ShowFilter){
					pages.Add(pageFilter);
				}
				if(owner.ShowSort){
					pages.Add(pageSorter);
				}
				// With only one template the list page is skipped, since the first entry is
				// already preselected.
				if(owner.ReportFiles.Length > 1){
					pages.Add(pageReport);
				}

				if(importExport == ImportExportType.Export){
					pages.Add(pageFile);
				}

				// Copies the untyped list into the ConfigPage array the interface returns.
				ConfigPage[] pageArray = new ConfigPage[pages.Count];
				Array.Copy(pages.ToArray(),pageArray,pages.Count);

				return pageArray;
			}
		}

		public Boolean PerformsOwnQuery{
			get{
				return AutoReport != null && AutoReport.Enabled;
			}
		}

		/// <summary>
		/// Runtime side of a report run. It keeps the ReportConfig set by the host, and SaveToFile
		/// computes defaultSort before calling Process, which relies on it.
		/// </summary>
		public class Session : IExternalDataAdapterSession
		{
			ReportsCtl owner;
			ImportExportType importExport;
			ZenriNex.Schema.ComplexType ctype;

			ZenriNex.SortColumn[] defaultSort;

			string tempFile;

			ReportConfig config = new ReportConfig();

			public Session(ReportsCtl owner, ImportExportType type)
			{
				this.owner = owner;
				this.importExport = type;
				this.ctype = owner.GetCType();
			}

			public object Config{
				set{
					this.config = (ReportConfig) value;
				}
				get{
					return config;
				}
			}			

			/// <summary>
			/// Import is not supported, matching supportsImport = false in GetSettings.
			/// </summary>
			public ZenriNex.XmlSequence ExecuteImport(){
				return null;
			}

			public void SetConfigSettings(string datasource, string xpath)
			{
				if(datasource != null){
					owner.DataSource = datasource;
				}
				if(xpath != null){
					config.Location = xpath + "/*";
				}
			}

			public void GetConfigSettings(out string datasource, out string xpath, out ICalcQuerySource translator, out bool merge, out Dictionary<ComplexType,List<FilterDef>> filters)
			{
				datasource = owner.DataSource;
				translator = null;

				xpath = DataNavigator.GetPath(config.Location);

				if(xpath == null || xpath == "" || xpath.StartsWith("|")){
					xpath = owner.RootPath;
				}else{
					if(xpath != owner.RootPath){
						if(xpath.EndsWith("/*")){
							xpath = xpath.Substring(0,xpath.Length-2);
						}else{
							CPathExpression expr = CPathExpression.Compile(xpath);
							expr.RemoveLastPathItem();
							xpath = expr.ToString(true);
						}
					}
				}

				// Filters are grouped by type from the first filter schema only, and the method
				// throws if that schema name cannot be resolved.
				if(owner.FilterSchema.Length != 0){
					ComplexType cf = owner.host.Resolve(owner.FilterSchema[0].Schema) as ComplexType;
					if(cf == null){
						throw new ApplicationException("The report filter schema " + owner.FilterSchema[0].Schema + " could not be found");
					}
					filters = config.GetFilters(cf, owner);
				}else{
					filters = config.GetFilters(null,owner);
				}

				if(!string.IsNullOrEmpty(owner.Translation)){
					object res = owner.host.Resolve(owner.Translation);
					if(res is ICalcQuerySource){
						translator = (ICalcQuerySource)res;
					}else if(res is IQuerySourceSession){
						datasource = owner.Translation;
						translator = null;
					}
				}



				// Reports never merge into existing data.
				merge = false;
			}

			/// <summary>
			/// Flattens the columns into alternating direction and column pairs. For example, Name
			/// ascending and Date descending become [true, "Name", false, "Date"].
			/// </summary>
			private void Sort(ZenriNex.XmlSequence list, SortColumn[] sortColumns)
			{
				System.Collections.ArrayList sortInstructions = new System.Collections.ArrayList();

				foreach(SortColumn column in sortColumns){
					sortInstructions.Add(column.Direction == SortDirection.Ascending);
					sortInstructions.Add(column.ColumnID);
				}

				list.Sort(sortInstructions.ToArray());
			}

			/// <summary>
			/// Converts a sequence into a list of hashtables, recursing through ConvertToHashtable.
			/// A null sequence yields an empty list. Only sequences of the report's own element
			/// type are sorted, using defaultSort.
			/// </summary>
			private ArrayList ConvertToArray(IDataSourceSequence data, int indent){
				ArrayList list = new ArrayList();
				if(data == null){
					return list;
				}

				string explType = null;

				ZenriNex.XmlSequence xlist = new ZenriNex.XmlSequence(false, data);

				if(((IProvidesSchema)data).SchemaElementName == ctype.Name){
					Sort(xlist,defaultSort);
				}

				foreach(IDataSourceNode node in xlist){
					explType = ((IProvidesSchema)node).SchemaElementName;
					list.Add(ConvertToHashtable(node,indent));
				}
				return list;
			}

			private Hashtable ConvertToHashtable(IDataSourceNode node, int indent){
				Hashtable h = new Hashtable();

				// Indent grows by 65 per nesting level: top rows get 0, their children 65, and
				// grandchildren 130.
				h["_Indent"] = indent * 65;

				// Walks every field the node's schema declares for its element, so fields without
				// data still get an entry.
				foreach(ElementField field in ((IProvidesSchema)node).Schema.FindElement(((IProvidesSchema)node).SchemaElementName).Fields.Values){

					object val = node.GetChildData(field.Name);

					//if the field is a link to another object, recurse
					if(val is IDataSourceNode){
						// Linked objects become nested hashtables, and linked sequences become
						// nested lists.
						h[field.Name] = ConvertToHashtable((IDataSourceNode)val,indent+1);
					}else if(val is IDataSourceSequence){
						h[field.Name] = ConvertToArray((IDataSourceSequence)val,indent+1);
					}else{
						// RTF text becomes HTML, with CRLF line breaks turned into <BR>.
						if(field.SpecialField == ElementField.SpecialFieldOptions.Rtf && val != null){
							calrora.Rtf.RtfProcessor proc = new calrora.Rtf.RtfProcessor();
							proc.HtmlFormat = true;
							string html = proc.FromRtf((string)val,true);
							html = html.Replace("\r\n","<BR>");
							val = html;
						}
						// The null-date sentinel shows as "(not set)"; a time of exactly midnight
						// shows the short date only, and any other time shows the full date and
						// time.
						if(field.PrimitiveDataType == typeof(DateTime) && val != null){
							DateTime dt = (DateTime)val;
							if(dt.Equals(Radeo.Utilities.Utility.NullDate)){
								val = "(not set)";
							}else{
								if(dt.TimeOfDay.Hours == 0 && dt.Minute == 0 && dt.Second == 0){
									val = dt.ToShortDateString();
								}else{
									val = dt.ToString();
								}
							}
						}
						// Enumerated values are replaced by the matching entry's title, or by its
						// ID when the title is empty; with no match the value is left unchanged.
						if(field.Restrictions != null && field.Restrictions.Enumeration != null && field.Restrictions.Enumeration.Length != 0){
							foreach(EnumeratorDef def in field.Restrictions.Enumeration){
								if(def.ID == (string)val){
									string title = Exceptif.ToString(def.Title);
									if(title != null && title != ""){
										val = title;
									}else{
										val = def.ID;
									}
									break;
								}
							}	
						}

						if(field.ForeignLink != null && field.ForeignLink != ""){
							//If the field is a link, don't even attempt to export title information from the report
							//because we have to resolve it on the server; just save a pipe delimited value that
							//doesn't need to be resolved.
							val = ZenriNex.Schema.GetForeignLinkFieldDisplay((string)val);
						}

						// Doubles are formatted with group separators and at most two decimals, so
						// 1234567.891 becomes "1,234,567.89" in a culture that uses comma
						// grouping, and null becomes an empty string.
						if(field.PrimitiveDataType == typeof(double)){
							if(val == null){
								val = "";
							}else{
								val = Utility.ChangeType(val,typeof(double));
								val = ((double)val).ToString("###,###,###,###.##");
							}
						}

						h[field.Name] = val;
					}
				}
				return h;
			}

			

			/// <summary>
			/// Produces the report bytes and sets the file extension the caller should use. An
			/// enabled AutoReport takes the designer branch; otherwise a template from ReportFiles
			/// is run.
			/// </summary>
			private byte[] Process(IDataSourceSequence data, out string fileExtension, bool forInline, bool forceXml){

				if(owner.AutoReport != null && owner.AutoReport.Enabled){
					// PDF is turned off when HTML is forced or the forced format is HTML, Text or
					// Excel, unless the forced format is PDF.
					if(owner.AutoReport.ForceHTML || (owner.AutoReport.ForceFormat == ReportDesigner.ForceFormatTypes.HTML
						|| owner.AutoReport.ForceFormat == ReportDesigner.ForceFormatTypes.Text
						|| owner.AutoReport.ForceFormat == ReportDesigner.ForceFormatTypes.Excel)
						&& owner.AutoReport.ForceFormat != ReportDesigner.ForceFormatTypes.PDF){
						owner.OutputAsPdf = false;
					}

					//Determine the base node name and section specific to report types.
					//If the input data can have many node types (report), then we will
					//automatically constrain the section names to one set.
					IDataSourceNode inputNode = data == null || data.Count == 0 ? null : data.ItemAt(1) as IDataSourceNode;
					string sectionNamePrefix = "";
					if(inputNode != null){
						sectionNamePrefix = XmlInfoSet.GetTitle(inputNode);
					}

					//Cancel the edit node here
					if(!owner.EditInput){
						inputNode = null;
					}

					ReportDesigner renderer = new ReportDesigner();
					renderer.Config = owner.AutoReport;
					renderer.Host = owner.host;
					// Unlike the template path, the designer path requires input data.
					if(data == null){
						throw new ApplicationException("The input to '" + owner.UIName + "' report is null: expected an input");
					}
					
					string htmlOutput = renderer.ProcessAndRender(owner.host,
						sectionNamePrefix, CPathExpression.Compile(data.Path), inputNode,
						owner.OutputAsPdf && !forInline, true,true,forceXml);
					


					// Inline requests never go through PDF, so they return the designer HTML
					// directly.
					if(owner.OutputAsPdf && !forInline){
						fileExtension = ".pdf";
						string tempHtmlFile = owner.host.GetTempFileName();
						// The HTML is written beside the host's temp name under a .htm extension
						// and becomes the converter's input.
						string tempPdfFile = System.IO.Path.ChangeExtension(tempHtmlFile,".htm");

						System.IO.File.WriteAllText(tempPdfFile, htmlOutput);

						string tempOutputFile = null;
						bool isColman = owner.host.VersionInfo.AppName=="ColMan";

						try{
							string output = owner.host.GetTempFileName();
							string exePath = owner.host.GetExecutableFileName("OfficeSuite");
							// The converter is looked up relative to the path the host reports for
							// another executable, and the method throws if it is missing.
							exePath = System.IO.Path.Combine(exePath,@"..\wkhtmltopdf.exe");
							if(!System.IO.File.Exists(exePath)){
								throw new ApplicationException("Installation path not set? The PDF engine (wkhtmltopdf) cannot be found at " + exePath);
							}
							System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(exePath);
							// Arguments start with orientation, a fixed zoom of 1.2 and the page
							// size. Footer options follow, with double quotes stripped from the
							// footer text so it cannot end its quoted argument. Margins are passed
							// in left, right, top, bottom order, but only when the bottom margin
							// is non-zero.
							string options = "--orientation " + owner.AutoReport.PageOrientation.ToString();
							string zoom = " --zoom 1.2 --page-size " + owner.AutoReport.PageType.ToString() + " ";
							options += zoom;

							if(owner.AutoReport.ShowFooterPageNumbers){
								options += " --footerPages yes ";
							}
							if(owner.AutoReport.ShowFooterSkipFirstPage){
								options += " --footerSkipFirst yes ";
							}
							if(owner.AutoReport.ShowFooterText != null){
								options += " --footerText \"" + owner.AutoReport.ShowFooterText.Replace("\"","") + "\" ";
							}
							if(owner.AutoReport.MarginBottom != 0){
								options += " --margins \"" + owner.AutoReport.MarginLeft.ToString() + "," +
									owner.AutoReport.MarginRight.ToString() + "," +
									owner.AutoReport.MarginTop.ToString() + "," +
									owner.AutoReport.MarginBottom.ToString() + "\" ";
							}
							if(owner.AutoReport.ShowFooterImageFile != null){
								options += " --footerImageFile \"" + System.IO.Path.Combine(owner.host.GetAppPath(),owner.AutoReport.ShowFooterImageFile) + "\" ";
							}

							// The input HTML path comes before the output path, each in quotes.
							info.Arguments = options + "\"" + tempPdfFile + "\" \"" + output + "\"";

							info.CreateNoWindow = true;
							info.UseShellExecute = false;
							info.ErrorDialog = false;

							// Blocks until the converter exits; a failed conversion shows up when
							// the output file is read below.
							using(System.Diagnostics.Process p = System.Diagnostics.Process.Start(info)){
								p.WaitForExit();
							}

							tempOutputFile = output;
						}catch(Exception ex){
							owner.host.DebugTrace("Report Session", "Error processing report (1): " + ex.ToString());
							throw;
						}

						byte[] result = null;

						try{
							result = System.IO.File.ReadAllBytes(tempOutputFile);
						}catch(Exception ex){
							owner.host.DebugTrace("Report Session", "Error processing report (2): " + ex.ToString());
							throw;
						}

						// Cleanup failures are only traced, so the PDF bytes are still returned.
						try{
							System.IO.File.Delete(tempOutputFile);
							if(System.IO.File.Exists(tempHtmlFile)){
								System.IO.File.Delete(tempHtmlFile);
							}
						}catch(Exception ex){
							owner.host.DebugTrace("Report Session", "Error processing report (3): " + ex.ToString());
						}
						return result;
					}else{

						// The default extension is .xml or .htm. Excel switches it to .xls except
						// when inline, and Text switches it to .txt in every case.
						if(forceXml){
							fileExtension = ".xml";
						}else{
							fileExtension = ".htm";
						}

						if(owner.AutoReport.ForceFormat == ReportDesigner.ForceFormatTypes.Excel && !forInline){
							fileExtension = ".xls";
						}
						if(owner.AutoReport.ForceFormat == ReportDesigner.ForceFormatTypes.Text){
							fileExtension = ".txt";
						}
						return Encoding.UTF8.GetBytes(htmlOutput);
					}
				}

				// Template path: this value is kept only when the template type matches none of
				// the cases below.
				fileExtension = ".txt";

				HtmlTemplates merger = new HtmlTemplates();
				merger.FunctionEvaluator += new TextMerger.FunctionEvaluatorHandler(html_FunctionEvaluator);

				ReportFileDef def = null;
				string templateFile = owner.ReportFile;

				// The loop does not stop at the first match, so when two templates share a display
				// text, the last one is used.
				foreach(ReportFileDef d in owner.ReportFiles){
					if(d.ToString() == config.ReportName){
						def = d;
					}
				}

				if(def == null){
					throw new ApplicationException("The specified report no longer exists");
				}

				templateFile = def.ReportFile;
				
				//See if the report file exists in the Celium directory - it could have been
				//newly added and not yet deployed to the main site
				string file = System.IO.Path.Combine(Application.StartupPath, System.IO.Path.GetFileName(templateFile));
				if(System.IO.File.Exists(file)){
					templateFile = file;
				}

				HtmlReportsEngine processor = new HtmlReportsEngine();
				if(!owner.Version2){
					processor.Version3 = true;
				}

				bool allowXml = false;
				bool allowQuotes = false;

				// Only Text templates allow XML values; Word12 templates are reported with a .pdf
				// extension.
				if(def.Type == ReportFileDef.ReportType.HTMLTemplate){
					fileExtension = ".htm";
				}else if(def.Type == ReportFileDef.ReportType.Word12){
					fileExtension = ".pdf";
				}else if(def.Type == ReportFileDef.ReportType.CSV){
					fileExtension = ".csv";
				}else if(def.Type == ReportFileDef.ReportType.Text){
					allowXml = true;
					allowQuotes = false;
					fileExtension = ".txt";
				}


				// The forced extension replaces whatever the template type chose.
				if(owner.ForceFileExtension != null){
					fileExtension = owner.ForceFileExtension;
				}


				processor.Owner = owner;
				processor.Host = owner.host;
				processor.EnforceSchema = true;
				processor.AllowXmlValues = allowXml;
				processor.AllowQuotes = allowQuotes;
				processor.OutputType = def.Type;

				// ContextPath is set only when data exists; the engine still receives null data.
				if(data != null){
					processor.ContextPath = CPathExpression.Compile(data.Path);
				}

				

				// The template path is passed by reference, so the engine may change it.
				return processor.Start(ref templateFile, data, def.Type);
			}

			private void html_FunctionEvaluator(object sender, TextMerger.FunctionEvaluatorArgs args)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			/// <summary>
			/// Chooses the sort, renders through Process, then writes the bytes to filename with
			/// its extension replaced. For example, "out\report.htm" with a ".pdf" result becomes
			/// "out\report.pdf", and the updated name is returned through the ref argument.
			/// </summary>
			private byte[] SaveToFile(IDataSourceSequence data, ref string filename, bool forInline, bool forceXml){

				//Use the defaults for sorting if the adapter doesn't have it configured
				if(config.Sort == null || config.Sort.Length == 0){
					System.Collections.ArrayList list = new System.Collections.ArrayList();
					if(owner.DefaultSort != null){
						foreach(ReportsCtl.ReportSortDef d in owner.DefaultSort){
							SortColumn col = new SortColumn();
							col.ColumnID = d.Field;
							col.Direction = d.Direction;
							list.Add(col);
						}
					}
					defaultSort = (SortColumn[])list.ToArray(typeof(SortColumn));
				}else{
					defaultSort = config.Sort;
				}

				string resultExt = null;


				// This check comes after defaultSort is set, so a failed call still leaves the
				// session's sort updated.
				if(data == null){
					throw new ApplicationException("The report has no data");
				}

				byte[] result = Process(data,out resultExt, forInline, forceXml);

				if(result == null){
					throw new ApplicationException("Unable to process data, returned null");
				}

				filename = System.IO.Path.ChangeExtension(filename,resultExt);

				using(System.IO.FileStream fs = System.IO.File.Create(filename)){
					if(fs == null){
						throw new ApplicationException("Unable to create stream for " + filename);
					}
					fs.Write(result,0,result.Length);
					fs.Close();
				}
				return result;
				

			}

			/// <summary>
			/// Writes to the configured output path, whose extension SaveToFile may change, then
			/// returns the file's bytes as read back from disk.
			/// </summary>
			public byte[] ExecuteExport(IDataSourceSequence data, out string filename)
			{
				string fn = config.FileOutput;
				SaveToFile(data,ref fn,false,false);

				filename = fn;
				return System.IO.File.ReadAllBytes(fn);
			}

			/// <summary>
			/// Timer callback for ExecuteReport; delete errors are swallowed because the file may
			/// already be gone or in use.
			/// </summary>
			private void RemoveTempFile(object sender, EventArgs args){
				try{
					System.IO.File.Delete(tempFile);
				}catch{}
			}

			/// <summary>
			/// If the browser cannot be started, the URL is copied to the clipboard and shown in a
			/// warning box instead.
			/// </summary>
			private void LaunchWeb(string url){
				try{
					System.Diagnostics.Process.Start(url);
				}catch{
					Clipboard.SetDataObject(url,true);
					MessageBox.Show(owner.host.GetMainWindow(),"The application was unable to launch the web browser.\r\nPlease visit the following web site:\r\n" + url + "\r\n\r\nThe URL has been placed on the clipboard. You can now paste the URL into your browser to continue.", "Browse", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				}
			}

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline){ return this.ExecuteReport(data,out filename,forInline,false); }
			/// <summary>
			/// Output goes to a host temp file that the host timer deletes later. Because tempFile
			/// is passed by reference, the timer deletes the file under its final extension, not
			/// the raw temp name.
			/// </summary>
			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml)
			{
				owner.host.SetUpTimer(180,new EventHandler(RemoveTempFile));
				tempFile = owner.host.GetTempFileName();
				filename = tempFile;
				byte[] result = SaveToFile(data,ref tempFile, forInline, forceXml);
				filename = tempFile;
				return result;
			}

			public void ExecuteSync()
			{}
		}

		/// <summary>
		/// One title per template, in ReportFiles order.
		/// </summary>
		public string[] OutputFiles{
			get{
				System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>();
				foreach(ReportFileDef def in ReportFiles){
					files.Add(Radeo.Utilities.Utility.ToString(def.Title));
				}
				return files.ToArray();
			}
		}

		/// <summary>
		/// Throws InvalidCastException if the resolved object is not a ComplexType; a null
		/// resolution is returned as null.
		/// </summary>
		public ZenriNex.Schema.ComplexType GetCType(){
			ComplexType ctype = (ComplexType)host.Resolve(Schema);
			return ctype;
		}

		/// <summary>
		/// One type per FilterSchema entry, in the same order; unresolved names add null entries.
		/// </summary>
		public ComplexType[] GetFilterableCTypes(){
			List<ComplexType> result = new List<ComplexType>();
			foreach(FilterSchemaItem item in FilterSchema){
				ComplexType t = (ComplexType)host.Resolve(item.Schema);
				result.Add(t);
			}
			return result.ToArray();
		}

		/// <summary>
		/// The template file paths the report needs at run time.
		/// </summary>
		public string[] DependentModules {
			get{
				System.Collections.ArrayList result = new System.Collections.ArrayList();
				foreach(ReportFileDef report in ReportFiles){
					result.Add(report.ReportFile);
				}
				return (string[])result.ToArray(typeof(string));
			}
		}

		/// <summary>
		/// Declares export and report support only, with deep export and no import, merge or sync;
		/// the CType and filterable types are resolved on each call.
		/// </summary>
		public void GetSettings(out bool supportsImport, out bool supportsExport, out bool supportsMerge, out bool supportsReport, out bool importExportConfigSame, out bool deepImportExport, out bool supportsSync, out bool editInput, out ComplexType ctype, out ComplexType[] filterableTypes){
			editInput = EditInput;
			supportsImport = false;
			supportsExport = true;
			supportsMerge = false;
			importExportConfigSame = false;
			supportsReport = true;
			deepImportExport = true;
			supportsSync = false;
			ctype = GetCType();
			filterableTypes = GetFilterableCTypes();
		}

		/// <summary>
		/// The adapter argument is not consulted, and each call returns a new session bound to this
		/// control.
		/// </summary>
		public IExternalDataAdapterSession NewSession(string adapter,ImportExportType importExport){
			return new Session(this,importExport);
		}

		public IExternalDataAdapterUISession NewUISession(string adapter, ImportExportType importExport){
			return new SessionUI(this,importExport);
		}

		private System.ComponentModel.Container components = null;

		public ReportsCtl()
		{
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
			// 
			// ReportsCtl
			// 
			this.Name = "ReportsCtl";
			this.Size = new System.Drawing.Size(402, 299);

		}
		#endregion

		#region ICeliumClient Members

		/// <summary>
		/// Supplies the host; every member that resolves names or uses temp files depends on this
		/// call.
		/// </summary>
		public void OnLoadComplete(IQueryEngineHost ws)
		{
			this.host = ws;
		}

		#endregion

		internal IQueryEngineHost host;

		/// <summary>
		/// User-added templates; the UserSettings setter may replace it, even with null, which the
		/// plugin methods check for.
		/// </summary>
		internal ReportUserSettingsConfig userSettings = new ReportUserSettingsConfig();

		#region IHasDependentModules Members


		/// <summary>
		/// Appends each user template to ReportFiles again on every call; UndoChanges removes them.
		/// </summary>
		public void RedoChanges()
		{
			if(userSettings == null) return;
			foreach(ReportFileDef def in userSettings.UserReports){
				StartPlugin(def);
			}
		}

		#endregion

		/// <summary>
		/// Cancelling the dialog leaves the definition unchanged. Otherwise its title becomes the
		/// file name without extension, so "Sales.htm" gives "Sales".
		/// </summary>
		public void Configure(object cookie)
		{
			ReportFileDef addIn = (ReportFileDef)cookie;

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Open report template";
			dlg.Filter = "Html files (*.htm)|*.htm|All files (*.*)|*.*";

			if(dlg.ShowDialog() == DialogResult.OK){
				addIn.ReportFile = dlg.FileName;
				addIn.Title = Path.GetFileNameWithoutExtension(dlg.FileName);
			}
		}

		/// <summary>
		/// ArrayList.Remove drops the first equal entry for each user template and leaves every
		/// other template in place.
		/// </summary>
		public void UndoChanges()
		{
			System.Collections.ArrayList reports = new System.Collections.ArrayList((ICollection)this.ReportFiles);
			if(userSettings == null) return;
			foreach(ReportFileDef def in userSettings.UserReports){
				reports.Remove(def);
			}
			ReportFiles = (ReportFileDef[])reports.ToArray(typeof(ReportFileDef));
		}

		/// <summary>
		/// Removes the entry from the user settings only; ReportFiles keeps it until UndoChanges
		/// runs.
		/// </summary>
		public object Remove(object cookie)
		{
			System.Collections.ArrayList addins = new System.Collections.ArrayList((ICollection)userSettings.UserReports);
			ReportFileDef cookieDef = new ReportFileDef();
			addins.Remove(cookie);
			userSettings.UserReports = (ReportFileDef[])addins.ToArray(typeof(ReportFileDef));
			return cookie;
		}

		/// <summary>
		/// Throws InvalidCastException when the cookie is not a ReportFileDef.
		/// </summary>
		public void StartPlugin(object cookie)
		{
			System.Collections.ArrayList reports = new System.Collections.ArrayList((ICollection)this.ReportFiles);
			ReportFileDef cookieDef = (ReportFileDef) cookie;
			reports.Add(cookieDef);
			ReportFiles = (ReportFileDef[])reports.ToArray(typeof(ReportFileDef));
		}

		public object[] GetInstalledAddIns()
 		{
			if(userSettings != null){
				return userSettings.UserReports;
			}
			return new object[0];
		}

		public string GetTitle(object cookie)
		{
			ReportFileDef report =	(ReportFileDef)cookie;
			return Radeo.Utilities.Utility.ToString(report.Title);
		}

		#region ISupportsUserSettings Members

		/// <summary>
		/// For example, a UIName of "Sales" gives "Sales (User Reports)".
		/// </summary>
		public override string ToString()
		{
			if(UIName != null){
				return UIName + " (User Reports)";
			}
			return "";
		}

		/// <summary>
		/// Creates the settings if needed and appends a blank definition before showing the file
		/// dialog, so the entry stays in the list even when the dialog is cancelled.
		/// </summary>
		public object AddNew()
		{
			if(userSettings == null){
				userSettings = new ReportUserSettingsConfig();
			}
			System.Collections.ArrayList reports = new System.Collections.ArrayList((ICollection)userSettings.UserReports);
			ReportFileDef cookieDef = new ReportFileDef();
			reports.Add(cookieDef);
			userSettings.UserReports = (ReportFileDef[])reports.ToArray(typeof(ReportFileDef));
			Configure(cookieDef);
			return cookieDef;
		}

		/// <summary>
		/// The setter throws InvalidCastException for any non-null value that is not a
		/// ReportUserSettingsConfig.
		/// </summary>
		[PropertyNonSerialized]
		public object UserSettings
		{
			get{
				return userSettings;
			}
			set{
				userSettings = (ReportUserSettingsConfig)value;
			}
		}

		public System.Type UserSettingsType
		{
			get{
				return typeof(ReportUserSettingsConfig);
			}
		}

		#endregion
	}

}
