/*
 * Runs a Windows Forms panel that starts one dbfserver.exe process for each application folder
 * under an Apps directory, shows each one as an icon, and opens that app's local port in the
 * default browser when it is clicked. Initialize closes any leftover server processes and starts
 * every folder whose app.ini and logo can be read. It then picks a base URL for a task panel from
 * the started titles and watches for app.ini writes so that new folders get started too. Each list
 * item's Tag holds the server's port, process and folder, and the click, debug, delete and close
 * paths read these back. Publishing packs an app folder into a length-prefixed gzip container,
 * uploads it and updates a library XML; installing downloads such a container and unpacks it with
 * UnZipFiles, while the shared waiting field counts background writes until they finish.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using System.IO;
using Radeo.Utilities;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using ObleRen.HttpPost;
using System.Net;
using AppSharp.XAML;
using System.Reflection;
using GenParser;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO.Compression;

namespace ObleRen
{
    /// <summary>
    /// Panel hosted through the two host-facing interfaces. The host passes itself in through
    /// SetHost or OnLoadComplete, and only OnLoadComplete triggers Initialize. Close is called when
    /// the host shuts down.
    /// </summary>
    [Serializable]
    public class DbfAppMon : UserControl, ICeliumCloseNotification, ICeliumClient
    {
        /// <summary>
        /// Pixel edge of the square icons. Used both for the image list size and for the bitmaps
        /// that FitImageIntoImageList renders.
        /// </summary>
        private int imageSize = 48;

        /// <summary>
        /// Folder that holds dbfserver.exe. Set as a side effect of GetDbfPath, so GetDbfPath must
        /// run before any StartApplication call reads it.
        /// </summary>
        private string exePath;
        /// <summary>
        /// Path passed to each server as its first argument. It is set together with exePath by
        /// GetDbfPath.
        /// </summary>
        private string dbFPath;

        private ImageList imageList = new ImageList();

        /// <summary>
        /// Watches the Apps tree for app.ini writes so that folders added later are started without
        /// a restart.
        /// </summary>
        FileSystemWatcher watcher;
        /// <summary>
        /// Index the next logo will get in imageList. It is incremented once for every image added,
        /// so list items and images stay in step.
        /// </summary>
        int imageCount = 0;

        /// <summary>
        /// Host services used for tracing, temp files, object editing and resolving the task panel.
        /// It stays null until SetHost or OnLoadComplete is called.
        /// </summary>
        IQueryEngineHost host;

        /// <summary>
        /// Public edit targets that PublishApp assigns before calling host.EditObject with the
        /// matching member name, and reads back afterwards.
        /// </summary>
        [NonSerialized]
        public Library.App.Release Release;

        [NonSerialized]
        public Library.App App;

        [NonSerialized]
        public Library Library;

        /// <summary>
        /// Time of the last handled click on the list, used to ignore repeat clicks within one
        /// second.
        /// </summary>
        DateTime lastClick = DateTime.MinValue;

        Workspace.UserOptionsConfig.ProxySettings proxySettings;
        /// <summary>
        /// Base for the published logo, zip and library.xml URLs that PublishApp and LoadLibrary
        /// build by appending file names.
        /// </summary>
        string baseUrl = "http://cdn.applibrary.example/";
        /// <summary>
        /// Local copy of the library XML. PublishApp prefers it to a download and writes the
        /// updated library back to it.
        /// </summary>
        string libraryCacheFile = @"c:\tmpdev\library.xml";

        bool proxyDetect = true;

        /// <summary>
        /// Job and range that DownloadProgress maps raw progress into. They are set by
        /// DownloadBinaryFile just before each copy starts.
        /// </summary>
        QueuedItem downloadJob;
        long progressStart, progressEnd;

        /// <summary>
        /// Progress target for Status during library loading. It must be set before LoadLibrary
        /// runs, because LoadLibrary calls it unconditionally at the end.
        /// </summary>
        QueuedItem loadingLibraryJob;

        /// <summary>
        /// Progress job used by DownloadApplication. It is set to null once the job is reported
        /// finished, so that the finally block does not report it again.
        /// </summary>
        QueuedItem downloadAppJob;
        /// <summary>
        /// Number of WriteBuffers tasks still running. CopyStreamAsync increments it, WriteBuffers
        /// decrements it, and UnZipFiles polls it until it reaches zero.
        /// </summary>
        byte waiting = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.ListView appList;

        /// <summary>
        /// Win32 call that attaches this process to another process's console, so that
        /// Console.WriteLine reaches that process's console.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "AttachConsole")]
        private static extern bool AttachConsole(int dwProcessId);

        /// <summary>
        /// Builds the controls only. Servers are not started until OnLoadComplete calls Initialize.
        /// </summary>
        public DbfAppMon()
        {
            InitializeComponent();

            GenParser.ExpressionEngine.FunctionCall call = new GenParser.ExpressionEngine.FunctionCall();
            calrora.Cell cell = new calrora.Cell();
            AppSharp.TextProcessing.HtmlTemplates templates = new AppSharp.TextProcessing.HtmlTemplates();
        }

        /// <summary>
        /// Startup sequence. The order matters: the image list must be attached before
        /// StartApplication adds images, stale servers are closed before new ones bind their ports,
        /// GetDbfServer needs the list already filled, and the watcher starts last so that the
        /// initial scan does not race it.
        /// </summary>
        public void Initialize()
        {  
            
            // The same list serves both the large and small views, so both show the 48-pixel
            // icons.
            imageList.ImageSize = new Size(imageSize, imageSize);
            appList.LargeImageList = imageList;
            appList.SmallImageList = imageList;
            imageList.ColorDepth = ColorDepth.Depth24Bit;

            CloseAllServers();

            // Suppresses Windows fault and open-file dialogs for the duration of this block. Child
            // processes inherit the error mode, so the servers started here get the same setting.
            using (new ChangeErrorMode(ErrorModes.NoGpFaultErrorBox | ErrorModes.NoOpenFileErrorBox))
            {
                string path = StartAllApps();

                GetDbfServer();

                appList.Click += new EventHandler(appList_Click);

                // Filters on the exact name app.ini with subdirectories included, so a write
                // inside any app folder fires watcher_Changed. Only last-write changes are
                // reported.
                watcher = new FileSystemWatcher(path, "app.ini");
                watcher.NotifyFilter = NotifyFilters.LastWrite;

                watcher.Changed += new FileSystemEventHandler(watcher_Changed);
                watcher.IncludeSubdirectories = true;
                watcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Starts a server for each direct subfolder of the Apps path and returns that path.
        /// StartApplication skips folders without app.ini and titles already listed, so calling
        /// this again only adds what is missing.
        /// </summary>
        private string StartAllApps()
        {
            string path = GetDbfPath();

            foreach (string dir in Directory.GetDirectories(path))
            {
                StartApplication(exePath, dbFPath, dir);
            }

            return path;

        }

        /// <summary>
        /// Stops every running server and empties the list. The image list and imageCount are left
        /// as they are, so images added after a resume keep getting higher indexes.
        /// </summary>
        public void SuspendOperations(string reason)
        {            
            CloseAllServers();
            if (appList != null)
            {
                appList.Items.Clear();
            }
        }

        /// <summary>
        /// Starts the servers again after SuspendOperations. GetDbfServer and the watcher are not
        /// set up again.
        /// </summary>
        public void ResumeOperations()
        {
            StartAllApps();
        }

        /// <summary>
        /// Returns the Apps folder next to the executable and sets exePath and dbFPath to the
        /// executable's folder. When the path contains a debug output folder name, all three are
        /// redirected to fixed development locations instead.
        /// </summary>
        private string GetDbfPath()
        {
            string path = Path.GetDirectoryName(Application.ExecutablePath);
            exePath = path;
            dbFPath = path;
            path += @"\Apps";


            // The comparison is done in upper case so that any casing of the folder name matches.
            if (path.ToUpper().Contains(@"BIN\DEBUG"))
            {
                exePath = @"c:\working\workflowfirst\products\dbframework\dbf_pro_release";
                path = exePath + @"\Apps";
                dbFPath = @"c:\working\workflowfirst\obleren\bin\debug";
            }

            if (path.ToUpper().Contains(@"DOTNET5DEBUG"))
            {
                exePath = @"c:\working\workflowfirst\products\dbframework\dbf_pro_release";
                path = exePath + @"\Apps";
                dbFPath = @"c:\working\workflowfirst\obleren\bin\dotnet5debug";
            }

            return path;
        }

        /// <summary>
        /// Two-stage shutdown of every process named DbfServer. Each one is first sent CLOSE
        /// through its console, then after one second any that are still running are killed,
        /// waiting up to five seconds each. Every exception is swallowed, so a failure here never
        /// stops a caller.
        /// </summary>
        private static void CloseAllServers()
        {
            using (new ChangeErrorMode(ErrorModes.NoGpFaultErrorBox | ErrorModes.NoOpenFileErrorBox))
            {
                try
                {
                    Process[] prc = Process.GetProcessesByName("DbfServer");
                    foreach (Process p in prc)
                    {
                        // Attaching to the server's console makes the next Console.WriteLine
                        // appear as input text in that console.
                        AttachConsole(p.Id);
                        Console.WriteLine("CLOSE\r\n");
                    }
                    // Gives the servers time to act on CLOSE before the process list is read
                    // again.
                    System.Threading.Thread.Sleep(1000);
                    prc = Process.GetProcessesByName("DbfServer");
                    foreach (Process p in prc)
                    {
                        if (!p.HasExited)
                        {
                            p.Kill();
                            p.WaitForExit(5000);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Runs on a watcher thread. The sleep lets the writer finish before the file is read.
        /// StartApplication is then run on the GUI thread by name, because it adds list items and
        /// images.
        /// </summary>
        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // wait for the writes to finish
            System.Threading.Thread.Sleep(700);

            string dir = Path.GetDirectoryName(e.FullPath);
            SafeInvokeHelper.InvokeGUIThread(this, false, "StartApplication", exePath, dbFPath, dir);
        }

        /// <summary>
        /// Reads folder\app.ini and loads folder\Files\logo.png. If both succeed, it starts
        /// dbfserver.exe with dbFPath, folder and port, and adds a list item keyed and labeled by
        /// appTitle, with its server data in Tag. A folder is skipped if its ini can't be read, if
        /// its title is already listed, or if its logo fails to load.
        /// </summary>
        public void StartApplication(string exePath, string dbFPath, string folder)
        {
            string appCodePath = Path.Combine(folder, "app.ini");
            if (File.Exists(appCodePath))
            {
                int port = 0;
                string appName = null;
                string appTitle = null;
                bool selfPublished = false;
                DateTime fileDate = DateTime.MinValue;
                string version = null;

                // ReadAppIni returns true only when the file still could not be read after its
                // retries, so true means skip this folder for now.
                bool retry = ReadAppIni(appCodePath, ref port, ref appName, ref appTitle, ref selfPublished, ref fileDate, ref version);
                if (retry)
                {
                    return; 
                }

                // Items are added with appTitle as the key, so this stops a second server when the
                // watcher fires for an app that is already running.
                if ( appList.Items.Find(appTitle, false).Length > 0)
                {
                    return;
                }

                Image img = null;
                Image imgSm = null;
                try
                {
                    // libgdiplus takes the path as given, so it is built with the platform's separator
                    img = Image.FromFile(Path.Combine(Path.Combine(folder, "Files"), "logo.png"));
                    // The full-size logo is disposed in finally, so only the 48-pixel copy is kept
                    // in the list.
                    imgSm = FitImageIntoImageList(img);

                }
                catch (Exception e2)
                {
                    // Assumes host is already set. A failed logo is traced and the app is not
                    // started at all.
                    host.DebugTrace("DbfAppMon",
                        "Unable to start " + folder + " - there was a problem with the logo: " + e2.Message + "\r\n" + e2.ToString());
                    imgSm = null;
                }
                finally
                {
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }

                // A missing thumbnail ends the start here, before any process is launched, so
                // imageCount and the image list stay in step.
                if (imgSm == null)
                {
                    return;
                }

                if (imgSm != null)
                {
                    imageList.Images.Add(imgSm);
                }

                ProcessStartInfo info = new ProcessStartInfo();
                info.CreateNoWindow = true;
                info.UseShellExecute = false;
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.FileName = Path.Combine(exePath, "dbfserver.exe");
                // Example: dbFPath D, folder F and port 8081 give the arguments "D" "F" 8081.
                // Quoting keeps paths with spaces as single arguments.
                info.Arguments = "\"" + dbFPath + "\" \"" + folder + "\" " + port;

                Process proc = Process.Start(info);
                // Uses the current imageCount as the index and then increments it. This matches
                // the image that was just added, as long as every add goes through this path.
                ListViewItem item = appList.Items.Add(appTitle, appTitle, imageCount++);

                DbfServerIns dbf = new DbfServerIns();
                dbf.Port = port.ToString();
                dbf.Proc = proc;
                // AppName is the folder's own name, not appName from the ini. DeleteApp and
                // PublishApp use this name.
                dbf.AppName = Path.GetFileName(folder);
                dbf.Path = folder;
                item.Tag = dbf;
            }
        }

        /// <summary>
        /// Reads key=value lines into the ref arguments. A read error is retried up to three times,
        /// 500 ms apart, and the method returns true only when every attempt failed. It returns
        /// false after a successful read, and the arguments are then filled from the lines. Keys
        /// that are absent leave their arguments unchanged, so callers preset the defaults.
        /// </summary>
        public static bool ReadAppIni(string appCodePath, ref int port, ref string appName, 
            ref string appTitle, ref bool selfPublished, 
            ref DateTime fileDate, ref string version)
        {
            string[] lines = null;

            int tries = 0;
            bool success = false;
            bool retry = false;
            do
            {
                try
                {
                    // fileDate is taken right after the read. CreateLibraryHolder uses it as the
                    // installed app's update date.
                    lines = File.ReadAllLines(appCodePath);
                    fileDate = File.GetLastWriteTime(appCodePath);
                    retry = false;
                }
                catch (Exception)
                {
                    // Example for a missing file: the first three failures each sleep 500 ms, and
                    // the fourth gives up. That costs about 1.5 seconds before the method returns
                    // true.
                    if (tries < 3)
                    {
                        Thread.Sleep(500);
                        tries++;
                        retry = true;
                    }
                    else
                    {
                        retry = false;
                        success = true;
                    }
                }
            } while (retry); 


            if (!success)
            {
                foreach (string line in lines)
                {
                    // Lines without '=' are ignored. Only the text between the first and second
                    // '=' is kept as the value, so "a=b=c" yields "b".
                    if (line.Contains("="))
                    {
                        string key = line.Split('=')[0];
                        string val = line.Split('=')[1];
                        if (key == "port")
                        {
                            // An empty port value means 80. Any other value must parse as an
                            // integer, or int.Parse throws out of this method.
                            port = (val == "" ? 80 : int.Parse(val));
                        }
                        if (key == "appName")
                        {
                            appName = val;
                        }
                        if (key == "appTitle")
                        {
                            appTitle = val;
                        }
                        if (key == "selfPublished")
                        {
                            // Only the exact lowercase text "true" counts as self-published.
                            selfPublished = (val == "true");
                        }
                        if (key == "version")
                        {
                            version = val;
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Renders a 48x48 tile. A light gray box with a dotted dark-gray border sits below a
        /// 4-pixel top margin, and the 96x90 block that ends 16 pixels from the source's right edge
        /// and at its bottom edge is drawn scaled over the whole tile. Example: a 256x256 logo uses
        /// the source rectangle at (144, 166). The caller keeps ownership of the source image.
        /// </summary>
        private Image FitImageIntoImageList(Image image)
        {
            Image img = new Bitmap(imageSize, imageSize);
           
            Graphics gr = Graphics.FromImage(img);
            System.Drawing.Pen pn = new Pen(Color.DarkGray, 1.0f);

            SolidBrush sb = new SolidBrush(Color.FromArgb(240, 240, 240));
            gr.FillRectangle(sb, new Rectangle(0, 4, imageSize-1, imageSize-5));
            pn.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            sb.Dispose();

            // The source rectangle is fixed in pixels, so a logo smaller than 112 by 90 gives a
            // negative origin.
            gr.DrawImage(image, new Rectangle(0, 0, imageSize, imageSize),
                new Rectangle(image.Width - 112, image.Height - 90, 96, 90), GraphicsUnit.Pixel);

            gr.DrawRectangle(pn, new Rectangle(0, 4, imageSize - 1, imageSize - 5));

            pn.Dispose();
            return img;
        }

        /// <summary>
        /// Strips a quoted command line down to the executable. For example, "C:\b.exe" -1 "%1"
        /// becomes C:\b.exe, the text inside the first pair of quotes. Unquoted input is returned
        /// unchanged.
        /// </summary>
        private static string CleanifyBrowserPath(string p)
        {
            if (p.Contains("\""))
            {
                string[] pths = p.Split('"');
                string pth = pths[1];
                return pth;
            }
            else
            {
                return p;
            }
        }

        /// <summary>
        /// Finds the browser for http links. The user's UserChoice ProgId is tried first and mapped
        /// to that ProgId's shell\open\command. Without a UserChoice key, it falls back to the HTTP
        /// class command key and then to the per-user association key. Any failure, such as a
        /// missing key or null value, yields an empty string.
        /// </summary>
        internal static string GetDefaultBrowserPath()
        {
            string urlAssociation = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http";
            string browserPathKey = @"$BROWSER$\shell\open\command";

            RegistryKey userChoiceKey = null;
            string browserPath = "";

            try
            {
                //Read default browser path from userChoiceLKey
                userChoiceKey = Registry.CurrentUser.OpenSubKey(urlAssociation + @"\UserChoice", false);

                //If user choice was not found, try machine default
                if (userChoiceKey == null)
                {
                    //Read default browser path from Win XP registry key
                    RegistryKey browserKey = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                    //If browser path wasn’t found, try Win Vista (and newer) registry key
                    if (browserKey == null)
                    {
                        // This fallback is read through the same default-value call as the class
                        // key.
                        browserKey = Registry.CurrentUser.OpenSubKey(urlAssociation, false);
                    }

                    // The default value of a command key holds the full launch command, and
                    // CleanifyBrowserPath extracts the executable from it.
                    string path = CleanifyBrowserPath(browserKey.GetValue(null) as string);
                    browserKey.Close();
                    return path;
                }
                else
                {
                    // If user choice was found, get browser path
                    //Get browser name
                    string progId = (userChoiceKey.GetValue("ProgId").ToString());
                    userChoiceKey.Close();

                    //Get browser path
                    browserPathKey = browserPathKey.Replace("$BROWSER$", progId);
                    RegistryKey pathKey = Registry.ClassesRoot.OpenSubKey(browserPathKey, false);

                    browserPath = CleanifyBrowserPath(pathKey.GetValue(null) as string);
                    pathKey.Close();
                    return browserPath;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        /// Opens url in the browser found in the registry. It runs on a worker thread started by
        /// ShowUrl, and a start failure, such as for an empty path, is shown in a message box.
        /// </summary>
        public void StartIE(string url)
        {
            string path = GetDefaultBrowserPath();
            if (path == null)
            {
                return;
            }

            try
            {
                Process.Start(path, url);
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }
        }

        /// <summary>
        /// Scans the started items for known title substrings and chooses a single base URL for the
        /// TaskPanel the host resolves. The choice follows the fixed priority of the if/else chain
        /// below. Every match but the first chain entry uses the item's own port; the first uses a
        /// fixed port 8800. Nothing changes when no title matches or the panel can't be resolved.
        /// </summary>
        private void GetDbfServer()
        {
            string baseUrl = null;

            string url = null;
            string urlExp = null;
            string name = null;
            string urlMongo = null;
            string urlTracker = null;

            
            // When several items contain the same substring, the last one in list order wins for
            // that variable.
            foreach (ListViewItem item in appList.Items)
            {
                DbfServerIns dbf = (DbfServerIns)item.Tag;

                if (item.Text.Contains("dbFramework Pro"))
                    url = "http://localhost:" + dbf.Port;

                if (item.Text.Contains("dbFramework Express"))
                    urlExp = "http://localhost:" + dbf.Port;

                if (item.Text.Contains("WorkflowFirst"))
                    name = "http://localhost:" + dbf.Port;

                if (item.Text.Contains("MongoRAD"))
                    urlMongo = "http://localhost:" + dbf.Port;

                if (item.Text.Contains("Tracker"))
                    urlTracker = "http://localhost:8800/";
            }

            string appname = null;
            if (urlTracker != null)
            {
                appname = "Tracker"; 
                baseUrl = urlTracker;
            }
            else if (urlMongo != null)
            {
                appname = "MongoRAD";
                baseUrl = urlMongo;
            }
            else if (url != null)
            {
                appname = "dbFramework Pro";
                baseUrl = url;
            }
            else if (urlExp != null)
            {
                appname = "dbFramework Express";
                baseUrl = urlExp;
            }
            else if (name != null)
            {
                appname = "WorkflowFirst";
                baseUrl = name;
            }

            if (baseUrl != null)
            {
                // Assumes host is set. Restarting the panel makes the new BaseHost take effect.
                TaskPanel tp = host.Resolve("TaskPanel") as TaskPanel;
                if (tp != null)
                {
                    tp.BaseName = appname;
                    tp.BaseHost = baseUrl;
                    tp.RestartOnPropertyChange(null);
                }
            }
        }

        /// <summary>
        /// Opens the selected app's local port in the browser. The handler is attached both in
        /// InitializeComponent and in Initialize, so one click can invoke it twice; the one-second
        /// check on lastClick lets only the first invocation open a browser.
        /// </summary>
        void appList_Click(object sender, EventArgs e)
        {
            if (appList.SelectedItems.Count > 0)
            {
                ListViewItem item = appList.SelectedItems[0];
                DbfServerIns dbs = (DbfServerIns)item.Tag;

                if (DateTime.Now - lastClick > TimeSpan.FromSeconds(1))
                {
                    ShowUrl(this, "http://localhost:" + dbs.Port);
                }
                // lastClick is updated even when the open is suppressed, so steady clicking less
                // than a second apart keeps suppressing.
                lastClick = DateTime.Now;
            }
        }

        /// <summary>
        /// Starts StartIE on another thread by name, so that registry lookups and the browser start
        /// do not block the GUI thread. The parent argument is not used.
        /// </summary>
        private void ShowUrl(object parent, string url)
        {
            SafeInvokeHelper.StartThread(this, "StartIE", url);
            
        }

        /// <summary>
        /// Shutdown hook from the host. It runs CloseAllServers and then writes QUIT to the
        /// standard input of each listed process that is still running. Any exception ends the loop
        /// quietly.
        /// </summary>
        public void Close(bool forceClose)
        {
            try
            {

                CloseAllServers();

                foreach (ListViewItem item in appList.Items)
                {
                    DbfServerIns dbf = (DbfServerIns)item.Tag;
                    if (!dbf.Proc.HasExited)
                    {
                        dbf.Proc.StandardInput.WriteLine("QUIT");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void SetHost(IQueryEngineHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Sets the host before Initialize, because Initialize's steps trace through it and resolve
        /// the task panel from it.
        /// </summary>
        public void OnLoadComplete(IQueryEngineHost ws)
        {
            host = ws;
            Initialize();
        }

        /// <summary>
        /// Launches the system JIT debugger with -p and the selected server's process id, so a
        /// debugger can attach to it. Does nothing without a selection.
        /// </summary>
        public void DebugApp(object sender, EventArgs args)
        {
            if (appList.SelectedItems.Count == 0)
            {
                return; 
            }

            ListViewItem item = appList.SelectedItems[0];
            DbfServerIns dbs = (DbfServerIns)item.Tag;

            Process.Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "vsjitdebugger.exe"),
                "-p " + dbs.Proc.Id.ToString());
        }

        /// <summary>
        /// Deletes the selected app's folder recursively after a dialog where the user must type OK
        /// in capitals. All servers are stopped and the method waits four seconds, so the files are
        /// released, before the delete. Servers are restarted in finally whatever the outcome.
        /// </summary>
        public void DeleteApp(object sender, EventArgs args)
        {
            if (appList.SelectedItems.Count == 0)
            {
                return;
            }

            bool failed = false;

            ListViewItem item = appList.SelectedItems[0];
            DbfServerIns dbs = (DbfServerIns)item.Tag;

            GenericInput gi = new GenericInput();
            gi.Init("Delete Application and Data", "This will remove the application '" + dbs.AppName + "' and all its data from the system. To keep the data, cancel this operation and backup the database first. You can install this application again from the app library, but the data will be reset. Type in 'OK' (in caps) below in order to continue with the delete. ", "NO");
            if (gi.ShowDialog() == DialogResult.OK)
            {
                // Any text other than exactly OK, and any dialog result other than OK, counts as a
                // cancel.
                if (gi.Result == "OK")
                {
                    try
                    {
                        SuspendOperations("Deleting application");
                        // The wait follows CloseAllServers' own one-second wait and its kills,
                        // giving the processes time to release file handles.
                        System.Threading.Thread.Sleep(4000);
                        Directory.Delete(dbs.Path, true);
                    }
                    catch (Exception e2)
                    {
                        // A failed delete shows the error box and then the same cancel notice as a
                        // user cancel.
                        failed = true;
                        MessageBox.Show(this, "There was a problem deleting this application: " + e2.Message + ". Please try again. If you continue having difficulty contact BribeNia Support.", 
                            "Deleting Application", MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
                    }
                    finally
                    {
                        ResumeOperations();
                    }
                }
                else
                {
                    failed = true;
                }
            }
            else
            {
                failed = true;
            }

            if (failed)
            {
                MessageBox.Show(this, "You canceled deleting " + dbs.AppName, "Deleting Application", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show(this, "The application '" + dbs.AppName + "' has been removed.", "Deleting Application", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Recursively writes each file under path as a WriteFile record. Entry names are built
        /// from prefix and file names joined with backslashes. Files are skipped when the folder
        /// path contains \Temp, and subfolders named searchIndex, imageCache or Temp, or ending in
        /// zip, are not visited.
        /// </summary>
        private static void WriteFilesForFolder(string prefix, string path, BinaryWriter writer)
        {
            foreach (string f in Directory.GetFiles(path))
            {
                if (!path.Contains(@"\Temp"))
                {
                    Console.WriteLine("Adding: " + f);
                    WriteFile(writer, prefix == "" ? Path.GetFileName(f) : prefix + "\\" + Path.GetFileName(f), f);
                }
            }

            foreach (string dir in Directory.GetDirectories(path))
            {
                string fn = Path.GetFileName(dir);
                if (fn != "searchIndex" && fn != "imageCache" && fn != "Temp"
                    && !fn.EndsWith("zip"))
                {
                    WriteFilesForFolder(prefix == "" ? fn : prefix + "\\" + fn, dir, writer);
                }
            }
        }

        /// <summary>
        /// Appends one record: the marker string FILE, the entry name, the raw length as Int64, the
        /// gzip length as Int64, then the gzip bytes. Strings are length-prefixed by BinaryWriter.
        /// UnZipFiles reads exactly this layout back.
        /// </summary>
        private static void WriteFile(BinaryWriter writer, string name, string file)
        {
            writer.Write("FILE");
            writer.Write(name);

            MemoryStream ms = new MemoryStream();
            GZipStream gz = new GZipStream(ms, System.IO.Compression.CompressionMode.Compress, false);

            writer.Flush();

            byte[] wbuf = File.ReadAllBytes(file);
            long len = wbuf.Length;

            writer.Write(len);
            gz.Write(wbuf, 0, wbuf.Length);
            // The gzip stream must be closed before the buffer is read, so that its final block is
            // flushed into ms. Reading earlier would give a truncated length and data.
            gz.Close();

            long len2 = ms.ToArray().Length;
            writer.Write(len2);
            writer.Write(ms.ToArray());
            writer.Flush();
            ms.Close();
        }

        /// <summary>
        /// Runs the external upload tool on the given file and blocks until it exits. The exit code
        /// is not checked.
        /// </summary>
        public static void UploadFileRackspace(string source)
        {
            Process proc = Process.Start(@"c:\utils\rackspaceupload.exe", "\"" + source + "\"");
            proc.WaitForExit();
        }

        /// <summary>
        /// Publishes the selected app. It uploads the logo renamed to AppName.png, exports the app
        /// source for most apps, packs the folder with WriteFilesForFolder and uploads it as
        /// AppName.zip. It then adds a release to the app's entry in the library, letting the host
        /// edit the app, the release and the library, and writes and uploads the library XML. The
        /// .zip is the length-prefixed gzip container, not a ZIP archive.
        /// </summary>
        public void PublishApp(object sender, EventArgs args)
        {
            if (appList.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = appList.SelectedItems[0];
            DbfServerIns dbs = (DbfServerIns)item.Tag;

            // read app.ini 
            int port = -1;
            string appName = null;
            string appTitle = null;
            bool selfPublished = false;
            DateTime dt = DateTime.MinValue;
            string ver = null;

            // The return value is ignored. Only ver and appTitle are used below, and they stay at
            // their defaults when the read fails.
            ReadAppIni(Path.Combine(dbs.Path, "app.ini"), ref port, ref appName, ref appTitle, ref selfPublished, ref dt, ref ver);

            string logoSrc = Path.Combine(dbs.Path, @"Files\logo.png");
            // The logo is copied beside the original under the app's name, because the upload
            // keeps the file name. The copy is deleted once uploaded.
            string logoDest = Path.Combine(Path.GetDirectoryName(logoSrc), dbs.AppName + ".png");

            if (File.Exists(logoDest))
            {
                File.Delete(logoDest);
            }

            File.Copy(logoSrc, logoDest, true);

            UploadFileRackspace(logoDest);

            File.Delete(logoDest);

            string logoUrl = baseUrl + dbs.AppName + ".png";

            Library.App.Release release = new Library.App.Release();
            release.Version = ver;
            release.Date = DateTime.Now;

            // get source code
            if (!dbs.AppName.StartsWith("dbFramework")
                && !dbs.AppName.StartsWith("ExpressWorkflow")
                && !dbs.AppName.StartsWith("WorkflowFirst")
                )
            {
                // Exports the named application through a local admin page on port 85 and stores
                // it as source.xml in the app folder, so it is packed with the rest. Apps whose
                // names start with the three excluded prefixes get no source file.
                string sourceFile = DownloadBinaryFile("http://localhost:85/admintools_dlx.aspx?format=txn&files=true&path=/Applications[Name=\"" + dbs.AppName + "\"]", null);
                File.Copy(sourceFile, Path.Combine(dbs.Path, "source.xml"), true);
                File.Delete(sourceFile);
            }

            // zip
            string tempFilePath = host.GetTempFileName();
            // The temp name is freed and its extension changed to .zip, so the file packed under
            // the new name is ignored by temp cleanup, as the inline note says.
            File.Delete(tempFilePath);
            tempFilePath = Path.ChangeExtension(tempFilePath, ".zip"); // do this so it doesn't get read by the cleaner up

            FileStream outputStream = File.OpenWrite(tempFilePath);
            BinaryWriter writer = new BinaryWriter(outputStream);

            // A null prefix is not equal to "", so the top-level entry names begin with a
            // backslash.
            WriteFilesForFolder(null, dbs.Path, writer);
            writer.Close();

            string zipFileDest = Path.Combine(Path.GetDirectoryName(tempFilePath), dbs.AppName + ".zip");
            // Renaming to AppName.zip sets the file name under which the upload tool publishes the
            // file. That is the name app.AppZipFile points to below.
            File.Move(tempFilePath, zipFileDest);

            UploadFileRackspace(zipFileDest);
            File.Delete(zipFileDest);

            // update library.xml 
            Library lib = null;
            // The local cache file is preferred, so repeated publishes on this machine build on
            // the last written library. DownloadFile returns an empty Library on any error.
            if (File.Exists(libraryCacheFile))
            {
                lib = CreateLibraryHolder(File.ReadAllBytes(libraryCacheFile));
            }
            else
            {
                lib = DownloadFile(baseUrl + "library.xml");
            }

            Library.App app = null;
            if (lib.Apps != null)
            {
                foreach (Library.App app2 in lib.Apps)
                {
                    // The match is on the full title, and the last match wins when titles repeat.
                    if (app2.Title == appTitle)
                    {
                        app = app2;
                    }
                }
            }

            bool append = false;

            if (app == null)
            {
                app = new Library.App();
                app.Name = dbs.AppName;
                app.LogoURL = logoUrl;

                GenericInput gi = new GenericInput();
                gi.Init("Enter App Description", "Enter the Short Application Description", "");
                gi.ShowDialog(this);
                // A new entry's title is the folder name followed by the typed description.
                app.Title = dbs.AppName + ": " + gi.Result;
                append = true;
            }

            // Each host.EditObject call is given this control and a member name, so the values are
            // placed in the public fields first and read back afterwards. This lets the edited
            // App, Release and Library replace the local copies.
            App = app;
            host.EditObject(this, "App");
            app = App;

            List<Library.App.Release> rels = app.Releases == null ? new List<Library.App.Release>() : new List<Library.App.Release>(app.Releases);

            Release = release;
            host.EditObject(this, "Release");
            release = Release;
            // Inserting at index 0 keeps the newest release first. CreateLibraryHolder compares
            // Releases[0].Date with the installed date.
            rels.Insert(0, release);

            app.Releases = rels.ToArray();

            app.AppZipFile = baseUrl + dbs.AppName + ".zip";

            app.UpdateDate = DateTime.Now; 

            if (append)
            {
                List<Library.App> apps = new List<Library.App>();
                if (lib.Apps != null)
                {
                    apps = new List<Library.App>(lib.Apps);
                }
                apps.Add(app);
                lib.Apps = apps.ToArray();
            }

            string dest = libraryCacheFile;
            this.Library = lib;
            host.EditObject(this, "Library");
            lib = Library;

            // The same XML is written to the cache path and then uploaded from the fixed library
            // path.
            host.WriteObjectAsXml(false, dest, lib);
            UploadFileRackspace(@"c:\tmpdev\library.xml");
        }

        /// <summary>
        /// Right-clicking on an item builds a context menu with delete and debug entries, the
        /// latter showing the server's process id. The Publish entry appears only on one named
        /// machine. The item is selected first, because the menu actions act on the current
        /// selection.
        /// </summary>
        private void appList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenu menu = new ContextMenu();
                ListViewHitTestInfo info = appList.HitTest(e.X, e.Y);
                ListViewItem item = info.Item;
                if (item != null)
                {
                    menu.MenuItems.Add(new MenuItem("Delete App and Data...", new EventHandler(DeleteApp)));
                    menu.MenuItems.Add(new MenuItem("Debug... (PID=" + ((DbfServerIns)item.Tag).Proc.Id.ToString() + ")",
                        new EventHandler(DebugApp)));

                    if (Environment.MachineName.ToUpper() == "ASUS")
                    {
                        // hack for testing
                        menu.MenuItems.Add(new MenuItem("Publish", new EventHandler(PublishApp)));
                    }

                    if (item != null)
                    {
                        item.Selected = true;
                    }

                    menu.Show(this, PointToClient(Cursor.Position));
                }
            }
        }

        /// <summary>
        /// Download with no cache file and no progress job. The range 0 to 0 makes any progress map
        /// to 0.
        /// </summary>
        public string DownloadBinaryFile(string url, string cacheFile)
        {
            return DownloadBinaryFile(url, cacheFile, null, 0, 0);
        }

        /// <summary>
        /// Maps raw copy progress into the job's range, treating perc as a fraction. Example: a
        /// range of 10 to 70 and a perc of 0.5 give 40. Nothing is reported when no job is set.
        /// </summary>
        private void DownloadProgress(double perc)
        {
            if (downloadJob != null)
            {
                downloadJob.Status("Downloading...", progressStart + perc * (progressEnd - progressStart));
            }
        }

        /// <summary>
        /// Downloads url into a fresh temp file and returns its path. When cacheFile is given, the
        /// server's Last-Modified date is read with a HEAD request, and the downloaded copy is
        /// written to cacheFile with that date as its write time. If the file's first line starts
        /// with &lt;starting/&gt;, the server is treated as still starting up: the method waits two
        /// seconds and downloads again until other content arrives.
        /// </summary>
        public string DownloadBinaryFile(string url, string cacheFile, ZenriNex.QueuedItem job, int min, int max)
        {
            bool retry = false;

            // First download a copy into a temp file 
            string tmpPath;
            string tmpPath8;

            // Asks the host's temp file server for a .dat file. The second output path is not used
            // here.
            tmpPath = host.TempFileServer.GetTempFile(".dat", 5, out tmpPath8);

            do
            {
                DateTime mod = DateTime.Now;
                if (cacheFile != null)
                {
                    // A missing cache file gives DateTime.MinValue. The HEAD request is made only
                    // when the date differs from Utility.NullDate.
                    mod = File.Exists(cacheFile) ? File.GetLastWriteTime(cacheFile) : DateTime.MinValue;
                    if (mod != Utility.NullDate)
                    {
                        WebRequest webReq = Proxy.OpenWeb(url, proxyDetect, proxySettings);
                        webReq.Method = "HEAD";
                        // Ten-minute timeout, written as 10 * 60 * 1000 milliseconds.
                        webReq.Timeout = 10*60*1000;
                        WebResponse wr = webReq.GetResponse();
                        string lm = wr.Headers["Last-Modified"];
                        DateTime dtgmt = DateTime.Parse(lm);

                        wr.Close();

                        if (mod == dtgmt)
                        {
                            byte[] buffer = File.ReadAllBytes(cacheFile);
                        }

                        // we could pass mod into the last modified header but caching issues come into play there.
                        // instead just assume we need the download
                        if (mod == DateTime.MinValue)
                        {
                            // With no earlier cache file, the server's date becomes the write time
                            // stamped on the new copy.
                            mod = dtgmt;
                        }
                    }
                }

                bool download = true;
                if (download)
                {


                    WebRequest webReq = Proxy.OpenWeb(url, proxyDetect, proxySettings);
                    webReq.Timeout = 10 * 60 * 1000;
                    WebResponse wr = webReq.GetResponse();

                    long contentLength = wr.ContentLength;
                    Stream str = wr.GetResponseStream();

                    Stream of = File.OpenWrite(tmpPath);

                    // The progress fields are shared, so the latest call decides what
                    // DownloadProgress reports to.
                    progressStart = min;
                    progressEnd = max;
                    downloadJob = job;

                    try
                    {
                        Radeo.Utilities.Utility.CopyStream(str, of, true, DownloadProgress, contentLength);

                        of.Close();
                        of = null;


                        // Write out the data 
                        if (cacheFile != null)
                        {
                            // Copies the temp file over the cache and stamps the cached write
                            // time. The next call compares that time with the server's date.
                            File.Copy(tmpPath, cacheFile, true);
                            File.SetLastWriteTime(cacheFile, mod);
                        }
                    }
                    finally
                    {
                        if (of != null)
                        {
                            of.Close();
                        }
                        str.Close();
                    }
                }
                string content = null;


                // Only the first line is checked for the start-up marker. An empty file reads as
                // null and ends the loop.
                using (StreamReader sr = new StreamReader(tmpPath))
                {
                    content = sr.ReadLine();
                }
                if (content != null && content.StartsWith("<starting/>"))
                {
                    retry = true;
                }
                else
                {
                    retry = false;
                }
                if (retry)
                {
                    Thread.Sleep(2000);
                    retry = true;
                }
            } while (retry);

            return tmpPath;
        }

        /// <summary>
        /// Downloads and parses a library file, reporting progress from 50 to 100 through Status.
        /// The response is read into a buffer sized from ContentLength, in 1 MiB blocks. Any
        /// exception, including an unknown length or a parse error, returns an empty Library.
        /// </summary>
        public Library DownloadFile(string url)
        {
            try
            {
                bool download = true;
                if (download)
                {

                WebRequest req = Proxy.OpenWeb(url, proxyDetect, proxySettings);
                    req.Timeout = 10*60*1000;
                    WebResponse r = req.GetResponse();
                    int remaining = (int)r.ContentLength;
                    BinaryReader br = new BinaryReader(r.GetResponseStream());

                    int size = remaining;
                    byte[] bytes = new byte[remaining];
                    int loadedTotal = 0;

                    int block = 1024 * 1024;
                    while (remaining > 0)
                    {
                        byte[] data = br.ReadBytes(block);
                        System.Array.Copy(data, 0, bytes, loadedTotal, Math.Min(data.Length, block));
                        loadedTotal += data.Length;
                        remaining -= data.Length;

                        // Maps loaded bytes into the upper half of the range. Example: 3 MiB of 4
                        // MiB loaded gives 50 + 75 / 2 = 87.
                        Status("Downloading Library", (int)(50 + (loadedTotal * 100.0 / (double)size) / 2.0));
                    }
                    Status("Finished Downloading Library", 100);

                    Library result = CreateLibraryHolder(bytes);
                    return result;
                }
                else
                {
                    return new Library();
                }
            }
            catch
            {
                return new Library();
            }
        }

        /// <summary>
        /// Parses library data and updates each app entry's state. It sets Installed when the app's
        /// app.ini exists, copies selfPublished and the file date from that ini, and sets Updated
        /// when the app is self-published or its first release is newer than the installed date. It
        /// also renders each logo into a local image list and builds a colored list item per app.
        /// </summary>
        private Library CreateLibraryHolder(byte[] data)
        {
            Library lib = LoadLibrary(data);
            
            int size = 48;
            ImageList il = new ImageList();
            il.ImageSize = new System.Drawing.Size(size, size);
            int x = 0;
            string baseDir = GetDbfPath();

            foreach (Library.App app in lib.Apps)
            {
                string name = app.Name;
                string title = app.Title;
                string description = app.Description;
                string logoUrl = app.LogoURL;
                int imagIdx = -1;

                bool installed = false;

                try
                {
                    // A logo URL beginning with / is read as a local file path, and any other
                    // value is downloaded first. The Installed check comes after the logo in the
                    // same try, so a logo failure also leaves the app marked not installed.
                    string fileName = logoUrl.StartsWith("/") ? logoUrl : DownloadBinaryFile(logoUrl, null);
                    byte[] logoData = File.ReadAllBytes(fileName);
                    MemoryStream ms = new MemoryStream(logoData);
                    Image img = Image.FromStream(ms);
                    Image ocr = FitImageIntoImageList(img);
                    il.Images.Add(ocr);
                    imagIdx = x;
                    x++;

                    string appPath = Path.Combine(baseDir, app.Name);
                    DateTime fileDate = DateTime.MinValue;
                    bool selfPublished = false;

                    string appCodePath = Path.Combine(appPath, "app.ini");
                    if (File.Exists(appCodePath))
                    {
                        installed = true;

                        int port = -1;
                        string appName3 = null;
                        string appTitle = null;
                        string version = null;
                        bool success = ReadAppIni(appCodePath, ref port, ref appName3, ref appTitle, ref selfPublished, 
                            ref fileDate, ref version);
                        // false from ReadAppIni means the ini was read. true is turned into an
                        // exception, which the catch below absorbs.
                        if (!success)
                        {
                            app.Published = selfPublished;
                            app.UpdateDate = fileDate;
                        }
                        else
                        {
                            throw new ApplicationException("Unable to read app.ini file");
                        }
                    }



                    
                }
                catch (Exception)
                {
                    imagIdx = -1;
                }

                app.Installed = installed;

                // Requires Releases to be non-null. Releases[0] is the newest release, because
                // PublishApp inserts at index 0.
                if (app.Releases.Length > 0 && app.Installed)
                {
                    // then compare
                    if (app.Published || app.Releases[0].Date > app.UpdateDate)
                    {
                        app.Updated = true;
                    }
                }

                ListViewItem item = new ListViewItem();
                item.Text = title;
                item.ImageIndex = imagIdx;
                item.Tag = app;
                
                if (app.Installed)
                {
                    item.ForeColor = Color.DarkGray;
                }
                
                // Updated is checked last, so an updated app shows dark red rather than the gray
                // used for installed apps.
                if (app.Updated)
                {
                    item.ForeColor = Color.DarkRed;
                }
            }

            return lib;
        }


        /// <summary>
        /// Builds a Library from serialized bytes through the GenParser compiler. Types are looked
        /// up in the module that contains UpdateConfig and in Library's namespace. The cast throws
        /// if the result is not a Library.
        /// </summary>
        public static Library LoadLibrary(byte[] data)
        {
            Compiler c = new Compiler();
            Library s = new Library();
            object oo = null;

            oo = c.InstantiateFromStream(data, new Module[] { typeof(UpdateConfig).Module }, s, new string[] {
                    typeof(Library).Namespace
                }).Object;

            Library obj = (Library)oo;
            return obj;
        }

        /// <summary>
        /// Forwards library loading progress to loadingLibraryJob, and does nothing when no job is
        /// set.
        /// </summary>
        private void Status(string text, int perc)
        {
            if (loadingLibraryJob != null)
            {
                loadingLibraryJob.Status(text, perc);
            }
        }
        /// <summary>
        /// Background load of the remote library. It downloads with the host app folder's
        /// library.xml as cache and progress from 0 to 80, then runs RemoveLoadingLabel and
        /// CreateLibraryHolder on the GUI thread. The job is reported finished on the UI thread at
        /// the end. Requires host and loadingLibraryJob to be set.
        /// </summary>
        public void LoadLibrary()
        {
            System.Threading.Thread.Sleep(1000);
            string fn = DownloadBinaryFile(baseUrl + "library.xml", Path.Combine(host.GetAppPath(), "library.xml"), loadingLibraryJob, 0, 80);
            byte[] data = File.ReadAllBytes(fn);

            object o = SafeInvokeHelper.InvokeGUIThread(this, true, "RemoveLoadingLabel");

            Library lib = (Library)SafeInvokeHelper.InvokeGUIThread(this, true, "CreateLibraryHolder", data);

            loadingLibraryJob.FireFinishedOnUIThread();
        }

        public void RemoveLoadingLabel()
        {
        }

        private void appTabs_Selected(object sender, TabControlEventArgs e)
        {
            
        }


        private void LibraryLoadingLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a text with one header per release, holding the version in $B1$/$B0$ and the
        /// header in $U1$/$U0$ markers, followed by its changes numbered from 1. A non-empty
        /// category is appended in bold markers with a blank line after it. Requires app.Releases
        /// to be non-null.
        /// </summary>
        private void DescribeChanges(Library.App app)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Library.App.Release rel in app.Releases)
            {
                int ind = 1;
                sb.Append("\r\n$U1$Version: $B1$" + rel.Version + "$B0$ (" + rel.Date + ")$U0$\r\n");
                if (rel.Changes != null)
                {
                    foreach (Library.App.Release.Change c in rel.Changes)
                    {
                        sb.Append(ind + ") " + c.Text);
                        if (c.Category != null && c.Category != "")
                        {
                            sb.Append(" ($B1$" + c.Category + "$B0$)\r\n\r\n");
                        }
                        ind++;
                    }
                }
                else
                {
                    sb.Append("\r\n");
                }
            }

            calrora.Rtf.RtfProcessor proc = new calrora.Rtf.RtfProcessor();
        }

        /// <summary>
        /// Installs or updates one library app after the user confirms. When the app is installed,
        /// updated and self-published, the user must also agree to a merge, and the download step
        /// is then skipped. Otherwise the container is downloaded with progress 10 to 70 and
        /// unpacked into Apps\Name. The delivered app.inio is renamed to app.ini and read for the
        /// port, and its date is set to now. Finally the app's URL is opened. Errors are traced and
        /// shown, and the job is always reported finished once.
        /// </summary>
        private void DownloadApplication(Library.App app)
        {
            try
            {


                DialogResult res = MessageBox.Show(this, "Download '" + app.Title + "' ?", "Download", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (res != DialogResult.OK)
                {
                    return;
                }


                string baseDir = GetDbfPath();

                string path = Path.Combine(baseDir, app.Name);


                int port = 0;
                string appName = null;
                string appTitle = null;
                bool selfPublished = false;
                DateTime dt = DateTime.MinValue;
                string ver = null;

                downloadAppJob.Status("Reading application config", 10);

                // Reads the existing ini, if any, to learn whether the installed copy is
                // self-published. For a new app this fails after its retries and leaves the
                // defaults.
                bool retry = ReadAppIni(Path.Combine(path, "app.ini"), ref port, ref appName, ref appTitle, ref selfPublished, ref dt, ref ver);

                bool mergeBack = false;


                if (app.Installed && app.Updated)
                {
                    if (selfPublished)
                    {
                        DialogResult mergeRes = MessageBox.Show(this, "It looks like you've customized this application. Updating the application will merge changes into " +
                            "to the source code in dbFramework. You will need to republish after the update to see the changes. Proceed?", "Update", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning);
                        if (mergeRes != DialogResult.OK)
                        {
                            return;
                        }

                        mergeBack = true;
                    }
                }

                if (!mergeBack)
                {
                    downloadAppJob.Status("Downloading application files...", 10);
                    string fn = DownloadBinaryFile(app.AppZipFile, null, downloadAppJob, 10, 70);

                    downloadAppJob.Status("Expanding files...", 75);

                    string exclusive = null;
                    if (app.Installed && app.Updated && selfPublished) 
                    {
                        exclusive = "source.xml";

                    }

                    UnZipFiles(path, fn, exclusive, mergeBack ? new string[] { "sdf" } : new string[] { });
                    // UnZipFiles writes any app.ini entry as app.inio. The rename here puts the
                    // new ini in place, and the watcher then sees an app.ini write in the folder.
                    File.Move(Path.Combine(path, "app.inio"), Path.Combine(path, "app.ini"));
                    ReadAppIni(Path.Combine(path, "app.ini"), ref port, ref appName, ref appTitle, ref selfPublished, ref dt, ref ver);
                    // Stamping now as the write time makes the installed date newer than the
                    // release just downloaded.
                    File.SetLastWriteTime(Path.Combine(path, "app.ini"), DateTime.Now);
                }

                downloadAppJob.FireFinished();
                // Clearing the field stops the finally block from reporting the job a second time.
                downloadAppJob = null;


                MessageBox.Show(this, "The application '" + app.Name + "' has been installed successfully", "Complete", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Uses the port read from the freshly unpacked ini.
                ShowUrl(this, "http://localhost:" + port.ToString() + "/");
            }
            catch (Exception e2)
            {
                host.DebugTrace("Updater", e2.ToString());
                MessageBox.Show(this, "There was a problem updating this application. Please try again later or contact support. (" + e2.Message + ")", "Error",
                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                if (downloadAppJob != null)
                {
                    downloadAppJob.FireFinished();
                }
            }
        }


        /// <summary>
        /// Posts one file to url as a multipart field with content type text/xml, with a ten-minute
        /// timeout and no other form fields.
        /// </summary>
        private void UploadFile(string url, string fieldName, string filename)
        {
            HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
            req.Timeout = 600000;
            NameValueCollection nvc = new NameValueCollection();
            UploadHelper.Upload(req, new HttpPost.UploadFile[] { new HttpPost.UploadFile(filename, fieldName, "text/xml") }, nvc);
        }

        private void Log(string str)
        {
        }

        /// <summary>
        /// Reads input fully into a list of copied chunks, then, unless ignore is set, hands them
        /// to WriteBuffers on the thread pool. If wait is set, it polls the waiting counter every
        /// second and throws after two minutes. When ignore is set, the input is read and dropped,
        /// and output may be null. title, size and the caller's largeBuffer value are not used,
        /// since every read uses a 2 MiB buffer.
        /// </summary>
        public void CopyStreamAsync(Stream input, Stream output, string title, long size, bool wait, bool largeBuffer, bool ignore)
        {
            List<byte[]> buffers = new List<byte[]>();

            largeBuffer = true;

            byte[] buffer = largeBuffer ? new byte[1048576 * 2] : new byte[63000];

            int totalLen = 0;

            bool stop = false;

            int numBlocks = 0;
            double lens = 0;
            DateTime start = DateTime.Now;
            while (true)
            {
                int len = input.Read(buffer, 0, buffer.Length);
                // Reading stops only after a second zero-length read, so one empty chunk is added
                // to the list at the end.
                if (len == 0 && stop)
                {
                    break;
                }
                if (len == 0)
                {
                    stop = true;
                }

                numBlocks++;
                lens += (double) len;

                // Logs the average block size every five seconds. Log has an empty body, so
                // nothing is recorded.
                if (DateTime.Now - start > TimeSpan.FromSeconds(5))
                {
                    start = DateTime.Now;
                    Log("Reading at rate of " + (lens / numBlocks).ToString("0.0####"));
                }

                input.Flush();

                totalLen += len;

                // Each chunk is copied out, because the read buffer is reused on the next pass.
                byte[] buffer2 = new byte[len];
                System.Array.Copy(buffer, buffer2, len);
                buffers.Add(buffer2);

            }

            if (!ignore)
            {

                // The counter goes up before queueing, so a waiter can never see zero while this
                // write is still pending.
                waiting++;
                ThreadPool.QueueUserWorkItem(new WaitCallback(WriteBuffers), new StreamOutput { output = output, buffers = buffers });
                if (wait)
                {
                    DateTime start2 = DateTime.Now;
                    while (waiting > 0)
                    {
                        Thread.Sleep(1000);
                        if (DateTime.Now - start2 > TimeSpan.FromMinutes(2))
                        {
                            throw new ApplicationException("Timed out writing files");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Work item for WriteBuffers: the output stream and the chunks to write to it in order.
        /// The length field is not set here.
        /// </summary>
        public class StreamOutput
        {
            public List<byte[]> buffers = new List<byte[]>();
            public Stream output;
            public int length;
        }

        /// <summary>
        /// Thread-pool callback. Writes every chunk to the output and closes it. The waiting
        /// counter drops in finally, even if a write throws, so pollers are released.
        /// </summary>
        public void WriteBuffers(object soo)
        {
            StreamOutput so = (StreamOutput)soo;

            try
            {
                foreach (byte[] buffer in so.buffers)
                {
                    so.output.Write(buffer, 0, buffer.Length);
                }
            }
            finally
            {
                waiting--;
            }

            so.output.Close();
        }

        /// <summary>
        /// Unpacks a container written by WriteFile into appCodePath. Folders are created from the
        /// backslash-separated entry names, and every path is checked against the target with
        /// IsInsideFolder. exclusiveFile limits writing to the entry with that file name, ignoring
        /// case. Entries whose path ends in an ignored extension are decompressed but not written.
        /// Errors within an entry are logged and the loop goes on. At the end it waits up to two
        /// minutes for the background writes.
        /// </summary>
        public void UnZipFiles(string appCodePath, string zipFile, string exclusiveFile, string[] extensionsToIgnore)
        {
            Stream input = File.OpenRead(zipFile);
            try
            {
                // Write out the data to the file, decompressing first
                BinaryReader br = new BinaryReader(input);
                List<String> names = new List<string>();

                bool cont = true;
                int times = 0;

                while (cont)
                {
                    try
                    {
                        times++;
                        Log("Reading header");
                        string fileMarker = br.ReadString();
                        if (fileMarker != "FILE")
                        {
                            throw new ApplicationException("File corrupt");
                        }

                        Log("Reading filename");
                        string fileName = br.ReadString();
                        names.Add(fileName);
                        Log("File is " + fileName);
                        // The raw length is only logged. The compressed length decides how many
                        // bytes are read for this entry.
                        long len = br.ReadInt64();
                        long cmpLen = br.ReadInt64();
                        bool copy = true;

                        if (exclusiveFile != null && Path.GetFileName(fileName).ToUpper() != exclusiveFile.ToUpper())
                        {
                            Log("Ignoring file; we only want " + exclusiveFile);
                            copy = false;
                        }

                        if (copy)
                        {

                            // Compressed entries over 164 MiB are rejected before any buffer is
                            // allocated.
                            if (cmpLen > 1024 * 1024 * 164)
                            {
                                throw new ApplicationException("File corrupt (164mb exceeded)");
                            }
                            Log("File size is " + len);


                            byte[] buffer = br.ReadBytes((int)cmpLen);
                            Log("Allocating buffer");

                            MemoryStream shrinkyDink = new MemoryStream(buffer);
                            Log("Creating zip stream");
                            // leaveOpen is true, so closing the gzip stream leaves the buffer
                            // stream open.
                            GZipStream gzip = new GZipStream(shrinkyDink, CompressionMode.Decompress, true);
                            gzip.Flush();

                            string appCodePath2 = appCodePath;
                            string[] sub = fileName.Split('\\');
                            if (sub.Length > 1)
                            {
                                for (int x = 0; x < sub.Length - 1; x++)
                                {
                                    appCodePath2 += @"\" + sub[x];
                                    // Each folder level is checked before it is created. An entry
                                    // name with .. segments that climbs out of the target throws,
                                    // and that entry is skipped.
                                    if (!IsInsideFolder(appCodePath, appCodePath2))
                                    {
                                        throw new ApplicationException("File corrupt (invalid entry name: " + fileName + ")");
                                    }
                                    if (!Directory.Exists(appCodePath2))
                                    {
                                        Directory.CreateDirectory(appCodePath2);
                                    }
                                }
                                fileName = sub[sub.Length - 1];
                            }
                            string path = Path.Combine(appCodePath2, fileName);
                            // Example: with target C:\Apps\X, the entry ..\Y\a resolves to
                            // C:\Apps\Y\a, which lies outside the target and is rejected.
                            if (!IsInsideFolder(appCodePath, path))
                            {
                                throw new ApplicationException("File corrupt (invalid entry name: " + fileName + ")");
                            }

                            // try copying file
                            try
                            {
                                bool ignoreThis = false;
                                foreach (string ext in extensionsToIgnore)
                                {
                                    if (path.ToUpper().EndsWith(ext.ToUpper()))
                                    {
                                        ignoreThis = true;
                                    }
                                }

                                Stream output = null; 

                                if (!ignoreThis)
                                {
                                    // delete the file
                                    if (File.Exists(path))
                                    {
                                        // The existing file is removed, so the new entry fully
                                        // replaces it rather than overwriting its start.
                                        File.Delete(path);
                                    }

                                    // An app.ini entry is written as app.inio, so a half-written
                                    // ini is never seen by the watcher or by ReadAppIni.
                                    // DownloadApplication renames it afterwards.
                                    if (path.EndsWith("app.ini"))
                                    {
                                        path = path + "o";
                                    }

                                    output = File.Create(path);
                                }
                                
                                // Returns without waiting. Writing and closing output happen on
                                // the thread pool, counted by waiting.
                                CopyStreamAsync(gzip, output, null, 0, false, false, ignoreThis);
                            }
                            catch (Exception ex)
                            {
                                throw new ApplicationException("Unable to write to the file: " + path + " (" + ex.Message + ").");
                            }

                            Log("Done copying stream");
                            Log("Closing zip stream");

                            gzip.Close();
                        }
                    }
                    catch (Exception e45)
                    {
                        Log("Error copying files: " + e45.ToString());
                    }

                    // The loop is capped at 1000 passes, and it also ends when the stream is fully
                    // read.
                    if (times > 1000)
                    {
                        cont = false;
                    }

                    if (!input.CanRead || input.Length == input.Position)
                    {
                        cont = false;
                    }
                }
                input.Close();
                input = null;
                DateTime start = DateTime.Now;
                // Background writes may still be running after the last entry, so the method
                // returns only when the counter is zero or throws after two minutes.
                while (waiting > 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (DateTime.Now - start > TimeSpan.FromMinutes(2))
                    {
                        throw new ApplicationException("Timed out writing files");
                    }
                }
            }
            finally
            {
                if (input != null)
                {
                    input.Close();
                }
            }
        }

        /// <summary>
        /// True when candidate resolves to a path under baseFolder. Both are made full paths, and
        /// the base gets exactly one trailing separator, so C:\Apps\X does not match C:\Apps\X2.
        /// The comparison ignores case, and an empty base means the current folder.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string candidate)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(candidate);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens the fixed help page through the same background browser start as the app links.
        /// </summary>
        private void videoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(this, "http://help.example/support/kb.aspx");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the welcome label and the list view, sets their layout, and wires the list's
        /// click handler for the first time. Initialize adds the same handler again.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelWelcome = new System.Windows.Forms.Label();
            this.appList = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // labelWelcome
            // 
            this.labelWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWelcome.Location = new System.Drawing.Point(2, 6);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(668, 21);
            this.labelWelcome.TabIndex = 2;
            this.labelWelcome.Text = "To get started, click an application icon below:";
            // 
            // appList
            // 
            this.appList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.appList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.appList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.appList.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.appList.Location = new System.Drawing.Point(0, 35);
            this.appList.MultiSelect = false;
            this.appList.Name = "appList";
            this.appList.ShowItemToolTips = true;
            this.appList.Size = new System.Drawing.Size(781, 425);
            this.appList.TabIndex = 4;
            this.appList.UseCompatibleStateImageBehavior = false;
            this.appList.Click += new System.EventHandler(this.appList_Click);
            this.appList.BackColor = System.Drawing.Color.White;
            this.appList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // DbfAppMon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.appList);
            this.Controls.Add(this.labelWelcome);
            this.Name = "DbfAppMon";
            this.Size = new System.Drawing.Size(781, 460);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Scope helper for the process error mode. The constructor sets the new mode and keeps the
        /// previous one that SetErrorMode returns, and Dispose restores it. It is meant to be used
        /// in a using block.
        /// </summary>
        public struct ChangeErrorMode : IDisposable
        {
            private int _oldMode;

            [DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
            private static extern int SetErrorMode(int newMode);

            public ChangeErrorMode(ErrorModes mode)
            {
                _oldMode = SetErrorMode((int)mode);
            }

            void IDisposable.Dispose()
            {
                SetErrorMode(_oldMode);
            }
        }

        /// <summary>
        /// Per-server record stored in each list item's Tag. It holds the port as text, the started
        /// process, the folder name and the full folder path.
        /// </summary>
        private class DbfServerIns
        {
            public string Port;
            public Process Proc;
            public string AppName;
            public string Path;
        }

        /// <summary>
        /// Flag values passed to SetErrorMode. They can be combined with |, as Initialize and
        /// CloseAllServers do to silence both fault and open-file dialogs.
        /// </summary>
        [Flags]
        public enum ErrorModes : int
        {
            Default = 0x0,
            FailCriticalErrors = 0x1,
            NoGpFaultErrorBox = 0x2,
            NoAlignmentFaultExcept = 0x4,
            NoOpenFileErrorBox = 0x8000
        }
    }
}
