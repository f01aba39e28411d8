/*
 * Public static functions that take the running QueryExpressions as their first argument and work
 * on records, files and the current user. Most of them cast that argument to QueryExpressions,
 * take its host as a Workspace and resolve the project's default database to get a session and a
 * schema. They convert records to and from XML and JSON, check card numbers, turn wiki text into
 * HTML, and read and set file data. They also look up the logged-in user and their roles, count
 * transaction-log lines per application for audits, and render records and lists as HTML. Many
 * string arguments pass through Utility.RemoveDoubleQuotes before use, and every user-related
 * function goes through the shared GetLoggedInUser query.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Forms;
using GenParser.ExpressionEngine;
using ZenriNex;
using XmlDbAdapter;
using WebViewServer;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;

namespace ObleRen.BizScript
{  
	public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
	{
		public partial class Functions
		{ 
            /// <summary>
            /// Writes a Replace transaction for the node to the writer, then recurses depth-first
            /// into its non-primitive child fields, so each parent is written before its children.
            /// Fields named "SubTags", and fields whose parent element is "TagNavigator", are not
            /// followed. The recursion goes only as deep as the data nests.
            /// </summary>
            private static void ProcessNodeToXmlStream(
                object application,
                IDataSourceNode node,
                TextWriter writer,
                CPathExpression path,
                string overrideUser)
            {
                // The caller must pass a QueryExpressions whose host is a Workspace; otherwise
                // these casts throw InvalidCastException.
                QueryExpressions qe = (QueryExpressions)application;
                Workspace ws = (Workspace)qe.Host;
                IQuerySourceSession sess = (IQuerySourceSession)ws.Resolve(ws.ProjConfig.DefaultDatabase);
                XmlDbAdapter.Helper helper = new Helper(
                    qe.Host, true, true, true, true, sess);

                // The marshalled text for this node is built with the node's own schema element
                // name, an empty string array and the override user passed through unchanged from
                // the caller.
                StringBuilder sb = helper.MarshalTransaction(
                    Helper.TransactionOperations.Replace,
                    path,
                    node,
                    false,
                    node.SchemaElementName,
                    new string[] { },
                    overrideUser);

                writer.Write(sb.ToString());

                // Walks every field the schema declares for the node's element, not only the
                // fields that hold data in this node.
                foreach (Schema.ElementField fld in node.Schema.FindElement(node.SchemaElementName))
                {
                    //only send children if the child field is not a primitive.
                    if (!fld.IsTypePrimitive &&
                        fld.Name != "SubTags" &&
                        (fld.Parent.Name != "TagNavigator"))
                    {
                        // The "as" cast yields null for a child that is not an IDataSource, and
                        // then neither branch below runs.
                        IDataSource child = node.GetChildData(fld.Name) as IDataSource;

                        if (child is IDataSourceNode)
                        {
                            // Each child path starts again from the parent's stored Path string,
                            // so a parent with no Path cannot give its children correct paths.
                            CPathExpression childpath = CPathExpression.Compile(node.Path);
                            childpath.AddPath(fld.Name);
                            // Keying the child step by its ID value points the child's transaction
                            // at that exact record and not at every record under the field name.
                            childpath.AppendPredicate("ID", child.GetChildData("ID"));

                            ProcessNodeToXmlStream(application, child as IDataSourceNode, writer, childpath, overrideUser);
                        }
                        if (child is IDataSourceSequence)
                        {
                            // Each item of a sequence field gets its own ID-keyed path and its own
                            // recursive call.
                            foreach (IDataSourceNode j in child as IDataSourceSequence)
                            {
                                CPathExpression childpath = CPathExpression.Compile(node.Path);
                                childpath.AddPath(fld.Name);
                                childpath.AppendPredicate("ID", j.GetChildData("ID"));

                                ProcessNodeToXmlStream(application, j, writer, childpath, overrideUser);
                            }
                        }
                    }

                }
            }

			/// <summary>
			/// Parses an XML fragment into a record shaped like the given node and places it at
			/// that node's path. The result carries the node's path but none of its data.
			/// </summary>
			public static IDataSourceNode NodeFromXml(
				object application,
				IDataSourceNode node, 
				string xml)
			{
				// The fragment is wrapped in a root element so the text has a single top-level
				// element; the node's own schema element types it.
				IDataSourceNode tmp = XmlFile.LoadText(
							"<root>" + xml + "</root>", 
					node.Schema.FindElement(node.SchemaElementName)) as IDataSourceNode;
				
                tmp.Path = node.Path;

                // Deep change tracking starts after the load, so the loaded values themselves are
                // not counted as changes.
                if (tmp is IChanges)
				{
                    ((IChanges)tmp).SetTrackChangesDeep(true);
				}

				return tmp;
			}


			public static string RecordToXml(
				object application,
				IDataSourceNode node)
			{
				// A null node yields an empty string, not null.
				if (node != null)
					return node.ToString();
				return "";
			}

			//If we are trying to update a file set, this path is used only to inform precisely where the file belongs
			//it is not used as a search path. 
			public static IDataSourceNode RecordFromXml(
				object application, string xml, CPathExpression path)
			{
				// The text is stripped of double quotes before the emptiness check, so input made
				// only of quotes can also end in the exception below.
				QueryExpressions qe = (QueryExpressions)application;

                xml = Utility.RemoveDoubleQuotes(xml);

                if (xml == null || xml == "")
                {
                    throw new ApplicationException("There is no data to load");
                }

				Workspace ws = (Workspace)qe.Host;
				IQuerySourceSession sess = (IQuerySourceSession)ws.Resolve(ws.ProjConfig.DefaultDatabase);
				Schema actives;
				string elementName;
				// Only the schema is used here; the element name returned beside it is not read in
				// this method.
				sess.GetQueryResultSchema(out actives, out elementName);
				// A null path, or one that matches no type in the schema, leaves findType null,
				// and the text is then loaded without a schema.
				Schema.ComplexType findType = (path == null)? null : path.GetCType(actives);
				IDataSourceNode ret = null;

				if (findType == null)
				{
					ret = XmlFile.LoadText("<root>" + xml + "</root>") as IDataSourceNode;
				}
				else
				{
					ret = XmlFile.LoadText("<root>" + xml + "</root>", findType) as IDataSourceNode;
				}

				// The stored path is the path's text form, or null when no path was given.
				ret.Path = (path == null) ? null : path.ToString();

				// Deep change tracking starts after loading, so later edits are recorded but the
				// loaded values are not.
				if (ret is IChanges)
				{
					((IChanges)ret).SetTrackChangesDeep(true);
				}

				return ret;
			}


			/// <summary>
			/// Card brands returned by GetCardTypeFromNumber and checked by ValidateCreditCard.
			/// </summary>
			public enum CardType
			{
				Visa,
				MasterCard,
				BankCard,
				AmericanExpress,
				Discover,
				DinersClub,
				JCB
			}


            /// <summary>
            /// Picks the brand from the number's prefix and grouping. The separator captured after
            /// the prefix, which is a space, a dash or nothing, must be repeated between every
            /// later group through the \1 backreference, so mixed separators fail. The conditional
            /// groups require 4-6-4 digits after a Diners prefix, 4-6-5 after an Amex prefix, and
            /// 4-4-4-4 otherwise. For example, "3782 822463 10005" matches Amex. Only the four
            /// groups tested below map to a result; any other outcome, including no match at all,
            /// throws.
            /// </summary>
            public static CardType GetCardTypeFromNumber(string cardNum)
            {
                string Pattern = "^(?:(?<Visa>4\\d{3})|(?<MasterCard>5[1-5]\\d{2})|(?<Discover>6011)|(?<DinersClub>(?:3[68]\\d{2})|(?:30[0-5]\\d))|(?<Amex>3[47]\\d{2}))([ -]?)(?(DinersClub)(?:\\d{6}\\1\\d{4})|(?(Amex)(?:\\d{6}\\1\\d{5})|(?:\\d{4}\\1\\d{4}\\1\\d{4})))$";
                // The Regex is built again on every call.
                Regex regex = new Regex(Pattern);
                GroupCollection groups = regex.Match(cardNum).Groups;
                // The prefixes (34/37, 51–55, 4, 6011) cannot overlap, so at most one brand group
                // succeeds and the order of these checks does not change the result.
                if (groups["Amex"].Success) { return CardType.AmericanExpress; }
                if (groups["MasterCard"].Success) { return CardType.MasterCard; }
                if (groups["Visa"].Success) { return CardType.Visa; }
                if (groups["Discover"].Success) { return CardType.Discover; }
                throw new ExpressionRuntimeException("The credit card number entered wasn't recognized.");
            }

            /// <summary>
            /// Gets the brand from the strict format check, then checks the digit count and prefix
            /// for that brand, then runs the Luhn checksum. An unrecognised format throws from
            /// GetCardTypeFromNumber and does not return false.
            /// </summary>
            public static bool ValidateCreditCard(object application, string cardNumber)
            {
                cardNumber = Utility.RemoveDoubleQuotes(cardNumber);

                CardType cardType = GetCardTypeFromNumber(cardNumber);

                byte[] number = new byte[16];
                int length = 0;
                int sum;

                // Non-digit characters such as spaces and dashes are skipped, so only the digits
                // fill the buffer in order.
                for (int i = 0; i < cardNumber.Length; i++)
                {
                    if (Char.IsDigit(cardNumber, i))
                    {
                        // The buffer holds 16 digits; a 17th digit returns false before it would
                        // overflow the array.
                        if (length == 16)
                        {
                            // Too many digits
                            return false;
                        }

                        // The digit character is turned into its numeric value 0–9 through its
                        // string form.
                        number[length++] = byte.Parse(cardNumber[i].ToString());
                    }
                }

                // Check the length against the type
                switch (cardType)
                {
                    // MasterCard needs exactly 16 digits and a second digit from 1 to 5, which
                    // repeats the regex prefix 51–55 on the extracted digits.
                    case CardType.MasterCard:
                        if (length != 16)
                        {
                            return false;
                        }

                        if ((number[0] != 5) || (number[1] == 0) || (number[1] > 5))
                        {
                            return false;
                        }

                        break;

                    case CardType.BankCard:
                        if (length != 16)
                        {
                            return false;
                        }

                        if ((number[0] != 5) || (number[1] != 6) || (number[2] > 1))
                        {
                            return false;
                        }

                        break;

                    // Visa accepts 13 or 16 digits starting with 4. Because the regex requires a
                    // 4-4-4-4 layout, only 16-digit numbers reach this point from
                    // GetCardTypeFromNumber.
                    case CardType.Visa:
                        if ((length != 16) && (length != 13))
                        {
                            return false;
                        }

                        if (number[0] != 4)
                        {
                            return false;
                        }

                        break;

                    // American Express needs 15 digits with prefix 34 or 37.
                    case CardType.AmericanExpress:
                        if (length != 15)
                        {
                            return false;
                        }

                        if ((number[0] != 3) || ((number[1] != 4) && (number[1] != 7)))
                        {
                            return false;
                        }

                        break;

                    // Discover needs 16 digits beginning 6011.
                    case CardType.Discover:
                        if (length != 16)
                        {
                            return false;
                        }

                        if ((number[0] != 6) || (number[1] != 0) || (number[2] != 1) || (number[3] != 1))
                        {
                            return false;
                        }

                        break;

                    case CardType.DinersClub:
                        if (length != 14)
                        {
                            return false;
                        }

                        if ((number[0] != 3) || ((number[1] != 0) && (number[1] != 6) && (number[1] != 8)) || ((number[1] == 0) && (number[2] > 5)))
                        {
                            return false;
                        }

                        break;

                    case CardType.JCB:
                        if ((length != 16) && (length != 15))
                        {
                            return false;
                        }

                        if ((number[0] != 3) || (number[1] != 5))
                        {
                            return false;
                        }

                        break;

                    default:
                        break;
                }

                // Now run the checksum
                sum = 0;

                // Luhn check walking from the last digit to the first. The positions with the same
                // parity as the length are doubled, which makes the second digit from the right
                // the first one doubled. A doubled value above 9 adds its two digits, for example
                // 7→14→1+4=5. For 4111111111111111, index 0 gives 4→8, indices 2–14 give seven 2s
                // (14), and the eight odd indices give 8, so the sum is 30 and the number passes.
                for (int i = (length - 1); i >= 0; i--)
                {
                    if ((i % 2) == (length % 2))
                    {
                        int temp = number[i] * 2;
                        sum += (temp / 10) + (temp % 10);
                    }
                    else
                        sum += number[i];
                }

                // If sum ends in 0, it passed the checksum.
                return ((sum % 10) == 0);
            } 
            
            /// <summary>
            /// Serialises a whole sequence to JSON with an empty options dictionary, so the
            /// serializer's default settings apply.
            /// </summary>
            public static string ListToJSON(object application, IDataSourceSequence seq)
            {
                Dictionary<string, string> options = new Dictionary<string, string>();
                
                return XmlSequence.ToJSON(seq, options);
            }



            /// <summary>
            /// Writes the node as "main.json", passing the folder with quotes removed as both
            /// folder arguments of SaveToJson.
            /// </summary>
            public static void SaveToJSONDb(object application, IDataSourceNode node, string baseFolder)
            {
                baseFolder = Utility.RemoveDoubleQuotes(baseFolder);
                               
                JsonAdapter adapter = new JsonAdapter();
                // Init is called on a new adapter before any save.
                adapter.Init();

                adapter.SaveToJson(node, "main.json", baseFolder, baseFolder);
            }

            /// <summary>
            /// Parses JSON into a sequence typed by the path's schema type. When the path is null
            /// or unresolved, the type is null and the JSON is parsed without one.
            /// </summary>
            public static IDataSourceSequence ListFromJSON(object application, string json, CPathExpression path)
            {  
                QueryExpressions qe = (QueryExpressions)application;
                Schema.ComplexType findType = GetPathType(path, qe);
                                
                json = Utility.RemoveDoubleQuotes(json);

                return (IDataSourceSequence)XmlSequence.FromJSONSequence(json, findType);               
            }



            /// <summary>
            /// Serialises one record by wrapping it in a single-item sequence that shares its
            /// schema and element name, so the output takes the sequence serializer's form.
            /// </summary>
            public static string RecordToJSON(
                object application,
                IDataSourceNode node)
            {
                // A null node returns an empty string before the wrapper sequence is built.
                if (node == null)
                {
                    return "";
                }

                Dictionary<string, string> options = new Dictionary<string, string>();
                XmlSequence seq = new XmlSequence();
                seq.Schema = node.Schema;
                seq.SchemaElementName = node.SchemaElementName;
                seq.Add(node);

                if (node != null)
                {
                    return XmlSequence.ToJSON(seq, options);
                }

                return "";
            }

            /// <summary>
            /// Parses JSON into a single record. A parsed sequence is reduced to one item, an empty
            /// one gives null, and the result is typed to the path's schema type when one resolves.
            /// </summary>
            public static IDataSourceNode RecordFromJSON(object application, string json, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;

                json = Utility.RemoveDoubleQuotes(json);                

              
                Schema.ComplexType findType = GetPathType(path, qe);

                IDataSource ret = XmlSequence.FromJSON(json, findType) as IDataSource;
                //this is just so if the sequence consists of 1 result, it will work.
                
                if (ret is IDataSourceSequence)
                {
                    // An empty parsed sequence returns null and not an empty record.
                    if (((XmlSequence)ret).Count == 0)
                    {
                        return null;
                    }
                    
                    // Only the item at ItemAt(1) is kept; any further items in the sequence are
                    // dropped.
                    ret = ((XmlSequence)ret).ItemAt(1) as IDataSource;
                }

                // The schema is applied after parsing, and the cast assumes the parsed result is
                // an XmlInfoSet.
                if (findType != null)
                {
                    ((XmlInfoSet)ret).ApplySchema(findType, false);
                }


                // Change tracking starts after loading and typing, so only later edits are
                // recorded.
                if (ret is IChanges)
                {
                    ((IChanges)ret).SetTrackChangesDeep(true);
                }


                return ret as IDataSourceNode;

            }


            

            /// <summary>
            /// Resolves the schema type that a path names in the default database's query-result
            /// schema, giving null for a null path or one that matches no type.
            /// </summary>
            private static Schema.ComplexType GetPathType(CPathExpression path, QueryExpressions qe)
            {
                Workspace ws = (Workspace)qe.Host;
                IQuerySourceSession sess = (IQuerySourceSession)ws.Resolve(ws.ProjConfig.DefaultDatabase);
                Schema actives;
                string elementName;
                sess.GetQueryResultSchema(out actives, out elementName);
                Schema.ComplexType findType = (path == null) ? null : path.GetCType(actives);
                return findType;
            }


            /// <summary>
            /// Sets the counter seed for the record type that the path names in the default
            /// database. The double is cast to int, so 12.9 seeds 12.
            /// </summary>
            public static void SetCounterSeed(
                object application,
                CPathExpression path,
                double num
                )
            {
                QueryExpressions qe = (QueryExpressions)application;
                IQuerySourceSession sess=(qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession);

                Schema actives;
                string elementName;
                sess.GetQueryResultSchema(out actives, out elementName);
                Schema.ComplexType findType = path.GetCType(actives);
                // This method has no untyped fallback; an unknown path type throws with the path
                // in the message.
                if (findType == null)
                {
                    throw new ApplicationException("The type for path " + path.ToString() + " could not be found");
                    
                }
                // A new session is started just for this call, and the counter is keyed by the
                // type's name.
                sess.StartSession().SetCounterSeed(findType.Name, (int)num);
            }

            /// <summary>
            /// Empties the "selection" list in place and keeps the variable itself, so any other
            /// holder of the same list also sees it empty.
            /// </summary>
            public static void ClearSelection(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                if (qe.CurrentProgramState.Vars.ContainsKey("selection"))
                {
                    // The stored value must be a List<string>; any other type makes this cast
                    // throw.
                    List<string> tmp = (List<string>)qe.CurrentProgramState.Vars["selection"];

                    if (tmp != null)
                    {
                        tmp.Clear();
                    }

                }
            }

            /// <summary>
            /// Fetches only the file field selected by num from the record at path, with its bytes
            /// downloaded. It returns null when no field name is found, when the query gives no
            /// record, or when the field holds no FileData.
            /// </summary>
            public static FileData GetFileFieldData(object application, double num, IDataSourceNode node, CPathExpression path)
            {
                string fileFldName = GetFileFieldName(application, num, node);

                if (fileFldName == null)
                    return null;

                QueryExpressions qe = (QueryExpressions)application;

                FieldReference[] fldRef = new FieldReference[] {
                    new FieldReference(fileFldName)
                };

                // Without this blob action the file field would not carry its bytes when the query
                // runs.
                fldRef[0].DownloadBLOBData = FieldReference.BlobAction.DownloadWhenExecuted;

                QuerySource.QueryRequestDetails details = new QuerySource.QueryRequestDetails() { DownloadFileData = true, Fields = fldRef };

                // The query runs against the default database in a new session, with the path as
                // the search path and the single-field request built above.
                IDataSourceNode ret = qe.Host.RunSnapshotQuery(((IQuerySourceSession)qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase)).StartSession(), path, details) as IDataSourceNode;

                if (ret != null)
                    return ret.GetChildData(fileFldName) as FileData;
                else
                    return null;



            }

            //This is to show strings as html

            public static string WikiFormat(object application, string wiki)
            {
                // Formats with no path substitution and no header conversion.
                return WikiFormatEx(application, wiki, null, false);
            }

            /// <summary>
            /// Turns wiki text into HTML. It converts line breaks, fills the path tokens when a
            /// path is given, and when asked turns =, == and === markers into headings. A null
            /// input gives an empty string.
            /// </summary>
            public static string WikiFormatEx(object application, string wiki, CPathExpression path, bool processHeaders)
            {
                if (wiki == null)
                {
                    return "";
                }

                //we need to replace the intended line breaks since the wikiformatter transforms them.

                wiki = wiki.Replace("\r\n\r\n", "<p>");
                // Double breaks must become <p> before single breaks are replaced; in the other
                // order "\r\n\r\n" would become two <br> and no paragraph would remain.
                wiki = wiki.Replace("\r\n", "<br>");

                //replace remaining line breaks 

                wiki = wiki.Replace("\r\n", "<br>");


                if (path != null)
                {
                    // The path's view link is parsed into request parameters so its Focus and View
                    // parts can be reused in the tokens.
                    WebViewServer.WebViewServer.DbfRequestParams p = new WebViewServer.WebViewServer.DbfRequestParams(ViewLink(application, path));
                    string pathForm = p[WebViewServer.WebViewServer.DbfRequestParams.Field.Focus].ToString();
                    // One trailing slash is removed from the focus text before it replaces %PATH%.
                    if (pathForm.EndsWith("/"))
                        pathForm = pathForm.Substring(0, pathForm.Length - 1);
                    wiki = wiki.Replace("%PATH%", pathForm);
                    wiki = wiki.Replace("%XPATH%", path.ToString());
                    // %IMAGE% opens an img tag whose src names an attachment under the path, with
                    // "/" and "=" escaped as %2F and %3D. Text between %IMAGE% and %ENDIMAGE%
                    // becomes the attachment name, so "%IMAGE%logo.png%ENDIMAGE%" requests the
                    // file field of the attachment named logo.png.
                    wiki = wiki.Replace("%IMAGE%", "<img border=0 src='getfile.aspx?path=" + (path.ToString() + "/Attachments[Name=\"").Replace("/", "%2F").Replace("=", "%3D"));
                    wiki = wiki.Replace("%ENDIMAGE%", "\"]&field=File' />");
                    wiki = wiki.Replace("%VIEW%", p[WebViewServer.WebViewServer.DbfRequestParams.Field.View].ToString());
                    // The longer %VIEW% is replaced first, so the bare %VIEW form only catches
                    // what is left and does not split %VIEW% and leave a stray "%".
                    wiki = wiki.Replace("%VIEW", p[WebViewServer.WebViewServer.DbfRequestParams.Field.View].ToString());
                    // Links that point into a /Files/ folder are redirected to /Attachments/.
                    wiki = wiki.Replace("/Files/", "/Attachments/");
                }

                // The heading level starts at 3 for "===" and drops by one per marker, giving "=="
                // h2 and "=" h1. It drops even when a marker is absent, so the levels stay fixed.
                int hnum = 3;

                if (processHeaders)
                {
                    // Longer markers go first; splitting on "=" first would break "==" and "==="
                    // into single-character markers.
                    foreach (string type in new string[] { "===", "==", "=" })
                    {

                        if (wiki.Contains(type))
                        {
                            StringBuilder sb = new StringBuilder();
                            bool emit = true;
                            // Text pieces alternate between the two branches: the text before each
                            // odd-numbered marker is followed by an opening tag, and the text
                            // before each even-numbered marker by a closing tag.
                            foreach (string s in wiki.Split(new string[] { type }, StringSplitOptions.None))
                            {
                                if (emit)
                                {
                                    sb.Append(s);
                                    sb.Append("<h" + hnum.ToString() + ">");
                                    emit = false;
                                }
                                else
                                {
                                    sb.Append(s);
                                    sb.Append("</h" + hnum.ToString() + ">");
                                    emit = true;
                                }

                            }

							wiki = sb.ToString();

                        }
                        hnum--;
                    }
                }


                return wiki;
            }

			/// <summary>
			/// Gives scripts a null value.
			/// </summary>
			public static object Nothing(object application)
			{
				return null;
			}

			/// <summary>
			/// Gives scripts an empty string where a link is expected.
			/// </summary>
			public static object NoLink(object application)
			{
				return "";
			}


			/// <summary>
			/// Reads the file's bytes as text, taking the encoding from a byte-order mark when one
			/// is present. Any failure, including a null file, is traced and returns null.
			/// </summary>
			public static string GetFileText(object application, FileData file)
	        {
	            QueryExpressions qe=(QueryExpressions)application;
	            try
	            {
					MemoryStream ms = new MemoryStream(file.Bytes);

					using (StreamReader sr = new StreamReader(ms, true))
					{
						return sr.ReadToEnd();
					}
	            }
	            catch (Exception ex)
	            {
	                qe.Host.DebugTrace("GetFileText", ex.ToString());
	                return null;
	            }
	        }

			public static string GetFileName(
				object application, 
				FileData file)
			{
				// These accessors dereference the file directly, so a null FileData throws
				// NullReferenceException.
				return file.FileName;
			}

			public static string GetFileContentType(
				object application,
				FileData file)
			{
				return file.ContentType;
			}

			public static void SetFileName(
				object application,
				FileData file,
				string name)
			{
				// Surrounding double quotes are stripped before the name is stored.
				file.FileName = Utility.RemoveDoubleQuotes(name);
			}

			public static void SetFileContentType(
				object application,
				FileData file,
				string contentType)
			{
                file.ContentType = Utility.RemoveDoubleQuotes(contentType);
			}

            /// <summary>
            /// Reloads the logged-in user's record and stores it on the current sender's user.
            /// Nothing happens when there is no current user.
            /// </summary>
            public static void ResetUserCache(object application)
            {
                if (Utility.ActionSender.User == null)
                    return;

              QueryExpressions qe=(QueryExpressions)application;


              CPathExpression userPath;
              IDataSourceNode userNode;
              
              // This goes through the same lookup as GetUser, so the reload can come from that
              // query's one-minute cache.
              GetLoggedInUser(qe, out userPath, out userNode);

              Utility.ActionSender.User.RecordData = userNode;
              
            }
            
			/// <summary>
			/// Checks whether the current user's comma-separated group names contain the role
			/// exactly. For example, with groups "Admin,Editors", "Editors" matches because
			/// ",Admin,Editors," contains ",Editors,", but "Edit" does not. Any exception,
			/// including the one raised when user support is off, is traced and gives false.
			/// </summary>
			public static bool HasRole(object application, string role)
			{
                try
                {
                    // No user record, or no current sender user, means the role check fails.
                    IDataSourceNode node = GetUser(application);
                    if (node == null)
                    {
                        return false;
                    }
                    role = Utility.RemoveDoubleQuotes(role);

                    if (Utility.ActionSender.User == null)
                        return false;
                    // Commas are added on both ends so the match is whole-entry only; spaces
                    // around entries are not trimmed, so " Editors" would not match "Editors".
                    return ("," + Utility.ActionSender.User.GroupNames + ",").Contains("," + role + ",");
                }
                catch (Exception ex)
                {
                    QueryExpressions qe = (QueryExpressions)application;
                    
                    if (qe != null)
                    {
                        qe.Host.DebugTrace("HasRole", "Error in HasRole: " + ex.ToString());
                    }

                    return false;

                }
                
			}

			/// <summary>
			/// Returns the current user's group names as a sequence of strings. It is empty when
			/// there is no user or no group list, and empty entries from doubled or trailing commas
			/// are skipped, so "A,,B," gives A and B.
			/// </summary>
			public static XmlSequence GetUserRoles(object application)
			{
				XmlSequence ret = new XmlSequence();

				if (Utility.ActionSender.User == null || Utility.ActionSender.User.GroupNames == null)
					return ret;
                
                foreach (string t in Utility.ActionSender.User.GroupNames.Split(new char[] { ',' }))
				{
					if (t != null && t != "")
					{
						ret.Add(t);
					}
				}

				return ret;
			}

			/// <summary>
			/// Returns the logged-in user's record with deep change tracking on and paths set under
			/// the user path, or null when the query finds no record.
			/// </summary>
			public static IDataSourceNode GetUser(object application)
			{
                QueryExpressions qe = (QueryExpressions)application;
                CPathExpression userPath;
                IDataSourceNode userNode;
                GetLoggedInUser(qe, out userPath, out userNode);

				if (userNode == null)
					return null;

				// The record must implement IChanges; otherwise this cast throws.
				IChanges c = (IChanges)userNode;

				c.SetTrackChangesDeep(true);

                XmlSequence.SetPaths(userPath, userNode);
           
				return userNode;
			}


			/// <summary>
			/// Returns one field of the user's record as text. A missing string field gives "", a
			/// missing non-string field gives "0", and no user record gives null.
			/// </summary>
			public static string GetUserExtendedField(
				object application,
				string fieldName)
			{
                QueryExpressions qe = (QueryExpressions)application;
                CPathExpression userPath;
                IDataSourceNode userNode;
                
                GetLoggedInUser(qe, out userPath, out userNode);
             
                if (userNode == null)
                {
                    return null;
                }

                fieldName = Utility.RemoveDoubleQuotes(fieldName);

				object ret = null;
                // FindField must return a field for this name; an unknown field name throws at
                // this lookup.
                if (userNode.Schema.FindElement(userNode.SchemaElementName).FindField(fieldName).PrimitiveDataType == typeof(string))
                {
                    ret = userNode.GetChildData(fieldName);
                }
                else
                {

                    ret = userNode.GetChildData(fieldName);
                    if (ret==null)
                        ret=0;
                }
				if (ret != null)
				{
					return ret.ToString();
				}

				return "";
			}
			
			/// <summary>
			/// Builds a foreign link to the current user's record, keyed by ID. Without a user
			/// record it returns a link labelled "SYSTEM" that points at the user-list path with
			/// its user-name predicate.
			/// </summary>
			public static string UserRef(object application)
			{
                QueryExpressions qe = (QueryExpressions)application;
                CPathExpression userPath;
                IDataSourceNode userNode;
                GetLoggedInUser(qe, out userPath, out userNode);
                

                if (userNode == null)
                {
                    //give the system a link
                    return Schema.MakeForeignLinkField("SYSTEM", userPath.ToString());
                }


                // The user-name predicate is replaced by an ID predicate, so the link keeps
                // pointing at the record if the user name changes.
                userPath.GetLastPathItem().ClearPredicates();
                userPath.AppendPredicate("ID", userNode.GetChildData("ID"));

				return Schema.MakeForeignLinkField(Utility.ActionSender.UserName, userPath.ToString());
			}

			public static string UserName(object application)
			{
                return Utility.ActionSender.UserName;
			}

            /// <summary>
            /// Looks up the user without downloading file data.
            /// </summary>
            private static void GetLoggedInUser(
                QueryExpressions qe,
                out CPathExpression userPath,
                out IDataSourceNode userNode)
            {
                GetLoggedInUser(qe, out userPath, out userNode, false);
            }

            /// <summary>
            /// Audits every account under the directory three levels above the application path,
            /// where each account is a subfolder that contains a "wff" folder.
            /// </summary>
            public static IDataSourceNode HAM_AccountAudit(object application, DateTime startDate, DateTime endDate)
            {
                IQueryEngineHost host = ((QueryExpressions)application).Host;

                string path = host.GetAppPath();
                // Backslashes are trimmed from both ends before the parent steps are added; for
                // example "C:\a\b\c\d\" becomes "C:\a\b\c\d\..\..\..", which is C:\a.
                path = path.Trim('\\') + "\\..\\..\\..";
                return HAM_Audit(application, startDate, endDate, path);
            }

            /// <summary>
            /// Counts transaction-log lines for the folder one level above the application path and
            /// returns only the Submits count. Errors collected along the way are dropped.
            /// </summary>
            public static double HAM_AuditApp(object application, DateTime startDate, DateTime endDate)
            {
                IQueryEngineHost host = ((QueryExpressions)application).Host;

                string path = host.GetAppPath();
                path = path.Trim('\\') + "\\..";
                StringBuilder errors = new StringBuilder();
                XmlInfoSet ret = HAM_AuditApp(startDate, endDate, host, errors, path);
                return (double)ZenriNex.Utility.ChangeType(ret["Submits"], typeof(double));
            }


            /// <summary>
            /// Builds an audit tree with an "Accounts" sequence and an "Errors" text that gathers
            /// every read failure. Each account holds its Path, Name and an "Apps" sequence with
            /// one entry per application folder.
            /// </summary>
            public static XmlInfoSet HAM_Audit(object application, DateTime startDate, DateTime endDate, string path)
            {
                IQueryEngineHost host = ((QueryExpressions)application).Host;
                XmlInfoSet ret = new XmlInfoSet();
                StringBuilder errors = new StringBuilder();

                XmlSequence accts = new XmlSequence();
               
                // Only folders that contain a "wff" subfolder count as accounts; other folders are
                // skipped.
                foreach (string acct in Directory.GetDirectories(path))
                {
                    if (Directory.Exists(Path.Combine(acct, "wff")))
                    {
                        XmlInfoSet iacct = new XmlInfoSet();
                        iacct["Path"] = acct;
                        iacct["Name"] = Path.GetFileName(acct);
                        XmlSequence apps = new XmlSequence();
                        iacct["Apps"] = apps;
                        //just go 2 directories deep.
                        foreach (string app in Directory.GetDirectories(acct + "\\"))
                        {
                            // The "wff" folder, or any folder name ending in WFF in any case, is
                            // not audited as an application.
                            if (!app.ToUpper().EndsWith("WFF"))
                            {
                                XmlInfoSet capp = HAM_AuditApp(startDate, endDate, host, errors, app);
                                apps.Add(capp);
                            }
                        }

                        accts.Add(iacct);
                    }
                }

                ret["Accounts"] = accts;
                ret["Errors"] = errors.ToString();

                return ret;
            }

            /// <summary>
            /// Counts the lines of every *.tlog file in Files\TxnLogs whose last write time lies
            /// strictly between the two dates, and stores the total as Submits. Submits is always
            /// set, and is 0 when the folder is missing.
            /// </summary>
            private static XmlInfoSet HAM_AuditApp(DateTime startDate, DateTime endDate, IQueryEngineHost host, StringBuilder errors, string app)
            {
                XmlInfoSet capp = new XmlInfoSet();
                capp["Name"] = Path.GetFileName(app);
                capp["Path"] = app;
                int submits = 0;

                if (Directory.Exists(app + "\\Files\\TxnLogs"))
                {
                    foreach (string f in Directory.GetFiles(app + "\\Files\\TxnLogs", "*.tlog"))
                    {
                        try
                        {
                            // The outer catch covers failures reading the timestamp and the inner
                            // one covers failures reading the file. Either kind is traced, added
                            // to the shared error text, and the loop goes on with the next file.
                            if (File.GetLastWriteTime(f) > startDate && File.GetLastWriteTime(f) < endDate)
                            {
                                try
                                {
                                    using (StreamReader sr = new StreamReader(f))
                                    {
                                        // Each line counts as one submit, so a partly written file
                                        // counts every line read before it ends.
                                        while (sr.ReadLine() != null)
                                        {
                                            submits++;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    host.DebugTrace("LICENSING", "Error counting lines (1) in " + f + ": " + ex.ToString());
                                    errors.AppendLine("Error counting lines (1) in " + f + ": " + ex.ToString());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            host.DebugTrace("LICENSING", "Error counting lines (2) in " + f + ": " + ex.ToString());
                            errors.AppendLine("Error counting lines (2) in " + f + ": " + ex.ToString());
                        }
                    }

                    try
                    {
                        // ServerStart and Users are read only when the TxnLogs folder exists. A
                        // failed read leaves the key absent and is not reported.
                        DateTime startTime = File.GetLastWriteTime(app + "\\files\\serverstart.log");
                        if (startTime.Year != 1600)
                        {
                            capp["ServerStart"] = startTime;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // The file must hold only an integer; any other content leaves Users
                        // unset.
                        capp["Users"] = int.Parse(File.ReadAllText(app + "\\files\\usercount.log"));
                    }
                    catch
                    {
                    }

                }

                capp["Submits"] = submits;
                return capp;
            }

            /// <summary>
            /// Queries the user list for the record whose user-name field equals the current
            /// sender's name, and returns both the search path and the node. It throws when user
            /// support is not configured.
            /// </summary>
            private static void GetLoggedInUser(
                QueryExpressions qe,
                out CPathExpression userPath,
                out IDataSourceNode userNode,
                bool getFiles)
            {
                Workspace ws = (Workspace)qe.Host;
                if (ws.ProjConfig.UsersDatabase.UserListPath == null)
                    throw new ExpressionRuntimeException("This feature requires that user support is enabled");


                userPath = CPathExpression.Compile(ws.ProjConfig.UsersDatabase.UserListPath);

                // The user name is taken from the current action sender, so the result depends on
                // the current action's sender.
                userPath.AppendPredicate(ws.ProjConfig.UsersDatabase.UserNameField, Utility.ActionSender.UserName);

                IQuerySourceSession sess = ws.Resolve(ws.ProjConfig.DefaultDatabase) as IQuerySourceSession;

                QuerySource.QueryRequestDetails qrd = new ZenriNex.QuerySource.QueryRequestDetails();
                qrd.DownloadFileData = getFiles;
                qrd.Path = userPath;
                // The result may come from a cache up to one minute old, so a change to the user
                // record can take that long to show.
                qrd.UseCache = true; qrd.UseCacheMins = 1;

                if (getFiles)
                {
                    //we have to apply a Key Validation here because this will validate the filenames which have IDs
                    //sent from the xForm against the ids on the files themselves to avoid
                    //an unauthorized user hitting this service from downloading files
                    userPath.EnsurePathHasKeys(ws, sess, false, true);
                }

                // The result is cast with "as", so a query result that is not a single node gives
                // a null userNode and no exception.
                userNode = ws.RunSnapshotQuery(
                        sess.StartSession(),
                        userPath,
                    qrd) as IDataSourceNode;



                XmlSequence.SetPaths(userPath, userNode);
            }

            /// <summary>
            /// Describes the node as text through the workflow helper, starting at depth 0 with no
            /// parent. The list of files collected during the walk is discarded.
            /// </summary>
            public static string DescribeNode(
                object application,
                IDataSourceNode node)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace ws = (Workspace)qe.Host;
                StringBuilder sb = new StringBuilder();

                WorkflowHelper.DescribeNode(null, 0, ws, node, sb, new List<FileData>());

                return sb.ToString();
            }


            /// <summary>
            /// Renders the sequence as an HTML table with a header row of field titles and one row
            /// per record. A null list returns an empty string.
            /// </summary>
            public static string HtmlList(object application, IDataSourceSequence list, bool showTotals)
            {
                QueryExpressions qe = (QueryExpressions)application;
                StringBuilder sb = new StringBuilder();

                sb.Append("<table style='border-collapse: collapse; width: 100%'>");

                if (list == null)
                {
                    return "";
                }


                int i;

				//we are bounding the columns so they don't printout so much, this could
				//be configurable later.
				i = 0;
				sb.Append("<tr style='border-bottom: 1px solid gray'>");

                // The counter counts every sorted field, including record-ID and hidden fields
                // that are skipped. So if the first field is the record ID, at most six columns
                // appear.
                foreach (Schema.ElementField fld in list.Schema.FindElement(list.SchemaElementName).GetSortedFields())
                {
                    i++;

                    if (i <= 7)
                    {

                        if (fld.SpecialField != Schema.ElementField.SpecialFieldOptions.RecordID && fld.IsVisible())
                        {

                            sb.Append("<td>" + fld.GetTitle() + "</td>");

                        }


                    }
                }

				sb.Append("</tr>");

                foreach (IDataSourceNode node in list)
                {

                    sb.Append("<tr>");

                    i = 0;
                    // Each row uses its own node's schema element, so the header and row columns
                    // line up only when all records share the list's element.
                    foreach (Schema.ElementField fld in node.Schema.FindElement(node.SchemaElementName).GetSortedFields())
                    {
                        i++;

                        if (i <= 7)
                        {
                            if (fld.SpecialField != Schema.ElementField.SpecialFieldOptions.RecordID && fld.IsVisible())
                            {

								bool fBoldUN = false;
								string wikiHint = "";

								// Values are formatted the same way as in the web view; the wiki
								// hint and bold flag it returns are not used.
								sb.Append("<td>" + WebViewServer.WebViewServer.ApplyDefaultFormatting(qe.Host, fld, node.GetChildData(fld.Name), ref wikiHint,false,ref fBoldUN) + "</td>");

                            }
                        }
                    }
                    sb.Append("</tr>");
                }



				sb.Append("</table>");
                
                return sb.ToString();
            }

            /// <summary>
            /// Renders the node as HTML through the workflow helper, using the default database
            /// session, and gives a compiled path only when the node has one. Collected files are
            /// discarded.
            /// </summary>
            public static string HtmlNode(object application, IDataSourceNode node)
            {
                QueryExpressions qe = (QueryExpressions)application;
                IQueryEngineHost host = qe.Host;
                string targetDataSource = ((Workspace)host).ProjConfig.DefaultDatabase;
                IQuerySourceSession sess = host.Resolve(targetDataSource) as IQuerySourceSession;

                StringBuilder sb = new StringBuilder();

                WorkflowHelper.DescribeNodeHtml(null, 0, qe.Host, sess,
                    node.Path == null ? null : CPathExpression.Compile(node.Path), 
                    node, sb, new List<FileData>());
                return sb.ToString();

            }

		}

    }
}
