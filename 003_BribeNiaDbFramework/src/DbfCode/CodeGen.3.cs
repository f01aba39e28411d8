/*
 * Writes a code generator's output to a deployment target and builds Instance trees for the
 * generated code. It copies template, field-viewer, logo and core static files from the database
 * or a source folder, and describes tutorial groups and custom field viewers as Instance objects.
 * CreateOutputFiles stores its arguments in the shared outputFilesData object and runs
 * CreateOutputFilesAsync at once, which performs queued copies, writes the body and ini file,
 * touches the application ini and clears that shared state. FileCopy and CopyFiles can queue
 * DelayedCopyFile entries instead of copying straight away. Additional template files and
 * field-viewer files are placed through CombineWithinFolder, which rejects names that resolve
 * outside the target folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Drawing.Imaging;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.IO;
using System.Xml.Serialization;
using ZenriNex;
using Microsoft.Win32;
using ObleRen;

namespace DbfCode
{
	public partial class CodeGen
	{
		/// <summary>
		/// Runs synchronously even though its signature fits an event handler, and it reads
		/// everything from outputFilesData. Queued copies run first, then the body file, then the
		/// ini lines, then the ini touch. A failed copy is traced and skipped, so the remaining
		/// copies and the body write still happen.
		/// </summary>
		private void CreateOutputFilesAsync(object sender, EventArgs args)
		{
			foreach (DelayedCopyFile dcp in outputFilesData.delayed)
			{
				try
				{
					// Entries queued by FileCopy carry Overwrite false, so if the destination has
					// appeared since it was queued, this throws and the catch below only traces
					// it.
					File.Copy(dcp.From, dcp.To, dcp.Overwrite);
				}
				catch (Exception err)
				{
					App.Host.DebugTrace("Copying File", err.ToString());
				}
			}

			outputFilesData.body.WriteToFile(outputFilesData.filename);
			// The ini lines are written only when an ini file name was supplied; a null name skips
			// them even if lines were given.
			if (outputFilesData.iniFile != null)
			{
				File.WriteAllLines(outputFilesData.iniFile, outputFilesData.iniFileLines);
			}
			ForceServerRestart(outputFilesData.appIni, outputFilesData.webConfig);

			// Clearing the shared state means CreateOutputFiles needs outputFilesData to be
			// assigned a fresh object again before its next call, since it writes into that
			// object's fields.
			outputFilesData = null;
		}

		/// <summary>
		/// Copies every argument into the shared outputFilesData and then hands off to
		/// CreateOutputFilesAsync. outputFilesData must therefore be non-null on entry.
		/// </summary>
		private void CreateOutputFiles(int delay, string appIni, string webConfig, CodeGen.StreamList body, string filename, string iniFile, string[] iniFileLines, List<CodeGen.DelayedCopyFile> delayed)
		{
			outputFilesData.appIni = appIni;
			outputFilesData.webConfig = webConfig;
			outputFilesData.body = body;
			outputFilesData.filename = filename;
			outputFilesData.iniFile = iniFile;
			outputFilesData.iniFileLines = iniFileLines;
			outputFilesData.delayed = delayed;

			CreateOutputFilesAsync(null, null);
		}

		/// <summary>
		/// Rewrites xpath in place when one of its steps has an ID predicate found in
		/// actionNestedTypesOrigField. For the first such step, the steps up to and including it
		/// are replaced by the mapped path, and the steps after it are appended. For example, with
		/// steps A/B[id=k]/C/D and k mapped to P, the result is P/C/D. Then
		/// "/ScriptNestedType/Field" and "/ScriptNestedType/SubType" are each collapsed to
		/// "/ScriptNestedType". If no step matches, xpath is left unchanged.
		/// </summary>
		void CheckPrecompilerCreatedFields(ref string xpath)
		{
			ZenriNex.CPathExpression cxpath = ZenriNex.CPathExpression.Compile(xpath);
			// i tracks the index of the current step so the loop below can start just after the
			// matched one.
			int i = 0;
			foreach (ZenriNex.CPathItem item in cxpath.Path)
			{
				string id = item.GetIDPredicate();
				if (id != null && actionNestedTypesOrigField.ContainsKey(id))
				{
					// this is the field path that the action
					// is based on, replace and build the
					// remainder -- we know it is a complex
					// type destination so we add give the full
					// path
					ZenriNex.CPathExpression rep = ZenriNex.CPathExpression.Compile(actionNestedTypesOrigField[id]);
					ZenriNex.CPathExpression xclone = cxpath.Clone();
					for (int j = i + 1; j < cxpath.Path.Length; j++)
						rep.AddPath(cxpath.Path[j]);
					xpath = rep.ToString().Replace(
						"/ScriptNestedType/Field",
						"/ScriptNestedType").Replace(
						"/ScriptNestedType/SubType",
						"/ScriptNestedType");
					// Only the first matching step is rewritten; later steps with mapped IDs are
					// carried over as they are.
					break;
				}
				i++;
			}
		}

		/// <summary>
		/// Writes the uploaded icon as favicon.&lt;ext&gt; in path, taking the extension from the
		/// uploaded file name with its dots trimmed, so "site.ico" becomes favicon.ico. Any failure
		/// is rethrown as an ApplicationException that keeps the original error as the inner
		/// exception.
		/// </summary>
		private void WriteFavIconFile(ZenriNex.FileData fileData, string path)
		{
			try
			{
				string ext = System.IO.Path.GetExtension(fileData.FileName).Trim(new char[] { '.' });
				Stream target = System.IO.File.OpenWrite(System.IO.Path.Combine(path, "favicon." + ext));
				Utility.CopyStream(fileData.FileStream, target, null, -1);
			}
			catch (Exception err)
			{
				throw new ApplicationException("Error writing the favicon file: " + err.Message, err);
			}
		}

		/// <summary>
		/// When appIni does not exist this does nothing at all.
		/// </summary>
		private static void ForceServerRestart(string appIni, string webConfig)
		{
			// changing the application .ini file doesn't require
			// a reset but it does require the worker thread to
			// reload the stuff, so just updated the modified data of the
			// ini file to make it all happen on demand
			if (File.Exists(appIni))
				File.SetLastWriteTime(appIni, DateTime.Now);
		}

		void Log(string str)
		{
			App.Host.DebugTrace("IIS Management", str);
		}

		/// <summary>
		/// A non-empty OverrideAppName on the target server replaces appName. The host's account
		/// name is passed as both account arguments of AddIISApplication.
		/// </summary>
		void UpdateIISApplication(string appName, ApplicationServer targetServer)
		{
			string accountName = App.Host.AccountManager.AccountName; // usually IUSR_SERVERNAME format

			if (!String.IsNullOrEmpty(targetServer.OverrideAppName))
				appName = targetServer.OverrideAppName;

			IISControl app = new IISControl();
			// IISControl is given App before AddIISApplication is called on it.
			app.App = App;

			app.AddIISApplication(appName, accountName, accountName);
		}

		/// <summary>
		/// Fills tutLookup with how-to ID to dotted qualified name, recursing into subgroups with
		/// the extended prefix. For example, group "Basics", subgroup "Setup" and how-to "Login"
		/// with prefix "" give "Basics.Setup.Login". A repeated ID keeps the name assigned last.
		/// CreateTutorialGroups reads this table to build each stage's RelatedTutorials text.
		/// </summary>
		private void CreateTutorialGroupLookup(string prefix, ApplicationTutorialGroupSequence tutorials, Hashtable tutLookup)
		{
			foreach (ApplicationTutorialGroup tutorial in tutorials)
			{
				string qualification = prefix + tutorial.ShortName + ".";

				if (tutorial.HowToEntries != null)
				{
					foreach (ApplicationHowToEntry howto in tutorial.HowToEntries)
					{
						string name = qualification + howto.ShortName;
						tutLookup[howto.ID] = name;
					}
				}

				if (tutorial.SubGroup != null)
					CreateTutorialGroupLookup(qualification, tutorial.SubGroup, tutLookup);

			}
		}


		/// <summary>
		/// Returns an Instance describing a List&lt;TutorialGroup&gt;, with one group Instance per
		/// tutorial whose RequiredModules pass CheckSelectedModule. A group that fails the check is
		/// dropped together with its subgroups and how-tos. Each group gets a Tutorials array built
		/// from its how-to entries, and each how-to gets a Stages array. Missing field or tutorial
		/// references abort generation with an ApplicationException.
		/// </summary>
		private Instance CreateTutorialGroups(Config config, ApplicationTutorialGroupSequence tutorials, ApplicationTutorialGroupPath tutPath, Dictionary<string, string> cTypeNameByFieldPath, Dictionary<string, FieldDefinition> fieldDefByPath, Hashtable tutLookup)
		{
			Instance tutInst = new Instance(config, "List<ObleRen.TutorialMgr.TutorialGroup>");

			foreach (ApplicationTutorialGroup tutorial in tutorials)
			{
				// A fresh SchemaCodeGen is set up per group only to evaluate the module check
				// against installedModules.
				SchemaCodeGen gen = new SchemaCodeGen(config);
				gen.codeGen = this;
				gen.InstalledModules = installedModules;
				if (gen.CheckSelectedModule(tutorial.RequiredModules))
				{
					Instance tut = new Instance(config, typeof(ObleRen.TutorialMgr.TutorialGroup));
					tutInst.References.Add(tut);
					tut.SetField("Description", tutorial.Description);
					tut.SetField("Name", tutorial.Name);
					tut.SetField("ShortName", tutorial.ShortName);

					if (tutorial.SubGroup != null)
					{
						foreach (ApplicationTutorialGroup sub in tutorial.SubGroup)
						{
							Instance subtut = CreateTutorialGroups(config, tutorial.SubGroup, tutPath.Where(ApplicationTutorialGroup.Fields.ID, tutorial.ID).SubGroup(), cTypeNameByFieldPath, fieldDefByPath, tutLookup);
							tut.AddReference(subtut);
							tut.SetEnumField("SubGroup", subtut.InternalInstanceName + ".ToArray()");
						}
					}


					// Tutorials is always assigned, so a group with no how-to entries gets an
					// empty array rather than none.
					Instance tuts = new Instance(config, "List<ObleRen.TutorialMgr.Tutorial>");
					tut.AddReference(tuts);
					tut.SetEnumField("Tutorials", tuts.InternalInstanceName + ".ToArray()");
					if (tutorial.HowToEntries != null)
					{
						foreach (ApplicationHowToEntry how in tutorial.HowToEntries)
						{
							Instance howInstance = new Instance(config, typeof(ObleRen.TutorialMgr.Tutorial));
							tut.AddReference(howInstance);
							tuts.AddReference(howInstance);
							howInstance.SetField("Description", how.Description);
							howInstance.SetField("Name", how.Name);
							howInstance.SetField("ShortName", how.ShortName);
							if (how.Stage != null)
							{
								Instance stages = new Instance(config, "List<ObleRen.TutorialMgr.Stage>");
								// The counter is incremented before use, so stages are numbered
								// from 1; for example, the third stage of a how-to gets
								// StageNumber 3.0.
								int iStageNum = 0;
								foreach (ApplicationHowToEntryStage stage in how.Stage)
								{
									// Sets ActionSender.Tag to the path of the stage being
									// processed; this method does not restore the previous tag.
									Utility.ActionSender.Tag = tutPath.Where(ApplicationTutorialGroup.Fields.ID, tutorial.ID).HowToEntries(ApplicationHowToEntry.Fields.ID, how.ID).Stage(ApplicationHowToEntryStage.Fields.ID, stage.ID);

									iStageNum++;
									Instance stageInstance = new Instance(config, typeof(ObleRen.TutorialMgr.Stage));
									stages.AddReference(stageInstance);
									stageInstance.SetField("ID", stage.ID);
									stageInstance.SetField("ShortName", stage.ShortName);
									stageInstance.SetField("ActionToRun", ZenriNex.Schema.GetForeignLinkFieldDisplay(stage.ActionToRun));
									stageInstance.SetField("GlobalActionToRun", ZenriNex.Schema.GetForeignLinkFieldDisplay(stage.GlobalActionToRun));
									stageInstance.SetField("ReportToRun", ZenriNex.Schema.GetForeignLinkFieldDisplay(stage.ReportToRun));
									stageInstance.SetField("StageNumber", (double)iStageNum);
									stageInstance.SetField("Title", stage.Title);
									// The enum expression is built from the member name, so the
									// generated code expects StageTypes to have a member spelled
									// like stage.Type.
									stageInstance.SetEnumField("StageType", "ObleRen.TutorialMgr.StageTypes." + stage.Type.ToString());

									string field;
									// A RelatedType must resolve to a known field definition. When
									// that field has a ComplexType, the complex type's path is
									// used for the CType lookup instead. An unknown path at either
									// lookup throws. Field is set to the display text only when
									// FlexibleFind is off, while CType is set in both cases.
									if (!String.IsNullOrEmpty(stage.RelatedType))
									{
										if (!stage.FlexibleFind)
										{
											field = ZenriNex.Schema.GetForeignLinkFieldDisplay(stage.RelatedType);

											stageInstance.SetField("Field", field);
										}

										if (!fieldDefByPath.ContainsKey(ZenriNex.Schema.GetForeignLinkFieldPath(stage.RelatedType)))
											throw new ApplicationException("The field/type referenced by the tutorial no longer exists");

										field = ZenriNex.Schema.GetForeignLinkFieldPath(stage.RelatedType);

										FieldDefinition fDef = fieldDefByPath[field];
										if (!String.IsNullOrEmpty(fDef.ComplexType))
											field = ZenriNex.Schema.GetForeignLinkFieldPath(fDef.ComplexType);

										if (cTypeNameByFieldPath.ContainsKey(field))
											stageInstance.SetField("CType", cTypeNameByFieldPath[field]);
										else
											throw new ApplicationException("The field/type referenced by the tutorial no longer exists");
									}
									stageInstance.SetField("ManuallyProgress", stage.ManuallyProgress);
									stageInstance.SetField("CanRepeat", stage.CanRepeat);
									stageInstance.SetEnumField("HomeControl", "ObleRen.TutorialMgr.HomeControlType." + stage.HomeControl);
									stageInstance.SetEnumField("Direction", "ObleRen.TutorialMgr.DirectionType." + stage.Direction);
									stageInstance.SetField("Description", stage.Description);
									// RepeatToStageID is set only when a repeat target is given,
									// so it otherwise keeps its default in the generated code.
									if (!String.IsNullOrEmpty(stage.RepeatToStage))
										stageInstance.SetField("RepeatToStageID", ZenriNex.Schema.GetForeignLinkFieldDisplay(stage.RepeatToStage));
									stageInstance.SetField("FollowLink", stage.FollowLink);
									// Each checked field becomes a StageField whose Description
									// comes from the check's Action. The list is exposed through
									// Fields only when FieldsToCheck is present.
									if (stage.FieldsToCheck != null)
									{
										Instance stageFields = new Instance(config, "List<ObleRen.TutorialMgr.StageField>");
										foreach (ApplicationHowToEntryStageFieldsToCheck fieldCheck in stage.FieldsToCheck)
										{
											Instance fieldInstance = new Instance(config, typeof(ObleRen.TutorialMgr.StageField));
											stageFields.AddReference(fieldInstance);
											fieldInstance.SetField("Description", fieldCheck.Action);
											fieldInstance.SetField("Name", ZenriNex.Schema.GetForeignLinkFieldDisplay(fieldCheck.Field));
											fieldInstance.SetField("StoreInVariable", fieldCheck.StoreInVariable);
											fieldInstance.SetField("Value", fieldCheck.Value);
											stageFields.Call("Add", fieldInstance.InternalInstanceName);
										}
										stageInstance.AddReference(stageFields);
										stageInstance.SetEnumField("Fields", stageFields.InternalInstanceName + ".ToArray()");
									}

									// RelatedTutorials is a pipe-terminated list of qualified
									// names taken from tutLookup, for example
									// "Basics.Login|Basics.Setup.Users|". It is an empty string
									// when there are none. A related how-to missing from the
									// database throws, while one whose ID is absent from tutLookup
									// is skipped.
									StringBuilder sb = new StringBuilder();
									if (stage.RelatedTutorials != null)
									{
										foreach (ApplicationHowToEntryStageRelatedTutorials rel in stage.RelatedTutorials)
										{
											ApplicationHowToEntry howRel = App.Queries.SqlDatabase.SelectSingleApplicationHowToEntry(ZenriNex.Schema.GetForeignLinkFieldPath(rel.HowTo));
											if (howRel == null)
												throw new ApplicationException("The related tutorial '" + ZenriNex.Schema.GetForeignLinkFieldDisplay(rel.HowTo) + "' no longer exists");

											if (tutLookup.ContainsKey(howRel.ID) && howRel != null)
											{
												string howNameRel = (string)tutLookup[howRel.ID];
												if (howNameRel != null)
													sb.Append(howNameRel + "|");
											}

										}
									}
									stageInstance.SetField("RelatedTutorials", sb.ToString());
									stages.Call("Add", stageInstance.InternalInstanceName);
								}

								howInstance.AddReference(stages);
								howInstance.SetEnumField("Stages", stages.InternalInstanceName + ".ToArray()");
							}
							tuts.AddReference(howInstance);
							tuts.Call("Add", howInstance.InternalInstanceName);
						}
					}
					tutInst.AddReference(tut);
					tutInst.Call("Add", tut.InternalInstanceName);
				}
			}

			return tutInst;
		}

		/// <summary>
		/// For each template, a copy is reloaded with DownloadFileData so the file bytes are
		/// present. Each non-null part is written under a fixed name, so a part that is not set
		/// leaves any existing file of that name untouched. A template with a PlatformID gets the
		/// prefix "p_&lt;PlatformID&gt;_"; for example, PlatformID "m" writes p_m_styles.css.
		/// </summary>
		private void CopyTemplates(ApplicationPath path, BribeNia.DbFramework.Schema.Application appConfig, string outputFolder)
		{
			BribeNia.DbFramework.Schema.ApplicationTemplates.QueryRequest queryReq = new BribeNia.DbFramework.Schema.ApplicationTemplates.QueryRequest();
			queryReq.DownloadFileData = true;

			foreach (BribeNia.DbFramework.Schema.ApplicationTemplates template in appConfig.Templates)
			{
				string prefix = "";
				if (!String.IsNullOrEmpty(template.PlatformID))
					prefix = "p_" + template.PlatformID + "_";

				BribeNia.DbFramework.Schema.ApplicationTemplates loaded = App.Queries.SqlDatabase.SelectSingleApplicationTemplates(path.Templates(BribeNia.DbFramework.Schema.ApplicationTemplates.Fields.ID, template.ID).GetPath(), queryReq);
				if (loaded.Master != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "dbf.htm"), loaded.Master.Bytes);
				if (loaded.HomePage != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "newhome.htm"), loaded.HomePage.Bytes);
				if (loaded.Dropdown != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "dropdown.htm"), loaded.Dropdown.Bytes);
				if (loaded.Error != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "error.htm"), loaded.Error.Bytes);
				if (loaded.Login != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "login.htm"), loaded.Login.Bytes);
				if (loaded.Record != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "rectemplate.htm"), loaded.Record.Bytes);
				if (loaded.SearchInput != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "searchinput.htm"), loaded.SearchInput.Bytes);
				if (loaded.SearchResults != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "srchres.htm"), loaded.SearchResults.Bytes);
				if (loaded.DataList != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "datascreen.inc"), loaded.DataList.Bytes);
				if (loaded.Styles != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "styles.css"), loaded.Styles.Bytes);

				if (loaded.WebSiteMasterPage != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "master_wm.htm"), loaded.WebSiteMasterPage.Bytes);
				if (loaded.WebSiteLoginPage != null)
					File.WriteAllBytes(Path.Combine(outputFolder, prefix + "wmlogin.htm"), loaded.WebSiteLoginPage.Bytes);

				#region Write additional files
				if (template.AdditionalFiles != null)
				{
					foreach (BribeNia.DbFramework.Schema.ApplicationTemplatesAdditionalFiles additionalFile in template.AdditionalFiles)
					{
						BribeNia.DbFramework.Schema.ApplicationTemplatesAdditionalFiles.QueryRequest aFileReq = new BribeNia.DbFramework.Schema.ApplicationTemplatesAdditionalFiles.QueryRequest();
						aFileReq.DownloadFileData = true;
						// Each additional file is reloaded on its own with its data, and files the
						// query does not return are skipped.
						BribeNia.DbFramework.Schema.ApplicationTemplatesAdditionalFiles aFile = App.Queries.SqlDatabase.SelectSingleApplicationTemplatesAdditionalFiles(path.Templates(BribeNia.DbFramework.Schema.ApplicationTemplates.Fields.ID, template.ID).AdditionalFiles(ApplicationTemplatesAdditionalFiles.Fields.ID, additionalFile.ID).GetPath(), aFileReq);
						if (aFile != null)
						{
							// The stored file name goes through CombineWithinFolder, so a name
							// that climbs out of outputFolder throws instead of being written.
							File.WriteAllBytes(CombineWithinFolder(outputFolder, prefix + aFile.Filename), aFile.File.Bytes);
						}
					}
				}
				#endregion
			}
		}

		/// <summary>
		/// Builds an Instance for a List&lt;CustomFieldViewerConfig&gt;, with one enabled entry per
		/// viewer. Each entry has a single HTMLStandard platform whose provider is an
		/// HtmlFieldEditor sized from the viewer's dropdown dimensions. The viewer's files are
		/// copied to the target as part of this, so a viewer with missing files stops the whole run
		/// with an exception.
		/// </summary>
		private Instance ProcessFieldViewers(AppObjects App, BribeNia.DbFramework.Schema.Application appConfig, BribeNia.DbFramework.Schema.ApplicationFieldViewersSequence fieldViewers, CodeBuilder mainFunction, Config config, BribeNia.DbFramework.Schema.ApplicationServer target, BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath path)
		{
			Instance fvInstance = new Instance(config, "List<ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig>");

			foreach (BribeNia.DbFramework.Schema.ApplicationFieldViewers viewer in fieldViewers)
			{
				Instance custFV = new Instance(config, typeof(ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig));
				custFV.SetField("Enabled", true);
				custFV.SetField("Name", viewer.Title);

				Instance platform = new Instance(config, typeof(ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig));
				custFV.SetEnumField("Platforms", "new ObleRen.Workspace.ProjectConfig.CustomFieldViewerConfig.PlatformSpecificCustomFieldViewerConfig[] { " + platform.InternalInstanceName + "}");
				custFV.References.Add(platform);

				Instance provHTML = new Instance(config, typeof(ObleRen.HtmlFieldEditor));
				platform.SetField("Provider", provHTML);
				platform.SetEnumField("Platform", "ObleRen.Workspace.PlatformTypes.HTMLStandard");

				provHTML.SetField("Height", (double)viewer.DropdownHeight);
				provHTML.SetField("Width", (double)viewer.DropdownWidth);
				provHTML.SetField("ViewHTML", viewer.ViewHTML);
				provHTML.SetField("allowTextEdit", viewer.AllowTextEdit);

				fvInstance.Call("Add", custFV.InternalInstanceName);

				fvInstance.References.Add(custFV);

				string htmlEditorFrameFilename = null;
				string htmlEditorFrameHTML = CopyFieldViewerFiles(viewer, target, path.Where(ApplicationFieldViewers.Fields.ID, viewer.ID), out htmlEditorFrameFilename);
				if (htmlEditorFrameHTML != null)
				{
					// replace some tags in the display html
					provHTML.SetField("EditorHTML", htmlEditorFrameHTML.Replace("~SUBDIR~", viewer.SubFolderName).Replace(
						 "~ATTRS~", "onchange=\"changed('~FIELD~')\""));
				}

				// The URL is relative to the app; for example, subfolder "color" and frame file
				// "picker.htm" give "color/picker.htm?FIELD=~FIELD~&…". The ~…~ placeholders stay
				// literal.
				provHTML.SetField("IFrameURL", viewer.SubFolderName + "/" + htmlEditorFrameFilename + "?FIELD=~FIELD~&VALUE=~VALUE~&FIELDSAFE=~FIELDSAFE~&FORMAT=~FORMAT~");
			}

			return fvInstance;
		}

		/// <summary>
		/// Reloads the viewer with its file data, which replaces the viewer argument. The editor
		/// HTML and every support file are written into
		/// &lt;PathOfAppFiles&gt;\Files\&lt;SubFolderName&gt;, and the folder is created if needed.
		/// Returns the editor HTML decoded with Encoding.Default and its file name through
		/// frameFilename. A missing subfolder name, a missing editor file or a support file without
		/// data throws.
		/// </summary>
		string CopyFieldViewerFiles(BribeNia.DbFramework.Schema.ApplicationFieldViewers viewer, BribeNia.DbFramework.Schema.ApplicationServer target, BribeNia.DbFramework.Schema.PathBuilder.ApplicationFieldViewersPath fvPath, out string frameFilename)
		{
			// The caller's ActionSender.Tag is saved here and put back in the finally block, even
			// when an exception is thrown.
			object tag = Utility.ActionSender.Tag;
			try
			{
				BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest queryReq = new BribeNia.DbFramework.Schema.ApplicationFieldViewers.QueryRequest();
				queryReq.DownloadFileData = true;
				viewer = App.Queries.SqlDatabase.SelectSingleApplicationFieldViewers(fvPath.GetPath(), queryReq);
				Utility.ActionSender.Tag = fvPath;

				if (String.IsNullOrEmpty(viewer.SubFolderName))
					throw new ApplicationException("The field viewer '" + viewer.Title + "' has no subfolder which is required");

				string targetFolder = CombineWithinFolder(Path.Combine(target.PathOfAppFiles, "Files"), viewer.SubFolderName);

				if (!Directory.Exists(targetFolder))
					Directory.CreateDirectory(targetFolder);

				if (viewer.EditorHTMLFile == null)
					throw new ApplicationException("The field viewer '" + viewer.Title + "' has no editor HTML file specified, which is required");

				frameFilename = viewer.EditorHTMLFile.FileName;
				File.WriteAllBytes(CombineWithinFolder(targetFolder, frameFilename), viewer.EditorHTMLFile.Bytes);

				BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFilesSequence supportFiles = App.Queries.SqlDatabase.SelectApplicationFieldViewersSupportFiles(fvPath.SupportFiles());

				foreach (BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles supportFile in supportFiles)
				{
					BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest supportReq = new BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.QueryRequest();
					supportReq.DownloadFileData = true;

					// The sequence query above supplies only IDs to iterate; each support file is
					// fetched again with DownloadFileData to get its bytes.
					BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles supportFull = App.Queries.SqlDatabase.SelectSingleApplicationFieldViewersSupportFiles(fvPath.SupportFiles(
						BribeNia.DbFramework.Schema.ApplicationFieldViewersSupportFiles.Fields.ID, supportFile.ID).GetPath(), supportReq);

					if (supportFull.File == null)
						throw new ApplicationException("The field viewer '" + viewer.Title + "' has a support file with no file data");

					string ext = Path.GetExtension(supportFull.File.FileName);
					string supportFilePath;
					string supportFilename = supportFull.File.FileName;

					supportFilePath = CombineWithinFolder(targetFolder, supportFilename);

					File.WriteAllBytes(supportFilePath, supportFull.File.Bytes);
				}

				return Encoding.Default.GetString(viewer.EditorHTMLFile.Bytes);
			}
			finally
			{
				Utility.ActionSender.Tag = tag;
			}
		}

		/// <summary>
		/// Resolves both folder and folder+name to full paths and requires the result to start with
		/// the folder plus a separator, compared case-insensitively. With folder C:\out, "a\b.htm"
		/// passes, while "..\x.htm" resolves to C:\x.htm and throws. "." resolves to C:\out itself,
		/// which lacks the trailing separator, and also throws. An empty folder is checked against
		/// the current directory. The return value is the plain Path.Combine result, not the
		/// normalized full path.
		/// </summary>
		private static string CombineWithinFolder(string folder, string name)
		{
			string baseFull = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder);
			string combined = Path.GetFullPath(Path.Combine(baseFull, name));
			string basePrefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
			if (!combined.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
				throw new ApplicationException("The name '" + name + "' does not refer to a location inside the folder '" + folder + "'");
			return Path.Combine(folder, name);
		}

		/// <summary>
		/// The listed extensions are copied immediately, since delayedCopy is passed as null, and
		/// the ignore table is empty. tracker.xml is copied only when the target path contains one
		/// of three names, compared case-insensitively. The two .cfg files are queued with
		/// Overwrite false, and only when the source exists and the destination does not yet exist
		/// at queue time.
		/// </summary>
		private void CopyCoreFiles(string source, string target, List<DelayedCopyFile> delayedCopy)
		{
			Hashtable filesToIgnore = new Hashtable();
			CopyFiles(App.Host, source, target, "*.inc", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.htm", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.png", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.gif", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.js", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.swf", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.jpg", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.css", filesToIgnore, null);
			CopyFiles(App.Host, source, target, "*.ttf", filesToIgnore, null); // <--added these 2 lines to make Chrome Happy
			CopyFiles(App.Host, source, target, "*.eot", filesToIgnore, null); // <--added these 2 lines to make Chrome Happy

			if (target.ToUpper().Contains("DBFRAMEWORK") || target.ToUpper().Contains("WORKFLOWFIRST") || target.ToUpper().Contains("WFFHOSTED"))
			{
				CopyFiles(App.Host, source, target, "tracker.xml", filesToIgnore, null);
			}

			// copy these files only if they don't yet exist
			string from = Path.Combine(source, "sqlserver.cfg"), to = Path.Combine(target, "sqlserver.cfg");
			if (File.Exists(from) && !File.Exists(to))
			{
				FileCopy(from, to, false, delayedCopy);
			}
			from = Path.Combine(source, "emailserver.cfg"); to = Path.Combine(target, "emailserver.cfg");
			if (File.Exists(from) && !File.Exists(to))
			{
				FileCopy(from, to, false, delayedCopy);
			}
		}

		/// <summary>
		/// Only queues the copy; nothing touches the disk until CreateOutputFilesAsync processes
		/// the queue.
		/// </summary>
		private static void FileCopy(string from, string to, bool overwrite, List<DelayedCopyFile> delayedCopy)
		{
			DelayedCopyFile dfile = new DelayedCopyFile();
			dfile.From = from; dfile.To = to; dfile.Overwrite = overwrite;
			delayedCopy.Add(dfile);
		}

		/// <summary>
		/// Skips files whose names start with "ROUND" in any case, and files whose upper-cased name
		/// is a key in filesToIgnore, so keys must be upper-case. It also skips a file whose
		/// destination is the same path, compared case-insensitively. With delayedCopy null, a file
		/// is copied when the destination is missing or its last-write time differs in either
		/// direction; otherwise every file is queued without that check. An exception on one file
		/// does not stop the others.
		/// </summary>
		private static void CopyFiles(IQueryEngineHost host, string source, string target, string extension, Hashtable filesToIgnore, List<DelayedCopyFile> delayedCopy)
		{
			foreach (string sfn in Directory.GetFiles(source, extension))
			{
				if (Path.GetFileName(sfn).ToUpper().StartsWith("ROUND") ||
						filesToIgnore.Contains(Path.GetFileName(sfn).ToUpper()))
				{
					continue;
				}
				try
				{
					// Resetting the attributes clears read-only, which would otherwise make the
					// overwrite fail. This runs in queued mode too.
					if (File.Exists(Path.Combine(target, Path.GetFileName(sfn))))
						File.SetAttributes(Path.Combine(target, Path.GetFileName(sfn)),
							FileAttributes.Normal); // stupid enough to have to do this before overwriting!

					string dest = Path.Combine(target, Path.GetFileName(sfn));
					if (sfn.ToUpper() != dest.ToUpper())
					{
						// If the destination doesn't exist, or it does exist, but is different (Last Mod Date)....copy
						if(delayedCopy == null)
						{
							if ((!File.Exists(dest))
								|| (File.Exists(dest) && (File.GetLastWriteTime(dest) != File.GetLastWriteTime(sfn))))
							{
								if (host != null)
									host.DebugTrace("DbfSupportMod", "Copying " + dest + " : " + File.GetLastWriteTime(dest) + " : " + File.GetLastWriteTime(sfn));
								File.Copy(sfn, dest, true);
							}
						}
						else
						{
							DelayedCopyFile dcp = new DelayedCopyFile();
							dcp.From = sfn; dcp.To = dest;
							delayedCopy.Add(dcp);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Appends the full text of the embedded resource "DbfSupportMod.appmgrcode.txt", read from
		/// the assembly that defines SDKGen, to body as one entry. If the resource is absent,
		/// GetManifestResourceStream returns null and the StreamReader constructor throws.
		/// </summary>
		private void CreateAppManager(CodeGen.StreamList body)
		{
			string resourceName = null;
			resourceName = "DbfSupportMod.appmgrcode.txt";

			Stream dataSource = typeof(SDKGen).Assembly.GetManifestResourceStream(resourceName);
			StreamReader reader = new StreamReader(dataSource);
			string codeAppMgr = reader.ReadToEnd();
			dataSource.Close();
			body.Add(codeAppMgr);
		}

		/// <summary>
		/// Looks for Code_AlleRix.&lt;ext&gt; either in the server's app folder or one level
		/// above the host's app path; null means not found.
		/// </summary>
		private string GetAlleRixFile(ApplicationServer server, string ext, bool atTarget)
		{
			string fn = "AlleRix." + ext;

			string alleRixFn;
			// With atTarget set, only the server's app folder is checked, for example
			// Code_AlleRix.cs for ext "cs", and the host folder is never tried.
			if (atTarget)
			{
				alleRixFn = Path.Combine(server.PathOfAppFiles, "Code_" + fn);

				if (File.Exists(alleRixFn))
					return alleRixFn;
				return null; // tell the caller to look for the file on the host originally (this is just for appcore)
			}

			// Otherwise the file is looked for one directory above the host's app path.
			alleRixFn = Path.Combine(App.Host.GetAppPath(), @"..\Code_" + fn);
			if (File.Exists(alleRixFn))
				return alleRixFn;

			return null;
		}

		/// <summary>
		/// Reloads the application with file data and picks its logo, replaced by the server's
		/// Advanced OverrideLogo when that is set. The result is written to Files\logo.png under
		/// the server's app folder. Nothing is written unless the application itself has a
		/// LogoFile, even when an override exists.
		/// </summary>
		void WriteLogoFile(ApplicationPath path, ApplicationServer targetServer)
		{
			BribeNia.DbFramework.Schema.Application.QueryRequest queryReq = new BribeNia.DbFramework.Schema.Application.QueryRequest();
			queryReq.DownloadFileData = true;
			BribeNia.DbFramework.Schema.Application loadedApp = App.Queries.SqlDatabase.SelectSingleApplication(path, queryReq);

			string targetPath = null;

			// NOTE: if the guid changes for the logo the browser will
			// pickup the changes after a refresh, hopefully the new
			// guid will force the browser app to load the new version
			// of the logo because we keep it cached for 24 hours
			targetPath = Path.Combine(targetServer.PathOfAppFiles, @"Files\logo.png");
			FileData logo = loadedApp.LogoFile;

			if (targetServer.Advanced != null)
			{
				BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest queryReq2 = new BribeNia.DbFramework.Schema.ApplicationServerAdvanced.QueryRequest();
				queryReq2.DownloadFileData = true;
				BribeNia.DbFramework.Schema.ApplicationServerAdvanced serverAdvanced = App.Queries.SqlDatabase.SelectSingleApplicationServerAdvanced(path.Server(ApplicationServer.Fields.ID, targetServer.ID).Advanced().GetPath(), queryReq2);
				FileData overrideLogo = serverAdvanced.OverrideLogo;

				if (overrideLogo != null)
				{
					logo = overrideLogo;
				}
			}

			if (loadedApp.LogoFile != null)
			{
				if (File.Exists(targetPath))
					File.SetAttributes(targetPath, FileAttributes.Normal);

				// write the logo file
				FileStream writeFile = new FileStream(targetPath, FileMode.Create);
				Utility.CopyStream(logo.FileStream, writeFile, null, logo.FileStream.Length);
				writeFile.Close();


				// remove the logo_*.jpg
				DirectoryInfo appFiles = new DirectoryInfo(Path.Combine(targetServer.PathOfAppFiles, @"Files\"));
				// Every logo_*.jpg in the Files folder is deleted after the new logo.png is
				// written.
				FileInfo[] files = appFiles.GetFiles("logo_*.jpg");
				foreach (FileInfo fi in files)
					fi.Delete();
			}
		}

		private void AddSampleDataActions(BribeNia.DbFramework.Schema.Application app)
		{
		}
	}
}
