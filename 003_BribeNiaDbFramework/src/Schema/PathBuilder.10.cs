#pragma warning disable 1591

namespace BribeNia.DbFramework.Schema {
	using System.Xml.Serialization;
    using ZenriNex;
	
    
	/// <summary>
	/// <remarks>
	/// This file contains properties that will speed up path creation.  These properties are based upon the schema document 
	///	   at the time of generation stored in AlnovikLib/XML/db_schema.xml.  If you change the schema document to include changes for your
    ///	   system, you will want to regenerate this file using the menu option under Celium.  This process will overwrite this
	///    file.  DO NOT modify this file as your changes will be lost on the next regeneration.
	/// </remarks>
	/// </summary>
	public partial class PathBuilder {
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationRoleStages
		/// </remarks>
		/// </summary>
		public partial class ApplicationRoleStagesPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationRoleStages</returns>
			public static ApplicationRoleStagesPath FromTransactionContext(IApplicationRepository app)
			{
				// Every step reads the ambient transaction context, so this only yields a
				// meaningful path while a transaction is in progress. The XPath is compiled first,
				// then the schema is looked up by its URI, and only then is the complex type
				// resolved inside that schema, because the type lookup needs the schema.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				// ExtractPath receives the schema root and the resolved type so it can walk the
				// compiled expression down to this node type and build a path object of exactly
				// this class.
				return ExtractPath<ApplicationRoleStagesPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The search for "/" starts at index 1 so that a leading slash is never taken
					// as a parent separator. For example "/Role" gives null, while "/Role/Stages"
					// gives "/Role".
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationRoleStagesPath Where (ApplicationRoleStages.BaseField field, object val){
				// This is shorthand for an equality test and produces the same text as passing "="
				// explicitly.
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationRoleStagesPath Where (ApplicationRoleStages.BaseField field, string comp, object val){
				// The condition is added to a copy, so the path this is called on stays unchanged
				// and can be reused to build other queries.
				ApplicationRoleStagesPath clone = (ApplicationRoleStagesPath)Clone();
				// If the last step already has a bracketed condition, its closing "]" is removed
				// and ", " is added, so both conditions share one bracket. For example
				// "/Stages[A=1]" becomes "/Stages[A=1, B=2]" rather than "/Stages[A=1][B=2]".
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Strings, dates, compiled expressions and other path wrappers are wrapped in
				// double quotes. Every other value, such as a number or a bool, is written bare.
				// For example 5 becomes 5, and "x" becomes "x" inside quotes.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				// Double quotes inside the value are preceded by a backslash so they do not end
				// the quoted literal. For example a"b is written as a\"b.
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value is written as the bare word null, with no quotes, whatever its
				// intended type. The field is cast to string to get its name, and the operator is
				// inserted exactly as given, with no spaces around it.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationRole
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationRole")]
		public class ApplicationRolePath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the whole path text and returns the same instance, so it can be
			/// chained right after construction.
			/// </summary>
			public ApplicationRolePath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationRolePath (){}
			/// <summary>
			/// The constructor appends one step to the parent path. For example previousPath
			/// "/Role" and newNode "Permission" give "/Role/Permission".
			/// </summary>
			public ApplicationRolePath (string previousPath, string newNode, string predicate){
				// An empty node name produces an empty path and ignores previousPath completely.
				// This is how Clone gets a blank instance before copying the text in.
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// A null or empty predicate adds no brackets. Otherwise the predicate text is
				// wrapped as given, so "Id=3" gives "/Role/Permission[Id=3]".
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy is built through the empty-node constructor and then given this path text,
			/// so it shares no state with the original.
			/// </summary>
			public ApplicationRolePath Clone (){
				return new ApplicationRolePath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationRole</returns>
			public static ApplicationRolePath FromTransactionContext(IApplicationRepository app)
			{
				// The steps run in a fixed order: compile the invocation XPath, find the schema by
				// URI, then find the type inside that schema. The type lookup depends on the
				// schema found in the step before it.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationRolePath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The first character is skipped in the search, so a single-step path such as
					// "/Role" has no parent and returns null.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationRolePath Where (ApplicationRole.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationRolePath Where (ApplicationRole.BaseField field, string comp, object val){
				// The condition is added to a copy, so the receiver keeps its path and can still
				// be used as a base for other branches.
				ApplicationRolePath clone = (ApplicationRolePath)Clone();
				// If the last step already has a condition, the new one goes inside the same
				// bracket, separated by ", ", instead of opening a second bracket.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Only strings, dates, expressions and path wrappers are quoted. Numeric and
				// boolean values appear bare in the predicate.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				// Embedded double quotes are escaped with a backslash. A null value skips ToString
				// altogether.
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// For example, Where(field, "!=", null) on "/Role" gives "/Role[field!=null]",
				// with the field written as its string cast.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}/// <summary>
			///	Gets a PermissionPath to the Permission
			/// </summary>
			/// <returns></returns>
			public PermissionPath Permission ()
			{
				// An empty predicate means the new step has no brackets, giving this path plus
				// "/Permission".
				return new PermissionPath (this.path, "Permission", "");
			}

			/// <summary>
			///	Gets a PermissionPath to the Permission
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public PermissionPath Permission (string predicate)
			{
				// The predicate text is inserted between brackets without any change, so it must
				// already be valid condition syntax.
				return new PermissionPath (this.path, "Permission", predicate);
			}
			/// <summary>
			///	Gets a PermissionPath to the Permission
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public PermissionPath Permission (Permission.BaseField field, object val)
			{
				// This delegates to the overload that takes an operator, using "=".
				return this.Permission(field, "=", val);
			}

			/// <summary>
			///	Gets a PermissionPath to the Permission
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public PermissionPath Permission (Permission.BaseField field, string comp, object val)
			{
				// Unlike Where, this overload has no null branch: val must not be null, because
				// ToString is called on it directly. Quoting follows the same type rule as Where.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// This builds a single condition for the new Permission step. For example field
				// Id, "=", 4 gives "/.../Permission[Id=4]".
				return new PermissionPath (this.path, "Permission", (string)field +comp+ quote + escVal + quote);
			}


			/// <summary>
			///	Gets a PermissionPath to the Permission
			/// </summary>
			/// <param name="pred">one or more preticates that specify which Permission</param>
			/// <returns></returns>
			public PermissionPath Permission (params Permission.Predicate[] pred)
			{
				// With exactly one predicate, its text is used directly. With several, the texts
				// are joined with ", " into one bracket. With none, the predicate is empty, so no
				// brackets are added.
				if(pred.Length == 1)
					return new PermissionPath (this.path, "Permission", pred[0].Text);
				else{
					string preds = "";
					foreach(Permission.Predicate p in pred)
						preds += (preds != ""?", ":"") + p.Text;
					return new PermissionPath (this.path, "Permission", preds);
				}
			}
			/// <summary>
			///	Gets a ApplicationRoleApplyPermissionsFromPath to the ApplyPermissionsFrom
			/// </summary>
			/// <returns></returns>
			public ApplicationRoleApplyPermissionsFromPath ApplyPermissionsFrom ()
			{
				// This adds the ApplyPermissionsFrom step to this role path with no condition.
				return new ApplicationRoleApplyPermissionsFromPath (this.path, "ApplyPermissionsFrom", "");
			}

			/// <summary>
			///	Gets a ApplicationRoleApplyPermissionsFromPath to the ApplyPermissionsFrom
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public ApplicationRoleApplyPermissionsFromPath ApplyPermissionsFrom (string predicate)
			{
				// The given predicate text is bracketed verbatim after the ApplyPermissionsFrom
				// step. A null or empty predicate adds no brackets.
				return new ApplicationRoleApplyPermissionsFromPath (this.path, "ApplyPermissionsFrom", predicate);
			}
			/// <summary>
			///	Gets a ApplicationRoleApplyPermissionsFromPath to the ApplyPermissionsFrom
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public ApplicationRoleApplyPermissionsFromPath ApplyPermissionsFrom (ApplicationRoleApplyPermissionsFrom.BaseField field, object val)
			{
				// This is the equality shorthand for the operator overload below.
				return ApplyPermissionsFrom(field, "=", val);
			}

			/// <summary>
			///	Gets a ApplicationRoleApplyPermissionsFromPath to the ApplyPermissionsFrom
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public ApplicationRoleApplyPermissionsFromPath ApplyPermissionsFrom (ApplicationRoleApplyPermissionsFrom.BaseField field, string comp, object val)
			{
				// val must be non-null here, since ToString is called without a null check.
				// Strings, dates, expressions and wrappers are quoted, and inner double quotes are
				// escaped.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// The result is the parent path plus "/ApplyPermissionsFrom[" followed by the
				// field, the operator, the value and "]".
				return new ApplicationRoleApplyPermissionsFromPath (this.path, "ApplyPermissionsFrom", (string)field +comp+ quote + escVal + quote);
			}


			/// <summary>
			///	Gets a ApplicationRoleApplyPermissionsFromPath to the ApplyPermissionsFrom
			/// </summary>
			/// <param name="pred">one or more preticates that specify which ApplyPermissionsFrom</param>
			/// <returns></returns>
			public ApplicationRoleApplyPermissionsFromPath ApplyPermissionsFrom (params ApplicationRoleApplyPermissionsFrom.Predicate[] pred)
			{
				// One predicate is used as is. Several are joined with ", " inside a single
				// bracket. An empty array leaves the step unbracketed.
				if(pred.Length == 1)
					return new ApplicationRoleApplyPermissionsFromPath (this.path, "ApplyPermissionsFrom", pred[0].Text);
				else{
					string preds = "";
					foreach(ApplicationRoleApplyPermissionsFrom.Predicate p in pred)
						preds += (preds != ""?", ":"") + p.Text;
					return new ApplicationRoleApplyPermissionsFromPath (this.path, "ApplyPermissionsFrom", preds);
				}
			}
			/// <summary>
			///	Gets a ApplicationRoleDisableIfPresentPath to the DisableIfPresent
			/// </summary>
			/// <returns></returns>
			public ApplicationRoleDisableIfPresentPath DisableIfPresent ()
			{
				// This adds the DisableIfPresent step with no condition.
				return new ApplicationRoleDisableIfPresentPath (this.path, "DisableIfPresent", "");
			}

			/// <summary>
			///	Gets a ApplicationRoleDisableIfPresentPath to the DisableIfPresent
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public ApplicationRoleDisableIfPresentPath DisableIfPresent (string predicate)
			{
				// The predicate is bracketed verbatim. A null or empty predicate adds no brackets.
				return new ApplicationRoleDisableIfPresentPath (this.path, "DisableIfPresent", predicate);
			}
			/// <summary>
			///	Gets a ApplicationRoleDisableIfPresentPath to the DisableIfPresent
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public ApplicationRoleDisableIfPresentPath DisableIfPresent (ApplicationRoleDisableIfPresent.BaseField field, object val)
			{
				// This is the equality shorthand for the operator overload below.
				return DisableIfPresent(field, "=", val);
			}

			/// <summary>
			///	Gets a ApplicationRoleDisableIfPresentPath to the DisableIfPresent
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public ApplicationRoleDisableIfPresentPath DisableIfPresent (ApplicationRoleDisableIfPresent.BaseField field, string comp, object val)
			{
				// val must be non-null, since ToString is called on it. The quoting rule matches
				// Where: only strings, dates, expressions and wrappers are quoted.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// For example field Name, "=", "x" gives "/.../DisableIfPresent[Name=\"x\"]".
				return new ApplicationRoleDisableIfPresentPath (this.path, "DisableIfPresent", (string)field +comp+ quote + escVal + quote);
			}


			/// <summary>
			///	Gets a ApplicationRoleDisableIfPresentPath to the DisableIfPresent
			/// </summary>
			/// <param name="pred">one or more preticates that specify which DisableIfPresent</param>
			/// <returns></returns>
			public ApplicationRoleDisableIfPresentPath DisableIfPresent (params ApplicationRoleDisableIfPresent.Predicate[] pred)
			{
				// One predicate is used directly. Several share one bracket, joined by ", ". None
				// gives an unbracketed step.
				if(pred.Length == 1)
					return new ApplicationRoleDisableIfPresentPath (this.path, "DisableIfPresent", pred[0].Text);
				else{
					string preds = "";
					foreach(ApplicationRoleDisableIfPresent.Predicate p in pred)
						preds += (preds != ""?", ":"") + p.Text;
					return new ApplicationRoleDisableIfPresentPath (this.path, "DisableIfPresent", preds);
				}
			}
			/// <summary>
			///	Gets a ApplicationRoleStagesPath to the Stages
			/// </summary>
			/// <returns></returns>
			public ApplicationRoleStagesPath Stages ()
			{
				// This returns a Stages path one level below this role, with no condition.
				return new ApplicationRoleStagesPath (this.path, "Stages", "");
			}

			/// <summary>
			///	Gets a ApplicationRoleStagesPath to the Stages
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public ApplicationRoleStagesPath Stages (string predicate)
			{
				// The predicate text is bracketed verbatim after the Stages step.
				return new ApplicationRoleStagesPath (this.path, "Stages", predicate);
			}
			/// <summary>
			///	Gets a ApplicationRoleStagesPath to the Stages
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public ApplicationRoleStagesPath Stages (ApplicationRoleStages.BaseField field, object val)
			{
				// This is the equality shorthand for the operator overload below.
				return Stages(field, "=", val);
			}

			/// <summary>
			///	Gets a ApplicationRoleStagesPath to the Stages
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public ApplicationRoleStagesPath Stages (ApplicationRoleStages.BaseField field, string comp, object val)
			{
				// val must be non-null here, because ToString is called without a null check.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// A single condition is built for the new Stages step.
				return new ApplicationRoleStagesPath (this.path, "Stages", (string)field +comp+ quote + escVal + quote);
			}


			/// <summary>
			///	Gets a ApplicationRoleStagesPath to the Stages
			/// </summary>
			/// <param name="pred">one or more preticates that specify which Stages</param>
			/// <returns></returns>
			public ApplicationRoleStagesPath Stages (params ApplicationRoleStages.Predicate[] pred)
			{
				// One predicate is used as is. Several are joined with ", " into one bracket. An
				// empty array adds no brackets.
				if(pred.Length == 1)
					return new ApplicationRoleStagesPath (this.path, "Stages", pred[0].Text);
				else{
					string preds = "";
					foreach(ApplicationRoleStages.Predicate p in pred)
						preds += (preds != ""?", ":"") + p.Text;
					return new ApplicationRoleStagesPath (this.path, "Stages", preds);
				}
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationLanguages
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationLanguages")]
		public class ApplicationLanguagesPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance, so it can be chained.
			/// </summary>
			public ApplicationLanguagesPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationLanguagesPath (){}
			/// <summary>
			/// An empty node name yields an empty path and discards previousPath. Otherwise the
			/// result is previousPath plus "/" plus newNode.
			/// </summary>
			public ApplicationLanguagesPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is added in brackets only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy is built as a blank instance and then given this path text, so changes to
			/// it never reach the original.
			/// </summary>
			public ApplicationLanguagesPath Clone (){
				return new ApplicationLanguagesPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationLanguages</returns>
			public static ApplicationLanguagesPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, the schema is found by URI, and the type is resolved
				// within it. This must happen inside an active transaction context.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationLanguagesPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The search starts at index 1, so a leading slash does not count. A one-step
					// path therefore has no parent and returns null.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationLanguagesPath Where (ApplicationLanguages.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationLanguagesPath Where (ApplicationLanguages.BaseField field, string comp, object val){
				// The condition is applied to a copy, so the receiver is left unchanged.
				ApplicationLanguagesPath clone = (ApplicationLanguagesPath)Clone();
				// A trailing "]" is replaced by ", " so the new condition joins the existing
				// bracket.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Strings, dates, expressions and wrappers are quoted. Other values are written
				// bare.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value becomes the bare word null. Other values are escaped and quoted as
				// decided above.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationServerSelectedModules
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerSelectedModules")]
		public class ApplicationServerSelectedModulesPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance for chaining.
			/// </summary>
			public ApplicationServerSelectedModulesPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationServerSelectedModulesPath (){}
			/// <summary>
			/// An empty node name gives an empty path regardless of previousPath.
			/// </summary>
			public ApplicationServerSelectedModulesPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is bracketed only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// This copies only the path text into a fresh instance.
			/// </summary>
			public ApplicationServerSelectedModulesPath Clone (){
				return new ApplicationServerSelectedModulesPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationServerSelectedModules</returns>
			public static ApplicationServerSelectedModulesPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, then the schema is found, then the type is resolved. Each
				// step uses the current transaction context.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationServerSelectedModulesPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The leading slash is skipped, so "/X" yields null and "/X/Y" yields "/X".
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationServerSelectedModulesPath Where (ApplicationServerSelectedModules.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationServerSelectedModulesPath Where (ApplicationServerSelectedModules.BaseField field, string comp, object val){
				// The condition is applied to a copy, so the receiver is left unchanged.
				ApplicationServerSelectedModulesPath clone = (ApplicationServerSelectedModulesPath)Clone();
				// An existing trailing condition is reopened and extended with ", " rather than a
				// second bracket being added.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Only strings, dates, expressions and wrappers are quoted.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value is written as the bare word null.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationServerMongoDBOptionsHostList
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerMongoDBOptionsHostList")]
		public class ApplicationServerMongoDBOptionsHostListPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance for chaining.
			/// </summary>
			public ApplicationServerMongoDBOptionsHostListPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationServerMongoDBOptionsHostListPath (){}
			/// <summary>
			/// An empty node name yields an empty path and ignores previousPath.
			/// </summary>
			public ApplicationServerMongoDBOptionsHostListPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is added only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy shares only the path text with the original.
			/// </summary>
			public ApplicationServerMongoDBOptionsHostListPath Clone (){
				return new ApplicationServerMongoDBOptionsHostListPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationServerMongoDBOptionsHostList</returns>
			public static ApplicationServerMongoDBOptionsHostListPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, then the schema is looked up, then the type is resolved
				// within it.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationServerMongoDBOptionsHostListPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// A single-step path has no parent, because index 0 is skipped in the search.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationServerMongoDBOptionsHostListPath Where (ApplicationServerMongoDBOptionsHostList.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationServerMongoDBOptionsHostListPath Where (ApplicationServerMongoDBOptionsHostList.BaseField field, string comp, object val){
				// Working on a copy keeps the receiver reusable.
				ApplicationServerMongoDBOptionsHostListPath clone = (ApplicationServerMongoDBOptionsHostListPath)Clone();
				// A trailing "]" is merged so that all conditions on the last step share one
				// bracket.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Numbers and bools are written bare. Strings, dates, expressions and wrappers are
				// quoted.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value becomes the bare word null. Otherwise the value is escaped and
				// quoted as needed.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationServerMongoDBOptions
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerMongoDBOptions")]
		public class ApplicationServerMongoDBOptionsPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance for chaining.
			/// </summary>
			public ApplicationServerMongoDBOptionsPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationServerMongoDBOptionsPath (){}
			/// <summary>
			/// An empty node name gives an empty path and discards previousPath.
			/// </summary>
			public ApplicationServerMongoDBOptionsPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is bracketed only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy is built blank and then given this path text.
			/// </summary>
			public ApplicationServerMongoDBOptionsPath Clone (){
				return new ApplicationServerMongoDBOptionsPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationServerMongoDBOptions</returns>
			public static ApplicationServerMongoDBOptionsPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, then the schema is looked up, then the type is resolved,
				// all from the transaction context.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationServerMongoDBOptionsPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The leading slash is ignored when looking for a parent separator.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationServerMongoDBOptionsPath Where (ApplicationServerMongoDBOptions.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationServerMongoDBOptionsPath Where (ApplicationServerMongoDBOptions.BaseField field, string comp, object val){
				// The condition is applied to a copy, so the receiver is left unchanged.
				ApplicationServerMongoDBOptionsPath clone = (ApplicationServerMongoDBOptionsPath)Clone();
				// A trailing "]" is merged so an existing condition is extended rather than
				// followed by a second bracket.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// The quoting rule is the same as the other Where methods.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value becomes the bare word null.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}/// <summary>
			///	Gets a ApplicationServerMongoDBOptionsHostListPath to the HostList
			/// </summary>
			/// <returns></returns>
			public ApplicationServerMongoDBOptionsHostListPath HostList ()
			{
				// This adds the HostList step with no condition.
				return new ApplicationServerMongoDBOptionsHostListPath (this.path, "HostList", "");
			}

			/// <summary>
			///	Gets a ApplicationServerMongoDBOptionsHostListPath to the HostList
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public ApplicationServerMongoDBOptionsHostListPath HostList (string predicate)
			{
				// The predicate text is bracketed verbatim.
				return new ApplicationServerMongoDBOptionsHostListPath (this.path, "HostList", predicate);
			}
			/// <summary>
			///	Gets a ApplicationServerMongoDBOptionsHostListPath to the HostList
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public ApplicationServerMongoDBOptionsHostListPath HostList (ApplicationServerMongoDBOptionsHostList.BaseField field, object val)
			{
				// This is the equality shorthand for the operator overload below.
				return HostList(field, "=", val);
			}

			/// <summary>
			///	Gets a ApplicationServerMongoDBOptionsHostListPath to the HostList
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public ApplicationServerMongoDBOptionsHostListPath HostList (ApplicationServerMongoDBOptionsHostList.BaseField field, string comp, object val)
			{
				// val must be non-null, since ToString is called without a check.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// A single condition is built for the new HostList step.
				return new ApplicationServerMongoDBOptionsHostListPath (this.path, "HostList", (string)field +comp+ quote + escVal + quote);
			}


			/// <summary>
			///	Gets a ApplicationServerMongoDBOptionsHostListPath to the HostList
			/// </summary>
			/// <param name="pred">one or more preticates that specify which HostList</param>
			/// <returns></returns>
			public ApplicationServerMongoDBOptionsHostListPath HostList (params ApplicationServerMongoDBOptionsHostList.Predicate[] pred)
			{
				// One predicate is used as is. Several are joined with ", ". None gives no
				// brackets.
				if(pred.Length == 1)
					return new ApplicationServerMongoDBOptionsHostListPath (this.path, "HostList", pred[0].Text);
				else{
					string preds = "";
					foreach(ApplicationServerMongoDBOptionsHostList.Predicate p in pred)
						preds += (preds != ""?", ":"") + p.Text;
					return new ApplicationServerMongoDBOptionsHostListPath (this.path, "HostList", preds);
				}
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationServerAdvanced
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServerAdvanced")]
		public class ApplicationServerAdvancedPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance for chaining.
			/// </summary>
			public ApplicationServerAdvancedPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationServerAdvancedPath (){}
			/// <summary>
			/// An empty node name yields an empty path.
			/// </summary>
			public ApplicationServerAdvancedPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is bracketed only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy shares only the path text with the original.
			/// </summary>
			public ApplicationServerAdvancedPath Clone (){
				return new ApplicationServerAdvancedPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationServerAdvanced</returns>
			public static ApplicationServerAdvancedPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, then the schema is looked up, then the type is resolved,
				// all from the transaction context.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationServerAdvancedPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The first character is skipped, so a one-step path returns null.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationServerAdvancedPath Where (ApplicationServerAdvanced.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationServerAdvancedPath Where (ApplicationServerAdvanced.BaseField field, string comp, object val){
				// The condition is applied to a copy, so the receiver is left unchanged.
				ApplicationServerAdvancedPath clone = (ApplicationServerAdvancedPath)Clone();
				// An existing bracket on the last step is extended with ", ".
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Only strings, dates, expressions and wrappers are quoted.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value is written as the bare word null.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}
		}
		/// <summary>
		/// <remarks>
		///		This class contains methods and properties for a path to the ApplicationServer
		/// </remarks>
		/// </summary>
		[CeliumGenerated()]
		[XmlType(Namespace="0e5f68ed-5918-45af-b887-cbbc5b9aad27", TypeName="ApplicationServer")]
		public partial class ApplicationServerPath : BasePath, ICeliumPathWrapper {
			/// <summary>
			/// This replaces the path text and returns this same instance for chaining.
			/// </summary>
			public ApplicationServerPath SetPath(string newPath){
				path = newPath;
				return this;
			}
			public ApplicationServerPath (){}
			/// <summary>
			/// An empty node name gives an empty path and discards previousPath.
			/// </summary>
			public ApplicationServerPath (string previousPath, string newNode, string predicate){
				if(newNode == "")
					path = "";
				else
					path = previousPath + "/" + newNode;
				// The predicate is added only when it is non-null and non-empty.
				if(predicate != null && predicate != "")
					path += "["+predicate+"]";
			}

			/// <summary>
			/// The copy is independent of this instance apart from the copied path text.
			/// </summary>
			public ApplicationServerPath Clone (){
				return new ApplicationServerPath("","",null).SetPath(path);
			}

			/// <summary>
			/// Finds the element specified by the current path and created a path object to it
			/// </summary>
			/// <param name="app">the application specifying the IDataRepository</param>
			/// <returns>A specific path object that leads directly to ApplicationServer</returns>
			public static ApplicationServerPath FromTransactionContext(IApplicationRepository app)
			{
				// The XPath is compiled, then the schema is looked up, then the type is resolved
				// within it.
				CPathExpression path = CPathExpression.Compile(Radeo.Utilities.Utility.TransactionContext.InvocationXPath);
				Schema schema = app.Host.FindSchema(Radeo.Utilities.Utility.TransactionContext.SchemaURI);
				Schema.ComplexType type = schema.FindElement(Radeo.Utilities.Utility.TransactionContext.ComplexTypeName);
				return ExtractPath<ApplicationServerPath>(path, schema, schema.Root, type);
			}
			
			/// <summary>
			///	Gets the path to the parent node.
			/// </summary>
			public string ParentPath{
				get{
					// The leading slash is skipped, so "/Server" has no parent.
					if(path.IndexOf("/",1)>-1)
						return path.Substring(0,path.LastIndexOf("/"));
					else
						return null;
				}
			}


			/// <summary>
			/// Adds a '=' condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public new ApplicationServerPath Where (ApplicationServer.BaseField field, object val){
				return Where(field, "=", val);
			}

			/// <summary>
			/// Adds a condition to the last step in the path
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public new ApplicationServerPath Where (ApplicationServer.BaseField field, string comp, object val){
				// The condition is applied to a copy, so the receiver is left unchanged.
				ApplicationServerPath clone = (ApplicationServerPath)Clone();
				// A trailing condition is reopened so the new one shares its bracket.
				if(clone.path.EndsWith("]"))
					clone.path = clone.path.Substring(0,clone.path.Length-1) + ", ";
				else 
					clone.path += "[";
				// Numeric and boolean values stay unquoted.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = (val == null)?"":val.ToString().Replace("\"","\\\"");
				// A null value becomes the bare word null.
				clone.path += (string)field +comp+ ((val == null)?"null":quote+escVal+quote) +"]";
				return clone;
			}/// <summary>
			///	Gets a ApplicationServerSelectedModulesPath to the SelectedModules
			/// </summary>
			/// <returns></returns>
			public ApplicationServerSelectedModulesPath SelectedModules ()
			{
				// This adds the SelectedModules step with no condition.
				return new ApplicationServerSelectedModulesPath (this.path, "SelectedModules", "");
			}

			/// <summary>
			///	Gets a ApplicationServerSelectedModulesPath to the SelectedModules
			/// </summary>
			/// <param name="predicate">the predicate specified</param>
			/// <returns></returns>
			public ApplicationServerSelectedModulesPath SelectedModules (string predicate)
			{
				// The predicate text is bracketed verbatim.
				return new ApplicationServerSelectedModulesPath (this.path, "SelectedModules", predicate);
			}
			/// <summary>
			///	Gets a ApplicationServerSelectedModulesPath to the SelectedModules
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <returns></returns>
			public ApplicationServerSelectedModulesPath SelectedModules (ApplicationServerSelectedModules.BaseField field, object val)
			{
				// This is the equality shorthand for the operator overload below.
				return SelectedModules(field, "=", val);
			}

			/// <summary>
			///	Gets a ApplicationServerSelectedModulesPath to the SelectedModules
			/// </summary>
			/// <param name="field">the field to check</param>
			/// <param name="val">the value to compare</param>
			/// <param name="comp">the operator to use for comparison, such as "!=", ">=", etc.</param>
			/// <returns></returns>
			public ApplicationServerSelectedModulesPath SelectedModules (ApplicationServerSelectedModules.BaseField field, string comp, object val)
			{
				// val must be non-null here, because ToString is called directly.
				string quote = (val is string || val is System.DateTime || val is CPathExpression || val is ICeliumPathWrapper)?"\"":"";
				string escVal = val.ToString().Replace("\"","\\\"");
				// For example field Name, "=", "core" gives "/.../SelectedModules[Name=\"core\"]".
				return new ApplicationServerSelectedModulesPath (this.path, "SelectedModules", (string)field +comp+ quote + escVal + quote);
			}

		}
	}
}
#pragma warning restore 1591
