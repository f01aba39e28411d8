namespace BribeNia.DbFramework.Schema
{
    using System;
    using Radeo.Utilities;
    using ZenriNex;
    using System.Xml.Serialization;
    
    
    public partial class PathBuilder
    {
        
        
        /// <summary>
        /// The code-analysis warning about classes that are never instantiated is suppressed for
        /// this type. The XmlType attribute gives it the schema type name FieldDefinitionAdvanced
        /// within the given namespace.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        [CeliumGeneratedAttribute()]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionAdvanced")]
        public class FieldDefinitionAdvancedPath : BasePath, ICeliumPathWrapper
        {
            
            /// <summary>
            /// Method used to generate paths from event handlers and callbacks.
            ///             Don't not use for user code, unless you want to apply an 
            ///             incomplete e-path to an object.
            /// </summary>
            /// <param name='newPath'>A textual representation of the remaining path section</param>
            /// <returns>FieldDefinitionAdvanced path</returns>
            public FieldDefinitionAdvancedPath SetPath(string newPath)
            {
                // Replaces the whole path text and returns this same instance rather than a copy,
                // so the caller's object is changed.
                this.path = newPath;
                return this;
            }
            
            public FieldDefinitionAdvancedPath()
            {
            }
            
            /// <summary>
            /// Builds previousPath + "/" + newNode, followed by "[predicate]" when a predicate is
            /// given. For example ("/A", "B", "x=1") gives "/A/B[x=1]".
            /// </summary>
            public FieldDefinitionAdvancedPath(string previousPath, string newNode, string predicate)
            {
                // An empty node name discards previousPath entirely. Clone relies on this to start
                // from an empty path.
                if ((newNode == ""))
                {
                    this.path = "";
                }
                else
                {
                    this.path = (previousPath + ("/" + newNode));
                }
                // Both a null and an empty predicate leave the path without brackets.
                if (((predicate != null) 
                            && (predicate != "")))
                {
                    this.path = (this.path + ("[" + (predicate + "]")));
                }
            }
            
            public PathBuilder.FieldDefinitionAdvancedPath Clone()
            {
                // Creates an empty instance and copies the current path text into it, so later
                // edits to the copy do not touch this instance.
                return new FieldDefinitionAdvancedPath("", "", null).SetPath(path);
            }
            
            /// <summary>
            /// Generated method for creating paths from events.
            /// </summary>
            /// <param name='app'>IApplicationRepository used to locate the schema</param>
            /// <returns>FieldDefinitionAdvanced based path</returns>
            public static FieldDefinitionAdvancedPath FromTransactionContext(IApplicationRepository app)
            {
                // The invocation path, the schema and the complex type are all read from the
                // current transaction context, which must be populated before this is called.
                CPathExpression expression = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
                ZenriNex.Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
                ZenriNex.Schema.ComplexType complexType = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
                // The shared base class turns the compiled expression into a typed path, resolving
                // it against the schema root and the complex type found above.
                return BasePath.ExtractPath<FieldDefinitionAdvancedPath>(expression, schema, schema.Root, complexType);
            }
            
            public string ParentPath
            {
                get
                {
                    // The search starts at index 1, so a leading slash on its own does not count.
                    // For example "/A" returns null, while "/A/B" returns "/A".
                    if ((path.IndexOf("/", 1) > -1))
                    {
                        // Everything before the last slash is kept, which removes only the final
                        // node together with any predicate attached to it.
                        return path.Substring(0, path.LastIndexOf("/"));
                    }
                    return null;
                }
            }
            
            /// <summary>
            /// Generated method for access to field 'FieldDefinitionAdvanced' in current context
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionAdvanced based path</returns>
            public FieldDefinitionAdvancedPath Where(FieldDefinitionAdvanced.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.Where(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for access to field 'FieldDefinitionAdvanced' in current context
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionAdvanced based path</returns>
            public FieldDefinitionAdvancedPath Where(FieldDefinitionAdvanced.BaseField field, string comp, object val)
            {
                
                // Works on a clone so the current path stays usable unchanged.
                FieldDefinitionAdvancedPath newPath = this.Clone();
                // If the path already ends in a predicate, the new condition is appended inside
                // those brackets. For example "/A[x=1]" becomes "/A[x=1, y=2]".
                if ((newPath.path.EndsWith("]")))
                {
                    newPath.path = ((string)(newPath.path.Substring(0, (newPath.path.Length - 1)) + ", "));
                }
                else
                {
                    newPath.path = (newPath.path + "[");
                }
                // Strings, DateTime values, expressions and path wrappers are quoted; other
                // values, such as numbers, are written as they are.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // Double quotes inside the value are escaped with a backslash. For example the
                // input a"b is written as "a\"b".
                string textVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // A null value is written as the bare word null, for example Name=null.
                newPath.path = (newPath.path + (((string)(field)) + comp + (val == null ? "null" : quo + textVal + quo)) + "]");
                return newPath;
            }
            
            /// <summary>
            /// Generated method for path traversal node 'ExternalData'. 
            /// No Predicate
            /// </summary>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public FieldDefinitionAdvancedExternalDataPath ExternalData()
            {
                // Moves to the child node ExternalData without a predicate, which appends
                // "/ExternalData".
                return new PathBuilder.FieldDefinitionAdvancedExternalDataPath(path, "ExternalData", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'ExternalData'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public FieldDefinitionAdvancedExternalDataPath ExternalData(string predicate)
            {
                // A null or empty predicate adds no brackets.
                return new PathBuilder.FieldDefinitionAdvancedExternalDataPath(path, "ExternalData", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'ExternalData'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public FieldDefinitionAdvancedExternalDataPath ExternalData(FieldDefinitionAdvancedExternalData.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.ExternalData(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'ExternalData'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public FieldDefinitionAdvancedExternalDataPath ExternalData(FieldDefinitionAdvancedExternalData.BaseField field, string comp, object val)
            {
                // Uses the same quoting rule as Where.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null, because ToString is called on it directly with no null
                // branch.
                string textVal = val.ToString().Replace("\"", "\\\"");
                return new PathBuilder.FieldDefinitionAdvancedExternalDataPath(path, "ExternalData", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'ExternalData'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public PathBuilder.FieldDefinitionAdvancedExternalDataPath ExternalData(params FieldDefinitionAdvancedExternalData.Predicate[] pred)
            {
                // A single predicate is used exactly as it is.
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FieldDefinitionAdvancedExternalDataPath(this.path, "ExternalData", pred[0].Text);
                }
                // Predicates are joined with ", ". An empty array gives no brackets at all.
                string tempPred = "";
                foreach (FieldDefinitionAdvancedExternalData.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FieldDefinitionAdvancedExternalDataPath(path, "ExternalData", tempPred);
            }
        }
    }
}
