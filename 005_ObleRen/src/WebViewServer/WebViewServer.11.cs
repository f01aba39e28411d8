/*
 * Handles a web API over the workspace's default database: writes (insert, bulk insert, update,
 * delete, tasks), deletes and paged queries, plus a few small helpers. ApiPut, ApiDelete and
 * ApiGet each run the same way: ApiAuthenticate, then CheckApiPerm, then compile the request's
 * path into a CPathExpression, resolve the default database session and its schema, and call
 * EnsurePathHasKeys before running the action. ApiAuthenticate stores the verified user on the
 * WebPageInstance and on the static Radeo ActionSender, so later database actions in the request
 * run as that user. ApiPut reports its result as plain text, while ApiGet returns XML, JSON or
 * JSONP and sets the content type through its ref dataType argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Collections;
using System.IO;

using AppSharp.XAML;
using AppSharp.TextProcessing;
using Radeo.Utilities;
using ObleRen;

using ZenriNex;
using UpdateDetails = ZenriNex.UpdateDetails;

namespace WebViewServer
{
    public partial class WebViewServer : System.Windows.Forms.UserControl,
                                 ZenriNex.ICeliumClient, ZenriNex.IWebServerHost,
                                 ZenriNex.IHasDependentModules,
                                 ZenriNex.ISupportsUserSettings,
                                 ZenriNex.IHasPathInterest, IXAMLItem,
                                 ZenriNex.ISupportsInitDone,
                                 ZenriNex.ICeliumCloseNotification
    {
        #region common
        /// <summary>
        /// Inline ViewData wins over ViewFile. It is base64 text decoded with GetEncoding().
        /// Otherwise the file is read relative to the application path.
        /// </summary>
        private string GetViewData(Schema.ComplexType.CustomViewData cvd)
        {
            //figure out where view data is coming from
            if ( cvd.ViewData != null )
                return GetEncoding().GetString(Convert.FromBase64String(cvd.ViewData));

            // Path.Combine returns ViewFile unchanged when it is an absolute path, so a rooted
            // ViewFile bypasses the application folder.
            return File.ReadAllText(System.IO.Path.Combine(host.GetAppPath(),cvd.ViewFile));
        }
        /// <summary>
        /// Reverses the string one character at a time, for example "abc" gives "cba", and an empty
        /// input gives "". Each pass allocates a new string, so cost grows with the square of the
        /// length.
        /// </summary>
        private string SR(string p) //string flip
        {
            string r="";
            for ( int a=p.Length-1; a >= 0; a-- )
                r+=p[a].ToString();
            return r;
        }
        bool IPCompare(string ipAddr1, string ipAddr2)
        {
            return ipAddr2.StartsWith(ipAddr1);
        }//bool IPCompare
        #endregion

        /// <summary>
        /// Runs one write action named by ActionID against the record path inside
        /// ZenriNex.Utility.TryTransaction. It returns "OK", "OK|" followed by instance messages,
        /// or an exception message. It does not throw for failed actions.
        /// </summary>
        private string ApiPut(WebPageInstance ins, DbfRequestParams parameters, string originalURL)
        {
            // These locals are assigned inside the transaction delegate and read afterwards by the
            // workflow catch, so each branch records the node, path and new-or-existing state
            // before it executes.
            ActionReturn ret=null;
            IDataSourceNode nodeUsed = null;
            CPathExpression pathUsed=null;
            bool isnew=false;
            bool lax=false;

            try
            {
                // verifyOnly is false, so an instance that is already authenticated skips the
                // credential check entirely.
                ApiAuthenticate(ins,parameters,false,originalURL,true);    
                CheckApiPerm(ins, parameters);
                ZenriNex.Utility.TryTransaction(delegate()
                {
                    // Reconly turns on lax mode. An unresolvable path then yields an empty
                    // ActionReturn instead of an error. Insert and bulkinsert skip key checks and
                    // foreign link resolution, and they run with FireEvents switched off.
                    if ( parameters.IsSet(DbfRequestParams.Field.Reconly) )
                        lax=true;
                    if ( parameters[DbfRequestParams.Field.ActionID] != null )
                    {
                        string action=parameters[DbfRequestParams.Field.ActionID].ToString();
                        string path=parameters.GetField(DbfRequestParams.Field.Path);
                        if ( path == "" )
                            throw new ApplicationException("The path must be specified");
                        CPathExpression pathEx     = CPathExpression.Compile(path);
                        // The last step of the path must carry an ID predicate. Otherwise the
                        // request is rejected before any schema or database work.
                        if ( pathEx.GetLastPathItem().GetIDPredicate() == null )
                            throw new ApplicationException("Path must point to a record");
                        // The schema of the default database maps the compiled path to its complex
                        // type. Every branch below uses that type to shape or name the data.
                        IQuerySourceSession session=host.Resolve(((Workspace)host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
                        Schema schema;
                        string name;
                        session.GetQueryResultSchema(out schema, out name);
                        Schema.ComplexType cType = pathEx.GetCType(schema);
                        if ( cType == null )
                        {
                            if ( !lax )
                                throw new ApplicationException("The path is invalid");
                            return new ActionReturn();
                        }
                        // The "json" field is base64 text of UTF-8 JSON. Without that field, the
                        // request falls through to the XmlData branch.
                        if ( parameters.GetField("json") != null )
                        {
                            string jsonStr=Encoding.UTF8.GetString(Convert.FromBase64String(parameters.GetField("json")));
                            if ( action == "insert" )
                            {
                                // Insert passes true as the third argument of EnsurePathHasKeys,
                                // while update, task and delete pass false.
                                if ( !lax )
                                    pathEx.EnsurePathHasKeys(host,session,true,true);
                                //insert requires the last path component is an ID
                                IDataSourceNode node     = XmlSequence.FromJSON(jsonStr, cType) as IDataSourceNode;
                                // Clearing the name and applying cType makes a parsed XmlInfoSet
                                // take the shape of the target type before links are resolved and
                                // the node is written.
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                if ( !lax )
                                    XmlInfoSet.ResolveForeignLinks(host, session, node);
                                pathUsed=pathEx;
                                nodeUsed=node;
                                isnew=true;
                                UpdateDetails details=new UpdateDetails();
                                if ( lax )
                                    details.FireEvents=false;
                                // In lax mode the details object carries FireEvents=false into the
                                // insert. Otherwise it goes in with its defaults.
                                ret = session.StartSession().InsertAction.ExecuteInsert(pathEx.ToString(), node, new string[0], false, details);
                            }
                            else
                            if ( action == "bulkinsert" )
                            {
                                if ( !lax )
                                    pathEx.EnsurePathHasKeys(host,session,true,true);
                                // In lax mode the parsed nodes are inserted exactly as read,
                                // without schema application or foreign link resolution.
                                IDataSourceSequence seq=XmlSequence.FromJSONSequence(jsonStr, cType) as IDataSourceSequence;
                                if ( !lax )
                                {
                                    foreach ( IDataSourceNode node in seq )
                                    {
                                        if ( node is XmlInfoSet )
                                        {
                                            ((XmlInfoSet)node).Name=null;
                                            ((XmlInfoSet)node).ApplySchema(cType);
                                        }
                                        XmlInfoSet.ResolveForeignLinks(host, session, node);
                                    }
                                }
                                pathUsed=pathEx;
                                isnew=true;
                                UpdateDetails details=new UpdateDetails();
                                if ( lax )
                                    details.FireEvents=false;
                                // Each node is inserted through its own StartSession call, and ret
                                // keeps only the last result. An empty sequence leaves ret null.
                                // nodeUsed is not set here, so a workflow exception sees no node.
                                foreach ( IDataSourceNode node in seq)
                                    ret = session.StartSession().InsertAction.ExecuteInsert(pathEx.ToString(), node, new string[0], false, details);
                            }
                            else
                            if ( action == "update" ) //update requires that the last path component is an ID
                            {
                                pathEx.EnsurePathHasKeys(host,session,false,true);
                                IDataSourceNode node     = XmlSequence.FromJSON(jsonStr, cType) as IDataSourceNode;
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                XmlInfoSet.ResolveForeignLinks(host, session, node);
                                pathUsed = pathEx;
                                nodeUsed = node;
                                isnew = false;
                                // Update passes null details, so no FireEvents override applies.
                                // isnew stays false for the workflow helper.
                                ret   = session.StartSession().UpdateAction.ExecuteUpdate(pathEx.ToString(), node, new string[0], false, null);
                            }
                            else
                            if ( action == "task" )
                            {
                                pathEx.EnsurePathHasKeys(host,session,false,true);
                                IDataSourceNode node     = XmlSequence.FromJSON(jsonStr, cType) as IDataSourceNode;
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                XmlInfoSet.ResolveForeignLinks(host, session, node);
                                string taskID=parameters.GetField("taskID");
                                // The taskID field names the task to run. At the root path "/",
                                // both path arguments become null and the root flag becomes true.
                                // For any other path, the compiled path text goes in twice and the
                                // flag is false.
                                ret = host.RunDbfTransaction(taskID, node, new string[0], pathEx.ToString()=="/"?null:pathEx.ToString(), "", pathEx.ToString()=="/"?null:pathEx.ToString(), pathEx.ToString()=="/", new Hashtable(), false );
                            }
                            else
                            if ( action == "delete" )
                            {
                                // Keys are ensured against a session resolved again through
                                // GetDefaultDatabase(). The delete itself is addressed by the type
                                // name from the schema plus the path text.
                                pathEx.EnsurePathHasKeys(host, host.Resolve(GetDefaultDatabase()) as IQuerySourceSession, false, true);
                                pathUsed=pathEx;
                                ret = session.StartSession().DeleteAction.ExecuteDelete(cType.Name, pathEx.ToString(), new string[0], false, null );
                            }
                            else
                            {
                                //Other actions handled as tasks
                                pathEx.EnsurePathHasKeys(host,session,false,true);
                                // Any other action name becomes the task ID itself. The JSON is
                                // parsed with no type, so no schema is applied and no links are
                                // resolved.
                                IDataSourceNode node     = XmlSequence.FromJSON(jsonStr, null) as IDataSourceNode;
                                string taskPath=pathEx.ToString()=="/"?null:pathEx.ToString();
                                ret = host.RunDbfTransaction(action, node, new string[0], taskPath,"", taskPath, taskPath==null );
                            }
                        }
                        else //not JSON so it has to be XML
                        {
                            // XmlData is read as raw XML text, not base64. This branch has no lax
                            // handling: keys and foreign links are always processed.
                            string dataStr = parameters.GetField("XmlData");
                            if ( action == "insert" )
                            {
                                pathEx.EnsurePathHasKeys(host,session,true,true);
                                IDataSourceNode node     = XmlFile.LoadText(dataStr) as IDataSourceNode;
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                XmlInfoSet.ResolveForeignLinks(host, session, node);

                                pathUsed=pathEx;
                                isnew=true;
                                nodeUsed=node;
                                ret = session.StartSession().InsertAction.ExecuteInsert(pathEx.ToString(), node, new string[0], false, null);
                            }
                            // These are separate if statements, but the string comparisons let at
                            // most one match. An unknown action here does nothing and returns a
                            // null ret from the delegate.
                            if ( action == "task" )
                            {
                                pathEx.EnsurePathHasKeys(host,session,false,true);
                                IDataSourceNode node     = XmlFile.LoadText(dataStr) as IDataSourceNode;
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                XmlInfoSet.ResolveForeignLinks(host,session,node);
                                string taskID=parameters.GetField("taskID");
                                ret = host.RunDbfTransaction(taskID, node, new string[0], pathEx.ToString()=="/"?null:pathEx.ToString(),"", pathEx.ToString()=="/"?null:pathEx.ToString(), pathEx.ToString()=="/", new Hashtable(), false );
                            }
                            if ( action == "update" )
                            {
                                pathEx.EnsurePathHasKeys(host,session,false,true);
                                IDataSourceNode node     = XmlFile.LoadText(dataStr) as IDataSourceNode;
                                if ( node is XmlInfoSet )
                                {
                                    ((XmlInfoSet)node).Name=null;
                                    ((XmlInfoSet)node).ApplySchema(cType);
                                }
                                XmlInfoSet.ResolveForeignLinks(host,session,node);
                                pathUsed=pathEx;
                                nodeUsed=node;
                                ret = session.StartSession().UpdateAction.ExecuteUpdate(pathEx.ToString(), node, new string[0], false, null);
                            }
                            if ( action == "delete" )
                            {
                                pathEx.EnsurePathHasKeys(host, host.Resolve(GetDefaultDatabase()) as IQuerySourceSession, false, true);
                                ret = session.StartSession().DeleteAction.ExecuteDelete(cType.Name, pathEx.ToString(), new string[0], false, null);
                                // pathUsed is set only after the delete call, so it stays null if
                                // ExecuteDelete throws.
                                pathUsed=pathEx;
                            }
                        }
                    }
                    else
                        throw new ApplicationException("An ActionID must be supplied of insert, update or delete");
                    // The delegate's return value goes back to TryTransaction; ApiPut itself only
                    // uses ret in the workflow catch.
                    return ret;
                });
            } 
            catch(CeliumRequiresAssociateVerification e)
            {
                // Verification-required exceptions become a failed ActionReturn with a Workflow
                // warning. WorkflowHelper then decides from isnew, nodeUsed and pathUsed where the
                // user should be sent.
                ret = new ActionReturn();
                ret.AddWarning("Workflow","Workflow",e);
                ret.Successful=false;
                string returnTo = WorkflowHelper.CheckExceptionForUpdateOrNew(host,ret, isnew, nodeUsed, pathUsed.ToString(),null);
                if ( returnTo != null )
                {
                    // When a return target exists, it is reported through host.ReportError.
                    // Execution then continues to the normal "OK" reply below.
                    host.ReportError(this,"Workflow","Requires Verification",(string)returnTo,false,null);
                }
            }
            catch ( Exception e )
            {
                // Any other failure is traced and its message becomes the whole response, so
                // callers tell success from failure by the "OK" prefix.
                host.DebugTrace("ApiPut", e.ToString());
                return e.Message;
            }
            // Messages are joined with a trailing space each. For example, ["saved", "queued"]
            // becomes "OK|saved queued ".
            string msgs="";
            if ( ins.Messages != null )
            {
                foreach(string m in ins.Messages)
                    msgs+=m+" ";
            }
            if ( msgs != "" )
                return "OK|"+msgs;
            return "OK";
        }

        /// <summary>
        /// Verifies the request's Username and Password against the user store and, unless
        /// verifyOnly, records the user on the instance. Failure is signalled only by
        /// ApplicationException.
        /// </summary>
        private void ApiAuthenticate(WebPageInstance ins, DbfRequestParams parameters, bool verifyOnly, string originalURL, bool allowExternal)
        {
            // A cached authentication is reused only when not merely verifying. verifyOnly forces
            // the check on every call.
            if ( !verifyOnly && ins.Authenticated )
                return;
            // When the users database is disabled, no credentials are required and the instance is
            // left unchanged.
            if ( !((Workspace)host).ProjConfig.UsersDatabase.Enabled )
                return;
            string user=parameters.GetField(DbfRequestParams.Field.Username);
            if ( user == null )
                throw new ApplicationException("Username must be supplied");
            string pass=parameters.GetField(DbfRequestParams.Field.Password);
            if ( pass == null )
                throw new ApplicationException("Password must be supplied");
            var encpassBytes=(byte[]) null;
            // Without enc=1 the password is first tried as base64 and turned into text with
            // Encoding.Default. If it is not valid base64, the exception is swallowed and the text
            // is used as received.
            if ( parameters.GetField("enc") != "1" )
            {
                try
                {
                    encpassBytes=Convert.FromBase64String(pass);
                    pass=Encoding.Default.GetString(encpassBytes);
                }
                catch (Exception)
                {
                }
            }
            // With enc=1, ts is milliseconds since 1970-01-01 and must lie within one day either
            // side of local DateTime.Now. For example, ts 86400000 is 1970-01-02, which is
            // rejected. A missing or non-numeric ts makes Int64.Parse throw.
            if ( parameters.GetField("enc") == "1" )
            {
                string tso=parameters.GetField("ts");
                long ts=Int64.Parse(tso);
                DateTime basedt=new DateTime(1970,1,1);
                basedt=basedt.AddMilliseconds(ts);
                if ( DateTime.Now-basedt > TimeSpan.FromDays(1) )
                    throw new ApplicationException("The timestamp is invalid");
                if ( basedt-DateTime.Now > TimeSpan.FromDays(1) )
                    throw new ApplicationException("The timestamp is invalid");
                // The key joins the raw timestamp text with the upper-cased username. For example,
                // ts "1000" and user "bob" give "1000BOB". The URI-safe encoding is undone before
                // EncDec.DecryptSimple runs.
                string key=tso+user.ToUpper();
                pass=TextMerger.FromURISafe(pass);
                pass=EncDec.DecryptSimple(pass,key);
            }
            bool authed=false;
            Radeo.Utilities.UserManager.User credentials=null;
            // The instance is cleared before the check, so a failed attempt leaves it
            // unauthenticated rather than keeping an earlier user.
            if ( !verifyOnly )
            {
                ins.User=null;
                ins.Authenticated=false;
            }
            // This text is only the initial value. AuthenticateUser overwrites error through its
            // out parameter, and that value is what gets thrown.
            string error="ACCESS DENIED: User/Password not recognized";
            AuthenticateUser(ins,pass,user,out credentials,out authed,out error,originalURL,allowExternal,true);
            if ( !authed )
                throw new ApplicationException(error);
            // On success the user is stored both on the instance and on the static ActionSender.
            // The static is shared, so it holds whichever request authenticated last.
            if ( !verifyOnly )
            {
                ins.UserName=user;
                ins.Password=pass;
                ins.User=credentials;
                ins.Authenticated=true;
                Radeo.Utilities.Utility.ActionSender.UserName=ins.UserName;
                Radeo.Utilities.Utility.ActionSender.User=ins.User;
            }
        }//ApiAuthenticate

        /// <summary>
        /// Deletes the single record addressed by the Path field. dataType is left untouched, and
        /// any exception reaches the caller unchanged through the rethrow.
        /// </summary>
        private void ApiDelete(WebPageInstance ins, DbfRequestParams parameters, ref string dataType, string originalURL)
        {
            ApiAuthenticate(ins,parameters,false,originalURL,true);
            CheckApiPerm(ins,parameters);
            string path=parameters[DbfRequestParams.Field.Path].ToString();
            IQuerySourceSession session=(IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            Schema sch;
            string name;
            session.GetQueryResultSchema(out sch, out name);
            try
            {
                CPathExpression cp=CPathExpression.Compile(path);
                // Any predicate on the last step is accepted here, unlike ApiPut, which requires
                // an ID predicate specifically.
                if ( !cp.GetLastPathItem().HasPredicate() )
                    throw new ApplicationException("The path to the item must contain a predicate. It must point to a single record.");
                cp.EnsurePathHasKeys(host,session,false,true);
                // The record type name comes from resolving the path against the default database
                // schema. A path that resolves to no type fails at .Name.
                session.StartSession().DeleteAction.ExecuteDelete(cp.GetCType(sch).Name,cp.ToString(),new string[0],false,null);
            }
            catch (Exception)
            {
                throw;
            }

        }//ApiDelete

        /// <summary>
        /// Runs a snapshot query for the Path field with optional date range, field list, links,
        /// sorting, paging and tag renaming. It returns the result as XML, JSON or JSONP.
        /// </summary>
        private string ApiGet(WebPageInstance ins, DbfRequestParams parameters, ref string dataType, string originalURL)
        {
            ApiAuthenticate(ins,parameters,false,originalURL,true);
            CheckApiPerm(ins,parameters);
            string from=null;
            string to=null;
            if ( parameters.GetField("from") != null )
                from=parameters.GetField("from");
            if ( parameters.GetField("to") != null )
                to=parameters.GetField("to");
            string path=parameters[DbfRequestParams.Field.Path].ToString();
            // Substitution happens only when both from and to are present. Each "_from" and "_to"
            // in the path text is replaced by the parsed date in quotes, formatted with the
            // current culture's DateTime.ToString().
            if ( from != null && to != null )
            {
                DateTime dfrom=DateTime.Parse(from);
                DateTime dto=DateTime.Parse(to);
                path=path.Replace("_from","\""+dfrom.ToString()+"\"");
                path=path.Replace("_to","\""+dto.ToString()+"\"");
            }
            CPathExpression expr=CPathExpression.Compile(path);
            string mapping=parameters.GetField("mapping");
            Dictionary<string,string> map=new Dictionary<string, string>();
            if ( mapping != null )
            {
                // The mapping field is pairs of old and new names. "a,b,c" is rejected as odd, and
                // a repeated old name makes Dictionary.Add throw.
                string[] maps=mapping.Split(new char[]{','});
                if ( maps.Length%2 != 0 )
                    throw new ApplicationException("mapping parameter must be oldfield,newfield,oldfield,newfield etc.");
                for ( int ee=0; ee < maps.Length; ee+=2 )
                {
                    map.Add(maps[ee],maps[ee+1]);
                }
            }
            IQuerySourceSession session=(IQuerySourceSession)host.Resolve(GetDefaultDatabase());
            Schema sch;
            string name;
            session.GetQueryResultSchema(out sch, out name);
            // The third argument is true when the last step has no ID predicate, that is, when the
            // path addresses a collection rather than one record.
            expr.EnsurePathHasKeys(host,session,expr.GetLastPathItem().GetIDPredicate()==null,false);
            ZenriNex.QuerySource.QueryRequestDetails qreq=new ZenriNex.QuerySource.QueryRequestDetails();
            // The type is resolved against the schema of the first view's connection, not the sch
            // just read from the session.
            Schema.ComplexType spec=expr.GetCType(ins.Views[0].View.Connection.CType.OwnerSchema);
            if ( spec == null )
                throw new ApplicationException("The specified path cannot be resolved");
            // Page size comes from the type's TypicalPageSize, falls back to the PageSize member
            // when that is 0, and is overridden by the pagesize field.
            int pgsize=spec.TypicalPageSize==0?PageSize:spec.TypicalPageSize;
            if ( parameters.GetField("pagesize") != null )
                pgsize=int.Parse(parameters.GetField("pagesize"));
            qreq.RowsToReturn=pgsize;
            if ( parameters.GetField("await") != null )
                qreq.Await=double.Parse(parameters.GetField("await").ToString());
            if ( parameters[DbfRequestParams.Field.Page] != null )
            {
                // Pages are 1-based. Page 3 with size 20 starts at row (3-1)*20 = 40.
                qreq.StartingAtRow=(int.Parse(parameters[DbfRequestParams.Field.Page].ToString())-1)*pgsize;
                qreq.RowsToReturn=pgsize;
            }
            if ( parameters.GetField("fields") != null )
            {
                string[] fields=parameters.GetField("fields").Split(new char[]{','});
                List<FieldReference> fl=new List<FieldReference>();
                foreach ( string f in fields )
                {
                    // Every listed field must exist on the type. Non-primitive fields are
                    // requested in compact aggregate form.
                    FieldReference fr=new FieldReference(f);
                    var fld=spec.FindField(f);
                    if ( fld == null ) throw new ApplicationException("The field '"+f+"' could not be found in this type");
                    if( !fld.IsTypePrimitive )
                        fr.AggregateType=AggregateType.Compact;
                    fl.Add(fr);
                }
                qreq.Fields=fl.ToArray();
            }
            //should we show children?
            List<string> internalLinks=new List<string>();
            // links=true replaces any fields list with every field of the type. Non-primitive
            // fields are remembered so link URLs can be added to each row below.
            if ( parameters.GetField("links") != null && parameters.GetField("links") == "true" )
            {
                List<FieldReference> fl=new List<FieldReference>();
                foreach ( Schema.ElementField fields in spec.Fields.Values )
                {
                    FieldReference fr=new FieldReference(fields.Name);
                    if ( fields.IsTypePrimitive )
                        fl.Add(fr);
                    else
                    {
                        fr.AggregateType=AggregateType.Compact;
                        internalLinks.Add(fields.Name);
                        fl.Add(fr);
                    }
                }
                qreq.Fields=fl.ToArray();
            }
            if ( parameters.GetField("sort") != null )
            {
                string[] sorts=parameters.GetField("sort").Split(new char[]{','});
                foreach ( string s in sorts )
                {
                    // A leading "-" means descending. For example, "-name,age" sorts name
                    // descending and then age ascending.
                    string field=s;bool asc=true;
                    if ( s.StartsWith("-") )
                    {
                        asc=false;
                        field=s.Substring(1);
                    }
                    qreq.AddSort(asc,field);
                }
            }
            IDataSource dataSource=host.RunSnapshotQuery(session.StartSession(), expr, qreq);
            IDataSourceSequence dss=dataSource as IDataSourceSequence;
            //if this is just a node we still need to return a sequence element with one childNode
            if ( dataSource is IDataSourceNode )
            {
                var seq=new XmlSequence();
                seq.Schema=((IProvidesSchema)dataSource).Schema;
                seq.SchemaElementName=((IProvidesSchema)dataSource).SchemaElementName;
                seq.Add(dataSource as IDataSourceNode);
                dss=seq;
            }
            //fix up any internal paths
            if ( internalLinks.Count > 0 )
            {
                // The link URL template keeps the other request parameters but drops fields and
                // sort, and uses a placeholder for path. That way, each link returns the linked
                // record with default fields.
                parameters.Lookup.Remove("fields");
                parameters.Lookup.Remove("sort");
                parameters.Lookup["path"]="!PATH!";
                string url=parameters.ToUrl("apiget.aspx");
                foreach ( IDataSourceNode dsn in dss )
                {
                    var cp=expr.Clone();
                    // Each row's own path is the query path plus its ID predicate. Each link field
                    // with a positive integer key gets a sibling "<field>_Link" holding the URL
                    // for that row's path followed by "/field".
                    cp.AppendPredicate("ID",dsn.GetChildData("ID"));
                    foreach ( var link in internalLinks )
                    {
                        var chdata=dsn.GetChildData(link);
                        if ( chdata != null )
                        {
                            int tgtkey=(int)ZenriNex.Utility.ChangeType(chdata,typeof(int));
                            if ( tgtkey >0 )
                                dsn.InternalSet(link+"_Link", url.Replace("!PATH!",TextMerger.URISafe(cp.ToString()+"/"+link)));
                        }
                    }
                }
            }
            string format=parameters.GetField("format");
            // A missing format defaults to XML. Any value other than xml or json ends in the
            // exception below.
            if ( format == null )
                format="xml";
            string ret="";
            if ( format == "xml" )
            {
                dataType="text/xml*";
                // A null sequence yields an empty body. Otherwise the data sits in a Response
                // element preceded by a line break.
                string rs=((dss==null)?ret:(ret+"\r\n<Response>"+dss.ToString()+"</Response>"));
                foreach ( KeyValuePair<string,string> kvp in map )
                {
                   // Renaming is plain text replacement of opening and closing tags. Tags that
                   // carry attributes are not matched.
                   rs=rs.Replace("<"+kvp.Key+">","<"+kvp.Value+">");
                   rs=rs.Replace("</"+kvp.Key+">","</"+kvp.Value+">");
                }
                return rs;
            }
            else
            if ( format == "json" )
            {
                // The JSON is wrapped as "{ response: ... }" with an unquoted key, and the mapping
                // is passed to ToJSON for renaming.
                string resp="{ response: "+
                            XmlSequence.ToJSON(dss,map)+
                            " }";
                if ( parameters.GetField("callback") != null )
                {
                    string callback=parameters.GetField("callback").ToString();
                    // With a callback, the reply becomes JSONP: the sanitized callback name wraps
                    // the response, and the type becomes text/javascript*.
                    callback=DbfRequestParams.SanitizeForJS(callback);
                    dataType="text/javascript*";
                    return callback+"("+resp+");";
                }
                else
                {
                    dataType="application/json";
                    return resp;
                }
            }
            else
              throw new ApplicationException("Unrecognized format");
        }//ApiGet
    }//class WebViewServer
}//namespace WebViewServer
