/*
 * Checks a web server for a newer build of the running application and installs it from a zip
 * archive. Start queues CheckForUpdates as a background operation, which builds the URL. CheckFile
 * sends a HEAD request and compares the Last-Modified header with the stored date. It then parses
 * the XML description into an UpdateConfig, compares versions and asks the user on the GUI thread.
 * On acceptance DownloadFile saves the archive next to the entry assembly, and InstallUpdate
 * unpacks it over the application folder on the GUI thread, backing up replaced assemblies so a
 * failure can be rolled back. The resulting date goes back through the named finished method.
 */
namespace ObleRen {
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Data;
	using System.Collections;
	using System.Windows.Forms;
	using System.Reflection;
    using System.Text;
    using ObleRen.Zip;
    using System.Net;
    using ZenriNex;

    using AppSharp.XAML;

    using Radeo.Utilities;

	public class Updater
    {
        IQueryEngineHost host;
        Workspace.ProjectConfig config;
        /// <summary>
        /// When set with HotFixID, the check skips the enable flag, the date comparison and the
        /// version comparison, and downloads HotFixRoot + HotFixID + ".zip" directly without
        /// asking.
        /// </summary>
        public bool IsHotFix;
        public string HotFixID;
        public string HotFixRoot = "http://www.vendor.example/hotfix/";

        /// <summary>
        /// Control on which the method named by finishedMethod is invoked, with the new last-update
        /// date, once CheckForUpdates completes without error.
        /// </summary>
        private Control finishedMethodTarget;
        private string finishedMethod;

        Workspace.UserOptionsConfig.ProxySettings proxySettings;
        private bool proxyDetect = true;

        QueuedItem runningItem;
        string tempFile = "temp.zip";

        /// <summary>
        /// Raw Last-Modified header text of the update description last handled; an unchanged
        /// header lets CheckFile return early without fetching the description.
        /// </summary>
        private string lastUpdateDate;
        public string LastUpdateDate {
            get {
                return lastUpdateDate;
            }
        }
        private bool allowBeta = true;

        /// <summary>
        /// host is expected to be a Workspace, since its ProjConfig is read at once; proxyDetect
        /// and proxySettings go to every web request this instance opens.
        /// </summary>
        public Updater(IQueryEngineHost host, bool allowBeta, Control finishedMethodTarget, string finishedMethod, string lastUpdateDate, bool proxyDetect, Workspace.UserOptionsConfig.ProxySettings proxySettings) {
            this.proxyDetect = proxyDetect;
            this.host = host;
            this.proxySettings = proxySettings;
            this.lastUpdateDate = lastUpdateDate;
            this.allowBeta = allowBeta;
            Workspace ws = host as Workspace;
            this.config = ws.ProjConfig;                        
            this.finishedMethodTarget = finishedMethodTarget;
            this.finishedMethod = finishedMethod;
        }

        public void Start() {
            // The queued operation calls CheckForUpdates by name on this object, so renaming that
            // method breaks the check.
            runningItem = host.QueueOperation(OperationType.BackgroundData, "Checking for Updates", this, "CheckForUpdates");
            runningItem.Start();
        }

        /// <summary>
        /// Status and Failed report through runningItem, which only Start sets; when the check runs
        /// without Start both do nothing.
        /// </summary>
        void Status(string text, int perc) {
            if (runningItem != null) {
                runningItem.Status(text, perc);
            }
        }

        void Failed(string text) {
            if (runningItem != null) {
                runningItem.FireFailed(new ApplicationException(text));
            }
        }

        /// <summary>
        /// Reads the whole response into memory, sized by the Content-Length header, then writes it
        /// to temp.zip in the application folder, replacing any earlier copy, and returns that
        /// path.
        /// </summary>
        public string DownloadFile(string url, int fileSize) {
            WebRequest request = Radeo.Utilities.Proxy.OpenWeb(url, this.proxyDetect, this.proxySettings);
            WebResponse resp = request.GetResponse();
            int fileSizeTotal = (int)resp.ContentLength;
            BinaryReader stream = new BinaryReader(resp.GetResponseStream());
            int originalSize = fileSizeTotal;
            byte[] totalBuffer = new byte[fileSizeTotal];

            int doneSoFar = 0;
            // The chunk size shrinks to the remaining byte count near the end, so the last
            // ReadBytes asks for exactly what is left and the loop stops at zero.
            int read = 64000;
            
            while (fileSizeTotal > 0) {
                byte[] byteBuffer = stream.ReadBytes(read);
                Array.Copy(byteBuffer, 0, totalBuffer, doneSoFar, Math.Min(byteBuffer.Length, read));
                doneSoFar += byteBuffer.Length;
                fileSizeTotal -= byteBuffer.Length;
                if (fileSizeTotal < read) {
                    read = fileSizeTotal;
                }

                // Maps download progress into the upper half of the bar, 50 to 100, after the 10
                // to 50 used while checking; e.g. 32000 of 64000 bytes gives 50 + 0.5 * 100 / 2 =
                // 75.
                Status("Downloading ", 50 + (int)((double)doneSoFar / (double)originalSize * 100 / 2));
            }

            Status("Finished Downloading ", 100);
            
            string codebase = GetCodeBase();
            string file = Path.Combine(codebase, tempFile);
            FileStream freply = new FileStream(file, FileMode.Create);
            freply.Write(totalBuffer, 0, originalSize);
            freply.Close();
            return file;
        }

        internal static string GetCodeBase() {
            return GetCodeBase(false);
        }

        internal static string GetCodeBase(bool withFile) {
            // Assembly.CodeBase is a file URI string; with withFile false only its folder part is
            // kept.
            string codebase = withFile ? Assembly.GetEntryAssembly().CodeBase : Path.GetDirectoryName(Assembly.GetEntryAssembly().CodeBase);
            // When the string begins with the file:\ prefix that prefix is cut, leaving a plain
            // local path; any other form is returned unchanged.
            if (codebase.StartsWith("file:\\")) {
                codebase = codebase.Substring("file:\\".Length);
            }
            return codebase;
        }

        void Log(string message) {
            host.DebugTrace("Updater", message);
        }

        /// <summary>
        /// Runs on the GUI thread after DownloadFile; whether the install succeeds or throws, the
        /// zip is closed and deletion of the downloaded file is attempted.
        /// </summary>
        public void InstallUpdate(string file) {
            Log("Starting upgrade");
            Status("Upgrading...", 100);
            string codebase = GetCodeBase();
            Log("Codebase is: " + codebase);
            Log("Opening zip file: " + file);
            
            ZipReader zip = new ZipReader(file);
            byte[] buff = new byte[64000];
            int size;
            int num = 0;
            
            int numTotal = zip.Entries.Count;
            // Maps each original path to its .old copy; the catch block below uses it to put the
            // originals back.
            Hashtable backupFiles = new Hashtable();
            try
            {
                while (zip.MoveNext()) {
                    num++;
                    ZipEntry entry = zip.Current;
                    if (entry.IsDirectory) {
                        // Rejects entries whose name resolves outside the application folder, such
                        // as ones with ..\ segments, and aborts the install before the entry is
                        // written.
                        if (!IsInsideFolder(codebase, Path.Combine(codebase, entry.Name))) {
                            throw new ApplicationException("The update package contains an invalid entry: '" + entry.Name + "'. The update failed.");
                        }
                        if (!Directory.Exists(entry.Name))
                            Directory.CreateDirectory(entry.Name);
                    }
                    else {
                        string realName = Path.Combine(codebase, entry.Name);
                        if (!IsInsideFolder(codebase, realName)) {
                            throw new ApplicationException("The update package contains an invalid entry: '" + entry.Name + "'. The update failed.");
                        }
                        string directory = Path.GetDirectoryName(realName);
                        if (!Directory.Exists(directory)) {
                            Directory.CreateDirectory(directory);
                        }


                        Log("Unzipping: " + realName);
                        DateTime lastModified = DateTime.MinValue;
                        if (File.Exists(realName)) {
                            // Only existing .dll and .exe files are moved aside; other existing
                            // files are simply overwritten below.
                            if (entry.Name.ToUpper().EndsWith(".DLL") || entry.Name.ToUpper().EndsWith(".EXE")) {
                                // Need to perform a rename for assemblies, back up the files
                                // that we're doing to modify
                                Log("Exists already, rename to .old");

                                // Cache file's last mod state
                                lastModified = File.GetLastWriteTime(realName);

                                // Kill old / new
                                string oldfile = realName + ".old";

                                // A .old left from an earlier update is removed first, because
                                // File.Move fails when the target exists; if it cannot be removed
                                // the install aborts and rolls back.
                                if (File.Exists(oldfile)) {
                                    // Try to unlock if originally a backup file
                                    try {
                                        Log("Clearing attributes on old .old file");
                                        File.SetAttributes(oldfile, FileAttributes.Normal);
                                        Log("Trying to delete old .old file");
                                        File.Delete(oldfile);
                                    }
                                    catch (Exception e) {
                                        Log("DELETE FAILED: " + e.Message);
                                        throw new ApplicationException("The file '" + realName + "' has an old version that is currently locked. This is an internal error. The update failed.", e);
                                    }
                                }
                                Log("Moving existing file into .old");
                                try
                                {
                                    // Once moved, the new file is written under the original name;
                                    // if the move fails the error is only logged and the write is
                                    // tried in place.
                                    File.Move(realName, realName + ".old");
                                    backupFiles.Add(realName, realName + ".old");
                                }
                                catch (Exception e)
                                {
                                    Log("Could not rename " + realName + " to " + realName + ".old: " + e.Message);
                                }
                            }
                        }
                            Log("Writing stream to " + realName);
                            // Create the file
                        try
                        {
                            FileStream reply;

                            // Unset the "read-only" attribute before trying to delete.
                            try {
                                // Clears read-only so File.Open can overwrite; for a file that
                                // does not exist yet this throws and the error is ignored.
                                File.SetAttributes(realName, FileAttributes.Archive);
                            } catch (Exception) { }

                            reply = File.Open(realName, FileMode.Create);
                            // Copies the current entry's data in 64000-byte blocks until Read
                            // returns 0.
                            while ((size = zip.Read(buff, 0, buff.Length)) > 0) {
                                reply.Write(buff, 0, size);
                            }
                            reply.Flush();
                            reply.Close();
                        }
                        catch (Exception e)
                        {
                            // A failed write is logged and the loop moves on to the next entry, so
                            // it does not trigger a rollback.
                            Log("Error writing to " + realName + ": " + e.Message);
                        }
                        Log("Finished with " + realName);
                    }
                }
            }
            catch (Exception e)
            {
                // Try and roll back
                Log("Problem - trying to roll back upgrade changes");
                string rollbackProblem = "";
                try
                {
                    // Each replaced file is deleted and its .old copy moved back; the first
                    // failure ends the loop, leaving the rest unrestored, and its text is appended
                    // to the message shown to the user.
                    foreach (DictionaryEntry kvp in backupFiles)
                    {
                        Log("Moving " + kvp.Value.ToString() + " to " + kvp.Key.ToString());
                        File.Delete(kvp.Key.ToString());
                        File.Move(kvp.Value.ToString(), kvp.Key.ToString());
                    }
                }
                catch (Exception ex)
                {
                    Log("Rollback failed: " + ex.Message);
                    rollbackProblem = " - also could not roll back update. The application may no longer function, you may have to re-install. (" + ex.GetType().Name + " - " + ex.Message + ")";
                }
                
                Log("Upgrade failed:" + e.Message);
                MessageBox.Show(host.GetMainWindow(), "The update could not be installed: " 
                    + e.Message + " (" + e.GetType().Name + ")" + rollbackProblem);
                // Rethrown after the message, so the caller sees the failure and the restart
                // prompt below is not reached.
                throw e;
            }
            finally
            {
                zip.Close();
                try {
                    // On failure, ignore (can clean it up later)
                    if (File.Exists(file)) {
                        // Deletion failures are ignored so they cannot mask the install result.
                        File.Delete(file);
                    }
                } catch {}
            }

            Log("Finished upgrading, waiting for restart");
            // The restart happens only when the user chooses OK, and the main window must be an
            // AppFrame.
            if (MessageBox.Show(host.GetMainWindow(), "The application has been upgraded. In order to see the upgrade, the application must be restarted. Restart application now?", "Restart", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                AppFrame frame = (AppFrame)host.GetMainWindow();
                frame.RestartApp();
            }

        }

        /// <summary>
        /// Compares full paths case-insensitively after giving the root a trailing separator; e.g.
        /// root C:\App becomes C:\App\, so C:\App\bin\x.dll passes while C:\AppOld\x.dll and
        /// C:\App\..\x.dll, which resolves to C:\x.dll, fail. An empty base means the current
        /// directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path) {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        public static string UpdateFileUrl(Workspace.ProjectConfig config) {
            // Builds the description URL as folder URL, "/", the configured file name and ".xml".
            return config.AutoUpdate.UpdatesFolderUrl + "/" + config.AutoUpdate.GetUpdateFileName(config) + ".xml";
        }

        public void CheckForUpdates() {
            try {
                // Hotfix checks run even when automatic updates are disabled for the project.
                if (!config.AutoUpdate.EnableAutoUpdates && !IsHotFix) {
                    MessageBox.Show(host.GetMainWindow(), "Automatic updates are not available for " + config.ShortName + ", sorry!",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                string url1 = IsHotFix ? HotFixRoot + HotFixID + ".zip" : UpdateFileUrl(config);
                // For a hotfix the maximum date string is passed in; the stored date becomes
                // whatever CheckFile returns.
                this.lastUpdateDate = CheckFile(IsHotFix ? DateTime.MaxValue.ToString() : lastUpdateDate, config.Version, url1);
                // Delivers the date to the named method on the target control; when CheckFile
                // throws, this is skipped and the error is reported instead.
                Radeo.Utilities.SafeInvokeHelper.Invoke(finishedMethodTarget, finishedMethod, lastUpdateDate);

            } catch (Exception e) {
                host.ReportError(this, "Check For Updates", "Error finding updates", "Unable to check for updates, the server could not be contacted.\r\n" + e.Message + "\r\n\r\nTo disable automatic updates, go to Tools/Options and, on the System tab, unselect the option for allowing updates.",
                    e.ToString(), true, null);
            }
        }

        /// <summary>
        /// Any failure, from the request to the cast, is swallowed and yields a new, empty
        /// UpdateConfig, so callers never see an exception from here.
        /// </summary>
        public static UpdateConfig DownloadChangesFile(Workspace.ProjectConfig config, string url, bool proxyDetect, Workspace.UserOptionsConfig.ProxySettings proxySettings) {
            try {
                WebRequest request = Radeo.Utilities.Proxy.OpenWeb(url, proxyDetect, proxySettings);
                WebResponse changeResp = request.GetResponse();
                StreamReader changeReader = new StreamReader(changeResp.GetResponseStream());
                string changeStream = changeReader.ReadToEnd();
                Compiler compiler = new Compiler();
                UpdateConfigHolder ch = new UpdateConfigHolder();
                object item = null;
                // The text is passed to the Compiler as ASCII bytes along with this class's module
                // and two namespace names, the class namespace and that namespace plus the class
                // name; the object it builds is cast to UpdateConfig.
                item = compiler.InstantiateFromStream(Encoding.ASCII.GetBytes(changeStream), new Module[] { typeof(Updater).Module }, ch, new string[] { typeof(Updater).Namespace, typeof(Updater).Namespace + "." + typeof(Updater).Name }).Object;
                UpdateConfig update = (UpdateConfig)item;
                return update;
            } catch {

                return new UpdateConfig();
            }
        }

        /// <summary>
        /// Returns the date the caller should store: the server's Last-Modified value when this
        /// file should not be offered again (unchanged file, filtered beta, or the user chose No),
        /// otherwise the lastUpdateDate passed in, as after Cancel or Yes.
        /// </summary>
        public string CheckFile(string lastUpdateDate, string currVer, string url) {
            Log("Checking updates (AB)");
            
            if (IsHotFix) {
                Status("Looking for hotfix", 10);
            } else {
                Status("Checking for Updates", 10);
            }
            Log("Opening " + url + " with proxy detect: " + proxyDetect);
            
            WebResponse resp = null;
            WebRequest headReq = null;
            try {
                headReq = Radeo.Utilities.Proxy.OpenWeb(url, this.proxyDetect, this.proxySettings);
                // A HEAD request fetches only headers, so Last-Modified can be compared without
                // downloading the description.
                headReq.Method = "HEAD";
                resp = headReq.GetResponse();

            } catch (Exception) {
                // Any connection error is replaced by a message chosen by the mode.
                if (IsHotFix) {
                    throw new ApplicationException("Unable to find a hotfix under that name");
                } else {
                    throw new ApplicationException("Unable to connect to server");
                }

            }

            Log("Open successful");

            string fileDate = resp.Headers["Last-Modified"];
            // Matching dates mean the file has not changed since the last handled check, so
            // nothing more is fetched; hotfixes never take this path.
            if (lastUpdateDate == fileDate && !IsHotFix) {
                resp.Close();
                return fileDate;
            }
            resp.Close();
            
            Status("Parsing updates", 25);
            UpdateConfig newUp = new UpdateConfig();
            if (!IsHotFix) {
                try {
                    // Fetches the same URL again, this time with a normal request, to read the XML
                    // body.
                    newUp = DownloadChangesFile(config, url, this.proxyDetect, this.proxySettings);

                } catch (Exception e) {
                    Status("Parsing updates failed (" + e.Message + ")", 30);
                    if (MessageBox.Show(host.GetMainWindow(), "The update description file that was downloaded could not be parsed. However it is still "
                        + "recommended that you upgrade to the next version. Process with upgrade?",
                        "Upgrade Issue", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel) {
                        Failed("Parsing updates failed");
                        return lastUpdateDate;
                    }

                    // Set to default since we failed to download it
                    newUp = new UpdateConfig();
                    newUp.ChangeHistory = new UpdateConfig.VerChange[0];
                    newUp.IsBeta = false;
                    newUp.Summary="";
                    newUp.UpgradeFile = ((Workspace)host).ProjConfig.AutoUpdate.GetFullyQualifiedUpdateFileName(((Workspace)host).ProjConfig, "zip");
                    newUp.Version = "0.0.0.0";
                }
            }

            // Hotfixes skip the version comparison; the dialog is also skipped for them, so they
            // are always downloaded.
            if (IsHotFix || IsUpgrade(currVer, newUp.Version)) {
                Log("Update found: " + newUp.Version);
                if (!IsHotFix && !allowBeta && newUp.IsBeta) {
                    // Returning the server date records this beta as seen, so it is not offered
                    // again until the file changes.
                    return fileDate;
                }

                Status("Update is Ready", 50);
                DialogResult result = IsHotFix ?
                    DialogResult.Yes :
                    (DialogResult)SafeInvokeHelper.InvokeGUIThread((Control)((Workspace)host), true, "ShowUpdateDialog", newUp);
                if (result == DialogResult.Yes) {
                    Log("Downloading update");
                    Status("Downloading update", 50);
                    // A hotfix URL points at the zip itself; otherwise the zip URL comes from the
                    // description.
                    string tempFile = DownloadFile(IsHotFix ? url : newUp.ZipUrl, IsHotFix ? -1 : newUp.FileSize);
                    Log("Finished downloading update");
                    // Installation is handed to the GUI thread because it shows message boxes and
                    // may restart the application.
                    SafeInvokeHelper.InvokeOnGUIThread((Control)((Workspace)host), this, "InstallUpdate", tempFile);
                } else if (result == DialogResult.Cancel) {
                    return lastUpdateDate;
                } else {
                    return fileDate;

                }
            } else {
                Log("No updates found");

            }

            return lastUpdateDate;
        }

        private bool IsUpgrade(string currVer, string newVer) {
            Log("Versions: " + currVer + " : " + newVer);
            string[] currVerSplit = currVer.Split('.');
            string[] newVerSplit = newVer.Split('.');
            decimal currVerVal = ToVerNum(currVerSplit);
            decimal newVerVal = ToVerNum(newVerSplit);

            Log("Versions (dbl): " + currVerVal + " : " + newVerVal);
            return newVerVal > currVerVal;
        }

        /// <summary>
        /// Pads each dot-separated part to four digits and concatenates them before parsing; e.g.
        /// 1, 0, 6, 231 become "0001000000060231". A part that is not an integer counts as 0.
        /// </summary>
        private decimal ToVerNum(string[] currVerSplit) {
            string val = "";
            for (int i = 0; i < currVerSplit.Length; i++) {
                int valItem = 0;
                try {
                    valItem = int.Parse(currVerSplit[i]);
                } catch (Exception) {

                }
                val += valItem.ToString("0000");
            }
            decimal num = decimal.Parse(val);
            return num;
        }
    }


}
