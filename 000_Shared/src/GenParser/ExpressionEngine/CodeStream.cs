using System;
using System.Collections.Generic;
using System.Text;

namespace GenParser.ExpressionEngine
{
	/// <summary>
	/// Compiled code in postfix order: values are pushed on the stack as they come, instructions
	/// (QueryCodeInstructionBase) take theirs from it.
	/// </summary>
	public class CodeStream
	{
		public List<object> PostFix = new List<object>();

		/// <summary>
		/// The source text the code was compiled from.
		/// </summary>
		public string OrigText;

		/// <summary>
		/// Line of the source script, set by the host.
		/// </summary>
		public int Line;

		public string LocationHint;

		/// <summary>
		/// Profiler totals: milliseconds spent and runs.
		/// </summary>
		public double Perf_TotalTime;
		public int Perf_Calls;

		internal ExpressionEngine Engine;
		internal Type RootType;

		public CodeStream()
		{
		}

		internal CodeStream(ExpressionEngine engine, Type rootType)
		{
			Engine = engine;
			RootType = rootType;
		}

		/// <summary>
		/// Appends values and instructions in the order given. A single null appends null.
		/// </summary>
		public void AddPostFix(params object[] items)
		{
			if (items == null)
			{
				PostFix.Add(null);
				return;
			}
			PostFix.AddRange(items);
		}

		/// <summary>
		/// Compiles text, followed by the source text of expr, as one more piece of the language
		/// this stream was compiled in, and appends its code; e.g. Rewrite("set #x = ", e).
		/// </summary>
		public void Rewrite(string text, Expression expr)
		{
			ExpressionEngine engine = Engine ?? new ExpressionEngine();
			Parser parser = new Parser();
			parser.TypeSubstitutions = engine.TypeSubstitutions;
			object root = parser.Parse(RootType ?? typeof(Expression), text + (expr == null ? "" : expr.Text), true);
			((ICanCompile)root).Compile(this);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (object o in PostFix)
			{
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(o == null ? "null" : o.ToString());
			}
			return sb.ToString();
		}
	}
}
