/*
 * Provides pluggable file converters and report configuration types. WebServiceFileConverter reads
 * a file, Base64-encodes and URL-encodes it, and posts it to host:port/POST.aspx. It decodes the
 * reply the same way into a temp file that carries the output extension, and a per-user settings
 * instance replaces the host and port when its Override flag is set. The two PDF converters pass
 * the file to HtmlReportsEngine.ConvertWordToPdf through the host's GUI-thread callback.
 * ReportFileDef describes a user report, and ReportConfig.GetFilters groups its configured filters
 * and an owner control's default filters by complex type.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using Microsoft.Win32;
using static ZenriNex.Schema;
using ZenriNex;

namespace ObleRen
{
	/// <summary>
	/// This class allows CELIUM to call an external conversion program as if it were an internal file conversion class.
	/// </summary>
	[Serializable]
	public class WebServiceFileConverter : Workspace.ProjectConfig.FileConverterBase, ISupportsUserSettings
	{
		public int PortNumber = 80;
		public bool Override = false;
		public string HostName;

		public string PostDataField = "DATA"; //points to the name of the POST data field used to transfer the data

		public string InputExtension;
		public string OutputExtension;

		public override string InputType { get  { return InputExtension; } }
		public override string OutputType { get  { return OutputExtension; } }

		#region IFileConverter Members

		/// <summary>
		/// A second instance of this class holding per-user values, created lazily by the
		/// UserSettings getter; Convert reads only its Override, HostName and PortNumber.
		/// </summary>
		WebServiceFileConverter userSettings = null;

		public override string Convert( ZenriNex.IQueryEngineHost host, string fileData )
		{
			// fileData is a path, not file contents; it is read before the try block, so a missing
			// file throws without the host and port wrapper message.
			byte[] fileBytes = File.ReadAllBytes( fileData );

			string hostName = HostName;
			int portNumber = PortNumber;

			try
			{
				if ( userSettings != null && userSettings.Override )
				{
					hostName = userSettings.HostName;
					portNumber = userSettings.PortNumber;
				}

				if ( !hostName.Contains( "http" ) )
				{
					hostName = "http://" + hostName.Trim( '/' );
				}

				System.Net.WebRequest webrequest = System.Net.WebRequest.Create( hostName.Trim( '/' ) + ":" + portNumber + "/POST.aspx" );

				webrequest.Method = "POST";
				webrequest.ContentType = "plain/text";

				// URL-encoding the Base64 text keeps '+', '/' and '=' intact in the body
				// "LEN=<encoded length>\r\nDATA=<encoded text>\r\n".
				string fileString = HttpUtility.UrlEncode( System.Convert.ToBase64String( fileBytes, 0, fileBytes.Length ) );

				string post_data = "LEN=" + fileString.Length + "\r\n" + "DATA=" + fileString + "\r\n";
				// After encoding every body character is ASCII, so this code page 1252 byte count
				// matches the bytes the StreamWriter sends.
				webrequest.ContentLength = Encoding.GetEncoding( 1252 ).GetByteCount( post_data );

				webrequest.Timeout = 180000; //3 minute timeout for conversion service to response

				StreamWriter requestWriter = new StreamWriter( webrequest.GetRequestStream() );
				requestWriter.Write( post_data );
				requestWriter.Close();

				System.Net.WebResponse webresponse = webrequest.GetResponse();

				StreamReader responseReader = new StreamReader( webresponse.GetResponseStream(), Encoding.GetEncoding( 1252 ) );

				string result = responseReader.ReadToEnd();

				responseReader.Close();

				// The service reports failure as a body starting with "ERROR:"; that text is
				// thrown here and wrapped again by the catch below.
				if ( result.StartsWith( "ERROR:" ) )
				{
					throw new ApplicationException( result );
				}

				// A temp name is taken from the host, the file it created is deleted, and the name
				// is reused with the output extension, e.g. "x.tmp" becomes "x.pdf" when
				// OutputExtension is "pdf".
				string temp = host.GetTempFileName(); string temp2 = temp; File.Delete( temp2 ); temp = Path.ChangeExtension( temp, "." + OutputExtension );

				// The reply must use the request's encoding: URL-decode first, then Base64-decode
				// into the output bytes.
				result = HttpUtility.UrlDecode( result );

				File.WriteAllBytes( temp, System.Convert.FromBase64String( result ) );

				return temp;
			}
			catch ( Exception ex )
			{
				// Every failure inside the try, including service errors and decode errors, ends
				// up here and reports the host and port actually used after any override or added
				// scheme.
				throw new ApplicationException( "Unable to convert file format because of an error reported by the conversion web service (" + hostName + ":" + portNumber + "): " + ex.Message, ex );
			}
		}

		#endregion

		#region ISupportsUserSettings Members

		object ISupportsUserSettings.UserSettings
		{
			get
			{
				// The first read creates a blank instance, so a settings editor always gets an
				// object; the setter's cast throws for any other type.
				if ( userSettings == null ) userSettings = new WebServiceFileConverter();
				return userSettings;
			}
			set
			{
				userSettings = (WebServiceFileConverter) value;
			}
		}
		Type ISupportsUserSettings.UserSettingsType
		{
			get { return typeof( WebServiceFileConverter ); }
		}

		#endregion
	}

	/// <summary>
	/// This class allows CELIUM to use a .doc to .pdf or other file conversion service from 
	/// within the GUI as if it was an internal file conversion class.
	/// </summary>
	[Serializable]
	public class DocToPDFConverter : Workspace.ProjectConfig.FileConverterBase
	{
		public override string InputType
		{
			get { return "docx"; }
		}

		public override string OutputType
		{
			get { return "pdf"; }
		}

		public override string Convert( ZenriNex.IQueryEngineHost host, string file )
		{
			HtmlReportsEngine reports = new HtmlReportsEngine();

			// The engine method is invoked by name on the GUI thread, and the returned object is
			// taken as the output file path.
			string outFile = (string)host.CallbackOnGuiThread( reports, "ConvertWordToPdf", new object[] { file } );

			return outFile;
		}
	}

	/// <summary>
	/// This class allows CELIUM to use an .htm to .pdf file conversion service from 
	/// within the GUI as if it was an internal file conversion class.
	/// </summary>
	[Serializable]
	public class HtmlToPDFConverter : Workspace.ProjectConfig.FileConverterBase
	{
		public override string InputType
		{
			get { return "htm"; }
		}

		public override string OutputType
		{
			get { return "pdf"; }
		}

		public override string Convert( ZenriNex.IQueryEngineHost host, string file )
		{
			HtmlReportsEngine reports = new HtmlReportsEngine();

			// This calls the same engine method as the .docx converter; the two classes differ
			// only in InputType.
			string outFile = (string)host.CallbackOnGuiThread( reports, "ConvertWordToPdf", new object[] { file } );

			return outFile;
		}
	}


	[Serializable]
	public class ReportFileDef
	{
		public object Title;
		[EditorMethod( "SelectReportFile", "" )]
		public string ReportFile;
		public string Description;
		[System.ComponentModel.DefaultValue(ReportType.HTML)]
		public ReportType Type = ReportType.HTML;

		public override string ToString()
		{
			if ( Title != null ) return Radeo.Utilities.Utility.ToString( Title );
			return "(null)";
		}

		public string SelectReportFile( string tag )
		{
			System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();
			d.Title = "Select report file...";
			d.Filter = "HTML Files (*.htm)|*.htm|All files (*.*)|*.*";
			// Cancelling the dialog returns the current ReportFile, so the value stays unchanged.
			if ( d.ShowDialog() == System.Windows.Forms.DialogResult.OK ) return d.FileName;
			return this.ReportFile;
		}

		public enum ReportType
		{
			HTML = 0,
			Text = 1,
			Word12 = 2,
			CSV = 3,
			/// <summary>
			/// HTMLTemplate and csharp share the values of HTML (0) and Text (1), so comparisons
			/// cannot tell them apart.
			/// </summary>
			HTMLTemplate = HTML,
			csharp = Text
		}
	}

	[Serializable]
	public class ReportUserSettingsConfig
	{
		/// <summary>
		/// Starts as an empty array rather than null, so a fresh instance can be enumerated
		/// directly.
		/// </summary>
		public ReportFileDef[] UserReports = new ReportFileDef[ 0 ];
	}

	[Serializable]
	public class ReportConfig
	{
		public string Location;
		public ZenriNex.FilterDef[] Filter;
		public ZenriNex.SortColumn[] Sort;
		public string FileOutput;
		public string ReportName;

		#region Methods
		/// <summary>
		/// Builds one filter list per complex type: configured Filter entries come first, falling
		/// back to defaultType when they name no type, then the owner's DefaultFilters follow with
		/// their type names resolved through owner.host.
		/// </summary>
		internal System.Collections.Generic.Dictionary<ComplexType, System.Collections.Generic.List<FilterDef>> GetFilters( 
		 	ComplexType defaultType, ReportsCtl owner )
		{
			System.Collections.Generic.Dictionary<ComplexType, System.Collections.Generic.List<FilterDef>> filters =
				new System.Collections.Generic.Dictionary<ComplexType,System.Collections.Generic.List<FilterDef>>();

			if ( this.Filter != null )
			{
				foreach ( FilterDef fl in this.Filter )
				{
					ComplexType reportType = null;
					if ( fl.CType == null )
					{
						reportType = defaultType;
					}
					else
					{
						reportType = fl.CType;
					}

					System.Collections.Generic.List<FilterDef> l = new System.Collections.Generic.List<FilterDef>();
					// Reusing the existing list makes several filters for one type accumulate in
					// input order.
					if ( filters.ContainsKey( reportType ) )
					{
						l = filters[ reportType ];
					}
					else
					{
						filters.Add( reportType, l );
					}

					l.Add( fl );
				}
			}

			//REPORT-SPECIFIC FILTERS
			if ( owner.DefaultFilters != null )
			{
				foreach ( ReportsCtl.ReportFilterItem fl in owner.DefaultFilters )
				{
					FilterDef filter = new FilterDef();
					filter.CType = (ComplexType)owner.host.Resolve( fl.CType );
					filter.Field = fl.Field;
					filter.Operator = fl.Operator;
					filter.Value = fl.Value;
					// NoFilterAllowTransfer blanks the operator. The two day options parse Value
					// as whole days relative to local now, e.g. "7" with NowMinusDays gives seven
					// days ago; a non-integer Value throws.
					if ( fl.SpecialValue == ReportsCtl.ReportFilterItem.SpecialValues.NoFilterAllowTransfer )
					{
						filter.Operator = "";
					}
					else if ( fl.SpecialValue == ReportsCtl.ReportFilterItem.SpecialValues.NowMinusDays )
					{
						filter.Value = DateTime.Now - TimeSpan.FromDays( int.Parse( fl.Value ) );
					}
					else if ( fl.SpecialValue == ReportsCtl.ReportFilterItem.SpecialValues.NowPlusDays )
					{
						filter.Value = DateTime.Now + TimeSpan.FromDays( int.Parse( fl.Value ) );
					}

					System.Collections.Generic.List<FilterDef> l = new System.Collections.Generic.List<FilterDef>();
					// An unresolved type name throws with the owner's name, unlike configured
					// filters, which fall back to defaultType.
					if ( filter.CType == null )
					{ 
						throw new ApplicationException( "Configuration error: A filter item in " + owner.Name + " contains an invalid or empty ctype reference" );
					}
					if ( filters.ContainsKey( filter.CType ) )
					{
						l = filters[ filter.CType ];
					}
					else
					{
						filters.Add( filter.CType, l );
					}

					l.Add( filter );
				}
			}

			return filters;
		}

		[Serializable]
		public class FilterList
		{
			public string CType;
			public FilterDef[] Filters;
		}
		#endregion

	}

}
