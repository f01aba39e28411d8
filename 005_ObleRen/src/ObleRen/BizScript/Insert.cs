namespace ObleRen.BizScript
{
	using System;
	using System.Collections;
	using GenParser;
	using GenParser.ExpressionEngine;
    using ZenriNex;
	using Radeo.Utilities;
	using AppSharp.XAML;

	/// <summary>
	/// Statement "insert [mode] expr at path | into #var"; mode defaults to "retain" when none is
	/// given.
	/// </summary>
	public class Insert : ICanCompile
    {
        #region Insert "IntoAt" Types
        public class InsertAt
        {
            [Order(4)]
            public string At = "at";

            [Order(5)]
            public Expression Path;
        }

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
				// For "into", the variable name is pushed as a plain string in place of a compiled
				// path.
				context.AddPostFix(((InsertInto)Kind).VarName);
			}

			Expression.Compile(context);

			context.AddPostFix(new InsertCommand());
		}

		public class InsertCommand : QueryCodeInstructionBase
		{
			/// <summary>
			/// Gives the node and every nested node and list item a new GUID ID, depth first; a
			/// null node is ignored.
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
