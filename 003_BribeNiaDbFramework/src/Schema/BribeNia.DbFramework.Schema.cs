/*
 * Builds textual path expressions over a schema-backed data model by chaining typed wrapper
 * objects, each holding one path string kept in the field inherited from BasePath. A navigation
 * call such as SubFolder, Version or Level returns a new wrapper of the child's type. Its path is
 * the parent path plus "/" plus the node name, followed by an optional bracketed predicate. Where
 * clones the wrapper and adds a field condition inside the final bracket group. Predicates are
 * plain text made of a field name, a comparison and a value. Strings, dates, path expressions and
 * other wrappers are quoted, and embedded double quotes are backslash-escaped.
 * FromTransactionContext starts a chain from the ambient transaction context instead of a literal
 * path, and SetPath is the only member shown that changes the receiver.
 */
namespace BribeNia.DbFramework.Schema {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using ZenriNex;
    
    
    /// Wrapper for path building of XMLSchema code model
    public partial class PathBuilder {
        public partial class AdhocReportConfigPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            
            /// <summary>
            /// Each child step of the report-config wrapper (Level, RenderScript, RequiredRoles,
            /// RequiredModules, FilterPrepareScript) comes in the same overload family. This form
            /// passes a ready-made predicate through untouched. For a path "/Cfg", predicate Id=3
            /// gives "/Cfg/Level[Id=3]", while null or "" gives "/Cfg/Level".
            /// </summary>
            public PathBuilder.AdhocReportConfigLevelPath Level (string predicate) {
                return new PathBuilder.AdhocReportConfigLevelPath (path, "Level", predicate);
            }
            /// <summary>
            /// Equality shorthand: forwards to the three-argument overload with comp "=".
            /// </summary>
            public PathBuilder.AdhocReportConfigLevelPath Level (AdhocReportConfigLevel.BaseField field, object val) {
                return Level (field, "=", val);
            }
            public PathBuilder.AdhocReportConfigLevelPath Level (AdhocReportConfigLevel.BaseField field, string comp, object val) {
                // Strings, DateTime values, compiled path expressions and other path wrappers are
                // wrapped in double quotes, and any other value (an int, a bool) is written bare.
                // So val 5 gives Field=5, and val "x" gives Field="x".
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                // val must be non-null here because ToString is called on it directly. A DateTime
                // is written in its parameterless ToString form, which follows the current
                // culture. Embedded double quotes become \" so a value a"b stays inside its quotes
                // as a\"b.
                string safeval = val.ToString().Replace("\"","\\\"");
                // No spaces are inserted and comp is copied verbatim. For example, field Name,
                // comp "!=" and val "a" give Name!="a", and the result is bracketed by the
                // constructor.
                return new PathBuilder.AdhocReportConfigLevelPath (path, "Level", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// One predicate is used as its Text. Several are joined with ", " into a single
            /// bracket group, so P1, P2 gives [t1, t2]. Calling with no arguments leaves the joined
            /// text empty, so the constructor adds no brackets and the step is a plain "/Level".
            /// </summary>
            public PathBuilder.AdhocReportConfigLevelPath Level (params AdhocReportConfigLevel.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.AdhocReportConfigLevelPath (path, "Level", pred[0].Text);
                } else {
                    string s = "";
                    foreach (AdhocReportConfigLevel.Predicate p in pred) {
                     // The separator is added only after s holds text, so the joined list never
                     // starts with a comma.
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.AdhocReportConfigLevelPath(path, "Level", s);
                }
            }
            /// <summary>
            /// The empty predicate makes the constructor skip the brackets, giving
            /// "/…/RenderScript" with no condition.
            /// </summary>
            public PathBuilder.AdhocReportConfigRenderScriptPath RenderScript () {
                return new PathBuilder.AdhocReportConfigRenderScriptPath (path, "RenderScript", "");
            }
            /// <summary>
            /// The caller's predicate text is inserted unchanged, with no quoting or escaping
            /// applied.
            /// </summary>
            public PathBuilder.AdhocReportConfigRenderScriptPath RenderScript (string predicate) {
                return new PathBuilder.AdhocReportConfigRenderScriptPath (path, "RenderScript", predicate);
            }
            public PathBuilder.AdhocReportConfigRenderScriptPath RenderScript (AdhocReportConfigRenderScript.BaseField field, object val) {
                return RenderScript (field, "=", val);
            }
            /// <summary>
            /// Same quoting and escaping as the Level field overload; a null val is not accepted
            /// because ToString is called on it.
            /// </summary>
            public PathBuilder.AdhocReportConfigRenderScriptPath RenderScript (AdhocReportConfigRenderScript.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.AdhocReportConfigRenderScriptPath (path, "RenderScript", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// Joins several predicates into one bracket group as Level does; a single predicate is
            /// used as it is.
            /// </summary>
            public PathBuilder.AdhocReportConfigRenderScriptPath RenderScript (params AdhocReportConfigRenderScript.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.AdhocReportConfigRenderScriptPath (path, "RenderScript", pred[0].Text);
                } else {
                    string s = "";
                    foreach (AdhocReportConfigRenderScript.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.AdhocReportConfigRenderScriptPath(path, "RenderScript", s);
                }
            }
            /// <summary>
            /// Steps to RequiredRoles with no predicate.
            /// </summary>
            public PathBuilder.AdhocReportConfigRequiredRolesPath RequiredRoles () {
                return new PathBuilder.AdhocReportConfigRequiredRolesPath (path, "RequiredRoles", "");
            }
            public PathBuilder.AdhocReportConfigRequiredRolesPath RequiredRoles (string predicate) {
                return new PathBuilder.AdhocReportConfigRequiredRolesPath (path, "RequiredRoles", predicate);
            }
            public PathBuilder.AdhocReportConfigRequiredRolesPath RequiredRoles (AdhocReportConfigRequiredRoles.BaseField field, object val) {
                return RequiredRoles (field, "=", val);
            }
            /// <summary>
            /// For example, a string value r1 under comp "=" yields RequiredRoles[Field="r1"],
            /// where Field is the field's string conversion.
            /// </summary>
            public PathBuilder.AdhocReportConfigRequiredRolesPath RequiredRoles (AdhocReportConfigRequiredRoles.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.AdhocReportConfigRequiredRolesPath (path, "RequiredRoles", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// Several predicates share one bracket group, separated by ", ".
            /// </summary>
            public PathBuilder.AdhocReportConfigRequiredRolesPath RequiredRoles (params AdhocReportConfigRequiredRoles.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.AdhocReportConfigRequiredRolesPath (path, "RequiredRoles", pred[0].Text);
                } else {
                    string s = "";
                    foreach (AdhocReportConfigRequiredRoles.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.AdhocReportConfigRequiredRolesPath(path, "RequiredRoles", s);
                }
            }
            /// <summary>
            /// The result is a FeatureModuleListPath, so its Where, Clone and ParentPath members
            /// apply to the returned step.
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules () {
                return new PathBuilder.FeatureModuleListPath (path, "RequiredModules", "");
            }
            public PathBuilder.FeatureModuleListPath RequiredModules (string predicate) {
                return new PathBuilder.FeatureModuleListPath (path, "RequiredModules", predicate);
            }
            public PathBuilder.FeatureModuleListPath RequiredModules (FeatureModuleList.BaseField field, object val) {
                return RequiredModules (field, "=", val);
            }
            /// <summary>
            /// Numeric values stay unquoted here too, e.g. Count with "&gt;" and 2 gives
            /// RequiredModules[Count&gt;2].
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules (FeatureModuleList.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.FeatureModuleListPath (path, "RequiredModules", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// Same single-or-joined predicate handling as the other steps of this wrapper.
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules (params FeatureModuleList.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.FeatureModuleListPath (path, "RequiredModules", pred[0].Text);
                } else {
                    string s = "";
                    foreach (FeatureModuleList.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", s);
                }
            }
            /// <summary>
            /// The FilterPrepareScript step follows the same five-overload pattern, returning its
            /// own path type.
            /// </summary>
            public PathBuilder.AdhocReportConfigFilterPrepareScriptPath FilterPrepareScript () {
                return new PathBuilder.AdhocReportConfigFilterPrepareScriptPath (path, "FilterPrepareScript", "");
            }
            public PathBuilder.AdhocReportConfigFilterPrepareScriptPath FilterPrepareScript (string predicate) {
                return new PathBuilder.AdhocReportConfigFilterPrepareScriptPath (path, "FilterPrepareScript", predicate);
            }
            public PathBuilder.AdhocReportConfigFilterPrepareScriptPath FilterPrepareScript (AdhocReportConfigFilterPrepareScript.BaseField field, object val) {
                return FilterPrepareScript (field, "=", val);
            }
            /// <summary>
            /// val must be non-null; the quote choice and escaping match the other step overloads.
            /// </summary>
            public PathBuilder.AdhocReportConfigFilterPrepareScriptPath FilterPrepareScript (AdhocReportConfigFilterPrepareScript.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.AdhocReportConfigFilterPrepareScriptPath (path, "FilterPrepareScript", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// With no arguments this yields an unbracketed "/…/FilterPrepareScript", the same path
            /// as the parameterless overload.
            /// </summary>
            public PathBuilder.AdhocReportConfigFilterPrepareScriptPath FilterPrepareScript (params AdhocReportConfigFilterPrepareScript.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.AdhocReportConfigFilterPrepareScriptPath (path, "FilterPrepareScript", pred[0].Text);
                } else {
                    string s = "";
                    foreach (AdhocReportConfigFilterPrepareScript.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.AdhocReportConfigFilterPrepareScriptPath(path, "FilterPrepareScript", s);
                }
            }
        }
        
        /// <summary>
        /// Wrapper for paths ending at a FieldFormatting node. It has no child steps, so it is
        /// refined only by Where or shortened via ParentPath. The XmlType attribute ties it to the
        /// schema type name under the namespace given.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldFormatting")]
        public class FieldFormattingPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            /// <summary>
            /// Overwrites the path in place and returns the same instance for chaining. Clone
            /// depends on it, and it is the one member here that mutates a wrapper.
            /// </summary>
            public PathBuilder.FieldFormattingPath SetPath (string newPath) { path = newPath; return this; }
            /// <summary>
            /// Leaves path as BasePath initializes it, so a path is normally supplied through
            /// SetPath afterwards.
            /// </summary>
            public FieldFormattingPath () {
            }
            /// <summary>
            /// Joins previousPath, "/" and newNode, then appends "[predicate]" only when the
            /// predicate is neither null nor empty. For example, ("/Docs", "Version", "Id=1") gives
            /// "/Docs/Version[Id=1]". An empty newNode discards previousPath and yields "", which
            /// Clone uses to start blank.
            /// </summary>
            public FieldFormattingPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// Builds a blank wrapper and sets it to this path, so later edits to the copy, such as
            /// Where, leave the receiver unchanged.
            /// </summary>
            public PathBuilder.FieldFormattingPath Clone () {
                return new PathBuilder.FieldFormattingPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Compiles the invocation XPath from the current transaction context and looks up the
            /// schema by URI through the app's host. It then finds the complex type by name in that
            /// schema, and BasePath.ExtractPath turns expression, schema, root and type into a
            /// wrapper of this type. The context must hold all three values, since the schema must
            /// be found before the type can be looked up.
            /// </summary>
            public static PathBuilder.FieldFormattingPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.FieldFormattingPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// Cuts at the last "/". The search for a "/" starts at index 1, so the leading slash
            /// of a one-step path is ignored. Thus "/Docs/SubFolder" gives "/Docs", and "/Docs"
            /// gives null.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.FieldFormattingPath Where (FieldFormatting.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// Works on a clone. If the path already ends in "]", the condition joins that bracket
            /// group; otherwise a new group is opened. So "/Docs[Name=\"a\"]" with (Size, "&gt;",
            /// 5) gives "/Docs[Name=\"a\", Size&gt;5]", and "/Docs" gives "/Docs[Size&gt;5]".
            /// </summary>
            public PathBuilder.FieldFormattingPath Where (FieldFormatting.BaseField field, string comp, object val) {
                PathBuilder.FieldFormattingPath p = Clone();
                // Dropping the final "]" and adding ", " keeps every Where condition in the last
                // group rather than stacking a second bracket pair.
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                // Here a null val is accepted. It skips ToString and quoting and is written as the
                // bare word null, so (Owner, null) gives [Owner=null].
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    
        
        /// <summary>
        /// Wrapper for FeatureModuleList paths, reached from the report-config wrapper's
        /// RequiredModules step. It has the same construction, cloning, context and Where members
        /// as FieldFormattingPath.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FeatureModuleList")]
        public class FeatureModuleListPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.FeatureModuleListPath SetPath (string newPath) { path = newPath; return this; }
            public FeatureModuleListPath () {
            }
            /// <summary>
            /// A non-empty newNode appends "/newNode" to previousPath, and a non-empty predicate
            /// adds one bracket group.
            /// </summary>
            public FeatureModuleListPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// Returns an independent wrapper with the same path, so Where never alters the
            /// receiver.
            /// </summary>
            public PathBuilder.FeatureModuleListPath Clone () {
                return new PathBuilder.FeatureModuleListPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Requires the transaction context to supply the invocation XPath, schema URI and
            /// complex type name; the typed result comes from BasePath.ExtractPath.
            /// </summary>
            public static PathBuilder.FeatureModuleListPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.FeatureModuleListPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// For example, "/Cfg/RequiredModules[Id=1]" gives "/Cfg". A path with no "/" after its
            /// first character gives null.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.FeatureModuleListPath Where (FeatureModuleList.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// For example, "/Cfg/RequiredModules" with (Name, "=", "m") becomes
            /// "/Cfg/RequiredModules[Name=\"m\"]" on the copy.
            /// </summary>
            public PathBuilder.FeatureModuleListPath Where (FeatureModuleList.BaseField field, string comp, object val) {
                PathBuilder.FeatureModuleListPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    
        
        /// <summary>
        /// Wrapper for DocumentsVersion paths, produced by the Version step of DocumentsPath. It
        /// only refines itself with Where or moves up with ParentPath.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="DocumentsVersion")]
        public class DocumentsVersionPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.DocumentsVersionPath SetPath (string newPath) { path = newPath; return this; }
            public DocumentsVersionPath () {
            }
            /// <summary>
            /// For example, ("/Docs", "Version", "") gives "/Docs/Version", since an empty
            /// predicate adds no brackets.
            /// </summary>
            public DocumentsVersionPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            public PathBuilder.DocumentsVersionPath Clone () {
                return new PathBuilder.DocumentsVersionPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Builds the wrapper from the ambient transaction context in the same order: compile
            /// the expression, find the schema, then the complex type.
            /// </summary>
            public static PathBuilder.DocumentsVersionPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.DocumentsVersionPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// "/Docs/Version[No=2]" gives "/Docs".
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.DocumentsVersionPath Where (DocumentsVersion.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// Adding a second condition merges it into the existing group: "/Docs/Version[No=2]"
            /// with (State, "=", "x") gives "/Docs/Version[No=2, State=\"x\"]".
            /// </summary>
            public PathBuilder.DocumentsVersionPath Where (DocumentsVersion.BaseField field, string comp, object val) {
                PathBuilder.DocumentsVersionPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    
        
        /// <summary>
        /// Wrapper for DocumentsAuditTrail paths, produced by the AuditTrail step of DocumentsPath.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="DocumentsAuditTrail")]
        public class DocumentsAuditTrailPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.DocumentsAuditTrailPath SetPath (string newPath) { path = newPath; return this; }
            public DocumentsAuditTrailPath () {
            }
            /// <summary>
            /// Same assembly rule: previousPath, "/", newNode, then an optional bracketed
            /// predicate.
            /// </summary>
            public DocumentsAuditTrailPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// The copy starts empty and is then assigned this path; the receiver stays untouched.
            /// </summary>
            public PathBuilder.DocumentsAuditTrailPath Clone () {
                return new PathBuilder.DocumentsAuditTrailPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Each lookup depends on values read from the current transaction context, so it needs
            /// one in place when called.
            /// </summary>
            public static PathBuilder.DocumentsAuditTrailPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.DocumentsAuditTrailPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// The search starts past the first character, so "/AuditTrail" alone gives null.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.DocumentsAuditTrailPath Where (DocumentsAuditTrail.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// Quoting follows the value's type: a DateTime is quoted, and an int is not. So (At,
            /// "&gt;", 3) gives [At&gt;3].
            /// </summary>
            public PathBuilder.DocumentsAuditTrailPath Where (DocumentsAuditTrail.BaseField field, string comp, object val) {
                PathBuilder.DocumentsAuditTrailPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    
        
        /// <summary>
        /// Wrapper for Documents paths and the only one here with child steps. SubFolder returns
        /// this same type, so folders nest to any depth, e.g. "/Docs/SubFolder/SubFolder". Version
        /// and AuditTrail hand off to their own wrapper types.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="Documents")]
        public class DocumentsPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.DocumentsPath SetPath (string newPath) { path = newPath; return this; }
            public DocumentsPath () {
            }
            /// <summary>
            /// For example, ("/Docs", "SubFolder", "Name=\"a\"") gives
            /// "/Docs/SubFolder[Name=\"a\"]".
            /// </summary>
            public DocumentsPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// Lets Where and chained steps work on a copy without touching this wrapper.
            /// </summary>
            public PathBuilder.DocumentsPath Clone () {
                return new PathBuilder.DocumentsPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Requires the transaction context's XPath, schema URI and type name; ExtractPath
            /// builds the typed wrapper from them.
            /// </summary>
            public static PathBuilder.DocumentsPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.DocumentsPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// "/Docs/SubFolder" gives "/Docs", and "/Docs" gives null.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.DocumentsPath Where (Documents.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// The receiver is unchanged. "/Docs" with (Name, "=", "a") gives "/Docs[Name=\"a\"]"
            /// on the clone.
            /// </summary>
            public PathBuilder.DocumentsPath Where (Documents.BaseField field, string comp, object val) {
                PathBuilder.DocumentsPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
            /// <summary>
            /// The result is another DocumentsPath, so SubFolder, Version and AuditTrail can be
            /// chained again from it.
            /// </summary>
            public PathBuilder.DocumentsPath SubFolder () {
                return new PathBuilder.DocumentsPath (path, "SubFolder", "");
            }
            /// <summary>
            /// The predicate text is used as given inside one bracket group.
            /// </summary>
            public PathBuilder.DocumentsPath SubFolder (string predicate) {
                return new PathBuilder.DocumentsPath (path, "SubFolder", predicate);
            }
            public PathBuilder.DocumentsPath SubFolder (Documents.BaseField field, object val) {
                return SubFolder (field, "=", val);
            }
            /// <summary>
            /// val must be non-null. Strings, dates, path expressions and wrappers are quoted, with
            /// embedded quotes escaped as \".
            /// </summary>
            public PathBuilder.DocumentsPath SubFolder (Documents.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.DocumentsPath (path, "SubFolder", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// Several predicates are joined with ", " into one group; none gives an unbracketed
            /// SubFolder step.
            /// </summary>
            public PathBuilder.DocumentsPath SubFolder (params Documents.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.DocumentsPath (path, "SubFolder", pred[0].Text);
                } else {
                    string s = "";
                    foreach (Documents.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.DocumentsPath(path, "SubFolder", s);
                }
            }
            /// <summary>
            /// Switches to the DocumentsVersionPath type, whose Where then refines the version
            /// step.
            /// </summary>
            public PathBuilder.DocumentsVersionPath Version () {
                return new PathBuilder.DocumentsVersionPath (path, "Version", "");
            }
            public PathBuilder.DocumentsVersionPath Version (string predicate) {
                return new PathBuilder.DocumentsVersionPath (path, "Version", predicate);
            }
            public PathBuilder.DocumentsVersionPath Version (DocumentsVersion.BaseField field, object val) {
                return Version (field, "=", val);
            }
            /// <summary>
            /// For example, (No, "&gt;=", 3) gives "/…/Version[No&gt;=3]".
            /// </summary>
            public PathBuilder.DocumentsVersionPath Version (DocumentsVersion.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.DocumentsVersionPath (path, "Version", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// Joins the predicate texts into one bracket group when more than one is passed.
            /// </summary>
            public PathBuilder.DocumentsVersionPath Version (params DocumentsVersion.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.DocumentsVersionPath (path, "Version", pred[0].Text);
                } else {
                    string s = "";
                    foreach (DocumentsVersion.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.DocumentsVersionPath(path, "Version", s);
                }
            }
            /// <summary>
            /// Switches to the DocumentsAuditTrailPath type for the audit-trail step.
            /// </summary>
            public PathBuilder.DocumentsAuditTrailPath AuditTrail () {
                return new PathBuilder.DocumentsAuditTrailPath (path, "AuditTrail", "");
            }
            public PathBuilder.DocumentsAuditTrailPath AuditTrail (string predicate) {
                return new PathBuilder.DocumentsAuditTrailPath (path, "AuditTrail", predicate);
            }
            public PathBuilder.DocumentsAuditTrailPath AuditTrail (DocumentsAuditTrail.BaseField field, object val) {
                return AuditTrail (field, "=", val);
            }
            /// <summary>
            /// val must be non-null; quoting depends on the value's type as in the other step
            /// overloads.
            /// </summary>
            public PathBuilder.DocumentsAuditTrailPath AuditTrail (DocumentsAuditTrail.BaseField field, string comp, object val) {
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = val.ToString().Replace("\"","\\\"");
                return new PathBuilder.DocumentsAuditTrailPath (path, "AuditTrail", (string)field + comp + qt + safeval + qt);
            }
            /// <summary>
            /// A single predicate is used as its Text; several share one bracket group.
            /// </summary>
            public PathBuilder.DocumentsAuditTrailPath AuditTrail (params DocumentsAuditTrail.Predicate[] pred) {
                if (pred.Length == 1) {
                   return new PathBuilder.DocumentsAuditTrailPath (path, "AuditTrail", pred[0].Text);
                } else {
                    string s = "";
                    foreach (DocumentsAuditTrail.Predicate p in pred) {
                     s += (s != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.DocumentsAuditTrailPath(path, "AuditTrail", s);
                }
            }
        }
    
        
        /// <summary>
        /// Wrapper for StandingDataFTUsers paths. None of the wrappers here navigate to it, so it
        /// is created via its constructor, SetPath or FromTransactionContext.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTUsers")]
        public class StandingDataFTUsersPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.StandingDataFTUsersPath SetPath (string newPath) { path = newPath; return this; }
            public StandingDataFTUsersPath () {
            }
            /// <summary>
            /// For example, ("", "StandingDataFTUsers", "") gives "/StandingDataFTUsers", because
            /// an empty previousPath still gets the "/" separator.
            /// </summary>
            public StandingDataFTUsersPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// Independent copy used by Where.
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath Clone () {
                return new PathBuilder.StandingDataFTUsersPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Starts a StandingDataFTUsers chain from the transaction context's XPath, schema URI
            /// and type name.
            /// </summary>
            public static PathBuilder.StandingDataFTUsersPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataFTUsersPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// "/StandingDataFTUsers" has no "/" past index 0, so it gives null.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.StandingDataFTUsersPath Where (StandingDataFTUsers.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// Conditions accumulate in the last group: two Where calls give [A=1, B=2].
            /// </summary>
            public PathBuilder.StandingDataFTUsersPath Where (StandingDataFTUsers.BaseField field, string comp, object val) {
                PathBuilder.StandingDataFTUsersPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    
        
        /// <summary>
        /// Wrapper for StandingDataFTUserGroups paths, created like the users wrapper: via
        /// constructor, SetPath or FromTransactionContext.
        /// </summary>
        [ZenriNex.CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="StandingDataFTUserGroups")]
        public class StandingDataFTUserGroupsPath : ZenriNex.BasePath,
                ZenriNex.ICeliumPathWrapper {
            public PathBuilder.StandingDataFTUserGroupsPath SetPath (string newPath) { path = newPath; return this; }
            public StandingDataFTUserGroupsPath () {
            }
            /// <summary>
            /// A non-empty predicate adds one bracket group after the node; an empty one adds none.
            /// </summary>
            public StandingDataFTUserGroupsPath (string previousPath, string newNode, string predicate) {
               if (newNode == "") {
                           path = "";
                       } else {
                           path = previousPath + "/" + newNode;
                       }
                       if (predicate != null && predicate != "") {
                           path += "[" + predicate + "]";
                       }
            }
    
            /// <summary>
            /// The clone carries the same path string, so the receiver is unaffected by Where.
            /// </summary>
            public PathBuilder.StandingDataFTUserGroupsPath Clone () {
                return new PathBuilder.StandingDataFTUserGroupsPath ("", "", (string) null).SetPath (path);
            }   
            /// <summary>
            /// Requires all three transaction-context values; ExtractPath returns the typed
            /// wrapper.
            /// </summary>
            public static PathBuilder.StandingDataFTUserGroupsPath FromTransactionContext (ZenriNex.IApplicationRepository app) {
                ZenriNex.CPathExpression exp = ZenriNex.CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.StandingDataFTUserGroupsPath>(exp, schema, schema.Root, ct);
            }
            
            /// <summary>
            /// Cuts the path at its last "/", or returns null for a single-step path.
            /// </summary>
            public string ParentPath {
                get {  return path.IndexOf("/",1) > -1 ? path.Substring(0, path.LastIndexOf("/")) : null; }
            }               
            /// Clone path and add predicate enforcing field = val
            public PathBuilder.StandingDataFTUserGroupsPath Where (StandingDataFTUserGroups.BaseField field, object val) { return Where (field, "=", val); }
            /// <summary>
            /// A null val is written as the bare word null. Other values are quoted or left bare by
            /// type, then appended to the final bracket group of the clone.
            /// </summary>
            public PathBuilder.StandingDataFTUserGroupsPath Where (StandingDataFTUserGroups.BaseField field, string comp, object val) {
                PathBuilder.StandingDataFTUserGroupsPath p = Clone();
                if (p.path.EndsWith("]")) {
                       p.path = p.path.Substring(0, p.path.Length-1) + ", ";
                } else {
                           p.path += "[";
                }
                string qt = ((val is string || val is System.DateTime || val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper) ? "\"" : "");
                string safeval = ((val == null) ? "" : val.ToString().Replace("\"","\\\""));
                p.path += (string)field + comp + ((val == null) ? "null" : qt + safeval + qt) + "]";
                return p;
            }
        }
    }
}
