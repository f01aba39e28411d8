/*
 * Builds text paths that address nodes of schema-typed data and attaches bracketed predicates to
 * them. Each nested wrapper class holds its path in the inherited `path` field and represents one
 * element type. Navigation methods on `FieldDefinitionFeaturesPath` append a child step and return
 * the child's wrapper type, while `Where` clones the wrapper before extending it, so the receiver
 * keeps its text. `FromTransactionContext` is the other way in: it starts a wrapper from the
 * ambient transaction context instead of from a parent path.
 */
namespace BribeNia.DbFramework.Schema
{
	using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;

	//-----------------------------------------------------------------------
	public partial class PathBuilder
	{
		//-----------------------------------------------------------------------

		public partial class FieldDefinitionFeaturesTreeChartOptionsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Returns a copy whose path carries one more condition, written as field, comparison
			/// and value. Repeated calls pile conditions into a single bracket, so
			/// `Where(a,"=",1).Where(b,"&gt;",2)` on "/X" gives "/X[a=1, b&gt;2]".
			/// </summary>
			public FieldDefinitionFeaturesTreeChartOptionsPath Where( FieldDefinitionFeaturesTreeChartOptions.BaseField @field, string comp, object val )
			{
				// Works on a clone so that a base path can be reused to build several filtered
				// variants without them affecting each other.
				FieldDefinitionFeaturesTreeChartOptionsPath p = this.Clone();
				// A trailing "]" means a predicate is already open. It is reopened by dropping
				// that bracket and adding ", ", so the new condition joins the same bracket
				// instead of starting a second one.
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				// Strings, `DateTime` values, compiled expressions and other path wrappers are
				// wrapped in double quotes. Numbers, booleans and other types go in bare, so 5 is
				// written as 5 but "5" is written as "5" with its quotes.
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				// Embedded double quotes are backslash-escaped so that they do not end the quoted
				// literal early: a value of ab"c becomes ab\"c. A `DateTime` is written through
				// its `ToString`, so its text follows the current culture.
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				// A null value is written as the bare word null with no quotes, whatever the type
				// check above chose. The field is turned into text by string concatenation, and
				// the closing "]" is always re-added.
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesLinkFields")]
		public class FieldDefinitionFeaturesLinkFieldsPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// Overwrites the path of this instance in place and returns the same object, so it can
			/// be chained. `Clone` depends on it to copy text into a fresh wrapper.
			/// </summary>
			public FieldDefinitionFeaturesLinkFieldsPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesLinkFieldsPath() { }
			/// <summary>
			/// Forms previousPath + "/" + newNode, so ("/R", "LinkFields", "k=1") gives
			/// "/R/LinkFields[k=1]". An empty newNode clears the path entirely, ignoring
			/// previousPath, and a null or empty predicate adds no brackets.
			/// </summary>
			public FieldDefinitionFeaturesLinkFieldsPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			/// <summary>
			/// Builds an empty wrapper through the empty-node constructor branch and then copies
			/// only the path text into it, so nothing else of this instance is carried over.
			/// </summary>
			public FieldDefinitionFeaturesLinkFieldsPath Clone() { return new FieldDefinitionFeaturesLinkFieldsPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Rebuilds a typed wrapper from the current transaction context rather than from a
			/// parent path.
			/// </summary>
			public static FieldDefinitionFeaturesLinkFieldsPath FromTransactionContext( IApplicationRepository app )
			{
				// The context's invocation path is compiled first, so its text is parsed before
				// the schema lookups run.
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				// The schema is resolved by URI through the repository's host. The complex type is
				// then looked up inside that schema by the context's type name.
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				// The compiled expression, the schema, its root and the complex type all go to
				// `ExtractPath`, which produces the wrapper of this class.
				return ExtractPath<FieldDefinitionFeaturesLinkFieldsPath>( p, s, s.Root, ct );
			}

			/// <summary>
			/// Cuts off the last step: "/R/A/B" gives "/R/A". The search for "/" starts at index 1,
			/// so a one-step path such as "/R" has no parent and yields null.
			/// </summary>
			public string ParentPath
			{
				get
				{
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			/// <summary>
			/// Shorthand for an equality condition; it passes "=" to the three-argument overload.
			/// </summary>
			public FieldDefinitionFeaturesLinkFieldsPath Where( FieldDefinitionFeaturesLinkFields.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// Same predicate assembly as the other `Where` overloads. Only the field type accepted
			/// differs, which restricts the conditions to fields of link-field nodes.
			/// </summary>
			public FieldDefinitionFeaturesLinkFieldsPath Where( FieldDefinitionFeaturesLinkFields.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesLinkFieldsPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				// Only these four kinds of value are quoted; everything else is inserted using its
				// plain string form.
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesAuditTrailOptions")]
		public class FieldDefinitionFeaturesAuditTrailOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesAuditTrailOptionsPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesAuditTrailOptionsPath() { }
			/// <summary>
			/// Same path-forming rules as the other wrappers: an empty node resets the path, and an
			/// empty predicate leaves it unbracketed.
			/// </summary>
			public FieldDefinitionFeaturesAuditTrailOptionsPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			public FieldDefinitionFeaturesAuditTrailOptionsPath Clone() { return new FieldDefinitionFeaturesAuditTrailOptionsPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Resolves the transaction context to an audit-trail-options wrapper; the three
			/// lookups must succeed in order for `ExtractPath` to receive a type.
			/// </summary>
			public static FieldDefinitionFeaturesAuditTrailOptionsPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				return ExtractPath<FieldDefinitionFeaturesAuditTrailOptionsPath>( p, s, s.Root, ct );
			}

			public string ParentPath
			{
				get
				{
					// For "/R/F/AuditTrailOptions" this returns "/R/F"; a path with no "/" after
					// its first character yields null.
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			public FieldDefinitionFeaturesAuditTrailOptionsPath Where( FieldDefinitionFeaturesAuditTrailOptions.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// For example, on "/R/F/AuditTrailOptions[x=1]", `Where(y, "&lt;", 3)` yields
			/// "/R/F/AuditTrailOptions[x=1, y&lt;3]", while the original wrapper keeps its one
			/// condition.
			/// </summary>
			public FieldDefinitionFeaturesAuditTrailOptionsPath Where( FieldDefinitionFeaturesAuditTrailOptions.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesAuditTrailOptionsPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				// A null value skips `ToString` entirely; the text null is written in its place.
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesAssignmentOptions")]
		public class FieldDefinitionFeaturesAssignmentOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesAssignmentOptionsPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesAssignmentOptionsPath() { }
			/// <summary>
			/// ("", "AssignmentOptions", null) gives "/AssignmentOptions", because previousPath is
			/// concatenated even when it is empty.
			/// </summary>
			public FieldDefinitionFeaturesAssignmentOptionsPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			public FieldDefinitionFeaturesAssignmentOptionsPath Clone() { return new FieldDefinitionFeaturesAssignmentOptionsPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Entry point from the transaction context for assignment options; it builds the same
			/// kind of wrapper as the child navigation methods.
			/// </summary>
			public static FieldDefinitionFeaturesAssignmentOptionsPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				return ExtractPath<FieldDefinitionFeaturesAssignmentOptionsPath>( p, s, s.Root, ct );
			}

			public string ParentPath
			{
				get
				{
					// Only the last "/" is used for the cut, so everything after it, including any
					// predicate, is removed with the step.
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			public FieldDefinitionFeaturesAssignmentOptionsPath Where( FieldDefinitionFeaturesAssignmentOptions.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// Conditions are only merged when the path ends exactly in "]"; after a plain step the
			/// method opens a fresh bracket.
			/// </summary>
			public FieldDefinitionFeaturesAssignmentOptionsPath Where( FieldDefinitionFeaturesAssignmentOptions.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesAssignmentOptionsPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				// With val "on" and comp "=", a field whose text is S produces S="on" inside the
				// brackets.
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesVersionWorkflowSettings")]
		public class FieldDefinitionFeaturesVersionWorkflowSettingsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath() { }
			/// <summary>
			/// A non-empty predicate is inserted verbatim between brackets; no quoting or escaping
			/// is applied to it here.
			/// </summary>
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath Clone() { return new FieldDefinitionFeaturesVersionWorkflowSettingsPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Builds a version-workflow-settings wrapper from the context's invocation path,
			/// schema URI and complex type name.
			/// </summary>
			public static FieldDefinitionFeaturesVersionWorkflowSettingsPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				return ExtractPath<FieldDefinitionFeaturesVersionWorkflowSettingsPath>( p, s, s.Root, ct );
			}

			public string ParentPath
			{
				get
				{
					// Returns null rather than an empty string when there is no parent step, so
					// callers must check for null.
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath Where( FieldDefinitionFeaturesVersionWorkflowSettings.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// Builds a new wrapper each call. Chaining two calls on the same base produces two
			/// independent results, not one combined predicate.
			/// </summary>
			public FieldDefinitionFeaturesVersionWorkflowSettingsPath Where( FieldDefinitionFeaturesVersionWorkflowSettings.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesVersionWorkflowSettingsPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				// The comparison text is inserted as given, so operators such as "!=" or ">=" pass
				// straight through.
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeaturesKanbanOptions")]
		public class FieldDefinitionFeaturesKanbanOptionsPath : BasePath, ICeliumPathWrapper
		{
			public FieldDefinitionFeaturesKanbanOptionsPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesKanbanOptionsPath() { }
			/// <summary>
			/// Kanban options paths follow the same constructor rules: empty node clears, empty
			/// predicate skips brackets.
			/// </summary>
			public FieldDefinitionFeaturesKanbanOptionsPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			public FieldDefinitionFeaturesKanbanOptionsPath Clone() { return new FieldDefinitionFeaturesKanbanOptionsPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Another transaction-context entry point, producing a kanban-options wrapper.
			/// </summary>
			public static FieldDefinitionFeaturesKanbanOptionsPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				return ExtractPath<FieldDefinitionFeaturesKanbanOptionsPath>( p, s, s.Root, ct );
			}

			public string ParentPath
			{
				get
				{
					// "/R/F/KanbanOptions[a=1]" gives "/R/F", dropping both the step and its
					// predicate.
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			public FieldDefinitionFeaturesKanbanOptionsPath Where( FieldDefinitionFeaturesKanbanOptions.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// For example, `Where(f, "=", true)` leaves the boolean unquoted and writes it through
			/// its `ToString`, which gives True.
			/// </summary>
			public FieldDefinitionFeaturesKanbanOptionsPath Where( FieldDefinitionFeaturesKanbanOptions.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesKanbanOptionsPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
		}

		//-----------------------------------------------------------------------

		[CeliumGenerated]
		[System.Xml.Serialization.XmlType(Namespace = "0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName = "FieldDefinitionFeatures")]
		public partial class FieldDefinitionFeaturesPath : BasePath, ICeliumPathWrapper
		{
			/// <summary>
			/// The wrapper for the parent features element; the navigation methods below step from
			/// it into the option children.
			/// </summary>
			public FieldDefinitionFeaturesPath SetPath( string newPath ) { this.path = newPath; return this; }
			public FieldDefinitionFeaturesPath() { }
			/// <summary>
			/// The path starts from previousPath; the methods below pass `this.path` here, so each
			/// child path extends its parent's text.
			/// </summary>
			public FieldDefinitionFeaturesPath( string previousPath, string newNode, string predicate ) { if ( newNode == "" ) { path = ""; } else { path = previousPath + "/" + newNode; }; if ( predicate != null && predicate != "" ) path = path + "[" + predicate + "]"; }
			public FieldDefinitionFeaturesPath Clone() { return new FieldDefinitionFeaturesPath( "", "", null ).SetPath( this.path ); }

			/// <summary>
			/// Starts a features wrapper from the context; the child methods can then be chained
			/// from the result.
			/// </summary>
			public static FieldDefinitionFeaturesPath FromTransactionContext( IApplicationRepository app )
			{
				CPathExpression p = CPathExpression.Compile( Utility.TransactionContext.InvocationXPath );
				Schema s = app.Host.FindSchema( Utility.TransactionContext.SchemaURI );
				Schema.ComplexType ct = s.FindElement( Utility.TransactionContext.ComplexTypeName );
				return ExtractPath<FieldDefinitionFeaturesPath>( p, s, s.Root, ct );
			}

			public string ParentPath
			{
				get
				{
					// For "/R/Features" the parent is "/R".
					return ( path.IndexOf("/", 1) > -1 ) ? path.Substring( 0, path.LastIndexOf("/") ) : null;
				}
			}
			public FieldDefinitionFeaturesPath Where( FieldDefinitionFeatures.BaseField @field, object val )
			{
				return this.Where( field, "=", val );
			}
			/// <summary>
			/// Filters the features node itself; navigating to a child afterwards puts that child's
			/// step after this bracket, as in "/R/Features[a=1]/TagOptions".
			/// </summary>
			public FieldDefinitionFeaturesPath Where( FieldDefinitionFeatures.BaseField @field, string comp, object val )
			{
				FieldDefinitionFeaturesPath p = this.Clone();
				if ( p.path.EndsWith("]") )
				{
					p.path = p.path.Substring(0, p.path.Length - 1) + ", ";
				}
				else
					p.path += "[";
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = ( val == null ) ? "" : val.ToString().Replace("\"", "\\\"");
				p.path += @field + comp + ( ( val == null ) ? "null" : q + (s != null ? s : "") + q ) + "]";
				return p;
			}
			/// <summary>
			/// Steps into TagOptions with an empty predicate, which adds no brackets: "/R/F"
			/// becomes "/R/F/TagOptions".
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath TagOptions()
			{
				return new FieldDefinitionFeaturesTagOptionsPath( this.path, "TagOptions", "" );
			}
			/// <summary>
			/// The caller's predicate text goes into brackets unchanged; null or empty gives an
			/// unbracketed step.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath TagOptions( string predicate )
			{
				return new FieldDefinitionFeaturesTagOptionsPath( this.path, "TagOptions", predicate );
			}
			/// <summary>
			/// Equality shorthand for a single TagOptions condition.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath TagOptions( FieldDefinitionFeaturesTagOptions.BaseField @field, object val )
			{
				return TagOptions( field, "=", val );
			}
			/// <summary>
			/// Unlike `Where`, this builds the predicate in one go and passes it to the
			/// constructor; it does not merge with an existing bracket.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath TagOptions( FieldDefinitionFeaturesTagOptions.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				// Escapes embedded quotes the same way `Where` does, so the value cannot close its
				// own literal.
				string s = val.ToString().Replace("\"", "\\\"");
				// With field text Name, comp "=" and val "x", the result is
				// "/R/F/TagOptions[Name=\"x\"]".
				return new FieldDefinitionFeaturesTagOptionsPath( this.path, "TagOptions", @field + comp + q + s + q );
			}
			/// <summary>
			/// One predicate uses its `Text` directly. Several are joined with ", ", so texts a=1
			/// and b=2 give "[a=1, b=2]". An empty array gives an empty string and therefore no
			/// brackets.
			/// </summary>
			public FieldDefinitionFeaturesTagOptionsPath TagOptions( params FieldDefinitionFeaturesTagOptions.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesTagOptionsPath( this.path, "TagOptions", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesTagOptions.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesTagOptionsPath( this.path, "TagOptions", p );
			}
			/// <summary>
			/// Steps into CalendarOptions with no condition.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsPath CalendarOptions()
			{
				return new FieldDefinitionFeaturesCalendarOptionsPath( this.path, "CalendarOptions", "" );
			}
			/// <summary>
			/// Raw predicate text, bracketed as given.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsPath CalendarOptions( string predicate )
			{
				return new FieldDefinitionFeaturesCalendarOptionsPath( this.path, "CalendarOptions", predicate );
			}
			public FieldDefinitionFeaturesCalendarOptionsPath CalendarOptions( FieldDefinitionFeaturesCalendarOptions.BaseField @field, object val )
			{
				return CalendarOptions( field, "=", val );
			}
			/// <summary>
			/// A numeric val such as 7 stays unquoted: "[Day=7]" for a field whose text is Day.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsPath CalendarOptions( FieldDefinitionFeaturesCalendarOptions.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesCalendarOptionsPath( this.path, "CalendarOptions", @field + comp + q + s + q );
			}
			/// <summary>
			/// Joins several calendar predicates into one bracket, in array order.
			/// </summary>
			public FieldDefinitionFeaturesCalendarOptionsPath CalendarOptions( params FieldDefinitionFeaturesCalendarOptions.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesCalendarOptionsPath( this.path, "CalendarOptions", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesCalendarOptions.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesCalendarOptionsPath( this.path, "CalendarOptions", p );
			}
			/// <summary>
			/// Steps into MapOptions with no condition.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsPath MapOptions()
			{
				return new FieldDefinitionFeaturesMapOptionsPath( this.path, "MapOptions", "" );
			}
			/// <summary>
			/// Passes the caller's raw predicate through for the MapOptions step.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsPath MapOptions( string predicate )
			{
				return new FieldDefinitionFeaturesMapOptionsPath( this.path, "MapOptions", predicate );
			}
			public FieldDefinitionFeaturesMapOptionsPath MapOptions( FieldDefinitionFeaturesMapOptions.BaseField @field, object val )
			{
				return MapOptions( field, "=", val );
			}
			/// <summary>
			/// A `DateTime` val is quoted and written with the current culture's `ToString` format.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsPath MapOptions( FieldDefinitionFeaturesMapOptions.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesMapOptionsPath( this.path, "MapOptions", @field + comp + q + s + q );
			}
			/// <summary>
			/// Multiple map predicates are merged into a single comma-separated bracket.
			/// </summary>
			public FieldDefinitionFeaturesMapOptionsPath MapOptions( params FieldDefinitionFeaturesMapOptions.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesMapOptionsPath( this.path, "MapOptions", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesMapOptions.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesMapOptionsPath( this.path, "MapOptions", p );
			}
			/// <summary>
			/// Steps into ChartOptions with no condition.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsPath ChartOptions()
			{
				return new FieldDefinitionFeaturesChartOptionsPath( this.path, "ChartOptions", "" );
			}
			/// <summary>
			/// Raw predicate text for the ChartOptions step.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsPath ChartOptions( string predicate )
			{
				return new FieldDefinitionFeaturesChartOptionsPath( this.path, "ChartOptions", predicate );
			}
			public FieldDefinitionFeaturesChartOptionsPath ChartOptions( FieldDefinitionFeaturesChartOptions.BaseField @field, object val )
			{
				return ChartOptions( field, "=", val );
			}
			/// <summary>
			/// Another path wrapper as val is quoted, and its text comes from its own `ToString`.
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsPath ChartOptions( FieldDefinitionFeaturesChartOptions.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesChartOptionsPath( this.path, "ChartOptions", @field + comp + q + s + q );
			}
			/// <summary>
			/// With one predicate the loop is skipped; otherwise the texts are concatenated with ",
			/// ".
			/// </summary>
			public FieldDefinitionFeaturesChartOptionsPath ChartOptions( params FieldDefinitionFeaturesChartOptions.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesChartOptionsPath( this.path, "ChartOptions", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesChartOptions.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesChartOptionsPath( this.path, "ChartOptions", p );
			}
			/// <summary>
			/// Steps into TicklerOptions with no condition.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsPath TicklerOptions()
			{
				return new FieldDefinitionFeaturesTicklerOptionsPath( this.path, "TicklerOptions", "" );
			}
			/// <summary>
			/// Raw predicate text for the TicklerOptions step.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsPath TicklerOptions( string predicate )
			{
				return new FieldDefinitionFeaturesTicklerOptionsPath( this.path, "TicklerOptions", predicate );
			}
			public FieldDefinitionFeaturesTicklerOptionsPath TicklerOptions( FieldDefinitionFeaturesTicklerOptions.BaseField @field, object val )
			{
				return TicklerOptions( field, "=", val );
			}
			/// <summary>
			/// Quotes inside a string val become \" before the value is wrapped in quotes.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsPath TicklerOptions( FieldDefinitionFeaturesTicklerOptions.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesTicklerOptionsPath( this.path, "TicklerOptions", @field + comp + q + s + q );
			}
			/// <summary>
			/// An empty array produces the plain "/TicklerOptions" step, because an empty predicate
			/// adds no brackets.
			/// </summary>
			public FieldDefinitionFeaturesTicklerOptionsPath TicklerOptions( params FieldDefinitionFeaturesTicklerOptions.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesTicklerOptionsPath( this.path, "TicklerOptions", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesTicklerOptions.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesTicklerOptionsPath( this.path, "TicklerOptions", p );
			}
			/// <summary>
			/// Steps into CompositeList with no condition.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListPath CompositeList()
			{
				return new FieldDefinitionFeaturesCompositeListPath( this.path, "CompositeList", "" );
			}
			/// <summary>
			/// Raw predicate text for the CompositeList step.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListPath CompositeList( string predicate )
			{
				return new FieldDefinitionFeaturesCompositeListPath( this.path, "CompositeList", predicate );
			}
			public FieldDefinitionFeaturesCompositeListPath CompositeList( FieldDefinitionFeaturesCompositeList.BaseField @field, object val )
			{
				return CompositeList( field, "=", val );
			}
			/// <summary>
			/// Builds a single CompositeList condition, quoting the value by its type as the other
			/// overloads do.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListPath CompositeList( FieldDefinitionFeaturesCompositeList.BaseField @field, string comp, object val )
			{
				string q = ( val is string || val is global::System.DateTime || val is CPathExpression || val is ICeliumPathWrapper ) ? "\"" : "";
				string s = val.ToString().Replace("\"", "\\\"");
				return new FieldDefinitionFeaturesCompositeListPath( this.path, "CompositeList", @field + comp + q + s + q );
			}
			/// <summary>
			/// Combines the texts of several CompositeList predicates into one bracket.
			/// </summary>
			public FieldDefinitionFeaturesCompositeListPath CompositeList( params FieldDefinitionFeaturesCompositeList.Predicate[] pred )
			{
				if ( pred.Length == 1 ) return new FieldDefinitionFeaturesCompositeListPath( this.path, "CompositeList", pred[0].Text );
				string p = "";
				foreach ( FieldDefinitionFeaturesCompositeList.Predicate cp in pred )
					p = p + ( p != "" ? ", " : "" ) + cp.Text;
				return new FieldDefinitionFeaturesCompositeListPath( this.path, "CompositeList", p );
			}
			/// <summary>
			/// Steps into GanttChartOptions with no condition.
			/// </summary>
			public FieldDefinitionFeaturesGanttChartOptionsPath GanttChartOptions()
			{
				return new FieldDefinitionFeaturesGanttChartOptionsPath( this.path, "GanttChartOptions", "" );
			}
			/// <summary>
			/// Brackets the given predicate after the GanttChartOptions step; null or empty leaves
			/// it unbracketed.
			/// </summary>
			public FieldDefinitionFeaturesGanttChartOptionsPath GanttChartOptions( string predicate )
			{
				return new FieldDefinitionFeaturesGanttChartOptionsPath( this.path, "GanttChartOptions", predicate );
			}
		}
	}
}
