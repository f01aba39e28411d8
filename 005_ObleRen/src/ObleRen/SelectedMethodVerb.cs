/*
 * Presents a named command on the owning CodeAdapter both as a report-only external data adapter
 * and as an action. Sessions from NewSession run Owner.ExecuteCommand with MethodName and return a
 * plain text log. Execute runs the same command and discards its text. The verb has no input, path
 * or schema, and its settings enable reports only.
 */
using System;
using System.Text;

using AppSharp.XAML;
using Radeo.Utilities;
using ZenriNex;
using ComplexType = ZenriNex.Schema.ComplexType;

namespace ObleRen
{
	[Serializable]
	public class SelectedMethodVerb : SelectedMethod, IExternalDataAdapter, IAction
	{
		public SelectedMethodVerb()
		{
			Type =SelectedMethod.MethodType.Verb;
		}

		public bool HasWarnings;

		#region IExternalDataAdapter Members
		public bool IsQuickReport
		{
			get
			{
				return false;
			}
		}

		[PropertyNonSerialized]
		public string[] OutputFiles
		{
			get
			{
				// Matches the file name that the session's report and export calls hand back.
				return new string[] {"output.txt" };
			}
		}

		public bool DownloadAll
		{
			get
			{
				return false;
			}
		}

		public bool PerformsOwnQuery
		{
			get
			{
				return true;
			}
		}

		public void GetSettings(out bool supportsImport, out bool supportsExport, out bool supportsMerge, out bool supportsReport, out bool importExportConfigSame, out bool deepImportExport, out bool supportsSync, out bool editInput, out ComplexType ctype, out ComplexType[] filterableTypes)
		{
			editInput = false;
			supportsImport = false;
			supportsExport = false;
			supportsMerge = false;
			// Report is the only operation enabled; ctype and filterableTypes are null because the
			// verb has no input type.
			supportsReport = true;
			importExportConfigSame = true;
			deepImportExport = false;
			supportsSync = false;
			ctype = null;
			filterableTypes = null;
		}

		[PropertyNonSerialized]
		public string ReportTitle
		{
			get
			{
				return MethodName;
			}
		}

		public IExternalDataAdapterSession NewSession(string outputFile, ImportExportType type)
		{
			// Both arguments are ignored; each session only holds a reference back to this verb.
			return new Session(this);
		}

		public IExternalDataAdapterUISession NewUISession(string outputFile, ImportExportType type)
		{
			return new UISession(this);
		}

		public class Session : IExternalDataAdapterSession
		{
			private SelectedMethodVerb verb;


			public Session(SelectedMethodVerb verb)
			{
				this.verb = verb;
			}

			#region IExternalDataAdapterSession Members

			public object Config
			{
				get
				{
					return null;
				}
				set
				{
				}
			}

			public void GetConfigSettings(out string datasource, out string xpath, out ICalcQuerySource translator, out bool merge, out System.Collections.Generic.Dictionary<ComplexType, System.Collections.Generic.List<FilterDef>> filters)
			{
				datasource = null;
				// The session reports no data source and the root path.
				xpath = "/";
				translator = null;
				merge = false;
				filters = null;
			}
			public void SetConfigSettings(string datasource, string xpath)
			{
			}

			public XmlSequence ExecuteImport()
			{
				return null;
			}

			public byte[] ExecuteExport(IDataSourceSequence data, out string filename)
			{
				// Export produces no bytes but still names output.txt.
				filename = "output.txt";

				return null;
			}

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline)
			{
				return ExecuteReport(data, out filename, forInline, false);
			}

			public byte[] ExecuteReport(IDataSourceSequence data, out string filename, bool forInline, bool forceXml)
			{
				DateTime start = DateTime.Now;
				string ret = "";
				bool failed = false;
				try
				{
					// The command appends its output to ret through the ref argument; failures are
					// caught so that a log is always produced.
					verb.Owner.ExecuteCommand(verb.MethodName, ref ret);
				}

				catch(Exception e)
				{
					// The error message is added after whatever the command wrote, and when the
					// exception is a WarningManager, so is each collected warning as title and
					// details.
					failed = true;
					ret += "Error: " + e.Message + "\r\n\r\n";

					if (e is WarningManager)
					{
						WarningManager m = (WarningManager) e;

						foreach (ActionWarning w in m.Warnings)
						{
							ret += w.Title + ": " + w.Details + "\r\n";
						}

						ret += "\r\n";
					}
				}

				string str = "";
				// The header states success or failure, the current time and the Seconds part of
				// the elapsed TimeSpan, followed by the collected output.
				if (failed)
					str = "JOB FAILED " + "at " + DateTime.Now.ToString() + " and took " + (DateTime.Now - start).Seconds.ToString() + " seconds.\r\n\r\n" + ret;
				else
					str = "Ran successfully " + "at " + DateTime.Now.ToString() + " and took " + (DateTime.Now - start).Seconds.ToString() + " seconds.\r\n\r\n" + ret;


				filename = "output.txt";
				// The log is returned as UTF-8 bytes.
				return Encoding.UTF8.GetBytes(str);
			}

			public void ExecuteSync()
			{
			}

			#endregion

		}		
		
		public class UISession : IExternalDataAdapterUISession
		{
			private SelectedMethodVerb verb;

			public UISession(SelectedMethodVerb verb)
			{
				this.verb = verb;
			}

			#region IExternalDataAdapterUISession Members

			public bool HasFilterPage
			{
				get
				{
					return false;
				}
			}

			public ConfigPage[] GetConfigControls(object config)
			{
				// There are no configuration pages, so TransferControlsToConfig has nothing to
				// copy.
				return new ConfigPage[0];
			}

			public void TransferControlsToConfig(object config)
			{
				//nothing
			}

			#endregion
		}
		#endregion

		#region IAction Members

		public Schema.ComplexType Input
		{
			get
			{
				return null;
			}
		}

		public bool IsInputSequence
		{
			get
			{
				return false;
			}
		}

		public string Description
		{
			get
			{
				return null;
			}
		}

		public string ThrottleByPathField
		{
			get
			{
				return null;
			}
		}

		public bool Throttle
		{
			get
			{
				return false;
			}
		}

		public bool ExpectsContextPath
		{
			get
			{
				return false;
			}
		}

		public Schema.ComplexType ContextPathType
		{
			get
			{
				return null;
			}
		}

		public ActionReturn Execute(IQuerySourceSession contextSource, string contextPath, IDataSource input, string[] ignoreWarnings, bool validateOnly)
		{
			string v = null;
			// Unlike SelectedMethodAction.Execute, exceptions from the command reach the caller;
			// otherwise a new ActionReturn is returned and the command's text is dropped.
			Owner.ExecuteCommand(MethodName, ref v);
			
			return new ActionReturn();
		}

		public ActionWarning[] GetPossibleWarnings()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion
	}
}
