/*
 * Drives IIS through appcmd.exe to create and remove per-account application pools and
 * applications, and also copies folder trees, polls a site until it reports ready, and uploads
 * files over HTTP. RunIISCommand is the common path for every IIS change: callers pass a command
 * template with $Path$, $AccountName$, $AccountAlias$ and $AppName$ placeholders, and it fills
 * them in, runs appcmd and turns the exit code into success or failure. AddIISApplication and
 * RemoveAccount chain several such commands and throw on the steps they treat as required. All
 * logging goes through App.Host, so App must be set before any method that logs or runs commands.
 */
using System;
using System.Diagnostics;
using System.IO;
using BribeNia.DbFramework;
using System.Collections.Specialized;
using ObleRen.HttpPost;

namespace DbfCode
{
	public class IISControl
	{
		public AppObjects App;

        public int FreeTrialDays = 14;
		/// <summary>
		/// Wraps the value in double quotes. Quotes already inside the value are not escaped.
		/// </summary>
		private string Quotes(string str)
		{
			return "\"" + str + "\"";
		}

        string WelcomeEMail = "<html><body>Hello %USER%!," +
            "<p>Welcome to BribeNia Office Suite Online, where you can get to use WorkflowFirst, dbFramework and many other web applications!" +
            "<p>With your new account you'll get to create new applications or customize existing ones, and do all this from within your browser - from anywhere." +
            "<p>To view your new account page, click on <a href='%ACCTMGR%'>%ACCTMGR%</a>." +
            "<p>Your username is <b>%EMAIL%</b>, and your temporary password is <b>%PASSWORD%</b>. You can use the same login to access WorkflowFirst and any other application you install." +
            "<p>To make the most of your 14 day trial, consider looking through the user guide and forums on our<a href=\"http://support-site.example/support\">Support Site</a>. And, of course, if you have any questions please contact us <a href='mailto:support@office-suite.example'>directly</a>." +
            "<p>Happy Creating!" +
            "<p>- The BribeNia Team</body></html>";

		string baseUrl = "http://files-cdn.example/";
		public string MainSite = "MyWorkflowFirst";

        public void CopyFolder(string sourceFolder, string destFolder)
        {
            Log("Copying from " + sourceFolder + " to " + destFolder );
            InternalCopyFolder(sourceFolder, destFolder);

            Log("Done Copying.");
        }

		/// <summary>
		/// Copies depth-first, files before subfolders. A file that already exists at the
		/// destination is skipped, not overwritten. Only file copy errors are wrapped with the file
		/// name; errors from listing folders pass through unchanged.
		/// </summary>
		public void InternalCopyFolder(string sourceFolder, string destFolder)
		{
			if (!Directory.Exists(destFolder))
				Directory.CreateDirectory(destFolder);
			string[] files = Directory.GetFiles(sourceFolder);
			foreach (string file in files)
			{
				string name = Path.GetFileName(file);
				string dest = Path.Combine(destFolder, name);
				try
                {
                    if (!File.Exists(dest))
                    {
                        File.Copy(file, dest);
                        // Gives the copy the same last-write time as the source, so a later date
                        // comparison between the two sees them as equal.
                        File.SetLastWriteTime(dest, File.GetLastWriteTime(file));
                    }
				}
				catch (Exception ex)
				{
					throw new ApplicationException("Cannot copy file '" + file + "': " + ex.Message, ex);
				}
			}
			string[] folders = Directory.GetDirectories(sourceFolder);
			foreach (string folder in folders)
			{
				string name = Path.GetFileName(folder);
				string dest = Path.Combine(destFolder, name);
				InternalCopyFolder(folder, dest);
			}
		}

        /// <summary>
        /// Every message is traced under the "AccountMgr" category of the host.
        /// </summary>
        void Log(string message)
        {
            App.Host.DebugTrace("AccountMgr", message);
        }

        /// <summary>
        /// Deletes the account's root application first and then its pool, and throws if either
        /// fails. The result of deleting the _DBF pool is ignored, so an account without that pool
        /// still counts as removed.
        /// </summary>
        public void RemoveAccount()
		{
			string acctName = App.Host.AccountManager.AccountName;
			if (!RunIISCommand("delete app /app.name:\"" + MainSite + "/$AccountAlias$\"", null, null, null, acctName))
				throw new ApplicationException("Error removing the main account application");

			if (!RunIISCommand("delete apppool \"$AccountAlias$\"", null, null, "", acctName))
				throw new ApplicationException("Error removing the application pool");
			RunIISCommand("delete apppool \"$AccountAlias$\"_DBF", null, null, "", acctName);
		}

		void UploadFile(string url, string fieldName, string filename)
		{
			NameValueCollection collection = new NameValueCollection();
			// Sends the file as text/xml under fieldName, with no other form fields, and logs the
			// response text.
			string result = UploadHelper.Upload(url, new UploadFile[] { new UploadFile(filename, fieldName, "text/xml") }, collection);
			Log(result);
		}

		/// <summary>
		/// Returns null on any failure, including a refused connection or an error status, so
		/// callers only need a null check.
		/// </summary>
		string HttpGet(string url)
		{
			try
			{
				App.Host.DebugTrace("HttpGet", "Getting: " + url);
				System.Net.WebRequest req = System.Net.WebRequest.Create(url);
				using (System.Net.WebResponse resp = req.GetResponse())
				{
					string result = null;
					using (StreamReader stream = new StreamReader(resp.GetResponseStream()))
					{
						result = stream.ReadToEnd();
						App.Host.DebugTrace("HttpGet", "Result: " + result);
					}
					return result;
				}
			}
			catch (Exception ex)
			{
				App.Host.DebugTrace("HttpGet", "ERROR! " + ex.ToString());
				return null;
			}
		}

		/// <summary>
		/// Tries five times with a 2 second pause after each miss, which is about 10 seconds of
		/// waiting plus request time. A response counts as ready only if its body begins with "OK".
		/// The pause also follows the last miss, before the method throws.
		/// </summary>
		void WaitForWebSiteReady(string url)
		{
			for (int x = 0; x < 5; x++)
			{
				string result = HttpGet(url + "/systemcheck.aspx");
				if(result != null && result.StartsWith("OK"))
					return;
				System.Threading.Thread.Sleep(2000);
			}
			throw new ApplicationException("The installed application did not respond. Please check with your administrator.");		

		}

		static string GetAccountName(string acctID)
		{
			// For example, "5" becomes "Account5".
			string acctName = "Account" + acctID;
			return acctName;
		}

		/// <summary>
		/// The presence of this flag file selects the second hosting layout, where apps are added
		/// under a site named after the account alias instead of under MainSite.
		/// </summary>
		bool IsWFFHosting2()
		{
			if (File.Exists(@"c:\hosting\iswffdotnet.flag"))
				return true;
			return false;
		}

		public void AddIISApplication(string appName, string accountName, string accountAlias)
		{
			try
			{
				// Goes two folders above the host's app path. For example, c:\sites\Account5\wff
				// becomes c:\sites.
				string path = Path.GetFullPath(Path.Combine(App.Host.GetAppPath(), @"..\.."));
				Log("Path: " + path);
				Log("Setting up account...");

				string origAppName = appName;

				// The IIS path uses the cleaned name, but the physical folder below uses
				// origAppName with only its quotes removed.
				appName = MakeIdent(appName);

				//Set up the main IIS application
				if (!IsWFFHosting2())
				{
					RunIISCommand(@"add apppool /name:$AccountAlias$ /managedPipelineMode:Classic /enable32BitAppOnWin64:true", appName, accountName, path, accountAlias);
					RunIISCommand(@"add apppool /name:$AccountAlias$_DBF /managedPipelineMode:Classic /enable32BitAppOnWin64:true", appName, accountName, path, accountAlias);

					RunIISCommand(@"add site /name:" + MainSite + @" /bindings:http/*:80: /physicalPath:""$Path$""", appName, accountName, path, accountAlias);
					RunIISCommand(@"add app /site.name:" + MainSite + @" /path:/$AccountAlias$ /app.name:""" + MainSite + @"/$AccountAlias$"" /physicalPath:""$Path$\$AccountName$""", appName, accountName, path, accountAlias);
					RunIISCommand(@"set app """ + MainSite + @"/$AccountAlias$"" /applicationPool:$AccountAlias$", appName, accountName, path, accountAlias);

				}
				Log("Setting up app...");
				if (!IsWFFHosting2())
				{
					// The Replace binds only to the last string literal, which is the one holding
					// $OrigAppName$. It runs before RunIISCommand does its own substitutions.
					if (!RunIISCommand(@"add app /site.name:" + MainSite + @" /path:/$AccountAlias$/$AppName$ /app.name:""" + MainSite + @"/$AccountAlias$/$AppName$"" /physicalPath:""$Path$\$OrigAppName$""".Replace("$OrigAppName$", (origAppName ?? "").Replace("\"", "")), appName, accountName, path, accountAlias))
						throw new ApplicationException("Error adding the application");

					bool hasDbf = false;
					// The check runs on the cleaned name. For example, "dbFramework" stays
					// unchanged, its upper-case form is DBFRAMEWORK, and the app is put in the
					// alias_DBF pool.
					if (appName.ToUpper() == "WFFHOSTED" || appName.ToUpper() == "DBFRAMEWORK")
						hasDbf = true;

					if (!RunIISCommand(@"set app """ + MainSite + @"/$AccountAlias$/$AppName$"" /applicationPool:$AccountAlias$" + (hasDbf ? "_DBF" : ""), appName, accountName, path, accountAlias))
						throw new ApplicationException("Error setting the application pool for this application");

				}
				else
				{
					if (!RunIISCommand(@"add app /site.name:$AccountAlias$ /path:/$AppName$ /app.name:""$AppName$"" /physicalPath:""$Path$\$OrigAppName$""".Replace("$OrigAppName$", (origAppName ?? "").Replace("\"", "")), appName, accountName, path, accountAlias))
						throw new ApplicationException("Error adding the application");

					if (!RunIISCommand(@"set app ""$AccountName$/$AppName$"" /applicationPool:$AccountName$_WFF", appName, accountName, path, accountAlias))
						throw new ApplicationException("Error setting the application pool for this application");
				}
			}
			catch (Exception ex)
			{
				// This also wraps the ApplicationExceptions thrown above, so their messages arrive
				// with this prefix added.
				throw new ApplicationException("Error configuring IIS for the new application: " + ex.Message, ex);
			}
		}

		bool DiffFileDates(string file1, string file2)
		{
			if (System.IO.File.GetLastWriteTime(file1) != System.IO.File.GetLastWriteTime(file2))
				return true;
			return false;
		}
		/// <summary>
		/// For example, "My App.v2" becomes "My_Appv2". Null gives an empty string, which lets
		/// callers pass a null appName.
		/// </summary>
		internal static string MakeIdent(string str)
		{
			if (str == null)
				return "";
			return str.Replace(" ", "_").Replace(".", "").Replace("'", "").Replace(":", "_").Replace("/", "_").Replace("\\", "_");
		}


		bool RunIISCommand(string cmd, string appName, string accountName, string path, string accountAlias)
		{
			// Double quotes are removed from each value so it cannot close the quoted arguments in
			// the template. For example, alias Acme turns delete apppool "$AccountAlias$" into
			// delete apppool "Acme".
			cmd = cmd.Replace("$Path$", (path ?? "").Replace("\"", ""));
			cmd = cmd.Replace("$AccountName$", (accountName ?? "").Replace("\"", ""));
			cmd = cmd.Replace("$AccountAlias$", (accountAlias ?? "").Replace("\"", ""));
			appName = MakeIdent(appName);
			cmd = cmd.Replace("$AppName$", appName.Replace("\"", ""));

			Log("Running " + cmd);
			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Path.Combine(Environment.SystemDirectory, "inetsrv"), "appcmd.exe"), cmd);
			info.CreateNoWindow = true;
			info.WindowStyle = ProcessWindowStyle.Hidden;
			info.UseShellExecute = false;
			Process proc = Process.Start(info);
			// A run longer than 10 seconds throws instead of returning false, so callers that
			// ignore the result still stop here.
			if (!proc.WaitForExit(10000))
			{
				Log("ERROR RUNNING. Timed out.");
				throw new ApplicationException("The IIS operation took too long to execute (" + cmd + ")");
			}
			Log("Finished Running " + proc.ExitCode.ToString());

			if (proc.ExitCode == 183)
				return true; //alreadyy exists.
			return proc.ExitCode == 0;
		}
	}
}
