namespace BribeNia.DbFramework.Schema
{
    using System;
    using Radeo.Utilities;
    using ZenriNex;
    using System.Xml.Serialization;
    
    
    public partial class PathBuilder
    {
        
        
        public partial class FieldDefinitionAdvancedExternalDataPath : BasePath, ICeliumPathWrapper
        {
            
            /// <summary>
            /// Generated method for access to field 'FieldDefinitionAdvancedExternalData' in current context
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FieldDefinitionAdvancedExternalData based path</returns>
            public FieldDefinitionAdvancedExternalDataPath Where(FieldDefinitionAdvancedExternalData.BaseField field, string comp, object val)
            {
                
                // Where never changes this instance; it works on a clone, so the original path can
                // be reused.
                FieldDefinitionAdvancedExternalDataPath newPath = this.Clone();
                // A path that already ends in a predicate gets this condition merged into the same
                // brackets instead of a second bracket group.
                if ((newPath.path.EndsWith("]")))
                {
                    // Drops the closing bracket and adds ", ". For example "/A/B[x=1]" becomes
                    // "/A/B[x=1, ", and the new condition is then closed with "]".
                    newPath.path = ((string)(newPath.path.Substring(0, (newPath.path.Length - 1)) + ", "));
                }
                else
                {
                    // There is no predicate yet, so this opens one. For example "/A/B" becomes
                    // "/A/B[".
                    newPath.path = (newPath.path + "[");
                }
                // Strings, DateTime values, compiled expressions and other path wrappers are put
                // in double quotes. Numbers and other types go in unquoted, so 5 becomes Name=5.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // Embedded double quotes are escaped with a backslash so they cannot end the
                // quoted value early. A null value is handled separately below.
                string textVal = val == null ? "" : val.ToString().Replace("\"", "\\\"");
                // A null value is written as the bare word null with no quotes. For example
                // Where(Name, "=", null) adds Name=null.
                newPath.path = (newPath.path + (((string)(field)) + comp + (val == null ? "null" : quo + textVal + quo)) + "]");
                return newPath;
            }
            
            /// <summary>
            /// Generated method for path traversal node 'RequiredModules'. 
            /// No Predicate
            /// </summary>
            /// <returns>FeatureModuleList based path</returns>
            public FeatureModuleListPath RequiredModules()
            {
                // An empty predicate makes the constructor append only "/RequiredModules", with no
                // brackets.
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", "");
            }
            
            /// <summary>
            /// Generated method for path traversal node 'RequiredModules'. 
            /// With predicate definition
            /// </summary>
            /// <param name='predicate'>The textual e-path predicate that will be evaluated</param>
            /// <returns>FeatureModuleList based path</returns>
            public FeatureModuleListPath RequiredModules(string predicate)
            {
                // The predicate text is placed inside brackets exactly as given. A null or empty
                // predicate adds no brackets.
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", predicate);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'RequiredModules'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FeatureModuleList based path</returns>
            public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, object val)
            {
                // Shortcut for an equality test: the comparator is always "=".
                return this.RequiredModules(field, "=", val);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'RequiredModules'. 
            /// Shortcut for 'where' clauses on predicate
            /// </summary>
            /// <param name='field'>Target field to apply the predicate</param>
            /// <param name='comp'>Comparator for resource comparison${!Path.Comparators}</param>
            /// <param name='val'>Value for filter comprarison</param>
            /// <returns>FeatureModuleList based path</returns>
            public FeatureModuleListPath RequiredModules(FeatureModuleList.BaseField field, string comp, object val)
            {
                // Uses the same quoting rule as Where: strings, DateTime values, expressions and
                // wrappers are quoted, and other values are not.
                string quo = ((val is string) || (val is DateTime) || (val is CPathExpression) || (val is ICeliumPathWrapper)) ? "\"" : "";
                // val must not be null here. Unlike Where, there is no null branch, and ToString
                // is called on val directly.
                string textVal = val.ToString().Replace("\"", "\\\"");
                // The result is a new child path built from this path; the current instance is
                // left unchanged.
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", ((string)(field)) + comp + quo + textVal + quo);
            }
            
            /// <summary>
            /// Generated method for path traversal node 'RequiredModules'. 
            /// With predicate defintion from an enumerator
            /// </summary>
            /// <param name='pred'>Predicate array to be applied</param>
            /// <returns>FeatureModuleList based path</returns>
            public PathBuilder.FeatureModuleListPath RequiredModules(params FeatureModuleList.Predicate[] pred)
            {
                // A single predicate is passed through as it is, without joining.
                if ((pred.Length == 1))
                {
                    return new PathBuilder.FeatureModuleListPath(this.path, "RequiredModules", pred[0].Text);
                }
                // The texts are joined with ", " with no leading separator. For example predicates
                // "a=1" and "b=2" give "a=1, b=2". An empty array leaves the text empty, so no
                // brackets are added.
                string tempPred = "";
                foreach (FeatureModuleList.Predicate p in pred)
                {
                    tempPred = (tempPred + (((tempPred != "") 
                                    ? ", " : "") + p.Text));
                }
                return new PathBuilder.FeatureModuleListPath(path, "RequiredModules", tempPred);
            }
        }
    }
}
