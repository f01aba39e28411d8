/*
 * Builds XPath-like path strings step by step for several nested field-definition feature
 * elements, one nested path class per element inside the partial PathBuilder class. Each path
 * object holds a single string in BasePath's path field. Child-step methods append "/Node" plus an
 * optional bracketed predicate and return the child element's path type, so calls chain from
 * parent to child, for example CompositeList to Source to FieldList. Where adds or extends a
 * predicate on a copy, so the original path string is left as it was. FromTransactionContext
 * instead rebuilds a path from the ambient transaction context and a schema looked up through the
 * application host.
 */
namespace BribeNia.DbFramework.Schema {
  using System;
  using System.Runtime.CompilerServices;
  using System.Xml.Serialization;
  using ZenriNex;
  using Radeo.Utilities;
  using Utility = Radeo.Utilities.Utility;

  public partial class PathBuilder {
    /// <summary>
    /// Path for the TicklerOptions element; its XmlType attribute gives XmlSerializer the type name
    /// and namespace, and it offers two child steps, TypesToShow and ReUseTicklers.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTicklerOptions")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesTicklerOptionsPath: BasePath, ICeliumPathWrapper{
      /// <summary>
      /// Overwrites the path of this same instance and returns it, so the call can be chained;
      /// unlike Where, nothing is copied first.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      /// <summary>
      /// Leaves path as BasePath initialises it; XmlSerializer needs a public parameterless
      /// constructor to create instances.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath() {
      }
      /// <summary>
      /// Joins parent path and node with a slash, then adds a bracketed predicate, e.g. ("/Root",
      /// "TicklerOptions", "Id=3") gives "/Root/TicklerOptions[Id=3]".
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath(string previousPath, string newNode, string predicate) {
        // An empty node name discards previousPath and starts from an empty string; Clone depends
        // on this to get a blank instance before copying.
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        // Null and empty predicates both add no brackets, so the predicate-less child steps that
        // pass "" produce a bare "/Node".
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// Makes a new blank instance and gives it the same path string; since strings are immutable,
      /// later edits to the copy leave this instance unchanged.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath Clone() {
        return (new FieldDefinitionFeaturesTicklerOptionsPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Rebuilds a typed path from the ambient transaction context: its invocation XPath is
      /// compiled, the schema is found by URI through the host, and the complex type is looked up
      /// by name before BasePath.ExtractPath builds the result.
      /// </summary>
      public static FieldDefinitionFeaturesTicklerOptionsPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        // The schema has to be found first, because the complex-type lookup is made on that schema
        // object.
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesTicklerOptionsPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// Cuts off the last step, e.g. "/Root/TicklerOptions[Id=3]" gives "/Root"; a single-step
      /// path such as "/Root" gives null.
      /// </summary>
      public string ParentPath {
        get {
          // Searching from index 1 ignores a leading slash, so only a slash after the first
          // character counts as a separator.
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      /// <summary>
      /// Shorthand for an equality predicate; forwards to the overload below with "=" as the
      /// comparison.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath Where(FieldDefinitionFeaturesTicklerOptions.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// Adds field, comparison and value as a predicate on a copy of this path; comp is inserted
      /// verbatim between field and value.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsPath Where(FieldDefinitionFeaturesTicklerOptions.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesTicklerOptionsPath p = Clone();
        // When the path already ends in a predicate, the closing bracket is swapped for ", " so
        // conditions merge: "/A[X=1]" plus Where(Y, 2) gives "/A[X=1, Y=2]", while "/A" gives
        // "/A[Y=2]".
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        // Strings, DateTime values, compiled expressions and other path wrappers are wrapped in
        // double quotes; numbers and other types go in unquoted, so 5 becomes =5 but "5" becomes
        // ="5".
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        // Embedded double quotes are escaped with a backslash, so the value a"b is written as a\"b
        // inside the quotes.
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        // A null value is written as the bare word null without quotes; the field is turned into
        // text through the BaseField string conversion.
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
      /// <summary>
      /// Steps to the TypesToShow child with no predicate, e.g. "/Root/TicklerOptions" becomes
      /// "/Root/TicklerOptions/TypesToShow".
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath TypesToShow() {
        return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(this.path, "TypesToShow", "");
      }
      /// <summary>
      /// The predicate text is used as given and wrapped in brackets only when it is non-empty.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath TypesToShow(string predicate) {
        return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(this.path, "TypesToShow", predicate);
      }
      /// <summary>
      /// Equality shorthand; forwards with "=" as the comparison.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath TypesToShow(FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field, object val){
        return TypesToShow(field, "=", val);
      }
      /// <summary>
      /// Same quoting and escaping as Where, but the condition goes on the new TypesToShow step and
      /// not on this path.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath TypesToShow(FieldDefinitionFeaturesTicklerOptionsTypesToShow.BaseField field, string comp, object val){
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val.ToString().Replace("\"","\\\"");
        return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(this.path, "TypesToShow", (string)field + comp + x + encodeditemv + x);
      }
      /// <summary>
      /// A single predicate is used as is; several are joined with ", " inside one bracket; an
      /// empty array leaves p2 empty, so the step gets no brackets at all.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsTypesToShowPath TypesToShow(params FieldDefinitionFeaturesTicklerOptionsTypesToShow.Predicate[] pred) {
        if (pred.Length == 1) {
          return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(this.path, "TypesToShow", pred[0].Text);
        } else {
          string p2 = "";
          foreach(FieldDefinitionFeaturesTicklerOptionsTypesToShow.Predicate p in pred) {
            p2 += (p2 != "" ? ", " : "") + p.Text;
          }
          return new FieldDefinitionFeaturesTicklerOptionsTypesToShowPath(this.path, "TypesToShow", p2);
        }
      }
      /// <summary>
      /// Steps to the ReUseTicklers child with no predicate, in the same way as TypesToShow.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath ReUseTicklers() {
        return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(this.path, "ReUseTicklers", "");
      }
      /// <summary>
      /// The predicate text is wrapped in brackets only when it is non-empty.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath ReUseTicklers(string predicate) {
        return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(this.path, "ReUseTicklers", predicate);
      }
      public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath ReUseTicklers(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field, object val){
        return ReUseTicklers(field, "=", val);
      }
      /// <summary>
      /// The quoted and escaped condition is placed on the new ReUseTicklers step.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath ReUseTicklers(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.BaseField field, string comp, object val){
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val.ToString().Replace("\"","\\\"");
        return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(this.path, "ReUseTicklers", (string)field + comp + x + encodeditemv + x);
      }
      /// <summary>
      /// Joins several predicates with ", " into one bracket; a single predicate passes through
      /// unchanged.
      /// </summary>
      public FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath ReUseTicklers(params FieldDefinitionFeaturesTicklerOptionsReUseTicklers.Predicate[] pred) {
        if (pred.Length == 1) {
          return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(this.path, "ReUseTicklers", pred[0].Text);
        } else {
          string p2 = "";
          foreach(FieldDefinitionFeaturesTicklerOptionsReUseTicklers.Predicate p in pred) {
            p2 += (p2 != "" ? ", " : "") + p.Text;
          }
          return new FieldDefinitionFeaturesTicklerOptionsReUseTicklersPath(this.path, "ReUseTicklers", p2);
        }
      }
    }
  }

  public partial class PathBuilder {
    /// <summary>
    /// Path for the FieldList element under CompositeList Source; it defines no child steps, so
    /// chains end here apart from Where.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListSourceFieldList")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesCompositeListSourceFieldListPath: BasePath, ICeliumPathWrapper{
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath() {
      }
      /// <summary>
      /// Same joining rule as the other path types: an empty node name gives an empty path, and a
      /// non-empty predicate is bracketed.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// Copies the path string into a fresh blank instance, so Where can change the copy only.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath Clone() {
        return (new FieldDefinitionFeaturesCompositeListSourceFieldListPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Resolves the path from the transaction context's XPath, schema URI and complex-type name
      /// in the same order as the other path types.
      /// </summary>
      public static FieldDefinitionFeaturesCompositeListSourceFieldListPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesCompositeListSourceFieldListPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// Returns everything before the last slash, or null when no slash follows the first
      /// character.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath Where(FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// Builds the predicate on a clone, merging into an existing trailing bracket with ", ".
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath Where(FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesCompositeListSourceFieldListPath p = Clone();
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        // Only string, DateTime, expression and path-wrapper values are quoted; a null value
        // becomes the unquoted word null.
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
    }
  }

  public partial class PathBuilder {
    /// <summary>
    /// Path for the Source element of a CompositeList; its one child step leads to FieldList.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListSource")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesCompositeListSourcePath: BasePath, ICeliumPathWrapper{
      /// <summary>
      /// Changes this instance in place and returns it for chaining.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesCompositeListSourcePath() {
      }
      /// <summary>
      /// The predicate is bracketed after the node only when it is neither null nor empty.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      public FieldDefinitionFeaturesCompositeListSourcePath Clone() {
        return (new FieldDefinitionFeaturesCompositeListSourcePath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Fetches the schema by URI before looking up the complex type on it, then hands both to
      /// ExtractPath.
      /// </summary>
      public static FieldDefinitionFeaturesCompositeListSourcePath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesCompositeListSourcePath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// "/A/Source/FieldList" gives "/A/Source"; a single-step path gives null.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      public FieldDefinitionFeaturesCompositeListSourcePath Where(FieldDefinitionFeaturesCompositeListSource.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// Works on a clone: "/A/Source" with Where(F, "x") becomes "/A/Source[F=\"x\"]"; a second
      /// call merges as "[F=\"x\", G=1]".
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath Where(FieldDefinitionFeaturesCompositeListSource.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesCompositeListSourcePath p = Clone();
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
      /// <summary>
      /// Appends "/FieldList" with no brackets because the predicate is empty.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath FieldList() {
        return new FieldDefinitionFeaturesCompositeListSourceFieldListPath(this.path, "FieldList", "");
      }
      /// <summary>
      /// The raw predicate is bracketed when it is non-empty.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath FieldList(string predicate) {
        return new FieldDefinitionFeaturesCompositeListSourceFieldListPath(this.path, "FieldList", predicate);
      }
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath FieldList(FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field, object val){
        return FieldList(field, "=", val);
      }
      /// <summary>
      /// The condition's value gets the same quoting and quote escaping as in Where and is placed
      /// on the new FieldList step.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath FieldList(FieldDefinitionFeaturesCompositeListSourceFieldList.BaseField field, string comp, object val){
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val.ToString().Replace("\"","\\\"");
        return new FieldDefinitionFeaturesCompositeListSourceFieldListPath(this.path, "FieldList", (string)field + comp + x + encodeditemv + x);
      }
      /// <summary>
      /// One predicate goes through unchanged; several become one comma-separated bracket; none
      /// leaves the step bare.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourceFieldListPath FieldList(params FieldDefinitionFeaturesCompositeListSourceFieldList.Predicate[] pred) {
        if (pred.Length == 1) {
          return new FieldDefinitionFeaturesCompositeListSourceFieldListPath(this.path, "FieldList", pred[0].Text);
        } else {
          string p2 = "";
          foreach(FieldDefinitionFeaturesCompositeListSourceFieldList.Predicate p in pred) {
            p2 += (p2 != "" ? ", " : "") + p.Text;
          }
          return new FieldDefinitionFeaturesCompositeListSourceFieldListPath(this.path, "FieldList", p2);
        }
      }
    }
  }

  public partial class PathBuilder {
    /// <summary>
    /// Path for the Calculations element of a CompositeList; like FieldList it has no child steps.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeListCalculations")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesCompositeListCalculationsPath: BasePath, ICeliumPathWrapper{
      public FieldDefinitionFeaturesCompositeListCalculationsPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesCompositeListCalculationsPath() {
      }
      /// <summary>
      /// With a non-empty node, previousPath plus "/" plus node forms the path, followed by any
      /// bracketed predicate.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// The clone shares only the immutable path string, so later Where calls leave this instance
      /// as it was.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath Clone() {
        return (new FieldDefinitionFeaturesCompositeListCalculationsPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Uses the ambient transaction context; the schema lookup has to come before the
      /// complex-type lookup on that schema.
      /// </summary>
      public static FieldDefinitionFeaturesCompositeListCalculationsPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesCompositeListCalculationsPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// Cuts at the last slash when one appears after the first character; otherwise returns null.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      public FieldDefinitionFeaturesCompositeListCalculationsPath Where(FieldDefinitionFeaturesCompositeListCalculations.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// Closes a merged or new bracket after adding field, comparison and encoded value to a
      /// cloned path.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath Where(FieldDefinitionFeaturesCompositeListCalculations.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesCompositeListCalculationsPath p = Clone();
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        // The quote character is used only for string, DateTime, expression and path-wrapper
        // values.
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
    }
  }

  public partial class PathBuilder {
    /// <summary>
    /// Path for the CompositeList element with two child steps, e.g. "/R/CompositeList" then
    /// Source().FieldList() gives "/R/CompositeList/Source/FieldList".
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesCompositeList")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesCompositeListPath: BasePath, ICeliumPathWrapper{
      public FieldDefinitionFeaturesCompositeListPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesCompositeListPath() {
      }
      /// <summary>
      /// Empty newNode yields an empty path; otherwise a slash joins parent and node before any
      /// bracketed predicate.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListPath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// Blank instance plus SetPath gives a copy with the same path string.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListPath Clone() {
        return (new FieldDefinitionFeaturesCompositeListPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Compiles the context XPath and resolves schema and complex type, then lets ExtractPath
      /// produce the typed path.
      /// </summary>
      public static FieldDefinitionFeaturesCompositeListPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesCompositeListPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// Returns the path before its last slash, or null for a single-step path.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      public FieldDefinitionFeaturesCompositeListPath Where(FieldDefinitionFeaturesCompositeList.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// "/R/CompositeList" with Where(F, 2, "&lt;") style use of comp produces "[F&lt;2]"; comp is
      /// inserted as given.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListPath Where(FieldDefinitionFeaturesCompositeList.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesCompositeListPath p = Clone();
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
      /// <summary>
      /// Moves to the Source child with no predicate.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath Source() {
        return new FieldDefinitionFeaturesCompositeListSourcePath(this.path, "Source", "");
      }
      public FieldDefinitionFeaturesCompositeListSourcePath Source(string predicate) {
        return new FieldDefinitionFeaturesCompositeListSourcePath(this.path, "Source", predicate);
      }
      public FieldDefinitionFeaturesCompositeListSourcePath Source(FieldDefinitionFeaturesCompositeListSource.BaseField field, object val){
        return Source(field, "=", val);
      }
      /// <summary>
      /// Builds the Source step's bracket from field, comparison and quoted or unquoted value.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath Source(FieldDefinitionFeaturesCompositeListSource.BaseField field, string comp, object val){
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val.ToString().Replace("\"","\\\"");
        return new FieldDefinitionFeaturesCompositeListSourcePath(this.path, "Source", (string)field + comp + x + encodeditemv + x);
      }
      /// <summary>
      /// Multiple Source predicates are joined with ", " into one bracket.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListSourcePath Source(params FieldDefinitionFeaturesCompositeListSource.Predicate[] pred) {
        if (pred.Length == 1) {
          return new FieldDefinitionFeaturesCompositeListSourcePath(this.path, "Source", pred[0].Text);
        } else {
          string p2 = "";
          foreach(FieldDefinitionFeaturesCompositeListSource.Predicate p in pred) {
            p2 += (p2 != "" ? ", " : "") + p.Text;
          }
          return new FieldDefinitionFeaturesCompositeListSourcePath(this.path, "Source", p2);
        }
      }
      /// <summary>
      /// Moves to the Calculations child with no predicate.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath Calculations() {
        return new FieldDefinitionFeaturesCompositeListCalculationsPath(this.path, "Calculations", "");
      }
      public FieldDefinitionFeaturesCompositeListCalculationsPath Calculations(string predicate) {
        return new FieldDefinitionFeaturesCompositeListCalculationsPath(this.path, "Calculations", predicate);
      }
      public FieldDefinitionFeaturesCompositeListCalculationsPath Calculations(FieldDefinitionFeaturesCompositeListCalculations.BaseField field, object val){
        return Calculations(field, "=", val);
      }
      /// <summary>
      /// The encoded condition goes on the new Calculations step, not on the CompositeList path.
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath Calculations(FieldDefinitionFeaturesCompositeListCalculations.BaseField field, string comp, object val){
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val.ToString().Replace("\"","\\\"");
        return new FieldDefinitionFeaturesCompositeListCalculationsPath(this.path, "Calculations", (string)field + comp + x + encodeditemv + x);
      }
      /// <summary>
      /// One predicate is used directly; several are joined with ", "; an empty array gives a bare
      /// "/Calculations".
      /// </summary>
      public FieldDefinitionFeaturesCompositeListCalculationsPath Calculations(params FieldDefinitionFeaturesCompositeListCalculations.Predicate[] pred) {
        if (pred.Length == 1) {
          return new FieldDefinitionFeaturesCompositeListCalculationsPath(this.path, "Calculations", pred[0].Text);
        } else {
          string p2 = "";
          foreach(FieldDefinitionFeaturesCompositeListCalculations.Predicate p in pred) {
            p2 += (p2 != "" ? ", " : "") + p.Text;
          }
          return new FieldDefinitionFeaturesCompositeListCalculationsPath(this.path, "Calculations", p2);
        }
      }
    }
  }

  public partial class PathBuilder {
    /// <summary>
    /// Path for the GanttChartOptions element; no child steps, only Where and the shared helpers.
    /// </summary>
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesGanttChartOptions")]
    [CeliumGenerated]
    public class FieldDefinitionFeaturesGanttChartOptionsPath: BasePath, ICeliumPathWrapper{
      public FieldDefinitionFeaturesGanttChartOptionsPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesGanttChartOptionsPath() {
      }
      /// <summary>
      /// Joins parent and node with a slash and brackets a non-empty predicate.
      /// </summary>
      public FieldDefinitionFeaturesGanttChartOptionsPath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// Returns an independent copy holding the same path string.
      /// </summary>
      public FieldDefinitionFeaturesGanttChartOptionsPath Clone() {
        return (new FieldDefinitionFeaturesGanttChartOptionsPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Builds the path from the transaction context's XPath, schema URI and complex-type name via
      /// ExtractPath.
      /// </summary>
      public static FieldDefinitionFeaturesGanttChartOptionsPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesGanttChartOptionsPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// Strips the last step, or returns null when no slash follows the first character.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      public FieldDefinitionFeaturesGanttChartOptionsPath Where(FieldDefinitionFeaturesGanttChartOptions.BaseField field, object val) {
        return Where(field, "=", val);
      }
      /// <summary>
      /// Adds the condition on a clone, reusing an existing trailing bracket by swapping "]" for ",
      /// ".
      /// </summary>
      public FieldDefinitionFeaturesGanttChartOptionsPath Where(FieldDefinitionFeaturesGanttChartOptions.BaseField field, string comp, object val) {
        FieldDefinitionFeaturesGanttChartOptionsPath p = Clone();
        if (p.path.EndsWith("]")) {
          p.path = p.path.Substring(0, p.path.Length-1) + ", ";
        } else {
          p.path += "[";
        }
        // Quotes only string, DateTime, expression and path-wrapper values; null becomes the bare
        // word null.
        string x = val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper ? "\"" : "";
        string encodeditemv = val == null ? "" : val.ToString().Replace("\"","\\\"");
        p.path += (string)field + comp + (val == null ? "null" : x + encodeditemv + x) + "]";
        return p;
      }
    }
  }

  public partial class PathBuilder {
    [XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="FieldDefinitionFeaturesTreeChartOptions")]
    [CeliumGenerated]
    public partial class FieldDefinitionFeaturesTreeChartOptionsPath: BasePath, ICeliumPathWrapper{
      /// <summary>
      /// Path for the TreeChartOptions element; SetPath replaces this instance's path and returns
      /// it for chaining.
      /// </summary>
      public FieldDefinitionFeaturesTreeChartOptionsPath SetPath(string newPath) {
        path = newPath;
        return this;
      }
      public FieldDefinitionFeaturesTreeChartOptionsPath() {
      }
      /// <summary>
      /// An empty node name gives an empty path; a non-empty predicate is added in brackets.
      /// </summary>
      public FieldDefinitionFeaturesTreeChartOptionsPath(string previousPath, string newNode, string predicate) {
        if (newNode == "") {
          path = "";
        } else {
          path = previousPath + "/" + newNode;
        }
        if (predicate != null && predicate != "")
          path += "[" + predicate + "]";
      }
      /// <summary>
      /// Copies the path into a blank instance so callers can change the copy.
      /// </summary>
      public FieldDefinitionFeaturesTreeChartOptionsPath Clone() {
        return (new FieldDefinitionFeaturesTreeChartOptionsPath("", "", null)).SetPath(this.path);
      }
      /// <summary>
      /// Resolves schema and complex type from the transaction context, then delegates to
      /// ExtractPath.
      /// </summary>
      public static FieldDefinitionFeaturesTreeChartOptionsPath FromTransactionContext(IApplicationRepository app) {
        CPathExpression pathBuilder = CPathExpression.Compile(Utility.TransactionContext.InvocationXPath);
        Schema aSchema = app.Host.FindSchema(Utility.TransactionContext.SchemaURI);
        Schema.ComplexType ct = aSchema.FindElement(Utility.TransactionContext.ComplexTypeName);
        return BasePath.ExtractPath<FieldDefinitionFeaturesTreeChartOptionsPath>(pathBuilder, aSchema, aSchema.Root, ct);
      }
      /// <summary>
      /// "/R/TreeChartOptions" gives "/R"; "/R" alone gives null.
      /// </summary>
      public string ParentPath {
        get {
          if (this.path.IndexOf("/",1) > -1)
            return this.path.Substring(0, this.path.LastIndexOf("/"));
          return null;
        }
      }
      /// <summary>
      /// Equality shorthand that forwards with "=" as the comparison.
      /// </summary>
      public FieldDefinitionFeaturesTreeChartOptionsPath Where(FieldDefinitionFeaturesTreeChartOptions.BaseField field, object val) {
        return Where(field, "=", val);
      }
    }
  }
}
