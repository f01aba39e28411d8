/*
 * Implements "delete [noevents] at <path>". Compile emits the path, then a marker string
 * ("NOEVENTS" or empty), then a DeleteCommand. At run time DeleteCommand checks the path against
 * the default database's schema and makes sure the path carries keys. It then runs a delete action
 * there and turns a failed result into a thrown error.
 */
namespace ObleRen.BizScript
{
	using System;
	using System.Collections;
	using GenParser;
	using GenParser.ExpressionEngine;
    using ZenriNex;
	using Radeo.Utilities;
	using AppSharp.XAML;

	public class Delete : ICanCompile
	{
        [Order(1)]
		public string Insert = "delete";

		[Order(2)]
		[Optional]
        [OneOf("noevents")]
		public string Changes;

        [Order(3)]
        public string At = "at";

        [Order(4)]
		public Expression Path;

		public void Compile(CodeStream context)
		{
			Path.Compile(context);

			if (Changes == null)
				context.AddPostFix("");
			else context.AddPostFix("NOEVENTS");

			context.AddPostFix(new DeleteCommand());
		}

		public class DeleteCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
                // The marker is on top because it was emitted after the path.
                string predc = (string)stack.Pop();

				CPathExpression path = stack.Pop() as CPathExpression;
                if (path == null)
                {
                    throw new ApplicationException("Can only delete a PATH");
                }
                // Deep updates, merging, validation and ID recreation are all switched off for
                // deletes. Events fire unless the marker is NOEVENTS.
                UpdateDetails uc = new UpdateDetails();
                if (predc == "NOEVENTS")
                {
                    uc.FireEvents = false;
                }
                uc.IsDeep = false;
                uc.Merge = false;
                uc.PerformValidation = false;
                uc.RecreateIDs = false;

                VarRef vpath = path.Dot as VarRef;

                QueryExpressions context2 = context.Application as QueryExpressions;
                IQuerySourceSession s = context2.Host.Resolve(((Workspace)context2.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;

                string dbName = ((Workspace)context2.Host).ProjConfig.DefaultDatabase;
                IQuerySourceSession session = context2.Host.Resolve(dbName) as IQuerySourceSession;
                Schema sch = null;
                string sch2;
                session.GetQueryResultSchema(out sch, out sch2);

                // Resolving the path's complex type against the schema both validates the path and
                // supplies the type name passed to ExecuteDelete.
                Schema.ComplexType type = path.GetCType(sch);
                if (type == null)
                {
                    throw new ApplicationException("Unable to delete. The path '" + path.ToString() + "' refers to a field that does not exist");
                }

                // The path is cloned first, so EnsurePathHasKeys works on a copy rather than on
                // the instance popped off the stack. The third argument is true only when the last
                // step has no ID predicate of its own. The delete runs only when the call returns
                // true.
                path = path.Clone();
                if (path.EnsurePathHasKeys((context.Application as QueryExpressions).Host, session, path.GetLastPathItem().GetIDPredicate() == null, false))
                {
                    ActionReturn pah = s.StartSession().DeleteAction.ExecuteDelete(type.Name, path.ToString(),
                    (string[])context2.Warnings.IgnoredWarnings.ToArray(typeof(string)), false, uc);

                    // The failed ActionReturn is itself thrown as the exception. A null result is
                    // not treated as a failure.
                    if (pah != null && !pah.Successful)
                    {
                        throw pah;
                    }
                }
			}

			public override int ParamCount
			{
				get
				{
					return 1;
				}
			}
		}
    }
}
