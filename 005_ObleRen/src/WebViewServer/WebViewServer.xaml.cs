/*
 * Turns posted form values into a typed data node for a schema type. It also builds report links
 * and renders dropdown and menu HTML. CreateNodeFromPostData first works out which posted keys to
 * apply. Each key then goes one of two ways: names containing ":" or "." go through
 * ResolveLocalPath, which walks or creates nested records and sequence members, and the rest are
 * converted in place. Both routes call CheckInlineCreateLinkEntry for foreign-link fields, which
 * may query or insert target rows, and ProcessInlineFileValue for data-URI file uploads.
 * GenerateHtmlForDropdown renders a data view through GetPage and falls back to GenerateMenuHtml
 * with a single "(no records)" entry when anything throws.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Collections;
using ZenriNex;
using IDataSource = ZenriNex.IDataSource;
using System.Text;
using System.Collections.Generic;
using AppSharp.TextProcessing;
using static Radeo.Utilities.Utility;
using Lucene.Net.Analysis.Standard;
using System.Web.UI;
using ZedGraph;
using Lucene.Net.Documents;
using static ZenriNex.Schema;
using System.Web;
using ObleRen;

namespace WebViewServer
{
	public partial class WebViewServer: System.Windows.Forms.UserControl, AppSharp.XAML.IXAMLItem, ICeliumClient, IWebServerHost, IHasDependentModules, ISupportsUserSettings, IHasPathInterest, ISupportsInitDone, ICeliumCloseNotification
	{
		/// <summary>
		/// Converts post variables into a data node for any type
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="ctype"></param>
		bool CreateNodeFromPostData(string xpath, DbfRequestParams parameters, ComplexType ctype, ArrayList ignoreWarnings, out XmlInfoSet iset, out bool changed, bool throwErrors, FormMode formMode, bool allowInlineCreates, bool allFields)
		{
			// localPathUsed becomes the return value and is true once any key went through
			// ResolveLocalPath; changed separately reports whether any field was touched.
			bool localPathUsed = false;
			iset=new XmlInfoSet(ctype.OwnerSchema, ctype.Name);

			// Only new forms get schema defaults, so edits and finds start from an empty set and
			// hold only what is posted.
			if (formMode==FormMode.New)
			{
				XmlInfoSet.SetDefaults(iset);
			}

			changed=false;

			// ChangedFields is a comma-separated list of field names; ht serves as a set of them.
			// When it is absent, ht stays null and every schema field is a candidate.
			string dataContained = (string)parameters[DbfRequestParams.Field.ChangedFields];
			Hashtable ht= dataContained==null?null: new Hashtable();
			// allFields discards the changed list, so ht is null and the filter further down lets
			// every key through.
			if (allFields)
			{
				dataContained=null;
				ht=null;
			}

			List<string> cfields=new List<string>();
			if (dataContained!=null)
			{
				// For example "Name,Age" gives ht {Name, Age} and cfields [Name, Age].
				foreach (string f in dataContained.Split(','))
				{
					ht[f]=true;
					cfields.Add(f);
				}
			}


			if (ht!=null)
			{

				/*
				 * Currently, if fields are unchecked, they're not passed to the server
				 * which, if the save is actually an automatic update (server-save), the missing data could
				 * cause a record to be emptied. To avoid this, we simply use the posted data when present
				 */

				foreach (DictionaryEntry f in parameters.Lookup)
				{
					// Keys outside the changed list are appended, but the write step below still
					// requires ht membership, so of these extras only warning-prefixed keys take
					// effect.
					if (!ht.ContainsKey(f.Key))
					{
						cfields.Add(f.Key.ToString());
					}
				}
			}
			else
			{
				// With no changed list, candidates are every schema field of the type plus any
				// posted warning-prefixed keys, without duplicates.
				foreach (ElementField ef in ctype.Fields.Values)
				{
					cfields.Add(ef.Name);
				}

				foreach (DictionaryEntry f in parameters.Lookup)
				{
					if (f.Key.ToString().StartsWith(warningPrefix) && !cfields.Contains(f.Key.ToString()))
					{
						cfields.Add(f.Key.ToString());
					}
				}
			}

			if (allFields)
			{
				// allFields replaces the list with every posted key except the _DISPLAY
				// companions, which are read alongside their base field rather than written on
				// their own.
				cfields.Clear();
				foreach (DictionaryEntry f in parameters.Lookup)
				{
					if (!f.Key.ToString().EndsWith("_DISPLAY"))
					{
						cfields.Add(f.Key.ToString());
					}
				}
			}

			foreach (string f in cfields)
			{
				string field=f;
				// A candidate that was not posted yields null and is skipped, so unposted fields
				// keep their defaults or stay absent.
				object val=parameters.Lookup[field];
				if (val!=null)
				{
					if (field.StartsWith(warningPrefix))
					{
						// A warning key carries a flag for its bare field name: any value other
						// than "false" adds that name to ignoreWarnings, e.g. the prefix plus
						// "Age" set to "true" adds "Age".
						field=field.Substring(warningPrefix.Length);
						if (val.ToString()!="false")
						{
							ignoreWarnings.Add(field);
						}
					}
					else
					{
						if (ht==null || ht.Contains(field))
						{

							ElementField ef=ctype.FindField(field);

							// Names with ":" or "." address nested data, such as a sequence member
							// "Lines:7.Qty", and are written by ResolveLocalPath instead of as a
							// direct field.
							if (field.Contains(":") || field.Contains("."))
							{
								ResolveLocalPath(iset, xpath, field, val, formMode==FormMode.New, parameters, throwErrors);
								changed=true;
								localPathUsed=true;
							}
							else
							{


								// Conversion failures are dropped unless throwErrors is set; a
								// name that matches no schema field is silently ignored.
								try
								{

									if (ef!=null)
									{
										if (ef.Restrictions!=null)
										{
											// Restricted fields only take non-empty values. In
											// Find mode they become an exact "=" filter; otherwise
											// the value is converted to the field's primitive
											// type.
											if (!String.IsNullOrEmpty((string)val))
											{
												if (formMode==FormMode.Find)
												{
													FilterValue fv=new FilterValue();
													fv.Operator="=";
													fv.Value=val.ToString();
													// In Find mode the set's schema binding is cleared
													// before a FilterValue is stored in place of a typed
													// value.
													iset.SchemaElementName=null;
													iset.Schema=null;
													iset[field]=fv;
												}
												else
												{
													iset[field]=Utility.ChangeType(val, ef.PrimitiveDataType);
												}
												changed=true;
											}
										}
										else
										{
											if (formMode==FormMode.Find)
											{
												// In Find mode a foreign link is resolved from its
												// _DISPLAY text in check-only mode, so display text
												// with no matching row throws "No match found". The
												// catch below rethrows that only when throwErrors is
												// set.
												if (!String.IsNullOrEmpty(ef.ForeignLink))
												{
													string display=parameters.GetField(ef.Name+"_DISPLAY");
													bool exists=false;
													val=CheckInlineCreateLinkEntry(xpath, parameters, val, ef, display, true, ref exists, ef.Parent.OwnerSchema.Root.Name, iset, null);
													if (!exists) throw new ApplicationException("No match found");
												}

												if (val != null && val.ToString()!="")
												{
													string valStr = val.ToString();
													FilterValue fv = new FilterValue();
													// The operator comes from the leading characters,
													// e.g. ">=5" gives ">=" and "5", "<10" gives "<" and
													// "10", "<>3" gives "<>" and "3". A bare ">" gives
													// ">" with an empty value.
													if (valStr.StartsWith(">") || valStr.StartsWith("<") || valStr.StartsWith("="))
													{
														fv.Operator = valStr[0].ToString();
														if (valStr.Length > 1)
														{
															if (valStr[1] == '>' || valStr[1] == '=')
															{
																fv.Operator += valStr[1];
																fv.Value = Utility.ChangeType(valStr.Substring(2).Trim(), ef.PrimitiveDataType);


															}
															else
															{
																fv.Value = Utility.ChangeType(valStr.Substring(1).Trim(), ef.PrimitiveDataType);
															}
														}
														else
														{
															fv.Value = Utility.ChangeType(valStr.Substring(1).Trim(), ef.PrimitiveDataType);
														}

													}
													else
													{
														// Text containing "*" or "?" becomes a "like"
														// filter. Other text becomes "=", and for foreign
														// links the text is first reduced to its link path
														// and compiled into a path expression.
														if (valStr.Contains("*") || valStr.Contains("?"))
														{
															fv.Operator = "like";
															fv.Value = Utility.ChangeType(valStr.Trim(), ef.PrimitiveDataType);
														}
														else
														{
															fv.Operator = "=";

															if (!String.IsNullOrEmpty(ef.ForeignLink))
															{
																valStr = Schema.GetForeignLinkFieldPath(valStr.Trim());
																fv.Value = CPathExpression.Compile(valStr);
															}
															else
															{
																fv.Value = Utility.ChangeType(valStr.Trim(), ef.PrimitiveDataType);
															}
														}
													}
													iset.SchemaElementName=null;
													iset.Schema=null;
													iset.InternalSet(field, fv);
												}
											}
											else
											{
												// Outside Find mode, foreign-link values are looked
												// up or created only when inline creates are
												// allowed; otherwise the posted value is used as is.
												if (!String.IsNullOrEmpty(ef.ForeignLink) && allowInlineCreates)
												{
													string display = parameters.GetField(ef.Name + "_DISPLAY");
													bool exists=false;
													val = CheckInlineCreateLinkEntry(xpath, parameters, val, ef, display, false, ref exists, ef.Parent.OwnerSchema.Root.Name, iset, null);
												}

												//interpret _DISPLAY fields that are used by the an HTML5 autocomplete widget
												if (!String.IsNullOrEmpty(ef.FieldEditorClass))
												{
													string displayField = parameters.GetField(ef.Name + "_DISPLAY");
													string field1 = parameters.GetField(ef.Name);
													// For custom-editor fields, when the base field is
													// posted empty but its _DISPLAY companion has text,
													// that text becomes the value.
													if (field1 == "" && displayField != "" && displayField != null)
													{
														val = displayField;
													}
												}


												//process inline File upload
												if (ef.SpecialField == Schema.ElementField.SpecialFieldOptions.FileField)
												{
													// File fields posted as data URIs are decoded into a
													// FileData before storing.
													if (val is string && val.ToString().StartsWith("data:"))
													{
														val = ProcessInlineFileValue(val);
													}
												}

												if (val is FileData)
												{
													iset[field]=val;
												}
												else
												{
													//get rid of trailing spaces
													if (val != null && val.ToString().EndsWith(" "))
													{
														val = val.ToString().TrimEnd(' ');
													}

													object v=Utility.ChangeType(val, ef.PrimitiveDataType);
													if (v is DateTime)
													{
														v=TimeZoneCorrection(parameters, (DateTime)v, false);
													}

													iset[field]=v;
												}
											}
											// Set for every unrestricted schema field reached
											// here, including a Find-mode field whose value was
											// empty and stored no filter.
											changed=true;
										}
									}
								}
								catch(Exception ex)
								{
									// The message is built from the field's title, so the caller
									// sees which field failed.
									if (throwErrors) throw new InvalidCastException("Error in field '"+ef.GetTitle()+"': "+ex.Message);
								}
							}
						}
					}
				}
			}
			return localPathUsed;
		}

		public static object ProcessInlineFileValue(object val)
		{
			// Parses "data:<type>;base64,<payload>". The content type is the text from index 5
			// (just after "data:") up to the first ";", e.g. "image/png". The payload is whatever
			// follows the rebuilt prefix.
			string sDataUri = val.ToString();

			// Values without "base64," are returned unchanged as strings.
			if (sDataUri.IndexOf("base64,") > -1)
			{
				FileData fd = new FileData();
				fd.ContentType = sDataUri.Substring(5, sDataUri.IndexOf(";") - 5);

				sDataUri = sDataUri.Substring(("data:" + fd.ContentType + ";base64,").Length);

				fd.Bytes = Convert.FromBase64String(sDataUri);
				// The file name is fixed, whatever the content type.
				fd.FileName = "filedata.png";

				val = fd;
			}
			return val;
		}
        /// <summary>
        /// If the field is a foreign link field, returns the _path version of the field, checking server-side for matches and creates them if they don't exist
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="val"></param>
        /// <param name="field"></param>
        /// <param name="display"></param>
        /// <returns></returns> 
        public object CheckInlineCreateLinkEntry(string xpath, DbfRequestParams parameters, object val, ElementField field, string display, bool justCheckExists, ref bool exists, string rootTypeName, IDataSourceNode currData, string localPathToHere)
		{
			// rootTypeName is recomputed from the field's owning schema, replacing the caller's
			// argument.
			rootTypeName = field.Parent.OwnerSchema.Root.Name;
            //check to see if still has to be linked after xpath cleanup.
			string od = (val == null ? "" : val.ToString());
			bool nonNullable = false;
			// A lookup happens only when display text is present and val does not already hold a
			// link path. Otherwise exists is set true and val is returned unchanged.
			if (!String.IsNullOrEmpty(display) && Schema.GetForeignLinkFieldPath(od) == "")
			{
				try
				{
					IQuerySourceSession db = host.Resolve(GetDefaultDatabase()) as IQuerySourceSession;
					QuerySource src = db.StartSession();
					CPathExpression p = null;
					ComplexType fieldType = null;

					// Outside a "Database" root type, a leading "/Root" is stripped, e.g.
					// "/Root/Orders" becomes "/Orders".
					if (xpath.StartsWith("/" + "Root" + "/") && rootTypeName != "Database")
					{
						xpath = xpath.Substring(("/" + "Root").Length);
					}

					// A link script is run as "return <script>" against the node one level above
					// localPathToHere, e.g. "Lines:7.Product" gives "Lines:7". Its result must be
					// a path expression.
					if (!String.IsNullOrEmpty(field.ForeignLinkDbfScript))
					{
						try
						{
							string prob = "";
							Hashtable extraScriptArgs = new Hashtable();
							extraScriptArgs.Add("form", currData);

							var scriptDataNode = currData;
							if (localPathToHere != null && localPathToHere.Contains("."))
							{
								localPathToHere = localPathToHere.Substring(0, localPathToHere.LastIndexOf('.'));
								scriptDataNode = GetLocalPathVal(currData as XmlInfoSet, localPathToHere) as IDataSourceNode;
							}

							var actResult = ((Workspace)host).RunScript(this, "return " + field.ForeignLinkDbfScript, db, xpath, scriptDataNode, false, new string[] { }, ref prob, "Link Script", extraScriptArgs);
							CPathExpression cpath = (CPathExpression)actResult.UnTypedData;
							fieldType = cpath.GetCType(field.Parent.OwnerSchema);
							p = cpath;
						}
						catch (Exception ex)
						{
						}
					}
					else
					{
						// Without a script, the field's own link definition supplies the target
						// path p and its type.
						field.GetForeignLinkTable(host, db, xpath, parameters.Lookup, null, null, out p, out fieldType, field.Parent.OwnerSchema, rootTypeName, xpath, true, null, false);
					}


					// Target types without a DisplayExpression skip the lookup, leaving exists as
					// the caller passed it.
					if (fieldType != null && !String.IsNullOrEmpty(fieldType.DisplayExpression))
					{
						var displayField = fieldType.FindField(fieldType.DisplayExpression);
						bool isnumeric = false;
						// Numeric display fields are compared as numbers: the display text is
						// parsed as a double, and "*" switches "=" to " LIKE " only for text.
						if (displayField != null && (displayField.PrimitiveDataType == typeof(double) || displayField.PrimitiveDataType == typeof(int) || displayField.PrimitiveDataType == typeof(long)))
						{
							isnumeric = true;
						}

						// p keeps its non-ID predicates to seed new rows. checkP is a copy
						// stripped of all predicates and given only the display match, e.g. Name =
						// "Acme".
						p.GetLastPathItem().LeaveOnlyNonIDPredicates();

						CPathExpression checkP = p.Clone();
						checkP.GetLastPathItem().ClearPredicates();
						string compOp = "=";
						if (display.Contains("*") && !isnumeric)
						{
							compOp = " LIKE ";
						}
						object pred = display;
						if (isnumeric)
						{
							pred = double.Parse(display.ToString());
						}
						checkP.AppendPredicate(fieldType.DisplayExpression, compOp, pred);

						IDataSourceNode foundRow = host.RunSnapshotQueryNode(src, checkP, null);
						checkP.GetLastPathItem().ClearPredicates();

						// exists is set true up front; only a miss in check-only mode resets it to
						// false.
						exists = true;

						//auto-create if nonexistent
						if (foundRow == null)
						{
							// A missing row is inserted only when IsSuitableForInlineCreate allows
							// it and this is not a check-only call.
							bool creatable = false;
							IsSuitableForInlineCreate(ref creatable, db, ref checkP, fieldType);
							if (creatable && !justCheckExists)
							{
								// The new row gets a fresh GUID ID, every non-ID "=" predicate of
								// p as a field value, and the display text in the display field.
								XmlInfoSet newdata = new XmlInfoSet(fieldType.OwnerSchema, fieldType.Name);
								newdata["ID"] = Guid.NewGuid().ToString();

								if (p.GetLastPathItem().GetPredicate() != null && p.GetLastPathItem().GetPredicate().Items != null)
								{
									foreach (CPathPredicateItem pitem in p.GetLastPathItem().GetPredicate().Items)
									{
										if (pitem.LHS != "ID" && pitem.Comparator == "=")
										{
											newdata[pitem.LHS] = pitem.RHS;
										}
									}
								}

								newdata[fieldType.DisplayExpression] = display;

								// After the insert, checkP is rewritten to point at the new ID so
								// the returned link field names the created row.
								checkP.EnsurePathHasKeys(host, db, true, true);
								src.InsertAction.ExecuteInsert(checkP.ToString(), newdata, new string[] { }, false, null);
								checkP.GetLastPathItem().ClearPredicates();
								checkP.AppendPredicate("ID", newdata["ID"]);
								val = Schema.MakeForeignLinkField(display, checkP.ToString());
							}
							else if (justCheckExists)
							{
								exists = false;
							}
							else
							{
								// nonNullable lets this "No ... found" message pass through the
								// catch unchanged; every other failure is wrapped with "Couldn't
								// add".
								nonNullable = true;
								throw new ApplicationException("No '" + fieldType.GetTitle() + "' found that matches '" + display + "'");
							}
						}
						else
						{
							// An existing match yields a link field combining the display text
							// with the row's path selected by ID.
							checkP.AppendPredicate("ID", ((IDataSource)foundRow).GetChildData("ID").ToString());
							val = Schema.MakeForeignLinkField(display, checkP.ToString());
						}
					}
				}
				catch (Exception ex)
				{
					if (nonNullable) throw;
					throw new ApplicationException("Couldn't add '" + display + "' for the field '" + field.GetTitle() + "': " + ex.Message, ex);
				}
			}
			else
			{
				exists = true;
			}
			return val;
		}

		private void ResolveLocalPath(XmlInfoSet iset, string xpath, string path, object val, bool isnew, DbfRequestParams parameters, bool throwErrors)
		{
			// Walks a dotted path from iset, each part being "field" or "field:id", creating
			// missing records and sequence members, then writes the primitive at the end. For
			// example "Lines:7.Qty" with "3" finds or creates Lines, finds or creates member 7,
			// and sets Qty to 3.
			string[] parts=path.Split('.');

			ElementField ef=null;

			ComplexType ctype=iset.Schema.FindElement(iset.SchemaElementName);
			IDataSource root=iset;

			string currLocalPath = "";
			for (int i=0; i < parts.Length; i++)
			{
				string field=parts[i];
				string id=null;
				// currLocalPath accumulates parts with trailing dots; it is trimmed before being
				// handed to CheckInlineCreateLinkEntry, e.g. "Lines:7.Product".
				currLocalPath += field + ".";
			
				if (field.Contains(":"))
				{
					id=field.Split(':')[1];
					field=field.Split(':')[0];
				}

				object v;

				v=root.GetChildData(field);

				// The special part "_ExRowPath" sets the current node's Path to val and ends the
				// walk.
				if (field == "_ExRowPath")
				{
					((IDataSource)root as IDataSourceNode).Path = val.ToString();
					return;
				}

				ef=ctype.FindField(field);
				if (ef==null) throw new ApplicationException("The field '"+field+"' is not in the type '"+ctype.GetTitle()+"'");

				// Reaching a primitive field ends the walk with break, so any parts after it are
				// ignored.
				if (ef.IsTypePrimitive)
				{
					try
					{
                        if (!String.IsNullOrEmpty(ef.ForeignLink))
                        {
							string display = parameters.GetField(path + "_DISPLAY");
							bool exists = false;
							// When throwErrors is false, the link is only checked and never
							// created (justCheckExists is true). Conversion errors are always
							// thrown here, unlike in CreateNodeFromPostData.
							val = CheckInlineCreateLinkEntry(xpath, parameters, val, ef, display, !throwErrors, ref exists, iset.SchemaElementName, iset, currLocalPath.Trim('.'));
                        }

                        //process inline File upload
                        if (val != null && ef.SpecialField == Schema.ElementField.SpecialFieldOptions.FileField)
                        {
                            if (val.ToString().StartsWith("data:"))
                            {
                                val = ProcessInlineFileValue(val);
                            }
                        }

                        object val1 = Utility.ChangeType(val, ef.PrimitiveDataType);

						if (val1 is DateTime)
						{
							var dt=(DateTime)val1;
							dt=TimeZoneCorrection(parameters, dt, false);
							val1=dt;
						}

						((IDataSourceNode)root).InternalSet(field, val1);
					}
					catch (Exception ex)
					{
						throw new ApplicationException("The field '"+ef.GetTitle()+"' is invalid: "+ex.Message);
					}
					break;
				}
				
				// Descending into a complex field extends xpath and switches ctype to that field's
				// type for the next part.
				xpath = xpath + "/" + field;
				ctype=ctype.OwnerSchema.FindElement(ef.ComplexType);

				// A missing child is created: a sequence field gets a new sequence holding one
				// member, and other fields get one record. The ID is the part's ":id", or null
				// without one. Defaults are applied only for new forms.
				if (v==null)
				{

					//auto-create new sequence members:
					if (ef.Sequence)
					{
						XmlSequence seq=new XmlSequence();
						seq.Schema=ctype.OwnerSchema;
						seq.SchemaElementName=ef.ComplexType;

						((IDataSourceNode)root).InternalSet(field, seq);

						XmlInfoSet mv=new XmlInfoSet();
						mv.Schema=ctype.OwnerSchema;
						mv.SchemaElementName=ef.ComplexType;
						if (isnew)
						{
							XmlInfoSet.SetDefaults(mv);
						}

						mv.InternalSet("ID", id);

						seq.Add(mv);

						root=mv;
					}
					else
					{
						XmlInfoSet mv=new XmlInfoSet();
						mv.Schema=ctype.OwnerSchema;
						mv.SchemaElementName=ef.ComplexType;
						if (isnew)
						{
							XmlInfoSet.SetDefaults(mv);
						}

						mv.InternalSet("ID", id);

						((IDataSourceNode)root).InternalSet(field, mv);
						root=mv;
					}
				}

				if (v is IDataSourceNode)
				{
					root=(IDataSourceNode)v;
				}

				// For an existing sequence, the member is found by ID and created and appended
				// when absent.
				if (v is IDataSourceSequence)
				{
					IDataSourceSequence dseq=(IDataSourceSequence)v;
					IDataSource mseq=dseq.Find("ID", id);

					if (mseq==null)
					{

						//auto-create new sequence members:
						XmlInfoSet mv=new XmlInfoSet();
						mv.Schema=ctype.OwnerSchema;
						mv.SchemaElementName=ef.ComplexType;
						if (isnew)
						{
							XmlInfoSet.SetDefaults(mv);
						}

						mv.InternalSet("ID", id);
						dseq.Add(mv);

						root=mv;
					}
					else
					{
						root=mseq;
					}
				}
			}
		}


		private object GetLocalPathVal(XmlInfoSet iset, string path)
		{
			// Read-only counterpart of ResolveLocalPath using the same path syntax. It creates
			// nothing and returns the value at the last part, or null when the walk fails. step
			// records how far it got (1 to 4) for the trace message.
			int step = 0;
			try
			{
				string[] parts = path.Split('.');

				var root = iset as IDataSource;

				step = 1;

				for (int i = 0; i < parts.Length; i++)
				{
					string field = parts[i];
					step = 2;

					string id = null;

					if (field.Contains(":"))
					{
						id = field.Split(':')[1];
						field = field.Split(':')[0];
					}

					step = 3;

					object v;
					v = root.GetChildData(field);

					if (v is IDataSourceSequence)
					{
						// Sequence members are chosen by their ID; a missing member leaves root
						// null, so the next part throws and the method returns null.
						v = ((XmlSequence)v).Find("ID", id);

						root = v as IDataSource;
					}
					else if ((IDataSource)root is IDataSourceNode)
					{
						root = v as IDataSource;
					}

					step = 4;
					if (i == parts.Length - 1)
					{
						return v;
					}
				}

				return null;

			}
			catch (Exception ex)
			{
				this.host.DebugTrace("GetLocalPathVal", "Error: " + ex.Message + " at " + step);
				return null;
			}
		}
		
		private string SetReportInputConfig(WebPageInstance ins, string view, string originalURI, string path, string reportRef, string reportUniqueID, string adapter, DbfRequestParams parameters)
		{
			// Resolves the report adapter and opens an export session; a null path falls back to
			// the session's configured path.
			IExternalDataAdapter iea=(IExternalDataAdapter)host.Resolve(reportRef);
			IExternalDataAdapterSession sess=iea.NewSession(adapter, ImportExportType.Export);

			bool acceptsInput;
			bool allowCreate;
			bool allowDelete;
			bool readOnlyConnection;
			bool supportsMultiple;
			bool supportsSchemaCreation;
			bool supportsFilters;
			ComplexType configType;
			ComplexType[] filterTypes;
			bool supportsVariables;
			iea.GetSettings(out acceptsInput, out allowCreate, out allowDelete, out readOnlyConnection, out supportsMultiple, out supportsSchemaCreation, out supportsFilters, out supportsVariables, out configType, out filterTypes);

			ICalcQuerySource src;
			string name;
			string configPath;
			Dictionary<ComplexType, List<FilterDef>> defaults;
			bool data;
			sess.GetConfigSettings(out name, out configPath, out src, out data, out defaults);

			if (path==null)
			{
				path = configPath;
			}

			string title=iea.ReportTitle;

			var viewDef = GetView(ins, view);

			// The return URL carries the URI-safe path, report ID, adapter name and edit=true,
			// plus _format when one was requested.
			string returnLoc="runreport.aspx?path="+TextMerger.URISafe(path)+"&id="+reportRef+"&an="+adapter+"&edit=true";
			if (parameters.IsSet(DbfRequestParams.Field._Format))
			{
				returnLoc+="&_format="+parameters[DbfRequestParams.Field._Format].ToString();
			}

			bool useGlobal=parameters.GetField(DbfRequestParams.Field.Global)=="true";

			// The pending action is registered on the page instance before the action link is
			// generated, and both receive the same return URL and global flag.
			SetUpPendingAction(ins, ins.PendingAction, reportRef, reportUniqueID, false, title, path, returnLoc, useGlobal);

			return GenerateActionLink(reportUniqueID, GetDefaultDatabase(), path, reportRef, title, out title, returnLoc, true, parameters, useGlobal);
		}

		private string SetReportFilter(WebPageInstance ins, string path, string reportID, string adapter, DbfRequestParams parameters)
		{
			IExternalDataAdapter iea=(IExternalDataAdapter)host.Resolve(reportID);
			IExternalDataAdapterSession sess = iea.NewSession(adapter, ImportExportType.Export);

			bool acceptsInput;
			bool allowCreate;
			bool allowDelete;
			bool readOnlyConnection;
			bool supportsMultiple;
			bool supportsSchemaCreation;
			bool supportsFilters;
			ComplexType configType;
			ComplexType[] filterTypes;
			bool supportsVariables;
			iea.GetSettings(out acceptsInput, out allowCreate, out allowDelete, out readOnlyConnection, out supportsMultiple, out supportsSchemaCreation, out supportsFilters, out supportsVariables, out configType, out filterTypes);

			// The page cache is cleared first, so only the latest filter is kept per page
			// instance; runreport.aspx receives it through filterID.
			ins.Cache.Clear();

			string ID=Guid.NewGuid().ToString();
			// Requires the adapter to report at least one filter type; the first one is used for
			// every filter.
			ins.Cache[ID]=ReportConvertParamtersToFilter(parameters, filterTypes[0]);

			string returnLoc="runreport.aspx?path="+TextMerger.URISafe(path)+"&id="+reportID+"&an="+adapter+"&filterID="+ID;

			return returnLoc;
		}

		private FilterDef[] ReportConvertParamtersToFilter(DbfRequestParams parameters, ComplexType filterDefaultType)
		{
			Hashtable dict=new Hashtable();

			// Keys shaped "qualifier!%!field!%!number" with non-empty values become "=" filters on
			// the middle part. For example "F!%!Status!%!0" = "Open" gives Status = Open. The last
			// part must parse as an integer or int.Parse throws.
			string sep="!%!";

			List<FilterDef> def=new List<FilterDef>();
			
			foreach (DictionaryEntry p in parameters.Lookup)
			{
				string key=p.Key.ToString();

				if (key.Contains(sep) && p.Value.ToString()!="")
				{
					string[] parts = key.Split(new string[]{sep}, StringSplitOptions.None);
					string qualifier= parts[0];
					string field=parts[1];
					int seqNo=int.Parse(parts[2]);

					FilterDef fd=new FilterDef();
					fd.CType=filterDefaultType;
					fd.Field=field;
					fd.Value=p.Value;
					fd.Operator="=";

					def.Add(fd);
				}
			}

			return def.ToArray();
		}

		/// <summary>
		/// Renders the menu HTML
		/// </summary>
		/// <param name="menuID"></param>
		/// <param name="menuItems"></param>
		/// <param name="seq"></param>
		/// <returns></returns>
		private string GenerateMenuHtml(string menuID, List<MenuItem> menuItems, XmlSequence seq)
		{
			// FullPageLoad is fixed true, so non-script items navigate directly only when named
			// "View Details" and otherwise open through showActionOnScreen.
			bool FullPageLoad=true;
			string bgcolor="white";
			string listHover = "style='line-height:16px; cursor: default; color: #000000' onMouseOver=\"javascript: this.style.backgroundColor='#0000df'; this.style.color='#ffffff'\" onMouseOut=\"javascript: this.style.backgroundColor='" + bgcolor + "'; this.style.color='#000000'\"";
			StringBuilder str=new StringBuilder();
			
			str.Append("<div style='background-color: "+bgcolor+"; padding:3px 3px 3px 3px; display:inline-block'>");
			str.Append("<table style='border-collapse:collapse; background-color: "+bgcolor+"' cols=2>");
			// The first row is a close icon calling SelItem with the menu ID and '*CLOSE*'. The ID
			// is JavaScript-encoded and then attribute-encoded.
			str.Append("<tr><td width=20px>&nbsp;</td><td align=right style='cursor: default; font-size: 0.8em; color: #000000' "+listHover+" onClick=\"javascript: SelItem('"+HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(menuID))+"','*CLOSE*', '')\"><img src=\"closeicon.jpg\"></td></tr>");
			
			foreach (MenuItem f in menuItems)
			{
				// Each item is also recorded as a small data node with Type, Icon, Text and
				// OnClick, added to seq when one is given.
				XmlInfoSet x=new XmlInfoSet();
				if (f.Name == "-")
				{
					str.Append("<tr><td width=20px>&nbsp;</td><td><hr /></td></tr>");
					x["Type"]="-";
				}
				else
				{
					x["Type"]="MENU";
					x["Icon"]=f.SmallIconHtmlPng;
					x["Text"]=f.Name;

					if (f.IsJS)
					{
						x["OnClick"]=f.OnClick;
						
						str.Append("<tr onClick=\"javascript: "+f.OnClick+"\" "+listHover+"><td>");
					}
						
					else if (!FullPageLoad || f.Name == "View Details")
					{
						x["OnClick"]="window.location.href = '"+f.OnClick+"'";

						str.Append("<tr onClick=\"window.location.href='"+f.OnClick+"'\" "+listHover+"><td>");
					}
					else
					{
						x["OnClick"]="showActionOnScreen('"+f.OnClick+"')";
						str.Append("<tr onClick=\"showActionOnScreen('"+f.OnClick+"')\" "+listHover+"><td>");
					}
				
					str.Append(f.SmallIconHtml);
					str.Append("</td><td>");

					// Indentation pads with Indent underscores and turns each into "----", so
					// Indent 2 gives "--------" before the name.
					str.Append("".PadRight(f.Indent, '_').Replace("_", "----") + f.Name + "&nbsp;&nbsp;&nbsp;");
				
					str.Append("</td></tr>");
				}

				if (seq!=null)
				{
					seq.Add(x);
				}
			}

			str.Append("</table></div>");

			return str.ToString();
		}

		private MenuItem GenerateGenericCmd(MenuItem f, string[] args)
		{
			// Copies name, default flag and click script; the template's "//#...##//" blocks are
			// then removed from the copy.
			MenuItem nm=new MenuItem();

			nm.Name=f.Name;
			nm.UseAsDefault=f.UseAsDefault;
			nm.OnClick=f.OnClick;

			//First strip out any/all //#args##//
			int p1=0;
			while (p1 > -1)
			{
				p1=nm.OnClick.IndexOf("//#");
				if (p1 > -1)
				{
					int p2 = nm.OnClick.IndexOf("##//", p1+1);
					nm.OnClick=nm.OnClick.Substring(0,p1)+nm.OnClick.Substring(p2+4);
				}
			}

			//Then, based on the number of args passed in, find that many instances of the character '?'
			//And replace them in order with the args in array
			foreach (string a in args)
			{
				int n=nm.OnClick.IndexOf('?');
				if (n > -1)
				{
					nm.OnClick = nm.OnClick.Substring(0,n) + a + nm.OnClick.Substring(n+1);
				}
			}

			return nm;
		}

		string GenerateHtmlForDropdown(WebPageInstance ins, WebPageInstance.ViewConfig view, string xpath, DbfRequestParams parameters, ElementField field, string origFieldID, QuerySource src, Dictionary<string, IDataSourceNode> parentRows, string filterVal, string originalURI, IDataSourceNode mainNode)
		{        

			List<MenuItem> menuItems=new List<MenuItem>();
			CPathExpression p = null;
			ComplexType fieldType = null;
			IDataSource f = null;
			StringBuilder xhtml = new StringBuilder();
			XmlSequence seq=null;
			string errorResult = null;

            if (field != null)
            {
                var fieldVal = parameters.GetField(origFieldID);
                // Fields with a custom editor class return that editor's HTML, or an error body
                // when the project defines no custom viewers or none matches.
                if (!String.IsNullOrEmpty(field.FieldEditorClass))
                {
                    if (((ObleRen.Workspace.ProjectConfig)host.VersionInfo).CustomFieldViewers != null)
                    {
                        var html = GetEditorHtml(field, origFieldID, fieldVal, "");
                        if (html != null) return html;
                    }

                    return "<body>Error: Cannot find editor</body>";
                }
            }
         

			errorResult=null;
			try
			{
				// GenerateDataFromDropdown may return an error page instead. The permissioning
				// value it returns is written back to ActionSender.PermissioningEnabled in the
				// finally block, even if rendering throws.
				bool isPerm = GenerateDataFromDropdown(ins, view, xpath, ref parameters, field, origFieldID, ref src, parentRows, filterVal, originalURI, mainNode, ref p, ref fieldType, ref errorResult);
                if (errorResult != null) return errorResult;
                try
                {
                    parameters.Set(DbfRequestParams.Field._field, origFieldID);

                    // The width scales 300 by the field's Span, e.g. Span 1.5 gives 450, and stays
                    // 300 when Span is not positive.
                    if (field.Span > 0)
                    {
                        parameters.Lookup.Add("_width", (int)(300 * field.Span));
                    }
                    else
                        parameters.Lookup.Add("_width", 300);

                    parameters.EnableFiltering = true;
                    parameters.Set("_type", field.Parent.Name);


                    string viewPath = "";
                    byte[] contentData = null;
                    string contentType = null;
                    string result = null;
                    Stream output = null;

                    // dataview.aspx is rendered with the adjusted parameters. When it produces a
                    // stream, the stream's text replaces contentType and is returned as the HTML.
                    GetPage(ins, "dataview.aspx", parameters.Lookup, ref result, new Hashtable(), "dataview.aspx?" + parameters.ToQueryParams(), ref viewPath, ref output, ref contentData, ref contentType);

                    if (output != null)
                    {
                        StreamReader sr = new StreamReader(output);
                        contentType = sr.ReadToEnd();
                        sr.Close();
                    }

                    return contentType;
                }
                finally
                {
                    ActionSender.PermissioningEnabled = isPerm;
                }
			}
			catch (Exception ex)
			{
				// Any failure is traced and answered with a one-item "(no records)" menu rather
				// than an error page.
				f = null;
				MenuItem dval = new MenuItem();

				host.DebugTrace("Dropdown", "Cannot show dropdown: "+ex.ToString());

				dval.Name = "(no records)";
				dval.OnClick = "";

				menuItems.Add(dval);

				return GenerateMenuHtml(origFieldID, menuItems, null);
			}
		}
	}
}
