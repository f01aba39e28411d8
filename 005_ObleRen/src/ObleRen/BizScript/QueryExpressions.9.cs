/*
 * Static script functions, each taking the calling QueryExpressions instance as an untyped
 * application argument and reaching the workspace through its Host. They cover loading and saving
 * files relative to the application path, with extra name checks when the account manager reports
 * a hosted environment. They also import spreadsheets (CSV is rewritten as tab-separated text, and
 * JSON or XML is loaded as a data source), export sequences as tab-separated rows, and import XML
 * either as a transaction stream or as one deep insert. The remaining functions edit paths,
 * recalculate a field across a list, and convert strings to and from byte lists. Most functions
 * that need type information take the default database's query result schema from Resolve and
 * GetQueryResultSchema, and string arguments from scripts have their double quotes removed before
 * use.
 */
namespace ObleRen.BizScript
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Xml.Schema;
    using DbfSupport;
    using GenParser;
    using GenParser.ExpressionEngine;
    using static GenParser.Parser;
    using Radeo.Utilities;
    using ZenriNex;
    using static ZenriNex.Schema;
    using static ZenriNex.Schema.ComplexType;
    using static ZenriNex.Schema.ElementField;
    using XmlDbAdapter;
    using Utility = Radeo.Utilities.Utility;

    public partial class QueryExpressions : ISupportsSaxda, IPathRegistration
    {
        public partial class Functions
        {
            // Function to load file:
            public static FileData InternalLoadFile(object application, string fileName)
            {
                // The cast sits outside the try block, so an application of the wrong type throws
                // instead of returning null.
                QueryExpressions qe = (QueryExpressions)application;
                try
                {
                    // This check runs on the raw argument before quotes are removed. When hosted,
                    // any name containing a backslash is refused unless it also contains ".ft".
                    // Plain names without a backslash always pass. The exception is raised inside
                    // the try block, so it ends in the catch below and the caller gets null.
                    if (fileName.Contains(@"\") && qe.Host.AccountManager.IsHosted && !fileName.Contains(".ft"))
                    {
                        throw new ApplicationException("LoadFile is not available in the hosted environment");
                    }
                    fileName = Utility.RemoveDoubleQuotes(fileName);
                    // By default names are resolved three directories above the application path.
                    string appRootPath = Path.Combine(qe.Host.GetAppPath(), @"..\..\..");
                    // A leading "*" switches the root to the application path itself. For example
                    // "*cfg\a.txt" becomes GetAppPath()\cfg\a.txt.
                    if (fileName.StartsWith("*"))
                    {
                        fileName = fileName.Substring(1);
                        appRootPath = qe.Host.GetAppPath();
                    }
                    // Path.Combine returns the second argument unchanged when it is already
                    // rooted, so an absolute name ignores appRootPath.
                    fileName = Path.Combine(appRootPath, fileName);
                    FileData fd = new FileData(fileName, false);
                    fd.FileName = Path.GetFileName(fileName);
                    // The content type is always "text", whatever the file extension.
                    fd.ContentType = "text";
                    return fd;
                }
                catch (Exception ex)
                {
                    // Every failure, including the hosted-environment refusal above, is traced and
                    // reported as a null result.
                    qe.Host.DebugTrace("InternalLoadFile", ex.ToString());
                    return null;
                }
            }
            
            // Function to get file date
            public static DateTime InternalGetXmlStreamFileDate(object application, string fileName)
            {
                QueryExpressions qe = (QueryExpressions)application;
                try
                {
                    // This has no "*" prefix handling and no hosted check: the name is always
                    // resolved against the application path itself.
                    fileName = Utility.RemoveDoubleQuotes(fileName);
                    fileName = Path.Combine(qe.Host.GetAppPath(), fileName);
                    // File.GetLastWriteTime does not throw for a missing file. It returns a fixed
                    // placeholder time instead.
                    return File.GetLastWriteTime(fileName);
                }
                catch
                {
                    // The catch only rethrows, so all errors reach the script caller unchanged.
                    throw;
                }
            }
            
            // Function to find out if this path has the MTS Form Track Query as a source
            public static bool IsFormTrackSource(object application)
            {
                QueryExpressions qe = (QueryExpressions)application;
                
                // Reads the script variable "path" from the current program state, so a path must
                // have been set before this is called. A missing variable fails at ToString.
                object potp = qe.CurrentProgramState.Vars["path"];
                string str = potp.ToString();
                CPathExpression path = CPathExpression.Compile(str);
                
                // Path[0] is read before any length check, so the compiled path needs at least one
                // item. Its ID predicate is compared with a fixed identifier.
                bool isFT1 = path.Path[0].GetIDPredicate() == "478e14ee-121e-4b05-9e6c-d9d5a3c9fac9";
                // The length test comes first in the && chain, so Path[2] is only read for paths
                // of three or more items. Both the first and third items must carry their fixed
                // identifiers.
                return path.Path.Length >= 3 && isFT1 && path.Path[2].GetIDPredicate() == "06314780-fd61-4a3c-877e-f716eb9e550f";
            }

            // Function to load a text 
            public static FileData InternalLoadLocalFile(object application, string fileName)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // This is outside any try block, so the hosted refusal propagates to the caller.
                // The single allowed backslash name is compared exactly and case-sensitively
                // against the raw argument.
                if (fileName.Contains(@"\") && qe.Host.AccountManager.IsHosted && fileName != @"Tracker\Files\source.xml")
                {
                    throw new ApplicationException("LoadFile is not available in the hosted environment");
                }
                fileName = Utility.RemoveDoubleQuotes(fileName);
                // Unlike InternalLoadFile, names resolve directly under the application path and
                // there is no "*" prefix.
                string appRootPath = qe.Host.GetAppPath();
                fileName = Path.Combine(appRootPath, fileName);
                FileData fd = new FileData(fileName, false);
                fd.FileName = Path.GetFileName(fileName);
                fd.ContentType = "text";
                return fd;
            }
            
            // Function to remove an item from a list
            public static IDataSourceSequence RemoveFromList(object application, IDataSourceSequence seq, IDataSourceNode rec)
            {
                
                // Builds a new sequence carrying the source's schema and element name. The input
                // sequence is left untouched.
                XmlSequence newSeq = new XmlSequence();
                newSeq.Schema = ((IProvidesSchema)seq).Schema;
                newSeq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;                                
                
                // Items that are not IDataSourceNode are dropped from the result.
                foreach(var node in seq)
                {
                    if (node is IDataSourceNode)
                    {
                        IDataSourceNode thisIsNode = (IDataSourceNode)node;
                        // IDs are compared as strings, so every node whose ID text equals rec's is
                        // removed, including duplicates. Each node and rec must have a non-null ID
                        // child, or ToString throws.
                        if (thisIsNode.GetChildData("ID").ToString() != rec.GetChildData("ID").ToString())
                        {
                            newSeq.Add(node);
                        }

                    }
                }
                
                return newSeq;
            }
            
            
            // Function to do a quick and dirty filter for a list for form tracking purposes
            public static IDataSourceSequence QuickFTFilterList(object application, IDataSourceSequence seq, string field, string val)
            {
                
                // Only look in _rfforms
                field = Utility.RemoveDoubleQuotes(field);
                // Both the field name and the value lose their quotes before the comparison, so a
                // script may pass them quoted.
                val = Utility.RemoveDoubleQuotes(val);
                XmlSequence newSeq = new XmlSequence();
                
                // A null sequence returns null before the IProvidesSchema casts below could fail.
                if (seq == null) return null;
                
                newSeq.Schema = ((IProvidesSchema)seq).Schema;
                newSeq.SchemaElementName = ((IProvidesSchema)seq).SchemaElementName;                                
                
                foreach(var node in seq)
                {
                    if (node is IDataSourceNode)
                    {
                        IDataSourceNode thisIsNode = (IDataSourceNode)node;
                        // Every IDataSourceNode is kept, in its original order. Matching nodes are
                        // passed to InternalReplaceMods with "_rfforms" before being added, and
                        // nodes that differ are copied as they are. A node with a null value in
                        // the field throws at ToString.
                        if (thisIsNode.GetChildData(field).ToString() != val)
                        {
                            newSeq.Add(node);
                        }
                        else
                        {                            
                            InternalReplaceMods(application, thisIsNode, "_rfforms");
                            newSeq.Add(thisIsNode);
                        }
                    }
                }
                
                return newSeq;
            }
            
            
            
            // Function to save a file
            public static void InternalSaveFile(object application, string fileName, FileData fd)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // When hosted, the name must contain one of five extensions. The test uses
                // ToUpper, so it ignores case, and it is a substring test, so the extension may
                // appear anywhere in the name, not only at the end.
                if (
                    !(fileName.ToUpper().Contains(".CFG") ||
                    fileName.ToUpper().Contains(".CSV") ||
                    fileName.ToUpper().Contains(".TSV") ||
                    fileName.ToUpper().Contains(".XML") ||
                    fileName.ToUpper().Contains(".TXT")) &&
                    qe.Host.AccountManager.IsHosted
                    )
                {
                    throw new ApplicationException("SaveFile is not available in the hosted environment for this file type");
                }
                fileName = Utility.RemoveDoubleQuotes(fileName);
                FileStream outFileStream;
                // Names starting with \\ are used as they are. Other names go through Path.Combine
                // with the application path, so a rooted local name also stays unchanged.
                if (!fileName.StartsWith(@"\\"))
                {
                    string appRootPath = qe.Host.GetAppPath();
                    fileName = Path.Combine(appRootPath, fileName);
                }
                // File.Delete does not throw when the file is missing. Deleting first matters
                // because File.OpenWrite does not truncate, and old bytes from a longer file would
                // otherwise remain past the new content.
                File.Delete(fileName);
                outFileStream = File.OpenWrite(fileName);
                // The byte count passed is the whole length of the source stream.
                Utility.CopyStream(fd.FileStream, outFileStream, "", fd.FileStream.Length);
                outFileStream.Close();
            }
            
            // Function to create a file
            public static FileData CreateFile(object application, string text)
            {
                // The StreamWriter over a MemoryStream encodes as UTF-8 without a byte order mark.
                text = Utility.RemoveDoubleQuotes(text);
                MemoryStream ms = new MemoryStream();
                StreamWriter wr = new StreamWriter(ms);
                wr.Write(text);
                // Flush pushes the buffered text into the MemoryStream. The writer is not
                // disposed, because disposing it would also close ms.
                wr.Flush();
                // Rewinding lets readers of the FileData start at the first byte instead of at the
                // end of the written text.
                ms.Seek(0, SeekOrigin.Begin);
                FileData fd = new FileData(ms);
                fd.ContentType = "text";
                return fd;
            }
            
            // Function to set the current thread culture
            public static void SetCulture(object application, string cultureID)
            {
                cultureID = Utility.RemoveDoubleQuotes(cultureID);
                // Only the calling thread changes, both for formatting (CurrentCulture) and for
                // resources (CurrentUICulture). An unknown culture name throws
                // CultureNotFoundException.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureID);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureID);
            }
                

            // Function to import a spreadsheet
            // pass strictConversion = false if you don't want the importer to error when a data type conversion fails.
            public static IDataSourceSequence LoadSpreadsheetEx(object application, string text, CPathExpression path, object type, bool strictConversion)
            {
                QueryExpressions qe = (QueryExpressions)application;
                StringBuilder newText = new StringBuilder();

                bool isCSVDefault = false;
                bool isTSVDefault = false;
                bool isJSON = false;
                bool isXML = false;

                // A bool type chooses between two formats: true means CSV and false means TSV. Any
                // other value is compared as an upper-cased, unquoted string against JSON, CSV,
                // TSV and XML. An unrecognised string leaves every flag false, and the method
                // returns null at the end.
                if (type is bool)
                {
                    isCSVDefault = (bool)type;
                    isTSVDefault = !(bool)type;
                }
                else
                {
                    string typeStr = Utility.RemoveDoubleQuotes(type.ToString()).ToUpper();
                    isJSON = (typeStr.ToString() == "JSON");
                    isCSVDefault = (typeStr.ToString() == "CSV");
                    isTSVDefault = (typeStr.ToString() == "TSV");
                    isXML = (typeStr.ToString() == "XML");
                }                

                // JSON and XML input return from this block and never reach the CSV/TSV import
                // below.
                if (isJSON || isXML)
                {
                    IDataSource src = null;
                    if (isJSON)
                    {
                        src = XmlSequence.FromJSON(text, null) as IDataSource;
                    }
                    else if (isXML)
                    {
                        src = XmlFile.LoadText(text) as IDataSource;
                    }
                    
                    // A parsed single node whose only entry is a sequence is unwrapped to that
                    // sequence. For example, a JSON object with one array member yields the
                    // array's items as the list.
                    if (src is IDataSourceNode)
                    {
                        XmlInfoSet node = src as XmlInfoSet;                        
                        if (node.Count == 1)
                        {
                            // Extract the first element
                            DictionaryEntry el = (DictionaryEntry)Utility.GetFirst(node.GetDictionaryEnumerable());
                            if (el.Value is IDataSourceSequence)
                            {
                                src = el.Value as IDataSourceSequence;
                            }
                        }
                    }

                    // Wrap in an IDataSourceList to get it to come out like a list
                    if (src is IDataSourceNode)
                    {
                        XmlSequence wrapper = new XmlSequence();
                        wrapper.Add(src);
                        src = wrapper;
                    }

                    // Find the query source 
                    IQuerySourceSession db = qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
                    Schema s;
                    string se;
                    db.GetQueryResultSchema(out s, out se);

                    ComplexType cType = null;
                    if (path != null)
                    {                        
                        cType = path.GetCType(s);
                        // Every item must be an XmlInfoSet, because each is cast to one to apply
                        // the complex type. Afterwards the sequence is tagged with the database
                        // schema and that type's name.
                        if (cType != null && src != null)
                        {
                            foreach(var obj in src as IDataSourceSequence)
                            {
                                ((XmlInfoSet)obj).ApplySchema(cType, false, true);
                            }
                        }
                        if (src != null && cType != null)
                        {
                            ((IProvidesSchema)src).Schema = s;
                            ((IProvidesSchema)src).SchemaElementName = cType.Name;
                        }
                    }
                    else
                    {                                                
                        // With no path, a schema named "Imported" is inferred from the data
                        // itself.
                        if (src is XmlSequence)
                        {
                            (src as XmlSequence).InferSchema("Imported");
                        }
                        else
                        {
                            (src as XmlInfoSet).InferSchema("Imported");
                        }
                        cType = ((IProvidesSchema)src).Schema.Root;
                    }
                    return src as IDataSourceSequence;
                }
                else if (isXML)
                {
                    throw new ApplicationException("Not supported at present");
                }

                if (isCSVDefault)
                {
                    // We need to parse the text in CSV format first
                    // We have to replace CRs with NEWLINE because the Tab presenter gets confused if a field has a line feed
                    text = text.Replace("\r\n", " NNEWLINE ");
                    // The tokenizer is set up so that a comma always separates and "@" is neither
                    // a separator nor a symbol. Double-quote processing is switched on.
                    AppSharp.XAML.Tokenizer par = new AppSharp.XAML.Tokenizer();
                    par.constAlwaysSeparate += ",";
                    par.constAlwaysSeparate = par.constAlwaysSeparate.Replace("@", "");
                    par.constSymbols = par.constSymbols.Replace("@", "");
                    par.ProcessDoubleQuotes = true;
                    par.Read(text);
                    string field = "";
                    while (!par.EOF())
                    {
                        // A comma ends the current field: tabs are trimmed from its ends, and it
                        // is written out followed by a tab.
                        if (par.NextIs(","))
                        {
                            par.Skip();
                            newText.Append(field.Trim(new char[] { '\t' }) + "\t");
                            field = "";
                        }
                        // This is a separate if, not an else-if, so a comma and the row marker
                        // that follows it can both be handled in one pass. The marker ends the row
                        // with CR LF.
                        if (par.NextIs("NNEWLINE"))
                        {
                            par.Skip();
                            field = field.Trim(new char[] { '\t' });
                            newText.Append(field + "\r\n");
                            // Without a path, the first completed row is taken as column headings.
                            // path is assigned inside this block, so later rows skip it.
                            if (path == null)
                            {
                                // Look to see if we need to generate a path from the first row
                                string[] colHeadings = newText.ToString().Split('\t');
                                ComplexType structure = new ComplexType();
                                structure.Name = Guid.NewGuid().ToString();
                                foreach (string heading in colHeadings)
                                {
                                    structure.AddField(heading.Trim(new char[] { '"' }).Trim(new char[] { '\n' }).Trim(new char[] { '\r' }), typeof(string));
                                }
                                // The new type gets a GUID name, and the path points at a
                                // top-level list of that name.
                                path = CPathExpression.Compile("/" + structure.Name);
                                IQuerySourceSession db = qe.Host.Resolve(((Workspace)qe.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
                                Schema s;
                                string se;
                                db.GetQueryResultSchema(out s, out se);
                                // The type is added to the Schema instance returned for the
                                // default database. A non-primitive field of the same name is also
                                // added under the "Database" element, typed as the new structure.
                                s.ElementDefinitions.Add(structure.Name, structure);
                                ElementField myList = s.FindElement("Database").AddField(structure.Name, typeof(string));
                                myList.ComplexType = structure.Name;
                                myList.IsTypePrimitive = false;
                            }

                            field = "";
                        }
                        else if (!par.NextIs(","))
                        {
                            // Any other token loses its quotes and is joined to the field. A space
                            // is added unless a comma or row marker follows, so the tokens "New"
                            // and "York" become "New York".
                            string d = Utility.RemoveDoubleQuotes(par.GetNext());
                            if (!par.NextIs("NNEWLINE") && !par.NextIs(","))
                            {
                                d += " ";
                            }
                            field += d;
                        }
                    }
                    // From here on the CSV text is tab-separated and goes through the same
                    // importer as TSV.
                    text = newText.ToString();
                }

                if (isTSVDefault || isCSVDefault)
                {

                    // strictConversion is passed through. When false, the importer does not raise
                    // an error on failed type conversions.
                    return SpreadSheetImport.SpreadsheetImport(qe.Host, path, text, strictConversion);
                }
                return null;
            }
            

            // Export information to xls style tab-separated values
            static string OutputRowTsv(IDataSourceNode node, bool isHtml)
            {
                // Columns follow GetSortedFields, the same order OutputRowTsvHeader uses, so
                // values line up under their titles.
                ComplexType thisType = node.Schema.FindElement(node.SchemaElementName);
                StringBuilder fullRow = new StringBuilder();
                if (isHtml)
                {
                    fullRow.Append("<tr>");
                }
                foreach (ElementField field in thisType.GetSortedFields())
                {
                    if (isHtml)
                    {
                        fullRow.Append("<td>");
                    }
                    object value = node.GetChildData(field.Name);
                    // A foreign-link field shows its display text instead of the stored link. Its
                    // value is cast to string, so a non-string value there throws.
                    if (!string.IsNullOrEmpty(field.ForeignLink))
                    {
                        value = Schema.GetForeignLinkFieldDisplay((string)value);
                    }
                    // Null becomes an empty cell. Each cell is followed by a tab even at the end,
                    // so TSV rows end with a trailing tab.
                    value = (value == null) ? "" : value.ToString();
                    fullRow.Append(value.ToString() + (isHtml ? "</td>" : "\t"));
                }

                if (isHtml)
                {
                    fullRow.Append("</tr>");
                }
                return fullRow.ToString();
            }

            static string OutputRowTsvHeader(IDataSourceSequence seq, bool isHtml)
            {
                // The sequence's schema and element name define the columns. Field titles from
                // GetTitle are used as headings instead of field names.
                ComplexType thisType = seq.Schema.FindElement(seq.SchemaElementName);
                StringBuilder fullRow = new StringBuilder();
                if (isHtml)
                {
                    // In HTML mode the header opens a table and its first row.
                    fullRow.Append("<table><tr>");
                }
                foreach (ElementField field in thisType.GetSortedFields())
                {
                    if (isHtml)
                    {
                        fullRow.Append("<td>");
                    }

                    fullRow.Append(field.GetTitle() + (isHtml ? "</td>" : "\t"));
                }
                if (isHtml)
                {
                    fullRow.Append("</tr>");
                }
                return fullRow.ToString();
            }

            public static string SaveToSpreadsheet(object application, IDataSourceSequence seq)
            {
                StringBuilder retStr = new StringBuilder();

                // Rows are joined with CR LF. Both helpers are called in tab mode, so the result
                // has no HTML.
                retStr.Append(OutputRowTsvHeader(seq, false) + "\r\n");

                // Every item is cast to IDataSourceNode, so a sequence holding anything else
                // throws InvalidCastException.
                foreach (IDataSourceNode node in seq)
                {
                    retStr.Append(OutputRowTsv(node, false) + "\r\n");
                }

                return retStr.ToString();
            }

            public static void SaveToSpreadsheetToFile(object application, IDataSourceSequence seq, string fileName)
            {

                QueryExpressions qe = (QueryExpressions)application;
                // Uses the same hosted extension rule as InternalSaveFile: a case-insensitive
                // substring test on five extensions.
                if (
                    !(fileName.ToUpper().Contains(".CFG") ||
                    fileName.ToUpper().Contains(".CSV") ||
                    fileName.ToUpper().Contains(".TSV") ||
                    fileName.ToUpper().Contains(".XML") ||
                    fileName.ToUpper().Contains(".TXT")) &&
                    qe.Host.AccountManager.IsHosted
                    )
                {
                    throw new ApplicationException("SaveToSpreadsheetToFile is not available in the hosted environment for this file type");
                }
                fileName = Utility.RemoveDoubleQuotes(fileName);
                StreamWriter outFileStream;
                // UNC names are kept as they are. Other names are resolved against the application
                // path.
                if (!fileName.StartsWith(@"\\"))
                {
                    string appRootPath = qe.Host.GetAppPath();
                    fileName = Path.Combine(appRootPath, fileName);
                }
                File.Delete(fileName);
                // Writes the same content as SaveToSpreadsheet, row by row, instead of building
                // one string in memory.
                outFileStream = new StreamWriter(fileName);
                outFileStream.Write(OutputRowTsvHeader(seq, false) + "\r\n");

                foreach (IDataSourceNode node in seq)
                {
                    outFileStream.Write(OutputRowTsv(node, false) + "\r\n");
                }

                outFileStream.Close();
            }
            

            // Alternative to LoadSpreadsheet which specifies the list to load into, rather than deriving it from the session source
            public static IDataSourceSequence LoadSpreadsheetAt(object application, string text, CPathExpression path)
            {
                QueryExpressions qe = (QueryExpressions)application;
                // The text must already be tab-separated. There is no CSV conversion and no quote
                // removal, and conversions are always strict.
                return SpreadSheetImport.SpreadsheetImport(qe.Host, path, text, true);
            }

            public static List<string> GetKeyList(IDataSourceNode node)
            {
                List<string> retList = new List<string>();
                // Keys are returned as strings, in the order the node enumerates them.
                foreach(DictionaryEntry itm in node.GetDictionaryEnumerable())
                {
                    retList.Add(itm.Key.ToString());
                }
                return retList;
            }
            // Turn a URL query string into a node
            public static IDataSourceNode ParseURLQueryString(string queryString)
            {
                XmlInfoSet retInfoSet = new XmlInfoSet();
                // HttpUtility.ParseQueryString URL-decodes the names and values.
                System.Collections.Specialized.NameValueCollection urlValues = System.Web.HttpUtility.ParseQueryString(Utility.RemoveDoubleQuotes(queryString));
                foreach (string key in urlValues.AllKeys)
                {
                    // For a repeated key, the NameValueCollection indexer joins the values with
                    // commas. For example "a=1&a=2" stores "1,2" under "a".
                    retInfoSet[key] = urlValues[key];
                }
                return retInfoSet;
            }
            

            public static IDataSourceNode ImportXmlData(object application, FileData fd, CPathExpression path)
            {
                // Calls the extended form without forcing new IDs.
                return ImportXmlDataEx(application, fd, path, false);
            }
            // Take an XML fragment that has the same schema as the destination and import it.
            public static IDataSourceNode ImportXmlDataEx(object application, FileData fd, CPathExpression path, bool forceNewIDs)
            {
                QueryExpressions qe = (QueryExpressions)application;
                string destination = ((Workspace)qe.Host).ProjConfig.DefaultDatabase;

                // A path ending in a predicate names one record. Only paths ending at a list may
                // be imported into.
                if (path.GetLastPathItem() != null && path.GetLastPathItem().HasPredicate())
                {
                    throw new ApplicationException("You can only import XML data into lists, not a specific record");
                }
                IQuerySourceSession sessSrc = qe.Host.Resolve(destination) as IQuerySourceSession;

                if (fd == null)
                {
                    throw new ApplicationException("No data supplied");
                }
                if (fd.FileStream == null)
                {
                    throw new ApplicationException("Must supply file stream");
                }
                StreamReader sr = new StreamReader(fd.FileStream);
                // Each read first rewinds the stream and drops the reader's buffer, so no stale
                // buffered text mixes with the new position.
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                sr.DiscardBufferedData();
                // The first line decides the format, so the stream must hold at least one line.
                // Otherwise ReadLine returns null and StartsWith throws.
                string str = sr.ReadLine();

                // If this is a transaction list, then load as a transaction
                if (str.StartsWith("<Txn"))
                {
                    List<string> errors = new List<string>();
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    sr.DiscardBufferedData();
                    // The load runs inside ZenriNex.Utility.TryTransaction. Errors are collected
                    // in the shared list rather than thrown, and the delegate rewinds the stream
                    // again before reading it.
                    ActionReturn r = (ActionReturn)ZenriNex.Utility.TryTransaction(delegate () {
                        Helper vg = new Helper(qe.Host, true, true, true, true, sessSrc);
                        ActionReturn ret = new ActionReturn();
                        Dictionary<string, string> rv = new Dictionary<string, string>();
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        sr.DiscardBufferedData();
                        ret.UnTypedData = vg.LoadTransactionStream(sessSrc, errors, sr, false, path, false, false, rv, true, false);
                        return ret;

                    });
                    // Messages are joined with "<br>" so ReportError receives one HTML-style
                    // string.
                    StringBuilder sb = new StringBuilder();
                    foreach(string err in errors)
                    {
                        sb.Append(err + "<br>");
                    }
                    // The import counts as a success only when no errors were collected. Then the
                    // transaction's untyped data is returned as a node, or null if nothing came
                    // back.
                    if (errors.Count == 0)
                    {
                        if (r != null)
                        {
                            return (IDataSourceNode)r.UnTypedData;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // When errors exist they are reported under the "IMPORTERR" code and the
                        // caller gets null, even if part of the data loaded.
                        qe.Host.ReportError("QE", "ImportXml", "Error importing", sb.ToString(), false, "IMPORTERR");
                        return null;
                    }

                }
                else
                {
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    sr.DiscardBufferedData();
                    string xml = sr.ReadToEnd();
                    if (path == null)
                    {
                        throw new ApplicationException("The path must be specified");
                    }
                    // The whole document is converted into a node for the list named by path.
                    IDataSourceNode node = RecordFromXml(application, xml, path);

                    Workspace app = (Workspace)qe.Host;

                    IQuerySourceSession sess = (IQuerySourceSession)app.Resolve(app.ProjConfig.DefaultDatabase);

                    // The insert is deep, so child data goes in too, and events are not fired.
                    UpdateDetails ud = new UpdateDetails();
                    ud.IsDeep = true;
                    ud.FireEvents = false;

                    ActionReturn r = sess.StartSession().InsertAction.ExecuteInsert(path.ToString(), node, new string[0], false, ud);
                    if (!r.Successful)
                    {
                        // ActionReturn is thrown as an exception here, so a failed insert reaches
                        // the script caller with its details.
                        throw r;
                    }
                    return node;
                }                
            }
            
            // Get an attached SyncRel record
            public static IDataSourceNode GetSyncRel(IDataSourceNode source)
            {                
                // The as-cast yields null when "_Related" is absent or not a node.
                return source.GetChildData("_Related") as IDataSourceNode;
            }
            
            // Function to convert a list of byte values into a string
            public static string str_FromByteList(object application, string numList)
            {
                numList = Utility.RemoveDoubleQuotes(numList);
                string retChr = "";
                // Each comma-separated part must parse as an unsigned integer. uint.Parse allows
                // surrounding spaces but throws on an empty part, so an empty list fails.
                string[] s = numList.Split(new char[] { ',' });
                foreach (string val in s)
                {
                    uint valNum = uint.Parse(val);
                    // The cast keeps only the low 16 bits. For example "72,105" gives "Hi".
                    retChr += (char)valNum;
                }
                return retChr;
            }

            // Function to convert a string into a list of byte values
            public static string str_ToByteList(object application, string text)
            {
                text = Utility.RemoveDoubleQuotes(text);
                string retStr = "";
                // ASCII encoding turns every non-ASCII character into 63 ("?"). "Hi" gives
                // "72,105".
                foreach (byte ch in Encoding.ASCII.GetBytes(text))
                {
                    retStr += ch.ToString() + ",";
                }
                // Only the final trailing comma is trimmed. Empty text returns an empty string.
                return retStr.Trim(new char[] { ',' });
            }
            // Function to validate an identifier
            public static bool ValidateIdentifier(object application, string ident)
            {
                if (ident == null) return false;
                if (ident.Length == 0) return false;
                // Only the first character must be a letter, and no space may appear anywhere.
                // Other characters are not checked, so "a-b" passes and "1a" fails.
                if (!char.IsLetter(ident[0])) return false;
                if (ident.Contains(" ")) return false;

                return true;
            }
            
            // Function to extract a path based on the same structure instance as another path
            public static CPathExpression ExtractPath(object application, CPathExpression origPath, CPathExpression pathLikeThis)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace workspace = (Workspace)qe.Host;
                IQuerySourceSession dbs = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);
                Schema s;
                string se;
                dbs.GetQueryResultSchema(out s, out se);                                
                BasePath bp = new BasePath();
                // The original path is copied into a BasePath through its string form. That
                // BasePath then extracts against the database schema and pathLikeThis.
                bp.SetPath(origPath.ToString());
                return bp.ExtractPath(qe.Host, s, pathLikeThis);
            }
            
            // Function to return an object given its type and record ID
            public static CPathExpression GetPathByRecID(object application, CPathExpression typePath, double recID)
            {
                QueryExpressions qe = (QueryExpressions)application;
                Workspace workspace = (Workspace)qe.Host;
                IQuerySourceSession dbs = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);                
                
                Schema s;
                string se;
                
                dbs.GetQueryResultSchema(out s, out se);                

                ComplexType cType = typePath.GetCType(s);
                
                if (cType == null)
                    throw new ApplicationException("The specified type could not be found");

                // recID arrives as a double and is truncated toward zero by the cast, so 12.9
                // looks up record 12.
                string pathStr = dbs.StartSession().ResolveRecordNumber(cType.Name, (int)recID);                                

                // A null from ResolveRecordNumber means no record exists with that number, and
                // this is raised as an error.
                if (pathStr == null)
                    throw new ApplicationException("The specified record ID could not be found");
            
                return CPathExpression.Compile(pathStr);
            }
            
            // function to get the parent object
            public static CPathExpression Parent(object application, CPathExpression path)
            {
                if (path == null)
                    throw new ApplicationException("The path to Parent is null");

                // The path is cloned, so the caller's path keeps its last item.
                CPathExpression retVal = path.Clone();
                retVal.RemoveLastPathItem();
                
                // A single-item path has no parent. For example "/A/B" gives "/A", but "/A" gives
                // null.
                if (retVal.Path.Length == 0)
                    return null;
                    
                return retVal;
            }
            
            // Clear the predicates in a path
            public static CPathExpression ClearPredicates(object application, CPathExpression path)
            {
                if (path == null)
                    throw new ApplicationException("The path to ClearPredicates is null");

                CPathExpression retVal = path.Clone();
                // Only the last item loses its predicates. Earlier items keep theirs.
                retVal.GetLastPathItem().ClearPredicates();
                return retVal;
            }

            // Function to append a path item
            public static CPathExpression AddPath(object application, CPathExpression path, string item)
            {
                if (path == null)
                    throw new ApplicationException("The path to AddPath is null");

                CPathExpression retVal = path.Clone();
                // The item is appended to a clone after its quotes are removed.
                retVal.AddPath(Utility.RemoveDoubleQuotes(item));
                return retVal;
            }
            
            // Function to expose the "GetFileFieldName" function
            public static string GetFileFieldName(object application, double num, IDataSourceNode node)
            {
                // num is a 1-based position among file-data fields in sorted order, so 2 returns
                // the second such field.
                ComplexType thisType = node.Schema.FindElement(node.SchemaElementName);
                foreach (ElementField field in thisType.GetSortedFields())
                {         
                    if (field.SpecialField == SpecialFieldOptions.IsFileData)
                    {
                        // The result is returned only when the count reaches exactly zero. Zero,
                        // negative or fractional values such as 1.5 never match and give null.
                        num--;
                        if (num == 0)
                        {
                            return field.Name;
                        }
                    }
                }
                return null;
            }
            
            // Function to refresh all of the calcs for a query set
            public static void RefreshCalcs(object application, CPathExpression path, string fieldToTouch, string[] ignoreWarnings)
            {

                // Strip quotes from string param
                QueryExpressions qe = (QueryExpressions)application;
                fieldToTouch = Utility.RemoveDoubleQuotes(fieldToTouch);

                Workspace workspace = (Workspace)qe.Host;
                IQuerySourceSession dbs = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);
                Schema s;
                string se;
                dbs.GetQueryResultSchema(out s, out se);

                // Work out what I'm dealing with here.
                ComplexType startingType=path.GetCType(s);
                // The path must resolve to a type in the schema, or this line throws before any
                // record is touched.
                string startingTypeName = startingType.Name;
                path = path.Clone();
                // Predicates are cleared on a clone, so the query returns the whole list and not
                // one record.
                path.GetLastPathItem().ClearPredicates();

                IDataSourceSequence lst = workspace.RunSnapshotQuerySequence(dbs.StartSession(), path, null);
                IDataSourceNode prevNode = null;
                if (lst != null)
                {
                    foreach (IDataSourceNode node in lst)
                    {
                        IDataSourceNode curNode = node;
                        CPathExpression nodePath = path.Clone();
                        // Each record gets its own path, made from the list path plus an ID
                        // predicate with its key.
                        nodePath.AppendPredicate("ID", XmlInfoSet.GetNodeKey(node));
                        try
                        {
                            // This lookup is inside the per-node try, so a missing field is traced
                            // once for each record and the loop continues.
                            ElementField thisField = startingType.FindField(fieldToTouch);
                            if (thisField == null)
                            {
                                throw new GenParser.Parser.ParserException(null, "The field '" + fieldToTouch + "' not found in " + startingType.Name);
                            }

                            // Apply the field recalc no matter whether there is a normal calc or formula
                            workspace.RunFieldRecalcOnNode(dbs, s, startingTypeName, fieldToTouch, nodePath, thisField.Formula, qe, prevNode, ref curNode, ignoreWarnings);

                        }
                        catch (Exception e)
                        {
                            // Failures are traced and not rethrown, so one bad record does not
                            // stop the rest of the recalculation.
                            workspace.DebugTrace("Recalc", "Error recalculating formula for " + nodePath + ": " + fieldToTouch + ": " + e.ToString());
                        }
                        // curNode is passed by ref and may be replaced. The possibly updated node
                        // becomes the previous node for the next record, even after an error.
                        prevNode = curNode;                            
                    }
                }
            }
            
            // Function that recreates a composite list
            public static void RecreateCompositeList(object application, CPathExpression parentPath, string compositeListField)
            {
                QueryExpressions qe = (QueryExpressions)application;

                DbfCompositeListSupport csl = new DbfCompositeListSupport();
                Workspace workspace = (Workspace)qe.Host;
                IQuerySourceSession dbs = (IQuerySourceSession)workspace.Resolve(workspace.ProjConfig.DefaultDatabase);
                Schema s;
                string se;
                dbs.GetQueryResultSchema(out s, out se);
                // The field name goes through RemoveQuotes, unlike the RemoveDoubleQuotes used
                // elsewhere in these functions.
                csl.RecreateCompositeList(qe.Host, s, parentPath, Utility.RemoveQuotes(compositeListField));
            }
            
            // function that returns an XML representation of the record
            public static string NodeToXml(object application, IDataSourceNode node)
            {
                // A null node gives an empty string instead of throwing.
                return (node != null) ? (string)node.ToString(): "";
            }
            
            // function that returns an XML representation of the record in a shallow format
            public static string NodeToXmlStream(object application, IDataSourceNode node, CPathExpression path)
            {                                
                StringWriter ret = new StringWriter();
                // Passing null as the override user keeps the current user and session settings.
                ProcessNodeToXmlStream(application, node, ret, path, null);                
                return ret.ToString();
            }
            
            // Function that exports the record in XML format to a file on disk
            public static void InternalNodeToXmlStreamFile(object application, IDataSourceNode node, CPathExpression path, string file)
            {
                QueryExpressions qe = (QueryExpressions)application;
                
                file = Utility.RemoveDoubleQuotes(file);
                
                // The file is resolved against the application path, and the StreamWriter replaces
                // any existing content.
                StreamWriter sw = new StreamWriter(Path.Combine(qe.Host.GetAppPath(), file));
                ProcessNodeToXmlStream(application, node, sw, path, null);                
                sw.Close();
            }
            
            
            // Function that exports the record in XML format to a file on disk and overrides the current User/Session settings when doing so.
            public static void InternalNodeToXmlStreamFile2(object application, IDataSourceNode node, CPathExpression path, string file, string overrideUser)
            {
                QueryExpressions qe = (QueryExpressions)application;
                
                file = Utility.RemoveDoubleQuotes(file);
                
                StreamWriter sw = new StreamWriter(Path.Combine(qe.Host.GetAppPath(), file));
                // Same as InternalNodeToXmlStreamFile, but overrideUser replaces the current user
                // and session settings during the export.
                ProcessNodeToXmlStream(application, node, sw, path, overrideUser);                
                sw.Close();
            }           
        }
    }
}
