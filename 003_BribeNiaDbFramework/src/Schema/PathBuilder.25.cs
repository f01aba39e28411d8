/*
 * Builds slash-separated path strings with bracketed predicates for nine schema types, each
 * handled by its own nested class of the partial PathBuilder. Every class keeps its text in the
 * inherited path field. The three-argument constructor appends a node and an optional predicate to
 * a parent path. Where adds comparisons to a clone, so the receiver is left unchanged. Child
 * methods such as More and OptionalServerDetails step into another path type by passing the
 * current path as the parent. FromTransactionContext instead derives a path from the ambient
 * transaction context and the repository's schemas.
 */
using ZenriNex;
using System;
using System.Xml.Serialization;
namespace BribeNia.DbFramework.Schema
{
    public partial class PathBuilder
    {

        /// <summary>
        /// Typed path for BL__ApplicationsChangeDataStore. Besides the shared builder members, it
        /// can step into OptionalServerDetails, which returns that child's own path type so its
        /// field set applies to the next filters.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsChangeDataStore")]
        public class BL__ApplicationsChangeDataStorePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites the path in place and returns the same instance, so the receiver itself
            /// changes. Clone relies on this to copy the text into a fresh object.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStorePath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            /// <summary>
            /// Gives XmlSerializer, which the XmlType attribute is for, the public parameterless
            /// constructor it needs. The path is left as the base class initialises it.
            /// </summary>
            public BL__ApplicationsChangeDataStorePath() { }
            /// <summary>
            /// Joins the parent and the node with a slash, then wraps a non-empty predicate in
            /// brackets. Example: ("/Root", "Item", "Id=1") gives "/Root/Item[Id=1]". A null or
            /// empty predicate gives "/Root/Item".
            /// </summary>
            public BL__ApplicationsChangeDataStorePath(String previousPath, String newNode, String predicate)
            {
                // An empty node discards previousPath entirely. Clone uses this to get a blank
                // instance before SetPath fills it.
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Returns a separate object with the same path text. Strings are immutable, so later
            /// edits to the copy's path leave this instance unchanged.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStorePath Clone()
            {
                return new PathBuilder.BL__ApplicationsChangeDataStorePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Reads three values from the static TransactionContext. The invocation XPath is
            /// compiled, the schema URI is resolved through app.Host, and the complex type name is
            /// looked up in that schema. All of these go to BasePath.ExtractPath, which produces
            /// this path type, so the result depends on whichever transaction context is current at
            /// the call.
            /// </summary>
            public static BL__ApplicationsChangeDataStorePath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsChangeDataStorePath>(expr, schema, schema.Root, ct);
            }

            /// <summary>
            /// Cuts the path at its last slash. Example: in "/Root/Item" the search from index 1
            /// finds a slash at 5, so the result is "/Root". A single-level "/Root" has no slash
            /// after index 0, so null is returned.
            /// </summary>
            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            /// <summary>
            /// Shorthand for an equality comparison through the three-argument Where.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStorePath Where(BL__ApplicationsChangeDataStore.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Works on a clone, so the receiver stays usable for other branches of a query. If the
            /// path already ends in a predicate, its closing bracket is replaced by ", " so the new
            /// comparison joins the same bracket. Otherwise a new bracket opens.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStorePath Where(BL__ApplicationsChangeDataStore.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                // Strings, DateTime values, compiled expressions and other path wrappers are
                // quoted. Numbers, booleans and any other types are written bare.
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                // Embedded double quotes are escaped with a backslash so they cannot end the
                // quoted literal early.
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // Example: on "/Root/Item[Id=5]", Where(field Name, "!=", "a") yields
                // "/Root/Item[Id=5, Name!="a"]". A null val writes the bare word null with no
                // quotes.
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

            /// <summary>
            /// Steps to the OptionalServerDetails child with no filter; the empty predicate adds no
            /// brackets.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath OptionalServerDetails()
            {
                return new PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(this.path, "OptionalServerDetails", "");
            }

            public PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath OptionalServerDetails(String predicate)
            {
                return new PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(this.path, "OptionalServerDetails", predicate);
            }

            /// <summary>
            /// Equality shorthand for the field-based overload below.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath OptionalServerDetails(BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field, Object val)
            {
                return this.OptionalServerDetails(field, "=", val);
            }

            /// <summary>
            /// Builds a single comparison as the child's predicate, quoting by the same type rules
            /// as Where. val must be non-null here, because ToString is called on it directly.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath OptionalServerDetails(BL__ApplicationsChangeDataStoreOptionalServerDetails.BaseField field, String comp, Object val)
            {
                var q = (val is string) || (val is DateTime) || (val is ZenriNex.CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(this.path, "OptionalServerDetails", (string)field + comp + q + value + q);
            }

            /// <summary>
            /// A single predicate's Text is used as it stands. Several are joined with ", " into
            /// one bracket, so texts A=1 and B=2 give OptionalServerDetails[A=1, B=2]. With no
            /// arguments tx stays empty and the child path gets no predicate.
            /// </summary>
            public PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath OptionalServerDetails(params BL__ApplicationsChangeDataStoreOptionalServerDetails.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(this.path, "OptionalServerDetails", pred[0].Text);
                else
                {
                    var tx = "";
                    foreach (var p in pred)
                    {
                        tx += (tx != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.BL__ApplicationsChangeDataStoreOptionalServerDetailsPath(this.path, "OptionalServerDetails", tx);
                }
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsExportJSONToFile. It has only the common members and no
        /// child steps, so its paths end at this node or gain predicates through Where.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsExportJSONToFile")]
        public class BL__ApplicationsExportJSONToFilePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ApplicationsExportJSONToFilePath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsExportJSONToFilePath() { }
            /// <summary>
            /// Example: ("/App", "Export", null) gives "/App/Export". The null predicate fails the
            /// guard, so nothing is appended.
            /// </summary>
            public BL__ApplicationsExportJSONToFilePath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Where depends on this copy to append to the path without altering the instance it
            /// was called on.
            /// </summary>
            public PathBuilder.BL__ApplicationsExportJSONToFilePath Clone()
            {
                return new PathBuilder.BL__ApplicationsExportJSONToFilePath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// The order matters: the schema must be found before the element is looked up in it.
            /// Both results go to ExtractPath together with the compiled invocation XPath.
            /// </summary>
            public static BL__ApplicationsExportJSONToFilePath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsExportJSONToFilePath>(expr, schema, schema.Root, ct);
            }

            /// <summary>
            /// Returns everything before the final slash, or null when no slash follows the first
            /// character.
            /// </summary>
            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ApplicationsExportJSONToFilePath Where(BL__ApplicationsExportJSONToFile.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Example: on "/App/Export" with field Flag and val true, no bracket exists yet and a
            /// bool is not quoted. The result is "/App/Export[Flag=True]", because bool.ToString
            /// gives True.
            /// </summary>
            public PathBuilder.BL__ApplicationsExportJSONToFilePath Where(BL__ApplicationsExportJSONToFile.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsMergeFromMaster. It has the same construction, cloning,
        /// context lookup and filtering members as the other classes here, and no child navigation.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsMergeFromMaster")]
        public class BL__ApplicationsMergeFromMasterPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            /// <summary>
            /// Mutates this instance, so call Clone first when the original path must survive.
            /// </summary>
            public PathBuilder.BL__ApplicationsMergeFromMasterPath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsMergeFromMasterPath() { }
            /// <summary>
            /// An empty newNode yields an empty path. A non-empty predicate is still bracketed onto
            /// it, so ("/M", "", "x") gives "[x]".
            /// </summary>
            public BL__ApplicationsMergeFromMasterPath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            public PathBuilder.BL__ApplicationsMergeFromMasterPath Clone()
            {
                return new PathBuilder.BL__ApplicationsMergeFromMasterPath("", "", null).SetPath(this.path);
            }

            public static BL__ApplicationsMergeFromMasterPath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsMergeFromMasterPath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    // The search starts at index 1, so a leading slash on its own never counts as
                    // a parent separator.
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ApplicationsMergeFromMasterPath Where(BL__ApplicationsMergeFromMaster.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Successive calls keep extending one bracket. Two Where calls on "/M" give "/M[A=1,
            /// B=2]" rather than two separate bracket groups.
            /// </summary>
            public PathBuilder.BL__ApplicationsMergeFromMasterPath Where(BL__ApplicationsMergeFromMaster.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                // A DateTime is quoted and written with its default ToString, so its text follows
                // the current culture's format.
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsNewGlobalReport. Its members behave like those of the
        /// other path classes and differ only in the field type that Where accepts.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsNewGlobalReport")]
        public class BL__ApplicationsNewGlobalReportPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ApplicationsNewGlobalReportPath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsNewGlobalReportPath() { }
            /// <summary>
            /// previousPath is used exactly as given, so a trailing slash on it would produce a
            /// double slash after joining.
            /// </summary>
            public BL__ApplicationsNewGlobalReportPath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Makes the copy by constructing with an empty node and then calling SetPath with this
            /// path's text.
            /// </summary>
            public PathBuilder.BL__ApplicationsNewGlobalReportPath Clone()
            {
                return new PathBuilder.BL__ApplicationsNewGlobalReportPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// A static factory: it needs no existing path, only the repository whose Host resolves
            /// the schema named in the transaction context.
            /// </summary>
            public static BL__ApplicationsNewGlobalReportPath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsNewGlobalReportPath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            /// <summary>
            /// Passes "=" as the comparator to the three-argument overload.
            /// </summary>
            public PathBuilder.BL__ApplicationsNewGlobalReportPath Where(BL__ApplicationsNewGlobalReport.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// comp is inserted verbatim between the field and the value, so any operator text the
            /// caller passes ends up in the predicate unchanged.
            /// </summary>
            public PathBuilder.BL__ApplicationsNewGlobalReportPath Where(BL__ApplicationsNewGlobalReport.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                // For a null val the value string is left empty and unused, because the next line
                // writes null instead.
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsAssignMore. AssignPath.More returns instances of this
        /// class for its More child node.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsAssignMore")]
        public class BL__ApplicationsAssignMorePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ApplicationsAssignMorePath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsAssignMorePath() { }
            /// <summary>
            /// AssignPath.More calls this with its own path as previousPath and "More" as the node,
            /// so "/A" becomes "/A/More".
            /// </summary>
            public BL__ApplicationsAssignMorePath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            public PathBuilder.BL__ApplicationsAssignMorePath Clone()
            {
                return new PathBuilder.BL__ApplicationsAssignMorePath("", "", null).SetPath(this.path);
            }

            public static BL__ApplicationsAssignMorePath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsAssignMorePath>(expr, schema, schema.Root, ct);
            }

            /// <summary>
            /// For a path reached through More, such as "/A/More", this gives back "/A".
            /// </summary>
            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ApplicationsAssignMorePath Where(BL__ApplicationsAssignMore.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Example: "/A/More[X=1]" with Where(field Y, 2) becomes "/A/More[X=1, Y=2]" by
            /// merging into the trailing bracket.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignMorePath Where(BL__ApplicationsAssignMore.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsAssign. It adds More overloads that lead to
        /// BL__ApplicationsAssignMorePath.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsAssign")]
        public class BL__ApplicationsAssignPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ApplicationsAssignPath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsAssignPath() { }
            public BL__ApplicationsAssignPath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            public PathBuilder.BL__ApplicationsAssignPath Clone()
            {
                return new PathBuilder.BL__ApplicationsAssignPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Resolves the schema and complex type named by the current transaction context, then
            /// lets ExtractPath build the typed path from the compiled invocation XPath.
            /// </summary>
            public static BL__ApplicationsAssignPath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsAssignPath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ApplicationsAssignPath Where(BL__ApplicationsAssign.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Returns a new instance and leaves the receiver's path as it was, so one base path
            /// can be filtered in several ways.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignPath Where(BL__ApplicationsAssign.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

            /// <summary>
            /// Child step with no filter; the empty predicate means no brackets are added.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignMorePath More()
            {
                return new PathBuilder.BL__ApplicationsAssignMorePath(this.path, "More", "");
            }

            /// <summary>
            /// A predicate written by the caller is bracketed verbatim, with no quoting or escaping
            /// applied.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignMorePath More(String predicate)
            {
                return new PathBuilder.BL__ApplicationsAssignMorePath(this.path, "More", predicate);
            }

            public PathBuilder.BL__ApplicationsAssignMorePath More(BL__ApplicationsAssignMore.BaseField field, Object val)
            {
                return this.More(field, "=", val);
            }

            /// <summary>
            /// Quoting and escaping match Where: field Name with val "x" gives "/More[Name="x"]"
            /// under the current path. ToString is called on val with no null check, so a null val
            /// throws instead of writing null.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignMorePath More(BL__ApplicationsAssignMore.BaseField field, String comp, Object val)
            {
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.BL__ApplicationsAssignMorePath(this.path, "More", (string)field + comp + q + value + q);
            }

            /// <summary>
            /// Several predicates have their texts comma-joined inside one bracket, the same form
            /// Where produces when it merges conditions. A single predicate skips the loop.
            /// </summary>
            public PathBuilder.BL__ApplicationsAssignMorePath More(params BL__ApplicationsAssignMore.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PathBuilder.BL__ApplicationsAssignMorePath(this.path, "More", pred[0].Text);
                else
                {
                    var tx = "";
                    foreach (var p in pred)
                    {
                        tx += (tx != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.BL__ApplicationsAssignMorePath(this.path, "More", tx);
                }
            }

        }

        /// <summary>
        /// Typed path for BL__ApplicationsRemindMeLater, with only the shared builder members.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ApplicationsRemindMeLater")]
        public class BL__ApplicationsRemindMeLaterPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ApplicationsRemindMeLaterPath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ApplicationsRemindMeLaterPath() { }
            /// <summary>
            /// Example: ("/R", "Later", "") gives "/R/Later". An empty predicate is treated like
            /// null.
            /// </summary>
            public BL__ApplicationsRemindMeLaterPath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Gives Where an independent copy to append to.
            /// </summary>
            public PathBuilder.BL__ApplicationsRemindMeLaterPath Clone()
            {
                return new PathBuilder.BL__ApplicationsRemindMeLaterPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// The schema URI and the complex type name both come from the same TransactionContext
            /// that supplies the invocation XPath.
            /// </summary>
            public static BL__ApplicationsRemindMeLaterPath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ApplicationsRemindMeLaterPath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ApplicationsRemindMeLaterPath Where(BL__ApplicationsRemindMeLater.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Example: Where(field Due, null) on "/R" gives "/R[Due=null]", with null left
            /// unquoted.
            /// </summary>
            public PathBuilder.BL__ApplicationsRemindMeLaterPath Where(BL__ApplicationsRemindMeLater.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ToDoListAssignMore")]
        public class BL__ToDoListAssignMorePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ToDoListAssignMorePath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ToDoListAssignMorePath() { }
            public BL__ToDoListAssignMorePath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            public PathBuilder.BL__ToDoListAssignMorePath Clone()
            {
                return new PathBuilder.BL__ToDoListAssignMorePath("", "", null).SetPath(this.path);
            }

            public static BL__ToDoListAssignMorePath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ToDoListAssignMorePath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    // IndexOf starts at 1 and LastIndexOf finds the cut point, so "/T/More" yields
                    // "/T".
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ToDoListAssignMorePath Where(BL__ToDoListAssignMore.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Escaping example: the val He said "hi" is written as "He said \"hi\"" inside the
            /// predicate.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignMorePath Where(BL__ToDoListAssignMore.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

        }

        /// <summary>
        /// Typed path for BL__ToDoListAssign. Like AssignPath, it has the common members plus More
        /// overloads that return BL__ToDoListAssignMorePath.
        /// </summary>
        [CeliumGenerated]
        [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "BL__ToDoListAssign")]
        public class BL__ToDoListAssignPath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper
        {
            public PathBuilder.BL__ToDoListAssignPath SetPath(String newPath)
            {
                this.path = newPath;
                return this;
            }
            public BL__ToDoListAssignPath() { }
            public BL__ToDoListAssignPath(String previousPath, String newNode, String predicate)
            {
                if (newNode == "")
                {
                    this.path = "";
                }
                else
                {
                    this.path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    this.path = this.path + "[" + predicate + "]";
                }
            }

            public PathBuilder.BL__ToDoListAssignPath Clone()
            {
                return new PathBuilder.BL__ToDoListAssignPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds the path from the ambient transaction state rather than from this class's
            /// constructors.
            /// </summary>
            public static BL__ToDoListAssignPath FromTransactionContext(ZenriNex.IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType ct = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                return ZenriNex.BasePath.ExtractPath<PathBuilder.BL__ToDoListAssignPath>(expr, schema, schema.Root, ct);
            }

            public String ParentPath
            {
                get
                {
                    if (this.path.IndexOf("/", 1) > -1)
                    {
                        return this.path.Substring(0, this.path.LastIndexOf("/"));
                    }
                    return null;
                }
            }

            public PathBuilder.BL__ToDoListAssignPath Where(BL__ToDoListAssign.BaseField field, Object val)
            {
                return this.Where(field, "=", val);
            }

            /// <summary>
            /// Example: on "/T" with field Owner and val 7, the int is not quoted and the result is
            /// "/T[Owner=7]". A later Where merges into that bracket.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignPath Where(BL__ToDoListAssign.BaseField field, String comp, Object val)
            {
                var p = this.Clone();
                if (p.path.EndsWith("]"))
                {
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                }
                else
                {
                    p.path += "[";
                }
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : q + value + q) + "]";
                return p;
            }

            /// <summary>
            /// Goes to the More child without a filter and keeps the current path as its parent.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignMorePath More()
            {
                return new PathBuilder.BL__ToDoListAssignMorePath(this.path, "More", "");
            }

            /// <summary>
            /// The predicate text is placed between brackets exactly as passed.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignMorePath More(String predicate)
            {
                return new PathBuilder.BL__ToDoListAssignMorePath(this.path, "More", predicate);
            }

            public PathBuilder.BL__ToDoListAssignMorePath More(BL__ToDoListAssignMore.BaseField field, Object val)
            {
                return this.More(field, "=", val);
            }

            /// <summary>
            /// Builds one comparison for the More child; for example, field State with val "open"
            /// gives "/T/More[State="open"]". val is dereferenced directly, so it must not be null.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignMorePath More(BL__ToDoListAssignMore.BaseField field, String comp, Object val)
            {
                var q = (val is string) || (val is DateTime) || (val is CPathExpression) || (val is ZenriNex.ICeliumPathWrapper) ? "\"" : "";
                var value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.BL__ToDoListAssignMorePath(this.path, "More", (string)field + comp + q + value + q);
            }

            /// <summary>
            /// One predicate passes its Text straight through. More than one are joined with ", ",
            /// and an empty array leaves the child with no brackets.
            /// </summary>
            public PathBuilder.BL__ToDoListAssignMorePath More(params BL__ToDoListAssignMore.Predicate[] pred)
            {
                if (pred.Length == 1)
                    return new PathBuilder.BL__ToDoListAssignMorePath(this.path, "More", pred[0].Text);
                else
                {
                    var tx = "";
                    foreach (var p in pred)
                    {
                        tx += (tx != "" ? ", " : "") + p.Text;
                    }
                    return new PathBuilder.BL__ToDoListAssignMorePath(this.path, "More", tx);
                }
            }

        }

    }
}
