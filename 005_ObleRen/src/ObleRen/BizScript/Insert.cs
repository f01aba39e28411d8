/*
 * Implements "insert [noevents|new|retain|retainID] <record> at <path>" and "insert ... into
 * #list". Compile emits the mode string, then the target (the compiled path or the list variable's
 * name), then the record expression, and finally an InsertCommand that pops them in reverse.
 * InsertCommand either appends the record to a program variable or writes it to the default
 * database under the path.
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

	public class Insert : ICanCompile
    {
        #region Insert "IntoAt" Types
        /// <summary>
        /// Target form "at &lt;path&gt;": the path is compiled, so its value is worked out at run
        /// time.
        /// </summary>
        public class InsertAt
        {
            [Order(4)]
            public string At = "at";

            [Order(5)]
            public Expression Path;
        }

        /// <summary>
        /// Target form "into #name": only the variable name is pushed, as a plain string, and it is
        /// looked up when the command runs.
        /// </summary>
        public class InsertInto
        {
            [Order(1)]
            public string At = "into";

            [Order(2)]
            [NoTypeSubst]
            public string Pound = "#";

            [Order(3)]
            [Literal(true)]
            [NoTypeSubst]
            public string VarName;
        }
        #endregion

        [Order(1)]
        public string InsertS = "insert";

        [Order(2)]
		[Optional]
		[OneOf("noevents", "new", "retain", "retainID")]
		public string New;

        [Order(3)]
        public Expression Expression;


        [Order(4)]
        [OneOf(typeof(InsertAt), typeof(InsertInto))]
		public object Kind;

		public void Compile(CodeStream context)
		{
			// Any mode other than noevents, new and retainID, including no mode at all, is emitted
			// as "retain".
			if (New == "noevents")
				context.AddPostFix("noevents");
			else if (New == "new")
				context.AddPostFix("new");
			else if (New == "retainID")
				context.AddPostFix("retainID");
			else
				context.AddPostFix("retain");

			if (Kind is InsertAt)
			{
                InsertAt ia = (InsertAt)Kind;
                ia.Path.Compile(context);
			}
			else
			{
				context.AddPostFix(((InsertInto)Kind).VarName);
			}

			Expression.Compile(context);

			context.AddPostFix(new InsertCommand());
		}

		public class InsertCommand : QueryCodeInstructionBase
		{
			/// <summary>
			/// Pops the record, the target (a path, or the name of a list variable for "into") and
			/// the mode; the record goes in with the records below it, and afterwards carries the
			/// path it was stored at.
			/// </summary>
			public override void Execute(Stack stack, OperatingContext context)
			{
				QueryExpressions program = (QueryExpressions)context.Application;
				object val = StackOps.Value(stack.Pop(), program);
				object target = stack.Pop();
				string mode = stack.Pop().ToString();

				// A one-item list is unwrapped to its record, so an expression yielding a single
				// record can be inserted. Longer lists fail the record check below.
				if (val is IDataSourceSequence && ((IDataSourceSequence)val).Count == 1)
					val = ((IDataSourceSequence)val).ItemAt(1);
				IDataSourceNode node = val as IDataSourceNode;
				if (node == null)
					throw new ApplicationException("Only a RECORD can be inserted");
				// Mode "new" gives the record and everything beneath it fresh IDs before it is
				// stored.
				if (mode == "new")
					SetNewIDs(node);

				// A string target came from the "into" form. The record goes into the named
				// variable's list and nothing reaches the database.
				if (target is string)
				{
					IDataSourceSequence list = program.CurrentProgramState.Vars.ContainsKey((string)target) ? program.CurrentProgramState.Vars[(string)target] as IDataSourceSequence : null;
					if (list == null)
						throw new ApplicationException("Can only INSERT INTO a list variable");
					list.Add(node);
					return;
				}

				CPathExpression path = StackOps.Path(target, program);
				if (path == null)
					throw new ApplicationException("INSERT must be given a PATH");
				// In reference-discovery mode the path is only registered and no write happens.
				if (context.DiscoverReferences)
				{
					program.RegisterPath(path);
					return;
				}

				// Events fire unless the mode is noevents.
				ZenriNex.UpdateDetails ud = new ZenriNex.UpdateDetails();
				ud.IsDeep = true;
				ud.FireEvents = mode != "noevents";

				IQuerySourceSession s = program.Host.Resolve(((Workspace)program.Host).ProjConfig.DefaultDatabase) as IQuerySourceSession;
				// Keys are filled in on a clone, so the path popped from the stack is left as it
				// was.
				path = path.Clone();
				path.EnsurePathHasKeys(program.Host, s, true, true);
				if (node.Schema == null)
				{
					// A record written without "for" takes the type of the list it goes into.
					Schema schema;
					string rootType;
					s.GetQueryResultSchema(out schema, out rootType);
					Schema.ComplexType ct = path.GetCType(schema);
					if (ct != null)
						XmlInfoSet.ApplySchema(node, ct, false, true);
				}
				ActionReturn ar = s.StartSession().InsertAction.ExecuteInsert(path.ToString(), node,
					(string[])program.Warnings.IgnoredWarnings.ToArray(typeof(string)), false, ud);
				if (ar != null && !ar.Successful)
					throw ar;

				// The new ID is added as a predicate on the last step of the keyed clone, and that
				// string becomes the record's Path. Without an ID the record's Path is not
				// touched.
				if (node.GetChildData("ID") != null)
				{
					path.GetLastPathItem().GetPredicate().AddPredicate("ID", node.GetChildData("ID"));
					node.Path = path.ToString();
				}
			}

			/// <summary>
			/// Replaces the node's ID with a new GUID string, then recurses into every child record
			/// and every record inside a child list. Other values are left alone, and a null node
			/// ends the recursion.
			/// </summary>
			private void SetNewIDs(IDataSourceNode node)
			{
				if (node == null) return;
				node.InternalSet("ID", Guid.NewGuid().ToString());

				foreach (DictionaryEntry de in node.GetDictionaryEnumerable())
				{
					if (de.Value is IDataSourceNode)
						SetNewIDs(de.Value as IDataSourceNode);

					if (de.Value is IDataSourceSequence)
						foreach (IDataSourceNode node2 in de.Value as IDataSourceSequence)
							SetNewIDs(node2);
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
