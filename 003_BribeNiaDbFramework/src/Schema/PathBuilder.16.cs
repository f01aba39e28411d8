/*
 * Builds path expressions step by step as strings, with one wrapper class per node type, each
 * inside the partial PathBuilder. Every wrapper keeps its expression in the inherited path field.
 * The three-argument constructor appends a "/node" step and an optional "[predicate]". Where
 * clones the wrapper and adds a condition inside the trailing brackets, so callers can chain
 * filters without changing the original. ActionInputTypesPath is the entry for the parent node:
 * its SubmitCodeModule and NewApp methods start child wrappers from its own path.
 * FromTransactionContext instead builds a wrapper from the ambient transaction's schema and
 * invocation expression through the inherited ExtractPath.
 */
using System;
using System.Xml.Serialization;
using ZenriNex;
using Radeo.Utilities;

namespace BribeNia.DbFramework.Schema {
	public partial class PathBuilder {
		/// <summary>
		/// Wraps a path string for the SubmitCodeModule node. Its members either rewrite the
		/// inherited path in place (SetPath) or return a fresh instance (Clone, Where), so an
		/// expression held by one caller is not changed by another caller's filtering.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesSubmitCodeModule")]
		public class ActionInputTypesSubmitCodeModulePath: BasePath, ICeliumPathWrapper {
			/// <summary>
			/// Overwrites the path with no checks and returns the same instance, which lets Clone
			/// build and fill a copy in one expression.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			/// <summary>
			/// XmlSerializer needs a public parameterless constructor to create the type, and the
			/// XmlType attribute shows the class is meant for it. This constructor leaves path at
			/// whatever BasePath gives it.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath(){
			}
			/// <summary>
			/// Joins the parent path and the node name with a slash, then wraps any predicate in
			/// brackets. For example, ("/Root", "SubmitCodeModule", "Id=3") gives
			/// "/Root/SubmitCodeModule[Id=3]", and ("", "SubmitCodeModule", null) gives
			/// "/SubmitCodeModule".
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath(string previousPath, string newNode, string predicate):base() {
				// An empty node name drops previousPath entirely and yields an empty path. Clone
				// relies on this so it can start from nothing before SetPath copies the text in.
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				// Both null and empty predicates add no brackets. SubmitCodeModule() on the parent
				// passes "" for exactly this reason.
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			/// <summary>
			/// Builds a blank instance, with no node and no predicate, then copies this path into
			/// it. The result shares no state with the source, apart from the immutable string.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath Clone() {
				return new ActionInputTypesSubmitCodeModulePath("","",null).SetPath(this.path);
			}
			/// <summary>
			/// Turns the ambient transaction context into a typed path. It compiles the context's
			/// invocation expression, looks up the schema by URI on the application's host, then
			/// looks up the element type in that schema. Everything goes to the inherited
			/// ExtractPath, along with the schema root.
			/// </summary>
			public static ActionInputTypesSubmitCodeModulePath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				// The schema has to be found before the element lookup on the next line, because
				// FindElement is called on it.
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesSubmitCodeModulePath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			/// <summary>
			/// Returns the path up to, but not including, its last slash, or null when there is no
			/// slash after the first character.
			/// </summary>
			public string ParentPath {
				get {
					// The search starts at index 1, so a leading slash does not count. "/Root"
					// gives null, while "/Root/SubmitCodeModule" gives "/Root".
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			/// <summary>
			/// Shortcut for an equality test: the same as Where(field, "=", val).
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath Where(ActionInputTypesSubmitCodeModule.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// Appends a condition of the form field, comparator, value to a clone. The comparator
			/// text is inserted as given, with no spaces around it.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath Where(ActionInputTypesSubmitCodeModule.BaseField field, string comp, object val) {
				ActionInputTypesSubmitCodeModulePath pb=Clone();
				// If the path already ends in "]", the closing bracket is replaced by ", " so the
				// new condition joins the existing predicate. Otherwise a new predicate is opened.
				// For example, "/R/S[A=1]" becomes "/R/S[A=1, " before the next condition is
				// added.
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				// Only strings, DateTime values, compiled expressions and other path wrappers get
				// double quotes. Numbers, booleans and other types are written bare. For example,
				// 5 becomes 5 and "x" becomes "x" in quotes.
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				// Any double quote inside the value becomes a backslash followed by a quote, so
				// the value cannot close its own quoting early. For example, ab"c becomes ab\"c.
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				// A null value is written as the bare word null, without quotes. The field's
				// string form comes first, and the bracket is always closed, so the result can
				// itself be filtered again.
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the NewApp node. Its construction, cloning and filtering follow the
		/// same rules as the SubmitCodeModule wrapper.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesNewApp")]
		public class ActionInputTypesNewAppPath: BasePath, ICeliumPathWrapper {
			/// <summary>
			/// Mutates this instance and returns it. Callers who share the instance see the new
			/// path.
			/// </summary>
			public ActionInputTypesNewAppPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesNewAppPath(){
			}
			/// <summary>
			/// The parent's NewApp() method calls this with the parent path and "NewApp". For
			/// example, "/Root/ActionInputTypes" becomes "/Root/ActionInputTypes/NewApp".
			/// </summary>
			public ActionInputTypesNewAppPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				// The predicate is put in brackets exactly as given, with no escaping, so the
				// caller must supply valid expression text.
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			/// <summary>
			/// Copies only the path string. Any other state BasePath might hold is not carried over
			/// by this method.
			/// </summary>
			public ActionInputTypesNewAppPath Clone() {
				return new ActionInputTypesNewAppPath("","",null).SetPath(this.path);
			}
			/// <summary>
			/// Same lookup chain as the other wrappers, with ExtractPath typed to return this
			/// wrapper.
			/// </summary>
			public static ActionInputTypesNewAppPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesNewAppPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			/// <summary>
			/// Cuts at the last slash anywhere in the string. For "/A/NewApp[X=1]" it gives "/A".
			/// </summary>
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesNewAppPath Where(ActionInputTypesNewApp.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// Works on a clone, so p.Where(...) leaves p unchanged. Two calls on the same base
			/// give two independent paths.
			/// </summary>
			public ActionInputTypesNewAppPath Where(ActionInputTypesNewApp.BaseField field, string comp, object val) {
				ActionInputTypesNewAppPath pb=Clone();
				// Chaining example: starting from "/A/NewApp", Where(f,"=",1) gives
				// "/A/NewApp[f=1]", then Where(g,"!=","z") gives "/A/NewApp[f=1, g!=\"z\"]".
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the PublishConfig node, with the same build, clone and filter behaviour
		/// as its sibling wrappers.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesPublishConfig")]
		public class ActionInputTypesPublishConfigPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesPublishConfigPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesPublishConfigPath(){
			}
			/// <summary>
			/// With previousPath null and a non-empty node, string concatenation treats the null as
			/// empty, so the result starts with "/PublishConfig".
			/// </summary>
			public ActionInputTypesPublishConfigPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesPublishConfigPath Clone() {
				return new ActionInputTypesPublishConfigPath("","",null).SetPath(this.path);
			}
			/// <summary>
			/// Reads all three context values from the static Utility.TransactionContext, so the
			/// result depends on whatever context is current when it is called.
			/// </summary>
			public static ActionInputTypesPublishConfigPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesPublishConfigPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesPublishConfigPath Where(ActionInputTypesPublishConfig.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// A DateTime is quoted using its default ToString text. For example, a date is written
			/// as field=" followed by that text and a closing quote.
			/// </summary>
			public ActionInputTypesPublishConfigPath Where(ActionInputTypesPublishConfig.BaseField field, string comp, object val) {
				ActionInputTypesPublishConfigPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the QuickPublish node. Its members match those of the sibling wrappers
		/// one for one.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesQuickPublish")]
		public class ActionInputTypesQuickPublishPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesQuickPublishPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesQuickPublishPath(){
			}
			/// <summary>
			/// An empty node name ignores the predicate's position relative to any parent. ("", "",
			/// "x") still yields "[x]", because the predicate check runs after the path is reset.
			/// </summary>
			public ActionInputTypesQuickPublishPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesQuickPublishPath Clone() {
				return new ActionInputTypesQuickPublishPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesQuickPublishPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesQuickPublishPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesQuickPublishPath Where(ActionInputTypesQuickPublish.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// Passing another wrapper as the value quotes its ToString result. So the condition
			/// compares against that text as a string literal, not as a nested expression.
			/// </summary>
			public ActionInputTypesQuickPublishPath Where(ActionInputTypesQuickPublish.BaseField field, string comp, object val) {
				ActionInputTypesQuickPublishPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the ImportSpreadsheetStructure node, with the same members and rules as
		/// its siblings.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesImportSpreadsheetStructure")]
		public class ActionInputTypesImportSpreadsheetStructurePath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesImportSpreadsheetStructurePath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesImportSpreadsheetStructurePath(){
			}
			public ActionInputTypesImportSpreadsheetStructurePath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesImportSpreadsheetStructurePath Clone() {
				return new ActionInputTypesImportSpreadsheetStructurePath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesImportSpreadsheetStructurePath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesImportSpreadsheetStructurePath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			/// <summary>
			/// Returns a plain string, not a wrapper. To keep building typed steps from the parent,
			/// a caller has to pass it to a constructor or to SetPath.
			/// </summary>
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesImportSpreadsheetStructurePath Where(ActionInputTypesImportSpreadsheetStructure.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// The comparator is free text. "&lt;", "&gt;=" or any other operator string goes
			/// between the field and the value unchanged.
			/// </summary>
			public ActionInputTypesImportSpreadsheetStructurePath Where(ActionInputTypesImportSpreadsheetStructure.BaseField field, string comp, object val) {
				ActionInputTypesImportSpreadsheetStructurePath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the NewCalcField node, with the same members and rules as its siblings.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesNewCalcField")]
		public class ActionInputTypesNewCalcFieldPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesNewCalcFieldPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesNewCalcFieldPath(){
			}
			public ActionInputTypesNewCalcFieldPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesNewCalcFieldPath Clone() {
				return new ActionInputTypesNewCalcFieldPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesNewCalcFieldPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesNewCalcFieldPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesNewCalcFieldPath Where(ActionInputTypesNewCalcField.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// With a null value, the result takes the form field=null. For example,
			/// "/A/NewCalcField" becomes "/A/NewCalcField[F=null]".
			/// </summary>
			public ActionInputTypesNewCalcFieldPath Where(ActionInputTypesNewCalcField.BaseField field, string comp, object val) {
				ActionInputTypesNewCalcFieldPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the SetDefaultData node, with the same members and rules as its
		/// siblings.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesSetDefaultData")]
		public class ActionInputTypesSetDefaultDataPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesSetDefaultDataPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesSetDefaultDataPath(){
			}
			public ActionInputTypesSetDefaultDataPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesSetDefaultDataPath Clone() {
				return new ActionInputTypesSetDefaultDataPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesSetDefaultDataPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesSetDefaultDataPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesSetDefaultDataPath Where(ActionInputTypesSetDefaultData.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// A bool value is written unquoted, through its ToString, so true appears as True.
			/// </summary>
			public ActionInputTypesSetDefaultDataPath Where(ActionInputTypesSetDefaultData.BaseField field, string comp, object val) {
				ActionInputTypesSetDefaultDataPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the NewAppTab node, with the same members and rules as its siblings.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesNewAppTab")]
		public class ActionInputTypesNewAppTabPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesNewAppTabPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesNewAppTabPath(){
			}
			public ActionInputTypesNewAppTabPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesNewAppTabPath Clone() {
				return new ActionInputTypesNewAppTabPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesNewAppTabPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesNewAppTabPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesNewAppTabPath Where(ActionInputTypesNewAppTab.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// Adding a third condition appends a second ", ". For example, "[a=1, b=2]" becomes
			/// "[a=1, b=2, c=3]".
			/// </summary>
			public ActionInputTypesNewAppTabPath Where(ActionInputTypesNewAppTab.BaseField field, string comp, object val) {
				ActionInputTypesNewAppTabPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		/// <summary>
		/// Path wrapper for the SampleForm node, with the same members and rules as its siblings.
		/// </summary>
		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypesSampleForm")]
		public class ActionInputTypesSampleFormPath: BasePath, ICeliumPathWrapper {
			public ActionInputTypesSampleFormPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesSampleFormPath(){
			}
			public ActionInputTypesSampleFormPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			public ActionInputTypesSampleFormPath Clone() {
				return new ActionInputTypesSampleFormPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesSampleFormPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesSampleFormPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesSampleFormPath Where(ActionInputTypesSampleForm.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// A string value that contains both a quote and a backslash only has its quotes
			/// escaped. The backslashes already in it are left as they are.
			/// </summary>
			public ActionInputTypesSampleFormPath Where(ActionInputTypesSampleForm.BaseField field, string comp, object val) {
				ActionInputTypesSampleFormPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
		}

		[CeliumGenerated]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27",TypeName="ActionInputTypes")]
		public partial class ActionInputTypesPath: BasePath, ICeliumPathWrapper {
			/// <summary>
			/// Wrapper for the parent node. Besides the shared members, it offers methods that
			/// start child wrappers from its current path.
			/// </summary>
			public ActionInputTypesPath SetPath(string newPath) {
				this.path=newPath;
				return this;
			}
			public ActionInputTypesPath(){
			}
			public ActionInputTypesPath(string previousPath, string newNode, string predicate):base() {
				if(newNode=="")
					this.path="";
				else
					this.path=previousPath+"/"+newNode;
				if(predicate!=null && predicate!="")
					this.path=this.path+"["+predicate+"]";
			}
			/// <summary>
			/// Each child method below reads this.path directly, so a filtered clone gives children
			/// that carry the parent's predicate.
			/// </summary>
			public ActionInputTypesPath Clone() {
				return new ActionInputTypesPath("","",null).SetPath(this.path);
			}
			public static ActionInputTypesPath FromTransactionContext(IApplicationRepository app) {
				CPathExpression tempTransactionXPath=CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				ZenriNex.Schema tempTransactionSchema=app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				ZenriNex.Schema.ComplexType tempTransactionType=tempTransactionSchema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ActionInputTypesPath>(tempTransactionXPath, tempTransactionSchema, tempTransactionSchema.Root, tempTransactionType);
			}
			public string ParentPath {
				get {
					if(this.path.IndexOf("/", 1)>-1)
						return this.path.Substring(0, this.path.LastIndexOf("/"));
					else return null;
				}
			}
			public ActionInputTypesPath Where(ActionInputTypes.BaseField field, object val) {
				return Where(field, "=", val);
			}
			/// <summary>
			/// Filters the parent step itself. For example, "/Root/ActionInputTypes" becomes
			/// "/Root/ActionInputTypes[f=1]", and a later SubmitCodeModule() call gives
			/// "/Root/ActionInputTypes[f=1]/SubmitCodeModule".
			/// </summary>
			public ActionInputTypesPath Where(ActionInputTypes.BaseField field, string comp, object val) {
				ActionInputTypesPath pb=Clone();
				if(pb.path.EndsWith("]")) pb.path=pb.path.Substring(0, pb.path.Length-1) + ", "; else pb.path+="[";
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val==null?"":val.ToString().Replace("\"", "\\\"");
				pb.path+=field+comp+(val==null?"null":(strDelimit+strVal+strDelimit))+"]";
				return pb;
			}
			/// <summary>
			/// Passes an empty predicate, so the child path is the parent path plus
			/// "/SubmitCodeModule" with no brackets.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath SubmitCodeModule() {
				return new ActionInputTypesSubmitCodeModulePath(this.path, "SubmitCodeModule", "");
			}
			/// <summary>
			/// The predicate text is wrapped in brackets without escaping or quoting.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath SubmitCodeModule(string predicate) {
				return new ActionInputTypesSubmitCodeModulePath(this.path, "SubmitCodeModule", predicate);
			}
			public ActionInputTypesSubmitCodeModulePath SubmitCodeModule(ActionInputTypesSubmitCodeModule.BaseField field, object val) {
				return SubmitCodeModule(field, "=", val);
			}
			/// <summary>
			/// Builds a single-condition predicate in the same form as Where, but puts it directly
			/// into the child constructor. Unlike Where, there is no branch that writes null.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath SubmitCodeModule(ActionInputTypesSubmitCodeModule.BaseField field, string comp, object val) {
				string strDelimit=val is string || val is DateTime || val is CPathExpression || val is ICeliumPathWrapper?"\"":"";
				string strVal=val.ToString().Replace("\"", "\\\"");
				return new ActionInputTypesSubmitCodeModulePath(this.path, "SubmitCodeModule", field+comp+strDelimit+strVal+strDelimit);
			}
			/// <summary>
			/// Combines any number of predicate objects into one bracket, separated by commas. With
			/// an empty array the joined text stays "", so no brackets are added.
			/// </summary>
			public ActionInputTypesSubmitCodeModulePath SubmitCodeModule(params ActionInputTypesSubmitCodeModule.Predicate[] pred) {
				// A single predicate skips the join loop and uses its Text as given.
				if(pred.Length==1)
					return new ActionInputTypesSubmitCodeModulePath(this.path, "SubmitCodeModule", pred[0].Text);
				string predicate="";
				foreach(ActionInputTypesSubmitCodeModule.Predicate p in pred) {
					// A separator is added only once some text has built up. For example, three
					// predicates with texts a, b and c give "a, b, c".
					predicate+=(predicate!="" ? ", ":"")+p.Text;
				}
				return new ActionInputTypesSubmitCodeModulePath(this.path, "SubmitCodeModule", predicate);
			}
			/// <summary>
			/// Starts a NewApp child wrapper with no predicate, giving this path plus "/NewApp".
			/// </summary>
			public ActionInputTypesNewAppPath NewApp() {
				return new ActionInputTypesNewAppPath(this.path, "NewApp", "");
			}
			public ActionInputTypesNewAppPath NewApp(string predicate) {
				return new ActionInputTypesNewAppPath(this.path, "NewApp", predicate);
			}
			/// <summary>
			/// Equality shortcut for filtering the NewApp child. It passes "=" on as the
			/// comparator.
			/// </summary>
			public ActionInputTypesNewAppPath NewApp(ActionInputTypesNewApp.BaseField field, object val) {
				return NewApp(field, "=", val);
			}
		}
	}
}
