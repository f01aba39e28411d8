using System;
using System.Web;
using System.Collections;
using System.Windows.Forms;
using ZenriNex;
using GenParser;
using GenParser.ExpressionEngine;
using Radeo.Utilities;

namespace ObleRen.BizScript
{
	/// <summary>
	/// Parses "new record|list for &lt;path|task ... at ...|type&gt;". The record/list word is
	/// pushed first, so it is popped last.
	/// </summary>
	public class New : ICanCompile
	{
		[Order (1)]
		public string NewSt = "new";
		
		[Order (2)]
		[OneOf("record", "list")]
		public string Record;
		
		[Order (3)]
		public string For = "for";

		[Order (4)]
		[OneOf (typeof (Expression), typeof (TaskRef), typeof (TypeRef))]
		public ICanCompile Path;

		public void Compile (CodeStream context)
		{
			context.AddPostFix (this.Record);
			Path.Compile (context);
			context.AddPostFix (new NewCommand ());		
		}
		
		public class TaskRef : ICanCompile
		{
			[Order (1)]
			public string Task = "task";
			
			[Order (2)]
			[Literal (false)]
			public string TaskName;
			
			[Order(3)]
			public string At = "at";
			
			[Order(4)]
			public RealExprPathPath Path;
		
			/// <summary>
			/// Pushes path, task name, then the "task" marker; NewCommand pops them in reverse.
			/// </summary>
			public void Compile (CodeStream context) 
			{
				Path.Compile (context);
				context.AddPostFix (TaskName);
				context.AddPostFix (Task);
			}	
		}
		
		public class TypeRef : ICanCompile
		{
			[Order (1)]
			[Literal (true)]
			public string TypeName;
		
			public void Compile (CodeStream context) 
			{
				context.AddPostFix (TypeName);
			}
		}
		
		public class NewCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
				object queryType;
				Schema.ComplexType currentElement = null;

				// First parameter must always either be string or a CPathExpression representing the type we need to create
				// Also accepts task

				queryType = stack.Pop();
				
				QueryExpressions queryExprs = context.Application as QueryExpressions;
				string dbName = ((Workspace)queryExprs.Host).ProjConfig.DefaultDatabase;
				IQuerySourceSession currSes = queryExprs.Host.Resolve(dbName) as IQuerySourceSession;
				
				Schema s = null;
				string xpath = null;
				currSes.GetQueryResultSchema (out s, out xpath);

				
												
				// A "task" marker is recognised by its text, so a type name that is literally task
				// would be handled as a task here.
				if (queryType.ToString () == "task")
				{
					QueryExpressions qr = context.Application as QueryExpressions;
					
					// These come out as strings because we can't be sure that they are fields.
					string taskName = stack.Pop () as string;
					taskName = taskName.RemoveDoubleQuotes ();
					
					CPathExpression path = stack.Pop () as CPathExpression;
					string fld = null, filter = null;
					
					bool autoLoad = false;
					
					((Workspace)qr.Host).GetTypeServiceActionConfig(taskName, (path != null)? path.ToString () : null, ref fld, ref currentElement, ref filter, (path == null), ref autoLoad, false);
				}
				else if (queryType is string)
				{
					// A record is being created (basically an element within a schema)
					// So find the element, in the current schema, and use that type
					string typeName = queryType.ToString().RemoveDoubleQuotes().Replace("/", "");

					currentElement = s.FindElement (typeName);
				}
				else
				{
					// A CPathExpression has been passed in so get the type of the last item in the path.				            
					CPathExpression expreval = queryType as CPathExpression;
					if (expreval == null)
						throw new ApplicationException ("NEW statement must be provided with a path");
					
					currentElement = expreval.GetCType (s);
				}
				
				if (currentElement == null)
					throw new ApplicationException ("Unable to resolve the type of the specified path");
				
				// Anything other than "record" produces an empty typed list.
				string recType = stack.Pop ().ToString ();
				
				if (recType == "record")
				{
					XmlInfoSet putype = new XmlInfoSet (currentElement.OwnerSchema, currentElement.Name);
					// A new record starts with its schema defaults filled in.
					XmlInfoSet.SetDefaults (putype);
					stack.Push (putype);
				}
				else
				{
					XmlSequence xs = new XmlSequence ();
					xs.Schema = currentElement.OwnerSchema;
					xs.SchemaElementName = currentElement.Name;
					stack.Push (xs);
				}
			}

			public override int ParamCount
			{
				get
				{
					return 2;
				}
			}
		}
	}
}
