/*
 * Builds text path expressions over the Reports data by chaining small wrapper objects, each
 * holding a `path` string. A parent's navigation method, such as `DictionaryReport` or `Changes`,
 * calls the child wrapper's three-argument constructor. That constructor appends "/Node" and, when
 * a predicate is given, wraps it in brackets. `Where` works on a `Clone` and adds a condition to
 * the trailing bracket, so the wrapper it was called on keeps its path; only `SetPath` changes a
 * wrapper in place. Values are double-quoted only for strings, `DateTime`, `CPathExpression` and
 * other path wrappers, with inner quotes backslash-escaped. `FromTransactionContext` builds a path
 * from the current transaction context's invocation expression, schema and complex type instead of
 * by chaining.
 */
namespace BribeNia.DbFramework.Schema
{
    using ZenriNex;
    using System;
    using System.Xml.Serialization;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using System.Collections.Generic;
    

    //
    //BaseGeneratedClassForPath
    //

    public partial class PathBuilder
    {
        public partial class ReportsDictionaryReportPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathMethods
            //

            public ReportsDictionaryReportPath Where( ReportsDictionaryReport.BaseField field, string comp, object val )
            {
                // Works on a copy from `Clone`, so the wrapper this is called on keeps its path
                // and the result carries one more condition. Calls can be chained to add several
                // conditions.
                ReportsDictionaryReportPath ret = (ReportsDictionaryReportPath)Clone();
                // If the path already ends in a predicate, the closing bracket is swapped for ", "
                // so that successive calls share one bracket. For example
                // "/Reports/DictionaryReport[Id=1]" becomes "/Reports/DictionaryReport[Id=1, "
                // before the new condition. Otherwise a fresh "[" is opened.
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                // Only these four kinds of value get double quotes. Numbers, booleans and all
                // other types are written bare through `ToString`, so 5 is written as 5 while the
                // string "5" is written as "5" in quotes. A `DateTime` is written in its
                // current-culture `ToString` form.
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Escapes embedded quotes with a backslash so they cannot close the quoted value
                // early. For example the string a"b is written as a\"b.
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                // A null value is written as the bare word null, unlike the quoted string "null".
                // Tracing a field that converts to "Name", comp "!=" and val "x" on
                // "/Reports/DictionaryReport" gives "/Reports/DictionaryReport[Name!="x"]". The
                // operator is inserted exactly as passed, with no spacing or check.
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
            /// <summary>
            /// Steps to the Dictionary child with no condition. The empty predicate makes the child
            /// constructor skip the brackets.
            /// </summary>
            public ReportsDictionaryReportDictionaryPath Dictionary()
            {
                return new ReportsDictionaryReportDictionaryPath(path, "Dictionary", "" );
            }
            /// <summary>
            /// The predicate text is put inside brackets exactly as given, with no quoting or
            /// escaping. Null or "" yields a plain step.
            /// </summary>
            public ReportsDictionaryReportDictionaryPath Dictionary( string predicate )
            {
                return new ReportsDictionaryReportDictionaryPath(path, "Dictionary", predicate );
            }
            /// <summary>
            /// Equality shorthand that forwards to the comparison overload with "=".
            /// </summary>
            public ReportsDictionaryReportDictionaryPath Dictionary( ReportsDictionaryReportDictionary.BaseField field, object val )
            {
                return Dictionary( field, "=", val );
            }
            /// <summary>
            /// Builds only the condition text, without brackets; the child constructor adds them. A
            /// field that converts to "Key" with comp "=" and val "abc" gives
            /// "/…/Dictionary[Key="abc"]".
            /// </summary>
            public ReportsDictionaryReportDictionaryPath Dictionary( ReportsDictionaryReportDictionary.BaseField field, string comp, object val )
            {
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Unlike `Where`, there is no null branch here: `ToString` is called on `val`
                // directly, so callers must pass a non-null value.
                string valString = val.ToString().Replace("\"", "\\\"");
                return new ReportsDictionaryReportDictionaryPath(path, "Dictionary", (string)field + comp + quote + valString + quote );
            }
            /// <summary>
            /// Combines any number of typed predicates into one bracket on the new step.
            /// </summary>
            public ReportsDictionaryReportDictionaryPath Dictionary( params ReportsDictionaryReportDictionary.Predicate[] pred )
            {
                // A single predicate's `Text` is used as is.
                if( pred.Length == 1 )
                    return new ReportsDictionaryReportDictionaryPath(path, "Dictionary", pred[0].Text );
                else
                {
                    // The text starts empty and grows, and the separator is added only once
                    // something has been written. An empty array therefore gives "", and the
                    // constructor then adds no brackets. A predicate with empty `Text` adds
                    // nothing, and the next one gets no leading comma.
                    string text = "";
                    // Two predicates whose texts are "A=1" and "B=2" join to "A=1, B=2", and the
                    // step becomes "Dictionary[A=1, B=2]". This is the same comma form that
                    // `Where` produces.
                    foreach( ReportsDictionaryReportDictionary.Predicate p in pred )
                        text = text + ( text != "" ? ", " : "" ) + p.Text;
                    return new ReportsDictionaryReportDictionaryPath(path, "Dictionary", text );
                }
            }
        }

        /// <summary>
        /// Path wrapper for CodeGenStruc nodes, offering construction, copying, parent lookup, the
        /// transaction-context factory and `Where`. `XmlType` fixes the type name and namespace
        /// `XmlSerializer` uses for it. Every class in this file shares that namespace and differs
        /// only in `TypeName`.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsCodeGenStruc")]
        public class ReportsCodeGenStrucPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsCodeGenStrucPath()
            {
            }
            /// <summary>
            /// Replaces the path in place and returns the same instance, so the change is visible
            /// to every holder of this object. `Clone` relies on it to fill a blank copy.
            /// </summary>
            public ReportsCodeGenStrucPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// Tracing ("/Reports", "CodeGenStruc", "Id=3") gives "/Reports/CodeGenStruc[Id=3]".
            /// With previousPath "" and node "Reports" the result is "/Reports", which always
            /// begins with a slash.
            /// </summary>
            public ReportsCodeGenStrucPath( string previousPath, string newNode, string predicate )
            {
                // An empty node name discards previousPath and yields an empty path; `Clone` uses
                // this to make a blank instance.
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                // Null and empty predicates are treated alike: no brackets are added.
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsCodeGenStrucPath Clone()
            {
                // Node "" gives an empty path and null gives no predicate, so this is a blank
                // instance of the same concrete type.
                ReportsCodeGenStrucPath ret = new ReportsCodeGenStrucPath("","",null);
                // The path string is shared with the copy, but strings are immutable and both
                // `Where` and `SetPath` assign a new string. A later change to one wrapper
                // therefore never shows in the other.
                ret.SetPath( path );
                return ret;
            }
            /// <summary>
            /// Derives the path from the ambient `Utility.TransactionContext` rather than from
            /// chained navigation. The order of steps matters because each lookup needs the result
            /// of the one before it.
            /// </summary>
            public static ReportsCodeGenStrucPath FromTransactionContext( IApplicationRepository app )
            {
                // The invocation expression text is compiled first so `ExtractPath` gets a
                // `CPathExpression` rather than raw text.
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                // The schema is looked up through the host by the context's schema URI. The type
                // lookup on the next line needs this schema.
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                // The complex type named in the context is found within that schema and tells
                // `ExtractPath` which element type the path targets.
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                // Starts from the schema root; the type argument makes the result come back as
                // this wrapper class.
                return ExtractPath<ReportsCodeGenStrucPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // Searching from index 1 skips the leading slash. A single-step path like
                    // "/Reports" has no parent and gives null. "/Reports[Id=1]/CodeGenStruc" gives
                    // "/Reports[Id=1]", keeping the parent's own predicate.
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            /// <summary>
            /// Equality shorthand that forwards with "=".
            /// </summary>
            public ReportsCodeGenStrucPath Where( ReportsCodeGenStruc.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            public ReportsCodeGenStrucPath Where( ReportsCodeGenStruc.BaseField field, string comp, object val )
            {
                // `Clone` already returns this type, so the cast does not change the value.
                ReportsCodeGenStrucPath ret = (ReportsCodeGenStrucPath)Clone();
                // Chaining `Where(A, 1).Where(B, "x")` on "/Reports/CodeGenStruc" first gives
                // "[A=1]" and then "[A=1, B="x"]". This relies on the path ending in "]" after the
                // first call.
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                // The field is turned into its name through its explicit string conversion, then
                // joined with the operator and the formatted value.
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for Changes nodes. It follows the same construct, copy and filter scheme as
        /// the other wrappers here, under its own `XmlType` name.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsChanges")]
        public class ReportsChangesPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsChangesPath()
            {
            }
            /// <summary>
            /// Mutates this instance; use `Where` or a navigation method when the original must be
            /// kept.
            /// </summary>
            public ReportsChangesPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// ("/Reports", "Changes", "") gives "/Reports/Changes"; the empty predicate adds no
            /// brackets.
            /// </summary>
            public ReportsChangesPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsChangesPath Clone()
            {
                // Blank same-type instance that `SetPath` fills on the next line.
                ReportsChangesPath ret = new ReportsChangesPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            /// <summary>
            /// Same lookup sequence as the other wrappers: compile the invocation expression, find
            /// the schema, find the type, then extract the path from the schema root.
            /// </summary>
            public static ReportsChangesPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                return ExtractPath<ReportsChangesPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // "/Reports/Changes" gives "/Reports". "/Changes" alone has no slash after the
                    // first character and gives null.
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsChangesPath Where( ReportsChanges.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            /// <summary>
            /// A `DateTime` value is quoted here, while an int value such as 7 is written bare, as
            /// in "[When="…", Count=7]".
            /// </summary>
            public ReportsChangesPath Where( ReportsChanges.BaseField field, string comp, object val )
            {
                ReportsChangesPath ret = (ReportsChangesPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for ChangesInput nodes, built and filtered the same way as the other
        /// wrappers in this file.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsChangesInput")]
        public class ReportsChangesInputPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsChangesInputPath()
            {
            }
            public ReportsChangesInputPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// ("/Reports", "ChangesInput", "Kind=1") gives "/Reports/ChangesInput[Kind=1]".
            /// </summary>
            public ReportsChangesInputPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsChangesInputPath Clone()
            {
                ReportsChangesInputPath ret = new ReportsChangesInputPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            /// <summary>
            /// The result depends only on the current transaction context and the schemas the host
            /// can find, not on any existing path.
            /// </summary>
            public static ReportsChangesInputPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                return ExtractPath<ReportsChangesInputPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // For "/Reports/ChangesInput[Kind=1]" the last slash precedes "ChangesInput",
                    // so the parent is "/Reports".
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsChangesInputPath Where( ReportsChangesInput.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            /// <summary>
            /// Passing another path wrapper as the value quotes its `ToString` text, so one path
            /// can be compared against another inside a condition.
            /// </summary>
            public ReportsChangesInputPath Where( ReportsChangesInput.BaseField field, string comp, object val )
            {
                ReportsChangesInputPath ret = (ReportsChangesInputPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for AllScripts nodes, reached from `ReportsPath.AllScripts`.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsAllScripts")]
        public class ReportsAllScriptsPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsAllScriptsPath()
            {
            }
            public ReportsAllScriptsPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// With a non-empty node, previousPath is used as given, so a null previousPath gives
            /// "/AllScripts".
            /// </summary>
            public ReportsAllScriptsPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsAllScriptsPath Clone()
            {
                // Copying goes through the three-argument constructor and `SetPath`, so the
                // parameterless constructor is not involved.
                ReportsAllScriptsPath ret = new ReportsAllScriptsPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            public static ReportsAllScriptsPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                return ExtractPath<ReportsAllScriptsPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // A deeper path such as "/Reports/AllScripts/X" loses only its last step and
                    // gives "/Reports/AllScripts".
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsAllScriptsPath Where( ReportsAllScripts.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            /// <summary>
            /// A null value with comp "=" writes "[Name=null]" with no quotes, which differs from
            /// passing the string "null".
            /// </summary>
            public ReportsAllScriptsPath Where( ReportsAllScripts.BaseField field, string comp, object val )
            {
                ReportsAllScriptsPath ret = (ReportsAllScriptsPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for AllFields nodes, with the same members as the other wrappers in this
        /// file.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsAllFields")]
        public class ReportsAllFieldsPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsAllFieldsPath()
            {
            }
            public ReportsAllFieldsPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// An empty node name resets the path whatever previousPath holds, and a predicate
            /// passed alongside it still appends, giving "[P]" alone.
            /// </summary>
            public ReportsAllFieldsPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsAllFieldsPath Clone()
            {
                ReportsAllFieldsPath ret = new ReportsAllFieldsPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            /// <summary>
            /// Each of the three context values is read at call time, so the result follows
            /// whichever transaction context is current.
            /// </summary>
            public static ReportsAllFieldsPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                return ExtractPath<ReportsAllFieldsPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            /// <summary>
            /// Equality shorthand that forwards with "=".
            /// </summary>
            public ReportsAllFieldsPath Where( ReportsAllFields.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            public ReportsAllFieldsPath Where( ReportsAllFields.BaseField field, string comp, object val )
            {
                // The receiver keeps its path, so one base wrapper can branch into several
                // filtered paths.
                ReportsAllFieldsPath ret = (ReportsAllFieldsPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for AllChangesInput nodes, with the same members as the other wrappers in
        /// this file.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsAllChangesInput")]
        public class ReportsAllChangesInputPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsAllChangesInputPath()
            {
            }
            /// <summary>
            /// Returns this, so the call can be chained while still changing the original wrapper.
            /// </summary>
            public ReportsAllChangesInputPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            public ReportsAllChangesInputPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                // Predicate text is bracketed as given; `Where` can later append more conditions
                // to the same bracket.
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsAllChangesInputPath Clone()
            {
                ReportsAllChangesInputPath ret = new ReportsAllChangesInputPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            public static ReportsAllChangesInputPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                // The generic argument chooses this class as the result type of `ExtractPath`.
                return ExtractPath<ReportsAllChangesInputPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsAllChangesInputPath Where( ReportsAllChangesInput.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            public ReportsAllChangesInputPath Where( ReportsAllChangesInput.BaseField field, string comp, object val )
            {
                ReportsAllChangesInputPath ret = (ReportsAllChangesInputPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                // A value containing quotes, such as He said "hi", is written as "He said \"hi\""
                // inside the bracket.
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path wrapper for FieldsByWorkflow nodes, with the same members as the other wrappers in
        /// this file.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ReportsFieldsByWorkflow")]
        public class ReportsFieldsByWorkflowPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsFieldsByWorkflowPath()
            {
            }
            public ReportsFieldsByWorkflowPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// ("/Reports", "FieldsByWorkflow", null) gives "/Reports/FieldsByWorkflow" with no
            /// brackets.
            /// </summary>
            public ReportsFieldsByWorkflowPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsFieldsByWorkflowPath Clone()
            {
                ReportsFieldsByWorkflowPath ret = new ReportsFieldsByWorkflowPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            public static ReportsFieldsByWorkflowPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                // The schema root is the starting point for extraction; the complex type found
                // above is passed with it.
                return ExtractPath<ReportsFieldsByWorkflowPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // Only slashes after the first character count, so a relative path like
                    // "Reports/X" still yields "Reports".
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsFieldsByWorkflowPath Where( ReportsFieldsByWorkflow.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            public ReportsFieldsByWorkflowPath Where( ReportsFieldsByWorkflow.BaseField field, string comp, object val )
            {
                // Works on a copy, so the wrapper this is called on keeps its path unchanged.
                ReportsFieldsByWorkflowPath ret = (ReportsFieldsByWorkflowPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
        }

        [CeliumGenerated]
        [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Reports")]
        public partial class ReportsPath : BasePath, ICeliumPathWrapper
        {

            //
            //PathConstructors
            //

            public ReportsPath()
            {
            }
            /// <summary>
            /// Replaces the path of this root wrapper in place and returns it.
            /// </summary>
            public ReportsPath SetPath( string newPath )
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// A root path is usually made with an empty previousPath, for example ("", "Reports",
            /// null) gives "/Reports". The navigation methods below then extend it.
            /// </summary>
            public ReportsPath( string previousPath, string newNode, string predicate )
            {
                if( newNode == "" )
                    path = "";
                else	
                    path = previousPath + "/" + newNode;
	        
                if( predicate != null && predicate != "" )
                    path += "[" + predicate + "]";
            }

            //
            //PathMethods
            //

            public ReportsPath Clone()
            {
                // A same-type copy made through the blank constructor and `SetPath`.
                ReportsPath ret = new ReportsPath("","",null);
                ret.SetPath( path );
                return ret;
            }
            /// <summary>
            /// Yields a `ReportsPath` that matches the invocation described by the current
            /// transaction context.
            /// </summary>
            public static ReportsPath FromTransactionContext( IApplicationRepository app )
            {
                CPathExpression invocationPath = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
                Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
                Schema.ComplexType type = schema.FindElement( Utility.TransactionContext.ComplexTypeName  );
                return ExtractPath<ReportsPath>( invocationPath, schema, schema.Root, type );
            }
            public string ParentPath
            {
                get
                {
                    // "/Reports" has no slash after index 0, so a root path reports no parent.
                    if( path.IndexOf("/",1) > -1 )
                        return path.Substring( 0, path.LastIndexOf("/") );
                    else
                        return null;
                }
            }

            public ReportsPath Where( Reports.BaseField field, object val )
            {
                return Where( field, "=", val );
            }
            /// <summary>
            /// Conditions added here attach to the Reports step itself, for example
            /// "/Reports[Id=2]". Child steps added afterwards go after the bracket.
            /// </summary>
            public ReportsPath Where( Reports.BaseField field, string comp, object val )
            {
                ReportsPath ret = (ReportsPath)Clone();
                if( ret.path.EndsWith( "]" ) )
                    ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
                else	
                    ret.path += "[";
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val == null ? "" : val.ToString().Replace("\"", "\\\""); // quote any internal quotes
                ret.path += (string)field + comp + ( val == null ? "null" : quote + valString + quote ) + "]";
                return ret;
            }
            /// <summary>
            /// Each child family below offers the same five overloads: no condition, raw predicate
            /// text, field equality, field with operator, and typed predicates. Each passes the
            /// current path as previousPath, so the child path starts with this one.
            /// </summary>
            public ReportsDictionaryReportPath DictionaryReport()
            {
                return new ReportsDictionaryReportPath(path, "DictionaryReport", "" );
            }
            /// <summary>
            /// Raw predicate text goes straight into the brackets, with no quoting or escaping.
            /// </summary>
            public ReportsDictionaryReportPath DictionaryReport( string predicate )
            {
                return new ReportsDictionaryReportPath(path, "DictionaryReport", predicate );
            }
            public ReportsDictionaryReportPath DictionaryReport( ReportsDictionaryReport.BaseField field, object val )
            {
                return DictionaryReport( field, "=", val );
            }
            /// <summary>
            /// "/Reports" with a field that converts to "Title", comp "=" and val "Q1" gives
            /// "/Reports/DictionaryReport[Title="Q1"]".
            /// </summary>
            public ReportsDictionaryReportPath DictionaryReport( ReportsDictionaryReport.BaseField field, string comp, object val )
            {
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // `ToString` is called without a null check, so `val` must not be null here.
                string valString = val.ToString().Replace("\"", "\\\"");
                return new ReportsDictionaryReportPath(path, "DictionaryReport", (string)field + comp + quote + valString + quote );
            }
            public ReportsDictionaryReportPath DictionaryReport( params ReportsDictionaryReport.Predicate[] pred )
            {
                // Multiple predicates are joined with ", " inside one bracket; an empty array
                // leaves the step without brackets.
                if( pred.Length == 1 )
                    return new ReportsDictionaryReportPath(path, "DictionaryReport", pred[0].Text );
                else
                {
                    string text = "";
                    foreach( ReportsDictionaryReport.Predicate p in pred )
                        text = text + ( text != "" ? ", " : "" ) + p.Text;
                    return new ReportsDictionaryReportPath(path, "DictionaryReport", text );
                }
            }
            /// <summary>
            /// Steps to CodeGenStruc with no condition.
            /// </summary>
            public ReportsCodeGenStrucPath CodeGenStruc()
            {
                return new ReportsCodeGenStrucPath(path, "CodeGenStruc", "" );
            }
            public ReportsCodeGenStrucPath CodeGenStruc( string predicate )
            {
                return new ReportsCodeGenStrucPath(path, "CodeGenStruc", predicate );
            }
            public ReportsCodeGenStrucPath CodeGenStruc( ReportsCodeGenStruc.BaseField field, object val )
            {
                return CodeGenStruc( field, "=", val );
            }
            /// <summary>
            /// Two quotes are added around string, date, expression and wrapper values only; an int
            /// 4 gives "CodeGenStruc[N=4]".
            /// </summary>
            public ReportsCodeGenStrucPath CodeGenStruc( ReportsCodeGenStruc.BaseField field, string comp, object val )
            {
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val.ToString().Replace("\"", "\\\"");
                return new ReportsCodeGenStrucPath(path, "CodeGenStruc", (string)field + comp + quote + valString + quote );
            }
            public ReportsCodeGenStrucPath CodeGenStruc( params ReportsCodeGenStruc.Predicate[] pred )
            {
                if( pred.Length == 1 )
                    return new ReportsCodeGenStrucPath(path, "CodeGenStruc", pred[0].Text );
                else
                {
                    // The accumulated-text check puts commas only between non-empty pieces.
                    string text = "";
                    foreach( ReportsCodeGenStruc.Predicate p in pred )
                        text = text + ( text != "" ? ", " : "" ) + p.Text;
                    return new ReportsCodeGenStrucPath(path, "CodeGenStruc", text );
                }
            }
            /// <summary>
            /// Steps to Changes with no condition; the returned wrapper can still be narrowed with
            /// `Where`.
            /// </summary>
            public ReportsChangesPath Changes()
            {
                return new ReportsChangesPath(path, "Changes", "" );
            }
            public ReportsChangesPath Changes( string predicate )
            {
                return new ReportsChangesPath(path, "Changes", predicate );
            }
            public ReportsChangesPath Changes( ReportsChanges.BaseField field, object val )
            {
                return Changes( field, "=", val );
            }
            /// <summary>
            /// The operator is inserted exactly as passed, so "&gt;" with 10 gives
            /// "Changes[Count&gt;10]" when the field converts to "Count".
            /// </summary>
            public ReportsChangesPath Changes( ReportsChanges.BaseField field, string comp, object val )
            {
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val.ToString().Replace("\"", "\\\"");
                return new ReportsChangesPath(path, "Changes", (string)field + comp + quote + valString + quote );
            }
            public ReportsChangesPath Changes( params ReportsChanges.Predicate[] pred )
            {
                if( pred.Length == 1 )
                    return new ReportsChangesPath(path, "Changes", pred[0].Text );
                else
                {
                    // Same joining rule as the other predicate lists: "A=1" and "B=2" become
                    // "ChangesInput[A=1, B=2]" in the ChangesInput form.
                    string text = "";
                    foreach( ReportsChanges.Predicate p in pred )
                        text = text + ( text != "" ? ", " : "" ) + p.Text;
                    return new ReportsChangesPath(path, "Changes", text );
                }
            }
            /// <summary>
            /// Steps to ChangesInput with no condition.
            /// </summary>
            public ReportsChangesInputPath ChangesInput()
            {
                return new ReportsChangesInputPath(path, "ChangesInput", "" );
            }
            public ReportsChangesInputPath ChangesInput( string predicate )
            {
                return new ReportsChangesInputPath(path, "ChangesInput", predicate );
            }
            public ReportsChangesInputPath ChangesInput( ReportsChangesInput.BaseField field, object val )
            {
                return ChangesInput( field, "=", val );
            }
            /// <summary>
            /// Embedded quotes in the value are backslash-escaped before quoting.
            /// </summary>
            public ReportsChangesInputPath ChangesInput( ReportsChangesInput.BaseField field, string comp, object val )
            {
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string valString = val.ToString().Replace("\"", "\\\"");
                return new ReportsChangesInputPath(path, "ChangesInput", (string)field + comp + quote + valString + quote );
            }
            public ReportsChangesInputPath ChangesInput( params ReportsChangesInput.Predicate[] pred )
            {
                if( pred.Length == 1 )
                    return new ReportsChangesInputPath(path, "ChangesInput", pred[0].Text );
                else
                {
                    string text = "";
                    foreach( ReportsChangesInput.Predicate p in pred )
                        text = text + ( text != "" ? ", " : "" ) + p.Text;
                    return new ReportsChangesInputPath(path, "ChangesInput", text );
                }
            }
            /// <summary>
            /// Steps to AllScripts with no condition.
            /// </summary>
            public ReportsAllScriptsPath AllScripts()
            {
                return new ReportsAllScriptsPath(path, "AllScripts", "" );
            }
            public ReportsAllScriptsPath AllScripts( string predicate )
            {
                return new ReportsAllScriptsPath(path, "AllScripts", predicate );
            }
            public ReportsAllScriptsPath AllScripts( ReportsAllScripts.BaseField field, object val )
            {
                // Forwards to the three-argument `AllScripts` overload with "=" as the operator.
                return AllScripts( field, "=", val );
            }
        }

    }
}
