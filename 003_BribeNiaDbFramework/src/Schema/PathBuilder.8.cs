/*
 * Builds slash-separated path strings with bracketed conditions by chaining typed path objects, so
 * each step's return type decides which further steps are available. Each navigation method takes
 * the current object's path, adds a slash and a fixed node name, and passes an optional condition
 * to the child type's constructor, which wraps it in square brackets. A condition can come as raw
 * text, as a field, comparison and value turned into text, or as an array of condition objects
 * joined with commas. Where, Clone and SetPath change a copy of the path string, so earlier path
 * objects keep their value. FromTransactionContext builds a typed path from the current
 * transaction context instead of from a parent path.
 */
namespace BribeNia.DbFramework.Schema
{
    using System;
    using Radeo.Utilities;
    using Utility = Radeo.Utilities.Utility;
    using ZenriNex;

    public partial class PathBuilder
    {
        public partial class FieldDefinitionPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Each navigation step on a field definition path comes in five overloads that differ
            /// only in how the condition is given; every overload adds the same fixed child node to
            /// the current path. With no arguments the condition is empty, so the constructor adds
            /// no brackets: from "/Fields" this returns "/Fields/Help".
            /// </summary>
            public PathBuilder.FieldDefinitionHelpPath Help()
            {
                return new PathBuilder.FieldDefinitionHelpPath(path, "Help", "");
            }

            /// <summary>
            /// The condition text goes inside the brackets exactly as given, with no quoting or
            /// escaping, so it must already be valid expression text. A null or empty string gives
            /// a plain node with no brackets.
            /// </summary>
            public PathBuilder.FieldDefinitionHelpPath Help(string predicate)
            {
                return new PathBuilder.FieldDefinitionHelpPath(path, "Help", predicate);
            }

            /// <summary>
            /// Shorthand for an equality test: passes "=" as the comparison to the overload below.
            /// </summary>
            public PathBuilder.FieldDefinitionHelpPath Help(FieldDefinitionHelp.BaseField field, object val)
            {
                return Help(field, "=", val);
            }

            /// <summary>
            /// Writes one condition as field name, comparison and value, with no spaces between
            /// them. For example, a field that converts to Title, the comparison "=" and the string
            /// value Say "hi" give Help[Title="Say \"hi\""], while the int 5 gives Help[Title=5].
            /// val must not be null, because ToString is called on it directly.
            /// </summary>
            public PathBuilder.FieldDefinitionHelpPath Help(FieldDefinitionHelp.BaseField field, string comp, object val)
            {
                // Only strings, DateTime values, compiled expressions and other path wrappers are
                // put in double quotes; numbers, booleans and any other type are written bare, as
                // their ToString output.
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Puts a backslash before each embedded double quote, so the value cannot end the
                // surrounding quotes early.
                string sanitized = val.ToString().Replace("\"", "\\\"");
                // The field's explicit conversion to string gives the name written before the
                // comparison.
                return new PathBuilder.FieldDefinitionHelpPath(path, "Help", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Joins several condition objects into one bracket, separated by a comma and a space,
            /// the same separator Where uses when it adds a condition. With Text values A=1 and B=2
            /// the new node becomes Help[A=1, B=2]. An empty array leaves the text empty, which
            /// gives the same result as Help() with no brackets; a null array throws when Length is
            /// read.
            /// </summary>
            public PathBuilder.FieldDefinitionHelpPath Help(params FieldDefinitionHelp.Predicate[] pred)
            {
                // One condition is passed on as it is, which is the same string the loop below
                // would build for a single element.
                if (pred.Length == 1)
                {
                    return new PathBuilder.FieldDefinitionHelpPath(path, "Help", pred[0].Text);
                }
                string text = "";
                foreach (FieldDefinitionHelp.Predicate p in pred)
                {
                    // The separator is added only once text already holds something, so the first
                    // condition gets no leading comma.
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FieldDefinitionHelpPath(path, "Help", text);
            }

            /// <summary>
            /// Same five-overload pattern as Help, for the Features child node, returning the
            /// features path type.
            /// </summary>
            public PathBuilder.FieldDefinitionFeaturesPath Features()
            {
                return new PathBuilder.FieldDefinitionFeaturesPath(path, "Features", "");
            }

            public PathBuilder.FieldDefinitionFeaturesPath Features(string predicate)
            {
                return new PathBuilder.FieldDefinitionFeaturesPath(path, "Features", predicate);
            }

            /// <summary>
            /// Equality shorthand, as for Help.
            /// </summary>
            public PathBuilder.FieldDefinitionFeaturesPath Features(FieldDefinitionFeatures.BaseField field, object val)
            {
                return Features(field, "=", val);
            }

            /// <summary>
            /// Same rendering as the matching Help overload: text-like values in quotes, embedded
            /// quotes escaped, and val must not be null.
            /// </summary>
            public PathBuilder.FieldDefinitionFeaturesPath Features(FieldDefinitionFeatures.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionFeaturesPath(path, "Features", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Conditions are joined with a comma and a space into one bracket, as for Help.
            /// </summary>
            public PathBuilder.FieldDefinitionFeaturesPath Features(params FieldDefinitionFeatures.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.FieldDefinitionFeaturesPath(path, "Features", pred[0].Text);
                }
                string text = "";
                foreach (FieldDefinitionFeatures.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FieldDefinitionFeaturesPath(path, "Features", text);
            }

            /// <summary>
            /// Adds the RequiredModules node. The result is the general feature module list path
            /// type, not a type specific to field definitions, so the next steps available are
            /// those of that list type.
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules()
            {
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", "");
            }

            public PathBuilder.FeatureModuleListPath RequiredModules(string predicate)
            {
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", predicate);
            }

            public PathBuilder.FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, object val)
            {
                return RequiredModules(field, "=", val);
            }

            /// <summary>
            /// Same value rendering as the other field-comparison overloads; a null val throws at
            /// ToString.
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Joins the conditions with a comma and a space; a single condition is used as it is.
            /// </summary>
            public PathBuilder.FeatureModuleListPath RequiredModules(params FeatureModuleList.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", pred[0].Text);
                }
                string text = "";
                foreach (FeatureModuleList.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", text);
            }

            /// <summary>
            /// FieldRenditions and RowRenditions both return the conditional formatting path type.
            /// Only the node name written into the path tells them apart, so both offer the same
            /// further steps.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath FieldRenditions()
            {
                return new PathBuilder.ConditionalFormattingPath(path, "FieldRenditions", "");
            }

            public PathBuilder.ConditionalFormattingPath FieldRenditions(string predicate)
            {
                return new PathBuilder.ConditionalFormattingPath(path, "FieldRenditions", predicate);
            }

            /// <summary>
            /// Equality shorthand for a field rendition condition.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath FieldRenditions(ConditionalFormatting.BaseField field, object val)
            {
                return FieldRenditions(field, "=", val);
            }

            /// <summary>
            /// Builds a new bracket on the FieldRenditions node; the condition is not merged into a
            /// bracket on the current node.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath FieldRenditions(ConditionalFormatting.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ConditionalFormattingPath(path, "FieldRenditions", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Array form: ConditionalFormatting predicates joined with a comma and a space, as in
            /// the other groups.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath FieldRenditions(params ConditionalFormatting.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ConditionalFormattingPath(path, "FieldRenditions", pred[0].Text);
                }
                string text = "";
                foreach (ConditionalFormatting.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ConditionalFormattingPath(path, "FieldRenditions", text);
            }

            /// <summary>
            /// Mirrors FieldRenditions, but writes the RowRenditions node name into the path.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath RowRenditions()
            {
                return new PathBuilder.ConditionalFormattingPath(path, "RowRenditions", "");
            }

            public PathBuilder.ConditionalFormattingPath RowRenditions(string predicate)
            {
                return new PathBuilder.ConditionalFormattingPath(path, "RowRenditions", predicate);
            }

            public PathBuilder.ConditionalFormattingPath RowRenditions(ConditionalFormatting.BaseField field, object val)
            {
                return RowRenditions(field, "=", val);
            }

            /// <summary>
            /// Same quoting and escaping rules as FieldRenditions; the value must not be null.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath RowRenditions(ConditionalFormatting.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ConditionalFormattingPath(path, "RowRenditions", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// The joined text goes into one bracket on the RowRenditions node.
            /// </summary>
            public PathBuilder.ConditionalFormattingPath RowRenditions(params ConditionalFormatting.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ConditionalFormattingPath(path, "RowRenditions", pred[0].Text);
                }
                string text = "";
                foreach (ConditionalFormatting.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ConditionalFormattingPath(path, "RowRenditions", text);
            }

            /// <summary>
            /// Adds the RequiredRoles node and returns the field-definition-specific required roles
            /// path type.
            /// </summary>
            public PathBuilder.FieldDefinitionRequiredRolesPath RequiredRoles()
            {
                return new PathBuilder.FieldDefinitionRequiredRolesPath(path, "RequiredRoles", "");
            }

            public PathBuilder.FieldDefinitionRequiredRolesPath RequiredRoles(string predicate)
            {
                return new PathBuilder.FieldDefinitionRequiredRolesPath(path, "RequiredRoles", predicate);
            }

            public PathBuilder.FieldDefinitionRequiredRolesPath RequiredRoles(FieldDefinitionRequiredRoles.BaseField field, object val)
            {
                return RequiredRoles(field, "=", val);
            }

            /// <summary>
            /// Turns the field, comparison and value into one condition; for example, a field that
            /// converts to Role, "!=" and the string x give RequiredRoles[Role!="x"].
            /// </summary>
            public PathBuilder.FieldDefinitionRequiredRolesPath RequiredRoles(FieldDefinitionRequiredRoles.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionRequiredRolesPath(path, "RequiredRoles", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Array form, joined with a comma and a space like the other groups.
            /// </summary>
            public PathBuilder.FieldDefinitionRequiredRolesPath RequiredRoles(params FieldDefinitionRequiredRoles.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.FieldDefinitionRequiredRolesPath(path, "RequiredRoles", pred[0].Text);
                }
                string text = "";
                foreach (FieldDefinitionRequiredRoles.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FieldDefinitionRequiredRolesPath(path, "RequiredRoles", text);
            }

            /// <summary>
            /// Adds the Filters node and returns the filters path type for field definitions.
            /// </summary>
            public PathBuilder.FieldDefinitionFiltersPath Filters()
            {
                return new PathBuilder.FieldDefinitionFiltersPath(path, "Filters", "");
            }

            public PathBuilder.FieldDefinitionFiltersPath Filters(string predicate)
            {
                return new PathBuilder.FieldDefinitionFiltersPath(path, "Filters", predicate);
            }

            public PathBuilder.FieldDefinitionFiltersPath Filters(FieldDefinitionFilters.BaseField field, object val)
            {
                return Filters(field, "=", val);
            }

            /// <summary>
            /// Same quoting rules: strings and dates in quotes, numbers bare, embedded quotes
            /// escaped.
            /// </summary>
            public PathBuilder.FieldDefinitionFiltersPath Filters(FieldDefinitionFilters.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionFiltersPath(path, "Filters", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Two or more filter conditions end up in a single bracket on the Filters node.
            /// </summary>
            public PathBuilder.FieldDefinitionFiltersPath Filters(params FieldDefinitionFilters.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.FieldDefinitionFiltersPath(path, "Filters", pred[0].Text);
                }
                string text = "";
                foreach (FieldDefinitionFilters.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FieldDefinitionFiltersPath(path, "Filters", text);
            }

            /// <summary>
            /// Adds the Advanced node; this is the last navigation group on field definition paths.
            /// </summary>
            public PathBuilder.FieldDefinitionAdvancedPath Advanced()
            {
                return new PathBuilder.FieldDefinitionAdvancedPath(path, "Advanced", "");
            }

            public PathBuilder.FieldDefinitionAdvancedPath Advanced(string predicate)
            {
                return new PathBuilder.FieldDefinitionAdvancedPath(path, "Advanced", predicate);
            }

            public PathBuilder.FieldDefinitionAdvancedPath Advanced(FieldDefinitionAdvanced.BaseField field, object val)
            {
                return Advanced(field, "=", val);
            }

            /// <summary>
            /// Same rendering as the other groups; val must not be null.
            /// </summary>
            public PathBuilder.FieldDefinitionAdvancedPath Advanced(FieldDefinitionAdvanced.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionAdvancedPath(path, "Advanced", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Joins the advanced conditions like the other groups; a null array throws when Length
            /// is read.
            /// </summary>
            public PathBuilder.FieldDefinitionAdvancedPath Advanced(params FieldDefinitionAdvanced.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.FieldDefinitionAdvancedPath(path, "Advanced", pred[0].Text);
                }
                string text = "";
                foreach (FieldDefinitionAdvanced.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.FieldDefinitionAdvancedPath(path, "Advanced", text);
            }
        }

        /// <summary>
        /// Path type for the Steps children of a user story. It has no child navigation steps of
        /// its own, so it ends a chain and can only be narrowed with Where or copied with Clone.
        /// The XmlType attribute sets the type name and namespace that XmlSerializer uses for it.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationUserStorySteps")]
        public class ApplicationUserStoryStepsPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Overwrites the inherited path string on this instance and returns the same instance,
            /// so it can be chained. Unlike Where, it changes the object it is called on.
            /// </summary>
            public PathBuilder.ApplicationUserStoryStepsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            /// <summary>
            /// A public parameterless constructor lets XmlSerializer create instances; the path is
            /// not set here.
            /// </summary>
            public ApplicationUserStoryStepsPath()
            {
            }

            /// <summary>
            /// Sets the path to previousPath, a slash and newNode, then adds the condition in
            /// brackets when it is neither null nor empty. For example, ("/Story", "Steps",
            /// "Order=2") gives "/Story/Steps[Order=2]".
            /// </summary>
            public ApplicationUserStoryStepsPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name drops previousPath and starts from an empty string instead of
                // leaving a trailing slash; Clone depends on this to get a blank instance.
                if (newNode == "")
                {
                    path = "";
                }
                else
                {
                    path = previousPath + "/" + newNode;
                }

                // A null condition and an empty one are treated alike: neither adds brackets.
                if (predicate != null && predicate != "")
                {
                    path = path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Creates a blank instance and copies the current path string into it, so later
            /// changes to the copy's path leave this instance as it was. Returns this specific path
            /// type.
            /// </summary>
            public new ApplicationUserStoryStepsPath Clone()
            {
                return new PathBuilder.ApplicationUserStoryStepsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds a typed path from the current transaction context. It compiles the invocation
            /// expression, finds the schema by URI through the application's host, finds the root
            /// complex type by name in that schema, and passes all of them to BasePath.ExtractPath
            /// for this path type. The schema lookup has to run first, because the root type is
            /// looked up in it.
            /// </summary>
            new public static ApplicationUserStoryStepsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression invocation = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType rootType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.ApplicationUserStoryStepsPath>(invocation, schema, schema.Root, rootType);
            }

            /// <summary>
            /// Cuts the path at its last slash. The search for a slash starts at index 1, so the
            /// leading slash of a rooted path does not count: "/Story[Id=1]/Steps" gives
            /// "/Story[Id=1]", while "/Story" has no further slash and gives null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Equality shorthand: passes "=" to the three-argument Where.
            /// </summary>
            public ApplicationUserStoryStepsPath Where(ApplicationUserStorySteps.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Adds one condition to a copy of this path and returns the copy; this instance stays
            /// as it was because all changes go to the clone. If the path already ends in a
            /// bracket, the bracket is reopened and the new condition follows a comma, so repeated
            /// calls build one bracket: "/Steps[Order=2]" with a field Name, "=" and "x" becomes
            /// "/Steps[Order=2, Name=\"x\"]".
            /// </summary>
            public ApplicationUserStoryStepsPath Where(ApplicationUserStorySteps.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationUserStoryStepsPath ret = this.Clone();
                // Only a bracket at the very end is merged. A bracket on an earlier node is left
                // alone, and a new one is opened on the last node.
                if (ret.path.EndsWith("]"))
                {
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                }
                else
                {
                    ret.path += "[";
                }
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                // Unlike the navigation overloads, a null value is accepted here and written as
                // the bare word null, with no quotes.
                string sanitized = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // The closing bracket is always added here, which keeps the path ending in "]" for
                // the merge check of the next Where call.
                ret.path += (string)field + comp + (val == null ? "null" : quote + sanitized + quote) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path type for the Comments children of a user story, built the same way as the steps
        /// path: constructor, Clone, SetPath, ParentPath, Where and FromTransactionContext only,
        /// with no further navigation.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationUserStoryComments")]
        public class ApplicationUserStoryCommentsPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder.ApplicationUserStoryCommentsPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public ApplicationUserStoryCommentsPath()
            {
            }

            /// <summary>
            /// Joins the parent path and node name with a slash and adds the condition in brackets
            /// when it is not null or empty; an empty node name starts a blank path.
            /// </summary>
            public ApplicationUserStoryCommentsPath(string previousPath, string newNode, string predicate)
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
                    path = path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Copies the path string into a new blank instance, so Where can change the copy
            /// freely.
            /// </summary>
            public new ApplicationUserStoryCommentsPath Clone()
            {
                return new PathBuilder.ApplicationUserStoryCommentsPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds the comments path type from the transaction context, in the same order as for
            /// steps: compile the expression, find the schema, then find the root type in it.
            /// </summary>
            new public static ApplicationUserStoryCommentsPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression invocation = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType rootType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.ApplicationUserStoryCommentsPath>(invocation, schema, schema.Root, rootType);
            }

            /// <summary>
            /// Parent is everything before the last slash; a path with no slash after the first
            /// character gives null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public ApplicationUserStoryCommentsPath Where(ApplicationUserStoryComments.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Merges the condition into a trailing bracket on a copy, or opens a new bracket; a
            /// null value is written as null.
            /// </summary>
            public ApplicationUserStoryCommentsPath Where(ApplicationUserStoryComments.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationUserStoryCommentsPath ret = this.Clone();
                if (ret.path.EndsWith("]"))
                {
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                }
                else
                {
                    ret.path += "[";
                }
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)field + comp + (val == null ? "null" : quote + sanitized + quote) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path type for the RatingHistory children of a user story, with the same members and
        /// rules as the steps and comments paths.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationUserStoryRatingHistory")]
        public class ApplicationUserStoryRatingHistoryPath : BasePath, ICeliumPathWrapper
        {
            public PathBuilder.ApplicationUserStoryRatingHistoryPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public ApplicationUserStoryRatingHistoryPath()
            {
            }

            /// <summary>
            /// Same construction rule: slash-joined node, condition in brackets only when it is not
            /// null or empty.
            /// </summary>
            public ApplicationUserStoryRatingHistoryPath(string previousPath, string newNode, string predicate)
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
                    path = path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Returns an independent copy holding the same path string.
            /// </summary>
            public new ApplicationUserStoryRatingHistoryPath Clone()
            {
                return new PathBuilder.ApplicationUserStoryRatingHistoryPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds a rating history path from the transaction context's expression, schema and
            /// root type.
            /// </summary>
            new public static ApplicationUserStoryRatingHistoryPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression invocation = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType rootType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.ApplicationUserStoryRatingHistoryPath>(invocation, schema, schema.Root, rootType);
            }

            /// <summary>
            /// "/Story/RatingHistory" gives "/Story"; a single rooted node gives null.
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public ApplicationUserStoryRatingHistoryPath Where(ApplicationUserStoryRatingHistory.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Works on a clone; for example, "/Story/RatingHistory" with a field Rating, "&gt;"
            /// and 3 becomes "/Story/RatingHistory[Rating&gt;3]", with the number unquoted.
            /// </summary>
            public ApplicationUserStoryRatingHistoryPath Where(ApplicationUserStoryRatingHistory.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationUserStoryRatingHistoryPath ret = this.Clone();
                if (ret.path.EndsWith("]"))
                {
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                }
                else
                {
                    ret.path += "[";
                }
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)field + comp + (val == null ? "null" : quote + sanitized + quote) + "]";
                return ret;
            }
        }

        /// <summary>
        /// Path type for a user story. Besides the shared construction, copying, context and Where
        /// members, it can step to Breakdown, which returns this same type so breakdowns can nest
        /// to any depth, and to its Steps, Comments and RatingHistory children.
        /// </summary>
        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationUserStory")]
        public class ApplicationUserStoryPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Replaces this instance's path and returns it; the object itself is changed, not a
            /// copy.
            /// </summary>
            public PathBuilder.ApplicationUserStoryPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            public ApplicationUserStoryPath()
            {
            }

            /// <summary>
            /// Sets the path to previousPath, a slash and newNode, with the condition in brackets
            /// when there is one; an empty newNode gives an empty path.
            /// </summary>
            public ApplicationUserStoryPath(string previousPath, string newNode, string predicate)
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
                    path = path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Returns a separate story path with the same path string, used by Where so this
            /// instance is left unchanged.
            /// </summary>
            public new ApplicationUserStoryPath Clone()
            {
                return new PathBuilder.ApplicationUserStoryPath("", "", null).SetPath(this.path);
            }

            /// <summary>
            /// Builds a story path from the transaction context's invocation expression, schema and
            /// root complex type, in that order.
            /// </summary>
            new public static ApplicationUserStoryPath FromTransactionContext(IApplicationRepository app)
            {
                CPathExpression invocation = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
                Schema schema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
                Schema.ComplexType rootType = schema.FindElement(Utility.TransactionContext.ComplexTypeName);
                return BasePath.ExtractPath<PathBuilder.ApplicationUserStoryPath>(invocation, schema, schema.Root, rootType);
            }

            /// <summary>
            /// Removes the last node and its condition: "/Story[Id=1]/Breakdown[Id=3]" gives
            /// "/Story[Id=1]".
            /// </summary>
            public string ParentPath
            {
                get
                {
                    if (path.IndexOf("/", 1) > -1)
                    {
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public ApplicationUserStoryPath Where(ApplicationUserStory.BaseField field, object val)
            {
                return Where(field, "=", val);
            }

            /// <summary>
            /// Adds a condition to the last bracket of a copy, or opens a new bracket; strings and
            /// dates are quoted and escaped, and a null value is written as null.
            /// </summary>
            public ApplicationUserStoryPath Where(ApplicationUserStory.BaseField field, string comp, object val)
            {
                PathBuilder.ApplicationUserStoryPath ret = this.Clone();
                if (ret.path.EndsWith("]"))
                {
                    ret.path = ret.path.Substring(0, ret.path.Length - 1) + ", ";
                }
                else
                {
                    ret.path += "[";
                }
                string quote = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                ret.path += (string)field + comp + (val == null ? "null" : quote + sanitized + quote) + "]";
                return ret;
            }

            /// <summary>
            /// Adds a Breakdown node and stays on the story type, so calls can repeat: from
            /// "/Story" two calls give "/Story/Breakdown/Breakdown".
            /// </summary>
            public PathBuilder.ApplicationUserStoryPath Breakdown()
            {
                return new PathBuilder.ApplicationUserStoryPath(path, "Breakdown", "");
            }

            public PathBuilder.ApplicationUserStoryPath Breakdown(string predicate)
            {
                return new PathBuilder.ApplicationUserStoryPath(path, "Breakdown", predicate);
            }

            public PathBuilder.ApplicationUserStoryPath Breakdown(ApplicationUserStory.BaseField field, object val)
            {
                return Breakdown(field, "=", val);
            }

            /// <summary>
            /// Unlike Where, this puts the condition in a new bracket on the Breakdown node and
            /// needs a non-null val.
            /// </summary>
            public PathBuilder.ApplicationUserStoryPath Breakdown(ApplicationUserStory.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationUserStoryPath(path, "Breakdown", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Joins story conditions with a comma and a space into one bracket on the new
            /// Breakdown node.
            /// </summary>
            public PathBuilder.ApplicationUserStoryPath Breakdown(params ApplicationUserStory.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ApplicationUserStoryPath(path, "Breakdown", pred[0].Text);
                }
                string text = "";
                foreach (ApplicationUserStory.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ApplicationUserStoryPath(path, "Breakdown", text);
            }

            /// <summary>
            /// Steps to the story's Steps children, returning the steps path type, which has no
            /// further navigation.
            /// </summary>
            public PathBuilder.ApplicationUserStoryStepsPath Steps()
            {
                return new PathBuilder.ApplicationUserStoryStepsPath(path, "Steps", "");
            }

            public PathBuilder.ApplicationUserStoryStepsPath Steps(string predicate)
            {
                return new PathBuilder.ApplicationUserStoryStepsPath(path, "Steps", predicate);
            }

            public PathBuilder.ApplicationUserStoryStepsPath Steps(ApplicationUserStorySteps.BaseField field, object val)
            {
                return Steps(field, "=", val);
            }

            /// <summary>
            /// Builds the steps condition text with the same quoting and escaping as the other
            /// navigation overloads.
            /// </summary>
            public PathBuilder.ApplicationUserStoryStepsPath Steps(ApplicationUserStorySteps.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationUserStoryStepsPath(path, "Steps", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Several step conditions are joined into a single bracket.
            /// </summary>
            public PathBuilder.ApplicationUserStoryStepsPath Steps(params ApplicationUserStorySteps.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ApplicationUserStoryStepsPath(path, "Steps", pred[0].Text);
                }
                string text = "";
                foreach (ApplicationUserStorySteps.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ApplicationUserStoryStepsPath(path, "Steps", text);
            }

            /// <summary>
            /// Steps to the story's Comments children.
            /// </summary>
            public PathBuilder.ApplicationUserStoryCommentsPath Comments()
            {
                return new PathBuilder.ApplicationUserStoryCommentsPath(path, "Comments", "");
            }

            public PathBuilder.ApplicationUserStoryCommentsPath Comments(string predicate)
            {
                return new PathBuilder.ApplicationUserStoryCommentsPath(path, "Comments", predicate);
            }

            public PathBuilder.ApplicationUserStoryCommentsPath Comments(ApplicationUserStoryComments.BaseField field, object val)
            {
                return Comments(field, "=", val);
            }

            /// <summary>
            /// A null val throws at ToString here; use the comments path's Where to test for null.
            /// </summary>
            public PathBuilder.ApplicationUserStoryCommentsPath Comments(ApplicationUserStoryComments.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationUserStoryCommentsPath(path, "Comments", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Joins comment conditions with a comma and a space.
            /// </summary>
            public PathBuilder.ApplicationUserStoryCommentsPath Comments(params ApplicationUserStoryComments.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ApplicationUserStoryCommentsPath(path, "Comments", pred[0].Text);
                }
                string text = "";
                foreach (ApplicationUserStoryComments.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ApplicationUserStoryCommentsPath(path, "Comments", text);
            }

            /// <summary>
            /// Steps to the story's RatingHistory children, returning the rating history path type.
            /// </summary>
            public PathBuilder.ApplicationUserStoryRatingHistoryPath RatingHistory()
            {
                return new PathBuilder.ApplicationUserStoryRatingHistoryPath(path, "RatingHistory", "");
            }

            public PathBuilder.ApplicationUserStoryRatingHistoryPath RatingHistory(string predicate)
            {
                return new PathBuilder.ApplicationUserStoryRatingHistoryPath(path, "RatingHistory", predicate);
            }

            public PathBuilder.ApplicationUserStoryRatingHistoryPath RatingHistory(ApplicationUserStoryRatingHistory.BaseField field, object val)
            {
                return RatingHistory(field, "=", val);
            }

            /// <summary>
            /// Text-like values are quoted and embedded quotes escaped before the condition is
            /// placed in brackets on the new node.
            /// </summary>
            public PathBuilder.ApplicationUserStoryRatingHistoryPath RatingHistory(ApplicationUserStoryRatingHistory.BaseField field, string comp, object val)
            {
                string quote = val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
                string sanitized = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ApplicationUserStoryRatingHistoryPath(path, "RatingHistory", (string)field + comp + quote + sanitized + quote);
            }

            /// <summary>
            /// Last array form in this type: conditions are joined with a comma and a space, and an
            /// empty array gives a plain node.
            /// </summary>
            public PathBuilder.ApplicationUserStoryRatingHistoryPath RatingHistory(params ApplicationUserStoryRatingHistory.Predicate[] pred)
            {
                if (pred.Length == 1)
                {
                    return new PathBuilder.ApplicationUserStoryRatingHistoryPath(path, "RatingHistory", pred[0].Text);
                }
                string text = "";
                foreach (ApplicationUserStoryRatingHistory.Predicate p in pred)
                {
                    text += (text != "" ? ", " : "") + p.Text;
                }
                return new PathBuilder.ApplicationUserStoryRatingHistoryPath(path, "RatingHistory", text);
            }
        }

        [CeliumGenerated]
        [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationActionsPrepareScript")]
        public partial class ApplicationActionsPrepareScriptPath : BasePath, ICeliumPathWrapper
        {
            /// <summary>
            /// Path type for the prepare script of application actions, with the same SetPath,
            /// constructor and Clone behavior as the story path types. SetPath changes this
            /// instance's path in place and returns it for chaining.
            /// </summary>
            public PathBuilder.ApplicationActionsPrepareScriptPath SetPath(string newPath)
            {
                this.path = newPath;
                return this;
            }

            /// <summary>
            /// Parameterless constructor for XmlSerializer; the path is not set here.
            /// </summary>
            public ApplicationActionsPrepareScriptPath()
            {
            }

            /// <summary>
            /// Slash-joins the parent path and node name, or starts an empty path when the node
            /// name is empty, then adds the condition in brackets when it is neither null nor
            /// empty.
            /// </summary>
            public ApplicationActionsPrepareScriptPath(string previousPath, string newNode, string predicate)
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
                    path = path + "[" + predicate + "]";
                }
            }

            /// <summary>
            /// Creates a blank instance with empty node and null condition, then copies this path
            /// string into it, so changes to the copy do not reach this instance.
            /// </summary>
            public new ApplicationActionsPrepareScriptPath Clone()
            {
                return new PathBuilder.ApplicationActionsPrepareScriptPath("", "", null).SetPath(this.path);
            }
        }
    }
}
