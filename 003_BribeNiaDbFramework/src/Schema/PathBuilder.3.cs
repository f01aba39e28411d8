/*
 * Builds slash-separated path strings with bracketed predicates, one wrapper class per element,
 * that point at elements of a schema tree. Each wrapper keeps its text in the path field.
 * Child-step methods such as Stages or HelpPages pass that text, a node name and an optional
 * predicate to the child wrapper's constructor, so calls chain from parent to child. Where clones
 * the wrapper and adds a condition inside the last bracket, leaving the original unchanged.
 * FromTransactionContext starts a chain from the ambient transaction context. All builder methods
 * quote compared values by the same rule.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;


namespace BribeNia.DbFramework.Schema
{
public partial class PathBuilder
{
    #region Element FieldDefinitionWorkflowsStages

    public partial class FieldDefinitionWorkflowsStagesPath : BasePath, ICeliumPathWrapper
    {
        /// <summary>
        /// Builds a RestrictToRoles child step with a single comparison as its predicate. For
        /// example, a field whose string conversion gives Role, comp "!=" and val "a\"b" produce
        /// the predicate text Role!="a\"b". val must be non-null because ToString is called on it
        /// without a check.
        /// </summary>
        public FieldDefinitionWorkflowsStagesRestrictToRolesPath RestrictToRoles(FieldDefinitionWorkflowsStagesRestrictToRoles.BaseField field, String comp, object val)
        {
            // Strings, DateTimes, compiled expressions and other path wrappers are wrapped in
            // double quotes. Numbers, booleans and any other type are written bare, so 5 stays 5
            // but the string "5" becomes "5" with quotes.
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            // Only double quotes are escaped, each becoming a backslash followed by the quote. The
            // text is whatever ToString returns, which for DateTime and numbers follows the
            // current culture.
            string escapedVal = val.ToString().Replace("\"", "\\\"");
            // The pieces are joined with no separator or spaces, so comp must hold the whole
            // operator, for example ">=".
            return new FieldDefinitionWorkflowsStagesRestrictToRolesPath(path, "RestrictToRoles", (string)field + comp + quote + escapedVal + quote);
        }

        /// <summary>
        /// Takes several prebuilt predicates and puts them into one RestrictToRoles step rather
        /// than one step per predicate.
        /// </summary>
        public FieldDefinitionWorkflowsStagesRestrictToRolesPath RestrictToRoles(params FieldDefinitionWorkflowsStagesRestrictToRoles.Predicate[] pred)
        {
            // A single predicate's Text is passed through unchanged and skips the join loop.
            if (pred.Length == 1)
            {
                return new FieldDefinitionWorkflowsStagesRestrictToRolesPath(path, "RestrictToRoles", pred[0].Text);
            }
            // Joins each predicate's Text with ", ", so texts A=1 and B=2 give A=1, B=2. An empty
            // array leaves the string empty.
            String predString = "";
            foreach (FieldDefinitionWorkflowsStagesRestrictToRoles.Predicate p in pred)
            {
                // The separator depends on whether anything has been collected so far, not on
                // position. An empty Text at the start is therefore dropped, while a later empty
                // Text leaves a doubled separator: "a", "", "b" gives "a, , b", and "", "b" gives
                // "b".
                predString += (predString == "" ? "" : ", ") + p.Text;
            }
            return new FieldDefinitionWorkflowsStagesRestrictToRolesPath(path, "RestrictToRoles", predString);
        }

        /// <summary>
        /// Passes an empty predicate string, so the step carries no condition of its own.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesPath FilterRoles()
        {
            return new FieldDefinitionWorkflowsStagesFilterRolesPath(path, "FilterRoles", "");
        }

        /// <summary>
        /// The predicate text is handed over as is, with no quoting or escaping, so callers must
        /// supply it already in path syntax.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesPath FilterRoles(string predicate)
        {
            return new FieldDefinitionWorkflowsStagesFilterRolesPath(path, "FilterRoles", predicate);
        }

        /// <summary>
        /// Shorthand for an equality test that supplies "=" as comp.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesPath FilterRoles(FieldDefinitionWorkflowsStagesFilterRoles.BaseField field, object val)
        {
            return FilterRoles(field, "=", val);
        }

        /// <summary>
        /// Uses the same quoting and escaping as RestrictToRoles above, but names the step
        /// FilterRoles.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesPath FilterRoles(FieldDefinitionWorkflowsStagesFilterRoles.BaseField field, String comp, object val)
        {
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val.ToString().Replace("\"", "\\\"");
            return new FieldDefinitionWorkflowsStagesFilterRolesPath(path, "FilterRoles", (string)field + comp + quote + escapedVal + quote);
        }

        /// <summary>
        /// Joins predicates the same way as RestrictToRoles. Both the single and the joined case go
        /// through FilterRoles(string), so every predicate form reaches the child wrapper by one
        /// route.
        /// </summary>
        public FieldDefinitionWorkflowsStagesFilterRolesPath FilterRoles(params FieldDefinitionWorkflowsStagesFilterRoles.Predicate[] pred)
        {
            if (pred.Length == 1)
            {
                return FilterRoles(pred[0].Text);
            }
            String predString = "";
            foreach (FieldDefinitionWorkflowsStagesFilterRoles.Predicate p in pred)
            {
                predString += (predString == "" ? "" : ", ") + p.Text;
            }
            return FilterRoles(predString);
        }

        /// <summary>
        /// HelpPages steps return the shared FieldDefinitionHelpPath type and use the
        /// FieldDefinitionHelp field set, not a Stages-specific type.
        /// </summary>
        public FieldDefinitionHelpPath HelpPages()
        {
            return new FieldDefinitionHelpPath(path, "HelpPages", "");
        }

        public FieldDefinitionHelpPath HelpPages(string predicate)
        {
            return new FieldDefinitionHelpPath(path, "HelpPages", predicate);
        }

        /// <summary>
        /// Forwards to the comparison overload with "=".
        /// </summary>
        public FieldDefinitionHelpPath HelpPages(FieldDefinitionHelp.BaseField field, object val)
        {
            return HelpPages(field, "=", val);
        }

        /// <summary>
        /// Fails if val is null, because ToString is called directly. Where, further down, handles
        /// null by writing the word null instead.
        /// </summary>
        public FieldDefinitionHelpPath HelpPages(FieldDefinitionHelp.BaseField field, String comp, object val)
        {
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val.ToString().Replace("\"", "\\\"");
            return new FieldDefinitionHelpPath(path, "HelpPages", (string)field + comp + quote + escapedVal + quote);
        }

        /// <summary>
        /// An empty array reaches HelpPages(""), which builds the same step as HelpPages().
        /// </summary>
        public FieldDefinitionHelpPath HelpPages(params FieldDefinitionHelp.Predicate[] pred)
        {
            if (pred.Length == 1)
            {
                return HelpPages(pred[0].Text);
            }
            String predString = "";
            foreach (FieldDefinitionHelp.Predicate p in pred)
            {
                predString += (predString == "" ? "" : ", ") + p.Text;
            }
            return HelpPages(predString);
        }

        /// <summary>
        /// AssignmentScript has four overloads: no predicate, raw predicate text, a single field
        /// comparison, or a list of predicates.
        /// </summary>
        public FieldDefinitionWorkflowsStagesAssignmentScriptPath AssignmentScript()
        {
            return new FieldDefinitionWorkflowsStagesAssignmentScriptPath(path, "AssignmentScript", "");
        }

        public FieldDefinitionWorkflowsStagesAssignmentScriptPath AssignmentScript(string predicate)
        {
            return new FieldDefinitionWorkflowsStagesAssignmentScriptPath(path, "AssignmentScript", predicate);
        }

        public FieldDefinitionWorkflowsStagesAssignmentScriptPath AssignmentScript(FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field, object val)
        {
            return AssignmentScript(field, "=", val);
        }

        /// <summary>
        /// With field text Lang, comp "=" and val 3, the predicate is Lang=3, because an int is not
        /// quoted.
        /// </summary>
        public FieldDefinitionWorkflowsStagesAssignmentScriptPath AssignmentScript(FieldDefinitionWorkflowsStagesAssignmentScript.BaseField field, String comp, object val)
        {
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val.ToString().Replace("\"", "\\\"");
            return new FieldDefinitionWorkflowsStagesAssignmentScriptPath(path, "AssignmentScript", (string)field + comp + quote + escapedVal + quote);
        }

        /// <summary>
        /// Several predicates are comma-joined inside one bracket rather than chained as separate
        /// bracketed steps.
        /// </summary>
        public FieldDefinitionWorkflowsStagesAssignmentScriptPath AssignmentScript(params FieldDefinitionWorkflowsStagesAssignmentScript.Predicate[] pred)
        {
            if (pred.Length == 1)
            {
                return AssignmentScript(pred[0].Text);
            }
            String predString = "";
            foreach (FieldDefinitionWorkflowsStagesAssignmentScript.Predicate p in pred)
            {
                predString += (predString == "" ? "" : ", ") + p.Text;
            }
            return AssignmentScript(predString);
        }
    }
    #endregion
    #region Element FieldDefinitionWorkflows

    /// <summary>
    /// Wrapper for Workflows paths. XmlType gives XmlSerializer the type name and namespace to use
    /// for this class. The only instance state touched here is the path string.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionWorkflows")]
    public class FieldDefinitionWorkflowsPath : BasePath, ICeliumPathWrapper
    {
        /// <summary>
        /// Overwrites the path in place and returns the same instance so the call can be chained.
        /// Unlike Where, it makes no copy.
        /// </summary>
        public FieldDefinitionWorkflowsPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionWorkflowsPath()
        {
        }

        /// <summary>
        /// previousPath "/Root", newNode "Workflows" and predicate "Id=2" give
        /// "/Root/Workflows[Id=2]". An empty newNode discards previousPath, so only the bracketed
        /// predicate remains, if any. A null or empty predicate adds no brackets.
        /// </summary>
        public FieldDefinitionWorkflowsPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        /// <summary>
        /// Builds an empty wrapper through the empty-node constructor, then copies this path into
        /// it. The result is a separate instance, which lets Where change the copy without touching
        /// this one.
        /// </summary>
        public FieldDefinitionWorkflowsPath Clone()
        {
            return new FieldDefinitionWorkflowsPath("", "", null).SetPath(this.path);
        }

        /// <summary>
        /// Steps run in a fixed order, each needing the previous one. First the invocation path in
        /// Utility.TransactionContext is compiled. Then the schema is looked up by URI through
        /// app.Host. Then the complex type is found by name in that schema. All four values then go
        /// to ExtractPath. The context is read at the moment of the call.
        /// </summary>
        public static FieldDefinitionWorkflowsPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionWorkflowsPath>(expr, schema, schema.Root, complexTypeContext);
        }

        /// <summary>
        /// Removes the last segment: "/A/B[x]" gives "/A". The search for a slash starts at index
        /// 1, so a leading slash alone does not count, and "/A" gives null.
        /// </summary>
        public string ParentPath
        {
            get
            {
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        /// <summary>
        /// Equality shorthand that forwards with "=".
        /// </summary>
        public FieldDefinitionWorkflowsPath Where(FieldDefinitionWorkflows.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// Adds a condition to the last step of a copy of this path, so one base wrapper can be
        /// narrowed in several ways.
        /// </summary>
        public FieldDefinitionWorkflowsPath Where(FieldDefinitionWorkflows.BaseField field, String comp, object val)
        {
            FieldDefinitionWorkflowsPath newPath = this.Clone();
            // If the path already ends in "]", that bracket is removed and ", " is added, so the
            // new condition joins the existing bracket. "/A/B[X=1]" plus Y="z" gives "/A/B[X=1,
            // Y="z"]". Otherwise a new bracket is opened, and "/A/B" gives "/A/B[Y="z"]".
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            // A null value is allowed here: the escaped text stays empty, and the next line writes
            // the bare word null, for example Owner=null.
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }

        #region element Stages
        /// <summary>
        /// Returns the Stages wrapper extended at the top of this file, so a chain can run
        /// Workflows, then Stages, then RestrictToRoles or FilterRoles.
        /// </summary>
        public FieldDefinitionWorkflowsStagesPath Stages()
        {
            return new FieldDefinitionWorkflowsStagesPath(path, "Stages", "");
        }

        public FieldDefinitionWorkflowsStagesPath Stages(string predicate)
        {
            return new FieldDefinitionWorkflowsStagesPath(path, "Stages", predicate);
        }

        public FieldDefinitionWorkflowsStagesPath Stages(FieldDefinitionWorkflowsStages.BaseField field, object val)
        {
            return Stages(field, "=", val);
        }

        /// <summary>
        /// Unlike Where, this overload has no null handling, and it puts the predicate on the new
        /// Stages step rather than in this path's last bracket.
        /// </summary>
        public FieldDefinitionWorkflowsStagesPath Stages(FieldDefinitionWorkflowsStages.BaseField field, String comp, object val)
        {
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val.ToString().Replace("\"", "\\\"");
            return new FieldDefinitionWorkflowsStagesPath(path, "Stages", (string)field + comp + quote + escapedVal + quote);
        }

        /// <summary>
        /// With no predicates this ends in Stages(""), giving the same result as Stages().
        /// </summary>
        public FieldDefinitionWorkflowsStagesPath Stages(params FieldDefinitionWorkflowsStages.Predicate[] pred)
        {
            if (pred.Length == 1)
            {
                return Stages(pred[0].Text);
            }
            String predString = "";
            foreach (FieldDefinitionWorkflowsStages.Predicate p in pred)
            {
                predString += (predString == "" ? "" : ", ") + p.Text;
            }
            return Stages(predString);
        }

        #endregion element Stages
    }
    #endregion
    #region Element FieldDefinitionDropdown

    /// <summary>
    /// Dropdown wrapper. It has the same core members as Workflows but no child steps here, so it
    /// can only be narrowed with Where.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionDropdown")]
    public class FieldDefinitionDropdownPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionDropdownPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionDropdownPath()
        {
        }

        /// <summary>
        /// previousPath "/X", newNode "Dropdown" and a null predicate give "/X/Dropdown".
        /// </summary>
        public FieldDefinitionDropdownPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        /// <summary>
        /// The copy shares no state with the source, so a later SetPath on either leaves the other
        /// alone.
        /// </summary>
        public FieldDefinitionDropdownPath Clone()
        {
            return new FieldDefinitionDropdownPath("", "", null).SetPath(this.path);
        }

        /// <summary>
        /// Gets the schema and type from the same context as the other wrappers. Only the type
        /// argument to ExtractPath differs.
        /// </summary>
        public static FieldDefinitionDropdownPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionDropdownPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                // "/X/Dropdown" gives "/X". A path with no slash after its first character gives
                // null.
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionDropdownPath Where(FieldDefinitionDropdown.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// Two calls build up one bracket: Where(A, 1) then Where(B, 2) on "/D" gives "/D[A=1,
        /// B=2]".
        /// </summary>
        public FieldDefinitionDropdownPath Where(FieldDefinitionDropdown.BaseField field, String comp, object val)
        {
            FieldDefinitionDropdownPath newPath = this.Clone();
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionFlags

    /// <summary>
    /// Flags wrapper, built and narrowed the same way as Dropdown.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFlags")]
    public class FieldDefinitionFlagsPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionFlagsPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionFlagsPath()
        {
        }

        /// <summary>
        /// An empty-string predicate is treated like null, so "/R", "Flags", "" gives "/R/Flags"
        /// with no brackets.
        /// </summary>
        public FieldDefinitionFlagsPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        /// <summary>
        /// Where depends on this copy to keep the source wrapper unchanged.
        /// </summary>
        public FieldDefinitionFlagsPath Clone()
        {
            return new FieldDefinitionFlagsPath("", "", null).SetPath(this.path);
        }

        public static FieldDefinitionFlagsPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionFlagsPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                // "/A/B/Flags" gives "/A/B". Calling it again on that result gives "/A", and on
                // "/A" it gives null.
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionFlagsPath Where(FieldDefinitionFlags.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        public FieldDefinitionFlagsPath Where(FieldDefinitionFlags.BaseField field, String comp, object val)
        {
            FieldDefinitionFlagsPath newPath = this.Clone();
            // Merging works only when the path ends exactly in "]". Any other ending opens a new
            // bracket.
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionConstraint

    /// <summary>
    /// Constraint wrapper, with the same layout as Flags.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionConstraint")]
    public class FieldDefinitionConstraintPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionConstraintPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionConstraintPath()
        {
        }

        /// <summary>
        /// newNode "" with predicate "k=1" gives "[k=1]", with no leading slash.
        /// </summary>
        public FieldDefinitionConstraintPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        public FieldDefinitionConstraintPath Clone()
        {
            return new FieldDefinitionConstraintPath("", "", null).SetPath(this.path);
        }

        public static FieldDefinitionConstraintPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionConstraintPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionConstraintPath Where(FieldDefinitionConstraint.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// Any comparison text can be passed as comp. A field Max, "&gt;=" and 10 give Max&gt;=10,
        /// unquoted because 10 is an int.
        /// </summary>
        public FieldDefinitionConstraintPath Where(FieldDefinitionConstraint.BaseField field, String comp, object val)
        {
            FieldDefinitionConstraintPath newPath = this.Clone();
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            // A DateTime value is quoted and rendered through its own ToString.
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionDerivesFrom

    /// <summary>
    /// DerivesFrom wrapper, with the same members as the wrappers above.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionDerivesFrom")]
    public class FieldDefinitionDerivesFromPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionDerivesFromPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionDerivesFromPath()
        {
        }

        /// <summary>
        /// previousPath is used only when newNode is not empty.
        /// </summary>
        public FieldDefinitionDerivesFromPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        public FieldDefinitionDerivesFromPath Clone()
        {
            return new FieldDefinitionDerivesFromPath("", "", null).SetPath(this.path);
        }

        public static FieldDefinitionDerivesFromPath FromTransactionContext(IApplicationRepository app)
        {
            // Compiles the invocation path before looking up the schema, then finds the complex
            // type inside that schema.
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionDerivesFromPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionDerivesFromPath Where(FieldDefinitionDerivesFrom.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// A CPathExpression or another path wrapper passed as val is quoted, and its ToString text
        /// is what appears inside the quotes.
        /// </summary>
        public FieldDefinitionDerivesFromPath Where(FieldDefinitionDerivesFrom.BaseField field, String comp, object val)
        {
            FieldDefinitionDerivesFromPath newPath = this.Clone();
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionNotifications

    /// <summary>
    /// Notifications wrapper, with the same members.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionNotifications")]
    public class FieldDefinitionNotificationsPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionNotificationsPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionNotificationsPath()
        {
        }

        /// <summary>
        /// "/N", "Notifications" and "Kind=\"mail\"" give "/N/Notifications[Kind="mail"]".
        /// </summary>
        public FieldDefinitionNotificationsPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        public FieldDefinitionNotificationsPath Clone()
        {
            return new FieldDefinitionNotificationsPath("", "", null).SetPath(this.path);
        }

        public static FieldDefinitionNotificationsPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionNotificationsPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                // A path with no slash after its first character gives null, not an empty string.
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionNotificationsPath Where(FieldDefinitionNotifications.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// Quotes inside string values are escaped before wrapping, so val a"b is written as
        /// "a\"b".
        /// </summary>
        public FieldDefinitionNotificationsPath Where(FieldDefinitionNotifications.BaseField field, String comp, object val)
        {
            FieldDefinitionNotificationsPath newPath = this.Clone();
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionCustomViewSupportFiles

    /// <summary>
    /// CustomViewSupportFiles wrapper, with the same members.
    /// </summary>
    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionCustomViewSupportFiles")]
    public class FieldDefinitionCustomViewSupportFilesPath : BasePath, ICeliumPathWrapper
    {
        public FieldDefinitionCustomViewSupportFilesPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionCustomViewSupportFilesPath()
        {
        }

        /// <summary>
        /// A null predicate adds no brackets, just like an empty one.
        /// </summary>
        public FieldDefinitionCustomViewSupportFilesPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        public FieldDefinitionCustomViewSupportFilesPath Clone()
        {
            return new FieldDefinitionCustomViewSupportFilesPath("", "", null).SetPath(this.path);
        }

        /// <summary>
        /// The lookups read the ambient context each time this is called, so results follow
        /// whatever context is active at that moment.
        /// </summary>
        public static FieldDefinitionCustomViewSupportFilesPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionCustomViewSupportFilesPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        public FieldDefinitionCustomViewSupportFilesPath Where(FieldDefinitionCustomViewSupportFiles.BaseField field, object val)
        {
            return Where(field, "=", val);
        }

        /// <summary>
        /// A boolean val is not quoted and is written through bool.ToString, for example
        /// Enabled=True.
        /// </summary>
        public FieldDefinitionCustomViewSupportFilesPath Where(FieldDefinitionCustomViewSupportFiles.BaseField field, String comp, object val)
        {
            FieldDefinitionCustomViewSupportFilesPath newPath = this.Clone();
            if (newPath.path.EndsWith("]"))
                newPath.path = newPath.path.Substring(0, newPath.path.Length - 1) + ", ";
            else
                newPath.path = newPath.path + "[";
            string quote = (val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper) ? "\"" : "";
            string escapedVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
            newPath.path = newPath.path + ((string)field + comp + (val == null ? "null" : quote + escapedVal + quote) + "]");
            return newPath;
        }
    }
    #endregion
    #region Element FieldDefinitionCustomView

    [CeliumGenerated]
    [XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionCustomView")]
    public partial class FieldDefinitionCustomViewPath : BasePath, ICeliumPathWrapper
    {
        /// <summary>
        /// Start of the CustomView wrapper. It sets the path in place and returns itself, like
        /// SetPath in the other wrappers.
        /// </summary>
        public FieldDefinitionCustomViewPath SetPath(string newPath)
        {
            this.path = newPath;
            return this;
        }

        public FieldDefinitionCustomViewPath()
        {
        }

        /// <summary>
        /// "/V", "CustomView" and "Id=7" give "/V/CustomView[Id=7]".
        /// </summary>
        public FieldDefinitionCustomViewPath(string previousPath, string newNode, string predicate)
        {
            if (newNode == "")
                path = "";
            else
                path = previousPath + "/" + newNode;
            if (predicate != null && predicate != "")
                path = path + "[" + predicate + "]";
        }
        /// <summary>
        /// Returns an independent copy holding the same path text.
        /// </summary>
        public FieldDefinitionCustomViewPath Clone()
        {
            return new FieldDefinitionCustomViewPath("", "", null).SetPath(this.path);
        }

        /// <summary>
        /// Same context lookup chain as the other wrappers, returning a CustomView wrapper.
        /// </summary>
        public static FieldDefinitionCustomViewPath FromTransactionContext(IApplicationRepository app)
        {
            CPathExpression expr = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
            ZenriNex.Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
            ZenriNex.Schema.ComplexType complexTypeContext = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
            return ExtractPath<FieldDefinitionCustomViewPath>(expr, schema, schema.Root, complexTypeContext);
        }

        public string ParentPath
        {
            get
            {
                // "/V/CustomView[Id=7]" gives "/V".
                if (path.IndexOf("/", 1) > -1)
                    return path.Substring(0, path.LastIndexOf("/"));
                return null;
            }
        }

        /// <summary>
        /// Equality shorthand that forwards to the three-argument Where with "=".
        /// </summary>
        public FieldDefinitionCustomViewPath Where(FieldDefinitionCustomView.BaseField field, object val)
        {
            return Where(field, "=", val);
        }
    }
    #endregion
} // end class PathBuilder
} // end namespace BribeNia.DbFramework.Schema
