/*
 * Implements the "record(field = value, ...) [for <path>]" literal. Compile emits each field name
 * and value, then the pair count, then the "for" path or null. RecordCommand pops them back in
 * reverse to build an XmlInfoSet. When a "for" path is given, the record takes its type from the
 * default database's schema and each field is checked against that type.
 */
namespace ObleRen.BizScript
{
	using System;
	using System.Collections;
	using GenParser;
	using GenParser.ExpressionEngine;
    using static GenParser.Parser;
    using ZenriNex;
	using Radeo.Utilities;
	using Utility = Radeo.Utilities.Utility;
	using AppSharp.XAML;

	public class Record : ICanCompile
	{
        [Order(1)]
        public string Rec = "record";

        [Order(2)]
        public string Open = "(";

        [Order(3)]
        [Optional]
        [ListSeparator(",")]
        public FieldPair[] Fields;

        [Order(4)]
        public string Close = ")";

        [Order(5)]
        [Optional]
        public ForClause For;

		public void Compile(CodeStream context)
		{
			// Each pair pushes name then value, followed by the pair count; RecordCommand pops
			// them in reverse, so field order on the stack must match. "record ()" has no pairs.
			if (Fields == null)
				Fields = new FieldPair[0];
			foreach (FieldPair fp in Fields)
			{
				context.AddPostFix(fp.Field);
				fp.Val.Compile(context);
			}
			context.AddPostFix(Fields.Length);

            // A null is pushed when there is no "for" clause, so RecordCommand always has exactly
            // one entry to pop first.
            if (For != null)
            {
                For.Path.Compile(context);
            }
            else context.AddPostFix((object[])null);

            context.AddPostFix(new RecordCommand());
		}

        public class FieldPair : ICanCompile
        {
            [Order(1)]
            [Literal]
            public string Field;

            [Order(2)]
            public string Eq = "=";

            [Order(3)]
            public Expression Val;

            public void Compile(CodeStream context)
            {
                context.AddPostFix(Field);
                Val.Compile(context);
            }
        }

        public class ForClause
        {
            [Order(5)]
            public string For = "for";

            [Order(6)]
            public RealExprPathPath Path;
        }

		public class RecordCommand : QueryCodeInstructionBase
		{
			public override void Execute(Stack stack, OperatingContext context)
			{
				QueryExpressions context2 = (QueryExpressions)context.Application;
				IQuerySourceSession s = (IQuerySourceSession)context2.Host.Resolve(((Workspace)context2.Host).ProjConfig.DefaultDatabase);

				Schema schema;
				string root;
				s.GetQueryResultSchema(out schema, out root);

                CPathExpression forClause = stack.Pop() as CPathExpression;
				XmlInfoSet retVal = new XmlInfoSet();
				Schema.ComplexType ct = null;

				// The path's complex type names the record's element. ct is then looked up by that
				// name and drives the per-field checks below.
				if (forClause != null)
				{
					retVal.Schema = schema;
					Schema.ComplexType ast = forClause.GetCType(schema);
					if (ast == null)
						throw new ApplicationException("Unrecognized elements in path");

					retVal.SchemaElementName = ast.Name;
					ct = retVal.Schema.FindElement(retVal.SchemaElementName);
				}

				// Pairs come off in reverse, value first and then name, so the last field written
				// is handled first.
				int i = (int)stack.Pop();
				for (int x = 0; x < i; x++)
				{
					object val = stack.Pop();
					string field = stack.Pop().ToString();

					if (ct != null)
					{
						// Field names starting with "_" skip the schema check.
						if (!field.StartsWith("_") && ct.FindField(field) == null)
							throw new ParserException(null, "The field '" + field + "' was not found in the record structure");

						// A record or list value is typed from the field's declared complex type.
						// A single record placed in a field declared as a sequence is wrapped in a
						// one-item XmlSequence of that type.
						if (val is IDataSource)
						{
							((IDataSource)val).Schema = schema;
							((IDataSource)val).SchemaElementName = ct.FindField(field).ComplexType;

							if (val is IDataSourceNode && ct.FindField(field).Sequence)
							{
								XmlSequence seq = new XmlSequence();
								seq.Add(val);
                                seq.Schema = schema;
								seq.SchemaElementName = ((IDataSource)val).SchemaElementName;
                                val = seq;
							}
						}
					}

					// Quotes are stripped from string values before they are stored.
					if (val is string && val != null)
						val = Utility.RemoveQuotes(val.ToString());

					retVal[field] = val;
				}

				stack.Push(retVal);
			}

			public override int ParamCount { get { return 0; } }
		}
	}
}
