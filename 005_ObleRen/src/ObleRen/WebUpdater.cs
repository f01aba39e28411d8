/*
 * Fetches update information and update packages from a remote server and installs them into the
 * application's folders. GetUpdatesJSON downloads an XML change history and returns its VerChange
 * records as JSON inside a response object. Installing takes three calls in order:
 * DownloadToTempFile saves a hotfix archive as update.zip in the temp folder, Unzip expands it
 * into an "updates" temp folder and deletes the archive, and Install copies from that folder into
 * the site's folders and then removes it. The three steps share only these fixed temp paths, and
 * each reports success as a small JSON string.
 */
using System;
using System.IO;
using ObleRen.Zip;
using Radeo.Utilities;
using ControlLib;
using ZenriNex;
using Utility = Radeo.Utilities.Utility;
using System.Net;
using System.Web;

namespace ObleRen
{
	public class WebUpdater
	{
		/// <summary>
		/// Supplies tracing, the app path, version and account data; Install also casts it to
		/// Workspace, so there it must be one.
		/// </summary>
		public IQueryEngineHost Host;
		public WebUpdater(IQueryEngineHost host)
		{
			this.Host = host;
		}
		
		public XmlInfoSet GenerateUpdatePage ()
		{
			XmlInfoSet xis = new XmlInfoSet();
		
			return xis;
		}
		
		public string GetUpdatesJSON()
		{
			string url = "http://updates.example/DBFX.1.0.xml";
			WebRequest req = WebRequest.Create (url);
			// Timeout is in milliseconds: 240 * 1000 = 240000, four minutes.
			req.Timeout = 240 * 1000;
			WebResponse resp = req.GetResponse();
			StreamReader sr = new StreamReader(resp.GetResponseStream());
			string str = sr.ReadToEnd();
			// Every CRLF pair is removed before parsing; lone LF characters are kept.
			str = str.Replace("\r\n", "");
			
			XmlInfoSet xis = (XmlInfoSet)XmlFile.LoadText (str);
			// If there is no ChangeHistory node, node is null and the next line throws
			// NullReferenceException.
			IDataSourceNode node = (xis["ChangeHistory"] as IDataSourceNode);
			IDataSourceSequence seq = node.GetChildData("VerChange") as IDataSourceSequence;
			
			string json = XmlSequence.ToJSON (seq, null);
			// Halves doubled backslashes, then drops a backslash before &; for example a\\&b
			// becomes a\&b and then a&b.
			json = json.Replace("\\\\", "\\");
			json = json.Replace("\\&", "&");
			
			return @"{ ""response"":  " + json + " }";
		}

		private void CopyFiles(string sourceDir, string targetDir)
		{
			CopyFiles (sourceDir, targetDir, null);
		}
		
		/// <summary>
		/// Copies only the top level of sourceDir, overwriting existing targets. A failure on one
		/// file is traced and the loop goes on, but a missing sourceDir throws from GetFiles.
		/// </summary>
		private void CopyFiles(string sourceDir, string targetDir, string pattern)
		{
    			string[] files;
			if (pattern == null)
				files = Directory.GetFiles(sourceDir);
			else
				files = Directory.GetFiles(sourceDir, pattern);
			foreach (string file in files)
			{
				try
				{
					File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
				}
				catch (Exception e)
				{
					Host.DebugTrace("WEB UPDATER", "Error copying file " + file + ": " + e.Message);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the archive's folder structure under dir, then deletes the archive in the
		/// finally block, whether extraction succeeded or not.
		/// </summary>
		private void Unzip(string source, string dir)
		{
			ZipReader r = new ZipReader(source);
			byte[] buffer = new byte[64000];
			int numRead;
			int count = 0;
			int maxcount = r.Entries.Count;
			try
			{
				while (r.MoveNext())
				{
					count++;
					ZipEntry entry = r.Current;
					if (entry.IsDirectory)
					{
						string entrydir = Path.Combine(dir, entry.Name);
						if (!Directory.Exists(entrydir))
						{
							Directory.CreateDirectory(entrydir);
						}
					} 
					else
					{
						string path = Path.Combine(dir, entry.Name);
						// A file entry may come before, or without, an entry for its folder, so
						// the parent folder is created here.
						string pathdir = Path.GetDirectoryName(path);
						if (!Directory.Exists(pathdir))
						{
							Directory.CreateDirectory(pathdir);
						}
						FileStream realSts = null;
						try
						{
							realSts = File.Open (path, FileMode.Create);
							// Streams the current entry in 64000-byte chunks until Read returns 0.
							while ((numRead = r.Read(buffer, 0, buffer.Length)) > 0)
							{
								realSts.Write(buffer, 0, numRead);
							}
						}
						catch (Exception ue)
						{
							// A failure on one file is traced and extraction moves on to the next
							// entry.
							Host.DebugTrace("UPDATE INSTALLER", "Error updating file: " + path + ": " + ue.Message);
						}
						finally
						{
							if (realSts != null)
							{
								realSts.Close();
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// An error from the reader itself ends extraction of the remaining entries.
				Host.DebugTrace("UPDATE INSTALLER", "Error updating files: " + e.Message);
			
			}
			finally
			{
				r.Close();
				try
				{
					// Errors while deleting the archive are ignored.
					if (File.Exists(source))
					{
						File.Delete(source);
					}
				}
				catch
				{}
			}
		}
	
		internal string Install()
		{
			// The base folder is the parent of the app path; for example, C:\site\bin gives
			// C:\site.
			string basedir = Path.GetFullPath(Path.Combine(Host.GetAppPath(), ".."));
			string bindir = Path.Combine(basedir, "bin");
			string filesdir = Path.Combine(basedir, "Files");
			string cmdir = Path.Combine(basedir, "Files\\CodeMirror");
			string appcodedir = Path.Combine(basedir, "App_Code");
			string zipdir = Path.Combine(Path.GetTempPath(), "updates");
			

			// The cast runs on every call, even though projConfig is read only in the third
			// branch.
			Workspace.ProjectConfig projConfig = ((Workspace)Host).ProjConfig;			
			// Top-level files of the extracted package always go to bin.
			CopyFiles(zipdir, bindir);
            // The hosted test must come first, because a hosted WorkflowFirst app also matches the
            // next test; if no branch matches, only the bin copy happens.
            if (Host.VersionInfo.AppName == "WorkflowFirst" && Host.AccountManager.IsHosted)
            {
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted"), basedir, "*.dll");
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted"), basedir, "*.pdb");
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted"), basedir, "*.tmp");
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted"), basedir, "*.tmp2");
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted\App_Code"), appcodedir);
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted\Files"), filesdir);
                CopyFiles(Path.Combine(zipdir, @"Apps\WFFHosted\Files\CodeMirror"), cmdir);
            }
            else if (Host.VersionInfo.AppName == "WorkflowFirst")
            {
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst"), basedir, "*.dll");
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst"), basedir, "*.pdb");
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst"), basedir, "*.tmp");
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst"), basedir, "*.tmp2");
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst\App_Code"), appcodedir);
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst\Files"), filesdir);
                CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirst\Files\CodeMirror"), cmdir);
}
            else if (projConfig.Title == "WorkflowFirst Pro" || projConfig.Title == "WorkflowFirst Designer Pro")
			{
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro"), basedir, "*.dll");
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro"), basedir, "*.pdb");
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro"), basedir, "*.tmp");
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro"), basedir, "*.tmp2");
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro\App_Code"), appcodedir);
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro\Files"), filesdir);
				CopyFiles(Path.Combine(zipdir, @"Apps\WorkflowFirstPro\Files\CodeMirror"), cmdir);
			}
			
			try
			{
				// Recursive delete; a failure is only traced, and success is still returned.
				Directory.Delete(zipdir, true);
			}
			catch (Exception des)
			{
				Host.DebugTrace("WEB UPDATER", "Error removing zip folder: " + des.Message);
			}
			
			return @"{ ""success"": true }";
		}
		
		/// <summary>
		/// Exceptions that escape extraction come back as JSON carrying their message.
		/// </summary>
		internal string Unzip()
		{
			try
			{
				DbfAppMon dam = new DbfAppMon();
				string zipdir = Path.Combine(Path.GetTempPath(), "updates");
				Directory.CreateDirectory(zipdir);
				Unzip(Path.Combine(Path.GetTempPath(), @"update.zip"), zipdir);
			}
			catch (Exception e)
			{
				return @"{ ""success"": false, ""error"": """ + e.Message + @""" }";
			}
			return @"{ ""success"": true }";
		}
		
		internal string DownloadToTempFile(string hotfix)
		{
			// Downloads run only on ASP hosting; elsewhere the caller gets a JSON error.
			if (Radeo.Utilities.Platform.Instance.IsAsp == false)
			{
                return @"{ ""success"": false, ""error"": ""This system update is intended for hosted environments. Please use WorkflowFirst Launcher to update your applications."" }";
			}
			string url = ("http://updates.example/DBFX.1.0.zip");
			// Only a named hotfix is fetched: a null hotfix throws ApplicationException before any
			// request. A hotfix named "abc" maps to hotfix/abc.zip.
			if (hotfix != null)
			{
				url = "http://updates.example/hotfix/" + hotfix + ".zip";
			}			
			else
			{
				throw new ApplicationException("Sorry, this update service is temporarily unavailable.");
			}
			WebRequest req = WebRequest.Create (url);
			// 20 * 60 * 1000 = 1200000 ms, twenty minutes.
			req.Timeout = 20 * 60 * 1000;
			
			WebResponse resp = req.GetResponse();
			
			long length = resp.ContentLength;
			Stream inp = resp.GetResponseStream();
			// This is the same path that Unzip reads and then deletes.
			string filepath = Path.Combine(Path.GetTempPath(), @"update.zip");
			Stream realOutp;
			realOutp = File.OpenWrite(filepath);
			try
			{
				Utility.CopyStream (inp, realOutp, true, null, length);
				realOutp.Close();
				// Clearing the reference after Close keeps the finally block from closing the
				// stream again; it closes it there only when the copy threw.
				realOutp = null;
			}
			finally
			{
				if (realOutp != null)
				{
					realOutp.Close();
				}
				inp.Close();
			}
			return @"{ ""success"": true }";
		}
	}
}
