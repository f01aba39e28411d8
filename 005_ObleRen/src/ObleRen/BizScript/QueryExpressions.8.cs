/*
 * Script functions run against the host workspace's default database. Each static member of the
 * nested Functions class casts the application argument to QueryExpressions and reaches the
 * database through its Host. InternalAppMerge reads stored records that carry a _ModifiedBy field
 * and collects the incoming tree with InternalAppMerge_Collect, both keyed by ID. It then deletes,
 * inserts and updates records in three passes and returns a log. Merge passes incoming rows to
 * MergeSequence, which matches them to stored rows by the type's first unique key, then updates or
 * inserts and recurses into child data. The remaining functions are smaller helpers: action input
 * creation, _ModifiedBy stamping, web server name lookup, HTML encoding, ODBC queries,
 * foreign-link fix-up and file loading.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GenParser;
using GenParser.ExpressionEngine;
using ZenriNex;
using Radeo;
using Radeo.Utilities;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Web;
using System.Xml.Xsl;
using ObleRen;
using WebViewServer;
using System.Data.Odbc;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen.BizScript
{
    using UpdateDetails = ZenriNex.UpdateDetails;
	public partial class QueryExpressions : ISupportsSaxda, GenParser.ExpressionEngine.IPathRegistration
	{
		public partial class Functions
		{
			/// <summary>
			/// Builds an empty input node for the first action whose title text equals actionName
			/// after quotes are removed, or returns null if no title matches. The actions come from
			/// the type services of the complex type at `where`, or from the services for a null
			/// type when `where` is null.
			/// </summary>
			public static IDataSourceNode CreateActionInput(object application, string actionName, CPathExpression where)
			{
				actionName = Utility.RemoveDoubleQuotes(actionName);
				QueryExpressions qe = ((QueryExpressions)application);
				// The host must be a Workspace, because the default database name is read from its
				// project config.
				IQuerySourceSession db = qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				Schema schema;
				string path;
				// The query schema is used both to resolve the complex type of `where` and to
				// build script-input elements below.
				db.GetQueryResultSchema(out schema, out path);

				foreach(TypeServices.Action action in qe.Host.GetTypeServices(where == null ? null : where.GetCType(schema)).Actions)
				{
					if(action.Title.ToString() == actionName)
					{
						// The resolved definition is only used after the script-input-type check
						// below fails.
						IAction actionDef = qe.Host.Resolve(action.Location) as IAction;
                        // An action with no location but a script input type gets a node of that
                        // element from the query schema, not from an action definition.
                        if (action.Location == null && !string.IsNullOrEmpty(action.ScriptInputType))
                        {
                            // Create a new temporary element
                            XmlInfoSet xi = new XmlInfoSet(schema, action.ScriptInputType);
                            return xi;
                        }

						// Otherwise the node is an element of the action definition's input type,
						// built in that type's own owner schema.
						XmlInfoSet node = new XmlInfoSet(actionDef.Input.OwnerSchema, actionDef.Input.Name);

						return node;
					}
				}

				// No action title matched the unquoted name.
				return null;
			}

			/// <summary>
			/// Sets _ModifiedBy to the unquoted name on this node and then on every descendant
			/// node, walking child nodes and the members of child sequences depth first.
			/// </summary>
			public static void InternalReplaceMods(object application, IDataSourceNode node, string name)
			{
				name = Utility.RemoveDoubleQuotes(name);
				node.InternalSet("_ModifiedBy", name);

				// Recursive to children
				foreach(DictionaryEntry de in node.GetDictionaryEnumerable())
				{
					// Each child value is checked as a node and as a sequence, and primitive
					// values match neither check. Nodes inside sequences are visited through the
					// inner loop.
					if(de.Value is IDataSourceNode) 
					{
						InternalReplaceMods(application, de.Value as IDataSourceNode, name);
					}
					if(de.Value is IDataSourceSequence)
					{
						foreach(IDataSourceNode kid in (IDataSourceSequence)(de.Value as IDataSourceSequence))
						{
							InternalReplaceMods(application, kid, name);
						}
					}
				}
			}

			/// <summary>
			/// Checks an application structure for differences, and possibly fixes it.
			/// Returns a sequence with a log.
			/// </summary>
			public static XmlSequence InternalAppMerge(object application, string systemAccount, CPathExpression appPath, IDataSourceNode newData, bool verifyOnly)
			{
				// Collects the log lines as plain strings. The same lines are returned and also
				// traced at the end.
				XmlSequence retVal = new XmlSequence();
				retVal.Add("Start of merge");
				if(verifyOnly)
				{
					retVal.Add("VERIFY ONLY");
				}

				QueryExpressions qe = ((QueryExpressions)application);
				IQuerySourceSession db = qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

				// READ THE CONFIG RECORD TO CHECK IF WE CONSIDER FORM TRACKING FORMS. NORMALLY NOT.
				string configPath = "/StandingData";
				// The configuration record is the node at /StandingData, read with no field
				// restriction.
				IDataSourceNode config = qe.Host.RunSnapshotQuery(db.StartSession(), CPathExpression.Compile(configPath), (FieldReference[])null) as IDataSourceNode;

				if(config == null)
				{
					throw new ExpressionRuntimeException("No configuration record exists. Please create a configuration record first.");
				}

				// Are we supposed to exclude the form track from this check?
				object dummy = config.GetChildData("ExcludeFormTrackForms");
				bool excludeFormTrack = false;
				if(dummy != null)
				{
					excludeFormTrack = (bool)dummy;
				}

				if(excludeFormTrack)
				{
					retVal.Add("EXCLUDE STANDARD FORMS!");
				}
				else
				{
					retVal.Add("Including Standard Forms");
				}

				systemAccount = Utility.RemoveDoubleQuotes(systemAccount);
				// prev is the same object as qe. Both names are used below.
				QueryExpressions prev = (QueryExpressions)application;

				// LIST ALL EXISTING NODES THAT TRACK MODIFICATIONS
				Schema schema;
				string path;
				Hashtable allOld = new Hashtable();
				db.GetQueryResultSchema(out schema, out path);
				// Every element type except ApplicationChangeLog that has a _ModifiedBy field is
				// queried for all its descendants under appPath. Each query fetches only ID,
				// _ModifiedBy, _CreatedBy and _ModifiedDate, without file data.
				foreach(Schema.ComplexType ct in schema.ElementDefinitions.Values)
				{
					if(ct.Name == "ApplicationChangeLog")
					{
						continue;
					}

                    FieldReference[] fields = new FieldReference[] { new FieldReference("ID"), new FieldReference("_ModifiedBy"), new FieldReference("_CreatedBy"), new FieldReference("_ModifiedDate") };

					if(ct.FindField("_ModifiedBy") != null)
					{
						QuerySource.QueryRequestDetails queryDetails = new QuerySource.QueryRequestDetails();
						queryDetails.DownloadFileData = false;
						queryDetails.Fields = fields;
						queryDetails.GetDescendents = true;
						queryDetails.GetDescendentsType = ct.Name;

						// The path is recompiled from its text, so each query gets its own
						// expression object.
						CPathExpression pathExp = CPathExpression.Compile(appPath.ToString());

						IDataSourceSequence seq = prev.Host.RunSnapshotQuery((prev.Host.Resolve(((Workspace)prev.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession).StartSession(), pathExp, queryDetails) as IDataSourceSequence;
						foreach(IDataSourceNode node in (IDataSourceSequence)seq)
						{
							// Missing values are filled in, _ModifiedBy with "xx" and
							// _ModifiedDate with DateTime.MinValue. This lets the later passes
							// call ToString and compare dates without meeting null.
							if(node.GetChildData("_ModifiedBy") == null)
							{
								node.InternalSet("_ModifiedBy", "xx");
							}
							if(node.GetChildData("_ModifiedDate") == null)
							{
								node.InternalSet("_ModifiedDate", DateTime.MinValue);
							}
							// allOld is keyed by the raw ID value. Hashtable.Add throws if the
							// same ID appears twice, even under two different types.
							allOld.Add(node.GetChildData("ID"), node);
						}
					}
				}

				// Paths are set on the incoming tree relative to appPath before it is collected.
				// The insert pass compiles node.Path from them.
				XmlSequence.SetPaths(appPath, newData, true);

				// One session runs every delete, insert and update below, all sharing the same
				// UpdateDetails.
				QuerySource session = db.StartSession();

				// LIST ALL NODES IN THE NEW APP
				Hashtable allNew = new Hashtable();
				// allNew gets every incoming node keyed by ID, except subtrees that
				// InternalAppMerge_Collect skips.
				InternalAppMerge_Collect(newData, allNew);

				// PREPARE THE DELETE AND UPDATE COMMANDS.
				UpdateDetails details = new UpdateDetails();
				// The merge commands run with FireEvents set to false.
				details.FireEvents = false;

				// ORDER THE NODES BY PATH FIRST
				XmlSequence sortedList = new XmlSequence();
				foreach(DictionaryEntry entry in allNew)
				{
					if(entry.Value != null)
					{
						IDataSourceNode node = (IDataSourceNode)entry.Value;
						sortedList.Add(entry.Value);
					}
				}
				// Inserts run in PathComparer order rather than hash order.
				sortedList.Sort(new PathComparer());

				int inserts = 0, deletes = 0, updates = 0;

				// Delete pass. A stored record is deleted when it was last modified by the system
				// account and its ID, in string form, is not a key of allNew.
				foreach(DictionaryEntry entry in allOld)
				{
					if(((IDataSourceNode)entry.Value).GetChildData("_ModifiedBy").ToString() == systemAccount
						&& !allNew.Contains(entry.Key.ToString()))
					{
						IDataSourceNode node = entry.Value as IDataSourceNode;
						if(node.GetChildData("_CreatedBy").ToString() == systemAccount ||
							(node.GetChildData("_ModifiedBy") != null && node.GetChildData("_ModifiedBy").ToString() == systemAccount))
						{
							CPathExpression location = CPathExpression.Compile(node.Path);
							// DELETE THIS NODE. IT NO LONGER EXISTS IN THE NEW APP.
							try
							{
								if(!verifyOnly)
								{
									// In verify-only mode only the log line is written. A failed
									// delete is traced under "AppMerge", and the counter still
									// increments in both cases.
									session.DeleteAction.ExecuteDelete(node.SchemaElementName, location.ToString(), new string[]{ }, false, details);
								}

								retVal.Add("DELETE: " + location.ToString());
							}
							catch(Exception e)
							{
								prev.Host.DebugTrace("AppMerge", "Cannot delete: " + location.ToString() + ": " + e.ToString());
							}

							deletes++;
						}
					}
				}

				// Insert pass. Each incoming node whose ID is not among the stored IDs is
				// inserted.
				foreach(IDataSourceNode node in sortedList)
				{
					if(!allOld.Contains(node.GetChildData("ID")))
					{
						CPathExpression location = CPathExpression.Compile(node.Path);
						// Predicates are removed from the last step, so the insert targets the
						// collection rather than one keyed item. For example, /A[ID='1']/B[ID='2']
						// becomes /A[ID='1']/B.
						location.GetLastPathItem().ClearPredicates();

						// INSERT THIS NODE SO THAT IT'S LIKE BEFORE
						try
						{
							// A non-deep insert is used. Each descendant collected into allNew has
							// its own entry in sortedList.
							details.IsDeep = false;
							IDataSourceNode dataToInsert = allNew[node.GetChildData("ID").ToString()] as IDataSourceNode;

							// Exclude form track standard forms from this repair
							// That is, if we have a formtrack form type we skip this unless the config's "ExcludeFormTrackForms" setting is set to false
							if(!excludeFormTrack 
								|| (excludeFormTrack && !node.Path.Contains("06314780-fd61-4a3c-877e-f716eb9e550f") 
									&& ((dataToInsert.GetChildData("IsFormTrack") == null) 
										|| (dataToInsert.GetChildData("IsFormTrack") is bool && !(bool)dataToInsert.GetChildData("IsFormTrack")))))
							{

								if(!verifyOnly)
								{
									session.InsertAction.ExecuteInsert(location.ToString(), dataToInsert, new string[]{ }, false, details);
								}

								retVal.Add("INSERT: " + dataToInsert.ToString() + " at " + location.ToString());
							}
							else
							{
								retVal.Add("INSERT SKIPPED BECAUSE IS TRACKER STANDARD FORM");
							}
						}
						catch(Exception e)
						{
							prev.Host.DebugTrace("AppMerge", "Cannot insert node at " + location.ToString() + " (" + XmlInfoSet.GetTitle(node) + "): " + e.ToString());
						}

						// inserts also counts skipped and failed nodes. Adding the node to allOld
						// lets the update pass see it, and because both dates then come from the
						// same node, it is not updated again.
						inserts++;
						allOld[node.GetChildData("ID")] = node;
					}
				}

				// Update pass, over incoming entries whose ID string does not contain the excluded
				// identifier when the exclusion is on.
				foreach(DictionaryEntry entry in allNew)
				{
					string key = entry.Key.ToString();
					// Exclude form track standard forms from this repair
					// That is, if we have a formtrack form type we skip this unless the config's "ExcludeFormTrackForms" setting is set to false
					if(!excludeFormTrack 
						|| (excludeFormTrack && !key.Contains("06314780-fd61-4a3c-877e-f716eb9e550f")))
					{
						if(allOld.Contains(key))
						{
							// Despite the names, nodeInNew is the value held in allOld, which is
							// the stored record or a node added by the insert pass. nodeInOld
							// below is the incoming node.
							IDataSourceNode nodeInNew = allOld[key] as IDataSourceNode;

							string whoModNew = nodeInNew.GetChildData("_ModifiedBy").ToString();
							// Only records last modified by the system account are overwritten.
							// Records edited by anyone else are left alone.
							if(whoModNew == systemAccount)
							{
								DateTime modNew = (nodeInNew.GetChildData("_ModifiedDate") != null ? (DateTime)nodeInNew.GetChildData("_ModifiedDate") : DateTime.MinValue);
								
								IDataSourceNode nodeInOld = (IDataSourceNode)entry.Value;

								DateTime modOld = (nodeInOld.GetChildData("_ModifiedDate") != null ? (DateTime)nodeInOld.GetChildData("_ModifiedDate") : DateTime.MinValue);
								// The dates are compared as strings. Two times that differ only
								// below the resolution of DateTime.ToString, such as 10:00:00.1
								// and 10:00:00.9, count as equal and cause no update.
								if(modNew.ToString() != modOld.ToString())
								{
									CPathExpression location = CPathExpression.Compile(nodeInNew.Path);

									// UPDATE THE RECORD WITH THIS VERSION. IT WAS EDITED BY THE SYSTEM.
									try
									{
                                        IDataSourceNode data = allNew[nodeInNew.GetChildData("ID").ToString()] as IDataSourceNode;
                                        try
                                        {
                                            // Primitive fields that are null in the incoming node
                                            // get the schema default, converted to the field's
                                            // primitive type. A failure here is logged as UPDATE
                                            // ERROR, but the update still runs.
                                            Schema.ComplexType ct = data.Schema.FindElement(data.SchemaElementName);
                                            foreach (Schema.ElementField field in ct.Fields.Values)
                                            {
                                                if (field.IsTypePrimitive && data.GetChildData(field.Name) == null)
                                                {
                                                    // extended fields might be added to an old form, hence they are null
                                                    data.InternalSet(field.Name, ZenriNex.Utility.ChangeType(field.GetDefaultValue(), field.PrimitiveDataType));
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            retVal.Add("UPDATE ERROR: " + ex.ToString());
                                        }

										if(!verifyOnly)
										{
											session.UpdateAction.ExecuteUpdate(location.ToString(), data, new string[]{ }, false, details);
										}

										retVal.Add("UPDATE: " + data.ToString() + " at " + location.ToString());
									}
									catch(Exception e)
									{
										prev.Host.DebugTrace("AppMerge", "Cannot update node at " + location.ToString() + " (" + XmlInfoSet.GetTitle(nodeInNew) + "): " + e.ToString());
									}
									// updates also counts updates that failed.
									updates++;
								}
							}
						}
					}
				}

				retVal.Add("Finished with merge with " + deletes.ToString() + " deletes, " + updates.ToString() + " updates and " + inserts.ToString() + " inserts.");

				// Each log line is also written to the debug trace under "AppMergeLog".
				foreach(string entry in retVal)
				{
					prev.Host.DebugTrace("AppMergeLog", entry);
				}
					
				return retVal;
			}


			/// <summary>
			/// Fills ndList with every node in newData, keyed by its ID, recursing through
			/// sequences and through the node's non-primitive fields. A node whose _ModifiedBy
			/// equals "_rfforms" is skipped together with its whole subtree. Hashtable.Add throws
			/// on a repeated ID and on a null ID.
			/// </summary>
			private static void InternalAppMerge_Collect(IDataSource newData, Hashtable ndList)
			{
				if(newData == null) 
				{
					return;
				}

				// Anything that is not a node is treated as a sequence, and each of its members is
				// collected.
				if(!(newData is IDataSourceNode)) 
				{
					// Non-unique collection
					foreach(IDataSourceNode subordinate in (IDataSourceSequence)(newData as IDataSourceSequence))
					{
						InternalAppMerge_Collect(subordinate, ndList);
					}
				}

				else
				{
					// Check for a ModifiedBy
					if(newData.GetChildData("_ModifiedBy") != null && newData.GetChildData("_ModifiedBy").ToString() == "_rfforms")
					{
						// Form Tracking created form
						return;
					}

					// Record
					ndList.Add(newData.GetChildData("ID"), newData);

					// Children
					Schema.ComplexType ct = ((IProvidesSchema)newData).Schema.FindElement(((IProvidesSchema)newData).SchemaElementName);

					// The node's own schema element gives its non-primitive fields. Only the
					// non-null ones are followed.
					foreach(Schema.ElementField field in ct.GetNonPrimitiveFields())
					{
						object data = newData.GetChildData(field.Name);

						if(data != null) 
						{
							InternalAppMerge_Collect(data as IDataSource, ndList);
						}
					}
				}
			}

			/// <summary>
			/// Returns the platform's configured web server with leading and trailing slashes
			/// trimmed, so "/host/" becomes "host".
			/// </summary>
			public static string GetInternalWebServerName(object application)
			{
				return Platform.Instance.WebServer.Trim(new char[] { '/' });
			}

			/// <summary>
			/// Reads WebServerName from the /StandingData configuration record. It throws if the
			/// record is missing or the value is null.
			/// </summary>
			public static string GetWebServerName(object application)
			{
				QueryExpressions qe = ((QueryExpressions)application);
				IQuerySourceSession db = qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

				IDataSourceNode config = qe.Host.RunSnapshotQuery(db.StartSession(), CPathExpression.Compile("/StandingData"), (FieldReference[])null) as IDataSourceNode;

				if(config == null)
				{
					throw new ExpressionRuntimeException("No configuration record exists. Please create a configuration record with the web server filled in.");
				}

				// The value must be a string, or this cast throws.
				string val = (string)config.GetChildData("WebServerName");
				if(val == null)
				{
					throw new ExpressionRuntimeException("No WebServer entry in the configuration record exists.");
				}

				return val;
			}

			/// <summary>
			/// Encodes after RemoveDoubleQuotes, so a&lt;b becomes a&amp;lt;b.
			/// </summary>
			public static string str_HtmlEncode(object application, string text)
			{
				return HttpUtility.HtmlEncode(Utility.RemoveDoubleQuotes(text));
			}

			/// <summary>
			/// Decodes after RemoveDoubleQuotes, so a&amp;lt;b becomes a&lt;b.
			/// </summary>
			public static string str_HtmlDecode(object application, string text)
			{
				return HttpUtility.HtmlDecode(Utility.RemoveDoubleQuotes(text));
			}

            /// <summary>
            /// Upserts onewData under targetPath and returns the written rows. The merge counts as
            /// top level only when ActionSender.ScriptLevel is 1.
            /// </summary>
            public static IDataSourceSequence Merge(object application, IDataSource onewData, CPathExpression targetPath)
            {
                QueryExpressions qe = ((QueryExpressions)application);
                Workspace wspace = (Workspace)qe.Host;


                // A single node is wrapped in a one-item sequence with the same schema and element
                // name, so MergeSequence always receives a sequence.
                if (onewData is IDataSourceNode)
                {
                    XmlSequence newSeq = new XmlSequence();
                    newSeq.SchemaElementName = ((IProvidesSchema)onewData).SchemaElementName;
                    newSeq.Schema = ((IProvidesSchema)onewData).Schema;
                    newSeq.Add(onewData);
                    onewData = newSeq;
                }

                IDataSourceSequence newData = onewData as IDataSourceSequence;

                IQuerySourceSession db = (IQuerySourceSession)wspace.Resolve(wspace.ProjConfig.DefaultDatabase);

                Schema schema;
                string path;
                db.GetQueryResultSchema(out schema, out path);

                bool abort = false;

                // The path is cloned first, because EnsurePathHasKeys changes the expression and
                // the caller's copy must stay as it was.
                targetPath = targetPath.Clone();
                targetPath.EnsurePathHasKeys(wspace, db, true, true);

                IDataSourceSequence results = MergeSequence(wspace, db, schema, targetPath, newData, ref abort, Radeo.Utilities.Utility.ActionSender.ScriptLevel == 1);

                // abort is shared through ref by every recursive call. Once it is set, the whole
                // merge reports failure.
                if (abort)
                {
                    throw new ApplicationException("The merge operation failed");
                }

                return results;
            }

		    /// <summary>
		    /// Matches each incoming row to a stored row under targetPath by the type's first
		    /// unique key. It updates or inserts the row, then merges the row's child data beneath
		    /// it. The result holds the matched rows that were updated and the rows that were
		    /// inserted. Rows from child merges are not included.
		    /// </summary>
		    private static IDataSourceSequence MergeSequence(Workspace wspace, IQuerySourceSession source, Schema schema, CPathExpression targetPath, IDataSourceSequence newData, ref bool abort, bool isTopLevel)
            {
            	XmlSequence retVal = new XmlSequence();

                bool useExisting = false;
                bool update = false;

                // An empty input returns before any schema or key lookup, so no unique key is
                // needed for it.
                if (newData.Count == 0)
                {
                    return retVal;
                }

                Schema.ComplexType ct = targetPath.GetCType(schema);
                if (ct == null)
                {
                    wspace.DebugTrace("Merge", "The path could not be resolved: " + targetPath.ToString());
                    throw new ApplicationException("The merge data contains a field not found in the data model: " + targetPath.GetLastPathItem().Name);
                }

                // Do special actions based on the _MergeStrategy element
                List<FieldReference> keyFields = new List<FieldReference>();
                bool doThisOne = false;
                Hashtable usedFields = new Hashtable();

                // Most fields
                if (ct.Keys != null)
                {
                    // Only the first unique key is used, with up to three fields. usedFields
                    // records those fields for the non-key test during updates.
                    foreach (Schema.ComplexType.KeyFieldConfig kfc in ct.Keys)
                    {
                        if (kfc.Unique)
                        {
                            keyFields.Add(new FieldReference(kfc.Field1));
                            usedFields.Add(kfc.Field1, true);
                            if (!string.IsNullOrEmpty(kfc.Field2))
                            {
                                keyFields.Add(new FieldReference(kfc.Field2));
                                usedFields[kfc.Field2] = true;
                            }
                            if (!string.IsNullOrEmpty(kfc.Field3))
                            {
                                keyFields.Add(new FieldReference(kfc.Field3));
                                usedFields[kfc.Field3] = true;
                            }

                            doThisOne = true;
                            break;
                        }
                    }
                }

                if (!doThisOne)
                {
                    throw new ApplicationException("No unique field is specified in the data for node: " + ct.Name + ": Use _ForceAdd");
                }

                // ID is added only to the candidate query, so each candidate carries its ID. It is
                // removed again so it never becomes part of the match key.
                keyFields.Add(new FieldReference("ID"));

                // Get all the candidates ready, with their keys
                IDataSourceSequence candidateMatches = wspace.RunSnapshotQuerySequence(source.StartSession(), targetPath, keyFields.ToArray());
                keyFields.RemoveAt(keyFields.Count - 1);

                if(candidateMatches == null || candidateMatches.Count == 0)
                {
                    // Empty sequence
                    candidateMatches = new XmlSequence();
                }

                Hashtable candidateMatchesKeys = new Hashtable();
                foreach (IDataSourceNode node in candidateMatches)
                {
                    // The key joins the trimmed value of each key field followed by "|", and a
                    // null field adds nothing. Code " A1 " with Name null gives "A1|", and so does
                    // Code null with Name "A1".
                    string key = "";
                    foreach (FieldReference fieldRef in keyFields)
                    {
                        key += node.GetChildData(fieldRef.FieldName) == null ? "" : node.GetChildData(fieldRef.FieldName).ToString().Trim() + "|";
                    }

                    // When candidates share a key, the later one replaces the earlier one.
                    candidateMatchesKeys[key] = node;
                }

                // Update only
                Hashtable addedKeys = new Hashtable();

                // If top-level, progress status update according to some other parameters. Normally we just pick up from where we left off,
                // but if the sender set SubTargetStart/end let's use those

                double start = Radeo.Utilities.Utility.ActionSender.FormStatus == null ? 0 : Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetStart;
                double end = Radeo.Utilities.Utility.ActionSender.FormStatus == null ? 0 : Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetEnd;

                // At top level the remaining figure is reset to SubTargetStart before the first
                // row.
                if (isTopLevel && Radeo.Utilities.Utility.ActionSender.FormStatus != null && Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetStart > -1)
                {
                    Radeo.Utilities.Utility.ActionSender.FormStatus.RemainingInPost = Radeo.Utilities.Utility.ActionSender.FormStatus.SubTargetStart;
                    Radeo.Utilities.Utility.ActionSender.FormStatus.Update(false);
                }

                int countAt = 0;

                foreach (IDataSourceNode rowData in newData)
                {
                    // Progress status update
                    if (isTopLevel && start > 0)
                    {
                        // Progress is interpolated by row index and capped at 99. With start 20,
                        // end 80 and 4 rows, the values are 20, 35, 50 and 65.
                        double newValue = start + ((end - start) / newData.Count * countAt);
                        if (newValue > 99)
                        {
                            newValue = 99;
                        }

                        if (Radeo.Utilities.Utility.ActionSender.FormStatus != null)
                        {
                            Radeo.Utilities.Utility.ActionSender.FormStatus.RemainingInPost = newValue;
                            Radeo.Utilities.Utility.ActionSender.FormStatus.UserStatus = Radeo.Utilities.Utility.ActionSender.FormStatus.UserStatus;
                            Radeo.Utilities.Utility.ActionSender.FormStatus.Update(false);
                        }
                    }

                    countAt++;

                    // abort is checked after the row is counted, so progress reflects the row
                    // where processing stopped.
                    if (abort)
                    {
                        break;
                    }

                    // By default each row reuses a matching stored row, updates it, and inserts a
                    // new row when nothing matches.
                    useExisting = true;
                    update = true;
                    bool add = true;

                    // Strategy
                    string mergeStrategy = rowData.GetChildData("_MergeStrategy") as string;
                    if (mergeStrategy == "ForceAdd") useExisting = false;
                    if (mergeStrategy == "NeverUpdate") update = false;
                    if (mergeStrategy == "NeverAdd") add = false;

                    IDataSourceNode dbData = null;
                    string keyString = "";

                    // A ForceAdd row never builds a key, so keyString stays "" and the row is
                    // always inserted.
                    if (useExisting)
                    {
                        foreach (FieldReference fieldRef in keyFields)
                        {
                            keyString += (rowData.GetChildData(fieldRef.FieldName) == null ? "" : rowData.GetChildData(fieldRef.FieldName).ToString().Trim() + "|");
                        }

                        // A duplicate key skips the whole row, including its children.
                        if (addedKeys.Contains(keyString))
                        {
                            continue;
                        }

                        addedKeys[keyString] = true;

                        if (candidateMatchesKeys.Contains(keyString))
                        {
                            dbData = candidateMatchesKeys[keyString] as IDataSourceNode;
                            // Found it, no need to insert a new one
                            useExisting = true;
                        }
                        else
                        {
                            // Found nothing, must insert new
                            useExisting = false;
                        }                        
                    }

                    // A matched row supplies the ID used for the update path and for the children
                    // below. It stays null when nothing matched.
                    string targetItemId = dbData == null ? null : XmlInfoSet.GetNodeKey(dbData).ToString();

                    if (useExisting)
                    {
                        // Under NeverUpdate a matched row is not written, but its children are
                        // still merged beneath it.
                        if (update)
                        {
                            string dbDataKey = targetItemId;

                            // Clone the data
                            XmlInfoSet submitData = new XmlInfoSet(dbData.Schema, dbData.SchemaElementName);
                            // An update is sent only when the row has a field that does not start
                            // with "_", is not ID and is not a key field. A row with only its key
                            // and _MergeStrategy leaves the stored row as it is and is left out of
                            // the result.
                            bool foundNonKey = false;
                            foreach (DictionaryEntry entry in rowData.GetDictionaryEnumerable())
                            {
                                string key = entry.Key.ToString();
                                if (!key.StartsWith("_") && key != "ID" && !usedFields.Contains(key))
                                {
                                    foundNonKey = true;
                                }

                                // Every entry of the row is copied, including underscore fields
                                // and child values.
                                submitData[entry.Key.ToString()] = entry.Value;
                            }
                            if (foundNonKey)
                            {
                                CPathExpression pathIdUpdate = targetPath.Clone();
                                // The update addresses the matched row by appending its ID as a
                                // predicate to the target path.
                                pathIdUpdate.AppendPredicate("ID", dbDataKey);
                                source.StartSession().UpdateAction.ExecuteUpdate(pathIdUpdate.ToString(), submitData, null, false, null);

                                retVal.Add(dbData);
                            }
                        }
                    }

                    else
                    {
                        // Under NeverAdd an unmatched row is dropped. targetItemId stays null, so
                        // its children are not merged either.
                        if (add)
                        {
                            XmlInfoSet submitData = new XmlInfoSet(ct.OwnerSchema, ct.Name);
                            foreach (DictionaryEntry entry in rowData.GetDictionaryEnumerable())
                            {
                                submitData[entry.Key.ToString()] = entry.Value;
                            }

                            // A new GUID replaces any ID the row supplied, and its children are
                            // merged under that GUID.
                            targetItemId = Guid.NewGuid().ToString();
                            submitData["ID"] = targetItemId;
                            
                            // Insert
                            CPathExpression targetFullPathNode = targetPath.Clone();
                            source.StartSession().InsertAction.ExecuteInsert(targetFullPathNode.ToString(), submitData, new string[]{ }, false, null);
                            // The key is recorded after the insert. For ForceAdd rows this is the
                            // empty key "".
                            if (!candidateMatchesKeys.Contains(keyString))
                            {
                                candidateMatchesKeys.Add(keyString, submitData);
                            }
                            if (!addedKeys.Contains(keyString))
                            {
                                addedKeys.Add(keyString, true);
                            }

                            retVal.Add(submitData);
                        }
                    }

                    // Follow all non-primitive children
                    if (targetItemId != null)
                    {
                        foreach (DictionaryEntry de in rowData.GetDictionaryEnumerable())
                        {
                            if (de.Value is IDataSource)
                            {
                                CPathExpression childTargetPath = targetPath.Clone();
                                childTargetPath.AppendPredicate("ID", targetItemId);
                                childTargetPath.AddPath(de.Key.ToString());

                                IDataSource childData = de.Value as IDataSource;

                                if (childData is IDataSourceNode)
                                {
                                    XmlSequence seq = new XmlSequence();
                                    seq.Add((IDataSourceNode)(childData as IDataSourceNode));
                                    MergeSequence(wspace, source, schema, childTargetPath, seq, ref abort, false);
                                    if (!abort)
                                    {
                                        // With no abort this moves on to the next entry, which
                                        // keeps the wrapped node from being merged a second time
                                        // by the sequence call below.
                                        continue;
                                    }

                                    return retVal;
                                }
                                
                                MergeSequence(wspace, source, schema, childTargetPath, childData as IDataSourceSequence, ref abort, false);
                                
                                if (abort)
                                {
                                    return retVal;
                                }
                            }
                        }
                    }
                }

                return retVal;
            }

			/// <summary>
			/// Runs a command over ODBC after removing quotes from both arguments and returns one
			/// node per result row. Each node holds the non-null column values keyed by column
			/// name, so a NULL column is simply absent. When column names repeat, the last value
			/// wins.
			/// </summary>
			public static IDataSourceSequence data_RunODBC(object application, string connection, string command)
			{
				command = Utility.RemoveDoubleQuotes(command);
				connection = Utility.RemoveDoubleQuotes(connection);

				OdbcConnection myConnection = new OdbcConnection(connection);
				OdbcCommand myCommand = new OdbcCommand(command, myConnection);
				
				myConnection.Open();			
				OdbcDataReader myReader = null;
				XmlSequence retVal = new XmlSequence();
				myReader = myCommand.ExecuteReader();
				
				while (myReader.Read())
				{
					XmlInfoSet dataNode = new XmlInfoSet();
					Hashtable ht = new Hashtable();
					for(int i=0; i < myReader.FieldCount; i++)
					{
						object val = myReader.GetValue(i);
						if(!(val is DBNull) && val != DBNull.Value && val != null)
						{
							string field = myReader.GetName(i);
							ht[field] = val;
						}
					}

					// The row's values are stored into the node in a single call.
					dataNode.SetBulk(ht);
					retVal.Add(dataNode);
				}

				myReader.Close();
				myConnection.Close();
				
				return retVal;
			}

			/// <summary>
			/// Resolves foreign-link values in place through the WebServer component, which
			/// replaces each value with the result of CheckInlineCreateLinkEntry, and returns the
			/// same sequence.
			/// </summary>
			public static IDataSourceSequence FixUpList(object application, IDataSourceSequence seq, CPathExpression path)
			{
				QueryExpressions qe = ((QueryExpressions)application);
				Workspace wspace = qe.Host as Workspace;

				WebViewServer.WebViewServer server = (WebViewServer.WebViewServer)qe.Host.Resolve("WebServer");
				// The row count starts at 1 for error messages, so the first row is reported as
				// row 1.
				int count = 1;

				foreach(IDataSourceNode newData in seq)
				{
					foreach(Schema.ElementField field in ((IProvidesSchema)newData).Schema.FindElement(((IProvidesSchema)newData).SchemaElementName).GetSortedFields())
					{
						bool doVerify = false;
						// Only non-null foreign-link values that do not already contain "|@|" are
						// resolved. Values that contain it are left as they are.
						if(!string.IsNullOrEmpty(field.ForeignLink) 
							&& newData.GetChildData(field.Name) != null
							&& !newData.GetChildData(field.Name).ToString().Contains("|@|"))
						{
							try
							{
								// The value is cast to string, so a non-string value throws here.
								// The catch below rethrows it as an ApplicationException that
								// carries the row number.
								newData.InternalSet(field.Name, server.CheckInlineCreateLinkEntry(path.ToString(), new WebViewServer.WebViewServer.DbfRequestParams(Utility.ActionSender.Request), newData.GetChildData(field.Name), field, (string)newData.GetChildData(field.Name), false, ref doVerify, "Database", newData, ""));
							}
							catch(Exception e)
							{
								throw new ApplicationException("Coulnd't understand the value '" + newData.GetChildData(field.Name).ToString() + "' at row " + count.ToString() + ": " + e.Message);
							}
						}
					}

					count++;
				}

				return seq;
			}

			public static IDataSourceSequence LoadSpreadsheet(object application, string text)
			{ 
				QueryExpressions qe = ((QueryExpressions)application);
				// Passes the host, the context path and the text to the spreadsheet import, with
				// the final flag set to true, and returns its sequence.
				return ObleRen.DbfSupport.SpreadSheetImport.SpreadsheetImport(qe.Host, qe.ContextPath, text, true);
			}

			public static string LoadTextFile(object application, string file)
			{ 
				QueryExpressions qe = ((QueryExpressions)application);
				// Reading local files is refused when the account manager reports a hosted
				// environment.
				if(qe.Host.AccountManager.IsHosted)
				{
					throw new ApplicationException("LoadTextFile is not available in the hosted environment");
				}

				file = Utility.RemoveDoubleQuotes(file);
				// Encoding is detected from a byte order mark when one is present. A relative path
				// resolves against the process's current directory.
				using(StreamReader sr = new StreamReader(file, true))
				{
					return sr.ReadToEnd();
				}
			}
			
			public static string GetMachineName(object application)
			{
				// Returns the name of the machine that runs the process, not the client's.
				return System.Environment.MachineName;
			}
					
		}
	}
}
