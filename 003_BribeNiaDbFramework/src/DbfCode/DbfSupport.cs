/*
 * Handlers that the DbFramework schema editor runs through DbfMethod attributes: InLine methods
 * return a prepared object, PreSubmit methods check or rewrite records before they are saved, and
 * one method is a Generator. Most handlers read or write through App.Queries.SqlDatabase, so App
 * must be assigned before any handler runs. Field and dropdown names are normalised into
 * identifiers, quick-report levels resolve their field source by climbing the report tree, and
 * sibling fields are renumbered. Larger routines import a .NET plug-in DLL through a temporary
 * AppDomain, scaffold a new application, and add or remove a task feature. scriptCache is built on
 * first use of GetScript and shared by later calls.
 */
using System;
using ZenriNex;
using UpdateDetails = ZenriNex.UpdateDetails;
using BribeNia.DbFramework;
using BribeNia.DbFramework.Schema;
using static BribeNia.DbFramework.Schema.PathBuilder;
using System.Collections;
using System.Reflection;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ObleRen;
namespace DbfCode
{
	[Serializable]
	public class DbfSupport
	{
		/// <summary>
		/// App is not serialized, so a deserialized instance has no App until it is assigned again,
		/// and any handler that queries the database needs it.
		/// </summary>
		[NonSerialized()]
		public AppObjects App;

		private System.Reflection.Assembly designerAssembly;

		/// <summary>
		/// Fills TypeToUse on a tickler type entry. When show.Type links to a field definition that
		/// has a ComplexType, that type is used; when the definition has none, Type is copied. When
		/// the link cannot be resolved or the definition is missing, show comes back unchanged and
		/// TypeToUse is not touched.
		/// </summary>
		[DbfMethod(DbfMethodTypes.InLine)]
		public FieldDefinitionFeaturesTicklerOptionsTypesToShow InLineSetTicklerTypeSource(FieldDefinitionFeaturesTicklerOptionsTypesToShowPath typesPath, FieldDefinitionFeaturesTicklerOptionsTypesToShow show)
		{
			// show.Type holds a foreign-link string; this turns it into a field-definition path,
			// or null when it cannot be parsed as one.
			FieldDefinitionPath p = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(show.Type);
         if (p == null)
         {
            return show;
         }

         FieldDefinition def = App.Queries.SqlDatabase.SelectSingleFieldDefinition(p);
         if (def == null)
         {
            return show;
         }

         if (!string.IsNullOrEmpty(def.ComplexType))
         {
				show.TypeToUse = def.ComplexType;
         }
         else
         {
            show.TypeToUse = show.Type;
         }
        
			return show;
		}

      /// <summary>
      /// Registers a data-loss warning every time this PreSubmit hook runs for an application; it
      /// does not compare the old and new names.
      /// </summary>
      [DbfMethod(DbfMethodTypes.PreSubmit)]
      public void ProcessAppNameUpdate(ApplicationPath path, Application app, WarningManager warnings)
      {
			warnings.Add("Potential Data Loss", "Once an application name is changed, the SQL Server data previously stored in the application may be lost.", "APPNMCH", true);
      }

      [DbfMethod(DbfMethodTypes.PreSubmit)]
      public void ProcessFieldNameUpdate(FieldDefinitionPath path, FieldDefinition fdef, WarningManager warnings)
      {
         // Don't warn, it is too burdensome.
      }

		/// <summary>
		/// Reads a trailing marker on a new or renamed field name to pick its data type, strips the
		/// marker, turns the rest into an identifier, and writes changes back only when something
		/// changed. A name with none of the markers and no single '*' keeps its type and only goes
		/// through the identifier step.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ProcessFieldDefNameChange(FieldDefinitionPath path, FieldDefinition fdef)
		{
			DataTypes defaultType = DataTypes.ShortString;
			bool needsModify = false;

			// The length check runs before any marker is removed, so the marker counts toward the
			// limit: a 64-character name plus "..." is 67 characters and is rejected.
			if (fdef.Name.Length > 65)
			{
				throw new ApplicationException("The field name is too long. It must be less than 65 characters in length.");
			}

			int suffLength = 0;
			string newName;
			bool needsMassage;

			// Only the first matching branch applies, and the order matters: ">>>" must be tested
			// before ">>" and ">", and "..." before any single-character test. Otherwise "Items>>"
			// would match ">" and keep a '>' in its name.
			if(fdef.Name.EndsWith("$"))
			{
				suffLength = 1;
				defaultType = DataTypes.DecimalNumber;
			}
			else if (fdef.Name.EndsWith("@"))
			{
				suffLength = 1;
				defaultType = DataTypes.DateTime;
			}
			else if (fdef.Name.EndsWith("..."))
			{
				suffLength = 3;
				defaultType = DataTypes.MemoString;
			}
			else if (fdef.Name.EndsWith(">>>"))
			{
				suffLength = 3;
				fdef.ListType = SequenceTypes.LongList;
				defaultType = DataTypes.NestedRecord;
			}
			else if (fdef.Name.EndsWith(">>"))
			{
				suffLength = 2;
				fdef.ListType = SequenceTypes.ShortList;
				defaultType = DataTypes.NestedRecord;
			}
			else if (fdef.Name.EndsWith(">"))
			{
				suffLength = 1;
				defaultType = DataTypes.NestedRecord;
			}
			else if (fdef.Name.EndsWith("?"))
			{
				suffLength = 1;
				defaultType = DataTypes.Boolean;
			}
			else if (fdef.Name.EndsWith("%"))
			{
				suffLength = 1;
				defaultType = DataTypes.IntegerNumber;
			}
			else if (fdef.Name.EndsWith("!"))
			{
				suffLength = 1;
				defaultType = DataTypes.FloatingNumber;
			}
			else if (fdef.Name.EndsWith("^"))
			{
				suffLength = 1;
				defaultType = DataTypes.File;
			}
			else if (fdef.Name.EndsWith("+"))
			{
				suffLength = 1;
				defaultType = DataTypes.Counter;
				fdef.IsCalculated = true; // It can't be set by the user, only automatically by adding a record.
			}
			else if (fdef.Name.Split('*').Length == 2)
			{
				// A name with exactly one '*' is split into a name and a foreign link:
				// "Customer*Customers" becomes Name "Customer", ForeignLink "Customers", type
				// ShortString. Markers are tested first, so "A*B$" becomes a decimal field named
				// "A*B" and is never split.
				suffLength = 0;
				defaultType = DataTypes.ShortString;
				string[] names = fdef.Name.Split('*');
				fdef.Name = names[0];
				fdef.ForeignLink = names[1];
				fdef.DataType = defaultType;
				needsModify = true;
			}

			// Removes the marker and sets the chosen type, for example "Amount$" becomes Name
			// "Amount" with DataType DecimalNumber, and "Lines>>>" becomes "Lines" with a LongList
			// of nested records.
			if (suffLength > 0)
			{
					fdef.Name = fdef.Name.Substring(0, fdef.Name.Length - suffLength);
					fdef.DataType = defaultType;
					needsModify = true;
			}

			newName = fdef.Name;
			needsMassage = false;

			// GetIdentifier receives a copy of the name. When it sets needsMassage, the stripped
			// name becomes the Title (only if no Title exists yet) and the rewritten newName
			// replaces Name.
			Utility.GetIdentifier(ref newName, ref needsMassage);
			if (needsMassage)
			{
				if(string.IsNullOrEmpty(fdef.Title))
					fdef.Title = fdef.Name.Trim();
				fdef.Name = newName;
			}

			// The write-back is sent with event firing turned off, so this PreSubmit rewrite does
			// not itself raise change events.
			UpdateDetails deets = new UpdateDetails();
			deets.FireEvents = false;

			if (needsModify || needsMassage)
			{
				App.Queries.SqlDatabase.Update(path, fdef.GetChanges(), deets);
			}
		}

		/// <summary>
		/// Normalises a dropdown list's name with TurnIntoIdentifier and saves it only when the
		/// cleaned name differs from the stored one.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ProcessDropdownNameChange(DropdownListPath path, DropdownList ddlist)
		{
			string OriginalName = ddlist.Name;
			bool Updated;
			string newName;

         OriginalName = TurnIntoIdentifier(OriginalName, out Updated, out newName);

			// TurnIntoIdentifier always returns updated as false, so whether to save depends only
			// on this comparison.
			if (ddlist.Name != newName)
				Updated = true;

			if(Updated)
			{
				ddlist.Name = newName;
				App.Queries.SqlDatabase.Update(path, ddlist.GetChanges());
			}
		}

		/// <summary>
		/// Same normalisation for a dropdown member, but the typed name is kept first as the
		/// member's Title so the readable text survives the rename.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ProcessDropdownMemberNameChange(DropdownListMembersPath path, DropdownListMembers member)
		{
			string OriginalName = member.Name;
			bool Updated;
			string newName;

			OriginalName = TurnIntoIdentifier(OriginalName, out Updated, out newName);

			if (member.Name != newName)
				Updated = true;

			if(Updated)
			{
				// Title must be copied before Name is replaced; reversing these two lines would
				// store the identifier as the title too.
				member.Title = member.Name;
				member.Name = newName;
				App.Queries.SqlDatabase.Update(path, member.GetChanges());
			}
		}

		/// <summary>
		/// Builds a PascalCase-style identifier from free text. The name is trimmed, runs of spaces
		/// collapse to one, each space-separated part is reduced to ASCII letters, digits and
		/// underscores, and Utility.UpperInitial is applied to each part before concatenation. For
		/// example, "my  list-name 2" gives the parts "my", "listname" and "2" before UpperInitial.
		/// The return value is the trimmed text, and the identifier comes back through newName.
		/// </summary>
		private static string TurnIntoIdentifier(string name, out bool updated, out string newName)
		{
			name = name.Trim();
			// Replacing in a loop is required because one pass over four spaces leaves two; the
			// loop ends once no double space remains.
			while(name.Contains("  "))
				name = name.Replace("  ", " ");

			string[] parts = name.Split(' ');
			updated = false;
			newName = "";

			foreach(string part in parts)
			{
                		StringBuilder sb = new StringBuilder();
				foreach(char c in part)
				{
					// Char.IsDigit also accepts non-ASCII decimal digits, while letters are
					// limited to the ASCII ranges, so accented letters and punctuation are
					// dropped.
					if(Char.IsDigit(c) || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_')
					{
						sb.Append(c);
					}
                }

				newName += Utility.UpperInitial(sb.ToString());
			}

			// The exception is raised only when the trimmed text is empty; the check runs after
			// newName has been built.
			if (name.Length == 0)
			{
				throw new ApplicationException("Empty identifier or identifier contained no valid characters");
			}

			return name;
		}
      
      /// <summary>
      /// Creates a blank field reference for an ad-hoc report level and presets its Source to the
      /// field list the enclosing level draws from.
      /// </summary>
      [DbfMethod(DbfMethodTypes.InLine)]
		public AdhocReportConfigLevelFieldRef PrepareQuickReportField(AdhocReportConfigLevelFieldRefPath path)
		{
			AdhocReportConfigLevelFieldRef rslt = new AdhocReportConfigLevelFieldRef(this.App);
			// The incoming path points at a field reference; the enclosing level path is pulled
			// out of it so the root search starts at the level that owns the reference.
			AdhocReportConfigLevelPath beginPath = path.ExtractPath<AdhocReportConfigLevelPath>(this.App, path);
			string levelRoot = null;

			levelRoot = QuickReportGetLevelRoot(beginPath, levelRoot);

			if (levelRoot != null)
			{
				rslt.Source = levelRoot;
			}

         return rslt;
      }

      /// <summary>
      /// Creates a blank report level whose Source is worked out from the parent of the requested
      /// path, that is, the level or report configuration the new level will sit under.
      /// </summary>
      [DbfMethod(DbfMethodTypes.InLine)]
		public AdhocReportConfigLevel PrepareQuickReportLevel(AdhocReportConfigLevelPath origPath)
		{
			AdhocReportConfigLevelPath levelPath = new AdhocReportConfigLevelPath();
			// A new path object is built from origPath's parent so that the climb in
			// QuickReportGetLevelRoot, which moves its argument upward, does not change origPath.
			levelPath.SetPath(origPath.ParentPath);

			AdhocReportConfigLevel rslt = new AdhocReportConfigLevel(this.App);
			string levelRoot = null;

         levelRoot = QuickReportGetLevelRoot(levelPath, levelRoot);

			if (levelRoot != null)
			{
				rslt.Source = levelRoot;
			}

         return rslt;
      }

      /// <summary>
      /// Climbs from levelPath toward the report configuration until it can express where fields
      /// for that level come from, and returns that source as a foreign-link field string.
      /// newFieldRef comes back unchanged when a foreign link cannot be translated. levelPath is
      /// changed in place as the loop moves up through levels that have no RootField.
      /// </summary>
      private string QuickReportGetLevelRoot(AdhocReportConfigLevelPath levelPath, string newFieldRef)
      {
			ApplicationPath appPath = levelPath.ExtractPath<ApplicationPath>(this.App, levelPath);
			
			bool done = false;

			do
			{
				bool isConfig = false;
				ZenriNex.CPathExpression exp = CPathExpression.Compile(levelPath.GetPath());
				// The compiled path is resolved against the schema; if it names the
				// AdhocReportConfig type itself, the climb has reached the top of the report.
				if (exp.GetCType(AdhocReportConfig.GetCType(this.App).OwnerSchema) == AdhocReportConfig.GetCType(this.App))
				{
					isConfig = true;
				}

				if(!isConfig)
				{
					// The level record is read before its type is checked, so the read happens on
					// every pass.
					AdhocReportConfigLevel level = this.App.Queries.SqlDatabase.SelectSingleAdhocReportConfigLevel(levelPath);
					if(exp.GetCType(AdhocReportConfigLevel.GetCType(this.App).OwnerSchema) == AdhocReportConfigLevel.GetCType(this.App))
					{
						if(!string.IsNullOrEmpty(level.RootField))
						{
							// LinksFrom levels list records that link to the root field, so the
							// source is a "Link" reference to the SubType of the root field's
							// parent definition.
							if (level.LinksFrom)
							{
								FieldDefinitionPath p = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(level.RootField);
								newFieldRef = Schema.MakeForeignLinkField("Link", p.ParentPath + "/SubType");								
                        done = true;
							}
							else
                     {
								FieldDefinitionPath p = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(level.RootField);
								FieldDefinition def = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(p);

								// For a level that follows its root field, the source is picked in
								// order of preference: the field's UserForeignLink, then its
								// ForeignLink (when it can be translated), then its ComplexType,
								// and otherwise the field's own SubType.
								if (!string.IsNullOrEmpty(def.UserForeignLink))
                        {
									FieldDefinitionPath p2 = Schema.GetForeignLinkFieldPath<FieldDefinitionPath>(def.UserForeignLink);
									newFieldRef = Schema.MakeForeignLinkField("", p2.SubType().GetPath());
								}
								else if (!string.IsNullOrEmpty(def.ForeignLink))
								{
									// A ForeignLink is stored as a name path; it is turned into an
									// ID-based path with SimpleForeignLinkTranslate. When that
									// gives null, newFieldRef keeps its incoming value but the
									// loop still ends.
									FieldDefinitionPath p2 = SimpleForeignLinkTranslate(appPath, def.ForeignLink);

									// We can only deal with simple translations because we have to go the opposite way
									if (p2 != null)
									{
										newFieldRef = Schema.MakeForeignLinkField("", p2.SubType().GetPath());
									}
                        }
								else if (!string.IsNullOrEmpty(def.ComplexType))
                        {
									newFieldRef = Schema.MakeForeignLinkField("", Schema.GetForeignLinkFieldPath(def.ComplexType) + "/SubType");
                        }
								else
								{
									newFieldRef = Schema.MakeForeignLinkField("", p.SubType().GetPath());
								}

								done = true;
                     }
						}
						else
						{
							// Try the next level up...
							string ppath = levelPath.ParentPath;
							// A level with no RootField gets its fields from further up, so the
							// loop repeats with the parent level.
							levelPath.SetPath(ppath);
						}
					}
				}
				else
				{
					string ppath = levelPath.ParentPath;
					// At the configuration level, a parent path containing "/Field[" means the
					// report hangs off a field definition, whose SubType lists the fields.
					// Otherwise the report lists the top-level fields of the application's model.
					if(ppath.Contains("/Field["))
					{
						newFieldRef = Schema.MakeForeignLinkField("", ppath + "/SubType");
						done = true;
					}
					else
					{
						// The model is loaded only to get its ID for the "/Model[ID=...]/Field"
						// path built below.
						ApplicationPath p = levelPath.ExtractPath<ApplicationPath>(this.App, levelPath);
						Model m = this.App.Queries.SqlDatabase.SelectSingleModel(p.Model());
						newFieldRef = Schema.MakeForeignLinkField("", ppath +"/Model[ID=\"" + m.ID + "\"]/Field");
						done = true;
					}
				}
			} while(!done);

         return newFieldRef;
      }

      /// <summary>
      /// Turns a name-based path such as "Customer/Orders" into a field-definition path keyed by
      /// IDs. It starts at the application model's fields and, for each step, finds the field by
      /// Name and replaces it with a filter on its ID. From the second step on, the search moves
      /// into the previous field's SubType. The result is null for wildcards, for paths starting
      /// with "..", and when any step has no matching definition.
      /// </summary>
      private FieldDefinitionPath SimpleForeignLinkTranslate(ApplicationPath appPath, string path)
		{
			// Only plain downward name paths can be matched step by step against definitions, so
			// '*' patterns and paths that start by going up are rejected at once.
			if (path.Contains("*") || path.StartsWith(".."))
			{
				return null;
			}

			CPathExpression exp = CPathExpression.Compile(path);
			FieldDefinitionPath rslt = appPath.Model().Field();
			bool subType = false;

			// Trace for "Customer/Orders": the first item finds Customer among the model fields
			// and gives Field[ID=c]; the second finds Orders under Field[ID=c]/SubType and gives
			// .../SubType[ID=o].
			foreach (CPathItem item in exp.Path)
			{
				if (subType)
				{
					rslt = rslt.SubType();
				}

				FieldDefinition def = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(rslt.Where(FieldDefinition.Fields.Name, item.Name));

				if(def == null)
				{
					return null;
				}

				rslt = rslt.Where(FieldDefinition.Fields.ID, def.ID);

				subType = true;
			}

			return rslt;
		}

		/// <summary>
		/// Renumbers every field reference under a report level in ascending order of Reference,
		/// saving each record separately.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ReSortQuickReportFields(AdhocReportConfigLevelPath levelPath)
		{
			AdhocReportConfigLevelFieldRefSequence refs = this.App.Queries.SqlDatabase.SelectAdhocReportConfigLevelFieldRef(levelPath.FieldRef());
			refs.Sort(true, AdhocReportConfigLevelFieldRef.Fields.Reference);
			// Positions start at 1000 and step by 1000, so three references get 1000, 2000 and
			// 3000 whatever their previous values were.
			double pos = 1000;
			foreach (AdhocReportConfigLevelFieldRef def in refs)
			{
				def.Position = pos;
				pos += 1000;
				this.App.Queries.SqlDatabase.Update(levelPath.FieldRef(AdhocReportConfigLevelFieldRef.Fields.ID, def.ID), def.GetChanges());
			}
		}

		/// <summary>
		/// Renumbers the nested fields under a field definition alphabetically by Name, using the
		/// same 1000-step numbering.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ReSortFields(FieldDefinitionPath fdefPath)
		{
			FieldDefinitionSequence defs = this.App.Queries.SqlDatabase.SelectFieldDefinition(fdefPath.SubType());
			defs.Sort(true, FieldDefinition.Fields.Name);
			double pos = 1000;
			foreach(FieldDefinition def in defs)
			{
				def.Position = pos;
				pos += 1000;
				this.App.Queries.SqlDatabase.Update(fdefPath.SubType(FieldDefinition.Fields.ID, def.ID), def.GetChanges());
			}
		}

		/// <summary>
		/// Same alphabetical 1000-step renumbering for the top-level fields of a model.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ReSortTopLevelTypes(ModelPath modelPath)
		{
			FieldDefinitionSequence defs = this.App.Queries.SqlDatabase.SelectFieldDefinition(modelPath.Field());
			defs.Sort(true, FieldDefinition.Fields.Name);
			double pos = 1000;
			foreach(FieldDefinition def in defs)
			{
				def.Position = pos;
				pos += 1000;
				this.App.Queries.SqlDatabase.Update(modelPath.Field(FieldDefinition.Fields.ID, def.ID), def.GetChanges());
			}
		}

		/// <summary>
		/// Blends a hex colour toward the colour front by alpha and returns it as hex. A value
		/// without a leading '#' is accepted, and the result always starts with '#' because the
		/// first character of the ColorToHex string is replaced.
		/// </summary>
		private String CalculateColor(string hexBack, Color front, int alpha)
		{
			if (!hexBack.StartsWith("#"))
			{
				hexBack = "#" + hexBack;
			}

			return "#" + WebViewServer.WebViewServer.ColorToHex(calrora.Colors.ColorUtil.CalculateColor(WebViewServer.WebViewServer.HexToColor(hexBack), front, alpha)).Substring(1);
		}

		/// <summary>
		/// Downloads a public data export from a server's web address and stores it as that
		/// server's default database, after an overwrite warning is registered.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ImportDefaultDatabase(ActionInputTypesSetDefaultData input, WarningManager warnings)
		{
			warnings.Add("Overwrite", "This will replace the default database for this server", "DEF", true);

			// The download goes ahead only when the warning manager holds no warnings after the
			// Overwrite warning is added; otherwise the method ends with nothing changed.
			if (warnings.Warnings.Count > 0)
			{
				return;
			}

			ApplicationServerPath spath = new ApplicationServerPath();
			spath.SetPath(Schema.GetForeignLinkFieldPath(input.App));

			ApplicationServer.QueryRequest qr = new ApplicationServer.QueryRequest();
			// A deep query with unfiltered long and short lists loads the server together with its
			// Advanced record, which is checked below to choose between insert and update.
			qr.DeepQuery();
			qr.DeepQueryConfig.TransferLongListsWithoutFilters = true;
			qr.DeepQueryConfig.TransferShortListsWithoutFilters = true;

			ApplicationServer server = this.App.Queries.SqlDatabase.SelectSingleApplicationServer(spath.GetPath(), qr);

			string path = server.UrlOfApp.Replace("http://" , "");
			if (path.Contains("dataview"))
			{
				path = path.Substring(0, path.IndexOf("dataview")).Trim('/');
			}

			path += "/admintools_dlxall.aspx?filterID=public";

			if(!string.IsNullOrEmpty(input.UserName))
			{
				path += "&USERNAME=" + input.UserName;
			
				// The password is passed as Base64 of its bytes in the system default encoding,
				// appended to the query string after the user name.
				path += "&PASSWORD=" + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(input.Password));
			}

			path = "http://" + path;

			try
			{
				HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(path);
				HttpWebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
				StreamReader finalStream = null;
				byte[] content = null;
				try
				{
					// The body is decoded with the response's declared character set and encoded
					// again with the same set to get the bytes that are stored.
					finalStream = new StreamReader(myResponse.GetResponseStream(), Encoding.GetEncoding(myResponse.CharacterSet));
					content = Encoding.GetEncoding(myResponse.CharacterSet).GetBytes(finalStream.ReadToEnd());
				}
				finally
				{
					if (finalStream != null)
					{
						finalStream.Close();
					}

					if (myResponse != null)
					{
						myResponse.Close();
					}
				}

				bool isNew = false;
				// A server with no Advanced record gets a new one, which is inserted instead of
				// updated further down.
				if (server.Advanced == null)
				{
					server.Advanced = new ApplicationServerAdvanced(this.App);
					server.ID = Guid.NewGuid().ToString();
					isNew = true;
				}

				FileData file = new FileData();
				file.FileName = "default.xml";
				file.ContentType = "text/xml";
				file.Bytes = content;

				server.Advanced.DefaultDatabase = file;

				if (isNew)
				{
					this.App.Queries.SqlDatabase.Insert(spath.Advanced(), server.Advanced);
				}
				else
				{
					this.App.Queries.SqlDatabase.Update(spath.Advanced(ApplicationServerAdvanced.Fields.ID, server.Advanced.ID), server.Advanced.GetChanges());
				}
			}
			catch (OutOfMemoryException)
			{
				// Only OutOfMemoryException is turned into a friendlier message; network and other
				// errors pass to the caller unchanged.
				throw new ApplicationException("The database for that server is too large. The default database must be relatively small.");
			}
		}

		/// <summary>
		/// Generator that returns a two-value info set: a fixed greeting and the input's Param1
		/// child value with "Test" appended. It fails if input is not also an IDataSource.
		/// </summary>
		[DbfMethod(DbfMethodTypes.Generator)]
		public IDataSourceNode GenDataTest(IDataSourceNode input)
		{
			ZenriNex.XmlInfoSet rslt = new XmlInfoSet();

			rslt["SomeData"] = "Hello";
			rslt["SomeData2"] = ((IDataSource)input).GetChildData("Param1").ToString() + "Test";

			return rslt;
		}

		/// <summary>
		/// Saves a copy of a plug-in script function to a history folder laid out as
		/// root/application/plug-in/function, one file per save named by timestamp and user.
		/// Nothing is written when there is no standing-data record or when it has no
		/// ScriptHistoryRoot.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void RecordPluginScriptHistory(CodeModuleDbfScriptFunctionsPath path, BribeNia.DbFramework.Schema.CodeModuleDbfScriptFunctions func)
		{
			StandingData sd = this.App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());

			if (sd == null)
			{
				return;
			}
			// The func argument is replaced by the record read from path, so the name and script
			// written come from the database.
			func = this.App.Queries.SqlDatabase.SelectSingleCodeModuleDbfScriptFunctions(path);

			if(!string.IsNullOrEmpty(sd.ScriptHistoryRoot))
			{
				string FunctionName = func.Name;
				CodeModulePath pluginPath = path.ExtractPath<CodeModulePath>(this.App, path);
				CodeModule plugin = this.App.Queries.SqlDatabase.SelectSingleCodeModule(pluginPath);
				ApplicationPath appPath = path.ExtractPath<ApplicationPath>(this.App, path);
				Application app = this.App.Queries.SqlDatabase.SelectSingleApplication(appPath);
			
				// Each folder level is checked against the history root before it is created,
				// because a name holding ".." or a rooted path would otherwise make Path.Combine
				// resolve outside ScriptHistoryRoot.
				string FolderPath = Path.Combine(sd.ScriptHistoryRoot, app.Name);
				EnsureWithinFolder(sd.ScriptHistoryRoot, FolderPath);
				if (!Directory.Exists(FolderPath))
				{
					Directory.CreateDirectory(FolderPath);
				}

				FolderPath = Path.Combine(FolderPath, plugin.Name);
				EnsureWithinFolder(sd.ScriptHistoryRoot, FolderPath);
				if(!Directory.Exists(FolderPath))
				{
					Directory.CreateDirectory(FolderPath);
				}

				FolderPath = Path.Combine(FolderPath, func.Name);
				EnsureWithinFolder(sd.ScriptHistoryRoot, FolderPath);
				if (!Directory.Exists(FolderPath))
				{
					Directory.CreateDirectory(FolderPath);
				}

				string uname = Utility.ActionSender.UserName;

				// The file name is the local time to the second plus the user name, for example
				// 20240101120000_jdoe.txt. Two saves in the same second by the same user go to the
				// same file, and AppendAllText adds the second script after the first.
				string historyFile = Path.Combine(FolderPath, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + uname + ".txt");
				EnsureWithinFolder(FolderPath, historyFile);

				try
				{
					File.AppendAllText(historyFile, func.Script);
				}
				catch(Exception e)
				{
					// Only the write itself is wrapped; errors while creating folders or from the
					// path checks reach the caller unwrapped.
					throw new ApplicationException("Could not create history at '" + FolderPath + "': " + e.Message);
				}
			}
			
		}

		/// <summary>
		/// Throws unless path, once made absolute, lies inside baseFolder; a path equal to
		/// baseFolder is accepted.
		/// </summary>
		private static void EnsureWithinFolder(string baseFolder, string path)
		{
			// A separator is added to both sides so that a folder whose name merely starts with
			// the base name fails: base "D:\hist" gives "D:\hist\", which is not a prefix of
			// "D:\hist2\x\". The comparison ignores case.
			string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
			{
				throw new ApplicationException("The path '" + path + "' is outside the folder '" + baseFolder + "'.");
			}
		}

		/// <summary>
		/// Adds or removes the task feature on a field definition. When IsATask is set, it inserts
		/// a fixed set of task fields flagged *DBFTASK*, a strike-through format for completed
		/// rows, a Set Complete action and two change events. When IsATask is clear, it deletes
		/// those items by flag and title. The objects are built on every call, but they are
		/// inserted only when the feature is switched on.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ProcessFeatureTasksChange(FieldDefinitionFeaturesPath path, FieldDefinitionFeatures feature)
		{
         FieldDefinitionPath p = path.ExtractPath<FieldDefinitionPath>(this.App, path);
         FieldDefinition modifiedFDef = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(p);
			FieldDefinitionSequence seq = new FieldDefinitionSequence(App);

			CodeGen cg = new CodeGen();
			cg.App = this.App;

			// Status is a dropdown defaulting to NotStarted and sorted ascending. Its ID is set at
			// once because the status-change event below needs it to link to this field.
			FieldDefinition statusField = cg.SetFieldSort(cg.SetFieldDefault(cg.NewFieldDropDown("Status", "The current state of the task", new string[]{"In Progress,00030043", "Not Started,00000003", "Deferred,00080028", "Complete,00000000"}), "NotStarted"), SortType.Ascending);
			statusField.ID = System.Guid.NewGuid().ToString();
			seq.Add(statusField);
			seq.Add(cg.SetFieldSort(cg.NewField("Priority!", "The progress percentage of the task"), SortType.Ascending));
			seq.Add(cg.NewField("Progress!", "The progress percentage of the task"));

			FieldDefinition assignField;
			// Assigned To carries a '*' foreign link to Users. Like Status, it gets an ID now so
			// the assignment-change event can link to it before anything is inserted.
			seq.Add(assignField = cg.NewField("Assigned To*/Users", "The user assigned to work on this task"));
			assignField.ID = System.Guid.NewGuid().ToString();

			seq.Add(cg.NewField("Started Date@", "The date this task was started"));
			FieldDefinition dueField = cg.NewField("Due Date", "The date this task should be completed");
			dueField.DataType = DataTypes.DueDateTime;
			seq.Add(dueField);
			seq.Add(cg.NewField("Completed Date@", "The date this task was completed"));
			seq.Add(cg.NewField("Estimated Days!", "The number of days this task should take to complete"));
			seq.Add(cg.NewField("Actual Days!", "The total number of days this task has taken so far"));
			seq.Add(cg.NewField("Reminder Date@", "The date to remind the assigned user of this task"));
			seq.Add(cg.NewField("Contact Info", "Any information on people to contact regarding this task"));
			seq.Add(cg.NewField("Priority Justification", "Any explanation to justify the priority that was set"));

			if (modifiedFDef.FieldRenditions == null)
			{
				modifiedFDef.FieldRenditions = new ConditionalFormattingSequence(this.App);
			}

			// The Title "DBF Task Complete" is also the key used to delete this format when the
			// feature is turned off, so the two strings must match.
			ConditionalFormatting completeCf = new ConditionalFormatting(this.App);
			completeCf.Condition = "#input/Status == \"Complete\"";
			completeCf.ApplyStrikethrough = true;
			completeCf.SetFontStrikethrough = true;
         completeCf.SetFontColor = "#C0C0C0";
			completeCf.ApplyFontColor = true;
			completeCf.Title = "DBF Task Complete";

         ModelPath modelPath = path.ExtractPath<ModelPath>(this.App, path);
			// If no model path can be taken from the feature path, the method stops before any
			// event or action is created.
			if(modelPath == null)
			{
				return;
			}

			// The event titles set here ("Task Status Change", "Assignment Change") and the
			// action's "Set Complete" title override are what the removal branch matches on when
			// it deletes them.
			FieldDefinitionEvent statusChange = cg.AddDbfEventScript(modelPath, modifiedFDef, EventTypes.Changed, Schema.MakeForeignLinkField("Status", p.SubType(FieldDefinition.Fields.ID, statusField.ID).GetPath()), cg.GetScript("task_statuschange"));
         statusChange.Title = "Task Status Change";

         FieldDefinitionTypeServicesActions setDone = cg.AddActionScript(modelPath, modifiedFDef, "Set Complete", false, null, null, cg.GetScript("task_markcomplete"), "Status!=Complete");
         setDone.Icon = "00000000";
			
         FieldDefinitionEvent changedEvent = cg.AddDbfEventScript(modelPath, modifiedFDef, EventTypes.Changed, Schema.MakeForeignLinkField("AssignedTo", p.SubType(FieldDefinition.Fields.ID, assignField.ID).GetPath()), cg.GetScript("task_assignchange"));
         changedEvent.Title = "Assignment Change";

         UpdateDetails deep = new UpdateDetails();
			deep.IsDeep = true;
         if(feature.IsATask)
			{
				// Check if exists...
				FieldDefinition exists = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(p.SubType(FieldDefinition.Fields.InternalFlags, "*DBFTASK*"));
				if(exists != null)
				{
					return;
				}
            this.App.Queries.SqlDatabase.Insert(p.RowRenditions(), completeCf, deep);
				this.App.Queries.SqlDatabase.Insert(p.TypeServicesActions(), setDone, deep);
            this.App.Queries.SqlDatabase.Insert(p.Event(), statusChange, deep);
            this.App.Queries.SqlDatabase.Insert(p.Event(), changedEvent, deep);

				foreach (FieldDefinition def in seq)
				{
					def.InternalFlags = "*DBFTASK*";
					this.App.Queries.SqlDatabase.Insert(p.SubType(), def, deep);
				}
			}
			else
			{
				// Removal deletes every nested field flagged *DBFTASK*, then the format, action
				// and events by their fixed titles; any item whose title was edited is left in
				// place.
				this.App.Queries.SqlDatabase.DeleteFieldDefinition(p.SubType(FieldDefinition.Fields.InternalFlags, "*DBFTASK*"));
				this.App.Queries.SqlDatabase.DeleteConditionalFormatting(p.RowRenditions(ConditionalFormatting.Fields.Title, "DBF Task Complete"));
				this.App.Queries.SqlDatabase.DeleteFieldDefinitionTypeServicesActions(p.TypeServicesActions(FieldDefinitionTypeServicesActions.Fields.TitleOverride, "Set Complete"));
				this.App.Queries.SqlDatabase.DeleteFieldDefinitionEvent(p.Event(FieldDefinitionEvent.Fields.Title, "Task Status Change"));
				this.App.Queries.SqlDatabase.DeleteFieldDefinitionEvent(p.Event(FieldDefinitionEvent.Fields.Title, "Assignment Change"));
			}
		}

		/// <summary>
		/// Recalculates the derived shades from the application's base colours and saves only the
		/// changed values.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void ProcessApplicationColorChange(ApplicationPath appPath)
		{
			Application app = this.App.Queries.SqlDatabase.SelectSingleApplication(appPath);

			InternalProcessApplicationColors(app);

			this.App.Queries.SqlDatabase.Update(appPath, app.GetChanges());
		}

		/// <summary>
		/// For each of the three base colours it stores a light shade (alpha 125) and a lighter
		/// shade (alpha 60), both blended toward white. The selection colours reuse the lighter
		/// shades in rotation: Sel takes slot 2, Sel2 takes slot 3 and Sel3 takes slot 1. It
		/// returns the white colour used for blending.
		/// </summary>
		internal Color InternalProcessApplicationColors(Application app)
		{
			Color frontier = Color.White;
			int smallAlpha = 125;
			int bigAlpha = 60;

			app.BackColorLight = CalculateColor(app.BackColor, frontier, smallAlpha);
			app.BackColorLighter = CalculateColor(app.BackColor, frontier, bigAlpha);
			app.BackColorLight2 = CalculateColor(app.BackColor2, frontier, smallAlpha);
			app.BackColorLighter2 = CalculateColor(app.BackColor2, frontier, bigAlpha);
			app.BackColorLight3 = CalculateColor(app.BackColor3, frontier, smallAlpha);
			app.BackColorLighter3 = CalculateColor(app.BackColor3, frontier, bigAlpha);
			app.BackColorSel = app.BackColorLighter2;
			app.BackColorSel2 = app.BackColorLighter3;
			app.BackColorSel3 = app.BackColorLighter;
			return frontier;
		}

		/// <summary>
		/// Picks the folder that holds runtime files: the host's "..\bin" when hosted or running
		/// under ASP, otherwise three folders above the host's application path.
		/// </summary>
		string LoadTempApplicationFiles()
		{
			string AppPath;

			if (this.App.Host.VersionInfo.RunsInHostedEnvironment || Platform.Instance.IsAsp)
			{
				string rtdPath = Path.GetFullPath(Path.Combine(this.App.Host.GetAppPath(), "..\\bin"));
				return rtdPath;	
			}
			AppPath = Path.GetFullPath(Path.Combine(this.App.Host.GetAppPath(), "..\\..\\.."));
			return AppPath;
		}

		/// <summary>
		/// PreSubmit entry point for uploading a .NET plug-in; it passes true for
		/// separateAppDomain.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void SubmitDotNetCodeModule(ApplicationPath appPath, ActionInputTypesSubmitCodeModule codeModuleInput)
		{
			this.InternalSubmitDotNetCodeModule(appPath, codeModuleInput, true);
		}

		/// <summary>
		/// Imports a plug-in DLL. A temporary AppDomain loads the DLL and lists its selected
		/// methods grouped by class, then the domain is unloaded. Any stored module with the same
		/// name is replaced by a new record, and one group function per class plus one sub-function
		/// with .NET configuration per method is inserted. IDs of existing functions and
		/// sub-functions are reused when their names match.
		/// </summary>
		public void InternalSubmitDotNetCodeModule(ApplicationPath appPath, ActionInputTypesSubmitCodeModule codeModuleInput, bool separateAppDomain)
		{
			string name = Path.GetFileNameWithoutExtension(codeModuleInput.DllFile.FileName);

			CodeModule.QueryRequest reqs = new CodeModule.QueryRequest();
			reqs.DeepQueryConfig = new ZenriNex.Synchronizer.TransferConfig();
			reqs.DeepQueryConfig.TransferLongListsWithoutFilters = true;
			reqs.IsDeepQuery = true;

			// The lookup is a deep query so that the existing module's Function and SubFunctions
			// lists are loaded; they are used later to carry IDs across.
			CodeModule existingModule = this.App.Queries.SqlDatabase.SelectSingleCodeModule(appPath.Plugin(CodeModule.Fields.Name, name).GetPath(), reqs);
			if (existingModule != null)
			{
				name = existingModule.Name;
			}

			byte[] dllbits = codeModuleInput.DllFile.Bytes;
			byte[] pdbbits = codeModuleInput.SymbolFile == null ? null : codeModuleInput.SymbolFile.Bytes;

			string rtdPath = LoadTempApplicationFiles();
			string dir = Path.GetDirectoryName(codeModuleInput.DllFile.FileName);
			string file = typeof(DbfSupport).Assembly.Location;
			// A location given as a file URI is turned into a Windows path before it is used as
			// the AppDomain base and assembly file.
			if (file.StartsWith("file:"))
			{
				file = file.Replace("file:///", "").Replace("/", "\\");
			}
			if (rtdPath == null)
			{
				rtdPath = Path.GetDirectoryName(file);
			}

			AppDomain appdomain = AppDomain.CreateDomain("TempDBF", AppDomain.CurrentDomain.Evidence, file, null, false);

			object appdomainAssemblyLoader = appdomain.CreateInstanceFromAndUnwrap(file, "DbfCode.AssemblyLoader2");
			IComparable aloader2 = (IComparable)appdomainAssemblyLoader;
			// The loaders are called through IComparable: CompareTo on AssemblyLoader2 passes the
			// runtime folder, and CompareTo on AssemblyLoader passes the DLL bytes, method list
			// and folder. The order matters because the first loader is given the folder before
			// the main load starts.
			aloader2.CompareTo(rtdPath);

			object appdomainAssemblyLoader2 = appdomain.CreateInstanceFromAndUnwrap(file, "DbfCode.AssemblyLoader");
			IComparable loader = (IComparable)appdomainAssemblyLoader2;

			try
			{
				Dictionary<string,List<SelectedMethod>> mapping = new Dictionary<string,List<SelectedMethod>>();
				List<SelMethPair> methList = new List<SelMethPair>();

              // After the load, the loader's ToString carries an error message; any non-empty text
              // stops the import before the database is touched.
              loader.CompareTo(new object[] { dllbits, methList, rtdPath });
              string ret = loader.ToString();
              if (ret != null && ret != "")
                  throw new ApplicationException("There was a problem importing the module: " + ret);
                
              // The method list is fetched back through ICloneable.Clone and grouped by class name
              // into mapping.
              methList = (List<SelMethPair>)((ICloneable)appdomainAssemblyLoader2).Clone();
              SelMethPair.ToDic(mapping, methList);			// Having all the info is nice but we really only need all the methods grouped by class name
			
				// The domain is unloaded and set to null as soon as the methods are known, so the
				// finally block does not unload it a second time.
				AppDomain.Unload(appdomain);
				appdomain = null;

				if (existingModule != null)
				{
					// The old module is deleted and the new one is inserted under the same ID, so
					// references by module ID still point to it.
					this.App.Queries.SqlDatabase.DeleteCodeModule(appPath.Plugin(CodeModule.Fields.ID, existingModule.ID));
				}

				CodeModule module = new CodeModule(this.App);
				module.Name = name;
				module.Size = dllbits.Length;
				module.Description = "Dll Module Imported by WorkflowFirst";

				if (existingModule != null)
				{
					module.ID = existingModule.ID;
				}
				else
				{
					module.ID = System.Guid.NewGuid().ToString();
				}

				module.Module = new FileData();
				module.Module.Bytes = dllbits;
				module.Module.FileName = Path.GetFileName(codeModuleInput.DllFile.FileName);
				module.Module.ContentType = "text/plain";

				if (pdbbits != null)
				{
					module.SymbolFile = new FileData();
					module.SymbolFile.Bytes = pdbbits;
					module.SymbolFile.FileName = Path.ChangeExtension(Path.GetFileName(codeModuleInput.DllFile.FileName), ".pdb");
					module.SymbolFile.ContentType = "text/plain";
				}

				this.App.Queries.SqlDatabase.Insert(appPath.Plugin(), module);

            foreach(KeyValuePair<string, List<SelectedMethod>> de in mapping)
				{
					string sqlName = de.Key;

					// This is the class
					CodeModuleFunction f = new CodeModuleFunction(this.App);
					f.Name = sqlName;
					f.FunctionType = FunctionTypes.Group;
					f.ID = System.Guid.NewGuid().ToString();
					CodeModuleFunction existing = null;

					// A class name found among the existing module's functions keeps its old ID;
					// otherwise the fresh GUID from above is kept.
					if (existingModule != null && existingModule.Function != null)
					{
						existing = existingModule.Function.Find(CodeModuleFunction.Fields.Name, sqlName);

						if (existing != null)
						{
							f.ID = existing.ID;
						}
					}

					this.App.Queries.SqlDatabase.Insert(appPath.Plugin(CodeModule.Fields.ID, module.ID).Function(), f);

					foreach (SelectedMethod meth in de.Value)
					{
						string methodName = meth.MethodName;

						// Process the servies
						CodeModuleFunction sub = new CodeModuleFunction(this.App);
						sub.Name = methodName;
						sub.FunctionType = FunctionTypes.FunnctionInDll;
						sub.ID = System.Guid.NewGuid().ToString();

						if (existing != null && existing.SubFunctions != null)
						{
							CodeModuleFunction subEx = existing.SubFunctions.Find(CodeModuleFunction.Fields.Name, methodName);

							if (subEx != null)
							{
								sub.ID = subEx.ID;
							}
						}
	
						sub.Name = meth.MethodName;
						CodeModuleFunctionDotNetConfiguration sdn = new CodeModuleFunctionDotNetConfiguration(this.App);
						sdn.TypeName = meth.TypeName;
						sdn.MethodName = meth.MethodName;
						sdn.Namespace = meth.Namespace;

						// The first type test that matches decides the action type. A method
						// matching none of these classes is stored with only its type, method name
						// and namespace.
						if (meth is SelectedMethodCalculator)
						{
							SelectedMethodCalculator sel = (SelectedMethodCalculator) meth;
							sub.ActionType = ActionTypes.Calculator;
							sdn.HasNodeAsParam = sel.HasNodeAsParam;
							sdn.HasPathParam = sel.HasPathParam;
							sdn.InputSchemaComplexType = sel.InputSchemaComplexType;
							sdn.InputSchemaUri = sel.InputSchemaUri;
							sdn.Signature = sel.Signature;
							sdn.SupportsWarnings = sel.SupportsWarnings;
							sdn.OutputSchemaComplexType = sel.OutputSchemaComplexType;
							sdn.OutputSchemaUri = sel.OutputSchemaUri;
						}
						else if (meth is SelectedMethodPrepareNode) // It is both so it must come first!
						{
							SelectedMethodPrepareNode sel = (SelectedMethodPrepareNode) meth;
							sub.ActionType = ActionTypes.NodePreparer;
							sdn.Signature = sel.Signature;
							sdn.HasPathParam = true;
						}
						else if (meth is SelectedMethodExternalDataSource)
						{
							SelectedMethodExternalDataSource sel = (SelectedMethodExternalDataSource) meth;
							sub.ActionType = ActionTypes.ExternalDataSource;
							sdn.Signature = sel.Signature;
							sdn.HasPathParam = false;
							sdn.HasNodeAsParam = false;
						}
						else if (meth is SelectedMethodGenericDataService)
						{
							SelectedMethodGenericDataService sel = (SelectedMethodGenericDataService) meth;
							sub.ActionType = ActionTypes.GenericDataService;
							sdn.Signature = sel.Signature;
							sdn.HasPathParam = false;
							sdn.HasNodeAsParam = false;
						}
						else if (meth is SelectedMethodQuery)
						{
							SelectedMethodQuery sel = (SelectedMethodQuery) meth;
							sub.ActionType = ActionTypes.Query;
							sdn.HasNodeAsParam = sel.HasNodeAsParam;
							sdn.HasPathParam = sel.HasPathParam;
							sdn.InputSchemaComplexType = sel.InputSchemaComplexType;
							sdn.InputSchemaUri = sel.InputSchemaUri;
							sdn.Signature = sel.Signature;
							sdn.SupportsWarnings = sel.SupportsWarnings;
							sdn.OutputSchemaComplexType = sel.OutputSchemaComplexType;
							sdn.OutputSchemaUri = sel.OutputSchemaUri;
						}
						else if (meth is SelectedMethodFieldLayoutService)
						{
							SelectedMethodFieldLayoutService sel = (SelectedMethodFieldLayoutService) meth;
							sub.ActionType = ActionTypes.RecordLayoutService;
							sdn.Signature = sel.Signature;
						}
						else if (meth is SelectedMethodAction)
						{
							SelectedMethodAction sel = (SelectedMethodAction) meth;
							sub.ActionType = ActionTypes.Action;
							sdn.HasNodeAsParam = sel.HasNodeAsParam;
							sdn.HasPathParam = sel.HasPathParam;
							sdn.InputSchemaComplexType = sel.InputSchemaComplexType;
							sdn.InputSchemaUri = sel.InputSchemaUri;
							sdn.Signature = sel.Signature;
							sdn.SupportsWarnings = sel.SupportsWarnings;
						}

						// The sub-function is inserted before its configuration, because the
						// configuration path is addressed through the sub-function's ID.
						this.App.Queries.SqlDatabase.Insert(appPath.Plugin(CodeModule.Fields.ID, module.ID).Function(CodeModuleFunction.Fields.ID, f.ID).SubFunctions(), sub);
						this.App.Queries.SqlDatabase.Insert(appPath.Plugin(CodeModule.Fields.ID, module.ID).Function(CodeModuleFunction.Fields.ID, f.ID).SubFunctions(CodeModuleFunction.Fields.ID, sub.ID).DotNetConfiguration(), sdn);
					}
				}
			}
			finally
			{
				// Runs only when an exception came before the normal unload, so the temporary
				// domain is not left loaded.
				if (appdomain != null)
				{
					AppDomain.Unload(appdomain);
				}
			}
			// The success message is shown unless the module name contains a particular marker,
			// checked without regard to case.
			if(!name.ToUpper().Contains("ALLERIX"))
				this.App.Host.ReportError(null, "Submitted", "Submitted", "The .Net module was submitted successfully.", false, null);
		}

		/// <summary>
		/// Forces a field definition to a long list of nested records when it is neither a nested
		/// record nor a folder. Only paths containing "Nested" go past the first check.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void CheckTopLevelField(FieldDefinitionPath path)
		{
			// We're trying to catch top level fields, so can ignore everything else
			if (!path.GetPath().Contains("Nested"))
			{
				return;
			}

			// A path that no longer resolves to a definition ends the method without changes.
			FieldDefinition def = this.App.Queries.SqlDatabase.SelectSingleFieldDefinition(path);

			if (def == null)
			{
				return;
			}

			if (def.DataType != DataTypes.NestedRecord && def.DataType != DataTypes.Folder && !path.GetPath().Contains("SubType") && !path.GetPath().Contains("Nested"))
			{
				def.DataType = DataTypes.NestedRecord;
				def.ListType = SequenceTypes.LongList;
				this.App.Queries.SqlDatabase.Update(path, def.GetChanges());
			}
		}

		/// <summary>
		/// Returns the first port from 8250 to 8999 that no app.ini in an immediate subfolder of
		/// appPath already claims, or 0 when all 750 are taken. For example, if 8250 and 8251 are
		/// claimed, it returns 8252.
		/// </summary>
		private int FindSparePortNumber(string appPath)
		{
			Hashtable ht = new Hashtable();

			foreach (string dir in Directory.GetDirectories(appPath))
			{
				string appIni = Path.Combine(dir, "app.ini");

				try
				{
					if (File.Exists(appIni))
					{
						int port = 0;
						string server = null;
						string appName = null;
						bool optimize = false;
						DateTime modTime = DateTime.MinValue;
						string workspaceFile = null;

						// Unreadable or malformed app.ini files are skipped by the empty catch, so
						// their ports stay free as far as this scan is concerned.
						DbfAppMon.ReadAppIni(appIni, ref port, ref server, ref appName, ref optimize, ref modTime, ref workspaceFile);

						ht[port] = true;
					}
				}
				catch
				{
					// Ignore errors here...
				}
			}

			int __port = 8250; // This is set to avoid conflicts with local test servers in the lower range
			for (int i = __port; i < 9000; i++)
			{
				if (!ht.Contains(i))
				{
					return i;
				}
			}

			return 0;
		}

      /// <summary>
      /// Before an application is deleted, removes the app.ini in each of its servers' file
      /// folders. A deletion that fails is logged through DebugTrace and does not stop the others.
      /// </summary>
      [DbfMethod(DbfMethodTypes.PreSubmit)]
      public void ProcessPreDeleteApplication(ApplicationPath appPath, Application app)
      {
         // can use app to get current values before they are deleted, app is not deleted, its just an object with its values.

         app.Server = this.App.Queries.SqlDatabase.SelectApplicationServer(appPath.Server());

         if(app.Server != null)
         {
            foreach(ApplicationServer server in app.Server)
            {
					try
					{
						// When a server folder sits under the folder scanned by
						// FindSparePortNumber, removing its app.ini frees that port for the next
						// new application.
						string appIni = Path.Combine(server.PathOfAppFiles, "app.ini");
						if(File.Exists(appIni))
						{
							File.Delete(appIni);
						}
					}
					catch(Exception e)
					{
						this.App.Host.DebugTrace("DbfCode", "Unable to delete server " + server.Name + " app.ini file: " + e);
					}
            }
         }
      }

		/// <summary>
		/// Builds a complete starter application in memory and inserts it in one deep insert:
		/// default settings, a model with Users and StandingData definitions, a role limiting user
		/// access, and one development server with a free port. It creates the global standing-data
		/// record first if none exists, then reports a view link and a confirmation.
		/// </summary>
		[DbfMethod(DbfMethodTypes.PreSubmit)]
		public void QuickApplication(ActionInputTypesNewApp newApp)
		{
			Application app = new Application(this.App);
			app.AdminUserID = "admin";
			app.AdminUserPassword = "admin";
			app.AllowUserSignUp = true;
			app.RequireLogin = false;

			app.BackColor = "#AAAAC7";
			app.BackColor2 = "#7AB2CC";

			app.ID = System.Guid.NewGuid().ToString();

			app.BuildNumber = 1;
			app.CompanyName = "Your Company Here";
			app.Copyright = "(c) Copyright YYYY, Your Company";
			app.IsBeta = true;
			app.MajorVersion = "0.1";
			app.Name = newApp.Name;
			app.CreatedBy = Utility.ActionSender.UserName;
			app.ShortCompanyName = "YCH";
			app.Title = newApp.Name;
			app.WorkflowEnabled = false;

			app.Model = new Model(this.App);
			app.Model.Author = Utility.ActionSender.UserName;
			app.Model.URI = System.Guid.NewGuid().ToString();
			app.Model.ID = System.Guid.NewGuid().ToString();
			app.Model.Version = "1";

			CodeGen cg = new CodeGen();
			cg.App = this.App;

			// StandingData is a single-item configuration record. Position 999999999 (and
			// 999999991 for Users below) places these far above the 1000-step positions that the
			// re-sort methods give to ordinary fields.
			FieldDefinition sdDef = cg.NewField("StandingData", DataTypes.NestedRecord);
			sdDef.Title = "Configuration";
			sdDef.ListType = SequenceTypes.SingleItem;
			sdDef.Position = 999999999;
			sdDef.Features = new FieldDefinitionFeatures(this.App);
			sdDef.Features.ShowModDates = true;
			FieldDefinitionAdvanced sdAdv = new FieldDefinitionAdvanced(App);
			sdAdv.ExcludeFromSearchIndex = true;
			sdDef.Advanced = sdAdv;
			AddNewConfigEvent(sdDef);

			// The Users list is given an ID now because the role permissions below build their
			// field paths from it.
			FieldDefinition userDef = cg.NewField("Users", DataTypes.NestedRecord);
			FieldDefinitionAdvanced userAdv = new FieldDefinitionAdvanced(App);
			userAdv.OverrideTypeName = "UserArea";
			userAdv.ExcludeFromSearchIndex = true;
			userDef.Advanced = userAdv;
			userDef.ListType = SequenceTypes.LongList;
			userDef.ID = System.Guid.NewGuid().ToString();
			userDef.Position = 999999991;

			// User ID is the mandatory, unique title field and the default ascending sort key of
			// the Users list.
			FieldDefinition userFDef = cg.SetFieldMandatory(cg.NewField("User ID"));
			userFDef.IsTitle = true;
			userFDef.IsUnique = true;
			userFDef.IsMandatory = true;
			userFDef.DefaultSortKey = SortType.Ascending;
			cg.AddField(userDef, userFDef, null);

			FieldDefinition fdef = cg.NewField("Password");
			fdef.DisplayLevel = DisplayWhenType.Detail;
			fdef.Flags = new FieldDefinitionFlagsSequence(this.App);
			FieldDefinitionFlags flag = new FieldDefinitionFlags(this.App);
			flag.FlagType = FlagTypes.HideContent;
			fdef.Flags.Add(flag);
			cg.AddField(userDef, cg.SetFieldMandatory(fdef), null);
			cg.AddField(userDef, cg.SetFieldMandatory(cg.NewField("Full Name")), null);
			cg.AddField(userDef, cg.NewField("EMail"), null).FormatString = "^[\\w-]+(\\.[\\w-]+)*@([a-z0-9-]+(\\.[a-z0-9-]+)*?\\.[a-z]{2,6}|(\\d{1,3}\\.){3}\\d{1,3})(:\\d{4})?$";

			fdef = cg.NewField("Admin", DataTypes.Boolean);
			fdef.Flags = new FieldDefinitionFlagsSequence(this.App);
			flag = new FieldDefinitionFlags(this.App);
			flag.FlagType = FlagTypes.AdminOnly;
			fdef.Flags.Add(flag);
			fdef.Description = "The administrator account has access to certain restricted areas of the system. Please use with caution.";
			cg.AddField(userDef, fdef, null);

			FieldDefinition def = cg.SetFieldMandatory(cg.NewField("Language Code"), false);
			cg.AddField(userDef, def, null);

			def = cg.SetFieldMandatory(cg.NewField("Guest", DataTypes.Boolean), false);
			def.Description = "The guest account is the account users are logged into automatically. There can only be one guest account.";
			cg.AddField(userDef, def, null);
			def.Flags = new FieldDefinitionFlagsSequence(App);
			flag = new FieldDefinitionFlags(App);
			flag.FlagType = FlagTypes.AdminOnly;
			def.Flags.Add(flag);

			fdef = cg.SetFieldDefault(cg.SetFieldMandatory(cg.NewField("Power User", DataTypes.Boolean), false), "False");
			fdef.Description = "Only power-users can approve workflow items and participate in others' records. Power users must be licensed.";
			cg.AddField(userDef, fdef, null);
			cg.AddField(userDef, cg.NewField("Notes", DataTypes.MemoString), null);
			fdef.Flags = new FieldDefinitionFlagsSequence(this.App);
			flag = new FieldDefinitionFlags(this.App);
			flag.FlagType = FlagTypes.AdminEditOnly;
			fdef.Flags.Add(flag);

			ApplicationRole AdminRole = new ApplicationRole(this.App);
			AdminRole.Name = "Restrict User Access";
			AdminRole.PermissionOnly = true;
			AdminRole.IsDefault = true;

			// The role is the default only for an application that is not multi-tenant.
			if(app.MultiTenant)
			{
				AdminRole.IsDefault = false;
			}
			app.Role = new ApplicationRoleSequence(this.App);
			AdminRole.Permission = new PermissionSequence(this.App);

			// Two permissions are set on the Users list: an Allow filtered on UserID, and a Deny
			// covering create and delete access.
			Permission userPermission = new Permission(this.App);
			userPermission.Field = Schema.MakeForeignLinkField("User", Root.Path.Applications(Application.Fields.ID, app.ID).Model(Model.Fields.ID, app.Model.ID).Field(FieldDefinition.Fields.ID, userDef.ID).GetPath());
			userPermission.PermissionType = PermissionType.Allow;
			userPermission.FilterField = "UserID";
			userPermission.FilterExpression = "UserID";
			AdminRole.Permission.Add(userPermission);

			Permission userDenyPermission = new Permission(this.App);
			userDenyPermission.Field = Schema.MakeForeignLinkField("User", Root.Path.Applications(Application.Fields.ID, app.ID).Model(Model.Fields.ID, app.Model.ID).Field(FieldDefinition.Fields.ID, userDef.ID).GetPath());
			userDenyPermission.PermissionType = PermissionType.Deny;
			userDenyPermission.CreateAccess = true;
			userDenyPermission.DeleteAccess = true;
			AdminRole.Permission.Add(userDenyPermission);

			app.Role.Add(AdminRole);

			FieldDefinitionSequence defs = new FieldDefinitionSequence(this.App);
			defs.Add(userDef);
			defs.Add(sdDef);

			app.Model.Field = defs;

			app.LogoFile = new FileData();
			app.LogoFile.Bytes = File.ReadAllBytes(Path.Combine(this.App.Host.GetAppPath(), "defaultlogo.png"));
			app.LogoFile.FileName = "logo.png";
			app.LogoFile.ContentType = "image/png";
			app.LogoText = newApp.Name;

			ApplicationServerSequence appServers = new ApplicationServerSequence(this.App);
			ApplicationServer server = new ApplicationServer(this.App);
			server.Name = "Main";
			string hostname = "localhost";
			// The server is marked as IIS-hosted when the workspace configuration lists a Hosted
			// module.
			if((this.App.Host as ObleRen.Workspace).ProjConfig.InstalledModules.Contains("Hosted"))
			{
				server.IsHostedIIS = true;	
			}

			// REMEMBER: The system dir is different if we're hosted so don't assume we're in an IIS directory!
			string systemDir = Path.GetFullPath(Path.Combine(this.App.Host.GetAppPath(), "..\\.."));
			// The spare port is looked for among the application folders two levels above the
			// host's application path.
			int PortForNewApp = this.FindSparePortNumber(systemDir);

			StandingData sData = this.App.Queries.SqlDatabase.SelectSingleStandingData(Root.Path.StandingData());

			UpdateDetails deep = new UpdateDetails();

			// The standing-data record is created only on first use. Its web server name comes
			// from the hosted base address under ASP, or otherwise from the host application name,
			// with the name tests checked in order.
			if (sData == null)
			{
				sData = new StandingData(this.App);
				sData.AppsRoot = "%APPSPATH%";
				if (Platform.Instance.IsAsp)
				{
					string bpath = GetBaseAccountPathHosted();

					// Ok, what can we do here that is reliable but that doesn't give the user confusing information.
					// we can grab the baseacctpathhosted, allow them to check it and then add wff to the end.
					// otherwise we show them what we think they should put in (without the port of course).
					sData.WebServerName = bpath.Trim('/') + "/wff";
				}
				else
				{
					if(this.App.Host.VersionInfo.AppName.ToUpper().Contains("DBFRAMEWORK"))
					{
						sData.WebServerName = "http://localhost:85";
					}
					else if(this.App.Host.VersionInfo.AppName.ToUpper().Contains("PRO"))
					{
						sData.WebServerName = "http://localhost:88";
					}
					else if(this.App.Host.VersionInfo.AppName.ToUpper().Contains("MONGO"))
					{
						sData.WebServerName = "http://localhost:93";
					}
					else if(this.App.Host.VersionInfo.AppName.ToUpper().Contains("WORKFLOW"))
					{
						sData.WebServerName = "http://localhost:91";
					}
					else	// Standard default
					{
						sData.WebServerName = "http://localhost:86";
					}
				}

				sData.EMailServer = "";
				sData.EMailLogin = "";
				sData.EMailPassword = "";
				sData.FromEMail = "";

				this.App.Queries.SqlDatabase.Insert(Root.Path.StandingData(), sData);
			}

			// The %APPSPATH% placeholder is replaced only on the in-memory copy; the server's
			// PathOfAppFiles below keeps the placeholder in what is stored.
			sData.AppsRoot = sData.AppsRoot.Replace("%APPSPATH%", systemDir);

			server.PathOfAppFiles = "%APPSPATH%\\" + app.Name;

			server.TargetType = DeploymentType.Development;
			server.DataStore = newApp.DataStore;
			server.SqlServer = "localhost";
			if(!string.IsNullOrEmpty(newApp.ServerHostName))
				server.SqlServer = newApp.ServerHostName;

			server.ExternalHosting = false;
			// Hosted applications get a URL under the account's base address with spaces in the
			// name turned into underscores; others get the machine name and the spare port.
			if(Platform.Instance.IsAsp)
			{
				string bpath = GetBaseAccountPathHosted();
				server.UrlOfApp = bpath.Trim('/') + "/" + app.Name.Replace(" ", "_");
			}
			else
			{
				server.UrlOfApp = "http://" + Environment.MachineName + ":" + PortForNewApp;
			}
			server.SqlServerInstance = "SQLExpress";
			server.SqlServerLogin = "";
			server.PdfBroker = "";

			server.PdfGeneration = true;

			appServers.Add(server);
			app.Server = appServers;

			deep = new UpdateDetails();
			deep.IsDeep = true;
			this.App.Queries.SqlDatabase.Insert(Root.Path.Applications(), app, deep);

			ObleRen.BizScript.QueryExpressions qe = new ObleRen.BizScript.QueryExpressions();
			qe.Host = this.App.Host;
			// The first message passes a "URL!"-prefixed view link to the new application's
			// record; the second is plain confirmation text.
			string link = ObleRen.BizScript.QueryExpressions.Functions.ViewLink(qe, CPathExpression.Compile(Root.Path.Applications(Application.Fields.ID, app.ID).GetPath()));
         qe.Host.ReportError(this, "Message", null, "URL!" + link, false, null);

			qe.Host.ReportError(this, "Message", null, "Your application has been created.", false, null);
		}

		/// <summary>
		/// Reads an embedded resource from this assembly as text. A resource name that is not found
		/// gives a null stream, and the StreamReader constructor then throws.
		/// </summary>
		internal string GetResourceString(string resource)
		{
			Stream stream = this.GetType().Assembly.GetManifestResourceStream(resource);
			StreamReader sr = new StreamReader(stream);
			string content = sr.ReadToEnd();
			stream.Close();
			return content;
		}

		/// <summary>
		/// Maps script IDs to script text. It stays null until GetScript's first call, which fills
		/// it from the embedded script file; every later call only looks scripts up.
		/// </summary>
		Hashtable scriptCache = null;

		/// <summary>
		/// Returns one named script from the embedded script file, throwing when the ID is not in
		/// it.
		/// </summary>
		public string GetScript(string scriptID)
		{
			if (this.scriptCache == null)
			{
				this.scriptCache = new Hashtable();

				StringBuilder cur = new StringBuilder();
				// An "END!" line is appended so the last script block is saved by the same code
				// that saves every earlier block.
				string content = GetResourceString("DbfSupportMod.scripts.txt") + "\r\nEND!";
				
				string currentKey = null;

				foreach (string line in content.Split('\n'))
				{
					// A "function " or "END!" line closes the current block. Text before the first
					// function line has no key and is dropped.
					if(line.StartsWith("function ") || line.StartsWith("END!"))
					{
						if(currentKey != null)
						{
							this.scriptCache[currentKey] = cur.ToString();
						}

						cur = new StringBuilder();

                  if (line.StartsWith("function "))
                  {
                     // The key is the second space-separated word, so "function task_markcomplete"
                     // gives "task_markcomplete". The function line itself is not part of the
                     // stored script.
                     currentKey = line.Split(' ')[1].Trim('\r');
                  }
					}
					else
					{
						cur.Append(line.Trim('\r') + "\r\n");
					}
				}
			}

			// Keys are case-sensitive, so the ID must match the name on the function line exactly.
			if(!this.scriptCache.Contains(scriptID))
			{
				throw new ApplicationException("The script '" + scriptID + "' was not found");
			}

			return this.scriptCache[scriptID].ToString();
		}

		/// <summary>
		/// Gives the configuration definition a single ListMessages event whose script is the
		/// "standingdata_new" script, replacing any events already assigned to it.
		/// </summary>
		private void AddNewConfigEvent(FieldDefinition sdDef)
		{
			sdDef.Event = new FieldDefinitionEventSequence(App);
         FieldDefinitionEvent newConfigEvent = new FieldDefinitionEvent(App);
        
			newConfigEvent.EventType = EventTypes.ListMessages;
			
         newConfigEvent.Script = GetScript("standingdata_new");
			sdDef.Event.Add(newConfigEvent);
		}

		string GetBaseAccountPathHosted()
		{
			try
			{
				string acctName = this.App.Host.AccountManager.AccountName;
				string website = Platform.Instance.WebServer.Trim('/');
				if (website.Contains("/"))
				{
					website = website.Substring(0, website.LastIndexOf('/'));
				}
				website = website.Replace("http://", "");
				website = website.Replace("https://", "");
				string rslt = "http://" + website;

				this.App.Host.DebugTrace("GetBaseAcct", "Account URL: " + rslt);

				return rslt;
			}
			catch (Exception e)
			{
				throw new ApplicationException("Unable to detect hosting environment", e);
			}
		}

		private System.Reflection.Assembly domain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			string path = System.Windows.Forms.Application.StartupPath;

			int n = 0;
         n++;

			return null;
		}
	}
}
