/*
 * Builds child path steps named Documents, StandingData and Users under a database path, each
 * carrying predicate text. Every overload ends in a constructor call that takes the parent `path`,
 * the step name and the predicate string. Field-and-value overloads format one comparison, and
 * predicate-array overloads join the predicates' texts.
 */
namespace BribeNia.DbFramework.Schema {
    public partial class PathBuilder {
        public partial class DatabasePath : ZenriNex.BasePath, ZenriNex.ICeliumPathWrapper {
        
            /// <summary>
            /// Shorthand for an equality comparison; the comparison operator is fixed to "=".
            /// </summary>
            public DocumentsPath Documents (Documents.BaseField field, object val) {
                return Documents (field, "=", val);
            }
        
            /// <summary>
            /// Predicate is the field's string conversion, then comp, then the value, with no
            /// spaces in between.
            /// </summary>
            public DocumentsPath Documents (Documents.BaseField field, string comp, object val) {
                // Only strings, DateTimes, CPathExpression and ICeliumPathWrapper values get
                // double quotes, so comp ">" with val 5 gives F>5 while val "x" gives F>"x", for a
                // field converting to F.
                string qc = val is string || val is System.DateTime ||
                    val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ? "\"" : "";
                // Embedded double quotes get a backslash, so a value of a"b becomes "a\"b"; a null
                // val throws NullReferenceException here.
                string sv = val.ToString().Replace("\"", "\\\"");
                return new DocumentsPath(path, "Documents",
                    (string)field + comp + qc + sv + qc);
            }
        
            public DocumentsPath Documents (params Documents.Predicate[] pred) {
                // A single predicate's text is used unchanged.
                if (pred.Length == 1) 
                    return new DocumentsPath(path, "Documents", pred[0].Text);
                // Texts are joined with ", ", so "a" and "b" give "a, b"; an empty array yields an
                // empty predicate.
                string p = "";
                foreach (Documents.Predicate f in pred)
                    p += (p != "" ? ", " : "") + f.Text;
                return new DocumentsPath(path, "Documents", p);
            }
        
            public StandingDataPath StandingData () {
                return new StandingDataPath(path, "StandingData", "");
            }
        
            /// <summary>
            /// The predicate text is passed through with no quoting or escaping.
            /// </summary>
            public StandingDataPath StandingData (string predicate) {
                return new StandingDataPath(path, "StandingData", predicate);
            }
        
            public StandingDataPath StandingData (StandingData.BaseField field, object val) {
                return StandingData (field, "=", val);
            }
        
            /// <summary>
            /// Same quoting and escaping rules as the Documents comparison overload.
            /// </summary>
            public StandingDataPath StandingData (StandingData.BaseField field, string comp, object val) {
                string qc = val is string || val is System.DateTime ||
                    val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ? "\"" : "";
                string sv = val.ToString().Replace("\"", "\\\"");
                return new StandingDataPath(path, "StandingData",
                    (string)field + comp + qc + sv + qc);
            }
        
            /// <summary>
            /// Same joining rules as the Documents predicate-array overload.
            /// </summary>
            public StandingDataPath StandingData (params StandingData.Predicate[] pred) {
                if (pred.Length == 1) 
                    return new StandingDataPath(path, "StandingData", pred[0].Text);
                string p = "";
                foreach (StandingData.Predicate f in pred)
                    p += (p != "" ? ", " : "") + f.Text;
                return new StandingDataPath(path, "StandingData", p);
            }
        
            /// <summary>
            /// Passes an empty predicate, like the empty-array case.
            /// </summary>
            public UserAreaPath Users () {
                return new UserAreaPath(path, "Users", "");
            }
        
            public UserAreaPath Users (string predicate) {
                return new UserAreaPath(path, "Users", predicate);
            }
        
            public UserAreaPath Users (UserArea.BaseField field, object val) {
                return Users (field, "=", val);
            }
        
            /// <summary>
            /// Same quoting and escaping rules as the Documents comparison overload.
            /// </summary>
            public UserAreaPath Users (UserArea.BaseField field, string comp, object val) {
                string qc = val is string || val is System.DateTime ||
                    val is ZenriNex.CPathExpression || val is ZenriNex.ICeliumPathWrapper ? "\"" : "";
                string sv = val.ToString().Replace("\"", "\\\"");
                return new UserAreaPath(path, "Users",
                    (string)field + comp + qc + sv + qc);
            }
        
            /// <summary>
            /// Same joining rules as the Documents predicate-array overload.
            /// </summary>
            public UserAreaPath Users (params UserArea.Predicate[] pred) {
                if (pred.Length == 1) 
                    return new UserAreaPath(path, "Users", pred[0].Text);
                string p = "";
                foreach (UserArea.Predicate f in pred)
                    p += (p != "" ? ", " : "") + f.Text;
                return new UserAreaPath(path, "Users", p);
            }
        }
    }
}
