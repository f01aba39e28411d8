/*
 * Builds string location paths over a schema's element tree for several Application sub-elements,
 * with one builder class per element type. Each builder holds a single path string in the
 * inherited path field. The constructor appends "/Node" and an optional "[predicate]" to a
 * parent's path, and navigation methods such as HomePageLinks, SystemEvents, FilterForChangeLog
 * and Archive build the child builder from the current path. Where returns a cloned builder with
 * one more "field, comparison, value" condition, merged into a trailing bracket when there is one,
 * so the receiver is unchanged. FromTransactionContext starts a builder from the static
 * Utility.TransactionContext instead of a literal path, resolving the schema and element type
 * through the repository's host.
 */
using System;
using System.Xml;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using static BribeNia.DbFramework.Schema.ApplicationAdvanced;
using static BribeNia.DbFramework.Schema.ApplicationToDoList;
using static BribeNia.DbFramework.Schema.ApplicationNotificationsFilterForChangeLog;
using static BribeNia.DbFramework.Schema.ApplicationNotifications;
using static BribeNia.DbFramework.Schema.ApplicationHelp;
using static BribeNia.DbFramework.Schema.ApplicationReportSubscriptionsArchive;
using static BribeNia.DbFramework.Schema.ApplicationReportSubscriptions;
using static BribeNia.DbFramework.Schema.ApplicationNotificationTemplates;
using static BribeNia.DbFramework.Schema.Application;

namespace BribeNia.DbFramework.Schema
{
    public partial class PathBuilder
    {
        public partial class ApplicationAdvancedPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Rebuilds a typed builder from the static Utility.TransactionContext. It compiles the
            /// context's InvocationXPath, looks up the schema named by SchemaURI on app.Host, and
            /// resolves ComplexTypeName inside that schema. It then hands the expression, schema,
            /// schema root and type to ExtractPath, which produces the instance of the requested
            /// path type.
            /// </summary>
            public static PathBuilder.ApplicationAdvancedPath
                FromTransactionContext(IApplicationRepository app)
            {
                // All three inputs are read separately from the same shared context, so the result
                // depends on whichever invocation that context describes at the moment of the
                // call.
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                // schema.Root is passed as the starting node next to the element type found above,
                // so extraction is anchored at the top of the schema rather than at the element
                // itself.
                return ExtractPath<PathBuilder.ApplicationAdvancedPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// Returns the path with its last "/segment" removed, or null when there is no
            /// separator after the first character. The search starts at index 1, so a leading
            /// slash alone does not count: "/Application" gives null, and "/Application/Advanced"
            /// gives "/Application".
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        // LastIndexOf finds the final separator, so exactly one level is stripped:
                        // "/A/B/C" becomes "/A/B", and any predicate on the last segment goes with
                        // it.
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            /// <summary>
            /// Shorthand for an equality condition that forwards to the three-argument overload
            /// with "=" as the comparison.
            /// </summary>
            public PathBuilder.ApplicationAdvancedPath Where(ApplicationAdvanced.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Returns a new builder with the condition added. The work is done on a clone, so the
            /// receiver keeps its old path and can be reused for other filters. comp is inserted as
            /// given between the field text and the value, so it must already be valid text for the
            /// target expression language.
            /// </summary>
            public PathBuilder.ApplicationAdvancedPath Where(ApplicationAdvanced.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationAdvancedPath p = Clone();
                // When the path already ends in a predicate, its closing bracket is replaced by ",
                // " so the new condition joins the same bracket. For example, "/A/B[Id=5]" plus
                // Name="x" becomes "/A/B[Id=5, Name="x"]" rather than gaining a second bracket.
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                // Strings, DateTime values, compiled expressions and other path wrappers are
                // written inside double quotes. Any other value, such as an int or a bool, is
                // written bare from its ToString, so the number 5 appears as 5 and the string "5"
                // appears as "5" with quotes.
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Embedded double quotes are escaped with a backslash so they cannot end the
                // quoted literal early: the text say "hi" is written as say \"hi\".
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // A null value becomes the bare word null without quotes, whatever the field's
                // type. The explicit (string) cast uses a conversion defined on BaseField to
                // supply the field text, and the trailing "]" closes either the new bracket or the
                // reopened one.
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
            /// <summary>
            /// Steps down to the HomePageLinks child without a filter. The empty predicate means
            /// the constructor adds no brackets, so the result is this.path + "/HomePageLinks".
            /// </summary>
            public PathBuilder.ApplicationAdvancedHomePageLinksPath HomePageLinks()
            {
                return new PathBuilder.ApplicationAdvancedHomePageLinksPath(this.path, "HomePageLinks", "");
            }
            /// <summary>
            /// The predicate text is used as given and wrapped in one pair of brackets. A null or
            /// empty predicate leaves the child segment unfiltered.
            /// </summary>
            public PathBuilder.ApplicationAdvancedHomePageLinksPath HomePageLinks(string predicate)
            {
                return new PathBuilder.ApplicationAdvancedHomePageLinksPath(this.path, "HomePageLinks", predicate);
            }
            /// <summary>
            /// Equality form of the child filter; delegates with "=" as the comparison.
            /// </summary>
            public PathBuilder.ApplicationAdvancedHomePageLinksPath HomePageLinks(ApplicationAdvancedHomePageLinks.BaseField field, object val)
            {
                    return HomePageLinks(field, "=", val);
            }
            /// <summary>
            /// Builds the child with one condition, using the same quoting and quote-escaping rules
            /// as Where. The condition always opens a fresh bracket on the new HomePageLinks
            /// segment; it never merges with a bracket on the parent segment.
            /// </summary>
            public PathBuilder.ApplicationAdvancedHomePageLinksPath HomePageLinks(ApplicationAdvancedHomePageLinks.BaseField field, string comp, object val)
            {
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper? "\"" : "";
                string value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationAdvancedHomePageLinksPath(this.path, "HomePageLinks", (string)field + comp + paranStart + value + paranStart);
            }
            /// <summary>
            /// A single predicate's Text is used directly. Two or more are joined with ", " into
            /// one bracket, so texts Id=1 and Name="a" give ".../HomePageLinks[Id=1, Name="a"]".
            /// With no arguments the joined string stays empty and the child gets no brackets.
            /// </summary>
            public PathBuilder.ApplicationAdvancedHomePageLinksPath HomePageLinks(params ApplicationAdvancedHomePageLinks.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                     return new PathBuilder.ApplicationAdvancedHomePageLinksPath(this.path, "HomePageLinks", pred[0].Text);
                }
                else
                {
                     string predString = "";
                     foreach (ApplicationAdvancedHomePageLinks.Predicate p in pred)
                     {
                         // The separator is added only once predString is non-empty, so the result
                         // never starts with a comma. A leading predicate whose Text is empty
                         // contributes nothing, and the next one is not preceded by a comma.
                         predString += (predString!=""? ", " : "") + p.Text;
                     }
                     return new PathBuilder.ApplicationAdvancedHomePageLinksPath(this.path, "HomePageLinks", predString);
                }
            }
            /// <summary>
            /// Same navigation pattern as HomePageLinks, targeting the SystemEvents child: a parent
            /// path P becomes P + "/SystemEvents".
            /// </summary>
            public PathBuilder.ApplicationAdvancedSystemEventsPath SystemEvents()
            {
                return new PathBuilder.ApplicationAdvancedSystemEventsPath(this.path, "SystemEvents", "");
            }
            /// <summary>
            /// Caller-supplied predicate text is bracketed verbatim; empty or null means no filter.
            /// </summary>
            public PathBuilder.ApplicationAdvancedSystemEventsPath SystemEvents(string predicate)
            {
                return new PathBuilder.ApplicationAdvancedSystemEventsPath(this.path, "SystemEvents", predicate);
            }
            /// <summary>
            /// Equality shorthand; forwards with "=".
            /// </summary>
            public PathBuilder.ApplicationAdvancedSystemEventsPath SystemEvents(ApplicationAdvancedSystemEvents.BaseField field, object val)
            {
                    return SystemEvents(field, "=", val);
            }
            /// <summary>
            /// Quotes strings, dates, expressions and path wrappers, escapes embedded quotes, and
            /// places the single condition in a new bracket on the SystemEvents segment.
            /// </summary>
            public PathBuilder.ApplicationAdvancedSystemEventsPath SystemEvents(ApplicationAdvancedSystemEvents.BaseField field, string comp, object val)
            {
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper? "\"" : "";
                string value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationAdvancedSystemEventsPath(this.path, "SystemEvents", (string)field + comp + paranStart + value + paranStart);
            }
            /// <summary>
            /// One predicate is used as is. Several are comma-joined inside a single bracket, so
            /// three predicates give "[a, b, c]". Zero predicates produce an unfiltered child.
            /// </summary>
            public PathBuilder.ApplicationAdvancedSystemEventsPath SystemEvents(params ApplicationAdvancedSystemEvents.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                     return new PathBuilder.ApplicationAdvancedSystemEventsPath(this.path, "SystemEvents", pred[0].Text);
                }
                else
                {
                     string predString = "";
                     foreach (ApplicationAdvancedSystemEvents.Predicate p in pred)
                     {
                         predString += (predString!=""? ", " : "") + p.Text;
                     }
                     return new PathBuilder.ApplicationAdvancedSystemEventsPath(this.path, "SystemEvents", predString);
                }
            }
        }
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationToDoList")]
        public class ApplicationToDoListPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites the whole path in place and returns the same instance so the call can be
            /// chained after construction, as Clone does. Unlike Where, it changes the receiver.
            /// </summary>
            public PathBuilder.ApplicationToDoListPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            /// <summary>
            /// XmlSerializer requires a public parameterless constructor, and this one leaves path
            /// as BasePath initializes it.
            /// </summary>
            public ApplicationToDoListPath(){}
            public ApplicationToDoListPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Builds an empty-path instance (empty node, null predicate) and copies this path into
            /// it. A later Where on the copy cannot alter the original, and since strings are
            /// immutable, sharing the same string between both instances is harmless.
            /// </summary>
            public PathBuilder.ApplicationToDoListPath Clone()
            {
                return new PathBuilder.ApplicationToDoListPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Same context-driven construction as the other builders, with ApplicationToDoListPath
            /// as the target type for ExtractPath.
            /// </summary>
            public static PathBuilder.ApplicationToDoListPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationToDoListPath>(expr, schema, schema.Root, type);
            }
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationToDoListPath Where(ApplicationToDoList.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Appends a condition on a copy of this path, leaving the receiver as it was.
            /// </summary>
            public PathBuilder.ApplicationToDoListPath Where(ApplicationToDoList.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationToDoListPath p = Clone();
                // An existing trailing bracket is reopened with ", " so conditions accumulate in
                // one predicate: two Where calls on "/T" give "/T[a=1, b=2]".
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                // Only strings, dates, expressions and path wrappers are quoted; numeric and
                // boolean values appear bare.
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Backslash-escapes embedded quotes. A null value is handled on the next line as
                // the bare word null.
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
        }
        /// <summary>
        /// Path builder for the FilterForChangeLog element, which ApplicationNotificationsPath
        /// reaches through its FilterForChangeLog methods. Its XmlType attribute sets the type name
        /// used in XML serialization.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationNotificationsFilterForChangeLog")]
        public class ApplicationNotificationsFilterForChangeLogPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the path in place and returns this for chaining.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationNotificationsFilterForChangeLogPath(){}
            /// <summary>
            /// Joins parent and node with "/" and brackets a non-empty predicate. An empty node
            /// name leaves no parent prefix.
            /// </summary>
            public ApplicationNotificationsFilterForChangeLogPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Copy with its own path field, so conditions added to the copy do not affect this
            /// builder.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath Clone()
            {
                return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Resolves expression, schema and element type from the current transaction context
            /// and extracts a FilterForChangeLog builder from them.
            /// </summary>
            public static PathBuilder.ApplicationNotificationsFilterForChangeLogPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationNotificationsFilterForChangeLogPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// Returns null unless a "/" occurs after the first character; otherwise returns
            /// everything before the last "/".
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath Where(ApplicationNotificationsFilterForChangeLog.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Clone-then-append: the original builder is unchanged and the returned one carries
            /// the extra condition.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath Where(ApplicationNotificationsFilterForChangeLog.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationNotificationsFilterForChangeLogPath p = Clone();
                // Merging into an existing bracket keeps every condition in one predicate,
                // comma-separated.
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // A null value is written as bare null; other values use the quoting chosen above.
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
        }
        /// <summary>
        /// Path builder for the Notifications element. Besides its own Where conditions it
        /// navigates to the FilterForChangeLog child.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationNotifications")]
        public class ApplicationNotificationsPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// In-place path replacement that returns the same instance.
            /// </summary>
            public PathBuilder.ApplicationNotificationsPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationNotificationsPath(){}
            /// <summary>
            /// Path composition: parent + "/" + node, then "[predicate]" if the predicate is
            /// non-empty.
            /// </summary>
            public ApplicationNotificationsPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Independent copy used by Where so that filtering never mutates this instance.
            /// </summary>
            public PathBuilder.ApplicationNotificationsPath Clone()
            {
                return new PathBuilder.ApplicationNotificationsPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Builds a Notifications builder from the shared transaction context via ExtractPath.
            /// </summary>
            public static PathBuilder.ApplicationNotificationsPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationNotificationsPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// Strips one trailing segment, or returns null for a single-segment path such as
            /// "/Application".
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationNotificationsPath Where(ApplicationNotifications.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Adds one condition to a cloned path and returns the clone.
            /// </summary>
            public PathBuilder.ApplicationNotificationsPath Where(ApplicationNotifications.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationNotificationsPath p = Clone();
                // "/N[Id=1]" becomes "/N[Id=1, " before the new condition and its closing bracket
                // are appended.
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
            /// <summary>
            /// Moves to the FilterForChangeLog child with no predicate: P becomes P +
            /// "/FilterForChangeLog".
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath FilterForChangeLog()
            {
                return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath(this.path, "FilterForChangeLog", "");
            }
            /// <summary>
            /// Bracketed verbatim when non-empty; otherwise the child is unfiltered.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath FilterForChangeLog(string predicate)
            {
                return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath(this.path, "FilterForChangeLog", predicate);
            }
            /// <summary>
            /// Equality shorthand for the child condition.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath FilterForChangeLog(ApplicationNotificationsFilterForChangeLog.BaseField field, object val)
            {
                    return FilterForChangeLog(field, "=", val);
            }
            /// <summary>
            /// Builds the child segment with one condition. A DateTime is written with its ToString
            /// text inside quotes, and a number appears bare.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath FilterForChangeLog(ApplicationNotificationsFilterForChangeLog.BaseField field, string comp, object val)
            {
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper? "\"" : "";
                string value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath(this.path, "FilterForChangeLog", (string)field + comp + paranStart + value + paranStart);
            }
            /// <summary>
            /// Single predicate text is used directly; multiple are joined as "a, b" within one
            /// bracket; none gives no bracket.
            /// </summary>
            public PathBuilder.ApplicationNotificationsFilterForChangeLogPath FilterForChangeLog(params ApplicationNotificationsFilterForChangeLog.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                     return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath(this.path, "FilterForChangeLog", pred[0].Text);
                }
                else
                {
                     string predString = "";
                     foreach (ApplicationNotificationsFilterForChangeLog.Predicate p in pred)
                     {
                         // A comma is inserted only between non-empty accumulated text and the
                         // next predicate.
                         predString += (predString!=""? ", " : "") + p.Text;
                     }
                     return new PathBuilder.ApplicationNotificationsFilterForChangeLogPath(this.path, "FilterForChangeLog", predString);
                }
            }
        }
        /// <summary>
        /// Path builder for the Help element, offering only Where conditions on its own segment.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationHelp")]
        public class ApplicationHelpPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Sets path and returns this; used by Clone to copy the source path.
            /// </summary>
            public PathBuilder.ApplicationHelpPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationHelpPath(){}
            /// <summary>
            /// An empty newNode gives an empty base path. Otherwise the node is appended to
            /// previousPath with a "/" separator.
            /// </summary>
            public ApplicationHelpPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Returns a separate builder holding the same path text.
            /// </summary>
            public PathBuilder.ApplicationHelpPath Clone()
            {
                return new PathBuilder.ApplicationHelpPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Context-driven factory for the Help builder, using the same three lookups on
            /// Utility.TransactionContext.
            /// </summary>
            public static PathBuilder.ApplicationHelpPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationHelpPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// The search for "/" begins at index 1, so only a separator after the first character
            /// makes a parent exist.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationHelpPath Where(ApplicationHelp.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Works on a clone so the receiver can be reused for other filters.
            /// </summary>
            public PathBuilder.ApplicationHelpPath Where(ApplicationHelp.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationHelpPath p = Clone();
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                // Wraps strings, dates, expressions and path wrappers in quotes. With val = 3 and
                // comp "=", the condition reads Field=3.
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
        }
        /// <summary>
        /// Path builder for the Archive element under ReportSubscriptions, reached through
        /// ApplicationReportSubscriptionsPath.Archive.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationReportSubscriptionsArchive")]
        public class ApplicationReportSubscriptionsArchivePath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Mutating setter that returns the instance for chaining.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationReportSubscriptionsArchivePath(){}
            /// <summary>
            /// For example, ("/R", "Archive", "") gives "/R/Archive", because an empty predicate
            /// adds no brackets.
            /// </summary>
            public ApplicationReportSubscriptionsArchivePath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Copies the path into a fresh instance so Where never alters this one.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Clone()
            {
                return new PathBuilder.ApplicationReportSubscriptionsArchivePath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Extracts an Archive builder from the shared transaction context.
            /// </summary>
            public static PathBuilder.ApplicationReportSubscriptionsArchivePath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationReportSubscriptionsArchivePath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// "/R/Archive" yields "/R"; "/R" yields null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Where(ApplicationReportSubscriptionsArchive.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Returns a clone with the condition appended or merged into the existing bracket.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Where(ApplicationReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationReportSubscriptionsArchivePath p = Clone();
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // A value with quotes inside, such as a "b", is written as a \"b\" inside the
                // surrounding quotes.
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
        }
        /// <summary>
        /// Path builder for the ReportSubscriptions element, with navigation to its Archive child.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationReportSubscriptions")]
        public class ApplicationReportSubscriptionsPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces the path and returns this.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationReportSubscriptionsPath(){}
            /// <summary>
            /// Concatenates parent, "/", node and an optional bracketed predicate.
            /// </summary>
            public ApplicationReportSubscriptionsPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Fresh instance with a copied path, isolating later changes.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsPath Clone()
            {
                return new PathBuilder.ApplicationReportSubscriptionsPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Builds a ReportSubscriptions builder from the transaction context.
            /// </summary>
            public static PathBuilder.ApplicationReportSubscriptionsPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationReportSubscriptionsPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// Removes the last "/segment", or returns null when there is none after index 0.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationReportSubscriptionsPath Where(ApplicationReportSubscriptions.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Appends a condition to a copy; the original path is preserved.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsPath Where(ApplicationReportSubscriptions.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationReportSubscriptionsPath p = Clone();
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // Null becomes bare null; other values are written in the quoted or bare form
                // chosen above.
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
            /// <summary>
            /// Steps to the Archive child without a filter: P becomes P + "/Archive".
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Archive()
            {
                return new PathBuilder.ApplicationReportSubscriptionsArchivePath(this.path, "Archive", "");
            }
            /// <summary>
            /// Non-empty predicate text is wrapped in brackets after "/Archive".
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Archive(string predicate)
            {
                return new PathBuilder.ApplicationReportSubscriptionsArchivePath(this.path, "Archive", predicate);
            }
            /// <summary>
            /// Equality form; delegates with "=".
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Archive(ApplicationReportSubscriptionsArchive.BaseField field, object val)
            {
                    return Archive(field, "=", val);
            }
            /// <summary>
            /// Starts a new bracket on the Archive segment with a single quoted-or-bare condition.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Archive(ApplicationReportSubscriptionsArchive.BaseField field, string comp, object val)
            {
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper? "\"" : "";
                string value = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationReportSubscriptionsArchivePath(this.path, "Archive", (string)field + comp + paranStart + value + paranStart);
            }
            /// <summary>
            /// Joins multiple predicates with ", " inside one bracket; a single one is used
            /// directly.
            /// </summary>
            public PathBuilder.ApplicationReportSubscriptionsArchivePath Archive(params ApplicationReportSubscriptionsArchive.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                     return new PathBuilder.ApplicationReportSubscriptionsArchivePath(this.path, "Archive", pred[0].Text);
                }
                else
                {
                     string predString = "";
                     foreach (ApplicationReportSubscriptionsArchive.Predicate p in pred)
                     {
                         predString += (predString!=""? ", " : "") + p.Text;
                     }
                     return new PathBuilder.ApplicationReportSubscriptionsArchivePath(this.path, "Archive", predString);
                }
            }
        }
        /// <summary>
        /// Path builder for the NotificationTemplates element, with Where conditions only.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationNotificationTemplates")]
        public class ApplicationNotificationTemplatesPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites path and returns this.
            /// </summary>
            public PathBuilder.ApplicationNotificationTemplatesPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationNotificationTemplatesPath(){}
            /// <summary>
            /// Empty newNode resets to an empty path; a non-empty predicate is bracketed after the
            /// node.
            /// </summary>
            public ApplicationNotificationTemplatesPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Copy used by Where so the receiver is left unchanged.
            /// </summary>
            public PathBuilder.ApplicationNotificationTemplatesPath Clone()
            {
                return new PathBuilder.ApplicationNotificationTemplatesPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Factory reading the expression, schema and type from Utility.TransactionContext.
            /// </summary>
            public static PathBuilder.ApplicationNotificationTemplatesPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationNotificationTemplatesPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// Parent path is everything before the last "/", or null for a single-segment path.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            public PathBuilder.ApplicationNotificationTemplatesPath Where(ApplicationNotificationTemplates.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// Condition appended to a cloned path and returned.
            /// </summary>
            public PathBuilder.ApplicationNotificationTemplatesPath Where(ApplicationNotificationTemplates.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationNotificationTemplatesPath p = Clone();
                if (p.path.EndsWith("]"))
                    p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
                else
                    p.path += "[";

                // Quoting decision: strings, dates, expressions and wrappers are quoted; other
                // values are not.
                string paranStart = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string value = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                p.path += (string)field + comp + (val == null ? "null" : paranStart + value + paranStart) + "]";
                return p;
            }
        }
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "Application")]
        public partial class ApplicationPath: BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Path builder for the root Application element, also marked with an XmlType name for
            /// serialization; SetPath replaces its path in place and returns this.
            /// </summary>
            public PathBuilder.ApplicationPath SetPath(string newPath)
            {
                    path = newPath;
                    return this;
            }
            public ApplicationPath(){}
            /// <summary>
            /// ("", "Application", null) gives "/Application", because an empty previousPath still
            /// receives the "/" separator.
            /// </summary>
            public ApplicationPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }
                if (predicate != null && predicate != "")
                {
                    path += "[" + predicate + "]";
                }
            }
            /// <summary>
            /// Independent builder carrying the same path text.
            /// </summary>
            public PathBuilder.ApplicationPath Clone()
            {
                return new PathBuilder.ApplicationPath("","",null).SetPath(this.path);
            }
            /// <summary>
            /// Extracts an Application builder from the current transaction context via
            /// ExtractPath.
            /// </summary>
            public static PathBuilder.ApplicationPath
                FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType type = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return ExtractPath<PathBuilder.ApplicationPath>(expr, schema, schema.Root, type);
            }
            /// <summary>
            /// For a root-level path such as "/Application" there is no "/" after the first
            /// character, so the parent is null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            /// <summary>
            /// Equality shorthand that forwards to the three-argument Where with "=".
            /// </summary>
            public PathBuilder.ApplicationPath Where(Application.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
        }
    }
}
