/*
 * Holds the serializable user settings for the web view server: a keep-alive block and a listening
 * port that defaults to 80. ViewUtils records an installation path in the registry under both the
 * current-user and local-machine hives. The partial WebViewServer control declares its nested
 * enums and the FieldAndValue struct.
 */
using System;
using System.Xml;
using System.Net.Sockets;
using System.Web;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Resources;
using ZedGraph;
using ZenriNex;
using static ZenriNex.Schema;
using static Radeo.Utilities.Utility;
using AppSharp.XAML;
using AppSharp.TextProcessing;
using GenParser;
using System.Data.OleDb;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using calrora;

using ObleRen;

namespace WebViewServer
{
	[Serializable()]
	public class WebViewServerUserSettings
	{
		[Serializable()]
		public class KeepAliveConfig
		{
			public bool Enabled = false;
			public string Host;
			/// <summary>
			/// Defaults to 2; Enabled starts false.
			/// </summary>
			public int FreqMinutes = 2;
		}
		
		public KeepAliveConfig KeepAlive = new KeepAliveConfig();
		public int PortNumber = 80;
	}
	
	public class ViewUtils
	{
		private IQueryEngineHost Host;
		
		public ViewUtils(IQueryEngineHost host)
		{
			this.Host = host;
		}
		
		public void SetInstallationPath(string path)
		{
			// Writes the current-user value first, so if the local-machine write throws, the
			// current-user value is already stored.
			this.SetInstallationPath(path, true);
			this.SetInstallationPath(path, false);
		}
		
		public void SetInstallationPath(string path, bool userOnly)
		{
			string subKeyPath = "OfficeSuite"; // where to write
			
			Microsoft.Win32.RegistryKey rkey = userOnly ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
			Microsoft.Win32.RegistryKey key = null;
			
			try {
				// Opened writable so SetValue can succeed; if the key is absent, it is created
				// instead.
				key = rkey.OpenSubKey("SOFTWARE\\" + subKeyPath,true);  //open the existing key for writing
				if (key == null) {
					key = rkey.CreateSubKey("SOFTWARE\\" + subKeyPath);
				}
				
				key.SetValue("InstallationPath",path);
			} finally {
				if (key != null)
					key.Close();
			}
		}
	}
	
	public partial class WebViewServer : UserControl, IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		enum AdminToolTypes { DownloadAll, Download, Upload, RunScript, SetInstallationPath };

		public enum OutputFormat {Html, Xml, Tsv};
		
		enum FormMode { None, New, Edit, Find }
		
		struct FieldAndValue
		{
			public string Title;
			public string Field;
			public RowWithFormatting Value;
			public string Help;
			public bool DoesSpan;
			public string Id;
			public double ColSpan;
			public string Align;
		}
		
		enum Corner {NW, NE, SE, SW}
	}
}
