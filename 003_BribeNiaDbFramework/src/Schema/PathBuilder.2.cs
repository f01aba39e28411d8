using System;
using ZenriNex;
using Radeo.Utilities;
using System.Xml.Serialization;
using BribeNia.DbFramework.Schema;

namespace BribeNia.DbFramework.Schema
{
    /// <summary>
    /// path builder for types defined in this domain
    /// </summary>
    public partial class PathBuilder
    {
        #region ================= FieldDefinitionWorkflowsStagesFieldsToSet ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionWorkflowsStagesFieldsToSet", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionWorkflowsStagesFieldsToSetPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath SetPath(string newPath)
            {
                // Returns this rather than a copy, so chained calls mutate the same instance.
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name discards previousPath entirely and leaves the path empty.
                // Clone relies on this to create a blank instance that SetPath then fills.
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                // Both null and empty predicates add no brackets. A non-empty predicate is
                // appended even when the path was left empty above, which gives just "[p]".
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath Clone()
            {
                // Building with an empty node name gives an empty path, which SetPath then
                // overwrites with this instance's path. The copy shares only the immutable string.
                return new FieldDefinitionWorkflowsStagesFieldsToSetPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionWorkflowsStagesFieldsToSetPath FromTransactionContext(IApplicationRepository app)
            {
                // The three lookups all read the ambient transaction context, so this only gives a
                // meaningful result while a transaction is executing.
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                // The compiled invocation expression is resolved against the schema root, with the
                // element named by the context's complex type as the target.
                return ExtractPath<FieldDefinitionWorkflowsStagesFieldsToSetPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        // The search for "/" starts at index 1, so a leading slash alone does not
			        // count as a separator. "/a" has no parent and yields null, while "/a/b"
			        // yields "/a".
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath Where(FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field, object val)
            {
                // Equality is simply the "=" operator passed to the general overload, so quoting
                // and null handling are identical.
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesFieldsToSetPath Where(FieldDefinitionWorkflowsStagesFieldsToSet.BaseField field, string comp, object val)
            {
                // The condition is added to a clone, so the receiver keeps its path and can be
                // branched several ways.
                FieldDefinitionWorkflowsStagesFieldsToSetPath res = Clone();

                // When the path already ends in a predicate, its closing bracket is dropped and ",
                // " is appended, so the new condition joins the same bracket instead of opening a
                // second one. For example "/Stages[Id=1]" becomes "/Stages[Id=1, " before the new
                // condition is added.
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // Strings, DateTime values, compiled expressions and other path wrappers are
                // wrapped in double quotes. All other values, such as numbers and booleans, are
                // written bare. So an int 5 gives Name=5 and the string "5" gives Name="5".
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Embedded double quotes are escaped with a backslash so the quoted literal stays
                // closed. For example a"b becomes a\"b. A null value yields an empty text here,
                // because the next step writes the literal null instead.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // This always closes the bracket that was opened or reopened above. A null value
                // produces field=null with no quotes. Example: field Name, comp "!=", val "x" on
                // "/a/b" gives /a/b[Name!="x"].
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
        }
        #endregion ================= FieldDefinitionWorkflowsStagesFieldsToSet ==============
        #region ================= FieldDefinitionWorkflowsStagesWaitForStages ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionWorkflowsStagesWaitForStages", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionWorkflowsStagesWaitForStagesPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath SetPath(string newPath)
            {
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name yields an empty path no matter what previousPath is. Clone
                // depends on this.
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                // A predicate is added only when it is non-null and non-empty.
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath Clone()
            {
                // Creates a blank instance, then copies this path into it through SetPath.
                return new FieldDefinitionWorkflowsStagesWaitForStagesPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionWorkflowsStagesWaitForStagesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                // The result depends on the schema URI, complex type name and invocation path in
                // the current transaction context.
                return ExtractPath<FieldDefinitionWorkflowsStagesWaitForStagesPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        // Starting at index 1 skips a leading slash, so a single-segment path such as
			        // "/a" has no parent and returns null.
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath Where(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field, object val)
            {
                // Delegates with "=", so quoting and null rules match the general overload.
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesWaitForStagesPath Where(FieldDefinitionWorkflowsStagesWaitForStages.BaseField field, string comp, object val)
            {
                // The receiver is left unchanged; only the clone gets the new condition.
                FieldDefinitionWorkflowsStagesWaitForStagesPath res = Clone();

                // An existing trailing predicate is reopened and extended with ", ", which keeps
                // all conditions inside one bracket pair.
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // Only strings, DateTime values, compiled expressions and path wrappers are
                // quoted. Numeric and boolean values are emitted unquoted.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Inner double quotes are backslash-escaped so a value such as a"b stays one
                // literal, a\"b.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // A null value is emitted as the bare word null. Any other value is emitted as the
                // escaped text, quoted if needed. Example: "/w" with Id and 3 gives "/w[Id=3]".
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
        }
        #endregion ================= FieldDefinitionWorkflowsStagesWaitForStages ==============
        #region ================= FieldDefinitionWorkflowsStagesScript ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionWorkflowsStagesScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionWorkflowsStagesScriptPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionWorkflowsStagesScriptPath SetPath(string newPath)
            {
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionWorkflowsStagesScriptPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionWorkflowsStagesScriptPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name clears the path, and previousPath is ignored.
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                // Null and empty predicates are treated alike: no brackets are added.
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionWorkflowsStagesScriptPath Clone()
            {
                // The blank instance comes from the empty node name; SetPath then copies the
                // current path.
                return new FieldDefinitionWorkflowsStagesScriptPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionWorkflowsStagesScriptPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                // Resolves the node targeted by the running transaction, so it should be called
                // inside one.
                return ExtractPath<FieldDefinitionWorkflowsStagesScriptPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        // Requires a "/" after the first character. "/a/b/c" gives "/a/b", and "/a"
			        // gives null.
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesScriptPath Where(FieldDefinitionWorkflowsStagesScript.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionWorkflowsStagesScriptPath Where(FieldDefinitionWorkflowsStagesScript.BaseField field, string comp, object val)
            {
                // The change goes onto a clone, so the original path object stays reusable.
                FieldDefinitionWorkflowsStagesScriptPath res = Clone();

                // Reopens an existing trailing bracket so that repeated Where calls accumulate in
                // a single predicate, for example [A=1, B=2].
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // The set of quoted types decides between Name="x" and Name=5. A value of any
                // other type is written through ToString without quotes.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Backslash-escapes double quotes. A null value becomes empty text because the
                // literal null is written later.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // Closes the predicate; null values appear as the unquoted word null.
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
        }
        #endregion ================= FieldDefinitionWorkflowsStagesScript ==============
        #region ================= FieldDefinitionWorkflowsStagesPrepareScript ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionWorkflowsStagesPrepareScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public partial class FieldDefinitionWorkflowsStagesPrepareScriptPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionWorkflowsStagesPrepareScriptPath SetPath(string newPath)
            {
                // Mutates and returns this instance, so the fluent result is the same object, not
                // a copy.
                path = newPath;
                return this;
            }
        }
        #endregion ================= FieldDefinitionWorkflowsStagesPrepareScript ==============
        #region ================= FieldDefinitionTypeServicesActionsPrepareScript ==============
        public partial class FieldDefinitionTypeServicesActionsPrepareScriptPath : BasePath, ICeliumPathWrapper
        {
            #region ============= happy path construction ============
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath Where(FieldDefinitionTypeServicesActionsPrepareScript.BaseField field, object val)
            {
                // Same as the three-argument overload with "=".
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath Where(FieldDefinitionTypeServicesActionsPrepareScript.BaseField field, string comp, object val)
            {
                // Clone keeps the receiver's path intact for branching.
                FieldDefinitionTypeServicesActionsPrepareScriptPath res = Clone();

                // Appending to an existing predicate replaces its final "]" with ", ", so the
                // conditions stay within one bracket pair.
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // Quotes strings, DateTime values, expressions and path wrappers. Other values are
                // emitted bare.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Double quotes inside the value are escaped as \" so the literal is not cut
                // short.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // Null becomes the bare word null. Example: field Kind, "=", "js" on "/p" gives
                // /p[Kind="js"].
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
            #endregion ========== happy path construction ==========
        }
        #endregion ================= FieldDefinitionTypeServicesActionsPrepareScript ==============
        #region ================= FieldDefinitionTypeServicesActionsInlineScript ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionTypeServicesActionsInlineScript", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionTypeServicesActionsInlineScriptPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath SetPath(string newPath)
            {
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionTypeServicesActionsInlineScriptPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionTypeServicesActionsInlineScriptPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name produces an empty path, which Clone relies on.
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                // The predicate is bracketed only when it is non-empty.
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath Clone()
            {
                // A blank instance is created through the empty node name, then given this path.
                return new FieldDefinitionTypeServicesActionsInlineScriptPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionTypeServicesActionsInlineScriptPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                // Uses the schema, type and invocation path from the current transaction context.
                return ExtractPath<FieldDefinitionTypeServicesActionsInlineScriptPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        // The parent is everything before the last "/". Paths with no slash after
			        // index 0 return null.
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath Where(FieldDefinitionTypeServicesActionsInlineScript.BaseField field, object val)
            {
                // Equality shortcut; identical to passing "=".
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath Where(FieldDefinitionTypeServicesActionsInlineScript.BaseField field, string comp, object val)
            {
                // The receiver is not modified; the condition is added to a copy.
                FieldDefinitionTypeServicesActionsInlineScriptPath res = Clone();

                // An existing trailing predicate is extended with ", " instead of opening a new
                // bracket.
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // Only the listed types are quoted. A number is written as Field=7, not Field="7".
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Escapes embedded quotes; a null value yields empty text because null is written
                // literally below.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // Writes field, operator and value, then closes the bracket. A null value produces
                // field=null.
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
        }
        #endregion ================= FieldDefinitionTypeServicesActionsInlineScript ==============
        #region ================= FieldDefinitionTypeServicesActionsRequiredRoles ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionTypeServicesActionsRequiredRoles", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionTypeServicesActionsRequiredRolesPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath SetPath(string newPath)
            {
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name empties the path regardless of previousPath.
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                // Only a non-null, non-empty predicate adds a bracketed condition.
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath Clone()
            {
                // Creates an empty instance, then copies the path in with SetPath.
                return new FieldDefinitionTypeServicesActionsRequiredRolesPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionTypeServicesActionsRequiredRolesPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                // Meaningful only while a transaction is executing, because every input comes from
                // the transaction context.
                return ExtractPath<FieldDefinitionTypeServicesActionsRequiredRolesPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        // Skips index 0 so that a leading slash alone does not produce a parent. "/a"
			        // yields null.
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath Where(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, object val)
            {
                // Passes "=" to the general overload.
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath Where(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, string comp, object val)
            {
                // Works on a clone, so the source path object stays unchanged.
                FieldDefinitionTypeServicesActionsRequiredRolesPath res = Clone();

                // Reopens a trailing "]" so that successive conditions combine as [A=1, B=2].
                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                // Strings, DateTime values, expressions and wrappers are quoted; all other values
                // are written as bare text.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Embedded double quotes become \" so the quoted literal stays well formed.
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                // Null values are written as the bare word null. Example: "/r" with Name and
                // "admin" gives /r[Name="admin"].
                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
        }
        #endregion ================= FieldDefinitionTypeServicesActionsRequiredRoles ==============
        #region ================= FieldDefinitionTypeServicesActions ==============
        /// <summary>
        /// allows browsing to its node (root of the tree)
        /// </summary>
        [CeliumGenerated]
        [XmlType(TypeName = "FieldDefinitionTypeServicesActions", Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27")]
        public class FieldDefinitionTypeServicesActionsPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// sets the path property
            /// </summary>
            /// <param name="newPath">path of the node</param>
            /// <returns>this path object represents the path to which this method was applied</returns>
            public FieldDefinitionTypeServicesActionsPath SetPath(string newPath)
            {
                path = newPath;
                return this;
            }

            #region ============= happy path construction ============
            #region ========== constructors ===========
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            public FieldDefinitionTypeServicesActionsPath()
            {
                //nothing to do
            }
            /// <summary>
            /// creates a path object from the specified parameters
            /// </summary>
            /// <param name="previousPath">path to this node</param>
            /// <param name="newNode">new node name</param>
            /// <param name="predicate">node predicate</param>
            public FieldDefinitionTypeServicesActionsPath(string previousPath, string newNode, string predicate)
            {
                if (newNode == "")
                    path = "";
                else
                    path = previousPath + "/" + newNode;
                if (predicate != null && predicate != "")
                    path += "[" + predicate + "]";
            }
            #endregion ======== constructors ==========
            #region ========== clone ==========
            /// <summary>
            /// create an equal copy of this path (useful for branching)
            /// </summary>
            /// <returns>clone of the this instance of the path</returns>
            public FieldDefinitionTypeServicesActionsPath Clone()
            {
                return new FieldDefinitionTypeServicesActionsPath(
                        "", "", null).SetPath(path);
            }
            #endregion ========== clone ==========
            #region ========= from transaction context ========
            /// <summary>
            /// generic constructor; creates a path object from the path that identifies the node for which the current 
            /// transaction is being executed
            /// </summary>
            /// <param name="app">repository where the schemas are located</param>
            /// <returns>path that identifies the node for which the current transaction is being executed</returns>
            public static FieldDefinitionTypeServicesActionsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression exp = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema s = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);

                return ExtractPath<FieldDefinitionTypeServicesActionsPath>(exp, s, s.Root, s.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName));
            }
            #endregion ========= from transaction context ========
            #region ======= parent =======
            /// <summary>
	        /// parent node path
	        /// </summary>
	        public string ParentPath
	        {
		        get{
			        if(path.IndexOf("/",1)>-1)
				        return path.Substring(0,path.LastIndexOf("/"));
			        else
				        return null;
		        }
	        }
            #endregion ===== parent ======
            #endregion ========== happy path construction ==========
            #region ========== where ==========
            /// <summary>
	        /// allows to create predicates, allows to transform an array into an element
            /// tests equality to the specified value
	        /// </summary>
	        /// <param name="field">field to test for</param>
	        /// <param name="val">value to match</param>
	        /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsPath Where(FieldDefinitionTypeServicesActions.BaseField field, object val)
            {
                return Where(field, "=", val);
            }
            /// <summary>
            /// allows to create predicates, allows to transform an array into an element
            /// tests the field to compare to the specified value using the supplied operator
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>a path positioned at the first element matching the specified predicate (the path passed in must 
            /// represent a homogeneous array type)</returns>
            public FieldDefinitionTypeServicesActionsPath Where(FieldDefinitionTypeServicesActions.BaseField field, string comp, object val)
            {
                FieldDefinitionTypeServicesActionsPath res = Clone();

                if (res.path.EndsWith("]"))
                    res.path = res.path.Substring(0, res.path.Length - 1) + ", ";
                else
                    res.path += "[";

                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string _val = val == null ? "" : val.ToString().Replace("\"", "\\\"");

                res.path += (string)field + comp + (val == null ? "null" : valIsString + _val + valIsString) + "]";

                return res;
            }
            #endregion ======== where ==========
            #region ========== ScriptNestedType ==========
            /// <summary>
            /// browses to the ScriptNestedType child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FieldDefinitionPath ScriptNestedType()
            {
                // The empty predicate means no brackets are added; the result is path +
                // "/ScriptNestedType".
                return new FieldDefinitionPath(path, "ScriptNestedType", "");
            }
            /// <summary>
            /// browses to the ScriptNestedType child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionPath ScriptNestedType(string predicate)
            {
                // A null or empty predicate gives the bare child path.
                return new FieldDefinitionPath(path, "ScriptNestedType", predicate);
            }
            /// <summary>
            /// browses to the ScriptNestedType child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionPath ScriptNestedType(FieldDefinition.BaseField field, object val)
            {
                // Equality shortcut for the three-argument overload.
                return ScriptNestedType(field, "=", val);
            }
            /// <summary>
            /// browses to the ScriptNestedType child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionPath ScriptNestedType(FieldDefinition.BaseField field, string comp, object val)
            {
                // The quoting rule matches Where: strings, DateTime values, expressions and
                // wrappers are quoted.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Unlike Where, this overload has no null branch, so val is expected to be
                // non-null. The escaped text becomes the child's predicate.
                string _val = val.ToString().Replace("\"", "\\\"");

                // The condition is passed as the predicate of the new child, which wraps it in
                // brackets. Example: "/a" with Name="x" gives /a/ScriptNestedType[Name="x"].
                return new FieldDefinitionPath(path, "ScriptNestedType", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the ScriptNestedType child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionPath ScriptNestedType(params FieldDefinition.Predicate[] pred)
            {
                // A single predicate is used as is, skipping the join loop.
                if (pred.Length == 1)
                    return new FieldDefinitionPath(path, "ScriptNestedType", pred[0].Text);

                string predicate = "";
                // Predicates are joined with ", ". The separator is added only once the string is
                // non-empty, so there is no leading comma. Example: texts A=1 and B=2 give "A=1,
                // B=2". An empty array yields an empty predicate and therefore no brackets.
                foreach (FieldDefinition.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FieldDefinitionPath(path, "ScriptNestedType", predicate);
            }
            #endregion ======== ScriptNestedType ==========
            #region ========== HelpPages ==========
            /// <summary>
            /// browses to the HelpPages child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FieldDefinitionHelpPath HelpPages()
            {
                // Builds the child path with no condition.
                return new FieldDefinitionHelpPath(path, "HelpPages", "");
            }
            /// <summary>
            /// browses to the HelpPages child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionHelpPath HelpPages(string predicate)
            {
                return new FieldDefinitionHelpPath(path, "HelpPages", predicate);
            }
            /// <summary>
            /// browses to the HelpPages child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionHelpPath HelpPages(FieldDefinitionHelp.BaseField field, object val)
            {
                return HelpPages(field, "=", val);
            }
            /// <summary>
            /// browses to the HelpPages child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionHelpPath HelpPages(FieldDefinitionHelp.BaseField field, string comp, object val)
            {
                // Only strings, DateTime values, expressions and wrappers are quoted.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // val is dereferenced directly here, so it must be non-null. Quotes in it are
                // escaped as \".
                string _val = val.ToString().Replace("\"", "\\\"");

                // Produces path + "/HelpPages[" + condition + "]".
                return new FieldDefinitionHelpPath(path, "HelpPages", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the HelpPages child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionHelpPath HelpPages(params FieldDefinitionHelp.Predicate[] pred)
            {
                // A single predicate is passed through unchanged.
                if (pred.Length == 1)
                    return new FieldDefinitionHelpPath(path, "HelpPages", pred[0].Text);

                string predicate = "";
                // Joins the predicates with ", ". An empty array leaves the predicate empty, so
                // the child path has no brackets.
                foreach (FieldDefinitionHelp.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FieldDefinitionHelpPath(path, "HelpPages", predicate);
            }
            #endregion ======== HelpPages ==========
            #region ========== PrepareScript ==========
            /// <summary>
            /// browses to the PrepareScript child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath PrepareScript()
            {
                // The returned type is the partial PrepareScript path class, whose Where overloads
                // are defined above.
                return new FieldDefinitionTypeServicesActionsPrepareScriptPath(path, "PrepareScript", "");
            }
            /// <summary>
            /// browses to the PrepareScript child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath PrepareScript(string predicate)
            {
                return new FieldDefinitionTypeServicesActionsPrepareScriptPath(path, "PrepareScript", predicate);
            }
            /// <summary>
            /// browses to the PrepareScript child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath PrepareScript(FieldDefinitionTypeServicesActionsPrepareScript.BaseField field, object val)
            {
                return PrepareScript(field, "=", val);
            }
            /// <summary>
            /// browses to the PrepareScript child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath PrepareScript(FieldDefinitionTypeServicesActionsPrepareScript.BaseField field, string comp, object val)
            {
                // Uses the same quoting rule as Where.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // val must be non-null here, since ToString is called without a check.
                string _val = val.ToString().Replace("\"", "\\\"");

                // Example: "/act" with Lang and "js" gives /act/PrepareScript[Lang="js"].
                return new FieldDefinitionTypeServicesActionsPrepareScriptPath(path, "PrepareScript", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the PrepareScript child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsPrepareScriptPath PrepareScript(params FieldDefinitionTypeServicesActionsPrepareScript.Predicate[] pred)
            {
                // One predicate is used directly; more are joined below.
                if (pred.Length == 1)
                    return new FieldDefinitionTypeServicesActionsPrepareScriptPath(path, "PrepareScript", pred[0].Text);

                string predicate = "";
                // Comma-joined, with no leading separator. Zero predicates give an unfiltered
                // child.
                foreach (FieldDefinitionTypeServicesActionsPrepareScript.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FieldDefinitionTypeServicesActionsPrepareScriptPath(path, "PrepareScript", predicate);
            }
            #endregion ======== PrepareScript ==========
            #region ========== InlineScript ==========
            /// <summary>
            /// browses to the InlineScript child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath InlineScript()
            {
                return new FieldDefinitionTypeServicesActionsInlineScriptPath(path, "InlineScript", "");
            }
            /// <summary>
            /// browses to the InlineScript child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath InlineScript(string predicate)
            {
                return new FieldDefinitionTypeServicesActionsInlineScriptPath(path, "InlineScript", predicate);
            }
            /// <summary>
            /// browses to the InlineScript child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath InlineScript(FieldDefinitionTypeServicesActionsInlineScript.BaseField field, object val)
            {
                return InlineScript(field, "=", val);
            }
            /// <summary>
            /// browses to the InlineScript child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath InlineScript(FieldDefinitionTypeServicesActionsInlineScript.BaseField field, string comp, object val)
            {
                // Numbers and booleans are left unquoted; only the listed types get quotes.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // val is used without a null check, and embedded quotes are escaped.
                string _val = val.ToString().Replace("\"", "\\\"");

                // The condition becomes the bracketed predicate of the InlineScript child.
                return new FieldDefinitionTypeServicesActionsInlineScriptPath(path, "InlineScript", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the InlineScript child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsInlineScriptPath InlineScript(params FieldDefinitionTypeServicesActionsInlineScript.Predicate[] pred)
            {
                // Shortcut for a single predicate.
                if (pred.Length == 1)
                    return new FieldDefinitionTypeServicesActionsInlineScriptPath(path, "InlineScript", pred[0].Text);

                string predicate = "";
                // Conditions are joined as "A, B". An empty array yields an unbracketed child.
                foreach (FieldDefinitionTypeServicesActionsInlineScript.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FieldDefinitionTypeServicesActionsInlineScriptPath(path, "InlineScript", predicate);
            }
            #endregion ======== InlineScript ==========
            #region ========== RequiredRoles ==========
            /// <summary>
            /// browses to the RequiredRoles child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath RequiredRoles()
            {
                return new FieldDefinitionTypeServicesActionsRequiredRolesPath(path, "RequiredRoles", "");
            }
            /// <summary>
            /// browses to the RequiredRoles child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath RequiredRoles(string predicate)
            {
                return new FieldDefinitionTypeServicesActionsRequiredRolesPath(path, "RequiredRoles", predicate);
            }
            /// <summary>
            /// browses to the RequiredRoles child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath RequiredRoles(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, object val)
            {
                return RequiredRoles(field, "=", val);
            }
            /// <summary>
            /// browses to the RequiredRoles child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath RequiredRoles(FieldDefinitionTypeServicesActionsRequiredRoles.BaseField field, string comp, object val)
            {
                // Same quoting rule as the other child builders.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // ToString is called on val directly, so a value is required.
                string _val = val.ToString().Replace("\"", "\\\"");

                // Example: Name and "admin" give path + "/RequiredRoles[Name=\"admin\"]".
                return new FieldDefinitionTypeServicesActionsRequiredRolesPath(path, "RequiredRoles", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the RequiredRoles child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FieldDefinitionTypeServicesActionsRequiredRolesPath RequiredRoles(params FieldDefinitionTypeServicesActionsRequiredRoles.Predicate[] pred)
            {
                // A single predicate is passed through without joining.
                if (pred.Length == 1)
                    return new FieldDefinitionTypeServicesActionsRequiredRolesPath(path, "RequiredRoles", pred[0].Text);

                string predicate = "";
                // Joined with ", ". No predicates at all leave the child unfiltered.
                foreach (FieldDefinitionTypeServicesActionsRequiredRoles.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FieldDefinitionTypeServicesActionsRequiredRolesPath(path, "RequiredRoles", predicate);
            }
            #endregion ======== RequiredRoles ==========
            #region ========== RequiredModules ==========
            /// <summary>
            /// browses to the RequiredModules child node
            /// </summary>
            /// <returns>path of the child node</returns>
            public FeatureModuleListPath RequiredModules()
            {
                // The child is typed as a module list, so further navigation follows
                // FeatureModuleListPath.
                return new FeatureModuleListPath(path, "RequiredModules", "");
            }
            /// <summary>
            /// browses to the RequiredModules child node filtered by the supplied predicate
            /// </summary>
            /// <param name="predicate">node predicate</param>
            /// <returns>path of the child node</returns>
            public FeatureModuleListPath RequiredModules(string predicate)
            {
                return new FeatureModuleListPath(path, "RequiredModules", predicate);
            }
            /// <summary>
            /// browses to the RequiredModules child node whose field equals the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, object val)
            {
                return RequiredModules(field, "=", val);
            }
            /// <summary>
            /// browses to the RequiredModules child node whose field compares to the specified value
            /// </summary>
            /// <param name="field">field to test for</param>
            /// <param name="comp">comparison operator (use field like XPath)</param>
            /// <param name="val">value to match</param>
            /// <returns>path of the child node</returns>
            public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, string comp, object val)
            {
                // Only the listed types are quoted, so numeric module ids appear bare.
                string valIsString = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // val must be non-null; quotes are escaped as \".
                string _val = val.ToString().Replace("\"", "\\\"");

                // Produces path + "/RequiredModules[" + condition + "]".
                return new FeatureModuleListPath(path, "RequiredModules", (string)field + comp + valIsString + _val + valIsString);
            }
            /// <summary>
            /// browses to the RequiredModules child node matching all the supplied predicates
            /// </summary>
            /// <param name="pred">predicates to combine</param>
            /// <returns>path of the child node</returns>
            public FeatureModuleListPath RequiredModules(params FeatureModuleList.Predicate[] pred)
            {
                // One predicate is used as is.
                if (pred.Length == 1)
                    return new FeatureModuleListPath(path, "RequiredModules", pred[0].Text);

                string predicate = "";
                // Comma-joined with no leading separator. An empty array gives no brackets.
                foreach (FeatureModuleList.Predicate p in pred)
                    predicate += (predicate != "" ? ", " : "") + p.Text;

                return new FeatureModuleListPath(path, "RequiredModules", predicate);
            }
            #endregion ======== RequiredModules ==========
        }
        #endregion ================= FieldDefinitionTypeServicesActions ==============
    }
}
