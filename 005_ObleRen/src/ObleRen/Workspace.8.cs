/*
 * Nested types of the workspace control. ProjectConfig is the serializable application
 * configuration, covering colours, views, converters, jobs, hyperlinks, expiry, registration,
 * auto-update and the system tray. ActionRetryDetails records one insert, update or delete so it
 * can be run again with a set of warning codes to ignore. AsyncEventsTransaction enlists in a
 * transaction and collects business events; on commit it drops duplicates under each rule's
 * throttle filter and fires the rest, either inline or on a started thread. The file ends with
 * enums and delegates used across the workspace.
 */
using System;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using AppSharp.XAML;
using Radeo.Utilities;
using ITxnEnlist = Radeo.Utilities.Utility.ITxnEnlist;
using ZenriNex;
using calrora;
using calrora.Splitter;

namespace ObleRen
{
	public partial class Workspace : SplitterCtl, IServiceProvider, IExtendedProperties, ICeliumTempFileServer, IRestartable, IObjectContainer, IQueryEngineHost, IQueuedItemHost
	{
		public partial class ProjectConfig : IRestartable, ISerializePrepare, IVersionInformation, IAppDescription
		{
			public bool QRSupport = true;

			public int FormHorizFields = 4;
			public bool AllowSelfUpgrade = true;

			public List<ScriptLibraryPlugin> ScriptPlugins = new List<ScriptLibraryPlugin>();
			public System.Drawing.Color ApplicationColor = SystemColors.Control;
			public System.Drawing.Color ApplicationColorLight = SystemColors.ControlLight;
			public System.Drawing.Color ApplicationColorLighter = SystemColors.ControlLightLight;
			public System.Drawing.Color ApplicationSelectionColor = SystemColors.Highlight;
			public System.Drawing.Color ApplicationColor2 = SystemColors.Control;
			public System.Drawing.Color ApplicationColorLight2 = SystemColors.ControlLight;
			public System.Drawing.Color ApplicationColorLighter2 = SystemColors.ControlLightLight;
			public System.Drawing.Color ApplicationSelectionColor2 = SystemColors.Highlight;
			public System.Drawing.Color ApplicationColor3 = SystemColors.Control;
			public System.Drawing.Color ApplicationColorLight3 = SystemColors.ControlLight;
			public System.Drawing.Color ApplicationColorLighter3 = SystemColors.ControlLightLight;
			public System.Drawing.Color ApplicationSelectionColor3 = SystemColors.Highlight;
			public System.Drawing.Color ApplicationButtonColor = System.Drawing.Color.FromName("#E7A866");
			public System.Drawing.Color ApplicationBannerOverrideColor = System.Drawing.Color.Empty;

			public List <TypeServiceEntry> TypeServices = new List <TypeServiceEntry> ();
			public Dictionary<string, TypeServiceEntry> TypeServicesByType = new Dictionary<string, TypeServiceEntry>();
			public UserDatabaseConfig UsersDatabase = new UserDatabaseConfig();
			public WorkflowSettingsConfig WorkflowSettings = new WorkflowSettingsConfig();
			public TutorialMgr.TutorialGroup[] TutorialGroups = new TutorialMgr.TutorialGroup[0];

			public string StartupView = "Default";

			[System.ComponentModel.Description("Whether to save and load user settings files from the local settings folder")]
			public bool SupportUserSettings = true;

			public string LastBuildDate = "";

			[System.ComponentModel.Description("A message that will be displayed to the user at startup. eg. This application is no longer supported, please upgrade to the next version")]
			public string StartupMessage = "";

			[System.ComponentModel.Description("The warning ID associated with the startup message, allowing users to disable the message")]
			public string StartupMessageID = "";

			public HyperlinkManagerConfig HyperlinkManager  = new HyperlinkManagerConfig();

			/// <summary>
			/// Items is null until configured; Enabled defaults to false.
			/// </summary>
			[Serializable] public class HyperlinkManagerConfig
			{
				[Serializable] public class HyperlinkItem
				{
					public string Prefix;
					public string Source;
					public string CType;
					public string View;
					public string Window;
				}

				public HyperlinkItem[] Items;
				public bool Enabled;

			}


			public enum BannerContentType
			{
				None,
				DateAndTime
			}

			/// <summary>
			/// ExpireDate is kept as a string and is null by default; expiry is off unless
			/// EnableExpiration is set.
			/// </summary>
			public ExpirationDetails ExpireInfo = new ExpirationDetails();

			[Serializable] public class ExpirationDetails
			{
				public bool EnableExpiration = false;
				public string ExpireDate = null;
				public string UrlOnExpire = null;
				public int ExpirationInDays = 30;
			}

			public RegistrationDetails RegInfo = new RegistrationDetails();
			
			[Serializable] public class RegistrationDetails   
			{
				public bool EnableRegistration = false;
				public string PurchaseUrl = null;
			}

			/// <summary>
			/// An untyped table; the attribute names FileConverterItem as its element type and
			/// ConverterName as the field tied to its entries.
			/// </summary>
			[ContainsType(typeof(FileConverterItem), "ConverterName")]
			public Hashtable FileConverters = new Hashtable();

			[RestartOnChange]
			public SysTrayConfig SysTray = new SysTrayConfig ();

			[Serializable] public class SysTrayConfig
			{
				public bool Enabled = false;
				public SmallImageReference Icon = null;
				public string Tooltip;
				public bool AutoPopup;
				public System.Drawing.Color BackColor;
				public int DefaultPopupMins = 10;
				public int DefaultHeight = 400;
				public int DefaultWidth = 200;
				public string Title;
				public Container PopUpForm = new Container();
			}

			/// <summary>
			/// Marked NonSerialized, so its value is not stored with the configuration; a formatter
			/// that skips field initializers would restore it as false rather than true.
			/// </summary>
			[NonSerialized, Browsable(false)]
			public bool IsDesigner = true;


			[NonSerialized, Browsable(false)]
			public bool IsDesigner2 = true;

			public PublishConfig AutoUpdate = new PublishConfig();

			[Serializable] public class PublishConfig
			{
				public bool EnableAutoUpdates = false;
				public string UpdatesFolderUrl;
				public string FileNameWithoutExtension;

				public string FtpServer;

				/// <summary>
				/// Joins the folder, GetUpdateFileName and the extension: with UpdatesFolderUrl
				/// "pub", FileNameWithoutExtension "App" and extension "zip" the result is
				/// "pub/App.zip".
				/// </summary>
				public string GetFullyQualifiedUpdateFileName(ProjectConfig config, string extension)
				{
					return this.UpdatesFolderUrl+"/"+GetUpdateFileName(config)+"."+extension;
				}

				public string GetUpdateFileName(ProjectConfig config)
				{
					ArrayList items = new ArrayList(config.Version.Split(new char[] { '.' }));
					items.RemoveRange(1,3);
					items.Add("0");
					string versionWithoutBuidNumber = String.Join(".", ((string[])items.ToArray(typeof(string))));
					return FileNameWithoutExtension;
				}
			}


			[RestartOnChange]
			public View[] Views = new View[0];

			[Serializable] public class View
			{
				public string Title;

				/// <summary>
				/// Mirrors Title; the setter ignores its value, so writing ID has no effect.
				/// </summary>
				[Browsable(false)] public string ID
				{
					get{return Title;}
					set{}
				}

				public LargeImageReference Icon;

				public string SortIndex;

				public WorksheetView ViewData;

				[NonSerialized]
				public WorksheetView UserCopy;
			}

			public PropertyLinkManager WorkspaceLinks = new PropertyLinkManager();
			
			[RestartOnChange]
			public CustomMenuConfig CustomMenus = new CustomMenuConfig();

			public ObjectLibrary ReUsableObjects = new ObjectLibrary();

			[Serializable] public class ObjectLibrary
			{
				[Serializable] public class ObjectLibraryItem
				{
					public string Name;
					[Memo]
					public string Xaml;
					[Memo]
					public string Notes;
				}

				public ObjectLibraryItem[] Library = new ObjectLibraryItem[0];
			}

			[Serializable] public class UserOptionItem
			{
				public string ID;

				public string Title;

				[Browsable(true),SupportsPolymorphism(typeof(ControlLib.TextBoxCtl))]
				public IEditControl DisplayControl;

				[Memo]
				public String HelpPopUp;

				public int Width = 0;

				public string DefaultValue;
			}

			public SecManager Permissions = new SecManager();
			
			[Serializable] public class TypeServiceEntry
			{
				public string SchemaUri;
				public string CTypeName;
				public TypeServices Services = new TypeServices();

				/// <summary>
				/// Each new instance gets a fresh GUID string.
				/// </summary>
				public string ID = Guid.NewGuid().ToString();
			}

			[Serializable] public class FileConverterItem : ISupportsUserSettings
			{
				public string ConverterName;

				public bool Enabled = true;

				[SupportsPolymorphism(typeof(FileConverterBase))]
				public FileConverterBase Converter;

				private FileConverterItemUserSettings userSettings = null;

				/// <summary>
				/// With user settings where Override is true and Enabled is false, this returns
				/// false even if the item's own Enabled is true. Without user settings, or with
				/// Override false, the item's Enabled is used.
				/// </summary>
				[PropertyNonSerialized]
				public bool IsEnabled
				{
					get
					{
						if (userSettings != null && userSettings.Override)
						{
							return userSettings.Enabled;
						}
						return this.Enabled;
					}
				}

				#region ISupportsUserSettings Members

				[PropertyNonSerialized]
				public object UserSettings
				{
					// Creates the user settings on first read, then on every read copies the
					// converter's current user settings into Settings, so the returned object
					// reflects the converter at that moment.
					get
					{
						if (userSettings == null) 
						{
							userSettings = new FileConverterItemUserSettings();
						}
						if (Converter != null && Converter is ISupportsUserSettings)
						{
							userSettings.Settings = (Converter as ISupportsUserSettings).UserSettings;
						}
						return userSettings;
					}
					// Pushes the stored Settings down into the converter; the value must be
					// non-null when the converter implements ISupportsUserSettings, since its
					// Settings field is read.
					set
					{
						userSettings = ((FileConverterItemUserSettings)value);
						if (Converter != null && Converter is ISupportsUserSettings)
						{
							(Converter as ISupportsUserSettings).UserSettings = userSettings.Settings;
						}
					}
				}

				[PropertyNonSerialized]
				public Type UserSettingsType
				{
					get
					{
						return typeof(FileConverterItemUserSettings);
					}
				}

				#endregion
			}


			[Serializable] public abstract class FileConverterBase
			{
				// The file extension converted from and the one converted to, e.g. "docx" and "pdf".
				public abstract string InputType { get; }
				public abstract string OutputType { get; }
				// Converts the file and returns the converted file's name.
				public abstract string Convert(IQueryEngineHost host, string file);
			}

			[Serializable]
				public class ImportExporter
			{
				private string title = null;

				/// <summary>
				/// Caches the adapter's ReportTitle after the first successful lookup. A null
				/// adapter returns "?" without caching, so the lookup is tried again next time. A
				/// resolved object that is not an IExternalDataAdapter makes the cast throw.
				/// </summary>
				public string GetTitle(IQueryEngineHost host)
				{
					if (title != null)
					{
						return title;
					}
					IExternalDataAdapter adapter = (IExternalDataAdapter) host.Resolve(Location);
					if (adapter == null)
					{
						return "?";
					}
					title = adapter.ReportTitle;
					return adapter.ReportTitle;
				}

				[ObjectSource(typeof (IExternalDataAdapter), null)]
				public string Location;

				public string SmallIcon;

				public string RequiredRoles;

				public string ID = Guid.NewGuid().ToString();

				public ImportExporter[] Children;

				public bool ForList;
			}

			/// <summary>
			/// Scheduled job settings; MinsLeft and FailuresLeft are internal and sit beside the
			/// public configuration. A job is disabled by default and FailuresBeforeDisable starts
			/// at 3.
			/// </summary>
			[Serializable] public class ScheduledJob
			{
				public string Name;

				public bool Enabled = false;

				public int FrequencyInMinutes = 0;

				public double DFrequencyInMinutes = 0;

				public int FailuresBeforeDisable = 3;

				internal IDataSourceNode DatabaseJob = null;

				public string TimeOfDay;

				public bool RunAtStartup = false;

				public DateTime RunStart = DateTime.MinValue;

				internal double MinsLeft;

				internal int FailuresLeft;

				[ObjectSource(typeof(ZenriNex.IAction), null)]
				public string Action;

				public int Failures;

				public string EMailOnError;

				public string Script;
			}

			[Serializable] public class CustomFieldViewerConfig
			{
				public string Name;

				public bool Enabled = false;

				[Serializable] public class PlatformSpecificCustomFieldViewerConfig
				{
					public PlatformTypes Platform;

					[SupportsPolymorphism(typeof(Workspace))]
					[Browsable(true)]
					public ControlLib.PlatformViewerPlugin Provider;
				}

				public PlatformSpecificCustomFieldViewerConfig[] Platforms;
			}

			public class ScriptLibraryPluginScript
			{
				public string Name;
				public string Script;
			}

			public class ScriptLibraryPlugin
			{
				public string Name;
				public List<ScriptLibraryPluginScript> Scripts = new List<ScriptLibraryPluginScript>();
				public bool IsExternal = false;

				public string EnginePath;
				public string EnginePathArgs;
			}

			public ProjectConfig()
			{
			}

			public bool EnableScheduledJobs = true; //Parameter to disable scheduled jobs on booting
			public bool ExportSpreadsheetRep = true;
			public bool ExportXmlRep = true;
		}

		/// <summary>
		/// Pairs a temporary file name with the time it is kept until.
		/// </summary>
		public class Tempfile
		{
			public string FileName;
			public DateTime TimeOut;
		}


		public delegate void AddTimerEventHandler(int count, EventHandler handler);

		/// <summary>
		/// Keeps everything needed to repeat one data action: the action, its path or type name,
		/// the data and the kind of operation.
		/// </summary>
		public class ActionRetryDetails 
		{
			public enum ActionType
			{
				atGeneric = 0,
				atDelete = 1,
				atInsert = 2,
				atUpdate = 3
			}

			public IAction Action;
			public string ActionName;
			public string Path;
			public IDataSource Data;
			public string TypeName;
			public ActionType ActType;

			public object Sender;

			public ActionRetryDetails(object sender, string title, ActionType type, IAction action, string path, IDataSource data, string typeName)
			{
				Action = action;
				Path = path;
				Data = data;
				TypeName = typeName;
				ActType = type;
				ActionName = title;
				Sender = sender;
			}

			/// <summary>
			/// Collects the warning codes the user chose to ignore; if the workspace has no user
			/// settings it returns an empty array.
			/// </summary>
			public string[] GetWarningCodes(Workspace host)
			{
				if (host.UserSettings == null)
				{
					return (new string[] {});
				}
				ArrayList warnings = new ArrayList();
				foreach (UserOptionsConfig.WarningToIgnore ignore in host.UserSettings.IgnoredWarnings)
				{
					warnings.Add(ignore.WarningCode);
				}
				return (string[])warnings.ToArray(typeof(string));


			}

			/// <summary>
			/// A null warningCodes is filled from the host's user settings, which needs host to be
			/// a Workspace. Only atInsert, atUpdate and atDelete are dispatched, and Action must
			/// implement the matching interface. Failures go to ReportError with this object;
			/// success sends the action-success signal.
			/// </summary>
			public void RunAgain(IQueryEngineHost host, string[] warningCodes)
			{
				if (warningCodes == null)
				{
					warningCodes = GetWarningCodes((Workspace)host);
				}
				ActionReturn r = null;
				try
				{
					if (ActType == ActionType.atInsert)
					{
						r = ((IDataInsertAction)Action).ExecuteInsert(this.Path, this.Data, warningCodes, false, null); 	
					}
					if (ActType == ActionType.atUpdate)
					{
						r = ((IDataUpdateAction)Action).ExecuteUpdate(this.Path, this.Data, warningCodes, false, null);
					}
					if (ActType == ActionType.atDelete)
					{
						r = ((IDataDeleteAction)Action).ExecuteDelete(this.TypeName, this.Path, warningCodes, false, null);
					}
				}
				catch (Exception ex)
				{
					// A thrown exception becomes a failed ActionReturn, so errors and unsuccessful
					// results both reach ReportError the same way.
					r = new ActionReturn();
					r.Successful = false;
					r.AddWarning(null, ex.Message, ex);
				}
				if (!r.Successful)
				{
					host.ReportError(r.Warnings, ActionName, this);
				}
				else
				{
					Workspace wscapp = (Workspace) host;
					wscapp.SendActionSuccessSignal(ActionName);
				}
			}
		}

		private class AsyncFireEventParams
		{
			public IAction Action;
			public IBusinessEvent EventInstance;
			public CPathExpression CPath;
			public IDataSource Data;
			public BusinessRulesConfig.Rule Rule;
			public string[] WarningsToIgnore;
			public string Key;
			public bool Running;
			public int TicksRemaining = 2;
		}

		/// <summary>
		/// Fires its events inline on commit, with errors thrown to the caller.
		/// </summary>
		public class SyncEventsTransaction: AsyncEventsTransaction
		{
			public SyncEventsTransaction(Workspace wspace): base(wspace)
			{
				IsAsync = false;
			}
		}
		/// <summary>
		/// Same as the base default: events fire on a started thread on commit.
		/// </summary>
		public class IdleEventsTransaction : AsyncEventsTransaction
		{
			public IdleEventsTransaction(Workspace wspace): base(wspace)
			{
				IsAsync = true;
			}
		}
		/// <summary>
		/// Collects events added during a transaction. Commit fires them and Abort discards them,
		/// and both clear the list so the object can be enlisted again.
		/// </summary>
		public class AsyncEventsTransaction : ITxnEnlist
		{
			public Workspace Host = null;
			public bool IsAsync = true;

			public class AsyncEventInfo
			{
				public IBusinessEvent EventInstance;
				public CPathExpression CPath;
				public IDataSource Data;
				public string[] WarningsToIgnore;
				public BusinessRulesConfig.Rule Rule;
				public BusinessRulesConfig.Rule.AsyncOptions Async;

				public override string ToString()
				{
					return "AsyncEventsTransaction: "+EventInstance.ToString()+", "+Rule.ToString()+" for "+CPath.ToString();
				}
			}

			private List<AsyncEventInfo> PendingEvents = new List<AsyncEventInfo>();

			public AsyncEventsTransaction(Workspace wspace)
			{
				Host = wspace;
			}

			public void Add(AsyncEventInfo evt)
			{
				PendingEvents.Add(evt);
			}

			public override string ToString()
			{
				string output = "";
				foreach (object PendingEvent in PendingEvents)
				{
					output+=PendingEvent.ToString()+"\r\n\r\n";
				}
				return output;
			}

			#region ITxnEnlist Members

			void ITxnEnlist.Prepare()
			{
			}

			/// <summary>
			/// Clears after Commit so the next round of the transaction starts with no pending
			/// events.
			/// </summary>
			void ITxnEnlist.CommitAndContinue()
			{
				(this as ITxnEnlist).Commit();
				PendingEvents.Clear();
			}

			void ITxnEnlist.AbortAndContinue()
			{
				(this as ITxnEnlist).Abort();
				PendingEvents.Clear();
			}

			/// <summary>
			/// Works in two passes inside TryTransaction. The first pass keeps one event per
			/// throttle key, and the second fires each kept event. With throwErrors false, errors
			/// are only written to the debug trace.
			/// </summary>
			public void AsyncCommit(List<AsyncEventInfo> pendingEvents, bool throwErrors)
			{
				try
				{
					ZenriNex.Utility.TryTransaction(new ZenriNex.Utility.txnCallback(delegate()
						{
							List<Exception> errors = null;

							// Holds the throttle keys already seen in this commit; the first event
							// with a given key wins.
							Hashtable columnAlreadyProcessed = new Hashtable();
							List<AsyncEventInfo> activeThrottledPendingEvents = new List<AsyncEventInfo>();

							foreach (AsyncEventInfo throttledSingleEvent in pendingEvents)
							{
								try
								{
									// ThrottleFilter holds up to three comma-separated field
									// names: "Qty,Price" gives "Qty" and fieldName2 "Price". Names
									// after the third are ignored.
									if (!string.IsNullOrEmpty(throttledSingleEvent.Rule.ThrottleFilter))
									{
										string throttleFilterForThisEvent = throttledSingleEvent.Rule.ThrottleFilter;

										string fieldName2 = null;
										string fieldName3 = null;

										if (throttleFilterForThisEvent.Contains(","))
										{
											string[] filters = throttleFilterForThisEvent.Split(new char[] { ',' });
											if (filters.Length > 0)
												throttleFilterForThisEvent = filters[0]; 

											if (filters.Length > 1)
												fieldName2 = filters[1];

											if (filters.Length > 2)
												fieldName3 = filters[2];
										}

										string thisEventProcessedAFieldFilter = "";
										if (throttledSingleEvent.CPath == null)
											throttledSingleEvent.CPath = new CPathExpression();
										if (throttledSingleEvent.EventInstance == null)
											throw new ApplicationException("Event instance is null");

										CPathExpression cpathToUseForThisEvent = throttledSingleEvent.CPath.Clone();
										if (cpathToUseForThisEvent.Path.Length > 0)
										{
											// Remembers the field that actually changed, i.e. the
											// last path item before trimming.
											thisEventProcessedAFieldFilter = cpathToUseForThisEvent.GetLastPathItem().Name;
											// Removes items from the end until the last one
											// matches a filter name: Order/Lines/Qty with filter
											// "Lines" stops at Order/Lines. If no item matches,
											// the path empties and the event is skipped and never
											// fired. An event with an empty path skips this step
											// and keeps an empty path.
											while(cpathToUseForThisEvent.Path.Length > 0 &&
												cpathToUseForThisEvent.GetLastPathItem().Name != throttleFilterForThisEvent &&
												cpathToUseForThisEvent.GetLastPathItem().Name != fieldName2 &&
												cpathToUseForThisEvent.GetLastPathItem().Name != fieldName3)
											{
												cpathToUseForThisEvent.RemoveLastPathItem();
											}
											if (cpathToUseForThisEvent.Path.Length == 0)
											{
												continue;
											}
										}

										// Key made of rule, changed field, event, filter and
										// trimmed path. When ThrottleFilterForThisEventOnly is
										// false, the event and filter are left out, so different
										// events of one rule on the same field and trimmed path
										// collapse into one.
										string overallEventString = throttledSingleEvent.Rule.Description+"|"+thisEventProcessedAFieldFilter+"|"+throttledSingleEvent.EventInstance.ToString()+"|"+throttledSingleEvent.Rule.ThrottleFilter+"|"+cpathToUseForThisEvent.ToString();
										if (!throttledSingleEvent.Rule.ThrottleFilterForThisEventOnly)
										{
											overallEventString = throttledSingleEvent.Rule.Description+"|"+thisEventProcessedAFieldFilter+"|"+cpathToUseForThisEvent.ToString();
										}

										if (!columnAlreadyProcessed.Contains(overallEventString))
										{
											//Only commit this event if it hasnt already been processed in this commit
											activeThrottledPendingEvents.Add(throttledSingleEvent);
											columnAlreadyProcessed.Add(overallEventString, overallEventString);
										}
									}
									else
									{
										activeThrottledPendingEvents.Add(throttledSingleEvent);
									}
								}
								catch (Exception err)
								{
									// In sync mode a failure while throttling aborts the whole
									// commit; otherwise that event is skipped and traced.
									if (throwErrors)
									{
										throw;
									}
									else
									{
										Host.DebugTrace("Async Event", "Error raising idle-throttled event '"+throttledSingleEvent.Rule.Description+"' : "+err.ToString());
									}
								}
							}

							// Each kept event is fired with its own clone of the untrimmed path. A
							// failed result or Cancel is thrown and collected, so the remaining
							// events still fire.
							foreach (AsyncEventInfo throttledSingleEvent in activeThrottledPendingEvents)
							{
								try
								{
									bool Cancel;
									ActionReturn res = Host.FireEvent(throttledSingleEvent.EventInstance, throttledSingleEvent.CPath.Clone(), throttledSingleEvent.Data, out Cancel, throttledSingleEvent.WarningsToIgnore, true, throttledSingleEvent.Rule);
									if(res != null && !res.Successful)
									{
										throw res;
									}
									if(Cancel)
									{
										throw res;
									}
								}
								catch(Exception err)
								{
									Radeo.Utilities.Utility.PreserveStackTrace(err);
									if (errors == null)
									{
										errors = new List<Exception>();
									}
									errors.Add(err);
								}
							}
							if (errors != null && errors.Count > 0)
							{
								// Only the first collected error is thrown, after all events have
								// been attempted.
								throw errors[0];
							}
							return new ActionReturn();
						}
					));
				}
				catch (Exception err)
				{
					if (throwErrors)
					{
						throw;
					}
					else
					{
						Host.DebugTrace("Throttled Event", "Error raising throttled event: "+err.ToString());
					}
				}
			}

			/// <summary>
			/// The async path starts a thread running AsyncCommit on PendingEvents with errors
			/// suppressed. The sync path runs it inline with errors thrown and clears the list in
			/// finally, even on failure.
			/// </summary>
			void ITxnEnlist.Commit()
			{
				if (IsAsync)
				{
					SafeInvokeHelper.StartThread(this, "AsyncCommit", new object[] {PendingEvents, false});
				}
				else
				{
					try
					{
						AsyncCommit(PendingEvents, true);
					}
					finally
					{
						PendingEvents.Clear();
					}
				}
			}

			/// <summary>
			/// Drops pending events without firing any.
			/// </summary>
			void ITxnEnlist.Abort()
			{
				PendingEvents.Clear();
			}

			#endregion
		}

		/// <summary>
		/// DesktopBrowser has the same value as HTMLStandard, so the two compare equal.
		/// </summary>
		public enum PlatformTypes
		{
			WindowsForms,
			HTMLStandard,
			HTMLMobile,
			WPF,
			DesktopBrowser = HTMLStandard
		}
		public enum ThemeEffectStyle
		{
			DropShadow,
			Halo
		}

		#region Reference checking custom control

	
		public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);

		public delegate void ShowAlertEventHandler(object tag, string action, string title, string message, string techInfo, string warningCode, UserMessages.Message.MessageTypes type, Radeo.Utilities.Utility.ActionState actionState);

		#endregion

	}
}
