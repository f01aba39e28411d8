/*
 * Builds XPath-like path strings for schema elements through a fluent API. Each nested path class
 * holds one path string. Navigation methods append a "/Node" step with an optional bracketed
 * predicate and return a new instance of the child's path class, while Where adds a condition to
 * the last step's bracket on a cloned copy. ApplicationActionsPath is the hub with six child
 * steps, ApplicationJobPath reaches only RequiredModules, and the ApplicationRole classes have no
 * child steps. Any class with FromTransactionContext can also be built from the static
 * Utility.TransactionContext. SetPath mutates in place, while Where and the navigation methods
 * leave the receiver untouched.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using Radeo.Utilities;
using Utility = Radeo.Utilities.Utility;
using ZenriNex;
namespace BribeNia.DbFramework.Schema
{
  public partial class PathBuilder
  {
    public partial class ApplicationActionsPrepareScriptPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Resolves a path from the static Utility.TransactionContext. The invocation XPath is
      /// compiled first, then the schema is looked up by URI on the application's host, and then
      /// the complex type is looked up by name in that schema. All three, plus the schema root, go
      /// to ExtractPath. The schema lookup has to come before FindElement, because the type is
      /// searched inside that schema.
      /// </summary>
      public static PathBuilder.ApplicationActionsPrepareScriptPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        // The generic argument fixes the return type, so each class passes itself here.
        return ExtractPath<PathBuilder.ApplicationActionsPrepareScriptPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Returns the path with its last "/step" removed, or null when the path has no slash after
      /// its first character. For example, "/ApplicationActions/PrepareScript" gives
      /// "/ApplicationActions", and "/ApplicationActions" gives null.
      /// </summary>
      public string ParentPath
      {
        get
        { 
          // The search starts at index 1, so a leading slash on its own does not count as a parent
          // separator; only a later slash means there is a step to strip.
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Equality shorthand: Where(field, val) is the same as Where(field, "=", val).
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath Where( ApplicationActionsPrepareScript.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// Returns a copy of this path with the condition field + comp + value attached to the last
      /// step. The receiver keeps its old path, so one base path can feed several different
      /// filters.
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath Where( ApplicationActionsPrepareScript.BaseField field, string comp, object val )
      {
        // Works on a clone so that adding a condition does not change the caller's instance.
        PathBuilder.ApplicationActionsPrepareScriptPath ret = Clone();
        // If the path already ends with a predicate bracket, the closing "]" is dropped and ", "
        // appended, so the new condition joins the same bracket. For example, "/A/B[x=1]" becomes
        // "/A/B[x=1, " and then "/A/B[x=1, y=2]"; a path with no bracket, "/A/B", becomes
        // "/A/B[y=2]".
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        // Values of type string, DateTime, CPathExpression or ICeliumPathWrapper are wrapped in
        // double quotes; numbers, booleans and any other type are written bare. So Where(f, 5)
        // gives f=5, but Where(f, "5") gives f="5".
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        // Embedded double quotes are backslash-escaped so a quoted value cannot end early: the
        // value a"b is written as "a\"b".
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        // A null value is written as the bare word null, with no quotes. The field goes in through
        // its string form with no spaces around comp, so a field printing as Name with "!=" and
        // "x" gives Name!="x".
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
    }
    /// <summary>
    /// Path for the InlineScript step under ApplicationActions. Its path string is set by the
    /// three-argument constructor or SetPath, copied by Clone, filtered by Where and trimmed by
    /// ParentPath; the XmlType attribute supplies the type name and namespace used in XML
    /// serialization.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationActionsInlineScript")]
    public class ApplicationActionsInlineScriptPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Replaces the path in place and returns this same instance for chaining; unlike Where, this
      /// changes the receiver itself.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      /// <summary>
      /// Parameterless constructor, which XmlSerializer needs in order to create the type.
      /// </summary>
      public ApplicationActionsInlineScriptPath() {}
      /// <summary>
      /// Builds previousPath + "/" + newNode, then appends "[predicate]" if a predicate is given.
      /// For example, ("/ApplicationActions", "InlineScript", "a=1") gives
      /// "/ApplicationActions/InlineScript[a=1]".
      /// </summary>
      public ApplicationActionsInlineScriptPath( string previousPath, string newNode, string predicate )
      {
        // An empty newNode discards previousPath and yields an empty path; Clone relies on this to
        // get a blank instance before calling SetPath.
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        // Null and "" both mean no predicate, so no empty "[]" is ever added.
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      public PathBuilder.ApplicationActionsInlineScriptPath Clone()
      {
        // Creates a blank instance through the empty-node rule and copies the path string into it.
        // Because strings are immutable, the copy and the original can then change independently.
        return ( new PathBuilder.ApplicationActionsInlineScriptPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Same context lookup as the other FromTransactionContext methods, but asks ExtractPath for
      /// an ApplicationActionsInlineScriptPath.
      /// </summary>
      public static PathBuilder.ApplicationActionsInlineScriptPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationActionsInlineScriptPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Parent trimming: "/ApplicationActions/InlineScript[a=1]" returns "/ApplicationActions".
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Equality shorthand for the comparator overload below.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath Where( ApplicationActionsInlineScript.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// Copy-and-filter: a trailing bracket is reopened and the condition joined with ", ",
      /// otherwise a new bracket is opened.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath Where( ApplicationActionsInlineScript.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationActionsInlineScriptPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        // Only string, DateTime, CPathExpression and ICeliumPathWrapper values get quotes.
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        // A null value becomes an empty string here, but the next step writes the word null
        // instead, so safeVal matters only for non-null values.
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        // For example, path "/ApplicationActions/InlineScript", a field printing as Id, comp "<"
        // and value 10 give "/ApplicationActions/InlineScript[Id<10]".
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
    }
    /// <summary>
    /// Path for the RequiredRoles step under ApplicationActions, with the same build, copy, filter
    /// and parent operations as the classes around it.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationActionsRequiredRoles")]
    public class ApplicationActionsRequiredRolesPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// In-place replacement: any other reference to this instance sees the new path too.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationActionsRequiredRolesPath() {}
      /// <summary>
      /// Appends a slash and the node name, then an optional bracketed predicate.
      /// </summary>
      public ApplicationActionsRequiredRolesPath( string previousPath, string newNode, string predicate )
      {
        // An empty node name gives an empty path, whatever previousPath held.
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Returns an independent copy; calling SetPath on the clone leaves this instance alone.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath Clone()
      {
        return ( new PathBuilder.ApplicationActionsRequiredRolesPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Needs Utility.TransactionContext to already hold the invocation XPath, schema URI and
      /// complex type name.
      /// </summary>
      public static PathBuilder.ApplicationActionsRequiredRolesPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationActionsRequiredRolesPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Returns null for a single-step path such as "/ApplicationActions".
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Uses "=" as the comparator.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath Where( ApplicationActionsRequiredRoles.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// Two calls chain into one bracket: Where(a, 1).Where(b, "x") on "/P" gives /P[a=1, b="x"],
      /// assuming the fields print as a and b.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath Where( ApplicationActionsRequiredRoles.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationActionsRequiredRolesPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        // Quotes are escaped before the value is wrapped, so the wrapping quotes themselves stay
        // unescaped.
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
    }
    /// <summary>
    /// Path for an ApplicationActions element and the hub of this set. Besides the usual
    /// operations, it has step methods for ScriptNestedType, PrepareScript, InlineScript,
    /// HelpPages, RequiredRoles and RequiredModules, and each returns the path class of that
    /// child's schema type rather than a class named after the step.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationActions")]
    public class ApplicationActionsPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Mutates this instance and returns it.
      /// </summary>
      public PathBuilder.ApplicationActionsPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationActionsPath() {}
      /// <summary>
      /// For example, ("", "ApplicationActions", null) gives "/ApplicationActions".
      /// </summary>
      public ApplicationActionsPath( string previousPath, string newNode, string predicate )
      {
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Copies the path into a fresh instance, so later changes to either one stay separate.
      /// </summary>
      public PathBuilder.ApplicationActionsPath Clone()
      {
        return ( new PathBuilder.ApplicationActionsPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Builds this class from the compiled invocation XPath and the schema type taken from the
      /// transaction context.
      /// </summary>
      public static PathBuilder.ApplicationActionsPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationActionsPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Drops everything from the last slash on.
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Equality form of Where.
      /// </summary>
      public PathBuilder.ApplicationActionsPath Where( ApplicationActions.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// The condition goes on the ApplicationActions step itself, not on a child:
      /// "/ApplicationActions" becomes "/ApplicationActions[f=1]".
      /// </summary>
      public PathBuilder.ApplicationActionsPath Where( ApplicationActions.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationActionsPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
      /// <summary>
      /// Steps into ScriptNestedType with no predicate. The child is a FieldDefinitionPath, so
      /// further steps and filters use FieldDefinition fields.
      /// </summary>
      public PathBuilder.FieldDefinitionPath ScriptNestedType()
      {
        return new PathBuilder.FieldDefinitionPath( this.path, "ScriptNestedType", "" );
      }
      /// <summary>
      /// The raw predicate text is placed between the brackets exactly as given, with no quoting or
      /// escaping.
      /// </summary>
      public PathBuilder.FieldDefinitionPath ScriptNestedType( string predicate )
      {
        return new PathBuilder.FieldDefinitionPath( this.path, "ScriptNestedType", predicate );
      }
      /// <summary>
      /// Equality shorthand for the child step.
      /// </summary>
      public PathBuilder.FieldDefinitionPath ScriptNestedType( FieldDefinition.BaseField field, object val )
      {
        return ScriptNestedType( field, "=", val );
      }
      /// <summary>
      /// Builds one condition and passes it as the predicate of the new child step. Unlike Where,
      /// this fills the child's bracket, not the current one: on "/ApplicationActions" it gives
      /// "/ApplicationActions/ScriptNestedType[f=1]".
      /// </summary>
      public PathBuilder.FieldDefinitionPath ScriptNestedType( FieldDefinition.BaseField field, string comp, object val )
      {
        // Same quoting rule as Where.
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.FieldDefinitionPath( this.path, "ScriptNestedType", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// Joins the predicate texts with ", " into one bracket. For example, texts a=1 and b=2 give
      /// ".../ScriptNestedType[a=1, b=2]". An empty array leaves allPredText empty, so no bracket
      /// is added.
      /// </summary>
      public PathBuilder.FieldDefinitionPath ScriptNestedType( params FieldDefinition.Predicate[] pred )
      {
        // A single predicate is used as is, and the join loop is skipped.
        if ( pred.Length == 1 )
          return new PathBuilder.FieldDefinitionPath( this.path, "ScriptNestedType", pred[0].Text );
  
        string allPredText = "";
        foreach( FieldDefinition.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.FieldDefinitionPath( this.path, "ScriptNestedType", allPredText );
      }
      /// <summary>
      /// PrepareScript step, typed as ApplicationActionsPrepareScriptPath, so Where on the result
      /// takes ApplicationActionsPrepareScript fields.
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath PrepareScript()
      {
        return new PathBuilder.ApplicationActionsPrepareScriptPath( this.path, "PrepareScript", "" );
      }
      /// <summary>
      /// Caller-written predicate, inserted verbatim.
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath PrepareScript( string predicate )
      {
        return new PathBuilder.ApplicationActionsPrepareScriptPath( this.path, "PrepareScript", predicate );
      }
      public PathBuilder.ApplicationActionsPrepareScriptPath PrepareScript( ApplicationActionsPrepareScript.BaseField field, object val )
      {
        return PrepareScript( field, "=", val );
      }
      /// <summary>
      /// For example, a field printing as Name with "=" and "x" on "/ApplicationActions" gives
      /// /ApplicationActions/PrepareScript[Name="x"].
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath PrepareScript( ApplicationActionsPrepareScript.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.ApplicationActionsPrepareScriptPath( this.path, "PrepareScript", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// Several predicates end up comma-separated inside one bracket on the PrepareScript step.
      /// </summary>
      public PathBuilder.ApplicationActionsPrepareScriptPath PrepareScript( params ApplicationActionsPrepareScript.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.ApplicationActionsPrepareScriptPath( this.path, "PrepareScript", pred[0].Text );
  
        string allPredText = "";
        foreach( ApplicationActionsPrepareScript.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.ApplicationActionsPrepareScriptPath( this.path, "PrepareScript", allPredText );
      }
      /// <summary>
      /// InlineScript step, typed as ApplicationActionsInlineScriptPath.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath InlineScript()
      {
        return new PathBuilder.ApplicationActionsInlineScriptPath( this.path, "InlineScript", "" );
      }
      public PathBuilder.ApplicationActionsInlineScriptPath InlineScript( string predicate )
      {
        return new PathBuilder.ApplicationActionsInlineScriptPath( this.path, "InlineScript", predicate );
      }
      public PathBuilder.ApplicationActionsInlineScriptPath InlineScript( ApplicationActionsInlineScript.BaseField field, object val )
      {
        return InlineScript( field, "=", val );
      }
      /// <summary>
      /// The value is quoted and escaped as in Where, then used as the InlineScript step's
      /// predicate.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath InlineScript( ApplicationActionsInlineScript.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.ApplicationActionsInlineScriptPath( this.path, "InlineScript", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// The separator goes in only between texts: the first text has no leading comma.
      /// </summary>
      public PathBuilder.ApplicationActionsInlineScriptPath InlineScript( params ApplicationActionsInlineScript.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.ApplicationActionsInlineScriptPath( this.path, "InlineScript", pred[0].Text );
  
        string allPredText = "";
        foreach( ApplicationActionsInlineScript.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.ApplicationActionsInlineScriptPath( this.path, "InlineScript", allPredText );
      }
      /// <summary>
      /// HelpPages step, typed as FieldDefinitionHelpPath.
      /// </summary>
      public PathBuilder.FieldDefinitionHelpPath HelpPages()
      {
        return new PathBuilder.FieldDefinitionHelpPath( this.path, "HelpPages", "" );
      }
      public PathBuilder.FieldDefinitionHelpPath HelpPages( string predicate )
      {
        return new PathBuilder.FieldDefinitionHelpPath( this.path, "HelpPages", predicate );
      }
      public PathBuilder.FieldDefinitionHelpPath HelpPages( FieldDefinitionHelp.BaseField field, object val )
      {
        return HelpPages( field, "=", val );
      }
      /// <summary>
      /// The condition lands on the new HelpPages step, not on ApplicationActions.
      /// </summary>
      public PathBuilder.FieldDefinitionHelpPath HelpPages( FieldDefinitionHelp.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.FieldDefinitionHelpPath( this.path, "HelpPages", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// Joins FieldDefinitionHelp predicates into one bracket on HelpPages.
      /// </summary>
      public PathBuilder.FieldDefinitionHelpPath HelpPages( params FieldDefinitionHelp.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.FieldDefinitionHelpPath( this.path, "HelpPages", pred[0].Text );
  
        string allPredText = "";
        foreach( FieldDefinitionHelp.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.FieldDefinitionHelpPath( this.path, "HelpPages", allPredText );
      }
      /// <summary>
      /// RequiredRoles step, typed as ApplicationActionsRequiredRolesPath.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath RequiredRoles()
      {
        return new PathBuilder.ApplicationActionsRequiredRolesPath( this.path, "RequiredRoles", "" );
      }
      public PathBuilder.ApplicationActionsRequiredRolesPath RequiredRoles( string predicate )
      {
        return new PathBuilder.ApplicationActionsRequiredRolesPath( this.path, "RequiredRoles", predicate );
      }
      public PathBuilder.ApplicationActionsRequiredRolesPath RequiredRoles( ApplicationActionsRequiredRoles.BaseField field, object val )
      {
        return RequiredRoles( field, "=", val );
      }
      /// <summary>
      /// For example, value 3 is written bare, giving ".../RequiredRoles[f=3]" for a field printing
      /// as f.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath RequiredRoles( ApplicationActionsRequiredRoles.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.ApplicationActionsRequiredRolesPath( this.path, "RequiredRoles", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// Multi-predicate form for RequiredRoles.
      /// </summary>
      public PathBuilder.ApplicationActionsRequiredRolesPath RequiredRoles( params ApplicationActionsRequiredRoles.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.ApplicationActionsRequiredRolesPath( this.path, "RequiredRoles", pred[0].Text );
  
        string allPredText = "";
        foreach( ApplicationActionsRequiredRoles.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.ApplicationActionsRequiredRolesPath( this.path, "RequiredRoles", allPredText );
      }
      /// <summary>
      /// RequiredModules step, typed as FeatureModuleListPath.
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules()
      {
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", "" );
      }
      public PathBuilder.FeatureModuleListPath RequiredModules( string predicate )
      {
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", predicate );
      }
      public PathBuilder.FeatureModuleListPath RequiredModules( FeatureModuleList.BaseField field, object val )
      {
        return RequiredModules( field, "=", val );
      }
      /// <summary>
      /// Builds the RequiredModules predicate from one field, comparator and value.
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules( FeatureModuleList.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// Joins FeatureModuleList predicate texts for RequiredModules.
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules( params FeatureModuleList.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", pred[0].Text );
  
        string allPredText = "";
        foreach( FeatureModuleList.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", allPredText );
      }
    }
    /// <summary>
    /// Path for an ApplicationJob element. Its only child step is RequiredModules, which builds the
    /// same FeatureModuleListPath steps as the one on ApplicationActionsPath.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationJob")]
    public class ApplicationJobPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Sets the path and returns the same instance.
      /// </summary>
      public PathBuilder.ApplicationJobPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationJobPath() {}
      /// <summary>
      /// Appends "/newNode" and an optional "[predicate]" to previousPath.
      /// </summary>
      public ApplicationJobPath( string previousPath, string newNode, string predicate )
      {
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Produces a separate instance that holds the same path text.
      /// </summary>
      public PathBuilder.ApplicationJobPath Clone()
      {
        return ( new PathBuilder.ApplicationJobPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Context-driven construction that returns an ApplicationJobPath.
      /// </summary>
      public static PathBuilder.ApplicationJobPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationJobPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Null when there is no slash after the first character.
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Equality condition on ApplicationJob fields.
      /// </summary>
      public PathBuilder.ApplicationJobPath Where( ApplicationJob.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// The filter goes on the job step; a second call merges into the same bracket.
      /// </summary>
      public PathBuilder.ApplicationJobPath Where( ApplicationJob.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationJobPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
      /// <summary>
      /// Appends "/RequiredModules" with no predicate.
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules()
      {
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", "" );
      }
      public PathBuilder.FeatureModuleListPath RequiredModules( string predicate )
      {
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", predicate );
      }
      public PathBuilder.FeatureModuleListPath RequiredModules( FeatureModuleList.BaseField field, object val )
      {
        return RequiredModules( field, "=", val );
      }
      /// <summary>
      /// For example, "/ApplicationJob" with a field printing as Id, "=" and 7 gives
      /// "/ApplicationJob/RequiredModules[Id=7]".
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules( FeatureModuleList.BaseField field, string comp, object val )
      {
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : "";
        string safeVal = val.ToString().Replace( "\"", "\\\"" );
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", field + comp + valMark + safeVal + valMark ); 
      }
      /// <summary>
      /// A single predicate skips the join; more than one is comma-joined.
      /// </summary>
      public PathBuilder.FeatureModuleListPath RequiredModules( params FeatureModuleList.Predicate[] pred )
      {
        if ( pred.Length == 1 )
          return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", pred[0].Text );
  
        string allPredText = "";
        foreach( FeatureModuleList.Predicate p in pred )
          allPredText += ( allPredText != "" ? ", " : "" ) + p.Text;
        return new PathBuilder.FeatureModuleListPath( this.path, "RequiredModules", allPredText );
      }
    }
    /// <summary>
    /// Leaf path for ApplicationRoleApplyPermissionsFrom; it has no child step methods, only
    /// building, copying, filtering and parent trimming.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationRoleApplyPermissionsFrom")]
    public class ApplicationRoleApplyPermissionsFromPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// In-place setter used by Clone.
      /// </summary>
      public PathBuilder.ApplicationRoleApplyPermissionsFromPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationRoleApplyPermissionsFromPath() {}
      /// <summary>
      /// Empty node gives an empty path; otherwise the step and any non-empty predicate are
      /// appended.
      /// </summary>
      public ApplicationRoleApplyPermissionsFromPath( string previousPath, string newNode, string predicate )
      {
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Blank instance plus copied path.
      /// </summary>
      public PathBuilder.ApplicationRoleApplyPermissionsFromPath Clone()
      {
        return ( new PathBuilder.ApplicationRoleApplyPermissionsFromPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Returns an ApplicationRoleApplyPermissionsFromPath resolved from the transaction context.
      /// </summary>
      public static PathBuilder.ApplicationRoleApplyPermissionsFromPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationRoleApplyPermissionsFromPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// Strips the final step.
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Compares with "=".
      /// </summary>
      public PathBuilder.ApplicationRoleApplyPermissionsFromPath Where( ApplicationRoleApplyPermissionsFrom.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// The quoting, escaping and null rules match the other Where methods.
      /// </summary>
      public PathBuilder.ApplicationRoleApplyPermissionsFromPath Where( ApplicationRoleApplyPermissionsFrom.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationRoleApplyPermissionsFromPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
    }
    /// <summary>
    /// Leaf path for ApplicationRoleDisableIfPresent, with no child step methods.
    /// </summary>
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationRoleDisableIfPresent")]
    public class ApplicationRoleDisableIfPresentPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Changes this instance rather than a copy.
      /// </summary>
      public PathBuilder.ApplicationRoleDisableIfPresentPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationRoleDisableIfPresentPath() {}
      /// <summary>
      /// Predicate text is added only when it is non-empty.
      /// </summary>
      public ApplicationRoleDisableIfPresentPath( string previousPath, string newNode, string predicate )
      {
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Independent copy for filtering.
      /// </summary>
      public PathBuilder.ApplicationRoleDisableIfPresentPath Clone()
      {
        return ( new PathBuilder.ApplicationRoleDisableIfPresentPath( "", "", null ) ).SetPath(this.path);
      }
      /// <summary>
      /// Resolves schema and complex type from the transaction context, then calls ExtractPath.
      /// </summary>
      public static PathBuilder.ApplicationRoleDisableIfPresentPath FromTransactionContext(IApplicationRepository app)
      {
        CPathExpression expression = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
        ZenriNex.Schema schema = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
        ZenriNex.Schema.ComplexType complexType = schema.FindElement( Utility.TransactionContext.ComplexTypeName );
        return ExtractPath<PathBuilder.ApplicationRoleDisableIfPresentPath>( expression, schema, schema.Root, complexType );
      }

      /// <summary>
      /// For example, "/A/B/C" gives "/A/B".
      /// </summary>
      public string ParentPath
      {
        get
        { 
          if ( path.IndexOf( "/", 1 ) > -1 )  
            return path.Substring( 0, path.LastIndexOf( "/" ) );
          else
            return null;
        }  
      }
      /// <summary>
      /// Shorthand that passes "=".
      /// </summary>
      public PathBuilder.ApplicationRoleDisableIfPresentPath Where( ApplicationRoleDisableIfPresent.BaseField field, object val )
      {
        return Where( field, "=", val );
      }
  
      /// <summary>
      /// Produces a filtered copy; the receiver is unchanged.
      /// </summary>
      public PathBuilder.ApplicationRoleDisableIfPresentPath Where( ApplicationRoleDisableIfPresent.BaseField field, string comp, object val )
      {
        PathBuilder.ApplicationRoleDisableIfPresentPath ret = Clone();
        if ( ret.path.EndsWith( "]" ) )
          ret.path = ret.path.Substring(0,ret.path.Length-1) + ", ";
        else
          ret.path += "[";
  
        string valMark = 
          val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper
          ? "\"" : ""; 
  
        string safeVal = val == null ? "" : val.ToString().Replace( "\"", "\\\"" );
  
        ret.path += field + comp + (val==null?"null":( valMark + safeVal + valMark )) + "]";
        return ret;
      }
    }
    [CeliumGenerated]
    [System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "ApplicationRoleStages")]
    public partial class ApplicationRoleStagesPath : BasePath, ICeliumPathWrapper
    {
      /// <summary>
      /// Sets the path on this ApplicationRoleStagesPath instance and returns it for chaining.
      /// </summary>
      public PathBuilder.ApplicationRoleStagesPath SetPath( string newPath )
      {
        this.path = newPath;
        return this;
      }
  
      public ApplicationRoleStagesPath() {}
      /// <summary>
      /// Composes "previousPath/newNode[predicate]", or an empty path when newNode is "".
      /// </summary>
      public ApplicationRoleStagesPath( string previousPath, string newNode, string predicate )
      {
        if ( newNode == "")
          this.path = "";
        else
          this.path = previousPath + "/" + newNode;
        if ( predicate != null && predicate != "" )
          this.path += "[" + predicate + "]";
      }
  
      /// <summary>
      /// Copies the path into a new ApplicationRoleStagesPath.
      /// </summary>
      public PathBuilder.ApplicationRoleStagesPath Clone()
      {
        return ( new PathBuilder.ApplicationRoleStagesPath( "", "", null ) ).SetPath(this.path);
      }
    }
  }
}
