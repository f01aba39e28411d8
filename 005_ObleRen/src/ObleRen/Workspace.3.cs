/*
 * Loads a worksheet project into the workspace, from a file path or from in-memory data, and wires
 * up its configuration, links, permissions, help, views and hosted controls. It also saves the
 * project, views and single objects, and hosts queued background operations. Open drives startup:
 * the compiler instantiates a Worksheet, its ApplicationData becomes ProjConfig, Load builds the
 * panes, and the hosted windows are then notified in ordered passes. ProjConfig, BizRules,
 * CurrentView and UserSettings are shared state read by the view, permission and save methods, so
 * Open must run before them. Save reaches Serialize, which calls SaveView so the layout is written
 * into ProjConfig before it is saved.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AppSharp.XAML;
using calrora;
using calrora.Splitter;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using Radeo.Utilities;
using Lucene.Net.Search;
using Celium;

namespace ObleRen
{
	public partial class Workspace: SplitterCtl, IServiceProvider, IExtendedProperties, IRestartable,
			IObjectContainer, IQueryEngineHost, IQueuedItemHost, ICeliumTempFileServer
	{
	    /// <summary>
	    /// Returns true on success and false when any step throws; failures go to ReportError and,
	    /// when possible, to the Windows event log under the project short name, so callers never
	    /// see the exception. isData selects data over filename, and isDesign is stored on
	    /// ProjConfig, where it switches views and saving into designer mode.
	    /// </summary>
	    public bool Open(string filename, object data, bool isData, bool isDesign)
		{
			int startTime= Environment.TickCount;

			try
			{
				// The workspace is hidden while it is rebuilt; the finally block shows it again
				// only in interactive mode.
				Visible= false;
				CursorWait();

				if(InteractiveMode)
				{
					// Pumps pending window messages, so the hide and the wait cursor are processed
					// before the long synchronous load blocks the UI thread.
					for(int i=0; i<50; ++i)
						Application.DoEvents();
				}

				SplitterCtl.Worksheet worksheet= new SplitterCtl.Worksheet();
				Compiler comp= new Compiler();
				// The compiler gets the picture library and this workspace as services, so objects
				// built from the file can look them up during instantiation.
				comp.DeriveObject += new Compiler.DeriveObjectHandler(comp_DeriveObject);
				if(PicLookup != null)
					comp.AddService(typeof(ImageLookup), PicLookup);
				comp.AddService(typeof(IQueryEngineHost), this);

				Module[] modules;
				string[] prefixes;

				GetCompilerModules(out modules, out prefixes);
				// For a path, a name ending in .cwb is read as binary: "app.cwb" passes true,
				// while "app.cw" passes false.
				try
				{
				    // A ready Worksheet is used as it is; any other data is cast to byte[] and
				    // instantiated from the stream, so a value of another type fails the cast and
				    // lands in the catch below.
				    if (isData)
				    {
				        if (data is Worksheet)
				        {
				            worksheet = (Worksheet) data;
				        }
				        else
				        {
				            worksheet = (Worksheet) comp.InstantiateFromStream(true, (byte[])data, modules,
				                                 null, prefixes).Object;
				        }
				    }
				    else
						worksheet= (Worksheet)comp.Instantiate(filename.EndsWith(".cwb"), filename, modules,
								 null, prefixes).Object;
					
				}
				catch(Exception e)
				{
					// Every loader failure is wrapped with a prefixed message; the outer catch
					// then reports it and Open returns false.
					throw new ApplicationException("Error loading file: "+e.Message, e);
				}

				// A worksheet without ApplicationData gets a fresh ProjectConfig, so later code
				// can rely on ProjConfig being set.
				ProjConfig= (ProjectConfig)worksheet.ApplicationData;
				if(ProjConfig == null)
					ProjConfig= new ProjectConfig();
				ProjConfig.IsDesigner= isDesign;
				// The link manager comes from the project config and must be assigned before
				// SetUpLinkEvents hooks it; the links themselves are applied later, after
				// FinishedSetup.
				LinkMgr= ProjConfig.WorkspaceLinks;
				SetUpLinkEvents();
				
				ProjConfig.Saving += new EventHandler(ProjConfig_Saving);
				this.GetExecutableFileName(ProjConfig.ShortName);
				this.Reset();

				Load(worksheet);

				try
				{
					// Clears the temporary folder recursively at startup; a failure is only traced
					// and does not stop the load.
					Directory.Delete(GetTempPath(), true);
				}
				catch(Exception e)
				{
					DebugTrace("System", "Unable to clear out temporary folder at startup: "+e.Message);
				}

				if(ColorsChanged != null)
					ColorsChanged(this, null);

				// First of three passes over the hosted windows: handles are created (skipped on a
				// server) and clients get OnLoadComplete. Each control has its own try block, so
				// one failure is reported and the rest still initialize.
				foreach(Control c in worksheet.Windows)
				{
					try
					{
					    if (!Platform.Instance.RunningInServer)
					    {
					        c.CreateControl();
					    }
					    if (c is ICeliumClient)
							((ICeliumClient)c).OnLoadComplete(this);
					}
					catch(Exception e)
					{
						ReportError(this, "Load", "Initializing Objects on Load", "Initializing the object "+c.Name+" failed. ("+e.Message+")", e.ToString(), true, null);
					}
				}
				
				// Second pass clears UserSettings on each control that supports it, after every
				// control has had OnLoadComplete.
				foreach(Control c in worksheet.Windows)
				{
					try
					{
						if(c is ISupportsUserSettings)
							((ISupportsUserSettings)c).UserSettings= null;
					}
					catch(Exception e)
					{
						Utility.PreserveStackTrace(e);
						ReportError(this, "Load", "Initializing Objects on Load", "Initializing the object "+c.Name+" failed. ("+e.Message+")", e.ToString(), true, null);
					}
				}
				
				// As with ProjConfig, missing business rules are replaced by an empty
				// configuration before FinishedSetup.
				BizRules= (BusinessRulesConfig)worksheet.BusinessRules;
				if(BizRules == null)
					BizRules= new BusinessRulesConfig();
				FinishedSetup(null);

				ProjConfig.Owner= this;
				ApplyLinks(LinkManager, this, this, "");
				// Permissions use the versioned file name, e.g. "<app path>\<short name with
				// version>.access".
				LoadPermissions(true);

				if(InteractiveMode)
					ForceResize();
				if(InteractiveMode)
				{
					// LoadView later reads UserSettings.ViewSettings, so both user-setting loads
					// run before the startup view is loaded.
					LoadUserSettings(true);
					LoadUserSettings(false);
				}

				// Help and locale files are taken from beside the project file when opening a
				// path; data has no path, so the application folder is used. For a path, a failing
				// help load is ignored.
				if(!isData)
				{
					string helpFile;

					helpFile= Path.Combine(Path.GetDirectoryName(filename), ProjConfig.ShortName+".help");
					try
					{
						if(File.Exists(helpFile))
							LoadHelp(helpFile);
					}
					catch
					{
					}
					
					LoadLocaleSpecificFiles(Path.GetDirectoryName(filename));
				}
				else
				{
					string helpFile;

					helpFile= Path.Combine(GetAppPath(), ProjConfig.ShortName+".help");
					if(File.Exists(helpFile))
						LoadHelp(helpFile);
					
					LoadLocaleSpecificFiles(GetAppPath());
				}

				if(InteractiveMode)
				{
					// Clearing CurrentView forces a reload, because LoadView returns early when
					// the name already matches the current view.
					if(worksheet.Views.Contains(ProjConfig.StartupView))
					{
						CurrentView= null;
						LoadView(ProjConfig.StartupView);
					}
					else
						LoadView(ProjConfig.StartupView);
				}

				// Last pass: InitializationComplete is called only after the view and user
				// settings are in place.
				foreach(Control c in worksheet.Windows)
				{
					try
					{
						if(c is ISupportsInitDone)
							((ISupportsInitDone)c).InitializationComplete();
					}
					catch(Exception e)
					{
						Utility.PreserveStackTrace(e);
						ReportError(this, "Load", "Initializing Objects on Load", "Initializing the object "+c.Name+" failed. ("+e.Message+")", e.ToString(), true, null);
					}
				}

				return true;
			}
			catch(Exception e)
			{
				Utility.PreserveStackTrace(e);
				ReportError(this, "OpeningWorksheet", "Startup Failed", "Error Starting Server: "+e.Message+".", e.ToString(), true, null);
				
				// Writing to the event log is best effort; creating the source can throw, for
				// example when it already exists, and any such error is swallowed.
				try
				{
					EventLog.CreateEventSource(ProjConfig.ShortName, "Application");
					EventLog.WriteEntry(ProjConfig.ShortName,
							"The application could not be started",
							EventLogEntryType.Error,
							1, (Int16)0, Encoding.ASCII.GetBytes(e.ToString()));
				}
				catch
				{
				}

				return false;
			}
			finally
			{
				CursorDefault();
				if(InteractiveMode)
					Visible= true;
			}
		}

		/// <summary>
		/// Builds "&lt;application path&gt;\&lt;name&gt;.access", where name is
		/// ProjConfig.ShortName or, with appendVer, the short name with version; ShortName "Sales"
		/// and appendVer false gives "...\Sales.access".
		/// </summary>
		internal string GetPermissionsFileName(bool appendVer)
		{
			string filename;

			filename= GetAppPath();
			filename= Path.Combine(filename, (appendVer ? GetShortNameWithVersion() : ProjConfig.ShortName)+".access");
			return filename;
		}

		/// <summary>
		/// When the permissions file exists, it is compiled into a SecManager that becomes
		/// currPermissions; otherwise the permissions in ProjConfig are told that loading is
		/// complete. Any error falls back to ProjConfig.Permissions and is reported, so startup
		/// continues.
		/// </summary>
		void LoadPermissions(bool appendVer)
		{
			try
			{
				string permFile= GetPermissionsFileName(appendVer);

				if(File.Exists(permFile))
				{
					Module[] modules;
					string[] prefixes;
					GetCompilerModules(out modules, out prefixes);

					SecManager sec= new SecManager();
					Compiler comp= new Compiler();
					sec= (SecManager)comp.Instantiate(permFile, modules,
							null, prefixes).Object;

					currPermissions= sec;
					sec.OnLoadComplete(this);
				}
				else
				{
					ProjConfig.Permissions.OnLoadComplete(this);
				}
			}
			catch(Exception e)
			{
				currPermissions= ProjConfig.Permissions;
				ReportError(this, "Loading Security Access Settings", "Error loading user permissions file", "The application was unable to load the permissions (security access) file due to an error in the file: "+e.Message+". The application has started with default access enabled, only administration access may be available.", e.ToString(), true, null);
			}
		}

		public void StartCheckInstancing()
		{
			// For single instance check we fire a thread so it won't block
			if(ProjConfig.SingleInstance && !ProjConfig.IsDesigner)
			{
				// Runs the CheckInstancing method by name; only single-instance projects outside
				// the designer perform the check.
				SafeInvokeHelper.StartThread(this, "CheckInstancing");
			}
		}
		
		public void SetUpView(string viewName)
		{
			// Registers each direct child control through AddControl; viewName is not used.
			foreach(Control c in this.Controls)
			{
				AddControl(c);
			}
		}

		public object Root
		{
			get
			{
				return this.Controls;
			}
		}

		public void SuspendOperations(string reason)
		{
			// ObjectFinder maps each matching object to a path; each path is resolved again and
			// the object is told to suspend with the given reason. ResumeOperations mirrors this.
			Hashtable objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumCloseNotification));
			foreach(string path in objs.Values)
			{
				ICeliumCloseNotification note= Resolve(path) as ICeliumCloseNotification;
				note.SuspendOperations(reason);
			}
		}

		public void ResumeOperations()
		{
			Hashtable objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumCloseNotification));
			foreach(string path in objs.Values)
			{
				ICeliumCloseNotification note= Resolve(path) as ICeliumCloseNotification;
				note.ResumeOperations();
			}
		}

		/// <summary>
		/// Returns false as soon as an editor refuses to close its pop-ups, before any close
		/// notification has been sent. Otherwise every closable object is closed, the job threads
		/// are aborted and true is returned.
		/// </summary>
		public bool ClosePopUps()
		{
			Hashtable objs;
			objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(IVisualNodeEditor));
			foreach(string path in objs.Values)
			{
				IVisualNodeEditor obj= Resolve(path) as IVisualNodeEditor;
				if(!obj.ClosePopUps())
					return false;
			}

			objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumCloseNotification));
			foreach(string path in objs.Values)
			{
				ICeliumCloseNotification obj= Resolve(path) as ICeliumCloseNotification;
				obj.Close(true);
			}

			if (this.jobThreads != null)
			{
			    List<Thread> safeCopy = null;
                lock (this.jobThreads)
                {
                    safeCopy = new List<Thread>(this.jobThreads); // lock & replicate
                }
                // out of the lock to prevent "dead lock"
                foreach (Thread t in safeCopy)
                {
                    try
                    {
						// An abort failure is traced and the loop continues with the next thread.
						t.Abort();

                    }
                    catch(Exception e)
                    {
						DebugTrace("System", "Cannot abort thread on close: "+e.ToString());
					}
                }
			}

			return true;
		}

		/// <summary>
		/// Save calls UndoPluginChanges before serializing and this method afterwards, so the file
		/// is written without plugin changes, which are then reapplied. Paths that don't resolve to
		/// a plugin are skipped.
		/// </summary>
		void RedoPluginChanges()
		{
			Hashtable objs;
			objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumPlugin));
			foreach(string path in objs.Values)
			{
				ICeliumPlugin plugin= Resolve(path) as ICeliumPlugin;
				if(plugin != null)
					plugin.RedoChanges();
			}
		}

		void UndoPluginChanges()
		{
			Hashtable objs;
			objs= ObjectFinder.GetObjectsList(TopLevelControls, typeof(ICeliumPlugin));
			foreach(string path in objs.Values)
			{
				ICeliumPlugin plugin= Resolve(path) as ICeliumPlugin;
				if(plugin != null)
					plugin.UndoChanges();
			}
		}

		/// <summary>
		/// The project file and the help file beside it are both checked for read-only first, so
		/// neither is written when either is locked. On failure the user sees a message box, dirty
		/// becomes true and false is returned.
		/// </summary>
		public bool Save(string filename)
		{
			try
			{
				string helpFile;
				helpFile = Path.Combine(Path.GetDirectoryName(filename), ProjConfig.ShortName + ".help");

				if(File.Exists(helpFile) && (File.GetAttributes(helpFile) & FileAttributes.ReadOnly) > 0)
					throw new ApplicationException("The help file is readonly");

				if (File.Exists(filename) && (File.GetAttributes(filename) & FileAttributes.ReadOnly) > 0)
					throw new ApplicationException("The file is readonly");

				// User settings are saved first, and plugin changes are undone so serialization
				// captures the state without them; the help file is written and the plugin changes
				// reapplied afterwards.
				SaveUserSettings();
				UndoPluginChanges();
				Serialize(filename);
				SaveHelp(helpFile);
				RedoPluginChanges();
				dirty= false;
				return true;
			}
			catch(Exception e)
			{
				MessageBox.Show(this, "The file could not be saved. "+e.Message, "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
				dirty= true;
				return false;
			}
		}
		
		/// <summary>
		/// Acts only on controls hosted in a SysTrayPopUp; sender must be a Control. A raised alert
		/// asks a parent that can show windows to cascade this control into view; a cleared alert
		/// raises HideSysTrayAlert.
		/// </summary>
		public void SignalAlertChange(bool signal, object sender, string path)
		{
			Control c= sender as Control;
			Control top= c.TopLevelControl;
			
			if(top is SysTrayPopUp)
			{
				if(signal)
				{
					if(ShowSysTrayAlert != null)
						if(c.Parent is ICanShowWindows)
							((ICanShowWindows)c.Parent).CascadeShowWindow(c);
				}
				else
				{
					if(HideSysTrayAlert != null)
						HideSysTrayAlert(null, null);
				}
			}
		}

		/// <summary>
		/// Only controls placed directly in a SplitterCtl are handled; other objects and unknown
		/// property names are ignored. Title, Icon and CaptionBar rewrite the pane properties, keep
		/// the values not being changed, then refresh the captions.
		/// </summary>
		public void SetExtendedProperty(object obj, string propName, object val)
		{	
			Control c= obj as Control;
			if(c == null)
				return;
			
			SplitterCtl splitter= c.Parent as SplitterCtl;
			if(splitter == null)
				return;
				
			switch(propName)
			{
				case "Name":
					// Renaming also renames the splitter item, so the pane stays tied to the
					// control; nothing happens when the name is unchanged.
					string origName= c.Name;
					c.Name= val.ToString();
					if(origName != c.Name)
						splitter.RenameItem(origName, c.Name);
					break;
				case "Title":
					SplitterPane pane= splitter.GetSplitterPane(c.Name);
					if(pane == null)
						break;
					if(pane.Title != val.ToString())
					{
						splitter.SetPaneProperties(c.Name, pane.ImageGroup, pane.ImageItem, val.ToString(), pane.StaticFrame);
						splitter.RefreshCaptions();
					}
					break;
				case "Icon":
					SplitterPane pane2= splitter.GetSplitterPane(c.Name);
					if(pane2 == null)
						break;
					ImageReference imgRef= (ImageReference)val;
					splitter.SetPaneProperties(c.Name, imgRef.Group, imgRef.Item, pane2.Title, pane2.StaticFrame);
					splitter.RefreshCaptions();
					break;
				case "CaptionBar":
					SplitterPane pane3= splitter.GetSplitterPane(c.Name);
					if(pane3 == null)
						break;
					// val must be a bool: true gives a static caption frame, false disables it.
					bool frame= (bool)val;
					SplitterPane.eFrameType frameType;
					if(frame)
						frameType= SplitterPane.eFrameType.Static;
					else
						frameType= SplitterPane.eFrameType.Disabled;
					
					splitter.SetPaneProperties(c.Name, pane3.ImageGroup, pane3.ImageItem, pane3.Title, frameType);
					splitter.RefreshCaptions();
					break;
			}
		}

		/// <summary>
		/// Reads the same four properties that SetExtendedProperty writes. Icon returns the image
		/// found at small-icon width, and CaptionBar is true only for a static frame. Missing
		/// panes, non-controls and unknown names give null.
		/// </summary>
		public object GetExtendedProperty(object obj, string propName)
		{
			if(!(obj is Control))
				return null;
			
			Control c= (Control)obj;
			SplitterCtl splitter= c.Parent as SplitterCtl;
			if(splitter == null)
				return null;

			switch(propName)
			{
				case "Name":
					return c.Name;
				case "Title":
					SplitterPane pane= splitter.GetSplitterPane(c.Name);
					if(pane != null)
						return pane.Title;
					break;
				case "Icon":
					SplitterPane pane2= splitter.GetSplitterPane(c.Name);
					if(pane2 != null)
						return PicLookup.FindImage(pane2.ImageGroup, pane2.ImageItem, GxUtils.Instance.SmallIconSize.Width);
					break;
				case "CaptionBar":
					SplitterPane pane3= splitter.GetSplitterPane(c.Name);
					if(pane3 != null)
						return (pane3.StaticFrame == SplitterPane.eFrameType.Static);
					break;
			}
			return null;
		}

		public bool ContainsObject(object obj)
		{
			Control c= obj as Control;
			if(c == null)
				return false;

			// Membership is decided by control name alone, so two controls with the same name
			// count as the same object.
			return this.RunningPanesByDataItem.Contains(c.Name);
		}
		
		/// <summary>
		/// Extends the base set of system controls with property editors and service template
		/// trees.
		/// </summary>
		protected override bool IsSystemControl(Control ctl)
		{
			if(!base.IsSystemControl(ctl))
			{
				if(ctl is PropertyEditor || ctl is ServiceTemplateTree)
					return true;
				
				return false;
			}
			return true;
		}
		
		public void SetDefaultView()
		{
			// Captures the current layout as the "Default" view and stores a clone of it as
			// DefaultView, which LoadView uses for views that have no data.
			DefaultView= GetWorksheetViewMemento("Default", "Default", null);
			DefaultView= (SplitterCtl.WorksheetView)Utility.Clone(DefaultView);
		}
		
		public void SetUpTimer(int seconds, EventHandler handler)
		{
			AddTimer(seconds, handler);
		}

		void CursorWait()
		{
			if(InteractiveMode)
				Cursor.Current= Cursors.WaitCursor;
		}

		void CursorDefault()
		{
			if(InteractiveMode)
				Cursor.Current= Cursors.Default;
		}

		/// <summary>
		/// Copies an object by saving it to the tokenized byte form and instantiating those bytes
		/// into a new instance of the same type, which therefore needs a public parameterless
		/// constructor.
		/// </summary>
		object XamlClone(object obj)
		{
			byte[] bytes= SaveObject(obj);
			obj= System.Activator.CreateInstance(obj.GetType());
			return InstantiateXaml(obj, bytes);
		}

		/// <summary>
		/// Returns at once when the named view is already current. Designers load the view data
		/// directly and users get a fresh copy of it; outside the designer, a saved user layout
		/// stored under the same name takes precedence over both.
		/// </summary>
		internal void LoadView(string viewName)
		{
			if(CurrentView == viewName)
			{
				return;
			}

			CursorWait();

			CurrentView= viewName;
			SplitterCtl.WorksheetView worksheet= null;
			SplitterCtl.WorksheetView worksheetCopy= null;
			
			foreach(ProjectConfig.View view in ProjConfig.Views)
			{
				if(view.Title == viewName)
				{
					view.UserCopy= null;

					if(view.UserCopy == null)
					{
						if(view.ViewData == null)
							view.ViewData= DefaultView;
						view.UserCopy= (SplitterCtl.WorksheetView)XamlClone(view.ViewData);
					}

					if(view.ViewData == null)
					{
						view.ViewData= (SplitterCtl.WorksheetView)XamlClone(DefaultView);
						worksheet= view.ViewData;
						worksheetCopy= worksheet;
						break;
					}
					
					if(ProjConfig.IsDesigner)
					{
						worksheet= view.ViewData;
						worksheetCopy= view.ViewData;
						break;
					}
					// worksheetCopy holds the project's own layout and is the fallback when the
					// chosen layout fails to load.
					worksheet= view.UserCopy;
					worksheetCopy= view.ViewData;
					break;
				}
			}
			
			if(!ProjConfig.IsDesigner && UserSettings != null && UserSettings.ViewSettings != null)
				if(UserSettings.ViewSettings.Contains(viewName))
					worksheet= ((UserOptionsConfig.ViewData)UserSettings.ViewSettings[viewName]).SplitterData;
			
			if (!Platform.Instance.RunningInServer)
			{
			    // Layouts are applied only when not running on a server. If loading throws, No
			    // retries the same layout, while Yes logs a defaulted view and loads the project
			    // layout instead.
			    while (true)
			    {
			        try
			        {
			            LoadWorksheetView(worksheet);
			        }
			        catch (Exception e)
			        {
			            DialogResult res =
			                MessageBox.Show(this,
			                    "There was a problem loading your customized layout for this view. The error was '" +
			                    e.Message +
			                    "'.\r\n\r\nDo you want to load the default view instead? Click Yes to load the default view, or No to try again.",
			                    "Error", MessageBoxButtons.YesNo);
			            if (res == DialogResult.No)
			            {
			                continue;
			            }
                     
			            if (res == DialogResult.Yes)
			            {
			                ReportError(this, "DefaultedView", "View has been defaulted",
			                    "The view has been set to its default, and the error was logged.", e.ToString(), true,
			                    null);
			                LoadWorksheetView(worksheetCopy);
			            }
			        }
			        break;
			    }
			}

			CursorDefault();
		}

		/// <summary>
		/// Stores the current layout under the current view title, appending a new view entry when
		/// none matches. Designers write it into the project view; users write it into
		/// UserSettings.ViewSettings, keyed by the view ID. Errors are reported rather than thrown.
		/// </summary>
		internal void SaveView()
		{
			try
			{
			ProjectConfig.View foundView= null;
			foreach(ProjectConfig.View view in ProjConfig.Views)
			{
				if(view.Title == CurrentView)
				{
					foundView= view;
					break;
				}
			}

			if(foundView == null)
			{
				foundView= new ProjectConfig.View();
				foundView.Title= CurrentView;
				ArrayList viewList= new ArrayList(ProjConfig.Views);
				viewList.Add(foundView);
				ProjConfig.Views= (ProjectConfig.View[])viewList.ToArray(typeof(ProjectConfig.View));
			}

			SplitterCtl.WorksheetView worksheetView= GetWorksheetViewMemento("Default", "Default", null);

			if(!ProjConfig.IsDesigner)
			{
				UserOptionsConfig.ViewData newData= new UserOptionsConfig.ViewData();
				newData.SplitterData= worksheetView;
				newData.ViewName= foundView.ID;
				UserSettings.ViewSettings[foundView.ID]= newData;
			}
			else
				foundView.ViewData= worksheetView;
			}
			catch(Exception e)
			{
				ReportError(this, "SaveView", "Saving View", "An error occurred when trying to save the layout. "+e.Message, e.ToString(), true, null);
			}

		}

		/// <summary>
		/// Same as the full overload with setup enabled.
		/// </summary>
		public static object ConstructItem(IQueryEngineHost host, ImageLookup picLookup, object data, object root)
		{
			return ConstructItem(host, picLookup, data, root, true);
		}

		/// <summary>
		/// Builds an object from markup text, an ArrayList or compiled bytes, using the
		/// ServiceTemplateTree module and namespace lists plus their additional entries. Controls
		/// are hidden after construction. With setupAlso, the object gets FinishedSetup,
		/// OnLoadComplete and cleared user settings; setup errors appear as a tray notification,
		/// and the object is still returned.
		/// </summary>
		public static object ConstructItem(IQueryEngineHost host, ImageLookup picLookup, object data, object root, bool setupAlso)
		{
			Compiler comp= new Compiler();
			if(picLookup != null)
				comp.AddService(typeof(ImageLookup), picLookup);
			comp.AddService(typeof(IQueryEngineHost), host);
			object obj= null;

			byte[] buffer= null;
			// Data of any other type leaves buffer null.
			if(data is string)
			{
				buffer= comp.Compile((string)data);
			}
			else if (data is ArrayList)
			{
				buffer= comp.Compile((ArrayList)data);
			}
			else if (data is byte[])
			{
				buffer= (byte[])data;
			}
			
			ArrayList moduleList= new ArrayList();
			moduleList.AddRange(ServiceTemplateTree.CompilerModules);
			moduleList.AddRange(ServiceTemplateTree.AdditionalModules);
			Module[] modules= (Module[])moduleList.ToArray(typeof(Module));

			ArrayList nsList= new ArrayList();
			nsList.AddRange(ServiceTemplateTree.CompilerNamespaces);
			nsList.AddRange(ServiceTemplateTree.AdditionalNamespaces);
			string[] prefixes= (string[])nsList.ToArray(typeof(string));
			
			Compiler.InstantiateParams parms= new Compiler.InstantiateParams();
			parms.buffer= buffer; parms.modules= modules; parms.root= root; parms.prefixes= prefixes;
			obj= comp.Instantiate(parms).Object;

			if(obj is Control)
				((Control)obj).Hide();

			if(setupAlso)
			{
				try
				{
					if(obj is IXAMLItem)
						((IXAMLItem)obj).FinishedSetup(host as IServiceProvider);
					if(obj is ICeliumClient)
						((ICeliumClient)obj).OnLoadComplete(host);
					if(obj is ISupportsUserSettings)
						((ISupportsUserSettings)obj).UserSettings= null;
				}
				catch(Exception e)
				{
					Shell_NotifyIconEx sysTrayform= new Shell_NotifyIconEx();
					// The host's main window must be a Form, since its icon is used for the
					// notification.
					sysTrayform.AddNotifyBox(((Form)host.GetMainWindow()).Icon.Handle, "Error Loading Control", "Exception was raised during construction", e.Message+" ("+e.GetType().Name+")");
					sysTrayform.Dispose();
				}
			}

			return obj;
		}

		public string UserFilename
		{
		    get { return Owner.UserFilename; }
		}

		/// <summary>
		/// Type values are saved through TypeSerializerSurrogate.
		/// </summary>
		static Hashtable GetSaveSurrogates()
		{
			Hashtable h= new Hashtable();
			h.Add(typeof(System.Type),
					typeof(TypeSerializerSurrogate));
			return h;
		}
		
		public static void SaveObject(TextWriter writer, object obj)
		{
			SaveObject(writer, obj, true);
		}

		/// <summary>
		/// Saves obj as its own root, named after its type, with all localizable resources
		/// included.
		/// </summary>
		public static void SaveObject(TextWriter writer, object obj, bool optimalOutput)
		{
			SaveHelper h= new SaveHelper();
			h.LocalizableSaveAction= SaveHelper.LocalizableSaveActionType.AllResources;
			Compiler.Save(h, true, obj, 
					obj, "", obj.GetType().Name, null, 
					writer,
					GetSaveSurrogates(), optimalOutput);
		}
    
        /// <summary>
        /// Saves the object as text, reads that text into a tokenizer and returns the tokenizer's
        /// saved bytes, the form that XamlClone and the binary file overload use.
        /// </summary>
        public static byte[] SaveObject(object obj)
        {
            StringWriter writer = new StringWriter();
            SaveObject(writer, obj);
            
            Tokenizer tokenizer= Compiler.SetUpNewTokenizer();
            tokenizer.Read(writer.ToString());
        	MemoryStream memStream= new MemoryStream();
        	tokenizer.Save(memStream);
        	return memStream.ToArray();
        }

        public ImageLookup GetPictureLibrary()
        {
            return PicLookup;
        }

		public static void SaveObject(string filename, object obj)
		{
			Compiler.Save(obj, 
					obj, "", obj.GetType().Name, null, filename,
					GetSaveSurrogates());
		}

		/// <summary>
		/// binaryText true writes the tokenized bytes from SaveObject(object); false writes the
		/// text form.
		/// </summary>
		public static void SaveObject(bool binaryText, string filename, object obj)
		{
			if(binaryText)
			{
				byte[] bytes= SaveObject(obj);
				FileStream output= File.Create(filename);
				output.Write(bytes, 0, bytes.Length);
				output.Close();
			}
			else
				SaveObject(filename, obj);
		}

		/// <summary>
		/// Exports a localization template for this workspace and confirms it with a message box.
		/// </summary>
		public void SaveLocaleFilter(string filename)
		{
			LocalizationExporter exp= new LocalizationExporter(filename);
			exp.Start(this);
			MessageBox.Show(this, "Successfully created localization template file: "+filename);
		}

		/// <summary>
		/// Puts ProjConfig and BizRules into a fresh worksheet memento and saves it. SaveView runs
		/// before Compiler.Save, so the current layout is in ProjConfig when it is written.
		/// "app.cw" ends with "cw" and stays text, while "app.cwb" does not and is converted to
		/// binary; Compiler.Save's hashtable is returned in each case.
		/// </summary>
		public Hashtable Serialize(string filename)
		{
			SplitterCtl.Worksheet worksheet= GetWorksheetMemento();
			worksheet.ApplicationData= ProjConfig;
			worksheet.BusinessRules= BizRules;
			SaveView();
			
			Hashtable h= new Hashtable();
			h.Add(typeof(System.Type),
					typeof(TypeSerializerSurrogate));

			Hashtable h2= Compiler.Save(worksheet, worksheet, "",
					typeof(SplitterCtl.Worksheet).Name, null, filename, h);
			
			if(filename.EndsWith("cw"))
				return h2;
			
			if(filename.EndsWith("cwb"))
			{
				Compiler.ConvertFileToBinary(filename);
				return h2;
			}

			return h2;
		}
		
		public void LogText(string str)
		{
			// Each entry is appended with a CR LF line ending.
			queryTracer.Append(str+"\r\n");
		}

		object GwsFind(string path)
		{
			return ObjNavigatorMgr.GwsFind(Controls, path);
		}

		public void QueuedItemFireFinishedOnUIThread(QueuedItem item)
		{
			item.FireFinishedOnUIThread();
		}

		/// <summary>
		/// Exceptions from the failure handler are written to the console, so they don't leave this
		/// method.
		/// </summary>
		public void QueuedItemFireFailedOnUIThread(QueuedItem item, Exception ex, string status)
		{
			try
			{
				item.FireFailedOnUIThread(ex, status);
			}
			catch(Exception e)
			{
				Console.WriteLine("Queued job failed: "+e.ToString());
			}
		}

		/// <summary>
		/// The progress dialog is updated only in interactive mode and only for AbortiveWithStatus
		/// items; at 100 percent it is hidden before the final status is set. The Progress event is
		/// raised for every update.
		/// </summary>
		public void QueuedItemStatusUpdate(QueuedItem item, string text, double perc)
		{
			if(ProgDialog != null)
				if(item.OpType == OperationType.AbortiveWithStatus)
					if(InteractiveMode)
					{
						if(perc == 100)
							ProgDialog.Hide();
						ProgDialog.SetStatus(this, item, text, perc);
					}

			if(Progress != null)
			{
				ProgressEventArgs args= new ProgressEventArgs();
				args.Percent= perc;
				args.Text= text;
				Progress(this, args);
			}
		}

        /// <summary>
        /// Configures a QueuedItem that names methodName on target with parameters. In interactive
        /// mode the progress dialog is created once, owned by the main window, and shown only for
        /// AbortiveWithStatus operations.
        /// </summary>
        public QueuedItem QueueOperation(OperationType opType, string title,
            object target, string methodName, params object[] parameters)
		{
			QueuedItem qi;
			qi= new QueuedItem(this);
			qi.Target= target;
			qi.Title= title;
			qi.MethodName= methodName;
			qi.Parameters= parameters;
			qi.OpType= opType;
			
			if(InteractiveMode)
			{
				if(ProgDialog == null)
				{
					ProgDialog= new ProgressDialog();
					((AppFrame)GetMainWindow()).AddOwnedForm(ProgDialog);
				}
				if(opType == OperationType.AbortiveWithStatus)
					ProgDialog.Show();
			}

			return qi;
		}

		/// <summary>
		/// Uses the path SubMgr already knows; otherwise it searches the controls, which requires
		/// the GUI thread, and takes the first match. Only query source sessions are registered
		/// with SubMgr, so other objects are searched again on each call. Throws when the object is
		/// not found.
		/// </summary>
		public string GetObjectPath(ICeliumClient obj)
		{
			string path= SubMgr.LookupObject(obj);
			if(path == null)
			{
				if(InvokeRequired)
					throw new ApplicationException("GetObjectPath can only be invoked from the GUI thread");

				Hashtable list= ObjectFinder.GetObjectsList(Controls, typeof(ICeliumClient), obj);
				if(list.Count == 0)
					throw new ApplicationException("Object not found in workspace");

				path= Utility.GetFirst(list.Values).ToString();

				if(obj is IQuerySourceSession)
				{
					SubMgr.RegisterPath(path, obj as IQuerySourceSession);
				}

				return path;
			}
			return path;
		}

		/// <summary>
		/// Resolves id through the navigator, which may replace props with the provider for the
		/// found object; a resolve failure becomes an ApplicationException. A missing object gives
		/// title "(#REF not found)". Help topics and strings give their own title, and other
		/// objects use their Title and Icon extended properties, with image set to the icon's ComID
		/// or left empty.
		/// </summary>
		public string ResolveObjectProperties(string id, out string title, out string image)
		{
			object obj= null;
			IExtendedProperties props= this;
			try
			{
				obj= ObjNavigatorMgr.GwsFind(Controls, id, ref props, false, "");
			}
			catch(Exception)
			{
				throw new ApplicationException("The path '"+id+"' could not be resolved");
			}
			
			if(obj == null)
			{
				title= "(#REF not found)";
				image= "";
				return "";
			}
			
			if(obj is HelpTopicItem)
			{
				title= ((HelpTopicItem)obj).Title;
				image= "";
			}
			else if(obj is string)
			{
				title= (string)obj;
				image= null;
			}
			else
			{
				title= (string)props.GetExtendedProperty(obj, "Title");
				ImageReference imgRef= (ImageReference)props.GetExtendedProperty(obj, "Icon");
				if(imgRef == null)
					image= "";
				else
					image= imgRef.ComID;
			}
			return null;
		}
	}
}
