namespace BribeNia.DbFramework.Schema
{
    using System;
    using Radeo.Utilities;
    using ZenriNex;
    using System.Xml.Serialization;
    
    
    public partial class PathBuilder
    {
        
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        [CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinition")]
        public partial class FieldDefinitionPath : BasePath, ICeliumPathWrapper
        {
            
            /// <summary>
            /// Method used to generate paths from event handlers and callbacks.
            ///             Don't not use for user code, unless you want to apply an 
            ///             incomplete e-path to an object.
            /// </summary>
            /// <param name='newPath'>A textual representation of the remaining path section</param>
            /// <returns>FieldDefinition path</returns>
            public FieldDefinitionPath SetPath(string newPath)
            {
                // Replaces the path in place and returns this same instance rather than a copy.
                this.path = newPath;
                return this;
            }
            
            public FieldDefinitionPath()
            {
            }
            
            public FieldDefinitionPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name resets the path to empty and ignores previousPath. Clone
                // depends on this.
                if ((newNode == ""))
                {
                    this.path = "";
                }
                else
                {
                    // For example previousPath "/Root" with newNode "SubType" gives
                    // "/Root/SubType".
                    this.path = (previousPath + ("/" + newNode));
                }
                // A predicate is only added when it is non-null and non-empty. For example "Id=3"
                // gives "/Root/SubType[Id=3]".
                if (((predicate != null) 
                            && (predicate != "")))
                {
                    this.path = (this.path + ("[" + (predicate + "]")));
                }
            }
            
            public PathBuilder.FieldDefinitionPath Clone()
            {
                // The copy starts from an empty path and then takes this path's text, so it shares
                // no mutable state with this instance.
                return new FieldDefinitionPath("", "", null).SetPath(path);
            }
            
            /// <summary>
            /// Generated method for creating paths from events.
            /// </summary>
            /// <param name='app'>IApplicationRepository used to locate the schema</param>
            /// <returns>FieldDefinition based path</returns>
            public static FieldDefinitionPath FromTransactionContext(IApplicationRepository app)
            {
                // Depends on the ambient transaction context: the invocation path, the schema URI
                // and the complex type name must all be set before this is called.
                CPathExpression expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                // The shared base class builds the typed path from the compiled expression, the
                // schema root and the complex type.
                return BasePath.ExtractPath<FieldDefinitionPath>(expression, schema, schema.Root, complexType);
            }
            
            public string ParentPath
            {
                get
                {
                    // The search begins at index 1, so the leading slash alone does not count as a
                    // parent separator. For example "/A" returns null and "/A/B[x=1]" returns
                    // "/A".
                    if ((path.IndexOf("/", 1) > -1))
                    {
                        // Cuts at the last slash anywhere in the text, which removes the final
                        // node and its predicate.
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            /// <summary>
            /// Generated method for access to field 'FieldDefinition' in current context
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath Where(FieldDefinition.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.Where(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for access to field 'FieldDefinition' in current context
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath Where(FieldDefinition.BaseField field, string comp, object val)
            {
                
                // Where returns a modified clone and never changes this instance.
                FieldDefinitionPath newPath = this.Clone();
                // Conditions build up inside a single bracket group. For example a call on
                // "/A[x=1]" yields "/A[x=1, y=2]", not "/A[x=1][y=2]".
                if ((newPath.path.EndsWith("]")))
                {
                    // Removes the trailing "]" and adds ", " so the next condition can continue
                    // the same group.
                    newPath.path = ((string)(newPath.path.Substring(0, (newPath.path.Length - 1)) + ", "));
                }
                else
                {
                    // Opens a new predicate when the path has none yet.
                    newPath.path = (newPath.path + "[");
                }
                // Only strings, DateTime values, expressions and path wrappers are quoted. For
                // example 5 gives Id=5, and "x" gives Id="x".
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // Embedded double quotes are escaped with a backslash. A null value produces empty
                // text here and is written as null on the next line.
                string textVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // The closing bracket is always added back, so the path ends in "]" again after
                // every call.
                newPath.path = (newPath.path + (((string)(field)) + comp + (val == null ? "null" : quo + textVal + quo)) + "]");
                return newPath;
            }
            
            /// <summary>
            /// Generated method for path traversal node 'SubType'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath SubType()
            {
                // SubType returns another FieldDefinitionPath, so a definition can be walked to
                // its nested sub type with the same methods. This call adds "/SubType" and no
                // predicate.
                return new PathBuilder.FieldDefinitionPath(path, "SubType", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'SubType'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath SubType(string predicate)
            {
                // The predicate text goes inside the brackets exactly as given. A null or empty
                // predicate adds no brackets.
                return new PathBuilder.FieldDefinitionPath(path, "SubType", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'SubType'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath SubType(FieldDefinition.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.SubType(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'SubType'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinition based path</returns>
            public FieldDefinitionPath SubType(FieldDefinition.BaseField field, string comp, object val)
            {
                // Uses the same quoting rule as Where.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null, since ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                // The condition becomes the predicate of the new SubType node. For example (Name,
                // "=", "x") on "/A" gives "/A/SubType[Name=\"x\"]".
                return new PathBuilder.FieldDefinitionPath(path, "SubType", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'SubType'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinition based path</returns>
            public PathBuilder.FieldDefinitionPath SubType(params FieldDefinition.Predicate[] pred)
            {
                // A single predicate is passed through as it is.
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionPath(this.path, "SubType", pred[0].Text);
                }
                // The predicate texts are joined with ", ". For example "a=1" and "b=2" give "a=1,
                // b=2". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinition.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionPath(path, "SubType", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTRoute'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionFTRoute based path</returns>
            public FieldDefinitionFTRoutePath FTRoute()
            {
                // Appends "/FTRoute" with no predicate.
                return new PathBuilder.FieldDefinitionFTRoutePath(path, "FTRoute", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTRoute'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionFTRoute based path</returns>
            public FieldDefinitionFTRoutePath FTRoute(string predicate)
            {
                // A null or empty predicate adds no brackets.
                return new PathBuilder.FieldDefinitionFTRoutePath(path, "FTRoute", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTRoute'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFTRoute based path</returns>
            public FieldDefinitionFTRoutePath FTRoute(FieldDefinitionFTRoute.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.FTRoute(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTRoute'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFTRoute based path</returns>
            public FieldDefinitionFTRoutePath FTRoute(FieldDefinitionFTRoute.BaseField field, string comp, object val)
            {
                // Strings, DateTime values, expressions and wrappers are quoted; other values are
                // not.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionFTRoutePath(path, "FTRoute", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTRoute'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionFTRoute based path</returns>
            public PathBuilder.FieldDefinitionFTRoutePath FTRoute(params FieldDefinitionFTRoute.Predicate[] pred)
            {
                // A single predicate is used as it is.
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionFTRoutePath(this.path, "FTRoute", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionFTRoute.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionFTRoutePath(path, "FTRoute", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTFormSettings'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionFTFormSettings based path</returns>
            public FieldDefinitionFTFormSettingsPath FTFormSettings()
            {
                // Appends "/FTFormSettings" with no predicate.
                return new PathBuilder.FieldDefinitionFTFormSettingsPath(path, "FTFormSettings", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTFormSettings'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionFTFormSettings based path</returns>
            public FieldDefinitionFTFormSettingsPath FTFormSettings(string predicate)
            {
                return new PathBuilder.FieldDefinitionFTFormSettingsPath(path, "FTFormSettings", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTFormSettings'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFTFormSettings based path</returns>
            public FieldDefinitionFTFormSettingsPath FTFormSettings(FieldDefinitionFTFormSettings.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.FTFormSettings(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTFormSettings'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFTFormSettings based path</returns>
            public FieldDefinitionFTFormSettingsPath FTFormSettings(FieldDefinitionFTFormSettings.BaseField field, string comp, object val)
            {
                // Uses the same quoting rule as Where.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionFTFormSettingsPath(path, "FTFormSettings", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'FTFormSettings'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionFTFormSettings based path</returns>
            public PathBuilder.FieldDefinitionFTFormSettingsPath FTFormSettings(params FieldDefinitionFTFormSettings.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionFTFormSettingsPath(this.path, "FTFormSettings", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionFTFormSettings.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionFTFormSettingsPath(path, "FTFormSettings", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Event'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionEvent based path</returns>
            public FieldDefinitionEventPath Event()
            {
                // Appends "/Event" with no predicate.
                return new PathBuilder.FieldDefinitionEventPath(path, "Event", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Event'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionEvent based path</returns>
            public FieldDefinitionEventPath Event(string predicate)
            {
                return new PathBuilder.FieldDefinitionEventPath(path, "Event", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Event'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionEvent based path</returns>
            public FieldDefinitionEventPath Event(FieldDefinitionEvent.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.Event(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Event'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionEvent based path</returns>
            public FieldDefinitionEventPath Event(FieldDefinitionEvent.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionEventPath(path, "Event", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Event'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionEvent based path</returns>
            public PathBuilder.FieldDefinitionEventPath Event(params FieldDefinitionEvent.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionEventPath(this.path, "Event", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionEvent.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionEventPath(path, "Event", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesActions'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionTypeServicesActions based path</returns>
            public FieldDefinitionTypeServicesActionsPath TypeServicesActions()
            {
                // Appends "/TypeServicesActions" with no predicate.
                return new PathBuilder.FieldDefinitionTypeServicesActionsPath(path, "TypeServicesActions", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesActions'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionTypeServicesActions based path</returns>
            public FieldDefinitionTypeServicesActionsPath TypeServicesActions(string predicate)
            {
                return new PathBuilder.FieldDefinitionTypeServicesActionsPath(path, "TypeServicesActions", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesActions'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionTypeServicesActions based path</returns>
            public FieldDefinitionTypeServicesActionsPath TypeServicesActions(FieldDefinitionTypeServicesActions.BaseField field, object val)
            {
                return this.TypeServicesActions(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesActions'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionTypeServicesActions based path</returns>
            public FieldDefinitionTypeServicesActionsPath TypeServicesActions(FieldDefinitionTypeServicesActions.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionTypeServicesActionsPath(path, "TypeServicesActions", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesActions'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionTypeServicesActions based path</returns>
            public PathBuilder.FieldDefinitionTypeServicesActionsPath TypeServicesActions(params FieldDefinitionTypeServicesActions.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionTypeServicesActionsPath(this.path, "TypeServicesActions", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionTypeServicesActions.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionTypeServicesActionsPath(path, "TypeServicesActions", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'AdhocReports'. 
            /// No Predicate
            /// </summary>
            /// <returns>AdhocReportConfig based path</returns>
            public AdhocReportConfigPath AdhocReports()
            {
                // The node name is AdhocReports, but the path type returned is
                // AdhocReportConfigPath.
                return new PathBuilder.AdhocReportConfigPath(path, "AdhocReports", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'AdhocReports'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>AdhocReportConfig based path</returns>
            public AdhocReportConfigPath AdhocReports(string predicate)
            {
                return new PathBuilder.AdhocReportConfigPath(path, "AdhocReports", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'AdhocReports'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>AdhocReportConfig based path</returns>
            public AdhocReportConfigPath AdhocReports(AdhocReportConfig.BaseField field, object val)
            {
                return this.AdhocReports(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'AdhocReports'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>AdhocReportConfig based path</returns>
            public AdhocReportConfigPath AdhocReports(AdhocReportConfig.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.AdhocReportConfigPath(path, "AdhocReports", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'AdhocReports'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>AdhocReportConfig based path</returns>
            public PathBuilder.AdhocReportConfigPath AdhocReports(params AdhocReportConfig.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.AdhocReportConfigPath(this.path, "AdhocReports", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (AdhocReportConfig.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.AdhocReportConfigPath(path, "AdhocReports", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesReports'. 
            /// No Predicate
            /// </summary>
            /// <returns>ReportConfig based path</returns>
            public ReportConfigPath TypeServicesReports()
            {
                // The node name is TypeServicesReports, but the path type returned is
                // ReportConfigPath.
                return new PathBuilder.ReportConfigPath(path, "TypeServicesReports", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesReports'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>ReportConfig based path</returns>
            public ReportConfigPath TypeServicesReports(string predicate)
            {
                return new PathBuilder.ReportConfigPath(path, "TypeServicesReports", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesReports'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>ReportConfig based path</returns>
            public ReportConfigPath TypeServicesReports(ReportConfig.BaseField field, object val)
            {
                return this.TypeServicesReports(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesReports'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>ReportConfig based path</returns>
            public ReportConfigPath TypeServicesReports(ReportConfig.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.ReportConfigPath(path, "TypeServicesReports", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'TypeServicesReports'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>ReportConfig based path</returns>
            public PathBuilder.ReportConfigPath TypeServicesReports(params ReportConfig.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.ReportConfigPath(this.path, "TypeServicesReports", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (ReportConfig.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.ReportConfigPath(path, "TypeServicesReports", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Workflows'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionWorkflows based path</returns>
            public FieldDefinitionWorkflowsPath Workflows()
            {
                // Appends "/Workflows" with no predicate.
                return new PathBuilder.FieldDefinitionWorkflowsPath(path, "Workflows", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Workflows'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionWorkflows based path</returns>
            public FieldDefinitionWorkflowsPath Workflows(string predicate)
            {
                return new PathBuilder.FieldDefinitionWorkflowsPath(path, "Workflows", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Workflows'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionWorkflows based path</returns>
            public FieldDefinitionWorkflowsPath Workflows(FieldDefinitionWorkflows.BaseField field, object val)
            {
                return this.Workflows(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Workflows'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionWorkflows based path</returns>
            public FieldDefinitionWorkflowsPath Workflows(FieldDefinitionWorkflows.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionWorkflowsPath(path, "Workflows", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Workflows'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionWorkflows based path</returns>
            public PathBuilder.FieldDefinitionWorkflowsPath Workflows(params FieldDefinitionWorkflows.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionWorkflowsPath(this.path, "Workflows", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionWorkflows.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionWorkflowsPath(path, "Workflows", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Dropdown'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionDropdown based path</returns>
            public FieldDefinitionDropdownPath Dropdown()
            {
                // Appends "/Dropdown" with no predicate.
                return new PathBuilder.FieldDefinitionDropdownPath(path, "Dropdown", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Dropdown'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionDropdown based path</returns>
            public FieldDefinitionDropdownPath Dropdown(string predicate)
            {
                return new PathBuilder.FieldDefinitionDropdownPath(path, "Dropdown", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Dropdown'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionDropdown based path</returns>
            public FieldDefinitionDropdownPath Dropdown(FieldDefinitionDropdown.BaseField field, object val)
            {
                return this.Dropdown(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Dropdown'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionDropdown based path</returns>
            public FieldDefinitionDropdownPath Dropdown(FieldDefinitionDropdown.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionDropdownPath(path, "Dropdown", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Dropdown'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionDropdown based path</returns>
            public PathBuilder.FieldDefinitionDropdownPath Dropdown(params FieldDefinitionDropdown.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionDropdownPath(this.path, "Dropdown", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionDropdown.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionDropdownPath(path, "Dropdown", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Flags'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionFlags based path</returns>
            public FieldDefinitionFlagsPath Flags()
            {
                // Appends "/Flags" with no predicate.
                return new PathBuilder.FieldDefinitionFlagsPath(path, "Flags", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Flags'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionFlags based path</returns>
            public FieldDefinitionFlagsPath Flags(string predicate)
            {
                return new PathBuilder.FieldDefinitionFlagsPath(path, "Flags", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Flags'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFlags based path</returns>
            public FieldDefinitionFlagsPath Flags(FieldDefinitionFlags.BaseField field, object val)
            {
                return this.Flags(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Flags'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionFlags based path</returns>
            public FieldDefinitionFlagsPath Flags(FieldDefinitionFlags.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionFlagsPath(path, "Flags", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Flags'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionFlags based path</returns>
            public PathBuilder.FieldDefinitionFlagsPath Flags(params FieldDefinitionFlags.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionFlagsPath(this.path, "Flags", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionFlags.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionFlagsPath(path, "Flags", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Constraint'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionConstraint based path</returns>
            public FieldDefinitionConstraintPath Constraint()
            {
                // Appends "/Constraint" with no predicate.
                return new PathBuilder.FieldDefinitionConstraintPath(path, "Constraint", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Constraint'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionConstraint based path</returns>
            public FieldDefinitionConstraintPath Constraint(string predicate)
            {
                return new PathBuilder.FieldDefinitionConstraintPath(path, "Constraint", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Constraint'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionConstraint based path</returns>
            public FieldDefinitionConstraintPath Constraint(FieldDefinitionConstraint.BaseField field, object val)
            {
                return this.Constraint(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Constraint'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionConstraint based path</returns>
            public FieldDefinitionConstraintPath Constraint(FieldDefinitionConstraint.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionConstraintPath(path, "Constraint", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Constraint'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionConstraint based path</returns>
            public PathBuilder.FieldDefinitionConstraintPath Constraint(params FieldDefinitionConstraint.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionConstraintPath(this.path, "Constraint", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionConstraint.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionConstraintPath(path, "Constraint", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'DerivesFrom'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionDerivesFrom based path</returns>
            public FieldDefinitionDerivesFromPath DerivesFrom()
            {
                // Appends "/DerivesFrom" with no predicate.
                return new PathBuilder.FieldDefinitionDerivesFromPath(path, "DerivesFrom", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'DerivesFrom'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionDerivesFrom based path</returns>
            public FieldDefinitionDerivesFromPath DerivesFrom(string predicate)
            {
                return new PathBuilder.FieldDefinitionDerivesFromPath(path, "DerivesFrom", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'DerivesFrom'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionDerivesFrom based path</returns>
            public FieldDefinitionDerivesFromPath DerivesFrom(FieldDefinitionDerivesFrom.BaseField field, object val)
            {
                return this.DerivesFrom(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'DerivesFrom'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionDerivesFrom based path</returns>
            public FieldDefinitionDerivesFromPath DerivesFrom(FieldDefinitionDerivesFrom.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionDerivesFromPath(path, "DerivesFrom", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'DerivesFrom'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionDerivesFrom based path</returns>
            public PathBuilder.FieldDefinitionDerivesFromPath DerivesFrom(params FieldDefinitionDerivesFrom.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionDerivesFromPath(this.path, "DerivesFrom", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionDerivesFrom.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionDerivesFromPath(path, "DerivesFrom", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Notifications'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionNotifications based path</returns>
            public FieldDefinitionNotificationsPath Notifications()
            {
                // Appends "/Notifications" with no predicate.
                return new PathBuilder.FieldDefinitionNotificationsPath(path, "Notifications", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Notifications'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionNotifications based path</returns>
            public FieldDefinitionNotificationsPath Notifications(string predicate)
            {
                return new PathBuilder.FieldDefinitionNotificationsPath(path, "Notifications", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Notifications'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionNotifications based path</returns>
            public FieldDefinitionNotificationsPath Notifications(FieldDefinitionNotifications.BaseField field, object val)
            {
                return this.Notifications(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Notifications'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionNotifications based path</returns>
            public FieldDefinitionNotificationsPath Notifications(FieldDefinitionNotifications.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionNotificationsPath(path, "Notifications", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'Notifications'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionNotifications based path</returns>
            public PathBuilder.FieldDefinitionNotificationsPath Notifications(params FieldDefinitionNotifications.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionNotificationsPath(this.path, "Notifications", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionNotifications.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionNotificationsPath(path, "Notifications", tempPred);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'CustomView'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionCustomView based path</returns>
            public FieldDefinitionCustomViewPath CustomView()
            {
                // Appends "/CustomView" with no predicate.
                return new PathBuilder.FieldDefinitionCustomViewPath(path, "CustomView", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'CustomView'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionCustomView based path</returns>
            public FieldDefinitionCustomViewPath CustomView(string predicate)
            {
                return new PathBuilder.FieldDefinitionCustomViewPath(path, "CustomView", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'CustomView'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionCustomView based path</returns>
            public FieldDefinitionCustomViewPath CustomView(FieldDefinitionCustomView.BaseField field, object val)
            {
                return this.CustomView(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'CustomView'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionCustomView based path</returns>
            public FieldDefinitionCustomViewPath CustomView(FieldDefinitionCustomView.BaseField field, string comp, object val)
            {
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here, because ToString is called on it directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionCustomViewPath(path, "CustomView", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'CustomView'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionCustomView based path</returns>
            public PathBuilder.FieldDefinitionCustomViewPath CustomView(params FieldDefinitionCustomView.Predicate[] pred)
            {
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionCustomViewPath(this.path, "CustomView", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array adds no brackets.
                string tempPred = "";
                foreach (FieldDefinitionCustomView.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionCustomViewPath(path, "CustomView", tempPred);
            }
        }
    }
}
